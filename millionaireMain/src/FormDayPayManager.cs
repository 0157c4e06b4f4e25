/*
 * Keeps the ledger of day workers' pay in the dayPayTable of a Jet database. readData loads rows
 * whose name contains the search text and whose payment date lies in the chosen period into the
 * dw_list DataWindow. Edits there recompute totals and taxes, and saveData writes changed rows
 * back, then reloads. A row_status column holds each row's edit state: saveData inserts "I" rows
 * and updates "U" rows, and export and printing refuse to run while any row is not "N". The
 * ib_retrieve and ib_load flags silence event handlers while the code itself changes rows or
 * dates, and a pop-up calendar fills in the payment date.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Media;
using Sybase.DataWindow;


namespace millionaireMain
{
    /// <summary>
    /// Each ledger row is keyed by its pno column. Rows added in the grid have no pno until they
    /// are saved and the list is reloaded.
    /// </summary>
    public class FormDayPayManager : System.Windows.Forms.Form
    {
        /// <summary>
        /// Main editing grid holding the loaded records plus unsaved inserts; the print grid shares
        /// its data and the export grid is filled from it.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_list;
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        /// <summary>
        /// True while code itself inserts, clears or fills rows, so RowFocusChanging and
        /// ItemFocusChanged return at once instead of changing selection or showing the calendar.
        /// </summary>
        private bool ib_retrieve;
        private bool ib_detailRetrieve;
        /// <summary>
        /// Export-only grid: every value is written into it as text and a header row is put on top
        /// before SaveAs.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_excel;
        /// <summary>
        /// Print-only grid with its own layout, showing dw_list's rows through ShareData and its
        /// own title texts.
        /// </summary>
        private Sybase.DataWindow.DataWindowControl dw_print;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        /// <summary>
        /// Last pointer position seen over dw_list; MouseMove compares against it so the F9
        /// keystroke is sent only when the pointer really moved.
        /// </summary>
        private System.Drawing.Point ip_nowMousePosition = Control.MousePosition;
        private System.Windows.Forms.Label labelExcel;
        private System.Windows.Forms.Label labelPrint;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label labelSave;
        private System.Data.OleDb.OleDbConnection oleDbConnection2;
        private System.Data.OleDb.OleDbCommand oleDbCommand2;
        private System.Windows.Forms.Label labelAdd;
        private System.Windows.Forms.Label labelDelete;
        /// <summary>
        /// True while the constructor sets the date pickers, so their ValueChanged handlers return
        /// before the form has loaded instead of querying.
        /// </summary>
        private bool ib_load = true;
        private System.Windows.Forms.CheckBox checkBoxAuto;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxSort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.Label labelSearch;
        private Sybase.DataWindow.DataWindowControl dw_employee_list;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Pop-up calendar for the payment date; most actions hide it first so it never stays open
        /// over another row or control.
        /// </summary>
        private System.Windows.Forms.MonthCalendar monthCalendar1;
        private System.ComponentModel.Container components = null;
        private string is_sort = "p_code"; // 중간 클릭시 변경되는 컬럼을 기억하는 인스턴스변수
        private string is_sortType = "a"; // 중간 클릭시 변경되는 연산방법을 기억하는 인스턴스변수

        /// <summary>
        /// Points both connections at files in the startup folder or in the configured folder,
        /// binds the three grids to objects in the library beside the executable, and sets the
        /// period from the first of the current month to today.
        /// </summary>
        public FormDayPayManager()
        {
            InitializeComponent();

            // 데이터베이스 연결을 위해 OleDbConnection - ConnectionString에 DB위치, 비밀번호 조정
            string startPath = Application.StartupPath;
            // When is_dbFolder equals the fixed marker string the files sit beside the executable;
            // any other value is used as the folder path.
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+ startPath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            else
            {
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }

            // 간이세금표 데이터베이스 - ConnectionString에 DB위치, 비밀번호 조정
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + startPath + "\\taxTable.ht\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            else
            {
                oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxTable.ht\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }

            // Set at run time so the library beside the executable is used, replacing the
            // designer's fixed path and object name.
            dw_list.LibraryList = startPath + "\\millionaire.pbl";
            dw_list.DataWindowObject = "dw_day_paymanager";

            // The print and export grids are created in code and never added to a container, so
            // they stay invisible and serve only as buffers.
            dw_print = new Sybase.DataWindow.DataWindowControl();
            dw_print.LibraryList = startPath + "\\millionaire.pbl";
            dw_print.DataWindowObject = "dw_day_paymanager_print";

            dw_excel = new Sybase.DataWindow.DataWindowControl();
            dw_excel.LibraryList = startPath + "\\millionaire.pbl";
            dw_excel.DataWindowObject = "dw_day_paymanager_excel";

            // 데이터 윈도우 리드로우 - 다시 그리기 활성화
            dw_list.SetRedrawOn();
            dw_print.SetRedrawOn();
            dw_excel.SetRedrawOn();

            // Both flags stay set while the pickers change, so their ValueChanged handlers return
            // without reloading; the first load happens in the Load handler.
            ib_retrieve = true;
            ib_load = true;

            // 날짜 초기화 (현재 월의 1일~오늘까지)
            dateTimePickerFrom.Value = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);
            dateTimePickerTo.Value = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);

            ib_load = false;
            ib_retrieve = false;
        }

         // Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout; besides placing controls it wires the handlers, including both date
		/// pickers' KeyDown to the same shortcut handler as the grid.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDayPayManager));
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxSort = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxAuto = new System.Windows.Forms.CheckBox();
            this.labelDelete = new System.Windows.Forms.Label();
            this.labelAdd = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelSave = new System.Windows.Forms.Label();
            this.labelSearch = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.labelExcel = new System.Windows.Forms.Label();
            this.labelPrint = new System.Windows.Forms.Label();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.dw_employee_list = new Sybase.DataWindow.DataWindowControl();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_pay_manager";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 81);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.BothHorizontalVertical;
            this.dw_list.Size = new System.Drawing.Size(1008, 481);
            this.dw_list.TabIndex = 24;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
            this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
            this.dw_list.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list_RowFocusChanged);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.comboBoxSort);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.dateTimePickerFrom);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.checkBoxAuto);
            this.panel2.Controls.Add(this.labelDelete);
            this.panel2.Controls.Add(this.labelAdd);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.labelSave);
            this.panel2.Controls.Add(this.labelSearch);
            this.panel2.Controls.Add(this.dateTimePickerTo);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.labelExcel);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Controls.Add(this.textBoxSearch);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1008, 81);
            this.panel2.TabIndex = 134;
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(12, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(784, 11);
            this.label3.TabIndex = 162;
            this.label3.Text = "소득세 계산 : 1) 산출세액 = (일급여액 - 100,000원) × 6%      2) 소득세 = (산출세액 - 근로소득세액공제(산출세액의 55%) ) x 근무일수";
            // 
            // comboBoxSort
            // 
            this.comboBoxSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSort.ItemHeight = 12;
            this.comboBoxSort.Items.AddRange(new object[] {
            "사원번호순 정렬",
            "직책코드순 정렬",
            "이름순 정렬"});
            this.comboBoxSort.Location = new System.Drawing.Point(581, 84);
            this.comboBoxSort.Name = "comboBoxSort";
            this.comboBoxSort.Size = new System.Drawing.Size(117, 20);
            this.comboBoxSort.TabIndex = 161;
            this.comboBoxSort.Visible = false;
            this.comboBoxSort.SelectedIndexChanged += new System.EventHandler(this.comboBoxSort_SelectedIndexChanged_1);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(12, 63);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(629, 11);
            this.label7.TabIndex = 160;
            this.label7.Text = "면세 : 일급여액 10 만원 미만 ";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(527, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 12);
            this.label6.TabIndex = 159;
            this.label6.Text = "설정 :";
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.CustomFormat = "yyyy/MM/dd";
            this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerFrom.Location = new System.Drawing.Point(83, 10);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(88, 21);
            this.dateTimePickerFrom.TabIndex = 132;
            this.dateTimePickerFrom.Value = new System.DateTime(2007, 11, 19, 0, 0, 0, 0);
            this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
            this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(12, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 11);
            this.label2.TabIndex = 150;
            this.label2.Text = "급여 기간 :";
            // 
            // checkBoxAuto
            // 
            this.checkBoxAuto.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAuto.Checked = true;
            this.checkBoxAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAuto.ForeColor = System.Drawing.Color.Black;
            this.checkBoxAuto.Location = new System.Drawing.Point(569, 11);
            this.checkBoxAuto.Name = "checkBoxAuto";
            this.checkBoxAuto.Size = new System.Drawing.Size(118, 20);
            this.checkBoxAuto.TabIndex = 149;
            this.checkBoxAuto.Text = "소득세 자동 계산";
            this.checkBoxAuto.UseVisualStyleBackColor = false;
            // 
            // labelDelete
            // 
            this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
            this.labelDelete.Location = new System.Drawing.Point(825, 35);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(76, 20);
            this.labelDelete.TabIndex = 148;
            this.labelDelete.Text = "삭제";
            this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
            // 
            // labelAdd
            // 
            this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
            this.labelAdd.Location = new System.Drawing.Point(825, 10);
            this.labelAdd.Name = "labelAdd";
            this.labelAdd.Size = new System.Drawing.Size(76, 20);
            this.labelAdd.TabIndex = 147;
            this.labelAdd.Text = "급여 등록";
            this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(301, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 12);
            this.label1.TabIndex = 145;
            this.label1.Text = "사원명 :";
            // 
            // labelSave
            // 
            this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
            this.labelSave.Location = new System.Drawing.Point(902, 35);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new System.Drawing.Size(76, 20);
            this.labelSave.TabIndex = 144;
            this.labelSave.Text = "저   장";
            this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
            // 
            // labelSearch
            // 
            this.labelSearch.BackColor = System.Drawing.Color.DarkGray;
            this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
            this.labelSearch.Location = new System.Drawing.Point(454, 11);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size(51, 20);
            this.labelSearch.TabIndex = 142;
            this.labelSearch.Text = "검 색";
            this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.CustomFormat = "yyyy/MM/dd";
            this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerTo.Location = new System.Drawing.Point(190, 10);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(88, 21);
            this.dateTimePickerTo.TabIndex = 134;
            this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
            this.dateTimePickerTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(172, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(16, 13);
            this.label4.TabIndex = 133;
            this.label4.Text = "~";
            // 
            // labelExcel
            // 
            this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
            this.labelExcel.Location = new System.Drawing.Point(204, 85);
            this.labelExcel.Name = "labelExcel";
            this.labelExcel.Size = new System.Drawing.Size(76, 20);
            this.labelExcel.TabIndex = 135;
            this.labelExcel.Text = "엑셀 저장";
            this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelExcel.Click += new System.EventHandler(this.labelExcelDetail_Click);
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(699, 11);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(76, 20);
            this.labelPrint.TabIndex = 139;
            this.labelPrint.Text = "프 린 트";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click_1);
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Location = new System.Drawing.Point(356, 11);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(93, 21);
            this.textBoxSearch.TabIndex = 141;
            this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
            this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
            this.textBoxSearch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxSearch_MouseDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.monthCalendar1);
            this.panel1.Controls.Add(this.dw_employee_list);
            this.panel1.Controls.Add(this.dw_list);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1008, 562);
            this.panel1.TabIndex = 135;
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new System.Drawing.Point(182, 149);
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 136;
            this.monthCalendar1.Visible = false;
            this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
            this.monthCalendar1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateChanged);
            // 
            // dw_employee_list
            // 
            this.dw_employee_list.DataWindowObject = "dw_employee_list_mini";
            this.dw_employee_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_employee_list.Icon")));
            this.dw_employee_list.LibraryList = "D:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_employee_list.Location = new System.Drawing.Point(131, 179);
            this.dw_employee_list.Name = "dw_employee_list";
            this.dw_employee_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_employee_list.Size = new System.Drawing.Size(694, 367);
            this.dw_employee_list.TabIndex = 135;
            this.dw_employee_list.Text = "dataWindowControl1";
            this.dw_employee_list.Visible = false;
            this.dw_employee_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_employee_list_MouseDown);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.FileName = "유리트간편장부_급여대장";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // FormDayPayManager
            // 
            this.ClientSize = new System.Drawing.Size(1008, 562);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormDayPayManager";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "일용직 급여 대장";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.StyleChanged += new System.EventHandler(this.FormDayPayManager_StyleChanged);
            this.Deactivate += new System.EventHandler(this.FormDayPayManager_Deactivate);
            this.Load += new System.EventHandler(this.FormBankManager_Load);
            this.Activated += new System.EventHandler(this.FormDayPayManager_Activated);
            this.Leave += new System.EventHandler(this.FormDayPayManager_Leave);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormDayPayManager_Closing);
            this.Resize += new System.EventHandler(this.FormDayPayManager_Resize);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        // readData - dw_list의 데이터를 DB에서 읽어와 그대로 뿌림
        private void readData()
        {
            monthCalendar1.Visible = false;

            string SQL_SELECT = ""; 
            int li_insert = 0;

            // Each picker date becomes eight-digit year, month, day text with month and day padded
            // to two digits; month 3 and day 5 give a tail of 0305. eDate is read back as text, so
            // the between filter compares strings of this same shape.
            string ls_from = (dateTimePickerFrom.Value.Year) + "";
            if (dateTimePickerFrom.Value.Month < 10)
            {
                ls_from = (dateTimePickerFrom.Value.Year) + "0" + (dateTimePickerFrom.Value.Month);
            }
            else
            {
                ls_from = (dateTimePickerFrom.Value.Year) + "" + (dateTimePickerFrom.Value.Month);
            }
            if (dateTimePickerFrom.Value.Day < 10)
            {
                ls_from = ls_from + "0" + (dateTimePickerFrom.Value.Day);
            }
            else
            {
                ls_from = ls_from + "" + (dateTimePickerFrom.Value.Day);
            }

            string ls_to = (dateTimePickerTo.Value.Year) + "";
            if (dateTimePickerTo.Value.Month < 10)
            {
                ls_to = (dateTimePickerTo.Value.Year) + "0" + (dateTimePickerTo.Value.Month);
            }
            else
            {
                ls_to = (dateTimePickerTo.Value.Year) + "" + (dateTimePickerTo.Value.Month);
            }
            if (dateTimePickerTo.Value.Day < 10)
            {
                ls_to = ls_to + "0" + (dateTimePickerTo.Value.Day);
            }
            else
            {
                ls_to = ls_to + "" + (dateTimePickerTo.Value.Day);
            }

            // Set before Reset so the row-focus events fired while the grid is cleared and
            // refilled do nothing.
            ib_retrieve = true;
            dw_list.SetRedrawOff();
            dw_list.Reset();

            // 홑 따옴표 대체
            textBoxSearch.Text = textBoxSearch.Text.Replace("'", "");

            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            // The name filter is a contains match: the search text is wrapped in % on both sides,
            // so an empty box matches every name. OleDb binds these parameters by position, so
            // they are added in placeholder order.
            SQL_SELECT = " select ";
            SQL_SELECT = SQL_SELECT + "		pno, ename, esn, edaystext, eYearMonth, eDate, edaypay, edays, epaytotal, esodk, ejumin, ememo";
            SQL_SELECT = SQL_SELECT + "	from ";
            SQL_SELECT = SQL_SELECT + "		dayPayTable ";
            SQL_SELECT = SQL_SELECT + "	where ";
            SQL_SELECT = SQL_SELECT + "		ename like @ename ";
            SQL_SELECT = SQL_SELECT + "		and eDate between @fromDate and @toDate ";

            this.oleDbCommand1 = new OleDbCommand(SQL_SELECT, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.AddWithValue("@ename", "%" + textBoxSearch.Text.Trim() + "%");
            this.oleDbCommand1.Parameters.AddWithValue("@fromDate", ls_from);
            this.oleDbCommand1.Parameters.AddWithValue("@toDate", ls_to);
            try
            {
                OleDbDataReader oleDbReader1 = this.oleDbCommand1.ExecuteReader();

                dw_list.SetRedrawOff();
                dw_list.Reset();
                while (oleDbReader1.Read())
                {
                    // InsertRow(0) appends, so rows arrive in reader order and li_insert ends as
                    // the number of the last row loaded.
                    li_insert = dw_list.InsertRow(0);
                    // If a column read fails, a message is shown for that record, but the row
                    // stays in the grid with the columns set before the failure, and reading goes
                    // on.
                    try
                    {
                        dw_list.SetItemDouble(li_insert, "pno", oleDbReader1.GetInt32(0));
                        dw_list.SetItemString(li_insert, "ename", oleDbReader1.GetString(1));
                        dw_list.SetItemString(li_insert, "esn", oleDbReader1.GetString(2));
                        dw_list.SetItemString(li_insert, "edaystext", oleDbReader1.GetString(3));
                        dw_list.SetItemString(li_insert, "eYearMonth", oleDbReader1.GetString(4));
                        dw_list.SetItemString(li_insert, "eDate", oleDbReader1.GetString(5));
                        dw_list.SetItemDouble(li_insert, "edaypay", oleDbReader1.GetInt32(6));
                        dw_list.SetItemDouble(li_insert, "edays", oleDbReader1.GetInt32(7));
                        dw_list.SetItemDouble(li_insert, "epaytotal", oleDbReader1.GetInt32(8));
                        dw_list.SetItemDouble(li_insert, "esodk", oleDbReader1.GetInt32(9));
                        dw_list.SetItemDouble(li_insert, "ejumin", oleDbReader1.GetInt32(10));
                        dw_list.SetItemString(li_insert, "ememo", oleDbReader1.GetString(11));
                    }
                    catch (Exception E)
                    {
                        MessageBox.Show(E.Message);
                    }
                }
                oleDbReader1.Close();
            }
            catch (Exception E)
            {
                // A failing query ends loading early and the grid keeps whatever rows were read
                // before it.
                MessageBox.Show(E.Message);
            }

            this.oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            // 데이터 윈도우 리드로우 - 다시 그리기 활성화
            dw_list.SetRedrawOn();
            dw_list.Refresh();

            // li_insert equals the row count here, so after sorting the last row in sort order is
            // selected and focused, with the cursor on the name column.
            if (dw_list.RowCount > 0)
            {
                sortList();
                if (li_insert > dw_list.RowCount)
                {
                    li_insert = 1;
                }
                dw_list.SetRow(li_insert);
                dw_list.SelectRow(li_insert, true);
                dw_list.Focus();
                dw_list.SetColumn("ename");
            }

            // Cleared only at the end, after sorting and selecting, so those steps do not trigger
            // the selection logic in RowFocusChanging.
            ib_retrieve = false;
        }


        // 행 선택/해제 변경 이벤트 - dw_list
        private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            // ib_retrieve가 true일때는 아직 진행중일때이므로 넘어간다.
            if (ib_retrieve)
            {
                return;
            }

            // 현재행에 대한 해제, 새로운 행에 대한 선택
            if (e.CurrentRowNumber < dw_list.RowCount + 1 && e.CurrentRowNumber > 0 && dw_list.RowCount > 0)
            {
                // The old row is unselected only when its number is a real row, which excludes 0
                // and any number past the last row.
                dw_list.SelectRow(e.CurrentRowNumber, false);
            }
            if (e.NewRowNumber > 0 && dw_list.RowCount > 0)
            {
                dw_list.SelectRow(e.NewRowNumber, true);
            }
        }

        // 행 선택 변경 트리거 - dw_list
        private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
        {
        }

        // 항목 변경 완료 트리거 - dw_list
        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            // 현재 항목에 거주
            dw_list.AcceptText();

            // bl_calc records that pay, days or total changed; the taxes below are recomputed or
            // cleared only when it is set.
            bool bl_calc = false;
            if (e.ColumnName == "edaypay" || e.ColumnName == "edays")
            {
                double ld_calc = 0;
                // Editing daily pay or days rewrites the total as their product, e.g. 150,000 × 10
                // days gives 1,500,000; editing the total directly keeps the typed value.
                ld_calc = dw_list.GetItemDouble(e.RowNumber, "edaypay") * dw_list.GetItemDouble(e.RowNumber, "edays");
                dw_list.SetItemDouble(e.RowNumber, "epaytotal", ld_calc);
                bl_calc = true;
            }
            if (e.ColumnName == "epaytotal")
            {
                bl_calc = true;
            }

            if (checkBoxAuto.Checked)
            {
                // Tax is recomputed only when pay, days or total changed and the daily pay is at
                // least 100,000. Below that, both tax fields are set to zero. Even when the
                // total was the edited column, the figures come from edaypay and edays, not from
                // epaytotal.
                if (bl_calc && dw_list.GetItemDouble(e.RowNumber, "edaypay") >= 100000)
                {
                    double ld_calc = 0;
                    int li_calc = 0;

                    double ld_calc2 = 0;
                    int li_calc2 = 0;

                    // 산출세액
                    ld_calc = (dw_list.GetItemDouble(e.RowNumber, "edaypay") - 100000) * 0.06;
                    // Tax per day is 6% of the daily pay above 100,000, rounded to a whole number
                    // by Convert.ToInt32; a daily pay of 120,000 gives 1,200.
                    li_calc = Convert.ToInt32(ld_calc);

                    // 근로소득세액공제 = 산출세액 * 55%
                    ld_calc2 = li_calc * 0.55;
                    // The credit is 55% of that, rounded, and what remains is multiplied by the
                    // days: 1,200 gives a credit of 660, leaving 540, and 3 days give 1,620.
                    li_calc2 = Convert.ToInt32(ld_calc2);

                    li_calc2 = li_calc - li_calc2;

                    li_calc2 = li_calc2 * Convert.ToInt32(dw_list.GetItemDouble(e.RowNumber, "edays"));

                    // A total of 999 or less counts as no tax, and both tax fields are set to
                    // zero.
                    if (li_calc2 > 999)
                    {
                        dw_list.SetItemDouble(e.RowNumber, "esodk", li_calc2);
                        // Resident tax is 10% of the stored income tax with the last digit dropped
                        // by integer division: 1,620 gives 162, stored as 160.
                        dw_list.AcceptText();
                        ld_calc = dw_list.GetItemDouble(e.RowNumber, "esodk") * 0.1;
                        li_calc = Convert.ToInt32(ld_calc);
                        li_calc = li_calc / 10;
                        li_calc = li_calc * 10;

                        // 주민세
                        dw_list.SetItemDouble(e.RowNumber, "ejumin", li_calc);
                    }
                    else
                    {
                        dw_list.SetItemDouble(e.RowNumber, "esodk", 0);
                        dw_list.SetItemDouble(e.RowNumber, "ejumin", 0);
                    }
                }
                else if (bl_calc)
                {
                    // Pay under 100,000 clears both taxes, but only when the pay, days or total
                    // column was the one edited.
                    dw_list.SetItemDouble(e.RowNumber, "esodk", 0);
                    dw_list.SetItemDouble(e.RowNumber, "ejumin", 0);
                }

                if (e.ColumnName == "esodk")
                {
                    // Typing income tax by hand recalculates only the resident tax, with the same
                    // 10% cut to tens: 5,430 gives 543, stored as 540.
                    double ld_calc = dw_list.GetItemDouble(e.RowNumber, "esodk") * 0.1;
                    int li_calc = Convert.ToInt32(ld_calc);
                    li_calc = li_calc / 10;
                    li_calc = li_calc * 10;

                    // 주민세
                    dw_list.SetItemDouble(e.RowNumber, "ejumin", li_calc);
                }
            }

            if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
            {
                dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
            }

        }

        // 폼 로드 - create
        private void FormBankManager_Load(object sender, System.EventArgs e)
        {
            // The first query runs here, after the constructor has cleared the flags, so the
            // pickers' initial values are already set.
            readData();
        }

        // 라벨 클릭 - 엑셀 저장
        private void labelExcelDetail_Click(object sender, System.EventArgs e)
        {
            string ls_file = "";

            int li_cnt = 0;
            // Export works only from saved data: any row whose status is not N, whether inserted
            // or edited, stops it with a prompt to save first.
            for (int li_i = 1; li_i < dw_list.RowCount + 1; li_i++)
            {
                if (dw_list.GetItemString(li_i, "row_status") != "N")
                {
                    li_cnt++;
                }
            }
            if (li_cnt > 0)
            {
                MessageBox.Show("저장을 우선 해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only Cancel aborts; any other result goes on with the chosen file name.
            DialogResult result = saveFileDialog1.ShowDialog();
            if (result == DialogResult.Cancel) // If the file name is not an empty string open it for saving.
            {
                return;
            }

            ls_file = saveFileDialog1.FileName;

            dw_excel.Reset();

            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            // Each grid row is copied at the same position, with the numeric columns turned into
            // text, so the export grid holds only strings.
            for (int li_i = 1; li_i < dw_list.RowCount + 1; li_i++)
            {
                dw_excel.InsertRow(li_i);

                dw_excel.SetItemString(li_i, "ename", dw_list.GetItemString(li_i, "ename"));
                dw_excel.SetItemString(li_i, "esn", dw_list.GetItemString(li_i, "esn"));
                dw_excel.SetItemString(li_i, "edaystext", dw_list.GetItemString(li_i, "edaystext"));
                dw_excel.SetItemString(li_i, "eyearmonth", dw_list.GetItemString(li_i, "eyearmonth"));
                dw_excel.SetItemString(li_i, "edate", dw_list.GetItemString(li_i, "edate"));
                dw_excel.SetItemString(li_i, "edaypay", dw_list.GetItemDouble(li_i, "edaypay") + "");
                dw_excel.SetItemString(li_i, "edays", dw_list.GetItemDouble(li_i, "edays") + "");
                dw_excel.SetItemString(li_i, "epaytotal", dw_list.GetItemDouble(li_i, "epaytotal") + "");
                dw_excel.SetItemString(li_i, "esodk", dw_list.GetItemDouble(li_i, "esodk") + "");
                dw_excel.SetItemString(li_i, "ejumin", dw_list.GetItemDouble(li_i, "ejumin") + "");
                dw_excel.SetItemString(li_i, "ememo", dw_list.GetItemString(li_i, "ememo"));
            }
            oleDbConnection1.Close();

            // The header row is inserted at position 1 after the data, which moves every data row
            // down by one.
            dw_excel.InsertRow(1);
            dw_excel.SetItemString(1, "ename", "성명");
            dw_excel.SetItemString(1, "esn", "주민등록번호");
            dw_excel.SetItemString(1, "edaystext", "근무일");
            dw_excel.SetItemString(1, "eyearmonth", "급여년월");
            dw_excel.SetItemString(1, "edate", "지급일자");
            dw_excel.SetItemString(1, "edaypay", "일급여액");
            dw_excel.SetItemString(1, "edays", "근무일수");
            dw_excel.SetItemString(1, "epaytotal", "지급합계");
            dw_excel.SetItemString(1, "esodk", "소득세");
            dw_excel.SetItemString(1, "ejumin", "주민세");
            dw_excel.SetItemString(1, "ememo", "비고");

            // 저장
            try
            {
                // Any SaveAs failure is reported as the file being open in another program and
                // ends the export.
                dw_excel.SaveAs(ls_file, Sybase.DataWindow.FileSaveAsType.Excel8, false, Sybase.DataWindow.FileSaveAsEncoding.SBCS);
            }
            catch (Exception)
            {
                MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        // 날짜 변경 이벤트 - DateTimePicker
        private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
        {
            monthCalendar1.Visible = false;

            // Once loading is over, every change of either date reloads the list, which clears the
            // grid and drops any unsaved edits in it.
            if (ib_load)
            {
                return;
            }
            readData();
        }

        // 날짜 변경 이벤트 - DateTimePicker
        private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
        {
            monthCalendar1.Visible = false;

            if (ib_load)
            {
                return;
            }
            readData();
        }

        // 폼 활성화 - activated
        private void FormDayPayManager_Activated(object sender, System.EventArgs e)
        {
            dw_list.Focus();
        }

        // 폼 나감 - leave
        private void FormDayPayManager_Leave(object sender, System.EventArgs e)
        {
        }

        // 폼 비활성화 - deactivate
        private void FormDayPayManager_Deactivate(object sender, System.EventArgs e)
        {
        }

        // 폼 닫힘
        private void FormDayPayManager_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        // 폼 크기변경
        private void FormDayPayManager_Resize(object sender, System.EventArgs e)
        {
        }
        private void FormDayPayManager_StyleChanged(object sender, System.EventArgs e)
        {
        }

        // 항목 선택 변경 - dw_list
        private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
        {
            if (ib_retrieve)
            {
                return;
            }

            // Entering the payment date column sends the cursor back to the name column and shows
            // the calendar beside the date column, so the date is picked instead of typed.
            if (e.ColumnName == "edate")
            {
                dw_list.Focus();
                dw_list.SetColumn("ename");

                // x is the right edge of the date column plus 5; y takes 24 per row below the
                // grid's top, e.g. row 10 at a top of 81 gives 321, and is pulled up when the
                // calendar plus a 40 margin would pass the form's bottom.
                int li_x = (Convert.ToInt32(dw_list.Describe("edate.x")) + Convert.ToInt32(dw_list.Describe("edate.width")) + 5);
                int li_y = (dw_list.CurrentRow * 24) + dw_list.Location.Y;
                if (li_y + monthCalendar1.Height + 40 > this.Size.Height)
                {
                    li_y = this.Size.Height - monthCalendar1.Height - 40;
                }
                monthCalendar1.Location = new System.Drawing.Point(li_x, li_y);
                monthCalendar1.Visible = true;
            }
            else
            {
                monthCalendar1.Visible = false;
                // For any other column the whole text in the editor is selected, so typing
                // replaces it.
                short li_size = Convert.ToInt16(dw_list.CurrentEdit.Text.Length);
                if (li_size > 0)
                {
                    dw_list.CurrentEdit.SelectText(0, li_size);
                }
            }
        }

        // 라벨 클릭 - print
        private void labelPrint_Click_1(object sender, System.EventArgs e)
        {
            monthCalendar1.Visible = false;

            int li_cnt = 0;
            for (int li_i = 1; li_i < dw_list.RowCount + 1; li_i++)
            {
                if (dw_list.GetItemString(li_i, "row_status") != "N")
                {
                    li_cnt++;
                }
            }
            if (li_cnt > 0)
            {
                MessageBox.Show("저장을 우선 해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // ShareData makes the print grid show dw_list's rows, so only the title, date and
            // company texts have to be set on it.
            dw_list.ShareData(dw_print);
            dw_print.Modify("datawindow.zoom = '92'");
            string ls_ymd = System.DateTime.Now.Year + " 년 " + System.DateTime.Now.Month + " 월 " + System.DateTime.Now.Day + " 일";
            // The title names a single month when both dates fall in the same year and month,
            // otherwise a from-to month range; days are not shown.
            if (dateTimePickerFrom.Value.Year == dateTimePickerTo.Value.Year && dateTimePickerFrom.Value.Month == dateTimePickerTo.Value.Month)
            {
                dw_print.Modify("t_title.text = '" + dateTimePickerTo.Value.Year + " 년 " + dateTimePickerTo.Value.Month + " 월  일용직 급여 대장'");
            }
            else
            {
                dw_print.Modify("t_title.text = '" + dateTimePickerFrom.Value.Year + " 년 " + dateTimePickerFrom.Value.Month + " 월 ~ " + dateTimePickerTo.Value.Year + " 년 " + dateTimePickerTo.Value.Month + " 월  일용직 급여 대장'");
            }
            dw_print.Modify("t_date.text = '출력일 : " + ls_ymd + "'");
            // The company name comes from the is_name setting on the millionaireMain class.
            dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
            try
            {
                // Any exception from the print dialog or the printing is reported with one generic
                // message.
                dw_print.PrintDialog(true);
            }
            catch (Exception)
            {
                MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        // 라벨 클릭 - insert
        private void labelAdd_Click(object sender, System.EventArgs e)
        {
            monthCalendar1.Visible = false;

            // Kept true while the row is added and selected, so RowFocusChanging does not also
            // toggle selections.
            ib_retrieve = true;
            int li_insert = dw_list.InsertRow(0);

            // Today as eight-digit text: year and month give 5 or 6 characters, and a 5-character
            // result means a one-digit month that gets a leading zero; month 7 and day 4 give a
            // tail of 0704.
            string ls_today = System.DateTime.Now.Year + "" + System.DateTime.Now.Month;
            if (ls_today.Length != 6)
            {
                ls_today = System.DateTime.Now.Year + "0" + System.DateTime.Now.Month;
            }
            if (System.DateTime.Now.Day < 10)
            {
                ls_today = ls_today + "0" + System.DateTime.Now.Day;
            }
            else
            {
                ls_today = ls_today + "" + System.DateTime.Now.Day;
            }

            // The pay year-month comes from the end date of the period, not from today, and is six
            // digits long.
            string ls_today2 = dateTimePickerTo.Value.Year + "" + dateTimePickerTo.Value.Month;
            if (ls_today2.Length == 5)
            {
                ls_today2 = dateTimePickerTo.Value.Year + "0" + dateTimePickerTo.Value.Month;
            }

            dw_list.SetRow(li_insert);
            for (int li_i = 1; li_i < dw_list.RowCount + 1; li_i++)
            {
                dw_list.SelectRow(li_i, false);
            }
            dw_list.SelectRow(li_insert, true);
            dw_list.SetItemString(li_insert, "eyearmonth", ls_today2);
            dw_list.SetItemString(li_insert, "edate", ls_today);
            dw_list.ScrollToRow(li_insert);
            dw_list.SetItemString(li_insert, "row_status", "I");

            dw_list.Focus();
            dw_list.SetColumn("ename");
            ib_retrieve = false;
        }

        // 콤보박스값 변결 이벤트
        private void comboBoxSort_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            sortList();
        }

        // dw_list 리스트 정렬
        private void sortList()
        {
            if (dw_list.RowCount > 0)
            {
                // Fixed order: payment date ascending, then name ascending, then the esn column
                // descending.
                dw_list.SetSort("edate a, ename a, esn d");
                dw_list.Sort();
            }
        }


        // 라벨 클릭 - 기본
        private void labelSave_Click(object sender, System.EventArgs e)
        {
            saveData();
        }
        // 데이터 저장
        private void saveData()
        {
            string ls_update = "";

            int li_rows = 0;
            // AcceptText first, so a value still in the editor is validated and saved too.
            dw_list.AcceptText();

            // 입력값 검증
            for (int li_i = 1; li_i < dw_list.RowCount + 1; li_i++)
            {
                // Every row is checked, unchanged ones included, and the first bad row ends the
                // save with nothing written. Only a missing name moves the selection and cursor to
                // that row.
                if (dw_list.GetItemString(li_i, "row_status") != "N")
                {
                    li_rows++;
                }
                if (dw_list.IsItemNull(li_i, "ename") || dw_list.GetItemString(li_i, "ename").Trim() == "")
                {
                    for (int li_i2 = 1; li_i2 < dw_list.RowCount + 1; li_i2++)
                    {
                        dw_list.SelectRow(li_i2, false);
                    }
                    dw_list.SelectRow(li_i, true);
                    dw_list.SetRow(li_i);
                    dw_list.ScrollToRow(li_i);
                    dw_list.Focus();
                    dw_list.SetColumn("ename");
                    MessageBox.Show("성명을 입력하지 않은 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (dw_list.IsItemNull(li_i, "edate") || dw_list.GetItemString(li_i, "edate").Trim() == "")
                {
                    MessageBox.Show("지급일자를 입력하지 않은 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The date must be exactly 8 characters with no spaces, the same yyyyMMdd text
                // readData filters on.
                if (dw_list.GetItemString(li_i, "edate").Length != 8)
                {
                    MessageBox.Show("지급일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (dw_list.GetItemString(li_i, "edate").IndexOf(" ") > -1)
                {
                    MessageBox.Show("지급일자가 올바르지않게 입력된 자료가 있습니다.\r\n\r\n확인 후 다시 저장해주십시오.\r\n\r\n예) 2020/01/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // 저장할 자료체크(입력값 검증 이후에 와야한다.)
            if (li_rows == 0)
            {
                MessageBox.Show("저장할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }
            // Each changed row runs as its own command on one open connection with no transaction,
            // so rows already written stay written if a later command throws.
            for (int li_i = 1; li_i < dw_list.RowCount + 1; li_i++)
            {
                if (dw_list.GetItemString(li_i, "row_status") == "I")
                {
                    ls_update = " insert into dayPayTable ";
                    ls_update = ls_update + "		(ename, esn, eYearMonth, eDate, edaystext, edaypay, edays, epaytotal, esodk, ejumin, ememo) ";
                    ls_update = ls_update + " values ";
                    ls_update = ls_update + "		(@ename, @esn, @eYearMonth, @eDate, @edaystext, @edaypay, @edays, @epaytotal, @esodk, @ejumin, @ememo) ";
                    this.oleDbCommand1 = new OleDbCommand(ls_update, this.oleDbConnection1);

                    // OleDb binds parameters by position, so the names given to Add are not
                    // matched to the SQL; only their order must follow the column list. Empty
                    // optional texts are sent as a single space.
                    this.oleDbCommand1.Parameters.Add("@e_no", dw_list.GetItemString(li_i, "ename").Trim());
                    if (dw_list.IsItemNull(li_i, "esn") || dw_list.GetItemString(li_i, "esn").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@esn", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@esn", dw_list.GetItemString(li_i, "esn").Trim());
                    }
                    this.oleDbCommand1.Parameters.Add("@eYearMonth", dw_list.GetItemString(li_i, "eYearMonth"));
                    this.oleDbCommand1.Parameters.Add("@eDate", dw_list.GetItemString(li_i, "eDate"));
                    if (dw_list.IsItemNull(li_i, "edaystext") || dw_list.GetItemString(li_i, "edaystext").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@edaystext", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@edaystext", dw_list.GetItemString(li_i, "edaystext").Trim());
                    }
                    // Numeric columns are passed as the doubles the grid returns.
                    this.oleDbCommand1.Parameters.Add("@edaypay", dw_list.GetItemDouble(li_i, "edaypay"));
                    this.oleDbCommand1.Parameters.Add("@edays", dw_list.GetItemDouble(li_i, "edays"));
                    this.oleDbCommand1.Parameters.Add("@epaytotal", dw_list.GetItemDouble(li_i, "epaytotal"));
                    this.oleDbCommand1.Parameters.Add("@esodk", dw_list.GetItemDouble(li_i, "esodk"));
                    this.oleDbCommand1.Parameters.Add("@ejumin", dw_list.GetItemDouble(li_i, "ejumin"));
                    if (dw_list.IsItemNull(li_i, "ememo") || dw_list.GetItemString(li_i, "ememo").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@ememo", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@ememo", dw_list.GetItemString(li_i, "ememo").Trim());
                    }

                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                }
                else if (dw_list.GetItemString(li_i, "row_status") == "U")
                {
                    ls_update = " update ";
                    ls_update = ls_update + "		dayPayTable ";
                    ls_update = ls_update + "	set ";
                    ls_update = ls_update + "		ename = @ename, ";
                    ls_update = ls_update + "		esn = @esn ,";
                    ls_update = ls_update + "		eYearMonth = @eYearMonth, ";
                    ls_update = ls_update + "		eDate = @eDate, ";
                    ls_update = ls_update + "		edaystext = @edaystext, ";
                    ls_update = ls_update + "		edaypay = @edaypay, ";
                    ls_update = ls_update + "		edays = @edays, ";
                    ls_update = ls_update + "		epaytotal = @epaytotal, ";
                    ls_update = ls_update + "		esodk = @esodk, ";
                    ls_update = ls_update + "		ejumin = @ejumin, ";
                    ls_update = ls_update + "		ememo = @ememo ";
                    ls_update = ls_update + " where ";
                    ls_update = ls_update + "		pno = @pno ";
                    this.oleDbCommand1 = new OleDbCommand(ls_update, this.oleDbConnection1);

                    this.oleDbCommand1.Parameters.Add("@e_no", dw_list.GetItemString(li_i, "ename").Trim());
                    if (dw_list.IsItemNull(li_i, "esn") || dw_list.GetItemString(li_i, "esn").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@esn", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@esn", dw_list.GetItemString(li_i, "esn").Trim());
                    }
                    this.oleDbCommand1.Parameters.Add("@eYearMonth", dw_list.GetItemString(li_i, "eYearMonth"));
                    this.oleDbCommand1.Parameters.Add("@eDate", dw_list.GetItemString(li_i, "eDate"));
                    if (dw_list.IsItemNull(li_i, "edaystext") || dw_list.GetItemString(li_i, "edaystext").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@edaystext", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@edaystext", dw_list.GetItemString(li_i, "edaystext").Trim());
                    }
                    this.oleDbCommand1.Parameters.Add("@edaypay", dw_list.GetItemDouble(li_i, "edaypay"));
                    this.oleDbCommand1.Parameters.Add("@edays", dw_list.GetItemDouble(li_i, "edays"));
                    this.oleDbCommand1.Parameters.Add("@epaytotal", dw_list.GetItemDouble(li_i, "epaytotal"));
                    this.oleDbCommand1.Parameters.Add("@esodk", dw_list.GetItemDouble(li_i, "esodk"));
                    this.oleDbCommand1.Parameters.Add("@ejumin", dw_list.GetItemDouble(li_i, "ejumin"));
                    if (dw_list.IsItemNull(li_i, "ememo") || dw_list.GetItemString(li_i, "ememo").Trim() == "")
                    {
                        this.oleDbCommand1.Parameters.Add("@ememo", " ");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@ememo", dw_list.GetItemString(li_i, "ememo").Trim());
                    }

                    // The key is added last because the where clause holds the last placeholder.
                    this.oleDbCommand1.Parameters.Add("@pNo", dw_list.GetItemDouble(li_i, "pNo"));

                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                }
            }
            oleDbConnection1.Close();

            // The reload replaces every row with what the table now holds, so inserted rows come
            // back with their pno.
            readData();
            MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        // 리스트 더블클릭
        private void dw_list_DoubleClick(object sender, System.EventArgs e)
        {
            string ls_object = dw_list.ObjectUnderMouse.Gob.Name;
            // Double-clicking an object whose name ends in _tt1 to _tt6 flips is_sortType between
            // a and d and stores the name without that suffix in is_sort, then sorts.
            if (ls_object.EndsWith("_tt1") || ls_object.EndsWith("_tt2") || ls_object.EndsWith("_tt3") || ls_object.EndsWith("_tt4") || ls_object.EndsWith("_tt5") || ls_object.EndsWith("_tt6"))
            {
                if (is_sortType == "d")
                {
                    is_sortType = "a";
                }
                else
                {
                    is_sortType = "d";
                }
                is_sort = ls_object.Replace("_tt1", "").Replace("_tt2", "").Replace("_tt3", "").Replace("_tt4", "").Replace("_tt5", "").Replace("_tt6", "");
                sortList();
            }
        }

        // 키다운 이벤트
        private void dw_list_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Insert adds, Ctrl+Delete deletes, F2 saves, F7 exports and F8 prints; the
            // handlers get null event args, and none of them reads its args.
            if (e.KeyCode == Keys.Insert && e.Control)
            {
                labelAdd_Click(sender, null);
            }
            else if (e.KeyCode == Keys.Delete && e.Control)
            {
                labelDelete_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F2)
            {
                labelSave_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F7)
            {
                labelExcelDetail_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F8)
            {
                labelPrint_Click_1(sender, null);
            }
        }

        // 키다운 이벤트
        private void textBoxSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert && e.Control)
            {
                labelAdd_Click(sender, null);
            }
            else if (e.KeyCode == Keys.Delete && e.Control)
            {
                labelDelete_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F2)
            {
                labelSave_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F7)
            {
                labelExcelDetail_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F8)
            {
                labelPrint_Click_1(sender, null);
            }

            // Enter is checked on its own after the shortcut chain and runs the search.
            if (e.KeyCode == Keys.Enter)
            {
                labelSearch_Click(sender, e);
            }
        }

        // 라벨 클릭 - delete
        private void labelDelete_Click(object sender, System.EventArgs e)
        {
            monthCalendar1.Visible = false;

            // With an empty grid there is no current row to check, so the code stops here.
            if (dw_list.RowCount == 0)
            {
                MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Rows with protectNote set to Y cannot be deleted.
            if (dw_list.GetItemString(dw_list.CurrentRow, "protectNote") == "Y")
            {
                MessageBox.Show("마감 처리된 자료는 삭제할 수 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult result = MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
            {
                return;
            }

            // An inserted row exists only in the grid, so it is just removed there with no
            // database call.
            if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I")
            {
                dw_list.DeleteRow(dw_list.CurrentRow);
                if (dw_list.CurrentRow > 0)
                {
                    dw_list.SelectRow(dw_list.CurrentRow, true);
                }
                return;
            }

            string ls_update = "";
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            ls_update = " delete ";
            ls_update = ls_update + "		from dayPayTable ";
            ls_update = ls_update + " where ";
            // The record is found by its pNo key, read from the current row.
            ls_update = ls_update + "		pNo = " + dw_list.GetItemDouble(dw_list.CurrentRow, "pNo");

            this.oleDbCommand1 = new OleDbCommand(ls_update, this.oleDbConnection1);
            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            
            // 데이터윈도우에서 지우는거는 맨 나중에 처리
            dw_list.DeleteRow(dw_list.CurrentRow);
            // If a current row remains after the removal it is highlighted.
            if (dw_list.CurrentRow > 0)
            {
                dw_list.SelectRow(dw_list.CurrentRow, true);
            }
            MessageBox.Show("해당 급여를 삭제하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        // 마우스 클릭 - dw_employee 마우스클릭
        private void dw_employee_list_MouseDown(object sender, MouseEventArgs e)
        {
        }
        // 마우스 클릭 - dw_list 마우스클릭
        private void dw_list_MouseDown(object sender, MouseEventArgs e)
        {
            // Only while the ib_checkDwByMouse setting is on, the click position is stored, so a
            // following MouseMove at that spot does not count as movement.
            if (millionaireMain.ib_checkDwByMouse)
            {
                ip_nowMousePosition = e.Location;
            }
        }

        //콤보박스 팔힘 이벤트
        private void comboBoxSort_SelectedIndexChanged_1(object sender, EventArgs e)
        {
        }

        //텍스트박스 변경 이벤트
        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {

        }

        //라벨 클릭
        private void labelSearch_Click(object sender, EventArgs e)
        {
            // Reruns the full query with the current name text and dates, which clears unsaved
            // edits from the grid.
            readData();
        }

        //달력 변경
        private void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
        }

        //달력 선택 이벤트
        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            // A selection made while the calendar is hidden is ignored.
            if (monthCalendar1.Visible == false)
            {
                return;
            }
            if (dw_list.CurrentRow > 0)
            {
                string ls_calc;
                // Builds eight-digit text as labelAdd_Click does, writes it to the current row's
                // edate, hides the calendar and marks a row still at N as U.
                ls_calc = monthCalendar1.SelectionStart.Year + "" + monthCalendar1.SelectionStart.Month;
                if (ls_calc.Length == 5)
                {
                    ls_calc = monthCalendar1.SelectionStart.Year + "0" + monthCalendar1.SelectionStart.Month;
                }
                if (monthCalendar1.SelectionStart.Day < 10)
                {
                    ls_calc = ls_calc + "0" + monthCalendar1.SelectionStart.Day;
                }
                else
                {
                    ls_calc = ls_calc + "" + monthCalendar1.SelectionStart.Day;
                }
                dw_list.SetItemString(dw_list.CurrentRow, "edate", ls_calc);

                monthCalendar1.Visible = false;

                if (dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "N")
                {
                    dw_list.SetItemString(dw_list.CurrentRow, "row_status", "U");
                }
            }
        }

        // panel2 마우스 다운
        private void panel2_MouseDown(object sender, MouseEventArgs e)
        {
            // A click on the toolbar area closes the calendar.
            monthCalendar1.Visible = false;
        }

        private void textBoxSearch_MouseDown(object sender, MouseEventArgs e)
        {
            // A click in the search box closes the calendar as well.
            monthCalendar1.Visible = false;
        }

        // 마우스 이동 - dw_list
        private void dw_list_MouseMove(object sender, MouseEventArgs e)
        {
            if (!millionaireMain.ib_checkDwByMouse)
            {
                return;
            }
            // While the setting is on, an F9 keystroke is sent each time the pointer reaches a new
            // position over the grid.
            if (ip_nowMousePosition == e.Location)
            {
                return;
            }
            ip_nowMousePosition = e.Location;
            SendKeys.Send("{F9}");
        }

    }
}
