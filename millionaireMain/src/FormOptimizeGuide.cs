using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data.OleDb;

namespace millionaireMain
{
	/// <summary>
	/// Summary description for FormOptimizeGuide.
	/// </summary>
	public class FormOptimizeGuide : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// FormOptimizeGuide
        /// </summary>
		public FormOptimizeGuide()
		{
			// A 250 by 100 borderless, topmost window that is centred on screen and has no taskbar
			// entry. It has no title bar to close it with: FormFileSetUp shows it while it compacts
			// the data files and closes it afterwards.
			InitializeComponent();
		}
        /// <summary>
        /// 해당 폼이 닫힐때 동적으로 생성된 인스턴스들을 파괴 시킴
        /// </summary>
        /// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// 화면에 구성된 컨트롤들에대한 속성, 동작 매서드등을 정의하는곳
        /// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormOptimizeGuide));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(250, 100);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormOptimizeGuide";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormOptimizeGuide";
			this.TopMost = true;
		}
    }
}
