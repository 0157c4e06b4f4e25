/*
 * Splits a gross amount into a supply amount and a one-eleventh tax share, in a borderless,
 * always-on-top window that stores its rounding options in a Jet database. Each key release in the
 * original box reformats the input with thousands separators and reruns calculMoney. calculMoney
 * reads the two radio groups to pick rounding or flooring and a tax step of 1 or 10. A radio
 * change recalculates and writes the choice back with saveSetup. loadSetup reads the choice at
 * Load with ib_load raised, so its own Checked changes do not save. A caller shows the form, may
 * seed it with setMoney, and after closing reads checkApply, getMoney and getTax.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

#endregion

namespace millionaireMain
{
    #region FormMainNoteMoneyTaxCalcul Component

    /// <summary>
    /// FormMainNoteMoneyTaxCalcul에 대한 요약 설명입니다.
    /// </summary>
    public class FormMainNoteMoneyTaxCalcul : System.Windows.Forms.Form
    {

        #region member variable

        /// <summary>
        /// The only editable amount box; the supply and tax boxes are created disabled and are
        /// filled only by calculMoney or setMoney.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxOriginal;
        private System.Windows.Forms.TextBox textBoxMoney;
        private System.Windows.Forms.TextBox textBoxTax;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// Becomes true only through buttonApply_Click (apply label or Enter key), so checkApply
        /// tells the caller whether the form was closed by applying rather than by closing.
        /// </summary>
        private bool ib_apply;
        /// <summary>
        /// Raised while loadSetup sets the radio buttons from the database, so the CheckedChanged
        /// handlers neither recalculate nor write the setting straight back.
        /// </summary>
        private bool ib_load;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelClose;
        private System.Windows.Forms.Label labelApply;
        private System.Windows.Forms.Label labelCancel;
        /// <summary>
        /// Cursor offset inside the pressed control at mouse-down, subtracted during dragging so
        /// the window follows the cursor.
        /// </summary>
        private System.Drawing.Point ipt_mousePoint;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonRound;
        private System.Windows.Forms.RadioButton radioButtonFloor;
        private System.Windows.Forms.RadioButton radioButtonOne;
        private System.Windows.Forms.RadioButton radioButtonTen;
        private System.Windows.Forms.Label labelGuide;
        /// <summary>
        /// Reassigned to a new command on every loadSetup and saveSetup call and disposed after
        /// each use.
        /// </summary>
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        /// <summary>
        /// Opened on demand by loadSetup and saveSetup and closed again at the end of each, so no
        /// connection stays open between calls.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        private System.ComponentModel.Container components = null;

        #endregion

        #region constructor/destructor

        /// <summary>
        /// FormMainNoteMoneyTaxCalcul 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public FormMainNoteMoneyTaxCalcul()
        {
            //
            // Windows Form 디자이너 지원에 필요합니다.
            //
            InitializeComponent();

            string		ls_path;

            ls_path = Application.StartupPath;

            // The database file is looked up in the application's startup folder when the shared
            // folder setting equals this fixed marker text, otherwise in the folder that setting
            // names.
            if( millionaireMain.is_dbFolder == "기본 폴더" )
            {
                oleDbConnection1.ConnectionString =   "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
                    + "Data Source=\"" + ls_path + "\\Millionaire.dtz\";"
                    + "User ID=Admin;"
                    + "Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }
            else
            {
                oleDbConnection1.ConnectionString =   "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
                    + "Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";"
                    + "User ID=Admin;"
                    + "Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }
        }

        /// <summary>
        /// FormMainNoteMoneyTaxCalcul 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public FormMainNoteMoneyTaxCalcul( bool	ab_chk)
        {
            //
            // Windows Form 디자이너 지원에 필요합니다.
            //
            InitializeComponent();

            string		ls_path;

            ls_path = Application.StartupPath;

            if( millionaireMain.is_dbFolder == "기본 폴더" )
            {
                oleDbConnection1.ConnectionString =   "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
                    + "Data Source=\"" + ls_path + "\\Millionaire.dtz\";"
                    + "User ID=Admin;"
                    + "Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }
            else
            {
                oleDbConnection1.ConnectionString =   "Provider=\"Microsoft.Jet.OLEDB.4.0\";"
                    + "Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";"
                    + "User ID=Admin;"
                    + "Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }

            // With ab_chk true the guide text is replaced and the apply label is hidden, but
            // pressing Enter in the original box still applies through textBoxOriginal_KeyDown.
            if( ab_chk )
            {
                labelGuide.Text = "간편장부의 금액 더블클릭시 자동실행";
                labelApply.Visible = false;
            }
        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed components are released when called from Dispose(); the finalizer path
            // skips them.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMainNoteMoneyTaxCalcul));
            this.textBoxOriginal = new System.Windows.Forms.TextBox();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.textBoxTax = new System.Windows.Forms.TextBox();
            this.labelGuide = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelClose = new System.Windows.Forms.Label();
            this.labelApply = new System.Windows.Forms.Label();
            this.labelCancel = new System.Windows.Forms.Label();
            this.radioButtonRound = new System.Windows.Forms.RadioButton();
            this.radioButtonFloor = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonOne = new System.Windows.Forms.RadioButton();
            this.radioButtonTen = new System.Windows.Forms.RadioButton();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxOriginal
            // 
            this.textBoxOriginal.Location = new System.Drawing.Point(77, 72);
            this.textBoxOriginal.Name = "textBoxOriginal";
            this.textBoxOriginal.Size = new System.Drawing.Size(138, 21);
            this.textBoxOriginal.TabIndex = 1;
            this.textBoxOriginal.Text = "0";
            this.textBoxOriginal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxOriginal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxOriginal_KeyDown);
            this.textBoxOriginal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxOriginal_KeyPress);
            this.textBoxOriginal.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxOriginal_KeyUp);
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Enabled = false;
            this.textBoxMoney.Location = new System.Drawing.Point(77, 94);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new System.Drawing.Size(138, 21);
            this.textBoxMoney.TabIndex = 2;
            this.textBoxMoney.Text = "";
            this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMoney.TextChanged += new System.EventHandler(this.textBoxMoney_TextChanged);
            // 
            // textBoxTax
            // 
            this.textBoxTax.Enabled = false;
            this.textBoxTax.Location = new System.Drawing.Point(77, 116);
            this.textBoxTax.Name = "textBoxTax";
            this.textBoxTax.Size = new System.Drawing.Size(138, 21);
            this.textBoxTax.TabIndex = 3;
            this.textBoxTax.Text = "";
            this.textBoxTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelGuide
            // 
            this.labelGuide.BackColor = System.Drawing.Color.Transparent;
            this.labelGuide.Location = new System.Drawing.Point(7, 40);
            this.labelGuide.Name = "labelGuide";
            this.labelGuide.Size = new System.Drawing.Size(215, 16);
            this.labelGuide.TabIndex = 5;
            this.labelGuide.Text = "원금 입력 후 적용을 클릭해주십시오";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(12, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 23);
            this.label2.TabIndex = 6;
            this.label2.Text = "원      금";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(12, 121);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 23);
            this.label3.TabIndex = 7;
            this.label3.Text = "부가세액";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(12, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 23);
            this.label4.TabIndex = 8;
            this.label4.Text = "공급가액";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(49, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(141, 16);
            this.label5.TabIndex = 9;
            this.label5.Text = "공급가/부가세액 계산기";
            this.label5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label5_MouseMove);
            this.label5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label5_MouseDown);
            // 
            // labelClose
            // 
            this.labelClose.BackColor = System.Drawing.Color.Transparent;
            this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelClose.Location = new System.Drawing.Point(203, 9);
            this.labelClose.Name = "labelClose";
            this.labelClose.Size = new System.Drawing.Size(19, 16);
            this.labelClose.TabIndex = 10;
            this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
            // 
            // labelApply
            // 
            this.labelApply.BackColor = System.Drawing.Color.Transparent;
            this.labelApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelApply.Image = ((System.Drawing.Image)(resources.GetObject("labelApply.Image")));
            this.labelApply.Location = new System.Drawing.Point(59, 217);
            this.labelApply.Name = "labelApply";
            this.labelApply.Size = new System.Drawing.Size(76, 20);
            this.labelApply.TabIndex = 11;
            this.labelApply.Text = "적  용";
            this.labelApply.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // labelCancel
            // 
            this.labelCancel.BackColor = System.Drawing.Color.Transparent;
            this.labelCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCancel.Image = ((System.Drawing.Image)(resources.GetObject("labelCancel.Image")));
            this.labelCancel.Location = new System.Drawing.Point(137, 217);
            this.labelCancel.Name = "labelCancel";
            this.labelCancel.Size = new System.Drawing.Size(76, 20);
            this.labelCancel.TabIndex = 12;
            this.labelCancel.Text = "닫 기";
            this.labelCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // radioButtonRound
            // 
            this.radioButtonRound.BackColor = System.Drawing.Color.White;
            this.radioButtonRound.Location = new System.Drawing.Point(15, 18);
            this.radioButtonRound.Name = "radioButtonRound";
            this.radioButtonRound.Size = new System.Drawing.Size(61, 19);
            this.radioButtonRound.TabIndex = 15;
            this.radioButtonRound.Text = "반올림";
            this.radioButtonRound.CheckedChanged += new System.EventHandler(this.radioButtonRound_CheckedChanged);
            // 
            // radioButtonFloor
            // 
            this.radioButtonFloor.BackColor = System.Drawing.Color.White;
            this.radioButtonFloor.Location = new System.Drawing.Point(15, 37);
            this.radioButtonFloor.Name = "radioButtonFloor";
            this.radioButtonFloor.Size = new System.Drawing.Size(61, 20);
            this.radioButtonFloor.TabIndex = 16;
            this.radioButtonFloor.Text = "버   림";
            this.radioButtonFloor.CheckedChanged += new System.EventHandler(this.radioButtonFloor_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.radioButtonRound);
            this.groupBox1.Controls.Add(this.radioButtonFloor);
            this.groupBox1.Location = new System.Drawing.Point(14, 148);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(94, 59);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " 세액계산";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.radioButtonOne);
            this.groupBox2.Controls.Add(this.radioButtonTen);
            this.groupBox2.Location = new System.Drawing.Point(120, 148);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(94, 59);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " 세액단위";
            // 
            // radioButtonOne
            // 
            this.radioButtonOne.BackColor = System.Drawing.Color.White;
            this.radioButtonOne.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.radioButtonOne.Location = new System.Drawing.Point(13, 18);
            this.radioButtonOne.Name = "radioButtonOne";
            this.radioButtonOne.Size = new System.Drawing.Size(61, 19);
            this.radioButtonOne.TabIndex = 15;
            this.radioButtonOne.Text = "1  원";
            this.radioButtonOne.CheckedChanged += new System.EventHandler(this.radioButtonOne_CheckedChanged);
            // 
            // radioButtonTen
            // 
            this.radioButtonTen.BackColor = System.Drawing.Color.White;
            this.radioButtonTen.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
            this.radioButtonTen.Location = new System.Drawing.Point(13, 37);
            this.radioButtonTen.Name = "radioButtonTen";
            this.radioButtonTen.Size = new System.Drawing.Size(61, 20);
            this.radioButtonTen.TabIndex = 16;
            this.radioButtonTen.Text = "10 원";
            this.radioButtonTen.CheckedChanged += new System.EventHandler(this.radioButtonTen_CheckedChanged);
            // 
            // FormMainNoteMoneyTaxCalcul
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(230, 250);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelCancel);
            this.Controls.Add(this.labelApply);
            this.Controls.Add(this.labelClose);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxMoney);
            this.Controls.Add(this.textBoxTax);
            this.Controls.Add(this.textBoxOriginal);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelGuide);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMainNoteMoneyTaxCalcul";
            this.ShowInTaskbar = false;
            this.Text = "세액 계산기";
            this.TopMost = true;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMainNoteMoneyTaxCalcul_MouseDown);
            this.Load += new System.EventHandler(this.FormMainNoteMoneyTaxCalcul_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMainNoteMoneyTaxCalcul_MouseMove);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #region textBoxOriginal_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        private void textBoxOriginal_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Lets through digits, backspace (character 8) and the minus sign (character 45) and
            // swallows every other key, so commas can only come from the reformatting in KeyUp.
            if (!Char.IsDigit(e.KeyChar) 
             && e.KeyChar != 8
             && e.KeyChar != 45 ) 
            {
                e.Handled = true;
            }
        }
        #endregion

        #region setMoney(int ai_money, int ai_tax)
        /// <summary>
        /// Fills all three boxes from outside. The original box gets supply plus tax, so calling it
        /// with 9,100 and 900 shows 10,000 as the original amount.
        /// </summary>
        public void setMoney(int ai_money, int ai_tax)
        {
            string	ls_money = "";

            // The "n" format yields culture-specific group separators followed by two decimals, so
            // cutting three characters leaves the integer part, e.g. 9100 gives "9,100.00" and
            // then "9,100"; this depends on the current culture using two decimal digits.
            ls_money = ai_money.ToString("n");
            ls_money = ls_money.Substring(0, ls_money.Length - 3);	// 콤마후에 소수 자리를 2자리 남겨 두었으므로 3자리를 빼준다
            textBoxMoney.Text = ls_money;

            ls_money = ai_tax.ToString("n");
            ls_money = ls_money.Substring(0, ls_money.Length - 3);	// 콤마후에 소수 자리를 2자리 남겨 두었으므로 3자리를 빼준다
            textBoxTax.Text = ls_money;

            // The total is computed in int, so a sum above int.MaxValue wraps around.
            ai_money += ai_tax;
            ls_money = ai_money.ToString("n");
            ls_money = ls_money.Substring(0, ls_money.Length - 3);	// 콤마후에 소수 자리를 2자리 남겨 두었으므로 3자리를 빼준다
            textBoxOriginal.Text = ls_money;
        }
        #endregion

        #region textBoxOriginal_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        /// <summary>
        /// Runs after every key release, including arrow keys, so the text is reparsed and
        /// recalculated even when it has not changed.
        /// </summary>
        private void textBoxOriginal_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                int intMoney = 0;

                try
                {
                    // Text that is not a valid int, such as a lone "-" or an empty box, falls back
                    // to 0, so the box then shows "0".
                    intMoney = Convert.ToInt32(textBoxOriginal.Text.Replace(",", ""));
                }
                catch( Exception c )
                {
                    c.Message.ToString();
                    intMoney = 0;
                }

                int selectPoint = textBoxOriginal.SelectionStart;
                int textLen = textBoxOriginal.Text.Length;
                // Formatting adds group separators and drops a leading minus for zero, so the
                // caret position has to be corrected afterwards.
                textBoxOriginal.Text = string.Format("{0:#,##0}", intMoney);

				// When the new text is longer, a separator was inserted; e.g. "1234" with the
				// caret at 4 becomes "1,234", and the caret moves to 5 so it stays after the typed
				// digit.
				if( textLen < textBoxOriginal.Text.Length )
				{
                    selectPoint++;
				}

                textBoxOriginal.SelectionStart = selectPoint;
            }
            catch(Exception err)
            {
                MessageBox.Show(err.Message);
            }

            // A leading minus is kept once at the front and any other minus signs are removed.
            if( textBoxOriginal.Text.StartsWith("-") )
            {
                textBoxOriginal.Text = textBoxOriginal.Text.Replace("-", "");
                textBoxOriginal.Text = "-" + textBoxOriginal.Text;
            }
            else
            {
                textBoxOriginal.Text = textBoxOriginal.Text.Replace("-", "");
            }

            // Runs after the reformatting, so calculMoney always parses separator-stripped text
            // that the steps above have normalised.
            calculMoney();
        }
        #endregion

        #region buttonCancel_Click(object sender, System.EventArgs e)
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region buttonApply_Click(object sender, System.EventArgs e)
        /// <summary>
        /// Setting ib_apply before Close lets the caller, after the form closes, tell apply from
        /// cancel through checkApply.
        /// </summary>
        private void buttonApply_Click(object sender, System.EventArgs e)
        {
            ib_apply = true;
            this.Close();
        }
        #endregion

        #region getMoney()		:
        /// <summary>
        /// Parses the supply box without separators; an empty box, as before any calculation or
        /// setMoney call, makes Convert.ToInt32 throw.
        /// </summary>
        public int getMoney()
        {
            return Convert.ToInt32( textBoxMoney.Text.Replace(",", "") );
        }
        #endregion
        #region getTax()		:
        public int getTax()
        {
            return Convert.ToInt32( textBoxTax.Text.Replace(",", "") );
        }
        #endregion

        #region checkApply()	:
        public bool checkApply()
        {
            return ib_apply;
        }
        #endregion

        #region FormMainNoteMoneyTaxCalcul_Load(object sender, System.EventArgs e)
        private void FormMainNoteMoneyTaxCalcul_Load(object sender, System.EventArgs e)
        {
            int     li_y;

            // Places the window at the mouse. If its height would run past the bottom of the
            // primary screen, it opens above the cursor instead, and in both cases 20 pixels
            // higher.
            li_y = Control.MousePosition.Y;
			if( li_y + this.Height > Screen.PrimaryScreen.Bounds.Height )
			{
                li_y = Control.MousePosition.Y - this.Height;
			}

            li_y = li_y - 20;

            this.DesktopLocation = new Point( Control.MousePosition.X, li_y);

            // loadSetup runs only after the position is set, and it does not recalculate, so the
            // boxes keep their initial values until the next key or radio change.
            this.loadSetup();
        }
        #endregion

        #region textBoxOriginal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        private void textBoxOriginal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter applies and closes just like the apply label, even when that label is hidden.
            if( e.KeyCode == Keys.Return )
            {
                buttonApply_Click(sender, e);
            }
        }
        #endregion

        #region labelClose_Click(object sender, System.EventArgs e)
        private void labelClose_Click(object sender, System.EventArgs e)
        {		
            this.Close();	
        }
        #endregion

        #region FormMainNoteMoneyTaxCalcul_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        /// <summary>
        /// Records where the press landed inside the form; FormMainNoteMoneyTaxCalcul_MouseMove
        /// subtracts it from the screen cursor position to keep that point under the cursor.
        /// </summary>
        private void FormMainNoteMoneyTaxCalcul_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ipt_mousePoint = new Point( e.X, e.Y );
        }
        #endregion

        #region FormMainNoteMoneyTaxCalcul_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        private void FormMainNoteMoneyTaxCalcul_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Dragging happens only while the left button is held; the borderless form has no
            // title bar to move it by.
            if( e.Button == MouseButtons.Left )
            {
                int		li_x;
                int		li_y;

                li_x = Control.MousePosition.X - ipt_mousePoint.X;
                li_y = Control.MousePosition.Y - ipt_mousePoint.Y;

                SetDesktopLocation(li_x, li_y);
            }		
        }
        #endregion


        #region label5_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        /// <summary>
        /// Stores the press point relative to the title label rather than the form, and
        /// label5_MouseMove subtracts it the same way.
        /// </summary>
        private void label5_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ipt_mousePoint = new Point( e.X, e.Y );
        }
        #endregion

        #region label5_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        private void label5_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if( e.Button == MouseButtons.Left )
            {
                int		li_x;
                int		li_y;

                li_x = Control.MousePosition.X - ipt_mousePoint.X;
                li_y = Control.MousePosition.Y - ipt_mousePoint.Y;

                SetDesktopLocation(li_x, li_y);
            }		
        }
        #endregion

        #region textBoxMoney_TextChanged(object sender, System.EventArgs e)
        private void textBoxMoney_TextChanged(object sender, System.EventArgs e)
        {
		
        }
        #endregion

        #region radioButtonRound_CheckedChanged(object sender, System.EventArgs e)
        private void radioButtonRound_CheckedChanged(object sender, System.EventArgs e)
        {
            // Each radio pair raises CheckedChanged for both the unchecked and the newly checked
            // button; only the checked one recalculates and saves, so one click writes the setting
            // once.
            if( ib_load )	return;

            if( radioButtonRound.Checked )
            {
                this.calculMoney();
                this.saveSetup();
            }
        }
        #endregion
        #region radioButtonOne_CheckedChanged(object sender, System.EventArgs e)
        private void radioButtonOne_CheckedChanged(object sender, System.EventArgs e)
        {
            if( ib_load )	return;

            if( radioButtonOne.Checked )
            {
                this.calculMoney();
                this.saveSetup();
            }
        }
        #endregion

        #region calculMoney()
        /// <summary>
        /// The tax share is the original divided by 11, then floored or rounded by the first radio
        /// group. E.g. 10,000 / 11 = 909.09, which gives 909 in both modes, and the supply amount
        /// is 10,000 - 909 = 9,091.
        /// </summary>
        private void calculMoney()
        {
            // If neither floor nor round is checked, as after loadSetup reads no rows, the
            // rounding branch is used.
            if( radioButtonFloor.Checked )
            {
                double  d_original  = Convert.ToDouble( textBoxOriginal.Text.Replace(",", "") );
                int     Money       = Convert.ToInt32(Math.Floor(d_original/11));
                int     tax			= 0;

				// The ten-unit step drops the last digit with integer division whatever the
				// rounding mode, e.g. 909 becomes 900 and the supply amount becomes 9,100.
				if( radioButtonTen.Checked )
				{
                    Money	/=	10;
                    Money	*=	10;
				}

                tax	=	Convert.ToInt32(d_original) - Money;

                string  s_result    = "";					//	결과 저장
                s_result = Money.ToString("n");
                // The one-eleventh value held in Money goes to the tax box and the remainder held
                // in tax goes to the supply box.
                textBoxTax.Text		=	s_result.Substring(0, s_result.Length - 3);
                s_result = tax.ToString("n");
                textBoxMoney.Text	=	s_result.Substring(0, s_result.Length - 3);	
            }
            else
            {
                double  d_original  = Convert.ToDouble( textBoxOriginal.Text.Replace(",", "") );
                // Math.Round on a double rounds halves to even, so 104.5 would give 104; halves
                // cannot occur here, because an integer divided by 11 never ends in exactly .5.
                int     Money       = Convert.ToInt32(Math.Round(d_original/11));
                int     tax			= 0;

                if( radioButtonTen.Checked )
                {
                    Money	/=	10;
                    Money	*=	10;
                }

                tax	=	Convert.ToInt32(d_original) - Money;

                string  s_result    = "";					//	결과 저장
                s_result = Money.ToString("n");
                textBoxTax.Text		=	s_result.Substring(0, s_result.Length - 3);
                s_result = tax.ToString("n");
                textBoxMoney.Text	=	s_result.Substring(0, s_result.Length - 3);			
            }
        }
        #endregion

        #region radioButtonFloor_CheckedChanged(object sender, System.EventArgs e)
        private void radioButtonFloor_CheckedChanged(object sender, System.EventArgs e)
        {
            if( ib_load )	return;

            if( radioButtonFloor.Checked )
            {
                this.calculMoney();
                this.saveSetup();
            }
        }
        #endregion

        #region radioButtonTen_CheckedChanged(object sender, System.EventArgs e)
        private void radioButtonTen_CheckedChanged(object sender, System.EventArgs e)
        {
            if( ib_load )	return;

            if( radioButtonTen.Checked )
            {
                this.calculMoney();
                this.saveSetup();
            }
        }
        #endregion

        #region loadSetup
        /// <summary>
        /// Reads vatRound and vatOne from every row of setupTable. "Y" selects rounding and the
        /// one-unit step, any other text selects flooring and the ten-unit step, and the last row
        /// read decides.
        /// </summary>
        private void loadSetup()
        {
            string ls_sql;
            this.ib_load = true;

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            ls_sql = " select ";
            ls_sql = ls_sql + 		"\t\tvatRound, vatOne ";
            ls_sql = ls_sql + 	"\tfrom ";
            ls_sql = ls_sql + 		"\t\tsetupTable ";

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1 );

            try
            {
                // A failing query or a null column (GetString throws on it) is reported in a
                // message box. The command and connection are still closed below, and ib_load is
                // still cleared.
                System.Data.OleDb.OleDbDataReader myRDR1 = this.oleDbCommand1.ExecuteReader();

                while( myRDR1.Read() )
                {
                    if( myRDR1.GetString(0) == "Y" )
                    {
                        radioButtonRound.Checked = true;
                    }
                    else
                    {
                        radioButtonFloor.Checked = true;
                    }

                    if( myRDR1.GetString(1) == "Y" )
                    {
                        radioButtonOne.Checked = true;
                    }
                    else
                    {
                        radioButtonTen.Checked = true;
                    }
                }

                myRDR1.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show( e.Message );
            }

            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();
            this.ib_load = false;

        }
        #endregion

        #region saveSetup
        /// <summary>
        /// The update has no WHERE clause, so it writes the current radio choices into every row of
        /// setupTable. It has no error handling, so a database error reaches the radio handler that
        /// called it.
        /// </summary>
        private void saveSetup()
        {
            string ls_sql;

            if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }

            ls_sql = " update ";
            ls_sql = ls_sql + 		"\t\tsetupTable ";
            ls_sql = ls_sql + "\tset ";

            if( this.radioButtonRound.Checked )
            {
                ls_sql = ls_sql +  		"\t\tvatRound = 'Y', ";
            }
            else
            {
                ls_sql = ls_sql +  		"\t\tvatRound = 'N', ";
            }

            if( this.radioButtonOne.Checked )
            {
                ls_sql = ls_sql + 		"\t\tvatOne = 'Y' ";
            }
            else
            {
                ls_sql = ls_sql + 		"\t\tvatOne = 'N' ";
            }

            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1 );

            this.oleDbCommand1.ExecuteNonQuery();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();
        }
        #endregion
    }
    #endregion
}
