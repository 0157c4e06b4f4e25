/*
 * Imports client records from a spreadsheet or delimited text file into the clientTable of the Jet
 * database Millionaire.dtz. labelLoadExcel_Click opens the file the user picks and fills each
 * mapping combo box with a placeholder followed by the file's header names. labelSave_Click checks
 * the mappings, then runs loadExcel, which reads the chosen columns into the hidden DataWindow
 * dw_list, and then saveDw, which inserts every buffered row. The steps share
 * openFileDialog1.FileName, oleDbConnection2 and dw_list, so Save only has data after a file has
 * been picked through the load button. checkSaved exposes whether saveDw reached its end.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace millionaireMain
{
	/// <summary>
	/// Borderless dialog (FormBorderStyle.None) that is moved by dragging its background and closed
	/// through labelClose. The user maps spreadsheet columns to client fields here.
	/// </summary>
	public class FormClientFromExcel : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Cursor offset inside the form, recorded on MouseDown and subtracted on MouseMove so the
		/// grabbed point stays under the cursor.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		public bool ib_edit = false;
		/// <summary>
		/// Set to true only at the end of saveDw. It is read through checkSaved.
		/// </summary>
		private bool ib_saved = false;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label labelLoadExcel;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// Connection to Millionaire.dtz that saveDw inserts through. Its connection string is
		/// rebuilt before each use.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.ComboBox comboBoxCodeID;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// All mapping boxes are DropDownList, so their only values are the placeholder or a header
		/// loaded from the file.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxClientSN;
		private System.Windows.Forms.ComboBox comboBoxTel1;
		private System.Windows.Forms.ComboBox comboBoxFax;
		private System.Windows.Forms.ComboBox comboBoxClientName;
		private System.Windows.Forms.ComboBox comboBoxType1;
		private System.Windows.Forms.ComboBox comboBoxCRepresent;
		private System.Windows.Forms.ComboBox comboBoxTel2;
		private System.Windows.Forms.ComboBox comboBoxType2;
		private System.Windows.Forms.ComboBox comboBoxCCare;
		private System.Windows.Forms.ComboBox comboBoxAddress;
		private System.Windows.Forms.ComboBox comboBoxClientMemo;
		/// <summary>
		/// Off-screen (at 1000,1000) and hidden, so it serves only as the row buffer between
		/// loadExcel and saveDw.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_list;
		/// <summary>
		/// Connection to the chosen source. It points either at the workbook file or, for the text
		/// driver, at the folder that holds the .csv.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
        private ComboBox comboBoxEmail;
        private Label label8;
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public FormClientFromExcel()
		{

			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// When is_dbFolder equals "기본 폴더" the database is taken from the startup folder; any
			// other value is used as the folder path itself.
			string ls_currentFolder = Application.StartupPath;

			if( millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_currentFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + (string) millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";

			}

			// Replaces the design-time library path with the copy beside the running executable,
			// so dw_client is found wherever the program is installed.
			dw_list.LibraryList = ls_currentFolder + "\\millionaire.pbl";
			dw_list.DataWindowObject = "dw_client";

			dw_list.SetRedrawOn();
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true; the base class handles
			// the rest.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormClientFromExcel));
			this.label4 = new System.Windows.Forms.Label();
			this.labelClose = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.comboBoxClientSN = new System.Windows.Forms.ComboBox();
			this.comboBoxTel1 = new System.Windows.Forms.ComboBox();
			this.comboBoxFax = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.comboBoxClientName = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.comboBoxType1 = new System.Windows.Forms.ComboBox();
			this.labelLoadExcel = new System.Windows.Forms.Label();
			this.comboBoxCRepresent = new System.Windows.Forms.ComboBox();
			this.comboBoxTel2 = new System.Windows.Forms.ComboBox();
			this.comboBoxType2 = new System.Windows.Forms.ComboBox();
			this.label18 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.comboBoxCCare = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.comboBoxCodeID = new System.Windows.Forms.ComboBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.label26 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.comboBoxClientMemo = new System.Windows.Forms.ComboBox();
			this.comboBoxAddress = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dw_list = new Sybase.DataWindow.DataWindowControl();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxEmail = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(21, 186);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(66, 15);
			this.label4.TabIndex = 23;
			this.label4.Text = "휴 대 전 화";
			// 
			// labelClose
			// 
			this.labelClose.BackColor = System.Drawing.Color.Transparent;
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Location = new System.Drawing.Point(364, 10);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(20, 13);
			this.labelClose.TabIndex = 22;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(21, 163);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(66, 15);
			this.label6.TabIndex = 20;
			this.label6.Text = "유 선 전 화";
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(21, 48);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(66, 15);
			this.label9.TabIndex = 19;
			this.label9.Text = "사업자번호";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(7, 235);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(3, 17);
			this.label7.TabIndex = 17;
			this.label7.Text = "2. 빠른 (거래 내역) 조회 서비스";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(7, 170);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(3, 13);
			this.label5.TabIndex = 16;
			this.label5.Text = "1. 인터넷 뱅킹";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(49, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(169, 13);
			this.label1.TabIndex = 13;
			this.label1.Text = "엑셀 파일로 거래처 자료 등록";
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(285, 390);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 144;
			this.labelSave.Text = "저   장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// comboBoxClientSN
			// 
			this.comboBoxClientSN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxClientSN.Location = new System.Drawing.Point(100, 44);
			this.comboBoxClientSN.Name = "comboBoxClientSN";
			this.comboBoxClientSN.Size = new System.Drawing.Size(221, 20);
			this.comboBoxClientSN.TabIndex = 12;
			// 
			// comboBoxTel1
			// 
			this.comboBoxTel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTel1.Location = new System.Drawing.Point(100, 159);
			this.comboBoxTel1.Name = "comboBoxTel1";
			this.comboBoxTel1.Size = new System.Drawing.Size(221, 20);
			this.comboBoxTel1.TabIndex = 17;
			// 
			// comboBoxFax
			// 
			this.comboBoxFax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFax.Location = new System.Drawing.Point(100, 205);
			this.comboBoxFax.Name = "comboBoxFax";
			this.comboBoxFax.Size = new System.Drawing.Size(221, 20);
			this.comboBoxFax.TabIndex = 19;
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(21, 25);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(66, 15);
			this.label16.TabIndex = 161;
			this.label16.Text = "업   체   명";
			// 
			// comboBoxClientName
			// 
			this.comboBoxClientName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxClientName.Location = new System.Drawing.Point(100, 21);
			this.comboBoxClientName.Name = "comboBoxClientName";
			this.comboBoxClientName.Size = new System.Drawing.Size(221, 20);
			this.comboBoxClientName.TabIndex = 11;
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Location = new System.Drawing.Point(21, 71);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(66, 15);
			this.label17.TabIndex = 163;
			this.label17.Text = "업         태";
			// 
			// comboBoxType1
			// 
			this.comboBoxType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType1.Location = new System.Drawing.Point(100, 67);
			this.comboBoxType1.Name = "comboBoxType1";
			this.comboBoxType1.Size = new System.Drawing.Size(221, 20);
			this.comboBoxType1.TabIndex = 13;
			// 
			// labelLoadExcel
			// 
			this.labelLoadExcel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelLoadExcel.Image = ((System.Drawing.Image)(resources.GetObject("labelLoadExcel.Image")));
			this.labelLoadExcel.Location = new System.Drawing.Point(25, 390);
			this.labelLoadExcel.Name = "labelLoadExcel";
			this.labelLoadExcel.Size = new System.Drawing.Size(76, 20);
			this.labelLoadExcel.TabIndex = 168;
			this.labelLoadExcel.Text = "엑셀 읽기";
			this.labelLoadExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelLoadExcel.Click += new System.EventHandler(this.labelLoadExcel_Click);
			// 
			// comboBoxCRepresent
			// 
			this.comboBoxCRepresent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCRepresent.Location = new System.Drawing.Point(100, 113);
			this.comboBoxCRepresent.Name = "comboBoxCRepresent";
			this.comboBoxCRepresent.Size = new System.Drawing.Size(221, 20);
			this.comboBoxCRepresent.TabIndex = 15;
			// 
			// comboBoxTel2
			// 
			this.comboBoxTel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTel2.Location = new System.Drawing.Point(100, 182);
			this.comboBoxTel2.Name = "comboBoxTel2";
			this.comboBoxTel2.Size = new System.Drawing.Size(221, 20);
			this.comboBoxTel2.TabIndex = 18;
			// 
			// comboBoxType2
			// 
			this.comboBoxType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType2.Location = new System.Drawing.Point(100, 90);
			this.comboBoxType2.Name = "comboBoxType2";
			this.comboBoxType2.Size = new System.Drawing.Size(221, 20);
			this.comboBoxType2.TabIndex = 14;
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.Location = new System.Drawing.Point(21, 209);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(66, 15);
			this.label18.TabIndex = 170;
			this.label18.Text = "팩         스";
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(21, 117);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(66, 15);
			this.label12.TabIndex = 169;
			this.label12.Text = "대         표";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(21, 94);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(66, 15);
			this.label11.TabIndex = 168;
			this.label11.Text = "종         목";
			// 
			// comboBoxCCare
			// 
			this.comboBoxCCare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCCare.Location = new System.Drawing.Point(100, 136);
			this.comboBoxCCare.Name = "comboBoxCCare";
			this.comboBoxCCare.Size = new System.Drawing.Size(221, 20);
			this.comboBoxCCare.TabIndex = 16;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(21, 140);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(66, 15);
			this.label10.TabIndex = 166;
			this.label10.Text = "담         당";
			// 
			// comboBoxCodeID
			// 
			this.comboBoxCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCodeID.Location = new System.Drawing.Point(410, 209);
			this.comboBoxCodeID.Name = "comboBoxCodeID";
			this.comboBoxCodeID.Size = new System.Drawing.Size(132, 20);
			this.comboBoxCodeID.TabIndex = 165;
			this.comboBoxCodeID.TabStop = false;
			this.comboBoxCodeID.Visible = false;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "xls";
			this.openFileDialog1.Filter = "엑셀 파일|*.xls|CSV 파일|*.csv";
			// 
			// label26
			// 
			this.label26.BackColor = System.Drawing.Color.Transparent;
			this.label26.Location = new System.Drawing.Point(7, 40);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(384, 15);
			this.label26.TabIndex = 182;
			this.label26.Text = "[엑셀 읽기] 를 클릭하여 엑셀 자료 유형을 설정 후 저장해주십시오.";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.comboBoxEmail);
            this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.comboBoxClientMemo);
			this.groupBox1.Controls.Add(this.comboBoxAddress);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.comboBoxCRepresent);
			this.groupBox1.Controls.Add(this.comboBoxTel2);
			this.groupBox1.Controls.Add(this.comboBoxType2);
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.comboBoxCCare);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.comboBoxClientSN);
			this.groupBox1.Controls.Add(this.comboBoxTel1);
			this.groupBox1.Controls.Add(this.comboBoxFax);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.comboBoxClientName);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.comboBoxType1);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(25, 72);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(338, 311);
			this.groupBox1.TabIndex = 183;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " 엑셀 자료 유형 ";
			// 
			// comboBoxClientMemo
			// 
			this.comboBoxClientMemo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxClientMemo.Location = new System.Drawing.Point(100, 252);
			this.comboBoxClientMemo.Name = "comboBoxClientMemo";
			this.comboBoxClientMemo.Size = new System.Drawing.Size(221, 20);
			this.comboBoxClientMemo.TabIndex = 174;
			// 
			// comboBoxAddress
			// 
			this.comboBoxAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAddress.Location = new System.Drawing.Point(100, 228);
			this.comboBoxAddress.Name = "comboBoxAddress";
			this.comboBoxAddress.Size = new System.Drawing.Size(221, 20);
			this.comboBoxAddress.TabIndex = 173;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(21, 256);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 15);
			this.label3.TabIndex = 172;
			this.label3.Text = "비         고";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(21, 232);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 15);
			this.label2.TabIndex = 171;
			this.label2.Text = "주         소";
			// 
			// dw_list
			// 
			this.dw_list.DataWindowObject = "dw_client";
			this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
			this.dw_list.LibraryList = "E:\\Project\\obsatec 간편장부\\millionaireMain\\bin\\Debug\\millionaire.pbl";
			this.dw_list.Location = new System.Drawing.Point(1000, 1000);
			this.dw_list.Name = "dw_list";
			this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
			this.dw_list.Size = new System.Drawing.Size(100, 100);
			this.dw_list.TabIndex = 184;
			this.dw_list.Text = "dataWindowControl1";
			this.dw_list.Visible = false;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(21, 279);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(66, 15);
			this.label8.TabIndex = 175;
			this.label8.Text = "이   메   일";
			// 
			// comboBoxEmail
			// 
			this.comboBoxEmail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEmail.Location = new System.Drawing.Point(99, 275);
			this.comboBoxEmail.Name = "comboBoxEmail";
			this.comboBoxEmail.Size = new System.Drawing.Size(221, 20);
			this.comboBoxEmail.TabIndex = 176;
			// 
			// FormClientFromExcel
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(390, 420);
			this.Controls.Add(this.dw_list);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.labelSave);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelLoadExcel);
			this.Controls.Add(this.label26);
			this.Controls.Add(this.comboBoxCodeID);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormClientFromExcel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormClientFromExcel";
			this.Load += new System.EventHandler(this.FormClientFromExcel_Load);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormClientFromExcel_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormClientFromExcel_MouseMove);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The form has no title bar, so this label is the only close control shown.
		/// </summary>
		private void labelClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void FormClientFromExcel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The position is in client coordinates. For example, a press at (30,12) means 30
			// pixels from the left edge and 12 from the top.
			ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void FormClientFromExcel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Dragging happens only while the left button is held down.
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				System.Drawing.Point pt = System.Windows.Forms.Control.MousePosition;
				int li_x, li_y;

				// Screen cursor minus the stored offset gives the new top-left corner. For
				// example, cursor (530,312) minus (30,12) places the form at (500,300).
				li_x = pt.X - ipt_mousePoint.X;
				li_y = System.Windows.Forms.Control.MousePosition.Y - ipt_mousePoint.Y;

				this.SetDesktopLocation(li_x, li_y);
			}		
		
		}

		/// <summary>
		/// Tries the Jet Excel 8.0 driver first. If Open throws, the file is read as text: a
		/// non-.csv file is first rewritten as a comma-separated copy, and the result is read with
		/// the text driver. The header names found are then offered in every mapping box.
		/// </summary>
		private void labelLoadExcel_Click(object sender, System.EventArgs e)
		{
			// Cancelling leaves the current mappings and combo contents untouched.
			if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			string ls_filepath = openFileDialog1.FileName;
			string ls_sql;
			string ls_sheet = "";
			bool lb_convCSV = false;
			string ls_csvFile = "";
			string ls_csvName = "";

			// HDR=YES makes the driver take the first row as column names, and those names are
			// what the combo boxes list.
			oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_filepath + "\";Extended Properties=\"Excel 8.0;HDR=YES\"";

			try
			{
				oleDbConnection2.Open();
			}
			catch (Exception)
			{
				// Failure to open as a workbook (for example, a .csv or a tab-separated text file)
				// falls through to the text route.
				oleDbConnection2.Close();

				// XLS -> CSV : 넘어온 값의 개행문자(\t)를 콤마(,)로 변환시키는 방식
				// A file already named .csv (picked through the CSV filter) is opened as it is.
				if (String.Compare(Path.ChangeExtension(ls_filepath, "csv"), ls_filepath, true) != 0)
				{
				System.IO.FileStream fSrc = new FileStream(ls_filepath, FileMode.OpenOrCreate, FileAccess.Read);

				// The output path swaps only the extension. For example, "C:\data\clients.xls"
				// becomes "C:\data\clients.csv".
				string csvPath = Path.ChangeExtension(ls_filepath, "csv");

				// From here on ls_filepath names the .csv, so the folder and file split below uses
				// the converted file.
				ls_filepath = csvPath;

				System.IO.FileStream fDes = new FileStream(csvPath, FileMode.Create, FileAccess.Write);

				StreamReader sr = new StreamReader(fSrc, System.Text.Encoding.Default);
				StreamWriter sw = new StreamWriter(fDes, System.Text.Encoding.Default);

				sr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
				sw.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
				
				// Peek returns -1 at end of stream, so every line, including a last line without a
				// newline, is copied.
				while (sr.Peek() > -1) 
				{
					// Worked example: "Kim, Co\t02-123\t" loses its commas to become "Kim
					// Co\t02-123\t", tabs then turn into "Kim Co,02-123,", and the trailing comma
					// is trimmed below.
					csvPath = sr.ReadLine();

					// 콤마(",") 를 제거한다.
					csvPath = csvPath.Replace(",", "");

					// 개행문자(\t)를 ","로 변환한다.
					csvPath = csvPath.Replace("\t", ",");

					// 만약 파일에 값이 ""인 곳에 콜론(,)이 붙어 나온다면 제거한다.
					if( ( csvPath.Length - 1 > -1 ) && ( csvPath.Substring( csvPath.Length-1, 1 ) == "," ) && ( csvPath.Length - 1 > 0))
					{
						// Only one trailing comma is removed. A line that is exactly "," is kept,
						// because the test needs a length of at least two.
						csvPath = csvPath.Substring( 0, csvPath.Length - 1 );
					}

					// Reader and writer both use Encoding.Default, so text in the system code page
					// is copied byte-compatibly.
					sw.WriteLine( csvPath );
				}

				// Closing the writer flushes its buffer before the text driver opens the new file.
				sr.Close();
				sw.Close();

				fSrc.Close();
				fDes.Close();
				}

				int index = 0;

				// Worked example: "C:\data\clients.csv" has its last separator at index 7. The
				// name becomes "clients.csv" and the folder "C:\data".
				index = ls_filepath.LastIndexOf(Path.DirectorySeparatorChar);

				ls_csvName = ls_filepath.Substring( index + 1, ls_filepath.Length - index - 1 );	

				ls_csvFile = ls_filepath.Substring( 0, index );

				// The text driver takes the folder as Data Source and the file name as the table,
				// so the path is split at the last path separator.
				oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_csvFile + "\";Extended Properties=\"text;HDR=YES;FMT=Delimited;\"";

				try
				{
					oleDbConnection2.Open();

					// Marks that the table name is the file name, not a sheet name from the
					// schema.
					lb_convCSV = true;
				}
				catch (Exception)
				{
					// On failure the method returns before the combo boxes are cleared, so the
					// earlier mapping lists survive.
					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
					oleDbConnection2.Close();
					
					return;
				}

			}
			
			// For a workbook, the table to read is the first row of the driver's TABLE schema
			// list. If that list is empty, Rows[0] throws.
			if (lb_convCSV == false)
			{
				// 엑셀의 첫번째 테이블명을 구한다
				System.Data.DataTable dt = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,new object[] { null,null,null,"TABLE" });

				ls_sheet = dt.Rows[0]["Table_Name"].ToString();
			}
			else
			{
				ls_sheet = ls_csvName;
			}

			// Square brackets let names with dots or spaces, such as clients.csv, be used as a
			// table name.
			ls_sql = " select ";
			ls_sql += "		* ";
			ls_sql += "	from ";
			ls_sql += "		[" + ls_sheet + "] ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);

			DataSet ds = new DataSet();

			// Disposing conn closes oleDbConnection2 when the block ends. Every later open assigns
			// ConnectionString again first.
			using (OleDbConnection conn = oleDbConnection2)
			using (OleDbDataAdapter adapter = new OleDbDataAdapter(ls_sql, oleDbConnection2))
			{
				try
				{
					adapter.Fill(ds);
				}
				catch (Exception ex)
				{
                    // The first box shows the driver's message with the query as its caption, and
                    // the second shows the user-facing notice.
                    MessageBox.Show(ex.Message, ls_sql);
                    MessageBox.Show("엑셀 파일 형식에 문제가 있습니다.\r\n\r\n자주 묻는 질문을 참고해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
                    oleDbConnection2.Close();
					return;
				}
			}

			DataTable dataTable1 = ds.Tables[0];

            try
            {
                // Lists are cleared so that loading a second file does not append its headers to
                // the first file's headers.
                comboBoxAddress.Items.Clear();
                comboBoxCCare.Items.Clear();
                comboBoxClientMemo.Items.Clear();
                comboBoxClientName.Items.Clear();
                comboBoxClientSN.Items.Clear();
                comboBoxCRepresent.Items.Clear();
                comboBoxFax.Items.Clear();
                comboBoxTel1.Items.Clear();
                comboBoxTel2.Items.Clear();
                comboBoxType1.Items.Clear();
                comboBoxType2.Items.Clear();
                comboBoxEmail.Items.Clear();

                // The placeholder sits at index 0. loadExcel treats index 0 as "no column" and
                // selects a blank literal in its place.
                comboBoxAddress.Items.Add("[자료없음]");
                comboBoxCCare.Items.Add("[자료없음]");
                comboBoxClientMemo.Items.Add("[자료없음]");
                comboBoxClientName.Items.Add("[자료없음]");
                comboBoxClientSN.Items.Add("[자료없음]");
                comboBoxCRepresent.Items.Add("[자료없음]");
                comboBoxFax.Items.Add("[자료없음]");
                comboBoxTel1.Items.Add("[자료없음]");
                comboBoxTel2.Items.Add("[자료없음]");
                comboBoxType1.Items.Add("[자료없음]");
                comboBoxType2.Items.Add("[자료없음]");
                comboBoxEmail.Items.Add("[자료없음]");

                // Header i lands at item index i+1 in every box. Reaching the header goes through
                // Rows[0], so a file with a header but no data rows throws here and the boxes keep
                // only the placeholder.
                for (int i = 0; i < dataTable1.Columns.Count; i++)
                {
                    comboBoxAddress.Items.Add(dataTable1.Rows[0].Table.Columns[i].ColumnName.ToString());
                    comboBoxCCare.Items.Add(dataTable1.Rows[0].Table.Columns[i].ColumnName.ToString());
                    comboBoxClientMemo.Items.Add(dataTable1.Rows[0].Table.Columns[i].ColumnName.ToString());
                    comboBoxClientName.Items.Add(dataTable1.Rows[0].Table.Columns[i].ColumnName.ToString());
                    comboBoxClientSN.Items.Add(dataTable1.Rows[0].Table.Columns[i].ColumnName.ToString());
                    comboBoxCRepresent.Items.Add(dataTable1.Rows[0].Table.Columns[i].ColumnName.ToString());
                    comboBoxFax.Items.Add(dataTable1.Rows[0].Table.Columns[i].ColumnName.ToString());
                    comboBoxTel1.Items.Add(dataTable1.Rows[0].Table.Columns[i].ColumnName.ToString());
                    comboBoxTel2.Items.Add(dataTable1.Rows[0].Table.Columns[i].ColumnName.ToString());
                    comboBoxType1.Items.Add(dataTable1.Rows[0].Table.Columns[i].ColumnName.ToString());
                    comboBoxType2.Items.Add(dataTable1.Rows[0].Table.Columns[i].ColumnName.ToString());
                    comboBoxEmail.Items.Add(dataTable1.Rows[0].Table.Columns[i].ColumnName.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed, so the success message below still appears.
                string ls_str = ex.Message;
            }

			oleDbCommand1.Dispose();
			// Closing again after the using block has already disposed the connection has no
			// further effect on the flow.
			oleDbConnection2.Close();

			MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n각 컬럼의 기준을 설정후 저장해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
		}

		private void FormClientFromExcel_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Rebuilds the database connection string, then requires a selection in each of eleven
		/// mapping boxes; the client name box is not checked. The first unset box stops the save
		/// with a message. Only after all eleven pass do loadExcel and saveDw run, in that order.
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			string ls_currentFolder = Application.StartupPath;

			if( millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_currentFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + (string) millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}

			// SelectedIndex stays -1 until the user picks something, so before any load every box
			// fails here. Choosing the placeholder counts as a selection.
			if (comboBoxAddress.SelectedIndex < 0)
			{
				MessageBox.Show("[주소] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			if (comboBoxCCare.SelectedIndex < 0)
			{
				MessageBox.Show("[담당자] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			if (comboBoxClientMemo.SelectedIndex < 0)
			{
				MessageBox.Show("[비고] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			if (comboBoxClientSN.SelectedIndex < 0)
			{
				MessageBox.Show("[사업자번호] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			if (comboBoxCRepresent.SelectedIndex < 0)
			{
				MessageBox.Show("[대표] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			if (comboBoxFax.SelectedIndex < 0)
			{
				MessageBox.Show("[팩스] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			if (comboBoxTel1.SelectedIndex < 0)
			{
				MessageBox.Show("[유선전화] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			if (comboBoxTel2.SelectedIndex < 0)
			{
				MessageBox.Show("[휴대전화] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			if (comboBoxType1.SelectedIndex < 0)
			{
				MessageBox.Show("[업태] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			if (comboBoxType2.SelectedIndex < 0)
			{
				MessageBox.Show("[종목] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
            if (comboBoxEmail.SelectedIndex < 0)
            {
                MessageBox.Show("[이메일] 의 기준 컬럼을 설정하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            // loadExcel fills dw_list and saveDw reads from it. If loadExcel returns early,
            // dw_list stays empty after its Reset, and saveDw reports that there is nothing to
            // save.
            loadExcel();
			saveDw();
		}

		/// <summary>
		/// Builds a select list of exactly twelve expressions in a fixed order (address, contact,
		/// memo, name, business number, representative, fax, two phones, two types, email). It then
		/// reads the same file again and copies each row into dw_list by position.
		/// </summary>
		private void loadExcel()
		{
			string ls_filepath = openFileDialog1.FileName;
			string ls_sql = "";
			string ls_sheet = "";
			string ls_selectColumn = "";
			bool lb_convCSV = false;
			string ls_csvFile = "";
			string ls_csvName = "";
			string ls_dir = "";

			// The buffer is cleared so a second Save does not insert the previous rows again,
			// even when the file cannot be read this time.
			dw_list.Reset();

			// ls_dir is assigned here but not read later in this method.
			ls_dir= Application.StartupPath;

			// 주소
			if(comboBoxAddress.SelectedIndex > 0)
			{
				// Any "]" in a header is dropped before the name is wrapped in brackets, so a
				// header "A]B" is sent as [AB].
				ls_selectColumn = ls_selectColumn + "[" + comboBoxAddress.SelectedItem.ToString().Replace("]", "") + "], ";
			}
			else
			{
				// A blank literal keeps the position taken, so item[0] to item[11] stay aligned
				// even for unmapped fields. An unselected client name box (-1) also takes this
				// branch.
				ls_selectColumn += "' ', ";
			}
			// 담당
			if(comboBoxCCare.SelectedIndex > 0)
			{
				ls_selectColumn = ls_selectColumn + "[" + comboBoxCCare.SelectedItem.ToString().Replace("]", "") + "], ";
			}
			else
			{
				ls_selectColumn += "' ', ";
			}
			// 비고
			if(comboBoxClientMemo.SelectedIndex > 0)
			{
				ls_selectColumn = ls_selectColumn + "[" + comboBoxClientMemo.SelectedItem.ToString().Replace("]", "") + "], ";
			}
			else
			{
				ls_selectColumn += "' ', ";
			}
			// 거래처명
			if(comboBoxClientName.SelectedIndex > 0)
			{
				ls_selectColumn = ls_selectColumn + "[" + comboBoxClientName.SelectedItem.ToString().Replace("]", "") + "], ";
			}
			else
			{
				ls_selectColumn += "' ', ";
			}
			// 사업자번호
			if(comboBoxClientSN.SelectedIndex > 0)
			{
				ls_selectColumn = ls_selectColumn + "[" + comboBoxClientSN.SelectedItem.ToString().Replace("]", "") + "], ";
			}
			else
			{
				ls_selectColumn += "' ', ";
			}
			// 대표
			if(comboBoxCRepresent.SelectedIndex > 0)
			{
				ls_selectColumn = ls_selectColumn + "[" + comboBoxCRepresent.SelectedItem.ToString().Replace("]", "") + "], ";
			}
			else
			{
				ls_selectColumn += "' ', ";
			}
			// 팩스
			if(comboBoxFax.SelectedIndex > 0)
			{
				ls_selectColumn = ls_selectColumn + "[" + comboBoxFax.SelectedItem.ToString().Replace("]", "") + "], ";
			}
			else
			{
				ls_selectColumn += "' ', ";
			}
			// 유선 전화
			if(comboBoxTel1.SelectedIndex > 0)
			{
				ls_selectColumn = ls_selectColumn + "[" + comboBoxTel1.SelectedItem.ToString().Replace("]", "") + "], ";
			}
			else
			{
				ls_selectColumn += "' ', ";
			}
			// 휴대 전화
			if(comboBoxTel2.SelectedIndex > 0)
			{
				ls_selectColumn = ls_selectColumn + "[" + comboBoxTel2.SelectedItem.ToString().Replace("]", "") + "], ";
			}
			else
			{
				ls_selectColumn += "' ', ";
			}
			// 업태
			if(comboBoxType1.SelectedIndex > 0)
			{
				ls_selectColumn = ls_selectColumn + "[" + comboBoxType1.SelectedItem.ToString().Replace("]", "") + "], ";
			}
			else
			{
				ls_selectColumn += "' ', ";
			}
			// 종목
			if(comboBoxType2.SelectedIndex > 0)
			{
				ls_selectColumn = ls_selectColumn + "[" + comboBoxType2.SelectedItem.ToString().Replace("]", "") + "], ";
			}
			else
			{
				ls_selectColumn += "' ', ";
			}
            // 이메일
            if (comboBoxEmail.SelectedIndex > 0)
            {
                // The last expression has no trailing comma, so the list ends cleanly before
                // "from".
                ls_selectColumn = ls_selectColumn + "[" + comboBoxEmail.SelectedItem.ToString().Replace("]", "") + "] ";
            }
            else
            {
                ls_selectColumn += "' ' ";
            }

            // Reopens the file named by the dialog at load time. For the text route, the same
            // conversion as in labelLoadExcel_Click is repeated.
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_filepath + "\";Extended Properties=\"Excel 8.0;HDR=YES\"";

			try
			{
				oleDbConnection2.Open();
			}
			catch (Exception)
			{
				// XLS -> CSV : 넘어온 값의 개행문자(\t)를 콤마(,)로 변환시키는 방식
				// A file already named .csv (picked through the CSV filter) is opened as it is.
				if (String.Compare(Path.ChangeExtension(ls_filepath, "csv"), ls_filepath, true) != 0)
				{
				System.IO.FileStream fSrc = new FileStream(ls_filepath, FileMode.OpenOrCreate, FileAccess.Read);

				string csvPath = Path.ChangeExtension(ls_filepath, "csv");

				// As in the load handler, the path now names the .csv, so the text driver reads
				// the converted copy.
				ls_filepath = csvPath;

				System.IO.FileStream fDes = new FileStream(csvPath, FileMode.Create, FileAccess.Write);

				StreamReader sr = new StreamReader(fSrc, System.Text.Encoding.Default);
				StreamWriter sw = new StreamWriter(fDes, System.Text.Encoding.Default);

				sr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
				sw.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
				
				while (sr.Peek() > -1) 
				{
					csvPath = sr.ReadLine();

					// 콤마(",") 를 제거한다.
					csvPath = csvPath.Replace(",", "");

					// 개행문자(\t)를 ","로 변환한다.
					csvPath = csvPath.Replace("\t", ",");

					// 만약 파일에 값이 ""인 곳에 콜론(,)이 붙어 나온다면 제거한다.
					if( ( csvPath.Length - 1 > -1 ) && ( csvPath.Substring( csvPath.Length-1, 1 ) == "," ) && ( csvPath.Length - 1 > 0))
					{
						csvPath = csvPath.Substring( 0, csvPath.Length - 1 );
					}

					sw.WriteLine( csvPath );
				}

				sr.Close();
				sw.Close();

				fSrc.Close();
				fDes.Close();
				}

				int index = 0;

				index = ls_filepath.LastIndexOf(Path.DirectorySeparatorChar);

				ls_csvName = ls_filepath.Substring( index + 1, ls_filepath.Length-index-1);	

				ls_csvFile = ls_filepath.Substring(0, index);

				oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_csvFile + "\";Extended Properties=\"text;HDR=YES;FMT=Delimited;\"";

				try
				{
					oleDbConnection2.Open();

					lb_convCSV = true;
				}
				catch (Exception)
				{
					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
					oleDbConnection2.Close();
					return;
				}
			}

			if (lb_convCSV == false)
			{
				// 엑셀의 첫번째 테이블명을 구한다
				System.Data.DataTable dt = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,new object[] { null,null,null,"TABLE" });

				ls_sheet = dt.Rows[0]["Table_Name"].ToString();
			}
			else
			{
				ls_sheet = ls_csvName;
			}


			// Example: with only address mapped to header Addr, this yields " select [Addr], ' ',
			// ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' '  from [clients.csv] ".
			ls_sql = " select ";
			ls_sql += ls_selectColumn;
			ls_sql += " from [" + ls_sheet + "] ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);

			DataSet ds = new DataSet();

			// This using disposes oleDbConnection1 at the end of the block. saveDw assigns its
			// ConnectionString again before opening it.
			using (OleDbConnection conn = oleDbConnection1)
			using (OleDbDataAdapter adapter = new OleDbDataAdapter(ls_sql, oleDbConnection2))
			{
				try
				{					
					adapter.Fill(ds);
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Message);
					oleDbConnection2.Close();
					return;
				}
			}

			DataTable dataTable1 = ds.Tables[0];

			int row = 0;
			string ls_note;

			ls_note = "";

			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			// InsertRow(0) appends after the last row of the DataWindow. Columns are read by
			// position in the order fixed by the select list above.
			foreach (System.Data.DataRow item in dataTable1.Rows)
			{
				try
				{
					row = dw_list.InsertRow(0);

					dw_list.SetItemString(row, "Address", item[0].ToString());
					dw_list.SetItemString(row, "CCare", item[1].ToString());
					dw_list.SetItemString(row, "ClientMemo", item[2].ToString());
					dw_list.SetItemString(row, "ClientName", item[3].ToString());
					// Dashes and spaces are stripped, so "123-45-67890" becomes "1234567890",
					// which fits the 10-character limit in saveDw.
					dw_list.SetItemString(row, "ClientSN", item[4].ToString().Replace("-", "").Replace(" ", ""));
					dw_list.SetItemString(row, "CRepresent", item[5].ToString());
					// Numbers starting with "02" get two leading spaces and others get one. For
					// example, "02-123-4567" becomes "  021234567" and "031-123-4567" becomes "
					// 0311234567"; both are 11 characters. An empty cell becomes " ", which saveDw
					// treats as blank.
					if (item[6].ToString().StartsWith("02"))
					{
						dw_list.SetItemString(row, "fax", "  " + item[6].ToString().Replace("-", "").Replace(" ", ""));
					}
					else
					{
						dw_list.SetItemString(row, "fax", " " + item[6].ToString().Replace("-", "").Replace(" ", ""));
					}

					if (item[7].ToString().StartsWith("02"))
					{
						dw_list.SetItemString(row, "tel1", "  " + item[7].ToString().Replace("-", "").Replace(" ", ""));
					}
					else
					{
						dw_list.SetItemString(row, "tel1", " " + item[7].ToString().Replace("-", "").Replace(" ", ""));
					}

					if (item[8].ToString().StartsWith("02"))
					{
						dw_list.SetItemString(row, "tel2", "  " + item[8].ToString().Replace("-", "").Replace(" ", ""));
					}
					else
					{
						dw_list.SetItemString(row, "tel2", " " + item[8].ToString().Replace("-", "").Replace(" ", ""));
					}

					dw_list.SetItemString(row, "type1", item[9].ToString());
					dw_list.SetItemString(row, "type2", item[10].ToString());
                    dw_list.SetItemString(row, "email", item[11].ToString());
				}
				catch (Exception e)
				{
					// A failing row shows its message and the loop moves on to the next row. The
					// row inserted for it stays in the buffer with whatever fields were set.
					MessageBox.Show(e.Message, "확인");
				}
			}
		}

		/// <summary>
		/// First checks every buffered row for a non-blank client name and counts the rows; any
		/// blank name aborts the whole batch before anything is written. It then opens the database
		/// and runs one parameterized insert per row, trimming each value to its length limit.
		/// </summary>
		private void saveDw()
		{
			int row = 0;

			// Commits any pending edit in the DataWindow before values are read.
			dw_list.AcceptText();
			string ls_sql = "";

			// DataWindow rows are numbered from 1, so the loop runs from 1 to RowCount inclusive.
			for(int i = 1; i < dw_list.RowCount + 1; i++)
			{
				row += 1;

				if (dw_list.GetItemString(i, "clientName").ToString().Trim() == "")
				{
					MessageBox.Show("엑셀 파일의 업체 컬럼중 업체명이 없는 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
			}

			// row equals RowCount after the loop, so zero means the buffer is empty.
			if (row == 0)
			{
				MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			string ls_currentFolder = Application.StartupPath;

			if (millionaireMain.is_dbFolder == "기본 폴더" )
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_currentFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}
			else
			{
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + (string) millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD;";
			}

			// Opens the connection only if it is closed, so a connection already opened elsewhere
			// is reused.
			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}



			for(int i = 1; i < dw_list.RowCount + 1; i ++)
			{
				// OLE DB binds parameters by position, not by name, so the Add calls below must
				// follow the column order in this statement.
				ls_sql = " insert into clientTable ";
				ls_sql += "		(clientName, clientSn, type1, type2, cRepresent, cCare, tel1, tel2, fax, address, clientmemo, email) ";
				ls_sql += "	values ";
				ls_sql += "		(@clientName, @clientSn, @type1, @type2, @cRepresent, @cCare, @tel1, @tel2, @fax, @address, @clientmemo, @email) ";
         

				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

				// Values are cut to a fixed length per column: name 50, business number 10, types
				// 50, representative and contact 20, phones and fax 12, address 100, memo 255,
				// email 100. For example, a 60-character name keeps its first 50 characters.
				if (dw_list.GetItemString(i, "clientName").Length > 50)
				{
					oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "clientName").Substring(0, 50));

				}
				else
				{
					oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "clientName"));
				}

				// A blank or whitespace-only value is stored as a single space, so "   " is saved
				// as " ".
				if (dw_list.GetItemString(i, "clientSn").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@clientSn", " ");
				}
				else if (dw_list.GetItemString(i, "clientSn").Length > 10)
				{
					oleDbCommand1.Parameters.Add("@clientSn", dw_list.GetItemString(i, "clientSn").Substring(0, 10));
				}
				else
				{
					oleDbCommand1.Parameters.Add("@clientSn", dw_list.GetItemString(i, "clientSn"));
				}

				if (dw_list.GetItemString(i, "type1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@type1", " ");
				}
				else if (dw_list.GetItemString(i, "type1").Length > 50)
				{
					oleDbCommand1.Parameters.Add("@type1", dw_list.GetItemString(i, "type1").Substring(0, 50));

				}
				else
				{
					oleDbCommand1.Parameters.Add("@type1", dw_list.GetItemString(i, "type1"));
				}

				if (dw_list.GetItemString(i, "type2").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@type2", " ");
				}
				else if (dw_list.GetItemString(i, "type2").Length > 50)
				{
					oleDbCommand1.Parameters.Add("@type2", dw_list.GetItemString(i, "type2").Substring(0, 50));

				}
				else
				{
					oleDbCommand1.Parameters.Add("@type2", dw_list.GetItemString(i, "type2"));
				}

				if (dw_list.GetItemString(i, "cRepresent").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cRepresent", " ");
				}
				else if (dw_list.GetItemString(i, "cRepresent").Length > 20)
				{
					oleDbCommand1.Parameters.Add("@cRepresent", dw_list.GetItemString(i, "cRepresent").Substring(0, 20));

				}
				else
				{
					oleDbCommand1.Parameters.Add("@cRepresent", dw_list.GetItemString(i, "cRepresent"));
				}

				if (dw_list.GetItemString(i, "cCare").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@cCare", " ");
				}
				else if (dw_list.GetItemString(i, "cCare").Length > 20)
				{
					oleDbCommand1.Parameters.Add("@cCare", dw_list.GetItemString(i, "cCare").Substring(0, 20));

				}
				else
				{
					oleDbCommand1.Parameters.Add("@cCare", dw_list.GetItemString(i, "cCare"));
				}

				if (dw_list.GetItemString(i, "tel1").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@tel1", " ");
				}
				else if (dw_list.GetItemString(i, "tel1").Length > 12)
				{
					oleDbCommand1.Parameters.Add("@tel1", dw_list.GetItemString(i, "tel1").Substring(0, 12));

				}
				else
				{
					oleDbCommand1.Parameters.Add("@tel1", dw_list.GetItemString(i, "tel1"));
				}

				if (dw_list.GetItemString(i, "tel2").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@tel2", " ");
				}
				else if (dw_list.GetItemString(i, "tel2").Length > 12)
				{
					oleDbCommand1.Parameters.Add("@tel2", dw_list.GetItemString(i, "tel2").Substring(0, 12));

				}
				else
				{
					oleDbCommand1.Parameters.Add("@tel2", dw_list.GetItemString(i, "tel2"));
				}

				if (dw_list.GetItemString(i, "fax").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@fax", " ");
				}
				else if (dw_list.GetItemString(i, "fax").Length > 12)
				{
					oleDbCommand1.Parameters.Add("@fax", dw_list.GetItemString(i, "fax").Substring(0, 12));

				}
				else
				{
					oleDbCommand1.Parameters.Add("@fax", dw_list.GetItemString(i, "fax"));
				}

				if (dw_list.GetItemString(i, "address").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@address", " ");
				}
				else if (dw_list.GetItemString(i, "address").Length > 100)
				{
					oleDbCommand1.Parameters.Add("@address", dw_list.GetItemString(i, "address").Substring(0, 100));

				}
				else
				{
					oleDbCommand1.Parameters.Add("@address", dw_list.GetItemString(i, "address"));
				}

				if (dw_list.GetItemString(i, "clientmemo").Trim() == "")
				{
					oleDbCommand1.Parameters.Add("@clientmemo", " ");
				}
				else if (dw_list.GetItemString(i, "clientmemo").Length > 255)
				{
					oleDbCommand1.Parameters.Add("@clientmemo", dw_list.GetItemString(i, "clientmemo").Substring(0, 255));

				}
				else
				{
					oleDbCommand1.Parameters.Add("@clientmemo", dw_list.GetItemString(i, "clientmemo"));
				}
                if (dw_list.GetItemString(i, "email").Trim() == "")
                {
                    oleDbCommand1.Parameters.Add("@email", " ");
                }
                else if (dw_list.GetItemString(i, "email").Length > 100)
                {
                    oleDbCommand1.Parameters.Add("@email", dw_list.GetItemString(i, "email").Substring(0, 100));

                }
                else
                {
                    oleDbCommand1.Parameters.Add("@email", dw_list.GetItemString(i, "email"));
                }

                try
				{
					// A failed insert shows its message and the loop continues. Rows already
					// inserted stay, because no transaction wraps the batch.
					oleDbCommand1.ExecuteNonQuery();
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Message);
				}

				// A new command is built for each row, so each one is disposed inside the loop.
				oleDbCommand1.Dispose();
			}

			oleDbConnection1.Close();

			MessageBox.Show("저장하였습니다.", "obsatec 간편장부", System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Exclamation);
			// Set once the loop finishes, whether or not individual inserts reported errors.
			ib_saved = true;		
		}
		
		/// <summary>
		/// Returns ib_saved, which is true once saveDw has finished its insert loop at least once
		/// on this form instance.
		/// </summary>
		public bool checkSaved()
		{
			return ib_saved;
		}
	}
}
