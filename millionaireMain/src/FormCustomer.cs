using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data.OleDb;

namespace millionaireMain
{
	public class FormCustomer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
	private System.Windows.Forms.Label labelSave;
	private System.Windows.Forms.Label labelAdd;
	private System.Windows.Forms.Label labelDelete;
	/// <summary>
	/// The visible, editable grid; row_status and customerid are hidden columns in it, set in the
	/// constructor, yet every save and delete depends on them.
	/// </summary>
	private Sybase.DataWindow.DataWindowControl dw_list;
	/// <summary>
	/// Built in the constructor rather than by the designer and never added to a control
	/// collection, so it only serves as a buffer that labelExcel_Click fills and saves to a file.
	/// </summary>
	private Sybase.DataWindow.DataWindowControl dw_excel;
	/// <summary>
	/// Also built in code and kept out of the layout; labelPrint_Click shares dw_list's data into
	/// it, so it prints whatever the grid currently holds, including unsaved edits.
	/// </summary>
	private Sybase.DataWindow.DataWindowControl dw_print;
	private System.Windows.Forms.Panel panel1;
	private OleDbConnection oleDbConnection1;
	private OleDbCommand oleDbCommand1;
		/// <summary>
		/// While true, dw_list_ItemChanged and dw_list_RowFocusChanging return at once; loadData
		/// and labelAdd_Click raise it around their own row changes and lower it afterwards.
		/// </summary>
		private bool ib_retrieve;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.ComboBox comboBoxSearch;
	private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    private System.Windows.Forms.Label labelPrint;
        private System.Windows.Forms.Label labelExcel;
        private Label labelReadExcel;

		private System.ComponentModel.Container components = null;
        
        /// <summary>
        /// Last mouse position seen over the grid; dw_list_MouseMove compares against it so a
        /// repeated report of the same point sends nothing.
        /// </summary>
        private Point ip_nowMousePosition = Control.MousePosition;

        /// <summary>
        /// Column name currently sorted on; dw_list_DoubleClick replaces it with the clicked
        /// header's column and sortList joins it with is_sortType.
        /// </summary>
        string is_sort = "customerdate";
        /// <summary>
        /// Sort direction, a for ascending or d for descending, as the DataWindow SetSort syntax
        /// expects; one shared value, so a double-click on any header flips it.
        /// </summary>
        string is_sortType = "a";

		/// <summary>
		/// Points the connection at the database file and the grids at the library before the form
		/// loads, so loadData can run from the Load event.
		/// </summary>
		public FormCustomer()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            //
            string startupPath = Application.StartupPath;
            // When the shared folder setting holds the default marker text, the database file is
            // looked for next to the executable; otherwise the configured folder is used. Both
            // branches open the same file name through Jet 4.0.
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
                    "Data Source=\"" + startupPath + "\\Millionaire.dtz\";" +
                    "User ID=Admin;" +
                    "Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            else
            {
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
                    "Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";" +
                    "User ID=Admin;" +
                    "Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }

            // Resets the library path from the startup folder at run time, overriding the fixed
            // path the designer stored, so the form works wherever the program is installed.
            dw_list.LibraryList = startupPath + @"\millionaire.pbl";
            dw_list.DataWindowObject = "dw_customer";
            // 목록의 양식 (millionaire.pbl 의 dw_customer) : 새 행의 초기값, 숨김 컬럼, 제목
            dw_list.Modify("customerdate.initial='' customername.initial='' ctel1.initial='' ctel2.initial='' hp.initial='' cemail.initial='' caddress.initial='' c_zip.initial='' customermemo.initial='' row_status.visible=0 customerid.visible=0 "
                + "customerdate_tt1.text='등록일자' customername_tt1.text='고객명' ctel1_tt1.text='생년월일' ctel2_tt1.text='연락처' hp_tt1.text='휴대전화' cemail_tt1.text='이메일' caddress_tt1.text='주소' c_zip_tt1.text='우편번호' customermemo_tt1.text='비고'");

            // The export grid uses its own DataWindow object whose columns must keep the names
            // labelExcel_Click writes to.
            dw_excel = new Sybase.DataWindow.DataWindowControl();
            dw_excel.LibraryList = startupPath + @"\millionaire.pbl";
            dw_excel.DataWindowObject = "dw_customer_excel";

            dw_print = new Sybase.DataWindow.DataWindowControl();
            dw_print.LibraryList = startupPath + @"\millionaire.pbl";
            dw_print.DataWindowObject = "dw_customer_print";

            //
            dw_list.SetRedrawOn();
            // Redraw is switched on for the export and print grids because neither is ever drawn
            // through the normal layout pass.
            dw_excel.SetRedrawOn();
            dw_print.SetRedrawOn();
		}

		/// <summary>
		/// Standard designer disposal; the connection, command and the two code-built grids are not
		/// in the components container, so nothing here disposes them.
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
		/// Designer layout: a toolbar panel docked on top with the action labels, search combo and
		/// text box, and the grid filling the rest. Beyond layout it wires the events: label clicks
		/// to the action handlers, the combo's KeyDown to the grid's key handler so shortcuts work
		/// there too, and the form's Load event to FormCodeManager_Load.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCustomer));
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelReadExcel = new System.Windows.Forms.Label();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelExcel = new System.Windows.Forms.Label();
			this.comboBoxSearch = new System.Windows.Forms.ComboBox();
			this.labelSearch = new System.Windows.Forms.Label();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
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
			this.panel2.Controls.Add(this.labelReadExcel);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelExcel);
			this.panel2.Controls.Add(this.comboBoxSearch);
			this.panel2.Controls.Add(this.labelSearch);
			this.panel2.Controls.Add(this.textBoxSearch);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.labelAdd);
			this.panel2.Controls.Add(this.labelDelete);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
			// 
			// labelReadExcel
			// 
			this.labelReadExcel.BackColor = System.Drawing.Color.DarkGray;
			this.labelReadExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelReadExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelReadExcel.Image")));
			this.labelReadExcel.Location = new System.Drawing.Point(379, 8);
			this.labelReadExcel.Name = "labelReadExcel";
			this.labelReadExcel.Size = new System.Drawing.Size(76, 20);
			this.labelReadExcel.TabIndex = 137;
			this.labelReadExcel.Text = "엑셀 읽기";
			this.labelReadExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelReadExcel.Click += new System.EventHandler(this.labelReadExcel_Click);
			// 
			// labelPrint
			// 
			this.labelPrint.BackColor = System.Drawing.Color.DarkGray;
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(535, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 136;
			this.labelPrint.Text = "프린트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelExcel
			// 
			this.labelExcel.BackColor = System.Drawing.Color.DarkGray;
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(457, 8);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 135;
			this.labelExcel.Text = "엑셀 저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// comboBoxSearch
			// 
			this.comboBoxSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSearch.Items.AddRange(new object[] {
															"고객명",
															"생년월일",
															"연락처",
															"이메일",
															"주소",
															"비고",
															"휴대전화"});
			this.comboBoxSearch.Location = new System.Drawing.Point(13, 7);
			this.comboBoxSearch.Name = "comboBoxSearch";
			this.comboBoxSearch.Size = new System.Drawing.Size(121, 20);
			this.comboBoxSearch.TabIndex = 134;
			this.comboBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelSearch
			// 
			this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
			this.labelSearch.Location = new System.Drawing.Point(280, 8);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(76, 20);
			this.labelSearch.TabIndex = 133;
			this.labelSearch.Text = "검 색";
			this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Location = new System.Drawing.Point(135, 7);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(140, 21);
			this.textBoxSearch.TabIndex = 133;
			this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(913, 8);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 129;
			this.labelSave.Text = "저 장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// labelAdd
			// 
			this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(759, 8);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "고객 등록";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(836, 8);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_customer";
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
			this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(992, 482);
			this.panel1.TabIndex = 136;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "obsatec 간편장부_고객관리";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			//
			// FormCustomer
			//
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormCustomer";
			this.ShowInTaskbar = false;
			this.Text = "고객 관리";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormCustomer_Activated);
			//
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Selects the first search field before the first load; loadData reads SelectedIndex to
		/// pick the column, and an index of -1 would match none of its branches.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			comboBoxSearch.SelectedIndex = 0;
			this.loadData();
		}

		/// <summary>
		/// Rebuilds the grid from the database: an optional where clause chosen by the combo index,
		/// one OleDb parameter carrying the search text, then every row appended to dw_list. Called
		/// at load, on search, after saving and after an Excel import, so it also discards any
		/// unsaved rows and clears their row_status marks.
		/// </summary>
		private void loadData()
		{
			String sqlSyntax = "";
			int rowCount = 0;

			sqlSyntax = " select ";
			sqlSyntax += "\t\tcustomerid, customerdate, customername, ctel1, ctel2, cemail, caddress, customermemo, hp, c_zip ";
			sqlSyntax += "\tfrom ";
			sqlSyntax += "\t\tcustomerTable ";
			// Only a non-blank, trimmed search text adds a filter; blank text returns the whole
			// table.
			if (this.textBoxSearch.Text.Trim() != "") {
				sqlSyntax += " where ";
                // Index order must match the combo's item order set in InitializeComponent: 0
                // customername, 1 ctel1, 2 ctel2, 3 cemail, 4 caddress, 5 customermemo, 6 hp. An
                // index past 6 leaves a bare where in the text.
                if (this.comboBoxSearch.SelectedIndex == 0)
                {
                    sqlSyntax += "\t\tcustomername like @dataValue ";
                }
                else if (this.comboBoxSearch.SelectedIndex == 1)
                {
                    sqlSyntax += "\t\tctel1 like @dataValue";
                }
                else if (this.comboBoxSearch.SelectedIndex == 2)
                {
                    sqlSyntax += "\t\tctel2 like @dataValue";
                }
                else if (this.comboBoxSearch.SelectedIndex == 3)
                {
                    sqlSyntax += "\t\tcemail like @dataValue";
                }
                else if (this.comboBoxSearch.SelectedIndex == 4)
                {
                    sqlSyntax += "\t\tcaddress like @dataValue";
                }
                else if (this.comboBoxSearch.SelectedIndex == 5)
                {
                    sqlSyntax += "\t\tcustomermemo like @dataValue";
                }
                else if (this.comboBoxSearch.SelectedIndex == 6)
                {
                    sqlSyntax += "\t\thp like @dataValue";
                }
			}
			// The database order is only the starting order; sortList re-sorts by the header the
			// user last chose.
			sqlSyntax += "\torder by customerdate asc, customername asc ";

			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}

			// Jet OLE DB binds parameters by position, not by name, so the single @dataValue
			// placeholder takes the one value added below.
			this.oleDbCommand1 = new OleDbCommand(sqlSyntax, this.oleDbConnection1);
			if (this.textBoxSearch.Text.Trim() != "") {
				// Wraps the text in wildcards for a contains-match: typing kim gives %kim%, which
				// matches any value with kim anywhere in it.
				this.oleDbCommand1.Parameters.Add("@dataValue", "%" + this.textBoxSearch.Text.Trim() + "%");
			}

			// Redraw stays off while rows are appended one by one, so the grid repaints once at
			// the end rather than per row.
			this.dw_list.SetRedrawOff();
            try
            {
                OleDbDataReader myDataReader = this.oleDbCommand1.ExecuteReader();

                // Raised before Reset and the inserts so the handlers for item edits and row focus
                // take no action on these programmatic changes.
                this.ib_retrieve = true;
                this.dw_list.Reset();

                while (myDataReader.Read()) {
                    // InsertRow(0) appends at the end and returns the new row's number, which the
                    // SetItem calls below use.
                    rowCount = this.dw_list.InsertRow(0);
                    // The id is read as an integer but stored through SetItemDouble;
                    // labelDelete_Click and labelSave_Click read it back with GetItemDouble for
                    // their where clauses.
                    this.dw_list.SetItemDouble(rowCount, "customerid", myDataReader.GetInt32(0));
                    this.dw_list.SetItemString(rowCount, "customerdate", myDataReader.GetString(1));
                    this.dw_list.SetItemString(rowCount, "customername", myDataReader.GetString(2));
                    this.dw_list.SetItemString(rowCount, "ctel1", myDataReader.GetString(3));
                    this.dw_list.SetItemString(rowCount, "ctel2", myDataReader.GetString(4));
                    this.dw_list.SetItemString(rowCount, "cemail", myDataReader.GetString(5));
                    this.dw_list.SetItemString(rowCount, "caddress", myDataReader.GetString(6));
                    this.dw_list.SetItemString(rowCount, "customermemo", myDataReader.GetString(7));
                    // A database null in hp or c_zip becomes a single space, the same placeholder
                    // labelSave_Click writes for blank fields.
                    if (myDataReader.IsDBNull(8))
                    {
                        this.dw_list.SetItemString(rowCount, "hp", " ");
                    }
                    else
                    {
                        this.dw_list.SetItemString(rowCount, "hp", myDataReader.GetString(8));
                    }
                    if (myDataReader.IsDBNull(9))
                    {
                        this.dw_list.SetItemString(rowCount, "c_zip", " ");
                    }
                    else
                    {
                        this.dw_list.SetItemString(rowCount, "c_zip", myDataReader.GetString(9));
                    }
                }
                myDataReader.Close();
            }
            catch (Exception errMsg)
            {
                // A failed query or read shows the error text and leaves whatever rows were
                // appended before the failure; the flag is still lowered and the grid redrawn
                // below.
                MessageBox.Show(errMsg.Message);
            }

			// The connection is closed after each load; every handler that talks to the database
			// opens it again when it finds it closed.
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			ib_retrieve = false;
            // Re-applies is_sort and is_sortType so a header sort chosen earlier survives a
            // reload.
            this.sortList();
            this.dw_list.SetRedrawOn();
            this.dw_list.Invalidate(false);
            this.dw_list.Refresh();

            // Highlights the current row, matching the selection dw_list_RowFocusChanging keeps in
            // step as focus moves.
            if (this.dw_list.CurrentRow > 0)
            {
                this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
            }
		}

		private void labelAdd_Click(object sender, System.EventArgs e)
		{
            // Builds a yyyyMMdd text by hand: a four-digit year with month 3 gives five
            // characters, so a zero goes before the month, and day 7 is padded to 07 likewise;
            // months 10 to 12 and days from 10 need no padding.
            string newDate = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();
            if (newDate.Length == 5)
            {
                newDate = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString();
            }
            if (System.DateTime.Now.Day < 10)
            {
                newDate = newDate + "0" + System.DateTime.Now.Day.ToString();
            }
            else
            {
                newDate = newDate + System.DateTime.Now.Day.ToString();
            }

            // The flag covers the insert, focus move and date fill so they do not trigger the edit
            // and focus handlers.
            this.ib_retrieve = true;
            if (this.dw_list.CurrentRow > 0)
            {
                this.dw_list.SelectRow(this.dw_list.CurrentRow, false);
            }
            // InsertRow(1) inserts before the first row, so the new row is always row 1 and the
            // fixed row numbers below refer to it.
            this.dw_list.InsertRow(1);
            this.dw_list.SetItemString(1, "row_status", "I");
            this.dw_list.SetRow(1);
            this.dw_list.SelectRow(1, true);
            this.dw_list.SetItemString(1, "customerDate", newDate);
            this.ib_retrieve = false;
		}

		private void labelDelete_Click(object sender, System.EventArgs e)
		{
            // AcceptText commits the value being typed so GetItemString below sees it, including
            // the row_status of the current row.
            this.dw_list.AcceptText();
			String sqlSyntax = "";

			if (this.dw_list.RowCount == 0) {
				MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			
			if (this.dw_list.CurrentRow < 0) {
				MessageBox.Show("삭제할 자료를 우선 선택해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) {
				return;
			}

            // An unsaved row has no database id yet, so no delete statement is sent for it.
            if (this.dw_list.GetItemString(this.dw_list.CurrentRow, "row_status") == "I")
            {
                this.dw_list.DeleteRow(this.dw_list.CurrentRow);
                if (this.dw_list.CurrentRow > 0)
                {
                    this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
                }
                return;
            }

			if (this.oleDbConnection1.State == ConnectionState.Closed) {
				this.oleDbConnection1.Open();
			}

			sqlSyntax = " delete ";
			sqlSyntax += "\t\tfrom customerTable ";
			sqlSyntax += "\twhere ";
			sqlSyntax += "\t\tcustomerID = @customerID ";

			this.oleDbCommand1 = new OleDbCommand(sqlSyntax, this.oleDbConnection1);
			// The id comes back from the grid as a double and is bound by position to the one
			// placeholder.
			this.oleDbCommand1.Parameters.Add("@customerID", this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "customerid"));

			this.oleDbCommand1.ExecuteNonQuery();

			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			// Deleting the current row moves focus to a neighbouring row, which is then
			// highlighted.
			this.dw_list.DeleteRow(this.dw_list.CurrentRow);
            if (this.dw_list.CurrentRow > 0)
            {
                this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
            }
		}

        private void labelSave_Click(object sender, System.EventArgs e)
        {
            int i = 0;
            int newCount = 0;

            // Commits the cell being edited; without it the last typed value would not reach the
            // grid buffer or change row_status.
            this.dw_list.AcceptText();
            String sqlSyntax = "";

            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            // Rows run from 1 to RowCount, so the bound is RowCount + 1. The name check covers
            // unchanged rows too, so one blank name anywhere blocks the whole save.
            for (i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                if (this.dw_list.GetItemString(i, "row_status") != "N")
                {
                    newCount++;
                }
                if (this.dw_list.GetItemString(i, "customername").ToString().Trim() == "")
                {
                    // Each early return closes the connection opened just above, since no later
                    // step will.
                    this.oleDbConnection1.Close();
                    MessageBox.Show("고객명을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // With no rows marked for writing, nothing is sent to the database and the grid is not
            // reloaded.
            if (newCount == 0)
            {
                this.oleDbConnection1.Close();
                MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            for (i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                if (this.dw_list.GetItemString(i, "row_status") != "N")
                {
                    if (this.dw_list.GetItemString(i, "row_status") == "I")
                    {
                        sqlSyntax = " insert into customerTable ";
                        sqlSyntax += "\t\t(customerdate, customername, ctel1, ctel2, cemail, caddress, customermemo, hp, c_zip) ";
                        sqlSyntax += "\tvalues ";
                        // OleDb binds these placeholders by position, so the Parameters.Add calls
                        // below must follow this exact column order; swapping two adds would store
                        // values in the wrong columns.
                        sqlSyntax += "\t\t(@customerdate, @customername, @ctel1, @ctel2, @cemail, @caddress, @customermemo, @hp, @c_zip) ";

                        this.oleDbCommand1 = new OleDbCommand(sqlSyntax, this.oleDbConnection1);
                        // A field that is blank after trimming is stored as a single space; other
                        // values are stored untrimmed. The name alone is written as-is, since the
                        // first loop already rejected blank names.
                        if (this.dw_list.GetItemString(i, "customerdate").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@customerdate", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@customerdate", this.dw_list.GetItemString(i, "customerdate"));
                        }
                        this.oleDbCommand1.Parameters.Add("@customername", this.dw_list.GetItemString(i, "customername"));
                        if (this.dw_list.GetItemString(i, "ctel1").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@ctel1", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@ctel1", this.dw_list.GetItemString(i, "ctel1"));
                        }
                        if (this.dw_list.GetItemString(i, "ctel2").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@ctel2", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@ctel2", this.dw_list.GetItemString(i, "ctel2"));
                        }
                        if (this.dw_list.GetItemString(i, "cemail").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@cemail", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@cemail", this.dw_list.GetItemString(i, "cemail"));
                        }
                        if (this.dw_list.GetItemString(i, "caddress").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@caddress", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@caddress", this.dw_list.GetItemString(i, "caddress"));
                        }
                        if (this.dw_list.GetItemString(i, "customermemo").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@customermemo", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@customermemo", this.dw_list.GetItemString(i, "customermemo"));
                        }
                        if (this.dw_list.GetItemString(i, "hp").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@hp", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@hp", this.dw_list.GetItemString(i, "hp"));
                        }
                        if (this.dw_list.GetItemString(i, "c_zip").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@c_zip", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@c_zip", this.dw_list.GetItemString(i, "c_zip"));
                        }
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();

                    }
                    else
                    {
                        // Any non-N, non-I mark, normally U from dw_list_ItemChanged, rewrites the
                        // whole row by its id.
                        sqlSyntax = " update ";
                        sqlSyntax += "\t\tcustomerTable ";
                        sqlSyntax += "\tset ";
                        sqlSyntax += "\t\tcustomerdate = @customerdate, ";
                        sqlSyntax += "\t\tcustomername = @customername, ";
                        sqlSyntax += "\t\tctel1 = @ctel1, ";
                        sqlSyntax += "\t\tctel2 = @ctel2, ";
                        sqlSyntax += "\t\tcemail = @cemail, ";
                        sqlSyntax += "\t\tcaddress = @caddress, ";
                        sqlSyntax += "\t\thp = @hp, ";
                        sqlSyntax += "\t\tc_zip = @c_zip, ";
                        // The set list puts hp and c_zip before customermemo, unlike the insert;
                        // the adds below follow this order, and customerID is added last to match
                        // its placeholder in the where clause.
                        sqlSyntax += "\t\tcustomermemo = @customermemo ";
                        sqlSyntax += "\twhere ";
                        sqlSyntax += "\t\tcustomerID = @customerID ";

                        this.oleDbCommand1 = new OleDbCommand(sqlSyntax, this.oleDbConnection1);
                        if (this.dw_list.GetItemString(i, "customerdate").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@customerdate", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@customerdate", this.dw_list.GetItemString(i, "customerdate"));
                        }
                        this.oleDbCommand1.Parameters.Add("@customername", this.dw_list.GetItemString(i, "customername"));
                        if (this.dw_list.GetItemString(i, "ctel1").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@ctel1", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@ctel1", this.dw_list.GetItemString(i, "ctel1"));
                        }
                        if (this.dw_list.GetItemString(i, "ctel2").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@ctel2", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@ctel2", this.dw_list.GetItemString(i, "ctel2"));
                        }
                        if (this.dw_list.GetItemString(i, "cemail").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@cemail", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@cemail", this.dw_list.GetItemString(i, "cemail"));
                        }
                        if (this.dw_list.GetItemString(i, "caddress").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@caddress", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@caddress", this.dw_list.GetItemString(i, "caddress"));
                        }
                        if (this.dw_list.GetItemString(i, "hp").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@hp", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@hp", this.dw_list.GetItemString(i, "hp"));
                        }
                        if (this.dw_list.GetItemString(i, "c_zip").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@c_zip", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@c_zip", this.dw_list.GetItemString(i, "c_zip"));
                        }
                        if (this.dw_list.GetItemString(i, "customermemo").Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@customermemo", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@customermemo", this.dw_list.GetItemString(i, "customermemo"));
                        }
                        this.oleDbCommand1.Parameters.Add("@customerID", this.dw_list.GetItemDouble(i, "customerID"));

                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();

                    }
                }
            }

            // The reload runs after the connection is closed and replaces all grid rows, so new
            // rows show their database ids and every mark is reset.
            this.oleDbConnection1.Close();
            loadData();
            MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if (ib_retrieve) {
				return;
			}

			if (this.dw_list.GetItemString(e.RowNumber, "row_status") == "N") {
				this.dw_list.SetItemString(e.RowNumber, "row_status", "U");
			}
		}

		/// <summary>
		/// Keeps the highlight on the focused row: deselects the row being left, when it is a valid
		/// row number from 1 to RowCount, and selects the row being entered, when there is one.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if (ib_retrieve) {
				return;
			}

			if (this.dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < this.dw_list.RowCount + 1) {
				this.dw_list.SelectRow(e.CurrentRowNumber, false);
			}
			if (e.NewRowNumber > 0) {
				this.dw_list.SelectRow(e.NewRowNumber, true);
			}
		}

		private void labelSearch_Click(object sender, System.EventArgs e)
		{
			this.loadData();
		}

		/// <summary>
		/// Copies the grid rows into the export DataWindow, puts a header row on top and saves the
		/// result as an Excel file at the path the user picks; c_zip is not copied.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			String fileName = "";

			if (this.saveFileDialog1.ShowDialog() != DialogResult.OK) {
				return;
			}

			fileName = this.saveFileDialog1.FileName;

			// Reset clears the previous export, so repeated exports do not accumulate rows.
			this.dw_excel.Reset();
			for (int i = 1; i < this.dw_list.RowCount + 1; i++) {
				this.dw_excel.InsertRow(i);
				this.dw_excel.SetItemString(i, "customerdate", this.dw_list.GetItemString(i, "customerdate"));
				this.dw_excel.SetItemString(i, "customername", this.dw_list.GetItemString(i, "customername"));
				this.dw_excel.SetItemString(i, "ctel1", this.dw_list.GetItemString(i, "ctel1"));
				this.dw_excel.SetItemString(i, "ctel2", this.dw_list.GetItemString(i, "ctel2"));
				this.dw_excel.SetItemString(i, "cemail", this.dw_list.GetItemString(i, "cemail"));
				this.dw_excel.SetItemString(i, "caddress", this.dw_list.GetItemString(i, "caddress"));
				this.dw_excel.SetItemString(i, "customermemo", this.dw_list.GetItemString(i, "customermemo"));
				this.dw_excel.SetItemString(i, "hp", this.dw_list.GetItemString(i, "hp"));
            }
            // Inserted before row 1 after the data is copied, so all data rows shift down by one
            // and the titles end up first in the file.
            this.dw_excel.InsertRow(1);
            this.dw_excel.SetItemString(1, "customerdate", "등록일자");
            this.dw_excel.SetItemString(1, "customername", "고객명");
            this.dw_excel.SetItemString(1, "ctel1", "생년월일");
            this.dw_excel.SetItemString(1, "ctel2", "연락처");
            this.dw_excel.SetItemString(1, "cemail", "이메일");
            this.dw_excel.SetItemString(1, "caddress", "주소");
            this.dw_excel.SetItemString(1, "customermemo", "비고");
            this.dw_excel.SetItemString(1, "hp", "휴대전화");

            try
            {
                // Any exception from SaveAs shows the same warning, whatever its cause.
                this.dw_excel.SaveAs(fileName, Sybase.DataWindow.FileSaveAsType.Excel, false, FileSaveAsEncoding.Utf16LE);
            }
            catch (Exception)
            {
                MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
		}

		/// <summary>
		/// Prints the current grid contents through the print DataWindow with a printer dialog,
		/// stamping the print date and the company name into its text objects.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// ShareData points the print DataWindow at dw_list's rows, so no copy is made and the
			// current grid order and edits are printed.
			this.dw_list.ShareData(this.dw_print);

			this.dw_print.Modify("datawindow.zoom = '80'");

			// 년월일
			string nowDate = System.DateTime.Now.Year.ToString()
				+ " 년 "
				+ System.DateTime.Now.Month.ToString()
				+ " 월 "
				+ System.DateTime.Now.Day.ToString()
				+ " 일";
			this.dw_print.Modify("t_date.text = '출력일 : " + nowDate + "'");
			// DataWindow Modify expressions use ~ as the escape character, so a tilde is doubled
			// and a quote escaped before the name goes inside the quoted text; a null name becomes
			// empty.
			string companyName = (millionaireMain.is_name == null ? "" : millionaireMain.is_name).Replace("~", "~~").Replace("'", "~'");
			this.dw_print.Modify("t_company.text = '" + companyName + "'");

            try
            {
                this.dw_print.PrintDialog(true);
            }
            catch (Exception)
            {
                MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
		}

		/// <summary>
		/// Keyboard shortcuts while typing a search: Ctrl+Insert adds, Ctrl+Delete deletes, F2
		/// saves, F7 exports, F8 prints and Enter runs the search. The click handlers are called
		/// with null event arguments, which they do not read.
		/// </summary>
		private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Insert) {
				if (e.Control) {
					this.labelAdd_Click(sender, null);
				}
			} else if (e.KeyCode == System.Windows.Forms.Keys.Delete) {
				if (e.Control) {
					this.labelDelete_Click(sender, null);
				}
			} else if (e.KeyCode == System.Windows.Forms.Keys.F2) {
				this.labelSave_Click(sender, null);
			} else if (e.KeyCode == System.Windows.Forms.Keys.F7) {
				this.labelExcel_Click(sender, null);
			} else if (e.KeyCode == System.Windows.Forms.Keys.F8) {
				this.labelPrint_Click(sender, null);
			}
			if (e.KeyCode == System.Windows.Forms.Keys.Return) {
				this.labelSearch_Click(sender, e);
			}
		}

        /// <summary>
        /// Applies the sort column and direction, for example customerdate a; nothing is done on an
        /// empty grid.
        /// </summary>
        private void sortList()
        {
            if (this.dw_list.RowCount > 0)
            {
                this.dw_list.SetSort(is_sort + " " + is_sortType);
                this.dw_list.Sort();
            }
        }
        /// <summary>
        /// Sorts by a column when its header text is double-clicked: header objects are named after
        /// their column with a _tt1 or _tt2 suffix, so stripping the suffix gives the column name.
        /// </summary>
        private void dw_list_DoubleClick(object sender, System.EventArgs e)
        {
			string clickedObject = this.dw_list.ObjectUnderMouse.Gob.Name;

            if (clickedObject.EndsWith("_tt1") || clickedObject.EndsWith("_tt2")) {
                // The direction toggles on every header double-click: with is_sortType a,
                // double-clicking customername_tt1 sorts by customername d, and double-clicking it
                // again sorts ascending.
                if (is_sortType == "d")
                {
                    is_sortType = "a";
                }
                else
                {
                    is_sortType = "d";
                }
                is_sort = clickedObject.Replace("_tt1", "").Replace("_tt2", "");
                this.sortList();
            }
        }

		/// <summary>
		/// Same shortcuts as textBoxSearch_KeyDown but without Enter; also wired to the search
		/// combo's KeyDown, so the shortcuts work there as well.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Insert) {
				if (e.Control) {
					this.labelAdd_Click(sender, null);
					return;
				}
			} else if (e.KeyCode == System.Windows.Forms.Keys.Delete) {
				if (e.Control) {
					this.labelDelete_Click(sender, null);
					return;
				}
			} else if (e.KeyCode == System.Windows.Forms.Keys.F2) {
				this.labelSave_Click(sender, null);
				return;
			} else if (e.KeyCode == System.Windows.Forms.Keys.F7) {
				this.labelExcel_Click(sender, null);
				return;
			} else if (e.KeyCode == System.Windows.Forms.Keys.F8) {
				this.labelPrint_Click(sender, null);
				return;
			}
		}

		/// <summary>
		/// Gives the grid keyboard focus whenever the form becomes active, so its key shortcuts
		/// work at once.
		/// </summary>
		private void FormCustomer_Activated(object sender, System.EventArgs e)
		{
			this.dw_list.Focus();
		}

		/// <summary>
		/// Opens the Excel import window modally and reloads the grid only when that window reports
		/// it saved something.
		/// </summary>
		private void labelReadExcel_Click(object sender, System.EventArgs e)
		{
			FormCustomerFromExcel formCustomerFromExcel = new FormCustomerFromExcel();
			formCustomerFromExcel.ShowDialog();
			if (formCustomerFromExcel.checkSaved()) {
				this.loadData();
			}
		}

		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			// Switches input to Hangul mode each time a column gets focus, so typing in any cell
			// starts in Korean input.
			this.dw_list.ImeMode = ImeMode.Hangul;
		}

        /// <summary>
        /// Records where the press happened so a move event reported at that same point sends no
        /// key in dw_list_MouseMove.
        /// </summary>
        private void dw_list_MouseDown(object sender, MouseEventArgs e)
        {
            if (!millionaireMain.ib_checkDwByMouse)
            {
                return;
            }
            ip_nowMousePosition = e.Location;
        }

        /// <summary>
        /// When the shared mouse-check setting is on, each move to a new point over the grid sends
        /// an F9 keystroke to the focused control; repeated reports at the same point are ignored.
        /// </summary>
        private void dw_list_MouseMove(object sender, MouseEventArgs e)
        {
            if (!millionaireMain.ib_checkDwByMouse)
            {
                return;
            }
            if (ip_nowMousePosition == e.Location)
            {
                return;
            }
            ip_nowMousePosition = e.Location;
            SendKeys.Send("{F9}");
        }
	}
}
