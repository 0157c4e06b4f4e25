/*
 * Lists, edits and saves stock-out records from a Jet database in the dw_list DataWindow grid. It
 * keeps st_now_amount in stockRegisterTable and, when setUpTable turns it on, a linked noteData
 * ledger row in step. Each activation reloads the client and item pick lists, the ledger settings
 * and the rows for the chosen date range and search. A row_status cell tells labelSave whether a
 * row is new ('I'), unchanged ('N') or edited, and ib_retrieve silences grid events while code
 * fills rows. Two hidden popup grids and a calendar fill cells of the current row.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace millionaireMain
{
	/// <summary>
	/// ParentForm must be set: popup placement reads its Height, and delete, save and return call
	/// refresh methods on it after casting it to millionaireMain.
	/// </summary>
	public class FormStockSell : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// Each method opens this connection only when its State is Closed and closes it again at
		/// its end, so no connection stays open between user actions.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		/// <summary>
		/// True while code fills or changes dw_list; ItemChanged, RowFocusChanging and
		/// ItemFocusChanged return at once while it is set, so their lookups and highlight changes
		/// do not run on code-driven writes.
		/// </summary>
		private bool ib_retrieve = false;
		/// <summary>
		/// Last mouse position seen by dw_list_MouseMove; a move event at the same point sends
		/// nothing.
		/// </summary>
		private Point ip_nowMousePosition = Control.MousePosition;
		/// <summary>
		/// Sort column and direction for sortList, joined into a DataWindow sort string such as
		/// 'st_output_date d' (newest first); double-clicks on header objects change both.
		/// </summary>
		private string is_sort = "st_output_date";
		private string is_sortType = "d";
		/// <summary>
		/// This flag and the five fields after it come from setUpTable in loadStockSetup and decide
		/// whether and how labelSave writes a noteData ledger row for each stock-out.
		/// </summary>
		private bool ib_autoNote = false;
		private string is_code = "";
		private int ii_noteListType = 0;
		private string is_noteMemo = "";
		/// <summary>
		/// Chooses how st_sell_money is split in labelSave: 1 puts it all in the amount with no
		/// tax, 2 takes one eleventh out of it as tax, 3 adds a tenth on top as tax.
		/// </summary>
		private int ii_vat = 0;
		/// <summary>
		/// 'Y' makes labelSave copy p_no from an existing ledger row whose detail starts with the
		/// same item name.
		/// </summary>
		private string is_project = "";
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.ComboBox comboBoxSearch;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label labelPrint;
		/// <summary>
		/// dw_list is the editable grid; dw_excel and dw_print are rebuilt in the constructor and
		/// never added to the form, so they serve only as export and print layouts.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.MonthCalendar monthCalendar1;
		/// <summary>
		/// Hidden pick lists placed beside the current row: dw_stock_mini for item names,
		/// dw_client_mini for client names.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_stock_mini;
		private Sybase.DataWindow.DataWindowControl dw_client_mini;
		private System.Windows.Forms.Label labelFromExcel;
		/// <summary>
		/// Used only by labelFromExcel to read the import file.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labelAddToAS;
		private System.Windows.Forms.Label labelSelectAll;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelCopy;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Points oleDbConnection1 at Millionaire.dtz either beside the executable or in the folder
		/// held in millionaireMain.is_dbFolder, then binds every DataWindow to millionaire.pbl
		/// beside the executable, replacing the paths set in the designer.
		/// </summary>
		public FormStockSell()
		{
			InitializeComponent();


			string m_FilePath = System.Windows.Forms.Application.StartupPath;

			// The literal compared here is the default choice, which places the database in the
			// startup folder.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + m_FilePath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}


			dw_list.LibraryList = m_FilePath + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_stock_sell";
		
			// The designer does not create dw_excel and dw_print; they are built here and exist
			// only in memory.
			dw_excel = new Sybase.DataWindow.DataWindowControl();
			dw_excel.LibraryList = m_FilePath + "\\millionaire.pbl";
			dw_excel.DataWindowObject = "dw_stock_sell_excel";

			dw_print = new Sybase.DataWindow.DataWindowControl();
			dw_print.LibraryList = m_FilePath + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_stock_sell_print";

			dw_client_mini.LibraryList = m_FilePath + "\\millionaire.pbl";
			dw_client_mini.DataWindowObject = "dw_client_mini";	
			
			dw_stock_mini.LibraryList = m_FilePath + "\\millionaire.pbl";
			// At run time the item popup uses the dw_stock_mini5 object rather than the one named
			// in the designer.
			dw_stock_mini.DataWindowObject = "dw_stock_mini5";

			// Drawing is on from here; loadData and loadStockName switch it off only while they
			// add rows.
			dw_list.SetRedrawOn();
			dw_excel.SetRedrawOn();
			dw_print.SetRedrawOn();
			dw_client_mini.SetRedrawOn();
			dw_stock_mini.SetRedrawOn();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockSell));
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelCopy = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelSelectAll = new System.Windows.Forms.Label();
			this.labelAddToAS = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.labelFromExcel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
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
			this.dw_stock_mini = new Sybase.DataWindow.DataWindowControl();
			this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
			this.dw_client_mini = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.labelCopy);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.labelSelectAll);
			this.panel2.Controls.Add(this.labelAddToAS);
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.labelFromExcel);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.dateTimePickerTo);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.dateTimePickerFrom);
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
			this.panel2.Size = new System.Drawing.Size(1008, 70);
			this.panel2.TabIndex = 135;
			// 
			// labelCopy
			// 
			this.labelCopy.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCopy.Image = ((System.Drawing.Image)(resources.GetObject("labelCopy.Image")));
			this.labelCopy.Location = new System.Drawing.Point(460, 41);
			this.labelCopy.Name = "labelCopy";
			this.labelCopy.Size = new System.Drawing.Size(120, 20);
			this.labelCopy.TabIndex = 150;
			this.labelCopy.Text = "복사하기";
			this.labelCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCopy.Click += new System.EventHandler(this.labelCopy_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(347, 45);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 13);
			this.label2.TabIndex = 149;
			this.label2.Text = "선택된 재고 출고를";
			// 
			// labelSelectAll
			// 
			this.labelSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("labelSelectAll.Image")));
			this.labelSelectAll.Location = new System.Drawing.Point(9, 38);
			this.labelSelectAll.Name = "labelSelectAll";
			this.labelSelectAll.Size = new System.Drawing.Size(76, 20);
			this.labelSelectAll.TabIndex = 148;
			this.labelSelectAll.Text = "전체 선택";
			this.labelSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSelectAll.Click += new System.EventHandler(this.labelSelectAll_Click);
			// 
			// labelAddToAS
			// 
			this.labelAddToAS.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAddToAS.Image = ((System.Drawing.Image)(resources.GetObject("labelAddToAS.Image")));
			this.labelAddToAS.Location = new System.Drawing.Point(844, 9);
			this.labelAddToAS.Name = "labelAddToAS";
			this.labelAddToAS.Size = new System.Drawing.Size(120, 20);
			this.labelAddToAS.TabIndex = 145;
			this.labelAddToAS.Text = "반품으로 등록";
			this.labelAddToAS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAddToAS.Click += new System.EventHandler(this.labelAddToAS_Click);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(730, 12);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(168, 13);
			this.label5.TabIndex = 147;
			this.label5.Text = "선택된 재고 출고를";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(10, 11);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 13);
			this.label4.TabIndex = 146;
			this.label4.Text = "출고일자 :";
			// 
			// labelFromExcel
			// 
			this.labelFromExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelFromExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelFromExcel.Image")));
			this.labelFromExcel.Location = new System.Drawing.Point(95, 39);
			this.labelFromExcel.Name = "labelFromExcel";
			this.labelFromExcel.Size = new System.Drawing.Size(120, 20);
			this.labelFromExcel.TabIndex = 144;
			this.labelFromExcel.Text = "엑셀에서 가져오기";
			this.labelFromExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelFromExcel.Click += new System.EventHandler(this.labelFromExcel_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(347, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 13);
			this.label1.TabIndex = 142;
			this.label1.Text = "검색 :";
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Location = new System.Drawing.Point(213, 8);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(115, 21);
			this.dateTimePickerTo.TabIndex = 141;
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			this.dateTimePickerTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(196, 13);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(13, 13);
			this.label3.TabIndex = 140;
			this.label3.Text = "~";
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Location = new System.Drawing.Point(76, 8);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(115, 21);
			this.dateTimePickerFrom.TabIndex = 139;
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
			this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(623, 9);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 138;
			this.labelPrint.Text = "프린트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(218, 39);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 137;
			this.labelExcel.Text = "엑셀로 저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// comboBoxSearch
			// 
			this.comboBoxSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSearch.Items.AddRange(new object[] {
															"출고일자",
															"품명",
															"출고단가",
															"출고수량",
															"출고금액",
															"거래처",
															"메모"});
			this.comboBoxSearch.Location = new System.Drawing.Point(390, 9);
			this.comboBoxSearch.Name = "comboBoxSearch";
			this.comboBoxSearch.Size = new System.Drawing.Size(90, 20);
			this.comboBoxSearch.TabIndex = 142;
			this.comboBoxSearch.SelectedIndexChanged += new System.EventHandler(this.comboBoxSearch_SelectedIndexChanged);
			this.comboBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			// 
			// labelSearch
			// 
			this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
			this.labelSearch.Location = new System.Drawing.Point(568, 9);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(51, 20);
			this.labelSearch.TabIndex = 133;
			this.labelSearch.Text = "검색";
			this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Location = new System.Drawing.Point(480, 8);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(85, 21);
			this.textBoxSearch.TabIndex = 143;
			this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(888, 38);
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
			this.labelAdd.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.labelAdd.ForeColor = System.Drawing.Color.Black;
			this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
			this.labelAdd.Location = new System.Drawing.Point(730, 38);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(76, 20);
			this.labelAdd.TabIndex = 130;
			this.labelAdd.Text = "출고 등록";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(809, 38);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭  제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_stock_sell";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(1008, 448);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
			this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
			this.dw_list.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_list_EditChanged);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dw_stock_mini);
			this.panel1.Controls.Add(this.monthCalendar1);
			this.panel1.Controls.Add(this.dw_client_mini);
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 70);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1008, 448);
			this.panel1.TabIndex = 136;
			// 
			// dw_stock_mini
			// 
			this.dw_stock_mini.DataWindowObject = "dw_stock_mini";
			this.dw_stock_mini.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_stock_mini.Icon")));
			this.dw_stock_mini.LibraryList = "D:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_stock_mini.Location = new System.Drawing.Point(204, 147);
			this.dw_stock_mini.Name = "dw_stock_mini";
			this.dw_stock_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_stock_mini.Size = new System.Drawing.Size(673, 224);
			this.dw_stock_mini.TabIndex = 5;
			this.dw_stock_mini.Text = "dataWindowControl1";
			this.dw_stock_mini.Visible = false;
			this.dw_stock_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_stock_mini_MouseUp);
			this.dw_stock_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_stock_mini_DataWindowKeyDown);
			this.dw_stock_mini.DockChanged += new System.EventHandler(this.dw_stock_mini_DockChanged);
			// 
			// monthCalendar1
			// 
			this.monthCalendar1.Location = new System.Drawing.Point(55, 134);
			this.monthCalendar1.Name = "monthCalendar1";
			this.monthCalendar1.TabIndex = 4;
			this.monthCalendar1.Visible = false;
			this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
			// 
			// dw_client_mini
			// 
			this.dw_client_mini.DataWindowObject = "dw_client_mini";
			this.dw_client_mini.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_client_mini.Icon")));
			this.dw_client_mini.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_client_mini.Location = new System.Drawing.Point(427, 60);
			this.dw_client_mini.Name = "dw_client_mini";
			this.dw_client_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_client_mini.Size = new System.Drawing.Size(688, 224);
			this.dw_client_mini.TabIndex = 6;
			this.dw_client_mini.Text = "dataWindowControl2";
			this.dw_client_mini.Visible = false;
			this.dw_client_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_client_mini_MouseUp);
			this.dw_client_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_client_mini_DataWindowKeyDown);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편 장부_재고출고";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormStockSell
			// 
			this.ClientSize = new System.Drawing.Size(1008, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Name = "FormStockSell";
			this.ShowInTaskbar = false;
			this.Text = "재고 출고";
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormStockInput_Activated);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Starts the range on the first day of the current month; the To picker keeps its default
		/// of today. Changing Value raises dateTimePickerFrom_ValueChanged, which runs loadData.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			DateTime k = new DateTime(DateTime.Now.Year,DateTime.Now.Month,1);
			dateTimePickerFrom.Value = k;
			// Index 0 searches by output date, so the first query filters on that column with the
			// search box's text.
			comboBoxSearch.SelectedIndex = 0;
		}


		/// <summary>
		/// Rebuilds dw_list from stockOutTable for the picker range, filtered by the combo's field
		/// and the search text, then re-sorts with is_sort and hides the popups. Dates are stored
		/// as eight-digit yyyyMMdd text, so both range ends are built in that form and compared as
		/// strings.
		/// </summary>
		public void loadData()
		{
			string ls_sql = "";

			int li_newRow = 0;
			string ls_dateStart;
			string ls_dateEnd;

			// Month and day are zero-padded, so 5 March 2024 becomes '20240305'; a fixed width
			// keeps text comparison in date order.
			ls_dateStart = dateTimePickerFrom.Value.Year.ToString();
			if(dateTimePickerFrom.Value.Month < 10)
			{
				ls_dateStart += "0" +dateTimePickerFrom.Value.Month.ToString();
			}
			else
			{
				ls_dateStart += dateTimePickerFrom.Value.Month.ToString();
			}
			if(dateTimePickerFrom.Value.Day < 10)
			{
				ls_dateStart += "0" +dateTimePickerFrom.Value.Day.ToString();
			}
			else
			{
				ls_dateStart += dateTimePickerFrom.Value.Day.ToString();
			}
			ls_dateEnd = dateTimePickerTo.Value.Year.ToString();
			if(dateTimePickerTo.Value.Month < 10)
			{
				ls_dateEnd += "0" +dateTimePickerTo.Value.Month.ToString();
			}
			else
			{
				ls_dateEnd += dateTimePickerTo.Value.Month.ToString();
			}
			if(dateTimePickerTo.Value.Day < 10)
			{
				ls_dateEnd += "0" +dateTimePickerTo.Value.Day.ToString();
			}
			else
			{
				ls_dateEnd += dateTimePickerTo.Value.Day.ToString();
			}



			ls_sql  = " select ";
			ls_sql += "		sto_no, st_name, st_sell_amount, st_sell_to, st_sell_memo, st_each_price, st_output_date, st_sell_money, noteNo ";
			ls_sql += "	from ";
			ls_sql += "		stockOutTable ";
			ls_sql += "	where ";

			// Indexes 0, 1, 5 and 6 use LIKE and get % on both sides below, so 'pen' matches 'red
			// pen 2'; indexes 2 to 4 compare numbers for equality and need an exact value. Each
			// clause ends in 'and' so the date range can follow.
			if(comboBoxSearch.SelectedIndex == 0) //출고일자
			{
				ls_sql += "		st_output_date like @dataValue and ";
			}
			else if(comboBoxSearch.SelectedIndex == 1) //품명
			{
				ls_sql += "		st_name like @dataValue and ";
			}
			else if(comboBoxSearch.SelectedIndex == 2) //출고단가
			{
				ls_sql += "		st_each_price = @dataValue and ";
			}
			else if(comboBoxSearch.SelectedIndex == 3) //출고수량
			{
				ls_sql += "		st_sell_amount = @dataValue and ";
			}
			else if(comboBoxSearch.SelectedIndex == 4) //출고금액
			{
				ls_sql += "		st_sell_money = @dataValue and ";
			}
			else if(comboBoxSearch.SelectedIndex == 5) //거래처
			{
				ls_sql += "		st_sell_to like @dataValue and ";
			}
			else if(comboBoxSearch.SelectedIndex == 6) //메모
			{
				ls_sql += "		st_sell_memo like @dataValue and ";
			}

			// Both ends are inclusive: '20240301' to '20240331' keeps the first and last day of
			// March.
			ls_sql += "		(st_output_date between '" + ls_dateStart + "' and '" + ls_dateEnd + "')";
		
			ls_sql += "	order by st_output_date desc ";


			// The connection is opened here and closed after the read even when the read fails.
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// OleDb binds parameters by position rather than by name, so the single Add below
			// fills the single @dataValue placeholder.
			oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
			if(comboBoxSearch.SelectedIndex == 0) //출고일자
			{
				oleDbCommand1.Parameters.Add("@dataValue","%" + textBoxSearch.Text.Trim() + "%");
			}
			else if(comboBoxSearch.SelectedIndex == 1) //품명
			{
				oleDbCommand1.Parameters.Add("@dataValue","%" + textBoxSearch.Text.Trim() + "%");
			}
			else if(comboBoxSearch.SelectedIndex == 2) //출고단가
			{
				oleDbCommand1.Parameters.Add("@dataValue",textBoxSearch.Text.Trim());
			}
			else if(comboBoxSearch.SelectedIndex == 3) //출고수량
			{
				oleDbCommand1.Parameters.Add("@dataValue",textBoxSearch.Text.Trim());
			}
			else if(comboBoxSearch.SelectedIndex == 4) //출고금액
			{
				oleDbCommand1.Parameters.Add("@dataValue",textBoxSearch.Text.Trim());
			}
			else if(comboBoxSearch.SelectedIndex == 5) //거래처
			{
				oleDbCommand1.Parameters.Add("@dataValue","%" + textBoxSearch.Text.Trim() + "%");
			}
			else if(comboBoxSearch.SelectedIndex == 6) //메모
			{
				oleDbCommand1.Parameters.Add("@dataValue","%" + textBoxSearch.Text.Trim() + "%");
			}


			// Set before Reset and the inserts so the grid's change and focus events skip these
			// writes; cleared at the end of the method.
			ib_retrieve = true;

			dw_list.SetRedrawOff();

			try
			{
				// If the query or a read fails, the message is shown and the grid keeps the rows
				// it had or those added so far; sorting and redraw still follow.
				OleDbDataReader dr = oleDbCommand1.ExecuteReader();
				
				ib_retrieve = true;
				dw_list.Reset();

				while(dr.Read())
				{
					// InsertRow(0) appends after the last row.
					li_newRow = dw_list.InsertRow(0);
					dw_list.SetItemDouble(li_newRow,"sto_no",dr.GetInt32(0));
					dw_list.SetItemString(li_newRow,"st_name",dr.GetString(1));
					dw_list.SetItemDouble(li_newRow,"st_sell_amount",dr.GetInt32(2));
					dw_list.SetItemString(li_newRow,"st_sell_to",dr.GetString(3));
					dw_list.SetItemString(li_newRow,"st_sell_memo",dr.GetString(4));
					dw_list.SetItemDouble(li_newRow,"st_each_price",dr.GetInt32(5));
					dw_list.SetItemString(li_newRow,"st_output_date",dr.GetString(6));
					dw_list.SetItemDouble(li_newRow,"st_sell_money",dr.GetInt32(7));
					dw_list.SetItemDouble(li_newRow,"noteNo",dr.GetInt32(8));
					// o_st_sell_amount keeps the quantity as loaded; labelDelete gives this number
					// back to stock.
					dw_list.SetItemDouble(li_newRow,"o_st_sell_amount",dr.GetInt32(2));
				}
				dr.Close();
			}
			catch(Exception g)
			{
				MessageBox.Show(g.Message);
			}
			
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		
			// The query returns newest first, but sortList applies is_sort, so a header sort
			// chosen earlier survives a reload.
			sortList();
			
			dw_list.SetRedrawOn();
			dw_list.Refresh();
		
			// Highlights the current row, since a reset and re-sort leave no row selected.
			if(dw_list.CurrentRow > 0)
			{
				dw_list.SelectRow(dw_list.CurrentRow,true);
			}

			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_stock_mini.Visible = false;

			ib_retrieve = false;
		}


		/// <summary>
		/// Appends a blank row marked 'I', selects and scrolls to it, stamps today's date and puts
		/// the cursor in st_name.
		/// </summary>
		private void labelAdd_Click(object sender, System.EventArgs e)
		{
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_stock_mini.Visible = false;


			string ls_date = "";

			// Builds yyyyMMdd from today: year 2024 and month 3 give '20243', five characters, so
			// it is rebuilt as '202403'; day 7 then adds '07'.
			ls_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString();
			
			if(ls_date.Length == 5)
			{
				ls_date = DateTime.Now.Year.ToString() + "0" + DateTime.Now.Month.ToString();
			}
			if(DateTime.Now.Day < 10)
			{
				ls_date = ls_date + "0" + DateTime.Now.Day.ToString();
			}
			else
			{
				ls_date += DateTime.Now.Day.ToString();
			}

			
			// ib_retrieve keeps RowFocusChanging from running its own highlight logic while SetRow
			// moves to the new row; the selection is set here instead.
			ib_retrieve = true;

			if(dw_list.CurrentRow > 0)
			{
				dw_list.SelectRow(dw_list.CurrentRow,false);
			}

			int li_newRow = dw_list.InsertRow(0);
			dw_list.SetItemString(li_newRow,"row_status","I");
			dw_list.SetRow(li_newRow);
			dw_list.SelectRow(li_newRow,true);
			dw_list.ScrollToRow(li_newRow);

			dw_list.SetItemString(li_newRow,"st_output_date",ls_date);

			dw_list.SetColumn("st_name");

			ib_retrieve = false;
		}

		/// <summary>
		/// Deletes every checked row. New rows ('I') only leave the grid. Saved rows are removed
		/// from stockOutTable, optionally with their noteData ledger row, and their loaded quantity
		/// is added back to st_now_amount of the stock item with the same name.
		/// </summary>
		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_stock_mini.Visible = false;

			dw_list.AcceptText();

			string ls_sql = "";

			if(dw_list.RowCount == 0)
			{
				MessageBox.Show("삭제할 자료가 없습니다.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			int li_checked = 0;
			// Rows are numbered from 1, so the loop runs to RowCount inclusive.
			for(int i = 1; i < dw_list.RowCount + 1; i ++)
			{
				if(dw_list.GetItemString(i,"chk") == "Y")
				{
					li_checked ++;
				}
			}


			if(li_checked == 0)
			{
				MessageBox.Show("삭제를 원하시는 자료는 목록에서 제일 왼쪽에 있는 [] 란을 우선 체크해주십시오.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			if(MessageBox.Show("정말로 삭제하시겠습니까 ?\r\n\r\n삭제시 [재고 등록] 의 [현재재고] 수량이 늘어나게 됩니다. ","obsatec 간편 장부",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation) == DialogResult.No)
			{
				return;
			}


			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// RowCount is read on every pass, and the i-- after each DeleteRow makes the next pass
			// look at the row that moved into the freed slot: with rows 2 and 3 checked, row 2
			// goes, the old row 3 becomes row 2 and is handled next.
			for(int i = 1; i < dw_list.RowCount + 1; i ++)
			{
				if(dw_list.GetItemString(i,"chk") == "N")
				{
					continue ;
				}

				// A row still marked 'I' was never inserted, so it is only dropped from the grid.
				if(dw_list.GetItemString(i,"row_status") == "I")
				{
					dw_list.DeleteRow(i);
					i --;
				}
				else
				{
					// noteNo is 0 when no ledger row was written at save time. A positive value
					// lets the user choose whether that ledger row goes too; answering No keeps
					// it, and the stock-out row is still deleted.
					if(dw_list.GetItemDouble(i,"noteNo") > 0)
					{
						if(MessageBox.Show("[" + dw_list.GetItemString(i,"st_name") + "] 재고 출고를 삭제시에 간편 장부에 등록된 내용도 함께 삭제하시겠습니까 ?","obsatec 간편 장부",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
						{
							ls_sql = " delete ";
							ls_sql += "		from noteData ";
							ls_sql += "	where ";
							ls_sql += "		noteNo = " + dw_list.GetItemDouble(i,"noteNo").ToString();
				
							oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();

							((millionaireMain) ParentForm).readCashManagerAgain(); 
						}
					}


					ls_sql = " delete ";
					ls_sql += "		from stockOutTable ";
					ls_sql += "	where ";
					ls_sql += "		sto_no = " + dw_list.GetItemDouble(i,"sto_no").ToString();

					oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();


					// Adds back the quantity as loaded, not as shown: a row loaded with 5, edited
					// to 8 and deleted before saving returns 5.
					ls_sql = " update ";
					ls_sql += "		stockRegisterTable  ";
					ls_sql += "	set ";
					ls_sql += "		st_now_amount = st_now_amount + " + dw_list.GetItemDouble(i,"o_st_sell_amount").ToString();
					ls_sql += "	where ";
					ls_sql += "		st_name = @stName";
				
					oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
					oleDbCommand1.Parameters.Add("@stName",dw_list.GetItemString(i,"st_name").Trim());
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();

					dw_list.DeleteRow(i);
					i --;
				}
			}

			// Only the item pick list is reloaded, so its current amounts match; the grid has
			// already dropped the deleted rows and is not queried again.
			oleDbConnection1.Close();	
			loadStockName();

			if(dw_list.CurrentRow > 0)
			{
				dw_list.SelectRow(dw_list.CurrentRow,true);
			}
		}

		/// <summary>
		/// Checks every row, then writes each row that is not 'N'. New rows may first get a
		/// noteData ledger row, are inserted into stockOutTable and lower st_now_amount. Edited
		/// rows update stockOutTable and, when linked, their ledger row. The grid and item list are
		/// then reloaded.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_stock_mini.Visible = false;

			// k counts rows with something to save; ld_money, ld_tax and ld_p_no are declared
			// outside the loop and so are shared by all rows.
			int k = 0;
			double ld_number = 0;
			double ld_money = 0;
			double ld_tax = 0;
			double ld_p_no = 0;

			// AcceptText moves the cell being typed into the buffer so the checks below see it.
			dw_list.AcceptText();

			string ls_sql = "";

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// The whole grid is checked before any write, so one bad row stops the save with
			// nothing written; each failed check closes the connection before returning.
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				if(dw_list.GetItemString(i,"row_status") != "N")
				{
					k ++;
				}

				if(dw_list.IsItemNull(i,"st_name") == true)
				{
					oleDbConnection1.Close();
					MessageBox.Show("품명을 선택하지않은 재고 입고 내역이 있습니다.\r\n\r\n확인 후 저장해주십시오.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return ;
				}

				// The trimmed date must be exactly eight characters, such as '20240305'.
				if(dw_list.GetItemString(i,"st_output_date").Trim().Length != 8)
				{
					oleDbConnection1.Close();
					MessageBox.Show("출고 일자가 정확하게 입력되지 않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.\r\n\r\n예) 2100/11/01","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return ;
				}

				// A space inside the trimmed value also fails, e.g. '2024 305'.
				if(dw_list.GetItemString(i,"st_output_date").Trim().IndexOf(" ") > 0)
				{
					oleDbConnection1.Close();
					MessageBox.Show("출고 일자가 정확하게 입력되지 않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.\r\n\r\n예) 2100/11/01","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return ;
				}

			}

			// A grid holding only 'N' rows has nothing to save.
			if(k == 0)
			{
				oleDbConnection1.Close();
				MessageBox.Show("저장할 내용이 없습니다.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return ;
			}


			for(int i = 1; i < dw_list.RowCount + 1; i ++)
			{
				if(dw_list.GetItemString(i,"row_status") == "N")
				{
					continue ;
				}

				if(dw_list.GetItemString(i,"row_status") == "I")
				{
					// ld_number becomes the noteNo stored with the new stock-out row and stays 0
					// when no ledger row is written.
					ld_number = 0;
					
					if(ib_autoNote == true)
					{
						// The count query runs first so the p_no query only runs when a matching
						// ledger row exists. Any error, including a null or non-numeric result,
						// leaves 0. ld_p_no keeps its value from an earlier row when is_project is
						// not 'Y'.
						if(is_project == "Y")
						{
							ls_sql = " select ";
							ls_sql += "		count(*) ";
							ls_sql += "	from ";
							ls_sql += "		noteData ";
							ls_sql += "	where ";
							ls_sql += "		noteDetail like @noteDetail";
							ls_sql += "		and cashNoteOnly = 'N' ";
							
							oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
							oleDbCommand1.Parameters.Add("@noteDetail",dw_list.GetItemString(i,"st_name") + "%");
							try
							{
								ld_p_no = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
							}
							catch(Exception)
							{
								ld_p_no = 0 ;
							}
							oleDbCommand1.Dispose();

							if(ld_p_no > 0)
							{
								ls_sql = " select ";
								ls_sql += "		p_no ";
								ls_sql += "	from ";
								ls_sql += "		noteData ";
								ls_sql += "	where ";
								ls_sql += "		noteDetail like @noteDetail";
								ls_sql += "		and cashNoteOnly = 'N' ";
							
								oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
								oleDbCommand1.Parameters.Add("@noteDetail",dw_list.GetItemString(i,"st_name") + "%");
								try
								{
									// ExecuteScalar returns the p_no of the first matching row.
									ld_p_no = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
								}
								catch(Exception)
								{
									ld_p_no = 0 ;
								}
								oleDbCommand1.Dispose();
							}
						}

						// The Add calls below follow the column order of this statement, since
						// OleDb binds by position.
						ls_sql = " insert into noteData ";
						ls_sql += "		(notedate, codeid, notecompany, notedetail, a_money, a_tax, a_cashNoteMoney, noterecipt, notememo, p_no) ";
						ls_sql += "	values ";
						ls_sql += "		(@notedate, @codeid, @notecompany, @notedetail, @a_money, @a_tax, @a_cashNoteMoney, @noterecipt, @notememo, @p_no) ";
				
						oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
						oleDbCommand1.Parameters.Add("@notedate",dw_list.GetItemString(i,"st_output_date"));
						oleDbCommand1.Parameters.Add("@codeid",is_code);
						// A blank client or item name is stored as a single space rather than as
						// empty text.
						if(dw_list.GetItemString(i,"st_sell_to").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@notecompany"," ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@notecompany",dw_list.GetItemString(i,"st_sell_to"));
						}

						if(dw_list.GetItemString(i,"st_name").Trim() == "")
						{
							oleDbCommand1.Parameters.Add("@notedetail"," ");
						}
						else
						{
							oleDbCommand1.Parameters.Add("@notedetail",dw_list.GetItemString(i,"st_name"));
						}
						// With st_sell_money 11000: case 1 gives amount 11000 and tax 0; case 2
						// gives tax 11000/11 = 1000 and amount 10000; case 3 gives amount 11000
						// and tax 1100. Any other ii_vat leaves ld_money and ld_tax as the
						// previous row set them, 0 for the first.
						if(ii_vat == 1) //입금2원 출금1원
						{
							ld_money = dw_list.GetItemDouble(i,"st_sell_money");
							ld_tax = 0;
						}
						else if(ii_vat == 2)  //입금2공제 출금1공제
						{
							ld_money = dw_list.GetItemDouble(i,"st_sell_money");
							double ld_voc = ld_money/(double)11;
							// Convert.ToInt32 rounds to the nearest whole number, halves to even,
							// so 10005/11 = 909.54 gives 910.
							ld_tax = Convert.ToInt32(ld_voc);
							ld_money = ld_money - ld_tax;
						}
						else if(ii_vat == 3)  //입금2포함 출금1불포함
						{
							ld_money = dw_list.GetItemDouble(i,"st_sell_money");
							ld_tax = ld_money*(double)0.1;
						}
					
						oleDbCommand1.Parameters.Add("@a_money",ld_money);
						oleDbCommand1.Parameters.Add("@a_tax",ld_tax);
						// a_cashNoteMoney is amount plus tax: 11000 for cases 1 and 2 above, 12100
						// for case 3.
						oleDbCommand1.Parameters.Add("@a_cashNoteMoney",(ld_money + ld_tax));
						oleDbCommand1.Parameters.Add("@noterecipt",ii_noteListType);
						oleDbCommand1.Parameters.Add("@notememo",is_noteMemo);
						oleDbCommand1.Parameters.Add("@p_no",ld_p_no);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();

						// The new ledger row's id is read back as the largest noteNo among rows
						// with cashNoteOnly 'N', so the insert just made must be the newest such
						// row.
						ls_sql = " select ";
						ls_sql += "		max(noteNo) ";
						ls_sql += "	from ";
						ls_sql += "		noteData ";
						ls_sql += " where ";
						ls_sql += "		cashNoteOnly = 'N' ";
						oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
						ld_number = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();

						((millionaireMain) ParentForm).readCashManagerAgain(); 
					}


					// noteNo links the stock-out row to its ledger row; labelDelete uses it to
					// offer deleting both.
					ls_sql = " insert into stockOutTable ";
					ls_sql += "		(st_name, st_sell_amount, st_sell_to, st_sell_memo, st_each_price, st_output_date, st_sell_money, noteNo) ";
					ls_sql += "	values ";
					ls_sql += "		(@st_name, @st_sell_amount, @st_sell_to, @st_sell_memo, @st_each_price, @st_output_date, @st_sell_money, @noteNo) ";
				
					oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
					oleDbCommand1.Parameters.Add("@st_name",dw_list.GetItemString(i,"st_name"));
					oleDbCommand1.Parameters.Add("@st_sell_amount",dw_list.GetItemDouble(i,"st_sell_amount"));
					oleDbCommand1.Parameters.Add("@st_sell_to",dw_list.GetItemString(i,"st_sell_to"));
					oleDbCommand1.Parameters.Add("@st_sell_memo",dw_list.GetItemString(i,"st_sell_memo"));
					oleDbCommand1.Parameters.Add("@st_each_price",dw_list.GetItemDouble(i,"st_each_price"));
					oleDbCommand1.Parameters.Add("@st_output_date",dw_list.GetItemString(i,"st_output_date"));
					oleDbCommand1.Parameters.Add("@st_sell_money",dw_list.GetItemDouble(i,"st_sell_money"));
					oleDbCommand1.Parameters.Add("@noteNo",ld_number);


					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();

					// Lowers the stock on hand of every stockRegisterTable row carrying the
					// trimmed item name by the quantity sold; the parameters are added in
					// placeholder order.
					ls_sql = " update ";
					ls_sql += "		stockRegisterTable  ";
					ls_sql += "	set ";
					ls_sql += "		st_now_amount = st_now_amount - @sellAmount";
					ls_sql += "	where ";
					ls_sql += "		st_name = @stName";

					oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
					oleDbCommand1.Parameters.Add("@sellAmount",dw_list.GetItemDouble(i,"st_sell_amount"));
					oleDbCommand1.Parameters.Add("@stName",dw_list.GetItemString(i,"st_name").Trim());
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
				else
				{
					// Any row_status other than 'I' and 'N' (ItemChanged and the popups set 'U')
					// overwrites all editable columns of the row with the same sto_no.
					ls_sql = " update ";
					ls_sql += "		stockOutTable ";
					ls_sql += "	set ";
					ls_sql += "		st_name = @st_name, ";
					ls_sql += "		st_sell_amount = @st_sell_amount, ";
					ls_sql += "		st_sell_to = @st_sell_to, ";
					ls_sql += "		st_sell_memo = @st_sell_memo, ";
					ls_sql += "		st_each_price = @st_each_price, ";
					ls_sql += "		st_output_date = @st_output_date, ";
					ls_sql += "		st_sell_money = @st_sell_money ";
					ls_sql += "	where ";
					ls_sql += "		sto_no = @sto_no ";
				
					oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
					oleDbCommand1.Parameters.Add("@st_name",dw_list.GetItemString(i,"st_name"));
					oleDbCommand1.Parameters.Add("@st_sell_amount",dw_list.GetItemDouble(i,"st_sell_amount"));
					oleDbCommand1.Parameters.Add("@st_sell_to",dw_list.GetItemString(i,"st_sell_to"));
					oleDbCommand1.Parameters.Add("@st_sell_memo",dw_list.GetItemString(i,"st_sell_memo"));
					oleDbCommand1.Parameters.Add("@st_each_price",dw_list.GetItemDouble(i,"st_each_price"));
					oleDbCommand1.Parameters.Add("@st_output_date",dw_list.GetItemString(i,"st_output_date"));
					oleDbCommand1.Parameters.Add("@st_sell_money",dw_list.GetItemDouble(i,"st_sell_money"));
					oleDbCommand1.Parameters.Add("@sto_no",dw_list.GetItemDouble(i,"sto_no"));
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();

					if(ib_autoNote == true)
					{
						// Only a row saved with a ledger row gets it updated; codeid, noterecipt
						// and notememo keep the values first written.
						if(dw_list.GetItemDouble(i,"noteNo") > 0)
						{
							if(is_project == "Y")
							{
								ls_sql = " select ";
								ls_sql += "		count(*) ";
								ls_sql += "	from ";
								ls_sql += "		noteData ";
								ls_sql += "	where ";
								ls_sql += "		noteDetail like @noteDetail";
								ls_sql += "		and cashNoteOnly = 'N' ";
							
								oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
								oleDbCommand1.Parameters.Add("@noteDetail",dw_list.GetItemString(i,"st_name") + "%");
								try
								{
									ld_p_no = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
								}
								catch(Exception)
								{
									ld_p_no = 0 ;
								}
								oleDbCommand1.Dispose();

								if(ld_p_no > 0)
								{
									ls_sql = " select ";
									ls_sql += "		p_no ";
									ls_sql += "	from ";
									ls_sql += "		noteData ";
									ls_sql += "	where ";
									ls_sql += "		noteDetail like @noteDetail";
									ls_sql += "		and cashNoteOnly = 'N' ";
							
									oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
									oleDbCommand1.Parameters.Add("@noteDetail",dw_list.GetItemString(i,"st_name") + "%");
									try
									{
										ld_p_no = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
									}
									catch(Exception)
									{
										ld_p_no = 0 ;
									}
									oleDbCommand1.Dispose();
								}
							}

							ls_sql = " update ";
							ls_sql += "		noteData ";
							ls_sql += "	set ";
							ls_sql += "		notedate = @notedate, ";
							ls_sql += "		notecompany = @notecompany, ";
							ls_sql += "		notedetail = @notedetail, ";
							ls_sql += "		a_money = @a_money, ";
							ls_sql += "		a_tax = @a_tax, ";
							ls_sql += "		a_cashNoteMoney = @a_cashNoteMoney, ";
							ls_sql += "		p_no = @p_no ";
							ls_sql += "	where ";
							ls_sql += "		noteNo = @noteNo ";
				
							oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
							oleDbCommand1.Parameters.Add("@notedate",dw_list.GetItemString(i,"st_output_date"));
							if(dw_list.GetItemString(i,"st_sell_to").Trim() == "")
							{
								oleDbCommand1.Parameters.Add("@notecompany"," ");
							}
							else
							{
								oleDbCommand1.Parameters.Add("@notecompany",dw_list.GetItemString(i,"st_sell_to"));
							}

							if(dw_list.GetItemString(i,"st_name").Trim() == "")
							{
								oleDbCommand1.Parameters.Add("@notedetail"," ");
							}
							else
							{
								oleDbCommand1.Parameters.Add("@notedetail",dw_list.GetItemString(i,"st_name"));
							}

							if(ii_vat == 1) //입금2원 출금1원
							{
								ld_money = dw_list.GetItemDouble(i,"st_sell_money");
								ld_tax = 0;
							}
							else if(ii_vat == 2)  //입금2공제 출금1공제
							{
								ld_money = dw_list.GetItemDouble(i,"st_sell_money");
								double ld_voc = ld_money/(double)11;
								ld_tax = Convert.ToInt32(ld_voc);
								ld_money = ld_money - ld_tax;
							}
							else if(ii_vat == 3)  //입금2포함 출금1불포함
							{
								ld_money = dw_list.GetItemDouble(i,"st_sell_money");
								ld_tax = ld_money*(double)0.1;
							}
				
							oleDbCommand1.Parameters.Add("@a_money",ld_money);
							oleDbCommand1.Parameters.Add("@a_tax",ld_tax);
							oleDbCommand1.Parameters.Add("@a_cashNoteMoney",(ld_money + ld_tax));
							oleDbCommand1.Parameters.Add("@p_no",ld_p_no);
							oleDbCommand1.Parameters.Add("@noteNo",dw_list.GetItemDouble(i,"noteNo"));
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();

							((millionaireMain) ParentForm).readCashManagerAgain(); 
						
						}
					}

				}
			}

			// The grid is rebuilt so new rows show their stored sto_no and noteNo and every row
			// returns to its loaded state; the item list is reloaded for the new amounts.
			oleDbConnection1.Close();	
			loadData();
			dw_stock_mini.Visible = false;
			loadStockName();
			dw_stock_mini.Visible = false;

			MessageBox.Show("저장하였습니다.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
		}


		/// <summary>
		/// Keeps st_each_price, st_sell_money and row_status in step with edits: choosing an item
		/// name loads its sell_price from stockRegisterTable, and changing the price or quantity
		/// recomputes the money.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(ib_retrieve == true)
			{
				return ;
			}

			// Commits the typed cell so GetItem calls below read the new value.
			dw_list.AcceptText();

			if(e.ColumnName == "st_name")
			{
				string ls_sql = "";
				
				if(oleDbConnection1.State == ConnectionState.Closed)
				{
					oleDbConnection1.Open();
				}

				// A name matching no stock item returns no rows and leaves price and money as they
				// were; with several matches the last one read wins.
				ls_sql = " select ";
				ls_sql += "		sell_price ";
				ls_sql += "	from ";
				ls_sql += "		stockRegisterTable ";
				ls_sql += "	where ";
				ls_sql += "		st_name = @stName";
				
				

				oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
				oleDbCommand1.Parameters.Add("@stName",dw_list.GetItemString(e.RowNumber,"st_name").Trim());
				
				OleDbDataReader dr = oleDbCommand1.ExecuteReader();
				

				while(dr.Read()) //입고단가에 판매단가 보여주기
				{
					dw_list.SetItemDouble(e.RowNumber,"st_each_price",dr.GetInt32(0));
					dw_list.SetItemDouble(e.RowNumber,"st_sell_money",dr.GetInt32(0) * dw_list.GetItemDouble(e.RowNumber,"st_sell_amount"));
				}
				dr.Close();
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();

			}

			if(e.ColumnName == "st_each_price")
			{
				// e.Data holds the text being committed and is multiplied by the other column from
				// the buffer: price 1200 with quantity 3 gives 3600. Text that is not a whole
				// number makes Convert.ToInt64 throw.
				dw_list.SetItemDouble(e.RowNumber,"st_sell_money",Convert.ToInt64(e.Data) * dw_list.GetItemDouble(e.RowNumber,"st_sell_amount"));
			}
			else if(e.ColumnName == "st_sell_amount")
			{
				dw_list.SetItemDouble(e.RowNumber,"st_sell_money",Convert.ToInt64(e.Data) * dw_list.GetItemDouble(e.RowNumber,"st_each_price"));
			}

			// Only an unchanged row becomes 'U'; an 'I' row stays new so labelSave still inserts
			// it.
			if(dw_list.GetItemString(e.RowNumber,"row_status") == "N")
			{
				dw_list.SetItemString(e.RowNumber,"row_status","U");
			}


		}

		/// <summary>
		/// Places dw_client_mini just below the current row of dw_list, or above it when it would
		/// run past the parent form. Rows are taken as 24 pixels high under a 25-pixel header.
		/// </summary>
		private void locateBuyFrom()
		{


			int li_row1 = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			// Current row 20 with row 5 first on the page gives 25 + 16 × 24 = 409; a 224-pixel
			// popup then ends at 633, and 633 + 136 over a 700-pixel parent moves it to 409 − 24 −
			// 224 + 2 = 163, ending just above the row.
			int li_y = 25 + ((dw_list.CurrentRow - li_row1+1) * 24);
			int li_botton = li_y + dw_client_mini.Height;
		
			if(li_botton + 36 + 60 + 40> ParentForm.Height)
			{
				li_y = 25 + ((dw_list.CurrentRow - li_row1+1) * 24) - 24 - dw_client_mini.Height + 2;
			}


			dw_client_mini.Location = new System.Drawing.Point(5,li_y);
			
			
		}

		/// <summary>
		/// Blocks moving to another list row while a popup is open, so the arrow keys that
		/// dw_list_DataWindowKeyDown passes to the popup leave the list row fixed. Otherwise it
		/// moves the highlight from the old row to the new one after checking that the old row
		/// number is still in range.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(ib_retrieve)
			{
				return ;
			}
			if(dw_client_mini.Visible == true)
			{
				e.Cancel = true;
				return ;
			}
			if(dw_stock_mini.Visible == true)
			{
				e.Cancel = true;
				return ;
			}

			if(dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount + 1)
			{
				dw_list.SelectRow(e.CurrentRowNumber,false);
			}
			if(e.NewRowNumber > 0)
			{
				dw_list.SelectRow(e.NewRowNumber,true);
			}
		}

		/// <summary>
		/// Runs the search with the current pickers, search field and text.
		/// </summary>
		private void labelSearch_Click(object sender, System.EventArgs e)
		{
			loadData();
		}

		private void comboBoxSearch_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Applies is_sort and is_sortType as one sort string, e.g. 'st_name a'; an empty grid is
		/// left alone.
		/// </summary>
		private void sortList()
		{
			if(dw_list.RowCount > 0)
			{
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
		}

		/// <summary>
		/// Runs each time the form becomes active, so the lists, settings and rows pick up changes
		/// made in other forms; unsaved grid edits are replaced by this reload.
		/// </summary>
		private void FormStockInput_Activated(object sender, System.EventArgs e)
		{
			loadDDDW();
			loadStockSetup();
			loadData();
			dw_list.Focus();
		}


		/// <summary>
		/// Reads the stock-out ledger settings from setUpTable into the fields labelSave uses. With
		/// several rows the last one read wins; with none the fields keep their earlier values.
		/// </summary>
		private void loadStockSetup()
		{
			string ls_sql = "";
		
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ls_sql  = " select ";
			ls_sql += "		stockAutoNoteOut, stockCodeOut, stockNoteListTypeOut,stockNoteMemoOut, stockVatOut, stockProjectOut ";
			ls_sql += " from ";
			ls_sql += "		setUpTable ";
			
			oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
			OleDbDataReader dr = oleDbCommand1.ExecuteReader();

			while(dr.Read())
			{
				// Only 'Y' turns automatic ledger rows on.
				if(dr.GetString(0) == "Y")
				{
					ib_autoNote = true;
				}
				else
				{
					ib_autoNote = false;
				}

				is_code = dr.GetString(1);
				ii_noteListType = dr.GetInt32(2);
				is_noteMemo = dr.GetString(3);
				ii_vat = dr.GetInt32(4);
				is_project = dr.GetString(5);

				// A placeholder memo setting is stored as a single space instead.
				if(is_noteMemo == "미선택")
				{
					is_noteMemo = " ";
				}

			}
			
			dr.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}




		/// <summary>
		/// Refreshes both pick lists on each activation.
		/// </summary>
		private void loadDDDW()
		{
			loadBuyFrom(); //제조(구매)처
			loadStockName(); //재고품명
		}

		/// <summary>
		/// Places dw_stock_mini the same way locateBuyFrom places the client popup, but its left
		/// edge lines up with the st_name column's x position read from the DataWindow.
		/// </summary>
		private void locateStockMini()
		{

			int li_x = Convert.ToInt32(dw_list.Describe("st_name.x"));

			int li_row1 = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			int li_y = 25 + ((dw_list.CurrentRow - li_row1+1) * 24);
			int li_botton = li_y + dw_stock_mini.Height;
		
			if(li_botton + 36 + 60 + 40> ParentForm.Height)
			{
				li_y = 25 + ((dw_list.CurrentRow - li_row1+1) * 24) - 24 - dw_stock_mini.Height + 2;
			}




			dw_stock_mini.Location = new System.Drawing.Point(li_x,li_y);
			
			
		}


		/// <summary>
		/// Selects the first client whose trimmed name starts with the text in st_sell_to, or row 1
		/// when none does. Empty text selects row 1, since every string starts with an empty one.
		/// </summary>
		private void searchCompany()
		{
			locateBuyFrom();

			dw_list.AcceptText();

			string ls_key = dw_list.GetItemString(dw_list.CurrentRow,"st_sell_to").Trim();

			int li_select = 1;

			// Clears old highlights before marking the match.
			for(int i = 1; i < dw_client_mini.RowCount + 1; i ++)
			{
				dw_client_mini.SelectRow(i,false);
			}

			for(int i = 1; i < dw_client_mini.RowCount + 1; i ++)
			{
				if (dw_client_mini.GetItemString(i,"clientname").Trim().StartsWith(ls_key))
				{
						li_select = i;
						break;
				}
			}
			// li_select starts at 1, so this only applies to an empty list, and the check below
			// then skips the selection.
			if(li_select > dw_client_mini.RowCount)
			{
				li_select = 1;
			}

			if(dw_client_mini.RowCount > 0)
			{
				dw_client_mini.SetRow(li_select);
				dw_client_mini.SelectRow(li_select,true);
				dw_client_mini.ScrollToRow(li_select);
			}
		}

		/// <summary>
		/// Runs the searchCompany search on the item name against dw_stock_mini, but returns after
		/// placing the popup while st_name is still null, leaving the earlier selection.
		/// </summary>
		private void searchStock()
		{
			dw_list.AcceptText();
			locateStockMini();

			if(dw_list.IsItemNull(dw_list.CurrentRow,"st_name"))
			{
				return ;
			}

			string ls_key = dw_list.GetItemString(dw_list.CurrentRow,"st_name").Trim();

			int li_select = 1;

			for(int i = 1; i < dw_stock_mini.RowCount + 1; i ++)
			{
				dw_stock_mini.SelectRow(i,false);
			}

			for(int i = 1; i < dw_stock_mini.RowCount + 1; i ++)
			{
				if (dw_stock_mini.GetItemString(i,"st_name").Trim().StartsWith(ls_key))
				{
					li_select = i;
					break;
				}
			}
			if(li_select > dw_stock_mini.RowCount)
			{
				li_select = 1;
			}

			if(dw_stock_mini.RowCount > 0)
			{
				dw_stock_mini.SetRow(li_select);
				dw_stock_mini.SelectRow(li_select,true);
				dw_stock_mini.ScrollToRow(li_select);
			}
		}



		


		/// <summary>
		/// Reloads dw_client_mini with every client in name order, then places it under the current
		/// row as locateBuyFrom does. A failed query shows its message and keeps the rows read
		/// before the error.
		/// </summary>
		private void loadBuyFrom() //제조(구매)처 자료 가져오기
		{
			

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			dw_client_mini.Reset();

			string ls_sql ;
			int li_newRow;

			try
			{
				ls_sql = " select ";
				ls_sql += "		clientNo, clientName, clientSn, type1, type2, cRepresent, cCare, tel1, tel2, fax, address, clientmemo ";
				ls_sql += "	from ";
				ls_sql += "		clientTable ";
				ls_sql += "	order by clientName asc "; 

				oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
				OleDbDataReader dr = oleDbCommand1.ExecuteReader();


				while(dr.Read())
				{
					li_newRow = dw_client_mini.InsertRow(0);
					
					dw_client_mini.SetItemDouble(li_newRow,"clientNo",dr.GetInt32(0));
					dw_client_mini.SetItemString(li_newRow,"clientName",dr.GetString(1));
					dw_client_mini.SetItemString(li_newRow,"clientSn",dr.GetString(2));
					dw_client_mini.SetItemString(li_newRow,"type1",dr.GetString(3));
					dw_client_mini.SetItemString(li_newRow,"type2",dr.GetString(4));
					dw_client_mini.SetItemString(li_newRow,"cRepresent",dr.GetString(5));
					dw_client_mini.SetItemString(li_newRow,"cCare",dr.GetString(6));
					dw_client_mini.SetItemString(li_newRow,"tel1",dr.GetString(7));
					dw_client_mini.SetItemString(li_newRow,"tel2",dr.GetString(8));
					dw_client_mini.SetItemString(li_newRow,"fax",dr.GetString(9));
					dw_client_mini.SetItemString(li_newRow,"address",dr.GetString(10));
					dw_client_mini.SetItemString(li_newRow,"clientmemo",dr.GetString(11));
					
				}
				dr.Close();
				oleDbCommand1.Dispose();
			}
			catch(Exception j)
			{
				MessageBox.Show(j.Message);
			}
			oleDbConnection1.Close();

			dw_list.AcceptText();
			
			int li_row1 = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			int li_y = 25 + ((dw_list.CurrentRow - li_row1+1) * 24);
			int li_botton = li_y + dw_client_mini.Height;
		
			if(li_botton + 36 + 60 + 40> ParentForm.Height)
			{
				li_y = 25 + ((dw_list.CurrentRow - li_row1+1) * 24) - 24 - dw_client_mini.Height + 2;
			}

			dw_client_mini.Location = new System.Drawing.Point(5,li_y);
			
		}


		
		/// <summary>
		/// Reloads dw_stock_mini with visible stock items joined to their warehouse and type code,
		/// fills each row's type name from a lookup read first, sorts by name and places the popup
		/// as locateStockMini does.
		/// </summary>
		private void loadStockName() //재고 품명 가져오기
		{


			string ls_sql = "";



			int li_newRow = 0;
			
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			// arrList1 holds type codes and arrList2 the names at the same index; a failed read
			// leaves both empty and every st_codename unset.
			ArrayList arrList1 = new ArrayList();
			ArrayList arrList2 = new ArrayList();



			ls_sql = " select ";
			ls_sql += "		st_code, st_codename ";
			ls_sql += "	from ";
			ls_sql += "		stockTypeCodeTable ";

			oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
			try
			{
				OleDbDataReader dr = oleDbCommand1.ExecuteReader();

				while(dr.Read())
				{
					arrList1.Add(dr.GetString(0));
					arrList2.Add(dr.GetString(1));
				}
				dr.Close();
			}
			catch(Exception)
			{
			}
			oleDbCommand1.Dispose();
			

			dw_stock_mini.SetRedrawOff();


			ls_sql = " select ";
			ls_sql += "		st.st_name, ct.st_code, wt.wh_name, st.st_price, st.st_registerdate, st.st_now_amount, st.st_safe_amount, st.st_init_amount ";
			ls_sql += "	from ";
			ls_sql += "		stockRegisterTable st, wareHouseTable wt, stockTypeCodeTable ct";
			ls_sql += "	where ";
			// Only items with st_visible 'Y' and a matching warehouse row and type code row are
			// listed.
			ls_sql += "		st.st_visible = 'Y' ";
			ls_sql += "		and wt.wh_no = st.wh_no ";
			ls_sql += "		and ct.st_code = st.st_code ";
			
			oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
			int li_rtn = 0;
			try
			{
				OleDbDataReader dr = oleDbCommand1.ExecuteReader();


				dw_stock_mini.Reset();

				while(dr.Read())
				{
					li_newRow = dw_stock_mini.InsertRow(0);

					dw_stock_mini.SetItemString(li_newRow,"st_name",dr.GetString(0));
					dw_stock_mini.SetItemString(li_newRow,"wh_name",dr.GetString(2));
					dw_stock_mini.SetItemDouble(li_newRow,"st_price",dr.GetInt32(3));
					dw_stock_mini.SetItemString(li_newRow,"st_registerdate",dr.GetString(4));
					dw_stock_mini.SetItemDouble(li_newRow,"st_now_amount",dr.GetInt32(5));
					dw_stock_mini.SetItemDouble(li_newRow,"st_safe_amount",dr.GetInt32(6));
				
					// IndexOf returns -1 for a code not in the lookup, and the type name cell is
					// then left unset.
					li_rtn = arrList1.IndexOf(dr.GetString(1));

					if(li_rtn > -1)
					{
						dw_stock_mini.SetItemString(li_newRow,"st_codename",arrList2[li_rtn].ToString());
					}

				}
				dr.Close();
			}
			catch(Exception t)
			{
				MessageBox.Show(t.Message);
			}
			
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			if(dw_stock_mini.RowCount > 0)
			{
				dw_stock_mini.SetSort("st_name a");
				dw_stock_mini.Sort();
			}
			dw_stock_mini.SetRedrawOn();


			// Here li_row1 receives the st_name column's x position and li_x the first row on the
			// page; the arithmetic then matches locateStockMini.
			int li_row1 = Convert.ToInt32(dw_list.Describe("st_name.x"));

			int li_x = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			int li_y = 25 + ((dw_list.CurrentRow - li_x+1) * 24);
			int li_botton = li_y + dw_stock_mini.Height;
		
			if(li_botton + 36 + 60 + 40> ParentForm.Height)
			{
				li_y = 25 + ((dw_list.CurrentRow - li_x+1) * 24) - 24 - dw_stock_mini.Height + 2;
			}




			dw_stock_mini.Location = new System.Drawing.Point(li_row1,li_y);
		}

		/// <summary>
		/// Every date change reloads the grid, replacing unsaved rows.
		/// </summary>
		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		/// <summary>
		/// Writes the shown rows to an Excel 5 file through dw_excel; it refuses while any row is
		/// not 'N', so the file holds only saved data.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			string ls_filename = "";
			
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_stock_mini.Visible = false;


			int k = 0;
			for(int i = 1; i < dw_list.RowCount + 1; i ++)
			{
				if(dw_list.GetItemString(i,"row_status") != "N")
				{
					k ++;
				}
			}
			if(k > 0)
			{
				MessageBox.Show("저장을 우선 해주십시오.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return ;
			}


			if(saveFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return ;
			}

			ls_filename = saveFileDialog1.FileName;
			
			dw_excel.Reset();

			// Rows are copied one by one in grid order; numbers become text through ToString, and
			// dw_excel's columns are named after the header texts.
			for(int i = 1; i < dw_list.RowCount + 1; i ++)
			{
				dw_excel.InsertRow(i);

				dw_excel.SetItemString(i,"출고일자",dw_list.GetItemString(i,"st_output_date"));
				dw_excel.SetItemString(i,"품명",dw_list.GetItemString(i,"st_name"));
				dw_excel.SetItemString(i,"출고단가",dw_list.GetItemDouble(i,"st_each_price").ToString());
				dw_excel.SetItemString(i,"출고수량",dw_list.GetItemDouble(i,"st_sell_amount").ToString());
				dw_excel.SetItemString(i,"출고금액",dw_list.GetItemDouble(i,"st_sell_money").ToString());
				dw_excel.SetItemString(i,"거래처",dw_list.GetItemString(i,"st_sell_to"));
				dw_excel.SetItemString(i,"메모",dw_list.GetItemString(i,"st_sell_memo"));
			}

			try
			{
				// Any failure is reported as the target file being open elsewhere.
				dw_excel.SaveAs(ls_filename,Sybase.DataWindow.FileSaveAsType.Excel5,false);
			}
			catch(Exception)
			{
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}

		}

		/// <summary>
		/// Prints through dw_print, which shares dw_list's data, so the printout follows the
		/// current filter and sort.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_stock_mini.Visible = false;

			dw_list.ShareData(dw_print);


			double ld_w = (double)640;
			double ld_t = (double)961;
			double ld_p = (double)100;
			// Scales the print layout to 640/961 of full size, 66.6 percent, which Convert.ToInt32
			// rounds to 67.
			double ld_k = ld_w/ld_t*ld_p;

			dw_print.Modify("datawindow.zoom = '" + Convert.ToInt32(ld_k).ToString() +"'");

			// Each date in the header is the first 13 characters of that picker's long date text;
			// t_company takes the name in millionaireMain.is_name.
			dw_print.Modify("t_date.text = '일 자 : " + dateTimePickerFrom.Value.ToLongDateString().Substring(0,13) +" ~ " + dateTimePickerTo.Value.ToLongDateString().Substring(0,13) + "'");
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name +"'");


			try
			{
				dw_print.PrintDialog(true);
			}
			catch(Exception)
			{
				MessageBox.Show("프린트에 문제가 있습니다.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}



		}

		/// <summary>
		/// Keyboard shortcuts in the search box: Ctrl+Insert adds, Ctrl+Delete deletes, F2 saves,
		/// F7 exports, F8 prints. Enter is checked separately and runs the search.
		/// </summary>
		private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Insert)
			{
				if(e.Control == true)
				{
					// The handlers get null EventArgs, and none of them reads it.
					labelAdd_Click(sender,null);
				}
			}
			else if(e.KeyCode == Keys.Delete)
			{
				if(e.Control == true)
				{
					labelDelete_Click(sender,null);
				}
			}
			else if(e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender,null);
			}
			else if(e.KeyCode == Keys.F7)
			{
				labelExcel_Click(sender,null);
			}
			else if(e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender,null);
			}

			if(e.KeyCode == Keys.Return)
			{
				labelSearch_Click(sender,e);
			}
		}

		/// <summary>
		/// Double-clicking a client or item cell opens its popup with the nearest match selected.
		/// Elsewhere, a header object whose name ends in _tt1 or _tt2 sorts by the column named by
		/// the rest of the name and flips the direction on each double-click.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			if(dw_list.GetColumnName() == "st_sell_to")
			{
				dw_client_mini.Visible = true;
				searchCompany();
				return ;
			}
			if(dw_list.GetColumnName() == "st_name")
			{
				dw_stock_mini.Visible = true;
				searchStock();
				return ;
			}

			string ls_sortColumn = dw_list.ObjectUnderMouse.Gob.Name;

			if(ls_sortColumn.EndsWith("_tt1") || ls_sortColumn.EndsWith("_tt2"))
			{
				if(is_sortType == "d")
				{
					is_sortType = "a";
				}
				else
				{
					is_sortType = "d";
				}
			  
				// 'st_sell_money_tt1' sorts by st_sell_money; with is_sortType 'd' before, the new
				// sort is 'st_sell_money a'.
				is_sort = ls_sortColumn.Replace("_tt1","").Replace("_tt2","");
				sortList();
			}
		}

		/// <summary>
		/// Shared by dw_list and the KeyDown of both date pickers and the search combo. In the
		/// client or item column, Enter commits the popup's row and the arrow and page keys move
		/// its selection; then the same shortcuts as the search box apply.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{



			dw_list.AcceptText();



			if(dw_list.GetColumnName() == "st_sell_to")
			{
				if(e.KeyCode == Keys.Return)
				{
					dw_client_mini_DataWindowKeyDown(sender,e);
				}

				// Down moves one row and Page Down (Keys.Next) ten, both stopping at the last row:
				// with 25 rows and row 20 current, Page Down gives 30, clamped to 25. Up and Page
				// Up stop at row 1. Nothing moves while the popup has no current row.
				if(e.KeyCode == Keys.Down)
				{
					int li_row = dw_client_mini.CurrentRow;
					
					if(li_row > 0)
					{
						dw_client_mini.SelectRow(li_row,false);
				
						li_row ++;
						if(li_row > dw_client_mini.RowCount)
						{
							li_row = dw_client_mini.RowCount;
						}
				
						dw_client_mini.SetRow(li_row);
						dw_client_mini.ScrollToRow(li_row);
						dw_client_mini.SelectRow(li_row,true);
					}
				}
				if(e.KeyCode == Keys.Next)
				{
					int li_row = dw_client_mini.CurrentRow;
					
					if(li_row > 0)
					{
						dw_client_mini.SelectRow(li_row,false);
				
						li_row += 10;
						if(li_row > dw_client_mini.RowCount)
						{
							li_row = dw_client_mini.RowCount;
						}
				
						dw_client_mini.SetRow(li_row);
						dw_client_mini.ScrollToRow(li_row);
						dw_client_mini.SelectRow(li_row,true);
					}
				}
				if(e.KeyCode == Keys.Up)
				{
					int li_row = dw_client_mini.CurrentRow;
					
					if(li_row > 0)
					{
						dw_client_mini.SelectRow(li_row,false);
				
						li_row --;
						if(li_row < 1)
						{
							li_row = 1;
						}
				
						dw_client_mini.SetRow(li_row);
						dw_client_mini.ScrollToRow(li_row);
						dw_client_mini.SelectRow(li_row,true);
					}
				}
				if(e.KeyCode == Keys.Prior)
				{
					int li_row = dw_client_mini.CurrentRow;
					
					if(li_row > 0)
					{
						dw_client_mini.SelectRow(li_row,false);
				
						li_row -= 10;
						if(li_row < 1)
						{
							li_row = 1;
						}
				
						dw_client_mini.SetRow(li_row);
						dw_client_mini.ScrollToRow(li_row);
						dw_client_mini.SelectRow(li_row,true);
					}
				}
			}

			if(dw_list.GetColumnName() == "st_name")
			{
				if(e.KeyCode == Keys.Return)
				{
					dw_stock_mini_DataWindowKeyDown(sender,e);
				}

				if(e.KeyCode == Keys.Down)
				{
					int li_row = dw_stock_mini.CurrentRow;
					
					if(li_row > 0)
					{
						dw_stock_mini.SelectRow(li_row,false);
				
						li_row ++;
						if(li_row > dw_stock_mini.RowCount)
						{
							li_row = dw_stock_mini.RowCount;
						}
				
						dw_stock_mini.SetRow(li_row);
						dw_stock_mini.ScrollToRow(li_row);
						dw_stock_mini.SelectRow(li_row,true);
					}
				}
				if(e.KeyCode == Keys.Next)
				{
					int li_row = dw_stock_mini.CurrentRow;
					
					if(li_row > 0)
					{
						dw_stock_mini.SelectRow(li_row,false);
				
						li_row += 10;
						if(li_row > dw_stock_mini.RowCount)
						{
							li_row = dw_stock_mini.RowCount;
						}
				
						dw_stock_mini.SetRow(li_row);
						dw_stock_mini.ScrollToRow(li_row);
						dw_stock_mini.SelectRow(li_row,true);
					}
				}
				if(e.KeyCode == Keys.Up)
				{
					int li_row = dw_stock_mini.CurrentRow;
					
					if(li_row > 0)
					{
						dw_stock_mini.SelectRow(li_row,false);
				
						li_row --;
						if(li_row < 1)
						{
							li_row = 1;
						}
				
						dw_stock_mini.SetRow(li_row);
						dw_stock_mini.ScrollToRow(li_row);
						dw_stock_mini.SelectRow(li_row,true);
					}
				}
				if(e.KeyCode == Keys.Prior)
				{
					int li_row = dw_stock_mini.CurrentRow;
					
					if(li_row > 0)
					{
						dw_stock_mini.SelectRow(li_row,false);
				
						li_row -= 10;
						if(li_row < 1)
						{
							li_row = 1;
						}
				
						dw_stock_mini.SetRow(li_row);
						dw_stock_mini.ScrollToRow(li_row);
						dw_stock_mini.SelectRow(li_row,true);
					}
				}
			}



			// Unlike the search box, Enter here runs no search; it only commits a popup choice
			// above.
			if(e.KeyCode == Keys.Insert)
			{
				if(e.Control == true)
				{
					labelAdd_Click(sender,null);
					return ;
				}
			}
			else if(e.KeyCode == Keys.Delete)
			{
				if(e.Control == true)
				{
					labelDelete_Click(sender,null);
					return ;
				}
			}
			else if(e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender,null);
				return ;
			}
			else if(e.KeyCode == Keys.F7)
			{
				labelExcel_Click(sender,null);
				return ;
			}
			else if(e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender,null);
			}
		}

		/// <summary>
		/// Enter closes the item popup, writes the chosen name into the current list row, loads
		/// that item's sell_price as the unit price and recomputes the money. SetItemString does
		/// not raise ItemChanged, so the lookup from dw_list_ItemChanged is repeated here.
		/// </summary>
		private void dw_stock_mini_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				dw_stock_mini.Visible = false;

				if(dw_stock_mini.CurrentRow < 1)
				{
					return;
				}

				string ls_stockName = dw_stock_mini.GetItemString(dw_stock_mini.CurrentRow,"st_name");
			

				if(dw_list.CurrentRow < 1)
				{
					return ;
				}

				dw_list.SetItemString(dw_list.CurrentRow,"st_name",ls_stockName);


				
				string ls_sql = "";
				
				if(oleDbConnection1.State == ConnectionState.Closed)
				{
					oleDbConnection1.Open();
				}

				ls_sql = " select ";
				ls_sql += "		sell_price ";
				ls_sql += "	from ";
				ls_sql += "		stockRegisterTable ";
				ls_sql += "	where ";
				ls_sql += "		st_name = @stName";
				
				

				oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
				oleDbCommand1.Parameters.Add("@stName",dw_list.GetItemString(dw_list.CurrentRow,"st_name").Trim());
				
				OleDbDataReader dr = oleDbCommand1.ExecuteReader();
				
				while(dr.Read()) //입고단가에 판매단가 보여주기
				{
					dw_list.SetItemDouble(dw_list.CurrentRow,"st_each_price",dr.GetInt32(0));
					dw_list.SetItemDouble(dw_list.CurrentRow,"st_sell_money",dr.GetInt32(0) * dw_list.GetItemDouble(dw_list.CurrentRow,"st_sell_amount"));
				}
				dr.Close();
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				
				
				// SetItemString does not mark the row either, so an unchanged row becomes 'U'
				// here.
				if(dw_list.GetItemString(dw_list.CurrentRow,"row_status") == "N")
				{
					dw_list.SetItemString(dw_list.CurrentRow,"row_status","U");
				}
			}
		}

		/// <summary>
		/// Any click hides the item popup; only a click on a data row copies the name and price, as
		/// the Enter handler does.
		/// </summary>
		private void dw_stock_mini_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			dw_stock_mini.Visible = false;

			if(dw_stock_mini.CurrentRow < 1)
			{
				return;
			}

			// RowNumber is below 1 over the header or empty space, so such clicks only close the
			// popup.
			if(dw_stock_mini.ObjectUnderMouse.RowNumber < 1)
			{
				return ;
			}

			string ls_stockName = dw_stock_mini.GetItemString(dw_stock_mini.CurrentRow,"st_name");
			

			if(dw_list.CurrentRow < 1)
			{
				return ;
			}

			dw_list.SetItemString(dw_list.CurrentRow,"st_name",ls_stockName);


			
			string ls_sql = "";
				
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ls_sql = " select ";
			ls_sql += "		sell_price ";
			ls_sql += "	from ";
			ls_sql += "		stockRegisterTable ";
			ls_sql += "	where ";
			ls_sql += "		st_name = @stName";
				
				

			oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
			oleDbCommand1.Parameters.Add("@stName",dw_list.GetItemString(dw_list.CurrentRow,"st_name"));
				
			OleDbDataReader dr = oleDbCommand1.ExecuteReader();
				
			while(dr.Read()) //입고단가에 판매단가 보여주기
			{
				dw_list.SetItemDouble(dw_list.CurrentRow,"st_each_price",dr.GetInt32(0));
				dw_list.SetItemDouble(dw_list.CurrentRow,"st_sell_money",dr.GetInt32(0) * dw_list.GetItemDouble(dw_list.CurrentRow,"st_sell_amount"));
			}
			dr.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
				
				
			if(dw_list.GetItemString(dw_list.CurrentRow,"row_status") == "N")
			{
				dw_list.SetItemString(dw_list.CurrentRow,"row_status","U");
			}
		}

		/// <summary>
		/// Copies the clicked client name into st_sell_to; no other column changes.
		/// </summary>
		private void dw_client_mini_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			dw_client_mini.Visible = false;

			if(dw_client_mini.CurrentRow < 1)
			{
				return;
			}


			if(dw_client_mini.ObjectUnderMouse.RowNumber < 1)
			{
				return ;
			}

			string ls_clientName = dw_client_mini.GetItemString(dw_client_mini.CurrentRow,"clientName");

			if(dw_list.CurrentRow < 1)
			{
				return ;
			}
			dw_list.SetItemString(dw_list.CurrentRow,"st_sell_to",ls_clientName);
			
			if(dw_list.GetItemString(dw_list.CurrentRow,"row_status") == "N")
			{
				dw_list.SetItemString(dw_list.CurrentRow,"row_status","U");
			}
		}

		/// <summary>
		/// Enter counterpart of dw_client_mini_MouseUp, without the check on what lies under the
		/// mouse.
		/// </summary>
		private void dw_client_mini_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				dw_client_mini.Visible = false;

				if(dw_client_mini.CurrentRow < 1)
				{
					return;
				}

				string ls_clientName = dw_client_mini.GetItemString(dw_client_mini.CurrentRow,"clientName");
			

				if(dw_list.CurrentRow < 1)
				{
					return ;
				}

				dw_list.SetItemString(dw_list.CurrentRow,"st_sell_to",ls_clientName);

				if(dw_list.GetItemString(dw_list.CurrentRow,"row_status") == "N")
				{
					dw_list.SetItemString(dw_list.CurrentRow,"row_status","U");
				}
			}
		}

		/// <summary>
		/// A click in the grid closes both popups and the calendar.
		/// </summary>
		private void dw_list_Click(object sender, System.EventArgs e)
		{
			monthCalendar1.Visible = false;
			dw_client_mini.Visible = false;
			dw_stock_mini.Visible = false;
		}

		/// <summary>
		/// Each keystroke in the client or item cell opens its popup and moves the selection to the
		/// first name starting with the text typed so far; searchCompany and searchStock call
		/// AcceptText so they read that text.
		/// </summary>
		private void dw_list_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
		{
			if(dw_list.GetColumnName() == "st_sell_to")
			{
				dw_client_mini.Visible = true;
				searchCompany();
			}
			if(dw_list.GetColumnName() == "st_name")
			{
				dw_stock_mini.Visible = true;
				searchStock();
			}
		}

		/// <summary>
		/// Switches input to Hangul on every column move and closes both popups. Entering the date
		/// column opens the calendar below the row, or above it near the parent's bottom, and moves
		/// the cursor on to st_name, so the date is set by the calendar rather than typed. Entering
		/// the client or item column only repositions its popup.
		/// </summary>
		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			if(ib_retrieve == true)
			{
				return ;
			}


			dw_list.ImeMode = ImeMode.Hangul;

			dw_client_mini.Visible = false;
			dw_stock_mini.Visible = false;


			if(e.ColumnName == "st_output_date")
			{
				int li_row1 = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
				int li_y = 25 + ((dw_list.CurrentRow - li_row1+1) * 24);
				int li_botton = li_y + monthCalendar1.Height;
		
				if(li_botton + 36 + 60 + 40> ParentForm.Height)
				{
					// The upper placement differs from the popups: 25 + offset × 24 + 10 −
					// calendar height, so offset 15 and a 162-pixel calendar give 25 + 360 + 10 −
					// 162 = 233.
					li_y = 25 + ((dw_list.CurrentRow - li_row1) * 24) + 10 - monthCalendar1.Height;
				}
			
				monthCalendar1.Location = new System.Drawing.Point(5,li_y);


				monthCalendar1.Visible = true;
				monthCalendar1.BringToFront();

			
				dw_list.SetColumn("st_name");
			}
			if(e.ColumnName == "st_sell_to")
			{
				locateBuyFrom();				
			}
			if(e.ColumnName == "st_name")
			{
				locateStockMini();				
			}
		}

		/// <summary>
		/// Writes the chosen day as yyyyMMdd into st_output_date of the current row, zero-padded as
		/// in labelAdd, and marks an unchanged row as edited.
		/// </summary>
		private void monthCalendar1_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			string ls_date = "";

			monthCalendar1.Visible = false;


			ls_date = monthCalendar1.SelectionStart.Year.ToString() + monthCalendar1.SelectionStart.Month.ToString();
			
			if(ls_date.Length == 5)
			{
				ls_date = monthCalendar1.SelectionStart.Year.ToString() + "0" + monthCalendar1.SelectionStart.Month.ToString();
			}
			if(monthCalendar1.SelectionStart.Day < 10)
			{
				ls_date = ls_date + "0" + monthCalendar1.SelectionStart.Day.ToString();
			}
			else
			{
				ls_date += monthCalendar1.SelectionStart.Day.ToString();
			}


			if(dw_list.CurrentRow > 0)
			{
				dw_list.SetItemString(dw_list.CurrentRow,"st_output_date",ls_date);
				if(dw_list.GetItemString(dw_list.CurrentRow,"row_status") == "N")
				{
					dw_list.SetItemString(dw_list.CurrentRow,"row_status","U");
				}
			}
		}

		private void dw_stock_mini_DockChanged(object sender, System.EventArgs e)
		{
		
		}



		#region 엑셀에서 가져오기

		/// <summary>
		/// Adds grid rows from a file chosen in FormStockSellFromExcel, whose getQuery gives the
		/// select list. The file is read as a workbook through Jet, and if that fails, as delimited
		/// text. Rows are only added to the grid as 'I' and reach the database when labelSave runs.
		/// </summary>
		private void labelFromExcel_Click(object sender, System.EventArgs e)
		{
			FormStockSellFromExcel tf = new FormStockSellFromExcel();
			tf.ShowDialog();

			// checkApply is false when the dialog closes without applying, and nothing changes.
			if(tf.checkApply() == false)
			{
				return ;
			}

			string ls_filename = tf.getFileName();
			string ls_query = tf.getQuery();


			string ls_sql = "";
			string ls_table = "";
			string ls_query2 = ls_query;
			bool ib_xlsNot = false;
			string ls_fileName = "";
			string ls_filePath = "";




			// HDR=YES makes the first row the column names, so it is not imported as data.
			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_filename + "\";Extended Properties=\"Excel 8.0;HDR=YES\"";

			/*파일 변경하기***********************************************/


			try
			{
				oleDbConnection2.Open();
			}
			catch(Exception)  //변경을 거쳐서 진행해보기
			{
				// If Jet cannot open the file as a workbook, it is read as tab-separated text and
				// rewritten as CSV. Every comma is removed, tabs become commas and one trailing
				// comma is dropped, so "1,500\tpen\t" becomes "1500,pen".
				// The new path is the chosen one with a .csv extension. A chosen .csv file is read as it
				// is, as FormStockSellFromExcel does.
				string ls_name = System.IO.Path.ChangeExtension(ls_filename,"csv");
				if(String.Compare(ls_name, ls_filename, true) != 0)
				{
				System.IO.FileStream fs1 = new System.IO.FileStream(ls_filename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
				ls_filename = ls_name;
				System.IO.FileStream fs2 = new System.IO.FileStream(ls_name, System.IO.FileMode.Create, System.IO.FileAccess.Write);
				System.IO.StreamReader sr = new System.IO.StreamReader(fs1,System.Text.Encoding.Default);
				System.IO.StreamWriter sw = new System.IO.StreamWriter(fs2,System.Text.Encoding.Default);
				sr.BaseStream.Seek(0,System.IO.SeekOrigin.Begin);
				sw.BaseStream.Seek(0, System.IO.SeekOrigin.Begin); 

				while(sr.Peek() > -1)
				{
					ls_name = sr.ReadLine().Replace(",","");
					ls_name = ls_name.Replace("\t",",");
					if(ls_name.Length - 1 > -1)
					{
						if(ls_name.Substring(ls_name.Length -1,1) == ",")
						{
							if(ls_name.Length - 1 > 0)
							{
								ls_name = ls_name.Substring(0,ls_name.Length -1);
							}
						}
					}

					sw.WriteLine(ls_name);


				}
				sr.Close();
				sw.Close();

				fs1.Close();
				fs2.Close();
				}

			
				// The text driver opens a folder, not a file: a path ending in \data\out.csv gives
				// a Data Source ending in \data and the table out.csv.
				int li_len = ls_filename.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
				ls_fileName = ls_filename.Substring(li_len + 1,ls_filename.Length - li_len-1);
				ls_filePath = ls_filename.Substring(0,li_len);
				
				// FMT=Delimited reads the file as comma-separated text, and HDR=YES again takes
				// the first line as headers.
				oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_filePath + "\";Extended Properties=\"text;HDR=YES;FMT=Delimited;\"";

				try
				{
					oleDbConnection2.Open();
					// ib_xlsNot marks the text path, so the table name below becomes the file
					// name.
					ib_xlsNot = true;
				}
				catch(Exception)
				{
					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					oleDbConnection2.Close();
					return ;
				}
			
			}
			/*파일 변경하기***********************************************/


			//엑셀에서 가져오기
			if(ib_xlsNot == false)
			{
				// For a workbook the table is the first entry in the driver's table list.
				DataTable excelSheets = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,new object[] { null, null, null, "TABLE"});				
				ls_table = excelSheets.Rows[0]["Table_Name"].ToString();  
			}
			else
			{
				ls_table = ls_fileName;
			}

			// Builds SELECT with the dialog's column list FROM [table]; the brackets allow names
			// with spaces or a trailing $.
			ls_sql = " select ";
			ls_sql += ls_query2;
			ls_sql += " from [";
			ls_sql += ls_table;
			ls_sql += "] ";


			oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection2);
			DataSet excelData = new DataSet();

			using (OleDbConnection conn = oleDbConnection2)
			{
				using (OleDbDataAdapter adapter = new OleDbDataAdapter(ls_sql, oleDbConnection2))
				{
					try
					{
						// A failed fill shows the driver's message and adds nothing.
						adapter.Fill(excelData);
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
						oleDbConnection2.Close();
						return ;
					}
				}
			}


			DataTable excelTable = excelData.Tables[0];

			int li_newRow = 0;
	
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			

			double ld_defaultData = 0;

			// ib_retrieve stays set while rows are added so the grid's change events skip their
			// lookups.
			ib_retrieve = true;

			string ls_date = "";

			// Today's date as yyyyMMdd, built as in labelAdd, fills rows whose date cell is blank.
			ls_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString();
			
			if(ls_date.Length == 5)
			{
				ls_date = DateTime.Now.Year.ToString() + "0" + DateTime.Now.Month.ToString();
			}
			if(DateTime.Now.Day < 10)
			{
				ls_date = ls_date + "0" + DateTime.Now.Day.ToString();
			}
			else
			{
				ls_date += DateTime.Now.Day.ToString();
			}


			foreach (DataRow row in excelTable.Rows)
			{

				try
				{

					li_newRow = dw_list.InsertRow(0);
					dw_list.SetItemString(li_newRow,"row_status","I");

	
					// Columns are read by position: 0 unit price, 1 client, 2 memo, 3 money, 4
					// item name, 5 quantity, 6 date. Blank numeric cells become 0.
					if(row[0].ToString().Trim() == "")
					{
						dw_list.SetItemDouble(li_newRow,"st_each_price",ld_defaultData);
					}
					else
					{
						// Spaces, the 원 suffix and backslashes are removed before conversion, so
						// '1 200원' becomes 1200.
						dw_list.SetItemDouble(li_newRow,"st_each_price",Convert.ToInt32(row[0].ToString().Replace(" ","").Replace("원","").Replace("\\","")));
					}
					

					
					dw_list.SetItemString(li_newRow,"st_sell_to",row[1].ToString());
					dw_list.SetItemString(li_newRow,"st_sell_memo",row[2].ToString());

					if(row[3].ToString().Trim() == "")
					{
						dw_list.SetItemDouble(li_newRow,"st_sell_money",ld_defaultData);
					}
					else
					{
						dw_list.SetItemDouble(li_newRow,"st_sell_money",Convert.ToInt32(row[3].ToString().Replace(" ","").Replace("원","").Replace("\\","")));
					}

					if(row[4].ToString().Trim().Length > 100)
					{
						// Item names longer than 100 characters keep only the first 100.
						dw_list.SetItemString(li_newRow,"st_name",row[4].ToString().Trim().Substring(0,100));
					}
					else
					{
						dw_list.SetItemString(li_newRow,"st_name",row[4].ToString().Trim());
					}


					if(row[5].ToString().Trim() == "")
					{
						dw_list.SetItemDouble(li_newRow,"st_sell_amount",ld_defaultData);
					}
					else
					{
						dw_list.SetItemDouble(li_newRow,"st_sell_amount",Convert.ToInt32(row[5].ToString().Replace(" ","").Replace("원","").Replace("\\","")));
					}

					if(row[6].ToString().Trim() == "")
					{
						dw_list.SetItemString(li_newRow,"st_output_date",ls_date);
						
					}
					else
					{
						// Dashes, spaces, dots and slashes are removed and the first eight
						// characters kept: '2024-03-05 00:00:00' gives '20240305'. Fewer than
						// eight characters left makes Substring throw.
						dw_list.SetItemString(li_newRow,"st_output_date",row[6].ToString().Replace("-","").Replace(" ","").Replace(".","").Replace("/","").Substring(0,8));
					}

				}
				catch(Exception)
				{
					// A row that fails to convert is removed and the import stops there; rows
					// added before it stay in the grid.
					dw_list.DeleteRow(li_newRow);
					
					int ki = li_newRow + 1;
					MessageBox.Show("엑셀 문서의 " + ki.ToString() +" 번 자료는 엑셀 규격이 호환되지 않는 형식이 있는 것으로 확인되었습니다.\r\n\r\n고객센터 www.support.example 또는 0000-0000 로 문의후 지원을 요청해주십시오.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return ;
				}



			}

			ib_retrieve = false;

			MessageBox.Show("화면상으로 엑셀 가져오기가 완료되었습니다.\r\n\r\n[재고 분류] 를 선택 후 [저장] 을 클릭하시면 실제 자료로 저장됩니다.","obsatec 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);


		}

		#endregion


		/// <summary>
		/// Registers the current saved row as a return in stockASTable, using the quantity, date
		/// and reason entered in FormSendStockSellToAS, which is given the row's sold quantity.
		/// </summary>
		private void labelAddToAS_Click(object sender, System.EventArgs e)
		{
			dw_list.AcceptText();

			if(dw_list.CurrentRow < 1)
			{
				MessageBox.Show("선택된 재고 출고가 없습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return ;
			}

			
			// Only an unchanged row ('N') can be returned, so the grid matches the stored record.
			if(dw_list.GetItemString(dw_list.CurrentRow,"row_status") != "N")
			{
				MessageBox.Show("작성중인 내용들을 저장 후 반품 처리를 해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return ;
			}

			
			if(MessageBox.Show("해당 출고를 정말 반품으로 등록하시겠습니까 ?\r\n\r\n반품 등록시 [재고관리] -> [반품 관리] 메뉴에서 확인 가능합니다.","obsatec 간편장부",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
			{
				return ;
			}



			FormSendStockSellToAS sell = new FormSendStockSellToAS(Convert.ToInt32(dw_list.GetItemDouble(dw_list.CurrentRow,"st_sell_amount")));
			
			sell.ShowDialog();

			if(sell.checkOK() == false)
			{
				MessageBox.Show("반품 등록을 취소하였습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return ;
			}


			string ls_sql = "";
				
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}


			ls_sql = " insert into stockASTable ";
			ls_sql += "		(st_name, st_as_amount, st_sell_to, st_as_memo, st_as_date, st_as_reason) ";
			ls_sql += "	values ";
			ls_sql += "		(@st_name, @st_as_amount, @st_sell_to, @st_as_memo, @st_as_date, @st_as_reason) ";

			oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
			oleDbCommand1.Parameters.Add("@st_name",dw_list.GetItemString(dw_list.CurrentRow,"st_name"));
			oleDbCommand1.Parameters.Add("@st_as_amount",sell.getASAmount());
			// A blank client is stored as a single space, as in labelSave.
			if(dw_list.GetItemString(dw_list.CurrentRow,"st_sell_to").Trim() == "")
			{
				oleDbCommand1.Parameters.Add("@st_sell_to"," ");
			}
			else
			{
				oleDbCommand1.Parameters.Add("@st_sell_to",dw_list.GetItemString(dw_list.CurrentRow,"st_sell_to"));
			}
			oleDbCommand1.Parameters.Add("@st_as_memo"," ");
			oleDbCommand1.Parameters.Add("@st_as_date",sell.getASDate());
			oleDbCommand1.Parameters.Add("@st_as_reason",sell.getASReasonText());

			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			

			// The memo is prefixed only once; a row already starting with the marker is neither
			// prefixed nor updated again, though another stockASTable row is still inserted.
			if(!dw_list.GetItemString(dw_list.CurrentRow,"st_sell_memo").StartsWith("[반품]"))
			{
				dw_list.SetItemString(dw_list.CurrentRow,"st_sell_memo","[반품] " + dw_list.GetItemString(dw_list.CurrentRow,"st_sell_memo"));
				ls_sql = " update ";
				ls_sql += "		stockOutTable ";
				ls_sql += "	set ";
				ls_sql += "		st_sell_memo = @st_sell_memo ";
				ls_sql += "	where ";
				ls_sql += "		sto_no = @sto_no ";
				
				oleDbCommand1 = new OleDbCommand(ls_sql,oleDbConnection1);
				oleDbCommand1.Parameters.Add("@st_sell_memo",dw_list.GetItemString(dw_list.CurrentRow,"st_sell_memo"));
				oleDbCommand1.Parameters.Add("@sto_no",dw_list.GetItemDouble(dw_list.CurrentRow,"sto_no"));
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}



			oleDbConnection1.Close();

			MessageBox.Show("반품으로 등록하였습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			((millionaireMain) ParentForm).readStcoASAgain(); 
			// Refreshes the item pick list after the parent's return list.
			loadStockName();
		}

		/// <summary>
		/// Toggles the chk column: when every row is checked all are cleared, otherwise all are
		/// checked. An empty grid counts as all checked, and nothing changes.
		/// </summary>
		private void labelSelectAll_Click(object sender, System.EventArgs e)
		{
			int li_checked = 0;
			
			for(int i = 1; i < dw_list.RowCount + 1; i ++)
			{
				if(dw_list.GetItemString(i,"chk") == "Y")
				{
					li_checked ++;
				}
			}

			if(li_checked == dw_list.RowCount)
			{
				for(int i = 1; i < dw_list.RowCount + 1; i ++)
				{
					dw_list.SetItemString(i,"chk","N");
				}
			}
			else
			{
				for(int i = 1; i < dw_list.RowCount + 1; i ++)
				{
					dw_list.SetItemString(i,"chk","Y");
				}
			}
		}

		/// <summary>
		/// Appends a copy of each checked row at the end, marked 'I' so labelSave inserts it as a
		/// new stock-out. Each copy keeps every other column, chk included.
		/// </summary>
		private void labelCopy_Click(object sender, System.EventArgs e)
		{
			int li_checked = 0;
			
			for(int i = 1; i < dw_list.RowCount + 1; i ++)
			{
				if(dw_list.GetItemString(i,"chk") == "Y")
				{
					li_checked ++;
				}
			}

			if(li_checked == 0)
			{
				MessageBox.Show("복사할 출고 자료들을 선택해주십시오.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return ;
			}

			// i holds the row count from before copying, so the appended rows are not visited
			// again: with 3 rows and rows 1 and 3 checked, the copies become rows 4 and 5.
			for(int i=dw_list.RowCount,r = 1; r < i + 1; r++)
			{
				if(dw_list.GetItemString(r,"chk") == "Y")
				{
					dw_list.RowsCopy(r, r, Sybase.DataWindow.DataBuffer.Primary,dw_list, dw_list.RowCount + 1, Sybase.DataWindow.DataBuffer.Primary);
					dw_list.SetItemString(dw_list.RowCount,"row_status","I");
				}
			}


			MessageBox.Show("선택된 출고 자료들을 화면상으로 복사하였습니다.\r\n\r\n편집할 부분들을 조정 후 [저장] 을 클릭하시면 실제 자료로 저장됩니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
		}

			/// <summary>
			/// Records where the button went down while millionaireMain.ib_checkDwByMouse is set.
			/// </summary>
			private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				if(millionaireMain.ib_checkDwByMouse == false)
				{
					return ;
				}

				ip_nowMousePosition = e.Location;
					
			}

			/// <summary>
			/// While the same flag is set, every move to a new point sends an F9 keystroke to the
			/// active control; an event at the stored point sends nothing.
			/// </summary>
			private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				if(millionaireMain.ib_checkDwByMouse == false)
				{
					return ;
				}


				if(ip_nowMousePosition == e.Location)
				{
					return ;
				}

				ip_nowMousePosition = e.Location;

				SendKeys.Send("{F9}");
			}


	}
}
