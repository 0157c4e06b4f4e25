/*
 * Shows stock items of one chosen category within a registration-date range, adds sales, return
 * and current-quantity figures from other tables, then sorts and numbers the rows for display,
 * Excel export or printing. The hidden type combo fills the data combo with category or warehouse
 * names. Picking a name, changing either date, toggling the wide layout, clicking search or
 * activating the form all run loadData. loadData rebuilds dw_list and ends in sortList. One
 * connection and one command field are shared by every query method, and each method opens and
 * closes the connection itself. The ib_retrieve flag silences the grid and sort handlers while
 * rows are being filled, and is_sort with is_sortType carry the current ordering between loads.
 */
namespace millionaireMain
{
	// using declarations.
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Sybase.DataWindow;
	using Sybase.DataWindow.Util;
	using System.Data.OleDb;

	/// <summary>
	/// Form whose grid dw_list is filled by hand from OleDb readers rather than by the DataWindow's
	/// own retrieval.
	/// </summary>
	public class FormStockByType : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// True only while loadData is writing rows, so ItemChanged, RowFocusChanging and the sort
        /// combos do nothing during the fill.
        /// </summary>
        private bool ib_retrieve = false;
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.Label labelSearch;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelExcel;
        /// <summary>
        /// Replaced in the constructor by a control that is not placed on the form; it only serves
        /// as the row buffer that labelExcel_Click saves.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_excel;
        /// <summary>
        /// Also created in the constructor and kept off the form; labelPrint_Click shares dw_list's
        /// rows into it before printing.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_print;
        private System.Windows.Forms.Label labelPrint;
        private System.Windows.Forms.ComboBox comboBoxSearchType;
        private System.Windows.Forms.ComboBox comboBoxSearchData;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxSortType;
        private System.Windows.Forms.ComboBox comboBoxSortCondition;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBoxShowWide;

		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Column name passed to SetSort; it starts on the registration date and is changed by the
        /// sort combo or a header double-click.
        /// </summary>
        private string is_sort = "st_registerdate";
        /// <summary>
        /// Sort direction suffix, "a" or "d", appended after is_sort in sortList.
        /// </summary>
        private string is_sortType = "d";

		/// <summary>
		/// InitializeComponent must run first, because the connection and dw_list it creates are
		/// configured here.
		/// </summary>
		public FormStockByType()
		{
			InitializeComponent();

            // When the global folder setting equals the default-folder text, the database file is
            // taken from the program's startup folder; otherwise it is taken from the configured
            // folder.
            string is_current = System.Windows.Forms.Application.StartupPath;
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + is_current + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            else
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }

            // Points every DataWindow at the library beside the executable, replacing the absolute
            // library path set in InitializeComponent.
            this.dw_list.LibraryList = is_current + "\\millionaire.pbl";
            dw_list.DataWindowObject = "dw_stock";
            dw_excel = new DataWindowControl();
            dw_excel.LibraryList = is_current + "\\millionaire.pbl";
            dw_excel.DataWindowObject = "dw_stock_excel";
            dw_print = new DataWindowControl();
            dw_print.LibraryList = is_current + "\\millionaire.pbl";
            dw_print.DataWindowObject = "dw_stock_print";
                        
            // Redraw is switched on for all three controls; loadData later turns it off on dw_list
            // for the duration of a fill.
            dw_list.SetRedrawOn();
            dw_excel.SetRedrawOn();
            dw_print.SetRedrawOn();
		}
        
		/// <summary>
		/// Standard WinForms disposal of the designer component container; the OleDb objects are
		/// not disposed here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out the controls and wires their events. comboBoxSearchType is hidden,
		/// yet its selection decides what comboBoxSearchData lists. Both combos and dw_list route
		/// F7/F8 to the same key handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockByType));
			panel2 = new System.Windows.Forms.Panel();
			checkBoxShowWide = new System.Windows.Forms.CheckBox();
			label6 = new System.Windows.Forms.Label();
			comboBoxSortCondition = new System.Windows.Forms.ComboBox();
			textBoxSearch = new System.Windows.Forms.TextBox();
			comboBoxSearchData = new System.Windows.Forms.ComboBox();
			dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			comboBoxSortType = new System.Windows.Forms.ComboBox();
			label5 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			label3 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			comboBoxSearchType = new System.Windows.Forms.ComboBox();
			labelPrint = new System.Windows.Forms.Label();
			labelExcel = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			labelSearch = new System.Windows.Forms.Label();
			dw_list = new Sybase.DataWindow.DataWindowControl();
			panel1 = new System.Windows.Forms.Panel();
			oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			panel2.SuspendLayout();
			panel1.SuspendLayout();
			SuspendLayout();
			// 
			// panel2
			// 
			panel2.BackColor = System.Drawing.Color.DarkGray;
			panel2.BackgroundImage = (System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage"));
			panel2.Controls.Add(checkBoxShowWide);
			panel2.Controls.Add(label6);
			panel2.Controls.Add(comboBoxSortCondition);
			panel2.Controls.Add(textBoxSearch);
			panel2.Controls.Add(comboBoxSearchData);
			panel2.Controls.Add(dateTimePickerFrom);
			panel2.Controls.Add(comboBoxSortType);
			panel2.Controls.Add(label5);
			panel2.Controls.Add(label4);
			panel2.Controls.Add(dateTimePickerTo);
			panel2.Controls.Add(label3);
			panel2.Controls.Add(label1);
			panel2.Controls.Add(comboBoxSearchType);
			panel2.Controls.Add(labelPrint);
			panel2.Controls.Add(labelExcel);
			panel2.Controls.Add(label2);
			panel2.Controls.Add(labelSearch);
			panel2.Dock = System.Windows.Forms.DockStyle.Top;
			panel2.Location = new System.Drawing.Point(0, 0);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(1008, 69);
			panel2.TabIndex = 135;
			// 
			// checkBoxShowWide
			// 
			checkBoxShowWide.BackColor = System.Drawing.Color.Transparent;
			checkBoxShowWide.Location = new System.Drawing.Point(369, 9);
			checkBoxShowWide.Name = "checkBoxShowWide";
			checkBoxShowWide.Size = new System.Drawing.Size(126, 21);
			checkBoxShowWide.TabIndex = 160;
			checkBoxShowWide.Text = "규격/단위 출력";
			checkBoxShowWide.UseVisualStyleBackColor = false;
			checkBoxShowWide.CheckedChanged += new System.EventHandler(checkBoxShowWide_CheckedChanged);
			// 
			// label6
			// 
			label6.BackColor = System.Drawing.Color.Transparent;
			label6.ForeColor = System.Drawing.Color.Black;
			label6.Location = new System.Drawing.Point(338, 12);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(39, 15);
			label6.TabIndex = 159;
			label6.Text = "설정";
			// 
			// comboBoxSortCondition
			// 
			comboBoxSortCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxSortCondition.Items.AddRange(new object[] {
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
			comboBoxSortCondition.Location = new System.Drawing.Point(368, 32);
			comboBoxSortCondition.Name = "comboBoxSortCondition";
			comboBoxSortCondition.Size = new System.Drawing.Size(91, 20);
			comboBoxSortCondition.TabIndex = 157;
			comboBoxSortCondition.SelectedIndexChanged += new System.EventHandler(comboBoxSortCondition_SelectedIndexChanged);
			// 
			// textBoxSearch
			// 
			textBoxSearch.Location = new System.Drawing.Point(177, 31);
			textBoxSearch.Name = "textBoxSearch";
			textBoxSearch.Size = new System.Drawing.Size(59, 21);
			textBoxSearch.TabIndex = 143;
			textBoxSearch.TextChanged += new System.EventHandler(textBoxSearch_TextChanged);
			textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(textBoxSearch_KeyDown);
			// 
			// comboBoxSearchData
			// 
			comboBoxSearchData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxSearchData.Items.AddRange(new object[] {
            "정렬 기준으로 출력",
            "-----------------",
            "특정 분류만 출력",
            "특정 창고/위치만 출력"});
			comboBoxSearchData.Location = new System.Drawing.Point(43, 32);
			comboBoxSearchData.Name = "comboBoxSearchData";
			comboBoxSearchData.Size = new System.Drawing.Size(88, 20);
			comboBoxSearchData.TabIndex = 142;
			comboBoxSearchData.SelectedIndexChanged += new System.EventHandler(comboBoxSearchData_SelectedIndexChanged);
			comboBoxSearchData.KeyDown += new System.Windows.Forms.KeyEventHandler(dw_list_DataWindowKeyDown);
			// 
			// dateTimePickerFrom
			// 
			dateTimePickerFrom.Location = new System.Drawing.Point(56, 8);
			dateTimePickerFrom.Name = "dateTimePickerFrom";
			dateTimePickerFrom.Size = new System.Drawing.Size(120, 21);
			dateTimePickerFrom.TabIndex = 147;
			dateTimePickerFrom.ValueChanged += new System.EventHandler(dateTimePickerFrom_ValueChanged);
			// 
			// comboBoxSortType
			// 
			comboBoxSortType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxSortType.Items.AddRange(new object[] {
            "오름차순",
            "내림차순"});
			comboBoxSortType.Location = new System.Drawing.Point(459, 32);
			comboBoxSortType.Name = "comboBoxSortType";
			comboBoxSortType.Size = new System.Drawing.Size(73, 20);
			comboBoxSortType.TabIndex = 158;
			comboBoxSortType.SelectedIndexChanged += new System.EventHandler(comboBoxSortType_SelectedIndexChanged);
			// 
			// label5
			// 
			label5.BackColor = System.Drawing.Color.Transparent;
			label5.ForeColor = System.Drawing.Color.Black;
			label5.Location = new System.Drawing.Point(337, 36);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(39, 15);
			label5.TabIndex = 156;
			label5.Text = "정렬 :";
			// 
			// label4
			// 
			label4.BackColor = System.Drawing.Color.Transparent;
			label4.ForeColor = System.Drawing.Color.Black;
			label4.Location = new System.Drawing.Point(11, 13);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(75, 15);
			label4.TabIndex = 150;
			label4.Text = "등록일";
			// 
			// dateTimePickerTo
			// 
			dateTimePickerTo.Location = new System.Drawing.Point(199, 8);
			dateTimePickerTo.Name = "dateTimePickerTo";
			dateTimePickerTo.Size = new System.Drawing.Size(117, 21);
			dateTimePickerTo.TabIndex = 149;
			dateTimePickerTo.ValueChanged += new System.EventHandler(dateTimePickerTo_ValueChanged);
			// 
			// label3
			// 
			label3.BackColor = System.Drawing.Color.Transparent;
			label3.ForeColor = System.Drawing.Color.Black;
			label3.Location = new System.Drawing.Point(181, 13);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(13, 13);
			label3.TabIndex = 148;
			label3.Text = "~";
			// 
			// label1
			// 
			label1.BackColor = System.Drawing.Color.Transparent;
			label1.ForeColor = System.Drawing.Color.Black;
			label1.Location = new System.Drawing.Point(11, 35);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(45, 15);
			label1.TabIndex = 144;
			label1.Text = "분류 :";
			// 
			// comboBoxSearchType
			// 
			comboBoxSearchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxSearchType.Items.AddRange(new object[] {
            "모든 자료 출력",
            "--------------------",
            "특정 분류만 출력",
            "특정 창고/위치만 출력"});
			comboBoxSearchType.Location = new System.Drawing.Point(972, 19);
			comboBoxSearchType.Name = "comboBoxSearchType";
			comboBoxSearchType.Size = new System.Drawing.Size(148, 20);
			comboBoxSearchType.TabIndex = 139;
			comboBoxSearchType.TabStop = false;
			comboBoxSearchType.Visible = false;
			comboBoxSearchType.SelectedIndexChanged += new System.EventHandler(comboBoxSearchType_SelectedIndexChanged);
			comboBoxSearchType.KeyDown += new System.Windows.Forms.KeyEventHandler(dw_list_DataWindowKeyDown);
			// 
			// labelPrint
			// 
			labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			labelPrint.Image = (System.Drawing.Image)(resources.GetObject("labelPrint.Image"));
			labelPrint.Location = new System.Drawing.Point(557, 30);
			labelPrint.Name = "labelPrint";
			labelPrint.Size = new System.Drawing.Size(76, 20);
			labelPrint.TabIndex = 138;
			labelPrint.Text = "프린트";
			labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			labelPrint.Click += new System.EventHandler(labelPrint_Click);
			// 
			// labelExcel
			// 
			labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			labelExcel.Image = (System.Drawing.Image)(resources.GetObject("labelExcel.Image"));
			labelExcel.Location = new System.Drawing.Point(557, 7);
			labelExcel.Name = "labelExcel";
			labelExcel.Size = new System.Drawing.Size(76, 20);
			labelExcel.TabIndex = 137;
			labelExcel.Text = "엑셀저장";
			labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			labelExcel.Click += new System.EventHandler(labelExcel_Click);
			// 
			// label2
			// 
			label2.BackColor = System.Drawing.Color.Transparent;
			label2.ForeColor = System.Drawing.Color.Black;
			label2.Location = new System.Drawing.Point(146, 36);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(42, 15);
			label2.TabIndex = 136;
			label2.Text = "품명 :";
			// 
			// labelSearch
			// 
			labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			labelSearch.Image = (System.Drawing.Image)(resources.GetObject("labelSearch.Image"));
			labelSearch.Location = new System.Drawing.Point(238, 31);
			labelSearch.Name = "labelSearch";
			labelSearch.Size = new System.Drawing.Size(76, 20);
			labelSearch.TabIndex = 133;
			labelSearch.Text = "검 색";
			labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			labelSearch.Click += new System.EventHandler(labelSearch_Click);
			// 
			// dw_list
			// 
			dw_list.DataWindowObject = "dw_stock";
			dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			dw_list.Location = new System.Drawing.Point(0, 0);
			dw_list.Name = "dw_list";
			dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			dw_list.Size = new System.Drawing.Size(1008, 449);
			dw_list.TabIndex = 3;
			dw_list.Text = "dataWindowControl1";
			dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(dw_list_ItemChanged);
			dw_list.DoubleClick += new System.EventHandler(dw_list_DoubleClick);
			dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(dw_list_DataWindowKeyDown);
			dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(dw_list_RowFocusChanging);
			// 
			// panel1
			// 
			panel1.Controls.Add(dw_list);
			panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			panel1.Location = new System.Drawing.Point(0, 69);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(1008, 449);
			panel1.TabIndex = 136;
			// 
			// saveFileDialog1
			// 
			saveFileDialog1.DefaultExt = "xls";
			saveFileDialog1.FileName = "유리트간편장부_분류별재고현황";
			saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormStockByType
			// 
			ClientSize = new System.Drawing.Size(1008, 518);
			Controls.Add(panel1);
			Controls.Add(panel2);
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			Name = "FormStockByType";
			ShowInTaskbar = false;
			Text = "분류별 재고 현황";
			WindowState = System.Windows.Forms.FormWindowState.Maximized;
			Load += new System.EventHandler(FormCodeManager_Load);
			Activated += new System.EventHandler(FormStockByType_Activated);
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			panel1.ResumeLayout(false);
			ResumeLayout(false);
		}

        /// <summary>
        /// Setting index 2 fires comboBoxSearchType_SelectedIndexChanged, which loads the category
        /// names. Selecting the first name then triggers loadData. Moving the start date back fires
        /// ValueChanged and loads again with the widest range. The end date keeps the picker's
        /// default value.
        /// </summary>
        private void FormCodeManager_Load(object sender, System.EventArgs e)
        {
            this.comboBoxSearchType.SelectedIndex = 2;
            this.dateTimePickerFrom.Value = new System.DateTime(1900, 01, 01);
        }

        /// <summary>
        /// Rebuilds dw_list in four passes over one open connection. The first pass fills the stock
        /// rows. The next three passes add sales totals, return totals and the computed current
        /// quantity to each row. The result is then sorted and numbered.
        /// </summary>
        private void loadData()
        {
            string sql = "";
            int ll_row = 0;
            string findString;
            string findString2;

            // Builds an eight-digit year-month-day string with zero padding, so month 3 and day 5
            // become "03" and "05". Fixed width makes the BETWEEN string comparison follow date
            // order.
            findString = dateTimePickerFrom.Value.Year.ToString();

            if (dateTimePickerFrom.Value.Month < 10)
            {
                findString += "0" + dateTimePickerFrom.Value.Month.ToString();
            }
            else
            {
                findString += dateTimePickerFrom.Value.Month.ToString();
            }


            if (dateTimePickerFrom.Value.Day < 10)
            {
                findString += "0" + dateTimePickerFrom.Value.Day.ToString();
            }
            else
            {
                findString += dateTimePickerFrom.Value.Day.ToString();
            }

            findString2 = dateTimePickerTo.Value.Year.ToString();
            if (dateTimePickerTo.Value.Month < 10)
            {
                findString2 += "0" + dateTimePickerTo.Value.Month.ToString();
            }
            else
            {
                findString2 += dateTimePickerTo.Value.Month.ToString();
            }
            if (dateTimePickerTo.Value.Day < 10)
            {
                findString2 += "0" + dateTimePickerTo.Value.Day.ToString();
            }
            else
            {
                findString2 += dateTimePickerTo.Value.Day.ToString();
            }

            // Apostrophes are removed from the text box itself, so the user sees them disappear.
            this.textBoxSearch.Text = this.textBoxSearch.Text.Replace("'", "");

            // Redraw stays off until after sorting, so the grid is not repainted for every
            // inserted or updated cell.
            dw_list.SetRedrawOff();

            // Joins stock, warehouse and category by their keys and keeps visible items whose name
            // contains the search text and whose category name equals the selected entry. OleDb
            // binds parameters by position, so the two Parameters.Add calls must stay in the same
            // order as @searchText and @dataValue appear.
            sql = " select ";
            sql += "\t\tst.st_name, ct.st_codename, wt.wh_name, st.st_price, st.st_registerdate, st.st_now_amount, st.st_safe_amount, st.st_size, st.st_each ";
            sql += "\tfrom ";
            sql += "\t\tstockRegisterTable st, wareHouseTable wt, stockTypeCodeTable ct";
            sql += "\twhere ";
            sql += "\t\tst.st_name like @searchText";
            sql += "\t\tand st.st_visible = 'Y' ";
            sql += "\t\tand wt.wh_no = st.wh_no ";
            sql += "\t\tand ct.st_code = st.st_code ";
            sql += "\t\tand ct.st_codename = @dataValue ";
            sql += "\t\tand st.st_registerdate between '" + findString + "' and '" + findString2 + "'";

            // The connection may already be open, so it is opened only when closed; it is closed
            // again near the end of this method.
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            this.oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
            // Wrapping the text in % makes LIKE match it anywhere in the name; an empty box gives
            // "%%", which matches every name.
            this.oleDbCommand1.Parameters.Add("@searchText", "%" + this.textBoxSearch.Text + "%");
            // Convert.ToString turns a missing selection into an empty string, which is then
            // compared as the category name.
            this.oleDbCommand1.Parameters.Add("@dataValue", Convert.ToString(this.comboBoxSearchData.SelectedItem));
            System.Data.OleDb.OleDbDataReader oleDbDataReader1 = null;
            try
            {
                oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
                // Set before Reset and the inserts so the grid's change and focus handlers return
                // early.
                ib_retrieve = true;
                dw_list.Reset();
                while (oleDbDataReader1.Read())
                {
                    // InsertRow(0) appends after the last row and returns the new row number used
                    // by the setters below.
                    ll_row = dw_list.InsertRow(0);
                    dw_list.SetItemString(ll_row, "st_name", oleDbDataReader1.GetString(0));
                    dw_list.SetItemString(ll_row, "st_codename", oleDbDataReader1.GetString(1));
                    dw_list.SetItemString(ll_row, "wh_name", oleDbDataReader1.GetString(2));
                    // The current quantity (column 5) is not copied here; the third pass below
                    // computes it from other tables.
                    dw_list.SetItemDouble(ll_row, "st_price", oleDbDataReader1.GetInt32(3));
                    dw_list.SetItemString(ll_row, "st_registerdate", oleDbDataReader1.GetString(4));
                    
                    dw_list.SetItemDouble(ll_row, "st_safe_amount", oleDbDataReader1.GetInt32(6));
                    // Size and unit are written only when the wide layout is on, which is when the
                    // wide DataWindow object is loaded.
                    if (checkBoxShowWide.Checked)
                    {
                        dw_list.SetItemString(ll_row, "st_size", oleDbDataReader1.GetString(7));
                        dw_list.SetItemString(ll_row, "st_each", oleDbDataReader1.GetString(8));
                    }

                }
                oleDbDataReader1.Close();
            }
            catch (Exception e)
            {
                if (oleDbDataReader1 != null && !oleDbDataReader1.IsClosed)
                {
                    oleDbDataReader1.Close();
                }
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            this.oleDbCommand1.Dispose();

            // Rows are numbered from 1 through RowCount. For each item name, SUM over the sales
            // table returns one row. If the item has no sales the sum is NULL, the loop breaks,
            // and both sales columns keep their unset values.
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {

                sql = " select ";
                sql += "\t\tsum(st_sell_amount), sum(st_sell_money) ";
                sql += "\tfrom ";
                sql += "\t\tstockOutTable ";
                sql += "\twhere ";
                sql += "\t\tst_name = @stName ";

                this.oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                this.oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());
                System.Data.OleDb.OleDbDataReader oleDbDataReader2 = this.oleDbCommand1.ExecuteReader();


                while (oleDbDataReader2.Read())
                {
                    if (oleDbDataReader2.IsDBNull(0))
                    {
                        break;
                    }
                    dw_list.SetItemDouble(i, "st_sell_amount", oleDbDataReader2.GetDouble(0));

                    dw_list.SetItemDouble(i, "st_sell_money", oleDbDataReader2.GetDouble(1));


                }
                oleDbDataReader2.Close();
                this.oleDbCommand1.Dispose();
            }
            
            // Same pattern for returns: a NULL sum leaves st_as_amount unset for that row.
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {

                sql = " select ";
                sql += "\t\tsum(st_as_amount) ";
                sql += "\tfrom ";
                sql += "\t\tstockASTable ";
                sql += "\twhere ";
                sql += "\t\tst_name = @stName ";

                this.oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                this.oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());
                System.Data.OleDb.OleDbDataReader oleDbDataReader3 = this.oleDbCommand1.ExecuteReader();


                while (oleDbDataReader3.Read())
                {
                    if (oleDbDataReader3.IsDBNull(0))
                    {
                        break;
                    }
                    dw_list.SetItemDouble(i, "st_as_amount", oleDbDataReader3.GetDouble(0));
                    
                }
                oleDbDataReader3.Close();
                this.oleDbCommand1.Dispose();
            }

            // Current quantity is the initial amount plus received minus sold, each summed by item
            // name. For example, initial 10, received 25 and sold 7 give 28.
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                //현재수량 구하기
                string rt;
                string rt2;
                string rt3;
                double calNowAmount = 0;
                double calSellAmount = 0;
                double calInitAmount = 0;

                //재고에서 plus
                sql = " select ";
                sql += "\t\tsum(st_input_amount) ";
                sql += "\tfrom ";
                sql += "\t\tstockInTable ";
                sql += "\twhere ";
                sql += "\t\tst_name = @stName ";

                this.oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                this.oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());
                // ExecuteScalar yields DBNull when nothing matches, and its ToString is empty. The
                // empty-string checks below then leave that part at 0.
                rt = this.oleDbCommand1.ExecuteScalar().ToString();
                this.oleDbCommand1.Dispose();

                //재고에서 minus
                sql = " select ";
                sql += "\t\tsum(st_sell_amount) ";
                sql += "\tfrom ";
                sql += "\t\tstockOutTable ";
                sql += "\twhere ";
                sql += "\t\tst_name = @stName ";

                this.oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                this.oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());
                rt2 = this.oleDbCommand1.ExecuteScalar().ToString();
                this.oleDbCommand1.Dispose();

                sql = " select ";
                sql += "\t\tsum(st_init_amount) ";
                sql += "\tfrom ";
                sql += "\t\tstockRegisterTable ";
                sql += "\twhere ";
                sql += "\t\tst_name = @stName ";

                this.oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                this.oleDbCommand1.Parameters.Add("@stName", dw_list.GetItemString(i, "st_name").Trim());
                rt3 = this.oleDbCommand1.ExecuteScalar().ToString();
                this.oleDbCommand1.Dispose();


                if (!rt.Equals(""))
                {
                    calNowAmount = Convert.ToInt32(rt, 10);
                }
                if (!rt2.Equals(""))
                {
                    calSellAmount = Convert.ToInt32(rt2, 10);
                }
                if (!rt3.Equals(""))
                {
                    calInitAmount = Convert.ToInt32(rt3, 10);
                }
                // Each empty part counts as zero, so an item with only an initial amount of 10
                // shows 10.
                dw_list.SetItemDouble(i, "st_now_amount", calInitAmount + calNowAmount - calSellAmount);
            }


            // Closing here and clearing ib_retrieve before sortList lets later user edits and sort
            // changes take effect again.
            this.oleDbConnection1.Close();
            ib_retrieve = false;

           

            // Sorting also renumbers st_row, so numbers follow the final order; redraw is restored
            // only afterwards.
            sortList();
            dw_list.SetRedrawOn();
            this.dw_list.Refresh();
        }

        /// <summary>
        /// Marks a row edited by the user from status N to U; rows already in other states are left
        /// as they are.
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
        /// Keeps exactly one highlighted row as focus moves. The range check stops a stale current
        /// row number, for example one from before a Reset, from being deselected.
        /// </summary>
        private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }
            if (dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount + 1)
            {
                dw_list.SelectRow(e.CurrentRowNumber, false);
            }
            if (e.NewRowNumber > 0)
            {
                dw_list.SelectRow(e.NewRowNumber, true);
            }
        }

        /// <summary>
        /// The search label and the Enter key both run a full reload with the current filters.
        /// </summary>
        private void labelSearch_Click(object sender, System.EventArgs e)
        {
            this.loadData();
        }

        private void comboBoxSearch_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.sortList();
        }

        private void radioButtonAsc_CheckedChanged(object sender, System.EventArgs e)
        {
            this.sortList();
        }

        /// <summary>
        /// Clears the data list first so names from a previous type do not pile up. Index 1 is a
        /// separator line; choosing it jumps back to index 0, which re-enters this handler. Setting
        /// SelectedIndex on the data combo fires its handler, which reloads the grid.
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
                comboBoxSearchType.SelectedIndex = 0;
            }
            else if (comboBoxSearchType.SelectedIndex == 2)
            {
                loadStockTypeCode();

                // Guards against an empty list, where setting SelectedIndex to 0 would throw.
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
        /// Reads visible warehouses in warehouse-number order and adds their names only while the
        /// type combo is still on the warehouse entry. The connection is closed afterwards whether
        /// or not the read failed.
        /// </summary>
        private void loadWareHouse()
        {
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            try
            {
                string query = " select ";
                query += "\t\twh_no, wh_name ";
                query += "\tfrom ";
                query += "\t\twareHouseTable ";
                query += "\twhere ";
                query += "\t\twh_visible = 'Y' ";
                query += " order by ";
                query += "\t\twh_no asc";

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(query, oleDbConnection1);
                System.Data.OleDb.OleDbDataReader readData = this.oleDbCommand1.ExecuteReader();

                while (readData.Read())
                {
                    if (comboBoxSearchType.SelectedIndex == 3)
                    {
                        comboBoxSearchData.Items.Add(readData.GetString(1));
                    }
                }
                readData.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (System.Exception e)
            {
                string c = e.Message;
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            this.oleDbConnection1.Close();
        }

        /// <summary>
        /// Same pattern for visible categories in code order; rows with a blank code are skipped,
        /// so only coded categories can be chosen.
        /// </summary>
        private void loadStockTypeCode()
        {
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            try
            {
                string query = " select ";
                query += "\t\tst_code, st_codeName ";
                query += "\tfrom ";
                query += "\t\tstockTypeCodeTable ";
                query += " where ";
                query += "\t\tst_visible = 'Y' ";
                query += " order by ";
                query += "\t\tst_code asc";

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(query, oleDbConnection1);
                System.Data.OleDb.OleDbDataReader readData = this.oleDbCommand1.ExecuteReader();
                while (readData.Read())
                {
                    if (readData.GetString(0).Trim() != "" && comboBoxSearchType.SelectedIndex == 2)
                    {
                        comboBoxSearchData.Items.Add(readData.GetString(1));
                    }
                }

                readData.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (System.Exception e)
            {
                string c = e.Message;
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            this.oleDbConnection1.Close();
        }

        /// <summary>
        /// Reloads every time the form becomes active, so figures drawn from the sales, return and
        /// receipt tables are refreshed when the user comes back from another window.
        /// </summary>
        private void FormStockByType_Activated(object sender, System.EventArgs e)
        {
            loadData();
            this.dw_list.Focus();
        }

        /// <summary>
        /// Any new category or warehouse choice re-runs the query.
        /// </summary>
        private void comboBoxSearchData_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.loadData();
        }

        /// <summary>
        /// Copies each grid row into dw_excel as text, adds a stock-value column, puts a header row
        /// on top and saves the file as Excel. Cancelling the dialog returns before anything is
        /// touched. Any exception from SaveAs produces the same open-file warning.
        /// </summary>
        private void labelExcel_Click(object sender, System.EventArgs e)
        {
            string getFileName = "";

            if (this.saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            getFileName = saveFileDialog1.FileName;
            dw_excel.Reset();

            double ld_temp = 0;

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
                // 18000; it exists only in the export.
                ld_temp = dw_list.GetItemDouble(i, "st_now_amount") * dw_list.GetItemDouble(i, "st_price");


                dw_excel.SetItemString(i, "st_calcul_data", ld_temp.ToString());

                dw_excel.SetItemString(i, "st_sell_amount", dw_list.GetItemDouble(i, "st_sell_amount").ToString());
                dw_excel.SetItemString(i, "st_sell_money", dw_list.GetItemDouble(i, "st_sell_money").ToString());
                dw_excel.SetItemString(i, "st_as_amount", dw_list.GetItemDouble(i, "st_as_amount").ToString());

            }

            // The header row is inserted at position 1 after the data is copied, so data rows
            // shift down to 2 through n+1.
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
                dw_excel.SaveAs(getFileName, Sybase.DataWindow.FileSaveAsType.Excel, false, Sybase.DataWindow.FileSaveAsEncoding.UTF8);

            }
            catch (Exception e1)
            {
                System.Windows.Forms.MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// ShareData makes dw_print show dw_list's rows in their current order without copying
        /// them, so printing reflects the last sort. It is repeated on every print because the
        /// wide-layout toggle can replace dw_print's object.
        /// </summary>
        private void labelPrint_Click(object sender, System.EventArgs e)
        {
            dw_list.ShareData(dw_print);
            double width = 640;
            double lei = 974;
            double zoom = 100;

            // The wide layout prints at 80% zoom and the normal layout at 90%.
            if (checkBoxShowWide.Checked)
            {
                dw_print.Modify("datawindow.zoom = '80'");
            }
            else
            {
                dw_print.Modify("datawindow.zoom = '90'");
            }

            // Builds the print date from today's year, month and day, and places it with the
            // global company name into the print layout's text objects through Modify expressions.
            string date = System.DateTime.Now.Year.ToString() + " 년 " + System.DateTime.Now.Month.ToString() + " 월 " + System.DateTime.Now.Day.ToString() + " 일";
            dw_print.Modify("t_date.text = '출력일 : " + date + "'");
            dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
            
            try
            {
                dw_print.PrintDialog(true);

            }
            catch (Exception e1)
            {
                System.Windows.Forms.MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// F7 exports and F8 prints. Enter is checked separately and starts a search.
        /// </summary>
        private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F7)
            {
                labelExcel_Click(sender, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F8)
            {
                labelPrint_Click(sender, null);
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.labelSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// Header objects named after a column with a _tt1 or _tt2 suffix act as sort toggles.
        /// Double-clicking "st_price_tt1" flips the direction and sorts on st_price. Double-clicks
        /// on other objects are ignored.
        /// </summary>
        private void dw_list_DoubleClick(object sender, System.EventArgs e)
        {
            string gobName = dw_list.ObjectUnderMouse.Gob.Name;
            if (gobName.EndsWith("_tt1") || gobName.EndsWith("_tt2"))
            {
                if (is_sortType == "d")
                {
                    is_sortType = "a";
                }
                else
                {
                    is_sortType = "d";
                }
                is_sort = gobName.Replace("_tt1", "").Replace("_tt2", "");
                this.sortList();
            }
        }
        /// <summary>
        /// SetSort takes a string such as "st_name a". Sorting is skipped on an empty grid, and
        /// st_row is then rewritten 1..n so numbering follows the displayed order.
        /// </summary>
        private void sortList()
        {
            if (dw_list.RowCount > 0)
            {
                dw_list.SetSort(is_sort + " " + is_sortType);
                dw_list.Sort();
            }
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                dw_list.SetItemDouble(i, "st_row", (double)i);
            }
        }

        /// <summary>
        /// Shared by the grid and both combos so F7 and F8 work wherever focus is.
        /// </summary>
        private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F7)
            {
                labelExcel_Click(sender, null);
                return;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F8)
            {
                labelPrint_Click(sender, null);
                return;
            }
        }

        private void textBoxSearch_TextChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Each date change reloads at once; setting both dates therefore runs the full query
        /// twice.
        /// </summary>
        private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
        {
            this.loadData();
        }

        private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
        {
            this.loadData();
        }

        /// <summary>
        /// Ignored during a fill. Each handled index stores a column name in is_sort and re-sorts
        /// right away, keeping the current direction.
        /// </summary>
        private void comboBoxSortCondition_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ib_retrieve) { return; }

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
            this.sortList();
        }

        /// <summary>
        /// Index 0 means ascending; any other index, including none, means descending.
        /// </summary>
        private void comboBoxSortType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ib_retrieve) { return; }
            if (comboBoxSortType.SelectedIndex == 0)
            {
                is_sortType = "a";
            }
            else
            {
                is_sortType = "d";
            }

            this.sortList();
        }

        /// <summary>
        /// Assigning a new DataWindowObject gives dw_list a fresh, empty layout, so loadData must
        /// refill it. The wide pair adds the size and unit columns that loadData writes only while
        /// this box is checked.
        /// </summary>
        private void checkBoxShowWide_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxShowWide.Checked)
            {
                this.dw_list.DataWindowObject = "dw_stockWide";
                this.dw_print.DataWindowObject = "dw_stockWide_print";
            }
            else
            {
                this.dw_list.DataWindowObject = "dw_stock";
                this.dw_print.DataWindowObject = "dw_stock_print";
            }
            this.loadData();
        }

    }
}
