/*
 * Builds a per-customer summary of sales tax invoices for a chosen year and quarter or half-year,
 * shows it in a DataWindow and prints it. The constructor points two Jet OLE DB connections at
 * taxAccount.dtz and Millionaire.dtz. It binds both DataWindows to a library in the startup folder
 * and fills the year and period pickers while ib_load holds back reloads. loadData clears the
 * footer totals, then calls loadData1 (noteData) or loadData2 (taxAccountTable) according to the
 * radio buttons; both group by customer, fill rows, stamp header fields on each row, look up
 * client serials and write the totals. Printing copies the first ten rows into a hidden
 * DataWindow, then any further rows into a continuation layout.
 */
namespace millionaireMain
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Excel = Microsoft.Office.Interop.Excel;
	using System.Data;
	using System.Data.OleDb;
	using System.Text;
	using Sybase.DataWindow;



/// <summary>
	/// Summary description for Form1.
	/// </summary>
public class FormOutTaxList : System.Windows.Forms.Form
	{

		private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.ComboBox comboBoxPart;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Windows.Forms.Label labelRight;
		private System.Windows.Forms.CheckBox checkBoxVat3;
		private System.Windows.Forms.CheckBox checkBoxVat2;
		private System.Windows.Forms.CheckBox checkBoxVat1;
		private System.Windows.Forms.Label labelLeft;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton1;

		private int	ii_radio = 1;
		/// <summary>
		/// True only while the constructor sets the picker indexes, so their SelectedIndexChanged
		/// handlers return instead of querying before the form has loaded.
		/// </summary>
		private bool ib_load = true;

		private System.ComponentModel.Container components = null;


		public FormOutTaxList()
		{


			InitializeComponent();

			string currentPath = Application.StartupPath;


			// When is_dbFolder holds the literal marker compared here, each database is read from
			// the application's startup folder; otherwise is_dbFolder is used as the folder path.
			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + currentPath + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			else
			{
				this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}

			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + currentPath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			else
			{
				this.oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			
			// Replaces the designer's fixed library path and object. Both controls use the same
			// object, so RowsCopy in labelPrint_Click lines up column for column.
			dw_list.LibraryList = currentPath + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_tax_out_list_for_hometax";

			dw_print.LibraryList = currentPath + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_tax_out_list_for_hometax";

			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn();

			this.ib_load = true;
			// Years 2005 to 2100 inclusive, so item index equals year minus 2005, the same mapping
			// loadData1 and loadData2 use to turn the index back into a year.
			for (int ii = 2005; ii < 2101; ii++)
			{
				comboBoxYear.Items.Add((ii).ToString() + " 년");
			}

			// Selects the current year, e.g. index 19 for 2024.
			comboBoxYear.SelectedIndex = ( System.DateTime.Now.Year ) - 2005;
				
			// Index 0 is the first quarter.
			comboBoxPart.SelectedIndex = 0;


			// From here on, picker changes trigger loadData.
			this.ib_load = false;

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

		#region FormOutTaxList Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormOutTaxList));
			this.panel2 = new System.Windows.Forms.Panel();
			this.comboBoxPart = new System.Windows.Forms.ComboBox();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dw_print = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.labelRight = new System.Windows.Forms.Label();
			this.checkBoxVat3 = new System.Windows.Forms.CheckBox();
			this.checkBoxVat2 = new System.Windows.Forms.CheckBox();
			this.checkBoxVat1 = new System.Windows.Forms.CheckBox();
			this.labelLeft = new System.Windows.Forms.Label();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.labelRight);
			this.panel2.Controls.Add(this.checkBoxVat3);
			this.panel2.Controls.Add(this.checkBoxVat2);
			this.panel2.Controls.Add(this.checkBoxVat1);
			this.panel2.Controls.Add(this.labelLeft);
			this.panel2.Controls.Add(this.radioButton2);
			this.panel2.Controls.Add(this.radioButton1);
			this.panel2.Controls.Add(this.comboBoxPart);
			this.panel2.Controls.Add(this.comboBoxYear);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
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
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_tax_in_list_for_hometax";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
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
			this.dw_print.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_print.Location = new System.Drawing.Point(278, 82);
			this.dw_print.Name = "dw_print";
			this.dw_print.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_print.Size = new System.Drawing.Size(438, 270);
			this.dw_print.TabIndex = 4;
			this.dw_print.Text = "dataWindowControl1";
			this.dw_print.Visible = false;
			// 
			// labelRight
			// 
			this.labelRight.BackColor = System.Drawing.Color.Transparent;
			this.labelRight.Location = new System.Drawing.Point(626, 11);
			this.labelRight.Name = "labelRight";
			this.labelRight.Size = new System.Drawing.Size(12, 15);
			this.labelRight.TabIndex = 151;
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
			this.checkBoxVat3.TabIndex = 150;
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
			this.checkBoxVat2.TabIndex = 149;
			this.checkBoxVat2.Text = "신용카드";
			this.checkBoxVat2.CheckedChanged += new System.EventHandler(this.checkBoxVat2_CheckedChanged);
			// 
			// checkBoxVat1
			// 
			this.checkBoxVat1.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxVat1.Checked = true;
			this.checkBoxVat1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxVat1.Enabled = false;
			this.checkBoxVat1.Location = new System.Drawing.Point(345, 8);
			this.checkBoxVat1.Name = "checkBoxVat1";
			this.checkBoxVat1.Size = new System.Drawing.Size(87, 20);
			this.checkBoxVat1.TabIndex = 148;
			this.checkBoxVat1.Text = "세금계산서";
			this.checkBoxVat1.CheckedChanged += new System.EventHandler(this.checkBoxVat1_CheckedChanged);
			// 
			// labelLeft
			// 
			this.labelLeft.BackColor = System.Drawing.Color.Transparent;
			this.labelLeft.Location = new System.Drawing.Point(334, 12);
			this.labelLeft.Name = "labelLeft";
			this.labelLeft.Size = new System.Drawing.Size(12, 15);
			this.labelLeft.TabIndex = 147;
			this.labelLeft.Text = "(";
			// 
			// radioButton2
			// 
			this.radioButton2.BackColor = System.Drawing.Color.Transparent;
			this.radioButton2.Location = new System.Drawing.Point(643, 7);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(211, 24);
			this.radioButton2.TabIndex = 146;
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
			this.radioButton1.TabIndex = 145;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "[간편장부] 자료 기준";
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// FormOutTaxList
			// 
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormOutTaxList";
			this.ShowInTaskbar = false;
			this.Text = "매출처별 세금계산서 합계표";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormOutTaxList_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			// The loading form stays visible while loadData runs synchronously on the UI thread
			// and closes once it returns.
			FormLoading f = new FormLoading();

			f.Show();

            loadData();
			
			f.Close();
		}
		private void loadData()
		{
			// The footer totals are reset first because both loaders write them only when at least
			// one invoice matched, so an empty result must read 0.
			this.dw_list.Modify("t_count.text = '0'");
			this.dw_list.Modify("t_count2.text = '0'");
			this.dw_list.Modify("t_paytotal.text = '0'");
			this.dw_list.Modify("t_tax_total.text = '0'");


			if (radioButton1.Checked)
			{
				loadData1();
			}
			else
			{
				loadData2();
			}
		
		}	
	
		/// <summary>
		/// Lists customers from noteData in Millionaire.dtz, filtered by the receipt-type and tax
		/// checkboxes, for the chosen period.
		/// </summary>
		private void loadData1()
		{
			string sql = "";

			int li_row = 0;
			int ii_year = comboBoxYear.SelectedIndex + 2005;	

			string is_name = "";
			string is_address = "";

			
			string ls_write;

			int ii_start,ii_end;
			string is_day_start, is_day_end;

			OleDbDataReader odbReader;

			double ld_tot_pay, ld_tot_tax;
            int li_count2, li_comp_count, li_row2;

			string ls_tot;

	 		// Builds today's date as yyyymmdd for the write-date field: on 7 March 2024, "20243"
	 		// has length 5, becomes "202403", and the day gives "20240307".
	 		ls_write = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();
			if (ls_write.Length == 5)
			{
				ls_write = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString();
			}

			if ( System.DateTime.Now.Day < 10 )
			{
				ls_write = ls_write + "0" + System.DateTime.Now.Day.ToString();
			}
			else
			{
				ls_write = ls_write + System.DateTime.Now.Day.ToString();
			}
			
		
			// These guards come after the write-date step, so nothing is queried until both
			// pickers have a selection.
			if (this.comboBoxYear.SelectedIndex < 0)
			{
				return;
			}

			if (this.comboBoxPart.SelectedIndex < 0)
			{
				return;
			}


			// Indexes 0 to 3 are quarters: index 2 gives months 7 to 9. Indexes 4 and 5 are
			// half-years: index 5 gives start (5-4)*6+1 = 7 and end (5-3)*6 = 12.
			ii_start = comboBoxPart.SelectedIndex * 3 + 1;
			ii_end = (comboBoxPart.SelectedIndex + 1) * 3;

			if (comboBoxPart.SelectedIndex > 3)
			{
				ii_start = ( comboBoxPart.SelectedIndex - 4 ) * 6 + 1;
				ii_end = (comboBoxPart.SelectedIndex - 3) * 6;
			}
			
													
			// A one-digit month yields seven characters and is zero-padded: 2024 and 7 give
			// "2024701", then "20240701". The end bound always uses day 31, e.g. "20240931" for
			// the third quarter, which is at or after every yyyymmdd value of that month.
			is_day_start =ii_year.ToString()+ii_start.ToString() + "01";
			if (is_day_start.Length == 7)
			{
				is_day_start = ii_year.ToString() +"0" + ii_start.ToString() + "01";
			}

			is_day_end = ii_year.ToString() + ii_end.ToString() + "31";
			if (is_day_end.Length == 7)
			{
				is_day_end = ii_year.ToString() + "0" + ii_end.ToString() + "31";
			}

			if (oleDbConnection2.State == ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}			
			dw_list.SetRedrawOff();
			dw_list.Reset();

			#region S1 : 검색
			// The loop keeps the owner (column 2) and address (column 5) of the last row read. If
			// the table is empty they stay "".
			sql = " select ";
			sql = sql + "		cm_register, cm_name, cm_owner, cm_uptae, cm_jongmok, cm_address, cm_type ";
			sql = sql + "	from ";
			sql = sql + "		companyInformation ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
			odbReader = oleDbCommand1.ExecuteReader();

			while(odbReader.Read())
			{
				is_name = odbReader.GetString(2);
				is_address = odbReader.GetString(5);
			}

			odbReader.Close();
			oleDbCommand1.Dispose();

			// Receipt type 3 is always included and 4 is added when checkBoxVat2 is checked.
			// checkBoxVat3 adds a nonzero-tax condition. Groups whose amount plus tax is zero are
			// excluded either way. The two ? parameters bind by position, start then end.
			sql = " select ";
			sql = sql + "		noteCompany, count(*), sum(a_money), sum(a_tax) ";
			sql = sql + "	from ";
			sql = sql + "		noteData ";
			sql = sql + "	where ";
			sql = sql + "		(noteRecipt = 3 ";
		
			if (checkBoxVat2.Checked)
			{
				sql = sql + " or noteRecipt = 4 ";
			}
		
			sql = sql + "		) ";

		
			if (checkBoxVat3.Checked)
			{
				sql = sql + "		and	a_tax <> 0 ";
			}

			sql = sql + "		and a_money + a_tax <> 0 ";
		
			sql = sql + "		and noteDate between ? and ? ";
			sql = sql + "	group by ";
			sql = sql + "		noteCompany ";
			sql = sql + "	order by noteCompany asc ";


			ld_tot_pay = 0;
			ld_tot_tax = 0;
			li_count2 = 0;
			li_comp_count = 0;
			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
			oleDbCommand1.Parameters.AddWithValue("?", is_day_start);
			oleDbCommand1.Parameters.AddWithValue("?", is_day_end);
			odbReader = oleDbCommand1.ExecuteReader();
			while (odbReader.Read())
			{
				// InsertRow(0) appends after the last row, so rows keep the query's noteCompany
				// order.
				li_row = dw_list.InsertRow(0);
				dw_list.SetItemString(li_row, "c_name", odbReader.GetString(0));
				dw_list.SetItemDouble(li_row, "c_count", odbReader.GetInt32(1));
				dw_list.SetItemDouble(li_row, "c_pay", odbReader.GetDouble(2));
				dw_list.SetItemDouble(li_row, "c_tax", odbReader.GetDouble(3));

				// Running totals for the footer. li_count2 sums invoice counts, while the row
				// count gives the number of customers.
				ld_tot_pay = ld_tot_pay + odbReader.GetDouble(2);
				ld_tot_tax = ld_tot_tax + odbReader.GetDouble(3);
				li_count2 = li_count2 + odbReader.GetInt32(1);
			}
		
			odbReader.Close();
			oleDbCommand1.Dispose();

            // DataWindow rows are 1-based. Every row carries the same header values (business,
            // owner, address, period, write date) alongside its running number.
            for (li_row2 = 1; li_row2 < dw_list.RowCount + 1; li_row2++ )
			{
				dw_list.SetItemDouble(li_row2, "i_count", li_row2);
				dw_list.SetItemString(li_row2, "i_year", ii_year.ToString());
				dw_list.SetItemString(li_row2, "i_part", comboBoxPart.SelectedItem.ToString());

				dw_list.SetItemString(li_row2, "cm_name", millionaireMain.is_name);
				dw_list.SetItemString(li_row2, "cm_register", millionaireMain.is_register);
				dw_list.SetItemString(li_row2, "cm_owner", is_name);
				dw_list.SetItemString(li_row2, "cm_address", is_address);

				dw_list.SetItemString(li_row2, "i_date", is_day_start + is_day_end);
				dw_list.SetItemString(li_row2, "i_write", ls_write);

				// The name is counted first, and a failing count is treated as 0, so the serial is
				// fetched only when a match exists. ExecuteScalar returns the first matching
				// clientSn. When there is no match, c_bc stays empty in this path.
				sql = " select ";
				sql = sql + "		count(*) ";
				sql = sql + "	from ";
				sql = sql + "		clientTable  ";
				sql = sql + "	where ";
				sql = sql + "		clientName = ? ";


				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
				oleDbCommand1.Parameters.AddWithValue("?", dw_list.GetItemString(li_row2, "c_name") ?? "");

				try
				{
													
					li_comp_count = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());		
				}
				catch ( Exception )
				{
					li_comp_count = 0;	
				}

				oleDbCommand1.Dispose();
						
				if ( li_comp_count > 0 ) 
				{
					sql = " select ";
					sql = sql + "		clientSn ";
					sql = sql + "	from ";
					sql = sql + "		clientTable  ";
					sql = sql + "	where ";
					sql = sql + "		clientName = ? ";

					oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
					oleDbCommand1.Parameters.AddWithValue("?", dw_list.GetItemString(li_row2, "c_name") ?? "");

					dw_list.SetItemString(li_row2, "c_bc", oleDbCommand1.ExecuteScalar().ToString().Trim());
					oleDbCommand1.Dispose();
				}
			}

			// Both connections are closed even though only oleDbConnection2 was opened here. Close
			// on a closed connection does nothing.
			this.oleDbConnection1.Close();
			this.oleDbConnection2.Close();

			if (li_count2 > 0)
			{
				dw_list.Modify("t_count.text = '" + dw_list.RowCount.ToString() + "'");
				dw_list.Modify("t_count2.text = '" + li_count2.ToString() + "'");
					
				// "n" formats with group separators and two decimals, and dropping the last three
				// characters removes the decimal part: 1234567 gives "1,234,567.00" and then
				// "1,234,567".
				ls_tot = ld_tot_pay.ToString("n");
				ls_tot = ls_tot.Substring(0,ls_tot.Length - 3);
					
				dw_list.Modify("t_paytotal.text = '" + ls_tot + "'");			
				
				ls_tot = ld_tot_tax.ToString("n");
				ls_tot = ls_tot.Substring(0,ls_tot.Length - 3);
				dw_list.Modify("t_tax_total.text = '" + ls_tot + "'");
			}
			#endregion E1 : 검색

			dw_list.SetRedrawOn();		
			this.dw_list.Invalidate(false);
			this.dw_list.Refresh();

		}
		/// <summary>
		/// Same flow as loadData1, but it reads taxAccountTable through oleDbConnection1 and
		/// ignores the checkboxes.
		/// </summary>
		private void loadData2()
		{
			string sql = "";

			int li_row = 0;
			int ii_year = comboBoxYear.SelectedIndex + 2005;

			string is_name = "";
			string is_address = "";

			
			string ls_write;
			
			int ii_start,ii_end;
			string is_day_start, is_day_end;

			OleDbDataReader odbReader;

			double ld_tot_pay, ld_tot_tax;
		
			int li_count2;
			string ls_tot;
			int li_row2;
			int li_comp_count;

	 		ls_write = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString();
			if (ls_write.Length == 5)
			{
				ls_write = System.DateTime.Now.Year.ToString() + "0" + System.DateTime.Now.Month.ToString();
			}

			if ( System.DateTime.Now.Day < 10 )
			{
				ls_write = ls_write + "0" + System.DateTime.Now.Day.ToString();
			}
			else
			{
				ls_write = ls_write + System.DateTime.Now.Day.ToString();
			}
			
		
			if (this.comboBoxYear.SelectedIndex < 0)
			{
				return;
			}

			if (this.comboBoxPart.SelectedIndex < 0)
			{
				return;
			}


			ii_start = comboBoxPart.SelectedIndex * 3 + 1;
			ii_end = (comboBoxPart.SelectedIndex + 1) * 3;

			if (comboBoxPart.SelectedIndex > 3)
			{
				ii_start = ( comboBoxPart.SelectedIndex - 4 ) * 6 + 1;
				ii_end = (comboBoxPart.SelectedIndex - 3) * 6;
			}
			
													
			is_day_start =ii_year.ToString()+ii_start.ToString() + "01";
			if (is_day_start.Length == 7)
			{
				is_day_start = ii_year.ToString() +"0" + ii_start.ToString() + "01";
			}

			is_day_end = ii_year.ToString() + ii_end.ToString() + "31";
			if (is_day_end.Length == 7)
			{
				is_day_end = ii_year.ToString() + "0" + ii_end.ToString() + "31";
			}

			// Both connections are needed here: taxAccount.dtz for the invoices and
			// Millionaire.dtz for the company and client tables.
			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}			

			if (oleDbConnection2.State == ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}			
			dw_list.SetRedrawOff();
			dw_list.Reset();

			#region S1 : 검색
			sql = " select ";
			sql = sql + "		cm_register, cm_name, cm_owner, cm_uptae, cm_jongmok, cm_address, cm_type ";
			sql = sql + "	from ";
			sql = sql + "		companyInformation ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
			odbReader = oleDbCommand1.ExecuteReader();

			while(odbReader.Read())
			{
				is_name = odbReader.GetString(2);
				is_address = odbReader.GetString(5);
			}

			odbReader.Close();
			oleDbCommand1.Dispose();

			sql = " select ";
			// Groups by register number and name together, so one name with two register numbers
			// produces two rows. Amount and tax are each the sum of four column pairs.
			sql = sql + "		cp_register, cp_name, count(*), sum(ac_pay1 + ac_pay2 + ac_pay3 + ac_pay4), sum(ac_vat1 + ac_vat2 + ac_vat3 + ac_vat4) ";
			sql = sql + " from ";
			sql = sql + "		taxAccountTable ";
			sql = sql + "	where ";
			sql = sql + "		ta_status = '세계' ";
			// The date is formed by concatenating year, month and day columns and compared with
			// the same yyyymmdd bounds as loadData1.
			sql = sql + "		and ac_year + ac_month + ac_day between ? and ? ";
			sql = sql + "	group by ";
			sql = sql + "		cp_register, cp_name ";
			sql = sql + "	order by cp_name asc ";


			ld_tot_pay = 0;
			ld_tot_tax = 0;
			li_count2 = 0;
			li_comp_count = 0;
			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("?", is_day_start);
			oleDbCommand1.Parameters.AddWithValue("?", is_day_end);
			odbReader = oleDbCommand1.ExecuteReader();
			while (odbReader.Read())
			{
				li_row = dw_list.InsertRow(0);
				// c_bc starts as the register number from the invoice and is overwritten below by
				// clientSn when the name is found in clientTable.
				dw_list.SetItemString(li_row, "c_bc", odbReader.GetString(0));
				dw_list.SetItemString(li_row, "c_name", odbReader.GetString(1));
				dw_list.SetItemDouble(li_row, "c_count", odbReader.GetInt32(2));
				dw_list.SetItemDouble(li_row, "c_pay", odbReader.GetDouble(3));
				dw_list.SetItemDouble(li_row, "c_tax", odbReader.GetDouble(4));

				ld_tot_pay = ld_tot_pay + odbReader.GetDouble(3);
				ld_tot_tax = ld_tot_tax + odbReader.GetDouble(4);
				li_count2 = li_count2 + odbReader.GetInt32(2);

			}
		
			odbReader.Close();
			oleDbCommand1.Dispose();

			for (li_row2 = 1; li_row2 < dw_list.RowCount + 1; li_row2++ )
			{
				dw_list.SetItemDouble(li_row2, "i_count", li_row2);
				dw_list.SetItemString(li_row2, "i_year", ii_year.ToString());
				dw_list.SetItemString(li_row2, "i_part", comboBoxPart.SelectedItem.ToString());

				dw_list.SetItemString(li_row2, "cm_name", millionaireMain.is_name);
				dw_list.SetItemString(li_row2, "cm_register", millionaireMain.is_register);
				dw_list.SetItemString(li_row2, "cm_owner", is_name);
				dw_list.SetItemString(li_row2, "cm_address", is_address);

				dw_list.SetItemString(li_row2, "i_date", is_day_start + is_day_end);
				dw_list.SetItemString(li_row2, "i_write", ls_write);

				sql = " select ";
				sql = sql + "		count(*) ";
				sql = sql + "	from ";
				sql = sql + "		clientTable  ";
				sql = sql + "	where ";
				sql = sql + "		clientName = ? ";


				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
				oleDbCommand1.Parameters.AddWithValue("?", dw_list.GetItemString(li_row2, "c_name") ?? "");

				try
				{
													
					li_comp_count = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());		
				}
				catch ( Exception )
				{
					li_comp_count = 0;	
				}

				oleDbCommand1.Dispose();
						
				if ( li_comp_count > 0 ) 
				{
					sql = " select ";
					sql = sql + "		clientSn ";
					sql = sql + "	from ";
					sql = sql + "		clientTable  ";
					sql = sql + "	where ";
					sql = sql + "		clientName = ? ";

					oleDbCommand1 = new OleDbCommand(sql, oleDbConnection2);
					oleDbCommand1.Parameters.AddWithValue("?", dw_list.GetItemString(li_row2, "c_name") ?? "");

					dw_list.SetItemString(li_row2, "c_bc", oleDbCommand1.ExecuteScalar().ToString().Trim());
					oleDbCommand1.Dispose();
				}
			}

			this.oleDbConnection1.Close();
			this.oleDbConnection2.Close();

			if (li_count2 > 0)
			{
				dw_list.Modify("t_count.text = '" + dw_list.RowCount.ToString() + "'");
				dw_list.Modify("t_count2.text = '" + li_count2.ToString() + "'");
					
				ls_tot = ld_tot_pay.ToString("n");
				ls_tot = ls_tot.Substring(0,ls_tot.Length - 3);
					
				dw_list.Modify("t_paytotal.text = '" + ls_tot + "'");			
				
				ls_tot = ld_tot_tax.ToString("n");
				ls_tot = ls_tot.Substring(0,ls_tot.Length - 3);
				dw_list.Modify("t_tax_total.text = '" + ls_tot + "'");
			}
			#endregion E1 : 검색

			dw_list.SetRedrawOn();		
			this.dw_list.Invalidate(false);
			this.dw_list.Refresh();

		}	
	



		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.ib_load)
			{	
				return;
			}

			loadData();
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// With no rows there is nothing to copy, so a warning is shown instead of printing.
			if (dw_list.RowCount == 0)
			{
				MessageBox.Show("프린터할 내용이 없습니다.", "obsatec 간편장부",MessageBoxButtons.OK, MessageBoxIcon.Warning);							
				return;
			}

			// The first printed page holds at most ten rows. With four rows, only rows 1 to 4 are
			// copied.
			int li_row = 10;


			if(dw_list.RowCount < 10 )
			{
				li_row = dw_list.RowCount;
			}

			// 작성대장의 내용인쇄

			dw_print.DataWindowObject = "dw_tax_out_list_for_hometax";

			dw_print.Reset();

			dw_list.RowsCopy(1, li_row, DataBuffer.Primary, dw_print, 1, DataBuffer.Primary);

			// Footer texts are not copied by RowsCopy, so each one is read from dw_list with
			// Describe and written into dw_print.
			dw_print.Modify("t_count.text = '" + this.dw_list.Describe("t_count.text").ToString().Trim() + "'");
			dw_print.Modify("t_count2.text = '" + this.dw_list.Describe("t_count2.text").ToString().Trim() + "'");
			dw_print.Modify("t_paytotal.text = '" + this.dw_list.Describe("t_paytotal.text").Trim().Trim() + "'");
			dw_print.Modify("t_tax_total.text = '" + this.dw_list.Describe("t_tax_total.text").Trim().Trim() + "'");

			try 
			{
				dw_print.Print();
			}
			catch ( Exception )
			{
                // A failed first page stops printing, so no continuation page is sent.
                MessageBox.Show("프린트에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 케이블을 확인해주십시오.", "obsatec 간편장부",MessageBoxButtons.OK, MessageBoxIcon.Warning);
			
				return;
			}

			// With more than ten rows, rows 11 onwards go into the continuation layout with the
			// same footer values and print as a second job. A failure there only shows a warning.
			if(dw_list.RowCount > 10 )
			{
				dw_print.DataWindowObject = "dw_tax_out_list_for_hometax2";
				dw_print.Reset();

				dw_list.RowsCopy(11, dw_list.RowCount, DataBuffer.Primary, dw_print, 10000, DataBuffer.Primary);

				dw_print.Modify("t_count.text = '" + this.dw_list.Describe("t_count.text").ToString().Trim() + "'");
				dw_print.Modify("t_count2.text = '" + this.dw_list.Describe("t_count2.text").ToString().Trim() + "'");
				dw_print.Modify("t_paytotal.text = '" + this.dw_list.Describe("t_paytotal.text").Trim().Trim() + "'");
				dw_print.Modify("t_tax_total.text = '" + this.dw_list.Describe("t_tax_total.text").Trim().Trim() + "'");

				try 
				{
					dw_print.Print();
				}
				catch ( Exception )
				{
					MessageBox.Show("을을 인쇄중 프린트에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 케이블을 확인해주십시오.", "obsatec 간편장부",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Handles period changes, guarded by ib_load like the year picker.
		/// </summary>
		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (ib_load == true)
			{
				return;
			}

			loadData();
		}


		/// <summary>
		/// Runs on every activation, so the list is queried again whenever the form regains focus,
		/// in addition to the Load pass.
		/// </summary>
		private void FormOutTaxList_Activated(object sender, System.EventArgs e)
		{

			loadData();
			this.dw_list.Focus();
		}

		/// <summary>
		/// Switching between the radio buttons raises CheckedChanged on both, and this handler
		/// reloads in either direction. The checkboxes and bracket labels are hidden for the
		/// taxAccountTable source because loadData2 does not read them.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButton2.Checked)
			{
				checkBoxVat1.Visible = false;
				checkBoxVat2.Visible = false;
				checkBoxVat3.Visible = false;
				labelLeft.Visible = false;
				labelRight.Visible = false;
			}
			else
			{
				checkBoxVat1.Visible = true;
				checkBoxVat2.Visible = true;
				checkBoxVat3.Visible = true;
				labelLeft.Visible = true;
				labelRight.Visible = true;
			}

			loadData();
			this.dw_list.Focus();

		}

		/// <summary>
		/// Checkbox changes requery at once. The designer sets Checked before attaching these
		/// handlers, so they do not fire during InitializeComponent.
		/// </summary>
		private void checkBoxVat3_CheckedChanged(object sender, System.EventArgs e)
		{
			loadData();
			this.dw_list.Focus();
		}

		private void checkBoxVat2_CheckedChanged(object sender, System.EventArgs e)
		{
			loadData();
			this.dw_list.Focus();
		}

		private void checkBoxVat1_CheckedChanged(object sender, System.EventArgs e)
		{
			loadData();
			this.dw_list.Focus();
		}

		/// <summary>
		/// Left empty because radioButton2_CheckedChanged already reloads whenever the selection
		/// moves between the two buttons.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
		}

	}
}
