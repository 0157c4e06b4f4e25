/*
 * Runs an employee maintenance screen. loadData queries employeeTable through the OleDb connection
 * and copies each row into the dw_list DataWindow, where the user edits, adds, deletes, retires,
 * sorts, exports and prints employees. Each dw_list row carries a row_status flag that
 * labelAdd_Click sets to "I" and dw_list_ItemChanged turns from "N" to "U". labelSave_Click reads
 * that flag to choose between INSERT, UPDATE or skipping the row, then reloads everything.
 * Department and position lookups are reread into the d_no and p_no dropdowns on every activation,
 * and kept in parallel ArrayLists for the Excel export. Each database step opens the shared
 * connection if it is closed and closes it again when done.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data.OleDb;

namespace millionaireMain
{
	/// <summary>
	/// FormEmployee에 대한 요약 설명입니다.
	/// </summary>
	public class FormEmployee : System.Windows.Forms.Form
	{
      private System.Windows.Forms.Panel panel2;
      private System.Windows.Forms.Label labelSave;
      private System.Windows.Forms.Label labelAdd;
      private System.Windows.Forms.Label labelDelete;
      
      private System.Windows.Forms.Panel panel1;
      private System.Data.OleDb.OleDbConnection oleDbConnection1;
      private System.Data.OleDb.OleDbCommand oleDbCommand1;
      
      /// <summary>
      /// True while code fills or inserts rows, so dw_list_ItemChanged and dw_list_RowFocusChanging
      /// return at once instead of marking rows or moving the selection highlight.
      /// </summary>
      private bool ib_retrieve = false;
      private int ii_firstWh = 0;
      /// <summary>
      /// Column name handed to SetSort by sortList. It starts as e_code and is replaced by the
      /// column whose header the user double-clicks.
      /// </summary>
      private string is_sort = "e_code";
      /// <summary>
      /// Sort direction appended to is_sort: "a" for ascending or "d" for descending. It flips on
      /// every header double-click.
      /// </summary>
      private string is_sortType = "a";
      private System.Windows.Forms.Label labelSearch;
      private System.Windows.Forms.TextBox textBoxSearch;
      private System.Windows.Forms.Label labelExcel;
      private System.Windows.Forms.Label labelPrint;
      private System.Windows.Forms.SaveFileDialog saveFileDialog1;
      private System.Windows.Forms.RadioButton radioButton1;
      private System.Windows.Forms.RadioButton radioButton2;
      private System.Windows.Forms.ComboBox comboBoxSearch;
      private System.Windows.Forms.Label labelRetire;
      /// <summary>
      /// Last mouse position seen over dw_list. dw_list_MouseMove compares against it so that a
      /// move event at an unchanged position sends no key.
      /// </summary>
      private System.Drawing.Point ip_nowMousePosition = Control.MousePosition;
      private Sybase.DataWindow.DataWindowControl dw_list;
      /// <summary>
      /// dw_print and dw_excel are created in the constructor and never added to the form's
      /// controls; they serve only printing and the Excel export.
      /// </summary>
      private Sybase.DataWindow.DataWindowControl dw_print;
      private Sybase.DataWindow.DataWindowControl dw_excel;
      /// <summary>
      /// Parallel lists filled by loadDepartment. Entry i of ial_d_no is a department number as a
      /// string and entry i of ial_d_name is its name, so labelExcel_Click can turn a d_no into a
      /// name with IndexOf. ial_p_no and ial_p_name do the same for positions through loadPosition.
      /// </summary>
      private ArrayList ial_d_name = new ArrayList();
      private ArrayList ial_d_no = new ArrayList();
      private ArrayList ial_p_name = new ArrayList();
      private ArrayList ial_p_no = new ArrayList();
      
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls, points the Jet OLE DB connection at Millionaire.dtz, and binds the
		/// three DataWindow controls to their objects in millionaire.pbl in the startup folder.
		/// </summary>
		public FormEmployee()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
          string app_location = Application.StartupPath;
			// The global is_dbFolder holds either the literal "기본 폴더" (default folder), meaning
			// the database file sits beside the executable, or a folder path that is used as
			// given.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + app_location + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
			}	
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=<db-password>;";
			}	
			// DataWindow
          dw_list.LibraryList = app_location + "\\millionaire.pbl";
          // The library list set on the line above replaces the one set in InitializeComponent, so
          // dw_list always loads its object from the startup folder.
          dw_list.DataWindowObject = "dw_employee_manager"; 
          // The export and print controls each get their own DataWindow object from the same
          // library, separate from the dw_employee_manager list layout.
          dw_excel = new Sybase.DataWindow.DataWindowControl();
          dw_excel.LibraryList = app_location + "\\millionaire.pbl";
          dw_excel.DataWindowObject = "dw_employee_manager_excel"; 
          dw_print = new Sybase.DataWindow.DataWindowControl();
          dw_print.LibraryList = app_location + "\\millionaire.pbl";
          dw_print.DataWindowObject = "dw_employee_manager_print";  
	      
          dw_list.SetRedrawOn();
          dw_print.SetRedrawOn();
          dw_excel.SetRedrawOn();
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEmployee));
          this.panel2 = new System.Windows.Forms.Panel();
          this.labelRetire = new System.Windows.Forms.Label();
          this.comboBoxSearch = new System.Windows.Forms.ComboBox();
          this.radioButton2 = new System.Windows.Forms.RadioButton();
          this.radioButton1 = new System.Windows.Forms.RadioButton();
          this.labelPrint = new System.Windows.Forms.Label();
          this.labelExcel = new System.Windows.Forms.Label();
          this.labelSearch = new System.Windows.Forms.Label();
          this.textBoxSearch = new System.Windows.Forms.TextBox();
          this.labelSave = new System.Windows.Forms.Label();
          this.labelAdd = new System.Windows.Forms.Label();
          this.labelDelete = new System.Windows.Forms.Label();
          this.dw_list = new Sybase.DataWindow.DataWindowControl();
          this.panel1 = new System.Windows.Forms.Panel();
          this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
          this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
          this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
          this.panel2.SuspendLayout();
          this.panel1.SuspendLayout();
          this.SuspendLayout();
          // 
          // panel2
          // 
          this.panel2.BackColor = System.Drawing.Color.DarkGray;
          this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
          this.panel2.Controls.Add(this.labelRetire);
          this.panel2.Controls.Add(this.comboBoxSearch);
          this.panel2.Controls.Add(this.radioButton2);
          this.panel2.Controls.Add(this.radioButton1);
          this.panel2.Controls.Add(this.labelPrint);
          this.panel2.Controls.Add(this.labelExcel);
          this.panel2.Controls.Add(this.labelSearch);
          this.panel2.Controls.Add(this.textBoxSearch);
          this.panel2.Controls.Add(this.labelSave);
          this.panel2.Controls.Add(this.labelAdd);
          this.panel2.Controls.Add(this.labelDelete);
          this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
          this.panel2.Location = new System.Drawing.Point(0, 0);
          this.panel2.Name = "panel2";
          this.panel2.Size = new System.Drawing.Size(992, 36);
          this.panel2.TabIndex = 135;
          // 
          // labelRetire
          // 
          this.labelRetire.Cursor = System.Windows.Forms.Cursors.Hand;
          this.labelRetire.Image = ((System.Drawing.Image)(resources.GetObject("labelRetire.Image")));
          this.labelRetire.Location = new System.Drawing.Point(748, 8);
          this.labelRetire.Name = "labelRetire";
          this.labelRetire.Size = new System.Drawing.Size(76, 20);
          this.labelRetire.TabIndex = 143;
          this.labelRetire.Text = "퇴  직";
          this.labelRetire.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          this.labelRetire.Click += new System.EventHandler(this.labelRetire_Click);
          // 
          // comboBoxSearch
          // 
          this.comboBoxSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.comboBoxSearch.Items.AddRange(new object[] {
            "사번",
            "이름",
            "주민등록번호",
            "전화",
            "휴대전화",
            "입사일",
            "퇴사일",
            "주소",
            "메모"});
          this.comboBoxSearch.Location = new System.Drawing.Point(11, 8);
          this.comboBoxSearch.Name = "comboBoxSearch";
          this.comboBoxSearch.Size = new System.Drawing.Size(98, 20);
          this.comboBoxSearch.TabIndex = 142;
          this.comboBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
          // 
          // radioButton2
          // 
          this.radioButton2.BackColor = System.Drawing.Color.Transparent;
          this.radioButton2.ForeColor = System.Drawing.Color.Black;
          this.radioButton2.Location = new System.Drawing.Point(370, 11);
          this.radioButton2.Name = "radioButton2";
          this.radioButton2.Size = new System.Drawing.Size(56, 18);
          this.radioButton2.TabIndex = 140;
          this.radioButton2.Text = "퇴직";
          this.radioButton2.UseVisualStyleBackColor = false;
          this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
          // 
          // radioButton1
          // 
          this.radioButton1.BackColor = System.Drawing.Color.Transparent;
          this.radioButton1.Checked = true;
          this.radioButton1.ForeColor = System.Drawing.Color.Black;
          this.radioButton1.Location = new System.Drawing.Point(300, 11);
          this.radioButton1.Name = "radioButton1";
          this.radioButton1.Size = new System.Drawing.Size(67, 18);
          this.radioButton1.TabIndex = 139;
          this.radioButton1.TabStop = true;
          this.radioButton1.Text = "재직중";
          this.radioButton1.UseVisualStyleBackColor = false;
          this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
          // 
          // labelPrint
          // 
          this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
          this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
          this.labelPrint.Location = new System.Drawing.Point(572, 8);
          this.labelPrint.Name = "labelPrint";
          this.labelPrint.Size = new System.Drawing.Size(76, 20);
          this.labelPrint.TabIndex = 138;
          this.labelPrint.Text = "프린트";
          this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
          // 
          // labelExcel
          // 
          this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
          this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
          this.labelExcel.Location = new System.Drawing.Point(495, 8);
          this.labelExcel.Name = "labelExcel";
          this.labelExcel.Size = new System.Drawing.Size(76, 20);
          this.labelExcel.TabIndex = 137;
          this.labelExcel.Text = "엑셀저장";
          this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
          // 
          // labelSearch
          // 
          this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
          this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
          this.labelSearch.Location = new System.Drawing.Point(206, 9);
          this.labelSearch.Name = "labelSearch";
          this.labelSearch.Size = new System.Drawing.Size(76, 20);
          this.labelSearch.TabIndex = 133;
          this.labelSearch.Text = "검 색";
          this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
          // 
          // textBoxSearch
          // 
          this.textBoxSearch.Location = new System.Drawing.Point(111, 7);
          this.textBoxSearch.Name = "textBoxSearch";
          this.textBoxSearch.Size = new System.Drawing.Size(92, 21);
          this.textBoxSearch.TabIndex = 132;
          this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
          // 
          // labelSave
          // 
          this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
          this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
          this.labelSave.Location = new System.Drawing.Point(902, 8);
          this.labelSave.Name = "labelSave";
          this.labelSave.Size = new System.Drawing.Size(76, 20);
          this.labelSave.TabIndex = 129;
          this.labelSave.Text = "저 장";
          this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
          // 
          // labelAdd
          // 
          this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
          this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
          this.labelAdd.Location = new System.Drawing.Point(671, 8);
          this.labelAdd.Name = "labelAdd";
          this.labelAdd.Size = new System.Drawing.Size(76, 20);
          this.labelAdd.TabIndex = 130;
          this.labelAdd.Text = "사원 등록";
          this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
          // 
          // labelDelete
          // 
          this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
          this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
          this.labelDelete.Location = new System.Drawing.Point(825, 8);
          this.labelDelete.Name = "labelDelete";
          this.labelDelete.Size = new System.Drawing.Size(76, 20);
          this.labelDelete.TabIndex = 131;
          this.labelDelete.Text = "삭  제";
          this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
          // 
          // dw_list
          // 
          this.dw_list.DataWindowObject = "dw_employee_manager";
          this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
          this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
          this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
          this.dw_list.Location = new System.Drawing.Point(0, 0);
          this.dw_list.Name = "dw_list";
          this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
          this.dw_list.Size = new System.Drawing.Size(992, 482);
          this.dw_list.TabIndex = 3;
          this.dw_list.Text = "dataWindowControl1";
          this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
          this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
          this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
          this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
          this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
          this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
          // 
          // panel1
          // 
          this.panel1.Controls.Add(this.dw_list);
          this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.panel1.Location = new System.Drawing.Point(0, 36);
          this.panel1.Name = "panel1";
          this.panel1.Size = new System.Drawing.Size(992, 482);
          this.panel1.TabIndex = 136;
          // 
          // saveFileDialog1
          // 
          this.saveFileDialog1.DefaultExt = "xls";
          this.saveFileDialog1.FileName = "유리트간편장부_사원목록";
          this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
          // 
          // FormEmployee
          // 
          this.ClientSize = new System.Drawing.Size(992, 518);
          this.Controls.Add(this.panel1);
          this.Controls.Add(this.panel2);
          this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
          this.Name = "FormEmployee";
          this.ShowInTaskbar = false;
          this.Text = "사원 관리";
          this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
          this.Load += new System.EventHandler(this.FormCodeManager_Load);
          this.Activated += new System.EventHandler(this.FormEmployee_Activated);
          this.panel2.ResumeLayout(false);
          this.panel2.PerformLayout();
          this.panel1.ResumeLayout(false);
          this.ResumeLayout(false);

		}
		#endregion

      #region 기     타         함     수
      /// <summary>
      /// Selects combo index 1 before the first loadData, so the initial search filters on e_name.
      /// With the search box still empty, the pattern is "%%" and every visible employee in the
      /// chosen status is listed.
      /// </summary>
      private void FormCodeManager_Load(object sender, System.EventArgs e)
	   {
          this.comboBoxSearch.SelectedIndex = 1;
          loadData();
	   }	

      /// <summary>
      /// Rebuilds dw_list from the database using the status radio buttons, the search column in
      /// comboBoxSearch and the text in textBoxSearch, then reapplies the current sort.
      /// </summary>
      private void loadData()
      {
         string is_sql = "";
         int I_rowPos = 0;
         
         // Redraw stays off while rows are appended one at a time. It is turned back on only after
         // sorting, near the end.
         dw_list.SetRedrawOff();

         is_sql = " select ";
         is_sql += "		e_no, e_name, e_memo, e_tel, e_code, d_no, p_no, e_mobile, e_sn, e_address, e_in, e_out, e_salary, e_family, e_child, taxRate ";
         is_sql += "	from ";
         is_sql += "		employeeTable ";
         is_sql += " where ";
         // Deleted employees keep their record with e_visible = 'N' (see labelDelete_Click), so
         // only 'Y' records are listed.
         is_sql += "		e_visible = 'Y' ";
         // A blank e_out is stored as a single space, because labelSave_Click writes " " for empty
         // text. Employed staff therefore match e_out = ' ', while retired staff have a date in
         // that column.
         if(radioButton1.Checked)
         {
            is_sql += "		and e_out = ' ' ";
         }
         else
         {
            is_sql += "		and e_out <> ' ' ";
         }
         // The combo index picks the searched column in the same order as the items added in
         // InitializeComponent, so reordering those items requires changing these branches too.
         if(comboBoxSearch.SelectedIndex == 0)
         {
            is_sql += "		and e_code like @dataValue";
         }
         else if(comboBoxSearch.SelectedIndex == 1)
         {
            is_sql += "		and e_name like @dataValue";
         }
         else if(comboBoxSearch.SelectedIndex == 2)
         {
            is_sql += "		and e_sn like @dataValue";
         }
         else if(comboBoxSearch.SelectedIndex == 3)
         {
            is_sql += "		and e_tel like @dataValue";
         }
         else if(comboBoxSearch.SelectedIndex == 4)
         {
            is_sql += "		and e_mobile like @dataValue";
         }
         else if(comboBoxSearch.SelectedIndex == 5)
         {
            is_sql += "		and e_in like @dataValue";
         }
         else if(comboBoxSearch.SelectedIndex == 6)
         {
            is_sql += "		and e_out like @dataValue";
         }
         else if(comboBoxSearch.SelectedIndex == 7)
         {
            is_sql += "		and e_address like @dataValue";
         }
         else if(comboBoxSearch.SelectedIndex == 8)
         {
            is_sql += "		and e_memo like @dataValue";
         }

         if(oleDbConnection1.State == ConnectionState.Closed)
         {
            oleDbConnection1.Open();
         }

         // The parameter wraps the typed text in % on both sides, so "kim" becomes "%kim%" and
         // matches anywhere in the chosen column.
         this.oleDbCommand1 = new OleDbCommand(is_sql, this.oleDbConnection1);
         // Insert Parameter
         this.oleDbCommand1.Parameters.Add("@dataValue", "%" + this.textBoxSearch.Text + "%");
         // query 난다
         try
         {
            OleDbDataReader myReader = this.oleDbCommand1.ExecuteReader(); 
            // The flag is raised before Reset and the inserts so that rows appearing and
            // disappearing do not drive the row-focus handler.
            this.ib_retrieve = true;
            dw_list.Reset();
            while(myReader.Read())
            {
               // InsertRow(0) appends after the last row. The reader ordinals below follow the
               // select list above; for example, ordinal 4 is e_code. Numeric columns are read as
               // Int32 and stored with SetItemDouble.
               I_rowPos = dw_list.InsertRow(0);
               dw_list.SetItemDouble(I_rowPos, "e_no", myReader.GetInt32(0));
               dw_list.SetItemString(I_rowPos, "e_name", myReader.GetString(1));
               dw_list.SetItemString(I_rowPos, "e_memo", myReader.GetString(2));
               dw_list.SetItemString(I_rowPos, "e_tel", myReader.GetString(3));
               dw_list.SetItemString(I_rowPos, "e_code", myReader.GetString(4));
               dw_list.SetItemDouble(I_rowPos, "d_no", myReader.GetInt32(5));
               dw_list.SetItemDouble(I_rowPos, "p_no", myReader.GetInt32(6));
               dw_list.SetItemString(I_rowPos, "e_mobile", myReader.GetString(7));
               dw_list.SetItemString(I_rowPos, "e_sn", myReader.GetString(8));
               dw_list.SetItemString(I_rowPos, "e_address", myReader.GetString(9));
               dw_list.SetItemString(I_rowPos, "e_in", myReader.GetString(10));
               dw_list.SetItemString(I_rowPos, "e_out", myReader.GetString(11));
               dw_list.SetItemDouble(I_rowPos, "e_salary", myReader.GetInt32(12));
               dw_list.SetItemDouble(I_rowPos, "e_family", myReader.GetInt32(13));
               dw_list.SetItemDouble(I_rowPos, "e_child", myReader.GetInt32(14));
               dw_list.SetItemDouble(I_rowPos, "taxRate", myReader.GetInt32(15));
            }
            myReader.Close();        
         }
         catch(System.Exception o_exception)
         {
            // A failing query only shows its message, and the method still closes the connection
            // and sorts. dw_list then holds its old rows if ExecuteReader itself failed, or the
            // rows read so far if the failure came later.
            MessageBox.Show(o_exception.Message);
         }
         this.oleDbCommand1.Dispose();
         oleDbConnection1.Close();
         this.ib_retrieve = false;
         // Sorting after the fill keeps the column and direction last chosen by a header
         // double-click.
         this.sortList();
         dw_list.SetRedrawOn();
         this.dw_list.Refresh();
         // The highlight is set only when a current row exists.
         if(dw_list.CurrentRow > 0)
         {
            dw_list.SelectRow(dw_list.CurrentRow, true);
         }

      }   
      /// <summary>
      /// Applies is_sort and is_sortType as a DataWindow sort string such as "e_code a"; an empty
      /// list is left unsorted.
      /// </summary>
      private void sortList()
      {
         if(dw_list.RowCount > 0)
         {
            dw_list.SetSort(is_sort + " " + is_sortType);
            dw_list.Sort();
         }
      }  
      /// <summary>
      /// Appends an unsaved row with today's date as hire date and the next employee code. For
      /// example, existing codes 10001 and 10005 give "10006", and an empty list gives "10001".
      /// </summary>
      private void labelAdd_Click(object sender, System.EventArgs e)
      {
         string is_date = "";
         int I_maxUserCode = 0;
         string is_userCode = "";
         int I_nowUserCode = 0, I_rowPos = 0;

         // Builds the date as year, month and day digits. Year plus a month from 1 to 9 is five
         // characters, so that case is rebuilt with a 0, and a day below 10 is padded too. For
         // example, month 3 and day 5 give YYYY followed by "0305".
         is_date = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();
         if(is_date.Length == 5)
         {
            is_date = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString();
         }
         if(System.DateTime.Now.Day < 10)
         {
            is_date = is_date + "0" + System.DateTime.Now.Day.ToString();
         }
         else
         {
            is_date = is_date + System.DateTime.Now.Day.ToString();
         }
         I_maxUserCode = 0;
         is_userCode = "";
         if(dw_list.RowCount == 0)
         {
            is_userCode = "10001";
         }
         // Scans rows 1 to RowCount (DataWindow rows are 1-based) for the largest numeric e_code.
         // An e_code that is not a whole number makes Convert.ToInt32 throw out of this handler.
         for(I_nowUserCode = 1; I_nowUserCode < dw_list.RowCount + 1; I_nowUserCode++)
         {
            if(System.Convert.ToInt32(dw_list.GetItemString(I_nowUserCode, "e_code")) > I_maxUserCode)
            {
               I_maxUserCode = System.Convert.ToInt32(dw_list.GetItemString(I_nowUserCode, "e_code"));
            }
         }
         // If every code is 0 or less, is_userCode stays empty. The new row then gets a blank
         // e_code, which labelSave_Click refuses to save.
         if(I_maxUserCode > 0)
         {
            I_maxUserCode = I_maxUserCode + 1;
            is_userCode = I_maxUserCode.ToString();
         }
         // Raised so that the SetRow and SelectRow calls below do not also run the row-focus
         // handler's own highlight changes.
         ib_retrieve = true;
         if(dw_list.CurrentRow > 0)
         {
            dw_list.SelectRow(dw_list.CurrentRow, false);
         }
         I_rowPos = dw_list.InsertRow(0);
         // "I" marks the row for INSERT at save time. It also makes labelDelete_Click drop the row
         // only locally and labelRetire_Click refuse it.
         dw_list.SetItemString(I_rowPos, "row_status", "I");
         dw_list.SetRow(I_rowPos);
         dw_list.SelectRow(I_rowPos, true);
         dw_list.SetItemString(I_rowPos, "e_in", is_date);
         dw_list.SetItemString(I_rowPos, "e_code", is_userCode);
         dw_list.ScrollToRow(I_rowPos);
         ib_retrieve = false;
      }
      /// <summary>
      /// Removes the current employee after confirmation: a row not yet saved is only dropped from
      /// dw_list, while a saved one is hidden in the database.
      /// </summary>
      private void labelDelete_Click(object sender, System.EventArgs e)
      {
         dw_list.AcceptText();
         string is_sql = "";
         if(dw_list.RowCount == 0)
         {
            MessageBox.Show("삭제할 종사자가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }
         // CurrentRow below zero means there is no current row to act on.
         if(dw_list.CurrentRow < 0)
         {
            MessageBox.Show("삭제할 종사자를 우선 선택해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }
         if(MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
         {
            return;
         }
         // A row never saved has no database record, so removing it from dw_list is enough.
         if(dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I")
         {
            dw_list.DeleteRow(dw_list.CurrentRow);
            if(dw_list.CurrentRow > 0)
            {
               dw_list.SelectRow(dw_list.CurrentRow, true);
            }

            return;
         }
         if(oleDbConnection1.State == ConnectionState.Closed)
         {
            oleDbConnection1.Open();
         }

         // Soft delete: the record stays in employeeTable but loadData no longer lists it, because
         // e_visible becomes 'N'. The e_no value is formatted straight into the SQL text.
         is_sql = " update ";
         is_sql += "		employeeTable ";
         is_sql += "	set ";
         is_sql += "		e_visible = 'N' ";
         is_sql += "	where ";
         is_sql += "		e_no = " + dw_list.GetItemDouble(dw_list.CurrentRow, "e_no").ToString();

         this.oleDbCommand1 = new OleDbCommand(is_sql, this.oleDbConnection1);
         this.oleDbCommand1.ExecuteNonQuery();
         this.oleDbCommand1.Dispose();
         oleDbConnection1.Close();

         // Removes the row locally instead of reloading, so unsaved edits in other rows survive
         // the delete.
         dw_list.DeleteRow(dw_list.CurrentRow);
         if(dw_list.CurrentRow > 0)
         {
            dw_list.SelectRow(dw_list.CurrentRow, true);
         }
      }
      /// <summary>
      /// Validates every row, writes each added or edited row with INSERT or UPDATE, then reloads
      /// the list from the database.
      /// </summary>
      private void labelSave_Click(object sender, System.EventArgs e)
      {
         int I_save = 0;
         dw_list.AcceptText();
         string is_sql = "";

         if(oleDbConnection1.State == ConnectionState.Closed)
         {
            oleDbConnection1.Open();
         }

         // This first pass checks all rows before any write, so a single incomplete row blocks the
         // whole save. The connection opened above is closed before each early return. The pass
         // also counts rows whose status is not "N".
         for(int I_i = 1; I_i < dw_list.RowCount + 1; I_i++)
         {
            if(dw_list.GetItemString(I_i, "row_status") != "N")
            {
               I_save++;
            }
            if(dw_list.GetItemString(I_i, "e_code").ToString().Trim() == "")
            {
               oleDbConnection1.Close();
               MessageBox.Show("사번을 입력하지않은 사원이 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
               return;
            }
            if(dw_list.GetItemString(I_i, "e_name").ToString().Trim() == "")
            {
               oleDbConnection1.Close();
               MessageBox.Show("이름을 입력하지않은 사원이 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
               return;
            }
            // Department and position come from dropdowns, so the check is for a null value rather
            // than blank text.
            if(dw_list.IsItemNull(I_i, "d_no") == true)
            {
                oleDbConnection1.Close();
                MessageBox.Show("부서를 설정하지않은 사원이 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if(dw_list.IsItemNull(I_i, "p_no") == true)
            {
                oleDbConnection1.Close();
                MessageBox.Show("직책을 설정하지않은 사원이 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
         }
         // When every row is still "N", nothing is written and the connection is closed.
         if(I_save == 0)
         {
            oleDbConnection1.Close();
            MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }

         // Second pass: "N" rows are skipped, "I" rows are inserted, and every other status is
         // treated as an update.
         for(int I_i = 1; I_i < dw_list.RowCount + 1; I_i++)
         {
            if(dw_list.GetItemString(I_i, "row_status") == "N")        // 저장할 내용 없음
            {
               continue;
            }
            if(dw_list.GetItemString(I_i, "row_status") == "I")        // Insert
            {
               is_sql = " insert into employeeTable";
               is_sql += "		(e_name, e_memo, e_tel, e_code, d_no, p_no, e_mobile, e_sn, e_address, e_in, e_out, e_salary, e_family, e_child, taxRate) ";
               is_sql += "	values ";
               is_sql += "		(@e_name, @e_memo, @e_tel, @e_code, @d_no, @p_no, @e_mobile, @e_sn, @e_address, @e_in, @e_out, @e_salary, @e_family, @e_child, @taxRate) ";

               // OleDb binds parameters by position, so the Add calls must follow the placeholder
               // order in the SQL text. e_no is not part of the insert column list.
               this.oleDbCommand1 = new OleDbCommand(is_sql, this.oleDbConnection1);
               // Insert Parameter
               this.oleDbCommand1.Parameters.Add("@e_name", dw_list.GetItemString(I_i, "e_name"));
               // Empty or whitespace-only text is stored as a single space. This keeps a blank
               // e_out matching loadData's e_out = ' ' filter for employed staff. e_name and
               // e_code are passed as they are, since the first pass already rejected blanks
               // there.
               if(dw_list.GetItemString(I_i, "e_memo").Trim() == "")
               {
                  this.oleDbCommand1.Parameters.Add("@e_memo", " ");
               }
               else
               {
                  this.oleDbCommand1.Parameters.Add("@e_memo", dw_list.GetItemString(I_i, "e_memo"));
               }
               if(dw_list.GetItemString(I_i, "e_tel").Trim() == "")
               {
                  this.oleDbCommand1.Parameters.Add("@e_tel", " ");
               }
               else
               {
                  this.oleDbCommand1.Parameters.Add("@e_tel", dw_list.GetItemString(I_i, "e_tel"));
               }
               this.oleDbCommand1.Parameters.Add("@e_code", dw_list.GetItemString(I_i, "e_code"));
               this.oleDbCommand1.Parameters.Add("@d_no", dw_list.GetItemDouble(I_i, "d_no"));
               this.oleDbCommand1.Parameters.Add("@p_no", dw_list.GetItemDouble(I_i, "p_no"));
               if(dw_list.GetItemString(I_i, "e_mobile").Trim() == "")
               {
                  this.oleDbCommand1.Parameters.Add("@e_mobile", " ");
               }
               else
               {
                  this.oleDbCommand1.Parameters.Add("@e_mobile", dw_list.GetItemString(I_i, "e_mobile"));
               }
               if(dw_list.GetItemString(I_i, "e_sn").Trim() == "")
               {
                  this.oleDbCommand1.Parameters.Add("@e_sn", " ");
               }
               else
               {
                  this.oleDbCommand1.Parameters.Add("@e_sn", dw_list.GetItemString(I_i, "e_sn"));
               }
               if(dw_list.GetItemString(I_i, "e_address").Trim() == "")
               {
                  this.oleDbCommand1.Parameters.Add("@e_address", " ");
               }
               else
               {
                  this.oleDbCommand1.Parameters.Add("@e_address", dw_list.GetItemString(I_i, "e_address"));
               }
               if(dw_list.GetItemString(I_i, "e_in").Trim() == "")
               {
                  this.oleDbCommand1.Parameters.Add("@e_in", " ");
               }
               else
               {
                  this.oleDbCommand1.Parameters.Add("@e_in", dw_list.GetItemString(I_i, "e_in"));
               }
               if(dw_list.GetItemString(I_i, "e_out").Trim() == "")
               {
                  this.oleDbCommand1.Parameters.Add("@e_out", " ");
               }
               else
               {
                  this.oleDbCommand1.Parameters.Add("@e_out", dw_list.GetItemString(I_i, "e_out"));
               }
               this.oleDbCommand1.Parameters.Add("@e_salary", dw_list.GetItemDouble(I_i, "e_salary"));
               this.oleDbCommand1.Parameters.Add("@e_family", dw_list.GetItemDouble(I_i, "e_family"));
               this.oleDbCommand1.Parameters.Add("@e_child", dw_list.GetItemDouble(I_i, "e_child"));
               this.oleDbCommand1.Parameters.Add("@taxRate", dw_list.GetItemDouble(I_i, "taxRate"));
               
               // An insert failure only shows the message. The loop goes on with the remaining
               // rows, and the reload at the end still runs.
               try
               {
                  oleDbCommand1.ExecuteNonQuery();
               }
               catch(Exception e1)
               {
                  MessageBox.Show(e1.Message);
               }
               this.oleDbCommand1.Dispose();
            }        
            else                                                       // Update
            {
               // Updates the record whose e_no matches the row, replacing every editable column.
               is_sql = " update ";
               is_sql += "		employeeTable";
               is_sql += "	set ";
               is_sql += "		e_name = @e_name, ";
               is_sql += "		e_memo = @e_memo, ";
               is_sql += "		e_tel = @e_tel, ";
               is_sql += "		e_code = @e_code, ";
               is_sql += "		d_no = @d_no, ";
               is_sql += "		p_no = @p_no, ";
               is_sql += "		e_mobile = @e_mobile, ";
               is_sql += "		e_sn = @e_sn, ";
               is_sql += "		e_address = @e_address, ";
               is_sql += "		e_in = @e_in, ";
               is_sql += "		e_out = @e_out,  ";
               is_sql += "		e_salary = @e_salary,  ";
               is_sql += "		e_family = @e_family,  ";
               is_sql += "		e_child = @e_child,  ";
               is_sql += "		taxRate = @taxRate  ";
               is_sql += "	where ";
               is_sql += "		e_no = @e_no ";

               this.oleDbCommand1 = new OleDbCommand(is_sql, this.oleDbConnection1);
               // Update Parameter
               this.oleDbCommand1.Parameters.Add("@e_name", dw_list.GetItemString(I_i, "e_name"));
               if(dw_list.GetItemString(I_i, "e_memo").Trim() == "")
               {
                  this.oleDbCommand1.Parameters.Add("@e_memo", " ");
               }
               else
               {
                  this.oleDbCommand1.Parameters.Add("@e_memo", dw_list.GetItemString(I_i, "e_memo"));
               }
               if(dw_list.GetItemString(I_i, "e_tel").Trim() == "")
               {
                  this.oleDbCommand1.Parameters.Add("@e_tel", " ");
               }
               else
               {
                  this.oleDbCommand1.Parameters.Add("@e_tel", dw_list.GetItemString(I_i, "e_tel"));
               }
               this.oleDbCommand1.Parameters.Add("@e_code", dw_list.GetItemString(I_i, "e_code"));
               this.oleDbCommand1.Parameters.Add("@d_no", dw_list.GetItemDouble(I_i, "d_no"));
               this.oleDbCommand1.Parameters.Add("@p_no", dw_list.GetItemDouble(I_i, "p_no"));
               if(dw_list.GetItemString(I_i, "e_mobile").Trim() == "")
               {
                  this.oleDbCommand1.Parameters.Add("@e_mobile", " ");
               }
               else
               {
                  this.oleDbCommand1.Parameters.Add("@e_mobile", dw_list.GetItemString(I_i, "e_mobile"));
               }
               if(dw_list.GetItemString(I_i, "e_sn").Trim() == "")
               {
                  this.oleDbCommand1.Parameters.Add("@e_sn", " ");
               }
               else
               {
                  this.oleDbCommand1.Parameters.Add("@e_sn", dw_list.GetItemString(I_i, "e_sn"));
               }
               if(dw_list.GetItemString(I_i, "e_address").Trim() == "")
               {
                  this.oleDbCommand1.Parameters.Add("@e_address", " ");
               }
               else
               {
                  this.oleDbCommand1.Parameters.Add("@e_address", dw_list.GetItemString(I_i, "e_address"));
               }
               if(dw_list.GetItemString(I_i, "e_in").Trim() == "")
               {
                  this.oleDbCommand1.Parameters.Add("@e_in", " ");
               }
               else
               {
                  this.oleDbCommand1.Parameters.Add("@e_in", dw_list.GetItemString(I_i, "e_in"));
               }
               if(dw_list.GetItemString(I_i, "e_out").Trim() == "")
               {
                  this.oleDbCommand1.Parameters.Add("@e_out", " ");
               }
               else
               {
                  this.oleDbCommand1.Parameters.Add("@e_out", dw_list.GetItemString(I_i, "e_out"));
               }
               this.oleDbCommand1.Parameters.Add("@e_salary", dw_list.GetItemDouble(I_i, "e_salary"));
               this.oleDbCommand1.Parameters.Add("@e_family", dw_list.GetItemDouble(I_i, "e_family"));
               this.oleDbCommand1.Parameters.Add("@e_child", dw_list.GetItemDouble(I_i, "e_child"));
               this.oleDbCommand1.Parameters.Add("@taxRate", dw_list.GetItemDouble(I_i, "taxRate"));
               // @e_no is added last because its placeholder is the last one, in the where clause.
               this.oleDbCommand1.Parameters.Add("@e_no", dw_list.GetItemDouble(I_i, "e_no"));
               this.oleDbCommand1.ExecuteNonQuery(); 
               this.oleDbCommand1.Dispose();
            }
         }
         oleDbConnection1.Close();
         // The reload replaces every row with those read back from the database, so newly inserted
         // employees now carry their e_no.
         this.loadData();

         MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      /// <summary>
      /// Marks an edited "N" row as "U". Rows already "I" keep that status so they are still
      /// inserted rather than updated.
      /// </summary>
      private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
      {
         if(ib_retrieve == true)
         {
            return;
         }
         if(dw_list.GetItemString(e.RowNumber, "row_status") == "N")
         {
            dw_list.SetItemString(e.RowNumber, "row_status", "U");
         }
      }
      /// <summary>
      /// Moves the selection highlight from the row being left to the row being entered. The range
      /// check skips a leaving row number that is no longer within the list.
      /// </summary>
      private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
      {
         if(ib_retrieve == true)
         {
            return;
         }
         if(dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount + 1)
         {
            dw_list.SelectRow(e.CurrentRowNumber, false);
         }
         if(e.NewRowNumber > 0)
         {
            dw_list.SelectRow(e.NewRowNumber, true);
         }
      }

      /// <summary>
      /// Reruns the query with the current search column, text and status filter.
      /// </summary>
      private void labelSearch_Click(object sender, System.EventArgs e)
      {
         this.loadData();
      }
      /// <summary>
      /// Reapplies the current sort only; it does not query the database again.
      /// </summary>
      private void comboBoxSearch_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         this.sortList();
      }

      /// <summary>
      /// Refreshes both dropdown lookups; department loading runs before position loading, and each
      /// opens and closes the connection itself.
      /// </summary>
      private void loadDDDW()
      {
         loadDepartment();
         loadPosition();
      }
      /// <summary>
      /// Loads visible departments in d_code order into the d_no dropdown children of both dw_list
      /// and dw_print, and into the parallel name and number lists. The child columns are named
      /// dp_no, dp_code and dp_name for both departments and positions.
      /// </summary>
      private void loadDepartment()
      {
         Sybase.DataWindow.DataWindowChild dwc_child;
         Sybase.DataWindow.DataWindowChild dwc_child2;

         dwc_child = dw_list.GetChild("d_no");
         dwc_child2 = dw_print.GetChild("d_no");
         if(oleDbConnection1.State == ConnectionState.Closed)
         {
            oleDbConnection1.Open();
         }
         // The lists are cleared before the query runs, so a failing query leaves them empty and
         // the Excel export then writes blank department names.
         ial_d_name.Clear();
         ial_d_no.Clear();
         try
         {
            string is_sql = " select ";
            is_sql += "		d_no, d_code, d_name ";
            is_sql += "	from ";
            is_sql += "		departmentTable ";
            is_sql += "	where ";
            is_sql += "		d_visible = 'Y' ";
            is_sql += " order by ";
            is_sql += "		d_code asc";
            this.oleDbCommand1 = new OleDbCommand(is_sql, this.oleDbConnection1);
            int rowPos;
            OleDbDataReader myReader = this.oleDbCommand1.ExecuteReader(); 

            // Both children are reset before filling, so repeated activations do not duplicate
            // entries.
            dwc_child.Reset();
            dwc_child2.Reset();
            while(myReader.Read())
            {
               rowPos = dwc_child.InsertRow(0);
               dwc_child.SetItemDouble(rowPos, "dp_no", myReader.GetInt32(0));
               dwc_child.SetItemString(rowPos, "dp_code", myReader.GetString(1));
               dwc_child.SetItemString(rowPos, "dp_name", myReader.GetString(2));

               rowPos = dwc_child2.InsertRow(0);
               dwc_child2.SetItemDouble(rowPos, "dp_no", myReader.GetInt32(0));
               dwc_child2.SetItemString(rowPos, "dp_code", myReader.GetString(1));
               dwc_child2.SetItemString(rowPos, "dp_name", myReader.GetString(2));
               ial_d_no.Add(myReader.GetInt32(0).ToString());
               ial_d_name.Add(myReader.GetString(2));
            }
            myReader.Close();        
            this.oleDbCommand1.Dispose();
         }
         catch(System.Exception o_exception)
         {
            string sa_exception = o_exception.Message;
            MessageBox.Show(o_exception.Message);
         }
         oleDbConnection1.Close();
         // AcceptText commits any pending edit, and Refresh repaints dw_list against the reloaded
         // dropdown.
         dw_list.AcceptText();
         dw_list.Refresh();
      }
      /// <summary>
      /// Same steps as loadDepartment but for positionTable and the p_no column. Here the lists are
      /// cleared only after ExecuteReader succeeds, so a failing query keeps the previous position
      /// lists.
      /// </summary>
      private void loadPosition()
      {
         Sybase.DataWindow.DataWindowChild dwc_child;
         Sybase.DataWindow.DataWindowChild dwc_child2;

         dwc_child = dw_list.GetChild("p_no");
         dwc_child2 = dw_print.GetChild("p_no");
         if(oleDbConnection1.State == ConnectionState.Closed)
         {
            oleDbConnection1.Open();
         }
         try
         {
            string is_sql = " select ";
            is_sql += "		p_no, p_code, p_name ";
            is_sql += "	from ";
            is_sql += "		positionTable ";
            is_sql += "	where ";
            is_sql += "		p_visible = 'Y' ";
            is_sql += " order by ";
            is_sql += "		p_code asc";
            this.oleDbCommand1 = new OleDbCommand(is_sql, this.oleDbConnection1);
            int rowPos;
            OleDbDataReader myReader = this.oleDbCommand1.ExecuteReader(); 

            dwc_child.Reset();
            dwc_child2.Reset();
            ial_p_name.Clear();
            ial_p_no.Clear();
            while(myReader.Read())
            {
               rowPos = dwc_child.InsertRow(0);
               dwc_child.SetItemDouble(rowPos, "dp_no", myReader.GetInt32(0));
               dwc_child.SetItemString(rowPos, "dp_code", myReader.GetString(1));
               dwc_child.SetItemString(rowPos, "dp_name", myReader.GetString(2));

               rowPos = dwc_child2.InsertRow(0);
               dwc_child2.SetItemDouble(rowPos, "dp_no", myReader.GetInt32(0));
               dwc_child2.SetItemString(rowPos, "dp_code", myReader.GetString(1));
               dwc_child2.SetItemString(rowPos, "dp_name", myReader.GetString(2));
               ial_p_no.Add(myReader.GetInt32(0).ToString());
               ial_p_name.Add(myReader.GetString(2));
            }
            myReader.Close();        
            this.oleDbCommand1.Dispose();
         }
         catch(System.Exception o_exception)
         {
            string sa_exception = o_exception.Message;
            MessageBox.Show(o_exception.Message);
         }
         oleDbConnection1.Close();
         dw_list.AcceptText();
         dw_list.Refresh();
      }
      /// <summary>
      /// Runs on every activation, so the department and position lookups are reread from the
      /// database each time the form becomes active.
      /// </summary>
      private void FormEmployee_Activated(object sender, System.EventArgs e)
      {
         loadDDDW();
         dw_list.Focus();
      }  

      /// <summary>
      /// Exports the listed employees to an .xls file with department and position names and a
      /// header row; it refuses to run while edits are unsaved.
      /// </summary>
      private void labelExcel_Click(object sender, System.EventArgs e)
      {
            int I_save = 0;
            string is_filename = "";
            // Counts rows whose status is not "N"; any such row stops the export until the user
            // saves.
            for (int I_i = 1; I_i < dw_list.RowCount + 1; I_i++)
            {
                if (dw_list.GetItemString(I_i, "row_status") != "N")
                {
                    I_save++;
                }
            }
            if (I_save > 0)
            {
                MessageBox.Show("저장을 우선 해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (this.saveFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            is_filename = this.saveFileDialog1.FileName;
            // Excel용 datawindow 지우기
            dw_excel.Reset();
            int IL = 0;
            // Data rows are written first, at rows 1 to RowCount.
            for (int I_el = 1; I_el < dw_list.RowCount + 1; I_el++)
            {
                // Inserting at I_el appends, since rows 1 to I_el-1 already exist. A d_no or p_no
                // missing from the lists loaded on activation is exported as a blank name. e_no
                // and taxRate are not exported.
                dw_excel.InsertRow(I_el);
                dw_excel.SetItemString(I_el, "e_name", dw_list.GetItemString(I_el, "e_name"));
                dw_excel.SetItemString(I_el, "e_memo", dw_list.GetItemString(I_el, "e_memo"));
                dw_excel.SetItemString(I_el, "e_tel", dw_list.GetItemString(I_el, "e_tel"));
                dw_excel.SetItemString(I_el, "e_code", dw_list.GetItemString(I_el, "e_code"));
                // IndexOf compares strings: a d_no of 3 read as a double prints as "3", which
                // matches the "3" that loadDepartment stored from an Int32.
                IL = ial_d_no.IndexOf(dw_list.GetItemDouble(I_el, "d_no").ToString());
                dw_excel.SetItemString(I_el, "d_no", IL < 0 ? "" : ial_d_name[IL].ToString());
                IL = ial_p_no.IndexOf(dw_list.GetItemDouble(I_el, "p_no").ToString());
                dw_excel.SetItemString(I_el, "p_no", IL < 0 ? "" : ial_p_name[IL].ToString());
                dw_excel.SetItemString(I_el, "e_mobile", dw_list.GetItemString(I_el, "e_mobile"));
                dw_excel.SetItemString(I_el, "e_sn", dw_list.GetItemString(I_el, "e_sn"));
                dw_excel.SetItemString(I_el, "e_address", dw_list.GetItemString(I_el, "e_address"));
                dw_excel.SetItemString(I_el, "e_in", dw_list.GetItemString(I_el, "e_in"));
                dw_excel.SetItemString(I_el, "e_out", dw_list.GetItemString(I_el, "e_out"));
                dw_excel.SetItemString(I_el, "e_salary", dw_list.GetItemDouble(I_el, "e_salary").ToString());
                dw_excel.SetItemString(I_el, "e_family", dw_list.GetItemDouble(I_el, "e_family").ToString());
                dw_excel.SetItemString(I_el, "e_child", dw_list.GetItemDouble(I_el, "e_child").ToString());
            }
            // 타이틀 만들기
            dw_excel.InsertRow(1);
            // The header row is inserted at row 1 after the data, pushing the data down, so three
            // employees produce four rows in the file.
            dw_excel.SetItemString(1, "e_name", "이름");
            dw_excel.SetItemString(1, "e_memo", "메모");
            dw_excel.SetItemString(1, "e_tel", "전화");
            dw_excel.SetItemString(1, "e_code", "사번");
            dw_excel.SetItemString(1, "d_no", "부서");
            dw_excel.SetItemString(1, "p_no", "직책");
            dw_excel.SetItemString(1, "e_mobile", "휴대전화");
            dw_excel.SetItemString(1, "e_sn", "주민등록번호");
            dw_excel.SetItemString(1, "e_address", "주소");
            dw_excel.SetItemString(1, "e_in", "입사일");
            dw_excel.SetItemString(1, "e_out", "퇴사일");
            dw_excel.SetItemString(1, "e_salary", "급여");
            dw_excel.SetItemString(1, "e_family", "가족수");
            dw_excel.SetItemString(1, "e_child", "20세이하자녀수");
            try
            {
                // Any exception from SaveAs is reported to the user as the target file being open
                // in another program.
                dw_excel.SaveAs(is_filename, Sybase.DataWindow.FileSaveAsType.Excel, false, Sybase.DataWindow.FileSaveAsEncoding.UTF16);
            }
            catch (System.Exception)
            {
                MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
      }

      private void labelPrint_Click(object sender, System.EventArgs e)
      {
         // ShareData makes dw_print display dw_list's rows, including unsaved edits, without the
         // rows being inserted one by one.
         dw_list.ShareData(dw_print);

         double I_width = 640;
         double I_wi = 921;
         double I_zoom = 100;
         double I_rate;
         string is_date = "";

         I_rate = I_width / I_wi;
         // The print layout is zoomed to a fixed 77 percent.
         dw_print.Modify("datawindow.zoom = '77'");
         // Unlike the stored dates, this printed date is not zero-padded: month 3 and day 5 appear
         // as "3 월 5 일".
         is_date = System.DateTime.Now.Year.ToString() + " 년 " + System.DateTime.Now.Month.ToString() + " 월 " + System.DateTime.Now.Day.ToString() + " 일";
         dw_print.Modify("t_date.text = '출력일 : " + is_date + "'");
         // The company name comes from the global is_name.
         dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'");
         try
         {
            dw_print.PrintDialog(true);
         }
         catch(Exception)
         {
            // Any exception from the print dialog is reported as a printer problem.
            MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }

      }

      /// <summary>
      /// Keyboard shortcuts in the search box: Ctrl+Insert adds, Ctrl+Delete deletes, F2 saves, F7
      /// exports to Excel and F8 prints.
      /// </summary>
      private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
      {
          if (e.KeyCode == System.Windows.Forms.Keys.Insert)
          {
              if (e.Control)
              {
                  this.labelAdd_Click(sender, null);
              }
          }
          else if (e.KeyCode == System.Windows.Forms.Keys.Delete)
          {
              if (e.Control)
              {
                  this.labelDelete_Click(sender, null);
              }
          }
          else if (e.KeyCode == System.Windows.Forms.Keys.F2)
          {
              this.labelSave_Click(sender, null);
          }
          else if (e.KeyCode == System.Windows.Forms.Keys.F7)
          {
              this.labelExcel_Click(sender, null);
          }
          else if (e.KeyCode == System.Windows.Forms.Keys.F8)
          {
              this.labelPrint_Click(sender, null);
          }

          // Enter is checked outside the chain above, so pressing it in the search box runs a
          // search.
          if (e.KeyCode == System.Windows.Forms.Keys.Return)
          {
              this.labelSearch_Click(sender, e);
          }
      }

      /// <summary>
      /// Double-clicking a header object whose name ends in _tt1 or _tt2 sorts by the column named
      /// before that suffix.
      /// </summary>
      private void dw_list_DoubleClick(object sender, System.EventArgs e)
      {
         string value_name = dw_list.ObjectUnderMouse.Gob.Name;
         if(value_name.EndsWith("_tt1") || value_name.EndsWith("_tt2"))
         {
            // The direction flips even when the user switches to a different column, so a new
            // column starts opposite to the last sort.
            if(is_sortType == "d")
            {
               is_sortType = "a";
            }
            else
            {
               is_sortType = "d";
            }
            // For example, "e_name_tt1" becomes "e_name".
            is_sort = value_name.Replace("_tt1","").Replace("_tt2","");
            sortList();
         }
      }

      /// <summary>
      /// The same shortcuts for dw_list and comboBoxSearch, which is wired to this handler too.
      /// Unlike the search box, Enter here does not trigger a search.
      /// </summary>
      private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
      {
          if (e.KeyCode == System.Windows.Forms.Keys.Insert)
          {
              if (e.Control)
              {
                  this.labelAdd_Click(sender, null);
                  return;
              }
          }
          else if (e.KeyCode == System.Windows.Forms.Keys.Delete)
          {
              if (e.Control)
              {
                  this.labelDelete_Click(sender, null);
                  return;
              }
          }
          else if (e.KeyCode == System.Windows.Forms.Keys.F2)
          {
              this.labelSave_Click(sender, null);
              return;
          }
          else if (e.KeyCode == System.Windows.Forms.Keys.F7)
          {
              this.labelExcel_Click(sender, null);
              return;
          }
          else if (e.KeyCode == System.Windows.Forms.Keys.F8)
          {
              this.labelPrint_Click(sender, null);
          }

      }

      /// <summary>
      /// Clicking radioButton2 unchecks radioButton1, which also raises this event, so this one
      /// handler reloads the list for both status choices.
      /// </summary>
      private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
      {
         loadData();
      }

      /// <summary>
      /// Sets the current employee's e_out to today's date after confirmation, then reloads the
      /// list.
      /// </summary>
      private void labelRetire_Click(object sender, System.EventArgs e)
      {
         dw_list.AcceptText();
         string is_sql = "";
         string is_date = "";
         if(dw_list.RowCount == 0)
         {
            MessageBox.Show("퇴직할 종사자가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }
         if(dw_list.CurrentRow < 0)
         {
            MessageBox.Show("퇴직할 종사자를 우선 선택해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }
         if(MessageBox.Show("정말로 퇴직 처리하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
         {
            return;
         }
         // An unsaved row has no database record yet, so it must be saved before it can be
         // retired.
         if(dw_list.GetItemString(dw_list.CurrentRow, "row_status") == "I")
         {
            MessageBox.Show("저장을 우선 해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }
         // Same date formatting as labelAdd_Click, with month and day padded to two digits each.
         is_date = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();
         if(is_date.Length == 5)
         {
            is_date = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString();
         }
         if(System.DateTime.Now.Day < 10)
         {
            is_date = is_date + "0" + System.DateTime.Now.Day.ToString();
         }
         else
         {
            is_date = is_date + System.DateTime.Now.Day.ToString();
         }

         if(oleDbConnection1.State == ConnectionState.Closed)
         {
            oleDbConnection1.Open();
         }

         is_sql = " update ";
         is_sql += "		employeeTable ";
         is_sql += "	set ";
         // Once e_out holds a date, the record fails the employed filter e_out = ' '. After the
         // reload it therefore appears only under the retired option.
         is_sql += "		e_out = '" + is_date + "' ";
         is_sql += "	where ";
         is_sql += "		e_no = " + dw_list.GetItemDouble(dw_list.CurrentRow, "e_no").ToString();

         this.oleDbCommand1 = new OleDbCommand(is_sql, this.oleDbConnection1);
         this.oleDbCommand1.ExecuteNonQuery();
         this.oleDbCommand1.Dispose();
         oleDbConnection1.Close();

         loadData();
      }

      /// <summary>
      /// Left empty because radioButton1_CheckedChanged already reloads whenever the selection
      /// changes.
      /// </summary>
      private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
      {
         
      }

      /// <summary>
      /// Records where the button was pressed, but only while the global ib_checkDwByMouse flag is
      /// set.
      /// </summary>
      private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
      {
          if (!millionaireMain.ib_checkDwByMouse)
          {
              return;
          }
          this.ip_nowMousePosition = e.Location;
      }

      private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
      {
          if (!millionaireMain.ib_checkDwByMouse)
          {
              return;
          }
          // A move event at the same position as the last one recorded is ignored, so F9 is sent
          // only after an actual change of position.
          if (this.ip_nowMousePosition == e.Location)
          {
              return;
          }
          this.ip_nowMousePosition = e.Location;
          // SendKeys.Send delivers F9 to whichever control has focus; neither key handler in this
          // form reacts to F9.
          System.Windows.Forms.SendKeys.Send("{F9}");
      }
      #endregion
	}
}
