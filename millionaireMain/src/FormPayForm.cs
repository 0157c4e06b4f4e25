/*
 * This window edits the column captions of payroll register layouts. Each layout is one row of
 * payTitleTable in a Jet OLE DB database, keyed by pTitle. loadTypeNames fills the combo box with
 * the layout names, and choosing a layout runs comboBoxList_SelectedIndexChanged, which sets which
 * boxes are editable and calls loadData to fill the sixteen caption boxes. The save, add and
 * delete handlers each open the shared connection, run one parameterized command, close it, and
 * then ask the MDI parent to reload its pay titles. ii_selectedType holds the selected position so
 * a reload of the list can restore it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace millionaireMain
{
	/// <summary>
	/// Sixteen text boxes map in fixed order to the columns p1–p6, t1, t2 and m1–m8. The same order
	/// is used for reading and for writing.
	/// </summary>
	public class FormPayForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Panel panel1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		
		private bool ib_retrieve;
		/// <summary>
		/// Holds the combo box index of the current layout. It is written on every selection change
		/// and read back by loadTypeNames after the list is rebuilt.
		/// </summary>
		private int  ii_selectedType;
		
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBoxP5;
		private System.Windows.Forms.TextBox textBoxT1;
		private System.Windows.Forms.TextBox textBoxP2;
		private System.Windows.Forms.TextBox textBoxP3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox textBoxP1;
		private System.Windows.Forms.TextBox textBoxP4;
		private System.Windows.Forms.TextBox textBoxT2;
		private System.Windows.Forms.TextBox textBoxP6;
		private System.Windows.Forms.TextBox textBoxM1;
		private System.Windows.Forms.TextBox textBoxM2;
		private System.Windows.Forms.TextBox textBoxM3;
		private System.Windows.Forms.TextBox textBoxM4;
		private System.Windows.Forms.TextBox textBoxM5;
		private System.Windows.Forms.TextBox textBoxM6;
		private System.Windows.Forms.TextBox textBoxM7;
		private System.Windows.Forms.TextBox textBoxM8;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelMinus1;
		private System.Windows.Forms.Label labelMinus2;
		private System.Windows.Forms.ComboBox comboBoxList;
		private System.Windows.Forms.TextBox textBoxNewName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelAddType;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormPayForm()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			
			string	ls_CurPath;
			
			ls_CurPath = Application.StartupPath;
			
			// When is_dbFolder holds the literal default-folder marker, the database file is
			// looked for in the application's startup directory. Any other value is used as the
			// folder path.
			if(millionaireMain.is_dbFolder == "기본 폴더") {
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_CurPath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			} else {
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormPayForm));
			this.panel2 = new System.Windows.Forms.Panel();
			this.textBoxNewName = new System.Windows.Forms.TextBox();
			this.labelAddType = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Label();
			this.comboBoxList = new System.Windows.Forms.ComboBox();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelMinus1 = new System.Windows.Forms.Label();
			this.textBoxP5 = new System.Windows.Forms.TextBox();
			this.textBoxT1 = new System.Windows.Forms.TextBox();
			this.textBoxP2 = new System.Windows.Forms.TextBox();
			this.textBoxP3 = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.labelMinus2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxM8 = new System.Windows.Forms.TextBox();
			this.textBoxM7 = new System.Windows.Forms.TextBox();
			this.textBoxM3 = new System.Windows.Forms.TextBox();
			this.textBoxM6 = new System.Windows.Forms.TextBox();
			this.textBoxM5 = new System.Windows.Forms.TextBox();
			this.textBoxM4 = new System.Windows.Forms.TextBox();
			this.textBoxM2 = new System.Windows.Forms.TextBox();
			this.textBoxM1 = new System.Windows.Forms.TextBox();
			this.textBoxP6 = new System.Windows.Forms.TextBox();
			this.textBoxT2 = new System.Windows.Forms.TextBox();
			this.textBoxP4 = new System.Windows.Forms.TextBox();
			this.textBoxP1 = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label8 = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.label2 = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DarkGray;
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.textBoxNewName);
			this.panel2.Controls.Add(this.labelAddType);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.labelDelete);
			this.panel2.Controls.Add(this.comboBoxList);
			this.panel2.Controls.Add(this.labelSave);
			this.panel2.Controls.Add(this.labelMinus1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(992, 36);
			this.panel2.TabIndex = 135;
			// 
			// textBoxNewName
			// 
			this.textBoxNewName.Location = new System.Drawing.Point(527, 8);
			this.textBoxNewName.Name = "textBoxNewName";
			this.textBoxNewName.Size = new System.Drawing.Size(114, 21);
			this.textBoxNewName.TabIndex = 132;
			this.textBoxNewName.Text = "";
			// 
			// labelAddType
			// 
			this.labelAddType.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelAddType.Image = ((System.Drawing.Image)(resources.GetObject("labelAddType.Image")));
			this.labelAddType.Location = new System.Drawing.Point(645, 8);
			this.labelAddType.Name = "labelAddType";
			this.labelAddType.Size = new System.Drawing.Size(76, 20);
			this.labelAddType.TabIndex = 134;
			this.labelAddType.Text = "새로 추가";
			this.labelAddType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAddType.Click += new System.EventHandler(this.labelAddType_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(391, 12);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(141, 16);
			this.label3.TabIndex = 133;
			this.label3.Text = "추가할 급여 대장 이름 :";
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
			this.labelDelete.Location = new System.Drawing.Point(257, 7);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(76, 20);
			this.labelDelete.TabIndex = 131;
			this.labelDelete.Text = "삭 제";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			// 
			// comboBoxList
			// 
			this.comboBoxList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxList.Location = new System.Drawing.Point(121, 8);
			this.comboBoxList.Name = "comboBoxList";
			this.comboBoxList.Size = new System.Drawing.Size(134, 20);
			this.comboBoxList.TabIndex = 130;
			this.comboBoxList.SelectedIndexChanged += new System.EventHandler(this.comboBoxList_SelectedIndexChanged);
			// 
			// labelSave
			// 
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Image = ((System.Drawing.Image)(resources.GetObject("labelSave.Image")));
			this.labelSave.Location = new System.Drawing.Point(727, 8);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(76, 20);
			this.labelSave.TabIndex = 129;
			this.labelSave.Text = "저 장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// labelMinus1
			// 
			this.labelMinus1.BackColor = System.Drawing.Color.Transparent;
			this.labelMinus1.Location = new System.Drawing.Point(21, 12);
			this.labelMinus1.Name = "labelMinus1";
			this.labelMinus1.Size = new System.Drawing.Size(102, 16);
			this.labelMinus1.TabIndex = 19;
			this.labelMinus1.Text = "선택 급여 대장 :";
			// 
			// textBoxP5
			// 
			this.textBoxP5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(255)), ((System.Byte)(225)));
			this.textBoxP5.ForeColor = System.Drawing.Color.Black;
			this.textBoxP5.Location = new System.Drawing.Point(94, 51);
			this.textBoxP5.MaxLength = 12;
			this.textBoxP5.Name = "textBoxP5";
			this.textBoxP5.Size = new System.Drawing.Size(66, 21);
			this.textBoxP5.TabIndex = 16;
			this.textBoxP5.Text = "";
			this.textBoxP5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxT1
			// 
			this.textBoxT1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(255)), ((System.Byte)(225)));
			this.textBoxT1.ForeColor = System.Drawing.Color.Black;
			this.textBoxT1.Location = new System.Drawing.Point(234, 28);
			this.textBoxT1.MaxLength = 12;
			this.textBoxT1.Name = "textBoxT1";
			this.textBoxT1.Size = new System.Drawing.Size(66, 21);
			this.textBoxT1.TabIndex = 14;
			this.textBoxT1.Text = "";
			this.textBoxT1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxP2
			// 
			this.textBoxP2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(255)), ((System.Byte)(225)));
			this.textBoxP2.ForeColor = System.Drawing.Color.Black;
			this.textBoxP2.Location = new System.Drawing.Point(94, 28);
			this.textBoxP2.MaxLength = 10;
			this.textBoxP2.Name = "textBoxP2";
			this.textBoxP2.Size = new System.Drawing.Size(66, 21);
			this.textBoxP2.TabIndex = 12;
			this.textBoxP2.Text = "";
			this.textBoxP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxP3
			// 
			this.textBoxP3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(255)), ((System.Byte)(225)));
			this.textBoxP3.ForeColor = System.Drawing.Color.Black;
			this.textBoxP3.Location = new System.Drawing.Point(164, 28);
			this.textBoxP3.MaxLength = 12;
			this.textBoxP3.Name = "textBoxP3";
			this.textBoxP3.Size = new System.Drawing.Size(66, 21);
			this.textBoxP3.TabIndex = 13;
			this.textBoxP3.Text = "";
			this.textBoxP3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(992, 482);
			this.panel1.TabIndex = 136;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label2);
			this.panel3.Controls.Add(this.label4);
			this.panel3.Controls.Add(this.labelMinus2);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.textBoxM8);
			this.panel3.Controls.Add(this.textBoxM7);
			this.panel3.Controls.Add(this.textBoxM3);
			this.panel3.Controls.Add(this.textBoxM6);
			this.panel3.Controls.Add(this.textBoxM5);
			this.panel3.Controls.Add(this.textBoxM4);
			this.panel3.Controls.Add(this.textBoxM2);
			this.panel3.Controls.Add(this.textBoxM1);
			this.panel3.Controls.Add(this.textBoxP6);
			this.panel3.Controls.Add(this.textBoxT2);
			this.panel3.Controls.Add(this.textBoxP4);
			this.panel3.Controls.Add(this.textBoxP1);
			this.panel3.Controls.Add(this.textBoxP2);
			this.panel3.Controls.Add(this.textBoxP3);
			this.panel3.Controls.Add(this.textBoxT1);
			this.panel3.Controls.Add(this.textBoxP5);
			this.panel3.Controls.Add(this.pictureBox1);
			this.panel3.Controls.Add(this.label8);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(992, 482);
			this.panel3.TabIndex = 26;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(18, 357);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(462, 18);
			this.label4.TabIndex = 21;
			this.label4.Text = "3) 급여 대장 새로 추가시에 총 5 개 양식의 급여 대장을 관리할 수 있습니다.";
			// 
			// labelMinus2
			// 
			this.labelMinus2.BackColor = System.Drawing.Color.Transparent;
			this.labelMinus2.Location = new System.Drawing.Point(18, 386);
			this.labelMinus2.Name = "labelMinus2";
			this.labelMinus2.Size = new System.Drawing.Size(756, 16);
			this.labelMinus2.TabIndex = 20;
			this.labelMinus2.Text = "4) [기본 급여 대장] 외에 새로 추가한 급여 대장은 공제액 등이 자동 계산되지 않으며 사업장에서 모든 필드를 직접 관리합니다.";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(18, 328);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(462, 18);
			this.label1.TabIndex = 18;
			this.label1.Text = "2) 4 대 보험에 대한 요율은 [공제 비율 관리] 에서 조정 가능합니다.";
			// 
			// textBoxM8
			// 
			this.textBoxM8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(255)), ((System.Byte)(225)));
			this.textBoxM8.Location = new System.Drawing.Point(583, 51);
			this.textBoxM8.Name = "textBoxM8";
			this.textBoxM8.Size = new System.Drawing.Size(66, 21);
			this.textBoxM8.TabIndex = 26;
			this.textBoxM8.Text = "textBox10";
			this.textBoxM8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxM7
			// 
			this.textBoxM7.BackColor = System.Drawing.Color.White;
			this.textBoxM7.Enabled = false;
			this.textBoxM7.Location = new System.Drawing.Point(584, 28);
			this.textBoxM7.Name = "textBoxM7";
			this.textBoxM7.Size = new System.Drawing.Size(66, 21);
			this.textBoxM7.TabIndex = 22;
			this.textBoxM7.Text = "textBox7";
			this.textBoxM7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxM3
			// 
			this.textBoxM3.BackColor = System.Drawing.Color.White;
			this.textBoxM3.Enabled = false;
			this.textBoxM3.Location = new System.Drawing.Point(514, 28);
			this.textBoxM3.Name = "textBoxM3";
			this.textBoxM3.Size = new System.Drawing.Size(66, 21);
			this.textBoxM3.TabIndex = 21;
			this.textBoxM3.Text = "textBox7";
			this.textBoxM3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxM6
			// 
			this.textBoxM6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(255)), ((System.Byte)(225)));
			this.textBoxM6.Location = new System.Drawing.Point(514, 51);
			this.textBoxM6.Name = "textBoxM6";
			this.textBoxM6.Size = new System.Drawing.Size(66, 21);
			this.textBoxM6.TabIndex = 25;
			this.textBoxM6.Text = "textBox10";
			this.textBoxM6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxM5
			// 
			this.textBoxM5.BackColor = System.Drawing.Color.White;
			this.textBoxM5.Enabled = false;
			this.textBoxM5.Location = new System.Drawing.Point(445, 51);
			this.textBoxM5.Name = "textBoxM5";
			this.textBoxM5.Size = new System.Drawing.Size(66, 21);
			this.textBoxM5.TabIndex = 24;
			this.textBoxM5.Text = "textBox9";
			this.textBoxM5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxM4
			// 
			this.textBoxM4.BackColor = System.Drawing.Color.White;
			this.textBoxM4.Enabled = false;
			this.textBoxM4.Location = new System.Drawing.Point(375, 51);
			this.textBoxM4.Name = "textBoxM4";
			this.textBoxM4.Size = new System.Drawing.Size(66, 21);
			this.textBoxM4.TabIndex = 23;
			this.textBoxM4.Text = "textBox8";
			this.textBoxM4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxM2
			// 
			this.textBoxM2.BackColor = System.Drawing.Color.White;
			this.textBoxM2.Enabled = false;
			this.textBoxM2.Location = new System.Drawing.Point(445, 28);
			this.textBoxM2.Name = "textBoxM2";
			this.textBoxM2.Size = new System.Drawing.Size(66, 21);
			this.textBoxM2.TabIndex = 20;
			this.textBoxM2.Text = "textBox6";
			this.textBoxM2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxM2.TextChanged += new System.EventHandler(this.textBox6_TextChanged);
			// 
			// textBoxM1
			// 
			this.textBoxM1.BackColor = System.Drawing.Color.White;
			this.textBoxM1.Enabled = false;
			this.textBoxM1.Location = new System.Drawing.Point(375, 28);
			this.textBoxM1.Name = "textBoxM1";
			this.textBoxM1.Size = new System.Drawing.Size(66, 21);
			this.textBoxM1.TabIndex = 19;
			this.textBoxM1.Text = "textBox5";
			this.textBoxM1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxP6
			// 
			this.textBoxP6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(255)), ((System.Byte)(225)));
			this.textBoxP6.Location = new System.Drawing.Point(164, 51);
			this.textBoxP6.Name = "textBoxP6";
			this.textBoxP6.Size = new System.Drawing.Size(66, 21);
			this.textBoxP6.TabIndex = 17;
			this.textBoxP6.Text = "textBox4";
			this.textBoxP6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxT2
			// 
			this.textBoxT2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(255)), ((System.Byte)(225)));
			this.textBoxT2.Location = new System.Drawing.Point(234, 51);
			this.textBoxT2.Name = "textBoxT2";
			this.textBoxT2.Size = new System.Drawing.Size(66, 21);
			this.textBoxT2.TabIndex = 18;
			this.textBoxT2.Text = "textBox3";
			this.textBoxT2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxP4
			// 
			this.textBoxP4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(255)), ((System.Byte)(225)));
			this.textBoxP4.Location = new System.Drawing.Point(24, 51);
			this.textBoxP4.Name = "textBoxP4";
			this.textBoxP4.Size = new System.Drawing.Size(66, 21);
			this.textBoxP4.TabIndex = 15;
			this.textBoxP4.Text = "textBox2";
			this.textBoxP4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxP1
			// 
			this.textBoxP1.BackColor = System.Drawing.Color.White;
			this.textBoxP1.Enabled = false;
			this.textBoxP1.Location = new System.Drawing.Point(24, 28);
			this.textBoxP1.Name = "textBoxP1";
			this.textBoxP1.Size = new System.Drawing.Size(66, 21);
			this.textBoxP1.TabIndex = 11;
			this.textBoxP1.Text = "차량유지비";
			this.textBoxP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Location = new System.Drawing.Point(22, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(700, 266);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(18, 299);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(462, 18);
			this.label8.TabIndex = 0;
			this.label8.Text = "1) 급여 대장의 양식을 재설정합니다. (연두색 영역)";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "JPG 파일|*.JPG";
			this.openFileDialog1.Title = "도장 이미지 등록 (이미지 사이즈 114 x 114 픽셀)";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(18, 418);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(734, 33);
			this.label2.TabIndex = 27;
			this.label2.Text = "5) [기본 급여 대장] 에서 비과세 영역의 명칭은 바꿀 수 있지만 첫번째 칸은 식비 컬럼, 두번째 칸은 차량지원비 컬럼으로 지정되어 비과세로 계산됩니다.";
			// 
			// FormPayForm
			// 
			this.ClientSize = new System.Drawing.Size(992, 518);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormPayForm";
			this.ShowInTaskbar = false;
			this.Text = "급여 대장 양식 관리";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormCodeManager_Load);
			this.Activated += new System.EventHandler(this.FormPayForm_Activated);
			this.Deactivate += new System.EventHandler(this.FormPayForm_Deactivate);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// loadTypeNames already selects an item by its remembered index. The name lookup then
		/// moves the selection to the base register. If that name is missing, IndexOf returns -1
		/// and the selection is cleared.
		/// </summary>
		private void FormCodeManager_Load(object sender, System.EventArgs e)
		{
			loadTypeNames();
			
			int		li_index;
			
			li_index = comboBoxList.Items.IndexOf("기본 급여 대장");
			
			comboBoxList.SelectedIndex = li_index;
		}
		
		/// <summary>
		/// Fills the caption boxes from the row whose pTitle equals the selected item, column i
		/// going to the i-th box in the select list. If several rows match, the last one read wins.
		/// If none match, the boxes keep their earlier text.
		/// </summary>
		private void loadData()
		{
			string ls_sql = "";
			
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				oleDbConnection1.Open();
			}
			
			ls_sql = " select ";
			ls_sql += "		p1,p2,p3,p4,p5,p6,t1,t2,m1,m2,m3,m4,m5,m6, m7, m8 ";
			ls_sql += "	from ";
			ls_sql += "		payTitleTable ";
			ls_sql += "	where ";
			ls_sql += "		pTitle = ? ";
			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// OLE DB binds ? placeholders by position, not by parameter name, so only the order of
			// added parameters matters.
			oleDbCommand1.Parameters.AddWithValue("@pTitle", comboBoxList.SelectedItem.ToString());
			
			OleDbDataReader		myadapter = oleDbCommand1.ExecuteReader();
			
			try {
				// GetString throws when a column holds a database null. The catch then shows the
				// message, and boxes assigned before that column keep their new text.
				while(myadapter.Read()) {
					textBoxP1.Text = myadapter.GetString(0);
					textBoxP2.Text = myadapter.GetString(1);
					textBoxP3.Text = myadapter.GetString(2);
					textBoxP4.Text = myadapter.GetString(3);
					textBoxP5.Text = myadapter.GetString(4);
					textBoxP6.Text = myadapter.GetString(5);
					textBoxT1.Text = myadapter.GetString(6);
					textBoxT2.Text = myadapter.GetString(7);
					textBoxM1.Text = myadapter.GetString(8);
					textBoxM2.Text = myadapter.GetString(9);
					textBoxM3.Text = myadapter.GetString(10);
					textBoxM4.Text = myadapter.GetString(11);
					textBoxM5.Text = myadapter.GetString(12);
					textBoxM6.Text = myadapter.GetString(13);
					textBoxM7.Text = myadapter.GetString(14);
					textBoxM8.Text = myadapter.GetString(15);
				}
			} catch(Exception e) {
				MessageBox.Show(e.Message);
			}
			
			myadapter.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Builds one UPDATE that sets all sixteen columns of the selected layout's row. A box
		/// whose trimmed text is non-blank gets a ? placeholder, and its untrimmed text is queued
		/// in la_values. A blank box is written as a literal single space with no parameter. For
		/// example, with P1 "Bonus" and P2 blank, the SQL begins "P1 = ?, P2 = ' '," and la_values
		/// starts with "Bonus".
		/// </summary>
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			string	ls_sql = "";
			ArrayList	la_values = new ArrayList();
			
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				oleDbConnection1.Open();
			}
			
			ls_sql = " update ";
			ls_sql += "		payTitleTable ";
			ls_sql += "	set ";
			
			if(textBoxP1.Text.Trim() != "") {
				ls_sql += "		P1 = ?, ";
				la_values.Add(textBoxP1.Text);
			} else {
				ls_sql += "		P1 = ' ', ";
			}
			if(textBoxP2.Text.Trim() != "") {
				ls_sql += "		P2 = ?, ";
				la_values.Add(textBoxP2.Text);
			} else {
				ls_sql += "		P2 = ' ', ";
			}
			if(textBoxP3.Text.Trim() != "") {
				ls_sql += "		P3 = ?, ";
				la_values.Add(textBoxP3.Text);
			} else {
				ls_sql += "		P3 = ' ', ";
			}
			if(textBoxP4.Text.Trim() != "") {
				ls_sql += "		P4 = ?, ";
				la_values.Add(textBoxP4.Text);
			} else {
				ls_sql += "		P4 = ' ', ";
			}
			if(textBoxP5.Text.Trim() != "") {
				ls_sql += "		P5 = ?, ";
				la_values.Add(textBoxP5.Text);
			} else {
				ls_sql += "		P5 = ' ', ";
			}
			if(textBoxP6.Text.Trim() != "") {
				ls_sql += "		P6 = ?, ";
				la_values.Add(textBoxP6.Text);
			} else {
				ls_sql += "		P6 = ' ', ";
			}
			if(textBoxT1.Text.Trim() != "") {
				ls_sql += "		T1 = ?, ";
				la_values.Add(textBoxT1.Text);
			} else {
				ls_sql += "		T1 = ' ', ";
			}
			if(textBoxT2.Text.Trim() != "") {
				ls_sql += "		T2 = ?, ";
				la_values.Add(textBoxT2.Text);
			} else {
				ls_sql += "		T2 = ' ', ";
			}
			if(textBoxM1.Text.Trim() != "") {
				ls_sql += "		M1 = ?, ";
				la_values.Add(textBoxM1.Text);
			} else {
				ls_sql += "		M1 = ' ', ";
			}
			if(textBoxM2.Text.Trim() != "") {
				ls_sql += "		M2 = ?, ";
				la_values.Add(textBoxM2.Text);
			} else {
				ls_sql += "		M2 = ' ', ";
			}
			if(textBoxM3.Text.Trim() != "") {
				ls_sql += "		M3 = ?, ";
				la_values.Add(textBoxM3.Text);
			} else {
				ls_sql += "		M3 = ' ', ";
			}
			if(textBoxM4.Text.Trim() != "") {
				ls_sql += "		M4 = ?, ";
				la_values.Add(textBoxM4.Text);
			} else {
				ls_sql += "		M4 = ' ', ";
			}
			if(textBoxM5.Text.Trim() != "") {
				ls_sql += "		M5 = ?, ";
				la_values.Add(textBoxM5.Text);
			} else {
				ls_sql += "		M5 = ' ', ";
			}
			if(textBoxM6.Text.Trim() != "") {
				ls_sql += "		M6 = ?, ";
				la_values.Add(textBoxM6.Text);
			} else {
				ls_sql += "		M6 = ' ', ";
			}
			if(textBoxM7.Text.Trim() != "") {
				ls_sql += "		M7 = ?, ";
				la_values.Add(textBoxM7.Text);
			} else {
				ls_sql += "		M7 = ' ', ";
			}

			// M8 is the last assignment, so it has no trailing comma before the where clause.
			if(textBoxM8.Text.Trim() != "") {
				ls_sql += "		M8 = ? ";
				la_values.Add(textBoxM8.Text);
			} else {
				ls_sql += "		M8 = ' ' ";
			}
			ls_sql += " where ";
			ls_sql += "		pTitle = ? ";
			// The layout name is queued last because its placeholder is the last ? in the SQL
			// text.
			la_values.Add(comboBoxList.SelectedItem.ToString());
			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// The @p0, @p1 names only label the parameters. Binding follows the order of
			// la_values, which matches the order of ? in the statement.
			for(int i = 0; i < la_values.Count; i++) {
				oleDbCommand1.Parameters.AddWithValue("@p" + i, la_values[i]);
			}
			
			// On failure both messages are shown, the connection is closed, and the method returns
			// without the success message or the parent reload.
			try {
				oleDbCommand1.ExecuteNonQuery();
			} catch(Exception ex) {
				MessageBox.Show(ex.Message);
				MessageBox.Show("양식명에는 따옴표 등 특수 문자를 입력하지마십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				oleDbConnection1.Close();
				return;
			}
			
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			// After a successful update, the MDI parent, which must be a millionaireMain, reloads
			// its pay titles.
			MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			
			((millionaireMain)MdiParent).reloadPayTitle();
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			
		}

		private void FormPayForm_Activated(object sender, System.EventArgs e)
		{
			
		}

		private void FormPayForm_Deactivate(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Wired to textBoxM2.TextChanged. It has no body.
		/// </summary>
		private void textBox6_TextChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Adds a layout row that holds only its name. The name is trimmed and stripped of
		/// apostrophes before the duplicate check and the insert, so both use the same value. The
		/// check is exact, case-sensitive equality against every listed name. A blank name passes
		/// it.
		/// </summary>
		private void labelAddType_Click(object sender, System.EventArgs e)
		{
			string	ls_sql = "";
			
			for(int i = 0; i < comboBoxList.Items.Count; i++) {
				if(comboBoxList.Items[i].ToString() == textBoxNewName.Text.Trim().Replace("'", "")) {
					MessageBox.Show("같은 이름으로 생성된 급여 대장 양식이 있습니다.\r\n\r\n이름을 확인 후 다시 [새로 추가] 버튼을 클릭해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				oleDbConnection1.Open();
			}
			
			ls_sql = "  insert into payTitleTable ";
			ls_sql += "		(pTitle) ";
			ls_sql += "	values ";
			ls_sql += "		(?) ";
			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@pTitle", textBoxNewName.Text.Trim().Replace("'", ""));
			
			try {
				oleDbCommand1.ExecuteNonQuery();
			} catch(Exception) {
				MessageBox.Show("양식명에는 따옴표 등 특수 문자를 입력하지마십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				oleDbConnection1.Close();
				return;
			}
			
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			MessageBox.Show("새 양식을 추가하였습니다.\r\n\r\n[선택 급여 대장] 에서 해당 양식을 선택하여 양식 이름들을 모두 편집 후 [저장] 을 클릭해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			
			// Rebuilding the list keeps ii_selectedType, so the selection stays at the same
			// position. In the re-sorted list that position may now hold a different name.
			loadTypeNames();
			
			((millionaireMain)MdiParent).reloadPayTitle();
		}
		
		/// <summary>
		/// Rebuilds the combo box from every pTitle in ascending order, then re-selects the
		/// remembered index. Setting SelectedIndex raises SelectedIndexChanged, which calls
		/// loadData.
		/// </summary>
		private void loadTypeNames()
		{
			string ls_sql = "";
			
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				oleDbConnection1.Open();
			}
			
			ls_sql = " select ";
			ls_sql += "		pTitle ";
			ls_sql += "	from ";
			ls_sql += "		payTitleTable ";
			ls_sql += "	order by ";
			ls_sql += "		pTitle asc ";
			
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			
			OleDbDataReader		myadapter = oleDbCommand1.ExecuteReader();
			
			comboBoxList.Items.Clear();
			
			while(myadapter.Read()) {
				comboBoxList.Items.Add(myadapter.GetString(0));
			}

			// The connection is closed here, before the selection is set. loadData, reached
			// through the selection event, reopens it.
			myadapter.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			// Resets to the first item when the remembered index is past the end. For example,
			// with index 3 and three items, 3 + 1 > 3, so the selection goes back to 0.
			if(ii_selectedType + 1 > comboBoxList.Items.Count) {
				ii_selectedType = 0;
				comboBoxList.SelectedIndex = 0;
				return;
			} else {
				comboBoxList.SelectedIndex = ii_selectedType;
			}
		}
		
		/// <summary>
		/// For the base register, seven boxes (P1, M1–M5 and M7) are disabled and shown white. For
		/// any other layout they are enabled and use the same light green as the other editable
		/// boxes.
		/// </summary>
		private void comboBoxList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(comboBoxList.SelectedItem.ToString() == "기본 급여 대장") {
				textBoxP1.Enabled = false;
				textBoxM1.Enabled = false;
				textBoxM2.Enabled = false;
				textBoxM3.Enabled = false;
				textBoxM4.Enabled = false;
				textBoxM5.Enabled = false;
				textBoxM7.Enabled = false;

				textBoxP1.BackColor = Color.White;
				textBoxM1.BackColor = Color.White;
				textBoxM2.BackColor = Color.White;
				textBoxM3.BackColor = Color.White;
				textBoxM4.BackColor = Color.White;
				textBoxM5.BackColor = Color.White;
				textBoxM7.BackColor = Color.White;
			} else {
				textBoxP1.Enabled = true;
				textBoxM1.Enabled = true;
				textBoxM2.Enabled = true;
				textBoxM3.Enabled = true;
				textBoxM4.Enabled = true;
				textBoxM5.Enabled = true;
				textBoxM7.Enabled = true;
				
				textBoxP1.BackColor = Color.FromArgb(241,255,225);
				textBoxM1.BackColor = Color.FromArgb(241,255,225);
				textBoxM2.BackColor = Color.FromArgb(241,255,225);
				textBoxM3.BackColor = Color.FromArgb(241,255,225);
				textBoxM4.BackColor = Color.FromArgb(241,255,225);
				textBoxM5.BackColor = Color.FromArgb(241,255,225);
				textBoxM7.BackColor = Color.FromArgb(241,255,225);
			}
			
			// The index is stored before loadData so a later loadTypeNames call can restore this
			// selection.
			ii_selectedType = comboBoxList.SelectedIndex;
			
			loadData();
		}

		/// <summary>
		/// Deletes every row whose pTitle equals the selected layout. The base register is refused
		/// by name, and a No answer at either of the two confirmations aborts.
		/// </summary>
		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			if(comboBoxList.SelectedItem.ToString() == "기본 급여 대장") {
				MessageBox.Show("기본 급여 대장은 삭제할 수 없습니다.");
				return;
			}

			if(MessageBox.Show("양식을 삭제시 선택된 급여 대장에 기록된 급여 정보도 모두 나타나지 않게 됩니다.\r\n\r\n정말로 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
				return;
			}
			
			if(MessageBox.Show("정말로 삭제하시겠습니까 ?\r\n\r\n양식을 삭제시 선택된 급여 대장에 기록된 급여 정보도 모두 나타나지 않게 됩니다.", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
				return;
			}

			string ls_sql = "";

			if(oleDbConnection1.State == System.Data.ConnectionState.Closed) {
				oleDbConnection1.Open();
			}

			ls_sql = " delete from payTitleTable ";
			ls_sql += "	where ";
			ls_sql += "		pTitle = ? ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@pTitle", comboBoxList.SelectedItem.ToString());

			try {
				oleDbCommand1.ExecuteNonQuery();
			} catch(Exception) {
				MessageBox.Show("양식명에는 따옴표 등 특수 문자를 입력하지마십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				oleDbConnection1.Close();
				return;
			}

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			MessageBox.Show("삭제하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			// The remembered index still points at the deleted position. After the reload the
			// selection falls on the next name in sorted order, or on item 0 if the deleted layout
			// was last.
			loadTypeNames();

			((millionaireMain)MdiParent).reloadPayTitle();
		}
	}
}
