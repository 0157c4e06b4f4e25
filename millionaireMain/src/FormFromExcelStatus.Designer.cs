namespace millionaireMain
{
    using System;
    using System.ComponentModel;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using Sybase.DataWindow;

    public partial class FormFromExcelStatus : Form
    {
        private OleDbConnection oleDbConnection1;
        private OleDbCommand oleDbCommand1;
        private bool ib_load = true;
        private bool ib_retrieve;
        private bool ib_detailRetrieve;
        private DataWindowControl dw_detail;
        private Panel panel2;
        private Label labelDelete;
        private DateTimePicker dateTimePickerTo;
        private Label label4;
        private DateTimePicker dateTimePickerFrom;
        private Panel panel4;
        private Label label1;
        private ComboBox comboBoxListType;
        private ComboBox comboBoxExcelType;
        private Label label2;
        private OpenFileDialog openFileDialog1;
        private OleDbConnection oleDbConnection2;
        private OleDbCommand oleDbCommand2;
        private Container components;
        private string is_detailSort = "a_date";
        private string is_detailSortType = "d";
        private string is_check_commission = "";
        private string is_checkNote = "";
        private string is_checkStock = "";
        private string is_checkVat = "";
        private string is_checkCommission = "";
        private string is_commissionCode = "";
        private System.Collections.ArrayList ial_stName = new System.Collections.ArrayList();
        private System.Collections.ArrayList ial_stNo = new System.Collections.ArrayList();

        public FormFromExcelStatus()
        {
            this.InitializeComponent();

            string ls_path = Application.StartupPath;

            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + @"\Millionaire.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }
            else
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\Millionaire.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }

            this.dw_detail.LibraryList = ls_path + @"\Millionaire.pbl";
            this.dw_detail.DataWindowObject = "dw_excel_to_note_detail_view";
            this.dw_detail.SetRedrawOn();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(FormFromExcelStatus));
            this.dw_detail = new DataWindowControl();
            this.oleDbConnection1 = new OleDbConnection();
            this.oleDbCommand1 = new OleDbCommand();
            this.panel2 = new Panel();
            this.label2 = new Label();
            this.comboBoxExcelType = new ComboBox();
            this.comboBoxListType = new ComboBox();
            this.dateTimePickerTo = new DateTimePicker();
            this.label4 = new Label();
            this.dateTimePickerFrom = new DateTimePicker();
            this.labelDelete = new Label();
            this.label1 = new Label();
            this.panel4 = new Panel();
            this.openFileDialog1 = new OpenFileDialog();
            this.oleDbConnection2 = new OleDbConnection();
            this.oleDbCommand2 = new OleDbCommand();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();

            this.dw_detail.DataWindowObject = "dw_excel_to_note";
            this.dw_detail.Dock = DockStyle.Fill;
            this.dw_detail.LibraryList = "D:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_detail.Location = new Point(0, 0);
            this.dw_detail.Name = "dw_detail";
            this.dw_detail.ScrollBars = DataWindowScrollBars.Both;
            this.dw_detail.Size = new Size(1024, 630);
            this.dw_detail.TabIndex = 28;
            this.dw_detail.Text = "dataWindowControl1";
            this.dw_detail.DataWindowKeyDown += dw_detail_DataWindowKeyDown;
            this.dw_detail.RowFocusChanging += dw_detail_RowFocusChanging;
            this.dw_detail.DoubleClick += dw_detail_DoubleClick;

            this.panel2.BackColor = Color.DarkGray;
            this.panel2.BackgroundImage = ((Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Controls.Add(this.dateTimePickerFrom);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.dateTimePickerTo);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.comboBoxExcelType);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.labelDelete);
            this.panel2.Controls.Add(this.comboBoxListType);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1024, 36);
            this.panel2.TabIndex = 134;

            this.label2.BackColor = Color.Transparent;
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(11, 11);
            this.label2.Name = "label2";
            this.label2.Size = new Size(87, 16);
            this.label2.TabIndex = 140;
            this.label2.Text = "엑셀 파일 유형";

            this.comboBoxExcelType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxExcelType.Items.AddRange(new object[] {
            "옥션 발송 주소록 엑셀 파일",
            "지마켓 발송 주소록 엑셀 파일",
            "직접 관리하는 엑셀 파일"});
            this.comboBoxExcelType.Location = new Point(102, 8);
            this.comboBoxExcelType.Name = "comboBoxExcelType";
            this.comboBoxExcelType.Size = new Size(146, 20);
            this.comboBoxExcelType.TabIndex = 131;
            this.comboBoxExcelType.SelectedIndexChanged += comboBoxExcelType_SelectedIndexChanged;

            this.comboBoxListType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxListType.Items.AddRange(new object[] {
            "옥션",
            "지마켓",
            "기타"});
            this.comboBoxListType.Location = new Point(780, 8);
            this.comboBoxListType.Name = "comboBoxListType";
            this.comboBoxListType.Size = new Size(146, 20);
            this.comboBoxListType.TabIndex = 137;
            this.comboBoxListType.TabStop = false;
            this.comboBoxListType.Visible = false;

            this.dateTimePickerTo.Location = new Point(485, 8);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new Size(160, 21);
            this.dateTimePickerTo.TabIndex = 134;
            this.dateTimePickerTo.KeyDown += dw_detail_DataWindowKeyDown;
            this.dateTimePickerTo.ValueChanged += dateTimePickerTo_ValueChanged;

            this.label4.BackColor = Color.Transparent;
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(466, 12);
            this.label4.Name = "label4";
            this.label4.Size = new Size(16, 13);
            this.label4.TabIndex = 133;
            this.label4.Text = "~";

            this.dateTimePickerFrom.Location = new Point(303, 8);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new Size(160, 21);
            this.dateTimePickerFrom.TabIndex = 132;
            this.dateTimePickerFrom.KeyDown += dw_detail_DataWindowKeyDown;
            this.dateTimePickerFrom.ValueChanged += dateTimePickerFrom_ValueChanged;

            this.labelDelete.Cursor = Cursors.Hand;
            this.labelDelete.Image = ((Image)(resources.GetObject("labelDelete.Image")));
            this.labelDelete.Location = new Point(943, 7);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new Size(76, 20);
            this.labelDelete.TabIndex = 131;
            this.labelDelete.Text = "삭  제";
            this.labelDelete.TextAlign = ContentAlignment.MiddleCenter;
            this.labelDelete.Click += buttonDelete_Click;

            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(267, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(68, 14);
            this.label1.TabIndex = 137;
            this.label1.Text = "기간 ";

            this.panel4.BackColor = Color.White;
            this.panel4.Controls.Add(this.dw_detail);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(0, 36);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(1024, 630);
            this.panel4.TabIndex = 137;

            this.openFileDialog1.DefaultExt = "xls";
            this.openFileDialog1.Filter = "엑셀 파일|*.xls";

            this.ClientSize = new Size(1024, 666);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel2);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormFromExcelStatus";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "가져온 엑셀 파일의 자료 현황";
            this.WindowState = FormWindowState.Maximized;
            this.Load += FormBankManager_Load;
            this.Activated += FormFromExcelStatus_Activated;
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            if (dw_detail.RowCount == 0)
            {
                MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편 장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            string ls_sql;

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) this.oleDbConnection1.Open();
            ls_sql = " delete from autoNoteHistory ";
            ls_sql += "	where ";
            ls_sql += "		ah_index = @ah_index";
            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.AddWithValue("@ah_index", dw_detail.GetItemDouble(dw_detail.CurrentRow, "ah_index"));
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();

            dw_detail.DeleteRow(dw_detail.CurrentRow);
            if (dw_detail.CurrentRow > 0) dw_detail.SelectRow(dw_detail.CurrentRow, true);

            MessageBox.Show("삭제하였습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void dw_detail_RowFocusChanging(object sender, RowFocusChangingEventArgs e)
        {
            if (this.ib_detailRetrieve) return;
        }

        private void FormBankManager_Load(object sender, System.EventArgs e)
        {
            this.ib_load = true;
            this.dateTimePickerFrom.Value = DateTime.Now.AddMonths(-1);
            this.ib_load = false;

            this.loadReciptList();

            if (this.comboBoxExcelType.Items.Count > 0)
            {
                this.loadExcelType();
            }
        }

        private void loadExcelType()
        {
            string ls_path = Application.StartupPath;

            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + @"\Millionaire.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }
            else
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\Millionaire.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }

            string ls_sql;

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) this.oleDbConnection1.Open();

            ls_sql = " select ";
            ls_sql += "		a_typeName ";
            ls_sql += "	from ";
            ls_sql += "		autoNoteTable ";
            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            System.Data.OleDb.OleDbDataReader reader = this.oleDbCommand1.ExecuteReader();

            this.comboBoxExcelType.Items.Clear();
            this.comboBoxListType.Items.Clear();

            while (reader.Read())
            {
                this.comboBoxExcelType.Items.Add(reader.GetString(0));
                this.comboBoxListType.Items.Add(reader.GetString(0));
            }

            reader.Close();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();

            this.dw_detail.Reset();
        }

        private void dateTimePickerFrom_ValueChanged(object sender, EventArgs e)
        {
            if (ib_load) return;

            this.loadDetail();
        }

        private void dateTimePickerTo_ValueChanged(object sender, EventArgs e)
        {
            if (ib_load) return;

            this.loadDetail();
        }

        private void loadCodeList()
        {
            DataWindowChild codeChild = dw_detail.GetChild("a_codeid");
            DataWindowChild commissionCodeChild = dw_detail.GetChild("a_commissioncode");

            string ls_sql;
            int ll_row;

            string ls_path = Application.StartupPath;

            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + @"\Millionaire.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }
            else
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\Millionaire.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) this.oleDbConnection1.Open();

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
                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                System.Data.OleDb.OleDbDataReader reader = this.oleDbCommand1.ExecuteReader();

                codeChild.Reset();
                commissionCodeChild.Reset();

                while (reader.Read())
                {
                    ll_row = codeChild.InsertRow(0);
                    codeChild.SetItemString(ll_row, "codeID", reader.GetString(0));
                    codeChild.SetItemString(ll_row, "codeName", reader.GetString(1));

                    ll_row = commissionCodeChild.InsertRow(0);
                    commissionCodeChild.SetItemString(ll_row, "codeID", reader.GetString(0));
                    commissionCodeChild.SetItemString(ll_row, "codeName", reader.GetString(1));
                }

                reader.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            this.oleDbConnection1.Close();

            dw_detail.AcceptText();
            dw_detail.Refresh();
        }

        private void FormFromExcelStatus_Activated(object sender, System.EventArgs e)
        {
            this.loadCodeList();
            this.loadStockList();
        }

        private void loadReciptList()
        {
            int ll_row;
            DataWindowChild reciptChild = dw_detail.GetChild("a_recipt");

            ll_row = reciptChild.InsertRow(0);
            reciptChild.SetItemDouble(ll_row, "noterecipt", 0);
            reciptChild.SetItemString(ll_row, "reciptname", "영");
            reciptChild.SetItemString(ll_row, "reciptfull", "영수증");

            ll_row = reciptChild.InsertRow(0);
            reciptChild.SetItemDouble(ll_row, "noterecipt", 1);
            reciptChild.SetItemString(ll_row, "reciptname", "현영");
            reciptChild.SetItemString(ll_row, "reciptfull", "현금영수증");

            ll_row = reciptChild.InsertRow(0);
            reciptChild.SetItemDouble(ll_row, "noterecipt", 2);
            reciptChild.SetItemString(ll_row, "reciptname", "계");
            reciptChild.SetItemString(ll_row, "reciptfull", "계산서");

            ll_row = reciptChild.InsertRow(0);
            reciptChild.SetItemDouble(ll_row, "noterecipt", 3);
            reciptChild.SetItemString(ll_row, "reciptname", "세계");
            reciptChild.SetItemString(ll_row, "reciptfull", "세금계산서");

            ll_row = reciptChild.InsertRow(0);
            reciptChild.SetItemDouble(ll_row, "noterecipt", 4);
            reciptChild.SetItemString(ll_row, "reciptname", "카드");
            reciptChild.SetItemString(ll_row, "reciptfull", "신용카드");

            ll_row = reciptChild.InsertRow(0);
            reciptChild.SetItemDouble(ll_row, "noterecipt", 5);
            reciptChild.SetItemString(ll_row, "reciptname", "기타");
            reciptChild.SetItemString(ll_row, "reciptfull", "기타");

            dw_detail.AcceptText();
            dw_detail.Refresh();
        }

        private void loadStockList()
        {
            DataWindowChild stockChild = dw_detail.GetChild("st_no");

            string ls_sql;
            int ll_row;

            string ls_path = Application.StartupPath;

            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + @"\Millionaire.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }
            else
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\Millionaire.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }

            this.ial_stName.Clear();
            this.ial_stNo.Clear();

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) this.oleDbConnection1.Open();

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
                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                System.Data.OleDb.OleDbDataReader reader = this.oleDbCommand1.ExecuteReader();

                stockChild.Reset();

                while (reader.Read())
                {
                    if (reader.GetString(1).Trim() == "") continue;

                    ll_row = stockChild.InsertRow(0);
                    stockChild.SetItemDouble(ll_row, "st_no", reader.GetInt32(0));
                    stockChild.SetItemString(ll_row, "st_name", reader.GetString(1));

                    this.ial_stNo.Add(reader.GetInt32(0));
                    this.ial_stName.Add(reader.GetString(1));
                }

                reader.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            this.oleDbConnection1.Close();
            dw_detail.AcceptText();
            dw_detail.Refresh();
        }

        public void selectExcel(string as_excel)
        {
            this.loadExcelType();

            int idx = this.comboBoxExcelType.Items.IndexOf(as_excel.ToString());
            this.comboBoxExcelType.SelectedIndex = idx;
        }

        private void loadDetail()
        {
            if (this.comboBoxExcelType.SelectedItem == null) return;

            string ls_sql;
            int ll_row = 0;
            string ls_dateFrom;
            string ls_dateTo;

            ls_dateFrom = dateTimePickerFrom.Value.Year.ToString();
            if (dateTimePickerFrom.Value.Month < 10)
            {
                ls_dateFrom += "0" + dateTimePickerFrom.Value.Month.ToString();
            }
            else
            {
                ls_dateFrom += dateTimePickerFrom.Value.Month.ToString();
            }
            if (dateTimePickerFrom.Value.Day < 10)
            {
                ls_dateFrom += "0" + dateTimePickerFrom.Value.Day.ToString();
            }
            else
            {
                ls_dateFrom += dateTimePickerFrom.Value.Day.ToString();
            }

            ls_dateTo = dateTimePickerTo.Value.Year.ToString();
            if (dateTimePickerTo.Value.Month < 10)
            {
                ls_dateTo += "0" + dateTimePickerTo.Value.Month.ToString();
            }
            else
            {
                ls_dateTo += dateTimePickerTo.Value.Month.ToString();
            }
            if (dateTimePickerTo.Value.Day < 10)
            {
                ls_dateTo += "0" + dateTimePickerTo.Value.Day.ToString();
            }
            else
            {
                ls_dateTo += dateTimePickerTo.Value.Day.ToString();
            }

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed) this.oleDbConnection1.Open();
            ls_sql = " select ";
            ls_sql += "		a_client, a_codeid, a_detail, a_amount, a_money, a_recipt, a_no, st_no, a_vat, a_stock, is_checkstock, ";
            ls_sql += "		a_getmoney, a_date, a_eachprice, a_commissioncode, a_check_commission, a_note_money, is_checknote, is_checkvat, ah_index, p_no, addstock ";
            ls_sql += "	from ";
            ls_sql += "		autoNoteHistory ";
            ls_sql += " where ";
            ls_sql += "		a_typeName = @a_typeName ";
            ls_sql += "		and a_date between @dateFrom and @dateTo ";

            this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.Add("@a_typeName", this.comboBoxExcelType.SelectedItem.ToString());
            this.oleDbCommand1.Parameters.Add("@dateFrom", ls_dateFrom);
            this.oleDbCommand1.Parameters.Add("@dateTo", ls_dateTo);

            System.Data.OleDb.OleDbDataReader reader = this.oleDbCommand1.ExecuteReader();

            dw_detail.SetRedrawOff();
            dw_detail.Reset();

            while (reader.Read())
            {
                ll_row = dw_detail.InsertRow(0);
                dw_detail.SetItemString(ll_row, "a_client", reader.GetString(0));
                dw_detail.SetItemString(ll_row, "a_codeid", reader.GetString(1));
                dw_detail.SetItemString(ll_row, "a_detail", reader.GetString(2));
                dw_detail.SetItemDouble(ll_row, "a_amount", reader.GetInt32(3));
                dw_detail.SetItemDouble(ll_row, "a_money", reader.GetInt32(4));
                dw_detail.SetItemDouble(ll_row, "a_recipt", reader.GetInt32(5));
                dw_detail.SetItemString(ll_row, "a_no", reader.GetString(6));
                dw_detail.SetItemDouble(ll_row, "st_no", reader.GetInt32(7));
                dw_detail.SetItemDouble(ll_row, "a_vat", reader.GetInt32(8));
                dw_detail.SetItemString(ll_row, "a_stock", reader.GetString(9));
                dw_detail.SetItemString(ll_row, "is_checkstock", reader.GetString(10));
                dw_detail.SetItemDouble(ll_row, "a_getmoney", reader.GetInt32(11));
                dw_detail.SetItemString(ll_row, "a_date", reader.GetString(12));
                dw_detail.SetItemDouble(ll_row, "a_eachprice", reader.GetInt32(13));
                dw_detail.SetItemString(ll_row, "a_commissioncode", reader.GetString(14));
                dw_detail.SetItemString(ll_row, "a_check_commission", reader.GetString(15));
                dw_detail.SetItemString(ll_row, "a_note_money", reader.GetString(16));
                dw_detail.SetItemString(ll_row, "is_checknote", reader.GetString(17));
                dw_detail.SetItemString(ll_row, "is_checkvat", reader.GetString(18));
                dw_detail.SetItemDouble(ll_row, "ah_index", reader.GetInt32(19));
                dw_detail.SetItemDouble(ll_row, "p_no", reader.GetInt32(20));
                dw_detail.SetItemString(ll_row, "addstock", reader.GetString(21));
            }

            reader.Close();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();
            this.sortDetail();
            dw_detail.SetRedrawOn();
            dw_detail.Invalidate();
            dw_detail.Refresh();
            if (dw_detail.CurrentRow > 0) dw_detail.SelectRow(dw_detail.CurrentRow, true);
        }

        private void comboBoxExcelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string ls_path = Application.StartupPath;

            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + @"\Millionaire.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }
            else
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\Millionaire.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
            }

            this.loadDetail();
        }

        private void sortDetail()
        {
            if (dw_detail.RowCount > 0)
            {
                dw_detail.SetSort("a_date a, a_stock a, a_no a, addstock a");
                dw_detail.Sort();
            }
        }

        private void dw_detail_DoubleClick(object sender, EventArgs e)
        {
            string ls_name = dw_detail.ObjectUnderMouse.Gob.Name;

            if (ls_name.EndsWith("_tt1") || ls_name.EndsWith("_tt2"))
            {
                if (this.is_detailSortType == "d")
                {
                    this.is_detailSortType = "a";
                }
                else
                {
                    this.is_detailSortType = "d";
                }

                this.is_detailSort = ls_name.Replace("_tt1", "").Replace("_tt2", "");

                this.sortDetail();
            }
        }

        private void dw_detail_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && e.Control == true)
            {
                this.buttonDelete_Click(sender, null);
            }
        }

        public void setTile(string as_title)
        {
            this.Text = as_title;
        }
    }
}
