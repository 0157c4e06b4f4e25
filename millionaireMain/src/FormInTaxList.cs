/*
 * Shows a purchase tax-invoice summary per supplier for a chosen year and quarter or half-year,
 * and prints it. The constructor points two Jet OLE DB connections at taxAccount.dtz and
 * Millionaire.dtz, binds two DataWindow controls to a library beside the executable, and fills the
 * year list. loadData resets the footer totals and hands off to loadData1 or loadData2, depending
 * on which radio button is checked. Both loaders build a yyyyMMdd date range, group rows by
 * supplier into dw_list, stamp each row with company and period details, look up a client serial
 * by name, and write totals into footer texts. Changing the year, period, source radio or any
 * filter box, and each activation of the form, reruns loadData; the print label copies dw_list
 * into the hidden dw_print in pages of ten rows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace millionaireMain
{
	/// <summary>
	/// FormInTaxList에 대한 요약 설명입니다.
	/// </summary>
	public class FormInTaxList : System.Windows.Forms.Form
	{
		int	ii_radio = 1;
		/// <summary>
		/// Stays true while the constructor fills and selects the combo boxes, so their
		/// SelectedIndexChanged handlers skip loading; it is cleared at the end of the constructor.
		/// </summary>
		bool ib_load = true;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Visible grid that both loaders fill; its footer texts hold the counts and money totals.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Pointed at taxAccount.dtz; only loadData2 reads rows through it.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.ComboBox comboBoxPart;
		/// <summary>
		/// Hidden control used only as a print buffer holding copies of dw_list rows.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		/// <summary>
		/// Pointed at Millionaire.dtz; both loaders read company and client data through it, and
		/// loadData1 also reads noteData from it.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.CheckBox checkBoxVat1;
		private System.Windows.Forms.CheckBox checkBoxVat2;
		private System.Windows.Forms.CheckBox checkBoxVat3;
		private System.Windows.Forms.Label labelLeft;
		private System.Windows.Forms.Label labelRight;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormInTaxList()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			//연결문자열 지정및 연결
			string	ls_path = Application.StartupPath;
			// The literal default-folder name means the database files sit beside the executable;
			// any other value is used as the folder path itself.
			if( millionaireMain.is_dbFolder == "기본 폴더")
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			else
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";

			if( millionaireMain.is_dbFolder == "기본 폴더")
				oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			else
				oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";

			// Pbl file지정(IDE로서 실행하는 경우도 지정해 줌.)
			dw_list.LibraryList = ls_path + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_tax_in_list_for_hometax";

			dw_print.LibraryList = ls_path + "\\millionaire.pbl";
			// dw_print starts with the same layout as dw_list; labelPrint_Click switches it to a
			// second layout for overflow rows and back again.
			dw_print.DataWindowObject = "dw_tax_in_list_for_hometax";

			
			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();

			// 코드 년월 설정하기
			ib_load = true;
			// Adds 96 entries, 2005 through 2100, so an item's index plus 2005 gives its year,
			// which both loaders rely on.
			for( int i = 2005; i < 2101; i++ )
			{
				comboBoxYear.Items.Add( i.ToString() + " 년" );
			}
			// Selects the current year, an index that is valid only while the current year lies
			// between 2005 and 2100; ib_load is still true, so neither selection triggers a load.
			comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2005;
			comboBoxPart.SelectedIndex = 0;
			ib_load = false;
		}

		/// <summary>
		/// 사용된 모든 리소스를 정리합니다.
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

		#region Windows Form 디자이너에서 생성한 코드 
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormInTaxList));
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelRight = new System.Windows.Forms.Label();
			this.checkBoxVat3 = new System.Windows.Forms.CheckBox();
			this.checkBoxVat2 = new System.Windows.Forms.CheckBox();
			this.checkBoxVat1 = new System.Windows.Forms.CheckBox();
			this.labelLeft = new System.Windows.Forms.Label();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.comboBoxPart = new System.Windows.Forms.ComboBox();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dw_print = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Controls.Add(this.labelRight);
			this.panel2.Controls.Add(this.checkBoxVat3);
			this.panel2.Controls.Add(this.checkBoxVat2);
			this.panel2.Controls.Add(this.checkBoxVat1);
			this.panel2.Controls.Add(this.labelLeft);
			this.panel2.Controls.Add(this.radioButton2);
			this.panel2.Controls.Add(this.radioButton1);
			this.panel2.Controls.Add(this.comboBoxPart);
			this.panel2.Controls.Add(this.comboBoxYear);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(856, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 129;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// labelRight
			// 
			this.labelRight.BackColor = System.Drawing.Color.Transparent;
			this.labelRight.Location = new System.Drawing.Point(626, 11);
			this.labelRight.Name = "labelRight";
			this.labelRight.Size = new System.Drawing.Size(12, 15);
			this.labelRight.TabIndex = 144;
			this.labelRight.Text = ")";
			// 
			// checkBoxVat3
			// 
			this.checkBoxVat3.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxVat3.Checked = true;
			this.checkBoxVat3.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxVat3.Location = new System.Drawing.Point(502, 8);
			this.checkBoxVat3.Name = "checkBoxVat3";
			this.checkBoxVat3.Size = new System.Drawing.Size(131, 20);
			this.checkBoxVat3.TabIndex = 143;
			this.checkBoxVat3.Text = "부가세 있는 자료만";
			this.checkBoxVat3.CheckedChanged += new System.EventHandler(this.checkBoxVat3_CheckedChanged);
			// 
			// checkBoxVat2
			// 
			this.checkBoxVat2.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxVat2.Checked = true;
			this.checkBoxVat2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxVat2.Location = new System.Drawing.Point(430, 8);
			this.checkBoxVat2.Name = "checkBoxVat2";
			this.checkBoxVat2.Size = new System.Drawing.Size(73, 20);
			this.checkBoxVat2.TabIndex = 142;
			this.checkBoxVat2.Text = "신용카드";
			this.checkBoxVat2.CheckedChanged += new System.EventHandler(this.checkBoxVat2_CheckedChanged);
			// 
			// checkBoxVat1
			// 
			this.checkBoxVat1.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxVat1.Checked = true;
			this.checkBoxVat1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxVat1.Location = new System.Drawing.Point(345, 8);
			this.checkBoxVat1.Name = "checkBoxVat1";
			this.checkBoxVat1.Size = new System.Drawing.Size(87, 20);
			this.checkBoxVat1.TabIndex = 141;
			this.checkBoxVat1.Text = "세금계산서";
			this.checkBoxVat1.CheckedChanged += new System.EventHandler(this.checkBoxVat1_CheckedChanged);
			// 
			// labelLeft
			// 
			this.labelLeft.BackColor = System.Drawing.Color.Transparent;
			this.labelLeft.Location = new System.Drawing.Point(334, 12);
			this.labelLeft.Name = "labelLeft";
			this.labelLeft.Size = new System.Drawing.Size(12, 15);
			this.labelLeft.TabIndex = 140;
			this.labelLeft.Text = "(";
			// 
			// radioButton2
			// 
			this.radioButton2.BackColor = System.Drawing.Color.Transparent;
			this.radioButton2.Location = new System.Drawing.Point(643, 7);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(211, 24);
			this.radioButton2.TabIndex = 139;
			this.radioButton2.Text = "[증빙서의 세금계산서] 자료 기준";
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.BackColor = System.Drawing.Color.Transparent;
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(197, 7);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(146, 24);
			this.radioButton1.TabIndex = 138;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "[간편장부] 자료 기준";
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// comboBoxPart
			// 
			this.comboBoxPart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPart.Items.AddRange(new object[] {
															  "1 분기",
															  "2 분기",
															  "3 분기",
															  "4 분기",
															  "1 기",
															  "2 기"});
			this.comboBoxPart.Location = new System.Drawing.Point(99, 8);
			this.comboBoxPart.MaxDropDownItems = 12;
			this.comboBoxPart.Name = "comboBoxPart";
			this.comboBoxPart.Size = new System.Drawing.Size(90, 20);
			this.comboBoxPart.TabIndex = 137;
			this.comboBoxPart.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Location = new System.Drawing.Point(9, 8);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(90, 20);
			this.comboBoxYear.TabIndex = 136;
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_tax_in_list_for_hometax";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = @"E:\Project\obsatec 간편장부\millionaireMain\bin\Debug\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(992, 482);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Controls.Add(this.dw_print);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(992, 482);
			this.panel1.TabIndex = 136;
			// 
			// dw_print
			// 
			this.dw_print.DataWindowObject = "dw_tax_in_list_for_hometax";
			this.dw_print.LibraryList = @"E:\Project\obsatec 간편장부\millionaireMain\bin\Debug\millionaire.pbl";
			this.dw_print.Location = new System.Drawing.Point(278, 82);
			this.dw_print.Name = "dw_print";
			this.dw_print.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_print.Size = new System.Drawing.Size(438, 270);
			this.dw_print.TabIndex = 4;
			this.dw_print.Text = "dataWindowControl1";
			this.dw_print.Visible = false;
			// 
			// FormInTaxList
			// 
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormInTaxList";
			this.ShowInTaskbar = false;
			this.Text = "매입처별 세금계산서 합계표";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormInTaxList_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Shows a loading form while the first load runs and closes it when loadData returns.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			FormLoading	lform_loading = new FormLoading();
			lform_loading.Show();	//로딩 FORM 열기

			this.loadData();
			lform_loading.Close();

		}

		/// <summary>
		/// Zeroes the four footer texts first, because the loaders overwrite them only when at
		/// least one item was counted; the checked radio button then picks the data source.
		/// </summary>
		private void loadData()
		{
			dw_list.Modify("t_count.text = '0'");
			dw_list.Modify("t_count2.text = '0'");
			dw_list.Modify("t_paytotal.text = '0'");
			dw_list.Modify("t_tax_total.text = '0'");

			if( this.radioButton1.Checked )
				this.loadData1();
			else
				this.loadData2();
		}

		/// <summary>
		/// Builds the summary from noteData in Millionaire.dtz, using the three check boxes to
		/// choose which receipt kinds and rows are counted.
		/// </summary>
		private void loadData1()
		{
			string	ls_sql = "", ls_yymm = "";
			int		li_printRow = 0;
			int		li_year = this.comboBoxYear.SelectedIndex + 2005;
			string	ls_owner = "", ls_address = "";
			
			string	ls_sDate, ls_eDate;
			
			System.Data.OleDb.OleDbDataReader myReader;

			double	ldb_total1 = 0, ldb_total2 = 0;
			int		li_count = 0, li_count2 = 0, li_c = 0;
			string	ls_total;
			
			//작성일자 구하기
			ls_yymm = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString();
			// A month without a leading zero makes a five-character string, e.g. March 2024 gives
			// 20243, rebuilt as 202403; the day is padded the same way, so 7 March 2024 yields
			// 20240307.
			if( ls_yymm.Length == 5 )
				ls_yymm = DateTime.Now.Year.ToString() + "0" + DateTime.Now.Month.ToString();
			if( DateTime.Now.Day < 10 )
				ls_yymm = ls_yymm + "0" + DateTime.Now.Day.ToString();
			else
				ls_yymm = ls_yymm + DateTime.Now.Day.ToString();


			//기간 지정하기
			if( this.comboBoxYear.SelectedIndex < 0 )	return;
			if( this.comboBoxPart.SelectedIndex < 0 )	return;

			// Indexes 0 to 3 are quarters, e.g. index 1 gives months 4 to 6; indexes 4 and 5 are
			// recomputed below as halves, index 4 giving months 1 to 6 and index 5 months 7 to 12.
			int	li_start = this.comboBoxPart.SelectedIndex * 3 + 1,
				li_end = (this.comboBoxPart.SelectedIndex + 1) * 3;

			if( this.comboBoxPart.SelectedIndex > 3 )
			{
				li_start = (this.comboBoxPart.SelectedIndex - 4) * 6 + 1;
				li_end = (this.comboBoxPart.SelectedIndex - 3) * 6;
			}

			// A single-digit month gives seven characters, e.g. 2024 with month 4 becomes 2024401
			// and is padded to 20240401; the end always uses day 31, so months 4 to 6 end at
			// 20240631.
			ls_sDate = li_year.ToString() + li_start.ToString() + "01";
			if( ls_sDate.Length == 7 )	ls_sDate = li_year.ToString() + "0" + li_start.ToString() + "01";
			ls_eDate = li_year.ToString() + li_end.ToString() + "31";
			if( ls_eDate.Length == 7 )	ls_eDate = li_year.ToString() + "0" + li_end.ToString() + "31";

			//데이터베이스 연결하기
			if( this.oleDbConnection2.State == System.Data.ConnectionState.Closed )
				this.oleDbConnection2.Open();
			// datawindow 변경하기
			dw_list.SetRedrawOff();
			// Clears the previous load's rows before new ones are appended.
			dw_list.Reset();

			//회사정보 가져오기
			ls_sql = " select ";
			ls_sql += "\t\tcm_register, cm_name, cm_owner, cm_uptae, cm_jongmok, cm_address, cm_type ";
			ls_sql += "\tfrom ";
			ls_sql += "\t\tcompanyInformation ";
			
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
			myReader = this.oleDbCommand1.ExecuteReader();
			// If several company rows exist, the last one read supplies owner and address.
			while( myReader.Read() )
			{
				ls_owner = myReader.GetString(2);
				ls_address = myReader.GetString(5);
			}
			myReader.Close();
			this.oleDbCommand1.Dispose();

			
			//ROW 그룹으로 가져오기
			ls_sql = " select ";
			ls_sql += "\t\tnoteCompany, count(*), sum(b_money), sum(b_tax) ";
			ls_sql += "\tfrom ";
			ls_sql += "\t\tnoteData ";
			ls_sql += "\twhere ";
			// 999 is a base term so each checked box can append an or clause; with both boxes
			// cleared only noteRecipt 999 matches.
			ls_sql += "\t\t(noteRecipt = 999 ";
			if( this.checkBoxVat1.Checked )
			{
				ls_sql += " or noteRecipt = 3 ";
			}
			if( this.checkBoxVat2.Checked )
			{
				ls_sql += " or noteRecipt = 4 ";
			}
			ls_sql += "\t\t) ";
			// The third box keeps only rows with nonzero tax; rows whose amount plus tax is zero
			// are excluded in either case.
			if( this.checkBoxVat3.Checked )
			{
				ls_sql += "\t\tand\tb_tax <> 0 ";
			}
			ls_sql += "\t\tand b_money + b_tax <> 0 ";
			ls_sql += "\t\tand noteDate between '" + ls_sDate + "' and '" + ls_eDate + "' ";
			ls_sql += "\tgroup by ";
			ls_sql += "\t\tnoteCompany ";
			ls_sql += "\torder by noteCompany asc ";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
			myReader = this.oleDbCommand1.ExecuteReader();
			while( myReader.Read() )
			{
				// InsertRow(0) appends at the end, so rows keep the supplier-name order of the
				// query.
				li_printRow = dw_list.InsertRow(0);

				dw_list.SetItemString( li_printRow, "c_name", myReader.GetString(0) );
				dw_list.SetItemDouble( li_printRow, "c_count", myReader.GetInt32(1) );
				dw_list.SetItemDouble( li_printRow, "c_pay", myReader.GetDouble(2) );
				dw_list.SetItemDouble( li_printRow, "c_tax", myReader.GetDouble(3) );

				// Running sums feed the footer; li_count adds up notes, not suppliers.
				ldb_total1 += myReader.GetDouble(2);
				ldb_total2 += myReader.GetDouble(3);
				li_count += myReader.GetInt32(1);
			}
			myReader.Close();
			this.oleDbCommand1.Dispose();
						
			//데이터 기타항목 보정하기
			for( li_c = 1; li_c < dw_list.RowCount + 1; li_c++ )
			{
				// Each row gets a sequence number and repeats the company and period details;
				// i_date joins start and end, e.g. 2024040120240631, and i_write is today's date
				// built above.
				dw_list.SetItemDouble( li_c, "i_count", li_c );
				dw_list.SetItemString( li_c, "i_year", li_year.ToString() );
				dw_list.SetItemString( li_c, "i_part", this.comboBoxPart.SelectedItem.ToString() );
				
				dw_list.SetItemString( li_c, "cm_name", millionaireMain.is_name );
				dw_list.SetItemString( li_c, "cm_register", millionaireMain.is_register );
				dw_list.SetItemString( li_c, "cm_owner", ls_owner );
				dw_list.SetItemString( li_c, "cm_address", ls_address );
				dw_list.SetItemString( li_c, "i_date", ls_sDate + ls_eDate );
				dw_list.SetItemString( li_c, "i_write", ls_yymm );

				//거래처등록번호 구하기
				ls_sql = " select ";
				ls_sql += "\t\tcount(*) ";
				ls_sql += "\tfrom ";
				ls_sql += "\t\tclientTable  ";
				ls_sql += "\twhere ";
				ls_sql += "\t\tclientName = ?";

				// Counts clients with the same name first, so the serial lookup below runs only
				// when a match exists; a failing count, including a null result, is treated as
				// zero.
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
				this.oleDbCommand1.Parameters.AddWithValue( "?", (object)dw_list.GetItemString( li_c, "c_name" ) ?? DBNull.Value );
				try
				{
					li_count2 = Convert.ToInt32( this.oleDbCommand1.ExecuteScalar().ToString() );
				}
				catch
				{
					li_count2 = 0;
				}
				this.oleDbCommand1.Dispose();

				if( li_count2 > 0 )
				{
					ls_sql = " select ";
					ls_sql += "\t\tclientSn ";
					ls_sql += "\tfrom ";
					ls_sql += "\t\tclientTable  ";
					ls_sql += "\twhere ";
					ls_sql += "\t\tclientName = ?";
					this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
					this.oleDbCommand1.Parameters.AddWithValue( "?", (object)dw_list.GetItemString( li_c, "c_name" ) ?? DBNull.Value );
					// ExecuteScalar returns the first matching row's serial, trimmed; when no
					// client matches, this loader leaves c_bc unset.
					dw_list.SetItemString( li_c, "c_bc", this.oleDbCommand1.ExecuteScalar().ToString().Trim() );
					this.oleDbCommand1.Dispose();
				}
			
			}
			// Both connections are closed after every load, so the next load reopens them.
			this.oleDbConnection1.Close();
			this.oleDbConnection2.Close();
			
			//합계항목 입력
			if( li_count > 0 )
			{
				// t_count shows the number of supplier rows and t_count2 the number of notes.
				dw_list.Modify("t_count.text = '" + dw_list.RowCount.ToString() + "'");
				dw_list.Modify("t_count2.text = '" + li_count.ToString() + "'");
			
				// The n format adds group separators and two decimals, e.g. 1234567 becomes
				// 1,234,567.00; cutting the last three characters leaves 1,234,567.
				ls_total = ldb_total1.ToString("n");
				ls_total = ls_total.Substring(0, ls_total.Length-3);
				dw_list.Modify("t_paytotal.text = '" + ls_total + "'");

				ls_total = ldb_total2.ToString("n");
				ls_total = ls_total.Substring(0, ls_total.Length-3);
				dw_list.Modify("t_tax_total.text = '" + ls_total + "'");
			}

			// Redraw was switched off before Reset, so it must be switched back on for the grid to
			// show the new rows.
			dw_list.SetRedrawOn();
			dw_list.Invalidate();
			dw_list.Refresh();
		}

		/// <summary>
		/// Builds the summary from taxAccountGetTable in taxAccount.dtz, counting rows whose status
		/// is one of two fixed values; the filter check boxes are hidden and not read in this mode.
		/// </summary>
		private void loadData2()
		{
			string	ls_sql = "", ls_yymm = "";
			int		li_printRow = 0;
			int		li_year = this.comboBoxYear.SelectedIndex + 2005;
			string	ls_owner = "", ls_address = "";
			
			string	ls_sDate, ls_eDate;
			
			System.Data.OleDb.OleDbDataReader myReader;

			double	ldb_total1 = 0, ldb_total2 = 0;
			int		li_count = 0, li_count2 = 0, li_c = 0;
			string	ls_total;
			
			//작성일자 구하기
			ls_yymm = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString();
			if( ls_yymm.Length == 5 )
				ls_yymm = DateTime.Now.Year.ToString() + "0" + DateTime.Now.Month.ToString();
			if( DateTime.Now.Day < 10 )
				ls_yymm = ls_yymm + "0" + DateTime.Now.Day.ToString();
			else
				ls_yymm = ls_yymm + DateTime.Now.Day.ToString();


			//기간 지정하기
			if( this.comboBoxYear.SelectedIndex < 0 )	return;
			if( this.comboBoxPart.SelectedIndex < 0 )	return;

			int	li_start = this.comboBoxPart.SelectedIndex * 3 + 1,
				li_end = (this.comboBoxPart.SelectedIndex + 1) * 3;

			if( this.comboBoxPart.SelectedIndex > 3 )
			{
				li_start = (this.comboBoxPart.SelectedIndex - 4) * 6 + 1;
				li_end = (this.comboBoxPart.SelectedIndex - 3) * 6;
			}

			ls_sDate = li_year.ToString() + li_start.ToString() + "01";
			if( ls_sDate.Length == 7 )	ls_sDate = li_year.ToString() + "0" + li_start.ToString() + "01";
			ls_eDate = li_year.ToString() + li_end.ToString() + "31";
			if( ls_eDate.Length == 7 )	ls_eDate = li_year.ToString() + "0" + li_end.ToString() + "31";

			//데이터베이스 연결하기
			if( this.oleDbConnection1.State == System.Data.ConnectionState.Closed )
				this.oleDbConnection1.Open();
			// Grouped rows come from connection 1, while company and client data come from
			// connection 2, so both must be open.
			if( this.oleDbConnection2.State == System.Data.ConnectionState.Closed )
				this.oleDbConnection2.Open();
			// datawindow 변경하기
			dw_list.SetRedrawOff();
			dw_list.Reset();

			//회사정보 가져오기
			ls_sql = " select ";
			ls_sql += "\t\tcm_register, cm_name, cm_owner, cm_uptae, cm_jongmok, cm_address, cm_type ";
			ls_sql += "\tfrom ";
			ls_sql += "\t\tcompanyInformation ";
			
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
			myReader = this.oleDbCommand1.ExecuteReader();
			while( myReader.Read() )
			{
				ls_owner = myReader.GetString(2);
				ls_address = myReader.GetString(5);
			}
			myReader.Close();
			this.oleDbCommand1.Dispose();

			
			//ROW 그룹으로 가져오기
			ls_sql = " select ";
			ls_sql += "\t\tbusinessCode, cp_name, count(*), sum(totalmoney), sum(totaltax) ";
			ls_sql += "\tfrom ";
			ls_sql += "\t\ttaxAccountGetTable ";
			ls_sql += "\twhere ";
			ls_sql += "\t\t(ta_status = '세계' or ta_status = '카드') ";
			ls_sql += "\t\tand buy_date between '" + ls_sDate + "' and '" + ls_eDate + "' ";
			ls_sql += "\tgroup by ";
			// Grouping by business code as well as name can give one supplier several rows when
			// its code differs between entries.
			ls_sql += "\t\tbusinessCode, cp_name ";
			ls_sql += "\torder by cp_name asc ";

			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection1 );
			myReader = this.oleDbCommand1.ExecuteReader();
			while( myReader.Read() )
			{
				li_printRow = dw_list.InsertRow(0);

				// c_bc is first taken from the stored business code; the client lookup below
				// overwrites it when a client with the same name exists.
				dw_list.SetItemString( li_printRow, "c_bc", myReader.GetString(0) );
				dw_list.SetItemString( li_printRow, "c_name", myReader.GetString(1) );
				dw_list.SetItemDouble( li_printRow, "c_count", myReader.GetInt32(2) );
				dw_list.SetItemDouble( li_printRow, "c_pay", myReader.GetDouble(3) );
				dw_list.SetItemDouble( li_printRow, "c_tax", myReader.GetDouble(4) );

				ldb_total1 += myReader.GetDouble(3);
				ldb_total2 += myReader.GetDouble(4);
				li_count += myReader.GetInt32(2);
			}
			myReader.Close();
			this.oleDbCommand1.Dispose();
						
			//데이터 기타항목 보정하기
			for( li_c = 1; li_c < dw_list.RowCount + 1; li_c++ )
			{
				dw_list.SetItemDouble( li_c, "i_count", li_c );
				dw_list.SetItemString( li_c, "i_year", li_year.ToString() );
				dw_list.SetItemString( li_c, "i_part", this.comboBoxPart.SelectedItem.ToString() );
				
				dw_list.SetItemString( li_c, "cm_name", millionaireMain.is_name );
				dw_list.SetItemString( li_c, "cm_register", millionaireMain.is_register );
				dw_list.SetItemString( li_c, "cm_owner", ls_owner );
				dw_list.SetItemString( li_c, "cm_address", ls_address );
				dw_list.SetItemString( li_c, "i_date", ls_sDate + ls_eDate );
				dw_list.SetItemString( li_c, "i_write", ls_yymm );

				//거래처등록번호 구하기
				ls_sql = " select ";
				ls_sql += "\t\tcount(*) ";
				ls_sql += "\tfrom ";
				ls_sql += "\t\tclientTable  ";
				ls_sql += "\twhere ";
				ls_sql += "\t\tclientName = ?";

				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
				this.oleDbCommand1.Parameters.AddWithValue( "?", (object)dw_list.GetItemString( li_c, "c_name" ) ?? DBNull.Value );
				try
				{
					li_count2 = Convert.ToInt32( this.oleDbCommand1.ExecuteScalar().ToString() );
				}
				catch
				{
					li_count2 = 0;
				}
				this.oleDbCommand1.Dispose();

				if( li_count2 > 0 )
				{
					ls_sql = " select ";
					ls_sql += "\t\tclientSn ";
					ls_sql += "\tfrom ";
					ls_sql += "\t\tclientTable  ";
					ls_sql += "\twhere ";
					ls_sql += "\t\tclientName = ?";
					this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, this.oleDbConnection2 );
					this.oleDbCommand1.Parameters.AddWithValue( "?", (object)dw_list.GetItemString( li_c, "c_name" ) ?? DBNull.Value );
					dw_list.SetItemString( li_c, "c_bc", this.oleDbCommand1.ExecuteScalar().ToString().Trim() );
					this.oleDbCommand1.Dispose();
				}
			}
			this.oleDbConnection1.Close();
			this.oleDbConnection2.Close();
			
			//합계항목 입력
			if( li_count > 0 )
			{
				dw_list.Modify("t_count.text = '" + dw_list.RowCount.ToString() + "'");
				dw_list.Modify("t_count2.text = '" + li_count.ToString() + "'");
			
				ls_total = ldb_total1.ToString("n");
				ls_total = ls_total.Substring(0, ls_total.Length-3);
				dw_list.Modify("t_paytotal.text = '" + ls_total + "'");

				ls_total = ldb_total2.ToString("n");
				ls_total = ls_total.Substring(0, ls_total.Length-3);
				dw_list.Modify("t_tax_total.text = '" + ls_total + "'");
			}

			dw_list.SetRedrawOn();
			dw_list.Invalidate();
			dw_list.Refresh();
		}

		/// <summary>
		/// Ignored while the constructor sets the initial year.
		/// </summary>
		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( ib_load ) return;
			this.loadData();
		}


		/// <summary>
		/// Prints the first ten rows on the main layout, then any rows past ten on the second
		/// layout; when the first print fails, the overflow part is skipped.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			if( dw_list.RowCount == 0 )
			{
				MessageBox.Show( "프린터할 내용이 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			int		li_maxCnt = 10;
			// E.g. with 4 rows, rows 1 to 4 are copied; with 25 rows, rows 1 to 10 are copied here
			// and 11 to 25 below.
			if( dw_list.RowCount < 10 ) li_maxCnt = dw_list.RowCount;

			// Restores the first layout, since an earlier print may have left dw_print on the
			// overflow layout.
			dw_print.DataWindowObject = "dw_tax_in_list_for_hometax";
			dw_print.Reset();
			dw_list.RowsCopy( 1, li_maxCnt, Sybase.DataWindow.DataBuffer.Primary, dw_print, 1, Sybase.DataWindow.DataBuffer.Primary);

            // Totals are read from dw_list's footer text so each printed page shows the whole
            // list's figures, not just its copied rows.
            dw_print.Modify("t_count.text = '" + dw_list.Describe("t_count.text").ToString().Trim() + "'");
            dw_print.Modify("t_count2.text = '" + dw_list.Describe("t_count2.text").ToString().Trim() + "'");
            dw_print.Modify("t_paytotal.text = '" + dw_list.Describe("t_paytotal.text").Trim().Trim() +"'");
            dw_print.Modify("t_tax_total.text = '" + dw_list.Describe("t_tax_total.text").Trim().Trim() +"'");

			try
			{
				dw_print.Print();
			}
			catch
			{
				MessageBox.Show( "프린트에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 케이블을 확인해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			//초과분
			if( dw_list.RowCount > 10 )
			{
				dw_print.DataWindowObject = "dw_tax_in_list_for_hometax2";
				dw_print.Reset();
				// Rows 11 through the last row go to the overflow layout, which was just reset and
				// so holds only these rows.
				dw_list.RowsCopy( 11, dw_list.RowCount, Sybase.DataWindow.DataBuffer.Primary, dw_print, 10000, Sybase.DataWindow.DataBuffer.Primary);

				dw_print.Modify("t_count.text = '" + dw_list.Describe("t_count.text").ToString().Trim() + "'");
				dw_print.Modify("t_count2.text = '" + dw_list.Describe("t_count2.text").ToString().Trim() + "'");
				dw_print.Modify("t_paytotal.text = '" + dw_list.Describe("t_paytotal.text").Trim().Trim() +"'");
				dw_print.Modify("t_tax_total.text = '" + dw_list.Describe("t_tax_total.text").Trim().Trim() +"'");
				
				try
				{
					dw_print.Print();
				}
				catch
				{
					MessageBox.Show( "을을 인쇄중 프린트에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 케이블을 확인해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
				
			}


		}

		/// <summary>
		/// Same as the year handler, for the period combo box.
		/// </summary>
		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( ib_load ) return;

			this.loadData();
		}

		/// <summary>
		/// Runs on each activation, including the first one after Load, so data is reloaded
		/// whenever the user returns to the form.
		/// </summary>
		private void FormInTaxList_Activated(object sender, System.EventArgs e)
		{
			this.loadData();
			this.dw_list.Focus();
		}

		/// <summary>
		/// Fires both when this button becomes checked and when choosing radioButton1 clears it, so
		/// it covers both modes; the filter boxes and their brackets show only in the first mode,
		/// the only one that reads them.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			if( this.radioButton2.Checked )
			{
				this.checkBoxVat1.Visible = false;
				this.checkBoxVat2.Visible = false;
				this.checkBoxVat3.Visible = false;
				this.labelLeft.Visible = false;
				this.labelRight.Visible = false;
			}
			else
			{
				this.checkBoxVat1.Visible = true;
				this.checkBoxVat2.Visible = true;
				this.checkBoxVat3.Visible = true;
				this.labelLeft.Visible = true;
				this.labelRight.Visible = true;
			}

			this.loadData();
			this.dw_list.Focus();
		}

		/// <summary>
		/// Each filter box change rebuilds the loadData1 query; in the second mode the reload
		/// ignores the boxes.
		/// </summary>
		private void checkBoxVat3_CheckedChanged(object sender, System.EventArgs e)
		{
			this.loadData();
			this.dw_list.Focus();
		}

		private void checkBoxVat2_CheckedChanged(object sender, System.EventArgs e)
		{
			this.loadData();
			this.dw_list.Focus();
		}

		private void checkBoxVat1_CheckedChanged(object sender, System.EventArgs e)
		{
			this.loadData();
			this.dw_list.Focus();
		}

		/// <summary>
		/// Left empty because radioButton2_CheckedChanged also fires when this button is chosen,
		/// and that handler already reloads.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}		
	}
}
