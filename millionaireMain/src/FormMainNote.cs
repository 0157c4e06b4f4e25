/*
 * Builds the main note window: the constructor points two Jet OLE DB connections at the
 * Millionaire.dtz and taxAccount.dtz database files and binds six DataWindow controls to named
 * objects in millionaire.pbl. Both files are looked up either in the executable's folder or in
 * millionaireMain.is_dbFolder, depending on the same test. The print and Excel DataWindows are
 * created in code rather than taken as placed, and the month combo box starts on the current
 * month. ib_retrieve stays true from just after InitializeComponent until the last setup step.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;
using Sybase.DataWindow;

namespace millionaireMain {
    public partial class FormMainNote : System.Windows.Forms.Form {
        private System.Windows.Forms.Label labelSave;
        private System.Windows.Forms.Label labelAdd;
        private System.Windows.Forms.Label labelDelete;
        private Panel panel2;
        private Sybase.DataWindow.DataWindowControl dw_list;
        private Sybase.DataWindow.DataWindowControl dw_excel;
        private Sybase.DataWindow.DataWindowControl dw_print;
        private Panel panel1;
        private Label labelExcel;
        private Label labelPrint;
        private System.Windows.Forms.Label labelNotice;
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        private System.Data.OleDb.OleDbCommand oleDbCommand1;

        private bool ib_enterKey = false;
        private bool ib_setNote_QuaterSum = false;
        private int ii_readyNewLine = 0;
        private int ii_autoReciptO = 0;
        private int ii_autoReciptI = 0;
        private bool ib_noSort = false;
        private bool ib_load = false;
        private bool ib_reading = false;
        private bool ib_prevMonth = false;
        private bool ib_remainedMoneyChk1 = false;
        private bool ib_prevMonthAuto = false;
        private bool ib_autoSaveCompany = false;
        private bool ib_monthStart0 = false;
        private int ii_noteListType = 0;
        private int ii_noteRemainType = 0;
        private int ii_prevNoteRemainType = 0;
        private int ii_setStartMoney = 0;
        private int ii_prevSetStartMoney = 0;
        private int ii_autoI = 0;
        private int ii_autoITax = 0;
        private int ii_quaterType = 0;
        private int ii_autoO = 0;
        private int ii_autoOTax = 0;
        private System.Collections.ArrayList ial_code = new ArrayList();
        private string is_firstCodeID = "";
        /// <summary>
        /// Set true at the start of constructor setup and cleared at its end, so it is true while
        /// the month combo box is assigned.
        /// </summary>
        private bool ib_retrieve = false;
        private Point ip_nowMousePosition = Control.MousePosition;

        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private Label labelCopy;
        private ComboBox comboBoxYear;
        private ComboBox comboBoxMonth;
        /// <summary>
        /// Starts as sort column "notedate" with sort type "a".
        /// </summary>
        private string is_sort = "notedate";
        private string is_sortType = "a";
        /// <summary>
        /// Holds the DataWindow object name given to dw_list; the constructor sets it to the same
        /// name it assigns, "dw_main_note".
        /// </summary>
        private string is_prevDw = "";
        private CheckBox checkBoxQuaterSum;
        private System.Windows.Forms.MonthCalendar monthCalendar1;
        private Sybase.DataWindow.DataWindowControl dw_client_mini;
        private Sybase.DataWindow.DataWindowControl dw_notememo_mini;
        private Sybase.DataWindow.DataWindowControl dw_code_mini;
        private Label label1;
        private System.Data.OleDb.OleDbConnection oleDbConnection2;
        private CheckBox chkBoxWithRMoney;
        private FormQuickInput iform_qucikInput = null;
        private ToolTip toolTip;

        private Panel panel3;

        private Label label2;
        private Label label3;
        private TextBox textBoxTotal;
        private Label label4;
        private Label label5;
        /// <summary>
        /// Starts at -1, with an empty is_searchData.
        /// </summary>
        private int ii_searchType = -1;
        private string is_searchData = "";
        private Button button1;
        private TextBox textBoxPaidMoney;
        private TextBox textBoxRemaindMoney;
        /// <summary>
        /// Starts true, unlike the other boolean flags here, which start false.
        /// </summary>
        private bool ib_firstSet = true;
        private CheckBox checkBoxShowVAT;
        private CheckBox checkBoxShowTotal;
        private Label labelSetNote;
        /// <summary>
        /// ial_pNo and ial_pName are created empty when the field is initialised, as is ial_code,
        /// so they are never null.
        /// </summary>
        private System.Collections.ArrayList ial_pNo = new System.Collections.ArrayList();
        private System.Collections.ArrayList ial_pName = new System.Collections.ArrayList();
        private CheckBox checkBoxIncludePaid;
        private Label labelEasyInout;
        private Label labelSearchSort;
        private Label labelSort;
        private Panel panelSort;
        private Label label7;
        private CheckBox checkBoxNoSort;
        private Label labelHidePanelSort;
        private CheckBox checkBoxSelectAll;
        private Label labelFromExcel;
        private Label label6;
        private Label label8;
        private Label label9;
        private ComboBox comboBoxCode;
        private TextBox textBoxData;
        private ComboBox comboBoxType;
        private ComboBox comboBoxReceipt;
        private Label label10;
        private CheckBox checkBoxShowDDDW;
        private Label label11;
		private Label label12;
        /// <summary>
        /// 필수적인 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components=null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on an explicit dispose (disposing true);
            // base.Dispose runs in both cases.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        public FormMainNote()
        {
            // Windows Form 디자이너 지원에 필요합니다.
            InitializeComponent();
            // StartupPath is the folder of the running executable; it serves as the default
            // database folder and as the folder of millionaire.pbl.
            string ls_path = System.Windows.Forms.Application.StartupPath;

            ib_retrieve = true;
            // When is_dbFolder equals this exact literal, the database sits beside the executable;
            // any other value is used as a folder path, with "\\Millionaire.dtz" appended.
            if( millionaireMain.is_dbFolder == "기본 폴더") {
                // Uses the Jet 4.0 provider with the Admin user and a database password; the path
                // is wrapped in escaped quotes so folders with spaces still parse.
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
                    + ls_path + "\\"+ "Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            } else {
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" 
                    + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }

            // Repeats the same folder test for taxAccount.dtz, so both connections always resolve
            // to the same folder.
            if( millionaireMain.is_dbFolder == "기본 폴더") {
                oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" 
                    + ls_path + "\\" + "taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            } else {
                oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" 
                    + millionaireMain.is_dbFolder + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }

            // dw_list shows the "dw_main_note" object from the library beside the executable,
            // whatever is_dbFolder holds.
            dw_list.LibraryList = ls_path + "\\millionaire.pbl";
            dw_list.DataWindowObject = "dw_main_note";
            is_prevDw = "dw_main_note";

            // dw_print and dw_excel get new DataWindowControl instances here, replacing any
            // instance the fields already held, and are bound to their own print and Excel
            // layouts.
            dw_print = new DataWindowControl();
            dw_print.LibraryList = ls_path + "\\millionaire.pbl";
            dw_print.DataWindowObject = "dw_main_note_print";

            dw_excel = new DataWindowControl();
            dw_excel.LibraryList = ls_path + "\\millionaire.pbl";
            dw_excel.DataWindowObject = "dw_main_note_excel";

            // The three mini DataWindows load their objects from the same library file.
            dw_client_mini.LibraryList = ls_path + "\\millionaire.pbl";
            dw_client_mini.DataWindowObject = "dw_client_mini";
            dw_notememo_mini.LibraryList = ls_path + "\\millionaire.pbl";
            dw_notememo_mini.DataWindowObject = "dw_notememo_mini";
            dw_code_mini.LibraryList = ls_path + "\\millionaire.pbl";
            dw_code_mini.DataWindowObject = "dw_code_mini";

            // Redraw is switched on for all six DataWindow controls once their objects are
            // assigned.
            dw_list.SetRedrawOn();
            dw_excel.SetRedrawOn();
            dw_print.SetRedrawOn();
            dw_client_mini.SetRedrawOn();
            dw_notememo_mini.SetRedrawOn();
            dw_code_mini.SetRedrawOn();

            // The month number (1–12) is used directly as the index, so in March index 3 is
            // selected; this runs while ib_retrieve is still true.
            comboBoxMonth.SelectedIndex = DateTime.Now.Month;
            // Cleared only after every connection, DataWindow and combo-box setting above is in
            // place.
            ib_retrieve = false;
        }
    }
}
