using System;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The shared dialogs, driven the way their callers use them: the test answers each modal dialog
/// from its Shown event (types into its boxes, clicks OK or Cancel), so no dialog stays open.
/// </summary>
public class DialogTests
{
    [Fact]
    public void ValueEditorDialogHandsTheTypedValueToItsCaller()
    {
        string account = "1100";
        ValueEditorDialog dialog = new ValueEditorDialog("-1292191193", account);
        if (Drive(dialog, () => Find<TextBox>(dialog, "valueEdit").Text = "4200", "okButton", dialog.aktg) == 1)
        {
            account = dialog.aqlg();
        }
        Assert.Equal("4200", account);
    }

    [Fact]
    public void AmountDialogHandsTheTypedCodeAndAmountToItsCaller()
    {
        string taxCode = "VAT";
        decimal rate = 10m;
        AmountDialog dialog = new AmountDialog();
        dialog.SetCode(taxCode);
        dialog.SetValue(rate);
        Action type = () =>
        {
            Find<TextBox>(dialog, "codeEdit").Text = "VAT2";
            Find<NumericUpDown>(dialog, "amountEdit").Value = 12.5m;
        };
        if (Drive(dialog, type, "okButton", dialog.ShowEntry) == 1)
        {
            taxCode = dialog.GetCode();
            rate = dialog.GetValue();
        }
        Assert.Equal("VAT2", taxCode);
        Assert.Equal(12.5m, rate);
    }

    [Fact]
    public void CancelLeavesTheCallersValueAlone()
    {
        string note = "first";
        ValueEditorDialog dialog = new ValueEditorDialog("-1292190969", note);
        int result = Drive(dialog, () => Find<TextBox>(dialog, "valueEdit").Text = "second", "cancelButton", dialog.ShowEditor);
        if (result == 1)
        {
            note = dialog.GetValue();
        }
        Assert.Equal(2, result);
        Assert.Equal("first", note);
        Assert.Equal("first", dialog.GetValue());
    }

    /// <summary>
    /// Shows the dialog through <paramref name="show"/> and answers it once it is on screen: runs
    /// <paramref name="fill"/>, then clicks the named button. A failing answer closes the dialog
    /// and fails the test.
    /// </summary>
    static int Drive(Form dialog, Action fill, string buttonName, Func<int> show)
    {
        Exception error = null;
        EventHandler onShown = null;
        onShown = (sender, e) =>
        {
            dialog.Shown -= onShown;
            dialog.BeginInvoke((MethodInvoker)(() =>
            {
                try
                {
                    fill();
                    Find<Button>(dialog, buttonName).PerformClick();
                }
                catch (Exception answerError)
                {
                    error = answerError;
                }
                if (dialog.Visible && dialog.DialogResult == DialogResult.None)
                {
                    dialog.DialogResult = DialogResult.Abort;
                }
            }));
        };
        dialog.Shown += onShown;
        int result = show();
        if (error != null)
        {
            throw new InvalidOperationException("The dialog could not be answered.", error);
        }
        return result;
    }

    static T Find<T>(Control parent, string name) where T : Control
    {
        Control[] found = parent.Controls.Find(name, true);
        Assert.Single(found);
        return (T)found[0];
    }
}
