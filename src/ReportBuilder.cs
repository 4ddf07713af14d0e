using System;
using System.Collections;

/// <summary>
/// Builds a text slip for a receipt printer, line by line, at a fixed width in characters (the
/// cashier's end-of-shift slip of EntryForm4): texts are cut or padded to their column, lines are
/// collected in order, and the finished lines are handed back for printing or preview.
/// </summary>
internal sealed class ReportBuilder
{
    /// <summary>How a rule line is printed; the text slip has one style, NONE.</summary>
    public enum PrintMode
    {
        NONE
    }

    private readonly int width;
    private readonly ArrayList lines = new ArrayList();

    /// <summary>A slip of that many characters a line.</summary>
    public ReportBuilder(int width)
    {
        this.width = width;
    }

    /// <summary>Starts the slip again with no lines.</summary>
    public void mic()
    {
        this.lines.Clear();
    }

    /// <summary>Adds a line to the slip, cut at the slip's width (the style code 0 is the plain print).</summary>
    public void mic(string line, int style)
    {
        this.lines.Add(line.Length > this.width ? line.Substring(0, this.width) : line);
    }

    /// <summary>Adds a rule of dashes as wide as given (at most the slip's width).</summary>
    public void mic(int ruleWidth, PrintMode mode, int style)
    {
        this.lines.Add(new string('-', Math.Min(ruleWidth, this.width)));
    }

    /// <summary>A blank line of that many characters.</summary>
    public string mic(int blankWidth)
    {
        return new string(' ', blankWidth);
    }

    /// <summary>The text on the left of a column that many characters wide: cut, or padded with spaces.</summary>
    public string apig(string text, int columnWidth)
    {
        text = text ?? string.Empty;
        return text.Length >= columnWidth ? text.Substring(0, columnWidth) : text.PadRight(columnWidth);
    }

    /// <summary>The text on the right of a column that many characters wide: cut, or padded with spaces in front.</summary>
    public string mid(string text, int columnWidth)
    {
        text = text ?? string.Empty;
        return text.Length >= columnWidth ? text.Substring(0, columnWidth) : text.PadLeft(columnWidth);
    }

    /// <summary>The slip's lines, in order.</summary>
    public ArrayList apid()
    {
        return new ArrayList(this.lines);
    }

    /// <summary>How many lines the slip has.</summary>
    public int apic()
    {
        return this.lines.Count;
    }
}
