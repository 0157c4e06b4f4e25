/*
 * Downloads a registered user's data files from an FTP backup server into a scratch updateFile
 * folder under the application directory, then copies them over the local data files. Clicking the
 * download label may first notify the owning form, then runs downloadMDB. downloadMDB fetches a
 * marker file named after the registration ID, checks its contents, fetches the data files, checks
 * that they arrived and copies them into place. Each transfer goes through the FtpCtrl control,
 * and the code waits for its status to reach 100 before going on. The borderless window is dragged
 * by the MouseDown and MouseMove handlers, which share ipt_mousePoint.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;

namespace millionaireMain
{
	/// <summary>
	/// Summary description for FormGetFromServer.
	/// </summary>
	public class FormGetFromServer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelClose;
		/// <summary>
		/// Where the cursor sat inside the form at mouse-down; MouseMove subtracts it so the form
		/// keeps the same point under the cursor while dragged.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		private System.Windows.Forms.Label label12;
		private FtpCtrl.FtpCtrl ftpCtrl1;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelGetFromServer;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		/// <summary>
		/// Set true only after every required file has been copied; downloadOK returns it.
		/// </summary>
		private bool ib_ok;
		/// <summary>
		/// When false, the click handler casts Owner to millionaireMain and calls setBackUpExit, so
		/// the form must then be shown with that owner.
		/// </summary>
		private bool ib_mini;
		/// <summary>
		/// The registration ID. Its tenth character picks the server subfolder, and it prefixes
		/// every downloaded file name.
		/// </summary>
		private String is_register = "";
		
		/// <summary>
		/// Leaves ib_mini false, so a click will call setBackUpExit on the owner.
		/// </summary>
		public FormGetFromServer(String as_register)
		{
			InitializeComponent();
			is_register = as_register;
		}
		public FormGetFromServer(String as_register, bool ab_mini)
		{
			InitializeComponent();
			is_register = as_register;
			ib_mini = ab_mini;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private System.ComponentModel.Container components = null;
		


		#region Windows Form Designer generated code
	
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGetFromServer));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelGetFromServer = new System.Windows.Forms.Label();
			this.labelClose = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.ftpCtrl1 = new FtpCtrl.FtpCtrl();
			this.label11 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(50, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(226, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "새봄 서버에서 자료 파일 전송 받기";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label2.Location = new System.Drawing.Point(9, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(376, 20);
			this.label2.TabIndex = 1;
			this.label2.Text = "새봄 간편 장부의 자료 파일을 서버에서 전송받습니다";
			// 
			// labelGetFromServer
			// 
			this.labelGetFromServer.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelGetFromServer.Image = ((System.Drawing.Image)(resources.GetObject("labelGetFromServer.Image")));
			this.labelGetFromServer.Location = new System.Drawing.Point(349, 355);
			this.labelGetFromServer.Name = "labelGetFromServer";
			this.labelGetFromServer.Size = new System.Drawing.Size(120, 20);
			this.labelGetFromServer.TabIndex = 10;
			this.labelGetFromServer.Text = "서버에서 내려받기";
			this.labelGetFromServer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelGetFromServer.Click += new System.EventHandler(this.labelGetFromServer_Click);
			// 
			// labelClose
			// 
			this.labelClose.BackColor = System.Drawing.Color.Transparent;
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Location = new System.Drawing.Point(475, 10);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(20, 13);
			this.labelClose.TabIndex = 11;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(26, 309);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(451, 32);
			this.label12.TabIndex = 14;
			this.label12.Text = "[서버에서 내려받기] 를 클릭하시면 서버에 올려둔 파일을 사용중이신 컴퓨터로 내려받습니다. 인터넷 환경에 따라 몇 초 정도의 시간이 소요됩니다.";
			// 
			// ftpCtrl1
			// 
			this.ftpCtrl1.BackColor = System.Drawing.SystemColors.Control;
			this.ftpCtrl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ftpCtrl1.BackgroundImage")));
			this.ftpCtrl1.Location = new System.Drawing.Point(118, 186);
			this.ftpCtrl1.Name = "ftpCtrl1";
			this.ftpCtrl1.Size = new System.Drawing.Size(264, 81);
			this.ftpCtrl1.TabIndex = 16;
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label11.Location = new System.Drawing.Point(24, 114);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(451, 30);
			this.label11.TabIndex = 18;
			this.label11.Text = "회사와 자택에서 사용을 원하실 때는 자료 파일을 USB 메모리 또는 서버 전송을 통해서 자료를 이동시켜 사용합니다.";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(24, 84);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(451, 27);
			this.label3.TabIndex = 17;
			this.label3.Text = "새봄 간편 장부는 설치된 컴퓨터에 자료 파일을 저장합니다.";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label4.Location = new System.Drawing.Point(25, 147);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(451, 30);
			this.label4.TabIndex = 19;
			// 
			// FormGetFromServer
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(500, 400);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.ftpCtrl1);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.labelGetFromServer);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormGetFromServer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormGetFromServer";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormGetFromServer_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormGetFromServer_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		private void labelClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void FormGetFromServer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X,e.Y);
		}

		private void FormGetFromServer_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				int li_X;
				int li_Y;
				// Example: cursor at screen (600,300), grabbed at (40,10) inside the form, gives a
				// new form position of (560,290).
				li_X = Control.MousePosition.X - ipt_mousePoint.X;
				li_Y = Control.MousePosition.Y - ipt_mousePoint.Y;
				this.SetDesktopLocation(li_X,li_Y);
			}
		}

		private void labelGetFromServer_Click(object sender, System.EventArgs e)
		{
			if (!ib_mini)
			{
				((millionaireMain)(this.Owner)).setBackUpExit();
			}
			downloadMDB();
		}
		private void downloadMDB()
		{
			String ls_sendBackup = "00";
			String ls_register = is_register;
			String ls_savefile = "";
			String ls_path = System.Windows.Forms.Application.StartupPath + "\\";
			String ls_file = "";
			String ls_any_mdb = "";
			String ls_ori_mdb = "";
			FileStream fs;
			StreamReader sr;


			// An ID shorter than 10 characters is replaced by the one FormCheckID returns, and
			// "NO" ends the download. Substring(9,1) below needs at least 10 characters.
			if( ls_register.Length < 10 )
			{
				FormCheckID lidg_test = new FormCheckID();
				lidg_test.ShowDialog();
				ls_register = lidg_test.checkID();

				if ( ls_register == "NO" )
				{
					DialogResult li_rtn;
					li_rtn = MessageBox.Show("서버에서 자료 내려받기는 정품 등록을 하셔야 사용 가능합니다.","새봄 간편장부",MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			// 전송받을 장소 만들기 -> 없으면 만들고 있으면 지우고 만들기
			if( !Directory.Exists(ls_path + "\\updateFile"))
			{
				// The folder is always emptied or newly created, so the later File.Exists checks
				// see only files from this download.
				Directory.CreateDirectory(ls_path + "\\updateFile");
			}
			else
			{
				Directory.Delete(ls_path + "\\updateFile",true);
				Directory.CreateDirectory(ls_path + "\\updateFile");
			}
			// Example: an ID whose tenth character is "7" reads from the server subfolder "7/".
			ls_sendBackup = ls_register.Substring(9,1);			
			
			// ftp 사용하도록 수정 2010/06/24
			ls_ori_mdb = "FTP_USER";
			ls_any_mdb = "FTP_PASSWORD";

			// Passive mode is set both before and after connecting.
			ftpCtrl1.SetPassiveMode(true);
			ftpCtrl1.ConnectToServer("www.backup-server.example", 21, ls_ori_mdb, ls_any_mdb);
			ftpCtrl1.SetPassiveMode(true);

			String ls_userName = "n";
			
			System.Collections.ArrayList aa = new ArrayList();
			ls_file = ls_register + "_Millionaire.mdb";
			this.Cursor = Cursors.WaitCursor;

			// 아이디.smv : 서버에 자료를 보낸사람 확인하기 위한 것으로 보낸사람이 다른 경우는 안보여준다
			ls_savefile = ls_register + ".smv";
			// The first pass fetches only the ID.smv marker, which shows whether data was ever
			// uploaded for this ID.
			aa = new ArrayList();
			aa.Add(ls_savefile);
			try
			{
				// Any exception here is taken to mean nothing was uploaded, so the connection is
				// closed and the download ends.
				ftpCtrl1.downloadFiles("home/mdbftp/lanrerelAccountNote/" + ls_sendBackup + "/", ls_path + "\\updateFile\\",aa);
			}
			catch( Exception ae )
			{
				MessageBox.Show("서버에 자료를 전송한 적이 없습니다.\r\n\r\n[백업관리] -> [서버로 자료 전송] 에서 전송을 우선 해주십시오.","새봄 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				this.Cursor = Cursors.Default;
				ftpCtrl1.Disconnect();
				return;
			}
			// The UI thread sleeps in 100 ms steps until getStatus reports 100, then waits one
			// more second before opening the file.
			do
			{
				System.Threading.Thread.Sleep(100);
			}
			while(ftpCtrl1.getStatus() != 100);
			System.Threading.Thread.Sleep(1000);

			// 아이디.smv 파일 열기
			try
			{
				// Reads only the first line, in the system default encoding. Any failure, such as
				// a missing file, leaves ls_userName as "n".
				fs = new FileStream(ls_path + "\\updateFile\\" + ls_savefile, System.IO.FileMode.Open);
				sr = new StreamReader(fs, System.Text.Encoding.Default);
				ls_userName = sr.ReadLine();
				sr.Close();
				fs.Close();
			}
			catch( Exception ae )
			{
				String ls_error;
				ls_error = ae.Message;
				ls_userName = "n";
			}
			// 아이디.smv 파일에서 보낸사람 확인
			// 자료를 보냈으면 다운받고 다음으로 넘어감
			try
			{
				// ReadLine returns null for an empty marker, and Trim on null throws, so an empty
				// marker is handled like a missing one.
				ls_userName = ls_userName.Trim();
			}
			catch( Exception ae )
			{
				MessageBox.Show("서버에 자료를 전송한 적이 없습니다.\r\n\r\n[백업관리] -> [서버로 자료 전송] 에서 전송을 우선 해주십시오.","새봄 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				ftpCtrl1.Disconnect();
				Directory.Delete(ls_path + "\\updateFile",true);
				Directory.CreateDirectory(ls_path + "\\updateFile");
				this.Cursor = Cursors.Default;
				return;
			}
			int li_idx = -1;
			if (ls_userName != "n" && ls_userName != "")
			{
				li_idx = ls_userName.IndexOf("|");
			}

			// The marker line must be non-empty, must not be "n", and must contain "|". Otherwise
			// the scratch folder is reset and the download ends.
			if (ls_userName == "n" || ls_userName == "" || li_idx < 0)
			{
				MessageBox.Show("서버에 자료를 전송한 적이 없습니다.\r\n\r\n[백업관리] -> [서버로 자료 전송] 에서 전송을 우선 해주십시오.","새봄 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				ftpCtrl1.Disconnect();
				Directory.Delete(ls_path + "\\updateFile",true);
				Directory.CreateDirectory(ls_path + "\\updateFile");
				this.Cursor = Cursors.Default;
				return;
			}

			// 파일찾기 목록 만들기
			aa = new ArrayList();

			// Each server file is the ID plus "_" plus the local name. Example: ID "ABCDEFGHIJ"
			// gives "ABCDEFGHIJ_conduct.dtz".
			ls_file = "conduct.dtz";
			ls_savefile = ls_register + "_" + ls_file;
			aa.Add(ls_savefile);

			ls_file = "Millionaire.dtz";
			ls_savefile = ls_register + "_" + ls_file;
			aa.Add(ls_savefile);

			ls_file = "orderOutput.dtz";
			ls_savefile = ls_register + "_" + ls_file;
			aa.Add(ls_savefile);

			ls_file = "taxAccount.dtz";
			ls_savefile = ls_register + "_" + ls_file;
			aa.Add(ls_savefile);

			ls_file = "tradeAndEstimate.dtz";
			ls_savefile = ls_register + "_" + ls_file;
			aa.Add(ls_savefile);

			ls_file = "taxTable.ht";
			ls_savefile = ls_register + "_" + ls_file;
			aa.Add(ls_savefile);

			ls_file = "lanrerelPostIt.dll";
			ls_savefile = ls_register + "_" + ls_file;
			aa.Add(ls_savefile);
			// The first connection is closed and a new one opened before the second batch. Unlike
			// the first batch, this download is not inside a try.
			ftpCtrl1.Disconnect();
			
			System.Threading.Thread.Sleep(500);

			// 서버에서 자료 받기
			ftpCtrl1.SetPassiveMode(true);
			ftpCtrl1.ConnectToServer("www.backup-server.example", 21, ls_ori_mdb, ls_any_mdb);
			ftpCtrl1.SetPassiveMode(true);
			System.Threading.Thread.Sleep(1000);

			ftpCtrl1.downloadFiles("home/mdbftp/lanrerelAccountNote/" + ls_sendBackup + "/", ls_path + "\\updateFile\\",aa);

			// 파일이 모두 받아지면 다음 단계로 넘어가기
			do
			{
				System.Threading.Thread.Sleep(100);
			}
			while(ftpCtrl1.getStatus() != 100);			
			System.Threading.Thread.Sleep(1000);
			this.Cursor = Cursors.Default;
			ftpCtrl1.Disconnect();

			// 파일 검색하기
			string[] la_files = {"conduct.dtz", "Millionaire.dtz", "orderOutput.dtz", "taxAccount.dtz", "tradeAndEstimate.dtz", "taxTable.ht"};
			// Each of the six names is accepted as given or with the same base name and ".mdb".
			// Example: ID_taxTable.ht or ID_taxTable.mdb. lanrerelPostIt.dll is not required. A
			// missing file returns with ib_ok false and the folder left as it is.
			foreach (string ls_name in la_files)
			{
				if (!File.Exists(ls_path + "\\updateFile\\" + ls_register + "_" + ls_name) && !File.Exists(ls_path + "\\updateFile\\" + ls_register + "_" + Path.GetFileNameWithoutExtension(ls_name) + ".mdb"))
				{
					MessageBox.Show("서버에서 파일을 모두 내려받지 못했습니다.\r\n\r\n잠시 후 다시 시도해 주십시오.","새봄 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
			}
			//구자료
			if (File.Exists(ls_path + "\\updateFile\\" + ls_register + "_conduct.dtz"))
			{
				// Overwrites the local file. A ".mdb" fallback is still saved under the ".dtz" or
				// ".ht" local name.
				File.Copy(ls_path + "\\updateFile\\" + ls_register + "_conduct.dtz",ls_path + "\\conduct.dtz",true);
			}
			else
			{
				File.Copy(ls_path + "\\updateFile\\" + ls_register + "_conduct.mdb",ls_path + "\\conduct.dtz",true);
			}
			//신자료
			if (File.Exists(ls_path + "\\updateFile\\" + ls_register + "_Millionaire.dtz"))
			{
				File.Copy(ls_path + "\\updateFile\\" + ls_register + "_Millionaire.dtz",ls_path + "\\Millionaire.dtz",true);
			}
			else
			{
				File.Copy(ls_path + "\\updateFile\\" + ls_register + "_Millionaire.mdb",ls_path + "\\Millionaire.dtz",true);
			}
			//신자료
			if (File.Exists(ls_path + "\\updateFile\\" + ls_register + "_orderOutput.dtz"))
			{
				File.Copy(ls_path + "\\updateFile\\" + ls_register + "_orderOutput.dtz",ls_path + "\\orderOutput.dtz",true);
			}
			else
			{
				File.Copy(ls_path + "\\updateFile\\" + ls_register + "_orderOutput.mdb",ls_path + "\\orderOutput.dtz",true);
			}
			//신자료
			if (File.Exists(ls_path + "\\updateFile\\" + ls_register + "_taxAccount.dtz"))
			{
				File.Copy(ls_path + "\\updateFile\\" + ls_register + "_taxAccount.dtz",ls_path + "\\taxAccount.dtz",true);
			}
			else
			{
				File.Copy(ls_path + "\\updateFile\\" + ls_register + "_taxAccount.mdb",ls_path + "\\taxAccount.dtz",true);
			}
			//신자료
			if (File.Exists(ls_path + "\\updateFile\\" + ls_register + "_tradeAndEstimate.dtz"))
			{
				File.Copy(ls_path + "\\updateFile\\" + ls_register + "_tradeAndEstimate.dtz",ls_path + "\\tradeAndEstimate.dtz",true);
			}
			else
			{
				File.Copy(ls_path + "\\updateFile\\" + ls_register + "_tradeAndEstimate.mdb",ls_path + "\\tradeAndEstimate.dtz",true);
			}
			//구자료
			if (File.Exists(ls_path + "\\updateFile\\" + ls_register + "_taxTable.ht"))
			{
				File.Copy(ls_path + "\\updateFile\\" + ls_register + "_taxTable.ht",ls_path + "\\taxTable.ht",true);
			}
			else
			{
				File.Copy(ls_path + "\\updateFile\\" + ls_register + "_taxTable.mdb",ls_path + "\\taxTable.ht",true);
			}

			//구자료
			if (File.Exists(ls_path + "\\updateFile\\" + ls_register + "_lanrerelPostIt.dll"))
			{
				// This file is optional and is copied only when it arrived.
				File.Copy(ls_path + "\\updateFile\\" + ls_register + "_lanrerelPostIt.dll",ls_path + "\\lanrerelPostIt.dll",true);
			}
		

			// Clears the scratch files so they do not linger beside the installed copies.
			Directory.Delete(ls_path + "\\updateFile",true);
			Directory.CreateDirectory(ls_path + "\\updateFile");
			
			// Set before the message and Close, so the caller sees success once the dialog ends.
			ib_ok = true;
			DialogResult li_rtns;
			li_rtns = MessageBox.Show("서버에서 파일을 모두 내려받았습니다.\r\n\r\n자료 적용을 위해 실행을 새로 합니다.","새봄 간편장부",MessageBoxButtons.OK, MessageBoxIcon.Warning);

			this.Close();			
		}
		/// <summary>
		/// True only when downloadMDB copied every required file. Closing the form any other way
		/// leaves it false.
		/// </summary>
		public bool downloadOK()
		{
			return ib_ok;
		}
	}
}
