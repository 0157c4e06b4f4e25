/*
 * Lets the user pick an Excel or CSV file of stock receipts, map its columns to ten stock fields,
 * and get back a column list for a query against that file. Loading tries Jet's Excel driver
 * first. If that fails, the file is rewritten as a comma-separated file beside it and opened with
 * Jet's text driver. Each of the ten combo boxes is then filled with a no-data item followed by
 * the source's column names. Apply requires a selection in every combo, sets ib_apply, calls
 * makeQuery to store the list in is_query and closes the form. The results are then read through
 * checkApply, getQuery and getFileName. The form has no border and is moved by dragging.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using Excel = Microsoft.Office.Interop.Excel;

namespace millionaireMain
{
    /// <summary>
    /// 재고 입고데이타를 엑셀로 부터 도입 폼.
    /// </summary>
    public class FormStockInputFromExcel : System.Windows.Forms.Form
    {
        System.Windows.Forms.Label label4;
        System.Windows.Forms.Label labelClose;
        System.Windows.Forms.Label label6;
        System.Windows.Forms.Label label9;
        System.Windows.Forms.Label label7;
        System.Windows.Forms.Label label5;
        System.Windows.Forms.Label label1;
        System.Drawing.Point ipt_mousePoint;
        public bool ib_edit = false;
        bool ib_saved = false;
        System.Windows.Forms.Label labelSave;
        System.Windows.Forms.Label label16;
        System.Windows.Forms.Label label17;
        System.Windows.Forms.Label labelLoadExcel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// Connection to the program's own Jet database file Millionaire.dtz. Its ConnectionString
        /// is built from millionaireMain.is_dbFolder, in the constructor and again on each Apply.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        private System.Windows.Forms.ComboBox comboBoxCodeID;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Hidden DataWindow placed off the visible area at (1000,1000). The constructor sets its
        /// library and object.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_list;
        /// <summary>
        /// Source connection for the chosen file. Each load assigns a new ConnectionString, first
        /// for a workbook and, if that fails, for a folder of text files.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oleDbConnection2;
        /// <summary>
        /// These ten combos hold the mapping. Item 0 is the no-data item, and items 1 to n are the
        /// source column names in sheet order.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_st_name;
        private System.Windows.Forms.ComboBox comboBox_sell_price;
        private System.Windows.Forms.ComboBox comboBox_st_registerdate;
        private System.Windows.Forms.ComboBox comboBox_st_size;
        private System.Windows.Forms.ComboBox comboBox_st_buy_from;
        private System.Windows.Forms.ComboBox comboBox_st_init_amount;
        private System.Windows.Forms.ComboBox comboBox_st_each;
        private System.Windows.Forms.ComboBox comboBox_st_price;
        /// <summary>
        /// Apply flag, read through checkApply.
        /// </summary>
        bool ib_apply = false;

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxWareHouse;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxStockCode;

        /// <summary>
        /// Column list built by makeQuery and returned by getQuery.
        /// </summary>
        string is_query = "";

        /// <summary>
        /// 재고 입고데이타를 엑셀로 부터 도입 폼.
        /// </summary>
        public FormStockInputFromExcel()
        {

            // Must run first, because it creates oleDbConnection1 and dw_list, which the following
            // lines configure.
            InitializeComponent();

            string sFolder = Application.StartupPath;
            // "기본 폴더" selects the startup folder. Any other value is used as the database folder.
            if(millionaireMain.is_dbFolder == "기본 폴더")
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + sFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";     
            else
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";     
            

            // Points the hidden DataWindow at the library in the startup folder, replacing the
            // designer path.
            dw_list.LibraryList  = sFolder + "\\millionaire.pbl";
            dw_list.DataWindowObject = "dw_client";

            dw_list.SetRedrawOn();

            
        }
        

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is true only on an explicit Dispose call. The finalizer path skips the
            // managed components.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormStockInputFromExcel));
			this.label4 = new System.Windows.Forms.Label();
			this.labelClose = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.comboBox_st_name = new System.Windows.Forms.ComboBox();
			this.comboBox_sell_price = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.comboBox_st_registerdate = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.comboBox_st_size = new System.Windows.Forms.ComboBox();
			this.labelLoadExcel = new System.Windows.Forms.Label();
			this.comboBox_st_buy_from = new System.Windows.Forms.ComboBox();
			this.comboBox_st_init_amount = new System.Windows.Forms.ComboBox();
			this.comboBox_st_each = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.comboBox_st_price = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.comboBoxCodeID = new System.Windows.Forms.ComboBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.label26 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxWareHouse = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxStockCode = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(21, 207);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(66, 15);
			this.label4.TabIndex = 23;
			this.label4.Text = "입 고 금 액";
			// 
			// labelClose
			// 
			this.labelClose.BackColor = System.Drawing.Color.Transparent;
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Location = new System.Drawing.Point(364, 10);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(20, 13);
			this.labelClose.TabIndex = 22;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(21, 182);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(66, 15);
			this.label6.TabIndex = 20;
			this.label6.Text = "입 고 단 가";
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(21, 57);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(66, 15);
			this.label9.TabIndex = 19;
			this.label9.Text = "재   고   명";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(7, 235);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(3, 17);
			this.label7.TabIndex = 17;
			this.label7.Text = "2. 빠른 (거래 내역) 조회 서비스";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(7, 170);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(3, 13);
			this.label5.TabIndex = 16;
			this.label5.Text = "1. 인터넷 뱅킹";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(49, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(162, 13);
			this.label1.TabIndex = 13;
			this.label1.Text = "엑셀 파일로 재고 입고 등록";
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(285, 385);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 144;
			this.labelSave.Text = "적   용";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// comboBox_st_name
			// 
			this.comboBox_st_name.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_name.Location = new System.Drawing.Point(100, 53);
			this.comboBox_st_name.Name = "comboBox_st_name";
			this.comboBox_st_name.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_name.TabIndex = 12;
			// 
			// comboBox_sell_price
			// 
			this.comboBox_sell_price.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_sell_price.Location = new System.Drawing.Point(100, 178);
			this.comboBox_sell_price.Name = "comboBox_sell_price";
			this.comboBox_sell_price.Size = new System.Drawing.Size(221, 20);
			this.comboBox_sell_price.TabIndex = 17;
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(21, 32);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(66, 15);
			this.label16.TabIndex = 161;
			this.label16.Text = "입 고 일 자";
			// 
			// comboBox_st_registerdate
			// 
			this.comboBox_st_registerdate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_registerdate.Location = new System.Drawing.Point(100, 28);
			this.comboBox_st_registerdate.Name = "comboBox_st_registerdate";
			this.comboBox_st_registerdate.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_registerdate.TabIndex = 11;
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Location = new System.Drawing.Point(21, 82);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(66, 15);
			this.label17.TabIndex = 163;
			this.label17.Text = "규         격";
			// 
			// comboBox_st_size
			// 
			this.comboBox_st_size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_size.Location = new System.Drawing.Point(100, 78);
			this.comboBox_st_size.Name = "comboBox_st_size";
			this.comboBox_st_size.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_size.TabIndex = 13;
			// 
			// labelLoadExcel
			// 
			this.labelLoadExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelLoadExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelLoadExcel.Image")));
			this.labelLoadExcel.Location = new System.Drawing.Point(25, 385);
			this.labelLoadExcel.Name = "labelLoadExcel";
			this.labelLoadExcel.Size = new System.Drawing.Size(76, 20);
			this.labelLoadExcel.TabIndex = 168;
			this.labelLoadExcel.Text = "엑셀 읽기";
			this.labelLoadExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelLoadExcel.Click += new System.EventHandler(this.labelLoadExcel_Click);
			// 
			// comboBox_st_buy_from
			// 
			this.comboBox_st_buy_from.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_buy_from.Location = new System.Drawing.Point(100, 128);
			this.comboBox_st_buy_from.Name = "comboBox_st_buy_from";
			this.comboBox_st_buy_from.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_buy_from.TabIndex = 15;
			// 
			// comboBox_st_init_amount
			// 
			this.comboBox_st_init_amount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_init_amount.Location = new System.Drawing.Point(100, 203);
			this.comboBox_st_init_amount.Name = "comboBox_st_init_amount";
			this.comboBox_st_init_amount.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_init_amount.TabIndex = 18;
			// 
			// comboBox_st_each
			// 
			this.comboBox_st_each.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_each.Location = new System.Drawing.Point(100, 103);
			this.comboBox_st_each.Name = "comboBox_st_each";
			this.comboBox_st_each.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_each.TabIndex = 14;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(21, 132);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(66, 15);
			this.label12.TabIndex = 169;
			this.label12.Text = "구   입   처";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(21, 107);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(66, 15);
			this.label11.TabIndex = 168;
			this.label11.Text = "단         위";
			// 
			// comboBox_st_price
			// 
			this.comboBox_st_price.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_st_price.Location = new System.Drawing.Point(100, 153);
			this.comboBox_st_price.Name = "comboBox_st_price";
			this.comboBox_st_price.Size = new System.Drawing.Size(221, 20);
			this.comboBox_st_price.TabIndex = 16;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(21, 157);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(66, 15);
			this.label10.TabIndex = 166;
			this.label10.Text = "입 고 수 량";
			// 
			// comboBoxCodeID
			// 
			this.comboBoxCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCodeID.Location = new System.Drawing.Point(410, 209);
			this.comboBoxCodeID.Name = "comboBoxCodeID";
			this.comboBoxCodeID.Size = new System.Drawing.Size(132, 20);
			this.comboBoxCodeID.TabIndex = 165;
			this.comboBoxCodeID.TabStop = false;
			this.comboBoxCodeID.Visible = false;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "xls";
			this.openFileDialog1.Filter = "엑셀 파일|*.xls|CSV 파일|*.csv";
			// 
			// label26
			// 
			this.label26.BackColor = System.Drawing.Color.Transparent;
			this.label26.Location = new System.Drawing.Point(7, 40);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(384, 15);
			this.label26.TabIndex = 182;
			this.label26.Text = "[엑셀 읽기] 를 클릭하여 엑셀 자료 유형을 설정 후 [적용] 을 클릭";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.comboBoxStockCode);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.comboBoxWareHouse);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.comboBox_st_buy_from);
			this.groupBox1.Controls.Add(this.comboBox_st_init_amount);
			this.groupBox1.Controls.Add(this.comboBox_st_each);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.comboBox_st_price);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.comboBox_st_name);
			this.groupBox1.Controls.Add(this.comboBox_sell_price);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.comboBox_st_registerdate);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.comboBox_st_size);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(25, 79);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(338, 294);
			this.groupBox1.TabIndex = 183;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " 엑셀 자료 유형 ";
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_client";
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(1000, 1000);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.BothBorder;
			this.dw_list.Size = new System.Drawing.Size(100, 100);
			this.dw_list.TabIndex = 184;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.Visible = false;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(20, 231);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 15);
			this.label2.TabIndex = 170;
			this.label2.Text = "창고 / 위치";
			// 
			// comboBoxWareHouse
			// 
			this.comboBoxWareHouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWareHouse.Location = new System.Drawing.Point(100, 229);
			this.comboBoxWareHouse.Name = "comboBoxWareHouse";
			this.comboBoxWareHouse.Size = new System.Drawing.Size(221, 20);
			this.comboBoxWareHouse.TabIndex = 171;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(21, 259);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 15);
			this.label3.TabIndex = 172;
			this.label3.Text = "재 고 분 류";
			// 
			// comboBoxStockCode
			// 
			this.comboBoxStockCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStockCode.Location = new System.Drawing.Point(100, 255);
			this.comboBoxStockCode.Name = "comboBoxStockCode";
			this.comboBoxStockCode.Size = new System.Drawing.Size(221, 20);
			this.comboBoxStockCode.TabIndex = 173;
			// 
			// FormStockInputFromExcel
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(390, 420);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.labelSave);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelLoadExcel);
			this.Controls.Add(this.label26);
			this.Controls.Add(this.comboBoxCodeID);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormStockInputFromExcel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormStockInputFromExcel";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormStockInputFromExcel_MouseDown);
			this.Load += new System.EventHandler(this.FormStockInputFromExcel_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormStockInputFromExcel_MouseMove);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion

        #region 폼 관련 이벤트 처리.

        /// <summary>
        /// Closes without calling makeQuery, so getQuery still returns the empty string.
        /// </summary>
        private void labelClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Stores the offset for any mouse button. MouseMove uses it only while the left button is
        /// held.
        /// </summary>
        private void FormStockInputFromExcel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Offset inside the form, in client coordinates, used by MouseMove.
            ipt_mousePoint = new Point(e.X, e.Y); 
        }

        /// <summary>
        /// The form has no border, so dragging moves it. The press offset is subtracted from the
        /// cursor so the grabbed point stays under the mouse. For example, pressing at (30,10) with
        /// the cursor at (500,300) puts the form at (470,290).
        /// </summary>
        private void FormStockInputFromExcel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                int x;
                int y;
                x = Control.MousePosition.X - ipt_mousePoint.X;
                y = Control.MousePosition.Y - ipt_mousePoint.Y;
                this.SetDesktopLocation(x, y);
            }
        }

        #endregion

        /// <summary>
        /// 엑셀 파일을 열어서 기준을 설정하기 위해 폼에 내용을 삽입하는 역할과, 
        /// csv 파일로 변환하여 삽입쿼리문을 만들 수 있게 하는 역할 
        /// </summary>
        private void labelLoadExcel_Click(object sender, System.EventArgs e)
        {
            // Cancel returns before any state changes, so combos from an earlier load keep their
            // items and selections.
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            string sFileName = openFileDialog1.FileName;
            string sData = "";
            string sTableName = "";

            // Records which driver opened the source. This later decides how the table name is
            // found.
            bool isCSV = false;

            string sCSVFolder = "";
            string sCSVFile = "";

            // HDR=YES makes the first sheet row the column names offered in the combos.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"	+
                "Data Source=\"" + sFileName + "\";" +
                "Extended Properties=\"Excel 8.0;HDR=YES\"";
            
            try
            {
                // Jet's Excel 8.0 driver opens .xls workbooks. A file it cannot read as a workbook
                // lands in the catch.
                oleDbConnection2.Open();
            }
            catch (Exception)
            {
                // When Jet cannot open the file as a workbook, the file is read as tab-separated
                // text and rewritten as CSV beside it. The Jet text driver then reads that CSV.
                oleDbConnection2.Close();

                // Only the extension is replaced, as FormStockInput does.
                string sCSVFileName = Path.ChangeExtension(sFileName, "csv");

                // A file that is already the CSV is read as it is.
                if (String.Compare(sCSVFileName, sFileName, true) != 0)
                {
                // Reads the source as text. FileMode.Create on the CSV truncates any existing file
                // of that name, so an earlier conversion is overwritten.
                FileStream fsExcel = new FileStream(sFileName,System.IO.FileMode.OpenOrCreate,System.IO.FileAccess.Read);

                FileStream fsCSV = new FileStream(sCSVFileName,System.IO.FileMode.Create,System.IO.FileAccess.Write);

                // Encoding.Default is the system ANSI code page. Using it on both sides writes
                // each decoded character back in the same code page.
                StreamReader sr = new StreamReader(fsExcel, System.Text.Encoding.Default);
                StreamWriter sw = new StreamWriter(fsCSV, System.Text.Encoding.Default);

                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                sw.BaseStream.Seek(0, SeekOrigin.Begin);
                            
                // Peek returns -1 only at end of stream, so every line, including the last, is
                // converted.
                while (sr.Peek() > -1)
                {
                    // Commas inside a value are dropped before tabs become separators. For
                    // example, "A\tB,1\t" becomes "A,B1," and then "A,B1" once the trailing comma
                    // is trimmed.
                    sData = sr.ReadLine().Replace(",", "");
                    sData = sData.Replace("\t", ",");
                    
                    // True for any non-empty line. An empty line skips the trailing-comma check.
                    if(sData.Length - 1 > -1)
                    {
                        if(sData.Substring(sData.Length - 1, 1) == ",")
                        {
                            // A line that is only "," keeps its comma. Empty lines are written out
                            // unchanged.
                            if(sData.Length - 1 > 0)
                                sData = sData.Substring(0, sData.Length - 1);
                        }
                    }

                    // One output line per input line, so the CSV has the same row count as the
                    // source.
                    sw.WriteLine(sData);
                }

                // Closing the reader and writer also closes their FileStreams and flushes the CSV
                // before the text driver opens it. The stream Close calls that follow have no
                // further effect.
                sr.Close();
                sw.Close();

                fsExcel.Close();
                fsCSV.Close();
                }

                // From here sFileName is the CSV path, whether it was converted just now or picked
                // directly.
                sFileName = sCSVFileName;

                // The text provider takes the folder as Data Source and the file name as the
                // table, so the path is split at the last backslash.
                int pos = sFileName.LastIndexOf(Path.DirectorySeparatorChar);
                // For example, "C:\data\stock.csv" gives pos 7, file "stock.csv" (start 8, length
                // 17-7-1=9) and folder "C:\data".
                sCSVFile = sFileName.Substring(pos + 1, sFileName.Length - pos - 1 );
                sCSVFolder = sFileName.Substring(0, pos);

                oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" + 
                    "Data Source=\"" + sCSVFolder + "\";Extended Properties=\"text;HDR=YES;" + 
                    "FMT=Delimited;\"";

                try
                {
                    oleDbConnection2.Open();
                    // isCSV is set only after the text connection opens, so the workbook schema
                    // branch below never runs on a text source.
                    isCSV = true;
                }
                catch (Exception)
                {
                    // Both drivers failed. Any CSV written above stays on disk.
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.", "obsatec 간편 장부",  MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    oleDbConnection2.Close();
                    return;
                }
            }

            #region 불러온 엑셀 파일에 대한 컬럼 스키마 구하기.
            //프로바이더 버전에 따른 스키마 읽기. 버전이 서로 다를 경우 실행이 되질 않아서 스키마를  뽑아내지 못함.
            if(!isCSV)
            {
                // Uses the first table row the provider reports. A workbook that reports no table
                // makes Rows[0] throw here.
                DataTable excelSchema = oleDbConnection2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new object[] {null, null, null, "TABLE"});
                sTableName = excelSchema.Rows[0]["Table_Name"].ToString();
            }
            else
            {
                // For text sources the file name, extension included, is the table name inside the
                // brackets.
                sTableName = sCSVFile;
            }    
            #endregion
            
            #region 수집된 고객 정보 엑셀 파일 읽어서 폼에 로딩시키기.
            // Produces " select \t\t* \tfrom \t\t[name] ", where the tabs are plain whitespace to
            // the provider. The brackets keep a name containing a dot, space or $ as one
            // identifier, such as a CSV file name with its extension.
            sData = " select ";
            sData += "\t\t* ";     
            sData += "\tfrom ";
            sData += "\t\t[" + sTableName + "] ";
        
            oleDbCommand1 = new OleDbCommand(sData, oleDbConnection2);

            DataSet ds = new DataSet();

            // The using block disposes the connection field. Each load assigns a new
            // ConnectionString before opening it again.
            using (oleDbConnection2)
            {
                // The adapter runs the same select on the already open connection. Fill leaves a
                // connection that was open still open.
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(sData, oleDbConnection2))
                {
                    try
                    {
                        // Fill creates one table in ds holding every row. Only its column names
                        // are used afterwards.
                        adapter.Fill(ds);
                    }
                    catch(Exception f_db_err)
                    {
                        // The first box shows the provider's message, with the query text as its
                        // caption. The second shows a general format warning.
                        MessageBox.Show(f_db_err.Message, sData);
                        MessageBox.Show("엑셀 파일 형식에 문제가 있습니다.\r\n\r\n자주 묻는 질문을 참고해주십시오.", "obsatec 간편 장부",  MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        oleDbConnection2.Close();
                        return;
                    }
                }
            }
                     
            // Tables[0] is the table Fill created. This line is reached only when Fill succeeded.
            DataTable dt = ds.Tables[0];
            
            #endregion

            #region 불러온 엑셀 파일에 대한 컬럼을 리스트에 박스로 만들기.

            try
            {
                //각 리스트에 컬럼을 아이템화하여 추가하기.
                comboBox_sell_price.Items.Clear();
                // Clearing all ten lists before adding lets a second load replace the previous
                // file's columns. Clearing also drops each selection, so the mapping must be
                // chosen again before Apply.
                comboBox_st_buy_from.Items.Clear();
                comboBox_st_each.Items.Clear();
                comboBox_st_init_amount.Items.Clear();
                comboBox_st_name.Items.Clear();
                comboBox_st_price.Items.Clear();
                comboBox_st_registerdate.Items.Clear();
                comboBox_st_size.Items.Clear();
                comboBoxWareHouse.Items.Clear();
                comboBoxStockCode.Items.Clear();

                // The no-data item must stay at index 0, because makeQuery treats index 0 as "no
                // column".
                comboBox_sell_price.Items.Add("[자료없음]");
                comboBox_st_buy_from.Items.Add("[자료없음]");
                comboBox_st_each.Items.Add("[자료없음]");
                comboBox_st_init_amount.Items.Add("[자료없음]");
                comboBox_st_name.Items.Add("[자료없음]");
                comboBox_st_price.Items.Add("[자료없음]");
                comboBox_st_registerdate.Items.Add("[자료없음]");
                comboBox_st_size.Items.Add("[자료없음]");
                comboBoxWareHouse.Items.Add("[자료없음]");
                comboBoxStockCode.Items.Add("[자료없음]");

                //엑셀로 부터 읽어들인 컬럼 갯수만큼 루핑처리하여 아이템들을 등록함.
                for (int row = 0; row < dt.Columns.Count; row++)
                {
                    // Every combo gets the same names in the same order, so item i+1 is column i.
                    // The names are reached through the first data row's table. A sheet with a
                    // header but no data rows therefore throws here, and each list keeps only its
                    // no-data item.
                    comboBox_sell_price.Items.Add(dt.Rows[0].Table.Columns[row].ColumnName);
                    comboBox_st_buy_from.Items.Add(dt.Rows[0].Table.Columns[row].ColumnName);
                    comboBox_st_each.Items.Add(dt.Rows[0].Table.Columns[row].ColumnName);
                    comboBox_st_init_amount.Items.Add(dt.Rows[0].Table.Columns[row].ColumnName);
                    comboBox_st_name.Items.Add(dt.Rows[0].Table.Columns[row].ColumnName);
                    comboBox_st_price.Items.Add(dt.Rows[0].Table.Columns[row].ColumnName);
                    comboBox_st_registerdate.Items.Add(dt.Rows[0].Table.Columns[row].ColumnName);
                    comboBox_st_size.Items.Add(dt.Rows[0].Table.Columns[row].ColumnName);
                    comboBoxWareHouse.Items.Add(dt.Rows[0].Table.Columns[row].ColumnName);
                    comboBoxStockCode.Items.Add(dt.Rows[0].Table.Columns[row].ColumnName);
                }   
            }
            catch(Exception err)
            {
                // Any error while filling the lists is caught and kept only in this local. The
                // lists keep what was added before it, and the load still ends with the success
                // message.
                string sErr = err.Message;
            }
            #endregion

            oleDbCommand1.Dispose();
            oleDbConnection2.Close();

            // Shown whenever the load reaches this point, including after a caught error in the
            // list filling.
            MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n각 컬럼의 기준을 설정후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부",  MessageBoxButtons.OK, MessageBoxIcon.Warning );
            

        }

        private void FormStockInputFromExcel_Load(object sender, System.EventArgs e)
        {
        
        }

        /// <summary>
        /// Nothing is read from the source file here. Only the chosen column names are used, and
        /// they come from the most recent load.
        /// </summary>
        private void labelSave_Click(object sender, System.EventArgs e)
        {
            #region 액세스 DB 초기화.

            // Rebuilt from the current is_dbFolder value on every Apply.
            string sFolder = Application.StartupPath;

            if(millionaireMain.is_dbFolder == "기본 폴더")
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + sFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";     
            else
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";     
            
            #endregion

            #region 필수 항목들 검증.
            // Each check only requires a choice. Picking "[자료없음]" passes and yields a blank value.
            if (comboBox_st_registerdate.SelectedIndex < 0)
            {
                // The checks run in the form's top-to-bottom order and stop at the first combo
                // with no selection. Before any load every combo is empty, so this first check
                // fails.
                MessageBox.Show("[입고일자] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부",  MessageBoxButtons.OK, MessageBoxIcon.Warning );
                return;
            }
            if (comboBox_st_name.SelectedIndex < 0)
            {
                MessageBox.Show("[재고명] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부",  MessageBoxButtons.OK, MessageBoxIcon.Warning );
                return;
            }
            if (comboBox_st_size.SelectedIndex < 0)
            {
                MessageBox.Show("[규격] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부",  MessageBoxButtons.OK, MessageBoxIcon.Warning );
                return;
            }
            if (comboBox_st_each.SelectedIndex < 0)
            {
                MessageBox.Show("[단위] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부",  MessageBoxButtons.OK, MessageBoxIcon.Warning );
                return;
            }
            if (comboBox_st_buy_from.SelectedIndex < 0)
            {
                MessageBox.Show("[구입처] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부",  MessageBoxButtons.OK, MessageBoxIcon.Warning );
                return;
            }
            if (comboBox_st_price.SelectedIndex < 0)
            {
                MessageBox.Show("[입고수량] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부",  MessageBoxButtons.OK, MessageBoxIcon.Warning );
                return;
            }
            if (comboBox_sell_price.SelectedIndex < 0)
            {
                MessageBox.Show("[입고단가 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부",  MessageBoxButtons.OK, MessageBoxIcon.Warning );
                return;
            }
            if (comboBox_st_init_amount.SelectedIndex < 0)
            {
                MessageBox.Show("[입고금액] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부",  MessageBoxButtons.OK, MessageBoxIcon.Warning );
                return;
            }
            if (comboBoxWareHouse.SelectedIndex < 0)
            {
                MessageBox.Show("[창고/위치] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부",  MessageBoxButtons.OK, MessageBoxIcon.Warning );
                return;
            }
            if (comboBoxStockCode.SelectedIndex < 0)
            {
                MessageBox.Show("[재고 분류] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 [적용] 을 클릭해주십시오.", "obsatec 간편 장부",  MessageBoxButtons.OK, MessageBoxIcon.Warning );
                return;
            }
            #endregion

            // This is set only after all ten checks pass. Closing through labelClose leaves it
            // false, so checkApply reports false.
            ib_apply = true;

            // makeQuery runs only after validation, so every SelectedIndex it reads is 0 or more
            // and SelectedItem is never null.
            makeQuery();

            // Because makeQuery runs before closing, checkApply and getQuery already hold their
            // final values once the form is gone.
            this.Close();
        }

        public bool checkApply()
        {
            // Once Apply sets the flag, no other path clears it on this instance.
            return ib_apply;
        }

        /// <summary>
        /// Stays empty until Apply succeeds.
        /// </summary>
        public string getQuery()
        {
            return is_query;
        }

        /// <summary>
        /// Returns the path picked in the dialog, even when the data was read from the converted
        /// CSV.
        /// </summary>
        public string getFileName()
        {
            return openFileDialog1.FileName;
        }

        /// <summary>
        /// Builds the column list in a fixed order: sell_price, buy_from, each, init_amount, name,
        /// price, registerdate, size, WareHouse, StockCode. The caller depends on this order, so it
        /// must not change. Index 0 of each list is the "[자료없음]" item, and it becomes the literal '
        /// '. For example, with only the name mapped to a column Item, the result is "' ', ' ', '
        /// ', ' ', [Item], ' ', ' ', ' ', ' ', ' ' ".
        /// </summary>
        private void makeQuery()
        {
            string sData = "";

            if(comboBox_sell_price.SelectedIndex == 0)
            {
                sData += "' ', ";
            }
            else
            {
                // sell_price is the combo beside 입고단가. The selected column name is wrapped in
                // brackets so a name with spaces stays one identifier.
                sData += "[" + comboBox_sell_price.SelectedItem.ToString() +"], ";
            }
            
            if(comboBox_st_buy_from.SelectedIndex == 0)
            {
                sData += "' ', ";
            }
            else
            {
                // buy_from is the combo beside 구입처.
                sData += "[" + comboBox_st_buy_from.SelectedItem.ToString() +"], ";
            }

            if (comboBox_st_each.SelectedIndex == 0)
            {
                sData += "' ', ";
            }
            else
            {
                // each is the combo beside 단위.
                sData += "[" + comboBox_st_each.SelectedItem.ToString() + "], ";
            }

            if (comboBox_st_init_amount.SelectedIndex == 0)
            {
                sData += "' ', ";
            }
            else
            {
                // init_amount is the combo beside 입고금액.
                sData += "[" + comboBox_st_init_amount.SelectedItem.ToString() + "], ";
            }

            if (comboBox_st_name.SelectedIndex == 0)
            {
                sData += "' ', ";
            }
            else
            {
                // st_name is the combo beside 재고명.
                sData += "[" + comboBox_st_name.SelectedItem.ToString() + "], ";
            }

            // This combo sits beside the 입고수량 label, and its check message names [입고수량].
            // comboBox_sell_price sits beside 입고단가.
            if (comboBox_st_price.SelectedIndex == 0)
            {
                sData += "' ', ";
            }
            else
            {
                sData += "[" + comboBox_st_price.SelectedItem.ToString() + "], ";
            }

            if (comboBox_st_registerdate.SelectedIndex == 0)
            {
                sData += "' ', ";
            }
            else
            {
                // registerdate is the combo beside 입고일자. It is emitted seventh even though it is
                // the first field on the form.
                sData += "[" + comboBox_st_registerdate.SelectedItem.ToString() + "], ";
            }

            if (comboBox_st_size.SelectedIndex == 0)
            {
                sData += "' ', ";
            }
            else
            {
                // size is the combo beside 규격.
                sData += "[" + comboBox_st_size.SelectedItem.ToString() + "], ";
            }

            if (comboBoxWareHouse.SelectedIndex == 0)
            {
                sData += "' ', ";
            }
            else
            {
                // WareHouse is the combo beside 창고 / 위치, and StockCode below is beside 재고 분류.
                sData += "[" + comboBoxWareHouse.SelectedItem.ToString() + "], ";
            }

            // Last field, so it has no trailing comma. Every earlier field ends in ", ".
            if (comboBoxStockCode.SelectedIndex == 0)
            {
                sData += "' ' ";
            }
            else
            {
                sData += "[" + comboBoxStockCode.SelectedItem.ToString() + "] ";
            }
            
            // Replaces any earlier value. The stored string ends with a single space after the
            // last field.
            is_query = sData;
        }
    }
}
