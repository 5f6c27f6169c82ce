// Stand-in for the StockChartX ActiveX chart control: the event data of its Windows Forms
// wrapper (AxSTOCKCHARTXLib). Only the events and fields the project reads.

using System;

namespace AxSTOCKCHARTXLib
{
    /// <summary>One indicator the chart offers, raised once each by EnumIndicators.</summary>
    public class _DStockChartXEvents_EnumIndicatorEvent : EventArgs
    {
        public int indicatorID;
        public string indicatorName;

        public _DStockChartXEvents_EnumIndicatorEvent(int indicatorID, string indicatorName)
        {
            this.indicatorID = indicatorID;
            this.indicatorName = indicatorName;
        }
    }

    /// <summary>Raised after each panel is painted, with that panel's number.</summary>
    public class _DStockChartXEvents_PaintEvent : EventArgs
    {
        public int panel;

        public _DStockChartXEvents_PaintEvent(int panel)
        {
            this.panel = panel;
        }
    }
}
