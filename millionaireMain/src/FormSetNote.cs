/*
 * Edits the ledger display settings held in setUpTable. The constructor points the connection at
 * the database and sets the include-paid checkbox from the caller's flag; loadSetup then copies
 * the stored columns into the other controls. Saving writes every stored setting back in one
 * update with no where clause, so every row of setUpTable gets the same values. The include-paid
 * checkbox is never stored, so after the dialog closes the caller checks isSaved() and reads
 * checkIncludePaid() separately.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;


namespace millionaireMain
{
    /// <summary>
    /// 장부 양식 설정 : setUpTable 의 간편 장부 보기 설정 (제목, 출력 항목, 새 줄 수, 장부 보기 방식).
    /// 호출한 화면은 isSaved() 이면 설정을 새로 읽고 checkIncludePaid() 를 적용한다.
    /// </summary>
    public class FormSetNote : System.Windows.Forms.Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox textBoxITitle;
        private TextBox textBoxOTitle;
        private TextBox textBoxSTitle;
        private CheckBox checkBoxWithRMoney;
        private CheckBox checkBoxQuaterSum;
        private CheckBox checkBoxShowVAT;
        private CheckBox checkBoxShowTotal;
        private CheckBox checkBoxIncludePaid;
        private NumericUpDown numericReadyNewLine;
        private Label label5;
        private ComboBox comboBoxNoteListType;
        private Button button1;
        private Button button2;
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        /// <summary>
        /// Defaults to false; only button1_Click sets it to true.
        /// </summary>
        bool ib_saved;

        public FormSetNote(bool ab_includePaid)
        {
            InitializeComponent();
            string ls_path = System.Windows.Forms.Application.StartupPath;

            if (millionaireMain.is_dbFolder == "기본 폴더")
            {
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
                    + ls_path + "\\" + "Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }
            else
            {
                oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""
                    + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
            }
            // loadSetup never touches this checkbox, so it keeps the caller's value for the life
            // of the dialog.
            checkBoxIncludePaid.Checked = ab_includePaid;
            loadSetup();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.Container components = null;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxITitle = new System.Windows.Forms.TextBox();
            this.textBoxOTitle = new System.Windows.Forms.TextBox();
            this.textBoxSTitle = new System.Windows.Forms.TextBox();
            this.checkBoxWithRMoney = new System.Windows.Forms.CheckBox();
            this.checkBoxQuaterSum = new System.Windows.Forms.CheckBox();
            this.checkBoxShowVAT = new System.Windows.Forms.CheckBox();
            this.checkBoxShowTotal = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludePaid = new System.Windows.Forms.CheckBox();
            this.numericReadyNewLine = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxNoteListType = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.SuspendLayout();
            // 
            // label1, textBoxITitle
            // 
            this.label1.Location = new System.Drawing.Point(13, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 20);
            this.label1.Text = "수입란 제목 :";
            this.textBoxITitle.Location = new System.Drawing.Point(150, 12);
            this.textBoxITitle.Name = "textBoxITitle";
            this.textBoxITitle.Size = new System.Drawing.Size(150, 21);
            this.textBoxITitle.TabIndex = 0;
            // 
            // label2, textBoxOTitle
            // 
            this.label2.Location = new System.Drawing.Point(13, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 20);
            this.label2.Text = "비용란 제목 :";
            this.textBoxOTitle.Location = new System.Drawing.Point(150, 39);
            this.textBoxOTitle.Name = "textBoxOTitle";
            this.textBoxOTitle.Size = new System.Drawing.Size(150, 21);
            this.textBoxOTitle.TabIndex = 1;
            // 
            // label3, textBoxSTitle
            // 
            this.label3.Location = new System.Drawing.Point(13, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 20);
            this.label3.Text = "자산 증감란 제목 :";
            this.textBoxSTitle.Location = new System.Drawing.Point(150, 66);
            this.textBoxSTitle.Name = "textBoxSTitle";
            this.textBoxSTitle.Size = new System.Drawing.Size(150, 21);
            this.textBoxSTitle.TabIndex = 2;
            // 
            // checkBoxes
            // 
            this.checkBoxWithRMoney.Location = new System.Drawing.Point(13, 98);
            this.checkBoxWithRMoney.Name = "checkBoxWithRMoney";
            this.checkBoxWithRMoney.Size = new System.Drawing.Size(300, 22);
            this.checkBoxWithRMoney.TabIndex = 3;
            this.checkBoxWithRMoney.Text = "합계에 미결/미수금 포함";
            this.checkBoxQuaterSum.Location = new System.Drawing.Point(13, 122);
            this.checkBoxQuaterSum.Name = "checkBoxQuaterSum";
            this.checkBoxQuaterSum.Size = new System.Drawing.Size(300, 22);
            this.checkBoxQuaterSum.TabIndex = 4;
            this.checkBoxQuaterSum.Text = "분기별 합계 출력";
            this.checkBoxShowVAT.Location = new System.Drawing.Point(13, 146);
            this.checkBoxShowVAT.Name = "checkBoxShowVAT";
            this.checkBoxShowVAT.Size = new System.Drawing.Size(300, 22);
            this.checkBoxShowVAT.TabIndex = 5;
            this.checkBoxShowVAT.Text = "부가세 출력";
            this.checkBoxShowTotal.Location = new System.Drawing.Point(13, 170);
            this.checkBoxShowTotal.Name = "checkBoxShowTotal";
            this.checkBoxShowTotal.Size = new System.Drawing.Size(300, 22);
            this.checkBoxShowTotal.TabIndex = 6;
            this.checkBoxShowTotal.Text = "합계금으로 출력";
            this.checkBoxIncludePaid.Location = new System.Drawing.Point(13, 194);
            this.checkBoxIncludePaid.Name = "checkBoxIncludePaid";
            this.checkBoxIncludePaid.Size = new System.Drawing.Size(300, 22);
            this.checkBoxIncludePaid.TabIndex = 7;
            this.checkBoxIncludePaid.Text = "미수/미결금의 경우 현재 받은/지불한 금액만 적용";
            // 
            // label4, numericReadyNewLine
            // 
            this.label4.Location = new System.Drawing.Point(13, 226);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(200, 20);
            this.label4.Text = "장부를 읽은 후 미리 추가할 줄 수 :";
            this.numericReadyNewLine.Location = new System.Drawing.Point(220, 223);
            this.numericReadyNewLine.Name = "numericReadyNewLine";
            this.numericReadyNewLine.Size = new System.Drawing.Size(80, 21);
            this.numericReadyNewLine.TabIndex = 8;
            // 
            // label5, comboBoxNoteListType : noteListType 0, 1, 2 (간편 장부의 dw_main_note, dw_main_note2, dw_main_note3)
            // 
            this.label5.Location = new System.Drawing.Point(13, 256);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.Text = "장부 보기 방식 :";
            this.comboBoxNoteListType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNoteListType.Items.AddRange(new object[] { "수입 / 비용 / 자산 증감", "수입 / 비용 / 자산 증감 / 잔액", "수입 / 비용 / 잔액" });
            this.comboBoxNoteListType.Location = new System.Drawing.Point(120, 253);
            this.comboBoxNoteListType.Name = "comboBoxNoteListType";
            this.comboBoxNoteListType.Size = new System.Drawing.Size(180, 20);
            this.comboBoxNoteListType.TabIndex = 9;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.Location = new System.Drawing.Point(84, 288);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(64, 32);
            this.button1.TabIndex = 10;
            this.button1.Text = "저장";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button2.Location = new System.Drawing.Point(164, 288);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(64, 32);
            this.button2.TabIndex = 11;
            this.button2.Text = "취소";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // FormSetNote
            // 
            this.ClientSize = new System.Drawing.Size(320, 332);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBoxNoteListType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numericReadyNewLine);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.checkBoxIncludePaid);
            this.Controls.Add(this.checkBoxShowTotal);
            this.Controls.Add(this.checkBoxShowVAT);
            this.Controls.Add(this.checkBoxQuaterSum);
            this.Controls.Add(this.checkBoxWithRMoney);
            this.Controls.Add(this.textBoxSTitle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxOTitle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxITitle);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetNote";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "장부 양식 설정";
            this.ResumeLayout(false);

        }

        private void loadSetup()
        {
            string ls_sql = "";

            oleDbConnection1.Open();
            ls_sql = " select ";
            ls_sql += "		i_title, o_title, s_title, setNote_WithRMoney, setNote_QuaterSum, setNote_ShowVAT, setNote_ShowTotal, readyNewLine, noteListType ";
            ls_sql += "	from ";
            ls_sql += "		setUpTable ";
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            OleDbDataReader loo_data = oleDbCommand1.ExecuteReader();
            // Each row read overwrites the controls, so the last row wins. If there are no rows,
            // the designer defaults stay, and the combo box has no selection.
            while (loo_data.Read())
            {
                textBoxITitle.Text = loo_data.GetString(0);
                textBoxOTitle.Text = loo_data.GetString(1);
                textBoxSTitle.Text = loo_data.GetString(2);
                // Flags are stored as the text "Y" or "N"; any other value shows as unchecked.
                checkBoxWithRMoney.Checked = loo_data.GetString(3) == "Y";
                checkBoxQuaterSum.Checked = loo_data.GetString(4) == "Y";
                checkBoxShowVAT.Checked = loo_data.GetString(5) == "Y";
                checkBoxShowTotal.Checked = loo_data.GetString(6) == "Y";
                // numericReadyNewLine keeps the default range of 0 to 100, so a stored
                // readyNewLine outside that range makes this assignment throw.
                numericReadyNewLine.Value = loo_data.GetInt32(7);
                // noteListType 0, 1 and 2 select the three combo items in order; any other stored
                // number makes this assignment throw.
                comboBoxNoteListType.SelectedIndex = loo_data.GetInt32(8);
            }
            loo_data.Close();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string ls_sql = "";

            ls_sql = " update ";
            ls_sql += "		setUpTable ";
            ls_sql += "	set ";
            // The ? marks are positional, so the AddWithValue calls below must follow this column
            // order; the names passed to them are only labels.
            ls_sql += "		i_title = ?, o_title = ?, s_title = ?, setNote_WithRMoney = ?, setNote_QuaterSum = ?, setNote_ShowVAT = ?, setNote_ShowTotal = ?, readyNewLine = ?, noteListType = ? ";
            oleDbConnection1.Open();
            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
            oleDbCommand1.Parameters.AddWithValue("@i_title", textBoxITitle.Text.Trim());
            oleDbCommand1.Parameters.AddWithValue("@o_title", textBoxOTitle.Text.Trim());
            oleDbCommand1.Parameters.AddWithValue("@s_title", textBoxSTitle.Text.Trim());
            // Writes the same "Y"/"N" text that loadSetup compares against.
            oleDbCommand1.Parameters.AddWithValue("@setNote_WithRMoney", checkBoxWithRMoney.Checked ? "Y" : "N");
            oleDbCommand1.Parameters.AddWithValue("@setNote_QuaterSum", checkBoxQuaterSum.Checked ? "Y" : "N");
            oleDbCommand1.Parameters.AddWithValue("@setNote_ShowVAT", checkBoxShowVAT.Checked ? "Y" : "N");
            oleDbCommand1.Parameters.AddWithValue("@setNote_ShowTotal", checkBoxShowTotal.Checked ? "Y" : "N");
            oleDbCommand1.Parameters.AddWithValue("@readyNewLine", Convert.ToInt32(numericReadyNewLine.Value));
            // If loadSetup found no row, nothing is selected and -1 is written.
            oleDbCommand1.Parameters.AddWithValue("@noteListType", comboBoxNoteListType.SelectedIndex);
            oleDbCommand1.ExecuteNonQuery();
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            // Set only after the update has run, so isSaved() means the values reached the table.
            this.ib_saved = true;
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.ib_saved = false;
            this.Close();
        }

        /// <summary>
        /// 저장 후 닫았는지 여부
        /// </summary>
        public bool isSaved()
        {
            return this.ib_saved;
        }

        /// <summary>
        /// 미수/미결금의 경우 현재 받은/지불한 금액만 적용 여부
        /// </summary>
        public bool checkIncludePaid()
        {
            // Reads the live checkbox value, whether the dialog was saved or cancelled, because
            // button1_Click does not store it.
            return this.checkBoxIncludePaid.Checked;
        }
    }
}
