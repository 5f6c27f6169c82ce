using Core;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Symbols;
using IOPath = System.IO.Path;
using AppLogs;

namespace Prog
{
	public partial class FrmMarketPulse : WSForm
	{
		private LinkLabel CreateMoreLinkForPanel(string metricType)
		{
			// Create a minimal "more" LinkLabel
			LinkLabel moreLink = new LinkLabel
			{
				Text = "more",
					Font = new Font("Segoe UI", 8, FontStyle.Regular),
					ForeColor = Color.Blue,
					BackColor = Color.Transparent,
					AutoSize = true,
					Size = new Size(30, 15),
					Location = new Point(95, 15), // Position at bottom right
					TextAlign = ContentAlignment.BottomRight,
					LinkColor = Color.FromArgb(100, 108, 200), // Blue link color
					VisitedLinkColor = Color.Purple,
					ActiveLinkColor = Color.Red,
					Cursor = Cursors.Hand,
					LinkBehavior = LinkBehavior.NeverUnderline
			};

			// Create a tooltip for the "more" link
			ToolTip moreTooltip = new ToolTip();
			// Left empty for titles not matched below, which leaves the link with no visible
			// tooltip.
			string tooltipText = "";

			// Contains is used for the tooltip but the click handler below compares with ==, so a
			// title that merely contains one of these keys gets a tooltip yet opens no window.
			if (metricType.Contains("FII NET IN EQ"))
			{
				tooltipText = "Click for detailed FII history";
			}
			else if (metricType.Contains("DII NET IN EQ"))
			{
				tooltipText = "Click for detailed DII history";
			}
			else if (metricType.Contains("AD RATIO"))
			{
				tooltipText = "Click for detailed Advance/Decline ratio data";
			}
			else if (metricType.Contains("TRIN"))
			{
				tooltipText = "Click for detailed TRIN indicator data";
			}
			// No tooltip for other metrics

			moreTooltip.SetToolTip(moreLink, tooltipText);

			// Add click event to open the detail window for appropriate metrics
			moreLink.LinkClicked += (s, e) =>
			{
				// Check which panel was clicked and open the appropriate window
				if (metricType == "FII NET IN EQ")
				{
					// The detail window opens only when the feature flag is accepted; otherwise
					// the click only marks the link visited.
					if (FeatureMaster.Accepted("FIIACTIVITY"))
					{
						WorkSpace.Manager.Create("FrmFIIActivities", null, WindowsBound.Get("FrmFIIActivities"));
					}
				}
				else if (metricType == "DII NET IN EQ")
				{
					// Open FIIActivities window for DII as well since it contains both FII and DII data
					if (FeatureMaster.Accepted("FIIACTIVITY"))
					{
						// DII deliberately opens the same FII window, so both keys must stay in
						// step if the window name changes.
						WorkSpace.Manager.Create("FrmFIIActivities", null, WindowsBound.Get("FrmFIIActivities"));
					}
				}
				else if (metricType == "AD RATIO")
				{
					if (FeatureMaster.Accepted("MARKETBREADTH"))
					{
						WorkSpace.Manager.Create("FrmMktBreadth", null, WindowsBound.Get("FrmMktBreadth"));
					}
				}
				else if (metricType == "TRIN")
				{
					if (FeatureMaster.Accepted("MARKETBREADTH"))
					{
						WorkSpace.Manager.Create("FrmMktBreadth", null, WindowsBound.Get("FrmMktBreadth"));
					}
				}

				// Mark the link as visited (changes color to indicate it was clicked)
				moreLink.LinkVisited = true;
			};

			// The caller overrides Location, Size, Font, AutoSize and TextAlign, so the values set
			// here only act as defaults.
			return moreLink;
		}
		/// <summary>
		/// Builds one fixed 300x70 tile with a rounded background and a coloured left strip; FII
		/// and DII tiles also get a five-day mini chart, and those plus AD RATIO and TRIN get a
		/// "more" link.
		/// </summary>
		private Panel CreateSingleValueMetricPanel(DashboardMetric metric)
		{
			// These sizes must match panelWidth and panelHeight in CreateMetricsGrid, which
			// resizes every tile again after creation.
			int panelWidth = 300;
			int panelHeight = 70;
			int leftStripWidth = 6;
			// The strip arcs use cornerRadius * 2 = 16 px width while the strip is only 6 px wide,
			// so the corners of the strip follow the panel's rounded outline rather than the
			// strip's own edge.
			int cornerRadius = 8;

			var panel = new Panel
			{
				Size = new Size(panelWidth, panelHeight),
				BackColor = Color.FromArgb(230, 230, 230), // Light grey background
				BorderStyle = BorderStyle.None
			};

			// Determine the left strip color for custom drawing
			Color leftStripColor = GetDiffColor(metric);

			// Determine if this is a panel that needs both main value and minichart (FII/DII panels)
			bool hasMinichart = metric.Title.Contains("FII NET IN EQ") || metric.Title.Contains("DII NET IN EQ");
			// Determine if this is a panel that needs a "more" link
			bool needsMoreLink = metric.Title.Contains("AD RATIO") || metric.Title.Contains("TRIN") ||
				metric.Title.Contains("FII NET IN EQ") || metric.Title.Contains("DII NET IN EQ");

			// Create title label
			var titleLabel = new Label
			{
				Text = metric.Title,
					Font = new Font("Segoe UI", 8, FontStyle.Regular),
					ForeColor = Color.Black,
					AutoSize = false,
					Size = hasMinichart ? new Size(120, 20) : new Size(200, 20), // Adjust width based on whether there's a minichart
					Location = new Point(50, 3),
					TextAlign = ContentAlignment.MiddleCenter,
					BackColor = Color.Transparent
			};

			// Create value label
			var valueLabel = new Label
			{
				Text = GetFormattedMetricValue(metric),
					Font = new Font("Segoe UI", 14, FontStyle.Bold),
					ForeColor = Color.Black,
					AutoSize = false,
					Size = hasMinichart ? new Size(120, 35) : new Size(200, 35), // Adjust width based on whether there's a minichart
					Location = new Point(50, 25),
					TextAlign = ContentAlignment.MiddleCenter,
					BackColor = Color.Transparent
			};

			// For TRIN panel, create tooltip with guidelines
			if (metric.Title.Contains("TRIN"))
			{
				// The same text is attached to the title, the value and the panel itself so
				// hovering anywhere on the tile shows it.
				string tooltipContent = "TRIN is a short-term indicator to gauge the overall market sentiment.\n" +
					"Guideline: TRIN value and its  Interpretation\n\n" +
					"TRIN = 1.0 : Market in Equilibrium\n" +
					"TRIN > 1.0 : Bearish\n" +
					"TRIN < 1.0 : Bullish\n" +
					"TRIN > 3.0 : Oversold\n" +
					"TRIN < 0.5 : Overbought\n\n" +
					"Caution: Use TRIN with other technical indicators";

				// Set the tooltip for the title label
				trinToolTip.SetToolTip(titleLabel, tooltipContent);

				// Set the tooltip for the metric value label as well
				trinToolTip.SetToolTip(valueLabel, tooltipContent);
				// trinToolTip is a shared form field, so its delay settings below apply to every
				// control it serves, not only this tile.
				trinToolTip.SetToolTip(panel, tooltipContent);

				// Set maximum time that the tooltip is visible
				trinToolTip.AutoPopDelay = 10000; // 10 seconds before auto-hiding
				trinToolTip.InitialDelay = 500; // 0.5 seconds before showing
				trinToolTip.ReshowDelay = 200; // 0.2 seconds between tooltips when moving between controls
				trinToolTip.ShowAlways = true; // Show tooltip even when form is not active
			}

			panel.Controls.Add(titleLabel);
			panel.Controls.Add(valueLabel);

			// Add minichart if this is FII/DII panel
			if (hasMinichart)
			{
				// Create panel for minichart with compact size
				var miniChartPanel = new Panel
				{
					Location = new Point(155, 2),
					Size = new Size(185, 66),
					BackColor = Color.Transparent,
					BorderStyle = BorderStyle.None
				};

				// Add "5 DAYS TREND" header label
				var trendLabel = new Label
				{
					Text = "5 DAYS TREND",
					Font = new Font("Segoe UI", 8, FontStyle.Regular),
					ForeColor = Color.Black,
					BackColor = Color.Transparent,
					AutoSize = false,
					Size = new Size(145, 18),
					Location = new Point(5, 2),
					TextAlign = ContentAlignment.MiddleCenter
				};

				// Create the mini chart with compact size
				Panel miniChart = CreateMiniChart(metric.Title);
				// The chart is placed inside miniChartPanel, so these coordinates are relative to
				// that panel, which itself starts at x = 155 of the tile.
				miniChart.Location = new Point(45, 18); // Below the trend label
				miniChart.Size = new Size(38, 45);
				miniChart.BackColor = Color.Transparent;
				miniChart.BorderStyle = BorderStyle.None;
				// Stores the fixed 45 px chart height in a form field; it is overwritten by each
				// FII or DII tile, so it ends up holding the last one built.
				minichartheight = miniChart.Height;
				// Create the "more" link for this panel
				LinkLabel moreLink = CreateMoreLinkForPanel(metric.Title);
				// Coordinates are inside miniChartPanel: 155 + 105 = 260, the same absolute x the
				// link gets on AD RATIO and TRIN tiles.
				moreLink.Location = new Point(105, 45);
				moreLink.Size = new Size(40, 15);
				moreLink.Font = new Font("Segoe UI", 8, FontStyle.Regular);
				moreLink.AutoSize = false;
				moreLink.TextAlign = ContentAlignment.MiddleCenter;

				miniChartPanel.Controls.Add(trendLabel);
				miniChartPanel.Controls.Add(miniChart);
				miniChartPanel.Controls.Add(moreLink);
				panel.Controls.Add(miniChartPanel);

				// Make sure mini chart is always visible
				miniChartPanel.BringToFront();
				miniChartPanel.Visible = true;
				miniChart.Visible = true;
			}
			else if (needsMoreLink)
			{
				// Add "more" link for AD RATIO and TRIN panels that don't have minicharts
				LinkLabel moreLink = CreateMoreLinkForPanel(metric.Title);
				// 260 + 40 = 300, so the link ends flush with the right edge of the 300 px tile.
				moreLink.Location = new Point(260, 45); // Aligned to bottom right
				moreLink.Size = new Size(40, 15);
				moreLink.Font = new Font("Segoe UI", 8, FontStyle.Regular);
				moreLink.AutoSize = false;
				moreLink.TextAlign = ContentAlignment.MiddleCenter;
				moreLink.BackColor = Color.Transparent; // Ensure transparent background
				panel.Controls.Add(moreLink);

				// Make sure the "more" link is always visible
				moreLink.BringToFront();
			}

			// Add custom painting for the panel to have rounded corners and left strip of specified color
			panel.Paint += (s, e) => {
				// Fill and border are painted here because the Panel's own BackColor would show
				// square corners.
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

				// Create the rounded rectangle path for the main panel
				Rectangle panelRect = new Rectangle(0, 0, panel.Width, panel.Height);
				using (GraphicsPath path = GetRoundedRectPath(panelRect, cornerRadius))
				{
					// Fill background
					using (var bgBrush = new SolidBrush(Color.FromArgb(230, 230, 230)))
					{
						e.Graphics.FillPath(bgBrush, path);
					}

					// Draw border
					using (Pen borderPen = new Pen(Color.LightGray, 1))
					{
						e.Graphics.DrawPath(borderPen, path);
					}
				}

				// Draw the left strip with appropriate color over the full panel height
				Color stripColor = leftStripColor;
				// The tag is read on every paint so that a metric swapped into the tag after
				// creation recolours the strip; the captured leftStripColor is only the colour
				// from construction time.
				if (panel.Tag != null)
				{
					dynamic tagValue = panel.Tag;
					// The tag is an anonymous type, so dynamic is needed to read MetricForColor;
					// any replacement tag must still expose that member or painting will throw at
					// runtime.
					if (tagValue.MetricForColor != null)
					{
						// Try to get the metric from the tag if available
						stripColor = GetDiffColor(tagValue.MetricForColor);
					}
				}

				Rectangle stripRect = new Rectangle(0, 0, leftStripWidth, panel.Height);
				using (GraphicsPath stripPath = new GraphicsPath())
				{
					stripPath.AddArc(stripRect.X, stripRect.Y, cornerRadius * 2, cornerRadius * 2, 180, 90); // Top left corner
					stripPath.AddLine(stripRect.X + cornerRadius, stripRect.Y, stripRect.Right, stripRect.Y);
					stripPath.AddLine(stripRect.Right, stripRect.Y, stripRect.Right, stripRect.Bottom);
					stripPath.AddLine(stripRect.Right, stripRect.Bottom, stripRect.X + cornerRadius, stripRect.Bottom);
					stripPath.AddArc(stripRect.X, stripRect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90); // Bottom left corner
					stripPath.CloseFigure();

					using (var stripBrush = new SolidBrush(stripColor))
					{
						e.Graphics.FillPath(stripBrush, stripPath);
					}
				}
			};

			// Check if panel has a token configuration for clickability
			string apiType = GetApiTypeFromMetric(metric.Title);
			// Only titles that map to an API type are clickable; an empty or null result leaves
			// the labels inert.
			bool hasTokenConfig = !string.IsNullOrEmpty(apiType);

			if (hasTokenConfig)
			{
				titleLabel.Cursor = Cursors.Hand;
				valueLabel.Cursor = Cursors.Hand;

					// Add hover effect for title label
						titleLabel.MouseEnter += (s, e) =>
					{
						// A new Font is created on every hover and the previous one is not
						// disposed.
						titleLabel.Font = new Font("Segoe UI", 8, FontStyle.Underline);
					};

					titleLabel.MouseLeave += (s, e) =>
					{
						titleLabel.Font = new Font("Segoe UI", 8, FontStyle.Regular);
					};

					// Add click event to title label to show token list and launch chart
					titleLabel.Click += (s, e) =>
					{
						ShowTokenListDialog(metric.Title);
					};

					// Add click event to value label to show token list and launch chart
					valueLabel.Click += (s, e) =>
					{
						ShowTokenListDialog(metric.Title);
					};
			}

				// Store metric info in panel tag
				panel.Tag = new {
					Title = titleLabel,
					Value = valueLabel,
					MetricForColor = metric
				};

			return panel;
		}
		/// <summary>
		/// Lays out all tiles in a two-column grid in a fixed order; _metricPanels is rebuilt here
		/// and keeps the same order, which update code can rely on by index.
		/// </summary>
		private void CreateMetricsGrid(Panel parent)
		{
			// Create a panel to hold all metrics
			var metricsPanel = new Panel
			{
				Dock = DockStyle.Fill,
					BackColor = Color.Transparent,
					Padding = new Padding(5, 5, 5, 2),
					AutoScroll = true
			};

			// Create metric panels and store them for updates
			_metricPanels = new List<Panel>();

			// Combined metrics (2 panels each)
			var combinedMetrics = new List<Tuple<DashboardMetric, DashboardMetric>>
			{
				// First row - NEW 52 WEEK HIGH and NEW 52 WEEK LOW
				Tuple.Create(
					new DashboardMetric { Title = "NEW 52 WEEK HIGH", Value = 0, High = 0, Low = 0, isball = true },
					new DashboardMetric { Title = "NEW 52 WEEK LOW", Value = 0, IsPositive = false }
				),
				// NEW 3 MONTHS HIGH and NEW 3 MONTHS LOW
				Tuple.Create(
					new DashboardMetric { Title = "NEW 3 MONTH HIGH", Value = 0, High = 0, Low = 0, isball = true },
					new DashboardMetric { Title = "NEW 3 MONTH LOW", Value = 0, IsPositive = false }
				),

				// NEW 2 WEEK HIGH and NEW 2 WEEK LOW
				Tuple.Create(
					new DashboardMetric { Title = "NEW 2 WEEK HIGH", Value = 0, High = 0, Low = 0, isball = true },
					new DashboardMetric { Title = "NEW 2 WEEK LOW", Value = 0, IsPositive = false }
				),
				// SYMBOLS ADVANCING and SYMBOLS DECLINING
				Tuple.Create(
					new DashboardMetric { Title = "SYMBOLS ADVANCING", Value = 0, High = 0, Low = 0, isball = true },
					new DashboardMetric { Title = "SYMBOLS DECLINING", Value = 0, IsPositive = false }
				)
			};

			// Single value metrics (1 panel each)
			var singleMetrics = new List<DashboardMetric>
			{
				new DashboardMetric { Title = "AD RATIO", Value = 0, High = 0, Low = 0, isball = true },
				new DashboardMetric { Title = "TRIN", Value = 0, High = 0, Low = 0, isball = true }
			};

			// Additional combined metrics
			var combinedMetrics2 = new List<Tuple<DashboardMetric, DashboardMetric>>
			{
				// SYMBOLS ABOVE 200 DMA and SYMBOLS BELOW 200 DMA
				Tuple.Create(
					new DashboardMetric { Title = "SYMBOLS ABOVE 200 DMA", Value = 0, High = 0, Low = 0, isball = true },
					new DashboardMetric { Title = "SYMBOLS BELOW 200 DMA", Value = 0, IsPositive = false }
				),

				// SYMBOLS ABOVE 50 DMA and SYMBOLS BELOW 50 DMA
				Tuple.Create(
					new DashboardMetric { Title = "SYMBOLS ABOVE 50 DMA", Value = 0, High = 0, Low = 0, isball = true },
					new DashboardMetric { Title = "SYMBOLS BELOW 50 DMA", Value = 0, IsPositive = false }
				)
			};

			// Additional single value metrics
			var singleMetrics2 = new List<DashboardMetric>
			{
				new DashboardMetric { Title = "FII NET IN EQ", Value = 0, High = 0, Low = 0, isball = true },
				new DashboardMetric { Title = "DII NET IN EQ", Value = 0, High = 0, Low = 0, isball = true }
			};

			// Layout configuration
			int panelWidth = 300;
			int panelHeight = 70;
			int panelSpacing = 10;

			// Add margins to position the panels away from the left edge
			int leftMargin = 20;
			int topMargin = 10;

			// Shared across all four loops so the grid keeps filling row by row; e.g. the 5th tile
			// (index 4) lands at col 0, row 2, i.e. x = 20, y = 10 + 2 * 80 = 170.
			int currentIndex = 0;

			// Add combined metrics (2-value panels)
			for (int i = 0; i < combinedMetrics.Count; i++)
			{
				var panel = CreateCombinedMetricPanel(combinedMetrics[i].Item1, combinedMetrics[i].Item2);
				_metricPanels.Add(panel);

				int col = currentIndex % 2;
				int row = currentIndex / 2;

				panel.Size = new Size(panelWidth, panelHeight);
				panel.Location = new Point(
					leftMargin + col * (panelWidth + panelSpacing),
					topMargin + row * (panelHeight + panelSpacing));

				metricsPanel.Controls.Add(panel);
				currentIndex++;
			}

			// Add single value metrics (1-value panels) - AD RATIO + TRIN mini panels
			for (int i = 0; i < singleMetrics.Count; i++)
			{
				var panel = CreateSingleValueMetricPanel(singleMetrics[i]);
				_metricPanels.Add(panel);

				int col = currentIndex % 2;
				int row = currentIndex / 2;

				panel.Size = new Size(panelWidth, panelHeight);
				panel.Location = new Point(
					leftMargin + col * (panelWidth + panelSpacing),
					topMargin + row * (panelHeight + panelSpacing));

				metricsPanel.Controls.Add(panel);
				currentIndex++;
			}

			// Add additional combined metrics (2-value panels)
			for (int i = 0; i < combinedMetrics2.Count; i++)
			{
				var panel = CreateCombinedMetricPanel(combinedMetrics2[i].Item1, combinedMetrics2[i].Item2);
				_metricPanels.Add(panel);

				int col = currentIndex % 2;
				int row = currentIndex / 2;

				panel.Size = new Size(panelWidth, panelHeight);
				panel.Location = new Point(
					leftMargin + col * (panelWidth + panelSpacing),
					topMargin + row * (panelHeight + panelSpacing));

				metricsPanel.Controls.Add(panel);
				currentIndex++;
			}

			// Add additional single value metrics (1-value panels) - FII + DII panels with minichart
			for (int i = 0; i < singleMetrics2.Count; i++)
			{
				var panel = CreateSingleValueMetricPanel(singleMetrics2[i]);
				_metricPanels.Add(panel);

				int col = currentIndex % 2;
				int row = currentIndex / 2;

				panel.Size = new Size(panelWidth, panelHeight);
				panel.Location = new Point(
					leftMargin + col * (panelWidth + panelSpacing),
					topMargin + row * (panelHeight + panelSpacing));

				metricsPanel.Controls.Add(panel);
				currentIndex++;
			}

			// Make the metrics panel fill its cell
			metricsPanel.Dock = DockStyle.Fill;

			// The grid goes into column 1, row 2 of tableLayoutPanel1, which must have at least
			// that many columns and rows.
			tableLayoutPanel1.Controls.Add(metricsPanel, 1, 2);
		}
		/// <summary>
		/// Builds the hover text for the FII or DII five-day chart; any other metric type yields an
		/// empty string.
		/// </summary>
		private string GetChartTooltipText(string metricType)
		{
			var tooltipLines = new List<string>();

			// Add date and value for each day of the chart
			try
			{
				if (metricType.Contains("FII NET IN EQ"))
				{
					if (FIIEqdata != null && FIIEqdata.Count > 0 && EQdate != null)
					{
						// Takes the first five keys of the date list, which the reverse then
						// treats as newest first; dates missing from the value dictionary are
						// skipped, so fewer than five lines may appear.
						var recentDates = EQdate.Take(5).ToList();
						recentDates.Reverse(); // Reverse to show from oldest to most recent

						foreach (var dateKey in recentDates)
						{
							if (FIIEqdata.ContainsKey(dateKey))
							{
								string formattedDate = FormatDateForTooltip(dateKey);
								string value = FIIEqdata[dateKey];
								string formattedValue = FormatValueForTooltip(value);

								tooltipLines.Add($"    {formattedDate}        {formattedValue} cr     ");
							}
						}
					}

					// Fallback if no data is available
					if (tooltipLines.Count > 0)
					{
						// Header is added only when at least one row was found, so a tooltip never
						// has a heading with no values.
						tooltipLines.Insert(0, "FII Net in Equity:");
						tooltipLines.Insert(1, "");
					}
					else
					{
						tooltipLines.Add("FII Net in Equity");
						tooltipLines.Add("No historical data available");
					}
				}
				else if (metricType.Contains("DII NET IN EQ"))
				{
					if (DIIEqdata != null && DIIEqdata.Count > 0 && DIIEQdate != null)
					{
						var recentDates = DIIEQdate.Take(5).ToList();
						recentDates.Reverse(); // Reverse to show from oldest to most recent

						foreach (var dateKey in recentDates)
						{
							if (DIIEqdata.ContainsKey(dateKey))
							{
								string formattedDate = FormatDateForTooltip(dateKey);
								string value = DIIEqdata[dateKey];
								string formattedValue = FormatValueForTooltip(value);

								tooltipLines.Add($"    {formattedDate}        {formattedValue} cr     ");
							}
						}
					}

					// Fallback if no data is available
					if (tooltipLines.Count > 0)
					{
						tooltipLines.Insert(0, "DII Net in Equity:");
						tooltipLines.Insert(1, "");
					}
					else
					{
						tooltipLines.Add("DII Net in Equity");
						tooltipLines.Add("No historical data available");
					}
				}
			}
			catch (Exception)
			{
				// If there's an error accessing data, add a generic message
				tooltipLines.Clear();
				// metricType may be null here, which would have made Contains throw and landed in
				// this catch.
				tooltipLines.Add(metricType ?? "");
				tooltipLines.Add("Error loading historical data");
			}

			return string.Join("\r\n", tooltipLines);
		}
		/// <summary>
		/// Returns the date as dd-MMM when any known format parses; otherwise the first six
		/// characters, or the whole string if shorter.
		/// </summary>
		private string FormatDateForTooltip(string dateKey)
		{
			try
			{
				// Try various date formats in different possible orders to find the right one
				string[] formatsToTry = {
					"dd-MMM-yyyy", "dd-MMM-yy",
					"dd/MM/yyyy", "dd/MM/yy",
					"yyyy-MM-dd", "MM/dd/yyyy",
					"dd-MM-yyyy", "yyyyMMdd"
				};

				foreach (var format in formatsToTry)
				{
					// Parsed with the current culture (null provider), so month names like MMM
					// must match the machine's language.
					if (DateTime.TryParseExact(dateKey, format, null, System.Globalization.DateTimeStyles.None, out DateTime date))
					{
						return date.ToString("dd-MMM"); // Return in dd-MMM format (e.g., 01-Jan)
					}
				}

				// If the date parsing fails with common formats, try standard parsing
				if (DateTime.TryParse(dateKey, out DateTime parsedDate))
				{
					return parsedDate.ToString("dd-MMM");
				}

				// If still unable to parse, return first part as fallback but limit length
				if (dateKey.Length >= 6) // Assume it might be in date format
				{
					// Fallback when nothing parses: "2024/13/45" would yield "2024/1".
					return dateKey.Substring(0, 6); // Return the date part if it looks like a date
				}

				return dateKey; // Return the original string if that fails
			}
			catch
			{
				return dateKey; // Return the original string if parsing fails
			}
		}
		/// <summary>
		/// Turns accounting-style values into whole numbers with group separators, e.g. "(1234.5)"
		/// becomes "-1,234"; unparseable input comes back unchanged.
		/// </summary>
		private string FormatValueForTooltip(string value)
		{
			try
			{
				string cleanValue = value;
				bool isNegative = false;

				// Check for parentheses indicating negative values
				if (value.Contains("(") && value.Contains(")"))
				{
					// Parentheses mean a negative amount; the sign is applied after parsing
					// because float.TryParse rejects the bracketed form.
					cleanValue = value.Replace("(", "").Replace(")", "").Trim();
					isNegative = true;
				}

				if (float.TryParse(cleanValue, out float numValue))
				{
					if (isNegative)
					{
						numValue = -numValue;
					}

					// Format according to value size
					if (Math.Abs(numValue) >= 1000)
					{
						// For larger numbers, separate with commas
						int intValue = (int)numValue;
						// The cast truncates toward zero, while the smaller branch rounds, so
						// 1234.7 shows "1,234" but 12.7 shows "13".
						return intValue.ToString("N0");
					}
					else
					{
						// For smaller numbers, format without decimal places
						return numValue.ToString("N0");
					}
				}

				return value; // Return original if parsing fails
			}
			catch
			{
				return value; // Return original if formatting fails
			}
		}
		/// <summary>
		/// FII and DII values show as truncated whole crores, e.g. -152.9 gives "-152 cr"; every
		/// other metric shows two decimals.
		/// </summary>
		private string GetFormattedMetricValue(DashboardMetric metric)
		{
			if (metric.Title == "FII NET IN EQ" || metric.Title == "DII NET IN EQ")
			{
				// Format in crores with cr suffix
				return $"{(int)(metric.Value)} cr";
			}
			return metric.Value.ToString("F2");
		}
	}
}
