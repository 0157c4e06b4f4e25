/*
 * Imports order rows from a spreadsheet into an editable DataWindow grid, using a per-type column
 * mapping stored in autoNoteTable, and then writes them to the ledger, the stock tables and an
 * import history in a Jet database. Loading builds a select list from the mapping and opens the
 * file as a workbook, an HTML table or converted delimited text. It then fills dw_list row by row,
 * dropping orders already present in autoNoteHistory and matching stock by keyword. The mapping's
 * flags are copied into fields at load time and read by the save handlers, so changing the type
 * clears the grid to keep rows and flags in step. Most database methods rebuild oleDbConnection1's
 * connection string, open it only when it is closed, and close it when they finish. Code and stock
 * dropdowns are refreshed whenever the form is activated and again before each load.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Data;

namespace millionaireMain
{
	/// <summary>
	/// Form that owns the grids, the two OLE DB connections and the flags from the last loaded
	/// mapping. Its handlers share this state, so the load must run before either save.
	/// </summary>
	public class FormFromExcel : System.Windows.Forms.Form
	{
		/// <summary>
		/// Import grid. The load inserts its rows and both saves read them by column names such as
		/// a_money, st_no and addstock.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Connection to the ledger database, shared by every handler. Each handler opens it when
		/// it is closed and closes it when done, so no handler relies on another leaving it open.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Reassigned for each statement and disposed after use, so it never carries parameters
		/// from one query into the next.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// True until Load has set the default start date. While it is true, the date pickers'
		/// ValueChanged handlers return at once.
		/// </summary>
		private bool ib_load = true;
		/// <summary>
		/// Guard read by the list's focus handlers. While it is false, those handlers run.
		/// </summary>
		private bool ib_retrieve = false;
		/// <summary>
		/// Guard read by the detail grid's RowFocusChanging handler.
		/// </summary>
		private bool ib_detailRetrieve;
		/// <summary>
		/// History view grid. The designer lays it out, with its panel, at zero height.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_detail;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxListType;
		/// <summary>
		/// Column name taken from a header double-click on the detail grid.
		/// </summary>
		private string is_detailSort = "a_date";
		/// <summary>
		/// Sort direction toggled between "d" and "a" by the same double-click.
		/// </summary>
		private string is_detailSortType = "d";
		private System.Windows.Forms.ComboBox comboBoxExcelType;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelExcelLoad;
		private System.Windows.Forms.Label labelExcelSave;
		private System.Windows.Forms.Label labelExcelDelete;
		private System.Windows.Forms.Label labelTypeEdit;
		private System.Windows.Forms.Label labelTypeAdd;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// Connection to the chosen spreadsheet file. Its connection string is rebuilt on every
		/// load, first for the workbook or HTML driver and, if that fails, for the text driver.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		/// <summary>
		/// When checked, rows whose order number already exists in history for the same type are
		/// removed during the load.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxDuplicate;
		/// <summary>
		/// Flags from the last loaded mapping, "Y" meaning on. They are set at load time and read
		/// at save time.
		/// </summary>
		private string is_check_commission = "";
		/// <summary>
		/// "Y" makes the full save insert a noteData ledger row for every row that is not an
		/// added-stock copy.
		/// </summary>
		private string is_checkNote = "";
		/// <summary>
		/// "Y" makes the full save require st_no on every row, write stock in/out records, and
		/// store the grid's st_no in history. Otherwise history gets 0.
		/// </summary>
		private string is_checkStock = "";
		/// <summary>
		/// "Y" makes the load split one eleventh of each amount off as VAT.
		/// </summary>
		private string is_checkVat = "";
		private string is_checkCommission = "";
		/// <summary>
		/// Commission code from the mapping, copied into each loaded row's a_commissioncode.
		/// </summary>
		private string is_commissionCode = "";
		private System.Windows.Forms.Label labelAddStock;
		/// <summary>
		/// Original width of the st_no column, captured the first time a type is selected so it can
		/// be restored after the column has been hidden.
		/// </summary>
		private string is_stockWidth = "";
		/// <summary>
		/// Parallel lists of visible stock numbers and names, filled by loadStockList.
		/// </summary>
		private ArrayList ial_stName = new ArrayList();
		/// <summary>
		/// Holds boxed ints, so IndexOf only matches when it is given an int and not a double.
		/// </summary>
		private ArrayList ial_stNo = new ArrayList();
		/// <summary>
		/// Last pointer position seen by the mouse handlers. MouseMove compares against it to
		/// ignore events at the same point.
		/// </summary>
		private Point ip_nowMousePosition = Control.MousePosition;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label labelSaveExcelHistoryOnly;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls, then points the connection and both grids at the database and the
		/// .pbl library, so the handlers can query before Load runs.
		/// </summary>
		public FormFromExcel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Unless the folder setting holds the default value, the database file is opened from
			// millionaireMain.is_dbFolder. Each method rebuilds this string before opening so the
			// current setting is used.
			string s_file = Application.StartupPath;

			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + s_file + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			// Library paths are reset to the startup folder, replacing the designer's. The detail
			// grid gets its own view object.
			dw_list.LibraryList = s_file + "\\Millionaire.pbl";
			dw_list.DataWindowObject = "dw_excel_to_note";
			
			dw_detail.LibraryList = s_file + "\\Millionaire.pbl";
			dw_detail.DataWindowObject = "dw_excel_to_note_detail_view";

			// Both grids are set to repaint after their DataWindow objects are assigned.
			dw_list.SetRedrawOn();
			dw_detail.SetRedrawOn();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFromExcel));
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.dw_detail = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxExcelType = new System.Windows.Forms.ComboBox();
			this.labelTypeAdd = new System.Windows.Forms.Label();
			this.labelTypeEdit = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.labelExcelLoad = new System.Windows.Forms.Label();
			this.checkBoxDuplicate = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.labelExcelDelete = new System.Windows.Forms.Label();
			this.labelAddStock = new System.Windows.Forms.Label();
			this.labelExcelSave = new System.Windows.Forms.Label();
			this.labelSaveExcelHistoryOnly = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxListType = new System.Windows.Forms.ComboBox();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.labelDelete = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.panel2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_excel_to_note";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(1024, 547);
			this.dw_list.TabIndex = 24;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseUp);
			this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
			this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
			// 
			// dw_detail
			// 
			this.dw_detail.DataWindowObject = "dw_excel_to_note";
			this.dw_detail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_detail.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_detail.Icon")));
			this.dw_detail.LibraryList = "D:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_detail.Location = new System.Drawing.Point(0, 0);
			this.dw_detail.Name = "dw_detail";
			this.dw_detail.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_detail.Size = new System.Drawing.Size(1024, 0);
			this.dw_detail.TabIndex = 28;
			this.dw_detail.Text = "dataWindowControl1";
			this.dw_detail.DoubleClick += new System.EventHandler(this.dw_detail_DoubleClick);
			this.dw_detail.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_detail_DataWindowKeyDown);
			this.dw_detail.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_detail_RowFocusChanging);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.groupBox1);
			this.panel2.Controls.Add(this.groupBox2);
			this.panel2.Controls.Add(this.groupBox3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1024, 119);
			this.panel2.TabIndex = 134;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.comboBoxExcelType);
			this.groupBox1.Controls.Add(this.labelTypeAdd);
			this.groupBox1.Controls.Add(this.labelTypeEdit);
			this.groupBox1.Location = new System.Drawing.Point(15, 14);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(267, 90);
			this.groupBox1.TabIndex = 146;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " 엑셀 유형 ";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(12, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(87, 16);
			this.label2.TabIndex = 140;
			this.label2.Text = "엑셀 파일 유형";
			// 
			// comboBoxExcelType
			// 
			this.comboBoxExcelType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxExcelType.Items.AddRange(new object[] {
                                                                   "옥션 발송 주소록 엑셀 파일",
                                                                   "지마켓 발송 주소록 엑셀 파일",
                                                                   "직접 관리하는 엑셀 파일"});
			this.comboBoxExcelType.Location = new System.Drawing.Point(103, 22);
			this.comboBoxExcelType.Name = "comboBoxExcelType";
			this.comboBoxExcelType.Size = new System.Drawing.Size(146, 20);
			this.comboBoxExcelType.TabIndex = 131;
			this.comboBoxExcelType.SelectedIndexChanged += new System.EventHandler(this.comboBoxExcelType_SelectedIndexChanged);
			this.comboBoxExcelType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelTypeAdd
			// 
			this.labelTypeAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelTypeAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelTypeAdd.Image")));
			this.labelTypeAdd.Location = new System.Drawing.Point(88, 54);
			this.labelTypeAdd.Name = "labelTypeAdd";
			this.labelTypeAdd.Size = new System.Drawing.Size(76, 20);
			this.labelTypeAdd.TabIndex = 143;
			this.labelTypeAdd.Text = "유형 추가";
			this.labelTypeAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelTypeAdd.Click += new System.EventHandler(this.labelTypeAdd_Click);
			// 
			// labelTypeEdit
			// 
			this.labelTypeEdit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelTypeEdit.Image = ((System.Drawing.Image)(resources.GetObject("labelTypeEdit.Image")));
			this.labelTypeEdit.Location = new System.Drawing.Point(171, 54);
			this.labelTypeEdit.Name = "labelTypeEdit";
			this.labelTypeEdit.Size = new System.Drawing.Size(76, 20);
			this.labelTypeEdit.TabIndex = 142;
			this.labelTypeEdit.Text = "유형 편집";
			this.labelTypeEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelTypeEdit.Click += new System.EventHandler(this.labelTypeEdit_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this.labelExcelLoad);
			this.groupBox2.Controls.Add(this.checkBoxDuplicate);
			this.groupBox2.Location = new System.Drawing.Point(295, 14);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(246, 90);
			this.groupBox2.TabIndex = 147;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = " 엑셀 파일 ";
			// 
			// labelExcelLoad
			// 
			this.labelExcelLoad.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcelLoad.Image = ((System.Drawing.Image)(resources.GetObject("labelExcelLoad.Image")));
			this.labelExcelLoad.Location = new System.Drawing.Point(15, 23);
			this.labelExcelLoad.Name = "labelExcelLoad";
			this.labelExcelLoad.Size = new System.Drawing.Size(120, 20);
			this.labelExcelLoad.TabIndex = 135;
			this.labelExcelLoad.Text = "엑셀 파일 읽어오기";
			this.labelExcelLoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcelLoad.Click += new System.EventHandler(this.labelExcelLoad_Click);
			// 
			// checkBoxDuplicate
			// 
			this.checkBoxDuplicate.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxDuplicate.Checked = true;
			this.checkBoxDuplicate.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDuplicate.Location = new System.Drawing.Point(16, 56);
			this.checkBoxDuplicate.Name = "checkBoxDuplicate";
			this.checkBoxDuplicate.Size = new System.Drawing.Size(241, 21);
			this.checkBoxDuplicate.TabIndex = 144;
			this.checkBoxDuplicate.Text = "읽어올때 예전에 확인했던 자료 제거";
			this.checkBoxDuplicate.UseVisualStyleBackColor = false;
			// 
			// groupBox3
			// 
			this.groupBox3.BackColor = System.Drawing.Color.Transparent;
			this.groupBox3.Controls.Add(this.labelExcelDelete);
			this.groupBox3.Controls.Add(this.labelAddStock);
			this.groupBox3.Controls.Add(this.labelExcelSave);
			this.groupBox3.Controls.Add(this.labelSaveExcelHistoryOnly);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Location = new System.Drawing.Point(553, 14);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(457, 90);
			this.groupBox3.TabIndex = 148;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = " 자료 관리 ";
			// 
			// labelExcelDelete
			// 
			this.labelExcelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelExcelDelete.Image")));
			this.labelExcelDelete.Location = new System.Drawing.Point(96, 23);
			this.labelExcelDelete.Name = "labelExcelDelete";
			this.labelExcelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelExcelDelete.TabIndex = 141;
			this.labelExcelDelete.Text = "삭제";
			this.labelExcelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcelDelete.Click += new System.EventHandler(this.labelExcelDelete_Click);
			// 
			// labelAddStock
			// 
			this.labelAddStock.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAddStock.Image = ((System.Drawing.Image)(resources.GetObject("labelAddStock.Image")));
			this.labelAddStock.Location = new System.Drawing.Point(16, 23);
			this.labelAddStock.Name = "labelAddStock";
			this.labelAddStock.Size = new System.Drawing.Size(76, 20);
			this.labelAddStock.TabIndex = 145;
			this.labelAddStock.Text = "재고 추가";
			this.labelAddStock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAddStock.Click += new System.EventHandler(this.labelAddStock_Click);
			// 
			// labelExcelSave
			// 
			this.labelExcelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelExcelSave.Image")));
			this.labelExcelSave.Location = new System.Drawing.Point(16, 52);
			this.labelExcelSave.Name = "labelExcelSave";
			this.labelExcelSave.Size = new System.Drawing.Size(120, 20);
			this.labelExcelSave.TabIndex = 130;
			this.labelExcelSave.Text = "간편 장부에 저장";
			this.labelExcelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcelSave.Click += new System.EventHandler(this.labelExcelSave_Click);
			// 
			// labelSaveExcelHistoryOnly
			// 
			this.labelSaveExcelHistoryOnly.BackColor = System.Drawing.Color.Transparent;
			this.labelSaveExcelHistoryOnly.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSaveExcelHistoryOnly.Image = ((System.Drawing.Image)(resources.GetObject("labelSaveExcelHistoryOnly.Image")));
			this.labelSaveExcelHistoryOnly.Location = new System.Drawing.Point(176, 23);
			this.labelSaveExcelHistoryOnly.Name = "labelSaveExcelHistoryOnly";
			this.labelSaveExcelHistoryOnly.Size = new System.Drawing.Size(150, 20);
			this.labelSaveExcelHistoryOnly.TabIndex = 147;
			this.labelSaveExcelHistoryOnly.Text = "엑셀 히스토리만 저장";
			this.labelSaveExcelHistoryOnly.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSaveExcelHistoryOnly.Click += new System.EventHandler(this.labelSaveExcelHistoryOnly_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(143, 55);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(314, 16);
			this.label3.TabIndex = 144;
			this.label3.Text = "간편장부에 저장시 엑셀 히스토리까지 모두 저장됩니다.";
			// 
			// comboBoxListType
			// 
			this.comboBoxListType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxListType.Items.AddRange(new object[] {
                                                                  "옥션",
                                                                  "지마켓",
                                                                  "기타"});
			this.comboBoxListType.Location = new System.Drawing.Point(792, 15);
			this.comboBoxListType.Name = "comboBoxListType";
			this.comboBoxListType.Size = new System.Drawing.Size(146, 20);
			this.comboBoxListType.TabIndex = 137;
			this.comboBoxListType.TabStop = false;
			this.comboBoxListType.Visible = false;
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Location = new System.Drawing.Point(315, 8);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(160, 21);
			this.dateTimePickerTo.TabIndex = 134;
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			this.dateTimePickerTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_detail_DataWindowKeyDown);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(298, 14);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(16, 13);
			this.label4.TabIndex = 133;
			this.label4.Text = "~";
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Location = new System.Drawing.Point(133, 8);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(160, 21);
			this.dateTimePickerFrom.TabIndex = 132;
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
			this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_detail_DataWindowKeyDown);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(905, 8);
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
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 119);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1024, 547);
			this.panel1.TabIndex = 135;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.DarkGray;
			this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
			this.panel3.Controls.Add(this.dateTimePickerTo);
			this.panel3.Controls.Add(this.label4);
			this.panel3.Controls.Add(this.dateTimePickerFrom);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.labelDelete);
			this.panel3.Controls.Add(this.comboBoxListType);
			this.panel3.Location = new System.Drawing.Point(0, 414);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(1024, 0);
			this.panel3.TabIndex = 136;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(11, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(125, 23);
			this.label1.TabIndex = 137;
			this.label1.Text = "불러왔던 엑셀 현황 :";
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.Controls.Add(this.dw_detail);
			this.panel4.Location = new System.Drawing.Point(0, 450);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(1024, 0);
			this.panel4.TabIndex = 137;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "xls";
			this.openFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormFromExcel
			// 
			this.ClientSize = new System.Drawing.Size(1024, 666);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormFromExcel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "엑셀 파일로 장부 생성";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormBankManager_Load);
			this.Activated += new System.EventHandler(this.FormFromExcel_Activated);
			this.panel2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	
		/// <summary>
		/// Deletes the history row under the detail cursor by ah_index. Once it is gone, that order
		/// number is no longer skipped as a duplicate.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			// RowCount is checked first because CurrentRow has no row to read from when the grid
			// is empty.
			if (dw_detail.RowCount == 0)
			{
				MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편 장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			string ls_sql = "";

			// Another handler may have left the connection open, so it is opened only when it is
			// closed.
			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ls_sql = " delete from autoNoteHistory ";
			ls_sql += "	where ";
			// ah_index is numeric, so it is concatenated rather than passed as a parameter.
			ls_sql += "		ah_index = " + dw_detail.GetItemDouble(dw_detail.CurrentRow, "ah_index").ToString();

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			// The grid row is removed after the database delete, which keeps the grid and the
			// table in step without a fresh retrieve.
			dw_detail.DeleteRow(dw_detail.CurrentRow);

			// CurrentRow is 0 when no row is left. Otherwise the row now under the cursor is
			// highlighted again.
			if (dw_detail.CurrentRow > 0)
			{
				dw_detail.SelectRow(dw_detail.CurrentRow, true);
			}

			MessageBox.Show("삭제하였습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Keeps the highlight on the focused row. The old row is unselected only when it is still
		/// within range, since after a delete it can lie past the end.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if (ib_retrieve) return;

			// Example: with 3 rows left after a delete and an old current row of 4, the first test
			// fails, so only the new row is selected and no out-of-range unselect is attempted.
			if (e.CurrentRowNumber < dw_list.RowCount + 1 && e.CurrentRowNumber > 0 && dw_list.RowCount > 0)
			{
				dw_list.SelectRow(e.CurrentRowNumber, false);
			}

			if (e.NewRowNumber > 0 && dw_list.RowCount > 0)
			{
				dw_list.SelectRow(e.NewRowNumber, true);
			}
		}

		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
		}

		private void dw_detail_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if (ib_detailRetrieve) return;
		}

		/// <summary>
		/// Sets the date range, fills the fixed receipt lists and then the type names. Codes and
		/// stock are filled by the Activated handler, which follows Load when the form is first
		/// shown.
		/// </summary>
		private void FormBankManager_Load(object sender, System.EventArgs e)
		{
			// ib_load stops the date ValueChanged handlers from firing while the default start
			// date is set to one month back.
			ib_load = true;
			dateTimePickerFrom.Value = DateTime.Now.AddMonths(-1);
			ib_load = false;
			
			loadReciptList();

			// The designer fills the list, so this normally runs and replaces it with the saved
			// type names.
			if (comboBoxExcelType.Items.Count > 0)
			{
				loadExcelType();
			}
		}

		/// <summary>
		/// Refills both type lists from autoNoteTable. Clearing first avoids duplicates on reload,
		/// and it drops the current selection.
		/// </summary>
		private void loadExcelType()
		{
			// The connection string is rebuilt here as well, so a folder setting changed since
			// construction is honoured.
			string ls_file = Application.StartupPath;

			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_file + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			string ls_sql = "";

			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ls_sql = " select ";
			ls_sql += "		a_typeName ";
			ls_sql += "	from ";
			ls_sql += "		autoNoteTable ";
		
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			// Both lists are cleared only after the reader has opened, so a failed query throws
			// before either list is emptied.
			comboBoxExcelType.Items.Clear();
			comboBoxListType.Items.Clear();

			// Each name is added to both combos in the same pass, so a type has the same index in
			// both.
			while (oleDbDataReader1.Read())
			{
				comboBoxExcelType.Items.Add(oleDbDataReader1.GetString(0));
				comboBoxListType.Items.Add(oleDbDataReader1.GetString(0));
			}

			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			// Clearing the history view here means a reload of the types never leaves rows from an
			// earlier listing on screen.
			dw_detail.Reset();
		}

		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			// Either end of the date range calls loadDetail, except while Load sets the default
			// start date.
			if (ib_load) return;

			loadDetail();
		}

		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			if (ib_load) return;

			loadDetail();
		}

		private void labelTypeAdd_Click(object sender, System.EventArgs e)
		{
			// The dialog is created fresh on every click, so no state carries over from an earlier
			// add.
			FormExcelType formExcelType1 = new FormExcelType();
			// Puts the dialog into add mode before it is shown.
			formExcelType1.labelAdd_Click(sender, e);
			formExcelType1.ShowDialog();

			if (formExcelType1.checkSaved())
			{
				// Types are reloaded only when the dialog reports a save.
				loadExcelType();
			}
		}

		private void labelTypeEdit_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, which includes the moment right after
			// loadExcelType clears the lists.
			if (comboBoxExcelType.SelectedIndex < 0)
			{
				MessageBox.Show("[엑셀 파일 유형] 을 우선 선택해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			FormExcelType formExcelType1 = new FormExcelType();
			// Both calls must come before ShowDialog, which blocks until the dialog closes.
			formExcelType1.ib_edit = true;
			formExcelType1.selectExcelType(comboBoxExcelType.SelectedItem.ToString());
			formExcelType1.ShowDialog();

			if (formExcelType1.checkSaved())
			{
				loadExcelType();
			}
		}

		/// <summary>
		/// Removes the row from the grid only. Nothing in the database changes, and the row will
		/// not be saved.
		/// </summary>
		private void labelExcelDelete_Click(object sender, System.EventArgs e)
		{
			// 삭제

			if (dw_list.RowCount < 1)
			{
				MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편 장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			// The selection check runs after the confirmation, so a user can confirm and still be
			// told that no row is chosen.
			if (dw_list.CurrentRow < 1)
			{
				MessageBox.Show("삭제할 자료를 선택해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Because history is untouched, the same order appears again on the next load unless
			// it has been saved.
			dw_list.DeleteRow(dw_list.CurrentRow);

			// After the delete, the row now under the cursor is highlighted, if any row remains.
			if (dw_list.CurrentRow > 0)
			{
				dw_list.SelectRow(dw_list.CurrentRow, true);
			}
		}

		private void loadCodeList()
		{
			// Fills the code dropdowns with visible codes in codeid order. InsertRow(0) appends,
			// so the query order is kept.
			DataWindowChild dwc_code			= dw_detail.GetChild("a_codeid");
			DataWindowChild dwc_codeList	= dw_list.GetChild("a_codeid");
			DataWindowChild dwc_commission	= dw_detail.GetChild("a_commissioncode");

			string		ls_sql;
			int			li_Row;
			string		ls_file = Application.StartupPath;

			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_file + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// A failure inside the try is reported, but the connection is still closed and the
			// grids refreshed below.
			try
			{
				ls_sql = " select ";
				ls_sql += "		codeid, codeName ";
				ls_sql += "	from ";
				ls_sql += "		codeManager ";
				ls_sql += " where ";
				ls_sql += "		codeVisible = 'Y' ";
				ls_sql += " order by ";
				ls_sql += "		codeid asc";
		
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

				// Reset before refill because this runs on every activation.
				dwc_code.Reset();
				dwc_codeList.Reset();
				dwc_commission.Reset();

				while (oleDbDataReader1.Read())
				{
					// Each code is written into all three children in the same pass. A code
					// therefore appears in the code dropdowns and the commission dropdown alike.
					li_Row = dwc_code.InsertRow(0);
					dwc_code.SetItemString(li_Row, "codeID", oleDbDataReader1.GetString(0));
					dwc_code.SetItemString(li_Row, "codeName", oleDbDataReader1.GetString(1));

					li_Row = dwc_codeList.InsertRow(0);
					dwc_codeList.SetItemString(li_Row, "codeID", oleDbDataReader1.GetString(0));
					dwc_codeList.SetItemString(li_Row, "codeName", oleDbDataReader1.GetString(1));

					li_Row = dwc_commission.InsertRow(0);
					dwc_commission.SetItemString(li_Row, "codeID", oleDbDataReader1.GetString(0));
					dwc_commission.SetItemString(li_Row, "codeName", oleDbDataReader1.GetString(1));
				}

				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();
			}
			catch (Exception ex)
			{
				// The error is written to the debug output and shown, and the partly filled
				// children are kept.
				System.Diagnostics.Debug.WriteLine(ex.Message);
				MessageBox.Show(ex.Message);
			}

			oleDbConnection1.Close();

			// AcceptText and Refresh make both grids redraw with the new dropdown contents.
			dw_detail.AcceptText();
			dw_detail.Refresh();

			dw_list.AcceptText();
			dw_list.Refresh();
		}

		/// <summary>
		/// Reloads codes and stock each time the form is activated, so changes made in other
		/// windows appear here.
		/// </summary>
		private void FormFromExcel_Activated(object sender, System.EventArgs e)
		{			
			// Codes come before stock, and both come before focus returns to the grid, so the
			// dropdowns are current when the user starts editing.
			loadCodeList();
			loadStockList();

			dw_list.Focus();
		}

		/// <summary>
		/// Fixed receipt codes 0 to 5, the same in both grids. There is no Reset, so this is meant
		/// to run once, from Load.
		/// </summary>
		private void loadReciptList()
		{
			// noterecipt is the number stored in a_recipt. The two name columns hold a short label
			// and a full label.
			DataWindowChild dwc_recipt			= dw_list.GetChild("a_recipt");
			int li_Row;

			// InsertRow(0) appends, so the codes are listed from 0 to 5.
			li_Row = dwc_recipt.InsertRow(0);
			dwc_recipt.SetItemDouble(li_Row, "noterecipt", 0D);
			dwc_recipt.SetItemString(li_Row, "reciptname", "영");
			dwc_recipt.SetItemString(li_Row, "reciptfull", "영수증");

			li_Row = dwc_recipt.InsertRow(0);
			dwc_recipt.SetItemDouble(li_Row, "noterecipt", 1D);
			dwc_recipt.SetItemString(li_Row, "reciptname", "현영");
			dwc_recipt.SetItemString(li_Row, "reciptfull", "현금영수증");

			li_Row = dwc_recipt.InsertRow(0);
			dwc_recipt.SetItemDouble(li_Row, "noterecipt", 2D);
			dwc_recipt.SetItemString(li_Row, "reciptname", "계");
			dwc_recipt.SetItemString(li_Row, "reciptfull", "계산서");

			li_Row = dwc_recipt.InsertRow(0);
			dwc_recipt.SetItemDouble(li_Row, "noterecipt", 3D);
			dwc_recipt.SetItemString(li_Row, "reciptname", "세계");
			dwc_recipt.SetItemString(li_Row, "reciptfull", "세금계산서");

			li_Row = dwc_recipt.InsertRow(0);
			dwc_recipt.SetItemDouble(li_Row, "noterecipt", 4D);
			dwc_recipt.SetItemString(li_Row, "reciptname", "카드");
			dwc_recipt.SetItemString(li_Row, "reciptfull", "신용카드");

			li_Row = dwc_recipt.InsertRow(0);
			dwc_recipt.SetItemDouble(li_Row, "noterecipt", 5D);
			dwc_recipt.SetItemString(li_Row, "reciptname", "기타");
			dwc_recipt.SetItemString(li_Row, "reciptfull", "기타");

			dw_list.AcceptText();
			dw_list.Refresh();

			// The detail grid has its own child, so the same six rows are inserted into it a
			// second time.
			DataWindowChild dwc_recipt2 = dw_detail.GetChild("a_recipt");

			li_Row = dwc_recipt2.InsertRow(0);
			dwc_recipt2.SetItemDouble(li_Row, "noterecipt", 0D);
			dwc_recipt2.SetItemString(li_Row, "reciptname", "영");
			dwc_recipt2.SetItemString(li_Row, "reciptfull", "영수증");

			li_Row = dwc_recipt2.InsertRow(0);
			dwc_recipt2.SetItemDouble(li_Row, "noterecipt", 1D);
			dwc_recipt2.SetItemString(li_Row, "reciptname", "현영");
			dwc_recipt2.SetItemString(li_Row, "reciptfull", "현금영수증");

			li_Row = dwc_recipt2.InsertRow(0);
			dwc_recipt2.SetItemDouble(li_Row, "noterecipt", 2D);
			dwc_recipt2.SetItemString(li_Row, "reciptname", "계");
			dwc_recipt2.SetItemString(li_Row, "reciptfull", "계산서");

			li_Row = dwc_recipt2.InsertRow(0);
			dwc_recipt2.SetItemDouble(li_Row, "noterecipt", 3D);
			dwc_recipt2.SetItemString(li_Row, "reciptname", "세계");
			dwc_recipt2.SetItemString(li_Row, "reciptfull", "세금계산서");

			li_Row = dwc_recipt2.InsertRow(0);
			dwc_recipt2.SetItemDouble(li_Row, "noterecipt", 4D);
			dwc_recipt2.SetItemString(li_Row, "reciptname", "카드");
			dwc_recipt2.SetItemString(li_Row, "reciptfull", "신용카드");

			li_Row = dwc_recipt2.InsertRow(0);
			dwc_recipt2.SetItemDouble(li_Row, "noterecipt", 5D);
			dwc_recipt2.SetItemString(li_Row, "reciptname", "기타");
			dwc_recipt2.SetItemString(li_Row, "reciptfull", "기타");

			dw_detail.AcceptText();
			dw_detail.Refresh();
		}

		/// <summary>
		/// Loads visible, non-blank stock items into both dropdowns and into the parallel lists
		/// ial_stNo and ial_stName. An item's number and name sit at the same index, which the save
		/// relies on.
		/// </summary>
		private void loadStockList()
		{
			// The stock dropdowns in both grids are filled from the same query.
			DataWindowChild dwc_stock			= dw_detail.GetChild("st_no");
			DataWindowChild dwc_stockList	= dw_list.GetChild("st_no");

			string		ls_sql;
			int			li_Row;
			string		ls_file = Application.StartupPath;

			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_file + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}


			// Cleared before the query, so a failed load leaves the lists empty rather than stale.
			ial_stName.Clear();
			ial_stNo.Clear();

			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			try
			{
				ls_sql = " select ";
				ls_sql += "		st_no, st_name ";
				ls_sql += "	from ";
				ls_sql += "		stockRegisterTable ";
				ls_sql += "	where ";
				ls_sql += "		st_visible = 'Y' ";
				ls_sql += " order by ";
				ls_sql += "		st_name asc";
		
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

				dwc_stock.Reset();
				dwc_stockList.Reset();

				while (oleDbDataReader1.Read())
				{
					// A blank name is skipped, so it appears neither in the dropdowns nor in the
					// parallel lists.
					if (oleDbDataReader1.GetString(1).Trim() == "")
					{
						continue;
					}

					li_Row = dwc_stock.InsertRow(0);
					// GetInt32 expects an integer st_no column, and the number is widened to
					// double for the DataWindow.
					dwc_stock.SetItemDouble(li_Row, "st_no", Convert.ToDouble(oleDbDataReader1.GetInt32(0)));
					dwc_stock.SetItemString(li_Row, "st_name", oleDbDataReader1.GetString(1));

					li_Row = dwc_stockList.InsertRow(0);
					dwc_stockList.SetItemDouble(li_Row, "st_no", Convert.ToDouble(oleDbDataReader1.GetInt32(0)));
					dwc_stockList.SetItemString(li_Row, "st_name", oleDbDataReader1.GetString(1));


					// Number and name are added in the same iteration, so index i in ial_stNo and
					// index i in ial_stName always describe the same item.
					ial_stNo.Add(oleDbDataReader1.GetInt32(0));
					ial_stName.Add(oleDbDataReader1.GetString(1));
				}

				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
				MessageBox.Show(ex.Message);
			}

			oleDbConnection1.Close();

			dw_detail.AcceptText();
			dw_detail.Refresh();

			dw_list.AcceptText();
			dw_list.Refresh();
		}

		/// <summary>
		/// Selects a type by name after reloading the list. A name that is not found gives index -1
		/// and leaves nothing selected.
		/// </summary>
		public void selectExcel(string as_excel)
		{
			// The types are reloaded first, so a name saved by another window can be found.
			loadExcelType();

			// IndexOf compares whole items, so only an exact name match selects a type.
			int li_no = comboBoxExcelType.Items.IndexOf(as_excel.ToString());

			// Setting a different index raises SelectedIndexChanged, which clears the grid and
			// applies the type's stock column width.
			comboBoxExcelType.SelectedIndex = li_no;
		}

		/// <summary>
		/// Reads a chosen spreadsheet through the selected type's mapping and fills dw_list. Every
		/// early exit restores the cursor and closes the loading form opened at the start.
		/// </summary>
		public void labelExcelLoad_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			// The loading form is shown before the checks, so each return path below must close
			// it.
			FormLoading formLoading1 = new FormLoading();
			formLoading1.Show();

			if (comboBoxExcelType.SelectedIndex < 0)
			{
				MessageBox.Show("[엑셀 파일 유형] 을 우선 선택해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.Cursor = Cursors.Default;
				formLoading1.Close();
				return;
			}

			// Cancel leaves the grid and the stored flags untouched.
			if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				this.Cursor = Cursors.Default;
				formLoading1.Close();
				return;
			}

			string	ls_fullPathName = openFileDialog1.FileName;
			string	ls_columns = "";
			string	ls_sql = "";
			string	ls_checkBox1 = "";
			string	ls_commissionCode = "";
			string	ls_checkCommission = "";
			string	ls_dLen = "";
			string	ls_title = "";
			bool		ib_hasTable = false;
			string	ls_path = "";
			string	ls_filename = "";
			string	ls_breakcalcul1 = "";
			string	ls_breakcalcul2 = "";
			string	ls_breakExpCode = "";

			int	li_repeatPass = 0;

			string	ls_file = Application.StartupPath;

			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_file + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			// The mapping is read from the ledger database before the spreadsheet is touched.
			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// One mapping row per file type says which spreadsheet column feeds each field. Field
			// positions in this select are read back by index below, so the order here must not
			// change.
			ls_sql = " select ";
			ls_sql += "		a_check_note, a_check_stock, a_check_vat, a_client, a_codeid, a_detail, a_amount, a_money, ";
			ls_sql += "		a_recipt, a_no, a_stock, a_getmoney, a_date, a_eachprice, a_commissionCode, a_check_commission, a_note_money, p_no, ";
			ls_sql += "		a_money2, a_money3, a_money_calcul1, a_money_calcul2, a_expressCode, a_expressMoney ";
			ls_sql += " from ";
			ls_sql += "		autoNoteTable ";
			ls_sql += "	where ";
			ls_sql += "		a_typeName = @a_typeName";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// The type name is passed as a parameter. OLE DB binds it by position to the single
			// placeholder.
			oleDbCommand1.Parameters.Add("@a_typeName", comboBoxExcelType.SelectedItem.ToString());

			OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			// If no mapping row matches, ls_columns stays empty, the later select has no columns,
			// Fill fails and the mismatch message is shown.
			while (oleDbDataReader1.Read())
			{
				// These flags are kept in fields because the save handlers read them after this
				// method has returned.
				is_checkNote = oleDbDataReader1.GetString(0);
				is_checkStock = oleDbDataReader1.GetString(1);
				is_checkVat = oleDbDataReader1.GetString(2);

				// The order of appends fixes the DataRow indexes used later. client→dr[0],
				// codeid→dr[1], detail→dr[2], amount→dr[3], money→dr[4], recipt→dr[5], no→dr[6],
				// stock→dr[7], getmoney→dr[8], date→dr[9], eachprice→dr[10], money2→dr[11],
				// money3→dr[12], expressMoney→dr[13].
				if (oleDbDataReader1.GetString(3) == "[자료없음]")
				{
					// An unmapped client becomes the literal '_-99_', which the row loop turns
					// into a single space. Other unmapped fields become the constant 0.
					ls_columns += "'_-99_', ";
				}
				else
				{
					// Brackets quote the header name for Jet SQL, so headers containing spaces or
					// symbols still work as column names.
					ls_columns += "[" + oleDbDataReader1.GetString(3) + "], ";
				}

				if (oleDbDataReader1.GetString(4) == "[자료없음]")
				{
					ls_columns += "0, ";
				}
				else
				{
					// Code id and receipt are appended without brackets, so the mapping holds a
					// literal SQL value here rather than a spreadsheet column name.
					ls_columns += oleDbDataReader1.GetString(4) + ", ";
				}

				if (oleDbDataReader1.GetString(5) == "[자료없음]")
				{
					ls_columns += "0, ";
				}
				else
				{
					ls_columns += "[" + oleDbDataReader1.GetString(5) + "], ";
				}

				if (oleDbDataReader1.GetString(6) == "[자료없음]")
				{
					ls_columns += "0, ";
				}
				else
				{
					ls_columns += "[" + oleDbDataReader1.GetString(6) + "], ";
				}

				if (oleDbDataReader1.GetString(7) == "[자료없음]")
				{
					ls_columns += "0, ";
				}
				else
				{
					ls_columns += "[" + oleDbDataReader1.GetString(7) + "], ";
				}

				if (oleDbDataReader1.GetString(8) == "[자료없음]")
				{
					ls_columns += "0, ";
				}
				else
				{
					ls_columns += oleDbDataReader1.GetString(8) + ", ";
				}

				if (oleDbDataReader1.GetString(9) == "[자료없음]")
				{
					ls_columns += "0, ";
				}
				else
				{
					ls_columns += "[" + oleDbDataReader1.GetString(9) + "], ";
				}

				if (oleDbDataReader1.GetString(10) == "[자료없음]")
				{
					ls_columns += "0, ";
				}
				else
				{
					ls_columns += "[" + oleDbDataReader1.GetString(10) + "], ";
				}

				if (oleDbDataReader1.GetString(11) == "[자료없음]")
				{
					ls_columns += "0, ";
				}
				else
				{
					ls_columns += "[" + oleDbDataReader1.GetString(11) + "], ";
				}

				if (oleDbDataReader1.GetString(12) == "[자료없음]")
				{
					ls_columns += "0, ";
				}
				else
				{
					ls_columns += "[" + oleDbDataReader1.GetString(12) + "], ";
				}

				if (oleDbDataReader1.GetString(13) == "[자료없음]")
				{
					ls_columns += "0,";
				}
				else
				{
					ls_columns += "[" + oleDbDataReader1.GetString(13) + "],";
				}

				// Fields 14 to 17 are settings rather than spreadsheet columns, so nothing is
				// appended for them and the DataRow indexes do not shift.
				is_commissionCode = oleDbDataReader1.GetString(14);
				is_check_commission = oleDbDataReader1.GetString(15);
				// The a_note_money setting is copied unchanged to every row.
				ls_checkBox1 = oleDbDataReader1.GetString(16);
				// The mapping's p_no is kept as text here and converted to double for each row.
				ls_dLen = oleDbDataReader1.GetInt32(17).ToString();

				// money2 and money3 become dr[11] and dr[12], the two values combined with the
				// main amount.
				if (oleDbDataReader1.GetString(18) == "[자료없음]")
				{
					ls_columns += "0,";
				}
				else
				{
					ls_columns += "[" + oleDbDataReader1.GetString(18) + "],";
				}

				if (oleDbDataReader1.GetString(19) == "[자료없음]")
				{
					ls_columns += "0,";
				}
				else
				{
					ls_columns += "[" + oleDbDataReader1.GetString(19) + "],";
				}

				// The two operators and the delivery-fee code apply to every row of this file.
				ls_breakcalcul1 = oleDbDataReader1.GetString(20);
				ls_breakcalcul2 = oleDbDataReader1.GetString(21);
				ls_breakExpCode = oleDbDataReader1.GetString(22);

				if (oleDbDataReader1.GetString(23) == "[자료없음]")
				{
					// The last item takes no trailing comma because the list is followed directly
					// by FROM.
					ls_columns += "0 ";
				}
				else
				{
					ls_columns += "[" + oleDbDataReader1.GetString(23) + "]";
				}
			}

			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();

			bool	lb_html = false;

			try
			{
				// An exception while reading the file is reported as the workbook being open
				// elsewhere. The scan covers every line looking for an HTML table tag in three
				// casings.
				FileStream fs = new FileStream(ls_fullPathName, FileMode.OpenOrCreate, FileAccess.Read);
				// Encoding.Default is the system code page, which matches files saved by desktop
				// spreadsheet tools.
				StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
				sr.BaseStream.Seek(0, SeekOrigin.Begin);

				// Peek returns -1 at the end of the stream, so every line is scanned, even after a
				// tag has been found.
				while (sr.Peek() > -1)
				{
					ls_title = sr.ReadLine();

					// A file saved as HTML with an .xls extension is recognised here and read
					// through the HTML Import driver.
					if (ls_title.IndexOf("<TABLE") > -1) lb_html = true;
					if (ls_title.IndexOf("<table") > -1) lb_html = true;
					if (ls_title.IndexOf("<Table") > -1) lb_html = true;
				}

				sr.Close();
				fs.Close();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				oleDbConnection1.Close();
				this.Cursor = Cursors.Default;
				formLoading1.Close();
				return;
			}

			// With HTML Import, IMEX=1 reads mixed-type columns as text. In both drivers HDR=YES
			// makes the first row the column names that the bracketed mapping names refer to.
			if (lb_html)
			{
				oleDbConnection2.ConnectionString = 
					"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_fullPathName + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";
			}
			else
			{
				oleDbConnection2.ConnectionString = 
					"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_fullPathName + "\";Extended Properties=\"Excel 8.0;HDR=YES\"";
			}

			string	ls_deleteFile = "";

			// When Jet cannot open the file as a workbook or HTML, it is read as tab-separated
			// text. Commas are removed, tabs become commas and one trailing comma is dropped, so
			// "A\t1,000\t" is written as "A,1000". The result goes to a .csv that is queried and
			// then deleted.
			try
			{
				// Failure to open the file here is the signal to fall back to converting it to
				// delimited text.
				oleDbConnection2.Open();
			}
			catch (Exception ex1)
			{
				FileStream fs = new FileStream(ls_fullPathName, FileMode.OpenOrCreate, FileAccess.Read);
				// The temporary name is the original name plus an underscore and a 32-digit GUID,
				// for example orders.xls becomes orders_<guid>.csv in the same folder, so repeated
				// loads do not collide.
				ls_title = Path.Combine(Path.GetDirectoryName(ls_fullPathName), Path.GetFileNameWithoutExtension(ls_fullPathName) + "_" + Guid.NewGuid().ToString("N") + ".csv");
				ls_deleteFile = ls_title;
				// The path variable is pointed at the .csv, so the folder and name split below
				// describes the converted file.
				ls_fullPathName = ls_title;

				FileStream fs2 = new FileStream(ls_title, FileMode.Create, FileAccess.Write);

				StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
				StreamWriter sw = new StreamWriter(fs2, System.Text.Encoding.Default);
				sr.BaseStream.Seek(0, SeekOrigin.Begin);
				sw.BaseStream.Seek(0, SeekOrigin.Begin);

				while (sr.Peek() > -1)
				{
					// Commas are removed before tabs become commas, so a thousands separator
					// inside a value cannot split the field.
					ls_title = sr.ReadLine().Replace(",", "");
					ls_title = ls_title.Replace("\t", ",");

					// An empty line skips the check, and a line that is only "," is kept because
					// the second test needs more than one character.
					if (ls_title.Length-1 > -1)
					{
						if (ls_title.Substring(ls_title.Length-1, 1) == "," && ls_title.Length - 1 > 0)
						{
							ls_title = ls_title.Substring(0, ls_title.Length-1);
						}
					}

					sw.WriteLine(ls_title);
				}

				sr.Close();
				sw.Close();

				fs.Close();
				fs2.Close();

				// 파일명 추출

				int li_pathIndex = ls_fullPathName.LastIndexOf(Path.DirectorySeparatorChar);
				// Example: for C:\data\orders_x.csv, the file name is orders_x.csv and the folder
				// is C:\data.
				ls_filename = ls_fullPathName.Substring(li_pathIndex+1, ls_fullPathName.Length - li_pathIndex - 1);
				ls_path = ls_fullPathName.Substring(0, li_pathIndex);

				// The text driver takes the folder as its data source and the file name as the
				// table name.
				oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_path + "\";Extended Properties=\"text;HDR=YES;FMT=Delimited;\"";

				try
				{
					oleDbConnection2.Open();
					// ib_hasTable marks text mode, where the table name is the file name rather
					// than a name read from the schema.
					ib_hasTable = true;
				}
				catch (Exception ex2)
				{
					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					oleDbConnection2.Close();
					oleDbConnection1.Close();

					// The temporary .csv is deleted on each exit path after it exists: here, after
					// a failed Fill, and at the end.
					if (ls_deleteFile.Trim() != "")
					{
						File.Delete(ls_deleteFile);
					}

					this.Cursor = Cursors.Default;
					formLoading1.Close();
					return;
				}
			}

			if (!ib_hasTable)
			{
				// Workbooks and HTML files are queried through the first table the driver lists.
				DataTable dt = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] {null, null, null, "TABLE"});
				// For workbooks the schema lists one table per sheet and named range, and the
				// first one listed is used.
				ls_title = dt.Rows[0]["Table_Name"].ToString();
			}
			else
			{
				ls_title = ls_filename;
			}
			
			// Example: select [Name], 0, [Item], … from [orders_x.csv]. The table name is
			// bracketed like the columns.
			ls_sql = " select ";
			ls_sql += "		" + ls_columns;
			ls_sql += " from [";
			ls_sql += "		" + ls_title + "] ";

			oleDbCommand2 = new OleDbCommand(ls_sql, oleDbConnection2);

			DataSet oDataSet = new DataSet();

			using (OleDbConnection conn = oleDbConnection1)
			using (System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter = 
					  new OleDbDataAdapter(ls_sql, oleDbConnection2))
			{
				try
				{
					// A failed Fill means the mapped column names are not in the file, so it is
					// reported as a type mismatch.
					oleDbDataAdapter.Fill(oDataSet);
				}
				catch (Exception ex)
				{
					MessageBox.Show("지정된 엑셀 파일 유형 [" + comboBoxExcelType.SelectedItem.ToString() +  "] 과 방금 읽은 엑셀 파일의 구성이 일치하지 않습니다." + 
						"\r\n\r\n" + 
						"읽어오시려는 엑셀 파일의 유형이 [" + comboBoxExcelType.SelectedItem.ToString() + "] 의 엑셀 파일이 맞는지 확인해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					
					oleDbConnection2.Close();
					oleDbConnection1.Close();

					this.Cursor = Cursors.Default;
					formLoading1.Close();

					if (ls_deleteFile.Trim() != "")
					{
						File.Delete(ls_deleteFile);
					}

					return;
				}
			}

			DataTable	dt1;
			// The filled table's columns follow the mapping order, which fixes the dr[0] to dr[13]
			// indexes used below.
			dt1 = oDataSet.Tables[0];

			// The grid is reset only after a successful Fill, so a failed load keeps the rows
			// already on screen.
			dw_list.Reset();
			int li_Row = 0;
			double ld_amount = 0;
			double ld_eachprice = 0;
			ls_title = "";
			oleDbCommand2.Dispose();
			oleDbConnection2.Close();

			// The code and stock dropdowns are refreshed before rows are filled, so the st_no and
			// codeid values set below can be displayed.
			loadCodeList();
			loadStockList();

			string	ls_compareStock = "";

			// loadCodeList and loadStockList close the connection, so it is reopened for the
			// duplicate and stock queries.
			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			bool	lb_duplicate = false;
			int		li_existCount = 0;
			double	ld_money = 0;
			double	ld_money2 = 0;
			double	ld_money3 = 0;
			double	ld_express = 0;
			bool		lb_noMatchKeyword = false;
			int		li_index = 0;

			// Keyword lists for matching, separate from ial_stNo and ial_stName because they come
			// from linkMemo and include hidden stock items.
			ArrayList	al_stockName = new ArrayList();
			ArrayList	al_stockNo = new ArrayList();

			// Only stock items with a non-null, non-blank keyword take part in matching.
			// al_stockNo holds the numbers as strings.
			ls_sql = " select ";
			ls_sql += "		st_no, linkMemo ";
			ls_sql += "	from ";
			ls_sql += "		stockRegisterTable ";
			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			while (oleDbDataReader1.Read())
			{
				if (!oleDbDataReader1.IsDBNull(1))
				{
					if (oleDbDataReader1.GetString(1).Trim() != "")
					{
						al_stockNo.Add(oleDbDataReader1.GetInt32(0).ToString());
						al_stockName.Add(oleDbDataReader1.GetString(1));
					}
				}
			}

			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();

			// An exception in any row is shown, that row is removed, and the remaining rows
			// continue.
			foreach (DataRow dr in dt1.Rows)
			{
				// li_Row is set to 0 before each row, so the catch can tell whether a grid row
				// exists that must be removed.
				li_Row = 0;
				try
				{
					// Rows without a date are skipped. The first test is covered by the second and
					// by the date check below.
					if (dr[9].ToString().Trim() == "" && dr[7].ToString().Trim() == "") continue;

					ls_title = dr[9].ToString().Trim();

					if (ls_title.Trim() == "") continue;

					try
					{
						// This first parse only filters rows. Thousands separators and currency
						// marks are stripped, and a zero or unparsable amount drops the row.
						ld_amount = Convert.ToDouble(dr[4].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
					}
					catch (Exception ex)
					{
						ld_amount = 0;
					}

					if (ld_amount == 0) continue;

					// InsertRow(0) appends, so the grid keeps the file's row order.
					li_Row = dw_list.InsertRow(0);

					if (dr[0].ToString() == "_-99_")
					{
						dw_list.SetItemString(li_Row, "a_client", " ");
					}
					else
					{
						dw_list.SetItemString(li_Row, "a_client", dr[0].ToString());
					}

					// The code id is the mapping's literal value, the same for every row.
					dw_list.SetItemString(li_Row, "a_codeid", dr[1].ToString());
				
					// Detail text longer than 50 characters is cut to its first 50.
					if (dr[2].ToString().Length > 50)
					{
						dw_list.SetItemString(li_Row, "a_detail", dr[2].ToString().Substring(0, 50));
					}
					else
					{
						dw_list.SetItemString(li_Row, "a_detail", dr[2].ToString());
					}

					try
					{
						// Quantity is parsed without stripping separators, so "1,000" or any other
						// non-numeric text gives 0.
						dw_list.SetItemDouble(li_Row, "a_amount", Convert.ToDouble(dr[3].ToString()));
					}
					catch (Exception ex)
					{
						dw_list.SetItemDouble(li_Row, "a_amount", 0);
					}

					// Reset for each row so that values from the previous row cannot carry over
					// when a parse fails.
					ld_money = 0;
					ld_eachprice = 0;
					ld_express = 0;

					try
					{
						// The amount is parsed a second time, now for the calculation. Empty text
						// after stripping gives 0 without an exception.
						if (dr[4].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", "") == "")
						{
							ld_amount = 0;
						}
						else
						{
							ld_amount = Convert.ToDouble(dr[4].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
						}
					}
					catch (Exception ex)
					{
						ld_amount = 0;
					}
	
					try
					{
						if (dr[11].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", "") == "")
						{
							ld_money2 = 0;
						}
						else
						{
							ld_money2 = Convert.ToDouble(dr[11].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
						}
					}
					catch (Exception ex)
					{
						ld_money2 = 0;
					}

					try
					{
						if (dr[12].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", "") == "")
						{
							ld_money3 = 0;
						}
						else
						{
							ld_money3 = Convert.ToDouble(dr[12].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
						}
					}
					catch (Exception ex)
					{
						ld_money3 = 0;
					}

					// Any operator other than "+" subtracts. Example: money 20000, operator1 "-",
					// money2 2500, operator2 "+", money3 3000 gives 20500.
					if (ls_breakcalcul1 == "+")
					{
						ld_amount = ld_amount + ld_money2;
					}
					else
					{
						ld_amount = ld_amount - ld_money2;
					}

					if (ls_breakcalcul2 == "+")
					{
						ld_amount = ld_amount + ld_money3;
					}
					else
					{
						ld_amount = ld_amount - ld_money3;
					}

					// a_money and note_money both receive the combined amount. The save reads
					// note_money for the ledger and a_money for stock and history.
					dw_list.SetItemDouble(li_Row, "a_money", ld_amount);
					dw_list.SetItemDouble(li_Row, "note_money", ld_amount);
				
					dw_list.SetItemString(li_Row, "is_checkVat", is_checkVat);

					// VAT is the floor of one eleventh of the VAT-inclusive amount. Example: 22000
					// gives a_vat 2000. a_money and note_money keep the gross 22000.
					if (is_checkVat == "Y")
					{
						ld_money = Convert.ToInt32(Math.Floor(ld_amount / 11));
						ld_amount = ld_amount - ld_money;
					}

					dw_list.SetItemDouble(li_Row, "a_vat", ld_money);
					// a_recipt must hold integer text. Anything else throws, and the outer catch
					// removes the row.
					dw_list.SetItemDouble(li_Row, "a_recipt", Convert.ToInt32(dr[5].ToString()));

					// Every row gets the mapping's fee code, and the fee save step later groups
					// rows by it.
					dw_list.SetItemString(li_Row, "express_codeid", ls_breakExpCode);

					try
					{
						if (dr[13].ToString().Trim() == "")
						{
							ld_express = 0;
						}
						else
						{
							ld_express = Convert.ToDouble(dr[13].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
						}
					}
					catch (Exception ex)
					{
						ld_express = 0;
					}

					dw_list.SetItemDouble(li_Row, "express_money", ld_express);
					// a_no is the order number that the duplicate check and history rely on.
					dw_list.SetItemString(li_Row, "a_no", dr[6].ToString());

					// An order counts as already imported when autoNoteHistory holds the same
					// order number under the same file type. Both saves write that history, and
					// deleting a history row makes the order importable again. If the count query
					// fails, the row is treated as new.
					ls_sql = " select ";
					ls_sql += "		count(*) ";
					ls_sql += " from ";
					ls_sql += "		autoNoteHistory ";
					ls_sql += "	where ";
					ls_sql += "		a_no = @a_no ";
					ls_sql += "		and a_typeName = @a_typeName ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					// The value is read back from the grid so that it is compared exactly as it
					// will be saved.
					oleDbCommand1.Parameters.Add("@a_no", dw_list.GetItemString(li_Row, "a_no"));
					oleDbCommand1.Parameters.Add("@a_typeName", comboBoxExcelType.SelectedItem.ToString());

					try
					{
						li_existCount = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					}
					catch (Exception ex)
					{
						li_existCount = 0;
					}

					oleDbCommand1.Dispose();

					// The row was already inserted in the grid, so a duplicate is removed from it
					// again. The flag only drives the notice shown after the loop.
					if (li_existCount > 0 && checkBoxDuplicate.Checked)
					{
						lb_duplicate = true;
						dw_list.DeleteRow(li_Row);
						continue;
					}

					// Product text is cut to 50 characters, and the keyword match below runs on
					// the cut text.
					if (dr[7].ToString().Length > 50)
					{
						dw_list.SetItemString(li_Row, "a_stock", dr[7].ToString().Substring(0, 50));
					}
					else
					{
						dw_list.SetItemString(li_Row, "a_stock", dr[7].ToString());
					}

					if (dr[7].ToString().Length > li_repeatPass)
					{
						li_repeatPass = dr[7].ToString().Length;
					}

					// "0" means no stock chosen. The counter and index are reset for each row.
					ls_compareStock = "0";
					li_existCount = 0;
					li_index = -1;

					// Each keyword from linkMemo is tested as a substring of the product text. A
					// final counter of 1 means a single keyword chose the stock, and 2 marks the
					// row as ambiguous for the warning.
					for (int li_st = 0; li_st < al_stockName.Count; li_st ++)
					{
						// Example: for the product text "Blue Shirt L" with keywords "Shirt" and
						// "Blue", both match, the counter ends at 2 and no stock is set.
						if (dw_list.GetItemString(li_Row, "a_stock").Trim().IndexOf(al_stockName[li_st].ToString().Trim()) > -1)
						{
							if (li_existCount == 0)
							{
								li_index = li_st;
								li_existCount = 1;
							}
							else
							{
								li_existCount = 2;
							}
						}
					}

					if (li_existCount == 1)
					{
						// al_stockNo holds text, and it is converted to int when written below.
						ls_compareStock = al_stockNo[li_index].ToString();
					}
					else if (li_existCount == 0)
					{
						// With no keyword hit, the st_no of a history row with the identical
						// product text is reused. No such row, or a failed query, leaves "0",
						// which means no stock is set.
						ls_sql = " select ";
						ls_sql += "		st_no ";
						ls_sql += " from ";
						ls_sql += "		autoNoteHistory ";
						ls_sql += "	where ";
						ls_sql += "		a_stock = @a_stock";

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@a_stock", dw_list.GetItemString(li_Row, "a_stock"));

						try
						{
							// When several history rows share this text, the first one returned
							// supplies the number.
							ls_compareStock = oleDbCommand1.ExecuteScalar().ToString();
						}
						catch (Exception ex)
						{
							ls_compareStock = "0";
						}

						oleDbCommand1.Dispose();
					}
					else
					{
						lb_noMatchKeyword = true;
					}

					if (ls_compareStock != "0")
					{
						dw_list.SetItemDouble(li_Row, "st_no", Convert.ToInt32(ls_compareStock));
					}

					// The stock flag is stored on each row, so history keeps the setting the row
					// was loaded with.
					dw_list.SetItemString(li_Row, "is_checkstock", is_checkStock);

					try
					{
						// The received amount takes the same stripping as the other money columns,
						// and failure gives 0.
						ld_amount = Convert.ToDouble(dr[8].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
					}
					catch (Exception ex)
					{
						ld_amount = 0;
					}

					dw_list.SetItemDouble(li_Row, "a_getmoney", ld_amount);

					// Dates are reduced to 8 digits. "2020-10-10" becomes 20201010, and "20-10-10"
					// becomes 201010 and then 20201010. "2020-10-10 14:30" is cut to its first 8
					// characters.
					ls_title = dr[9].ToString().Trim();
					ls_title = ls_title.Replace("-", "").Replace(".", "").Replace("/", "").Replace(" ", "");

					if (ls_title.Length != 8)
					{
						if (ls_title.Length == 6)
						{
							ls_title = "20" + ls_title;
						}
						else if (ls_title.IndexOf("오") > -1)
						{
							if (ls_title.StartsWith("2"))
							{
								ls_title = ls_title.Substring(0, 8);
							}
							else
							{
								ls_title = "20" + ls_title.Substring(0, 6);
							}
						}
						else
						{
							// A value shorter than 8 characters that is not 6 long throws here,
							// and the row goes to the outer catch.
							ls_title = ls_title.Substring(0, 8);
						}
					}

					try
					{
						// A rejected date is only logged, so the row stays in the grid without a
						// date.
						dw_list.SetItemString(li_Row, "a_date", ls_title);
					}
					catch (Exception ex)
					{
						System.Diagnostics.Debug.WriteLine(ex.Message);
					}

					try
					{
						ld_amount = Convert.ToDouble(dr[10].ToString().Trim().Replace(",", "").Replace("원", "").Replace("\\", ""));
					}
					catch (Exception ex)
					{
						ld_amount = 0;
					}

					dw_list.SetItemDouble(li_Row, "a_eachprice", ld_amount);

					// The mapping settings are stored on every row, so each row carries its own
					// flags into history.
					dw_list.SetItemString(li_Row, "a_commissioncode", is_commissionCode);
					dw_list.SetItemString(li_Row, "a_check_commission", is_check_commission);
					dw_list.SetItemString(li_Row, "a_note_money", ls_checkBox1);
					dw_list.SetItemString(li_Row, "is_checkNote", is_checkNote);
					dw_list.SetItemString(li_Row, "is_checkStock", is_checkStock);
					dw_list.SetItemString(li_Row, "is_exceltype", comboBoxExcelType.SelectedItem.ToString());
					dw_list.SetItemDouble(li_Row, "p_no", Convert.ToDouble(ls_dLen));
				}
				catch (Exception ex)
				{
					// The row's error is shown with its message, and the partly filled row is
					// removed so it cannot be saved.
					MessageBox.Show(ex.Message, "확인");

					if (li_Row > 0)
					{
						dw_list.DeleteRow(li_Row);
					}
				}
			}

			// The keyword and duplicate notices follow after the connection has closed.
			oleDbConnection1.Close();

			if (lb_noMatchKeyword)
			{
				MessageBox.Show("[자동 장부 연동 키워드] 에서 2 개 이상의 키워드가 상품명에 중복되는 자료의 경우 어떤 재고인지 명확하지 않아서 재고가 선택되지 않았습니다." + 
					"\r\n\r\n해당 자료는 재고를 직접 클릭하여 선택해주십시오." + 
					"\r\n\r\n" + 
					"또는 [재고 등록] 에서 키워드를 더욱 상세히 관리하여 다음부터 중복이 최소화되도록 할 수 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// Remove File
			if (ls_deleteFile.Trim() != "")
			{
				File.Delete(ls_deleteFile);
			}

			if (lb_duplicate)
			{
				MessageBox.Show("엑셀에서 읽어온 정보중 이미 저장된 정보는 제외되었습니다." + 
					"\r\n\r\n이미 저장된 정보는 [고유번호] 를 기준으로 체크됩니다." + 
					"\r\n\r\n" + 
					"이전의 중복된 자료도 가져오시려면 화면 상단에 있는 [읽어올때 예전에 확인했던 자료 제거] 를 체크 해제하시고 다시 가져오시면 됩니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			this.Cursor = Cursors.Default;
			formLoading1.Close();
		}

		/// <summary>
		/// Saves each grid row to the ledger (noteData), the stock in/out tables and
		/// autoNoteHistory, then writes daily delivery-fee rows.
		/// </summary>
		private void labelExcelSave_Click(object sender, System.EventArgs e)
		{
			// 엑셀 파일 장부 적용
			dw_list.AcceptText();

			// ls_name and li_rowCount are reused for each row's stock lookup. ld_id stays 0 and is
			// the st_no written when stock is off.
			string ls_sql = "";
			int li_rowCount = 0;
			string ls_name = "";
			string ls_noteNo = "";
			double ld_id = 0;

			// An empty grid stops the save before the connection is opened.
			if (dw_list.RowCount == 0)
			{
				MessageBox.Show("저장할 자료가 없습니다." + 
					"\r\n\r\n" + "[엑셀 읽기] 버튼을 클릭하여 내용을 불러와주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// validation

			if (is_checkStock == "Y")
			{
				// The date checks sit inside the stock branch, so they run only when stock
				// recording is on.
				for (int i = 1; i < dw_list.RowCount + 1;i++)
				{
					if (dw_list.IsItemNull(i, "st_no"))
					{
						MessageBox.Show("재고 입/출고 내역도 저장하기로 설정이 되어있는데" + 
							"\r\n" + "[재고명] 을 선택하지않은 자료가 있습니다." + "\r\n" + 
							"\r\n재고 장부 자동 생성을 하지않으시려면 [유형편집] 을 클릭하셔서" + 
							"\r\n" + "[재고 입출고 저장] 을 체크해제해주십시오." + "\r\n" + 
							"\r\n재고 장부도 함께 생성하신다면 [재고관리] -> [재고등록] 메뉴에서" + 
							"\r\n" + "재고를 우선 등록해주십시오." + "\r\n" +
							"\r\n재고명은 한번 저장되고 나면 다음 실행부터는 자동 설정됩니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					if (dw_list.IsItemNull(i, "a_date"))
					{
						MessageBox.Show("거래 일자가 입력되지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", 
							"obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					// A valid date has exactly eight characters, for example 20201010.
					if (dw_list.GetItemString(i, "a_date").Length != 8)
					{
						MessageBox.Show("거래 일자가 올바르게 입력되지않은 자료가 있습니다.\r\n\r\n입력예) 2020/10/10" + 
							"\r\n\r\n확인 후 저장해주십시오.", 
							"obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					if (dw_list.GetItemString(i, "a_date").IndexOf(" ") > -1)
					{
						MessageBox.Show("거래 일자가 올바르게 입력되지않은 자료가 있습니다.\r\n\r\n입력예) 2020/10/10" + 
							"\r\n\r\n확인 후 저장해주십시오.", 
							"obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
			}

			// 지출인지 수입인지 파악
			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			string ls_type = "";

			// Ledger, stock and history are written row by row in one pass, so a failure in a
			// later row leaves the earlier rows saved.
			for (int i = 1; i < dw_list.RowCount + 1; i++)
			{
				// Copies made by labelAddStock_Click (addstock "Y") get no ledger row, only stock
				// and history records.
				if (is_checkNote == "Y" && dw_list.GetItemString(i, "addstock") == "N")
				{
					ls_sql = " select ";
					ls_sql += "		codeType ";
					ls_sql += "	from ";
					ls_sql += "		codeManager ";
					ls_sql += "	where ";
					ls_sql += "		codeid = @codeid ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "a_codeid"));
					// The code type comes back as text and is compared with "1", "2" and "3"
					// below.
					ls_type = oleDbCommand1.ExecuteScalar().ToString();

					oleDbCommand1.Dispose();

					ls_sql = " insert into noteData ";

					// The code type picks the a_, b_ or c_ money columns. OLE DB binds parameters
					// by position, so the Add calls must follow the VALUES order whatever the
					// names say. Any other type leaves the column list out and the insert fails
					// with a message.
					if (ls_type == "1")
					{
						ls_sql += "		(notedate, codeid, notecompany, notedetail, a_money, a_tax, a_cashNoteMoney, noterecipt, notememo, p_no) ";
					}
					else if (ls_type == "2")
					{
						ls_sql += "		(notedate, codeid, notecompany, notedetail, b_money, b_tax, b_cashNoteMoney, noterecipt, notememo, p_no) ";
					}
					else if (ls_type == "3")
					{
						ls_sql += "		(notedate, codeid, notecompany, notedetail, c_money, c_tax, c_cashNoteMoney, noterecipt, notememo, p_no) ";
					}

					ls_sql += "	values ";
					ls_sql += "		(@notedate, @codeid, @notecompany, @notedetail, @a_money, @a_tax, @a_cashNoteMoney, @noterecipt, @notememo, @p_no) ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

					oleDbCommand1.Parameters.Add("@notedate", dw_list.GetItemString(i, "a_date"));
					oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "a_codeid"));
					oleDbCommand1.Parameters.Add("@notecompany", dw_list.GetItemString(i, "a_client"));
					oleDbCommand1.Parameters.Add("@notedetail", dw_list.GetItemString(i, "a_detail"));
					if (dw_list.GetItemString(i, "is_checkvat") == "Y")
					{
						// The stored net is gross minus VAT. Example: note_money 22000 and a_vat
						// 2000 give 20000, while a_cashNoteMoney keeps 22000.
						oleDbCommand1.Parameters.Add("@a_money", dw_list.GetItemDouble(i, "note_money") - dw_list.GetItemDouble(i, "a_vat"));
					}
					else
					{
						oleDbCommand1.Parameters.Add("@a_money", dw_list.GetItemDouble(i, "note_money"));
					}
					
					oleDbCommand1.Parameters.Add("@a_tax", dw_list.GetItemDouble(i, "a_vat"));
					oleDbCommand1.Parameters.Add("@a_cashNoteMoney", dw_list.GetItemDouble(i, "note_money"));
					oleDbCommand1.Parameters.Add("@noterecipt", dw_list.GetItemDouble(i, "a_recipt"));
					oleDbCommand1.Parameters.Add("@notememo", dw_list.GetItemString(i, "is_exceltype"));
					oleDbCommand1.Parameters.Add("@p_no", dw_list.GetItemDouble(i, "p_no"));

					try
					{
						// A failed ledger insert is shown and the loop goes on to the stock and
						// history writes for that row.
						oleDbCommand1.ExecuteNonQuery();
					}
					catch (Exception ex1)
					{
						MessageBox.Show(ex1.Message);
					}

					oleDbCommand1.Dispose();
				}

				ls_noteNo = "";

				// The highest noteNo is taken as the id of the ledger row just written and links
				// the stock record to it. For an added-stock copy this is the previous row's
				// ledger entry.
				ls_sql = " select ";
				ls_sql += "		max(noteNo) ";
				ls_sql += " from ";
				ls_sql += "		noteData ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

				try
				{
					// If the query fails, 0 is linked as the note number.
					ls_noteNo = oleDbCommand1.ExecuteScalar().ToString();
				}
				catch (Exception ex)
				{
					ls_noteNo = "0";
				}

				oleDbCommand1.Dispose();

				// ls_type keeps the code type of the last ledger row written. Type "1" books stock
				// out; anything else, including empty when no ledger row was written, books stock
				// in.
				if (is_checkStock == "Y")
				{
					// 재고 내역에 삽입하기
					// 재고코드 확인

					if (ls_type == "1")
					{
						// 출고이므로 재고현황에서 개수를 차감시켜줍니다.

						ls_sql = " insert into stockOutTable ";
						ls_sql += "		(st_name, st_sell_amount, st_sell_to, st_sell_memo, st_each_price, st_output_date, st_sell_money, noteNo) ";
						ls_sql += "	values ";
						ls_sql += "		(@st_name, @st_sell_amount, @st_sell_to, @st_sell_memo, @st_each_price, @st_output_date, @st_sell_money, @noteNo) ";

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

						// ial_stNo holds boxed ints, so the lookup must pass an int and not the
						// grid's double. A stock number missing from the visible list gives -1,
						// and the indexer throws.
						li_rowCount = ial_stNo.IndexOf(Convert.ToInt32(dw_list.GetItemDouble(i, "st_no")));

						// ls_name is the visible name, which the stock insert and update both
						// match on.
						ls_name = ial_stName[li_rowCount].ToString();

						oleDbCommand1.Parameters.Add("@st_name", ls_name);
						oleDbCommand1.Parameters.Add("@st_sell_amount", dw_list.GetItemDouble(i, "a_amount"));
						oleDbCommand1.Parameters.Add("@st_sell_to", dw_list.GetItemString(i, "a_client"));
						oleDbCommand1.Parameters.Add("@st_sell_memo", dw_list.GetItemString(i, "a_detail"));
						oleDbCommand1.Parameters.Add("@st_each_price", dw_list.GetItemDouble(i, "a_eachprice"));
						oleDbCommand1.Parameters.Add("@st_output_date", dw_list.GetItemString(i, "a_date"));
						oleDbCommand1.Parameters.Add("@st_sell_money", dw_list.GetItemDouble(i, "a_money"));
						// The note number goes into the stock record as an int.
						oleDbCommand1.Parameters.Add("@noteNo", Convert.ToInt32(ls_noteNo));
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();

						// 재고현황에서 차감

						ls_sql = " update ";
						ls_sql += "		stockRegisterTable  ";
						ls_sql += "	set ";
						// The amount is numeric and concatenated. The update matches by name, so
						// every stock item with that name changes.
						ls_sql += "		st_now_amount = st_now_amount - " + dw_list.GetItemDouble(i, "a_amount").ToString();
						ls_sql += "	where ";
						ls_sql += "		st_name = @st_name";

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@st_name", ls_name);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					else
					{
						// The lookup runs the same way as in the stock-out branch, so st_no must
						// be in the visible list.
						li_rowCount = ial_stNo.IndexOf(Convert.ToInt32(dw_list.GetItemDouble(i, "st_no")));

						ls_name = ial_stName[li_rowCount].ToString();

						string		ls_code = "";
						string		ls_size = "";
						string		ls_each = "";
						int			li_where = 0;

						// Code, size, unit and warehouse are read from the stock register because
						// the grid does not hold them.
						ls_sql = " select ";
						ls_sql += "		st_code, st_size, st_each, wh_no ";
						ls_sql += " from ";
						ls_sql += "		stockRegisterTable ";
						ls_sql += "	where ";
						ls_sql += "		st_name = @st_name";

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@st_name", ls_name);
						OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

						// When several stock items share the name, the last row read supplies
						// code, size, unit and warehouse.
						while (oleDbDataReader1.Read())
						{
							ls_code = oleDbDataReader1.GetString(0);
							ls_size = oleDbDataReader1.GetString(1);
							ls_each = oleDbDataReader1.GetString(2);
							li_where = oleDbDataReader1.GetInt32(3);
						}

						oleDbDataReader1.Close();
						oleDbCommand1.Dispose();

						ls_sql = " insert into stockInTable ";
						ls_sql += "		(st_name, st_code, st_size, st_each, wh_no, st_buy_from, st_price, st_input_amount,st_input_date, st_money, noteNo) ";
						ls_sql += "	values ";
						ls_sql += "		(@st_name, @st_code, @st_size, @st_each, @wh_no, @st_buy_from, @st_price, @st_input_amount, @st_input_date, @st_money, @noteNo) ";

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);



						oleDbCommand1.Parameters.Add("@st_name", ls_name);
						oleDbCommand1.Parameters.Add("@st_code", ls_code);
						oleDbCommand1.Parameters.Add("@st_size", ls_size);
						oleDbCommand1.Parameters.Add("@st_each", ls_each);
						oleDbCommand1.Parameters.Add("@wh_no", li_where);
						oleDbCommand1.Parameters.Add("@st_buy_from", dw_list.GetItemString(i, "a_client"));
						oleDbCommand1.Parameters.Add("@st_price", dw_list.GetItemDouble(i, "a_eachprice"));
						oleDbCommand1.Parameters.Add("@st_input_amount", dw_list.GetItemDouble(i, "a_amount"));
						oleDbCommand1.Parameters.Add("@st_input_date", dw_list.GetItemString(i, "a_date"));
						oleDbCommand1.Parameters.Add("@st_money", dw_list.GetItemDouble(i, "a_money"));
						oleDbCommand1.Parameters.Add("@noteNo", Convert.ToInt32(ls_noteNo));

						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();

						ls_sql = " update ";
						ls_sql += "		stockRegisterTable  ";
						ls_sql += "	set ";
						// Stock in adds the quantity where stock out subtracts it.
						ls_sql += "		st_now_amount = st_now_amount + " + dw_list.GetItemDouble(i, "a_amount").ToString();
						ls_sql += "	where ";
						ls_sql += "		st_name = @st_name";

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@st_name", ls_name);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
				}
			
				
				// History is written for every row whether or not ledger or stock rows were made.
				// This is what makes the order skip as a duplicate on the next load.
				ls_sql = " insert into autoNoteHistory ";
				ls_sql += "		(a_typeName, a_client, a_codeid, a_detail, a_amount, a_money, a_recipt, a_no, st_no, a_vat, a_stock, is_checkstock, ";
				ls_sql += "		 a_getmoney, a_date, a_eachprice, a_commissioncode, a_check_commission, a_note_money, is_checknote, is_checkvat, p_no, addstock) ";
				ls_sql += " values ";
				ls_sql += "		(@a_typeName, @a_client, @a_codeid, @a_detail, @a_amount, @a_money, @a_recipt, @a_no, @st_no, @a_vat, @a_stock, @is_checkstock,";
				ls_sql += "		 @a_getmoney, @a_date, @a_eachprice, @a_commissioncode, @a_check_commission, @a_note_money, @is_checknote, @is_checkvat, @p_no, @addstock) ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

				// The type name comes from the combo box at save time, not from the row.
				oleDbCommand1.Parameters.Add("@a_typeName", comboBoxExcelType.SelectedItem.ToString());
				
				// Blank client, detail, order number and product text are stored as a single
				// space, here and in the history-only save.
				if (dw_list.GetItemString(i, "a_client").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@a_client", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@a_client", dw_list.GetItemString(i, "a_client"));
				}
				
				oleDbCommand1.Parameters.Add("@a_codeid", dw_list.GetItemString(i, "a_codeid"));

				if (dw_list.GetItemString(i, "a_detail").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@a_detail", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@a_detail", dw_list.GetItemString(i, "a_detail"));
				}

				oleDbCommand1.Parameters.Add("@a_amount", dw_list.GetItemDouble(i, "a_amount"));
				oleDbCommand1.Parameters.Add("@a_money", dw_list.GetItemDouble(i, "a_money"));
				oleDbCommand1.Parameters.Add("@a_recipt", dw_list.GetItemDouble(i, "a_recipt"));
				
				if (dw_list.GetItemString(i, "a_no").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@a_no", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@a_no", dw_list.GetItemString(i, "a_no"));
				}
				
				// With stock recording off, st_no is stored as ld_id, which stays 0.
				if (is_checkStock == "Y")
				{
					oleDbCommand1.Parameters.Add("@st_no", dw_list.GetItemDouble(i, "st_no"));
				}
				else
				{
					oleDbCommand1.Parameters.Add("@st_no", ld_id);
				}

				oleDbCommand1.Parameters.Add("@a_vat", dw_list.GetItemDouble(i, "a_vat"));

				if (dw_list.GetItemString(i, "a_stock").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@a_stock", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@a_stock", dw_list.GetItemString(i, "a_stock"));
				}

				oleDbCommand1.Parameters.Add("@is_checkstock", dw_list.GetItemString(i, "is_checkstock"));
				oleDbCommand1.Parameters.Add("@a_getmoney", dw_list.GetItemDouble(i, "a_getmoney"));
				oleDbCommand1.Parameters.Add("@a_date", dw_list.GetItemString(i, "a_date"));
				oleDbCommand1.Parameters.Add("@a_eachprice", dw_list.GetItemDouble(i, "a_eachprice"));
				oleDbCommand1.Parameters.Add("@a_commissioncode", dw_list.GetItemString(i, "a_commissioncode"));
				oleDbCommand1.Parameters.Add("@a_check_commission", dw_list.GetItemString(i, "a_check_commission"));
				oleDbCommand1.Parameters.Add("@a_note_money", dw_list.GetItemString(i, "a_note_money"));
				oleDbCommand1.Parameters.Add("@is_checknote", dw_list.GetItemString(i, "is_checknote"));
				oleDbCommand1.Parameters.Add("@is_checkvat", dw_list.GetItemString(i, "is_checkvat"));
				oleDbCommand1.Parameters.Add("@p_no", dw_list.GetItemDouble(i, "p_no"));
				oleDbCommand1.Parameters.Add("@addstock", dw_list.GetItemString(i, "addstock"));

				try
				{
					// A failed history insert is shown. That order is then not marked as imported
					// and comes back on the next load.
					oleDbCommand1.ExecuteNonQuery();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}

				oleDbCommand1.Dispose();
			}

			// 수수료 테이블 만들기
			double	ld_total	= 0;
			double	ld_vat	= 0;
			string	ls_date	= "";

			// ls_date starts from the first row and is overwritten by each row that has a fee.
			if (dw_list.RowCount > 0)
			{
				ls_date = dw_list.GetItemString(1, "a_date");
			}

			int li_lastFee = 0;

			// li_lastFee becomes the last row whose fee code is not "0" and whose fee is not zero.
			// It stays 0 when no row has a fee.
			for (int li_j = 1; li_j < dw_list.RowCount + 1; li_j++)
			{
				if (dw_list.GetItemString(li_j, "express_codeid") != "0" && dw_list.GetItemDouble(li_j, "express_money") != 0)
				{
					li_lastFee = li_j;
				}
			}

			// Rows with fee code "0" or zero fee are skipped. Added-stock copies have their fee
			// zeroed, so a fee is not counted twice. Fees add up while the date stays the same. The
			// total is written as one b_ expense row under its date when the next row with a fee
			// has another date, or after the last row with a fee.
			for (int li_i = 1; li_i < dw_list.RowCount + 1; li_i++)
			{
				if (dw_list.GetItemString(li_i, "express_codeid") == "0") continue;
				if (dw_list.GetItemDouble(li_i, "express_money") == 0) continue;

				ld_total += dw_list.GetItemDouble(li_i, "express_money");
				ls_date = dw_list.GetItemString(li_i, "a_date");

				// The next row with a fee is searched for, but never past li_lastFee.
				int li_next = li_i + 1;

				while (li_next < li_lastFee && (dw_list.GetItemString(li_next, "express_codeid") == "0" || dw_list.GetItemDouble(li_next, "express_money") == 0))
				{
					li_next++;
				}

				// Example: rows A 3000, A 2500 and B 4000 give li_lastFee 3. Row 2 sees date B
				// next and writes A with 5500, and row 3 is last and writes B with 4000.
				if (li_i == li_lastFee || dw_list.GetItemString(li_next, "a_date") != ls_date)
				{
					// Fee VAT is one tenth of the total. Example: 11000 gives b_tax 1100 and, with
					// the VAT flag, b_money 9900.
					ld_vat = (ld_total / 10);

					ls_sql = " insert into noteData ";
					ls_sql += "		(notedate, codeid, notecompany, notedetail, b_money, b_tax, noterecipt, notememo, p_no) ";
					ls_sql += "	values ";
					ls_sql += "		(@notedate, @codeid, @notecompany, @notedetail, @b_money, @b_tax, @noterecipt, @notememo, @p_no) ";

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

					oleDbCommand1.Parameters.Add("@notedate", ls_date);
					oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(li_i, "express_codeid"));
					oleDbCommand1.Parameters.Add("@notecompany", comboBoxExcelType.SelectedItem.ToString());
					oleDbCommand1.Parameters.Add("@notedetail", comboBoxExcelType.SelectedItem.ToString() + " 택배비 합계");
					
					if (dw_list.GetItemString(li_i, "is_checkvat") == "Y")
					{
						// Example: a total of 11000 with the VAT flag stores b_money 9900 and
						// b_tax 1100, and without the flag stores b_money 11000.
						oleDbCommand1.Parameters.Add("@b_money", ld_total - ld_vat);
					}
					else
					{
						oleDbCommand1.Parameters.Add("@b_money", ld_total);
					}
					
					oleDbCommand1.Parameters.Add("@b_tax", ld_vat);
					
					// Fee rows always get receipt code 1 from the receipt list.
					ld_vat = 1;

					oleDbCommand1.Parameters.Add("@noterecipt", ld_vat);
					// Memo and p_no come from the row that closes the group.
					oleDbCommand1.Parameters.Add("@notememo", dw_list.GetItemString(li_i, "is_exceltype"));
					oleDbCommand1.Parameters.Add("@p_no", dw_list.GetItemDouble(li_i, "p_no"));

					try
					{
						oleDbCommand1.ExecuteNonQuery();
					}
					catch (Exception ex1)
					{
						MessageBox.Show(ex1.Message);
					}

					oleDbCommand1.Dispose();

					// The total restarts at zero only after it has been written, so it keeps
					// adding up within one date.
					ld_total = 0;
				}
			}

			// All writes are done, and the message below depends only on the flags and ls_type.
			oleDbConnection1.Close();

			// 메시지

			string ls_title = "";

			if (is_checkNote == "Y")
			{
				ls_title = "[간편 장부]";
			}

			// The message wording uses ls_type from the last row written, like the stock step.
			if (is_checkStock == "Y")
			{
				if (ls_type == "1")
				{
					if (ls_title.Length > 0)
					{
						ls_title = "[간편 장부] 와 [재고 출고]";
					}
					else
					{
						ls_title = "[재고 출고]";
					}
				}
				else
				{
					if (ls_title.Length > 0)
					{
						ls_title = "[간편 장부] 와 [재고 입고]";
					}
					else
					{
						ls_title = "[재고 입고]";
					}
				}
			}

			MessageBox.Show("저장을 완료하였습니다.\r\n\r\n" + ls_title + " 에 자료가 생성되었습니다.", 
				"obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			// The grid is cleared so that the same rows cannot be saved twice.
			dw_list.Reset();
			loadDetail();

			// The cast requires this form to sit inside a millionaireMain parent.
			if (MessageBox.Show("간편장부를 다시 불러오시겠습니까 ?" + 
				"\r\n\r\n[예] 를 클릭하시면 간편장부를 다시 불러옵니다." + 
				"\r\n" + "\r\n간편 장부에 편집 중인 내용이 있다면 [아니오] 를 클릭해주십시오.", 
				"obsatec 간편 장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{ 
				((millionaireMain) this.ParentForm).reloadMainNote();
			}
		}

		private void loadDetail()
		{
		}

		private void comboBoxExcelType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The grid is cleared on every type change, so rows on screen always come from the
			// mapping that set the is_check* flags.
			dw_list.Reset();

			string	ls_sql = "";

			string	ls_file = Application.StartupPath;

			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_file + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// 재고 장부 저장 적용 여부
			ls_sql = " select ";
			ls_sql += "		a_check_stock ";
			ls_sql += " from ";
			ls_sql += "		autoNoteTable ";
			ls_sql += "	where ";
			ls_sql += "		a_typeName = @a_typeName";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@a_typeName", comboBoxExcelType.SelectedItem.ToString());

			// The width is captured once, before the column is ever hidden, so the restore uses
			// the designer's width.
			if (is_stockWidth == "")
			{
				is_stockWidth = dw_list.Describe("st_no.width");
			}

			// The type's a_check_stock value is read directly, since the flag fields are set only
			// when a file is loaded.
			if (oleDbCommand1.ExecuteScalar().ToString() != "Y")
			{
				// The stock column is hidden when the type does not record stock.
				dw_list.Modify("st_no.width = '0'");
			}
			else
			{
				// The stored width is put back for types that do record stock.
				dw_list.Modify("st_no.width = '" + is_stockWidth + "'");
			}

			oleDbCommand1.Dispose();

			oleDbConnection1.Close();
			
			loadDetail();
		}

		private void sortDetail()
		{
			if (dw_detail.RowCount > 0)
			{
				// Sorts by date, product, order number and then copy flag, so an added-stock copy
				// ("Y") follows its source ("N").
				dw_detail.SetSort("a_date a, a_stock a, a_no a, addstock a");
				dw_detail.Sort();
			}
		}

		private void dw_detail_DoubleClick(object sender, System.EventArgs e)
		{
			// Detail
			string s = dw_detail.ObjectUnderMouse.Gob.Name;

			// Header objects end in _tt1 or _tt2. Example: "a_date_tt1" gives the column "a_date",
			// and each double-click flips the direction.
			if (s.EndsWith("_tt1") || s.EndsWith("_tt2"))
			{
				if (is_detailSortType == "d")
				{
					is_detailSortType = "a";
				}
				else
				{
					is_detailSortType = "d";
				}

				is_detailSort = s.Replace("_tt1", "").Replace("_tt2", "");
				sortDetail();
			}
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Ctrl+Delete removes the grid row and plain Delete is swallowed. F2 saves. The type combo
		/// shares this handler.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				if (e.Control == true)
				{
					// Null event args are passed, and the called handlers do not read them.
					labelExcelDelete_Click(sender, null);
				}
				return;
			}

			if (e.KeyCode == Keys.F2)
			{
				// F2 runs the full save, including its confirmation messages.
				labelExcelSave_Click(sender, null);
			}
		}

		private void dw_detail_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				if (e.Control == true)
				{
					// The date pickers share this handler, so Ctrl+Delete there also deletes the
					// history row under the detail cursor.
					buttonDelete_Click(sender, null);
				}
				return;
			}
		}

		public void setTile(string as_title)
		{
			// Sets the window caption to the given text.
			this.Text = as_title;
		}

		/// <summary>
		/// Inserts a copy of the current row directly below it, marked addstock "Y" and with its
		/// delivery fee zeroed. On save the copy adds a stock record and a history row but no
		/// ledger entry or second fee.
		/// </summary>
		private void labelAddStock_Click(object sender, System.EventArgs e)
		{
			// 재고 추가
			if (dw_list.CurrentRow < 1)
			{
				MessageBox.Show("자료가 없습니다." + 
					"\r\n\r\n" + 
					"[엑셀 읽기] 를 클릭하여 엑셀 자료를 우선 가져와주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			int li_sr = dw_list.CurrentRow;
			// RowsCopy inserts before li_tr, so the copy lands just under the source. For the last
			// row it is appended.
			int li_tr = li_sr + 1;

			// The pending edit is committed first, so the copy includes it.
			dw_list.AcceptText();
			// The source row is unselected, so the highlight does not stay on both rows.
			dw_list.SelectRow(li_sr, false);
			dw_list.RowsCopy(li_sr, li_sr, Sybase.DataWindow.DataBuffer.Primary, dw_list, li_tr, Sybase.DataWindow.DataBuffer.Primary);

			// The copy row is marked so the save writes stock and history for it but skips the
			// ledger.
			dw_list.SetItemString(li_tr, "addstock", "Y");

			double ld_money = 0;
			dw_list.SetItemDouble(li_tr, "express_money", ld_money);
		}

		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			if (ib_retrieve) return;
		}

		/// <summary>
		/// A click in the stock column opens the stock picker with no filter, and the chosen number
		/// goes to the current row.
		/// </summary>
		private void dw_list_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			dw_list.AcceptText();

			// GetColumnName gives the column that has focus after the click, so a click elsewhere
			// does nothing.
			if (dw_list.GetColumnName() == "st_no")
			{
				string ls_find = "";

				// An empty search string is passed to the picker.
				FormSelectStock formSelectStock1 = new FormSelectStock(ls_find);

				formSelectStock1.ShowDialog();

				if (formSelectStock1.checkApplied())
				{
					int li_no = formSelectStock1.getChildNo();
					// The chosen number goes to the current row, which is the row just clicked.
					dw_list.SetItemDouble(dw_list.CurrentRow, "st_no", li_no);
					dw_list.AcceptText();
				}
			}
		}

		private void dw_list_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Writes only autoNoteHistory rows, with the same values as the full save. Those orders
		/// are then treated as already imported, and no ledger or stock data is created.
		/// </summary>
		private void labelSaveExcelHistoryOnly_Click(object sender, System.EventArgs e)
		{
			dw_list.AcceptText();

			string ls_sql = "";
			// With stock recording off, st_no is stored as this 0.
			double li_id = 0;

			if (dw_list.RowCount == 0)
			{
				MessageBox.Show("저장할 자료가 없습니다." + 
					"\r\n\r\n" + "[엑셀 읽기] 버튼을 클릭하여 내용을 불러와주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}


			// No row checks run here, unlike the full save, and each insert failure is shown
			// without stopping the loop.
			for (int i = 1; i < dw_list.RowCount + 1; i++)
			{
				ls_sql = " insert into autoNoteHistory ";
				ls_sql += "		(a_typeName, a_client, a_codeid, a_detail, a_amount, a_money, a_recipt, a_no, st_no, a_vat, a_stock, is_checkstock, ";
				ls_sql += "		 a_getmoney, a_date, a_eachprice, a_commissioncode, a_check_commission, a_note_money, is_checknote, is_checkvat, p_no, addstock) ";
				ls_sql += " values ";
				ls_sql += "		(@a_typeName, @a_client, @a_codeid, @a_detail, @a_amount, @a_money, @a_recipt, @a_no, @st_no, @a_vat, @a_stock, @is_checkstock,";
				ls_sql += "		 @a_getmoney, @a_date, @a_eachprice, @a_commissioncode, @a_check_commission, @a_note_money, @is_checknote, @is_checkvat, @p_no, @addstock) ";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@a_typeName", comboBoxExcelType.SelectedItem.ToString());
				
				if (dw_list.GetItemString(i, "a_client").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@a_client", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@a_client", dw_list.GetItemString(i, "a_client"));
				}
				
				oleDbCommand1.Parameters.Add("@a_codeid", dw_list.GetItemString(i, "a_codeid"));

				if (dw_list.GetItemString(i, "a_detail").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@a_detail", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@a_detail", dw_list.GetItemString(i, "a_detail"));
				}

				oleDbCommand1.Parameters.Add("@a_amount", dw_list.GetItemDouble(i, "a_amount"));
				oleDbCommand1.Parameters.Add("@a_money", dw_list.GetItemDouble(i, "a_money"));
				oleDbCommand1.Parameters.Add("@a_recipt", dw_list.GetItemDouble(i, "a_recipt"));
				
				if (dw_list.GetItemString(i, "a_no").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@a_no", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@a_no", dw_list.GetItemString(i, "a_no"));
				}
				
				if (is_checkStock == "Y")
				{
					oleDbCommand1.Parameters.Add("@st_no", dw_list.GetItemDouble(i, "st_no"));
				}
				else
				{
					oleDbCommand1.Parameters.Add("@st_no", li_id);
				}

				oleDbCommand1.Parameters.Add("@a_vat", dw_list.GetItemDouble(i, "a_vat"));

				if (dw_list.GetItemString(i, "a_stock").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@a_stock", " ");
				}
				else
				{
					oleDbCommand1.Parameters.Add("@a_stock", dw_list.GetItemString(i, "a_stock"));
				}

				oleDbCommand1.Parameters.Add("@is_checkstock", dw_list.GetItemString(i, "is_checkstock"));
				oleDbCommand1.Parameters.Add("@a_getmoney", dw_list.GetItemDouble(i, "a_getmoney"));
				oleDbCommand1.Parameters.Add("@a_date", dw_list.GetItemString(i, "a_date"));
				oleDbCommand1.Parameters.Add("@a_eachprice", dw_list.GetItemDouble(i, "a_eachprice"));
				oleDbCommand1.Parameters.Add("@a_commissioncode", dw_list.GetItemString(i, "a_commissioncode"));
				oleDbCommand1.Parameters.Add("@a_check_commission", dw_list.GetItemString(i, "a_check_commission"));
				oleDbCommand1.Parameters.Add("@a_note_money", dw_list.GetItemString(i, "a_note_money"));
				oleDbCommand1.Parameters.Add("@is_checknote", dw_list.GetItemString(i, "is_checknote"));
				oleDbCommand1.Parameters.Add("@is_checkvat", dw_list.GetItemString(i, "is_checkvat"));
				oleDbCommand1.Parameters.Add("@p_no", dw_list.GetItemDouble(i, "p_no"));
				oleDbCommand1.Parameters.Add("@addstock", dw_list.GetItemString(i, "addstock"));

				try
				{
					oleDbCommand1.ExecuteNonQuery();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}

				oleDbCommand1.Dispose();
			}

			oleDbConnection1.Close();

			// The grid is cleared so the same rows cannot also be saved in full afterwards.
			dw_list.Reset();

			MessageBox.Show("엑셀 히스토리만 저장되었습니다." + 
				"\r\n\r\n" + 
				"현재 자료들은 간편 장부에는 저장하지 않고," + 
				"가져온 엑셀 파일의 목록에만 저장되었으며 저장된 자료는 " + 
				"[자동장부] -> [엑셀 파일로 생성] -> [가져온 엑셀 파일의 자료 현황] 에서 살펴보실 수 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void dw_list_MouseDown(object sender, MouseEventArgs e)
		{
			// The main form's option gates both mouse handlers, and the last position is recorded
			// only while it is on.
			if (!millionaireMain.ib_checkDwByMouse) return;

			ip_nowMousePosition = e.Location;
		}

		/// <summary>
		/// With the main form's option on, a real mouse move over the grid sends an F9 keystroke.
		/// Repeated events at the same point are ignored.
		/// </summary>
		private void dw_list_MouseMove(object sender, MouseEventArgs e)
		{
			if (!millionaireMain.ib_checkDwByMouse) return;

			if (ip_nowMousePosition == e.Location) return;

			ip_nowMousePosition = e.Location;

			// SendKeys delivers F9 to whichever control has focus.
			SendKeys.Send("{F9}");
		}
	}
}
