/*
 * Shows a borderless, always-on-top backup prompt and records which choice the user clicked before
 * it closes. Each clickable label sets ib_ok, and for the server and USB choices also is_type,
 * then closes the form. The caller reads the result afterwards through checkOK and getType. Mouse
 * down and move on the form or its title label drag the window. The constructor only sets the
 * database connection string.
 */
namespace millionaireMain
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data.OleDb;

	/// <summary>
	/// Summary description for FormBackUpConfirm.
	/// </summary>
	public class FormBackUpConfirm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelRegister;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.Label label2;

		private System.Drawing.Point ipt_mousePoint;	// 마우스 클릭 시 포인트
		/// <summary>
		/// Stays false unless a confirming label was clicked; the close button sets it back to
		/// false.
		/// </summary>
		private bool ib_ok = false;

		/// <summary>
		/// Empty unless the server or USB label was clicked, in which case it holds "server" or
		/// "usb".
		/// </summary>
		private String is_type = "";
		private System.Windows.Forms.Label labelUSB;
		private System.Windows.Forms.Label labelServer;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormBackUpConfirm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The database lives in the startup folder when the shared folder setting equals the
			// default-folder label; otherwise that setting is used as the directory path.
			String ls_progPath = "";
			ls_progPath = Application.StartupPath;

            //=====================================================================================
            // 20151027 DB폴더 위치 변경 시 파일을 가져오도록 수정
            //=====================================================================================
            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_progPath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }
            else
            {
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
            }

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormBackUpConfirm));
			this.labelRegister = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelClose = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.label2 = new System.Windows.Forms.Label();
			this.labelUSB = new System.Windows.Forms.Label();
			this.labelServer = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelRegister
			// 
			this.labelRegister.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelRegister.Image = ((System.Drawing.Image)(resources.GetObject("labelRegister.Image")));
			this.labelRegister.Location = new System.Drawing.Point(198, 260);
			this.labelRegister.Name = "labelRegister";
			this.labelRegister.Size = new System.Drawing.Size(76, 20);
			this.labelRegister.TabIndex = 139;
			this.labelRegister.Text = "닫  기";
			this.labelRegister.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelRegister.Click += new System.EventHandler(this.labelRegister_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(51, 11);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(188, 18);
			this.label3.TabIndex = 137;
			this.label3.Text = "obsatec 간편 장부 자료 백업";
			this.label3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormBackUpConfirm_MouseMove);
			this.label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormBackUpConfirm_MouseDown);
			// 
			// labelClose
			// 
			this.labelClose.BackColor = System.Drawing.Color.Transparent;
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Location = new System.Drawing.Point(277, 7);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(16, 20);
			this.labelClose.TabIndex = 136;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(14, 176);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(272, 44);
			this.label1.TabIndex = 134;
			this.label1.Text = "최종 자료를 USB 메모리, 하드 디스크에 복사하셨다가 필요하실 때 [자료관리 ->  USB 메모리에서 자료읽기] 메뉴에서 가져올 수 있습니다.";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(9, 40);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(273, 14);
			this.label5.TabIndex = 141;
			this.label5.Text = "기본 백업은 자동으로 진행됩니다.";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(14, 79);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(280, 42);
			this.label2.TabIndex = 143;
			this.label2.Text = "최종 자료를 서버로 전송해뒀다가 필요하실 때 [자료관리 -> 서버에서 내려받기] 메뉴에서 내려받으실 수 있습니다.";
			// 
			// labelUSB
			// 
			this.labelUSB.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelUSB.Image = ((System.Drawing.Image)(resources.GetObject("labelUSB.Image")));
			this.labelUSB.Location = new System.Drawing.Point(29, 226);
			this.labelUSB.Name = "labelUSB";
			this.labelUSB.Size = new System.Drawing.Size(245, 20);
			this.labelUSB.TabIndex = 144;
			this.labelUSB.Text = "USB 메모리/외장 하드로 자료 복사";
			this.labelUSB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelUSB.Click += new System.EventHandler(this.labelUSB_Click);
			// 
			// labelServer
			// 
			this.labelServer.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelServer.Image = ((System.Drawing.Image)(resources.GetObject("labelServer.Image")));
			this.labelServer.Location = new System.Drawing.Point(29, 131);
			this.labelServer.Name = "labelServer";
			this.labelServer.Size = new System.Drawing.Size(245, 20);
			this.labelServer.TabIndex = 145;
			this.labelServer.Text = "obsatec 서버로 자료 올리기";
			this.labelServer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelServer.Click += new System.EventHandler(this.labelServer_Click);
			// 
			// FormBackUpConfirm
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(300, 300);
			this.Controls.Add(this.labelServer);
			this.Controls.Add(this.labelUSB);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.labelRegister);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormBackUpConfirm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormBackUpConfirm";
			this.TopMost = true;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormBackUpConfirm_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormBackUpConfirm_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Closes without confirming, so checkOK returns false and getType keeps whatever was set
		/// before, which is empty for a fresh form.
		/// </summary>
		private void labelClose_Click(object sender, System.EventArgs e) {
			ib_ok = false;
			Close();
		}
		
		/// <summary>
		/// Confirms without choosing a target, so getType stays empty while checkOK returns true.
		/// </summary>
		private void labelRegister_Click(object sender, System.EventArgs e) {
			ib_ok = true;
			Close();
		}
		private void FormBackUpConfirm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Keeps the grab offset so the move handler can hold the same point under the cursor.
			ipt_mousePoint = new Point(e.X, e.Y);
		}
		private void FormBackUpConfirm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			if(e.Button == MouseButtons.Left)
			{
				int li_x, li_y;
				
				// Example: grabbing the form at (30, 10) with the cursor at screen (500, 400) puts
				// the form's top-left corner at (470, 390).
				li_x = System.Windows.Forms.Control.MousePosition.X - ipt_mousePoint.X;
				li_y = System.Windows.Forms.Control.MousePosition.Y - ipt_mousePoint.Y;
				
				SetDesktopLocation(li_x, li_y);
			}
		}
		private void labelServer_Click(object sender, System.EventArgs e) {
			is_type = "server";
			ib_ok = true;
			Close();
		}
		private void labelUSB_Click(object sender, System.EventArgs e) {
			is_type = "usb";
			ib_ok = true;
			Close();
		}
		/// <summary>
		/// Read after the form closes; the value reflects the last label clicked.
		/// </summary>
		public bool checkOK () {
			return ib_ok;
		}
		public String getType () {
			return is_type;
		}
}

}
