/*
 * Builds a one-row DataWindow graph comparing, month by month, sales and advertising spending for
 * a chosen year against the previous year, all read from an Access/Jet database. The constructor
 * picks the database location, binds the DataWindow object and fills the year list while ib_load
 * blocks reloading. loadData opens the connection, looks up the advertising code id, runs four sum
 * queries per month, writes each total into its own column of row 1, sets a shared axis maximum
 * and closes the connection. Activation, a year change and toggling the checkbox each reload the
 * data. Clicking the print label or pressing F8 prints.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.OleDb;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace millionaireMain
{
	/// <summary>
	/// 월별 매출과 광고비 통계 그래프.
	/// </summary>
    public class FormPROutputStat : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
        private System.Windows.Forms.Label labelPrint;
        private System.Windows.Forms.ComboBox comboBoxYear;
        private SaveFileDialog saveFileDialog1;
        private Label label1;
        private CheckBox checkBoxIncludePaid;
		/// <summary>
		/// Stays true while the constructor fills and selects the year list, so
		/// comboBoxYear_SelectedIndexChanged skips loadData during construction.
		/// </summary>
		private bool ib_load = true;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormPROutputStat()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			string ls_path;
			ls_path = Application.StartupPath;
			// The database file Millionaire.dtz is opened from the program folder when the setting
			// holds the literal "기본 폴더", otherwise from the folder the setting names.
			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + ls_path + "\\Millionaire.dtz\";" +
					"User ID=Admin;" +
					"Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
					"Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";" +
					"User ID=Admin;" +
					"Jet OLEDB:DataBase Password=DB_PASSWORD;";
			}
			// Replaces the designer's library path and object name with the library in the startup
			// folder and dw_pr_output_stat.
			dw_list.LibraryList = ls_path + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_pr_output_stat";
			dw_list.SetRedrawOn();
			ib_load = true;
            // Years 2005 through 2100, so item index i always stands for year 2005 + i.
            for (int li_i = 2005; li_i < 2101; li_i++)
            {
                comboBoxYear.Items.Add(li_i.ToString() + " 년");
            }
            // Selects the current year; for 2024 the index is 2024 - 2005 = 19.
            comboBoxYear.SelectedIndex = System.DateTime.Now.Year - 2005;
			ib_load = false;
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose(bool disposing)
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormPROutputStat));
            panel2 = new Panel();
            this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.labelPrint = new System.Windows.Forms.Label();
            dw_list = new Sybase.DataWindow.DataWindowControl();
            panel1 = new Panel();
            oleDbConnection1 = new OleDbConnection();
            oleDbCommand1 = new OleDbCommand();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.DarkGray;
            panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            panel2.Controls.Add(this.checkBoxIncludePaid);
            panel2.Controls.Add(this.label1);
            panel2.Controls.Add(this.comboBoxYear);
            panel2.Controls.Add(this.labelPrint);
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(1024, 36);
            panel2.TabIndex = 135;
            // 
            // checkBoxIncludePaid
            // 
            this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxIncludePaid.Checked = true;
            this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludePaid.Location = new System.Drawing.Point(98, 6);
            this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
            this.checkBoxIncludePaid.Size = new System.Drawing.Size(303, 24);
            this.checkBoxIncludePaid.TabIndex = 143;
            this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
            this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(664, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(178, 12);
            this.label1.TabIndex = 137;
            this.label1.Text = "상품 기준은 간편 장부의 [상세";
            this.label1.Visible = false;
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.Location = new System.Drawing.Point(9, 8);
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(86, 20);
            this.comboBoxYear.TabIndex = 136;
            this.comboBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(dw_list_DataWindowKeyDown);
            this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(935, 8);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(76, 20);
            this.labelPrint.TabIndex = 129;
            this.labelPrint.Text = "프 린 트";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
            // 
            // dw_list
            // 
            dw_list.DataWindowObject = "dw_goods_output_stat";
            dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            dw_list.LibraryList = @"E:\Project\obsatec 간편 장부\millionaireMain\bin\Debug\millionaire.pbl";
            dw_list.Location = new System.Drawing.Point(0, 0);
            dw_list.Name = "dw_list";
            dw_list.Size = new System.Drawing.Size(1024, 482);
            dw_list.TabIndex = 3;
            dw_list.Text = "dataWindowControl1";
            dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(dw_list_DataWindowKeyDown);
            dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(dw_list_RowFocusChanging);
            dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(dw_list_ItemChanged);
            // 
            // panel1
            // 
            panel1.Controls.Add(dw_list);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 36);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1024, 482);
            panel1.TabIndex = 136;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.FileName = "유리트간편 장부_매출대비광고비통계";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // FormPROutputStat
            // 
            this.ClientSize = new System.Drawing.Size(1024, 518);
            this.Controls.Add(panel1);
            this.Controls.Add(panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPROutputStat";
            this.ShowInTaskbar = false;
            this.Text = "매출 대비 광고비 통계 그래프";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormCodeManager_Load);
            this.Activated += new System.EventHandler(this.FormPROutputStat_Activated);
            panel2.ResumeLayout(false);
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Rebuilds the whole graph from scratch on each call, running 4 queries per month (6 when
		/// the checkbox is checked), so it does 48 to 72 round trips plus one code lookup.
		/// </summary>
		private void loadData()
		{
			// 자료를 부른다.
			string ls_sql = "";
            // Reverses the index mapping from the constructor, so index 19 gives 2024 and
            // li_prevYear 2023.
            int li_year = comboBoxYear.SelectedIndex + 2005;
            int li_prevYear = li_year - 1;
            // ldb_max starts at 1 rather than 0, so the axis maximum stays positive even when
            // every month sums to zero.
            double ldb_data = 0, ldb_max = 1;
            int li_month;
            string ls_sdate, ls_codeid, ls_tmp;
            int li_i;
            OleDbDataReader oleDbDataReader1, oleDbDataReader2;

            DateTime dd = System.DateTime.Now;
            li_month = dd.Month;
            // nowMonth gets the current month, or 13 for a past year, which puts every month
            // before it.
            if (li_year < System.DateTime.Now.Year)
            {
                li_month = 13;
            }
			if (oleDbConnection1.State == ConnectionState.Closed)
				oleDbConnection1.Open();
			// Redraw stays off while the control is reset and refilled, and every value below goes
			// into the single row inserted here.
			dw_list.SetRedrawOff();
			dw_list.Reset();
			dw_list.InsertRow(1);

			// 광고비의 코드 값을 조회한다.
			ls_sdate = "";
            ls_codeid = "";
			// Finds the code id whose name is the advertising-cost label; the spending queries
			// below filter on it.
			ls_sql = " select ";
			ls_sql += "		codeid ";
			ls_sql += "	from ";
			ls_sql += "		codeManager ";
			ls_sql += "	where ";
			ls_sql += "		codename = '광고비' ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			try
			{
				ls_codeid = (string)oleDbCommand1.ExecuteScalar().ToString();
			}
			catch (Exception)
			{
                // Covers a failed lookup, including no matching row, where ExecuteScalar returns
                // null and ToString throws, so the spending sums are filtered by code id "0".
                ls_codeid = "0";
			}
			oleDbCommand1.Dispose();
            ls_tmp = "";
			for (li_i = 1; li_i <= 12; li_i++)
			{
				// Builds the yyyyMM prefix used with LIKE; year 2024, month 3 gives "202403",
				// which matches note dates beginning with "202403".
				if (li_i < 10)
				{
                    ls_sdate = li_year.ToString() + "0" + li_i.ToString();
				}
				else
				{
                    ls_sdate = li_year.ToString() + li_i.ToString();
				}
				ls_sql = " select ";
				ls_sql += "		sum (a_money + a_tax) ";
				ls_sql += "	from ";
				ls_sql += "		notedata ";
				ls_sql += "	where ";
                ls_sql += "		cashNoteOnly = 'N' ";
				ls_sql += "		and notedate like ?";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("@notedate", ls_sdate + "%");
                // A SUM over no rows yields DBNull, whose ToString is empty, so that case becomes
                // 0 before conversion.
                ls_tmp = (string)oleDbCommand1.ExecuteScalar().ToString();
                if (ls_tmp.Trim() == "")
                    ls_tmp = "0";
                ldb_data = Convert.ToDouble(ls_tmp);
				oleDbCommand1.Dispose();
				// The maximum is taken from the unadjusted total, before the paid-amount
				// correction below.
				if (ldb_max < ldb_data)
				{
					ldb_max = ldb_data;
				}

                // 미수/미결금을 포함하는 경우 현재 받은/줄 금액을 적용한다.
                if (checkBoxIncludePaid.Checked)
                {
                    ls_sql = " select ";
                    ls_sql += "		sum (a_money + a_tax), sum (paidMoney)  ";
                    ls_sql += "	from ";
                    ls_sql += "		notedata ";
                    ls_sql += "	where ";
                    ls_sql += "		cashNoteOnly = 'N' ";
                    ls_sql += "		and noteMemo = '미수' ";
                    ls_sql += "		and notedate like ?";
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.AddWithValue("@notedate", ls_sdate + "%");
                    oleDbDataReader1 = oleDbCommand1.ExecuteReader();
                    while (oleDbDataReader1.Read())
                    {
                        if (!oleDbDataReader1.IsDBNull(0))
                        {
                            // Swaps the full amount of rows marked '미수' for what has been paid on
                            // them; a total of 1,000,000 with 300,000 marked '미수' and 100,000 paid
                            // gives 1,000,000 - 300,000 + 100,000 = 800,000.
                            ldb_data = ldb_data - oleDbDataReader1.GetDouble(0) + oleDbDataReader1.GetDouble(1);
                        }
                    }
                    oleDbDataReader1.Close();
                    oleDbCommand1.Dispose();
                }
				// Current-year sales go into the sale_goal columns, numbered 1 to 12 by month.
				dw_list.SetItemDouble(1, "sale_goal" + li_i.ToString(), ldb_data);

                // Same month of the previous year, with the same prefix rule and the same paid
                // adjustment.
                if (li_i < 10)
                {
                    ls_sdate = li_prevYear.ToString() + "0" + li_i.ToString();
                }
                else
                {
                    ls_sdate = li_prevYear.ToString() + li_i.ToString();
                }
                ls_sql = " select ";
                ls_sql += "		sum (a_money + a_tax) ";
                ls_sql += "	from ";
                ls_sql += "		notedata ";
                ls_sql += "	where ";
                ls_sql += "		cashNoteOnly = 'N' ";
                ls_sql += "		and notedate like ?";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@notedate", ls_sdate + "%");
                ls_tmp = (string)oleDbCommand1.ExecuteScalar().ToString();
                if (ls_tmp.Trim() == "")
                    ls_tmp = "0";
                ldb_data = Convert.ToDouble(ls_tmp);
                oleDbCommand1.Dispose();
                if (ldb_max < ldb_data)
                {
                    ldb_max = ldb_data;
                }

                // 미수/미결금을 포함하는 경우 현재 받은/줄 금액을 적용한다.
                if (checkBoxIncludePaid.Checked)
                {
                    ls_sql = " select ";
                    ls_sql += "		sum (a_money + a_tax), sum (paidMoney)  ";
                    ls_sql += "	from ";
                    ls_sql += "		notedata ";
                    ls_sql += "	where ";
                    ls_sql += "		cashNoteOnly = 'N' ";
                    ls_sql += "		and noteMemo = '미수' ";
                    ls_sql += "		and notedate like ?";
                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.AddWithValue("@notedate", ls_sdate + "%");
                    oleDbDataReader2 = oleDbCommand1.ExecuteReader();
                    while (oleDbDataReader2.Read())
                    {
                        if (!oleDbDataReader2.IsDBNull(0))
                        {
                            ldb_data = ldb_data - oleDbDataReader2.GetDouble(0) + oleDbDataReader2.GetDouble(1);
                        }
                    }
                    oleDbDataReader2.Close();
                    oleDbCommand1.Dispose();
                }
                // Previous-year sales go into the month_output columns.
                dw_list.SetItemDouble(1, "month_output" + li_i.ToString(), ldb_data);

                if (li_i < 10)
                {
                    ls_sdate = li_year.ToString() + "0" + li_i.ToString();
                }
                else
                {
                    ls_sdate = li_year.ToString() + li_i.ToString();
                }
                // Advertising spending sums the b_money and b_tax columns for the advertising code
                // id instead of the a_ columns.
                ls_sql = " select ";
                ls_sql += "		sum (b_money + b_tax) ";
                ls_sql += "	from ";
                ls_sql += "		notedata ";
                ls_sql += "	where ";
                ls_sql += "		notedate like ?";
                ls_sql += "		and cashNoteOnly = 'N' ";
                ls_sql += "		and codeid = ?";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@notedate", ls_sdate + "%");
                // OleDb binds ? placeholders by position, not by name, so these values must be
                // added in the order the placeholders appear: date prefix first, then code id.
                oleDbCommand1.Parameters.AddWithValue("@codeid", ls_codeid);
                ls_tmp = (string)oleDbCommand1.ExecuteScalar().ToString();
                if (ls_tmp.Trim() == "")
                    ls_tmp = "0";
                ldb_data = Convert.ToDouble(ls_tmp);

                oleDbCommand1.Dispose();
                if (ldb_max < ldb_data)
                {
                    ldb_max = ldb_data;
                }

                // Current-year advertising spending goes into the month_sale columns.
                dw_list.SetItemDouble(1, "month_sale" + li_i.ToString(), ldb_data);

                if (li_i < 10)
                {
                    ls_sdate = li_prevYear.ToString() + "0" + li_i.ToString();
                }
                else
                {
                    ls_sdate = li_prevYear.ToString() + li_i.ToString();
                }
                ls_sql = " select ";
                ls_sql += "		sum (b_money + b_tax) ";
                ls_sql += "	from ";
                ls_sql += "		notedata ";
                ls_sql += "	where ";
                ls_sql += "		notedate like ?";
                ls_sql += "		and cashNoteOnly = 'N' ";
                ls_sql += "		and codeid = ?";
                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@notedate", ls_sdate + "%");
                oleDbCommand1.Parameters.AddWithValue("@codeid", ls_codeid);
                ls_tmp = (string)oleDbCommand1.ExecuteScalar().ToString();
                if (ls_tmp.Trim() == "")
                    ls_tmp = "0";
                ldb_data = Convert.ToDouble(ls_tmp);

                oleDbCommand1.Dispose();
                if (ldb_max < ldb_data)
                {
                    ldb_max = ldb_data;
                }

                // Previous-year advertising spending goes into the prev_sale columns.
                dw_list.SetItemDouble(1, "prev_sale" + li_i.ToString(), ldb_data);
                dw_list.SetItemDouble(1, "nowMonth", li_month);
			}
			// Adds 10% headroom to the largest monthly figure of all four series, so a peak of
			// 2,000,000 gives an axis maximum of 2,200,000.
			dw_list.SetItemDouble(1, "ldb_max", ldb_max * 1.1);
			// The connection is closed on every call, and the next call opens it again.
			oleDbConnection1.Close();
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
			// Ignores the selection change raised while the constructor sets the initial year.
			if (ib_load)
				return;
			else
				loadData();
		}

		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			// Writes the company name from millionaireMain.is_name into the t_company text object
			// before printing.
			dw_list.Modify("t_company.text = '" + millionaireMain.is_name + "'");
			try
			{
				dw_list.PrintDialog(true);
			}
			catch (Exception)
			{
				// Any exception from the print dialog is reported as a warning message box.
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Reloads on every activation, so the graph reflects changes made in other forms, with a
		/// loading window shown while the queries run.
		/// </summary>
		private void FormPROutputStat_Activated(object sender, System.EventArgs e)
		{
			// 로딩 화면
			FormLoading log = new FormLoading();
			log.Show();
			
			loadData();

			log.Close();

			dw_list.Focus();
		}

		private void dw_list_DataWindowKeyDown(object sender, KeyEventArgs e)
		{
			// F8 from the DataWindow or from the year box triggers the same path as clicking the
			// print label.
			if (e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender, null);
			}
		}

        private void checkBoxIncludePaid_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the year box, this handler has no ib_load check and reloads on every toggle.
            loadData();
        }
	}
}
