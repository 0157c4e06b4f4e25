/*
 * Shows monthly advertising totals for a chosen year beside those of the year before, read from
 * the Jet database file Millionaire.dtz into a single-row DataWindow chart. The constructor builds
 * the connection string from the configured folder, binds the DataWindow and fills the year box
 * without loading anything. loadData does the work: it reads the account name from setupTable,
 * maps it to a codeid through codeManager, then sums notedata per month. It runs on every
 * activation of the form and on every later year change, and the ib_load and ib_warned flags
 * suppress the reloads that should not happen.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace millionaireMain
{
	// 광고비 통계창
	public class FormPRStat : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label label1;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Cleared at the end of the constructor, so after that every change of year reloads the
		/// chart.
		/// </summary>
		private bool		ib_load = true;
		// 경고창이 닫힐 때의 재활성화에서는 다시 읽지 않음
		private bool		ib_warned = false;

		// 광고비 계정
		private string		is_prCode = "";

		public FormPRStat()
		{
			InitializeComponent();
			
			string	ls_path = Application.StartupPath;
		
			// The value "기본 폴더" selects the application's startup folder; any other value is taken
			// as the folder that holds Millionaire.dtz.
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + ls_path + "\\Millionaire.dtz\";" +
					"User ID=Admin;" +
					"Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";" +
					"User ID=Admin;" +
					"Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";				
			}

			////////////////////////////////////////////////////////////////////////
			dw_list.LibraryList = ls_path + "\\millionaire.pbl";
			// The library path is reset to the startup folder, replacing the designer's path, so
			// millionaire.pbl must sit beside the executable.
			dw_list.DataWindowObject = "dw_pr_stat";
			dw_list.SetRedrawOn ();

			// Setting SelectedIndex fires SelectedIndexChanged, and this flag keeps that event
			// from loading data before the form is shown.
			ib_load = true;

			// Adds 96 entries for 2005 through 2100, so index i stands for year 2005 + i, which
			// loadData relies on.
			for(int	i = 2005; i < 2101; i++)
			{
				this.comboBoxYear.Items.Add ( i.ToString () + " 년" ) ;
			}

			// Index 0 is 2005, so 2024 maps to index 19; this throws if the clock year falls
			// outside 2005–2100.
			this.comboBoxYear.SelectedIndex = DateTime.Now.Year - 2005;

			ib_load = false;
		}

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


		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormPRStat));
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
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
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.label1,
																				 this.comboBoxYear,
																				 this.labelPrint});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1024, 36);
			this.panel2.TabIndex = 135;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(102, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(503, 12);
			this.label1.TabIndex = 137;
			this.label1.Text = "[장부 환경 설정] 에서 설정된 광고비 계정으로 통계냅니다.";
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Location = new System.Drawing.Point(9, 8);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(86, 20);
			this.comboBoxYear.TabIndex = 136;
			this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(936, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 129;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_PR_stat";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.Size = new System.Drawing.Size(1024, 482);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.dw_list});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1024, 482);
			this.panel1.TabIndex = 136;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편 장부_광고비통계";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormPRStat
			// 
			this.ClientSize = new System.Drawing.Size(1024, 518);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1,
																		  this.panel2});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormPRStat";
			this.ShowInTaskbar = false;
			this.Text = "광고비 통계";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormPRStat_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Fills a single DataWindow row with twelve monthly totals for the chosen year and twelve
		/// for the year before, then sets the chart's current month and axis maximum.
		/// </summary>
		private void loadData()
		{
			string	ls_sql = "", ls_assetCode = "", ls_yyyymm = "", ls_temp = "";
			int		li_month;
			// The maximum starts at 1, so the warning at the end fires whenever no monthly total
			// exceeds 1.
			double	ldb_max = 1, ldb_sale = 0;

			// Reverses the constructor's mapping, so index 19 gives 2024 and li_Pyear becomes
			// 2023.
			int			li_year = comboBoxYear.SelectedIndex + 2005;
			
			// 이전년도
			int			li_Pyear = li_year - 1;

			li_month = DateTime.Now.Month;
			// A past year is complete, so 13 marks every month as elapsed; the current or a future
			// year uses today's month.
			if(li_year < DateTime.Now.Year)
			{
				li_month = 13;
			}
			

			// loadData closes the connection when it finishes, so each call opens it again here.
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}	
	
			// 광고비 코드명 읽기
			ls_sql = " select ";
			ls_sql += "		prCode ";
			ls_sql += "	from ";
			ls_sql += "		setupTable ";
			oleDbCommand1 = new OleDbCommand( ls_sql, oleDbConnection1 );
			// ExecuteScalar returns the first column of the first row, so only one setupTable row
			// is ever used.
			this.is_prCode = oleDbCommand1.ExecuteScalar().ToString();
			oleDbCommand1.Dispose();

			dw_list.SetRedrawOff ();
			// Reset clears the rows from the previous load, so each load leaves only row 1, which
			// every SetItemDouble call below addresses.
			dw_list.Reset ();
			dw_list.InsertRow ( 1 ) ;

			// 광고비 코드 아이디 읽기
			ls_yyyymm = "";
			ls_assetCode = "";
			ls_sql = " select ";
			ls_sql += "		codeid ";
			ls_sql += "	from ";
			ls_sql += "		codeManager ";
			ls_sql += "	where ";
			ls_sql += "		codename = ? ";
			oleDbCommand1 = new OleDbCommand( ls_sql, oleDbConnection1 );
			oleDbCommand1.Parameters.AddWithValue("@codename", this.is_prCode);
			
			// If no codeManager row matches, ExecuteScalar yields null and ToString throws, which
			// leaves the code empty.
			try 
			{
				ls_assetCode = oleDbCommand1.ExecuteScalar().ToString();
			}
			catch( Exception )
			{
				ls_assetCode = "";
			}
			
			oleDbCommand1.Dispose();

			
			ls_temp = "";
			// Each pass runs two sums, one for li_year into month_saleN and one for li_Pyear into
			// prev_saleN, so months 1 to 12 cost 24 queries.
			for(int i = 1; i < 13; i++)
			{
				if(i < 10 )
				{
					// Months are zero-padded so the prefix matches notedate, e.g. March 2024 gives
					// "202403" and the pattern "202403%".
					ls_yyyymm = li_year.ToString() + "0" + i.ToString();
				}
				else
				{
					ls_yyyymm = li_year.ToString() + i.ToString();
				}
				ls_sql = " select ";
				ls_sql += "		sum (b_money + b_tax) ";
				ls_sql += "	from ";
				ls_sql += "		notedata ";
				ls_sql += "	where ";
				ls_sql += "		notedate like ?";
				// Only rows with cashNoteOnly set to 'N' are counted.
				ls_sql += "		and cashNoteOnly = 'N' ";
				ls_sql += "		and codeid = ?";

				oleDbCommand1 = new OleDbCommand( ls_sql, oleDbConnection1 );
				oleDbCommand1.Parameters.AddWithValue("@notedate", ls_yyyymm + "%");
				oleDbCommand1.Parameters.AddWithValue("@codeid", ls_assetCode);
				ls_temp = oleDbCommand1.ExecuteScalar().ToString();
				oleDbCommand1.Dispose();

				// SUM over no rows returns DBNull, whose text is empty, so that month counts as 0.
				if(ls_temp.Trim() == "")
				{
					ls_temp = "0";
				}
				
				// The text comes from the query's numeric result and is parsed back with the
				// current culture.
				ldb_sale = Convert.ToDouble(ls_temp);

				if(ldb_max < ldb_sale)
				{
					ldb_max = ldb_sale;
				}

				dw_list.SetItemDouble ( 1, "month_sale" + i.ToString() , ldb_sale);

				if(i < 10 )
				{
					// Uses the same zero padding for the previous year, so January 2023 gives
					// "202301" and December gives "202312".
					ls_yyyymm = li_Pyear.ToString() + "0" + i.ToString();
				}
				else
				{
					ls_yyyymm = li_Pyear.ToString() + i.ToString();
				}
				ls_sql = " select ";
				ls_sql += "		sum (b_money + b_tax) ";
				ls_sql += "	from ";
				ls_sql += "		notedata ";
				ls_sql += "	where ";
				ls_sql += "		notedate like ?";
				ls_sql += "		and cashNoteOnly = 'N' ";
				ls_sql += "		and codeid = ?";

				oleDbCommand1 = new OleDbCommand( ls_sql, oleDbConnection1 );
				oleDbCommand1.Parameters.AddWithValue("@notedate", ls_yyyymm + "%");
				oleDbCommand1.Parameters.AddWithValue("@codeid", ls_assetCode);
				ls_temp = oleDbCommand1.ExecuteScalar().ToString();

				if(ls_temp.Trim() == "")
				{
					ls_temp = "0";
				}
				
				oleDbCommand1.Dispose();

				ldb_sale = Convert.ToDouble(ls_temp);

				if(ldb_max < ldb_sale)
				{
					ldb_max = ldb_sale;
				}

				dw_list.SetItemDouble ( 1, "prev_sale" + i.ToString() , ldb_sale);

				// 현재월 입력
				dw_list.SetItemDouble ( 1, "nowMonth", li_month );
			}

			// Ten percent headroom keeps the tallest bar below the top, e.g. 500000 becomes
			// 550000.
			dw_list.SetItemDouble(1, "ldb_max", ldb_max * 1.1 );

			oleDbConnection1.Close();
			dw_list.SetRedrawOn ();
			dw_list.Invalidate ();
			dw_list.Refresh();

			// ldb_max keeps the raw maximum, because the 1.1 factor goes only into the row. This
			// test is therefore true when every one of the 24 sums is 1 or less, which includes
			// the case where no codeid was found.
			if(ldb_max == 1 )
			{
				// The modal box deactivates the form, and closing it fires Activated again. The
				// flag makes that activation skip loadData, so the warning does not reappear in a
				// loop.
				ib_warned = true;
				System.Windows.Forms.MessageBox.Show("[설정] -> [장부 환경 설정] 에서 광고비 계정이 설정되지 않았거나, 광고비 계정으로 입력된 매입 자료가 없습니다.", "obsatec 간편장부", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return;
		}

		
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
		
		}

		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
		}

		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ib_load == true)
				return;

			this.loadData ();
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// Writes the company name into the report header before printing.
			this.dw_list.Modify("t_company.text = '" + millionaireMain.is_name + "'");
			//프린트
			
			try
			{
				// Any exception from printing is turned into a warning box and does not propagate.
				dw_list.PrintDialog ( true ) ;
			}
			catch(Exception ) 
			{
				System.Windows.Forms.MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void FormPRStat_Activated(object sender, System.EventArgs e)
		{
		

			// Runs on every activation, so entries made in other windows show when this one
			// regains focus, except the activation that follows closing the warning box.
			if(ib_warned)
				ib_warned = false;
			else
				this.loadData();

			// Focus returns to the list after each activation, so F8 reaches
			// dw_list_DataWindowKeyDown.
			dw_list.Focus();
		}

		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F8 prints from either the year box or the list.
			if(e.KeyCode == Keys.F8)
			{
				// The event arguments are passed as null; labelPrint_Click does not read them.
				this.labelPrint_Click(sender, null);
			}
		}
	}
}
