/*
 * Shows one year's purchase and sales budgets beside the actual monthly totals in a twelve-row
 * DataWindow grid. loadData rebuilds the grid whenever the form is activated, the year changes or
 * the paid-only checkbox toggles. It reads budgets from budgetManager joined to codeManager and
 * actual amounts from noteData, over one OleDb connection that it opens if closed and closes when
 * done. The print DataWindow shares the grid's data, while Excel export copies each cell as text
 * into a separate DataWindow. The ib_load and ib_retrieve flags make the year-change and
 * item-change handlers return early.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;

namespace millionaireMain
{
	/// <summary>
	/// Summary description for FormBudgetStatus.
	/// </summary>
	public class FormBudgetStatus : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		/// <summary>
		/// Set true by loadData before it fills rows; while true, dw_list_ItemChanged leaves
		/// row_status untouched.
		/// </summary>
		private bool ib_retrieve = false ;
		/// <summary>
		/// True only while the constructor selects the current year, so
		/// comboBoxYear_SelectedIndexChanged skips the reload that selection would fire.
		/// </summary>
		private bool ib_load = false ;
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// dw_print and dw_excel are created in the constructor rather than by the designer, and
		/// they are never placed on the form.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		private Sybase.DataWindow.DataWindowControl dw_excel ;

		/// <summary>
		/// Current sort column and direction ("a" or "d"), combined by sortList into a DataWindow
		/// sort string such as "b_month a".
		/// </summary>
		private string is_sort = "b_month" ;
		private string is_sortType = "a" ;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.CheckBox checkBoxIncludePaid;
		private System.ComponentModel.Container components = null;

		public FormBudgetStatus()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The startup folder holds the DataWindow library and, in the default case, the
			// database file.
			string ls_dir = Application.StartupPath ;
			// When the configured folder equals the default-folder label, the database is read
			// from the startup folder; otherwise it is read from the configured folder.
			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" 
					+ "Data Source=\"" + ls_dir + "\\Millionaire.dtz\";" 
					+ "User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;" ;
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" 
					+ "Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";" 
					+ "User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;" ;
			}

			// Replaces the designer's absolute library path with one under the startup folder.
			dw_list.LibraryList = ls_dir + "\\millionaire.pbl" ;
			dw_list.DataWindowObject = "dw_budget_status" ;

			dw_excel = new DataWindowControl() ;
			dw_excel.LibraryList = ls_dir + "\\millionaire.pbl" ;
			dw_excel.DataWindowObject = "dw_budget_status_excel" ;

			dw_print = new DataWindowControl() ;
			dw_print.LibraryList = ls_dir + "\\millionaire.pbl" ;
			dw_print.DataWindowObject = "dw_budget_status_print" ;

			dw_list.SetRedrawOn();
			dw_print.SetRedrawOn() ;
			dw_excel.SetRedrawOn() ;

			// The designer filled this combo with unrelated items, so it is cleared and refilled
			// with the years 2005 to 2100. That makes index = year - 2005, so 2024 is index 19.
			comboBoxYear.Items.Clear() ;
			for (int i = 2005 ; i < 2101 ; i++)
			{
				comboBoxYear.Items.Add(i.ToString() + " 년") ;
			}

			this.ib_load = true ;
			comboBoxYear.SelectedIndex = DateTime.Now.Year - 2005 ;
			this.ib_load = false ;
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormBudgetStatus));
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelExcel = new System.Windows.Forms.Label();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.checkBoxIncludePaid,
																				 this.labelExcel,
																				 this.comboBoxYear,
																				 this.labelPrint});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
			// 
			// labelExcel
			// 
			this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
			this.labelExcel.Location = new System.Drawing.Point(393, 8);
			this.labelExcel.Name = "labelExcel";
			this.labelExcel.Size = new System.Drawing.Size(76, 20);
			this.labelExcel.TabIndex = 139;
			this.labelExcel.Text = "엑셀저장";
			this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Items.AddRange(new object[] {
															  "고객명",
															  "유선전화",
															  "휴대전화",
															  "이메일",
															  "주소",
															  "비고"});
			this.comboBoxYear.Location = new System.Drawing.Point(10, 7);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(66, 20);
			this.comboBoxYear.TabIndex = 134;
			this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(471, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 130;
			this.labelPrint.Text = "프린트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_budget_status";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(992, 482);
			this.dw_list.TabIndex = 3;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
			this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
			this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.dw_list});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(992, 482);
			this.panel1.TabIndex = 136;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.FileName = "유리트간편장부_예산총괄";
			this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
			// 
			// checkBoxIncludePaid
			// 
			this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxIncludePaid.Checked = true;
			this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxIncludePaid.Location = new System.Drawing.Point(80, 6);
			this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
			this.checkBoxIncludePaid.Size = new System.Drawing.Size(303, 24);
			this.checkBoxIncludePaid.TabIndex = 143;
			this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
			this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
			// 
			// FormBudgetStatus
			// 
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1,
																		  this.panel2});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormBudgetStatus";
			this.ShowInTaskbar = false;
			this.Text = "매입 · 매출 예산 총괄";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormBudgetStatus_Activated);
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
			string ls_sql ;
			string ls_ym ;
			// Reverses the combo mapping: index 0 is 2005, and index 19 is 2024.
			int li_year = comboBoxYear.SelectedIndex + 2005 ;

			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open() ;
			}

			this.dw_list.SetRedrawOff();
			this.dw_list.Reset() ;

			// Row i holds month i. The SetItemDouble calls below rely on this, so it must hold
			// before sortList reorders the rows.
			for (int i = 1 ; i < 13 ; i++)
			{
				this.dw_list.InsertRow(i) ;
				this.dw_list.SetItemDouble(i, "b_month", i) ;
			}

			this.ib_retrieve = true ;

			// 월별 매출/매입 예산만 조회
			for (int i = 1 ; i < 13 ; i++)
			{
				// One query per month, grouped by codetype. Codetype "1" fills budget_i and every
				// other codetype fills budget_o. A codetype with no rows leaves its cell unset.
				ls_sql = " select " ;
				ls_sql += "		sum(bm.b_money), bm.codetype " ;
				ls_sql += "	from " ;
				ls_sql += "		budgetManager bm, codeManager cm " ;
				ls_sql += "	where " ;
				ls_sql += "		bm.b_year = " + li_year.ToString() ;
				ls_sql += "		and bm.b_month = " + i.ToString() ;
				ls_sql += "		and bm.codeid = cm.codeid " ;
				ls_sql += "	group by " ;
				ls_sql += "		bm.codetype " ;
				
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1) ;
				OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader() ;
				while (oleDbDataReader1.Read())
				{
					if (oleDbDataReader1.GetString(1) == "1")	// 매출
					{
						this.dw_list.SetItemDouble(i, "budget_i", oleDbDataReader1.GetDouble(0)) ;
					}
					else										// 매입
					{
						this.dw_list.SetItemDouble(i, "budget_o", oleDbDataReader1.GetDouble(0)) ;
					}
				}
				oleDbDataReader1.Close() ;
				oleDbCommand1.Dispose() ;
			}

			// 월별 실제 매출
			double ld_nowBudget = 0 ;
			string mDataValue = "" ;

			for (int i = 1 ; i < 13 ; i++)
			{
				// Zero-pads the month, so 2024 and month 3 give "202403", and LIKE '202403%'
				// matches noteDate values that start with that prefix.
				if (i < 10)
				{
					ls_ym = li_year.ToString() + "0" + i.ToString() ;
				}
				else
				{
					ls_ym = li_year.ToString() + i.ToString() ;
				}

				ls_sql = " select " ;
				ls_sql += "		sum (a_money) + sum (a_tax) " ;
				ls_sql += "	from " ;
				ls_sql += "		noteData " ;
				ls_sql += "	where " ;
				ls_sql += "		noteDate like '" + ls_ym + "%'";
				ls_sql += "		and cashNoteOnly = 'N' " ;

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1) ;
				mDataValue = oleDbCommand1.ExecuteScalar().ToString() ;
				if (mDataValue.Trim() == "")
				{
					mDataValue = "0" ;
				}
				ld_nowBudget = Convert.ToDouble(mDataValue) ;
				oleDbCommand1.Dispose() ;

				// 미수금을 현재 실제 받은 금액으로 대체해야 하는 경우
				if (this.checkBoxIncludePaid.Checked)
				{
					// When the checkbox is on, the full a_money + a_tax of notes with the given
					// memo is swapped for their paidMoney. For example, with a month total of 1000
					// and such notes worth 300 with 100 paid, the result is 1000 - 300 + 100 =
					// 800.
					ls_sql = " select " ;
					ls_sql += "		sum (a_money + a_tax), sum (paidMoney) " ;
					ls_sql += "	from " ;
					ls_sql += "		noteData " ;
					ls_sql += "	where " ;
					ls_sql += "		noteDate like '" + ls_ym + "%'";
					ls_sql += "		and cashNoteOnly = 'N' " ;
					ls_sql += "		and noteMemo = '미수' " ;

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1) ;
					OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader() ;

					while (oleDbDataReader1.Read())
					{
						// An aggregate over no rows still returns one row of nulls, so that row is
						// skipped.
						if (oleDbDataReader1.IsDBNull(0) == false)
						{
							ld_nowBudget = ld_nowBudget - oleDbDataReader1.GetDouble(0) + oleDbDataReader1.GetDouble(1) ;
						}
					}
					oleDbDataReader1.Close() ;
					oleDbCommand1.Dispose() ;
				}	
		
				this.dw_list.SetItemDouble(i, "budget_it", ld_nowBudget) ;
			}


			// 월별 실제 매입
			for (int i = 1 ; i < 13 ; i++)
			{
				if (i < 10)
				{
					// Same steps as the sales loop, but with b_money, b_tax and the other memo
					// value, and the result goes into budget_ot.
					ls_ym = li_year.ToString() + "0" + i.ToString() ;
				}
				else
				{
					ls_ym = li_year.ToString() + i.ToString() ;
				}

				ls_sql = " select " ;
				ls_sql += "		sum (b_money) + sum (b_tax) " ;
				ls_sql += "	from " ;
				ls_sql += "		noteData " ;
				ls_sql += "	where " ;
				ls_sql += "		noteDate like '" + ls_ym + "%'";
				ls_sql += "		and cashNoteOnly = 'N' " ;

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1) ;
				mDataValue = oleDbCommand1.ExecuteScalar().ToString() ;
				if (mDataValue.Trim() == "")
				{
					mDataValue = "0" ;
				}
				ld_nowBudget = Convert.ToDouble(mDataValue) ;
				oleDbCommand1.Dispose() ;

				// 미결금을 현재 실제 지불한 금액으로 대체해야 하는 경우
				if (this.checkBoxIncludePaid.Checked)
				{
					ls_sql = " select " ;
					ls_sql += "		sum (b_money + b_tax), sum (paidMoney) " ;
					ls_sql += "	from " ;
					ls_sql += "		noteData " ;
					ls_sql += "	where " ;
					ls_sql += "		noteDate like '" + ls_ym + "%'";
					ls_sql += "		and cashNoteOnly = 'N' " ;
					ls_sql += "		and noteMemo = '미결' " ;

					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1) ;
					OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader() ;

					while (oleDbDataReader1.Read())
					{
						if (oleDbDataReader1.IsDBNull(0) == false)
						{
							ld_nowBudget = ld_nowBudget - oleDbDataReader1.GetDouble(0) + oleDbDataReader1.GetDouble(1) ;
						}
					}

					oleDbDataReader1.Close() ;
					oleDbCommand1.Dispose() ;
				}	
		
				this.dw_list.SetItemDouble(i, "budget_ot", ld_nowBudget) ;
			}


			oleDbConnection1.Close() ;

			// Reapplies the user's last chosen sort to the freshly built rows.
			this.sortList();
			this.dw_list.SetRedrawOn();
			this.dw_list.Refresh() ;

		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if (this.ib_retrieve)
			{
				return ;
			}

			// Marks an unchanged row ("N") as updated ("U") the first time one of its items is
			// edited.
			if (dw_list.GetItemString(e.RowNumber, "row_status") == "N")
			{
				dw_list.SetItemString(e.RowNumber, "row_status", "U" ) ;
			}

		}

		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (ib_load)
			{
				return ;
			}
			loadData() ;
		}

		private void FormBudgetStatus_Activated(object sender, System.EventArgs e)
		{
			// Activated fires each time the form regains focus, so the data is reloaded every
			// time, with FormLoading shown during the load.
			FormLoading f2 = new FormLoading() ;
			f2.Show() ;

			loadData() ;
			f2.Close() ;
			dw_list.Focus() ;
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// 프린트
			string ls_to ;
			ls_to = System.DateTime.Now.Year.ToString() + " 년 " 
				+ System.DateTime.Now.Month.ToString() + " 월 "
				+ System.DateTime.Now.Day.ToString() + " 일" ;

			// After ShareData, dw_print shows the same rows and sort as dw_list without any
			// copying.
			dw_list.ShareData(dw_print) ;
			double ld_printWidth = 650 ;
			double ld_winSize = 640 ;
			double ld_persent = 100 ;

			// 650 / 640 * 100 = 101.5625, which Convert.ToInt32 rounds to a zoom of 102.
			double ld_print = ld_printWidth / ld_winSize * ld_persent ;
			dw_print.Modify("datawindow.zoom = '" + Convert.ToInt32(ld_print).ToString() + "'") ;

			dw_print.Modify("t_date.text = '출력일 : " + ls_to + "'");
			// The title starts with the selected combo text, for example "2024 년".
			dw_print.Modify("t_title.text = '" + comboBoxYear.SelectedItem.ToString() + "  매입·매출 예산 총괄'") ;
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'") ;
			try
			{
				dw_print.PrintDialog(true) ;
			}
			catch
			{
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
			}

		}

		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			string as_filename = "" ;

			if (saveFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return ;
			}

			as_filename = saveFileDialog1.FileName ;

			dw_excel.Reset() ;

			// Rows are copied in dw_list's current sort order, and each number is converted to a
			// string.
			for (int i = 1 ; i < dw_list.RowCount + 1 ; i++)
			{
				this.dw_excel.InsertRow(i) ;
				this.dw_excel.SetItemString(i, "sg_no", dw_list.GetItemDouble(i, "b_month").ToString() + " 월" ) ;
				this.dw_excel.SetItemString(i, "budget_o", dw_list.GetItemDouble(i, "budget_o").ToString()) ;
				this.dw_excel.SetItemString(i, "budget_ot", dw_list.GetItemDouble(i, "budget_ot").ToString()) ;
				this.dw_excel.SetItemString(i, "budget_i", dw_list.GetItemDouble(i, "budget_i").ToString()) ;
				this.dw_excel.SetItemString(i, "budget_it", dw_list.GetItemDouble(i, "budget_it").ToString()) ;
			}

			// Inserting before row 1 pushes the data rows down one place and puts the column
			// captions at the top of the sheet.
			this.dw_excel.InsertRow(1) ;
			this.dw_excel.SetItemString(1, "sg_no", "월" ) ;
			this.dw_excel.SetItemString(1, "budget_o", "매입예산" ) ;
			this.dw_excel.SetItemString(1, "budget_ot", "매입합계" ) ;
			this.dw_excel.SetItemString(1, "budget_i", "매출예산" ) ;
			this.dw_excel.SetItemString(1, "budget_it", "매출합계" ) ;

			try 
			{
				// Any exception from SaveAs shows the same file-already-open message.
				dw_excel.SaveAs(as_filename, FileSaveAsType.Excel, false, FileSaveAsEncoding.ANSI);
			}
			catch
			{
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
			}			
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			// Header objects are named after their column plus "_tt1" or "_tt2". Removing the
			// suffix gives the sort column, so "budget_i_tt1" becomes "budget_i".
			string ls_obj = dw_list.ObjectUnderMouse.Gob.Name ;

			if (ls_obj.EndsWith("_tt1") || ls_obj.EndsWith("_tt2"))
			{
				// The direction flips on every header double-click, even when the clicked column
				// differs from the current one.
				if (is_sortType == "d")
				{
					is_sortType = "a" ;
				}
				else
				{	
					is_sortType = "d" ;
				}
				is_sort = ls_obj.Replace("_tt1", "").Replace("_tt2", "") ;
				this.sortList() ;
			}		
		}

		private void sortList()
		{
			// Sorting is skipped when the grid has no rows.
			if (dw_list.RowCount > 0)
			{
				dw_list.SetSort(is_sort + " " + is_sortType) ;
				dw_list.Sort() ;
			}
		}

		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F7 exports and F8 prints. The year combo's KeyDown is wired here too, and the null
			// EventArgs are ignored by both handlers.
			if (e.KeyCode == Keys.F7)
			{
				this.labelExcel_Click(sender, null) ;
			}
			else if (e.KeyCode == Keys.F8)
			{
				this.labelPrint_Click(sender, null) ;
			}
		}

		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e)
		{
			// Either state of the checkbox triggers a full reload, since loadData reads it for
			// every month.
			this.loadData() ;
		}
	}
}
