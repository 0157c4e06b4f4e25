/*
 * A borderless popup collects one search criterion: a type from comboBoxType plus free text, a
 * receipt kind or a code from the codeManager table, depending on the type. On Load it fills the
 * code list from the Jet database, selects defaults and places itself left of the mouse pointer.
 * The search button, or Enter in the text box, sets ib_ok and closes the form. The caller then
 * reads checkApply and the get methods. Dragging the form's background moves the window.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Sybase.DataWindow;
using Microsoft.Win32;
using System.Text;


namespace millionaireMain
{
	public class FormSearchSort : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelClose;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.TextBox textBoxData;
        private System.Windows.Forms.ComboBox comboBoxReceipt;
        private System.Windows.Forms.Button buttonSearch;

		/// <summary>
		/// This stays false unless the search button accepted the input, so closing through
		/// labelClose lets checkApply tell a search from a cancel.
		/// </summary>
		private bool ib_ok = false;
		/// <summary>
		/// This is the mouse offset inside the form at MouseDown, which MouseMove keeps under the
		/// cursor while dragging.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		private System.Windows.Forms.ComboBox comboBoxCode;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// This holds code ids in the same order as comboBoxCode's names, so index i of one matches
		/// index i of the other.
		/// </summary>
		private System.Collections.ArrayList ial_code = new System.Collections.ArrayList();


		#region [==> 생성자 ... Dispose ==== ]
		/// <summary>
		/// 검색 폼의 생성모듈
		/// </summary>
		public FormSearchSort()
		{
		  InitializeComponent();

		  string ls_fileName = System.Windows.Forms.Application.StartupPath;

		  // When is_dbFolder holds the default-folder value, the database file is read from the
		  // executable's folder; otherwise it is read from the configured folder.
		  if (millionaireMain.is_dbFolder == "기본 폴더")
		  {
			  this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_fileName + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
		  }
		  else
		  {
			  this.oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
		  }
		}

		/// <summary>
		/// 검색 폼의 소멸자
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion


		#region [==> Windows Form Designer generated code ]
		/// <summary>
		/// 디자인 코드
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSearchSort));
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.labelClose = new System.Windows.Forms.Label();
            this.textBoxData = new System.Windows.Forms.TextBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.comboBoxReceipt = new System.Windows.Forms.ComboBox();
            this.comboBoxCode = new System.Windows.Forms.ComboBox();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(52, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "검색";
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.Items.AddRange(new object[] {
            "계정",
            "거래처",
            "거래내용",
            "비고"});
            this.comboBoxType.Location = new System.Drawing.Point(16, 55);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(85, 20);
            this.comboBoxType.TabIndex = 1;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // labelClose
            // 
            this.labelClose.BackColor = System.Drawing.Color.Transparent;
            this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelClose.Location = new System.Drawing.Point(324, 7);
            this.labelClose.Name = "labelClose";
            this.labelClose.Size = new System.Drawing.Size(16, 16);
            this.labelClose.TabIndex = 2;
            this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
            // 
            // textBoxData
            // 
            this.textBoxData.Location = new System.Drawing.Point(103, 55);
            this.textBoxData.Name = "textBoxData";
            this.textBoxData.Size = new System.Drawing.Size(163, 21);
            this.textBoxData.TabIndex = 3;
            this.textBoxData.Text = "";
            this.textBoxData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxData_KeyUp);
            // 
            // buttonSearch
            // 
            this.buttonSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSearch.Location = new System.Drawing.Point(279, 53);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(54, 23);
            this.buttonSearch.TabIndex = 4;
            this.buttonSearch.Text = "검색";
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // comboBoxReceipt
            // 
            this.comboBoxReceipt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReceipt.Items.AddRange(new object[] {
            "영수증",
            "현금영수증",
            "계산서",
            "세금계산서",
            "신용카드",
            "기타"});
            this.comboBoxReceipt.Location = new System.Drawing.Point(115, 55);
            this.comboBoxReceipt.Name = "comboBoxReceipt";
            this.comboBoxReceipt.Size = new System.Drawing.Size(88, 20);
            this.comboBoxReceipt.TabIndex = 5;
            // 
            // comboBoxCode
            // 
            this.comboBoxCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCode.Items.AddRange(new object[] {
            "영수증",
            "현금영수증",
            "계산서",
            "세금영수증",
            "신용카드",
            "기타"});
            this.comboBoxCode.Location = new System.Drawing.Point(103, 55);
            this.comboBoxCode.Name = "comboBoxCode";
            this.comboBoxCode.Size = new System.Drawing.Size(163, 20);
            this.comboBoxCode.TabIndex = 6;
            // 
            // FormSearchSort
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(350, 100);
            this.Controls.Add(this.comboBoxCode);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.textBoxData);
            this.Controls.Add(this.labelClose);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxReceipt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSearchSort";
            this.Text = "FormSearchSort";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSearchSort_MouseDown);
            this.Load += new System.EventHandler(this.FormSearchSort_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSearchSort_MouseMove);
            this.ResumeLayout(false);

		}
		#endregion


		#region [================ 컨트롤 이벤트 ========================]

		private void labelClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The three input controls sit at the same spot, and bringing one to the front shows it:
		/// index 3 shows the receipt list, index 0 the code list, and 1 or 2 the text box.
		/// </summary>
		private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.comboBoxType.SelectedIndex == 3)
			{
				comboBoxReceipt.BringToFront();
			}
			else if (this.comboBoxType.SelectedIndex == 0)
			{
				comboBoxCode.BringToFront();
			}
			else
			{
				textBoxData.BringToFront();
			}
		}

		private void buttonSearch_Click(object sender, System.EventArgs e)
		{
			// Only the text-based types are checked, and a single quote in the text keeps the form
			// open.
			if (this.comboBoxType.SelectedIndex == 1 || this.comboBoxType.SelectedIndex == 2)
			{
				if (this.textBoxData.Text.IndexOf("'") > -1)
				{
					System.Windows.Forms.MessageBox.Show("검색어에서 ' 는 제거해주시고 다시 검색해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			ib_ok = true;
			this.Close();
		}

		public bool checkApply()
		{
			return ib_ok;
		}

		public int getType()
		{
			return this.comboBoxType.SelectedIndex;
		}

		public string getData()
		{
			return this.textBoxData.Text.Trim();
		}

		public int getReceipt()
		{
			return this.comboBoxReceipt.SelectedIndex;
		}

		public string getCode()
		{
			// SelectedIndex indexes ial_code, not the displayed name. With no visible code nothing
			// is selected, and an empty code is returned.
			if (this.comboBoxCode.SelectedIndex < 0) return "";
			return this.ial_code[this.comboBoxCode.SelectedIndex].ToString();
		}

		#endregion 

		private void FormSearchSort_Load(object sender, System.EventArgs e)
		{
			this.loadCodeList();
			if (this.comboBoxCode.Items.Count > 0)
			{
				this.comboBoxCode.SelectedIndex = 0;
			}
			this.comboBoxReceipt.SelectedIndex = 3;
			this.comboBoxType.SelectedIndex = 0;


			int liX;

			Point orgMousePoint = System.Windows.Forms.Control.MousePosition;
			// For example, a pointer at X=500 with a form width of 350 gives 150, so the form ends
			// left of the pointer; a pointer at X=200 gives -150, which becomes 50.
			orgMousePoint.X -= this.Width;

			liX = orgMousePoint.X;

			if (liX < 0)
			{
				liX = 50;
			}

			DesktopLocation = new Point(liX, System.Windows.Forms.Control.MousePosition.Y);
		}

		#region [DB]
		/// <summary>
		/// 분류코드리스트를 검색한다.
		/// </summary>
		private void loadCodeList()
		{ 
			// An Open failure here is outside the try and is not caught; the connection is closed
			// after the try in every other case.
			if(this.oleDbConnection1.State == ConnectionState.Closed)
			{
                oleDbConnection1.Open();
			}

			try
			{
				string ls_sql = "";
				ls_sql = " select ";
				ls_sql += "\t\tcodeid, codename ";
				ls_sql += "\tfrom ";
				ls_sql += "\t\tcodeManager ";
				ls_sql += " where ";
				ls_sql += "\t\tcodeVisible = 'Y'";
				ls_sql += "\torder by codeid asc ";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
				System.Data.OleDb.OleDbDataReader reader;
				reader = oleDbCommand1.ExecuteReader();
				// Both lists are cleared and refilled together so their indexes stay aligned, and
				// GetString expects codeid and codename to be text columns.
				this.comboBoxCode.Items.Clear();
				this.ial_code.Clear();
				while (reader.Read())
				{
					this.ial_code.Add(reader.GetString(0));
					this.comboBoxCode.Items.Add(reader.GetString(1));
				}
				reader.Close();
				oleDbCommand1.Dispose();				
			}
			catch(Exception ex)
			{

				// On failure the message is shown, and the lists keep whatever rows were read
				// before the error.
				string what = ex.Message;
				System.Windows.Forms.MessageBox.Show(ex.Message, "체크");
			}
			oleDbConnection1.Close();
		}
		#endregion

		private void textBoxData_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			// 검색을 한다.
            if (e.KeyCode == System.Windows.Forms.Keys.Return) // [Enter]
			{
				// Enter takes the same path as the button, including the quote check;
				// buttonSearch_Click does not use the null event args.
				this.buttonSearch_Click(sender, null);
				return;
			}
		}

		#region [폼 마우스 이벤트]

		private void FormSearchSort_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void FormSearchSort_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int liX, liY;

				Point orgMousePoint = System.Windows.Forms.Control.MousePosition;

				// Subtracting the grab offset keeps the grabbed point under the cursor; grabbed at
				// (20,10) with the cursor at (600,300), the form moves to (580,290).
				liX = orgMousePoint.X - ipt_mousePoint.X;
				liY = System.Windows.Forms.Control.MousePosition.Y - ipt_mousePoint.Y;

				SetDesktopLocation(liX, liY);
			}
		}


		#endregion
	}
}
