/*
 * Shows a fixed-size help dialog that lists the grid's shortcut keys. Its one button returns
 * DialogResult.OK and is also the AcceptButton, so Enter closes the dialog as well.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace millionaireMain
{
    /// <summary>
    /// 간편 장부 / 장부 검색의 단축키 안내 (dw_list_DataWindowKeyDown 에서 처리하는 키)
    /// </summary>
    public class FormAboutHotKey : System.Windows.Forms.Form
    {
        private Label label1;
        private Button button1;

        public FormAboutHotKey()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// components is never assigned, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 200);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ctrl + Insert\t줄 추가 (간편 장부)\r\n" +
                "Ctrl + Delete\t선택한 줄 삭제\r\n" +
                "F2\t\t저장\r\n" +
                "F3\t\t복사 (간편 장부)\r\n" +
                "F6\t\t거래처/거래내용/계정 목록, 금액 계산기\r\n" +
                "F7\t\t엑셀 파일로 저장\r\n" +
                "F8\t\t인쇄\r\n\r\n" +
                "목록에서 ↑ ↓ PageUp PageDown 으로 고르고\r\nEnter 로 입력합니다.";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(124, 225);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(64, 32);
            this.button1.TabIndex = 1;
            this.button1.Text = "확인";
            // 
            // FormAboutHotKey
            // 
            this.AcceptButton = this.button1;
            this.ClientSize = new System.Drawing.Size(320, 270);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAboutHotKey";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "단축키 안내";
            this.ResumeLayout(false);

        }
    }
}
