/*
 * Shows a borderless, topmost save notice; the caller displays the form and then calls startTimer,
 * and on the first 1500 ms tick the form hides itself instead of closing, so the same instance can
 * be shown again.
 */
namespace millionaireMain
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// 간편 입력 (FormQuickInput) 에서 저장할 때마다 입력 창 옆에 잠시 보이는 "저장하였습니다." 알림.
	/// startTimer() 뒤 잠시 후 스스로 숨는다 (닫지 않으므로 다음 저장에 다시 쓴다).
	/// </summary>
	public class FormNoticeSave : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelNotice;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		public FormNoticeSave()
		{
			InitializeComponent();
		}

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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelNotice = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelNotice
			// 
			this.labelNotice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelNotice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelNotice.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.labelNotice.ForeColor = System.Drawing.Color.DarkRed;
			this.labelNotice.Location = new System.Drawing.Point(0, 0);
			this.labelNotice.Name = "labelNotice";
			this.labelNotice.Size = new System.Drawing.Size(190, 50);
			this.labelNotice.TabIndex = 0;
			this.labelNotice.Text = "저장하였습니다.";
			this.labelNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timer1
			// 
			this.timer1.Interval = 1500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// FormNoticeSave
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(221)))), ((int)(((byte)(211)))));
			this.ClientSize = new System.Drawing.Size(190, 50);
			this.Controls.Add(this.labelNotice);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormNoticeSave";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "저장 알림";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 보인 뒤 잠시 후 숨긴다.
		/// </summary>
		public void startTimer()
		{
			// Stopping before starting restarts the interval, so a second save within 1.5 s keeps
			// the notice up a full 1500 ms from the latest call.
			timer1.Stop();
			timer1.Start();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Stop();
			this.Hide();
		}
	}
}
