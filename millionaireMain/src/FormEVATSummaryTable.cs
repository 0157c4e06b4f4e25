/*
 * Builds two fixed-width electronic filing text files for one half-year term from invoice data in
 * a local Jet database. On load, the form fills the year and term choices and copies the company's
 * register number, name, address, owner and phone into instance fields. The button handler then
 * derives the K and H file names from the register number and calls the tax-invoice builder and
 * then the plain-invoice builder. Each builder queries sales and purchase rows, pads every value
 * to its field width with the helper formatters, stores the strings in a nested record-holder
 * object and has that object write all records to disk. Most queries replace the shared
 * oleDbCommand1 field, so it only holds the most recent command.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Data.OleDb;


namespace millionaireMain
{
	/// <summary>
	/// FormEVATSummaryTable에 대한 요약 설명입니다.
	/// </summary>
	public class FormEVATSummaryTable:System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.ComboBox i_comboBoxTerm;					// 기수 콤보
		private System.Windows.Forms.ComboBox i_comboBoxYear;					// 년도 콤보
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		/// <summary>
		/// Replaced with a new command before queries in the load handler, both builders and
		/// GetScalarQueryFromTaxAccountTable, so no method can rely on it still holding an earlier
		/// command after calling another.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Holds the resident registration digits. The click handler strips dashes and writes the
		/// result back, and FillBillSummaryTable pads that value to 13 columns for the reporter
		/// record.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxJuminID;
		private System.Windows.Forms.Label label7;

		/// <summary>
		/// These five fields are filled by the load handler and read by the click handler and both
		/// builders, so the form must finish loading before the button is used. Each stays empty if
		/// the company query returns no rows.
		/// </summary>
		string is_company_register = "";	// 사업자 등록번호
		string is_company_name = "";	// 회사이름
		string is_owner_name = "";		// 사장님 이름
		string is_company_address = "";	// 회사 주소
		string is_company_phone = "";	// 회사 전화
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls, then points both Jet connections at files in the data folder. The
		/// connections are not opened here; each query method opens them when it finds them closed.
		/// </summary>
		public FormEVATSummaryTable()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			string ls_currentpath;
			// The comparison picks the application start-up folder when the shared folder setting
			// holds the literal default-folder marker; otherwise the configured path is used as
			// is. The file name is appended after a backslash.
			ls_currentpath = millionaireMain.is_dbFolder == "기본 폴더" ? Application.StartupPath : millionaireMain.is_dbFolder;

			// Invoice data comes from taxAccount.dtz through oleDbConnection1, and the company row
			// comes from Millionaire.dtz through oleDbConnection2. Both files are looked up in the
			// data folder (is_dbFolder), as the other screens do.
			oleDbConnection1.ConnectionString = 
				"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_currentpath + "\\taxAccount.dtz\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD; Jet OLEDB:Global Bulk Transactions=1";

			oleDbConnection2.ConnectionString = 
				"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_currentpath + "\\Millionaire.dtz\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD; Jet OLEDB:Global Bulk Transactions=1";
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not on the finalizer
			// path, and then the base form releases its own resources.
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
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxJuminID = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.i_comboBoxTerm = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.i_comboBoxYear = new System.Windows.Forms.ComboBox();
			this.button1 = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 128);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(208, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "* 파일은 C:\\ersdata에 생성됩니다.";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 152);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(392, 32);
			this.label3.TabIndex = 3;
			this.label3.Text = "* 매입/매출 세금계산서합계표는 사업자등록번호가 123-45-67890 일 경우 K1234567.890 으로 만들어집니다.";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.textBoxJuminID);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.checkBox2);
			this.groupBox1.Controls.Add(this.checkBox1);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.i_comboBoxTerm);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.i_comboBoxYear);
			this.groupBox1.Location = new System.Drawing.Point(16, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(376, 96);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "선택사항";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(256, 56);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 32);
			this.label7.TabIndex = 14;
			this.label7.Text = "\"-\" 빼고 입력해주세요.";
			// 
			// textBoxJuminID
			// 
			this.textBoxJuminID.Location = new System.Drawing.Point(96, 56);
			this.textBoxJuminID.Name = "textBoxJuminID";
			this.textBoxJuminID.Size = new System.Drawing.Size(144, 21);
			this.textBoxJuminID.TabIndex = 13;
			this.textBoxJuminID.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 23);
			this.label6.TabIndex = 12;
			this.label6.Text = "주민등록번호";
			// 
			// checkBox2
			// 
			this.checkBox2.Checked = true;
			this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox2.Location = new System.Drawing.Point(16, 56);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(160, 24);
			this.checkBox2.TabIndex = 11;
			this.checkBox2.Text = "매입/매출 계산서 합계표";
			this.checkBox2.Visible = false;
			// 
			// checkBox1
			// 
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Location = new System.Drawing.Point(176, 56);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(192, 24);
			this.checkBox1.TabIndex = 10;
			this.checkBox1.Text = "매입/매출 세금계산서 합계표";
			this.checkBox1.Visible = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(192, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 23);
			this.label4.TabIndex = 9;
			this.label4.Text = "기수 선택";
			// 
			// i_comboBoxTerm
			// 
			this.i_comboBoxTerm.Items.AddRange(new object[] {
																												"1",
																												"2"});
			this.i_comboBoxTerm.Location = new System.Drawing.Point(256, 24);
			this.i_comboBoxTerm.Name = "i_comboBoxTerm";
			this.i_comboBoxTerm.Size = new System.Drawing.Size(96, 20);
			this.i_comboBoxTerm.TabIndex = 8;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 23);
			this.label1.TabIndex = 7;
			this.label1.Text = "년도 선택";
			// 
			// i_comboBoxYear
			// 
			this.i_comboBoxYear.Location = new System.Drawing.Point(72, 24);
			this.i_comboBoxYear.Name = "i_comboBoxYear";
			this.i_comboBoxYear.Size = new System.Drawing.Size(104, 20);
			this.i_comboBoxYear.TabIndex = 6;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(16, 232);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(376, 23);
			this.button1.TabIndex = 7;
			this.button1.Text = "파일생성";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(24, 184);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(392, 32);
			this.label5.TabIndex = 8;
			this.label5.Text = "* 매입/매출 계산서합계표는 사업자등록번호가 123-45-67890 일 경우 H1234567.890 으로 만들어집니다.";
			// 
			// FormEVATSummaryTable
			// 
			this.ClientSize = new System.Drawing.Size(408, 268);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Name = "FormEVATSummaryTable";
			this.Text = "전자신고 파일생성";
			this.Load += new System.EventHandler(this.FormEVATSummaryTable_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs when the form loads. It builds the year list, preselects the current year and a
		/// term, and then reads the company data that the click handler and both builders depend
		/// on.
		/// </summary>
		private void FormEVATSummaryTable_Load(object sender, System.EventArgs e)
		{
			// First year offered in the year list; the selected index below also counts from this
			// year.
			int li_year = 2009;
			// One entry per year from 2009 through the current year inclusive; in 2012 this gives
			// 2012 - 2009 + 1 = 4 entries.
			int li_loop_count = System.DateTime.Now.Year - li_year + 1;
			OleDbDataReader oleDbDataReader1;

			// 년도
			for(int i=0; i<li_loop_count; ++i)
			{
				i_comboBoxYear.Items.Add((li_year + i).ToString());
			}
			// The list holds 2009 through the current year, so the index is the current year minus
			// 2009, e.g. 2012 gives index 3.
			i_comboBoxYear.SelectedIndex = ( System.DateTime.Now.Year - 2009);

			// January to July selects term 1 (index 0) and August to December selects term 2
			// (index 1). In March the first half-year is preselected; in September the second.
			if(System.DateTime.Now.Month < 8)
			{
				i_comboBoxTerm.SelectedIndex = 0;
			}
			else
			{
				i_comboBoxTerm.SelectedIndex = 1;
			}

			// 데이터베이스연결
			if(oleDbConnection2.State == System.Data.ConnectionState.Closed){
				// The connection is opened only when it is closed, and this method closes it again
				// at the end.
				oleDbConnection2.Open();
			}

			String s_sql = "select cm_register, cm_name, cm_address, cm_owner, cm_tel ";
			s_sql += "from companyInformation";

			oleDbCommand1 = new OleDbCommand(s_sql, oleDbConnection2);

			oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			// If several company rows exist, each pass overwrites the fields, so the last row read
			// wins. Register number and name come from the shared application fields, not from the
			// query's first two columns.
			while(oleDbDataReader1.Read())
			{
				is_company_register = millionaireMain.is_register;
				is_company_name = millionaireMain.is_name;
				is_company_address = oleDbDataReader1.GetString(2);
				is_owner_name = oleDbDataReader1.GetString(3);
				is_company_phone = oleDbDataReader1.GetString(4);
			}
			
			oleDbDataReader1.Close();

			oleDbCommand1.Dispose();

			oleDbConnection2.Close();
		}

		/// <summary>
		/// Checks that a registration number was entered, makes sure the output folder exists,
		/// builds both output paths from the company register number and runs the two builders in
		/// order.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			string ls_path = "";
			string ls_file_K = "";
			string ls_file_H = "";
			string ls_company_register = "";

			string ls_jumin_id = textBoxJuminID.Text.Trim();
			// Only a blank entry is rejected, and the check runs before dashes are stripped. The
			// stripped text is written back so that FillBillSummaryTable reads the dash-free value
			// from the text box.
			if(ls_jumin_id == "")
			{
				MessageBox.Show("주민등록 번호를 입력해 주세요.");
				return;
			}
			ls_jumin_id = ls_jumin_id.Replace("-","");
			textBoxJuminID.Text = ls_jumin_id;

			// The output folder is a fixed path and is created on first use if it does not exist.
			ls_path = "C:\\ersdata";

			DirectoryInfo di = new DirectoryInfo(ls_path);

			if(di.Exists == false)
			{
				di.Create();
			}

			// Dashes are removed and a dot is placed after the seventh character. For example,
			// 111-22-33333 becomes 1112233333, then 1112233.333, giving K1112233.333 and
			// H1112233.333. Insert throws if fewer than seven characters remain, as happens when
			// the register number is empty.
			ls_company_register = is_company_register.Replace("-","");
			ls_company_register = ls_company_register.Insert(7,".");

			ls_file_K = ls_path + "\\K" + ls_company_register;
			ls_file_H = ls_path + "\\H" + ls_company_register;

			// 매입/매출 세금계산서 합계표
			FillTaxBillSummaryTable(ls_file_K);

			// 매입/매출 계산서 합계표
			FillBillSummaryTable(ls_file_H);


			MessageBox.Show("전자신고용 파일이 성공적으로 생성되었습니다.");

		}

		// 매입/매출 세금계산서 합계표
		private void FillTaxBillSummaryTable(string ls_filepath)
		{
			// Writes the tax-invoice summary file in this order: a header record, one sales record
			// per distinct customer, a sales summary, one purchase record per distinct supplier,
			// and a purchase summary. Sales rows come from TaxAccountTable and purchase rows from
			// TaxAccountGetTable, both limited to ta_status '세계' and the chosen half-year. If
			// either sales query fails, the error is shown and the method returns before
			// WriteToFile, so no K file is written.
			string ls_temp;
			// Padded once and reused as the reporter register field in every sales and purchase
			// record and in both summaries.
			string ls_company_register = MakeSpaceStr(is_company_register, 10);

			EVATTaxSummaryTable tax_summary = new EVATTaxSummaryTable();

			string year = i_comboBoxYear.Text;

			string month01 = "";
			string day01 = "";
			string month02 = "";
			string day02 = "";

			// Any term text other than "1" is treated as term 2. The month-day pairs bound the
			// period at 0101–0630 or 0701–1231.
			if(i_comboBoxTerm.Text.Equals("1"))
			{
				month01 = "01";
				day01 = "01";
				month02 = "06";
				day02 = "30";
			}
			else
			{
				month01 = "07";
				day01 = "01";
				month02 = "12";
				day02 = "31";
			}

			StringBuilder sb = new StringBuilder(256);

			OleDbDataReader oleDbDataReader1 = null;

			// 헤더 데이터
			ls_temp = "7";
			// Header fields are set by index 0–9. The index order is the write order, because
			// WriteToFile concatenates the fields with no separators.
			tax_summary.SetHeaderValue(0, ls_temp);	// 자료구분
			ls_temp = MakeSpaceStr(is_company_register, 10);
			tax_summary.SetHeaderValue(1, ls_temp);	// 신고업체 사업자등록번호
			ls_temp = MakeSpaceStr(is_company_name, 30);
			tax_summary.SetHeaderValue(2, ls_temp);	// 신고업체 상호
			ls_temp = MakeSpaceStr(is_owner_name, 15);
			tax_summary.SetHeaderValue(3, ls_temp);	// 대표자 성명
			ls_temp = MakeSpaceStr(is_company_address, 45);
			tax_summary.SetHeaderValue(4, ls_temp);	// 주소
			ls_temp = MakeSpaceStr("", 17);
			// The phone and contact fields are filled with blanks of their width rather than with
			// the stored phone number.
			tax_summary.SetHeaderValue(5, ls_temp);	// 전화번호
			ls_temp = MakeSpaceStr("", 25);
			tax_summary.SetHeaderValue(6, ls_temp);	// 담당자
			// The period is the two-digit year plus the start month and day, then the same for the
			// end. Year 2012, term 1 gives "12"+"01"+"01"+"12"+"06"+"30" = "120101120630";
			// term 2 gives "120701121231". The year text must have at least four characters.
			ls_temp = year.Substring(2,2) + month01 + day01 + year.Substring(2,2) + month02 + day02;
			tax_summary.SetHeaderValue(7, ls_temp);	// 자료기간
			// The end date alone, e.g. "120630" for 2012 term 1.
			ls_temp = year.Substring(2,2) + month02 + day02;
			tax_summary.SetHeaderValue(8, ls_temp);	// 기준년월
			ls_temp = MakeSpaceStr("", 9);
			tax_summary.SetHeaderValue(9, ls_temp);	// 세무대리인 관리번호

			// 매입/매출 소계 데이터
			string query;

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed){
				oleDbConnection1.Open();
			}

			// 매출 거래처 정보를 가져온다.

			sb.Remove(0, sb.Length);

			sb.Append("select distinct cp_register, cp_name from TaxAccountTable ");
			sb.Append("where ta_status = '세계'");
			// ac_month + ac_day joins two text columns, so the date test is a string comparison.
			// For term 1, a row with month '03' and day '15' gives '0315', which lies between
			// '0101' and '0630'. This works only when both columns hold two-digit text.
			sb.Append(" and ac_year = ? and ac_month + ac_day between ? and ?");

			query = sb.ToString();

			oleDbCommand1 = new OleDbCommand(query, oleDbConnection1);
			// OleDb binds '?' placeholders by position, so these three values must be added in
			// placeholder order: year, start month-day, end month-day.
			oleDbCommand1.Parameters.AddWithValue("?", year);
			oleDbCommand1.Parameters.AddWithValue("?", month01 + day01);
			oleDbCommand1.Parameters.AddWithValue("?", month02 + day02);
			
			// A failed query shows the error and returns before any file is written.
			try 
			{
				oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message);
				return;
			}

			// Three groups of counters. The per-partner sums are reset for each partner, the
			// running totals over all partners feed the summary record, and li_totalTaxSuj counts
			// every invoice row.
			int li_totalpaySum = 0;
			int li_totaltaxSum = 0;
			int li_totalSuj = 0;

			int li_totalpaySum4allC = 0;
			int li_totaltaxSum4allC = 0;
			int li_totalCoSanSuj = 0;

			int li_totalpaySum4all = 0;
			int li_totaltaxSum4all = 0;
			int li_totalTaxSuj = 0;


			// These are parallel lists: index i in register and company_name describes the same
			// partner. A null column becomes an empty string so the two lists stay aligned.
			ArrayList register = new ArrayList();
			ArrayList company_name = new ArrayList();

			while(oleDbDataReader1.Read())
			{
				if(!oleDbDataReader1.IsDBNull(0))
				{
					register.Add(oleDbDataReader1.GetString(0));
				}
				else
				{
					register.Add("");
				}

				if(!oleDbDataReader1.IsDBNull(1))
				{
					company_name.Add(oleDbDataReader1.GetString(1));
				}
				else
				{
					company_name.Add("");
				}
			}
			// 전체 기록이 읽혔음.
			oleDbDataReader1.Close();
			// The partner list is read completely and its reader closed before the per-partner
			// queries run on the same connection.
			oleDbCommand1.Dispose();

			// memory allocation
			if(register.Count > 0){
				// The record array is sized to the partner count. With no partners it stays null,
				// the loop below does not run, and WriteToFile skips the record block.
				tax_summary.MakeIncomeDataArray(register.Count);
			}

			// tax summary 데이터
			// 매출 자료..
			for(int i=0;i<register.Count;++i)
			{
				li_totaltaxSum = 0;
				li_totalpaySum = 0;

				li_totalSuj++;

				li_totalpaySum4allC = 0;				// 거래처 합계 금액 & 맥스값
				li_totaltaxSum4allC = 0;				// 거래처 합계 세액 & 맥스값
				li_totalCoSanSuj = 0;					// 거래처 부속서류 종수 & 맥스값

				sb.Remove(0, sb.Length);

				sb.Append("select totalpay, totaltax from ");
				sb.Append("TaxAccountTable where ");
				sb.Append("cp_register = ?");	// 사업자번호
				sb.Append(" and ");
				sb.Append("ac_year = ?");
				sb.Append(" and ");
				// The period bounds are written into the SQL as literals, while the partner
				// register number and year go through placeholders, so only two parameters are
				// added below.
				sb.Append("ac_month + ac_day between '");
				sb.Append(month01 + day01);
				sb.Append("' and '");
				sb.Append(month02 + day02);
				sb.Append("' and ");
				sb.Append("ta_status = '세계'");

				query = sb.ToString();

				oleDbCommand1 = new OleDbCommand(sb.ToString(), oleDbConnection1);
				// Register number first, then year, matching the order of the placeholders.
				oleDbCommand1.Parameters.AddWithValue("?", register[i].ToString());
				oleDbCommand1.Parameters.AddWithValue("?", year);
			
				try 
				{
					oleDbDataReader1 = oleDbCommand1.ExecuteReader();
				}
				catch(Exception ex) 
				{
					MessageBox.Show(ex.Message);
					return;
				}

				// Each matching row is one invoice. The amount columns are stored as text, so
				// spaces are removed before int.Parse; ' 1 500' becomes 1500. The first column
				// ends up in the amount sums and the second in the tax sums, both for the partner
				// and for the whole period.
				while(oleDbDataReader1.Read())
				{
					li_totalCoSanSuj++;
					li_totaltaxSum = int.Parse(oleDbDataReader1.GetString(0).Replace(" ", ""));
					li_totalpaySum = int.Parse(oleDbDataReader1.GetString(1).Replace(" ", ""));
					li_totalpaySum4allC = li_totalpaySum4allC + li_totaltaxSum;
					li_totaltaxSum4allC = li_totaltaxSum4allC + li_totalpaySum;

					li_totalTaxSuj++;

					li_totalpaySum4all = li_totalpaySum4all + li_totaltaxSum;
					li_totaltaxSum4all = li_totaltaxSum4all + li_totalpaySum;
				}

				ls_temp = "1";
				tax_summary.SetIncomeDataValue(i, 0, ls_temp);		// 자료구분

				tax_summary.SetIncomeDataValue(i, 1, ls_company_register);		// 신고업체 사업자등록번호

				// The serial number is padded to four digits: the first partner gets 0001 and the
				// tenth gets 0010.
				ls_temp = this.MakeZeroNumber(i+1, 4);
				tax_summary.SetIncomeDataValue(i, 2, ls_temp);		// 일련번호

				ls_temp = MakeSpaceStr(register[i].ToString(), 10);
				tax_summary.SetIncomeDataValue(i, 3, ls_temp);		// (작성일자)거래처 사업자번호
			
				ls_temp = MakeSpaceStr(company_name[i].ToString(), 30);
				tax_summary.SetIncomeDataValue(i, 4, ls_temp);		// 상호

				ls_temp = MakeSpaceStr("", 17);
				tax_summary.SetIncomeDataValue(i, 5, ls_temp);		// 전화번호
				
				ls_temp = MakeSpaceStr("", 25);
				tax_summary.SetIncomeDataValue(i, 6, ls_temp);		// 담당자

				// The invoice count goes into a seven-column field; a count of 3 becomes 0000003.
				ls_temp = this.MakeMultiKeyStyleNumber(li_totalCoSanSuj, 7);
				tax_summary.SetIncomeDataValue(i, 7, ls_temp);		// 매출처별(작성일자)거래세금계산서 매수

				//매출/개별(전자(전사)화 미사용사업자용)
				//매출/매출처별명세서제출대상 (YN)
				tax_summary.SetIncomeDataValue(i, 8, "00");

				// A negative partner total is written with a trailing letter instead of a minus
				// sign. For example, -125 in 14 columns becomes 0000000000012N.
				ls_temp = MakeMultiKeyStyleNumber(li_totalpaySum4allC, 14);
				tax_summary.SetIncomeDataValue(i, 9, ls_temp);		// 매출처별 : 합계 금액

				ls_temp = MakeMultiKeyStyleNumber(li_totaltaxSum4allC, 13);
				tax_summary.SetIncomeDataValue(i, 10, ls_temp);		// 매출처별 : 합계 세액

				tax_summary.SetIncomeDataValue(i, 11, "0");		// 매출처별 : 봉사료

				tax_summary.SetIncomeDataValue(i, 12, "0");		// 매출처별 : 영세율 구분

				tax_summary.SetIncomeDataValue(i, 13, "7501");		// 거래기간의 시작월/일
				ls_temp = MakeSpaceStr("", 3);
				tax_summary.SetIncomeDataValue(i, 14, ls_temp);		
				ls_temp = MakeSpaceStr("", 28);
				tax_summary.SetIncomeDataValue(i, 15, ls_temp);
				
				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();
			}

			// income summary
			tax_summary.SetSumIncomeDataValue(0, "3");
			tax_summary.SetSumIncomeDataValue(1, ls_company_register);
			// register.Count is the number of distinct customers, and li_totalTaxSuj is the number
			// of invoice rows across all of them.
			ls_temp = this.MakeZeroNumber(register.Count, 7);
			tax_summary.SetSumIncomeDataValue(2, ls_temp);	// 거래처수
			ls_temp = this.MakeZeroNumber(li_totalTaxSuj, 7);
			tax_summary.SetSumIncomeDataValue(3, ls_temp);	// 세금계산서합계매수
			ls_temp = MakeMultiKeyStyleNumber(li_totalpaySum4all, 15);
			tax_summary.SetSumIncomeDataValue(4, ls_temp);	// 공급가액합계금액
			ls_temp = MakeMultiKeyStyleNumber(li_totaltaxSum4all, 14);
			tax_summary.SetSumIncomeDataValue(5, ls_temp);	// 부가세

			// 총계 데이터
			ls_temp = this.MakeZeroNumber(register.Count, 7);
			// Fields 6–9 repeat the values of fields 2–5, and fields 10–13 are written as zeros of
			// their widths.
			tax_summary.SetSumIncomeDataValue(6, ls_temp);		// 거래총처수
			ls_temp = this.MakeZeroNumber(li_totalTaxSuj, 7);
			tax_summary.SetSumIncomeDataValue(7, ls_temp);		// 매출/세금계산서합계매수
			ls_temp = MakeMultiKeyStyleNumber(li_totalpaySum4all, 15);
			tax_summary.SetSumIncomeDataValue(8, ls_temp);		// 매출/공급가액 합계금액
			ls_temp = MakeMultiKeyStyleNumber(li_totaltaxSum4all, 14);
			tax_summary.SetSumIncomeDataValue(9, ls_temp);		// 매출/부가세 합계금액

			ls_temp = this.MakeZeroNumber(0, 7);
			tax_summary.SetSumIncomeDataValue(10, ls_temp);		// 매출/봉사료 합계금액
			ls_temp = this.MakeZeroNumber(0, 7);
			tax_summary.SetSumIncomeDataValue(11, ls_temp);		// 매출/세액조정건수(세금계산서제외)
			ls_temp = MakeMultiKeyStyleNumber(0, 15);
			tax_summary.SetSumIncomeDataValue(12, ls_temp);		// 매출/세액조정공급가액(세금계산서제외)
			ls_temp = MakeMultiKeyStyleNumber(0, 14);
			tax_summary.SetSumIncomeDataValue(13, ls_temp);		// 매출/세액조정세액(세금계산서제외)
			ls_temp = MakeSpaceStr("", 30);
			tax_summary.SetSumIncomeDataValue(14, ls_temp);		// 공란

			// 매입 거래처를 가져온다.
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed){
				oleDbConnection1.Open();
			}

			sb.Remove(0, sb.Length);

			sb.Append("select distinct businessCode, cp_name from TaxAccountGetTable ");
			sb.Append("where ta_status = '세계'");
			// Purchase dates are compared as a single field here, so the bounds are full
			// year-month-day strings such as 20120101 and 20120630.
			sb.Append(" and buy_date between ? and ?");

			query = sb.ToString();

			oleDbCommand1 = new OleDbCommand(query, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("?", year + month01 + day01);
			oleDbCommand1.Parameters.AddWithValue("?", year + month02 + day02);
			
			// Unlike the sales query, this call is not wrapped in try/catch, so an exception here
			// propagates out of the method.
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			// All counters are reset so that the purchase summary counts only purchase rows.
			li_totalpaySum = 0;
			li_totaltaxSum = 0;
			li_totalSuj = 0;

			li_totalpaySum4allC = 0;
			li_totaltaxSum4allC = 0;
			li_totalCoSanSuj = 0;

			li_totalpaySum4all = 0;
			li_totaltaxSum4all = 0;
			li_totalTaxSuj = 0;

			// Because the month and day strings set above are already two digits, no zero is
			// inserted. For 2012 term 2 this yields fromDate 20120701 and endDate 20121231.
			string fromDate = year; 

			if(month01.Length == 1)
			{
				fromDate = fromDate + "0" + month01;
			}
			else
			{
				fromDate = fromDate + month01;
			}

			if(day01.Length == 1)
			{
				fromDate = fromDate + "0" + day01;
			}
			else
			{
				fromDate = fromDate + day01;
			}

			string endDate = year;

			if(month02.Length == 1)
			{
				endDate = endDate + "0" + month02;
			}
			else
			{
				endDate = endDate + month02;
			}

			if(day02.Length == 1)
			{
				endDate = endDate + "0" + day02;
			}
			else
			{
				endDate = endDate + day02;
			}

			// The same lists are reused for suppliers; clearing them first keeps customers out of
			// the purchase records.
			register.Clear();
			company_name.Clear();

			while(oleDbDataReader1.Read())
			{
				if(!oleDbDataReader1.IsDBNull(0))
				{
					register.Add(oleDbDataReader1.GetString(0));
				}
				else
				{
					register.Add("");
				}
				if(!oleDbDataReader1.IsDBNull(1))
				{
					company_name.Add(oleDbDataReader1.GetString(1));
				}
				else
				{
					company_name.Add("");
				}
			}

			oleDbDataReader1.Close();

			oleDbCommand1.Dispose();

			// memory allocation
			if(register.Count > 0){
				// Sized to the supplier count, and left null when there are no suppliers.
				tax_summary.MakeOutDataArray(register.Count);
			}

			// tax summary 데이터
			// 매입 자료..
			for(int i=0;i<register.Count;++i)
			{
				sb.Remove(0, sb.Length);

				li_totaltaxSum = 0;
				li_totalpaySum = 0;

				li_totalSuj++;

				li_totalpaySum4allC = 0;				// 거래처 합계 금액 & 맥스값
				li_totaltaxSum4allC = 0;				// 거래처 합계 세액 & 맥스값
				li_totalCoSanSuj = 0;					// 거래처 부속서류 종수 & 맥스값

				sb.Append("select totalmoney, totaltax from ");
				sb.Append("TaxAccountGetTable where ");
				sb.Append("businessCode = ?");	// 사업자번호
				sb.Append(" and ");
				sb.Append("buy_date between ? and ?");
				sb.Append(" and ");
				sb.Append("ta_status = '세계'");

				query = sb.ToString();

				oleDbCommand1 = new OleDbCommand(sb.ToString(), oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("?", register[i].ToString());
				// Placeholder order is supplier code, then start date, then end date.
				oleDbCommand1.Parameters.AddWithValue("?", fromDate);
				oleDbCommand1.Parameters.AddWithValue("?", endDate);
			
				try 
				{
					oleDbDataReader1 = oleDbCommand1.ExecuteReader();
				}
				catch(Exception ex) 
				{
					MessageBox.Show(ex.Message);
				}

				while(oleDbDataReader1.Read())
				{
					li_totalCoSanSuj++;
					// Here the amounts are read as 32-bit integers rather than parsed from text.
					// As in the sales loop, the first column feeds the amount sums and the second
					// feeds the tax sums.
					li_totaltaxSum = oleDbDataReader1.GetInt32(0);
					li_totalpaySum = oleDbDataReader1.GetInt32(1);
					li_totalpaySum4allC = li_totalpaySum4allC + li_totaltaxSum;
					li_totaltaxSum4allC = li_totaltaxSum4allC + li_totalpaySum;

					li_totalTaxSuj++;

					li_totalpaySum4all = li_totalpaySum4all + li_totaltaxSum;
					li_totaltaxSum4all = li_totaltaxSum4all + li_totalpaySum;
				}

				// Purchase records use the same 16-field layout as sales records, with record type
				// 2 instead of 1.
				ls_temp = "2";
				tax_summary.SetOutDataValue(i, 0, ls_temp);		// 자료구분

				tax_summary.SetOutDataValue(i, 1, ls_company_register);		// 신고업체 사업자등록번호

				ls_temp = this.MakeZeroNumber(i+1, 4);
				tax_summary.SetOutDataValue(i, 2, ls_temp);		// 일련번호

				ls_temp = MakeSpaceStr(register[i].ToString(), 10);
				tax_summary.SetOutDataValue(i, 3, ls_temp);		// (작성일자)공급자 사업자번호
			
				ls_temp = MakeSpaceStr(company_name[i].ToString(), 30);
				tax_summary.SetOutDataValue(i, 4, ls_temp);		// (작성일자)공급자 상호

				ls_temp = MakeSpaceStr("", 17);
				tax_summary.SetOutDataValue(i, 5, ls_temp);		// (작성일자)전화번호
				
				ls_temp = MakeSpaceStr("", 25);
				tax_summary.SetOutDataValue(i, 6, ls_temp);		// (작성일자)담당자

				ls_temp = MakeMultiKeyStyleNumber(li_totalCoSanSuj, 7);
				tax_summary.SetOutDataValue(i, 7, ls_temp);		// (작성일자)거래세금계산서 매수

				tax_summary.SetOutDataValue(i, 8, "00");

				ls_temp = MakeMultiKeyStyleNumber(li_totalpaySum4allC, 14);
				tax_summary.SetOutDataValue(i, 9, ls_temp);		// 매입처별 : 합계 금액

				ls_temp = MakeMultiKeyStyleNumber(li_totaltaxSum4allC, 13);
				tax_summary.SetOutDataValue(i, 10, ls_temp);		// 매입처별 : 합계 세액

				tax_summary.SetOutDataValue(i, 11, "0");		// 봉사료

				tax_summary.SetOutDataValue(i, 12, "0");		// 영세율 구분

				tax_summary.SetOutDataValue(i, 13, "8501");		// 거래기간의 시작월/일
				ls_temp = MakeSpaceStr("", 3);
				tax_summary.SetOutDataValue(i, 14, ls_temp);		
				ls_temp = MakeSpaceStr("", 28);
				tax_summary.SetOutDataValue(i, 15, ls_temp);
				
				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();
			}

			// out summary
			tax_summary.SetSumOutDataValue(0, "4");
			tax_summary.SetSumOutDataValue(1, ls_company_register);
			ls_temp = this.MakeZeroNumber(register.Count, 7);
			tax_summary.SetSumOutDataValue(2, ls_temp);	// 거래처수
			ls_temp = this.MakeZeroNumber(li_totalTaxSuj, 7);
			tax_summary.SetSumOutDataValue(3, ls_temp);	// 세금계산서합계매수
			ls_temp = MakeMultiKeyStyleNumber(li_totalpaySum4all, 15);
			tax_summary.SetSumOutDataValue(4, ls_temp);	// 공급가액합계금액
			ls_temp = MakeMultiKeyStyleNumber(li_totaltaxSum4all, 14);
			tax_summary.SetSumOutDataValue(5, ls_temp);	// 부가세

			// The purchase summary ends with a 116-column blank field instead of the grand-total
			// fields that follow the sales summary.
			ls_temp = MakeSpaceStr("", 116);
			tax_summary.SetSumOutDataValue(6, ls_temp);	// 공란

			// Writes every collected record; FileMode.Create replaces any existing K file.
			tax_summary.WriteToFile(ls_filepath);

		}

		// 매입/매출 계산서 합계표
		private void FillBillSummaryTable(string ls_filepath)
		{
			// Writes the plain-invoice summary file for rows whose ta_status is '계'. The records
			// appear in this order: an A reporter record, a B company record, a C sales summary,
			// one D record per customer, a C purchase summary, and one D record per supplier.
			// Sales come from taxAccountTable, filtered by ac_year and the month-day text;
			// purchases come from taxAccountGetTable, filtered by get_date. No query in this
			// method is wrapped in try/catch.
			string ls_temp;
			
			// 사업자 데이터
			string s_register = MakeSpaceStr(is_company_register, 10);
			string s_name = MakeSpaceStr(is_company_name, 40);
			// Reads the text box after the click handler has written back the dash-free value.
			string s_juminid = MakeSpaceStr(textBoxJuminID.Text, 13);
			string s_owner_name = MakeSpaceStr(is_owner_name, 30);
			string s_address = MakeSpaceStr(is_company_address, 70);


			EVATBillSummaryTable bill_summary = new EVATBillSummaryTable();

			string year = i_comboBoxYear.Text;

			string month01 = "";
			string day01 = "";
			string month02 = "";
			string day02 = "";

			if(i_comboBoxTerm.Text.Equals("1"))
			{
				month01 = "01";
				day01 = "01";
				month02 = "06";
				day02 = "30";
			}
			else
			{
				month01 = "07";
				day01 = "01";
				month02 = "12";
				day02 = "31";
			}

			StringBuilder sb = new StringBuilder(1024);

			OleDbDataReader oleDbDataReader1 = null;

			// 신고의뢰인
			ls_temp = "A";
			bill_summary.SetReporterDataValue(0, ls_temp);	// 자료구분
			ls_temp = MakeSpaceStr("", 3);
			bill_summary.SetReporterDataValue(1, ls_temp);	// 기업업무구분
			// The creation-date field is today's date in yyyyMMdd form, for example 20120915,
			// regardless of the chosen period.
			ls_temp = System.DateTime.Now.ToString("yyyyMMdd");
			bill_summary.SetReporterDataValue(2, ls_temp);	// 작성일자
			ls_temp = "3";
			bill_summary.SetReporterDataValue(3, ls_temp);	// 저장매체부호
			ls_temp = MakeSpaceStr("", 6);
			bill_summary.SetReporterDataValue(4, ls_temp);	// 필요시 사용	
			ls_temp = s_register;
			bill_summary.SetReporterDataValue(5, ls_temp);	// 사업자등록번호
			ls_temp = s_name;
			bill_summary.SetReporterDataValue(6, ls_temp);	// 상호
			ls_temp = s_juminid;
			bill_summary.SetReporterDataValue(7, ls_temp);	// 주민등록번호
			ls_temp = s_owner_name;
			bill_summary.SetReporterDataValue(8, ls_temp);	// 성명
			ls_temp = MakeSpaceStr("", 10);
			bill_summary.SetReporterDataValue(9, ls_temp);	// 우편번호
			ls_temp = s_address;
			bill_summary.SetReporterDataValue(10, ls_temp);	// 주소
			ls_temp = MakeSpaceStr(is_company_phone, 15);
			bill_summary.SetReporterDataValue(11, ls_temp);	// 전화번호
			ls_temp = this.MakeZeroNumber(1, 5);
			bill_summary.SetReporterDataValue(12, ls_temp);	// 제출자(세무대리인)일련번호
			ls_temp = MakeZeroNumber(101, 3);
			bill_summary.SetReporterDataValue(13, ls_temp);	// 일련번호
			ls_temp = MakeSpaceStr("", 15);
			bill_summary.SetReporterDataValue(14, ls_temp);	// 전산매체 1차지참인 성명

			// 신고업체 정보
			ls_temp = "B";
			bill_summary.SetReporterInfoDataValue(0, ls_temp);			// 자료구분
			ls_temp = MakeSpaceStr("", 3);
			bill_summary.SetReporterInfoDataValue(1, ls_temp);			// 기업업무구분
			ls_temp = this.MakeZeroNumber(1, 6);
			bill_summary.SetReporterInfoDataValue(2, ls_temp);			// 일련번호
			ls_temp = s_register;
			bill_summary.SetReporterInfoDataValue(3, ls_temp);			// 사업자등록번호
			ls_temp = s_name;
			bill_summary.SetReporterInfoDataValue(4, ls_temp);			// 상호
			ls_temp = s_owner_name;
			bill_summary.SetReporterInfoDataValue(5, ls_temp);			// 성명
			ls_temp = MakeSpaceStr("", 10);
			bill_summary.SetReporterInfoDataValue(6, ls_temp);			// 우편번호
			ls_temp = s_address;
			bill_summary.SetReporterInfoDataValue(7, ls_temp);			// 주소
			ls_temp = MakeSpaceStr("", 60);
			bill_summary.SetReporterInfoDataValue(8, ls_temp);			// 공란
	
			// 매입/매출 소계 데이터
			ls_temp = "C";
			bill_summary.SetSumIncomeDataValue(0, ls_temp);			// 자료구분
			// Record type 17 marks the sales summary and its D records; the purchase side uses 18.
			ls_temp = "17";
			bill_summary.SetSumIncomeDataValue(1, ls_temp);			// 레코드 유형
			// The term text, "1" or "2", is taken from the combo box as is.
			ls_temp = i_comboBoxTerm.Text;
			bill_summary.SetSumIncomeDataValue(2, ls_temp);			// 신고구분
			bill_summary.SetSumIncomeDataValue(3, "2");				// 거래자 구분
			ls_temp = MakeSpaceStr("", 3);
			bill_summary.SetSumIncomeDataValue(4, ls_temp);			// 기업업무구분
			ls_temp = MakeZeroNumber(1, 6);
			bill_summary.SetSumIncomeDataValue(5, ls_temp);			// 일련번호
			ls_temp = s_register;
			bill_summary.SetSumIncomeDataValue(6, ls_temp);			// 사업자등록번호
			ls_temp = MakeSpaceStr("", 4);
			bill_summary.SetSumIncomeDataValue(7, ls_temp);			// 공란
			ls_temp = MakeSpaceStr("", 8);
			bill_summary.SetSumIncomeDataValue(8, ls_temp);			// 기초잔액
			ls_temp = MakeSpaceStr("", 8);
			bill_summary.SetSumIncomeDataValue(9, ls_temp);			// 발행금액
			ls_temp = MakeSpaceStr("", 8);
			bill_summary.SetSumIncomeDataValue(10, ls_temp);			// 회수금액
			
			// 총계 데이터
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed){
				oleDbConnection1.Open();
			}

			// The distinct customers are counted by reading every row this query returns, one row
			// per register number.
			sb.Append("select distinct cp_register from ");
			sb.Append("taxAccountTable where ");
			sb.Append("ac_year = ?");
			sb.Append(" and ");
			sb.Append("ac_month + ac_day between '");
			sb.Append(month01 + day01);
			sb.Append("' and '");
			sb.Append(month02 + day02);
			sb.Append("' and ");
			sb.Append("ta_status = '계'");

			oleDbCommand1 = new OleDbCommand(sb.ToString(), oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("?", year);
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			
			int li_totalCount = 0;

			while(oleDbDataReader1.Read())
			{
				li_totalCount = li_totalCount + 1;
			}

			oleDbDataReader1.Close();

			oleDbCommand1.Dispose();

			// Six-digit customer count: 12 customers become 000012.
			ls_temp = this.MakeZeroNumber(li_totalCount, 6);
			bill_summary.SetSumIncomeDataValue(11, ls_temp);	// 매출/거래처수

			sb.Remove(0, sb.Length);

			// 총 매수(총 매출 매수)
			sb.Append("select count(ta_codeNo) from ");
			sb.Append("taxAccountTable where ");
			sb.Append("ac_year = ?");
			sb.Append(" and ");
			sb.Append("ac_month + ac_day between '");
			sb.Append(month01 + day01);
			sb.Append("' and '");
			sb.Append(month02 + day02);
			sb.Append("' and ");
			sb.Append("ta_status = '계'");

			// Count queries go through the scalar helper, which returns "0" when the count is null
			// or no row comes back.
			ls_temp = GetScalarQueryFromTaxAccountTable(sb.ToString(), year);

			// Convert.ToInt32 with base 10 parses the helper's decimal text back into an int.
			int li_totalCount2 = Convert.ToInt32(ls_temp, 10);
			ls_temp = this.MakeZeroNumber(li_totalCount2, 6);
			bill_summary.SetSumIncomeDataValue(12, ls_temp);	// 매출/세금계산서 매수

			sb.Remove(0, sb.Length);

			// 총 매출가액
			sb.Append("select ac_pay1, ac_pay2, ac_pay3, ac_pay4 from ");
			sb.Append("taxAccountTable where ");
			sb.Append("ac_year = ?");
			sb.Append(" and ");
			sb.Append("ac_month + ac_day between '");
			sb.Append(month01 + day01);
			sb.Append("' and '");
			sb.Append(month02 + day02);
			sb.Append("' and ");
			sb.Append("ta_status = '계'");

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed){
				oleDbConnection1.Open();
			}

			oleDbCommand1 = new OleDbCommand(sb.ToString(), oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("?", year);
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			
			double ld_total_pay = 0;

			// Each row adds its four pay columns. The sum is kept as a double, so adding many int
			// amounts cannot overflow an int.
			while(oleDbDataReader1.Read())
			{
				ld_total_pay = ld_total_pay + oleDbDataReader1.GetInt32(0);
				ld_total_pay = ld_total_pay + oleDbDataReader1.GetInt32(1);
				ld_total_pay = ld_total_pay + oleDbDataReader1.GetInt32(2);
				ld_total_pay = ld_total_pay + oleDbDataReader1.GetInt32(3);
			}

			oleDbDataReader1.Close();

			oleDbCommand1.Dispose();

			// 매출총액
			if(ld_total_pay > 0)
			{
				// The flag is 0 when the period's total is positive and 1 when it is zero or
				// negative. The same rule sets field 17 below and the per-partner flags.
				ls_temp = "0";
			}
			else
			{
				ls_temp = "1";
			}

			bill_summary.SetSumIncomeDataValue(13, ls_temp);	// 매출/사 업 자 구 분

			// Formatted with MakeMultiKeyStyleNumber, so a negative total keeps the 14-column
			// width, with a letter in place of the last digit.
			ls_temp = this.MakeMultiKeyStyleNumber(ld_total_pay, 14);
			bill_summary.SetSumIncomeDataValue(14, ls_temp);	// 매출/공급가액합계금액

			// Fields 15 and 16 repeat the customer count and invoice count from fields 11 and 12,
			// and fields 17 and 18 repeat the flag and total.
			ls_temp = this.MakeZeroNumber(li_totalCount, 6);
			bill_summary.SetSumIncomeDataValue(15, ls_temp);	// 매출건수

			ls_temp = this.MakeZeroNumber(li_totalCount2, 6);
			bill_summary.SetSumIncomeDataValue(16, ls_temp);	// 매출/계산서매수

			if(ld_total_pay > 0)
			{
				ls_temp = "0";
			}
			else
			{
				ls_temp = "1";
			}

			bill_summary.SetSumIncomeDataValue(17, ls_temp);		// 매출/사 업 자 구 분		
			ls_temp = this.MakeMultiKeyStyleNumber(ld_total_pay, 14);
			bill_summary.SetSumIncomeDataValue(18, ls_temp);		// 매출/공급가액		

			ls_temp = MakeZeroNumber(0, 6);
			bill_summary.SetSumIncomeDataValue(19, ls_temp);		// 수입 계산서 합계 표에서 제출되는 건수
			ls_temp = MakeZeroNumber(0, 6);
			bill_summary.SetSumIncomeDataValue(20, ls_temp);		// 수출실적명세서에서 제출되는 건수
			ls_temp = "0";
			bill_summary.SetSumIncomeDataValue(21, ls_temp);		// 매출/수출/사업자구분
			ls_temp = MakeZeroNumber(0, 14);
			bill_summary.SetSumIncomeDataValue(22, ls_temp);		// 매출/수출/공급가액 합계 금액
			// 97 blanks end the sales summary record.
			ls_temp = MakeSpaceStr("", 97);
			bill_summary.SetSumIncomeDataValue(23, ls_temp);		// 공란

			// 개별

			sb.Remove(0, sb.Length);
			sb.Append("select distinct cp_register, cp_name from ");
			sb.Append("taxAccountTable where ");
			sb.Append("ac_year = ?");
			sb.Append(" and ");
			sb.Append("ac_month + ac_day between '");
			sb.Append(month01 + day01);
			sb.Append("' and '");
			sb.Append(month02 + day02);
			sb.Append("' and ");
			sb.Append("ta_status = '계'");

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed){
				oleDbConnection1.Open();
			}

			oleDbCommand1 = new OleDbCommand(sb.ToString(), oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("?", year);
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			// li_i advances once per loop pass, so it equals i and serves as the record index and
			// serial base. The two accumulators are cleared at the end of each pass.
			int li_i = 0;
			double ld_total_pay2 = 0;
			int li_totalCount3 = 0;

			ArrayList register = new ArrayList();
			ArrayList company_name = new ArrayList();

			while(oleDbDataReader1.Read())
			{
				if(!oleDbDataReader1.IsDBNull(0))
				{
					register.Add(oleDbDataReader1.GetString(0));
				}
				else
				{
					register.Add("");
				}

				if(!oleDbDataReader1.IsDBNull(1))
				{
					company_name.Add(oleDbDataReader1.GetString(1));
				}
				else
				{
					company_name.Add("");
				}
			}

			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();

			// With no customers the array stays null and WriteToFile writes no sales D records.
			if(register.Count > 0){
				bill_summary.MakeIncomeDataArray(register.Count);
			}

			oleDbDataReader1.Close();

			oleDbCommand1.Dispose();

			for(int i=0;i<register.Count;++i)
			{
				sb.Remove(0, sb.Length);

				// 총 매출가액
				sb.Append("select ac_pay1, ac_pay2, ac_pay3, ac_pay4 from taxAccountTable ");
				sb.Append("where ");
				sb.Append("ac_year = ?");
				sb.Append(" and ");
				sb.Append("ac_month + ac_day between '");
				sb.Append(month01 + day01);
				sb.Append("' and '");
				sb.Append(month02 + day02);
				sb.Append("' and ");
				sb.Append("ta_status = '계' and ");
				// Placeholders in order: year, then customer register number.
				sb.Append("cp_register = ?");

				oleDbCommand1 = new OleDbCommand(sb.ToString(), oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("?", year);
				oleDbCommand1.Parameters.AddWithValue("?", register[i].ToString());

				oleDbDataReader1 = oleDbCommand1.ExecuteReader();
				
				// Sums the four pay columns over the customer's rows and counts those rows as the
				// customer's invoice count.
				while(oleDbDataReader1.Read())
				{
					ld_total_pay2 = ld_total_pay2 + oleDbDataReader1.GetInt32(0);
					ld_total_pay2 = ld_total_pay2 + oleDbDataReader1.GetInt32(1);
					ld_total_pay2 = ld_total_pay2 + oleDbDataReader1.GetInt32(2);
					ld_total_pay2 = ld_total_pay2 + oleDbDataReader1.GetInt32(3);
					li_totalCount3 = li_totalCount3 + 1;
				}

				ls_temp = "D";
				bill_summary.SetIncomeDataValue(li_i, 0, ls_temp);	// 자료구분
				ls_temp = "17";
				bill_summary.SetIncomeDataValue(li_i, 1, ls_temp);	// 레코드 유형
				ls_temp = i_comboBoxTerm.Text;
				bill_summary.SetIncomeDataValue(li_i, 2, ls_temp);	// 신고구분
				bill_summary.SetIncomeDataValue(li_i, 3, "2");		// 거래자 구분
				ls_temp = MakeSpaceStr("", 3);	
				bill_summary.SetIncomeDataValue(li_i, 4, ls_temp);	// 기업업무구분
				// Six-digit serial, starting at 000001 for the first customer.
				ls_temp = MakeZeroNumber((li_i+1), 6);
				bill_summary.SetIncomeDataValue(li_i, 5, ls_temp);	// 일련번호
				ls_temp = s_register;
				bill_summary.SetIncomeDataValue(li_i, 6, ls_temp);	// 사업자 등록번호
				ls_temp = MakeSpaceStr(register[i].ToString(), 10);
				bill_summary.SetIncomeDataValue(li_i, 7, ls_temp);	// (작성일자)공급받은자 등록번호
				ls_temp = MakeSpaceStr(company_name[i].ToString(), 40);
				bill_summary.SetIncomeDataValue(li_i, 8, ls_temp);	// (작성일자)공급받은자 상호

				ls_temp = MakeZeroNumber(li_totalCount3, 5);
				bill_summary.SetIncomeDataValue(li_i, 9, ls_temp);	// 매출처별세금계산서 총매수

				// 매출/사 업 자 구분
				if(ld_total_pay2 > 0)
				{
					ls_temp = "0";
				}
				else
				{
					ls_temp = "1";
				}

				bill_summary.SetIncomeDataValue(li_i, 10, ls_temp);	// 매출/사 업 자 구 분

				// Padded with MakeZeroNumber rather than MakeMultiKeyStyleNumber; a total of 1500
				// becomes 00000000001500.
				ls_temp = this.MakeZeroNumber(ld_total_pay2, 14);
				bill_summary.SetIncomeDataValue(li_i, 11, ls_temp);	// 매출/공 급 가 액

				// Fills the last field with 136 blanks.
				ls_temp = MakeSpaceStr("", 136);
				bill_summary.SetIncomeDataValue(li_i, 12, ls_temp);	// 공란

				li_i = li_i + 1;

				li_totalCount3 = 0;
				ld_total_pay2 = 0;

				oleDbDataReader1.Close();
				oleDbCommand1.Dispose();
			}


			// 매입 소계
			// 총 매입 매수
			ls_temp = "C";
			bill_summary.SetSumOutDataValue(0, ls_temp);	// 자료구분
			ls_temp = "18";
			bill_summary.SetSumOutDataValue(1, ls_temp);	// 레코드 유형
			ls_temp = i_comboBoxTerm.Text;
			bill_summary.SetSumOutDataValue(2, ls_temp);	// 신고구분
			bill_summary.SetSumOutDataValue(3, "2");		// 거래자 구분
			ls_temp = MakeSpaceStr("", 3);
			bill_summary.SetSumOutDataValue(4, ls_temp);	// 기업업무구분
			ls_temp = this.MakeZeroNumber(1, 6);
			bill_summary.SetSumOutDataValue(5, ls_temp);	// 일련번호
			ls_temp = s_register;
			bill_summary.SetSumOutDataValue(6, ls_temp);	// 사업자등록번호
			ls_temp = MakeSpaceStr("", 4);
			bill_summary.SetSumOutDataValue(7, ls_temp);	// 공란
			ls_temp = MakeSpaceStr("", 8);
			bill_summary.SetSumOutDataValue(8, ls_temp);	// 전기이월미수금
			ls_temp = MakeSpaceStr("", 8);
			bill_summary.SetSumOutDataValue(9, ls_temp);	// 발행금액
			ls_temp = MakeSpaceStr("", 8);
			bill_summary.SetSumOutDataValue(10, ls_temp);		// 회수금액(미수금)

			// 거래처 수 (합계표상 매입거래처수)
			string fromDate = year;

			// The period bounds become eight-digit strings, such as 20120101 and 20120630, for
			// comparison with get_date.
			if(month01.Length == 1)
			{
				fromDate = fromDate + "0" + month01;
			}
			else
			{
				fromDate = fromDate + month01;
			}

			if(day01.Length == 1)
			{
				fromDate = fromDate + "0" + day01;
			}
			else
			{
				fromDate = fromDate + day01;
			}

			string endDate = year;

			if(month02.Length == 1)
			{
				endDate = endDate + "0" + month02;
			}
			else
			{
				endDate = endDate + month02;
			}

			if(day02.Length == 1)
			{
				endDate = endDate + "0" + day02;
			}
			else
			{
				endDate = endDate + day02;
			}


			sb.Remove(0, sb.Length);
			// Purchase rows are filtered by get_date here, whereas the tax-invoice builder filters
			// purchases by buy_date.
			sb.Append("select distinct businessCode from ");
			sb.Append("taxAccountGetTable where ");
			// The range test works on the stored form of get_date; with yyyyMMdd text, 20120315
			// falls between 20120101 and 20120630.
			sb.Append("get_date between ?");
			sb.Append(" and ");
			sb.Append("?");
			sb.Append(" and ");
			sb.Append("ta_status = '계'");

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed){
				oleDbConnection1.Open();
			}

			oleDbCommand1 = new OleDbCommand(sb.ToString(), oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("?", fromDate);
			oleDbCommand1.Parameters.AddWithValue("?", endDate);
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			// This counter is reused for the number of distinct supplier codes.
			li_totalCount = 0;
			
			while(oleDbDataReader1.Read())
			{
				li_totalCount = li_totalCount + 1;
			}

			oleDbDataReader1.Close();

			oleDbCommand1.Dispose();

			ls_temp = this.MakeZeroNumber(li_totalCount, 6);
			bill_summary.SetSumOutDataValue(11, ls_temp);	// 매입/거래처수

			
			// 총 매입 매수
			sb.Remove(0, sb.Length);
			// count(buy_date) counts only rows whose buy_date is not null, following SQL
			// count(column) rules.
			sb.Append("select count(buy_date) from ");
			sb.Append("taxAccountGetTable where ");
			sb.Append("get_date between ?");
			sb.Append(" and ");
			sb.Append("?");
			sb.Append(" and ");
			sb.Append("ta_status = '계'");

			// The params overload binds fromDate and endDate in placeholder order.
			ls_temp = GetScalarQueryFromTaxAccountTable(sb.ToString(), fromDate, endDate);

			li_totalCount2 = Convert.ToInt32(ls_temp, 10);
			ls_temp = this.MakeZeroNumber(li_totalCount2, 6);
			bill_summary.SetSumOutDataValue(12, ls_temp);	// 매입/세금계산서 매수

			// 총 매입가액

			sb.Remove(0, sb.Length);
			sb.Append("select totalmoney from ");
			sb.Append("taxAccountGetTable where ");
			sb.Append("get_date between ?");
			sb.Append(" and ");
			sb.Append("?");
			sb.Append(" and ");
			sb.Append("ta_status = '계'");

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed){
				oleDbConnection1.Open();
			}

			oleDbCommand1 = new OleDbCommand(sb.ToString(), oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("?", fromDate);
			oleDbCommand1.Parameters.AddWithValue("?", endDate);
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			
			// Reset before summing totalmoney over all purchase rows in the period.
			ld_total_pay = 0;

			while(oleDbDataReader1.Read())
			{
				ld_total_pay = ld_total_pay + oleDbDataReader1.GetInt32(0);
			}

			oleDbDataReader1.Close();

			oleDbCommand1.Dispose();

			// 매입총액
			if(ld_total_pay > 0)
			{
				ls_temp = "0";
			}
			else
			{
				ls_temp = "1";
			}

			bill_summary.SetSumOutDataValue(13, ls_temp);	// 매입/사 업 자 구 분

			ls_temp = this.MakeMultiKeyStyleNumber(ld_total_pay, 14);
			bill_summary.SetSumOutDataValue(14, ls_temp);	// 매입/공급가액합계금액

			// 151 blanks close the purchase summary record.
			ls_temp = MakeSpaceStr("", 151);
			bill_summary.SetSumOutDataValue(15, ls_temp);	// 공란




			// 거래처
			
			sb.Remove(0, sb.Length);
			sb.Append("select distinct businessCode, cp_name from ");
			sb.Append("taxAccountGetTable where ");
			sb.Append("get_date between ?");
			sb.Append(" and ");
			sb.Append("?");
			sb.Append(" and ");
			sb.Append("ta_status = '계'");

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed){
				oleDbConnection1.Open();
			}

			oleDbCommand1 = new OleDbCommand(sb.ToString(), oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("?", fromDate);
			oleDbCommand1.Parameters.AddWithValue("?", endDate);
			oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			li_i = 0;
			ld_total_pay2 = 0;
			li_totalCount3 = 0;


			// The lists are cleared so the supplier pass starts with empty lists.
			register.Clear();
			company_name.Clear();

			while(oleDbDataReader1.Read())
			{
				if(!oleDbDataReader1.IsDBNull(0))
				{
					register.Add(oleDbDataReader1.GetString(0));
				}
				else
				{
					register.Add("");
				}

				if(!oleDbDataReader1.IsDBNull(1))
				{
					company_name.Add(oleDbDataReader1.GetString(1));
				}
				else
				{
					company_name.Add("");
				}
			}

			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();

			if(register.Count > 0){
				bill_summary.MakeOutDataArray(register.Count);
			}

			for(int i=0;i<register.Count;++i)
			{
				// li_totalCount3 starts at zero from the reset before the loop and is cleared
				// again at the end of each pass.
				ld_total_pay2 = 0;

				sb.Remove(0, sb.Length);

				// 총 매입가액
				sb.Append("select totalmoney from taxAccountGetTable ");
				sb.Append("where ");
				sb.Append("get_date between ?");
				sb.Append(" and ");
				sb.Append("?");
				sb.Append(" and ");
				sb.Append("ta_status = '계' and ");
				sb.Append("businessCode = ?");

				// Each supplier gets its own local command and reader instead of the shared field,
				// and both are closed at the end of the pass.
				OleDbCommand oleDbCommand2 = new OleDbCommand(sb.ToString(), oleDbConnection1);
				oleDbCommand2.Parameters.AddWithValue("?", fromDate);
				oleDbCommand2.Parameters.AddWithValue("?", endDate);
				oleDbCommand2.Parameters.AddWithValue("?", register[i].ToString());

				OleDbDataReader oleDbDataReader2 = oleDbCommand2.ExecuteReader();
				
				while(oleDbDataReader2.Read())
				{
					ld_total_pay2 = ld_total_pay2 + oleDbDataReader2.GetInt32(0);
					li_totalCount3 = li_totalCount3 + 1;
				}

				ls_temp = "D";
				bill_summary.SetOutDataValue(li_i, 0, ls_temp);	// 자료구분
				ls_temp = "18";
				bill_summary.SetOutDataValue(li_i, 1, ls_temp);	// 레코드 유형
				ls_temp = i_comboBoxTerm.Text;
				bill_summary.SetOutDataValue(li_i, 2, ls_temp);	// 신고구분
				bill_summary.SetOutDataValue(li_i, 3, "2");		// 거래자 구분
				ls_temp = MakeSpaceStr("", 3);	
				bill_summary.SetOutDataValue(li_i, 4, ls_temp);	// 기업업무구분
				ls_temp = MakeZeroNumber((li_i+1), 6);
				bill_summary.SetOutDataValue(li_i, 5, ls_temp);	// 일련번호
				ls_temp = s_register;
				bill_summary.SetOutDataValue(li_i, 6, ls_temp);	// 사업자 등록번호
				ls_temp = MakeSpaceStr(register[i].ToString(), 10);
				bill_summary.SetOutDataValue(li_i, 7, ls_temp);	// (작성일자)공급자 등록번호
				ls_temp = MakeSpaceStr(company_name[i].ToString(), 40);
				bill_summary.SetOutDataValue(li_i, 8, ls_temp);	// (작성일자)공급자 상호

				ls_temp = MakeZeroNumber(li_totalCount3, 5);
				bill_summary.SetOutDataValue(li_i, 9, ls_temp);	// 매입처별 계산서 총매수

				// 매입/사 업 자 구분
				if(ld_total_pay2 > 0)
				{
					ls_temp = "0";
				}
				else
				{
					ls_temp = "1";
				}

				bill_summary.SetOutDataValue(li_i, 10, ls_temp);	// 매입/사 업 자 구 분

				ls_temp = this.MakeZeroNumber(ld_total_pay2, 14);
				bill_summary.SetOutDataValue(li_i, 11, ls_temp);	// 매입/공 급 가 액

				ls_temp = MakeSpaceStr("", 136);
				bill_summary.SetOutDataValue(li_i, 12, ls_temp);	// 공란

				li_i = li_i + 1;

				li_totalCount3 = 0;
				ld_total_pay2 = 0;

				oleDbDataReader2.Close();
				oleDbCommand2.Dispose();
			}

			// Writes all collected records; an existing H file is replaced.
			bill_summary.WriteToFile(ls_filepath);
		}

		/// <summary>
		/// Left-pads the decimal text of the value with zeros up to li_zero_len characters, so 7
		/// with width 4 gives 0007. Text already at or beyond the width is returned unchanged,
		/// never truncated. Because the value is a double, its default ToString form is used: a
		/// fraction keeps its decimal point and a negative value its minus sign, and both count
		/// toward the width.
		/// </summary>
		private string MakeZeroNumber(double ld_value, int li_zero_len)
		{
			string ls_tempStr = "";
			string ls_return = "";
			int li_len;


			li_len = li_zero_len - ld_value.ToString().Length;

			for(int i=0;i<li_len;++i)
			{
				ls_tempStr = ls_tempStr + "0";
			}

			ls_return = ls_tempStr + ld_value.ToString();

			return ls_return;
		}

		/// <summary>
		/// Formats a number to a fixed width. For a negative value, it pads the absolute value and
		/// replaces the last digit with a letter from the table below, so the sign needs no extra
		/// column. For example, -125 in width 7 gives 0000125; its last digit 5 maps to N, yielding
		/// 000012N. Zero and positive values come back as plain MakeZeroNumber output.
		/// </summary>
		private string MakeMultiKeyStyleNumber(double ld_value, int li_zero_len)
		{
			string ls_return_value;
			string keyValue = "";

			bool left_minus = false;

			if(ld_value < 0)
			{
				ld_value = ld_value * (-1);
				left_minus = true;
			}

			ls_return_value = this.MakeZeroNumber(ld_value, li_zero_len);

			if(left_minus)
			{
				// Convert.ToInt32 with base 10 reads the final character as a digit, and the
				// switch then picks its replacement letter.
				string last_char = ls_return_value.Substring(ls_return_value.Length - 1, 1);
				int li_value = Convert.ToInt32(last_char, 10);

				switch(li_value)
				{
					case 0 :
						keyValue = "}";
						break;
					case 1 :
						keyValue = "J";
						break;
					case 2 :
						keyValue = "K";
						break;
					case 3 :
						keyValue = "L";
						break;
					case 4 :
						keyValue = "M";
						break;
					case 5 :
						keyValue = "N";
						break;
					case 6 :
						keyValue = "O";
						break;
					case 7 :
						keyValue = "P";
						break;
					case 8 :
						keyValue = "Q";
						break;
					case 9 :
						keyValue = "R";
						break;
				}

				// last_char is reused here to hold every character except the last, which the
				// letter then replaces.
				last_char = ls_return_value.Substring(0, ls_return_value.Length - 1);

				ls_return_value = last_char + keyValue;
			} 

			return ls_return_value;
		}
		
		/// <summary>
		/// Splits a phone number into an area code and two further parts, each padded with spaces
		/// to four columns. After dashes and spaces are removed, the first three characters are
		/// checked against the area-code list. A code counts as found if it occurs anywhere inside
		/// those three characters, and the first match in list order is used; with no match, the
		/// first three characters become the code.
		/// </summary>
		private string MakePhoneSpaceStr(string phone)
		{
			phone = phone.Replace("-","");
			phone = phone.Replace(" ","");
			string ls_ret_value;
			string[] phone_keys = { "02","031","032","033","041","042","043","051","052","053","054","055","061","062","063", "064"};
			string phone_key;
			bool foundKey = false;
			
			// The input needs at least three characters after stripping, or Substring throws.
			phone_key = phone.Substring(0,3);

			foreach(string s_key in phone_keys)
			{
				if((phone_key.IndexOf(s_key,0)) > -1)
				{
					phone_key = s_key;
					foundKey = true;
					break;
				}
			}

			if(foundKey == false)
			{
				phone_key = phone.Substring(0,3);
			}
			
			// Example: 0311234567 gives code 031 and remainder 1234567. Seven digits split 3+4
			// into '123 ' and '4567', returning '031 123 4567'. Any other remainder length splits
			// after four characters, so 0212345678 gives '02  ' + '1234' + '5678'.
			string remain_phone = phone.Substring(phone_key.Length);
			
			ls_ret_value = MakeSpaceStr(phone_key, 4);

			if(remain_phone.Length == 7)
			{
				phone_key = remain_phone.Substring(0,3);
				ls_ret_value = ls_ret_value + MakeSpaceStr(phone_key, 4);
				
				phone_key = remain_phone.Substring(3);
				ls_ret_value = ls_ret_value + MakeSpaceStr(phone_key, 4);
			}
			else
			{
				// A remainder of any length other than 7 must have at least four characters. A
				// part longer than four columns is kept whole, not cut.
				phone_key = remain_phone.Substring(0,4);
				ls_ret_value = ls_ret_value + MakeSpaceStr(phone_key, 4);
				
				phone_key = remain_phone.Substring(4);
				ls_ret_value = ls_ret_value + MakeSpaceStr(phone_key, 4);				
			}

			return ls_ret_value;
		}

		/// <summary>
		/// Right-pads a string with spaces to ilen columns, counting each character by its byte
		/// count in Encoding.Default. Under a Korean ANSI code page a Hangul character counts as
		/// two, so a two-character Korean name in width 10 gets 6 spaces, and "AB" in width 5
		/// becomes "AB   ". Strings at or over the width come back unchanged, so an over-long value
		/// widens its field. The files are written as euc-kr, so widths line up only when the
		/// default encoding counts bytes the same way.
		/// </summary>
		private string MakeSpaceStr(string inStr, int ilen)
		{
			string ret_str;
			
			byte [] numbers = Encoding.Default.GetBytes(inStr);
			int space_char_count = 0;

			space_char_count = ilen - numbers.Length;
			ret_str = inStr;

			for(int i=0;i<space_char_count;++i)
			{
				ret_str = ret_str + " ";
			}

			return ret_str;
		}

		/// <summary>
		/// Runs a query on oleDbConnection1 and returns column 0 of the last row as decimal text.
		/// The values are bound to the '?' placeholders in the order given, so callers must pass
		/// them in the order the placeholders appear. The result is "0" when no row comes back or
		/// the value is null. GetInt32 requires the column to be a 32-bit integer.
		/// </summary>
		private string GetScalarQueryFromTaxAccountTable(string query, params string[] values)
		{
			string ls_ret_value = "0";

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed){
				oleDbConnection1.Open();
			}

			// Replaces the shared oleDbCommand1 field, so any command a caller held there is gone
			// after this call.
			oleDbCommand1 = new OleDbCommand(query, oleDbConnection1);
			foreach(string ls_value in values)
			{
				oleDbCommand1.Parameters.AddWithValue("?", ls_value);
			}
			OleDbDataReader local_oleDbDataReader = oleDbCommand1.ExecuteReader();

			while(local_oleDbDataReader.Read())
			{
				if(local_oleDbDataReader.IsDBNull(0))
				{
					ls_ret_value = "0";
				}
				else
				{
					ls_ret_value = local_oleDbDataReader.GetInt32(0).ToString();
				}
			}

			local_oleDbDataReader.Close();

			oleDbCommand1.Dispose();

			return ls_ret_value;

		}

		// 매입/매출 세금계산서 합계표
		public class EVATTaxSummaryTable
		{
			/// <summary>
			/// Holds the tax-invoice file as arrays of preformatted strings: a 10-field header,
			/// per-partner sales and purchase records of 16 fields each, and two 15-field
			/// summaries. The caller fills fields by index and must call MakeIncomeDataArray or
			/// MakeOutDataArray before setting record values, because the record setters index
			/// those arrays directly. WriteToFile concatenates each record's fields with no
			/// separators, one record per line.
			/// </summary>
			private const int ii_header_field_count = 10;				// 헤더 필드

			private string[] is_header_fields = new string[ii_header_field_count];

			/***********************************************************************************************/
			// 헤더 부분
			public EVATTaxSummaryTable()
			{
			}

			/// <summary>
			/// An index at or above the field count is ignored silently; a negative index throws
			/// IndexOutOfRangeException.
			/// </summary>
			public void SetHeaderValue(int li_index, string ls_value)
			{
				if(li_index < ii_header_field_count)
				{
					this.is_header_fields[li_index] = ls_value;
				}
			}

			/***********************************************************************************************/
			private const int ii_sum_incomedata_field_count = 15;				// 매출 소계 필드

			private string[] is_sum_incomedata_fields = new string[ii_sum_incomedata_field_count];

			private IncomeData[] iincome_data_records;

			/// <summary>
			/// Allocates one empty record per partner; calling it again discards any records
			/// already filled.
			/// </summary>
			public void MakeIncomeDataArray(int li_array_count)
			{
				this.iincome_data_records = new IncomeData[li_array_count];
				for(int i = 0;i<li_array_count; ++i)
				{
					this.iincome_data_records[i] = new IncomeData();
				}
			}

			/// <summary>
			/// One sales record. Its field strings are written back to back in index order, and a
			/// field that was never set writes nothing.
			/// </summary>
			public class IncomeData
			{
				private const int ii_incomedata_field_count = 16;				// 매출 필드

				private string[] is_incomedata_fields = new string[ii_incomedata_field_count];

				public IncomeData()
				{
					
				}

				public void SetIncomeDataValue(int li_index, string ls_value)
				{
					if(li_index < ii_incomedata_field_count)
					{
						this.is_incomedata_fields[li_index] = ls_value;
					}
				}

				public void WriteToFile(StreamWriter sw)
				{
					for(int i=0; i<ii_incomedata_field_count; ++i)
					{
						sw.Write(this.is_incomedata_fields[i]);
					}
					
					sw.WriteLine("");
				}
			}

			/// <summary>
			/// The record index must be below the count passed to MakeIncomeDataArray, or the array
			/// access throws; without a prior allocation the array is null.
			/// </summary>
			public void SetIncomeDataValue(int li_record_index, int li_field_index, string ls_value)
			{
				this.iincome_data_records[li_record_index].SetIncomeDataValue(li_field_index, ls_value);
			}

			public void SetSumIncomeDataValue(int li_index, string ls_value)
			{
				if(li_index < ii_sum_incomedata_field_count)
				{
					this.is_sum_incomedata_fields[li_index] = ls_value;
				}
			}

			/***********************************************************************************************/
			private const int ii_sum_outdata_field_count = 15;				// 매입 소계 필드

			private string[] is_sum_outdata_fields = new string[ii_sum_outdata_field_count];

			private OutData[] iout_data_records;

			/// <summary>
			/// Same allocation rule as on the sales side, for purchase records.
			/// </summary>
			public void MakeOutDataArray(int li_array_count)
			{
				this.iout_data_records = new OutData[li_array_count];
				for(int i = 0;i<li_array_count; ++i)
				{
					this.iout_data_records[i] = new OutData();
				}
			}

			/// <summary>
			/// A purchase record with the same 16-field layout and write rule as IncomeData.
			/// </summary>
			public class OutData
			{
				private const int ii_outdata_field_count = 16;				// 매입 필드

				private string[] is_outdata_fields = new string[ii_outdata_field_count];

				public OutData()
				{
					
				}

				public void SetOutDataValue(int li_index, string ls_value)
				{
					if(li_index < ii_outdata_field_count)
					{
						this.is_outdata_fields[li_index] = ls_value;
					}
				}

				public void WriteToFile(StreamWriter sw)
				{
					for(int i=0; i<ii_outdata_field_count; ++i)
					{
						sw.Write(this.is_outdata_fields[i]);
					}
					
					sw.WriteLine("");
				}
			}

			public void SetOutDataValue(int li_record_index, int li_field_index, string ls_value)
			{
				this.iout_data_records[li_record_index].SetOutDataValue(li_field_index, ls_value);
			}

			public void SetSumOutDataValue(int li_index, string ls_value)
			{
				if(li_index < ii_sum_outdata_field_count)
				{
					this.is_sum_outdata_fields[li_index] = ls_value;
				}
			}

			/***********************************************************************************************/
			public void WriteToFile(string ls_filepath)
			{
				int i=0;
				// FileMode.Create creates the file or truncates an existing one, and the writer
				// below encodes the text as euc-kr.
				FileStream fs1 = new FileStream(ls_filepath, FileMode.Create, FileAccess.Write);
				StreamWriter sw = new StreamWriter(fs1, System.Text.Encoding.GetEncoding("euc-kr"));

				// 헤더 파일
				for(i=0; i<ii_header_field_count; ++i)
				{
					sw.Write(this.is_header_fields[i]);
				}
				sw.WriteLine("");

				// After the header line come the sales records, followed by one empty line when
				// any exist; then the sales summary line; then the purchase records with their own
				// empty line; then the purchase summary line. A side with no partners gets neither
				// records nor the empty line.
				if(this.iincome_data_records != null)
				{
					for(i=0; i<this.iincome_data_records.Length; ++i)
					{
						this.iincome_data_records[i].WriteToFile(sw);
					}
					sw.WriteLine("");
				}

				for(i=0; i<ii_sum_incomedata_field_count; ++i)
				{
					sw.Write(this.is_sum_incomedata_fields[i]);
				}

				sw.WriteLine("");

				if(this.iout_data_records != null)
				{
					for(i=0; i<this.iout_data_records.Length; ++i)
					{
						this.iout_data_records[i].WriteToFile(sw);
					}

					sw.WriteLine("");
				}

				for(i=0; i<ii_sum_outdata_field_count; ++i)
				{
					sw.Write(this.is_sum_outdata_fields[i]);
				}

				sw.WriteLine("");

				// Closing the writer flushes the buffered text before the stream is closed.
				sw.Close();
				fs1.Close();

			}
			
		}

		// 매입/매출 계산서 합계표
		public class EVATBillSummaryTable
		{
			/// <summary>
			/// Field counts for the four single-record sections. The arrays below are sized by
			/// them, and the setters ignore indexes at or above them.
			/// </summary>
			public const int ii_reporter_fields_count = 15;				// 신고의뢰 필드
			public const int ii_reporter_info_fields_count = 9;			// 신고업체정보 필드
			public const int ii_sum_incomedata_fields_count = 24;		// 매출 소계 필드
			public const int ii_sum_outdata_fields_count = 16;			// 매입 소계 필드

			public string[] is_reporter_fields = new string[ii_reporter_fields_count];
			public string[] is_reporter_info_fields = new string[ii_reporter_info_fields_count];
			public string[] is_sum_incomedata_fields = new string[ii_sum_incomedata_fields_count];
			public string[] is_sum_outdata_fields = new string[ii_sum_outdata_fields_count];

			/// <summary>
			/// Per-customer and per-supplier D records, null until MakeIncomeDataArray or
			/// MakeOutDataArray allocates them.
			/// </summary>
			public IncomeData[] iincome_data_records;
			public OutData[] iout_data_records;

			public EVATBillSummaryTable()
			{

			}

			// income 거래처 수만큼 할당
			public void MakeIncomeDataArray(int li_array_count)
			{
				this.iincome_data_records = new IncomeData[li_array_count];
				for(int i = 0;i<li_array_count; ++i)
				{
					this.iincome_data_records[i] = new IncomeData();
				}
			}

			// out 거래처 수만큼 할당
			public void MakeOutDataArray(int li_array_count)
			{
				this.iout_data_records = new OutData[li_array_count];
				for(int i = 0;i<li_array_count; ++i)
				{
					this.iout_data_records[i] = new OutData();
				}
			}

			// 신고의뢰인
			public void SetReporterDataValue(int li_index, string ls_value)
			{
				if(li_index < ii_reporter_fields_count)
				{
					this.is_reporter_fields[li_index] = ls_value;
				}
			}

			public void SetReporterInfoDataValue(int li_index, string ls_value)
			{
				if(li_index < ii_reporter_info_fields_count)
				{
					this.is_reporter_info_fields[li_index] = ls_value;
				}
			}

			// income summary
			public void SetSumIncomeDataValue(int li_index, string ls_value)
			{
				if(li_index < ii_sum_incomedata_fields_count)
				{
					this.is_sum_incomedata_fields[li_index] = ls_value;
				}
			}


			/// <summary>
			/// One D record of 13 fields. The outer SetIncomeDataValue forwards to SetData using
			/// the record index.
			/// </summary>
			public class IncomeData
			{
				private const int ii_fields_count = 13; 
				private string[] is_fields = new string[ii_fields_count];

				public IncomeData()
				{
					
				}

				public void SetData(int li_index, string ls_value)
				{
					if(li_index < ii_fields_count)
					{
						this.is_fields[li_index] = ls_value;
					}
				}

				public void WriteToFile(StreamWriter sw)
				{
					for(int i=0; i<ii_fields_count; ++i)
					{
						sw.Write(this.is_fields[i]);
					}
					
					sw.WriteLine("");
				}
			}

			public void SetIncomeDataValue(int li_record_index, int li_field_index, string ls_value)
			{
				this.iincome_data_records[li_record_index].SetData(li_field_index, ls_value);
			}

			// out summary
			public void SetSumOutDataValue(int li_index, string ls_value)
			{
				if(li_index < ii_sum_outdata_fields_count)
				{
					this.is_sum_outdata_fields[li_index] = ls_value;
				}
			}

			/// <summary>
			/// A supplier D record with the same 13-field layout and write rule.
			/// </summary>
			public class OutData
			{
				private const int ii_fields_count = 13; 
				private string[] is_fields = new string[ii_fields_count];

				public OutData()
				{
					
				}

				public void SetData(int li_index, string ls_value)
				{
					if(li_index < ii_fields_count)
					{
						this.is_fields[li_index] = ls_value;
					}
				}

				public void WriteToFile(StreamWriter sw)
				{
					for(int i=0; i<ii_fields_count; ++i)
					{
						sw.Write(this.is_fields[i]);
					}
					
					sw.WriteLine("");
				}
			}


			public void SetOutDataValue(int li_record_index, int li_field_index, string ls_value)
			{
				this.iout_data_records[li_record_index].SetData(li_field_index, ls_value);
			}

			/***********************************************************************************************/
			public void WriteToFile(string ls_filepath)
			{
				int i = 0;
				// Writes A, B and the sales C record, then the sales D records, then the purchase
				// C record and the purchase D records. Each record goes on its own line, with no
				// blank lines between sections, and FileMode.Create replaces any existing file.
				FileStream fs1 = new FileStream(ls_filepath, FileMode.Create, FileAccess.Write);
				StreamWriter sw = new StreamWriter(fs1, System.Text.Encoding.GetEncoding("euc-kr"));

				for(i=0; i<ii_reporter_fields_count; ++i)
				{
					sw.Write(this.is_reporter_fields[i]);
				}
				sw.WriteLine("");

				
				for(i=0; i<ii_reporter_info_fields_count; ++i)
				{
					sw.Write(this.is_reporter_info_fields[i]);
				}
				sw.WriteLine("");

				
				for(i=0; i<ii_sum_incomedata_fields_count; ++i)
				{
					sw.Write(this.is_sum_incomedata_fields[i]);
				}
				sw.WriteLine("");

				// income data
				if(this.iincome_data_records != null)
				{
					for(i=0;i<this.iincome_data_records.Length;++i)
					{
						this.iincome_data_records[i].WriteToFile(sw);
					}
				}

				for(i=0; i<ii_sum_outdata_fields_count; ++i)
				{
					sw.Write(this.is_sum_outdata_fields[i]);
				}
				sw.WriteLine("");

				// outData
				if(this.iout_data_records != null)
				{
					for(i=0;i<this.iout_data_records.Length;++i)
					{
						this.iout_data_records[i].WriteToFile(sw);
					}
				}


				// Closing the writer flushes the buffered text before the stream is closed.
				sw.Close();
				fs1.Close();
			}
		}
	}
}
