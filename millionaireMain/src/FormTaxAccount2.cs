/*
 * Lists purchase tax invoices from taxAccountGetTable in a DataWindow grid, filtered by a date
 * range, an invoice-or-card status and a text search on one chosen column, and lets the user add,
 * edit, delete, export and print them. readData rebuilds the grid from the invoice database
 * whenever the form is activated, a filter changes or a save finishes. Edits mark rows "I" or "U"
 * in row_status, and saveData validates every row before it inserts or updates the marked ones.
 * Options that loadSetUp reads from the second database decide whether saving or deleting an
 * invoice also writes, rewrites or removes linked noteData ledger entries, and each such ledger
 * change is followed by a call to the parent form's readCashManagerAgain. The ib_load and
 * ib_retrieve flags mute the filter handlers and the row-selection handler while the code itself
 * changes controls or rows, and a floating month calendar serves as the editor for the two date
 * columns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;

using Sybase.DataWindow;

namespace millionaireMain
{
	/// <summary>
	/// FormTaxAccount2에 대한 요약 설명입니다.
	/// </summary>
	public class FormTaxAccount2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts true so that value changes made during construction do not reload. Load and
		/// loadSetUp raise it again around their own work. The two date handlers and the status
		/// handler return early while it is set.
		/// </summary>
		private bool ib_load					= true ;
        /// <summary>
        /// The visible invoice grid. The code treats row_status "I" as added, "U" as edited and "N"
        /// as unchanged. readData sets no row_status, so loaded rows keep whatever value InsertRow
        /// gives that column.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_list;
        /// <summary>
        /// Last pointer point seen by dw_list_MouseDown or dw_list_MouseMove, compared with each
        /// move event so that repeats at the same point are dropped. It starts as the screen cursor
        /// position at construction, while later values are event locations relative to the grid.
        /// </summary>
        private Point ip_nowMousePosition = System.Windows.Forms.Cursor.Position;
		
		/// <summary>
		/// Connection to taxAccount.dtz, which holds taxAccountGetTable. Each operation opens it if
		/// it is closed and closes it again at the end.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
        /// <summary>
        /// Shared by every query on both connections. Each statement replaces it with a new
        /// command, so only the command of the current step is live.
        /// </summary>
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        /// <summary>
        /// readData lowers it before sortList and the final row selection, so those focus moves do
        /// reach dw_list_RowFocusChanging.
        /// </summary>
        private bool ib_retrieve = false;
        private bool ib_detailRetrieve = false;
        /// <summary>
        /// Export buffer that receives a copy of every grid row plus a header row each time
        /// labelExcelDetail_Click runs, and is then written out with SaveAs.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_excel;
        /// <summary>
        /// Print layout that takes dw_list's rows through ShareData in labelPrint_Click_1. Its
        /// zoom, date text and company text are set with Modify before each print.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_print;
        /// <summary>
        /// Read from setupTable's autoTaxStock column. In saveData its only effect, together with
        /// ib_taxNote, is to decide whether the new invoice's ta_no is fetched for the ledger
        /// entry.
        /// </summary>
        private bool ib_taxStock = false;
        /// <summary>
        /// Read from autoTaxNote. On insert it allows fetching the new ta_no, and on update it is
        /// the outer condition for rewriting a linked ledger entry.
        /// </summary>
        private bool ib_taxNote = false;
        /// <summary>
        /// Read from autoTaxNoteIn. It decides whether saveData inserts a noteData entry for each
        /// new invoice, and whether updates and deletes look for linked entries by ta_no.
        /// </summary>
        private bool ib_autoNote = false;
        private bool ib_autoPayNotOut = false;

        /// <summary>
        /// Column name handed to SetSort by sortList. dw_list_DoubleClick replaces it with the
        /// column of a double-clicked header.
        /// </summary>
        private String is_sort = "buy_date";
        /// <summary>
        /// Sort direction, "a" for ascending or "d" for descending, appended after is_sort.
        /// </summary>
        private String is_sortType = "d";

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelDelete;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        /// <summary>
        /// Search text matched with LIKE against the column chosen in comboBoxSearch. readData
        /// removes single quotes from it before each query.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.Label labelSearch;
        private System.Windows.Forms.Label labelExcel;
        private System.Windows.Forms.Label labelPrint;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label labelAdd;
        private System.Windows.Forms.Label labelSave;
        /// <summary>
        /// Index 0 to 4 selects the searched column: gettype, as_stock, cp_name, memo0 or
        /// businessCode, in that order.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxSearch;
        /// <summary>
        /// Connection to Millionaire.dtz, which holds clientTable, setupTable and noteData. Like
        /// the first connection, it is opened per operation and closed afterwards.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oleDbConnection2;
        /// <summary>
        /// Hidden until dw_list_ItemFocusChanged shows it beside a date cell. Its Left value tells
        /// monthCalendar1_DateSelected which column to fill.
        /// </summary>
        private System.Windows.Forms.MonthCalendar monthCalendar1;
        /// <summary>
        /// A change of selection reloads the list unless ib_load is set.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxTaStatus;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Ledger code written as codeid into each noteData entry that saveData creates. It holds a
        /// single space until loadSetUp reads taxCodeIn.
        /// </summary>
        private String is_code = " ";
        /// <summary>
        /// Memo written as notememo into new ledger entries, read from taxNoteMemoIn.
        /// </summary>
        private String is_noteMemo = " ";
        /// <summary>
        /// Read from taxProjectIn. Only the exact value "Y" turns on the p_no lookup in saveData.
        /// </summary>
        private String is_project = " ";

        /// <summary>
        /// Builds both connection strings, binds the three DataWindow controls to their objects in
        /// millionaire.pbl in the startup folder, and sets the default filters with both flags
        /// raised. No data is read here, because the first load comes from
        /// FormTaxAccount2_Activated.
        /// </summary>
        public FormTaxAccount2()
		{
			InitializeComponent();

            string fileStartUpPath = System.Windows.Forms.Application.StartupPath;

            // The default-folder setting means the databases sit next to the executable. Otherwise
            // is_dbFolder holds their folder.
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                // The Jet 4.0 OLE DB provider opens the file. The path is wrapped in quotes, so a
                // folder name with spaces still parses.
                this.oleDbConnection1.ConnectionString =
                    "Provider=\"Microsoft.Jet.OLEDB.4.0\";" + 
                    "Data Source=\"" + fileStartUpPath + "\\taxAccount.dtz\";" + 
                    "User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }
            else
            {
                this.oleDbConnection1.ConnectionString = 
                    "Provider=\"Microsoft.Jet.OLEDB.4.0\";" + 
                    "Data Source=\"" + millionaireMain.is_dbFolder + "\\taxAccount.dtz\";" + 
                    "User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }

            // The second database is placed by the same folder rule as the first, so both files
            // must sit in one folder.
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                this.oleDbConnection2.ConnectionString =
                    "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
                    "Data Source=\"" + fileStartUpPath + "\\Millionaire.dtz\";" +
                    "User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }
            else
            {
                this.oleDbConnection2.ConnectionString =
                    "Provider=\"Microsoft.Jet.OLEDB.4.0\";" + 
                    "Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";" + 
                    "User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }

            // This replaces the LibraryList set in InitializeComponent, so the library is always
            // taken from the folder the executable runs from.
            this.dw_list.LibraryList = fileStartUpPath + "\\millionaire.pbl";
            this.dw_list.DataWindowObject = "dw_tax_account_get_list" ;

            // dw_print and dw_excel are never added to the form. They exist only to print and
            // export.
            this.dw_print = new Sybase.DataWindow.DataWindowControl();
            this.dw_print.LibraryList = fileStartUpPath + "\\millionaire.pbl";
            this.dw_print.DataWindowObject = "dw_tax_account_get_print";

            this.dw_excel = new Sybase.DataWindow.DataWindowControl();
            this.dw_excel.LibraryList = fileStartUpPath + "\\millionaire.pbl";
            this.dw_excel.DataWindowObject = "dw_tax_account_get_excel";

            this.dw_list.SetRedrawOn();
            this.dw_print.SetRedrawOn();
            this.dw_excel.SetRedrawOn();

            // The flags make the ValueChanged and SelectedIndexChanged handlers skip readData
            // while the initial filter values are set.
            ib_retrieve = true;
            ib_load = true;

            // Index 1 makes the initial search run against as_stock.
            this.comboBoxSearch.SelectedIndex = 1;
            // The default range runs from the first of the current month to today.
            this.dateTimePickerFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // Both values carry midnight as the time, and readData uses only the year, month and
            // day.
            this.dateTimePickerTo.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

            ib_load = false;
            ib_retrieve = false;
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The null check covers the case where no component container was created.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTaxAccount2));
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBoxTaStatus = new System.Windows.Forms.ComboBox();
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
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_tax_account_get_list";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 36);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_list.Size = new System.Drawing.Size(1002, 630);
            this.dw_list.TabIndex = 24;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
            this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
            this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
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
            this.panel2.Controls.Add(this.comboBoxTaStatus);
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
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // comboBoxTaStatus
            // 
            this.comboBoxTaStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTaStatus.Items.AddRange(new object[] {
            "모든 매입 세금계산서",
            "세금계산서 매입분",
            "신용 카드 매입분"});
            this.comboBoxTaStatus.Location = new System.Drawing.Point(201, 8);
            this.comboBoxTaStatus.Name = "comboBoxTaStatus";
            this.comboBoxTaStatus.Size = new System.Drawing.Size(141, 20);
            this.comboBoxTaStatus.TabIndex = 145;
            this.comboBoxTaStatus.SelectedIndexChanged += new System.EventHandler(this.comboBoxTaStatus_SelectedIndexChanged);
            // 
            // labelSave
            // 
            this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
            this.labelSave.Location = new System.Drawing.Point(895, 7);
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
            this.labelAdd.Location = new System.Drawing.Point(741, 7);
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
            this.labelSearch.Location = new System.Drawing.Point(508, 7);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size(51, 20);
            this.labelSearch.TabIndex = 142;
            this.labelSearch.Text = "검색";
            this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
            // 
            // comboBoxSearch
            // 
            this.comboBoxSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSearch.Items.AddRange(new object[] {
            "구분",
            "품목",
            "거래처",
            "비고",
            "사업자번호"});
            this.comboBoxSearch.Location = new System.Drawing.Point(343, 8);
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
            this.dateTimePickerTo.Location = new System.Drawing.Point(110, 8);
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
            this.label4.Location = new System.Drawing.Point(95, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(16, 13);
            this.label4.TabIndex = 133;
            this.label4.Text = "~";
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.CustomFormat = "yyyy/MM/dd";
            this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerFrom.Location = new System.Drawing.Point(10, 8);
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
            this.labelExcel.Location = new System.Drawing.Point(573, 7);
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
            this.labelPrint.Location = new System.Drawing.Point(650, 7);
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
            this.labelDelete.Location = new System.Drawing.Point(818, 7);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(76, 20);
            this.labelDelete.TabIndex = 131;
            this.labelDelete.Text = "삭  제";
            this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Location = new System.Drawing.Point(427, 7);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(79, 21);
            this.textBoxSearch.TabIndex = 141;
            this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.monthCalendar1);
            this.panel1.Controls.Add(this.dw_list);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1002, 666);
            this.panel1.TabIndex = 135;
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.monthCalendar1.Location = new System.Drawing.Point(73, 168);
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 135;
            this.monthCalendar1.Visible = false;
            this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
            this.monthCalendar1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateChanged);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.FileName = "유리트간편장부_발행받은세금계산서목록";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // FormTaxAccount2
            // 
            this.ClientSize = new System.Drawing.Size(1002, 666);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormTaxAccount2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "매입 세금계산서";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.StyleChanged += new System.EventHandler(this.FormTaxAccount2_StyleChanged);
            this.Deactivate += new System.EventHandler(this.FormTaxAccount2_Deactivate);
            this.Load += new System.EventHandler(this.FormBankManager_Load);
            this.Activated += new System.EventHandler(this.FormTaxAccount2_Activated);
            this.Leave += new System.EventHandler(this.FormTaxAccount2_Leave);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormTaxAccount2_Closing);
            this.Resize += new System.EventHandler(this.FormTaxAccount2_Resize);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Handles the delete label and Ctrl+Delete. It refuses when the list is empty or a closed
        /// row is involved, asks once for confirmation, then walks the rows and removes each
        /// checked one. Stored rows are deleted from the database one statement at a time. The
        /// confirmation comes after both closed-row checks, so a refusal never leaves a partial
        /// deletion.
        /// </summary>
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            // An empty grid stops here, before any row is read.
            if (this.dw_list.RowCount == 0)
            {
                MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The current row's protectNote and that of every row whose check column is 1 are
            // checked here. The rows removed are the ones whose check column is 1.
            if (this.dw_list.GetItemString(this.dw_list.CurrentRow, "protectNote") == "Y")
            {
                MessageBox.Show("마감 처리된 자료는 삭제할 수 없습니다.", "obsatec 간편장부",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // DataWindow rows are numbered from 1, so the loops in this method run from 1 to
            // RowCount inclusive.
            for (int j = 1; j <= this.dw_list.RowCount; j++)
            {
                if (!this.dw_list.IsItemNull(j, "check") && this.dw_list.GetItemDouble(j, "check") == 1
                    && this.dw_list.GetItemString(j, "protectNote") == "Y")
                {
                    MessageBox.Show("마감 처리된 자료는 삭제할 수 없습니다.", "obsatec 간편장부",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // Answering No leaves the grid and both databases untouched.
            if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편장부",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            String ls_sql = "";

            double ld_check   = 0;
            // lb_ForceDeleteUse records that the linked-ledger question has already been asked in
            // this run. li_cnt counts every row removed from the grid.
            bool lb_ForceDeleteUse = false;
            int li_cnt = 0;

            for (int i = 1; i <= this.dw_list.RowCount; i++)
            {
                // A null check value counts as unchecked. Only the value 1 marks a row for
                // deletion.
                if (dw_list.IsItemNull(i, "check"))
                {
                    ld_check = 0;
                }
                else
                {
                    ld_check = this.dw_list.GetItemDouble(i, "check");
                }

                if (ld_check == 1)
                {
                    // Rows added but never saved ("I") are only removed from the list. Stored rows
                    // are also deleted from taxAccountGetTable by ta_no.
                    if (this.dw_list.GetItemString(i, "row_status") == "I")
                    {
                        // No SQL runs for such a row, because the table does not hold it yet.
                        this.dw_list.DeleteRow(i);
                        li_cnt++;

                        // DeleteRow shifts the following rows up by one. Stepping i back makes the
                        // loop examine the row that moved into this position.
                        i--;
                    }
                    else
                    {
                        // The connection is opened for each stored row and closed right after that
                        // row's DELETE. The ledger queries that follow therefore run with only the
                        // second connection open.
                        if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
                        {
                            this.oleDbConnection1.Open();
                        }

                        ls_sql = " delete ";
                        ls_sql += "		from taxAccountGetTable ";
                        ls_sql += " where ";
                        // ta_no is read as a double and formatted into the statement, so a whole
                        // number such as 42 prints as "42".
                        ls_sql += "		ta_no = " + this.dw_list.GetItemDouble(i, "ta_no").ToString();

                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();

                        li_cnt++;

                        this.oleDbConnection1.Close();

                        double ld_inCnt = 0;

                        // Without ib_autoNote, no noteData entry is examined and the ledger is
                        // left as it is.
                        if (ib_autoNote)
                        {
                            ld_inCnt = 0;

                            if (oleDbConnection2.State == System.Data.ConnectionState.Closed)
                            {
                                oleDbConnection2.Open();
                            }

                            ls_sql = " select ";
                            ls_sql += "		count(*) ";
                            ls_sql += "	from ";
                            ls_sql += "		noteData ";
                            ls_sql += "	where ";
                            // The count covers only entries tied to this ta_no that have a nonzero
                            // amount and cashNoteOnly 'N'.
                            ls_sql += "		ta_no = " + this.dw_list.GetItemDouble(i, "ta_no").ToString();
                            ls_sql += "		and b_money + b_tax <> 0 ";
                            ls_sql += "		and cashNoteOnly = 'N' ";

                            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                            try
                            {
                                // A failed count is treated as no linked entries, so the question
                                // is skipped.
                                ld_inCnt = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                            }
                            catch (Exception e1)
                            {
                                ld_inCnt = 0;
                            }
                            oleDbCommand1.Dispose();

                            // The linked-ledger question is asked at most once per delete run.
                            // Once it has been asked, whatever the answer, later rows in the same
                            // run delete no ledger entries.
                            if (ld_inCnt > 0 && lb_ForceDeleteUse == false)
                            {
                                // A Yes removes the row's linked entries and then calls the parent
                                // form's readCashManagerAgain. The cast requires ParentForm to be
                                // a millionaireMain.
                                if (MessageBox.Show("간편장부에 연동된 내용도 함께 삭제하시겠습니까 ?", "obsatec 간편장부",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    ls_sql = " delete ";
                                    ls_sql += "		from noteData ";
                                    ls_sql += "	where ";
                                    ls_sql += "		ta_no = " + this.dw_list.GetItemDouble(i, "ta_no").ToString();
                                    ls_sql += "		and b_money + b_tax <> 0 ";

                                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                                    oleDbCommand1.ExecuteNonQuery();
                                    oleDbCommand1.Dispose();

                                    ((millionaireMain)this.ParentForm).readCashManagerAgain();
                                }

                                lb_ForceDeleteUse = true;
                            }

                            oleDbConnection2.Close();
                        }

                        // The grid row is removed only after its database row is gone. If the
                        // DELETE throws, the row stays in the grid.
                        this.dw_list.DeleteRow(i);

                        // The same step back as for unsaved rows, because DeleteRow moved the next
                        // row into position i.
                        i--;
                    }
                }
            }

            // li_cnt counts both unsaved and stored rows removed. With 0, the user is told to
            // check rows first.
            if (li_cnt > 0)
            {
                MessageBox.Show("선택된 세금 계산서를 삭제하였습니다.", "obsatec 간편장부",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("삭제할 자료를 우선 선택 후 다시 삭제 버튼을 클릭해주십시오.", "obsatec 간편장부",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // After the deletions, the row that has focus is highlighted again if the grid is not
            // empty.
            if (this.dw_list.CurrentRow > 0)
            {
                this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
            }
        }

        /// <summary>
        /// Rebuilds the grid from taxAccountGetTable. It turns both pickers into yyyyMMdd strings,
        /// adds the search, status and date conditions to one SELECT, copies each result row into
        /// dw_list, then sorts and highlights a row. The filter handlers, the search label,
        /// Activated and saveData all call it, so every call drops any unsaved grid edits.
        /// </summary>
        private void readData()
        {
            String ls_sql    = "";

            int li_row       = 0;

            String ls_sDate  = "";
            String ls_eDate  = "";

            // For year 2024, month 3 and day 5, the steps give "2024", then "202403", then
            // "20240305".
            ls_sDate = this.dateTimePickerFrom.Value.Year.ToString();

            if (this.dateTimePickerFrom.Value.Month < 10)
            {
                ls_sDate = ls_sDate + "0" + this.dateTimePickerFrom.Value.Month.ToString();
            }
            else
            {
                ls_sDate = ls_sDate + this.dateTimePickerFrom.Value.Month.ToString();
            }

            if (this.dateTimePickerFrom.Value.Day < 10)
            {
                ls_sDate = ls_sDate + "0" + this.dateTimePickerFrom.Value.Day.ToString();
            }
            else
            {
                ls_sDate = ls_sDate + this.dateTimePickerFrom.Value.Day.ToString();
            }

            // The end bound is built the same way. Year 2024, month 11 and day 30 give "20241130".
            ls_eDate = this.dateTimePickerTo.Value.Year.ToString();

            if (this.dateTimePickerTo.Value.Month < 10)
            {
                ls_eDate = ls_eDate + "0" + this.dateTimePickerTo.Value.Month.ToString();
            }
            else
            {
                ls_eDate = ls_eDate + this.dateTimePickerTo.Value.Month.ToString();
            }

            if (this.dateTimePickerTo.Value.Day < 10)
            {
                ls_eDate = ls_eDate + "0" + this.dateTimePickerTo.Value.Day.ToString();
            }
            else
            {
                ls_eDate = ls_eDate + this.dateTimePickerTo.Value.Day.ToString();
            }

            // While ib_retrieve is true, dw_list_RowFocusChanging ignores focus moves caused by
            // the reload.
            this.ib_retrieve = true;
            // Redraw stays off until the rows are filled and sorted, so the grid is not repainted
            // row by row.
            this.dw_list.SetRedrawOff();
            this.dw_list.Reset();

            // Quotes are stripped from the box itself, so the user sees the text that was
            // searched.
            this.textBoxSearch.Text = this.textBoxSearch.Text.Replace("'", "");

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            ls_sql = " select ";
            // The column order here fixes the ordinal indexes used in the reader loop below.
            ls_sql += "		ta_no, get_date, cp_name, totaltax, memo0, buy_date, totalmoney, as_stock, gettype, businessCode, protectNote, ta_status ";
            ls_sql += "	from ";
            ls_sql += "		taxAccountGetTable ";
            ls_sql += "	where ";

            // The WHERE clause always begins with the search condition. comboBoxSearch must have
            // an index from 0 to 4, or the following "and" has nothing before it. The constructor
            // sets it to 1.
            if (this.comboBoxSearch.SelectedIndex == 0)
            {
                ls_sql = ls_sql + "			gettype like @search ";
            }
            else if (this.comboBoxSearch.SelectedIndex == 1)
            {
                ls_sql = ls_sql + "			as_stock like @search ";
            }
            else if (this.comboBoxSearch.SelectedIndex == 2)
            {
                ls_sql = ls_sql + "			cp_name like @search ";
            }
            else if (this.comboBoxSearch.SelectedIndex == 3)
            {
                ls_sql = ls_sql + "			memo0 like @search ";
            }
            else if (this.comboBoxSearch.SelectedIndex == 4)
            {
                ls_sql = ls_sql + "			businessCode like @search ";
            }

            // comboBoxTaStatus index 0 accepts both statuses, 1 tax invoices only, and 2 card
            // purchases only. Load sets it to 0.
            if (this.comboBoxTaStatus.SelectedIndex == 0)
            {
                ls_sql = ls_sql + "			and (ta_status = '" + "세계" + "' or ta_status = '" + "카드" + "') ";
            }
            else if (this.comboBoxTaStatus.SelectedIndex == 1)
            {
                ls_sql = ls_sql + "			and ta_status = '" + "세계" + "'";
            }
            else if (this.comboBoxTaStatus.SelectedIndex == 2)
            {
                ls_sql = ls_sql + "			and ta_status = '" + "카드" + "'";
            }

            // Both bounds are inclusive, yyyyMMdd strings. Fixed-width digit strings compare in
            // date order, so a text BETWEEN works.
            ls_sql = ls_sql + "			and buy_date between '" + ls_sDate + "' and '" + ls_eDate + "' ";

            // Only one parameter is added, matching the single @search placeholder. The status and
            // date values are written into the SQL text itself.
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
            // An empty search box gives "%%", which matches every non-null value in the chosen
            // column.
            this.oleDbCommand1.Parameters.Add("@search", "%" + this.textBoxSearch.Text + "%");
            System.Data.OleDb.OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();

            // The grid is cleared a second time just before the rows are copied in.
            this.dw_list.SetRedrawOff();
            this.dw_list.Reset();

            // Each Read advances one result row, and all twelve columns are copied by ordinal
            // before the next one.
            while (oleDbDataReader1.Read())
            {
                // InsertRow(0) appends, so after the loop li_row is the last row number.
                li_row = this.dw_list.InsertRow(0);

                // ta_no, totaltax and totalmoney are read with GetInt32, so those columns must be
                // integer-typed. A null in any column read here throws.
                this.dw_list.SetItemDouble(li_row, "ta_no", oleDbDataReader1.GetInt32(0));
                this.dw_list.SetItemString(li_row, "get_date", oleDbDataReader1.GetString(1));
                this.dw_list.SetItemString(li_row, "cp_name", oleDbDataReader1.GetString(2));
                this.dw_list.SetItemDouble(li_row, "totaltax", oleDbDataReader1.GetInt32(3));
                this.dw_list.SetItemString(li_row, "memo0", oleDbDataReader1.GetString(4));
                this.dw_list.SetItemString(li_row, "buy_date", oleDbDataReader1.GetString(5));
                this.dw_list.SetItemDouble(li_row, "totalmoney", oleDbDataReader1.GetInt32(6));
                this.dw_list.SetItemString(li_row, "as_stock", oleDbDataReader1.GetString(7));
                this.dw_list.SetItemString(li_row, "gettype", oleDbDataReader1.GetString(8));
                this.dw_list.SetItemString(li_row, "businessCode", oleDbDataReader1.GetString(9));
                this.dw_list.SetItemString(li_row, "protectNote", oleDbDataReader1.GetString(10));
                this.dw_list.SetItemString(li_row, "ta_status", oleDbDataReader1.GetString(11));
            }

            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();

            this.ib_retrieve = false;

            // The sort runs after ib_retrieve is cleared. It uses is_sort and is_sortType, which
            // default to buy_date descending.
            this.sortList();

            this.dw_list.SetRedrawOn();
            this.dw_list.Refresh();

            // With no matching rows, li_row is still 0 and no row is focused or highlighted.
            if (this.dw_list.RowCount > 0)
            {
                // After sorting, the row at the last position is selected, not necessarily the
                // last record read.
                if (li_row > this.dw_list.RowCount)
                {
                    li_row = 1;
                }

                // SetRow moves focus to the row, and SelectRow adds the highlight.
                this.dw_list.SetRow(li_row);
                this.dw_list.SelectRow(li_row, true);
            }
        }

        /// <summary>
        /// Keeps exactly one highlighted row: the old row is unselected and the new one selected.
        /// The bounds check skips row numbers that no longer exist.
        /// </summary>
        private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            // This check comes first, so nothing below touches the highlight during a reload.
            if (ib_retrieve == true)
            {
                return;
            }

            if (e.CurrentRowNumber < this.dw_list.RowCount + 1 && e.CurrentRowNumber > 0)
            {
                if (this.dw_list.RowCount > 0)
                {
                    this.dw_list.SelectRow(e.CurrentRowNumber, false);
                }
            }

            // A NewRowNumber of 0 means no row gains focus, so no highlight is added.
            if (e.NewRowNumber > 0)
            {
                if (this.dw_list.RowCount > 0)
                {
                    this.dw_list.SelectRow(e.NewRowNumber, true);
                }
            }
        }

        /// <summary>
        /// Wired to the grid but empty. All highlighting is done in dw_list_RowFocusChanging.
        /// </summary>
        private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs after the user changes a cell. A new client name pulls that client's business
        /// number from clientTable, and any edit marks an unchanged row as edited.
        /// </summary>
        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            String ls_sql = "";
            String ls_cp = "";
            double ld_cnt = 0;

            // When the chosen client name exists in clientTable, its clientSn fills the row's
            // business number.
            if (e.ColumnName == "cp_name")
            {
                if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
                {
                    this.oleDbConnection2.Open();
                }

                ls_sql = " select ";
                ls_sql += "		count(*) ";
                ls_sql += "	from ";
                ls_sql += "		clientTable ";
                ls_sql += "	where ";
                ls_sql += "		clientName = @clientName ";

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);
                this.oleDbCommand1.Parameters.Add("@clientName", e.Data.ToString());

                // ExecuteScalar returns the count as an object, which is turned into text and then
                // into a number. An empty text is read as 0.
                ls_cp = this.oleDbCommand1.ExecuteScalar().ToString();

                if (ls_cp == "")
                {
                    ls_cp = "0";
                }

                this.oleDbCommand1.Dispose();

                ld_cnt = Convert.ToDouble(ls_cp);

                if (ld_cnt > 0)
                {
                    // When several clients share the name, ExecuteScalar returns the clientSn of
                    // the first row the query yields.
                    ls_sql = " select ";
                    ls_sql += "		clientSn ";
                    ls_sql += "	from ";
                    ls_sql += "		clientTable ";
                    ls_sql += "	where ";
                    ls_sql += "		clientName = @clientName ";

                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);
                    this.oleDbCommand1.Parameters.Add("@clientName", e.Data.ToString());

                    ls_cp = this.oleDbCommand1.ExecuteScalar().ToString();

                    // A blank clientSn is stored as one space rather than an empty string.
                    if (ls_cp.Trim() == "")
                    {
                        ls_cp = " ";
                    }

                    this.oleDbCommand1.Dispose();

                    // A name with no match in clientTable leaves the row's business number as it
                    // was.
                    this.dw_list.SetItemString(e.RowNumber, "businesscode", ls_cp);
                }

                // Closing here keeps the connection open only while the name is looked up.
                this.oleDbConnection2.Close();
            }

            // Only unchanged rows become "U". Added rows keep "I" so saveData still inserts them.
            if (this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status") == "N")
            {
                this.dw_list.SetItemString(this.dw_list.CurrentRow, "row_status", "U");
            }
        }

        /// <summary>
        /// Sets the status filter to its first entry, which shows both statuses, with ib_load
        /// raised so that the change does not reload. The first reload comes from Activated, which
        /// follows Load.
        /// </summary>
        private void FormBankManager_Load(object sender, System.EventArgs e)
        {
            this.ib_load = true;
            this.comboBoxTaStatus.SelectedIndex = 0;
            this.ib_load = false;
        }

        private void buttonDetailSave_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Exports the grid to an Excel file. It refuses while any row is unsaved, asks for a file
        /// name, copies every grid row into dw_excel as text, puts a header row on top and writes
        /// the result with SaveAs.
        /// </summary>
        private void labelExcelDetail_Click(object sender, System.EventArgs e)
        {
            String ls_file = "";

            int li_cnt = 0;

            for (int i = 1; i < this.dw_list.RowCount +1; i++)
            {
                // Export is refused while any row is added or edited but not saved, so the file
                // matches the stored data.
                if (this.dw_list.GetItemString(i, "row_status") != "N")
                {
                    li_cnt++;
                }
            }

            if (li_cnt > 0)
            {
                MessageBox.Show("저장을 우선 해주십시오.", "obsatec 간편장부",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Cancel leaves dw_excel and the file system untouched.
            if (this.saveFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            ls_file = this.saveFileDialog1.FileName;

            // Reset clears the rows from the previous export.
            this.dw_excel.Reset();

            // Rows are read by position, so the file follows the grid's current order, including
            // any header sort.
            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                this.dw_excel.InsertRow(i);

                this.dw_excel.SetItemString(i, "get_date", this.dw_list.GetItemString(i, "get_date"));
                this.dw_excel.SetItemString(i, "cp_name", this.dw_list.GetItemString(i, "cp_name"));
                this.dw_excel.SetItemString(i, "buy_date", this.dw_list.GetItemString(i, "buy_date"));
                this.dw_excel.SetItemString(i, "as_stock", this.dw_list.GetItemString(i, "as_stock"));
                this.dw_excel.SetItemString(i, "gettype", this.dw_list.GetItemString(i, "gettype"));
                // Amounts are copied as text so the header row inserted below can hold labels in
                // the same columns.
                this.dw_excel.SetItemString(i, "totalmoney", this.dw_list.GetItemDouble(i, "totalmoney").ToString());
                this.dw_excel.SetItemString(i, "totaltax", this.dw_list.GetItemDouble(i, "totaltax").ToString());
                this.dw_excel.SetItemString(i, "memo0", this.dw_list.GetItemString(i, "memo0"));
                this.dw_excel.SetItemString(i, "businessCode", this.dw_list.GetItemString(i, "businessCode"));
            }

            // The header is inserted at row 1 after the data, pushing every data row down by one.
            this.dw_excel.InsertRow(1);
            this.dw_excel.SetItemString(1, "get_date", "수신일자");
            this.dw_excel.SetItemString(1, "cp_name", "거래처");
            this.dw_excel.SetItemString(1, "buy_date", "작성일자");
            this.dw_excel.SetItemString(1, "as_stock", "품목");
            this.dw_excel.SetItemString(1, "gettype", "수신방법");
            this.dw_excel.SetItemString(1, "totalmoney", "공급가액");
            this.dw_excel.SetItemString(1, "totaltax", "세액");
            this.dw_excel.SetItemString(1, "memo0", "비고");
            this.dw_excel.SetItemString(1, "businessCode", "사업자번호");

            try
            {
                // Any SaveAs exception is reported as the file being open elsewhere.
                this.dw_excel.SaveAs(ls_file, Sybase.DataWindow.FileSaveAsType.Excel, false, Sybase.DataWindow.FileSaveAsEncoding.Utf8);
            }
            catch (Exception e1)
            {
                MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편장부",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void labelExcel_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Prints dw_list directly through its print dialog. F8 is the only shown route here,
        /// because the print label calls labelPrint_Click_1. AcceptText first commits the cell
        /// still being edited, so that value is printed.
        /// </summary>
        private void labelPrint_Click(object sender, System.EventArgs e)
        {
            this.dw_list.AcceptText();

            try
            {
                this.dw_list.PrintDialog();
            }
            catch (Exception e1)
            {
                String ls_millionaire = e1.Message;
                MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 상태를 확인해주십시오.", "obsatec 간편장부",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
        {
            // Value changes made while loading are ignored. After loading, each change reloads the
            // list.
            if (this.ib_load)
            {
                return;
            }

            this.readData();
        }

        /// <summary>
        /// Follows the same rule as the From picker: it is ignored while loading and otherwise
        /// reloads.
        /// </summary>
        private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.ib_load)
            {
                return;
            }

            this.readData();
        }

        /// <summary>
        /// Reloads with whatever filters are currently set. Enter in the search box also leads
        /// here.
        /// </summary>
        private void labelSearch_Click(object sender, System.EventArgs e)
        {
            this.readData();
        }

        /// <summary>
        /// Loads posting options from setupTable. With several rows the last one wins; with none,
        /// the flags keep their earlier values.
        /// </summary>
        private void loadSetUp()
        {
            this.ib_load = true;

            String ls_sql = "";

            if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection2.Open();
            }

            ls_sql = " select ";
            ls_sql += "		autoTaxNote, autoTaxStock, autoTaxNoteIn, taxCodeIn, ";
            ls_sql += "		taxNoteMemoIn, taxProjectIn, taxAutoPayNotIn ";
            ls_sql += " from ";
            ls_sql += "		setupTable ";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);
            System.Data.OleDb.OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();

            while (oleDbDataReader1.Read())
            {
                // Only the exact text "Y" turns an option on. Any other value turns it off.
                if (oleDbDataReader1.GetString(0) == "Y")
                {
                    this.ib_taxNote = true;
                }
                else
                {
                    this.ib_taxNote = false;
                }

                if (oleDbDataReader1.GetString(1) == "Y")
                {
                    this.ib_taxStock = true;
                }
                else
                {
                    this.ib_taxStock = false;
                }

                if (oleDbDataReader1.GetString(2) == "Y")
                {
                    this.ib_autoNote = true;
                }
                else
                {
                    this.ib_autoNote = false;
                }

                // The three text settings are copied as read. A null in any of these columns would
                // make GetString throw.
                this.is_code = oleDbDataReader1.GetString(3);
                this.is_noteMemo = oleDbDataReader1.GetString(4);
                this.is_project = oleDbDataReader1.GetString(5);

                // This sentinel value means no memo was chosen, and is stored as a single space.
                if (this.is_noteMemo == "미선택")
                {
                    this.is_noteMemo = " ";
                }

                if (oleDbDataReader1.GetString(6) == "Y")
                {
                    this.ib_autoPayNotOut = true;
                }
                else
                {
                    this.ib_autoPayNotOut = false;
                }
            }

            // The reader, the command and the connection are released in that order once all rows
            // are read.
            oleDbDataReader1.Close();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection2.Close();

            this.ib_load = false;
        }

        /// <summary>
        /// Every activation reloads the clients, the settings and the list. Rows not yet saved are
        /// discarded by the reload.
        /// </summary>
        private void FormTaxAccount2_Activated(object sender, System.EventArgs e)
        {
            // Clients load first, so the cp_name drop-down is filled before rows appear. Settings
            // load next, so they are current before any save or delete.
            this.loadClient();
            this.loadSetUp();
            this.readData();
            // Focus goes to the grid, so the shortcut keys in dw_list_DataWindowKeyDown work at
            // once.
            this.dw_list.Focus();
        }
        
        /// <summary>
        /// Fills the cp_name drop-down from clientTable. Names are ascending, and blank names are
        /// left out.
        /// </summary>
        private void loadClient()
		{
            // The child DataWindow behind the cp_name column supplies its drop-down list.
            DataWindowChild dwc_cp    = dw_list.GetChild("cp_name");

            String ls_sql = "";

            if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection2.Open();
            }

            try
            {
                ls_sql = " select ";
                ls_sql += "		clientName ";
                ls_sql += "	from ";
                ls_sql += "		clientTable ";
                ls_sql += " order by ";
                ls_sql += "		clientName asc";

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection2);
                System.Data.OleDb.OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();

                int row_cp;

                // The list is cleared first, so each activation rebuilds it without duplicates.
                dwc_cp.Reset();

                while (oleDbDataReader1.Read())
                {
                    if (oleDbDataReader1.GetString(0).Trim() == "")
                    {
                        continue;
                    }

                    // InsertRow(0) appends, so the child keeps the ascending order of the query.
                    row_cp = dwc_cp.InsertRow(0);
                    dwc_cp.SetItemString(row_cp, "notedata", oleDbDataReader1.GetString(0));
                }

                oleDbDataReader1.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception e1)
            {
                String ls_msg = e1.Message;
                MessageBox.Show(e1.Message);
            }
            
            // The connection is closed even when the query fails, because Close is outside the try
            // block.
            this.oleDbConnection2.Close();

            // AcceptText commits any cell still being edited before the reload that Activated runs
            // next.
            this.dw_list.AcceptText();
            this.dw_list.Refresh();
		}

        /// <summary>
        /// Wired to the form's Leave event in InitializeComponent and does nothing. The same holds
        /// for the Deactivate, Closing, Resize and StyleChanged handlers below.
        /// </summary>
        private void FormTaxAccount2_Leave(object sender, System.EventArgs e)
        {
            
        }

        private void FormTaxAccount2_Deactivate(object sender, System.EventArgs e)
        {
            
        }

        private void FormTaxAccount2_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void FormTaxAccount2_Resize(object sender, System.EventArgs e)
        {
        }

        private void FormTaxAccount2_StyleChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Opens the month calendar beside the row when focus enters buy_date or get_date. The
        /// position is computed from the current row's place on the visible page, and focus then
        /// moves to as_stock.
        /// </summary>
        private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
        {
            // Every column gets Hangul input mode on focus.
            dw_list.ImeMode = ImeMode.Hangul;

            if (e.ColumnName == "buy_date" || e.ColumnName == "get_date")
            {
                int y = 0;

                // FirstRowOnPage comes back as text holding the number of the topmost visible row.
                int nowRow = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());

                // x is the vertical offset and y the horizontal one. Each list row is 24 pixels
                // high below a 63-pixel header area. For example, current row 5 with first visible
                // row 1 gives 63 + 5 * 24 = 183.
                int x = 63 + (dw_list.CurrentRow - nowRow + 1) * 24;
                // z is the calendar's bottom edge if it is placed below the row.
                int z = x + this.monthCalendar1.Height;

                // If the calendar's bottom plus 136 pixels of margin would pass the parent form's
                // height, the calendar is placed above the row instead of below it.
                if (z + 36 + 60 + 40> ((Form)this.ParentForm).Height)
                {
                    // When placed above the row, the top is the row's upper edge plus 10, minus
                    // the calendar height. For current row 5 with first visible row 1, this is 63
                    // + 4 * 24 + 10 = 169, minus the height.
                    x = 63 + (dw_list.CurrentRow - nowRow) * 24 + 10 - this.monthCalendar1.Height;
                }

                if (e.ColumnName == "buy_date")
                {
                    // The left positions 90 and 165 are also the signal read back in
                    // monthCalendar1_DateSelected, where Left == 90 means buy_date. Change both
                    // places together.
                    y = 90;
                }
                else
                {
                    y = 165;
                }

                monthCalendar1.Location = new System.Drawing.Point(y, x);
                monthCalendar1.Visible = true;
                // The calendar and dw_list share panel1, so BringToFront keeps the calendar drawn
                // over the grid.
                monthCalendar1.BringToFront();
                // Focus moves off the date cell, so the date is only set through the calendar.
                dw_list.SetColumn("as_stock");
            }
        }

        /// <summary>
        /// Prints through dw_print, which shares the grid's rows, after setting a fixed zoom and
        /// the header texts for the period and the company name.
        /// </summary>
        private void labelPrint_Click_1(object sender, System.EventArgs e)
        {
            // dw_print shows dw_list's rows, including unsaved edits and the current sort.
            dw_list.ShareData(dw_print);

            double ld_width = 640;
            double ld_mdi_width = 924;
            double ld_percent = 100;

            // The zoom is 640 / 924 * 100 = 69.26, which becomes 69 percent after rounding.
            double ld_modify = (ld_width / ld_mdi_width) * ld_percent;

            dw_print.Modify("datawindow.zoom = '" + Convert.ToInt32(ld_modify) + "'");

            // Each long date string must have at least 13 characters. A shorter one throws here,
            // outside the try block.
            dw_print.Modify("t_date.text = '일 자 : " + dateTimePickerFrom.Value.ToLongDateString().Substring(0, 13) + " ~ " + dateTimePickerTo.Value.ToLongDateString().Substring(0, 13) + "'");
            // The company name comes from millionaireMain.is_name and is placed inside quotes in
            // the Modify expression.
            dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

            try
            {
                // Any exception from printing is reported with one general message.
                dw_print.PrintDialog(true);
            }
            catch (Exception e1)
            {
                MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편장부",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Appends a blank invoice dated today in both date columns, focuses and highlights it,
        /// scrolls to it and marks it "I". Nothing is written until saveData runs.
        /// </summary>
        private void labelAdd_Click(object sender, System.EventArgs e)
        {
            String ls_date = "";

            // An open calendar is closed, so it does not sit over the new row.
            monthCalendar1.Visible = false;

            // InsertRow(0) appends the new row at the end of the list.
            int li_row = dw_list.InsertRow(0);

            // A one-digit month gives five characters here and gets a leading zero. For example,
            // 2024 and 3 give "202403".
            ls_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString();

            if (ls_date.Length != 6)
            {
                ls_date = DateTime.Now.Year.ToString() + "0" + DateTime.Now.Month.ToString();
            }

            // A day below 10 gets a leading zero, so day 5 adds "05".
            if (DateTime.Now.Day < 10)
            {
                ls_date = ls_date + "0" + DateTime.Now.Day.ToString();
            }
            else
            {
                ls_date = ls_date + DateTime.Now.Day.ToString();
            }

            this.dw_list.SetRow(li_row);
            this.dw_list.SelectRow(li_row, true);
            this.dw_list.SetItemString(li_row, "get_date", ls_date);
            this.dw_list.SetItemString(li_row, "buy_date", ls_date);
            this.dw_list.ScrollToRow(li_row);

            // "I" marks the row for INSERT in saveData and for list-only removal in
            // buttonDelete_Click.
            this.dw_list.SetItemString(li_row, "row_status", "I");
        }

        private void comboBoxSort_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.sortList();
        }

        /// <summary>
        /// SetSort takes "column a" or "column d". An empty list is skipped.
        /// </summary>
        private void sortList()
        {
            // SetSort stores the expression, and Sort then reorders the rows with it.
            if (this.dw_list.RowCount > 0)
            {
                this.dw_list.SetSort(this.is_sort + " " + this.is_sortType);
                this.dw_list.Sort();
            }
        }

        /// <summary>
        /// Handles the save label and F2.
        /// </summary>
        private void labelSave_Click(object sender, System.EventArgs e)
        {
            this.saveData();
        }

        /// <summary>
        /// Writes pending grid rows to the databases. A first pass validates every row and counts
        /// the unsaved ones. A second pass inserts "I" rows and updates "U" rows in
        /// taxAccountGetTable, adding or rewriting linked noteData entries when the loaded options
        /// call for it. Both connections stay open for the whole write pass and are closed before
        /// readData reloads the grid.
        /// </summary>
        private void saveData()
        {
            String ls_sql      = "";

            String ls_stock = "";

            // ta_no of the invoice just inserted, or 0. It is reset for each inserted row.
            int li_ta_no = 0;

            // Declared outside the row loop. When is_project is not "Y", it is never assigned and
            // keeps its initial 0, which becomes the p_no of every new ledger entry.
            double ld_exCnt = 0;

            int li_rCnt = 0;

            // AcceptText commits the value still being edited in the current cell before the rows
            // are validated.
            this.dw_list.AcceptText();

            // All rows are validated before anything is written. The first bad row stops the save
            // with nothing written.
            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                if (this.dw_list.GetItemString(i, "row_status") != "N")
                {
                    li_rCnt++;
                }

                // Dates must be exactly eight characters with no spaces. This matches the yyyyMMdd
                // form used by readData and the calendar, for example "20200120".
                if (this.dw_list.GetItemString(i, "get_date").Length != 8)
                {
                    MessageBox.Show("수신일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20", "obsatec 간편장부",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // Eight characters can still hold a space, so spaces are checked separately. For
                // example, "2020 120" has length 8 and is refused.
                if (this.dw_list.GetItemString(i, "get_date").IndexOf(" ") > -1)
                {
                    MessageBox.Show("수신일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20", "obsatec 간편장부",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                if (this.dw_list.GetItemString(i, "buy_date").Length != 8)
                {
                    MessageBox.Show("발행일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20", "obsatec 간편장부",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                if (this.dw_list.GetItemString(i, "buy_date").IndexOf(" ") > -1)
                {
                    MessageBox.Show("발행일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20", "obsatec 간편장부",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // Only a null business number is refused. A blank one passes and is stored as one
                // space further down.
                if (this.dw_list.IsItemNull(i, "businessCode"))
                {
                    MessageBox.Show("사업자번호가 입력되지않은 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.", "obsatec 간편장부",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }
            }

            // li_rCnt counts rows whose status is not "N". With none, nothing is opened or
            // written.
            if (li_rCnt == 0)
            {
                MessageBox.Show("저장할 자료가 없습니다.", "obsatec 간편장부",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            if (this.oleDbConnection2.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection2.Open();
            }

            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                // Rows marked "N" match neither branch and are skipped.
                if (this.dw_list.GetItemString(i, "row_status") == "I")
                {
                    ls_sql = " insert into taxAccountGetTable ";
                    ls_sql += "		(get_date, cp_name, totaltax, memo0, buy_date, totalmoney, as_stock, gettype, businessCode, ta_status) ";
                    ls_sql += " values ";
                    // OLE DB binds these parameters by position, not by name. The Parameters.Add
                    // calls below must follow the column order of this VALUES list.
                    ls_sql += "		(@get_date, @cp_name, @totaltax, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @businessCode, @ta_status) ";

                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                    this.oleDbCommand1.Parameters.Add("@get_date", this.dw_list.GetItemString(i, "get_date"));
                    this.oleDbCommand1.Parameters.Add("@cp_name", this.dw_list.GetItemString(i, "cp_name"));

                    // A null amount is written back as 0 on the row itself before binding, so the
                    // list and the table agree.
                    if (this.dw_list.IsItemNull(i, "totaltax"))
                    {
                        this.dw_list.SetItemDouble(i, "totaltax", 0);
                    }

                    this.oleDbCommand1.Parameters.Add("@totaltax", this.dw_list.GetItemDouble(i, "totaltax"));
                    this.oleDbCommand1.Parameters.Add("@memo0", this.dw_list.GetItemString(i, "memo0"));
                    this.oleDbCommand1.Parameters.Add("@buy_date", this.dw_list.GetItemString(i, "buy_date"));

                    if (this.dw_list.IsItemNull(i, "totalmoney"))
                    {
                        this.dw_list.SetItemDouble(i, "totalmoney", 0);
                    }

                    this.oleDbCommand1.Parameters.Add("@totalmoney", this.dw_list.GetItemDouble(i, "totalmoney"));
                    this.oleDbCommand1.Parameters.Add("@as_stock", this.dw_list.GetItemString(i, "as_stock"));
                    this.oleDbCommand1.Parameters.Add("@gettype", this.dw_list.GetItemString(i, "gettype"));

                    // A blank business number is stored as a single space. readData reads every
                    // text column with GetString, which throws on a null field.
                    if (this.dw_list.GetItemString(i, "businessCode").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@businessCode", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@businessCode", this.dw_list.GetItemString(i, "businessCode"));
                    }

                    this.oleDbCommand1.Parameters.Add("@ta_status", this.dw_list.GetItemString(i, "ta_status"));

                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();

                    // li_ta_no stays 0 when neither ib_taxNote nor ib_taxStock is set, so the
                    // ledger entry below is then written with ta_no 0.
                    li_ta_no = 0;

                    // With either option on, the new key is read back before any ledger entry is
                    // written.
                    if (ib_taxNote || ib_taxStock)
                    {
                        ls_sql = " select ";
                        // The largest ta_no is taken as the key of the row just inserted. It links
                        // the ledger entry to this invoice.
                        ls_sql += "		max(ta_no) ";
                        ls_sql += "	from ";
                        ls_sql += "		taxAccountGetTable ";

                        this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                        li_ta_no = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                        this.oleDbCommand1.Dispose();
                    }

                    // ib_autoNote alone decides whether a ledger entry is made. It does not depend
                    // on ib_taxNote or ib_taxStock.
                    if (ib_autoNote)
                    {
                        ls_stock = this.dw_list.GetItemString(i, "as_stock");

                        // When is_project is "Y", the new ledger entry takes the p_no of an
                        // existing entry whose detail starts with the item text.
                        if (this.is_project == "Y")
                        {
                            ls_sql = " select ";
                            ls_sql += "		count(*) ";
                            ls_sql += "	from ";
                            ls_sql += "		noteData ";
                            ls_sql += "	where ";
                            ls_sql += "		noteDetail like @noteDetail";
                            ls_sql += "		and cashNoteOnly = 'N' ";

                            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                            // The trailing "%" makes this a prefix match, so the item "paper"
                            // matches the detail "paper A4".
                            oleDbCommand1.Parameters.Add("@noteDetail", ls_stock + "%");

                            try
                            {
                                // ld_exCnt first holds the match count. If matches exist, the next
                                // query overwrites it with the p_no of the first matching row. It
                                // is 0 when nothing matches or a query fails.
                                ld_exCnt = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                            }
                            catch (Exception e1)
                            {
                                ld_exCnt = 0;
                            }

                            oleDbCommand1.Dispose();

                            if (ld_exCnt > 0)
                            {
                                ls_sql = " select ";
                                ls_sql += "		p_no ";
                                ls_sql += "	from ";
                                ls_sql += "		noteData ";
                                ls_sql += "	where ";
                                ls_sql += "		noteDetail like @noteDetail";
                                ls_sql += "		and cashNoteOnly = 'N' ";

                                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                                oleDbCommand1.Parameters.Add("@noteDetail", ls_stock + "%");

                                try
                                {
                                    // A null p_no turns into empty text, which Convert.ToInt32
                                    // rejects, so the catch sets 0.
                                    ld_exCnt = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                                }
                                catch (Exception e1)
                                {
                                    ld_exCnt = 0;
                                }

                                oleDbCommand1.Dispose();
                            }
                        }

                        double ld_nrec = 0;

                        ls_sql = " insert into noteData ";
                        ls_sql += "		(notedate, codeid, notecompany, notedetail, b_money, b_tax, b_cashNoteMoney, noterecipt, notememo, p_no, ta_no) ";
                        ls_sql += "	values ";
                        // The parameter order below must match this VALUES list for the same
                        // positional-binding reason.
                        ls_sql += "		(@notedate, @codeid, @notecompany, @notedetail, @b_money, @b_tax, @b_cashNoteMoney, @noterecipt, @notememo, @p_no, @ta_no) ";

                        oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                        oleDbCommand1.Parameters.Add("@notedate", this.dw_list.GetItemString(i, "get_date"));
                        oleDbCommand1.Parameters.Add("@codeid", this.is_code);
                        oleDbCommand1.Parameters.Add("@notecompany", this.dw_list.GetItemString(i, "cp_name"));
                        oleDbCommand1.Parameters.Add("@notedetail", ls_stock);
                        oleDbCommand1.Parameters.Add("@b_money", this.dw_list.GetItemDouble(i, "totalmoney"));
                        oleDbCommand1.Parameters.Add("@b_tax", this.dw_list.GetItemDouble(i, "totaltax"));
                        // The cash amount is supply value plus tax. For example, 100000 + 10000 =
                        // 110000.
                        oleDbCommand1.Parameters.Add("@b_cashNoteMoney", this.dw_list.GetItemDouble(i, "totalmoney") + this.dw_list.GetItemDouble(i, "totaltax"));

                        // Every entry written here has noterecipt 3.
                        ld_nrec = 3;

                        oleDbCommand1.Parameters.Add("@noterecipt", ld_nrec);
                        oleDbCommand1.Parameters.Add("@notememo", this.is_noteMemo);

                        oleDbCommand1.Parameters.Add("@p_no", ld_exCnt);
                        oleDbCommand1.Parameters.Add("@ta_no", li_ta_no);
                        oleDbCommand1.ExecuteNonQuery();
                        oleDbCommand1.Dispose();

                        ((millionaireMain)this.ParentForm).readCashManagerAgain();
                    }
                }
                else if (this.dw_list.GetItemString(i, "row_status") == "U")
                {
                    ls_sql = " update ";
                    ls_sql += "		taxAccountGetTable ";
                    ls_sql += "	set ";
                    ls_sql += "		get_date = @get_date, ";
                    ls_sql += "		cp_name = @cp_name, ";
                    ls_sql += "		totaltax = @totaltax, ";
                    ls_sql += "		memo0 = @memo0, ";
                    ls_sql += "		buy_date = @buy_date, ";
                    ls_sql += "		totalmoney = @totalmoney, ";
                    ls_sql += "		as_stock = @as_stock, ";
                    ls_sql += "		gettype = @gettype, ";
                    ls_sql += "		ta_status = @ta_status, ";
                    ls_sql += "		businessCode = @businessCode ";
                    ls_sql += "	where ";
                    // The parameters are added in the same order as these placeholders, ending
                    // with ta_no, because binding is positional.
                    ls_sql += "		ta_no = @ta_no ";

                    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
                    this.oleDbCommand1.Parameters.Add("@get_date", this.dw_list.GetItemString(i, "get_date"));
                    this.oleDbCommand1.Parameters.Add("@cp_name", this.dw_list.GetItemString(i, "cp_name"));
                    this.oleDbCommand1.Parameters.Add("@totaltax", this.dw_list.GetItemDouble(i, "totaltax"));
                    this.oleDbCommand1.Parameters.Add("@memo0", this.dw_list.GetItemString(i, "memo0"));
                    this.oleDbCommand1.Parameters.Add("@buy_date", this.dw_list.GetItemString(i, "buy_date"));
                    this.oleDbCommand1.Parameters.Add("@totalmoney", this.dw_list.GetItemDouble(i, "totalmoney"));
                    this.oleDbCommand1.Parameters.Add("@as_stock", this.dw_list.GetItemString(i, "as_stock"));
                    this.oleDbCommand1.Parameters.Add("@gettype", this.dw_list.GetItemString(i, "gettype"));
                    this.oleDbCommand1.Parameters.Add("@ta_status", this.dw_list.GetItemString(i, "ta_status"));

                    if (this.dw_list.GetItemString(i, "businessCode").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@businessCode", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@businessCode", this.dw_list.GetItemString(i, "businessCode"));
                    }

                    this.oleDbCommand1.Parameters.Add("@ta_no", this.dw_list.GetItemDouble(i, "ta_no"));

                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();

                    // The linked ledger entry is rewritten only when both ib_taxNote and
                    // ib_autoNote are on and such an entry exists for this ta_no.
                    if (ib_taxNote)
                    {
                        ls_stock = this.dw_list.GetItemString(i, "as_stock");

                        if (ib_autoNote)
                        {
                            int li_inCnt = 0;

                            ls_sql = " select ";
                            ls_sql += "		count (*) ";
                            ls_sql += "	from ";
                            ls_sql += "		noteData ";
                            ls_sql += "	where ";
                            ls_sql += "		ta_no = " + this.dw_list.GetItemDouble(i, "ta_no").ToString();
                            ls_sql += "		and b_money + b_tax <> 0 ";
                            ls_sql += "		and cashNoteOnly = 'N' ";

                            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                            try
                            {
                                // Here Convert.ToInt32 takes the scalar directly. A failure counts
                                // as no linked entry.
                                li_inCnt = Convert.ToInt32(oleDbCommand1.ExecuteScalar());
                            }
                            catch (Exception e1)
                            {
                                li_inCnt = 0;
                            }
                            oleDbCommand1.Dispose();

                            // Date, company, detail and the three amounts are copied from the row.
                            // The entry's code, memo and p_no are left as they were.
                            if (li_inCnt > 0)
                            {
                                ls_sql = " update ";
                                ls_sql += "		noteData ";
                                ls_sql += "	set ";
                                ls_sql += "		notedate = @notedate, ";
                                ls_sql += "		notecompany = @notecompany, ";
                                ls_sql += "		notedetail = @notedetail, ";
                                ls_sql += "		b_cashNoteMoney = @b_cashNoteMoney, ";
                                ls_sql += "		b_money = @b_money, ";
                                ls_sql += "		b_tax = @b_tax ";
                                ls_sql += "	where ";
                                // The parameter order below (notedate, notecompany, notedetail,
                                // b_cashNoteMoney, b_money, b_tax, ta_no) matches the SET and
                                // WHERE order above.
                                ls_sql += "		ta_no = @ta_no ";
                                ls_sql += "		and b_money + b_tax <> 0 ";

                                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                                oleDbCommand1.Parameters.Add("@notedate", this.dw_list.GetItemString(i, "get_date"));
                                oleDbCommand1.Parameters.Add("@notecompany", this.dw_list.GetItemString(i, "cp_name"));
                                oleDbCommand1.Parameters.Add("@notedetail", ls_stock);
                                oleDbCommand1.Parameters.Add("@b_cashNoteMoney", this.dw_list.GetItemDouble(i, "totalmoney") + this.dw_list.GetItemDouble(i, "totaltax"));
                                oleDbCommand1.Parameters.Add("@b_money", this.dw_list.GetItemDouble(i, "totalmoney"));
                                oleDbCommand1.Parameters.Add("@b_tax", this.dw_list.GetItemDouble(i, "totaltax"));
                                oleDbCommand1.Parameters.Add("@ta_no", this.dw_list.GetItemDouble(i, "ta_no"));
                                oleDbCommand1.ExecuteNonQuery();
                                oleDbCommand1.Dispose();

                                ((millionaireMain)this.ParentForm).readCashManagerAgain();
                            }

                        }
                    }
                }
            }

            // Both connections close before the reload. readData reopens the invoice connection on
            // its own.
            this.oleDbConnection2.Close();
            this.oleDbConnection1.Close();

            // The reload clears every "I" and "U" status, since rows come back fresh from the
            // table.
            this.readData();

            // The confirmation appears after the reload, so the grid already shows the stored
            // data.
            MessageBox.Show("저장하였습니다.", "obsatec 간편장부",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Wired to the search-column combo but empty. A new column takes effect at the next
        /// search, date change or activation.
        /// </summary>
        private void comboBoxSearch_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Sorts by a column when its header text is double-clicked. Double-clicks on any other
        /// object change nothing.
        /// </summary>
        private void dw_list_DoubleClick(object sender, System.EventArgs e)
        {
            // ObjectUnderMouse names the graphic object under the pointer, such as a header text
            // or a column.
            String ls_sortKey = dw_list.ObjectUnderMouse.Gob.Name;

            // Header text objects are named after their column plus "_tt1" or "_tt2". For example,
            // "cp_name_tt1" sorts by cp_name.
            if (ls_sortKey.EndsWith("_tt1") || ls_sortKey.EndsWith("_tt2"))
            {
                // Every header double-click flips the direction, including one that switches to a
                // new column.
                if (this.is_sortType == "d")
                {
                    this.is_sortType = "a";
                }
                else
                {
                    this.is_sortType = "d";
                }

                // Both suffixes are stripped, so "buy_date_tt2" leaves "buy_date".
                this.is_sort = ls_sortKey.Replace("_tt1", "").Replace("_tt2", "");

                this.sortList();
            }
        }

        /// <summary>
        /// The shortcuts are Ctrl+Insert to add, Ctrl+Delete to delete, F2 to save, F7 to export
        /// and F8 to print. F8 calls labelPrint_Click, not the print button's handler. The handlers
        /// are passed null event args.
        /// </summary>
        private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The designer also routes the KeyDown events of comboBoxSearch and both date pickers
            // here, so the shortcuts work from those controls too.
            if (e.KeyCode == System.Windows.Forms.Keys.Insert)
            {
                if (e.Control)
                {
                    this.labelAdd_Click(sender, null);
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                if (e.Control)
                {
                    this.buttonDelete_Click(sender, null);
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                this.labelSave_Click(sender, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F7)
            {
                this.labelExcelDetail_Click(sender, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F8)
            {
                this.labelPrint_Click(sender, null);
            }
        }

        /// <summary>
        /// Repeats the grid's shortcut mapping for the search box, including the F8 route to
        /// labelPrint_Click.
        /// </summary>
        private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Insert)
            {
                if (e.Control)
                {
                    this.labelAdd_Click(sender, null);
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                if (e.Control)
                {
                    this.buttonDelete_Click(sender, null);
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                this.labelSave_Click(sender, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F7)
            {
                this.labelExcelDetail_Click(sender, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F8)
            {
                this.labelPrint_Click(sender, null);
            }

            // Enter in the search box runs the search, in addition to the shortcut keys above.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.labelSearch_Click(sender, null);
            }
        }

        private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void dw_list_Click(object sender, System.EventArgs e)
        {
            // A click anywhere in the list closes an open calendar without changing a date.
            monthCalendar1.Visible = false;
        }

        private void monthCalendar1_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
        {
            
        }

        /// <summary>
        /// Writes the picked day, as a yyyyMMdd string, into the date column that opened the
        /// calendar, and marks the row as edited.
        /// </summary>
        private void monthCalendar1_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
        {
            String ls_cDate = "";

            // The calendar is hidden before the value is written, so it closes even if a later
            // step throws.
            monthCalendar1.Visible = false;

            ls_cDate = monthCalendar1.SelectionStart.Year.ToString() + monthCalendar1.SelectionStart.Month.ToString();

            // A length of 5 means a one-digit month. For example, 2024 and 3 give "20243", which
            // becomes "202403". Day 5 then gives "20240305".
            if (ls_cDate.Length == 5)
            {
                ls_cDate = monthCalendar1.SelectionStart.Year.ToString() + "0" + monthCalendar1.SelectionStart.Month.ToString();
            }

            if (monthCalendar1.SelectionStart.Day < 10)
            {
                ls_cDate = ls_cDate + "0" + monthCalendar1.SelectionStart.Day.ToString();
            }
            else
            {
                ls_cDate = ls_cDate + monthCalendar1.SelectionStart.Day.ToString();
            }

            // The calendar's left position, set in dw_list_ItemFocusChanged, is the only record of
            // which date column opened it. 90 means buy_date; anything else means get_date.
            if (monthCalendar1.Left == 90)
            {
                // CurrentRow is still the row whose date cell opened the calendar, because
                // dw_list_ItemFocusChanged moved only the column, to as_stock.
                dw_list.SetItemString(dw_list.CurrentRow, "buy_date", ls_cDate);
            }
            else
            {
                dw_list.SetItemString(dw_list.CurrentRow, "get_date", ls_cDate);
            }

            // Picking a date counts as an edit, so an unchanged row becomes "U".
            if (this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status") == "N")
            {
                this.dw_list.SetItemString(this.dw_list.CurrentRow, "row_status", "U");
            }
        }

        private void comboBoxTaStatus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Selection changes made during load do not trigger a reload.
            if (ib_load == true)
            {
                return;
            }

            this.readData();
        }

        /// <summary>
        /// Records the press point, so a following move event at the same point does not count as
        /// movement.
        /// </summary>
        private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // This handler does nothing unless the application-wide ib_checkDwByMouse flag is on.
            if (millionaireMain.ib_checkDwByMouse == false)
            {
                return;
            }

            // e.Location is relative to the grid.
            ip_nowMousePosition = e.Location;
        }

        /// <summary>
        /// Runs for each pointer move over the grid while ib_checkDwByMouse is on.
        /// </summary>
        private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (millionaireMain.ib_checkDwByMouse == false)
            {
                return;
            }

            // Repeated move events at the same point are ignored, so F9 is sent only when the
            // pointer actually moves.
            if (ip_nowMousePosition == e.Location) return;

            ip_nowMousePosition = e.Location;

            // SendKeys posts the keystroke to the focused window. None of this form's key handlers
            // map F9.
            System.Windows.Forms.SendKeys.Send("{F9}");
        }
	}
}
