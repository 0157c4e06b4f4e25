/*
 * Collects the return quantity, date and reason for sold stock and never touches the database. The
 * caller builds it with the sold quantity and shows it, then reads the getters only when checkOK()
 * is true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace millionaireMain
{
	/// <summary>
	/// 출고된 재고를 반품으로 보낼 때 반품 수량, 반품 일자, 반품 사유를 받는 창.
	/// 닫힌 뒤 checkOK(), getASAmount(), getASDate(), getASReasonText() 로 읽는다.
	/// </summary>
	public class FormSendStockSellToAS : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDownAmount;
		private System.Windows.Forms.DateTimePicker dateTimePickerAS;
		private System.Windows.Forms.TextBox textBoxReason;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private bool ib_ok = false;

		public FormSendStockSellToAS(int ai_soldAmount)
		{
			InitializeComponent();

			// 반품 수량은 출고 수량을 넘을 수 없다.
			numericUpDownAmount.Maximum = Math.Max(ai_soldAmount, 1);
			// Math.Max keeps the upper limit at least 1, so it never drops below the designer's
			// Minimum of 1; a sold quantity of 0 gives a range of 1 to 1. Maximum is set before
			// Value so that the value fits the range. The default is the full sold quantity.
			numericUpDownAmount.Value = Math.Max(ai_soldAmount, 1);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDownAmount = new System.Windows.Forms.NumericUpDown();
			this.dateTimePickerAS = new System.Windows.Forms.DateTimePicker();
			this.textBoxReason = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Size = new System.Drawing.Size(70, 20);
			this.label1.Text = "반품 수량";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 45);
			this.label2.Size = new System.Drawing.Size(70, 20);
			this.label2.Text = "반품 일자";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 75);
			this.label3.Size = new System.Drawing.Size(70, 20);
			this.label3.Text = "반품 사유";
			// 
			// numericUpDownAmount
			// 
			this.numericUpDownAmount.Location = new System.Drawing.Point(88, 12);
			this.numericUpDownAmount.Minimum = 1;
			this.numericUpDownAmount.Name = "numericUpDownAmount";
			this.numericUpDownAmount.Size = new System.Drawing.Size(100, 21);
			this.numericUpDownAmount.TabIndex = 0;
			// 
			// dateTimePickerAS
			// 
			this.dateTimePickerAS.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerAS.Location = new System.Drawing.Point(88, 42);
			this.dateTimePickerAS.Name = "dateTimePickerAS";
			this.dateTimePickerAS.Size = new System.Drawing.Size(100, 21);
			this.dateTimePickerAS.TabIndex = 1;
			// 
			// textBoxReason
			// 
			this.textBoxReason.Location = new System.Drawing.Point(88, 72);
			this.textBoxReason.MaxLength = 50;
			this.textBoxReason.Name = "textBoxReason";
			this.textBoxReason.Size = new System.Drawing.Size(180, 21);
			this.textBoxReason.TabIndex = 2;
			// 
			// buttonOK
			// 
			this.buttonOK.BackColor = System.Drawing.Color.LightSteelBlue;
			this.buttonOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonOK.Location = new System.Drawing.Point(128, 108);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(64, 28);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "확인";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonCancel.Location = new System.Drawing.Point(204, 108);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(64, 28);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "취소";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// FormSendStockSellToAS
			// 
			this.ClientSize = new System.Drawing.Size(284, 148);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxReason);
			this.Controls.Add(this.dateTimePickerAS);
			this.Controls.Add(this.numericUpDownAmount);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSendStockSellToAS";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "반품 등록";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			ib_ok = true;
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			ib_ok = false;
			this.Close();
		}

		/// <summary>
		/// 확인으로 닫았을 때만 true
		/// </summary>
		public bool checkOK()
		{
			return ib_ok;
		}

		public int getASAmount()
		{
			return Convert.ToInt32(numericUpDownAmount.Value);
		}

		/// <summary>
		/// 반품 일자 yyyyMMdd (반품 관리의 st_as_date 와 같은 형식)
		/// </summary>
		public string getASDate()
		{
			// Gives eight digits: four for the year, then two each for the month and the day.
			return dateTimePickerAS.Value.ToString("yyyyMMdd");
		}

		/// <summary>
		/// 반품 사유 : 비어 있으면 공백 하나 (반품 관리 저장과 같이)
		/// </summary>
		public string getASReasonText()
		{
			// Text of only spaces counts as empty. Any other text is returned untrimmed.
			if(textBoxReason.Text.Trim() == "")
			{
				return " ";
			}
			return textBoxReason.Text;
		}
	}
}
