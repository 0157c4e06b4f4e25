/*
 * Runs a cash-ledger screen. It loads noteData entries for the chosen year, month and client into
 * the dw_list DataWindow, with an opening balance, a running balance and optional carry-forward
 * rows. Users add, copy and delete rows on screen, and Save writes them back to the Jet database
 * along with linked stock and tax-receipt records. Three lookup popups and a calendar fill the
 * company, detail, code and date cells. Two off-screen DataWindows build the print and Excel
 * output. The handlers share the ib_retrieve guard flag, the row_status column and one command
 * object, and each database method opens and closes the shared connection itself.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace millionaireMain
{
    /// <summary>
    /// Reads static settings of the millionaireMain class: the database folder, registration
    /// string, demo status, company name and mouse-check flag. It also calls readTaxAgain and
    /// readCashManagerAgain on ParentForm through a cast to millionaireMain, so the form must be
    /// hosted in a millionaireMain parent for delete, save and the popup placement to work.
    /// </summary>
    public class FormCashNote : Form
    {
        /// <summary>
        /// Caption used for every warning and question box on this screen.
        /// </summary>
        private const string MessageTitle = "누리솜 간편 장부";
        /// <summary>
        /// Appended to each date warning after a blank line, so the message ends with a sample date
        /// in the slash format.
        /// </summary>
        private const string DateExample = "\r\n\r\n입력예) 2020/05/20";

        private Label labelSave;
        private Label labelAdd;
        private Label labelDelete;
        private Panel panel2;
        private Sybase.DataWindow.DataWindowControl dw_list;
        private Sybase.DataWindow.DataWindowControl dw_excel;
        private Sybase.DataWindow.DataWindowControl dw_print;
        private Panel panel1;
        private Label labelExcel;
        private Label labelPrint;
        private Label labelNotice;
        private OleDbConnection oleDbConnection1;
        private OleDbCommand oleDbCommand1;
        /// <summary>
        /// When true, readData leaves the prevMonth column of loaded rows unset; it comes from
        /// setUpTable's prevMonthChk column.
        /// </summary>
        private bool ib_prevMonth;
        private bool ib_remainedMoneyChk1;
        /// <summary>
        /// From prevMonthAuto. When true, readData inserts carry-forward rows marked with codeid
        /// "-1".
        /// </summary>
        private bool ib_prevMonthAuto;
        /// <summary>
        /// From autoSaveCompany. When true, Save adds company names that are not yet in
        /// clientTable.
        /// </summary>
        private bool ib_autoSaveCompany;
        /// <summary>
        /// From monthStart0. When true, readData starts each period's running balance at 0 instead
        /// of the carried total.
        /// </summary>
        private bool ib_monthStart0;
        private int ii_noteListType;
        /// <summary>
        /// ii_noteRemainType and ii_setStartMoney hold the current settings; the two ii_prev fields
        /// hold the values from the previous setNote call, and a difference between them triggers a
        /// reload.
        /// </summary>
        private int ii_noteRemainType;
        private int ii_prevNoteRemainType;
        private int ii_setStartMoney;
        private int ii_prevSetStartMoney;
        /// <summary>
        /// From inputAutoI and inputAutoITax. Save compares each with 1 to decide whether linked
        /// tax receipts are updated.
        /// </summary>
        private int ii_autoI;
        private int ii_autoITax;
        /// <summary>
        /// Selects the grouping that GetQuarter applies to li_quater and quatersum.
        /// </summary>
        private int ii_quaterType;
        /// <summary>
        /// Guard flag. While it is true, ItemChanged, RowFocusChanging, ItemFocusChanged, the
        /// independent-mode checkbox and the client combo handlers return early. readData,
        /// loadClientList and FormCashNote_SizeChanged each set it and then reset it to false on
        /// return, without restoring an earlier true value.
        /// </summary>
        private bool ib_retrieve;
        private SaveFileDialog saveFileDialog1;
        private ComboBox comboBoxYear;
        private ComboBox comboBoxMonth;
        private CheckBox checkBoxQuaterSum;
        private MonthCalendar monthCalendar1;
        private Sybase.DataWindow.DataWindowControl dw_client_mini;
        private Sybase.DataWindow.DataWindowControl dw_notememo_mini;
        private Sybase.DataWindow.DataWindowControl dw_code_mini;
        private OleDbConnection oleDbConnection2;
        private CheckBox checkBoxNotSyncro;
        private Label labelCopy;
        private Label label1;
        private Label label2;
        private TextBox textBox1;
        private Label label3;
        private ComboBox comboBoxClient;
        private Label label4;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Lowest codeid in codeManager, read on load. It stays empty when the query fails or
        /// returns null.
        /// </summary>
        private string is_firstCodeID = "";
        /// <summary>
        /// Sort column and direction ("a" or "d") that sortList applies. A header double-click
        /// changes both.
        /// </summary>
        private string is_sort = "notedate";
        private string is_sortType = "a";
        /// <summary>
        /// DataWindow object name seen at the last setNote call. It starts empty, so the first
        /// setNote always reloads.
        /// </summary>
        private string is_prevDw = "";
        /// <summary>
        /// Last pointer position compared by dw_list_MouseMove. It starts as the screen position,
        /// while later values come from dw_list mouse events in control coordinates.
        /// </summary>
        private Point ip_nowMousePosition = Control.MousePosition;

        /// <summary>
        /// Builds the controls first, then points both connections at their database files. It
        /// binds every DataWindow to its object in millionaire.pbl under the program folder,
        /// replacing the design-time library paths set in InitializeComponent.
        /// </summary>
        public FormCashNote()
        {
            InitializeComponent();
            string startupPath = Application.StartupPath;
            // ib_retrieve stays true while the DataWindow objects are assigned, so the handlers
            // ignore the setup.
            ib_retrieve = true;
            // The ledger connection. It serves noteData, codeManager, clientTable, setUpTable and
            // the stock tables.
            oleDbConnection1.ConnectionString = BuildConnectionString("Millionaire.dtz");
            // The tax connection, used only by the delete path for the taxAccountTable and
            // taxAccountGetTable receipts.
            oleDbConnection2.ConnectionString = BuildConnectionString("taxAccount.dtz");
            dw_list.LibraryList = startupPath + "\\millionaire.pbl";
            dw_list.DataWindowObject = "dw_cash_note";
            // dw_print and dw_excel are created here and never added to the form. They hold rows
            // only for printing and export.
            dw_print = new Sybase.DataWindow.DataWindowControl();
            dw_print.LibraryList = startupPath + "\\millionaire.pbl";
            dw_print.DataWindowObject = "dw_cash_note_print";
            dw_excel = new Sybase.DataWindow.DataWindowControl();
            dw_excel.LibraryList = startupPath + "\\millionaire.pbl";
            dw_excel.DataWindowObject = "dw_cash_note_excel";
            dw_client_mini.LibraryList = startupPath + "\\millionaire.pbl";
            dw_client_mini.DataWindowObject = "dw_client_mini";
            dw_notememo_mini.LibraryList = startupPath + "\\millionaire.pbl";
            dw_notememo_mini.DataWindowObject = "dw_notememo_mini";
            dw_code_mini.LibraryList = startupPath + "\\millionaire.pbl";
            dw_code_mini.DataWindowObject = "dw_code_mini";
            // Redraw is switched on for all six DataWindows once their objects are set.
            dw_list.SetRedrawOn();
            dw_print.SetRedrawOn();
            dw_excel.SetRedrawOn();
            dw_client_mini.SetRedrawOn();
            dw_notememo_mini.SetRedrawOn();
            dw_code_mini.SetRedrawOn();
            ib_retrieve = false;
        }

        /// <summary>
        /// Builds a Jet 4.0 OLE DB connection string for a file in the configured folder.
        /// is_dbFolder is read on each call, so a folder change affects only connections built
        /// afterwards, such as the per-row tax connections in Save.
        /// </summary>
        private static string BuildConnectionString(string fileName)
        {
            // The setting "기본 폴더" means the program folder; any other value is used as the folder
            // path.
            string folder = millionaireMain.is_dbFolder == "기본 폴더" ? Application.StartupPath : millionaireMain.is_dbFolder;
            return "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + folder + "\\" + fileName + "\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
        }

        /// <summary>
        /// Shows a single-button exclamation box with the screen's common caption.
        /// </summary>
        private static void ShowWarning(string text)
        {
            MessageBox.Show(text, MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Closes every lookup popup and the calendar.
        /// </summary>
        private void HidePopups()
        {
            monthCalendar1.Visible = false;
            dw_client_mini.Visible = false;
            dw_notememo_mini.Visible = false;
            dw_code_mini.Visible = false;
        }

        /// <summary>
        /// Quarter type 0 splits the year into halves: January to June is 1, July to December is 2.
        /// Any other value gives calendar quarters. Month 0 counts as period 1.
        /// </summary>
        private int GetQuarter(int month)
        {
            if (ii_quaterType == 0)
            {
                return month < 7 ? 1 : 2;
            }
            // Under calendar quarters, month 8 fails the tests against 4 and 7, passes the one
            // against 10 and returns 3. Month 12 falls through to 4.
            if (month < 4)
                return 1;
            if (month < 7)
                return 2;
            if (month < 10)
                return 3;
            return 4;
        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base Form dispose its own
        /// resources and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout. panel2 is the 60-pixel toolbar docked at the top, with the year,
        /// month and client combos, the mode checkboxes and the action labels. panel1 fills the
        /// rest with dw_list and the hidden popups and calendar. The combos and the quarter
        /// checkbox share dw_list_DataWindowKeyDown, so the keyboard shortcuts also work while they
        /// have focus.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCashNote));
            labelSave = new Label();
            labelAdd = new Label();
            labelDelete = new Label();
            panel2 = new Panel();
            textBox1 = new TextBox();
            label2 = new Label();
            label1 = new Label();
            labelExcel = new Label();
            labelCopy = new Label();
            checkBoxNotSyncro = new CheckBox();
            checkBoxQuaterSum = new CheckBox();
            comboBoxMonth = new ComboBox();
            comboBoxYear = new ComboBox();
            labelNotice = new Label();
            labelPrint = new Label();
            dw_list = new Sybase.DataWindow.DataWindowControl();
            panel1 = new Panel();
            dw_notememo_mini = new Sybase.DataWindow.DataWindowControl();
            dw_code_mini = new Sybase.DataWindow.DataWindowControl();
            dw_client_mini = new Sybase.DataWindow.DataWindowControl();
            monthCalendar1 = new MonthCalendar();
            oleDbConnection1 = new OleDbConnection();
            oleDbCommand1 = new OleDbCommand();
            saveFileDialog1 = new SaveFileDialog();
            oleDbConnection2 = new OleDbConnection();
            label3 = new Label();
            label4 = new Label();
            comboBoxClient = new ComboBox();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();

            labelSave.Cursor = Cursors.Hand;
            labelSave.Image = (Image)resources.GetObject("labelSave.Image");
            labelSave.Location = new Point(921, 8);
            labelSave.Name = "labelSave";
            labelSave.Size = new Size(76, 20);
            labelSave.TabIndex = 129;
            labelSave.Text = "저 장";
            labelSave.TextAlign = ContentAlignment.MiddleCenter;
            labelSave.Click += new EventHandler(labelSave_Click);

            labelAdd.Cursor = Cursors.Hand;
            labelAdd.Font = new Font("굴림", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)129);
            labelAdd.ForeColor = Color.IndianRed;
            labelAdd.Image = (Image)resources.GetObject("labelAdd.Image");
            labelAdd.Location = new Point(687, 8);
            labelAdd.Name = "labelAdd";
            labelAdd.Size = new Size(76, 20);
            labelAdd.TabIndex = 130;
            labelAdd.Text = "등   록";
            labelAdd.TextAlign = ContentAlignment.MiddleCenter;
            labelAdd.Click += new EventHandler(labelAdd_Click);

            labelDelete.Cursor = Cursors.Hand;
            labelDelete.Image = (Image)resources.GetObject("labelDelete.Image");
            labelDelete.Location = new Point(843, 8);
            labelDelete.Name = "labelDelete";
            labelDelete.Size = new Size(76, 20);
            labelDelete.TabIndex = 131;
            labelDelete.Text = "삭  제";
            labelDelete.TextAlign = ContentAlignment.MiddleCenter;
            labelDelete.Click += new EventHandler(labelDelete_Click);

            panel2.BackColor = Color.DarkGray;
            panel2.BackgroundImage = (Image)resources.GetObject("panel2.BackgroundImage");
            panel2.Controls.Add(comboBoxClient);
            panel2.Controls.Add(checkBoxQuaterSum);
            panel2.Controls.Add(label4);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(textBox1);
            panel2.Controls.Add(label2);
            panel2.Controls.Add(label1);
            panel2.Controls.Add(labelExcel);
            panel2.Controls.Add(labelCopy);
            panel2.Controls.Add(checkBoxNotSyncro);
            panel2.Controls.Add(labelSave);
            panel2.Controls.Add(labelAdd);
            panel2.Controls.Add(labelDelete);
            panel2.Controls.Add(comboBoxMonth);
            panel2.Controls.Add(comboBoxYear);
            panel2.Controls.Add(labelNotice);
            panel2.Controls.Add(labelPrint);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(1008, 60);
            panel2.TabIndex = 133;

            textBox1.Location = new Point(512, 81);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(100, 21);
            textBox1.TabIndex = 146;
            textBox1.Text = "textBox1";
            textBox1.Visible = false;

            label2.Cursor = Cursors.Hand;
            label2.Image = (Image)resources.GetObject("label2.Image");
            label2.Location = new Point(664, 78);
            label2.Name = "label2";
            label2.Size = new Size(76, 20);
            label2.TabIndex = 145;
            label2.Text = "읽기";
            label2.TextAlign = ContentAlignment.MiddleCenter;
            label2.Visible = false;
            label2.Click += new EventHandler(label2_Click_1);

            label1.Cursor = Cursors.Hand;
            label1.Image = (Image)resources.GetObject("label1.Image");
            label1.Location = new Point(367, 77);
            label1.Name = "label1";
            label1.Size = new Size(76, 20);
            label1.TabIndex = 144;
            label1.Text = "저장";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            label1.Visible = false;
            label1.Click += new EventHandler(label1_Click_1);

            labelExcel.Cursor = Cursors.Hand;
            labelExcel.Image = (Image)resources.GetObject("labelExcel.Image");
            labelExcel.Location = new Point(498, 8);
            labelExcel.Name = "labelExcel";
            labelExcel.Size = new Size(76, 20);
            labelExcel.TabIndex = 135;
            labelExcel.Text = "엑셀 저장";
            labelExcel.TextAlign = ContentAlignment.MiddleCenter;
            labelExcel.Click += new EventHandler(labelExcel_Click);

            labelCopy.Cursor = Cursors.Hand;
            labelCopy.Image = (Image)resources.GetObject("labelCopy.Image");
            labelCopy.Location = new Point(765, 8);
            labelCopy.Name = "labelCopy";
            labelCopy.Size = new Size(76, 20);
            labelCopy.TabIndex = 143;
            labelCopy.Text = "복   사";
            labelCopy.TextAlign = ContentAlignment.MiddleCenter;
            labelCopy.Click += new EventHandler(labelCopy_Click);

            checkBoxNotSyncro.BackColor = Color.Transparent;
            checkBoxNotSyncro.ForeColor = Color.Black;
            checkBoxNotSyncro.Location = new Point(52, 32);
            checkBoxNotSyncro.Name = "checkBoxNotSyncro";
            checkBoxNotSyncro.Size = new Size(217, 24);
            checkBoxNotSyncro.TabIndex = 142;
            checkBoxNotSyncro.Text = "간편 장부와 비연동으로 독립 사용";
            checkBoxNotSyncro.UseVisualStyleBackColor = false;
            checkBoxNotSyncro.CheckedChanged += new EventHandler(checkBoxNotSyncro_CheckedChanged);

            checkBoxQuaterSum.BackColor = Color.Transparent;
            checkBoxQuaterSum.ForeColor = Color.Black;
            checkBoxQuaterSum.Location = new Point(268, 32);
            checkBoxQuaterSum.Name = "checkBoxQuaterSum";
            checkBoxQuaterSum.Size = new Size(123, 24);
            checkBoxQuaterSum.TabIndex = 141;
            checkBoxQuaterSum.Text = "분기별 합계 출력";
            checkBoxQuaterSum.UseVisualStyleBackColor = false;
            checkBoxQuaterSum.CheckedChanged += new EventHandler(checkBoxQuaterSum_CheckedChanged);
            checkBoxQuaterSum.KeyDown += new KeyEventHandler(dw_list_DataWindowKeyDown);

            comboBoxMonth.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxMonth.Items.AddRange(new object[] {
                "[전체월]",
                "1 월",
                "2 월",
                "3 월",
                "4 월",
                "5 월",
                "6 월",
                "7 월",
                "8 월",
                "9 월",
                "10 월",
                "11 월",
                "12 월"});
            comboBoxMonth.Location = new Point(130, 10);
            comboBoxMonth.MaxDropDownItems = 13;
            comboBoxMonth.Name = "comboBoxMonth";
            comboBoxMonth.Size = new Size(75, 20);
            comboBoxMonth.TabIndex = 140;
            comboBoxMonth.SelectedIndexChanged += new EventHandler(comboBoxMonth_SelectedIndexChanged);
            comboBoxMonth.KeyDown += new KeyEventHandler(dw_list_DataWindowKeyDown);

            comboBoxYear.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxYear.Location = new Point(53, 10);
            comboBoxYear.Name = "comboBoxYear";
            comboBoxYear.Size = new Size(75, 20);
            comboBoxYear.TabIndex = 139;
            comboBoxYear.SelectedIndexChanged += new EventHandler(comboBoxYear_SelectedIndexChanged);
            comboBoxYear.KeyDown += new KeyEventHandler(dw_list_DataWindowKeyDown);

            labelNotice.BackColor = Color.Gray;
            labelNotice.BorderStyle = BorderStyle.Fixed3D;
            labelNotice.Cursor = Cursors.Hand;
            labelNotice.ForeColor = Color.WhiteSmoke;
            labelNotice.Location = new Point(822, 74);
            labelNotice.Name = "labelNotice";
            labelNotice.Size = new Size(48, 21);
            labelNotice.TabIndex = 137;
            labelNotice.Text = "팁 : 매출, 매입 금액란을 더블 클릭";
            labelNotice.TextAlign = ContentAlignment.BottomCenter;
            labelNotice.Visible = false;
            labelNotice.Click += new EventHandler(labelNotice_Click);

            labelPrint.Cursor = Cursors.Hand;
            labelPrint.Image = (Image)resources.GetObject("labelPrint.Image");
            labelPrint.Location = new Point(576, 8);
            labelPrint.Name = "labelPrint";
            labelPrint.Size = new Size(76, 20);
            labelPrint.TabIndex = 136;
            labelPrint.Text = "프 린 트";
            labelPrint.TextAlign = ContentAlignment.MiddleCenter;
            labelPrint.Click += new EventHandler(labelPrint_Click);

            dw_list.DataWindowObject = "dw_cash_note";
            ((Control)dw_list).Dock = DockStyle.Fill;
            dw_list.Icon = (Icon)resources.GetObject("dw_list.Icon");
            dw_list.LibraryList = "E:\\Project\\누리솜 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            ((Control)dw_list).Location = new Point(0, 0);
            ((Control)dw_list).Name = "dw_list";
            dw_list.ScrollBars = (Sybase.DataWindow.DataWindowScrollBars)4;
            ((Control)dw_list).Size = new Size(1008, 506);
            ((Control)dw_list).TabIndex = 3;
            ((Control)dw_list).Text = "dataWindowControl1";
            ((Control)dw_list).KeyPress += new KeyPressEventHandler(dw_list_KeyPress);
            dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(dw_list_ItemChanged);
            ((Control)dw_list).TextChanged += new EventHandler(dw_list_TextChanged);
            ((Control)dw_list).DoubleClick += new EventHandler(dw_list_DoubleClick);
            ((Control)dw_list).MouseUp += new MouseEventHandler(dw_list_MouseUp);
            ((Control)dw_list).KeyDown += new KeyEventHandler(dw_list_KeyDown);
            dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(dw_list_ItemFocusChanged);
            dw_list.BeginRetrieve += new Sybase.DataWindow.BeginRetrieveEventHandler(dw_list_BeginRetrieve);
            ((Control)dw_list).Click += new EventHandler(dw_list_Click);
            dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(dw_list_DataWindowKeyDown);
            ((Control)dw_list).MouseDown += new MouseEventHandler(dw_list_MouseDown);
            dw_list.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(dw_list_EditChanged);
            dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(dw_list_RowFocusChanging);
            ((Control)dw_list).KeyUp += new KeyEventHandler(dw_list_KeyUp);
            ((Control)dw_list).MouseMove += new MouseEventHandler(dw_list_MouseMove);

            panel1.Controls.Add(dw_notememo_mini);
            panel1.Controls.Add(dw_code_mini);
            panel1.Controls.Add(dw_client_mini);
            panel1.Controls.Add(dw_list);
            panel1.Controls.Add(monthCalendar1);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 60);
            panel1.Name = "panel1";
            panel1.Size = new Size(1008, 506);
            panel1.TabIndex = 134;

            dw_notememo_mini.DataWindowObject = "dw_notememo_mini";
            dw_notememo_mini.Icon = (Icon)resources.GetObject("dw_notememo_mini.Icon");
            dw_notememo_mini.LibraryList = "E:\\Project\\누리솜 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            ((Control)dw_notememo_mini).Location = new Point(337, 159);
            ((Control)dw_notememo_mini).Name = "dw_notememo_mini";
            dw_notememo_mini.ScrollBars = (Sybase.DataWindow.DataWindowScrollBars)4;
            ((Control)dw_notememo_mini).Size = new Size(328, 224);
            ((Control)dw_notememo_mini).TabIndex = 6;
            ((Control)dw_notememo_mini).Text = "dataWindowControl1";
            dw_notememo_mini.Visible = false;
            ((Control)dw_notememo_mini).MouseUp += new MouseEventHandler(dw_notememo_mini_MouseUp);
            dw_notememo_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(dw_notememo_mini_DataWindowKeyDown);

            dw_code_mini.DataWindowObject = "dw_code_mini";
            dw_code_mini.Icon = (Icon)resources.GetObject("dw_code_mini.Icon");
            dw_code_mini.LibraryList = "E:\\Project\\누리솜 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            ((Control)dw_code_mini).Location = new Point(564, 36);
            ((Control)dw_code_mini).Name = "dw_code_mini";
            dw_code_mini.ScrollBars = (Sybase.DataWindow.DataWindowScrollBars)4;
            ((Control)dw_code_mini).Size = new Size(329, 224);
            ((Control)dw_code_mini).TabIndex = 7;
            ((Control)dw_code_mini).Text = "dataWindowControl1";
            dw_code_mini.Visible = false;
            ((Control)dw_code_mini).MouseUp += new MouseEventHandler(dw_code_mini_MouseUp);
            dw_code_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(dw_code_mini_DataWindowKeyDown);

            dw_client_mini.DataWindowObject = "dw_client_mini";
            dw_client_mini.Icon = (Icon)resources.GetObject("dw_client_mini.Icon");
            dw_client_mini.LibraryList = "E:\\Project\\누리솜 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            ((Control)dw_client_mini).Location = new Point(149, 56);
            ((Control)dw_client_mini).Name = "dw_client_mini";
            dw_client_mini.ScrollBars = (Sybase.DataWindow.DataWindowScrollBars)4;
            ((Control)dw_client_mini).Size = new Size(688, 224);
            ((Control)dw_client_mini).TabIndex = 5;
            ((Control)dw_client_mini).Text = "dataWindowControl1";
            dw_client_mini.Visible = false;
            ((Control)dw_client_mini).TextChanged += new EventHandler(dw_client_mini_TextChanged);
            ((Control)dw_client_mini).MouseUp += new MouseEventHandler(dw_client_mini_MouseUp);
            ((Control)dw_client_mini).Click += new EventHandler(dw_client_mini_Click);
            dw_client_mini.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(dw_client_mini_DataWindowKeyDown);

            monthCalendar1.BackColor = Color.White;
            monthCalendar1.Cursor = Cursors.Hand;
            monthCalendar1.Location = new Point(4, 52);
            monthCalendar1.MaxSelectionCount = 1;
            monthCalendar1.Name = "monthCalendar1";
            monthCalendar1.TabIndex = 4;
            monthCalendar1.TrailingForeColor = Color.Silver;
            monthCalendar1.Visible = false;
            monthCalendar1.DateSelected += new DateRangeEventHandler(monthCalendar1_DateSelected);
            monthCalendar1.MouseDown += new MouseEventHandler(monthCalendar1_MouseDown);
            monthCalendar1.DateChanged += new DateRangeEventHandler(monthCalendar1_DateChanged);

            saveFileDialog1.FileName = "현금출납부_0";
            saveFileDialog1.Filter = "엑셀 파일|*.xls";

            label3.AutoSize = true;
            label3.BackColor = Color.Transparent;
            label3.Location = new Point(12, 37);
            label3.Name = "label3";
            label3.Size = new Size(37, 12);
            label3.TabIndex = 147;
            label3.Text = "설정 :";

            label4.AutoSize = true;
            label4.BackColor = Color.Transparent;
            label4.Location = new Point(11, 13);
            label4.Name = "label4";
            label4.Size = new Size(37, 12);
            label4.TabIndex = 148;
            label4.Text = "자료 :";

            comboBoxClient.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxClient.Location = new Point(207, 10);
            comboBoxClient.MaxDropDownItems = 13;
            comboBoxClient.Name = "comboBoxClient";
            comboBoxClient.Size = new Size(171, 20);
            comboBoxClient.TabIndex = 149;
            comboBoxClient.SelectedIndexChanged += new EventHandler(comboBoxClient_SelectedIndexChanged);

            ClientSize = new Size(1008, 566);
            Controls.Add(panel1);
            Controls.Add(panel2);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FormCashNote";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "현금 출납부";
            WindowState = FormWindowState.Maximized;
            Load += new EventHandler(FormCashNote_Load);
            SizeChanged += new EventHandler(FormCashNote_SizeChanged);
            Activated += new EventHandler(FormCashNote_Activated);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Appends one unsaved row and fills it either from the previous last row or from
        /// setUpTable defaults, then sets its grouping columns so the DataWindow groups it with the
        /// shown period. setUpTable is read on every click. If it holds several rows, the last row
        /// read sets the flags and defaults.
        /// </summary>
        private void labelAdd_Click(object sender, EventArgs e)
        {
            // All copy flags start false, so an empty setUpTable disables copying and leaves every
            // default empty.
            bool useCopy = false;
            bool copyDate = false;
            bool copyCodeType = false;
            bool copyCompany = false;
            bool copyDetail = false;
            bool copyMoney = false;
            string defaultDetail = "";
            string defaultCompany = "";
            string defaultCodeId = "";
            string sql = "";
            string defaultCodeType = "";
            // Popups close before the registration check, so they are hidden even when the check
            // stops the add.
            HidePopups();
            if (checkRegister())
            {
                return;
            }
            // Today as yyyymmdd, so 7 May 2020 gives "20200507".
            string today = DateTime.Now.Year.ToString();
            if (DateTime.Now.Month < 10)
            {
                today = today + "0" + DateTime.Now.Month.ToString();
            }
            else
            {
                today += DateTime.Now.Month.ToString();
            }
            if (DateTime.Now.Day < 10)
            {
                today = today + "0" + DateTime.Now.Day.ToString();
            }
            else
            {
                today += DateTime.Now.Day.ToString();
            }
            // Redraw is off and ib_retrieve is on while the new row is filled, so item handlers
            // ignore the programmatic values.
            dw_list.SetRedrawOff();
            ib_retrieve = true;
            // Clears the highlight on the previously current row so only the new row appears
            // selected.
            if (dw_list.CurrentRow > 0)
            {
                dw_list.SelectRow(dw_list.CurrentRow, false);
            }
            // InsertRow(0) appends, so newRow equals the new RowCount.
            int newRow = dw_list.InsertRow(0);
            // Row status codes used throughout: "N" is loaded and unchanged, "U" is edited, "I" is
            // new. Save inserts "I" rows and updates every other row that is not "N".
            dw_list.SetItemString(newRow, "row_status", "I");
            dw_list.SetItemString(newRow, "notedate", today);
            // codeid starts as "0". The grouping columns yearsum, li_month, yearmonthsum and
            // quatersum are filled further down.
            dw_list.SetItemString(newRow, "codeid", "0");
            dw_list.SetRow(newRow);
            dw_list.SelectRow(newRow, true);
            ib_retrieve = false;
            // Every database step in this class follows this pattern: open the shared connection
            // if it is closed, run commands through oleDbCommand1, and close the connection when
            // done.
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            sql = " select ";
            sql += "\t\tuseCopy, copy1, copy2, copy3, copy4, copy5, copy6, copy7, copy8, ";
            sql += "\t\tdCodeID, dCompany, dMemo, dReceipt, dProject ";
            sql += "\tfrom ";
            sql += "\t\tsetUpTable ";
            // Columns are read by position. Index 0 is useCopy, 1 to 8 are copy1 to copy8 and 9 to
            // 11 are the default code, company and memo. A value other than "Y" leaves its flag
            // false.
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
            OleDbDataReader reader = oleDbCommand1.ExecuteReader();
            while (reader.Read())
            {
                if (reader.GetString(0) == "Y")
                    useCopy = true;
                if (reader.GetString(1) == "Y")
                    copyDate = true;
                if (reader.GetString(2) == "Y")
                    copyCodeType = true;
                if (reader.GetString(3) == "Y")
                    copyCompany = true;
                if (reader.GetString(4) == "Y")
                    copyDetail = true;
                reader.GetString(5);
                reader.GetString(6);
                reader.GetString(7);
                if (reader.GetString(8) == "Y")
                    copyMoney = true;
                // dMemo is the default for the detail column, written to notedetail when nothing
                // is copied.
                defaultCodeId = reader.GetString(9);
                defaultCompany = reader.GetString(10);
                defaultDetail = reader.GetString(11);
                reader.GetInt32(12);
                reader.GetInt32(13);
            }
            reader.Close();
            oleDbCommand1.Dispose();
            sql = " select ";
            sql += "\t\tcodeType ";
            sql += "\tfrom ";
            sql += "\t\tcodeManager ";
            sql += "\twhere ";
            sql += "\t\tcodeid = @codeid";
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
            oleDbCommand1.Parameters.AddWithValue("@codeid", defaultCodeId);
            try
            {
                // For an unknown default code, ExecuteScalar returns null and ToString throws. The
                // catch leaves codeType empty.
                defaultCodeType = oleDbCommand1.ExecuteScalar().ToString();
            }
            catch (Exception)
            {
                defaultCodeType = "";
            }
            oleDbCommand1.Dispose();
            // The connection is closed before the row is filled, because everything below reads
            // and writes only dw_list.
            oleDbConnection1.Close();
            // The source row is the previous last row. If the list was empty, newRow is 1 and
            // sourceRow becomes 2. That fails the RowCount + 1 bound, so the setUpTable defaults
            // are used instead.
            int sourceRow = newRow - 1;
            if (newRow == 1)
            {
                sourceRow = newRow + 1;
            }
            // RowCount already includes the new row. When newRow is above 1, sourceRow = newRow -
            // 1 always lies in range, so copying depends only on useCopy. For example, a 5-row
            // list gets new row 6, which copies from row 5.
            if (useCopy && dw_list.RowCount > 0 && sourceRow < dw_list.RowCount + 1 && sourceRow > 0)
            {
                // A copied date must be eight characters and must not start with "0". This
                // excludes the "00" carry date used for an empty period.
                if (copyDate && dw_list.GetItemString(sourceRow, "notedate").Length == 8 && !dw_list.GetItemString(sourceRow, "notedate").StartsWith("0"))
                {
                    dw_list.SetItemString(newRow, "notedate", dw_list.GetItemString(sourceRow, "notedate"));
                }
                // Only codeType is copied, not codeid, so the new row keeps codeid "0".
                if (copyCodeType)
                {
                    dw_list.SetItemString(newRow, "codeType", dw_list.GetItemString(sourceRow, "codeType"));
                }
                if (copyCompany)
                {
                    dw_list.SetItemString(newRow, "notecompany", dw_list.GetItemString(sourceRow, "notecompany"));
                }
                if (copyDetail)
                {
                    dw_list.SetItemString(newRow, "notedetail", dw_list.GetItemString(sourceRow, "notedetail"));
                }
                // The money flag copies all six money and tax columns together.
                if (copyMoney)
                {
                    dw_list.SetItemDouble(newRow, "a_money", dw_list.GetItemDouble(sourceRow, "a_money"));
                    dw_list.SetItemDouble(newRow, "a_tax", dw_list.GetItemDouble(sourceRow, "a_tax"));
                    dw_list.SetItemDouble(newRow, "b_money", dw_list.GetItemDouble(sourceRow, "b_money"));
                    dw_list.SetItemDouble(newRow, "b_tax", dw_list.GetItemDouble(sourceRow, "b_tax"));
                    dw_list.SetItemDouble(newRow, "c_money", dw_list.GetItemDouble(sourceRow, "c_money"));
                    dw_list.SetItemDouble(newRow, "c_tax", dw_list.GetItemDouble(sourceRow, "c_tax"));
                }
            }
            else
            {
                // Reached when copying is off or there is no earlier row. The three defaults from
                // setUpTable fill type, company and detail, and the money columns keep the
                // DataWindow's initial values.
                dw_list.SetItemString(newRow, "codeType", defaultCodeType);
                dw_list.SetItemString(newRow, "notecompany", defaultCompany);
                dw_list.SetItemString(newRow, "notedetail", defaultDetail);
            }
            dw_list.ScrollToRow(newRow);
            // The combos give the period the same way as in readData: month index 0 is the
            // all-months view, and the year is the index plus 2005.
            int month = comboBoxMonth.SelectedIndex;
            int year = comboBoxYear.SelectedIndex + 2005;
            int quarter = GetQuarter(month);
            dw_list.SetItemString(newRow, "yearsum", year.ToString());
            // li_quater holds the period number as a number, while quatersum below holds it as
            // text after the year.
            dw_list.SetItemDouble(newRow, "li_quater", (double)quarter);
            // In the all-months view, the new row takes the latest month among real rows. With
            // rows in March and July it becomes July, "202007". With no real rows, month stays 0,
            // giving "0 월" and "202000".
            if (month <= 0)
            {
                month = 0;
                for (int i = 1; i < dw_list.RowCount + 1; i++)
                {
                    // The six-character test guards Substring(4, 2). Carry rows with codeid "-1"
                    // are skipped, so their yyyymm does not count toward the latest month.
                    if (!(dw_list.GetItemString(i, "codeid") == "-1") && dw_list.GetItemString(i, "yearmonthsum").Length == 6 && month < Convert.ToInt32(dw_list.GetItemString(i, "yearmonthsum").Substring(4, 2)))
                    {
                        month = Convert.ToInt32(dw_list.GetItemString(i, "yearmonthsum").Substring(4, 2));
                    }
                }
                quarter = GetQuarter(month);
            }
            dw_list.SetItemString(newRow, "li_month", month.ToString() + " 월");
            // Pads a single-digit month so yearmonthsum is always six characters; year 2020 and
            // month 3 give "202003".
            if (month < 10)
            {
                dw_list.SetItemString(newRow, "yearmonthsum", year.ToString() + "0" + month.ToString());
            }
            else
            {
                dw_list.SetItemString(newRow, "yearmonthsum", year.ToString() + month.ToString());
            }
            // quatersum is the year followed by the period number, such as "20202" for July under
            // half-year grouping.
            dw_list.SetItemString(newRow, "quatersum", year.ToString() + quarter.ToString());
            // row_status is set to "I" once more after all the fills, so Save treats the row as an
            // insert.
            dw_list.SetItemString(newRow, "row_status", "I");
            dw_list.SetRedrawOn();
            ((Control)dw_list).Refresh();
            ((Control)dw_list).Focus();
            // Leaves focus in the company column of the new row, ready for typing.
            dw_list.SetColumn("notecompany");
        }

        /// <summary>
        /// Loads the screen settings from setUpTable into the fields. It then calls readData only
        /// if the DataWindow object, the remain type or the start money changed since the previous
        /// call, and records the new values for the next comparison.
        /// </summary>
        private void setNote()
        {
            string sql = "";
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            sql = " select ";
            // Reader indexes follow this select list: 0 noteListType, 1 noteRemainType, 2
            // setStartMoney, 3 inputAutoI, 4 inputAutoITax, 5 prevMonthChk, 6 remainedMoneyChk1, 7
            // prevMonthAuto, 8 autoSaveCompany, 9 monthStart0. Adding a column in the middle
            // shifts every later index.
            sql += "\t\tnoteListType, noteRemainType, setStartMoney, inputAutoI, inputAutoITax, prevMonthChk, remainedMoneyChk1, prevMonthAuto, autoSaveCompany,monthStart0 ";
            sql += "\tfrom ";
            sql += "\t\tsetUpTable ";
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
            OleDbDataReader reader = oleDbCommand1.ExecuteReader();
            // If setUpTable has several rows, the last one read wins.
            while (reader.Read())
            {
                ii_noteListType = reader.GetInt32(0);
                ii_noteRemainType = reader.GetInt32(1);
                ii_setStartMoney = reader.GetInt32(2);
                // The text flags hold "Y" for on; any other text reads as off.
                ib_prevMonth = reader.GetString(5) == "Y";
                ib_remainedMoneyChk1 = reader.GetString(6) == "Y";
                ii_autoI = reader.GetInt32(3);
                ii_autoITax = reader.GetInt32(4);
                ib_prevMonthAuto = reader.GetString(7) == "Y";
                ib_autoSaveCompany = reader.GetString(8) == "Y";
                ib_monthStart0 = reader.GetString(9) == "Y";
            }
            reader.Close();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            // Reloads only when the DataWindow object, remain type or start money differs from the
            // previous call. The first call always reloads because is_prevDw starts empty.
            if (dw_list.DataWindowObject != is_prevDw)
            {
                readData();
            }
            else if (ii_prevNoteRemainType != ii_noteRemainType)
            {
                readData();
            }
            else if (ii_prevSetStartMoney != ii_setStartMoney)
            {
                readData();
            }
            is_prevDw = dw_list.DataWindowObject;
            ii_prevNoteRemainType = ii_noteRemainType;
            ii_prevSetStartMoney = ii_setStartMoney;
        }

        /// <summary>
        /// Returns true when the action must stop. A 10-character registration string always
        /// passes. Otherwise only demo status "registerSN" blocks, after offering to open a page in
        /// the browser.
        /// </summary>
        private static bool checkRegister()
        {
            // is_register and is_demoStatus are static fields of the host class, so each call sees
            // their current values.
            if (millionaireMain.is_register.Length == 10)
            {
                return false;
            }
            if (millionaireMain.is_demoStatus == "registerSN")
            {
                if (MessageBox.Show("체험판 사용 기한이 종료되었습니다.\r\n\r\n누리솜 간편 장부 홈페이지 (www.nurisom.example) 에서 정품을 구입하시면 평생 사용하실 수 있습니다.\r\n\r\n누리솜 간편 장부 홈페이지로 이동하시겠습니까 ?", MessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // The browser is started and not waited for. The method still returns true, so
                    // the calling action stops whatever the user answers.
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    process.StartInfo.FileName = "iexplore";
                    process.StartInfo.Arguments = "http://www.nurisom.example/accountNote/communication/index.htm";
                    process.StartInfo.CreateNoWindow = true;
                    process.Start();
                }
                return true;
            }
            return false;
        }

        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles user edits of dw_list cells. It checks the shape of a typed date, moves the
        /// row's amount to the column for a newly typed code, and marks a loaded row as edited. The
        /// checks read e.Data, the text being entered, rather than the row's stored value.
        /// </summary>
        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }
            if (e.ColumnName == "notedate")
            {
                // These date checks only warn. The edit stays in the row, and CheckSaveDate blocks
                // the save later. Only shape and range are tested, so month 00, day 00 and
                // 20200231 all pass.
                if (e.Data.Length != 8)
                {
                    ShowWarning("일자 입력이 올바르지 않습니다." + DateExample);
                    return;
                }
                if (e.Data.ToString().IndexOf(" ") > -1)
                {
                    ShowWarning("일자 입력이 올바르지 않습니다.\r\n\r\n공백을 제거해주십시오." + DateExample);
                    return;
                }
                // TryParse screens the month and day digits before the Convert calls below. For
                // "2020ab01" the month part fails and the plain warning is shown.
                if (!int.TryParse(e.Data.ToString().Substring(4, 2), out int month) || !int.TryParse(e.Data.ToString().Substring(6, 2), out int day))
                {
                    ShowWarning("일자 입력이 올바르지 않습니다." + DateExample);
                    return;
                }
                // After TryParse, a negative month needs a sign. For "2020-101", the month text
                // "-1" gives -1 and this warning.
                if (Convert.ToInt32(e.Data.ToString().Substring(4, 2)) < 0)
                {
                    ShowWarning("일자 입력이 올바르지 않습니다.\r\n\r\n월이 0 보다 작을 수 없습니다." + DateExample);
                    return;
                }
                if (Convert.ToInt32(e.Data.ToString().Substring(4, 2)) > 12)
                {
                    ShowWarning("일자 입력이 올바르지 않습니다.\r\n\r\n월이 12 보다 클 수 없습니다." + DateExample);
                    return;
                }
                if (Convert.ToInt32(e.Data.ToString().Substring(6, 2)) < 0)
                {
                    ShowWarning("일자 입력이 올바르지 않습니다.\r\n\r\n일이 0 보다 작을 수 없습니다." + DateExample);
                    return;
                }
                if (Convert.ToInt32(e.Data.ToString().Substring(6, 2)) > 31)
                {
                    ShowWarning("일자 입력이 올바르지 않습니다.\r\n\r\n일이 31 보다 클 수 없습니다." + DateExample);
                    return;
                }
            }
            if (e.ColumnName == "codeid")
            {
                // Only all-digit input is looked up. An empty string also passes this loop.
                for (int i = 0; i < e.Data.Length; i++)
                {
                    char c = e.Data[i];
                    if (c < '0' || c > '9')
                    {
                        return;
                    }
                }
                // Moves the row's combined amount into the column for the code's type: "1" to
                // a_money, "2" to b_money, anything else to c_money. For example, a_money 0 and
                // b_money 5000 with a type-1 code gives a_money 5000 and b_money 0. A code not
                // in codeManager leaves them as they were.
                int row = e.RowNumber;
                // total is taken from the row's stored columns, before the code's type is known,
                // so it is the amount that will be moved.
                double total = dw_list.GetItemDouble(row, "a_money") + dw_list.GetItemDouble(row, "b_money") + dw_list.GetItemDouble(row, "c_money");
                if (oleDbConnection1.State == ConnectionState.Closed)
                {
                    oleDbConnection1.Open();
                }
                string sql = " select ";
                sql += "\t\tcount(*) ";
                sql += "\tfrom ";
                sql += "\t\tcodeManager ";
                sql += " where ";
                sql += "\t\tcodeid = @codeid";
                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@codeid", e.Data.ToString());
                string text = oleDbCommand1.ExecuteScalar().ToString();
                if (text.Trim() == "")
                {
                    text = "0";
                }
                double count = Convert.ToDouble(text);
                // An unknown code closes the connection and leaves codeType and the amounts
                // untouched.
                if (count == 0d)
                {
                    oleDbConnection1.Close();
                    return;
                }
                // Only a_money and b_money are cleared here. The branch below writes the total
                // into exactly one of the three columns.
                double zero = 0d;
                dw_list.SetItemDouble(row, "a_money", zero);
                dw_list.SetItemDouble(row, "b_money", zero);
                sql = " select ";
                sql += "\t\tcodeType ";
                sql += "\tfrom ";
                sql += "\t\tcodeManager ";
                sql += " where ";
                sql += "\t\tcodeid = @codeid";
                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@codeid", e.Data.ToString());
                string codeType = oleDbCommand1.ExecuteScalar().ToString();
                oleDbCommand1.Dispose();
                oleDbConnection1.Close();
                // codeType now follows the new code, so the delete and save paths pick the right
                // stock and tax tables for the row.
                dw_list.SetItemString(row, "codeType", codeType);
                if (codeType == "1")
                {
                    dw_list.SetItemDouble(row, "a_money", total);
                }
                else if (codeType == "2")
                {
                    dw_list.SetItemDouble(row, "b_money", total);
                }
                else
                {
                    dw_list.SetItemDouble(row, "c_money", total);
                }
            }
            // Edits mark a loaded row as updated; new rows keep "I".
            if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
            {
                dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
            }
        }

        /// <summary>
        /// The same move as in dw_list_ItemChanged, for the current row, but over a_money and
        /// b_money only. For a code type other than "1" or "2", both stay 0.
        /// </summary>
        private void resetCode(string as_code)
        {
            // Called from ApplyCode after codeid has already been written to the current row by a
            // popup pick.
            int row = dw_list.CurrentRow;
            double total = dw_list.GetItemDouble(row, "a_money") + dw_list.GetItemDouble(row, "b_money");
            double zero = 0d;
            dw_list.SetItemDouble(row, "a_money", zero);
            dw_list.SetItemDouble(row, "b_money", zero);
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            string sql = " select ";
            sql += "\t\tcodeType ";
            sql += "\tfrom ";
            sql += "\t\tcodeManager ";
            sql += " where ";
            sql += "\t\tcodeid = @codeid";
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
            oleDbCommand1.Parameters.AddWithValue("@codeid", as_code);
            string codeType = oleDbCommand1.ExecuteScalar().ToString();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            dw_list.SetItemString(row, "codeType", codeType);
            if (codeType == "1")
            {
                dw_list.SetItemDouble(row, "a_money", total);
                return;
            }
            if (codeType == "2")
            {
                dw_list.SetItemDouble(row, "b_money", total);
            }
        }

        /// <summary>
        /// Removes the checked rows. Unsaved rows leave only the screen. Saved rows are deleted
        /// from noteData, and linked stock rows and tax receipts go too if the user agrees. Each
        /// question is asked once for each row that has links. After the loop, the host's cash
        /// manager view is refreshed.
        /// </summary>
        private void labelDelete_Click(object sender, EventArgs e)
        {
            if (checkRegister())
            {
                return;
            }
            HidePopups();
            // AcceptText pushes a pending edit, such as a just-ticked chk box, into the row before
            // the checks read it.
            dw_list.AcceptText();
            string sql = "";
            int count = 0;
            if (dw_list.RowCount == 0)
            {
                ShowWarning("삭제할 자료가 없습니다.");
                return;
            }
            // chk holds "Y" for a ticked row. The count decides whether there is anything to
            // delete.
            for (int row = 1; row < dw_list.RowCount + 1; row++)
            {
                if (dw_list.GetItemString(row, "chk") == "Y")
                {
                    count++;
                }
            }
            if (count == 0)
            {
                ShowWarning("삭제할 자료를 우선 선택해주십시오.");
                return;
            }
            // Any checked row with protectNote "Y" stops the whole delete before the
            // confirmation.
            for (int row = 1; row < dw_list.RowCount + 1; row++)
            {
                if (dw_list.GetItemString(row, "chk") == "Y" && dw_list.GetItemString(row, "protectNote") == "Y")
                {
                    ShowWarning("선택된 자료중에 마감 처리된 자료가 있습니다.\r\n\r\n마감 처리된 자료는 삭제할 수 없습니다.");
                    return;
                }
            }
            if (MessageBox.Show("정말로 삭제하시겠습니까 ?", MessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            // Both databases are opened before the loop: ledger and stock tables use connection1,
            // tax receipt tables use connection2.
            if (oleDbConnection2.State == ConnectionState.Closed)
            {
                oleDbConnection2.Open();
            }
            // DeleteRow shifts the following rows up, so row-- revisits the same index. Deleting
            // row 3 makes the old row 4 the new row 3.
            for (int row = 1; row < dw_list.RowCount + 1; row++)
            {
                if (dw_list.GetItemString(row, "chk") == "N")
                {
                    continue;
                }
                // Unsaved rows exist only on screen, so they are just removed.
                if (dw_list.GetItemString(row, "row_status") == "I")
                {
                    ib_retrieve = true;
                    dw_list.DeleteRow(row);
                    ib_retrieve = false;
                    row--;
                    continue;
                }
                // Linked stock is in stockOutTable for code type "1" and stockInTable otherwise,
                // keyed by noteNo. It is deleted only if the user agrees.
                string noteNo = dw_list.GetItemDouble(row, "noteno").ToString();
                sql = " select ";
                sql += "\t\tcount(*) ";
                sql += "\tfrom ";
                if (dw_list.GetItemString(row, "codeType") == "1")
                {
                    sql += "\t\tstockOutTable ";
                }
                else
                {
                    sql += "\t\tstockInTable ";
                }
                sql += "\twhere ";
                sql = sql + "\t\tnoteNo = " + noteNo;
                // A failing count query counts as no linked stock, so no stock question is asked.
                double stockCount = 0d;
                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                try
                {
                    stockCount = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                }
                catch (Exception)
                {
                    stockCount = 0d;
                }
                oleDbCommand1.Dispose();
                if (stockCount > 0d)
                {
                    // The question names the stock menu for the row's side: the outgoing menu by
                    // default and the incoming one for type "2".
                    string stockMenu = "재고출고";
                    if (dw_list.GetItemString(row, "codeType") == "2")
                    {
                        stockMenu = "재고 입고";
                    }
                    if (MessageBox.Show("[" + stockMenu + "] 메뉴에 연동된 " + stockMenu + " 자료도 함께 삭제하시겠습니까 ?", MessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        sql = "\tdelete ";
                        sql += "\tfrom ";
                        if (dw_list.GetItemString(row, "codeType") == "1")
                        {
                            sql += "\t\tstockOutTable ";
                        }
                        else
                        {
                            sql += "\t\tstockInTable ";
                        }
                        sql += "\twhere ";
                        sql = sql + "\t\tnoteNo = " + noteNo;
                        oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                        oleDbCommand1.ExecuteNonQuery();
                        oleDbCommand1.Dispose();
                    }
                }
                // ta_no is read before the noteData row is deleted, because that row holds the
                // link to the tax receipt.
                sql = " select ";
                sql += "\t\tta_no ";
                sql += "\tfrom ";
                sql += "\t\tnoteData ";
                sql += "\twhere ";
                sql = sql + "\t\tnoteno = " + noteNo;
                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                double taxNo = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
                oleDbCommand1.Dispose();
                sql = " delete ";
                sql += "\t\tfrom noteData ";
                sql += "\twhere ";
                sql = sql + "\t\tnoteno = " + noteNo;
                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                oleDbCommand1.ExecuteNonQuery();
                oleDbCommand1.Dispose();
                // Tax receipts are in the second database: taxAccountTable for code type "1" and
                // taxAccountGetTable for "2".
                if (dw_list.GetItemString(row, "codeType") == "1")
                {
                    sql = " select ";
                    sql += "\t\tcount (*) ";
                    sql += " from ";
                    sql += "\t\ttaxAccountTable ";
                    sql += "\twhere ";
                    sql = sql + "\t\tta_no = " + taxNo.ToString();
                }
                else if (dw_list.GetItemString(row, "codeType") == "2")
                {
                    sql = " select ";
                    sql += "\t\tcount (*) ";
                    sql += " from ";
                    sql += "\t\ttaxAccountGetTable ";
                    sql += "\twhere ";
                    sql = sql + "\t\tta_no = " + taxNo.ToString();
                }
                count = 0;
                // Reopened here because a confirmed receipt delete below closes connection2 for
                // that row.
                if (oleDbConnection2.State == ConnectionState.Closed)
                {
                    oleDbConnection2.Open();
                }
                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
                try
                {
                    count = Convert.ToInt32(oleDbCommand1.ExecuteScalar());
                }
                catch (Exception)
                {
                    count = 0;
                }
                oleDbCommand1.Dispose();
                // The question appears only when at least one receipt with the row's ta_no exists.
                // A failed count counts as none.
                if (count > 0 && MessageBox.Show("간편 장부와 연동된 거래내역 증빙서(영수증, 계산서, 세금계산서)도 함께 삭제하시겠습니까 ? ", MessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (dw_list.GetItemString(row, "codeType") == "1")
                    {
                        sql = " delete ";
                        sql += "\t\tfrom taxAccountTable ";
                        sql += "\twhere ";
                        sql = sql + "\t\tta_no = " + taxNo.ToString();
                    }
                    else if (dw_list.GetItemString(row, "codeType") == "2")
                    {
                        sql = " delete ";
                        sql += "\t\tfrom taxAccountGetTable ";
                        sql += "\twhere ";
                        sql = sql + "\t\tta_no = " + taxNo.ToString();
                    }
                    oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
                    oleDbCommand1.ExecuteNonQuery();
                    oleDbCommand1.Dispose();
                    oleDbConnection2.Close();
                    ((millionaireMain)ParentForm).readTaxAgain();
                }
                // ib_retrieve silences the row and item handlers during the removal.
                ib_retrieve = true;
                dw_list.DeleteRow(row);
                ib_retrieve = false;
                row--;
            }
            oleDbConnection2.Close();
            oleDbConnection1.Close();
            // After the deletions, the current row, if any, is scrolled into view and highlighted.
            // The host's cash manager view is then refreshed, even when only unsaved rows were
            // removed.
            if (dw_list.CurrentRow > 0)
            {
                dw_list.ScrollToRow(dw_list.CurrentRow);
                dw_list.SelectRow(dw_list.CurrentRow, true);
            }
            ((millionaireMain)ParentForm).readCashManagerAgain();
        }

        /// <summary>
        /// Refills both the client combo and the client popup from clientTable, sorted by name,
        /// then places the popup at the current row's company cell. Called from ItemFocusChanged
        /// and on every activation.
        /// </summary>
        private void loadClientList()
        {
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            // The previous client is kept as text, so it can be found again by name after the
            // refill.
            string ls_prevClient = comboBoxClient.SelectedIndex > 0 ? comboBoxClient.SelectedItem.ToString() : null;
            // ib_retrieve keeps comboBoxClient_SelectedIndexChanged from reloading while the combo
            // is refilled. The client chosen before is then selected again when it is still listed,
            // else index 0 (all clients).
            ib_retrieve = true;
            dw_client_mini.Reset();
            comboBoxClient.Items.Clear();
            comboBoxClient.Items.Add("모든 거래처");
            try
            {
                string sql = " select ";
                sql += "\t\tclientNo, clientName, clientSn, type1, type2, cRepresent, cCare, tel1, tel2, fax, address, clientmemo ";
                sql += "\tfrom ";
                sql += "\t\tclientTable ";
                sql += "\torder by clientName asc ";
                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                OleDbDataReader reader = oleDbCommand1.ExecuteReader();
                while (reader.Read())
                {
                    // The combo and the popup get the same names in the same order, so popup row n
                    // matches combo index n, with the all-clients entry at index 0.
                    comboBoxClient.Items.Add(reader.GetString(1));
                    // InsertRow(0) appends, which keeps the name order of the query.
                    int row = dw_client_mini.InsertRow(0);
                    dw_client_mini.SetItemString(row, "clientname", reader.GetString(1));
                }
                reader.Close();
                oleDbCommand1.Dispose();
            }
            catch (Exception ex)
            {
                // A query failure shows the error text. The lists then hold the names read before
                // the failure.
                MessageBox.Show(ex.Message);
            }
            oleDbConnection1.Close();
            comboBoxClient.SelectedIndex = 0;
            if (ls_prevClient != null && comboBoxClient.Items.IndexOf(ls_prevClient) > 0)
                comboBoxClient.SelectedIndex = comboBoxClient.Items.IndexOf(ls_prevClient);
            ib_retrieve = false;
            // Places the popup under the current row, with a 25-pixel header and 24-pixel rows.
            // For CurrentRow 5 and FirstRowOnPage 1, top is 25 + 5 × 24 = 145.
            int left = Convert.ToInt32(dw_list.Describe("notecompany.x"));
            int firstRow = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
            int top = 25 + (dw_list.CurrentRow - firstRow + 1) * 24;
            int bottom = top + ((Control)dw_client_mini).Height;
            // Keeps 136 pixels (36 + 60 + 40) below the popup, measured against the main form's
            // height; past that the popup flips above the row. For CurrentRow 20 and
            // FirstRowOnPage 1, top is 505 and bottom 729. On an 800-pixel form it moves to 505 -
            // 24 - 224 + 2 = 259 and ends at 483, level with the top of that row.
            if (bottom + 36 + 60 + 40 > ((millionaireMain)ParentForm).Height)
            {
                top = 25 + (dw_list.CurrentRow - firstRow + 1) * 24 - 24 - ((Control)dw_client_mini).Height + 2;
            }
            ((Control)dw_client_mini).Location = new Point(left, top);
        }

        /// <summary>
        /// Fills the detail popup with distinct detail texts and their p_no values from noteData,
        /// then places it at the current row's detail cell with the same row arithmetic and flip
        /// rule as the client popup.
        /// </summary>
        private void loadNoteDetailList()
        {
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            dw_notememo_mini.Reset();
            try
            {
                // DISTINCT covers both noteDetail and p_no, so one detail text appears once for
                // each p_no.
                string sql = " select ";
                sql += "\t\tdistinct noteDetail, p_no ";
                sql += "\tfrom ";
                sql += "\t\tnoteData ";
                sql += " order by ";
                sql += "\t\tnoteDetail asc";
                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                OleDbDataReader reader = oleDbCommand1.ExecuteReader();
                while (reader.Read())
                {
                    int row = dw_notememo_mini.InsertRow(0);
                    dw_notememo_mini.SetItemString(row, "notememo", reader.GetString(0));
                    // p_no is read as a 32-bit integer and stored in the popup's numeric column as
                    // a double.
                    dw_notememo_mini.SetItemDouble(row, "p_no", (double)reader.GetInt32(1));
                }
                reader.Close();
                oleDbCommand1.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            oleDbConnection1.Close();
            int left = Convert.ToInt32(dw_list.Describe("notedetail.x"));
            int firstRow = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
            int top = 25 + (dw_list.CurrentRow - firstRow + 1) * 24;
            int bottom = top + ((Control)dw_notememo_mini).Height;
            if (bottom + 36 + 60 + 40 > ((millionaireMain)ParentForm).Height)
            {
                top = 25 + (dw_list.CurrentRow - firstRow + 1) * 24 - 24 - ((Control)dw_notememo_mini).Height + 2;
            }
            ((Control)dw_notememo_mini).Location = new Point(left, top);
        }

        /// <summary>
        /// Fills the code popup with the codes whose codeVisible is 'Y' and places it at the
        /// current row's codeid cell. A hidden code can still be typed into codeid, because the
        /// ItemChanged lookup does not test codeVisible.
        /// </summary>
        private void loadCodeList()
        {
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            dw_code_mini.Reset();
            try
            {
                string sql = " select ";
                sql += "\t\tcodeid, codename ";
                sql += "\tfrom ";
                sql += "\t\tcodeManager ";
                sql += " where ";
                sql += "\t\tcodeVisible = 'Y'";
                // codeid is read as text, so the order is by string, with "10" sorting before "9".
                sql += "\torder by codeid asc ";
                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                OleDbDataReader reader = oleDbCommand1.ExecuteReader();
                while (reader.Read())
                {
                    int row = dw_code_mini.InsertRow(0);
                    dw_code_mini.SetItemString(row, "codeid", reader.GetString(0));
                    dw_code_mini.SetItemString(row, "codename", reader.GetString(1));
                }
                reader.Close();
                oleDbCommand1.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            oleDbConnection1.Close();
            int left = Convert.ToInt32(dw_list.Describe("codeid.x"));
            int firstRow = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
            int top = 25 + (dw_list.CurrentRow - firstRow + 1) * 24;
            int bottom = top + ((Control)dw_code_mini).Height;
            if (bottom + 36 + 60 + 40 > ((millionaireMain)ParentForm).Height)
            {
                top = 25 + (dw_list.CurrentRow - firstRow + 1) * 24 - 24 - ((Control)dw_code_mini).Height + 2;
            }
            ((Control)dw_code_mini).Location = new Point(left, top);
        }

        /// <summary>
        /// Same rules as the edit-time check, plus a blank test. Shows the first failing message
        /// and returns false.
        /// </summary>
        private bool CheckSaveDate(string noteDate)
        {
            string message = null;
            // A blank or all-space date fails first. For "20201301" the month test against 12
            // fails instead, showing the month-too-large message.
            if (noteDate.Trim() == "")
                message = "일자 입력이 올바르지 않은 자료가 있습니다." + DateExample;
            else if (noteDate.Length != 8)
                message = "일자 입력이 올바르지 않은 자료가 있습니다." + DateExample;
            else if (noteDate.IndexOf(" ") > -1)
                message = "일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n공백을 제거해주십시오." + DateExample;
            else if (!int.TryParse(noteDate.Substring(4, 2), out int month) || !int.TryParse(noteDate.Substring(6, 2), out int day))
                message = "일자 입력이 올바르지 않은 자료가 있습니다." + DateExample;
            else if (Convert.ToInt32(noteDate.Substring(4, 2)) < 0)
                message = "일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n월이 0 보다 작을 수 없습니다." + DateExample;
            else if (Convert.ToInt32(noteDate.Substring(4, 2)) > 12)
                message = "일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n월이 12 보다 클 수 없습니다." + DateExample;
            else if (Convert.ToInt32(noteDate.Substring(6, 2)) < 0)
                message = "일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n일이 0 보다 작을 수 없습니다." + DateExample;
            else if (Convert.ToInt32(noteDate.Substring(6, 2)) > 31)
                message = "일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n일이 31 보다 클 수 없습니다." + DateExample;
            if (message == null)
            {
                return true;
            }
            ShowWarning(message);
            return false;
        }

        /// <summary>
        /// Saves changed rows in two passes after the registration check. The first pass validates,
        /// the second inserts or updates noteData. For updated rows only, it then syncs linked
        /// stock rows and tax receipts. At the end it reloads the list, reports success and
        /// refreshes the host in linked mode.
        /// </summary>
        private void labelSave_Click(object sender, EventArgs e)
        {
            if (checkRegister())
            {
                return;
            }
            HidePopups();
            int changedCount = 0;
            int noteNo = 0;
            string text = "";
            string sql = "";
            // Pushes the cell being edited into the row so the checks below see it.
            dw_list.AcceptText();
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            // The first pass validates every real row and counts changes before anything is
            // written. A bad row aborts the save with nothing stored.
            for (int row = 1; row < dw_list.RowCount + 1; row++)
            {
                if (dw_list.GetItemString(row, "row_status") != "N")
                {
                    changedCount++;
                }
                if (dw_list.GetItemString(row, "codeid") == "-1")
                {
                    continue;
                }
                // A null date is caught here. CheckSaveDate then tests the text of a date that is
                // present.
                if (dw_list.IsItemNull(row, "notedate"))
                {
                    ShowWarning("일자 입력이 되지않은 자료가 있습니다." + DateExample);
                    oleDbConnection1.Close();
                    return;
                }
                text = dw_list.GetItemString(row, "notedate");
                if (!CheckSaveDate(text))
                {
                    oleDbConnection1.Close();
                    return;
                }
                if (dw_list.IsItemNull(row, "codeid"))
                {
                    ShowWarning("계정이 선택되지않은 자료가 있습니다.");
                    oleDbConnection1.Close();
                    return;
                }
                sql = " select ";
                sql += "\t\tcount(*) ";
                sql += " from ";
                sql += "\t\tcodeManager ";
                sql += " where ";
                sql += "\t\tcodeid = @codeid";
                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@codeid", dw_list.GetItemString(row, "codeid"));
                try
                {
                    text = oleDbCommand1.ExecuteScalar().ToString();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    text = "";
                }
                oleDbCommand1.Dispose();
                // noterecipt must be in the range 0 to 5.
                if (dw_list.GetItemDouble(row, "noteRecipt") < 0d || dw_list.GetItemDouble(row, "noteRecipt") > 5d)
                {
                    ShowWarning("비고가 올바르게 선택되지않은 자료가 있습니다.");
                    oleDbConnection1.Close();
                    return;
                }
            }
            // With no changed rows, nothing is written and the list is not reloaded.
            if (changedCount == 0)
            {
                ShowWarning("저장할 내용이 없습니다.");
                return;
            }
            // The second pass writes only changed real rows.
            for (int row = 1; row < dw_list.RowCount + 1; row++)
            {
                if (dw_list.GetItemString(row, "row_status") == "N" || dw_list.GetItemString(row, "codeid") == "-1")
                {
                    continue;
                }
                // With autoSaveCompany on, a company name with no exact match in clientTable is
                // added there.
                if (dw_list.GetItemString(row, "notecompany").Trim() != "" && ib_autoSaveCompany)
                {
                    sql = " select ";
                    sql += "\t\tcount(*) ";
                    sql += " from ";
                    sql += "\t\tclientTable ";
                    sql += "\twhere ";
                    sql += "\t\tclientName = @clientName";
                    oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                    oleDbCommand1.Parameters.AddWithValue("@clientName", dw_list.GetItemString(row, "notecompany"));
                    text = oleDbCommand1.ExecuteScalar().ToString();
                    oleDbCommand1.Dispose();
                    // count(*) gives "0" when no client has the exact name; an empty result text
                    // is treated the same way.
                    if (text.Trim() == "" || text.Trim() == "0")
                    {
                        sql = " insert into clientTable ";
                        sql += "\t\t(clientName) ";
                        sql += "\tvalues ";
                        sql += "\t\t(@clientName) ";
                        oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                        oleDbCommand1.Parameters.AddWithValue("@clientName", dw_list.GetItemString(row, "notecompany"));
                        oleDbCommand1.ExecuteNonQuery();
                        oleDbCommand1.Dispose();
                    }
                }
                // Blank text is stored as a single space.
                string company = dw_list.GetItemString(row, "notecompany").Trim() == "" ? " " : dw_list.GetItemString(row, "notecompany");
                string detail = dw_list.GetItemString(row, "notedetail").Trim() == "" ? " " : dw_list.GetItemString(row, "notedetail");
                string memo = dw_list.GetItemString(row, "notememo").Trim() == "" ? " " : dw_list.GetItemString(row, "notememo");
                if (dw_list.GetItemString(row, "row_status") == "I")
                {
                    // OleDb binds parameters by position, so the AddWithValue calls must follow
                    // the placeholder order. cashNoteOnly "Y" marks the row as entered here;
                    // independent mode lists and carries only these rows.
                    sql = " insert into noteData ";
                    sql += "\t\t(notedate, codeid, notecompany, notedetail, a_cashNoteMoney, b_cashNoteMoney, noterecipt, notememo, p_no, cashNoteOnly) ";
                    sql += "\tvalues ";
                    sql += "\t\t(@notedate, @codeid, @notecompany, @notedetail, @a_cashNoteMoney, @b_cashNoteMoney, @noterecipt, @notememo, @p_no, @cashNoteOnly) ";
                    oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                    oleDbCommand1.Parameters.AddWithValue("@notedate", dw_list.GetItemString(row, "notedate"));
                    oleDbCommand1.Parameters.AddWithValue("@codeid", dw_list.GetItemString(row, "codeid"));
                    oleDbCommand1.Parameters.AddWithValue("@notecompany", company);
                    oleDbCommand1.Parameters.AddWithValue("@notedetail", detail);
                    oleDbCommand1.Parameters.AddWithValue("@a_cashNoteMoney", dw_list.GetItemDouble(row, "a_money"));
                    oleDbCommand1.Parameters.AddWithValue("@b_cashNoteMoney", dw_list.GetItemDouble(row, "b_money"));
                    oleDbCommand1.Parameters.AddWithValue("@noterecipt", dw_list.GetItemDouble(row, "noterecipt"));
                    oleDbCommand1.Parameters.AddWithValue("@notememo", memo);
                    oleDbCommand1.Parameters.AddWithValue("@p_no", dw_list.GetItemDouble(row, "p_no"));
                    oleDbCommand1.Parameters.AddWithValue("@cashNoteOnly", "Y");
                    oleDbCommand1.ExecuteNonQuery();
                    oleDbCommand1.Dispose();
                    // Inserts stop here, so linked stock and tax records are updated only for
                    // existing rows.
                    continue;
                }
                // The update matches on noteno and leaves cashNoteOnly as it was, so a row keeps
                // the mode it was entered in.
                sql = " update ";
                sql += "\t\tnoteData ";
                sql += " set ";
                sql += "\t\tnotedate = @notedate, ";
                sql += "\t\tcodeid = @codeid, ";
                sql += "\t\tnotecompany = @notecompany, ";
                sql += "\t\tnotedetail = @notedetail, ";
                sql += "\t\ta_cashNoteMoney = @a_cashNoteMoney, ";
                sql += "\t\tb_cashNoteMoney = @b_cashNoteMoney, ";
                sql += "\t\tnoterecipt = @noterecipt, ";
                sql += "\t\tnotememo = @notememo, ";
                sql += "\t\tp_no = @p_no ";
                sql += "\twhere ";
                sql += "\t\tnoteno = @noteno ";
                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@notedate", dw_list.GetItemString(row, "notedate"));
                oleDbCommand1.Parameters.AddWithValue("@codeid", dw_list.GetItemString(row, "codeid"));
                oleDbCommand1.Parameters.AddWithValue("@notecompany", company);
                oleDbCommand1.Parameters.AddWithValue("@notedetail", detail);
                oleDbCommand1.Parameters.AddWithValue("@a_cashNoteMoney", dw_list.GetItemDouble(row, "a_money"));
                oleDbCommand1.Parameters.AddWithValue("@b_cashNoteMoney", dw_list.GetItemDouble(row, "b_money"));
                oleDbCommand1.Parameters.AddWithValue("@noterecipt", dw_list.GetItemDouble(row, "noterecipt"));
                oleDbCommand1.Parameters.AddWithValue("@notememo", memo);
                oleDbCommand1.Parameters.AddWithValue("@p_no", dw_list.GetItemDouble(row, "p_no"));
                oleDbCommand1.Parameters.AddWithValue("@noteno", dw_list.GetItemDouble(row, "noteno"));
                // A failed update only shows the error; the stock and tax syncing below still runs
                // for the row.
                try
                {
                    oleDbCommand1.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                oleDbCommand1.Dispose();
                // Linked stock gets the company name and money plus tax. For example, a_money
                // 10000 and a_tax 1000 set st_sell_money to 11000.
                bool isSale = dw_list.GetItemString(row, "codeType") == "1";
                sql = " select ";
                sql += "\t\tcount(*) ";
                sql += "\tfrom ";
                sql += isSale ? "\t\tstockOutTable " : "\t\tstockInTable ";
                sql += "\twhere ";
                sql = sql + "\t\tnoteNo = " + dw_list.GetItemDouble(row, "noteno").ToString();
                double amount = 0d;
                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                try
                {
                    amount = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
                }
                catch (Exception)
                {
                    amount = 0d;
                }
                oleDbCommand1.Dispose();
                // amount first holds the number of linked stock rows and is then reused for the
                // money total written to them.
                if (amount > 0d)
                {
                    sql = "\tupdate ";
                    sql += isSale ? "\t\tstockOutTable " : "\t\tstockInTable ";
                    sql += " set ";
                    if (isSale)
                    {
                        sql += "\t\tst_sell_to = @st_sell_to, ";
                        amount = dw_list.GetItemDouble(row, "a_money") + dw_list.GetItemDouble(row, "a_tax");
                        // The money total is written into the SQL text as a number. The company is
                        // the only placeholder, so positional binding has just one value to match.
                        sql = sql + "\t\tst_sell_money = " + amount.ToString();
                    }
                    else
                    {
                        amount = dw_list.GetItemDouble(row, "b_money") + dw_list.GetItemDouble(row, "b_tax");
                        sql += "\t\tst_buy_from = @st_buy_from, ";
                        sql = sql + "\t\tst_money = " + amount.ToString();
                    }
                    sql += "\twhere ";
                    sql = sql + "\t\tnoteNo = " + dw_list.GetItemDouble(row, "noteno").ToString();
                    oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                    oleDbCommand1.Parameters.AddWithValue(isSale ? "@st_sell_to" : "@st_buy_from", company);
                    oleDbCommand1.ExecuteNonQuery();
                    oleDbCommand1.Dispose();
                }
                // Tax receipt sync runs only for rows with an expense amount. Receipt types 3 and
                // 4 with autoITax keep money and tax separate and refresh businessCode from
                // clientSn. Other types with autoI store money + tax in totalmoney and set
                // ta_status.
                if (dw_list.GetItemDouble(row, "b_money") + dw_list.GetItemDouble(row, "b_tax") != 0d)
                {
                    // After the first pass, noterecipt is between 0 and 5. Values 3 and 4 take the
                    // tax-split branch; the others take the combined branch when autoI is on.
                    if (dw_list.GetItemDouble(row, "noterecipt") == 3d || dw_list.GetItemDouble(row, "noterecipt") == 4d)
                    {
                        if (ii_autoITax == 1)
                        {
                            // The receipt row is matched on noteNo, converted to Int32 for the
                            // parameter.
                            noteNo = Convert.ToInt32(dw_list.GetItemDouble(row, "noteno"));
                            // A blank company leaves businessCode as a single space.
                            string businessCode = " ";
                            if (dw_list.GetItemString(row, "notecompany").Trim() != "")
                            {
                                sql = " select ";
                                sql += "\t\tclientSn ";
                                sql += " from ";
                                sql += "\t\tclientTable ";
                                sql += "\twhere ";
                                sql += "\t\tclientName = @clientName";
                                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                                oleDbCommand1.Parameters.AddWithValue("@clientName", dw_list.GetItemString(row, "notecompany").Trim());
                                // Convert.ToString turns a null result, when no client matches,
                                // into an empty string instead of throwing.
                                businessCode = Convert.ToString(oleDbCommand1.ExecuteScalar());
                                oleDbCommand1.Dispose();
                            }
                            // Opens a separate connection to the tax database for each row and
                            // closes it after the update.
                            OleDbConnection taxConnection = new OleDbConnection();
                            taxConnection.ConnectionString = BuildConnectionString("taxAccount.dtz");
                            taxConnection.Open();
                            sql = " update ";
                            sql += "\t\ttaxAccountGetTable ";
                            sql += "\tset ";
                            sql += "\t\tget_date = @get_date, ";
                            sql += "\t\tcp_name = @cp_name, ";
                            sql += "\t\ttotaltax = @totaltax, ";
                            sql += "\t\tmemo0 = @memo0, ";
                            sql += "\t\tbuy_date = @buy_date, ";
                            sql += "\t\ttotalmoney = @totalmoney, ";
                            sql += "\t\tas_stock = @as_stock, ";
                            sql += "\t\tgettype = @gettype, ";
                            sql += "\t\tbusinessCode = @businessCode ";
                            sql += " where ";
                            sql += "\t\tnoteNo = @noteNo ";
                            // The parameters are added in the order of the placeholders, the SET
                            // list first and noteNo last, as positional binding requires.
                            oleDbCommand1 = new OleDbCommand(sql, taxConnection);
                            oleDbCommand1.Parameters.AddWithValue("@get_date", dw_list.GetItemString(row, "notedate"));
                            oleDbCommand1.Parameters.AddWithValue("@cp_name", company);
                            oleDbCommand1.Parameters.AddWithValue("@totaltax", dw_list.GetItemDouble(row, "b_tax"));
                            oleDbCommand1.Parameters.AddWithValue("@memo0", dw_list.GetItemString(row, "notememo"));
                            oleDbCommand1.Parameters.AddWithValue("@buy_date", dw_list.GetItemString(row, "notedate"));
                            oleDbCommand1.Parameters.AddWithValue("@totalmoney", dw_list.GetItemDouble(row, "b_money"));
                            oleDbCommand1.Parameters.AddWithValue("@as_stock", dw_list.GetItemString(row, "notedetail"));
                            oleDbCommand1.Parameters.AddWithValue("@gettype", " ");
                            oleDbCommand1.Parameters.AddWithValue("@businessCode", businessCode);
                            oleDbCommand1.Parameters.AddWithValue("@noteNo", noteNo);
                            oleDbCommand1.ExecuteNonQuery();
                            oleDbCommand1.Dispose();
                            taxConnection.Close();
                        }
                    }
                    else if (ii_autoI == 1)
                    {
                        // For other receipt types with autoI on, totalmoney gets money plus tax,
                        // such as 5000 + 500 = 5500. totaltax and businessCode are not written
                        // here.
                        noteNo = Convert.ToInt32(dw_list.GetItemDouble(row, "noteno"));
                        OleDbConnection taxConnection = new OleDbConnection();
                        taxConnection.ConnectionString = BuildConnectionString("taxAccount.dtz");
                        taxConnection.Open();
                        sql = " update ";
                        sql += "\t\ttaxAccountGetTable ";
                        sql += "\tset ";
                        sql += "\t\tget_date = @get_date, ";
                        sql += "\t\tcp_name = @cp_name, ";
                        sql += "\t\tmemo0 = @memo0, ";
                        sql += "\t\tbuy_date = @buy_date, ";
                        sql += "\t\ttotalmoney = @totalmoney, ";
                        sql += "\t\tas_stock = @as_stock, ";
                        sql += "\t\tgettype = @gettype, ";
                        sql += "\t\tta_status = @ta_status ";
                        sql += " where ";
                        sql += "\t\tnoteNo = @noteNo ";
                        oleDbCommand1 = new OleDbCommand(sql, taxConnection);
                        oleDbCommand1.Parameters.AddWithValue("@get_date", dw_list.GetItemString(row, "notedate"));
                        oleDbCommand1.Parameters.AddWithValue("@cp_name", company);
                        oleDbCommand1.Parameters.AddWithValue("@memo0", dw_list.GetItemString(row, "notememo"));
                        oleDbCommand1.Parameters.AddWithValue("@buy_date", dw_list.GetItemString(row, "notedate"));
                        oleDbCommand1.Parameters.AddWithValue("@totalmoney", dw_list.GetItemDouble(row, "b_money") + dw_list.GetItemDouble(row, "b_tax"));
                        oleDbCommand1.Parameters.AddWithValue("@as_stock", dw_list.GetItemString(row, "notedetail"));
                        oleDbCommand1.Parameters.AddWithValue("@gettype", " ");
                        oleDbCommand1.Parameters.AddWithValue("@ta_status", "계");
                        oleDbCommand1.Parameters.AddWithValue("@noteNo", noteNo);
                        oleDbCommand1.ExecuteNonQuery();
                        oleDbCommand1.Dispose();
                        taxConnection.Close();
                    }
                }
            }
            oleDbConnection1.Close();
            // Reloading clears all row status flags. The cash manager is refreshed only in linked
            // mode.
            readData();
            ShowWarning("저장하였습니다.");
            // In independent mode the host is not told, because these entries stay out of the
            // linked totals.
            if (!checkBoxNotSyncro.Checked)
            {
                ((millionaireMain)ParentForm).readCashManagerAgain();
            }
        }

        /// <summary>
        /// Reloads at once when no row is "I" or "U". Otherwise it asks first, because readData
        /// drops those rows.
        /// </summary>
        public void readAgain()
        {
            // Counts rows still waiting to be inserted or updated; any other status does not
            // count.
            int changedCount = 0;
            dw_list.AcceptText();
            for (int row = 1; row < dw_list.RowCount + 1; row++)
            {
                if (dw_list.GetItemString(row, "row_status") == "I" || dw_list.GetItemString(row, "row_status") == "U")
                {
                    changedCount++;
                }
            }
            if (changedCount == 0)
            {
                readData();
            }
            else if (MessageBox.Show("장부 환경 설정에서 정정된 설정이 있습니다.\r\n\r\n설정 적용을 위해 간편 장부를 새로 읽습니다.\r\n\r\n새로 읽을 경우 간편 장부에 현재 추가/정정중인 내용들이 취소됩니다.\r\n\r\n새로 읽기전에 추가/정정중인 내용의 저장하시려면 [아니오] 를 선택 후 [저장] 을 먼저 하시는 것을 권장드립니다.\r\n\r\n저장 후 새로운 설정이 바로 추가됩니다.\r\n\r\n간편 장부를 새로 읽으시겠습니까 ?", MessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                readData();
            }
            // The popups close whichever answer is given.
            HidePopups();
        }

        /// <summary>
        /// Copies the grouping keys so the carry row falls into the same year, month and period
        /// group as the source row.
        /// </summary>
        private void CopyCarryRowFrom(int targetRow, int sourceRow)
        {
            dw_list.SetItemString(targetRow, "yearSum", dw_list.GetItemString(sourceRow, "yearSum"));
            dw_list.SetItemString(targetRow, "li_month", dw_list.GetItemString(sourceRow, "li_month"));
            dw_list.SetItemDouble(targetRow, "li_quater", dw_list.GetItemDouble(sourceRow, "li_quater"));
            dw_list.SetItemString(targetRow, "yearmonthsum", dw_list.GetItemString(sourceRow, "yearmonthsum"));
            dw_list.SetItemString(targetRow, "quatersum", dw_list.GetItemString(sourceRow, "quatersum"));
        }

        /// <summary>
        /// Fills row 1's period columns from the combos when there is no real row to copy from.
        /// March 2020 gives "202003" and "20201" under half-year grouping; month 0 gives "202000"
        /// and "20201".
        /// </summary>
        private void SetCarryRowPeriod(int year, int month)
        {
            dw_list.SetItemString(1, "yearSum", year.ToString());
            dw_list.SetItemString(1, "li_month", month.ToString() + " 월");
            int quarter = GetQuarter(month);
            dw_list.SetItemDouble(1, "li_quater", (double)quarter);
            if (month > 9)
            {
                dw_list.SetItemString(1, "yearmonthsum", year.ToString() + month.ToString());
            }
            else
            {
                dw_list.SetItemString(1, "yearmonthsum", year.ToString() + "0" + month.ToString());
            }
            dw_list.SetItemString(1, "quatersum", year.ToString() + quarter.ToString());
        }

        /// <summary>
        /// Rebuilds dw_list for the selected year, month and client. It reads the opening balance,
        /// adds everything dated before the period, optionally sums year-to-date totals, loads the
        /// period's rows with a running balance, sorts them, and adds carry rows when prevMonthAuto
        /// is on. The DataWindow is Reset, so unsaved rows are lost.
        /// </summary>
        public void readData()
        {
            // Returns while either combo has no selection, as happens during FormCashNote_Load.
            if (comboBoxYear.SelectedIndex < 0)
            {
                return;
            }
            if (comboBoxMonth.SelectedIndex < 0)
            {
                return;
            }
            string sql = "";
            int row = 0;
            // remained is the running balance as a long; the database amounts are added to it as
            // Int32 values.
            long remained = 0L;
            // The year list starts at 2005 (see FormCashNote_Load), so index 15 is 2020. The month
            // index maps straight to the month, and 0 means all months.
            int year = comboBoxYear.SelectedIndex + 2005;
            int month = comboBoxMonth.SelectedIndex;
            // prevMonth holds the balance before the period; in the all-months carry loop it
            // becomes the balance at the end of each month.
            long prevMonth = 0L;
            double yearAMoney = 0d;
            double yearATax = 0d;
            double yearBMoney = 0d;
            double yearBTax = 0d;
            double yearCMoney = 0d;
            double yearCTax = 0d;
            // Builds yyyymm00 and yyyymm99 bounds, which are compared as strings against yyyymmdd
            // dates. For 2020 and month 5, "20205" has length 5 and becomes "202005", giving
            // "20200500" to "20200599". Month 10 already yields "202010".
            string fromDate = year.ToString() + month.ToString();
            if (fromDate.Length == 5)
            {
                fromDate = year.ToString() + "0" + month.ToString();
            }
            string toDate = fromDate + "99";
            fromDate += "00";
            // Month index 0 is the whole-year entry, so 2020 gives "20200100" to "20201299".
            if (month == 0)
            {
                fromDate = year.ToString() + "0100";
                toDate = year.ToString() + "1299";
            }
            ib_retrieve = true;
            dw_list.SetRedrawOff();
            dw_list.Reset();
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            // A missing setUpTable row or a non-numeric value ends in the catch, and the opening
            // balance is 0.
            sql = " select ";
            sql += "\t\tsetStartMoney ";
            sql += "\tfrom ";
            sql += "\t\tsetupTable ";
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
            try
            {
                // setStartMoney must parse as a whole number. "1500.5" fails, and the balance
                // starts at 0.
                remained = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
            }
            catch (Exception)
            {
                remained = 0L;
            }
            oleDbCommand1.Dispose();
            // Sums everything dated before the period start. Independent mode counts only rows
            // entered on this screen (cashNoteOnly 'Y') and leaves out tax. Linked mode adds tax
            // and, through the join, counts only rows whose codeid exists in codeManager.
            if (checkBoxNotSyncro.Checked)
            {
                sql = " select ";
                sql += "\t\tsum(a_cashNoteMoney - b_cashNoteMoney)";
                sql += "\tfrom ";
                sql += "\t\tnoteData ";
                sql += " where ";
                sql += "\t\tcashNoteOnly = 'Y' and ";
                // notedate and fromDate are compared as text, so "< '20200500'" takes every date
                // through April 2020 and none from May onward.
                sql = sql + "\t\tnotedate < '" + fromDate + "' ";
            }
            else
            {
                sql = " select ";
                sql += "\t\tsum(nd.a_money + nd.a_tax - nd.b_money - nd.b_tax)";
                sql += "\tfrom ";
                // The join drops noteData rows whose codeid is not in codeManager.
                sql += "\t\tnoteData nd, codeManager cd";
                sql += " where ";
                sql += "\t\tnd.codeid = cd.codeid and ";
                sql = sql + "\t\tnd.notedate < '" + fromDate + "' ";
            }
            long carried = 0L;
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
            OleDbDataReader reader = oleDbCommand1.ExecuteReader();
            // SUM over no rows gives NULL, so carried stays 0.
            while (reader.Read())
            {
                if (!reader.IsDBNull(0))
                {
                    // The sum comes back as a double and Convert.ToInt64 rounds it to the nearest
                    // whole number.
                    carried = Convert.ToInt64(reader.GetDouble(0));
                }
            }
            reader.Close();
            oleDbCommand1.Dispose();
            // With start money 100000 and a net 25000 before the period, remained becomes 125000.
            // yearCarry keeps that figure even when ib_monthStart0 resets the running balance to 0
            // below. The whole-year carry row shows yearCarry.
            remained += carried;
            prevMonth = remained;
            long yearCarry = prevMonth;
            if (ib_monthStart0)
            {
                prevMonth = 0L;
                remained = 0L;
            }
            // Year-to-date totals exist only when a single month is selected. The range runs from
            // yyyy0100 to the period's yyyymm00. For May 2020 that is "20200100" to "20200500":
            // January to April, because May's dates start at 20200501. The tax columns come back
            // as literal 0, so yearATax and yearBTax stay 0 here.
            if (comboBoxMonth.SelectedIndex > 0)
            {
                string yearStart = year.ToString() + "0100";
                sql = " select ";
                // Columns 1 and 3 are literal 0, so only reader indexes 0, 2, 4 and 5 carry sums.
                sql += "\t\tsum(nd.a_cashNoteMoney), 0, sum(nd.b_cashNoteMoney), 0, sum(nd.c_money), sum(nd.c_tax) ";
                sql += "\tfrom ";
                sql += "\t\tnoteData as nd";
                sql += " where ";
                if (checkBoxNotSyncro.Checked)
                {
                    sql += "\t\tnd.cashNoteOnly = 'Y' and ";
                }
                // between includes both bounds, so a stored date equal to yyyymm00 also counts.
                sql = sql + "\t\tnd.notedate between '" + yearStart + "' and '" + fromDate + "'";
                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                reader = oleDbCommand1.ExecuteReader();
                while (reader.Read())
                {
                    // The aggregate returns one row. NULL in its first column means no matching
                    // entries, and all totals stay 0.
                    if (reader.IsDBNull(0))
                    {
                        yearAMoney = 0d;
                        yearATax = 0d;
                        yearBMoney = 0d;
                        yearBTax = 0d;
                        yearCMoney = 0d;
                        yearCTax = 0d;
                    }
                    else
                    {
                        yearAMoney = reader.GetDouble(0);
                        yearATax = 0d;
                        yearBMoney = reader.GetDouble(2);
                        yearBTax = 0d;
                        yearCMoney = reader.GetDouble(4);
                        yearCTax = reader.GetDouble(5);
                    }
                }
                reader.Close();
                oleDbCommand1.Dispose();
            }
            // Reader column order matters below. Index 5 and 7 are income and expense money, 6 and
            // 8 their tax, and 16 and 17 the cash-note amounts (linked mode only). In independent
            // mode, 6 and 8 are literal 0.
            bool notSyncro = checkBoxNotSyncro.Checked;
            if (notSyncro)
            {
                sql = " select ";
                sql += "\t\tnd.noteno, nd.notedate, nd.codeid, nd.notecompany, nd.notedetail, nd.a_cashNoteMoney, 0, ";
                sql += "\t\tnd.b_cashNoteMoney, 0, nd.c_money, nd.c_tax, nd.noterecipt, nd.notememo, p_no, protectNote, nd.paidmoney ";
                sql += " from ";
                sql += "\t\tnoteData nd ";
                sql += " where ";
                sql += "\t\tnd.cashNoteOnly = 'Y' and ";
                // Both modes leave out noterecipt 4. Independent mode also limits codeid to '0' or
                // '101'.
                sql += "\t\t(nd.codeid = '0'  or nd.codeid = '101') ";
                sql += "\t\tand nd.noterecipt <> 4 ";
            }
            else
            {
                sql = " select ";
                sql += "\t\tnd.noteno, nd.notedate, nd.codeid, nd.notecompany, nd.notedetail, nd.a_money, nd.a_tax, ";
                sql += "\t\tnd.b_money, nd.b_tax, nd.c_money, nd.c_tax, nd.noterecipt, nd.notememo, p_no, protectNote, nd.paidmoney, nd.a_cashNoteMoney, nd.b_cashNoteMoney ";
                sql += " from ";
                sql += "\t\tnoteData nd ";
                sql += " where ";
                sql += "\t\tnd.noterecipt <> 4 ";
            }
            // Index 0 of the client combo is the all-clients entry. Any other index filters on the
            // exact company name.
            if (comboBoxClient.SelectedIndex > 0)
            {
                sql += "     and nd.notecompany = @notecompany";
            }
            // The yyyymm00 and yyyymm99 text bounds cover every two-digit day of the month.
            sql = sql + "\t\tand notedate between '" + fromDate + "' and '" + toDate + "'";
            // noteno orders the entries within one date, matching the tie-breaker in sortList.
            sql += "\torder by nd.notedate asc, nd.noteno asc ";
            // OleDb binds parameters by position, not by name. @notecompany is the only
            // placeholder, while the date bounds are concatenated into the text.
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
            if (comboBoxClient.SelectedIndex > 0)
            {
                oleDbCommand1.Parameters.AddWithValue("@notecompany", comboBoxClient.SelectedItem.ToString());
            }
            reader = oleDbCommand1.ExecuteReader();
            // Rows arrive in date-then-noteno order and InsertRow(0) appends them, so
            // remainedmoney is a running balance in that order. sortList below may display the
            // rows in another order without recomputing it.
            while (reader.Read())
            {
                row = dw_list.InsertRow(0);
                // Each stored notedate needs at least six characters, with digits at positions 4
                // and 5, for the Substring and Convert calls below.
                string noteDate = reader.GetString(1);
                dw_list.SetItemDouble(row, "noteno", (double)reader.GetInt32(0));
                dw_list.SetItemString(row, "notedate", noteDate);
                dw_list.SetItemString(row, "yearsum", noteDate.Substring(0, 4));
                dw_list.SetItemString(row, "yearmonthsum", noteDate.Substring(0, 6));
                // For "20200715" this gives month 7, yearsum "2020", yearmonthsum "202007" and,
                // under half-year grouping, quatersum "20202".
                int rowMonth = Convert.ToInt32(noteDate.Substring(4, 2));
                dw_list.SetItemString(row, "li_month", rowMonth.ToString() + " 월");
                int quarter = GetQuarter(rowMonth);
                dw_list.SetItemString(row, "quatersum", noteDate.Substring(0, 4) + quarter.ToString());
                dw_list.SetItemDouble(row, "li_quater", (double)quarter);
                dw_list.SetItemString(row, "codeid", reader.GetString(2));
                dw_list.SetItemString(row, "notecompany", reader.GetString(3));
                dw_list.SetItemString(row, "notedetail", reader.GetString(4));
                // Every row receives the same year-to-date totals computed above, or zeros in the
                // all-months view.
                dw_list.SetItemDouble(row, "year_a_money", yearAMoney);
                dw_list.SetItemDouble(row, "year_a_tax", yearATax);
                dw_list.SetItemDouble(row, "year_b_money", yearBMoney);
                dw_list.SetItemDouble(row, "year_b_tax", yearBTax);
                dw_list.SetItemDouble(row, "year_c_money", yearCMoney);
                dw_list.SetItemDouble(row, "year_c_tax", yearCTax);
                // In independent mode, columns 6 and 8 are literal 0, so a_money and b_money equal
                // the cash-note amounts.
                if (notSyncro)
                {
                    dw_list.SetItemDouble(row, "a_money", (double)(reader.GetInt32(5) + reader.GetInt32(6)));
                    dw_list.SetItemDouble(row, "b_money", (double)(reader.GetInt32(7) + reader.GetInt32(8)));
                }
                else
                {
                    // Linked mode shows the cash-note amounts from columns 16 and 17. The running
                    // balance below still uses the money and tax columns 5 to 8.
                    dw_list.SetItemDouble(row, "a_money", (double)reader.GetInt32(16));
                    dw_list.SetItemDouble(row, "b_money", (double)reader.GetInt32(17));
                }
                dw_list.SetItemDouble(row, "a_tax", (double)reader.GetInt32(6));
                dw_list.SetItemDouble(row, "b_tax", (double)reader.GetInt32(8));
                dw_list.SetItemDouble(row, "c_money", (double)reader.GetInt32(9));
                dw_list.SetItemDouble(row, "c_tax", (double)reader.GetInt32(10));
                dw_list.SetItemDouble(row, "noterecipt", (double)reader.GetInt32(11));
                dw_list.SetItemString(row, "notememo", reader.GetString(12));
                // The side follows the income amount. A positive column 5 makes the row codetype
                // "1". Everything else, including an all-zero row, becomes "2".
                if (reader.GetInt32(5) > 0)
                {
                    dw_list.SetItemString(row, "codetype", "1");
                }
                else
                {
                    dw_list.SetItemString(row, "codetype", "2");
                }
                dw_list.SetItemDouble(row, "p_no", (double)reader.GetInt32(13));
                dw_list.SetItemString(row, "protectNote", reader.GetString(14));
                // Remain type 0 counts tax in the balance; any other value uses money only. For
                // income 10000 with tax 1000 and expense 5000 with tax 500, type 0 adds 5500,
                // otherwise 5000.
                if (ii_noteRemainType == 0)
                {
                    remained += reader.GetInt32(5) + reader.GetInt32(6) - reader.GetInt32(7) - reader.GetInt32(8);
                }
                else
                {
                    remained += reader.GetInt32(5) - reader.GetInt32(7);
                }
                // prevMonth is written to rows only when the prevMonthChk setting is off.
                if (!ib_prevMonth)
                {
                    // prevMonth here is the balance at the period start, the same value for every
                    // row.
                    dw_list.SetItemDouble(row, "prevMonth", (double)prevMonth);
                }
                dw_list.SetItemDouble(row, "remainedmoney", (double)remained);
            }
            reader.Close();
            oleDbCommand1.Dispose();
            // The first sort. By default it is notedate ascending, with noteNo breaking ties.
            sortList();
            // Carry-forward rows are marked with codeid "-1". Save, Excel export, the add-row
            // month search and the month loop below all skip them. Their notedate is yyyymm00,
            // such as "20200300", which sorts ahead of every real day 01 to 31 of that month.
            if (ib_prevMonthAuto)
            {
                if (dw_list.RowCount > 0)
                {
                    if (comboBoxMonth.SelectedIndex == 0)
                    {
                        prevMonth = yearCarry;
                        // InsertRow(1) pushes the first real row to row 2. That row supplies the
                        // period columns through CopyCarryRowFrom.
                        dw_list.InsertRow(1);
                        // The year carry row shows its amount in a_money, while the month carry
                        // rows put theirs in remainedmoney.
                        dw_list.SetItemDouble(1, "a_money", (double)prevMonth);
                        // Its date is row 2's yyyymm plus "00". If the first real row is in March
                        // 2020, that gives "20200300".
                        dw_list.SetItemString(1, "notedate", dw_list.GetItemString(2, "yearmonthsum") + "00");
                        dw_list.SetItemString(1, "codeid", "-1");
                        dw_list.SetItemString(1, "noteDetail", "전년도 이월금");
                        CopyCarryRowFrom(1, 2);
                        // The walk below starts from the first real row's month, so no carry row
                        // is added for that month.
                        string lastYearMonth = dw_list.GetItemString(1, "yearmonthsum");
                        // Commits the carry row's values before the walk reads the rows.
                        dw_list.AcceptText();
                        // Walks the sorted rows. At each change of yearmonthsum, it appends a
                        // carry row holding the balance accumulated so far. With the notedate
                        // sort, sortList below moves each one to the head of its month. The
                        // appended rows have codeid "-1" and are skipped when the loop reaches
                        // them. The running figure adds a_money - b_money without tax.
                        for (int i = 1; i < dw_list.RowCount + 1; i++)
                        {
                            if (dw_list.GetItemString(i, "codeid") == "-1")
                            {
                                continue;
                            }
                            if (dw_list.GetItemString(i, "yearmonthsum") != lastYearMonth)
                            {
                                row = dw_list.InsertRow(0);
                                dw_list.SetItemString(row, "notedate", dw_list.GetItemString(i, "yearmonthsum") + "00");
                                dw_list.SetItemString(row, "codeid", "-1");
                                dw_list.SetItemString(row, "noteDetail", "저번달 이월금");
                                CopyCarryRowFrom(row, i);
                                // The carry row shows the balance up to the end of the previous
                                // month. With yearCarry 100000 and a January net of 20000,
                                // February's carry row shows 120000.
                                dw_list.SetItemDouble(row, "remainedmoney", (double)prevMonth);
                                lastYearMonth = dw_list.GetItemString(i, "yearmonthsum");
                            }
                            {
                                // Runs for every real row, including the first row of a new month
                                // after its carry row has been appended.
                                prevMonth += Convert.ToInt64(dw_list.GetItemDouble(i, "a_money") - dw_list.GetItemDouble(i, "b_money"));
                            }
                        }
                        sortList();
                    }
                    else
                    {
                        // A single month gets one carry row at the top with prevMonth, the balance
                        // before the month, or 0 when monthStart0 is on. Its period columns come
                        // from row 2.
                        dw_list.InsertRow(1);
                        dw_list.SetItemDouble(1, "remainedmoney", (double)prevMonth);
                        dw_list.SetItemString(1, "notedate", dw_list.GetItemString(2, "yearmonthsum") + "00");
                        dw_list.SetItemString(1, "codeid", "-1");
                        dw_list.SetItemString(1, "noteDetail", "저번달 이월금");
                        CopyCarryRowFrom(1, 2);
                    }
                }
                else if (comboBoxMonth.SelectedIndex == 0)
                {
                    // With no rows in the period, a carry row still appears. It is dated "00", and
                    // SetCarryRowPeriod takes its period fields from the combos.
                    dw_list.InsertRow(1);
                    dw_list.SetItemDouble(1, "a_money", (double)prevMonth);
                    // This carry row also fills the prevmonth column, unlike the other carry rows.
                    dw_list.SetItemDouble(1, "prevmonth", (double)prevMonth);
                    dw_list.SetItemString(1, "notedate", "00");
                    dw_list.SetItemString(1, "codeid", "-1");
                    dw_list.SetItemString(1, "noteDetail", "전년도 이월금");
                    SetCarryRowPeriod(year, month);
                }
                else
                {
                    // A single month with no rows still gets a carry row, dated "00", showing the
                    // balance before the month.
                    dw_list.InsertRow(1);
                    dw_list.SetItemDouble(1, "remainedmoney", (double)prevMonth);
                    dw_list.SetItemString(1, "notedate", "00");
                    dw_list.SetItemString(1, "codeid", "-1");
                    dw_list.SetItemString(1, "noteDetail", "저번달 이월금");
                    SetCarryRowPeriod(year, month);
                }
            }
            oleDbConnection1.Close();
            dw_list.SetRedrawOn();
            ((Control)dw_list).Refresh();
            if (dw_list.CurrentRow > 0)
            {
                dw_list.SelectRow(dw_list.CurrentRow, true);
            }
            // An empty list leaves focus where it was.
            if (dw_list.RowCount > 0)
            {
                ((Control)dw_list).Focus();
                dw_list.SetColumn("notecompany");
            }
            // ib_retrieve is cleared only after all programmatic changes, so the item, focus and
            // combo handlers ignore them.
            ib_retrieve = false;
        }

        /// <summary>
        /// Applies is_sort and is_sortType to dw_list. An empty list is left as it is.
        /// </summary>
        private void sortList()
        {
            if (dw_list.RowCount > 0)
            {
                // noteNo breaks ties, so rows with the same sort value keep entry order.
                dw_list.SetSort(is_sort + " " + is_sortType + ", noteNo a");
                dw_list.Sort();
            }
        }

        /// <summary>
        /// Moves the selection highlight with the current row, and refuses the move while any
        /// lookup popup is open.
        /// </summary>
        private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }
            // Row changes are refused while a lookup popup is open. The popup's pick is written to
            // dw_list's current row.
            if (dw_notememo_mini.Visible || dw_code_mini.Visible || dw_client_mini.Visible)
            {
                e.Cancel = true;
                return;
            }
            // The old row is unselected only when its number lies between 1 and RowCount.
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
        /// Reads the lowest code id and the independent-mode flag, fills the year combo, selects
        /// today's year and month, and loads the list.
        /// </summary>
        private void FormCashNote_Load(object sender, EventArgs e)
        {
            string sql = "";
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            sql = " select ";
            sql += "\t\tmin (codeid) ";
            sql += "\tfrom ";
            sql += "\t\tcodeManager ";
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
            try
            {
                is_firstCodeID = oleDbCommand1.ExecuteScalar().ToString();
            }
            catch (Exception)
            {
                is_firstCodeID = "";
            }
            oleDbCommand1.Dispose();
            // Set before checkBoxNotSyncro.Checked so its CheckedChanged handler neither writes
            // the value back to setUpTable nor reloads.
            ib_retrieve = true;
            sql = " select ";
            sql += "\t\tnotSyncro ";
            sql += "\tfrom ";
            sql += "\t\tsetUpTable ";
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
            // notSyncro 'Y' ticks the box; any other value leaves it clear.
            checkBoxNotSyncro.Checked = oleDbCommand1.ExecuteScalar().ToString() == "Y";
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            // 96 entries, from 2005 to 2100. Index = year - 2005, the same mapping readData uses.
            for (int year = 2005; year < 2101; year++)
            {
                comboBoxYear.Items.Add(year.ToString() + " 년");
            }
            // The year list holds 2005 to 2100, so a current year past 2100 has no index. The year
            // is set first: the readData it triggers returns at once because no month is selected
            // yet. Setting the month then triggers the load.
            comboBoxYear.SelectedIndex = DateTime.Now.Year - 2005;
            // The month index equals the month number, because index 0 is the all-months entry.
            // The month handler does not check ib_retrieve, so this selection already loads the
            // list.
            comboBoxMonth.SelectedIndex = DateTime.Now.Month;
            ((Control)dw_list).Focus();
            ib_retrieve = false;
            // Loads the list once more, with the guard flag cleared.
            readData();
        }

        /// <summary>
        /// On each column change in dw_list, it closes all popups and refills the one for the new
        /// column from the database. That popup stays hidden until a double-click or an edit in the
        /// cell shows it. The date column opens the calendar instead.
        /// </summary>
        private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }
            dw_client_mini.Visible = false;
            dw_notememo_mini.Visible = false;
            dw_code_mini.Visible = false;
            if (e.ColumnName == "notedetail")
            {
                loadNoteDetailList();
            }
            if (e.ColumnName == "notecompany")
            {
                loadClientList();
            }
            if (e.ColumnName == "codeid")
            {
                loadCodeList();
            }
            // The calendar opens under the date cell, or above it when it would run past the
            // form's bottom margin. Focus then moves to notedetail, and the date is written when a
            // day is picked.
            if (e.ColumnName == "notedate")
            {
                // The calendar uses the same row arithmetic as the popups. When flipped, its
                // bottom sits 10 pixels below the top of the current row.
                int firstRow = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
                int top = 25 + (dw_list.CurrentRow - firstRow + 1) * 24;
                int bottom = top + monthCalendar1.Height;
                if (bottom + 36 + 60 + 40 > ((millionaireMain)ParentForm).Height)
                {
                    top = 25 + (dw_list.CurrentRow - firstRow) * 24 + 10 - monthCalendar1.Height;
                }
                // The calendar's left edge is fixed at 5, not taken from the date column's
                // position.
                monthCalendar1.Location = new Point(5, top);
                monthCalendar1.Visible = true;
                monthCalendar1.BringToFront();
                dw_list.SetColumn("notedetail");
            }
        }

        private void dateTimePickerFrom_ValueChanged(object sender, EventArgs e)
        {
            readData();
        }

        private void dateTimePickerTo_ValueChanged(object sender, EventArgs e)
        {
            readData();
        }

        /// <summary>
        /// In a lookup column, shows that column's popup and selects the entry matching the cell's
        /// text. Anywhere else, a double-click on a header object re-sorts the list.
        /// </summary>
        private void dw_list_DoubleClick(object sender, EventArgs e)
        {
            if (dw_list.GetColumnName() == "notecompany")
            {
                dw_client_mini.Visible = true;
                searchCompany();
                return;
            }
            if (dw_list.GetColumnName() == "notedetail")
            {
                dw_notememo_mini.Visible = true;
                searchNotememo();
                return;
            }
            if (dw_list.GetColumnName() == "codeid")
            {
                dw_code_mini.Visible = true;
                searchCode();
                return;
            }
            // Header objects named <column>_tt1 or <column>_tt2 sort by that column and toggle the
            // direction. Double-clicking "notedate_tt1" while ascending gives "notedate d, noteNo
            // a".
            string objectName = dw_list.ObjectUnderMouse.Gob.Name;
            // Only header objects whose names end in these suffixes sort; any other object is
            // ignored.
            if (objectName.EndsWith("_tt1") || objectName.EndsWith("_tt2"))
            {
                // The direction flips even when the column changes. After an ascending date sort,
                // double-clicking another header sorts that column descending.
                is_sortType = is_sortType == "d" ? "a" : "d";
                is_sort = objectName.Replace("_tt1", "").Replace("_tt2", "");
                sortList();
            }
        }

        /// <summary>
        /// Each activation rereads settings and refills the client list, which keeps the chosen
        /// client when it is still listed. It then reloads the list with Reset, so any unsaved "I" or "U" rows are
        /// dropped.
        /// </summary>
        private void FormCashNote_Activated(object sender, EventArgs e)
        {
            // setNote may call readData, which clears ib_retrieve on its own.
            ib_retrieve = true;
            setNote();
            ((Control)dw_list).Focus();
            // Recomputes the footer for the current size of dw_list.
            FormCashNote_SizeChanged(sender, e);
            ib_retrieve = false;
            // Runs after the flag is cleared, so the client combo keeps or restores its choice
            // without a reload of its own.
            loadClientList();
            readData();
        }

        /// <summary>
        /// Copies the shown rows into the off-screen dw_excel as text, adds a header row and saves
        /// the result to the chosen file. Carry rows become blank lines. Cancelling the dialog ends
        /// the method before any work.
        /// </summary>
        private void labelExcel_Click(object sender, EventArgs e)
        {
            string sql = "";
            string fileName = "";
            HidePopups();
            dw_list.AcceptText();
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            fileName = saveFileDialog1.FileName;
            dw_excel.Reset();
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            // Makes one export row per list row; carry rows stay blank. A header row is then
            // inserted at row 1, shifting the data down.
            for (int row = 1; row < dw_list.RowCount + 1; row++)
            {
                dw_excel.InsertRow(row);
                if (dw_list.GetItemString(row, "codeid") == "-1")
                {
                    continue;
                }
                dw_excel.SetItemString(row, "notedate", dw_list.GetItemString(row, "notedate"));
                sql = " select ";
                sql += "\t\tcodeName ";
                sql += "\tfrom ";
                sql += "\t\tcodeManager ";
                sql += " where ";
                sql += "\t\tcodeid = @codeid";
                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@codeid", dw_list.GetItemString(row, "codeid"));
                try
                {
                    oleDbCommand1.ExecuteScalar().ToString();
                }
                catch (Exception)
                {
                }
                oleDbCommand1.Dispose();
                dw_excel.SetItemString(row, "notecompany", dw_list.GetItemString(row, "notecompany"));
                dw_excel.SetItemString(row, "notedetail", dw_list.GetItemString(row, "notedetail"));
                // Amounts go in as text through double.ToString, so 15000 becomes "15000".
                dw_excel.SetItemString(row, "a_money", dw_list.GetItemDouble(row, "a_money").ToString());
                dw_excel.SetItemString(row, "b_money", dw_list.GetItemDouble(row, "b_money").ToString());
                dw_excel.SetItemString(row, "remainedmoney", dw_list.GetItemDouble(row, "remainedmoney").ToString());
            }
            oleDbConnection1.Close();
            // The header row is inserted at row 1 after the data, pushing every data row down one.
            dw_excel.InsertRow(1);
            dw_excel.SetItemString(1, "notedate", "일자");
            dw_excel.SetItemString(1, "notecompany", "거래처");
            dw_excel.SetItemString(1, "notedetail", "거래내용");
            dw_excel.SetItemString(1, "a_money", "수입");
            dw_excel.SetItemString(1, "b_money", "지출");
            dw_excel.SetItemString(1, "remainedmoney", "잔액");
            // Any SaveAs failure is reported as the file being open elsewhere.
            try
            {
                dw_excel.SaveAs(fileName, (Sybase.DataWindow.FileSaveAsType)2, false, (Sybase.DataWindow.FileSaveAsEncoding)2);
            }
            catch (Exception)
            {
                ShowWarning("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.");
            }
        }

        /// <summary>
        /// Shares dw_list's rows with dw_print, sets the group-trailer height, the period title and
        /// the company name, and then opens the print dialog. A print failure shows a warning.
        /// </summary>
        private void labelPrint_Click(object sender, EventArgs e)
        {
            int year = comboBoxYear.SelectedIndex + 2005;
            int month = comboBoxMonth.SelectedIndex;
            int lastDay = 0;
            HidePopups();
            // Builds the same yyyymm00 and yyyymm99 bounds as readData; only their year and month
            // parts go into the title.
            string fromDate = year.ToString() + month.ToString();
            if (fromDate.Length == 5)
            {
                fromDate = year.ToString() + "0" + month.ToString();
            }
            string toDate = fromDate + "99";
            fromDate += "00";
            if (month > 0)
            {
                // DaysInMonth gives the last day for the title. It is not called for month 0,
                // where it would throw.
                lastDay = DateTime.DaysInMonth(year, month);
            }
            // ShareData makes the print DataWindow show the same rows as the list.
            dw_list.ShareData(dw_print);
            // The group trailer is hidden unless all months are shown with quarter sums checked, and shown
            // again, at the list's height, when they are.
            if (comboBoxMonth.SelectedIndex > 0)
            {
                dw_print.Modify("DataWindow.Trailer.1.Height='0'");
            }
            else if (!checkBoxQuaterSum.Checked)
            {
                dw_print.Modify("DataWindow.Trailer.1.Height='0'");
            }
            else
            {
                dw_print.Modify("DataWindow.Trailer.1.Height='24'");
            }
            if (month == 0)
            {
                dw_print.Modify("t_date.text = '일 자 : " + year.ToString() + " 년 전체'");
            }
            else
            {
                // The title range for February 2020 is "2020/02/01 ~ 2020/02/29".
                dw_print.Modify("t_date.text = '일 자 : " + fromDate.Substring(0, 4) + "/" + fromDate.Substring(4, 2) + "/01 ~ " + toDate.Substring(0, 4) + "/" + toDate.Substring(4, 2) + "/" + lastDay.ToString() + "'");
            }
            // The company name is put inside single quotes in the Modify text.
            dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
            try
            {
                dw_print.PrintDialog(true);
            }
            catch (Exception)
            {
                ShowWarning("프린트에 문제가 있습니다.");
            }
        }

        /// <summary>
        /// Highlights the first client whose name starts with the current company text, and scrolls
        /// to it.
        /// </summary>
        private void searchCompany()
        {
            dw_list.AcceptText();
            string search = " ";
            if (!dw_list.IsItemNull(dw_list.CurrentRow, "notecompany"))
            {
                search = dw_list.GetItemString(dw_list.CurrentRow, "notecompany").Trim();
            }
            // Matches the trimmed entry as a prefix. A blank entry, a null entry or no match
            // leaves row 1 selected.
            int found = 1;
            for (int row = 1; row < dw_client_mini.RowCount + 1; row++)
            {
                dw_client_mini.SelectRow(row, false);
            }
            for (int row = 1; row < dw_client_mini.RowCount + 1; row++)
            {
                if (dw_client_mini.GetItemString(row, "clientname").Trim().StartsWith(search))
                {
                    found = row;
                    break;
                }
            }
            if (found > dw_client_mini.RowCount)
            {
                found = 1;
            }
            // An empty popup is left with no current row.
            if (dw_client_mini.RowCount > 0)
            {
                dw_client_mini.SetRow(found);
                dw_client_mini.SelectRow(found, true);
                dw_client_mini.ScrollToRow(found);
            }
        }

        /// <summary>
        /// The same prefix search, over the detail texts in dw_notememo_mini.
        /// </summary>
        private void searchNotememo()
        {
            dw_list.AcceptText();
            string search = " ";
            if (!dw_list.IsItemNull(dw_list.CurrentRow, "notedetail"))
            {
                search = dw_list.GetItemString(dw_list.CurrentRow, "notedetail").Trim();
            }
            int found = 1;
            for (int row = 1; row < dw_notememo_mini.RowCount + 1; row++)
            {
                dw_notememo_mini.SelectRow(row, false);
            }
            for (int row = 1; row < dw_notememo_mini.RowCount + 1; row++)
            {
                if (dw_notememo_mini.GetItemString(row, "notememo").Trim().StartsWith(search))
                {
                    found = row;
                    break;
                }
            }
            if (found > dw_notememo_mini.RowCount)
            {
                found = 1;
            }
            if (dw_notememo_mini.RowCount > 0)
            {
                dw_notememo_mini.SetRow(found);
                dw_notememo_mini.SelectRow(found, true);
                dw_notememo_mini.ScrollToRow(found);
            }
        }

        /// <summary>
        /// The same prefix search over the code popup, matching codeid or code name depending on
        /// what was typed.
        /// </summary>
        private void searchCode()
        {
            dw_list.AcceptText();
            string search = " ";
            if (!dw_list.IsItemNull(dw_list.CurrentRow, "codeid"))
            {
                search = dw_list.GetItemString(dw_list.CurrentRow, "codeid").Trim();
            }
            int found = 1;
            for (int row = 1; row < dw_code_mini.RowCount + 1; row++)
            {
                dw_code_mini.SelectRow(row, false);
            }
            // Any non-digit switches the match to the code name, so "10" searches codeid and a
            // typed word searches codename.
            string column = "codeid";
            for (int i = 0; i < search.Length; i++)
            {
                if (search[i] < '0' || search[i] > '9')
                {
                    column = "codename";
                }
            }
            for (int row = 1; row < dw_code_mini.RowCount + 1; row++)
            {
                if (dw_code_mini.GetItemString(row, column).Trim().StartsWith(search))
                {
                    found = row;
                    break;
                }
            }
            if (found > dw_code_mini.RowCount)
            {
                found = 1;
            }
            if (dw_code_mini.RowCount > 0)
            {
                dw_code_mini.SetRow(found);
                dw_code_mini.SelectRow(found, true);
                dw_code_mini.ScrollToRow(found);
                ((Control)dw_code_mini).BringToFront();
            }
        }

        /// <summary>
        /// Down and Up move one row, PageDown and PageUp move ten, clamped to 1..RowCount. From row
        /// 95 of 100, PageDown lands on 100. Without a current row nothing moves.
        /// </summary>
        private static void MoveMiniRow(Sybase.DataWindow.DataWindowControl mini, Keys keyCode)
        {
            int step;
            if (keyCode == Keys.Down)
                step = 1;
            else if (keyCode == Keys.Next)
                step = 10;
            else if (keyCode == Keys.Up)
                step = -1;
            else if (keyCode == Keys.Prior)
                step = -10;
            else
                return;
            // The popup's own current row is the starting point, not dw_list's.
            int row = mini.CurrentRow;
            if (row <= 0)
            {
                return;
            }
            // Unselects the old row before moving so only one popup row stays highlighted.
            mini.SelectRow(row, false);
            row += step;
            if (step > 0 && row > mini.RowCount)
            {
                row = mini.RowCount;
            }
            if (step < 0 && row < 1)
            {
                row = 1;
            }
            mini.SetRow(row);
            mini.ScrollToRow(row);
            mini.SelectRow(row, true);
        }

        /// <summary>
        /// Also wired to the year and month combos and the quarter checkbox. It always acts on
        /// dw_list's current column.
        /// </summary>
        private void dw_list_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            dw_list.AcceptText();
            // Matches column names such as a_money or b_tax.
            if (dw_list.GetColumnName().IndexOf("_money") > -1 || dw_list.GetColumnName().IndexOf("_tax") > -1)
            {
                // Enter in a money or tax column of the last row adds a new row.
                if (dw_list.CurrentRow == dw_list.RowCount && e.KeyCode == Keys.Return)
                {
                    // labelAdd_Click leaves focus in the company column. The new row's company is
                    // then cleared, replacing any copied or default company.
                    labelAdd_Click(sender, null);
                    dw_list.SetColumn("notecompany");
                    dw_list.SetItemString(dw_list.RowCount, "notecompany", "");
                    return;
                }
            }
            if (dw_list.GetColumnName() == "notecompany")
            {
                // Enter in a lookup column takes the popup's current row, as if Enter were pressed
                // in the popup. The arrow and page keys move through the popup without leaving the
                // cell.
                if (e.KeyCode == Keys.Return)
                {
                    dw_client_mini_DataWindowKeyDown(sender, e);
                }
                MoveMiniRow(dw_client_mini, e.KeyCode);
            }
            if (dw_list.GetColumnName() == "notedetail")
            {
                if (e.KeyCode == Keys.Return)
                {
                    dw_notememo_mini_DataWindowKeyDown(sender, e);
                }
                MoveMiniRow(dw_notememo_mini, e.KeyCode);
            }
            if (dw_list.GetColumnName() == "codeid")
            {
                // In the code column, Tab also takes the popup's pick.
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                {
                    dw_code_mini_DataWindowKeyDown(sender, e);
                }
                MoveMiniRow(dw_code_mini, e.KeyCode);
            }
            // Shortcuts: Ctrl+Insert adds, Ctrl+Delete deletes, F2 saves, F7 exports to Excel, F8
            // prints.
            if (e.KeyCode == Keys.Insert)
            {
                if (e.Control)
                {
                    labelAdd_Click(sender, null);
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (e.Control)
                {
                    labelDelete_Click(sender, null);
                }
            }
            else if (e.KeyCode == Keys.F2)
            {
                // F2 saves with or without a modifier key; only Insert and Delete need Ctrl.
                labelSave_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F7)
            {
                labelExcel_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F8)
            {
                labelPrint_Click(sender, null);
            }
        }

        private void dateTimePickerFrom_Enter(object sender, EventArgs e)
        {
        }

        private void dateTimePickerTo_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows dw_list's height and footer height in a message box.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            int footerHeight = Convert.ToInt32(dw_list.Describe("datawindow.footer.height"));
            MessageBox.Show(((Control)dw_list).Height.ToString(), footerHeight.ToString());
        }

        private void labelNotice_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sizes dw_list's footer to take up the height left over after whole 24-pixel rows. It
        /// runs on resize, on activation and after the trailer changes.
        /// </summary>
        private void FormCashNote_SizeChanged(object sender, EventArgs e)
        {
            ib_retrieve = true;
            int height = ((Control)dw_list).Height;
            // Zero counts as even, so only odd heights use the odd offsets.
            bool isEven = height % 2 != 1;
            int offset = 0;
            int footer = 24;
            // The footer takes up the pixels that do not fill a whole 24-pixel row. Even heights
            // try offsets 0, 2, ..., 22 and odd heights try 1, 3, ..., 21. The first offset that
            // leaves a multiple of 24 is the leftover. For height 506, 506 - 2 = 504 = 21 × 24, so
            // the offset is 2.
            for (int i = 0; i < 12; i++)
            {
                if (isEven)
                {
                    offset = i * 2;
                }
                else if (i > 0)
                {
                    offset = (i - 1) * 2 + 1;
                }
                else
                {
                    offset = 0;
                }
                if ((height - offset) % 24 == 0)
                {
                    int listHeight = height - offset;
                    footer = height - listHeight;
                    if (footer >= 24)
                    {
                        break;
                    }
                    // The offset is always below 24, so one row height is added and the footer
                    // becomes offset + 24 before the trim below. The outer break follows in every
                    // case.
                    for (int step = 1; step < 5; step++)
                    {
                        footer += step * 24;
                        if (footer > 23)
                        {
                            break;
                        }
                    }
                    break;
                }
            }
            // Final trim. Height 506 gives 2 + 24 - 6 = 20, and height 505 gives 1 + 24 - 5 = 20.
            // An odd height with remainder 23 matches no offset and keeps the starting 24, which
            // gives 19.
            if (isEven)
            {
                footer -= 6;
            }
            else
            {
                footer -= 5;
            }
            // The trimmed footer height is applied through Modify.
            dw_list.Modify("datawindow.footer.height = '" + footer.ToString() + "'");
            ib_retrieve = false;
        }

        /// <summary>
        /// Any year change reloads the list, discarding unsaved rows.
        /// </summary>
        private void comboBoxYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            HidePopups();
            readData();
        }

        /// <summary>
        /// Any month change reloads the list, discarding unsaved rows.
        /// </summary>
        private void comboBoxMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            HidePopups();
            // Picking a single month clears the quarter-sum option, which needs the all-months
            // view.
            if (comboBoxMonth.SelectedIndex != 0)
            {
                checkBoxQuaterSum.Checked = false;
            }
            readData();
        }

        private void checkBoxQuaterSum_CheckedChanged(object sender, EventArgs e)
        {
            HidePopups();
            if (checkBoxQuaterSum.Checked)
            {
                // Setting index 0 reloads the list through comboBoxMonth_SelectedIndexChanged.
                if (comboBoxMonth.SelectedIndex > 0)
                {
                    comboBoxMonth.SelectedIndex = 0;
                }
                // Trailer 1 is the first group trailer; the same 24-pixel height is used by
                // labelPrint_Click.
                dw_list.Modify("DataWindow.Trailer.1.Height='24'");
            }
            else
            {
                dw_list.Modify("DataWindow.Trailer.1.Height='0'");
            }
            // The trailer height changed, so the footer is recomputed.
            FormCashNote_SizeChanged(sender, e);
        }

        private void dw_list_Click(object sender, EventArgs e)
        {
            HidePopups();
        }

        private void monthCalendar1_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Writes the picked day as yyyymmdd into the current row, so 5 March 2020 becomes
        /// "20200305".
        /// </summary>
        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            monthCalendar1.Visible = false;
            DateTime selected = monthCalendar1.SelectionStart;
            string noteDate = selected.Year.ToString() + selected.Month.ToString();
            if (noteDate.Length == 5)
            {
                noteDate = selected.Year.ToString() + "0" + selected.Month.ToString();
            }
            if (selected.Day < 10)
            {
                noteDate = noteDate + "0" + selected.Day.ToString();
            }
            else
            {
                noteDate += selected.Day.ToString();
            }
            // Row 1 never receives a calendar date.
            if (dw_list.CurrentRow > 1)
            {
                // The row is marked as edited here, the same way as for a typed edit.
                dw_list.SetItemString(dw_list.CurrentRow, "notedate", noteDate);
                if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
                {
                    dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
                }
            }
        }

        private void dw_list_MouseUp(object sender, MouseEventArgs e)
        {
            dw_list.AcceptText();
            // Clicks on row 1 never open the code popup.
            if (dw_list.CurrentRow < 2)
            {
                return;
            }
            // A click in codeid opens the code popup through the double-click path.
            if (dw_list.GetColumnName() == "codeid")
            {
                dw_list_DoubleClick(sender, e);
            }
        }

        private void dw_list_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void dw_client_mini_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enter hides the popup and writes the highlighted client into the current row's company,
        /// marking a loaded row as edited.
        /// </summary>
        private void dw_client_mini_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                dw_client_mini.Visible = false;
                if (dw_client_mini.RowCount == 0)
                {
                    return;
                }
                // The popup's current row is the one picked by the keys or the search.
                string clientName = dw_client_mini.GetItemString(dw_client_mini.CurrentRow, "clientName");
                dw_list.SetItemString(dw_list.CurrentRow, "notecompany", clientName);
                if (dw_list.CurrentRow < 1)
                {
                    return;
                }
                if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
                {
                    dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
                }
            }
        }

        private void dw_client_mini_TextChanged(object sender, EventArgs e)
        {
        }

        private void dw_list_TextChanged(object sender, EventArgs e)
        {
        }

        private void dw_list_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void dw_list_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void dw_list_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
        {
            dw_list.AcceptText();
            if (dw_list.GetColumnName() == "notecompany")
            {
                dw_client_mini.Visible = true;
                searchCompany();
            }
            if (dw_list.GetColumnName() == "notedetail")
            {
                dw_notememo_mini.Visible = true;
                searchNotememo();
            }
            if (dw_list.GetColumnName() == "codeid")
            {
                dw_code_mini.Visible = true;
                searchCode();
            }
        }

        private void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
        }

        /// <summary>
        /// A click on a popup row picks it. A click where RowNumber is below 1, outside the rows,
        /// only closes the popup.
        /// </summary>
        private void dw_client_mini_MouseUp(object sender, MouseEventArgs e)
        {
            dw_client_mini.Visible = false;
            if (dw_client_mini.CurrentRow < 1)
            {
                return;
            }
            if (dw_client_mini.ObjectUnderMouse.RowNumber < 1)
            {
                return;
            }
            string clientName = dw_client_mini.GetItemString(dw_client_mini.CurrentRow, "clientName");
            if (dw_list.CurrentRow < 1)
            {
                return;
            }
            dw_list.SetItemString(dw_list.CurrentRow, "notecompany", clientName);
            if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
            {
                dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
            }
        }

        /// <summary>
        /// Enter hides the detail popup and applies its current row.
        /// </summary>
        private void dw_notememo_mini_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                dw_notememo_mini.Visible = false;
                ApplyNotememo();
            }
        }

        private void dw_notememo_mini_MouseUp(object sender, MouseEventArgs e)
        {
            dw_notememo_mini.Visible = false;
            if (dw_notememo_mini.CurrentRow < 1)
            {
                return;
            }
            if (dw_notememo_mini.ObjectUnderMouse.RowNumber < 1)
            {
                return;
            }
            ApplyNotememo();
        }

        /// <summary>
        /// Copies the picked detail text into the current row, along with its p_no, and marks a
        /// loaded row as edited.
        /// </summary>
        private void ApplyNotememo()
        {
            if (dw_notememo_mini.CurrentRow < 1)
            {
                return;
            }
            string memo = dw_notememo_mini.GetItemString(dw_notememo_mini.CurrentRow, "notememo");
            if (dw_list.CurrentRow < 1)
            {
                return;
            }
            dw_list.SetItemString(dw_list.CurrentRow, "notedetail", memo);
            // Also takes the picked entry's p_no unless it is null.
            if (!dw_notememo_mini.IsItemNull(dw_notememo_mini.CurrentRow, "p_no"))
            {
                dw_list.SetItemDouble(dw_list.CurrentRow, "p_no", dw_notememo_mini.GetItemDouble(dw_notememo_mini.CurrentRow, "p_no"));
            }
            if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
            {
                dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
            }
        }

        /// <summary>
        /// Enter or Tab hides the code popup and applies its current row.
        /// </summary>
        private void dw_code_mini_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                dw_code_mini.Visible = false;
                ApplyCode();
            }
        }

        private void dw_code_mini_MouseUp(object sender, MouseEventArgs e)
        {
            dw_code_mini.Visible = false;
            if (dw_code_mini.CurrentRow < 1)
            {
                return;
            }
            if (dw_code_mini.ObjectUnderMouse.RowNumber < 1)
            {
                return;
            }
            ApplyCode();
        }

        /// <summary>
        /// Writes the picked code into the current row and marks it edited. resetCode then moves
        /// the amounts to the side that matches the code.
        /// </summary>
        private void ApplyCode()
        {
            if (dw_code_mini.CurrentRow < 1)
            {
                return;
            }
            string codeId = dw_code_mini.GetItemString(dw_code_mini.CurrentRow, "codeid");
            if (dw_list.CurrentRow < 1)
            {
                return;
            }
            dw_list.SetItemString(dw_list.CurrentRow, "codeid", codeId);
            if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
            {
                dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
            }
            // Moves the amounts to the side that matches the newly picked code.
            resetCode(codeId);
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        private void dw_list_BeginRetrieve(object sender, Sybase.DataWindow.BeginRetrieveEventArgs e)
        {
        }

        private void checkBoxIncludePaid_CheckedChanged(object sender, EventArgs e)
        {
            readData();
        }

        /// <summary>
        /// Stores the independent-mode choice in setUpTable and reloads, so the list switches to
        /// the other set of queries.
        /// </summary>
        private void checkBoxNotSyncro_CheckedChanged(object sender, EventArgs e)
        {
            // Skips programmatic changes made during load.
            if (ib_retrieve)
            {
                return;
            }
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            // Updates every setUpTable row, then reloads the list.
            string sql = " update ";
            sql += "\t\tsetUpTable ";
            sql += " set ";
            if (checkBoxNotSyncro.Checked)
            {
                sql += "\t\tnotSyncro = 'Y'";
            }
            else
            {
                sql += "\t\tnotSyncro = 'N'";
            }
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            readData();
        }

        /// <summary>
        /// Duplicates the checked rows on screen only, as new rows dated today. Nothing reaches the
        /// database until Save.
        /// </summary>
        private void labelCopy_Click(object sender, EventArgs e)
        {
            if (checkRegister())
            {
                return;
            }
            HidePopups();
            dw_list.AcceptText();
            int count = 0;
            if (dw_list.RowCount == 0)
            {
                ShowWarning("복사할 자료가 없습니다.");
                return;
            }
            for (int row = 1; row < dw_list.RowCount + 1; row++)
            {
                if (dw_list.GetItemString(row, "chk") == "Y")
                {
                    count++;
                }
            }
            if (count == 0)
            {
                ShowWarning("복사할 자료를 우선 선택해주십시오.");
                return;
            }
            if (MessageBox.Show("선택된 자료들을 복사하시겠습니까 ?\r\n\r\n일자는 기본값으로 오늘 일자로 복사됩니다.", MessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            // today is yyyymmdd, with the month and day padded when below 10, so 7 May 2020 gives
            // "20200507".
            string today = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString();
            if (DateTime.Now.Month < 10)
            {
                today = DateTime.Now.Year.ToString() + "0" + DateTime.Now.Month.ToString();
            }
            if (DateTime.Now.Day < 10)
            {
                today = today + "0" + DateTime.Now.Day.ToString();
            }
            else
            {
                today += DateTime.Now.Day.ToString();
            }
            // rowCount is fixed first so copies appended below are not copied again. Each copy is
            // inserted at rowCount + 1, ahead of earlier copies. With rows 2 and 5 checked, row 6
            // is the copy of 5 and row 7 the copy of 2.
            int rowCount = dw_list.RowCount;
            for (int row = 1; row < rowCount + 1; row++)
            {
                if (dw_list.GetItemString(row, "chk") == "Y")
                {
                    dw_list.RowsCopy(row, row, Sybase.DataWindow.DataBuffer.Primary, dw_list, rowCount + 1, Sybase.DataWindow.DataBuffer.Primary);
                }
            }
            // Copies get today's date and status "I", so save inserts them as new entries.
            for (int row = rowCount + 1; row < dw_list.RowCount + 1; row++)
            {
                dw_list.SetItemString(row, "notedate", today);
                dw_list.SetItemString(row, "row_status", "I");
            }
            // Clears every check mark and highlight, then selects the first copy.
            for (int row = 1; row < dw_list.RowCount + 1; row++)
            {
                dw_list.SetItemString(row, "chk", "N");
                dw_list.SelectRow(row, false);
            }
            dw_list.SetRow(rowCount + 1);
            dw_list.SelectRow(rowCount + 1, true);
            ShowWarning("화면상으로 복사하였습니다.\r\n\r\n일자, 금액 등의 내용을 편집 후 [저장] 을 누르시면 실제 자료로 저장됩니다.");
        }

        private void label1_Click_1(object sender, EventArgs e)
        {
            double value = Convert.ToDouble(textBox1.Text);
            string sql = " update setUpTable set data1 = " + value.ToString();
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
        }

        /// <summary>
        /// Reads data1 back from setUpTable and shows it in textBox1.
        /// </summary>
        private void label2_Click_1(object sender, EventArgs e)
        {
            string sql = " select data1 from setUpTable ";
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
            double value = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            textBox1.Text = value.ToString();
        }

        /// <summary>
        /// Records where the button went down, in dw_list coordinates, when the host's mouse-check
        /// flag is on.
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
            // With ib_checkDwByMouse on, each change of pointer position sends F9 to the active
            // window.
            if (ip_nowMousePosition == e.Location)
            {
                return;
            }
            ip_nowMousePosition = e.Location;
            // SendKeys.Send queues F9 for whichever window has focus.
            SendKeys.Send("{F9}");
        }

        private void comboBoxClient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the refill done by loadClientList.
            if (ib_retrieve)
            {
                return;
            }
            readData();
        }
    }
}
