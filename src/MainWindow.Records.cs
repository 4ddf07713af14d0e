using System;

/// <summary>The menu items of the record and small forms.</summary>
internal partial class MainWindow
{
    /// <summary>
    /// The record group's forms that nothing else opens, with the arguments their constructors
    /// take: the partner type list (it opens DesignerForm), the code and name list (it opens
    /// SimpleEditForm), a new master record, a new cash order (of the cash payment type), the cash
    /// float masters' list with a new master beside it, the shift's opening cash for today, and the
    /// settings screen of the stored options.
    /// </summary>
    internal void AddRecordsItems()
    {
        AddItem(recordsMenu, "RecordPickerForm2", () => new RecordPickerForm2());
        AddItem(recordsMenu, "RecordPickerForm3", () => new RecordPickerForm3());
        AddItem(recordsMenu, "RecordEditForm", () => new RecordEditForm());
        AddItem(recordsMenu, "RecordEditForm4", () => new RecordEditForm4(AccountTypes.CashPayment));
        AddItem(recordsMenu, "ItemListForm2", () => new ItemListForm2());
        AddItem(recordsMenu, "CodeEditForm", () => new CodeEditForm());
        AddItem(recordsMenu, "AmountEntryForm", () => new AmountEntryForm(0m, DateTime.Today));
        AddItem(recordsMenu, "LookupSettingsForm", () => new LookupSettingsForm());
    }
}
