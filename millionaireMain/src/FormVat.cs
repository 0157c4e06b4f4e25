/*
 * Builds a Windows form that totals sales and purchase VAT for a date range. It reads from two Jet
 * database files and fills the sales list, the purchase list and the summary boxes (1) to (7). On
 * load, the form reads the company's tax type to pick a default quarter or half-year, turns that
 * choice into the two date pickers, and calls readData. readData runs every query, fills the lists
 * and boxes, and ends in calculData, which derives (5) and (7). Every option checkbox, radio
 * button, combo, date picker, reload label and rate edit leads back to readData. The shared flag
 * ib_load holds those reloads back while the pickers are being set. Printing copies both lists
 * into a hidden DataWindow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace millionaireMain
{
    /// <summary>
    /// Screen that totals sales and purchase VAT for the period between the two date pickers. It
    /// fills the sales list (dw_taxOut) and the purchase list (dw_taxIn), then derives the summary
    /// boxes (1) to (7) from those totals.
    /// </summary>
    public class FormVat : Form
    {

        /// <summary>
        /// While true, readData returns without querying. The combo handlers raise it around
        /// setCalendar.
        /// </summary>
        private bool ib_load = true;
        /// <summary>
        /// panel2 docks to the top and holds the range, option, reload and print controls. panel1
        /// fills the rest of the form with the two lists and the summary group.
        /// </summary>
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// panel1 is docked with Fill. It therefore takes whatever height panel2 leaves below the
        /// top strip.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// oleDbConnection1 points at taxAccount.dtz and oleDbConnection2 at Millionaire.dtz. The
        /// constructor sets both connection strings. readData opens each one only when it is closed
        /// and closes both before it finishes.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        /// <summary>
        /// oleDbCommand1 is replaced by a new command for every query and disposed after that
        /// query. No command state carries from one query to the next.
        /// </summary>
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        bool ib_retrieve;
        bool ib_toolbarChanged;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label7;
        private Label label8;
        private Label label9;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        /// <summary>
        /// textBoxData1 is box (1), the sales VAT total. It is read-only and written by readData.
        /// </summary>
        private TextBox textBoxData1;
        private Label label1;
        private Label label2;
        private Label label3;
        /// <summary>
        /// comboBoxMonth items 0 to 3 are quarters and items 4 and 5 are half-years. setCalendar
        /// and the Load handler both depend on this order.
        /// </summary>
        private ComboBox comboBoxMonth;
        /// <summary>
        /// The designer list is replaced on load by the years 2000 to 2100. Because of that, the
        /// selected index plus 2000 is the year.
        /// </summary>
        private ComboBox comboBoxYear;
        /// <summary>
        /// dateTimePickerTo is the inclusive end of the range. readData reads only its year, month
        /// and day.
        /// </summary>
        private DateTimePicker dateTimePickerTo;
        private Label label4;
        /// <summary>
        /// dateTimePickerFrom is the inclusive start of the range. Its designer value is
        /// overwritten as soon as a period is chosen in the combos.
        /// </summary>
        private DateTimePicker dateTimePickerFrom;
        /// <summary>
        /// The box names do not follow the box numbers. textBoxData2 is (2), textBoxData7 is (3),
        /// textBoxData3 is (4), textBoxData4 is (5), textBoxData5 is (6) and textBoxData6 is (7).
        /// </summary>
        private TextBox textBoxData6;
        private TextBox textBoxData5;
        private TextBox textBoxData4;
        private TextBox textBoxData3;
        private TextBox textBoxData2;
        private Label label5;
        private TextBox textBoxData7;
        /// <summary>
        /// dw_taxOut is the sales list. It holds per-partner rows, "(카드) " card rows and bracketed
        /// summary rows, all in the dw_tax_out_list layout.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_taxOut;
        /// <summary>
        /// dw_taxIn is the purchase list. It is filled the same way as dw_taxOut, with
        /// purchase-side queries.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_taxIn;
        /// <summary>
        /// dw_card sits inside groupBox4 at a y of 5000, outside the visible area. readData resets
        /// and sorts it but inserts no rows into it.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_card;
        private System.Data.OleDb.OleDbConnection oleDbConnection2;
        private Label labelPrint;
        /// <summary>
        /// dw_taxPrint is placed at 5000,5000 with a size of 1 by 1 and is hidden. labelPrint_Click
        /// fills it and prints from it.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_taxPrint;
        /// <summary>
        /// radioButton1 and radioButton2 choose where tax invoices come from. radioButton1 means
        /// noteData in Millionaire.dtz, and radioButton2 means the two tax account tables in
        /// taxAccount.dtz.
        /// </summary>
        private RadioButton radioButton1;
        /// <summary>
        /// Only radioButton2 has a CheckedChanged handler. Changing the pair flips radioButton2
        /// either way, so that one handler catches every change.
        /// </summary>
        private RadioButton radioButton2;
        private Label labelRight;
        /// <summary>
        /// checkBoxVat3 starts hidden at a position below the top strip.
        /// </summary>
        private CheckBox checkBoxVat3;
        /// <summary>
        /// checkBoxVat2 decides whether card sales and card purchases are listed per partner or as
        /// a single total row.
        /// </summary>
        private CheckBox checkBoxVat2;
        /// <summary>
        /// checkBoxVat1 decides whether tax invoices are listed per partner or as one summary row
        /// per list.
        /// </summary>
        private CheckBox checkBoxVat1;
        private TextBox textBoxGongje;
        /// <summary>
        /// labelReload is a hand-cursor label that acts as a button and reruns readData.
        /// </summary>
        private Label labelReload;
        private Label label6;
        private Label label10;
        private Label label11;
        private Label label12;
        private Panel panel3;
        private Panel panel4;
        /// <summary>
        /// radioButtonG1 and radioButtonG2 choose the source of bills (계산서). G1 reads noteData
        /// noteRecipt 2 and G2 reads the tax account tables with status '계'.
        /// </summary>
        private RadioButton radioButtonG1;
        private RadioButton radioButtonG2;
        private Panel panel5;
        /// <summary>
        /// radioButtonR1 and radioButtonR2 choose the source of simple receipts. R1 reads noteData
        /// noteRecipt 0 and R2 reads the tax account tables with status '영'.
        /// </summary>
        private RadioButton radioButtonR1;
        private RadioButton radioButtonR2;
        private Label label13;
        /// <summary>
        /// Each sort field pairs a column name with "a" or "d". Together they form the DataWindow
        /// sort string, for example "cp_name a". A double-click on a list header updates them.
        /// </summary>
        private string is_taxInSort = "cp_name";
        /// <summary>
        /// "a" or "d" for the purchase list. dw_taxIn_DoubleClick flips it and sortTaxInList reads
        /// it.
        /// </summary>
        private string is_taxInSortType = "a";
        /// <summary>
        /// Sales list sort column. It defaults to the partner name and is replaced by the header
        /// name on a double-click.
        /// </summary>
        private string is_taxOutSort = "cp_name";
        private string is_taxOutSortType = "a";
        /// <summary>
        /// The card list sorts by note_date by default, unlike the two tax lists.
        /// </summary>
        private string is_cardSort = "note_date";
        private string is_cardSortType = "a";

        /// <summary>
        /// 필요한 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds the controls, points both connections at their database files and binds each
        /// DataWindow to its layout. No data is read here. The first read happens in the Load
        /// handler.
        /// </summary>
        public FormVat()
        {
            //
            // Windows Form 디자이너 지원에 필요합니다.
            //
            InitializeComponent();

            // The startup folder is the default database location and always the DataWindow
            // library location.
            string ls_path = System.Windows.Forms.Application.StartupPath;

            // "기본 폴더" means the databases sit next to the executable. Any other value is taken as
            // the folder that holds them.
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                // taxAccount.dtz is opened through the Jet 4.0 OLE DB provider. It supplies
                // taxAccountTable and taxAccountGetTable to readData.
                this.oleDbConnection1.ConnectionString =
                    "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
                    + ls_path + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            else
            {
                // The configured folder is joined to the file name with a single backslash.
                this.oleDbConnection1.ConnectionString =
                    "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
                    + millionaireMain.is_dbFolder + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }

            // The same folder rule chooses where Millionaire.dtz is read from.
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                // Millionaire.dtz supplies companyInformation, noteData and clientTable.
                this.oleDbConnection2.ConnectionString =
                    "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
                    + ls_path + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            else
            {
                this.oleDbConnection2.ConnectionString =
                    "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
                    + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }

            // The DataWindow library is always loaded from the startup folder, which replaces the
            // path set in the designer. Both lists use the same dw_tax_out_list layout.
            dw_taxIn.LibraryList = ls_path + "\\millionaire.pbl";
            // Assigning DataWindowObject after LibraryList loads the named layout from the library
            // that was just set.
            dw_taxIn.DataWindowObject = "dw_tax_out_list";
            dw_taxOut.LibraryList = ls_path + "\\millionaire.pbl";
            dw_taxOut.DataWindowObject = "dw_tax_out_list";
            dw_card.LibraryList = ls_path + "\\millionaire.pbl";
            // The card list uses its own card layout, whose default sort column is note_date.
            dw_card.DataWindowObject = "dw_tax_out_card_list";
            dw_taxPrint.LibraryList = ls_path + "\\millionaire.pbl";
            // The print layout has the taxtype column and the t_date text that labelPrint_Click
            // writes into.
            dw_taxPrint.DataWindowObject = "dw_tax_out_list_print";


            // Redraw is switched on here. readData turns it off for the lists while it rebuilds
            // them and back on when it is done.
            dw_taxIn.SetRedrawOn();
            dw_taxOut.SetRedrawOn();
            dw_card.SetRedrawOn();
            dw_taxPrint.SetRedrawOn();

            // The print DataWindow stays hidden. It is filled only to build the printout.
            dw_taxPrint.Visible = false;
        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, as in the standard form pattern.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form disposes the child controls, including the DataWindow controls.
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVat));
            this.panel2 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.radioButtonR1 = new System.Windows.Forms.RadioButton();
            this.radioButtonR2 = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioButtonG1 = new System.Windows.Forms.RadioButton();
            this.radioButtonG2 = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.checkBoxVat1 = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelReload = new System.Windows.Forms.Label();
            this.labelRight = new System.Windows.Forms.Label();
            this.checkBoxVat3 = new System.Windows.Forms.CheckBox();
            this.checkBoxVat2 = new System.Windows.Forms.CheckBox();
            this.comboBoxMonth = new System.Windows.Forms.ComboBox();
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.labelPrint = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxGongje = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxData7 = new System.Windows.Forms.TextBox();
            this.textBoxData1 = new System.Windows.Forms.TextBox();
            this.textBoxData6 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxData5 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxData4 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxData3 = new System.Windows.Forms.TextBox();
            this.textBoxData2 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dw_taxPrint = new Sybase.DataWindow.DataWindowControl();
            this.dw_taxOut = new Sybase.DataWindow.DataWindowControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dw_taxIn = new Sybase.DataWindow.DataWindowControl();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.dw_card = new Sybase.DataWindow.DataWindowControl();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.checkBoxVat1);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.labelReload);
            this.panel2.Controls.Add(this.labelRight);
            this.panel2.Controls.Add(this.checkBoxVat3);
            this.panel2.Controls.Add(this.checkBoxVat2);
            this.panel2.Controls.Add(this.comboBoxMonth);
            this.panel2.Controls.Add(this.comboBoxYear);
            this.panel2.Controls.Add(this.dateTimePickerTo);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.dateTimePickerFrom);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(992, 81);
            this.panel2.TabIndex = 135;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(12, 60);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(338, 15);
            this.label13.TabIndex = 158;
            this.label13.Text = "신용카드와 현금 영수증 기준 : 간편 장부 기준";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.radioButtonR1);
            this.panel5.Controls.Add(this.radioButtonR2);
            this.panel5.Location = new System.Drawing.Point(653, 57);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(235, 19);
            this.panel5.TabIndex = 157;
            // 
            // radioButtonR1
            // 
            this.radioButtonR1.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonR1.Checked = true;
            this.radioButtonR1.Location = new System.Drawing.Point(0, -3);
            this.radioButtonR1.Name = "radioButtonR1";
            this.radioButtonR1.Size = new System.Drawing.Size(115, 24);
            this.radioButtonR1.TabIndex = 144;
            this.radioButtonR1.TabStop = true;
            this.radioButtonR1.Text = "[간편장부] 기준";
            this.radioButtonR1.UseVisualStyleBackColor = false;
            // 
            // radioButtonR2
            // 
            this.radioButtonR2.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonR2.Location = new System.Drawing.Point(117, -3);
            this.radioButtonR2.Name = "radioButtonR2";
            this.radioButtonR2.Size = new System.Drawing.Size(104, 24);
            this.radioButtonR2.TabIndex = 145;
            this.radioButtonR2.Text = "[증빙서] 기준";
            this.radioButtonR2.UseVisualStyleBackColor = false;
            this.radioButtonR2.CheckedChanged += new System.EventHandler(this.radioButtonR2_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.radioButtonG1);
            this.panel4.Controls.Add(this.radioButtonG2);
            this.panel4.Location = new System.Drawing.Point(649, 33);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(235, 21);
            this.panel4.TabIndex = 157;
            // 
            // radioButtonG1
            // 
            this.radioButtonG1.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonG1.Checked = true;
            this.radioButtonG1.Location = new System.Drawing.Point(4, -1);
            this.radioButtonG1.Name = "radioButtonG1";
            this.radioButtonG1.Size = new System.Drawing.Size(115, 24);
            this.radioButtonG1.TabIndex = 144;
            this.radioButtonG1.TabStop = true;
            this.radioButtonG1.Text = "[간편장부] 기준";
            this.radioButtonG1.UseVisualStyleBackColor = false;
            // 
            // radioButtonG2
            // 
            this.radioButtonG2.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonG2.Location = new System.Drawing.Point(121, -1);
            this.radioButtonG2.Name = "radioButtonG2";
            this.radioButtonG2.Size = new System.Drawing.Size(104, 24);
            this.radioButtonG2.TabIndex = 145;
            this.radioButtonG2.Text = "[증빙서] 기준";
            this.radioButtonG2.UseVisualStyleBackColor = false;
            this.radioButtonG2.CheckedChanged += new System.EventHandler(this.radioButtonG2_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.radioButton1);
            this.panel3.Controls.Add(this.radioButton2);
            this.panel3.Location = new System.Drawing.Point(653, 13);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(235, 19);
            this.panel3.TabIndex = 156;
            // 
            // radioButton1
            // 
            this.radioButton1.BackColor = System.Drawing.Color.Transparent;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(0, -3);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(115, 24);
            this.radioButton1.TabIndex = 144;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "[간편장부] 기준";
            this.radioButton1.UseVisualStyleBackColor = false;
            // 
            // radioButton2
            // 
            this.radioButton2.BackColor = System.Drawing.Color.Transparent;
            this.radioButton2.Location = new System.Drawing.Point(117, -3);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(104, 24);
            this.radioButton2.TabIndex = 145;
            this.radioButton2.Text = "[증빙서] 기준";
            this.radioButton2.UseVisualStyleBackColor = false;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(574, 37);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(82, 15);
            this.label12.TabIndex = 155;
            this.label12.Text = "계산서 기준 :";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(573, 60);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(83, 15);
            this.label11.TabIndex = 154;
            this.label11.Text = "영수증 기준 :";
            // 
            // checkBoxVat1
            // 
            this.checkBoxVat1.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxVat1.Checked = true;
            this.checkBoxVat1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxVat1.Location = new System.Drawing.Point(286, 35);
            this.checkBoxVat1.Name = "checkBoxVat1";
            this.checkBoxVat1.Size = new System.Drawing.Size(90, 20);
            this.checkBoxVat1.TabIndex = 147;
            this.checkBoxVat1.Text = "세금계산서";
            this.checkBoxVat1.UseVisualStyleBackColor = false;
            this.checkBoxVat1.CheckedChanged += new System.EventHandler(this.checkBoxVat1_CheckedChanged);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(12, 37);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(282, 15);
            this.label10.TabIndex = 153;
            this.label10.Text = "상세 목록 출력 설정 (상호, 수량, 금액 등 출력) :";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(550, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(106, 15);
            this.label6.TabIndex = 152;
            this.label6.Text = "세금계산서 기준 :";
            // 
            // labelReload
            // 
            this.labelReload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelReload.Image = ((System.Drawing.Image)(resources.GetObject("labelReload.Image")));
            this.labelReload.Location = new System.Drawing.Point(420, 11);
            this.labelReload.Name = "labelReload";
            this.labelReload.Size = new System.Drawing.Size(100, 20);
            this.labelReload.TabIndex = 151;
            this.labelReload.Text = "자료 새로 읽기";
            this.labelReload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelReload.Click += new System.EventHandler(this.labelReload_Click);
            // 
            // labelRight
            // 
            this.labelRight.BackColor = System.Drawing.Color.Transparent;
            this.labelRight.Location = new System.Drawing.Point(12, 15);
            this.labelRight.Name = "labelRight";
            this.labelRight.Size = new System.Drawing.Size(43, 15);
            this.labelRight.TabIndex = 150;
            this.labelRight.Text = "범위 :";
            // 
            // checkBoxVat3
            // 
            this.checkBoxVat3.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxVat3.Checked = true;
            this.checkBoxVat3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxVat3.Location = new System.Drawing.Point(296, 162);
            this.checkBoxVat3.Name = "checkBoxVat3";
            this.checkBoxVat3.Size = new System.Drawing.Size(197, 20);
            this.checkBoxVat3.TabIndex = 149;
            this.checkBoxVat3.Text = "부가세 있는 자료는 모두 출력";
            this.checkBoxVat3.UseVisualStyleBackColor = false;
            this.checkBoxVat3.Visible = false;
            this.checkBoxVat3.CheckedChanged += new System.EventHandler(this.checkBoxVat3_CheckedChanged);
            // 
            // checkBoxVat2
            // 
            this.checkBoxVat2.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxVat2.Checked = true;
            this.checkBoxVat2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxVat2.Location = new System.Drawing.Point(377, 35);
            this.checkBoxVat2.Name = "checkBoxVat2";
            this.checkBoxVat2.Size = new System.Drawing.Size(89, 20);
            this.checkBoxVat2.TabIndex = 148;
            this.checkBoxVat2.Text = "신용카드";
            this.checkBoxVat2.UseVisualStyleBackColor = false;
            this.checkBoxVat2.CheckedChanged += new System.EventHandler(this.checkBoxVat2_CheckedChanged);
            // 
            // comboBoxMonth
            // 
            this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonth.Items.AddRange(new object[] {
            "1 분기",
            "2 분기",
            "3 분기",
            "4 분기",
            "1 기",
            "2 기"});
            this.comboBoxMonth.Location = new System.Drawing.Point(140, 11);
            this.comboBoxMonth.Name = "comboBoxMonth";
            this.comboBoxMonth.Size = new System.Drawing.Size(87, 20);
            this.comboBoxMonth.TabIndex = 141;
            this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.Items.AddRange(new object[] {
            "2007 년"});
            this.comboBoxYear.Location = new System.Drawing.Point(56, 11);
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(83, 20);
            this.comboBoxYear.TabIndex = 140;
            this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.CustomFormat = "yyyy/MM/dd";
            this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerTo.Location = new System.Drawing.Point(333, 11);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(86, 21);
            this.dateTimePickerTo.TabIndex = 143;
            this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(316, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(16, 13);
            this.label4.TabIndex = 138;
            this.label4.Text = "~";
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.CustomFormat = "yyyy/MM/dd";
            this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerFrom.Location = new System.Drawing.Point(228, 11);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(85, 21);
            this.dateTimePickerFrom.TabIndex = 142;
            this.dateTimePickerFrom.Value = new System.DateTime(2007, 11, 19, 0, 0, 0, 0);
            this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(900, 12);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(76, 20);
            this.labelPrint.TabIndex = 129;
            this.labelPrint.Text = "프 린 트";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 81);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(992, 489);
            this.panel1.TabIndex = 136;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxGongje);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.textBoxData7);
            this.groupBox2.Controls.Add(this.textBoxData1);
            this.groupBox2.Controls.Add(this.textBoxData6);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.textBoxData5);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.textBoxData4);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.textBoxData3);
            this.groupBox2.Controls.Add(this.textBoxData2);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(16, 379);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(962, 136);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " 부가세 계산 ";
            // 
            // textBoxGongje
            // 
            this.textBoxGongje.Location = new System.Drawing.Point(217, 51);
            this.textBoxGongje.Name = "textBoxGongje";
            this.textBoxGongje.Size = new System.Drawing.Size(48, 21);
            this.textBoxGongje.TabIndex = 25;
            this.textBoxGongje.Text = "0.013";
            this.textBoxGongje.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxGongje.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxGongje_KeyUp);
            this.textBoxGongje.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxGongje_KeyPress);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(11, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(250, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "(3) 신용카드+현금영수증 공제 : (2) * 0.013";
            // 
            // textBoxData7
            // 
            this.textBoxData7.Location = new System.Drawing.Point(271, 50);
            this.textBoxData7.Name = "textBoxData7";
            this.textBoxData7.ReadOnly = true;
            this.textBoxData7.Size = new System.Drawing.Size(198, 21);
            this.textBoxData7.TabIndex = 3;
            this.textBoxData7.Text = "0";
            this.textBoxData7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxData1
            // 
            this.textBoxData1.Location = new System.Drawing.Point(271, 26);
            this.textBoxData1.Name = "textBoxData1";
            this.textBoxData1.ReadOnly = true;
            this.textBoxData1.Size = new System.Drawing.Size(198, 21);
            this.textBoxData1.TabIndex = 1;
            this.textBoxData1.Text = "0";
            this.textBoxData1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxData1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxData1_KeyUp);
            this.textBoxData1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxData1_KeyPress);
            // 
            // textBoxData6
            // 
            this.textBoxData6.Location = new System.Drawing.Point(732, 98);
            this.textBoxData6.Name = "textBoxData6";
            this.textBoxData6.ReadOnly = true;
            this.textBoxData6.Size = new System.Drawing.Size(198, 21);
            this.textBoxData6.TabIndex = 7;
            this.textBoxData6.Text = "0";
            this.textBoxData6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxData6.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxData6_KeyUp);
            this.textBoxData6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxData6_KeyPress);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label3.Location = new System.Drawing.Point(485, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(242, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "(7) 이번 분기 납부 부가세액 : (5) - (6)";
            // 
            // textBoxData5
            // 
            this.textBoxData5.Location = new System.Drawing.Point(732, 74);
            this.textBoxData5.Name = "textBoxData5";
            this.textBoxData5.Size = new System.Drawing.Size(198, 21);
            this.textBoxData5.TabIndex = 6;
            this.textBoxData5.Text = "0";
            this.textBoxData5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxData5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxData5_KeyUp);
            this.textBoxData5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxData5_KeyPress);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(485, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(242, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "(6) 저번 분기 예정 납부";
            // 
            // textBoxData4
            // 
            this.textBoxData4.Location = new System.Drawing.Point(271, 74);
            this.textBoxData4.Name = "textBoxData4";
            this.textBoxData4.ReadOnly = true;
            this.textBoxData4.Size = new System.Drawing.Size(198, 21);
            this.textBoxData4.TabIndex = 5;
            this.textBoxData4.Text = "0";
            this.textBoxData4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxData4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxData4_KeyUp);
            this.textBoxData4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxData4_KeyPress);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(485, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(242, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "(4) 매입 부가세 합계";
            // 
            // textBoxData3
            // 
            this.textBoxData3.Location = new System.Drawing.Point(732, 50);
            this.textBoxData3.Name = "textBoxData3";
            this.textBoxData3.ReadOnly = true;
            this.textBoxData3.Size = new System.Drawing.Size(198, 21);
            this.textBoxData3.TabIndex = 4;
            this.textBoxData3.Text = "0";
            this.textBoxData3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxData3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxData3_KeyUp);
            this.textBoxData3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxData3_KeyPress);
            // 
            // textBoxData2
            // 
            this.textBoxData2.Location = new System.Drawing.Point(732, 26);
            this.textBoxData2.Name = "textBoxData2";
            this.textBoxData2.ReadOnly = true;
            this.textBoxData2.Size = new System.Drawing.Size(198, 21);
            this.textBoxData2.TabIndex = 2;
            this.textBoxData2.Text = "0";
            this.textBoxData2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxData2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxData2_KeyUp);
            this.textBoxData2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxData2_KeyPress);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(11, 31);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(242, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "(1) 매출 부가세 합계";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label8.Location = new System.Drawing.Point(11, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(242, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "(5) 일반 매출 부가세 : (1) - (3) - (4)";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(485, 31);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(242, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "(2) 신용카드 + 현금영수증 매출 합계";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dw_taxPrint);
            this.groupBox1.Controls.Add(this.dw_taxOut);
            this.groupBox1.Location = new System.Drawing.Point(16, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(474, 351);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " 매출 (세금 계산서, 신용카드, 현금영수증, 계산서, 간이영수증)";
            // 
            // dw_taxPrint
            // 
            this.dw_taxPrint.DataWindowObject = "dw_tax_out_list";
            this.dw_taxPrint.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_taxPrint.Icon")));
            this.dw_taxPrint.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_taxPrint.Location = new System.Drawing.Point(5000, 5000);
            this.dw_taxPrint.Name = "dw_taxPrint";
            this.dw_taxPrint.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_taxPrint.Size = new System.Drawing.Size(1, 1);
            this.dw_taxPrint.TabIndex = 1;
            this.dw_taxPrint.Text = "dataWindowControl1";
            this.dw_taxPrint.Visible = false;
            // 
            // dw_taxOut
            // 
            this.dw_taxOut.DataWindowObject = "dw_tax_out_list";
            this.dw_taxOut.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_taxOut.Icon")));
            this.dw_taxOut.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_taxOut.Location = new System.Drawing.Point(14, 25);
            this.dw_taxOut.Name = "dw_taxOut";
            this.dw_taxOut.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_taxOut.Size = new System.Drawing.Size(448, 313);
            this.dw_taxOut.TabIndex = 0;
            this.dw_taxOut.Text = "dataWindowControl1";
            this.dw_taxOut.DoubleClick += new System.EventHandler(this.dw_taxOut_DoubleClick);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dw_taxIn);
            this.groupBox3.Location = new System.Drawing.Point(504, 15);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(474, 351);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " 매입 (세금 계산서, 신용카드,  현금영수증, 계산서, 간이영수증)";
            // 
            // dw_taxIn
            // 
            this.dw_taxIn.DataWindowObject = "dw_tax_out_list";
            this.dw_taxIn.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_taxIn.Icon")));
            this.dw_taxIn.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_taxIn.Location = new System.Drawing.Point(14, 25);
            this.dw_taxIn.Name = "dw_taxIn";
            this.dw_taxIn.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_taxIn.Size = new System.Drawing.Size(448, 313);
            this.dw_taxIn.TabIndex = 0;
            this.dw_taxIn.Text = "dataWindowControl1";
            this.dw_taxIn.DoubleClick += new System.EventHandler(this.dw_taxIn_DoubleClick);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.dw_card);
            this.groupBox4.Location = new System.Drawing.Point(16, 5000);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(474, 192);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = " 매출 신용 카드 ";
            // 
            // dw_card
            // 
            this.dw_card.DataWindowObject = "dw_tax_out_card_list";
            this.dw_card.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_card.Icon")));
            this.dw_card.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_card.Location = new System.Drawing.Point(12, 25);
            this.dw_card.Name = "dw_card";
            this.dw_card.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_card.Size = new System.Drawing.Size(448, 154);
            this.dw_card.TabIndex = 0;
            this.dw_card.Text = "dataWindowControl1";
            this.dw_card.DoubleClick += new System.EventHandler(this.dw_card_DoubleClick);
            // 
            // FormVat
            // 
            this.ClientSize = new System.Drawing.Size(992, 570);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormVat";
            this.ShowInTaskbar = false;
            this.Text = "부가세 계산";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormCodeManager_Load);
            this.Activated += new System.EventHandler(this.FormVat_Activated);
            this.panel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Runs once when the form loads. It reads the company's tax type, fills the year list,
        /// selects the current year and period, and then calls readData.
        /// </summary>
        private void FormCodeManager_Load(object sender, System.EventArgs e)
        {
            string ls_sql = "";

            // The Millionaire.dtz connection is opened only if it is closed, so an already open
            // connection is reused.
            if (oleDbConnection2.State == System.Data.ConnectionState.Closed) oleDbConnection2.Open();

            // ExecuteScalar returns only the first column of the first row, so only the first
            // companyInformation row is read.
            ls_sql = " select ";
            ls_sql += "		cm_tax_type ";
            ls_sql += "	from ";
            ls_sql += "		companyInformation ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);

            // cm_tax_type decides the default period. 0 selects a half-year, and any other value
            // selects a quarter.
            int li_cm_tax_type = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

            // The command is disposed and the connection closed, so readData finds the connection
            // closed and opens it again.
            oleDbCommand1.Dispose();
            oleDbConnection2.Close();

            ib_load = true;
            // The designer's single year item is cleared before the full list is built.
            comboBoxYear.Items.Clear();
            // The loop adds 101 items, for the years 2000 through 2100 inclusive.
            for (int i = 2000; i < 2101; i++)
            {
                comboBoxYear.Items.Add(i.ToString() + " 년");
            }
            // The list runs from 2000 to 2100, so this index is valid only for years in that span.
            comboBoxYear.SelectedIndex = DateTime.Now.Year - 2000;

            // A tax type of 0 selects the half-year item for the current month.
            if (li_cm_tax_type == 0)
            {
                // Months 1 to 6 map to item 4 and months 7 to 12 map to item 5.
                comboBoxMonth.SelectedIndex = ((DateTime.Now.Month - 1) / 6) + 4;
            }
            else
            {
                // Month 8 gives (8 - 1) / 3 = 2, which is the third quarter.
                comboBoxMonth.SelectedIndex = (DateTime.Now.Month - 1) / 3;
            }
            // ib_load is cleared so the readData call below runs.
            ib_load = false;

            // Loads the data for the range set by the combos.
            readData();
        }

        /// <summary>
        /// Rebuilds both lists and boxes (1) to (4) and (7) from the two databases for the current
        /// date range. It then recomputes (5) and (7) through calculData. Every checkbox and radio
        /// button changes which queries run, so each change of theirs calls this method.
        /// </summary>
        private void readData()
        {
            // ib_load is true only while a combo handler is rewriting the pickers, and during the
            // initial load.
            if (ib_load) return;

            // The boxes are reset to "0" and never left empty, so calculData can always parse
            // them.
            textBoxData1.Text = "0";
            textBoxData2.Text = "0";
            textBoxData3.Text = "0";
            textBoxData4.Text = "0";
            textBoxData5.Text = "0";
            textBoxData6.Text = "0";
            // textBoxData7 is box (3). It is reset together with the other boxes.
            textBoxData7.Text = "0";

            // Redraw stays off during the row-by-row inserts and is switched back on only after
            // the lists are sorted.
            dw_card.SetRedrawOff();
            dw_taxIn.SetRedrawOff();
            dw_taxOut.SetRedrawOff();

            // All four DataWindows are emptied, including the hidden print one, so rows from an
            // earlier range never mix with the new ones.
            dw_card.Reset();
            dw_taxIn.Reset();
            dw_taxOut.Reset();
            dw_taxPrint.Reset();

            // li_count holds the number of clientTable rows whose name matches the current list
            // row.
            int li_count = 0;
            // The loading form stays on screen through every query and is closed just before the
            // lists are sorted.
            FormLoading form_loading = new FormLoading();
            form_loading.Show();

            string ls_sql = "";
            int li_row = 0;

            // Dates are built as zero-padded yyyyMMdd strings. The BETWEEN filters compare text,
            // so the padding keeps text order the same as date order. A month of 3 and a day of 5
            // append "0305".
            string ls_From = dateTimePickerFrom.Value.Year.ToString();
            if (dateTimePickerFrom.Value.Month < 10) ls_From += "0" + dateTimePickerFrom.Value.Month.ToString(); else ls_From += dateTimePickerFrom.Value.Month.ToString();
            if (dateTimePickerFrom.Value.Day < 10) ls_From += "0" + dateTimePickerFrom.Value.Day.ToString(); else ls_From += dateTimePickerFrom.Value.Day.ToString();

            // The end date gets the same padding. BETWEEN includes both ends, so the last day of
            // the range counts.
            string ls_To = dateTimePickerTo.Value.Year.ToString();
            if (dateTimePickerTo.Value.Month < 10) ls_To += "0" + dateTimePickerTo.Value.Month.ToString(); else ls_To += dateTimePickerTo.Value.Month.ToString();
            if (dateTimePickerTo.Value.Day < 10) ls_To += "0" + dateTimePickerTo.Value.Day.ToString(); else ls_To += dateTimePickerTo.Value.Day.ToString();


            // Both connections stay open through every query below and are closed together once
            // the boxes are written.
            if (oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
            if (oleDbConnection2.State == System.Data.ConnectionState.Closed) oleDbConnection2.Open();

            // The sales and purchase totals for boxes (1) and (4) take VAT from every source. The
            // money and VAT subtotals take only tax invoice rows and feed the summary rows that
            // appear when checkBoxVat1 is off.
            double ld_tax_out_total = 0;
            double ld_tax_out_money_total = 0;
            double ld_tax_out_vat_total = 0;
            double ld_tax_in_total = 0;
            double ld_tax_in_money_total = 0;
            double ld_tax_in_vat_total = 0;

            // The counts are doubles because they are written with SetItemDouble into the amount
            // column.
            double ld_count_in = 0;
            double ld_count_out = 0;

            // With the tax invoice option set to [증빙서], tax invoices come from taxAccountTable
            // (sales) and taxAccountGetTable (purchases) in taxAccount.dtz. Otherwise they come
            // from noteData in Millionaire.dtz.
            if (radioButton2.Checked)
            {
                // Each group gives one row per registration number and name. Four pay columns and
                // four VAT columns are summed into one money total and one VAT total.
                ls_sql = " select ";
                ls_sql += "		cp_register, cp_name, count(*), sum(ac_pay1 + ac_pay2 + ac_pay3 + ac_pay4), sum(ac_vat1 + ac_vat2 + ac_vat3 + ac_vat4) ";
                ls_sql += " from ";
                ls_sql += "		taxAccountTable ";
                ls_sql += "	where ";
                ls_sql += "		ta_status = '세계' ";
                // ac_year + ac_month + ac_day concatenates text. It must give the same 8-character
                // padded form for the range filter to hold.
                ls_sql += "		and ac_year + ac_month + ac_day between '" + ls_From + "' and '" + ls_To + "' ";
                ls_sql += "	group by ";
                ls_sql += "		cp_register, cp_name ";
                // Results come back in name order, but the final order is set by sortTaxOutList.
                ls_sql += "	order by cp_name asc ";

                // This query runs against taxAccount.dtz.
                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);

                System.Data.OleDb.OleDbDataReader oleDbDataReader1;

                oleDbDataReader1 = oleDbCommand1.ExecuteReader();
                dw_taxOut.Reset();
                while (oleDbDataReader1.Read())
                {
                    // When the tax invoice box is unchecked, no per-partner rows are listed. The
                    // totals still accumulate and become one summary row later.
                    if (checkBoxVat1.Checked)
                    {
                        // InsertRow(0) appends a new row after the last one and returns its
                        // number, which the following SetItem calls use.
                        li_row = dw_taxOut.InsertRow(0);
                        dw_taxOut.SetItemString(li_row, "cp_businesscode", oleDbDataReader1.GetString(0));
                        dw_taxOut.SetItemString(li_row, "cp_name", oleDbDataReader1.GetString(1));
                        // The group count comes back as Int32 and is stored in the numeric amount
                        // column.
                        dw_taxOut.SetItemDouble(li_row, "amount", oleDbDataReader1.GetInt32(2));
                        dw_taxOut.SetItemDouble(li_row, "total_money", oleDbDataReader1.GetDouble(3));
                        dw_taxOut.SetItemDouble(li_row, "total_vat", oleDbDataReader1.GetDouble(4));
                    }

                    // ld_tax_out_total is the VAT that reaches box (1). The money and VAT
                    // subtotals here feed only the tax invoice summary row.
                    ld_tax_out_total += oleDbDataReader1.GetDouble(4);
                    ld_tax_out_money_total += oleDbDataReader1.GetDouble(3);
                    ld_tax_out_vat_total += oleDbDataReader1.GetDouble(4);

                    // The row count goes into the summary row's amount column.
                    ld_count_out += oleDbDataReader1.GetInt32(2);
                }
                // The reader is closed and its command disposed before the lookup loop creates new
                // commands.
                oleDbDataReader1.Close();
                oleDbCommand1.Dispose();

                // DataWindow rows are numbered from 1. For every listed partner whose name is
                // found in clientTable, the registration number is replaced with that client's
                // clientSn.
                for (int i = 1; i < dw_taxOut.RowCount + 1; i++)
                {
                    // Counting first avoids calling ExecuteScalar for clientSn when no client of
                    // that name exists.
                    ls_sql = " select ";
                    ls_sql += "		count(*) ";
                    ls_sql += "	from ";
                    ls_sql += "		clientTable  ";
                    ls_sql += "	where ";
                    ls_sql += "		clientName = ?";

                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                    // The ? placeholder is bound by position, so the parameter name given to
                    // AddWithValue does not affect the match.
                    oleDbCommand1.Parameters.AddWithValue("@clientName", dw_taxOut.GetItemString(i, "cp_name"));
                    try
                    {
                        // A failed count lookup counts as no match, and the row keeps its
                        // registration number.
                        li_count = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                    }
                    catch (Exception e1)
                    {
                        _ = e1.Message;
                        li_count = 0;
                    }

                    oleDbCommand1.Dispose();

                    // Rows with no matching client keep the registration number read from
                    // taxAccountTable.
                    if (li_count > 0)
                    {
                        ls_sql = " select ";
                        ls_sql += "		clientSn ";
                        ls_sql += "	from ";
                        ls_sql += "		clientTable  ";
                        ls_sql += "	where ";
                        ls_sql += "		clientName = ?";

                        oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                        oleDbCommand1.Parameters.AddWithValue("@clientName", dw_taxOut.GetItemString(i, "cp_name"));
                        // With several clients of the same name, ExecuteScalar returns the
                        // clientSn from the first row only.
                        dw_taxOut.SetItemString(i, "cp_businesscode", oleDbCommand1.ExecuteScalar().ToString().Trim());
                        // Each lookup command is disposed before the next row's command is
                        // created.
                        oleDbCommand1.Dispose();
                    }
                }

                // Purchase tax invoices use totalmoney and totaltax and are grouped by
                // businessCode and partner name.
                ls_sql = " select ";
                ls_sql += "		businessCode, cp_name, count(*), sum(totalmoney), sum(totaltax) ";
                ls_sql += "	from ";
                ls_sql += "		taxAccountGetTable ";
                ls_sql += "	where ";
                // Purchases with status '카드' count as tax invoice purchases in this branch.
                ls_sql += "		(ta_status = '세계' or ta_status = '카드') ";
                // buy_date is compared as text with the padded yyyyMMdd bounds.
                ls_sql += "		and buy_date between '" + ls_From + "' and '" + ls_To + "' ";
                ls_sql += "	group by ";
                ls_sql += "		businessCode, cp_name ";
                ls_sql += "	order by cp_name asc ";

                // This query runs on taxAccount.dtz, like the sales query above it.
                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);

                // The same reader variable is reused for the purchase query after the sales reader
                // was closed.
                oleDbDataReader1 = oleDbCommand1.ExecuteReader();
                dw_taxIn.Reset();
                while (oleDbDataReader1.Read())
                {
                    if (checkBoxVat1.Checked)
                    {
                        li_row = dw_taxIn.InsertRow(0);
                        dw_taxIn.SetItemString(li_row, "cp_businesscode", oleDbDataReader1.GetString(0));
                        dw_taxIn.SetItemString(li_row, "cp_name", oleDbDataReader1.GetString(1));
                        dw_taxIn.SetItemDouble(li_row, "amount", oleDbDataReader1.GetInt32(2));
                        dw_taxIn.SetItemDouble(li_row, "total_money", oleDbDataReader1.GetDouble(3));
                        dw_taxIn.SetItemDouble(li_row, "total_vat", oleDbDataReader1.GetDouble(4));
                    }

                    // Each purchase group's VAT goes toward box (4).
                    ld_tax_in_total += oleDbDataReader1.GetDouble(4);

                    ld_tax_in_money_total += oleDbDataReader1.GetDouble(3);
                    ld_tax_in_vat_total += oleDbDataReader1.GetDouble(4);
                    // The purchase count feeds only the amount column of the purchase summary row.
                    ld_count_in += oleDbDataReader1.GetInt32(2);
                }
                oleDbDataReader1.Close();
                oleDbCommand1.Dispose();

                // This is the same name lookup as on the sales side. It replaces the purchase
                // row's businessCode with clientSn when the name matches.
                for (int i = 1; i < dw_taxIn.RowCount + 1; i++)
                {
                    ls_sql = " select ";
                    ls_sql += "		count(*) ";
                    ls_sql += "	from ";
                    ls_sql += "		clientTable  ";
                    ls_sql += "	where ";
                    ls_sql += "		clientName = ?";

                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                    oleDbCommand1.Parameters.AddWithValue("@clientName", dw_taxIn.GetItemString(i, "cp_name"));
                    try
                    {
                        li_count = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                    }
                    catch (Exception e1)
                    {
                        _ = e1.Message;
                        li_count = 0;
                    }

                    oleDbCommand1.Dispose();

                    if (li_count > 0)
                    {
                        ls_sql = " select ";
                        ls_sql += "		clientSn ";
                        ls_sql += "	from ";
                        ls_sql += "		clientTable  ";
                        ls_sql += "	where ";
                        ls_sql += "		clientName = ?";

                        oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                        oleDbCommand1.Parameters.AddWithValue("@clientName", dw_taxIn.GetItemString(i, "cp_name"));
                        dw_taxIn.SetItemString(i, "cp_businesscode", oleDbCommand1.ExecuteScalar().ToString().Trim());
                        oleDbCommand1.Dispose();
                    }
                }

            }
            else
            {
                // noteRecipt 3 rows form the per-partner tax invoice list. The a_ columns feed the
                // sales list and the b_ columns feed the purchase list. The <> 0 filter drops
                // notes that carry nothing on this side.
                ls_sql = " select ";
                ls_sql += "		noteCompany, count(*), sum(a_money), sum(a_tax) ";
                ls_sql += "	from ";
                ls_sql += "		noteData ";
                ls_sql += "	where ";
                ls_sql += "		noteRecipt = 3 ";
                ls_sql += "		and a_money + a_tax <> 0 ";
                // noteDate is compared as text, so it must also be stored in the padded yyyyMMdd
                // form.
                ls_sql += "		and noteDate between '" + ls_From + "' and '" + ls_To + "' ";
                ls_sql += "	group by ";
                ls_sql += "		noteCompany ";
                ls_sql += "	order by noteCompany asc ";

                // The list is emptied again just before its rows are inserted.
                dw_taxOut.Reset();

                // This branch reads only from Millionaire.dtz.
                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                System.Data.OleDb.OleDbDataReader oleDbDataReader1;

                oleDbDataReader1 = oleDbCommand1.ExecuteReader();

                while (oleDbDataReader1.Read())
                {
                    if (checkBoxVat1.Checked)
                    {
                        li_row = dw_taxOut.InsertRow(0);

                        // noteData has no registration column. cp_businesscode stays unset until
                        // the clientTable lookup below fills it.
                        dw_taxOut.SetItemString(li_row, "cp_name", oleDbDataReader1.GetString(0));
                        // Without a registration column the fields shift by one. Name is 0, count
                        // is 1, money is 2 and tax is 3.
                        dw_taxOut.SetItemDouble(li_row, "amount", oleDbDataReader1.GetInt32(1));
                        dw_taxOut.SetItemDouble(li_row, "total_money", oleDbDataReader1.GetDouble(2));
                        dw_taxOut.SetItemDouble(li_row, "total_vat", oleDbDataReader1.GetDouble(3));
                    }

                    // Tax invoice VAT from noteData goes toward box (1) exactly as in the other
                    // branch.
                    ld_tax_out_total += oleDbDataReader1.GetDouble(3);
                    ld_tax_out_money_total += oleDbDataReader1.GetDouble(2);
                    ld_tax_out_vat_total += oleDbDataReader1.GetDouble(3);

                    ld_count_out += oleDbDataReader1.GetInt32(1);
                }
                oleDbDataReader1.Close();
                oleDbCommand1.Dispose();

                // Only matched names get a cp_businesscode. Unmatched rows keep it empty on screen
                // and on the printout.
                for (int i = 1; i < dw_taxOut.RowCount + 1; i++)
                {
                    ls_sql = " select ";
                    ls_sql += "		count(*) ";
                    ls_sql += "	from ";
                    ls_sql += "		clientTable  ";
                    ls_sql += "	where ";
                    ls_sql += "		clientName = ?";

                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                    oleDbCommand1.Parameters.AddWithValue("@clientName", dw_taxOut.GetItemString(i, "cp_name"));
                    try
                    {
                        li_count = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                    }
                    catch (Exception e1)
                    {
                        _ = e1.Message;
                        li_count = 0;
                    }

                    oleDbCommand1.Dispose();

                    if (li_count > 0)
                    {
                        ls_sql = " select ";
                        ls_sql += "		clientSn ";
                        ls_sql += "	from ";
                        ls_sql += "		clientTable  ";
                        ls_sql += "	where ";
                        ls_sql += "		clientName = ?";

                        oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                        oleDbCommand1.Parameters.AddWithValue("@clientName", dw_taxOut.GetItemString(i, "cp_name"));
                        dw_taxOut.SetItemString(i, "cp_businesscode", oleDbCommand1.ExecuteScalar().ToString().Trim());
                        oleDbCommand1.Dispose();
                    }
                }



                ls_sql = " select ";
                // The purchase side uses the b_ money and tax columns of the same noteRecipt 3
                // notes.
                ls_sql += "		noteCompany, count(*), sum(b_money), sum(b_tax) ";
                ls_sql += "	from ";
                ls_sql += "		noteData ";
                ls_sql += "	where ";
                ls_sql += "		noteRecipt = 3 ";
                ls_sql += "		and b_money + b_tax <> 0 ";
                ls_sql += "		and noteDate between '" + ls_From + "' and '" + ls_To + "' ";
                ls_sql += "	group by ";
                ls_sql += "		noteCompany ";
                ls_sql += "	order by noteCompany asc ";

                // The purchase list is emptied again before its rows go in.
                dw_taxIn.Reset();
                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                oleDbDataReader1 = oleDbCommand1.ExecuteReader();
                while (oleDbDataReader1.Read())
                {
                    if (checkBoxVat1.Checked)
                    {
                        // Per-partner purchase rows are added only while checkBoxVat1 is checked.
                        li_row = dw_taxIn.InsertRow(0);
                        dw_taxIn.SetItemString(li_row, "cp_name", oleDbDataReader1.GetString(0));
                        dw_taxIn.SetItemDouble(li_row, "amount", oleDbDataReader1.GetInt32(1));
                        dw_taxIn.SetItemDouble(li_row, "total_money", oleDbDataReader1.GetDouble(2));
                        dw_taxIn.SetItemDouble(li_row, "total_vat", oleDbDataReader1.GetDouble(3));
                    }

                    // Purchase VAT from noteData goes toward box (4).
                    ld_tax_in_total += oleDbDataReader1.GetDouble(3);

                    ld_tax_in_money_total += oleDbDataReader1.GetDouble(2);
                    ld_tax_in_vat_total += oleDbDataReader1.GetDouble(3);
                    ld_count_in += oleDbDataReader1.GetInt32(1);
                }
                oleDbDataReader1.Close();
                oleDbCommand1.Dispose();

                // This is the same lookup as for sales, run over the purchase rows.
                for (int i = 1; i < dw_taxIn.RowCount + 1; i++)
                {
                    ls_sql = " select ";
                    ls_sql += "		count(*) ";
                    ls_sql += "	from ";
                    ls_sql += "		clientTable  ";
                    ls_sql += "	where ";
                    ls_sql += "		clientName = ?";

                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                    oleDbCommand1.Parameters.AddWithValue("@clientName", dw_taxIn.GetItemString(i, "cp_name"));
                    try
                    {
                        li_count = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                    }
                    catch (Exception e1)
                    {
                        _ = e1.Message;
                        li_count = 0;
                    }
                    oleDbCommand1.Dispose();

                    if (li_count > 0)
                    {
                        ls_sql = " select ";
                        ls_sql += "		clientSn ";
                        ls_sql += "	from ";
                        ls_sql += "		clientTable  ";
                        ls_sql += "	where ";
                        ls_sql += "		clientName = ?";

                        oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                        oleDbCommand1.Parameters.AddWithValue("@clientName", dw_taxIn.GetItemString(i, "cp_name"));
                        dw_taxIn.SetItemString(i, "cp_businesscode", oleDbCommand1.ExecuteScalar().ToString().Trim());
                        oleDbCommand1.Dispose();
                    }
                }
            }

            // When the card box is checked, noteRecipt 4 sales are listed per partner, and their
            // VAT is added to box (1) here. When it is unchecked, the single card total further
            // down adds the VAT instead.
            if (checkBoxVat2.Checked)
            {
                // Card sales are grouped per partner from noteData noteRecipt 4. Unlike the period
                // totals below, they are not filtered by cashNoteOnly.
                ls_sql = " select ";
                ls_sql += "		noteCompany, count(*), sum(a_money), sum(a_tax) ";
                ls_sql += "	from ";
                ls_sql += "		noteData ";
                ls_sql += "	where ";
                ls_sql += "		noteRecipt = 4 ";
                ls_sql += "		and a_money + a_tax <> 0 ";
                ls_sql += "		and noteDate between '" + ls_From + "' and '" + ls_To + "' ";
                ls_sql += "	group by ";
                ls_sql += "		noteCompany ";
                ls_sql += "	order by noteCompany asc ";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                // A new reader variable is declared because this block is a separate scope from
                // the tax invoice branches.
                System.Data.OleDb.OleDbDataReader oleDbDataReader1;

                oleDbDataReader1 = oleDbCommand1.ExecuteReader();

                while (oleDbDataReader1.Read())
                {
                    // Card rows are appended after any tax invoice rows already in the list.
                    li_row = dw_taxOut.InsertRow(0);

                    // The "(카드) " prefix marks card rows in the same list as the tax invoice rows.
                    dw_taxOut.SetItemString(li_row, "cp_name", "(카드) " + oleDbDataReader1.GetString(0));
                    dw_taxOut.SetItemDouble(li_row, "amount", oleDbDataReader1.GetInt32(1));
                    dw_taxOut.SetItemDouble(li_row, "total_money", oleDbDataReader1.GetDouble(2));
                    dw_taxOut.SetItemDouble(li_row, "total_vat", oleDbDataReader1.GetDouble(3));

                    // Card VAT is added to box (1) but not to the tax invoice subtotals, so the
                    // tax invoice summary row leaves card data out.
                    ld_tax_out_total += oleDbDataReader1.GetDouble(3);
                }
                // The reader is closed before the lookup loop below creates its commands.
                oleDbDataReader1.Close();
                oleDbCommand1.Dispose();

                // The lookup walks every row in the list, including the tax invoice rows. The
                // prefix is removed first so card rows match the bare partner name.
                for (int i = 1; i < dw_taxOut.RowCount + 1; i++)
                {
                    ls_sql = " select ";
                    ls_sql += "		count(*) ";
                    ls_sql += "	from ";
                    ls_sql += "		clientTable  ";
                    ls_sql += "	where ";
                    ls_sql += "		clientName = ?";

                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                    // Rows without the prefix are unchanged by Replace, so tax invoice rows are
                    // looked up again under their own name.
                    oleDbCommand1.Parameters.AddWithValue("@clientName", dw_taxOut.GetItemString(i, "cp_name").Replace("(카드) ", ""));
                    try
                    {
                        li_count = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                    }
                    catch (Exception e1)
                    {
                        _ = e1.Message;
                        li_count = 0;
                    }

                    oleDbCommand1.Dispose();

                    if (li_count > 0)
                    {
                        ls_sql = " select ";
                        ls_sql += "		clientSn ";
                        ls_sql += "	from ";
                        ls_sql += "		clientTable  ";
                        ls_sql += "	where ";
                        ls_sql += "		clientName = ?";

                        oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                        oleDbCommand1.Parameters.AddWithValue("@clientName", dw_taxOut.GetItemString(i, "cp_name").Replace("(카드) ", ""));
                        // The clientSn found is trimmed before it is stored as the displayed code.
                        dw_taxOut.SetItemString(i, "cp_businesscode", oleDbCommand1.ExecuteScalar().ToString().Trim());
                        oleDbCommand1.Dispose();
                    }
                }

                // Card purchases are grouped per partner from the b_ columns of noteRecipt 4.
                ls_sql = " select ";
                ls_sql += "		noteCompany, count(*), sum(b_money), sum(b_tax) ";
                ls_sql += "	from ";
                ls_sql += "		noteData ";
                ls_sql += "	where ";
                ls_sql += "		noteRecipt = 4 ";
                ls_sql += "		and b_money + b_tax <> 0 ";
                ls_sql += "		and noteDate between '" + ls_From + "' and '" + ls_To + "' ";
                ls_sql += "	group by ";
                ls_sql += "		noteCompany ";
                ls_sql += "	order by noteCompany asc ";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                oleDbDataReader1 = oleDbCommand1.ExecuteReader();
                while (oleDbDataReader1.Read())
                {
                    // The same "(카드) " prefix marks card purchase rows.
                    li_row = dw_taxIn.InsertRow(0);
                    dw_taxIn.SetItemString(li_row, "cp_name", "(카드) " + oleDbDataReader1.GetString(0));
                    dw_taxIn.SetItemDouble(li_row, "amount", oleDbDataReader1.GetInt32(1));
                    dw_taxIn.SetItemDouble(li_row, "total_money", oleDbDataReader1.GetDouble(2));
                    dw_taxIn.SetItemDouble(li_row, "total_vat", oleDbDataReader1.GetDouble(3));

                    // Card purchase VAT goes toward box (4) only in this per-partner mode.
                    ld_tax_in_total += oleDbDataReader1.GetDouble(3);
                }
                oleDbDataReader1.Close();
                oleDbCommand1.Dispose();

                // The purchase lookup also runs over every row, with the card prefix removed.
                for (int i = 1; i < dw_taxIn.RowCount + 1; i++)
                {
                    ls_sql = " select ";
                    ls_sql += "		count(*) ";
                    ls_sql += "	from ";
                    ls_sql += "		clientTable  ";
                    ls_sql += "	where ";
                    ls_sql += "		clientName = ?";

                    oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                    oleDbCommand1.Parameters.AddWithValue("@clientName", dw_taxIn.GetItemString(i, "cp_name").Replace("(카드) ", ""));
                    try
                    {
                        li_count = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                    }
                    catch (Exception e1)
                    {
                        _ = e1.Message;
                        li_count = 0;
                    }

                    oleDbCommand1.Dispose();

                    if (li_count > 0)
                    {
                        ls_sql = " select ";
                        ls_sql += "		clientSn ";
                        ls_sql += "	from ";
                        ls_sql += "		clientTable  ";
                        ls_sql += "	where ";
                        ls_sql += "		clientName = ?";

                        oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                        oleDbCommand1.Parameters.AddWithValue("@clientName", dw_taxIn.GetItemString(i, "cp_name").Replace("(카드) ", ""));
                        dw_taxIn.SetItemString(i, "cp_businesscode", oleDbCommand1.ExecuteScalar().ToString().Trim());
                        oleDbCommand1.Dispose();
                    }
                }
            }

            // InsertRow(1) places the summary row before the first row. The final order comes from
            // the sort at the end of this method.
            if (!checkBoxVat1.Checked)
            {
                li_row = dw_taxOut.InsertRow(1);
                // The bracketed name marks this as a summary row, not a partner.
                dw_taxOut.SetItemString(li_row, "cp_name", "[세금계산서 총매출]");
                dw_taxOut.SetItemDouble(li_row, "total_money", ld_tax_out_money_total);
                dw_taxOut.SetItemDouble(li_row, "total_vat", ld_tax_out_vat_total);
                // The count is the total of all the group counts, that is, the number of tax
                // invoice records.
                dw_taxOut.SetItemDouble(li_row, "amount", ld_count_out);
            }

            // Holds (2), the money plus VAT of card and cash receipt sales. It is collected
            // whatever the card box says, and the deduction rate later turns it into (3).
            double ld_tax_out_total_and_card = 0;

            // This query has no group by, so it returns one row. When nothing matches, its sums
            // are null, GetDouble throws, and the catch leaves the totals as they were.
            ls_sql = " select ";
            // The columns are money sum, tax sum and record count, read as 0, 1 and 2.
            ls_sql += "		sum(a_money), sum(a_tax), count(*) ";
            ls_sql += "	from ";
            ls_sql += "		noteData ";
            ls_sql += "	where ";
            ls_sql += "		noteRecipt = 4 ";
            ls_sql += "		and a_money + a_tax <> 0 ";
            // Only notes with cashNoteOnly = 'N' enter these period totals.
            ls_sql += "		and cashNoteOnly = 'N' ";
            ls_sql += "		and noteDate between '" + ls_From + "' and '" + ls_To + "' ";

            // The card total query runs on Millionaire.dtz.
            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
            dw_card.Reset();

            System.Data.OleDb.OleDbDataReader oleDbDataReader2;

            oleDbDataReader2 = oleDbCommand1.ExecuteReader();
            try
            {
                while (oleDbDataReader2.Read())
                {
                    // A card total row and its VAT are added only when the card box is unchecked.
                    // Otherwise the per-partner card rows above have already counted that VAT.
                    if (!checkBoxVat2.Checked)
                    {
                        // Card sales VAT reaches box (1) here only in total mode, so it is never
                        // counted twice.
                        ld_tax_out_total += oleDbDataReader2.GetDouble(1);

                        // InsertRow(1) places the card total row ahead of the current first row.
                        li_row = dw_taxOut.InsertRow(1);
                        dw_taxOut.SetItemString(li_row, "cp_name", "[신용카드 총매출]");
                        dw_taxOut.SetItemDouble(li_row, "total_money", oleDbDataReader2.GetDouble(0));
                        dw_taxOut.SetItemDouble(li_row, "total_vat", oleDbDataReader2.GetDouble(1));
                        dw_taxOut.SetItemDouble(li_row, "amount", oleDbDataReader2.GetInt32(2));
                    }

                    // Card money and VAT go into (2) in both cases.
                    ld_tax_out_total_and_card += oleDbDataReader2.GetDouble(0) + oleDbDataReader2.GetDouble(1);
                }
            }
            catch (Exception e1)
            {
                _ = e1.Message;
            }
            oleDbDataReader2.Close();
            oleDbCommand1.Dispose();

            // Cash receipt sales are noteRecipt 1, taken as one period total.
            ls_sql = " select ";
            ls_sql += "		sum(a_money), sum(a_tax), count(*) ";
            ls_sql += "	from ";
            ls_sql += "		noteData ";
            ls_sql += "	where ";
            ls_sql += "		noteRecipt = 1 ";
            ls_sql += "		and a_money + a_tax <> 0 ";
            ls_sql += "		and cashNoteOnly = 'N' ";
            ls_sql += "		and noteDate between '" + ls_From + "' and '" + ls_To + "' ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
            dw_card.Reset();
            try
            {
                // Here ExecuteReader runs inside the try, so a failing query is also caught.
                oleDbDataReader2 = oleDbCommand1.ExecuteReader();
                while (oleDbDataReader2.Read())
                {
                    // InsertRow(2) puts the row in second place. The final order is set by the
                    // sort anyway.
                    li_row = dw_taxOut.InsertRow(2);
                    dw_taxOut.SetItemString(li_row, "cp_name", "[현금영수증 총매출]");
                    dw_taxOut.SetItemDouble(li_row, "total_money", oleDbDataReader2.GetDouble(0));
                    dw_taxOut.SetItemDouble(li_row, "total_vat", oleDbDataReader2.GetDouble(1));

                    ld_tax_out_total_and_card += oleDbDataReader2.GetDouble(0) + oleDbDataReader2.GetDouble(1);
                    // Cash receipt VAT always counts toward box (1) and its gross toward (2).
                    ld_tax_out_total += oleDbDataReader2.GetDouble(1);
                    // The record count fills the amount column of the cash receipt row.
                    dw_taxOut.SetItemDouble(li_row, "amount", oleDbDataReader2.GetInt32(2));
                }
            }
            catch (Exception e1)
            {
                _ = e1.Message;
            }
            // The reader is closed after the try, whether or not its rows were read.
            oleDbDataReader2.Close();
            oleDbCommand1.Dispose();


            // With [간편장부] set, bills (계산서) come from noteData noteRecipt 2 as one total. With
            // [증빙서] set, they come from taxAccountTable status '계'.
            if (radioButtonG1.Checked)
            {
                // The noteData bill total is one row with money, tax and count, read as 0, 1 and
                // 2.
                ls_sql = " select ";
                ls_sql += "		sum(a_money), sum(a_tax), count(*) ";
                ls_sql += "	from ";
                ls_sql += "		noteData ";
                ls_sql += "	where ";
                ls_sql += "		noteRecipt = 2 ";
                ls_sql += "		and a_money + a_tax <> 0 ";
                ls_sql += "		and cashNoteOnly = 'N' ";
                ls_sql += "		and noteDate between '" + ls_From + "' and '" + ls_To + "' ";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                dw_card.Reset();
                try
                {
                    oleDbDataReader2 = oleDbCommand1.ExecuteReader();
                    while (oleDbDataReader2.Read())
                    {
                        li_row = dw_taxOut.InsertRow(2);
                        dw_taxOut.SetItemString(li_row, "cp_name", "[계산서 총매출]");
                        dw_taxOut.SetItemDouble(li_row, "total_money", oleDbDataReader2.GetDouble(0));
                        dw_taxOut.SetItemDouble(li_row, "total_vat", oleDbDataReader2.GetDouble(1));
                        dw_taxOut.SetItemDouble(li_row, "amount", oleDbDataReader2.GetInt32(2));
                        // Bill VAT from noteData goes toward box (1).
                        ld_tax_out_total += oleDbDataReader2.GetDouble(1);
                    }
                }
                catch (Exception e1)
                {
                    _ = e1.Message;
                }
                oleDbDataReader2.Close();
                oleDbCommand1.Dispose();
            }
            else
            {
                // This query is grouped by partner, so each partner gives its own row under the
                // same "[계산서 총매출]" label. Its VAT is added per row.
                ls_sql = " select ";
                // The same pay and VAT sums as the tax invoice query, limited to status '계'.
                ls_sql += "		sum(ac_pay1 + ac_pay2 + ac_pay3 + ac_pay4), sum(ac_vat1 + ac_vat2 + ac_vat3 + ac_vat4), count(*) ";
                ls_sql += " from ";
                ls_sql += "		taxAccountTable ";
                ls_sql += "	where ";
                ls_sql += "		ta_status = '계' ";
                ls_sql += "		and ac_year + ac_month + ac_day between '" + ls_From + "' and '" + ls_To + "' ";
                ls_sql += "	group by ";
                ls_sql += "		cp_register, cp_name ";
                ls_sql += "	order by cp_name asc ";

                // Bill rows in this mode come from taxAccount.dtz.
                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                dw_card.Reset();
                try
                {
                    oleDbDataReader2 = oleDbCommand1.ExecuteReader();
                    while (oleDbDataReader2.Read())
                    {
                        li_row = dw_taxOut.InsertRow(2);
                        dw_taxOut.SetItemString(li_row, "cp_name", "[계산서 총매출]");
                        dw_taxOut.SetItemDouble(li_row, "total_money", oleDbDataReader2.GetDouble(0));
                        dw_taxOut.SetItemDouble(li_row, "total_vat", oleDbDataReader2.GetDouble(1));
                        dw_taxOut.SetItemDouble(li_row, "amount", oleDbDataReader2.GetInt32(2));
                        // Each partner's bill VAT is added to box (1) separately.
                        ld_tax_out_total += oleDbDataReader2.GetDouble(1);
                    }
                }
                catch (Exception e1)
                {
                    _ = e1.Message;
                }
                oleDbDataReader2.Close();
                oleDbCommand1.Dispose();
            }

            // With [간편장부] set, simple receipts come from noteData noteRecipt 0. With [증빙서] set,
            // they come from taxAccountTable status '영' with a fixed VAT of 0.
            if (radioButtonR1.Checked)
            {
                // Simple receipt sales are noteRecipt 0, taken as one period total.
                ls_sql = " select ";
                ls_sql += "		sum(a_money), sum(a_tax), count(*) ";
                ls_sql += "	from ";
                ls_sql += "		noteData ";
                ls_sql += "	where ";
                ls_sql += "		noteRecipt = 0 ";
                ls_sql += "		and a_money + a_tax <> 0 ";
                ls_sql += "		and cashNoteOnly = 'N' ";
                ls_sql += "		and noteDate between '" + ls_From + "' and '" + ls_To + "' ";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                dw_card.Reset();
                try
                {
                    oleDbDataReader2 = oleDbCommand1.ExecuteReader();
                    while (oleDbDataReader2.Read())
                    {
                        li_row = dw_taxOut.InsertRow(2);
                        dw_taxOut.SetItemString(li_row, "cp_name", "[간이영수증 총매출]");
                        dw_taxOut.SetItemDouble(li_row, "total_money", oleDbDataReader2.GetDouble(0));
                        dw_taxOut.SetItemDouble(li_row, "total_vat", oleDbDataReader2.GetDouble(1));
                        dw_taxOut.SetItemDouble(li_row, "amount", oleDbDataReader2.GetInt32(2));
                        // Simple receipt VAT from noteData goes toward box (1).
                        ld_tax_out_total += oleDbDataReader2.GetDouble(1);
                    }
                }
                catch (Exception e1)
                {
                    _ = e1.Message;
                }
                oleDbDataReader2.Close();
                oleDbCommand1.Dispose();
            }
            else
            {
                ls_sql = " select ";
                // The VAT column is the constant 0, so these rows add nothing to box (1). This
                // query sums totalmoney, not the ac_pay columns.
                ls_sql += "		sum(totalmoney), 0, count(*) ";
                ls_sql += " from ";
                ls_sql += "		taxAccountTable ";
                ls_sql += "	where ";
                ls_sql += "		ta_status = '영' ";
                ls_sql += "		and ac_year + ac_month + ac_day between '" + ls_From + "' and '" + ls_To + "' ";
                ls_sql += "	group by ";
                ls_sql += "		cp_register, cp_name ";
                ls_sql += "	order by cp_name asc ";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                dw_card.Reset();
                try
                {
                    oleDbDataReader2 = oleDbCommand1.ExecuteReader();
                    while (oleDbDataReader2.Read())
                    {
                        li_row = dw_taxOut.InsertRow(2);
                        dw_taxOut.SetItemString(li_row, "cp_name", "[간이영수증 총매출]");
                        dw_taxOut.SetItemDouble(li_row, "total_money", oleDbDataReader2.GetDouble(0));
                        // The constant column is read with GetInt32 here, unlike the GetDouble
                        // reads in the other branches.
                        dw_taxOut.SetItemDouble(li_row, "total_vat", oleDbDataReader2.GetInt32(1));
                        dw_taxOut.SetItemDouble(li_row, "amount", oleDbDataReader2.GetInt32(2));
                        // This adds the constant 0 to the sales total.
                        ld_tax_out_total += oleDbDataReader2.GetInt32(1);
                    }
                }
                catch (Exception e1)
                {
                    _ = e1.Message;
                }
                oleDbDataReader2.Close();
                oleDbCommand1.Dispose();
            }

            // This is the purchase counterpart of the tax invoice summary row above. It is built
            // from the totals gathered in the tax invoice branch.
            if (!checkBoxVat1.Checked)
            {
                li_row = dw_taxIn.InsertRow(1);
                dw_taxIn.SetItemString(li_row, "cp_name", "[세금계산서 총매입]");
                dw_taxIn.SetItemDouble(li_row, "total_money", ld_tax_in_money_total);
                dw_taxIn.SetItemDouble(li_row, "total_vat", ld_tax_in_vat_total);
                // The count is the number of tax invoice purchase records gathered in the branch
                // above.
                dw_taxIn.SetItemDouble(li_row, "amount", ld_count_in);
            }

            // Cash receipt purchases are noteRecipt 1, taken from the b_ columns as one period
            // total.
            ls_sql = " select ";
            ls_sql += "		sum(b_money), sum(b_tax), count(*) ";
            ls_sql += "	from ";
            ls_sql += "		noteData ";
            ls_sql += "	where ";
            ls_sql += "		noteRecipt = 1 ";
            ls_sql += "		and b_money + b_tax <> 0 ";
            ls_sql += "		and cashNoteOnly = 'N' ";
            ls_sql += "		and noteDate between '" + ls_From + "' and '" + ls_To + "' ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
            dw_card.Reset();
            try
            {
                oleDbDataReader2 = oleDbCommand1.ExecuteReader();
                while (oleDbDataReader2.Read())
                {
                    // Purchase total rows are each placed before the current first row. The sort
                    // at the end then orders them.
                    li_row = dw_taxIn.InsertRow(1);
                    dw_taxIn.SetItemString(li_row, "cp_name", "[현금영수증 총매입]");
                    dw_taxIn.SetItemDouble(li_row, "total_money", oleDbDataReader2.GetDouble(0));
                    dw_taxIn.SetItemDouble(li_row, "total_vat", oleDbDataReader2.GetDouble(1));

                    // Purchase VAT from every source accumulates in ld_tax_in_total, which becomes
                    // box (4).
                    ld_tax_in_total += oleDbDataReader2.GetDouble(1);
                    // The record count fills the amount column of the cash receipt purchase row.
                    dw_taxIn.SetItemDouble(li_row, "amount", oleDbDataReader2.GetInt32(2));
                }
            }
            catch (Exception e1)
            {
                _ = e1.Message;
            }
            oleDbDataReader2.Close();
            oleDbCommand1.Dispose();

            ls_sql = " select ";
            ls_sql += "		sum(b_money), sum(b_tax), count(*) ";
            ls_sql += "	from ";
            ls_sql += "		noteData ";
            ls_sql += "	where ";
            ls_sql += "		noteRecipt = 4 ";
            ls_sql += "		and b_money + b_tax <> 0 ";
            ls_sql += "		and cashNoteOnly = 'N' ";
            ls_sql += "		and noteDate between '" + ls_From + "' and '" + ls_To + "' ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
            dw_card.Reset();
            double ld_card_total_in = 0;

            try
            {
                oleDbDataReader2 = oleDbCommand1.ExecuteReader();
                while (oleDbDataReader2.Read())
                {
                    // This mirrors the sales side. A card purchase total row and its VAT are added
                    // only when the per-partner card purchase rows were not listed.
                    if (!checkBoxVat2.Checked)
                    {
                        // Card purchase VAT reaches box (4) here only in total mode, which mirrors
                        // the sales side.
                        ld_tax_in_total += oleDbDataReader2.GetDouble(1);
                        // The card purchase total row is added only when per-partner card rows
                        // were not listed.
                        li_row = dw_taxIn.InsertRow(1);
                        dw_taxIn.SetItemString(li_row, "cp_name", "[신용카드 총매입]");
                        dw_taxIn.SetItemDouble(li_row, "total_money", oleDbDataReader2.GetDouble(0));
                        dw_taxIn.SetItemDouble(li_row, "total_vat", oleDbDataReader2.GetDouble(1));
                        dw_taxIn.SetItemDouble(li_row, "amount", oleDbDataReader2.GetInt32(2));
                    }
                    ld_card_total_in += oleDbDataReader2.GetDouble(0) + oleDbDataReader2.GetDouble(1);
                }
            }
            catch (Exception e1)
            {
                _ = e1.Message;
            }
            oleDbDataReader2.Close();
            oleDbCommand1.Dispose();

            // radioButtonG1 chooses the bill purchase source in the same way as on the sales side.
            if (radioButtonG1.Checked)
            {
                ls_sql = " select ";
                ls_sql += "		sum(b_money), sum(b_tax), count(*) ";
                ls_sql += "	from ";
                ls_sql += "		noteData ";
                ls_sql += "	where ";
                ls_sql += "		noteRecipt = 2 ";
                ls_sql += "		and b_money + b_tax <> 0 ";
                ls_sql += "		and cashNoteOnly = 'N' ";
                ls_sql += "		and noteDate between '" + ls_From + "' and '" + ls_To + "' ";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                dw_card.Reset();
                try
                {
                    oleDbDataReader2 = oleDbCommand1.ExecuteReader();
                    while (oleDbDataReader2.Read())
                    {
                        li_row = dw_taxIn.InsertRow(1);
                        dw_taxIn.SetItemString(li_row, "cp_name", "[계산서 총매입]");
                        dw_taxIn.SetItemDouble(li_row, "total_money", oleDbDataReader2.GetDouble(0));
                        dw_taxIn.SetItemDouble(li_row, "total_vat", oleDbDataReader2.GetDouble(1));
                        // Bill purchase VAT from noteData goes toward box (4).
                        ld_tax_in_total += oleDbDataReader2.GetDouble(1);
                        dw_taxIn.SetItemDouble(li_row, "amount", oleDbDataReader2.GetInt32(2));
                    }
                }
                catch (Exception e1)
                {
                    _ = e1.Message;
                }
                oleDbDataReader2.Close();
                oleDbCommand1.Dispose();
            }
            else
            {
                // Grouped by partner, so this gives one "[계산서 총매입]" row per partner.
                ls_sql = " select ";
                // Bill purchases in this mode use the totalmoney and totaltax columns of
                // taxAccountGetTable.
                ls_sql += "		sum(totalmoney), sum(totaltax),count(*) ";
                ls_sql += "	from ";
                ls_sql += "		taxAccountGetTable ";
                ls_sql += "	where ";
                ls_sql += "		ta_status = '계' ";
                ls_sql += "		and buy_date between '" + ls_From + "' and '" + ls_To + "' ";
                ls_sql += "	group by ";
                ls_sql += "		businessCode, cp_name ";
                ls_sql += "	order by cp_name asc ";

                // This query reads taxAccount.dtz.
                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                dw_card.Reset();
                try
                {
                    oleDbDataReader2 = oleDbCommand1.ExecuteReader();
                    while (oleDbDataReader2.Read())
                    {
                        li_row = dw_taxIn.InsertRow(1);
                        dw_taxIn.SetItemString(li_row, "cp_name", "[계산서 총매입]");
                        dw_taxIn.SetItemDouble(li_row, "total_money", oleDbDataReader2.GetDouble(0));
                        dw_taxIn.SetItemDouble(li_row, "total_vat", oleDbDataReader2.GetDouble(1));
                        // Each partner's bill purchase VAT is added to box (4).
                        ld_tax_in_total += oleDbDataReader2.GetDouble(1);
                        dw_taxIn.SetItemDouble(li_row, "amount", oleDbDataReader2.GetInt32(2));
                    }
                }
                catch (Exception e1)
                {
                    _ = e1.Message;
                }
                oleDbDataReader2.Close();
                oleDbCommand1.Dispose();
            }

            // radioButtonR1 chooses the simple receipt purchase source.
            if (radioButtonR1.Checked)
            {
                ls_sql = " select ";
                ls_sql += "		sum(b_money), sum(b_tax), count(*) ";
                ls_sql += "	from ";
                ls_sql += "		noteData ";
                ls_sql += "	where ";
                ls_sql += "		noteRecipt = 0 ";
                ls_sql += "		and b_money + b_tax <> 0 ";
                ls_sql += "		and cashNoteOnly = 'N' ";
                ls_sql += "		and noteDate between '" + ls_From + "' and '" + ls_To + "' ";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
                dw_card.Reset();
                try
                {
                    oleDbDataReader2 = oleDbCommand1.ExecuteReader();
                    while (oleDbDataReader2.Read())
                    {
                        li_row = dw_taxIn.InsertRow(1);
                        dw_taxIn.SetItemString(li_row, "cp_name", "[간이영수증 총매입]");
                        dw_taxIn.SetItemDouble(li_row, "total_money", oleDbDataReader2.GetDouble(0));
                        dw_taxIn.SetItemDouble(li_row, "total_vat", oleDbDataReader2.GetDouble(1));
                        // Simple receipt purchase VAT from noteData goes toward box (4).
                        ld_tax_in_total += oleDbDataReader2.GetDouble(1);
                        dw_taxIn.SetItemDouble(li_row, "amount", oleDbDataReader2.GetInt32(2));
                    }
                }
                catch (Exception e1)
                {
                    _ = e1.Message;
                }
                oleDbDataReader2.Close();
                oleDbCommand1.Dispose();
            }
            else
            {
                // Unlike the sales side, receipt purchases in this mode sum their real totaltax
                // instead of a constant 0.
                ls_sql = " select ";
                ls_sql += "		sum(totalmoney), sum(totaltax),count(*) ";
                ls_sql += "	from ";
                ls_sql += "		taxAccountGetTable ";
                ls_sql += "	where ";
                ls_sql += "		ta_status = '영' ";
                ls_sql += "		and buy_date between '" + ls_From + "' and '" + ls_To + "' ";
                ls_sql += "	group by ";
                ls_sql += "		businessCode, cp_name ";
                ls_sql += "	order by cp_name asc ";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                dw_card.Reset();

                try
                {
                    oleDbDataReader2 = oleDbCommand1.ExecuteReader();
                    while (oleDbDataReader2.Read())
                    {
                        li_row = dw_taxIn.InsertRow(1);
                        dw_taxIn.SetItemString(li_row, "cp_name", "[간이영수증 총매입]");
                        dw_taxIn.SetItemDouble(li_row, "total_money", oleDbDataReader2.GetDouble(0));
                        dw_taxIn.SetItemDouble(li_row, "total_vat", oleDbDataReader2.GetDouble(1));
                        // Each partner's receipt purchase VAT is added to box (4).
                        ld_tax_in_total += oleDbDataReader2.GetDouble(1);
                        dw_taxIn.SetItemDouble(li_row, "amount", oleDbDataReader2.GetInt32(2));
                    }
                }
                catch (Exception e1)
                {
                    _ = e1.Message;
                }
                oleDbDataReader2.Close();
                oleDbCommand1.Dispose();
            }


            string ls_data = "";
            // The "n" format groups thousands. Dropping the last three characters removes a
            // two-digit fraction and its separator, for example "1,234.56" becomes "1,234". This
            // relies on the current culture showing two decimals.
            ls_data = ld_tax_out_total.ToString("n");
            ls_data = ls_data.Substring(0, ls_data.Length - 3);
            // textBoxData1 becomes box (1), the sales VAT from every source in the chosen modes.
            textBoxData1.Text = ls_data;

            // Box (2) is written before the rate is applied, so it shows the gross card and cash
            // receipt amount.
            ls_data = ld_tax_out_total_and_card.ToString("n");
            ls_data = ls_data.Substring(0, ls_data.Length - 3);
            textBoxData2.Text = ls_data;

            // The rate comes from the screen each time. A non-numeric entry throws here.
            double ld_gongje = System.Convert.ToDouble(textBoxGongje.Text.Trim());

            // (3) = (2) × rate. For example, 1,000,000 × 0.013 = 13,000.
            ld_tax_out_total_and_card *= ld_gongje;

            // Unlike calculData, the product here is formatted without first being rounded to an
            // integer.
            ls_data = ld_tax_out_total_and_card.ToString("n");

            ls_data = ls_data.Substring(0, ls_data.Length - 3);
            // textBoxData7 is box (3), which calculData subtracts from (1).
            textBoxData7.Text = ls_data;

            // Box (4) is the purchase VAT total gathered from every purchase source.
            ls_data = ld_tax_in_total.ToString("n");
            ls_data = ls_data.Substring(0, ls_data.Length - 3);
            textBoxData3.Text = ls_data;

            // Closing both connections lets the next readData and the Load handler reopen them
            // when needed.
            oleDbConnection2.Close();
            oleDbConnection1.Close();

            // The loading form closes before sorting and repainting start.
            form_loading.Close();

            // The lists are sorted before redraw is turned back on, so the rows are first painted
            // already in their final order.
            sortCardList();
            sortTaxInList();
            sortTaxOutList();

            // Invalidate and Refresh repaint each list at once, now that redraw is on again.
            dw_card.SetRedrawOn();
            dw_card.Invalidate(false);
            dw_card.Refresh();

            dw_taxIn.SetRedrawOn();
            dw_taxIn.Invalidate(false);
            dw_taxIn.Refresh();

            dw_taxOut.SetRedrawOn();
            dw_taxOut.Invalidate(false);
            dw_taxOut.Refresh();
            // This runs last because it parses the boxes written above.
            calculData();
        }

        /// <summary>
        /// Turns the year and period combo selections into the date picker range. Items 0 to 3 are
        /// quarters and items 4 and 5 are half-years.
        /// </summary>
        private void setCalendar()
        {
            // No period is chosen yet. This happens when the year combo changes before the period
            // combo has a selection.
            if (comboBoxMonth.SelectedIndex < 0) return;

            // The year list starts at 2000, so the index is the offset from 2000.
            int ii_year = comboBoxYear.SelectedIndex + 2000;
            // Quarter index 2 gives months 7 to 9.
            int ii_month_f = (comboBoxMonth.SelectedIndex) * 3 + 1;
            // For quarters the end month is three times the next index. Index 2 gives 9.
            int ii_month_t = (comboBoxMonth.SelectedIndex + 1) * 3;

            // Half-year index 5 gives (5 - 4) * 6 + 1 = 7 to (5 - 3) * 6 = 12, and index 4 gives
            // months 1 to 6.
            if (comboBoxMonth.SelectedIndex > 3)
            {
                ii_month_f = (comboBoxMonth.SelectedIndex - 4) * 6 + 1;
                ii_month_t = (comboBoxMonth.SelectedIndex - 3) * 6;
            }

            // The range always starts on day 1 of the first month.
            dateTimePickerFrom.Value = new DateTime(ii_year, ii_month_f, 1);
            // The range ends on the last day of the end month, for example day 30 for month 9.
            dateTimePickerTo.Value = new DateTime(ii_year, ii_month_t, DateTime.DaysInMonth(ii_year, ii_month_t));
        }

        /// <summary>
        /// Choosing a year rewrites both pickers for the selected period and then reloads once.
        /// </summary>
        private void comboBoxYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting the two date pickers raises two ValueChanged events. ib_load makes both of
            // those readData calls return at once, so only the single readData below reloads.
            ib_load = true;
            setCalendar();
            ib_load = false;

            // This runs after ib_load is cleared, so this call queries.
            readData();
        }

        /// <summary>
        /// Choosing a quarter or half-year follows the same sequence as a year change: set the
        /// pickers under the flag, then reload.
        /// </summary>
        private void comboBoxMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            ib_load = true;
            setCalendar();
            ib_load = false;

            readData();
        }

        /// <summary>
        /// Editing a date by hand reloads right away. A change made by setCalendar is held back by
        /// ib_load.
        /// </summary>
        private void dateTimePickerFrom_ValueChanged(object sender, EventArgs e)
        {
            // Each picker reloads on its own, so moving both by hand runs two full reloads.
            readData();
        }

        private void dateTimePickerTo_ValueChanged(object sender, EventArgs e)
        {
            // The end picker reloads with the start picker's current value.
            readData();
        }

        /// <summary>
        /// Only digits, backspace (char 8) and the minus sign reach the box. All other keys are
        /// swallowed.
        /// </summary>
        private void textBoxData1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reformats the box with thousands separators after each key and then recomputes the
        /// summary. Text that does not parse, such as a lone "-", becomes 0.
        /// </summary>
        private void textBoxData1_KeyUp(object sender, KeyEventArgs e)
        {
            // Any exception from reformatting or moving the caret is shown in a message box.
            // calculData still runs after it.
            try
            {
                int li_tax_gubun = 0;
                try
                {
                    // The separators are removed before parsing. Text too large for an Int32 also
                    // falls back to 0.
                    li_tax_gubun = System.Convert.ToInt32(textBoxData1.Text.Replace(",", ""));
                }
                catch (Exception e1)
                {
                    _ = e1.Message;
                    li_tax_gubun = 0;
                }
                // The caret position and length are taken before the text is rewritten, so the
                // caret can be placed again afterward.
                int cursor = textBoxData1.SelectionStart;
                int length = textBoxData1.Text.Length;

                // The format "#,##0" shows whole numbers with grouping, and 0 as "0".
                textBoxData1.Text = String.Format("{0:#,##0}", li_tax_gubun);
                // When reformatting adds a separator, the caret moves one place right so it stays
                // after the typed digit. For example, "1234" with the caret at 4 becomes "1,234"
                // with the caret at 5.
                if (length < textBoxData1.Text.Length)
                {
                    cursor++;
                }

                // Setting Text moves the caret, so the saved position is applied again.
                textBoxData1.SelectionStart = cursor;

            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message);
            }

            // calculData rederives (5) and (7) from the edited box (1).
            calculData();
        }

        /// <summary>
        /// Same key filter for box (2).
        /// </summary>
        private void textBoxData2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }

        private void textBoxData2_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                int li_tax_gubun = 0;
                try
                {
                    // Box (2) is parsed without separators, with 0 as the fallback.
                    li_tax_gubun = System.Convert.ToInt32(textBoxData2.Text.Replace(",", ""));
                }
                catch (Exception e1)
                {
                    _ = e1.Message;
                    li_tax_gubun = 0;
                }
                int cursor = textBoxData2.SelectionStart;
                int length = textBoxData2.Text.Length;

                textBoxData2.Text = String.Format("{0:#,##0}", li_tax_gubun);
                if (length < textBoxData2.Text.Length)
                {
                    cursor++;
                }

                textBoxData2.SelectionStart = cursor;

            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message);
            }

            // Box (2) changed, so (3) is recomputed from it before the summary.
            int ii_data2 = System.Convert.ToInt32(textBoxData2.Text.Replace(",", ""));
            // The rate is read again from its box. A non-numeric rate throws here.
            double ld_gongje = System.Convert.ToDouble(textBoxGongje.Text.Trim());

            // Convert.ToInt32 rounds to the nearest whole number. For example, 1,000,000 × 0.013
            // gives 13,000.
            ii_data2 = System.Convert.ToInt32(ii_data2 * ld_gongje);

            // Formatting an integer with "n" adds ".00", which the next line cuts off.
            string ls_data = ii_data2.ToString("n");

            ls_data = ls_data.Substring(0, ls_data.Length - 3);
            // Box (3) follows box (2) at once, before calculData uses it.
            textBoxData7.Text = ls_data;

            calculData();
        }

        private void textBoxData3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// textBoxData3 is box (4). After it is reformatted, calculData recomputes (5) and (7) from
        /// it.
        /// </summary>
        private void textBoxData3_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                int li_tax_gubun = 0;
                try
                {
                    li_tax_gubun = System.Convert.ToInt32(textBoxData3.Text.Replace(",", ""));
                }
                catch (Exception e1)
                {
                    _ = e1.Message;
                    li_tax_gubun = 0;
                }
                int cursor = textBoxData3.SelectionStart;
                int length = textBoxData3.Text.Length;

                textBoxData3.Text = String.Format("{0:#,##0}", li_tax_gubun);
                if (length < textBoxData3.Text.Length)
                {
                    cursor++;
                }

                textBoxData3.SelectionStart = cursor;

            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message);
            }

            calculData();
        }

        private void textBoxData4_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// textBoxData4 is box (5), which calculData rewrites from (1), (3) and (4) after every
        /// key.
        /// </summary>
        private void textBoxData4_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                int li_tax_gubun = 0;
                try
                {
                    li_tax_gubun = System.Convert.ToInt32(textBoxData4.Text.Replace(",", ""));
                }
                catch (Exception e1)
                {
                    _ = e1.Message;
                    li_tax_gubun = 0;
                }
                int cursor = textBoxData4.SelectionStart;
                int length = textBoxData4.Text.Length;

                textBoxData4.Text = String.Format("{0:#,##0}", li_tax_gubun);
                if (length < textBoxData4.Text.Length)
                {
                    cursor++;
                }

                textBoxData4.SelectionStart = cursor;

            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message);
            }

            // This recomputation replaces the box's contents with the derived value.
            calculData();
        }

        /// <summary>
        /// textBoxData5 is box (6), the previous period's prepayment. It is the only box typed by
        /// hand.
        /// </summary>
        private void textBoxData5_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }

        private void textBoxData5_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                int li_tax_gubun = 0;
                try
                {
                    li_tax_gubun = System.Convert.ToInt32(textBoxData5.Text.Replace(",", ""));
                }
                catch (Exception e1)
                {
                    _ = e1.Message;
                    li_tax_gubun = 0;
                }
                int cursor = textBoxData5.SelectionStart;
                int length = textBoxData5.Text.Length;

                textBoxData5.Text = String.Format("{0:#,##0}", li_tax_gubun);
                if (length < textBoxData5.Text.Length)
                {
                    cursor++;
                }

                textBoxData5.SelectionStart = cursor;

            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message);
            }

            // The new (6) lowers (7) through calculData.
            calculData();
        }

        private void textBoxData6_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// textBoxData6 is box (7). calculData rewrites it from (5) and (6) after every key.
        /// </summary>
        private void textBoxData6_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                int li_tax_gubun = 0;
                try
                {
                    li_tax_gubun = System.Convert.ToInt32(textBoxData6.Text.Replace(",", ""));
                }
                catch (Exception e1)
                {
                    _ = e1.Message;
                    li_tax_gubun = 0;
                }
                int cursor = textBoxData6.SelectionStart;
                int length = textBoxData6.Text.Length;

                textBoxData6.Text = String.Format("{0:#,##0}", li_tax_gubun);
                if (length < textBoxData6.Text.Length)
                {
                    cursor++;
                }

                textBoxData6.SelectionStart = cursor;

            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message);
            }

            calculData();
        }

        /// <summary>
        /// Derives the two computed boxes. textBoxData4 is (5) = (1) - (3) - (4), and textBoxData6
        /// is (7) = (5) - (6). Box (6), textBoxData5, is the only one typed by hand. Every box must
        /// hold an integer, with or without thousands separators.
        /// </summary>
        private void calculData()
        {
            // Box (1) is parsed after its separators are removed. A value outside Int32 range
            // throws.
            int ii_data1 = System.Convert.ToInt32(textBoxData1.Text.Replace(",", ""));
            // ii_data7 holds box (3), the card and cash receipt deduction.
            int ii_data7 = System.Convert.ToInt32(textBoxData7.Text.Replace(",", ""));
            // ii_data3 holds box (4), the purchase VAT total.
            int ii_data3 = System.Convert.ToInt32(textBoxData3.Text.Replace(",", ""));

            // (1) 500,000 - (3) 13,000 - (4) 300,000 = (5) 187,000.
            int ii_data4 = ii_data1 - ii_data7 - ii_data3;

            // ii_data5 holds box (6), the typed prepayment.
            int ii_data5 = System.Convert.ToInt32(textBoxData5.Text.Replace(",", ""));

            // (5) 187,000 - (6) 50,000 = (7) 137,000.
            int ii_data6 = ii_data4 - ii_data5;

            // Integers format with ".00", and the substring removes it, so "187,000.00" becomes
            // "187,000".
            string ls_data = ii_data4.ToString("n");
            // (7) is formatted the same way as (5).
            string ls_data0 = ii_data6.ToString("n");

            ls_data = ls_data.Substring(0, ls_data.Length - 3);
            ls_data0 = ls_data0.Substring(0, ls_data0.Length - 3);

            // textBoxData4 receives (5) and textBoxData6 receives (7).
            textBoxData4.Text = ls_data;
            textBoxData6.Text = ls_data0;
        }

        private void dw_taxOut_DoubleClick(object sender, EventArgs e)
        {
            // Header texts are named after their column with a "_tt1" or "_tt2" suffix.
            // Double-clicks anywhere else are ignored.
            string object_name = dw_taxOut.ObjectUnderMouse.Gob.Name;

            // Double-clicks on rows or on blank space leave the sort unchanged.
            if (object_name.EndsWith("_tt1") || object_name.EndsWith("_tt2"))
            {
                // Each header double-click flips the direction, even when it moves to a different
                // column. The first double-click turns the default "a" into "d".
                if (is_taxOutSortType == "d")
                {
                    is_taxOutSortType = "a";
                }
                else
                {
                    is_taxOutSortType = "d";
                }
                // With the suffix removed, the header name becomes the sort column.
                is_taxOutSort = object_name.Replace("_tt1", "").Replace("_tt2", "");

                // The list is sorted again at once with the new column and direction.
                sortTaxOutList();
            }
        }

        private void dw_taxIn_DoubleClick(object sender, EventArgs e)
        {
            // The purchase list uses the same header naming rule as the sales list.
            string object_name = dw_taxIn.ObjectUnderMouse.Gob.Name;

            if (object_name.EndsWith("_tt1") || object_name.EndsWith("_tt2"))
            {
                if (is_taxInSortType == "d")
                {
                    is_taxInSortType = "a";
                }
                else
                {
                    is_taxInSortType = "d";
                }
                // The purchase sort keeps its own column and direction, apart from the sales list.
                is_taxInSort = object_name.Replace("_tt1", "").Replace("_tt2", "");

                sortTaxInList();
            }
        }

        private void dw_card_DoubleClick(object sender, EventArgs e)
        {
            // The card list follows the same header rule.
            string object_name = dw_card.ObjectUnderMouse.Gob.Name;

            if (object_name.EndsWith("_tt1") || object_name.EndsWith("_tt2"))
            {
                if (is_cardSortType == "d")
                {
                    is_cardSortType = "a";
                }
                else
                {
                    is_cardSortType = "d";
                }
                // The card sort column is kept for the next reload, which sorts again with it.
                is_cardSort = object_name.Replace("_tt1", "").Replace("_tt2", "");

                sortCardList();
            }
        }

        private void sortTaxOutList()
        {
            // Sorting is skipped for an empty list.
            if (dw_taxOut.RowCount > 0)
            {
                // The sort string is the column, a space and "a" or "d", for example "total_vat
                // d".
                dw_taxOut.SetSort(is_taxOutSort + " " + is_taxOutSortType);
                // SetSort only stores the criteria. Sort reorders the rows.
                dw_taxOut.Sort();
            }
        }

        private void sortTaxInList()
        {
            if (dw_taxIn.RowCount > 0)
            {
                // The purchase list is sorted with its own stored column and direction.
                dw_taxIn.SetSort(is_taxInSort + " " + is_taxInSortType);
                dw_taxIn.Sort();
            }
        }

        private void sortCardList()
        {
            if (dw_card.RowCount > 0)
            {
                // The card list is sorted with its own stored column and direction.
                dw_card.SetSort(is_cardSort + " " + is_cardSortType);
                dw_card.Sort();
            }
        }

        private void FormVat_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the printout from the lists as they are shown and opens the print dialog.
        /// </summary>
        private void labelPrint_Click(object sender, EventArgs e)
        {
            int li_insert;

            // A one-digit month makes "yyyy/M" six characters long. In that case the month is
            // rebuilt with a leading zero.
            string ls_From = dateTimePickerFrom.Value.Year.ToString() + "/" + dateTimePickerFrom.Value.Month.ToString();
            // A year of four digits, a slash and one month digit make six characters, which is
            // what the check looks for.
            if (ls_From.Length == 6) ls_From = dateTimePickerFrom.Value.Year.ToString() + "/0" + dateTimePickerFrom.Value.Month.ToString();
            // Days below 10 also get a leading zero, which keeps the yyyy/MM/dd form.
            if (dateTimePickerFrom.Value.Day < 10) ls_From += "/0" + dateTimePickerFrom.Value.Day.ToString(); else ls_From += "/" + dateTimePickerFrom.Value.Day.ToString();

            // The end date pads the month by comparing its value, not by checking the string
            // length.
            string ls_date = ls_From + " ~ " + dateTimePickerTo.Value.Year + "/";
            if (dateTimePickerTo.Value.Month < 10) ls_date += "0" + dateTimePickerTo.Value.Month.ToString(); else ls_date += dateTimePickerTo.Value.Month.ToString();
            if (dateTimePickerTo.Value.Day < 10) ls_date += "/0" + dateTimePickerTo.Value.Day.ToString(); else ls_date += "/" + dateTimePickerTo.Value.Day.ToString();

            // Rows from an earlier print are cleared before these are copied in.
            dw_taxPrint.Reset();
            // The period text appears on the printout as t_date, in the form yyyy/MM/dd ~
            // yyyy/MM/dd.
            dw_taxPrint.Modify("t_date.text = '" + ls_date + "'");

            // The print copies the lists as displayed, summary rows included. Purchase rows are
            // appended first and sales rows after, each row tagged by taxtype.
            for (int i = 1; i < dw_taxIn.RowCount + 1; i++)
            {
                // InsertRow(0) appends each row, so the purchase rows are inserted before all the
                // sales rows.
                li_insert = dw_taxPrint.InsertRow(0);
                dw_taxPrint.SetItemString(li_insert, "taxtype", "매  입  세  금  계  산  서");
                // Name and code are copied as displayed, including the "(카드) " prefix and the
                // bracketed summary names.
                dw_taxPrint.SetItemString(li_insert, "cp_name", dw_taxIn.GetItemString(i, "cp_name"));
                dw_taxPrint.SetItemString(li_insert, "cp_businesscode", dw_taxIn.GetItemString(i, "cp_businesscode"));
                dw_taxPrint.SetItemDouble(li_insert, "amount", dw_taxIn.GetItemDouble(i, "amount"));
                dw_taxPrint.SetItemDouble(li_insert, "total_money", dw_taxIn.GetItemDouble(i, "total_money"));
                dw_taxPrint.SetItemDouble(li_insert, "total_vat", dw_taxIn.GetItemDouble(i, "total_vat"));
            }

            // The sales rows follow under their own taxtype label.
            for (int i = 1; i < dw_taxOut.RowCount + 1; i++)
            {
                li_insert = dw_taxPrint.InsertRow(0);
                dw_taxPrint.SetItemString(li_insert, "taxtype", "매  출  세  금  계  산  서");
                dw_taxPrint.SetItemString(li_insert, "cp_name", dw_taxOut.GetItemString(i, "cp_name"));
                dw_taxPrint.SetItemString(li_insert, "cp_businesscode", dw_taxOut.GetItemString(i, "cp_businesscode"));
                dw_taxPrint.SetItemDouble(li_insert, "amount", dw_taxOut.GetItemDouble(i, "amount"));
                dw_taxPrint.SetItemDouble(li_insert, "total_money", dw_taxOut.GetItemDouble(i, "total_money"));
                dw_taxPrint.SetItemDouble(li_insert, "total_vat", dw_taxOut.GetItemDouble(i, "total_vat"));
            }

            // Group totals are recalculated after the bulk inserts and before printing.
            dw_taxPrint.CalculateGroups();
            // PrintDialog shows the printer dialog before printing the hidden DataWindow.
            dw_taxPrint.PrintDialog();
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Switching the tax invoice source reloads both lists.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            readData();
        }

        /// <summary>
        /// Checks the deduction rate after every key. A valid rate triggers a full reload, because
        /// (3) is derived inside readData.
        /// </summary>
        private void textBoxGongje_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // The parsed value is discarded. The call only checks that the text is numeric.
                System.Convert.ToDouble(textBoxGongje.Text.Trim());
            }
            catch (Exception)
            {
                // An invalid rate is replaced with "0", so the next reload deducts nothing.
                comboBoxYear.Focus();
                // The message asks for a numeric rate. Focus is moved to the year combo before the
                // message box is shown.
                MessageBox.Show("(3) 신용카드+현금영수증 공제 비율은 숫자로만 입력해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Setting Text here does not call readData. The next reload then uses a rate of 0.
                textBoxGongje.Text = "0";
                e.Handled = false;
                return;
            }
            // A valid rate reruns every query so that (3) is computed again.
            readData();
        }

        private void textBoxGongje_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Reruns every query for the current range and options.
        /// </summary>
        private void labelReload_Click(object sender, EventArgs e)
        {
            readData();
        }

        /// <summary>
        /// Switching between per-partner tax invoice rows and summary rows reloads both lists.
        /// </summary>
        private void checkBoxVat1_CheckedChanged(object sender, EventArgs e)
        {
            readData();
        }

        /// <summary>
        /// Switching between per-partner card rows and card total rows reloads both lists, and box
        /// (1) and box (4) with them.
        /// </summary>
        private void checkBoxVat2_CheckedChanged(object sender, EventArgs e)
        {
            readData();
        }

        private void checkBoxVat3_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only radioButtonG2 has a handler. It fires whenever the bill source pair changes either
        /// way.
        /// </summary>
        private void radioButtonG2_CheckedChanged(object sender, EventArgs e)
        {
            readData();
        }

        /// <summary>
        /// Only radioButtonR2 has a handler. It fires whenever the receipt source pair changes
        /// either way.
        /// </summary>
        private void radioButtonR2_CheckedChanged(object sender, EventArgs e)
        {
            readData();
        }
    }
}
