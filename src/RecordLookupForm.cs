/*
 * A paged, searchable lookup dialog over records that are filtered by a code given to the
 * constructor. RefreshResults is the hub. It runs a count query, derives the page count and the
 * navigation button states, then runs a page query whose sort depends on the chosen search field
 * and the two filter toggles, and binds the result to the grid. Refreshes are ignored until Load
 * has built the grid columns and set isLoaded. When opened through ShowAsDialog, choosing a row
 * copies its cells into the value fields and sets a result code that the caller reads back through
 * the getters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using iResLib;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;

/// <summary>
/// Every search, paging and selection path goes through RefreshResults. Selection results stay in
/// fields after the form closes, so callers read them once ShowAsDialog returns.
/// </summary>
public sealed class RecordLookupForm : DevExpress.XtraEditors.XtraForm
  {
        /// <summary>
        /// Created at the start of each RefreshResults call and set back to null at its end, so it
        /// holds nothing between refreshes.
        /// </summary>
        private DataAccess dataAccess;
        private DataAccess countAccess;

        /// <summary>
        /// Page count from the most recent count query. OnNextClick relies on the button enabling
        /// in RefreshResults to keep pageIndex below this.
        /// </summary>
        private long totalPages;
        /// <summary>
        /// Zero-based page number. RefreshResults resets it to 0 whenever it points past the last
        /// page, for example after a narrower search.
        /// </summary>
        private long pageIndex = 0;

        /// <summary>
        /// Gates RefreshResults: false until OnFormLoad has added the grid columns and search-field
        /// entries, so change events fired during setup do not query.
        /// </summary>
        private bool isLoaded = false;
        /// <summary>
        /// Set only by ShowAsDialog. When true, a double-click on the grid selects the row.
        /// </summary>
        private bool isDialogMode;
        private AccessChecker accessChecker;
        private PriceCalculator priceCalculator;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl searchPanel;
        private DevExpress.XtraEditors.ComboBoxEdit searchFieldCombo;
        private System.Windows.Forms.Label searchFieldLabel;
        private DevExpress.XtraEditors.SimpleButton clearButton;
        private DevExpress.XtraEditors.SimpleButton searchButton;
        private System.Windows.Forms.Label totalCountLabel;
        private DevExpress.XtraEditors.TextEdit keywordEdit;
        private System.Windows.Forms.Label keywordLabel;
        private System.Windows.Forms.Label pageLabel;
        private DevExpress.XtraGrid.GridControl resultGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView resultView;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private System.Windows.Forms.Panel actionPanel;
        private DevExpress.XtraEditors.SimpleButton addButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private DevExpress.XtraEditors.SimpleButton nextButton;
        private DevExpress.XtraEditors.SimpleButton previousButton;
        private DevExpress.XtraEditors.PanelControl gridPanel;
        private DevExpress.XtraEditors.PanelControl mainPanel;
        private DevExpress.XtraEditors.CheckButton filterCheck1;
        private DevExpress.XtraEditors.CheckButton filterCheck2;
        private DevExpress.XtraEditors.LabelControl hintLabel;
        private DevExpress.XtraEditors.SimpleButton deleteButton;
        /// <summary>
        /// Passed as the first parameter to both the count and the page query, so every result is
        /// limited by it.
        /// </summary>
        private string filterCode = string.Empty;
        /// <summary>
        /// Filled from the grid's first-column cell by OnAddClick. Callers read it through
        /// GetSelectedId.
        /// </summary>
        private string selectedId = string.Empty;
        /// <summary>
        /// value1 through value16 carry the chosen row's cells back to the caller. Only OnAddClick
        /// fills them; OnCloseClick blanks value2 to value5.
        /// </summary>
        private string value1 = string.Empty;
        private string value2 = string.Empty;
        private string value3 = string.Empty;
        private string value4 = string.Empty;
        private string value5 = string.Empty;
        private string value6 = string.Empty;
        private string value7 = string.Empty;
        private string value8 = string.Empty;
        private string value9 = string.Empty;
        private string value10 = string.Empty;
        private string value11 = string.Empty;
        private string value12 = string.Empty;
        private string value13 = string.Empty;
        private string value14 = string.Empty;
        private string value15 = string.Empty;
        private string value16 = string.Empty;
        /// <summary>
        /// Result returned by ShowAsDialog: -1 if the form closes without either button path, 1
        /// after OnAddClick succeeds, 2 after OnCloseClick.
        /// </summary>
        private int dialogResultCode = -1;

        #region Constructor.
        /// <summary>
        /// Builds the controls and stores the filter code. The add button stays hidden unless
        /// ShowAsDialog reveals it.
        /// </summary>
        public RecordLookupForm(string code)
           {
              InitializeComponent();
              // Keeps any event raised during construction from running a query before the grid
              // exists.
              isLoaded = false;
              filterCode = code;
              value1 = string.Empty;
              value2 = string.Empty;
              value3 = string.Empty;
              value4 = string.Empty;
              value5 = string.Empty;
              dialogResultCode = -1;
              this.addButton.Visible = false;
              #region
              isDialogMode = false;
              #endregion
              accessChecker = new AccessChecker();
              // Both helpers are built from the current user when the form is constructed.
              this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
           }
        #endregion
        #region Events
        //Form Events
        private void OnFormLoad(object sender, System.EventArgs e)
           {
              // Columns and combo entries must exist before isLoaded turns true. Setting the
              // combo's default value inside InitializeGrid may raise its change event, which is
              // ignored at this point.
              InitializeGrid();
              isLoaded = true;
              // If this changes the toggle, its CheckedChanged handler refreshes once, and the
              // explicit call below refreshes again, so the first load may query twice.
              filterCheck1.Checked = true;
              RefreshResults();
           }
        #endregion
        #region Property Procedures.
    /// <summary>
    /// Plain accessors over the selection fields. The setters let a caller preset values, which
    /// OnAddClick later overwrites.
    /// </summary>
    public void SetSelectedId(string value)
       {
          selectedId = value;
       }
    public string GetSelectedId()
       {
          return selectedId;
       }
    /// <summary>
    /// Value getters return whatever OnAddClick or a setter stored last, or an empty string if
    /// neither ran.
    /// </summary>
    public void SetSelectedValue1(string value)
                {
                    value1 = value;
                }
    
    public string GetSelectedValue1()
                {
                    return value1;
                }
    
    public void SetSelectedValue2(string value)
                {
                    value2 = value;
                }
    
    public string GetSelectedValue2()
                {
                    return value2;
                }
    
    public void SetSelectedValue3(string value)
                {
                    value3 = value;
                }
    
    public string GetSelectedValue3()
                {
                    return value3;
                }
    
    public void SetSelectedValue4(string value)
                {
                    value4 = value;
                }
    
    public string GetSelectedValue4()
                {
                    return value4;
                }
    
    public void SetSelectedValue5(string value)
                {
                    value5 = value;
                }
    
    public string GetSelectedValue5()
                {
                    return value5;
                }
    
    public void SetSelectedValue6(string value)
                {
                    value6 = value;
                }
    
    public string GetSelectedValue6()
                {
                    return value6;
                }
    
    public void SetSelectedValue7(string value)
                {
                    value7 = value;
                }
    
    public string GetSelectedValue7()
                {
                    return value7;
                }
    
    public void SetSelectedValue8(string value)
                {
                    value8 = value;
                }
    
    public string GetSelectedValue8()
                {
                    return value8;
                }
    
    public void SetSelectedValue9(string value)
       {
          value9 = value;
       }
    public string GetSelectedValue9()
       {
          return value9;
       }
    public void SetSelectedValue10(string value)
       {
          value10 = value;
       }
    public string GetSelectedValue10()
       {
          return value10;
       }
    public void SetSelectedValue15(string value)
                {
                    value15 = value;
                }
    
    public string GetSelectedValue15()
                {
                    return value15;
                }
    
    public void SetSelectedValue16(string value)
                {
                    value16 = value;
                }
    
    public string GetSelectedValue16()
                {
                    return value16;
                }
    
    public void SetSelectedValue11(string value)
       {
          value11 = value;
       }
    public string GetSelectedValue11()
       {
          return value11;
       }
    public void SetSelectedValue12(string value)
       {
          value12 = value;
       }
    public string GetSelectedValue12()
       {
          return value12;
       }
    public void SetSelectedValue13(string value)
       {
          value13 = value;
       }
    public string GetSelectedValue13()
       {
          return value13;
       }
    public void SetSelectedValue14(string value)
       {
          value14 = value;
       }
    public string GetSelectedValue14()
       {
          return value14;
       }
        #endregion
        #region Methods
        /// <summary>
        /// Maps the text of the search-field combo to the column used in the page query's ordering.
        /// Any text that matches none of the branches falls back to the same column as the first
        /// branch.
        /// </summary>
        private string GetSearchColumn(string field)
           {
              string column = string.Empty;
              if (field == StringResolver.sen(-1292670959))
                    column = StringResolver.sen(-1292670500);
              else if (field == StringResolver.sen(-1292670942))
                    column = StringResolver.sen(-1292670479);
              else if (field == StringResolver.sen(-1292670921))
                    column = StringResolver.sen(-1292670574);
              else if (field == StringResolver.sen(-1292670918))
                    column = StringResolver.sen(-1292670551);
              else if (field == StringResolver.sen(-1292792830))
                    column = StringResolver.sen(-1292670533);
              else
                    column = StringResolver.sen(-1292670500);
              return column;
           }
        #region Grid.
        /// <summary>
        /// Adds six grid columns and fills the search-field combo with five entries. It runs once,
        /// from OnFormLoad, because a second call would add them again.
        /// </summary>
        private void InitializeGrid()
           {
              // The first column is added with different trailing arguments from the rest. Its
              // caption key is the same one OnAddClick and OnDeleteClick read as the record id.
              DataHelper.AddGridColumn(resultView, StringResolver.sen(-1292670636), StringResolver.sen(-1292771887), StringResolver.sen(-1292771887), 80, false, string.Empty, false, -1);
              DataHelper.AddGridColumn(resultView, StringResolver.sen(-1292792830), StringResolver.sen(-1292793560), StringResolver.sen(-1292793560), 150, false, string.Empty, true, 1);
              DataHelper.AddGridColumn(resultView, StringResolver.sen(-1292670959), StringResolver.sen(-1292670627), StringResolver.sen(-1292670627), 150, false, string.Empty, true, 1);
              DataHelper.AddGridColumn(resultView, StringResolver.sen(-1292670942), StringResolver.sen(-1292670610), StringResolver.sen(-1292670610), 150, false, string.Empty, true, 1);
              DataHelper.AddGridColumn(resultView, StringResolver.sen(-1292670921), StringResolver.sen(-1292670605), StringResolver.sen(-1292670605), 80, false, string.Empty, true, 1);
              DataHelper.AddGridColumn(resultView, StringResolver.sen(-1292806311), StringResolver.sen(-1292670551), StringResolver.sen(-1292670551), 80, false, string.Empty, true, 1);
              searchFieldCombo.Properties.Items.Add(StringResolver.sen(-1292670959));
              searchFieldCombo.Properties.Items.Add(StringResolver.sen(-1292670942));
              searchFieldCombo.Properties.Items.Add(StringResolver.sen(-1292670921));
              searchFieldCombo.Properties.Items.Add(StringResolver.sen(-1292806311));
              searchFieldCombo.Properties.Items.Add(StringResolver.sen(-1292792830));
              // The default combo entry is the first branch of GetSearchColumn, so the initial
              // query orders by that column.
              searchFieldCombo.EditValue = StringResolver.sen(-1292670959);
           }
        #endregion
        /// <summary>
        /// Two passes. The count query sets the page count, the navigation state and the labels.
        /// The page query then fetches one page and rebinds the grid, trying to keep the previously
        /// selected row handle.
        /// </summary>
        public void RefreshResults()
           {
              // Returns at once before Load, so early control events cost nothing.
              if (!isLoaded)
                 return;
              string query = string.Empty;
              long pageCount, totalCount;
              string countQuery = string.Empty;
              DataTable table;
              string condition = string.Empty;

              totalCount = 0;
              pageCount = 0;
              // Fresh accessors each call, so parameters from an earlier refresh never accumulate.
              countAccess = new DataAccess(AppContext.CurrentUser);
              dataAccess = new DataAccess(AppContext.CurrentUser);
              query = StringResolver.sen(-1292670714);
              countQuery = StringResolver.sen(-1292659023);
              // The count and page queries share this condition and the same seven parameters, so
              // the count always describes the same rows that get paged.
              condition = StringResolver.sen(-1292658728);
              query = query + condition;
              countQuery = countQuery + condition;
              countAccess.SetQuery(countQuery);
              // The first parameter is the constructor's filter code. The next six all receive the
              // same keyword text, wrapped in the same resolved string on both sides.
              countAccess.AddParameter(StringResolver.sen(-1292790395), filterCode);
              countAccess.AddParameter(StringResolver.sen(-1292658930), StringResolver.sen(-1292790289) + keywordEdit.Text + StringResolver.sen(-1292790289));
              countAccess.AddParameter(StringResolver.sen(-1292658928), StringResolver.sen(-1292790289) + keywordEdit.Text + StringResolver.sen(-1292790289));
              countAccess.AddParameter(StringResolver.sen(-1292658910), StringResolver.sen(-1292790289) + keywordEdit.Text + StringResolver.sen(-1292790289));
              countAccess.AddParameter(StringResolver.sen(-1292658890), StringResolver.sen(-1292790289) + keywordEdit.Text + StringResolver.sen(-1292790289));
              countAccess.AddParameter(StringResolver.sen(-1292658887), StringResolver.sen(-1292790289) + keywordEdit.Text + StringResolver.sen(-1292790289));
              countAccess.AddParameter(StringResolver.sen(-1292659510), StringResolver.sen(-1292790289) + keywordEdit.Text + StringResolver.sen(-1292790289));
              table = null;
              // A nonzero return from Fill ends the refresh early, leaving the labels, buttons and
              // grid as they were.
              if (countAccess.Fill(StringResolver.sen(-1292659493), ref table, true) > 0)
                 return;
              // If the count table has no rows, totalCount stays 0, which yields zero pages and
              // the empty labels below.
              if (table.Rows.Count > 0)
                 totalCount = Convert.ToInt64(table.Rows[0][StringResolver.sen(-1292790349)]);
              countAccess = null;
              // Rounds up. With 45 records and a page size of 20, 45 % 20 = 5, so pageCount = 2 +
              // 1 = 3. With 40 records it is exactly 2.
              if (totalCount % AppSettings.PageSize == 0)
                 pageCount = totalCount / AppSettings.PageSize;
              else
                 pageCount = (totalCount / AppSettings.PageSize) + 1;

              totalPages = pageCount;
              // Example: on page index 2 of 3, a new search that leaves 1 page gives 2 + 1 > 1, so
              // the index resets to the first page.
              if (pageIndex + 1 > pageCount)
                 pageIndex = 0;
              // Zero or one page disables both arrows. Otherwise the first page disables Previous,
              // the last page disables Next, and middle pages enable both. With 3 pages and index
              // 1, both are enabled.
              if (pageCount == 1 || pageCount == 0)
                 {
                    previousButton.Enabled = false;
                    nextButton.Enabled = false;
                 }
              else if ((pageIndex + 1) == 1)
                 {
                    previousButton.Enabled = false;
                    nextButton.Enabled = true;
                 }
              else if ((pageIndex + 1) == totalPages)
                 {
                    previousButton.Enabled = true;
                    nextButton.Enabled = false;
                 }
              else
                 {
                    previousButton.Enabled = true;
                    nextButton.Enabled = true;
                 }
              // With no pages the label shows a fixed resolved text. Otherwise it shows the
              // 1-based page and the page count, for example 2 and 3 for index 1 of 3 pages.
              if (pageCount == 0)
                 pageLabel.Text = StringResolver.sen(-1292815795);
              else
                 pageLabel.Text = StringResolver.sen(-1292790457) + (pageIndex + 1).ToString() + StringResolver.sen(-1292790454) + pageCount.ToString();
              if (totalCount > 0)
                 totalCountLabel.Text = StringResolver.sen(-1292790448) + totalCount.ToString() + StringResolver.sen(-1292822648);
              else
                 totalCountLabel.Text = StringResolver.sen(-1292790401);
              // The two toggle states differ only in the fragment appended after the sort column,
              // so switching toggles re-sorts without changing which rows match.
              if (filterCheck1.Checked)
                 query = query + StringResolver.sen(-1292790504) + GetSearchColumn(searchFieldCombo.Text) + StringResolver.sen(-1292790487);
              else
                 query = query + StringResolver.sen(-1292790504) + GetSearchColumn(searchFieldCombo.Text) + StringResolver.sen(-1292790467);

              // Page size and offset are appended as literal numbers. With a page size of 20 and
              // index 2, the offset is 40.
              query = query + StringResolver.sen(-1292791090) + AppSettings.PageSize.ToString() + StringResolver.sen(-1292791085) + (pageIndex * AppSettings.PageSize).ToString() + StringResolver.sen(-1292777063);
              dataAccess.SetQuery(query);
              dataAccess.AddParameter(StringResolver.sen(-1292790395), filterCode);
              dataAccess.AddParameter(StringResolver.sen(-1292658930), StringResolver.sen(-1292790289) + keywordEdit.Text + StringResolver.sen(-1292790289));
              dataAccess.AddParameter(StringResolver.sen(-1292658928), StringResolver.sen(-1292790289) + keywordEdit.Text + StringResolver.sen(-1292790289));
              dataAccess.AddParameter(StringResolver.sen(-1292658910), StringResolver.sen(-1292790289) + keywordEdit.Text + StringResolver.sen(-1292790289));
              dataAccess.AddParameter(StringResolver.sen(-1292658890), StringResolver.sen(-1292790289) + keywordEdit.Text + StringResolver.sen(-1292790289));
              dataAccess.AddParameter(StringResolver.sen(-1292658887), StringResolver.sen(-1292790289) + keywordEdit.Text + StringResolver.sen(-1292790289));
              dataAccess.AddParameter(StringResolver.sen(-1292659510), StringResolver.sen(-1292790289) + keywordEdit.Text + StringResolver.sen(-1292790289));
              table = null;
              // Same early exit as the count pass. A failed page fetch leaves the grid bound to
              // the previous table.
              if (dataAccess.Fill(StringResolver.sen(-1292659467), ref table, true) > 0)
                 return;
              int selectedRow = -1;    //선택된 row의 인덱스 값을 가져오기 위한 변수.
              try
              {
                  // Throws when no row is selected, for example on the first load. The catch keeps
                  // -1, and the selection calls below then receive -1.
                  selectedRow = resultView.GetSelectedRows()[0];
              }
              catch (Exception)
              { }
              resultView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;   //Select를 허용하는 멀티모드로 바꿈.
              resultView.OptionsSelection.MultiSelect = true;
              // Rebinding replaces the rows, so the old selection is cleared and the saved row
              // handle is reapplied. That handle may point to a different record after paging or
              // searching.
              resultGrid.DataSource = table;
              resultView.ClearSelection();
              resultView.SelectRow(selectedRow);
              resultView.FocusedRowHandle = selectedRow;
              dataAccess = null;
           }
        #endregion
        /// <summary>
        /// Modal entry point. It shows the add button and hint label, blocks until the form closes,
        /// then returns the code set by the button handlers.
        /// </summary>
        public int ShowAsDialog()
           {
              isDialogMode = true;
              this.addButton.Visible = true;
              this.hintLabel.Visible = true;
              ShowDialog();
              // Stays -1 when the form is closed from the title bar, because only OnAddClick and
              // OnCloseClick assign it.
              return dialogResultCode;
           }
        #region Event.
        /// <summary>
        /// Stretches the keyword box and moves the two buttons after it. With Width 800 and keyword
        /// Left 114, the box gets 566, Search sits at 685, and Clear at 685 + 42 + 5 = 732.
        /// </summary>
        private void OnFormResize(object sender, System.EventArgs e)
           {
              try
                 {
                    this.keywordEdit.Width = Width - keywordEdit.Left - 120;
                    this.searchButton.Left = keywordEdit.Left + keywordEdit.Width + 5;
                    this.clearButton.Left = searchButton.Left + searchButton.Width + 5;
                 }
              catch (Exception)
                 {
                 }
           }
        private void OnSearchClick(object sender, System.EventArgs e)
           {
              RefreshResults();
           }
        /// <summary>
        /// 이전버튼.
        /// </summary>
        private void OnPreviousClick(object sender, System.EventArgs e)
           {
              // No bounds check here. The paging buttons are disabled at the ends, and
              // RefreshResults resets an index beyond the last page.
              pageIndex--;
              RefreshResults();
           }
        /// <summary>
        /// 다음버튼.
        /// </summary>
        private void OnNextClick(object sender, System.EventArgs e)
           {
              // Relies on nextButton being disabled on the last page. If the index does overshoot,
              // RefreshResults sends it back to the first page.
              pageIndex++;
              RefreshResults();
           }
        /// <summary>
        /// Also reached through Escape, because this button is the form's CancelButton, and through
        /// Ctrl+End in HandleShortcut. It blanks value2 to value5, sets code 2, and closes.
        /// </summary>
        private void OnCloseClick(object sender, System.EventArgs e)
           {
              dialogResultCode = 2;
              value2 = "";
              value3 = "";
              value4 = "";
              value5 = "";
              Close();
           }
        private void OnClearClick(object sender, System.EventArgs e)
           {
              // Empties the keyword and re-runs the search, so all records for the filter code
              // come back, starting at the current page index.
              keywordEdit.Text = "";
              RefreshResults();
           }
        private void OnRefresh(object sender, System.EventArgs e)
           {
              RefreshResults();
           }
        private void OnSearchFieldChanged(object sender, System.EventArgs e)
           {
              RefreshResults();
           }
        /// <summary>
        /// The two toggles act as a pair. Changing one sets the other to the opposite state, and
        /// that change can fire the other handler, so one click may cause two refreshes.
        /// </summary>
        private void OnFilterCheck1Changed(object sender, System.EventArgs e)
           {
              if (filterCheck1.Checked)
                 filterCheck2.Checked = false;
              else
                 filterCheck2.Checked = true;
              RefreshResults();
           }
        private void OnFilterCheck2Changed(object sender, System.EventArgs e)
           {
              if(filterCheck2.Checked)
                  filterCheck1.Checked = false;
              else
                    filterCheck1.Checked = true;
              RefreshResults();
           }
        /// <summary>
        /// Reads the selected row's cells into locals first and assigns the fields only if every
        /// read succeeds. A partial read never leaves half-updated results.
        /// </summary>
        private void OnAddClick(object sender, System.EventArgs e)
           {
                 #region 재고정보.
                 int rowHandle = -1;
                 string text11, text2, text3, text4, text5, idText, text6, text7, text8, text13, text14;
                 text11 = string.Empty;
                 string text15, text16, text9, text10;
                 try
                    {
                       // An empty selection throws here, and a missing or null cell throws on
                       // ToString. Both cases land in the catch below.
                       rowHandle = resultView.GetSelectedRows()[0];
                       idText = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292771887)).ToString();
                       text2 = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292670627)).ToString();
                       text3 = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292670610)).ToString();
                       text4 = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292670605)).ToString();
                       text5 = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292670551)).ToString();
                       text6 = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292659573)).ToString();
                       text7 = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292659560)).ToString();
                       text8 = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292659532)).ToString();
                       text13 = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292659634)).ToString();
                       text14 = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292659619)).ToString();
                       resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292659594)).ToString();
                       text11 = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292659711)).ToString();
                       text9 = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292659674)).ToString();
                       text10 = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292659657)).ToString();
                       text15 = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292659262)).ToString();
                       text16 = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292659238)).ToString();
                    }
                 catch (Exception)
                    {
                       // Shows a notice and returns with every field and dialogResultCode
                       // unchanged, so the form stays open.
                       MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                       return;
                    }
                 #endregion
                 #region set.
                 // Code 1 tells the caller of ShowAsDialog that a row was chosen and the getters
                 // now hold its values.
                 dialogResultCode = 1;
                 selectedId = idText;
                 value2 = text2;
                 value3 = text3;
                 value4 = text4;
                 value5 = text5;
                 value6 = text6;
                 value7 = text7;
                 value8 = text8;
                 value11 = text11;
                 value12 = text11;
                 value13 = text13;
                 value14 = text14;
                 value9 = text9;
                 value10 = text10;
                 value15 = text15;
                 value16 = text16;
                 #endregion
                 Close();
           }
        /// <summary>
        /// Enter re-runs the search. Every key, Enter included, is then passed to
        /// DataHelper.MoveFocus with the keyword box and the grid.
        /// </summary>
        private void OnKeywordKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
           {
              if (e.KeyCode == Keys.Return)
                 RefreshResults();
              DataHelper.MoveFocus(e.KeyCode, keywordEdit, resultGrid);
           }
        /// <summary>
        /// Enter in the grid selects the row through OnAddClick whether or not the form is in
        /// dialog mode, unlike double-click.
        /// </summary>
        private void OnGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
           {
              if (e.KeyCode == Keys.Return)
                 OnAddClick(null, null);
           }
        /// <summary>
        /// Entering the grid switches off multi-select. RefreshResults switches it back on on every
        /// refresh.
        /// </summary>
        private void OnGridEnter(object sender, System.EventArgs e)
           {
              hintLabel.Text = Messages.vay;
              resultView.OptionsSelection.MultiSelect = false;   //멀티모드 select 옵션 끔.
           }
        private void OnKeywordEnter(object sender, System.EventArgs e)
           {
              hintLabel.Text = Messages.vaw;
           }
        private void OnSearchFieldEnter(object sender, System.EventArgs e)
           {
              hintLabel.Text = Messages.vax;
           }
        /// <summary>
        /// Only Ctrl combinations go to MoveFocus. Plain keys keep their normal meaning in the
        /// combo.
        /// </summary>
        private void OnSearchFieldKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
           {
              if (e.Control)
                 DataHelper.MoveFocus(e.KeyCode, keywordEdit, resultGrid);
           }
        private void OnDefaultEnter(object sender, System.EventArgs e)
           {
              hintLabel.Text = Messages.vax;
           }
        /// <summary>
        /// Attached to the delete button. Ctrl keys hand focus between the grid and the add button.
        /// </summary>
        private void OnGridNavigateKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
           {
              if (e.Control)
                 DataHelper.MoveFocus(e.KeyCode, resultGrid, addButton);
           }
        private void OnAddEnter(object sender, System.EventArgs e)
           {
              hintLabel.Text = Messages.vax;
           }
        private void OnCloseEnter(object sender, System.EventArgs e)
           {
              hintLabel.Text = Messages.vax;
           }
        private void OnAddKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
           {
              if (e.Control)
                 DataHelper.MoveFocus(e.KeyCode, resultGrid, closeButton);
           }
        private void OnCloseKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
           {
              if (e.Control)
                 DataHelper.MoveFocus(e.KeyCode, addButton, keywordEdit);
           }
        /// <summary>
        /// Double-click selects only in dialog mode. In non-dialog mode the add button is hidden,
        /// and double-click does nothing.
        /// </summary>
        private void OnGridDoubleClick(object sender, System.EventArgs e)
           {
              if (isDialogMode == true)
                 OnAddClick(null, null);
           }
        /// <summary>
        /// Called for every form-level key because KeyPreview is on. F5 focuses the keyword box, F6
        /// focuses the grid, and Ctrl+End closes through OnCloseClick. F7 to F12 are matched but
        /// only set handled.
        /// </summary>
        private void HandleShortcut(Keys key, bool control, ref bool handled)
           {
              handled = true;
              switch (key)
                 {
                    case (Keys.F5):
                       keywordEdit.Focus();
                       return;
                    case (Keys.F6):
                       resultGrid.Focus();
                       return;
                    case (Keys.F7):
                    case (Keys.F8):
                    case (Keys.F9):
                    case (Keys.F10):
                    case (Keys.F11):
                    case (Keys.F12):
                       handled = true;
                       break;
                    // Without Ctrl, End only sets handled and leaves focus and state as they are.
                    case (Keys.End):
                       if (control)
                          OnCloseClick(null, null);
                       else
                          handled = true;
                       break;
                 }
           }
        /// <summary>
        /// Starts with handled true and passes it by reference. HandleShortcut also sets it to true
        /// on entry.
        /// </summary>
        private void OnFormKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
           {
              bool handled = true;
              HandleShortcut(e.KeyCode, e.Control, ref handled);
              if (!handled)
                 e.Handled = handled;
           }
        /// <summary>
        /// Sets the shared status text when the form appears. OnFormClosing clears it, so the two
        /// always run as a pair.
        /// </summary>
        private void OnFormShown(object sender, System.EventArgs e)
           {
              DataHelper.SetStatus(Messages.vbb);
           }
        private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
           {
              DataHelper.SetStatus("");
           }
        /// <summary>
        /// Suppresses the grid's built-in context menu on every right-click.
        /// </summary>
        private void OnGridPopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
           {
              e.Allow = false;
           }
        /// <summary>
        /// Deletes the record whose first-column id is selected, after a Yes/No confirmation. It
        /// then refreshes the grid, even if the delete raised an error.
        /// </summary>
        private void OnDeleteClick(object sender, System.EventArgs e)
           {
              int rowHandle = -1;
              string code = string.Empty;
              string message = string.Empty;
              try
                 {
                    // Same empty-selection handling as OnAddClick. The throw is caught, a notice
                    // is shown, and nothing is deleted.
                    rowHandle = resultView.GetSelectedRows()[0];
                    code = resultView.GetRowCellValue(rowHandle, StringResolver.sen(-1292771887)).ToString();
                 }
              catch (Exception)
                 {
                    message = StringResolver.sen(-1292807696);
                    MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                 }
              // The confirmation text is a resolved format string with the id inserted as its only
              // argument.
              message = string.Format(StringResolver.sen(-1292659216), code);
              if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                 {
                    try
                       {
                          DataAccess access = new DataAccess(AppContext.CurrentUser);
                          // Builds a delete command whose only condition is equality on the id
                          // column, so exactly the matching id is targeted.
                          access.BeginCommand(DataAccess.CommandKind.Delete, StringResolver.sen(-1292881308));
                          access.AddWhere(StringResolver.sen(-1292771887), StringResolver.sen(-1292828373), code, string.Empty);
                          // The audit entry is written only when ExecuteCommand returns 0, the
                          // same convention Fill uses above. Any other value skips the log
                          // silently.
                          if (access.ExecuteCommand() == 0)
                             AuditLog.Write(AuditLog.TelemetryEvent.RecordDeleted, code, StringResolver.sen(-1292659284), AuditLog.AuditSource.Client, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion);
                    }
                    catch (DataAccessException ex)
                       {
                          // Only DataAccessException is caught here. Any other exception from the
                          // delete leaves this method without the refresh below.
                          message = string.Format(StringResolver.sen(-1292672866), ex.akvz(), ex.Message);
                          DialogLauncher.ShowMessageDialog(StringResolver.sen(-1292672838), message);
                       }
                    // Runs after either outcome, so the grid reflects whatever is now stored. The
                    // current page index is kept unless it has run past the last page.
                    RefreshResults();
                 }
           }
        #endregion
        /// <summary>
        /// Form disposing.
        /// </summary>
        /// 
        #region Dispose
        protected override void Dispose(bool disposing)
           {
              // Disposes the designer container, if any, before the base form releases its
              // controls.
              if (disposing && components != null)
                 {
                    components.Dispose();
                 }
              base.Dispose(disposing);
           }
        #endregion

            #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    void InitializeComponent()
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordLookupForm));
                this.searchPanel = new DevExpress.XtraEditors.PanelControl();
                this.filterCheck2 = new DevExpress.XtraEditors.CheckButton();
                this.filterCheck1 = new DevExpress.XtraEditors.CheckButton();
                this.searchFieldCombo = new DevExpress.XtraEditors.ComboBoxEdit();
                this.searchFieldLabel = new System.Windows.Forms.Label();
                this.clearButton = new DevExpress.XtraEditors.SimpleButton();
                this.searchButton = new DevExpress.XtraEditors.SimpleButton();
                this.totalCountLabel = new System.Windows.Forms.Label();
                this.keywordEdit = new DevExpress.XtraEditors.TextEdit();
                this.keywordLabel = new System.Windows.Forms.Label();
                this.pageLabel = new System.Windows.Forms.Label();
                this.resultGrid = new DevExpress.XtraGrid.GridControl();
                this.resultView = new DevExpress.XtraGrid.Views.Grid.GridView();
                this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
                this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
                this.actionPanel = new System.Windows.Forms.Panel();
                this.addButton = new DevExpress.XtraEditors.SimpleButton();
                this.closeButton = new DevExpress.XtraEditors.SimpleButton();
                this.nextButton = new DevExpress.XtraEditors.SimpleButton();
                this.previousButton = new DevExpress.XtraEditors.SimpleButton();
                this.hintLabel = new DevExpress.XtraEditors.LabelControl();
                this.gridPanel = new DevExpress.XtraEditors.PanelControl();
                this.mainPanel = new DevExpress.XtraEditors.PanelControl();
                ((System.ComponentModel.ISupportInitialize)(this.searchPanel)).BeginInit();
                this.searchPanel.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.searchFieldCombo.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.keywordEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.resultGrid)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.resultView)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
                this.bottomPanel.SuspendLayout();
                this.actionPanel.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
                this.gridPanel.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
                this.mainPanel.SuspendLayout();
                this.SuspendLayout();
                // 
                // searchPanel
                // 
                this.searchPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                this.searchPanel.Controls.Add(this.filterCheck2);
                this.searchPanel.Controls.Add(this.filterCheck1);
                this.searchPanel.Controls.Add(this.searchFieldCombo);
                this.searchPanel.Controls.Add(this.searchFieldLabel);
                this.searchPanel.Controls.Add(this.clearButton);
                this.searchPanel.Controls.Add(this.searchButton);
                this.searchPanel.Controls.Add(this.totalCountLabel);
                this.searchPanel.Controls.Add(this.keywordEdit);
                this.searchPanel.Controls.Add(this.keywordLabel);
                this.searchPanel.Dock = System.Windows.Forms.DockStyle.Top;
                this.searchPanel.Location = new System.Drawing.Point(0, 0);
                this.searchPanel.Name = StringResolver.sen(-1292816659);
                this.searchPanel.Size = new System.Drawing.Size(763, 68);
                this.searchPanel.TabIndex = 0;
                // 
                // filterCheck2
                // 
                this.filterCheck2.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292791278))));
                this.filterCheck2.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
                this.filterCheck2.Location = new System.Drawing.Point(295, 36);
                this.filterCheck2.Name = StringResolver.sen(-1292791251);
                this.filterCheck2.Size = new System.Drawing.Size(27, 25);
                this.filterCheck2.TabIndex = 5;
                this.filterCheck2.CheckedChanged += new System.EventHandler(this.OnFilterCheck2Changed);
                // 
                // filterCheck1
                // 
                this.filterCheck1.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292791238))));
                this.filterCheck1.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
                this.filterCheck1.Location = new System.Drawing.Point(268, 36);
                this.filterCheck1.Name = StringResolver.sen(-1292790828);
                this.filterCheck1.Size = new System.Drawing.Size(27, 25);
                this.filterCheck1.TabIndex = 4;
                this.filterCheck1.CheckedChanged += new System.EventHandler(this.OnFilterCheck1Changed);
                // 
                // searchFieldCombo
                // 
                this.searchFieldCombo.Location = new System.Drawing.Point(114, 38);
                this.searchFieldCombo.Name = StringResolver.sen(-1292790812);
                this.searchFieldCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
                this.searchFieldCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                this.searchFieldCombo.Size = new System.Drawing.Size(150, 20);
                this.searchFieldCombo.TabIndex = 3;
                this.searchFieldCombo.SelectedIndexChanged += new System.EventHandler(this.OnSearchFieldChanged);
                this.searchFieldCombo.Enter += new System.EventHandler(this.OnSearchFieldEnter);
                this.searchFieldCombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSearchFieldKeyDown);
                // 
                // searchFieldLabel
                // 
                this.searchFieldLabel.Location = new System.Drawing.Point(12, 38);
                this.searchFieldLabel.Name = StringResolver.sen(-1292799915);
                this.searchFieldLabel.Size = new System.Drawing.Size(96, 18);
                this.searchFieldLabel.TabIndex = 11;
                this.searchFieldLabel.Text = StringResolver.sen(-1292790808);
                this.searchFieldLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // clearButton
                // 
                this.clearButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292790910))));
                this.clearButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
                this.clearButton.Location = new System.Drawing.Point(693, 10);
                this.clearButton.Name = StringResolver.sen(-1292790883);
                this.clearButton.Size = new System.Drawing.Size(42, 24);
                this.clearButton.TabIndex = 2;
                this.clearButton.Click += new System.EventHandler(this.OnClearClick);
                // 
                // searchButton
                // 
                this.searchButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292790870))));
                this.searchButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
                this.searchButton.Location = new System.Drawing.Point(648, 10);
                this.searchButton.Name = StringResolver.sen(-1292790970);
                this.searchButton.Size = new System.Drawing.Size(42, 24);
                this.searchButton.TabIndex = 1;
                this.searchButton.Click += new System.EventHandler(this.OnSearchClick);
                // 
                // totalCountLabel
                // 
                this.totalCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.totalCountLabel.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.totalCountLabel.Location = new System.Drawing.Point(424, 43);
                this.totalCountLabel.Name = StringResolver.sen(-1292790968);
                this.totalCountLabel.Size = new System.Drawing.Size(324, 18);
                this.totalCountLabel.TabIndex = 8;
                this.totalCountLabel.Text = StringResolver.sen(-1292790401);
                this.totalCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // keywordEdit
                // 
                this.keywordEdit.Location = new System.Drawing.Point(114, 12);
                this.keywordEdit.Name = StringResolver.sen(-1292790948);
                this.keywordEdit.Size = new System.Drawing.Size(530, 20);
                this.keywordEdit.TabIndex = 0;
                this.keywordEdit.Enter += new System.EventHandler(this.OnKeywordEnter);
                this.keywordEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeywordKeyDown);
                // 
                // keywordLabel
                // 
                this.keywordLabel.Location = new System.Drawing.Point(12, 12);
                this.keywordLabel.Name = StringResolver.sen(-1292809344);
                this.keywordLabel.Size = new System.Drawing.Size(96, 18);
                this.keywordLabel.TabIndex = 0;
                this.keywordLabel.Text = StringResolver.sen(-1292790931);
                this.keywordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // pageLabel
                // 
                this.pageLabel.Location = new System.Drawing.Point(39, 12);
                this.pageLabel.Name = StringResolver.sen(-1292790920);
                this.pageLabel.Size = new System.Drawing.Size(72, 18);
                this.pageLabel.TabIndex = 11;
                this.pageLabel.Text = StringResolver.sen(-1292791032);
                this.pageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // resultGrid
                // 
                this.resultGrid.Dock = System.Windows.Forms.DockStyle.Fill;
                this.resultGrid.Location = new System.Drawing.Point(0, 0);
                this.resultGrid.MainView = this.resultView;
                this.resultGrid.Name = StringResolver.sen(-1292807545);
                this.resultGrid.Size = new System.Drawing.Size(763, 363);
                this.resultGrid.TabIndex = 0;
                this.resultGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.resultView});
                this.resultGrid.DoubleClick += new System.EventHandler(this.OnGridDoubleClick);
                this.resultGrid.Enter += new System.EventHandler(this.OnGridEnter);
                this.resultGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
                // 
                // resultView
                // 
                this.resultView.GridControl = this.resultGrid;
                this.resultView.Name = StringResolver.sen(-1292807544);
                this.resultView.OptionsView.ColumnAutoWidth = false;
                this.resultView.OptionsView.ShowGroupPanel = false;
                this.resultView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.OnGridPopupMenuShowing);
                // 
                // bottomPanel
                // 
                this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                this.bottomPanel.Controls.Add(this.deleteButton);
                this.bottomPanel.Controls.Add(this.pageLabel);
                this.bottomPanel.Controls.Add(this.actionPanel);
                this.bottomPanel.Controls.Add(this.nextButton);
                this.bottomPanel.Controls.Add(this.previousButton);
                this.bottomPanel.Controls.Add(this.hintLabel);
                this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.bottomPanel.Location = new System.Drawing.Point(0, 363);
                this.bottomPanel.Name = StringResolver.sen(-1292793780);
                this.bottomPanel.Size = new System.Drawing.Size(763, 42);
                this.bottomPanel.TabIndex = 1;
                // 
                // deleteButton
                // 
                this.deleteButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292807884))));
                this.deleteButton.Location = new System.Drawing.Point(150, 6);
                this.deleteButton.Name = StringResolver.sen(-1292824925);
                this.deleteButton.Size = new System.Drawing.Size(84, 30);
                this.deleteButton.TabIndex = 14;
                this.deleteButton.Text = StringResolver.sen(-1292791678);
                this.deleteButton.Click += new System.EventHandler(this.OnDeleteClick);
                this.deleteButton.Enter += new System.EventHandler(this.OnDefaultEnter);
                this.deleteButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridNavigateKeyDown);
                // 
                // actionPanel
                // 
                this.actionPanel.Controls.Add(this.addButton);
                this.actionPanel.Controls.Add(this.closeButton);
                this.actionPanel.Dock = System.Windows.Forms.DockStyle.Right;
                this.actionPanel.Location = new System.Drawing.Point(577, 0);
                this.actionPanel.Name = StringResolver.sen(-1292797280);
                this.actionPanel.Size = new System.Drawing.Size(186, 42);
                this.actionPanel.TabIndex = 5;
                // 
                // addButton
                // 
                this.addButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292791598))));
                this.addButton.Location = new System.Drawing.Point(6, 6);
                this.addButton.Name = StringResolver.sen(-1292791569);
                this.addButton.Size = new System.Drawing.Size(84, 30);
                this.addButton.TabIndex = 0;
                this.addButton.Text = StringResolver.sen(-1292659387);
                this.addButton.Click += new System.EventHandler(this.OnAddClick);
                this.addButton.Enter += new System.EventHandler(this.OnAddEnter);
                this.addButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnAddKeyDown);
                // 
                // closeButton
                // 
                this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.closeButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292806658))));
                this.closeButton.Location = new System.Drawing.Point(96, 6);
                this.closeButton.Name = StringResolver.sen(-1292806773);
                this.closeButton.Size = new System.Drawing.Size(84, 30);
                this.closeButton.TabIndex = 1;
                this.closeButton.Text = StringResolver.sen(-1292659370);
                this.closeButton.Click += new System.EventHandler(this.OnCloseClick);
                this.closeButton.Enter += new System.EventHandler(this.OnCloseEnter);
                this.closeButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnCloseKeyDown);
                // 
                // nextButton
                // 
                this.nextButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292791655))));
                this.nextButton.Location = new System.Drawing.Point(114, 6);
                this.nextButton.Name = StringResolver.sen(-1292791632);
                this.nextButton.Size = new System.Drawing.Size(30, 30);
                this.nextButton.TabIndex = 1;
                this.nextButton.Click += new System.EventHandler(this.OnNextClick);
                // 
                // previousButton
                // 
                this.previousButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292791743))));
                this.previousButton.Location = new System.Drawing.Point(6, 6);
                this.previousButton.Name = StringResolver.sen(-1292791720);
                this.previousButton.Size = new System.Drawing.Size(30, 30);
                this.previousButton.TabIndex = 0;
                this.previousButton.Click += new System.EventHandler(this.OnPreviousClick);
                // 
                // hintLabel
                // 
                this.hintLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
                this.hintLabel.Location = new System.Drawing.Point(240, 13);
                this.hintLabel.Name = StringResolver.sen(-1292659365);
                this.hintLabel.Size = new System.Drawing.Size(331, 13);
                this.hintLabel.TabIndex = 13;
                this.hintLabel.Text = StringResolver.sen(-1292815795);
                this.hintLabel.Visible = false;
                // 
                // gridPanel
                // 
                this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                this.gridPanel.Controls.Add(this.resultGrid);
                this.gridPanel.Controls.Add(this.bottomPanel);
                this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.gridPanel.Location = new System.Drawing.Point(0, 68);
                this.gridPanel.Name = StringResolver.sen(-1292791703);
                this.gridPanel.Size = new System.Drawing.Size(763, 405);
                this.gridPanel.TabIndex = 1;
                // 
                // mainPanel
                // 
                this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                this.mainPanel.Controls.Add(this.gridPanel);
                this.mainPanel.Controls.Add(this.searchPanel);
                this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.mainPanel.Location = new System.Drawing.Point(0, 0);
                this.mainPanel.Name = StringResolver.sen(-1292791803);
                this.mainPanel.Size = new System.Drawing.Size(763, 473);
                this.mainPanel.TabIndex = 0;
                // 
                // RecordLookupForm
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.CancelButton = this.closeButton;
                this.ClientSize = new System.Drawing.Size(763, 473);
                this.Controls.Add(this.mainPanel);
                this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.sen(-1292825111))));
                this.KeyPreview = true;
                this.Name = StringResolver.sen(-1292659350);
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = StringResolver.sen(-1292659334);
                this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
                this.Load += new System.EventHandler(this.OnFormLoad);
                this.Shown += new System.EventHandler(this.OnFormShown);
                this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFormKeyDown);
                this.Resize += new System.EventHandler(this.OnFormResize);
                ((System.ComponentModel.ISupportInitialize)(this.searchPanel)).EndInit();
                this.searchPanel.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.searchFieldCombo.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.keywordEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.resultGrid)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.resultView)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
                this.bottomPanel.ResumeLayout(false);
                this.actionPanel.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
                this.gridPanel.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
                this.mainPanel.ResumeLayout(false);
                this.ResumeLayout(false);

            }
    #endregion
}
