/*
 * Lets the user edit a sales budget for a chosen year, with one grid row per sales account and
 * twelve month columns, stored in a Jet database. The constructor builds the connection string,
 * binds the on-screen grid and two off-screen DataWindows, and fills the year list. Activation and
 * year changes call loadData, which rebuilds the grid from codeManager and budgetManager. It
 * copies each stored amount into both monthN and o_monthN. Saving compares those pairs to choose
 * insert or update, then reloads, while print and Excel export reuse the grid's current rows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data.OleDb;

namespace millionaireMain
{
	/// <summary>
	/// FormBudgetIncome에 대한 요약 설명입니다.
	/// </summary>
	public class FormBudgetIncome : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Column name passed to SetSort by sortList; a header double-click replaces it with the
		/// clicked column.
		/// </summary>
		private string is_sort = "codename";
		/// <summary>
		/// Sort direction appended after is_sort, "a" or "d", so the sort string reads like
		/// "codename a".
		/// </summary>
		private string is_sortType = "a";
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Set to true only while loadData is rebuilding the grid.
		/// </summary>
		private bool ib_retrieve;
		/// <summary>
		/// Last mouse location seen in the grid; dw_list_MouseMove compares against it to ignore
		/// move events that report the same point.
		/// </summary>
		private System.Drawing.Point ip_nowMousePosition=Control.MousePosition;
		/// <summary>
		/// Set only while the constructor selects the current year, so
		/// comboBoxYear_SelectedIndexChanged skips loading during construction.
		/// </summary>
		private bool ib_load;
		/// <summary>
		/// Set by typing or by reset and cleared by loadData; while true, activation does not
		/// reload, so pending edits survive switching windows.
		/// </summary>
		private bool ib_edited;
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Created in the constructor rather than the designer and never added to the form; used
		/// only as a print layout fed by ShareData.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelReset;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.CheckBox checkBoxAllApply;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormBudgetIncome()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// ----------------------------------------------
			// 데이터베이스 연결
			// ----------------------------------------------
			string ls_appPath	= Application.StartupPath;
			// When is_dbFolder holds the default-folder marker, the database file is taken from
			// the program's startup folder; otherwise from the configured folder.
			if(millionaireMain.is_dbFolder=="기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_appPath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			
			// ----------------------------------------------
			// 메인 데이타윈도우 설정
			// ----------------------------------------------
			dw_list.LibraryList = ls_appPath + "\\millionaire.pbl";
			// Replaces the designer's LibraryList with the library beside the executable, so the
			// grid loads from wherever the program runs.
			dw_list.DataWindowObject = "dw_budget_manager";

			// ----------------------------------------------
			// 엑셀 출력용 데이타윈도우 설정
			// ----------------------------------------------
			dw_excel	= new DataWindowControl();
			dw_excel.LibraryList = ls_appPath + "\\millionaire.pbl";
			dw_excel.DataWindowObject = "dw_budget_manager_excel";

			// ----------------------------------------------
			// 프린트 출력용 데이타윈도우 설정
			// ----------------------------------------------
			dw_print	= new DataWindowControl();
			dw_print.LibraryList = ls_appPath + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_budget_manager_print";

			// 화면정지 해제
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();


			// combobox에 년도 셋팅
			comboBoxYear.Items.Clear();

			// The Clear above discards the designer's six placeholder items, so item index i
			// always means year 2005 + i, up to 2100.
			for(int i=2005;i<2101;i++)
			{
				comboBoxYear.Items.Add(i.ToString() + " 년");
			}
			ib_load = true;
			// Picks the item for this year, for example index 19 for 2024; the current year must
			// lie in 2005–2100 for the index to be valid.
			comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2005;
            ib_load = false;
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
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

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBudgetIncome));
			this.panel2 = new System.Windows.Forms.Panel();
			this.checkBoxAllApply = new System.Windows.Forms.CheckBox();
			this.labelExcel = new System.Windows.Forms.Label();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelReset = new System.Windows.Forms.Label();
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
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.checkBoxAllApply,
																				 this.labelExcel,
																				 this.comboBoxYear,
																				 this.labelSave,
																				 this.labelPrint,
																				 this.labelReset});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
			// 
			// checkBoxAllApply
			// 
			this.checkBoxAllApply.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxAllApply.ForeColor = System.Drawing.Color.Black;
			this.checkBoxAllApply.Location = new System.Drawing.Point(100, 6);
			this.checkBoxAllApply.Name = "checkBoxAllApply";
			this.checkBoxAllApply.Size = new System.Drawing.Size(184, 24);
			this.checkBoxAllApply.TabIndex = 140;
			this.checkBoxAllApply.Text = "예산 입력시 전체 월에 적용";
			this.checkBoxAllApply.UseVisualStyleBackColor = false;
			this.checkBoxAllApply.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(632, 9);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 139;
			this.labelExcel.Text = "엑셀저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Items.AddRange(new object[] {
															  "고객명",
															  "유선전화",
															  "휴대전화",
															  "이메일",
															  "주소",
															  "비고"});
			this.comboBoxYear.Location = new System.Drawing.Point(10, 7);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(82, 20);
			this.comboBoxYear.TabIndex = 134;
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(870, 9);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 129;
			this.labelSave.Text = "저   장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(709, 9);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 130;
			this.labelPrint.Text = "프린트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelReset
			// 
			this.labelReset.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelReset.Image = ((System.Drawing.Image)(resources.GetObject("labelReset.Image")));
			this.labelReset.Location = new System.Drawing.Point(786, 9);
			this.labelReset.Name = "labelReset";
			this.labelReset.Size = new System.Drawing.Size(76, 20);
			this.labelReset.TabIndex = 131;
			this.labelReset.Text = "초기화";
			this.labelReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelReset.Click += new System.EventHandler(this.labelReset_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_budget_manager";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(992, 482);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_KeyDown);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_list_EditChanged);
			this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.dw_list});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(992, 482);
			this.panel1.TabIndex = 136;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편장부_매출예산";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormBudgetIncome
			// 
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1,
																		  this.panel2});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormBudgetIncome";
			this.ShowInTaskbar = false;
			this.Text = "월별 매출 예산 관리";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormBudgetIncome_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
		}

		// ---------------------------------------------------------------
		// 데이타를 읽어오는 함수
		// --------------------------------------------------------------
		private void loadData()
		{
			string	ls_data		= "";
			// Same mapping as the year list: index 0 is 2005, index 10 is 2015.
			int		li_year		= comboBoxYear.SelectedIndex + 2005;
			int		li_row		= 0;
			int		i			= 0;

			// ----------------------------------------------
			// 데이타 불러오기
			// ----------------------------------------------
			dw_list.SetRedrawOff();
			// Dropping all rows first keeps accounts from being duplicated when the grid is
			// reloaded.
			dw_list.Reset();
			ib_retrieve	= true;

			// DB 연결
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				// Opened only if closed; the method closes it again once both queries are done.
				oleDbConnection1.Open();
			}

			// 매출계정 갯수만큼 데이타 붓기
			ls_data = " select ";
			ls_data = ls_data + "		codename, codeid ";
			ls_data = ls_data + "	from ";
			ls_data = ls_data + "		codeManager ";
			ls_data = ls_data + "	where ";
			// Only codeType '1' accounts get a row; labelSave_Click writes codetype "1" for these
			// same accounts.
			ls_data = ls_data + "		codeType = '1' ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_data, oleDbConnection1);
			System.Data.OleDb.OleDbDataReader dr = oleDbCommand1.ExecuteReader();
			
			while (dr.Read())
			{
				// InsertRow(0) appends a new last row and returns its row number, which receives
				// the account name and id.
				li_row	= dw_list.InsertRow(0);
				dw_list.SetItemString(li_row, "codename", dr.GetString(0));
				dw_list.SetItemString(li_row, "codeid", dr.GetString(1));
			}

			dr.Close();
			oleDbCommand1.Dispose();

			// 데이타 채우기(예산항목은 codeManager에 있는 데이타만)
			for(i=1;i<(dw_list.RowCount + 1);i++)
			{
				// One query per grid row; DataWindow rows are numbered from 1, hence the loop
				// bounds 1 to RowCount.
				ls_data = " select ";
				ls_data = ls_data + "		cm.codeid, bm.b_money, bm.b_month ";
				ls_data = ls_data + "	from ";
				ls_data = ls_data + "		budgetManager bm, codeManager cm";
				ls_data = ls_data + "	where ";
				ls_data = ls_data + "		bm.b_year = " + li_year.ToString();
				ls_data = ls_data + "		and bm.codeid = cm.codeid ";
				ls_data = ls_data + "		and cm.codeid = @codeid";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_data, oleDbConnection1);
				// OleDb binds parameters by position, so this single value fills the one
				// placeholder; the year is written into the text directly.
				oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid")); 
				dr			  = oleDbCommand1.ExecuteReader();
			
				while (dr.Read())
				{
					// The account's row is looked up by codeid rather than assuming it is row i.
					li_row	= dw_list.FindRow("codeid = '" + dr.GetString(0) + "'", 1, dw_list.RowCount + 1);
					// b_month picks the column and b_money the amount, e.g. b_month 3 with 50000
					// sets month3 to 50000. A month with no stored record leaves its o_month
					// empty, which saving treats as needing an insert.
					dw_list.SetItemDouble(li_row, "month" + dr.GetInt32(2).ToString(), dr.GetInt32(1));
					// o_monthN keeps the value as loaded, so saving can compare against it.
					dw_list.SetItemDouble(li_row, "o_month" + dr.GetInt32(2).ToString(), dr.GetInt32(1));
				}

				dr.Close();
				oleDbCommand1.Dispose();
			}

			oleDbConnection1.Close();
			


			// ----------------------------------------------
			// 데이타 불러오기 끝
			// ----------------------------------------------
			ib_retrieve	= false;
			// Cleared so the next activation may reload again.
			ib_edited	= false;
			dw_list.SetRedrawOn();
			dw_list.Refresh();


			// 기본 정렬
			sortList();
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
		}

		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skipped while the constructor sets the year; afterwards every year change reloads at
			// once and drops unsaved edits.
			if(ib_load) return;
			loadData();
		}

		private void FormBudgetIncome_Activated(object sender, System.EventArgs e)
		{
			// Once the grid holds edits or a reset, returning to this window keeps them until save
			// or a year change reloads.
			if(ib_edited) return;

			// ----------------------------------------------
			// 로딩화면 출력
			// ----------------------------------------------

			FormLoading	fl = new FormLoading();
			// This runs every time the form is activated; the grid is reloaded from the database
			// only while there are no unsaved edits.
			fl.Show();

			// ----------------------------------------------
			// 데이타 불러오기
			// ----------------------------------------------
			loadData();


			// ----------------------------------------------
			// 로딩화면 닫기
			// ----------------------------------------------
			fl.Close();

			// 포커스
			dw_list.Focus();
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			string	ls_date;
			ls_date	= System.DateTime.Now.Year.ToString() + " 년 " + System.DateTime.Now.Month.ToString() + " 월 " + System.DateTime.Now.Day.ToString() + " 일";

			// Sharing the grid's data means the printout shows the grid as it stands, including
			// unsaved edits.
			dw_list.ShareData(dw_print);
			// Each Modify writes a text object's caption; the value is placed inside single quotes
			// in the expression.
			dw_print.Modify("t_date.text = '출력일 : " + ls_date + "'");
			dw_print.Modify("t_title.text = '" + comboBoxYear.SelectedItem.ToString() + "  매 출  예 산'");
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

			// 프린트
			try
			{
				 dw_print.PrintDialog(true);
			}
			catch(System.Exception)
			{
				// Any exception from the print dialog or printing ends here with one generic
				// warning.
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			string	ls_filename	= "";

			// 파일명
			if(saveFileDialog1.ShowDialog() != DialogResult.OK) return;
			// Cancelling the dialog returns before anything is built.
			ls_filename	= saveFileDialog1.FileName;

			// 데이타셋
			dw_excel.Reset();

			// Each grid row is copied as text: the account name plus the twelve month amounts
			// converted from double.
			for(int i=1;i<dw_list.RowCount + 1;i++)
			{
				dw_excel.InsertRow(i);
				dw_excel.SetItemString(i, "codename", dw_list.GetItemString(i, "codename"));
				dw_excel.SetItemString(i, "month1", dw_list.GetItemDouble(i, "month1").ToString());
				dw_excel.SetItemString(i, "month2", dw_list.GetItemDouble(i, "month2").ToString());
				dw_excel.SetItemString(i, "month3", dw_list.GetItemDouble(i, "month3").ToString());
				dw_excel.SetItemString(i, "month4", dw_list.GetItemDouble(i, "month4").ToString());
				dw_excel.SetItemString(i, "month5", dw_list.GetItemDouble(i, "month5").ToString());
				dw_excel.SetItemString(i, "month6", dw_list.GetItemDouble(i, "month6").ToString());
				dw_excel.SetItemString(i, "month7", dw_list.GetItemDouble(i, "month7").ToString());
				dw_excel.SetItemString(i, "month8", dw_list.GetItemDouble(i, "month8").ToString());
				dw_excel.SetItemString(i, "month9", dw_list.GetItemDouble(i, "month9").ToString());
				dw_excel.SetItemString(i, "month10", dw_list.GetItemDouble(i, "month10").ToString());
				dw_excel.SetItemString(i, "month11", dw_list.GetItemDouble(i, "month11").ToString());
				dw_excel.SetItemString(i, "month12", dw_list.GetItemDouble(i, "month12").ToString());
			}

			// Inserted after the data so it lands at row 1 and pushes the data down, making the
			// titles the file's first line.
			dw_excel.InsertRow(1);
			dw_excel.SetItemString(1, "codename", "계정");
			dw_excel.SetItemString(1, "month1", "1 월");
			dw_excel.SetItemString(1, "month2", "2 월");
			dw_excel.SetItemString(1, "month3", "3 월");
			dw_excel.SetItemString(1, "month4", "4 월");
			dw_excel.SetItemString(1, "month5", "5 월");
			dw_excel.SetItemString(1, "month6", "6 월");
			dw_excel.SetItemString(1, "month7", "7 월");
			dw_excel.SetItemString(1, "month8", "8 월");
			dw_excel.SetItemString(1, "month9", "9 월");
			dw_excel.SetItemString(1, "month10", "10 월");
			dw_excel.SetItemString(1, "month11", "11 월");
			dw_excel.SetItemString(1, "month12", "12 월");

			// 엑셀로 변환
			try
			{
				// Writes tab-separated UTF-8 text without DataWindow headers, under the .xls name
				// chosen in the dialog.
				dw_excel.SaveAs(ls_filename, FileSaveAsType.Text, false, FileSaveAsEncoding.Utf8);
			}
			catch(System.Exception)
			{
				// Every save failure is reported with this message about the file already being
				// open.
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void labelReset_Click(object sender, System.EventArgs e)
		{
			// Marks the grid edited so activation does not reload and wipe the zeros before they
			// are saved.
			ib_edited = true;
			for(int i=1;i<dw_list.RowCount + 1;i++)
			{
				for(int j=1;j<13;j++)
				{
					// Only monthN is zeroed; o_monthN keeps the loaded amounts, so a later save
					// updates exactly the months that were nonzero.
					dw_list.SetItemDouble(i, "month" + j.ToString(), 0);
				}
			}
		}

		private void labelSave_Click(object sender, System.EventArgs e)
		{
			string	ls_data		= "";
			// Used only by inserts; updates leave codetype as stored.
			string	ls_codetype	= "1";		// 1:매출, 2:매출원가, 3:판매관리비, 4:영업외수익, 5:영업외비용
			int		li_year		= comboBoxYear.SelectedIndex + 2005;

			// DB 연결
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// 데이타 저장하기
			dw_list.AcceptText();
			for(int i=1;i<dw_list.RowCount + 1;i++)
			{
				for(int j=1;j<13;j++)
				{
					// An empty o_month means loadData found no record for this account and month,
					// so a row is inserted.
					if(dw_list.IsItemNull(i, "o_month" + j.ToString()))
					{
						// insert
						ls_data = " insert into budgetManager ";
						ls_data = ls_data + "		(b_money, b_year, b_month, codeid, codetype) ";
						ls_data = ls_data + "	values ";
						ls_data = ls_data + "		(@b_money, @b_year, @b_month, @codeid, @codetype) ";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_data, oleDbConnection1);
						// Parameters are added in the same order as the placeholders, since OleDb
						// matches them by position, not by name.
						oleDbCommand1.Parameters.Add("@b_money", dw_list.GetItemDouble(i, "month" + j.ToString())); 
						oleDbCommand1.Parameters.Add("@b_year", li_year); 
						oleDbCommand1.Parameters.Add("@b_month", j); 
						oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid")); 
						oleDbCommand1.Parameters.Add("@codetype", ls_codetype); 
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					else
					{
						// 변경분만 update
						if(dw_list.GetItemDouble(i, "month" + j.ToString()) != dw_list.GetItemDouble(i, "o_month" + j.ToString()))
						{
							// update
							ls_data = " update ";
							// Months whose current value equals the loaded value are skipped, so
							// only changed cells produce an update.
							ls_data = ls_data + "		budgetManager ";
							ls_data = ls_data + "	set ";
							ls_data = ls_data + "		b_money = @b_money ";
							ls_data = ls_data + " where ";
							ls_data = ls_data + "		b_year = @b_year ";
							ls_data = ls_data + "		and b_month = @b_month ";
							ls_data = ls_data + "		and codeid = @codeid ";

							oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_data, oleDbConnection1);
							oleDbCommand1.Parameters.Add("@b_money", dw_list.GetItemDouble(i, "month" + j.ToString())); 
							oleDbCommand1.Parameters.Add("@b_year", li_year); 
							oleDbCommand1.Parameters.Add("@b_month", j); 
							oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid")); 
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();
						}
					}
				}
			}

			oleDbConnection1.Close();
			// Reloading refreshes o_month from what was just written, so a second save updates
			// instead of inserting again; it also clears ib_edited.
			loadData();
			MessageBox.Show("매출 예산을 저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void dw_list_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		
		}

		/// <summary>
		/// Also attached to the year list and the check box, so F2 saves, F7 exports and F8 prints
		/// from any of them; the handlers called ignore their EventArgs, so null is passed.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F2)
			{
				// 저장
				labelSave_Click(sender, null);
			}
			else
			{
				if(e.KeyCode == Keys.F7)
				{
					// 엑셀출력
					labelExcel_Click(sender, null);
				}
				else
				{
					if(e.KeyCode == Keys.F8)
					{
						// 프린트
						labelPrint_Click(sender, null);
					}
				}
			}
		}

		private void dw_list_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
		{
			// Any keystroke in a cell blocks reloading on activation until loadData runs.
			ib_edited = true;

			// 월 추출
			int	        li_month = Convert.ToInt32(e.ColumnName.Replace("month", ""));

			// The month comes from the column name, e.g. "month7" gives 7; the conversion expects
			// names of the form monthN.
			if(checkBoxAllApply.Checked)
			{
				// 월 변경중 전체 월에 금액 적용
				try
				{
					for(int i=1;i<13;i++)
					{
						// The text being typed, with commas stripped, is copied into the other
						// eleven months of the current row; e.g. "1,200,000" sets each to 1200000,
						// while the edited month keeps its own cell.
						if(i != li_month) dw_list.SetItemDouble(dw_list.CurrentRow, "month" + i.ToString(), Convert.ToInt32(e.Data.Replace(",", "")));
					}
				}

				catch(Exception ae)
				{
					// Text that does not convert, such as an emptied cell, shows the exception
					// message with the typed text as the caption.
					MessageBox.Show(ae.Message, e.Data);
				}
			}
		}

		// ---------------------------------------------------------------
		// 정렬 함수
		// --------------------------------------------------------------
		private void sortList()
		{
			// Sorting runs only when the grid has rows.
			if(dw_list.RowCount > 0 && dw_list.RowCount > 0)
			{
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			string ls_obName;
			// Name of the grid object under the pointer at the double-click.
			ls_obName		= dw_list.ObjectUnderMouse.Gob.Name;

			// Header objects end in _tt1 or _tt2; stripping that suffix gives the column to sort,
			// e.g. "month3_tt1" gives "month3". The direction flips on each double-click, so the
			// first one sorts descending.
			if(ls_obName.EndsWith("_tt1") || ls_obName.EndsWith("_tt2"))
			{
				if(is_sortType == "d")
				{
					is_sortType = "a";
				}
				else
				{
					is_sortType = "d";
				}
				is_sort	= ls_obName.Replace("_tt1", "").Replace("_tt2", "");
				sortList();
			}
		}

		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Mouse tracking runs only when the global ib_checkDwByMouse flag is on.
			if(!millionaireMain.ib_checkDwByMouse) return;
			ip_nowMousePosition	= e.Location;
		}

		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!millionaireMain.ib_checkDwByMouse) return;

			// Repeated move events at the same point are ignored, so the key below is sent only on
			// real movement.
			if(ip_nowMousePosition == e.Location) return;

			ip_nowMousePosition = e.Location;
			// Sends an F9 keystroke to the focused control on each movement; F9 is not among the
			// keys dw_list_DataWindowKeyDown acts on.
			SendKeys.Send("{F9}");
		}

	}
}
