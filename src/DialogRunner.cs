using System;
using System.Windows.Forms;
/// <summary>
/// Maps an action code to one dialog, runs it without showing it to the user here, and hands back
/// that dialog's result code and message.
/// </summary>
internal sealed class DialogRunner
{
    /// <summary>
    /// The action code is compared first and variant only in some branches, so an action code that
    /// matches no branch skips the variant entirely; a null action code throws before any dialog is
    /// created.
    /// </summary>
    public static int RunDialog(string userName, string token, string actionCode, string variant, string extra, out string message)
    {
        // Stays -1 when no branch matches, so callers get -1 with the default message for an
        // unknown action code.
        int result = -1;
        // Default message for the fall-through case; every dialog branch overwrites it through its
        // out parameter.
        message = StringResolver.sen(-1292075170);
        if (actionCode.Equals(StringResolver.sen(-1292788778)))
        {
            TransactionForm transactionForm = new TransactionForm();
            transactionForm.BeginSession(token);
            // Every branch reads the result before Close and Dispose, because the form's state is
            // gone once it is disposed.
            result = transactionForm.PostAllEntries(out message);
            transactionForm.Close();
            transactionForm.Dispose();
            // Only this branch replaces an empty message, so the caller never sees a blank message
            // from a posting run.
            if (message.Equals(string.Empty))
            {
                message = StringResolver.sen(-1292815795);
            }

            return result;
        }

        if (actionCode.Equals(AccountTypes.accn))
        {
            DocumentEditorForm editorForm = new DocumentEditorForm(userName, actionCode);
            editorForm.afia();
            result = editorForm.afia(out message);
            editorForm.Close();
            editorForm.Dispose();
            return result;
        }

        if (actionCode.Equals(AccountTypes.accv))
        {
            // The same variant value picks the alternate form here and in the two-code branch
            // below; any other variant, including an empty one, takes the else form.
            if (variant.Equals(StringResolver.sen(-1292827428)))
            {
                AllocationForm allocationForm = new AllocationForm(userName, actionCode);
                allocationForm.zpu();
                result = allocationForm.zpt(out message);
                allocationForm.Close();
                allocationForm.Dispose();
            }
            else
            {
                DocumentTotalsForm totalsForm = new DocumentTotalsForm(userName, actionCode);
                totalsForm.tsn();
                result = totalsForm.tsm(out message);
                totalsForm.Close();
                totalsForm.Dispose();
            }

            return result;
        }

        if (actionCode.Equals(AccountTypes.accz) || actionCode.Equals(AccountTypes.acda))
        {
            PricingForm pricingForm = new PricingForm(userName, actionCode);
            pricingForm.aaqt();
            result = pricingForm.aaqs(out message);
            pricingForm.Close();
            pricingForm.Dispose();
            return result;
        }

        if (actionCode.Equals(AccountTypes.acdm) || actionCode.Equals(AccountTypes.acdn))
        {
            if (variant.Equals(StringResolver.sen(-1292827428)))
            {
                ItemEntryForm2 itemEntryForm = new ItemEntryForm2(userName, actionCode);
                itemEntryForm.iat();
                result = itemEntryForm.ias(out message);
                itemEntryForm.Close();
                itemEntryForm.Dispose();
            }
            else
            {
                EntryEditForm5 entryEditForm = new EntryEditForm5(userName, actionCode);
                entryEditForm.ojy();
                result = entryEditForm.ojx(out message);
                entryEditForm.Close();
                entryEditForm.Dispose();
            }

            return result;
        }

        if (actionCode.Equals(AccountTypes.acdj) || actionCode.Equals(AccountTypes.acdk))
        {
            CostingForm costingForm = new CostingForm(userName, actionCode);
            costingForm.cng();
            result = costingForm.cnf(out message);
            costingForm.Close();
            costingForm.Dispose();
            return result;
        }

        // Uses the same form as the branch above but ends with a different call, so this code
        // cannot be folded into that branch.
        if (actionCode.Equals(AccountTypes.acdl))
        {
            CostingForm costingForm = new CostingForm(userName, actionCode);
            costingForm.cng();
            result = costingForm.cng(out message);
            costingForm.Close();
            costingForm.Dispose();
            return result;
        }

        if (actionCode.Equals(AccountTypes.acdh))
        {
            HandlerHostForm hostForm = new HandlerHostForm(userName, actionCode);
            hostForm.abet();
            result = hostForm.abes(out message);
            hostForm.Close();
            hostForm.Dispose();
            return result;
        }

        if (actionCode.Equals(AccountTypes.accx))
        {
            DocumentEntryForm entryForm = new DocumentEntryForm(userName, actionCode);
            entryForm.afzn();
            result = entryForm.afzm(out message);
            entryForm.Close();
            entryForm.Dispose();
            return result;
        }

        if (actionCode.Equals(AccountTypes.acct))
        {
            DocumentEditForm editForm = new DocumentEditForm(userName, actionCode);
            // A setup call runs before the call that yields the result, and every branch keeps
            // that two-step order.
            editForm.BeginAddWithSeed();
            result = editForm.BeginEdit(out message);
            editForm.Close();
            editForm.Dispose();
            return result;
        }

        if (actionCode.Equals(AccountTypes.acdo) || actionCode.Equals(AccountTypes.acdp))
        {
            DocumentEditForm3 editForm = new DocumentEditForm3(userName, actionCode);
            editForm.autoSave();
            result = editForm._Edit(out message);
            editForm.Close();
            editForm.Dispose();
            return result;
        }

        if (actionCode.Equals(AccountTypes.acdq) || actionCode.Equals(AccountTypes.acdr))
        {
            DocumentEntryForm2 entryForm = new DocumentEntryForm2(userName, actionCode);
            entryForm.ReloadForced();
            result = entryForm.SaveSilently(out message);
            entryForm.Close();
            entryForm.Dispose();
            return result;
        }

        // The only branch that passes the token to the dialog; the other dialogs get just the user
        // name and action code.
        if (actionCode.Equals(AccountTypes.acey))
        {
            LoginDialog loginDialog = new LoginDialog();
            loginDialog.ucy(userName, token);
            result = loginDialog.ucy(out message);
            loginDialog.Close();
            loginDialog.Dispose();
            return result;
        }

        if (actionCode.Equals(AccountTypes.accj) || actionCode.Equals(AccountTypes.acck) || actionCode.Equals(AccountTypes.accl))
        {
            ItemEditForm itemEditForm = new ItemEditForm(userName, actionCode);
            itemEditForm.LoadSilently();
            result = itemEditForm.SaveSilently(out message);
            itemEditForm.Close();
            itemEditForm.Dispose();
            return result;
        }

        // These view modes succeed with code 0 and an empty message without opening any form;
        // unlike the other branches, this one falls through to the final return.
        if (actionCode.Equals(ViewModes.ahei) || actionCode.Equals(ViewModes.ahej))
        {
            result = 0;
            message = string.Empty;
        }

        return result;
    }
}
