/*
 * Builds a read-only stock summary screen over the program's database, with search, sort, Excel
 * export and print. loadData reads the visible stock items matching the name text, the
 * registration date range and an optional category or warehouse filter into dw_list. It then runs
 * per-row aggregate queries against the in, out, returns and register tables to fill sales,
 * returns and current-quantity columns, and finishes with sortList. The sort and filter handlers
 * only change is_sort, is_sortType or the filter lists and then resort or reload. ib_retrieve is
 * raised during programmatic changes so handlers that would otherwise react return at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace millionaireMain
{
	/// <summary>
	/// Form1에 대한 요약 설명입니다.
	/// </summary>
	public class FormStock : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// While true, the sort, item-changed and row-focus handlers return early; Load and
		/// loadData raise it around changes they make themselves.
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
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxSortType;
        private System.Windows.Forms.ComboBox comboBoxSortCondition;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBoxShowWide;
        private Sybase.DataWindow.DataWindowControl dw_list;
        /// <summary>
        /// Created in code rather than in the designer and not placed in any container; dw_excel
        /// only receives copied rows for saving, and dw_print shares dw_list's data for printing.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_excel;
        private Sybase.DataWindow.DataWindowControl dw_print;
        /// <summary>
        /// Last mouse position seen over dw_list, so a MouseMove that reports the same point as
        /// before does not send another key.
        /// </summary>
        private Point ip_nowMousePosition = Control.MousePosition;

		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Column name used as the first word of the DataWindow sort expression; the default
        /// matches sort condition index 0.
        /// </summary>
        string is_sort = "st_registerdate";
        /// <summary>
        /// Sort direction appended after is_sort, "a" or "d"; the default "d" matches sort type
        /// index 1, which Load selects.
        /// </summary>
        string is_sortType = "d";

		public FormStock()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

            // The database file and the DataWindow library are both looked up by path; the library
            // is always read from the startup folder.
            string startupPath = System.Windows.Forms.Application.StartupPath;
            // The database file comes from the startup folder when is_dbFolder holds the
            // default-folder value, and from the configured folder otherwise.
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + startupPath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }
            else
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }
			
			// Overrides the fixed library path set in InitializeComponent, so the list loads from
			// wherever the program runs.
			dw_list.LibraryList = startupPath + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_stock";
            dw_excel = new Sybase.DataWindow.DataWindowControl();
            dw_excel.LibraryList = startupPath + "\\millionaire.pbl";
            dw_excel.DataWindowObject = "dw_stock_excel";
            dw_print = new Sybase.DataWindow.DataWindowControl();
            dw_print.LibraryList = startupPath + "\\millionaire.pbl";
            dw_print.DataWindowObject = "dw_stock_print";
		    // Redraw is turned back on for all three controls; loadData switches dw_list's redraw
		    // off while filling it.
		    dw_list.SetRedrawOn();
            dw_excel.SetRedrawOn();
            dw_print.SetRedrawOn();
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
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
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStock));
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelPrint = new System.Windows.Forms.Label();
            this.labelExcel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxSortType = new System.Windows.Forms.ComboBox();
            this.comboBoxSortCondition = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxShowWide = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labelSearch = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.comboBoxSearchType = new System.Windows.Forms.ComboBox();
            this.comboBoxSearchData = new System.Windows.Forms.ComboBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Controls.Add(this.checkBoxShowWide);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.comboBoxSortType);
            this.panel2.Controls.Add(this.comboBoxSortCondition);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.dateTimePickerTo);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.dateTimePickerFrom);
            this.panel2.Controls.Add(this.comboBoxSearchData);
            this.panel2.Controls.Add(this.textBoxSearch);
            this.panel2.Controls.Add(this.comboBoxSearchType);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Controls.Add(this.labelExcel);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.labelSearch);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(992, 60);
            this.panel2.TabIndex = 135;
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(600, 32);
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
            this.labelExcel.Location = new System.Drawing.Point(600, 10);
            this.labelExcel.Name = "labelExcel";
            this.labelExcel.Size = new System.Drawing.Size(76, 20);
            this.labelExcel.TabIndex = 137;
            this.labelExcel.Text = "엑셀저장";
            this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(372, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 15);
            this.label5.TabIndex = 156;
            this.label5.Text = "설정 :";
            // 
            // comboBoxSortType
            // 
            this.comboBoxSortType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSortType.Items.AddRange(new object[] {
            "오름차순",
            "내림차순"});
            this.comboBoxSortType.Location = new System.Drawing.Point(502, 34);
            this.comboBoxSortType.Name = "comboBoxSortType";
            this.comboBoxSortType.Size = new System.Drawing.Size(73, 20);
            this.comboBoxSortType.TabIndex = 155;
            this.comboBoxSortType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSortType_SelectedIndexChanged);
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
            this.comboBoxSortCondition.Location = new System.Drawing.Point(411, 34);
            this.comboBoxSortCondition.Name = "comboBoxSortCondition";
            this.comboBoxSortCondition.Size = new System.Drawing.Size(91, 20);
            this.comboBoxSortCondition.TabIndex = 154;
            this.comboBoxSortCondition.SelectedIndexChanged += new System.EventHandler(this.comboBoxSortCondition_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(372, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 15);
            this.label1.TabIndex = 153;
            this.label1.Text = "정렬 :";
            // 
            // checkBoxShowWide
            // 
            this.checkBoxShowWide.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxShowWide.Location = new System.Drawing.Point(414, 8);
            this.checkBoxShowWide.Name = "checkBoxShowWide";
            this.checkBoxShowWide.Size = new System.Drawing.Size(111, 22);
            this.checkBoxShowWide.TabIndex = 157;
            this.checkBoxShowWide.Text = "규격/단위 출력";
            this.checkBoxShowWide.UseVisualStyleBackColor = false;
            this.checkBoxShowWide.CheckedChanged += new System.EventHandler(this.checkBoxShowWide_CheckedChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(11, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 15);
            this.label4.TabIndex = 152;
            this.label4.Text = "재고등록일 :";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(10, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 15);
            this.label2.TabIndex = 136;
            this.label2.Text = "품명 :";
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Location = new System.Drawing.Point(52, 33);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(211, 21);
            this.textBoxSearch.TabIndex = 143;
            this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
            this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(212, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 145;
            this.label3.Text = "~";
            // 
            // labelSearch
            // 
            this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
            this.labelSearch.Location = new System.Drawing.Point(268, 33);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size(76, 20);
            this.labelSearch.TabIndex = 133;
            this.labelSearch.Text = "검 색";
            this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dw_list);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 60);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(992, 458);
            this.panel1.TabIndex = 136;
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_stock";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 0);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_list.Size = new System.Drawing.Size(992, 458);
            this.dw_list.TabIndex = 3;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(dw_list_DataWindowKeyDown);
            this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
            // 
            // comboBoxSearchType
            // 
            this.comboBoxSearchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSearchType.Items.AddRange(new object[] {
            "모든 자료 출력",
            "--------------------",
            "특정 분류만 출력",
            "특정 창고/위치만 출력"});
            this.comboBoxSearchType.Location = new System.Drawing.Point(823, 72);
            this.comboBoxSearchType.Name = "comboBoxSearchType";
            this.comboBoxSearchType.Size = new System.Drawing.Size(148, 20);
            this.comboBoxSearchType.TabIndex = 139;
            this.comboBoxSearchType.TabStop = false;
            this.comboBoxSearchType.Visible = false;
            this.comboBoxSearchType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSearchType_SelectedIndexChanged);
            this.comboBoxSearchType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            // 
            // comboBoxSearchData
            // 
            this.comboBoxSearchData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSearchData.Items.AddRange(new object[] {
            "정렬 기준으로 출력",
            "-----------------",
            "특정 분류만 출력",
            "특정 창고/위치만 출력"});
            this.comboBoxSearchData.Location = new System.Drawing.Point(662, 73);
            this.comboBoxSearchData.Name = "comboBoxSearchData";
            this.comboBoxSearchData.Size = new System.Drawing.Size(134, 20);
            this.comboBoxSearchData.TabIndex = 142;
            this.comboBoxSearchData.TabStop = false;
            this.comboBoxSearchData.Visible = false;
            this.comboBoxSearchData.SelectedIndexChanged += new System.EventHandler(this.comboBoxSearchData_SelectedIndexChanged);
            this.comboBoxSearchData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.FileName = "유리트간편 장부_전체재고현황";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(229, 8);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(117, 21);
            this.dateTimePickerTo.TabIndex = 146;
            this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(90, 8);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(120, 21);
            this.dateTimePickerFrom.TabIndex = 144;
            this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
            // 
            // FormStock
            // 
            this.ClientSize = new System.Drawing.Size(992, 518);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormStock";
            this.ShowInTaskbar = false;
            this.Text = "전체 재고 현황";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormCodeManager_Load);
            this.Activated += new System.EventHandler(this.FormStock_Activated);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sets up the initial sort and filter state, and the event chain it triggers performs the
		/// first load.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			// Raised so the two sort handlers ignore these assignments; the matching defaults are
			// already in is_sort and is_sortType.
			ib_retrieve = true;
            comboBoxSortCondition.SelectedIndex = 0;
            comboBoxSortType.SelectedIndex = 1;
            // Lowered before the search type is set, because that handler has to run and select a
            // data item, which calls loadData.
            ib_retrieve = false;
            comboBoxSearchType.SelectedIndex = 0;
            // Widens the lower bound so every registration date is included; if the value changes,
            // ValueChanged reloads the list again.
            dateTimePickerFrom.Value = new DateTime(1900, 1, 1);
		}

        /// <summary>
        /// Rebuilds dw_list from the database, and every filter, date or checkbox change ends up
        /// here. The main query fills the item columns, three row-by-row passes add the aggregate
        /// columns, and sortList then orders and numbers the rows.
        /// </summary>
        private void loadData()
        {
            string sql = "";
            int row = 0;

            // Both dates become eight-digit year-month-day text with zero padding, so month 3
            // gives "03" and day 12 stays "12"; the range test is a string comparison and relies
            // on st_registerdate using the same form.
            string fromDate;
            string toDate;
            fromDate = dateTimePickerFrom.Value.Year.ToString();
            if (dateTimePickerFrom.Value.Month < 10)
            {
                fromDate += "0" + dateTimePickerFrom.Value.Month;
            }
            else
            {
                fromDate += dateTimePickerFrom.Value.Month;
            }
            if (dateTimePickerFrom.Value.Day < 10)
            {
                fromDate += "0" + dateTimePickerFrom.Value.Day;
            }
            else
            {
                fromDate += dateTimePickerFrom.Value.Day;
            }
            toDate = dateTimePickerTo.Value.Year.ToString();
            if (dateTimePickerTo.Value.Month < 10)
            {
                toDate += "0" + dateTimePickerTo.Value.Month;
            }
            else
            {
                toDate += dateTimePickerTo.Value.Month;
            }
            if (dateTimePickerTo.Value.Day < 10)
            {
                toDate += "0" + dateTimePickerTo.Value.Day;
            }
            else
            {
                toDate += dateTimePickerTo.Value.Day;
            }

            // Strips single quotes and writes the result back into the box, so the user sees the
            // text that was actually searched.
            textBoxSearch.Text = textBoxSearch.Text.Replace("'", "");

            // Redraw stays off through the reset, the inserts and the sort, and is switched back
            // on at the end of the method.
            dw_list.SetRedrawOff();
            sql = " select ";
            sql += "		st.st_name, ct.st_codename, wt.wh_name, st.st_price, st.st_registerdate, st.st_safe_amount, st.st_size, st.st_each ";
            sql += "	from ";
            sql += "		stockRegisterTable st, wareHouseTable wt, stockTypeCodeTable ct";
            sql += "	where ";
            sql += "		st.st_name like @searchText ";
            sql += "		and st.st_visible = 'Y' ";
            sql += "		and wt.wh_no = st.wh_no ";
            sql += "		and ct.st_code = st.st_code ";
            // Index 2 filters on category name and index 3 on warehouse name; any other index adds
            // no extra condition.
            if (comboBoxSearchType.SelectedIndex == 2)
            {
                sql += "		and ct.st_codename = @dataValue ";
            }
            else if (comboBoxSearchType.SelectedIndex == 3)
            {
                sql += "		and wt.wh_name = @dataValue ";
            }
            // BETWEEN includes both ends, so items registered on the "to" date are listed.
            sql += "		and st_registerdate between '" + fromDate + "' and '" + toDate + "'";

            // The connection is shared with loadWareHouse and loadStockTypeCode, which close it,
            // so it is reopened here when needed.
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
            // OleDb binds parameters by position, not by name, so the search text has to be added
            // first and @dataValue second, in the order the placeholders appear in the SQL.
            oleDbCommand1.Parameters.Add("@searchText", "%" + textBoxSearch.Text + "%");
            if (comboBoxSearchType.SelectedIndex == 2 || comboBoxSearchType.SelectedIndex == 3)
            {
                oleDbCommand1.Parameters.Add("@dataValue", Convert.ToString(comboBoxSearchData.SelectedItem));
            }


            try
            {
                OleDbDataReader reader = oleDbCommand1.ExecuteReader();

                // Suppresses ItemChanged and RowFocusChanging while rows are inserted and set.
                ib_retrieve = true;
                dw_list.Reset();
                while (reader.Read())
                {
                    // Row 0 appends at the end; DataWindow rows are numbered from 1.
                    row = dw_list.InsertRow(0);
                    dw_list.SetItemString(row, "st_name", reader.GetString(0));
                    dw_list.SetItemString(row, "st_codename", reader.GetString(1));
                    dw_list.SetItemString(row, "wh_name", reader.GetString(2));
                    dw_list.SetItemDouble(row, "st_price", reader.GetInt32(3));
                    dw_list.SetItemString(row, "st_registerdate", reader.GetString(4));
                    dw_list.SetItemDouble(row, "st_safe_amount", reader.GetInt32(5));
                    // Size and unit are copied only when the wide layout is active, because only
                    // that DataWindow object is set up with those columns.
                    if (checkBoxShowWide.Checked)
                    {
                        dw_list.SetItemString(row, "st_size", reader.GetString(6));
                        dw_list.SetItemString(row, "st_each", reader.GetString(7));
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                // Only the main query is inside the try; on an error the message is shown, and the
                // rows already inserted still go through the passes below.
                MessageBox.Show(ex.Message);
            }
            oleDbCommand1.Dispose();

            // For each listed item, sums its sold quantity and sales amount from stockOutTable,
            // matching on the trimmed name.
            for (int i = 1; i < (dw_list.RowCount + 1); i++)
            {
                sql = " select ";
                sql += "		sum(st_sell_amount), sum(st_sell_money) ";
                sql += "	from ";
                sql += "		stockOutTable ";
                sql += "	where ";
                sql += "		st_name = @stName ";
                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());
                System.Data.OleDb.OleDbDataReader reader2;
                reader2 = oleDbCommand1.ExecuteReader();
                while (reader2.Read())
                {
                    // SUM over no matching rows returns a single NULL row, so items with no sales
                    // keep the cells' default values.
                    if (reader2.IsDBNull(0))
                    {
                        break;
                    }
                    dw_list.SetItemDouble(i, "st_sell_amount", reader2.GetDouble(0));
                    dw_list.SetItemDouble(i, "st_sell_money", reader2.GetDouble(1));
                }
                reader2.Close();
                oleDbCommand1.Dispose();
            }

            // Same pattern for returns: sums st_as_amount per item name into st_as_amount and
            // leaves it untouched when there are none.
            for (int i = 1; i < (dw_list.RowCount + 1); i++)
            {
                sql = " select ";
                sql += "		sum(st_as_amount) ";
                sql += "	from ";
                sql += "		stockASTable ";
                sql += "	where ";
                sql += "		st_name = @stName ";
                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());
                System.Data.OleDb.OleDbDataReader reader2;
                reader2 = oleDbCommand1.ExecuteReader();
                while (reader2.Read())
                {
                    if (reader2.IsDBNull(0))
                    {
                        break;
                    }
                    dw_list.SetItemDouble(i, "st_as_amount", reader2.GetDouble(0));
                }
                reader2.Close();
                oleDbCommand1.Dispose();
            }

            // Current quantity is computed as initial register amount plus stock in minus stock
            // out, each summed per item name.
            for (int i = 1; i < (dw_list.RowCount + 1); i++)
            {
                sql = " select ";
                sql += "		sum(st_input_amount) ";
                sql += "	from ";
                sql += "		stockInTable ";
                sql += "	where ";
                sql += "		st_name = @stName ";
                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());
                // With no matching rows ExecuteScalar yields a database null, whose ToString is
                // empty; the empty checks below then leave that term at 0.
                string st_stockInAmount = oleDbCommand1.ExecuteScalar().ToString();
                oleDbCommand1.Dispose();

                //out
                sql = " select ";
                sql += "		sum(st_sell_amount) ";
                sql += "	from ";
                sql += "		stockOutTable ";
                sql += "	where ";
                sql += "		st_name = @stName ";
                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());
                string st_stockOutAmount = oleDbCommand1.ExecuteScalar().ToString();
                oleDbCommand1.Dispose();

                //init
                sql = " select ";
                sql += "		sum(st_init_amount) ";
                sql += "	from ";
                sql += "		stockRegisterTable ";
                sql += "	where ";
                sql += "		st_name = @stName ";
                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());
                string st_initAmount = oleDbCommand1.ExecuteScalar().ToString();
                oleDbCommand1.Dispose();
                double _in = 0;
                double _out = 0;
                double _init = 0;
                if (!st_stockInAmount.Equals(""))
                {
                    _in = System.Convert.ToInt32(st_stockInAmount, 10);
                }
                if (!st_stockOutAmount.Equals(""))
                {
                    _out = System.Convert.ToInt32(st_stockOutAmount, 10);
                }
                if (!st_initAmount.Equals(""))
                {
                    _init = System.Convert.ToInt32(st_initAmount, 10);
                }
                // For example, initial 10, in 5 and out 3 give 10 + 5 - 3 = 12.
                dw_list.SetItemDouble(i, "st_now_amount", _init + _in - _out);
            }

            this.oleDbConnection1.Close();

            // Lowered before sorting, so sortList's renumbering happens with the handlers active
            // again.
            ib_retrieve = false;
            sortList();
            dw_list.SetRedrawOn();
            dw_list.Refresh();
        }

        /// <summary>
        /// Marks an edited row as updated by moving row_status from "N" to "U"; any other status is
        /// left as it is.
        /// </summary>
        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }

            if (dw_list.GetItemString(e.RowNumber, "row_status") == "N")
            {
                dw_list.SetItemString(e.RowNumber, "row_status", "U");
            }
        }

        /// <summary>
        /// Keeps one highlighted row. It deselects the row being left, but only if that row number
        /// is still within 1..RowCount, and selects the row gaining focus.
        /// </summary>
        private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }

            if (dw_list.RowCount > 0)
            {
                if (e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount + 1)
                {
                    dw_list.SelectRow(e.CurrentRowNumber, false);
                }
            }
            if (e.NewRowNumber > 0)
            {
                dw_list.SelectRow(e.NewRowNumber, true);
            }
        }

        private void labelSearch_Click(object sender, System.EventArgs e)
        {
            loadData();
        }

        private void comboBoxSearch_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            sortList();
        }

        private void radioButtonAsc_CheckedChanged(object sender, System.EventArgs e)
        {
            sortList();
        }

        /// <summary>
        /// Refills comboBoxSearchData for the chosen filter. Selecting its first item fires
        /// comboBoxSearchData_SelectedIndexChanged, which calls loadData. Both combos are hidden in
        /// the designer, and here only Load sets the search type.
        /// </summary>
        private void comboBoxSearchType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            comboBoxSearchData.Items.Clear();
            if (comboBoxSearchType.SelectedIndex == 0)
            {
                comboBoxSearchData.Items.Add("모든 자료 출력");
                comboBoxSearchData.SelectedIndex = 0;
            }
            else if (comboBoxSearchType.SelectedIndex == 1)
            {
                // Index 1 is the separator line, so choosing it jumps back to index 0, which
                // raises this event again and runs the index 0 branch.
                comboBoxSearchType.SelectedIndex = 0;
            }
            else if (comboBoxSearchType.SelectedIndex == 2)
            {
                loadStockTypeCode();
                // With an empty list nothing is selected, so no reload happens.
                if (comboBoxSearchData.Items.Count > 0)
                {
                    comboBoxSearchData.SelectedIndex = 0;
                }
            }
            else if (comboBoxSearchType.SelectedIndex == 3)
            {
                loadWareHouse();
                if (comboBoxSearchData.Items.Count > 0)
                {
                    comboBoxSearchData.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Fills comboBoxSearchData with visible warehouse names in wh_no order, then closes the
        /// shared connection.
        /// </summary>
        private void loadWareHouse()
        {
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            try
            {
                string sql = " select ";
                sql += "		wh_no, wh_name ";
                sql += "	from ";
                sql += "		wareHouseTable ";
                sql += "	where ";
                sql += "		wh_visible = 'Y' ";
                sql += " order by ";
                sql += "		wh_no asc";
                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                OleDbDataReader reader = oleDbCommand1.ExecuteReader();

                while (reader.Read())
                {
                    // Names are added only while the warehouse filter is the selected search type.
                    if (comboBoxSearchType.SelectedIndex == 3)
                    {
                        comboBoxSearchData.Items.Add(reader.GetString(1));
                    }
                }
                reader.Close();
                oleDbCommand1.Dispose();
	        }
	        catch(Exception e)
	        {
		        string err = e.Message;
                MessageBox.Show(e.Message);
            }
            oleDbConnection1.Close();
        }

        /// <summary>
        /// Fills comboBoxSearchData with visible category names in st_code order, skipping rows
        /// whose code is blank after trimming.
        /// </summary>
        private void loadStockTypeCode()
        {
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            try
            {
                string sql = " select ";
                sql += "		st_code, st_codeName ";
                sql += "	from ";
                sql += "		stockTypeCodeTable ";
                sql += " where ";
                sql += "		st_visible = 'Y' ";
                sql += " order by ";
                sql += "		st_code asc";
                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
                OleDbDataReader reader = oleDbCommand1.ExecuteReader();

                while (reader.Read())
                {
                    if (reader.GetString(0).Trim() == "")
                    {
                        continue;
                    }
                    if (comboBoxSearchType.SelectedIndex == 2)
                    {
                        comboBoxSearchData.Items.Add(reader.GetString(1));
                    }
                }
                reader.Close();
                oleDbCommand1.Dispose();
            }
            catch (Exception e)
            {
                string err = e.Message;
                MessageBox.Show(e.Message);
            }
            oleDbConnection1.Close();
        }

        /// <summary>
        /// Reloads from the database every time the form is activated, so the list reflects changes
        /// made in other windows, then gives focus to the list.
        /// </summary>
        private void FormStock_Activated(object sender, System.EventArgs e)
        {
            loadData();
            dw_list.Focus();
        }

        private void comboBoxSearchData_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            loadData();
        }

        /// <summary>
        /// Copies the displayed rows, in their current sorted order, into dw_excel as text, adds a
        /// header row, and saves the result as an Excel 97 file.
        /// </summary>
        private void labelExcel_Click(object sender, System.EventArgs e)
        {
            string excelFileName = "";
            // Cancelling the dialog leaves dw_excel untouched.
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            excelFileName = saveFileDialog1.FileName;
            dw_excel.Reset();
            double amount = 0;
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                dw_excel.InsertRow(i);
                dw_excel.SetItemString(i, "st_row", dw_list.GetItemDouble(i, "st_row").ToString());
                dw_excel.SetItemString(i, "st_registerdate", dw_list.GetItemString(i, "st_registerdate"));
                dw_excel.SetItemString(i, "st_name", dw_list.GetItemString(i, "st_name"));
                dw_excel.SetItemString(i, "st_codename", dw_list.GetItemString(i, "st_codename"));
                dw_excel.SetItemString(i, "wh_name", dw_list.GetItemString(i, "wh_name"));
                dw_excel.SetItemString(i, "st_price", dw_list.GetItemDouble(i, "st_price").ToString());
                dw_excel.SetItemString(i, "st_now_amount", dw_list.GetItemDouble(i, "st_now_amount").ToString());
                dw_excel.SetItemString(i, "st_safe_amount", dw_list.GetItemDouble(i, "st_safe_amount").ToString());
                // Stock value is current quantity times purchase price, for example 12 × 1500 =
                // 18000.
                amount = dw_list.GetItemDouble(i, "st_now_amount") * dw_list.GetItemDouble(i, "st_price");
                dw_excel.SetItemString(i, "st_calcul_data", amount.ToString());
                dw_excel.SetItemString(i, "st_sell_amount", dw_list.GetItemDouble(i, "st_sell_amount").ToString());
                dw_excel.SetItemString(i, "st_sell_money", dw_list.GetItemDouble(i, "st_sell_money").ToString());
                dw_excel.SetItemString(i, "st_as_amount", dw_list.GetItemDouble(i, "st_as_amount").ToString());
            }
            // Inserting before row 1 pushes the data rows down one place, so the captions become
            // the first line of the file.
            dw_excel.InsertRow(1);
            dw_excel.SetItemString(1, "st_row", "번호");
            dw_excel.SetItemString(1, "st_registerdate", "등록일자");
            dw_excel.SetItemString(1, "st_name", "품명");
            dw_excel.SetItemString(1, "st_codename", "분류");
            dw_excel.SetItemString(1, "wh_name", "창고/위치");
            dw_excel.SetItemString(1, "st_price", "매입단가");
            dw_excel.SetItemString(1, "st_now_amount", "현재수량");
            dw_excel.SetItemString(1, "st_safe_amount", "적정수량");
            dw_excel.SetItemString(1, "st_calcul_data", "재고금액");
            dw_excel.SetItemString(1, "st_sell_amount", "매출수량");
            dw_excel.SetItemString(1, "st_sell_money", "매출금액");
            dw_excel.SetItemString(1, "st_as_amount", "반품수량");
            try
            {
                // Any failure during the save is reported as the file being open in another
                // program.
                dw_excel.SaveAs(excelFileName, Sybase.DataWindow.FileSaveAsType.Excel97, false, Sybase.DataWindow.FileSaveAsEncoding.ANSI);
            }
            catch (Exception)
            {
                MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편 장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Prints what dw_list currently shows, using dw_print's layout. Zoom, print date and
        /// company name are set through Modify expressions before the print dialog opens.
        /// </summary>
        private void labelPrint_Click(object sender, System.EventArgs e)
        {
            // dw_print shows dw_list's rows directly, so the print follows the current filter and
            // sort without copying.
            dw_list.ShareData(dw_print);
            double screenWidths = 640;
            double realWidth = 974;
            double initZoom = 100;
            double zoom = screenWidths / realWidth;
            // The wide layout has the extra size and unit columns and is printed at 80 percent;
            // the normal layout prints at 90.
            if (checkBoxShowWide.Checked)
            {
                dw_print.Modify("datawindow.zoom = '80'");
            }
            else
            {
                dw_print.Modify("datawindow.zoom = '90'");
            }
            string date = DateTime.Now.Year.ToString() + " 년 " + DateTime.Now.Month.ToString() + " 월 " + DateTime.Now.Day.ToString() + " 일";
            dw_print.Modify("t_date.text = '출력일 : " + date + "'");
            // The company name is placed inside single quotes in the Modify expression.
            dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
            try
            {
                dw_print.PrintDialog(true);
            }
            catch (Exception)
            {
                MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// F7 exports, F8 prints, and Enter runs the search.
        /// </summary>
        private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F7)
            {
                labelExcel_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F8)
            {
                labelPrint_Click(sender, null);
            }
            if (e.KeyCode == Keys.Enter)
            {
                labelSearch_Click(sender, e);
            }
        }

        private void dw_list_DoubleClick(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Applies the current sort expression, for example "st_name a" for ascending by name, then
        /// numbers st_row 1..RowCount in the new order.
        /// </summary>
        private void sortList()
        {
            if (dw_list.RowCount > 0)
            {
                dw_list.SetSort(is_sort + " " + is_sortType);
                dw_list.Sort();
            }
            // Runs even when no sort was applied, so row numbers always follow the displayed
            // order.
            for (int i = 1; i < (dw_list.RowCount + 1); i++)
            {
                dw_list.SetItemDouble(i, "st_row", i);
            }
        }

        /// <summary>
        /// Also attached to the KeyDown events of both hidden combos, so F7 and F8 work from there
        /// too.
        /// </summary>
        private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F7)
            {
                labelExcel_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F8)
            {
                labelPrint_Click(sender, null);
            }
        }

        private void textBoxSearch_TextChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Each change of either date re-queries at once; setting the lower bound in Load triggers
        /// this as well.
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
        /// Each index but 4 (구입처, which the list has no column for) maps to a column name used in
        /// the DataWindow sort expression. compute_1 is named as it stands in the DataWindow object.
        /// </summary>
        private void comboBoxSortCondition_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }
            if (comboBoxSortCondition.SelectedIndex == 0)
            {
                is_sort = "st_registerdate";
            }
            else if (comboBoxSortCondition.SelectedIndex == 1)
            {
                is_sort = "st_name";
            }
            else if (comboBoxSortCondition.SelectedIndex == 2)
            {
                is_sort = "st_codename";
            }
            else if (comboBoxSortCondition.SelectedIndex == 3)
            {
                is_sort = "wh_name";
            }
            else if (comboBoxSortCondition.SelectedIndex == 5)
            {
                is_sort = "st_price";
            }
            else if (comboBoxSortCondition.SelectedIndex == 6)
            {
                is_sort = "st_now_amount";
            }
            else if (comboBoxSortCondition.SelectedIndex == 7)
            {
                is_sort = "st_safe_amount";
            }
            else if (comboBoxSortCondition.SelectedIndex == 8)
            {
                is_sort = "st_as_amount";
            }
            else if (comboBoxSortCondition.SelectedIndex == 9)
            {
                is_sort = "compute_1";
            }
            else if (comboBoxSortCondition.SelectedIndex == 10)
            {
                is_sort = "st_sell_amount";
            }
            else if (comboBoxSortCondition.SelectedIndex == 11)
            {
                is_sort = "st_sell_money";
            }
            sortList();
        }

        /// <summary>
        /// Index 0 means ascending; any other index, including the default 1, means descending.
        /// </summary>
        private void comboBoxSortType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }
            if (comboBoxSortType.SelectedIndex == 0)
            {
                is_sortType = "a";
            }
            else
            {
                is_sortType = "d";
            }
            sortList();
        }

        /// <summary>
        /// Swapping the DataWindow object drops the loaded rows, so the list is reloaded
        /// afterwards. dw_print switches along with dw_list, while dw_excel keeps its single
        /// layout.
        /// </summary>
        private void checkBoxShowWide_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxShowWide.Checked)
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
        /// Records the press position when the ib_checkDwByMouse setting is on, so a click with no
        /// movement does not count as a move.
        /// </summary>
        private void dw_list_MouseDown(object sender, MouseEventArgs e)
        {
            if (!millionaireMain.ib_checkDwByMouse)
            {
                return;
            }
            ip_nowMousePosition = e.Location;
        }

        private void dw_list_MouseMove(object sender, MouseEventArgs e)
        {
            if (!millionaireMain.ib_checkDwByMouse)
            {
                return;
            }

            // Repeated events at the same point are ignored, so only real movement sends a key.
            if (ip_nowMousePosition == e.Location)
            {
                return;
            }
            ip_nowMousePosition = e.Location;
            // Sends an F9 keystroke to the control that has focus on each real mouse movement over
            // the list.
            System.Windows.Forms.SendKeys.Send("{F9}");
        }
    }
}
