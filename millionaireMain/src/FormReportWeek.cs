/*
 * Shows a weekly settlement report in a DataWindow: the user picks a year, month and week, and the
 * form sums sales, purchase and trade amounts per code from an Access/Jet database over that week.
 * Combo and checkbox changes go through prepareData, which turns the choice into two eight-digit
 * yyyyMMdd strings in is_dateFrom and is_dateTo and then calls loadData. loadData lists every code
 * from codeManager, then runs one sum query per code over notedata within that range, optionally
 * adjusted for unpaid entries. A search choice from FormSearchSort is kept in ii_searchType and
 * is_searchData for one load only. Memo edits can be written back to reportMonthMemoTable.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data.OleDb;

namespace millionaireMain
{
	public class FormReportWeek : System.Windows.Forms.Form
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
		private System.Windows.Forms.CheckBox checkBoxIncludePaid;
		private System.Windows.Forms.Label labelSearchSort;
		private System.Windows.Forms.CheckBox checkBoxShowPreviousMonth;
		private System.Windows.Forms.ComboBox comboBoxWeek;
		private System.Windows.Forms.Label labelSaveExcel;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// ib_load stays true while the constructor fills the combos, so their SelectedIndexChanged
		/// handlers return from prepareData without querying.
		/// </summary>
		int ii_radio	= 1;

		bool	ib_load		= true;

		/// <summary>
		/// Search kind: -1 none, 0 exact code, 1 company LIKE, 2 detail LIKE, 3 receipt value;
		/// loadData resets it to -1 after each run.
		/// </summary>
		int		ii_searchType	= -1;
		string	is_searchData	= "";

		/// <summary>
		/// Range bounds as yyyyMMdd strings; loadData does nothing until prepareData has set both
		/// to eight characters.
		/// </summary>
		string is_dateFrom	= "";
		string is_dateTo	= "";

		public FormReportWeek()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			string startupPath = System.Windows.Forms.Application.StartupPath;

			//DB 시작
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + startupPath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";  
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";  
			}

			// Replaces the designer's library path and report object, so the report definition is
			// loaded from the startup folder.
			dw_list.LibraryList = startupPath + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_report_week";
			dw_list.SetRedrawOn();

			ib_load	= true;
			
			// Items run from 2005 to 2100, so a year's index is year - 2005; the selection below
			// and prepareData both rely on that offset.
			for(int i = 2005; i < 2101; i++)
			{
				comboBoxYear.Items.Add(i.ToString() + " 년");
			}

			comboBoxYear.SelectedIndex = DateTime.Now.Year - 2005;
			comboBoxMonth.SelectedIndex = DateTime.Now.Month - 1;
			
			dw_list.Modify("t_title.text = '" + comboBoxYear.SelectedItem.ToString() + " " + comboBoxMonth.SelectedItem.ToString() + "   결  산  서'");

			// Clearing the flag before setting the week index lets that change (from -1 to 0) run
			// prepareData, which computes the first range and loads data.
			ib_load	= false;
			comboBoxWeek.SelectedIndex = 0;
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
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

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormReportWeek));
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelSaveExcel = new System.Windows.Forms.Label();
			this.comboBoxWeek = new System.Windows.Forms.ComboBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelSearchSort = new System.Windows.Forms.Label();
			this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
			this.checkBoxShowPreviousMonth = new System.Windows.Forms.CheckBox();
			this.labelSave = new System.Windows.Forms.Label();
			this.comboBoxMonth = new System.Windows.Forms.ComboBox();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.labelSaveExcel);
			this.panel2.Controls.Add(this.comboBoxWeek);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelSearchSort);
			this.panel2.Controls.Add(this.checkBoxIncludePaid);
			this.panel2.Controls.Add(this.checkBoxShowPreviousMonth);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.comboBoxMonth);
			this.panel2.Controls.Add(this.comboBoxYear);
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
			this.labelSaveExcel.Location = new System.Drawing.Point(928, 7);
			this.labelSaveExcel.Name = "labelSaveExcel";
			this.labelSaveExcel.Size = new System.Drawing.Size(76, 20);
			this.labelSaveExcel.TabIndex = 152;
			this.labelSaveExcel.Text = "엑셀로 저장";
			this.labelSaveExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSaveExcel.Click += new System.EventHandler(this.labelSaveExcel_Click);
			// 
			// comboBoxWeek
			// 
			this.comboBoxWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWeek.Items.AddRange(new object[] {
															  "1 주",
															  "2 주",
															  "3 주",
															  "4 주",
															  "5 주",
															  "6 주"});
			this.comboBoxWeek.Location = new System.Drawing.Point(190, 8);
			this.comboBoxWeek.MaxDropDownItems = 12;
			this.comboBoxWeek.Name = "comboBoxWeek";
			this.comboBoxWeek.Size = new System.Drawing.Size(90, 20);
			this.comboBoxWeek.TabIndex = 151;
			this.comboBoxWeek.SelectedIndexChanged += new System.EventHandler(this.comboBoxWeek_SelectedIndexChanged);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(770, 7);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 129;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelSearchSort
			// 
			this.labelSearchSort.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearchSort.Image = ((System.Drawing.Image)(resources.GetObject("labelSearchSort.Image")));
			this.labelSearchSort.Location = new System.Drawing.Point(849, 7);
			this.labelSearchSort.Name = "labelSearchSort";
			this.labelSearchSort.Size = new System.Drawing.Size(76, 20);
			this.labelSearchSort.TabIndex = 150;
			this.labelSearchSort.Text = "검색";
			this.labelSearchSort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearchSort.Click += new System.EventHandler(this.labelSearchSort_Click);
			// 
			// checkBoxIncludePaid
			// 
			this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxIncludePaid.Checked = true;
			this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxIncludePaid.Location = new System.Drawing.Point(463, 6);
			this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
			this.checkBoxIncludePaid.Size = new System.Drawing.Size(303, 24);
			this.checkBoxIncludePaid.TabIndex = 144;
			this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
			this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
			// 
			// checkBoxShowPreviousMonth
			// 
			this.checkBoxShowPreviousMonth.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxShowPreviousMonth.Checked = true;
			this.checkBoxShowPreviousMonth.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxShowPreviousMonth.Location = new System.Drawing.Point(287, 6);
			this.checkBoxShowPreviousMonth.Name = "checkBoxShowPreviousMonth";
			this.checkBoxShowPreviousMonth.Size = new System.Drawing.Size(176, 24);
			this.checkBoxShowPreviousMonth.TabIndex = 141;
			this.checkBoxShowPreviousMonth.Text = "다른 월과 이어진 경우 합산";
			this.checkBoxShowPreviousMonth.CheckedChanged += new System.EventHandler(this.checkBoxShowPreviousMoney_CheckedChanged);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(954, 15);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 138;
			this.labelSave.Text = "비고 저장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Visible = false;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// comboBoxMonth
			// 
			this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonth.Items.AddRange(new object[] {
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
			this.comboBoxMonth.Location = new System.Drawing.Point(99, 8);
			this.comboBoxMonth.MaxDropDownItems = 12;
			this.comboBoxMonth.Name = "comboBoxMonth";
			this.comboBoxMonth.Size = new System.Drawing.Size(90, 20);
			this.comboBoxMonth.TabIndex = 137;
			this.comboBoxMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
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
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_report_month";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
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
			this.saveFileDialog1.FileName = "주간결산서.xls";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormReportWeek
			// 
			this.ClientSize = new System.Drawing.Size(1008, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormReportWeek";
			this.ShowInTaskbar = false;
			this.Text = "주간 결산서";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormReportWeek_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows a loading window while loadData runs and closes it afterwards.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			FormLoading		flWindow	= new FormLoading();
			flWindow.Show();

			loadData();

			flWindow.Close();
		}

		private void loadData()
		{
			if(is_dateFrom == "" || is_dateFrom.Length != 8)
			{
				return;
			}

			if(is_dateTo == "" || is_dateTo.Length != 8)
			{
				return;
			}

			if(comboBoxWeek.SelectedIndex < 0)
			{
				return;
			}

			string ls_check = "";

			// The connection is opened here and closed at the end, so each load runs on a freshly
			// opened connection.
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			
			dw_list.SetRedrawOff();
			dw_list.Reset();
			
			ls_check	= " select ";
			ls_check		+= "\t\tcodename, codetype, codeid ";
			ls_check		+= "\tfrom ";
			ls_check		+= "\t\tcodeManager ";
			ls_check		+= " order by  ";
			ls_check		+= "\t\tcodeid asc ";

			oleDbCommand1	= new OleDbCommand(ls_check, oleDbConnection1);
			OleDbDataReader oleDbDataReader = oleDbCommand1.ExecuteReader();
			
			int li_row = 0;
			
			while(oleDbDataReader.Read() != false)
			{
				// InsertRow(0) adds each code as a new row; the rows are then sorted by codetype
				// and codeid before any amounts are filled in.
				li_row = dw_list.InsertRow(0); 
				dw_list.SetItemString(li_row, "codename", oleDbDataReader.GetString(0));
				dw_list.SetItemString(li_row, "codetype", oleDbDataReader.GetString(1));
				dw_list.SetItemString(li_row, "codeid", oleDbDataReader.GetString(2));
				
				// codetype 1 labels the row as sales, 2 as purchases, and any other value as
				// trades.
				if(oleDbDataReader.GetString(1) == "1")
				{
					dw_list.SetItemString(li_row, "dataText", "▶ 매 출");
				}
				else if(oleDbDataReader.GetString(1) == "2")
				{
					dw_list.SetItemString(li_row, "dataText", "▶ 매 입");
				}
				else
				{
					dw_list.SetItemString(li_row, "dataText", "▶ 매 매");
				}
			}

			oleDbDataReader.Close();
			oleDbCommand1.Dispose();
			
			if(dw_list.RowCount > 0)
			{
				dw_list.SetSort("codetype a, codeid a");
				dw_list.Sort();
			}

			// DataWindow rows are 1-based, hence the loop from 1 to RowCount inclusive.
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				ls_check	= " select ";
				// codetype picks which column pair is summed: a_ for 1, b_ for 2, c_ for 3; other
				// codetypes produce no select list.
				if(dw_list.GetItemString(i ,"codetype") == "1")
				{
					ls_check		+= "\t\tsum(a_money), sum(a_tax)  ";
				}
				else if(dw_list.GetItemString(i ,"codetype") == "2")
				{
					ls_check		+= "\t\tsum(b_money), sum(b_tax)  ";
				}
				else if(dw_list.GetItemString(i ,"codetype") == "3")
				{
					ls_check		+= "\t\tsum(c_money), sum(c_tax)  ";
				}
				ls_check		+= "\tfrom ";
				ls_check		+= "\t\tnotedata ";
				ls_check		+= "\twhere ";
				if(dw_list.GetItemString(i ,"codetype") == "1")
				{
					ls_check		+= "\t\ta_money + a_tax <> 0 ";
				}
				else if(dw_list.GetItemString(i ,"codetype") == "2")
				{
					ls_check		+= "\t\tb_money + b_tax <> 0 ";
				}
				else if(dw_list.GetItemString(i ,"codetype") == "3")
				{
					ls_check		+= "\t\tc_money + c_tax <> 0 ";
				}
				// Only entries with cashNoteOnly = 'N' are counted, and only those whose money
				// plus tax is non-zero.
				ls_check		+= "\t\tand cashNoteOnly = 'N' ";
				if(ii_searchType > -1)
				{
					if(ii_searchType == 0)
					{
						ls_check		+= "\t\tand codeid = @searchData ";
					}
					else if(ii_searchType == 1)
					{
						ls_check		+= "\t\tand notecompany like @searchData ";
					}
					else if(ii_searchType == 2)
					{
						ls_check		+= "\t\tand notedetail like @searchData ";
					}
					else if(ii_searchType == 3)
					{
						ls_check		+= "\t\tand noterecipt = " + is_searchData + " ";
					}
				}
				ls_check		+= "\t\tand codeid = '" + dw_list.GetItemString(i ,"codeid") + "' ";

				// The bounds are fixed-width yyyyMMdd strings, so the quoted between range covers
				// whole days in calendar order.
				ls_check	= ls_check +
					"\t\tand notedate between '" + is_dateFrom + "' and '" + is_dateTo + "'";

				oleDbCommand1	= new OleDbCommand(ls_check, oleDbConnection1);
				// Parameters are added only for the kinds that use @searchData in this query;
				// kinds 1 and 2 wrap the text in % for a contains match.
				if(ii_searchType == 0)
				{
					oleDbCommand1.Parameters.Add("@searchData", is_searchData);
				}
				else if(ii_searchType == 1 || ii_searchType == 2)
				{
					oleDbCommand1.Parameters.Add("@searchData", "%" + is_searchData + "%");
				}
				oleDbDataReader = oleDbCommand1.ExecuteReader();

				while(oleDbDataReader.Read() != false)
				{
					// A sum over no matching rows is null, so codes with no entries in the range
					// keep empty amount columns.
					if(!oleDbDataReader.IsDBNull(0))
					{
						dw_list.SetItemDouble(i, "r_money", oleDbDataReader.GetDouble(0));
						dw_list.SetItemDouble(i, "r_tax", oleDbDataReader.GetDouble(1));
						// The combined money plus tax goes to money_i for sales and money_o for
						// purchases; trade rows get only r_money and r_tax.
						if(dw_list.GetItemString(i ,"codetype") == "1")
						{
							dw_list.SetItemDouble(i, "money_i", oleDbDataReader.GetDouble(0) + oleDbDataReader.GetDouble(1));
						}
						else if(dw_list.GetItemString(i ,"codetype") == "2")
						{
							dw_list.SetItemDouble(i, "money_o", oleDbDataReader.GetDouble(0) + oleDbDataReader.GetDouble(1));
						}
					}
				}

				oleDbDataReader.Close();
				oleDbCommand1.Dispose();

				// For unpaid entries (noteMemo 미결 or 미수) the full amount is taken back out and
				// only paidMoney is put in. Example: sales 1000 + 100 tax, of which an unpaid
				// entry is 300 + 30 with 100 paid: r_money = 1000 - 300 + 100 = 800, r_tax = 100 -
				// 30 = 70, money_i = 1100 - 300 - 30 + 100 = 870.
				if(checkBoxIncludePaid.Checked == true)
				{
					ls_check	= " select ";
					if(dw_list.GetItemString(i ,"codetype") == "1")
					{
						ls_check		+= "\t\tsum(a_money), sum(a_tax), sum (paidMoney)  ";
					}
					else if(dw_list.GetItemString(i ,"codetype") == "2")
					{
						ls_check		+= "\t\tsum(b_money), sum(b_tax), sum (paidMoney)  ";
					}
					else if(dw_list.GetItemString(i ,"codetype") == "3")
					{
						ls_check		+= "\t\tsum(c_money), sum(c_tax), sum (paidMoney)  ";
					}
					ls_check		+= "\tfrom ";
					ls_check		+= "\t\tnotedata ";
					ls_check		+= "\twhere ";
					if(dw_list.GetItemString(i ,"codetype") == "1")
					{
						ls_check		+= "\t\ta_money + a_tax <> 0 ";
					}
					else if(dw_list.GetItemString(i ,"codetype") == "2")
					{
						ls_check		+= "\t\tb_money + b_tax <> 0 ";
					}
					else if(dw_list.GetItemString(i ,"codetype") == "3")
					{
						ls_check		+= "\t\tc_money + c_tax <> 0 ";
					}
					ls_check		+= "\t\tand cashNoteOnly = 'N' ";
					ls_check		+= "\t\tand (noteMemo = '미결' or noteMemo = '미수') ";
					if(ii_searchType == 0)
					{
						ls_check		+= "\t\tand codeid = @searchData ";
					}
					else if(ii_searchType == 1)
					{
						ls_check		+= "\t\tand notecompany like @searchData ";
					}
					else if(ii_searchType == 2)
					{
						ls_check		+= "\t\tand notedetail like @searchData ";
					}
					else if(ii_searchType == 3)
					{
						ls_check		+= "\t\tand noterecipt = @searchData ";
					}
					ls_check		+= "\t\tand codeid = '" + dw_list.GetItemString(i ,"codeid") + "' ";

					ls_check	= ls_check +
						"\t\tand notedate between '" + is_dateFrom + "' and '" + is_dateTo + "'";

					oleDbCommand1	= new OleDbCommand(ls_check, oleDbConnection1);
					// In this query the receipt kind (3) is also bound as a parameter, so kinds 0
					// and 3 pass the value unchanged.
					if(ii_searchType == 0 || ii_searchType == 3)
					{
						oleDbCommand1.Parameters.Add("@searchData", is_searchData);
					}
					else if(ii_searchType == 1 || ii_searchType == 2)
					{
						oleDbCommand1.Parameters.Add("@searchData", "%" + is_searchData + "%");
					}
					oleDbDataReader = oleDbCommand1.ExecuteReader();

					while(oleDbDataReader.Read() != false)
					{
						if(!oleDbDataReader.IsDBNull(0))
						{
							// The subtraction starts from the values set by the first query.
							// paidMoney is added to the money column only, not to the tax.
							dw_list.SetItemDouble(i, "r_money", dw_list.GetItemDouble(i, "r_money") - oleDbDataReader.GetDouble(0) + oleDbDataReader.GetDouble(2));
							dw_list.SetItemDouble(i, "r_tax", dw_list.GetItemDouble(i, "r_tax") - oleDbDataReader.GetDouble(1));

							if(dw_list.GetItemString(i ,"codetype") == "1")
							{
								dw_list.SetItemDouble(i, "money_i", dw_list.GetItemDouble(i, "money_i") - oleDbDataReader.GetDouble(0) - oleDbDataReader.GetDouble(1) + oleDbDataReader.GetDouble(2));
							}
							else if(dw_list.GetItemString(i ,"codetype") == "2")
							{
								dw_list.SetItemDouble(i, "money_o", dw_list.GetItemDouble(i, "money_o") - oleDbDataReader.GetDouble(0) - oleDbDataReader.GetDouble(1) + oleDbDataReader.GetDouble(2));
							}
						}
					}
					oleDbDataReader.Close();
					oleDbCommand1.Dispose();
				}
			}
			
			// Redraw was switched off during the fill; it is switched back on and the control
			// repainted once all rows are set.
			oleDbConnection1.Close();
			dw_list.SetRedrawOn();
			dw_list.Invalidate();
			dw_list.Refresh();

			// Clearing the search here makes any later reload, such as on activation, show
			// unfiltered totals.
			ii_searchType = -1;
			is_searchData = "";
		}

		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			prepareData();
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// Puts the company name into the report header just before printing; a failure in the
			// print dialog shows a message instead of propagating.
			dw_list.Modify("t_company.text = '" + millionaireMain.is_name + "'");
			
			try
			{
				dw_list.PrintDialog(true);
			}
			catch(Exception)
			{
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			prepareData();
		}

		/// <summary>
		/// Every activation of the form reloads the report for the current range and focuses the
		/// grid.
		/// </summary>
		private void FormReportWeek_Activated(object sender, System.EventArgs e)
		{
			loadData();
			dw_list.Focus();
		}

		private void labelSave_Click(object sender, System.EventArgs e)
		{
			// AcceptText commits an edit still in progress so that its memo is included in the
			// save.
			dw_list.AcceptText();

			string	ls_check	= "";
			// Year and month come from the combo indexes using the same 2005 and 1-based offsets
			// as elsewhere.
			int		li_year		= comboBoxYear.SelectedIndex + 2005;
			int		li_month	= comboBoxMonth.SelectedIndex + 1;

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
			
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				// Rows marked "I" get a new memo row; any other status runs an update keyed by
				// year, month and codeid.
				if(dw_list.GetItemString(i, "row_status") == "I")
				{
					ls_check		= " insert into reportMonthMemoTable ";
					ls_check		+= "\t\t(r_year, r_month, r_memo, codeid) ";
					ls_check		+= " values ";
					ls_check		+= "\t\t(@r_year, @r_month, @r_memo, @codeid) ";

					oleDbCommand1	= new OleDbCommand(ls_check, oleDbConnection1);
					// OleDb binds these markers by position, so the parameters are added in the
					// order they appear in the SQL text; the update below adds r_memo first for
					// the same reason.
					oleDbCommand1.Parameters.Add("@r_year", li_year);
					oleDbCommand1.Parameters.Add("@r_month", li_month);
					// A blank memo is stored as a single space.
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
					ls_check		= " update ";
					ls_check		+= "\t\treportMonthMemoTable ";
					ls_check		+= " set ";
					ls_check		+= "\t\tr_memo = @r_memo ";
					ls_check		+= "\twhere ";
					ls_check		+= "\t\tr_year = @r_year ";
					ls_check		+= "\t\tand r_month = @r_month ";
					ls_check		+= "\t\tand codeid = @codeid ";

					oleDbCommand1	= new OleDbCommand(ls_check, oleDbConnection1);
					if(dw_list.GetItemString(i, "r_memo").Trim() == "")
					{
						oleDbCommand1.Parameters.Add("@r_memo", " ");
					}
					else
					{
						oleDbCommand1.Parameters.Add("@r_memo", dw_list.GetItemString(i, "r_memo"));
					}

					oleDbCommand1.Parameters.Add("@r_year", li_year);
					oleDbCommand1.Parameters.Add("@r_month", li_month);
					oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));

					oleDbCommand1.ExecuteNonQuery();

					oleDbCommand1.Dispose();
				}
			}

			oleDbConnection1.Close();

			// Reloads the report after saving, then confirms with a message.
			loadData();

			MessageBox.Show("저장하였습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			// Marks an unchanged row ("N") as updated ("U"); rows already "I" or "U" keep their
			// status.
			if(dw_list.GetItemString(e.RowNumber, "row_status") == "N")
			{
				dw_list.SetItemString(e.RowNumber, "row_status", "U");
			}
		}

		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F2 saves and F8 prints; the handler is also attached to the year and month combos,
			// so the keys work there too.
			if(e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender, null);
			}
		}

		private void checkBoxShowPreviousMoney_CheckedChanged(object sender, System.EventArgs e)
		{
			prepareData();
		}

		private void checkBoxNotPaid_CheckedChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e)
		{
			prepareData();
		}

		private void labelSearchSort_Click(object sender, System.EventArgs e)
		{
			FormSearchSort		fsWindow	= new FormSearchSort();
			fsWindow.ShowDialog();

			if(fsWindow.checkApply() == true)
			{
				if(fsWindow.getType() == 0)
				{
					ii_searchType = 0;
					is_searchData = fsWindow.getCode();
				}
				else if(fsWindow.getType() == 1)
				{
					ii_searchType = 1;
					is_searchData = fsWindow.getData();
				}
				else if(fsWindow.getType() == 2)
				{
					ii_searchType = 2;
					is_searchData = fsWindow.getData();
				}
				else if(fsWindow.getType() == 3)
				{
					ii_searchType = 3;
					is_searchData = fsWindow.getReceipt().ToString();
				}
				loadData();
			}
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
			// Writes the grid to a fixed file name in the working folder, with false as the third
			// SaveAs argument, unlike the Excel export below.
			dw_list.SaveAs("엑셀.xls", FileSaveAsType.Excel5, false, FileSaveAsEncoding.UTF16LittleEndian);
		}

		/// <summary>
		/// Maps an English DayOfWeek name to 0 for Sunday through 6 for Saturday, and -1 for any
		/// other text.
		/// </summary>
		private int getWeekByEng(string as_weekName)
		{
			switch(as_weekName)
			{
				case "Sunday" :		return 0;
				case "Monday" :		return 1;
				case "Tuesday" :	return 2;
				case "Wednesday" :	return 3;
				case "Thursday" :	return 4;
				case "Friday" :		return 5;
				case "Saturday" :	return 6;
				default			:	return -1;
			}
		}

		private void comboBoxWeek_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			prepareData();
		}

		private void prepareData()
		{
			// Ignored while the constructor is still setting up the combos.
			if(ib_load == true)
			{
				return;
			}

			int li_year		= comboBoxYear.SelectedIndex + 2005;
			int li_month	= comboBoxMonth.SelectedIndex + 1;
			int li_week		= comboBoxWeek.SelectedIndex + 1;

			int li_weekDate	= 0;

			// li_getLastWeek is the weekday of the 1st of the month (Sunday 0), which fixes where
			// each Sunday-to-Saturday week starts.
			DateTime ldate		= new DateTime(li_year, li_month, 1);

			int		li_getLastWeek	= getWeekByEng(ldate.DayOfWeek.ToString());

			// Week 1 ends on the first Saturday. If the 1st is a Sunday the range is days 01 to
			// 07.
			if(li_week == 1)
			{
				if(li_getLastWeek == 0)
				{
					is_dateFrom = li_year.ToString() + li_month.ToString();

					if(li_month < 10)
					{
						is_dateFrom = li_year.ToString() + "0" + li_month.ToString();
					}
					
					is_dateTo = is_dateFrom;

					is_dateFrom += "01";
					is_dateTo += "07";
				}
				else
				{
					// Example: the 1st is a Wednesday (3) and the previous month has 30 days: the
					// range starts on the previous month's 30 - 3 + 1 = 28th and ends on day 7 - 3
					// = 4 of this month.
					if(checkBoxShowPreviousMonth.Checked == true)
					{
						int		li_previousMonth	= li_month - 1;
						int		li_previousYear	= li_year;

						// Stepping back from January wraps to December of the previous year.
						if(li_previousMonth == 0)
						{
							li_previousMonth = 12;
							li_previousYear --;
						}

						int li_previousAllDate	= System.DateTime.DaysInMonth(li_previousYear, li_previousMonth);
						int li_previousDateFrom	= li_previousAllDate - li_getLastWeek  + 1;

						is_dateFrom = li_previousYear.ToString() + li_previousMonth.ToString();

						if(li_previousMonth < 10)
						{
							is_dateFrom = li_previousYear.ToString() + "0" + li_previousMonth.ToString();
						}

						is_dateFrom = is_dateFrom + li_previousDateFrom.ToString();

						int		li_lastweek		= 7 - li_getLastWeek;

						is_dateTo = li_year.ToString() + li_month.ToString();

						if(li_month < 10)
						{
							is_dateTo = li_year.ToString() + "0" + li_month.ToString();
						}

						is_dateTo = is_dateTo + "0" + li_lastweek.ToString();
					}
					else
					{
						// Without the checkbox the first week is clipped to start on the 1st, e.g.
						// 01 to 04 in the Wednesday example.
						int		li_lastweek		= 7 - li_getLastWeek;

						is_dateFrom = li_year.ToString() + li_month.ToString();

						if(li_month < 10)
						{
							is_dateFrom = li_year.ToString() + "0" + li_month.ToString();
						}
						
						is_dateTo = is_dateFrom;

						is_dateFrom += "01";
						is_dateTo = is_dateTo + "0" + li_lastweek.ToString();
					}
				}
			}
			else
			{
				int li_allDate	= System.DateTime.DaysInMonth(li_year, li_month);

				// The week starts on day (week - 1) * 7 - weekday + 1. With the 1st on a
				// Wednesday, week 2 starts on 7 - 3 + 1 = 5 and ends on the 11th.
				li_weekDate = (li_week - 1) * 7 - li_getLastWeek + 1;

				// A week starting after the last day is rejected with a message; the previous
				// range and title stay unchanged. With the 1st on a Wednesday, week 6 would start
				// on 33.
				if(li_weekDate > li_allDate)
				{
					MessageBox.Show("[" + comboBoxWeek.SelectedItem.ToString() + "] 는 달력 범위를 벗어납니다.\r\n\r\n더 작은 주를 선택해주십시오.",
						"obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				is_dateFrom = li_year.ToString() + li_month.ToString();

				if(li_month < 10)
				{
					is_dateFrom = li_year.ToString() + "0" + li_month.ToString();
				}

				if(li_weekDate < 10)
				{
					is_dateFrom = is_dateFrom + "0" + li_weekDate.ToString();
				}
				else
				{
					is_dateFrom = is_dateFrom + li_weekDate.ToString();
				}

				int		li_lastweek		= li_weekDate + 6;

				// A week running past month end either continues into the next month or is
				// clipped. Example: in a 31-day month, week 5 with the 1st on a Wednesday covers
				// 26 to 32, so it ends on the next month's 01 or on this month's 31.
				if(li_lastweek > li_allDate)
				{
					if(checkBoxShowPreviousMonth.Checked == true)
					{
						int		li_dateDiff	= li_lastweek - li_allDate;
						int		li_passedMonth	= li_month + 1;
						int		li_passedYear	= li_year;

						// Stepping forward from December wraps to January of the next year.
						if(li_passedMonth > 12)
						{
							li_passedMonth = 1;
							li_passedYear ++;
						}

						is_dateTo = li_passedYear.ToString() + li_passedMonth.ToString();

						// A length of 5 means the month has one digit, so a zero is inserted to
						// keep the yyyyMM prefix six characters long.
						if(is_dateTo.Length == 5)
						{
							is_dateTo = li_passedYear.ToString() + "0" + li_passedMonth.ToString();
						}

						is_dateTo = is_dateTo + "0" + li_dateDiff.ToString();
					}
					else
					{
						is_dateTo = is_dateFrom.Substring(0, 6);
						is_dateTo = is_dateTo + li_allDate.ToString();
					}
				}
				else
				{
					is_dateTo = is_dateFrom.Substring(0, 6);

					if(li_lastweek < 10)
					{
						is_dateTo = is_dateTo + "0" + li_lastweek.ToString();
					}
					else
					{
						is_dateTo = is_dateTo + li_lastweek.ToString();
					}
				}
			}

			// The title shows month/day for both bounds, read from character positions 4 and 6 of
			// the yyyyMMdd strings.
			dw_list.Modify("t_title.text = '" + comboBoxYear.SelectedItem.ToString()
				+ " " + comboBoxMonth.SelectedItem.ToString()
				+ " " + comboBoxWeek.SelectedItem.ToString()
				+ "(" + is_dateFrom.Substring(4, 2) + "/" + is_dateFrom.Substring(6, 2)
				+ " ~ " + is_dateTo.Substring(4, 2) + "/" + is_dateTo.Substring(6, 2) + ") 결산서'"
				);

			loadData();
		}

		private void labelSaveExcel_Click(object sender, System.EventArgs e)
		{
			// Cancelling the dialog leaves without saving; otherwise pending edits are committed
			// before the export.
			if(saveFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			string	ls_dir	= saveFileDialog1.FileName;
			dw_list.AcceptText();

			try
			{
				dw_list.SaveAs(ls_dir, FileSaveAsType.Excel5, true, FileSaveAsEncoding.UTF16LittleEndian);
			}
			catch(Exception)
			{
				// Any exception during the export is reported with a message saying the target
				// file is already open.
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
	}
}
