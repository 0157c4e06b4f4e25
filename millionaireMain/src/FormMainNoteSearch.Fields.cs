/*
 * Declares the controls and state fields of the note search form and builds it. The constructor
 * points two Jet OLE DB connections at Millionaire.dtz and taxAccount.dtz, either in the
 * application startup folder or in the folder held in millionaireMain.is_dbFolder. It then binds
 * each DataWindow control to its own object in millionaire.pbl: list, print, excel and three mini
 * views. Sort column, sort type, search settings and many flags live in instance fields, and their
 * start values are set in the declarations below.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Reflection.Emit;

using Sybase.DataWindow;
using Microsoft.Win32;

namespace millionaireMain
{
	/// <summary>
	/// FormMainNoteSearch에 대한 요약 설명입니다.
	/// </summary>
	public partial class FormMainNoteSearch : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label labelSave;
        private System.Windows.Forms.Label labelDelete;
        private System.Windows.Forms.Panel panel2;
        private DataWindowControl dw_list;
        private Sybase.DataWindow.DataWindowControl dw_excel;
        private Sybase.DataWindow.DataWindowControl dw_print;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelExcel;
        private System.Windows.Forms.Label labelPrint;
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        private bool ib_noSort           = false;
        private bool ib_reading          = false;
        private bool ib_prevMonth        = false;
        private bool ib_remainedMoneyChk1 = false;
        private bool ib_prevMonthAuto    = false;
        private bool ib_autoSaveCompany  = false;
        private bool ib_monthStart0      = false;
        /// <summary>
        /// These integer settings have no initializer, so each starts at 0 until something assigns
        /// it.
        /// </summary>
        private int ii_noteListType;
        private int ii_noteRemainType;
        private int ii_prevNoteRemainType;
        private int ii_setStartMoney;
        private int ii_prevSetStartMoney;
        private int ii_autoI;
        private int ii_autoITax;
        private int ii_quaterType;
        private int ii_autoO;
        private int ii_autoOTax;
        /// <summary>
        /// Has no initializer; the constructor sets it to true at its start and back to false at
        /// its end, so it is true only while construction runs.
        /// </summary>
        private bool ib_retrieve;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.MonthCalendar monthCalendar1;
        private System.Windows.Forms.Label label1;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
        private FormQuickInput iform_qucikInput;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label labelSort;
        private System.Windows.Forms.Panel panelSort;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkBoxNoSort;
        private System.Windows.Forms.Label labelHidePanelSort;
        private System.Windows.Forms.CheckBox checkBoxSelectAll;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label labelSearch;
        private System.Windows.Forms.ComboBox comboBoxCode;
        private System.Windows.Forms.TextBox textBoxMemo;
        private System.Windows.Forms.TextBox textBoxClient;
        private System.Windows.Forms.TextBox textBoxStatus;
        private System.Windows.Forms.ComboBox comboBoxReceipt;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBoxRemaindMoney;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxPaidMoney;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxTotal;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private DataWindowControl dw_client_mini;
        private DataWindowControl dw_notememo_mini;
        private DataWindowControl dw_code_mini;
        /// <summary>
        /// Read once, when the form object is created, from the screen position of the cursor at
        /// that moment; it does not follow later mouse moves.
        /// </summary>
        private Point ip_nowMousePosition = Control.MousePosition;
	    /// <summary>
	    /// Start values for the sort column and sort type.
	    /// </summary>
	    private string is_sort           = "notedate";
	    private string is_sortType       = "a";
        private string is_prevDw         = "";
        private System.Windows.Forms.ComboBox comboBoxCodeID;
        /// <summary>
        /// The only flag here that starts true; the other bool fields start false.
        /// </summary>
        private bool ib_firstSet = true;

        /// <summary>
        /// Created as empty lists at construction rather than left null.
        /// </summary>
        private System.Collections.ArrayList ial_pNo = new ArrayList();
        private System.Collections.ArrayList ial_pName = new ArrayList();
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox checkBoxShowType3;
        /// <summary>
        /// Starts at -1, unlike the other int fields, which start at 0.
        /// </summary>
        private int ii_searchType        = -1;
        private string is_firstCodeID    = "";
        private string is_searchData     = "";
		
		/// <summary>
		/// InitializeComponent has to run first: dw_list and the three mini DataWindows are not
		/// created in this constructor, yet the steps below set their properties.
		/// </summary>
		public  FormMainNoteSearch()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			
            // Base folder for millionaire.pbl, and for both database files when the default folder
            // is chosen.
            string currPath = Application.StartupPath;
            ib_retrieve = true;

            //데이터베이스 연결 - millionaire.dtz
            // 2006-09-06 : 지정폴더 체크
            if(millionaireMain.is_dbFolder == "기본 폴더")
            {
                // The path is wrapped in quotes inside the connection string so that a folder with
                // spaces still parses. For example, a startup path of C:\App gives Data
                // Source="C:\App\Millionaire.dtz".
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
                    "Data Source=\"" + currPath + "\\Millionaire.dtz\";User ID=Admin;"+
                    "Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }
            else //지정 폴더
            {
                // is_dbFolder is used as the folder itself, and a backslash plus the file name is
                // appended to it.
                this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
                    "Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;"+
                    "Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }

            //데이터베이스 연결 - taxAccount.dtz
            // 2006-09-06 : 지정폴더 체크
            if(millionaireMain.is_dbFolder == "기본 폴더")
            {
                // Same folder choice as above, applied to the second database, taxAccount.dtz, on
                // oleDbConnection2.
                this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
                    "Data Source=\"" + currPath + "\\taxAccount.dtz\";User ID=Admin;"+
                    "Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }
            else // 지정폴더
            {
                this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
                    "Data Source=\"" + millionaireMain.is_dbFolder + "\\taxAccount.dtz\";User ID=Admin;"+
                    "Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }
            
			//dw_list
            dw_list.LibraryList        = currPath + "\\millionaire.pbl";
            // The list view uses dw_main_note_search; print and excel get their own objects from
            // the same library.
            dw_list.DataWindowObject   = "dw_main_note_search";

			//dw_print
            dw_print                   = new Sybase.DataWindow.DataWindowControl();
            dw_print.LibraryList       = currPath + "\\millionaire.pbl";
            dw_print.DataWindowObject  = "dw_main_note_search_print";
            
			//dw_excel
            dw_excel                   = new Sybase.DataWindow.DataWindowControl();
			dw_excel.LibraryList       = currPath + "\\millionaire.pbl";
            dw_excel.DataWindowObject  = "dw_main_note_search_excel"; 
			
            //dw_mini
            dw_client_mini.LibraryList         = currPath + "\\millionaire.pbl";
            dw_client_mini.DataWindowObject    = "dw_client_mini";
            dw_notememo_mini.LibraryList       = currPath + "\\millionaire.pbl";
            dw_notememo_mini.DataWindowObject  = "dw_notememo_mini";
            dw_code_mini.LibraryList           = currPath + "\\millionaire.pbl";
            dw_code_mini.DataWindowObject      = "dw_code_mini";

            // Redraw is switched on for all six DataWindow controls once binding is done.
            this.dw_list.SetRedrawOn();
            this.dw_excel.SetRedrawOn();
            this.dw_print.SetRedrawOn();
            this.dw_client_mini.SetRedrawOn();
            this.dw_notememo_mini.SetRedrawOn();
            this.dw_code_mini.SetRedrawOn();
            
            // Sets the search start to January 1 of the current year, at midnight, so the default
            // range begins at the start of the year. This assignment runs while ib_retrieve is
            // still true.
            dateTimePickerFrom.Value = new DateTime(DateTime.Now.Year, 1, 1);

            // Cleared only after every setup step above has finished.
            ib_retrieve = false;
		}
		

		/// <summary>
		/// disposing is true for an explicit Dispose call; only then is the designer components
		/// container disposed. base.Dispose runs in both cases.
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
    }
}
