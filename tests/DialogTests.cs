using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The shared dialogs, driven the way their callers use them: the test answers each modal dialog
/// from its Shown event (types into its boxes, clicks OK or Cancel), so no dialog stays open.
/// </summary>
public class DialogTests
{
    /// <summary>
    /// The dialogs are answered from inside their own modal loop by Drive, so none of these tests
    /// blocks on a window left open.
    /// </summary>
    [Fact]
    public void ValueEditorDialogHandsTheTypedValueToItsCaller()
    {
        string account = "1100";
        ValueEditorDialog dialog = new ValueEditorDialog("-1292191193", account);
        // Drive hands back what the show method returns; 1 is DialogResult.OK, so the typed value
        // is taken only after an OK.
        if (Drive(dialog, () => Find<TextBox>(dialog, "valueEdit").Text = "4200", "okButton", dialog.ShowEditor) == 1)
        {
            account = dialog.GetValue();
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
        // 2 is DialogResult.Cancel, the result of clicking the cancel button.
        Assert.Equal(2, result);
        Assert.Equal("first", note);
        // Cancel also leaves the dialog's own value at the one it was built with, not the text
        // typed into the box.
        Assert.Equal("first", dialog.GetValue());
    }

    [Fact]
    public void ConfirmDialogsAnswerDecidesWhetherTheChangeGoesOn()
    {
        // The access mode is a static setting, so the finally block puts it back to Default for
        // the tests that follow.
        AppSettings.CurrentAccessMode = AppSettings.AccessMode.Approval;
        Func<string, bool> deleteDocument = button =>
        {
            ConfirmDialog approval = new ConfirmDialog(AppContext.CurrentUser);
            Func<int> ask = () => (int)approval.RequestApproval(null, "-1292037678", DataHelper.EditMode.Delete, "DOC-7");
            // Cancel must come back as Denied, which stops the delete; OK lets it go on.
            if (Drive(approval, () => { }, button, ask) == (int)ConfirmDialog.ApprovalResult.Denied)
            {
                return false;
            }
            return true;
        };
        try
        {
            Assert.False(deleteDocument("cancelButton"));
            Assert.True(deleteDocument("okButton"));
        }
        finally
        {
            AppSettings.CurrentAccessMode = AppSettings.AccessMode.Default;
        }
        // Outside Approval mode the request is expected to answer Approved without showing a
        // window; a window shown here would never be answered.
        Assert.Equal(ConfirmDialog.ApprovalResult.Approved, new ConfirmDialog(AppContext.CurrentUser).RequestApproval(null, "-1292037678", DataHelper.EditMode.Edit, "DOC-7"));
    }

    [Fact]
    public void FilterDialogHandsBackTheFlagAsLowerCaseTextAndTheText()
    {
        string shippingFlag = "False";
        string reason = "old";
        FilterDialog dialog = new FilterDialog(true);
        dialog.SetOption(shippingFlag);
        dialog.SetText(reason);
        Action type = () =>
        {
            Find<CheckBox>(dialog, "optionCheck").Checked = true;
            Find<TextBox>(dialog, "textEdit").Text = "damaged";
        };
        if (Drive(dialog, type, "okButton", dialog.ShowEditor) == 1)
        {
            shippingFlag = dialog.GetOption();
            reason = dialog.GetText();
        }
        Assert.Equal("true", shippingFlag);
        Assert.Equal("damaged", reason);
    }

    [Fact]
    public void FilterDialogKeepsALockedFlagAsGiven()
    {
        FilterDialog dialog = new FilterDialog(false);
        dialog.SetUnit("INV-0042");
        dialog.SetOption(false);
        // The assertion runs inside the answer, so a failure becomes the error Drive rethrows,
        // after the dialog has closed.
        Assert.Equal(1, Drive(dialog, () => Assert.False(Find<CheckBox>(dialog, "optionCheck").Enabled), "okButton", dialog.ShowFilter));
        Assert.Equal("INV-0042", dialog.GetUnit());
    }

    [Fact]
    public void EntryDialogWritesTheTypedSerialsOfTheLineIntoTheCallersTableUpToTheQuantity()
    {
        DataTable serials = new DataTable();
        foreach (int key in new[] { -1292813052, -1292234194, -1292789343, -1292764032, -1292149093, -1292764141 })
        {
            serials.Columns.Add(StringResolver.sen(key));
        }
        EntryDialog dialog = new EntryDialog("ITEM-1", "LINE-1", null, 2m, "kind", StringResolver.sen(-1292793909), 7.5m, serials);
        Action type = () =>
        {
            // S1 is typed twice and S3 goes past the quantity of 2, so only S1 and S2 are expected
            // to be written.
            foreach (string serial in new[] { "S1", "S1", "S2", "S3" })
            {
                Find<TextBox>(dialog, "serialEdit").Text = serial;
                Find<Button>(dialog, "addButton").PerformClick();
            }
        };
        // The dialog result is not checked; HasCommitted is what tells whether the rows were
        // written.
        Drive(dialog, type, "okButton", () => (int)dialog.ShowDialog());
        Assert.True(dialog.HasCommitted());
        Assert.Equal(2, serials.Rows.Count);
        Assert.Equal("S1", serials.Rows[0][StringResolver.sen(-1292149093)]);
        Assert.Equal("S2", serials.Rows[1][StringResolver.sen(-1292149093)]);
        Assert.Equal("LINE-1", serials.Rows[1][StringResolver.sen(-1292813052)]);
    }

    [Fact]
    public void LineItemEditorRefusesLinesAboveTheAmountAndHandsBackAnEditedCopy()
    {
        DataTable lines = new DataTable();
        lines.Columns.Add(StringResolver.sen(-1292165310), typeof(string));
        lines.Columns.Add(StringResolver.sen(-1292165291), typeof(decimal));
        lines.Columns.Add(StringResolver.sen(-1292165277), typeof(decimal));
        lines.Rows.Add("1100", 30m, 30m);
        LineItemEditor editor = new LineItemEditor(lines, StringResolver.sen(-1292184756), DataHelper.EditMode.Edit, "B1", "W1");
        editor.SetAmount(50m);
        Action type = () =>
        {
            DataTable shown = (DataTable)Find<DataGridView>(editor, "linesGrid").DataSource;
            shown.Rows.Add("4200", 25m, 0m);
            // The second column now sums to 30 + 25 = 55 against the set amount of 50, so this OK
            // is refused and the status label is filled.
            Find<Button>(editor, "okButton").PerformClick();
            Assert.NotEqual(string.Empty, Find<Label>(editor, "statusLabel").Text);
            // Lowered to 20, the column sums to exactly 50, and Drive's own OK click is accepted.
            shown.Rows[1][StringResolver.sen(-1292165291)] = 20m;
        };
        Assert.Equal(1, Drive(editor, type, "okButton", editor.ShowEditor));
        // The caller's table keeps its single row; the edits come back only through GetRows.
        Assert.Single(lines.Rows);
        DataTable edited = editor.GetRows();
        Assert.Equal(2, edited.Rows.Count);
        Assert.Equal(20m, edited.Rows[1][StringResolver.sen(-1292165291)]);
    }

    [Fact]
    public void DetailForm3ShowsTheItemRecordOfTheLinesCode()
    {
        Program.LoadSettings();
        // A fresh code on every run, so a row left over from an earlier run cannot collide; the
        // finally block deletes it.
        string code = "t" + Guid.NewGuid().ToString("N");
        Func<string, int> sql = text => AppContext.Connection.Use(db =>
        {
            using (var command = new Npgsql.NpgsqlCommand(text, db))
            {
                // Npgsql binds the parameter named p0 to the @p0 placeholder in the text.
                command.Parameters.AddWithValue("p0", code);
                return command.ExecuteNonQuery();
            }
        });
        sql("INSERT INTO item (code, name, unit, price) VALUES (@p0, 'Bolt M6', 'PCS', 2.5)");
        try
        {
            DetailForm3 form = new DetailForm3(code);
            string name = null;
            Drive(form, () => name = Find<TextBox>(form, "nameEdit").Text, "okButton", () => (int)form.ShowDialog());
            Assert.Equal("Bolt M6", name);
        }
        finally
        {
            sql("DELETE FROM item WHERE code = @p0");
        }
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
            // The handler removes itself first, so it answers only this showing; a later Drive on
            // the same dialog adds its own.
            dialog.Shown -= onShown;
            // BeginInvoke queues the answer until Shown has returned, so it runs inside the modal
            // loop that show started, on the fully shown dialog.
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
                // If fill threw, or the click left the dialog open (a refused OK), Abort ends the
                // modal loop; otherwise show would never return.
                if (dialog.Visible && dialog.DialogResult == DialogResult.None)
                {
                    dialog.DialogResult = DialogResult.Abort;
                }
            }));
        };
        dialog.Shown += onShown;
        int result = show();
        // The answer's failure is rethrown only after show has returned, so the dialog is already
        // closed.
        if (error != null)
        {
            throw new InvalidOperationException("The dialog could not be answered.", error);
        }
        return result;
    }

    static T Find<T>(Control parent, string name) where T : Control
    {
        Control[] found = parent.Controls.Find(name, true);
        // Controls.Find searches all nested controls; exactly one match is required, so a renamed
        // or duplicated control fails here rather than later.
        Assert.Single(found);
        return (T)found[0];
    }
}
