/*
 * Shows the ledger entries of one project in a DataWindow list, filtered by project status, date
 * range, account code, client and a search on the detail text, and exports the shown rows to an
 * Excel file or prints them. Each activation of the form reloads the account codes, then the
 * project list, then the client list. Selecting a project reloads the clients and then the rows,
 * and changes to the dates, the paid-amount checkbox or the search button rebuild the rows through
 * loadData. Each loader opens the shared OleDb connection if it is closed and closes it at the
 * end. The ib_retrieve flag is raised while lists and rows are being refilled, so the row-focus
 * and code-selection handlers ignore the events those refills cause.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;


using Excel =  Microsoft.Office.Interop.Excel;

namespace millionaireMain
{
	/// <summary>
	/// Besides the visible dw_list, two DataWindow controls created in the constructor are used off
	/// screen: dw_print shares dw_list's rows for printing, and dw_excel receives a text copy of
	/// them for export.
	/// </summary>
	public class FormProjectDetail : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private Sybase.DataWindow.DataWindowControl dw_list;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;

		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		/// <summary>
		/// Column name used by sortList; it starts as the date column and is replaced by
		/// double-clicking a column header text.
		/// </summary>
		private string is_sort = "notedate";
		/// <summary>
		/// Sort direction appended to is_sort, either "a" or "d", chosen by comboBoxSort index 0 or
		/// any other index.
		/// </summary>
		private string is_sortType = "a";

		/// <summary>
		/// True while lists or rows are being refilled; dw_list_RowFocusChanging and
		/// comboBoxCode_SelectedIndexChanged return at once while it is set.
		/// </summary>
		private bool ib_retrieve = false;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.ComboBox comboBoxProject;
		private System.Windows.Forms.CheckBox checkBoxIncludePaid;
		private System.Windows.Forms.Label labelSearchSort;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBoxClient;
		private System.Windows.Forms.TextBox textBoxSearchNoteMemo;
		private System.Windows.Forms.ComboBox comboBoxSort;
		
		private int ii_searchType = -1;
		private System.Windows.Forms.ComboBox comboBoxCode;
		private System.Windows.Forms.ComboBox comboBoxCodeID;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Client name last selected in comboBoxClient; loadClient reselects it after rebuilding
		/// the list if that name is still present.
		/// </summary>
		private string is_prevClient = "";

		private string is_searchData = "";

		public FormProjectDetail()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			// The DataWindow library is always looked up next to the executable; the database file
			// is looked up there only when is_dbFolder holds the default-folder text, otherwise in
			// that folder.
			string currDir = System.Windows.Forms.Application.StartupPath;
			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + currDir+"\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			// Replaces the library path and object name set in InitializeComponent, so the list
			// uses the library beside the running executable.
			dw_list.LibraryList = currDir + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_project_detail";

			// dw_print and dw_excel are created here and are not added to any Controls collection,
			// so they serve only as print and export buffers.
			dw_print = new Sybase.DataWindow.DataWindowControl();
			dw_print.LibraryList = currDir + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_project_detail_print";

			dw_excel = new Sybase.DataWindow.DataWindowControl();
			dw_excel.LibraryList = currDir + "\\millionaire.pbl";
			dw_excel.DataWindowObject = "dw_main_note_io_excel";

			dw_list.SetRedrawOn();
			dw_excel.SetRedrawOn();
			dw_print.SetRedrawOn();

			// Raises comboBoxSort_SelectedIndexChanged, which sets is_sortType to "a"; sortList
			// does nothing yet because dw_list has no rows.
			this.comboBoxSort.SelectedIndex = 0;
		}
		
		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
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

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormProjectDetail));
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBoxCodeID = new System.Windows.Forms.ComboBox();
            this.comboBoxCode = new System.Windows.Forms.ComboBox();
            this.comboBoxSort = new System.Windows.Forms.ComboBox();
            this.textBoxSearchNoteMemo = new System.Windows.Forms.TextBox();
            this.comboBoxClient = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxProject = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.labelSearchSort = new System.Windows.Forms.Label();
            this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
            this.labelPrint = new System.Windows.Forms.Label();
            this.labelExcel = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Controls.Add(this.textBoxSearchNoteMemo);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.comboBoxClient);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.comboBoxCodeID);
            this.panel2.Controls.Add(this.comboBoxCode);
            this.panel2.Controls.Add(this.comboBoxSort);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.dateTimePickerFrom);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.comboBoxProject);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.radioButton2);
            this.panel2.Controls.Add(this.radioButton1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.labelSearchSort);
            this.panel2.Controls.Add(this.checkBoxIncludePaid);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Controls.Add(this.labelExcel);
            this.panel2.Controls.Add(this.dateTimePickerTo);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1044, 62);
            this.panel2.TabIndex = 133;
            // 
            // comboBoxCodeID
            // 
            this.comboBoxCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCodeID.Location = new System.Drawing.Point(562, 18);
            this.comboBoxCodeID.Name = "comboBoxCodeID";
            this.comboBoxCodeID.Size = new System.Drawing.Size(116, 20);
            this.comboBoxCodeID.TabIndex = 160;
            this.comboBoxCodeID.Visible = false;
            // 
            // comboBoxCode
            // 
            this.comboBoxCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCode.Location = new System.Drawing.Point(390, 33);
            this.comboBoxCode.Name = "comboBoxCode";
            this.comboBoxCode.Size = new System.Drawing.Size(101, 20);
            this.comboBoxCode.TabIndex = 159;
            this.comboBoxCode.SelectedIndexChanged += new System.EventHandler(this.comboBoxCode_SelectedIndexChanged);
            // 
            // comboBoxSort
            // 
            this.comboBoxSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSort.Items.AddRange(new object[] {
            "일자 오름차순 정렬",
            "일자 내림차순 정렬"});
            this.comboBoxSort.Location = new System.Drawing.Point(847, 9);
            this.comboBoxSort.Name = "comboBoxSort";
            this.comboBoxSort.Size = new System.Drawing.Size(153, 20);
            this.comboBoxSort.TabIndex = 158;
            this.comboBoxSort.SelectedIndexChanged += new System.EventHandler(this.comboBoxSort_SelectedIndexChanged);
            // 
            // textBoxSearchNoteMemo
            // 
            this.textBoxSearchNoteMemo.Location = new System.Drawing.Point(715, 33);
            this.textBoxSearchNoteMemo.Name = "textBoxSearchNoteMemo";
            this.textBoxSearchNoteMemo.Size = new System.Drawing.Size(70, 21);
            this.textBoxSearchNoteMemo.TabIndex = 157;
            this.textBoxSearchNoteMemo.Text = "";
            this.textBoxSearchNoteMemo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxSearchNoteMemo_KeyUp);
            // 
            // comboBoxClient
            // 
            this.comboBoxClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxClient.Location = new System.Drawing.Point(546, 33);
            this.comboBoxClient.Name = "comboBoxClient";
            this.comboBoxClient.Size = new System.Drawing.Size(104, 20);
            this.comboBoxClient.TabIndex = 156;
            this.comboBoxClient.SelectedIndexChanged += new System.EventHandler(this.comboBoxClient_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(347, 37);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 12);
            this.label5.TabIndex = 155;
            this.label5.Text = "계정 :";
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(586, 9);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(120, 21);
            this.dateTimePickerFrom.TabIndex = 142;
            this.dateTimePickerFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(463, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(144, 12);
            this.label4.TabIndex = 154;
            this.label4.Text = "간편장부 등재 일자 :";
            // 
            // comboBoxProject
            // 
            this.comboBoxProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProject.Location = new System.Drawing.Point(104, 33);
            this.comboBoxProject.Name = "comboBoxProject";
            this.comboBoxProject.Size = new System.Drawing.Size(212, 20);
            this.comboBoxProject.TabIndex = 141;
            this.comboBoxProject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.comboBoxProject.SelectedIndexChanged += new System.EventHandler(this.comboBoxProject_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(10, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 12);
            this.label3.TabIndex = 153;
            this.label3.Text = "프로젝트 선택 :";
            // 
            // radioButton2
            // 
            this.radioButton2.BackColor = System.Drawing.Color.Transparent;
            this.radioButton2.ForeColor = System.Drawing.Color.Black;
            this.radioButton2.Location = new System.Drawing.Point(218, 8);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(102, 24);
            this.radioButton2.TabIndex = 140;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "완료 프로젝트";
            this.radioButton2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.BackColor = System.Drawing.Color.Transparent;
            this.radioButton1.Checked = true;
            this.radioButton1.ForeColor = System.Drawing.Color.Black;
            this.radioButton1.Location = new System.Drawing.Point(105, 8);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(114, 24);
            this.radioButton1.TabIndex = 139;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "진행중 프로젝트";
            this.radioButton1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(11, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 12);
            this.label2.TabIndex = 152;
            this.label2.Text = "프로젝트 현황 :";
            // 
            // labelSearchSort
            // 
            this.labelSearchSort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSearchSort.Image = ((System.Drawing.Image)(resources.GetObject("labelSearchSort.Image")));
            this.labelSearchSort.Location = new System.Drawing.Point(787, 33);
            this.labelSearchSort.Name = "labelSearchSort";
            this.labelSearchSort.Size = new System.Drawing.Size(51, 20);
            this.labelSearchSort.TabIndex = 151;
            this.labelSearchSort.Text = "검색";
            this.labelSearchSort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSearchSort.Click += new System.EventHandler(this.labelSearchSort_Click);
            // 
            // checkBoxIncludePaid
            // 
            this.checkBoxIncludePaid.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxIncludePaid.Checked = true;
            this.checkBoxIncludePaid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludePaid.Location = new System.Drawing.Point(324, 7);
            this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
            this.checkBoxIncludePaid.Size = new System.Drawing.Size(120, 24);
            this.checkBoxIncludePaid.TabIndex = 144;
            this.checkBoxIncludePaid.Text = "미수/미결금 체크";
            this.checkBoxIncludePaid.CheckedChanged += new System.EventHandler(this.checkBoxIncludePaid_CheckedChanged);
            // 
            // labelPrint
            // 
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(924, 33);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(76, 20);
            this.labelPrint.TabIndex = 136;
            this.labelPrint.Text = "프 린 트";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
            // 
            // labelExcel
            // 
            this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
            this.labelExcel.Location = new System.Drawing.Point(847, 33);
            this.labelExcel.Name = "labelExcel";
            this.labelExcel.Size = new System.Drawing.Size(76, 20);
            this.labelExcel.TabIndex = 135;
            this.labelExcel.Text = "엑셀 저장";
            this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(724, 9);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(115, 21);
            this.dateTimePickerTo.TabIndex = 143;
            this.dateTimePickerTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(708, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(12, 13);
            this.label1.TabIndex = 133;
            this.label1.Text = "~";
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_main_note_io";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.LibraryList = "E:\\Project\\obsatec 간편 장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 0);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_list.Size = new System.Drawing.Size(1044, 504);
            this.dw_list.TabIndex = 3;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dw_list);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 62);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1044, 504);
            this.panel1.TabIndex = 134;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "유리트간편 장부_프로젝트별 상세내역";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(494, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 12);
            this.label6.TabIndex = 161;
            this.label6.Text = "거래처 :";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(652, 38);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 12);
            this.label7.TabIndex = 162;
            this.label7.Text = "거래내용 :";
            // 
            // FormProjectDetail
            // 
            this.ClientSize = new System.Drawing.Size(1044, 566);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormProjectDetail";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "프로젝트별 상세 내역";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormMainNote_Load);
            this.Activated += new System.EventHandler(this.FormProjectDetail_Activated);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
		}

		private void loadProjectList()
		{
			string sql = "";
			// Kept so that the same position can be reselected after the list is refilled.
			int li_prevIndex = comboBoxProject.SelectedIndex ;

			// Open is outside the try, so a failure to open propagates to the caller instead of
			// being shown in a message box.
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			try
			{
				sql =	" select "+
						"		p_name "+
						"	from "+
						"		projectManager "+
						" where "+
						"		p_visible = 'Y' ";
				// Radio button 1 lists projects whose status is 'Y', otherwise those with status
				// 'N'; both cases require p_visible = 'Y'.
				if(radioButton1.Checked)
				{
					sql +=	"		and p_status = 'Y' ";
				}
				else
				{
					sql +=	"		and p_status = 'N' ";
				}
				sql +=	" order by "+
						"		p_name asc";
				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				OleDbDataReader dr = oleDbCommand1.ExecuteReader();
				// Clearing the items resets the selection, so the SelectedIndex assignment below
				// counts as a change and reaches comboBoxProject_SelectedIndexChanged, which
				// reloads the clients and the rows.
				comboBoxProject.Items.Clear();
				while(dr.Read())
				{
					comboBoxProject.Items.Add(dr.GetString(0));
				}
				dr.Close();
				oleDbCommand1.Dispose();
			}
			catch(Exception e)
			{
				string ss = e.Message;
				MessageBox.Show(e.Message);
			}
			oleDbConnection1.Close();

			// The previous index is restored only if the new list still has that many entries: a
			// previous index of 3 with only 2 projects leaves nothing selected. With no previous
			// selection, the first project is chosen, or dw_list is emptied when there are no
			// projects.
			if(li_prevIndex > -1)
			{
				if(comboBoxProject.Items.Count > li_prevIndex)
				{
					comboBoxProject.SelectedIndex = li_prevIndex;
				}
			}
			else
			{
				if( comboBoxProject.Items.Count > 0) comboBoxProject.SelectedIndex = 0;
				else dw_list.Reset();
			}
		}
		/// <summary>
		/// Fills the receipt-type dropdown child of dw_list and of dw_print with six fixed rows,
		/// codes 0 to 5, each with a short and a full name. InsertRow(0) appends, so the rows stay
		/// in code order. Its only caller is the Load handler.
		/// </summary>
		private void loadReciptList()
		{
			Sybase.DataWindow.DataWindowChild dwc = dw_list.GetChild("noteRecipt");
			int li_insertedRow = dwc.InsertRow(0);
			dwc.SetItemDouble(li_insertedRow, "noterecipt", 0);
			dwc.SetItemString(li_insertedRow, "reciptname", "영");
			dwc.SetItemString(li_insertedRow, "reciptfull", "영수증");
			li_insertedRow = dwc.InsertRow(0);
			dwc.SetItemDouble(li_insertedRow, "noterecipt", 1);
			dwc.SetItemString(li_insertedRow, "reciptname", "현영");
			dwc.SetItemString(li_insertedRow, "reciptfull", "현금영수증");
			li_insertedRow = dwc.InsertRow(0);
			dwc.SetItemDouble(li_insertedRow, "noterecipt", 2);
			dwc.SetItemString(li_insertedRow, "reciptname", "계");
			dwc.SetItemString(li_insertedRow, "reciptfull", "계산서");
			li_insertedRow = dwc.InsertRow(0);
			dwc.SetItemDouble(li_insertedRow, "noterecipt", 3);
			dwc.SetItemString(li_insertedRow, "reciptname", "세계");
			dwc.SetItemString(li_insertedRow, "reciptfull", "세금계산서");
			li_insertedRow = dwc.InsertRow(0);
			dwc.SetItemDouble(li_insertedRow, "noterecipt", 4);
			dwc.SetItemString(li_insertedRow, "reciptname", "카드");
			dwc.SetItemString(li_insertedRow, "reciptfull", "신용카드");
			li_insertedRow = dwc.InsertRow(0);
			dwc.SetItemDouble(li_insertedRow, "noterecipt", 5);
			dwc.SetItemString(li_insertedRow, "reciptname", "기타");
			dwc.SetItemString(li_insertedRow, "reciptfull", "기타");


			Sybase.DataWindow.DataWindowChild dwc1 = dw_print.GetChild("noteRecipt");
			li_insertedRow = dwc1.InsertRow(0);
			dwc1.SetItemDouble(li_insertedRow, "noterecipt", 0);
			dwc1.SetItemString(li_insertedRow, "reciptname", "영");
			dwc1.SetItemString(li_insertedRow, "reciptfull", "영수증");
			li_insertedRow = dwc1.InsertRow(0);
			dwc1.SetItemDouble(li_insertedRow, "noterecipt", 1);
			dwc1.SetItemString(li_insertedRow, "reciptname", "현영");
			dwc1.SetItemString(li_insertedRow, "reciptfull", "현금영수증");
			li_insertedRow = dwc1.InsertRow(0);
			dwc1.SetItemDouble(li_insertedRow, "noterecipt", 2);
			dwc1.SetItemString(li_insertedRow, "reciptname", "계");
			dwc1.SetItemString(li_insertedRow, "reciptfull", "계산서");
			li_insertedRow = dwc1.InsertRow(0);
			dwc1.SetItemDouble(li_insertedRow, "noterecipt", 3);
			dwc1.SetItemString(li_insertedRow, "reciptname", "세계");
			dwc1.SetItemString(li_insertedRow, "reciptfull", "세금계산서");
			li_insertedRow = dwc1.InsertRow(0);
			dwc1.SetItemDouble(li_insertedRow, "noterecipt", 4);
			dwc1.SetItemString(li_insertedRow, "reciptname", "카드");
			dwc1.SetItemString(li_insertedRow, "reciptfull", "신용카드");
			li_insertedRow = dwc1.InsertRow(0);
			dwc1.SetItemDouble(li_insertedRow, "noterecipt", 5);
			dwc1.SetItemString(li_insertedRow, "reciptname", "기타");
			dwc1.SetItemString(li_insertedRow, "reciptfull", "기타");
			// Refresh redraws dw_list so that existing rows display the names from the new child
			// rows.
			dw_list.AcceptText();
			dw_list.Refresh();
		}

		/// <summary>
		/// Rebuilds comboBoxClient from the distinct client names of the selected project within
		/// the picked dates, optionally narrowed by the detail search, with an all-clients entry at
		/// index 0.
		/// </summary>
		private void loadClient()
		{
			string sql;
			string ss_prevDate;
			string ss_thisDate;
			int li_projNo;
			int li_cnt;

			// Dates become yyyyMMdd text, with month and day below 10 padded by a zero: month 3
			// and day 9 append "03" and "09" after the year. Every bound therefore has the same
			// length for the text comparison in BETWEEN.
			ss_prevDate = dateTimePickerFrom.Value.Year.ToString();
			if(dateTimePickerFrom.Value.Month < 10) ss_prevDate += "0" + dateTimePickerFrom.Value.Month.ToString();
			else ss_prevDate += dateTimePickerFrom.Value.Month.ToString();
			if(dateTimePickerFrom.Value.Day < 10) ss_prevDate += "0" + dateTimePickerFrom.Value.Day.ToString();
			else ss_prevDate += dateTimePickerFrom.Value.Day.ToString();

			ss_thisDate = dateTimePickerTo.Value.Year.ToString();
			if(dateTimePickerTo.Value.Month < 10) ss_thisDate += "0" + dateTimePickerTo.Value.Month.ToString();
			else ss_thisDate += dateTimePickerTo.Value.Month.ToString();
			if(dateTimePickerTo.Value.Day < 10) ss_thisDate += "0" + dateTimePickerTo.Value.Day.ToString();
			else ss_thisDate += dateTimePickerTo.Value.Day.ToString();

			// With no project chosen, the list holds only a notice entry and nothing is selected.
			// loadData reads this as no client filter, since its test is SelectedIndex > 0.
			if(comboBoxProject.SelectedIndex < 0)
			{
				this.ib_retrieve = true;
				comboBoxClient.Items.Clear();
				comboBoxClient.Items.Add("[선택 프로젝트 없음]");
				this.ib_retrieve = false;
				return;
			}

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			sql =	" select "+
					"		count(*) "+
					"	from "+
					"		projectManager "+
					" where "+
					"		p_name = @p_name ";
			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@p_name", comboBoxProject.SelectedItem.ToString());
			// The count lets a project name that is absent from projectManager stop here with a
			// notice entry; p_no is fetched only when at least one row matches.
			li_cnt = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar());
			oleDbCommand1.Dispose();
			if(li_cnt == 0)
			{
				this.ib_retrieve = true;
				comboBoxClient.Items.Clear();
				comboBoxClient.Items.Add("[등록 프로젝트 없음]");
				oleDbConnection1.Close();
				this.ib_retrieve = false;
				return;
			}
			sql =	" select "+
					"		p_no "+
					"	from "+
					"		projectManager "+
					" where "+
					"		p_name = @p_name ";
			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@p_name", comboBoxProject.SelectedItem.ToString());
			// If several projects share the name, ExecuteScalar returns the p_no of the first row
			// it reads.
			li_projNo = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar());
			oleDbCommand1.Dispose();
			this.ib_retrieve = true;
			comboBoxClient.Items.Clear();
			comboBoxClient.Items.Add("[모든 거래 업체]");
			try
			{
				// Detail filtering applies whenever the box text differs from the fixed prompt
				// string; an empty box gives the pattern "%%".
				bool lb_searchDetail = textBoxSearchNoteMemo.Text.Trim() != "검색할 거래 내용 입력";
				sql =	" select "+
						"		distinct notecompany "+
						" from "+
						"		noteData "+
						" where "+
						"		p_no = " + li_projNo.ToString();
				if(lb_searchDetail)
				{
					sql +=	"		and notedetail like @notedetail ";
				}
				sql +=	"		and notedate between '"+ss_prevDate+"' and '"+ss_thisDate+"'"+
						"	order by "+
						"		notecompany asc ";
				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				if(lb_searchDetail)
				{
					oleDbCommand1.Parameters.Add("@notedetail", "%" + textBoxSearchNoteMemo.Text.Trim() + "%");
				}
				OleDbDataReader dr = oleDbCommand1.ExecuteReader();
				while(dr.Read())
				{
					// Single quotes are stripped from each name before it is added.
					comboBoxClient.Items.Add(dr.GetString(0).Replace("'", ""));
				}
				dr.Close();
				oleDbCommand1.Dispose();
			}
			catch(Exception e)
			{
				string ss = e.Message;
				MessageBox.Show(e.Message, "체크5");
			}
			oleDbConnection1.Close();

			// IndexOf returns -1 when the name is gone and 0 for the all-clients entry, and both
			// cases select index 0. Setting SelectedIndex raises
			// comboBoxClient_SelectedIndexChanged, which stores the chosen name back into
			// is_prevClient.
			int li_index = comboBoxClient.Items.IndexOf(this.is_prevClient);
			if(li_index < 1)
			{
				comboBoxClient.SelectedIndex = 0;
			}
			else
			{
				comboBoxClient.SelectedIndex = li_index;
			}
			this.ib_retrieve = false;
			
		}

		/// <summary>
		/// Loads the visible account codes into the codeid dropdown child of dw_list and of
		/// dw_print, and into the two combo boxes. The combo boxes are kept index-parallel:
		/// comboBoxCodeID holds ids and comboBoxCode holds names, and both start with an entry for
		/// all codes whose id is empty.
		/// </summary>
		private void loadCodeList()
		{
			Sybase.DataWindow.DataWindowChild dwc = dw_list.GetChild("codeid");
			Sybase.DataWindow.DataWindowChild dwc1 = dw_print.GetChild("codeid");
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			try
			{
				string sql = " select ";
				sql +=	"		codeno, codeid, codename, ioChk,codeType ";
				sql +=	"	from ";
				sql +=	"		codeManager ";
				sql +=	" where ";
				sql +=	"		codeVisible = 'Y'";
				sql +=	"	order by codeid asc ";
				oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				OleDbDataReader dr = oleDbCommand1.ExecuteReader();
				dwc.Reset();
				int li_insertRow = dwc.InsertRow(0);
				// A "-99" row is put into each child ahead of the real codes.
				dwc.SetItemString(li_insertRow, "codeID", "-99");
				dwc.SetItemString(li_insertRow, "codeName", "미존재 계정");

				dwc1.Reset();
				li_insertRow = dwc1.InsertRow(0);
				dwc1.SetItemString(li_insertRow, "codeID", "-99");
				dwc1.SetItemString(li_insertRow, "codeName", "미존재 계정");

				comboBoxCodeID.Items.Clear();
				comboBoxCode.Items.Clear();
				comboBoxCodeID.Items.Add("");
				comboBoxCode.Items.Add("[전체 계정]");
				while(dr.Read())
				{
					li_insertRow = dwc.InsertRow(0);
					dwc.SetItemString(li_insertRow, "codeID", dr.GetString(1));
					dwc.SetItemString(li_insertRow, "codeName", dr.GetString(2));

					li_insertRow = dwc1.InsertRow(0);
					dwc1.SetItemString(li_insertRow, "codeID", dr.GetString(1));
					dwc1.SetItemString(li_insertRow, "codeName", dr.GetString(2));
					comboBoxCodeID.Items.Add(dr.GetString(1));
					comboBoxCode.Items.Add(dr.GetString(2));
				}
				dr.Close();
				oleDbCommand1.Dispose();
			}
			catch(Exception e)
			{
				string ss = e.Message;
				MessageBox.Show(e.Message, "체크");
			}
			oleDbConnection1.Close();
			dw_list.AcceptText();
			dw_list.Refresh();
			// The flag makes comboBoxCode_SelectedIndexChanged return while index 0 is selected.
			this.ib_retrieve = true; 
			this.comboBoxCode.SelectedIndex = 0;
			this.ib_retrieve = false; 
		}

		/// <summary>
		/// Reruns the detail query for the selected project and refills dw_list. It reads
		/// comboBoxCode's selected index as an index into comboBoxCodeID, so that combo box must
		/// already hold a selection.
		/// </summary>
		private void loadData()
		{
			// The start-date change made in the Load handler arrives before any project is listed,
			// and it ends here.
			if(comboBoxProject.SelectedIndex < 0)
			{
				return;
			}

			string sql = "";
			int li_insertRow = 0;
			int li_projNo = 0;
			// Index 0 of comboBoxCodeID is the empty string, which turns the code filter off.
			string ss_selectedCode = comboBoxCodeID.Items[comboBoxCode.SelectedIndex].ToString();
			
			string ss_prevDate;
			string ss_thisDate;
			
			ss_prevDate = dateTimePickerFrom.Value.Year.ToString();
			if(dateTimePickerFrom.Value.Month < 10) ss_prevDate += "0" + dateTimePickerFrom.Value.Month.ToString();
			else ss_prevDate += dateTimePickerFrom.Value.Month.ToString();
			if(dateTimePickerFrom.Value.Day < 10) ss_prevDate += "0" + dateTimePickerFrom.Value.Day.ToString();
			else ss_prevDate += dateTimePickerFrom.Value.Day.ToString();

			ss_thisDate = dateTimePickerTo.Value.Year.ToString();
			if(dateTimePickerTo.Value.Month < 10) ss_thisDate += "0" + dateTimePickerTo.Value.Month.ToString();
			else ss_thisDate += dateTimePickerTo.Value.Month.ToString();
			if(dateTimePickerTo.Value.Day < 10) ss_thisDate += "0" + dateTimePickerTo.Value.Day.ToString();
			else ss_thisDate += dateTimePickerTo.Value.Day.ToString();

			// Raised before Reset and the row inserts so that dw_list_RowFocusChanging ignores the
			// focus changes they cause. Redraw also stays off until the rows are sorted.
			this.ib_retrieve = true;
			
			dw_list.SetRedrawOff();
			dw_list.Reset();
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			sql =	" select "+
					"		p_no "+
					"	from "+
					"		projectManager "+
					" where "+
					"		p_name = @p_name ";
			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@p_name", comboBoxProject.SelectedItem.ToString());
			li_projNo = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar());
			oleDbCommand1.Dispose();

			bool lb_searchDetail = textBoxSearchNoteMemo.Text.Trim() != "검색할 거래 내용 입력";
			// Index 0 is the all-clients entry or a notice, so only a later index filters by
			// client. The client filter uses LIKE with % on both sides, so choosing "Kim" also
			// matches "Kim Ltd".
			bool lb_searchClient = comboBoxClient.SelectedIndex > 0;
			bool lb_searchCode = ss_selectedCode.Trim() != "";

			sql =	" select "+
					"		noteno, notedate, codeid, notecompany, notedetail, a_money, a_tax, b_money, b_tax, c_money, c_tax, noterecipt, notememo, paidMoney ";
			sql +=	" from ";
			sql +=	"		noteData ";
			sql +=	" where ";
			sql +=	"		p_no = " + li_projNo.ToString();
			// Rows whose cashNoteOnly is not 'N' are left out.
			sql +=	"		and cashNoteOnly = 'N' ";
			if(lb_searchDetail)
			{
				sql +=	"		and notedetail like @notedetail ";
			}
			if(lb_searchClient)
			{
				sql +=	"		and notecompany like @notecompany ";
			}
			if(lb_searchCode)
			{
				sql +=	"		and codeid = @codeid ";
			}
			// Date bounds are inserted as text and are inclusive at both ends because of BETWEEN.
			sql +=	"		and notedate between '"+ss_prevDate+"' and '"+ss_thisDate+"'";
			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
			// OleDb binds parameters by position, so they are added in the same order as their
			// placeholders appear in the SQL: detail, client, code.
			if(lb_searchDetail)
			{
				oleDbCommand1.Parameters.Add("@notedetail", "%" + textBoxSearchNoteMemo.Text.Trim() + "%");
			}
			if(lb_searchClient)
			{
				oleDbCommand1.Parameters.Add("@notecompany", "%" + comboBoxClient.SelectedItem.ToString() + "%");
			}
			if(lb_searchCode)
			{
				oleDbCommand1.Parameters.Add("@codeid", ss_selectedCode);
			}
			OleDbDataReader dr = oleDbCommand1.ExecuteReader();
			double paidMoney = 0;
			while(dr.Read())
			{
				li_insertRow = dw_list.InsertRow(0);
				dw_list.SetItemDouble(li_insertRow, "noteno", dr.GetInt32(0));
				dw_list.SetItemString(li_insertRow, "notedate", dr.GetString(1));
				dw_list.SetItemString(li_insertRow, "codeid", dr.GetString(2));
				dw_list.SetItemString(li_insertRow, "notecompany", dr.GetString(3));
				dw_list.SetItemString(li_insertRow, "notedetail", dr.GetString(4));
				dw_list.SetItemDouble(li_insertRow, "a_money", dr.GetInt32(5));
				dw_list.SetItemDouble(li_insertRow, "a_tax", dr.GetInt32(6));
				dw_list.SetItemDouble(li_insertRow, "b_money", dr.GetInt32(7));
				dw_list.SetItemDouble(li_insertRow, "b_tax", dr.GetInt32(8));
				dw_list.SetItemDouble(li_insertRow, "noterecipt", dr.GetInt32(11));
				dw_list.SetItemString(li_insertRow, "notememo", dr.GetString(12));
				// With the checkbox on, rows whose memo is "미수" show the paidMoney column in
				// a_money and 0 in a_tax, and rows with "미결" do the same for b_money and b_tax.
				// For example, a "미수" row with a_money 100000, a_tax 10000 and paidMoney 50000
				// displays 50000 and 0.
				if(checkBoxIncludePaid.Checked == true)
				{
					if(dr.GetString(12) == "미수")
					{
						dw_list.SetItemDouble(li_insertRow, "a_tax", paidMoney);
						dw_list.SetItemDouble(li_insertRow, "a_money", dr.GetInt32(13));
					}
					if(dr.GetString(12) == "미결")
					{
						dw_list.SetItemDouble(li_insertRow, "b_tax", paidMoney);
						dw_list.SetItemDouble(li_insertRow, "b_money", dr.GetInt32(13));
					}
				}
			}
			dr.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			// Sorting runs while redraw is still off, so the list is drawn once, already in its
			// final order.
			sortList();
			this.ib_retrieve = false; 
			dw_list.SetRedrawOn();
			dw_list.Refresh();
			ii_searchType = 2;
			is_searchData = "";
		}

		// 리스트 정렬
		private void sortList()
		{
			// The sort string is the column name plus the direction, for example "notedate a"; an
			// empty list is left untouched.
			if(dw_list.RowCount > 0)
			{
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}

		}

		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			// Moves the highlight from the old row to the new one, and does nothing during
			// refills. The old row is deselected only if it lies between 1 and RowCount, and a new
			// row number of 0 or less selects nothing.
			if(ib_retrieve == true) return;

			if(dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount+1)
			{
				dw_list.SelectRow(e.CurrentRowNumber, false);
			}
			if(e.NewRowNumber > 0 )
			{
				dw_list.SelectRow(e.NewRowNumber, true);
			}
		}

		private void FormMainNote_Load(object sender, System.EventArgs e)
		{
			int li_year;
			int li_month;
			int li_day;

			// Sets the start date to the first day of the current month. This raises
			// dateTimePickerFrom_ValueChanged, and loadData returns early because no project is
			// listed yet.
			li_year = System.DateTime.Now.Year;
			li_month = System.DateTime.Now.Month;
			li_day = System.DateTime.Now.Day;
			DateTime dt = new DateTime(li_year, li_month, 1);
			dateTimePickerFrom.Value = dt;

			loadReciptList();
		}

		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			
		}

		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			// Header texts named with the suffix _tt1 or _tt2 set the sort column: double-clicking
			// "notedate_tt2" sorts by "notedate" in the current direction. Any other object is
			// ignored.
			string sortKey = dw_list.ObjectUnderMouse.Gob.Name;
			if(sortKey.EndsWith("_tt1") || sortKey.EndsWith("_tt2"))
			{
				is_sort = sortKey.Replace("_tt1", "").Replace("_tt2", "");
				sortList();
			}
		}

		private void FormProjectDetail_Activated(object sender, System.EventArgs e)
		{
			// Runs on every activation, so codes, projects and clients are reloaded each time the
			// form regains focus. loadCodeList comes first because the project selection made by
			// loadProjectList leads to loadData, which reads comboBoxCode's index.
			loadCodeList();
			loadProjectList();
			loadClient();
			dw_list.Focus();
		}

		/// <summary>
		/// Copies each dw_list row, in its current sorted order, into dw_excel as text, turning
		/// receipt codes into names. It then puts a header row on top and saves the result in
		/// Excel5 format.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			string fullPath = "";

			if(saveFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			fullPath = saveFileDialog1.FileName;
			
			dw_excel.Reset();
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			
			for(int i=1; i<dw_list.RowCount+1; i++)
			{
				dw_excel.InsertRow(i);
				dw_excel.SetItemString (i, "notedate", dw_list.GetItemString(i, "notedate"));
				dw_excel.SetItemString (i, "notecompany", dw_list.GetItemString(i, "notecompany"));
				dw_excel.SetItemString (i, "notedetail", dw_list.GetItemString(i, "notedetail"));
				dw_excel.SetItemString (i, "notememo", dw_list.GetItemString(i, "notememo"));
				dw_excel.SetItemString (i, "a_money", dw_list.GetItemDouble(i, "a_money").ToString());
				dw_excel.SetItemString (i, "a_tax", dw_list.GetItemDouble(i, "a_tax").ToString());
				dw_excel.SetItemString (i, "b_money", dw_list.GetItemDouble(i, "b_money").ToString());
				dw_excel.SetItemString (i, "b_tax", dw_list.GetItemDouble(i, "b_tax").ToString());
				// A code outside 0 to 5 leaves the receipt cell unset.
				if(dw_list.GetItemDouble(i, "noterecipt") == 0) dw_excel.SetItemString(i, "noterecipt", "영수증");
				else if(dw_list.GetItemDouble(i, "noterecipt") == 1) dw_excel.SetItemString(i, "noterecipt", "현금영수증");
				else if(dw_list.GetItemDouble(i, "noterecipt") == 2) dw_excel.SetItemString(i, "noterecipt", "계산서");
				else if(dw_list.GetItemDouble(i, "noterecipt") == 3) dw_excel.SetItemString(i, "noterecipt", "세금계산서");
				else if(dw_list.GetItemDouble(i, "noterecipt") == 4) dw_excel.SetItemString(i, "noterecipt", "카드영수증");
				else if(dw_list.GetItemDouble(i, "noterecipt") == 5) dw_excel.SetItemString(i, "noterecipt", "기타");
			}

			oleDbConnection1.Close();

			// InsertRow(1) places the header before the first data row, which shifts the copied
			// rows down by one.
			dw_excel.InsertRow(1);
			dw_excel.SetItemString(1, "notedate", "일자");
			dw_excel.SetItemString(1, "notecompany", "거래처");
			dw_excel.SetItemString(1, "notedetail", "거래내용");
			dw_excel.SetItemString(1, "notememo", "상태");
			dw_excel.SetItemString(1, "a_money", "매출(수입)");
			dw_excel.SetItemString(1, "a_tax", "부가세액");
			dw_excel.SetItemString(1, "b_money", "매입(비용)");
			dw_excel.SetItemString(1, "b_tax", "부가세액");
			dw_excel.SetItemString(1, "noterecipt", "비고");

			try
			{
				// Any exception from SaveAs is reported as the file already being open, and the
				// method then ends without saving.
				dw_excel.SaveAs(fullPath, Sybase.DataWindow.FileSaveAsType.Excel5, false, Sybase.DataWindow.FileSaveAsEncoding.UTF16LE); 
			}
			catch(Exception)
			{
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// ShareData below makes dw_print display dw_list's rows in their current order. The print
		/// layout is then scaled and titled from the filters. Nothing happens without a selected
		/// project.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			if(comboBoxProject.SelectedIndex < 0)
			{
				return;
			}
			// DataWindow 내용 Crop 처리
            dw_list.ShareData(dw_print);
			// The zoom maps the right edge of the memo column, x plus width, to 660 units: an x of
			// 100 and a width of 1000 give 660 / 1100 * 100 = 60 percent.
			int i_memoX = System.Convert.ToInt32(dw_print.Describe("notememo.x"));
			int i_memoW = System.Convert.ToInt32(dw_print.Describe("notememo.width"));
			i_memoW += i_memoX;
			double d_zoom = 660.0 / System.Convert.ToDouble(i_memoW) * 100.0;
			dw_print.Modify("datawindow.zoom = '" + System.Convert.ToInt32(d_zoom) + "'");
			// Each date's long form is cut to its first 13 characters.
			dw_print.Modify("t_date.text = '일 자 : " +
				dateTimePickerFrom.Value.ToLongDateString().Substring(0, 13) + " ~ " +
				dateTimePickerTo.Value.ToLongDateString().Substring(0, 13) + "'");
			dw_print.Modify("t_title.text = '" + comboBoxProject.SelectedItem.ToString() + " 프로젝트 '");
			dw_print.Modify("t_company.text = '" + millionaireMain.is_name + "'"); 

			try
			{
				// Any exception from the dialog or the printing is reported with one generic
				// message.
				dw_print.PrintDialog(true);
			}
			catch(Exception)
			{
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void comboBoxProject_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// loadClient first rebuilds the client list for the new project; loadData then runs
			// with the client chosen from that list.
			loadClient();
			loadData();
		}

		/// <summary>
		/// Switching between running and finished projects fires CheckedChanged on both buttons,
		/// and this handler fires in both directions, so the project list reloads once per switch.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			loadProjectList();
		}

		/// <summary>
		/// Shared by dw_list and the filter controls: F7 runs the Excel export and F8 runs the
		/// print, passing null event args, which neither handler reads.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F7)
			{
				labelExcel_Click(sender, null);
				return;
			}
			if(e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender, null);
				return;
			}
		}

		/// <summary>
		/// The paid-amount substitution is applied while rows are read, so toggling the checkbox
		/// needs a full reload.
		/// </summary>
		private void checkBoxIncludePaid_CheckedChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		private void labelSearchSort_Click(object sender, System.EventArgs e)
		{
			loadData();
		}

		private void textBoxSearchNoteMemo_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter in the search box runs the same reload as the search button.
			if(e.KeyCode == Keys.Enter)
			{
				labelSearchSort_Click(sender, null);
			}
		}

		private void comboBoxClient_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Records the chosen name for reselection in loadClient; this also runs when
			// loadClient itself sets the index.
			this.is_prevClient = comboBoxClient.SelectedItem.ToString();
		}

		private void comboBoxSort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 sorts ascending and any other index sorts descending; the current rows are
			// resorted without a reload.
			if(comboBoxSort.SelectedIndex == 0)
			{
				is_sortType = "a";
			}
			else
			{
				is_sortType = "d";
			}
			sortList();
		}

		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void comboBoxCode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Returns at once while ib_retrieve is set; a newly chosen code takes effect on the
			// next loadData.
			if(this.ib_retrieve == true) return;
		}
	}
}
