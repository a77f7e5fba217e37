/*
 * Shows a main string and a smaller suffix as two auto-sized labels inside a panel, with the
 * suffix label stacked over the end of the main text. Each property setter stores its new value
 * and, only when it changed, calls UpdateDisplay. UpdateDisplay copies text and fonts onto the
 * labels, measures both strings with TextRenderer, places the suffix and resizes the panel.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Core;

/// <summary>
/// A panel that displays main text with a suffix using different fonts
/// </summary>
[ToolboxItem(true)]
[Description("A panel that displays main text with a suffix using different fonts")]
public class TextWithSuffixPanel : Panel
{
    private Font _mainFont;
    private Font _suffixFont;
    private CLabel mainLabel;
    private CLabel suffixLabel;
    private string _mainText = string.Empty;
    private string _suffixText = string.Empty;
    /// <summary>
    /// Pixels subtracted from the measured main width to get the suffix X; with a main width of 50
    /// and the default 10, the suffix starts at x 40.
    /// </summary>
    private int _widthPoint = 10; // Adjustment point for suffix positioning
    
    public TextWithSuffixPanel()
    {
        this.AutoSize = true;
        
        // Initialize with default fonts
        _mainFont = new Font("Segoe UI", 12.0f, FontStyle.Regular);
        _suffixFont = new Font("Segoe UI", 8.0f, FontStyle.Regular);
        
        // UpdateDisplay is not called here, so both labels stay empty until a property is set to a
        // new value.
        InitializeLabels();
    }
    
    private void InitializeLabels()
    {
        // Main text label
        mainLabel = new CLabel
        {
            AutoSize = true,
            Location = new Point(0, 0),
            TextAlign = ContentAlignment.TopLeft
        };
        
        // Suffix text label
        suffixLabel = new CLabel
        {
            AutoSize = true
        };
        
        this.Controls.Add(mainLabel);
        // The suffix is added second and brought to the front so it draws over the main label
        // where the two overlap.
        this.Controls.Add(suffixLabel);
        
        // Ensure suffix appears on top
        suffixLabel.BringToFront();
    }
    
    [Category("Appearance")]
    [Description("The main text to display")]
    [DefaultValue("")]
    public string MainText
    {
        get { return _mainText; }
        set 
        { 
            // Strings compare by value, so assigning equal text skips the relayout.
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
        get { return _suffixText; }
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
        get { return _mainFont; }
        set 
        { 
            // Font does not overload this operator, so this is a reference check: a new Font with
            // identical settings still triggers a relayout. The font it replaces is disposed once
            // the labels have taken the new one, as Dispose does with the fonts held.
            if (_mainFont != value)
            {
                Font old = _mainFont;
                _mainFont = value;
                UpdateDisplay();
                old?.Dispose();
            }
        }
    }
    
    [Category("Appearance")]
    [Description("Font for the suffix text")]
    public Font SuffixFont
    {
        get { return _suffixFont; }
        set 
        { 
            if (_suffixFont != value)
            {
                Font old = _suffixFont;
                _suffixFont = value;
                UpdateDisplay();
                old?.Dispose();
            }
        }
    }
    
    [Category("Layout")]
    [Description("Width adjustment point for suffix positioning")]
    [DefaultValue(10)]
    public int WidthPoint
    {
        get { return _widthPoint; }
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
        if (mainLabel == null || suffixLabel == null)
            return;
            
        // Update text properties
        mainLabel.Text = _mainText;
        mainLabel.Font = _mainFont;
        
        suffixLabel.Text = _suffixText;
        suffixLabel.Font = _suffixFont;
        
        // Calculate main text size
        Size mainSize = TextRenderer.MeasureText(_mainText, _mainFont);
        
        // Calculate suffix text size  
        Size suffixSize = TextRenderer.MeasureText(_suffixText, _suffixFont);
        
        // Position suffix to overlay the end of main text
        int suffixX = mainSize.Width - _widthPoint;
        // Integer maths: with main height 21, suffix height 13 and Size 12, (21 - 13 + 12 - 6) / 2
        // = 7; the two casts add Size minus half of it rounded down.
        int suffixY = (mainSize.Height - suffixSize.Height+(int)_mainFont.Size- (int)(_mainFont.Size/2)) / 2;
        
        suffixLabel.Location = new Point(suffixX, suffixY);
        
        // Update panel size to accommodate both labels
        this.Width = mainSize.Width + suffixSize.Width;
        // Width adds both full widths, leaving WidthPoint pixels spare past the suffix when
        // positive; height follows the main text alone.
        this.Height = mainSize.Height;
    }
    
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Disposes whichever fonts are held now, including ones assigned through MainFont or
            // SuffixFont, so those must not be used elsewhere afterwards.
            _mainFont?.Dispose();
            _suffixFont?.Dispose();
        }
        base.Dispose(disposing);
    }
}
