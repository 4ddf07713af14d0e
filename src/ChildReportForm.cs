using System;
using System.Data;

/// <summary>
/// STAND-IN for an open report window of the report designer. No report engine runs here: the
/// window shows the rows its row source hands it, in the plain read-only grids of PreviewForm. The
/// forms find it among the open forms by its name and call <see cref="almk"/> after a save, which
/// reads the rows again.
/// </summary>
public class ChildReportForm : PreviewForm
{
    private readonly Func<DataSet> rowSource;

    public ChildReportForm(string caption, Func<DataSet> rowSource)
        : base(caption)
    {
        this.rowSource = rowSource;
        this.Name = StringResolver.sen(-1292193928);
        this.almk();
    }

    /// <summary>Reads the rows from the row source again and shows them.</summary>
    public void almk()
    {
        this.SetRows(this.rowSource == null ? null : this.rowSource());
    }
}
