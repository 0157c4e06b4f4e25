/*
 * Builds a 300 by 60 white, topmost window with no control box or taskbar entry, and a label that
 * centers a wait message. As soon as the window becomes visible it repaints, so the text is drawn
 * before a following lookup holds the UI thread.
 */
namespace millionaireMain
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// 오래 걸리는 조회 동안 띄우는 "자료 읽는 중" 창 (Show 후 조회, 끝나면 Close).
	/// </summary>
	public class FormLoading : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;

		public FormLoading()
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
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Name = "label1";
			this.label1.Text = "자료를 읽고 있습니다. 잠시만 기다려주십시오.";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FormLoading
			// 
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(300, 60);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "FormLoading";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.VisibleChanged += new System.EventHandler(this.FormLoading_VisibleChanged);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 조회가 UI 스레드를 잡고 있으므로 보이는 즉시 그린다.
		/// </summary>
		private void FormLoading_VisibleChanged(object sender, System.EventArgs e)
		{
			if(this.Visible) this.Refresh();
		}
	}
}
