/*
 * Manages the client list: it reads clientTable from a Jet database into the dw_list DataWindow
 * grid, lets the user add, edit, tick and delete rows there, and writes the changes back with
 * parameterised SQL. loadData is the path from database to grid, and save, search, the type filter
 * and the Excel import dialog all end by calling it, so the grid is rebuilt rather than patched.
 * Each grid row carries a hidden row_status value: dw_list_ItemChanged turns N into U,
 * labelAdd_Click sets I, and labelSave_Click uses it to choose between INSERT and UPDATE. The
 * ib_retrieve flag is raised around edits made by code so those handlers ignore them. The
 * connection is opened at the start of each database action and closed at its end.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;

namespace millionaireMain
{
	/// <summary>
	/// FormClient에 대한 요약 설명입니다.
	/// </summary>
	public class FormClient : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelDelete;
		/// <summary>
		/// Visible grid the user edits; every database read lands here and every save reads its
		/// values from here.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Off-screen DataWindow used only for Excel export, filled row by row from dw_list.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_excel;
		/// <summary>
		/// Off-screen print layout that receives dw_list's rows through ShareData at print time.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// True while code itself changes dw_list, so dw_list_ItemChanged does not mark rows as
		/// updated and dw_list_RowFocusChanging leaves row highlighting alone.
		/// </summary>
		private bool ib_retrieve;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.ComboBox comboBoxSearch;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label labelReadExcel;
		private System.Windows.Forms.ComboBox comboBoxClientType;
		private System.Windows.Forms.CheckBox checkBoxSelectAll;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Column the grid is sorted on; replaced by a header name stripped of _tt1/_tt2 when that
		/// header is double-clicked.
		/// </summary>
		private string is_sort = "clientname";
		/// <summary>
		/// Sort direction, 'a' or 'd', flipped on every header double-click whichever column was
		/// clicked.
		/// </summary>
		private string is_sortType = "a";
		/// <summary>
		/// Last pointer position seen inside the grid, compared in dw_list_MouseMove to detect real
		/// movement.
		/// </summary>
		private Point ip_nowMousePosition = Control.MousePosition;

		public FormClient()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			
			// 데이터베이스 컨넥션
			string ls_path = Application.StartupPath;

			// When the shared setting holds the default-folder label, the database file is looked
			// for next to the executable; otherwise is_dbFolder is used as the folder path.
			if (millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" + 
				"Data Source=\"" + ls_path + @"\Millionaire.dtz"";" + 
				"User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" + 
				"Data Source=\"" + millionaireMain.is_dbFolder + @"\Millionaire.dtz"";" + 
				"User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}

			// The library path is rebuilt from the startup folder at run time, replacing the path
			// assigned in InitializeComponent.
			dw_list.LibraryList = ls_path + "\\millionaire.pbl";
			// The object is chosen before Modify because Modify changes the loaded object; the
			// empty-string initial values it sets mean new rows return "" rather than null, which
			// the Trim calls in labelSave_Click rely on.
			dw_list.DataWindowObject		= "dw_client";
			// 목록의 양식 (millionaire.pbl 의 dw_client) : 새 행의 초기값, 숨김 컬럼, 제목
			dw_list.Modify("chk.initial='N' clientname.initial='' clientsn.initial='' type1.initial='' type2.initial='' crepresent.initial='' ccare.initial='' tel1.initial='' tel2.initial='' fax.initial='' address.initial='' clientmemo.initial='' email.initial='' clienttype.initial=' ' row_status.visible=0 clientno.visible=0 "
				+ "chk_tt1.text='선택' clientname_tt1.text='업체명' clientsn_tt1.text='사업자번호' type1_tt1.text='업태' type2_tt1.text='종목' crepresent_tt1.text='대표' ccare_tt1.text='담당' tel1_tt1.text='전화' tel2_tt1.text='휴대전화' fax_tt1.text='팩스' address_tt1.text='주소' clientmemo_tt1.text='비고' email_tt1.text='이메일' clienttype_tt1.text='구분'");
			// The export and print DataWindows are created here and not added to the form's
			// controls; they only hold data and layout.
			dw_excel = new DataWindowControl();
			dw_excel.LibraryList = ls_path + "\\millionaire.pbl";
			dw_excel.DataWindowObject = "dw_client_excel";
			dw_print = new DataWindowControl();
			dw_print.LibraryList = ls_path + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_client_print";
			dw_list.SetRedrawOn();
			dw_excel.SetRedrawOn();
			dw_print.SetRedrawOn();

			// Setting the index fires comboBoxClientType_SelectedIndexChanged, so loadData already
			// runs during construction, before comboBoxSearch has a selection;
			// FormCodeManager_Load then loads again.
			comboBoxClientType.SelectedIndex	= 0;
		}

		/// <summary>
		/// 사용하고 있는 모든 리소스를 정리합니다.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormClient));
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
            this.comboBoxClientType = new System.Windows.Forms.ComboBox();
            this.labelReadExcel = new System.Windows.Forms.Label();
            this.labelPrint = new System.Windows.Forms.Label();
            this.labelExcel = new System.Windows.Forms.Label();
            this.comboBoxSearch = new System.Windows.Forms.ComboBox();
            this.labelSearch = new System.Windows.Forms.Label();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.labelSave = new System.Windows.Forms.Label();
            this.labelAdd = new System.Windows.Forms.Label();
            this.labelDelete = new System.Windows.Forms.Label();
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
            this.panel2.Controls.Add(this.checkBoxSelectAll);
            this.panel2.Controls.Add(this.comboBoxClientType);
            this.panel2.Controls.Add(this.labelReadExcel);
            this.panel2.Controls.Add(this.labelPrint);
            this.panel2.Controls.Add(this.labelExcel);
            this.panel2.Controls.Add(this.comboBoxSearch);
            this.panel2.Controls.Add(this.labelSearch);
            this.panel2.Controls.Add(this.textBoxSearch);
            this.panel2.Controls.Add(this.labelSave);
            this.panel2.Controls.Add(this.labelAdd);
            this.panel2.Controls.Add(this.labelDelete);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1008, 36);
            this.panel2.TabIndex = 135;
            // 
            // checkBoxSelectAll
            // 
            this.checkBoxSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSelectAll.Location = new System.Drawing.Point(699, 9);
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
            this.checkBoxSelectAll.Size = new System.Drawing.Size(78, 20);
            this.checkBoxSelectAll.TabIndex = 182;
            this.checkBoxSelectAll.Text = "전체 선택";
            this.checkBoxSelectAll.UseVisualStyleBackColor = false;
            this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
            // 
            // comboBoxClientType
            // 
            this.comboBoxClientType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxClientType.Items.AddRange(new object[] {
            "모든 구분",
            "매입처",
            "매출처"});
            this.comboBoxClientType.Location = new System.Drawing.Point(8, 7);
            this.comboBoxClientType.Name = "comboBoxClientType";
            this.comboBoxClientType.Size = new System.Drawing.Size(105, 20);
            this.comboBoxClientType.TabIndex = 140;
            this.comboBoxClientType.SelectedIndexChanged += new System.EventHandler(this.comboBoxClientType_SelectedIndexChanged);
            // 
            // labelReadExcel
            // 
            this.labelReadExcel.BackColor = System.Drawing.Color.DarkGray;
            this.labelReadExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelReadExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelReadExcel.Image")));
            this.labelReadExcel.Location = new System.Drawing.Point(445, 8);
            this.labelReadExcel.Name = "labelReadExcel";
            this.labelReadExcel.Size = new System.Drawing.Size(76, 20);
            this.labelReadExcel.TabIndex = 139;
            this.labelReadExcel.Text = "엑셀 읽기";
            this.labelReadExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelReadExcel.Click += new System.EventHandler(this.labelReadExcel_Click);
            // 
            // labelPrint
            // 
            this.labelPrint.BackColor = System.Drawing.Color.DarkGray;
            this.labelPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPrint.Image = ((System.Drawing.Image)(resources.GetObject("labelPrint.Image")));
            this.labelPrint.Location = new System.Drawing.Point(601, 8);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new System.Drawing.Size(76, 20);
            this.labelPrint.TabIndex = 138;
            this.labelPrint.Text = "프린트";
            this.labelPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPrint.Click += new System.EventHandler(this.labelPrint_Click);
            // 
            // labelExcel
            // 
            this.labelExcel.BackColor = System.Drawing.Color.DarkGray;
            this.labelExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelExcel.Image")));
            this.labelExcel.Location = new System.Drawing.Point(523, 8);
            this.labelExcel.Name = "labelExcel";
            this.labelExcel.Size = new System.Drawing.Size(76, 20);
            this.labelExcel.TabIndex = 137;
            this.labelExcel.Text = "엑셀 저장";
            this.labelExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelExcel.Click += new System.EventHandler(this.labelExcel_Click);
            // 
            // comboBoxSearch
            // 
            this.comboBoxSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSearch.Items.AddRange(new object[] {
            "업체명",
            "사업자번호",
            "업태",
            "종목",
            "대표",
            "담당",
            "전화",
            "주소",
            "비고"});
            this.comboBoxSearch.Location = new System.Drawing.Point(130, 7);
            this.comboBoxSearch.Name = "comboBoxSearch";
            this.comboBoxSearch.Size = new System.Drawing.Size(121, 20);
            this.comboBoxSearch.TabIndex = 134;
            this.comboBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_DataWindowKeyDown);
            // 
            // labelSearch
            // 
            this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSearch.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Image")));
            this.labelSearch.Location = new System.Drawing.Point(349, 8);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size(76, 20);
            this.labelSearch.TabIndex = 133;
            this.labelSearch.Text = "검 색";
            this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Location = new System.Drawing.Point(252, 7);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(95, 21);
            this.textBoxSearch.TabIndex = 135;
            this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
            // 
            // labelSave
            // 
            this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
            this.labelSave.Location = new System.Drawing.Point(931, 8);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new System.Drawing.Size(76, 20);
            this.labelSave.TabIndex = 129;
            this.labelSave.Text = "저 장";
            this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
            // 
            // labelAdd
            // 
            this.labelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelAdd.Image = ((System.Drawing.Image)(resources.GetObject("labelAdd.Image")));
            this.labelAdd.Location = new System.Drawing.Point(777, 8);
            this.labelAdd.Name = "labelAdd";
            this.labelAdd.Size = new System.Drawing.Size(76, 20);
            this.labelAdd.TabIndex = 130;
            this.labelAdd.Text = "업체 추가";
            this.labelAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
            // 
            // labelDelete
            // 
            this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
            this.labelDelete.Location = new System.Drawing.Point(854, 8);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(76, 20);
            this.labelDelete.TabIndex = 131;
            this.labelDelete.Text = "삭  제";
            this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_client";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 0);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(1008, 482);
            this.dw_list.TabIndex = 3;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.DoubleClick += new System.EventHandler(this.dw_list_DoubleClick);
            this.dw_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dw_list_KeyDown);
            this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
            this.dw_list.DataWindowKeyDown += new Sybase.DataWindow.DataWindowKeyDownEventHandler(this.dw_list_DataWindowKeyDown);
            this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
            this.dw_list.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list_RowFocusChanging);
            this.dw_list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseMove);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dw_list);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1008, 482);
            this.panel1.TabIndex = 136;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.FileName = "obsatec 간편장부_거래처목록";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // FormClient
            // 
            this.ClientSize = new System.Drawing.Size(1008, 518);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormClient";
            this.ShowInTaskbar = false;
            this.Text = "거래처 관리";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormCodeManager_Load);
            this.Activated += new System.EventHandler(this.FormClient_Activated);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Selecting the first search field, the company name, before loading makes loadData use
		/// its in-loop name filter rather than a SQL condition.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			comboBoxSearch.SelectedIndex		= 0;

			loadData();
		}

		/// <summary>
		/// Rebuilds dw_list from clientTable using the type filter and the search field and text,
		/// then reapplies the current sort and highlights the current row. A search on index 0 is
		/// not put into SQL: every row is read and the loop skips names that do not contain the
		/// text. Indexes 1 to 8 add a LIKE condition with the text wrapped in %.
		/// </summary>
		private void loadData()
		{
			string ls_sql = "";
			
			int li_row = 0;

			ls_sql = " select ";
			ls_sql += "\t\tclientNo, clientName, clientSn, type1, type2, cRepresent, cCare, tel1, tel2, fax, address, clientmemo, clientType, email ";
			ls_sql += "\tfrom ";
			ls_sql += "\t\tclientTable ";

			// Index 0 means all types, so a WHERE is added only for the purchase or sales entries;
			// the search condition below then joins with AND or starts its own WHERE.
			if(comboBoxClientType.SelectedIndex > 0)
				ls_sql += " where "
						+ "\t\tclientType = @clientType ";

			if(textBoxSearch.Text.Trim() != "" && comboBoxSearch.SelectedIndex > 0)
			{
				if(comboBoxClientType.SelectedIndex > 0)
					ls_sql += " and ";
				else
					ls_sql += " where ";

				// Example: index 6 with text 010 gives (tel1 like @dataValue or tel2 like
				// @dataValue), and both placeholders receive %010%.
				if(comboBoxSearch.SelectedIndex == 1)
					ls_sql += "\t\tclientSn like @dataValue ";
				else if(comboBoxSearch.SelectedIndex == 2)
					ls_sql += "\t\ttype1 like @dataValue ";
				else if(comboBoxSearch.SelectedIndex == 3)
					ls_sql += "\t\ttype2 like @dataValue ";
				else if(comboBoxSearch.SelectedIndex == 4)
					ls_sql += "\t\tcRepresent like @dataValue ";
				else if(comboBoxSearch.SelectedIndex == 5)
					ls_sql += "\t\tcCare like @dataValue ";
				else if(comboBoxSearch.SelectedIndex == 6)
					ls_sql += "\t\t(tel1 like @dataValue or tel2 like @dataValue) ";
				else if(comboBoxSearch.SelectedIndex == 7)
					ls_sql += "\t\taddress like @dataValue ";
				else if(comboBoxSearch.SelectedIndex == 8)
					ls_sql += "\t\tclientmemo like @dataValue ";
			}

			ls_sql += "\torder by clientName asc ";

			if(oleDbConnection1.State == ConnectionState.Closed)
				oleDbConnection1.Open();

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

			// The stored type is the first two characters of the combo text, so 매입처 becomes 매입,
			// the same value labelAdd_Click writes.
			if(comboBoxClientType.SelectedIndex > 0)
				oleDbCommand1.Parameters.Add("@clientType", comboBoxClientType.SelectedItem.ToString().Substring(0,2));

			// OleDbCommand binds parameters by position rather than by name, so they are added in
			// the order their placeholders appear in the SQL.
			if(textBoxSearch.Text.Trim() != "" && comboBoxSearch.SelectedIndex > 0) 
				oleDbCommand1.Parameters.Add("@dataValue", "%" + textBoxSearch.Text.Trim() + "%");

			// 전화 검색은 @dataValue 가 두 번 쓰인다 (tel1, tel2)
			if(textBoxSearch.Text.Trim() != "" && comboBoxSearch.SelectedIndex == 6) 
				oleDbCommand1.Parameters.Add("@dataValue", "%" + textBoxSearch.Text.Trim() + "%");
				
			OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();
			
			// Raised so the SetItem calls below are not treated as user edits by
			// dw_list_ItemChanged.
			ib_retrieve = true;
			
			// Redraw stays off while rows are filled so the grid is not repainted once per row.
			dw_list.SetRedrawOff();
			dw_list.Reset();

			while(oleDbDataReader1.Read())
			{
				// Example: search text abc keeps a row named ABC Trading, because both sides are
				// upper-cased before IndexOf.
				if(comboBoxSearch.SelectedIndex == 0 && textBoxSearch.Text.Trim() != "" && oleDbDataReader1.GetString(1).ToUpper().IndexOf(textBoxSearch.Text.Trim().ToUpper()) < 0)
					continue;

				// InsertRow(0) appends after the last row; the query's name order is then replaced
				// by sortList.
				li_row = dw_list.InsertRow(0);

				// clientNo is read as Int32 and stored through SetItemDouble; save and delete read
				// it back with GetItemDouble.
				dw_list.SetItemDouble(li_row, "clientNo", (double)oleDbDataReader1.GetInt32(0));
				dw_list.SetItemString(li_row, "clientName", oleDbDataReader1.GetString(1));
				dw_list.SetItemString(li_row, "clientSn", oleDbDataReader1.GetString(2));
				dw_list.SetItemString(li_row, "type1", oleDbDataReader1.GetString(3));
				dw_list.SetItemString(li_row, "type2", oleDbDataReader1.GetString(4));
				dw_list.SetItemString(li_row, "cRepresent", oleDbDataReader1.GetString(5));
				dw_list.SetItemString(li_row, "cCare", oleDbDataReader1.GetString(6));
				dw_list.SetItemString(li_row, "tel1", oleDbDataReader1.GetString(7));
				dw_list.SetItemString(li_row, "tel2", oleDbDataReader1.GetString(8));
				dw_list.SetItemString(li_row, "fax", oleDbDataReader1.GetString(9));
				dw_list.SetItemString(li_row, "address", oleDbDataReader1.GetString(10));
				dw_list.SetItemString(li_row, "clientmemo", oleDbDataReader1.GetString(11));
				dw_list.SetItemString(li_row, "clientType", oleDbDataReader1.GetString(12));
				dw_list.SetItemString(li_row, "email", oleDbDataReader1.GetString(13));
			}

			oleDbDataReader1.Close();
			
			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			ib_retrieve = false;
			
			// Sorting runs after ib_retrieve is cleared, using the column and direction last
			// chosen by a header double-click.
			sortList();

			dw_list.SetRedrawOn();
			dw_list.Invalidate();
			dw_list.Refresh();
					
			// Highlights the current row so a selected row is visible after the reload.
			if(dw_list.CurrentRow > 0)
				dw_list.SelectRow(dw_list.CurrentRow, true);
		}

		private void labelAdd_Click(object sender, System.EventArgs e)
		{
			ib_retrieve = true;

			// The old highlight is removed by hand because the row-focus handler is suppressed
			// here.
			if(dw_list.CurrentRow > 0)
				dw_list.SelectRow(dw_list.CurrentRow, false);

			// Inserting before row 1 puts the new row at the top; its other columns take the empty
			// initial values set in the constructor.
			dw_list.InsertRow(1);
			dw_list.SetItemString(1, "row_status", "I");
			dw_list.SetRow(1);

			// With 모든 구분 selected the type is a single space, the same placeholder the save code
			// writes for blank fields.
			if(comboBoxClientType.SelectedItem.ToString() == "매출처")
				dw_list.SetItemString(1, "clientType", "매출");
			else if(comboBoxClientType.SelectedItem.ToString() == "매입처")
				dw_list.SetItemString(1, "clientType", "매입");
			else
				dw_list.SetItemString(1, "clientType", " ");

			dw_list.SelectRow(1, true);

			ib_retrieve = false;
		}

		private void labelDelete_Click(object sender, System.EventArgs e)
		{	
			int i;
			int li_rowChk = 0;

			// AcceptText commits a pending edit, such as a box just ticked, into the row data
			// before chk is read.
			dw_list.AcceptText();

			string ls_sql;

			ls_sql = "";

			if(dw_list.RowCount == 0)
			{
				MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// DataWindow rows are 1-based, so the loop runs from 1 to RowCount inclusive.
			for(i=1; i<dw_list.RowCount+1; i++)
			{
				if(dw_list.GetItemString(i, "chk") == "Y")
				{
					li_rowChk ++;
				}
			}

			if(li_rowChk == 0)
			{
				MessageBox.Show("삭제할 자료들의 [선택] 란을 체크해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
			{
				return;
			}

			if(oleDbConnection1.State == ConnectionState.Closed)
				oleDbConnection1.Open();

			dw_list.SetRedrawOff();

			// RowCount is read again on every pass, so the bound shrinks as rows are deleted.
			for(i=1; i<dw_list.RowCount+1; i++)
			{
				if(dw_list.GetItemString(i, "chk") != "N")
				{
					if(dw_list.GetItemString(i, "row_status") == "I")
					{
						// After DeleteRow the next row moves up into index i, so i is stepped back
						// to examine it.
						dw_list.DeleteRow(i);
						i--;
						continue;
					}

					ls_sql = " delete ";
					ls_sql += "\t\tfrom clientTable ";
					ls_sql += "\twhere ";
					ls_sql += "\t\tclientNo = @clientNo";


					oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

					// clientno is the hidden key column; its double value is passed directly as
					// the parameter.
					oleDbCommand1.Parameters.Add("@clientNo", dw_list.GetItemDouble(i, "clientno"));

					oleDbCommand1.ExecuteNonQuery();

					oleDbCommand1.Dispose();   

					dw_list.DeleteRow(i);
					i--;
				}
			}

			oleDbConnection1.Close();

			dw_list.SetRedrawOn();
			dw_list.Refresh();

			if(dw_list.CurrentRow > 0)
				dw_list.SelectRow(dw_list.CurrentRow, true);
		}

		private void labelSave_Click(object sender, System.EventArgs e)
		{
			int i;
			int li_rowChk = 0;

			string ls_chk, ls_sql;

			ls_sql = "";
			ls_chk = "";

			// AcceptText commits the cell being edited so its value is both checked and saved.
			dw_list.AcceptText();

			if(oleDbConnection1.State == ConnectionState.Closed)
				oleDbConnection1.Open();
			
			for(i=1; i<dw_list.RowCount+1; i++)
			{
				// Changed rows are counted here, but the checks below run on every row, unchanged
				// ones included.
				if(dw_list.GetItemString(i, "row_status") != "N")
					li_rowChk ++;

				//업체명 입력하지 않았는 경우
				if(dw_list.IsItemNull(i, "clientName") == true)
				{
					oleDbConnection1.Close();
					MessageBox.Show("업체명을 입력하지않은 자료가 있습니다.\r\n\r\n" + "확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				// A name made only of spaces counts as missing, the same as null.
				if(dw_list.GetItemString(i, "clientName").ToString().Trim() == "")
				{
					oleDbConnection1.Close();
					MessageBox.Show("업체명을 입력하지않은 자료가 있습니다.\r\n\r\n" + "확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}



				// Compares this row's name with every later row, trimmed and case-insensitive;
				// example: ' Acme' in row 2 and 'ACME' in row 5 stop the save and scroll to row 5.
				for(int li_j=i+1; li_j<dw_list.RowCount+1; li_j++)
				{
					if(!dw_list.IsItemNull(li_j, "clientName") && string.Compare(dw_list.GetItemString(li_j, "clientName").Trim(), dw_list.GetItemString(i, "clientName").Trim(), true) == 0)
					{
						oleDbConnection1.Close();
						dw_list.ScrollToRow(li_j);
						MessageBox.Show("업체명이 중복되는 자료가 있습니다.\r\n\r\n" + "업체명을 구분지어서 저장해주십시오.\r\n\r\n"
										+ "중복 업체명 : " + dw_list.GetItemString(i, "clientName").Trim(), "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
				}

				//업체명 중복체크 시작
				ls_sql = " select ";
				ls_sql += "\t\tclientName ";
				ls_sql += " from ";
				ls_sql += "\t\tclientTable ";
				ls_sql += "\twhere ";
				ls_sql += "\t\tclientName = @clientName";

				// An existing row must not match itself, so its own clientNo is excluded; a new
				// row has no clientNo yet and is checked against the whole table.
				if(dw_list.GetItemString(i, "row_status") != "I")
					ls_sql += "\t\tand clientNo <> @clientNo";

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

				// @clientName is added before @clientNo to follow the order of the placeholders in
				// the SQL.
				oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "clientName").Trim());

				if(dw_list.GetItemString(i, "row_status") != "I")
					oleDbCommand1.Parameters.Add("@clientNo", dw_list.GetItemDouble(i, "clientNo"));
				
				OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

				try
				{
					// Only the first matching name is read; one match is enough to refuse the
					// save.
					if(oleDbDataReader1.Read())
					{
						ls_chk = oleDbDataReader1.GetString(0);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
					return;
				}
					
				oleDbCommand1.Dispose();

				oleDbDataReader1.Close();		

				// A non-blank result means another stored client already uses this name.
				if(ls_chk.Trim() != "" && ls_chk.Trim() != "0")
				{
					int li_i;
					oleDbConnection1.Close();

					for(li_i=2; li_i<dw_list.RowCount+1; li_i++)
					{
						if(ls_chk.Equals(dw_list.GetItemString(li_i, "clientName")))
						{
							dw_list.ScrollToRow(li_i);
							break;
						}
					}
					
					MessageBox.Show("업체명이 중복되는 자료가 있습니다.\r\n\r\n" + "업체명을 구분지어서 저장해주십시오.\r\n\r\n"
									+ "중복 업체명 : " + ls_chk	, "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				
					return;
				}

				//업체명 중복체크 끝
			}

			// No row has a status other than N, so nothing would be written; this check comes only
			// after every row has passed validation.
			if(li_rowChk == 0)
			{
				oleDbConnection1.Close();
				MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			
			for(i=1; i<dw_list.RowCount+1; i++)
			{
				if(dw_list.GetItemString(i, "row_status") != "N")
				{
					if(dw_list.GetItemString(i, "row_status") == "I")
					{
						// clientNo is left out of the insert; the reload at the end reads back the
						// clientNo the table gives the new row.
						ls_sql = " insert into clientTable ";
						ls_sql += "\t\t(clientName, clientSn, type1, type2, "
								+ "cRepresent, cCare, tel1, tel2, fax, address, clientmemo, clientType, email) ";
						ls_sql += "\tvalues ";
						ls_sql += "\t\t(@clientName, @clientSn, @type1, @type2, "
								+ "@cRepresent, @cCare, @tel1, @tel2, @fax, @address, @clientmemo, @clientType, @email) ";

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

						oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "clientName"));
						
						// Each blank field is written as a single space instead of an empty
						// string, and loadData later reads that space back.
						if(dw_list.GetItemString(i, "clientSn").Trim() == "")
							oleDbCommand1.Parameters.Add("@clientSn", " ");
						else
							oleDbCommand1.Parameters.Add("@clientSn", dw_list.GetItemString(i, "clientSn"));

						if(dw_list.GetItemString(i, "type1").Trim() == "")
							oleDbCommand1.Parameters.Add("@type1", " ");
						else
							oleDbCommand1.Parameters.Add("@type1", dw_list.GetItemString(i, "type1"));

						if(dw_list.GetItemString(i, "type2").Trim() == "")
							oleDbCommand1.Parameters.Add("@type2", " ");
						else
							oleDbCommand1.Parameters.Add("@type2", dw_list.GetItemString(i, "type2"));

						if(dw_list.GetItemString(i, "cRepresent").Trim() == "")
							oleDbCommand1.Parameters.Add("@cRepresent", " ");
						else
							oleDbCommand1.Parameters.Add("@cRepresent", dw_list.GetItemString(i, "cRepresent"));

						if(dw_list.GetItemString(i, "cCare").Trim() == "")
							oleDbCommand1.Parameters.Add("@cCare", " ");
						else
							oleDbCommand1.Parameters.Add("@cCare", dw_list.GetItemString(i, "cCare"));

						if(dw_list.GetItemString(i, "tel1").Trim() == "")
							oleDbCommand1.Parameters.Add("@tel1", " ");
						else
							oleDbCommand1.Parameters.Add("@tel1", dw_list.GetItemString(i, "tel1"));

						if(dw_list.GetItemString(i, "tel2").Trim() == "")
							oleDbCommand1.Parameters.Add("@tel2", " ");
						else
							oleDbCommand1.Parameters.Add("@tel2", dw_list.GetItemString(i, "tel2"));

						if(dw_list.GetItemString(i, "fax").Trim() == "")
							oleDbCommand1.Parameters.Add("@fax", " ");
						else
							oleDbCommand1.Parameters.Add("@fax", dw_list.GetItemString(i, "fax"));

						if(dw_list.GetItemString(i, "address").Trim() == "")
							oleDbCommand1.Parameters.Add("@address", " ");
						else
							oleDbCommand1.Parameters.Add("@address", dw_list.GetItemString(i, "address"));

						if(dw_list.GetItemString(i, "clientmemo").Trim() == "")
							oleDbCommand1.Parameters.Add("@clientmemo", " ");
						else
							oleDbCommand1.Parameters.Add("@clientmemo", dw_list.GetItemString(i, "clientmemo"));

						if(dw_list.GetItemString(i, "clientType").Trim() == "")
							oleDbCommand1.Parameters.Add("@clientType", " ");
						else
							oleDbCommand1.Parameters.Add("@clientType", dw_list.GetItemString(i, "clientType"));

						if(dw_list.GetItemString(i, "email").Trim() == "")
							oleDbCommand1.Parameters.Add("@email", " ");
						else
							oleDbCommand1.Parameters.Add("@email", dw_list.GetItemString(i, "email"));

						oleDbCommand1.ExecuteNonQuery();

						oleDbCommand1.Dispose();   
					}
					else
					{
						// The update writes all thirteen data columns whatever was edited, keyed
						// by clientNo, which is added last to match its place at the end of the
						// SQL.
						ls_sql = " update ";
						ls_sql += "\t\tclientTable ";
						ls_sql += "\tset ";
						ls_sql += "\t\tclientName = @clientName, ";
						ls_sql += "\t\tclientSn = @clientSn, ";
						ls_sql += "\t\ttype1 = @type1, ";
						ls_sql += "\t\ttype2 = @type2, ";
						ls_sql += "\t\tcRepresent = @cRepresent, ";
						ls_sql += "\t\tcCare = @cCare, ";
						ls_sql += "\t\ttel1 = @tel1, ";
						ls_sql += "\t\ttel2 = @tel2, ";
						ls_sql += "\t\tfax = @fax, ";
						ls_sql += "\t\taddress = @address, ";
						ls_sql += "\t\tclientmemo = @clientmemo, ";
						ls_sql += "\t\tclientType = @clientType, ";
						ls_sql += "     email = @email ";
						ls_sql += "\twhere ";
						ls_sql += "\t\tclientNo = @clientNo ";

						oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

						oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "clientName"));

						if(dw_list.GetItemString(i, "clientSn").Trim() == "")
							oleDbCommand1.Parameters.Add("@clientSn", " ");
						else
							oleDbCommand1.Parameters.Add("@clientSn", dw_list.GetItemString(i, "clientSn"));

						if(dw_list.GetItemString(i, "type1").Trim() == "")
							oleDbCommand1.Parameters.Add("@type1", " ");
						else
							oleDbCommand1.Parameters.Add("@type1", dw_list.GetItemString(i, "type1"));

						if(dw_list.GetItemString(i, "type2").Trim() == "")
							oleDbCommand1.Parameters.Add("@type2", " ");
						else
							oleDbCommand1.Parameters.Add("@type2", dw_list.GetItemString(i, "type2"));

						if(dw_list.GetItemString(i, "cRepresent").Trim() == "")
							oleDbCommand1.Parameters.Add("@cRepresent", " ");
						else
							oleDbCommand1.Parameters.Add("@cRepresent", dw_list.GetItemString(i, "cRepresent"));

						if(dw_list.GetItemString(i, "cCare").Trim() == "")
							oleDbCommand1.Parameters.Add("@cCare", " ");
						else
							oleDbCommand1.Parameters.Add("@cCare", dw_list.GetItemString(i, "cCare"));

						if(dw_list.GetItemString(i, "tel1").Trim() == "")
							oleDbCommand1.Parameters.Add("@tel1", " ");
						else
							oleDbCommand1.Parameters.Add("@tel1", dw_list.GetItemString(i, "tel1"));

						if(dw_list.GetItemString(i, "tel2").Trim() == "")
							oleDbCommand1.Parameters.Add("@tel2", " ");
						else
							oleDbCommand1.Parameters.Add("@tel2", dw_list.GetItemString(i, "tel2"));

						if(dw_list.GetItemString(i, "fax").Trim() == "")
							oleDbCommand1.Parameters.Add("@fax", " ");
						else
							oleDbCommand1.Parameters.Add("@fax", dw_list.GetItemString(i, "fax"));

						if(dw_list.GetItemString(i, "address").Trim() == "")
							oleDbCommand1.Parameters.Add("@address", " ");
						else
							oleDbCommand1.Parameters.Add("@address", dw_list.GetItemString(i, "address"));

						if(dw_list.GetItemString(i, "clientmemo").Trim() == "")
							oleDbCommand1.Parameters.Add("@clientmemo", " ");
						else
							oleDbCommand1.Parameters.Add("@clientmemo", dw_list.GetItemString(i, "clientmemo"));

						if(dw_list.GetItemString(i, "clientType").Trim() == "")
							oleDbCommand1.Parameters.Add("@clientType", " ");
						else
							oleDbCommand1.Parameters.Add("@clientType", dw_list.GetItemString(i, "clientType"));

						if(dw_list.GetItemString(i, "email").Trim() == "")
							oleDbCommand1.Parameters.Add("@email", " ");
						else
							oleDbCommand1.Parameters.Add("@email", dw_list.GetItemString(i, "email"));

						oleDbCommand1.Parameters.Add("@clientNo", dw_list.GetItemDouble(i, "clientNo"));

						oleDbCommand1.ExecuteNonQuery();

						oleDbCommand1.Dispose();   
					}
				}
			}

			oleDbConnection1.Close();

			// Reloading rebuilds the grid from the table, replacing the edited rows and their
			// status values.
			loadData();
			MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			if(ib_retrieve) return;

			if(dw_list.GetItemString(e.RowNumber, "row_status") == "N")
				dw_list.SetItemString(e.RowNumber, "row_status", "U");
		}

		/// <summary>
		/// Moves the selection highlight from the row being left to the row being entered; the
		/// range check skips a current row number outside the grid.
		/// </summary>
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if(ib_retrieve) return;

			if(dw_list.RowCount > 0 && e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list.RowCount+1)
				dw_list.SelectRow(e.CurrentRowNumber, false);

			if(e.NewRowNumber > 0)
				dw_list.SelectRow(e.NewRowNumber, true);
		}

		/// <summary>
		/// Search just reruns loadData, which reads the filter and search controls itself.
		/// </summary>
		private void labelSearch_Click(object sender, System.EventArgs e)
		{
			loadData();
		}

		/// <summary>
		/// Exports the rows now in the grid, in their displayed order, to the chosen file in Excel
		/// 5 format; chk, the type column and the hidden columns are not copied.
		/// </summary>
		private void labelExcel_Click(object sender, System.EventArgs e)
		{
			string ls_excelFilePath = "";

			if(saveFileDialog1.ShowDialog() != DialogResult.OK)
				return;

			// dw_excel is emptied first, so row i of the export mirrors row i of dw_list.
			dw_excel.Reset();

			for(int i=1; i<dw_list.RowCount+1; i++)
			{
				dw_excel.InsertRow(i);
				dw_excel.SetItemString(i, "clientname", dw_list.GetItemString(i, "clientname"));
				dw_excel.SetItemString(i, "clientsn", dw_list.GetItemString(i, "clientsn"));
				dw_excel.SetItemString(i, "crepresent", dw_list.GetItemString(i, "crepresent"));
				dw_excel.SetItemString(i, "ccare", dw_list.GetItemString(i, "ccare"));
				dw_excel.SetItemString(i, "tel1", dw_list.GetItemString(i, "tel1"));
				dw_excel.SetItemString(i, "tel2", dw_list.GetItemString(i, "tel2"));
				dw_excel.SetItemString(i, "fax", dw_list.GetItemString(i, "fax"));
				dw_excel.SetItemString(i, "address", dw_list.GetItemString(i, "address"));
				dw_excel.SetItemString(i, "type1", dw_list.GetItemString(i, "type1"));
				dw_excel.SetItemString(i, "type2", dw_list.GetItemString(i, "type2"));
				dw_excel.SetItemString(i, "clientmemo", dw_list.GetItemString(i, "clientmemo"));
				dw_excel.SetItemString(i, "email", dw_list.GetItemString(i, "email"));
			}

			try
			{
				ls_excelFilePath = saveFileDialog1.FileName;

				dw_excel.SaveAs(ls_excelFilePath, FileSaveAsType.Excel5, false, FileSaveAsEncoding.Utf16LE);
			}
			catch(Exception)
			{
				// Any failure from SaveAs is reported as the file being open in another program.
				MessageBox.Show("저장하시려는 파일이 이미 열려있습니다.\r\n\r\n" + "해당 파일을 닫은 후 다시 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Sharing dw_list's data with the print layout makes the printout show exactly the grid's
		/// rows and order without copying them.
		/// </summary>
		private void labelPrint_Click(object sender, System.EventArgs e)
		{
			dw_list.ShareData(dw_print);

			dw_print.Modify("datawindow.zoom = '70'");

			// The date uses year, month and day numbers without zero padding.
			string ls_date	= DateTime.Now.Year.ToString() + " 년 " + DateTime.Now.Month.ToString() + " 월 " + DateTime.Now.Day.ToString() + " 일";

			// Tildes and single quotes are escaped with ~ because the name goes inside a quoted
			// Modify string; example: A'B becomes A~'B. A null name prints as empty.
			string ls_company = millionaireMain.is_name == null ? "" : millionaireMain.is_name.Replace("~", "~~").Replace("'", "~'");

			dw_print.Modify("t_date.text = '출력일 : " + ls_date + "'");
			dw_print.Modify("t_company.text = '" + ls_company + "'");

			try
			{
				dw_print.PrintDialog(true);
			}
			catch(Exception)
			{
				MessageBox.Show("프린트에 문제가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Search-box shortcuts: Ctrl+Insert adds, Ctrl+Delete deletes, F2 saves, F7 exports, F8
		/// prints, Enter searches. The handlers are called with null event arguments, which they do
		/// not read.
		/// </summary>
		private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Insert)
			{
				if(e.Control)
					labelAdd_Click(sender, null);
			}
			else if(e.KeyCode == Keys.Delete)
			{
				if(e.Control)
					labelDelete_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F2)
			
				labelSave_Click(sender, null);

			else if(e.KeyCode == Keys.F7)
			
				labelExcel_Click(sender, null);

			else if(e.KeyCode == Keys.F8)
			
				labelPrint_Click(sender, null);

			if(e.KeyCode == Keys.Return)
				labelSearch_Click(sender, e);
		}

		/// <summary>
		/// Double-clicking a header object named *_tt1 or *_tt2 sorts by that column. The direction
		/// flips on every double-click even when the column changes; example: from clientname
		/// ascending, double-clicking tel1_tt1 sorts tel1 descending.
		/// </summary>
		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			string ls_columnName = dw_list.ObjectUnderMouse.Gob.Name;

			if(ls_columnName.EndsWith("_tt1") || ls_columnName.EndsWith("_tt2"))
			{
				if(is_sortType == "d")
					is_sortType = "a";
				else
					is_sortType = "d";

				is_sort = ls_columnName.Replace("_tt1", "").Replace("_tt2", "");

				sortList();
			}
		}
		
		/// <summary>
		/// Sorts only when rows exist; the sort string is the column then a or d, for example
		/// 'clientname a'.
		/// </summary>
		private void sortList()
		{
			if(dw_list.RowCount > 0)
			{
				dw_list.SetSort(is_sort + " " + is_sortType);
				dw_list.Sort();
			}
		}

		/// <summary>
		/// Moves keyboard focus to the grid each time the form is activated, so its
		/// DataWindowKeyDown shortcuts reach dw_list_DataWindowKeyDown.
		/// </summary>
		private void FormClient_Activated(object sender, System.EventArgs e)
		{
			dw_list.Focus();
		}

		private void dw_list_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		/// <summary>
		/// Same shortcuts as textBoxSearch_KeyDown except Enter; comboBoxSearch's KeyDown is wired
		/// here as well. Insert and Delete without Ctrl fall through with no action here.
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Insert)
			{
				if(e.Control)
				{
					labelAdd_Click(sender, null);
					return;
				}
			}
			else if(e.KeyCode == Keys.Delete)
			{
				if(e.Control)
				{
					labelDelete_Click(sender, null);
					return;
				}
			}
			else if(e.KeyCode == Keys.F2)
			{
				labelSave_Click(sender, null);
				return;
			}
			else if(e.KeyCode == Keys.F7)
			{	
				labelExcel_Click(sender, null);
				return;
			}
			else if(e.KeyCode == Keys.F8)
			{
				labelPrint_Click(sender, null);
				return;
			}
		}

		/// <summary>
		/// Opens the Excel import form modally and reloads the grid only if its checkSaved returns
		/// true.
		/// </summary>
		private void labelReadExcel_Click(object sender, System.EventArgs e)
		{
			FormClientFromExcel formClientFromExcel = new FormClientFromExcel();

			formClientFromExcel.ShowDialog();

			if(formClientFromExcel.checkSaved())
				loadData();
		}

		/// <summary>
		/// Sets the grid's input method back to Hangul each time focus moves to another column.
		/// </summary>
		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
			dw_list.ImeMode = ImeMode.Hangul;
		}

		/// <summary>
		/// Changing the type filter reloads at once; this also runs in the constructor when index 0
		/// is set.
		/// </summary>
		private void comboBoxClientType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			loadData();
		}

		/// <summary>
		/// Ticks or clears chk on every row; ib_retrieve keeps these changes from marking rows as
		/// U, so ticking alone does not make a row count as changed.
		/// </summary>
		private void checkBoxSelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			ib_retrieve = true;

			if(checkBoxSelectAll.Checked)
			{
				for(int i=1; i<dw_list.RowCount+1; i++)
				{
					dw_list.SetItemString(i, "chk", "Y");
				}
			}
			else
			{
				for(int i=1; i<dw_list.RowCount+1; i++)
				{
					dw_list.SetItemString(i, "chk", "N");
				}
			}

			ib_retrieve = false;
		}

		/// <summary>
		/// When the global ib_checkDwByMouse flag is on, records where the button was pressed so
		/// the next move is compared from there.
		/// </summary>
		private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(millionaireMain.ib_checkDwByMouse == true)
				ip_nowMousePosition = e.Location;
		}

		/// <summary>
		/// With that flag on, each pointer move to a new position inside the grid stores the
		/// position and sends an F9 keystroke to the active window through SendKeys.
		/// </summary>
		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(millionaireMain.ib_checkDwByMouse == true)
			{
				if(ip_nowMousePosition != e.Location)
				{
					ip_nowMousePosition = e.Location;
					SendKeys.Send("{F9}");
				}
			}
		}
	}
}
