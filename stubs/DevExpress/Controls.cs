// Stand-in for the DevExpress form, label, buttons, panels, list box, progress bars and split
// container (DevExpress.XtraEditors), each on its nearest WinForms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter, MiddleLeft, MiddleRight, TopCenter }

    /// <summary>Default and Horizontal grow the label to its text; Vertical grows its height only; None keeps its size.</summary>
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum SplitFixedPanel { None, Panel2 }

    public enum SplitPanelVisibility { Both, Panel1 }

    public class XtraForm : Form
    {
    }

    public class LabelControl : Label, BaseControl
    {
        LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            this.Appearance = new AppearanceObject();
            this.Appearance.Changed += delegate { this.ApplyAppearance(); };
            this.AutoSize = true;
        }

        public AppearanceObject Appearance { get; private set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return this.autoSizeMode; }
            set
            {
                this.autoSizeMode = value;
                this.AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                this.FitHeight();
            }
        }

        void ApplyAppearance()
        {
            AppearanceApplier.Apply(this, this.Appearance);
            this.TextAlign = this.Appearance.TextOptions.ToContentAlignment(ContentAlignment.TopLeft);
            this.FitHeight();
        }

        /// <summary>Under LabelAutoSizeMode.Vertical the height follows the wrapped text.</summary>
        void FitHeight()
        {
            if (this.autoSizeMode != LabelAutoSizeMode.Vertical || this.Width <= 0)
                return;
            Size size = TextRenderer.MeasureText(this.Text, this.Font, new Size(this.Width, int.MaxValue), TextFormatFlags.WordBreak);
            this.Height = size.Height + this.Padding.Vertical;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.FitHeight();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.FitHeight();
        }
    }

    /// <summary>Places a button's image by an ImageLocation.</summary>
    internal static class ButtonImage
    {
        public static void Place(ButtonBase button, ImageLocation location)
        {
            switch (location)
            {
                case ImageLocation.MiddleCenter:
                    button.ImageAlign = ContentAlignment.MiddleCenter;
                    button.TextImageRelation = TextImageRelation.Overlay;
                    break;
                case ImageLocation.MiddleRight:
                    button.ImageAlign = ContentAlignment.MiddleRight;
                    button.TextImageRelation = TextImageRelation.TextBeforeImage;
                    break;
                case ImageLocation.TopCenter:
                    button.ImageAlign = ContentAlignment.TopCenter;
                    button.TextImageRelation = TextImageRelation.ImageAboveText;
                    break;
                default:
                    button.ImageAlign = ContentAlignment.MiddleLeft;
                    button.TextImageRelation = TextImageRelation.ImageBeforeText;
                    break;
            }
        }
    }

    public class SimpleButton : Button, BaseControl
    {
        ImageLocation imageLocation;
        string toolTipText;
        ToolTip toolTip;

        public SimpleButton()
        {
            this.Appearance = new AppearanceObject();
            this.Appearance.Changed += delegate { AppearanceApplier.Apply(this, this.Appearance); };
            ButtonImage.Place(this, ImageLocation.Default);
        }

        public AppearanceObject Appearance { get; private set; }

        public ImageLocation ImageLocation
        {
            get { return this.imageLocation; }
            set { this.imageLocation = value; ButtonImage.Place(this, value); }
        }

        public string ToolTip
        {
            get { return this.toolTipText; }
            set
            {
                this.toolTipText = value;
                if (this.toolTip == null)
                    this.toolTip = new ToolTip();
                this.toolTip.SetToolTip(this, value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.toolTip != null)
                this.toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A button that stays pressed while Checked.</summary>
    public class CheckButton : CheckBox, BaseControl
    {
        ImageLocation imageLocation;

        public CheckButton()
        {
            base.Appearance = System.Windows.Forms.Appearance.Button;
            this.TextAlign = ContentAlignment.MiddleCenter;
            ButtonImage.Place(this, ImageLocation.Default);
        }

        public ImageLocation ImageLocation
        {
            get { return this.imageLocation; }
            set { this.imageLocation = value; ButtonImage.Place(this, value); }
        }
    }

    /// <summary>A button with an arrow at its right; the arrow (or ShowDropDown) opens DropDownControl below it.</summary>
    public class DropDownButton : SimpleButton
    {
        const int ArrowWidth = 16;
        bool arrowPressed;

        public PopupMenu DropDownControl { get; set; }

        public void ShowDropDown()
        {
            if (this.DropDownControl != null)
                this.DropDownControl.ShowPopup(this.PointToScreen(new Point(0, this.Height)));
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            this.arrowPressed = mevent.Button == MouseButtons.Left && mevent.X >= this.Width - ArrowWidth;
            base.OnMouseDown(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            if (this.arrowPressed)
            {
                this.arrowPressed = false;
                this.ShowDropDown();
                return;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            int x = this.Width - ArrowWidth / 2 - 4;
            int y = this.Height / 2 - 1;
            Point[] arrow = { new Point(x - 3, y), new Point(x + 4, y), new Point(x, y + 4) };
            using (Brush brush = new SolidBrush(this.Enabled ? this.ForeColor : SystemColors.GrayText))
                pevent.Graphics.FillPolygon(brush, arrow);
            using (Pen pen = new Pen(SystemColors.ControlDark))
                pevent.Graphics.DrawLine(pen, this.Width - ArrowWidth - 2, 4, this.Width - ArrowWidth - 2, this.Height - 5);
        }
    }

    public class PanelControl : Panel, BaseControl, ISupportInitialize
    {
        BorderStyles borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Appearance = new AppearanceObject();
            this.Appearance.Changed += delegate { AppearanceApplier.Apply(this, this.Appearance); };
        }

        public AppearanceObject Appearance { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                this.borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ListBoxControl : ListBox, BaseControl, ISupportInitialize
    {
        public ListBoxControl()
        {
            this.IntegralHeight = false;
            this.Appearance = new AppearanceObject();
            this.Appearance.Changed += delegate { AppearanceApplier.Apply(this, this.Appearance); };
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>As DevExpress: on a list with no data source, the selected item, and setting it selects the item equal to the value (none when no item is).</summary>
        public new object SelectedValue
        {
            get { return this.DataSource == null ? this.SelectedItem : base.SelectedValue; }
            set
            {
                if (this.DataSource != null)
                    base.SelectedValue = value;
                else
                    this.SelectedIndex = this.Items.IndexOf(value);
            }
        }

        /// <summary>Scrolls the list so that the item at the index is in view.</summary>
        public void MakeItemVisible(int index)
        {
            if (index < 0 || index >= this.Items.Count)
                return;
            int visible = Math.Max(1, this.ClientSize.Height / Math.Max(1, this.ItemHeight));
            if (index < this.TopIndex)
                this.TopIndex = index;
            else if (index >= this.TopIndex + visible)
                this.TopIndex = index - visible + 1;
        }

        public void BeginInit()
        {
            this.BeginUpdate();
        }

        public void EndInit()
        {
            this.EndUpdate();
        }
    }

    /// <summary>A progress bar; EditValue is the position, Properties.Maximum its end.</summary>
    public class ProgressBarControl : ProgressBar, BaseEdit, ISupportInitialize
    {
        readonly RepositoryItemProgressBar properties = new RepositoryItemProgressBar();

        public ProgressBarControl()
        {
            this.properties.Changed += delegate
            {
                this.Maximum = this.properties.Maximum;
                AppearanceApplier.Apply(this, this.properties.Appearance);
            };
        }

        public RepositoryItemProgressBar Properties
        {
            get { return this.properties; }
        }

        public object EditValue
        {
            get { return this.Value; }
            set
            {
                int position = value == null || value is DBNull ? 0 : Convert.ToInt32(value);
                this.Value = Math.Max(this.Minimum, Math.Min(this.Maximum, position));
            }
        }

        public void BeginInit() { this.properties.BeginInit(); }

        public void EndInit() { this.properties.EndInit(); }
    }

    /// <summary>A progress bar that runs to show work whose length is unknown.</summary>
    public class MarqueeProgressBarControl : ProgressBar, BaseControl, ISupportInitialize
    {
        public MarqueeProgressBarControl()
        {
            this.Style = ProgressBarStyle.Marquee;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// Two panels side by side (Horizontal) or one above the other. SplitterPosition is the size of
    /// the fixed panel (Panel1 unless FixedPanel is Panel2).
    /// </summary>
    public class SplitContainerControl : SplitContainer, BaseControl
    {
        SplitFixedPanel fixedPanel;
        SplitPanelVisibility panelVisibility;
        bool horizontal = true;
        int splitterPosition = -1;

        public SplitContainerControl()
        {
            this.Orientation = Orientation.Vertical;
        }

        public bool Horizontal
        {
            get { return this.horizontal; }
            set
            {
                this.horizontal = value;
                this.Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
                this.ApplyPosition();
            }
        }

        public new SplitFixedPanel FixedPanel
        {
            get { return this.fixedPanel; }
            set
            {
                this.fixedPanel = value;
                base.FixedPanel = value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.None;
                this.ApplyPosition();
            }
        }

        public int SplitterPosition
        {
            get
            {
                int length = this.horizontal ? this.Width : this.Height;
                return this.fixedPanel == SplitFixedPanel.Panel2 ? length - this.SplitterDistance - this.SplitterWidth : this.SplitterDistance;
            }
            set
            {
                this.splitterPosition = value;
                this.ApplyPosition();
            }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return this.panelVisibility; }
            set
            {
                this.panelVisibility = value;
                this.Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }

        void ApplyPosition()
        {
            if (this.splitterPosition < 0)
                return;
            int length = this.horizontal ? this.Width : this.Height;
            int distance = this.fixedPanel == SplitFixedPanel.Panel2 ? length - this.splitterPosition - this.SplitterWidth : this.splitterPosition;
            if (distance >= this.Panel1MinSize && distance <= length - this.Panel2MinSize - this.SplitterWidth)
                this.SplitterDistance = distance;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.fixedPanel == SplitFixedPanel.None)
                this.ApplyPosition();
        }
    }
}
