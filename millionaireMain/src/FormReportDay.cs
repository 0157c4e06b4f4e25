/*
 * Shows a one-day report in a DataWindow grid, read from an Access/Jet database file, with a date
 * picked through year, month and day combo boxes. The constructor builds the connection string and
 * fills the date pickers. The Load handler reads setUpTable to choose between the two radio-button
 * modes, fills the p_no dropdown and calls loadData. loadData runs three queries over notedata and
 * tags their rows with codetype 1, 2 or 3, and can add a carry-over row. The ib_load flag stops
 * the event handlers from reloading while controls are being set in code. A search chosen through
 * FormSearchSort is stored in ii_searchType and is_searchData, applied to one loadData call and
 * then cleared; every method opens and closes the one shared oleDbConnection1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Security.Cryptography;
using Sybase.DataWindow;
using Microsoft.Win32.SafeHandles;

namespace millionaireMain
{
	public class FormReportDay : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.ComboBox comboBoxDay;
		private System.Windows.Forms.CheckBox checkBoxShowPreviousMoney;
		private System.Windows.Forms.CheckBox checkBoxIncludePaid;
		private System.Windows.Forms.Label labelSearchSort;
		private System.Windows.Forms.Label labelSaveExcel;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		int ii_radio = 1;
		/// <summary>
		/// While true, the combo and radio handlers return early, so setting controls in code does
		/// not reload the grid.
		/// </summary>
		bool ib_load = true;
		/// <summary>
		/// -1 means no filter; 0 to 3 pick the extra WHERE clause in loadData and the parameter
		/// form in addSearchParameter.
		/// </summary>
		int ii_searchType = -1;
		string is_searchData = "";

		/// <summary>
		/// Builds the connection and the grid binding, then sets the date pickers to today with
		/// ib_load raised, so no load runs until the Load handler.
		/// </summary>
		public FormReportDay()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			string strTemporaryPath = Application.StartupPath;

			// If the shared is_dbFolder holds this literal, the database file is taken from the
			// start-up folder; otherwise it is taken from that folder.
			if( millionaireMain.is_dbFolder == "기본 폴더" )
			{
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + strTemporaryPath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			// Replaces the designer's library path with the .pbl that sits next to the executable.
			this.dw_list.LibraryList = strTemporaryPath + "\\millionaire.pbl";
			this.dw_list.DataWindowObject = "dw_report_day";
			this.dw_list.SetRedrawOn();

			ib_load = true;

			// Adds years 2005 to 2100, 96 items, so a year's index is year - 2005 and loadData
			// reverses it by adding 2005.
			for( int ii = 2005; ii < 2101; ii++ )
			{
				this.comboBoxYear.Items.Add( ii.ToString() + " 년" );
			}
			// Example: in 2024 this selects index 19, "2024 년".
			this.comboBoxYear.SelectedIndex = System.DateTime.Now.Year -2005;
            // The day combo is empty until this line: setting the month raises
            // comboBoxMonth_SelectedIndexChanged, which fills comboBoxDay with that month's days
            // before it checks ib_load. That is what makes the next line's index valid.
            this.comboBoxMonth.SelectedIndex = System.DateTime.Now.Month - 1;
			this.comboBoxDay.SelectedIndex = System.DateTime.Now.Day - 1;
			// Writes the chosen date into the report's t_date header text; the combo handlers
			// repeat this whenever the date changes.
			this.dw_list.Modify( "t_date.text = '일 자 : " + this.comboBoxYear.SelectedItem.ToString() + " " + this.comboBoxMonth.SelectedItem.ToString() + " " + this.comboBoxDay.SelectedItem.ToString() + "'" );
			ib_load = false;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormReportDay));
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.labelSaveExcel = new System.Windows.Forms.Label();
            this.labelSearchSort = new System.Windows.Forms.Label();
            this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
            this.checkBoxShowPreviousMoney = new System.Windows.Forms.CheckBox();
            this.comboBoxDay = new System.Windows.Forms.ComboBox();
            this.comboBoxMonth = new System.Windows.Forms.ComboBox();
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.labelPrint = new System.Windows.Forms.Label();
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
            this.panel2.Controls.Add(this.radioButton2);
            this.panel2.Controls.Add(this.radioButton1);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.labelSaveExcel);
            this.panel2.Controls.Add(this.labelSearchSort);
            this.panel2.Controls.Add(this.checkBoxIncludePaid);
            this.panel2.Controls.Add(this.checkBoxShowPreviousMoney);
            this.panel2.Controls.Add(this.comboBoxDay);
            this.panel2.Controls.Add(this.comboBoxMonth);
            this.panel2.Controls.Add(this.comboBoxYear);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1008, 36);
            this.panel2.TabIndex = 135;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // radioButton2
            // 
            this.radioButton2.BackColor = System.Drawing.Color.Transparent;
            this.radioButton2.Location = new System.Drawing.Point(330, 9);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(131, 19);
            this.radioButton2.TabIndex = 153;
            this.radioButton2.Text = "현금출납부";
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.BackColor = System.Drawing.Color.Transparent;
            this.radioButton1.Location = new System.Drawing.Point(255, 9);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(72, 19);
            this.radioButton1.TabIndex = 152;
            this.radioButton1.Text = "간편장부";
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(186, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 15);
            this.label1.TabIndex = 151;
            this.label1.Text = "결산 대상 :";
            // 
            // labelSaveExcel
            // 
            this.labelSaveExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSaveExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelSaveExcel.Image")));
            this.labelSaveExcel.Location = new System.Drawing.Point(920, 7);
            this.labelSaveExcel.Name = "labelSaveExcel";
            this.labelSaveExcel.Size = new System.Drawing.Size(76, 20);
            this.labelSaveExcel.TabIndex = 150;
            this.labelSaveExcel.Text = "엑셀로 저장";
            this.labelSaveExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSaveExcel.Click += new System.EventHandler(this.labelSaveExcel_Click);
            // 
            // labelSearchSort
            // 
            this.labelSearchSort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSearchSort.Image = ((System.Drawing.Image)(resources.GetObject("labelSearchSort.Image")));
            this.labelSearchSort.Location = new System.Drawing.Point(841, 7);
            this.labelSearchSort.Name = "labelSearchSort";
            this.labelSearchSort.Size = new System.Drawing.Size(76, 20);
            this.labelSearchSort.TabIndex = 149;
            this.labelSearchSort.Text = "검색";
            this.labelSearchSort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSearchSort.Click += new System.EventHandler(this.labelSearchSort_Click);
            // 
            // checkBoxIncludePaid
            // 
            this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxIncludePaid.Checked = true;
            this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludePaid.Location = new System.Drawing.Point(559, 7);
            this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
            this.checkBoxIncludePaid.Size = new System.Drawing.Size(202, 24);
            this.checkBoxIncludePaid.TabIndex = 143;
            this.checkBoxIncludePaid.Text = "미수/미결금은 정산된 금액 적용";
            this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
            // 
            // checkBoxShowPreviousMoney
            // 
            this.checkBoxShowPreviousMoney.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxShowPreviousMoney.Location = new System.Drawing.Point(469, 7);
            this.checkBoxShowPreviousMoney.Name = "checkBoxShowPreviousMoney";
            this.checkBoxShowPreviousMoney.Size = new System.Drawing.Size(90, 24);
            this.checkBoxShowPreviousMoney.TabIndex = 139;
            this.checkBoxShowPreviousMoney.Text = "이월금 출력";
            this.checkBoxShowPreviousMoney.CheckedChanged += new System.EventHandler(this.checkBoxShowPreviousMoney_CheckedChanged);
            // 
            // comboBoxDay
            // 
            this.comboBoxDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDay.Location = new System.Drawing.Point(130, 8);
            this.comboBoxDay.MaxDropDownItems = 15;
            this.comboBoxDay.Name = "comboBoxDay";
            this.comboBoxDay.Size = new System.Drawing.Size(51, 20);
            this.comboBoxDay.TabIndex = 138;
            this.comboBoxDay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.comboBoxDay.SelectedIndexChanged += new System.EventHandler(this.comboBoxDay_SelectedIndexChanged);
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
            this.comboBoxMonth.Location = new System.Drawing.Point(75, 8);
            this.comboBoxMonth.MaxDropDownItems = 12;
            this.comboBoxMonth.Name = "comboBoxMonth";
            this.comboBoxMonth.Size = new System.Drawing.Size(54, 20);
            this.comboBoxMonth.TabIndex = 137;
            this.comboBoxMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.Location = new System.Drawing.Point(9, 8);
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(65, 20);
            this.comboBoxYear.TabIndex = 136;
            this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(762, 7);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(76, 20);
            this.labelPrint.TabIndex = 129;
            this.labelPrint.Text = "프 린 트";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_report_day";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 0);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_list.Size = new System.Drawing.Size(1008, 482);
            this.dw_list.TabIndex = 3;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dw_list);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1008, 482);
            this.panel1.TabIndex = 136;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "일일결산서.xls";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // FormReportDay
            // 
            this.ClientSize = new System.Drawing.Size(1008, 518);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormReportDay";
            this.ShowInTaskbar = false;
            this.Text = "일일 결산서";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormCodeManager_Load);
            this.Activated += new System.EventHandler(this.FormReportDay_Activated);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reads two setup values, fills the grid and shows a loading form while it works. ib_load
		/// is raised first, so checking a radio button here does not run its handler.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			String ls_sql = "";
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            ls_sql = " select ";
            ls_sql += "		reportDayOption ";
            ls_sql += "	from ";
            ls_sql += "		setUpTable ";
            oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
            ib_load = true;

            // A reportDayOption of "1" starts the form in radioButton1 mode; any other value
            // starts it in radioButton2 mode.
            if (oleDbCommand1.ExecuteScalar().ToString() == "1")
            {
                this.radioButton1.Checked = true;
            }
            else
            {
                this.radioButton2.Checked = true;
            }
            oleDbCommand1.Dispose();

            ls_sql = " select ";
            ls_sql += "		notSyncro ";
            ls_sql += "	from ";
            ls_sql += "		setUpTable ";
            oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

            // Unless notSyncro is "Y", radioButton2 is disabled and relabelled, and radioButton1
            // is forced on even if reportDayOption chose radioButton2. FormReportDay_Activated
            // repeats this check.
            if (oleDbCommand1.ExecuteScalar().ToString() == "Y")
            {
                this.radioButton2.Enabled = true;
                this.radioButton2.Text = "현금출납부"; 
            }
            else
            {
                this.radioButton1.Checked = true;
                this.radioButton2.Enabled = false;
                this.radioButton2.Text = "현금출납부(연동중)";
            }
            oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();

			ib_load = false;

            // 로딩 화면
            FormLoading formLoading = new FormLoading();
            formLoading.Show();

			// loadProjectList fills the p_no dropdown before loadData fills the rows. loadCodeList
			// has an empty body.
			this.loadCodeList();
			this.loadProjectList();
			this.loadData();

            formLoading.Close();
		}

		private void loadCodeList()
		{
		}

		/// <summary>
		/// Fills the child DataWindow behind the p_no column with projects whose p_visible and
		/// p_status are both 'Y', sorted by name.
		/// </summary>
		private void loadProjectList()
		{
			Sybase.DataWindow.DataWindowChild dwc_temporary;
			dwc_temporary = this.dw_list.GetChild( "p_no" );

			if( this.oleDbConnection1.State == ConnectionState.Closed )
			{
				this.oleDbConnection1.Open();
			}

			try
			{
				string ls_sql = " select " +
					"		p_no, p_name " +
					"	from " +
					"		projectManager " +
					" where " +
					"		p_visible = 'Y' " +
					"		and p_status = 'Y' " +
					" order by " +
					"		p_name asc";
			
				oleDbCommand1 = new OleDbCommand( ls_sql, this.oleDbConnection1 );

				int li_row;
				OleDbDataReader oleDbDataReader1;
				oleDbDataReader1 = oleDbCommand1.ExecuteReader();

				// The first row added has p_no 0 and a blank name, so grid rows with p_no 0, such
				// as the carry-over row, show a blank project. InsertRow(0) appends after the last
				// row.
				dwc_temporary.Reset();
				li_row = dwc_temporary.InsertRow( 0 );
				dwc_temporary.SetItemDouble( li_row, "p_no", 0 );
				dwc_temporary.SetItemString( li_row, "p_name", " " );

				while( oleDbDataReader1.Read() )
				{
					li_row = dwc_temporary.InsertRow( 0 );
					dwc_temporary.SetItemDouble( li_row, "p_no", oleDbDataReader1.GetInt32(0) );
					dwc_temporary.SetItemString( li_row, "p_name", oleDbDataReader1.GetString(1) );
				}

				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();
			}
			catch(Exception ex)
			{
				// Any failure is only shown as a message; the connection is still closed below.
				MessageBox.Show( ex.Message );
			}

			this.oleDbConnection1.Close();
			this.dw_list.AcceptText();
			this.dw_list.Refresh();
		}

		/// <summary>
		/// Adds the single value for the "?" placeholder that loadData appends for the same
		/// ii_searchType. OleDb matches "?" by position, so the parameter name has no effect. For
		/// -1 or any other type nothing is added, and loadData adds no placeholder in that case
		/// either.
		/// </summary>
		private void addSearchParameter( OleDbCommand command )
		{
			string ls_searchData = this.is_searchData ?? "";

			if( this.ii_searchType == 0 )
			{
				command.Parameters.AddWithValue( "@searchData", ls_searchData );
			}
			else if( this.ii_searchType == 1 || this.ii_searchType == 2 )
			{
				// Types 1 and 2 feed a LIKE clause, so the text is wrapped: "abc" becomes "%abc%"
				// and matches it anywhere in the column.
				command.Parameters.AddWithValue( "@searchData", "%" + ls_searchData + "%" );
			}
			else if( this.ii_searchType == 3 )
			{
				int li_receipt;

				// Type 3 compares against noterecipt, so the value is sent as an integer when it
				// parses, for example "123" becomes 123; otherwise the raw text is sent.
				if( int.TryParse( ls_searchData, out li_receipt ) )
				{
					command.Parameters.AddWithValue( "@searchData", li_receipt );
				}
				else
				{
					command.Parameters.AddWithValue( "@searchData", ls_searchData );
				}
			}
		}

		/// <summary>
		/// Clears and refills the grid for the selected day from three queries, adds a carry-over
		/// row if the box for it is checked, and then clears any search filter. Redraw is switched
		/// off while the rows are added.
		/// </summary>
		private void loadData()
		{
			string ls_sql = "";
			int li_row = 0;
			int li_year = this.comboBoxYear.SelectedIndex + 2005;
			int li_month = this.comboBoxMonth.SelectedIndex + 1;
			int li_day = this.comboBoxDay.SelectedIndex + 1;
			string ls_codetype = "" ;

			if( this.oleDbConnection1.State == ConnectionState.Closed )
			{
				this.oleDbConnection1.Open();
			}
			
			this.dw_list.SetRedrawOff();
			this.dw_list.Reset();

			// Builds a yyyymmdd key. For example, 2024, 3, 7 gives "20243", which is 5 long and so
			// becomes "202403", then "20240307". Months 10 to 12 already give 6 characters and are
			// not padded.
			string ls_first = li_year.ToString() + li_month.ToString();
			
			if( ls_first.Length == 5 )
			{
				ls_first = li_year.ToString() + "0" + li_month.ToString();
			}

			if( li_day < 10 )
			{
				ls_first = ls_first + "0" + li_day.ToString();
			}
			else
			{ 
				ls_first = ls_first + li_day.ToString();
			}

			// Both ends of the BETWEEN are the same key, so each query covers only the selected
			// day. notedate is compared as text.
			string ls_second = ls_first;

			//매출
			if( radioButton1.Checked )
			{
				ls_sql = " select " +
					"		cm.codename, nd.noteCompany, nd.notedetail, nd.noterecipt, nd.p_no, nd.a_money, nd.a_tax, nd.paidMoney, nd.noteMemo, nd.a_cashNoteMoney, nd.clientmemo " +
					"	from " +
					"		notedata nd, codeManager cm" +
					"	where " +
					"		nd.a_money + nd.a_tax + nd.a_cashNoteMoney <> 0 " +
					"		and nd.codeid = cm.codeid " +
					"		and nd.cashNoteOnly = 'N' ";
			}
			else
			{
				ls_sql = " select " +
					"		' ', nd.noteCompany, nd.notedetail, nd.noterecipt, nd.p_no, nd.a_money, nd.a_tax, nd.paidMoney, nd.noteMemo, nd.a_cashNoteMoney, nd.clientmemo " +
					"	from " +
					"		notedata nd" +
					"	where " +
					"		nd.a_money + nd.a_tax + nd.a_cashNoteMoney <> 0 " +
					"		and nd.cashNoteOnly = 'Y' ";
			}

			// The search clause goes before the date clause and adds exactly one "?", matching the
			// one parameter that addSearchParameter adds.
			if( this.ii_searchType > -1 )
			{
				if( this.ii_searchType == 0 )
				{
					ls_sql += "		and nd.codeid = ? ";
				}
				else if( this.ii_searchType == 1 )
				{
					ls_sql += "		and nd.notecompany like ? ";
				}
				else if( this.ii_searchType == 2 )
				{
					ls_sql += "		and nd.notedetail like ? ";
				}
				else if( this.ii_searchType == 3 )
				{
					ls_sql += "		and nd.noterecipt = ? ";
				}
			}

			ls_sql += "		and nd.notedate between '" + ls_first + "' and '" + ls_second + "'" ;

			oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			this.addSearchParameter( oleDbCommand1 );
			OleDbDataReader oleDbDataReader1;
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			// Rows from this first query get codetype "1" and the dataText label set below; the
			// later queries use "2" and "3".
			ls_codetype = "1";
			
			while( oleDbDataReader1.Read() )
			{
				li_row = this.dw_list.InsertRow(0);
				this.dw_list.SetItemString( li_row, "codetype", ls_codetype );
				this.dw_list.SetItemString( li_row, "dataText", "▶ 매 출 합 계" );
				this.dw_list.SetItemString( li_row, "codename", oleDbDataReader1.GetString(0) );
				this.dw_list.SetItemString( li_row, "noteCompany", oleDbDataReader1.GetString(1) );
				this.dw_list.SetItemString( li_row, "notedetail", oleDbDataReader1.GetString(2) );
				this.dw_list.SetItemDouble( li_row, "noterecipt", oleDbDataReader1.GetInt32(3) );
				this.dw_list.SetItemDouble( li_row, "p_no", oleDbDataReader1.GetInt32(4) );
				this.dw_list.SetItemString( li_row, "clientmemo", oleDbDataReader1.GetString(10) );

				// Picks the amount. With checkBoxIncludePaid checked, a row whose noteMemo is '미수'
				// shows paidMoney (column 7) instead of a_money + a_tax. With the box unchecked, a
				// positive a_cashNoteMoney (column 9) is used instead. Example: a_money 10000,
				// a_tax 1000, paidMoney 4000, memo '미수': checked gives 4000; unchecked with
				// a_cashNoteMoney 0 gives 11000.
				if( checkBoxIncludePaid.Checked )
				{
					if( oleDbDataReader1.GetString(8) == "미수" )
					{
						this.dw_list.SetItemDouble( li_row, "d_money", oleDbDataReader1.GetInt32(7) );
						this.dw_list.SetItemDouble( li_row, "money_i", oleDbDataReader1.GetInt32(7) );
					}
					else
					{
						this.dw_list.SetItemDouble( li_row, "d_money", oleDbDataReader1.GetInt32(5) + oleDbDataReader1.GetInt32(6) );
						this.dw_list.SetItemDouble( li_row, "money_i", oleDbDataReader1.GetInt32(5) + oleDbDataReader1.GetInt32(6) );
					}
				}
				else if( oleDbDataReader1.GetInt32(9) > 0 )
				{
					this.dw_list.SetItemDouble( li_row, "d_money", oleDbDataReader1.GetInt32(9) );
					this.dw_list.SetItemDouble( li_row, "money_i", oleDbDataReader1.GetInt32(9) );
				}
				else
				{
					this.dw_list.SetItemDouble( li_row, "d_money", oleDbDataReader1.GetInt32(5) + oleDbDataReader1.GetInt32(6) );
					this.dw_list.SetItemDouble( li_row, "money_i", oleDbDataReader1.GetInt32(5) + oleDbDataReader1.GetInt32(6) );
				}
			}

			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();


			//매입
			if( radioButton1.Checked )
			{
				ls_sql = " select " +
					"		cm.codename, nd.noteCompany, nd.notedetail, nd.noterecipt, nd.p_no, nd.b_money, nd.b_tax, nd.paidMoney, nd.noteMemo, nd.b_cashNoteMoney, nd.clientmemo   " +
					"	from " +
					"		notedata nd, codeManager cm" +
					"	where " +
					"		nd.b_money + nd.b_tax + nd.b_cashNoteMoney <> 0 " +
					"		and nd.codeid = cm.codeid " +
					"		and nd.cashNoteOnly = 'N' ";
			}
			else
			{
				ls_sql = " select " +
					"		' ', nd.noteCompany, nd.notedetail, nd.noterecipt, nd.p_no, nd.b_money, nd.b_tax, nd.paidMoney, nd.noteMemo, nd.b_cashNoteMoney, nd.clientmemo   " +
					"	from " +
					"		notedata nd " +
					"	where " +
					"		nd.b_money + nd.b_tax + nd.b_cashNoteMoney <> 0 " +
					"		and nd.cashNoteOnly = 'Y' ";
			}
			if( this.ii_searchType > -1 )
			{
				if( this.ii_searchType == 0 )
				{
					ls_sql += "		and nd.codeid = ? ";
				}
				else if( this.ii_searchType == 1 )
				{
					ls_sql += "		and nd.notecompany like ? ";
				}
				else if( this.ii_searchType == 2 )
				{
					ls_sql += "		and nd.notedetail like ? ";
				}
				else if( this.ii_searchType == 3 )
				{
					ls_sql += "		and nd.noterecipt = ? ";
				}
			}

			ls_sql += "		and nd.notedate between '" + ls_first + "' and '" + ls_second + "'" ;

			oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			this.addSearchParameter( oleDbCommand1 );
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			ls_codetype = "2";
			
			while( oleDbDataReader1.Read() )
			{
				li_row = this.dw_list.InsertRow(0);
				this.dw_list.SetItemString( li_row, "codetype", ls_codetype );
				this.dw_list.SetItemString( li_row, "dataText", "▶ 매 입 합 계" );
				this.dw_list.SetItemString( li_row, "codename", oleDbDataReader1.GetString(0) );
				this.dw_list.SetItemString( li_row, "noteCompany", oleDbDataReader1.GetString(1) );
				this.dw_list.SetItemString( li_row, "notedetail", oleDbDataReader1.GetString(2) );
				this.dw_list.SetItemDouble( li_row, "noterecipt", oleDbDataReader1.GetInt32(3) );
				this.dw_list.SetItemDouble( li_row, "p_no", oleDbDataReader1.GetInt32(4) );
				this.dw_list.SetItemString( li_row, "clientmemo", oleDbDataReader1.GetString(10) );

				if( checkBoxIncludePaid.Checked )
				{
					if( oleDbDataReader1.GetString(8) == "미결" )
					{
						this.dw_list.SetItemDouble( li_row, "d_money", oleDbDataReader1.GetInt32(7) );
						this.dw_list.SetItemDouble( li_row, "money_o", oleDbDataReader1.GetInt32(7) );
					}
					else
					{
						this.dw_list.SetItemDouble( li_row, "d_money", oleDbDataReader1.GetInt32(5) + oleDbDataReader1.GetInt32(6) );
						this.dw_list.SetItemDouble( li_row, "money_o", oleDbDataReader1.GetInt32(5) + oleDbDataReader1.GetInt32(6) );
					}
				}
				else if( oleDbDataReader1.GetInt32(9) > 0 )
				{
					this.dw_list.SetItemDouble( li_row, "d_money", oleDbDataReader1.GetInt32(9) );
					this.dw_list.SetItemDouble( li_row, "money_o", oleDbDataReader1.GetInt32(9) );
				}
				else
				{
					this.dw_list.SetItemDouble( li_row, "d_money", oleDbDataReader1.GetInt32(5) + oleDbDataReader1.GetInt32(6) );
					this.dw_list.SetItemDouble( li_row, "money_o", oleDbDataReader1.GetInt32(5) + oleDbDataReader1.GetInt32(6) );
				}
			}

			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();

			//매매
			if( radioButton1.Checked )
			{
				 ls_sql = " select " +
					"		cm.codename, nd.noteCompany, nd.notedetail, nd.noterecipt, nd.p_no, nd.c_money, nd.c_tax, nd.paidMoney, nd.noteMemo, nd.clientmemo  " +
					"	from " +
					"		notedata nd, codeManager cm" +
					"	where " +
					"		c_money + c_tax <> 0 " +
					"		and nd.codeid = cm.codeid " +
					"		and nd.cashNoteOnly = 'N' ";
			}
			else
			{
				 ls_sql = " select " +
					"		' ', nd.noteCompany, nd.notedetail, nd.noterecipt, nd.p_no, nd.c_money, nd.c_tax, nd.paidMoney, nd.noteMemo, nd.clientmemo  " +
					"	from " +
					"		notedata nd " +
					"	where " +
					"		c_money + c_tax <> 0 " +
					"		and nd.cashNoteOnly = 'Y' ";
			}

			if( this.ii_searchType > -1 )
			{
				if( this.ii_searchType == 0 )
				{
					ls_sql += "		and nd.codeid = ? ";
				}
				else if( this.ii_searchType == 1 )
				{
					ls_sql += "		and nd.notecompany like ? ";
				}
				else if( this.ii_searchType == 2 )
				{
					ls_sql += "		and nd.notedetail like ? ";
				}
				else if( this.ii_searchType == 3 )
				{
					ls_sql += "		and nd.noterecipt = ? ";
				}
			}

			ls_sql += "		and nd.notedate between '" + ls_first + "' and '" + ls_second + "'" ;

			oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
			this.addSearchParameter( oleDbCommand1 );
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			ls_codetype = "3";
			
			while( oleDbDataReader1.Read() )
			{
				li_row = this.dw_list.InsertRow(0);
				this.dw_list.SetItemString( li_row, "codetype", ls_codetype );
				this.dw_list.SetItemString( li_row, "dataText", "▶ 매 매 합 계" );
				this.dw_list.SetItemString( li_row, "codename", oleDbDataReader1.GetString(0) );
				this.dw_list.SetItemString( li_row, "noteCompany", oleDbDataReader1.GetString(1) );
				this.dw_list.SetItemString( li_row, "notedetail", oleDbDataReader1.GetString(2) );
				this.dw_list.SetItemDouble( li_row, "noterecipt", oleDbDataReader1.GetInt32(3) );
				this.dw_list.SetItemDouble( li_row, "p_no", oleDbDataReader1.GetInt32(4) );
				this.dw_list.SetItemString( li_row, "clientmemo", oleDbDataReader1.GetString(9) );

				if( checkBoxIncludePaid.Checked )
				{
					// With the box checked, either memo value swaps in paidMoney for these rows.
					if( oleDbDataReader1.GetString(8) == "미수" || oleDbDataReader1.GetString(8) == "미결" )
					{
						this.dw_list.SetItemDouble( li_row, "d_money", oleDbDataReader1.GetInt32(7) );
					}
					else
					{
						this.dw_list.SetItemDouble( li_row, "d_money", oleDbDataReader1.GetInt32(5) + oleDbDataReader1.GetInt32(6) );
					}
				}
				else
				{
					this.dw_list.SetItemDouble( li_row, "d_money", oleDbDataReader1.GetInt32(5) + oleDbDataReader1.GetInt32(6) );
				}
			}

			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();

			// Stays 0 unless the carry-over box is checked. The carry-over is a_ totals minus b_
			// totals over every earlier date, plus the setup start money.
			double ld_pre_money = 0;

			if( checkBoxShowPreviousMoney.Checked )
			{
				// Covers only cashNoteOnly 'N' rows dated before ls_first. If no rows match, SUM
				// returns NULL, the loop breaks and the value stays 0.
				ls_sql = " select " +
					"		sum(a_money + a_tax - b_money - b_tax) " +
					"	from " +
					"		notedata nd, codeManager cm" +
					"	where " +
					"		nd.codeid = cm.codeid " +
					"		and nd.cashNoteOnly = 'N' " +
					"		and nd.notedate < '" + ls_first + "'";

				oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				oleDbDataReader1 = oleDbCommand1.ExecuteReader();
				
				while( oleDbDataReader1.Read() )
				{
					if( oleDbDataReader1.IsDBNull(0) )
					{
						break;
					}

					ld_pre_money = oleDbDataReader1.GetDouble(0);
				}

				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();

				// With the paid rule on, the carry-over counts only the settled part of open
				// items. Earlier '미수' rows lose their full a_ amount and get back paidMoney;
				// earlier '미결' rows get their b_ amount back and lose paidMoney. Example: a '미수'
				// sale of 11000 with 4000 paid adds 11000 above, and this step leaves 4000 of it.
				if( checkBoxIncludePaid.Checked )
				{
					ls_sql = " select " +
						"		sum(a_money + a_tax), sum (paidMoney) " +
						"	from " +
						"		notedata nd, codeManager cm" +
						"	where " +
						"		nd.codeid = cm.codeid " +
						"		and nd.cashNoteOnly = 'N' " +
						"		and nd.noteMemo = '미수' " +
						"		and nd.notedate < '" + ls_first + "'";

					oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
					oleDbDataReader1 = oleDbCommand1.ExecuteReader();
				
					while( oleDbDataReader1.Read() )
					{
						if( oleDbDataReader1.IsDBNull(0) )
						{
						}
						else
						{
							ld_pre_money = ld_pre_money - oleDbDataReader1.GetDouble(0) + oleDbDataReader1.GetDouble(1);
						}
					}

					oleDbDataReader1.Close();
					oleDbCommand1.Dispose();


					ls_sql = " select " +
						"		sum(b_money + b_tax), sum (paidMoney) " +
						"	from " +
						"		notedata nd, codeManager cm" +
						"	where " +
						"		nd.codeid = cm.codeid " +
						"		and nd.cashNoteOnly = 'N' " +
						"		and nd.noteMemo = '미결' " +
						"		and nd.notedate < '" + ls_first + "'";

					oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
					oleDbDataReader1 = oleDbCommand1.ExecuteReader();
				
					while( oleDbDataReader1.Read() )
					{
						if( oleDbDataReader1.IsDBNull(0) )
						{
						}
						else
						{
							ld_pre_money = ld_pre_money + oleDbDataReader1.GetDouble(0) - oleDbDataReader1.GetDouble(1);
						}
					}

					oleDbDataReader1.Close();
					oleDbCommand1.Dispose();
				}

				ls_sql = " select " +
					"		setStartMoney " +
					"	from " +
					"		setupTable ";

				oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
				
				try
				{
					// Adds the setStartMoney value from setupTable. If it is null or not a whole
					// number, the exception is swallowed and the carry-over keeps the sum computed
					// so far.
					ld_pre_money = ld_pre_money + System.Convert.ToInt64( oleDbCommand1.ExecuteScalar().ToString() );
				}
				catch( Exception )
				{
				}

				oleDbCommand1.Dispose();

				// InsertRow(1) inserts before the current first row, so the carry-over row comes
				// first. It is given codetype "1", noterecipt 99 and p_no 0, and its amount goes
				// into both d_money and money_i.
				li_row = this.dw_list.InsertRow(1);
				double td_codetype = 99;
				this.dw_list.SetItemString( li_row, "codetype", "1" );
				this.dw_list.SetItemString( li_row, "codename", " " );
				this.dw_list.SetItemString( li_row, "noteCompany", " " );
				this.dw_list.SetItemString( li_row, "notedetail", "이전 일자 이월금" );
				this.dw_list.SetItemDouble( li_row, "noterecipt", td_codetype );
				td_codetype = 0;
				this.dw_list.SetItemDouble( li_row, "p_no", td_codetype );
				this.dw_list.SetItemDouble( li_row, "d_money", ld_pre_money );
				this.dw_list.SetItemDouble( li_row, "money_i", ld_pre_money );
			}

			this.oleDbConnection1.Close();
			this.dw_list.SetRedrawOn();
			this.dw_list.Invalidate();
			this.dw_list.Refresh();

			// The search applies to this one load. Any later reload, whether from a date change, a
			// checkbox or activation, shows all rows again.
			this.ii_searchType = -1;
			this.is_searchData = "";
		}

		/// <summary>
		/// Ignored while ib_load is set; otherwise updates the header date and reloads.
		/// </summary>
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( ib_load )
			{
				return;
			}

			this.dw_list.Modify( "t_date.text = '일 자 : " + this.comboBoxYear.SelectedItem.ToString() + " " + this.comboBoxMonth.SelectedItem.ToString() + " " + this.comboBoxDay.SelectedItem.ToString() + "'" );
			this.loadData();
		}

		/// <summary>
		/// Puts the shared is_name into t_company and prints at 81% zoom. The zoom is set back to
		/// 100 whether or not printing throws.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			this.dw_list.Modify( "t_company.text = '" + millionaireMain.is_name + "'" );
			this.dw_list.Modify("datawindow.zoom = '81'");

			try
			{
				this.dw_list.PrintDialog( true );
			}
			catch( Exception )
			{
				MessageBox.Show( "프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
			}

			this.dw_list.Modify("datawindow.zoom = '100'");
		}

		/// <summary>
		/// Rebuilds the day list for the chosen month; for example, February 2024 gives 29 items.
		/// It selects today's day if the month is the current one, else day 1. This runs even while
		/// ib_load is set, because the constructor needs it.
		/// </summary>
		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int li_year = this.comboBoxYear.SelectedIndex + 2005;
			int li_month = this.comboBoxMonth.SelectedIndex + 1;
			int li_day = DateTime.DaysInMonth( li_year, li_month );
			int ii;

			// After Clear, SelectedIndex is -1, so the assignment below always raises
			// comboBoxDay_SelectedIndexChanged. Outside loading, that handler already reloads once
			// before the reload at the end of this method.
			this.comboBoxDay.Items.Clear();
		
			for( ii = 1; ii < li_day + 1; ii++ )
			{
				this.comboBoxDay.Items.Add( ii.ToString() + " 일" );
			}

			if( li_year == System.DateTime.Now.Year && li_month == System.DateTime.Now.Month )
			{
				this.comboBoxDay.SelectedIndex = System.DateTime.Now.Day - 1;
			}
			else
			{
				this.comboBoxDay.SelectedIndex = 0;
			}
			
			if( ib_load )
			{
				return;
			}

			this.dw_list.Modify( "t_date.text = '일 자 : " + this.comboBoxYear.SelectedItem.ToString() + " " + this.comboBoxMonth.SelectedItem.ToString() + " " + this.comboBoxDay.SelectedItem.ToString() + "'" );
			this.loadData();
		}

		private void comboBoxDay_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( ib_load )
			{
				return;
			}

			this.dw_list.Modify( "t_date.text = '일 자 : " + this.comboBoxYear.SelectedItem.ToString() + " " + this.comboBoxMonth.SelectedItem.ToString() + " " + this.comboBoxDay.SelectedItem.ToString() + "'" );
			this.loadData();
		}

		/// <summary>
		/// Also wired to the KeyDown of all three combo boxes, so F8 prints from them as well. The
		/// null EventArgs is passed on to labelPrint_Click, which does not read it.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.F8 )
			{
				this.labelPrint_Click( sender, null );
			}
		
		}

		/// <summary>
		/// Runs on every activation. It re-reads notSyncro, which can force radioButton1 on and
		/// disable radioButton2, then reloads the grid. If the radio button changes here, its
		/// handler reloads once before the reload at the end.
		/// </summary>
		private void FormReportDay_Activated(object sender, System.EventArgs e)
		{
			string ls_sql = "";
			if( this.oleDbConnection1.State == ConnectionState.Closed )
			{
				this.oleDbConnection1.Open();
			}

			ls_sql = " select " +
				"		notSyncro " +
				"	from " +
				"		setUpTable ";
			this.oleDbCommand1 = new OleDbCommand( ls_sql, this.oleDbConnection1 );

			if( this.oleDbCommand1.ExecuteScalar().ToString() == "Y" )
			{
				this.radioButton2.Enabled = true;
				this.radioButton2.Text = "현금출납부"; 
			}
			else
			{
				this.radioButton1.Checked = true;
				this.radioButton2.Enabled = false;
				this.radioButton2.Text = "현금출납부(연동중)";
			}
			this.oleDbCommand1.Dispose();

			this.oleDbConnection1.Close();
			dw_list.Focus();
			this.loadData();
		}

		private void checkBoxShowPreviousMoney_CheckedChanged(object sender, System.EventArgs e)
		{
			this.loadData();
		}

		private void checkBoxNotPaid_CheckedChanged(object sender, System.EventArgs e)
		{
			this.loadData();
		}

		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e)
		{
			this.loadData();
		}

		/// <summary>
		/// Opens FormSearchSort as a modal dialog and, if the search was applied, stores the type
		/// and value for the next loadData. Type 3's receipt is turned into text here and parsed
		/// back in addSearchParameter. A type outside 0 to 3 leaves the stored search as it was but
		/// still reloads.
		/// </summary>
		private void labelSearchSort_Click(object sender, System.EventArgs e)
		{
			Form formSearchSort = new FormSearchSort();
			formSearchSort.ShowDialog();

			if( (formSearchSort as FormSearchSort).checkApply() )
			{
				if( (formSearchSort as FormSearchSort).getType() == 0 )
				{
					this.ii_searchType = 0;
					this.is_searchData = (formSearchSort as FormSearchSort).getCode();
				}
				else if( (formSearchSort as FormSearchSort).getType() == 1 )
				{
					this.ii_searchType = 1;
					this.is_searchData = (formSearchSort as FormSearchSort).getData();
				}
				else if( (formSearchSort as FormSearchSort).getType() == 2 )
				{
					this.ii_searchType = 2;
					this.is_searchData = (formSearchSort as FormSearchSort).getData();
				}
				else if( (formSearchSort as FormSearchSort).getType() == 3 )
				{
					this.ii_searchType = 3;
					this.is_searchData = (formSearchSort as FormSearchSort).getReceipt().ToString();
				}

				this.loadData();
			}
		}

		private void labelSaveExcel_Click(object sender, System.EventArgs e)
		{
			if( this.saveFileDialog1.ShowDialog() != DialogResult.OK )
			{
				return;
			}

			string ls_saveFileName = this.saveFileDialog1.FileName;

			// AcceptText commits any pending edit in the grid before it is saved.
			this.dw_list.AcceptText();

			try
			{
				this.dw_list.SaveAs( ls_saveFileName, FileSaveAsType.Excel5, true, FileSaveAsEncoding.Utf16LE );
			}
			catch( Exception )
			{
				// Every exception from SaveAs gets this same message, which says the file is
				// already open.
				MessageBox.Show( "저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
			}
		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		/// <summary>
		/// Both radio buttons raise CheckedChanged when the selection moves, so each handler
		/// reloads only when its own button became checked, giving one reload per switch. This one
		/// re-enables the two checkboxes that radioButton2 disables.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			if( ib_load )
			{
				return;
			}

			if( this.radioButton1.Checked )
			{
				this.checkBoxIncludePaid.Enabled = true;
				this.checkBoxShowPreviousMoney.Enabled = true;
			}

			if( this.radioButton1.Checked )
			{
				this.loadData();
			}
		}

		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			if( ib_load )
			{
				return;
			}

			// Cash-book mode turns off the paid rule and the carry-over and locks both boxes.
			// Unchecking them raises their handlers, which can reload before the reload below.
			if( this.radioButton2.Checked )
			{
				this.checkBoxIncludePaid.Checked = false;
				this.checkBoxShowPreviousMoney.Checked = false;
				this.checkBoxIncludePaid.Enabled = false;
				this.checkBoxShowPreviousMoney.Enabled = false;
			}

			if( this.radioButton2.Checked )
			{
				this.loadData();
			}
		}
	}
}
