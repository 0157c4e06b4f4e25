/*
 * Settings dialog for the post-it program. On Load it reads the postItSetup table through OleDb
 * into four check boxes and three radio buttons. On OK it writes them back with a generated
 * UPDATE, sets or removes a value under the HKLM Run key, marks the form saved and closes. The
 * borderless window is dragged by a mouse-down and mouse-move pair that share two Point fields. A
 * caller asks checkSaved after the dialog closes whether OK completed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace PostIt
{
	public partial class FormSetUp : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.CheckBox checkBoxTitle;
		private System.Windows.Forms.CheckBox checkBoxImage;
		private System.Windows.Forms.CheckBox checkBoxWordwrap;
		private System.Windows.Forms.CheckBox checkBoxScrollBar;
		private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelCancel;
		private System.Windows.Forms.Label labelOK;
        /// <summary>
        /// Starts false for each new instance, and only labelOK_Click sets it.
        /// </summary>
        private bool ib_saved = false; // 저장 유무 FLAG
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Drag anchors in screen coordinates: FormSetUp_MouseDown records them and
		/// FormSetUp_MouseMove reads them.
		/// </summary>
		private System.Drawing.Point ipt_formLocation;
		private System.Drawing.Point ipt_mousePoint;
		/// <summary>
		/// Shared by loadSetup and labelOK_Click, each of which opens it for one command and closes
		/// it again.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label labelClose;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The connection string is assigned after InitializeComponent because that call creates
		/// oleDbConnection1; assigning it earlier would reach a null field.
		/// </summary>
		public FormSetUp()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The database file is found through the folder of the running executable, so it has
			// to sit beside the exe. The quotes around the Data Source value let the path contain
			// spaces.
			string exepath = System.Windows.Forms.Application.StartupPath;
			oleDbConnection1.ConnectionString = 
				"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + 
				exepath + @"\\lanrerelPostIt.dll"+"\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DATABASE_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only when called with disposing true.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSetUp));
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.checkBoxTitle = new System.Windows.Forms.CheckBox();
			this.checkBoxImage = new System.Windows.Forms.CheckBox();
			this.checkBoxWordwrap = new System.Windows.Forms.CheckBox();
			this.checkBoxScrollBar = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelOK = new System.Windows.Forms.Label();
			this.labelCancel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.labelClose = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioButton1
			// 
			this.radioButton1.BackColor = System.Drawing.Color.Transparent;
			this.radioButton1.Location = new System.Drawing.Point(47, 62);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(158, 24);
			this.radioButton1.TabIndex = 16;
			this.radioButton1.Text = "윈도우 시작시 자동 실행";
			// 
			// radioButton2
			// 
			this.radioButton2.BackColor = System.Drawing.Color.Transparent;
			this.radioButton2.Location = new System.Drawing.Point(47, 93);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(158, 24);
			this.radioButton2.TabIndex = 18;
			this.radioButton2.Text = "유리트 시작시 자동 실행";
			// 
			// radioButton3
			// 
			this.radioButton3.BackColor = System.Drawing.Color.Transparent;
			this.radioButton3.Location = new System.Drawing.Point(47, 125);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(138, 23);
			this.radioButton3.TabIndex = 19;
			this.radioButton3.Text = "자동 실행 사용 안함";
			// 
			// checkBoxTitle
			// 
			this.checkBoxTitle.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxTitle.Location = new System.Drawing.Point(21, 24);
			this.checkBoxTitle.Name = "checkBoxTitle";
			this.checkBoxTitle.Size = new System.Drawing.Size(221, 24);
			this.checkBoxTitle.TabIndex = 13;
			this.checkBoxTitle.Text = "타이틀바 출력";
			// 
			// checkBoxImage
			// 
			this.checkBoxImage.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxImage.Location = new System.Drawing.Point(21, 48);
			this.checkBoxImage.Name = "checkBoxImage";
			this.checkBoxImage.Size = new System.Drawing.Size(221, 20);
			this.checkBoxImage.TabIndex = 14;
			this.checkBoxImage.Text = "리사이즈 이미지 출력";
			// 
			// checkBoxWordwrap
			// 
			this.checkBoxWordwrap.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxWordwrap.Location = new System.Drawing.Point(21, 68);
			this.checkBoxWordwrap.Name = "checkBoxWordwrap";
			this.checkBoxWordwrap.Size = new System.Drawing.Size(221, 20);
			this.checkBoxWordwrap.TabIndex = 15;
			this.checkBoxWordwrap.Text = "워드랩 설정";
			// 
			// checkBoxScrollBar
			// 
			this.checkBoxScrollBar.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxScrollBar.Location = new System.Drawing.Point(21, 88);
			this.checkBoxScrollBar.Name = "checkBoxScrollBar";
			this.checkBoxScrollBar.Size = new System.Drawing.Size(221, 20);
			this.checkBoxScrollBar.TabIndex = 17;
			this.checkBoxScrollBar.Text = "스크롤바 항상 미출력";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.checkBoxScrollBar);
			this.groupBox1.Controls.Add(this.checkBoxTitle);
			this.groupBox1.Controls.Add(this.checkBoxImage);
			this.groupBox1.Controls.Add(this.checkBoxWordwrap);
			this.groupBox1.Location = new System.Drawing.Point(321, 176);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(232, 121);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " 포스트잇 환경설정";
			// 
			// labelOK
			// 
			this.labelOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelOK.Image = ((System.Drawing.Image)(resources.GetObject("labelOK.Image")));
			this.labelOK.Location = new System.Drawing.Point(109, 170);
			this.labelOK.Name = "labelOK";
			this.labelOK.Size = new System.Drawing.Size(48, 20);
			this.labelOK.TabIndex = 22;
			this.labelOK.Text = "확 인";
			this.labelOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelOK.Click += new System.EventHandler(this.labelOK_Click);
			// 
			// labelCancel
			// 
			this.labelCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelCancel.Image = ((System.Drawing.Image)(resources.GetObject("labelCancel.Image")));
			this.labelCancel.Location = new System.Drawing.Point(160, 170);
			this.labelCancel.Name = "labelCancel";
			this.labelCancel.Size = new System.Drawing.Size(48, 20);
			this.labelCancel.TabIndex = 23;
			this.labelCancel.Text = "취 소";
			this.labelCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelCancel.Click += new System.EventHandler(this.labelCancel_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(378, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(207, 23);
			this.label3.TabIndex = 25;
			this.label3.Text = "포스트잇 환경을 설정합니다.";
			this.label3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSetUp_MouseMove);
			this.label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSetUp_MouseDown);
			// 
			// labelClose
			// 
			this.labelClose.BackColor = System.Drawing.Color.Transparent;
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Image = ((System.Drawing.Image)(resources.GetObject("labelClose.Image")));
			this.labelClose.Location = new System.Drawing.Point(221, 16);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(13, 13);
			this.labelClose.TabIndex = 27;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// FormSetUp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(251, 228);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelCancel);
			this.Controls.Add(this.labelOK);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormSetUp";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormSetUp";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSetUp_MouseDown);
			this.Load += new System.EventHandler(this.FormSetUp_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSetUp_MouseMove);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Also wired to label3, so pressing on that label starts a drag too. Both positions are
		/// screen coordinates, so the sender does not matter.
		/// </summary>
		private void FormSetUp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_formLocation = this.DesktopLocation;
			ipt_mousePoint = MousePosition;
		}

		/// <summary>
		/// Only a left-button move relocates the form. The move is measured from the anchors taken
		/// at the last mouse-down, so it does not add up across events.
		/// </summary>
		private void FormSetUp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//창 이동
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// The new position is the form's position at mouse-down plus how far the mouse has
				// moved. For example, a form at (100,50) pressed at (300,200) with the mouse now
				// at (310,205) moves to (110,55).
				int i_X = ipt_formLocation.X + MousePosition.X - ipt_mousePoint.X;
				int i_Y = ipt_formLocation.Y + MousePosition.Y - ipt_mousePoint.Y;
			
				this.DesktopLocation = new Point(i_X, i_Y);
			}	
		}

		#region " Label Click "

		// 설정 저장
		private void labelOK_Click(object sender, System.EventArgs e)
		{
			oleDbConnection1.Open();
			
			// There is no WHERE clause, so every row of postItSetup gets the same values.
			string s_sql  = " update ";
			s_sql += "		postItSetup ";
			s_sql += "	set ";

			// Flags are stored as text, '1' for checked and '2' for unchecked. loadSetup treats
			// anything but "1" as unchecked.
			if(checkBoxTitle.Checked == true)
			{
				s_sql += "		titleBarChk = '1', ";
			}
			else
			{
				s_sql += "		titleBarChk = '2', ";
			}

			if(checkBoxImage.Checked == true)
			{
				s_sql += "		resizeImageChk = '1', ";
			}
			else
			{
				s_sql += "		resizeImageChk = '2', ";
			}
			
			if(checkBoxWordwrap.Checked == true)
			{
				s_sql += "		wordwrapChk = '1', ";
			}
			else
			{
				s_sql += "		wordwrapChk = '2', ";
			}

			if(checkBoxScrollBar.Checked == true)
			{
				s_sql += "		scrollBarChk = '1', ";
			}
			else
			{
				s_sql += "		scrollBarChk = '2', ";
			}

			// Each flag clause above ends with a comma, so startType has to stay the last
			// assignment.
			if(radioButton1.Checked == true)
			{
				// The values 1, 2 and 3 match radio buttons 1 to 3, the same mapping loadSetup
				// reads back.
				s_sql += "		startType = '1'";
			}
			else if(radioButton2.Checked == true)
			{
				s_sql += "		startType = '2'";
			}
			else if(radioButton3.Checked == true)
			{
				s_sql += "		startType = '3'";
			}

			// The field is replaced by a new command on each save. loadSetup reuses the same
			// field.
			oleDbCommand1 = new OleDbCommand(s_sql, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();			

			// The connection is closed before any registry work starts.
			oleDbConnection1.Close();

			// 레지스트리에 값 설정
			Microsoft.Win32.RegistryKey pKey_HKLM = Microsoft.Win32.Registry.LocalMachine;
			// Opened writable (made where it is missing, as in Mono's registry) so the value below
			// can be set or removed. The value name lanrerelPostIt must match the one deleted in the else branch.
			Microsoft.Win32.RegistryKey pKey = pKey_HKLM.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");

			// 자동실행 설정 - 윈도우
			if(radioButton1.Checked)
			{
				// Built from the startup folder plus a fixed file name. A program started from
				// folder D stores D\postIt.exe.
				string s_exePath = System.Windows.Forms.Application.StartupPath + "\\"+"postIt.exe";
				pKey.SetValue("lanrerelPostIt",s_exePath);
			}
			else
			{
				// 자동실행 설정 - 유리트
				try
				{
					// DeleteValue throws when the value is absent, and the empty catch turns that
					// case into a no-op. Options 2 and 3 both remove the entry, and only the
					// stored startType tells them apart.
					pKey.DeleteValue("lanrerelPostIt");
				}
				catch(Exception)
				{
				}
			}

			MessageBox.Show("저장하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);

			// This is set only after the update and registry change have run. Cancel and close
			// leave it false for checkSaved.
			ib_saved = true;
			// The flag is set before Close, so checkSaved already returns true once the dialog has
			// gone.
			this.Close();
		}

		// 설정 취소
		private void labelCancel_Click(object sender, System.EventArgs e)
		{
			// Does the same as labelClose_Click: the form closes and nothing is written to the
			// table or the registry.
			this.Close();
		}

		// 창 닫기
		private void labelClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

		/// <summary>
		/// Copies every row of postItSetup onto the controls in turn, so with several rows the last
		/// one wins. An empty table leaves the designer defaults: all boxes unchecked and no radio
		/// button selected.
		/// </summary>
		private void loadSetup()
		{
			oleDbConnection1.Open();
			
			string s_sql  = "select * from postItSetup";
			oleDbCommand1 = new OleDbCommand(s_sql, oleDbConnection1);
			OleDbDataReader dr = oleDbCommand1.ExecuteReader();

			while(dr.Read())
			{					
				// Columns are read by position from select *: 0 title, 1 image, 2 wordwrap, 3
				// scrollbar, 4 startType. Reordering the table's columns shifts these.
				if(dr.GetString(0) == "1")
				{
					checkBoxTitle.Checked = true;
				}
				else
				{
					checkBoxTitle.Checked = false;
				}

				if(dr.GetString(1) == "1")
				{
					checkBoxImage.Checked = true;
				}
				else
				{
					checkBoxImage.Checked = false;
				}

				if(dr.GetString(2) == "1")
				{
					checkBoxWordwrap.Checked = true;
				}
				else
				{
					checkBoxWordwrap.Checked = false;
				}

				if(dr.GetString(3) == "1")
				{
					checkBoxScrollBar.Checked = true;
				}
				else
				{
					checkBoxScrollBar.Checked = false;
				}

				// A startType other than "1" to "3" leaves the radio buttons as they were.
				if(dr.GetString(4) == "1")
				{
					radioButton1.Checked = true;
				}
				else if(dr.GetString(4) == "2")
				{
					radioButton2.Checked = true;
				}
				else if(dr.GetString(4) == "3")
				{
					radioButton3.Checked = true;
				}

			}

			// The reader is closed first, then the command is disposed and the connection closed.
			dr.Close();
			oleDbCommand1.Dispose();			
			oleDbConnection1.Close();
		}


		/// <summary>
		/// Runs after the constructor, so the connection string is already set when loadSetup opens
		/// the connection.
		/// </summary>
		private void FormSetUp_Load(object sender, System.EventArgs e)
		{			
			loadSetup();
		}


		// 정보 저장 유무 확인
		public bool checkSaved()
		{
			// True only after labelOK_Click has run its update and registry change on this
			// instance.
			return ib_saved;
		}
	}
}
