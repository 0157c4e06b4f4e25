/*
 * Date picker dialog: the user picks a day on the calendar and presses one of two buttons, each of
 * which records whether the choice was confirmed and then closes the form. After it closes, the
 * caller reads isOK() to learn which button was used and getDate() for the picked day as an
 * eight-digit yyyyMMdd string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;


namespace millionaireMain
{
    public class FormSetCopyDate : System.Windows.Forms.Form
    {
        private Label label1;
        private Button button1;
        private Button button2;
        private MonthCalendar monthCalendar1;
        /// <summary>
        /// Stays false unless the confirm button is pressed, so closing the form from its title bar
        /// reads as cancelled.
        /// </summary>
        bool ib_ok;

        public FormSetCopyDate()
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
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(139, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "복사할 일자를 지정해주십시오.";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.Location = new System.Drawing.Point(9, 211);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(64, 32);
            this.button1.TabIndex = 1;
            this.button1.Text = "확인";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button2.Location = new System.Drawing.Point(84, 211);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(64, 32);
            this.button2.TabIndex = 2;
            this.button2.Text = "취소";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new System.Drawing.Point(9, 54);
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 3;
            // 
            // FormSetCopyDate
            // 
            this.ClientSize = new System.Drawing.Size(158, 256);
            this.Controls.Add(this.monthCalendar1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetCopyDate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "복사 일자 지정";
            this.ResumeLayout(false);

        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.ib_ok = false;
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.ib_ok = true;
            this.Close();
        }

        public bool isOK()
        {
            return this.ib_ok;
        }

        /// <summary>
        /// Builds yyyyMMdd by hand. Year 2024 and month 3 give "20243", whose length of 5 triggers
        /// the zero pad to "202403". Day 7 then makes "20240307".
        /// </summary>
        public string getDate()
        {
            string date;
            date = this.monthCalendar1.SelectionStart.Year.ToString() + this.monthCalendar1.SelectionStart.Month.ToString();
            if (date.Length == 5)
                date = this.monthCalendar1.SelectionStart.Year.ToString() + "0" + this.monthCalendar1.SelectionStart.Month.ToString();
            if (this.monthCalendar1.SelectionStart.Day < 10)
                date = date + "0" + this.monthCalendar1.SelectionStart.Day.ToString();
            else
                date = date + this.monthCalendar1.SelectionStart.Day.ToString();
            return date;
        }
    }
}
