/*
 * Borderless dialog that copies the accounting data files beside the executable, renamed with the
 * registration key, into an updateFile staging folder and uploads them by FTP. The constructor
 * stores the key. Clicking the send label runs transferFTP, which estimates size and time and
 * refuses keys shorter than ten characters. It then writes a stamp file and a transfer list,
 * connects, asks the user to confirm and uploads. After waiting for the FTP control to report
 * completion it empties the staging folder and closes. The mouse handlers let the user drag the
 * form, since it has no title bar.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

using FtpCtrl;

namespace millionaireMain
{
	/// <summary>
	/// Summary description for FormSendToServer.
	/// </summary>
	public class FormSendToServer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelClose;
		/// <summary>
		/// Cursor offset inside the form, captured on mouse-down so that dragging keeps the grab
		/// point under the pointer.
		/// </summary>
		private Point ipt_mousePoint;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private FtpCtrl.FtpCtrl ftpCtrl1;
		private System.Windows.Forms.Label labelSendToServer;
		private System.Windows.Forms.Label label4;

		/// <summary>
		/// Registration key from the caller; it prefixes every uploaded file name, and its tenth
		/// character picks the server subfolder.
		/// </summary>
		private string is_register = "";
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.ComponentModel.Container components;

		public FormSendToServer(string as_register)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			is_register = as_register;
		}

		/// <summary>
		/// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSendToServer));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelSendToServer = new System.Windows.Forms.Label();
			this.labelClose = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.ftpCtrl1 = new FtpCtrl.FtpCtrl();
			this.label4 = new System.Windows.Forms.Label();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(50, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(203, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "유리트 서버로 자료 파일 전송";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label2.Location = new System.Drawing.Point(9, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(376, 20);
			this.label2.TabIndex = 1;
			this.label2.Text = "유리트 간편 장부의 자료 파일을 서버로 전송합니다";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(21, 82);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(451, 27);
			this.label3.TabIndex = 2;
			this.label3.Text = "유리트 간편 장부는 설치된 컴퓨터에 자료 파일을 저장합니다.";
			// 
			// labelSendToServer
			// 
			this.labelSendToServer.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSendToServer.Image = ((System.Drawing.Image)(resources.GetObject("labelSendToServer.Image")));
			this.labelSendToServer.Location = new System.Drawing.Point(345, 356);
			this.labelSendToServer.Name = "labelSendToServer";
			this.labelSendToServer.Size = new System.Drawing.Size(120, 20);
			this.labelSendToServer.TabIndex = 10;
			this.labelSendToServer.Text = "서버 전송 시작";
			this.labelSendToServer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSendToServer.Click += new System.EventHandler(this.labelSendToServer_Click);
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
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label11.Location = new System.Drawing.Point(21, 112);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(451, 30);
			this.label11.TabIndex = 13;
			this.label11.Text = "회사와 자택에서 사용을 원하실 때는 자료 파일을 USB 메모리 또는 서버 전송을 통해 자료를 이동시켜 사용합니다.";
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(21, 159);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(451, 32);
			this.label12.TabIndex = 14;
			this.label12.Text = "서버에 자료를 올리신 후 [서버에서 자료받기] 메뉴를 클릭하여 필요할 때 내려받아서 사용하실 수 있습니다.";
			// 
			// ftpCtrl1
			// 
			this.ftpCtrl1.BackColor = System.Drawing.SystemColors.Control;
			this.ftpCtrl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ftpCtrl1.BackgroundImage")));
			this.ftpCtrl1.Location = new System.Drawing.Point(116, 208);
			this.ftpCtrl1.Name = "ftpCtrl1";
			this.ftpCtrl1.Size = new System.Drawing.Size(264, 79);
			this.ftpCtrl1.TabIndex = 15;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(21, 318);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(451, 32);
			this.label4.TabIndex = 16;
			this.label4.Text = "[서버 전송 시작] 버튼을 클릭하시면 전송을 시작하며 인터넷 환경에 따라 몇 초 정도의 시간이 소요됩니다.";
			// 
			// FormSendToServer
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(500, 400);
			this.Controls.Add(this.labelSendToServer);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.ftpCtrl1);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormSendToServer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormSendToServer";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSendToServer_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSendToServer_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		private void labelClose_Click(object sender, System.EventArgs e)
		{
			this.Close();		
		}

		private void FormSendToServer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X, e.Y);
		}
	

		private void FormSendToServer_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int x, y;
				Point point = new Point();
				point = Control.MousePosition;
				// Subtracting the grab offset from the screen position gives the new top-left
				// corner; grabbing at (30,10) with the pointer at (500,300) puts the form at
				// (470,290).
				x = point.X - ipt_mousePoint.X;
				y = Control.MousePosition.Y - ipt_mousePoint.Y;

				this.SetDesktopLocation(x, y);
			}	
		}

		private void labelSendToServer_Click(object sender, System.EventArgs e)
		{
			this.transferFTP();
		}

		private void transferFTP()
		{
			string ls_date, ls_curDir;			
			string ls_id, ls_pwd, ls_ip;

			double ld_size;
			int li_size;

            string ls_register, ls_renameFilePath, ls_smvPath;
			System.IO.FileStream lf_fileStream;
			System.IO.StreamWriter lf_streamWriter;
			
			string ls_FTPPath, ls_tmp;
			System.IO.FileStream lf_fileStream2;
			System.IO.StreamWriter lf_streamWriter2;
			System.Collections.ArrayList larr_fileList;

			DateTime ldt_date = DateTime.Now;
			// This timestamp, followed by "|#1", becomes the single line of the .smv stamp file.
			ls_date = ldt_date.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
			ls_curDir = Application.StartupPath;

            ls_ip = "";
			ls_id = "";	
			ls_pwd = "";

            ls_id = "<FTP_USER>";
            ls_pwd = "<FTP_PASSWORD>";

			this.Cursor = Cursors.WaitCursor;

			ld_size = 0;

			ls_date = ls_date + "|";
			
			ls_date = ls_date + "#1";
			// Adds up per-file sizes in whole KB as returned by GetFileSize; FileInfo.Length
			// throws FileNotFoundException for a missing file, so all seven files must exist.
			ld_size = ld_size + this.GetFileSize(ls_curDir + "\\conduct.dtz");
			ld_size = ld_size + this.GetFileSize(ls_curDir + "\\Millionaire.dtz");
			ld_size = ld_size + this.GetFileSize(ls_curDir + "\\orderOutput.dtz");
			ld_size = ld_size + this.GetFileSize(ls_curDir + "\\taxAccount.dtz");
			ld_size = ld_size + this.GetFileSize(ls_curDir + "\\tradeAndEstimate.dtz");
			ld_size = ld_size + this.GetFileSize(ls_curDir + "\\taxTable.ht");
			ld_size = ld_size + this.GetFileSize(ls_curDir + "\\lanrerelPostIt.dll");		
						
			// Totals under 1024 KB are shown as 1 MB; larger totals are converted from KB to MB,
			// so 2048 KB gives 2.
			if (ld_size < 1024){
				ld_size = 1;
			}else{
				ld_size = ld_size / 1024;
			}

			ld_size = Math.Round(ld_size, 3);

			li_size = 0;
			if (ld_size != 0)
			{
				// Estimated seconds at 50 per 6000 KB: 2 MB gives 2000 / 6000 * 50 = 16.67, which
				// Convert.ToInt32 rounds to 17.
				li_size = Convert.ToInt32((Convert.ToDouble(ld_size * 1000) / 6000) * 50);
			}

			ls_register = is_register;
			// Passing this check also guarantees that Substring(9, 1) below has a tenth character
			// to read.
			if (ls_register.Length < 10)
			{
				MessageBox.Show("서버 전송은 정품 등록을 하셔야 사용 가능합니다.", "유리트 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.Cursor = Cursors.Default;
				return;
			}

			ls_renameFilePath = ls_curDir + "\\" + ls_register + ".smv";
			
			// FileMode.Create overwrites any stamp file left by an earlier send.
			lf_fileStream = new System.IO.FileStream(ls_renameFilePath, System.IO.FileMode.Create);
			lf_streamWriter = new System.IO.StreamWriter(lf_fileStream, System.Text.Encoding.Default);
			lf_streamWriter.WriteLine(ls_date);
			lf_streamWriter.Close();
			lf_fileStream.Close();

			ls_smvPath = is_register.Substring(9, 1);
			ls_FTPPath = "home/mdbftp/lanrerelAccountNote/" + ls_smvPath;
			
			larr_fileList = new System.Collections.ArrayList();

			ls_tmp = ls_curDir + "\\ftpFile.dat";
			lf_fileStream2 = new System.IO.FileStream(ls_tmp, System.IO.FileMode.Create);
			lf_streamWriter2 = new System.IO.StreamWriter(lf_fileStream2, System.Text.Encoding.Default);
			// Writes one remote::local pair for the stamp file, using the system default encoding.
			lf_streamWriter2.WriteLine(ls_FTPPath + "/" + ls_register + ".smv::" + ls_renameFilePath);
			lf_streamWriter2.Close();
			lf_fileStream2.Close();

			ftpCtrl1.SetPassiveMode(true);
			ftpCtrl1.ConnectToServer("www.fileserver.example", 21, ls_id, ls_pwd);

			ftpCtrl1.SetPassiveMode(true);
			
			// Returns before any staging if the connection failed; the stamp and list files
			// written above stay on disk.
			if(ftpCtrl1.IsConnect() == false)
			{ 
				MessageBox.Show("유리트 FTP 서버에 연결할 수 없습니다.\r\n\r\n방화벽 또는 보안 프로그램을 확인하여주십시오.", null, MessageBoxButtons.OK);
				this.Cursor = Cursors.Default;
				return;
			}
				
			larr_fileList = new System.Collections.ArrayList();
   
			this.Cursor = Cursors.WaitCursor;

			// The staging folder is always recreated empty, so only this run's files are uploaded.
			if (!System.IO.Directory.Exists(ls_curDir + "\\updateFile")){
				System.IO.Directory.CreateDirectory(ls_curDir + "\\updateFile");
			}else {
				System.IO.Directory.Delete(ls_curDir + "\\updateFile", true);			
				System.IO.Directory.CreateDirectory(ls_curDir + "\\updateFile");			

			}
			// Each name added to larr_fileList matches the file name of its copy in updateFile,
			// because uploadFiles receives both the folder and these names.
			larr_fileList.Add(ls_register + ".smv");
			System.IO.File.Copy(ls_curDir + "\\" + ls_register + ".smv", ls_curDir + "\\updateFile\\" + ls_register + ".smv", true);	

			larr_fileList.Add(ls_register + "_conduct.dtz");
			System.IO.File.Copy(ls_curDir + "\\conduct.dtz", ls_curDir + "\\updateFile\\" + ls_register + "_conduct.dtz", true);

			larr_fileList.Add(ls_register + "_Millionaire.dtz");
			System.IO.File.Copy(ls_curDir + "\\Millionaire.dtz", ls_curDir + "\\updateFile\\" + ls_register + "_Millionaire.dtz", true);

			larr_fileList.Add(ls_register + "_orderOutput.dtz");
			System.IO.File.Copy(ls_curDir + "\\orderOutput.dtz", ls_curDir + "\\updateFile\\" + ls_register + "_orderOutput.dtz", true);

			larr_fileList.Add(ls_register + "_taxAccount.dtz");
			System.IO.File.Copy(ls_curDir + "\\taxAccount.dtz", ls_curDir + "\\updateFile\\" + ls_register + "_taxAccount.dtz", true);

			larr_fileList.Add(ls_register + "_tradeAndEstimate.dtz");
			System.IO.File.Copy(ls_curDir + "\\tradeAndEstimate.dtz", ls_curDir + "\\updateFile\\" + ls_register + "_tradeAndEstimate.dtz", true);

			larr_fileList.Add(ls_register + "_taxTable.ht");			
			System.IO.File.Copy(ls_curDir + "\\taxTable.ht", ls_curDir + "\\updateFile\\" + ls_register + "_taxTable.ht", true);
			
			larr_fileList.Add(ls_register + "_lanrerelPostIt.dll");
			System.IO.File.Copy(ls_curDir + "\\lanrerelPostIt.dll", ls_curDir + "\\updateFile\\" + ls_register + "_lanrerelPostIt.dll", true);
			
			// Answering No leaves the staged copies in updateFile until the next run clears them.
			if(MessageBox.Show("전송용량 : " + ld_size.ToString() + " MB\r\n소요시간 : " + li_size.ToString() + " 초\r\n\r\n서버로 파일을 전송하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
			{
				this.Cursor = Cursors.Default;
				return;
			}
			
			// Forces a repaint before the UI thread blocks in the wait loop below.
			this.Invalidate(true);
			this.Refresh();
			
			ftpCtrl1.uploadFiles(ls_FTPPath + "/", ls_curDir + "\\updateFile\\", larr_fileList);
			
			// Polls every 100 ms until the control reports status 100; the loop has no timeout, so
			// the form cannot respond to input until then.
			do{
				System.Threading.Thread.Sleep(100);
			}while(ftpCtrl1.getStatus() != 100);
			
			System.Threading.Thread.Sleep(1000);
			this.Cursor = Cursors.Default;
						
			// Deleting and recreating updateFile removes the renamed copies once the upload has
			// finished.
			System.IO.Directory.Delete(ls_curDir + "\\updateFile", true);			
			System.IO.Directory.CreateDirectory(ls_curDir + "\\updateFile");
			ftpCtrl1.Disconnect();
			MessageBox.Show("서버 전송을 완료했습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			this.Cursor = Cursors.Default;
			this.Close();

		}

		/// <summary>
		/// Returns the raw length in bytes; FileInfo.Length throws if the file does not exist.
		/// </summary>
		private long GetFileByte(string as_filePath)
		{
			long nSize = 0;
			System.IO.FileInfo objfile = new System.IO.FileInfo(as_filePath);
			nSize = objfile.Length;

			return nSize;
		}

		/// <summary>
		/// Converts a file's length to whole KB and rounds any non-empty file under 1 KB up to 1: 0
		/// bytes gives 0, 500 gives 1, and 1536 gives 1 by integer division.
		/// </summary>
		private long GetFileSize(string as_filePath)
		{
			long ll_size = 0;
			long ll_return = 0;
			
			System.IO.FileInfo lo_file = new System.IO.FileInfo(as_filePath);
			ll_size = lo_file.Length;
			
			if (ll_size < 1024)
			{
				if (ll_size == 0)
				{
					ll_return = 0;
				}
				else
				{
					ll_return = 1;
				}
			}
			else
			{
				ll_return = ll_size / 1024;
			}

			return ll_return;
		}
	}
}
