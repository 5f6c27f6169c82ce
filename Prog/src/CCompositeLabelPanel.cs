/*
 * Shows three auto-sized labels in one row (main text, a separator and sub text) and keeps them
 * centred as a group inside the panel. Every text, spacing or font setter stores its value and
 * calls UpdateLabels, which copies text, fonts and the panel's ForeColor into the labels and then
 * calls PositionLabels. PositionLabels places each label from the current label widths and the
 * spacing. Resizing the panel re-runs only the positioning, and a ForeColor change re-runs the
 * full update. The panel owns its two fonts and disposes them when they are replaced or when the
 * panel is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Prog
{
    public class CCompositeLabelPanel : System.Windows.Forms.Panel
    {
        private System.Windows.Forms.Label mainLabel;
        private System.Windows.Forms.Label separatorLabel;
        private System.Windows.Forms.Label subLabel;

        /// <summary>
        /// Both fonts belong to the panel: a setter disposes the previous instance, and Dispose
        /// releases whatever is current. The separator label is drawn with subTextFont, not its own
        /// font.
        /// </summary>
        private System.Drawing.Font mainTextFont;
        private System.Drawing.Font subTextFont;

        private string mainText = "";
        private string separator = "|";
        private string subText = "";
        /// <summary>
        /// Gap in pixels placed before the separator and again before the sub text, so the group
        /// width includes it twice.
        /// </summary>
        private int textSpacing = 6;

        private System.Drawing.Color borderColor = Color.Transparent;
        private int borderRadius = 0;
        private int borderWidth = 0;
        private System.Drawing.Color backgroundColor = Color.Transparent;

        public CCompositeLabelPanel()
        {
            mainTextFont = new Font("Segoe UI", 9F, FontStyle.Bold);
            subTextFont = new Font("Segoe UI", 9F, FontStyle.Regular);

            mainLabel = new Label
            {
                AutoSize = true,
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                Anchor = System.Windows.Forms.AnchorStyles.None, // Don't anchor to any side
                Margin = new Padding(0)
            };

            separatorLabel = new Label
            {
                AutoSize = true,
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                Anchor = System.Windows.Forms.AnchorStyles.None, // Don't anchor to any side
                Margin = new Padding(0)
            };

            subLabel = new Label
            {
                AutoSize = true,
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                Anchor = System.Windows.Forms.AnchorStyles.None, // Don't anchor to any side
                Margin = new Padding(0)
            };

            Controls.Add(mainLabel);
            Controls.Add(separatorLabel);
            Controls.Add(subLabel);

            // Applies the default separator and fonts straight away, so the labels are filled and
            // placed before any property is set.
            UpdateLabels();
        }

        [System.ComponentModel.Category("Appearance")]
        public string MainText
        {
            get => mainText;
            set { mainText = value; UpdateLabels(); }
        }

        [System.ComponentModel.Category("Appearance")]
        public string Separator
        {
            get => separator;
            set { separator = value; UpdateLabels(); }
        }

        [System.ComponentModel.Category("Appearance")]
        public string SubText
        {
            get => subText;
            set { subText = value; UpdateLabels(); }
        }

        [System.ComponentModel.Category("Appearance")]
        public int TextSpacing
        {
            get => textSpacing;
            set { textSpacing = value; UpdateLabels(); }
        }

        [System.ComponentModel.Category("Appearance")]
        public System.Drawing.Font MainTextFont
        {
            get => mainTextFont;
            set
            {
                // The old font is disposed only when a different instance arrives, so assigning
                // the current font again does not dispose a font the labels still use. The font
                // passed in is then owned and later disposed by the panel.
                if (mainTextFont != null && mainTextFont != value)
                {
                    mainTextFont.Dispose();
                }
                mainTextFont = value; UpdateLabels();
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public System.Drawing.Font SubTextFont
        {
            get => subTextFont;
            set
            {
                if (subTextFont != null && subTextFont != value)
                {
                    subTextFont.Dispose();
                }
                subTextFont = value; UpdateLabels();
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public int BorderRadius
        {
            get => borderRadius;
            set { borderRadius = value; Invalidate(); }
        }

        [System.ComponentModel.Category("Appearance")]
        public System.Drawing.Color BorderColor
        {
            get => borderColor;
            set { borderColor = value; Invalidate(); }
        }

        [System.ComponentModel.Category("Appearance")]
        public int BorderWidth
        {
            get => borderWidth;
            set { borderWidth = value; Invalidate(); }
        }

        [System.ComponentModel.Category("Appearance")]
        public System.Drawing.Color BackgroundColor
        {
            get => backgroundColor;
            // Assigning BackColor as well makes the panel actually fill with this colour; the
            // field only backs the getter.
            set { backgroundColor = value; BackColor = value; }
        }

        private void UpdateLabels()
        {
            mainLabel.Text = mainText;
            mainLabel.Font = mainTextFont;
            mainLabel.ForeColor = ForeColor;

            separatorLabel.Text = separator;
            separatorLabel.Font = subTextFont;
            separatorLabel.ForeColor = ForeColor;

            subLabel.Text = subText;
            subLabel.Font = subTextFont;
            subLabel.ForeColor = ForeColor;

            // Apply spacing
            separatorLabel.Margin = new Padding(textSpacing, 0, 0, 0);
            subLabel.Margin = new Padding(textSpacing, 0, 0, 0);

            // Runs after text and fonts change because the AutoSize labels have just resized, and
            // their new widths drive the layout.
            PositionLabels();
        }

        private void PositionLabels()
        {
            // With widths 40, 6 and 30 and spacing 6, the total is 40+6+30+12 = 88. In a 200-pixel
            // panel, startX = (200-88)/2 = 56. A group wider than the panel gives a negative
            // startX and is clipped equally on both sides.
            int totalWidth = mainLabel.Width + separatorLabel.Width + subLabel.Width + (textSpacing * 2);
            int startX = (Width - totalWidth) / 2;
            // Only the main label's height is used, and all three labels share this top edge. For
            // example, a panel 30 high with a 15-high label gives (30-15)/2 = 7 by integer
            // division.
            int centerY = (Height - mainLabel.Height) / 2;

            // Place the labels side by side, centred as a group
            mainLabel.Location = new System.Drawing.Point(startX, centerY);
            // Continuing the example, the separator goes at 56+40+6 = 102 and the sub text at
            // 56+40+6+6+6 = 114.
            separatorLabel.Location = new System.Drawing.Point(startX + mainLabel.Width + textSpacing, centerY);
            subLabel.Location = new System.Drawing.Point(startX + mainLabel.Width + separatorLabel.Width + (textSpacing * 2), centerY);
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // A resize leaves the label sizes unchanged, so re-centring is enough and the labels
            // are not refreshed.
            PositionLabels();
        }

        protected override void OnForeColorChanged(System.EventArgs e)
        {
            base.OnForeColorChanged(e);
            // The labels hold a copy of ForeColor made in UpdateLabels, so a new panel colour has
            // to be pushed to them again.
            UpdateLabels();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Fields are set to null after disposal so the font setters later skip disposing
                // an already released font.
                if (mainTextFont != null)
                {
                    mainTextFont.Dispose();
                    mainTextFont = null;
                }

                if (subTextFont != null)
                {
                    subTextFont.Dispose();
                    subTextFont = null;
                }
            }
            base.Dispose(disposing);
        }
    }


}
