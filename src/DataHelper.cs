using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// The forms' shared helpers: value conversions for data rows, the machine's identity, the main
/// window's status text, wait cursor and progress bar, the open-window checks, the line tables'
/// numbering and lookups, and the styling of grids and editors.
/// Several members go under more than one name (the forms were written against different names
/// for the same helper); each job has one member and the other names call it.
/// </summary>
internal sealed partial class DataHelper
{
    /// <summary>
    /// The edit state of a form (values from several dialects of the forms). Add and Default are New
    /// and Editing is Edit: forms set one name and test the other for the same state (DocumentEditorForm
    /// starts a document as New and saves it as Add; ItemEntryForm2 starts one as Default and saves
    /// and closes it as New, opens one as Edit and saves Editing).
    /// </summary>
    public enum EditMode
    {
        None, Idle, Empty, Blank, Waiting,
        New, Add = New, Default = New, NewState, AddNew, Addnew, AddBack, Insert, Yeni, ls_Tambah, Copy, Import,
        Edit, Editing = Edit, EditState, Modify, Modified, Update, Change, Amend, Revise, Guncelle, ls_Update,
        View, Browse, Detail, Goruntule, Open, Opened, Load, Loaded, Locked,
        Saved, Kaydet, Post, Effective, SuccessState, ProcessState, Pending,
        Delete, Deleted, Closed, aift, aifu
    }

    /// <summary>The view state of a form: whether its document may be changed.</summary>
    public enum EditMode3
    {
        Default, Normal, Open, View, ViewOnly, Edit
    }

    /// <summary>How a document's lines are entered.</summary>
    public enum EditMode2
    {
        Standard, Automatic, two
    }

    /// <summary>How an item lookup matches and what it shows.</summary>
    public enum LookupMode
    {
        None, ByCode, Full, Limited, Visibility, acez, one
    }

    /// <summary>How an item line is read from the entry box.</summary>
    public enum InputMode
    {
        Default, Standard, Return
    }

    // ---------------------------------------------------------------- value conversions

    /// <summary>A cell value as text: null and DBNull give an empty string.</summary>
    public static string ToText(object value)
    {
        if (value == null || value is DBNull)
        {
            return string.Empty;
        }
        return value.ToString();
    }
    public static string ToStr(object value) { return ToText(value); }
    public static string ReadString(object value) { return ToText(value); }
    public static string AsString(object value) { return ToText(value); }

    /// <summary>
    /// A cell value as a decimal: null, DBNull and blank text give 0; text is read in the current
    /// culture, then in the invariant one. Text that is no number throws FormatException.
    /// </summary>
    public static decimal ToDecimal(object value)
    {
        if (value == null || value is DBNull)
        {
            return 0m;
        }
        string text = value as string;
        if (text == null)
        {
            return Convert.ToDecimal(value, CultureInfo.CurrentCulture);
        }
        text = text.Trim();
        if (text.Length == 0)
        {
            return 0m;
        }
        decimal result;
        if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out result)
            || decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out result))
        {
            return result;
        }
        throw new FormatException(text);
    }
    public static decimal ToDec(object value) { return ToDecimal(value); }
    public static decimal ReadDecimal(object value) { return ToDecimal(value); }
    public static decimal AsDecimal(object value) { return ToDecimal(value); }

    /// <summary>A cell value as an int: null, DBNull and blank text give 0; a fraction is rounded.</summary>
    public static int ToInt(object value)
    {
        return Convert.ToInt32(ToLong(value));
    }
    public static int ToInt32(object value) { return ToInt(value); }
    public static int ToInteger(object value) { return ToInt(value); }
    public static int ReadInt(object value) { return ToInt(value); }
    public static int ToNumeric(object value) { return ToInt(value); }

    /// <summary>A cell value as a long: null, DBNull and blank text give 0; a fraction is rounded.</summary>
    public static long ToLong(object value)
    {
        if (value is string || value is decimal)
        {
            return Convert.ToInt64(ToDecimal(value));
        }
        if (value == null || value is DBNull)
        {
            return 0L;
        }
        return Convert.ToInt64(value, CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// A cell value as a flag: null and DBNull give false; text is "true"/"false" or a number
    /// (non-zero is true); other text throws FormatException.
    /// </summary>
    public static bool ToBool(object value)
    {
        if (value == null || value is DBNull)
        {
            return false;
        }
        if (value is bool)
        {
            return (bool)value;
        }
        string text = value as string;
        if (text == null)
        {
            return Convert.ToBoolean(value, CultureInfo.CurrentCulture);
        }
        text = text.Trim();
        bool flag;
        if (text.Length == 0)
        {
            return false;
        }
        if (bool.TryParse(text, out flag))
        {
            return flag;
        }
        return ToDecimal(text) != 0m;
    }
    public static bool ToBoolean(object value) { return ToBool(value); }
    public static bool ReadNullableValue(object value) { return ToBool(value); }

    /// <summary>A cell value as a flag that may be missing: null and DBNull give no value.</summary>
    public static bool? ToNullableBool(object value)
    {
        if (value == null || value is DBNull)
        {
            return null;
        }
        return ToBool(value);
    }
    public static bool? ToNullableFlag(object value) { return ToNullableBool(value); }
    public static bool? HasValue(object value) { return ToNullableBool(value); }

    /// <summary>A cell value as a Guid that may be missing: null and DBNull give no value.</summary>
    public static Guid? ToNullableGuid(object value)
    {
        if (value == null || value is DBNull)
        {
            return null;
        }
        if (value is Guid)
        {
            return (Guid)value;
        }
        return new Guid(value.ToString());
    }

    /// <summary>A cell value as a Guid: null and DBNull give Guid.Empty.</summary>
    public static Guid ToGuid(object value)
    {
        return ToNullableGuid(value) ?? Guid.Empty;
    }

    /// <summary>A cell value as a date: null and DBNull give DateTime.MinValue.</summary>
    public static DateTime ToDateTime(object value)
    {
        return ToDateTime(value, DateTime.MinValue);
    }

    /// <summary>A cell value as a date: null and DBNull give <paramref name="fallback"/>.</summary>
    public static DateTime ToDateTime(object value, DateTime fallback)
    {
        if (value == null || value is DBNull)
        {
            return fallback;
        }
        return Convert.ToDateTime(value, CultureInfo.CurrentCulture);
    }
    public static DateTime ToDate(object value, DateTime fallback) { return ToDateTime(value, fallback); }

    /// <summary>A cell value as a value for the database: null becomes DBNull, anything else stays.</summary>
    public static object ToDbValue(object value)
    {
        return value ?? DBNull.Value;
    }
    public static object ToDate(object value) { return ToDbValue(value); }
    public static object ToDbDate(object value) { return ToDbValue(value); }
    public static object ToDateValue(object value) { return ToDbValue(value); }
    public static object ReadDateTime(object value) { return ToDbValue(value); }
    public static object ToFlag(object value) { return ToDbValue(value); }
    public static object ToBooleanValue(object value) { return ToDbValue(value); }

    /// <summary>The digits of a text, in order ("A-0012" gives "0012"); no digits give "".</summary>
    public static string ExtractNumber(string text)
    {
        StringBuilder digits = new StringBuilder();
        foreach (char c in text ?? string.Empty)
        {
            if (c >= '0' && c <= '9')
            {
                digits.Append(c);
            }
        }
        return digits.ToString();
    }
    public static string GetDigits(string text) { return ExtractNumber(text); }
    public static string ToNumericText(string text) { return ExtractNumber(text); }

    /// <summary>The name of a month (1 to 12) in the current culture.</summary>
    public static string ajtm(int month)
    {
        return CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month);
    }

    /// <summary>An image read from its stored bytes; no bytes give no image.</summary>
    public static Image ToImage(byte[] bytes)
    {
        if (bytes == null || bytes.Length == 0)
        {
            return null;
        }
        using (MemoryStream stream = new MemoryStream(bytes))
        using (Image image = Image.FromStream(stream))
        {
            return new Bitmap(image);
        }
    }

    /// <summary>An image as PNG bytes for storing; no image gives no bytes.</summary>
    public static byte[] ImageToBytes(Image image)
    {
        if (image == null)
        {
            return null;
        }
        using (MemoryStream stream = new MemoryStream())
        {
            image.Save(stream, ImageFormat.Png);
            return stream.ToArray();
        }
    }

    // ---------------------------------------------------------------- machine identity

    /// <summary>This computer's name, which the audit rows and record locks name as the station.</summary>
    public static string GetMachineName()
    {
        return Environment.MachineName;
    }

    public static string GetComputerName() { return GetMachineName(); }
    public static string GetHostName() { return GetMachineName(); }
    public static string MachineName() { return GetMachineName(); }
    public static string GetStationName() { return GetMachineName(); }
    public static string GetDeviceName() { return GetMachineName(); }
    public static string GetOperator() { return GetMachineName(); }
    public static string GetUserCode() { return GetMachineName(); }
    public static string GetUserNo() { return GetMachineName(); }
    public static string CurrentUserId() { return GetMachineName(); }

    /// <summary>
    /// This computer's IPv4 address on its first working network interface; the loopback address
    /// when it has none.
    /// </summary>
    public static string GetIpAddress()
    {
        foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
        {
            if (nic.OperationalStatus != OperationalStatus.Up || nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
            {
                continue;
            }
            foreach (UnicastIPAddressInformation address in nic.GetIPProperties().UnicastAddresses)
            {
                if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    return address.Address.ToString();
                }
            }
        }
        return IPAddress.Loopback.ToString();
    }

    public static string GetLocalAddress() { return GetIpAddress(); }

    // ---------------------------------------------------------------- processes and files

    /// <summary>
    /// Runs a program in a folder, waits for it and hands back its standard output and error
    /// output. A program that cannot be started leaves the reason in <paramref name="errors"/>
    /// and gives -1; otherwise the exit code.
    /// </summary>
    public static int RunProcess(string program, string workingFolder, string arguments, ref string output, ref string errors)
    {
        ProcessStartInfo info = new ProcessStartInfo(program, arguments);
        info.WorkingDirectory = workingFolder;
        info.UseShellExecute = false;
        info.CreateNoWindow = true;
        info.RedirectStandardOutput = true;
        info.RedirectStandardError = true;
        try
        {
            using (Process process = Process.Start(info))
            {
                System.Threading.Tasks.Task<string> errorText = process.StandardError.ReadToEndAsync();
                output = process.StandardOutput.ReadToEnd();
                errors = errorText.Result;
                process.WaitForExit();
                return process.ExitCode;
            }
        }
        catch (Win32Exception ex)
        {
            errors = ex.Message;
            return -1;
        }
    }

    /// <summary>Writes a text file, replacing it.</summary>
    public static void WriteText(string path, string text)
    {
        File.WriteAllText(path, text ?? string.Empty);
    }

    /// <summary>
    /// Opens a file with the program the system gives its kind; where none can open it, the
    /// status text shows the file's path.
    /// </summary>
    public static void ajtn(string path)
    {
        try
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }
        catch (Win32Exception)
        {
            SetStatus(path);
        }
    }

    // ---------------------------------------------------------------- status text, wait and progress

    /// <summary>The MDI main window, when one is open.</summary>
    private static Form MainWindowForm()
    {
        foreach (Form form in Application.OpenForms)
        {
            if (form.IsMdiContainer)
            {
                return form;
            }
        }
        return null;
    }

    /// <summary>The main window's status strip, when it has one.</summary>
    private static StatusStrip MainStatusStrip()
    {
        Form main = MainWindowForm();
        if (main == null)
        {
            return null;
        }
        foreach (Control control in main.Controls)
        {
            StatusStrip strip = control as StatusStrip;
            if (strip != null)
            {
                return strip;
            }
        }
        return null;
    }

    private static T FirstItem<T>(StatusStrip strip) where T : ToolStripItem
    {
        foreach (ToolStripItem item in strip.Items)
        {
            T found = item as T;
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>Runs a change to the status strip on its own thread.</summary>
    private static void OnStatusStrip(Action<StatusStrip> change)
    {
        StatusStrip strip = MainStatusStrip();
        if (strip == null || strip.IsDisposed)
        {
            return;
        }
        if (strip.InvokeRequired)
        {
            strip.BeginInvoke(change, strip);
        }
        else
        {
            change(strip);
        }
    }

    /// <summary>
    /// Shows a hint or status text in the main window's status strip (its first label); an empty
    /// text clears it.
    /// </summary>
    public static void SetStatus(string text)
    {
        OnStatusStrip(strip =>
        {
            ToolStripStatusLabel label = FirstItem<ToolStripStatusLabel>(strip);
            if (label != null)
            {
                label.Text = text ?? string.Empty;
                strip.Refresh();
            }
        });
    }
    public static void SetStatusText(string text) { SetStatus(text); }
    public static void ShowStatus(string text) { SetStatus(text); }
    public static void ShowHint(string text) { SetStatus(text); }
    public static void RunCommand(string text) { SetStatus(text); }
    public static void OpenView(string text) { SetStatus(text); }
    public static void Notify(string text) { SetStatus(text); }
    public static void ShowHelp(string text) { SetStatus(text); }
    public static void SetFocusedControl(string text) { SetStatus(text); }
    public static void sbModifiedMakeDate(string text) { SetStatus(text); }
    public static void SwitchInputMode(string text) { SetStatus(text); }

    /// <summary>
    /// Starts a long job: the wait cursor, and the main window's progress bar shown at 0.
    /// </summary>
    public static void BeginWait()
    {
        Application.UseWaitCursor = true;
        Cursor.Current = Cursors.WaitCursor;
        OnStatusStrip(strip =>
        {
            ToolStripProgressBar bar = FirstItem<ToolStripProgressBar>(strip);
            if (bar != null)
            {
                bar.Value = bar.Minimum;
                bar.Visible = true;
                strip.Refresh();
            }
        });
    }
    public static void ShowWaitCursor() { BeginWait(); }
    public static void ShowWait() { BeginWait(); }
    public static void ShowWaitForm() { BeginWait(); }
    public static void ShowProgress() { BeginWait(); }

    /// <summary>Ends a long job: the normal cursor, and the progress bar hidden.</summary>
    public static void EndWait()
    {
        Application.UseWaitCursor = false;
        Cursor.Current = Cursors.Default;
        OnStatusStrip(strip =>
        {
            ToolStripProgressBar bar = FirstItem<ToolStripProgressBar>(strip);
            if (bar != null)
            {
                bar.Visible = false;
                strip.Refresh();
            }
        });
    }
    public static void HideWaitCursor() { EndWait(); }
    public static void HideWait() { EndWait(); }
    public static void CloseWaitForm() { EndWait(); }
    public static void HideProgress() { EndWait(); }

    /// <summary>Sets the progress bar to a percentage (kept within 0 to 100).</summary>
    public static void SetProgress(int percent)
    {
        int value = Math.Max(0, Math.Min(100, percent));
        OnStatusStrip(strip =>
        {
            ToolStripProgressBar bar = FirstItem<ToolStripProgressBar>(strip);
            if (bar != null)
            {
                bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
                strip.Refresh();
            }
        });
    }
    public static void ShowProgress(int percent) { SetProgress(percent); }

    /// <summary>
    /// Progress through a loop: <paramref name="done"/> of <paramref name="total"/> items moves the
    /// bar from <paramref name="start"/> over <paramref name="span"/> percent (20 and 80 run it
    /// from 20 to 100).
    /// </summary>
    public static void UpdateProgress(decimal total, int done, int start, int span)
    {
        int percent = start;
        if (total > 0m)
        {
            percent = start + (int)Math.Round(done * span / total);
        }
        SetProgress(percent);
    }
    public static void ReportProgress(decimal total, int done, int start, int span) { UpdateProgress(total, done, start, span); }
    public static void StepProgress(decimal total, int done, int start, int span) { UpdateProgress(total, done, start, span); }
    public static void ShowProgress(decimal total, int done, int start, int span) { UpdateProgress(total, done, start, span); }

    // ---------------------------------------------------------------- open windows and captions

    /// <summary>The keys that open document windows were opened for.</summary>
    private static readonly ConditionalWeakTable<Form, string> openKeys = new ConditionalWeakTable<Form, string>();

    /// <summary>
    /// Keeps a window from opening twice: when an MDI child of <paramref name="mdiParent"/> of the
    /// same type, opened for the same key (none for a new document), is already open, it is
    /// brought forward (when <paramref name="activate"/>) and true comes back; the caller then
    /// drops <paramref name="form"/>. Otherwise <paramref name="form"/> is remembered under the key
    /// and false comes back. With <paramref name="sameCaption"/> the open window must also have
    /// the same caption.
    /// </summary>
    public static bool IsAlreadyOpen(Form form, Form mdiParent, bool sameCaption, bool activate, string key)
    {
        string wanted = key ?? string.Empty;
        if (mdiParent != null)
        {
            foreach (Form child in mdiParent.MdiChildren)
            {
                string childKey;
                if (child == form || child.IsDisposed || child.GetType() != form.GetType())
                {
                    continue;
                }
                if (!openKeys.TryGetValue(child, out childKey) || childKey != wanted)
                {
                    continue;
                }
                if (sameCaption && child.Text != form.Text)
                {
                    continue;
                }
                if (activate)
                {
                    if (child.WindowState == FormWindowState.Minimized)
                    {
                        child.WindowState = FormWindowState.Normal;
                    }
                    child.Activate();
                }
                return true;
            }
        }
        openKeys.Remove(form);
        openKeys.Add(form, wanted);
        return false;
    }

    public static bool IsAlreadyOpen(Form form, Form mdiParent, bool sameCaption, bool activate) { return IsAlreadyOpen(form, mdiParent, sameCaption, activate, null); }
    public static bool ActivateOpenForm(Form form, Form mdiParent, bool sameCaption, bool activate) { return IsAlreadyOpen(form, mdiParent, sameCaption, activate, null); }
    public static bool ActivateOpenForm(Form form, Form mdiParent, bool sameCaption, bool activate, string key) { return IsAlreadyOpen(form, mdiParent, sameCaption, activate, key); }
    public static bool ajtk(Form form, Form mdiParent, bool sameCaption, bool activate) { return IsAlreadyOpen(form, mdiParent, sameCaption, activate, null); }
    public static bool ajtk(Form form, Form mdiParent) { return IsAlreadyOpen(form, mdiParent, false, true, null); }

    /// <summary>
    /// Sets a document window's caption: the window's name and its state's title; in state 2 (a
    /// stored document is open) the document's number follows.
    /// </summary>
    public static void SetFormTitle(Form form, int state, string stateTitle, string windowName, string number)
    {
        string caption = windowName + " - " + stateTitle;
        if (state == 2 && !string.IsNullOrEmpty(number))
        {
            caption = caption + " " + number;
        }
        form.Text = caption;
    }

    public static void SetFormInfo(Form form, int state, string stateTitle, string windowName, string number) { SetFormTitle(form, state, stateTitle, windowName, number); }
    public static void SetFormCaption(Form form, int state, string stateTitle, string windowName, string number) { SetFormTitle(form, state, stateTitle, windowName, number); }
    public static void ReadDateTime(Form form, int state, string stateTitle, string windowName, string number) { SetFormTitle(form, state, stateTitle, windowName, number); }

    // ---------------------------------------------------------------- grids and editors

    /// <summary>The numeric display format with the given decimals (the forms' format key followed by the count).</summary>
    private static string NumberFormat(int decimals)
    {
        return StringResolver.Get(-1292826732) + decimals.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>Shows and edits an editor's numbers with the decimals, right-aligned.</summary>
    private static void FormatNumbers(RepositoryItemTextEdit properties, int decimals)
    {
        string format = NumberFormat(decimals);
        properties.DisplayFormat.FormatType = FormatType.Numeric;
        properties.DisplayFormat.FormatString = format;
        properties.EditFormat.FormatType = FormatType.Numeric;
        properties.EditFormat.FormatString = format;
        properties.Mask.MaskType = MaskType.Numeric;
        properties.Mask.EditMask = format;
        properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        properties.Appearance.Options.UseTextOptions = true;
    }

    /// <summary>Shows a column's numbers with the decimals, right-aligned.</summary>
    private static void FormatNumbers(GridColumn column, int decimals)
    {
        column.DisplayFormat.FormatType = FormatType.Numeric;
        column.DisplayFormat.FormatString = NumberFormat(decimals);
        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
        column.AppearanceCell.Options.UseTextOptions = true;
    }

    /// <summary>An amount column (price, total, debit, credit): the amount decimals.</summary>
    public static void FormatAmountColumn(GridColumn column) { FormatNumbers(column, AppSettings.DecimalPlaces); }
    public static void ApplyNumberFormat(GridColumn column) { FormatAmountColumn(column); }
    public static void FormatNumberColumn(GridColumn column) { FormatAmountColumn(column); }
    public static void InitializeColCurrency(GridColumn column) { FormatAmountColumn(column); }

    /// <summary>A quantity column: the quantity decimals.</summary>
    public static void FormatQuantityColumn(GridColumn column) { FormatNumbers(column, AppSettings.QuantityDecimals); }
    public static void InitializeColNumbering(GridColumn column) { FormatQuantityColumn(column); }

    /// <summary>A rate column (exchange or tax rate, discount percent): the amount decimals.</summary>
    public static void FormatRateColumn(GridColumn column) { FormatNumbers(column, AppSettings.DecimalPlaces); }

    /// <summary>An amount cell editor.</summary>
    public static void FormatAmountItem(RepositoryItemTextEdit editor) { FormatNumbers(editor, AppSettings.DecimalPlaces); }
    public static void FormatAmountEditor(RepositoryItemTextEdit editor) { FormatAmountItem(editor); }
    public static void FormatNumberEditor(RepositoryItemTextEdit editor) { FormatAmountItem(editor); }
    public static void InitializeReposStyles_Pengurang(RepositoryItemTextEdit editor) { FormatAmountItem(editor); }

    /// <summary>A quantity cell editor.</summary>
    public static void FormatQuantityItem(RepositoryItemTextEdit editor) { FormatNumbers(editor, AppSettings.QuantityDecimals); }
    public static void CurrentUserId(RepositoryItemTextEdit editor) { FormatQuantityItem(editor); }
    public static void ApplyEditorStyle(RepositoryItemTextEdit editor) { FormatQuantityItem(editor); }
    public static void InitializeReposOrderText(RepositoryItemTextEdit editor) { FormatQuantityItem(editor); }

    /// <summary>A rate cell editor.</summary>
    public static void FormatRateItem(RepositoryItemTextEdit editor) { FormatNumbers(editor, AppSettings.DecimalPlaces); }

    /// <summary>
    /// An amount box. The flag is not read-only: the forms pass true for boxes typed into
    /// (AmountEntryForm's amount) as well as for totals, which are made read-only or disabled where
    /// they are laid out.
    /// </summary>
    public static void FormatAmountEdit(TextEdit edit, bool flag)
    {
        FormatNumbers(edit.Properties, AppSettings.DecimalPlaces);
    }
    public static void ReadDateTime(TextEdit edit, bool flag) { FormatAmountEdit(edit, flag); }
    public static void StyleNumberBox(TextEdit edit, bool flag) { FormatAmountEdit(edit, flag); }
    public static void SetNumericFormat(TextEdit edit, bool flag) { FormatAmountEdit(edit, flag); }
    public static void InitializeTextCurrency(TextEdit edit, bool flag) { FormatAmountEdit(edit, flag); }

    /// <summary>A quantity box (a total with <paramref name="readOnly"/>).</summary>
    public static void FormatQuantityEdit(TextEdit edit, bool readOnly)
    {
        FormatNumbers(edit.Properties, AppSettings.QuantityDecimals);
        edit.Properties.ReadOnly = readOnly;
    }
    public static void CurrentUserId(TextEdit edit, bool readOnly) { FormatQuantityEdit(edit, readOnly); }

    /// <summary>A rate box (exchange rate, discount percent).</summary>
    public static void FormatRateEdit(TextEdit edit) { FormatNumbers(edit.Properties, AppSettings.DecimalPlaces); }
    public static void FormatNumberBox(TextEdit edit) { FormatRateEdit(edit); }

    /// <summary>
    /// The common look of a list column: its header centred, and no filter row or filter menu on
    /// it.
    /// </summary>
    public static void ApplyColumnStyle(GridColumn column)
    {
        column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        column.AppearanceHeader.Options.UseTextOptions = true;
        column.OptionsFilter.AllowFilter = false;
        column.OptionsFilter.AllowAutoFilter = false;
    }
    public static void StyleColumn(GridColumn column) { ApplyColumnStyle(column); }

    /// <summary>The common look of a list grid: no group panel, no highlighted cell in the focused row.</summary>
    public static void ApplyGridStyle(GridView view)
    {
        view.OptionsView.ShowGroupPanel = false;
        view.OptionsSelection.EnableAppearanceFocusedCell = false;
    }

    public static void StyleGrid(GridView view) { ApplyGridStyle(view); }
    public static void CurrentUserId(GridView view) { ApplyGridStyle(view); }

    /// <summary>
    /// Adds a column to a list grid: its caption, field and name, width, whether it may be
    /// edited, its display format (numeric for the number format key, else a date), whether it
    /// shows and where.
    /// </summary>
    public static GridColumn AddGridColumn(GridView view, string caption, string fieldName, string name, int width, bool editable, string format, bool visible, int visibleIndex)
    {
        GridColumn column = new GridColumn();
        column.Caption = caption;
        column.FieldName = fieldName;
        column.Name = name;
        column.Width = width;
        column.OptionsColumn.AllowEdit = editable;
        if (!string.IsNullOrEmpty(format))
        {
            column.DisplayFormat.FormatType = format.StartsWith(StringResolver.Get(-1292826732), StringComparison.Ordinal) ? FormatType.Numeric : FormatType.DateTime;
            column.DisplayFormat.FormatString = format;
        }
        ApplyColumnStyle(column);
        view.Columns.Add(column);
        column.VisibleIndex = visible ? visibleIndex : -1;
        return column;
    }

    public static GridColumn AddColumn(GridView view, string caption, string fieldName, string name, int width, bool editable, string format, bool visible, int visibleIndex) { return AddGridColumn(view, caption, fieldName, name, width, editable, format, visible, visibleIndex); }

    /// <summary>A command button's look: the hand cursor over it.</summary>
    public static void StyleControl(SimpleButton button)
    {
        button.Cursor = Cursors.Hand;
    }

    public static void ApplyStyle(SimpleButton button) { StyleControl(button); }
    public static void ReadDateTime(SimpleButton button) { StyleControl(button); }

    /// <summary>A button bar's look: a panel without a border.</summary>
    public static void StyleControl(PanelControl panel)
    {
        panel.BorderStyle = BorderStyles.NoBorder;
    }

    public static void ApplyStyle(PanelControl panel) { StyleControl(panel); }
    public static void ReadDateTime(PanelControl panel) { StyleControl(panel); }

    /// <summary>A date box that shows a set date: read-only.</summary>
    public static void StyleControl(DateEdit edit)
    {
        edit.Properties.ReadOnly = true;
    }

    /// <summary>A date box the user picks the date in: editable.</summary>
    public static void StyleEditableControl(DateEdit edit)
    {
        edit.Properties.ReadOnly = false;
    }
    public static void CurrentUserId(DateEdit edit) { StyleEditableControl(edit); }

    /// <summary>A date box showing date and time (the forms' date-time format).</summary>
    public static void ShowDateTime(DateEdit edit)
    {
        FormatDate(edit, StringResolver.Get(-1292633952));
    }

    public static void FormatDateTimeEdit(DateEdit edit) { ShowDateTime(edit); }

    /// <summary>A date box showing the date only (the culture's short date).</summary>
    public static void ShowDateOnly(DateEdit edit)
    {
        FormatDate(edit, CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
    }

    public static void FormatDateEdit(DateEdit edit) { ShowDateOnly(edit); }

    private static void FormatDate(DateEdit edit, string format)
    {
        edit.Properties.DisplayFormat.FormatType = FormatType.DateTime;
        edit.Properties.DisplayFormat.FormatString = format;
        edit.Properties.EditFormat.FormatType = FormatType.DateTime;
        edit.Properties.EditFormat.FormatString = format;
        edit.Properties.Mask.EditMask = format;
    }

    /// <summary>Whether a list box already holds the text.</summary>
    public static bool ajtk(ListBoxControl list, string text)
    {
        foreach (object item in list.Items)
        {
            if (Convert.ToString(item, CultureInfo.CurrentCulture) == text)
            {
                return true;
            }
        }
        return false;
    }

    // ---------------------------------------------------------------- keyboard

    /// <summary>
    /// Arrow keys move between a window's controls in their order: Up to the one before, Down to
    /// the one after (search box, grid, buttons).
    /// </summary>
    public static void MoveFocus(Keys key, Control previous, Control next)
    {
        if (key == Keys.Up)
        {
            previous.Focus();
        }
        else if (key == Keys.Down)
        {
            next.Focus();
        }
    }
    public static void HandleGridShortcut(Keys key, Control previous, Control next) { MoveFocus(key, previous, next); }
    public static void HandleNavigationKey(Keys key, Control previous, Control next) { MoveFocus(key, previous, next); }

    /// <summary>Up from a grid's first row goes back to the control before it (the search box).</summary>
    public static void ajtl(Keys key, Control previous)
    {
        if (key == Keys.Up)
        {
            previous.Focus();
        }
    }

    // ---------------------------------------------------------------- line tables

    /// <summary>The line-number column of the forms' line tables.</summary>
    private static string LineNumberColumn
    {
        get { return StringResolver.Get(-1292803230); }
    }

    /// <summary>The line-state column of the forms' line tables, and the state of a line as loaded.</summary>
    private static string LineStateColumn
    {
        get { return StringResolver.Get(-1292789343); }
    }

    private static string LoadedLineState
    {
        get { return StringResolver.Get(-1292794809); }
    }

    private static bool IsLive(DataRow row)
    {
        return row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached;
    }

    private static bool Matches(DataRow row, string column, string value)
    {
        return IsLive(row) && ToText(row[column]) == (value ?? string.Empty);
    }

    /// <summary>
    /// Numbers the lines 1, 2, 3... in their order (after a line was removed); deleted rows are
    /// skipped.
    /// </summary>
    public static void RenumberRows(DataTable table)
    {
        if (table == null || !table.Columns.Contains(LineNumberColumn))
        {
            return;
        }
        int number = 0;
        foreach (DataRow row in table.Rows)
        {
            if (IsLive(row))
            {
                number++;
                row[LineNumberColumn] = number;
            }
        }
    }

    public static void Renumber(DataTable table) { RenumberRows(table); }
    public static void RefreshTable(DataTable table) { RenumberRows(table); }
    public static void UpdateTable(DataTable table) { RenumberRows(table); }
    public static void AcceptChanges(DataTable table) { RenumberRows(table); }

    /// <summary>The highest line number in the table (0 for none), for numbering a new line.</summary>
    public static int MaxLineNumber(DataTable table)
    {
        int max = 0;
        if (table == null || !table.Columns.Contains(LineNumberColumn))
        {
            return max;
        }
        foreach (DataRow row in table.Rows)
        {
            if (IsLive(row))
            {
                max = Math.Max(max, ToInt(row[LineNumberColumn]));
            }
        }
        return max;
    }
    public static int CountRows(DataTable table) { return MaxLineNumber(table); }
    public static int CountLines(DataTable table) { return MaxLineNumber(table); }
    public static int GetMaxSequence(DataTable table) { return MaxLineNumber(table); }
    public static int GetLastIndex(DataTable table) { return MaxLineNumber(table); }

    /// <summary>
    /// Whether the lines changed since they were loaded: a line in another state than loaded, or,
    /// in a table without the state column, a row added or modified.
    /// </summary>
    public static bool HasChangedLines(DataTable table)
    {
        if (table == null)
        {
            return false;
        }
        bool hasState = table.Columns.Contains(LineStateColumn);
        foreach (DataRow row in table.Rows)
        {
            if (!IsLive(row))
            {
                continue;
            }
            if (hasState ? ToText(row[LineStateColumn]) != LoadedLineState : row.RowState != DataRowState.Unchanged)
            {
                return true;
            }
        }
        return false;
    }
    public static bool HasLinkedRows(DataTable table) { return HasChangedLines(table); }
    public static bool HasStockLines(DataTable table) { return HasChangedLines(table); }
    public static bool HasSerialItems(DataTable table) { return HasChangedLines(table); }
    public static bool HasModifiedRows(DataTable table) { return HasChangedLines(table); }
    public static bool HasChanges(DataTable table) { return HasChangedLines(table); }

    /// <summary>The first row whose column holds the value (compared as text), or null.</summary>
    public static DataRow FindRow(DataTable table, string column, string value)
    {
        int index = FindRowIndex(table, column, value);
        return index < 0 ? null : table.Rows[index];
    }

    /// <summary>The index of the first row whose column holds the value (compared as text), or -1.</summary>
    public static int FindRowIndex(DataTable table, string column, string value)
    {
        if (table != null)
        {
            for (int i = 0; i < table.Rows.Count; i++)
            {
                if (Matches(table.Rows[i], column, value))
                {
                    return i;
                }
            }
        }
        return -1;
    }
    public static int IndexOf(DataTable table, string column, string value) { return FindRowIndex(table, column, value); }

    /// <summary>Whether a row's column holds the value (compared as text).</summary>
    public static bool ContainsValue(DataTable table, string column, string value)
    {
        return FindRowIndex(table, column, value) >= 0;
    }

    /// <summary>How many rows hold the value in the column (compared as text).</summary>
    public static int CountMatches(DataTable table, string column, string value)
    {
        int count = 0;
        if (table != null)
        {
            foreach (DataRow row in table.Rows)
            {
                if (Matches(row, column, value))
                {
                    count++;
                }
            }
        }
        return count;
    }

    public static int GetItemRowCount(DataTable table, string column, string value) { return CountMatches(table, column, value); }
    public static int CurrentUserId(DataTable table, string column, string value) { return CountMatches(table, column, value); }

    /// <summary>Whether a row holds both values, each in its column (compared as text).</summary>
    public static bool aqjz(DataTable table, string firstColumn, string secondColumn, string firstValue, string secondValue)
    {
        if (table != null)
        {
            foreach (DataRow row in table.Rows)
            {
                if (Matches(row, firstColumn, firstValue) && Matches(row, secondColumn, secondValue))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The position (counted from 1) of the first row holding the three values, each in its
    /// column (compared as text), or -1.
    /// </summary>
    public static int FindRow(DataTable table, string firstColumn, string secondColumn, string thirdColumn, string firstValue, string secondValue, string thirdValue)
    {
        if (table != null)
        {
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                if (Matches(row, firstColumn, firstValue) && Matches(row, secondColumn, secondValue) && Matches(row, thirdColumn, thirdValue))
                {
                    return i + 1;
                }
            }
        }
        return -1;
    }
}
