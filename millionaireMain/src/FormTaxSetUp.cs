namespace millionaireMain
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.OleDb;

	/// <summary>
	/// Summary description for FormTaxSetUp.
	/// </summary>
	public class FormTaxSetUp : System.Windows.Forms.Form
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private ArrayList ial_icons = new ArrayList();
		private System.Windows.Forms.Label ilabel_this = new System.Windows.Forms.Label();
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private bool ib_retrieve			= false;
		private bool ib_toolbarChanged		= false;
		private bool ib_iconSelected		= false;
		private int  ii_iconSelected;
		private EventHandler k;

		public event EventHandler restartEvent 
		{
			add 
			{
				// Handlers are stored in k. Adding and removing take a lock on the form instance.
				lock(this) 
				{
					k += value;
				}
			}
			remove 
			{
				lock(this) 
				{
					k -= value;
				}
			}
		}
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox comboBoxNoteMemoIn;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.CheckBox checkBoxProjectIn;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.RadioButton radioButtonAutoTaxNoteInY;
		private System.Windows.Forms.RadioButton radioButtonAutoTaxNoteInN;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox comboBoxNoteMemoOut;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.RadioButton radioButtonAutoTaxNoteOutY;
		private System.Windows.Forms.RadioButton radioButtonAutoTaxNoteOutN;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.CheckBox checkBoxProjectOut;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ComboBox comboBoxCodeInIn;
		private System.Windows.Forms.ComboBox comboBoxCodeInOut;
		private System.Windows.Forms.ComboBox comboBoxCodeInIDInIn;
		private System.Windows.Forms.ComboBox comboBoxCodeInIDInOut;
		private System.Windows.Forms.ComboBox comboBoxCodeIn;
		private System.Windows.Forms.ComboBox comboBoxCodeOut;
		private System.Windows.Forms.ComboBox comboBoxCodeIDOut;
		private System.Windows.Forms.ComboBox comboBoxCodeIDIn;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.CheckBox checkBoxAutoPayNotOut;
		private System.Windows.Forms.CheckBox checkBoxAutoPayNotIn;

		public FormTaxSetUp()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Settings file is Millionaire.dtz, beside the executable when the default folder is
			// chosen, otherwise in the configured folder.
			string apppath		= System.Windows.Forms.Application.StartupPath;

			// 시스템 화일 경로 설정
			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				this.oleDbConnection1.ConnectionString	= "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + apppath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				this.oleDbConnection1.ConnectionString	= "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormTaxSetUp));
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelClose = new System.Windows.Forms.Label();
			this.labelSave = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxAutoPayNotOut = new System.Windows.Forms.CheckBox();
			this.comboBoxCodeIDIn = new System.Windows.Forms.ComboBox();
			this.comboBoxCodeIn = new System.Windows.Forms.ComboBox();
			this.checkBoxProjectIn = new System.Windows.Forms.CheckBox();
			this.comboBoxNoteMemoIn = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.radioButtonAutoTaxNoteInY = new System.Windows.Forms.RadioButton();
			this.radioButtonAutoTaxNoteInN = new System.Windows.Forms.RadioButton();
			this.label17 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkBoxAutoPayNotIn = new System.Windows.Forms.CheckBox();
			this.comboBoxCodeIDOut = new System.Windows.Forms.ComboBox();
			this.comboBoxCodeOut = new System.Windows.Forms.ComboBox();
			this.checkBoxProjectOut = new System.Windows.Forms.CheckBox();
			this.comboBoxNoteMemoOut = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.radioButtonAutoTaxNoteOutY = new System.Windows.Forms.RadioButton();
			this.radioButtonAutoTaxNoteOutN = new System.Windows.Forms.RadioButton();
			this.label13 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel6.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.labelClose);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.label19);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
			// 
			// labelClose
			// 
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Image = ((System.Drawing.Image)(resources.GetObject("labelClose.Image")));
			this.labelClose.Location = new System.Drawing.Point(703, 8);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(76, 20);
			this.labelClose.TabIndex = 130;
			this.labelClose.Text = "취  소";
			this.labelClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(781, 8);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 129;
			this.labelSave.Text = "저  장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.Location = new System.Drawing.Point(21, 12);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(396, 14);
			this.label19.TabIndex = 144;
			this.label19.Text = "영수증, 계산서, 세금계산서 입력시 간편 장부와 연동됩니다.";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(992, 628);
			this.panel1.TabIndex = 136;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBoxAutoPayNotOut);
			this.groupBox1.Controls.Add(this.comboBoxCodeIDIn);
			this.groupBox1.Controls.Add(this.comboBoxCodeIn);
			this.groupBox1.Controls.Add(this.checkBoxProjectIn);
			this.groupBox1.Controls.Add(this.comboBoxNoteMemoIn);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.panel3);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Location = new System.Drawing.Point(20, 26);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(409, 163);
			this.groupBox1.TabIndex = 23;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " [매입 증빙서] 등록시 간편 장부 연동시 기본값 ";
			// 
			// checkBoxAutoPayNotOut
			// 
			this.checkBoxAutoPayNotOut.Location = new System.Drawing.Point(13, 131);
			this.checkBoxAutoPayNotOut.Name = "checkBoxAutoPayNotOut";
			this.checkBoxAutoPayNotOut.Size = new System.Drawing.Size(343, 18);
			this.checkBoxAutoPayNotOut.TabIndex = 145;
			this.checkBoxAutoPayNotOut.Text = "미결금 존재시 미수/미결 대장에 등록";
			// 
			// comboBoxCodeIDIn
			// 
			this.comboBoxCodeIDIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCodeIDIn.Items.AddRange(new object[] {
																  "[VAT 포   함] 매출 - 매입",
																  "[VAT 미포함] 매출 - 매입"});
			this.comboBoxCodeIDIn.Location = new System.Drawing.Point(103, 267);
			this.comboBoxCodeIDIn.Name = "comboBoxCodeIDIn";
			this.comboBoxCodeIDIn.Size = new System.Drawing.Size(288, 20);
			this.comboBoxCodeIDIn.TabIndex = 144;
			this.comboBoxCodeIDIn.Visible = false;
			// 
			// comboBoxCodeIn
			// 
			this.comboBoxCodeIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCodeIn.Items.AddRange(new object[] {
																"[VAT 포   함] 매출 - 매입",
																"[VAT 미포함] 매출 - 매입"});
			this.comboBoxCodeIn.Location = new System.Drawing.Point(106, 62);
			this.comboBoxCodeIn.Name = "comboBoxCodeIn";
			this.comboBoxCodeIn.Size = new System.Drawing.Size(288, 20);
			this.comboBoxCodeIn.TabIndex = 3;
			// 
			// checkBoxProjectIn
			// 
			this.checkBoxProjectIn.Location = new System.Drawing.Point(13, 103);
			this.checkBoxProjectIn.Name = "checkBoxProjectIn";
			this.checkBoxProjectIn.Size = new System.Drawing.Size(343, 18);
			this.checkBoxProjectIn.TabIndex = 9;
			this.checkBoxProjectIn.Text = "관련 프로젝트 자동 검색 (미선택시 프로젝트 선택안함)";
			// 
			// comboBoxNoteMemoIn
			// 
			this.comboBoxNoteMemoIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxNoteMemoIn.Items.AddRange(new object[] {
																	"2/4 분기 (1 기 확정, 2 기 확정)",
																	"4/4 분기 (1 예정, 1 확정, 2 예정, 2 확정)"});
			this.comboBoxNoteMemoIn.Location = new System.Drawing.Point(112, 217);
			this.comboBoxNoteMemoIn.Name = "comboBoxNoteMemoIn";
			this.comboBoxNoteMemoIn.Size = new System.Drawing.Size(288, 20);
			this.comboBoxNoteMemoIn.TabIndex = 5;
			this.comboBoxNoteMemoIn.Visible = false;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(17, 222);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(89, 14);
			this.label8.TabIndex = 137;
			this.label8.Text = "기본 매입 상태";
			this.label8.Visible = false;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.radioButtonAutoTaxNoteInY);
			this.panel3.Controls.Add(this.radioButtonAutoTaxNoteInN);
			this.panel3.Location = new System.Drawing.Point(242, 26);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(160, 23);
			this.panel3.TabIndex = 1;
			// 
			// radioButtonAutoTaxNoteInY
			// 
			this.radioButtonAutoTaxNoteInY.Location = new System.Drawing.Point(4, 3);
			this.radioButtonAutoTaxNoteInY.Name = "radioButtonAutoTaxNoteInY";
			this.radioButtonAutoTaxNoteInY.Size = new System.Drawing.Size(70, 19);
			this.radioButtonAutoTaxNoteInY.TabIndex = 1;
			this.radioButtonAutoTaxNoteInY.Text = "연동함";
			this.radioButtonAutoTaxNoteInY.CheckedChanged += new System.EventHandler(this.radioButtonAutoNoteInY_CheckedChanged);
			// 
			// radioButtonAutoTaxNoteInN
			// 
			this.radioButtonAutoTaxNoteInN.Location = new System.Drawing.Point(83, 3);
			this.radioButtonAutoTaxNoteInN.Name = "radioButtonAutoTaxNoteInN";
			this.radioButtonAutoTaxNoteInN.Size = new System.Drawing.Size(76, 19);
			this.radioButtonAutoTaxNoteInN.TabIndex = 2;
			this.radioButtonAutoTaxNoteInN.Text = "연동 안함";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(11, 33);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(223, 15);
			this.label17.TabIndex = 4;
			this.label17.Text = "매입 증빙서 등록시 간편 장부에도 등록";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(11, 66);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(91, 13);
			this.label15.TabIndex = 0;
			this.label15.Text = "기본 매입 계정";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.checkBoxAutoPayNotIn);
			this.groupBox2.Controls.Add(this.comboBoxCodeIDOut);
			this.groupBox2.Controls.Add(this.comboBoxCodeOut);
			this.groupBox2.Controls.Add(this.checkBoxProjectOut);
			this.groupBox2.Controls.Add(this.comboBoxNoteMemoOut);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.panel6);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Location = new System.Drawing.Point(448, 26);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(409, 163);
			this.groupBox2.TabIndex = 143;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = " [매출 증빙서] 발행시 간편 장부 연동시 기본값 ";
			// 
			// checkBoxAutoPayNotIn
			// 
			this.checkBoxAutoPayNotIn.Location = new System.Drawing.Point(13, 131);
			this.checkBoxAutoPayNotIn.Name = "checkBoxAutoPayNotIn";
			this.checkBoxAutoPayNotIn.Size = new System.Drawing.Size(343, 18);
			this.checkBoxAutoPayNotIn.TabIndex = 145;
			this.checkBoxAutoPayNotIn.Text = "미수금 존재시 미수/미결 대장에 등록";
			// 
			// comboBoxCodeIDOut
			// 
			this.comboBoxCodeIDOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCodeIDOut.Items.AddRange(new object[] {
																   "[VAT 포   함] 매출 - 매입",
																   "[VAT 미포함] 매출 - 매입"});
			this.comboBoxCodeIDOut.Location = new System.Drawing.Point(104, 273);
			this.comboBoxCodeIDOut.Name = "comboBoxCodeIDOut";
			this.comboBoxCodeIDOut.Size = new System.Drawing.Size(288, 20);
			this.comboBoxCodeIDOut.TabIndex = 144;
			this.comboBoxCodeIDOut.Visible = false;
			// 
			// comboBoxCodeOut
			// 
			this.comboBoxCodeOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCodeOut.Items.AddRange(new object[] {
																 "[VAT 포   함] 매출 - 매입",
																 "[VAT 미포함] 매출 - 매입"});
			this.comboBoxCodeOut.Location = new System.Drawing.Point(106, 62);
			this.comboBoxCodeOut.Name = "comboBoxCodeOut";
			this.comboBoxCodeOut.Size = new System.Drawing.Size(288, 20);
			this.comboBoxCodeOut.TabIndex = 12;
			// 
			// checkBoxProjectOut
			// 
			this.checkBoxProjectOut.Location = new System.Drawing.Point(13, 103);
			this.checkBoxProjectOut.Name = "checkBoxProjectOut";
			this.checkBoxProjectOut.Size = new System.Drawing.Size(343, 18);
			this.checkBoxProjectOut.TabIndex = 18;
			this.checkBoxProjectOut.Text = "관련 프로젝트 자동 검색 (미선택시 프로젝트 선택안함)";
			// 
			// comboBoxNoteMemoOut
			// 
			this.comboBoxNoteMemoOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxNoteMemoOut.Items.AddRange(new object[] {
																	 "2/4 분기 (1 기 확정, 2 기 확정)",
																	 "4/4 분기 (1 예정, 1 확정, 2 예정, 2 확정)"});
			this.comboBoxNoteMemoOut.Location = new System.Drawing.Point(100, 212);
			this.comboBoxNoteMemoOut.Name = "comboBoxNoteMemoOut";
			this.comboBoxNoteMemoOut.Size = new System.Drawing.Size(288, 20);
			this.comboBoxNoteMemoOut.TabIndex = 14;
			this.comboBoxNoteMemoOut.Visible = false;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(5, 217);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(89, 14);
			this.label11.TabIndex = 137;
			this.label11.Text = "기본 매출 상태";
			this.label11.Visible = false;
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.radioButtonAutoTaxNoteOutY);
			this.panel6.Controls.Add(this.radioButtonAutoTaxNoteOutN);
			this.panel6.Location = new System.Drawing.Point(241, 26);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(160, 23);
			this.panel6.TabIndex = 10;
			// 
			// radioButtonAutoTaxNoteOutY
			// 
			this.radioButtonAutoTaxNoteOutY.Location = new System.Drawing.Point(4, 3);
			this.radioButtonAutoTaxNoteOutY.Name = "radioButtonAutoTaxNoteOutY";
			this.radioButtonAutoTaxNoteOutY.Size = new System.Drawing.Size(70, 19);
			this.radioButtonAutoTaxNoteOutY.TabIndex = 10;
			this.radioButtonAutoTaxNoteOutY.Text = "연동함";
			this.radioButtonAutoTaxNoteOutY.CheckedChanged += new System.EventHandler(this.radioButtonAutoNoteOutY_CheckedChanged);
			// 
			// radioButtonAutoTaxNoteOutN
			// 
			this.radioButtonAutoTaxNoteOutN.Location = new System.Drawing.Point(79, 3);
			this.radioButtonAutoTaxNoteOutN.Name = "radioButtonAutoTaxNoteOutN";
			this.radioButtonAutoTaxNoteOutN.Size = new System.Drawing.Size(76, 19);
			this.radioButtonAutoTaxNoteOutN.TabIndex = 11;
			this.radioButtonAutoTaxNoteOutN.Text = "연동 안함";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(11, 33);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(223, 15);
			this.label13.TabIndex = 4;
			this.label13.Text = "매출 증빙서 발행시 간편 장부에도 등록";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(11, 66);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(91, 13);
			this.label18.TabIndex = 0;
			this.label18.Text = "기본 매출 계정";
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// FormTaxSetUp
			// 
			this.ClientSize = new System.Drawing.Size(992, 664);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormTaxSetUp";
			this.ShowInTaskbar = false;
			this.Text = "거래내역관리 환경설정";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormTaxSetUp_Activated);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			loadData();
		}

		private void loadData()
		{
			string sql			= "";
			int li_pos			= 0;

			// 계정 항목 리스트 로딩
			loadCodeList();

			// 전표상태 리스트 로딩
			loadNoteMemo();

			// loadCodeList and loadNoteMemo each close the connection before returning, so it is
			// reopened here.
			if(this.oleDbConnection1.State == ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}
			
			sql =  " select ";
			sql += "		autoTaxNoteIn, autoTaxNoteOut, taxCodeIn, taxCodeOut, taxNoteMemoIn, taxNoteMemoOut, ";
			sql += "		taxProjectIn, taxProjectOut, taxAutoPayNotOut, taxAutoPayNotIn ";
			sql += " from ";
			sql += "		setUpTable ";

			oleDbCommand1	= new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
			OleDbDataReader dataReader	= oleDbCommand1.ExecuteReader();

			while (dataReader.Read())
			{
				// Every column must be non-null text, since GetString throws on DBNull. Flags are
				// stored as 'Y' or 'N', and anything other than "Y" reads as off. If setUpTable
				// has several rows, each one overwrites the controls and the last row wins.
				if(dataReader.GetString(0) == "Y")
				{
					this.radioButtonAutoTaxNoteInY.Checked = true;
				}
				else
				{
					this.radioButtonAutoTaxNoteInN.Checked = true;
				}
					
				if(dataReader.GetString(1) == "Y")
				{
					this.radioButtonAutoTaxNoteOutY.Checked = true;
				}
				else
				{
					this.radioButtonAutoTaxNoteOutN.Checked = true;
				}

				// Account combos are parallel pairs: the hidden ID combo holds codeid and the
				// visible one holds codeName at the same index, so the stored id is looked up in
				// the ID list and that index is applied to both. An unknown id falls back to the
				// first entry.
				li_pos = this.comboBoxCodeIDIn.Items.IndexOf(dataReader.GetString(2));
				if(li_pos < 0 && this.comboBoxCodeIDIn.Items.Count > 0)
				{
					li_pos = 0;
				}
				this.comboBoxCodeIDIn.SelectedIndex = li_pos;
				this.comboBoxCodeIn.SelectedIndex = li_pos;

				li_pos = this.comboBoxCodeIDOut.Items.IndexOf(dataReader.GetString(3));
				if(li_pos < 0 && this.comboBoxCodeIDOut.Items.Count > 0)
				{
					li_pos = 0;
				}
				this.comboBoxCodeIDOut.SelectedIndex = li_pos;
				this.comboBoxCodeOut.SelectedIndex = li_pos;

				// Index 0 is the "미선택" entry that loadNoteMemo always adds first, so an unknown or
				// missing status shows as not selected.
				li_pos = this.comboBoxNoteMemoIn.Items.IndexOf(dataReader.GetString(4));
				if(li_pos < 0)
				{
					li_pos = 0;
				}
				this.comboBoxNoteMemoIn.SelectedIndex = li_pos;

				li_pos = this.comboBoxNoteMemoOut.Items.IndexOf(dataReader.GetString(5));
				if(li_pos < 0)
				{
					li_pos = 0;
				}
				this.comboBoxNoteMemoOut.SelectedIndex = li_pos;

				if(dataReader.GetString(6) == "Y")
				{
					this.checkBoxProjectIn.Checked = true;
				}
				else
				{
					this.checkBoxProjectIn.Checked = false;
				}

				if(dataReader.GetString(7) == "Y")
				{
					this.checkBoxProjectOut.Checked = true;
				}
				else
				{
					this.checkBoxProjectOut.Checked = false;
				}

				if(dataReader.GetString(8) == "Y")
				{
					this.checkBoxAutoPayNotOut.Checked = true;
				}
				else
				{
					this.checkBoxAutoPayNotOut.Checked = false;
				}

				if(dataReader.GetString(9) == "Y")
				{
					this.checkBoxAutoPayNotIn.Checked = true;
				}
				else
				{
					this.checkBoxAutoPayNotIn.Checked = false;
				}
			}

			dataReader.Close();

			oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			// 간편 장부 연동시 비활성화 처리
			radioButtonAutoNoteInY_CheckedChanged(this, null);
			radioButtonAutoNoteOutY_CheckedChanged(this, null);
		}

		private void labelSave_Click(object sender, System.EventArgs e)
		{
			string sql			= "";

			if(this.oleDbConnection1.State == ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			if(this.comboBoxCodeIn.SelectedIndex < 0)
			{
				MessageBox.Show("[매입 증빙서 등록] 란의 [기본 매입 계정] 을 선택해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if(this.comboBoxCodeOut.SelectedIndex < 0)
			{
				MessageBox.Show("[매출 증빙서 발행] 란의 [기본 매출 계정] 을 선택해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Only the visible name combos are edited by the user. The hidden ID combos are synced
			// to the same index before their codeid values are read as parameters below.
			this.comboBoxCodeIDOut.SelectedIndex = this.comboBoxCodeOut.SelectedIndex;
			this.comboBoxCodeIDIn.SelectedIndex = this.comboBoxCodeIn.SelectedIndex;

			// No WHERE clause, so every row of setUpTable gets these values.
			sql =  " update ";
			sql += "		setUpTable ";
			sql += " set ";

			if(this.radioButtonAutoTaxNoteInY.Checked == true)
			{
				sql += "		autoTaxNoteIn = 'Y', ";
			}
			else
			{
				sql += "		autoTaxNoteIn = 'N', ";
			}

			if(this.radioButtonAutoTaxNoteOutY.Checked == true)
			{
				sql += "		autoTaxNoteOut = 'Y', ";
			}
			else
			{
				sql += "		autoTaxNoteOut = 'N', ";
			}

			// Jet binds '?' markers by position, not by name. The AddWithValue calls below must
			// stay in this order.
			sql += "		taxCodeIn = ?, ";
			sql += "		taxCodeOut = ?, ";
			sql += "		taxNoteMemoIn = ?, ";
			sql += "		taxNoteMemoOut = ?, ";

			// The purchase group's checkbox is checkBoxAutoPayNotOut and writes taxAutoPayNotOut.
			// The sales group's checkbox is checkBoxAutoPayNotIn and writes taxAutoPayNotIn.
			// loadData reads the same pairing.
			if(this.checkBoxAutoPayNotIn.Checked == true)
			{
				sql += "		taxAutoPayNotIn = 'Y', ";
			}
			else
			{
				sql += "		taxAutoPayNotIn = 'N', ";
			}

			if(this.checkBoxAutoPayNotOut.Checked == true)
			{
				sql += "		taxAutoPayNotOut = 'Y', ";
			}
			else
			{
				sql += "		taxAutoPayNotOut = 'N', ";
			}

			if(this.checkBoxProjectIn.Checked == true)
			{
				sql += "		taxProjectIn = 'Y', ";
			}
			else
			{
				sql += "		taxProjectIn = 'N', ";
			}

			if(this.checkBoxProjectOut.Checked == true)
			{
				// Last SET item, so it has no trailing comma.
				sql += "		taxProjectOut = 'Y' ";
			}
			else
			{
				sql += "		taxProjectOut = 'N' ";
			}

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@taxCodeIn", this.comboBoxCodeIDIn.SelectedItem.ToString());
			oleDbCommand1.Parameters.AddWithValue("@taxCodeOut", this.comboBoxCodeIDOut.SelectedItem.ToString());
			oleDbCommand1.Parameters.AddWithValue("@taxNoteMemoIn", this.comboBoxNoteMemoIn.SelectedItem.ToString());
			oleDbCommand1.Parameters.AddWithValue("@taxNoteMemoOut", this.comboBoxNoteMemoOut.SelectedItem.ToString());

			// A failed update only shows the exception text and is not rethrown.
			try
			{
				oleDbCommand1.ExecuteNonQuery();
			}
			catch(System.Exception e1)
			{
				MessageBox.Show(e1.Message);
			}

			oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
			MessageBox.Show("환경 설정을 저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void labelClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void loadNoteMemo()
		{
			if(this.oleDbConnection1.State == ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			try
			{
				string sql;
				sql =  " select ";
				sql += "		s_name ";
				sql += "	from ";
				sql += "		statusTable ";
				sql += " where ";
				sql += "		s_visible = 'Y' ";
				sql += " order by ";
				sql += "		s_name asc";
			
				oleDbCommand1				= new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
				OleDbDataReader dataReader	= oleDbCommand1.ExecuteReader();
				this.comboBoxNoteMemoIn.Items.Clear();
				this.comboBoxNoteMemoOut.Items.Clear();

				// "미선택" is always at index 0, ahead of the visible statuses sorted by name.
				this.comboBoxNoteMemoIn.Items.Add("미선택");
				this.comboBoxNoteMemoOut.Items.Add("미선택");

				while (dataReader.Read())
				{
					this.comboBoxNoteMemoIn.Items.Add(dataReader.GetString(0));
					this.comboBoxNoteMemoOut.Items.Add(dataReader.GetString(0));
				}
			
				dataReader.Close();
				oleDbCommand1.Dispose();
			}
			catch (System.Exception e)
			{
				string message = e.Message;
			}

			this.oleDbConnection1.Close();
	
		}

		private void loadCodeList()
		{
			if(this.oleDbConnection1.State == ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			string sql;
			try
			{
				sql =  " select ";
				sql += "		codeid, codeName ";
				sql += "	from ";
				sql += "		codeManager ";
				sql += " where ";
				sql += "		codeVisible = 'Y' ";
				sql += "		and codeType = '1' ";
				sql += " order by ";
				sql += "		codeName asc";
			
				oleDbCommand1				= new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
				OleDbDataReader dataReader	= oleDbCommand1.ExecuteReader();
				// Clear replaces the designer-set items. The "Out" (sales) pair takes codeType '1'
				// and the "In" (purchase) pair takes codeType '2', both sorted by codeName.
				this.comboBoxCodeOut.Items.Clear();
				this.comboBoxCodeIDOut.Items.Clear();

				while (dataReader.Read())
				{
					// Both combos are filled from the same row so their indexes stay aligned.
					this.comboBoxCodeOut.Items.Add(dataReader.GetString(1));
					this.comboBoxCodeIDOut.Items.Add(dataReader.GetString(0));
				}
			
				dataReader.Close();
				oleDbCommand1.Dispose();
			}
			catch (System.Exception e)
			{
				string message = e.Message;
			}

			try
			{
				sql =  " select ";
				sql += "		codeid, codeName ";
				sql += "	from ";
				sql += "		codeManager ";
				sql += " where ";
				sql += "		codeVisible = 'Y' ";
				sql += "		and codeType = '2' ";
				sql += " order by ";
				sql += "		codeName asc";
			
				oleDbCommand1				= new System.Data.OleDb.OleDbCommand(sql, this.oleDbConnection1);
				OleDbDataReader dataReader	= oleDbCommand1.ExecuteReader();
				this.comboBoxCodeIn.Items.Clear();
				this.comboBoxCodeIDIn.Items.Clear();

				while (dataReader.Read())
				{
					this.comboBoxCodeIn.Items.Add(dataReader.GetString(1));
					this.comboBoxCodeIDIn.Items.Add(dataReader.GetString(0));
				}
			
				dataReader.Close();
				oleDbCommand1.Dispose();
			}
			catch (System.Exception e)
			{
				string message = e.Message;
			}

			this.oleDbConnection1.Close();

		}

		private void FormTaxSetUp_Activated(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The purchase-side controls, including checkBoxAutoPayNotOut, are usable only while
		/// posting to the ledger is on. Their values are still saved when disabled.
		/// </summary>
		private void radioButtonAutoNoteInY_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonAutoTaxNoteInY.Checked == true)
			{
				this.comboBoxCodeIn.Enabled = true;
				this.comboBoxNoteMemoIn.Enabled = true;
				this.checkBoxProjectIn.Enabled = true;
				this.checkBoxAutoPayNotOut.Enabled = true;
			}
			else
			{
				this.comboBoxCodeIn.Enabled = false;
				this.comboBoxNoteMemoIn.Enabled = false;
				this.checkBoxProjectIn.Enabled = false;
				this.checkBoxAutoPayNotOut.Enabled = false;
			}
		}

		/// <summary>
		/// Same rule for the sales side, including checkBoxAutoPayNotIn.
		/// </summary>
		private void radioButtonAutoNoteOutY_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonAutoTaxNoteOutY.Checked == true)
			{
				this.comboBoxCodeOut.Enabled = true;
				this.comboBoxNoteMemoOut.Enabled = true;
				this.checkBoxProjectOut.Enabled = true;
				this.checkBoxAutoPayNotIn.Enabled = true;
			}
			else
			{
				this.comboBoxCodeOut.Enabled = false;
				this.comboBoxNoteMemoOut.Enabled = false;
				this.checkBoxProjectOut.Enabled = false;
				this.checkBoxAutoPayNotIn.Enabled = false;
			}
		}

	}
}
