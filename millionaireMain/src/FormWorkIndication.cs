/*
 * Loads work orders from the workIndication table of a Jet database into a filtered, sortable list
 * and shows the focused order in a one-row editor below it. Load and every filter change call
 * readData, which rebuilds and sorts the list and then calls readDetail for row 1. Row focus
 * changes call readDetail for the newly focused row. Save, delete and new-order actions work on
 * the editor's single row, and its row_status value picks between insert, update or refusal. Two
 * flags, ib_load and ib_retrieve, stop event handlers from reloading while values are being set in
 * code. The list can also be exported to an Excel file or printed through two DataWindows that are
 * never placed on the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace millionaireMain
{
	/// <summary>
	/// Work-order screen: a list filtered by date column, date range and status at the top, and an
	/// editor for one order below it. Every edit, delete and status change applies to the list's
	/// current row.
	/// </summary>
	public class FormWorkIndication : System.Windows.Forms.Form
	{

		#region DataWindowControl Declaration
		/// <summary>
		/// The filtered list. The workid in its current row is the key that readDetail, the update
		/// and the delete all use, so that row must match what the editor shows.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Rebuilt on each export with one heading row followed by one row per list row.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_excel;
		/// <summary>
		/// Shares dw_list's rows while printing and adds its own zoom and heading texts.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		#endregion

		/// <summary>
		/// One connection for every query in this form. Each method opens it if it is closed and
		/// closes it when done.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Each query method replaces this with a new command and disposes it after use.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		#region my Declaration
		/// <summary>
		/// Checked by readDetail, dw_list_RowFocusChanging and dw_list_RowFocusChanged.
		/// </summary>
		private bool ib_retrieve = false;
		/// <summary>
		/// Read only in dw_detail_RowFocusChanging.
		/// </summary>
		private bool ib_detailRetrieve = false;
		#endregion

		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;

		private Sybase.DataWindow.DataWindowControl dw_detail;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		/// <summary>
		/// Starts true, so the filter handlers do nothing until FormBankManager_Load has set the
		/// starting filter values.
		/// </summary>
		private bool ib_load = true;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.ComboBox comboBoxDate;
		/// <summary>
		/// Column name passed to SetSort. A header double-click replaces it.
		/// </summary>
		private string is_sort = "worktitle";
		/// <summary>
		/// Sort direction, "a" or "d". Each header double-click flips it.
		/// </summary>
		private string is_sortType = "a";
		private System.Windows.Forms.Label labelPrintDetail;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxWorkType;
		private System.Windows.Forms.ComboBox comboBoxDetailType;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		/// <summary>
		/// Designer container. Dispose releases it when it is not null.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// 현재커서 위치 기억
		private System.Drawing.Point ip_nowMousePosition = Control.MousePosition;

		/// <summary>
		/// InitializeComponent must run first because it creates the connection and the two visible
		/// DataWindows that the lines below configure.
		/// </summary>
		public FormWorkIndication()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// The startup folder. It holds the .pbl library in all cases and holds the database
			// file when the default-folder setting is chosen.
			string szCurr = System.Windows.Forms.Application.StartupPath;

			// "기본 폴더" selects the startup folder, otherwise is_dbFolder is used. Either way, the
			// file opened is conduct.dtz.
			if( millionaireMain.is_dbFolder == "기본 폴더" )
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+szCurr+"\\conduct.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\conduct.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			#region DataWindow Setting
			// LibraryList points at the startup folder, replacing the path set in
			// InitializeComponent.
			dw_list.LibraryList = szCurr + "\\Millionaire.pbl";
			dw_list.DataWindowObject = "dw_work_indication_list";

			dw_detail.LibraryList = szCurr + "\\Millionaire.pbl";
			dw_detail.DataWindowObject = "dw_work_indication";

			// dw_print and dw_excel are created here and never added to Controls. They serve only
			// printing and export.
			dw_print = new Sybase.DataWindow.DataWindowControl();
			dw_print.LibraryList = szCurr + "\\Millionaire.pbl";
			dw_print.DataWindowObject = "dw_work_indication_list_print";

			dw_excel = new Sybase.DataWindow.DataWindowControl();
			dw_excel.LibraryList = szCurr + "\\Millionaire.pbl";
			dw_excel.DataWindowObject = "dw_work_indication_list_excel";

			// Redraw is switched on for all four DataWindows. readData and readDetail turn it off
			// and on again around each rebuild.
			dw_list.SetRedrawOn();
			dw_detail.SetRedrawOn();
			dw_excel.SetRedrawOn();
			dw_print.SetRedrawOn();
			#endregion
		}

		/// <summary>
		/// Only the designer container is released here, before the base form disposes itself.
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
		/// Designer layout: the controls are added fill-first, so the Top-docked panels stack as
		/// panel2 (filters and list buttons), panel1 (list) and panel3 (editor toolbar), and panel4
		/// with the editor fills the rest. Changing the Add order changes this stacking. The
		/// LibraryList values set here are overwritten by the constructor. All filter controls and
		/// both DataWindows send key presses to dw_list_DataWindowKeyDown.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWorkIndication));
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.dw_detail = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.panel2 = new System.Windows.Forms.Panel();
			this.comboBoxDate = new System.Windows.Forms.ComboBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelExcel = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.comboBoxWorkType = new System.Windows.Forms.ComboBox();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.comboBoxDetailType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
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
			this.dw_list.DataWindowObject = "dw_work_indication_list";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "C:\\Project\\Millionaire\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(966, 153);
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
			this.dw_detail.DataWindowObject = "dw_work_indication";
			this.dw_detail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_detail.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_detail.Icon")));
			this.dw_detail.LibraryList = "C:\\Project\\Millionaire\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_detail.Location = new System.Drawing.Point(0, 0);
			this.dw_detail.Name = "dw_detail";
			this.dw_detail.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_detail.Size = new System.Drawing.Size(966, 441);
			this.dw_detail.TabIndex = 28;
			this.dw_detail.Text = "dataWindowControl1";
			this.dw_detail.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_detail_ItemChanged);
			this.dw_detail.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_detail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_detail_MouseDown);
            this.dw_detail.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_detail_RowFocusChanging);
			this.dw_detail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_detail_MouseMove);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.comboBoxDate);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.labelAdd);
			this.panel2.Controls.Add(this.dateTimePickerTo);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.dateTimePickerFrom);
			this.panel2.Controls.Add(this.comboBoxWorkType);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(966, 36);
			this.panel2.TabIndex = 134;
			// 
			// comboBoxDate
			// 
			this.comboBoxDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDate.Items.AddRange(new object[] {
            "지시 일자",
            "작업 시작일",
            "작업 완료일"});
			this.comboBoxDate.Location = new System.Drawing.Point(11, 8);
			this.comboBoxDate.Name = "comboBoxDate";
			this.comboBoxDate.Size = new System.Drawing.Size(95, 20);
			this.comboBoxDate.TabIndex = 137;
			this.comboBoxDate.SelectedIndexChanged += new System.EventHandler(this.comboBoxDate_SelectedIndexChanged);
			this.comboBoxDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(639, 8);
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
			this.labelExcel.Location = new System.Drawing.Point(561, 8);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 135;
			this.labelExcel.Text = "엑셀 저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// labelAdd
			// 
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(873, 8);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "새로 작성";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Location = new System.Drawing.Point(286, 8);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(160, 21);
			this.dateTimePickerTo.TabIndex = 139;
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			this.dateTimePickerTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(269, 13);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(16, 13);
			this.label4.TabIndex = 133;
			this.label4.Text = "~";
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Location = new System.Drawing.Point(107, 8);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(160, 21);
			this.dateTimePickerFrom.TabIndex = 138;
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
			this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// comboBoxWorkType
			// 
			this.comboBoxWorkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWorkType.Items.AddRange(new object[] {
            "모든 작업",
            "작업 지시전",
            "작업 진행중",
            "작업 취소",
            "작업 미완료",
            "작업 완료"});
			this.comboBoxWorkType.Location = new System.Drawing.Point(450, 8);
			this.comboBoxWorkType.Name = "comboBoxWorkType";
			this.comboBoxWorkType.Size = new System.Drawing.Size(96, 20);
			this.comboBoxWorkType.TabIndex = 140;
			this.comboBoxWorkType.SelectedIndexChanged += new System.EventHandler(this.comboBoxWorkType_SelectedIndexChanged);
			this.comboBoxWorkType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(880, 8);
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
			this.labelDelete.Location = new System.Drawing.Point(800, 8);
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
			this.panel1.Size = new System.Drawing.Size(966, 153);
			this.panel1.TabIndex = 135;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.DarkGray;
			this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
			this.panel3.Controls.Add(this.comboBoxDetailType);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.labelPrintDetail);
			this.panel3.Controls.Add(this.labelSave);
			this.panel3.Controls.Add(this.labelDelete);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 189);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(966, 36);
			this.panel3.TabIndex = 136;
			// 
			// comboBoxDetailType
			// 
			this.comboBoxDetailType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDetailType.Items.AddRange(new object[] {
            "작업 지시전",
            "작업 진행중",
            "작업 취소",
            "작업 미완료",
            "작업 완료"});
			this.comboBoxDetailType.Location = new System.Drawing.Point(176, 8);
			this.comboBoxDetailType.Name = "comboBoxDetailType";
			this.comboBoxDetailType.Size = new System.Drawing.Size(96, 20);
			this.comboBoxDetailType.TabIndex = 141;
			this.comboBoxDetailType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDetailType_SelectedIndexChanged);
			this.comboBoxDetailType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(192, 23);
			this.label1.TabIndex = 137;
			this.label1.Text = "선택된 작업 지시서 현재 상태";
			// 
			// labelPrintDetail
			// 
			this.labelPrintDetail.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrintDetail.Image = ((System.Drawing.Image)(resources.GetObject("labelPrintDetail.Image")));
			this.labelPrintDetail.Location = new System.Drawing.Point(639, 8);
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
			this.panel4.Size = new System.Drawing.Size(966, 441);
			this.panel4.TabIndex = 137;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편장부_작업지시서";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormWorkIndication
			// 
			this.ClientSize = new System.Drawing.Size(966, 666);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormWorkIndication";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "작업 지시서";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormBankManager_Load);
			this.Activated += new System.EventHandler(this.FormWorkIndication_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Starts a new order in the editor only. Nothing reaches the database until save, and the
		/// list and its current row are left as they are.
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// Today as yyyyMMdd, e.g. 2024-03-05 gives "20240305". This is the same format that
			// save checks and the filters compare.
			string szToday = DateTime.Now.Year.ToString();

			// A month below 10 gets a leading zero, so March becomes "03" and the date keeps its
			// fixed eight-character width.
			if( System.DateTime.Now.Month < 10 )
				szToday	+= ( "0" + System.DateTime.Now.Month.ToString() );
			else
				szToday	+= ( System.DateTime.Now.Month.ToString() );

			// The day is padded the same way, so the 5th becomes "05".
			if( System.DateTime.Now.Day < 10 )
				szToday	+= ( "0" + System.DateTime.Now.Day.ToString() );
			else
				szToday	+= ( System.DateTime.Now.Day.ToString() );

			// The editor is reset before the insert so it always holds exactly one row. Save and
			// delete read only row 1.
			dw_detail.Reset();
			// On the empty editor this creates row 1.
			dw_detail.InsertRow(1);
			// The combo is set before row_status, so "I" is the final mark whatever the combo's
			// change handler does.
			comboBoxDetailType.SelectedIndex = 1;
			dw_detail.SetItemString( 1, "row_status", "I" );
			dw_detail.SetItemString( 1, "date1", szToday );
			dw_detail.SetItemString( 1, "date2", szToday );
			dw_detail.SetItemString( 1, "date3", szToday );
			MessageBox.Show(
				"화면상의 작업 지시서에 내용을 입력후 [저장] 버튼을 클릭하시면 작업 지시서가 새로 등록됩니다.",
				"obsatec 간편장부",
				MessageBoxButtons.OK,
				MessageBoxIcon.Exclamation );
		}

		/// <summary>
		/// Three outcomes are possible: nothing to delete, an unsaved new order discarded in
		/// memory, or the stored order deleted from the table and the list requeried.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			// The editor can be empty, for example after the filters matched no rows.
			if( dw_detail.RowCount == 0 )
			{
				MessageBox.Show(
					"삭제할 자료가 없습니다.",
					"obsatec 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
				return;
			}
			
			// The dialog offers only Yes and No, so any answer other than No goes on to delete.
			if( MessageBox.Show(
				"정말로 삭제하시겠습니까 ?",
				"obsatec 간편장부",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question )
				== DialogResult.No )
			{
				return;
			}

			// A new, unsaved order exists only in dw_detail, so it is just dropped. The detail is
			// then reloaded from the list's current row, if that row lies in 1..RowCount.
			if( dw_detail.GetItemString( 1, "row_status" ) == "I" )
			{
				// Removes the editor's only row. The database is not touched.
				dw_detail.DeleteRow(1);
				if( dw_list.CurrentRow > 0 && dw_list.CurrentRow < dw_list.RowCount+1 )
				{
					dw_list.SetRow( dw_list.CurrentRow );
					dw_list.SelectRow( dw_list.CurrentRow, true );
					// Refills the editor with the list row that was shown before the new order was
					// started.
					readDetail();
				}

				MessageBox.Show(
					"작성중인 작업 지시서를 삭제하였습니다.",
					"obsatec 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
			    return;
			}
			
			string szSql = "";

			// Each database action opens the connection if it is closed and closes it again at the
			// end. No connection stays open between actions.
			if(oleDbConnection1.State == ConnectionState.Closed)
			  oleDbConnection1.Open();

			szSql = " delete ";
			szSql += "		from workIndication ";
			szSql += " where ";
			szSql += "		workid = @workid";

			// A fresh command replaces the one left in the field by an earlier query.
			oleDbCommand1 = new OleDbCommand(szSql, oleDbConnection1);
			// The workid comes from the list's current row because readDetail never puts workid
			// into dw_detail. The detail must be showing that same list row.
			oleDbCommand1.Parameters.Add("@workid", dw_list.GetItemDouble( dw_list.CurrentRow, "workid" ) );
			oleDbCommand1.ExecuteNonQuery();
			
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// The editor is cleared first. readData then refills the list with the current
			// filters, and the editor gets row 1 again only if any rows remain.
			dw_detail.Reset();
			readData();


			MessageBox.Show(
				"선택된 작업 지시서를 삭제하였습니다.",
				"obsatec 간편장부",
				MessageBoxButtons.OK,
				MessageBoxIcon.Exclamation );

		}

		/// <summary>
		/// Validates the instruction date, inserts or updates the single editor row, and then
		/// requeries the list.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			string szSql = "";

			// AcceptText commits text still being typed in the current cell. This puts both the
			// value and any row_status change from dw_detail_ItemChanged in place before they are
			// read below.
			dw_detail.AcceptText();

			if( dw_detail.RowCount == 0 )
			{
				MessageBox.Show(
					"작성된 작업지시서가 없습니다.\r\n\r\n[새로 작성] 버튼을 클릭하여 작업 지시서를 작성해주십시오.",
					"obsatec 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
				return;

			}

			// "N" means loaded and unchanged. Edits and status changes turn it into "U", and "I"
			// marks a new order. Anything other than "I" takes the update branch.
			if( dw_detail.GetItemString( 1, "row_status" ) == "N" )
			{

				MessageBox.Show(
					"작업 지시서에 정정된 내용이 없습니다.",
					"obsatec 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
				return;
			}

			// 날짜 규격 확인
			string szDate1 = dw_detail.GetItemString(1, "date1");
		
			// date1 must be 8 characters after trimming. For "20200520", the month is taken from
			// index 4 ("05") and the day from index 6 ("20"). The month is then bounded to 12 and
			// the day to 31.
			if( szDate1.Trim().Length != 8 )
			{
				MessageBox.Show(
					"지시 일자는 꼭 입력해야합니다.\r\n\r\n입력예) 2020/05/20",
					"obsatec 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
				return;
			}

			// 공백 입력
			if( szDate1.ToString().IndexOf(" ")>0 )
			{
				MessageBox.Show(
					"지시 일자 입력이 올바르지 않습니다.\r\n\r\n공백을 제거해주십시오.\r\n\r\n입력예) 2020/05/20",
					"obsatec 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
				return;
			}
			
			// Both two-character slices must parse before the range checks run, so the
			// Convert.ToInt32 calls below cannot throw. int.TryParse accepts a sign, so "2020-120"
			// passes here with month "-1" and is then stopped by the month-below-zero check. Only
			// date1 is checked. date2 and date3 are saved as typed.
			int nDatePart;
			if( !int.TryParse( szDate1.Substring( 4, 2 ), out nDatePart ) || !int.TryParse( szDate1.Substring( 6, 2 ), out nDatePart ) )
			{
				MessageBox.Show(
					"지시 일자 입력이 올바르지 않습니다.\r\n\r\n입력예) 2020/05/20",
					"obsatec 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
				return;
			}

			// 월 0 보다  작음 
			if( Convert.ToInt32(szDate1.ToString().Substring( 4, 2 ) ) < 0 )
			{
				MessageBox.Show(
					"지시 일자 입력이 올바르지 않습니다.\r\n\r\n월이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20",
					"obsatec 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
				return;
			}

			// 월 12 보다  큼
			if( Convert.ToInt32(szDate1.ToString().Substring( 4, 2 ) ) > 12 )
			{
				MessageBox.Show(
					"지시 일자 입력이 올바르지 않습니다.\r\n\r\n월이 12 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20",
					"obsatec 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
				return;
			}

			// 일 0 보다  작음 
			if( Convert.ToInt32(szDate1.ToString().Substring( 6, 2 ) ) < 0 )
			{
				MessageBox.Show(
					"지시 일자 입력이 올바르지 않습니다.\r\n\r\n일이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20",
					"obsatec 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
				return;
			}

			// 일 31 보다  큼
			if( Convert.ToInt32(szDate1.ToString().Substring( 6, 2 ) ) > 31 )
			{
				MessageBox.Show(
					"지시 일자 입력이 올바르지 않습니다.\r\n\r\n일이 31 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20",
					"obsatec 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
				return;
			}
			

			if(oleDbConnection1.State == ConnectionState.Closed)
				oleDbConnection1.Open();

			// "I" inserts a new record. Any other value, normally "U", updates the record whose
			// workid is in the list's current row.
			if( dw_detail.GetItemString( 1, "row_status" ) == "I" )
			{
				szSql = " insert into workIndication ";
				szSql += "		(date1, date2, date3, worktitle, workindicator, worker, workcontent, workdetail,workmemo, workstatus) ";
				szSql += "	values ";
				// OleDb binds these parameters by position, not by name, so the Parameters.Add
				// calls below must follow the placeholder order in this SQL.
				szSql += "		(@date1, @date2, @date3, @worktitle, @workindicator, @worker, @workcontent, @workdetail,@workmemo, @workstatus) ";

				oleDbCommand1 = new OleDbCommand(szSql, oleDbConnection1);

				// A blank or whitespace-only field is written as a single space.
				if( dw_detail.GetItemString( 1, "date1" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@date1", " " );
				else
					oleDbCommand1.Parameters.Add("@date1",  dw_detail.GetItemString( 1, "date1" ) );
						
				if( dw_detail.GetItemString( 1, "date2" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@date2", " " );
				else
					oleDbCommand1.Parameters.Add("@date2",  dw_detail.GetItemString( 1, "date2" ) );

				if( dw_detail.GetItemString( 1, "date3" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@date3", " " );
				else
					oleDbCommand1.Parameters.Add("@date3",  dw_detail.GetItemString( 1, "date3" ) );

				if( dw_detail.GetItemString( 1, "worktitle" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@worktitle", " " );
				else
					oleDbCommand1.Parameters.Add("@worktitle",  dw_detail.GetItemString( 1, "worktitle" ) );

				// The editor column is named indicator, while the table column is workindicator.
				if( dw_detail.GetItemString( 1, "indicator" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@workindicator", " " );
				else
					oleDbCommand1.Parameters.Add("@workindicator",  dw_detail.GetItemString( 1, "indicator" ) );

				if( dw_detail.GetItemString( 1, "worker" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@worker", " " );
				else
					oleDbCommand1.Parameters.Add("@worker",  dw_detail.GetItemString( 1, "worker" ) );

				if( dw_detail.GetItemString( 1, "workcontent" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@workcontent", " " );
				else
					oleDbCommand1.Parameters.Add("@workcontent",  dw_detail.GetItemString( 1, "workcontent" ) );

				if( dw_detail.GetItemString( 1, "workdetail" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@workdetail", " " );
				else
					oleDbCommand1.Parameters.Add("@workdetail",  dw_detail.GetItemString( 1, "workdetail" ) );

				if( dw_detail.GetItemString( 1, "workmemo" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@workmemo", " " );
				else
					oleDbCommand1.Parameters.Add("@workmemo",  dw_detail.GetItemString( 1, "workmemo" ) );

				// comboBoxDetailType has no "all" entry, so its index 0..4 is stored as-is. These
				// are the same codes that readData filters on and the export maps to labels.
				oleDbCommand1.Parameters.Add("@workstatus",comboBoxDetailType.SelectedIndex.ToString());

				// If the insert fails, the provider's message is shown and the editor keeps its
				// contents, so the user can correct them and save again. The list is not reloaded.
				try
				{
					oleDbCommand1.ExecuteNonQuery();
				}
				catch( Exception ex )
				{
					string szErrorMsg = ex.Message;
					MessageBox.Show( szErrorMsg, "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					return;
				}
					
				oleDbCommand1.Dispose();
			}
			else
			{
				szSql = " update ";
				szSql += "		workIndication ";
				szSql += "	set ";
				szSql += "		date1 = @date1, ";
				szSql += "		date2 = @date2, ";
				szSql += "		date3 = @date3, ";
				szSql += "		worktitle = @worktitle, ";
				// This placeholder is named @indicator while the insert uses @workindicator.
				// Because binding is positional, only the order of the Parameters.Add calls
				// matters.
				szSql += "		workindicator = @indicator, ";
				szSql += "		worker = @worker, ";
				szSql += "		workcontent = @workcontent, ";
				szSql += "		workdetail = @workdetail, ";
				szSql += "		workmemo = @workmemo,  ";
				szSql += "		workstatus = @workstatus ";
				szSql += "	where ";
				szSql += "		workid = @workid ";

				oleDbCommand1 = new OleDbCommand(szSql, oleDbConnection1);

				// Same blank-to-space rule as the insert branch.
				if( dw_detail.GetItemString( 1, "date1" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@date1", " " );
				else
					oleDbCommand1.Parameters.Add("@date1",  dw_detail.GetItemString( 1, "date1" ) );

				if( dw_detail.GetItemString( 1, "date2" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@date2", " " );
				else
					oleDbCommand1.Parameters.Add("@date2",  dw_detail.GetItemString( 1, "date2" ) );

				if( dw_detail.GetItemString( 1, "date3" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@date3", " " );
				else
					oleDbCommand1.Parameters.Add("@date3",  dw_detail.GetItemString( 1, "date3" ) );

				if( dw_detail.GetItemString( 1, "worktitle" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@worktitle", " " );
				else
					oleDbCommand1.Parameters.Add("@worktitle",  dw_detail.GetItemString( 1, "worktitle" ) );

				if( dw_detail.GetItemString( 1, "indicator" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@indicator", " " );
				else
					oleDbCommand1.Parameters.Add("@indicator",  dw_detail.GetItemString( 1, "indicator" ) );

				if( dw_detail.GetItemString( 1, "worker" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@worker", " " );
				else
					oleDbCommand1.Parameters.Add("@worker",  dw_detail.GetItemString( 1, "worker" ) );

				if( dw_detail.GetItemString( 1, "workcontent" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@workcontent", " " );
				else
					oleDbCommand1.Parameters.Add("@workcontent",  dw_detail.GetItemString( 1, "workcontent" ) );

				if( dw_detail.GetItemString( 1, "workdetail" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@workdetail", " " );
				else
					oleDbCommand1.Parameters.Add("@workdetail",  dw_detail.GetItemString( 1, "workdetail" ) );

				if( dw_detail.GetItemString( 1, "workmemo" ).Trim() == "" )
					oleDbCommand1.Parameters.Add("@workmemo", " " );
				else
					oleDbCommand1.Parameters.Add("@workmemo",  dw_detail.GetItemString( 1, "workmemo" ) );

					// Status codes come from the editor combo, exactly as in the insert branch.
					oleDbCommand1.Parameters.Add("@workstatus",comboBoxDetailType.SelectedIndex.ToString());
					// @workid is added last to match its place in the where clause. It is read
					// from the list's current row because dw_detail holds no workid.
					oleDbCommand1.Parameters.Add("@workid",  dw_list.GetItemDouble( dw_list.CurrentRow, "workid" ) );

				// Failure handling is the same as the insert: show the message, close the
				// connection and leave the editor unchanged.
				try
				{
					oleDbCommand1.ExecuteNonQuery();
				}
				catch( Exception ex )
				{
					string szErrorMsg = ex.Message;
					MessageBox.Show( szErrorMsg, "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					return;
				}
					
				oleDbCommand1.Dispose();

			}
				
			// Reached only after the chosen branch succeeds. The error paths close the connection
			// themselves.
			oleDbConnection1.Close();

			MessageBox.Show(
				"저장하였습니다.",
				"obsatec 간편장부",
				MessageBoxButtons.OK,
				MessageBoxIcon.Exclamation );

			// Requeries with the current filters and then shows row 1 in the current sort order. A
			// newly inserted order appears in the list only if its date falls in the range and its
			// status matches the filter, and the editor then shows row 1 rather than necessarily
			// the saved order.
			readData();
				
		}

		/// <summary>
		/// Rebuilds dw_list from the database using the date column, the date range and the status
		/// filter. It then sorts the list, focuses row 1 and loads that row's detail.
		/// </summary>
		private void readData()
		{
			string szSql = "";
			int nRow = 0;
			string szFromDate="";
			string szToDate="";

			// Both bounds are built as zero-padded yyyyMMdd, e.g. 5 March 2024 gives "20240305".
			// At a fixed width, the text BETWEEN comparison follows date order.
			szFromDate = dateTimePickerFrom.Value.Year.ToString();
			if( dateTimePickerFrom.Value.Month < 10 )
				szFromDate += ( "0" + dateTimePickerFrom.Value.Month.ToString() ); 
			else
				szFromDate += ( dateTimePickerFrom.Value.Month.ToString() );

			if( dateTimePickerFrom.Value.Day < 10 )
				szFromDate += ( "0" + dateTimePickerFrom.Value.Day.ToString() ); 
			else
				szFromDate += ( dateTimePickerFrom.Value.Day.ToString() );

			// The upper bound is built the same way. BETWEEN includes both ends, so a To date
			// earlier than the From date returns no rows.
			szToDate  = dateTimePickerTo.Value.Year.ToString();
			if( dateTimePickerTo.Value.Month < 10 )
				szToDate += ("0" + dateTimePickerTo.Value.Month.ToString()); 
			else
				szToDate += (dateTimePickerTo.Value.Month.ToString()); 

			if( dateTimePickerTo.Value.Day < 10 )
				szToDate += ("0" + dateTimePickerTo.Value.Day.ToString() );
			else
				szToDate += (dateTimePickerTo.Value.Day.ToString() );

			// ib_retrieve stays true until the list is filled and sorted. While it is set, focus
			// events fired by Reset, InsertRow or Sort do not call readDetail against a
			// half-filled list.
			ib_retrieve = true;
			
			// Redraw stays off while rows are added one by one and is switched back on at the end
			// of the method.
			dw_list.SetRedrawOff();

			// Reset drops all rows and their highlight before the new rows are added.
			dw_list.Reset();
			
			if(oleDbConnection1.State == ConnectionState.Closed)
				oleDbConnection1.Open();

			szSql = " select ";
			szSql += "		workid, date1, date2, date3, worktitle, workindicator, worker, workcontent, workdetail,workmemo, workstatus ";
			szSql += "	from ";
			szSql += "		workIndication ";
			szSql += " where ";
			// The index picks the date column: 0 filters on date1, 1 on date2, 2 on date3.
			if( comboBoxDate.SelectedIndex == 0 )
				szSql += "		(date1 between @fromDate and @toDate)";
			else if( comboBoxDate.SelectedIndex == 1 )
				szSql += "		(date2 between @fromDate and @toDate)";
			else if( comboBoxDate.SelectedIndex == 2 )
				szSql += "		(date3 between @fromDate and @toDate)";

			// This condition and the parameter added below must stay in step, or the placeholder
			// count will not match the parameters.
			if( comboBoxWorkType.SelectedIndex != 0 )
			{
				szSql += "		and workstatus = @workstatus";
			}

			szSql += " order by date1 asc ";
			
			oleDbCommand1 = new OleDbCommand(szSql, oleDbConnection1);
			// Parameters are added as fromDate, toDate, then workstatus, matching the order of
			// their placeholders in the SQL.
			oleDbCommand1.Parameters.Add("@fromDate", szFromDate);
			oleDbCommand1.Parameters.Add("@toDate", szToDate);

			if( comboBoxWorkType.SelectedIndex != 0 )
			{
				// comboBoxWorkType has "all" at index 0, so its index minus one is the stored
				// status. For example, the last item at index 5 gives status 4.
				int nWorkStatus = comboBoxWorkType.SelectedIndex-1;
				oleDbCommand1.Parameters.Add("@workstatus", nWorkStatus);
			}

			OleDbDataReader reader;

			try
			{
				// If reading fails partway, the message is shown and the rows already inserted
				// stay. The method still sorts and shows them.
				reader = oleDbCommand1.ExecuteReader();
					
				while (reader.Read())
				{
					// InsertRow(0) appends after the last row. The new row starts unhighlighted.
					nRow = dw_list.InsertRow(0);
					// workid and workstatus are read with GetInt32, so those table columns must
					// hold integers. They are stored through SetItemDouble.
					dw_list.SetItemDouble( nRow, "workid", reader.GetInt32(0) );
					dw_list.SetItemString( nRow, "date1", reader.GetString(1) );
					dw_list.SetItemString( nRow, "date2", reader.GetString(2) );
					dw_list.SetItemString( nRow, "date3", reader.GetString(3) );
					dw_list.SetItemString( nRow, "worktitle", reader.GetString(4) );
					// Only the columns the list displays are copied. Reader columns 5, 7 and 8 are
					// skipped here, and readDetail loads them.
					dw_list.SetItemString( nRow, "worker", reader.GetString(6) );
					dw_list.SetItemString( nRow, "workmemo", reader.GetString(9) );
					dw_list.SetItemDouble( nRow, "workstatus", reader.GetInt32(10) );
					dw_list.SelectRow( nRow, false );
				}
				reader.Close();
			}
			catch ( Exception e ) 
			{
				System.Windows.Forms.MessageBox.Show( e.Message );					
			}

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// Sorting again makes the display follow is_sort rather than the query's date1 order.
			sortList();

			// Cleared before row 1 is selected below, so readDetail is not blocked by the guard.
			ib_retrieve = false;

			// After the sort, row 1 is the first row in display order. The old highlight is
			// cleared, then row 1 is focused, highlighted and its detail loaded.
			if( dw_list.RowCount > 0 )
			{
			   dw_list.SelectRow( dw_list.CurrentRow, false );
			   dw_list.SetRow( 1 );
			   dw_list.SelectRow( 1, true );
			   readDetail();
			}
			   
			// Redraw is switched back on and a repaint is forced, so the rebuilt list appears in
			// one step.
			dw_list.SetRedrawOn();
			dw_list.Invalidate(false);
			dw_list.Refresh();

		}

		/// <summary>
		/// Requeries the order whose workid is in dw_list's current row. It fills the editor fields
		/// and sets the status combo to the order's status code.
		/// </summary>
		private void readDetail()
		{

			// Returns without touching dw_detail while readData is filling the list.
			if( ib_retrieve == true )
				return;

			int nRow = 0;
			string szSql = "";

			dw_detail.SetRedrawOff();

			// Reset leaves the editor holding only the rows this query returns.
			dw_detail.Reset();

			if(oleDbConnection1.State == ConnectionState.Closed)
				oleDbConnection1.Open();

			szSql = " select ";
			szSql += "		workid, date1, date2, date3, worktitle, workindicator, worker, workcontent, workdetail,workmemo, workstatus ";
			szSql += "	from ";
			szSql += "		workIndication ";
			szSql += " where ";
			szSql += "		workid = @workid";

			oleDbCommand1 = new OleDbCommand(szSql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@workid", dw_list.GetItemDouble( dw_list.CurrentRow, "workid" ) );

			OleDbDataReader reader;

			try
			{
				reader = oleDbCommand1.ExecuteReader();
					
				while (reader.Read())
				{
					// InsertRow(0) appends, so the first matching record lands in row 1, the only
					// row that save and delete read.
					nRow = dw_detail.InsertRow(0);

					dw_detail.SetItemString( nRow, "date1", reader.GetString(1) );
					dw_detail.SetItemString( nRow, "date2", reader.GetString(2) );
					dw_detail.SetItemString( nRow, "date3", reader.GetString(3) );
					dw_detail.SetItemString( nRow, "worktitle", reader.GetString(4) );
					dw_detail.SetItemString( nRow, "indicator", reader.GetString(5) );
					dw_detail.SetItemString( nRow, "worker", reader.GetString(6) );
					dw_detail.SetItemString( nRow, "workcontent", reader.GetString(7) );
					dw_detail.SetItemString( nRow, "workdetail", reader.GetString(8) );
					dw_detail.SetItemString( nRow, "workmemo", reader.GetString(9) );
					// The stored code 0..4 selects the combo entry at that index, which fires
					// comboBoxDetailType_SelectedIndexChanged only when the index actually
					// changes. A code outside that range throws, and the catch below reports it.
					comboBoxDetailType.SelectedIndex = reader.GetInt32(10);
				}
				reader.Close();
			}
			catch ( Exception e ) 
			{
				System.Windows.Forms.MessageBox.Show( e.Message );					
			}

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			dw_detail.SetRedrawOn();
			dw_detail.Invalidate(false);
			dw_detail.Refresh();

		}

		/// <summary>
		/// Moves the highlight from the old row to the new one. It does nothing while readData is
		/// rebuilding the list.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if( ib_retrieve == true )
				return;
			
			// The old row number is range-checked before its highlight is cleared, so the
			// highlight follows the focus.
			if( e.CurrentRowNumber < dw_list.RowCount+1 && e.CurrentRowNumber > 0 && dw_list.RowCount > 0 )
				dw_list.SelectRow( e.CurrentRowNumber, false );

			// A new row number of 0 selects nothing.
			if( e.NewRowNumber > 0 && dw_list.RowCount > 0 )
				dw_list.SelectRow( e.NewRowNumber, true );
		}

		/// <summary>
		/// Runs after focus has moved, so dw_list.CurrentRow already points at the new row when
		/// readDetail reads its workid.
		/// </summary>
		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{
			if( ib_retrieve == false )
			{
				readDetail();
			}
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			// A row marked "N" becomes "U" on its first edit. "I" and "U" are kept.
			if( dw_list.GetItemString( dw_list.CurrentRow, "row_status" ) == "N" )
				dw_list.SetItemString( dw_list.CurrentRow, "row_status", "U" );
		}

		private void dw_detail_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            if (ib_detailRetrieve == true)
                return;
        }

		/// <summary>
		/// Sets the starting filters and performs the single initial load.
		/// </summary>
		private void FormBankManager_Load(object sender, System.EventArgs e)
		{
			// ib_load stops the filter change handlers from reloading while the start values are
			// set, so the list loads once at the end. The start date is one month before now.
			ib_load = true;
			// The To picker keeps its default value, the current date when it was created, so the
			// first list covers roughly the past month.
			dateTimePickerFrom.Value = System.DateTime.Now.AddMonths(-1);
			comboBoxDate.SelectedIndex = 0;
			comboBoxWorkType.SelectedIndex = 0;
			ib_load = false;
			// Activated later moves focus to dw_list.
			comboBoxDate.Focus();

			// This runs once, after ib_load has been cleared, so readData is called here and not
			// by the filter handlers.
			readData();
		}

		private void buttonDetailSave_Click(object sender, System.EventArgs e)
		{
		
		}

		private void labelExcelDetail_Click(object sender, System.EventArgs e)
		{
			dw_detail.Modify("datawindow.print.preview = 'yes'");
		}

		/// <summary>
		/// Asks for a file name and copies the list into dw_excel, with a heading row, status
		/// labels in place of codes and the list's current sort order. It then saves the result in
		/// Excel format.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			string szFileName = "";

            // Cancelling the dialog ends the export with nothing written.
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;

			szFileName = saveFileDialog1.FileName;

			// Reset so that no rows from an earlier export remain.
			dw_excel.Reset();

			// Rows are copied in the list's current sort order. Status codes 0..4 become labels,
			// and any other code leaves the status cell unset.
			for( int i=1; i < dw_list.RowCount + 1; i++ )
			{
				// Row i of the export mirrors row i of the list before the heading row is added.
				dw_excel.InsertRow( i );
				dw_excel.SetItemString( i, "worktitle", dw_list.GetItemString( i, "worktitle" ) );
				dw_excel.SetItemString( i, "date1", dw_list.GetItemString( i, "date1" ) );
				dw_excel.SetItemString( i, "date2", dw_list.GetItemString( i, "date2" ) );
				dw_excel.SetItemString( i, "date3", dw_list.GetItemString( i, "date3" ) );
				dw_excel.SetItemString( i, "worker", dw_list.GetItemString( i, "worker" ) );
				dw_excel.SetItemString( i, "workmemo", dw_list.GetItemString( i, "workmemo" ) );
				// The exact comparison with whole numbers works because these values were stored
				// from integers read with GetInt32.
				if( dw_list.GetItemDouble( i, "workstatus" ) == 0 )
					dw_excel.SetItemString( i, "workstatus", "작업 지시전" );
				else if( dw_list.GetItemDouble( i, "workstatus" ) == 1 )
					dw_excel.SetItemString( i, "workstatus", "작업 진행중" );
				else if( dw_list.GetItemDouble( i, "workstatus" ) == 2 )
					dw_excel.SetItemString( i, "workstatus", "작업 취소" );
				else if( dw_list.GetItemDouble( i, "workstatus" ) == 3 )
					dw_excel.SetItemString( i, "workstatus", "작업 미완료" );
				else if( dw_list.GetItemDouble( i, "workstatus" ) == 4 )
					dw_excel.SetItemString( i, "workstatus", "작업 완료" );
			}

			// The heading row is inserted at row 1 after the data, pushing every data row down
			// one. The sheet therefore starts with the column titles.
			dw_excel.InsertRow( 1 );
			dw_excel.SetItemString( 1, "worktitle", "작업명" );
			dw_excel.SetItemString( 1, "date1", "지시일자" );
			dw_excel.SetItemString( 1, "date2", "작업시작일" );
			dw_excel.SetItemString( 1, "date3", "작업완료일" );
			dw_excel.SetItemString( 1, "worker", "담당자" );
			dw_excel.SetItemString( 1, "workmemo", "비고" );
			dw_excel.SetItemString( 1, "workstatus", "현재상태" );

			try
			{
				// Any SaveAs failure is reported to the user as the file being already open.
				dw_excel.SaveAs( szFileName, Sybase.DataWindow.FileSaveAsType.Excel, false, Sybase.DataWindow.FileSaveAsEncoding.Default );
			}
			catch( Exception )
			{
				System.Windows.Forms.MessageBox.Show(
					"저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.",
					"obsatec 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
			}

		}

		/// <summary>
		/// Commits any pending edit and then prints the editor through the DataWindow print dialog.
		/// </summary>
		private void labelPrintDetail_Click(object sender, System.EventArgs e)
		{
			dw_detail.AcceptText();

			// Any exception is reported as a printer connection problem, and the exception text is
			// not shown.
			try { dw_detail.PrintDialog( ); }
			catch( Exception ex ) {

				string szMsg = ex.Message;

				System.Windows.Forms.MessageBox.Show(
					"프린터 연결에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 상태를 확인해주십시오.",
					"obsatec 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
			}
		}

		/// <summary>
		/// Prints the list as it is currently filtered and sorted, using the print layout with a
		/// date-range heading and the name held in millionaireMain.is_name.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// ShareData makes dw_print show dw_list's rows in their current order.
			dw_list.ShareData( dw_print );
			double dWidth = 640;
			double dWarea = 893;
			double dWzoom = 100;
			// 640 / 893 * 100 = 71.67, which Convert.ToInt32 rounds to a zoom of 72.
			double dZoomResult = dWidth / dWarea * dWzoom;
			
			// The zoom goes into the Modify expression as a whole percent.
			dw_print.Modify("datawindow.zoom = '"+Convert.ToInt32(dZoomResult).ToString()+"'");   
			// The first 13 characters of each long date form the range heading.
			dw_print.Modify("t_date.text = '일 자 : " + dateTimePickerFrom.Value.ToLongDateString().Substring( 0, 13 ) + " ~ " +  dateTimePickerTo.Value.ToLongDateString().Substring( 0, 13 ) +"'");
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

			try {
				dw_print.PrintDialog( true );
			}
			catch( Exception ex )
			{
				string szMsg = ex.Message;
				System.Windows.Forms.MessageBox.Show(
					"프린트에 문제가 있습니다.",
					"obsatec 간편장부",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
			}

		}

		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			// Once loading has finished, every filter change reloads the list.
			if( ib_load == true )
				return;

			readData();
		}

		/// <summary>
		/// Same guard and reload as the From picker.
		/// </summary>
		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			if( ib_load == true )
				return;

			readData();
		}

		/// <summary>
		/// A status filter change reloads the list once loading has finished.
		/// </summary>
		private void comboBoxWorkType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( ib_load == true )
				return;

			readData();
		}

		/// <summary>
		/// Switching the date column reloads the list once loading has finished.
		/// </summary>
		private void comboBoxDate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( ib_load == true )
				return;

			readData();
		}

		/// <summary>
		/// The editor has only one row, so any edit marks row 1.
		/// </summary>
		private void dw_detail_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if( dw_detail.GetItemString( 1, "row_status" ) == "N" )
				dw_detail.SetItemString( 1, "row_status", "U" );
		}

		/// <summary>
		/// A status change counts as an edit. The RowCount check matters because the combo can
		/// change while the editor is empty. buttonAdd_Click sets the combo before marking its row
		/// "I", so the final mark of a new row is "I".
		/// </summary>
		private void comboBoxDetailType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( dw_detail.RowCount > 0 && dw_detail.GetItemString( 1, "row_status" ) == "N" )
				dw_detail.SetItemString( 1, "row_status", "U" );
		}

		/// <summary>
		/// Double-clicking a column header sorts the list by that column. A double-click anywhere
		/// else does nothing.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			// The name of the DataWindow object under the mouse decides whether this was a header.
			string szObjectName = this.dw_list.ObjectUnderMouse.Gob.Name;

			// Header objects are named after their column plus "_tt1" or "_tt2", so stripping the
			// suffix gives the column name for SetSort. The direction flips on every header
			// double-click, even on a different column. The first one sorts descending because
			// is_sortType starts as "a".
			if( szObjectName.EndsWith( "_tt1" ) || szObjectName.EndsWith( "_tt2" ) )
			{
				if( is_sortType == "d" )
					is_sortType = "a";
				else
					is_sortType = "d";

				// For example, "worktitle_tt1" becomes "worktitle".
				is_sort = szObjectName.Replace( "_tt1", "" ).Replace( "_tt2", "" );

				sortList();
			}
		}

		/// <summary>
		/// Applies is_sort and is_sortType. It is called after each load and after each header
		/// double-click.
		/// </summary>
		private void sortList()
		{
			if( dw_list.RowCount > 0 )
			{
				// The sort spec is the column, a space, then "a" or "d", e.g. "worktitle d".
				// Nothing happens on an empty list.
				dw_list.SetSort( this.is_sort + " " + this.is_sortType );
				dw_list.Sort();
			}
		}

		/// <summary>
		/// One key handler serves both DataWindows and the filter controls: Ctrl+Insert creates,
		/// Ctrl+Delete deletes, F2 saves, F7 exports and F8 prints the detail. The handlers called
		/// here are passed a null e and do not read it.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			if( e.KeyCode == Keys.Insert )
			{
				if( e.Control == true )
				{
					buttonAdd_Click( sender, null );
					return;
				}
			}
			if( e.KeyCode == Keys.Delete )
			{
				if( e.Control == true )
				{
					buttonDelete_Click( sender, null );
					return;
				}
			}
			
			// F2, F7 and F8 need no modifier. A plain Insert or Delete falls through to the
			// control's own handling.
			if( e.KeyCode == Keys.F2 )
			{
				buttonSave_Click( sender, null );
				return;
			}
			if( e.KeyCode == Keys.F7 )
			{
				labelExcel_Click( sender, null );
				return;
			}
			if( e.KeyCode == Keys.F8 )
			{
				labelPrintDetail_Click( sender, null );
				return;
			}
		}

		/// <summary>
		/// Each time the form becomes active, focus returns to the list, so its key handler
		/// receives the shortcuts.
		/// </summary>
		private void FormWorkIndication_Activated(object sender, System.EventArgs e)
		{
			dw_list.Focus();
		}

		/// <summary>
		/// Does nothing unless the global flag millionaireMain.ib_checkDwByMouse is set.
		/// </summary>
		private void dw_detail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( millionaireMain.ib_checkDwByMouse == false )
				return;

			// The press position is recorded so a move event at the same point sends no F9.
			ip_nowMousePosition = e.Location;
		}

		private void dw_detail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( millionaireMain.ib_checkDwByMouse == false )
				return;

			// Move events repeating the last position are skipped. F9 is sent once per real move,
			// and only while the global flag is set.
			if( this.ip_nowMousePosition == e.Location )
				return;
			else
				this.ip_nowMousePosition = e.Location;

			// SendKeys sends F9 to whichever control has focus. F9 is not among the keys that
			// dw_list_DataWindowKeyDown handles.
			System.Windows.Forms.SendKeys.Send("{F9}");
		}



	}
}
