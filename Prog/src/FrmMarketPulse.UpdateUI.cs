/*
 * Refreshes the market dashboard from one MarketData snapshot, skipping null or unchanged input.
 * The snapshot is split into four groups of rows: left (4), middle (2), right (2) and bottom (2),
 * the bottom two taken from the yesterdayFiiData and yesterdayDiiData fields. These groups fill
 * _metricPanels in that order through one shared index. Each panel's Tag is an anonymous object
 * holding its label controls and the DashboardMetric used for coloring. The labels are rewritten,
 * the Tag is rebuilt with the new metric, and only the narrow color strip is repainted when
 * GetDiffColor gives a different result; FII/DII panels also get mini-chart data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Prog
{
    public partial class FrmMarketPulse : WSForm
    {
        #region UI Updates

        /// <summary>
        /// Updates all UI elements with new market data
        /// </summary>
        private void UpdateUI(MarketData marketdata)
        {
            // If marketdata is null, don't update
            if (marketdata == null)
            {
                // Returning before _lastMarketData is assigned keeps the previous snapshot as the
                // baseline for the next HasMarketDataChanged check.
                return;
            }

            // Check if market data has actually changed
            if (!HasMarketDataChanged(marketdata))
                return; // Skip UI update if data hasn't changed

            // Store the last updated value
            _lastMarketData = marketdata;

            // Update last updated timestamp
            try
            {
                // Parse the timestamp as DateTime - handle both string and DateTime types
                DateTime timestamp;
                // Calling ToString before TryParse lets a string or a DateTime Timestamp take the
                // same path; parsing uses the current culture, and any exception raised while
                // reading it lands in the catch below.
                if (DateTime.TryParse(marketdata.Timestamp.ToString(), out timestamp))
                {
                    // HH is the 24-hour clock, so a 9:05 PM timestamp shows "Last updated: 21:05".
                    _lastUpdatedLabel.Text = $"Last updated: {timestamp.ToString("HH:mm")}";
                }
                else
                {
                    // A text that does not parse shows placeholder dashes rather than leaving a
                    // stale time on the label.
                    _lastUpdatedLabel.Text = $"Last updated: --:--";
                }
            }
            catch
            {
                _lastUpdatedLabel.Text = $"Last updated: --:--";
            }

            // Extract data from the response
            var data = marketdata.Data;

            // Prepare data for each metric
            var leftSideData = new List<Tuple<string, string, int, int, DashboardMetric>>
            {
                Tuple.Create("52 WEEK HIGH", "52 WEEK LOW", data.New52WKH, data.New52WKL, new DashboardMetric { High = (double)data.New52WKH , Low = (double)data.New52WKL,isball = true }),
                Tuple.Create("3 MONTH HIGH", "3 MONTH LOW", data.New3MNH, data.New3MNL, new DashboardMetric { High = (double)data.New3MNH, Low = (double)data.New3MNL , isball = true }),
                Tuple.Create("TWO WEEK HIGH", "TWO WEEK LOW", data.New2WKH, data.New2WKL, new DashboardMetric { High = (double)data.New2WKH, Low = (double)data.New2WKL,isball = true }),
                Tuple.Create("ADVANCING", "DECLINING", data.Advances, data.Declines, new DashboardMetric { High = (double)data.Advances,Low = (double)data.Declines ,isball = true})
            };

            // The label shows the raw value divided by 100: an AdRatio of 150 displays as 1.50.
            // The metric keeps the undivided value as High against a fixed Low of 100, so
            // GetDiffColor works on the raw scale.
            var middleData = new List<Tuple<string, double, DashboardMetric>>
            {
                Tuple.Create("AD RATIO", (double)data.AdRatio / 100, new DashboardMetric { Title = "AD RATIO" , High = (double)data.AdRatio, Low = (double)100, isball = true }),
                Tuple.Create("TRIN", (double)data.TRIN / 100, new DashboardMetric { Title = "TRIN",High = (double)data.TRIN, Low = (double)100,isball = true})
            };

            // Same tuple shape as the left side: two captions, two counts and the metric built
            // from those counts.
            var rightSideData = new List<Tuple<string, string, int, int, DashboardMetric>>
            {
                Tuple.Create("ABOVE 200 DMA", "BELOW 200 DMA", data.Above200DMA, data.Below200DMA,  new DashboardMetric { High = (double)data.Above200DMA,Low = (double)data.Below200DMA,isball = true}),
                Tuple.Create("ABOVE 50 DMA", "BELOW 50 DMA", data.Above50DMA, data.Below50DMA,  new DashboardMetric { High = (double)data.Above50DMA, Low = (double)data.Below50DMA,isball = true})
            };
            // The value is shown as-is rather than scaled like the middle rows; the metric
            // compares it against a fixed Low of 100.
            var bottomData = new List<Tuple<string, double, DashboardMetric>>
            {
                Tuple.Create("FII NET IN EQ", (double)yesterdayFiiData, new DashboardMetric { Title = "FII NET IN EQ",High = yesterdayFiiData, Low = (double)100,isball = true}),
                Tuple.Create("DII NET IN EQ",  (double)yesterdayDiiData, new DashboardMetric { Title = "DII NET IN EQ", High = yesterdayDiiData, Low = 100,isball = true })
            };

            // Update left side panels
            int panelIndex = 0;
            // panelIndex is not reset between loops, so the right panels start at index 6 and the
            // bottom panels at index 8. With fewer than ten panels the later groups are cut short.
            // The increment still runs when a panel's Tag is null, so each row stays with its own
            // panel.
            for (int i = 0; i < leftSideData.Count && panelIndex < _metricPanels.Count; panelIndex++, i++)
            {
                var panel = _metricPanels[panelIndex];
                var data1 = leftSideData[i];

                // A panel without a Tag is left untouched, but it still uses up its slot in the
                // order.
                if (panel.Tag != null)
                {
                    // The Tag is read through dynamic, so each property name used below must exist
                    // on the Tag's anonymous type, or the access fails at run time.
                    dynamic tag = panel.Tag;

                    // Update BALL PANEL Title
                    if (tag.HighCaption != null)
                    {
                        tag.HighCaption.Text = data1.Item1;
                    }
                    if (tag.LowCaption != null)
                    {
                        tag.LowCaption.Text = data1.Item2;
                    }

                    // Update BALL PANEL Values
                    if (tag.HighValue != null)
                    {
                        // N0 adds group separators and no decimals: 1234 shows as "1,234" under an
                        // en-US culture.
                        tag.HighValue.Text = data1.Item3.ToString("N0");
                    }
                    if (tag.LowValue != null)
                    {
                        tag.LowValue.Text = data1.Item4.ToString("N0");
                    }

                    // Update BALL PANEL Colors based on MetricForColor
                    dynamic tagValues = tag.MetricForColor;
                    // The old metric was captured just above, before the Tag is replaced, so the
                    // color change can be detected.
                    DashboardMetric metric = data1.Item5;
                    // Anonymous-type properties are read-only, so a new Tag is built that carries
                    // over the same label references and swaps in the new metric.
                    panel.Tag = new
                    {
                        HighCaption = tag.HighCaption,
                        LowCaption = tag.LowCaption,
                        HighValue = tag.HighValue,
                        LowValue = tag.LowValue,
                        MetricForColor = metric
                    };

                    // Trigger repaint
                    if (tagValues == null || GetDiffColor(tagValues) != GetDiffColor(metric))
                    {
                        // Only the 6-pixel strip at the left edge is invalidated, the area this
                        // code expects the color indicator to use. The label texts repaint
                        // themselves when changed.
                        var clipRect = new Rectangle(0, 0, 6, panel.Height);
                        // A null old metric means a first update, which always repaints.
                        panel.Invalidate(clipRect);
                    }
                }
            }

            // Update middle panels
            for (int i = 0; i < middleData.Count && panelIndex < _metricPanels.Count; panelIndex++, i++)
            {
                var panel = _metricPanels[panelIndex];
                var data1 = middleData[i];

                if (panel.Tag != null)
                {
                    // Middle panels use a Title/Value Tag layout instead of the high/low caption
                    // layout, so the Tag shape must match the position order.
                    dynamic tag = panel.Tag;

                    // Update Title
                    if (tag.Title != null)
                    {
                        tag.Title.Text = data1.Item1;
                    }

                    // Update Value
                    if (tag.Value != null)
                    {
                        // F2 gives two decimals for the already divided ratio.
                        tag.Value.Text = data1.Item2.ToString("F2");
                    }

                    // Update metric for color
                    dynamic tagValue = tag.MetricForColor;
                    DashboardMetric metric = data1.Item3;

                    // Update the panel's tag
                    panel.Tag = new
                    {
                        Title = tag.Title,
                        Value = tag.Value,
                        MetricForColor = metric
                    };

                    // Trigger repaint for color indicator
                    if (tagValue == null || GetDiffColor(tagValue) != GetDiffColor(metric))
                    {
                        var clipRect = new Rectangle(0, 0, 6, panel.Height);
                        panel.Invalidate(clipRect);
                    }
                }
            }

            // Update right side panels
            for (int i = 0; i < rightSideData.Count && panelIndex < _metricPanels.Count; panelIndex++, i++)
            {
                var panel = _metricPanels[panelIndex];
                var data1 = rightSideData[i];

                // Same handling as the left side, applied to panels 6 and 7.
                if (panel.Tag != null)
                {
                    dynamic tag = panel.Tag;

                    // Update Title
                    if (tag.HighCaption != null)
                    {
                        tag.HighCaption.Text = data1.Item1;
                    }
                    // Update Title
                    if (tag.LowCaption != null)
                    {
                        tag.LowCaption.Text = data1.Item2;
                    }

                    // Update Value
                    if (tag.HighValue != null)
                    {
                        tag.HighValue.Text = data1.Item3.ToString("N0");
                    }
                    if (tag.LowValue != null)
                    {
                        tag.LowValue.Text = data1.Item4.ToString("N0");
                    }

                    // Update BALL PANEL Colors based on MetricForColor
                    dynamic tagValues = tag.MetricForColor;
                    DashboardMetric metric = data1.Item5;
                    // Rebuilt with the high/low caption layout so later updates find the same
                    // property names.
                    panel.Tag = new
                    {
                        HighCaption = tag.HighCaption,
                        LowCaption = tag.LowCaption,
                        HighValue = tag.HighValue,
                        LowValue = tag.LowValue,
                        MetricForColor = metric
                    };

                    // Trigger repaint
                    if (tagValues == null || GetDiffColor(tagValues) != GetDiffColor(metric))
                    {
                        var clipRect = new Rectangle(0, 0, 6, panel.Height);
                        panel.Invalidate(clipRect);
                    }
                }
            }

            // Update bottom panels
            for (int i = 0; i < bottomData.Count && panelIndex < _metricPanels.Count; panelIndex++, i++)
            {
                var panel = _metricPanels[panelIndex];
                var data1 = bottomData[i];

                // Bottom panels share the middle panels' Title/Value Tag layout.
                if (panel.Tag != null)
                {
                    dynamic tag = panel.Tag;

                    // Update BALL PANEL Title
                    if (tag.Title != null)
                    {
                        tag.Title.Text = data1.Item1;
                    }

                    if (tag.Value != null)
                    {
                        // With the two current bottom entries this branch is always taken; the F2
                        // branch covers any other title.
                        if (data1.Item1 == "FII NET IN EQ" || data1.Item1 == "DII NET IN EQ")
                        {
                            // The int cast drops the fraction toward zero: -1234.7 shows as "-1234
                            // cr", with no group separators.
                            tag.Value.Text = $"{ (int)data1.Item2 } cr";
                        }
                        else
                        {
                            tag.Value.Text = (data1.Item2).ToString("F2");
                        }
                    }

                    // Update BALL PANEL Colors based on MetricForColor
                    dynamic tagValues = tag.MetricForColor;
                    DashboardMetric metric = data1.Item3;
                    panel.Tag = new
                    {
                        Title = tag.Title,
                        Value = tag.Value,
                        MetricForColor = metric
                    };

                    // Trigger repaint
                    if (tagValues == null || GetDiffColor(tagValues) != GetDiffColor(metric))
                    {
                        // Same strip repaint as the other groups, driven by the swap to the
                        // FII/DII metric.
                        var clipRect = new Rectangle(0, 0, 6, panel.Height);
                        panel.Invalidate(clipRect);
                    }

                    // Special handling for FII/DII panels
                    if (data1.Item1 == "FII NET IN EQ" || data1.Item1 == "DII NET IN EQ")
                    {
                        // The series is fetched by the panel's title, so the title text must match
                        // what GetMiniChartData expects.
                        List<double> values = GetMiniChartData(data1.Item1);
                        // Runs on every accepted update after the Tag is rebuilt, whether or not
                        // the color changed.
                        UpdateMiniChartData(panel, data1.Item1, values);
                    }
                }
            }
        }

        #endregion
    }
}
