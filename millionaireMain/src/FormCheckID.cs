/*
 * Asks for a registration number in a small modal dialog and hands it back through checkID once
 * the dialog has closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace millionaireMain
{
	/// <summary>
	/// 정품 등록 번호 확인 : 회사 정보에 등록 번호가 없을 때 서버에서 자료 받기 (FormGetFromServer) 가 묻는다.
	/// checkID() 는 입력한 등록 번호, 입력하지 않았으면 (10 글자 미만, 취소) "NO".
	/// </summary>
	public class FormCheckID : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxRegister;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// Stays "NO" unless OK is pressed with at least 10 characters after trimming, so callers
		/// test for that text.
		/// </summary>
		private string is_register = "NO";

		public FormCheckID()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxRegister = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(300, 30);
			this.label1.Text = "서버에 자료를 올릴 때 사용한 정품 등록 번호를 입력해주십시오.";
			// 
			// textBoxRegister
			// 
			this.textBoxRegister.Location = new System.Drawing.Point(12, 48);
			this.textBoxRegister.Name = "textBoxRegister";
			this.textBoxRegister.Size = new System.Drawing.Size(300, 21);
			this.textBoxRegister.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(156, 80);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "확인";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(237, 80);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "취소";
			// 
			// FormCheckID
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(324, 115);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxRegister);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormCheckID";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "정품 등록 번호 확인";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// 서버의 자료 폴더는 등록 번호의 10 번째 글자로 정한다.
			if(textBoxRegister.Text.Trim().Length >= 10)
			{
				is_register = textBoxRegister.Text.Trim();
			}
			// OK is reported even when the input was too short, so the caller can tell the cases
			// apart only through checkID.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		public string checkID()
		{
			return is_register;
		}
	}
}
