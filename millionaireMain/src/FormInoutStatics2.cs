/*
 * Shows sales against purchases from the notedata table as one row per year, quarter, month or
 * day, and lets the user re-sort, export and print that summary. The constructor points the
 * connection and three DataWindows at files beside the executable and fixes the starting mode,
 * while ib_load keeps the change handlers idle until setup ends. The year, month, radio, status
 * and checkbox handlers set ii_radio or the filters and then call loadData. loadData queries each
 * period, fills dw_list, stamps a shared max column and reapplies the sort held in is_sort and
 * is_sortType. Each activation rebuilds the status list from statusTable and resets it to its
 * first entry, which reloads the data.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

using Excel = Microsoft.Office.Interop.Excel;

namespace millionaireMain
{
	/// <summary>
	/// Totals sales (amoney) and purchases (bmoney) per period into dw_list. ii_radio picks the
	/// period: 1 year, 2 quarter, 3 month, 4 day.
	/// </summary>
	public class FormInoutStatics2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Column and direction that sortList applies. dw_list_DoubleClick changes both, and every
		/// loadData ends with sortList, so a chosen sort survives reloads.
		/// </summary>
		string		is_sort		= "iodate";
		string		is_sortType	= "a";
		/// <summary>
		/// Period mode read by loadData: 1 year, 2 quarter, 3 month, 4 day. Only the constructor
		/// and the four radio handlers assign it.
		/// </summary>
		int			ii_radio	= 2;
		/// <summary>
		/// While true, every selection or checked-change handler returns at once. Its initial value
		/// of true means events raised inside InitializeComponent do nothing.
		/// </summary>
		bool		ib_load		= true;
		Panel panel2;
		/// <summary>
		/// The visible grid. loadData fills its iodate, amoney, bmoney and max columns, and
		/// dw_print shares its rows when printing.
		/// </summary>
		Sybase.DataWindow.DataWindowControl dw_list;
		Sybase.DataWindow.DataWindowControl dw_print;
		Sybase.DataWindow.DataWindowControl dw_excel;
		Panel panel1;
		/// <summary>
		/// Not kept open. loadData and loadNoteMemo each open it if it is closed and close it when
		/// they finish.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Replaced by a new command for every query, so the field only ever holds the query
		/// currently running.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton4;
		private Label labelPrint;
		private Label labelExcel;
		private ComboBox comboBoxYear;
		private ComboBox comboBoxMonth;
		private SaveFileDialog saveFileDialog1;
		private CheckBox checkBoxIncludePaid;
		private Label label3;
		private Label label2;
		private Label label1;
		private ComboBox comboBoxMemo;
		private Label label4;
		private Label label5;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Sets up the connection, the DataWindow libraries, the year list and the starting mode.
		/// The rows themselves are loaded later by the Load event, not here.
		/// </summary>
		public FormInoutStatics2()
		{
			InitializeComponent();

			// The startup folder holds millionaire.pbl for all three DataWindows and, by default,
			// the database as well.
			string	ls_folder		= System.Windows.Forms.Application.StartupPath; 
			// Fixed start mode. The value 2 checks radioButton2 below and makes the quarterly view
			// the first one shown.
			int		li_lastConfirm	= 2;

			// The value "기본 폴더" selects the startup folder. Any other value is taken as the folder
			// holding Millionaire.dtz.
			if(millionaireMain.is_dbFolder == "기본 폴더")
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+ls_folder+"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=PLACEHOLDER_PASSWORD;";
			else
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=PLACEHOLDER_PASSWORD;";

			// This replaces the designer's LibraryList with the library beside the executable.
			dw_list.LibraryList	= ls_folder+"\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_inout_statics";


			// dw_excel and dw_print are never added to the form. They only serve as buffers for
			// export and printing.
			dw_excel					= new Sybase.DataWindow.DataWindowControl();
			dw_excel.LibraryList		= ls_folder+"\\millionaire.pbl";
			dw_excel.DataWindowObject	= "dw_inout_statics_excel";

			dw_print					= new Sybase.DataWindow.DataWindowControl();
			dw_print.LibraryList		= ls_folder+"\\millionaire.pbl";
			dw_print.DataWindowObject	= "dw_inout_statics_print";

			// Redraw starts on for all three. loadData turns dw_list off and on again around each
			// fill.
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();

			// ib_load must stay true while the constructor sets combo indexes and radio buttons.
			// Otherwise their change handlers would call loadData before the form has loaded.
			ib_load = true;

			// Adds 96 entries, "2005 년" through "2100 년". loadData and labelPrint_Click read the
			// first four characters of the selected entry as the year.
			for(int i=2005;i<2101;i++)
			{
				comboBoxYear.Items.Add(i.ToString()+" 년");
			}
			// The year list starts at 2005, so the index is Year - 2005: 2024 gives index 19. A
			// system clock outside 2005 to 2100 makes this index out of range and throws.
			comboBoxYear.SelectedIndex	= (int) (System.DateTime.Now.Year-2005);
			// January is index 0, so March gives index 2.
			comboBoxMonth.SelectedIndex = (int) (System.DateTime.Now.Month-1);

			if(li_lastConfirm == 1)
				radioButton1.Checked = true;
			else if(li_lastConfirm == 2)
				radioButton2.Checked = true;
			else if(li_lastConfirm == 3)
				radioButton3.Checked = true;
			else if(li_lastConfirm == 4)
				radioButton4.Checked = true;

			ib_load = false;

			// ii_radio is set after ib_load is cleared. It must match the checked radio button
			// because loadData branches on it.
			ii_radio = li_lastConfirm;
		}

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
		/// Builds the controls and wires every event handler below. The four radio buttons and
		/// comboBoxMonth are created hidden, radioButton2 starts checked, and checkBoxIncludePaid
		/// starts checked.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormInoutStatics2));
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
			this.comboBoxMemo = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.comboBoxYear);
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.comboBoxMemo);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.checkBoxIncludePaid);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.comboBoxMonth);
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
			this.checkBoxIncludePaid.Location = new System.Drawing.Point(405, 8);
			this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
			this.checkBoxIncludePaid.Size = new System.Drawing.Size(122, 24);
			this.checkBoxIncludePaid.TabIndex = 147;
			this.checkBoxIncludePaid.Text = "미수/미결금 체크";
			this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.LightGreen;
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label3.Location = new System.Drawing.Point(764, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(67, 20);
			this.label3.TabIndex = 146;
			this.label3.Text = "매출-매입";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(58)), ((System.Byte)(250)));
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(695, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(67, 20);
			this.label2.TabIndex = 145;
			this.label2.Text = "매   입";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Red;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(626, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 20);
			this.label1.TabIndex = 144;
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
			this.comboBoxMonth.Location = new System.Drawing.Point(62, 51);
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
			this.comboBoxYear.Location = new System.Drawing.Point(53, 9);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(70, 20);
			this.comboBoxYear.TabIndex = 1;
			this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxYear_KeyDown);
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			// 
			// radioButton4
			// 
			this.radioButton4.BackColor = System.Drawing.Color.Transparent;
			this.radioButton4.ForeColor = System.Drawing.Color.Black;
			this.radioButton4.Location = new System.Drawing.Point(408, 49);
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
			this.radioButton3.Location = new System.Drawing.Point(335, 49);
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
			this.radioButton2.Checked = true;
			this.radioButton2.ForeColor = System.Drawing.Color.Black;
			this.radioButton2.Location = new System.Drawing.Point(244, 49);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(90, 24);
			this.radioButton2.TabIndex = 4;
			this.radioButton2.TabStop = true;
			this.radioButton2.Text = "분기별 통계";
			this.radioButton2.Visible = false;
			this.radioButton2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radioButton1_KeyDown);
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.BackColor = System.Drawing.Color.Transparent;
			this.radioButton1.ForeColor = System.Drawing.Color.Black;
			this.radioButton1.Location = new System.Drawing.Point(155, 49);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(89, 24);
			this.radioButton1.TabIndex = 3;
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
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.SliderNoScroll;
			this.dw_list.Size = new System.Drawing.Size(1024, 480);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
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
			this.saveFileDialog1.FileName = "유리트간편장부_분기별매입매출통계";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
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
			this.comboBoxMemo.Location = new System.Drawing.Point(186, 9);
			this.comboBoxMemo.MaxDropDownItems = 12;
			this.comboBoxMemo.Name = "comboBoxMemo";
			this.comboBoxMemo.Size = new System.Drawing.Size(208, 20);
			this.comboBoxMemo.TabIndex = 149;
			this.comboBoxMemo.SelectedIndexChanged += new System.EventHandler(this.comboBoxMemo_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(141, 13);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(42, 13);
			this.label4.TabIndex = 148;
			this.label4.Text = "상태 :";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(10, 13);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(42, 13);
			this.label5.TabIndex = 150;
			this.label5.Text = "년도 :";
			// 
			// FormInoutStatics2
			// 
			this.ClientSize = new System.Drawing.Size(1024, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormInoutStatics2";
			this.ShowInTaskbar = false;
			this.Text = "분기별 매입/매출 통계";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormInoutStatics2_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// First fill of dw_list, run while a FormLoading window is on screen. ib_load is already
		/// false here, so later control changes reload on their own.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			// The loading window stays up only for the duration of the loadData call and is closed
			// as soon as it returns.
			FormLoading formLoading = new FormLoading();
			formLoading.Show();
			loadData();
			formLoading.Close();

			dw_list.SetRedrawOn();
			dw_list.Invalidate(false);
			dw_list.Refresh();
		}

		/// <summary>
		/// Rebuilds dw_list for the period chosen by ii_radio. Each row gets an iodate label,
		/// amoney as the sum of a_money + a_tax, and bmoney as the sum of b_money + b_tax. Only
		/// rows with cashNoteOnly = 'N' count, and a status picked in comboBoxMemo narrows the main
		/// sums to that noteMemo. Quarterly, monthly and daily views give 4 rows, 12 rows or one
		/// row per day of the chosen month.
		/// </summary>
		private void loadData()
		{
			string	ls_sql					= "";
			int		ll_newRow				= 0;
			// Takes "2024" from an item such as "2024 년".
			string	ls_thisYear				= comboBoxYear.SelectedItem.ToString().Substring(0,4);
			// The month is read in every mode, but only the daily branch uses it.
			int		li_thisMonth			= comboBoxMonth.SelectedIndex + 1;
			// The running maximum starts at 1, so "max" is never below 1.1, even when every sum is
			// null or tiny.
			double	ld_maxValue				= 1;

			// Opening only when the connection is closed lets this run whether or not the caller
			// left it open.
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();

			// Redraw stays off during the many inserts, and Reset drops the previous period's
			// rows. Both the early return and the normal end turn redraw back on.
			dw_list.SetRedrawOff();
			dw_list.Reset();

			// The yearly view ignores the selected year. Its rows run from the year of the
			// earliest notedate with cashNoteOnly = 'N' through the current year.
			if(ii_radio == 1)
			{
				ls_sql  = " select ";
				ls_sql += "		min (notedate) ";
				ls_sql += "	from ";
				ls_sql += "		noteData ";
				ls_sql += " where ";
				ls_sql += "		cashNoteOnly = 'N' ";

				// A single min over the whole table gives the first year to report.
				oleDbCommand1			= new OleDbCommand(ls_sql,oleDbConnection1);
				// Over an empty table, min returns DBNull, whose ToString() is an empty string.
				// That case exits below with an empty list.
				string		ls_date		= oleDbCommand1.ExecuteScalar().ToString().Trim();
				oleDbCommand1.Dispose();

				if(ls_date == "")
				{
					oleDbConnection1.Close();
					dw_list.SetRedrawOn();
					dw_list.Invalidate(false);
					dw_list.Refresh();
					return;
				}
				else ls_date = ls_date.Substring(0,4);
				
				try
				{
					// The first four characters of the earliest notedate give the start year.
					int	li_thisYear = Convert.ToInt32(ls_date);
					
					// The loop runs up to and including the current year. A start year of 2021
					// with a current year of 2023 gives three rows: 2021, 2022 and 2023.
					while(li_thisYear < DateTime.Now.Year+1)
					{
						ls_sql	= " select ";
						ls_sql += "		sum (a_money + a_tax), sum (b_money + b_tax)  ";
						ls_sql += "	from ";
						ls_sql += "		notedata ";
						ls_sql += "	where ";
						// like 'yyyy%' matches every notedate that begins with that year.
						ls_sql += "		notedate like '" + li_thisYear.ToString() + "%'";
						ls_sql += "		and cashNoteOnly = 'N' ";
						if(comboBoxMemo.SelectedIndex > 0)
						{
							// OleDb binds '?' by position, not by name. The parameter must be
							// added under exactly the same condition that appends the placeholder.
							// Index 0 of comboBoxMemo is the "all entries" item and adds no
							// filter.
							ls_sql += "		and noteMemo = ? ";
						}

						oleDbCommand1			= new OleDbCommand(ls_sql,oleDbConnection1);
						if(comboBoxMemo.SelectedIndex > 0) oleDbCommand1.Parameters.AddWithValue("@noteMemo", comboBoxMemo.SelectedItem.ToString());
						OleDbDataReader reader	= oleDbCommand1.ExecuteReader();

						// InsertRow(0) appends at the end. The final order comes from sortList at
						// the end of loadData.
						ll_newRow				= dw_list.InsertRow(0);

						// An aggregate with no group by returns exactly one row, even when nothing
						// matches. In that case the sums are null, which the IsDBNull checks below
						// turn into 0.
						reader.Read();

						dw_list.SetItemString(ll_newRow,	"iodate",	li_thisYear.ToString()+" 년");

						// A null sum writes 0 and leaves ld_maxValue untouched. ld_maxValue only
						// tracks the raw totals from this query, never the adjusted ones.
						if(reader.IsDBNull(0)) dw_list.SetItemDouble(ll_newRow,"amoney",0); 
						else 
						{
							dw_list.SetItemDouble(ll_newRow,"amoney",reader.GetDouble(0));
							if(ld_maxValue < reader.GetDouble(0)) ld_maxValue = reader.GetDouble(0);
						}
						if(reader.IsDBNull(1)) dw_list.SetItemDouble(ll_newRow,"bmoney",0);
						else 
						{
							dw_list.SetItemDouble(ll_newRow,"bmoney",reader.GetDouble(1));
							if(ld_maxValue < reader.GetDouble(1)) ld_maxValue = reader.GetDouble(1);
						}
						
						reader.Close();

						oleDbCommand1.Dispose();

						// With the box ticked, each receivable ('미수') entry counts only what has
						// been paid, not its full amount: amoney - sum(a_money + a_tax) +
						// sum(paidMoney). For example, sales of 1,000,000 that include 300,000 of
						// receivables, of which 100,000 is paid, show as 800,000. The payable
						// ('미결') query below does the same to bmoney.
						if(checkBoxIncludePaid.Checked)
						{
							// This query returns one row: the full amount of the period's '미수'
							// entries and the amount paid on them.
							ls_sql  = " select ";
							ls_sql += "		sum (a_money + a_tax), sum (paidMoney)  ";
							ls_sql += "	from ";
							ls_sql += "		notedata ";
							ls_sql += "	where ";
							ls_sql += "		notedate like '" + li_thisYear.ToString() + "%'";
							ls_sql += "		and cashNoteOnly = 'N' ";
							ls_sql += "		and noteMemo = '미수' ";

							oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
							reader = oleDbCommand1.ExecuteReader();

							// A null first sum means the period has no '미수' rows, so amoney is
							// left unchanged.
							while(reader.Read()) 
							{
								if(!reader.IsDBNull(0)) dw_list.SetItemDouble(ll_newRow,"amoney",dw_list.GetItemDouble(ll_newRow,"amoney") - reader.GetDouble(0)+reader.GetDouble(1));
							}

							reader.Close();
							oleDbCommand1.Dispose();

							ls_sql  = " select ";
							ls_sql += "		sum (b_money + b_tax), sum (paidMoney)  ";
							ls_sql += "	from ";
							ls_sql += "		notedata ";
							ls_sql += "	where ";
							ls_sql += "		notedate like '" + li_thisYear.ToString() + "%'";
							ls_sql += "		and cashNoteOnly = 'N' ";
							ls_sql += "		and noteMemo = '미결' ";

							oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
							reader = oleDbCommand1.ExecuteReader();

							while(reader.Read())
							{
								if(!reader.IsDBNull(0)) dw_list.SetItemDouble(ll_newRow,"bmoney",dw_list.GetItemDouble(ll_newRow,"bmoney")-reader.GetDouble(0)+reader.GetDouble(1));
							}

							reader.Close();
							oleDbCommand1.Dispose();
						}

						li_thisYear += 1;
					}
				}
				catch(Exception e)
				{
					// An exception stops the yearly loop. Rows already added stay, and the method
					// still fills max, sorts and redraws them.
					MessageBox.Show(e.Message);
				}
			}
			else if(ii_radio == 2)
			{
				string	ls_fromDate		= "";
				string	ls_toDate		= "";
				int		li_fromMonth	= 0;
				int		li_toMonth		= 0;

				for(int i=1;i<5;i++)
				{
					// Quarter i covers months (i-1)*3+1 through i*3. For i = 2 that is April to
					// June, so notedate runs from "yyyy0400" to "yyyy0699". The queries compare
					// notedate as text starting with yyyyMMdd, so day 00 and day 99 bracket every
					// real day of those months.
					li_fromMonth	= (i-1)*3 + 1;
					li_toMonth		= i*3;

					// The zero pad keeps every bound eight characters long so the text comparison
					// stays in calendar order. October gives "yyyy1000" and March gives
					// "yyyy0300".
					if(li_fromMonth < 10)	ls_fromDate	= ls_thisYear + "0" + li_fromMonth.ToString() + "00";
					else					ls_fromDate = ls_thisYear + li_fromMonth.ToString() + "00";

					if(li_toMonth < 10)		ls_toDate	= ls_thisYear + "0" + li_toMonth.ToString()   + "99";
					else					ls_toDate	= ls_thisYear + li_toMonth.ToString()   + "99";

					ls_sql	= " select ";
					ls_sql += "		sum (a_money + a_tax), sum (b_money + b_tax)  ";
					ls_sql += "	from ";
					ls_sql += "		notedata ";
					ls_sql += "	where ";
					ls_sql += "		cashNoteOnly = 'N' ";
					if(comboBoxMemo.SelectedIndex > 0)
					{
						ls_sql += "		and noteMemo = ? ";
					}
					// between includes both bounds, so the whole "...00" to "...99" text range is
					// counted.
					ls_sql += "		and notedate between '" + ls_fromDate + "' and '" + ls_toDate + "'";

					oleDbCommand1			= new OleDbCommand(ls_sql,oleDbConnection1);
					if(comboBoxMemo.SelectedIndex > 0) oleDbCommand1.Parameters.AddWithValue("@noteMemo", comboBoxMemo.SelectedItem.ToString());
					OleDbDataReader reader	= oleDbCommand1.ExecuteReader();

					ll_newRow				= dw_list.InsertRow(0);

					reader.Read();

					// Quarter labels are single digits, so the text sort on iodate keeps quarters
					// 1 to 4 in order.
					dw_list.SetItemString(ll_newRow,"iodate",i.ToString()+" 분기");

					if(reader.IsDBNull(0)) dw_list.SetItemDouble(ll_newRow,"amoney",0);
					else 
					{
						dw_list.SetItemDouble(ll_newRow,"amoney",reader.GetDouble(0));
						if(ld_maxValue < reader.GetDouble(0)) ld_maxValue = reader.GetDouble(0);
					}
					if(reader.IsDBNull(1)) dw_list.SetItemDouble(ll_newRow,"bmoney",0);
					else 
					{
						dw_list.SetItemDouble(ll_newRow,"bmoney",reader.GetDouble(1));
						if(ld_maxValue < reader.GetDouble(1)) ld_maxValue = reader.GetDouble(1);
					}
					
					reader.Close();
					oleDbCommand1.Dispose();

					// These adjustment queries add no status filter. The checkbox handlers below
					// clear the box whenever a specific status is chosen, so the adjustments only
					// ever combine with the unfiltered totals.
					if(checkBoxIncludePaid.Checked)
					{
						ls_sql  = " select ";
						ls_sql += "		sum (a_money + a_tax), sum (paidMoney)  ";
						ls_sql += "	from ";
						ls_sql += "		notedata ";
						ls_sql += "	where ";
						ls_sql += "		cashNoteOnly = 'N' ";
						ls_sql += "		and noteMemo = '미수' ";
						ls_sql += "		and notedate between '" + ls_fromDate + "' and '" + ls_toDate + "'";

						oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
						reader = oleDbCommand1.ExecuteReader();

						while(reader.Read()) 
						{
							if(!reader.IsDBNull(0)) dw_list.SetItemDouble(ll_newRow,"amoney",dw_list.GetItemDouble(ll_newRow,"amoney") - reader.GetDouble(0)+reader.GetDouble(1));
						}

						reader.Close();
						oleDbCommand1.Dispose();

						ls_sql  = " select ";
						ls_sql += "		sum (b_money + b_tax), sum (paidMoney)  ";
						ls_sql += "	from ";
						ls_sql += "		notedata ";
						ls_sql += "	where ";
						ls_sql += "		cashNoteOnly = 'N' ";
						ls_sql += "		and noteMemo = '미결' ";
						ls_sql += "		and notedate between '" + ls_fromDate + "' and '" + ls_toDate + "'";

						oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
						reader = oleDbCommand1.ExecuteReader();

						while(reader.Read())
						{
							if(!reader.IsDBNull(0)) dw_list.SetItemDouble(ll_newRow,"bmoney",dw_list.GetItemDouble(ll_newRow,"bmoney")-reader.GetDouble(0)+reader.GetDouble(1));
						}

						reader.Close();
						oleDbCommand1.Dispose();
					}
				}												
			}
			else if(ii_radio == 3)
			{
				string	ls_fromDate = "";
				string	ls_toDate   = "";
				
				for(int i=1;i<13;i++)
				{
					// Each month is its own range. i = 11 gives "yyyy1100" to "yyyy1199", and i =
					// 3 gives "yyyy0300" to "yyyy0399".
					if(i < 10)	ls_fromDate	= ls_thisYear + "0" + i.ToString() + "00";
					else		ls_fromDate = ls_thisYear + i.ToString() + "00";

					if(i < 10)	ls_toDate	= ls_thisYear + "0" + i.ToString() + "99";
					else		ls_toDate	= ls_thisYear + i.ToString() + "99";

					ls_sql	= " select ";
					ls_sql += "		sum (a_money + a_tax), sum (b_money + b_tax)  ";
					ls_sql += "	from ";
					ls_sql += "		notedata ";
					ls_sql += "	where ";
					ls_sql += "		cashNoteOnly = 'N' ";
					if(comboBoxMemo.SelectedIndex > 0)
					{
						ls_sql += "		and noteMemo = ? ";
					}
					ls_sql += "		and notedate between '" + ls_fromDate + "' and '" + ls_toDate + "'";

					oleDbCommand1			= new OleDbCommand(ls_sql,oleDbConnection1);
					if(comboBoxMemo.SelectedIndex > 0) oleDbCommand1.Parameters.AddWithValue("@noteMemo", comboBoxMemo.SelectedItem.ToString());
					OleDbDataReader reader	= oleDbCommand1.ExecuteReader();

					ll_newRow				= dw_list.InsertRow(0);

					reader.Read();

					// The label is zero-padded because the default sort is on the text column
					// iodate. Without the pad, "10 월" would sort before "2 월".
					if(i < 10) dw_list.SetItemString(ll_newRow,"iodate","0" + i.ToString()+" 월");
					else       dw_list.SetItemString(ll_newRow,"iodate",i.ToString()+" 월");

					if(reader.IsDBNull(0)) dw_list.SetItemDouble(ll_newRow,"amoney",0);
					else 
					{
						dw_list.SetItemDouble(ll_newRow,"amoney",reader.GetDouble(0));
						if(ld_maxValue < reader.GetDouble(0)) ld_maxValue = reader.GetDouble(0);
					}
					if(reader.IsDBNull(1)) dw_list.SetItemDouble(ll_newRow,"bmoney",0);
					else 
					{
						dw_list.SetItemDouble(ll_newRow,"bmoney",reader.GetDouble(1));
						if(ld_maxValue < reader.GetDouble(1)) ld_maxValue = reader.GetDouble(1);
					}
					
					reader.Close();
					oleDbCommand1.Dispose();

					// Same 미수/미결 adjustment as the quarterly branch, bounded by this one month.
					if(checkBoxIncludePaid.Checked)
					{
						ls_sql  = " select ";
						ls_sql += "		sum (a_money + a_tax), sum (paidMoney)  ";
						ls_sql += "	from ";
						ls_sql += "		notedata ";
						ls_sql += "	where ";
						ls_sql += "		cashNoteOnly = 'N' ";
						ls_sql += "		and noteMemo = '미수' ";
						ls_sql += "		and notedate between '" + ls_fromDate + "' and '" + ls_toDate + "'";

						oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
						reader = oleDbCommand1.ExecuteReader();

						while(reader.Read()) 
						{
							if(!reader.IsDBNull(0)) dw_list.SetItemDouble(ll_newRow,"amoney",dw_list.GetItemDouble(ll_newRow,"amoney") - reader.GetDouble(0)+reader.GetDouble(1));
						}

						reader.Close();
						oleDbCommand1.Dispose();

						ls_sql  = " select ";
						ls_sql += "		sum (b_money + b_tax), sum (paidMoney)  ";
						ls_sql += "	from ";
						ls_sql += "		notedata ";
						ls_sql += "	where ";
						ls_sql += "		cashNoteOnly = 'N' ";
						ls_sql += "		and noteMemo = '미결' ";
						ls_sql += "		and notedate between '" + ls_fromDate + "' and '" + ls_toDate + "'";

						oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
						reader = oleDbCommand1.ExecuteReader();

						while(reader.Read())
						{
							if(!reader.IsDBNull(0)) dw_list.SetItemDouble(ll_newRow,"bmoney",dw_list.GetItemDouble(ll_newRow,"bmoney")-reader.GetDouble(0)+reader.GetDouble(1));
						}

						reader.Close();
						oleDbCommand1.Dispose();
					}
				}												
			}
			else if(ii_radio == 4)
			{
				string	ls_onDate	= "";
				string	ls_toDate	= "";
				string	ls_thisMonth = li_thisMonth.ToString();

				// The month is padded to two digits so that yyyy + MM + dd forms an
				// eight-character date.
				if(ls_thisMonth.Length != 2){ls_thisMonth = "0" + li_thisMonth.ToString();}

				// DaysInMonth gives one row per real day, including leap years: February 2024
				// gives 29 rows.
				for(int i=1;i<DateTime.DaysInMonth(Convert.ToInt32(ls_thisYear), li_thisMonth)+1;i++)
				{
					// The day is padded to two digits. Day 5 of month "03" gives "yyyy0305", and
					// day 21 gives "yyyy0321".
					if(i < 10)	ls_onDate = ls_thisYear + ls_thisMonth + "0" + i.ToString();
					else		ls_onDate = ls_thisYear + ls_thisMonth + i.ToString();
					// The same start and end date makes the between clause match exactly one day.
					ls_toDate = ls_onDate;

					ls_sql	= " select ";
					ls_sql += "		sum (a_money + a_tax), sum (b_money + b_tax)  ";
					ls_sql += "	from ";
					ls_sql += "		notedata ";
					ls_sql += "	where ";
					ls_sql += "		cashNoteOnly = 'N' ";
					if(comboBoxMemo.SelectedIndex > 0)
					{
						ls_sql += "		and noteMemo = ? ";
					}
					ls_sql += "		and notedate between '" + ls_onDate + "' and '" + ls_toDate + "'";

					oleDbCommand1			= new OleDbCommand(ls_sql,oleDbConnection1);
					if(comboBoxMemo.SelectedIndex > 0) oleDbCommand1.Parameters.AddWithValue("@noteMemo", comboBoxMemo.SelectedItem.ToString());
					OleDbDataReader reader	= oleDbCommand1.ExecuteReader();

					ll_newRow				= dw_list.InsertRow(0);

					reader.Read();

					// Days are padded like months, so "05 일" sorts before "10 일" in the text sort.
					if(i<10) dw_list.SetItemString(ll_newRow,"iodate","0" + i.ToString()+" 일");
					else     dw_list.SetItemString(ll_newRow,"iodate",i.ToString()+" 일");
					
					if(reader.IsDBNull(0)) dw_list.SetItemDouble(ll_newRow,"amoney",0);
					else 
					{
						dw_list.SetItemDouble(ll_newRow,"amoney",reader.GetDouble(0));
						if(ld_maxValue < reader.GetDouble(0)) ld_maxValue = reader.GetDouble(0);
					}
					if(reader.IsDBNull(1)) dw_list.SetItemDouble(ll_newRow,"bmoney",0);
					else 
					{
						dw_list.SetItemDouble(ll_newRow,"bmoney",reader.GetDouble(1));
						if(ld_maxValue < reader.GetDouble(1)) ld_maxValue = reader.GetDouble(1);
					}
					
					reader.Close();
					oleDbCommand1.Dispose();

					// Same adjustment again, limited to this single day.
					if(checkBoxIncludePaid.Checked)
					{
						ls_sql  = " select ";
						ls_sql += "		sum (a_money + a_tax), sum (paidMoney)  ";
						ls_sql += "	from ";
						ls_sql += "		notedata ";
						ls_sql += "	where ";
						ls_sql += "		cashNoteOnly = 'N' ";
						ls_sql += "		and noteMemo = '미수' ";
						ls_sql += "		and notedate between '" + ls_onDate + "' and '" + ls_toDate + "'";

						oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
						reader = oleDbCommand1.ExecuteReader();

						while(reader.Read()) 
						{
							if(!reader.IsDBNull(0)) dw_list.SetItemDouble(ll_newRow,"amoney",dw_list.GetItemDouble(ll_newRow,"amoney") - reader.GetDouble(0)+reader.GetDouble(1));
						}

						reader.Close();
						oleDbCommand1.Dispose();

						ls_sql  = " select ";
						ls_sql += "		sum (b_money + b_tax), sum (paidMoney)  ";
						ls_sql += "	from ";
						ls_sql += "		notedata ";
						ls_sql += "	where ";
						ls_sql += "		cashNoteOnly = 'N' ";
						ls_sql += "		and noteMemo = '미결' ";
						ls_sql += "		and notedate between '" + ls_onDate + "' and '" + ls_toDate + "'";

						oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
						reader = oleDbCommand1.ExecuteReader();

						while(reader.Read())
						{
							if(!reader.IsDBNull(0)) dw_list.SetItemDouble(ll_newRow,"bmoney",dw_list.GetItemDouble(ll_newRow,"bmoney")-reader.GetDouble(0)+reader.GetDouble(1));
						}

						reader.Close();
						oleDbCommand1.Dispose();
					}
				}												
			}

			for(int i=1;i<dw_list.RowCount+1;i++)
			{
				// Every row gets the same value, 1.1 times the largest sales or purchase total
				// seen across all periods. DataWindow rows are 1-based.
				dw_list.SetItemDouble(i,"max",ld_maxValue * 1.1);
			}
			
			// The connection is closed before sorting, since sorting works only on rows already in
			// dw_list.
			oleDbConnection1.Close();
			// sortList reapplies is_sort and is_sortType to the rows, which were inserted in
			// period order. By default that sort is iodate ascending.
			sortList();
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

		/// <summary>
		/// Any year change rebuilds the list. The yearly view never reads the year, so it gives the
		/// same rows.
		/// </summary>
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load) return;
			loadData();
		}

		/// <summary>
		/// Switching buttons also raises CheckedChanged on the button being unchecked. That handler
		/// fails its Checked test, so each switch loads the data only once.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			if(ib_load) return;

			if(radioButton1.Checked)
			{
				// The yearly view spans every year, so the year and month pickers are hidden.
				comboBoxYear.Visible  = false;
				comboBoxMonth.Visible = false;
				ii_radio			  = 1;
				loadData();
			}
		}

		/// <summary>
		/// The quarterly and monthly views need a year but no month.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			if(ib_load) return;

			if(radioButton2.Checked)
			{
				comboBoxYear.Visible	= true;
				comboBoxMonth.Visible	= false;
				ii_radio				= 2;
				loadData();
			}
		}

		private void radioButton3_CheckedChanged(object sender, System.EventArgs e)
		{
			if(ib_load) return;

			if(radioButton3.Checked)
			{
				comboBoxYear.Visible = true;
				comboBoxMonth.Visible = false;
				ii_radio = 3;
				loadData();
			}
		}


		/// <summary>
		/// The daily view needs both the year and the month, so both pickers are shown.
		/// </summary>
		private void radioButton4_CheckedChanged(object sender, System.EventArgs e)
		{
			if(ib_load) return;

			if(radioButton4.Checked)
			{
				comboBoxYear.Visible = true;
				comboBoxMonth.Visible = true;
				ii_radio = 4;
				loadData();
			}
		}

		/// <summary>
		/// Only the daily view reads the month, but any change still reloads the list.
		/// </summary>
		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load) return;
			loadData();
		}

		/// <summary>
		/// Copies dw_list into dw_excel in dw_list's current sort order, puts a header row on top,
		/// and writes the result with SaveAs as UTF-8 text. Cancelling the dialog leaves everything
		/// unchanged.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			string	ls_filename = "";

			if(saveFileDialog1.ShowDialog() != DialogResult.OK) return;
			ls_filename = saveFileDialog1.FileName;

			// Reset drops the rows left over from any earlier export.
			dw_excel.Reset();

			// Row i of dw_list is copied to row i of dw_excel.
			for(int i=1;i<dw_list.RowCount+1;i++)
			{
				dw_excel.InsertRow(i);
				dw_excel.SetItemString(i,	"iodate",	dw_list.GetItemString(i,	"iodate"));
				// Amounts are written as text because the header row puts text into the same
				// columns.
				dw_excel.SetItemString(i,	"amoney",	dw_list.GetItemDouble(i,	"amoney").ToString());
				dw_excel.SetItemString(i,	"bmoney",	dw_list.GetItemDouble(i,	"bmoney").ToString());
			}

			// The header row is inserted after the data so that it lands at row 1 and pushes the
			// data rows down.
			dw_excel.InsertRow(1);
			dw_excel.SetItemString(1,		"iodate",	"구분");
			dw_excel.SetItemString(1,		"amoney",	"매출");
			dw_excel.SetItemString(1,		"bmoney",	"매입");

			// Any SaveAs exception shows the same warning, which asks the user to close the file
			// and try again.
			try 
			{
				dw_excel.SaveAs(ls_filename, Sybase.DataWindow.FileSaveAsType.Text, false, Sybase.DataWindow.FileSaveAsEncoding.UTF8);
			}
			catch(Exception)
			{
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.","obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
		}

		/// <summary>
		/// Prints through dw_print, which mirrors dw_list's rows. The title text follows the
		/// checked radio button and the selected year and month.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			string	ls_thisYear		= comboBoxYear.SelectedItem.ToString().Substring(0,4);
			int		li_thisMonth	= comboBoxMonth.SelectedIndex + 1;
			// The month is not zero-padded here, so March shows as "3 월" in the title.
			string	ls_thisMonth	= li_thisMonth.ToString();

			// ShareData makes dw_print display dw_list's current rows and sort order.
			dw_list.ShareData(dw_print);

			double	ld_dwWidth	= 640;
			double	ld_aWidth	= 640;
			double	ld_aRate	= 100;
			// 640 / 640 * 100 gives a zoom of 100.
			double	ld_rate     = ld_dwWidth/ld_aWidth * ld_aRate;

			dw_print.Modify("datawindow.zoom = '" + Convert.ToInt32(ld_rate).ToString() + "'");
			// is_name goes inside single quotes in the Modify expression.
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

			if(radioButton1.Checked)			dw_print.Modify("t_date.text = '통계기준 : 매년'");
			else if(radioButton2.Checked)		dw_print.Modify("t_date.text = '통계기준 : " + ls_thisYear + " 년 분기별 통계'");
			else if(radioButton3.Checked)		dw_print.Modify("t_date.text = '통계기준 : " + ls_thisYear + " 년 월별 통계'");
			else if(radioButton4.Checked)		dw_print.Modify("t_date.text = '통계기준 : " + ls_thisYear + " 년 " + ls_thisMonth + " 월 일별 통계'");

			try 
			{
				// PrintDialog(true) shows the print dialog before printing. Any exception ends
				// with a warning instead of a crash.
				dw_print.PrintDialog(true);
			}
			catch(Exception)
			{
				MessageBox.Show("프린트에 문제가 있습니다.","obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
		}

		/// <summary>
		/// Double-clicking a header toggles the sort on that header's column.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			// Header objects are named "<column>_tt1" or "_tt2". Stripping the suffix gives the
			// column name passed to SetSort.
			string ls_clickObject = dw_list.ObjectUnderMouse.Gob.Name;

			if(ls_clickObject.EndsWith("_tt1") || ls_clickObject.EndsWith("_tt2"))
			{
				// Each double-click flips the direction. Because the initial type is "a", the
				// first click sorts descending.
				if(is_sortType == "d") is_sortType			= "a";
				else is_sortType							= "d";

				// For example, "amoney_tt1" becomes "amoney". On the first double-click the sort
				// becomes "amoney d".
				is_sort 									= ls_clickObject.Replace("_tt1","").Replace("_tt2","");

				sortList();
			}
		}

		/// <summary>
		/// Does nothing for an empty list. Otherwise it sets the sort expression and sorts dw_list
		/// in place.
		/// </summary>
		private void sortList()
		{
			if(dw_list.RowCount > 0)
			{
				// SetSort takes "column a" or "column d".
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
		}

		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F7 exports and F8 prints from any focused control. The null EventArgs is never read
			// by either handler.
			if(e.KeyCode == Keys.F7){labelExcel_Click(sender,null);return;}
			if(e.KeyCode == Keys.F8){labelPrint_Click(sender,null);return;}
		}

		/// <summary>
		/// Each activation rereads statusTable, so the status list reflects its current rows. It
		/// also resets the filter to the first entry, which reloads dw_list.
		/// </summary>
		private void FormInoutStatics2_Activated(object sender, System.EventArgs e)
		{
			loadNoteMemo();

			this.dw_list.Focus();
		}

		/// <summary>
		/// Same F7/F8 mapping as dw_list_DataWindowKeyDown.
		/// </summary>
		private void comboBoxYear_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F7){labelExcel_Click(sender,null);return;}
			if(e.KeyCode == Keys.F8){labelPrint_Click(sender,null);return;}
		}

		private void comboBoxMonth_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F7){labelExcel_Click(sender,null);return;}
			if(e.KeyCode == Keys.F8){labelPrint_Click(sender,null);return;}
		}

		/// <summary>
		/// Shared by all four radio buttons, as wired in InitializeComponent.
		/// </summary>
		private void radioButton1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F7){labelExcel_Click(sender,null);return;}
			if(e.KeyCode == Keys.F8){labelPrint_Click(sender,null);return;}
		}

		/// <summary>
		/// With a specific status selected, checking the box is refused and reverted without a
		/// reload, and unchecking does nothing. With "[모든 자료]" (index 0) selected, either change
		/// reloads.
		/// </summary>
		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load) return;

			if(comboBoxMemo.SelectedIndex > 0)
			{
				if(checkBoxIncludePaid.Checked)
				{
					MessageBox.Show("특정 상태일때는 미결/미수금 체크를 하지 않습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// ib_load is raised around the revert so that unchecking the box does not
					// re-enter this handler.
					ib_load					= true;
					checkBoxIncludePaid.Checked = false;
					ib_load					= false;
					return;
				}
			}
			else loadData();
		}

		/// <summary>
		/// A status change always reloads once. When it moves to a specific status, it first clears
		/// the adjustment box.
		/// </summary>
		private void comboBoxMemo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load) return;

			// Picking a specific status clears the adjustment box first. Its CheckedChanged
			// handler then loads nothing, because a status is selected and the box is unchecked.
			// The data is loaded once, here.
			if(comboBoxMemo.SelectedIndex > 0) 
			{
				this.checkBoxIncludePaid.Checked = false;
			}
			this.loadData();
		}

		/// <summary>
		/// Fills comboBoxMemo with "[모든 자료]" followed by each s_name from statusTable in name
		/// order. loadData sends the selected text as the noteMemo filter value.
		/// </summary>
		private void loadNoteMemo()
		{
			if(oleDbConnection1.State== System.Data.ConnectionState.Closed) oleDbConnection1.Open();

			try
			{
				string ls_sql  = " select ";
				ls_sql += "		s_name, s_memo ";
				ls_sql += "	from ";
				ls_sql += "		statusTable ";
				ls_sql += "	order by s_name asc ";

				oleDbCommand1			= new OleDbCommand(ls_sql,oleDbConnection1);
				OleDbDataReader reader  = oleDbCommand1.ExecuteReader();

				// This runs on every Activated event. The list is rebuilt and the filter returns
				// to "[모든 자료]". Setting SelectedIndex back to 0 after the clear raises
				// SelectedIndexChanged, which reloads the data whenever ib_load is false.
				this.comboBoxMemo.Items.Clear();
				this.comboBoxMemo.Items.Add("[모든 자료]");

				while(reader.Read()) 
				{
					// Only s_name becomes a list entry, and that text is what loadData filters on.
					this.comboBoxMemo.Items.Add(reader.GetString(0));
				}

				reader.Close();
				oleDbCommand1.Dispose();
			}
			catch(Exception e)
			{
				// Errors are shown and swallowed. Execution still closes the connection and resets
				// the selection below.
				MessageBox.Show(e.Message,"체크2");
			}			

			oleDbConnection1.Close();

			// AcceptText commits any pending edit in dw_list before the reset below reloads it.
			this.dw_list.AcceptText();
			this.dw_list.Refresh();

			// Selecting index 0 also makes the item list the only source of entries. The
			// designer's month items are gone after the first activation.
			this.comboBoxMemo.SelectedIndex = 0;
		}
	}
}
