/*
 * Plain property classes hold market-wide readings, FII/DII net investment, token lists, news,
 * sector changes and dashboard metrics, and a ToolTip subclass draws its own text. The tooltip
 * works in two steps: its Popup handler measures the text to size the window, then its Draw
 * handler paints each line in a colour picked from the line's numbers. Both steps split the text
 * only on "\r\n" and use Segoe UI 9, so the measured size matches what is drawn. The
 * FrmMarketPulse part declared here adds no members.
 */
using Core;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Prog
{
    public partial class FrmMarketPulse : WSForm
    {
    }
    public class TokenListResponse
    {
        public List<TokenData> Data { get; set; }
    }

    /// <summary>
    /// Count is stored apart from Tokens, and nothing here keeps Count equal to the list's length.
    /// </summary>
    public class TokenData
    {
        public string Timestamp { get; set; }
        public string Exchange { get; set; }
        public string Type { get; set; }
        public int Count { get; set; }
        public List<int> Tokens { get; set; }
    }
    /// <summary>
    /// OwnerDraw must be true, or the Draw handler is never raised and the tooltip falls back to
    /// plain system text.
    /// </summary>
    public class ColoredToolTip : ToolTip
    {
        public ColoredToolTip()
        {
            OwnerDraw = true;
            this.Draw += new DrawToolTipEventHandler(ColoredToolTip_Draw);
            this.Popup += new PopupEventHandler(ColoredToolTip_Popup);
        }

        private void ColoredToolTip_Popup(object sender, PopupEventArgs e)
        {
            string text = GetToolTip(e.AssociatedControl);
            // With no text for the control, ToolTipSize is left unchanged.
            if (string.IsNullOrEmpty(text)) return;

            string[] lines = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
            int maxWidth = 0, totalHeight = 0;

            using (Graphics g = e.AssociatedControl.CreateGraphics())
            {
                Font font = new Font("Segoe UI", 9);
                foreach (string line in lines)
                {
                    SizeF size = g.MeasureString(line, font);
                    maxWidth = Math.Max(maxWidth, (int)size.Width) + 5;
                    // Each line adds its height plus a 2 px gap, the same step Draw uses to move
                    // y, so the last line fits.
                    totalHeight += (int)size.Height + 2;
                }
            }

            // The extra 20 px of width covers the 10 px left inset used in Draw, and the extra 10
            // px of height covers the 5 px top start.
            e.ToolTipSize = new Size(maxWidth + 20, totalHeight + 10);
        }

        private void ColoredToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.Graphics.FillRectangle(new SolidBrush(Color.White), e.Bounds);
            // The border is one pixel smaller than Bounds so its right and bottom edges stay
            // inside the painted area.
            e.Graphics.DrawRectangle(new Pen(Color.Gray), new Rectangle(0, 0, e.Bounds.Width - 1, e.Bounds.Height - 1));

            string text = e.ToolTipText;
            if (string.IsNullOrEmpty(text)) return;

            string[] lines = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
            Font font = new Font("Segoe UI", 9);
            int y = 5;

            foreach (string line in lines)
            {
                using (SolidBrush brush = new SolidBrush(GetLineColor(line)))
                {
                    e.Graphics.DrawString(line, font, brush, new PointF(10, y));
                }
                y += (int)e.Graphics.MeasureString(line, font).Height + 2;
            }
        }

        /// <summary>
        /// Lines without " cr" stay black; otherwise the first token that is a whole number picks
        /// the colour: above zero is green, below zero is red, and exactly zero is orange. For
        /// example, "FII -1,234.5 cr" gives the token "-1,234.5", which parses to -1234.5 and turns
        /// the line red.
        /// </summary>
        private Color GetLineColor(string line)
        {
            if (!line.Contains(" cr"))
                return Color.Black; // Default color

            string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string part in parts)
            {
                // The pattern must match the whole token, so "+12", "12cr" or "(5)" are skipped;
                // commas are removed before parsing so "1,234" reads as 1234.
                if (Regex.IsMatch(part, @"^-?\d+([,]\d{3})*(\.\d+)?$") && double.TryParse(part.Replace(",", ""), out double num))
                {
                    if (num > 0) return Color.FromArgb(0, 128, 0);
                    if (num < 0) return Color.FromArgb(200, 0, 0);
                    return Color.FromArgb(255, 140, 0);
                }
            }
            return Color.Black;
        }
    }

    public class MarketData
    {
        public string Timestamp { get; set; }
        public MarketPulseData Data { get; set; }
    }

    public class MarketPulseData
    {
        public string Exchange { get; set; }
        public int New1WKH { get; set; }
        public int New1WKL { get; set; }
        public int New2WKH { get; set; }
        public int New2WKL { get; set; }
        public int New1MNH { get; set; }
        public int New1MNL { get; set; }
        public int New3MNH { get; set; }
        public int New3MNL { get; set; }
        public int New52WKH { get; set; }
        public int New52WKL { get; set; }
        public int Above50DMA { get; set; }
        public int Below50DMA { get; set; }
        public int Above200DMA { get; set; }
        public int Below200DMA { get; set; }
        public int Advances { get; set; }
        public int Declines { get; set; }
        public int Unchanged { get; set; }
        public double AdRatio { get; set; }
        public double TRIN { get; set; }
    }

    // FII/DII Data Model
    public class FIIDIIData
    {
        /// <summary>
        /// Both values start at 0, so an unset reading shows as zero rather than failing.
        /// </summary>
        public double FIINetInv { get; set; } = 0.00;
        public double DIINetInv { get; set; } = 0.00;
    }

    public class DashboardMetric
    {
        public string Title { get; set; }
        public double Value { get; set; }
        public int Change { get; set; }
        public double? High { get; set; }   // Nullable high
        public double? Low { get; set; }    // Nullable low
        public bool IsPositive { get; set; }
        public bool isball { get; set; } = false;
        /// <summary>
        /// Only IsPositive adds the "+": Change 5 with IsPositive true gives "+5 from yesterday",
        /// while Change -3 with IsPositive false gives "-3 from yesterday" because the minus sign
        /// comes from the number.
        /// </summary>
        public string ChangeText => IsPositive ? $"+{Change} from yesterday" : $"{Change} from yesterday";
    }
    public class NewsItem
    {
        public DateTime Timestamp { get; set; }
        public string News { get; set; }
    }

    public class NewsApiResponse
    {
        public List<NewsItem> NewsList { get; set; }
    }

    public class SectorData
    {
        public string SectorName { get; set; }
        public double MktCapWtdAvgChgPer { get; set; }
    }

    public class SectorInfo
    {
        public string timeStamp { get; set; }
        public List<SectorData> data { get; set; }
    }
}
