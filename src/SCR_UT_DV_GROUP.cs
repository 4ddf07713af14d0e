/*
 * Converts pictures into ESC/POS column-image bytes and hosts a DevExpress dialog that adds or
 * edits one product group record. For printing, ConvertFile or ConvertImage first scales and
 * thresholds the picture into a BitState of dark/light bits (width via SetCount, height via
 * SetIndex). EncodeBitmap then walks that grid in 24-row bands and packs it into printer bytes
 * returned as a Latin-1 string. In the form, the constructor chosen fixes the mode: New starts
 * blank, while Edit keeps a group code that Load uses to query and fill the fields. Save checks
 * the three fields, runs an insert or update through the shared DataAccess object, and on success
 * writes an audit entry and reloads open forms named Item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.ComponentModel;

internal sealed class EscPosImageEncoder {
	#region "Private Variables"
    /// <summary>
    /// Target width in dots for ImageToMonoBitmap; it starts at 300 and changes through
    /// SetTargetWidth. FileToMonoBitmap does not read it and scales to 380 instead.
    /// </summary>
    private double m_dWidth;
	#endregion "Private Variables"

    public EscPosImageEncoder() {
        m_dWidth = 300;
    }

    public void SetTargetWidth(double Width) {
        m_dWidth = Width;
    }

    /// <summary>
    /// Returns null when no file exists at the path; otherwise the file is loaded, scaled to 380
    /// dots wide and encoded. A file that exists but is not a readable image makes the loader throw
    /// rather than return null.
    /// </summary>
    public String ConvertFile(String param1) {
        BitState escImg;

        String retVal = null;

        if (System.IO.File.Exists(param1)) {
            escImg = FileToMonoBitmap(param1);

            retVal = EncodeBitmap(escImg);
        } else {
            return retVal;
        }
        return retVal;
    }

    /// <summary>
    /// A null image gives null; any other image is scaled to m_dWidth and encoded.
    /// </summary>
    public String ConvertImage(Image param1) {
        BitState escImg;

        String retVal = null;

        if (param1 != null) {
            escImg = ImageToMonoBitmap(param1);

            retVal = EncodeBitmap(escImg);
        } else {
            return retVal;
        }
        return retVal;
    }

    /// <summary>
    /// Reads height from GetIndex and width from GetCount, so the BitState must have both set to
    /// match its bit array, as the two MonoBitmap methods do.
    /// </summary>
    public String EncodeBitmap(BitState param1) {
        System.IO.BinaryWriter writer;
        BitState image;
        int x;
        int y;
        int z;
        byte mask;
        System.Collections.BitArray imageArray;
        byte[] imageWidth;
        System.IO.MemoryStream outputStream;
        int index;
        bool isDark;
        String imageText = String.Empty;

        image = param1;
        imageArray = image.GetBits();
        // Only the first two bytes are sent as the nL/nH column count, so widths above 65535 lose
        // their high bits; on a little-endian machine a width of 300 (0x012C) goes out as 0x2C
        // then 0x01.
        imageWidth = BitConverter.GetBytes(image.GetCount());
        x = 0;

        outputStream = new System.IO.MemoryStream();
        writer = new System.IO.BinaryWriter(outputStream);
        // ESC @ resets the printer, then ESC 3 24 sets line spacing to 24 dots so consecutive
        // 24-dot bands touch with no gap. BinaryWriter writes each of these ASCII chars as a
        // single byte.
        writer.Write(((Char)27));
        writer.Write(((Char)64));
        writer.Write(((Char)27));
        writer.Write(((Char)'3'));
        writer.Write(((Byte)24));

        // x is the top row of the current band and steps by 24; a height of 50 gives bands at rows
        // 0, 24 and 48, the last one running past the image.
        while (x < image.GetIndex()) {
            // ESC * 33 selects the 24-dot double-density mode, followed by the column count.
            writer.Write(((Char)27));
            writer.Write(((Char)'*'));
            writer.Write(((Byte)33));
            writer.Write(imageWidth[0]);
            writer.Write(imageWidth[1]);

            // Each column yields three bytes, top to bottom, and each byte's most significant bit
            // is its topmost dot.
            for (y = 0; (y < image.GetCount()); y++) {
                for (z = 0; (z < 3); z++) {
                    mask = 0;

                    for (Int32 b = 0; (b < 8); b++) {
                        // Row is x + 8z + b and the bits are stored row by row, so index = row *
                        // width + column; with x = 24, z = 1, b = 3 the row is 35 and index = 35 *
                        // width + y.
                        index = (((x / 8) + z) * 8 + b) * image.GetCount() + y;
                        isDark = false;
                        // Rows below the image in the last band have no bits and print as white.
                        if (index < imageArray.Length) {
                            isDark = imageArray[index];
                        }
                        mask |= ((byte)((isDark ? 1 : 0) << (7 - b)));
                    }

                    writer.Write(mask);
                }
            }

            x += 24;
            // LF prints the band and feeds by the 24-dot spacing set above.
            writer.Write(((Char)10));
        }

        // Sets line spacing to 30 dots for whatever prints after the image.
        writer.Write(((Char)27));
        writer.Write(((Char)'3'));
        writer.Write(((Byte)30));

        writer.Flush();

        byte[] imageBuffer = outputStream.ToArray();
        // Latin-1 (code page 28591) maps every byte to the char of the same value, so the column
        // data above 127 survives the trip to string and back; Encoding.Default (the system code
        // page, UTF-8 under Mono) turned those bytes into U+FFFD.
        return imageText + System.Text.Encoding.GetEncoding(28591).GetString(imageBuffer); 
    }

    /// <summary>
    /// The using block disposes the working copy of the image once the bits are read.
    /// </summary>
    public BitState ImageToMonoBitmap(Image param1) {
        using (Bitmap origImage = new Bitmap(param1))
        {
            Double newScale;
            Int32 imageY;
            Int32 imageX;
            Int32 arrPos;
            Int32 pixelArraySize;
            System.Collections.BitArray pixelArray;
            Int32 pixelX;
            Int32 pixelY;
            Int32 level;
            Int32 grey;

            grey = 127;
            arrPos = 0;
            // A 600x400 image with the default width 300 gives a scale of 0.5, so the result is
            // 300 columns by 200 rows.
            newScale = m_dWidth / origImage.Width;
            imageY = (Int32)(origImage.Height * newScale);
            imageX = (Int32)(origImage.Width * newScale);
            pixelArraySize = imageX * imageY;
            pixelArray = new System.Collections.BitArray(pixelArraySize);

            for (Int32 y = 0; (y < imageY); y++) {
                for (Int32 x = 0; (x < imageX); x++) {
                    // Nearest-neighbour sampling: each output dot reads the source pixel it maps
                    // back to. Since x < W * scale, x / scale stays below the source width.
                    pixelX = (Int32)(x / newScale);
                    pixelY = (Int32)(y / newScale);
                    Color pixel = origImage.GetPixel(pixelX, pixelY);
                    // Weighted brightness from 0 to 255; a grey of (100,100,100) gives 100, which
                    // is below 127 and so becomes a dark dot, while white (255) stays light.
                    level = (Int32)((pixel.R * 0.30) + (pixel.G * 0.59) + (pixel.B * 0.11));

                    // Bits are stored row by row, the order EncodeBitmap's index formula expects.
                    pixelArray[arrPos] = (level < grey);
                    arrPos += 1;
                }
            }

            BitState returnVal = new BitState();
            returnVal.SetBits(pixelArray);
            // Height goes to SetIndex and width to SetCount, computed the same way as imageY and
            // imageX so they agree with the array size.
            returnVal.SetIndex((Int32)(origImage.Height * newScale));
            returnVal.SetCount((Int32)(origImage.Width * newScale));

            return returnVal;
        }
    }

    /// <summary>
    /// Same thresholding as ImageToMonoBitmap, but it loads from a path and uses a fixed width of
    /// 380; the using block releases the loaded bitmap.
    /// </summary>
    public BitState FileToMonoBitmap(String param1) {
        using (Bitmap origImage = (Bitmap)Bitmap.FromFile(param1))
        {

            Double newScale;
            Int32 imageY;
            Int32 imageX;
            Int32 arrPos;
            Int32 pixelArraySize;
            System.Collections.BitArray pixelArray;
            Int32 pixelX;
            Int32 pixelY;
            Int32 level;
            Int32 grey;

            grey = 127;
            arrPos = 0;
            // A 760-pixel-wide file gives a scale of 0.5, so a 760x200 image becomes 380x100 dots.
            newScale = 380d / origImage.Width;
            imageY = (Int32)(origImage.Height * newScale);
            imageX = (Int32)(origImage.Width * newScale);
            pixelArraySize = imageX * imageY;
            pixelArray = new System.Collections.BitArray(pixelArraySize);

            for (Int32 y = 0; (y < imageY); y++) {
                for (Int32 x = 0; (x < imageX); x++) {
                    pixelX = (Int32)(x / newScale);
                    pixelY = (Int32)(y / newScale);
                    Color pixel = origImage.GetPixel(pixelX, pixelY);
                    level = (Int32)((pixel.R * 0.30) + (pixel.G * 0.59) + (pixel.B * 0.11));

                    pixelArray[arrPos] = (level < grey);
                    arrPos += 1;
                }
            }

            BitState returnVal = new BitState();
            returnVal.SetBits(pixelArray);
            returnVal.SetIndex((Int32)(origImage.Height * newScale));
            returnVal.SetCount((Int32)(origImage.Width * newScale));

            return returnVal;
        }
    }
}

public sealed class RecordEditForm3 : DevExpress.XtraEditors.XtraForm {
	#region "Private Variables"
    private DataAccess objPrdGroup;
    private DefaultOptions objDefaultOptions;
    private ComboBinder objComboBinder;
    private PriceCalculator objPriceCalculator;
    private AccessChecker objAccessChecker;
    /// <summary>
    /// Decides which command Save issues and whether the group code box can be edited.
    /// </summary>
    private DataHelper.EditMode m_state;
    private System.ComponentModel.IContainer components;

	private DevExpress.XtraEditors.LabelControl labelControl1;
	private DevExpress.XtraEditors.LabelControl labelControl2;
	private DevExpress.XtraEditors.LabelControl labelControl3;
	private DevExpress.XtraEditors.TextEdit txt_GroupCode;
	private DevExpress.XtraEditors.TextEdit txt_GroupName;
	private DevExpress.XtraEditors.LookUpEdit GET_Category;
	private DevExpress.XtraEditors.SimpleButton btnExit;
	private DevExpress.XtraEditors.SimpleButton btnSave;

    /// <summary>
    /// Key matched by the update's WHERE clause. In Edit mode it comes from the constructor and is
    /// then replaced by the loaded code; a successful insert clears it.
    /// </summary>
    private String strGroupID = String.Empty;
	#endregion "Private Variables"

    /// <summary>
    /// Passed through to every audit entry; it stays empty unless the caller sets it before saving.
    /// </summary>
    public String CompanyAddress = String.Empty;

    public RecordEditForm3() {
        InitializeComponent();
        objPrdGroup = new DataAccess(AppContext.CurrentUser);
        objDefaultOptions = new DefaultOptions();
        objComboBinder = new ComboBinder(AppContext.CurrentUser);
        objAccessChecker = new AccessChecker();
        m_state = DataHelper.EditMode.New;
        strGroupID = String.Empty;
        objPriceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }

    /// <summary>
    /// Opens in Edit mode for the group whose code is given; the record is only read when Load
    /// fires.
    /// </summary>
    public RecordEditForm3(String param1) {
        InitializeComponent();
        objPrdGroup = new DataAccess(AppContext.CurrentUser);
        objDefaultOptions = new DefaultOptions();
        objComboBinder = new ComboBinder(AppContext.CurrentUser);
        objAccessChecker = new AccessChecker();
        m_state = DataHelper.EditMode.Edit;

        strGroupID = param1;
        objPriceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }

    private void btnExit_Click(object sender, System.EventArgs e) {
        this.Close();
    }

    /// <summary>
    /// Also reached through F11 in the key handler.
    /// </summary>
    private void btnSave_Click(object sender, System.EventArgs e) {
        if (m_state == DataHelper.EditMode.Edit) {
            CallEditGroup();
        } else if (m_state == DataHelper.EditMode.New) {
            CallInsertNewGroup();
        }
    }

    /// <summary>
    /// The reset runs first, so the lookup is bound before LoadGroup writes values into it.
    /// </summary>
    private void frmUT_EC_Group_Load(object sender, System.EventArgs e) {
        ResetGroupForm();

        if (m_state == DataHelper.EditMode.Edit) {
            LoadGroup();
        }
    }

    private void ResetGroupForm() {
        this.txt_GroupCode.EditValue = String.Empty;
        this.txt_GroupName.EditValue = String.Empty;

        // The two branches differ only in the fourth argument passed to aeyl.
        if ((AppSettings.CurrentAccessMode == AppSettings.AccessMode.Administrator) || (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Developer)) {
            objDefaultOptions.aeyl(GET_Category, "", true, false);
        } else {
            objDefaultOptions.aeyl(GET_Category, "", true, true);
        }

        // The code box is locked in Edit mode, so the key in the WHERE clause cannot drift from
        // what was loaded.
        if (m_state == DataHelper.EditMode.Edit) {
            this.txt_GroupCode.Enabled = false;
        } else {
            this.txt_GroupCode.Enabled = true;
        }
    }

    private void LoadGroup() {
        System.Data.DataTable dtGroup = null;

        // Replaces the shared DataAccess object; later saves run through this new instance.
        objPrdGroup = new DataAccess(AppContext.CurrentUser);
        objPrdGroup.SetQuery(StringResolver.sen(-1292657047));
        objPrdGroup.AddParameter(StringResolver.sen(-1292657108), strGroupID);

        // A positive Fill result returns before any field is touched, which leaves the form as
        // reset by Load.
        if (objPrdGroup.Fill(StringResolver.sen(-1292780901), ref dtGroup, true) > 0) {
            return;
        }

        // Clears the fields and rebinds the lookup before the row's values are written.
        ResetGroupForm();

        if (dtGroup == null) {
            return;
        }

        // Only the first row is used; with zero rows the form stays blank.
        if (dtGroup.Rows.Count > 0) {
            System.Data.DataRow row = dtGroup.Rows[0];
            this.txt_GroupCode.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292660283)]);
            this.txt_GroupName.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292660268)]);
            this.GET_Category.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292657092)]);
            strGroupID = this.txt_GroupCode.Text;
        }
    }

    private void CallEditGroup() {
        // Starts at -1 so that a caught exception leaves a non-zero result and falls into the
        // failure branch.
        Int32 x = -1;
        String strMsg = String.Empty;

        // The checks run in order, and the first empty field stops the save with a message.
        if (this.txt_GroupCode.Text.Trim().Equals(String.Empty)) {
            System.Windows.Forms.MessageBox.Show("กรุณากรอก รหัส กลุ่มสินค้า ก่อน", AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            this.txt_GroupCode.Focus();
            return;
        }
        if (this.txt_GroupName.Text.Trim().Equals(String.Empty)) {
            System.Windows.Forms.MessageBox.Show("กรุณากรอก ชื่อ กลุ่มสินค้า ก่อน", AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            this.txt_GroupName.Focus();
            return;
        }

        if (this.GET_Category.Text.Trim().Equals(String.Empty)) {
            System.Windows.Forms.MessageBox.Show("กรุณาเลือก หมวดหมู่ ของกลุ่ม ก่อน", AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            this.txt_GroupCode.Focus();
            return;
        }
        objPrdGroup.BeginCommand(DataAccess.CommandKind.Update, StringResolver.sen(-1292660249));
        objPrdGroup.AddParameter(StringResolver.sen(-1292660283), this.txt_GroupCode.EditValue);
        objPrdGroup.AddParameter(StringResolver.sen(-1292660268), this.txt_GroupName.EditValue);
        objPrdGroup.AddParameter(StringResolver.sen(-1292657092), this.GET_Category.EditValue);
        // The WHERE clause matches strGroupID rather than the text box, so the update targets the
        // record that was loaded.
        objPrdGroup.AddWhere(StringResolver.sen(-1292660283), StringResolver.sen(-1292828373), strGroupID, String.Empty);

        // Only DataAccessException is caught; its message is shown in the failure dialog, and
        // other exceptions propagate to the caller.
        try {
            x = -1;
            x = objPrdGroup.ExecuteCommand();
        } catch (DataAccessException g) {
            strMsg = strMsg + g.Message + Environment.NewLine;

            // ขึ้น Error Message
        }

        // Only an ExecuteCommand result of 0 counts as success.
        if (x == 0) {
            // ทำการบันทึก Log
            AuditLog.Write(AuditLog.TelemetryEvent.ProductGroup, this.txt_GroupCode.EditValue.ToString(), "แก้ไขรหัสกลุ่มสินค้า", AuditLog.AuditSource.EditData, AccessChecker.AccessLevel2,
                AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, System.DateTime.Now, AppInfo.ProductName, System.Windows.Forms.Application.ProductVersion, CompanyAddress);

            Refresh_Report_Forms();

            System.Windows.Forms.MessageBox.Show(String.Format("แก้ไขรหัสสินค้า {0} เรียบร้อยแล้ว", this.txt_GroupCode.Text), AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            
            // Keeps the key in step with the saved code for the next update.
            strGroupID = this.txt_GroupCode.Text;
        } else {
            DialogLauncher.ShowMessageDialog(String.Format("การแก้ไข รหัสสินค้า {0} มีปัญหา", this.txt_GroupCode.Text), strMsg);
        }

        this.txt_GroupCode.Focus();
    }

    /// <summary>
    /// Same checks and parameters as the edit path, but with no WHERE clause.
    /// </summary>
    private void CallInsertNewGroup() { 
        Int32 x = -1;
        String strMsg = String.Empty;

        if (this.txt_GroupCode.Text.Trim().Equals(String.Empty)) {
            System.Windows.Forms.MessageBox.Show("กรุณากรอก รหัส กลุ่มสินค้า ก่อน", AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            this.txt_GroupCode.Focus();
            return;
        }
        if (this.txt_GroupName.Text.Trim().Equals(String.Empty)) {
            System.Windows.Forms.MessageBox.Show("กรุณากรอก ชื่อ กลุ่มสินค้า ก่อน", AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            this.txt_GroupName.Focus();
            return;
        }

        if (this.GET_Category.Text.Trim().Equals(String.Empty)) {
            System.Windows.Forms.MessageBox.Show("กรุณาเลือก หมวดหมู่ ของกลุ่ม ก่อน", AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            this.txt_GroupCode.Focus();
            return;
        }

        objPrdGroup.BeginCommand(DataAccess.CommandKind.Insert, StringResolver.sen(-1292660249));
        objPrdGroup.AddParameter(StringResolver.sen(-1292660283), this.txt_GroupCode.EditValue);
        objPrdGroup.AddParameter(StringResolver.sen(-1292660268), this.txt_GroupName.EditValue);
        objPrdGroup.AddParameter(StringResolver.sen(-1292657092), this.GET_Category.EditValue);

        try {
            x = -1;
            x = objPrdGroup.ExecuteCommand();
        } catch (DataAccessException g) {
            strMsg = strMsg + g.Message + Environment.NewLine;

            // ขึ้น Error Message
        }
        if (x == 0) {
            // ทำการบันทึก Log
            AuditLog.Write(AuditLog.TelemetryEvent.ProductGroup, this.txt_GroupCode.EditValue.ToString(), "เพิ่มรหัสกลุ่มสินค้า", AuditLog.AuditSource.AddData, AccessChecker.AccessLevel2,
                AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, System.DateTime.Now, AppInfo.ProductName, System.Windows.Forms.Application.ProductVersion, CompanyAddress);

            Refresh_Report_Forms();

            System.Windows.Forms.MessageBox.Show(String.Format("เพิ่มรหัสสินค้า {0} เรียบร้อยแล้ว", this.txt_GroupCode.Text), AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            
            // Clears the fields for the next entry; the form stays in New mode.
            ResetGroupForm();
            strGroupID = String.Empty;
        } else {
            DialogLauncher.ShowMessageDialog(String.Format("การเพิ่ม รหัสสินค้า {0} มีปัญหา", this.txt_GroupCode.Text), strMsg);
        }

        this.txt_GroupCode.Focus();
    }

    /// <summary>
    /// Indexes OpenForms on every pass, and any open form named Item is cast to EntryForm and
    /// reloaded.
    /// </summary>
    private void Refresh_Report_Forms() {
        for (Int32 i = 0; (i < System.Windows.Forms.Application.OpenForms.Count); i++) {
            System.Windows.Forms.Form frmForm = System.Windows.Forms.Application.OpenForms[i];

            if (frmForm.Name.Equals("Item")) {
                ((EntryForm)frmForm).LoadData();
            }
        }
    }

    /// <summary>
    /// KeyPreview is set in InitializeComponent, so the form sees these keys before the focused
    /// control. Enter moves to the next field, Ctrl+End closes and F11 saves.
    /// </summary>
    private void frmUT_EC_Group_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
        if (e.KeyCode == System.Windows.Forms.Keys.Return) {
            System.Windows.Forms.SendKeys.Send("{TAB}");
        }
        if (e.KeyCode == System.Windows.Forms.Keys.End) {
            if (e.Control) {
                // Passing nulls works because neither handler reads its arguments.
                this.btnExit_Click(null, null);
            }
        }
        if (e.KeyCode == System.Windows.Forms.Keys.F11) {
            this.btnSave_Click(null, null);
        }
    }

    /// <summary>
    /// Rebinds the category list each time the lookup gets focus, using the same access-mode rule
    /// as ResetGroupForm.
    /// </summary>
    private void GET_Category_Enter(object sender, System.EventArgs e) {
        if ((AppSettings.CurrentAccessMode == AppSettings.AccessMode.Administrator) || (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Developer)) {
            objDefaultOptions.aeyl(GET_Category, "", true, false);
        } else {
            objDefaultOptions.aeyl(GET_Category, "", true, true);
        }
    }

    /// <summary>
    /// Clears the status text that Shown set.
    /// </summary>
    private void frmUT_EC_Group_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
        DataHelper.SetStatus(String.Empty);
    }

    private void frmUT_EC_Group_Shown(object sender, System.EventArgs e) {
        DataHelper.SetStatus(Messages.vaz);
    }

    /// <summary>
    /// Disposes the designer container only on an explicit dispose, then lets the base form release
    /// its controls.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and places the controls. It caps input at 29 characters for the code and 99 for the
    /// name, makes Exit a Cancel dialog button, and wires the Load, Shown, Closing, KeyDown and
    /// lookup Enter handlers used above.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordEditForm3));
        this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
        this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
        this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
        this.txt_GroupCode = new DevExpress.XtraEditors.TextEdit();
        this.txt_GroupName = new DevExpress.XtraEditors.TextEdit();
        this.GET_Category = new DevExpress.XtraEditors.LookUpEdit();
        this.btnExit = new DevExpress.XtraEditors.SimpleButton();
        this.btnSave = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.txt_GroupCode.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txt_GroupName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.GET_Category.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // labelControl1
        // 
        this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl1.Location = new System.Drawing.Point(4, 74);
        this.labelControl1.Name = StringResolver.sen(-1292816746);
        this.labelControl1.Size = new System.Drawing.Size(100, 13);
        this.labelControl1.TabIndex = 7;
        this.labelControl1.Text = StringResolver.sen(-1292807077);
        // 
        // labelControl2
        // 
        this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl2.Location = new System.Drawing.Point(4, 22);
        this.labelControl2.Name = StringResolver.sen(-1292816460);
        this.labelControl2.Size = new System.Drawing.Size(100, 13);
        this.labelControl2.TabIndex = 5;
        this.labelControl2.Text = StringResolver.sen(-1292791353);
        // 
        // labelControl3
        // 
        this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl3.Location = new System.Drawing.Point(4, 46);
        this.labelControl3.Name = StringResolver.sen(-1292816509);
        this.labelControl3.Size = new System.Drawing.Size(100, 13);
        this.labelControl3.TabIndex = 6;
        this.labelControl3.Text = StringResolver.sen(-1292800665);
        // 
        // txt_GroupCode
        // 
        this.txt_GroupCode.Location = new System.Drawing.Point(110, 19);
        this.txt_GroupCode.Name = StringResolver.sen(-1292780737);
        this.txt_GroupCode.Properties.MaxLength = 29;
        this.txt_GroupCode.Size = new System.Drawing.Size(104, 20);
        this.txt_GroupCode.TabIndex = 12;
        // 
        // txt_GroupName
        // 
        this.txt_GroupName.Location = new System.Drawing.Point(110, 45);
        this.txt_GroupName.Name = StringResolver.sen(-1292789602);
        this.txt_GroupName.Properties.MaxLength = 99;
        this.txt_GroupName.Size = new System.Drawing.Size(179, 20);
        this.txt_GroupName.TabIndex = 13;
        // 
        // GET_Category
        // 
        this.GET_Category.Location = new System.Drawing.Point(110, 71);
        this.GET_Category.Name = StringResolver.sen(-1292660730);
        this.GET_Category.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.GET_Category.Properties.NullText = String.Empty;
        this.GET_Category.Size = new System.Drawing.Size(179, 20);
        this.GET_Category.TabIndex = 14;
        this.GET_Category.Enter += new System.EventHandler(this.GET_Category_Enter);
        // 
        // btnExit
        // 
        this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292806658))));
        this.btnExit.Location = new System.Drawing.Point(236, 129);
        this.btnExit.Name = StringResolver.sen(-1292806773);
        this.btnExit.Size = new System.Drawing.Size(84, 24);
        this.btnExit.TabIndex = 16;
        this.btnExit.Text = StringResolver.sen(-1292806758);
        this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
        // 
        // btnSave
        // 
        this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292816685))));
        this.btnSave.Location = new System.Drawing.Point(146, 129);
        this.btnSave.Name = StringResolver.sen(-1292825510);
        this.btnSave.Size = new System.Drawing.Size(84, 24);
        this.btnSave.TabIndex = 15;
        this.btnSave.Text = StringResolver.sen(-1292825494);
        this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
        // 
        // RecordEditForm3
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(332, 177);
        this.Controls.Add(this.btnExit);
        this.Controls.Add(this.btnSave);
        this.Controls.Add(this.GET_Category);
        this.Controls.Add(this.txt_GroupName);
        this.Controls.Add(this.txt_GroupCode);
        this.Controls.Add(this.labelControl1);
        this.Controls.Add(this.labelControl2);
        this.Controls.Add(this.labelControl3);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.sen(-1292825111))));
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResolver.sen(-1292656813);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResolver.sen(-1292656799);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUT_EC_Group_FormClosing);
        this.Load += new System.EventHandler(this.frmUT_EC_Group_Load);
        this.Shown += new System.EventHandler(this.frmUT_EC_Group_Shown);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmUT_EC_Group_KeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.txt_GroupCode.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txt_GroupName.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.GET_Category.Properties)).EndInit();
        this.ResumeLayout(false);
    }
}
