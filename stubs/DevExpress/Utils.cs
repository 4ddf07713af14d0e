// Stand-in for DevExpress.Utils and DevExpress.Data: the alignment/format enums, the appearance
// settings that the controls apply to their WinForms base, the display format, and the grid
// selection event. Only what the program's files use.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center }

    public enum DefaultBoolean { True, False, Default }

    public enum FormatType { None, Numeric, DateTime }

    public enum WordWrap { Default, Wrap, NoWrap }

    /// <summary>Which appearance settings are in force (set by the designer code beside each value).</summary>
    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
    }

    /// <summary>Text alignment and wrapping; raises Changed so the owner can apply it.</summary>
    public class TextOptions
    {
        HorzAlignment hAlignment;
        VertAlignment vAlignment;
        WordWrap wordWrap;

        public event EventHandler Changed;

        public HorzAlignment HAlignment
        {
            get { return this.hAlignment; }
            set { this.hAlignment = value; this.OnChanged(); }
        }

        public VertAlignment VAlignment
        {
            get { return this.vAlignment; }
            set { this.vAlignment = value; this.OnChanged(); }
        }

        public WordWrap WordWrap
        {
            get { return this.wordWrap; }
            set { this.wordWrap = value; this.OnChanged(); }
        }

        void OnChanged()
        {
            if (this.Changed != null)
                this.Changed(this, EventArgs.Empty);
        }

        /// <summary>The WinForms content alignment that these options describe.</summary>
        internal ContentAlignment ToContentAlignment(ContentAlignment fallback)
        {
            int column;
            switch (this.hAlignment)
            {
                case HorzAlignment.Near: column = 0; break;
                case HorzAlignment.Center: column = 1; break;
                case HorzAlignment.Far: column = 2; break;
                default: column = Column(fallback); break;
            }
            int row;
            switch (this.vAlignment)
            {
                case VertAlignment.Top: row = 0; break;
                case VertAlignment.Center: row = 1; break;
                default: row = Row(fallback); break;
            }
            return (ContentAlignment)(1 << (row * 4 + column));
        }

        static int Column(ContentAlignment a)
        {
            int bit = (int)Math.Log((int)a, 2);
            return bit % 4;
        }

        static int Row(ContentAlignment a)
        {
            int bit = (int)Math.Log((int)a, 2);
            return bit / 4;
        }
    }

    /// <summary>
    /// Font, colours and text options of a control, column or cell. Changed is raised on every
    /// setting so the owning control applies it to its WinForms base.
    /// </summary>
    public class AppearanceObject
    {
        Font font;
        Color foreColor = Color.Empty;
        Color backColor = Color.Empty;

        public AppearanceObject()
        {
            this.Options = new AppearanceOptions();
            this.TextOptions = new TextOptions();
            this.TextOptions.Changed += delegate { this.OnChanged(); };
        }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public Font Font
        {
            get { return this.font; }
            set { this.font = value; this.OnChanged(); }
        }

        public Color ForeColor
        {
            get { return this.foreColor; }
            set { this.foreColor = value; this.OnChanged(); }
        }

        public Color BackColor
        {
            get { return this.backColor; }
            set { this.backColor = value; this.OnChanged(); }
        }

        void OnChanged()
        {
            if (this.Changed != null)
                this.Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>A display or edit format: how a value is turned into text (grid cells show their column's).</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }

        public string FormatString { get; set; }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Count }

    public class SelectionChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
