using System.Windows.Forms;
using Xunit;

public class RecordEntityTests
{
    /// <summary>Answers the editor once it is open: changes one value, then presses the given button.</summary>
    private static void Answer(string field, decimal value, DialogResult button)
    {
        // Calculate does not return until the editor closes, so the answer is queued on a form
        // timer, whose ticks run inside the editor's modal message loop.
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            foreach (Form form in Application.OpenForms)
            {
                Control[] found = form.Controls.Find(field, true);
                // Only a modal form holding exactly one control of that name counts as the editor;
                // until one opens, the timer keeps ticking.
                if (found.Length == 1 && form.Modal)
                {
                    // Stopped before answering so a later tick cannot answer a second editor.
                    timer.Stop();
                    ((NumericUpDown)found[0]).Value = value;
                    form.DialogResult = button;
                    return;
                }
            }
        };
        timer.Start();
    }

    [Fact]
    public void AcceptedEditorHandsTheEditedValuesBackAndCancelledOneKeepsThem()
    {
        RecordEntity line = new RecordEntity("G1", "ITEM-1", "edit");
        line.SetNote("n");
        line.SetQuantity(2m);
        line.eiq(5m);

        Answer("Quantity", 3m, DialogResult.OK);
        Assert.Equal(0, line.Calculate());
        Assert.Equal(3m, line.GetQuantity());
        Assert.Equal(5m, line.eip());
        Assert.Equal("n", line.GetNote());

        Answer("Quantity", 9m, DialogResult.Cancel);
        Assert.NotEqual(RecordEntity.a.t, line.aoxi());
        Assert.Equal(3m, line.GetQuantity());
    }
}
