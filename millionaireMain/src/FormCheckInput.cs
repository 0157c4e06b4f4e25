/*
 * Shows purchase tax invoices (taxAccountGetTable rows with ta_status '계') in a Sybase DataWindow
 * grid, filtered by an inclusive buy_date range and a LIKE search on one column picked in the
 * combo box. Each row carries a row_status value: 'I' for rows added in the grid, 'U' once a row
 * reading 'N' is edited, and any value other than 'N' counts as unsaved. Saving writes to the
 * invoice database on oleDbConnection1 and, when the setup flags allow, mirrors rows into noteData
 * on oleDbConnection2, then reloads the grid. Each activation reloads the setup flags, the client
 * dropdown and, if nothing is unsaved, the list. Excel export and printing copy the grid into
 * hidden DataWindows and refuse to run while unsaved rows exist.
 */
namespace millionaireMain
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data.OleDb;
	using Sybase.DataWindow;
	
	/// <summary>
	/// Maximized list form; all database work uses short-lived connections that each method opens
	/// only if closed and closes before it returns.
	/// </summary>
	public class FormCheckInput : System.Windows.Forms.Form
	{
		/// <summary>
		/// Visible grid. Rows are numbered from 1, so every loop runs i from 1 to RowCount.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Connection to taxAccount.dtz, which holds taxAccountGetTable; its connection string is
		/// set in the constructor.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Reused for statements on both connections; each method assigns a new OleDbCommand and
		/// disposes it after the statement runs.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// While true, the date pickers' ValueChanged handlers skip readData, so setting the
		/// default dates in the constructor does not query the database.
		/// </summary>
		private bool ib_load = true;
		/// <summary>
		/// True while readData refills the grid, so RowFocusChanging leaves the selection highlight
		/// alone during the reload.
		/// </summary>
		private bool ib_retrieve;

		// 더블클릭시 정렬
		private string is_sort = "ta_number", is_sortType = "a";
		private bool ib_detailRetrieve;
		/// <summary>
		/// Created in the constructor and never added to the form; serves only as the Excel export
		/// target.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_excel;
		/// <summary>
		/// Off-screen print report; it shares dw_list's rows through ShareData just before
		/// printing.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		/// <summary>
		/// Filled from setupTable in loadSetUp. The max(ta_no) lookup in saveData runs when
		/// ib_taxNote or this flag is set.
		/// </summary>
		private bool ib_taxStock;
		/// <summary>
		/// Together with ib_autoNote, it gates the noteData insert and update in saveData.
		/// </summary>
		private bool ib_taxNote;
		/// <summary>
		/// Also decides whether buttonDelete_Click looks for linked noteData rows to delete.
		/// </summary>
		private bool ib_autoNote;
		private bool ib_autoPayNotOut;
		/// <summary>
		/// These three are read from setupTable: is_code and is_noteMemo go into new noteData rows
		/// as codeid and notememo, and is_project "Y" turns on the p_no lookup. Each starts as a
		/// single space.
		/// </summary>
		private string is_code = " ";
		private string is_noteMemo = " ";
		private string is_project = " ";		
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.ComboBox comboBoxSearch;

		/// <summary>
		/// Last mouse point seen over the grid; MouseMove compares against it so a repeated event
		/// at the same point does nothing.
		/// </summary>
		private System.Drawing.Point ip_nowMousePosition = Control.MousePosition;
		/// <summary>
		/// Connection to Millionaire.dtz, which holds setupTable, clientTable and noteData.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Sets both connection strings, binds the three DataWindows to their objects in
		/// millionaire.pbl, and presets the search column and date range without querying. The
		/// first list load happens on activation.
		/// </summary>
		public FormCheckInput()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The application folder; it is used for the library file always, and for the
			// databases only when the default-folder setting is chosen.
			string folder =System.Windows.Forms.Application.StartupPath;
			// is_dbFolder holds either the default-folder marker or a folder path, and both
			// databases are opened from the same choice.
			if(millionaireMain.is_dbFolder == "기본 폴더") {
				oleDbConnection1.ConnectionString="Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + folder + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";	
			}
			else {
				oleDbConnection1.ConnectionString="Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			if(millionaireMain.is_dbFolder == "기본 폴더") {
				oleDbConnection2.ConnectionString="Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + folder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";	
			}
			else {
				oleDbConnection2.ConnectionString="Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			// The library path is set again at run time so the grid loads from the application
			// folder.
			dw_list.LibraryList = folder + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_check_input_list";

			// The print and export DataWindows are built in code because the designer only creates
			// dw_list.
			dw_print = new Sybase.DataWindow.DataWindowControl();
			dw_print.LibraryList = folder + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_check_input_print";	

			dw_excel = new Sybase.DataWindow.DataWindowControl();
			dw_excel.LibraryList = folder + "\\millionaire.pbl";
			dw_excel.DataWindowObject = "dw_check_input_excel";

			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();
			// Both guards are raised so the picker and combo changes below neither reload nor move
			// the highlight.
			ib_retrieve = true;
			ib_load = true;
			// Index 1 is the second combo item, so the default search filters on the as_stock
			// column.
			comboBoxSearch.SelectedIndex = 1;
			// The default range runs from the first of the current month to today; on 15 March it
			// covers 1 to 15 March.
			dateTimePickerFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			dateTimePickerTo.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			// The guards drop only after the pickers are set, so later user changes do trigger
			// readData.
			ib_load = false;
			ib_retrieve = false;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCheckInput));
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelSearch = new System.Windows.Forms.Label();
			this.comboBoxSearch = new System.Windows.Forms.ComboBox();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.labelExcel = new System.Windows.Forms.Label();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_check_input_list";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 36);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(1002, 630);
			this.dw_list.TabIndex = 24;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.labelAdd);
			this.panel2.Controls.Add(this.labelSearch);
			this.panel2.Controls.Add(this.comboBoxSearch);
			this.panel2.Controls.Add(this.dateTimePickerTo);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.dateTimePickerFrom);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelDelete);
			this.panel2.Controls.Add(this.textBoxSearch);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1002, 36);
			this.panel2.TabIndex = 134;
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(908, 8);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 144;
			this.labelSave.Text = "저   장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// labelAdd
			// 
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(754, 8);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 143;
			this.labelAdd.Text = "등     록";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelSearch
			// 
			this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
			this.labelSearch.Location = new System.Drawing.Point(397, 8);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(76, 20);
			this.labelSearch.TabIndex = 142;
			this.labelSearch.Text = "검     색";
			this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
			// 
			// comboBoxSearch
			// 
			this.comboBoxSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSearch.Items.AddRange(new object[] {
															"수신방법",
															"품목",
															"거래처",
															"비고"});
			this.comboBoxSearch.Location = new System.Drawing.Point(216, 8);
			this.comboBoxSearch.Name = "comboBoxSearch";
			this.comboBoxSearch.Size = new System.Drawing.Size(83, 20);
			this.comboBoxSearch.TabIndex = 135;
			this.comboBoxSearch.SelectedIndexChanged += new System.EventHandler(this.comboBoxSearch_SelectedIndexChanged);
			this.comboBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.CustomFormat = "yyyy/MM/dd";
			this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerTo.Location = new System.Drawing.Point(109, 7);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(86, 21);
			this.dateTimePickerTo.TabIndex = 134;
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			this.dateTimePickerTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(94, 11);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(16, 13);
			this.label4.TabIndex = 133;
			this.label4.Text = "~";
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.CustomFormat = "yyyy/MM/dd";
			this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerFrom.Location = new System.Drawing.Point(9, 7);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(85, 21);
			this.dateTimePickerFrom.TabIndex = 132;
			this.dateTimePickerFrom.Value = new System.DateTime(2007, 11, 19, 0, 0, 0, 0);
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
			this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(586, 8);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 135;
			this.labelExcel.Text = "엑셀 저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcelDetail_Click);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(663, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 139;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click_1);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(831, 8);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Location = new System.Drawing.Point(300, 7);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(94, 21);
			this.textBoxSearch.TabIndex = 141;
			this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1002, 666);
			this.panel1.TabIndex = 135;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편장부_발행받은세금계산서목록";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormCheckInput
			// 
			this.ClientSize = new System.Drawing.Size(1002, 666);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormCheckInput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "매입 계산서";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.StyleChanged += new System.EventHandler(this.FormCheckInput_StyleChanged);
			this.Deactivate += new System.EventHandler(this.FormCheckInput_Deactivate);
			this.Load += new System.EventHandler(this.FormBankManager_Load);
			this.Activated += new System.EventHandler(this.FormCheckInput_Activated);
			this.Leave += new System.EventHandler(this.FormCheckInput_Leave);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormCheckInput_Closing);
			this.Resize += new System.EventHandler(this.FormCheckInput_Resize);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		//삭제버튼 클릭
		private void buttonDelete_Click(object sender, System.EventArgs e) {
			// 보고있는 내용이 없을 시
			if(dw_list.RowCount == 0) {
				// An empty grid ends the delete before any row is read.
				MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// 보호된 내용일 시
			if(dw_list.GetItemString(dw_list.CurrentRow, "protectNote") == "Y") {
				// A row with protectNote "Y" cannot be deleted; rows from readData carry this
				// column from the database.
				MessageBox.Show("마감 처리된 자료는 삭제할 수 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
	
			// 정말 삭제여부 확인
			DialogResult dsResult = MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			// Any answer other than No goes on to the delete.
			if(dsResult == DialogResult.No) {
				return;
			}

			// 신규건 추가 했다가 삭제시
			if(dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I") {
				// An 'I' row exists only in the grid, so removing it locally is enough and the
				// database is not touched.
				dw_list.DeleteRow(dw_list.CurrentRow);
				// Re-highlights the row that is current after the removal, unless the grid is now
				// empty.
				if(dw_list.CurrentRow > 0) {
					dw_list.SelectRow(dw_list.CurrentRow, true);
				}
				return;
			}
				
			string sql = "";

			// 부가세계산서
			if(oleDbConnection1.State == ConnectionState.Closed) {
				// Only opened when closed; the connection is closed again right after the delete.
				oleDbConnection1.Open();
			}
			
			sql = " delete ";
			sql = sql + "\t\tfrom taxAccountGetTable ";
			sql = sql + " where ";
			// ta_no is read from the grid as a double and written into the SQL text.
			sql = sql + "\t\tta_no = " + dw_list.GetItemDouble(dw_list.CurrentRow, "ta_no");
			
			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			// The invoice row is already gone at this point, so answering No to the linked-record
			// prompt below leaves any noteData rows in place.
			oleDbConnection1.Close();

			// 간편장부와 연동 여부 확인
			// 간편장부 연동시
			if(ib_autoNote == true) {
				// Counts noteData rows linked by ta_no that have cashNoteOnly 'N' and a nonzero
				// b_money + b_tax. A failing query or a null result counts as 0, and then no
				// prompt appears.
				double li_reVaule = 0;

				if(oleDbConnection2.State == ConnectionState.Closed) {
					oleDbConnection2.Open();
				}

				sql = " select ";
				sql = sql + "\t\tcount(*) ";
				sql = sql + "\tfrom ";
				sql = sql + "\t\tnoteData ";
				sql = sql + "\twhere ";
				sql = sql + "\t\tta_no = " + dw_list.GetItemDouble(dw_list.CurrentRow, "ta_no");
				sql = sql + "\t\tand cashNoteOnly = 'N' ";
				sql = sql + "\t\tand b_money + b_tax <> 0 ";

				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
				try {
					li_reVaule = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
				}
				catch(Exception) {
					li_reVaule = 0;
				}
				oleDbCommand1.Dispose();

				// 있을 시
				if(li_reVaule > 0) {
					// Only asked when at least one linked row was counted.
					DialogResult dr3 = MessageBox.Show("간편장부에 연동된 내용도 함께 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if(dr3 == DialogResult.Yes) {
						// This delete does not include the cashNoteOnly filter that the count
						// above uses, so it removes every linked row with a nonzero amount.
						sql = " delete ";
						sql = sql + "\t\tfrom noteData ";
						sql = sql + "\twhere ";
						sql = sql + "\t\tta_no = " + dw_list.GetItemDouble(dw_list.CurrentRow, "ta_no");
						sql = sql + "\t\tand b_money + b_tax <> 0 ";

						oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
						
						// 간편장부 다시 불러오기
						((millionaireMain) ParentForm).readCashManagerAgain();
					}
				}

				// Closed whether or not the user chose to delete the linked rows.
				oleDbConnection2.Close();
			}

			// 화면에서 지우기
			dw_list.DeleteRow(dw_list.CurrentRow);
			// As in the 'I' case, the highlight moves to whatever row is current after the
			// removal.
			if(dw_list.CurrentRow > 0) {
				dw_list.SelectRow(dw_list.CurrentRow, true);
			}
			MessageBox.Show("선택된 계산서를 삭제하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		// 리스트 불러오기
		private void readData() {
			// 날짜별 읽기
			string sql = "";				
			// Holds the number of the last row inserted; after the loop it equals the number of
			// rows read and picks the row that gets focus.
			int li_row = 0;
			// Builds yyyyMMdd with zero-padded month and day, e.g. 5 March 2024 gives "20240305".
			// Fixed width lets BETWEEN compare the text dates in order.
			string ls_start = dateTimePickerFrom.Value.Year.ToString() + ((dateTimePickerFrom.Value.Month < 10) ? "0" + dateTimePickerFrom.Value.Month.ToString() : dateTimePickerFrom.Value.Month.ToString()) + ((dateTimePickerFrom.Value.Day < 10) ? "0" + dateTimePickerFrom.Value.Day.ToString() : dateTimePickerFrom.Value.Day.ToString());
			string ls_end = dateTimePickerTo.Value.Year.ToString() + ((dateTimePickerTo.Value.Month < 10) ? "0" + dateTimePickerTo.Value.Month.ToString() : dateTimePickerTo.Value.Month.ToString()) + ((dateTimePickerTo.Value.Day < 10) ? "0" + dateTimePickerTo.Value.Day.ToString() : dateTimePickerTo.Value.Day.ToString());
			// Set before Reset so the row focus events raised while clearing and refilling are
			// ignored.
			ib_retrieve = true;

			dw_list.SetRedrawOff();
			dw_list.Reset();

			// Apostrophes are stripped from the search box, and the box text is updated to match.
			textBoxSearch.Text = textBoxSearch.Text.Replace("'", "");

			if(oleDbConnection1.State == ConnectionState.Closed) {
				oleDbConnection1.Open();
			}

			// 날짜별로 읽어옴
			sql = " select ";
			sql += "\t\tta_no, get_date, cp_name, memo0, buy_date, totalmoney, as_stock, gettype, protectNote ";
			sql += "\tfrom ";
			sql += "\t\ttaxAccountGetTable ";
			sql += "\twhere ";
			// 수신방법으로 검색
			if(comboBoxSearch.SelectedIndex == 0) {
				// Each branch adds one LIKE clause, and all of them use the single @search
				// parameter added below.
				sql += "\t\t\tgettype like @search ";
			}
			// 거래품목으로 검색
			else if(comboBoxSearch.SelectedIndex == 1) {
				sql += "\t\t\tas_stock like @search ";
			}
			// 거래처명으로 검색
			else if(comboBoxSearch.SelectedIndex == 2) {
				sql += "\t\t\tcp_name like @search ";
			}
			// 비고로 검색
			else if(comboBoxSearch.SelectedIndex == 3) {
				sql += "\t\t\tmemo0 like @search ";
			}
			// Only rows with this status appear in the list; saveData writes the same value on
			// insert, so new invoices show up after a reload.
			sql += "\t\t\tand ta_status = '계' ";
			// Both ends are inclusive and compared as yyyyMMdd text.
			sql += "\t\t\tand buy_date between '" + ls_start + "' and '" + ls_end + "' ";
		
			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
			// The parameter is added only for the four indexes that add a LIKE clause. The value
			// is wrapped in % so the search matches anywhere in the column, e.g. "볼트" becomes
			// "%볼트%".
			if(comboBoxSearch.SelectedIndex >= 0 && comboBoxSearch.SelectedIndex <= 3) {
				oleDbCommand1.Parameters.Add("@search", "%" + textBoxSearch.Text + "%");
			}
			// Reads columns by position, so the GetXxx indexes below must follow the select list
			// order.
			OleDbDataReader reader1 = oleDbCommand1.ExecuteReader();
			
			dw_list.SetRedrawOff();
			dw_list.Reset();

			while(reader1.Read()) {
				// InsertRow(0) appends, so grid order follows reader order before sorting.
				li_row = dw_list.InsertRow(0);

				// ta_number stores the read order and is the default sort key.
				dw_list.SetItemDouble(li_row, "ta_number", li_row);
				dw_list.SetItemDouble(li_row, "ta_no", reader1.GetInt32(0));
				dw_list.SetItemString(li_row, "get_date", reader1.GetString(1));
				dw_list.SetItemString(li_row, "cp_name", reader1.GetString(2));
				dw_list.SetItemString(li_row, "memo0", reader1.GetString(3));
				dw_list.SetItemString(li_row, "buy_date", reader1.GetString(4));
				// totalmoney is read as a 32-bit integer and stored as a double in the grid.
				dw_list.SetItemDouble(li_row, "totalmoney", reader1.GetInt32(5));
				dw_list.SetItemString(li_row, "as_stock", reader1.GetString(6));
				dw_list.SetItemString(li_row, "gettype", reader1.GetString(7));
				dw_list.SetItemString(li_row, "protectNote", reader1.GetString(8));
			}
			
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();


			// Cleared before SetRow below, so the resulting focus change runs RowFocusChanging and
			// moves the highlight normally.
			ib_retrieve = false;
			dw_list.SetRedrawOn();
			dw_list.Refresh();


			// 첫번째 줄 포커스 주기
			if(dw_list.RowCount > 0) {
				// 정렬
				this.sortList();

				// Falls back to row 1 if the saved row number is larger than the grid.
				if(li_row > dw_list.RowCount) {
					li_row = 1;
				}
				dw_list.SetRow(li_row);
				dw_list.SelectRow(li_row, true);
			}
		}
		
		/// <summary>
		/// Moves the blue selection from the old row to the new one. The old row number is
		/// range-checked because it can be past the end after a delete or reset.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e) {
			// 화면 다시 불러오기가 진행중일시 row 체인지 이벤트 무시
			if(ib_retrieve == true) return;

			// 이전 줄 색 원래대로
			if(e.CurrentRowNumber < dw_list.RowCount + 1 && e.CurrentRowNumber > 0 && dw_list.RowCount > 0) {
				dw_list.SelectRow(e.CurrentRowNumber, false);
			}
			// 새로운 줄 색 파란색으로
			if(e.NewRowNumber > 0 && dw_list.RowCount > 0) {
				dw_list.SelectRow(e.NewRowNumber, true);
			}
		
		}

		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e) {
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) {
			// Only rows reading 'N' become 'U'; 'I' rows stay 'I' so saveData inserts them rather
			// than updating them.
			if(dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N") {
				dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
			}
		}

		private void FormBankManager_Load(object sender, System.EventArgs e) {
		}

		private void buttonDetailSave_Click(object sender, System.EventArgs e) {	
		}

		/// <summary>
		/// Excel export, reached from the label and from F7. It needs every row to read 'N', then
		/// copies the grid into dw_excel and saves it as an Excel file.
		/// </summary>
		private void labelExcelDetail_Click(object sender, System.EventArgs e) {
			string saveFileName = "";
			int li_count = 0;

			// 미저장된 내용을 확인
			for(int i = 1; i < dw_list.RowCount + 1; i++) {
				// Any row not reading 'N' counts as unsaved and blocks the export.
				if(dw_list.GetItemString(i, "row_status") != "N") {
					li_count++;
				}
			}
			// 만약 미저장된 건이 있다면 저장후 다시 작업해야한다고 알림.
			if(li_count > 0) {
				MessageBox.Show("저장을 우선 해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// 저장창 열기, 취소시 중단
			if(saveFileDialog1.ShowDialog() == DialogResult.Cancel) {
				return;
			}

			// 저장할 파일명 획득
			saveFileName = saveFileDialog1.FileName;

			dw_excel.Reset();
			for(int j = 1; j < dw_list.RowCount + 1; j++) {
				dw_excel.InsertRow(j);
				dw_excel.SetItemString(j, "get_date", dw_list.GetItemString(j, "get_date"));
				dw_excel.SetItemString(j, "cp_name", dw_list.GetItemString(j, "cp_name"));
				dw_excel.SetItemString(j, "buy_date", dw_list.GetItemString(j, "buy_date"));
				dw_excel.SetItemString(j, "as_stock", dw_list.GetItemString(j, "as_stock"));
				dw_excel.SetItemString(j, "gettype", dw_list.GetItemString(j, "gettype"));
				// totalmoney is written as text because the export columns are all filled with
				// SetItemString.
				dw_excel.SetItemString(j, "totalmoney", dw_list.GetItemDouble(j, "totalmoney").ToString());
				dw_excel.SetItemString(j, "memo0", dw_list.GetItemString(j, "memo0"));
			}

			// The heading row is inserted at row 1 after the data is copied, pushing the data
			// down; three data rows end up as rows 2 to 4.
			dw_excel.InsertRow(1);
			dw_excel.SetItemString(1, "get_date", "수신일자");
			dw_excel.SetItemString(1, "cp_name", "거래처");
			dw_excel.SetItemString(1, "buy_date", "작성일자");
			dw_excel.SetItemString(1, "as_stock", "품목");
			dw_excel.SetItemString(1, "gettype", "수신방법");
			dw_excel.SetItemString(1, "totalmoney", "공급가액");
			dw_excel.SetItemString(1, "memo0", "비고");

			try{
				// Saved without the DataWindow's own headers (false), since row 1 already holds
				// the Korean headings; any exception is reported as the file being open.
				dw_excel.SaveAs(saveFileName, Sybase.DataWindow.FileSaveAsType.Excel, false, Sybase.DataWindow.FileSaveAsEncoding.Utf16LE);
			}
			catch(Exception) {
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void labelExcel_Click(object sender, System.EventArgs e) {
			
			
		}

		private void labelPrint_Click(object sender, System.EventArgs e) {
			// Reached only from F8. AcceptText commits an in-progress cell edit before the grid
			// itself is printed; the Print label uses labelPrint_Click_1 instead.
			dw_list.AcceptText();

			#region asdf
			try {
				dw_list.PrintDialog();
			}
			catch(Exception) {
				MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 상태를 확인해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			#endregion
		}

		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e) {
			// 프로그램이 불러오는 중일시 리턴
			if(ib_load == true) return;

			// Each date change re-runs the query unless the ib_load guard is set.
			this.readData();
		}

		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e) {
			// 프로그램이 불러오는 중일시 리턴
			if(ib_load == true) return;

			this.readData();
		}

		private void labelSearch_Click(object sender, System.EventArgs e) {
			// Runs the same query the date pickers and the Enter key trigger.
			readData();
		}

		private void loadSetUp() {
			// ib_load is raised so date events fired during the reload do not start a query.
			ib_load = true;

			string sql = "";

			if(oleDbConnection2.State == ConnectionState.Closed) {
				oleDbConnection2.Open();
			}

			sql = " select ";
			sql += "\t\tautoTaxNote, autoTaxStock, autoTaxNoteIn, taxCodeIn, ";
			sql += "\t\ttaxNoteMemoIn, taxProjectIn, taxAutoPayNotIn ";
			sql += " from ";
			sql += "\t\tsetupTable ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
			OleDbDataReader reader1 = oleDbCommand1.ExecuteReader();

			// Every setupTable row is read in turn, so with several rows the last one wins; with
			// no rows the fields keep their earlier values.
			while(reader1.Read()) {
				if(reader1.GetString(0) == "Y") {
					ib_taxNote = true;
				}
				else {
					ib_taxNote = false;
				}

				if(reader1.GetString(1) == "Y") {
					ib_taxStock = true;
				}
				else {
					ib_taxStock = false;
				}
				// 간편장부 연동
				if(reader1.GetString(2) == "Y") {
					ib_autoNote = true;
				}
				else {
					ib_autoNote = false;
				}
				is_code	= reader1.GetString(3);
				is_noteMemo = reader1.GetString(4);
				is_project = reader1.GetString(5);
				// The not-selected marker is turned into a single space before it is used as
				// notememo.
				if(is_noteMemo == "미선택") {
					is_noteMemo = " ";
				}
				// 자동 지급 처리 사용여부
				if(reader1.GetString(6) == "Y") {
					ib_autoPayNotOut = true;
				}
				else {
					ib_autoPayNotOut = false;
				}
			}

			reader1.Close();
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			ib_load = false;
		}

		private void FormCheckInput_Activated(object sender, System.EventArgs e) {
			// Runs on every activation. Settings and clients are reloaded, and the list is
			// reloaded only when no row has unsaved changes, because readData resets the grid.
			loadSetUp();
			// The client dropdown is refilled before the list so new rows can pick current client
			// names.
			loadClient();
			bool lb_unsaved = false;
			for(int i = 1; i < dw_list.RowCount + 1; i++) {
				if(dw_list.GetItemString(i, "row_status") != "N") {
					lb_unsaved = true;
					break;
				}
			}
			if(lb_unsaved == false) {
				readData();
			}
			// Focus goes to the grid whether or not the list was reloaded.
			dw_list.Focus();
		}

		private void loadClient() {
			// Child DataWindow behind the cp_name dropdown; it is cleared and filled with client
			// names on every activation.
			Sybase.DataWindow.DataWindowChild dwChild = dw_list.GetChild("cp_name");

			if(oleDbConnection2.State == ConnectionState.Closed) {
				oleDbConnection2.Open();
			}

			try {
				string sql = " select ";
				sql += "\t\tclientName ";
				sql += "\tfrom ";
				sql += "\t\tclientTable ";
				sql += " order by ";
				sql += "\t\tclientName asc";

				oleDbCommand2 = new OleDbCommand(sql, oleDbConnection2);
				OleDbDataReader reader2 = oleDbCommand2.ExecuteReader();

				dwChild.Reset();
				int li_row;
				while(reader2.Read()) {
					// Names that are empty after trimming are skipped, so blank clients never
					// appear in the dropdown.
					if(reader2.GetString(0).Trim() == "")
						continue;

					// Appending keeps the ascending order from the query.
					li_row = dwChild.InsertRow(0);

					dwChild.SetItemString(li_row, "notedata", reader2.GetString(0));
				}
				reader2.Close();
				oleDbCommand2.Dispose();
			}
			catch(Exception e) {
				// Any failure shows its message, and the connection is still closed afterwards.
				MessageBox.Show(e.Message);
			}
			oleDbConnection2.Close();

			// AcceptText and Refresh make the grid show the rebuilt dropdown.
			dw_list.AcceptText();
			dw_list.Refresh();
		}

		private void FormCheckInput_Leave(object sender, System.EventArgs e) {
		}

		private void FormCheckInput_Deactivate(object sender, System.EventArgs e) {
		}

		private void FormCheckInput_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
		}

		private void FormCheckInput_Resize(object sender, System.EventArgs e) {
			
		}

		private void FormCheckInput_StyleChanged(object sender, System.EventArgs e) {
		
		}

		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e) {
			// Switches the input method to Hangul each time a column gets focus.
			dw_list.ImeMode = ImeMode.Hangul;
		}

		/// <summary>
		/// Prints the report version of the list; it refuses while any row is unsaved, like the
		/// export.
		/// </summary>
		private void labelPrint_Click_1(object sender, System.EventArgs e) {
			int li_count = 0;
			for(int i = 1; i < dw_list.RowCount + 1; i++) {
				if(dw_list.GetItemString(i, "row_status") != "N") {
					li_count++;
				}
			}

			if(li_count > 0) {
				MessageBox.Show("저장을 우선 해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// ShareData makes dw_print show dw_list's rows in their current order, without
			// copying.
			dw_list.ShareData(dw_print);
			double totalWidth = 640;
			double reportWidth = 843;
			double zoomVaule = 100;
			// Scales the report width to the page width: 640 / 843 * 100 = 75.9, which
			// Convert.ToInt32 rounds to 76 percent.
			double reportZoomVaule = (totalWidth / reportWidth) * zoomVaule;
			dw_print.Modify("datawindow.zoom = '" + Convert.ToInt32(reportZoomVaule).ToString() + "'");

			// Takes the first 13 characters of each culture-formatted long date for the heading.
			dw_print.Modify("t_date.text = '일 자 : " + dateTimePickerFrom.Value.ToLongDateString().Substring(0, 13) + " ~ " + dateTimePickerTo.Value.ToLongDateString().Substring(0, 13) + "'");
			// The company name comes from the main form's static is_name.
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
			
			try {
				// Any print failure is reported with one general message.
				dw_print.PrintDialog(true);
			}
			catch(Exception) {
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void labelAdd_Click(object sender, System.EventArgs e) {
			// The new row is appended at the end, and its two dates default to today.
			int li_row = dw_list.InsertRow(0);
			// Year and month are joined without padding; a one-digit month gives five characters,
			// e.g. "20243", which the next check rebuilds as "202403".
			string ls_today = (DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString());

			if(ls_today.Length != 6) {
				ls_today = DateTime.Now.Year.ToString() + "0" + DateTime.Now.Month.ToString();
			}
			// The day is padded to two digits, so 5 March 2024 ends as "20240305".
			if(DateTime.Now.Day < 10) {
				ls_today = ls_today + "0" + DateTime.Now.Day.ToString();
			}
			else {
				ls_today = ls_today + DateTime.Now.Day.ToString();
			}
			dw_list.SetRow(li_row);
			dw_list.SelectRow(li_row, true);
			dw_list.SetItemString(li_row, "get_date", ls_today);
			dw_list.SetItemString(li_row, "buy_date", ls_today);
			dw_list.ScrollToRow(li_row);
			// Marks the row for insertion; saveData, export and print all treat it as unsaved.
			dw_list.SetItemString(li_row, "row_status", "I");
		}

		private void comboBoxSort_SelectedIndexChanged(object sender, System.EventArgs e) {
			this.sortList();
		}

		/// <summary>
		/// Sorting is skipped on an empty grid; otherwise it applies is_sort and is_sortType.
		/// </summary>
		private void sortList() {
			if(dw_list.RowCount > 0) {
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
		}

		private void labelSave_Click(object sender, System.EventArgs e) {
			this.saveData();
		}

		/// <summary>
		/// Validates every row, then inserts 'I' rows and updates 'U' rows, mirrors them into
		/// noteData when the setup flags allow, and reloads the list so all statuses reset.
		/// </summary>
		private void saveData() {
			string sql = "";
			string ls_notestock = "";
			int li_autonote = 0;
			double ll_noteconfirm = 0;
			int li_cnt = 0;

			// Commits an in-progress cell edit so it is both validated and saved.
			dw_list.AcceptText();

			// 행수 확인
			for(int i = 1; i < dw_list.RowCount + 1; i++) {
				if(dw_list.GetItemString(i, "row_status") != "N") {
					li_cnt = li_cnt + 1;
				}
				// 수신일자 체크
				if(dw_list.GetItemString(i, "get_date").Length != 8) {
					MessageBox.Show("수신일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20", "매출유리트 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if(dw_list.GetItemString(i, "get_date").IndexOf(" ") > -1) {
					MessageBox.Show("수신일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20", "매출유리트 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				// 발행일자 체크
				if(dw_list.GetItemString(i, "buy_date").Length != 8) {
					MessageBox.Show("발행일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20", "매출유리트 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if(dw_list.GetItemString(i, "buy_date").IndexOf(" ") > -1) {
					MessageBox.Show("발행일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20", "매출유리트 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}

			// Checked only after validation, so a bad date is reported even when nothing changed.
			if(li_cnt == 0) {
				MessageBox.Show("저장할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// Both connections stay open across the whole row loop and are closed after it.
			if(oleDbConnection1.State == ConnectionState.Closed) {
				oleDbConnection1.Open();
			}
			if(oleDbConnection2.State == ConnectionState.Closed) {
				oleDbConnection2.Open();
			}

			for(int i = 1; i < dw_list.RowCount + 1; i++) {
				// 신규
				if(dw_list.GetItemString(i, "row_status") == "I") {
					// 세금계산서 저장 로직
					sql = " insert into taxAccountGetTable ";
					// ta_no is not supplied; its value is read back with max(ta_no) below.
					sql += "\t\t(get_date, cp_name, memo0, buy_date, totalmoney, as_stock, gettype, ta_status) ";
					sql += " values ";
					sql += "\t\t(@get_date, @cp_name, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @ta_status) ";
					
					oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
					// OleDb binds parameters by position and ignores their names, so the Add calls
					// must follow the order of the placeholders in the SQL.
					oleDbCommand1.Parameters.Add("@get_date", dw_list.GetItemString(i, "get_date"));
					oleDbCommand1.Parameters.Add("@cp_name", dw_list.GetItemString(i, "cp_name"));
					oleDbCommand1.Parameters.Add("@memo0", dw_list.GetItemString(i, "memo0"));
					oleDbCommand1.Parameters.Add("@buy_date", dw_list.GetItemString(i, "buy_date"));
					oleDbCommand1.Parameters.Add("@totalmoney", dw_list.GetItemDouble(i, "totalmoney"));
					oleDbCommand1.Parameters.Add("@as_stock", dw_list.GetItemString(i, "as_stock"));
					oleDbCommand1.Parameters.Add("@gettype", dw_list.GetItemString(i, "gettype"));
					oleDbCommand1.Parameters.Add("@ta_status", "계");
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();

					// Stays 0 when neither flag is set, and then no max(ta_no) lookup runs.
					int li_no = 0;
					// 간편장부 또는 입출고 저장 준비
					if(ib_taxNote == true || ib_taxStock == true) {
						// 방금 저장한 ta_no 찾기
						sql = " select ";
						sql += "\t\tmax(ta_no) ";
						sql += "\tfrom ";
						sql += "\t\ttaxAccountGetTable ";

						oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
						// The highest ta_no is taken as the number of the row just inserted.
						li_no = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();
					}

					// 연동 사용여부에 따른 간편장부 입출고 연동
					if(ib_taxNote == true && ib_autoNote == true) {
						// 항목에 품목명 저장
						ls_notestock = dw_list.GetItemString(i, "as_stock");
						// 간편장부에 품목 입력시 p_no 값 찾기
						// 프로젝트 사용인지 체크
						if(is_project == "Y") {
							sql = " select ";
							sql += "\t\tcount(*) ";
							sql += "\tfrom ";
							sql += "\t\tnoteData ";
							sql += "\twhere ";
							sql += "\t\tnoteDetail like @notedetail ";
							sql += "\t\tand cashNoteOnly = 'N' ";
							oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
							oleDbCommand1.Parameters.Add("@notedetail", ls_notestock + "%");
							try {
								ll_noteconfirm = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
							}
							catch(Exception) {
								ll_noteconfirm = 0;
							}
							oleDbCommand1.Dispose();

							if(ll_noteconfirm > 0) {
								sql = " select ";
								sql += "\t\tp_no ";
								sql += "\tfrom ";
								sql += "\t\tnoteData ";
								sql += "\twhere ";
								sql += "\t\tnoteDetail like @notedetail ";
								sql += "\t\tand cashNoteOnly = 'N' ";
								
								oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
								oleDbCommand1.Parameters.Add("@notedetail", ls_notestock + "%");
								try {
									ll_noteconfirm = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
								}
								catch(Exception) {
									ll_noteconfirm = 0;
								}
								oleDbCommand1.Dispose();
							}
						}

						// zero_value is reused: it is 0 for @b_tax, then 2 for @noterecipt.
						double zero_value;
						
						// 간편장부 연동 로직
						sql = " insert into noteData ";
						sql += "\t\t(notedate, codeid, notecompany, notedetail, b_money, b_tax, b_cashNoteMoney, noterecipt, notememo, p_no, ta_no) ";
						sql += "\tvalues ";
						sql += "\t\t(@notedate, @codeid, @notecompany, @notedetail, @b_money, @b_tax, @b_cashNoteMoney, @noterecipt, @notememo, @p_no, @ta_no) ";
						
						oleDbCommand1 = new OleDbCommand	(sql, oleDbConnection2);
						// The note date is the receive date, and the new note row is tied to the
						// invoice through @ta_no.
						oleDbCommand1.Parameters.Add("@notedate", dw_list.GetItemString(i, "get_date"));
						oleDbCommand1.Parameters.Add("@codeid", is_code);
						oleDbCommand1.Parameters.Add("@notecompany", dw_list.GetItemString(i, "cp_name"));
						oleDbCommand1.Parameters.Add("@notedetail", ls_notestock);
						oleDbCommand1.Parameters.Add("@b_money", dw_list.GetItemDouble(i, "totalmoney"));
						zero_value = 0;
						oleDbCommand1.Parameters.Add("@b_tax", zero_value);
						zero_value = 2;
						// b_money and b_cashNoteMoney both get totalmoney, and b_tax is 0.
						oleDbCommand1.Parameters.Add("@b_cashNoteMoney", dw_list.GetItemDouble(i, "totalmoney"));
						oleDbCommand1.Parameters.Add("@noterecipt", zero_value);
						oleDbCommand1.Parameters.Add("@notememo", is_noteMemo);
						oleDbCommand1.Parameters.Add("@p_no", ll_noteconfirm);
						oleDbCommand1.Parameters.Add("@ta_no", li_no);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();

						// 간편장부 다시 불러오기
						((millionaireMain) ParentForm).readCashManagerAgain();
					}
				}

				// 기존
				else if(dw_list.GetItemString(i, "row_status") == "U") {
					// The parameters below follow the SET order, with @ta_no last to match the
					// WHERE clause.
					sql = " update ";
					sql += "\t\ttaxAccountGetTable ";
					sql += "\tset ";
					sql += "\t\tget_date = @get_date, ";
					sql += "\t\tcp_name = @cp_name, ";
					sql += "\t\tmemo0 = @memo0, ";
					sql += "\t\tbuy_date = @buy_date, ";
					sql += "\t\ttotalmoney = @totalmoney, ";
					sql += "\t\tas_stock = @as_stock, ";
					sql += "\t\tgettype = @gettype ";
					sql += "\twhere ";
					sql += "\t\tta_no = @ta_no ";

					
					oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@get_date", dw_list.GetItemString(i, "get_date"));
					oleDbCommand1.Parameters.Add("@cp_name", dw_list.GetItemString(i, "cp_name"));
					oleDbCommand1.Parameters.Add("@memo0", dw_list.GetItemString(i, "memo0"));
					oleDbCommand1.Parameters.Add("@buy_date", dw_list.GetItemString(i, "buy_date"));
					oleDbCommand1.Parameters.Add("@totalmoney", dw_list.GetItemDouble(i, "totalmoney"));
					oleDbCommand1.Parameters.Add("@as_stock", dw_list.GetItemString(i, "as_stock"));
					oleDbCommand1.Parameters.Add("@gettype", dw_list.GetItemString(i, "gettype"));
					oleDbCommand1.Parameters.Add("@ta_no", dw_list.GetItemDouble(i, "ta_no"));
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();

					// 간편장부 연동 로직
					if(ib_taxNote == true && ib_autoNote == true) {
						// An edited invoice changes noteData only if a linked row already exists;
						// no note row is inserted for an edited invoice.
						int li_duplicateCheck = 0;
						sql = " select ";
						sql += "\t\tcount (*) ";
						sql += "\tfrom ";
						sql += "\t\tnoteData ";
						sql += "\twhere ";
						// Linked rows are counted by ta_no, cashNoteOnly 'N' and a nonzero b_money
						// + b_tax; a failing count is treated as 0.
						sql += "\t\tta_no = " + dw_list.GetItemDouble(i, "ta_no");
						sql += "\t\tand b_money + b_tax <> 0 ";
						sql += "\t\tand cashNoteOnly = 'N' ";

						oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
						try {
							li_duplicateCheck = Convert.ToInt32(oleDbCommand1.ExecuteScalar());
						}
						catch(Exception) {
							li_duplicateCheck = 0;
						}
						oleDbCommand1.Dispose();

						// 있을 시
						if(li_duplicateCheck > 0) {
							double zero_value = 0;
							// The update matches linked rows by ta_no and a nonzero amount,
							// without the cashNoteOnly filter used in the count.
							sql = " update ";
							sql += "\t\tnoteData ";
							sql += "\tset ";
							sql += "\t\tnotedate = @notedate, ";
							sql += "\t\tnotecompany = @notecompany, ";
							sql += "\t\tnotedetail = @notedetail, ";
							sql += "\t\tb_cashNoteMoney = @b_cashNoteMoney, ";
							sql += "\t\tb_money = @b_money, ";
							sql += "\t\tb_tax = @b_tax ";
							sql += "\twhere ";
							sql += "\t\tta_no = @ta_no ";
							sql += "\t\tand b_money + b_tax <> 0 ";

							oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
							oleDbCommand1.Parameters.Add("@notedate", dw_list.GetItemString(i, "get_date"));
							oleDbCommand1.Parameters.Add("@notecompany", dw_list.GetItemString(i, "cp_name"));
							oleDbCommand1.Parameters.Add("@notedetail", dw_list.GetItemString(i, "as_stock"));
							oleDbCommand1.Parameters.Add("@b_cashNoteMoney", dw_list.GetItemDouble(i, "totalmoney"));
							oleDbCommand1.Parameters.Add("@b_money", dw_list.GetItemDouble(i, "totalmoney"));
							zero_value = 0;
							oleDbCommand1.Parameters.Add("@b_tax", zero_value);
							oleDbCommand1.Parameters.Add("@ta_no", dw_list.GetItemDouble(i, "ta_no"));
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();

							// 간편장부 다시 불러오기
							((millionaireMain) ParentForm).readCashManagerAgain();
						}
					}
				}
			}

			// Both connections are closed before readData, which opens oleDbConnection1 again for
			// its own query.
			oleDbConnection2.Close();
			oleDbConnection1.Close();

			// Reloading rebuilds the grid from the database, which clears the 'I' and 'U' marks.
			readData();

			MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void comboBoxSearch_SelectedIndexChanged(object sender, System.EventArgs e) {		
		}

		/// <summary>
		/// Sorts the grid by a column when its header is double-clicked; clicks elsewhere do
		/// nothing.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e) {
			string ls_gobject = dw_list.ObjectUnderMouse.Gob.Name;
			
			// Header objects are named after a column plus "_tt1" or "_tt2"; other objects are
			// ignored.
			if(ls_gobject.EndsWith("_tt1") || ls_gobject.EndsWith("_tt2")) {
				// The direction flips on every header double-click, even when the sort column
				// changes.
				if(is_sortType == "d") {
					is_sortType = "a";
				}
				else {
					is_sortType = "d";
				}

				// Removing the suffix gives the column name, e.g. "cp_name_tt1" becomes "cp_name".
				is_sort = ls_gobject.Replace("_tt1", "").Replace("_tt2", "");
				this.sortList();
			}
		}

		/// <summary>
		/// Keyboard shortcuts for the grid, the combo box and both date pickers: Ctrl+Insert adds,
		/// Ctrl+Delete deletes, F2 saves, F7 exports and F8 prints. The handlers get a null
		/// EventArgs.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(e.KeyCode == System.Windows.Forms.Keys.Insert) {
				if(e.Control == true) {
					labelAdd_Click(sender, null);
				}
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.Delete) {
				if(e.Control == true) {
					buttonDelete_Click(sender, null);
				}
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.F2) {
				this.labelSave_Click(sender, null);
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.F7) {
				this.labelExcelDetail_Click(sender, null);
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.F8) {
				this.labelPrint_Click(sender, null);
			}
		}

		/// <summary>
		/// Same shortcuts as the grid, plus Enter runs the search.
		/// </summary>
		private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(e.KeyCode == System.Windows.Forms.Keys.Insert) {
				if(e.Control == true) {
					labelAdd_Click(sender, null);
				}
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.Delete) {
				if(e.Control == true) {
					buttonDelete_Click(sender, null);
				}
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.F2) {
				this.labelSave_Click(sender, null);
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.F7) {
				this.labelExcelDetail_Click(sender, null);
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.F8) {
				this.labelPrint_Click(sender, null);
			}
			// Checked separately from the chain above, so Enter always runs the search.
			if(e.KeyCode == Keys.Return) {
				labelSearch_Click(sender, e);
			}
		}

		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Mouse tracking runs only when the main form's static flag is set.
			if(millionaireMain.ib_checkDwByMouse == false) return;

			ip_nowMousePosition = e.Location;
		}

		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			if(millionaireMain.ib_checkDwByMouse == false) return;
			// A move event at the same point as the last one is ignored.
			if(ip_nowMousePosition == e.Location) return;

			ip_nowMousePosition = e.Location;

			// Sends an F9 keystroke for every move to a new point over the grid.
			SendKeys.Send("{F9}");
		}




	}
}
