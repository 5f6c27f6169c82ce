/*
 * Holds plain data with no logic: a timestamp string paired with a list of heat-map entries, and
 * one record of sector and sub-sector figures for a symbol.
 */
using Controls;
using System;
using System.Collections.Generic;

namespace Prog
{
	public class SectorPerformance
	{
		public String timeStamp;
		public List<HeatMapData> data;
		public SectorPerformance()
		{

		}
	}
	public class SectorPerfData
	{
		public String Ticker { get; set; }
		public String SectorName { get; set; }
		public String SubSectorName { get; set; }
		public Single SectorMktCapWtdAvgChgPer { get; set; }
		public Single SubSectorMktCapWtdAvgChgPer { get; set; }
		public String ExchangeName { get; set; }
		public Single SectorPE { get; set; }
		public Single SubSectorPE { get; set; }
		/// <summary>
		/// Nullable, unlike the sector and sub-sector PE values.
		/// </summary>
		public Single? SymbolPE { get; set; }
	}
}
