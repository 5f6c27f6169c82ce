/*
 * Turns market menu choices into event payloads. MarketsMenu builds a CMenu, tags each drop-down
 * entry with a MarketSelection whose id is that entry's position, and routes its clicks to
 * OnClick. OnClick passes the tag to EventManager under "ALLMARKET". Both selection classes write
 * an event signature of their type name and ids joined by colons, and NewInstance builds an
 * instance from a string.
 */
using System;


using System.Windows.Forms;
using Core;

namespace Prog
{
	/// <summary>
	/// Represents a market selection to a given Invokation Target.
	/// The target types are defined using Strings. The Event signature
	/// contains the selected market Id. 
	/// </summary>
	public  class MarketSelection : IEventSource
	{
		private readonly int marketid;
		private readonly string targetType;




		public MarketSelection(int mid, string type)
		{
			this.marketid = mid;
			this.targetType = type;
		}

		/// <summary>
		/// TargetType stays null with this constructor.
		/// </summary>
		public MarketSelection(int mid)
		{
			this.marketid = mid;
		}

		/// <summary>
		/// Leaves the market id at 0 and TargetType null.
		/// </summary>
		public MarketSelection()
		{ }
	

		public int MarketId
		{
			get { return marketid; }
		}

		public string TargetType
		{
			get { return targetType; }
		}

		#region IEventSource Members

		public string EventSignature()
		{
			return typeof(MarketSelection).Name + ":" + this.marketid.ToString();
		}

		/// <summary>
		/// Parses all of sig as the market id, so "7" gives market 7; a string holding a colon or
		/// type name makes int.Parse throw. The result has no TargetType.
		/// </summary>
		public IEventSource NewInstance(string sig)
		{
			return new MarketSelection(int.Parse(sig));
		}

		public static MarketSelection New(int mid,string type)
		{
			return new MarketSelection(mid,type);
		}

		#endregion

	}

	public class MarketSymbolSelection : IMarketSymbol, IEventSource
	{
		private int mid;
		private int sid;

		public MarketSymbolSelection(int marketId, int symbolId)
		{
			sid = symbolId;
			mid = marketId;
		}

		public MarketSymbolSelection()
		{ }



		#region IMarketSymbol Members

		public int SymbolId
		{
			get
			{
				return sid;
			}
			set
			{
				sid = value;
			}
		}

		public int MarketId
		{
			get
			{
				return mid;
			}
			set
			{
				mid = value;
			}
		}

		#endregion

		#region IEventSource Members

		public string EventSignature()
		{
			return typeof(MarketSymbolSelection).Name + ":" + mid.ToString() + ":" + sid.ToString();
		}

		/// <summary>
		/// Expects "market:symbol", so "3:12" gives market 3 and symbol 12; with one part, n[1]
		/// throws, and parts past the second are ignored.
		/// </summary>
		public IEventSource NewInstance(string sig)
		{
			String[] n = sig.Split(':');
			return MarketSymbolSelection.New(int.Parse(n[0]), int.Parse(n[1]));
		}

		#endregion

		public static MarketSymbolSelection New(int marketId,int symbolId)
		{
			return new MarketSymbolSelection(marketId, symbolId);
		}
	}

	public class MarketUtil
	{
		
		public static CMenu MarketsMenu(String menuName,String type)
		{
			CMenu m = new CMenu(menuName);
			// The entry count is read once. Each entry's index becomes its market id, so the third
			// entry is tagged with market 2.
			for (int i = 0, till = m.DropDownItems.Count; i < till; i++)
			{
				ToolStripMenuItem x = m.DropDownItems[i] as ToolStripMenuItem;
				x.Click += new EventHandler(OnClick);
				x.Tag = MarketSelection.New(i,type);
			}
			return m;
		}
		private static void OnClick(object src, EventArgs e)
		{
			// Senders that are not menu items are ignored.
			ToolStripMenuItem i = (src as ToolStripMenuItem);
			if (i == null)
				return;

			EventManager.Invoke("ALLMARKET", i.Tag);
		}
	}
}
