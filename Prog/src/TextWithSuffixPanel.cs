/*
 * Shows a main string and a smaller suffix string as two auto-sized labels inside a panel, with
 * the suffix placed just after the main text. Each property setter stores its value and calls
 * UpdateDisplay. UpdateDisplay copies the texts and fonts into the labels, measures both strings,
 * positions the suffix label and resizes the panel. The panel disposes its current fonts when it
 * is disposed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

[ToolboxItem(true)]
[Description("A panel that displays main text with a suffix using different fonts")]
public class TextWithSuffixPanel : Panel
{
    private Font _mainFont;
    private Font _suffixFont;
    private string _mainText = string.Empty;
    private string _suffixText = string.Empty;
    private int _widthPoint = 10;

    private Label mainLabel;
    private Label suffixLabel;

    /// <summary>
    /// Creates default fonts that the panel owns, then creates and adds both labels.
    /// </summary>
    public TextWithSuffixPanel()
    {
        AutoSize = true;
        _mainFont = new Font("Segoe UI", 12, FontStyle.Regular);
        _suffixFont = new Font("Segoe UI", 8, FontStyle.Regular);
        InitializeLabels();
    }

    private void InitializeLabels()
    {
        mainLabel = new Label
        {
            AutoSize = true,
            Location = new Point(0, 0),
            TextAlign = ContentAlignment.TopLeft
        };

        suffixLabel = new Label
        {
            AutoSize = true,
        };

        // Добавляем метки на панель
        Controls.Add(mainLabel);
        Controls.Add(suffixLabel);
        // The suffix label is usually placed WidthPoint pixels inside the main text's width, so it
        // is kept in front to stay visible where the two labels overlap.
        suffixLabel.BringToFront();
    }

    [Category("Appearance")]
    [Description("The main text to display")]
    [DefaultValue("")]
    public string MainText
    {
        get => _mainText;
        set
        {
            // Layout is recomputed only when the value actually changes.
            if (_mainText != value)
            {
                _mainText = value;
                UpdateDisplay();
            }
        }
    }

    [Category("Appearance")]
    [Description("The suffix text to display")]
    [DefaultValue("")]
    public string SuffixText
    {
        get => _suffixText;
        set
        {
            if (_suffixText != value)
            {
                _suffixText = value;
                UpdateDisplay();
            }
        }
    }

    [Category("Appearance")]
    [Description("Font for the main text")]
    public Font MainFont
    {
        get => _mainFont;
        set
        {
            // Whatever font is current when the panel is disposed gets disposed with it, so a font
            // assigned here should not be shared with other controls.
            if (_mainFont != value)
            {
                _mainFont = value;
                UpdateDisplay();
            }
        }
    }

    [Category("Appearance")]
    [Description("Font for the suffix text")]
    public Font SuffixFont
    {
        get => _suffixFont;
        set
        {
            if (_suffixFont != value)
            {
                _suffixFont = value;
                UpdateDisplay();
            }
        }
    }

    [Category("Layout")]
    [Description("Width adjustment point for suffix positioning")]
    [DefaultValue(10)]
    public int WidthPoint
    {
        get => _widthPoint;
        set
        {
            if (_widthPoint != value)
            {
                _widthPoint = value;
                UpdateDisplay();
            }
        }
    }

    private void UpdateDisplay()
    {
        // Returns early if the labels have not been created yet.
        if (mainLabel == null || suffixLabel == null) return;

        mainLabel.Text = _mainText;
        mainLabel.Font = _mainFont;

        suffixLabel.Text = _suffixText;
        suffixLabel.Font = _suffixFont;

        Size mainSize = TextRenderer.MeasureText(_mainText, _mainFont);
        Size suffixSize = TextRenderer.MeasureText(_suffixText, _suffixFont);

        // For example, a main text 50 px wide with WidthPoint 10 gives suffixX 40; a main height
        // of 21, suffix height of 13 and main font size 12 give suffixY (21 - 13 + 12 - 6) / 2 =
        // 7.
        int suffixX = mainSize.Width - _widthPoint;
        int suffixY = (mainSize.Height - suffixSize.Height + (int)_mainFont.Size - (int)(_mainFont.Size / 2)) / 2;

        suffixLabel.Location = new Point(suffixX, suffixY);

        // The width is the sum of both measured widths and does not subtract the WidthPoint
        // overlap.
        Width = mainSize.Width + suffixSize.Width;
        Height = mainSize.Height;
    }

    protected override void Dispose(bool disposing)
    {
        // Fonts are released only on explicit disposal, not from the finalizer path.
        if (disposing)
        {
            _mainFont?.Dispose();
            _suffixFont?.Dispose();
        }
        base.Dispose(disposing);
    }
}
