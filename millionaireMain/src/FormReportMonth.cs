/*
 * Builds a monthly settlement report in a DataWindow grid with one row per code from codeManager.
 * Each row gets its stored memo, its budget and its period totals from notedata, and the report
 * can add a carried-forward balance row and total, cash and card sums. loadData runs every query
 * over one OleDb connection, which it opens and closes itself, and the combo boxes, check boxes,
 * Activated and save all call it again. The ib_load flag keeps the combo-box and budget handlers
 * quiet while the constructor and Load handler set controls from code. Memo edits are tracked per
 * row through row_status and written back by labelSave_Click. The search filter chosen in
 * FormSearchSort is stored in two fields, used by the next loadData and then cleared.
 */
using System;

using System.Drawing;


using System.ComponentModel;

using System.Windows.Forms;

using Sybase.DataWindow;



namespace millionaireMain
{
	public class FormReportMonth : System.Windows.Forms.Form
	{		

		private System.Windows.Forms.Panel panel2;

		private Sybase.DataWindow.DataWindowControl dw_list;

		private System.Windows.Forms.Panel panel1;

		private System.Data.OleDb.OleDbConnection oleDbConnection1;

		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		private System.Windows.Forms.Label labelPrint;

		private System.Windows.Forms.ComboBox comboBoxYear;

		private System.Windows.Forms.ComboBox comboBoxMonth;

		private System.Windows.Forms.Label labelSave;

		private System.Windows.Forms.CheckBox checkBoxShowPreviousMoney;
		private System.Windows.Forms.CheckBox checkBoxIncludePaid;
		private System.Windows.Forms.Label labelSearchSort;
		private System.Windows.Forms.Label labelSaveExcel;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.CheckBox checkBoxShowBudget;
		private System.Windows.Forms.ComboBox comboBoxDay;
		private System.Windows.Forms.Label label1;

		private System.ComponentModel.Container components = null;

		private int ii_radio = 1;


		/// <summary>
		/// While true, the year, month, day and budget-checkbox handlers return at once, so
		/// selections made from code during setup do not start a reload or write the setting; it
		/// starts true because InitializeComponent has already attached those handlers before the
		/// constructor sets the combo boxes.
		/// </summary>
		bool ib_load = true;

		/// <summary>
		/// -1 means no filter; 0 matches codeid exactly, 1 and 2 do a substring LIKE on notecompany
		/// and notedetail, 3 compares noterecipt; loadData puts it back to -1 when it ends, so a
		/// filter lasts for one load only.
		/// </summary>
		private int ii_searchType = -1;
		/// <summary>
		/// Holds the search text for ii_searchType; for type 3 it is the receipt value turned into
		/// a string.
		/// </summary>
		private string is_searchData = "";

		/// <summary>
		/// Points the connection at the database file, binds the DataWindow to its library and
		/// object, and sets the initial year, month and start-day selections with ib_load raised.
		/// </summary>
		public FormReportMonth()
		{
			InitializeComponent();

			string app_path = System.Windows.Forms.Application.StartupPath;

			// When the folder setting equals this fixed text, Millionaire.dtz is looked for in the
			// executable's folder; otherwise it is looked for in the configured folder.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + app_path 
					+ "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder
					+ "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}

			// Replaces the library path set in InitializeComponent with one relative to the
			// startup folder.
			dw_list.LibraryList = app_path + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_report_month";			
			dw_list.SetRedrawOn();

			ib_load = true;

			// Adds 96 entries for 2005 through 2100, so an index maps to year = index + 2005; for
			// example 2024 is index 19, and loadData reverses this with the same offset.
			for(int i=2005; i<2101; i++)
			{
				comboBoxYear.Items.Add(i.ToString() + " 년");
			}
			// The clock's year must fall in 2005–2100 for this index to exist.
			comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2005;

			comboBoxMonth.SelectedIndex = System.DateTime.Now.Month - 1;
			
			// Index 0 means the reporting month starts on day 1, that is, a plain calendar month.
			comboBoxDay.SelectedIndex = 0;

			dw_list.Modify("t_title.text = '" + comboBoxYear.SelectedItem.ToString() + " " + comboBoxMonth.SelectedItem.ToString() + "   결  산  서'");
			ib_load = false;

		}		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReportMonth));
			panel2 = new System.Windows.Forms.Panel();
			checkBoxShowBudget = new System.Windows.Forms.CheckBox();
			labelSaveExcel = new System.Windows.Forms.Label();
			labelSearchSort = new System.Windows.Forms.Label();
			checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
			labelPrint = new System.Windows.Forms.Label();
			checkBoxShowPreviousMoney = new System.Windows.Forms.CheckBox();
			labelSave = new System.Windows.Forms.Label();
			comboBoxMonth = new System.Windows.Forms.ComboBox();
			comboBoxYear = new System.Windows.Forms.ComboBox();
			dw_list = new Sybase.DataWindow.DataWindowControl();
			panel1 = new System.Windows.Forms.Panel();
			oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			label1 = new System.Windows.Forms.Label();
			comboBoxDay = new System.Windows.Forms.ComboBox();
			panel2.SuspendLayout();
			panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			panel2.BackColor = System.Drawing.Color.DarkGray;
			panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			panel2.Controls.Add(this.comboBoxDay);
			panel2.Controls.Add(this.label1);
			panel2.Controls.Add(this.checkBoxShowBudget);
			panel2.Controls.Add(this.labelSaveExcel);
			panel2.Controls.Add(this.labelSearchSort);
			panel2.Controls.Add(this.checkBoxIncludePaid);
			panel2.Controls.Add(this.labelPrint);
			panel2.Controls.Add(this.checkBoxShowPreviousMoney);
			panel2.Controls.Add(this.labelSave);
			panel2.Controls.Add(this.comboBoxMonth);
			panel2.Controls.Add(this.comboBoxYear);
			panel2.Dock = System.Windows.Forms.DockStyle.Top;
			panel2.Location = new System.Drawing.Point(0, 0);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(1008, 67);
			panel2.TabIndex = 135;
			panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			// 
			// checkBoxShowBudget
			// 
			checkBoxShowBudget.BackColor = System.Drawing.Color.Transparent;
			checkBoxShowBudget.Location = new System.Drawing.Point(148, 36);
			checkBoxShowBudget.Name = "checkBoxShowBudget";
			checkBoxShowBudget.Size = new System.Drawing.Size(79, 24);
			checkBoxShowBudget.TabIndex = 155;
			checkBoxShowBudget.Text = "예산 출력";
			checkBoxShowBudget.UseVisualStyleBackColor = false;
			checkBoxShowBudget.CheckedChanged += new System.EventHandler(this.checkBoxShowBudget_CheckedChanged);
			// 
			// labelSaveExcel
			// 
			labelSaveExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			labelSaveExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelSaveExcel.Image")));
			labelSaveExcel.Location = new System.Drawing.Point(921, 7);
			labelSaveExcel.Name = "labelSaveExcel";
			labelSaveExcel.Size = new System.Drawing.Size(76, 20);
			labelSaveExcel.TabIndex = 151;
			labelSaveExcel.Text = "엑셀로 저장";
			labelSaveExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			labelSaveExcel.Click += new System.EventHandler(this.label1_Click_1);
			// 
			// labelSearchSort
			// 
			labelSearchSort.Cursor = System.Windows.Forms.Cursors.Hand;
			labelSearchSort.Image = ((System.Drawing.Image)(resources.GetObject("labelSearchSort.Image")));
			labelSearchSort.Location = new System.Drawing.Point(842, 7);
			labelSearchSort.Name = "labelSearchSort";
			labelSearchSort.Size = new System.Drawing.Size(76, 20);
			labelSearchSort.TabIndex = 150;
			labelSearchSort.Text = "검색";
			labelSearchSort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			labelSearchSort.Click += new System.EventHandler(this.labelSearchSort_Click);
			// 
			// checkBoxIncludePaid
			// 
			checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
			checkBoxIncludePaid.Checked = true;
			checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
			checkBoxIncludePaid.Location = new System.Drawing.Point(233, 36);
			checkBoxIncludePaid.Name = "checkBoxIncludePaid";
			checkBoxIncludePaid.Size = new System.Drawing.Size(303, 24);
			checkBoxIncludePaid.TabIndex = 144;
			checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
			checkBoxIncludePaid.UseVisualStyleBackColor = false;
			checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
			// 
			// labelPrint
			// 
			labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			labelPrint.Location = new System.Drawing.Point(684, 7);
			labelPrint.Name = "labelPrint";
			labelPrint.Size = new System.Drawing.Size(76, 20);
			labelPrint.TabIndex = 129;
			labelPrint.Text = "프 린 트";
			labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// checkBoxShowPreviousMoney
			// 
			checkBoxShowPreviousMoney.BackColor = System.Drawing.Color.Transparent;
			checkBoxShowPreviousMoney.Location = new System.Drawing.Point(50, 36);
			checkBoxShowPreviousMoney.Name = "checkBoxShowPreviousMoney";
			checkBoxShowPreviousMoney.Size = new System.Drawing.Size(92, 24);
			checkBoxShowPreviousMoney.TabIndex = 141;
			checkBoxShowPreviousMoney.Text = "이월금 출력";
			checkBoxShowPreviousMoney.UseVisualStyleBackColor = false;
			checkBoxShowPreviousMoney.CheckedChanged += new System.EventHandler(this.checkBoxShowPreviousMoney_CheckedChanged);
			// 
			// labelSave
			// 
			labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			labelSave.Location = new System.Drawing.Point(763, 7);
			labelSave.Name = "labelSave";
			labelSave.Size = new System.Drawing.Size(76, 20);
			labelSave.TabIndex = 138;
			labelSave.Text = "비고 저장";
			labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// comboBoxMonth
			// 
			comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxMonth.Items.AddRange(new object[] {
            "1 월",
            "2 월",
            "3 월",
            "4 월",
            "5 월",
            "6 월",
            "7 월",
            "8 월",
            "9 월",
            "10 월",
            "11 월",
            "12 월"});
			comboBoxMonth.Location = new System.Drawing.Point(102, 8);
			comboBoxMonth.MaxDropDownItems = 12;
			comboBoxMonth.Name = "comboBoxMonth";
			comboBoxMonth.Size = new System.Drawing.Size(90, 20);
			comboBoxMonth.TabIndex = 137;
			comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
			comboBoxMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// comboBoxYear
			// 
			comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxYear.Location = new System.Drawing.Point(9, 8);
			comboBoxYear.Name = "comboBoxYear";
			comboBoxYear.Size = new System.Drawing.Size(90, 20);
			comboBoxYear.TabIndex = 136;
			comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_report_month";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(1008, 451);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// panel1
			// 
			panel1.Controls.Add(this.dw_list);
			panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			panel1.Location = new System.Drawing.Point(0, 67);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(1008, 451);
			panel1.TabIndex = 136;
			// 
			// saveFileDialog1
			// 
			saveFileDialog1.FileName = "월간결산서.xls";
			saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.BackColor = System.Drawing.Color.Transparent;
			label1.Location = new System.Drawing.Point(7, 41);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(37, 12);
			label1.TabIndex = 156;
			label1.Text = "설정 :";
			// 
			// comboBoxDay
			// 
			comboBoxDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxDay.Items.AddRange(new object[] {
            "1 일부터 한달 기준",
            "2 일부터 한달 기준",
            "3 일부터 한달 기준",
            "4 일부터 한달 기준",
            "5 일부터 한달 기준",
            "6 일부터 한달 기준",
            "7 일부터 한달 기준",
            "8 일부터 한달 기준",
            "9 일부터 한달 기준",
            "10 일부터 한달 기준",
            "11 일부터 한달 기준",
            "12 일부터 한달 기준",
            "13 일부터 한달 기준",
            "14 일부터 한달 기준",
            "15 일부터 한달 기준",
            "16 일부터 한달 기준",
            "17 일부터 한달 기준",
            "18 일부터 한달 기준",
            "19 일부터 한달 기준",
            "20 일부터 한달 기준",
            "21 일부터 한달 기준",
            "22 일부터 한달 기준",
            "23 일부터 한달 기준",
            "24 일부터 한달 기준",
            "25 일부터 한달 기준",
            "26 일부터 한달 기준",
            "27 일부터 한달 기준",
            "28 일부터 한달 기준",
            "29 일부터 한달 기준",
            "30 일부터 한달 기준",
            "31 일부터 한달 기준"});
			comboBoxDay.Location = new System.Drawing.Point(195, 8);
			comboBoxDay.MaxDropDownItems = 12;
			comboBoxDay.Name = "comboBoxDay";
			comboBoxDay.Size = new System.Drawing.Size(159, 20);
			comboBoxDay.TabIndex = 157;
			comboBoxDay.SelectedIndexChanged += new System.EventHandler(this.comboBoxDay_SelectedIndexChanged);
			// 
			// FormReportMonth
			// 
			this.ClientSize = new System.Drawing.Size(1008, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormReportMonth";
			this.ShowInTaskbar = false;
			this.Text = "월간 결산서";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormReportMonth_Activated);
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion



		#region user function

		/// <summary>
		/// Shows a loading form, reads reportMonthOption from setUpTable and sets the budget check
		/// box with ib_load raised, so the assignment writes nothing back.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			// 우선 로딩 화면을 띄우고
			FormLoading frmLoading = new FormLoading();
			frmLoading.Show();

			// 데이터베이스 연동을 통해 월간결산서 예산 출력 옵션 불러옴
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
 
			string _sed = "";

			_sed = " select ";
			_sed = _sed + "		reportMonthOption ";
			_sed = _sed + "	from ";
			_sed = _sed + "		setUpTable ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);
			
			ib_load = true;
			// ExecuteScalar gives the first column of the first row; the value "1" checks the box
			// and any other value clears it.
			if(oleDbCommand1.ExecuteScalar().ToString() == "1")
			{
				checkBoxShowBudget.Checked = true;
			}
			else
			{
				checkBoxShowBudget.Checked = false;
			}
			ib_load = false;

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// 체크 박스 연동으로 월간결산서 출력을 함
			checkBoxShowBudget_CheckedChanged(this, null);

			// 로딩 화면을 닫음
			frmLoading.Close();
		}

		/// <summary>
		/// Rebuilds the whole grid from the database. The period starts on day li_day of the
		/// selected month and ends on day li_day - 1 of the next month, both as yyyymmdd strings
		/// for a string BETWEEN. Example: 2024, month 12, day 15 gives "20241215" to "20250114";
		/// 2024, month 3, day 1 gives "20240301" to "20240399".
		/// </summary>
		private void loadData()
		{
			string _sed = "";
			int li_insertItem = 0;
			int li_year = comboBoxYear.SelectedIndex + 2005;
			int li_month = comboBoxMonth.SelectedIndex + 1;
			int li_day = comboBoxDay.SelectedIndex + 1;

			int li_year_limit = li_year;
			int li_month_limit = li_month;
			int li_day_limit = li_day - 1;

			// With a day-1 start the end stays in the same month, and day "99" sorts after every
			// real day, so the string range covers the whole month.
			if(li_day_limit == 0)
			{
				li_day_limit = 99;
			}

			// Only a start day after 1 pushes the end into the next month, and December rolls over
			// to January of the next year.
			if(li_day > 1)
			{
				if(++li_month_limit == 13)
				{
					li_month_limit = 1;
					li_year_limit++;
				}
			}

			
			// li_day is below 1 only when comboBoxDay has no selection (SelectedIndex -1).
			if(li_day < 1)
			{
				return;
			}

			if(li_day == 1)
			{
				dw_list.Modify("t_title.text = '" + li_year + " 년 " + li_month + " 월  결산서'");			
			}
			else
			{
				dw_list.Modify("t_title.text = '" + li_year + " 년 " + li_month + " 월  결산서 (기준일 : " + li_day + " 일)'");			
			}

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// Redraw stays off while rows are inserted and filled, and is turned back on just
			// before the method ends.
			dw_list.SetRedrawOff();

			dw_list.Reset();

			// 날짜형식에 맞춰 서식을 바꿔줌.
			string _lastDate = li_year.ToString() + li_month.ToString();
			
			if(_lastDate.Length == 5)
			{
				_lastDate = li_year.ToString() + "0" + li_month.ToString();
			}
			
			if(li_day >= 10)
			{
				_lastDate = _lastDate + li_day.ToString();
			}
			else
			{
				_lastDate = _lastDate + "0" + li_day.ToString();
			}
			
			string _lastDateLimit = li_year_limit.ToString() + li_month_limit.ToString();
			
			if(_lastDateLimit.Length == 5)
			{
				_lastDateLimit = li_year_limit.ToString() + "0" + li_month_limit.ToString();
			}
			
			if(li_day_limit >= 10)
			{
				_lastDateLimit = _lastDateLimit + li_day_limit.ToString();
			}
			else
			{
				_lastDateLimit = _lastDateLimit + "0" + li_day_limit.ToString();
			}

			// Each code becomes one row marked "I". InsertRow(0) appends, so rows come in codeid
			// order until the sort below.
			_sed = " select ";
			_sed = _sed + "		codename, codetype, codeid ";
			_sed = _sed + "	from ";
			_sed = _sed + "		codeManager ";
			_sed = _sed + " order by  "; 
			_sed = _sed + "		codeid asc ";


			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);

			System.Data.OleDb.OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			while(oleDbDataReader1.Read())
			{
				li_insertItem = dw_list.InsertRow(0);
				dw_list.SetItemString(li_insertItem, "row_status", "I");

				dw_list.SetItemString(li_insertItem, "codename", oleDbDataReader1.GetString(0));
				dw_list.SetItemString(li_insertItem, "codetype", oleDbDataReader1.GetString(1));
				dw_list.SetItemString(li_insertItem, "codeid", oleDbDataReader1.GetString(2));

				// Sets the group label from codetype: "1" and "2" each get their own text, and any
				// other value gets the third.
				if(oleDbDataReader1.GetString(1) == "1")
				{
					dw_list.SetItemString(li_insertItem, "dataText", "▶ 매 출");
				}
				else if(oleDbDataReader1.GetString(1) == "2")
				{
					dw_list.SetItemString(li_insertItem, "dataText", "▶ 매 입");
				}
				else
				{
					dw_list.SetItemString(li_insertItem, "dataText", "▶ 매 매");
				}
			}
			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();
			

			// After this sort, row numbers follow codetype then codeid, and every later per-row
			// loop uses those numbers.
			if(dw_list.RowCount > 0)
			{
				dw_list.SetSort("codetype a, codeid a");
				dw_list.Sort();
			}

			// Row numbers here follow the sorted order. A stored memo sets row_status to "N". Rows
			// without one keep the "I" set on insert, and that status decides insert or update on
			// save.
			for(int li_index=1; li_index < dw_list.RowCount + 1; li_index++)
			{
				// 비고 데이터베이스 연동
				_sed = " select ";
				_sed = _sed + "		r_memo ";
				_sed = _sed + "	from ";
				_sed = _sed + "		reportMonthMemoTable ";
				_sed = _sed + "	where ";
				// Memos and budgets are keyed by year and month only, so changing the start day
				// keeps the same memo and budget rows.
				_sed = _sed + "		r_year = " + li_year.ToString();
				_sed = _sed + "		and r_month = " + li_month.ToString();
				_sed = _sed + "		and codeid = @codeid";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(li_index, "codeid"));

				oleDbDataReader1 = oleDbCommand1.ExecuteReader();
				while(oleDbDataReader1.Read())
				{
					if(oleDbDataReader1.IsDBNull(0) != true)
					{
						dw_list.SetItemString(li_index, "r_memo", oleDbDataReader1.GetString(0));
						dw_list.SetItemString(li_index, "row_status", "N");
					}
				}

				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();

				// 예산 데이터베이스 연동
				_sed = " select ";
				_sed = _sed + "		b_money ";
				_sed = _sed + "	from ";
				_sed = _sed + "		budgetManager ";
				_sed = _sed + "	where ";
				_sed = _sed + "		b_year = " + li_year.ToString();
				_sed = _sed + "		and b_month = " + li_month.ToString();
				_sed = _sed + "		and codeid = @codeid";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(li_index, "codeid"));

				oleDbDataReader1 = oleDbCommand1.ExecuteReader();
				while(oleDbDataReader1.Read())
				{
					if(oleDbDataReader1.IsDBNull(0) != true)
					{
						// b_money is read as a 32-bit integer and stored as a double.
						dw_list.SetItemDouble(li_index, "monthbudget", (double)oleDbDataReader1.GetInt32(0));
					}
				}

				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();

				// 당월금액/부가세
				_sed = " select ";
				// Picks the column pair from codetype: 1 uses a_money/a_tax, 2 uses b_money/b_tax,
				// 3 uses c_money/c_tax; the same choice is repeated for the WHERE clause.
				if(dw_list.GetItemString(li_index, "codetype") == "1")
				{
					_sed = _sed + "		sum(a_money), sum(a_tax)  ";
				}
				else if(dw_list.GetItemString(li_index, "codetype") == "2")
				{
					_sed = _sed + "		sum(b_money), sum(b_tax)  ";
				}
				else if(dw_list.GetItemString(li_index, "codetype") == "3")
				{
					_sed = _sed + "		sum(c_money), sum(c_tax)  ";
				}

				
				_sed = _sed + "	from ";
				_sed = _sed + "		notedata ";
				_sed = _sed + "	where ";

				if(dw_list.GetItemString(li_index, "codetype") == "1")
				{
					_sed = _sed + "		a_money + a_tax <> 0 ";
				}
				else if(dw_list.GetItemString(li_index, "codetype") == "2")
				{
					_sed = _sed + "		b_money + b_tax <> 0 ";
				}
				else if(dw_list.GetItemString(li_index, "codetype") == "3")
				{
					_sed = _sed + "		c_money + c_tax <> 0 ";
				}

				_sed = _sed + "		and cashNoteOnly = 'N' ";

				// Adds the search condition when a filter is set. With Jet OLE DB the @names are
				// bound by position, so @searchData must be added before @codeid, the same order
				// the placeholders appear in the text.
				if(ii_searchType > -1)
				{
					if(ii_searchType == 0)
					{
						_sed = _sed + "		and codeid = @searchData ";
					}
					else if(ii_searchType == 1)
					{
						_sed = _sed + "		and notecompany like @searchData ";
					}
					else if(ii_searchType == 2)
					{
						_sed = _sed + "		and notedetail like @searchData ";
					}
					else if(ii_searchType == 3)
					{
						_sed = _sed + "		and noterecipt = " + is_searchData + " ";
					}
				}
				
				_sed = _sed + "		and codeid = @codeid ";
				// BETWEEN includes both ends, so entries on the start date and on the limit date
				// are both counted.
				_sed = _sed + "		and notedate between '" + _lastDate + "' and '" + _lastDateLimit + "'";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);
				// Types 1 and 2 wrap the text in % for a substring match, type 0 passes it as is,
				// and type 3 is already part of the SQL text, so it gets no parameter here.
				if(ii_searchType == 0)
				{
					oleDbCommand1.Parameters.Add("@searchData", is_searchData ?? "");
				}
				else if(ii_searchType == 1 || ii_searchType == 2)
				{
					oleDbCommand1.Parameters.Add("@searchData", "%" + is_searchData + "%");
				}
				oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(li_index, "codeid"));

				oleDbDataReader1 = oleDbCommand1.ExecuteReader();
				while(oleDbDataReader1.Read())
				{
					// SUM over no matching rows still returns one row with NULL, so this guard
					// leaves the row's amounts as they were when nothing matched.
					if(oleDbDataReader1.IsDBNull(0) != true)
					{
						dw_list.SetItemDouble(li_index, "r_money", (double)oleDbDataReader1.GetDouble(0));
						dw_list.SetItemDouble(li_index, "r_tax", (double)oleDbDataReader1.GetDouble(1));

						if(dw_list.GetItemString(li_index, "codetype") == "1")
						{
							// money_i gets money plus tax for codetype 1 and money_o for codetype
							// 2; codetype 3 fills only r_money and r_tax.
							dw_list.SetItemDouble(li_index, "money_i", oleDbDataReader1.GetDouble(0) + oleDbDataReader1.GetDouble(1));
						}
						else if(dw_list.GetItemString(li_index, "codetype") == "2")
						{
							dw_list.SetItemDouble(li_index, "money_o", oleDbDataReader1.GetDouble(0) + oleDbDataReader1.GetDouble(1));
						}
						else if(dw_list.GetItemString(li_index, "codetype") == "3")
						{
							// 매매는 가감이 없음...
						}
					}
				}

				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();

				// When checked, the same rows limited to the two noteMemo values are summed again,
				// their full amounts are removed and paidMoney is added back. Example: r_money
				// 1000, r_tax 100, such entries 400 money, 40 tax, 200 paid gives r_money 800,
				// r_tax 60, money_i 1100 - 440 + 200 = 860.
				if(checkBoxIncludePaid.Checked == true)
				{
					// 당월금액/부가세 (수금액 체크해 포함시킴)
					_sed = " select ";
					if(dw_list.GetItemString(li_index, "codetype") == "1")
					{
						_sed = _sed + "		sum(a_money), sum(a_tax), sum (paidMoney)  ";
					}
					else if(dw_list.GetItemString(li_index, "codetype") == "2")
					{
						_sed = _sed + "		sum(b_money), sum(b_tax), sum (paidMoney)  ";
					}
					else if(dw_list.GetItemString(li_index, "codetype") == "3")
					{
						_sed = _sed + "		sum(c_money), sum(c_tax), sum (paidMoney)  ";
					}

					
					_sed = _sed + "	from ";
					_sed = _sed + "		notedata ";
					_sed = _sed + "	where ";

					if(dw_list.GetItemString(li_index, "codetype") == "1")
					{
						_sed = _sed + "		a_money + a_tax <> 0 ";
					}
					else if(dw_list.GetItemString(li_index, "codetype") == "2")
					{
						_sed = _sed + "		b_money + b_tax <> 0 ";
					}
					else if(dw_list.GetItemString(li_index, "codetype") == "3")
					{
						_sed = _sed + "		c_money + c_tax <> 0 ";
					}

					_sed = _sed + "		and cashNoteOnly = 'N' ";
					_sed = _sed + "		and (noteMemo = '미결' or noteMemo = '미수') ";

					if(ii_searchType > -1)
					{
						if(ii_searchType == 0)
						{
							_sed = _sed + "		and codeid = @searchData ";
						}
						else if(ii_searchType == 1)
						{
							_sed = _sed + "		and notecompany like @searchData ";
						}
						else if(ii_searchType == 2)
						{
							_sed = _sed + "		and notedetail like @searchData ";
						}
						else if(ii_searchType == 3)
						{
							_sed = _sed + "		and noterecipt = @searchData ";
						}
					}

					_sed = _sed + "		and codeid = @codeid ";
					_sed = _sed + "		and notedate between '" + _lastDate + "' and '" + _lastDateLimit + "'";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);
					// Here type 3 is bound as a parameter too, again before @codeid so the
					// positional order matches the SQL.
					if(ii_searchType == 0 || ii_searchType == 3)
					{
						oleDbCommand1.Parameters.Add("@searchData", is_searchData ?? "");
					}
					else if(ii_searchType == 1 || ii_searchType == 2)
					{
						oleDbCommand1.Parameters.Add("@searchData", "%" + is_searchData + "%");
					}
					oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(li_index, "codeid"));

					oleDbDataReader1 = oleDbCommand1.ExecuteReader();
					while(oleDbDataReader1.Read())
					{
						if(oleDbDataReader1.IsDBNull(0) != true)
						{
							dw_list.SetItemDouble(li_index, "r_money", dw_list.GetItemDouble(li_index, "r_money") - oleDbDataReader1.GetDouble(0) + oleDbDataReader1.GetDouble(2));
							dw_list.SetItemDouble(li_index, "r_tax", dw_list.GetItemDouble(li_index, "r_tax") - oleDbDataReader1.GetDouble(1));

							if(dw_list.GetItemString(li_index, "codetype") == "1")
							{
								dw_list.SetItemDouble(li_index, "money_i", dw_list.GetItemDouble(li_index, "money_i") - oleDbDataReader1.GetDouble(0)
									- oleDbDataReader1.GetDouble(1) + oleDbDataReader1.GetDouble(2));
							}
							else if(dw_list.GetItemString(li_index, "codetype") == "2")
							{
								dw_list.SetItemDouble(li_index, "money_o", dw_list.GetItemDouble(li_index, "money_o") - oleDbDataReader1.GetDouble(0)
									- oleDbDataReader1.GetDouble(1) + oleDbDataReader1.GetDouble(2));
							}
						}
					}

					oleDbDataReader1.Close();
					oleDbCommand1.Dispose();
				}
			}

			// 전월 이월금
			double _prevMoney = 0;

			// The carried-forward balance is every a amount minus every b amount (money plus tax)
			// dated strictly before the period start, plus setStartMoney, with outstanding entries
			// adjusted when IncludePaid is checked.
			if(checkBoxShowPreviousMoney.Checked == true)
			{
 
				_sed = " select ";
				_sed = _sed + "		sum(nd.a_money + nd.a_tax - nd.b_money - nd.b_tax) ";
				_sed = _sed + "	from ";
				_sed = _sed + "		notedata nd, codeManager cm";
				_sed = _sed + "	where ";
				_sed = _sed + "		nd.codeid = cm.codeid ";
				_sed = _sed + "		and nd.cashNoteOnly = 'N' ";
				_sed = _sed + "		and nd.notedate < '" + _lastDate + "'";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);

				oleDbDataReader1 = oleDbCommand1.ExecuteReader();
				while(oleDbDataReader1.Read())
				{
					// A NULL sum, meaning no earlier entries, leaves _prevMoney at 0.
					if(oleDbDataReader1.IsDBNull(0) == true)
						break;

					_prevMoney = oleDbDataReader1.GetDouble(0);
				}

				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();

				// 시작 금액 계산
				_sed = " select ";
				_sed = _sed + "		setStartMoney ";
				_sed = _sed + "	from ";
				_sed = _sed + "		setupTable ";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);

				// setStartMoney is parsed as a 64-bit integer; if reading or parsing fails, the
				// exception is swallowed and the balance is used without a starting amount.
				try
				{
					_prevMoney += System.Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
				}
				catch(Exception ee)
				{
					_ = ee.Message;
				}

				oleDbCommand1.Dispose();

				// 이월금에 미수/미결금 체크
				if(checkBoxIncludePaid.Checked == true)
				{
					// 미수
					_sed = " select ";			
					_sed = _sed + "		sum(nd.a_money + nd.a_tax), sum (nd.paidMoney) ";
					_sed = _sed + "	from ";
					_sed = _sed + "		notedata nd, codeManager cm";
					_sed = _sed + "	where ";
					_sed = _sed + "		nd.codeid = cm.codeid ";
					_sed = _sed + "		and nd.cashNoteOnly = 'N' ";
					_sed = _sed + "		and noteMemo = '미수' ";
					_sed = _sed + "		and nd.notedate < '" + _lastDate + "'";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);

					oleDbDataReader1 = oleDbCommand1.ExecuteReader();
					while(oleDbDataReader1.Read())
					{
						if(oleDbDataReader1.IsDBNull(0) == true)
							break;

						_prevMoney = _prevMoney - oleDbDataReader1.GetDouble(0) + oleDbDataReader1.GetDouble(1);
					}

					oleDbDataReader1.Close();
					oleDbCommand1.Dispose();

					// 미결
					_sed = " select ";
					_sed = _sed + "		sum(nd.b_money + nd.b_tax), sum (nd.paidMoney) ";
					_sed = _sed + "	from ";
					_sed = _sed + "		notedata nd, codeManager cm";
					_sed = _sed + "	where ";
					_sed = _sed + "		nd.codeid = cm.codeid ";
					_sed = _sed + "		and nd.cashNoteOnly = 'N' ";
					_sed = _sed + "		and noteMemo = '미결' ";
					_sed = _sed + "		and nd.notedate < '" + _lastDate + "'";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);

					oleDbDataReader1 = oleDbCommand1.ExecuteReader();
					while(oleDbDataReader1.Read())
					{
						if(oleDbDataReader1.IsDBNull(0) == true)
							break;

						_prevMoney = _prevMoney + oleDbDataReader1.GetDouble(0) - oleDbDataReader1.GetDouble(1);
					}

					oleDbDataReader1.Close();
					oleDbCommand1.Dispose();
				}

				// InsertRow(1) puts this row before row 1, so it appears first after the sort. Of
				// the two codename values, the second one stays. row_status is not set, so
				// labelSave_Click takes the update branch for codeid "0".
				li_insertItem = dw_list.InsertRow(1);
					
				dw_list.SetItemString(li_insertItem, "codetype", "1");
				dw_list.SetItemString(li_insertItem, "codename", " ");
				dw_list.SetItemString(li_insertItem, "codeid", "0");
				dw_list.SetItemString(li_insertItem, "codename", "전월이월금");
				dw_list.SetItemString(li_insertItem, "dataText", "▶ 매 출");
				dw_list.SetItemDouble(li_insertItem, "r_money", (double)_prevMoney);
				dw_list.SetItemDouble(li_insertItem, "money_i", (double)_prevMoney);
			}

			// 시재정리 데이터
			double _totalPrice = 0;
			double _totalCash = 0;
			double _totalCard = 0;
			
			// 전체금액
			_sed = " select ";
			_sed = _sed + "		sum(a_money) + sum(a_tax)  ";
			_sed = _sed + "	from ";
			_sed = _sed + "		notedata ";
			_sed = _sed + "	where ";
			_sed = _sed + "		cashNoteOnly = 'N' ";
			_sed = _sed + "		and notedate between '" + _lastDate + "' and '" + _lastDateLimit + "'";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);

			try
			{
				_totalPrice = System.Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch(Exception ee)
			{
				_ = ee.Message;
				_totalPrice = 0;
			}
			
			oleDbCommand1.Dispose();

			// 현금금액
			_sed = " select ";
			_sed = _sed + "		sum(a_money) + sum(a_tax)  ";
			_sed = _sed + "	from ";
			_sed = _sed + "		notedata ";
			_sed = _sed + "	where ";
			_sed = _sed + "		cashNoteOnly = 'N' ";
			_sed = _sed + "		and noterecipt <> 4 ";
			_sed = _sed + "		and notedate between '" + _lastDate + "' and '" + _lastDateLimit + "'";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);

			try
			{
				_totalCash = System.Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch(Exception ee)
			{
				_ = ee.Message;
				_totalCash = 0;
			}
			
			oleDbCommand1.Dispose();

			// 카드금액
			_sed = " select ";
			_sed = _sed + "		sum(a_money) + sum(a_tax)  ";
			_sed = _sed + "	from ";
			_sed = _sed + "		notedata ";
			_sed = _sed + "	where ";
			_sed = _sed + "		cashNoteOnly = 'N' ";
			_sed = _sed + "		and noterecipt = 4 ";
			_sed = _sed + "		and notedate between '" + _lastDate + "' and '" + _lastDateLimit + "'";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);

			try
			{
				_totalCard = System.Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch(Exception ee)
			{
				_ = ee.Message;
				_totalCard = 0;
			}
			
			oleDbCommand1.Dispose();



			// Copies the same three totals onto every row, the carried-forward row included.
			for(int li_index=1; li_index < dw_list.RowCount + 1; li_index++)
			{
				dw_list.SetItemDouble(li_index, "totalmoney_o", (double)_totalPrice);
				dw_list.SetItemDouble(li_index, "cashmoney_o", (double)_totalCash);
				dw_list.SetItemDouble(li_index, "cardmoney_o", (double)_totalCard);
			}

			
			oleDbConnection1.Close();
			
			dw_list.SetRedrawOn();

			dw_list.Invalidate();
			dw_list.Refresh();
			
			// Clears the filter so the next reload, such as the one on Activated, shows unfiltered
			// data.
			ii_searchType = -1;
			is_searchData = "";
		}
		#endregion



		#region user event

		/// <summary>
		/// Ignored while ib_load is raised; otherwise reloads for the new year.
		/// </summary>
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load == true)	return;

			loadData();
		}

		/// <summary>
		/// Puts the company name into the report text, then opens the print dialog; any failure is
		/// shown as a warning instead of being raised.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			dw_list.Modify("t_company.text = '" + millionaireMain.is_name + "'");

			try
			{
				dw_list.PrintDialog(true);
			}
			catch
			{
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);	
			}
		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load == true)	return;

			loadData();
		}

		/// <summary>
		/// Every activation reloads, so memo edits in the grid that were not saved are replaced by
		/// the stored values.
		/// </summary>
		private void FormReportMonth_Activated(object sender, System.EventArgs e)
		{
			loadData();
			dw_list.Focus();
		}

		/// <summary>
		/// Writes every row's memo for the selected year and month, then reloads so saved rows come
		/// back marked "N".
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			// AcceptText commits the cell still being edited, which fires ItemChanged, so the last
			// typed memo is included and its status updated.
			dw_list.AcceptText();
			string _sed = "";
			int li_year = comboBoxYear.SelectedIndex + 2005;
			int li_month = comboBoxMonth.SelectedIndex + 1;

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			for(int li_index=1; li_index < dw_list.RowCount + 1; li_index++)
			{
				if(dw_list.GetItemString(li_index, "row_status") == "I")
				{
					_sed = " insert into reportMonthMemoTable ";
					_sed = _sed + "		(r_year, r_month, r_memo, codeid) ";
					_sed = _sed + " values ";
					_sed = _sed + "		(@r_year, @r_month, @r_memo, @codeid) ";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@r_year", li_year);				
					oleDbCommand1.Parameters.Add("@r_month", li_month);				
					// A blank memo is stored as one space; on reload that non-null value marks the
					// row "N", so the next save updates it instead of inserting again.
					if(dw_list.GetItemString(li_index, "r_memo").Trim() == "")
					{
						oleDbCommand1.Parameters.Add("@r_memo", " ");				
					}
					else
					{
						oleDbCommand1.Parameters.Add("@r_memo", dw_list.GetItemString(li_index, "r_memo"));				
					}
					oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(li_index, "codeid"));				

					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();				
				}
				else
				{
					_sed = " update ";
					_sed = _sed + "		reportMonthMemoTable ";
					_sed = _sed + " set ";
					_sed = _sed + "		r_memo = @r_memo ";
					_sed = _sed + "	where ";
					_sed = _sed + "		r_year = @r_year ";
					_sed = _sed + "		and r_month = @r_month ";
					_sed = _sed + "		and codeid = @codeid ";

					// Parameters are added in the order their placeholders appear in the UPDATE
					// text, r_memo first, because binding is positional.
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);
					if(dw_list.GetItemString(li_index, "r_memo").Trim() == "")
					{
						oleDbCommand1.Parameters.Add("@r_memo", " ");				
					}
					else
					{
						oleDbCommand1.Parameters.Add("@r_memo", dw_list.GetItemString(li_index, "r_memo"));				
					}
					oleDbCommand1.Parameters.Add("@r_year", li_year);				
					oleDbCommand1.Parameters.Add("@r_month", li_month);				
					oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(li_index, "codeid"));				

					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();				
				}
			}
			
			oleDbConnection1.Close();

			loadData();

			MessageBox.Show("저장하였습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Only "N" becomes "U"; an "I" row stays "I" so its first save still inserts.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(dw_list.GetItemString(e.RowNumber, "row_status") == "N")
			{
				dw_list.SetItemString(e.RowNumber, "row_status", "U");
			}
		}

		/// <summary>
		/// F2 saves and F8 prints; the handler is attached to the grid and to both the year and
		/// month combo boxes.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.F2)
			{
				this.labelSave_Click(sender, null);
				return;
			}
			if(e.KeyCode == System.Windows.Forms.Keys.F8)
			{
				this.labelPrint_Click(sender, null);
				return;
			}
		}

		/// <summary>
		/// Unlike the combo-box handlers, this one does not check ib_load.
		/// </summary>
		private void checkBoxShowPreviousMoney_CheckedChanged(object sender, System.EventArgs e)
		{
			// 데이터 리트리브
			loadData();
		}


		private void checkBoxNotPaid_CheckedChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		/// <summary>
		/// Opens the search dialog modally and, only when it was applied, stores the chosen filter
		/// type and value, then reloads once with it.
		/// </summary>
		private void labelSearchSort_Click(object sender, System.EventArgs e)
		{
			FormSearchSort f = new FormSearchSort();

            f.ShowDialog();

			if(f.checkApply() == true)
			{
				if(f.getType() == 0)
				{
					ii_searchType = 0;
					is_searchData = f.getCode();
				}
				else if(f.getType() == 1)
				{
					ii_searchType = 1;
					is_searchData = f.getData();
				}
				else if(f.getType() == 2)
				{
					ii_searchType = 2;
					is_searchData = f.getData();
				}
				else if(f.getType() == 3)
				{
					ii_searchType = 3;
					is_searchData = f.getReceipt().ToString();
				}


				loadData();
            }
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
			dw_list.SaveAs("엑셀.xls", FileSaveAsType.Excel8, false, FileSaveAsEncoding.UTF16);
		}

		/// <summary>
		/// Asks for a file name, commits the pending edit and saves the grid as an Excel file with
		/// headings; any exception is reported as the file being open elsewhere.
		/// </summary>
		private void label1_Click_1(object sender, System.EventArgs e)
		{
			if(saveFileDialog1.ShowDialog() != DialogResult.OK)
				return;

			string _saveFileAs = saveFileDialog1.FileName;
			
			dw_list.AcceptText();

			try
			{
				dw_list.SaveAs(_saveFileAs, FileSaveAsType.Excel8, true, FileSaveAsEncoding.UTF16);
			}
			catch(Exception ee)
			{
				_ = ee.Message;
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Writes the check box state to setUpTable as '1' or '0', swaps the DataWindow object to
		/// match and reloads it.
		/// </summary>
		private void checkBoxShowBudget_CheckedChanged(object sender, System.EventArgs e)
		{
			// 체크박스의 상태를 설정테이블에 바로 반영
			if(ib_load == true)	return;

			string _sed = "";

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
 
 
			_sed = " update ";
			_sed = _sed + "		setUpTable ";
			_sed = _sed + " set ";
			if(checkBoxShowBudget.Checked == true)
			{
				_sed = _sed + "		reportMonthOption = '1'";
			}
			else
			{
				_sed = _sed + "		reportMonthOption = '0'";
			}

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(_sed, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			
			oleDbConnection1.Close();

			// 클릭해 결과를 새로고침
			if(checkBoxShowBudget.Checked == true)
			{
				// loadData writes the same columns into either object, monthbudget included.
				dw_list.DataWindowObject = "dw_report_month";			
			}
			else
			{
				dw_list.DataWindowObject = "dw_report_month_with_no_budget";			
			}

			dw_list.Modify("t_title.text = '" + comboBoxYear.SelectedItem.ToString() + " " + comboBoxMonth.SelectedItem.ToString() + "   결  산  서'");
			
			loadData();
		
		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		/// <summary>
		/// Ignored while ib_load is raised; otherwise reloads with the new start day.
		/// </summary>
		private void comboBoxDay_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load == true)	return;

			loadData();
		}
		
		#endregion
	}
}
