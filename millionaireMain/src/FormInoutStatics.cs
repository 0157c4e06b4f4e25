/*
 * Shows yearly, quarterly, monthly or daily sales and purchase totals from the noteData table in a
 * DataWindow grid, and can save them to Excel or print them. The constructor builds the Jet
 * connection string, binds the list, print and Excel DataWindows, and fills the period pickers
 * while ib_load holds back the change handlers. loadData runs one aggregate query per period row,
 * selected by ii_radio, and can adjust the totals for unpaid notes. loadNoteMemo runs on every
 * activation and refills the status filter read by loadData. Each query method opens the shared
 * oleDbConnection1 if it is closed and closes it again when done.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace millionaireMain
{
	/// <summary>
	/// FormInoutStatics에 대한 요약 설명입니다.
	/// </summary>
	public class FormInoutStatics : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Grid on screen; loadData rebuilds its rows and sortList orders them, and the Excel and
		/// print handlers read from it.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Created in the constructor, not by the designer, so they are never added to the form;
		/// dw_print shares dw_list's rows when printing, and dw_excel gets a copy of them on each
		/// save.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print, dw_excel;

		/// <summary>
		/// Column name sortList passes to SetSort; a header double-click replaces it.
		/// </summary>
		private string is_sort = "iodate";
		/// <summary>
		/// Sort direction suffix, "a" or "d", appended after is_sort; each header double-click
		/// flips it.
		/// </summary>
		private string is_sortType = "a";

		/// <summary>
		/// Statistics mode read by loadData: 1 yearly, 2 quarterly, 3 monthly, 4 daily.
		/// </summary>
		private int ii_radio = 1;
		private System.Windows.Forms.Panel panel1;

		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand  oleDbCommand1;		
		/// <summary>
		/// While true, every selection and check handler returns at once, so filling controls in
		/// code does not start a reload.
		/// </summary>
		private bool ib_load = true;

		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton4;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.CheckBox checkBoxIncludePaid;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBoxMemo;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormInoutStatics()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			string s_approot;
			s_approot = Application.StartupPath;
			int li_select = 1;

			// The label value "기본 폴더" means the database sits beside the executable; any other
			// value is used as the folder holding Millionaire.dtz.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";"+"Data Source=\""+s_approot+"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";"+"Data Source=\""+millionaireMain.is_dbFolder+"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}

			// Library paths are rebuilt from the startup folder at run time, so the path set in
			// InitializeComponent is replaced.
			dw_list.LibraryList = s_approot + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_inout_statics";			
			this.dw_excel = new Sybase.DataWindow.DataWindowControl();
			this.dw_excel.LibraryList = s_approot + "\\millionaire.pbl";			
			this.dw_excel.DataWindowObject = "dw_inout_statics_excel";
			this.dw_print = new Sybase.DataWindow.DataWindowControl();
			this.dw_print.LibraryList = s_approot + "\\millionaire.pbl";
			this.dw_print.DataWindowObject = "dw_inout_statics_print";

			// Redraw is turned on for all three so they paint normally until loadData turns
			// dw_list off during a rebuild.
			this.dw_list.SetRedrawOn();
			this.dw_print.SetRedrawOn();
			this.dw_excel.SetRedrawOn();

			// Guards the combo and radio assignments below so that none of them calls loadData
			// before the form has loaded.
			ib_load = true;
			for(int i=2005;i<2101;i++)
			{
				comboBoxYear.Items.Add(i.ToString() + " 년");
			}
			// Year items start at 2005 and go to 2100, so the index is the year minus 2005; for
			// 2024 that is 19, the "2024 년" item.
			comboBoxYear.SelectedIndex = DateTime.Now.Year-2005;
			comboBoxMonth.SelectedIndex = DateTime.Now.Month-1;

			// Checks the radio button that matches li_select so the visible choice agrees with
			// ii_radio, which is set from the same value below.
			if(li_select == 1)
			{ 
				radioButton1.Checked = true;//통계서 체크
			}
			else if(li_select == 2)
			{
				radioButton2.Checked = true;//통계서 체크
			}
			else if(li_select == 3)
			{
				radioButton3.Checked = true;//통계서 체크
			}
			else if(li_select == 4)
			{
				radioButton4.Checked = true;//통계서 체크
			}
			
			ib_load = false;

			ii_radio = li_select;
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on an explicit Dispose, not from a finalizer.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormInoutStatics));
			this.panel2 = new System.Windows.Forms.Panel();
			this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxMonth = new System.Windows.Forms.ComboBox();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelExcel = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBoxMemo = new System.Windows.Forms.ComboBox();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.comboBoxMemo);
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.checkBoxIncludePaid);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.comboBoxMonth);
			this.panel2.Controls.Add(this.comboBoxYear);
			this.panel2.Controls.Add(this.radioButton4);
			this.panel2.Controls.Add(this.radioButton3);
			this.panel2.Controls.Add(this.radioButton2);
			this.panel2.Controls.Add(this.radioButton1);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1024, 38);
			this.panel2.TabIndex = 135;
			// 
			// checkBoxIncludePaid
			// 
			this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxIncludePaid.Checked = true;
			this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxIncludePaid.Location = new System.Drawing.Point(282, 8);
			this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
			this.checkBoxIncludePaid.Size = new System.Drawing.Size(122, 24);
			this.checkBoxIncludePaid.TabIndex = 143;
			this.checkBoxIncludePaid.Text = "미수/미결금 체크";
			this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.LightGreen;
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label3.Location = new System.Drawing.Point(763, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(67, 20);
			this.label3.TabIndex = 140;
			this.label3.Text = "매출-매입";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(58)), ((System.Byte)(250)));
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(694, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(67, 20);
			this.label2.TabIndex = 139;
			this.label2.Text = "매   입";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Red;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(625, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 20);
			this.label1.TabIndex = 138;
			this.label1.Text = "매   출";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
			this.comboBoxMonth.Location = new System.Drawing.Point(118, 85);
			this.comboBoxMonth.MaxDropDownItems = 12;
			this.comboBoxMonth.Name = "comboBoxMonth";
			this.comboBoxMonth.Size = new System.Drawing.Size(70, 20);
			this.comboBoxMonth.TabIndex = 2;
			this.comboBoxMonth.Visible = false;
			this.comboBoxMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxMonth_KeyDown);
			this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Location = new System.Drawing.Point(47, 85);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(70, 20);
			this.comboBoxYear.TabIndex = 1;
			this.comboBoxYear.Visible = false;
			this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxYear_KeyDown);
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			// 
			// radioButton4
			// 
			this.radioButton4.BackColor = System.Drawing.Color.Transparent;
			this.radioButton4.ForeColor = System.Drawing.Color.Black;
			this.radioButton4.Location = new System.Drawing.Point(410, 43);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new System.Drawing.Size(80, 24);
			this.radioButton4.TabIndex = 6;
			this.radioButton4.Text = "일별 통계";
			this.radioButton4.Visible = false;
			this.radioButton4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radioButton1_KeyDown);
			this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
			// 
			// radioButton3
			// 
			this.radioButton3.BackColor = System.Drawing.Color.Transparent;
			this.radioButton3.ForeColor = System.Drawing.Color.Black;
			this.radioButton3.Location = new System.Drawing.Point(333, 43);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(80, 24);
			this.radioButton3.TabIndex = 5;
			this.radioButton3.Text = "월별 통계";
			this.radioButton3.Visible = false;
			this.radioButton3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radioButton1_KeyDown);
			this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
			// 
			// radioButton2
			// 
			this.radioButton2.BackColor = System.Drawing.Color.Transparent;
			this.radioButton2.ForeColor = System.Drawing.Color.Black;
			this.radioButton2.Location = new System.Drawing.Point(244, 43);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(90, 24);
			this.radioButton2.TabIndex = 4;
			this.radioButton2.Text = "분기별 통계";
			this.radioButton2.Visible = false;
			this.radioButton2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radioButton1_KeyDown);
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.BackColor = System.Drawing.Color.Transparent;
			this.radioButton1.Checked = true;
			this.radioButton1.ForeColor = System.Drawing.Color.Black;
			this.radioButton1.Location = new System.Drawing.Point(157, 43);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(89, 24);
			this.radioButton1.TabIndex = 3;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "년도별 통계";
			this.radioButton1.Visible = false;
			this.radioButton1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radioButton1_KeyDown);
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(915, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 129;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(838, 8);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 131;
			this.labelExcel.Text = "엑셀 저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_inout_statics";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.HorizontalAndVertical;
			this.dw_list.Size = new System.Drawing.Size(1024, 480);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 38);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1024, 480);
			this.panel1.TabIndex = 136;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편장부_년도별매입매출통계";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(12, 13);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(42, 13);
			this.label4.TabIndex = 144;
			this.label4.Text = "상태 :";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(5, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(42, 13);
			this.label5.TabIndex = 145;
			this.label5.Text = "기간 :";
			// 
			// comboBoxMemo
			// 
			this.comboBoxMemo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMemo.Items.AddRange(new object[] {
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
			this.comboBoxMemo.Location = new System.Drawing.Point(57, 9);
			this.comboBoxMemo.MaxDropDownItems = 12;
			this.comboBoxMemo.Name = "comboBoxMemo";
			this.comboBoxMemo.Size = new System.Drawing.Size(208, 20);
			this.comboBoxMemo.TabIndex = 146;
			this.comboBoxMemo.SelectedIndexChanged += new System.EventHandler(this.comboBoxMemo_SelectedIndexChanged);
			// 
			// FormInoutStatics
			// 
			this.ClientSize = new System.Drawing.Size(1024, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormInoutStatics";
			this.ShowInTaskbar = false;
			this.Text = "년도별 매입/매출 통계";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormInoutStatics_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Loads the grid once at startup while a separate loading window is shown, and closes that
		/// window when the load returns.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			FormLoading formLoading = new FormLoading();
			formLoading.Show();
			
			loadData();  

			formLoading.Close();

			// Redraw and refresh run again here even though loadData already does this, so the
			// grid also repaints after an early return.
			this.dw_list.SetRedrawOn();
			dw_list.Invalidate(false);
			dw_list.Refresh();
		}

		/// <summary>
		/// Clears dw_list and fills it with one row per period for the mode in ii_radio. Each row
		/// gets a label in iodate, a sales total in amoney and a purchase total in bmoney. Only
		/// notes with cashNoteOnly = 'N' are counted. When a status other than "[모든 자료]" is chosen,
		/// only notes with that noteMemo are counted. When checkBoxIncludePaid is checked, each
		/// total is adjusted for unpaid notes. Finally each row's max column is set, the rows are
		/// sorted and the grid is redrawn.
		/// </summary>
		private void loadData()
		{
			string ls_sqlstring = "";
			int li_row = 0;
			// Takes the first four characters of an item such as "2024 년", giving "2024"; the year
			// and month are read even in modes that do not use them.
			string ls_sel_year = comboBoxYear.SelectedItem.ToString().Substring(0,4);
			int li_sel_month = comboBoxMonth.SelectedIndex+1;

			// Starts at 1, so max is never below 1.1 even when every total is zero or null.
			double ld_max = 1;

			// The connection may already be open when another query method calls this one, so it
			// is opened only when closed.
			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			// Redraw stays off while rows are inserted one by one and comes back on only at the
			// end of this method or at the empty-data early return.
			dw_list.SetRedrawOff();
			dw_list.Reset();

			if(ii_radio == 1)
			{
				//년도별 통계
				ls_sqlstring = " select ";
				// Finds the earliest note date, which sets the first year row; the rows then run
				// from that year to the current year inclusive.
				ls_sqlstring += "\t\tmin (notedate) ";
				ls_sqlstring += "\tfrom ";
				ls_sqlstring += "\t\tnoteData ";
				ls_sqlstring += " where ";
				ls_sqlstring += "\t\tcashNoteOnly = 'N' ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sqlstring, this.oleDbConnection1); 
				// With no matching notes, MIN gives DBNull, whose string is empty, and that leads
				// to the early return below.
				string ls_date = oleDbCommand1.ExecuteScalar().ToString().Trim();
				oleDbCommand1.Dispose();

				// Leaves the grid empty, since it was reset above, and closes the connection
				// before returning.
				if(ls_date == "")
				{
					oleDbConnection1.Close();
					this.dw_list.SetRedrawOn();
					dw_list.Invalidate(false);
					dw_list.Refresh();
				
					return;
				}
				// The leading four characters of the note date string are taken as its year; the
				// yearly query below relies on the same prefix through LIKE 'yyyy%'.
				ls_date = ls_date.Substring(0,4);
				
				try
				{
					int li_year = Convert.ToInt32(ls_date);
					// Ends after the current year; with a first note dated 2021 and a current year
					// of 2024 this gives four rows, 2021 to 2024.
					while(li_year < DateTime.Now.Year+1)
					{
						ls_sqlstring = " select ";
						ls_sqlstring += "\t\tsum (a_money + a_tax), sum (b_money + b_tax)  ";
						ls_sqlstring += "\tfrom ";
						ls_sqlstring += "\t\tnotedata ";
						ls_sqlstring += "\twhere ";
						ls_sqlstring += "\t\tnotedate like '" + li_year.ToString() + "%'";
						ls_sqlstring += "\t\tand cashNoteOnly = 'N' ";
						// Index 0 is the "[모든 자료]" entry, so only a later entry adds the noteMemo
						// filter, whose value is bound as an OLE DB positional parameter.
						if(comboBoxMemo.SelectedIndex >0)
						{
							ls_sqlstring += "\t\tand noteMemo = ? ";
						}

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sqlstring, this.oleDbConnection1);
						if(comboBoxMemo.SelectedIndex >0)
						{
							oleDbCommand1.Parameters.AddWithValue("@noteMemo", comboBoxMemo.SelectedItem.ToString());
						}
						System.Data.OleDb.OleDbDataReader reader;
						reader = oleDbCommand1.ExecuteReader();
					
						// InsertRow(0) appends a row at the end; the rows are ordered later by
						// sortList.
						li_row = dw_list.InsertRow(0);
						reader.Read();
						dw_list.SetItemString(li_row, "iodate", li_year.ToString() + " 년");					
						// SUM over no rows is DBNull, so an empty period shows 0 rather than
						// failing in GetDouble.
						if(reader.IsDBNull(0))
						{
							dw_list.SetItemDouble(li_row, "amoney", 0);
						}
						else
						{
							dw_list.SetItemDouble(li_row, "amoney", reader.GetDouble(0));
							// Tracks the largest sales or purchase total over all periods; the
							// loop at the end of the method uses it for the max column.
							if(ld_max < reader.GetDouble(0))
							{
								ld_max = reader.GetDouble(0);
							}
						}

						if(reader.IsDBNull(1))
						{
							dw_list.SetItemDouble(li_row, "bmoney", 0);
						}
						else
						{
							dw_list.SetItemDouble(li_row, "bmoney", reader.GetDouble(1));
							if(ld_max < reader.GetDouble(1))
							{
								ld_max = reader.GetDouble(1);
							}
						}

						
						reader.Close();
						oleDbCommand1.Dispose();

						// Replaces the unpaid part of the totals with what has been paid: amoney
						// becomes amoney minus the '미수' notes' (a_money + a_tax) plus their
						// paidMoney, and bmoney does the same with '미결' notes and b_money + b_tax.
						// For example, sales of 1000 with 300 in '미수' notes, of which 100 is paid,
						// becomes 800.
						if(this.checkBoxIncludePaid.Checked == true)
						{
							ls_sqlstring = " select ";
							ls_sqlstring += "\t\tsum (a_money + a_tax), sum (paidMoney)  ";
							ls_sqlstring += "\tfrom ";
							ls_sqlstring += "\t\tnotedata ";
							ls_sqlstring += "\twhere ";
							ls_sqlstring += "\t\tnotedate like '" + li_year.ToString() + "%'";
							ls_sqlstring += "\t\tand cashNoteOnly = 'N' ";
							ls_sqlstring += "\t\tand noteMemo = '미수' ";

							oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sqlstring, this.oleDbConnection1);
							reader = oleDbCommand1.ExecuteReader();
					
							// An aggregate query returns a single row, so this loop runs once; the
							// null check skips the adjustment when no '미수' notes match.
							while(reader.Read())
							{
								if(!reader.IsDBNull(0))
								{
									// ld_max is not updated here, so max still comes from the
									// unadjusted totals.
									dw_list.SetItemDouble(li_row, "amoney", dw_list.GetItemDouble(li_row, "amoney") - reader.GetDouble(0) + reader.GetDouble(1));
								}
							}

							reader.Close();
							oleDbCommand1.Dispose();

							ls_sqlstring = " select ";
							ls_sqlstring += "\t\tsum (b_money + b_tax), sum (paidMoney)  ";
							ls_sqlstring += "\tfrom ";
							ls_sqlstring += "\t\tnotedata ";
							ls_sqlstring += "\twhere ";
							ls_sqlstring += "\t\tnotedate like '" + li_year.ToString() + "%'";
							ls_sqlstring += "\t\tand cashNoteOnly = 'N' ";
							ls_sqlstring += "\t\tand noteMemo = '미결' ";

							oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sqlstring, this.oleDbConnection1);
							reader = oleDbCommand1.ExecuteReader();

							while(reader.Read())
							{
								if(!reader.IsDBNull(0))
								{
									dw_list.SetItemDouble(li_row, "bmoney", dw_list.GetItemDouble(li_row, "bmoney") - reader.GetDouble(0) + reader.GetDouble(1));
								}
							}

							reader.Close();
							oleDbCommand1.Dispose();
						}

						// Any exception in the yearly loop, such as a date prefix that is not a
						// number, stops the loop and is shown in a message box; rows already added
						// stay in the grid.
						li_year ++;
					}
					
					

				}
				catch(Exception e)
				{
					MessageBox.Show(e.Message);
				}
			}
			else if(ii_radio == 2)
			{
				//분기별 통계
				string ls_startdate = "";
				string ls_enddate = "";
				int li_start = 0;
				int li_end = 0;
				// Four quarter rows for the selected year; quarter i covers months 3i−2 to 3i, for
				// example months 4 to 6 when i is 2.
				for(int i=1;i< 5;i++)
				{
					li_start = (i-1)*3 + 1;
					li_end = i * 3;
					// Pads the month to two digits; with day "00" and day "99" the text range
					// takes in every day of those months, for example '20240400' to '20240699' for
					// the second quarter of 2024.
					if(li_start < 10)
					{
						ls_startdate = ls_sel_year + "0" + li_start.ToString() + "00";
					}
					else
					{
						ls_startdate = ls_sel_year + li_start.ToString() + "00";
					}
					if(li_end < 10)
					{
						ls_enddate = ls_sel_year + "0" + li_end.ToString() + "99";
					}
					else
					{
						ls_enddate = ls_sel_year + li_end.ToString() + "99";
					}

					ls_sqlstring = " select ";
					ls_sqlstring += "\t\tsum (a_money + a_tax), sum (b_money + b_tax)  ";
					ls_sqlstring += "\tfrom ";
					ls_sqlstring += "\t\tnotedata ";
					ls_sqlstring += "\twhere ";
					ls_sqlstring += "\t\tcashNoteOnly = 'N' ";
					if(comboBoxMemo.SelectedIndex >0)
					{
						ls_sqlstring += "\t\tand noteMemo = ? ";
					}
					// The date range is appended after the optional noteMemo placeholder, so the
					// one bound parameter still matches that single "?".
					ls_sqlstring += "\t\tand notedate between '" + ls_startdate + "' and '" + ls_enddate + "'";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sqlstring, this.oleDbConnection1);
					if(comboBoxMemo.SelectedIndex >0)
					{
						oleDbCommand1.Parameters.AddWithValue("@noteMemo", comboBoxMemo.SelectedItem.ToString());
					}
					System.Data.OleDb.OleDbDataReader reader2;
					reader2 = oleDbCommand1.ExecuteReader();
					
					li_row = dw_list.InsertRow(0);
					reader2.Read();
					dw_list.SetItemString(li_row, "iodate", i.ToString() + " 분기");					
					if(reader2.IsDBNull(0))
					{
						dw_list.SetItemDouble(li_row, "amoney", 0);
					}
					else
					{
						dw_list.SetItemDouble(li_row, "amoney", reader2.GetDouble(0));
						if(ld_max < reader2.GetDouble(0))
						{
							ld_max = reader2.GetDouble(0);
						}
					}

					if(reader2.IsDBNull(1))
					{
						dw_list.SetItemDouble(li_row, "bmoney", 0);
					}
					else
					{
						dw_list.SetItemDouble(li_row, "bmoney", reader2.GetDouble(1));
						if(ld_max < reader2.GetDouble(1))
						{
							ld_max = reader2.GetDouble(1);
						}
					}
					reader2.Close();
					oleDbCommand1.Dispose();

					if(this.checkBoxIncludePaid.Checked == true)
					{
						ls_sqlstring = " select ";
						ls_sqlstring += "\t\tsum (a_money + a_tax), sum (paidMoney)  ";
						ls_sqlstring += "\tfrom ";
						ls_sqlstring += "\t\tnotedata ";
						ls_sqlstring += "\twhere ";
						ls_sqlstring += "\t\tcashNoteOnly = 'N' ";
						ls_sqlstring += "\t\tand noteMemo = '미수' ";
						ls_sqlstring += "\t\tand notedate between '" + ls_startdate + "' and '" + ls_enddate + "'";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sqlstring, this.oleDbConnection1);
						reader2 = oleDbCommand1.ExecuteReader();
					
						while(reader2.Read())
						{
							if(!reader2.IsDBNull(0))
							{
								dw_list.SetItemDouble(li_row, "amoney", dw_list.GetItemDouble(li_row, "amoney") - reader2.GetDouble(0) + reader2.GetDouble(1));
							}
						}

						reader2.Close();
						oleDbCommand1.Dispose();

						ls_sqlstring = " select ";
						ls_sqlstring += "\t\tsum (b_money + b_tax), sum (paidMoney)  ";
						ls_sqlstring += "\tfrom ";
						ls_sqlstring += "\t\tnotedata ";
						ls_sqlstring += "\twhere ";
						ls_sqlstring += "\t\tcashNoteOnly = 'N' ";
						ls_sqlstring += "\t\tand noteMemo = '미결' ";
						ls_sqlstring += "\t\tand notedate between '" + ls_startdate + "' and '" + ls_enddate + "'";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sqlstring, this.oleDbConnection1);
						reader2 = oleDbCommand1.ExecuteReader();

						while(reader2.Read())
						{
							if(!reader2.IsDBNull(0))
							{
								dw_list.SetItemDouble(li_row, "bmoney", dw_list.GetItemDouble(li_row, "bmoney") - reader2.GetDouble(0) + reader2.GetDouble(1));
							}
						}

						reader2.Close();
						oleDbCommand1.Dispose();
					}
				}
			}
			else if(ii_radio == 3)
			{
				//월별 통계
				string ls_startdate = "";
				string ls_enddate = "";

				// Twelve month rows, each bounded by day "00" and day "99" of that month in the
				// selected year, for example '20241000' to '20241099'.
				for(int i=1;i< 13;i++)
				{
					if(i<10)
					{
						ls_startdate = ls_sel_year + "0" + i.ToString() + "00";
					}
					else
					{
						ls_startdate = ls_sel_year + i.ToString() + "00";
					}
					if(i < 10)
					{
						ls_enddate = ls_sel_year + "0" + i.ToString() + "99";
					}
					else
					{
						ls_enddate = ls_sel_year + i.ToString() + "99";
					}

					ls_sqlstring = " select ";
					ls_sqlstring += "\t\tsum (a_money + a_tax), sum (b_money + b_tax)  ";
					ls_sqlstring += "\tfrom ";
					ls_sqlstring += "\t\tnotedata ";
					ls_sqlstring += "\twhere ";
					ls_sqlstring += "\t\tcashNoteOnly = 'N' ";
					if(comboBoxMemo.SelectedIndex >0)
					{
						ls_sqlstring += "\t\tand noteMemo = ? ";
					}
					ls_sqlstring += "\t\tand notedate between '" + ls_startdate + "' and '" + ls_enddate + "'";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sqlstring, this.oleDbConnection1);
					if(comboBoxMemo.SelectedIndex >0)
					{
						oleDbCommand1.Parameters.AddWithValue("@noteMemo", comboBoxMemo.SelectedItem.ToString());
					}
					System.Data.OleDb.OleDbDataReader reader3;
					reader3 = oleDbCommand1.ExecuteReader();
					
					li_row = dw_list.InsertRow(0);
					reader3.Read();
					// Zero-padded labels such as "03 월" make the text sort on iodate follow month
					// order.
					if(i < 10)
					{
						dw_list.SetItemString(li_row, "iodate", "0" + i.ToString() + " 월");					
					}
					else
					{
						dw_list.SetItemString(li_row, "iodate",i.ToString() + " 월");					
					}
					
					if(reader3.IsDBNull(0))
					{
						dw_list.SetItemDouble(li_row, "amoney", 0);
					}
					else
					{
						dw_list.SetItemDouble(li_row, "amoney", reader3.GetDouble(0));
						if(ld_max < reader3.GetDouble(0))
						{
							ld_max = reader3.GetDouble(0);
						}
					}

					if(reader3.IsDBNull(1))
					{
						dw_list.SetItemDouble(li_row, "bmoney", 0);
					}
					else
					{
						dw_list.SetItemDouble(li_row, "bmoney", reader3.GetDouble(1));
						if(ld_max < reader3.GetDouble(1))
						{
							ld_max = reader3.GetDouble(1);
						}
					}
					
					reader3.Close();
					oleDbCommand1.Dispose();

					if(this.checkBoxIncludePaid.Checked == true)
					{
						ls_sqlstring = " select ";
						ls_sqlstring += "\t\tsum (a_money + a_tax), sum (paidMoney)  ";
						ls_sqlstring += "\tfrom ";
						ls_sqlstring += "\t\tnotedata ";
						ls_sqlstring += "\twhere ";
						ls_sqlstring += "\t\tcashNoteOnly = 'N' ";
						ls_sqlstring += "\t\tand noteMemo = '미수' ";
						ls_sqlstring += "\t\tand notedate between '" + ls_startdate + "' and '" + ls_enddate + "'";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sqlstring, this.oleDbConnection1);
						reader3 = oleDbCommand1.ExecuteReader();
					
						while(reader3.Read())
						{
							if(!reader3.IsDBNull(0))
							{
								dw_list.SetItemDouble(li_row, "amoney", dw_list.GetItemDouble(li_row, "amoney") - reader3.GetDouble(0) + reader3.GetDouble(1));
							}
						}

						reader3.Close();
						oleDbCommand1.Dispose();

						ls_sqlstring = " select ";
						ls_sqlstring += "\t\tsum (b_money + b_tax), sum (paidMoney)  ";
						ls_sqlstring += "\tfrom ";
						ls_sqlstring += "\t\tnotedata ";
						ls_sqlstring += "\twhere ";
						ls_sqlstring += "\t\tcashNoteOnly = 'N' ";
						ls_sqlstring += "\t\tand noteMemo = '미결' ";
						ls_sqlstring += "\t\tand notedate between '" + ls_startdate + "' and '" + ls_enddate + "'";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sqlstring, this.oleDbConnection1);
						reader3 = oleDbCommand1.ExecuteReader();

						while(reader3.Read())
						{
							if(!reader3.IsDBNull(0))
							{
								dw_list.SetItemDouble(li_row, "bmoney", dw_list.GetItemDouble(li_row, "bmoney") - reader3.GetDouble(0) + reader3.GetDouble(1));
							}
						}

						reader3.Close();
						oleDbCommand1.Dispose();
					}
				}
			}
			else if(ii_radio == 4)
			{
				//일별 통계
				string ls_startdate = "";
				string ls_enddate = "";

				// Pads the month so the date strings are always eight characters; for March this
				// gives "03".
				string ls_sel_month = li_sel_month.ToString();
				if(ls_sel_month.Length != 2)
				{
					ls_sel_month = "0" + li_sel_month.ToString();
				}

				// One row per day of the chosen month, using DaysInMonth; February 2024 gives 29
				// rows.
				for(int i=1;i<System.DateTime.DaysInMonth(Convert.ToInt32(ls_sel_year), li_sel_month)+1;i++)
				{
					if(i<10)
					{
						ls_startdate = ls_sel_year + ls_sel_month + "0" + i.ToString();
					}
					else
					{
						ls_startdate = ls_sel_year + ls_sel_month + i.ToString();
					}
					// Start and end are the same date string, so BETWEEN only matches notes dated
					// exactly that day.
					ls_enddate = ls_startdate;

					ls_sqlstring = " select ";
					ls_sqlstring += "\t\tsum (a_money + a_tax), sum (b_money + b_tax)  ";
					ls_sqlstring += "\tfrom ";
					ls_sqlstring += "\t\tnotedata ";
					ls_sqlstring += "\twhere ";
					ls_sqlstring += "\t\tcashNoteOnly = 'N' ";
					if(comboBoxMemo.SelectedIndex >0)
					{
						ls_sqlstring += "\t\tand noteMemo = ? ";
					}
					ls_sqlstring += "\t\tand notedate between '" + ls_startdate + "' and '" + ls_enddate + "'";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sqlstring, this.oleDbConnection1);
					if(comboBoxMemo.SelectedIndex >0)
					{
						oleDbCommand1.Parameters.AddWithValue("@noteMemo", comboBoxMemo.SelectedItem.ToString());
					}
					System.Data.OleDb.OleDbDataReader reader4;
					reader4 = oleDbCommand1.ExecuteReader();
					
					li_row = dw_list.InsertRow(0);
					reader4.Read();
					if(i < 10)
					{
						dw_list.SetItemString(li_row, "iodate", "0" + i.ToString() + " 일");					
					}
					else
					{
						dw_list.SetItemString(li_row, "iodate", i.ToString() + " 일");					
					}

					if(reader4.IsDBNull(0))
					{
						dw_list.SetItemDouble(li_row, "amoney", 0);
					}
					else
					{
						dw_list.SetItemDouble(li_row, "amoney", reader4.GetDouble(0));
						if(ld_max < reader4.GetDouble(0))
						{
							ld_max = reader4.GetDouble(0);
						}
					}

					if(reader4.IsDBNull(1))
					{
						dw_list.SetItemDouble(li_row, "bmoney", 0);
					}
					else
					{
						dw_list.SetItemDouble(li_row, "bmoney", reader4.GetDouble(1));
						if(ld_max < reader4.GetDouble(1))
						{
							ld_max = reader4.GetDouble(1);
						}
					}
					
					reader4.Close();
					oleDbCommand1.Dispose();

					if(this.checkBoxIncludePaid.Checked == true)
					{
						ls_sqlstring = " select ";
						ls_sqlstring += "\t\tsum (a_money + a_tax), sum (paidMoney)  ";
						ls_sqlstring += "\tfrom ";
						ls_sqlstring += "\t\tnotedata ";
						ls_sqlstring += "\twhere ";
						ls_sqlstring += "\t\tcashNoteOnly = 'N' ";
						ls_sqlstring += "\t\tand noteMemo = '미수' ";
						ls_sqlstring += "\t\tand notedate between '" + ls_startdate + "' and '" + ls_enddate + "'";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sqlstring, this.oleDbConnection1);
						reader4 = oleDbCommand1.ExecuteReader();
					
						while(reader4.Read())
						{
							if(!reader4.IsDBNull(0))
							{
								dw_list.SetItemDouble(li_row, "amoney", dw_list.GetItemDouble(li_row, "amoney") - reader4.GetDouble(0) + reader4.GetDouble(1));
							}
						}

						reader4.Close();
						oleDbCommand1.Dispose();

						ls_sqlstring = " select ";
						ls_sqlstring += "\t\tsum (b_money + b_tax), sum (paidMoney)  ";
						ls_sqlstring += "\tfrom ";
						ls_sqlstring += "\t\tnotedata ";
						ls_sqlstring += "\twhere ";
						ls_sqlstring += "\t\tcashNoteOnly = 'N' ";
						ls_sqlstring += "\t\tand noteMemo = '미결' ";
						ls_sqlstring += "\t\tand notedate between '" + ls_startdate + "' and '" + ls_enddate + "'";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sqlstring, this.oleDbConnection1);
						reader4 = oleDbCommand1.ExecuteReader();

						while(reader4.Read())
						{
							if(!reader4.IsDBNull(0))
							{
								dw_list.SetItemDouble(li_row, "bmoney", dw_list.GetItemDouble(li_row, "bmoney") - reader4.GetDouble(0) + reader4.GetDouble(1));
							}
						}

						reader4.Close();
						oleDbCommand1.Dispose();
					}
				}
			}

			// Writes 1.1 times the largest unadjusted total into every row; if the largest total
			// is 500000, each row's max is 550000. DataWindow rows are numbered from 1.
			for(int j=1;j<dw_list.RowCount+1;j++)
			{
				dw_list.SetItemDouble(j, "max", (ld_max * 1.1));
			}

			// The connection closes here but not on the early return path inside the try block;
			// sorting then applies the current is_sort and is_sortType before the grid is redrawn.
			oleDbConnection1.Close();
			sortList();
			this.dw_list.SetRedrawOn();
			dw_list.Invalidate(false);
			dw_list.Refresh();
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			
		}

		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			
		}

		/// <summary>
		/// Reloads for the new year once loading is over; the year applies to the quarterly,
		/// monthly and daily modes.
		/// </summary>
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load == true)
			{
				return;
			}
			loadData();
		}

		/// <summary>
		/// Each radio handler acts only for the button that became checked. Unchecking the old
		/// button raises its own event, which does nothing, so a switch reloads the grid once.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load == true)
			{
				return;
			}
			// Yearly mode needs neither year nor month, so both pickers are hidden.
			if(radioButton1.Checked == true)
			{
				comboBoxYear.Visible = false;
				comboBoxMonth.Visible = false;

				ii_radio = 1;

				loadData();
			}
		}

		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load == true)
			{
				return;
			}
			if(radioButton2.Checked == true)
			{
				comboBoxYear.Visible = true;
				comboBoxMonth.Visible = false;

				ii_radio = 2;

				loadData();
			}
		}

		private void radioButton3_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load == true)
			{
				return;
			}
			if(radioButton3.Checked == true)
			{
				comboBoxYear.Visible = true;
				comboBoxMonth.Visible = false;

				ii_radio = 3;

				loadData();
			}
		}

		/// <summary>
		/// Refills comboBoxMemo with "[모든 자료]" first and then each s_name from statusTable in name
		/// order. It then selects that first entry, which can raise
		/// comboBoxMemo_SelectedIndexChanged and so reload the grid. Because the form calls this on
		/// every activation, any status filter the user picked goes back to "[모든 자료]".
		/// </summary>
		private void loadNoteMemo()
		{
			if(this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}
			
			try
			{
				string ls_sqlstring = " select ";
				ls_sqlstring += "\t\ts_name, s_memo ";
				ls_sqlstring += "\tfrom ";
				ls_sqlstring += "\t\tstatusTable ";
				ls_sqlstring += "\torder by s_name asc ";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sqlstring, this.oleDbConnection1);
				System.Data.OleDb.OleDbDataReader reader;
				reader = oleDbCommand1.ExecuteReader();

				// The designer's month items are cleared before the status names are added.
				this.comboBoxMemo.Items.Clear();

				comboBoxMemo.Items.Add("[모든 자료]");
				while(reader.Read())
				{
					comboBoxMemo.Items.Add(reader.GetString(0));
				}

				reader.Close();
				oleDbCommand1.Dispose();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"체크2");
			}

			oleDbConnection1.Close();
			dw_list.AcceptText();
			dw_list.Refresh();

			// Set after the connection is closed; the loadData call this can raise opens the
			// connection again.
			this.comboBoxMemo.SelectedIndex = 0;
		}

		private void radioButton4_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load == true)
			{
				return;
			}
			if(radioButton4.Checked == true)
			{
				comboBoxYear.Visible = true;
				comboBoxMonth.Visible = true;

				ii_radio = 4;

				loadData();
			}
		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load == true)
			{
				return;
			}
			loadData();	
		}

		/// <summary>
		/// Copies the grid rows into dw_excel as text, puts a heading row at the top and saves the
		/// result as an Excel file at the path chosen in the save dialog. Cancelling the dialog
		/// does nothing. A failed save is shown as a warning that the file is already open.
		/// </summary>
		private void labelExcel_Click (object sender, System.EventArgs e)
		{
			string excelFile = "";
			if( this.saveFileDialog1.ShowDialog() != DialogResult.OK )
				return;
		
			excelFile = this.saveFileDialog1.FileName;

			this.dw_excel.Reset();
			// dw_excel is reset first, so each export contains only the current grid rows, in
			// their current sort order.
			for ( int i = 1; i <= this.dw_list.RowCount; i ++ )
			{
				this.dw_excel.InsertRow(i);
				this.dw_excel.SetItemString(i, "iodate", this.dw_list.GetItemString(i, "iodate"));
				this.dw_excel.SetItemString(i, "amoney", this.dw_list.GetItemDouble(i, "amoney").ToString());
				this.dw_excel.SetItemString(i, "bmoney", this.dw_list.GetItemDouble(i, "bmoney").ToString());
			}
			
			// The heading row is inserted at position 1 after the data is copied, which moves the
			// data down by one row.
			this.dw_excel.InsertRow(1);
			this.dw_excel.SetItemString(1, "iodate", "구분");
			this.dw_excel.SetItemString(1, "amoney", "매출" );
			this.dw_excel.SetItemString(1, "bmoney", "매입");

			try
			{
				this.dw_excel.SaveAs(excelFile,Sybase.DataWindow.FileSaveAsType.Excel,false,Sybase.DataWindow.FileSaveAsEncoding.UTF8);
			}
			catch ( Exception )
			{
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Prints the current grid through dw_print with a heading that shows the company name and
		/// the statistics basis for the checked mode. The year and month are read from the pickers
		/// even when hidden, so they may not match the mode.
		/// </summary>
		private void labelPrint_Click (object sender, System.EventArgs e)
		{
			string ls_year = comboBoxYear.SelectedItem.ToString().Substring(0,4);
			int li_month = comboBoxMonth.SelectedIndex+1;
			string ls_month = li_month.ToString();

			// Sharing lets dw_print show dw_list's current rows and sort without copying them.
			this.dw_list.ShareData ( this.dw_print );

			double ld_tempHeight = 640;
			double ld_dwHeight = 640;
			double ld_source = 100;
			// Both heights are 640, so the zoom works out to (640 / 640) × 100 = 100 percent.
			double ld_zoom = (( ld_tempHeight / ld_dwHeight) * ld_source);
			dw_print.Modify("datawindow.zoom = '" +  System.Convert.ToInt32(ld_zoom) + "'");
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
			// The heading text follows the checked radio button; the month is not padded, so March
			// shows as "3 월".
			if(radioButton1.Checked == true)
			{
				dw_print.Modify("t_date.text = '통계기준 : 매년'");
			}
			else if(radioButton2.Checked == true)
			{
				dw_print.Modify("t_date.text = '통계기준 : " + ls_year + " 년 분기별 통계'");
			}
			else if(radioButton3.Checked == true)
			{
				dw_print.Modify("t_date.text = '통계기준 : " + ls_year + " 년 월별 통계'");
			}
			else if(radioButton4.Checked == true)
			{
				dw_print.Modify("t_date.text = '통계기준 : " + ls_year +" 년 " + ls_month + " 월 일별 통계'");
			}
			
			try
			{
					dw_print.PrintDialog(true);
			}
			catch(Exception)
			{
				MessageBox.Show("프린트에 문제가 있습니다.","obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// A double-click on a header object whose name ends in "_tt1" or "_tt2" sorts by the
		/// column name left after removing that ending. Double-clicks elsewhere do nothing.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			string col = dw_list.ObjectUnderMouse.Gob.Name;
			// The direction flips on every header double-click, even when the column changes; from
			// "a" a click on "amoney_tt1" gives the sort "amoney d".
			if(col.EndsWith("_tt1") || col.EndsWith("_tt2")){
				if(is_sortType == "d") is_sortType = "a";
				else is_sortType = "d";
				is_sort = col.Replace("_tt1","").Replace("_tt2","");
				sortList();
			}
		}

		/// <summary>
		/// SetSort runs only when rows exist, so an empty grid is left as it is.
		/// </summary>
		private void sortList(){
			if(dw_list.RowCount > 0){
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
		}

		/// <summary>
		/// F7 saves to Excel and F8 prints; null is passed as the event args because neither
		/// handler reads them. The combo and radio key handlers below do the same.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F7)
			{
				labelExcel_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender, null);
			}
		}

		/// <summary>
		/// Refreshes the status list each time the form gains focus, then gives keyboard focus to
		/// the grid so F7 and F8 work there.
		/// </summary>
		private void FormInoutStatics_Activated(object sender, System.EventArgs e)
		{
			loadNoteMemo();
			this.dw_list.Focus();
		}

		private void comboBoxYear_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F7)
			{
				labelExcel_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender, null);
			}
		}

		private void comboBoxMonth_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F7)
			{
				labelExcel_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender, null);
			}
		}

		private void radioButton1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F7)
			{
				labelExcel_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender, null);
			}
		}

		/// <summary>
		/// Reloads the grid when unpaid checking is turned on or off while no status filter is set.
		/// With a status chosen, checking the box shows a warning and clears it again. Unchecking
		/// it with a status chosen does not reload.
		/// </summary>
		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load == true)
			{
				return;
			}
			// Unpaid adjustment is refused while a status other than "[모든 자료]" is chosen.
			if(comboBoxMemo.SelectedIndex > 0)
			{
				if(checkBoxIncludePaid.Checked == true)
				{
					MessageBox.Show("특정 상태일때는 미결/미수금 체크를 하지 않습니다.","obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					// Raising ib_load around the reset makes the handler's own re-entry return at
					// once, so neither the warning nor a reload repeats.
					ib_load = true;
					this.checkBoxIncludePaid.Checked = false;
					ib_load = false;

					return;
				}
			} 
			else
			{
				this.loadData();
			}
		}

		/// <summary>
		/// Reloads the grid for the chosen status; choosing a status other than "[모든 자료]" turns off
		/// unpaid checking first.
		/// </summary>
		private void comboBoxMemo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load == true)
			{
				return;
			}

			if(comboBoxMemo.SelectedIndex > 0)
			{
				// This raises checkBoxIncludePaid_CheckedChanged, which does nothing here because
				// a status is selected and the box is now unchecked, so the grid is loaded once,
				// by the call below.
				this.checkBoxIncludePaid.Checked = false;
			}
			this.loadData();
		}
	}
}
