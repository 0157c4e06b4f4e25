/*
 * Shows sales (a_money) and purchase (b_money) totals per year, quarter, month or day from the
 * notedata table of a Jet database in a DataWindow grid, and can export or print them. loadData is
 * the single path that fills the grid. It reads the mode in ii_radio, the year and month combos,
 * the status filter in comboBoxMemo and the checkbox, and runs one aggregate query per period row.
 * Unless the yearly branch finds no data, it then writes a shared scale value into each row and
 * re-applies the sort. Selection handlers reload through loadData, and the ib_load flag turns
 * those handlers into no-ops during programmatic changes. Export copies the grid rows into a
 * separate DataWindow, and printing shares the grid's data with another one.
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
	/// Each reload rebuilds every grid row from the database; the only state kept between reloads
	/// is the mode, the sort column and direction, and the control values.
	/// </summary>
	public class FormInoutStatics3 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// dw_print and dw_excel are created in the constructor and never added to the form's
		/// Controls, so they serve only as off-screen DataWindows for printing and export.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// The connection is opened on demand by loadData and loadNoteMemo and closed at the end of
		/// each; oleDbCommand1 is rebuilt for every query rather than reused.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton4;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.CheckBox checkBoxIncludePaid;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Index 0 is the "[모든 자료]" entry added by loadNoteMemo and means no status filter; any
		/// higher index filters notedata on noteMemo equal to the selected text. The month items
		/// set by the designer are replaced on the first activation.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxMemo;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		// sort
		private string is_sort = "iodate";
		/// <summary>
		/// is_sort names the DataWindow column to sort on and is_sortType is "a" or "d"; sortList
		/// joins them, e.g. "iodate a", and dw_list_DoubleClick changes both.
		/// </summary>
		private string is_sortType = "a";

		// radioitemselect
		private int		ii_radio = 3;

		// load check
		private	bool ib_load = true;
		/// <summary>
		/// Order matters here. The connection string and DataWindow objects are set before any
		/// handler can call loadData, and ib_load stays true while the combos and radio buttons are
		/// set, so their change events return without querying.
		/// </summary>
		public FormInoutStatics3()
		{
			//
			// Windows Form Designer supports the following constructor.
			//
			InitializeComponent();

			// found the application exe path before open millionaire db
			string	appPath	= System.Windows.Forms.Application.StartupPath;

			// myint picks the initial mode; with 3 the monthly radio button is checked and
			// ii_radio ends up 3, the same as the field's default.
			int	myint	= 3;

			// When the folder setting equals the literal "기본 폴더", Millionaire.dtz is opened from
			// the application folder; otherwise it is opened from the configured folder.
			if( millionaireMain.is_dbFolder == "기본 폴더" ) {
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + appPath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			} else {
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder	 + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			dw_list.LibraryList	= appPath + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_inout_statics";

			// Built in code rather than by the designer; labelExcel_Click fills it row by row
			// before saving.
			dw_excel = new DataWindowControl();
			dw_excel.LibraryList	= appPath + "\\millionaire.pbl";
			dw_excel.DataWindowObject = "dw_inout_statics_excel";

			// Also off-screen; labelPrint_Click attaches it to dw_list's data with ShareData
			// before printing.
			dw_print = new DataWindowControl();
			dw_print.LibraryList	= appPath + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_inout_statics_print";

			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();

			// 잠금
			ib_load = true;

			// 년 셋팅
			for(int i=2005;i<2101;i++) {
				// Adds 96 entries, "2005 년" through "2100 년"; loadData reads only the first four
				// characters as the year.
				comboBoxYear.Items.Add( i.ToString() + " 년");
			}
			// The index is the year's offset from 2005, e.g. 2024 gives index 19, "2024 년". This
			// setter raises SelectedIndexChanged, which ib_load turns into a no-op.
			comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2005;
			// 월 셋팅
			comboBoxMonth.SelectedIndex = System.DateTime.Now.Month - 1;

			if(myint == 1)
			{
				radioButton1.Checked = true;
			}
			else if(myint == 2)
			{
				radioButton2.Checked = true;
			}
			else if(myint == 3)
			{
				radioButton3.Checked = true;
			}
			else if(myint == 4)
			{
				radioButton4.Checked = true;
			}
						
			// 잠금
			ib_load = false;

			// ii_radio is the mode loadData branches on: 1 yearly, 2 quarterly, 3 monthly, 4
			// daily.
			ii_radio = myint;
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
			System.Resources.ResourceManager	resources	= new System.Resources.ResourceManager(typeof(FormInoutStatics3));

			this.panel2							= new System.Windows.Forms.Panel();
			this.checkBoxIncludePaid			= new System.Windows.Forms.CheckBox();
			this.label3							= new System.Windows.Forms.Label();
			this.label2							= new System.Windows.Forms.Label();
			this.label1							= new System.Windows.Forms.Label();
			this.comboBoxMonth					= new System.Windows.Forms.ComboBox();
			this.comboBoxYear					= new System.Windows.Forms.ComboBox();
			this.radioButton4					= new System.Windows.Forms.RadioButton();
			this.radioButton3					= new System.Windows.Forms.RadioButton();
			this.radioButton2					= new System.Windows.Forms.RadioButton();
			this.radioButton1					= new System.Windows.Forms.RadioButton();
			this.labelPrint						= new System.Windows.Forms.Label();
			this.labelExcel						= new System.Windows.Forms.Label();
			this.dw_list						= new Sybase.DataWindow.DataWindowControl();
			this.panel1							= new System.Windows.Forms.Panel();
			this.oleDbConnection1				= new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1					= new System.Data.OleDb.OleDbCommand();
			this.saveFileDialog1				= new System.Windows.Forms.SaveFileDialog();
			this.label5							= new System.Windows.Forms.Label();
			this.comboBoxMemo					= new System.Windows.Forms.ComboBox();
			this.label4							= new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor				= System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage			= ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.comboBoxMemo);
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
			this.panel2.Dock					= System.Windows.Forms.DockStyle.Top;
			this.panel2.Location				= new System.Drawing.Point(0, 0);
			this.panel2.Name					= "panel2";
			this.panel2.Size					= new System.Drawing.Size(1024, 38);
			this.panel2.TabIndex				= 135;
			// 
			// checkBoxIncludePaid
			// 
			this.checkBoxIncludePaid.BackColor	= System.Drawing.Color.Transparent;
			this.checkBoxIncludePaid.Checked	= true;
			this.checkBoxIncludePaid.CheckState	= System.Windows.Forms.CheckState.Checked;
			this.checkBoxIncludePaid.Location	= new System.Drawing.Point(405, 8);
			this.checkBoxIncludePaid.Name		= "checkBoxIncludePaid";
			this.checkBoxIncludePaid.Size		= new System.Drawing.Size(122, 24);
			this.checkBoxIncludePaid.TabIndex	= 147;
			this.checkBoxIncludePaid.Text		= "미수/미결금 체크";
			this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
			// 
			// label3
			// 
			this.label3.BackColor				= System.Drawing.Color.LightGreen;
			this.label3.BorderStyle				= System.Windows.Forms.BorderStyle.FixedSingle;
			this.label3.Location				= new System.Drawing.Point(762, 9);
			this.label3.Name					= "label3";
			this.label3.Size					= new System.Drawing.Size(67, 20);
			this.label3.TabIndex				= 146;
			this.label3.Text					= "매출-매입";
			this.label3.TextAlign				= System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.BackColor				= System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(58)), ((System.Byte)(250)));
			this.label2.BorderStyle				= System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.ForeColor				= System.Drawing.Color.White;
			this.label2.Location				= new System.Drawing.Point(693, 9);
			this.label2.Name					= "label2";
			this.label2.Size					= new System.Drawing.Size(67, 20);
			this.label2.TabIndex				= 145;
			this.label2.Text					= "매   입";
			this.label2.TextAlign				= System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.BackColor				= System.Drawing.Color.Red;
			this.label1.BorderStyle				= System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.ForeColor				= System.Drawing.Color.White;
			this.label1.Location				= new System.Drawing.Point(624, 9);
			this.label1.Name					= "label1";
			this.label1.Size					= new System.Drawing.Size(67, 20);
			this.label1.TabIndex				= 144;
			this.label1.Text					= "매   출";
			this.label1.TextAlign				= System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxMonth
			// 
			this.comboBoxMonth.DropDownStyle	= System.Windows.Forms.ComboBoxStyle.DropDownList;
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
			this.comboBoxMonth.Location			= new System.Drawing.Point(19, 95);
			this.comboBoxMonth.MaxDropDownItems	= 12;
			this.comboBoxMonth.Name				= "comboBoxMonth";
			this.comboBoxMonth.Size				= new System.Drawing.Size(70, 20);
			this.comboBoxMonth.TabIndex			= 2;
			this.comboBoxMonth.Visible			= false;
			this.comboBoxMonth.KeyDown			+= new System.Windows.Forms.KeyEventHandler(comboBoxMonth_KeyDown);
			this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle		= System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Location			= new System.Drawing.Point(53, 9);
			this.comboBoxYear.Name				= "comboBoxYear";
			this.comboBoxYear.Size				= new System.Drawing.Size(70, 20);
			this.comboBoxYear.TabIndex			= 1;
			this.comboBoxYear.KeyDown			+= new System.Windows.Forms.KeyEventHandler(comboBoxYear_KeyDown);
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			// 
			// radioButton4
			// 
			this.radioButton4.BackColor			= System.Drawing.Color.Transparent;
			this.radioButton4.ForeColor			= System.Drawing.Color.Black;
			this.radioButton4.Location			= new System.Drawing.Point(379, 107);
			this.radioButton4.Name				= "radioButton4";
			this.radioButton4.Size				= new System.Drawing.Size(80, 24);
			this.radioButton4.TabIndex			= 6;
			this.radioButton4.TabStop			= true;
			this.radioButton4.Text				= "일별 통계";
			this.radioButton4.Visible			= false;
			this.radioButton4.KeyDown			+= new System.Windows.Forms.KeyEventHandler(radioButton1_KeyDown);
			this.radioButton4.CheckedChanged	+= new System.EventHandler(this.radioButton4_CheckedChanged);
			// 
			// radioButton3
			// 
			this.radioButton3.BackColor			= System.Drawing.Color.Transparent;
			this.radioButton3.Checked			= true;
			this.radioButton3.ForeColor			= System.Drawing.Color.Black;
			this.radioButton3.Location			= new System.Drawing.Point(304, 107);
			this.radioButton3.Name				= "radioButton3";
			this.radioButton3.Size				= new System.Drawing.Size(80, 24);
			this.radioButton3.TabIndex			= 5;
			this.radioButton3.TabStop			= true;
			this.radioButton3.Text				= "월별 통계";
			this.radioButton3.Visible			= false;
			this.radioButton3.KeyDown			+= new System.Windows.Forms.KeyEventHandler(radioButton1_KeyDown);
			this.radioButton3.CheckedChanged	+= new System.EventHandler(this.radioButton3_CheckedChanged);
			// 
			// radioButton2
			// 
			this.radioButton2.BackColor			= System.Drawing.Color.Transparent;
			this.radioButton2.ForeColor			= System.Drawing.Color.Black;
			this.radioButton2.Location			= new System.Drawing.Point(215, 107);
			this.radioButton2.Name				= "radioButton2";
			this.radioButton2.Size				= new System.Drawing.Size(90, 24);
			this.radioButton2.TabIndex			= 4;
			this.radioButton2.TabStop			= true;
			this.radioButton2.Text				= "분기별 통계";
			this.radioButton2.Visible			= false;
			this.radioButton2.KeyDown			+= new System.Windows.Forms.KeyEventHandler(radioButton1_KeyDown);
			this.radioButton2.CheckedChanged	+= new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.BackColor			= System.Drawing.Color.Transparent;
			this.radioButton1.ForeColor			= System.Drawing.Color.Black;
			this.radioButton1.Location			= new System.Drawing.Point(128, 107);
			this.radioButton1.Name				= "radioButton1";
			this.radioButton1.Size				= new System.Drawing.Size(89, 24);
			this.radioButton1.TabIndex			= 3;
			this.radioButton1.TabStop			= true;
			this.radioButton1.Text				= "년도별 통계";
			this.radioButton1.Visible			= false;
			this.radioButton1.KeyDown			+= new System.Windows.Forms.KeyEventHandler(radioButton1_KeyDown);
			this.radioButton1.CheckedChanged	+= new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor				= System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image				= ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location			= new System.Drawing.Point(915, 8);
			this.labelPrint.Name				= "labelPrint";
			this.labelPrint.Size				= new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex			= 129;
			this.labelPrint.Text				= "프 린 트";
			this.labelPrint.TextAlign			= System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click				+= new System.EventHandler(this.labelPrint_Click);
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor				= System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image				= ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location			= new System.Drawing.Point(838, 8);
			this.labelExcel.Name				= "labelExcel";
			this.labelExcel.Size				= new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex			= 131;
			this.labelExcel.Text				= "엑셀 저장";
			this.labelExcel.TextAlign			= System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click				+= new System.EventHandler(this.labelExcel_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject		= "dw_inout_statics";
			this.dw_list.Dock					= System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList			= "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location				= new System.Drawing.Point(0, 0);
			this.dw_list.Name					= "dw_list";
			this.dw_list.ScrollBars				= Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size					= new System.Drawing.Size(1024, 480);
			this.dw_list.TabIndex				= 3;
			this.dw_list.Text					= "dataWindowControl1";
			this.dw_list.DataWindowKeyDown		+= new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.RowFocusChanging		+= new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.ItemChanged			+= new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick			+= new System.EventHandler(this.dw_list_DoubleClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Dock					= System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location				= new System.Drawing.Point(0, 38);
			this.panel1.Name					= "panel1";
			this.panel1.Size					= new System.Drawing.Size(1024, 480);
			this.panel1.TabIndex				= 136;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt		= "xls";
			this.saveFileDialog1.FileName		= "유리트간편장부_월별매입매출통계";
			this.saveFileDialog1.Filter			= "엑셀 파일|*.xls";
			// 
			// label5
			// 
			this.label5.BackColor				= System.Drawing.Color.Transparent;
			this.label5.Location				= new System.Drawing.Point(10, 13);
			this.label5.Name					= "label5";
			this.label5.Size					= new System.Drawing.Size(42, 13);
			this.label5.TabIndex				= 153;
			this.label5.Text					= "년도 :";
			// 
			// comboBoxMemo
			// 
			this.comboBoxMemo.DropDownStyle		= System.Windows.Forms.ComboBoxStyle.DropDownList;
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
			this.comboBoxMemo.Location			= new System.Drawing.Point(186, 9);
			this.comboBoxMemo.MaxDropDownItems	= 12;
			this.comboBoxMemo.Name				= "comboBoxMemo";
			this.comboBoxMemo.Size				= new System.Drawing.Size(208, 20);
			this.comboBoxMemo.TabIndex			= 152;
			this.comboBoxMemo.SelectedIndexChanged += new System.EventHandler(this.comboBoxMemo_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor				= System.Drawing.Color.Transparent;
			this.label4.Location				= new System.Drawing.Point(141, 13);
			this.label4.Name					= "label4";
			this.label4.Size					= new System.Drawing.Size(42, 13);
			this.label4.TabIndex				= 151;
			this.label4.Text					= "상태 :";
			// 
			// FormInoutStatics3
			// 
			this.ClientSize						= new System.Drawing.Size(1024, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon							= ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name							= "FormInoutStatics3";
			this.ShowInTaskbar					= false;
			this.Text							= "월별 매입/매출 통계";
			this.WindowState					= System.Windows.Forms.FormWindowState.Maximized;
			this.Load							+= new System.EventHandler(this.FormCodeManager_Load);
			this.Activated						+= new System.EventHandler(this.FormInoutStatics3_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs loadData once after the form is created, with a FormLoading window shown while the
		/// queries run; that window is closed before the grid is redrawn.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			FormLoading fl = new FormLoading();
			fl.Show();

			loadData();
			fl.Close();

			// 보이기모드
			dw_list.SetRedrawOn();
			dw_list.Invalidate(false);
			dw_list.Refresh();

		}
		/// <summary>
		/// Rebuilds dw_list from scratch. Each branch inserts one row per period with its label in
		/// iodate and the two sums in amoney and bmoney, tracking the largest sum in dubMax. When
		/// checkBoxIncludePaid is set, each row is then adjusted by the 미수 and 미결 queries. Only the
		/// yearly branch catches exceptions; in the other branches they reach the caller.
		/// </summary>
		private void loadData()
		{
			string	sql		= "";
			int		ii		= 0;
			int		ll_row	= 0;

			// Starts at 1 rather than 0, so a result with only null or zero sums still produces a
			// max of 1.1.
			double	dubMax	= 1;

			// The year text is "YYYY 년", so Substring(0, 4) yields e.g. "2024". The quarterly,
			// monthly and daily ranges use it.
			string	year	= comboBoxYear.SelectedItem.ToString().Substring(0, 4);

			// comboBoxMonth holds "1 월" to "12 월" in order, so index + 1 is the month number; only
			// the daily branch uses it.
			int		month	= comboBoxMonth.SelectedIndex + 1;

			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}	

			// 표시취소
			dw_list.SetRedrawOff();
			// Clears all rows. Redraw stays off until the end so the grid is not repainted after
			// every insert.
			dw_list.Reset();

			// 년으로 표시
			if(ii_radio == 1) {

				// Yearly mode ignores the year combo: it starts from the earliest notedate among
				// notes with cashNoteOnly = 'N' and runs through the current year.
				sql		= 	" select ";
				sql		+=	"		min (notedate) ";
				sql		+=	"	from ";
				sql		+=	"		noteData ";
				sql		+=	" where ";
				sql		+=	"		cashNoteOnly = 'N' ";
				oleDbCommand1			= 	new OleDbCommand(sql, oleDbConnection1);
				// Convert.ToString turns a DBNull MIN (no matching notes) into "", which the empty
				// test below checks.
				string lastDate	= 	Convert.ToString(oleDbCommand1.ExecuteScalar()).Trim();
				oleDbCommand1.Dispose();

				// 자료가 없으면 빠져나간다.
				if( lastDate == "") {
					// This early exit closes the connection and restores drawing itself, and skips
					// the max and sort steps, leaving an empty grid.
					oleDbConnection1.Close();
					dw_list.SetRedrawOn();
					dw_list.Invalidate(false);
					dw_list.Refresh();
					return;
				}

				// 제일 작은 년도
				lastDate			= lastDate.Substring(0, 4);

				// 년도 반복	
				try {
					// For example, an earliest note of "20220315" gives 2022, so with a current
					// year of 2024 rows are made for 2022, 2023 and 2024.
					int ll_firstyear	= Convert.ToInt32(lastDate);
					while ( ll_firstyear < System.DateTime.Now.Year + 1 ) {
						// sql 만들기
						sql		= 	" select ";
						sql		+=	"		sum (a_money + a_tax), sum (b_money + b_tax)  ";
						sql		+=	"	from ";
						sql		+=	"		notedata ";
						sql		+=	"	where ";
						// Matches every notedate whose text starts with the year.
						sql		+=	"		notedate like '" + ll_firstyear + "%'";
						sql		+=	"		and cashNoteOnly = 'N' ";

						// Index 0 is the all-records entry, so the status filter is added only for
						// a real status. OLE DB binds ? by position, so the parameter name is not
						// matched against the SQL.
						if( comboBoxMemo.SelectedIndex > 0) {
							sql		+=	"		and noteMemo = ? ";
						}

						oleDbCommand1			= 	new OleDbCommand(sql, oleDbConnection1);
						if( comboBoxMemo.SelectedIndex > 0) {
							oleDbCommand1.Parameters.AddWithValue("@noteMemo", comboBoxMemo.SelectedItem.ToString());
						}
						OleDbDataReader ds_list	= 	oleDbCommand1.ExecuteReader();

						// InsertRow(0) appends at the end and returns the new row number, which
						// all following Set/Get calls for this period use.
						ll_row				=	dw_list.InsertRow(0);				

						// An aggregate without GROUP BY returns one row, so a single Read is
						// enough; an empty period comes back as nulls, not as no row.
						ds_list.Read();

						dw_list.SetItemString(	ll_row, "iodate", ll_firstyear+" 년" );

						// Null sums are stored as 0, and only non-null sums can raise dubMax.
						if( ds_list.IsDBNull(0) ) {
							dw_list.SetItemDouble(	ll_row, "amoney", 0 );
						} else {
							dw_list.SetItemDouble(	ll_row, "amoney", ds_list.GetDouble(0) );
							if( dubMax < ds_list.GetDouble(0) ) {
								dubMax		= ds_list.GetDouble(0);
							}
						}

						if( ds_list.IsDBNull(1) ) {
							dw_list.SetItemDouble(	ll_row, "bmoney", 0 );
						} else {
							dw_list.SetItemDouble(	ll_row, "bmoney", ds_list.GetDouble(1) );
							if( dubMax < ds_list.GetDouble(1) ) {
								dubMax		= ds_list.GetDouble(1);
							}
						}
											
												
						ds_list.Close();
						oleDbCommand1.Dispose();

						// 미수금,미결금 포함하면
						if( checkBoxIncludePaid.Checked == true) {
							// 매출 미수금 합치기
							sql		= 	" select ";
							// This replaces the full amount of 미수 notes with what was paid on
							// them. For example, amoney 1,000,000 with 미수 notes totalling 300,000
							// and paidMoney 100,000 becomes 1,000,000 − 300,000 + 100,000 =
							// 800,000. dubMax keeps the unadjusted value.
							sql		+=	"		sum (a_money + a_tax), sum (paidMoney)  ";
							sql		+=	"	from ";
							sql		+=	"		notedata ";
							sql		+=	"	where ";
							sql		+=	"		notedate like '" + ll_firstyear + "%'";
							sql		+=	"		and cashNoteOnly = 'N' ";
							// These adjustment queries use the literal statuses 미수 and 미결
							// regardless of comboBoxMemo. The checkbox and memo handlers keep the
							// box cleared whenever a specific status is chosen.
							sql		+=	"		and noteMemo = '미수' ";

							oleDbCommand1			= 	new OleDbCommand(sql, oleDbConnection1);
							ds_list							= 	oleDbCommand1.ExecuteReader();

							while( ds_list.Read() ) {
								if( !ds_list.IsDBNull(0) ) {
									dw_list.SetItemDouble(	ll_row, "amoney", dw_list.GetItemDouble(ll_row, "amoney") - ds_list.GetDouble(0) + ds_list.GetDouble(1) );
								}
							}
							ds_list.Close();

							oleDbCommand1.Dispose();

							// 매입 미결금 합치기
							sql		= 	" select ";
							// Same adjustment on the purchase side: bmoney minus the 미결 notes'
							// totals plus their paidMoney.
							sql		+=	"		sum (b_money + b_tax), sum (paidMoney)  ";
							sql		+=	"	from ";
							sql		+=	"		notedata ";
							sql		+=	"	where ";
							sql		+=	"		notedate like '" + ll_firstyear + "%'";
							sql		+=	"		and cashNoteOnly = 'N' ";
							sql		+=	"		and noteMemo = '미결' ";

							oleDbCommand1			= 	new OleDbCommand(sql, oleDbConnection1);
							ds_list							= 	oleDbCommand1.ExecuteReader();

							while( ds_list.Read() ) {
								if( !ds_list.IsDBNull(0) ) {
									dw_list.SetItemDouble(	ll_row, "bmoney", dw_list.GetItemDouble(ll_row, "bmoney") - ds_list.GetDouble(0) + ds_list.GetDouble(1) );
								}
							}
							ds_list.Close();

							oleDbCommand1.Dispose();
						}

						ll_firstyear++;
					}
				} catch (Exception e) {
					// A failure inside the year loop stops the loop and is shown as a message.
					// Rows already inserted stay, and the max and sort steps below still run.
					MessageBox.Show(e.Message);
				}
			// 분기로 표시
			} else if(ii_radio == 2) {
				string ll_first		=	"";
				string ll_second	=	"";
				int ll_tfirst		=	0;
				int ll_tsecond		=	0;

				for(int j=1;j<5;j++) {
					// Quarter j covers months (j-1)*3+1 through j*3, e.g. j = 2 gives months 4 to
					// 6.
					ll_tfirst = (j-1)*3 + 1;
					ll_tsecond = j*3; 

					// Months are zero-padded to two digits, and the day part is bounded by "00"
					// and "99". For quarter 2 of 2024, notedate is compared as text between
					// "20240400" and "20240699", which covers every two-digit day.
					if(ll_tfirst < 10) {
						ll_first	= year + "0" + ll_tfirst + "00";
					} else {
						ll_first	= year + ll_tfirst + "00";
					}

					if(ll_tsecond < 10) {
						ll_second	= year + "0" + ll_tsecond + "99";
					} else {
						ll_second	= year + ll_tsecond + "99";
					}	

						// sql 만들기
					sql		= 	" select ";
					sql		+=	"		sum (a_money + a_tax), sum (b_money + b_tax)  ";
					sql		+=	"	from ";
					sql		+=	"		notedata ";
					sql		+=	"	where ";
					sql		+=	"		cashNoteOnly = 'N' ";

					// Here the ? placeholder comes before the date clause; it is the only
					// parameter, so positional binding still matches.
					if( comboBoxMemo.SelectedIndex > 0) {
						sql		+=	"		and noteMemo = ? ";
					}

					sql		+=	"		and notedate between '" + ll_first	+	"' and '" + ll_second	+	"'";

					oleDbCommand1			= 	new OleDbCommand(sql, oleDbConnection1);
					if( comboBoxMemo.SelectedIndex > 0) {
						oleDbCommand1.Parameters.AddWithValue("@noteMemo", comboBoxMemo.SelectedItem.ToString());
					}
					OleDbDataReader ds_list	= 	oleDbCommand1.ExecuteReader();

					ll_row				=	dw_list.InsertRow(0);				

					ds_list.Read();

					dw_list.SetItemString(	ll_row, "iodate", j + " 분기" );

					if( ds_list.IsDBNull(0) ) {
						dw_list.SetItemDouble(	ll_row, "amoney", 0 );
					} else {
						dw_list.SetItemDouble(	ll_row, "amoney", ds_list.GetDouble(0) );
						if( dubMax < ds_list.GetDouble(0) ) {
							dubMax		= ds_list.GetDouble(0);
						}
					}

					if( ds_list.IsDBNull(1) ) {
						dw_list.SetItemDouble(	ll_row, "bmoney", 0 );
					} else {
						dw_list.SetItemDouble(	ll_row, "bmoney", ds_list.GetDouble(1) );
						if( dubMax < ds_list.GetDouble(1) ) {
							dubMax		= ds_list.GetDouble(1);
						}
					}
											
												
					ds_list.Close();
					oleDbCommand1.Dispose();

					// 미수금,미결금 분리
					if( checkBoxIncludePaid.Checked == true) {
						// 매출 미수금 합치기
						sql		= 	" select ";
						sql		+=	"		sum (a_money + a_tax), sum (paidMoney)  ";
						sql		+=	"	from ";
						sql		+=	"		notedata ";
						sql		+=	"	where ";
						sql		+=	"		cashNoteOnly = 'N' ";
						sql		+=	"		and noteMemo = '미수' ";
						sql		+=	"		and notedate between '" + ll_first	+	"' and '" + ll_second	+	"'";

						oleDbCommand1			= 	new OleDbCommand(sql, oleDbConnection1);
						ds_list							= 	oleDbCommand1.ExecuteReader();

						while( ds_list.Read() ) {
							if( !ds_list.IsDBNull(0) ) {
								dw_list.SetItemDouble(	ll_row, "amoney", dw_list.GetItemDouble(ll_row, "amoney") - ds_list.GetDouble(0) + ds_list.GetDouble(1) );
							}
						}
						ds_list.Close();

						oleDbCommand1.Dispose();

						// 매입 미결금 합치기
						sql		= 	" select ";
						sql		+=	"		sum (b_money + b_tax), sum (paidMoney)  ";
						sql		+=	"	from ";
						sql		+=	"		notedata ";
						sql		+=	"	where ";
						sql		+=	"		cashNoteOnly = 'N' ";
						sql		+=	"		and noteMemo = '미결' ";
						sql		+=	"		and notedate between '" + ll_first	+	"' and '" + ll_second	+	"'";

						oleDbCommand1			= 	new OleDbCommand(sql, oleDbConnection1);
						ds_list							= 	oleDbCommand1.ExecuteReader();

						while( ds_list.Read() ) {
							if( !ds_list.IsDBNull(0) ) {
								dw_list.SetItemDouble(	ll_row, "bmoney", dw_list.GetItemDouble(ll_row, "bmoney") - ds_list.GetDouble(0) + ds_list.GetDouble(1) );
							}
						}
						ds_list.Close();

						oleDbCommand1.Dispose();
					}
								
				}

			// 월로 표시
			} else if(ii_radio == 3) {

				string ll_first		=	"";
				string ll_second	=	"";

				for(int j=1;j<13;j++) {

					// Month j becomes the range "YYYYMM00" to "YYYYMM99", e.g. j = 3 in 2024 gives
					// "20240300" to "20240399".
					if(j < 10) {
						ll_first	= year + "0" + j + "00";
					} else {
						ll_first	= year + j + "00";
					}

					if(j < 10) {
						ll_second	= year + "0" + j + "99";
					} else {
						ll_second	= year + j + "99";
					}

					// sql 만들기
					sql		= 	" select ";
					sql		+=	"		sum (a_money + a_tax), sum (b_money + b_tax)  ";
					sql		+=	"	from ";
					sql		+=	"		notedata ";
					sql		+=	"	where ";
					sql		+=	"		cashNoteOnly = 'N' ";

					if( comboBoxMemo.SelectedIndex > 0) {
						sql		+=	"		and noteMemo = ? ";
					}

					sql		+=	"		and notedate between '" + ll_first	+	"' and '" + ll_second	+	"'";

					oleDbCommand1			= 	new OleDbCommand(sql, oleDbConnection1);
					if( comboBoxMemo.SelectedIndex > 0) {
						oleDbCommand1.Parameters.AddWithValue("@noteMemo", comboBoxMemo.SelectedItem.ToString());
					}
					OleDbDataReader ds_list	= 	oleDbCommand1.ExecuteReader();

					ll_row				=	dw_list.InsertRow(0);

					ds_list.Read();

					// The leading zero ("03 월") keeps month order under a text sort on iodate, the
					// default sort column.
					if( j < 10) {
						dw_list.SetItemString(	ll_row, "iodate", "0"+ j + " 월" );
					} else {
						dw_list.SetItemString(	ll_row, "iodate", j + " 월" );
					}
					

					if( ds_list.IsDBNull(0) ) {
						dw_list.SetItemDouble(	ll_row, "amoney", 0 );
					} else {
						dw_list.SetItemDouble(	ll_row, "amoney", ds_list.GetDouble(0) );
						if( dubMax < ds_list.GetDouble(0) ) {
							dubMax		= ds_list.GetDouble(0);
						}
					}

					if( ds_list.IsDBNull(1) ) {
						dw_list.SetItemDouble(	ll_row, "bmoney", 0 );
					} else {
						dw_list.SetItemDouble(	ll_row, "bmoney", ds_list.GetDouble(1) );
						if( dubMax < ds_list.GetDouble(1) ) {
							dubMax		= ds_list.GetDouble(1);
						}
					}
											
												
					ds_list.Close();
					oleDbCommand1.Dispose();

					// 미수금,미결금 분리
					if( checkBoxIncludePaid.Checked == true) {
						// 매출 미수금 합치기
						sql		= 	" select ";
						sql		+=	"		sum (a_money + a_tax), sum (paidMoney)  ";
						sql		+=	"	from ";
						sql		+=	"		notedata ";
						sql		+=	"	where ";
						sql		+=	"		cashNoteOnly = 'N' ";
						sql		+=	"		and noteMemo = '미수' ";
						sql		+=	"		and notedate between '" + ll_first	+	"' and '" + ll_second	+	"'";

						oleDbCommand1			= 	new OleDbCommand(sql, oleDbConnection1);
						ds_list							= 	oleDbCommand1.ExecuteReader();

						while( ds_list.Read() ) {
							if( !ds_list.IsDBNull(0) ) {
								dw_list.SetItemDouble(	ll_row, "amoney", dw_list.GetItemDouble(ll_row, "amoney") - ds_list.GetDouble(0) + ds_list.GetDouble(1) );
							}
						}
						ds_list.Close();

						oleDbCommand1.Dispose();

						// 매입 미결금 합치기
						sql		= 	" select ";
						sql		+=	"		sum (b_money + b_tax), sum (paidMoney)  ";
						sql		+=	"	from ";
						sql		+=	"		notedata ";
						sql		+=	"	where ";
						sql		+=	"		cashNoteOnly = 'N' ";
						sql		+=	"		and noteMemo = '미결' ";
						sql		+=	"		and notedate between '" + ll_first	+	"' and '" + ll_second	+	"'";

						oleDbCommand1			= 	new OleDbCommand(sql, oleDbConnection1);
						ds_list							= 	oleDbCommand1.ExecuteReader();

						while( ds_list.Read() ) {
							if( !ds_list.IsDBNull(0) ) {
								dw_list.SetItemDouble(	ll_row, "bmoney", dw_list.GetItemDouble(ll_row, "bmoney") - ds_list.GetDouble(0) + ds_list.GetDouble(1) );
							}
						}
						ds_list.Close();

						oleDbCommand1.Dispose();
					}
								
				}
			} else if(ii_radio == 4) {

				string ll_first		=	"";
				string ll_second	=	"";

				// monthstr is the two-digit month, e.g. 3 becomes "03".
				string monthstr	=	Convert.ToString(month);
				if( monthstr.Length != 2) {
					monthstr = "0" + Convert.ToString(month);
				}

				// One row per calendar day. DaysInMonth gives e.g. 29 for February 2024, so j runs
				// from 1 to 29.
				for(int j=1;j< System.DateTime.DaysInMonth( Convert.ToInt32(year), month ) + 1 ; j++) {

					if(j < 10) {
						ll_first	= year + monthstr + "0" + j;
					} else {
						ll_first	= year + monthstr + j;
					}

						// Both bounds are the same date, so the BETWEEN matches exactly that day,
						// e.g. "20240305".
						ll_second	= ll_first;
					// sql 만들기
					sql		= 	" select ";
					sql		+=	"		sum (a_money + a_tax), sum (b_money + b_tax)  ";
					sql		+=	"	from ";
					sql		+=	"		notedata ";
					sql		+=	"	where ";
					sql		+=	"		cashNoteOnly = 'N' ";

					if( comboBoxMemo.SelectedIndex > 0) {
						sql		+=	"		and noteMemo = ? ";
					}

					sql		+=	"		and notedate between '" + ll_first	+	"' and '" + ll_second	+	"'";

					oleDbCommand1			= 	new OleDbCommand(sql, oleDbConnection1);
					if( comboBoxMemo.SelectedIndex > 0) {
						oleDbCommand1.Parameters.AddWithValue("@noteMemo", comboBoxMemo.SelectedItem.ToString());
					}
					OleDbDataReader ds_list	= 	oleDbCommand1.ExecuteReader();
						
					ll_row				=	dw_list.InsertRow(0);

					ds_list.Read();

					if( j < 10) {
						dw_list.SetItemString(	ll_row, "iodate", "0"+ j + " 일" );
					} else {
						dw_list.SetItemString(	ll_row, "iodate", j + " 일" );
					}
					

					if( ds_list.IsDBNull(0) ) {
						dw_list.SetItemDouble(	ll_row, "amoney", 0 );
					} else {
						dw_list.SetItemDouble(	ll_row, "amoney", ds_list.GetDouble(0) );
						if( dubMax < ds_list.GetDouble(0) ) {
							dubMax		= ds_list.GetDouble(0);
						}
					}

					if( ds_list.IsDBNull(1) ) {
						dw_list.SetItemDouble(	ll_row, "bmoney", 0 );
					} else {
						dw_list.SetItemDouble(	ll_row, "bmoney", ds_list.GetDouble(1) );
						if( dubMax < ds_list.GetDouble(1) ) {
							dubMax		= ds_list.GetDouble(1);
						}
					}
											
												
					ds_list.Close();
					oleDbCommand1.Dispose();

					// 미수금,미결금 분리
					if( checkBoxIncludePaid.Checked == true) {
						// 매출 미수금 합치기
						sql		= 	" select ";
						sql		+=	"		sum (a_money + a_tax), sum (paidMoney)  ";
						sql		+=	"	from ";
						sql		+=	"		notedata ";
						sql		+=	"	where ";
						sql		+=	"		cashNoteOnly = 'N' ";
						sql		+=	"		and noteMemo = '미수' ";
						sql		+=	"		and notedate between '" + ll_first	+	"' and '" + ll_second	+	"'";

						oleDbCommand1			= 	new OleDbCommand(sql, oleDbConnection1);
						ds_list							= 	oleDbCommand1.ExecuteReader();

						while( ds_list.Read() ) {
							if( !ds_list.IsDBNull(0) ) {
								dw_list.SetItemDouble(	ll_row, "amoney", dw_list.GetItemDouble(ll_row, "amoney") - ds_list.GetDouble(0) + ds_list.GetDouble(1) );
							}
						}
						ds_list.Close();

						oleDbCommand1.Dispose();

						// 매입 미결금 합치기
						sql		= 	" select ";
						sql		+=	"		sum (b_money + b_tax), sum (paidMoney)  ";
						sql		+=	"	from ";
						sql		+=	"		notedata ";
						sql		+=	"	where ";
						sql		+=	"		cashNoteOnly = 'N' ";
						sql		+=	"		and noteMemo = '미결' ";
						sql		+=	"		and notedate between '" + ll_first	+	"' and '" + ll_second	+	"'";

						oleDbCommand1			= 	new OleDbCommand(sql, oleDbConnection1);
						ds_list							= 	oleDbCommand1.ExecuteReader();

						while( ds_list.Read() ) {
							if( !ds_list.IsDBNull(0) ) {
								dw_list.SetItemDouble(	ll_row, "bmoney", dw_list.GetItemDouble(ll_row, "bmoney") - ds_list.GetDouble(0) + ds_list.GetDouble(1) );
							}
						}
						ds_list.Close();

						oleDbCommand1.Dispose();
					}
								
				}
			}

			// 자료 완성후 맥스값  입력
			for(int i=1;i<dw_list.RowCount+1;i++) {
				// Every row gets the same max, 10% above the largest sum seen. A largest sum of
				// 500,000 gives 550,000; with no non-null sums the value is 1.1.
				dw_list.SetItemDouble( i, "max", dubMax * 1.1  );
			}

			oleDbConnection1.Close();

			// Sorting runs after all rows exist and uses the current is_sort and is_sortType, so a
			// sort chosen by the user is kept across reloads.
			sortList();

			// 보이기모드
			dw_list.SetRedrawOn();
			dw_list.Invalidate(false);
			dw_list.Refresh();
		}
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
		}

		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
		}

		// 년선택
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// 로드하고 넘어옴
			if(ib_load) return;
			// Every year change reloads, though the yearly mode does not read the year.
			loadData();
		}

		// 년도통계
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			// 로드하고 넘어옴
			if(ib_load) return;

			// CheckedChanged fires both for the button being cleared and for the one being set.
			// Only the newly checked button reloads, so a mode switch queries once.
			if(radioButton1.Checked)
			{
				// Yearly statistics hide both combos because that branch takes its years from the
				// data.
				comboBoxYear.Visible	= false;
				comboBoxMonth.Visible	= false;
				ii_radio	= 1;
				loadData();
			}
		}

		// 분기통계
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			// 로드하고 넘어옴
			if(ib_load) return;

			if(radioButton2.Checked)
			{
				comboBoxYear.Visible	= true;
				comboBoxMonth.Visible	= false;
				ii_radio	= 2;
				loadData();
			}
		}

		// 월별통계
		private void radioButton3_CheckedChanged(object sender, System.EventArgs e)
		{
			// 로드하고 넘어옴
			if(ib_load) return;

			if(radioButton3.Checked)
			{
				comboBoxYear.Visible	= true;
				comboBoxMonth.Visible	= false;
				ii_radio	= 3;
				loadData();
			}
		}

		// 일별통계
		private void radioButton4_CheckedChanged(object sender, System.EventArgs e)
		{
			// 로드하고 넘어옴
			if(ib_load) return;

			if(radioButton4.Checked)
			{
				comboBoxYear.Visible	= true;
				// Daily mode is the only one that reads the month, so only it shows comboBoxMonth.
				comboBoxMonth.Visible	= true;
				ii_radio	= 4;
				loadData();
			}
		}

		// 월선택한거
		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// 로드하고 넘어옴
			if(ib_load) return;

			loadData();
		}

		// 엑셀 저장
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			// The variable named year ends up holding the chosen file path.
			string year	= "";
			// 확인메세지
			if(saveFileDialog1.ShowDialog() != DialogResult.OK) return;

			year	= saveFileDialog1.FileName;


			// 데이타 저장
			dw_excel.Reset();
			// Amounts are written as text via ToString, so the export DataWindow receives strings
			// in all three columns.
			for(int i=1;i<dw_list.RowCount+1;i++)
			{
				dw_excel.InsertRow(i);
				dw_excel.SetItemString(i, "iodate", dw_list.GetItemString(i, "iodate"));
				dw_excel.SetItemString(i, "amoney", dw_list.GetItemDouble(i, "amoney").ToString());
				dw_excel.SetItemString(i, "bmoney", dw_list.GetItemDouble(i, "bmoney").ToString());
			}

			// Inserting at row 1 after the copy puts the caption row (구분, 매출, 매입) above the data
			// rows.
			dw_excel.InsertRow(1);
			dw_excel.SetItemString(1, "iodate", "구분");
			dw_excel.SetItemString(1, "amoney", "매출");
			dw_excel.SetItemString(1, "bmoney", "매입");
				
			try
			{
				// Any exception from SaveAs is reported with the fixed warning text, and the save
				// is not retried.
				dw_excel.SaveAs(year, Sybase.DataWindow.FileSaveAsType.Excel, false, 
					Sybase.DataWindow.FileSaveAsEncoding.ANSI);
			}
			catch(Exception)
			{
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편 장부", 
					System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}

		// 프린트
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// 프린트 하기
			string ls_year	= comboBoxYear.SelectedItem.ToString().Substring(0, 4);
			// The month number is used only in the daily caption, unpadded, e.g. "2024 년 3 월 일별
			// 통계".
			int ll_month	= comboBoxMonth.SelectedIndex + 1;

			string ls_month		= Convert.ToString(ll_month);

			// 줌 비율 셋팅 - 최대 640 기준 대비
			dw_list.ShareData(dw_print);

			double dubTemp=640;
			double dubTemp2=640;
			double mydub=100;
			double ratenum=0;

			// ShareData above makes dw_print show the rows held by dw_list. With both terms at 640
			// the ratio is 640 / 640 * 100 = 100, so the Modify string is datawindow.zoom = '100'.
			ratenum	= dubTemp / dubTemp2 * mydub;

			dw_print.Modify("datawindow.zoom = '"+Convert.ToInt32(ratenum)+"'");

			// 상호
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

			// 날짜
			if( radioButton1.Checked ) {
				// The caption follows the checked radio button. The quarterly, monthly and daily
				// captions include the year from the combo.
				dw_print.Modify("t_date.text = '통계기준 : 매년'");
			} else if( radioButton2.Checked ) {
				dw_print.Modify("t_date.text = '통계기준 : " + ls_year + " 년 분기별 통계'");
			} else if( radioButton3.Checked ) {
				dw_print.Modify("t_date.text = '통계기준 : " + ls_year + " 년 월별 통계'");
			} else if( radioButton4.Checked ) {
				dw_print.Modify("t_date.text = '통계기준 : " + ls_year + " 년 " + ls_month + " 월 일별 통계'");
			}
			


			try
			{
				// Any exception from printing is reported with a fixed message.
				dw_print.PrintDialog(true);
			}
			catch(Exception)
			{
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", 
					System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}
		// 정렬부분처리
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			// Only double-clicks on objects whose names end in _tt1 or _tt2 sort. The suffix is
			// stripped to get the column, e.g. "amoney_tt1" sorts on amoney.
			string myname	= dw_list.ObjectUnderMouse.Gob.Name;

			if(myname.EndsWith("_tt1") || myname.EndsWith("_tt2"))
			{
				// The direction flips on every such double-click, even when the column changes;
				// from the initial "a", the first double-click gives descending.
				if(is_sortType == "d") is_sortType = "a";
				else is_sortType = "d";

				// sort colum
				is_sort	= myname.Replace("_tt1", "").Replace("_tt2", "");

				sortList();
			}
		}

		// 소트줄
		private void sortList()
		{
			// With no rows, the sort call is skipped.
			if(dw_list.RowCount > 0)
			{
				dw_list.SetSort( is_sort + " " + is_sortType );
				dw_list.Sort();
			}
		}

		// 리스트에서 키보드
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// 엑셀
			if( e.KeyCode == Keys.F7 )
			{
				// F7 and F8 reuse the click handlers with null event args, which those handlers do
				// not read.
				labelExcel_Click( sender, null );

				return;
			}

			// 인쇄
			if( e.KeyCode == Keys.F8 )
			{
				labelPrint_Click( sender, null );

				return;
			}
		}

		// 활성화시
		private void FormInoutStatics3_Activated(object sender, System.EventArgs e)
		{
			// Reloads the status list on each activation. Its final SelectedIndex = 0 raises
			// comboBoxMemo_SelectedIndexChanged, so activation also resets the filter to all
			// records and reloads the grid.
			loadNoteMemo();
			dw_list.Focus();
		}

		// 키다운 이벤트
		private void comboBoxYear_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			// 엑셀
			if( e.KeyCode == Keys.F7 )
			{
				labelExcel_Click( sender, null );

				return;
			}

			// 인쇄
			if( e.KeyCode == Keys.F8 )
			{
				labelPrint_Click( sender, null );
				return;
			}
		}

		private void comboBoxMonth_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// 엑셀
			if( e.KeyCode == Keys.F7 )
			{
				labelExcel_Click( sender, null );

				return;
			}

			// 인쇄
			if( e.KeyCode == Keys.F8 )
			{
				labelPrint_Click( sender, null );

				return;
			}		
		}

		/// <summary>
		/// This handler is attached to the KeyDown event of all four radio buttons.
		/// </summary>
		private void radioButton1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// 엑셀
			if( e.KeyCode == Keys.F7 )
			{
				labelExcel_Click( sender, null );

				return;
			}

			// 인쇄
			if( e.KeyCode == Keys.F8 )
			{
				labelPrint_Click( sender, null );

				return;
			}
		}

		// 미수금,미결금 체크 여부
		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e)
		{
			// ib_load is also set below, so the programmatic uncheck re-enters this handler and
			// returns at once.
			if(ib_load)	return;

			// With a specific status chosen, checking the box is undone with a warning, and
			// unchecking does not reload. With the all-records entry, either change reloads.
			if( comboBoxMemo.SelectedIndex > 0 ) {
				if(checkBoxIncludePaid.Checked) {
					MessageBox.Show("특정 상태일때는 미결/미수금 체크를 하지 않습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					ib_load	= true;
					checkBoxIncludePaid.Checked = false;
					ib_load = false;
					return;
				}
			} else {
				loadData();
			}
		}

		// 메모 변경시
		private void comboBoxMemo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load)	return;

			if( comboBoxMemo.SelectedIndex > 0 ) {
				// Unchecking here re-enters checkBoxIncludePaid_CheckedChanged with a specific
				// status and the box cleared, which does nothing, so the loadData below is the
				// only reload.
				checkBoxIncludePaid.Checked = false;
			}

			loadData();
		}

		// 메모시 불러우기
		private void loadNoteMemo()
		{
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}	

			// load note memo
			try
			{
				// s_memo is selected but only s_name is used. The names become the list entries
				// that loadData compares against noteMemo.
				string sql	= "select s_name, s_memo from statusTable order by s_name asc";

				oleDbCommand1	= new OleDbCommand(sql, oleDbConnection1);
				OleDbDataReader	ds_list	= oleDbCommand1.ExecuteReader();

				// Clearing and refilling puts "[모든 자료]" at index 0, the value loadData treats as
				// no filter.
				comboBoxMemo.Items.Clear();
				comboBoxMemo.Items.Add("[모든 자료]");
				while (ds_list.Read())
				{
					comboBoxMemo.Items.Add(ds_list.GetString(0));
				}

				ds_list.Close();
				oleDbCommand1.Dispose();
			}
			catch (Exception sqle)
			{
				// Query errors are shown, and the connection is still closed below.
				MessageBox.Show(sqle.Message, "체크2");
			}

			oleDbConnection1.Close();

			// 표시해줌
			dw_list.AcceptText();
			dw_list.Refresh();

			// Clearing the items left no selection, so setting 0 is a change and its handler runs
			// loadData.
			comboBoxMemo.SelectedIndex = 0;
		}
	}
}
