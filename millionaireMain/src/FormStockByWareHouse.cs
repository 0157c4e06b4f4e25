/*
 * Lists the stock items registered in one chosen warehouse or location within a registration-date
 * range. It reads them from a Jet database over OLE DB and fills a Sybase DataWindow grid row by
 * row. Every reload goes through loadData, which picks one of two loaders by radio button. Each
 * loader runs one join query, then per-row aggregate queries for sales totals and a computed
 * current quantity, and finally calls sortList. The sort column and direction live in is_sort and
 * is_sortType, which the sort combos and header double-clicks change. The grid's rows also feed an
 * Excel export through dw_excel and a print layout through dw_print.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data;
using System.Data.OleDb;
 
namespace millionaireMain
{
	public class FormStockByWareHouse : System.Windows.Forms.Form
	{
		/// <summary>
		/// Column name handed to SetSort by sortList. It starts on the register date and is
		/// replaced by the sort combo or by double-clicking a header text.
		/// </summary>
		string is_sort = "st_registerdate";
		/// <summary>
		/// Sort direction suffix, "a" or "d", appended after is_sort. It starts as descending.
		/// </summary>
		string is_sortType = "d";
		private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private Sybase.DataWindow.DataWindowControl dw_excel, dw_print;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Set while a loader is filling dw_list. The item-change, row-focus and sort-combo
		/// handlers return at once while it is true, so the bulk inserts are not treated as user
		/// edits or sort requests.
		/// </summary>
		private bool ib_retrieve = false;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.ComboBox comboBoxSearchType;
		private System.Windows.Forms.ComboBox comboBoxSearchData;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBoxSortCondition;
		private System.Windows.Forms.ComboBox comboBoxSortType;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox checkBoxShowWide;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.RadioButton radioButtonIndexRegister;
		private System.Windows.Forms.RadioButton radioButtonIndexInput;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Points the connection at Millionaire.dtz, either in the startup folder or in the
		/// configured folder. It then binds all three DataWindow controls to their objects in the
		/// millionaire.pbl library beside the executable.
		/// </summary>
		public FormStockByWareHouse()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			string folder = Application.StartupPath;

			// When the configured folder equals the default-folder label, the database is taken
			// from the startup path. Otherwise is_dbFolder is used directly as the directory.
			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + Application.StartupPath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder  + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			// Replaces the library path set in InitializeComponent, so the library is resolved
			// next to the running executable.
			dw_list.LibraryList = folder + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_stock";

			// dw_excel and dw_print are never added to Controls. They serve only as off-screen
			// holders for the export and print handlers.
			dw_excel = new DataWindowControl();
			dw_excel.LibraryList = folder + "\\millionaire.pbl";
			dw_excel.DataWindowObject = "dw_stock_excel";

			dw_print = new DataWindowControl();
			dw_print.LibraryList = folder + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_stock_print";

			dw_list.SetRedrawOn();
			dw_excel.SetRedrawOn();
			dw_print.SetRedrawOn();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockByWareHouse));
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButtonIndexInput = new System.Windows.Forms.RadioButton();
            this.radioButtonIndexRegister = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBoxShowWide = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxSortCondition = new System.Windows.Forms.ComboBox();
            this.comboBoxSortType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.comboBoxSearchData = new System.Windows.Forms.ComboBox();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxSearchType = new System.Windows.Forms.ComboBox();
            this.labelPrint = new System.Windows.Forms.Label();
            this.labelExcel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelSearch = new System.Windows.Forms.Label();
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
            this.panel2.Controls.Add(this.radioButtonIndexInput);
            this.panel2.Controls.Add(this.radioButtonIndexRegister);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.checkBoxShowWide);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.comboBoxSortCondition);
            this.panel2.Controls.Add(this.comboBoxSortType);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.textBoxSearch);
            this.panel2.Controls.Add(this.comboBoxSearchData);
            this.panel2.Controls.Add(this.dateTimePickerFrom);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.dateTimePickerTo);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.comboBoxSearchType);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Controls.Add(this.labelExcel);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.labelSearch);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1008, 64);
            this.panel2.TabIndex = 135;
            // 
            // checkBoxShowWide
            // 
            this.checkBoxShowWide.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxShowWide.Location = new System.Drawing.Point(234, 36);
            this.checkBoxShowWide.Name = "checkBoxShowWide";
            this.checkBoxShowWide.Size = new System.Drawing.Size(126, 21);
            this.checkBoxShowWide.TabIndex = 163;
            this.checkBoxShowWide.Text = "규격/단위 출력";
            this.checkBoxShowWide.UseVisualStyleBackColor = false;
            this.checkBoxShowWide.CheckedChanged += new System.EventHandler(this.checkBoxShowWide_CheckedChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(196, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 15);
            this.label6.TabIndex = 162;
            this.label6.Text = "설정 :";
            // 
            // comboBoxSortCondition
            // 
            this.comboBoxSortCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSortCondition.Items.AddRange(new object[] {
            "등록일자",
            "재고명",
            "재고분류",
            "창고/위치",
            "구입처",
            "매입단가",
            "현재수량",
            "적정수량",
            "반품수량",
            "재고금액",
            "매출수량",
            "매출금액"});
            this.comboBoxSortCondition.Location = new System.Drawing.Point(406, 33);
            this.comboBoxSortCondition.Name = "comboBoxSortCondition";
            this.comboBoxSortCondition.Size = new System.Drawing.Size(91, 20);
            this.comboBoxSortCondition.TabIndex = 160;
            this.comboBoxSortCondition.SelectedIndexChanged += new System.EventHandler(this.comboBoxSortCondition_SelectedIndexChanged);
            // 
            // comboBoxSortType
            // 
            this.comboBoxSortType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSortType.Items.AddRange(new object[] {
            "오름차순",
            "내림차순"});
            this.comboBoxSortType.Location = new System.Drawing.Point(498, 33);
            this.comboBoxSortType.Name = "comboBoxSortType";
            this.comboBoxSortType.Size = new System.Drawing.Size(73, 20);
            this.comboBoxSortType.TabIndex = 161;
            this.comboBoxSortType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSortType_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(367, 37);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 15);
            this.label5.TabIndex = 159;
            this.label5.Text = "정렬 :";
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Location = new System.Drawing.Point(406, 7);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(108, 21);
            this.textBoxSearch.TabIndex = 143;
            this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
            this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
            // 
            // comboBoxSearchData
            // 
            this.comboBoxSearchData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSearchData.Items.AddRange(new object[] {
            "정렬 기준으로 출력",
            "-----------------",
            "특정 분류만 출력",
            "특정 창고/위치만 출력"});
            this.comboBoxSearchData.Location = new System.Drawing.Point(87, 35);
            this.comboBoxSearchData.Name = "comboBoxSearchData";
            this.comboBoxSearchData.Size = new System.Drawing.Size(88, 20);
            this.comboBoxSearchData.TabIndex = 142;
            this.comboBoxSearchData.SelectedIndexChanged += new System.EventHandler(this.comboBoxSearchData_SelectedIndexChanged);
            this.comboBoxSearchData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(64, 8);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(111, 21);
            this.dateTimePickerFrom.TabIndex = 147;
            this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(11, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 15);
            this.label4.TabIndex = 151;
            this.label4.Text = "등록일 :";
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(202, 9);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(117, 21);
            this.dateTimePickerTo.TabIndex = 149;
            this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(182, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 148;
            this.label3.Text = "~";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(11, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 15);
            this.label1.TabIndex = 144;
            this.label1.Text = "창고/위치 :";
            // 
            // comboBoxSearchType
            // 
            this.comboBoxSearchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSearchType.Items.AddRange(new object[] {
            "모든 자료 출력",
            "--------------------",
            "특정 분류만 출력",
            "특정 창고/위치만 출력"});
            this.comboBoxSearchType.Location = new System.Drawing.Point(723, 103);
            this.comboBoxSearchType.Name = "comboBoxSearchType";
            this.comboBoxSearchType.Size = new System.Drawing.Size(148, 20);
            this.comboBoxSearchType.TabIndex = 139;
            this.comboBoxSearchType.TabStop = false;
            this.comboBoxSearchType.Visible = false;
            this.comboBoxSearchType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSearchType_SelectedIndexChanged);
            this.comboBoxSearchType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(685, 32);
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
            this.labelExcel.Location = new System.Drawing.Point(603, 32);
            this.labelExcel.Name = "labelExcel";
            this.labelExcel.Size = new System.Drawing.Size(76, 20);
            this.labelExcel.TabIndex = 137;
            this.labelExcel.Text = "엑셀저장";
            this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(367, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 15);
            this.label2.TabIndex = 136;
            this.label2.Text = "품명 :";
            // 
            // labelSearch
            // 
            this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
            this.labelSearch.Location = new System.Drawing.Point(518, 7);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size(51, 20);
            this.labelSearch.TabIndex = 133;
            this.labelSearch.Text = "검색";
            this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_stock";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.LibraryList = "E:\\Project\\가온 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 0);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(1008, 454);
            this.dw_list.TabIndex = 3;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dw_list);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 64);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1008, 454);
            this.panel1.TabIndex = 136;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.FileName = "가온간편장부_창고위치별재고현황";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(603, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 15);
            this.label7.TabIndex = 164;
            this.label7.Text = "기준 :";
            this.label7.Visible = false;
            // 
            // radioButtonIndexRegister
            // 
            this.radioButtonIndexRegister.AutoSize = true;
            this.radioButtonIndexRegister.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonIndexRegister.Checked = true;
            this.radioButtonIndexRegister.Location = new System.Drawing.Point(644, 8);
            this.radioButtonIndexRegister.Name = "radioButtonIndexRegister";
            this.radioButtonIndexRegister.Size = new System.Drawing.Size(131, 16);
            this.radioButtonIndexRegister.TabIndex = 165;
            this.radioButtonIndexRegister.TabStop = true;
            this.radioButtonIndexRegister.Text = "재고 등록 메뉴 기준";
            this.radioButtonIndexRegister.UseVisualStyleBackColor = false;
            this.radioButtonIndexRegister.Visible = false;
            // 
            // radioButtonIndexInput
            // 
            this.radioButtonIndexInput.AutoSize = true;
            this.radioButtonIndexInput.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonIndexInput.Location = new System.Drawing.Point(775, 7);
            this.radioButtonIndexInput.Name = "radioButtonIndexInput";
            this.radioButtonIndexInput.Size = new System.Drawing.Size(161, 16);
            this.radioButtonIndexInput.TabIndex = 166;
            this.radioButtonIndexInput.Text = "재고 입고/출고 메뉴 기준";
            this.radioButtonIndexInput.UseVisualStyleBackColor = false;
            this.radioButtonIndexInput.Visible = false;
            this.radioButtonIndexInput.CheckedChanged += new System.EventHandler(this.radioButtonIndexInput_CheckedChanged);
            // 
            // FormStockByWareHouse
            // 
            this.ClientSize = new System.Drawing.Size(1008, 518);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormStockByWareHouse";
            this.ShowInTaskbar = false;
            this.Text = "창고/위치별 재고 현황";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormCodeManager_Load);
            this.Activated += new System.EventHandler(this.FormStockByWareHouse_Activated);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        #region 사용자 정의 메서드
        private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			// Fires comboBoxSearchType_SelectedIndexChanged, which fills the warehouse list and
			// selects its first entry, if any. That selection in turn triggers the first loadData.
			comboBoxSearchType.SelectedIndex = 3;
			// A start date of 1900-01-01 makes the default range cover every earlier registration
			// up to the To picker's value. Setting it fires dateTimePickerFrom_ValueChanged, which
			// runs loadData again.
			dateTimePickerFrom.Value = new DateTime(1900, 1, 1);
		}

		/// <summary>
		/// Routes every reload to one of the two loaders. radioButtonIndexRegister starts checked,
		/// and both radio buttons are hidden, so the register loader is the one that runs unless
		/// Checked is changed.
		/// </summary>
		private void loadData()
		{
			if(radioButtonIndexRegister.Checked){
				loadDataIndexRegister();
			}else{
				loadDataIndexStockInput();
			}
		}

		/// <summary>
		/// Reloads the grid with register rows matching the name text, the selected warehouse and
		/// the date range. It then fills sales totals and current quantity per row. Unlike
		/// loadDataIndexRegister, it has no pass over stockASTable, so st_as_amount is not written
		/// here.
		/// </summary>
		private void loadDataIndexStockInput()
		{
			string sql = "";

			int nRow = 0;

			// Builds a yyyyMMdd string by zero-padding month and day. For example, 2005-05-10
			// gives "2005" + "05" + "10" = "20050510". This keeps the text comparison in BETWEEN
			// in date order when st_registerdate is stored the same way.
			string YMD1 = dateTimePickerFrom.Value.Year.ToString();

			if(dateTimePickerFrom.Value.Month < 10)
			{
				YMD1 = YMD1 + "0" + dateTimePickerFrom.Value.Month;
			}
			else
			{
				YMD1 = YMD1 + dateTimePickerFrom.Value.Month;
			}

			if(dateTimePickerFrom.Value.Day < 10)
			{
				YMD1 = YMD1 + "0" + dateTimePickerFrom.Value.Day;
			}
			else
			{
				YMD1 = YMD1 + dateTimePickerFrom.Value.Day;
			}
			string YMD2 = dateTimePickerTo.Value.Year.ToString();

			if(dateTimePickerTo.Value.Month < 10)
			{
				YMD2 = YMD2 + "0" + dateTimePickerTo.Value.Month;
			}
			else
			{
				YMD2 = YMD2 + dateTimePickerTo.Value.Month;
			}

			if(dateTimePickerTo.Value.Day < 10)
			{
				YMD2 = YMD2 + "0" + dateTimePickerTo.Value.Day;
			}
			else
			{
				YMD2 = YMD2 + dateTimePickerTo.Value.Day;
			}

			// Removes single quotes from the search text and writes the result back into the text
			// box before it is used as a parameter.
			textBoxSearch.Text = textBoxSearch.Text.Replace("'", "");
			// Redraw stays off until the end of the method, so the grid is not repainted for each
			// inserted row and each per-row update.
			dw_list.SetRedrawOff();
			
			//		SELECT 
			//			st.st_name
			//			,ct.st_codeName
			//			,wt.wh_name
			//			,st.st_price
			//			,st.st_registerdate
			//			,st.st_now_amount
			//			,st.st_safe_amount
			//			,st.st_size
			//			,st.st_each   	
			//		FROM 
			//			stockRegisterTable st, wareHouseTable wt, stockTypeCodeTable ct
			//		WHERE 
			//			st.st_name like @searchText 
			//			and st.st_visible = 'Y' 
			//			and wt.wh_no = st.wh_no 
			//			and ct.st_code = st.st_code 
			//			and wt.wh_name = @dataValue 
			//			and st.st_registerdate between '20050510' and '20050910'

			sql = " select ";
			sql = sql + "		st.st_name, ct.st_codename, wt.wh_name, st.st_price, st.st_registerdate, st.st_now_amount, st.st_safe_amount, st.st_size, st.st_each ";
			sql = sql + "	from ";
			sql = sql + "		stockRegisterTable st, wareHouseTable wt, stockTypeCodeTable ct";
			sql = sql + "	where ";
			sql = sql + "		st.st_name like @searchText";
			sql = sql + "		and st.st_visible = 'Y' ";
			sql = sql + "		and wt.wh_no = st.wh_no ";
			sql = sql + "		and ct.st_code = st.st_code ";
			sql = sql + "		and wt.wh_name = @dataValue ";
			// Both ends of BETWEEN are inclusive. The two strings come only from the pickers and
			// hold digits only.
			sql = sql + "		and st.st_registerdate between '" + YMD1 + "' and '" + YMD2 + "'";

			// The connection stays open across the main query and every per-row query below. It is
			// closed once, near the end.
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
			// The OLE DB provider binds parameters by position, not by name, so the Add calls must
			// follow the order the placeholders appear in the SQL. The % wrapping makes LIKE match
			// the text anywhere in the name. An empty box gives "%%", which matches every name.
			oleDbCommand1.Parameters.Add("@searchText", "%" + textBoxSearch.Text + "%");
			// The selected warehouse or category. With none selected (an empty list) the value is
			// "" and no row matches.
			oleDbCommand1.Parameters.Add("@dataValue", Convert.ToString(comboBoxSearchData.SelectedItem));

			OleDbDataReader listReader = null;
			try
			{
				// If the query or a read throws, the reader is closed and the message is shown.
				// The per-row passes below still run over whatever rows dw_list holds at that
				// point.
				OleDbDataReader sqlReader = oleDbCommand1.ExecuteReader();
				listReader = sqlReader;

				ib_retrieve = true;

				dw_list.Reset();

				while (sqlReader.Read()) 
				{
					// InsertRow(0) appends a row and returns its number, which the SetItem calls
					// then use.
					nRow = dw_list.InsertRow(0);
					dw_list.SetItemString(nRow, "st_name", sqlReader.GetString(0));
					dw_list.SetItemString(nRow, "st_codename", sqlReader.GetString(1));
					dw_list.SetItemString(nRow, "wh_name", sqlReader.GetString(2));
					// Price and safe amount are read as Int32 and stored as doubles. Column 5
					// (st_now_amount) is skipped here because the last pass computes it.
					dw_list.SetItemDouble(nRow, "st_price", sqlReader.GetInt32(3));
					dw_list.SetItemString(nRow, "st_registerdate", sqlReader.GetString(4));
					dw_list.SetItemDouble(nRow, "st_safe_amount", sqlReader.GetInt32(6));
					// Size and unit are written only when the wide checkbox is set, which is also
					// when dw_list uses the dw_stockWide object.
					if(checkBoxShowWide.Checked == true){
						dw_list.SetItemString(nRow, "st_size", sqlReader.GetString(7));
						dw_list.SetItemString(nRow, "st_each", sqlReader.GetString(8));
					}
				}
				sqlReader.Close();
			}
			catch (Exception e)
			{
				if(listReader != null) listReader.Close();
				MessageBox.Show(e.Message);
			}
			oleDbCommand1.Dispose();

			//		SELECT 
			//			sum(st_sell_amount), sum(st_sell_money)
			//		FROM 
			//			stockOutTable 	
			//		WHERE 
			//			st_name = @stName 

			for(int i=1; i < dw_list.RowCount+1; i++){
				sql = " select ";
				sql = sql + "		sum(st_sell_amount), sum(st_sell_money) ";
				sql = sql + "	from ";
				sql = sql + "		stockOutTable ";
				sql = sql + "	where ";
				sql = sql + "		st_name = @stName ";

				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());

				OleDbDataReader sqlReader = oleDbCommand1.ExecuteReader();

				while (sqlReader.Read()) 
				{
					// SUM over no matching rows still returns one row holding NULL. The break
					// leaves both sales columns unset for that grid row.
					if(sqlReader.IsDBNull(0)){
						break;
					}
					dw_list.SetItemDouble(i, "st_sell_amount", sqlReader.GetDouble(0));
					dw_list.SetItemDouble(i, "st_sell_money", sqlReader.GetDouble(1));
				}
				sqlReader.Close();
				oleDbCommand1.Dispose();
			}

			//		SELECT 
			//			sum(st_input_amount)
			//		FROM 
			//			stockInTable 	
			//		WHERE 
			//			st_name = @stName 
			for(int i=1; i < dw_list.RowCount+1; i++){
				sql = " select ";
				sql = sql + "		sum(st_input_amount) ";
				sql = sql + "	from ";
				sql = sql + "		stockInTable ";
				sql = sql + "	where ";
				sql = sql + "		st_name = @stName ";

				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());

				// When nothing matches, ExecuteScalar returns DBNull, whose ToString is an empty
				// string. The checks below turn that into 0.
				string cnt1 = oleDbCommand1.ExecuteScalar().ToString();
				
				oleDbCommand1.Dispose();
				
				//		SELECT 
				//			sum(st_sell_amount)
				//		FROM 
				//			stockOutTable 	
				//		WHERE 
				//			st_name = @stName 
				
				sql = " select ";
				sql = sql + "		sum(st_sell_amount) ";
				sql = sql + "	from ";
				sql = sql + "		stockOutTable ";
				sql = sql + "	where ";
				sql = sql + "		st_name = @stName ";

				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());

				string cnt2 = oleDbCommand1.ExecuteScalar().ToString();
				
				oleDbCommand1.Dispose();

				//		SELECT 
				//			sum(st_init_amount)
				//		FROM 
				//			stockRegisterTable 	
				//		WHERE 
				//			st_name = @stName 
				
				sql = " select ";
				sql = sql + "		sum(st_init_amount) ";
				sql = sql + "	from ";
				sql = sql + "		stockRegisterTable ";
				sql = sql + "	where ";
				sql = sql + "		st_name = @stName ";

				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());

				// Sums st_init_amount over every registered row carrying this name, with no
				// warehouse or date filter.
				string cnt3 = oleDbCommand1.ExecuteScalar().ToString();
				
				oleDbCommand1.Dispose();

				double value1 = 0, value2=0, value3=0;

				if(!cnt1.Equals("")){
					value1 = Convert.ToInt32(cnt1, 10);
				}
				if(!cnt2.Equals("")){
					value2 = Convert.ToInt32(cnt2, 10);
				}
				if(!cnt3.Equals("")){
					value3 = Convert.ToInt32(cnt3, 10);
				}

				dw_list.SetItemDouble(i, "st_now_amount", (value3+value1)-value2);
			}

			// Closed once after all queries. The next load opens it again.
			oleDbConnection1.Close();

			// Cleared only after all per-row writes, so the guarded handlers stay quiet for the
			// whole load.
			ib_retrieve = false;

			// Re-sorts the new rows and renumbers st_row to match the displayed order.
			sortList();

			dw_list.SetRedrawOn();
			dw_list.Refresh();
		}
		
		/// <summary>
		/// Works like loadDataIndexStockInput and adds one more pass that sums st_as_amount from
		/// stockASTable into each row. The Excel export and the sort combo's index 8 read that
		/// column.
		/// </summary>
		private void loadDataIndexRegister()
		{
			string sql = "";

			int nRow = 0;

			// Same zero-padded yyyyMMdd build as the other loader. For example, 2005-09-10 gives
			// "20050910".
			string YMD1 = dateTimePickerFrom.Value.Year.ToString();

			if(dateTimePickerFrom.Value.Month < 10)
			{
				YMD1 = YMD1 + "0" + dateTimePickerFrom.Value.Month;
			}
			else
			{
				YMD1 = YMD1 + dateTimePickerFrom.Value.Month;
			}

			if(dateTimePickerFrom.Value.Day < 10)
			{
				YMD1 = YMD1 + "0" + dateTimePickerFrom.Value.Day;
			}
			else
			{
				YMD1 = YMD1 + dateTimePickerFrom.Value.Day;
			}
			string YMD2 = dateTimePickerTo.Value.Year.ToString();

			if(dateTimePickerTo.Value.Month < 10)
			{
				YMD2 = YMD2 + "0" + dateTimePickerTo.Value.Month;
			}
			else
			{
				YMD2 = YMD2 + dateTimePickerTo.Value.Month;
			}

			if(dateTimePickerTo.Value.Day < 10)
			{
				YMD2 = YMD2 + "0" + dateTimePickerTo.Value.Day;
			}
			else
			{
				YMD2 = YMD2 + dateTimePickerTo.Value.Day;
			}

			textBoxSearch.Text = textBoxSearch.Text.Replace("'", "");
			dw_list.SetRedrawOff();
			
			//		SELECT 
			//			st.st_name
			//			,ct.st_codeName
			//			,wt.wh_name
			//			,st.st_price
			//			,st.st_registerdate
			//			,st.st_now_amount
			//			,st.st_safe_amount
			//			,st.st_size
			//			,st.st_each   	
			//		FROM 
			//			stockRegisterTable st, wareHouseTable wt, stockTypeCodeTable ct
			//		WHERE 
			//			st.st_name like @searchText 
			//			and st.st_visible = 'Y' 
			//			and wt.wh_no = st.wh_no 
			//			and ct.st_code = st.st_code 
			//			and wt.wh_name = @dataValue 
			//			and st.st_registerdate between '20050510' and '20050910'

			sql = " select ";
			sql = sql + "		st.st_name, ct.st_codename, wt.wh_name, st.st_price, st.st_registerdate, st.st_now_amount, st.st_safe_amount, st.st_size, st.st_each ";
			sql = sql + "	from ";
			sql = sql + "		stockRegisterTable st, wareHouseTable wt, stockTypeCodeTable ct";
			sql = sql + "	where ";
			sql = sql + "		st.st_name like @searchText";
			sql = sql + "		and st.st_visible = 'Y' ";
			sql = sql + "		and wt.wh_no = st.wh_no ";
			sql = sql + "		and ct.st_code = st.st_code ";
			sql = sql + "		and wt.wh_name = @dataValue ";
			sql = sql + "		and st.st_registerdate between '" + YMD1 + "' and '" + YMD2 + "'";

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@searchText", "%" + textBoxSearch.Text + "%");
			// An empty combo gives an empty string here, and then no warehouse name matches.
			oleDbCommand1.Parameters.Add("@dataValue", Convert.ToString(comboBoxSearchData.SelectedItem));

			OleDbDataReader listReader = null;
			try
			{
				OleDbDataReader sqlReader = oleDbCommand1.ExecuteReader();
				listReader = sqlReader;

				ib_retrieve = true;

				dw_list.Reset();

				while (sqlReader.Read()) 
				{
					nRow = dw_list.InsertRow(0);
					dw_list.SetItemString(nRow, "st_name", sqlReader.GetString(0));
					dw_list.SetItemString(nRow, "st_codename", sqlReader.GetString(1));
					dw_list.SetItemString(nRow, "wh_name", sqlReader.GetString(2));
					dw_list.SetItemDouble(nRow, "st_price", sqlReader.GetInt32(3));
					dw_list.SetItemString(nRow, "st_registerdate", sqlReader.GetString(4));
					dw_list.SetItemDouble(nRow, "st_safe_amount", sqlReader.GetInt32(6));
					if(checkBoxShowWide.Checked == true){
						dw_list.SetItemString(nRow, "st_size", sqlReader.GetString(7));
						dw_list.SetItemString(nRow, "st_each", sqlReader.GetString(8));
					}
				}
				sqlReader.Close();
			}
			catch (Exception e)
			{
				if(listReader != null) listReader.Close();
				MessageBox.Show(e.Message);
			}
			oleDbCommand1.Dispose();

			//		SELECT 
			//			sum(st_sell_amount), sum(st_sell_money)
			//		FROM 
			//			stockOutTable 	
			//		WHERE 
			//			st_name = @stName 

			for(int i=1; i < dw_list.RowCount+1; i++){
				sql = " select ";
				sql = sql + "		sum(st_sell_amount), sum(st_sell_money) ";
				sql = sql + "	from ";
				sql = sql + "		stockOutTable ";
				sql = sql + "	where ";
				sql = sql + "		st_name = @stName ";

				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());

				OleDbDataReader sqlReader = oleDbCommand1.ExecuteReader();

				while (sqlReader.Read()) 
				{
					if(sqlReader.IsDBNull(0)){
						break;
					}
					dw_list.SetItemDouble(i, "st_sell_amount", sqlReader.GetDouble(0));
					dw_list.SetItemDouble(i, "st_sell_money", sqlReader.GetDouble(1));
				}
				sqlReader.Close();
				oleDbCommand1.Dispose();
			}

			//		SELECT 
			//			sum(st_as_amount)
			//		FROM 
			//			stockASTable 	
			//		WHERE 
			//			st_name = @stName 

			for(int i=1; i < dw_list.RowCount+1; i++){
				sql = " select ";
				sql = sql + "		sum(st_as_amount) ";
				sql = sql + "	from ";
				sql = sql + "		stockASTable ";
				sql = sql + "	where ";
				sql = sql + "		st_name = @stName ";

				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());

				OleDbDataReader sqlReader = oleDbCommand1.ExecuteReader();

				while (sqlReader.Read()) 
				{
					if(sqlReader.IsDBNull(0)){
						break;
					}
					dw_list.SetItemDouble(i, "st_as_amount", sqlReader.GetDouble(0));
				}
				sqlReader.Close();
				oleDbCommand1.Dispose();
			}
			
			//		SELECT 
			//			sum(st_input_amount)
			//		FROM 
			//			stockInTable 	
			//		WHERE 
			//			st_name = @stName 
			for(int i=1; i < dw_list.RowCount+1; i++){
				sql = " select ";
				sql = sql + "		sum(st_input_amount) ";
				sql = sql + "	from ";
				sql = sql + "		stockInTable ";
				sql = sql + "	where ";
				sql = sql + "		st_name = @stName ";

				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());

				string cnt1 = oleDbCommand1.ExecuteScalar().ToString();
				
				oleDbCommand1.Dispose();
				
				//		SELECT 
				//			sum(st_sell_amount)
				//		FROM 
				//			stockOutTable 	
				//		WHERE 
				//			st_name = @stName 
				
				sql = " select ";
				sql = sql + "		sum(st_sell_amount) ";
				sql = sql + "	from ";
				sql = sql + "		stockOutTable ";
				sql = sql + "	where ";
				sql = sql + "		st_name = @stName ";

				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());

				string cnt2 = oleDbCommand1.ExecuteScalar().ToString();
				
				oleDbCommand1.Dispose();

				//		SELECT 
				//			sum(st_init_amount)
				//		FROM 
				//			stockRegisterTable 	
				//		WHERE 
				//			st_name = @stName 
				
				sql = " select ";
				sql = sql + "		sum(st_init_amount) ";
				sql = sql + "	from ";
				sql = sql + "		stockRegisterTable ";
				sql = sql + "	where ";
				sql = sql + "		st_name = @stName ";

				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());

				string cnt3 = oleDbCommand1.ExecuteScalar().ToString();
				
				oleDbCommand1.Dispose();

				// All three sums default to 0 when empty, so a name with no in or out rows shows
				// just its initial amount.
				double value1 = 0, value2=0, value3=0;

				if(!cnt1.Equals("")){
					value1 = Convert.ToInt32(cnt1, 10);
				}
				if(!cnt2.Equals("")){
					value2 = Convert.ToInt32(cnt2, 10);
				}
				if(!cnt3.Equals("")){
					value3 = Convert.ToInt32(cnt3, 10);
				}

				dw_list.SetItemDouble(i, "st_now_amount", (value3+value1)-value2);
			}

			oleDbConnection1.Close();

			ib_retrieve = false;

			sortList();

			dw_list.SetRedrawOn();
			dw_list.Refresh();
		}
		#endregion

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			// Row insertion during a load would otherwise flag every row here.
			if(ib_retrieve ) return;
				
			// Only rows whose status is "N" move to "U". Any other status is left as it is.
			if(dw_list.GetItemString(e.RowNumber, "row_status") == "N")
			{
				dw_list.SetItemString(e.RowNumber, "row_status", "U");
			}
		}

		/// <summary>
		/// Moves the selection highlight with the focused row. The old row is deselected only if it
		/// lies within 1..RowCount, and the new row is selected only when its number is positive.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{	
			if(ib_retrieve ) return;

			if(dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber <(dw_list.RowCount+1))
			{
				dw_list.SelectRow(e.CurrentRowNumber, false);
			}
			if(e.NewRowNumber > 0)
			{
				dw_list.SelectRow(e.NewRowNumber, true);
				
			}
		}

		/// <summary>
		/// Runs a full reload with the current filters.
		/// </summary>
		private void labelSearch_Click(object sender, System.EventArgs e)
		{
			loadData();
		}

		/// <summary>
		/// Re-applies the current sort to the rows already loaded, without querying.
		/// </summary>
		private void comboBoxSearch_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			sortList();
		}

		/// <summary>
		/// Re-applies the current sort to the rows already loaded, without querying.
		/// </summary>
		private void radioButtonAsc_CheckedChanged(object sender, System.EventArgs e)
		{
			sortList();
		}

		/// <summary>
		/// Rebuilds the choices of comboBoxSearchData for the hidden type selector. Every
		/// SelectedIndex set on comboBoxSearchData fires its handler, and that handler calls
		/// loadData.
		/// </summary>
		private void comboBoxSearchType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Cleared first because loadWareHouse and loadStockTypeCode only append.
			comboBoxSearchData.Items.Clear();

			if(comboBoxSearchType.SelectedIndex == 0)
			{
				comboBoxSearchData.Items.Add("모든 자료 출력");
				comboBoxSearchData.SelectedIndex = 0;
				return;
			}
			else if(comboBoxSearchType.SelectedIndex == 1)
			{
				// Index 1 is the separator line. Selecting it jumps back to index 0, which
				// re-enters this handler and takes the first branch.
				comboBoxSearchType.SelectedIndex = 0;
				return;
			}
			else if(comboBoxSearchType.SelectedIndex == 2)
			{
				loadStockTypeCode();
				// With no visible categories or warehouses, nothing is selected, so no reload is
				// triggered from here.
				if(comboBoxSearchData.Items.Count > 0)
				{
					comboBoxSearchData.SelectedIndex = 0;
				}
			}
			else if(comboBoxSearchType.SelectedIndex == 3)
			{
				loadWareHouse();
				if(comboBoxSearchData.Items.Count > 0)
				{
					comboBoxSearchData.SelectedIndex = 0;
				}
			}
		}
		/// <summary>
		/// Appends the names of visible warehouses to comboBoxSearchData in wh_no order. It opens
		/// the connection if needed and closes it at the end, even if the connection was already
		/// open on entry.
		/// </summary>
		private void loadWareHouse()
		{
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			try
			{
				//		SELECT 
				//			wh_no
				//			,wh_name
				//		FROM
				//			wareHouseTable
				//		WHERE
				//			wh_visible = 'Y'
				//		ORDER BY
				//			wh_no asc	

				string sql = " select ";
				sql = sql + "		wh_no, wh_name ";
				sql = sql + "	from ";
				sql = sql + "		wareHouseTable ";
				sql = sql + "	where ";
				sql = sql + "		wh_visible = 'Y' ";
				sql = sql + " order by ";
				sql = sql + "		wh_no asc";
				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				OleDbDataReader sqlReader = oleDbCommand1.ExecuteReader();

				while (sqlReader.Read()) 
				{
					// Names are added only while the type selector is still on its warehouse
					// entry.
					if(comboBoxSearchType.SelectedIndex == 3)
					{
						comboBoxSearchData.Items.Add(sqlReader.GetString(1));
					}
				}
				sqlReader.Close();
				oleDbCommand1.Dispose();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
			oleDbConnection1.Close();
		}
		/// <summary>
		/// Appends the visible category names to comboBoxSearchData in st_code order. It skips rows
		/// whose code is blank after trimming, and adds names only while the type selector is on
		/// its category entry.
		/// </summary>
		private void loadStockTypeCode()
		{
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			try
			{
				//		SELECT 
				//			st_code
				//			,st_codeName
				//		FROM
				//			stockTypeCodeTable
				//		WHERE
				//			st_visible = 'Y'
				//		ORDER BY
				//			st_code asc	

				string sql = " select ";
				sql = sql + "		st_code, st_codeName ";
				sql = sql + "	from ";
				sql = sql + "		stockTypeCodeTable ";
				sql = sql + " where ";
				sql = sql + "		st_visible = 'Y' ";
				sql = sql + " order by ";
				sql = sql + "		st_code asc";
				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				OleDbDataReader sqlReader = oleDbCommand1.ExecuteReader();

				while (sqlReader.Read()) 
				{
					if(!sqlReader.GetString(0).Trim().Equals("") && comboBoxSearchType.SelectedIndex == 2)
					{
						comboBoxSearchData.Items.Add(sqlReader.GetString(1));
					}
				}
				sqlReader.Close();
				oleDbCommand1.Dispose();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Reloads every time the form becomes active, so coming back from another window shows
		/// fresh figures. Focus then moves to the grid.
		/// </summary>
		private void FormStockByWareHouse_Activated(object sender, System.EventArgs e)
		{
			loadData();
			dw_list.Focus();
		}

		/// <summary>
		/// Fires both on user picks and on the SelectedIndex assignments in
		/// comboBoxSearchType_SelectedIndexChanged.
		/// </summary>
		private void comboBoxSearchData_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		/// <summary>
		/// Copies every grid row into dw_excel as text, including a computed stock amount. It then
		/// puts a heading row on top and saves the result as an Excel file.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			string fileName = "";
			if(saveFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			fileName = saveFileDialog1.FileName;

			dw_excel.Reset();

			double compute = 0;

			for(int i=1; i<dw_list.RowCount+1; i++){
				dw_excel.InsertRow(i);
				dw_excel.SetItemString(i, "st_row", dw_list.GetItemDouble(i, "st_row").ToString());
				dw_excel.SetItemString(i, "st_registerdate", dw_list.GetItemString(i, "st_registerdate"));
				dw_excel.SetItemString(i, "st_name", dw_list.GetItemString(i, "st_name")); 
				dw_excel.SetItemString(i, "st_codename", dw_list.GetItemString(i, "st_codename")); 
				dw_excel.SetItemString(i, "wh_name", dw_list.GetItemString(i, "wh_name")); 
				dw_excel.SetItemString(i, "st_price", dw_list.GetItemDouble(i, "st_price").ToString()); 
				dw_excel.SetItemString(i, "st_now_amount", dw_list.GetItemDouble(i, "st_now_amount").ToString()); 
				dw_excel.SetItemString(i, "st_safe_amount", dw_list.GetItemDouble(i, "st_safe_amount").ToString()); 
				// Stock amount is current quantity times unit price. For example, 12 × 1500 =
				// 18000.
				compute = dw_list.GetItemDouble(i, "st_now_amount") * dw_list.GetItemDouble(i, "st_price");
				dw_excel.SetItemString(i, "st_calcul_data", compute.ToString());
				dw_excel.SetItemString(i, "st_sell_amount", dw_list.GetItemDouble(i, "st_sell_amount").ToString()); 
				dw_excel.SetItemString(i, "st_sell_money", dw_list.GetItemDouble(i, "st_sell_money").ToString());
				dw_excel.SetItemString(i, "st_as_amount", dw_list.GetItemDouble(i, "st_as_amount").ToString());
			}

			// Inserted at row 1 after the data rows exist, so the headings land above them. Each
			// column is filled with text, which is why the numbers above were converted with
			// ToString.
			dw_excel.InsertRow(1);
			dw_excel.SetItemString(1, "st_row", "번호");
			dw_excel.SetItemString(1, "st_registerdate", "등록일자");
			dw_excel.SetItemString(1, "st_name", "품명"); 
			dw_excel.SetItemString(1, "st_codename", "분류"); 
			dw_excel.SetItemString(1, "wh_name", "창고/위치" ); 
			dw_excel.SetItemString(1, "st_price", "매입단가"); 
			dw_excel.SetItemString(1, "st_now_amount", "현재수량"); 
			dw_excel.SetItemString(1, "st_safe_amount", "적정수량"); 
			dw_excel.SetItemString(1, "st_calcul_data", "재고금액"); 
			dw_excel.SetItemString(1, "st_sell_amount", "매출수량"); 
			dw_excel.SetItemString(1, "st_sell_money", "매출금액");
			dw_excel.SetItemString(1, "st_as_amount", "반품수량");
			try
			{
				// Any failure while saving is reported with the single message about the file
				// already being open.
				dw_excel.SaveAs(fileName, FileSaveAsType.Excel, false, FileSaveAsEncoding.UTF16LittleEndian);
			}
			catch(Exception)
			{
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "가온 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
			}
		}

		/// <summary>
		/// Prints the grid's current rows through the print layout, after setting a zoom level and
		/// filling the date and company text fields.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// ShareData makes dw_print show the same rows as dw_list, so the printout follows the
			// current filter and sort.
			dw_list.ShareData(dw_print);

			if(checkBoxShowWide.Checked == true){
				// The wide layout has the two extra columns, so it prints at 80 percent zoom
				// instead of 90.
				dw_print.Modify("datawindow.zoom = '80'");
			}else{
				dw_print.Modify("datawindow.zoom = '90'");
			}

			// Year, month and day are joined without zero-padding.
			string printToday = DateTime.Now.Year.ToString() + " 년 " + DateTime.Now.Month.ToString() + " 월 " + DateTime.Now.Day.ToString() + " 일"; 

			dw_print.Modify("t_date.text = '출력일 : " + printToday + "'");
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");

			try
			{
				dw_print.PrintDialog(true);
			}
			catch(Exception)
			{
				MessageBox.Show("프린트에 문제가 있습니다.", "가온 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
			}
		}

		/// <summary>
		/// F7 exports, F8 prints and Enter searches. The export and print handlers get null event
		/// args, which they do not read.
		/// </summary>
		private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F7 ){
				labelExcel_Click(sender, null);
			}else if(e.KeyCode == Keys.F8){
				labelPrint_Click(sender, null);
			}

			if(e.KeyCode == Keys.Enter)
			{
				labelSearch_Click(sender, e);
			}
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
            // Header texts are named after their column plus a "_tt1" or "_tt2" suffix. Other
            // objects are ignored.
            string columnName = dw_list.ObjectUnderMouse.Gob.Name;

			if(columnName.EndsWith("_tt1") || columnName.EndsWith("_tt2")){

				// Each double-click on a header flips the direction, whichever column was sorted
				// before. The first one after opening turns the initial "d" into "a".
				if(is_sortType == "d"){
					is_sortType = "a";
				}else{
					is_sortType = "d";
				}
				// Strips the suffix to get the column name. For example, "st_price_tt1" becomes
				// "st_price".
				is_sort = (columnName.Replace("_tt1", "")).Replace("_tt2", "");
				sortList();
			}
		}

		/// <summary>
		/// Sorts only when there are rows. It then writes 1..RowCount into st_row, so the numbering
		/// follows the displayed order. Three rows get 1, 2 and 3 whichever way they were sorted.
		/// </summary>
		private void sortList()
		{
			if(dw_list.RowCount > 0){
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
			for(int i=1; i<dw_list.RowCount+1; i++){
				dw_list.SetItemDouble(i, "st_row", i);
			}
		}

		/// <summary>
		/// Shared key handler for the grid and both search combos. F7 exports and F8 prints.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F7 ){
				labelExcel_Click(sender, null);
				return;
			}
			if(e.KeyCode == Keys.F8){
				labelPrint_Click(sender, null);
			}		
		}

		private void textBoxSearch_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Any change to either date triggers a full reload.
		/// </summary>
		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		/// <summary>
		/// Also fires once during Load, when the start date is set.
		/// </summary>
		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		/// <summary>
		/// Swaps both the list and print layouts between the plain and wide versions. loadData then
		/// refills the grid under the new list object.
		/// </summary>
		private void checkBoxShowWide_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxShowWide.Checked == true)
			{
				dw_list.DataWindowObject = "dw_stockWide";
				dw_print.DataWindowObject = "dw_stockWide_print";
			}
			else
			{
				dw_list.DataWindowObject = "dw_stock";
				dw_print.DataWindowObject = "dw_stock_print";
			}
			loadData();
		}

		/// <summary>
		/// Maps the combo position to a sort column. Index 4 matches no branch, so is_sort keeps
		/// its previous value. compute_1 names a field of the DataWindow object, not a column of
		/// the query.
		/// </summary>
		private void comboBoxSortCondition_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_retrieve ) return;

			if(comboBoxSortCondition.SelectedIndex == 0){
				is_sort = "st_registerdate";
			}else if(comboBoxSortCondition.SelectedIndex == 1){
				is_sort = "st_name";
			}else if(comboBoxSortCondition.SelectedIndex == 2){
				is_sort = "st_codename";
			}else if(comboBoxSortCondition.SelectedIndex == 3){
				is_sort = "wh_name";
			}else if(comboBoxSortCondition.SelectedIndex == 5){
				is_sort = "st_price";
			}else if(comboBoxSortCondition.SelectedIndex == 6){
				is_sort = "st_now_amount";
			}else if(comboBoxSortCondition.SelectedIndex == 7){
				is_sort = "st_safe_amount";
			}else if(comboBoxSortCondition.SelectedIndex == 8){
				is_sort = "st_as_amount";
			}else if(comboBoxSortCondition.SelectedIndex == 9){
				is_sort = "compute_1";
			}else if(comboBoxSortCondition.SelectedIndex == 10){
				is_sort = "st_sell_amount";
			}else if(comboBoxSortCondition.SelectedIndex == 11){
				is_sort = "st_sell_money";
			}
			sortList();
		}

		/// <summary>
		/// Index 0 sorts ascending. Any other index sorts descending.
		/// </summary>
		private void comboBoxSortType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_retrieve ) return;

			if(comboBoxSortType.SelectedIndex == 0){
				is_sortType = "a";
			}else{
				is_sortType = "d";
			}
			sortList();
		}

		/// <summary>
		/// Toggling this radio button switches loadData to the other loader and reloads.
		/// </summary>
		private void radioButtonIndexInput_CheckedChanged(object sender, System.EventArgs e)
		{
			loadData();
		}
	}
}
