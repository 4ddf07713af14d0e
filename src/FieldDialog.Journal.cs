using System;
using System.Windows.Forms;

/// <summary>FieldDialog's members that the journal group's dialogs use (piece Journal).</summary>
internal partial class FieldDialog
{
    /// <summary>Adds a date box (the date alone) under the given label.</summary>
    protected DateTimePicker AddDateField(string name, string label, DateTime value)
    {
        DateTimePicker dateBox = new DateTimePicker();
        dateBox.Format = DateTimePickerFormat.Short;
        dateBox.Value = value;
        this.AddField(name, label, dateBox);
        return dateBox;
    }
}
