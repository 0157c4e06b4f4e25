/*
 * Enters one ledger row at a time. On load, the form fills the account, client, previous-entry and
 * project lists from the ledger database and applies the stored defaults. As the user types,
 * text-change handlers look the account and client up again and colour their boxes by the result.
 * The total, supply and VAT boxes reformat themselves after each key and recompute one another
 * through calculMoney, calculMoney2 and calculMoney3. saveNote writes a noteData row and,
 * depending on account type and receipt kind, a linked proof record in taxAccount.dtz, then
 * refreshes the owner, shows a notice and clears the per-entry boxes. Every method shares one
 * connection field and one command field, opening the connection when it is closed and closing it
 * when done.
 */
namespace millionaireMain
{
    using System;
    using System.ComponentModel;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Windows.Forms;
    using Sybase.DataWindow;

    /// <summary>
    /// Borderless 400×400 window for entering one ledger row. F2 in any field saves through
    /// saveNote. The account, client and previous-entry lists are DataWindow popups that overlap
    /// the fields, so only one of them, or the calendar, is shown at a time.
    /// </summary>
    public class FormQuickInput : Form
    {
        /// <summary>
        /// The numbered labels ("1." to "7.") and the caption labels only show text. Nothing in
        /// this form reads or changes them after InitializeComponent.
        /// </summary>
        private Label label42, label41, label40, label39, label38, label37, label5, label7, label8, label6, label3, label2, label10, label1, label4, label9, labelTitle;
        /// <summary>
        /// textBoxDate is read-only and only displays the date, while the value saved is is_date.
        /// textBoxCode takes either an account name or a numeric code id, and its TextChanged
        /// handler resolves that into is_code and is_codeType.
        /// </summary>
        private TextBox textBoxDate, textBoxCode;
        /// <summary>
        /// Account popup filled by loadCodeList. Choosing a row by click, Return or Tab copies its
        /// codeid into is_code and its name into textBoxCode.
        /// </summary>
        private DataWindowControl dw_code;
        /// <summary>
        /// Supply value box. It holds comma-formatted integers, is written by calculMoney and
        /// calculMoney3, and is read back by saveNote with the commas stripped.
        /// </summary>
        private TextBox textBoxPureMoney;
        /// <summary>
        /// checkBoxAutoVat decides whether calculMoney splits the total into supply and VAT, and
        /// comboBoxReceipt_SelectedIndexChanged sets it by receipt type. checkBoxNotPaid adds an
        /// unpaid marker to the saved memo and is hidden for type "3" accounts.
        /// </summary>
        private CheckBox checkBoxAutoVat, checkBoxNotPaid;
        /// <summary>
        /// textBoxMoney is the VAT-inclusive total that drives calculMoney, and an empty or "0"
        /// value blocks saving. textBoxVat holds the VAT, and its text "0" is what the tax-invoice
        /// branches test to skip a record.
        /// </summary>
        private TextBox textBoxMoney, textBoxVat;
        /// <summary>
        /// comboBoxProject shows project names with a no-project entry at index 0.
        /// comboBoxProjectNo is a hidden list of the matching p_no values at the same indices.
        /// comboBoxReceipt is a fixed six-item list whose selected index is saved as noterecipt.
        /// </summary>
        private ComboBox comboBoxProject, comboBoxProjectNo, comboBoxReceipt;
        /// <summary>
        /// Client popup filled by loadClientList with a blank first row. searchClient moves its
        /// current row as the user types in textBoxClient.
        /// </summary>
        private DataWindowControl dw_client_mini;
        /// <summary>
        /// is_date holds the entry date as yyyyMMdd. is_code holds the chosen account's codeid and
        /// is empty when the text matches none. is_codeType ("1", "2" or "3") picks the amount
        /// columns and the proof records in saveNote.
        /// </summary>
        private string is_codeType = "", is_code = "", is_date = "", is_dMemo = "", is_dCompany = "", is_dCodeID = "", ls_codeType = "";
        /// <summary>
        /// Description box. Its text is saved as notedetail and copied into proof records, and the
        /// previous-entry list fills it when a row is chosen.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxMemo;
        /// <summary>
        /// Client name box. Its background turns salmon when the exact name is not in clientTable,
        /// and saveNote clears it after each save.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxClient;
        /// <summary>
        /// Hidden until the date box or the date button is used. DateSelected writes is_date and
        /// the display text.
        /// </summary>
        private System.Windows.Forms.MonthCalendar monthCalendarDate;
        /// <summary>
        /// The one ledger-database connection used by every load, lookup and save. Each method
        /// opens it only if it is closed and closes it at the end, so no method can count on it
        /// staying open between calls.
        /// </summary>
        private OleDbConnection oleDbConnection1;
        /// <summary>
        /// Shared command field. Each query assigns a new OleDbCommand to it, so a method must
        /// finish with one command before starting the next.
        /// </summary>
        private OleDbCommand oleDbCommand1;
        /// <summary>
        /// The Show buttons toggle their list. The Add buttons open a modal registration dialog and
        /// reload the matching list only when the dialog reports a save.
        /// </summary>
        private Button buttonSetDate, buttonAddClient, buttonAddCode, buttonShowCode, buttonShowClient;
        /// <summary>
        /// Previous-entry popup filled by loadNoteDetailList. Choosing a row copies its text into
        /// textBoxMemo, and its p_no column's drop-down child is refilled by loadProjectList.
        /// </summary>
        private DataWindowControl dw_notememo_mini;
        /// <summary>
        /// buttonAddProject opens the project dialog, and buttonPreviousMemo toggles the
        /// previous-entry popup.
        /// </summary>
        private Button buttonAddProject, buttonPreviousMemo;
        /// <summary>
        /// radioButtonVatSave decides whether saveNote reads the company details and writes proof
        /// records. radioButtonVatNo turns both off.
        /// </summary>
        private RadioButton radioButtonVatSave, radioButtonVatNo;
        /// <summary>
        /// Clicking it runs saveNote, the same as F2 in any field.
        /// </summary>
        private Button buttonSave;
        /// <summary>
        /// Full-form background image. Pressing on it closes every popup, and dragging it, or the
        /// title label, moves the window.
        /// </summary>
        private PictureBox pictureBoxBg;
        /// <summary>
        /// Container for components that need disposal. toolTip1 is created with it, so Dispose
        /// releases the tooltip through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Position of the press inside the pressed control. pictureBoxBg_MouseMove subtracts it
        /// from the screen cursor position to place the form.
        /// </summary>
        private Point ipt_mousePoint;
        /// <summary>
        /// Close glyph in the drawn title area. Clicking it closes the form, which has no system
        /// close button because it is borderless.
        /// </summary>
        private Label labelClose;
        /// <summary>
        /// When checked, a credit-card entry (receipt index 4) with non-zero VAT also gets a
        /// tax-invoice record in saveNote, for both purchase and sales accounts.
        /// </summary>
        private CheckBox checkBoxCardVat;
        /// <summary>
        /// Raised only while saveNote hands focus back to the client box.
        /// </summary>
        private bool ib_load;
        /// <summary>
        /// Set when a save wrote to taxAccountGetTable, and cleared at the end of saveNote.
        /// </summary>
        private bool ib_parentSetTax1;
        /// <summary>
        /// Set when a save wrote to taxAccountTable, and cleared at the end of saveNote.
        /// </summary>
        private bool ib_parentSetTax2;
        /// <summary>
        /// Shows each control's help text after very short delays, as set in InitializeComponent.
        /// </summary>
        private ToolTip toolTip1;
        /// <summary>
        /// Hidden and checked from the start. While it is checked, edits to the supply box
        /// recompute the total through calculMoney2.
        /// </summary>
        private CheckBox checkBoxCalculTotal;
        /// <summary>
        /// The default receipt index from setUpTable. It must be a valid comboBoxReceipt index.
        /// </summary>
        private int ii_dRecipt;
        /// <summary>
        /// Default project number from setUpTable. FormQuickInput_Load looks it up in
        /// comboBoxProjectNo and, when found, selects the same index in comboBoxProject.
        /// </summary>
        private int ii_dProject;
        /// <summary>
        /// Created once in FormQuickInput_Load and reused for every save.
        /// </summary>
        private FormNoticeSave iform_notice;

        /// <summary>
        /// Builds the controls and points the connection at Millionaire.dtz and the three
        /// DataWindow popups at millionaire.pbl. No data is read here. The lists are filled later
        /// in FormQuickInput_Load.
        /// </summary>
        public FormQuickInput()
        {
            // Must run first, because it creates the connection and the DataWindow controls that
            // the lines below configure.
            this.InitializeComponent();

            // Program folder. It is the default database location and always the DataWindow
            // library location.
            String ls_path = Application.StartupPath;
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                // When is_dbFolder holds the sentinel compared here, the database file is opened
                // from the program folder. Otherwise is_dbFolder is taken as the folder path.
                // saveNote uses the same rule for taxAccount.dtz.
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
            }
            else
            {
                // is_dbFolder is used as a folder path, with a backslash and the file name
                // appended.
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
            }

            // Replaces the absolute library path set in InitializeComponent, so the DataWindow
            // objects load from millionaire.pbl next to the executable.
            this.dw_code.LibraryList = ls_path + "\\millionaire.pbl";
            // Each object name is set again after its library path changes, so each control takes
            // its object from the relocated library.
            this.dw_code.DataWindowObject = "dw_code_mini";
            this.dw_notememo_mini.LibraryList = ls_path + "\\millionaire.pbl";
            this.dw_notememo_mini.DataWindowObject = "dw_notememo_mini";
            this.dw_client_mini.LibraryList = ls_path + "\\millionaire.pbl";
            this.dw_client_mini.DataWindowObject = "dw_client_mini2";

            // Turns screen redraw on for the three popups before any rows are inserted into them.
            this.dw_code.SetRedrawOn();
            this.dw_notememo_mini.SetRedrawOn();
            this.dw_client_mini.SetRedrawOn();
        }

        /// <summary>
        /// Standard disposal. When called with disposing true, the components container and the
        /// tooltip it holds are released, and then the base form disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. The three DataWindows and the calendar start hidden and
        /// overlap the fields in the middle of the form. comboBoxProjectNo sits at x=500, outside
        /// the 400-pixel client area, and is hidden too. Controls added later to Controls sit lower
        /// in the z-order, so the DataWindows, added after the background, start behind it, which
        /// is why the show handlers call BringToFront. The amount box's KeyDown is wired to
        /// textBoxDate_KeyDown, which also forwards F2.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormQuickInput));
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.monthCalendarDate = new System.Windows.Forms.MonthCalendar();
            this.buttonSave = new System.Windows.Forms.Button();
            this.comboBoxReceipt = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxPureMoney = new System.Windows.Forms.TextBox();
            this.checkBoxAutoVat = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxDate = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxCode = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.checkBoxNotPaid = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.textBoxVat = new System.Windows.Forms.TextBox();
            this.comboBoxProject = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBoxBg = new System.Windows.Forms.PictureBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.textBoxMemo = new System.Windows.Forms.TextBox();
            this.dw_code = new Sybase.DataWindow.DataWindowControl();
            this.comboBoxProjectNo = new System.Windows.Forms.ComboBox();
            this.dw_client_mini = new Sybase.DataWindow.DataWindowControl();
            this.textBoxClient = new System.Windows.Forms.TextBox();
            this.radioButtonVatSave = new System.Windows.Forms.RadioButton();
            this.radioButtonVatNo = new System.Windows.Forms.RadioButton();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.buttonSetDate = new System.Windows.Forms.Button();
            this.buttonShowCode = new System.Windows.Forms.Button();
            this.buttonAddCode = new System.Windows.Forms.Button();
            this.buttonAddProject = new System.Windows.Forms.Button();
            this.buttonPreviousMemo = new System.Windows.Forms.Button();
            this.buttonAddClient = new System.Windows.Forms.Button();
            this.buttonShowClient = new System.Windows.Forms.Button();
            this.dw_notememo_mini = new Sybase.DataWindow.DataWindowControl();
            this.labelClose = new System.Windows.Forms.Label();
            this.checkBoxCardVat = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxCalculTotal = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBg)).BeginInit();
            this.SuspendLayout();
            // 
            // label42
            // 
            this.label42.BackColor = System.Drawing.Color.Transparent;
            this.label42.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label42.ForeColor = System.Drawing.Color.Tomato;
            this.label42.Location = new System.Drawing.Point(16, 296);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(18, 16);
            this.label42.TabIndex = 74;
            this.label42.Text = "7.";
            // 
            // label41
            // 
            this.label41.BackColor = System.Drawing.Color.Transparent;
            this.label41.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label41.ForeColor = System.Drawing.Color.Tomato;
            this.label41.Location = new System.Drawing.Point(16, 106);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(18, 16);
            this.label41.TabIndex = 73;
            this.label41.Text = "2.";
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label40.ForeColor = System.Drawing.Color.Tomato;
            this.label40.Location = new System.Drawing.Point(16, 135);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(18, 16);
            this.label40.TabIndex = 72;
            this.label40.Text = "3.";
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label39.ForeColor = System.Drawing.Color.Tomato;
            this.label39.Location = new System.Drawing.Point(16, 163);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(18, 16);
            this.label39.TabIndex = 71;
            this.label39.Text = "4.";
            // 
            // label38
            // 
            this.label38.BackColor = System.Drawing.Color.Transparent;
            this.label38.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label38.ForeColor = System.Drawing.Color.Tomato;
            this.label38.Location = new System.Drawing.Point(16, 192);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(18, 16);
            this.label38.TabIndex = 70;
            this.label38.Text = "5.";
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label37.ForeColor = System.Drawing.Color.Tomato;
            this.label37.Location = new System.Drawing.Point(16, 220);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(18, 16);
            this.label37.TabIndex = 69;
            this.label37.Text = "6.";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label5.ForeColor = System.Drawing.Color.Tomato;
            this.label5.Location = new System.Drawing.Point(16, 79);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(18, 16);
            this.label5.TabIndex = 68;
            this.label5.Text = "1.";
            // 
            // monthCalendarDate
            // 
            this.monthCalendarDate.BackColor = System.Drawing.Color.LightGray;
            this.monthCalendarDate.Location = new System.Drawing.Point(119, 99);
            this.monthCalendarDate.Name = "monthCalendarDate";
            this.monthCalendarDate.TabIndex = 64;
            this.monthCalendarDate.Visible = false;
            this.monthCalendarDate.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendarDate_DateSelected);
            this.monthCalendarDate.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendarDate_DateChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.Color.RoyalBlue;
            this.buttonSave.FlatStyle = FlatStyle.Popup;
            this.buttonSave.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonSave.Location = new System.Drawing.Point(103, 354);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(281, 23);
            this.buttonSave.TabIndex = 21;
            this.buttonSave.Text = "작성한 내용을 간편장부에 저장 (F2)";
            this.toolTip1.SetToolTip(this.buttonSave, "작성한 내용을 간편 장부에 저장합니다");
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonSave.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonSave_KeyDown);
            // 
            // comboBoxReceipt
            // 
            this.comboBoxReceipt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReceipt.Items.AddRange(new object[] {
            "영수증",
            "현금영수증",
            "계산서",
            "세금계산서",
            "신용카드",
            "기타"});
            this.comboBoxReceipt.Location = new System.Drawing.Point(104, 189);
            this.comboBoxReceipt.Name = "comboBoxReceipt";
            this.comboBoxReceipt.Size = new System.Drawing.Size(152, 20);
            this.comboBoxReceipt.TabIndex = 13;
            this.toolTip1.SetToolTip(this.comboBoxReceipt, "영수증 종류를 선택합니다");
            this.comboBoxReceipt.SelectedIndexChanged += new System.EventHandler(this.comboBoxReceipt_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label7.Location = new System.Drawing.Point(35, 193);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 16);
            this.label7.TabIndex = 52;
            this.label7.Text = "비       고 :";
            // 
            // textBoxPureMoney
            // 
            this.textBoxPureMoney.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.textBoxPureMoney.Location = new System.Drawing.Point(165, 243);
            this.textBoxPureMoney.Name = "textBoxPureMoney";
            this.textBoxPureMoney.Size = new System.Drawing.Size(93, 21);
            this.textBoxPureMoney.TabIndex = 17;
            this.textBoxPureMoney.Text = "0";
            this.textBoxPureMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBoxPureMoney, "공급가액입니다");
            this.textBoxPureMoney.TextChanged += new System.EventHandler(this.textBoxPureMoney_TextChanged);
            this.textBoxPureMoney.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPureMoney_KeyDown);
            this.textBoxPureMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxPureMoney_KeyUp);
            this.textBoxPureMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPureMoney_KeyPress);
            // 
            // checkBoxAutoVat
            // 
            this.checkBoxAutoVat.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAutoVat.Checked = true;
            this.checkBoxAutoVat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoVat.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.checkBoxAutoVat.Location = new System.Drawing.Point(262, 232);
            this.checkBoxAutoVat.Name = "checkBoxAutoVat";
            this.checkBoxAutoVat.Size = new System.Drawing.Size(120, 19);
            this.checkBoxAutoVat.TabIndex = 16;
            this.checkBoxAutoVat.Text = "부가세 자동 계산";
            this.toolTip1.SetToolTip(this.checkBoxAutoVat, "금액 입력시 공급가액과 부가세액을 자동으로 계산합니다");
            this.checkBoxAutoVat.UseVisualStyleBackColor = false;
            this.checkBoxAutoVat.CheckedChanged += new System.EventHandler(this.checkBoxAutoVat_CheckedChanged);
            this.checkBoxAutoVat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkBoxAutoVat_KeyDown);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label8.Location = new System.Drawing.Point(99, 270);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(64, 16);
            this.label8.TabIndex = 65;
            this.label8.Text = "부가세액 :";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label6.Location = new System.Drawing.Point(99, 246);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 16);
            this.label6.TabIndex = 49;
            this.label6.Text = "공급가액 :";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label3.Location = new System.Drawing.Point(35, 165);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 16);
            this.label3.TabIndex = 46;
            this.label3.Text = "거래 내용 :";
            // 
            // textBoxDate
            // 
            this.textBoxDate.Location = new System.Drawing.Point(104, 76);
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.ReadOnly = true;
            this.textBoxDate.Size = new System.Drawing.Size(152, 21);
            this.textBoxDate.TabIndex = 24;
            this.textBoxDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.textBoxDate, "장부에 등록될 날짜입니다");
            this.textBoxDate.WordWrap = false;
            this.textBoxDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDate_KeyDown);
            this.textBoxDate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxDate_MouseDown);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label2.Location = new System.Drawing.Point(35, 137);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 16);
            this.label2.TabIndex = 44;
            this.label2.Text = "거  래  처 :";
            // 
            // textBoxCode
            // 
            this.textBoxCode.AcceptsTab = true;
            this.textBoxCode.BackColor = System.Drawing.Color.White;
            this.textBoxCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textBoxCode.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxCode.Location = new System.Drawing.Point(104, 105);
            this.textBoxCode.Name = "textBoxCode";
            this.textBoxCode.Size = new System.Drawing.Size(152, 21);
            this.textBoxCode.TabIndex = 1;
            this.toolTip1.SetToolTip(this.textBoxCode, "계정명을 직접 입력 또는 계정 코드를 숫자로 입력하셔도 됩니다. 계정 입력이 올바르지 않은 경우 배경이 붉은 색으로 표현됩니다.");
            this.textBoxCode.TextChanged += new System.EventHandler(this.textBoxCode_TextChanged);
            this.textBoxCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCode_KeyDown);
            this.textBoxCode.Enter += new System.EventHandler(this.textBoxCode_Enter);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label10.Location = new System.Drawing.Point(35, 81);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(69, 16);
            this.label10.TabIndex = 61;
            this.label10.Text = "일       자 :";
            // 
            // checkBoxNotPaid
            // 
            this.checkBoxNotPaid.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxNotPaid.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.checkBoxNotPaid.Location = new System.Drawing.Point(262, 215);
            this.checkBoxNotPaid.Name = "checkBoxNotPaid";
            this.checkBoxNotPaid.Size = new System.Drawing.Size(123, 18);
            this.checkBoxNotPaid.TabIndex = 15;
            this.checkBoxNotPaid.Text = "미결/미수금 설정";
            this.toolTip1.SetToolTip(this.checkBoxNotPaid, "미결 또는 미수금일 경우 체크합니다");
            this.checkBoxNotPaid.UseVisualStyleBackColor = false;
            this.checkBoxNotPaid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkBoxNotPaid_KeyDown);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(35, 109);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 16);
            this.label1.TabIndex = 40;
            this.label1.Text = "계       정 :";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label4.Location = new System.Drawing.Point(35, 221);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 16);
            this.label4.TabIndex = 47;
            this.label4.Text = "금       액 :";
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Location = new System.Drawing.Point(104, 217);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new System.Drawing.Size(152, 21);
            this.textBoxMoney.TabIndex = 14;
            this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBoxMoney, "매출 또는 매입 금액을 입력합니다");
            this.textBoxMoney.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDate_KeyDown);
            this.textBoxMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxMoney_KeyUp);
            this.textBoxMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMoney_KeyPress);
            this.textBoxMoney.Enter += new System.EventHandler(this.textBoxMoney_Enter);
            // 
            // textBoxVat
            // 
            this.textBoxVat.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.textBoxVat.Location = new System.Drawing.Point(165, 266);
            this.textBoxVat.Name = "textBoxVat";
            this.textBoxVat.Size = new System.Drawing.Size(93, 21);
            this.textBoxVat.TabIndex = 18;
            this.textBoxVat.Text = "0";
            this.textBoxVat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBoxVat, "부가세액입니다. 0 원 일경우 세금계산서가 생성되지 않습니다.");
            this.textBoxVat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxVat_KeyDown);
            this.textBoxVat.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxVat_KeyUp);
            this.textBoxVat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxVat_KeyPress);
            // 
            // comboBoxProject
            // 
            this.comboBoxProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProject.Location = new System.Drawing.Point(104, 296);
            this.comboBoxProject.Name = "comboBoxProject";
            this.comboBoxProject.Size = new System.Drawing.Size(152, 20);
            this.comboBoxProject.TabIndex = 19;
            this.toolTip1.SetToolTip(this.comboBoxProject, "프로젝트를 선택합니다.");
            this.comboBoxProject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxProject_KeyDown);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label9.Location = new System.Drawing.Point(35, 298);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 16);
            this.label9.TabIndex = 54;
            this.label9.Text = "프로젝트 :";
            // 
            // pictureBoxBg
            // 
            this.pictureBoxBg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBg.BackgroundImage")));
            this.pictureBoxBg.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBg.Name = "pictureBoxBg";
            this.pictureBoxBg.Size = new System.Drawing.Size(400, 400);
            this.pictureBoxBg.TabIndex = 76;
            this.pictureBoxBg.TabStop = false;
            this.pictureBoxBg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseMove);
            this.pictureBoxBg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseDown);
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.labelTitle.Location = new System.Drawing.Point(53, 11);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(116, 11);
            this.labelTitle.TabIndex = 78;
            this.labelTitle.Text = "간편 장부 건별 입력";
            this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseMove);
            this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBg_MouseDown);
            // 
            // textBoxMemo
            // 
            this.textBoxMemo.AcceptsTab = true;
            this.textBoxMemo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textBoxMemo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxMemo.Location = new System.Drawing.Point(104, 162);
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxMemo.Size = new System.Drawing.Size(152, 21);
            this.textBoxMemo.TabIndex = 11;
            this.toolTip1.SetToolTip(this.textBoxMemo, "장부에 기재할 내용을 입력합니다");
            this.textBoxMemo.TextChanged += new System.EventHandler(this.textBoxMemo_TextChanged);
            this.textBoxMemo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMemo_KeyDown);
            this.textBoxMemo.Enter += new System.EventHandler(this.textBoxMemo_Enter);
            // 
            // dw_code
            // 
            this.dw_code.DataWindowObject = "dw_code_mini";
            this.dw_code.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_code.Icon")));
            this.dw_code.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_code.Location = new System.Drawing.Point(58, 130);
            this.dw_code.Name = "dw_code";
            this.dw_code.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_code.Size = new System.Drawing.Size(329, 221);
            this.dw_code.TabIndex = 84;
            this.dw_code.Text = "dataWindowControl1";
            this.dw_code.Visible = false;
            this.dw_code.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_code_MouseUp);
            this.dw_code.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_code_DataWindowKeyDown);
            // 
            // comboBoxProjectNo
            // 
            this.comboBoxProjectNo.Location = new System.Drawing.Point(500, 307);
            this.comboBoxProjectNo.Name = "comboBoxProjectNo";
            this.comboBoxProjectNo.Size = new System.Drawing.Size(152, 20);
            this.comboBoxProjectNo.TabIndex = 85;
            this.comboBoxProjectNo.Visible = false;
            // 
            // dw_client_mini
            // 
            this.dw_client_mini.DataWindowObject = "dw_client_mini2";
            this.dw_client_mini.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_client_mini.Icon")));
            this.dw_client_mini.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_client_mini.Location = new System.Drawing.Point(57, 159);
            this.dw_client_mini.Name = "dw_client_mini";
            this.dw_client_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_client_mini.Size = new System.Drawing.Size(329, 192);
            this.dw_client_mini.TabIndex = 86;
            this.dw_client_mini.Text = "dataWindowControl1";
            this.dw_client_mini.Visible = false;
            this.dw_client_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_client_mini_MouseUp);
            this.dw_client_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_client_mini_DataWindowKeyDown);
            // 
            // textBoxClient
            // 
            this.textBoxClient.AcceptsTab = true;
            this.textBoxClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textBoxClient.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxClient.Location = new System.Drawing.Point(104, 133);
            this.textBoxClient.Name = "textBoxClient";
            this.textBoxClient.Size = new System.Drawing.Size(152, 21);
            this.textBoxClient.TabIndex = 8;
            this.toolTip1.SetToolTip(this.textBoxClient, "거래처를 직접 입력합니다. 기존 거래처는 배경이 하얀색, 신규 거래처의 경우 배경이 붉은색으로 표현됩니다.");
            this.textBoxClient.TextChanged += new System.EventHandler(this.textBoxClient_TextChanged);
            this.textBoxClient.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxClient_KeyDown);
            this.textBoxClient.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxClient_KeyUp);
            this.textBoxClient.Enter += new System.EventHandler(this.textBoxClient_Enter);
            // 
            // radioButtonVatSave
            // 
            this.radioButtonVatSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(221)))), ((int)(((byte)(211)))));
            this.radioButtonVatSave.Checked = true;
            this.radioButtonVatSave.Location = new System.Drawing.Point(17, 37);
            this.radioButtonVatSave.Name = "radioButtonVatSave";
            this.radioButtonVatSave.Size = new System.Drawing.Size(122, 21);
            this.radioButtonVatSave.TabIndex = 22;
            this.radioButtonVatSave.TabStop = true;
            this.radioButtonVatSave.Text = "증빙서 자동 생성";
            this.toolTip1.SetToolTip(this.radioButtonVatSave, "간편 장부 저장시 (세금) 계산서, 영수증 등의 증빙서를 등록합니다");
            this.radioButtonVatSave.UseVisualStyleBackColor = false;
            this.radioButtonVatSave.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radioButtonVatSave_KeyDown);
            // 
            // radioButtonVatNo
            // 
            this.radioButtonVatNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(221)))), ((int)(((byte)(211)))));
            this.radioButtonVatNo.Location = new System.Drawing.Point(148, 36);
            this.radioButtonVatNo.Name = "radioButtonVatNo";
            this.radioButtonVatNo.Size = new System.Drawing.Size(121, 21);
            this.radioButtonVatNo.TabIndex = 23;
            this.radioButtonVatNo.Text = "증빙서 생성 안함";
            this.toolTip1.SetToolTip(this.radioButtonVatNo, "간편 장부 저장시 (세금) 계산서, 영수증 등의 증빙서를 등록하지 않습니다");
            this.radioButtonVatNo.UseVisualStyleBackColor = false;
            this.radioButtonVatNo.CheckedChanged += new System.EventHandler(this.radioButtonVatNo_CheckedChanged);
            this.radioButtonVatNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radioButtonVatNo_KeyDown);
            // 
            // buttonSetDate
            // 
            this.buttonSetDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSetDate.FlatStyle = FlatStyle.Popup;
            this.buttonSetDate.ForeColor = System.Drawing.Color.Black;
            this.buttonSetDate.Location = new System.Drawing.Point(259, 75);
            this.buttonSetDate.Name = "buttonSetDate";
            this.buttonSetDate.Size = new System.Drawing.Size(125, 22);
            this.buttonSetDate.TabIndex = 25;
            this.buttonSetDate.Text = "날짜 선택";
            this.toolTip1.SetToolTip(this.buttonSetDate, "달력을 통해 날짜를 조정합니다");
            this.buttonSetDate.UseVisualStyleBackColor = false;
            this.buttonSetDate.Click += new System.EventHandler(this.buttonSetDate_Click);
            this.buttonSetDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonSetDate_KeyDown);
            // 
            // buttonShowCode
            // 
            this.buttonShowCode.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonShowCode.FlatStyle = FlatStyle.Popup;
            this.buttonShowCode.ForeColor = System.Drawing.Color.Black;
            this.buttonShowCode.Location = new System.Drawing.Point(259, 104);
            this.buttonShowCode.Name = "buttonShowCode";
            this.buttonShowCode.Size = new System.Drawing.Size(51, 22);
            this.buttonShowCode.TabIndex = 6;
            this.buttonShowCode.Text = "목록";
            this.toolTip1.SetToolTip(this.buttonShowCode, "목록에서 계정을 선택합니다");
            this.buttonShowCode.UseVisualStyleBackColor = false;
            this.buttonShowCode.Click += new System.EventHandler(this.buttonShowCode_Click);
            this.buttonShowCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonShowCode_KeyDown);
            // 
            // buttonAddCode
            // 
            this.buttonAddCode.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonAddCode.FlatStyle = FlatStyle.Popup;
            this.buttonAddCode.ForeColor = System.Drawing.Color.Black;
            this.buttonAddCode.Location = new System.Drawing.Point(315, 104);
            this.buttonAddCode.Name = "buttonAddCode";
            this.buttonAddCode.Size = new System.Drawing.Size(70, 22);
            this.buttonAddCode.TabIndex = 7;
            this.buttonAddCode.Text = "새로 등록";
            this.toolTip1.SetToolTip(this.buttonAddCode, "새로운 계정을 등록합니다");
            this.buttonAddCode.UseVisualStyleBackColor = false;
            this.buttonAddCode.Click += new System.EventHandler(this.buttonAddCode_Click);
            this.buttonAddCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonAddCode_KeyDown);
            // 
            // buttonAddProject
            // 
            this.buttonAddProject.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonAddProject.FlatStyle = FlatStyle.Popup;
            this.buttonAddProject.ForeColor = System.Drawing.Color.Black;
            this.buttonAddProject.Location = new System.Drawing.Point(259, 295);
            this.buttonAddProject.Name = "buttonAddProject";
            this.buttonAddProject.Size = new System.Drawing.Size(125, 22);
            this.buttonAddProject.TabIndex = 20;
            this.buttonAddProject.Text = "새 프로젝트 등록";
            this.toolTip1.SetToolTip(this.buttonAddProject, "새로운 프로젝트를 등록합니다");
            this.buttonAddProject.UseVisualStyleBackColor = false;
            this.buttonAddProject.Click += new System.EventHandler(this.buttonAddProject_Click);
            this.buttonAddProject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonAddProject_KeyDown);
            // 
            // buttonPreviousMemo
            // 
            this.buttonPreviousMemo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonPreviousMemo.FlatStyle = FlatStyle.Popup;
            this.buttonPreviousMemo.ForeColor = System.Drawing.Color.Black;
            this.buttonPreviousMemo.Location = new System.Drawing.Point(259, 162);
            this.buttonPreviousMemo.Name = "buttonPreviousMemo";
            this.buttonPreviousMemo.Size = new System.Drawing.Size(125, 22);
            this.buttonPreviousMemo.TabIndex = 12;
            this.buttonPreviousMemo.Text = "이전 거래 목록";
            this.toolTip1.SetToolTip(this.buttonPreviousMemo, "이전에 저장했던 내용을 불러와서 다시 등록할 수 있습니다");
            this.buttonPreviousMemo.UseVisualStyleBackColor = false;
            this.buttonPreviousMemo.Click += new System.EventHandler(this.buttonPreviousMemo_Click);
            this.buttonPreviousMemo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonPreviousMemo_KeyDown);
            // 
            // buttonAddClient
            // 
            this.buttonAddClient.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonAddClient.FlatStyle = FlatStyle.Popup;
            this.buttonAddClient.ForeColor = System.Drawing.Color.Black;
            this.buttonAddClient.Location = new System.Drawing.Point(314, 133);
            this.buttonAddClient.Name = "buttonAddClient";
            this.buttonAddClient.Size = new System.Drawing.Size(70, 22);
            this.buttonAddClient.TabIndex = 10;
            this.buttonAddClient.Text = "새로 등록";
            this.toolTip1.SetToolTip(this.buttonAddClient, "새로운 거래처를 등록합니다");
            this.buttonAddClient.UseVisualStyleBackColor = false;
            this.buttonAddClient.Click += new System.EventHandler(this.button6_Click);
            this.buttonAddClient.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonAddClient_KeyDown);
            // 
            // buttonShowClient
            // 
            this.buttonShowClient.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonShowClient.FlatStyle = FlatStyle.Popup;
            this.buttonShowClient.ForeColor = System.Drawing.Color.Black;
            this.buttonShowClient.Location = new System.Drawing.Point(259, 133);
            this.buttonShowClient.Name = "buttonShowClient";
            this.buttonShowClient.Size = new System.Drawing.Size(51, 22);
            this.buttonShowClient.TabIndex = 9;
            this.buttonShowClient.Text = "목록";
            this.toolTip1.SetToolTip(this.buttonShowClient, "목록에서 거래처를 선택합니다");
            this.buttonShowClient.UseVisualStyleBackColor = false;
            this.buttonShowClient.Click += new System.EventHandler(this.buttonShowClient_Click);
            this.buttonShowClient.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonShowClient_KeyDown);
            // 
            // dw_notememo_mini
            // 
            this.dw_notememo_mini.DataWindowObject = "dw_notememo_mini";
            this.dw_notememo_mini.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_notememo_mini.Icon")));
            this.dw_notememo_mini.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_notememo_mini.Location = new System.Drawing.Point(57, 188);
            this.dw_notememo_mini.Name = "dw_notememo_mini";
            this.dw_notememo_mini.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_notememo_mini.Size = new System.Drawing.Size(329, 163);
            this.dw_notememo_mini.TabIndex = 93;
            this.dw_notememo_mini.Text = "dataWindowControl1";
            this.dw_notememo_mini.Visible = false;
            this.dw_notememo_mini.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_notememo_mini_MouseUp);
            this.dw_notememo_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_notememo_mini_DataWindowKeyDown);
            // 
            // labelClose
            // 
            this.labelClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelClose.Image = ((System.Drawing.Image)(resources.GetObject("labelClose.Image")));
            this.labelClose.Location = new System.Drawing.Point(379, 9);
            this.labelClose.Name = "labelClose";
            this.labelClose.Size = new System.Drawing.Size(12, 14);
            this.labelClose.TabIndex = 94;
            this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
            // 
            // checkBoxCardVat
            // 
            this.checkBoxCardVat.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxCardVat.Checked = true;
            this.checkBoxCardVat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCardVat.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.checkBoxCardVat.Location = new System.Drawing.Point(262, 190);
            this.checkBoxCardVat.Name = "checkBoxCardVat";
            this.checkBoxCardVat.Size = new System.Drawing.Size(133, 18);
            this.checkBoxCardVat.TabIndex = 95;
            this.checkBoxCardVat.Text = "카드도 세계로 등록";
            this.toolTip1.SetToolTip(this.checkBoxCardVat, "세금 계산서 자동 생성시 카드에 대해서도 세금 계산서를 생성할지 여부를 결정합니다");
            this.checkBoxCardVat.UseVisualStyleBackColor = false;
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 10;
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 10;
            this.toolTip1.ReshowDelay = 2;
            // 
            // checkBoxCalculTotal
            // 
            this.checkBoxCalculTotal.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxCalculTotal.Checked = true;
            this.checkBoxCalculTotal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCalculTotal.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.checkBoxCalculTotal.Location = new System.Drawing.Point(262, 249);
            this.checkBoxCalculTotal.Name = "checkBoxCalculTotal";
            this.checkBoxCalculTotal.Size = new System.Drawing.Size(120, 19);
            this.checkBoxCalculTotal.TabIndex = 96;
            this.checkBoxCalculTotal.Text = "합계 자동 계산";
            this.toolTip1.SetToolTip(this.checkBoxCalculTotal, "공급가액 입력시 합계가 자동으로 계산됩니다");
            this.checkBoxCalculTotal.UseVisualStyleBackColor = false;
            this.checkBoxCalculTotal.Visible = false;
            this.checkBoxCalculTotal.CheckedChanged += new System.EventHandler(this.checkBoxCalculTotal_CheckedChanged);
            // 
            // FormQuickInput
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 400);
            this.Controls.Add(this.checkBoxCalculTotal);
            this.Controls.Add(this.monthCalendarDate);
            this.Controls.Add(this.checkBoxCardVat);
            this.Controls.Add(this.radioButtonVatSave);
            this.Controls.Add(this.textBoxClient);
            this.Controls.Add(this.textBoxMemo);
            this.Controls.Add(this.textBoxMoney);
            this.Controls.Add(this.textBoxPureMoney);
            this.Controls.Add(this.checkBoxAutoVat);
            this.Controls.Add(this.textBoxDate);
            this.Controls.Add(this.textBoxCode);
            this.Controls.Add(this.textBoxVat);
            this.Controls.Add(this.labelClose);
            this.Controls.Add(this.buttonShowClient);
            this.Controls.Add(this.buttonAddClient);
            this.Controls.Add(this.buttonPreviousMemo);
            this.Controls.Add(this.buttonAddProject);
            this.Controls.Add(this.buttonAddCode);
            this.Controls.Add(this.buttonShowCode);
            this.Controls.Add(this.buttonSetDate);
            this.Controls.Add(this.radioButtonVatNo);
            this.Controls.Add(this.comboBoxProjectNo);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.comboBoxReceipt);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.checkBoxNotPaid);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxProject);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.pictureBoxBg);
            this.Controls.Add(this.dw_code);
            this.Controls.Add(this.dw_notememo_mini);
            this.Controls.Add(this.dw_client_mini);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormQuickInput";
            this.ShowInTaskbar = false;
            this.Text = "FormQuickInput";
            this.Load += new System.EventHandler(this.FormQuickInput_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormQuickInput_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Runs when the user picks a day. It rebuilds is_date from the selection, writes a
        /// readable date into the read-only box and closes the calendar. Picking again simply
        /// overwrites both.
        /// </summary>
        private void monthCalendarDate_DateSelected(object sender, DateRangeEventArgs e)
        {
            String ls_data = "";
            // is_date is always yyyyMMdd with zero-padded month and day, e.g. 7 March 2014 becomes
            // "20140307". saveNote slices it at 0–4, 4–6 and 6–8, so it must stay eight
            // characters.
            is_date = this.monthCalendarDate.SelectionStart.Year.ToString() + this.monthCalendarDate.SelectionStart.Month.ToString();
            // A month from 1 to 9 restarts the string with a padding zero: March 2014 gives "2014"
            // + "0" + "3" = "201403".
            if (this.monthCalendarDate.SelectionStart.Month < 10)
            {
                is_date = this.monthCalendarDate.SelectionStart.Year.ToString() + "0" + this.monthCalendarDate.SelectionStart.Month.ToString();
            }
            // A day from 1 to 9 likewise gets a zero, so the 7th appends "07".
            if (this.monthCalendarDate.SelectionStart.Day < 10)
            {
                is_date += "0" + this.monthCalendarDate.SelectionStart.Day.ToString();
            }
            else
            {
                is_date += this.monthCalendarDate.SelectionStart.Day.ToString();
            }
            // Only the readable text shown in the box. The value that is saved is is_date.
            ls_data = this.monthCalendarDate.SelectionStart.Year.ToString() + " 년 " + this.monthCalendarDate.SelectionStart.Month.ToString() + " 월 " + this.monthCalendarDate.SelectionStart.Day.ToString() + " 일";

            textBoxDate.Text = ls_data;

            // The calendar closes once a day is chosen.
            this.monthCalendarDate.Visible = false;
        }

        private void labelAddCode_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refills the account popup with every codeManager row marked visible, sorted by codeid.
        /// Called at load and after a new account is saved. A read error is shown in a message box,
        /// and the list keeps whatever rows were added before it.
        /// </summary>
        private void loadCodeList()
        {
            String ls_present;
            int li_insertRow;

            // Opened only if closed, because callers such as FormQuickInput_Load run several
            // loaders in a row and each one closes the connection at its end.
            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            // Cleared before the query, so the popup never shows old rows next to new ones.
            this.dw_code.Reset();
            try
            {
                ls_present = " select ";
                ls_present += "		codeno, codeid, codename, ioChk,codeType ";
                ls_present += "	from ";
                ls_present += "		codeManager ";
                ls_present += " where ";
                ls_present += "		codeVisible = 'Y'";
                ls_present += "	order by codeid asc ";

                // Each loader replaces the shared command field with its own command.
                this.oleDbCommand1 = new OleDbCommand(ls_present, this.oleDbConnection1);
                OleDbDataReader oleDbdr = this.oleDbCommand1.ExecuteReader();
                this.dw_code.Reset();
                while (oleDbdr.Read())
                {
                    // InsertRow(0) appends, so rows keep the query's codeid order. o_codeid keeps
                    // a copy of the id as read.
                    li_insertRow = this.dw_code.InsertRow(0);
                    // The DataWindow numeric column is set through SetItemDouble, so the Int32
                    // from the reader is widened to double.
                    this.dw_code.SetItemDouble(li_insertRow, "codeno", oleDbdr.GetInt32(0));
                    this.dw_code.SetItemString(li_insertRow, "codeid", oleDbdr.GetString(1));
                    this.dw_code.SetItemString(li_insertRow, "o_codeid", oleDbdr.GetString(1));
                    this.dw_code.SetItemString(li_insertRow, "codename", oleDbdr.GetString(2));
                    this.dw_code.SetItemString(li_insertRow, "ioChk", oleDbdr.GetString(3));
                    // A NULL in any column makes GetString throw. The catch shows the message, and
                    // rows read before it stay in the list.
                    this.dw_code.SetItemString(li_insertRow, "codeType", oleDbdr.GetString(4));
                }
                // The reader is closed before the command is disposed and before the connection
                // closes below.
                oleDbdr.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception e) { string s = e.Message; MessageBox.Show(e.Message, "체크"); }

            // The connection is closed after every load, so each handler reopens it when it finds
            // it closed.
            this.oleDbConnection1.Close();


        }

        private void labelAddClient_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refills the client popup from clientTable in name order, after the blank first row,
        /// copying twelve columns per client. searchClient and the client handlers then read
        /// clientName from these rows.
        /// </summary>
        private void loadClientList()
        {
            String ls_present;
            int li_insertRow;

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            this.dw_client_mini.Reset();
            // Row 1 is always a blank client with number 0 and name " ". An empty search lands on
            // it, and choosing it clears the client.
            li_insertRow = this.dw_client_mini.InsertRow(0);
            // The blank row's client number is 0, passed as a double for SetItemDouble.
            Double ll_a = 0;
            this.dw_client_mini.SetItemDouble(li_insertRow, "clientNo", ll_a);
            this.dw_client_mini.SetItemString(li_insertRow, "clientName", " ");
            try
            {
                ls_present = " select ";
                ls_present += "		clientNo, clientName, clientSn, type1, type2, cRepresent, cCare, tel1, tel2, fax, address, clientmemo ";
                ls_present += "	from ";
                ls_present += "		clientTable ";
                ls_present += "	order by clientName asc ";

                this.oleDbCommand1 = new OleDbCommand(ls_present, this.oleDbConnection1);
                OleDbDataReader oleDbdr = this.oleDbCommand1.ExecuteReader();

                while (oleDbdr.Read())
                {
                    // Query rows follow the blank row in name order, so row 2 holds the first
                    // client alphabetically.
                    li_insertRow = this.dw_client_mini.InsertRow(0);
                    this.dw_client_mini.SetItemDouble(li_insertRow, "clientNo", oleDbdr.GetInt32(0));
                    this.dw_client_mini.SetItemString(li_insertRow, "clientName", oleDbdr.GetString(1));
                    this.dw_client_mini.SetItemString(li_insertRow, "clientSn", oleDbdr.GetString(2));
                    this.dw_client_mini.SetItemString(li_insertRow, "type1", oleDbdr.GetString(3));
                    this.dw_client_mini.SetItemString(li_insertRow, "type2", oleDbdr.GetString(4));
                    this.dw_client_mini.SetItemString(li_insertRow, "cRepresent", oleDbdr.GetString(5));
                    this.dw_client_mini.SetItemString(li_insertRow, "cCare", oleDbdr.GetString(6));
                    this.dw_client_mini.SetItemString(li_insertRow, "tel1", oleDbdr.GetString(7));
                    this.dw_client_mini.SetItemString(li_insertRow, "tel2", oleDbdr.GetString(8));
                    this.dw_client_mini.SetItemString(li_insertRow, "fax", oleDbdr.GetString(9));
                    this.dw_client_mini.SetItemString(li_insertRow, "address", oleDbdr.GetString(10));
                    this.dw_client_mini.SetItemString(li_insertRow, "clientmemo", oleDbdr.GetString(11));
                }
                oleDbdr.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception e) { string s = e.Message; MessageBox.Show(e.Message, "체크5"); }

            this.oleDbConnection1.Close();

        }

        private void textBoxDate_MouseDown(object sender, MouseEventArgs e)
        {
            // The date box is read-only, so clicking it opens the calendar, and the date changes
            // only through the calendar.
            this.monthCalendarDate.Visible = true;
            this.dw_code.SendToBack();
            this.dw_code.Visible = false;
            this.dw_client_mini.SendToBack();
            this.dw_client_mini.Visible = false;
            this.dw_notememo_mini.SendToBack();
            this.dw_notememo_mini.Visible = false;
        }

        /// <summary>
        /// Runs when the mouse is released over the account list. It hides the list and, if a row
        /// is current, takes that row as the chosen account.
        /// </summary>
        private void dw_code_MouseUp(object sender, MouseEventArgs e)
        {
            this.dw_code.SendToBack();
            this.dw_code.Visible = false;

            // CurrentRow below 1 means no row is current, so the box keeps its text.
            if (this.dw_code.CurrentRow < 1) return;

            // is_code is set before the text. The assignment to textBoxCode.Text on the next line
            // fires textBoxCode_TextChanged. For a non-numeric name, that handler looks the name
            // up again, overwrites is_code with the first codeid carrying that name, and sets
            // is_codeType and the box colour.
            is_code = this.dw_code.GetItemString(this.dw_code.CurrentRow, "codeid");
            this.textBoxCode.Text = this.dw_code.GetItemString(this.dw_code.CurrentRow, "codename");
            // Type "3" accounts are never linked to proof records by saveNote, so the user is
            // warned when choosing one.
            if (this.dw_code.GetItemString(this.dw_code.CurrentRow, "codetype") == "3")
            {
                MessageBox.Show("매매 계정은 세금계산서 등의 증빙서와 자동 연동되지 않습니다.\r\n\r\n세금계산서 등은 [증빙서] 메뉴에서 직접 등록을 해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Refills the previous-entry popup with distinct description and project pairs from ledger
        /// rows flagged for reuse, sorted by description. It keeps the user's place in the list
        /// where possible.
        /// </summary>
        private void loadNoteDetailList()
        {
            String ls_present;
            int li_insertRow = 0;
            // Captured before Reset, which empties the list and loses the current row.
            int li_row = this.dw_notememo_mini.CurrentRow;

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            this.dw_notememo_mini.Reset();

            try
            {
                ls_present = " select ";
                // distinct applies to the pair, so the same description used with two projects
                // appears twice.
                ls_present += "		distinct noteDetail, p_no ";
                ls_present += "	from ";
                ls_present += "		noteData ";
                ls_present += "	where ";
                ls_present += "		cashNoteOnly = 'N' ";
                ls_present += "		and showPrevNote = 'Y' ";
                ls_present += " order by ";
                ls_present += "		noteDetail asc";

                this.oleDbCommand1 = new OleDbCommand(ls_present, this.oleDbConnection1);
                OleDbDataReader oleDbdr = this.oleDbCommand1.ExecuteReader();

                while (oleDbdr.Read())
                {
                    // Blank descriptions, which saveNote stores as a single space, are left out of
                    // the list.
                    if (oleDbdr.GetString(0).Trim() == "")
                    {
                        continue;
                    }

                    // Rows are appended in query order, so the list stays alphabetical by
                    // description.
                    li_insertRow = this.dw_notememo_mini.InsertRow(0);
                    this.dw_notememo_mini.SetItemString(li_insertRow, "notememo", oleDbdr.GetString(0));
                    this.dw_notememo_mini.SetItemDouble(li_insertRow, "p_no", oleDbdr.GetInt32(1));
                }
                oleDbdr.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception e) { string s = e.Message; MessageBox.Show(e.Message, "체크6"); }

            this.oleDbConnection1.Close();

            // The row that was current before the reload is restored only if it still exists, so a
            // shorter list after the reload does not move the cursor out of range.
            if (li_row > 0 && li_row < this.dw_notememo_mini.RowCount + 1)
            {
                // SetRow makes the row current for the Return and Tab handlers, and ScrollToRow
                // brings it into view.
                this.dw_notememo_mini.SetRow(li_row);
                this.dw_notememo_mini.ScrollToRow(li_row);
            }
        }

        /// <summary>
        /// Rebuilds the project choices from projectManager rows that are both visible and active,
        /// sorted by name. It fills three parallel lists: the display combo, the hidden number
        /// combo and the project child of the previous-entry list. Each list starts with a
        /// no-project entry whose number is 0, so the two combos line up by index.
        /// </summary>
        private void loadProjectList()
        {
            String ls_present = "";
            int li_insertRow = 0;

            // Both combos are cleared together so their indices stay parallel.
            this.comboBoxProject.Items.Clear();
            this.comboBoxProjectNo.Items.Clear();

            // This is the drop-down child of the p_no column in the previous-entry list, refilled
            // with the same projects so that column can show project names.
            DataWindowChild ldw_child = this.dw_notememo_mini.GetChild("p_no");

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            try
            {
                ls_present = " select ";
                ls_present += "		p_no, p_name ";
                ls_present += "	from ";
                ls_present += "		projectManager ";
                ls_present += " where ";
                ls_present += "		p_visible = 'Y' ";
                ls_present += "		and p_status = 'Y' ";
                ls_present += " order by ";
                ls_present += "		p_name asc";

                this.oleDbCommand1 = new OleDbCommand(ls_present, this.oleDbConnection1);
                OleDbDataReader oleDbdr = this.oleDbCommand1.ExecuteReader();

                // The placeholder entry is added first, so index 0 is never a real project.
                this.comboBoxProject.Items.Add("프로젝트 미선택");
                // li_insertRow is still 0 here, so the "no project" entry at index 0 maps to
                // project number 0. The child list gets the same 0 row below.
                this.comboBoxProjectNo.Items.Add(li_insertRow);

                // The child list is reset only here, after the query has started, so a query that
                // fails to start leaves it as it was.
                ldw_child.Reset();
                li_insertRow = ldw_child.InsertRow(0);
                ldw_child.SetItemDouble(li_insertRow, "p_no", 0);
                ldw_child.SetItemString(li_insertRow, "p_name", " ");

                while (oleDbdr.Read())
                {
                    // Name and number are added in the same pass, so item i of comboBoxProject and
                    // item i of comboBoxProjectNo describe the same project.
                    this.comboBoxProject.Items.Add(oleDbdr.GetString(1));
                    this.comboBoxProjectNo.Items.Add(oleDbdr.GetInt32(0));

                    li_insertRow = ldw_child.InsertRow(0);
                    ldw_child.SetItemDouble(li_insertRow, "p_no", oleDbdr.GetInt32(0));
                    ldw_child.SetItemString(li_insertRow, "p_name", oleDbdr.GetString(1));
                }
                oleDbdr.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception e) { string s = e.Message; }

            this.oleDbConnection1.Close();

            // Index 0 is the "no project" entry, so a reload always resets the project choice.
            this.comboBoxProject.SelectedIndex = 0;

        }

        /// <summary>
        /// Keyboard counterpart of dw_code_MouseUp. Return or Tab in the account list closes it and
        /// takes the current row as the chosen account, with the same type "3" warning. Other keys
        /// are not handled here.
        /// </summary>
        private void dw_code_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Tab)
            {
                this.dw_code.SendToBack();
                this.dw_code.Visible = false;

                if (this.dw_code.CurrentRow < 1) return;

                // As in the mouse handler, the text assignment below runs the name lookup in
                // textBoxCode_TextChanged again.
                is_code = this.dw_code.GetItemString(this.dw_code.CurrentRow, "codeid");
                this.textBoxCode.Text = this.dw_code.GetItemString(this.dw_code.CurrentRow, "codename");
                if (this.dw_code.GetItemString(this.dw_code.CurrentRow, "codetype") == "3")
                {
                    MessageBox.Show("매매 계정은 세금계산서 등의 증빙서와 자동 연동되지 않습니다.\r\n\r\n세금계산서 등은 [증빙서] 메뉴에서 직접 등록을 해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void labelAddProject_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns true only for non-empty text made entirely of the ASCII digits 0–9. Leading or
        /// trailing spaces, signs and separators all make it false.
        /// </summary>
        Boolean isNumber(String as_data)
        {
            if (as_data.Trim() == "") return false;

            for (int i = 0; i < as_data.Length; i++)
            {
                if (as_data[i] < '0' || as_data[i] > '9')
                {
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Runs on every change to the account box, both keystrokes and assignments from code, and
        /// issues one to three codeManager queries each time. It leaves is_code holding a matching
        /// codeid or empty, updates is_codeType only on a match, colours the box, and shows or
        /// hides the unpaid box.
        /// </summary>
        private void textBoxCode_TextChanged(object sender, EventArgs e)
        {
            String ls_textData = this.textBoxCode.Text;
            String ls_present = "";
            Int32 li_exist = 0;
            String ls_conv = "";

            // Numeric input is looked up as a code id and any other text as an account name.
            // is_code is cleared whenever nothing matches.
            if (isNumber(ls_textData)) ls_conv = ls_textData.Trim();

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }


            // Text made only of digits is treated as a code id, so an account whose name is all
            // digits is matched by id, not by name.
            if (isNumber(ls_textData))
            {
                ls_present = " select ";
                ls_present += "		count(*) ";
                ls_present += "	from ";
                ls_present += "		codeManager ";
                ls_present += " where ";
                ls_present += "		codeid = @codeid";

                this.oleDbCommand1 = new OleDbCommand(ls_present, this.oleDbConnection1);
                // Matched as a string equal to the typed digits, so "0101" and "101" are different
                // ids.
                this.oleDbCommand1.Parameters.Add("@codeid", ls_textData.ToString());
                li_exist = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                this.oleDbCommand1.Dispose();

                // The salmon background doubles as the invalid flag: saveNote refuses to save
                // while the account box has this colour or is_code is empty.
                if (li_exist == 0)
                {
                    is_code = "";
                    this.textBoxCode.BackColor = Color.Salmon;
                }
                else
                {
                    // ls_conv is the trimmed text. isNumber rejects spaces, so here it equals the
                    // typed text.
                    is_code = ls_conv;
                    this.textBoxCode.BackColor = Color.White;

                    ls_present = " select ";
                    ls_present += "		codeType ";
                    ls_present += "	from ";
                    ls_present += "		codeManager ";
                    ls_present += " where ";
                    ls_present += "		codeid = @codeid";

                    this.oleDbCommand1 = new OleDbCommand(ls_present, this.oleDbConnection1);
                    this.oleDbCommand1.Parameters.Add("@codeid", ls_conv);
                    // Runs only after the count above found the code, so the scalar is not null
                    // here.
                    is_codeType = this.oleDbCommand1.ExecuteScalar().ToString();
                    this.oleDbCommand1.Dispose();
                }
            }
            else
            {
                ls_present = " select ";
                ls_present += "		count(*) ";
                ls_present += "	from ";
                ls_present += "		codeManager ";
                ls_present += " where ";
                ls_present += "		codename = @codename";

                this.oleDbCommand1 = new OleDbCommand(ls_present, this.oleDbConnection1);
                this.oleDbCommand1.Parameters.Add("@codename", ls_textData.ToString());
                // The name must equal a codename exactly. A partly typed name counts as no match,
                // so the box stays salmon until the full name is in.
                li_exist = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                this.oleDbCommand1.Dispose();

                if (li_exist == 0)
                {
                    is_code = "";
                    this.textBoxCode.BackColor = Color.Salmon;
                }
                else
                {
                    ls_present = " select ";
                    ls_present += "		codeid ";
                    ls_present += "	from ";
                    ls_present += "		codeManager ";
                    ls_present += " where ";
                    ls_present += "		codename = @codename";

                    this.oleDbCommand1 = new OleDbCommand(ls_present, this.oleDbConnection1);
                    this.oleDbCommand1.Parameters.Add("@codename", ls_textData.ToString());
                    // If several accounts share this name, ExecuteScalar returns the first row's
                    // codeid.
                    is_code = this.oleDbCommand1.ExecuteScalar().ToString();
                    this.oleDbCommand1.Dispose();

                    this.textBoxCode.BackColor = Color.White;

                    ls_present = " select ";
                    ls_present += "		codeType ";
                    ls_present += "	from ";
                    ls_present += "		codeManager ";
                    ls_present += " where ";
                    ls_present += "		codeid = @codeid";

                    this.oleDbCommand1 = new OleDbCommand(ls_present, this.oleDbConnection1);
                    this.oleDbCommand1.Parameters.Add("@codeid", is_code);
                    is_codeType = this.oleDbCommand1.ExecuteScalar().ToString();
                    this.oleDbCommand1.Dispose();
                }
            }
            this.oleDbConnection1.Close();

            // is_codeType changes only when a lookup matches, so after a failed match it keeps the
            // previous account's type. The unpaid checkbox is hidden for type "3", whose saves
            // write a blank memo regardless.
            if (is_codeType == "3")
            {
                this.checkBoxNotPaid.Visible = false;
            }
            else
            {
                this.checkBoxNotPaid.Visible = true;
            }
        }

        private void buttonSetDate_Click(object sender, EventArgs e)
        {
            // The date button toggles the calendar, and the other popups are hidden either way.
            if (this.monthCalendarDate.Visible) this.monthCalendarDate.Visible = false;
            else this.monthCalendarDate.Visible = true;
            this.dw_code.SendToBack();
            this.dw_code.Visible = false;
            this.dw_client_mini.SendToBack();
            this.dw_client_mini.Visible = false;
            this.dw_notememo_mini.SendToBack();
            this.dw_notememo_mini.Visible = false;
        }

        /// <summary>
        /// Opens the client registration dialog.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            this.monthCalendarDate.Visible = false;

            FormQuickClientRegister ldlg_clientReg = new FormQuickClientRegister();

            // ShowDialog blocks until the dialog closes. Only then is checkSaved asked whether a
            // client was stored.
            ldlg_clientReg.ShowDialog();

            // The client list is reloaded only when the dialog reports a saved client.
            if (ldlg_clientReg.checkSaved())
            {
                loadClientList();

                // After a reload, the client list is brought in front of the fields and focused.
                this.dw_client_mini.BringToFront();
                this.dw_client_mini.Focus();

            }
        }


        /// <summary>
        /// Closes the calendar and the account list before the modal account dialog opens.
        /// </summary>
        private void buttonAddCode_Click(object sender, EventArgs e)
        {
            this.monthCalendarDate.Visible = false;
            this.dw_code.SendToBack();
            this.dw_code.Visible = false;

            FormQuickCodeManager ldlg_new = new FormQuickCodeManager();

            // Modal, so the reload check below runs only after the dialog is closed.
            ldlg_new.ShowDialog();

            // The account list is reloaded only when a new account was saved, so a cancelled
            // dialog costs no query.
            if (ldlg_new.checkSaved()) loadCodeList();

        }

        /// <summary>
        /// Toggles the account list: a second click hides it again.
        /// </summary>
        private void buttonShowCode_Click(object sender, EventArgs e)
        {
            this.monthCalendarDate.Visible = false;

            if (this.dw_code.Visible)
            {
                this.dw_code.Visible = false;
                this.dw_code.SendToBack();
                return;
            }

            // Opening the account list hides the two other popups, which occupy the same area.
            this.dw_code.Visible = true;
            this.dw_code.BringToFront();
            // Focus goes to the list so that Return and Tab reach dw_code_DataWindowKeyDown.
            this.dw_code.Focus();

            this.dw_client_mini.SendToBack();
            this.dw_client_mini.Visible = false;
            this.dw_notememo_mini.SendToBack();
            this.dw_notememo_mini.Visible = false;

        }

        /// <summary>
        /// Toggles the client list in the same way as buttonShowCode_Click.
        /// </summary>
        private void buttonShowClient_Click(object sender, EventArgs e)
        {
            this.monthCalendarDate.Visible = false;

            if (this.dw_client_mini.Visible)
            {
                this.dw_client_mini.SendToBack();
                this.dw_client_mini.Visible = false;
                return;
            }

            // The client list is brought forward before it is made visible, and the previous-entry
            // list that overlaps it is hidden.
            this.dw_client_mini.BringToFront();
            this.dw_client_mini.Focus();

            this.dw_client_mini.Visible = true;
            this.dw_notememo_mini.Visible = false;
            this.dw_client_mini.Focus();
        }

        /// <summary>
        /// Closes the calendar, then opens the project dialog modally.
        /// </summary>
        private void buttonAddProject_Click(object sender, EventArgs e)
        {
            this.monthCalendarDate.Visible = false;

            FormQuickProjectManager ldlg_new = new FormQuickProjectManager();

            ldlg_new.ShowDialog();

            // Reloading resets the project choice to index 0.
            if (ldlg_new.checkSaved()) loadProjectList();

        }

        /// <summary>
        /// Toggles the previous-entry list. When opening, it is brought forward before it becomes
        /// visible so that it covers the fields beneath it.
        /// </summary>
        private void buttonPreviousMemo_Click(object sender, EventArgs e)
        {
            this.monthCalendarDate.Visible = false;

            if (this.dw_notememo_mini.Visible)
            {
                this.dw_notememo_mini.SendToBack();
                this.dw_notememo_mini.Visible = false;
                return;
            }

            this.dw_notememo_mini.BringToFront();
            this.dw_notememo_mini.Focus();

            this.dw_notememo_mini.Visible = true;
            this.dw_notememo_mini.Focus();

        }

        /// <summary>
        /// Return or Tab in the client list closes it and copies the current client's name into the
        /// client box. textBoxClient_KeyDown also calls this for Return, passing its own event
        /// arguments.
        /// </summary>
        private void dw_client_mini_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Tab)
            {
                this.dw_client_mini.SendToBack();
                this.dw_client_mini.Visible = false;

                // The list is hidden even when no row is current, and the client box then keeps
                // its text.
                if (this.dw_client_mini.CurrentRow < 1) return;

                // Setting the text fires textBoxClient_TextChanged, which recolours the box.
                // Picking the blank first row writes a single space, which saveNote trims to no
                // client.
                this.textBoxClient.Text = this.dw_client_mini.GetItemString(this.dw_client_mini.CurrentRow, "clientname");

            }
        }

        /// <summary>
        /// Mouse counterpart of the key handler: releasing the button over the list takes the
        /// current row.
        /// </summary>
        private void dw_client_mini_MouseUp(object sender, MouseEventArgs e)
        {
            this.dw_client_mini.SendToBack();
            this.dw_client_mini.Visible = false;

            if (this.dw_client_mini.CurrentRow < 1) return;

            this.textBoxClient.Text = this.dw_client_mini.GetItemString(this.dw_client_mini.CurrentRow, "clientname");
        }

        /// <summary>
        /// Runs on each change to the client box and counts clientTable rows whose name equals the
        /// text exactly, so a partial name shows as new until it is complete. The colour only
        /// informs the user, and nothing here changes what saveNote stores.
        /// </summary>
        private void textBoxClient_TextChanged(object sender, EventArgs e)
        {
            String ls_textData = this.textBoxClient.Text;
            String ls_present = "";
            Int32 li_exist = 0;

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            ls_present = " select ";
            ls_present += "		count(*) ";
            ls_present += "	from ";
            ls_present += "		clientTable ";
            ls_present += " where ";
            ls_present += "		clientName = @clientName";

            this.oleDbCommand1 = new OleDbCommand(ls_present, this.oleDbConnection1);
            // The parameter is the untrimmed text, whereas saveNote trims the name before using
            // it.
            this.oleDbCommand1.Parameters.Add("@clientName", ls_textData.ToString());
            li_exist = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
            this.oleDbCommand1.Dispose();

            // Salmon here marks a client name that is not in clientTable. Saving still goes ahead,
            // but the tax-invoice branches then report the missing client.
            if (li_exist == 0)
            {
                this.textBoxClient.BackColor = Color.Salmon;
            }
            else
            {
                this.textBoxClient.BackColor = Color.White;
            }
            this.oleDbConnection1.Close();
        }

        /// <summary>
        /// Return or Tab in the previous-entry list closes it and copies the current row's
        /// description into the description box.
        /// </summary>
        private void dw_notememo_mini_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Tab)
            {
                this.dw_notememo_mini.SendToBack();
                this.dw_notememo_mini.Visible = false;

                if (this.dw_notememo_mini.CurrentRow < 1) return;

                this.textBoxMemo.Text = this.dw_notememo_mini.GetItemString(this.dw_notememo_mini.CurrentRow, "notememo");

            }
        }

        /// <summary>
        /// Mouse counterpart: releasing the button over the list takes the current description.
        /// </summary>
        private void dw_notememo_mini_MouseUp(object sender, MouseEventArgs e)
        {
            this.dw_notememo_mini.SendToBack();
            this.dw_notememo_mini.Visible = false;

            if (this.dw_notememo_mini.CurrentRow < 1) return;

            this.textBoxMemo.Text = this.dw_notememo_mini.GetItemString(this.dw_notememo_mini.CurrentRow, "notememo");
        }

        /// <summary>
        /// Every control's F2 handler ends here. The form's own KeyDown sees only keys sent to the
        /// form itself, because KeyPreview is not set, so each field forwards F2 on its own.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            saveNote();
        }

        private void textBoxMoney_KeyDown(object sender, KeyEventArgs e)
        {
            this.ImeMode = ImeMode.Hangul;
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        /// <summary>
        /// Same F2 forwarding as every other field. Buttons and check boxes need it too, because
        /// focus can rest on them.
        /// </summary>
        private void buttonSetDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void textBoxDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void textBoxCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void buttonShowCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void buttonAddCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void textBoxMemo_TextChanged(object sender, EventArgs e)
        {

        }

        private void buttonPreviousMemo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        /// <summary>
        /// Three paths. F2 saves, Return accepts the list's current client and moves on, and any
        /// other key opens the list. The search itself runs afterwards in textBoxClient_KeyUp.
        /// </summary>
        private void textBoxClient_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
                return;
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // Reuses the list's Return handler. It hides the list and copies the row
                // searchClient made current into the box, then focus moves on to the description.
                dw_client_mini_DataWindowKeyDown(this, e);
                // Moving focus to the description runs textBoxMemo_Enter, which hides every popup.
                this.textBoxMemo.Focus();
                return;
            }

            // Any other key opens the client list and hides the overlapping popups, because the
            // three lists and the calendar occupy the same area.
            this.dw_code.SendToBack();
            this.dw_code.Visible = false;
            this.dw_notememo_mini.SendToBack();
            this.dw_notememo_mini.Visible = false;
            this.monthCalendarDate.Visible = false;
            this.dw_notememo_mini.Visible = false;

            this.dw_client_mini.BringToFront();
            this.dw_client_mini.Visible = true;
            // Focus stays in the client box so typing continues while the list is shown.
            this.textBoxClient.Focus();
        }

        private void buttonShowClient_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void buttonAddClient_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void checkBoxNotPaid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void checkBoxAutoVat_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void textBoxPureMoney_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void textBoxVat_KeyDown(object sender, KeyEventArgs e)
        {
            // This check runs for every key, including Tab and F2. Until an amount is entered, F2
            // in the VAT box shows this message instead of saving.
            if (this.textBoxMoney.Text == "" || this.textBoxMoney.Text == "0")
            {
                MessageBox.Show("'금액'을 우선 입력해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void comboBoxProject_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void buttonAddProject_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void buttonSave_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void radioButtonVatNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void radioButtonVatSave_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void radioButtonVatNo_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void textBoxMoney_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Lets through only digits, backspace and the minus sign. Text pasted into the box is
            // not filtered here.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 0x08)
            {
                // A minus is accepted anywhere in the text. For example "12-3" fails to parse in
                // textBoxMoney_KeyUp and becomes 0.
                if (e.KeyChar.ToString() != "-")
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Runs after each key in the total box. It keeps a typed minus, or else reparses the text
        /// and rewrites it with thousands separators. Then it either saves on F2 or recomputes
        /// supply and VAT.
        /// </summary>
        private void textBoxMoney_KeyUp(object sender, KeyEventArgs e)
        {
            // A lone or trailing minus, or "-0", is kept as "-". Reformatting "-0" would print "0"
            // and drop the sign the user is still typing.
            if (this.textBoxMoney.Text.EndsWith("-") || this.textBoxMoney.Text.Trim() == "-0")
            {
                // The caret goes after the minus so the next digit follows it.
                this.textBoxMoney.Text = "-";
                this.textBoxMoney.SelectionStart = 1;
            }
            else
            {
                try
                {
                    Int32 li_data = 0;
                    try
                    {
                        // Text that does not parse, including values beyond the Int32 range,
                        // becomes 0.
                        li_data = Convert.ToInt32(this.textBoxMoney.Text.Replace(",", ""));
                    }
                    catch (Exception e1) { string s = e1.Message; li_data = 0; }
                    // Caret position and length are taken before the rewrite, so the caret can be
                    // placed relative to the new text.
                    int li_selectionStart = this.textBoxMoney.SelectionStart;
                    int li_currentLen = this.textBoxMoney.Text.Length;
                    // Re-inserts thousands separators on every key. When a separator is added, the
                    // caret moves one place right so it stays after the typed digit, e.g. "1000"
                    // becomes "1,000" and the caret goes from 4 to 5.
                    this.textBoxMoney.Text = string.Format("{0:#,##0}", li_data);
                    if (li_currentLen < this.textBoxMoney.Text.Length) li_selectionStart++;
                    // When the text got shorter, such as "1,000" becoming "100" after a backspace,
                    // the old position can exceed the new length, and the TextBox then puts the
                    // caret at the end.
                    this.textBoxMoney.SelectionStart = li_selectionStart;
                }
                catch (Exception e2)
                {
                    MessageBox.Show(e2.Message);
                }
            }
            // Any key other than F2 recomputes supply value and VAT from the new amount.
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
            else calculMoney();
        }

        /// <summary>
        /// Toggling automatic VAT, by hand or from comboBoxReceipt_SelectedIndexChanged, recomputes
        /// the split at once.
        /// </summary>
        private void checkBoxAutoVat_CheckedChanged(object sender, EventArgs e)
        {
            calculMoney();
        }

        /// <summary>
        /// Splits the VAT-inclusive total into supply value and VAT for the two smaller boxes. With
        /// automatic VAT off, it instead copies the whole total into the supply box.
        /// </summary>
        private void calculMoney()
        {
            String ls_temp = this.textBoxMoney.Text.Replace(",", "");
            // A lone minus or "-0" still being typed counts as 0, so the conversion below gets a
            // number.
            if (ls_temp.Trim() == "" || ls_temp.Trim() == "-" || ls_temp.Trim() == "-0") ls_temp = "0";
            double ld_temp = Convert.ToDouble(ls_temp);
            // Treats the entered amount as VAT-inclusive. The VAT is the floor of one eleventh,
            // and the supply value is the rest. For example, 11,000 gives VAT 1,000 and supply
            // 10,000, and 10,005 gives 909 and 9,096. A negative amount rounds the VAT down as
            // well: -100 gives -10 and -90.
            double ld_vat = Convert.ToInt32(Math.Floor(ld_temp / 11));

            Int32 li_vat = Convert.ToInt32(ld_vat);
            // Supply is taken as the remainder, so supply plus VAT equals the entered total.
            Int32 li_pure = Convert.ToInt32(ld_temp) - li_vat;

            ls_temp = "";

            // With automatic VAT off, the whole amount becomes the supply value and the VAT box
            // keeps whatever it holds.
            if (!this.checkBoxAutoVat.Checked)
            {

                ls_temp = ld_temp.ToString("n");
                // ToString("n") adds a decimal part, and dropping the last three characters
                // removes it, so 12345 becomes "12,345.00" and then "12,345". This relies on the
                // current culture showing two decimals after a one-character separator.
                ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
                this.textBoxPureMoney.Text = ls_temp;
                return;
            }

            // li_pure and li_vat come from the floor split above. With the box checked, both
            // smaller boxes are overwritten.
            ls_temp = li_pure.ToString("n");
            ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
            this.textBoxPureMoney.Text = ls_temp;

            ls_temp = li_vat.ToString("n");
            ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
            this.textBoxVat.Text = ls_temp;
        }

        /// <summary>
        /// Works from the supply box. With automatic VAT on, it derives VAT and total from the
        /// supply value. With it off, it adds the typed VAT to the supply to rebuild the total.
        /// Called from textBoxPureMoney_KeyUp while checkBoxCalculTotal is checked.
        /// </summary>
        private void calculMoney2()
        {
            String ls_temp = this.textBoxMoney.Text.Replace(",", "");
            if (ls_temp.Trim() == "" || ls_temp.Trim() == "-" || ls_temp.Trim() == "-0") ls_temp = "0";
            Int32 li_temp = Convert.ToInt32(ls_temp);
            Int32 li_pure = 0;

            // An empty supply box, a lone minus or "-0" counts as 0.
            ls_temp = this.textBoxPureMoney.Text.Replace(",", "");
            if (ls_temp.Trim() == "" || ls_temp.Trim() == "-" || ls_temp.Trim() == "-0")
            {
                li_pure = 0;
            }
            else
            {
                li_pure = Convert.ToInt32(ls_temp);
            }

            ls_temp = "";

            if (checkBoxAutoVat.Checked)
            {
                double ld_temp = li_pure;
                // Works forward from the supply value: VAT is 10% and the total is supply plus
                // VAT, so 10,000 gives VAT 1,000 and total 11,000. Convert.ToInt32 rounds to the
                // nearest integer, with exact halves going to the even neighbour.
                ld_temp *= 0.1;
                // For example, supply 12,340 gives VAT 1,234 here and a total of 13,574.
                Int32 li_vat = Convert.ToInt32(ld_temp);
                li_temp = li_pure + li_vat;

                ls_temp = li_temp.ToString("n");
                ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
                // Writing the total box from code does not raise textBoxMoney_KeyUp, which reacts
                // only to keys, so the total written here is not split again.
                this.textBoxMoney.Text = ls_temp;

                ls_temp = li_vat.ToString("n");
                ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
                this.textBoxVat.Text = ls_temp;
                return;
            }

            // With automatic VAT off, the typed VAT is kept and only the total is rebuilt as
            // supply plus VAT.
            ls_temp = this.textBoxVat.Text.Replace(",", "");
            double ld_vat = 0;
            if (ls_temp.Trim() == "" || ls_temp.Trim() == "-" || ls_temp.Trim() == "-0")
            {
                ld_vat = 0;
            }
            else
            {
                ld_vat = Convert.ToInt32(ls_temp);
            }
            // ld_vat already holds a whole number, so this conversion only changes its type.
            Int32 li_vat2 = Convert.ToInt32(ld_vat);
            li_temp = li_pure + li_vat2;

            ls_temp = li_temp.ToString("n");
            ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
            this.textBoxMoney.Text = ls_temp;

            ls_temp = li_vat2.ToString("n");
            ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
            this.textBoxVat.Text = ls_temp;
        }

        /// <summary>
        /// Works from the VAT box after each key there, and writes the reformatted VAT back at the
        /// end on both paths.
        /// </summary>
        private void calculMoney3()
        {
            String ls_temp = "";
            ls_temp = this.textBoxMoney.Text.Replace(",", "");
            if (ls_temp.Trim() == "" || ls_temp.Trim() == "-" || ls_temp.Trim() == "-0") ls_temp = "0";
            // The total is read first, because the automatic-VAT path keeps it fixed.
            Int32 li_temp = Convert.ToInt32(ls_temp);
            Int32 li_vat = 0;

            // An empty VAT box, a lone minus or "-0" counts as 0.
            ls_temp = this.textBoxVat.Text.Replace(",", "");
            if (ls_temp.Trim() == "" || ls_temp.Trim() == "-" || ls_temp.Trim() == "-0")
            {
                li_vat = 0;
            }
            else
            {
                li_vat = Convert.ToInt32(ls_temp);
            }

            // When the VAT is edited with automatic VAT on, the total stays fixed and the supply
            // value absorbs the change. A total of 11,000 with VAT 900 gives supply 10,100. With
            // automatic VAT off, the total is rebuilt from supply plus VAT.
            if (checkBoxAutoVat.Checked)
            {
                ls_temp = (li_temp - li_vat).ToString("n");
                ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
                // Only the supply box is rewritten on this path, and the total box keeps its
                // value.
                this.textBoxPureMoney.Text = ls_temp;
            }
            else
            {
                ls_temp = this.textBoxPureMoney.Text.Replace(",", "");
                if (ls_temp.Trim() == "" || ls_temp.Trim() == "-" || ls_temp.Trim() == "-0") ls_temp = "0";
                Int32 li_pure = Convert.ToInt32(ls_temp);
                li_temp = li_vat + li_pure;

                ls_temp = li_temp.ToString("n");
                ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
                this.textBoxMoney.Text = ls_temp;
            }
            ls_temp = li_vat.ToString("n");
            ls_temp = ls_temp.Substring(0, ls_temp.Length - 3);
            this.textBoxVat.Text = ls_temp;

        }

        private void textBoxPureMoney_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads the default entry values from setUpTable and checks that the default account still
        /// exists. It leaves is_dCodeID, is_codeType, is_dCompany, is_dMemo, ii_dRecipt and
        /// ii_dProject ready for FormQuickInput_Load.
        /// </summary>
        private void loadInputBase()
        {
            String ls_present = "";

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            ls_present = " select ";
            ls_present += "		useCopy, copy1, copy2, copy3, copy4, copy5, copy6, copy7, copy8, ";
            ls_present += "		dCodeID, dCompany, dMemo, dReceipt, dProject ";
            ls_present += "	from ";
            ls_present += "		setUpTable ";

            this.oleDbCommand1 = new OleDbCommand(ls_present, this.oleDbConnection1);
            OleDbDataReader oleDbdr = this.oleDbCommand1.ExecuteReader();

            while (oleDbdr.Read())
            {
                // If setUpTable holds more than one row, the last one read supplies the defaults.
                // If it holds none, the fields keep their initial values.
                is_dCodeID = oleDbdr.GetString(9);
                is_dCompany = oleDbdr.GetString(10);
                is_dMemo = oleDbdr.GetString(11);
                ii_dRecipt = oleDbdr.GetInt32(12);
                // ii_dRecipt later becomes comboBoxReceipt.SelectedIndex, and ii_dProject is
                // looked up among the project numbers.
                ii_dProject = oleDbdr.GetInt32(13);
            }
            oleDbdr.Close();
            this.oleDbCommand1.Dispose();

            Int32 li_exist = 0;
            ls_present = " select ";
            ls_present += "		count(*) ";
            ls_present += "	from ";
            ls_present += "		codeManager ";
            ls_present += "	where ";
            ls_present += "		codeid = @codeid";

            this.oleDbCommand1 = new OleDbCommand(ls_present, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.Add("@codeid", is_dCodeID);
            try
            {
                // A failing count is treated like a missing code.
                li_exist = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
            }
            catch (Exception e) { string s = e.Message; li_exist = 0; }
            this.oleDbCommand1.Dispose();

            if (li_exist > 0)
            {
                ls_present = " select ";
                ls_present += "		codeType ";
                ls_present += "	from ";
                ls_present += "		codeManager ";
                ls_present += "	where ";
                ls_present += "		codeid = @codeid";

                this.oleDbCommand1 = new OleDbCommand(ls_present, this.oleDbConnection1);
                this.oleDbCommand1.Parameters.Add("@codeid", is_dCodeID);
                // is_codeType is set from the default account, so saveNote's column choice matches
                // it even before textBoxCode_TextChanged runs.
                is_codeType = this.oleDbCommand1.ExecuteScalar().ToString();
                this.oleDbCommand1.Dispose();
            }
            else
            {
                // "0" marks the default account as absent, and FormQuickInput_Load then skips
                // filling the account box.
                is_codeType = "";
                is_dCodeID = "0";
            }


            this.oleDbConnection1.Close();
        }

        /// <summary>
        /// First fill when the form is shown. It loads the four lists, sets today's date, creates
        /// the save notice, applies the stored defaults and leaves focus in the account box.
        /// </summary>
        private void FormQuickInput_Load(object sender, EventArgs e)
        {

            // The lists are filled before the defaults are applied, so the project list exists
            // when the default project is looked up in it.
            loadNoteDetailList();
            loadClientList();
            loadCodeList();
            // loadProjectList also refills the project child of the previous-entry list, which was
            // loaded just before.
            loadProjectList();

            // Set before loadInputBase so the form has a receipt type even if setUpTable holds no
            // row. The stored default then replaces it.
            this.comboBoxReceipt.SelectedIndex = 3;

            // For 5 June 2014, "2014" + "6" gives "20146", length 5, so it becomes "201406", and
            // then "05" is appended for "20140605".
            is_date = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();
            // A length of 5 means a four-digit year with a one-digit month, so a leading zero is
            // added. This yields the same yyyyMMdd form as the calendar handler.
            if (is_date.Length == 5)
            {
                is_date = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString();
            }
            if (System.DateTime.Now.Day < 10)
            {
                is_date += "0" + System.DateTime.Now.Day.ToString();
            }
            else
            {
                is_date += System.DateTime.Now.Day.ToString();
            }

            // The display text is not padded. Only is_date is.
            this.textBoxDate.Text = System.DateTime.Now.Year.ToString() + " 년 " + System.DateTime.Now.Month.ToString() + " 월 " + System.DateTime.Now.Day.ToString() + " 일";

            // Created before the first save and kept for the life of the form. saveNote only
            // repositions and shows it.
            iform_notice = new FormNoticeSave();

            // Defaults from setUpTable override the initial receipt type and fill the client,
            // description and account.
            loadInputBase();

            // These assignments fire the boxes' TextChanged handlers, so the default client is
            // coloured by whether it exists.
            textBoxClient.Text = is_dCompany;
            textBoxMemo.Text = is_dMemo;
            // ii_dRecipt must be a valid index from 0 to 5, or setting SelectedIndex throws. This
            // also fires comboBoxReceipt_SelectedIndexChanged, which resets the automatic VAT
            // setting.
            comboBoxReceipt.SelectedIndex = ii_dRecipt;

            // The hidden list holds boxed Int32 values, and IndexOf matches them with ii_dProject
            // by value. When the default project is absent or hidden, the selection stays at index
            // 0.
            Int32 li_index = comboBoxProjectNo.Items.IndexOf(ii_dProject);
            if (li_index > -1) comboBoxProject.SelectedIndex = li_index;

            // Skipped when no default account was found. The account box then stays empty until
            // the user types.
            if (is_dCodeID != "" && is_dCodeID != "0")
            {
                String ls_present = "";

                ls_present = "";
                ls_present = " select ";
                ls_present += "		codename ";
                ls_present += "	from ";
                ls_present += "		codeManager ";
                ls_present += "	where ";
                ls_present += "		codeid = @codeid";

                if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
                {
                    this.oleDbConnection1.Open();
                }
                this.oleDbCommand1 = new OleDbCommand(ls_present, this.oleDbConnection1);
                this.oleDbCommand1.Parameters.Add("@codeid", is_dCodeID);

                // Setting the text fires textBoxCode_TextChanged, which looks up the name again
                // and sets is_code, is_codeType and the box colour.
                this.textBoxCode.Text = this.oleDbCommand1.ExecuteScalar().ToString();
                this.oleDbCommand1.Dispose();
                this.oleDbConnection1.Close();

                // Assigned after the text change so that is_code ends up exactly the stored
                // default code.
                is_code = is_dCodeID;

            }

            // Focusing the account box runs textBoxCode_Enter, which closes any popup.
            textBoxCode.Focus();
        }

        private void textBoxMemo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        /// <summary>
        /// Remembers where the background was grabbed and closes every popup. The background sits
        /// at 0,0, so this point is also the offset inside the form.
        /// </summary>
        private void pictureBoxBg_MouseDown(object sender, MouseEventArgs e)
        {
            this.ipt_mousePoint = new Point(e.X, e.Y);

            this.dw_code.SendToBack();
            this.dw_code.Visible = false;
            this.dw_client_mini.SendToBack();
            this.dw_client_mini.Visible = false;
            this.dw_notememo_mini.SendToBack();
            this.dw_notememo_mini.Visible = false;
            this.monthCalendarDate.Visible = false;
        }

        /// <summary>
        /// While the left button is held, the form is moved so the grab point stays under the
        /// cursor. This replaces the missing title bar.
        /// </summary>
        private void pictureBoxBg_MouseMove(object sender, MouseEventArgs e)
        {
            int x, y;
            if (e.Button == MouseButtons.Left)
            {
                // For example, grabbed at 30,10 inside the form with the cursor at screen 530,210,
                // the form is placed at 500,200.
                Point p = Cursor.Position;
                x = p.X - ipt_mousePoint.X;
                y = Cursor.Position.Y - ipt_mousePoint.Y;
                this.SetDesktopLocation(x, y);

            }
        }

        private void monthCalendarDate_DateChanged(object sender, DateRangeEventArgs e)
        {

        }

        private void textBoxMoney_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same keystroke filter as the total box: only digits, backspace and minus get through.
        /// </summary>
        private void textBoxPureMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 0x08)
            {
                if (e.KeyChar.ToString() != "-")
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same filter again, for the VAT box.
        /// </summary>
        private void textBoxVat_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 0x08)
            {
                if (e.KeyChar.ToString() != "-")
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same minus handling and separator formatting as textBoxMoney_KeyUp, applied to the
        /// supply box.
        /// </summary>
        private void textBoxPureMoney_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.textBoxPureMoney.Text.EndsWith("-") || this.textBoxPureMoney.Text.Trim() == "-0")
            {
                this.textBoxPureMoney.Text = "-";
                this.textBoxPureMoney.SelectionStart = 1;
            }
            else
            {
                try
                {
                    Int32 li_data = 0;
                    try
                    {
                        li_data = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                    }
                    catch (Exception e1) { string s = e1.Message; li_data = 0; }
                    int li_selectionStart = this.textBoxPureMoney.SelectionStart;
                    int li_currentLen = this.textBoxPureMoney.Text.Length;
                    this.textBoxPureMoney.Text = string.Format("{0:#,##0}", li_data);
                    if (li_currentLen < this.textBoxPureMoney.Text.Length) li_selectionStart++;
                    this.textBoxPureMoney.SelectionStart = li_selectionStart;
                }
                catch (Exception e2)
                {
                    MessageBox.Show(e2.Message);
                }
            }

            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
            else
            {
                // The supply box drives the total only while checkBoxCalculTotal is checked. That
                // box starts checked and is not shown.
                if (checkBoxCalculTotal.Checked)
                {
                    calculMoney2();
                }
            }
        }

        /// <summary>
        /// Same formatting steps as the other two amount boxes, applied to the VAT box.
        /// </summary>
        private void textBoxVat_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.textBoxVat.Text.EndsWith("-") || this.textBoxVat.Text.Trim() == "-0")
            {
                this.textBoxVat.Text = "-";
                this.textBoxVat.SelectionStart = 1;
            }
            else
            {
                try
                {
                    Int32 li_data = 0;
                    try
                    {
                        li_data = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                    }
                    catch (Exception e1) { string s = e1.Message; li_data = 0; }
                    int li_selectionStart = this.textBoxVat.SelectionStart;
                    int li_currentLen = this.textBoxVat.Text.Length;
                    this.textBoxVat.Text = string.Format("{0:#,##0}", li_data);
                    if (li_currentLen < this.textBoxVat.Text.Length) li_selectionStart++;
                    this.textBoxVat.SelectionStart = li_selectionStart;
                }
                catch (Exception e2)
                {
                    MessageBox.Show(e2.Message);
                }
            }

            // F2 saves; any other key re-splits the figures from the VAT box through calculMoney3.
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
            else calculMoney3();
        }

        /// <summary>
        /// Closes the entry form. The form has no title bar, so this label is its close control.
        /// </summary>
        private void labelClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes one ledger row from the form to noteData. When proof records are on, it may add
        /// one linked record to taxAccount.dtz, chosen by account type and receipt index, and then
        /// stores that record's number in noteData.ta_no. Afterwards it notifies the owner window,
        /// shows the save notice, reloads the previous-entry list and clears the per-entry boxes.
        /// Validation failures and a failed insert return early and leave the form unchanged.
        /// </summary>
        void saveNote()
        {
            // Popups are closed first so none stays open over the cleared form.
            this.monthCalendarDate.Visible = false;
            this.dw_client_mini.SendToBack();
            this.dw_client_mini.Visible = false;
            this.dw_code.SendToBack();
            this.dw_code.Visible = false;
            this.dw_notememo_mini.SendToBack();
            this.dw_notememo_mini.Visible = false;

            // li_noteNo is the ledger row's number and li_noteTaxNo the proof record's number.
            // Each branch fills them with max() queries before the linking update.
            Int32 li_noteNo = 0;
            Int32 li_noteTaxNo = 0;
            Double ld_temp = 0;
            Double ld_tempNo = 0;
            // Running totals of supply plus VAT for the a_ and b_ column pairs, passed as
            // a_cashNoteMoney and b_cashNoteMoney.
            Double ld_aCashNoteMoney = 0;
            Double ld_bCashNoteMoney = 0;

            // ls_moneyType holds the space-separated digit strings and, in the tax-invoice branch,
            // the max(ta_codeNo) text. ls_delnumber holds the number being spaced out.
            String ls_moneyType = "";
            String ls_razadd = "";
            String ls_path = Application.StartupPath;

            // The company (cm_) values come from the lookup below. The client (cp_) values stay
            // empty strings unless a tax-invoice or invoice branch reads them from clientTable.
            string ls_register = "";
            string ls_name = "";
            string ls_representName = "";
            string ls_uptae = "";
            string ls_upjong = "";
            string ls_address = "";
            string ls_date = "";
            string ls_delnumber = "";
            string ls_clientSn = "";
            string ls_represent = "";
            string ls_type1 = "";
            string ls_type2 = "";
            string ls_clientAddress = "";
            string ls_owner = "";

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            // Company details are read only when proof records will be made. The register number
            // and name come from millionaireMain's static fields, and the other values from the
            // last companyInformation row.
            if (radioButtonVatSave.Checked)
            {
                ls_razadd = " select ";
                ls_razadd += "		cm_register, cm_name, cm_owner, cm_uptae, cm_jongmok, cm_address, cm_type ";
                ls_razadd += "	from ";
                ls_razadd += "		companyInformation ";

                this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                OleDbDataReader oleDbdr = this.oleDbCommand1.ExecuteReader();
                while (oleDbdr.Read())
                {
                    ls_register = millionaireMain.is_register;
                    ls_name = millionaireMain.is_name;
                    ls_representName = oleDbdr.GetString(2);
                    ls_uptae = oleDbdr.GetString(3);
                    ls_upjong = oleDbdr.GetString(4);
                    ls_address = oleDbdr.GetString(5);
                }
                oleDbdr.Close();
                this.oleDbCommand1.Dispose();
            }


            // Validation comes after the company lookup, so the connection is already open, and
            // each early return closes it.
            if (is_code == "" || this.textBoxCode.BackColor == Color.Salmon)
            {
                MessageBox.Show("계정이 올바르게 선택되지 않았습니다.\r\n\r\n계정 코드 또는 계정명을 직접 입력하시거나 [목록] 을 클릭하여 계정을 선택해주십시오..", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxCode.Focus();
                this.oleDbConnection1.Close();
                return;
            }

            // An empty amount or the formatted zero stops the save.
            if (this.textBoxMoney.Text.Trim() == "" || this.textBoxMoney.Text == "0")
            {
                MessageBox.Show("금액이 입력되지 않았습니다.\r\n\r\n금액을 입력 후 저장을 다시 해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxMoney.Focus();
                this.oleDbConnection1.Close();
                return;
            }

            // The noteData insert does not set ta_no or cashNoteOnly. ta_no is filled by a later
            // update when a proof record is made.
            ls_razadd = " insert into noteData ";
            ls_razadd += "		(notedate, codeid, notecompany, notedetail, a_money, a_tax, b_money, b_tax, c_money, c_tax, a_cashNoteMoney, b_cashNoteMoney, noterecipt, notememo, p_no) ";
            ls_razadd += "	values ";
            ls_razadd += "		(@notedate, @codeid, @notecompany, @notedetail, @a_money, @a_tax, @b_money, @b_tax, @c_money, @c_tax, @a_cashNoteMoney, @b_cashNoteMoney,@noterecipt, @notememo, @p_no) ";

            // OLE DB binds these parameters by position, not by name. Each Parameters.Add below
            // must follow the same order as the placeholders in the SQL text. Renaming a parameter
            // changes nothing, but moving one Add call shifts every later value into the wrong
            // column.
            this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
            // is_date is stored as the eight-character yyyyMMdd text.
            this.oleDbCommand1.Parameters.Add("@notedate", is_date);
            this.oleDbCommand1.Parameters.Add("@codeid", is_code);
            // Blank text is stored as a single space, never as an empty string. The same rule
            // applies to every text value written below.
            if (this.textBoxClient.Text.Trim() == "")
            {
                this.oleDbCommand1.Parameters.Add("@notecompany", " ");
            }
            else
            {
                // The client and description are trimmed before they are stored.
                this.oleDbCommand1.Parameters.Add("@notecompany", this.textBoxClient.Text.Trim());
            }

            if (this.textBoxMemo.Text.Trim() == "")
            {
                this.oleDbCommand1.Parameters.Add("@notedetail", " ");
            }
            else
            {
                this.oleDbCommand1.Parameters.Add("@notedetail", this.textBoxMemo.Text.Trim());
            }

            // The entry's account type picks the amount columns. Type "1" fills a_money/a_tax,
            // type "2" fills b_money/b_tax, and type "3" fills c_money/c_tax, while the other
            // pairs get 0. For a type "2" entry of 10,000 + 1,000, b_money is 10000, b_tax is
            // 1000, and every a_ and c_ value is 0.
            if (is_codeType == "1")
            {
                // Amount boxes hold comma-formatted integers, so "10,000" becomes 10000 here. The
                // value is kept in a double for the parameter.
                ld_temp = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
            }
            else ld_temp = 0;
            this.oleDbCommand1.Parameters.Add("@a_money", ld_temp);
            ld_aCashNoteMoney += ld_temp;
            if (is_codeType == "1")
            {
                ld_temp = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
            }
            else ld_temp = 0;
            this.oleDbCommand1.Parameters.Add("@a_tax", ld_temp);
            ld_aCashNoteMoney += ld_temp;
            if (is_codeType == "2")
            {
                ld_temp = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
            }
            else ld_temp = 0;
            this.oleDbCommand1.Parameters.Add("@b_money", ld_temp);
            ld_bCashNoteMoney += ld_temp;
            if (is_codeType == "2")
            {
                ld_temp = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
            }
            else ld_temp = 0;
            this.oleDbCommand1.Parameters.Add("@b_tax", ld_temp);
            ld_bCashNoteMoney += ld_temp;
            if (is_codeType == "3")
            {
                ld_temp = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
            }
            else ld_temp = 0;
            this.oleDbCommand1.Parameters.Add("@c_money", ld_temp);
            if (is_codeType == "3")
            {
                ld_temp = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
            }
            else ld_temp = 0;
            this.oleDbCommand1.Parameters.Add("@c_tax", ld_temp);

            // Each of these is the supply value plus VAT of its own column pair. For the type "2"
            // example above, b_cashNoteMoney is 11,000 and a_cashNoteMoney is 0. Type "3" adds to
            // neither.
            this.oleDbCommand1.Parameters.Add("@a_cashNoteMoney", ld_aCashNoteMoney);
            this.oleDbCommand1.Parameters.Add("@b_cashNoteMoney", ld_bCashNoteMoney);
            // The receipt index is stored as is, so the item order in comboBoxReceipt defines the
            // numbers in noterecipt and the branches below. Reordering the items changes what the
            // stored numbers mean.
            Int32 li_noteRecipt = this.comboBoxReceipt.SelectedIndex;
            this.oleDbCommand1.Parameters.Add("@noterecipt", li_noteRecipt);
            // Only account types 1, 2 and 3 add @notememo, and the insert expects all fifteen
            // values. Types 1 and 2 write different markers when the unpaid box is checked. Type 3
            // always writes a blank, because its unpaid box is hidden.
            if (is_codeType == "1")
            {
                if (this.checkBoxNotPaid.Checked)
                {
                    this.oleDbCommand1.Parameters.Add("@notememo", "미수");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@notememo", " ");
                }
            }
            else if (is_codeType == "2")
            {
                if (this.checkBoxNotPaid.Checked)
                {
                    this.oleDbCommand1.Parameters.Add("@notememo", "미결");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@notememo", " ");
                }
            }
            else if (is_codeType == "3")
            {
                this.oleDbCommand1.Parameters.Add("@notememo", " ");
            }

            Int32 li_index = this.comboBoxProject.SelectedIndex;
            // comboBoxProject and the hidden comboBoxProjectNo are parallel lists. The display
            // index picks the p_no at the same position, and index 0 maps to 0.
            this.oleDbCommand1.Parameters.Add("@p_no", Convert.ToInt32(this.comboBoxProjectNo.Items[li_index].ToString()));

            try
            {
                // If the insert fails, its message is shown, the connection is closed and the
                // method returns before any box is cleared, so the user can correct the entry and
                // save again.
                this.oleDbCommand1.ExecuteNonQuery();
            }
            catch (Exception e) { MessageBox.Show(e.Message); this.oleDbCommand1.Dispose(); this.oleDbConnection1.Close(); return; }

            this.oleDbCommand1.Dispose();

            // Proof records are made only when this option is on and only for account types 2 and
            // 1. Type "3" entries never get one. Type 2 goes to taxAccountGetTable (flag 1), and
            // type 1 goes to taxAccountTable (flag 2).
            if (radioButtonVatSave.Checked)
            {
                // Purchase accounts. Receipt index 0 and 2 always get a record. Index 3 and 4 get
                // one only with non-zero VAT and a registered client, and index 4 also needs the
                // card box checked. Index 1 and 5 get none.
                if (is_codeType == "2")
                {
                    // Receipt index 0 makes a purchase record holding the full amount. It needs no
                    // registered client.
                    if (li_noteRecipt == 0)
                    {

                        // The ledger row just inserted is taken to be the one with the highest
                        // noteNo among rows with cashNoteOnly = 'N'. That number is stored in the
                        // tax record and used in the update that links the two.
                        ls_razadd = " select ";
                        ls_razadd += "		max(noteNo) ";
                        ls_razadd += "	from ";
                        ls_razadd += "		noteData ";
                        ls_razadd += "	where ";
                        ls_razadd += "		cashNoteOnly = 'N' ";

                        this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                        li_noteNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                        this.oleDbCommand1.Dispose();

                        // Proof records live in taxAccount.dtz, in the same folder as the ledger
                        // database. This connection is opened for each record and closed before
                        // noteData is updated on the main connection.
                        OleDbConnection oleDbConnection2 = new OleDbConnection();
                        if (millionaireMain.is_dbFolder == "기본 폴더")
                        {
                            oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
                        }
                        else
                        {
                            oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
                        }
                        oleDbConnection2.Open();

                        // Receipt-type purchase records leave totaltax and businessCode out of the
                        // column list.
                        ls_razadd = " insert into taxAccountGetTable ";
                        ls_razadd += "		(get_date, cp_name, memo0, buy_date, totalmoney, as_stock, gettype, ta_status, noteNo) ";
                        ls_razadd += " values ";
                        ls_razadd += "		(@get_date, @cp_name, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @ta_status, @noteNo) ";

                        this.oleDbCommand1 = new OleDbCommand(ls_razadd, oleDbConnection2);
                        // get_date and buy_date both carry the entry's yyyyMMdd date.
                        this.oleDbCommand1.Parameters.Add("@get_date", is_date);
                        if (this.textBoxClient.Text.Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@cp_name", this.textBoxClient.Text.Trim());
                        }

                        // memo0 gets the same unpaid marker that purchase accounts write to the
                        // ledger memo.
                        if (this.checkBoxNotPaid.Checked)
                        {
                            this.oleDbCommand1.Parameters.Add("@memo0", "미결");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@memo0", " ");
                        }

                        this.oleDbCommand1.Parameters.Add("@buy_date", is_date);

                        // totalmoney is the VAT-inclusive total from the amount box.
                        this.oleDbCommand1.Parameters.Add("@totalmoney", Convert.ToInt32(this.textBoxMoney.Text.Replace(",", "")));
                        if (this.textBoxMemo.Text.Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@as_stock", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@as_stock", this.textBoxMemo.Text.Trim());
                        }
                        // The purchase type is always stored as a blank.
                        this.oleDbCommand1.Parameters.Add("@gettype", " ");
                        // Fixed status marker for this branch. The tax-invoice, card and invoice
                        // branches each write a different one.
                        this.oleDbCommand1.Parameters.Add("@ta_status", "영");
                        this.oleDbCommand1.Parameters.Add("@noteNo", li_noteNo);

                        // The record is written before its number is read back, and both steps use
                        // the second connection.
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();

                        // The tax row just written is taken to be the one with the highest ta_no.
                        // This value is written back into noteData.ta_no so the ledger row points
                        // at its receipt.
                        ls_razadd = " select ";
                        ls_razadd += "		max(ta_no) ";
                        ls_razadd += "	from ";
                        ls_razadd += "		taxAccountGetTable ";
                        this.oleDbCommand1 = new OleDbCommand(ls_razadd, oleDbConnection2);
                        // Read on the second connection, which wrote the new tax row.
                        li_noteTaxNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                        this.oleDbCommand1.Dispose();

                        oleDbConnection2.Close();

                        // Both numbers are Int32 values, so plain concatenation gives valid SQL
                        // without quoting.
                        ls_razadd = " update ";
                        ls_razadd += "		noteData ";
                        ls_razadd += "	set ";
                        ls_razadd += "		ta_no = " + li_noteTaxNo.ToString();
                        ls_razadd += " where ";
                        ls_razadd += "		noteNo = " + li_noteNo.ToString();

                        this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();

                        // Tells the main window, after the save, that taxAccountGetTable gained a
                        // row.
                        ib_parentSetTax1 = true;
                    }
                    else if ((li_noteRecipt == 3 && this.textBoxVat.Text != "0") || (li_noteRecipt == 4 && this.checkBoxCardVat.Checked && this.textBoxVat.Text != "0"))
                    {
                        ls_razadd = " select ";
                        ls_razadd += "		max(noteNo) ";
                        ls_razadd += "	from ";
                        ls_razadd += "		noteData ";
                        ls_razadd += "	where ";
                        ls_razadd += "		cashNoteOnly = 'N' ";

                        this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                        li_noteNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                        this.oleDbCommand1.Dispose();

                        // Starts as a single space, and the lookup below replaces it with the
                        // client's clientSn.
                        String ls_businessCode = " ";
                        // With no client entered, no record is made in this branch and no message
                        // is shown.
                        if (this.textBoxClient.Text.Trim() != "")
                        {


                            ls_razadd = " select ";
                            ls_razadd += "		clientSn ";
                            ls_razadd += " from ";
                            ls_razadd += "		clientTable ";
                            ls_razadd += "	where ";
                            ls_razadd += "		clientName = @clientName";
                            this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                            // The lookup uses the trimmed client name, matching what is stored in
                            // cp_name.
                            this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                            try
                            {
                                // ExecuteScalar returns null when no clientTable row has this
                                // name, so ToString() throws. The catch below is the path that
                                // reports an unregistered client, and it skips the tax record. The
                                // ledger row inserted above stays.
                                ls_businessCode = this.oleDbCommand1.ExecuteScalar().ToString();

                                OleDbConnection oleDbConnection2 = new OleDbConnection();
                                if (millionaireMain.is_dbFolder == "기본 폴더")
                                {
                                    oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
                                }
                                else
                                {
                                    oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
                                }
                                oleDbConnection2.Open();


                                ls_razadd = " insert into taxAccountGetTable ";
                                // Tax-invoice purchase records add totaltax and businessCode to
                                // the columns used by the receipt branch.
                                ls_razadd += "		(get_date, cp_name, totaltax, memo0, buy_date, totalmoney, as_stock, gettype, businessCode, noteNo, ta_status) ";
                                ls_razadd += " values ";
                                ls_razadd += "		(@get_date, @cp_name, @totaltax, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @businessCode, @noteNo, @ta_status) ";

                                this.oleDbCommand1 = new OleDbCommand(ls_razadd, oleDbConnection2);
                                this.oleDbCommand1.Parameters.Add("@get_date", is_date);
                                if (this.textBoxClient.Text.Trim() == "")
                                {
                                    this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                                }
                                else
                                {
                                    this.oleDbCommand1.Parameters.Add("@cp_name", this.textBoxClient.Text.Trim());
                                }

                                // For tax invoices, totaltax holds the VAT and totalmoney holds
                                // the supply value. The receipt branches store the whole amount in
                                // totalmoney.
                                this.oleDbCommand1.Parameters.Add("@totaltax", Convert.ToInt32(this.textBoxVat.Text.Replace(",", "")));
                                if (this.checkBoxNotPaid.Checked)
                                {
                                    this.oleDbCommand1.Parameters.Add("@memo0", "미결");
                                }
                                else
                                {
                                    this.oleDbCommand1.Parameters.Add("@memo0", " ");
                                }

                                this.oleDbCommand1.Parameters.Add("@buy_date", is_date);

                                this.oleDbCommand1.Parameters.Add("@totalmoney", Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", "")));
                                if (this.textBoxMemo.Text.Trim() == "")
                                {
                                    this.oleDbCommand1.Parameters.Add("@as_stock", " ");
                                }
                                else
                                {
                                    this.oleDbCommand1.Parameters.Add("@as_stock", this.textBoxMemo.Text.Trim());
                                }

                                this.oleDbCommand1.Parameters.Add("@gettype", " ");
                                // businessCode is the client's clientSn, read by the scalar above.
                                this.oleDbCommand1.Parameters.Add("@businessCode", ls_businessCode);
                                this.oleDbCommand1.Parameters.Add("@noteNo", li_noteNo);

                                // Receipt 3 and card receipt 4 write different ta_status markers.
                                if (li_noteRecipt == 3)
                                {
                                    this.oleDbCommand1.Parameters.Add("@ta_status", "세계");
                                }
                                else
                                {
                                    this.oleDbCommand1.Parameters.Add("@ta_status", "카드");
                                }

                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();

                                ls_razadd = " select ";
                                ls_razadd += "		max(ta_no) ";
                                ls_razadd += "	from ";
                                ls_razadd += "		taxAccountGetTable ";
                                this.oleDbCommand1 = new OleDbCommand(ls_razadd, oleDbConnection2);
                                li_noteTaxNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();

                                oleDbConnection2.Close();

                                ls_razadd = " update ";
                                ls_razadd += "		noteData ";
                                ls_razadd += "	set ";
                                ls_razadd += "		ta_no = " + li_noteTaxNo.ToString();
                                ls_razadd += " where ";
                                ls_razadd += "		noteNo = " + li_noteNo.ToString();

                                this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();

                                // Set only after the linking update has run.
                                ib_parentSetTax1 = true;
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show("세금 계산서 자동 생성으로 설정되어있는데 입력하신 거래처에 대한 정보가 없어 세금 계산서는 자동 생성하지 않습니다.\r\n\r\n거래처 란의 우측에 있는 [새로 등록] 을 클릭하여 등록 또는 [업무] -> [거래업체관리] 에서 거래처를 관리할 수 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            // Disposed again after the try, so the command is released whichever
                            // way the try ended.
                            this.oleDbCommand1.Dispose();
                        }
                    }
                    else if (li_noteRecipt == 2)
                    {
                        ls_razadd = " select ";
                        ls_razadd += "		max(noteNo) ";
                        ls_razadd += "	from ";
                        ls_razadd += "		noteData ";
                        ls_razadd += "	where ";
                        ls_razadd += "		cashNoteOnly = 'N' ";

                        this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                        li_noteNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                        this.oleDbCommand1.Dispose();

                        OleDbConnection oleDbConnection2 = new OleDbConnection();
                        if (millionaireMain.is_dbFolder == "기본 폴더")
                        {
                            oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
                        }
                        else
                        {
                            oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
                        }
                        oleDbConnection2.Open();

                        ls_razadd = " insert into taxAccountGetTable ";
                        ls_razadd += "		(get_date, cp_name, memo0, buy_date, totalmoney, as_stock, gettype, ta_status, noteNo) ";
                        ls_razadd += " values ";
                        ls_razadd += "		(@get_date, @cp_name, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @ta_status, @noteNo) ";

                        this.oleDbCommand1 = new OleDbCommand(ls_razadd, oleDbConnection2);
                        this.oleDbCommand1.Parameters.Add("@get_date", is_date);
                        if (this.textBoxClient.Text.Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@cp_name", this.textBoxClient.Text.Trim());
                        }
                        if (this.checkBoxNotPaid.Checked)
                        {
                            this.oleDbCommand1.Parameters.Add("@memo0", "미결");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@memo0", " ");
                        }

                        this.oleDbCommand1.Parameters.Add("@buy_date", is_date);

                        // The full amount including VAT is stored, as in the index 0 branch.
                        this.oleDbCommand1.Parameters.Add("@totalmoney", Convert.ToInt32(this.textBoxMoney.Text.Replace(",", "")));
                        if (this.textBoxMemo.Text.Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@as_stock", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@as_stock", this.textBoxMemo.Text.Trim());
                        }

                        this.oleDbCommand1.Parameters.Add("@gettype", " ");
                        // Status marker for invoice purchase records.
                        this.oleDbCommand1.Parameters.Add("@ta_status", "계");
                        this.oleDbCommand1.Parameters.Add("@noteNo", li_noteNo);

                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();

                        ls_razadd = " select ";
                        ls_razadd += "		max(ta_no) ";
                        ls_razadd += "	from ";
                        ls_razadd += "		taxAccountGetTable ";
                        this.oleDbCommand1 = new OleDbCommand(ls_razadd, oleDbConnection2);
                        li_noteTaxNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                        this.oleDbCommand1.Dispose();

                        oleDbConnection2.Close();

                        ls_razadd = " update ";
                        ls_razadd += "		noteData ";
                        ls_razadd += "	set ";
                        ls_razadd += "		ta_no = " + li_noteTaxNo.ToString();
                        ls_razadd += " where ";
                        ls_razadd += "		noteNo = " + li_noteNo.ToString();

                        this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();

                        ib_parentSetTax1 = true;
                    }
                }
                else if (is_codeType == "1")
                {
                    // A sales receipt (index 0) writes a one-line invoice-style row to
                    // taxAccountTable without any client lookup. The unit value and line payment
                    // are the full amount.
                    if (li_noteRecipt == 0)
                    {
                        //건별매출
                        ls_razadd = " select ";
                        ls_razadd += "		max(noteNo) ";
                        ls_razadd += "	from ";
                        ls_razadd += "		noteData ";
                        ls_razadd += "	where ";
                        ls_razadd += "		cashNoteOnly = 'N' ";

                        this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                        li_noteNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                        this.oleDbCommand1.Dispose();

                        // The client name is used as typed, including when it is empty.
                        ls_owner = this.textBoxClient.Text.Trim();
                        OleDbConnection oleDbConnection2 = new OleDbConnection();
                        if (millionaireMain.is_dbFolder == "기본 폴더")
                        {
                            oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
                        }
                        else
                        {
                            oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
                        }
                        oleDbConnection2.Open();

                        // Amounts are read back from the formatted boxes with the separators
                        // removed.
                        Int32 li_pure = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                        Int32 li_vat = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                        // The total is recomputed from the two smaller boxes rather than read from
                        // the amount box.
                        Int32 li_total = li_pure + li_vat;

                        ls_razadd = " insert into taxAccountTable ";
                        ls_razadd += "		(ac_year, ac_month, ac_day, ac_space, ac_month1, ac_month2, ac_month3, ac_month4, ac_day1, ac_day2, ";
                        ls_razadd += "		 ac_day3, ac_day4, ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_size1, ac_size2, ac_size3, ac_size4, ";
                        ls_razadd += "		 ac_each1, ac_each2, ac_each3, ac_each4, ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_pay1, ";
                        ls_razadd += "		 ac_pay2, ac_pay3, ac_pay4, ac_vat1, ac_vat2, ac_vat3, ac_vat4, cm_owner, cm_register, cm_name, ";
                        ls_razadd += "		 cm_address, cm_uptae, cm_jongmok, cp_register, cp_name, cp_address, cp_uptae, cp_jongmok, ";
                        ls_razadd += "		 memo0, memo1, memo2, memo3, memo4, totalmoney, total1, total2, total3, total4, bookno, ac_check, ";
                        ls_razadd += "		 cp_owner, bookho, ta_codeNo, totaltax, totalpay, ta_status, ta_type) ";
                        ls_razadd += " values ";
                        ls_razadd += "		(@ac_year, @ac_month, @ac_day, @ac_space, @ac_month1, @ac_month2, @ac_month3, @ac_month4, @ac_day1, @ac_day2, ";
                        ls_razadd += "		 @ac_day3, @ac_day4, @ac_stock1, @ac_stock2, @ac_stock3, @ac_stock4, @ac_size1, @ac_size2, @ac_size3, @ac_size4, ";
                        ls_razadd += "		 @ac_each1, @ac_each2, @ac_each3, @ac_each4, @ac_amount1, @ac_amount2, @ac_amount3, @ac_amount4, @ac_pay1, ";
                        ls_razadd += "		 @ac_pay2, @ac_pay3, @ac_pay4, @ac_vat1, @ac_vat2, @ac_vat3, @ac_vat4, @cm_owner, @cm_register, @cm_name, ";
                        ls_razadd += "		 @cm_address, @cm_uptae, @cm_jongmok, @cp_register, @cp_name, @cp_address, @cp_uptae, @cp_jongmok, ";
                        ls_razadd += "		 @memo0, @memo1, @memo2, @memo3, @memo4, @totalmoney, @total1, @total2, @total3, @total4, @bookno, @ac_check, ";
                        ls_razadd += "		 @cp_owner, @bookho, @ta_codeNo, @totaltax, @totalpay, @ta_status, @ta_type) ";

                        this.oleDbCommand1 = new OleDbCommand(ls_razadd, oleDbConnection2);
                        // "20140307" gives ac_year "2014", ac_month "03" and ac_day "07".
                        this.oleDbCommand1.Parameters.Add("@ac_year", is_date.Substring(0, 4));
                        this.oleDbCommand1.Parameters.Add("@ac_month", is_date.Substring(4, 2));
                        this.oleDbCommand1.Parameters.Add("@ac_day", is_date.Substring(6, 2));
                        // ac_space is 11 minus the number of characters in the total. A total of
                        // 11,000 is "11000", 5 characters, giving 6, and -500 is "-500", giving 7.
                        this.oleDbCommand1.Parameters.Add("@ac_space", 11 - li_total.ToString().Length);
                        // Only the first of the four line slots carries a date. Slots 2 to 4 are
                        // blank.
                        this.oleDbCommand1.Parameters.Add("@ac_month1", is_date.Substring(4, 2));
                        this.oleDbCommand1.Parameters.Add("@ac_month2", " ");
                        this.oleDbCommand1.Parameters.Add("@ac_month3", " ");
                        this.oleDbCommand1.Parameters.Add("@ac_month4", " ");
                        this.oleDbCommand1.Parameters.Add("@ac_day1", is_date.Substring(6, 2));
                        this.oleDbCommand1.Parameters.Add("@ac_day2", " ");
                        this.oleDbCommand1.Parameters.Add("@ac_day3", " ");
                        this.oleDbCommand1.Parameters.Add("@ac_day4", " ");
                        if (this.textBoxMemo.Text.Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@ac_stock1", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@ac_stock1", this.textBoxMemo.Text.Trim());
                        }

                        this.oleDbCommand1.Parameters.Add("@ac_stock2", " ");
                        this.oleDbCommand1.Parameters.Add("@ac_stock3", " ");
                        this.oleDbCommand1.Parameters.Add("@ac_stock4", " ");
                        this.oleDbCommand1.Parameters.Add("@ac_size1", " ");
                        this.oleDbCommand1.Parameters.Add("@ac_size2", " ");
                        this.oleDbCommand1.Parameters.Add("@ac_size3", " ");
                        this.oleDbCommand1.Parameters.Add("@ac_size4", " ");
                        ld_tempNo = 0;
                        this.oleDbCommand1.Parameters.Add("@ac_each1", li_total);
                        this.oleDbCommand1.Parameters.Add("@ac_each2", ld_tempNo);
                        this.oleDbCommand1.Parameters.Add("@ac_each3", ld_tempNo);
                        this.oleDbCommand1.Parameters.Add("@ac_each4", ld_tempNo);
                        ld_tempNo = 1;
                        this.oleDbCommand1.Parameters.Add("@ac_amount1", ld_tempNo);
                        ld_tempNo = 0;
                        this.oleDbCommand1.Parameters.Add("@ac_amount2", ld_tempNo);
                        this.oleDbCommand1.Parameters.Add("@ac_amount3", ld_tempNo);
                        this.oleDbCommand1.Parameters.Add("@ac_amount4", ld_tempNo);
                        // ac_pay1 also gets the total here, unlike the tax-invoice record, which
                        // uses the supply value.
                        this.oleDbCommand1.Parameters.Add("@ac_pay1", li_total);
                        this.oleDbCommand1.Parameters.Add("@ac_pay2", ld_tempNo);
                        this.oleDbCommand1.Parameters.Add("@ac_pay3", ld_tempNo);
                        this.oleDbCommand1.Parameters.Add("@ac_pay4", ld_tempNo);
                        this.oleDbCommand1.Parameters.Add("@ac_vat1", li_vat);
                        this.oleDbCommand1.Parameters.Add("@ac_vat2", ld_tempNo);
                        this.oleDbCommand1.Parameters.Add("@ac_vat3", ld_tempNo);
                        this.oleDbCommand1.Parameters.Add("@ac_vat4", ld_tempNo);

                        // Issuing-company details from the companyInformation lookup at the start
                        // of saveNote, which ran because proof records are on in this branch.
                        this.oleDbCommand1.Parameters.Add("@cm_owner", ls_representName);
                        this.oleDbCommand1.Parameters.Add("@cm_register", ls_register);
                        this.oleDbCommand1.Parameters.Add("@cm_name", ls_name);
                        this.oleDbCommand1.Parameters.Add("@cm_address", ls_address);
                        this.oleDbCommand1.Parameters.Add("@cm_uptae", ls_uptae);
                        this.oleDbCommand1.Parameters.Add("@cm_jongmok", ls_upjong);
                        // No client lookup runs in this branch, so the client register number,
                        // address, business types and representative go in as empty strings, and
                        // only cp_name carries the typed client.
                        this.oleDbCommand1.Parameters.Add("@cp_register", ls_clientSn);
                        this.oleDbCommand1.Parameters.Add("@cp_name", ls_owner);
                        this.oleDbCommand1.Parameters.Add("@cp_address", ls_clientAddress);
                        this.oleDbCommand1.Parameters.Add("@cp_uptae", ls_type1);
                        this.oleDbCommand1.Parameters.Add("@cp_jongmok", ls_type2);

                        this.oleDbCommand1.Parameters.Add("@memo0", " ");
                        this.oleDbCommand1.Parameters.Add("@memo1", " ");
                        this.oleDbCommand1.Parameters.Add("@memo2", " ");
                        this.oleDbCommand1.Parameters.Add("@memo3", " ");
                        this.oleDbCommand1.Parameters.Add("@memo4", " ");

                        // totalmoney and total1 both hold the VAT-inclusive total.
                        this.oleDbCommand1.Parameters.Add("@totalmoney", li_total);
                        this.oleDbCommand1.Parameters.Add("@total1", li_total);
                        ld_tempNo = 0;
                        this.oleDbCommand1.Parameters.Add("@total2", ld_tempNo);
                        this.oleDbCommand1.Parameters.Add("@total3", ld_tempNo);
                        this.oleDbCommand1.Parameters.Add("@total4", ld_tempNo);
                        // bookno takes the year and bookho the month of the entry date.
                        this.oleDbCommand1.Parameters.Add("@bookno", is_date.Substring(0, 4));
                        // ac_check is written as "1" by all three taxAccountTable inserts.
                        this.oleDbCommand1.Parameters.Add("@ac_check", "1");
                        this.oleDbCommand1.Parameters.Add("@cp_owner", ls_represent);
                        this.oleDbCommand1.Parameters.Add("@bookho", is_date.Substring(4, 2));

                        // Receipt rows get ta_codeno 0. Only the tax-invoice branch numbers its
                        // rows.
                        this.oleDbCommand1.Parameters.Add("@ta_codeno", ld_tempNo);

                        // The VAT and supply values are stored as their digits separated by single
                        // spaces. VAT 1,000 is stored as "1 0 0 0" and supply 10,000 as "1 0 0 0
                        // 0". A minus sign is kept as its own character, so -90 becomes "- 9 0".
                        ls_moneyType = "";
                        ls_delnumber = li_vat.ToString();
                        for (int i = 1; i < ls_delnumber.Length + 1; i++)
                        {
                            ls_moneyType += ls_delnumber.Substring(i - 1, 1);
                            if (i < ls_delnumber.Length)
                            {
                                ls_moneyType += " ";
                            }
                        }
                        this.oleDbCommand1.Parameters.Add("@totaltax", ls_moneyType);
                        ls_moneyType = "";
                        ls_delnumber = li_pure.ToString();
                        for (int i = 1; i < ls_delnumber.Length + 1; i++)
                        {
                            ls_moneyType += ls_delnumber.Substring(i - 1, 1);
                            if (i < ls_delnumber.Length)
                            {
                                ls_moneyType += " ";
                            }
                        }
                        this.oleDbCommand1.Parameters.Add("@totalpay", ls_moneyType);
                        // Status and type markers for the receipt record. The invoice branch
                        // writes the same ta_type.
                        this.oleDbCommand1.Parameters.Add("@ta_status", "영");
                        this.oleDbCommand1.Parameters.Add("@ta_type", "O");

                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();

                        ls_razadd = " select ";
                        ls_razadd += "		max(ta_no) ";
                        ls_razadd += "	from ";
                        ls_razadd += "		taxAccountTable ";
                        this.oleDbCommand1 = new OleDbCommand(ls_razadd, oleDbConnection2);
                        li_noteTaxNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                        this.oleDbCommand1.Dispose();

                        oleDbConnection2.Close();

                        ls_razadd = " update ";
                        ls_razadd += "		noteData ";
                        ls_razadd += "	set ";
                        ls_razadd += "		ta_no = " + li_noteTaxNo.ToString();
                        ls_razadd += " where ";
                        ls_razadd += "		noteNo = " + li_noteNo.ToString();

                        this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();

                        // Tells the main window, after the save, that taxAccountTable gained a
                        // row.
                        ib_parentSetTax2 = true;
                    }
                    else
                    {
                        // A sales tax invoice, or a card sale when the card box is checked, is
                        // made only with non-zero VAT and a client that exists in clientTable.
                        if ((li_noteRecipt == 3 && this.textBoxVat.Text != "0") || (li_noteRecipt == 4 && this.textBoxVat.Text != "0" && this.checkBoxCardVat.Checked))
                        {
                            ls_razadd = " select ";
                            ls_razadd += "		max(noteNo) ";
                            ls_razadd += "	from ";
                            ls_razadd += "		noteData ";
                            ls_razadd += "	where ";
                            ls_razadd += "		cashNoteOnly = 'N' ";

                            this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                            // Taken before the client check, so it is fetched even when the client
                            // box is empty and no record follows.
                            li_noteNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            // With no client typed, this branch ends without a record or a
                            // message.
                            if (this.textBoxClient.Text.Trim() != "")
                            {
                                // The trimmed client name becomes cp_name.
                                ls_owner = this.textBoxClient.Text.Trim();

                                ls_razadd = " select ";
                                ls_razadd += "		clientSn, type1, type2, cRepresent, address";
                                ls_razadd += "	from ";
                                ls_razadd += "		clientTable ";
                                ls_razadd += "	where ";
                                ls_razadd += "		clientName = @clientName";
                                // Reads the client's registration number, business types,
                                // representative and address for the cp_ columns.
                                this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                                this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                                OleDbDataReader oleDbdr1 = this.oleDbCommand1.ExecuteReader();
                                // Reset to empty before the read.
                                ls_clientSn = "";
                                ls_clientAddress = "";
                                ls_represent = "";
                                ls_type1 = "";
                                ls_type2 = "";
                                // When several clientTable rows share the name, the values come
                                // from the last row read. With no match, they stay empty, and the
                                // existence check below then stops the invoice.
                                while (oleDbdr1.Read())
                                {
                                    ls_clientSn = oleDbdr1.GetString(0);
                                    ls_represent = oleDbdr1.GetString(3);
                                    ls_type1 = oleDbdr1.GetString(1);
                                    ls_type2 = oleDbdr1.GetString(2);
                                    ls_clientAddress = oleDbdr1.GetString(4);
                                }
                                oleDbdr1.Close();
                                this.oleDbCommand1.Dispose();

                                ls_razadd = " select ";
                                ls_razadd += "		clientSn ";
                                ls_razadd += " from ";
                                ls_razadd += "		clientTable ";
                                ls_razadd += "	where ";
                                ls_razadd += "		clientName = @clientName";
                                this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                                this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                                try
                                {
                                    // The return value is discarded. The call serves only as the
                                    // existence check: a missing client makes ExecuteScalar return
                                    // null, ToString() throws, and the catch below shows the
                                    // message instead of writing an invoice.
                                    this.oleDbCommand1.ExecuteScalar().ToString();
                                    OleDbConnection oleDbConnection2 = new OleDbConnection();
                                    if (millionaireMain.is_dbFolder == "기본 폴더")
                                    {
                                        oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
                                    }
                                    else
                                    {
                                        oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
                                    }
                                    oleDbConnection2.Open();

                                    Int64 li_ta_codeNo = 0;
                                    // Finds the next ta_codeNo for the invoice's year and month.
                                    // When that month has no rows, max() returns DBNull, which
                                    // prints as "", so the base is yyyy*1,000,000 + mm*10,000. For
                                    // 20140307 that is 2,014,000,000 + 30,000 = 2,014,030,000, and
                                    // after the +1 below the first code is 2,014,030,001. The next
                                    // invoice that month then gets 2,014,030,002.
                                    ls_razadd = " select ";
                                    ls_razadd += "		max(ta_codeNo) ";
                                    ls_razadd += "	from ";
                                    ls_razadd += "		taxAccountTable ";
                                    ls_razadd += "	where ";
                                    // Year and month come from is_date, which holds only digits,
                                    // and are placed in the SQL as quoted text.
                                    ls_razadd += "		ac_year = '" + is_date.Substring(0, 4) + "' ";
                                    ls_razadd += "		and ac_month = '" + is_date.Substring(4, 2) + "' ";
                                    this.oleDbCommand1 = new OleDbCommand(ls_razadd, oleDbConnection2);
                                    try
                                    {
                                        // DBNull prints as an empty string and stays empty after
                                        // Trim, which selects the base value.
                                        ls_moneyType = this.oleDbCommand1.ExecuteScalar().ToString().Trim();
                                        if (ls_moneyType == "")
                                        {
                                            // Same base as the empty case above, used when the
                                            // lookup fails.
                                            li_ta_codeNo = Convert.ToInt32(is_date.Substring(0, 4)) * 1000000 + Convert.ToInt32(is_date.Substring(4, 2)) * 10000;
                                        }
                                        else
                                        {
                                            li_ta_codeNo = Convert.ToInt64(ls_moneyType);
                                        }
                                    }
                                    catch (Exception e) { string s = e.Message; li_ta_codeNo = Convert.ToInt32(is_date.Substring(0, 4)) * 1000000 + Convert.ToInt32(is_date.Substring(4, 2)) * 10000; }
                                    this.oleDbCommand1.Dispose();
                                    li_ta_codeNo = li_ta_codeNo + 1;

                                    // The receipt branches in this method write ta_codeno 0. So in
                                    // a month that holds only such rows, max() is 0 and the +1
                                    // gives 1. This branch then builds yyyyMM followed by "01"
                                    // instead, e.g. "201403" + "01" = 20,140,301.
                                    if (li_ta_codeNo == 1)
                                    {
                                        li_ta_codeNo = Convert.ToInt64(Convert.ToInt32(is_date.Substring(0, 6)).ToString() + "01");
                                    }


                                    // Amounts for the line and the totals, read from the formatted
                                    // boxes.
                                    Int32 li_pure = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                                    Int32 li_vat = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                                    Int32 li_total = li_pure + li_vat;

                                    ls_razadd = " insert into taxAccountTable ";
                                    ls_razadd += "		(ac_year, ac_month, ac_day, ac_space, ac_month1, ac_month2, ac_month3, ac_month4, ac_day1, ac_day2, ";
                                    ls_razadd += "		 ac_day3, ac_day4, ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_size1, ac_size2, ac_size3, ac_size4, ";
                                    ls_razadd += "		 ac_each1, ac_each2, ac_each3, ac_each4, ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_pay1, ";
                                    ls_razadd += "		 ac_pay2, ac_pay3, ac_pay4, ac_vat1, ac_vat2, ac_vat3, ac_vat4, cm_owner, cm_register, cm_name, ";
                                    ls_razadd += "		 cm_address, cm_uptae, cm_jongmok, cp_register, cp_name, cp_address, cp_uptae, cp_jongmok, ";
                                    ls_razadd += "		 memo0, memo1, memo2, memo3, memo4, totalmoney, total1, total2, total3, total4, bookno, ac_check, ";
                                    // This insert has no ta_status or ta_type columns, unlike the
                                    // other two taxAccountTable inserts in this method.
                                    ls_razadd += "		 cp_owner, bookho, ta_codeNo, totaltax, totalpay) ";
                                    ls_razadd += " values ";
                                    ls_razadd += "		(@ac_year, @ac_month, @ac_day, @ac_space, @ac_month1, @ac_month2, @ac_month3, @ac_month4, @ac_day1, @ac_day2, ";
                                    ls_razadd += "		 @ac_day3, @ac_day4, @ac_stock1, @ac_stock2, @ac_stock3, @ac_stock4, @ac_size1, @ac_size2, @ac_size3, @ac_size4, ";
                                    ls_razadd += "		 @ac_each1, @ac_each2, @ac_each3, @ac_each4, @ac_amount1, @ac_amount2, @ac_amount3, @ac_amount4, @ac_pay1, ";
                                    ls_razadd += "		 @ac_pay2, @ac_pay3, @ac_pay4, @ac_vat1, @ac_vat2, @ac_vat3, @ac_vat4, @cm_owner, @cm_register, @cm_name, ";
                                    ls_razadd += "		 @cm_address, @cm_uptae, @cm_jongmok, @cp_register, @cp_name, @cp_address, @cp_uptae, @cp_jongmok, ";
                                    ls_razadd += "		 @memo0, @memo1, @memo2, @memo3, @memo4, @totalmoney, @total1, @total2, @total3, @total4, @bookno, @ac_check, ";
                                    ls_razadd += "		 @cp_owner, @bookho, @ta_codeNo, @totaltax, @totalpay) ";

                                    this.oleDbCommand1 = new OleDbCommand(ls_razadd, oleDbConnection2);
                                    this.oleDbCommand1.Parameters.Add("@ac_year", is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_month", is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_day", is_date.Substring(6, 2));
                                    // Same width figure as in the receipt record: 11 minus the
                                    // character count of the total.
                                    this.oleDbCommand1.Parameters.Add("@ac_space", 11 - li_total.ToString().Length);
                                    this.oleDbCommand1.Parameters.Add("@ac_month1", is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_month2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_month3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_month4", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_day1", is_date.Substring(6, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_day2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_day3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_day4", " ");
                                    if (this.textBoxMemo.Text.Trim() == "")
                                    {
                                        this.oleDbCommand1.Parameters.Add("@ac_stock1", " ");
                                    }
                                    else
                                    {
                                        this.oleDbCommand1.Parameters.Add("@ac_stock1", this.textBoxMemo.Text.Trim());
                                    }
                                    this.oleDbCommand1.Parameters.Add("@ac_stock2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_stock3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_stock4", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size1", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size4", " ");
                                    ld_tempNo = 0;
                                    // In the tax-invoice insert, the unit value and line payment
                                    // are the supply value. The receipt-type inserts put the full
                                    // total in ac_each1.
                                    this.oleDbCommand1.Parameters.Add("@ac_each1", li_pure);
                                    this.oleDbCommand1.Parameters.Add("@ac_each2", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_each3", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_each4", ld_tempNo);
                                    ld_tempNo = 1;
                                    this.oleDbCommand1.Parameters.Add("@ac_amount1", ld_tempNo);
                                    ld_tempNo = 0;
                                    this.oleDbCommand1.Parameters.Add("@ac_amount2", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_amount3", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_amount4", ld_tempNo);
                                    // ac_pay1 is the supply value, matching ac_each1.
                                    this.oleDbCommand1.Parameters.Add("@ac_pay1", li_pure);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay2", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay3", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay4", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat1", li_vat);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat2", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat3", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat4", ld_tempNo);

                                    this.oleDbCommand1.Parameters.Add("@cm_owner", ls_representName);
                                    this.oleDbCommand1.Parameters.Add("@cm_register", ls_register);
                                    this.oleDbCommand1.Parameters.Add("@cm_name", ls_name);
                                    this.oleDbCommand1.Parameters.Add("@cm_address", ls_address);
                                    this.oleDbCommand1.Parameters.Add("@cm_uptae", ls_uptae);
                                    this.oleDbCommand1.Parameters.Add("@cm_jongmok", ls_upjong);
                                    // Client values from the clientTable read above.
                                    this.oleDbCommand1.Parameters.Add("@cp_register", ls_clientSn);
                                    this.oleDbCommand1.Parameters.Add("@cp_name", ls_owner);
                                    this.oleDbCommand1.Parameters.Add("@cp_address", ls_clientAddress);
                                    this.oleDbCommand1.Parameters.Add("@cp_uptae", ls_type1);
                                    this.oleDbCommand1.Parameters.Add("@cp_jongmok", ls_type2);

                                    this.oleDbCommand1.Parameters.Add("@memo0", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo1", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo2", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo3", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo4", " ");

                                    // totalmoney and total1 hold supply plus VAT in this branch as
                                    // well.
                                    this.oleDbCommand1.Parameters.Add("@totalmoney", li_total);
                                    this.oleDbCommand1.Parameters.Add("@total1", li_total);
                                    ld_tempNo = 0;
                                    this.oleDbCommand1.Parameters.Add("@total2", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@total3", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@total4", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@bookno", is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_check", "1");
                                    // cp_owner carries the client's representative read from
                                    // clientTable.
                                    this.oleDbCommand1.Parameters.Add("@cp_owner", ls_represent);
                                    this.oleDbCommand1.Parameters.Add("@bookho", is_date.Substring(4, 2));

                                    // The only branch that passes a computed ta_codeno. Its value
                                    // is an Int64.
                                    this.oleDbCommand1.Parameters.Add("@ta_codeno", li_ta_codeNo);

                                    ls_moneyType = "";
                                    ls_delnumber = li_vat.ToString();
                                    for (int i = 1; i < ls_delnumber.Length + 1; i++)
                                    {
                                        ls_moneyType += ls_delnumber.Substring(i - 1, 1);
                                        if (i < ls_delnumber.Length)
                                        {
                                            ls_moneyType += " ";
                                        }
                                    }
                                    // VAT and supply are written as spaced digits, as in the
                                    // receipt record.
                                    this.oleDbCommand1.Parameters.Add("@totaltax", ls_moneyType);
                                    ls_moneyType = "";
                                    ls_delnumber = li_pure.ToString();
                                    for (int i = 1; i < ls_delnumber.Length + 1; i++)
                                    {
                                        ls_moneyType += ls_delnumber.Substring(i - 1, 1);
                                        if (i < ls_delnumber.Length)
                                        {
                                            ls_moneyType += " ";
                                        }
                                    }
                                    this.oleDbCommand1.Parameters.Add("@totalpay", ls_moneyType);

                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();

                                    ls_razadd = " select ";
                                    ls_razadd += "		max(ta_no) ";
                                    ls_razadd += "	from ";
                                    ls_razadd += "		taxAccountTable ";
                                    this.oleDbCommand1 = new OleDbCommand(ls_razadd, oleDbConnection2);
                                    // Highest ta_no in taxAccountTable on the second connection,
                                    // taken as the new invoice.
                                    li_noteTaxNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();

                                    oleDbConnection2.Close();

                                    ls_razadd = " update ";
                                    ls_razadd += "		noteData ";
                                    ls_razadd += "	set ";
                                    ls_razadd += "		ta_no = " + li_noteTaxNo.ToString();
                                    ls_razadd += " where ";
                                    ls_razadd += "		noteNo = " + li_noteNo.ToString();

                                    this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();

                                    ib_parentSetTax2 = true;
                                }
                                catch (Exception e)
                                {
                                    MessageBox.Show("세금 계산서 자동 생성으로 설정되어있는데 입력하신 거래처에 대한 정보가 없어 세금 계산서는 자동 생성하지 않습니다.\r\n\r\n거래처 란의 우측에 있는 [새로 등록] 을 클릭하여 등록 또는 [업무] -> [거래업체관리] 에서 거래처를 관리할 수 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                this.oleDbCommand1.Dispose();
                            }
                        }
                        else if (li_noteRecipt == 2)
                        {
                            ls_razadd = " select ";
                            ls_razadd += "		max(noteNo) ";
                            ls_razadd += "	from ";
                            ls_razadd += "		noteData ";
                            ls_razadd += "	where ";
                            ls_razadd += "		cashNoteOnly = 'N' ";

                            this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                            li_noteNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();

                            if (this.textBoxClient.Text.Trim() != "")
                            {
                                // The trimmed client name becomes cp_name, as in the tax-invoice
                                // branch.
                                ls_owner = this.textBoxClient.Text.Trim();

                                ls_razadd = " select ";
                                ls_razadd += "		clientSn, type1, type2, cRepresent, address";
                                ls_razadd += "	from ";
                                ls_razadd += "		clientTable ";
                                ls_razadd += "	where ";
                                ls_razadd += "		clientName = @clientName";
                                this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                                this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                                OleDbDataReader oleDbdr1 = this.oleDbCommand1.ExecuteReader();
                                ls_clientSn = "";
                                ls_clientAddress = "";
                                ls_represent = "";
                                ls_type1 = "";
                                ls_type2 = "";
                                while (oleDbdr1.Read())
                                {
                                    ls_clientSn = oleDbdr1.GetString(0);
                                    ls_represent = oleDbdr1.GetString(3);
                                    ls_type1 = oleDbdr1.GetString(1);
                                    ls_type2 = oleDbdr1.GetString(2);
                                    ls_clientAddress = oleDbdr1.GetString(4);
                                }
                                oleDbdr1.Close();
                                this.oleDbCommand1.Dispose();

                                ls_razadd = " select ";
                                ls_razadd += "		clientSn ";
                                ls_razadd += " from ";
                                ls_razadd += "		clientTable ";
                                ls_razadd += "	where ";
                                ls_razadd += "		clientName = @clientName";
                                this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                                this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                                try
                                {
                                    // Existence check as in the tax-invoice branch. A missing
                                    // client leads to the message in the catch.
                                    this.oleDbCommand1.ExecuteScalar().ToString();
                                    OleDbConnection oleDbConnection2 = new OleDbConnection();
                                    if (millionaireMain.is_dbFolder == "기본 폴더")
                                    {
                                        oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
                                    }
                                    else
                                    {
                                        oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
                                    }
                                    oleDbConnection2.Open();

                                    // Same amount reads as in the tax-invoice branch.
                                    Int32 li_pure = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                                    Int32 li_vat = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                                    Int32 li_total = li_pure + li_vat;

                                    ls_razadd = " insert into taxAccountTable ";
                                    ls_razadd += "		(ac_year, ac_month, ac_day, ac_space, ac_month1, ac_month2, ac_month3, ac_month4, ac_day1, ac_day2, ";
                                    ls_razadd += "		 ac_day3, ac_day4, ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_size1, ac_size2, ac_size3, ac_size4, ";
                                    ls_razadd += "		 ac_each1, ac_each2, ac_each3, ac_each4, ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_pay1, ";
                                    ls_razadd += "		 ac_pay2, ac_pay3, ac_pay4, ac_vat1, ac_vat2, ac_vat3, ac_vat4, cm_owner, cm_register, cm_name, ";
                                    ls_razadd += "		 cm_address, cm_uptae, cm_jongmok, cp_register, cp_name, cp_address, cp_uptae, cp_jongmok, ";
                                    ls_razadd += "		 memo0, memo1, memo2, memo3, memo4, totalmoney, total1, total2, total3, total4, bookno, ac_check, ";
                                    ls_razadd += "		 cp_owner, bookho, ta_codeNo, totaltax, totalpay, ta_status, ta_type) ";
                                    ls_razadd += " values ";
                                    ls_razadd += "		(@ac_year, @ac_month, @ac_day, @ac_space, @ac_month1, @ac_month2, @ac_month3, @ac_month4, @ac_day1, @ac_day2, ";
                                    ls_razadd += "		 @ac_day3, @ac_day4, @ac_stock1, @ac_stock2, @ac_stock3, @ac_stock4, @ac_size1, @ac_size2, @ac_size3, @ac_size4, ";
                                    ls_razadd += "		 @ac_each1, @ac_each2, @ac_each3, @ac_each4, @ac_amount1, @ac_amount2, @ac_amount3, @ac_amount4, @ac_pay1, ";
                                    ls_razadd += "		 @ac_pay2, @ac_pay3, @ac_pay4, @ac_vat1, @ac_vat2, @ac_vat3, @ac_vat4, @cm_owner, @cm_register, @cm_name, ";
                                    ls_razadd += "		 @cm_address, @cm_uptae, @cm_jongmok, @cp_register, @cp_name, @cp_address, @cp_uptae, @cp_jongmok, ";
                                    ls_razadd += "		 @memo0, @memo1, @memo2, @memo3, @memo4, @totalmoney, @total1, @total2, @total3, @total4, @bookno, @ac_check, ";
                                    ls_razadd += "		 @cp_owner, @bookho, @ta_codeNo, @totaltax, @totalpay, @ta_status, @ta_type) ";

                                    this.oleDbCommand1 = new OleDbCommand(ls_razadd, oleDbConnection2);
                                    this.oleDbCommand1.Parameters.Add("@ac_year", is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_month", is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_day", is_date.Substring(6, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_space", 11 - li_total.ToString().Length);
                                    this.oleDbCommand1.Parameters.Add("@ac_month1", is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_month2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_month3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_month4", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_day1", is_date.Substring(6, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_day2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_day3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_day4", " ");
                                    if (this.textBoxMemo.Text.Trim() == "")
                                    {
                                        this.oleDbCommand1.Parameters.Add("@ac_stock1", " ");
                                    }
                                    else
                                    {
                                        this.oleDbCommand1.Parameters.Add("@ac_stock1", this.textBoxMemo.Text.Trim());
                                    }

                                    this.oleDbCommand1.Parameters.Add("@ac_stock2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_stock3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_stock4", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size1", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size4", " ");
                                    ld_tempNo = 0;
                                    // Here the unit value is the VAT-inclusive total, while
                                    // ac_pay1 below is the supply value.
                                    this.oleDbCommand1.Parameters.Add("@ac_each1", li_total);
                                    this.oleDbCommand1.Parameters.Add("@ac_each2", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_each3", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_each4", ld_tempNo);
                                    ld_tempNo = 1;
                                    this.oleDbCommand1.Parameters.Add("@ac_amount1", ld_tempNo);
                                    ld_tempNo = 0;
                                    this.oleDbCommand1.Parameters.Add("@ac_amount2", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_amount3", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_amount4", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay1", li_pure);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay2", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay3", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay4", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat1", li_vat);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat2", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat3", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat4", ld_tempNo);

                                    this.oleDbCommand1.Parameters.Add("@cm_owner", ls_representName);
                                    this.oleDbCommand1.Parameters.Add("@cm_register", ls_register);
                                    this.oleDbCommand1.Parameters.Add("@cm_name", ls_name);
                                    this.oleDbCommand1.Parameters.Add("@cm_address", ls_address);
                                    this.oleDbCommand1.Parameters.Add("@cm_uptae", ls_uptae);
                                    this.oleDbCommand1.Parameters.Add("@cm_jongmok", ls_upjong);
                                    this.oleDbCommand1.Parameters.Add("@cp_register", ls_clientSn);
                                    this.oleDbCommand1.Parameters.Add("@cp_name", ls_owner);
                                    this.oleDbCommand1.Parameters.Add("@cp_address", ls_clientAddress);
                                    this.oleDbCommand1.Parameters.Add("@cp_uptae", ls_type1);
                                    this.oleDbCommand1.Parameters.Add("@cp_jongmok", ls_type2);

                                    this.oleDbCommand1.Parameters.Add("@memo0", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo1", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo2", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo3", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo4", " ");

                                    this.oleDbCommand1.Parameters.Add("@totalmoney", li_total);
                                    this.oleDbCommand1.Parameters.Add("@total1", li_total);
                                    ld_tempNo = 0;
                                    this.oleDbCommand1.Parameters.Add("@total2", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@total3", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@total4", ld_tempNo);
                                    this.oleDbCommand1.Parameters.Add("@bookno", is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_check", "1");
                                    this.oleDbCommand1.Parameters.Add("@cp_owner", ls_represent);
                                    this.oleDbCommand1.Parameters.Add("@bookho", is_date.Substring(4, 2));

                                    // ld_tempNo is 0 at this point, so invoice records get
                                    // ta_codeno 0.
                                    this.oleDbCommand1.Parameters.Add("@ta_codeno", ld_tempNo);

                                    ls_moneyType = "";
                                    ls_delnumber = li_vat.ToString();
                                    for (int i = 1; i < ls_delnumber.Length + 1; i++)
                                    {
                                        ls_moneyType += ls_delnumber.Substring(i - 1, 1);
                                        if (i < ls_delnumber.Length)
                                        {
                                            ls_moneyType += " ";
                                        }
                                    }
                                    this.oleDbCommand1.Parameters.Add("@totaltax", ls_moneyType);
                                    ls_moneyType = "";
                                    ls_delnumber = li_pure.ToString();
                                    for (int i = 1; i < ls_delnumber.Length + 1; i++)
                                    {
                                        ls_moneyType += ls_delnumber.Substring(i - 1, 1);
                                        if (i < ls_delnumber.Length)
                                        {
                                            ls_moneyType += " ";
                                        }
                                    }
                                    this.oleDbCommand1.Parameters.Add("@totalpay", ls_moneyType);

                                    // These two columns are set here and in the receipt branch,
                                    // but not in the tax-invoice insert.
                                    this.oleDbCommand1.Parameters.Add("@ta_status", "계");
                                    this.oleDbCommand1.Parameters.Add("@ta_type", "O");

                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();

                                    ls_razadd = " select ";
                                    ls_razadd += "		max(ta_no) ";
                                    ls_razadd += "	from ";
                                    ls_razadd += "		taxAccountTable ";
                                    this.oleDbCommand1 = new OleDbCommand(ls_razadd, oleDbConnection2);
                                    li_noteTaxNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();

                                    oleDbConnection2.Close();

                                    ls_razadd = " update ";
                                    ls_razadd += "		noteData ";
                                    ls_razadd += "	set ";
                                    ls_razadd += "		ta_no = " + li_noteTaxNo.ToString();
                                    ls_razadd += " where ";
                                    ls_razadd += "		noteNo = " + li_noteNo.ToString();

                                    this.oleDbCommand1 = new OleDbCommand(ls_razadd, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();

                                    // Set only after the linking update has run.
                                    ib_parentSetTax2 = true;
                                }
                                catch (Exception e)
                                {
                                    MessageBox.Show("거래처 정보가 없어 세금계산서를 자동으로 생성하지 않았습니다.\r\n\r\n세금계산서를 자동으로 생성하시려면 [업무] -> [거래업체관리] 에서 거래처를 우선 등록해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                this.oleDbCommand1.Dispose();
                            }
                        }
                    }
                }
            }
            // Closed before the owner and the parent are notified, because readData and the tax
            // lists read the same files.
            this.oleDbConnection1.Close();

            // Owner must be a FormMainNote whose MdiParent is a millionaireMain, or these casts
            // throw. The flags tell the main window which tax lists received a new record.
            if (ib_parentSetTax1) ((millionaireMain)(((FormMainNote)(this.Owner)).MdiParent)).setTax1(true);
            if (ib_parentSetTax2) ((millionaireMain)(((FormMainNote)(this.Owner)).MdiParent)).setTax2(true);

            ((FormMainNote)(this.Owner)).readData();

            // The save notice is a single form created in FormQuickInput_Load and re-shown at this
            // fixed offset from the entry form on every save.
            this.iform_notice.DesktopLocation = new Point(this.DesktopLocation.X + 105, this.DesktopLocation.Y + 165);
            // Shown non-modally, so the entry form stays usable while the notice is up.
            this.iform_notice.BringToFront();
            this.iform_notice.Show();
            this.iform_notice.startTimer();

            // Reloaded so the description just saved appears in the previous-entry list.
            loadNoteDetailList();

            // Only the amounts, client and description are cleared. Date, account, receipt type,
            // project and the VAT options carry over to the next entry.
            this.textBoxMoney.Text = "";
            // Supply and VAT return to the formatted zero that the key handlers and tax branches
            // compare against.
            this.textBoxPureMoney.Text = "0";
            this.textBoxVat.Text = "0";
            this.textBoxClient.Text = "";
            this.textBoxClient.BackColor = Color.White;
            this.textBoxMemo.Text = "";
            // Both flags are cleared only on this path. The early returns above exit before either
            // flag can be set.
            ib_parentSetTax1 = false;
            ib_parentSetTax2 = false;
            // ib_load is raised while focus returns to the client box, so textBoxClient_Enter does
            // not open the client list right after a save.
            ib_load = true;
            this.textBoxClient.Focus();
            ib_load = false;
            // Sets the form's input method to Hangul mode for typing the next client name.
            this.ImeMode = ImeMode.Hangul;
        }

        /// <summary>
        /// Entering the account box closes every popup, so nothing covers the box while typing.
        /// </summary>
        private void textBoxCode_Enter(object sender, EventArgs e)
        {
            this.dw_code.SendToBack();
            this.dw_code.Visible = false;
            this.dw_client_mini.SendToBack();
            this.dw_client_mini.Visible = false;
            this.dw_notememo_mini.SendToBack();
            this.dw_notememo_mini.Visible = false;
            this.monthCalendarDate.Visible = false;
        }

        private void textBoxClient_Enter(object sender, EventArgs e)
        {
            // Set only by saveNote around its final Focus call, to keep the client list closed
            // after a save.
            if (ib_load) return;

            this.dw_code.SendToBack();
            this.dw_code.Visible = false;
            this.dw_notememo_mini.SendToBack();
            this.dw_notememo_mini.Visible = false;
            this.monthCalendarDate.Visible = false;

            this.dw_notememo_mini.Visible = false;

            // Entering the client box always opens the client list, except during the focus change
            // made by saveNote.
            this.dw_client_mini.BringToFront();
            this.dw_client_mini.Visible = true;
            this.textBoxClient.Focus();
        }

        /// <summary>
        /// Entering the description box closes every popup. The previous-entry list opens only from
        /// its button.
        /// </summary>
        private void textBoxMemo_Enter(object sender, EventArgs e)
        {
            this.dw_code.SendToBack();
            this.dw_code.Visible = false;
            this.dw_client_mini.SendToBack();
            this.dw_client_mini.Visible = false;
            this.dw_notememo_mini.SendToBack();
            this.dw_notememo_mini.Visible = false;
            this.monthCalendarDate.Visible = false;
        }

        private void FormQuickInput_KeyDown(object sender, KeyEventArgs e)
        {
            // Fires only when the form itself has focus. Key presses in the fields are forwarded
            // by each control's own F2 handler.
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                buttonSave_Click(sender, e);
            }
        }

        private void comboBoxReceipt_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Item order is 0 receipt, 1 cash receipt, 2 invoice, 3 tax invoice, 4 credit card and
            // 5 other. Indices 0, 2 and 5 turn automatic VAT off and zero the VAT, while 1, 3 and
            // 4 turn it on.
            if (this.comboBoxReceipt.SelectedIndex == 0)
            {
                // Changing the checkbox runs calculMoney through CheckedChanged first, which
                // copies the whole amount into the supply value. The VAT is then cleared.
                this.checkBoxAutoVat.Checked = false;
                this.textBoxVat.Text = "0";
            }
            else if (this.comboBoxReceipt.SelectedIndex == 1)
            {
                // Checking the box fires checkBoxAutoVat_CheckedChanged, which splits the current
                // total. If it was already checked, no event fires and the split stays as it is.
                this.checkBoxAutoVat.Checked = true;
            }
            else if (this.comboBoxReceipt.SelectedIndex == 2)
            {
                this.checkBoxAutoVat.Checked = false;
                this.textBoxVat.Text = "0";
            }
            else if (this.comboBoxReceipt.SelectedIndex == 3)
            {
                this.checkBoxAutoVat.Checked = true;
            }
            else if (this.comboBoxReceipt.SelectedIndex == 4)
            {

                this.checkBoxAutoVat.Checked = true;
            }
            else if (this.comboBoxReceipt.SelectedIndex == 5)
            {
                this.checkBoxAutoVat.Checked = false;
                this.textBoxVat.Text = "0";
            }
        }

        private void checkBoxCalculTotal_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Moves the client list to the first matching name after every key.
        /// </summary>
        private void textBoxClient_KeyUp(object sender, KeyEventArgs e)
        {
            searchClient();
        }

        /// <summary>
        /// Finds the first client whose name starts with the typed text and makes that row current,
        /// selected and scrolled into view. Runs after every key in the client box.
        /// </summary>
        void searchClient()
        {
            // Trimmed, so spaces at either end of the box do not affect matching.
            String ls_data = textBoxClient.Text.Trim();

            // Clears every highlight first, so at most one row is selected after each keystroke.
            // DataWindow rows are numbered from 1.
            for (int ii = 1; ii < dw_client_mini.RowCount + 1; ii++)
            {
                dw_client_mini.SelectRow(ii, false);
            }

            // The rows are scanned in list order, blank row first. Spaces are removed from each
            // name but not from the typed text, so "abc" finds a name written as one of the listed
            // prefixes, a space and "abc".
            for (int ii = 1; ii < dw_client_mini.RowCount + 1; ii++)
            {
                // A row matches when its name starts with the typed text, or when, after spaces
                // are removed, it starts with one of the listed parenthesised prefixes followed by
                // the text. This lets a search skip the company-form prefix. Empty text matches
                // row 1, which is the blank row.
                if (dw_client_mini.GetItemString(ii, "clientName").StartsWith(ls_data) ||
                    (dw_client_mini.GetItemString(ii, "clientName").Replace(" ", "").StartsWith("(주)" + ls_data)) ||
                    (dw_client_mini.GetItemString(ii, "clientName").Replace(" ", "").StartsWith("(사)" + ls_data)) ||
                    (dw_client_mini.GetItemString(ii, "clientName").Replace(" ", "").StartsWith("(유)" + ls_data)) ||
                    (dw_client_mini.GetItemString(ii, "clientName").Replace(" ", "").StartsWith("(재)" + ls_data)))
                {
                    // SetRow as well as SelectRow is needed. A Return in the client box reads
                    // CurrentRow through dw_client_mini_DataWindowKeyDown, so this row is the one
                    // copied into the text box.
                    dw_client_mini.SetRow(ii);
                    dw_client_mini.ScrollToRow(ii);
                    dw_client_mini.SelectRow(ii, true);
                    return;
                }
            }
        }
    }
}
