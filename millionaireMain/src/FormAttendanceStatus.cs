/*
 * Shows one employee's attendance for a chosen year in a DataWindow grid: eight status rows by
 * twelve months, with half-year and yearly totals. The constructor points the Jet connection and
 * the DataWindow at files under the startup or configured folder, then fills the year list. Each
 * activation reloads the visible employees into a combo box. Changing the year or employee, or
 * activating the form, calls loadData, which opens the shared connection, queries attendanceTable,
 * writes counts into the grid and closes the connection. F8 or the print label prints the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Net.Mail;
using System.Data;
using System.Data.OleDb;

namespace millionaireMain
{
	/// <summary>
	/// FormAttendanceStatus에 대한 요약 설명입니다.
	/// </summary>
	public class FormAttendanceStatus : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private bool ib_retrieve;
		private int ii_firstWh;
		private Label labelPrint;
		private ComboBox comboBoxYear;
		private ComboBox comboBoxEmployee;
        private System.ComponentModel.IContainer components;

		public FormAttendanceStatus()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			string appPath = Application.StartupPath;
			// When is_dbFolder equals the default-folder value, the database is read from the
			// startup folder; otherwise it is read from is_dbFolder itself.
			if (millionaireMain.is_dbFolder =="기본 폴더")
			{
				oleDbConnection1.ConnectionString=@"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source="""+appPath+@"\Millionaire.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString=@"Provider=""Microsoft.Jet.OLEDB.4.0"";Data Source="""+millionaireMain.is_dbFolder+@"\Millionaire.dtz"";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			// The DataWindow library is always taken from the startup folder, whatever is_dbFolder
			// holds.
			dw_list.LibraryList = appPath + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_attendance_status";
			dw_list.SetRedrawOn();

			// The designer's items are replaced with the years 2000 to 2100, so index n means year
			// 2000 + n, which loadData relies on.
			comboBoxYear.Items.Clear();
			for(int i=2000;i<2101;i++)
			{
				comboBoxYear.Items.Add(i.ToString());
			}
			// For 2024 this is index 24. Setting it fires comboBoxYear_SelectedIndexChanged, but
			// loadData returns at once because no employee is selected yet.
			comboBoxYear.SelectedIndex = DateTime.Now.Year-2000;
		}
		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The connection is closed after each query in loadData and loadEmployee rather than
			// held until disposal.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormAttendanceStatus));
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBoxEmployee = new System.Windows.Forms.ComboBox();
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
            this.panel2.Controls.Add(this.comboBoxEmployee);
            this.panel2.Controls.Add(this.comboBoxYear);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(992, 36);
            this.panel2.TabIndex = 135;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // comboBoxEmployee
            // 
            this.comboBoxEmployee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEmployee.Items.AddRange(new object[] {
            "사번",
            "이름",
            "주민등록번호",
            "전화",
            "휴대전화",
            "입사일",
            "퇴사일",
            "주소",
            "메모"});
            this.comboBoxEmployee.Location = new System.Drawing.Point(89, 8);
            this.comboBoxEmployee.Name = "comboBoxEmployee";
            this.comboBoxEmployee.Size = new System.Drawing.Size(148, 20);
            this.comboBoxEmployee.TabIndex = 143;
            this.comboBoxEmployee.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.comboBoxEmployee.SelectedIndexChanged += new System.EventHandler(this.comboBoxEmployee_SelectedIndexChanged);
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
            this.labelPrint.Location = new System.Drawing.Point(244, 9);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(76, 20);
            this.labelPrint.TabIndex = 138;
            this.labelPrint.Text = "프린트";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_attendance_status";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 0);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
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
            // FormAttendanceStatus
            // 
            this.ClientSize = new System.Drawing.Size(992, 518);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormAttendanceStatus";
            this.ShowInTaskbar = false;
            this.Text = "년간 근태 현황";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormCodeManager_Load);
            this.Activated += new System.EventHandler(this.FormAttendanceStatus_Activated);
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
            // Nothing is loaded until an employee is selected.
            if (comboBoxEmployee.SelectedIndex == -1) return;
            int iYear = comboBoxYear.SelectedIndex + 2000;
            // Items are "code:name" as built by loadEmployee, and the split is at the first colon,
            // so "E01:Kim" gives code "E01" and name "Kim".
            int pos = comboBoxEmployee.SelectedItem.ToString().IndexOf(":");
            int texlen = comboBoxEmployee.SelectedItem.ToString().Length;
            string iCode = comboBoxEmployee.SelectedItem.ToString().Substring(0, pos);
            string iName = comboBoxEmployee.SelectedItem.ToString().Substring(pos + 1, texlen - pos - 1);
            string array = "";
            int getrow = 0;
            int i,j,k;
            dw_list.SetRedrawOff();

            array = " select ";
            array = array + "\t\ta_month, a.status1, a.status2, a.status3, a.status4, a.status5, a.status6, a.status7, a.status8 ";
            array = array + "\tfrom ";
            array = array + "\t\tattendanceTable a, employeeTable e";
            array = array + " where ";
            array = array + "\t\te.e_visible = 'Y' ";
            array = array + "\t\tand a.e_no = e.e_no ";
            // The year is an int written straight into the SQL, while code and name go through ?
            // markers. OleDb binds these by position, so the two AddWithValue calls must stay in
            // this order.
            array = array + "\t\tand a.a_year = " + iYear.ToString();
            array = array + "\t\tand e.e_code = ? ";
            array = array + "\t\tand e.e_name = ? ";
            if (oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
            oleDbCommand1 = new OleDbCommand(array, oleDbConnection1);
            oleDbCommand1.Parameters.AddWithValue("@e_code", iCode);
            oleDbCommand1.Parameters.AddWithValue("@e_name", iName);
            System.Data.OleDb.OleDbDataReader reader;
            try
            {
                reader = oleDbCommand1.ExecuteReader();
                ib_retrieve = true;
                dw_list.Reset();
                // Eight blank rows are inserted, one per attendance status, and row i later
                // receives column i of each result row.
                getrow = dw_list.InsertRow(0);
                getrow = dw_list.InsertRow(0);
                getrow = dw_list.InsertRow(0);
                getrow = dw_list.InsertRow(0);
                getrow = dw_list.InsertRow(0);
                getrow = dw_list.InsertRow(0);
                getrow = dw_list.InsertRow(0);
                getrow = dw_list.InsertRow(0);
                dw_list.SetItemString(1, "monthname", "출근");
                dw_list.SetItemString(2, "monthname", "지각");
                dw_list.SetItemString(3, "monthname", "조퇴");
                dw_list.SetItemString(4, "monthname", "결근");
                dw_list.SetItemString(5, "monthname", "유급휴가");
                dw_list.SetItemString(6, "monthname", "무급휴가");
                dw_list.SetItemString(7, "monthname", "야근");
                dw_list.SetItemString(8, "monthname", "특근");

                // Each result row is one month: column 0 is the month number and columns 1–8 are
                // the status counts. For month 3 with status2 = 2, row 2, column month3 gets 2.
                // Months with no record keep the value the new rows start with.
                while (reader.Read())
                {
                    for(i=1;i<9;i++)
                    {
                        dw_list.SetItemDouble(i,"month"+reader.GetInt32(0).ToString(),reader.GetInt32(i));
                    }
                }
                reader.Close();
            }
            catch (Exception e)
            {
                // On failure the message is shown, and the method still goes on to close the
                // connection and compute totals over whatever the grid holds.
                MessageBox.Show(e.Message);
            }
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            
            int sum1 = 0;
            int sum2 = 0;
            int sum3 = 0;
            // Totals for each status row: sum1 covers months 1–6, sum2 months 7–12 and sum3 both.
            // A count of 1 in every month gives 6, 6 and 12.
            for(getrow=1;getrow<9;++getrow)
            {
                sum1 = 0;
                for(j=1;j<7;j++)
                {
                    sum1 += Convert.ToInt32(dw_list.GetItemDouble(getrow,"month"+j.ToString()));
                }
                sum2 = 0;
                for(k=7;k<13;k++)
                {
                    sum2 += Convert.ToInt32(dw_list.GetItemDouble(getrow,"month"+k.ToString()));
                }
                sum3 = sum1+sum2;

                dw_list.SetItemDouble(getrow,"sum1",sum1);
                dw_list.SetItemDouble(getrow,"sum2",sum2);
                dw_list.SetItemDouble(getrow,"sum3",sum3);
            }
            ib_retrieve = false;
            // Sets the title text to "<year 년 근태현황 : name>" through a DataWindow Modify
            // expression.
            dw_list.Modify("titleText.text = '<"+ iYear.ToString()+" 년 근태현황 : "+iName+">'");
            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.AcceptText();
        }

        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            // ib_retrieve is true only while loadData fills the grid, so changes made by code
            // return here at once.
            if (ib_retrieve) return;
        }

        private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
        {
            if (ib_retrieve) return;
        }
        /// <summary>
        /// Fills comboBoxEmployee with "code:name" for each visible employee, then selects the
        /// first entry. That selection fires comboBoxEmployee_SelectedIndexChanged and so loadData.
        /// There is no try block here, so a query failure reaches the caller.
        /// </summary>
        private void loadEmployee()
        {
            string array = "";
            
            if (oleDbConnection1.State == System.Data.ConnectionState.Closed) oleDbConnection1.Open();
            array = " select ";
            array = array + "\t\te_code, e_name ";
            array = array + "\tfrom ";
            array = array + "\t\temployeeTable ";
            array = array + "\twhere ";
            array = array + "\t\te_visible = 'Y' ";
            oleDbCommand1 = new OleDbCommand(array, oleDbConnection1);
            System.Data.OleDb.OleDbDataReader reader = oleDbCommand1.ExecuteReader();
            comboBoxEmployee.Items.Clear();
            while (reader.Read())
            {
                comboBoxEmployee.Items.Add(reader.GetString(0) + ":" + reader.GetString(1));
            }
            reader.Close();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            if (comboBoxEmployee.Items.Count > 0) comboBoxEmployee.SelectedIndex = 0;
        }

        /// <summary>
        /// This runs every time the form regains focus. The list is rebuilt and the previous employee
        /// is selected again if still listed, so loadData may run more than once here.
        /// </summary>
        private void FormAttendanceStatus_Activated(object sender, System.EventArgs e)
        {
            object prevEmployee = comboBoxEmployee.SelectedItem;
            loadEmployee();
            if (prevEmployee != null && comboBoxEmployee.Items.Contains(prevEmployee)) comboBoxEmployee.SelectedItem = prevEmployee;
            loadData();
            dw_list.Focus();
        }

        private void labelPrint_Click(object sender, System.EventArgs e)
        {
            // The company name from millionaireMain.is_name is written into t_company before
            // printing, so it appears on the printout.
            dw_list.Modify("t_company.text = '"+millionaireMain.is_name+"'");
            try
            {			
                // Any exception from the print dialog is shown only as a fixed warning.
                dw_list.PrintDialog(true);
            }
            catch(Exception)
            {
                MessageBox.Show("프린트에 문제가 있습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
        }

        private void dw_list_DoubleClick(object sender, System.EventArgs e)
        {
        }

        private void dw_list_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            // This handler is shared by both combo boxes and dw_list, so F8 prints from any of
            // them. null is passed as the event args because labelPrint_Click does not read them.
            if (e.KeyCode == Keys.F8)
            {
                labelPrint_Click(sender, null);
            }
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void comboBoxYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The year is derived from this index in loadData, so index -1 is skipped here.
            if (comboBoxYear.SelectedIndex == -1) return;
            loadData();
        }

        private void comboBoxMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void comboBoxEmployee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This checks the year rather than the employee, because loadData checks the employee
            // itself.
            if (comboBoxYear.SelectedIndex == -1) return;
            loadData();
        }
    }
}
