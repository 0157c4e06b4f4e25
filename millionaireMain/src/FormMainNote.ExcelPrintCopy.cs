/*
 * Runs the note list grid on the main note form. It sorts the grid, moves the cursor between
 * columns on Enter, and shows total, paid and remaining amounts for a row that has a memo. It also
 * opens a calendar or lookup grids depending on the column, and exports, prints or duplicates
 * rows. Most handlers share the dw_list DataWindow and the oleDbConnection1/oleDbCommand1 pair,
 * opening the connection if it is closed and closing it after their queries. The ib_retrieve flag
 * is raised around sorts and loads so the row-focus and item-focus handlers return early instead
 * of reacting. While any of dw_client_mini, dw_notememo_mini or dw_code_mini is visible, row
 * changes in dw_list are cancelled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;

namespace millionaireMain
{
	public partial class FormMainNote : System.Windows.Forms.Form
	{
		#region sortList
		/// <summary>
		/// Sorts dw_list by is_sort in direction is_sortType, with noteNo ascending as tie-breaker,
		/// or by noteNo alone when checkBoxNoSort is checked. Pass ab_setRedraw false when the
		/// caller already manages redraw itself.
		/// </summary>
		private void sortList(bool ab_setRedraw)
		{
			// Raised first so the focus handlers return at once while the sort moves rows, and no
			// row change is cancelled mid-sort.
			ib_retrieve = true;

			if( dw_list.RowCount > 0 ) {
				if(ab_setRedraw)	dw_list.SetRedrawOff();
				
				
				if(checkBoxNoSort.Checked) {
					dw_list.SetSort("noteNo a");
				} else {
					// For example, is_sort "notedate" and is_sortType "d" give "notedate d, noteNo
					// a".
					dw_list.SetSort(is_sort + " " + is_sortType + ", noteNo a");
				}
				dw_list.Sort();

				// Groups are recalculated after sorting because group breaks depend on row order.
				dw_list.CalculateGroups();
				
				if(ab_setRedraw){
					dw_list.SetRedrawOn();
					dw_list.Refresh();
				}
			}

			// Focus always returns to the grid, but a column is set only when rows exist.
			dw_list.Focus();
			if(dw_list.RowCount > 0) {
				dw_list.SetColumn("notedetail");
			}

			ib_retrieve = false;
		}

		#region dw_list_RowFocusChanging
		/// <summary>
		/// Cancels any row change while a lookup grid is open. When ib_enterKey is set, it keeps
		/// the row and steps the cursor along notecompany, notedetail, a_money or b_money, then the
		/// matching _tax column. Each step clears the flag, so the next Enter from a tax column can
		/// leave the row. Otherwise it moves the selection highlight and refreshes the money boxes.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			// Sorts and loads raise ib_retrieve, so their row moves pass through without being
			// cancelled.
			if(ib_retrieve)	return;
			if(dw_notememo_mini.Visible
				|| dw_code_mini.Visible
				|| dw_client_mini.Visible) {
				e.Cancel = true;
				return;
			}

			// Commits the pending edit so the column name and values read below match what was
			// typed.
			dw_list.AcceptText();
			if(dw_list.GetColumnName() == "notecompany" && ib_enterKey) {
				dw_list.Focus();
				dw_list.SetColumn("notedetail");
				ib_enterKey = false;
				e.Cancel = true;				
				return;
			} else if(dw_list.GetColumnName() == "notedetail" && ib_enterKey) {
				dw_list.Focus();
				// A codetype of "1" goes to a_money; any other value goes to b_money.
				if( dw_list.GetItemString(dw_list.CurrentRow, "codetype") == "1" ) {
					dw_list.SetColumn("a_money");				
				} else {
					dw_list.SetColumn("b_money");				
				}
				ib_enterKey = false;
				e.Cancel = true;				
				return;
			} else if(dw_list.GetColumnName().EndsWith("_money") && ib_enterKey) {
				// For example, "b_money" becomes "b_tax".
				string ls_temp = dw_list.GetColumnName();
				ls_temp = ls_temp.Replace("_money", "_tax");
				dw_list.Focus();
				dw_list.SetColumn(ls_temp);
				ib_enterKey = false;
				e.Cancel = true;				
				return;
			}

			// DataWindow rows are 1-based, so the loop runs from 1 to RowCount and clears every
			// highlight before the new row is marked.
			for(int i = 1; i < dw_list.RowCount +1; i++){
				dw_list.SelectRow(i, false);	
			}
			if(dw_list.RowCount > 0
				&& e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount + 1) {
				dw_list.SelectRow(e.CurrentRowNumber, false);
			}
			// A new row number of 0 or less highlights nothing.
			if(e.NewRowNumber > 0) {
				dw_list.SelectRow(e.NewRowNumber, true);
			}
			
			MemoCheck(e.NewRowNumber); 
		}
		#endregion

		/// <summary>
		/// Fills the three money boxes for row li_rownum; a row number of 0 or less leaves them
		/// unchanged. Only a row with a non-blank notememo queries the database; otherwise the
		/// boxes are cleared. The codeManager codeType for the row's codeid chooses which money
		/// column to read. The noteData row with the same noteNo then supplies paidMoney and that
		/// column.
		/// </summary>
		private void MemoCheck(int li_rownum) {
			if(li_rownum > 0) {
				string memoCheck;
				// The ?? "" makes a null memo count as blank.
				memoCheck = (dw_list.GetItemString( li_rownum, "notememo") ?? "").Trim();
				if( memoCheck != "") {
					if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) {
                        this.oleDbConnection1.Open();
					}
					
					string ls_sql = " select ";
					ls_sql += "		codeType ";
					ls_sql += "	from ";
					ls_sql += "		codeManager ";
					ls_sql += " where ";
					ls_sql += "		codeid = ?";
					
					this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
					this.oleDbCommand1.Parameters.AddWithValue("@codeid", dw_list.GetItemString(li_rownum, "codeid") ?? "");
					// ExecuteScalar returns null when no code matches, which gives an empty code type.
					string ls_codeType = Convert.ToString(this.oleDbCommand1.ExecuteScalar());
					this.oleDbCommand1.Dispose();
					
					// The connection is closed after the first query and reopened for the second,
					// and both exits below close it again.
					this.oleDbConnection1.Close();
					
					if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) {
                        this.oleDbConnection1.Open();
					}

					string ls_col = "";
					// Code types 1, 2 and 3 map to the a, b and c money columns. Any other type
					// leaves ls_col empty, and the three boxes are cleared.
					if( ls_codeType == "1" ) {
						ls_col = "a_money";
					} else if( ls_codeType == "2" ) {
						ls_col = "b_money";
					} else if( ls_codeType == "3" ) {
						ls_col = "c_money";
					}
					if( ls_col == "" ) {
						this.oleDbConnection1.Close();
						textBoxTotal.Text = "";
						textBoxPaidMoney.Text = "";
						textBoxRemaindMoney.Text = "";
						return;
					}
					
					// The column name comes only from the three fixed values above, giving for
					// example "select paidMoney, b_money from noteData where noteNo = 42".
					ls_sql = "select paidMoney, ";
					ls_sql += ls_col;
					ls_sql += " from noteData where noteNo = ";
					ls_sql += dw_list.GetItemDouble( li_rownum, "noteno").ToString();
					
					this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);					
					OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();

					// If no noteData row matches, all three stay 0 and the boxes show 0.
					double ld_full=0, ld_paid=0, ld_remain=0;

					// If several rows match, the last one read supplies the values.
					while (oleDbDataReader1.Read()) {
						ld_paid = oleDbDataReader1.GetInt32(0);
						ld_full = oleDbDataReader1.GetInt32(1);
					}
					// For example, full 50000 and paid 20000 give a remaining amount of 30000.
					ld_remain = ld_full - ld_paid;

					this.oleDbCommand1.Dispose();
					this.oleDbConnection1.Close();

					textBoxTotal.Text = ld_full.ToString();
					textBoxPaidMoney.Text = ld_paid.ToString();
					textBoxRemaindMoney.Text = ld_remain.ToString();
				} else {
					textBoxTotal.Text = "";
					textBoxPaidMoney.Text = "";
					textBoxRemaindMoney.Text = "";
				}
			}
		}

		#endregion

		#region FormMainNote_Load

		/// <summary>
		/// Prepares the form: it reads the smallest codeid and the showDDDW setting, loads the
		/// receipt and memo lists, and fills and selects the year and month combos. It then sets
		/// the type and receipt combos and calls readAgain after ib_load is cleared.
		/// </summary>
		private void FormMainNote_Load(object sender, System.EventArgs e)
		{
			string ls_sql = "";
			int i;

			// ib_retrieve keeps this file's focus handlers quiet during setup; ib_load is cleared
			// only after every combo index below is set.
			ib_retrieve = true;
			ib_load = true;

			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) {
                this.oleDbConnection1.Open();
			}
			
			ls_sql = " select ";
			ls_sql += "		min (codeid) ";
			ls_sql += "	from ";
			ls_sql += "		codeManager ";
			
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			try {
				// Any exception here leaves is_firstCodeID empty.
				is_firstCodeID = this.oleDbCommand1.ExecuteScalar().ToString();
			} catch ( Exception exception ) {
	    		string sPOMessage;
	    		sPOMessage = exception.Message;
				is_firstCodeID = "";
			}
			this.oleDbCommand1.Dispose();

			ls_sql = " select ";
			ls_sql += "		showDDDW ";
			ls_sql += "	from ";
			ls_sql += "		setUpTable ";
			
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			// Only an exact "Y" turns the lookup-grid option on; any other value turns it off.
			if( this.oleDbCommand1.ExecuteScalar().ToString() == "Y") {
				checkBoxShowDDDW.Checked = true;
			} else {
				checkBoxShowDDDW.Checked = false;
			}
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			loadReciptList();
		
			loadNoteMemo();

			// Items run from 2000 to 2100, so an item's index is the year minus 2000. For example,
			// 2024 is index 24; labelPrint_Click adds 2000 back.
			for(i = 2000; i < 2101; i++) {
				comboBoxYear.Items.Add(i.ToString()+" 년");
			}
			comboBoxYear.SelectedIndex = DateTime.Now.Year - 2000;
			// The month index is used directly as the month number; labelPrint_Click treats index
			// 0 as the whole year.
			comboBoxMonth.SelectedIndex = DateTime.Now.Month;

			
			this.dw_list.Focus();
			monthCalendar1.Visible = false;
			monthCalendar1.Visible = false;
			ib_retrieve = false;
			comboBoxType.SelectedIndex = 2;
			comboBoxReceipt.SelectedIndex = 3;
			ib_load = false;
			readAgain();
		}
		#endregion


		/// <summary>
		/// On entering a column, hides the lookup grids and reloads the list that matches codeid,
		/// notedetail or notecompany. For notedate, it also places monthCalendar1 next to the
		/// current row.
		/// </summary>
		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			// Captured before the early returns.
			int li_rowNum = dw_list.CurrentRow;

			if(ib_retrieve)	return;
			if(ib_reading) return;

			// Switches the grid's input method to Hangul.
			dw_list.ImeMode = ImeMode.Hangul;

			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;
			if(e.ColumnName == "codeid") {
				loadCodeList();
			} 
			if(e.ColumnName == "notedetail") {
				loadNoteDetailList();
			}
			if(e.ColumnName == "notecompany") {
				loadClientList();
			}

			dw_list.AcceptText();
			if(e.ColumnName == "notedate") {
				// A notedate of "00" gets no calendar.
				if( dw_list.GetItemString( li_rowNum, "notedate") == "00") {
					return;
				}
				// Characters 4 and 5 of notedate are taken as the month, so "20240315" gives "03".
				string ls_month = dw_list.GetItemString( li_rowNum, "notedate").Substring(4, 2);
				string ls_otherMonth = "";
				if( dw_list.RowCount > 0 ) {
					if( dw_list.GetItemString(1, "notedate") != "00") {
						ls_otherMonth = dw_list.GetItemString( li_rowNum, "notedate").Substring(4, 2);
					} else if( dw_list.RowCount > 1) {
						ls_otherMonth = dw_list.GetItemString(2, "notedate").Substring(4, 2);
					}
				}
				int li_addMonth = 0, li_newRow;
				// With the whole year listed (month index 0), li_addMonth counts month changes
				// before the current row's month, plus one. For example, with ls_otherMonth
				// starting at "03" and row months 01, 01, 02, 03: row 1 adds 1, row 2 adds
				// nothing, row 3 adds 1, row 4 stops the loop, and the final add gives 3.
				if(comboBoxMonth.SelectedIndex == 0) {
					for(li_newRow = 1; li_newRow < dw_list.RowCount +1; li_newRow++) {
						if(dw_list.GetItemString(li_newRow, "notedate") == "00") {
							continue;
						}
						if( dw_list.GetItemString(li_newRow, "notedate").Substring(4, 2) == ls_month ) {
							break;
						} else if(dw_list.GetItemString(li_newRow, "notedate").Substring(4, 2) != ls_otherMonth) {
							ls_otherMonth = dw_list.GetItemString(li_newRow, "notedate").Substring(4, 2);
							li_addMonth++;
						}
					}
					li_addMonth++;
				}

				int li_firstPage = System.Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
				// The offset is 24 pixels per row from the top of the page. For example, current
				// row 5, first row on page 1 and li_addMonth 0 give 25 + 5*24 = 145.
				int li_yLocation = 25 + (li_rowNum - li_firstPage + 1 + li_addMonth) * 24;
				int li_height = monthCalendar1.Height;
				int li_floor = 36;
				int li_sLocation = li_yLocation + li_height;
				// If the calendar's bottom plus margins of 36, 60 and 40 would pass the parent
				// form's height, it is placed above the row instead. It is raised by one row and
				// its own height, then lowered by 2.
				if(li_sLocation + li_floor + 60 + 40> ((millionaireMain)this.ParentForm).Height) {
					li_yLocation = 25 + (li_rowNum - li_firstPage + 1 + li_addMonth) * 24 - 24 - li_height + 2;
				}
				monthCalendar1.Location = new Point(5,li_yLocation);

				monthCalendar1.Visible = true;
				monthCalendar1.BringToFront();

				// The cursor moves on to notedetail while the calendar stays shown.
				if(dw_list.RowCount > 0) {
					dw_list.SetColumn("notedetail");
				}
			}
		}

		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			// Any change to either date picker re-reads the data.
			readData();
		}

		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			readData();
		}

		/// <summary>
		/// A double-click on a header object ending in _tt1 or _tt2 toggles the sort on that
		/// column. Otherwise the current column decides the action: a lookup grid for company, memo
		/// or code, or the money/tax dialog for the a, b or c columns.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			string ls_objectText = dw_list.ObjectUnderMouse.Gob.Name; 
			if(ls_objectText.EndsWith("_tt1") 
				|| ls_objectText.EndsWith("_tt2")) {
				// "d" becomes "a", and any other value becomes "d".
				if(is_sortType == "d") {
					is_sortType = "a";
				} else {
					is_sortType = "d";
				}
				// For example, header "notedate_tt1" sorts by "notedate".
				is_sort = ls_objectText.Replace("_tt1", "").Replace("_tt2", "");
				sortList(true);
			} else if(dw_list.GetColumnName() == "notecompany") {
				// checkBoxShowDDDW controls the company and memo lookups; the code lookup opens
				// regardless.
				if (! checkBoxShowDDDW.Checked) {
					return;
				}
				searchCompany();
				dw_client_mini.Visible = true;
			} else if(dw_list.GetColumnName() == "notedetail") {
				if (! checkBoxShowDDDW.Checked) {
					return;
				}
				searchNotememo();
				dw_notememo_mini.Visible = true;
			} else if(dw_list.GetColumnName() == "codeid") {
				searchCode();
				dw_code_mini.Visible = true;
			} else if(dw_list.GetColumnName() == "a_money" || dw_list.GetColumnName() == "a_tax") {
				FormMainNoteMoneyTaxCalcul formMainNoteMoneyTaxCalcul1 = new FormMainNoteMoneyTaxCalcul();
				// The amounts are passed as Int32, so fractional values are rounded by
				// Convert.ToInt32.
				formMainNoteMoneyTaxCalcul1.setMoney(Convert.ToInt32(dw_list.GetItemDouble(dw_list.CurrentRow, "a_money")), Convert.ToInt32(dw_list.GetItemDouble(dw_list.CurrentRow, "a_tax")));
				formMainNoteMoneyTaxCalcul1.ShowDialog();
				// Values are written back only when the dialog was applied. A row_status of "N"
				// becomes "U", and any other status is kept.
				if( formMainNoteMoneyTaxCalcul1.checkApply() ) {
					dw_list.SetItemDouble(dw_list.CurrentRow, "a_money", formMainNoteMoneyTaxCalcul1.getMoney());
					dw_list.SetItemDouble(dw_list.CurrentRow, "a_tax", formMainNoteMoneyTaxCalcul1.getTax());
					if( dw_list.GetItemString( dw_list.CurrentRow, "row_status") == "N") {
						dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
					}
				}
				// The cursor moves to noterecipt whether or not the dialog was applied.
				dw_list.Focus();
				dw_list.SetColumn("noterecipt");
			} else if(dw_list.GetColumnName() == "b_money" || dw_list.GetColumnName() == "b_tax") {
				// Same flow as the a columns, applied to b_money and b_tax.
				FormMainNoteMoneyTaxCalcul formMainNoteMoneyTaxCalcul2 = new FormMainNoteMoneyTaxCalcul();
				formMainNoteMoneyTaxCalcul2.setMoney(Convert.ToInt32(dw_list.GetItemDouble(dw_list.CurrentRow, "b_money")), Convert.ToInt32(dw_list.GetItemDouble(dw_list.CurrentRow, "b_tax")));
				formMainNoteMoneyTaxCalcul2.ShowDialog();
				if( formMainNoteMoneyTaxCalcul2.checkApply() ) {
					dw_list.SetItemDouble(dw_list.CurrentRow, "b_money", formMainNoteMoneyTaxCalcul2.getMoney());
					dw_list.SetItemDouble(dw_list.CurrentRow, "b_tax", formMainNoteMoneyTaxCalcul2.getTax());
					if( dw_list.GetItemString( dw_list.CurrentRow, "row_status") == "N") {
						dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
					}
				}
				dw_list.Focus();
				dw_list.SetColumn("noterecipt");
			} else if(dw_list.GetColumnName() == "c_money" || dw_list.GetColumnName() == "c_tax") {
				// Same flow as the a columns, applied to c_money and c_tax.
				FormMainNoteMoneyTaxCalcul formMainNoteMoneyTaxCalcul3 = new FormMainNoteMoneyTaxCalcul();
				formMainNoteMoneyTaxCalcul3.setMoney(Convert.ToInt32(dw_list.GetItemDouble(dw_list.CurrentRow, "c_money")), Convert.ToInt32(dw_list.GetItemDouble(dw_list.CurrentRow, "c_tax")));
				formMainNoteMoneyTaxCalcul3.ShowDialog();
				if( formMainNoteMoneyTaxCalcul3.checkApply() ) {
					dw_list.SetItemDouble(dw_list.CurrentRow, "c_money", formMainNoteMoneyTaxCalcul3.getMoney());
					dw_list.SetItemDouble(dw_list.CurrentRow, "c_tax", formMainNoteMoneyTaxCalcul3.getTax());
					if( dw_list.GetItemString( dw_list.CurrentRow, "row_status") == "N") {
						dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
					}
				}
				dw_list.Focus();
				dw_list.SetColumn("noterecipt");
			}
		}

		/// <summary>
		/// Reloads the code, project and memo lists each time the form is activated, with
		/// ib_retrieve and ib_load raised during the reload, and hides the calendar.
		/// </summary>
		private void FormMainNote_Activated(object sender, System.EventArgs e)
		{
			int li_rowNum = dw_list.CurrentRow;
			ib_retrieve = true;
			ib_load = true;
			loadCodeList();
			loadProjectList();
			ib_load = false;

			loadNoteMemo();
			dw_list.Focus();
			dw_list.Focus();
			monthCalendar1.Visible = false;
			ib_retrieve = false;
		}

		#region labelExcel_Click
		/// <summary>
		/// Exports the grid to a CSV file chosen by the user. ii_noteListType 0, 1 or 2 picks the
		/// export layout. Each dw_list row is copied into dw_excel, with codeid turned into
		/// codeName, the receipt number into a label and p_no into a project name. The file is
		/// saved as UTF-16LE CSV with headers.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			string ls_excelfileName = "";
			string ls_sql = "";
			string ls_code = "";
			int li_project = 0;
			string ls_project = "";

			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;

			if(saveFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK){
				return;
			} else {
				ls_excelfileName = saveFileDialog1.FileName;				
			}
			// Commits the last edit so it is exported.
			dw_list.AcceptText();
			if( ii_noteListType == 0 ) {
				dw_excel.DataWindowObject = "dw_main_note_excel";
			} else if( ii_noteListType == 1 ) {
				dw_excel.DataWindowObject = "dw_main_note_excel2";
			} else if( ii_noteListType == 2 ) {
				dw_excel.DataWindowObject = "dw_main_note_excel3";
			}
			// Clears rows left from a previous export.
			dw_excel.Reset();
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) {
                this.oleDbConnection1.Open();
			}
			
			for(int i = 1; i < dw_list.RowCount + 1; i++) {
				// The row is inserted before the codeid "-1" check, so such rows export as blank
				// lines and row numbers stay aligned between the two grids.
				dw_excel.InsertRow(i);
				if(dw_list.GetItemString(i, "codeid") == "-1") {
					continue;
				}
				dw_excel.SetItemString(i, "일자", dw_list.GetItemString(i, "notedate"));

				ls_sql = " select ";
				ls_sql += "		codeName ";
				ls_sql += "	from ";
				ls_sql += "		codeManager ";
				ls_sql += " where ";
				ls_sql += "		codeid = ?";
				
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.Parameters.AddWithValue("@codeid", dw_list.GetItemString(i, "codeid") ?? "");
				// A codeid with no codeManager row makes ExecuteScalar return null, so ToString
				// throws and the catch writes the fixed deleted-account label.
				try {
					ls_code = this.oleDbCommand1.ExecuteScalar().ToString();
				} catch( Exception exception ) {
	        		string sPOMessage;
	        		sPOMessage = exception.Message;
					ls_code = "삭제계정";
				}
				this.oleDbCommand1.Dispose();

				dw_excel.SetItemString(i, "codeid", ls_code);
				dw_excel.SetItemString(i, "notecompany", dw_list.GetItemString(i, "notecompany"));
				dw_excel.SetItemString(i, "notedetail", dw_list.GetItemString(i, "notedetail"));
				dw_excel.SetItemString(i, "notememo", dw_list.GetItemString(i, "notememo"));
				dw_excel.SetItemDouble(i, "a_money", dw_list.GetItemDouble(i, "a_money"));
				dw_excel.SetItemDouble(i, "a_tax", dw_list.GetItemDouble(i, "a_tax"));
				dw_excel.SetItemDouble(i, "b_money", dw_list.GetItemDouble(i, "b_money"));
				dw_excel.SetItemDouble(i, "b_tax", dw_list.GetItemDouble(i, "b_tax"));
				// c_money and c_tax are copied for layouts 0 and 1, and remainedmoney for layouts
				// 1 and 2.
				if(ii_noteListType != 2) {
					dw_excel.SetItemDouble(i, "c_money", dw_list.GetItemDouble(i, "c_money"));
					dw_excel.SetItemDouble(i, "c_tax", dw_list.GetItemDouble(i, "c_tax"));
				}
				if(ii_noteListType != 0) {
					dw_excel.SetItemDouble(i, "remainedmoney", dw_list.GetItemDouble(i, "remainedmoney"));
				} 
				// Receipt codes 0 to 5 map to fixed labels; any other value leaves the cell unset.
				if( dw_list.GetItemDouble(i, "noterecipt") == 0 ) {
					dw_excel.SetItemString(i, "noterecipt", "영수증");
				} else if( dw_list.GetItemDouble(i, "noterecipt") == 1 ) {
					dw_excel.SetItemString(i, "noterecipt", "현금영수증");
				} else if( dw_list.GetItemDouble(i, "noterecipt") == 2 ) {
					dw_excel.SetItemString(i, "noterecipt", "계산서");
				} else if( dw_list.GetItemDouble(i, "noterecipt") == 3 ) {
					dw_excel.SetItemString(i, "noterecipt", "세금계산서");
				} else if( dw_list.GetItemDouble(i, "noterecipt") == 4 ) {
					dw_excel.SetItemString(i, "noterecipt", "카드영수증");
				} else if( dw_list.GetItemDouble(i, "noterecipt") == 5 ) {
					dw_excel.SetItemString(i, "noterecipt", "기타");
				}

				// ial_pNo and ial_pName are read as parallel lists: the index of p_no in ial_pNo
				// gives the name at the same index. A missing number gives a single space.
				li_project = ial_pNo.IndexOf(Convert.ToInt32(dw_list.GetItemDouble(i, "p_no")));
				if(li_project > -1) {
					ls_project = ial_pName[li_project].ToString();
				} else {
					ls_project = " ";
				}

				dw_excel.SetItemString(i, "p_name", ls_project);
			}
			// The connection is closed once, after all rows.
			this.oleDbConnection1.Close();
			try {
				// Any save failure shows the same warning, which says the file is already open.
				dw_excel.SaveAs(ls_excelfileName, Sybase.DataWindow.FileSaveAsType.Csv, true, Sybase.DataWindow.FileSaveAsEncoding.Utf16LE);
			} catch(Exception exception) {
				string spoMessage = exception.Message;
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편 장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}
		}
		#endregion

		#region labelPrint_Click
		/// <summary>
		/// Prepares and prints dw_print. Answering No picks the full "_all" layouts and also loads
		/// the project and code print lists. checkBoxShowTotal picks sum layouts, otherwise
		/// checkBoxShowVAT picks VAT layouts, otherwise no-VAT layouts, and ii_noteListType picks
		/// the variant. The grid's data is then shared into dw_print, which is zoomed to fit,
		/// titled and sent to the print dialog.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			int li_year = comboBoxYear.SelectedIndex + 2000;
			int li_month = comboBoxMonth.SelectedIndex;
			int li_endDay = 0;
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;
			// For example, 2024 and month 3 give "20243", which has five characters and is padded
			// to "202403". Month 11 gives "202411" unchanged.
			string ls_toDay = li_year.ToString() + li_month.ToString();
			if(ls_toDay.Length == 5) {
				ls_toDay = li_year.ToString() + "0" + li_month.ToString();
			}
			// For March 2024, ls_toDayEnd becomes "20240399" and ls_toDay becomes "20240300".
			string ls_toDayEnd = ls_toDay + "99";
			ls_toDay += "00";

			bool ib_showDefault = false;
			// DialogResult.No selects full mode; Yes keeps the simple layouts.
			if(MessageBox.Show("간편 장부를 간이 모드로 출력하시겠습니까 ?\r\n\r\n[간이 모드] 최소한의 필드만 출력 (국세청 권장 양식)\r\n\r\n[전체 출력] 계정,상태와 프로젝트 등 모든 컬럼 출력\r\n\r\n\r\n[아니오] 를 선택하시면 [전체 출력] 모드로 프린트 됩니다.\r\n\r\n\r\n전체 모드의 경우 출력되는 컬럼이 많아 글씨 폰트가 작습니다.", "obsatec 유치원장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No){
				ib_showDefault = true;
			}
			
			if(ib_showDefault) {
				if(checkBoxShowTotal.Checked) {
					if( ii_noteListType == 0 ) {
						dw_print.DataWindowObject = "dw_main_note_sum_print_all";
					} else if( ii_noteListType == 1 ) {
						dw_print.DataWindowObject = "dw_main_note_sum_print2_all";
					} else if( ii_noteListType == 2 ) {
						dw_print.DataWindowObject = "dw_main_note_sum_print3_all";
					}
				} else if(checkBoxShowVAT.Checked) {
					if( ii_noteListType == 0 ) {
						dw_print.DataWindowObject = "dw_main_note_print_all";
					} else if( ii_noteListType == 1 ) {
						dw_print.DataWindowObject = "dw_main_note_print2_all";
					} else if( ii_noteListType == 2 ) {
						dw_print.DataWindowObject = "dw_main_note_print3_all";
					}
				} else {
					if( ii_noteListType == 0 ) {
						dw_print.DataWindowObject = "dw_main_note_no_vat_print_all";
					} else if( ii_noteListType == 1 ) {
						dw_print.DataWindowObject = "dw_main_note_no_vat_print2_all";
					} else if( ii_noteListType == 2 ) {
						dw_print.DataWindowObject = "dw_main_note_no_vat_print3_all";
					}
				}
				loadProjectPrintList();
			} else {
				if(checkBoxShowTotal.Checked) {
					if( ii_noteListType == 0 ) {
						dw_print.DataWindowObject = "dw_main_note_sum_print";
					} else if( ii_noteListType == 1 ) {
						dw_print.DataWindowObject = "dw_main_note_sum_print2";
					} else if( ii_noteListType == 2 ) {
						dw_print.DataWindowObject = "dw_main_note_sum_print3";
					}
				} else if(checkBoxShowVAT.Checked) {
					if( ii_noteListType == 0 ) {
						dw_print.DataWindowObject = "dw_main_note_print";
					} else if( ii_noteListType == 1 ) {
						dw_print.DataWindowObject = "dw_main_note_print2";
					} else if( ii_noteListType == 2 ) {
						dw_print.DataWindowObject = "dw_main_note_print3";
					}
				} else {
					if( ii_noteListType == 0 ) {
						dw_print.DataWindowObject = "dw_main_note_no_vat_print";
					} else if( ii_noteListType == 1 ) {
						dw_print.DataWindowObject = "dw_main_note_no_vat_print2";
					} else if( ii_noteListType == 2 ) {
						dw_print.DataWindowObject = "dw_main_note_no_vat_print3";
					}
				}
			}

			if(ib_showDefault) {
				loadCodeListForPrint();
			}

			setDwTitle();
			if(li_month > 0) {
				// DaysInMonth is called only for months 1 to 12. Month 0 leaves li_endDay at 0,
				// and the whole-year title is used instead.
				li_endDay = DateTime.DaysInMonth(li_year, li_month);
			}
			
			loadReciptList();
			// ShareData makes dw_print show dw_list's current rows.
			dw_list.ShareData(dw_print);

			dw_print.CalculateGroups();

			// The right edge of the p_no column is taken as the layout width and zoomed to 660
			// units. For example, a width of 1100 gives 660/1100*100 = 60.
			int li_width = Convert.ToInt32(dw_print.Describe("p_no.x")) + Convert.ToInt32(dw_print.Describe("p_no.width"));
			double ld_width = 660.0d / Convert.ToDouble(li_width) * 100.0;
									
			string ls_zoom = Convert.ToInt32(ld_width).ToString();
			dw_print.Modify("datawindow.zoom = '" + ls_zoom +"'");

			// The group 1 trailer is hidden for a single month, and for the whole year unless
			// checkBoxQuaterSum is checked.
			if(comboBoxMonth.SelectedIndex > 0) {
				dw_print.Modify("DataWindow.Trailer.1.Height='0'");
			} else {
				if(!checkBoxQuaterSum.Checked) {
					dw_print.Modify("DataWindow.Trailer.1.Height='0'");
				}
			}
			if(li_month == 0) {
				dw_print.Modify("t_date.text = '일 자 : " +li_year.ToString()+ " 년 전체'");
			} else {
				// For March 2024 this gives "2024/03/01 ~ 2024/03/31".
				dw_print.Modify("t_date.text = '일 자 : " +ls_toDay.Substring(0, 4)+ "/"+ls_toDay.Substring(4, 2)+ "/01 ~ "+ ls_toDayEnd.Substring(0, 4)+ "/"+ls_toDayEnd.Substring(4, 2) + "/" +li_endDay.ToString() + "'");
			}
			dw_print.Modify("t_company.text = '"+millionaireMain.is_name+"'");
			try {
				// Any exception shows a generic printing warning.
				dw_print.PrintDialog(true);
			} catch(Exception exception) {
				string spoMessage = exception.Message;
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}
		#endregion

		#region labelCopy_Click
		/// <summary>
		/// Appends copies of the checked rows to the end of the grid with a date taken from
		/// FormSetCopyDate. Each copy is marked row_status "I" and unchecked. The copies stay on
		/// screen only until they are saved.
		/// </summary>
		private void labelCopy_Click(object sender, System.EventArgs e)
		{
			// Stops here when checkRegister returns true.
			if( checkRegister() ) return;

			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_notememo_mini.Visible = false;
			dw_code_mini.Visible = false;
			int li_checkCounter = 0;
			int li_rowCount = dw_list.RowCount;
			// Counts rows with chk "Y", skipping rows whose codeid is "-1" or "0".
			for(int i = 1; i < li_rowCount + 1; i++) {
				if(dw_list.GetItemString(i, "codeid") == "-1"
					|| dw_list.GetItemString(i, "codeid") == "0" ) {
					continue;
				}
				if(dw_list.GetItemString(i, "chk") == "Y") {
					li_checkCounter++;
				}
			}
			// An empty grid is reported before the nothing-checked case.
			if(dw_list.RowCount == 0) {
				MessageBox.Show("복사할 자료가 없습니다. [등록] 을 클릭하여 자료를 우선 입력해주십시오." , "obsatec 간편 장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			} else if( li_checkCounter < 1) {
				MessageBox.Show("복사할 자료를 우선 선택해주십시오.\r\n\r\n복사하시려는 자료들의 가장 좌측에 있는 [] 를 체크 후 복사를 클릭해주십시오." , "obsatec 간편 장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}
			int li_currentRow = dw_list.RowCount;
			FormSetCopyDate formSetCopyDate1 = new FormSetCopyDate();
			formSetCopyDate1.ShowDialog();
			string ls_date = "";
			if( formSetCopyDate1.isOK() ) {
				ls_date = formSetCopyDate1.getDate();
			} else {
				return;
			}

			// li_rowCount was taken before copying, so rows appended during this loop are not
			// revisited.
			for(int i = 1; i < li_rowCount + 1; i++) {
				if(dw_list.GetItemString(i, "codeid") == "-1"
					|| dw_list.GetItemString(i, "codeid") == "0" ) {
					continue;
				}
				// Copies every row whose chk is anything other than "N".
				if(dw_list.GetItemString( i, "chk") != "N") {
					// RowsCopy inside the same grid appends after the last row, so RowCount then
					// points at the new copy.
					dw_list.RowsCopy( i, i, Sybase.DataWindow.DataBuffer.Primary, dw_list, dw_list.RowCount + 1, Sybase.DataWindow.DataBuffer.Primary);
					li_currentRow = dw_list.RowCount;
					dw_list.SetItemString( li_currentRow, "row_status", "I");
					dw_list.SetItemString( li_currentRow, "chk", "N");
					dw_list.SetItemString( li_currentRow, "notedate", ls_date);
				}
			}
			MessageBox.Show("화면상으로만 복사를 하였습니다.\r\n\r\n복사한 내용을 편집 또는 확인 후 [저장] 버튼을 클릭하셔야 실제 자료로 저장됩니다." , "obsatec 간편 장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
		}
		#endregion

		/// <summary>
		/// Selects and scrolls to the first client in dw_client_mini whose name starts with the
		/// typed notecompany. Names with spaces removed are also matched behind the prefixes (주),
		/// (사), (유) or (재). With no match, row 1 is used.
		/// </summary>
		private void searchCompany() {
			dw_list.AcceptText();
			// A null notecompany leaves the search text as a single space.
			string ls_notecompany = " ";
			int i;

			if (! checkBoxShowDDDW.Checked) {
				return;
			}

			if( dw_list.IsItemNull( dw_list.CurrentRow, "notecompany") == false ) {
				ls_notecompany = dw_list.GetItemString( dw_list.CurrentRow, "notecompany").Trim();
			}
			int li_foundRow = 1;
			for(i = 1; i < dw_client_mini.RowCount + 1; i++) {
				dw_client_mini.SelectRow(i, false);
			}
			for(i = 1; i < dw_client_mini.RowCount + 1; i++) {
				// For example, typed "ABC" matches "ABC Trading" directly, and "(주) ABC" becomes
				// "(주)ABC" once spaces are removed.
				if( dw_client_mini.GetItemString(i, "clientname").Trim().StartsWith(ls_notecompany)
					|| dw_client_mini.GetItemString(i, "clientname").Replace(" ", "").Trim().StartsWith("(주)" + ls_notecompany)
					|| dw_client_mini.GetItemString(i, "clientname").Replace(" ", "").Trim().StartsWith("(사)" + ls_notecompany)
					|| dw_client_mini.GetItemString(i, "clientname").Replace(" ", "").Trim().StartsWith("(유)" + ls_notecompany)
					|| dw_client_mini.GetItemString(i, "clientname").Replace(" ", "").Trim().StartsWith("(재)" + ls_notecompany)
					) {
					li_foundRow = i;
					break;
				}
			}
			if(li_foundRow > dw_client_mini.RowCount) {
				li_foundRow = 1;
			}
			// With an empty lookup grid, nothing is selected.
			if(dw_client_mini.RowCount > 0) {
				dw_client_mini.SetRow(li_foundRow);
				dw_client_mini.SelectRow(li_foundRow, true);
				dw_client_mini.ScrollToRow( li_foundRow);
			}
		}

		/// <summary>
		/// Selects and scrolls to the first memo in dw_notememo_mini that starts with the typed
		/// notedetail. With no match, row 1 is used.
		/// </summary>
		private void searchNotememo() {
			dw_list.AcceptText();
			string ls_notedetail = " ";
			int i;

			if (! checkBoxShowDDDW.Checked) {
				return;
			}

			if( dw_list.IsItemNull( dw_list.CurrentRow, "notedetail") == false ) {
				ls_notedetail = dw_list.GetItemString( dw_list.CurrentRow, "notedetail").Trim();
			}
			int li_foundRow = 1;
			for(i = 1; i < dw_notememo_mini.RowCount + 1; i++) {
				dw_notememo_mini.SelectRow(i, false);
			}
			for(i = 1; i < dw_notememo_mini.RowCount + 1; i++) {
				if( dw_notememo_mini.GetItemString(i, "notememo").Trim().StartsWith(ls_notedetail)) {
					li_foundRow = i;
					break;
				}
			}
			if(li_foundRow > dw_notememo_mini.RowCount) {
				li_foundRow = 1;
			}
			if(dw_notememo_mini.RowCount > 0) {
				dw_notememo_mini.SetRow(li_foundRow);
				dw_notememo_mini.SelectRow(li_foundRow, true);
				dw_notememo_mini.ScrollToRow( li_foundRow);
			}
		}

		/// <summary>
		/// Finds the first dw_code_mini row that starts with the typed codeid. An all-digit entry
		/// is searched in the codeid column, and any other entry in codename. For example, "12"
		/// searches codeid while "12a" searches codename. With no match, row 1 is selected.
		/// </summary>
		private void searchCode() {
			dw_list.AcceptText();
			string ls_code = " ";
			if( dw_list.IsItemNull( dw_list.CurrentRow, "codeid") == false ) {
				ls_code = dw_list.GetItemString( dw_list.CurrentRow, "codeid").Trim();
			}
			int li_foundRow = 1;
			int i;
			for(i = 1; i < dw_code_mini.RowCount + 1; i++) {
				dw_code_mini.SelectRow(i, false);
			}
			string ls_char;
			string ls_column = "codeid";
			// A single non-digit character anywhere switches the search to codename; an empty
			// entry stays on codeid.
			for(i = 0; i < ls_code.Length; i++) {
				ls_char = ls_code[i].ToString();
				switch (ls_char) {
					case "0" : 
						break;
					case "1" : 
						break;
					case "2" : 
						break;
					case "3" : 
						break;
					case "4" : 
						break;
					case "5" : 
						break;
					case "6" : 
						break;
					case "7" : 
						break;
					case "8" : 
						break;
					case "9" : 
						break;
					default :
						{
							ls_column = "codename";
							break;
						}
				}
			}
			for(i = 1; i < dw_code_mini.RowCount + 1; i++) {
				if( dw_code_mini.GetItemString(i, ls_column).Trim().StartsWith(ls_code) ) {
					li_foundRow = i;
					break;
				}
			}
			if(li_foundRow > dw_code_mini.RowCount) {
				li_foundRow = 1;
			}
			if(dw_code_mini.RowCount > 0) {
				dw_code_mini.SetRow(li_foundRow);
				dw_code_mini.SelectRow(li_foundRow, true);
				dw_code_mini.ScrollToRow( li_foundRow);
				// The code grid is brought to the front only when it has rows.
				dw_code_mini.BringToFront();
			}
		}
	}
}
