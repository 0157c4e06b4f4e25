/*
 * Shows per-project sales and purchase totals for a chosen date range in a DataWindow list, read
 * from a Jet database over OLE DB. readData does the work: it turns the two pickers into yyyyMMdd
 * bounds, loads the visible projects of the chosen status, and runs sum queries against noteData
 * for each row, with an optional adjustment for unpaid groups. It then reapplies the last header
 * sort. Date changes, activation, the status radio button, the check box and the search dialog all
 * call readData, and ib_load and ib_activating keep it from running at the wrong moment. Export
 * copies the list into a hidden DataWindow with a header row, and print shares the list's data
 * with another hidden DataWindow.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using System.Data.OleDb;
using Microsoft.Office.Interop.Excel;

namespace millionaireMain {
	public class FormProjectStatus : System.Windows.Forms.Form {
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// The visible list. Rows are numbered from 1, and a_money and b_money hold totals that
		/// readData fills after the project rows are inserted.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		/// <summary>
		/// True only while the load handler sets the default start date. Both picker handlers
		/// return early while it is set.
		/// </summary>
		private bool ib_load = false;
		private bool ib_retrieve = false;
		/// <summary>
		/// Blocks a nested reload while an activation reload is running. It is cleared in a finally
		/// block, so an exception does not stop later activations from reloading.
		/// </summary>
		private bool ib_activating = false;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.CheckBox checkBoxIncludePaid;
		private System.Windows.Forms.Label labelSearchSort;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Column name and direction ('a' or 'd') kept across reloads. sortList joins them into an
		/// expression such as "p_name a", so each retrieve reapplies the user's last header sort.
		/// </summary>
		private string is_sort = "p_name";
		private string is_sortType = "a";
		/// <summary>
		/// Search mode set by labelSearchSort_Click: 0 code id, 1 company, 2 detail, 3 receipt
		/// amount. With the default 2 and an empty term, the pattern is "%%", which passes every
		/// row whose notedetail is not null.
		/// </summary>
		private int ii_searchType = 2;
		private string is_searchData = "";

		public FormProjectStatus() {
			InitializeComponent();

			// The startup folder holds the DataWindow library and, with the default folder
			// setting, the database file.
			string temp = System.Windows.Forms.Application.StartupPath;

			// This value means the database file sits in the application folder. Any other value
			// is taken as the folder path.
			if(millionaireMain.is_dbFolder == "기본 폴더") {
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + temp + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			} else {
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			// Replaces the designer's library path with the one in the application folder.
			this.dw_list.LibraryList = temp + "\\millionaire.pbl";
			this.dw_list.DataWindowObject = "dw_project_status";

			// dw_print and dw_excel are never added to Controls. They are used only for printing
			// and export.
			this.dw_print = new Sybase.DataWindow.DataWindowControl();
			this.dw_print.LibraryList = temp + "\\millionaire.pbl";
			this.dw_print.DataWindowObject = "dw_project_status_print";

			this.dw_excel = new Sybase.DataWindow.DataWindowControl();
			this.dw_excel.LibraryList = temp + "\\millionaire.pbl";
			this.dw_excel.DataWindowObject = "dw_project_status_excel";

			this.dw_list.SetRedrawOn();
			this.dw_excel.SetRedrawOn();
			this.dw_print.SetRedrawOn();
		}
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormProjectStatus));
			this.panel2 = new System.Windows.Forms.Panel();
			this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelExcel = new System.Windows.Forms.Label();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.labelSearchSort = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.labelSearchSort);
			this.panel2.Controls.Add(this.checkBoxIncludePaid);
			this.panel2.Controls.Add(this.radioButton2);
			this.panel2.Controls.Add(this.radioButton1);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.dateTimePickerTo);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.dateTimePickerFrom);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1044, 36);
			this.panel2.TabIndex = 133;
			// 
			// checkBoxIncludePaid
			// 
			this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxIncludePaid.Checked = true;
			this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxIncludePaid.Location = new System.Drawing.Point(751, 7);
			this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
			this.checkBoxIncludePaid.Size = new System.Drawing.Size(130, 24);
			this.checkBoxIncludePaid.TabIndex = 143;
			this.checkBoxIncludePaid.Text = "미수/미결금 체크";
			this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
			// 
			// radioButton2
			// 
			this.radioButton2.BackColor = System.Drawing.Color.Transparent;
			this.radioButton2.ForeColor = System.Drawing.Color.Black;
			this.radioButton2.Location = new System.Drawing.Point(129, 8);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.TabIndex = 138;
			this.radioButton2.TabStop = true;
			this.radioButton2.Text = "완료 프로젝트";
			this.radioButton2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// radioButton1
			// 
			this.radioButton1.BackColor = System.Drawing.Color.Transparent;
			this.radioButton1.Checked = true;
			this.radioButton1.ForeColor = System.Drawing.Color.Black;
			this.radioButton1.Location = new System.Drawing.Point(12, 8);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(116, 24);
			this.radioButton1.TabIndex = 137;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "진행중 프로젝트";
			this.radioButton1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(666, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 136;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(588, 8);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 135;
			this.labelExcel.Text = "엑셀 저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Location = new System.Drawing.Point(417, 7);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(160, 21);
			this.dateTimePickerTo.TabIndex = 140;
			this.dateTimePickerTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(400, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 13);
			this.label1.TabIndex = 133;
			this.label1.Text = "~";
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Location = new System.Drawing.Point(238, 7);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(160, 21);
			this.dateTimePickerFrom.TabIndex = 139;
			this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_project_status";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = @"E:\Project\obsatec 간편 장부\millionaireMain\bin\Debug\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = ((Sybase.DataWindow.DataWindowScrollBars)(((Sybase.DataWindow.DataWindowScrollBars.Vertical | Sybase.DataWindow.DataWindowScrollBars.Horizontal) 
				| Sybase.DataWindow.DataWindowScrollBars.HorizontalAlwaysVisible)));
			this.dw_list.Size = new System.Drawing.Size(1044, 530);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1044, 530);
			this.panel1.TabIndex = 134;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "유리트간펹장부_프로젝트 현황";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// labelSearchSort
			// 
			this.labelSearchSort.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearchSort.Image = ((System.Drawing.Image)(resources.GetObject("labelSearchSort.Image")));
			this.labelSearchSort.Location = new System.Drawing.Point(870, 8);
			this.labelSearchSort.Name = "labelSearchSort";
			this.labelSearchSort.Size = new System.Drawing.Size(51, 20);
			this.labelSearchSort.TabIndex = 152;
			this.labelSearchSort.Text = "검색";
			this.labelSearchSort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearchSort.Click += new System.EventHandler(this.labelSearchSort_Click);
			// 
			// FormProjectStatus
			// 
			this.ClientSize = new System.Drawing.Size(1044, 566);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormProjectStatus";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "프로젝트 현황";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormMainNote_Load);
			this.Activated += new System.EventHandler(this.FormProjectStatus_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private void pictureBoxClose_Click(object sender, System.EventArgs e) {
			
			this.Close();
		}

		/// <summary>
		/// Rebuilds the list from scratch on one connection, which is opened here if needed and
		/// closed at the end. It runs one query for the project rows, then a totals query for each
		/// row, plus two adjustment queries per row when the check box is set.
		/// </summary>
		private void readData() {
			string ls_sql = "";
			int ll_row = 0;
			string ls_day;
			string ls_day2;
			object lo_param;
			System.Data.OleDb.OleDbDataReader oleReader;

			// Builds yyyyMMdd from the picker, e.g. 5 March 2024 gives "20240305". The padding
			// keeps every value at 8 characters.
			ls_day = this.dateTimePickerFrom.Value.Year.ToString();
			if(this.dateTimePickerFrom.Value.Month < 10) {
				ls_day = ls_day + "0" + this.dateTimePickerFrom.Value.Month.ToString();
			} else {
				ls_day = ls_day + this.dateTimePickerFrom.Value.Month.ToString();
			}
			if(this.dateTimePickerFrom.Value.Day < 10) {
				ls_day = ls_day + "0" + this.dateTimePickerFrom.Value.Day.ToString();
			} else {
				ls_day = ls_day + this.dateTimePickerFrom.Value.Day.ToString();
			}

			ls_day2 = this.dateTimePickerTo.Value.Year.ToString();
			if(this.dateTimePickerTo.Value.Month < 10) {
				ls_day2 = ls_day2 + "0" + this.dateTimePickerTo.Value.Month.ToString();
			} else {
				ls_day2 = ls_day2 + this.dateTimePickerTo.Value.Month.ToString();
			}
			if(this.dateTimePickerTo.Value.Day < 10) {
				ls_day2 = ls_day2 + "0" + this.dateTimePickerTo.Value.Day.ToString();
			} else {
				ls_day2 = ls_day2 + this.dateTimePickerTo.Value.Day.ToString();
			}
			//읽어 오기.!!!
			ib_retrieve = true;

			// Redraw stays off through filling and sorting, so the list is painted once in its
			// final order.
			this.dw_list.SetRedrawOff();
			// Clearing first keeps repeated reloads from appending duplicate project rows.
			this.dw_list.Reset();

			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}
			ls_sql += " select ";
			ls_sql += "		p_no, p_memo, p_name ";
			ls_sql += "	from ";
			ls_sql += "		projectManager ";
			ls_sql += " where ";
			ls_sql += "		p_visible = 'Y'";
			// The radio button picks the project status. 'Y' rows are listed when radioButton1 is
			// checked, and 'N' rows otherwise.
			if(this.radioButton1.Checked) {
				ls_sql += "		and p_status = 'Y' ";
			} else {
				ls_sql += "		and p_status = 'N' ";
			}
			ls_sql += "	order by p_name asc ";

			// The command field is replaced for every query, and each one is disposed after its
			// reader closes.
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			oleReader = this.oleDbCommand1.ExecuteReader();
			while(oleReader.Read()) {
				// InsertRow(0) appends after the last row, so rows keep the p_name order from the
				// query until sortList runs.
				ll_row = this.dw_list.InsertRow(0);
				// p_no is read as a 32-bit integer and stored through SetItemDouble. The later
				// queries read it back with GetItemDouble.
				this.dw_list.SetItemDouble(ll_row, "p_no", oleReader.GetInt32(0));
				this.dw_list.SetItemString(ll_row, "p_memo", oleReader.GetString(1));
				this.dw_list.SetItemString(ll_row, "p_name", oleReader.GetString(2));
			}
			oleReader.Close();
			this.oleDbCommand1.Dispose();

			//합산 !!!
			for(int i = 1; i < this.dw_list.RowCount + 1; i++) {
				ls_sql = " select ";
				// Each sum adds amount and tax. With no matching notes, SUM returns NULL, and the
				// IsDBNull checks below leave that column as InsertRow created it.
				ls_sql += "		sum(a_money + a_tax), sum(b_money + b_tax) ";
				ls_sql += " from ";
				ls_sql += "		noteData ";
				ls_sql += " where ";
				// p_no is stored as a double, and whole numbers format without decimals, so the
				// text is a plain integer.
				ls_sql += "		p_no = " + this.dw_list.GetItemDouble(i, "p_no").ToString();
				ls_sql += "		and cashNoteOnly = 'N' ";

				lo_param = null;
				// Only one "?" is ever added and OLE DB binds by position, so the parameter name
				// does not matter. Types outside 0 to 3 add no filter.
				if(ii_searchType > -1) {
					if(ii_searchType == 0) {
						ls_sql = ls_sql + "		and codeid = ? ";
						lo_param = is_searchData;
					} else if(ii_searchType == 1) {
						ls_sql = ls_sql + "		and notecompany like ? ";
						lo_param = "%" + is_searchData + "%";
					} else if(ii_searchType == 2) {
						ls_sql = ls_sql + "		and notedetail like ? ";
						lo_param = "%" + is_searchData + "%";
					} else if(ii_searchType == 3) {
						double ld_receipt;
						// If parsing fails, ld_receipt stays 0 and the filter matches noterecipt =
						// 0.
						double.TryParse(is_searchData, out ld_receipt);
						ls_sql = ls_sql + "		and noterecipt = ? ";
						lo_param = ld_receipt;
					}
				}

				// Both bounds are zero-padded yyyyMMdd strings, so comparing them as text matches
				// date order.
				ls_sql += "		and notedate between '" + ls_day + "' and '" + ls_day2 + "'";

				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
				if(lo_param != null) {
					this.oleDbCommand1.Parameters.AddWithValue("?", lo_param);
				}
				oleReader = this.oleDbCommand1.ExecuteReader();
				while(oleReader.Read()) {
					// A failure while reading or setting a sum is swallowed, and that column keeps
					// its earlier value.
					try	{
						if(!oleReader.IsDBNull(0)) {
							this.dw_list.SetItemDouble(i, "a_money", oleReader.GetDouble(0));
						}
						if(!oleReader.IsDBNull(1)) {
							this.dw_list.SetItemDouble(i, "b_money", oleReader.GetDouble(1));
						}
					} catch (System.Exception) {}
				}
				oleReader.Close();
				this.oleDbCommand1.Dispose();

				// Replaces each unpaid group's full amount with its paid part, e.g. sales
				// 1,000,000 with unpaid rows of 300,000 of which 100,000 is paid gives 1,000,000 -
				// 300,000 + 100,000 = 800,000.
				if(this.checkBoxIncludePaid.Checked) {
					ls_sql = " select ";
					ls_sql += "		sum(a_money + a_tax), sum(paidMoney) ";
					ls_sql += " from ";
					ls_sql += "		noteData ";
					ls_sql += " where ";
					ls_sql += "		p_no = " + this.dw_list.GetItemDouble(i, "p_no").ToString();
					ls_sql += "		and cashNoteOnly = 'N' ";
					// These two queries do not apply the search filter.
					ls_sql += "		and noteMemo = '미수' ";
					ls_sql += "		and notedate between '" + ls_day + "' and '" + ls_day2 + "'";

					this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
					oleReader = this.oleDbCommand1.ExecuteReader();
					while(oleReader.Read()) {
						if(!oleReader.IsDBNull(0)) {
							// This reads the a_money value set by the totals query for the same
							// row, so the adjustment must run after that query.
							this.dw_list.SetItemDouble(i, "a_money", this.dw_list.GetItemDouble(i, "a_money") - oleReader.GetDouble(0) + oleReader.GetDouble(1));
						}
					}
					oleReader.Close();
					this.oleDbCommand1.Dispose();

					ls_sql = " select ";
					ls_sql += "		sum(b_money + b_tax), sum(paidMoney) ";
					ls_sql += " from ";
					ls_sql += "		noteData ";
					ls_sql += " where ";
					ls_sql += "		p_no = " + this.dw_list.GetItemDouble(i, "p_no").ToString();
					ls_sql += "		and cashNoteOnly = 'N' ";
					ls_sql += "		and noteMemo = '미결' ";
					ls_sql += "		and notedate between '" + ls_day + "' and '" + ls_day2 + "'";

					this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
					oleReader = this.oleDbCommand1.ExecuteReader();
					while(oleReader.Read()) {
						if(!oleReader.IsDBNull(0)) {
							// Same adjustment for purchases, using the '미결' notes and b_money.
							this.dw_list.SetItemDouble(i, "b_money", this.dw_list.GetItemDouble(i, "b_money") - oleReader.GetDouble(0) + oleReader.GetDouble(1));
						}
					}
					oleReader.Close();
					this.oleDbCommand1.Dispose();
				}
			}

			this.oleDbConnection1.Close();
			ib_retrieve = false;

			// Sorting after the fill keeps the user's chosen column and direction across reloads.
			this.sortList();

			this.dw_list.SetRedrawOn();
			this.dw_list.Refresh();
			this.dw_list.Focus();

			// The search applies to one retrieve only. Later refreshes from a date change,
			// activation or the check box fall back to a notedetail match on an empty term.
			ii_searchType = 2;
			is_searchData = "";
		}

		/// <summary>
		/// No data is read here. The Activated event that follows the first show does the retrieve,
		/// and dateTimePickerTo keeps its default value.
		/// </summary>
		private void FormMainNote_Load(object sender, System.EventArgs e) {
			// Stops the From picker's ValueChanged from retrieving while the default date is set.
			ib_load = true;
			int ai_year;
			int ai_month;
			int ai_day;
			ai_year = System.DateTime.Now.Year;
			ai_month = System.DateTime.Now.Month;
			ai_day = System.DateTime.Now.Day;
			ai_day = ai_day + 1;
			// The start is the first day of the current month, e.g. on any day of January it
			// becomes 1 January.
			if(ai_day > System.DateTime.DaysInMonth(ai_year, ai_month)) {
				ai_day = 1;
				ai_month = ai_month + 1;
				if(ai_month == 13) {
					ai_month = 1;
					ai_year = ai_year + 1;
				}
			}
			System.DateTime ld;
			ld =  new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);

			this.dateTimePickerFrom.Value = ld;
			ib_load = false;
		}

		
		/// <summary>
		/// Each change of the start date triggers a full reload.
		/// </summary>
		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e) {
			if(ib_load) return;
			this.readData();
		}

		/// <summary>
		/// Each change of the end date also triggers a full reload.
		/// </summary>
		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e) {
			if(ib_load) return;
			this.readData();
		}

		/// <summary>
		/// Reloads on every activation, so the list is refreshed whenever the user returns to this
		/// form.
		/// </summary>
		private void FormProjectStatus_Activated(object sender, System.EventArgs e) {
			if(ib_activating) return;
			ib_activating = true;
			try {
				// The loading form is shown without blocking and is closed once readData returns.
				FormLoading	formLoading = new FormLoading();
				formLoading.Show();
				this.readData();
				formLoading.Close();
			} finally {
				ib_activating = false;
			}
			this.dw_list.Focus();
		}

		/// <summary>
		/// Exports the rows the list currently shows, in their sorted order, without querying
		/// again. Cancelling the dialog exports nothing.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e) {
			string ls_saveAs = "";

			if(this.saveFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
			ls_saveAs = this.saveFileDialog1.FileName;

			this.dw_excel.Reset();

			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}

			for(int i = 1; i < this.dw_list.RowCount + 1; i++) {
				this.dw_excel.InsertRow(i);
				this.dw_excel.SetItemString(i, "p_name", this.dw_list.GetItemString(i, "p_name"));
				this.dw_excel.SetItemString(i, "p_memo", this.dw_list.GetItemString(i, "p_memo"));
				// Amounts become plain number strings, e.g. 800000 becomes "800000", with no digit
				// grouping.
				this.dw_excel.SetItemString(i, "a_money", this.dw_list.GetItemDouble(i, "a_money").ToString());
				this.dw_excel.SetItemString(i, "b_money", this.dw_list.GetItemDouble(i, "b_money").ToString());
			}

			this.oleDbConnection1.Close();
			// The header row is inserted after the data and pushes it down one row. The amounts
			// are written as strings so the header text fits the same columns.
			this.dw_excel.InsertRow(1);
			this.dw_excel.SetItemString(1, "p_name", "프로젝트명");
			this.dw_excel.SetItemString(1, "p_memo", "상세내용");
			this.dw_excel.SetItemString(1, "a_money", "매출합계");
			this.dw_excel.SetItemString(1, "b_money", "매입합계");

			try {
				// Any exception from SaveAs shows the same warning, whatever its cause.
				this.dw_excel.SaveAs(ls_saveAs, Sybase.DataWindow.FileSaveAsType.Excel8, false, Sybase.DataWindow.FileSaveAsEncoding.UnicodeBigEndian);
			} catch(System.Exception) {
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Sends the current list to the printer through the print layout and its title, date and
		/// company text objects.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e) {
			// The print DataWindow shows the list's current rows and sort order without copying
			// them.
			this.dw_list.ShareData(this.dw_print);

			// Scales the printed layout to 90 percent.
			this.dw_print.Modify("datawindow.zoom = '90'");
			// The title matches the project status selected on screen.
			if(this.radioButton1.Checked) {
				this.dw_print.Modify("t_title.text = '프 로 젝 트  현 황'");
			} else {
				this.dw_print.Modify("t_title.text = '완 료  프 로 젝 트  현 황'");
			}
			// Only the first 13 characters of each long date string are printed.
			this.dw_print.Modify("t_date.text = '일 자 : " + this.dateTimePickerFrom.Value.ToLongDateString().Substring(0, 13) + " ~ " + this.dateTimePickerTo.Value.ToLongDateString().Substring(0, 13) + "'");

			// The company text comes from the shared millionaireMain.is_name value.
			this.dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

			try {
				// The print dialog is shown before anything prints, and any exception shows a
				// warning.
				this.dw_print.PrintDialog(true);
			} catch(System.Exception) {
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Only radioButton1 is wired. Both buttons sit in panel2, so switching to either one
		/// changes radioButton1 and causes exactly one reload.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e) {
			this.readData();
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e) {
			//더블클릭 된 거 가져오기.
			string ls_colName;
			// Header text objects are named after their column plus "_tt1" or "_tt2", so stripping
			// the suffix gives the column name for SetSort. Any other object is ignored.
			ls_colName = this.dw_list.ObjectUnderMouse.Gob.Name;

			if(ls_colName.EndsWith("_tt1") || ls_colName.EndsWith("_tt2")) {
				// The direction is shared by all columns. Because the default is "a", the first
				// double-click on any header sorts descending.
				if(this.is_sortType == "d") {
					this.is_sortType = "a";
				} else {
					this.is_sortType = "d";
				}
				// For example, "a_money_tt1" becomes "a_money", which then sorts by sales totals
				// in the new direction.
				this.is_sort = ls_colName.Replace("_tt1", "").Replace("_tt2", "");
				this.sortList();
			}
		}

		//소팅 메서드.
		private void sortList() {
			// An empty list is not sorted.
			if(dw_list.RowCount > 0) {
				// Builds the sort expression from the shared state, e.g. "b_money d", and then
				// applies it.
				dw_list.SetSort(this.is_sort + " " + this.is_sortType);
				dw_list.Sort();
			}
		}



		/// <summary>
		/// Shared by the list, both pickers and both radio buttons, so F7 exports and F8 prints
		/// while focus is on any of them.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(e.KeyCode == System.Windows.Forms.Keys.F7) {
				// e is passed as null. The click handlers do not read it.
				this.labelExcel_Click(sender, null);
			} else if(e.KeyCode == System.Windows.Forms.Keys.F8) {
				this.labelPrint_Click(sender, null);
			}
		}

		private void ib_chkRemainedMoney_CheckedChanged(object sender, System.EventArgs e) {
			this.readData();
		}

		/// <summary>
		/// Toggling the unpaid adjustment changes how the totals are computed, so the list is
		/// reloaded.
		/// </summary>
		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e) {
			this.readData();
		}

		/// <summary>
		/// The search choice is applied only when checkApply returns true. Type 3 stores the
		/// receipt amount as text, which readData parses back with double.TryParse. Any other type
		/// keeps the previous search settings but still reloads.
		/// </summary>
		private void labelSearchSort_Click(object sender, System.EventArgs e) {
			FormSearchSort	formSearchSort = new FormSearchSort();

			formSearchSort.ShowDialog();
			if(formSearchSort.checkApply()) {
				if(formSearchSort.getType() == 0) {
					this.ii_searchType = 0;
					this.is_searchData = formSearchSort.getCode();
				} else if(formSearchSort.getType() == 1) {
					this.ii_searchType = 1;
					this.is_searchData = formSearchSort.getData();
				} else if(formSearchSort.getType() == 2) {
					this.ii_searchType = 2;
					this.is_searchData = formSearchSort.getData();
				} else if(formSearchSort.getType() == 3) {
					this.ii_searchType = 3;
					this.is_searchData = formSearchSort.getReceipt().ToString();
				}
				// The search takes effect through this reload, and readData then clears it.
				readData();
			}
		}
	}
}
