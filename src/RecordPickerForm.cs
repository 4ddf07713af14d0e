/*
 * Shows the records of one table in a paged, searchable and sortable grid, and lets the user open
 * add, edit, delete and payment forms or, when opened through ShowSelectionDialog, pick one record
 * and hand its code back. RefreshGrid is the central path. Every search, paging and ordering
 * control ends in it. It runs a count query to size the pages, then a data query for the current
 * page, and both queries are bound to typeFilter and the search text. The state shared between
 * calls is currentPage, pageCount, isLoaded and isSelectionMode. The access mode in AppSettings
 * decides which actions and menu items are offered.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// Holds both the browse and the pick behaviour in one form. isSelectionMode chooses between them
/// and must be set before the form loads.
/// </summary>
public sealed class RecordPickerForm : DevExpress.XtraEditors.XtraForm
{
	private AccessChecker accessChecker;
	private PriceCalculator priceCalculator;

	/// <summary>
	/// Bound as the first parameter of both the count and the data query. Nothing in this class
	/// changes it after construction.
	/// </summary>
	private string typeFilter = StringResolver.sen(-1292802915);
	/// <summary>
	/// Read by the caller through GetSelectedValue. It is the chosen code after OnSelectClick and
	/// empty after OnCloseClick.
	/// </summary>
	private string selectedValue = String.Empty;
	/// <summary>
	/// Returned by ShowSelectionDialog. It is 1 after a selection and 2 after the close button. It
	/// stays -1 if the form is closed any other way, such as the window's close box.
	/// </summary>
	private int dialogResultCode = -1;

	/// <summary>
	/// Both query objects are recreated at the start of every RefreshGrid and set to null once
	/// their table is filled.
	/// </summary>
	private DataAccess dataQuery;
	private DataAccess countQuery;
	private long pageCount;
	/// <summary>
	/// Zero-based page index. The page label shows currentPage + 1. RefreshGrid resets the index to
	/// 0 when it points past the last page.
	/// </summary>
	private long currentPage;
	private bool isLoaded;
	private bool isSelectionMode;

	private GridHelper gridHelper;

	private System.ComponentModel.IContainer components;
	private DevExpress.XtraEditors.SimpleButton editButton;
	private DevExpress.XtraEditors.PanelControl filterPanel;
	private DevExpress.XtraEditors.ComboBoxEdit sortComboBox;
	private System.Windows.Forms.Label sortLabel;
	private DevExpress.XtraEditors.SimpleButton refreshButton;
	private DevExpress.XtraEditors.SimpleButton searchButton;
	private System.Windows.Forms.Label recordCountLabel;
	private DevExpress.XtraEditors.TextEdit searchTextEdit;
	private System.Windows.Forms.Label searchLabel;
	private System.Windows.Forms.Label pageLabel;
	private DevExpress.XtraGrid.GridControl gridControl;
	private DevExpress.XtraGrid.Views.Grid.GridView gridView;
	private DevExpress.XtraEditors.PanelControl bottomPanel;
	private System.Windows.Forms.Panel dialogButtonPanel;
	private DevExpress.XtraEditors.SimpleButton selectButton;
	private DevExpress.XtraEditors.SimpleButton closeButton;
	private DevExpress.XtraEditors.SimpleButton deleteButton;
	private DevExpress.XtraEditors.SimpleButton addButton;
	private DevExpress.XtraEditors.SimpleButton nextButton;
	private DevExpress.XtraEditors.SimpleButton previousButton;
	private DevExpress.XtraEditors.PanelControl contentPanel;
	private DevExpress.XtraEditors.PanelControl mainPanel;
	private DevExpress.XtraEditors.CheckButton ascendingButton;
	private DevExpress.XtraEditors.CheckButton descendingButton;
	private DevExpress.XtraEditors.LabelControl hintLabel;
	private DevExpress.XtraEditors.SimpleButton paymentButton;

	/// <summary>
	/// Starts in browse mode with the select button hidden. ShowSelectionDialog reverses this
	/// before the form is shown.
	/// </summary>
	public RecordPickerForm()
	{
		InitializeComponent();

		isLoaded = false;
		selectedValue = String.Empty;
		dialogResultCode = -1;

		selectButton.Visible = false;
		isSelectionMode = false;

		accessChecker = new AccessChecker();				
		priceCalculator = new PriceCalculator(AppContext.CurrentUser);
	}
		
	private void OnFormLoad(object sender, System.EventArgs e)
	{			
		// Columns and sort items must exist before the first refresh. InitializeGrid sets the sort
		// combo's value while isLoaded is still false, so any refresh triggered by that change
		// returns at once.
		InitializeGrid();		

		isLoaded = true;
		// Checking the ascending button raises OnAscendingCheckedChanged. Because isLoaded is
		// already true, this runs a refresh before the explicit one at the end of this method.
		ascendingButton.Checked = true;

		// In mode aig every action button is hidden. In mode aif only the edit button stays,
		// relabelled with a view icon. Any other mode shows add, and shows edit, delete and
		// payment only outside selection mode.
		if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.aig)
		{
			addButton.Visible = false;
			editButton.Visible = false;
			deleteButton.Visible = false;
			paymentButton.Visible = false;
		}
		else if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.aif)
		{
			addButton.Visible = false;
			editButton.Visible = true;
			deleteButton.Visible = false;
			paymentButton.Visible = false;

			editButton.Text = StringResolver.sen(-1292632532);
			editButton.Image = iResLib.Properties.Resources.view_16;
			// Places the edit button 7 px right of the next-page button. With the designer layout
			// that is 114 + 30 + 7 = 151.
			editButton.Left = nextButton.Left + nextButton.Width + 7;
		}
		else
		{
			addButton.Visible = true;
			// ShowSelectionDialog has already hidden these buttons before Load runs. Skipping them
			// here keeps them hidden in the pick dialog, while add stays available.
			if (!isSelectionMode)
			{
				editButton.Visible = true;
				deleteButton.Visible = true;
				paymentButton.Visible = true;
			}
		}

		// Kasih tampilan biar bagus
		DataHelper.StyleControl(bottomPanel);
		DataHelper.StyleControl(addButton);
		DataHelper.StyleControl(editButton);
		DataHelper.StyleControl(deleteButton);
		DataHelper.StyleControl(paymentButton);
		DataHelper.StyleControl(closeButton);
		DataHelper.StyleControl(previousButton);
		DataHelper.StyleControl(nextButton);
		DataHelper.StyleControl(selectButton);
				
		RefreshGrid();				
	}

	public void SetSelectedValue(String value)
	{
		selectedValue = value;		
	}

	public String GetSelectedValue()
	{
		return selectedValue;
	}

	/// <summary>
	/// Turns the caption shown in the sort combo into the value placed after the ordering clause in
	/// RefreshGrid. The twelve pairs are the same caption/field pairs passed to AddGridColumn. The
	/// result is always one of these fixed strings and never the user's text. Any unmatched
	/// caption, including an empty one, falls through to the final branch.
	/// </summary>
	private String GetSortColumn(String label)
	{
		String column = String.Empty;

		if (label == StringResolver.sen(-1292819468))
		{
			column = StringResolver.sen(-1292883430);
		}
		else if (label == StringResolver.sen(-1292819461))
		{
			column = StringResolver.sen(-1292793560);
		}
		else if (label == StringResolver.sen(-1292670942))
		{
			column = StringResolver.sen(-1292670610);
		}
		else if (label == StringResolver.sen(-1292670921))
		{
			column = StringResolver.sen(-1292670605);
		}
		else if (label == StringResolver.sen(-1292726426))
		{
			column = StringResolver.sen(-1292717655);
		}
		else if (label == StringResolver.sen(-1292723264))
		{
			column = StringResolver.sen(-1292723243);
		}
		else if (label == StringResolver.sen(-1292717658))
		{
			column = StringResolver.sen(-1292717640);
		}
		else if (label == StringResolver.sen(-1292806311))
		{
			column = StringResolver.sen(-1292670551);
		}
		else if (label == StringResolver.sen(-1292806293))
		{
			column = StringResolver.sen(-1292736445);
		}
		else if (label == StringResolver.sen(-1292670959))
		{
			column = StringResolver.sen(-1292670627);
		}
		else if (label == StringResolver.sen(-1292725119))
		{
			column = StringResolver.sen(-1292724898);
		}
		else if (label == StringResolver.sen(-1292807592))
		{
			column = StringResolver.sen(-1292813625);
		}
		else
		{
			column = StringResolver.sen(-1292819468);
		}

		return column;
	}
	
	/// <summary>
	/// Configures the helper's menu by access mode, then defines sixteen grid columns. Twelve of
	/// them are also offered in the sort combo. The columns added at 211 and 222–224 cannot be
	/// chosen for sorting. A new sortable column needs an entry both in the combo list and in
	/// GetSortColumn.
	/// </summary>
	private void InitializeGrid()
	{
		gridHelper = new GridHelper(this);
		
		if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.aif)
		{
			gridHelper.jjn(
				false, false, false, true, false
			);
		}
		else
		{
			gridHelper.jjn(
				true, true, true, false, false
			);
		}

		// Menu choices made through gridHelper come back to OnGridMenuItemClicked.
		gridHelper.jjn(new GridHelper.RefreshHandler(OnGridMenuItemClicked));

		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292819468), StringResolver.sen(-1292883430), StringResolver.sen(-1292883430), 80, false, String.Empty, true, 0);
		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292804601), StringResolver.sen(-1292812728), StringResolver.sen(-1292812728), 50, false, String.Empty, true, 1);
		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292819461), StringResolver.sen(-1292793560), StringResolver.sen(-1292793560), 150, false, String.Empty, true, 1);
		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292670942), StringResolver.sen(-1292670610), StringResolver.sen(-1292670610), 150, false, String.Empty, true, 1);
		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292670921), StringResolver.sen(-1292670605), StringResolver.sen(-1292670605), 80, false, String.Empty, true, 1);
		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292726426), StringResolver.sen(-1292717655), StringResolver.sen(-1292717655), 80, false, String.Empty, true, 1);
		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292723264), StringResolver.sen(-1292723243), StringResolver.sen(-1292723243), 80, false, String.Empty, true, 1);
		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292717658), StringResolver.sen(-1292717640), StringResolver.sen(-1292717640), 80, false, String.Empty, true, 1);
		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292806311), StringResolver.sen(-1292670551), StringResolver.sen(-1292670551), 80, false, StringResolver.sen(-1292826732), true, 1);
		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292806293), StringResolver.sen(-1292736445), StringResolver.sen(-1292736445), 80, false, String.Empty, true, 1);
		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292670959), StringResolver.sen(-1292670627), StringResolver.sen(-1292670627), 150, false, String.Empty, true, 1);
		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292725119), StringResolver.sen(-1292724898), StringResolver.sen(-1292724898), 80, false, String.Empty, true, 1);
		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292717796), StringResolver.sen(-1292726405), StringResolver.sen(-1292726405), 80, false, String.Empty, true, 1);
		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292717771), StringResolver.sen(-1292714301), StringResolver.sen(-1292714301), 80, false, String.Empty, true, 1);
		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292660096), StringResolver.sen(-1292714286), StringResolver.sen(-1292714286), 80, false, String.Empty, true, 1);
		DataHelper.AddGridColumn(gridView, StringResolver.sen(-1292807592), StringResolver.sen(-1292813625), StringResolver.sen(-1292813625), 150, false, String.Empty, true, 1);

		sortComboBox.Properties.Items.Add(StringResolver.sen(-1292819468));
		sortComboBox.Properties.Items.Add(StringResolver.sen(-1292819461));
		sortComboBox.Properties.Items.Add(StringResolver.sen(-1292670942));
		sortComboBox.Properties.Items.Add(StringResolver.sen(-1292670921));
		sortComboBox.Properties.Items.Add(StringResolver.sen(-1292726426));
		sortComboBox.Properties.Items.Add(StringResolver.sen(-1292723264));
		sortComboBox.Properties.Items.Add(StringResolver.sen(-1292717658));
		sortComboBox.Properties.Items.Add(StringResolver.sen(-1292806311));
		sortComboBox.Properties.Items.Add(StringResolver.sen(-1292806293));
		sortComboBox.Properties.Items.Add(StringResolver.sen(-1292670959));
		sortComboBox.Properties.Items.Add(StringResolver.sen(-1292725119));
		sortComboBox.Properties.Items.Add(StringResolver.sen(-1292807592));
		
		// Selects the first caption so that GetSortColumn has a match on the first refresh.
		sortComboBox.EditValue = StringResolver.sen(-1292819468);
	}
	
	/// <summary>
	/// Opens gridHelper's context menu on right-click, except in selection mode or mode aig. The
	/// grid's own popup menu is suppressed in OnGridPopupMenuShowing.
	/// </summary>
	private void OnGridMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		if (isSelectionMode)
		{
			return;
		}

		if ((AppSettings.CurrentAccessMode != AppSettings.AccessMode.aig) && (e.Button == System.Windows.Forms.MouseButtons.Right))
		{
			gridHelper.jjn(gridControl, e.Location, Control.MousePosition);
		}
	}

	/// <summary>
	/// Dispatches on the menu item's text. Two different item texts both lead to OnEditClick. The
	/// handlers are called with null arguments, and none of them reads those arguments.
	/// </summary>
	private void OnGridMenuItemClicked(object sender, Object item)
	{
		if (item.ToString().Equals(StringResolver.sen(-1292807187)))
		{
			OnAddClick(null, null);
		}
		else if (item.ToString().Equals(StringResolver.sen(-1292807181)))
		{
			OnEditClick(null, null);
		}
		else if (item.ToString().Equals(StringResolver.sen(-1292807290)))
		{
			OnDeleteClick(null, null);
		}
		else if (item.ToString().Equals(StringResolver.sen(-1292632527)))
		{
			OnEditClick(null, null);
		}
	}
		
	/// <summary>
	/// Does nothing until OnFormLoad has set isLoaded. A positive return from either Fill call ends
	/// the refresh early. For the count query this happens before any label or button changes. For
	/// the data query it happens after the paging controls and labels are updated but before the
	/// grid is rebound.
	/// </summary>
	public void RefreshGrid()
	{
		if (!isLoaded)
		{
			return;
		}

		String dataSql = String.Empty;
		Int64 totalPages, recordCount;
		
		String countSql = String.Empty;
		DataTable table;
		int selectedRow;

		String tableName = StringResolver.sen(-1292881249);

		recordCount = 0L;
		totalPages = 0L;

		countQuery = new DataAccess(AppContext.CurrentUser);

		// Load Jumlah Record
		dataQuery = new DataAccess(AppContext.CurrentUser);
		
		dataSql = StringResolver.sen(-1292721394);
		
		countSql = StringResolver.sen(-1292714475);
		
		// The same suffix goes on both statements, so the count and the page of rows are filtered
		// identically.
		dataSql += StringResolver.sen(-1292708027);
		countSql += StringResolver.sen(-1292708027);
		
		countQuery.SetQuery(countSql);

		countQuery.AddParameter(StringResolver.sen(-1292727336), typeFilter);

		// Twelve parameters, each holding the search text wrapped on both sides by the same
		// string. The identical list is repeated for the data query at 406–419, and the two lists
		// must change together.
		countQuery.AddParameter(StringResolver.sen(-1292632825), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		countQuery.AddParameter(StringResolver.sen(-1292720056), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		countQuery.AddParameter(StringResolver.sen(-1292708712), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		countQuery.AddParameter(StringResolver.sen(-1292728602), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		countQuery.AddParameter(StringResolver.sen(-1292708694), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		countQuery.AddParameter(StringResolver.sen(-1292708678), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		countQuery.AddParameter(StringResolver.sen(-1292708788), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		countQuery.AddParameter(StringResolver.sen(-1292708769), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		countQuery.AddParameter(StringResolver.sen(-1292708754), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		countQuery.AddParameter(StringResolver.sen(-1292708747), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		countQuery.AddParameter(StringResolver.sen(-1292708857), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		countQuery.AddParameter(StringResolver.sen(-1292751920), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		
		table = null;
		if (countQuery.Fill(tableName, ref table, true) > 0)
		{
			return;
		}
		
		// An empty result leaves recordCount at 0, which gives zero pages.
		if (table.Rows.Count > 0)
		{
			recordCount = Convert.ToInt64(table.Rows[0][StringResolver.sen(-1292790349)]);
		}
		
		countQuery = null;
				
		// Rounds the page count up. With PageSize 50, 100 records give 2 pages and 120 records
		// give 120 / 50 + 1 = 3.
		if (recordCount % AppSettings.PageSize == 0)
		{
			totalPages = recordCount / AppSettings.PageSize;
		}
		else
		{
			totalPages = recordCount / AppSettings.PageSize + 1;
		}

		pageCount = totalPages;
		// Keeps the index in range after the result set shrinks. On page index 3 of 5, a search
		// leaving 2 pages gives 3 + 1 > 2, so the index becomes 0. With zero pages it also becomes
		// 0.
		if ((currentPage + 1) > totalPages)
		{
			currentPage = 0;
		}

		// With 0 or 1 pages both paging buttons are off. On the first page only next is enabled,
		// on the last page only previous, and in between both.
		if ((totalPages == 1) || (totalPages == 0))
		{
			previousButton.Enabled = false;
			nextButton.Enabled = false;
		}
		else if ((currentPage + 1) == 1)
		{
			previousButton.Enabled = false;
			nextButton.Enabled = true;
		}
		else if ((currentPage + 1) == pageCount)
		{
			previousButton.Enabled = true;
			nextButton.Enabled = false;
		}
		else
		{
			previousButton.Enabled = true;
			nextButton.Enabled = true;
		}
		
		if (totalPages == 0)
		{
			pageLabel.Text = StringResolver.sen(-1292815795);
		}
		else
		{
			pageLabel.Text = StringResolver.sen(-1292790457) + (currentPage + 1).ToString() + StringResolver.sen(-1292790454) + totalPages.ToString();
		}
		
		if (recordCount > 0)
		{
			recordCountLabel.Text = StringResolver.sen(-1292790448) + recordCount.ToString() + StringResolver.sen(-1292822648);
		}
		else
		{
			recordCountLabel.Text = StringResolver.sen(-1292790401);
		}

		// Load Data
		if (ascendingButton.Checked)
		{
			// Appends the ordering clause from the combo's current caption and the
			// ascending/descending toggle.
			dataSql = dataSql + StringResolver.sen(-1292790504) + GetSortColumn(sortComboBox.Text) + StringResolver.sen(-1292790487);
		}
		else
		{
			dataSql = dataSql + StringResolver.sen(-1292790504) + GetSortColumn(sortComboBox.Text) + StringResolver.sen(-1292790467);
		}

		// Requests one page: PageSize rows starting at currentPage × PageSize. Page index 2 with
		// PageSize 50 starts at row 100.
		dataSql = dataSql + StringResolver.sen(-1292791090) + AppSettings.PageSize.ToString() + StringResolver.sen(-1292791085) + (currentPage * AppSettings.PageSize).ToString() + StringResolver.sen(-1292827653);


		dataQuery.SetQuery(dataSql);

		dataQuery.AddParameter(StringResolver.sen(-1292727336), typeFilter);

		dataQuery.AddParameter(StringResolver.sen(-1292632825), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		dataQuery.AddParameter(StringResolver.sen(-1292720056), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		dataQuery.AddParameter(StringResolver.sen(-1292708712), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		dataQuery.AddParameter(StringResolver.sen(-1292728602), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		dataQuery.AddParameter(StringResolver.sen(-1292708694), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		dataQuery.AddParameter(StringResolver.sen(-1292708678), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		dataQuery.AddParameter(StringResolver.sen(-1292708788), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		dataQuery.AddParameter(StringResolver.sen(-1292708769), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		dataQuery.AddParameter(StringResolver.sen(-1292708754), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		dataQuery.AddParameter(StringResolver.sen(-1292708747), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		dataQuery.AddParameter(StringResolver.sen(-1292708857), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		dataQuery.AddParameter(StringResolver.sen(-1292751920), StringResolver.sen(-1292790289) + searchTextEdit.Text + StringResolver.sen(-1292790289));
		
		table = null;
		if (dataQuery.Fill(tableName, ref table, true) > 0)
		{
			return;
		}
		
		// Remembers the first selected row handle before rebinding. With nothing selected,
		// indexing the empty array throws and the handle stays -1.
		selectedRow = -1;
		try 
		{
			selectedRow = gridView.GetSelectedRows()[0];
		} 
		catch (Exception) {}

		// Multi-row selection is what lets OnDeleteClick remove several records at once.
		gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
		gridView.OptionsSelection.MultiSelect = true;

		gridControl.DataSource = table;

		// Restores the selection by position, not by record. After a re-sort or a new page, the
		// same row number is reselected even if it holds a different record.
		gridView.ClearSelection();
        gridView.SelectRow(selectedRow);
		gridView.FocusedRowHandle = selectedRow;
	
		dataQuery = null;
		gridControl.Focus();
	}
	
	/// <summary>
	/// Must be used instead of ShowDialog for picking, because the mode has to be set before Load
	/// runs. It blocks until the form closes, then returns dialogResultCode.
	/// </summary>
	public int ShowSelectionDialog()
	{
		isSelectionMode = true;
		selectButton.Visible = true;
		
		editButton.Visible = false;
		deleteButton.Visible = false;

		hintLabel.Visible = true;
		paymentButton.Visible = false;

		base.ShowDialog();
		return dialogResultCode;		
	}
	
	/// <summary>
	/// Stretches the search box to leave 120 px at the right, then places the two buttons after it
	/// with 5 px gaps. At a width of 800 and a left edge of 114, the box is 566 wide. Any exception
	/// during this layout is ignored.
	/// </summary>
	private void OnFormResize(object sender, System.EventArgs e)
	{
		try
		{
			searchTextEdit.Width = base.Width - searchTextEdit.Left - 120;
			searchButton.Left = searchTextEdit.Left + searchTextEdit.Width + 5;
			refreshButton.Left = searchButton.Left + searchButton.Width + 5;
		}
		catch (Exception)
		{
		}
	}

	private void OnSearchClick(object sender, System.EventArgs e)
	{
		RefreshGrid();
	}

	/// <summary>
	/// Relies on the button being disabled on the first page. RefreshGrid only corrects an index
	/// that is too high.
	/// </summary>
	private void OnPreviousClick(object sender, System.EventArgs e)
	{
		currentPage--;
		RefreshGrid();
	}

	private void OnNextClick(object sender, System.EventArgs e)
	{
		currentPage++;
		RefreshGrid();
	}

	/// <summary>
	/// Also reached through Escape, because closeButton is the form's CancelButton, and through
	/// Ctrl+End in HandleShortcutKey.
	/// </summary>
	private void OnCloseClick(object sender, System.EventArgs e)
	{
		dialogResultCode = 2;
		selectedValue = String.Empty;
		
		base.Close();
	}

	private void OnRefreshClick(object sender, System.EventArgs e)
	{
		// Clears the search so the refresh shows all rows matching typeFilter.
		searchTextEdit.Text = String.Empty;
		RefreshGrid();
	}

	private void OnFilterChanged(object sender, System.EventArgs e)
	{
		RefreshGrid();
	}

	private void OnSortColumnChanged(object sender, System.EventArgs e)
	{
		RefreshGrid();
	}

	/// <summary>
	/// Requires permission level b through aop, which also supplies the approver name. In selection
	/// mode, the code returned by ynn is put into the search box and the grid is refreshed, which
	/// narrows the list to that code. Otherwise, a true result from DataHelper.ajtk means the new
	/// form is not shown.
	/// </summary>
	private void OnAddClick(object sender, System.EventArgs e)
	{
		string approver;
		if (!accessChecker.aop(StringResolver.sen(-1292708266), AccessChecker.AccessLevel.b, true, out approver))
		{
			return;
		}
				
		DetailForm5 detailForm = new DetailForm5();
		detailForm.yll = approver;
		
		if (isSelectionMode)
		{
			string newCode = detailForm.ynn();
			searchTextEdit.Text = newCode;
			gridControl.Focus();

			RefreshGrid();
		}
		else
		{
			if (DataHelper.ajtk(detailForm, base.MdiParent, false, true))
			{
				detailForm = null;
				return;
			}
						
			detailForm.MdiParent = base.MdiParent;
			detailForm.Show();
		}
	}

	/// <summary>
	/// Opens the first selected record in a DetailForm5 built from its code column.
	/// </summary>
	private void OnEditClick(object sender, System.EventArgs e)
	{
		String approver = String.Empty;
		// When AppSettings.FreeEdit is set, the permission prompt is skipped and the approver stays
		// empty. The detail form then gets no approver name.
		if (!AppSettings.FreeEdit)
		{
			if (!accessChecker.aop(StringResolver.sen(-1292708266), AccessChecker.AccessLevel.c, true, out approver))
			{
				return;
			}
		}
				
		int rowHandle = -1;
		String code = String.Empty;

		try
		{
			// With no selected row, indexing throws and the catch shows a message instead of
			// opening a form.
			rowHandle = gridView.GetSelectedRows()[0];
			code = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292883430)).ToString();
		}
		catch (Exception)
		{
			MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
				
		DetailForm5 detailForm = new DetailForm5(code);
		detailForm.yll = approver;
		
		// A true result means the form for this code is not shown.
		if (DataHelper.IsAlreadyOpen(detailForm, base.MdiParent, false, true, code))
		{
			detailForm = null;
			return;
		}
		
		detailForm.MdiParent = base.MdiParent;
		detailForm.Show();
	}

	/// <summary>
	/// Requires permission level d. It checks for a selection and asks for confirmation before
	/// deleting anything.
	/// </summary>
	private void OnDeleteClick(object sender, System.EventArgs e)
	{
		String code;
		int deletedCount;
		
		String approver;
		if (!accessChecker.aop(StringResolver.sen(-1292708266), AccessChecker.AccessLevel.d, true, out approver))
		{
			return;
		}
		
		code = String.Empty;
		deletedCount = 0;
		
		if (gridView.GetSelectedRows().Length == 0)
		{
			MessageBox.Show(StringResolver.sen(-1292632852), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);			
			return;
		}
		
		if (MessageBox.Show(String.Format(StringResolver.sen(-1292708856), code), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
		{
			return;
		}
		
		// Deletes the selected rows one at a time through DeleteRecord. A failure on one row is
		// reported there and the loop continues. deletedCount counts rows attempted, not rows
		// removed. The grid is refreshed only after the loop, so the row handles stay valid while
		// it runs.
		foreach (int rowHandle in gridView.GetSelectedRows())
		{
			deletedCount++;
			
			code = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292883430)).ToString();

			DeleteRecord(code, approver);
		}
		
		if (deletedCount == 0)
		{
			MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);			
			return;
		}
		
		RefreshGrid();		
	}

	/// <summary>
	/// Runs a command of kind aju on the same table RefreshGrid reads, restricted to the given code
	/// in the code column. An audit entry carrying the approver is written only when ExecuteCommand
	/// returns 0. A DataAccessException is shown in a dialog, and other exceptions propagate to the
	/// caller.
	/// </summary>
	private void DeleteRecord(String code, String approver)
	{
		String message = String.Empty;

		try
		{
			DataAccess command = new DataAccess(AppContext.CurrentUser);
			command.BeginCommand(DataAccess.CommandKind.aju, StringResolver.sen(-1292881249));

			command.AddWhere(StringResolver.sen(-1292883430), StringResolver.sen(-1292828373), code, String.Empty);

			if (command.ExecuteCommand() == 0)
			{
				AuditLog.Write(
					AuditLog.TelemetryEvent.aox,
					code,
					StringResolver.sen(-1292708413),
					AuditLog.AuditSource.aow,
					AccessChecker.AccessLevel2,
					AppSettings.UserName,
					DataHelper.GetMachineName(),
					AppSettings.BranchCode,
					DateTime.Now,
					AppInfo.ProductName,
					Application.ProductVersion,
					approver
				);
			}
		}
		catch (DataAccessException ex)
		{
			message = String.Format(StringResolver.sen(-1292672866), ex.akvz(), ex.Message);
			DialogLauncher.ShowMessageDialog(StringResolver.sen(-1292672838), message);
		}
	}

	/// <summary>
	/// Keeps exactly one of the two sort buttons checked. Setting the other button raises its own
	/// handler, which finds the pair already consistent and also refreshes the grid.
	/// </summary>
	private void OnAscendingCheckedChanged(object sender, System.EventArgs e)
	{
		if (ascendingButton.Checked)
		{
			descendingButton.Checked = false;
		}
		else
		{
			descendingButton.Checked = true;
		}

		RefreshGrid();
	}

	private void OnDescendingCheckedChanged(object sender, System.EventArgs e)
	{
		if (descendingButton.Checked)
		{
			ascendingButton.Checked = false;
		}
		else
		{
			ascendingButton.Checked = true;
		}

		RefreshGrid();
	}

	/// <summary>
	/// Falls back to the first row when nothing is selected but the bound table has rows. With no
	/// rows it shows a message and leaves the form open.
	/// </summary>
	private void OnSelectClick(object sender, System.EventArgs e)
	{
		int rowHandle = -1;
		String code = String.Empty;
		
		DataTable table = (DataTable)gridControl.DataSource;

		try
		{
			rowHandle = gridView.GetSelectedRows()[0];
			code = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292883430)).ToString();
		}
		catch (Exception)
		{
			if (!table.Rows.Count.Equals(0))
			{
				rowHandle = 0;
				code = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292883430)).ToString();
			}
			else
			{
				MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);			
				return;
			}
		}

		// These values become the results of ShowSelectionDialog and GetSelectedValue.
		dialogResultCode = 1;
		selectedValue = code;
		
		base.Close();
	}
	
	private void OnSearchKeyDown(object sender, KeyEventArgs e)
	{
		// Enter runs the search. MoveFocus is then called for every key, including Enter.
		if (e.KeyCode == Keys.Return)
		{
			RefreshGrid();
		}

		DataHelper.MoveFocus(e.KeyCode, searchTextEdit, gridControl);
	}

	private void OnGridKeyDown(object sender, KeyEventArgs e)
	{
		// In the pick dialog, Enter on the grid selects just as the select button does.
		if (isSelectionMode && e.KeyCode == Keys.Return)
		{
			OnSelectClick(null, null);
			return;			
		}
		
		int rowHandle = -1;
		try 
		{
			rowHandle = gridView.GetSelectedRows()[0];
			// When the first row is selected, or when nothing is selected and indexing throws, the
			// key is passed to DataHelper.ajtl together with the search box.
			if (rowHandle.Equals(0))
			{
				DataHelper.ajtl(e.KeyCode, searchTextEdit);
			}
		} 
		catch (Exception) 
		{
			DataHelper.ajtl(e.KeyCode, searchTextEdit);
		}
	}
	
	private void OnGridEnter(object sender, System.EventArgs e)
	{
		hintLabel.Text = Messages.vay;
	}
	
	private void OnSearchEnter(object sender, System.EventArgs e)
	{
		hintLabel.Text = Messages.vaw;
	}
	
	private void OnSortComboEnter(object sender, System.EventArgs e)
	{
		hintLabel.Text = Messages.vax;
	}

	private void OnSortComboKeyDown(object sender, KeyEventArgs e)
	{
		if (e.Control)
		{
			DataHelper.MoveFocus(e.KeyCode, searchTextEdit, gridControl);
		}
	}
	
	private void OnSelectEnter(object sender, System.EventArgs e)
	{
		hintLabel.Text = Messages.vax;
	}

	private void OnCloseEnter(object sender, System.EventArgs e)
	{
		hintLabel.Text = Messages.vax;
	}
	
	private void OnSelectKeyDown(object sender, KeyEventArgs e)
	{
		if (e.Control)
		{
			DataHelper.MoveFocus(e.KeyCode, gridControl, closeButton);
		}
	}	
	
	private void OnCloseKeyDown(object sender, KeyEventArgs e)
	{
		if (e.Control)
		{
			DataHelper.MoveFocus(e.KeyCode, selectButton, searchTextEdit);
		}
	}
	
	private void OnAddKeyDown(object sender, KeyEventArgs e)
	{
		if (e.Control)
		{
			DataHelper.MoveFocus(e.KeyCode, gridControl, selectButton);
		}
	}
	
	private void OnAddEnter(object sender, System.EventArgs e)
	{
		hintLabel.Text = Messages.vax;
	}

	private void OnGridDoubleClick(object sender, System.EventArgs e)
	{
		if (isSelectionMode)
		{
			OnSelectClick(null, null);
			return;
		}
	}

	private void OnPaymentClick(object sender, System.EventArgs e)
	{
		if (!accessChecker.aop(StringResolver.sen(-1292714995), AccessChecker.AccessLevel.a, true))
		{
			return;
		}

		PaymentForm paymentForm = new PaymentForm();
		if (DataHelper.ajtk(paymentForm, base.MdiParent))
		{
			paymentForm = null;
			return;
		}

		paymentForm.MdiParent = base.MdiParent;
		paymentForm.Show();
	}

	/// <summary>
	/// The form has KeyPreview set, so these shortcuts are seen before the focused control handles
	/// the key.
	/// </summary>
	private void OnFormKeyDown(object sender, KeyEventArgs e)
	{
		bool handled = true;
		HandleShortcutKey(e.KeyCode, e.Control, ref handled);

		if (!handled)
		{
			e.Handled = handled;
		}
	}
	
	/// <summary>
	/// F5 focuses the search box. F6 focuses the grid and selects its focused row. F9, F11 and F12
	/// run add, edit and delete only while the matching button is visible, so they follow the
	/// access-mode and selection-mode rules. Ctrl+End closes the form. F7, F8 and F10 do nothing.
	/// </summary>
	private void HandleShortcutKey(Keys key, bool control, ref bool handled)
	{	
		handled = true;		
		switch (key)
		{
			case Keys.F5:
				{
					searchTextEdit.Focus();
					break;
				}
				
			case Keys.F6:
				{
					gridControl.Focus();
					int rowIndex = gridView.GetFocusedDataSourceRowIndex();
					gridView.SelectRow(rowIndex);
					gridView.FocusedRowHandle = rowIndex;
					break;
				}

			case Keys.F9:
				{
					if (addButton.Visible)
					{
						OnAddClick(null, null);
						return;
					}

					handled = true;
					break;
				}

			case Keys.F11:
				{
					if (editButton.Visible)
					{
						OnEditClick(null, null);
						return;
					}

					handled = true;
					break;
				}

			case Keys.F12:
				{
					if (deleteButton.Visible)
					{
						OnDeleteClick(null, null);
						return;
					}

					handled = true;
					break;
				}

			case Keys.End:
				{
					if (control)
					{
						OnCloseClick(null, null);
						return;
					}

					handled = true;
					break;
				}

			case Keys.F7:
				{					
					break;
				}

			case Keys.F8:
				{					
					break;
				}

			case Keys.F10:
				{					
					break;
				}

			default :
				{				
					handled = true;

					break;
				}
		}
	}	
	
	/// <summary>
	/// Sets the shared status text while the form is open. OnFormClosing clears it again.
	/// </summary>
	private void OnFormShown(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vbb);
	}
	
	private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
		DataHelper.SetStatus(String.Empty);
	}

	/// <summary>
	/// Blocks the grid's built-in popup so that only gridHelper's menu, opened in OnGridMouseUp,
	/// appears.
	/// </summary>
	private void OnGridPopupMenuShowing(Object sender, PopupMenuShowingEventArgs e)
	{
		e.Allow = false;
		return;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the layout and wires every handler above. The filter panel is docked at the top and
	/// the paging and action bar at the bottom, and the grid fills the rest. The hint label starts
	/// hidden until ShowSelectionDialog shows it.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordPickerForm));
		this.editButton = new DevExpress.XtraEditors.SimpleButton();
		this.filterPanel = new DevExpress.XtraEditors.PanelControl();
		this.descendingButton = new DevExpress.XtraEditors.CheckButton();
		this.ascendingButton = new DevExpress.XtraEditors.CheckButton();
		this.sortComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
		this.sortLabel = new System.Windows.Forms.Label();
		this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
		this.searchButton = new DevExpress.XtraEditors.SimpleButton();
		this.recordCountLabel = new System.Windows.Forms.Label();
		this.searchTextEdit = new DevExpress.XtraEditors.TextEdit();
		this.searchLabel = new System.Windows.Forms.Label();
		this.pageLabel = new System.Windows.Forms.Label();
		this.gridControl = new DevExpress.XtraGrid.GridControl();
		this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
		this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
		this.paymentButton = new DevExpress.XtraEditors.SimpleButton();
		this.dialogButtonPanel = new System.Windows.Forms.Panel();
		this.selectButton = new DevExpress.XtraEditors.SimpleButton();
		this.closeButton = new DevExpress.XtraEditors.SimpleButton();
		this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
		this.addButton = new DevExpress.XtraEditors.SimpleButton();
		this.nextButton = new DevExpress.XtraEditors.SimpleButton();
		this.previousButton = new DevExpress.XtraEditors.SimpleButton();
		this.hintLabel = new DevExpress.XtraEditors.LabelControl();
		this.contentPanel = new DevExpress.XtraEditors.PanelControl();
		this.mainPanel = new DevExpress.XtraEditors.PanelControl();
		((System.ComponentModel.ISupportInitialize)(this.filterPanel)).BeginInit();
		this.filterPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.sortComboBox.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.searchTextEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
		this.bottomPanel.SuspendLayout();
		this.dialogButtonPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.contentPanel)).BeginInit();
		this.contentPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
		this.mainPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// editButton
		// 
		this.editButton.Image = iResLib.Properties.Resources.edit_16;
		this.editButton.Location = new System.Drawing.Point(258, 6);
		this.editButton.Name = StringResolver.sen(-1292804374);
		this.editButton.Size = new System.Drawing.Size(84, 24);
		this.editButton.TabIndex = 3;
		this.editButton.Text = StringResolver.sen(-1292791155);
		this.editButton.Click += new System.EventHandler(this.OnEditClick);
		// 
		// filterPanel
		// 
		this.filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.filterPanel.Controls.Add(this.descendingButton);
		this.filterPanel.Controls.Add(this.ascendingButton);
		this.filterPanel.Controls.Add(this.sortComboBox);
		this.filterPanel.Controls.Add(this.sortLabel);
		this.filterPanel.Controls.Add(this.refreshButton);
		this.filterPanel.Controls.Add(this.searchButton);
		this.filterPanel.Controls.Add(this.recordCountLabel);
		this.filterPanel.Controls.Add(this.searchTextEdit);
		this.filterPanel.Controls.Add(this.searchLabel);
		this.filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.filterPanel.Location = new System.Drawing.Point(0, 0);
		this.filterPanel.Name = StringResolver.sen(-1292816659);
		this.filterPanel.Size = new System.Drawing.Size(763, 68);
		this.filterPanel.TabIndex = 0;
		// 
		// descendingButton
		// 
		this.descendingButton.Image = iResLib.Properties.Resources.SORT_DESC3;
		this.descendingButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
		this.descendingButton.Location = new System.Drawing.Point(295, 36);
		this.descendingButton.Name = StringResolver.sen(-1292791251);
		this.descendingButton.Size = new System.Drawing.Size(27, 25);
		this.descendingButton.TabIndex = 5;
		this.descendingButton.CheckedChanged += new System.EventHandler(this.OnDescendingCheckedChanged);
		// 
		// ascendingButton
		// 
		this.ascendingButton.Image = iResLib.Properties.Resources.SORT_ASC3;
		this.ascendingButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
		this.ascendingButton.Location = new System.Drawing.Point(268, 36);
		this.ascendingButton.Name = StringResolver.sen(-1292790828);
		this.ascendingButton.Size = new System.Drawing.Size(27, 25);
		this.ascendingButton.TabIndex = 4;
		this.ascendingButton.CheckedChanged += new System.EventHandler(this.OnAscendingCheckedChanged);
		// 
		// sortComboBox
		// 
		this.sortComboBox.Location = new System.Drawing.Point(114, 38);
		this.sortComboBox.Name = StringResolver.sen(-1292790812);
		this.sortComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.sortComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
		this.sortComboBox.Size = new System.Drawing.Size(150, 20);
		this.sortComboBox.TabIndex = 3;
		this.sortComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSortColumnChanged);
		this.sortComboBox.Enter += new System.EventHandler(this.OnSortComboEnter);
		this.sortComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSortComboKeyDown);
		// 
		// sortLabel
		// 
		this.sortLabel.Location = new System.Drawing.Point(12, 38);
		this.sortLabel.Name = StringResolver.sen(-1292799915);
		this.sortLabel.Size = new System.Drawing.Size(96, 18);
		this.sortLabel.TabIndex = 11;
		this.sortLabel.Text = StringResolver.sen(-1292790808);
		this.sortLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// refreshButton
		// 
		this.refreshButton.Image = iResLib.Properties.Resources.refresh_16;
		this.refreshButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
		this.refreshButton.Location = new System.Drawing.Point(693, 10);
		this.refreshButton.Name = StringResolver.sen(-1292790883);
		this.refreshButton.Size = new System.Drawing.Size(42, 24);
		this.refreshButton.TabIndex = 2;
		this.refreshButton.Click += new System.EventHandler(this.OnRefreshClick);
		// 
		// searchButton
		// 
		this.searchButton.Image = iResLib.Properties.Resources.magnifier;
		this.searchButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
		this.searchButton.Location = new System.Drawing.Point(648, 10);
		this.searchButton.Name = StringResolver.sen(-1292790970);
		this.searchButton.Size = new System.Drawing.Size(42, 24);
		this.searchButton.TabIndex = 1;
		this.searchButton.Click += new System.EventHandler(this.OnSearchClick);
		// 
		// recordCountLabel
		// 
		this.recordCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.recordCountLabel.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.recordCountLabel.Location = new System.Drawing.Point(424, 43);
		this.recordCountLabel.Name = StringResolver.sen(-1292790968);
		this.recordCountLabel.Size = new System.Drawing.Size(324, 18);
		this.recordCountLabel.TabIndex = 8;
		this.recordCountLabel.Text = StringResolver.sen(-1292790401);
		this.recordCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// searchTextEdit
		// 
		this.searchTextEdit.Location = new System.Drawing.Point(114, 12);
		this.searchTextEdit.Name = StringResolver.sen(-1292790948);
		this.searchTextEdit.Size = new System.Drawing.Size(530, 20);
		this.searchTextEdit.TabIndex = 0;
		this.searchTextEdit.Enter += new System.EventHandler(this.OnSearchEnter);
		this.searchTextEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSearchKeyDown);
		// 
		// searchLabel
		// 
		this.searchLabel.Location = new System.Drawing.Point(12, 12);
		this.searchLabel.Name = StringResolver.sen(-1292809344);
		this.searchLabel.Size = new System.Drawing.Size(96, 18);
		this.searchLabel.TabIndex = 0;
		this.searchLabel.Text = StringResolver.sen(-1292790931);
		this.searchLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// pageLabel
		// 
		this.pageLabel.Location = new System.Drawing.Point(39, 10);
		this.pageLabel.Name = StringResolver.sen(-1292790920);
		this.pageLabel.Size = new System.Drawing.Size(72, 18);
		this.pageLabel.TabIndex = 11;
		this.pageLabel.Text = StringResolver.sen(-1292791032);
		this.pageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// gridControl
		// 
		this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.gridControl.Location = new System.Drawing.Point(0, 0);
		this.gridControl.MainView = this.gridView;
		this.gridControl.Name = StringResolver.sen(-1292807545);
		this.gridControl.Size = new System.Drawing.Size(763, 369);
		this.gridControl.TabIndex = 0;
		this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView});
		this.gridControl.DoubleClick += new System.EventHandler(this.OnGridDoubleClick);
		this.gridControl.Enter += new System.EventHandler(this.OnGridEnter);
		this.gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
		// 
		// gridView
		// 
		this.gridView.GridControl = this.gridControl;
		this.gridView.Name = StringResolver.sen(-1292807544);
		this.gridView.OptionsView.ColumnAutoWidth = false;
		this.gridView.OptionsView.ShowGroupPanel = false;
		this.gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.OnGridPopupMenuShowing);
		this.gridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseUp);
		// 
		// bottomPanel
		// 
		this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.bottomPanel.Controls.Add(this.paymentButton);
		this.bottomPanel.Controls.Add(this.pageLabel);
		this.bottomPanel.Controls.Add(this.editButton);
		this.bottomPanel.Controls.Add(this.dialogButtonPanel);
		this.bottomPanel.Controls.Add(this.deleteButton);
		this.bottomPanel.Controls.Add(this.addButton);
		this.bottomPanel.Controls.Add(this.nextButton);
		this.bottomPanel.Controls.Add(this.previousButton);
		this.bottomPanel.Controls.Add(this.hintLabel);
		this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.bottomPanel.Location = new System.Drawing.Point(0, 369);
		this.bottomPanel.Name = StringResolver.sen(-1292806814);
		this.bottomPanel.Size = new System.Drawing.Size(763, 36);
		this.bottomPanel.TabIndex = 1;
		// 
		// paymentButton
		// 
		this.paymentButton.Image = iResLib.Properties.Resources.coin_16;
		this.paymentButton.Location = new System.Drawing.Point(437, 6);
		this.paymentButton.Name = StringResolver.sen(-1292714555);
		this.paymentButton.Size = new System.Drawing.Size(84, 24);
		this.paymentButton.TabIndex = 15;
		this.paymentButton.Text = StringResolver.sen(-1292818044);
		this.paymentButton.Click += new System.EventHandler(this.OnPaymentClick);
		// 
		// dialogButtonPanel
		// 
		this.dialogButtonPanel.Controls.Add(this.selectButton);
		this.dialogButtonPanel.Controls.Add(this.closeButton);
		this.dialogButtonPanel.Dock = System.Windows.Forms.DockStyle.Right;
		this.dialogButtonPanel.Location = new System.Drawing.Point(577, 0);
		this.dialogButtonPanel.Name = StringResolver.sen(-1292797280);
		this.dialogButtonPanel.Size = new System.Drawing.Size(186, 36);
		this.dialogButtonPanel.TabIndex = 5;
		// 
		// selectButton
		// 
		this.selectButton.Image = iResLib.Properties.Resources.check_16;
		this.selectButton.Location = new System.Drawing.Point(6, 6);
		this.selectButton.Name = StringResolver.sen(-1292791569);
		this.selectButton.Size = new System.Drawing.Size(84, 24);
		this.selectButton.TabIndex = 0;
		this.selectButton.Text = StringResolver.sen(-1292659387);
		this.selectButton.Click += new System.EventHandler(this.OnSelectClick);
		this.selectButton.Enter += new System.EventHandler(this.OnSelectEnter);
		this.selectButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSelectKeyDown);
		// 
		// closeButton
		// 
		this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.closeButton.Image = iResLib.Properties.Resources.Tutup_16;
		this.closeButton.Location = new System.Drawing.Point(96, 6);
		this.closeButton.Name = StringResolver.sen(-1292806773);
		this.closeButton.Size = new System.Drawing.Size(84, 24);
		this.closeButton.TabIndex = 1;
		this.closeButton.Text = StringResolver.sen(-1292659370);
		this.closeButton.Click += new System.EventHandler(this.OnCloseClick);
		this.closeButton.Enter += new System.EventHandler(this.OnCloseEnter);
		this.closeButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnCloseKeyDown);
		// 
		// deleteButton
		// 
		this.deleteButton.Image = iResLib.Properties.Resources.delete;
		this.deleteButton.Location = new System.Drawing.Point(348, 6);
		this.deleteButton.Name = StringResolver.sen(-1292824925);
		this.deleteButton.Size = new System.Drawing.Size(84, 24);
		this.deleteButton.TabIndex = 4;
		this.deleteButton.Text = StringResolver.sen(-1292791678);
		this.deleteButton.Click += new System.EventHandler(this.OnDeleteClick);
		// 
		// addButton
		// 
		this.addButton.Image = iResLib.Properties.Resources.@add;
		this.addButton.Location = new System.Drawing.Point(168, 6);
		this.addButton.Name = StringResolver.sen(-1292804456);
		this.addButton.Size = new System.Drawing.Size(84, 24);
		this.addButton.TabIndex = 2;
		this.addButton.Text = StringResolver.sen(-1292791657);
		this.addButton.Click += new System.EventHandler(this.OnAddClick);
		this.addButton.Enter += new System.EventHandler(this.OnAddEnter);
		this.addButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnAddKeyDown);
		// 
		// nextButton
		// 
		this.nextButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292791655))));
		this.nextButton.Location = new System.Drawing.Point(114, 6);
		this.nextButton.Name = StringResolver.sen(-1292791632);
		this.nextButton.Size = new System.Drawing.Size(30, 23);
		this.nextButton.TabIndex = 1;
		this.nextButton.Click += new System.EventHandler(this.OnNextClick);
		// 
		// previousButton
		// 
		this.previousButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292791743))));
		this.previousButton.Location = new System.Drawing.Point(6, 6);
		this.previousButton.Name = StringResolver.sen(-1292791720);
		this.previousButton.Size = new System.Drawing.Size(30, 23);
		this.previousButton.TabIndex = 0;
		this.previousButton.Click += new System.EventHandler(this.OnPreviousClick);
		// 
		// hintLabel
		// 
		this.hintLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.hintLabel.Location = new System.Drawing.Point(254, 12);
		this.hintLabel.Name = StringResolver.sen(-1292659365);
		this.hintLabel.Size = new System.Drawing.Size(363, 13);
		this.hintLabel.TabIndex = 14;
		this.hintLabel.Text = StringResolver.sen(-1292815795);
		this.hintLabel.Visible = false;
		// 
		// contentPanel
		// 
		this.contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.contentPanel.Controls.Add(this.gridControl);
		this.contentPanel.Controls.Add(this.bottomPanel);
		this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.contentPanel.Location = new System.Drawing.Point(0, 68);
		this.contentPanel.Name = StringResolver.sen(-1292791703);
		this.contentPanel.Size = new System.Drawing.Size(763, 405);
		this.contentPanel.TabIndex = 1;
		// 
		// mainPanel
		// 
		this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.mainPanel.Controls.Add(this.contentPanel);
		this.mainPanel.Controls.Add(this.filterPanel);
		this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.mainPanel.Location = new System.Drawing.Point(0, 0);
		this.mainPanel.Name = StringResolver.sen(-1292791803);
		this.mainPanel.Size = new System.Drawing.Size(763, 473);
		this.mainPanel.TabIndex = 0;
		// 
		// RecordPickerForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.closeButton;
		this.ClientSize = new System.Drawing.Size(763, 473);
		this.Controls.Add(this.mainPanel);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.sen(-1292825111))));
		this.KeyPreview = true;
		this.Name = StringResolver.sen(-1292707939);
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = StringResolver.sen(-1292708388);
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
		this.Load += new System.EventHandler(this.OnFormLoad);
		this.Shown += new System.EventHandler(this.OnFormShown);
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFormKeyDown);
		this.Resize += new System.EventHandler(this.OnFormResize);
		((System.ComponentModel.ISupportInitialize)(this.filterPanel)).EndInit();
		this.filterPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.sortComboBox.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.searchTextEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
		this.bottomPanel.ResumeLayout(false);
		this.dialogButtonPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.contentPanel)).EndInit();
		this.contentPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
		this.mainPanel.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
