using System;
using System.Windows.Forms;

/// <summary>
/// Asks for a range of dates, from and to (the current month at first). ShowRange answers 1
/// after OK and 0 after Cancel or the close box; the dates are read after OK. OK refuses a range
/// that ends before it starts.
/// <code>
/// DateRangeDialog dialog = new DateRangeDialog();
/// if (dialog.ShowRange() == 0) { return; }
/// DateTime start = dialog.GetStartDate(), end = dialog.GetEndDate();
/// </code>
/// </summary>
internal sealed class DateRangeDialog : FieldDialog
{
    private readonly DateTimePicker startDate;
    private readonly DateTimePicker endDate;
    private readonly Label rangeNote;

    public DateRangeDialog()
        : base("Dates")
    {
        DateTime monthStart = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        this.startDate = this.AddDateField("startDate", "From", monthStart);
        this.endDate = this.AddDateField("endDate", "To", monthStart.AddMonths(1).AddDays(-1));
        this.rangeNote = this.AddNote("rangeNote", string.Empty);
        this.FormClosing += new FormClosingEventHandler(this.RefuseReversedRange);
    }

    /// <summary>Shows the dialog: 1 after OK, 0 after Cancel or the close box.</summary>
    public int ShowRange()
    {
        return this.ShowModal() == Confirmed ? 1 : 0;
    }

    /// <summary>The first day of the range.</summary>
    public DateTime GetStartDate()
    {
        return this.startDate.Value.Date;
    }

    /// <summary>The last day of the range.</summary>
    public DateTime GetEndDate()
    {
        return this.endDate.Value.Date;
    }

    /// <summary>OK keeps the dialog open, with a note, while the range ends before it starts.</summary>
    private void RefuseReversedRange(object sender, FormClosingEventArgs e)
    {
        if (this.DialogResult == DialogResult.OK && this.GetEndDate() < this.GetStartDate())
        {
            this.rangeNote.Text = "The range ends before it starts.";
            this.rangeNote.Visible = true;
            e.Cancel = true;
        }
    }
}
