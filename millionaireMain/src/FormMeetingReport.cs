/*
 * Lists meeting reports for a chosen year and month and shows the selected report in an editable
 * detail view, reading and writing meetingReportTable in a Jet database file through OleDb.
 * readData fills dw_list with a prefix LIKE query on m_date, sorts it, makes row 1 current and
 * calls readDetail, which loads the record whose m_no matches the list's current row into
 * dw_detail. Add, save and delete work on row 1 of dw_detail, and its row_status value ("I" new,
 * "N" unchanged, "U" edited) decides between insert, update, a local discard or an early return;
 * each path then reloads through readData. The ib_retrieve flag stops row-focus events from
 * reading details while the list is rebuilt, and ib_load stops the period combo boxes from
 * querying while Load sets their first values. The list print shares dw_list's data with an
 * off-screen DataWindow, and the Excel export copies the list rows into another one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data.OleDb;

namespace millionaireMain
{
	public class FormMeetingReport : System.Windows.Forms.Form
	{
		/// <summary>
		/// Upper grid of reports for the selected period; its CurrentRow's m_no is the key that
		/// readDetail, the update and the delete all use.
		/// </summary>
		private DataWindowControl	dw_list;
		/// <summary>
		/// Created in the constructor and never added to Controls; it only holds the copied rows
		/// and the header row for the Excel export.
		/// </summary>
		private DataWindowControl	dw_excel;
		/// <summary>
		/// Off-screen DataWindow that receives dw_list's rows through ShareData when the list is
		/// printed.
		/// </summary>
		private DataWindowControl	dw_print;
		/// <summary>
		/// Opened on demand when its State is Closed (0), and closed again at the end of each read,
		/// save or delete.
		/// </summary>
		private OleDbConnection 	oleDbConnection1;
		/// <summary>
		/// Replaced by a new OleDbCommand for every statement and disposed after it runs.
		/// </summary>
		private OleDbCommand 		oleDbCommand1;
		/// <summary>
		/// Starts true so the combo boxes' SelectedIndexChanged handlers skip readData until Load
		/// has set both initial selections.
		/// </summary>
		private bool 				ib_load								= true;
		/// <summary>
		/// True while readData rebuilds the list; readDetail and the list's row-focus handlers
		/// return at once while it is set.
		/// </summary>
		private bool				ib_retrieve							= false;
		private bool				ib_detailRetrieve					= false;
		/// <summary>
		/// Sort column and direction ("a" or "d"), joined by sortList into a string such as "m_date
		/// a"; header double-clicks change both.
		/// </summary>
		private string				is_sort								= "m_date";
		private string				is_sortType							= "a";
		/// <summary>
		/// Last mouse location seen over dw_detail; MouseMove compares against it so that an event
		/// at an unchanged point does nothing.
		/// </summary>
		private Point				ip_nowMousePosition					= Control.MousePosition;
		private DataWindowControl dw_detail;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label labelPrintDetail;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private IContainer components;

		public FormMeetingReport()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			
			// The startup folder holds the DataWindow library and, in the default case, the
			// database file conduct.dtz.
			string ls_path = Application.StartupPath;
			
			// is_dbFolder is a static setting on millionaireMain; the default-folder label keeps
			// the database beside the executable, and any other value is used as the directory
			// that holds conduct.dtz.
			if(millionaireMain.is_dbFolder == "기본 폴더")
            {
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\conduct.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }
            else
            {
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\conduct.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			
			// Setting LibraryList here replaces the absolute design-time path from
			// InitializeComponent, so the library is found relative to the startup folder.
			this.dw_list.LibraryList = ls_path + "\\Millionaire.pbl";
			this.dw_list.DataWindowObject = "dw_meeting_report_list";

			this.dw_detail.LibraryList = ls_path + "\\Millionaire.pbl";
			this.dw_detail.DataWindowObject = "dw_meeting_report";
			
			// The print and Excel DataWindows exist only in code; they hold data for output and
			// never appear on the form.
			this.dw_print = new DataWindowControl();
			this.dw_print.LibraryList = ls_path + "\\Millionaire.pbl";
			this.dw_print.DataWindowObject = "dw_meeting_report_list_print";
			
			this.dw_excel = new DataWindowControl();
			this.dw_excel.LibraryList = ls_path + "\\Millionaire.pbl";
			this.dw_excel.DataWindowObject = "dw_meeting_report_list_excel";
			
			// readData and readDetail switch redraw off while filling and on again afterwards;
			// this starts all four controls in the drawing state.
			this.dw_list.SetRedrawOn();
			this.dw_detail.SetRedrawOn();
			this.dw_print.SetRedrawOn();
			this.dw_excel.SetRedrawOn();
		}
		
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not when called from a
			// finalizer.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMeetingReport));
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.dw_detail = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.panel2 = new System.Windows.Forms.Panel();
			this.comboBoxMonth = new System.Windows.Forms.ComboBox();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelExcel = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.labelPrintDetail = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_meeting_report_list";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(989, 153);
			this.dw_list.TabIndex = 24;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			// 
			// dw_detail
			// 
			this.dw_detail.DataWindowObject = "dw_meeting_report";
			this.dw_detail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_detail.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_detail.Icon")));
			this.dw_detail.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_detail.Location = new System.Drawing.Point(0, 0);
			this.dw_detail.Name = "dw_detail";
			this.dw_detail.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_detail.Size = new System.Drawing.Size(989, 441);
			this.dw_detail.TabIndex = 28;
			this.dw_detail.Text = "dataWindowControl1";
			this.dw_detail.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_detail_ItemChanged);
			this.dw_detail.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_detail.MouseEnter += new System.EventHandler(this.dw_detail_MouseEnter);
			this.dw_detail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_detail_MouseDown);
			this.dw_detail.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_detail_RowFocusChanging);
			this.dw_detail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_detail_MouseMove);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.comboBoxMonth);
			this.panel2.Controls.Add(this.comboBoxYear);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.labelAdd);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(989, 36);
			this.panel2.TabIndex = 134;
			// 
			// comboBoxMonth
			// 
			this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonth.Items.AddRange(new object[] {
            "전체",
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
			this.comboBoxMonth.Location = new System.Drawing.Point(107, 8);
			this.comboBoxMonth.MaxDropDownItems = 13;
			this.comboBoxMonth.Name = "comboBoxMonth";
			this.comboBoxMonth.Size = new System.Drawing.Size(95, 20);
			this.comboBoxMonth.TabIndex = 138;
			this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Items.AddRange(new object[] {
            "2000 년",
            "2001 년",
            "2002 년",
            "2003 년",
            "2004 년",
            "2005 년",
            "2006 년",
            "2007 년",
            "2008 년",
            "2009 년",
            "2010 년",
            "2011 년",
            "2012 년",
            "2013 년",
            "2014 년",
            "2015 년",
            "2016 년",
            "2017 년",
            "2018 년",
            "2019 년",
            "2020 년",
            "2021 년",
            "2022 년",
            "2023 년",
            "2024 년",
            "2025 년",
            "2026 년",
            "2027 년",
            "2028 년",
            "2029 년",
            "2030 년",
            "2031 년",
            "2032 년",
            "2033 년",
            "2034 년",
            "2035 년",
            "2036 년",
            "2037 년",
            "2038 년",
            "2039 년",
            "2040 년",
            "2041 년",
            "2042 년",
            "2043 년",
            "2044 년",
            "2045 년",
            "2046 년",
            "2047 년",
            "2048 년",
            "2049 년",
            "2050 년"});
			this.comboBoxYear.Location = new System.Drawing.Point(11, 8);
			this.comboBoxYear.MaxDropDownItems = 13;
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(95, 20);
			this.comboBoxYear.TabIndex = 137;
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxDate_SelectedIndexChanged);
			this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(203, 8);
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
			this.labelExcel.Location = new System.Drawing.Point(355, 7);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 135;
			this.labelExcel.Text = "엑셀 저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Visible = false;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// labelAdd
			// 
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(757, 8);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "새로 등록";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(578, 8);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 129;
			this.labelSave.Text = "저 장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(498, 8);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(989, 153);
			this.panel1.TabIndex = 135;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.DarkGray;
			this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
			this.panel3.Controls.Add(this.labelPrintDetail);
			this.panel3.Controls.Add(this.labelSave);
			this.panel3.Controls.Add(this.labelDelete);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 189);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(989, 36);
			this.panel3.TabIndex = 136;
			// 
			// labelPrintDetail
			// 
			this.labelPrintDetail.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrintDetail.Image = ((System.Drawing.Image)(resources.GetObject("labelPrintDetail.Image")));
			this.labelPrintDetail.Location = new System.Drawing.Point(13, 8);
			this.labelPrintDetail.Name = "labelPrintDetail";
			this.labelPrintDetail.Size = new System.Drawing.Size(76, 20);
			this.labelPrintDetail.TabIndex = 136;
			this.labelPrintDetail.Text = "프 린 트";
			this.labelPrintDetail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrintDetail.Click += new System.EventHandler(this.labelPrintDetail_Click);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.Controls.Add(this.dw_detail);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 225);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(989, 441);
			this.panel4.TabIndex = 137;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편장부_작업지시서";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormMeetingReport
			// 
			this.ClientSize = new System.Drawing.Size(989, 666);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMeetingReport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "회의 일지";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormBankManager_Load);
			this.Activated += new System.EventHandler(this.FormMeetingReport_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// 목록 새로 등록
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// Builds today's date as an 8-character yyyyMMdd string; a month or day below 10 gets
			// a leading zero, so month 3 becomes "03" and month 11 stays "11".
			string ls_today = "";
			ls_today = System.DateTime.Now.Year.ToString();
			
			// Padding keeps the length at exactly 8, which buttonSave_Click requires and
			// readData's prefix LIKE match depends on.
			if(System.DateTime.Now.Month < 10)
            {
				ls_today += "0" + System.DateTime.Now.Month.ToString();
			}
			else
            {
				ls_today += System.DateTime.Now.Month.ToString();
			}

			if(System.DateTime.Now.Day < 10)
            {
				ls_today += "0" + System.DateTime.Now.Day.ToString();
			}
			else
            {
				ls_today += System.DateTime.Now.Day.ToString();
			}
			
			// Reset throws away any unsaved detail; the single new row marked "I" makes Save take
			// the insert branch and Delete discard it locally.
			this.dw_detail.Reset();
			this.dw_detail.InsertRow(1);
			this.dw_detail.SetItemString(1, "row_status", "I");
			this.dw_detail.SetItemString(1, "m_date", ls_today);

			// 안내
			System.Windows.Forms.MessageBox.Show("화면상의 회의 일지에 내용을 입력후 [저장] 버튼을 클릭하시면 회의 일지가 새로 등록됩니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
		}

		// 삭제
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			// 삭제할 자료가 없으면 return
			if(this.dw_detail.RowCount == 0)
			{
				System.Windows.Forms.MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			
			// Answering No cancels before anything is removed.
			if(System.Windows.Forms.MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;
			
			// 장부가 신규로 입력 중일때 [삭제] 버튼 클릭시
			if(this.dw_detail.GetItemString(1, "row_status") == "I")
            {
				// A new row exists only in dw_detail, so removing it needs no database call.
				this.dw_detail.DeleteRow(1);
				
				// 목록에 선택된 자료가 있으면 상세 다시 읽기
				if(this.dw_list.CurrentRow > 0 && this.dw_list.CurrentRow < this.dw_list.RowCount + 1)
				{
					this.dw_list.SetRow(this.dw_list.CurrentRow);
					this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
					this.readDetail();
				}

				System.Windows.Forms.MessageBox.Show("작성중인 회의 일지를 삭제하였습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			
			string ls_sql = "";
			
			// 데이타베이스 커넥션 오픈
			if (this.oleDbConnection1.State == 0) this.oleDbConnection1.Open();

			// The delete is keyed on m_no from the list's current row, because readDetail never
			// copies m_no into dw_detail.
			ls_sql = " delete ";
			ls_sql += "		from meetingReportTable ";
			ls_sql += " where ";
			ls_sql += "		m_no = @m_no";
			
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			// m_no is passed as a double, the same type readData used when it stored the key with
			// SetItemDouble.
			this.oleDbCommand1.Parameters.Add("@m_no", (double)this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "m_no"));
			this.oleDbCommand1.ExecuteNonQuery(); 
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
			
			// The detail is cleared first; readData then reloads the list and shows the first
			// remaining row's report, if any.
			this.dw_detail.Reset();
			
			this.readData();
			
			// 안내
			System.Windows.Forms.MessageBox.Show("회의 일지를 삭제하였습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
		}

		// 저장
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			string ls_sql = "";
			
			// AcceptText moves the value still in the edit box into the buffer, so the checks and
			// parameters below see what was just typed.
			this.dw_detail.AcceptText();
			
			// 작성된 회의 일지가 없을때 return
			if(this.dw_detail.RowCount == 0)
			{
				System.Windows.Forms.MessageBox.Show("작성된 회의 일지가 없습니다.\r\n\r\n[새로 등록] 버튼을 클릭하여 회의 일지를 작성해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			
			// 회의 일지 작성 건이 자료가 변경이 없을때 return
			if(this.dw_detail.GetItemString(1, "row_status") == "N")
			{
				System.Windows.Forms.MessageBox.Show("회의 일지에 정정된 내용이 없습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			
			// 회의 일시가 비어있을때 return
			string ls_date = (string)this.dw_detail.GetItemString(1, "m_date");
			
			// m_date is held as an 8-character yyyyMMdd string, the form buttonAdd_Click builds;
			// any other trimmed length is rejected.
			if(ls_date.Trim().Length != 8)
			{
				System.Windows.Forms.MessageBox.Show("회의 일자는 꼭 입력해야합니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			
			// 회의 일자가 올바르지 않습니다.
			if(ls_date.ToString().IndexOf(" ") > 0)
			{
				System.Windows.Forms.MessageBox.Show("회의 일자 입력이 올바르지 않습니다.\r\n\r\n공백을 제거해주십시오.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			int li_datePart;
			// Month (characters 4–5) and day (characters 6–7) must both parse as integers before
			// the Convert.ToInt32 calls below; for example "20240a15" fails on the month, and
			// li_datePart itself is discarded.
			if(!int.TryParse(ls_date.Substring(4, 2), out li_datePart) || !int.TryParse(ls_date.Substring(6, 2), out li_datePart))
			{
				System.Windows.Forms.MessageBox.Show("회의 일자 입력이 올바르지 않습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			// 회의 일자의 월이 올바르지 않습니다.
			if(System.Convert.ToInt32(ls_date.ToString().Substring(4, 2)) < 0)
			{
				System.Windows.Forms.MessageBox.Show("회의 일자 입력이 올바르지 않습니다.\r\n\r\n월이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			// 회의 일자의 월이 올바르지 않습니다.
			if(System.Convert.ToInt32(ls_date.ToString().Substring(4, 2)) > 12)
			{
				System.Windows.Forms.MessageBox.Show("회의 일자 입력이 올바르지 않습니다.\r\n\r\n월이 12 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			// 회의 일자의 일이 올바르지 않습니다.
			if(System.Convert.ToInt32(ls_date.ToString().Substring(6, 2)) < 0)
			{
				System.Windows.Forms.MessageBox.Show("회의 일자 입력이 올바르지 않습니다.\r\n\r\n일이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			// 회의 일자의 일이 올바르지 않습니다.
			if(System.Convert.ToInt32(ls_date.ToString().Substring(6, 2)) > 31)
			{
				System.Windows.Forms.MessageBox.Show("회의 일자 입력이 올바르지 않습니다.\r\n\r\n일이 31 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			// 데이타베이스 커넥션 오픈
			if (this.oleDbConnection1.State == 0) this.oleDbConnection1.Open();

			// 자료가 신규등록 일때
			if(this.dw_detail.GetItemString(1, "row_status") == "I")
			{
				ls_sql = " insert into meetingReportTable ";
				ls_sql += "		(m_date, m_writer, m_location, m_title, m_persons, m_subject, m_decisions, m_late, m_opinions) ";
				ls_sql += "	values ";
				ls_sql += "		(@m_date, @m_writer, @m_location, @m_title, @m_persons, @m_subject, @m_decisions, @m_late, @m_opinions) ";

				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.Parameters.Add("@m_date", (string)this.dw_detail.GetItemString(1, "m_date"));

				// A blank or whitespace-only field is stored as a single space, so no column
				// receives an empty string.
				if(this.dw_detail.GetItemString(1, "m_writer").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_writer", " ");
				else this.oleDbCommand1.Parameters.Add("@m_writer", (string)this.dw_detail.GetItemString(1, "m_writer"));

				if(this.dw_detail.GetItemString(1, "m_location").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_location", " ");
				else this.oleDbCommand1.Parameters.Add("@m_location", (string)this.dw_detail.GetItemString(1, "m_location"));
				
				if(this.dw_detail.GetItemString(1, "m_title").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_title", " ");
				else this.oleDbCommand1.Parameters.Add("@m_title", (string)this.dw_detail.GetItemString(1, "m_title"));

				if(this.dw_detail.GetItemString(1, "m_persons").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_persons", " ");
				else this.oleDbCommand1.Parameters.Add("@m_persons", (string)this.dw_detail.GetItemString(1, "m_persons"));

				if(this.dw_detail.GetItemString(1, "m_subject").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_subject", " ");
				else this.oleDbCommand1.Parameters.Add("@m_subject", (string)this.dw_detail.GetItemString(1, "m_subject"));

				if(this.dw_detail.GetItemString(1, "m_decisions").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_decisions", " ");
				else this.oleDbCommand1.Parameters.Add("@m_decisions", (string)this.dw_detail.GetItemString(1, "m_decisions"));

				if(this.dw_detail.GetItemString(1, "m_late").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_late", " ");
				else this.oleDbCommand1.Parameters.Add("@m_late", (string)this.dw_detail.GetItemString(1, "m_late"));
				
				if(this.dw_detail.GetItemString(1, "m_opinions").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_opinions", " ");
				else this.oleDbCommand1.Parameters.Add("@m_opinions", (string)this.dw_detail.GetItemString(1, "m_opinions"));

				// On failure the message is shown and the connection closed, but readData is
				// skipped, so the edited detail stays on screen for another try.
				try
				{
					this.oleDbCommand1.ExecuteNonQuery(); 
				}
				catch(System.Exception em)
				{
					string ls_error = em.Message;
					System.Windows.Forms.MessageBox.Show(ls_error, "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					this.oleDbCommand1.Dispose();
					this.oleDbConnection1.Close();
					return;
				}
				
				this.oleDbCommand1.Dispose();
			}
			// 자료가 정정일 때
			else
			{
				ls_sql = " update ";
				ls_sql += "		meetingReportTable ";
				ls_sql += "	set ";
				ls_sql += "		m_date = @m_date, ";
				ls_sql += "		m_writer = @m_writer, ";
				ls_sql += "		m_location = @m_location, ";
				ls_sql += "		m_title = @m_title, ";
				ls_sql += "		m_persons = @m_persons, ";
				ls_sql += "		m_subject = @m_subject, ";
				ls_sql += "		m_decisions = @m_decisions, ";
				ls_sql += "		m_late = @m_late, ";
				ls_sql += "		m_opinions = @m_opinions";
				ls_sql += "	where ";
				ls_sql += "		m_no = @m_no ";

				this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				// OleDb binds parameters by position, so they are added in the same order as their
				// placeholders, and @m_no comes last to match the WHERE clause.
				this.oleDbCommand1.Parameters.Add("@m_date", (string)this.dw_detail.GetItemString(1, "m_date"));
				if(this.dw_detail.GetItemString(1, "m_writer").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_writer", " ");
				else this.oleDbCommand1.Parameters.Add("@m_writer", (string)this.dw_detail.GetItemString(1, "m_writer"));

				if(this.dw_detail.GetItemString(1, "m_location").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_location", " ");
				else this.oleDbCommand1.Parameters.Add("@m_location", (string)this.dw_detail.GetItemString(1, "m_location"));
				
				if(this.dw_detail.GetItemString(1, "m_title").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_title", " ");
				else this.oleDbCommand1.Parameters.Add("@m_title", (string)this.dw_detail.GetItemString(1, "m_title"));

				if(this.dw_detail.GetItemString(1, "m_persons").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_persons", " ");
				else this.oleDbCommand1.Parameters.Add("@m_persons", (string)this.dw_detail.GetItemString(1, "m_persons"));

				if(this.dw_detail.GetItemString(1, "m_subject").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_subject", " ");
				else this.oleDbCommand1.Parameters.Add("@m_subject", (string)this.dw_detail.GetItemString(1, "m_subject"));

				if(this.dw_detail.GetItemString(1, "m_decisions").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_decisions", " ");
				else this.oleDbCommand1.Parameters.Add("@m_decisions", (string)this.dw_detail.GetItemString(1, "m_decisions"));

				if(this.dw_detail.GetItemString(1, "m_late").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_late", " ");
				else this.oleDbCommand1.Parameters.Add("@m_late", (string)this.dw_detail.GetItemString(1, "m_late"));
				
				if(this.dw_detail.GetItemString(1, "m_opinions").Trim() == "") this.oleDbCommand1.Parameters.Add("@m_opinions", " ");
				else this.oleDbCommand1.Parameters.Add("@m_opinions", (string)this.dw_detail.GetItemString(1, "m_opinions"));
				
				// The update targets the list's current m_no; if the user had changed list rows,
				// the report shown in the detail would be the one loaded for that row.
				this.oleDbCommand1.Parameters.Add("@m_no", (double)this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "m_no"));

				try
				{
					this.oleDbCommand1.ExecuteNonQuery(); 
				}
				catch(System.Exception em)
				{
					string ls_error = em.Message;
					System.Windows.Forms.MessageBox.Show(ls_error, "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					this.oleDbCommand1.Dispose();
					this.oleDbConnection1.Close();
					return;
				}

				this.oleDbCommand1.Dispose();
			}

			this.oleDbConnection1.Close();

			// 안내
			System.Windows.Forms.MessageBox.Show("저장하였습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

			// Reloading selects row 1 of the refreshed list, which is not necessarily the report
			// that was just saved.
			this.readData();
		}

		// 목록 조회
		private void readData()
		{
			string	ls_sql				= "";
			int		ll_row				= 0;

			// Year index 0 is 2000, so the index plus 2000 gives the year; month index 0 means the
			// whole year and 1 to 12 are the months.
			int		li_year				= comboBoxYear.SelectedIndex + 2000;
			int		li_month			= comboBoxMonth.SelectedIndex;
			string	ls_date				= string.Format("{0}", li_year);

			// Builds the m_date prefix: year 2010 with month 3 gives "20103", length 5, rebuilt as
			// "201003"; month 11 gives "201011" unchanged; month index 0 leaves just "2010".
			if(li_month > 0)
            {
				ls_date += string.Format("{0}", li_month);
				
				if(ls_date.Length == 5)
                {
					ls_date = string.Format("{0}", li_year) + "0" + string.Format("{0}", li_month);
				}
			}

			// Set before Reset and the row inserts so that the row-focus events they raise neither
			// toggle selection nor read details.
			this.ib_retrieve = true;
			
			// 목록 초기화 및 화면 리드로우 중지
			this.dw_list.SetRedrawOff();
			this.dw_list.Reset();
			
			// 데이타베이스 커넥션 오픈
			if (this.oleDbConnection1.State == 0) this.oleDbConnection1.Open();
			
			// 목록 조회
			ls_sql = " select ";
			ls_sql += "		m_no, m_date, m_writer, m_location, m_title, m_persons, m_subject, m_decisions, m_late, m_opinions ";
			ls_sql += "	from ";
			ls_sql += "		meetingReportTable ";
			ls_sql += " where ";
			// A prefix LIKE match on the yyyyMMdd text selects one month, or a whole year when the
			// prefix has only four digits.
			ls_sql += "		m_date like @m_date ";
			ls_sql += " order by m_date asc, m_title asc";
			
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			// The trailing "%" is the Jet OLE DB wildcard that turns the prefix into "starts
			// with".
			this.oleDbCommand1.Parameters.Add("@m_date", ls_date + "%");
			try 
			{
				System.Data.OleDb.OleDbDataReader oleDbDataReader = this.oleDbCommand1.ExecuteReader();

				while (oleDbDataReader.Read())
				{
					// InsertRow(0) appends after the last row, so rows keep the query's order
					// until sortList runs.
					ll_row = this.dw_list.InsertRow(0);
					
					// m_no arrives as Int32 and is stored as a double; writer, persons and
					// opinions (columns 2, 5 and 9) are not copied into the list.
					this.dw_list.SetItemDouble		(ll_row, "m_no", (double)oleDbDataReader.GetInt32(0));
					this.dw_list.SetItemString		(ll_row, "m_date", (string)oleDbDataReader.GetString(1));
					this.dw_list.SetItemString		(ll_row, "m_location", (string)oleDbDataReader.GetString(3));
					// Line breaks are flattened so each report stays on one grid line: "\n"
					// becomes a space and "\r" is removed, so "a\r\nb" shows as "a b".
					this.dw_list.SetItemString		(ll_row, "m_title", oleDbDataReader.GetString(4).Replace("\n", " ").Replace("\r", ""));
					this.dw_list.SetItemString		(ll_row, "m_subject", oleDbDataReader.GetString(6).Replace("\n", " ").Replace("\r", ""));
					this.dw_list.SetItemString		(ll_row, "m_decisions", oleDbDataReader.GetString(7).Replace("\n", " ").Replace("\r", ""));
					this.dw_list.SetItemString		(ll_row, "m_late", oleDbDataReader.GetString(8).Replace("\n", " ").Replace("\r", ""));
					
					this.dw_list.SelectRow(ll_row, false);
				}
				
				oleDbDataReader.Close(); 
			}
			catch (System.Exception em)
			{
				System.Windows.Forms.MessageBox.Show(em.Message);
			}
			
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			// Applies the user's chosen sort column and direction over the query's ORDER BY.
			this.sortList();

			// Cleared before row 1 is selected so that readDetail below is allowed to run.
			this.ib_retrieve = false;
			
			// 목록의 첫번째 자료 행번호 SELECT가 FALSE 이면 TRUE로 변경 및 상세 읽기
			if(this.dw_list.RowCount > 0)
			{
				// Removes the highlight from whatever row was current, then makes row 1 current
				// and highlighted before its report is loaded.
				this.dw_list.SelectRow(this.dw_list.CurrentRow, false);
				this.dw_list.SetRow(1);
				this.dw_list.SelectRow(1, true);
				
				this.readDetail();
			}
			
			// 화면 리드로우 시작
			this.dw_list.SetRedrawOn();
			// With redraw back on, Invalidate and Refresh repaint the list at once.
			this.dw_list.Invalidate(false);
			this.dw_list.Refresh();
		}

		// 상세 조회
		private void readDetail()
		{
			// Skipped while readData is rebuilding the list; readData calls it itself once the
			// list is complete.
			if(this.ib_retrieve) return;
			
			int		ll_row			= 0;
			string	ls_sql			= "";

			// 상세 초기화 및 화면 리드로우 중지
			this.dw_detail.SetRedrawOff();
			// The detail is cleared and refilled from the rows that match the list's current m_no.
			this.dw_detail.Reset();

			// 데이타베이스 커넥션 오픈
			if (this.oleDbConnection1.State == 0) this.oleDbConnection1.Open();

			ls_sql = " select ";
			ls_sql += "		m_no, m_date, m_writer, m_location, m_title, m_persons, m_subject, m_decisions, m_late, m_opinions ";
			ls_sql += "	from ";
			ls_sql += "		meetingReportTable ";
			ls_sql += " where ";
			ls_sql += "		m_no = @m_no";

			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			// The key comes from the list's current row, since the detail does not hold m_no.
			this.oleDbCommand1.Parameters.Add("@m_no", (double)this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "m_no"));
			try 
			{
				System.Data.OleDb.OleDbDataReader oleDbDataReader = this.oleDbCommand1.ExecuteReader();
				
				while (oleDbDataReader.Read())
				{
					ll_row = this.dw_detail.InsertRow(0);

					this.dw_detail.SetItemString		(ll_row, "m_date", (string)oleDbDataReader.GetString(1));
					this.dw_detail.SetItemString		(ll_row, "m_writer", (string)oleDbDataReader.GetString(2));
					this.dw_detail.SetItemString		(ll_row, "m_location", (string)oleDbDataReader.GetString(3));
					this.dw_detail.SetItemString		(ll_row, "m_title", (string)oleDbDataReader.GetString(4));
					this.dw_detail.SetItemString		(ll_row, "m_persons", (string)oleDbDataReader.GetString(5));
					this.dw_detail.SetItemString		(ll_row, "m_subject", (string)oleDbDataReader.GetString(6));
					this.dw_detail.SetItemString		(ll_row, "m_decisions", (string)oleDbDataReader.GetString(7));
					this.dw_detail.SetItemString		(ll_row, "m_late", (string)oleDbDataReader.GetString(8));
					this.dw_detail.SetItemString		(ll_row, "m_opinions", (string)oleDbDataReader.GetString(9));
				}
				
				oleDbDataReader.Close(); 
			}
			catch (System.Exception em)
			{
				System.Windows.Forms.MessageBox.Show(em.Message);
			}
			
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
			
			// 화면 리드로우 시작
			this.dw_detail.SetRedrawOn();
			this.dw_detail.Invalidate(false);
			this.dw_detail.Refresh();
		}

		#region 이벤트 처리
		// dw_list row 변경 이벤트처리
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			// Ignored during a rebuild; otherwise the highlight moves from the old row, after a
			// range check because CurrentRowNumber can be 0 or beyond RowCount, to the new row.
			if(this.ib_retrieve) return;
			
			// SELECT됐던 행의 SELECT 여부 FALSE 로 전환
			if(e.CurrentRowNumber < this.dw_list.RowCount + 1 && e.CurrentRowNumber > 0 && this.dw_list.RowCount > 0) this.dw_list.SelectRow(e.CurrentRowNumber, false);

			// SELECT 안돼있던 행의 SELECT 여부 TRUE로 전환
			if(e.NewRowNumber > 0 && this.dw_list.RowCount > 0) this.dw_list.SelectRow(e.NewRowNumber, true);
		}

		// dw_list row 변경 이벤트처리
		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{
			// After the list's current row changes, that row's report is loaded into the detail.
			if(!this.ib_retrieve) readDetail();
		}

		// dw_list itemchanged 이벤트처리
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			// 변경 없음 상태이면 정정 상태로 전환
			if(this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status") == "N") this.dw_list.SetItemString(this.dw_list.CurrentRow, "row_status", "U");
		}

		// row 변경 이벤트처리
		private void dw_detail_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(this.ib_detailRetrieve) return;
		}
		#endregion

		private void FormBankManager_Load(object sender, System.EventArgs e)
		{
			// Year index is Year minus 2000, which lands within the 2000–2050 list; month index
			// equals Month because index 0 is the whole-year entry.
			this.ib_load = true;
			comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2000;
			comboBoxMonth.SelectedIndex = System.DateTime.Now.Month;
			this.ib_load = false;

			// 리트리브
			this.readData();

			// 목록 포커스 설정
			this.dw_list.Focus();
		}

		private void buttonDetailSave_Click(object sender, System.EventArgs e)
		{
			
		}

		private void labelExcelDetail_Click(object sender, System.EventArgs e)
		{
			this.dw_detail.Modify("datawindow.print.preview = 'yes'");
		}

		// Excel저장
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			int		i					= 0;
			string	ls_path				= "";
			
			// 사용자가 파일 저장을 취소했을 때
			if(this.saveFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
			
			// 엑셀 저장위치
			ls_path = this.saveFileDialog1.FileName;

			// 자료복사
			this.dw_excel.Reset();
			// Copies rows 1 to RowCount in the list's current sorted order, using the same six
			// columns the list shows.
			for(i = 1;i < this.dw_list.RowCount + 1;i++)
			{
				this.dw_excel.InsertRow(i);
				
				this.dw_excel.SetItemString(i, "m_date", this.dw_list.GetItemString(i, "m_date"));
				this.dw_excel.SetItemString(i, "m_location", this.dw_list.GetItemString(i, "m_location"));
				this.dw_excel.SetItemString(i, "m_title", this.dw_list.GetItemString(i, "m_title"));
				this.dw_excel.SetItemString(i, "m_subject", this.dw_list.GetItemString(i, "m_subject"));
				this.dw_excel.SetItemString(i, "m_decisions", this.dw_list.GetItemString(i, "m_decisions"));
				this.dw_excel.SetItemString(i, "m_late", this.dw_list.GetItemString(i, "m_late"));
			}
			
			// The caption row is inserted at position 1 after the copy, which pushes the data down
			// so the sheet starts with column titles.
			this.dw_excel.InsertRow(1);
			this.dw_excel.SetItemString(1, "m_date", "회의일자");
			this.dw_excel.SetItemString(1, "m_location", "장소");
			this.dw_excel.SetItemString(1, "m_title", "제목");
			this.dw_excel.SetItemString(1, "m_subject", "안건");
			this.dw_excel.SetItemString(1, "m_decisions", "결정 사항");
			this.dw_excel.SetItemString(1, "m_late", "미결 사항");
	
			// 엑셀파일 메시지박스를 보이지 않게 하고 바로 엑셀파일 저장됨
			try
			{
				this.dw_excel.SaveAs(ls_path, Sybase.DataWindow.FileSaveAsType.Excel8, false, Sybase.DataWindow.FileSaveAsEncoding.Utf8);
			}
			catch(System.Exception)
			{
				// Any failure while saving is reported as the target file already being open.
				System.Windows.Forms.MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
		}

		private void labelPrintDetail_Click(object sender, System.EventArgs e)
		{
			// Commits any pending edit so the printout matches what is on screen.
			this.dw_detail.AcceptText();
			
			try
			{
				this.dw_detail.PrintDialog();
			}
			catch(System.Exception em)
			{
				string ls_message = em.Message;
				System.Windows.Forms.MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 상태를 확인해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}		
		}

		//목록 프린트
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// Zoom is page width over report width as a percentage: 640 / 893 × 100 ≈ 71.67, which
			// Convert.ToInt32 rounds to 72.
			double	ld_prtPageWidth			= 640;
			double	ld_reportWidth			= 893;
			double	ld_percent				= 100;
			double	ld_printSize			= 0;

			// ShareData lets dw_print show dw_list's rows in the print layout without copying
			// them.
			this.dw_list.ShareData(this.dw_print);
			
			// 프린트 출력 배율 설정
			ld_printSize = (ld_prtPageWidth / ld_reportWidth * ld_percent);
			this.dw_print.Modify("datawindow.zoom = '" + System.Convert.ToInt32(ld_printSize).ToString() + "'");
			
			// The title uses the year text and, unless the whole-year entry is chosen, the month
			// text as well.
			if(comboBoxMonth.SelectedIndex == 0) this.dw_print.Modify("t_title.text = '" + comboBoxYear.SelectedItem.ToString() + "   회 의 일 지    목 록'");
			else this.dw_print.Modify("t_title.text = '" + comboBoxYear.SelectedItem.ToString() + " " + comboBoxMonth.SelectedItem.ToString() + "   회 의 일 지    목 록'");
			
			this.dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
			
			// 프린트 창이 뜨고 프린트합니다.
			try
			{
				this.dw_print.PrintDialog(true);
			}
			catch(System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}		
		}

		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load) return;
			
			readData();
		}

		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load) return;
			
			readData();
		}

		private void comboBoxWorkType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load) return;
			
			readData();
		}

		/// <summary>
		/// Wired to comboBoxYear; the ib_load check skips the query while Load sets the first
		/// selection.
		/// </summary>
		private void comboBoxDate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load) return;
			
			readData();
		}

		/// <summary>
		/// The first edit changes status "N" to "U" so Save accepts the record; a row marked "I"
		/// stays "I".
		/// </summary>
		private void dw_detail_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			// 변경 없음 상태이면 정정 상태로 전환
			if(this.dw_detail.GetItemString(1, "row_status") == "N") this.dw_detail.SetItemString(1, "row_status", "U");
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			// Header text objects are named after their column plus "_tt1" or "_tt2"; for example
			// "m_title_tt1" sorts by m_title.
			string ls_colName = this.dw_list.ObjectUnderMouse.Gob.Name;

			if(ls_colName.EndsWith("_tt1") || ls_colName.EndsWith("_tt2"))
			{
				// Direction flips on every header double-click, whichever column it is, so the
				// first one after start sorts descending.
				if(is_sortType == "d") is_sortType = "a";
				else is_sortType = "d";
				
				is_sort = ls_colName.Replace("_tt1", "").Replace("_tt2", "");
				
				this.sortList();
			}
		}
		
		private void sortList()
		{
			// An empty list is not sorted.
			if(this.dw_list.RowCount > 0)
			{
				this.dw_list.SetSort(is_sort + " " + is_sortType);
				this.dw_list.Sort();
			}
		}

		/// <summary>
		/// Shared key handler for dw_list, dw_detail and comboBoxYear: Ctrl+Insert adds,
		/// Ctrl+Delete deletes, F2 saves, F7 exports to Excel and F8 prints the detail; the
		/// handlers it calls ignore their null EventArgs.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Insert)
            {
				if(e.Control) buttonAdd_Click(sender, null);
			}
			else if(e.KeyCode == Keys.Delete)
            {
				if(e.Control) buttonDelete_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F2)
            {
				buttonSave_Click(sender, null);
			}
            else if(e.KeyCode == Keys.F7)
            {
				labelExcel_Click(sender, null);
			}
            else if(e.KeyCode == Keys.F8)
            {
				labelPrintDetail_Click(sender, null);
			}
		}

		/// <summary>
		/// Each time the form is activated, keyboard focus returns to the list so the shortcut keys
		/// work.
		/// </summary>
		private void FormMeetingReport_Activated(object sender, System.EventArgs e)
		{
			this.dw_list.Focus();
		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load) return;
			
			readData();
		}
		
		// 이벤트 처리
		private void dw_detail_MouseEnter(object sender, System.EventArgs e)
		{
		}
        private void dw_detail_MouseDown(object sender, MouseEventArgs e)
        {
			// Mouse tracking happens only while the static ib_checkDwByMouse flag on
			// millionaireMain is set.
			if(millionaireMain.ib_checkDwByMouse == false) return;

			// 마우스 클릭위치 저장 (이걸 체크하지 않으면 키보드 F9키 작동시 강제로 돌아다님)
			ip_nowMousePosition = e.Location;
		}

        private void dw_detail_MouseMove(object sender, MouseEventArgs e)
        {
			if(millionaireMain.ib_checkDwByMouse == false) return;
			// A move event at the stored point, such as the one that can follow a click, sends
			// nothing.
			if(ip_nowMousePosition == e.Location) return;

			// 마우스 이동위치 저장
			ip_nowMousePosition = e.Location;

			// SendKeys sends an F9 keystroke to the active window each time the pointer actually
			// moves over the detail.
			SendKeys.Send("{F9}");
        }
	}
}
