/*
 * Shows and edits one month of attendance for every visible employee in a DataWindow grid, with
 * one coded cell per day plus per-row counts of each code. When the year or month changes,
 * loadData reads the month's saved rows from the Jet database and adds empty rows for active
 * employees who have none. It then sorts the grid and recomputes the counts. Edits flip a per-row
 * row_status flag, which labelSave_Click reads to choose between insert, update or skip; after
 * saving it reloads the month. The ib_retrieve flag is raised while the grid is filled from the
 * database so that cell-change handling stays off during the fill.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.OleDb;

namespace millionaireMain
{
	/// <summary>
	/// 근태 관리 폼
	/// </summary>
	public class FormAttendance : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Opened on demand by loadData and labelSave_Click and closed again at the end of each, so
		/// no connection stays open between actions.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// ib_retrieve is true while loadData fills the grid, and the edit handlers return early
		/// while it is set; ii_firstWh switches from 0 to 1 on the first activation.
		/// </summary>
		private bool ib_retrieve = false; private int ii_firstWh = 0;
		/// <summary>
		/// Column name passed to SetSort; it starts as the employee-name column and is replaced by
		/// the header that is double-clicked.
		/// </summary>
		private string is_sort = "e_name";
		/// <summary>
		/// Sort direction, "a" or "d", appended after is_sort in the sort string and flipped on
		/// each header double-click.
		/// </summary>
		private string is_sortType = "a";
		private ArrayList ial_d_name = new ArrayList();
		private ArrayList ial_d_no = new ArrayList();
		private ArrayList ial_p_name = new ArrayList();
		private ArrayList ial_p_no = new ArrayList();
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.ComboBox comboBoxBatchDay;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxBatchType;
		private System.Windows.Forms.Label labelBatchApply;

		private System.ComponentModel.Container components = null;

		public FormAttendance()
		{
			InitializeComponent();			// 폼  초기화

			string is_path = System.Windows.Forms.Application.StartupPath;
			// When the configured folder equals the default-folder marker, the database file is
			// taken from the application's startup folder; otherwise it is taken from the
			// configured folder.
			if (millionaireMain.is_dbFolder == "기본 폴더")
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + is_path + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			else
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";

			// Replaces the library path set in InitializeComponent, so the DataWindow object is
			// loaded from the startup folder at run time.
			dw_list.LibraryList = is_path + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_attendance";

			// Redraw is switched on here because loadData switches it off while filling and on
			// again when done.
			dw_list.SetRedrawOn();						// DW 리드로우
		}

		/// <summary> 
		/// Clean up any resources being used.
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
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormAttendance));
			this.panel2 = new System.Windows.Forms.Panel();
			this.comboBoxMonth = new System.Windows.Forms.ComboBox();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.comboBoxBatchDay = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxBatchType = new System.Windows.Forms.ComboBox();
			this.labelBatchApply = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.labelBatchApply);
			this.panel2.Controls.Add(this.comboBoxBatchType);
			this.panel2.Controls.Add(this.comboBoxBatchDay);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.comboBoxMonth);
			this.panel2.Controls.Add(this.comboBoxYear);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
			this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			// 
			// comboBoxMonth
			// 
			this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonth.Items.AddRange(new object[] {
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
			this.comboBoxMonth.Location = new System.Drawing.Point(88, 8);
			this.comboBoxMonth.MaxDropDownItems = 12;
			this.comboBoxMonth.Name = "comboBoxMonth";
			this.comboBoxMonth.Size = new System.Drawing.Size(76, 20);
			this.comboBoxMonth.TabIndex = 143;
			this.comboBoxMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Items.AddRange(new object[] {
															  "사번",
															  "이름",
															  "주민등록번호",
															  "전화",
															  "휴대전화",
															  "입사일",
															  "퇴사일",
															  "주소",
															  "메모"});
			this.comboBoxYear.Location = new System.Drawing.Point(11, 8);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(76, 20);
			this.comboBoxYear.TabIndex = 142;
			this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(167, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 138;
			this.labelPrint.Text = "프린트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(871, 8);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 129;
			this.labelSave.Text = "저 장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_attendance";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(992, 482);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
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
			// comboBoxBatchDay
			// 
			this.comboBoxBatchDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBatchDay.Items.AddRange(new object[] {
															   "1 일을",
															   "2 일을",
															   "3 일을",
															   "4 일을",
															   "5 일을",
															   "6 일을",
															   "7 일을",
															   "8 일을",
															   "9 일을",
															   "10 일을",
															   "11 일을",
															   "12 일을",
															   "13 일을",
															   "14 일을",
															   "15 일을",
															   "16 일을",
															   "17 일을",
															   "18 일을",
															   "19 일을",
															   "20 일을",
															   "21 일을",
															   "22 일을",
															   "23 일을",
															   "24 일을",
															   "25 일을",
															   "26 일을",
															   "27 일을",
															   "28 일을",
															   "29 일을",
															   "30 일을",
															   "31 일을"});
			this.comboBoxBatchDay.Location = new System.Drawing.Point(332, 8);
			this.comboBoxBatchDay.MaxDropDownItems = 12;
			this.comboBoxBatchDay.Name = "comboBoxBatchDay";
			this.comboBoxBatchDay.Size = new System.Drawing.Size(70, 20);
			this.comboBoxBatchDay.TabIndex = 144;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(264, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 13);
			this.label1.TabIndex = 145;
			this.label1.Text = "일괄 설정 :";
			// 
			// comboBoxBatchType
			// 
			this.comboBoxBatchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBatchType.Items.AddRange(new object[] {
															   "출근으로",
															   "지각으로",
															   "조퇴로",
															   "결근으로",
															   "유급 휴가로",
															   "무급 휴가로",
															   "야근으로",
															   "특근으로"});
			this.comboBoxBatchType.Location = new System.Drawing.Point(406, 8);
			this.comboBoxBatchType.MaxDropDownItems = 12;
			this.comboBoxBatchType.Name = "comboBoxBatchType";
			this.comboBoxBatchType.Size = new System.Drawing.Size(96, 20);
			this.comboBoxBatchType.TabIndex = 146;
			// 
			// labelBatchApply
			// 
			this.labelBatchApply.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelBatchApply.Image = ((System.Drawing.Image)(resources.GetObject("labelBatchApply.Image")));
			this.labelBatchApply.Location = new System.Drawing.Point(503, 7);
			this.labelBatchApply.Name = "labelBatchApply";
			this.labelBatchApply.Size = new System.Drawing.Size(76, 20);
			this.labelBatchApply.TabIndex = 147;
			this.labelBatchApply.Text = "설정하기";
			this.labelBatchApply.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelBatchApply.Click += new System.EventHandler(this.labelBatchApply_Click);
			// 
			// FormAttendance
			// 
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormAttendance";
			this.ShowInTaskbar = false;
			this.Text = "근태 관리";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormAttendance_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		//=====================================================================
		//=========================== 사용자 정의 함수 및 내부 이벤트 처리

		//--------------------------------------------------------------------
		//-------------------------- 폼 로드 : FormCodeManager_Load

		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			// Setup runs only while no month is chosen, and Activated uses the same guard, so
			// whichever handler runs first fills the combos and the other skips this step.
			if( this.comboBoxMonth.SelectedIndex == -1 )
			{
				// The year combo's design-time items are replaced by the years 2000 to 2100, so a
				// selected index maps to a year as index + 2000, which loadData and
				// labelSave_Click rely on.
				this.comboBoxYear.Items.Clear();
				for( int kk=2000; kk<2101; kk++ )
				{
					this.comboBoxYear.Items.Add( kk.ToString() );
				}

				// The year is set first while the month index is still -1, so the year handler
				// returns early; setting the month next fires comboBoxMonth_SelectedIndexChanged,
				// which loads the data.
				this.comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2000;
				this.comboBoxMonth.SelectedIndex = System.DateTime.Now.Month - 1;
			}

			// The dropdown entries for the day columns are built before the data load that
			// follows, so loaded codes have matching display entries.
			this.makeAttendanceTitle();				// 상단 타이틀 만들기
			this.loadData();						// 세부 데이터 내용


			////////////////
			this.comboBoxBatchDay.SelectedIndex = System.DateTime.Now.Day - 1;
			// Defaults for the batch controls: today's day of the month and the first type, whose
			// index 0 becomes code 1 in labelBatchApply_Click.
			this.comboBoxBatchType.SelectedIndex = 0;
		}


		//--------------------------------------------------------------------
		//-------------------------- 날짜별 근태 선택 항목 만들기

		private void makeAttendanceTitle()
		{
			///////////////////////////
			Sybase.DataWindow.DataWindowChild child;
			// Each of the 31 day columns chk1..chk31 has its own child dropdown, and each one gets
			// the same nine entries.
			for( int ii=1; ii<32; ii++ )
			{
				child = this.dw_list.GetChild("chk" + ii.ToString());
				// Each entry pairs a display symbol with a numeric code; codes 1 to 8 are the ones
				// that calculSum counts and that labelBatchApply_Click writes.
				child.InsertRow(1);
				child.SetItemString( 1, "title", "ㆍ");
				child.SetItemDouble( 1, "code", 1 );

				child.InsertRow(2);
				child.SetItemString( 2, "title", "△");
				child.SetItemDouble( 2, "code", 2 );

				child.InsertRow(3);
				child.SetItemString( 3, "title", "／");
				child.SetItemDouble( 3, "code", 3 );

				child.InsertRow(4);
				child.SetItemString( 4, "title", "▲");
				child.SetItemDouble( 4, "code", 4 );

				child.InsertRow(5);
				child.SetItemString( 5, "title", "▨");
				child.SetItemDouble( 5, "code", 5 );

				child.InsertRow(6);
				child.SetItemString( 6, "title", "■");
				child.SetItemDouble( 6, "code", 6 );

				child.InsertRow(7);
				child.SetItemString( 7, "title", "◈");
				child.SetItemDouble( 7, "code", 7 );

				child.InsertRow(8);
				child.SetItemString( 8, "title", "★");
				child.SetItemDouble( 8, "code", 8 );

				// The last entry is a blank title with code 0, the value given to days with no
				// record; calculSum counts it in no total.
				child.InsertRow(9);
				child.SetItemString( 9, "title", " ");
				child.SetItemDouble( 9, "code", 0 );
			}

		}

		//--------------------------------------------------------------------
		//-------------------------- 요일 구하기

		private string getWeek( int ai_year, int ai_month, int ai_day )
		{
			// C# DateTime 기능을 사용해서 해당 날짜의 요일을 가져온다.
			System.DateTime datNow = new System.DateTime(ai_year, ai_month, ai_day);
			// Only Sunday is not matched below, so it gets this default.
			string ls_week = "일";
			switch( datNow.DayOfWeek.ToString() )
			{
				case "Monday":      ls_week = "월"; break;
				case "Tuesday":     ls_week = "화"; break;
				case "Wednesday":   ls_week = "수"; break;
				case "Thursday":    ls_week = "목"; break;
				case "Friday":      ls_week = "금"; break;
				case "Saturday":    ls_week = "토"; break;
			}

			return ls_week;
		}

		//--------------------------------------------------------------------
		//-------------------------- 요일 정수로 구하기 : 0 ~ 6 까지  ( 월요일 = 0 )

		private int getWeekInt( int ai_year, int ai_month, int ai_day )
		{
			// C# DateTime 기능을 사용해서 해당 날짜의 요일을 가져온다.
			System.DateTime datNow = new System.DateTime(ai_year, ai_month, ai_day);
			// Sunday falls through to this default of 6, giving Monday = 0 to Sunday = 6; a month
			// whose 1st is a Wednesday yields 2.
			int li_week = 6;
			switch( datNow.DayOfWeek.ToString() )
			{
				case "Monday":      li_week = 0; break;
				case "Tuesday":     li_week = 1; break;
				case "Wednesday":   li_week = 2; break;
				case "Thursday":    li_week = 3; break;
				case "Friday":      li_week = 4; break;
				case "Saturday":    li_week = 5; break;
			}

			return li_week;
		}




		//--------------------------------------------------------------------
		//-------------------------- 데이타 불러오기

		private void loadData()
		{
			int li_year = this.comboBoxYear.SelectedIndex + 2000;						// 년 정보
			int li_month = this.comboBoxMonth.SelectedIndex + 1;						// 월 정보

			string ls_yearMonth = li_year.ToString() + li_month.ToString() + "01";		// 해당 월의 첫날(1일)
			// Stored in every row's weekChk column so the grid knows the weekday of the 1st for
			// this month.
			int li_firstWeek = this.getWeekInt( li_year, li_month, 1 );					// 해당 월 1일의 정수형 요일

			if( li_month < 10 )
			{
				ls_yearMonth = li_year.ToString() + "0" + li_month.ToString() + "01";		// 해당 월의 첫날(1일)
			}

			////////////////////
			string ls_select = "";
			int li_row = 0;

			// Redraw stays off during the many Modify and SetItem calls below and is switched back
			// on near the end of the method.
			this.dw_list.SetRedrawOff();

			this.dw_list.Modify( "titleText.text = '< " + li_year.ToString() + " 년  " + li_month.ToString() + " 월    근  태  관  리 >'" );

			// All 31 day headers are rewritten for every month. In a 30-day month, for example,
			// day31 gets a blank label and chk31 is hidden.
			for( int ii=1; ii<32; ii++ )
			{
				if( ii > System.DateTime.DaysInMonth( li_year, li_month ) )
				{
					this.dw_list.Modify( "day" + ii.ToString() + ".text = ' '" );
					this.dw_list.Modify( "chk" + ii.ToString() + ".visible = '0'" );
				}
				else
				{
					// The header shows the day number and its weekday name, separated by "~r~r".
					this.dw_list.Modify( "day" + ii.ToString() + ".text = '" + ii.ToString() + "~r~r" + this.getWeek( li_year, li_month, ii ) + "'" );
					this.dw_list.Modify( "chk" + ii.ToString() + ".visible = '1'" );
				}
			}

			//////////////
			ls_select = " select ";
			// Column order matters: a_no, e_name and e_no are reader indexes 0 to 2, so day column
			// chkN is read from index N + 2.
			ls_select = ls_select + "		a.a_no, e.e_name, e.e_no, a.chk1, a.chk2, a.chk3, a.chk4, a.chk5, a.chk6, a.chk7, a.chk8, a.chk9, a.chk10, ";
			ls_select = ls_select + "		a.chk11, a.chk12, a.chk13, a.chk14, a.chk15, a.chk16, a.chk17, a.chk18, a.chk19, a.chk20, ";
			ls_select = ls_select + "		a.chk21, a.chk22, a.chk23, a.chk24, a.chk25, a.chk26, a.chk27, a.chk28, a.chk29, a.chk30, a.chk31 ";
			ls_select = ls_select + "	from ";
			ls_select = ls_select + "		attendanceTable a, employeeTable e";
			ls_select = ls_select + " where ";
			// Only visible employees who already have a record for this year and month are
			// returned here; the second query below adds the rest.
			ls_select = ls_select + "		e.e_visible = 'Y' ";
			ls_select = ls_select + "		and a.e_no = e.e_no ";
			ls_select = ls_select + "		and a.a_year = " + li_year.ToString();
			ls_select = ls_select + "		and a.a_month = " + li_month.ToString();

			if( this.oleDbConnection1.State == ConnectionState.Closed ) // 열려 있지 않으면
				this.oleDbConnection1.Open();

			this.oleDbCommand1 = new OleDbCommand(ls_select, this.oleDbConnection1);
			try
			{
				OleDbDataReader dr = this.oleDbCommand1.ExecuteReader();
				
				// The flag is raised before Reset and the row fill so that the edit handlers
				// ignore the changes made while loading.
				this.ib_retrieve = true;
				this.dw_list.Reset();
				
				while( dr.Read() )
				{
					li_row = this.dw_list.InsertRow(0);
					this.dw_list.SetItemDouble( li_row, "weekChk", li_firstWeek );
					this.dw_list.SetItemDouble( li_row, "a_no", dr.GetInt32(0) );
					this.dw_list.SetItemString( li_row, "e_name", dr.GetString(1) );
					this.dw_list.SetItemDouble( li_row, "e_no", dr.GetInt32(2) );

					for( int ii=1; ii<32; ii++ )
					{
						this.dw_list.SetItemDouble( li_row, "chk" + ii.ToString(), dr.GetInt32( ii+2 ) );
						// The o_chk columns get a copy of the loaded value, kept next to the
						// editable chk value.
						this.dw_list.SetItemDouble( li_row, "o_chk" + ii.ToString(), dr.GetInt32( ii+2 ) );
					}

				}

				dr.Close();
			}
			catch( Exception exp )
			{
				// A failed read only shows the message; the method goes on to the employee query
				// with whatever rows were already loaded.
				MessageBox.Show(exp.Message);			  
			}
			this.oleDbCommand1.Dispose();


			///////////////
			/////////////////////////
			// 전체 직원 가져오기
			ls_select = " select ";
			ls_select = ls_select + "		e_no, e_name ";
			ls_select = ls_select + "	from ";
			ls_select = ls_select + "		employeeTable ";
			ls_select = ls_select + "	where ";
			// Active employees are those whose e_out is a single space; together with e_visible =
			// 'Y' this selects the staff who should appear on the grid.
			ls_select = ls_select + "		e_out = ' ' ";
			ls_select = ls_select + "		and e_visible = 'Y' ";

			this.oleDbCommand1 = new OleDbCommand(ls_select, oleDbConnection1);
			OleDbDataReader dr1 = this.oleDbCommand1.ExecuteReader();

			double ld_temp = 0;
			while( dr1.Read() )
			{
				// FindRow returns a value of 0 or less when the employee has no row for this
				// month; only then is a new row added.
				li_row = this.dw_list.FindRow("e_no = " + dr1.GetInt32(0).ToString(), 1, this.dw_list.RowCount + 1 );

				if( li_row <= 0 )
				{
					li_row = this.dw_list.InsertRow(0);
					this.dw_list.SetItemDouble( li_row, "weekChk", li_firstWeek );
					this.dw_list.SetItemString( li_row, "e_name", dr1.GetString(1) );
					this.dw_list.SetItemDouble( li_row, "e_no", dr1.GetInt32(0) );
					// Row status "I" makes labelSave_Click insert a new attendance record for this
					// employee instead of updating one.
					this.dw_list.SetItemString( li_row, "row_status", "I" );

					////////////
					for( int ii=1; ii<32; ii++ )
					{
						// New rows start with every day at code 0, the blank entry, so all of
						// their counts come out as zero.
						this.dw_list.SetItemDouble( li_row, "chk" + ii.ToString(), ld_temp );
						this.dw_list.SetItemDouble( li_row, "o_chk" + ii.ToString(), ld_temp );
					}
				}
			}
			dr1.Close();
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();


			// The flag is cleared only after both queries, so rows added by the second query are
			// not treated as user edits.
			this.ib_retrieve = false;
			this.sortList();
			this.dw_list.SetRedrawOn();
			this.dw_list.Refresh();

			// Counts are computed after sorting, so makeStatus walks the final row order;
			// calculSum only writes the row it is given.
			this.makeStatus();			// 통계 내용 만들기

		}

		//--------------------------------------------------------------------
		//-------------------------- 라인별 통계 만들기

		private void makeStatus()
		{
			// DataWindow rows are numbered from 1, so the loop runs from 1 to RowCount.
			for( int ii=1; ii < (this.dw_list.RowCount + 1); ii++ )
			{
				this.calculSum( ii );
			}
		}


		//--------------------------------------------------------------------
		//-------------------------- 합계 구하기

		private void calculSum( int ai_row )
		{
			int i_1 = 0;
			int i_2 = 0;
			int i_3 = 0;
			int i_4 = 0;
			int i_5 = 0;
			int i_6 = 0;
			int i_7 = 0;
			int i_8 = 0;
			
			// Each of the 31 day columns adds to the counter for its code. For example, days coded
			// 1, 1, 4 and the rest 0 give status1 = 2, status4 = 1 and all other counts 0; codes
			// outside 1 to 8 are not counted.
			for( int ii=1; ii<32; ii++ )
			{
				if( this.dw_list.GetItemDouble( ai_row, "chk" + ii.ToString() ) == 1 )
				{
					i_1 = i_1 + 1;
				}
				else if( this.dw_list.GetItemDouble( ai_row, "chk" + ii.ToString() ) == 2 )
				{
					i_2 = i_2 + 1;
				}
				else if( this.dw_list.GetItemDouble( ai_row, "chk" + ii.ToString() ) == 3 )
				{
					i_3 = i_3 + 1;
				}
				else if( this.dw_list.GetItemDouble( ai_row, "chk" + ii.ToString() ) == 4 )
				{
					i_4 = i_4 + 1;
				}
				else if( this.dw_list.GetItemDouble( ai_row, "chk" + ii.ToString() ) == 5 )
				{
					i_5 = i_5 + 1;
				}
				else if( this.dw_list.GetItemDouble( ai_row, "chk" + ii.ToString() ) == 6 )
				{
					i_6 = i_6 + 1;
				}
				else if( this.dw_list.GetItemDouble( ai_row, "chk" + ii.ToString() ) == 7 )
				{
					i_7 = i_7 + 1;
				}
				else if( this.dw_list.GetItemDouble( ai_row, "chk" + ii.ToString() ) == 8 )
				{
					i_8 = i_8 + 1;
				}
			}

			// The counts are written to status1..status8, which labelSave_Click stores together
			// with the day columns.
			this.dw_list.SetItemDouble( ai_row, "status1", i_1 );
			this.dw_list.SetItemDouble( ai_row, "status2", i_2 );
			this.dw_list.SetItemDouble( ai_row, "status3", i_3 );
			this.dw_list.SetItemDouble( ai_row, "status4", i_4 );
			this.dw_list.SetItemDouble( ai_row, "status5", i_5 );
			this.dw_list.SetItemDouble( ai_row, "status6", i_6 );
			this.dw_list.SetItemDouble( ai_row, "status7", i_7 );
			this.dw_list.SetItemDouble( ai_row, "status8", i_8 );
		}


		//--------------------------------------------------------------------
		//------------------ 소팅

		private void sortList()
		{
			if( this.dw_list.RowCount > 0 )
			{
				// The sort string is the column name followed by the direction, for example
				// "e_name a". The guard skips sorting when the grid is empty.
				this.dw_list.SetSort( this.is_sort + " " + is_sortType );
				this.dw_list.Sort();
			}
		}


		//--------------------------------------------------------------------
		//-------------------------- 저장 버튼 이벤트

		private void labelSave_Click(object sender, System.EventArgs e)
		{
			int li_year = this.comboBoxYear.SelectedIndex + 2000;						// 년 정보
			int li_month = this.comboBoxMonth.SelectedIndex + 1;						// 월 정보

			// Commits any cell still being edited so its value is read by the loop below.
			this.dw_list.AcceptText();

			string ls_result = "";
			if( this.oleDbConnection1.State == ConnectionState.Closed ) // 열려 있지 않으면
				this.oleDbConnection1.Open();
			for( int ii = 1; ii <( this.dw_list.RowCount + 1 ); ii++ )
			{

				// Rows are written according to row_status: "N" is skipped, "I" is inserted, and
				// any other value is updated by a_no.
				if( this.dw_list.GetItemString( ii, "row_status") == "N" )		// 변경 없음
				{	
					continue;
				}
				else if( this.dw_list.GetItemString( ii, "row_status") == "I" )	// Insert
				{
					ls_result = " insert into attendanceTable";
					ls_result = ls_result + "		(e_no, a_year, a_month, chk1,  chk2, chk3, chk4, chk5, chk6, chk7, chk8, chk9, chk10,";
					ls_result = ls_result + "		chk11,  chk12, chk13, chk14, chk15, chk16, chk17, chk18, chk19, chk20,";
					ls_result = ls_result + "		chk21,  chk22, chk23, chk24, chk25, chk26, chk27, chk28, chk29, chk30, chk31, ";
					ls_result = ls_result + "		status1, status2, status3, status4, status5, status6, status7, status8) ";
					ls_result = ls_result + "	values ";
					ls_result = ls_result + "		(@e_no, @a_year, @a_month, @chk1,  @chk2, @chk3, @chk4, @chk5, @chk6, @chk7, @chk8, @chk9, @chk10,";
					ls_result = ls_result + "		@chk11,  @chk12, @chk13, @chk14, @chk15, @chk16, @chk17, @chk18, @chk19, @chk20,";
					ls_result = ls_result + "		@chk21,  @chk22, @chk23, @chk24, @chk25, @chk26, @chk27, @chk28, @chk29, @chk30, @chk31, ";
					ls_result = ls_result + "		@status1, @status2, @status3, @status4, @status5, @status6, @status7, @status8) ";

					this.oleDbCommand1 = new OleDbCommand(ls_result, oleDbConnection1);

					// OleDb parameters are bound by position, not by name, so they are added in
					// exactly the order of the placeholders in the insert text.
					this.oleDbCommand1.Parameters.Add( "@e_no", this.dw_list.GetItemDouble( ii, "e_no" ) );
					this.oleDbCommand1.Parameters.Add( "@a_year", li_year );
					this.oleDbCommand1.Parameters.Add( "@a_month", li_month );

					for( int jj=1; jj<32; jj++ )
					{
						this.oleDbCommand1.Parameters.Add( "@chk" + jj.ToString(), this.dw_list.GetItemDouble( ii, "chk" + jj.ToString() ) );
					}

					this.oleDbCommand1.Parameters.Add( "@status1", this.dw_list.GetItemDouble( ii, "status1" ) );
					this.oleDbCommand1.Parameters.Add( "@status2", this.dw_list.GetItemDouble( ii, "status2" ) );
					this.oleDbCommand1.Parameters.Add( "@status3", this.dw_list.GetItemDouble( ii, "status3" ) );
					this.oleDbCommand1.Parameters.Add( "@status4", this.dw_list.GetItemDouble( ii, "status4" ) );
					this.oleDbCommand1.Parameters.Add( "@status5", this.dw_list.GetItemDouble( ii, "status5" ) );
					this.oleDbCommand1.Parameters.Add( "@status6", this.dw_list.GetItemDouble( ii, "status6" ) );
					this.oleDbCommand1.Parameters.Add( "@status7", this.dw_list.GetItemDouble( ii, "status7" ) );
					this.oleDbCommand1.Parameters.Add( "@status8", this.dw_list.GetItemDouble( ii, "status8" ) );

					this.oleDbCommand1.ExecuteNonQuery();
					this.oleDbCommand1.Dispose();
				}
				else																// Update
				{
					ls_result = " update ";
					ls_result = ls_result + "		attendanceTable ";
					ls_result = ls_result + "	set ";
					ls_result = ls_result + "		chk1 = @chk1, ";
					ls_result = ls_result + "		chk2 = @chk2, ";
					ls_result = ls_result + "		chk3 = @chk3, ";
					ls_result = ls_result + "		chk4 = @chk4, ";
					ls_result = ls_result + "		chk5 = @chk5, ";
					ls_result = ls_result + "		chk6 = @chk6, ";
					ls_result = ls_result + "		chk7 = @chk7, ";
					ls_result = ls_result + "		chk8 = @chk8, ";
					ls_result = ls_result + "		chk9 = @chk9, ";
					ls_result = ls_result + "		chk10 = @chk10, ";
					ls_result = ls_result + "		chk11 = @chk11, ";
					ls_result = ls_result + "		chk12 = @chk12, ";
					ls_result = ls_result + "		chk13 = @chk13, ";
					ls_result = ls_result + "		chk14 = @chk14, ";
					ls_result = ls_result + "		chk15 = @chk15, ";
					ls_result = ls_result + "		chk16 = @chk16, ";
					ls_result = ls_result + "		chk17 = @chk17, ";
					ls_result = ls_result + "		chk18 = @chk18, ";
					ls_result = ls_result + "		chk19 = @chk19, ";
					ls_result = ls_result + "		chk20 = @chk20, ";
					ls_result = ls_result + "		chk21 = @chk21, ";
					ls_result = ls_result + "		chk22 = @chk22, ";
					ls_result = ls_result + "		chk23 = @chk23, ";
					ls_result = ls_result + "		chk24 = @chk24, ";
					ls_result = ls_result + "		chk25 = @chk25, ";
					ls_result = ls_result + "		chk26 = @chk26, ";
					ls_result = ls_result + "		chk27 = @chk27, ";
					ls_result = ls_result + "		chk28 = @chk28, ";
					ls_result = ls_result + "		chk29 = @chk29, ";
					ls_result = ls_result + "		chk30 = @chk30, ";
					ls_result = ls_result + "		chk31 = @chk31, ";
					ls_result = ls_result + "		status1 = @status1, ";
					ls_result = ls_result + "		status2 = @status2, ";
					ls_result = ls_result + "		status3 = @status3, ";
					ls_result = ls_result + "		status4 = @status4, ";
					ls_result = ls_result + "		status5 = @status5, ";
					ls_result = ls_result + "		status6 = @status6, ";
					ls_result = ls_result + "		status7 = @status7, ";
					ls_result = ls_result + "		status8 = @status8 ";
					ls_result = ls_result + "	where ";
					ls_result = ls_result + "		a_no = @a_no ";
					// The update sets every day column and count by a_no, so a changed row is
					// rewritten as a whole.
					this.oleDbCommand1 = new OleDbCommand(ls_result, oleDbConnection1);

					for( int jj=1; jj<32; jj++ )
					{
						this.oleDbCommand1.Parameters.Add( "@chk" + jj.ToString(), this.dw_list.GetItemDouble( ii, "chk" + jj.ToString() ) );
					}

					this.oleDbCommand1.Parameters.Add( "@status1", this.dw_list.GetItemDouble( ii, "status1" ) );
					this.oleDbCommand1.Parameters.Add( "@status2", this.dw_list.GetItemDouble( ii, "status2" ) );
					this.oleDbCommand1.Parameters.Add( "@status3", this.dw_list.GetItemDouble( ii, "status3" ) );
					this.oleDbCommand1.Parameters.Add( "@status4", this.dw_list.GetItemDouble( ii, "status4" ) );
					this.oleDbCommand1.Parameters.Add( "@status5", this.dw_list.GetItemDouble( ii, "status5" ) );
					this.oleDbCommand1.Parameters.Add( "@status6", this.dw_list.GetItemDouble( ii, "status6" ) );
					this.oleDbCommand1.Parameters.Add( "@status7", this.dw_list.GetItemDouble( ii, "status7" ) );
					this.oleDbCommand1.Parameters.Add( "@status8", this.dw_list.GetItemDouble( ii, "status8" ) );
					// @a_no is added last because it fills the last placeholder, the one in the
					// where clause.
					this.oleDbCommand1.Parameters.Add( "@a_no", this.dw_list.GetItemDouble( ii, "a_no" ) );

					this.oleDbCommand1.ExecuteNonQuery();
					this.oleDbCommand1.Dispose();
				}
			}
			this.oleDbConnection1.Close();

			// Reloading reads back the inserted records with their a_no values and resets the row
			// statuses from the database.
			this.loadData();
			MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
		
		}

		//--------------------------------------------------------------------
		//-------------------------- 컬럼이 바뀔 때 이벤트 처리

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			// Changes made by loadData while it fills the grid are ignored here.
			if( this.ib_retrieve )
				return;

			// AcceptText moves the new value into the row's buffer so calculSum reads it and not
			// the old one.
			this.dw_list.AcceptText();
			this.calculSum( e.RowNumber );

			// 변경 모드로 변경				
			if( this.dw_list.GetItemString( e.RowNumber, "row_status") == "N" )
				this.dw_list.SetItemString( e.RowNumber, "row_status", "U" );

		}

		//--------------------------------------------------------------------
		//-------------------------- 맨 처음 클릭 할 때 

		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if( this.ib_retrieve )
				return;
		}


		//====================================================================
		//=================== 자동으로 이벤트 처리

		//--------------------------------------------------------------------
		//-------------------------- 활성화 : FormAttendance_Activated

		private void FormAttendance_Activated(object sender, System.EventArgs e)
		{
			if( this.comboBoxMonth.SelectedIndex == -1 )
			{
				this.comboBoxYear.Items.Clear();
				for( int kk=2000; kk<2101; kk++ )
				{
					this.comboBoxYear.Items.Add( kk.ToString() );
				}

				this.comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2000;
				this.comboBoxMonth.SelectedIndex = System.DateTime.Now.Month - 1;
			}

			// Only the first activation reloads from the database, so edits in the grid are kept
			// when the form regains focus.
			if( this.ii_firstWh == 0 )
			{
				// Set before loading so that later activations skip the reload.
				this.ii_firstWh = 1;
				this.loadData();						// 세부 데이터 내용
			}
			// Gives the grid keyboard focus so the F2 and F8 shortcuts reach
			// dw_list_DataWindowKeyDown.
			this.dw_list.Focus();
		}

		//--------------------------------------------------------------------
		//-------------------------- 프린트 버튼 클릭 이벤트 처리

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			//////////////
			// 값 대입

			string ls_result = System.DateTime.Now.Year.ToString() + " 년 " + System.DateTime.Now.Month.ToString() + " 월 " + System.DateTime.Now.Day.ToString() + " 일";
			////////////////////////
			dw_list.Modify("t_company.text = '" + millionaireMain.is_name + "'");

			////////////////////////////
			// Print
			try
			{
				// Any exception from printing is caught and reported as a print problem.
				dw_list.PrintDialog(true);
			}
			catch( Exception)
			{
				MessageBox.Show(("프린트에 문제가 있습니다."), "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
			}
		}


		//--------------------------------------------------------------------
		//-------------------------- 소팅 하기 

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			// Sorting is driven by object names: a header named after a column with a _tt1 or _tt2
			// suffix sorts by that column.
			string ls_objName = this.dw_list.ObjectUnderMouse.Gob.Name ;

			///////////
			if( ls_objName.EndsWith("_tt1") || ls_objName.EndsWith("_tt2") == true )
			{
				// Each qualifying double-click flips the direction, so the first one on a column
				// after loading sorts descending, because is_sortType starts as "a".
				if( this.is_sortType == "d" )
				{
					this.is_sortType = "a";
				}
				else
				{
					this.is_sortType = "d";
				}
				// The suffix is removed to get the column name; for example "e_name_tt1" gives
				// "e_name".
				this.is_sort = ls_objName.Replace( "_tt1", "" ).Replace( "_tt2", "" );
		
				this.sortList();
			}

		}


		//--------------------------------------------------------------------
		//-------------------------- 단축키 처리 : F2 저장, F8 프린트
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The same handler is wired to the year and month combos, so the shortcuts also work
			// while a combo has focus. The null event args are not used by either target handler.
			if( e.KeyCode == System.Windows.Forms.Keys.F2 )
				this.labelSave_Click( sender, null );
			else if( e.KeyCode == System.Windows.Forms.Keys.F8 )
				this.labelPrint_Click( sender, null );
		}

		//--------------------------------------------------------------------
		//-------------------------- other function
		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}
		//--------------------------------------------------------------------
		//-------------------------- 년도 콤보 변경 이벤트
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Returns while the month is still unset, which happens during the combo setup in Load
			// or Activated; with both combos set, any change reloads the month and drops unsaved
			// edits.
			if( this.comboBoxMonth.SelectedIndex == -1 )
				return;

			this.loadData();						// 세부 데이터 내용
		}

		//--------------------------------------------------------------------
		//-------------------------- 월별 콤보 변경 이벤트
		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Choosing a new month reloads from the database, so grid edits not yet saved are
			// replaced.
			if( this.comboBoxMonth.SelectedIndex == -1 )
				return;

			this.loadData();						// 세부 데이터 내용
		}

		//--------------------------------------------------------------------
		//-------------------------- 일괄 설정하기 클릭 했을 때
		private void labelBatchApply_Click(object sender, System.EventArgs e)
		{
			// Both indexes are turned into values: the day index + 1 names the column chk1..chk31,
			// and the type index + 1 matches dropdown codes 1 to 8 in the order of the combo's
			// items.
			int li_day = this.comboBoxBatchDay.SelectedIndex + 1;
			int li_type = this.comboBoxBatchType.SelectedIndex + 1;

			for( int ii=1; ii < (this.dw_list.RowCount + 1); ii++ )
			{
				// The chosen day is overwritten on every row, including rows already marked "I".
				this.dw_list.SetItemDouble( ii, "chk" + li_day.ToString(), li_type );
				
				// 변경 모드로 변경				
				if( this.dw_list.GetItemString( ii, "row_status") == "N" )
					this.dw_list.SetItemString( ii, "row_status", "U" );

				// The counts are recomputed here for each row, because the value was set from code
				// and not through a cell edit.
				this.calculSum( ii );
			}
			this.dw_list.AcceptText();
		}




	}
}
