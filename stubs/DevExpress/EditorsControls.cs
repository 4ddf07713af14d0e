// Stand-in for DevExpress.XtraEditors.Controls and DevExpress.XtraEditors.Mask: editor buttons,
// border/text-edit styles, and the event arguments of editor validation and value changes.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Default, Combo }

    public enum BorderStyles { Default, NoBorder }

    public enum ExceptionMode { DisplayError, NoAction, Ignore }

    /// <summary>DisableTextEditor and HideTextEditor both let the user only pick, not type.</summary>
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum PictureSizeMode { Clip, Stretch }

    /// <summary>A button shown at the side of an editor (the drop-down arrow of a combo).</summary>
    public class EditorButton
    {
        public EditorButton()
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            this.Kind = kind;
        }

        public ButtonPredefines Kind { get; private set; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    /// <summary>
    /// Raised while a grid cell editor is being left: Value is what the user entered (and what
    /// will be stored, so a handler may change it); Valid = false keeps the editor open and
    /// shows ErrorText on the cell.
    /// </summary>
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            this.Value = value;
            this.Valid = true;
        }

        public object Value { get; set; }

        public bool Valid { get; set; }

        public string ErrorText { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    /// <summary>Raised before an editor's value changes; Cancel keeps the old value.</summary>
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public object OldValue { get; private set; }

        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class SpinEventArgs : EventArgs
    {
        public SpinEventArgs(bool isSpinUp)
        {
            this.IsSpinUp = isSpinUp;
        }

        public bool IsSpinUp { get; private set; }

        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, RegEx }

    /// <summary>The input mask of a text editor. A numeric mask lets only a number be typed.</summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }

        public string EditMask { get; set; }
    }
}
