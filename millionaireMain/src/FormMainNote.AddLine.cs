/*
 * Adds a new entry row to the dw_list grid and fills its fields, and applies the setUpTable
 * settings to the grid headings, the print headings and the option checkboxes. labelAdd_Click and
 * addNewLine take the same path. They hide the pop-ups and stop when checkRegister() reports true.
 * They then append a row dated today, read copy flags and defaults from setUpTable, and check the
 * default code against codeManager. Finally they fill the row either from the row above or from
 * the defaults, and set its month, period and carried totals. setDwTitle writes heading texts into
 * dw_print, and setNoteListType writes them into dw_list and matches the four option checkboxes to
 * the stored flags. All four methods share oleDbConnection1 and oleDbCommand1, opening the
 * connection only when it is closed and closing it when done.
 */
using System;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel; 

namespace millionaireMain
{
	/// <summary>
	/// Summary description for FormMainNote.
	/// </summary>
	public partial class FormMainNote : System.Windows.Forms.Form
	{
		/// <summary>
		/// Appends a new entry row to dw_list and fills it. Its flow matches addNewLine, but it
		/// also suspends and restores redraw, writes a default project of -1 as 0, and reloads the
		/// client list at the end.
		/// </summary>
		private void labelAdd_Click(object sender, System.EventArgs e)
		{
			// Copy flags from setUpTable. lb_useCopy turns copying from the previous row on, and
			// each other flag chooses one column group to copy.
			bool		lb_useCopy		= false,		lb_copyDate		= false, 
						lb_copyCode		= false,		lb_copyCompany	= false, 
						lb_copyDetail	= false,		lb_copyReceipt	= false, 
						lb_copyMemo		= false,		lb_copyProject	= false, 
						lb_copyMoney	= false				;
			// Defaults from setUpTable, used when no copy happens. ls_dCodeID is replaced by "0"
			// below when codeManager has no matching code.
			string		ls_dMemo		= "",			ls_dCompany		= "", 
						ls_dCodeID		= "",			ls_codeType		= "",
						ls_sql			= ""				;
			int			li_dReceipt		= 0,			li_dProject		= 0				;

			// Closes the calendar and the three pop-up lookup grids, so none stays open over the
			// new row.
			this.monthCalendar1.Visible = false			;
			this.dw_client_mini.Visible = false			;
			this.dw_notememo_mini.Visible = false		;
			this.dw_code_mini.Visible = false			;

			// A true result from checkRegister() ends the handler before any row is added or the
			// database is touched.
			if (checkRegister()) return			;

			string		ls_today		;
			int			li_row, li_oneLess, li_yearMonth, li_monthRow,
						ii_quater, li_year, li_quater, li_month, li_maxMonth	;
			// Builds today's date as an eight-character yyyyMMdd string by zero-padding month and
			// day. For example, month 3 and day 5 become 03 and 05 after the four-digit year.
			ls_today =  System.DateTime.Now.Year.ToString();
			if (System.DateTime.Now.Month < 10) {
				ls_today = ls_today + "0" + System.DateTime.Now.Month.ToString();
			}
			else {
				ls_today = ls_today + System.DateTime.Now.Month.ToString();
			}
			if (System.DateTime.Now.Day < 10) {
				ls_today = ls_today + "0" + System.DateTime.Now.Day.ToString();
			}
			else {
				ls_today = ls_today + System.DateTime.Now.Day.ToString();
			}

			// datawindow data sorting for adding
			this.dw_list.SetRedrawOff();
			ib_retrieve = true;
			// Clears every row's selection so that only the new row ends up selected later. Rows
			// are numbered from 1 to RowCount.
			for (li_row = 1; li_row < this.dw_list.RowCount + 1; li_row++) {
				this.dw_list.SelectRow(li_row, false);
			}
			// InsertRow(0) appends after the last row and returns its number. Every later Set and
			// Get call on the new row uses this number.
			li_row = this.dw_list.InsertRow(0);

			// Today's date is only the starting value. The copy step below may overwrite it with
			// the previous row's date when date copying is on.
			this.dw_list.SetItemString(li_row, "notedate", ls_today);
			this.resizeDW();
			this.dw_list.SetItemString(li_row, "row_status", "I");
			ib_retrieve = true;
			ib_retrieve = false;
			
			// 입력세팅값들을 가져옴.
			System.Data.OleDb.OleDbDataReader		loo_data;
			// Opens the shared connection only when it is closed. It is closed again once the code
			// lookups are done.
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) this.oleDbConnection1.Open();
			ls_sql =  " select ";
			ls_sql += "		useCopy, copy1, copy2, copy3, copy4, copy5, copy6, copy7, copy8, ";
			ls_sql += "		dCodeID, dCompany, dMemo, dReceipt, dProject ";
			ls_sql += "	from ";
			ls_sql += "		setUpTable ";
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			// setUpTable is read row by row. A flag is only ever switched on, so with several rows
			// any "Y" wins, while the defaults come from the last row read. With no rows, every
			// flag stays false and the defaults stay empty or 0.
			loo_data = this.oleDbCommand1.ExecuteReader();
			while (loo_data.Read()) {
				if (loo_data.GetString(0) == "Y") lb_useCopy = true;
				if (loo_data.GetString(1) == "Y") lb_copyDate = true;
				if (loo_data.GetString(2) == "Y") lb_copyCode = true;
				if (loo_data.GetString(3) == "Y") lb_copyCompany = true;
				if (loo_data.GetString(4) == "Y") lb_copyDetail = true;
				if (loo_data.GetString(5) == "Y") lb_copyReceipt = true;
				if (loo_data.GetString(6) == "Y") lb_copyMemo = true;
				if (loo_data.GetString(7) == "Y") lb_copyProject = true;
				if (loo_data.GetString(8) == "Y") lb_copyMoney = true;
				
				// default data
				ls_dCodeID = loo_data.GetString(9);
				ls_dCompany = loo_data.GetString(10);
				ls_dMemo = loo_data.GetString(11);
				// dReceipt and dProject are read as 32-bit integers and later written to numeric
				// grid columns through SetItemDouble.
				li_dReceipt = loo_data.GetInt32(12);
				li_dProject = loo_data.GetInt32(13);
			}
			// The reader and the command are released before oleDbCommand1 is replaced by the next
			// query.
			loo_data.Close();
			this.oleDbCommand1.Dispose();
			// default data에 codeid가 있는지 확인
			int	li_count	=	0;
			// Counts the codeManager rows matching the default code, so that a code missing from
			// codeManager is never written into the row.
			ls_sql =  " select ";
			ls_sql += "		count(*) ";
			ls_sql += "	from ";
			ls_sql += "		codeManager ";
			ls_sql += "	where ";
			ls_sql +=  "		codeid = ?";
			// OleDb binds ? placeholders by position, so the parameter name given here is not used
			// for matching.
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.AddWithValue("@codeid", ls_dCodeID);
			// Any failure of the count query or its conversion counts as zero matches, which sends
			// the code to the else branch below.
			try {
				li_count
					=	Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
			}
			catch(Exception) {
				li_count = 0;
			}
			this.oleDbCommand1.Dispose();

			// With at least one match, the code's codeType is fetched so that codeid and codeType
			// can be written as a pair.
			if (li_count > 0) {
				// default data에 codeid가 있으면 codeType 가져옴.
				ls_sql =  " select ";
				ls_sql += "		codeType ";
				ls_sql += "	from ";
				ls_sql += "		codeManager ";
				ls_sql += "	where ";
				ls_sql +=  "		codeid = ?";
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.Parameters.AddWithValue("@codeid", ls_dCodeID);
				ls_codeType = this.oleDbCommand1.ExecuteScalar().ToString();
				this.oleDbCommand1.Dispose();
			}
			else {
				// default data에 codeid가 없으면 "" 대입.
				ls_codeType = "";
				// "0" tells the default-fill branch not to write codeid or codeType.
				ls_dCodeID = "0";
			}
			this.oleDbConnection1.Close();

			// 마지막 row가 추가된 것임.
			li_oneLess = li_row - 1;
			// li_oneLess points to the row above the new one. When the new row is row 1 it becomes
			// 2, which the check below rejects because RowCount is then 1.
			if (li_row == 1) li_oneLess = li_row + 1;
			// Copying needs useCopy and li_oneLess above 1, so the new row must be at least row 3;
			// otherwise the defaults are used. For example, appending to a two-row grid gives
			// li_row 3 and li_oneLess 2, so row 2 is the source.
			if (lb_useCopy && this.dw_list.RowCount > 0 &&
				(li_oneLess < (this.dw_list.RowCount + 1)) && li_oneLess > 0 &&
				this.dw_list.RowCount > 1 && li_oneLess > 1) {
				if (this.dw_list.RowCount > 1) {
					if (lb_copyDate)	this.dw_list.SetItemString(li_row, "notedate",   this.dw_list.GetItemString(li_oneLess, "notedate"));
					// The code is copied together with its codeType so the two stay matched.
					if (lb_copyCode) {
						this.dw_list.SetItemString(li_row, "codeid", this.dw_list.GetItemString(li_oneLess, "codeid"));
						this.dw_list.SetItemString(li_row, "codeType", this.dw_list.GetItemString(li_oneLess, "codeType"));
					}
					if (lb_copyCompany)	this.dw_list.SetItemString(li_row, "notecompany",this.dw_list.GetItemString(li_oneLess, "notecompany"));
					if (lb_copyDetail)	this.dw_list.SetItemString(li_row, "notedetail", this.dw_list.GetItemString(li_oneLess, "notedetail"));
					// noterecipt and p_no are numeric columns, hence the Double getters and
					// setters.
					if (lb_copyReceipt)	this.dw_list.SetItemDouble(li_row, "noterecipt", this.dw_list.GetItemDouble(li_oneLess, "noterecipt"));
					if (lb_copyMemo)	this.dw_list.SetItemString(li_row, "notememo",   this.dw_list.GetItemString(li_oneLess, "notememo"));
					if (lb_copyProject)	this.dw_list.SetItemDouble(li_row, "p_no",       this.dw_list.GetItemDouble(li_oneLess, "p_no"));
					// One flag copies all six amount columns: money and tax for each of a, b and
					// c.
					if (lb_copyMoney) {
						this.dw_list.SetItemDouble(li_row, "a_money",    this.dw_list.GetItemDouble(li_oneLess, "a_money"));
						this.dw_list.SetItemDouble(li_row, "a_tax",      this.dw_list.GetItemDouble(li_oneLess, "a_tax"));
						this.dw_list.SetItemDouble(li_row, "b_money",    this.dw_list.GetItemDouble(li_oneLess, "b_money"));
						this.dw_list.SetItemDouble(li_row, "b_tax",      this.dw_list.GetItemDouble(li_oneLess, "b_tax"));
						this.dw_list.SetItemDouble(li_row, "c_money",    this.dw_list.GetItemDouble(li_oneLess, "c_money"));
						this.dw_list.SetItemDouble(li_row, "c_tax",      this.dw_list.GetItemDouble(li_oneLess, "c_tax"));
					}
				}
			}
			else {
				// 세팅값 입력
				if (ls_dCodeID != "0") {
					// Only a code found in codeManager is written, together with its codeType;
					// otherwise codeid keeps the value the new row started with.
					this.dw_list.SetItemString(li_row, "codeid", ls_dCodeID);
					this.dw_list.SetItemString(li_row, "codeType", ls_codeType);
				}
				this.dw_list.SetItemString(li_row, "notecompany", ls_dCompany);
				// The detail column takes the dMemo default, and notememo is left unset in this
				// branch.
				this.dw_list.SetItemString(li_row, "notedetail", ls_dMemo);
				this.dw_list.SetItemDouble(li_row, "noterecipt", li_dReceipt);
				// A stored project of -1 is written as 0.
				if (li_dProject == -1) li_dProject = 0;
				this.dw_list.SetItemDouble(li_row, "p_no", li_dProject);
			}

			// Works out the period of the selected month. ii_quaterType 0 splits the year into
			// halves (1–6 give 1, 7–12 give 2), and any other value into four quarters. Month 8
			// gives 2 in halves and 3 in quarters. Index 0 falls into period 1.
			ii_quater	=	0;
			// The month combo's SelectedIndex is used directly as the month number.
			li_month = this.comboBoxMonth.SelectedIndex;
			// The year combo is read as an offset from 2000, so index 5 means 2005.
			li_year = this.comboBoxYear.SelectedIndex + 2000;
			if (this.ii_quaterType == 0) {
				if (li_month < 7) ii_quater = 1;
				else ii_quater = 2;
			}
			else {
				if (li_month < 4) ii_quater = 1;
				else if (li_month < 7) ii_quater = 2;
				else if (li_month < 10) ii_quater = 3;
				else ii_quater = 4;
			}

			// Stores the "신규" text in yearsum and the period computed from the selected month in
			// li_quater.
			this.dw_list.SetItemString(li_row, "yearsum", "신규");			this.dw_list.SetItemDouble(li_row, "li_quater", ii_quater);

			// A month index above 0 names a month directly. yearmonthsum becomes yyyyMM and
			// quatersum the year followed by the period, so 2005, month 8, quarters gives "200508"
			// and "20053".
			if (li_month > 0) {
				this.dw_list.SetItemString(li_row, "li_month", li_month.ToString() + " 월");
				if (li_month < 10) {
					this.dw_list.SetItemString(li_row, "yearmonthsum", li_year.ToString() + "0" + li_month.ToString());
				}
				else {
					this.dw_list.SetItemString(li_row, "yearmonthsum", li_year.ToString() + li_month.ToString());
				}
				this.dw_list.SetItemString(li_row, "quatersum", li_year.ToString() + ii_quater.ToString());
			}
			else {
				// With month index 0, the month comes from the data instead. It is the highest MM
				// part of any six-character yearmonthsum among rows whose codeid is not "-1". If
				// no row qualifies, li_maxMonth stays 0, giving "0 월", a yyyy00 key and period 1.
				li_maxMonth = 0;
				for (li_monthRow = 1; li_monthRow < this.dw_list.RowCount + 1; li_monthRow++) {
					if (this.dw_list.GetItemString(li_monthRow, "codeid") != "-1") {
						if (this.dw_list.GetItemString(li_monthRow, "yearmonthsum").Length == 6 &&
						    li_maxMonth < System.Convert.ToInt32(this.dw_list.GetItemString(li_monthRow, "yearmonthsum").Substring(4, 2))) {
							li_maxMonth = System.Convert.ToInt32(this.dw_list.GetItemString(li_monthRow, "yearmonthsum").Substring(4, 2));
						}
					}
				}

				// Applies the same half-year or quarter split as above, this time to the month
				// found in the data.
				if (this.ii_quaterType == 0) {
					if (li_maxMonth < 7) ii_quater = 1;
					else ii_quater = 2;
				}
				else {
					if (li_maxMonth < 4) ii_quater = 1;
					else if (li_maxMonth < 7) ii_quater = 2;
					else if (li_maxMonth < 10) ii_quater = 3;
					else ii_quater = 4;
				}

				this.dw_list.SetItemString(li_row, "li_month", li_maxMonth.ToString() + " 월");
				if (li_maxMonth < 10) {
					this.dw_list.SetItemString(li_row, "yearmonthsum", li_year.ToString() + "0" + li_maxMonth.ToString());
				}
				else {
					this.dw_list.SetItemString(li_row, "yearmonthsum", li_year.ToString() + li_maxMonth.ToString());
				}
				this.dw_list.SetItemString(li_row, "quatersum", li_year.ToString() + ii_quater.ToString());
			}

			// Makes the new row current, selected and scrolled into view; all other rows were
			// deselected before the insert.
			this.dw_list.SetRow(li_row);
			this.dw_list.SelectRow(li_row, true);
			this.dw_list.ScrollToRow(li_row);

			// Carries the running sum_ and csum_ totals over from the row above, so the new row
			// starts with the same cumulative values. On row 1 they are left unset.
			li_oneLess = li_row - 1;
			if (li_oneLess > 0) {
				this.dw_list.SetItemDouble(li_row, "sum_a_money", this.dw_list.GetItemDouble(li_oneLess, "sum_a_money"));
				this.dw_list.SetItemDouble(li_row, "sum_a_tax", this.dw_list.GetItemDouble(li_oneLess, "sum_a_tax"));
				this.dw_list.SetItemDouble(li_row, "sum_b_money", this.dw_list.GetItemDouble(li_oneLess, "sum_b_money"));
				this.dw_list.SetItemDouble(li_row, "sum_b_tax", this.dw_list.GetItemDouble(li_oneLess, "sum_b_tax"));
				this.dw_list.SetItemDouble(li_row, "sum_c_money", this.dw_list.GetItemDouble(li_oneLess, "sum_c_money"));
				this.dw_list.SetItemDouble(li_row, "sum_c_tax", this.dw_list.GetItemDouble(li_oneLess, "sum_c_tax"));
				
				this.dw_list.SetItemDouble(li_row, "csum_a_money", this.dw_list.GetItemDouble(li_oneLess, "csum_a_money"));
				this.dw_list.SetItemDouble(li_row, "csum_a_tax", this.dw_list.GetItemDouble(li_oneLess, "csum_a_tax"));
				this.dw_list.SetItemDouble(li_row, "csum_b_money", this.dw_list.GetItemDouble(li_oneLess, "csum_b_money"));
				this.dw_list.SetItemDouble(li_row, "csum_b_tax", this.dw_list.GetItemDouble(li_oneLess, "csum_b_tax"));
				this.dw_list.SetItemDouble(li_row, "csum_c_money", this.dw_list.GetItemDouble(li_oneLess, "csum_c_money"));
				this.dw_list.SetItemDouble(li_row, "csum_c_tax", this.dw_list.GetItemDouble(li_oneLess, "csum_c_tax"));
			}

			this.dw_list.SetItemString(li_row, "yearsum", "신규");
			// Redraw was switched off before the insert. Turning it back on and refreshing shows
			// all the edits at once.
			this.dw_list.SetRedrawOn();
			this.dw_list.Refresh();	this.dw_list.Invalidate(false); this.dw_list.Focus();
			// Editing starts in the company column.
			dw_list.SetColumn("notecompany");
			// 1 : 거래처
			loadClientList();

			// AcceptText commits the value being edited in the current column to the row data.
			this.dw_list.AcceptText();
			
			if (this.dw_list.FirstRowOnPage == li_row) {
				li_oneLess = li_row - 5;
			}
		}
		/// <summary>
		/// Runs the same steps as labelAdd_Click and has an event-handler signature. It leaves
		/// redraw alone, does not reload the client list, and writes the default project exactly as
		/// read.
		/// </summary>
		private void addNewLine(object sender, System.EventArgs e)
		{
			bool		lb_useCopy		= false,		lb_copyDate		= false, 
						lb_copyCode		= false,		lb_copyCompany	= false, 
						lb_copyDetail	= false,		lb_copyReceipt	= false, 
						lb_copyMemo		= false,		lb_copyProject	= false, 
						lb_copyMoney	= false				;
			string		ls_dMemo		= "",			ls_dCompany		= "", 
						ls_dCodeID		= "",			ls_codeType		= "",
						ls_sql			= ""				;
			int			li_dReceipt		= 0,			li_dProject		= 0				;

			this.monthCalendar1.Visible = false			;
			this.dw_client_mini.Visible = false			;
			this.dw_notememo_mini.Visible = false		;
			this.dw_code_mini.Visible = false			;
			
			// As in labelAdd_Click, a true checkRegister() result stops the method before anything
			// changes.
			if (checkRegister()) return			;

			string			ls_today;
			int				li_row, li_oneLess, li_yearMonth, li_monthRow,
							ii_quater, li_year, li_quater, li_month, li_maxMonth;
			ls_today =  System.DateTime.Now.Year.ToString();
			if (System.DateTime.Now.Month < 10) {
				ls_today = ls_today + "0" + System.DateTime.Now.Month.ToString();
			}
			else {
				ls_today = ls_today + System.DateTime.Now.Month.ToString();
			}
			if (System.DateTime.Now.Day < 10) {
				ls_today = ls_today + "0" + System.DateTime.Now.Day.ToString();
			}
			else {
				ls_today = ls_today + System.DateTime.Now.Day.ToString();
			}

			// datawindow data sorting for adding
			ib_retrieve = true;
			for (li_row = 1; li_row < this.dw_list.RowCount + 1; li_row++) {
				this.dw_list.SelectRow(li_row, false);
			}
			// Without SetRedrawOff, the grid is not held back from repainting while the new row is
			// filled.
			li_row = this.dw_list.InsertRow(0);
			this.dw_list.SetItemString(li_row, "notedate", ls_today);
			this.resizeDW();
			this.dw_list.SetItemString(li_row, "row_status", "I");
			ib_retrieve = true;
			ib_retrieve = false;
			
			// 입력세팅값들을 가져옴.
			System.Data.OleDb.OleDbDataReader		loo_data;
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) this.oleDbConnection1.Open();
			ls_sql =  " select ";
			ls_sql += "		useCopy, copy1, copy2, copy3, copy4, copy5, copy6, copy7, copy8, ";
			ls_sql += "		dCodeID, dCompany, dMemo, dReceipt, dProject ";
			ls_sql += "	from ";
			ls_sql += "		setUpTable ";
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			loo_data = this.oleDbCommand1.ExecuteReader();
			// Flags and defaults are gathered as in labelAdd_Click: flags only switch on, and the
			// last setUpTable row supplies the defaults.
			while (loo_data.Read()) {
				if (loo_data.GetString(0) == "Y") lb_useCopy = true;
				if (loo_data.GetString(1) == "Y") lb_copyDate = true;
				if (loo_data.GetString(2) == "Y") lb_copyCode = true;
				if (loo_data.GetString(3) == "Y") lb_copyCompany = true;
				if (loo_data.GetString(4) == "Y") lb_copyDetail = true;
				if (loo_data.GetString(5) == "Y") lb_copyReceipt = true;
				if (loo_data.GetString(6) == "Y") lb_copyMemo = true;
				if (loo_data.GetString(7) == "Y") lb_copyProject = true;
				if (loo_data.GetString(8) == "Y") lb_copyMoney = true;
				
				// default data
				ls_dCodeID = loo_data.GetString(9);
				ls_dCompany = loo_data.GetString(10);
				ls_dMemo = loo_data.GetString(11);
				li_dReceipt = loo_data.GetInt32(12);
				li_dProject = loo_data.GetInt32(13);
			}
			loo_data.Close();
			this.oleDbCommand1.Dispose();
			// default data에 codeid가 있는지 확인
			int	li_count	=	0;
			ls_sql =  " select ";
			ls_sql += "		count(*) ";
			ls_sql += "	from ";
			ls_sql += "		codeManager ";
			ls_sql += "	where ";
			ls_sql +=  "		codeid = ?";
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.AddWithValue("@codeid", ls_dCodeID);
			// A failed count counts as zero, so the default code is then dropped.
			try {
				li_count
					=	Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
			}
			catch(Exception) {
				li_count = 0;
			}
			this.oleDbCommand1.Dispose();

			if (li_count > 0) {
				// default data에 codeid가 있으면 codeType 가져옴.
				ls_sql =  " select ";
				ls_sql += "		codeType ";
				ls_sql += "	from ";
				ls_sql += "		codeManager ";
				ls_sql += "	where ";
				ls_sql +=  "		codeid = ?";
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.Parameters.AddWithValue("@codeid", ls_dCodeID);
				ls_codeType = this.oleDbCommand1.ExecuteScalar().ToString();
				this.oleDbCommand1.Dispose();
			}
			else {
				// default data에 codeid가 없으면 "" 대입.
				ls_codeType = "";
				ls_dCodeID = "0";
			}
			this.oleDbConnection1.Close();

			// 마지막 row가 추가된 것임.
			li_oneLess = li_row - 1;
			if (li_row == 1) li_oneLess = li_row + 1;
			// Uses the same gate as labelAdd_Click: copying needs useCopy and a new row at
			// position 3 or later.
			if (lb_useCopy && this.dw_list.RowCount > 0 &&
				(li_oneLess < (this.dw_list.RowCount + 1)) && li_oneLess > 0 &&
				this.dw_list.RowCount > 1 && li_oneLess > 1) {
				if (this.dw_list.RowCount > 1) {
					if (lb_copyDate)	this.dw_list.SetItemString(li_row, "notedate",   this.dw_list.GetItemString(li_oneLess, "notedate"));
					if (lb_copyCode) {
						this.dw_list.SetItemString(li_row, "codeid", this.dw_list.GetItemString(li_oneLess, "codeid"));
						this.dw_list.SetItemString(li_row, "codeType", this.dw_list.GetItemString(li_oneLess, "codeType"));
					}
					if (lb_copyCompany)	this.dw_list.SetItemString(li_row, "notecompany",this.dw_list.GetItemString(li_oneLess, "notecompany"));
					if (lb_copyDetail)	this.dw_list.SetItemString(li_row, "notedetail", this.dw_list.GetItemString(li_oneLess, "notedetail"));
					if (lb_copyReceipt)	this.dw_list.SetItemDouble(li_row, "noterecipt", this.dw_list.GetItemDouble(li_oneLess, "noterecipt"));
					if (lb_copyMemo)	this.dw_list.SetItemString(li_row, "notememo",   this.dw_list.GetItemString(li_oneLess, "notememo"));
					if (lb_copyProject)	this.dw_list.SetItemDouble(li_row, "p_no",       this.dw_list.GetItemDouble(li_oneLess, "p_no"));
					if (lb_copyMoney) {
						this.dw_list.SetItemDouble(li_row, "a_money",    this.dw_list.GetItemDouble(li_oneLess, "a_money"));
						this.dw_list.SetItemDouble(li_row, "a_tax",      this.dw_list.GetItemDouble(li_oneLess, "a_tax"));
						this.dw_list.SetItemDouble(li_row, "b_money",    this.dw_list.GetItemDouble(li_oneLess, "b_money"));
						this.dw_list.SetItemDouble(li_row, "b_tax",      this.dw_list.GetItemDouble(li_oneLess, "b_tax"));
						this.dw_list.SetItemDouble(li_row, "c_money",    this.dw_list.GetItemDouble(li_oneLess, "c_money"));
						this.dw_list.SetItemDouble(li_row, "c_tax",      this.dw_list.GetItemDouble(li_oneLess, "c_tax"));
					}
				}
			}
			else {
				// 세팅값 입력
				if (ls_dCodeID != "0") {
					this.dw_list.SetItemString(li_row, "codeid", ls_dCodeID);
					this.dw_list.SetItemString(li_row, "codeType", ls_codeType);
				}
				this.dw_list.SetItemString(li_row, "notecompany", ls_dCompany);
				this.dw_list.SetItemString(li_row, "notedetail", ls_dMemo);
				this.dw_list.SetItemDouble(li_row, "noterecipt", li_dReceipt);
				// p_no receives dProject unchanged, so a stored -1 reaches the grid as -1.
				this.dw_list.SetItemDouble(li_row, "p_no", li_dProject);
			}

			ii_quater	=	0;
			li_month = this.comboBoxMonth.SelectedIndex;
			li_year = this.comboBoxYear.SelectedIndex + 2000;
			if (this.ii_quaterType == 0) {
				if (li_month < 7) ii_quater = 1;
				else ii_quater = 2;
			}
			else {
				if (li_month < 4) ii_quater = 1;
				else if (li_month < 7) ii_quater = 2;
				else if (li_month < 10) ii_quater = 3;
				else ii_quater = 4;
			}

			this.dw_list.SetItemString(li_row, "yearsum", "신규");			this.dw_list.SetItemDouble(li_row, "li_quater", ii_quater);

			// Month and period handling matches labelAdd_Click: index 0 takes the highest month
			// found in the data.
			if (li_month > 0) {
				this.dw_list.SetItemString(li_row, "li_month", li_month.ToString() + " 월");
				if (li_month < 10) {
					this.dw_list.SetItemString(li_row, "yearmonthsum", li_year.ToString() + "0" + li_month.ToString());
				}
				else {
					this.dw_list.SetItemString(li_row, "yearmonthsum", li_year.ToString() + li_month.ToString());
				}
				this.dw_list.SetItemString(li_row, "quatersum", li_year.ToString() + ii_quater.ToString());
			}
			else {
				li_maxMonth = 0;
				// The month scan reads every row, the newly appended one included.
				for (li_monthRow = 1; li_monthRow < this.dw_list.RowCount + 1; li_monthRow++) {
					if (this.dw_list.GetItemString(li_monthRow, "codeid") != "-1") {
						if (this.dw_list.GetItemString(li_monthRow, "yearmonthsum").Length == 6 &&
						    li_maxMonth < System.Convert.ToInt32(this.dw_list.GetItemString(li_monthRow, "yearmonthsum").Substring(4, 2))) {
							li_maxMonth = System.Convert.ToInt32(this.dw_list.GetItemString(li_monthRow, "yearmonthsum").Substring(4, 2));
						}
					}
				}

				if (this.ii_quaterType == 0) {
					if (li_maxMonth < 7) ii_quater = 1;
					else ii_quater = 2;
				}
				else {
					if (li_maxMonth < 4) ii_quater = 1;
					else if (li_maxMonth < 7) ii_quater = 2;
					else if (li_maxMonth < 10) ii_quater = 3;
					else ii_quater = 4;
				}

				this.dw_list.SetItemString(li_row, "li_month", li_maxMonth.ToString() + " 월");
				if (li_maxMonth < 10) {
					this.dw_list.SetItemString(li_row, "yearmonthsum", li_year.ToString() + "0" + li_maxMonth.ToString());
				}
				else {
					this.dw_list.SetItemString(li_row, "yearmonthsum", li_year.ToString() + li_maxMonth.ToString());
				}
				this.dw_list.SetItemString(li_row, "quatersum", li_year.ToString() + ii_quater.ToString());
			}

			this.dw_list.SetRow(li_row);
			this.dw_list.SelectRow(li_row, true);
			this.dw_list.ScrollToRow(li_row);
			
			// Carries the cumulative totals over from the row above, as in the other add path.
			li_oneLess = li_row - 1;
			if (li_oneLess > 0) {
				this.dw_list.SetItemDouble(li_row, "sum_a_money", this.dw_list.GetItemDouble(li_oneLess, "sum_a_money"));
				this.dw_list.SetItemDouble(li_row, "sum_a_tax", this.dw_list.GetItemDouble(li_oneLess, "sum_a_tax"));
				this.dw_list.SetItemDouble(li_row, "sum_b_money", this.dw_list.GetItemDouble(li_oneLess, "sum_b_money"));
				this.dw_list.SetItemDouble(li_row, "sum_b_tax", this.dw_list.GetItemDouble(li_oneLess, "sum_b_tax"));
				this.dw_list.SetItemDouble(li_row, "sum_c_money", this.dw_list.GetItemDouble(li_oneLess, "sum_c_money"));
				this.dw_list.SetItemDouble(li_row, "sum_c_tax", this.dw_list.GetItemDouble(li_oneLess, "sum_c_tax"));
				
				this.dw_list.SetItemDouble(li_row, "csum_a_money", this.dw_list.GetItemDouble(li_oneLess, "csum_a_money"));
				this.dw_list.SetItemDouble(li_row, "csum_a_tax", this.dw_list.GetItemDouble(li_oneLess, "csum_a_tax"));
				this.dw_list.SetItemDouble(li_row, "csum_b_money", this.dw_list.GetItemDouble(li_oneLess, "csum_b_money"));
				this.dw_list.SetItemDouble(li_row, "csum_b_tax", this.dw_list.GetItemDouble(li_oneLess, "csum_b_tax"));
				this.dw_list.SetItemDouble(li_row, "csum_c_money", this.dw_list.GetItemDouble(li_oneLess, "csum_c_money"));
				this.dw_list.SetItemDouble(li_row, "csum_c_tax", this.dw_list.GetItemDouble(li_oneLess, "csum_c_tax"));
			}
			
			this.dw_list.SetItemString(li_row, "yearsum", "신규");
			// Focus moves to the grid, then to the company column, without a Refresh call.
			this.dw_list.Focus();
			dw_list.SetColumn("notecompany");
			
			this.dw_list.AcceptText();
			
			if (this.dw_list.FirstRowOnPage == li_row) {
				li_oneLess = li_row - 5;
			}
		}
		/// <summary>
		/// Writes heading texts from setUpTable into dw_print through Modify expressions of the
		/// form name.text = 'value'. With checkBoxShowTotal checked, only the three total headings
		/// are set. Otherwise the per-column headings are set, and the tax headings only when
		/// checkBoxShowVAT is checked. The last four selected columns are not read here.
		/// </summary>
		private void setDwTitle() {
			string		ls_sql =  "";
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) this.oleDbConnection1.Open();
			ls_sql =  " select ";
			ls_sql += "		i_title, o_title, s_title, i_title1, i_title2, o_title1, o_title2, s_title1, s_title2, setNote_WithRMoney, setNote_QuaterSum, setNote_ShowVAT, setNote_ShowTotal ";
			ls_sql += "	from ";
			ls_sql += "		setUpTable ";
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			System.Data.OleDb.OleDbDataReader		loo_data = this.oleDbCommand1.ExecuteReader();
			// Every setUpTable row is applied in turn, so with several rows the last row's texts
			// remain.
			while (loo_data.Read()) {
				if (checkBoxShowTotal.Checked) {
					// Columns 0–2 hold the a, b and c total headings. Columns 3–8 hold a money, a
					// tax, b money, b tax, c money and c tax.
					dw_print.Modify("t_a_total.text = '" + loo_data.GetString(0) + "'");
					dw_print.Modify("t_b_total.text = '" + loo_data.GetString(1) + "'");
					if (ii_noteListType != 2) {
						dw_print.Modify("t_c_total.text = '" + loo_data.GetString(2) + "'");
					}
				}
				else {
					dw_print.Modify("a_money_tt1.text = '" + loo_data.GetString(3) + "'");
					if (checkBoxShowVAT.Checked) {
						dw_print.Modify("a_tax_tt1.text = '" + loo_data.GetString(4) + "'");
					}
					dw_print.Modify("b_money_tt1.text = '" + loo_data.GetString(5) + "'");
					if (checkBoxShowVAT.Checked) {
						dw_print.Modify("b_tax_tt1.text = '" + loo_data.GetString(6) + "'");
					}
					// When ii_noteListType is 2, the c headings are left as they are.
					if (ii_noteListType != 2) {
						dw_print.Modify("c_money_tt1.text = '" + loo_data.GetString(7) + "'");
						if (checkBoxShowVAT.Checked) {
							dw_print.Modify("c_tax_tt1.text = '" + loo_data.GetString(8) + "'");
						}
					}
				}
			}
			loo_data.Close();
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
		}
		/// <summary>
		/// Applies the setUpTable headings to dw_list and stores the quarter-sum setting and
		/// readyNewLine value in fields. It then makes the four option checkboxes match the stored
		/// Y/N flags and runs their CheckedChanged handlers.
		/// </summary>
		private void setNoteListType() {
			string			ls_sql			=	""	;
			bool			lb_withRMoney	= false,
							lb_showVAT		= false,
							lb_showTotal	= false;
			
			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			ls_sql =  " select ";
			ls_sql += "		i_title, o_title, s_title, i_title1, i_title2, o_title1, o_title2, s_title1, s_title2, setNote_WithRMoney, setNote_QuaterSum, setNote_ShowVAT, setNote_ShowTotal, readyNewLine ";
			ls_sql += "	from ";
			ls_sql += "		setUpTable ";
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			System.Data.OleDb.OleDbDataReader		loo_data = this.oleDbCommand1.ExecuteReader();
			while (loo_data.Read()) {
				// Unlike setDwTitle, this sets the total and per-column headings, tax included,
				// regardless of the checkboxes. Only the c headings depend on ii_noteListType.
				dw_list.Modify("t_a_total.text = '" + loo_data.GetString(0) + "'");
				dw_list.Modify("t_b_total.text = '" + loo_data.GetString(1) + "'");
				if (ii_noteListType != 2) {
					dw_list.Modify("t_c_total.text = '" + loo_data.GetString(2) + "'");
				}
				dw_list.Modify("a_money_tt1.text = '" + loo_data.GetString(3) + "'");
				dw_list.Modify("a_tax_tt1.text = '" + loo_data.GetString(4) + "'");
				dw_list.Modify("b_money_tt1.text = '" + loo_data.GetString(5) + "'");
				dw_list.Modify("b_tax_tt1.text = '" + loo_data.GetString(6) + "'");
				if (ii_noteListType != 2) {
					dw_list.Modify("c_money_tt1.text = '" + loo_data.GetString(7) + "'");
					dw_list.Modify("c_tax_tt1.text = '" + loo_data.GetString(8) + "'");
				}
				if (loo_data.GetString(9) == "Y")	lb_withRMoney = true;
				// ib_setNote_QuaterSum is a field; this method only switches it on and never sets
				// it to false.
				if (loo_data.GetString(10) == "Y") ib_setNote_QuaterSum = true;
				if (loo_data.GetString(11) == "Y") lb_showVAT = true;
				if (loo_data.GetString(12) == "Y") lb_showTotal = true;
				
				// readyNewLine is read as a 32-bit integer into the field ii_readyNewLine.
				ii_readyNewLine = loo_data.GetInt32(13);
			}
			loo_data.Close();
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			// On the first call, each checkbox is assigned directly and ib_firstSet is cleared, so
			// every later call takes the else branch.
			if (ib_firstSet) {
				if (lb_withRMoney) {
					this.chkBoxWithRMoney.Checked = true;
				}
				else {
					this.chkBoxWithRMoney.Checked = false;
				}
				ib_retrieve = false;
				if (ib_setNote_QuaterSum) {
					checkBoxQuaterSum.Checked = true;
				}
				else {
					this.checkBoxQuaterSum.Checked = false;
				}
				if (lb_showVAT) {
					this.checkBoxShowVAT.Checked = true;
				}
				else {
					this.checkBoxShowVAT.Checked = false;
				}
				if (lb_showTotal) {
					this.checkBoxShowTotal.Checked = true;
				}
				else {
					this.checkBoxShowTotal.Checked = false;
				}
				ib_firstSet = false;
			}
			else {
				// Later calls assign Checked only when it differs from the stored flag. A WinForms
				// CheckBox raises CheckedChanged when Checked actually changes.
				if (lb_withRMoney && !this.chkBoxWithRMoney.Checked) {
					this.chkBoxWithRMoney.Checked = true;
				}
				else if (!lb_withRMoney && this.chkBoxWithRMoney.Checked) {
					this.chkBoxWithRMoney.Checked = false;
				}
				ib_retrieve = false;
				if (ib_setNote_QuaterSum && !this.checkBoxQuaterSum.Checked) {
					this.checkBoxQuaterSum.Checked = true;
				}
				else if (!ib_setNote_QuaterSum && this.checkBoxQuaterSum.Checked) {
					this.checkBoxQuaterSum.Checked = false;
				}
				if (lb_showVAT && !this.checkBoxShowVAT.Checked) {
					this.checkBoxShowVAT.Checked = true;
				}
				else if (!lb_showVAT && this.checkBoxShowVAT.Checked) {
					this.checkBoxShowVAT.Checked = false;
				}
				if (lb_showTotal && !this.checkBoxShowTotal.Checked) {
					this.checkBoxShowTotal.Checked = true;
				}
				else if (!lb_showTotal && this.checkBoxShowTotal.Checked) {
					this.checkBoxShowTotal.Checked = false;
				}
			}
			// The four handlers are called directly with null EventArgs, so they run even when no
			// Checked value changed. A checkbox whose value did change above has already raised
			// CheckedChanged, so its handler can run twice.
			this.chkBoxWithRMoney_CheckedChanged(this, null);
			this.checkBoxQuaterSum_CheckedChanged(this, null);
			this.checkBoxShowVAT_CheckedChanged(this, null);
			this.checkBoxShowTotal_CheckedChanged(this, null);
			
			this.dw_list.Focus();
			// notedetail is made the current column only when the grid has at least one row.
			if (this.dw_list.RowCount > 0) {
				dw_list.SetColumn("notedetail");
			}
		}
	}
}
