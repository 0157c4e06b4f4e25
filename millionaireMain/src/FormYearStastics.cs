/*
 * Builds a yearly chart of monthly totals from the notedata table in a Jet database and shows it
 * in a DataWindow control. The constructor picks the database file from the chosen folder, points
 * the DataWindow at its library, and fills the year list from 2005 to 2100. While it does this,
 * ib_load blocks the reload. loadData runs on Load, on a year change and when the checkbox
 * toggles. It opens the connection, fills one row with twelve months of sums, sets the axis labels
 * from the largest sum, and closes the connection again. The print label or F8 prints the chart
 * with a title for the chosen year.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace millionaireMain
{
	public class FormYearStastics : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.CheckBox checkBoxIncludePaid;
		private System.ComponentModel.Container components = null;

		int ii_radio = 1;
		/// <summary>
		/// Stays true while the constructor sets SelectedIndex. The SelectedIndexChanged that this
		/// raises then does not query the database before the form has loaded.
		/// </summary>
		bool ib_load = true;
		private Sybase.DataWindow.DataWindowControl dw_list;

		public FormYearStastics()
		{
			InitializeComponent();
			string startPath = System.Windows.Forms.Application.StartupPath;

			// 다른 폴더에 디비를 사용할  경우에 사용한다

			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				// With the default folder, the database file is read from the executable's folder;
				// otherwise it is read from millionaireMain.is_dbFolder.
				oleDbConnection1.ConnectionString 
					= "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + startPath + "\\Millionaire.dtz\";" +
					"User ID=Admin;" +
					"Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;"; 
			}
			else
			{
				oleDbConnection1.ConnectionString 
					= "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";" +
					"User ID=Admin;" +
					"Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;"; 
			}

			// Replaces the library path set by the designer with a millionaire.pbl beside the
			// executable.
			dw_list.LibraryList = startPath + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_year_stastics";
			dw_list.SetRedrawOn();

			ib_load = true;
			// 년도 : 2005 ~ 2100 년..

			for (int i = 2005; i < 2101 ; i++)
			{
				comboBoxYear.Items.Add (i.ToString() + " 년");
			}
			// Maps the year to its list position, e.g. 2024 gives index 19. The index is valid
			// only while the current year is between 2005 and 2100.
			comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2005;

			ib_load = false;
		}

		/// <summary>
		/// 사용중인 모든 자원을 정리합니다.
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
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormYearStastics));
			this.panel2 = new System.Windows.Forms.Panel();
			this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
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
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
			// 
			// checkBoxIncludePaid
			// 
			this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxIncludePaid.Checked = true;
			this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxIncludePaid.Location = new System.Drawing.Point(84, 6);
			this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
			this.checkBoxIncludePaid.Size = new System.Drawing.Size(303, 24);
			this.checkBoxIncludePaid.TabIndex = 144;
			this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
			this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Location = new System.Drawing.Point(9, 8);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(70, 20);
			this.comboBoxYear.TabIndex = 136;
			this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
			this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
			// 
			// labelPrint
			// 
			this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
			this.labelPrint.Location = new System.Drawing.Point(910, 8);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(76, 20);
			this.labelPrint.TabIndex = 129;
			this.labelPrint.Text = "프 린 트";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_year_stastics";
			this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(0, 0);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			this.dw_list.Size = new System.Drawing.Size(992, 482);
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
			this.panel1.Size = new System.Drawing.Size(992, 482);
			this.panel1.TabIndex = 136;
			// 
			// FormYearStastics
			// 
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormYearStastics";
			this.ShowInTaskbar = false;
			this.Text = "년간 매입/매출/순이익 통계";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormYearStastics_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			// loadData runs synchronously, so the loading window stays up for the whole query and
			// closes once it returns.
			FormLoading f = new FormLoading();
			f.Show();
			loadData();
			f.Close();
		}

		private void loadData ()
		{
			string sqlSelect = "";
			int currentRow = 0;

			string ls_year = (string)comboBoxYear.SelectedItem;
			// Items read like "2024 년", so the first four characters are the year.
			ls_year = ls_year.Substring(0, 4);
			int yearSelecte = Convert.ToInt32 (ls_year);
			double db_max = 1;

			int i_nowMonth;
			i_nowMonth = System.DateTime.Now.Month;
			// Only years before the current one get 13. The current year and later years get the
			// current month.
			if (yearSelecte < System.DateTime.Now.Year) i_nowMonth = 13;

			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
				oleDbConnection1.Open();

			dw_list.SetRedrawOff();

			dw_list.Reset ();
			// 년도별 값 구하기

			string ls_start_date = "", ls_end_date = "";

			// All month columns go into this single row, which is row 1 after Reset.
			currentRow = dw_list.InsertRow (0);

			string ls_temp = "";
			for (int j = 1; j < 13; j ++)
			{
				// notedate is compared as a string. For March 2024 the range is "20240300" to
				// "20240399", which covers every two-digit day.
				if (j < 10)
					ls_start_date = ls_year + "0" + Convert.ToString (j) + "00";
				else
					ls_start_date = ls_year + Convert.ToString (j) + "00";

				if (j < 10)
					ls_end_date = ls_year + "0" + Convert.ToString (j) + "99";
				else
					ls_end_date = ls_year + Convert.ToString(j) + "99";

				sqlSelect = " select ";
				sqlSelect += "		sum (a_money + a_tax), sum (b_money + b_tax)  ";
				sqlSelect += "	from ";
				sqlSelect += "		notedata ";
				sqlSelect += "	where ";
				sqlSelect += "		notedate between '" + ls_start_date + "' and '" + ls_end_date + "'";
				sqlSelect += "		and cashNoteOnly = 'N' ";

				oleDbCommand1 = new OleDbCommand (sqlSelect, oleDbConnection1);
				OleDbDataReader tempData = oleDbCommand1.ExecuteReader();
				// The aggregate always yields one row. A month with no matching rows gives NULL
				// sums, which are written as 0.
				tempData.Read();

				if (tempData.IsDBNull(0) == true)
					dw_list.SetItemDouble (currentRow, "cash" + Convert.ToString (j), 0);
				else
				{
					dw_list.SetItemDouble (currentRow, "cash" + Convert.ToString (j), tempData.GetDouble(0));
					if (db_max < tempData.GetDouble(0)) db_max = tempData.GetDouble(0);
				}

				if (tempData.IsDBNull(1) == true)
					dw_list.SetItemDouble (currentRow, "bank" + Convert.ToString (j), 0);
				else
				{
					dw_list.SetItemDouble (currentRow, "bank" + Convert.ToString (j), tempData.GetDouble(1));
					if (db_max < tempData.GetDouble(1)) db_max = tempData.GetDouble(1);
				}
		
				tempData.Close ();
				oleDbCommand1.Dispose();

				// 미수총액, 미결총액을 구한다. 
				if (this.checkBoxIncludePaid.Checked == true)
				{
                    // When checked, '미수' rows have their full a_money + a_tax taken out of cash
                    // and their paidMoney added back. For example, cash 1000 with a 300 '미수' row
                    // of which 100 is paid becomes 1000 - 300 + 100 = 800.
                    sqlSelect = " select ";
                    sqlSelect += "		sum (a_money + a_tax), sum (paidMoney)  ";
                    sqlSelect += "	from ";
                    sqlSelect += "		notedata ";
                    sqlSelect += "	where ";
                    sqlSelect += "		noteMemo = '미수' ";
                    sqlSelect += "		and cashNoteOnly = 'N' ";
                    sqlSelect += "		and notedate between '" + ls_start_date + "' and '" + ls_end_date + "'";

					oleDbCommand1 = new OleDbCommand (sqlSelect, oleDbConnection1);
					tempData = oleDbCommand1.ExecuteReader();
					while (tempData.Read())
					{
						// With no matching rows the sum is NULL and the cash value stays as it is.
						if (tempData.IsDBNull(0) == false)
							dw_list.SetItemDouble (currentRow, "cash" + Convert.ToString (j), dw_list.GetItemDouble (currentRow, "cash" + Convert.ToString (j)) - tempData.GetDouble(0) + tempData.GetDouble(1));
					}
				
					tempData.Close ();
					oleDbCommand1.Dispose();

                    // Same adjustment for '미결' rows against the bank column.
                    sqlSelect = " select ";
                    sqlSelect += "		sum (b_money + b_tax), sum (paidMoney)  ";
                    sqlSelect += "	from ";
                    sqlSelect += "		notedata ";
                    sqlSelect += "	where ";
                    sqlSelect += "		noteMemo = '미결' ";
                    sqlSelect += "		and cashNoteOnly = 'N' ";
                    sqlSelect += "		and notedate between '" + ls_start_date + "' and '" + ls_end_date + "'";

					oleDbCommand1 = new OleDbCommand (sqlSelect, oleDbConnection1);
					tempData = oleDbCommand1.ExecuteReader();
					while (tempData.Read())
					{
						if (tempData.IsDBNull(0) == false)
							dw_list.SetItemDouble (currentRow, "bank" + Convert.ToString (j), dw_list.GetItemDouble (currentRow, "bank" + Convert.ToString (j)) - tempData.GetDouble(0) + tempData.GetDouble(1));
					}
				
					tempData.Close ();
					oleDbCommand1.Dispose();
				}
			


				// 순이익(현금)
				dw_list.SetItemDouble (currentRow, "save" + Convert.ToString (j), 
										dw_list.GetItemDouble (currentRow, "cash" + Convert.ToString (j)) 
										- dw_list.GetItemDouble (currentRow, "bank" + Convert.ToString (j)));

				// The same nowMonth value is written on each pass of the loop.
				dw_list.SetItemDouble (currentRow, "nowMonth", Convert.ToDouble(i_nowMonth));

			}


			// 0(영) 일때 처리
			if (db_max == 0) db_max = 1;
			// Row 1 is the row inserted above. maxtotal sets the chart's scale.
			dw_list.SetItemDouble (1, "maxtotal", db_max);

			// 포인트 값 넣어 주기..

			double db_temp = 0;
			ls_temp = "";
			for (int j = 1; j < 7; j ++)
			{
				// Six axis labels run from the maximum downward. For db_max 1200: step1 1200,
				// step2 1000, down to step6 200.
				db_temp = db_max * (7-j) / 6;
				ls_temp = db_temp.ToString("n");

				// The "n" format gives group separators and, in cultures with two decimal digits,
				// ".00". Cutting three characters turns "1,200.00" into "1,200".
				ls_temp = ls_temp.Substring(0, ls_temp.Length -3);
				dw_list.Modify("step" + j.ToString() + ".text = '" + ls_temp + "'");
			}
				
			// 값 구하기 끝~~~~~~~~~~~~~~~
			oleDbConnection1.Close();

			// Redraw has been off since the reset, so the chart is repainted once, after all
			// values are set.
			dw_list.SetRedrawOn();
			dw_list.Invalidate();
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

			// Skips the reload while the constructor fills the list.
			if (this.ib_load == true) return;
			
			loadData();
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// 프린트 하기~~~~~~~~~
			string ls_year = (string)comboBoxYear.SelectedItem;
			ls_year = ls_year.Substring (0, 4);

			// The company name and year title are added only for printing. The title is hidden
			// again afterwards, even when printing fails.
			dw_list.Modify ("t_company.text = '" + millionaireMain.is_name + "'");
			dw_list.Modify ("t_title.visible = '1'");
			dw_list.Modify ("t_title.text = '" + ls_year + " 년 통계'");
			try
			{
				dw_list.PrintDialog(true);
			}
			catch (Exception)
			{
				// A failure from the print dialog is reported in a message box and not thrown
				// further.
				MessageBox.Show ("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			dw_list.Modify ("t_title.visible = '0'");
		}

		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F8)
			{
				// F8 in the year list or the DataWindow acts like clicking the print label. The
				// null event args are not read there.
				labelPrint_Click (sender, null);
			}
		}

		private void FormYearStastics_Activated(object sender, System.EventArgs e)
		{
			// Gives keyboard focus to the DataWindow, so F8 reaches its key handler.
			dw_list.Focus ();
		}

		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e)
		{
			// Reloads, because the checkbox decides whether the '미수'/'미결' adjustment queries run.
			loadData ();
		}
	}
}
