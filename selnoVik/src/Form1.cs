/*
 * Runs a self-update. At startup it empties the update folder, checks that the main executable can
 * be deleted if it is present, and shows a notice fetched from the update server. On the first
 * activation it downloads a list of name:exe=version; entries, compares each version with the one
 * stored in a local Jet database, and queues each entry whose stored version differs. A
 * thread-pool thread downloads the queued files into the update folder, and its progress events
 * reach the UI thread through Invoke and the delegate fields. When the total reaches 100 percent,
 * the UI thread copies the files into the program folder, records the new versions and shows a
 * button that starts the main program.
 */
using System;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Text;
using System.Data;
using Batte.CodeProject.Download;

namespace selnoVik
{
	/// <summary>
	/// Form1에 대한 요약 설명입니다.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		//Delegates used to update progress
    	private delegate void StringDelegate(string value);
		private delegate void IntDelegate(int value);
		private delegate void BoolsDelegate(bool value1, bool value2);

		//Wait handle to support a cancel event
		private WaitHandle cancelEvent;
		/// <summary>
		/// Set when startup cannot go on, because the executable is in use or the notice fetch
		/// failed; Form1_Load reads it and closes the form before any download starts.
		/// </summary>
		private bool ib_close = false;


		//ArrayList to hold links from the link file
		private ArrayList ial_fileName;
		/// <summary>
		/// Parallel lists filled by prepareDownload: index i of ial_fileName, ial_fileExeName and
		/// ial_fileVersion describes the same entry, and ii_updateCount counts them.
		/// </summary>
		private ArrayList ial_fileExeName;
		private ArrayList ial_fileVersion;

		/// <summary>
		/// Sizes the URL array in processDownload and bounds the loops in processDownload and
		/// updateFiles.
		/// </summary>
		private int ii_updateCount = 0;
		/// <summary>
		/// ib_loadChk guards the first activation, ib_updateChk guards updateFiles, ib_chk guards
		/// the completion steps, and ib_updateOK lets buttonOK start the main program.
		/// </summary>
		private bool ib_loadChk = false;
		private bool ib_updateChk = false;
		private bool ib_updateOK = false;
		private bool ib_chk = false;
		private string is_storageLocation = "";

		private System.Windows.Forms.Label labelTotalPercent;
		private System.Windows.Forms.Label labelPercent;
		private System.Windows.Forms.Label labelFile;
		private Batte.Utilities.Controls.SmoothProgressBar totalProgressBar;
		private Batte.Utilities.Controls.SmoothProgressBar currentProgressBar;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button buttonReload;
		private System.ComponentModel.IContainer components;

		//Private variables used to make thread marshalling easier
		private Form1.StringDelegate fileNameChanger;
		/// <summary>
		/// Built in the constructor; handlers running on the download thread pass them to Invoke so
		/// that label and progress-bar changes run on the UI thread.
		/// </summary>
		private Form1.StringDelegate statusChanger;
		private Form1.IntDelegate singlePercentChanger;
		private Form1.IntDelegate totalPercentChanger;
		private Form1.BoolsDelegate activeStateChanger;

		//Private class to support passing parameters
		//to the threads
		private class DownloadInstructions
		{
			/// <summary>
			/// Carries the URL array and target folder as the single object argument that
			/// ThreadPool.QueueUserWorkItem hands to BatchDownload.
			/// </summary>
			private string[] urls;
			private string destination;

			public DownloadInstructions(string[] urls, string destination)
			{
				this.urls = urls;
				this.destination = destination;
			}

			public string[] URLs
			{
				get 
				{
					// Returns a copy, so a caller changing the array cannot alter the stored list.
					return (string[])urls.Clone();
				}
			}

			public string Destination
			{
				get 
				{
					return destination;
				}
			}
		}
        

		/// <summary>
		/// Prepares the update folder and the database connection before the form is shown; the
		/// early return leaves ib_close set and skips the delegate setup and the notice fetch.
		/// </summary>
		public Form1()
		{
			//
			// 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			String temp;
            
			//현재경로
			temp = System.Windows.Forms.Application.StartupPath;

			//현재경로
			temp = System.Windows.Forms.Application.StartupPath;

			//현재경로
			string curDir  =System.Windows.Forms.Application.StartupPath;

			//신규업데이트파일폴더경로
			string tempFileDir = curDir +"\\UpdateFile";

			//신규파일경로가 있을경우
			if(!Directory.Exists(tempFileDir))
				Directory.CreateDirectory(tempFileDir);
			else {
				// Deleting recursively and then recreating leaves the folder empty, so files from
				// an earlier run do not remain.
				Directory.Delete(tempFileDir, true);
				Directory.CreateDirectory(tempFileDir);
			}


			//실행프로그램이 있을경우
			if(File.Exists(curDir +"\\LanrerelAccountNote.exe")){
				//임시폴더에 이동시킨후 삭제시도한다
				try {
					// Copying aside and then deleting tests whether the executable is in use,
					// because Windows refuses to delete the file of a running program and that
					// failure lands in the catch.
					File.Copy(curDir +"\\LanrerelAccountNote.exe",tempFileDir +"\\LanrerelAccountNote.exe");
					File.Delete(curDir +"\\LanrerelAccountNote.exe");

				}
				catch(Exception ex){
					ex.Message.ToString();
					MessageBox.Show("유리트 간편장부가 현재 실행중입니다.\r\n\r\n유리트 간편장부를 우선 종료해주십시오.", "유리트 간편장부",MessageBoxButtons.OK, 
						MessageBoxIcon.Warning);
					// Removes the copy so the update folder is empty again before the form closes.
					File.Delete(tempFileDir +"\\LanrerelAccountNote.exe");

					ib_close = true;
					return;
				}
				
				// The delete succeeded, so the saved copy is moved back to restore the executable.
				File.Move(tempFileDir +"\\LanrerelAccountNote.exe", curDir +"\\LanrerelAccountNote.exe");
			}
			
			//현재경로
			temp = System.Windows.Forms.Application.StartupPath;
			
			//db 지점 경로명
			oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + temp + "\\selnoVik.dll\";User ID=Admin;"
				+ "Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD";


			fileNameChanger = new Form1.StringDelegate(ChangeFileName);
			statusChanger = new Form1.StringDelegate(ChangeStatus);
			singlePercentChanger = new Form1.IntDelegate(ChangeSinglePercent);
			totalPercentChanger = new Form1.IntDelegate(ChangeTotalPercent);
			activeStateChanger = new Form1.BoolsDelegate(ChangeActiveState);

			// readUpdateNotice overwrites this with the fetched notice, or with an empty string if
			// the fetch fails.
			textBox1.Text = "test"+"\r\n"+"\r\n"+"test2";

            readUpdateNotice();
			
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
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
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelTotalPercent = new System.Windows.Forms.Label();
            this.labelPercent = new System.Windows.Forms.Label();
            this.labelFile = new System.Windows.Forms.Label();
            this.totalProgressBar = new Batte.Utilities.Controls.SmoothProgressBar();
            this.currentProgressBar = new Batte.Utilities.Controls.SmoothProgressBar();
            this.buttonOK = new System.Windows.Forms.Button();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.buttonReload = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.Location = new System.Drawing.Point(33, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 13);
            this.label1.TabIndex = 0;
            this.toolTip1.SetToolTip(this.label1, "업데이트를 종료합니다.");
            this.label1.Visible = false;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(59, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(183, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "유리트 업데이트 전체 진행 상황";
            // 
            // labelTotalPercent
            // 
            this.labelTotalPercent.BackColor = System.Drawing.Color.Transparent;
            this.labelTotalPercent.Location = new System.Drawing.Point(249, 49);
            this.labelTotalPercent.Name = "labelTotalPercent";
            this.labelTotalPercent.Size = new System.Drawing.Size(81, 17);
            this.labelTotalPercent.TabIndex = 7;
            this.labelTotalPercent.Text = "0 %";
            this.labelTotalPercent.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // labelPercent
            // 
            this.labelPercent.BackColor = System.Drawing.Color.Transparent;
            this.labelPercent.Location = new System.Drawing.Point(287, 82);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(43, 17);
            this.labelPercent.TabIndex = 8;
            this.labelPercent.Text = "0 %";
            this.labelPercent.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // labelFile
            // 
            this.labelFile.BackColor = System.Drawing.Color.Transparent;
            this.labelFile.Location = new System.Drawing.Point(58, 84);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(236, 14);
            this.labelFile.TabIndex = 2;
            this.labelFile.Text = "업데이트 서버에 접속중입니다.";
            // 
            // totalProgressBar
            // 
            this.totalProgressBar.BarColor = System.Drawing.Color.RoyalBlue;
            this.totalProgressBar.Border = System.Windows.Forms.BorderStyle.None;
            this.totalProgressBar.Location = new System.Drawing.Point(59, 66);
            this.totalProgressBar.Maximum = 100;
            this.totalProgressBar.Minimum = 0;
            this.totalProgressBar.Name = "totalProgressBar";
            this.totalProgressBar.Size = new System.Drawing.Size(268, 10);
            this.totalProgressBar.Step = 1;
            this.totalProgressBar.TabIndex = 5;
            this.totalProgressBar.Value = 0;
            // 
            // currentProgressBar
            // 
            this.currentProgressBar.BarColor = System.Drawing.Color.RoyalBlue;
            this.currentProgressBar.Border = System.Windows.Forms.BorderStyle.None;
            this.currentProgressBar.Location = new System.Drawing.Point(59, 99);
            this.currentProgressBar.Maximum = 100;
            this.currentProgressBar.Minimum = 0;
            this.currentProgressBar.Name = "currentProgressBar";
            this.currentProgressBar.Size = new System.Drawing.Size(268, 10);
            this.currentProgressBar.Step = 1;
            this.currentProgressBar.TabIndex = 6;
            this.currentProgressBar.Value = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.LightSteelBlue;
            this.buttonOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonOK.ForeColor = System.Drawing.Color.Black;
            this.buttonOK.Location = new System.Drawing.Point(59, 48);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(271, 63);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "[업데이트완료] 유리트간편장부를 실행합니다";
            this.toolTip1.SetToolTip(this.buttonOK, "이 버튼을 클릭하시면 유리트가 자동 실행됩니다.");
            this.buttonOK.Visible = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // oleDbConnection1
            // 
            this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database " +
                "Locking Mode=1;Data Source=\"lanrerelUpdate.dll\"; Mode=Share Deny None;Jet OLEDB:En" +
                "gine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLE" +
                "DB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact " +
                "Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create S" +
                "ystem Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;" +
                " Jet OLEDB:Database Password = YOUR_DB_PASSWORD; Jet OLEDB:Global Bulk Transactio" +
                "ns=1";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 10;
            this.toolTip1.ReshowDelay = 100;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(38, 123);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(291, 107);
            this.textBox1.TabIndex = 11;
            this.textBox1.Text = "";
            // 
            // buttonReload
            // 
            this.buttonReload.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonReload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonReload.ForeColor = System.Drawing.Color.Black;
            this.buttonReload.Location = new System.Drawing.Point(37, 230);
            this.buttonReload.Name = "buttonReload";
            this.buttonReload.Size = new System.Drawing.Size(293, 24);
            this.buttonReload.TabIndex = 13;
            this.buttonReload.Text = "업데이트 다시 실행";
            this.toolTip1.SetToolTip(this.buttonReload, "이 버튼을 클릭하시면 업데이트를 처음부터 다시 합니다");
            this.buttonReload.Click += new System.EventHandler(this.buttonReload_Click);
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(361, 277);
            this.Controls.Add(this.buttonReload);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.labelTotalPercent);
            this.Controls.Add(this.currentProgressBar);
            this.Controls.Add(this.totalProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "유리트 업데이트";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 해당 응용 프로그램의 주 진입점입니다.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Windows Forms requires the STA thread that the attribute above sets.
			Application.Run(new Form1());
		}

		private void Form1_Activated(object sender, System.EventArgs e)
		{
			// Activated fires each time the window regains focus, so this flag limits the download
			// start to the first activation, which comes after Load.
			if(ib_loadChk)
				return;
			ib_loadChk = true;

			//Start the download after the form loaded
			prepareDownload();
		}

        /// <summary>
        /// Posts an empty body to the notice URL and puts the whole response text in textBox1. Any
        /// failure shows a warning and sets ib_close, so Form1_Load closes the form.
        /// </summary>
        private void readUpdateNotice() {
            
            string url = "http://updates.example/lanrerelAccountNote/UpdateNotice.txt";

            ial_fileExeName = new ArrayList();
            ial_fileName = new ArrayList();
            ial_fileVersion = new ArrayList();

            string linksData = "";

            try{
                
                //WebRequest를 구성합니다.
                System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";

                String param = "";

                //바이트형 변수 data에 파라메터를 설정합니다.
                byte[] data = System.Text.Encoding.Default.GetBytes(param);

                //인스턴스 request에서 WebRequest.ContentLength 속성에 data의 크기를 설정합니다.
                request.ContentLength = data.Length;
                
                //Stream 형의 인스턴스 newStream을 얻습니다.
                System.IO.Stream newStream = request.GetRequestStream();
            
                //newStream에 파라메터가 설정된 바이트형 변수 data를 씁니다.
                newStream.Write(data, 0, data.Length);
                            
                //스트림을 닫습니다.
                newStream.Close();

                //인스턴스 request로 부터 WebResponse를 얻습니다.
                System.Net.WebResponse response = request.GetResponse(); 

                //인스턴스 response로 부터 결과값을 얻기위해 
                //Stream s 변수를 설정합니다.
                
                System.IO.Stream s = response.GetResponseStream(); 

                // On the .NET Framework, Encoding.Default is the system ANSI code page, so the
                // notice is decoded in the local code page.
                linksData = new System.IO.StreamReader(s, System.Text.Encoding.Default).ReadToEnd();


                s.Close();
            }
            catch(Exception) 
            { 
                System.Windows.Forms.MessageBox.Show("유리트 업데이트 서버 연결이 원활하지않습니다.\r\n\r\n고객센터로 문의주십시오.", "알림",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                ib_close = true;
            }


			textBox1.Text = linksData;
        }

		/// <summary>
		/// Downloads the update list, checks each entry's version against the database and queues
		/// the entries that differ, then hands them to processDownload. A failure anywhere in the
		/// fetch or parse shows a warning and closes the form.
		/// </summary>
		private void prepareDownload()
		{
			string dbLoad;
			byte[] data;
            string url = "http://updates.example/lanrerelAccountNote/UpdateFileList.txt";

			int i=0,j=0;
			string fileName = "";
			string exeFileName = "";
			string version = "";
			string fileVersion = "";
    

			ial_fileExeName = new ArrayList();
			ial_fileName = new ArrayList();
			ial_fileVersion = new ArrayList();

			StringBuilder linksData = new StringBuilder();

			try{

				//WebRequest를 구성합니다.
				System.Net.WebRequest request = System.Net.WebRequest.Create(url);
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";

				//파라메터를 구성
				String param = "";
			
				//바이트형 변수 data에 파라메터를 설정합니다.
				data = System.Text.Encoding.Default.GetBytes(param);

				//인스턴스 request에서 WebRequest.ContentLength 속성에 data의 크기를 설정합니다.
				request.ContentLength = data.Length;
			
				//Stream 형의 인스턴스 newStream을 얻습니다.
				System.IO.Stream newStream = request.GetRequestStream();
			
				//newStream에 파라메터가 설정된 바이트형 변수 data를 씁니다.
				newStream.Write(data, 0, data.Length);
							
				//스트림을 닫습니다.
				newStream.Close();

				//인스턴스 request로 부터 WebResponse를 얻습니다.
				System.Net.WebResponse response = request.GetResponse(); 

				//인스턴스 response로 부터 결과값을 얻기위해 
				//Stream s 와 StreamReader sr 변수를 설정합니다.
				System.IO.Stream s = response.GetResponseStream(); 
				StreamReader sr = new System.IO.StreamReader(s, System.Text.Encoding.Default); 

				// ReadLine drops line breaks, so the lines are joined with nothing between them;
				// only the ';' terminators separate the entries.
				while (sr.Peek() > -1) 
				{ 
					linksData.Append(sr.ReadLine()); 
				} 

			string linksVal = linksData.ToString().Trim();

			// Parses entries of the form name:exe=version; by moving i to each delimiter and j to
			// the start of the next field. For "a:b=1;c:d=2;" (length 12), the first pass yields
			// a, b and 1 and ends with i=6; 6 < 10, so a second pass yields c, d and 2.
			while(i< linksVal.Length - 2){
				//파일명찾기
				i = linksVal.IndexOf(":" , i);
				// With no further ':' the scan ends, and anything after the last ';' is ignored.
				if(i<0){
					i = linksVal.Length;
					break;
				}

				// The length works out to i - j, so the name is the text from j up to the colon;
				// only the version is trimmed, and spaces around the name or exe name are kept.
				fileName = linksVal.Substring(j, i - 1 - j - 1 + 2);
				i++; j = i;
					
				//실행파일명찾기
				i = linksVal.IndexOf("=",i);
				// A missing '=' or ';' makes IndexOf return -1 and Substring throw, which reaches
				// the outer catch and closes the form.
				exeFileName = linksVal.Substring(j, i - 1 - j + 1);
				i++; j = i;

				//파일버전
				i = linksVal.IndexOf(";",i);
				fileVersion = linksVal.Substring(j, i - 1 - j + 1).Trim();
				i++; j = i;

				//데이터씨 open
				if(oleDbConnection1.State == ConnectionState.Closed){
					// The connection is opened for each entry and closed at the end of the loop
					// body.
					oleDbConnection1.Open();
				}

				//현재 db에 저장된 파일 버전 확인
				dbLoad = " select ";
				dbLoad = dbLoad + "		fileVersion ";	
				dbLoad = dbLoad + " from ";
				dbLoad = dbLoad + "		updateFileTable ";
				dbLoad = dbLoad + "	where ";
				dbLoad = dbLoad + "		fileName = ?";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(dbLoad, oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("@fileName", fileName);

				try{
					// ExecuteScalar returns null when no row matches, so ToString throws and the
					// catch turns that into an empty version.
					version = oleDbCommand1.ExecuteScalar().ToString().Trim();
				}
				catch(Exception){
					version = "";
				}        

				oleDbCommand1.Dispose();

				// A name seen for the first time gets a row with version '0'; version stays empty
				// here, so the entry is queued below unless the list's version is also empty.
				if(version == ""){
					dbLoad = " insert ";
					dbLoad = dbLoad + "	into updateFiletable ";
					dbLoad = dbLoad + "		(fileName, fileVersion) ";
					dbLoad = dbLoad + "	values ";
					dbLoad = dbLoad + "		(?, " + "'0') ";

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(dbLoad, oleDbConnection1);
					oleDbCommand1.Parameters.AddWithValue("@fileName", fileName);

					oleDbCommand1.ExecuteNonQuery();

					oleDbCommand1.Dispose();
				}
                
				//디비의 버전이 파일버전과 다를경우에
				
				if(version != fileVersion){

					// Any difference, higher or lower, queues the entry, because the versions are
					// compared as strings.
					ii_updateCount += 1;
					
                    ial_fileExeName.Add(exeFileName);
					ial_fileName.Add(fileName);
					ial_fileVersion.Add(fileVersion);

				}
                
				oleDbConnection1.Close();
				
			}//end of while
			}
			catch(Exception) 
			{ 
				System.Windows.Forms.MessageBox.Show("유리트 업데이트 서버 연결이 원활하지않습니다.\r\n\r\n고객센터로 문의주십시오.", "알림",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				this.Close();
				return;
			}

			// Reached only when the fetch and parse succeed, since the catch returns.
			processDownload();
		}

		/// <summary>
		/// Builds one download URL per queued entry and starts BatchDownload on a thread-pool
		/// thread. The method returns at once; completion is handled in ChangeTotalPercent.
		/// </summary>
		private void processDownload(){
			int i,j;
			string fileName = "";
			string fileExeName = "";
			string fileVersion = "";

			string url = "http://updates.example/lanrerelAccountNote/updateFile/";
			string[] sites = new string[ii_updateCount];

			string destination = System.Windows.Forms.Application.StartupPath;
			string updateDir = "";

			string tempFileDir  =destination+"\\updateFile";

			//Check directory
			if(!Directory.Exists(tempFileDir))
				Directory.CreateDirectory(tempFileDir);
			else {
				Directory.Delete(tempFileDir, true);
				Directory.CreateDirectory(tempFileDir);
			}

			// 기존파일에 덮어 씌우지않고, 새로운 폴더에 내려받는다.
			for(i=0;i<ii_updateCount;i++){
				fileName = ial_fileName[i].ToString();
				fileExeName = ial_fileExeName[i].ToString();

				// A name such as Report\r.dll gets its folder Report created under the startup
				// folder, so that updateFiles can copy into it.
				j = fileName.IndexOf("\\");
				if(j<0)
					updateDir = destination;
				else {
					updateDir = destination+"\\"+fileName.Substring(0,j);
					if(!Directory.Exists(updateDir))
						Directory.CreateDirectory(updateDir);
				}

				fileVersion = ial_fileVersion[i].ToString();
			
				cancelEvent = new ManualResetEvent(false);
				// The URL uses the exe name from the list, not the file name.
				sites[i] = url+fileExeName;

			}

			DownloadInstructions di = new DownloadInstructions(sites, tempFileDir);
			// The downloads go into the flat update folder, not into the subfolders.
			ThreadPool.QueueUserWorkItem(new WaitCallback(BatchDownload), di);
		}

		/// <summary>
		/// Closes at once if the constructor set ib_close; otherwise it clears the .OK marker row
		/// in the database.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			if(ib_close){
				this.Close();
				return;
			}

			
			// yuritupdate.dll파일에 종료파일버전 OK 입력
			
			string dbLoad;
			try{
				if(oleDbConnection1.State == ConnectionState.Closed){
					oleDbConnection1.Open();
				}
			}catch(Exception ex){
	            
				// A failed open only shows the message; the delete below then fails silently.
				MessageBox.Show(ex.Message, "확인");
			}	
			// lanrerelUpdate.OK 레코드 데이터를 비운다
            dbLoad = " delete ";
			dbLoad = dbLoad + "		from updateFileTable ";
			dbLoad = dbLoad + "	where ";
			dbLoad = dbLoad + "		fileName = 'lanrerelUpdate.OK'";

			// With its row removed, prepareDownload finds no stored version for the .OK marker
			// name, so a list entry with that name is queued again on every run.
			try{
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(dbLoad, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();	
				oleDbCommand1.Dispose();	    

			}catch(Exception){
			}

			oleDbConnection1.Close();

			ChangeActiveState(false, true);
            
		}

		/// <summary>
		/// Releases the database file if a step left the connection open.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(oleDbConnection1.State == ConnectionState.Open){
				oleDbConnection1.Close();
			}   
		}

		#region Single process downloads

		private void SingleDownload(object data)
		{
			this.Invoke(this.activeStateChanger,new object[2]{true, true});
			try 
			{	
				DownloadInstructions di = (DownloadInstructions)data;

				this.Invoke(this.fileNameChanger, new object[] { Path.GetFileName(di.Destination)});

				using(FileDownloader dl = new FileDownloader())
				{
					dl.ProgressChanged += new Batte.CodeProject.Download.DownloadProgressHandler(SingleProgressChanged);
					dl.StateChanged += new Batte.CodeProject.Download.DownloadProgressHandler(StateChanged);
					dl.Download(di.URLs[0], di.Destination, cancelEvent);
				}
			} 
			catch(Exception ex) { ShowErrorMessage(ex); }
			
			this.Invoke(this.activeStateChanger, new object[2]{false, true});
		}

		#endregion

		#region Batch process download

		/// <summary>
		/// Runs on a thread-pool thread, so every UI change goes through Invoke; an exception shows
		/// an error box from this thread, and the form stays open.
		/// </summary>
		private void BatchDownload(object data)
		{
			try 
			{
				this.Invoke(this.activeStateChanger, new object[2]{true, false});
				DownloadInstructions di = (DownloadInstructions)data;

				using(BatchDownloader bDL = new BatchDownloader())
				{

					//single Percent
					bDL.CurrentProgressChanged += new Batte.CodeProject.Download.DownloadProgressHandler(SingleProgressChanged);

					bDL.StateChanged += new Batte.CodeProject.Download.DownloadProgressHandler(StateChanged);
					bDL.FileChanged += new Batte.CodeProject.Download.DownloadProgressHandler(bDL_FileChanged);

					//total percent
					bDL.TotalProgressChanged += new Batte.CodeProject.Download.DownloadProgressHandler(bDL_TotalProgressChanged);

					// The cast relies on processDownload having assigned a ManualResetEvent to
					// cancelEvent in its loop.
					bDL.Download(di.URLs, di.Destination, (ManualResetEvent)cancelEvent);

				}   
				Invoke(this.activeStateChanger, new object[2]{false, false});
			} 
			catch(Exception ex) { ShowErrorMessage(ex); }
		}

		#endregion

		#region Download Progress Event Handlers

		private void SingleProgressChanged(object sender, Batte.CodeProject.Download.DownloadEventArgs e)
		{
			// Invoke blocks until the UI thread has run the update, so the download waits for each
			// progress display.
			this.Invoke(this.singlePercentChanger, new object[] { e.PercentDone});
			
		}

		private void StateChanged(object sender, Batte.CodeProject.Download.DownloadEventArgs e)
		{
			this.Invoke(this.statusChanger, new object[1]{e.DownloadState});
		}

		private void bDL_FileChanged(object sender, Batte.CodeProject.Download.DownloadEventArgs e)
		{
			// For file changes the downloader reports the name in DownloadState, which labelFile
			// then shows.
			this.Invoke(this.fileNameChanger, new object[1]{e.DownloadState});
		}       

		private void bDL_TotalProgressChanged(object sender, Batte.CodeProject.Download.DownloadEventArgs e)
		{
			this.Invoke(this.totalPercentChanger, new object[] { e.PercentDone});
		}
		
		#endregion

		#region Interface updating Event Handlers

		private void ChangeFileName(string fileName)
		{
			labelFile.Text = "업데이트 파일 : " + fileName;
		}

		private void ChangeStatus(string status)
		{
			
		}

		private void ChangeSinglePercent(int percent)
		{
			labelPercent.Text = string.Format("{0} %", percent);
			currentProgressBar.Value = percent;
			// This pause runs on the UI thread while the worker waits inside Invoke.
			if(percent == 100)
				Thread.Sleep(500);
		}

		/// <summary>
		/// Runs on the UI thread and also drives completion: the first report of 100 copies the
		/// files, shows the launch button and contacts the version page.
		/// </summary>
		private void ChangeTotalPercent(int percent)
		{
			labelTotalPercent.Text = string.Format("{0} %", percent);
			totalProgressBar.Value = percent;

			// ib_chk keeps the completion steps from running a second time if 100 is reported
			// again.
			if(ib_chk)
				return;

			if(percent == 100){
				if(!ib_chk){
                    // Files are copied and versions written before the launch button appears, so
                    // clicking it starts the updated program.
                    updateFiles();
					//다운로드완료 버튼 활성처리 
					buttonOK.Focus();
					buttonOK.Visible = true;
					buttonOK.Focus();

					label1.Visible = false;

					//버전업
					updateVersion();
                  
					// Only once this flag is set does buttonOK start the main program; before that
					// it just closes the form.
					ib_updateOK = true;

				}
				ib_chk = true;
   
			}
		}

		/// <summary>
		/// Posts an empty request to the version page and reads the response to its end in chunks
		/// of 256 characters. Any failure shows a warning and closes the form.
		/// </summary>
		private void updateVersion()
		{
            System.Net.WebResponse response = null; 
			
			string url = "http://updates.example/lanrerelAccountNote/Version.htm";

			try
			{
				//WebRequest를 구성
				System.Net.WebRequest request = System.Net.WebRequest.Create(url);
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
    
				//파라메터를 구성
				StringBuilder queryString = new StringBuilder();
            
				request.ContentLength = 0;              

				//WebResponse를 얻음
				response = request.GetResponse();
    
				//결과 확인을 위해 Stream st 와 StreamReader sr을 설정함
				System.IO.Stream resStream = response.GetResponseStream();
				Encoding ec = System.Text.Encoding.Default;                
				System.IO.StreamReader sr = new System.IO.StreamReader(resStream, ec);
    
				char[] cQuery = new char[256];
				int count = sr.Read(cQuery, 0, 256);
				while(count > 0)
				{
					String str = new String(cQuery, 0, count);
					count = sr.Read(cQuery, 0, 256);                   
				}          
			}
			catch(Exception)
			{
				System.Windows.Forms.MessageBox.Show("유리트 간편장부 업데이트에 문제가 있습니다.\r\n\r\n고객센터에 문의주십시오.\r\n\r\n"
					,"알림",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

				this.Close();
			}

		}  

		private void ChangeActiveState(bool active, bool singleFile)
		{
		}

		/// <summary>
		/// Static and built only from the exception's type and message, so the worker thread's
		/// catch can call it.
		/// </summary>
		private static void ShowErrorMessage(Exception ex)
		{
			System.Windows.Forms.MessageBox.Show(
				string.Format("업데이트중 문제 발생 : {0} \r\n\r\n관련 메시지 '{1}'\r\n\r\n고객센터에 메시지 내용을 알려주십시오.", 
				ex.GetType(), ex.Message), "알림");
		}

		#endregion

		private void label1_Click(object sender, System.EventArgs e)
		{
			// Closes only when the user confirms with Yes.
			if(MessageBox.Show("업데이트 진행중입니다.\r\n\r\n안정된 업데이트를 위해서는 종료하지않으시기를 권장합니다.\r\n\r\n종료하시겠습니까 ?", "알림",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes){
				this.Close();
			}
		}

        private bool deletePreviousFile(){
			//파일을 삭제한다
			int i;
			string destination = System.Windows.Forms.Application.StartupPath;

			for(i=0;i<ii_updateCount;i++){

				if(ial_fileName[i].ToString() =="lanrerelUpdate.OK"){
					continue;
				}

				try{
					File.Delete(destination +"\\"+ial_fileExeName[i].ToString());
				}catch(Exception ex){
					MessageBox.Show(ex.Message);
					MessageBox.Show(ial_fileName[i].ToString()+"가 현재 실행중입니다.\r\n\r\n종료후에 다시 실행해주십시오.", "유리트 간편장부",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}				
			}

			return true;

		}

		/// <summary>
		/// Copies each queued file from the update folder into the program folder and writes its
		/// new version to the database. It runs on the UI thread, once, because of ib_updateChk.
		/// </summary>
		private void updateFiles(){
			//업데이트된 내용을 파일로 복사한다
			string dbLoad;
			string destination = System.Windows.Forms.Application.StartupPath;
			string appendFolder = "";

			//파일명 길이체크
			long ldigit = ial_fileName.Count;
			int i=0,j=0;

			string tempFileDir  =destination+"\\updateFile";
            
			string[] allFile = Directory.GetFiles(tempFileDir);

			if(ib_updateChk)
				return;

			if(oleDbConnection1.State == ConnectionState.Closed){
				oleDbConnection1.Open();
			}

			ib_updateChk = true;
			for(i=0;i<ii_updateCount;i++){
				// Stops at the first entry whose name contains "Update.OK" after its first
				// character; that entry and every later one is neither copied nor versioned.
				if(((String)ial_fileName[i]).IndexOf("Update.OK") > 0)
					break;

				j = ial_fileName[i].ToString().IndexOf(@"\");
				if(j < 0){
					destination = System.Windows.Forms.Application.StartupPath;
					appendFolder = ial_fileName[i].ToString();

				}else{
					//path append
					destination = System.Windows.Forms.Application.StartupPath + @"\" +ial_fileName[i].ToString().Substring(0, j);
					// For Report\r.dll, j is 6, so destination becomes the startup folder plus
					// \Report and the length is 12 - 6 - 1 = 5, giving r.dll.
					appendFolder = ial_fileName[i].ToString().Substring(j+1,(ial_fileName[i].ToString().Length - j - 1));

					if(!Directory.Exists(destination))
						Directory.CreateDirectory(destination);
				}

				// Overwrites the installed file; the source is looked up in the flat update folder
				// by the name after the backslash.
				File.Copy(tempFileDir+@"\"+appendFolder,destination +  @"\" + appendFolder, true);

				//디비에 버전을 기록한다.
				dbLoad = " update ";
				dbLoad = dbLoad + "		updateFiletable ";
				dbLoad = dbLoad + "	set ";
				dbLoad = dbLoad + "		fileVersion = ?";
				dbLoad = dbLoad + "	where ";
				dbLoad = dbLoad + "		fileName = ?";	

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(dbLoad, oleDbConnection1);
				// OLE DB parameters are positional, so they must be added in the order of the ?
				// marks: version first, then name.
				oleDbCommand1.Parameters.AddWithValue("@fileVersion", ial_fileVersion[i].ToString());
				oleDbCommand1.Parameters.AddWithValue("@fileName", ial_fileName[i].ToString());
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();

			}
         
			// This pause runs on the UI thread, so the form does not respond for one second.
			Thread.Sleep(1000);
			buttonOK.Focus();

			oleDbConnection1.Close();

		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if(ib_updateOK){
				try{
					// A failed start shows the error and asks the user to start the program again;
					// the form closes in either case.
					System.Diagnostics.Process.Start(Path.Combine(System.Windows.Forms.Application.StartupPath, "millionaireMain.exe"));
                    
				}catch(Exception ex){
					MessageBox.Show(ex.Message);
					MessageBox.Show("[업데이트 안내문]\r\n\r\n유리트 간편장부를 다시 실행해주십시오.", "알림",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			this.Close();		
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void buttonReload_Click(object sender, System.EventArgs e)
		{
            // Starts selnoVik.exe from the startup folder and closes this form.
            System.Diagnostics.Process.Start(Path.Combine(System.Windows.Forms.Application.StartupPath, "selnoVik.exe"));
            this.Close();
		}


	}
}
