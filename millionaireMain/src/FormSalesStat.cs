/*
 * Builds a one-row yearly summary for a chosen year. For each month from 1 to 12 it shows the
 * sales budget, the current year's sales and purchases, and the previous year's sales. The figures
 * come from a Jet database through OleDb and go into a DataWindow. The constructor sets the
 * database path, binds the DataWindow object and fills the year combo while ib_load holds back
 * reloads. loadData then runs on every activation, year change and check box toggle. Printing
 * starts from the print label or from F8.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace millionaireMain
{
	/// <summary>
	/// 년간 매입/매출/예산 통계
	/// </summary>
	public class FormSalesStat : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.CheckBox checkBoxIncludePaid;

		/// <summary>
		/// Stays true while the constructor fills and selects the year combo, so
		/// SelectedIndexChanged does not query before setup finishes. It is false from then on.
		/// </summary>
		private bool ib_load = true;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormSalesStat()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			string is_app_path;

			is_app_path = System.Windows.Forms.Application.StartupPath;

			// When the global folder setting equals the literal "기본 폴더", the database file is
			// looked up next to the executable. Otherwise it is looked up in the configured folder
			// under the same file name.
			if ( millionaireMain.is_dbFolder == "기본 폴더" )
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + is_app_path + "\\Millionaire.dtz\";" +
					"User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";" +
					"User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			// Replaces the designer's absolute library path with one next to the running
			// executable.
			dw_list.LibraryList			= is_app_path + "\\millionaire.pbl"; 
			dw_list.DataWindowObject	= "dw_sales_stat";

			dw_list.SetRedrawOn();
			// Combo 설정
			ib_load = true;
			// Items are added in order from 2005, so index n always stands for year 2005 + n.
			// loadData relies on this mapping to turn the selection back into a year.
			for ( int i = 2005; i < 2101; i++ )
			{
				comboBoxYear.Items.Add( i.ToString() + " 년"  );
			}
			// In 2024 this selects index 19. The SelectedIndexChanged it raises is ignored because
			// ib_load is still true. A current year outside 2005..2100 would make this assignment
			// throw.
			comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2005;
			ib_load = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSalesStat));
			this.panel2 = new System.Windows.Forms.Panel();
			this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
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
			this.panel2.Controls.Add(this.checkBoxIncludePaid);
			this.panel2.Controls.Add(this.comboBoxYear);
			this.panel2.Controls.Add(this.labelPrint);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1024, 36);
			this.panel2.TabIndex = 135;
			// 
			// checkBoxIncludePaid
			// 
			this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxIncludePaid.Checked = true;
			this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxIncludePaid.Location = new System.Drawing.Point(99, 6);
			this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
			this.checkBoxIncludePaid.Size = new System.Drawing.Size(303, 24);
			this.checkBoxIncludePaid.TabIndex = 143;
			this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
			this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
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
			this.labelPrint.Location = new System.Drawing.Point(934, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 129;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_sales_stat";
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
			this.panel1.Controls.Add(this.dw_list);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1024, 482);
			this.panel1.TabIndex = 136;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편장부_년간매입매출예산통계";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// FormSalesStat
			// 
			this.ClientSize = new System.Drawing.Size(1024, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormSalesStat";
			this.ShowInTaskbar = false;
			this.Text = "년간 매입/매출/예산 통계";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormSalesStat_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
		}

		private void loadData()
		{
			string sql = "";
			// pr is the previous year, used only for the prev_sale comparison columns.
			int yr = comboBoxYear.SelectedIndex + 2005;
			int pr = yr - 1;
			// Starting at 1 keeps ldb_max at 1.1 or more even when every month sums to zero.
			double max = 1;
			double val = 0;
			int nowMonth = 0;

			nowMonth = System.DateTime.Now.Month;
			// For a past year nowMonth becomes 13, which stands for the whole year. For the
			// current or a later year it stays at today's month. It is written to the DataWindow's
			// nowMonth column.
			if ( yr < System.DateTime.Now.Year )
			{
				nowMonth = 13; // 년간 전체
			}
			// The connection is opened only if closed, and it is closed again after all twelve
			// months are read.
			if ( oleDbConnection1.State == System.Data.ConnectionState.Closed )
			{
				oleDbConnection1.Open();
			}
			dw_list.SetRedrawOff();
			dw_list.Reset();
			// Everything goes into this single row, one column per month, for example sale_goal3
			// or month_sale12.
			dw_list.InsertRow(1);

			string cy = "", py = "";
			// 월별 반복
			for ( int i = 1; i < 13; i++ )
			{
				// 목표 예산
				sql  = " select ";
				sql += "		sum(b_money) ";
				sql += "	from ";
				sql += "		budgetManager ";
				sql += "	where ";
				sql += "		b_year = " + yr.ToString();
				sql += "		and b_month = " + i.ToString();
				sql += "		and codetype = '1' ";	//매출만

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand ( sql, oleDbConnection1 ) ;
				// SUM over no matching rows returns DBNull, whose string form is empty, so such
				// months count as 0.
				py = oleDbCommand1.ExecuteScalar().ToString() ;
				if (py.Trim() == "") py = "0";
				val = System.Convert.ToDouble ( py ) ;
				oleDbCommand1.Dispose() ;
				if ( max < val )
				{
					max = val;
				}
				dw_list.SetItemDouble( 1, "sale_goal" + i.ToString(), val );

				// 해당 월의 당월 매출
				if ( i < 10 ) { cy = yr.ToString() + "0" + i.ToString(); }
				else { cy = yr.ToString() + i.ToString(); }
				sql  = " select ";
				sql += "		sum (a_money + a_tax) ";
				sql += "	from ";
				sql += "		notedata ";
				sql += "	where ";
				sql += "		notedate like '" + cy + "%'";	//당월
				sql += "		and cashNoteOnly = 'N' ";	//현금적요는 제외

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand ( sql, oleDbConnection1 ) ;
				py = oleDbCommand1.ExecuteScalar().ToString() ;
				if (py.Trim() == "") py = "0";
				val = System.Convert.ToDouble ( py ) ;
				oleDbCommand1.Dispose() ;
				if ( max < val )
				{
					max = val;
				}

				// 미수금 처리
				if ( checkBoxIncludePaid.Checked ) 
				{
					sql  = " select ";
					sql += "		sum (a_money + a_tax), sum(paidMoney) ";
					sql += "	from ";
					sql += "		notedata ";
					sql += "	where ";
					sql += "		notedate like '" + cy + "%'";	//당월
					sql += "		and noteMemo = '미수' ";		//미수금인 경우
					sql += "		and cashNoteOnly = 'N' ";	//현금적요는 제외

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand ( sql, oleDbConnection1 ) ;
					System.Data.OleDb.OleDbDataReader dt = oleDbCommand1.ExecuteReader();
					while ( dt.Read() )
					{
						if ( dt.IsDBNull(0) == false ) {
							// Removes the full amount of this month's receivable notes and adds
							// back what was actually paid. Example: sales 1,000, receivables 400
							// with 150 paid, giving 1000 - 400 + 150 = 750. The IsDBNull check
							// skips the change when no receivable rows exist.
							val = val - dt.GetDouble(0) + dt.GetDouble(1);
						}
					}
					dt.Close();
					py = oleDbCommand1.ExecuteScalar().ToString() ;
				} // 미수금 처리 -- End

				dw_list.SetItemDouble( 1, "month_sale" + i.ToString(), val );

				// 해당 월의 당월 매입
				if ( i < 10 ) { cy = yr.ToString() + "0" + i.ToString(); }
				else { cy = yr.ToString() + i.ToString(); }
				sql  = " select ";
				sql += "		sum (b_money + b_tax) ";
				sql += "	from ";
				sql += "		notedata ";
				sql += "	where ";
				sql += "		notedate like '" + cy + "%'";	//당월
				sql += "		and cashNoteOnly = 'N' ";	//현금적요는 제외

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand ( sql, oleDbConnection1 ) ;
				py = oleDbCommand1.ExecuteScalar().ToString() ;
				if (py.Trim() == "") py = "0";
				val = System.Convert.ToDouble ( py ) ;
				oleDbCommand1.Dispose() ;
				if ( max < val )
				{
					max = val;
				}

				// 미결금 처리
				if ( checkBoxIncludePaid.Checked ) 
				{
					sql  = " select ";
					sql += "		sum (b_money + b_tax), sum(paidMoney) ";
					sql += "	from ";
					sql += "		notedata ";
					sql += "	where ";
					sql += "		notedate like '" + cy + "%'";	//당월
					sql += "		and noteMemo = '미결' ";		//미결금인 경우
					sql += "		and cashNoteOnly = 'N' ";	//현금적요는 제외

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand ( sql, oleDbConnection1 ) ;
					System.Data.OleDb.OleDbDataReader dt = oleDbCommand1.ExecuteReader();
					while ( dt.Read() )
					{
						if ( dt.IsDBNull(0) == false ) {
							// Same adjustment for purchases, using notes marked '미결' so only the
							// amount actually paid out counts.
							val = val - dt.GetDouble(0) + dt.GetDouble(1);
						}
					}
					dt.Close();
					py = oleDbCommand1.ExecuteScalar().ToString() ;
				} // 미결금 처리 -- End

				dw_list.SetItemDouble( 1, "month_output" + i.ToString(), val );

				// 해당 월의 전년도 매출
				if ( i < 10 ) { cy = pr.ToString() + "0" + i.ToString(); }
				else { cy = pr.ToString() + i.ToString(); }
				// Same sales sum as the current-year column, but over the matching month of the
				// previous year.
				sql  = " select ";
				sql += "		sum (a_money + a_tax) ";
				sql += "	from ";
				sql += "		notedata ";
				sql += "	where ";
				sql += "		notedate like '" + cy + "%'";	//전년도 같은 월
				sql += "		and cashNoteOnly = 'N' ";	//현금적요는 제외

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand ( sql, oleDbConnection1 ) ;
				py = oleDbCommand1.ExecuteScalar().ToString() ;
				if (py.Trim() == "") py = "0";
				val = System.Convert.ToDouble ( py ) ;
				oleDbCommand1.Dispose() ;
				if ( max < val )
				{
					max = val;
				}

				// 미수금 처리
				if ( checkBoxIncludePaid.Checked ) 
				{
					sql  = " select ";
					sql += "		sum (a_money + a_tax), sum(paidMoney) ";
					sql += "	from ";
					sql += "		notedata ";
					sql += "	where ";
					sql += "		notedate like '" + cy + "%'";	//전년도 같은 월
					sql += "		and noteMemo = '미수' ";		//미수금인 경우
					sql += "		and cashNoteOnly = 'N' ";	//현금적요는 제외

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand ( sql, oleDbConnection1 ) ;
					System.Data.OleDb.OleDbDataReader dt = oleDbCommand1.ExecuteReader();
					while ( dt.Read() )
					{
						if ( dt.IsDBNull(0) == false ) {
							val = val - dt.GetDouble(0) + dt.GetDouble(1);
						}
					}
					dt.Close();
					py = oleDbCommand1.ExecuteScalar().ToString() ;
				} // 미수금 처리 -- End
				dw_list.SetItemDouble( 1, "prev_sale" + i.ToString(), val );

				dw_list.SetItemDouble( 1, "nowMonth", (double) nowMonth );
			} // for End ( 1 ~ 12 )

			// Sets the DataWindow's top value 10% above the largest budget or total seen. For
			// example, a peak of 5,000,000 gives 5,500,000.
			dw_list.SetItemDouble( 1, "ldb_max", max * 1.1 );
			oleDbConnection1.Close();
			// Redraw was turned off before the many SetItemDouble calls, so it is switched back on
			// and the control repainted to show the new values at once.
			dw_list.SetRedrawOn();
			dw_list.Invalidate(false);
			dw_list.Refresh();

		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
		}

		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
		}

		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skips the reload while the constructor is still filling the combo.
			if ( ib_load ) return;
			loadData();
		}


		/// <summary>
		/// Writes the global company name into the report's t_company text before the print dialog
		/// opens.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			//프린트			
			dw_list.Modify("t_company.text = '" + millionaireMain.is_name + "'");
			// Any exception from printing is shown as a message box instead of leaving the
			// handler.
			try
			{
				dw_list.PrintDialog(true);
			}
			catch ( Exception )
			{
				MessageBox.Show("프린트에 문제가 있습니다.","obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

		}


		private void FormSalesStat_Activated(object sender, System.EventArgs e)
		{
			// The loading form stays visible only while the synchronous loadData call runs on the
			// UI thread. It is closed right after.
			FormLoading formLoading = new FormLoading();
			formLoading.Show();
			loadData();
			formLoading.Close();
			dw_list.Focus();
		}

		//
		// 이벤트 처리 
		//
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F8 from the DataWindow or the year combo takes the same path as clicking the print
			// label. labelPrint_Click does not read its EventArgs, so null is passed.
			if ( e.KeyCode == Keys.F8 ) //Print
			{
				this.labelPrint_Click(sender, null);
			}
		}

		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unlike the year combo, there is no ib_load guard here. Toggling reloads at once,
			// with or without the receivable and payable adjustment.
			loadData();
		}
		//
		// 이벤트 처리 끝
		//
	}
}
