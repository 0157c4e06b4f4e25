/*
 * Sets up a form that opens a Jet database file and hosts four DataWindow controls loaded from a
 * PowerBuilder library, with only the main list left visible. The constructor picks the database
 * location from the shared is_dbFolder setting, then binds each DataWindow to its object and hides
 * the three helper ones. Field initializers, including the browser COM object, run before the
 * constructor body. Dispose releases the designer-tracked components.
 */
using Microsoft.Office.Interop;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Sybase.DataWindow;
using lanrerelAutoNote.WBHlpr;
using millionaireMain;
using SHDocVw;
using InternetExplorer = SHDocVw.InternetExplorer;
using Form = System.Windows.Forms.Form;
using System.Data.OleDb;

namespace millionaireMain
{
	public partial class FormGetBankByExcel : Form
	{
		private Panel panel2;
		private DataWindowControl dw_list;
		private Panel panel1;
		private OleDbConnection oleDbConnection1;
		private OleDbCommand oleDbCommand1;
		private bool ib_retrieve;
		private Label labelSave;
		private Label labelGetBank;
		private RadioButton radioButtonMoney2;
		private RadioButton radioButtonMoney1;
		private bool ib_ieLoaded;
		private bool ib_autoStart;
		private int ii_kbBankStep;
		private bool ib_save;
		private bool ib_focusChk;
		private Thread th_Bank;
		private int nReturn;
		private Point ipt_mousePoint;
		private int ii_bankID;
		private bool ib_ready;
		private int ii_tick;
		/// <summary>
		/// Field initializers run before InitializeComponent, so this records the cursor position
		/// at the moment the form is created, not when it is shown.
		/// </summary>
		private Point ip_nowMousePosition = Control.MousePosition;
		private ArrayList ial_bankList = new ArrayList();
		private ArrayList ial_bankNameList = new ArrayList();
		private string is_bank = "";
		private WBHlpr Htmlhandle = new WBHlpr();
		private DateTime ldt_kbBank = default(DateTime);
		/// <summary>
		/// Creating the coclass starts the Internet Explorer automation object as soon as the form
		/// is constructed, even if it is never used afterwards.
		/// </summary>
		private InternetExplorer ie2 = new InternetExplorerClass();
		/// <summary>
		/// The bank type starts as this fixed value, and the credential and account strings start
		/// empty.
		/// </summary>
		private string is_bankType = "국민은행";
		private string is_bankAccount = "";
		private string is_bankID = "";
		private string is_bankPW = "";
		private Label labelApply;
		private TextBox textBoxValue;
		private ComboBox comboBoxType;
        private ComboBox comboBoxCode;
        private CheckBox checkBoxCheckAll;
        private MonthCalendar monthCalendar1;
        private DataWindowControl dw_client_mini;
        private DataWindowControl dw_notememo_mini;
        private DataWindowControl dw_code_mini;
        private ComboBox comboBoxReceipt;
        private OleDbConnection oleDbConnection2;
        private CheckBox checkBoxDuplicate;
        private ComboBox comboBoxBank;
        private Label label2;
        private Label labelDelete;
        private OpenFileDialog openFileDialog1;
        private OleDbConnection oleDbConnection3;
        private Label label1;
        private Label label3;
        private Label label4;
        private CheckBox checkBoxSetBankClient;
        private CheckBox checkBoxSetBankMemo;
        private ComboBox comboBoxCodeID;
        private ComboBox comboBoxProjectNo;
        private ComboBox comboBoxProjectName;
        private string is_sn = "";
		private string is_bankPassword = "";
		private string is_bankName = "";
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Only configures the connection string and the DataWindow bindings; the connection is not
		/// opened here.
		/// </summary>
		public FormGetBankByExcel()
		{
            InitializeComponent();
            string appPath = System.Windows.Forms.Application.StartupPath;


            // An exact match against this marker value selects the application's startup folder,
            // and any other value is used directly as the folder path.
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                // The path is quoted inside the connection string so folders containing spaces
                // still work, and the file is opened through the Jet 4.0 provider.
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
                    + "Data Source=\"" + appPath + "\\" + "Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }
            else
            {
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
                    + "Data Source=\"" + millionaireMain.is_dbFolder + "\\" + "Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }

            // The library path is assigned before the object name so that the object can be
            // resolved from that library.
            dw_list.LibraryList = appPath + "\\millionaire.pbl";
            dw_list.DataWindowObject = "dw_bank_to_note_excel";

            dw_client_mini.LibraryList = appPath + "\\millionaire.pbl";
            dw_client_mini.DataWindowObject = "dw_client_mini";

            dw_notememo_mini.LibraryList = appPath + "\\millionaire.pbl";
            dw_notememo_mini.DataWindowObject = "dw_notememo_mini";

            dw_code_mini.LibraryList = appPath + "\\millionaire.pbl";
            dw_code_mini.DataWindowObject = "dw_code_mini";

            // Redraw is turned on after binding, so each control paints using its newly assigned
            // object.
            dw_list.SetRedrawOn();
            dw_client_mini.SetRedrawOn();
            dw_notememo_mini.SetRedrawOn();
            dw_code_mini.SetRedrawOn();

            // The three mini DataWindows stay hidden, so dw_list is the only one of the four
            // shown.
            dw_client_mini.Visible = false;
            dw_notememo_mini.Visible = false;
            dw_code_mini.Visible = false;
        }

		/// <summary>
		/// The components container is null when the designer added no tracked components, so it is
		/// checked before disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
