/*
 * Shows a fixed-size, borderless, always-on-top window of static explanatory labels over a
 * background image taken from the form's resources. The constructor builds everything in
 * InitializeComponent. After that, the form only does two things: it closes through the labelClose
 * hot spot, and it can be dragged. Dragging relies on two handlers sharing ipt_mousePoint:
 * MouseDown records where the window was grabbed, and each left-button MouseMove moves the window
 * so that grabbed point stays under the cursor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace millionaireMain
{
	public class FormAboutProject : Form
	{
		Label label1;
		Label label2;
		Label label3;
		Label label8;
		Label label6;
		Label labelClose;
		/// <summary>
		/// Client-area point where the last mouse press landed. FormAboutProject_MouseDown writes
		/// it, and FormAboutProject_MouseMove reads it as the grab offset; before any press it is
		/// (0,0).
		/// </summary>
		Point ipt_mousePoint;
		Label label4;
		Label label12;
		Label label7;
		Label label9;
		Label label10;
		private System.ComponentModel.Container components;

		public FormAboutProject ()
		{
			InitializeComponent();
		}
		
		protected override void Dispose (bool disposing)
		{
			// components is released only on an explicit Dispose (disposing true) and only when it
			// exists; base.Dispose then releases the child labels and the form itself.
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent ()
		{
			// Resources are looked up in the data embedded under this form's type, and only the
			// background image is read from it, near the end of this method.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormAboutProject));
			label1 = new Label();
			label2 = new Label();
			label3 = new Label();
			label8 = new Label();
			label6 = new Label();
			labelClose = new Label();
			label4 = new Label();
			label12 = new Label();
			label7 = new Label();
			label9 = new Label();
			label10 = new Label();
			// Layout is suspended while every label is configured and added, then resumed once at
			// the end without forcing an immediate layout pass.
			this.SuspendLayout();
			// 
			// label1
			// 
			label1.BackColor = System.Drawing.Color.Transparent;
			// Every label uses a transparent background so the background image shows through, and
			// positions are absolute pixels inside the 500x400 client area.
			label1.Location = new System.Drawing.Point(50, 11);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(89, 13);
			label1.TabIndex = 0;
			label1.Text = "프로젝트 안내";
			// 
			// label2
			// 
			label2.BackColor = System.Drawing.Color.Transparent;
			label2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			label2.Location = new System.Drawing.Point(9, 40);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(376, 20);
			label2.TabIndex = 1;
			label2.Text = "obsatec 간편 장부는 프로젝트별로 관리할 수 있습니다";
			// 
			// label3
			// 
			label3.BackColor = System.Drawing.Color.Transparent;
			label3.Location = new System.Drawing.Point(16, 81);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(472, 27);
			label3.TabIndex = 2;
			label3.Text = "영역, 분야 또는 부서별로 프로젝트 그룹 단위로 관리하실 수 있습니다.";
			// 
			// label8
			// 
			label8.BackColor = System.Drawing.Color.Transparent;
			label8.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			label8.Location = new System.Drawing.Point(16, 113);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(180, 19);
			label8.TabIndex = 7;
			label8.Text = "프로젝트 관리의 이점";
			// 
			// label6
			// 
			label6.BackColor = System.Drawing.Color.Transparent;
			label6.Location = new System.Drawing.Point(30, 138);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(449, 19);
			label6.TabIndex = 9;
			label6.Text = "프로젝트 그룹별 매입, 매출 현황을 명확하게 파악하실 수 있습니다.";
			// 
			// labelClose
			// 
			labelClose.BackColor = System.Drawing.Color.Transparent;
			// labelClose has no Text, so it is an invisible 20x13 hit area near the top-right
			// corner over the background image; its hand cursor and Click handler make it the way
			// to close this window.
			labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			labelClose.Location = new System.Drawing.Point(475, 10);
			labelClose.Name = "labelClose";
			labelClose.Size = new System.Drawing.Size(20, 13);
			labelClose.TabIndex = 11;
			labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// label4
			// 
			label4.BackColor = System.Drawing.Color.Transparent;
			label4.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			label4.Location = new System.Drawing.Point(14, 267);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(449, 20);
			label4.TabIndex = 12;
			label4.Text = "프로젝트 생성";
			// 
			// label12
			// 
			label12.BackColor = System.Drawing.Color.Transparent;
			label12.Location = new System.Drawing.Point(30, 291);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(451, 22);
			label12.TabIndex = 14;
			label12.Text = "[프로젝트 관리] 메뉴에서 원하시는 프로젝트를 즉시 생성할 수 있습니다.";
			// 
			// label7
			// 
			label7.BackColor = System.Drawing.Color.Transparent;
			label7.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			label7.Location = new System.Drawing.Point(15, 326);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(449, 16);
			label7.TabIndex = 16;
			label7.Text = "프로젝트 관리 방법";
			// 
			// label9
			// 
			label9.BackColor = System.Drawing.Color.Transparent;
			label9.Location = new System.Drawing.Point(30, 351);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(451, 32);
			label9.TabIndex = 17;
			label9.Text = "간편 장부 입력 시 또는 자동 장부에서 프로젝트명만 지정하시면 자료가 연동되어 현황 분석을 할 수 있습니다.";
			// 
			// label10
			// 
			label10.BackColor = System.Drawing.Color.Transparent;
			label10.Location = new System.Drawing.Point(30, 166);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(426, 71);
			label10.TabIndex = 18;
			label10.Text = "예를 들면, [상품판매] 계정에서 티셔츠, 다리미판, 앨범, 모자 등이 입력되어있을 때 티셔츠와 모자를 의류로 그룹짓고 다리미판, 앨범을 생활용품으로 그룹지어 매출/매입 현황을 파악하면 세부적인 매출과 매입 현황을 더욱 명확하게 파악할 수 있습니다.";
			// 
			// FormAboutProject
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(500, 400);
			this.Controls.Add(label10);
			this.Controls.Add(label9);
			this.Controls.Add(label7);
			this.Controls.Add(label12);
			this.Controls.Add(label4);
			this.Controls.Add(labelClose);
			this.Controls.Add(label6);
			this.Controls.Add(label8);
			this.Controls.Add(label3);
			this.Controls.Add(label2);
			this.Controls.Add(label1);
			// With no border or title bar there is no system chrome for moving or closing, so both
			// go through the mouse handlers and labelClose. It also makes client coordinates line
			// up with the window's top-left, which the drag math depends on.
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormAboutProject";
			this.ShowInTaskbar = false;
			// CenterParent places the window over its owner when it is shown with one,
			// ShowInTaskbar false keeps it off the taskbar, and TopMost keeps it above other
			// windows.
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormAboutProject";
			this.TopMost = true;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormAboutProject_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormAboutProject_MouseMove);
			this.ResumeLayout(false);
		}
		
		// Close 버튼
		private void labelClose_Click(object sender, EventArgs e)
		{
			this.Close();			
		}
		
		// 폼 마우스로 이동하기
		private void FormAboutProject_MouseDown(object sender, MouseEventArgs e)
		{
			// Keeping the press point relative to the form lets the move handler hold that same
			// spot under the cursor.
			ipt_mousePoint = new Point(e.X,e.Y);
		}

		private void FormAboutProject_MouseMove(object sender, MouseEventArgs e)
		{
			// Moves only while the left button is held, so plain hovering over the form does
			// nothing.
			if(e.Button == MouseButtons.Left)
			{
				int x,y;
				
				Point ipt_diffPoint = Control.MousePosition;
				
				// Screen cursor minus grab offset gives the new top-left. For example, pressed at
				// (100,20) with the cursor now at (600,300) gives (500,280). X uses the saved
				// cursor point and Y a second read of Control.MousePosition.
				x = ipt_diffPoint.X - ipt_mousePoint.X;
				y = Control.MousePosition.Y - ipt_mousePoint.Y;
				SetDesktopLocation(x,y);				
			}
		}
	}
}
