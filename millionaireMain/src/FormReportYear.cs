/*
 * Builds a yearly settlement report inside a DataWindow control from a Jet database reached
 * through OLE DB. When the form loads, it reads the stored budget option, and that option decides
 * which DataWindow layout is shown. loadData then rebuilds every row: one row per code in
 * codeManager, filled with that code's memo, budget and yearly note totals for the chosen year. It
 * can also add a carry-over row, and it copies year-wide total, cash and card sums onto each row.
 * Memo edits are tracked through the row_status column and written back by labelSave_Click. The
 * ib_load flag keeps handlers quiet while the constructor and load code set controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Sybase.DataWindow;

namespace millionaireMain
{
	/// <summary>
	/// 년간 결산서 출력을 위한 폼 입니다.
	/// </summary>
	public class FormReportYear : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.CheckBox checkBoxShowPreviousMoney;
		private System.Windows.Forms.CheckBox checkBoxIncludePaid;
		private System.Windows.Forms.Label labelSearchSort;
		private System.Windows.Forms.Label labelSaveExcel;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.CheckBox checkBoxShowBudget;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 순방향(1), 역방향(2) 조회를 구분
		/// </summary>
		private int ii_radio = 1;

		/// <summary>
		/// 컨트롤 로딩 구분!
		/// </summary>
		private bool ib_load = true;

		/// <summary>
		/// Search filter used by the next loadData call. -1 means no filter, 0 matches a code, 1
		/// and 2 run a LIKE on notecompany or notedetail, and 3 compares noterecipt.
		/// labelSearchSort_Click sets it, and loadData resets it to -1 at its end, so a filter
		/// applies to one load only.
		/// </summary>
		private int ii_searchType = -1;
		/// <summary>
		/// Value for the filter chosen in ii_searchType; loadData clears it together with that
		/// field.
		/// </summary>
		private string is_searchData = "";

		public FormReportYear()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			//1. 어셈블리(.exe) 파일 경로 검색
			string sAppPath = Application.StartupPath;

			//데이타 베이스 연결 - OLEDB(dBase)
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				// When the configured folder equals the default-folder marker, the database file
				// is read from the executable's own folder.
				oleDbConnection1.ConnectionString =
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+ sAppPath +"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase "+
					"Password=<database-password>;";
			}
			else
			{
				// Otherwise the file is taken from the folder stored in is_dbFolder.
				oleDbConnection1.ConnectionString =
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+ millionaireMain.is_dbFolder +"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase "+
					"Password=<database-password>;";
			}
			
			//5. datawindow library 설정
			dw_list.LibraryList = sAppPath + "\\millionaire.pbl";
			// Starts with the layout that includes budget; checkBoxShowBudget_CheckedChanged may
			// later swap it for the layout without budget.
			dw_list.DataWindowObject = "dw_report_month";
			dw_list.SetRedrawOn();
			
			//년도
			ib_load = true;
			// Fills the years 2005 through 2100, so index 0 is 2005; loadData and labelSave_Click
			// add 2005 to SelectedIndex to get the year back.
			for(int i = 2005; i < 2101; i++) {
				comboBoxYear.Items.Add(i + " 년");
			}
			// For a current year of 2024, the index is 19; the year must lie in 2005–2100 for this
			// index to exist. ib_load is true here, so the SelectedIndexChanged this fires returns
			// without loading data.
			comboBoxYear.SelectedIndex = DateTime.Now.Year - 2005;
			// Puts the selected item, e.g. "2024 년", into the report title object t_title.
			dw_list.Modify("t_title.text = '" + comboBoxYear.SelectedItem.ToString() + "   결  산  서'");
			ib_load = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormReportYear));
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelSaveExcel = new System.Windows.Forms.Label();
			this.labelSearchSort = new System.Windows.Forms.Label();
			this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
			this.checkBoxShowPreviousMoney = new System.Windows.Forms.CheckBox();
			this.labelSave = new System.Windows.Forms.Label();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.checkBoxShowBudget = new System.Windows.Forms.CheckBox();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.checkBoxShowBudget);
			this.panel2.Controls.Add(this.labelSaveExcel);
			this.panel2.Controls.Add(this.labelSearchSort);
			this.panel2.Controls.Add(this.checkBoxIncludePaid);
			this.panel2.Controls.Add(this.checkBoxShowPreviousMoney);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.comboBoxYear);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1008, 36);
			this.panel2.TabIndex = 135;
			// 
			// labelSaveExcel
			// 
			this.labelSaveExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSaveExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelSaveExcel.Image")));
			this.labelSaveExcel.Location = new System.Drawing.Point(918, 8);
			this.labelSaveExcel.Name = "labelSaveExcel";
			this.labelSaveExcel.Size = new System.Drawing.Size(76, 20);
			this.labelSaveExcel.TabIndex = 153;
			this.labelSaveExcel.Text = "엑셀로 저장";
			this.labelSaveExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSaveExcel.Click += new System.EventHandler(this.labelSaveExcel_Click);
			// 
			// labelSearchSort
			// 
			this.labelSearchSort.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearchSort.Image = ((System.Drawing.Image)(resources.GetObject("labelSearchSort.Image")));
			this.labelSearchSort.Location = new System.Drawing.Point(839, 8);
			this.labelSearchSort.Name = "labelSearchSort";
			this.labelSearchSort.Size = new System.Drawing.Size(76, 20);
			this.labelSearchSort.TabIndex = 151;
			this.labelSearchSort.Text = "검색";
			this.labelSearchSort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearchSort.Click += new System.EventHandler(this.labelSearchSort_Click);
			// 
			// checkBoxIncludePaid
			// 
			this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxIncludePaid.Checked = true;
			this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxIncludePaid.Location = new System.Drawing.Point(261, 6);
			this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
			this.checkBoxIncludePaid.Size = new System.Drawing.Size(303, 24);
			this.checkBoxIncludePaid.TabIndex = 145;
			this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
			// 
			// checkBoxShowPreviousMoney
			// 
			this.checkBoxShowPreviousMoney.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxShowPreviousMoney.Location = new System.Drawing.Point(106, 6);
			this.checkBoxShowPreviousMoney.Name = "checkBoxShowPreviousMoney";
			this.checkBoxShowPreviousMoney.Size = new System.Drawing.Size(169, 24);
			this.checkBoxShowPreviousMoney.TabIndex = 143;
			this.checkBoxShowPreviousMoney.Text = "이전 월의 이월금 출력";
			this.checkBoxShowPreviousMoney.CheckedChanged += new System.EventHandler(this.checkBoxShowPreviousMoney_CheckedChanged);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(760, 8);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 138;
			this.labelSave.Text = "비고 저장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Location = new System.Drawing.Point(9, 8);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(90, 20);
			this.comboBoxYear.TabIndex = 136;
			this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(681, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 129;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_report_month";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(1008, 482);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1008, 482);
			this.panel1.TabIndex = 136;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "년간결산서.xls";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// checkBoxShowBudget
			// 
			this.checkBoxShowBudget.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxShowBudget.Location = new System.Drawing.Point(564, 6);
			this.checkBoxShowBudget.Name = "checkBoxShowBudget";
			this.checkBoxShowBudget.Size = new System.Drawing.Size(79, 24);
			this.checkBoxShowBudget.TabIndex = 154;
			this.checkBoxShowBudget.Text = "예산 출력";
			this.checkBoxShowBudget.CheckedChanged += new System.EventHandler(this.checkBoxShowBudget_CheckedChanged);
			// 
			// FormReportYear
			// 
			this.ClientSize = new System.Drawing.Size(1008, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormReportYear";
			this.ShowInTaskbar = false;
			this.Text = "년간 결산서";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormReportYear_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows a loading dialog and reads reportYearOption while ib_load is set, so setting the
		/// checkbox does not run its handler. Then it calls that handler directly; the handler
		/// saves the option, picks the layout, sets the title and performs the first loadData.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			FormLoading loadDialog = new FormLoading();
			loadDialog.Show();
			
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			string sqlComm;

			sqlComm = " select ";
			sqlComm += "		reportYearOption ";
			sqlComm += "	from ";
			sqlComm += "		setUpTable ";

			oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);

			ib_load = true;

			// A scalar of "1" turns the budget layout on; any other value turns it off.
			if(oleDbCommand1.ExecuteScalar().ToString() == "1")
			{
				checkBoxShowBudget.Checked = true;
			}
			else
			{
				checkBoxShowBudget.Checked = false;
			}
			ib_load = false;

			// The connection is closed first because the handler called next opens it again when
			// it finds it closed.
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			checkBoxShowBudget_CheckedChanged(this, null);

			loadDialog.Close();
		}

		/// <summary>
		/// Rebuilds the whole report for the selected year. It inserts one row per code, then for
		/// each row runs separate queries for memo, budget and note sums. After that it optionally
		/// adds a carry-over row, and finally writes year-wide totals to every row. Search settings
		/// are consumed and cleared at the end.
		/// </summary>
		private void loadData()
		{
			//DataWindow 데이터 Load
			string sqlComm = "";
			int rowIdx;
			int iYear = comboBoxYear.SelectedIndex + 2005;

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			// Redraw stays off while rows are built; Reset drops the previous rows so each call
			// starts empty.
			dw_list.SetRedrawOff();
			dw_list.Reset();

			// notedate is compared as a string. For 2024 the bounds are "20240000" and "20249999",
			// which enclose every eight-character date string beginning with 2024.
			string startDate = iYear.ToString() + "0000";
			string endDate = iYear.ToString() + "9999";
			
			//기초 코드 불러오기
			sqlComm = " select ";
			sqlComm += "		codename, codetype, codeid ";
			sqlComm += "	from ";
			sqlComm += "		codeManager ";
			sqlComm += " order by  ";
			sqlComm += "		codeid asc ";
			oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);

			OleDbDataReader oleDbDataReader;
			oleDbDataReader = oleDbCommand1.ExecuteReader();

			// InsertRow(0) appends a row in the DataWindow. row_status "I" means no memo has been
			// stored yet, so labelSave_Click will insert rather than update.
			while(oleDbDataReader.Read())
			{
				rowIdx = dw_list.InsertRow(0);
				dw_list.SetItemString(rowIdx, "row_status", "I");
				dw_list.SetItemString(rowIdx, "codename", oleDbDataReader.GetString(0));
				dw_list.SetItemString(rowIdx, "codetype", oleDbDataReader.GetString(1));
				dw_list.SetItemString(rowIdx, "codeid", oleDbDataReader.GetString(2));

				// codetype "1" is labelled sales and "2" purchases; every other value gets the
				// trading label.
				if(oleDbDataReader.GetString(1) == "1")
				{
					dw_list.SetItemString(rowIdx, "dataText", "▶ 매 출");
				}
				else if(oleDbDataReader.GetString(1) == "2")
				{
					dw_list.SetItemString(rowIdx, "dataText", "▶ 매 입");
				}
				else
				{
					dw_list.SetItemString(rowIdx, "dataText", "▶ 매 매");
				}
			}
			oleDbDataReader.Close();
			oleDbCommand1.Dispose();

			if(dw_list.RowCount > 0)
			{
				// Groups rows by type and then by code; skipped when no codes exist.
				dw_list.SetSort("codetype a, codeid a");
				dw_list.Sort();
			}

			// DataWindow rows are 1-based, hence the loop runs from 1 to RowCount inclusive.
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				//기초 코드 메모 불러오기
				sqlComm = " select ";
				sqlComm += "		r_memo ";
				sqlComm += "	from ";
				sqlComm += "		reportYearMemoTable ";
				sqlComm += "	where ";
				sqlComm += "		r_year = " + iYear.ToString();
				sqlComm += "		and codeid = '" + dw_list.GetItemString(i, "codeid") + "'";
				oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);
				OleDbDataReader oleDbDataReaderMemo;
				oleDbDataReaderMemo = oleDbCommand1.ExecuteReader();
				while(oleDbDataReaderMemo.Read())
				{
					// A stored non-null memo marks the row "N", so a later edit becomes "U" and
					// saving uses UPDATE. A row with a null memo keeps "I".
					if(!oleDbDataReaderMemo.IsDBNull(0))
					{
						dw_list.SetItemString(i, "r_memo", oleDbDataReaderMemo.GetString(0));
						dw_list.SetItemString(i, "row_status", "N");
					}
				}
				oleDbDataReaderMemo.Close();
				oleDbCommand1.Dispose();


				//에산 불러오기
				sqlComm = " select ";
				sqlComm += "		sum(b_money) ";
				sqlComm += "	from ";
				sqlComm += "		budgetManager ";
				sqlComm += "	where ";
				sqlComm += "		b_year = " + iYear.ToString();
				sqlComm += "		and codeid = '" + dw_list.GetItemString(i, "codeid") + "'";
				oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);
				OleDbDataReader oleDbDataReaderBudget;
				oleDbDataReaderBudget = oleDbCommand1.ExecuteReader();
				while(oleDbDataReaderBudget.Read())
				{
					if(!oleDbDataReaderBudget.IsDBNull(0))
					{
						// The budget sum is null when no budget rows match, and then monthbudget
						// is left unset.
						dw_list.SetItemDouble(i, "monthbudget", oleDbDataReaderBudget.GetDouble(0));
					}
				}
				oleDbDataReaderBudget.Close();
				oleDbCommand1.Dispose();




				//해당 거래처 출력
				sqlComm = " select ";
				// The amount columns depend on codetype: 1 reads a_money/a_tax, 2 reads
				// b_money/b_tax, and 3 reads c_money/c_tax.
				if(dw_list.GetItemString(i, "codetype") == "1")
				{
					sqlComm += "		sum(a_money), sum(a_tax)  ";
				}
				else if(dw_list.GetItemString(i, "codetype") == "2")
				{
					sqlComm += "		sum(b_money), sum(b_tax)  ";
				}
				else if(dw_list.GetItemString(i, "codetype") == "3")
				{
					sqlComm += "		sum(c_money), sum(c_tax)  ";
				}
				sqlComm += "	from ";
				sqlComm += "		notedata ";
				sqlComm += "	where ";
				if(dw_list.GetItemString(i, "codetype") == "1")
				{
					sqlComm += "		a_money + a_tax <> 0 ";
				}
				else if(dw_list.GetItemString(i, "codetype") == "2")
				{
					sqlComm += "		b_money + b_tax <> 0 ";
				}
				else if(dw_list.GetItemString(i, "codetype") == "3")
				{
					sqlComm += "		c_money + c_tax <> 0 ";
				}
				// Only notes with cashNoteOnly 'N' count toward the report.
				sqlComm += "		and cashNoteOnly = 'N' ";
				sqlComm += "		and codeid = '" + dw_list.GetItemString(i, "codeid") + "' ";

				//검색 조건 따라가기
				if(ii_searchType > -1)
				{
					// Types 0–2 use a positional ? placeholder that is bound below; type 3 appends
					// the value directly. With type 0 both codeid conditions must hold, so only
					// the row whose code equals the searched code gets totals.
					if(ii_searchType == 0)
					{
						sqlComm += "		and codeid = ? ";
					}
					else if(ii_searchType == 1)
					{
						sqlComm += "		and notecompany like ? ";
					}
					else if(ii_searchType == 2)
					{
						sqlComm += "		and notedetail like ? ";
					}
					else if(ii_searchType == 3)
					{
						sqlComm += "		and noterecipt = " + is_searchData + " ";
					}
				}

				sqlComm += "		and notedate between '" + startDate + "' and '" + endDate + "'";
				oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);
				// A null search value is treated as empty. Types 1 and 2 wrap it in %, so "abc"
				// becomes "%abc%" for a substring match.
				string searchData = is_searchData == null ? "" : is_searchData;
				if(ii_searchType == 0)
				{
					oleDbCommand1.Parameters.AddWithValue("@searchData", searchData);
				}
				else if(ii_searchType == 1 || ii_searchType == 2)
				{
					oleDbCommand1.Parameters.AddWithValue("@searchData", "%" + searchData + "%");
				}
				OleDbDataReader oleDbDataReader2;
				oleDbDataReader2 = oleDbCommand1.ExecuteReader();
				while(oleDbDataReader2.Read())
				{
					// Sums are null when no note matches, and the row's amounts then stay unset.
					// Sales rows also get money_i and purchase rows money_o as money plus tax;
					// type 3 rows only get r_money and r_tax.
					if(!oleDbDataReader2.IsDBNull(0))
					{
						dw_list.SetItemDouble(i, "r_money", oleDbDataReader2.GetDouble(0));
						dw_list.SetItemDouble(i, "r_tax", oleDbDataReader2.GetDouble(1));

						if(dw_list.GetItemString(i, "codetype") == "1")
						{
							dw_list.SetItemDouble(i, "money_i", oleDbDataReader2.GetDouble(0) + oleDbDataReader2.GetDouble(1));
						}
						else if(dw_list.GetItemString(i, "codetype") == "2")
						{
							dw_list.SetItemDouble(i, "money_o", oleDbDataReader2.GetDouble(0) + oleDbDataReader2.GetDouble(1));
						}
					}
				}
				oleDbDataReader2.Close();
				oleDbCommand1.Dispose();

				//미결 또는 미수 입금 필터 적용
				if(checkBoxIncludePaid.Checked)
				{
					// When the option is checked, notes marked unsettled or unpaid count only what
					// was actually paid. Their full amounts are removed and paidMoney is added
					// back.
					sqlComm = " select ";
					if(dw_list.GetItemString(i, "codetype") == "1")
					{
						sqlComm += "		sum(a_money), sum(a_tax), sum (paidMoney)  ";
					}
					else if(dw_list.GetItemString(i, "codetype") == "2")
					{
						sqlComm += "		sum(b_money), sum(b_tax), sum (paidMoney)  ";
					}
					else if(dw_list.GetItemString(i, "codetype") == "3")
					{
						sqlComm += "		sum(c_money), sum(c_tax), sum (paidMoney)  ";
					}
					sqlComm += "	from ";
					sqlComm += "		notedata ";
					sqlComm += "	where ";
					if(dw_list.GetItemString(i, "codetype") == "1")
					{
						sqlComm += "		a_money + a_tax <> 0 ";
					}
					else if(dw_list.GetItemString(i, "codetype") == "2")
					{
						sqlComm += "		b_money + b_tax <> 0 ";
					}
					else if(dw_list.GetItemString(i, "codetype") == "3")
					{
						sqlComm += "		c_money + c_tax <> 0 ";
					}
					sqlComm += "		and cashNoteOnly = 'N' ";
					sqlComm += "		and (noteMemo = '미결' or noteMemo = '미수') ";
					sqlComm += "		and codeid = '" + dw_list.GetItemString(i, "codeid") + "' ";
					sqlComm += "		and notedate between '" + startDate + "' and '" + endDate + "'";
					oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);
					OleDbDataReader oleDbDataReader3;
					oleDbDataReader3 = oleDbCommand1.ExecuteReader();
					while(oleDbDataReader3.Read())
					{
						if(!oleDbDataReader3.IsDBNull(0))
						{
							// Example: a note with money 1000, tax 100 and paidMoney 300 lowers
							// r_money by 700 and r_tax by 100. On a sales row it lowers money_i by
							// 800 (−1100 + 300).
							dw_list.SetItemDouble(i, "r_money", dw_list.GetItemDouble(i, "r_money") - oleDbDataReader3.GetDouble(0) + oleDbDataReader3.GetDouble(2));
							dw_list.SetItemDouble(i, "r_tax", dw_list.GetItemDouble(i, "r_tax") - oleDbDataReader3.GetDouble(1));

							if(dw_list.GetItemString(i, "codetype") == "1")
							{
								dw_list.SetItemDouble(i, "money_i", dw_list.GetItemDouble(i, "money_i") - oleDbDataReader3.GetDouble(0) - oleDbDataReader3.GetDouble(1) + oleDbDataReader3.GetDouble(2));
							}
							else if(dw_list.GetItemString(i, "codetype") == "2")
							{
								dw_list.SetItemDouble(i, "money_o", dw_list.GetItemDouble(i, "money_o") - oleDbDataReader3.GetDouble(0) - oleDbDataReader3.GetDouble(1) + oleDbDataReader3.GetDouble(2));
							}
						}
					}
					oleDbDataReader3.Close();
					oleDbCommand1.Dispose();
				}
			}


			//전년도 이월금 출력
			double iPrevTotal = 0.0;
			// The carry-over is the net of all earlier notes (a amounts minus b amounts) plus the
			// starting money. The join with codeManager keeps only notes whose code still exists
			// there, and a null sum leaves the total at 0.
			if(checkBoxShowPreviousMoney.Checked)
			{
				//전년도까지의 출력액
				sqlComm = " select ";
				sqlComm += "		sum(nd.a_money + nd.a_tax - nd.b_money - nd.b_tax) ";
				sqlComm += "	from ";
				sqlComm += "		notedata nd, codeManager cm";
				sqlComm += "	where ";
				sqlComm += "		nd.codeid = cm.codeid ";
				sqlComm += "		and nd.cashNoteOnly = 'N' ";
				sqlComm += "		and nd.notedate < '" + startDate + "'";

				oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);
				OleDbDataReader oleDbDataReaderPrevCashOut;
				oleDbDataReaderPrevCashOut = oleDbCommand1.ExecuteReader();
				while(oleDbDataReaderPrevCashOut.Read())
				{
					if(oleDbDataReaderPrevCashOut.IsDBNull(0))
					{
						break;
					}
					iPrevTotal = oleDbDataReaderPrevCashOut.GetDouble(0);
				}
				oleDbDataReaderPrevCashOut.Close();
				oleDbCommand1.Dispose();


				//초기 설정 금액
				sqlComm = " select ";
				sqlComm += "		setStartMoney ";
				sqlComm += "	from ";
				sqlComm += "		setupTable ";
				oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);
				try
				{
					// If setStartMoney cannot be read or converted to an integer, nothing is added
					// and the exception is ignored.
					iPrevTotal += Convert.ToInt64((oleDbCommand1.ExecuteScalar()).ToString());
				}
				catch(Exception)
				{
				}
				oleDbCommand1.Dispose();


				//현재 입금되지 않은 미결/미수 금액 빼기
				if(checkBoxIncludePaid.Checked)
				{
					//미수
					sqlComm = " select ";
					// For earlier unpaid receivables, the full amount is subtracted and the paid
					// part added. For example, a prior net of 10000 with a 2000 receivable of
					// which 500 is paid becomes 8500.
					sqlComm += "		sum(nd.a_money + nd.a_tax), sum (nd.paidMoney) ";
					sqlComm += "	from ";
					sqlComm += "		notedata nd, codeManager cm";
					sqlComm += "	where ";
					sqlComm += "		nd.codeid = cm.codeid ";
					sqlComm += "		and nd.cashNoteOnly = 'N' ";
					sqlComm += "		and noteMemo = '미수' ";
					sqlComm += "		and nd.notedate < '" + startDate + "'";

					oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);
					OleDbDataReader oleDbDataReaderRecv;
					oleDbDataReaderRecv = oleDbCommand1.ExecuteReader();
					while(oleDbDataReaderRecv.Read())
					{
						if(oleDbDataReaderRecv.IsDBNull(0))
						{
							break;
						}
						iPrevTotal = iPrevTotal - oleDbDataReaderRecv.GetDouble(0) + oleDbDataReaderRecv.GetDouble(1);
					}
					oleDbDataReaderRecv.Close();
					oleDbCommand1.Dispose();

					//미결
					sqlComm = " select ";
					// For earlier unpaid payables the direction reverses: the full amount was
					// subtracted in the net, so it is added back and the paid part is subtracted.
					sqlComm += "		sum(nd.b_money + nd.b_tax), sum (nd.paidMoney) ";
					sqlComm += "	from ";
					sqlComm += "		notedata nd, codeManager cm";
					sqlComm += "	where ";
					sqlComm += "		nd.codeid = cm.codeid ";
					sqlComm += "		and nd.cashNoteOnly = 'N' ";
					sqlComm += "		and noteMemo = '미결' ";
					sqlComm += "		and nd.notedate < '" + startDate + "'";

					oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);
					OleDbDataReader oleDbDataReaderPayment;
					oleDbDataReaderPayment = oleDbCommand1.ExecuteReader();
					while(oleDbDataReaderPayment.Read())
					{
						if(oleDbDataReaderPayment.IsDBNull(0))
						{
							break;
						}
						iPrevTotal = iPrevTotal + oleDbDataReaderPayment.GetDouble(0) - oleDbDataReaderPayment.GetDouble(1);
					}
					oleDbDataReaderPayment.Close();
					oleDbCommand1.Dispose();
				}

				//전년도 이월금 출력
				rowIdx = dw_list.InsertRow(1);
				dw_list.SetItemString(rowIdx, "codetype", "1");
				dw_list.SetItemString(rowIdx, "codename", " ");
				dw_list.SetItemString(rowIdx, "codeid", "0");
				dw_list.SetItemString(rowIdx, "codename", "전년도이월금");
				dw_list.SetItemDouble(rowIdx, "r_money", iPrevTotal);
				dw_list.SetItemDouble(rowIdx, "money_i", iPrevTotal);
			}


			double iCashmoney = 0.0;
			double iCardmoney = 0.0;
			double iTotalmoney = 0.0;

			//전체 출력 가져오기
			sqlComm = " select ";
			// The three year-wide sums use only a_money and a_tax. An empty set gives null, the
			// empty string then fails to convert, and the catch stores 0.
			sqlComm += "		sum(a_money) + sum(a_tax)  ";
			sqlComm += "	from ";
			sqlComm += "		notedata ";
			sqlComm += "	where ";
			sqlComm += "		cashNoteOnly = 'N' ";
			sqlComm += "		and notedate between '" + startDate + "' and '" + endDate + "'";
			oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);
			try
			{
				iTotalmoney = Convert.ToDouble((oleDbCommand1.ExecuteScalar()).ToString());
			}
			catch(Exception)
			{
				iTotalmoney = 0;
			}
			oleDbCommand1.Dispose();


			//현금 출력 가져오기
			sqlComm = " select ";
			sqlComm += "		sum(a_money) + sum(a_tax)  ";
			sqlComm += "	from ";
			sqlComm += "		notedata ";
			sqlComm += "	where ";
			sqlComm += "		cashNoteOnly = 'N' ";
			// noterecipt other than 4 counts as cash and equal to 4 as card, so cash plus card
			// makes up the total.
			sqlComm += "		and noterecipt <> 4 ";
			sqlComm += "		and notedate between '" + startDate + "' and '" + endDate + "'";
			oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);
			try
			{
				iCashmoney = Convert.ToDouble((oleDbCommand1.ExecuteScalar()).ToString());
			}
			catch(Exception)
			{
				iCashmoney = 0;
			}
			oleDbCommand1.Dispose();

			//카드 출력 가져오기
			sqlComm = " select ";
			sqlComm += "		sum(a_money) + sum(a_tax)  ";
			sqlComm += "	from ";
			sqlComm += "		notedata ";
			sqlComm += "	where ";
			sqlComm += "		cashNoteOnly = 'N' ";
			sqlComm += "		and noterecipt = 4 ";
			sqlComm += "		and notedate between '" + startDate + "' and '" + endDate + "'";
			oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);
			try
			{
				iCardmoney = Convert.ToDouble((oleDbCommand1.ExecuteScalar()).ToString());
			}
			catch(Exception)
			{
				iCardmoney = 0;
			}
			oleDbCommand1.Dispose();

			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				// The same three year-wide values are written to every row, including the
				// carry-over row.
				dw_list.SetItemDouble(i, "totalmoney_o", iTotalmoney);
				dw_list.SetItemDouble(i, "cashmoney_o", iCashmoney);
				dw_list.SetItemDouble(i, "cardmoney_o", iCardmoney);
			}

			oleDbConnection1.Close();
			dw_list.SetRedrawOn();
			dw_list.Invalidate();
			dw_list.Refresh();

			// Clearing the filter here means the next reload, e.g. from Activated, shows
			// unfiltered data.
			ii_searchType = -1;
			is_searchData = "";
		}

		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Ignores changes made by the constructor while ib_load is true.
			if(ib_load)
			{
				return;
			}
			dw_list.Modify("t_title.text = '" + comboBoxYear.SelectedItem.ToString() + "   결  산  서'");
			loadData();
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// Sets the company name in t_company just before printing. Any exception from the
			// print dialog is reported in a warning box instead of propagating.
			dw_list.Modify("t_company.text = '" + millionaireMain.is_name + "'");
			try
			{
				dw_list.PrintDialog(true);
			}
			catch(System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load)
			{
				return;
			}
			dw_list.Modify("t_title.text = '" + comboBoxYear.SelectedItem.ToString() + "   결  산  서'");
			loadData();
		}

		private void FormReportYear_Activated(object sender, System.EventArgs e)
		{
			// Reloads on every activation, so the report reflects data changed in other forms.
			loadData();
			dw_list.Focus();
		}

		private void labelSave_Click(object sender, System.EventArgs e)
		{
			// AcceptText commits the cell being edited, so the last typed memo is saved and
			// ItemChanged has already run for it.
			dw_list.AcceptText();
			
			string sqlComm = "";
			int iYear = comboBoxYear.SelectedIndex + 2005;

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			
			// Rows still marked "I" are inserted and all others are updated by year and code. A
			// blank memo is stored as a single space.
			for(int i = 1; i < dw_list.RowCount+1; i++)
			{
				if(dw_list.GetItemString(i, "row_status") == "I")
				{
					sqlComm = " insert into reportYearMemoTable ";
					sqlComm += "		(r_year, r_memo, codeid) ";
					sqlComm += " values ";
					sqlComm += "		(@r_year, @r_memo, @codeid) ";
					oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);
					// OLE DB binds parameters by position, so each Add must follow the placeholder
					// order of its statement; the update adds r_memo, r_year and codeid in that
					// order.
					oleDbCommand1.Parameters.Add("@r_year", iYear);
					if(dw_list.GetItemString(i, "r_memo").Trim() == "")
					{
						oleDbCommand1.Parameters.Add("@r_memo", " ");
					}
					else
					{
					oleDbCommand1.Parameters.Add("@r_memo", dw_list.GetItemString(i, "r_memo"));
					}
					oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
				else
				{
					sqlComm = " update ";
					sqlComm += "		reportYearMemoTable ";
					sqlComm += " set ";
					sqlComm += "		r_memo = @r_memo ";
					sqlComm += "	where ";
					sqlComm += "		r_year = @r_year ";
					sqlComm += "		and codeid = @codeid ";
					oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);
					if(dw_list.GetItemString(i, "r_memo").Trim() == "")
					{
						oleDbCommand1.Parameters.Add("@r_memo", " ");
					}
					else
					{
						oleDbCommand1.Parameters.Add("@r_memo", dw_list.GetItemString(i, "r_memo"));
					}
					oleDbCommand1.Parameters.Add("@r_year", iYear);
					oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
			}
			oleDbConnection1.Close();
			// The reload re-reads memos and turns saved rows into "N", so a second save updates
			// instead of inserting again.
			loadData();
			System.Windows.Forms.MessageBox.Show("저장하였습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			// Only rows loaded with a memo move to "U"; rows still "I" keep that mark so they are
			// inserted.
			if(dw_list.GetItemString(e.RowNumber, "row_status") == "N")
			{
				dw_list.SetItemString(e.RowNumber, "row_status", "U");
			}
		}

		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F2 saves memos and F8 prints. The handler is attached to both the DataWindow and the
			// year combo box.
			if(e.KeyCode == System.Windows.Forms.Keys.F2)
			{
				this.labelSave_Click(sender, null);
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.F8)
			{
				this.labelPrint_Click(sender, null);
			}
		}

		private void checkBoxShowPreviousMoney_CheckedChanged(object sender, System.EventArgs e)
		{
			// Reloads immediately; unlike the other handlers it has no ib_load check.
			loadData();
		}

		private void checkBoxNotPaid_CheckedChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		private void labelSearchSort_Click(object sender, System.EventArgs e)
		{
			FormSearchSort formSearchSort = new FormSearchSort();
			formSearchSort.ShowDialog();
			// Nothing changes unless the dialog reports that the filter was applied. A type
			// outside 0–3 keeps the previous filter but still reloads.
			if(formSearchSort.checkApply())
			{
				if(formSearchSort.getType() == 0)
				{
					ii_searchType = 0;
					is_searchData = formSearchSort.getCode();
				}
				else if(formSearchSort.getType() == 1)
				{
					ii_searchType = 1;
					is_searchData = formSearchSort.getData();
				}
				else if(formSearchSort.getType() == 2)
				{
					ii_searchType = 2;
					is_searchData = formSearchSort.getData();
				}
				else if(formSearchSort.getType() == 3)
				{
					ii_searchType = 3;
					// The receipt value is stored as text and later inserted directly into the
					// query for type 3.
					is_searchData = formSearchSort.getReceipt().ToString();
				}

				loadData();
			}
		}

		private void labelSaveExcel_Click(object sender, System.EventArgs e)
		{
			// Cancelling the dialog writes nothing.
			if(saveFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}

			string sFileName = saveFileDialog1.FileName;
			dw_list.AcceptText();

			try
			{
				// Writes the rows as Excel5 with headers in UTF-16LE. Any failure is reported as
				// the file being open elsewhere.
				dw_list.SaveAs(sFileName, FileSaveAsType.Excel5, true, FileSaveAsEncoding.Utf16LE);
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오."
					, "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

		private void checkBoxShowBudget_CheckedChanged(object sender, System.EventArgs e)
		{
			// During load only the checkbox value is set; the database write and reload are
			// skipped.
			if(ib_load)
			{
				return;
			}
			string sqlComm = "";

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			
			// The UPDATE has no WHERE clause, so it sets reportYearOption on every row of
			// setUpTable.
			sqlComm = " update ";
			sqlComm += "		setUpTable ";
			sqlComm += " set ";
			if(checkBoxShowBudget.Checked)
			{
				sqlComm += "		reportYearOption = '1'";
			}
			else
			{
				sqlComm += "		reportYearOption = '0'";
			}

			oleDbCommand1 = new OleDbCommand(sqlComm, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			
			oleDbConnection1.Close();

			if(checkBoxShowBudget.Checked)
			{
				// Swapping the DataWindow object loads a fresh layout with its own title, so the
				// title is set again and the rows are reloaded.
				dw_list.DataWindowObject = "dw_report_month";
			}
			else
			{
				dw_list.DataWindowObject = "dw_report_month_with_no_budget";
			}
			dw_list.Modify("t_title.text = '" + comboBoxYear.SelectedItem.ToString() + "   결  산  서'");
			loadData();
		}
	}
}
