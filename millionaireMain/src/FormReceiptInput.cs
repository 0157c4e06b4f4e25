/*
 * Runs a window for entering, listing, editing and deleting purchase simple-receipt records, shown
 * in a Sybase DataWindow grid and stored in the taxAccountGetTable table of a Jet database.
 * oleDbConnection1 reaches the receipt table, and oleDbConnection2 reaches the settings table, the
 * client list and the linked ledger rows in noteData. Each operation opens the connection it needs
 * and closes it again. A row_status value of 'I' marks an added row and 'U' an edited one, and the
 * code compares against 'N' for unchanged rows; saveData uses these marks to choose insert or
 * update, then reloads the list through readData. Settings reloaded on each activation decide
 * whether saving and deleting also create, update or remove noteData rows and ask the parent form
 * to refresh. The ib_load and ib_retrieve flags make event handlers skip their work while the code
 * itself sets the date pickers or refills the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;


namespace millionaireMain
{
	/// <summary>
	/// Form whose toolbar labels and keyboard shortcuts drive search, add, delete, save, Excel
	/// export and print over the single dw_list grid.
	/// </summary>
	public class FormReceiptInput : System.Windows.Forms.Form
	{
		
		private Sybase.DataWindow.DataWindowControl dw_list;
		private OleDbConnection oleDbConnection1;
		private OleDbCommand oleDbCommand1;
		/// <summary>
		/// True while the constructor sets defaults and while readData refills the grid;
		/// dw_list_RowFocusChanging returns early then, so rows being inserted are not highlighted.
		/// </summary>
		private bool ib_retrieve;
		private bool ib_detailRetrieve;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private Sybase.DataWindow.DataWindowControl dw_print;
		/// <summary>
		/// Set by loadSetUp from setupTable; in saveData either this flag or ib_taxNote is enough
		/// to trigger the lookup of the new ta_no.
		/// </summary>
		private bool ib_taxStock;
		private bool ib_taxNote;
		/// <summary>
		/// Together with ib_taxNote this flag lets saveData write linked noteData rows; on its own
		/// it lets buttonDelete_Click check for linked rows and offer to remove them.
		/// </summary>
		private bool ib_autoNote;
		/// <summary>
		/// Starts true so that ValueChanged events from setting the pickers during construction do
		/// not call readData before the form has loaded; the constructor clears it afterwards.
		/// </summary>
		private bool ib_load = true;
		/// <summary>
		/// Joined as "buy_date d" for SetSort, so the list starts sorted by receipt date in
		/// descending order; double-clicking a header changes both fields.
		/// </summary>
		private string is_sort = "buy_date";
		private string is_sortType = "d";
		private bool ib_autoPayNotOut;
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
		/// <summary>
		/// These keep their single-space defaults until loadSetUp replaces them, and they supply
		/// the code, memo and project setting used when saveData creates noteData rows.
		/// </summary>
		private string is_code = " ";
		private string is_noteMemo = " ";
		private string is_project = " ";
		private System.Windows.Forms.ComboBox comboBoxSearch;
		private OleDbConnection oleDbConnection2;
		/// <summary>
		/// Holds the last location seen by the grid mouse handlers, so that F9 is sent only when
		/// the pointer has actually moved.
		/// </summary>
		private System.Drawing.Point ip_nowMousePosition = Control.MousePosition;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the two connection strings and the three DataWindow controls, then sets the
		/// default search column and date range while both suppression flags are raised.
		/// </summary>
		public FormReceiptInput()
		{
			InitializeComponent();

			string ls_path;

			ls_path = System.Windows.Forms.Application.StartupPath;

			// Both database files are taken from the startup folder when the main form's folder
			// setting equals the fixed default label, and from that configured folder otherwise;
			// the two connections differ only in file name.
			if ( millionaireMain.is_dbFolder == "기본 폴더" )
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			if ( millionaireMain.is_dbFolder == "기본 폴더" )
			{
				oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + @"\Millionaire.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\Millionaire.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			// The designer assigned another DataWindow object and an absolute library path; these
			// lines replace them with the library beside the executable and the receipt list
			// object.
			dw_list.LibraryList = ls_path + @"\millionaire.pbl";
			dw_list.DataWindowObject = "dw_receipt_input_list";

			// dw_print and dw_excel are created in code and never added to the form's controls;
			// they serve only as off-screen targets for printing and Excel export.
			dw_print = new Sybase.DataWindow.DataWindowControl();
			dw_print.LibraryList = ls_path + @"\millionaire.pbl";
			dw_print.DataWindowObject = "dw_receipt_input_print";

			dw_excel = new Sybase.DataWindow.DataWindowControl();
			dw_excel.LibraryList = ls_path + @"\millionaire.pbl";
			dw_excel.DataWindowObject = "dw_receipt_input_excel";

			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_excel.SetRedrawOn();
			
			ib_retrieve = true;
			ib_load = true;
			// Index 1 makes the item column (as_stock) the default search field in readData.
			comboBoxSearch.SelectedIndex = 1;

			// The default range runs from day 1 of the current month to today; for example, when
			// today is the 18th, the range covers the 1st to the 18th.
			dateTimePickerFrom.Value = new DateTime( System.DateTime.Now.Year, System.DateTime.Now.Month, 1 );
			dateTimePickerTo.Value = new DateTime( System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day );

			// The flags are cleared only after both pickers are set, so neither ValueChanged
			// triggers a read; the first real read comes from the Load event.
			ib_load = false;
			ib_retrieve = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReceiptInput));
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
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_check_input_list";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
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
			this.labelSearch.Location = new System.Drawing.Point(394, 8);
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
																"공급가액",
																"비고"});
			this.comboBoxSearch.Location = new System.Drawing.Point(213, 8);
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
			this.textBoxSearch.Location = new System.Drawing.Point(297, 7);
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
			this.saveFileDialog1.FileName = "유리트간편장부_발행받은간이영수증목록";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormReceiptInput
			// 
			this.ClientSize = new System.Drawing.Size(1002, 666);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormReceiptInput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "매입 간이영수증";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.StyleChanged += new System.EventHandler(this.FormReceiptInput_StyleChanged);
			this.Deactivate += new System.EventHandler(this.FormReceiptInput_Deactivate);
			this.Load += new System.EventHandler(this.FormBankManager_Load);
			this.Activated += new System.EventHandler(this.FormReceiptInput_Activated);
			this.Leave += new System.EventHandler(this.FormReceiptInput_Leave);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormReceiptInput_Closing);
			this.Resize += new System.EventHandler(this.FormReceiptInput_Resize);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// 삭제
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			// Removes the current row. An unsaved row is removed from the grid only; a saved row
			// is deleted from taxAccountGetTable and, if the user agrees, so are its linked
			// noteData rows.
			string ls_sql = "";

			if ( dw_list.RowCount == 0 )
			{
				MessageBox.Show( "삭제할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			// Rows whose protectNote is 'Y' are refused before the confirmation prompt is shown.
			if ( dw_list.GetItemString( dw_list.CurrentRow, "protectNote" ) == "Y" )
			{
				MessageBox.Show( "마감 처리된 자료는 삭제할 수 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			if ( MessageBox.Show( "정말로 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No ) 
			{
				return; 
			}

			// A row added but not yet saved has no database record, so deleting it only removes it
			// from the grid; the row that becomes current is highlighted if one remains.
			if ( dw_list.GetItemString( dw_list.CurrentRow, "row_status" ) == "I" )
			{
				dw_list.DeleteRow( dw_list.CurrentRow );
				if ( dw_list.CurrentRow > 0 )
				{
					dw_list.SelectRow( dw_list.CurrentRow, true );
				}
				return;
			}

			if ( oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// The key is read from the grid row, which must still exist at this point; the row is
			// removed from the grid only at the end, after every query that needs its ta_no.
			ls_sql = " delete ";
			ls_sql = ls_sql + "		from taxAccountGetTable ";
			ls_sql = ls_sql + " where ";
			ls_sql = ls_sql + "		ta_no = " + dw_list.GetItemDouble(dw_list.CurrentRow, "ta_no").ToString();
			
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(  ls_sql , oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose ();
			oleDbConnection1.Close();

			double ldb_cnt;
			// Linked ledger rows are checked only when the receipt auto-note setting is on; a
			// failed count is treated as zero, so no second prompt appears.
			if ( ib_autoNote == true )
			{
				ldb_cnt = 0;

				if ( oleDbConnection2.State == ConnectionState.Closed)
				{
					oleDbConnection2.Open();
				}

				ls_sql = " select ";
				ls_sql = ls_sql + "		count(*) ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		noteData ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		ta_no = " + dw_list.GetItemDouble(dw_list.CurrentRow, "ta_no").ToString();
				ls_sql = ls_sql + "		and cashNoteOnly = 'N' ";
				ls_sql = ls_sql + "		and b_money + b_tax <> 0 ";
				
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection2 );

				try
				{
					ldb_cnt =	System.Convert.ToInt32( oleDbCommand1.ExecuteScalar().ToString() );
				}
				catch ( Exception )
				{
					ldb_cnt = 0;
				}
				oleDbCommand1.Dispose ();
		
				// The user may choose to keep the ledger rows. Only rows with this ta_no and a
				// nonzero b_money + b_tax are deleted, and the parent form is then asked to reload
				// its cash view.
				if ( ldb_cnt > 0 )
				{
					if ( MessageBox.Show( "간편장부에 연동된 내용도 함께 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
					{
						ls_sql = " delete ";
						ls_sql = ls_sql + "		from noteData ";
						ls_sql = ls_sql + "	where ";
						ls_sql = ls_sql + "		ta_no = " + dw_list.GetItemDouble(dw_list.CurrentRow, "ta_no").ToString();
						ls_sql = ls_sql + "		and b_money + b_tax <> 0 ";
						
						oleDbCommand1 = new System.Data.OleDb.OleDbCommand(  ls_sql, oleDbConnection2 );
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose ();
			
						((millionaireMain)this.ParentForm).readCashManagerAgain();
					}
				}
				oleDbConnection2.Close();
			}

			// The grid row is removed only after the database delete, so it never reaches saveData
			// with a stale status.
			dw_list.DeleteRow( dw_list.CurrentRow );
			if ( dw_list.CurrentRow > 0 )
			{
				dw_list.SelectRow( dw_list.CurrentRow, true );
			}
			MessageBox.Show( "선택된 간이영수증을 삭제하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
		}


		// 조회
		private void readData()
		{
			// Rebuilds the grid from taxAccountGetTable for the chosen date range and search
			// field, then sorts the rows and highlights one.
			string ls_sql = "";

			int ll_row = 0;

			string ls_fromDate, ls_toDate;

			System.Data.OleDb.OleDbDataReader oleDbDataReader;
			
			// Dates are compared as yyyyMMdd text, so month and day are zero-padded; year 2024,
			// month 3, day 7 gives "20240307", which compares in order against other strings of
			// the same form.
			ls_fromDate = dateTimePickerFrom.Value.Year.ToString();
			if ( dateTimePickerFrom.Value.Month < 10 )
			{
				ls_fromDate = ls_fromDate + "0" + dateTimePickerFrom.Value.Month.ToString();
			}
			else
			{
				ls_fromDate = ls_fromDate + dateTimePickerFrom.Value.Month.ToString();
			}
			if ( dateTimePickerFrom.Value.Day < 10 )
			{
				ls_fromDate = ls_fromDate + "0" + dateTimePickerFrom.Value.Day.ToString();
			}
			else
			{
				ls_fromDate = ls_fromDate + dateTimePickerFrom.Value.Day.ToString();
			}
			
			ls_toDate = dateTimePickerTo.Value.Year.ToString();
			if ( dateTimePickerTo.Value.Month < 10 )
			{
				ls_toDate = ls_toDate + "0" + dateTimePickerTo.Value.Month.ToString();
			}
			else
			{
				ls_toDate = ls_toDate + dateTimePickerTo.Value.Month.ToString();
			}
			if ( dateTimePickerTo.Value.Day < 10 )
			{
				ls_toDate = ls_toDate + "0" + dateTimePickerTo.Value.Day.ToString();
			}
			else
			{
				ls_toDate = ls_toDate + dateTimePickerTo.Value.Day.ToString();
			}

			// ib_retrieve is raised before Reset and the inserts, so RowFocusChanging does not
			// select rows while the grid is being refilled.
			ib_retrieve = true;
			dw_list.SetRedrawOff();
			dw_list.Reset();

			// Apostrophes are stripped from the search text, and the text box shows the stripped
			// text afterwards.
			textBoxSearch.Text = textBoxSearch.Text.Replace( "'", "" );

			if ( oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ls_sql = " select ";
			ls_sql = ls_sql + "		ta_no, get_date, cp_name, memo0, buy_date, totalmoney, as_stock, gettype, protectNote ";
			ls_sql = ls_sql + "	from ";
			ls_sql = ls_sql + "		taxAccountGetTable ";
			ls_sql = ls_sql + "	where ";
			// The combo index picks the column: 0 gettype, 1 as_stock, 2 cp_name, 3 totalmoney as
			// an exact match, 4 memo0. Text columns use LIKE with the text wrapped in %, so any
			// substring matches, and an empty box matches any value.
			if ( comboBoxSearch.SelectedIndex == 0 )
			{
				ls_sql = ls_sql + "			gettype like @search ";
			}
			else if ( comboBoxSearch.SelectedIndex == 1 )
			{
				ls_sql = ls_sql + "			as_stock like @search ";
			}
			else if ( comboBoxSearch.SelectedIndex == 2 )
			{
				ls_sql = ls_sql + "			cp_name like @search ";
			}
			else if ( comboBoxSearch.SelectedIndex == 3 )
			{
				ls_sql = ls_sql + "			totalmoney = @search ";
			}
			else if ( comboBoxSearch.SelectedIndex == 4 )
			{
				ls_sql = ls_sql + "			memo0 like @search ";
			}
			// Only rows whose ta_status holds the same fixed value that saveData's insert writes
			// are listed, and the buy_date range includes both end dates.
			ls_sql = ls_sql + "			and ta_status = '영' ";
			ls_sql = ls_sql + "			and buy_date between '" + ls_fromDate + "' and '" + ls_toDate + "' ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
			// OleDb binds parameters by position, so the single @search value fills the one
			// placeholder; for an amount search, text that does not parse becomes 0.
			if ( comboBoxSearch.SelectedIndex == 3 )
			{
				double ldb_search;
				System.Double.TryParse( textBoxSearch.Text, out ldb_search );
				oleDbCommand1.Parameters.Add( "@search", ldb_search );
			}
			else if ( comboBoxSearch.SelectedIndex >= 0 && comboBoxSearch.SelectedIndex <= 4 )
			{
				oleDbCommand1.Parameters.Add( "@search", "%" + textBoxSearch.Text + "%" );
			}
			oleDbDataReader = oleDbCommand1.ExecuteReader();
			dw_list.SetRedrawOff();
			dw_list.Reset();
			
			while( oleDbDataReader.Read() )
			{
				// InsertRow(0) appends at the end, so ll_row ends up as the number of the last row
				// read. Fields are read by position, in the order of the select list above.
				ll_row = dw_list.InsertRow( 0 );
				dw_list.SetItemDouble( ll_row, "ta_no", oleDbDataReader.GetInt32( 0 ) );
				dw_list.SetItemString( ll_row, "get_date", oleDbDataReader.GetString( 1 ) );
				dw_list.SetItemString( ll_row, "cp_name", oleDbDataReader.GetString( 2 ) );
				dw_list.SetItemString( ll_row, "memo0", oleDbDataReader.GetString( 3 ) );
				dw_list.SetItemString( ll_row, "buy_date", oleDbDataReader.GetString( 4 ) );
				dw_list.SetItemDouble( ll_row, "totalmoney", (double)oleDbDataReader.GetInt32( 5 ) );
				dw_list.SetItemString( ll_row, "as_stock", oleDbDataReader.GetString( 6 ) );
				dw_list.SetItemString( ll_row, "gettype", oleDbDataReader.GetString( 7 ) );
				dw_list.SetItemString( ll_row, "protectNote", oleDbDataReader.GetString( 8 ) );
			}

			oleDbCommand1.Dispose ();
			oleDbConnection1.Close();

			// The flag is cleared before sorting and SetRow, so later row changes go through
			// RowFocusChanging again.
			ib_retrieve = false;

			if ( dw_list.RowCount > 0 )
			{
				sortList();

				// After sorting, the row at the last-read index is made current and highlighted;
				// ll_row falls back to 1 if it exceeds the row count.
				if ( ll_row > dw_list.RowCount )
				{
					ll_row = 1;
				}
				dw_list.SetRow( ll_row );
				dw_list.SelectRow( ll_row, true );
			}

			dw_list.SetRedrawOn();
			dw_list.Refresh();
		}

		/// <summary>
		/// Moves the selection highlight from the row being left to the row being entered; the old
		/// row number must lie within 1..RowCount and the new one must be positive.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if ( ib_retrieve )
			{
				return;
			}

			if ( e.CurrentRowNumber < dw_list.RowCount +1 && e.CurrentRowNumber > 0 )
			{
				if ( dw_list.RowCount > 0 )
				{
					dw_list.SelectRow( e.CurrentRowNumber, false );
				}
			}
			if ( e.NewRowNumber > 0 )
			{
				if ( dw_list.RowCount > 0 )
				{
					dw_list.SelectRow( e.NewRowNumber, true );
				}
			}
		}

		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{

		}

		/// <summary>
		/// Any edit to a row marked 'N' changes it to 'U' so saveData will update it; rows already
		/// marked 'I' stay inserts.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{

			if ( dw_list.GetItemString( dw_list.CurrentRow, "row_status" ) == "N" )
			{
				dw_list.SetItemString( dw_list.CurrentRow, "row_status", "U" );
			}
		}

		/// <summary>
		/// The first read runs here, after the constructor has set the date range and the search
		/// column.
		/// </summary>
		private void FormBankManager_Load(object sender, System.EventArgs e)
		{
			readData();
		}

		private void buttonDetailSave_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Export is refused while any row is not 'N', so the file always matches saved data as
		/// listed.
		/// </summary>
		private void labelExcelDetail_Click(object sender, System.EventArgs e)
		{
			string ls_fileName;
			int li_changedCount = 0;

			for ( int i = 1; i <= dw_list.RowCount; i++ )
			{
				if ( dw_list.GetItemString( i, "row_status" ) != "N" )
				{
					li_changedCount ++;
				}
			}
			if ( li_changedCount > 0 )
			{
				MessageBox.Show( "저장을 우선 해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			if ( saveFileDialog1.ShowDialog() == DialogResult.Cancel ) 
			{
				return; 
			}
			ls_fileName = saveFileDialog1.FileName;

			// Rows are copied one by one, with the amount turned into text; a header row is then
			// inserted at position 1, which pushes every data row down by one.
			dw_excel.Reset();
			for ( int i = 1; i <= dw_list.RowCount; i++ )
			{
				dw_excel.InsertRow( i );
				dw_excel.SetItemString( i, "get_date", dw_list.GetItemString( i, "get_date" ) );
				dw_excel.SetItemString( i, "cp_name", dw_list.GetItemString( i, "cp_name" ) );
				dw_excel.SetItemString( i, "buy_date", dw_list.GetItemString( i, "buy_date" ) );
				dw_excel.SetItemString( i, "as_stock", dw_list.GetItemString( i, "as_stock" ) );
				dw_excel.SetItemString( i, "gettype", dw_list.GetItemString( i, "gettype" ) );
				dw_excel.SetItemString( i, "totalmoney", dw_list.GetItemDouble( i, "totalmoney" ).ToString() );
				dw_excel.SetItemString( i, "memo0", dw_list.GetItemString( i, "memo0" ) );
			}
			dw_excel.InsertRow(1);
			dw_excel.SetItemString( 1, "get_date", "수신일자" );
			dw_excel.SetItemString( 1, "cp_name", "거래처" );
			dw_excel.SetItemString( 1, "buy_date", "작성일자" );
			dw_excel.SetItemString( 1, "as_stock", "품목" );
			dw_excel.SetItemString( 1, "gettype", "수신방법" );
			dw_excel.SetItemString( 1, "totalmoney", "금액" );
			dw_excel.SetItemString( 1, "memo0", "비고" );

			try
			{
				// Any failure of SaveAs is reported as the file being open elsewhere, and the
				// export ends.
				dw_excel.SaveAs( ls_fileName, FileSaveAsType.Excel97, false, FileSaveAsEncoding.UTF8 );
			}
			catch ( Exception )
			{
				System.Windows.Forms.MessageBox.Show( "저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}
		}

		private void labelExcel_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Reached only through the F8 key handlers. It commits the pending edit and prints the
		/// grid itself, unlike the print label, which prints the separate print layout.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			dw_list.AcceptText();
			try
			{
				dw_list.PrintDialog();
			}
			catch ( Exception e1 )
			{
				string ls_err = e1.Message;
				MessageBox.Show( "프린터 연결에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 상태를 확인해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			// Each date change reloads the list, except while ib_load is set during construction.
			if ( ib_load == true )
			{
				return;
			}

			readData();
		}

		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			if ( ib_load == true )
			{
				return;
			}

			readData();
		}

		private void labelSearch_Click(object sender, System.EventArgs e)
		{
			readData();
		}

		/// <summary>
		/// Reads setupTable into the form's flags and defaults. With several rows the last row's
		/// values win; with no rows the previous values remain. A memo setting equal to the fixed
		/// not-selected marker becomes a single space.
		/// </summary>
		private void loadSetUp()
		{
			ib_load = true;
			
			string ls_sql = "";
			
			if ( oleDbConnection2.State == ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}

			ls_sql = " select ";
			ls_sql = ls_sql + "		autoTaxNote, autoTaxStock, autoTaxNoteIn, taxCodeIn, ";
			ls_sql = ls_sql + "		taxNoteMemoIn, taxProjectIn, taxAutoPayNotIn ";
			ls_sql = ls_sql + " from ";
			ls_sql = ls_sql + "		setupTable ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection2 );
			System.Data.OleDb.OleDbDataReader oleDbDataReader = oleDbCommand1.ExecuteReader();

			while( oleDbDataReader.Read() )
			{
				if ( oleDbDataReader.GetString(0) == "Y" )
				{
					ib_taxNote = true;
				}
				else
				{
					ib_taxNote = false;
				}
				if ( oleDbDataReader.GetString(1) == "Y" )
				{
					ib_taxStock = true;
				}
				else
				{
					ib_taxStock = false;
				}
				if ( oleDbDataReader.GetString(2) == "Y" )
				{
					ib_autoNote = true;
				}
				else
				{
					ib_autoNote = false;
				}

				is_code = oleDbDataReader.GetString(3);
				is_noteMemo = oleDbDataReader.GetString(4);
				is_project = oleDbDataReader.GetString(5);
				if ( is_noteMemo == "미선택" )
				{
					is_noteMemo = " ";
				}
				if ( oleDbDataReader.GetString(6) == "Y" )
				{
					ib_autoPayNotOut = true;
				}
				else
				{
					ib_autoPayNotOut = false;
				}
			}
			oleDbDataReader.Close();
			oleDbCommand1.Dispose ();

			oleDbConnection2.Close();
			
			ib_load = false;
		}

		/// <summary>
		/// Settings and the client list are reloaded each time the form is activated, so setting
		/// changes made elsewhere apply here as well.
		/// </summary>
		private void FormReceiptInput_Activated(object sender, System.EventArgs e)
		{
			loadSetUp();
			loadClient();
			dw_list.Focus();
		}

		/// <summary>
		/// Fills the dropdown attached to cp_name with non-blank client names; InsertRow(0)
		/// appends, so the ascending query order is kept. Errors are shown in a message box, and
		/// the connection is closed either way.
		/// </summary>
		private void loadClient()
		{
			Sybase.DataWindow.DataWindowChild dwc_1;

			dwc_1 = dw_list.GetChild( "cp_name" );

			if ( oleDbConnection2.State == ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}
			try
			{
				string ls_sql = " select ";
				ls_sql = ls_sql + "		clientName ";
				ls_sql = ls_sql + "	from ";
				ls_sql = ls_sql + "		clientTable ";
				ls_sql = ls_sql + " order by ";
				ls_sql = ls_sql + "		clientName asc";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection2 );
				System.Data.OleDb.OleDbDataReader oleDbDataReader = oleDbCommand1.ExecuteReader();

				int ll_row;

				dwc_1.Reset();
				while(oleDbDataReader.Read())
				{
					if ( oleDbDataReader.GetString(0).Trim() != "" )
					{
						ll_row = dwc_1.InsertRow(0);
						dwc_1.SetItemString( ll_row, "notedata", oleDbDataReader.GetString(0) );
					}
				}
				oleDbDataReader.Close();
				oleDbCommand1.Dispose ();
			}
			catch ( Exception e1 )
			{
				string test = e1.Message;
				MessageBox.Show(e1.Message);
			}
			oleDbConnection2.Close();

			dw_list.AcceptText();
			dw_list.Refresh();
		}

		private void FormReceiptInput_Leave(object sender, System.EventArgs e)
		{
		}

		private void FormReceiptInput_Deactivate(object sender, System.EventArgs e)
		{
		}

		private void FormReceiptInput_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void FormReceiptInput_Resize(object sender, System.EventArgs e)
		{
		}

		private void FormReceiptInput_StyleChanged(object sender, System.EventArgs e)
		{
		
		}

		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			// Input switches to Hangul each time focus moves to another grid column.
			dw_list.ImeMode = ImeMode.Hangul;
		}

		/// <summary>
		/// Shares dw_list's rows with the print layout, so the printout shows the current list
		/// without copying rows.
		/// </summary>
		private void labelPrint_Click_1(object sender, System.EventArgs e)
		{
			dw_print.Reset();
			dw_list.ShareData( dw_print );

			double print_width, print_height;
			double print_marginX;
			double list_zoom;
			
			print_width = 640;
			print_height = 843;
			print_marginX = 100;

			// The zoom is width over height times 100: 640 / 843 * 100 is about 75.9, which
			// Convert.ToInt32 rounds to 76.
			list_zoom = System.Convert.ToDouble( ( print_width / print_height * print_marginX ) );

			dw_print.Modify("datawindow.zoom = '" + System.Convert.ToInt32(list_zoom).ToString() + "'" );

			// The header shows the first 13 characters of each picker's long date string, followed
			// by the company name taken from the main form.
			dw_print.Modify( "t_date.text = '일 자 : " + dateTimePickerFrom.Value.ToLongDateString().Substring( 0, 13 ) + " ~ " + dateTimePickerTo.Value.ToLongDateString().Substring( 0, 13 ) + "'" );
			dw_print.Modify( "t_company.text = '" + millionaireMain.is_name + "'" );

			try
			{
				dw_print.PrintDialog( true );
			}
			catch ( Exception )
			{
				MessageBox.Show( "프린트에 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}

		}

		// Row 추가
		private void labelAdd_Click(object sender, System.EventArgs e)
		{
			// Appends a row, makes it current, highlights it and scrolls to it; both dates default
			// to today's date as yyyyMMdd.
			int ll_Row = dw_list.InsertRow( 0 );
			string ls_date;
			
			ls_date = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();
			// Year plus an unpadded month has 6 characters only for months 10 to 12; for month 3
			// of 2024, "20243" has 5 characters, so it is rebuilt as "202403".
			if ( ls_date.Length != 6 )
			{
				ls_date = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString();
			}
			if ( System.DateTime.Now.Day < 10 )
			{
				ls_date = ls_date + "0" + System.DateTime.Now.Day.ToString();
			}
			else
			{
				ls_date = ls_date + System.DateTime.Now.Day.ToString();
			}

			dw_list.SetRow( ll_Row );
			dw_list.SelectRow( ll_Row, true );
			dw_list.SetItemString( ll_Row, "get_date", ls_date );
			dw_list.SetItemString( ll_Row, "buy_date", ls_date );

			dw_list.ScrollToRow( ll_Row );
			
			// Status 'I' makes saveData insert this row and makes the delete handler remove it
			// from the grid only.
			dw_list.SetItemString( ll_Row, "row_status", "I" );
		}

		// 정렬
		private void comboBoxSort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			sortList();
		}

		// 정렬
		private void sortList()
		{
			// SetSort takes "column direction", for example "buy_date d"; an empty grid is left
			// unsorted.
			if ( dw_list.RowCount > 0 )
			{
				dw_list.SetSort( is_sort + " " + is_sortType );
				dw_list.Sort();
			}
		}
		
		// 저장
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			saveData();
		}

		// 저장
		private void saveData()
		{
			// Writes every 'I' and 'U' row back to taxAccountGetTable and, when the settings call
			// for it, creates or updates the linked noteData rows, then reloads the list.
			string ls_sql = "";
			string ls_stockName = "";
			int ldb_taNo = 0;

			double ldb_p_no = 0;

			int insertCount = 0;
			
			// AcceptText commits the cell being edited, so its value is included in the checks and
			// the writes.
			dw_list.AcceptText();

			for ( int i = 1; i <= dw_list.RowCount; i++ )
			{
				if ( dw_list.GetItemString( i, "row_status" ) != "N" )
				{
					insertCount ++;
				}

				// Both dates on every row, changed or not, must be exactly 8 characters with no
				// spaces; the first bad row stops the save before anything is written.
				if ( dw_list.GetItemString( i, "get_date" ).Length != 8 )
				{
					MessageBox.Show( "수신일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20", "매출매니져", MessageBoxButtons.OK, MessageBoxIcon.Warning );
					return;
				}
				else if ( dw_list.GetItemString( i, "get_date" ).IndexOf(" ") > -1 )
				{
					MessageBox.Show( "수신일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20", "매출매니져", MessageBoxButtons.OK, MessageBoxIcon.Warning );
					return;
				}
				if ( dw_list.GetItemString( i, "buy_date" ).Length != 8 )
				{
					MessageBox.Show( "발행일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20", "매출매니져", MessageBoxButtons.OK, MessageBoxIcon.Warning );
					return;
				}
				else if ( dw_list.GetItemString( i, "buy_date" ).IndexOf(" ") > -1 )
				{
					MessageBox.Show( "발행일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20", "매출매니져", MessageBoxButtons.OK, MessageBoxIcon.Warning );
					return;
				}
			}

			if ( insertCount == 0 )
			{
				MessageBox.Show( "저장할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			if ( oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			if ( oleDbConnection2.State == ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}

			for ( int i = 1; i <= dw_list.RowCount; i++ )
			{
				if ( dw_list.GetItemString( i, "row_status" ) == "I" )
				{
					// Parameters are added in placeholder order because OleDb matches them by
					// position; ta_status gets the fixed value that readData filters on.
					ls_sql = " insert into taxAccountGetTable ";
					ls_sql = ls_sql + "		(get_date, cp_name, memo0, buy_date, totalmoney, as_stock, gettype, ta_status) ";
					ls_sql = ls_sql + " values ";
					ls_sql = ls_sql + "		(@get_date, @cp_name, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @ta_status) ";
					
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
					oleDbCommand1.Parameters.Add( "@get_date", dw_list.GetItemString( i, "get_date" ));
					oleDbCommand1.Parameters.Add( "@cp_name", dw_list.GetItemString( i, "cp_name" ));
					oleDbCommand1.Parameters.Add( "@memo0", dw_list.GetItemString( i, "memo0" ));
					oleDbCommand1.Parameters.Add( "@buy_date", dw_list.GetItemString( i, "buy_date" ));
					oleDbCommand1.Parameters.Add( "@totalmoney", dw_list.GetItemDouble( i, "totalmoney" ));
					oleDbCommand1.Parameters.Add( "@as_stock", dw_list.GetItemString( i, "as_stock" ));
					oleDbCommand1.Parameters.Add( "@gettype", dw_list.GetItemString( i, "gettype" ));
					oleDbCommand1.Parameters.Add( "@ta_status", "영" );
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose ();
			
					// The largest ta_no is taken as the new row's key. It is fetched whenever
					// ib_taxNote is set, so the noteData insert below always has a key.
					ldb_taNo = 0;
					if ( ib_taxNote == true || ib_taxStock == true )
					{
						ls_sql = " select ";
						ls_sql = ls_sql + "		max(ta_no) ";
						ls_sql = ls_sql + "	from ";
						ls_sql = ls_sql + "		taxAccountGetTable ";
						
						oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
						ldb_taNo =	System.Convert.ToInt32( oleDbCommand1.ExecuteScalar().ToString() );
						oleDbCommand1.Dispose ();
					}

					if ( ib_taxNote == true && ib_autoNote == true )
					{
						ls_stockName = dw_list.GetItemString( i, "as_stock" );

						// With the project setting "Y", p_no comes from a noteData row whose
						// detail starts with the item name; when several rows match, ExecuteScalar
						// returns the p_no of the first row returned.
						if ( is_project == "Y" )
						{
							ls_sql = " select ";
							ls_sql = ls_sql + "		count(*) ";
							ls_sql = ls_sql + "	from ";
							ls_sql = ls_sql + "		noteData ";
							ls_sql = ls_sql + "	where ";
							ls_sql = ls_sql + "		noteDetail like @noteDetail ";
							ls_sql = ls_sql + "		and cashNoteOnly = 'N' ";

							oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection2 );
							oleDbCommand1.Parameters.Add( "@noteDetail", ls_stockName + "%" );
							try
							{
								ldb_p_no = System.Convert.ToInt32( oleDbCommand1.ExecuteScalar().ToString() );
							}
							catch ( Exception )
							{
								ldb_p_no = 0;
							}
							oleDbCommand1.Dispose ();

							if ( ldb_p_no > 0 )
							{
								ls_sql = " select ";
								ls_sql = ls_sql + "		p_no ";
								ls_sql = ls_sql + "	from ";
								ls_sql = ls_sql + "		noteData ";
								ls_sql = ls_sql + "	where ";
								ls_sql = ls_sql + "		noteDetail like @noteDetail ";
								ls_sql = ls_sql + "		and cashNoteOnly = 'N' ";

								oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection2 );
								oleDbCommand1.Parameters.Add( "@noteDetail", ls_stockName + "%" );
								try
								{
									ldb_p_no = System.Convert.ToInt32( oleDbCommand1.ExecuteScalar().ToString() );
								}
								catch ( Exception )
								{
									ldb_p_no = 0;
								}
								oleDbCommand1.Dispose ();
							}
						}

						// The ledger row records the whole total as both b_money and
						// b_cashNoteMoney, with b_tax 0 and noterecipt 1, and links back to the
						// receipt through ta_no; the parent form is then asked to reload its cash
						// view.
						double ldb_tax = 0;
						double ldb_recipt = 1;

						ls_sql = " insert into noteData ";
						ls_sql = ls_sql + "		(notedate, codeid, notecompany, notedetail, b_money, b_tax, b_cashNoteMoney, noterecipt, notememo, p_no, ta_no) ";
						ls_sql = ls_sql + "	values ";
						ls_sql = ls_sql + "		(@notedate, @codeid, @notecompany, @notedetail, @b_money, @b_tax, @b_cashNoteMoney, @noterecipt, @notememo, @p_no, @ta_no) ";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection2 );
						oleDbCommand1.Parameters.Add( "@notedate", dw_list.GetItemString( i, "get_date" ));
						oleDbCommand1.Parameters.Add( "@codeid", is_code );
						oleDbCommand1.Parameters.Add( "@notecompany", dw_list.GetItemString( i, "cp_name" ));
						oleDbCommand1.Parameters.Add( "@notedetail", ls_stockName );
						oleDbCommand1.Parameters.Add( "@b_money", dw_list.GetItemDouble( i, "totalmoney" ));
						oleDbCommand1.Parameters.Add( "@b_tax", ldb_tax );
						oleDbCommand1.Parameters.Add( "@b_cashNoteMoney", dw_list.GetItemDouble( i, "totalmoney" ));
						oleDbCommand1.Parameters.Add( "@noterecipt", ldb_recipt );
						oleDbCommand1.Parameters.Add( "@notememo", is_noteMemo );
						oleDbCommand1.Parameters.Add( "@p_no", ldb_p_no );
						oleDbCommand1.Parameters.Add( "@ta_no", ldb_taNo );
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose ();

						((millionaireMain)this.ParentForm).readCashManagerAgain();
					}

				}
				else if ( dw_list.GetItemString( i, "row_status" ) == "U" )
				{
					// The update is keyed on ta_no and leaves ta_status as it is.
					ls_sql = " update ";
					ls_sql = ls_sql + "		taxAccountGetTable ";
					ls_sql = ls_sql + "	set ";
					ls_sql = ls_sql + "		get_date = @get_date, ";
					ls_sql = ls_sql + "		cp_name = @cp_name, ";
					ls_sql = ls_sql + "		memo0 = @memo0, ";
					ls_sql = ls_sql + "		buy_date = @buy_date, ";
					ls_sql = ls_sql + "		totalmoney = @totalmoney, ";
					ls_sql = ls_sql + "		as_stock = @as_stock, ";
					ls_sql = ls_sql + "		gettype = @gettype ";
					ls_sql = ls_sql + "	where ";
					ls_sql = ls_sql + "		ta_no = @ta_no ";
					
					oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
					oleDbCommand1.Parameters.Add( "@get_date", dw_list.GetItemString( i, "get_date" ));
					oleDbCommand1.Parameters.Add( "@cp_name", dw_list.GetItemString( i, "cp_name" ));
					oleDbCommand1.Parameters.Add( "@memo0", dw_list.GetItemString( i, "memo0" ));
					oleDbCommand1.Parameters.Add( "@buy_date", dw_list.GetItemString( i, "buy_date" ));
					oleDbCommand1.Parameters.Add( "@totalmoney", dw_list.GetItemDouble( i, "totalmoney" ));
					oleDbCommand1.Parameters.Add( "@as_stock", dw_list.GetItemString( i, "as_stock" ));
					oleDbCommand1.Parameters.Add( "@gettype", dw_list.GetItemString( i, "gettype" ));
					oleDbCommand1.Parameters.Add( "@ta_no", dw_list.GetItemDouble( i, "ta_no" ) );
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose ();

					// Linked ledger rows are updated only when at least one row exists with this
					// ta_no and a nonzero money sum; this path never creates a ledger row for an
					// edited receipt.
					if ( ib_taxNote == true && ib_autoNote == true )
					{
						int noteCnt = 0;

						ls_stockName = dw_list.GetItemString( i, "as_stock" );

						ls_sql = " select ";
						ls_sql = ls_sql + "		count (*) ";
						ls_sql = ls_sql + "	from ";
						ls_sql = ls_sql + "		noteData ";
						ls_sql = ls_sql + "	where ";
						ls_sql = ls_sql + "		ta_no = " + dw_list.GetItemDouble( i, "ta_no" ).ToString();
						ls_sql = ls_sql + "		and b_money + b_tax <> 0 ";
						ls_sql = ls_sql + "		and cashNoteOnly = 'N' ";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection2 );
						try
						{
							noteCnt = System.Convert.ToInt32( oleDbCommand1.ExecuteScalar() );
						}
						catch ( Exception )
						{
							noteCnt = 0;
						}
						oleDbCommand1.Dispose ();
						
						if ( noteCnt > 0 )
						{
							double none2 = 0;

							ls_sql = " update ";
							ls_sql = ls_sql + "		noteData ";
							ls_sql = ls_sql + "	set ";
							ls_sql = ls_sql + "		notedate = @notedate, ";
							ls_sql = ls_sql + "		notecompany = @notecompany, ";
							ls_sql = ls_sql + "		notedetail = @notedetail, ";
							ls_sql = ls_sql + "		b_cashNoteMoney = @b_cashNoteMoney, ";
							ls_sql = ls_sql + "		b_money = @b_money, ";
							ls_sql = ls_sql + "		b_tax = @b_tax ";
							ls_sql = ls_sql + "	where ";
							ls_sql = ls_sql + "		ta_no = @ta_no ";
							ls_sql = ls_sql + "		and b_money + b_tax <> 0 ";

							oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection2 );
							oleDbCommand1.Parameters.Add( "@notedate", dw_list.GetItemString( i, "get_date" ));
							oleDbCommand1.Parameters.Add( "@notecompany", dw_list.GetItemString( i, "cp_name" ));
							oleDbCommand1.Parameters.Add( "@notedetail", ls_stockName );
							oleDbCommand1.Parameters.Add( "@b_cashNoteMoney", dw_list.GetItemDouble( i, "totalmoney" ));
							oleDbCommand1.Parameters.Add( "@b_money", dw_list.GetItemDouble( i, "totalmoney" ));
							oleDbCommand1.Parameters.Add( "@b_tax", none2 );
							oleDbCommand1.Parameters.Add( "@ta_no", dw_list.GetItemDouble( i, "ta_no" ) );
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose ();

							((millionaireMain)this.ParentForm).readCashManagerAgain();
						}
					}

				}
			}
			// Both connections are closed before readData, which reopens connection 1 and replaces
			// every grid row, so the 'I' and 'U' marks disappear.
			oleDbConnection2.Close();
			oleDbConnection1.Close();

			readData();
			MessageBox.Show( "저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
		}

		private void comboBoxSearch_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Header objects named as a column plus _tt1 or _tt2 sort by that column; for example,
		/// "cp_name_tt1" gives "cp_name". The direction flips on every such double-click, whichever
		/// column was clicked before.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			string ls_text = "";
			ls_text = dw_list.ObjectUnderMouse.Gob.Name;
			if ( ls_text.EndsWith( "_tt1" ) || ls_text.EndsWith( "_tt2" ) )
			{
				if ( is_sortType == "d" ) 
				{
					is_sortType = "a";
				}
				else
				{
					is_sortType = "d";
				}
				is_sort = ls_text.Replace( "_tt1", "" ).Replace( "_tt2", "" );
				
				sortList();
			}
		}


		/// <summary>
		/// Shared shortcut handler for the grid, the pickers and the combo: Ctrl+Insert adds,
		/// Ctrl+Delete deletes, F2 saves, F7 exports and F8 prints the grid directly. The handlers
		/// called here receive null event args, which none of them read.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Insert ) // Insert
			{
				if ( e.Control )
				{
					labelAdd_Click( sender, null );
				}
			}
			else if ( e.KeyCode == Keys.Delete ) // Delete
			{
				if ( e.Control )
				{
					buttonDelete_Click( sender, null );
				}
			}
			else if ( e.KeyCode == Keys.F2 )
			{
				labelSave_Click( sender, null );
			}
			else if ( e.KeyCode == Keys.F7 )
			{
				labelExcelDetail_Click( sender, null );
			}
			else if ( e.KeyCode == Keys.F8 )
			{
				labelPrint_Click( sender, null );
			}
		}

		/// <summary>
		/// Offers the same shortcuts as the grid, and Enter also runs the search.
		/// </summary>
		private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Insert ) // Insert
			{
				if ( e.Control )
				{
					labelAdd_Click( sender, null );
				}
			}
			else if ( e.KeyCode == Keys.Delete ) // Delete
			{
				if ( e.Control )
				{
					buttonDelete_Click( sender, null );
				}
			}
			else if ( e.KeyCode == Keys.F2 )
			{
				labelSave_Click( sender, null );
			}
			else if ( e.KeyCode == Keys.F7 )
			{
				labelExcelDetail_Click( sender, null );
			}
			else if ( e.KeyCode == Keys.F8 )
			{
				labelPrint_Click( sender, null );
			}
			if ( e.KeyCode == Keys.Return )
			{
				labelSearch_Click( sender, e );
			}
		}
		/// <summary>
		/// With the main form's flag on, the press location is recorded, so a following MouseMove
		/// at the same point sends nothing.
		/// </summary>
		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( !millionaireMain.ib_checkDwByMouse )
			{
				return;
			}

			ip_nowMousePosition = e.Location;
		}

		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( !millionaireMain.ib_checkDwByMouse )
			{
				return;
			}

			// Only a real change of position sends the F9 keystroke; the new position is stored
			// first, so repeated events at one point send it only once.
			if ( ip_nowMousePosition == e.Location )
			{
				return;
			}
			ip_nowMousePosition = e.Location;

			SendKeys.Send( "{F9}" );		
		}
	}
}
