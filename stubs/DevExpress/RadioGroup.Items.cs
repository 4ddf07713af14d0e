// Stand-in (item forms) for DevExpress.XtraEditors.RadioGroup: a panel of radio buttons, one for
// each item of Properties.Items; EditValue is the value of the checked item, and an item that is
// not Enabled cannot be picked.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>One choice of a radio group: its value, its caption and whether it can be picked.</summary>
    public class RadioGroupItem
    {
        bool enabled = true;

        public RadioGroupItem()
        {
        }

        public RadioGroupItem(object value, string description)
        {
            this.Value = value;
            this.Description = description;
        }

        internal event EventHandler Changed;

        public object Value { get; set; }

        public string Description { get; set; }

        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                this.enabled = value;
                if (this.Changed != null)
                    this.Changed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Removing or replacing an item raises no Changed in this stub, so the radio buttons are not
    /// rebuilt; DevExpress updates the group then.
    /// </summary>
    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal event EventHandler Changed;

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items)
                this.Add(item);
        }

        protected override void InsertItem(int index, RadioGroupItem item)
        {
            base.InsertItem(index, item);
            item.Changed += delegate { this.OnChanged(); };
            this.OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            this.OnChanged();
        }

        void OnChanged()
        {
            if (this.Changed != null)
                this.Changed(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            this.Items = new RadioGroupItemCollection();
            this.Items.Changed += delegate { this.OnChanged(); };
        }

        public RadioGroupItemCollection Items { get; private set; }
    }
}

namespace DevExpress.XtraEditors
{
    public class RadioGroup : FlowLayoutPanel, BaseEdit
    {
        readonly RepositoryItemRadioGroup properties = new RepositoryItemRadioGroup();
        object editValue;

        public RadioGroup()
        {
            this.properties.Changed += delegate { this.ShowItems(); };
        }

        public event EventHandler EditValueChanged;

        public event EventHandler SelectedIndexChanged;

        public RepositoryItemRadioGroup Properties
        {
            get { return this.properties; }
        }

        /// <summary>The value of the checked item (null when none is checked).</summary>
        public object EditValue
        {
            get { return this.editValue; }
            set
            {
                if (AppearanceApplier.SameValue(this.editValue, value))
                    return;
                this.editValue = value;
                this.CheckSelected();
                if (this.EditValueChanged != null)
                    this.EditValueChanged(this, EventArgs.Empty);
                if (this.SelectedIndexChanged != null)
                    this.SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>The index of the checked item, -1 when none is.</summary>
        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < this.properties.Items.Count; i++)
                {
                    if (AppearanceApplier.SameValue(this.properties.Items[i].Value, this.editValue))
                        return i;
                }
                return -1;
            }
            set { this.EditValue = value < 0 ? null : this.properties.Items[value].Value; }
        }

        void CheckSelected()
        {
            int selected = this.SelectedIndex;
            for (int i = 0; i < this.Controls.Count; i++)
                ((RadioButton)this.Controls[i]).Checked = i == selected;
        }

        void ShowItems()
        {
            this.Controls.Clear();
            int selected = this.SelectedIndex;
            for (int i = 0; i < this.properties.Items.Count; i++)
            {
                RadioGroupItem item = this.properties.Items[i];
                RadioButton button = new RadioButton();
                button.AutoSize = true;
                button.Text = item.Description ?? Convert.ToString(item.Value);
                button.Enabled = item.Enabled && !this.properties.ReadOnly;
                button.Checked = i == selected;
                button.CheckedChanged += delegate
                {
                    if (button.Checked)
                        this.EditValue = item.Value;
                };
                this.Controls.Add(button);
            }
        }
    }
}
