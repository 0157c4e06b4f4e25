/*
 * Lets the user pick the folder that holds the ledger data file, and stores it in setUp_Ykt__Table
 * inside folderLocation.dll next to the executable. On load, loadData puts the stored folder into
 * a read-only text box and keeps it as the baseline. The user can change the value only through
 * the file picker or the no-share check box. Saving validates the text, updates the table, calls
 * setBackUpExit on the parent form and raises restartEvent so a subscriber can restart with the
 * new folder. Each database step opens the single shared connection only if it is closed, and
 * closes it afterwards.
 */
namespace millionaireMain
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class FormSetUpNetWork : Form
    {
        private ImageList imageList1;
        private Panel panel2;
        private GroupBox groupBox2;
        private Button buttonSave;
        private OleDbConnection oleDbConnection1;
        private OleDbCommand oleDbCommand1;
        private Button buttonClose;
        private OpenFileDialog openFileDialog1;
        private Label label5;
        private bool ib_retrieve;
        private bool ib_toolbarChanged;
        private bool ib_iconSelected;
        private int ii_iconSelected;
        private string is_sCode;
        private bool ib_clicked;
        private bool ib_cashNoteMonthSave;
        private string is_noteid;
        private string is_noteid2;
        private string is_oldT1Pw;
        private ArrayList ial_icons;
        private Label ilabel_this;
        private string is_oldFolder;
        private ImageList imageList2;
        private Button button1;
        private Panel panel1;
        /// <summary>
        /// Backing delegate for restartEvent; labelSave_Click checks it for null and invokes it
        /// directly.
        /// </summary>
        private EventHandler restartEventHandler;
        private TextBox textBoxFolder;
        private CheckBox checkBoxNoShare;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button buttonSetFolder;
        private Label label6;
        private IContainer components;
        public event EventHandler restartEvent
        {
            // Synchronized add and remove lock the instance, so concurrent subscribers do not
            // overwrite each other.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.restartEventHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.restartEventHandler -= value;
            }
        }

        /// <summary>
        /// The string fields are set to empty before InitializeComponent, so is_oldFolder has a
        /// value even if loading never runs. The connection string can only be assigned after
        /// InitializeComponent, because that is where oleDbConnection1 is created.
        /// </summary>
        public FormSetUpNetWork()
        {
            this.ial_icons = new ArrayList();
            this.ilabel_this = new Label();
            this.is_noteid = "";
            this.is_oldT1Pw = "";
            this.is_oldFolder = "";
            this.is_sCode = "";
            this.is_noteid2 = "";
            this.InitializeComponent();
            string startupPath = Application.StartupPath;
            // The settings database is folderLocation.dll beside the executable, opened through
            // Jet 4.0.
            this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + startupPath + "\\folderLocation.dll\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;Jet OLEDB:Global Bulk Transactions=1";
        }

        /// <summary>
        /// The designer container owns the two image lists, which were created with it, and
        /// disposing the form disposes them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a top strip with the save and cancel buttons and a filling panel with the
        /// explanatory labels, the folder box, the picker button and the no-share box. The
        /// open-file dialog's filter only offers files named Millionaire.dtz, and
        /// buttonSetFolder_Click depends on that when it strips the file name to get a folder.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager manager = new System.Resources.ResourceManager(typeof(FormSetUpNetWork));
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonSetFolder = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxFolder = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxNoShare = new System.Windows.Forms.CheckBox();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            base.SuspendLayout();
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.BackgroundImage = (System.Drawing.Image) manager.GetObject("panel2.BackgroundImage");
            this.panel2.Controls.Add(this.buttonSave);
            this.panel2.Controls.Add(this.buttonClose);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(0x277, 0x28);
            this.panel2.TabIndex = 0x87;
            this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSave.Location = new System.Drawing.Point(0x21e, 9);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(0x39, 0x15);
            this.buttonSave.TabIndex = 13;
            this.buttonSave.Text = "저 장";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonSave.Click += new System.EventHandler(this.labelSave_Click);
            this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
            this.buttonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonClose.Location = new System.Drawing.Point(0x1e3, 9);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(0x39, 0x15);
            this.buttonClose.TabIndex = 130;
            this.buttonClose.Text = "취 소";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonClose.Click += new System.EventHandler(this.labelClose_Click);
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button1.Location = new System.Drawing.Point(0x1d4, 0x7a);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0x39, 0x17);
            this.button1.TabIndex = 0;
            this.button1.Text = "저 장";
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(0x13, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0x228, 14);
            this.label6.TabIndex = 0x1b;
            this.label6.Text = "네트웍 공유는 같은 공유기를 사용하는 컴퓨터끼리 파일을 공유하는 시스템입니다.";
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0x28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(0x277, 0x196);
            this.panel1.TabIndex = 0x88;
            this.groupBox2.Controls.Add(this.buttonSetFolder);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.textBoxFolder);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.checkBoxNoShare);
            this.groupBox2.Location = new System.Drawing.Point(0x15, 20);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(0x243, 0x151);
            this.groupBox2.TabIndex = 0x17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " 장부 환경";
            this.buttonSetFolder.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSetFolder.Location = new System.Drawing.Point(0x1e6, 0x11d);
            this.buttonSetFolder.Name = "buttonSetFolder";
            this.buttonSetFolder.TabIndex = 0x1a;
            this.buttonSetFolder.Text = "폴더 찾기";
            this.buttonSetFolder.Click += new System.EventHandler(this.buttonSetFolder_Click);
            this.label4.Location = new System.Drawing.Point(0x13, 0xca);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0x21f, 0x1b);
            this.label4.TabIndex = 0x19;
            this.label4.Text = "공유시에는 최초 설정이 이루어져야 하며 고객센터 1500-0000 로 문의주시면 공유 설정을 바로 지원해드리겠습니다.";
            this.label3.Location = new System.Drawing.Point(0x13, 0x87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x228, 0x1b);
            this.label3.TabIndex = 0x18;
            this.label3.Text = "공유 컴퓨터가 켜져 있지 않거나, 공유 설정 자체가 되어 있지 않으면 실시간으로 파일을 공유할 수 없습니다.";
            this.label2.Location = new System.Drawing.Point(0x13, 0x43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x228, 0x28);
            this.label2.TabIndex = 0x17;
            this.label2.Text = "네트웍 파일 공유는 실시간으로 서로 파일을 공유하는 것으로 공유 주체가 되는 메인 컴퓨터가 켜져 있으야, 접속하는 컴퓨터에서 그 파일을 실시간으로 공유하여 사용할 수 있습니다.";
            this.label1.Location = new System.Drawing.Point(0x13, 0x23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x228, 14);
            this.label1.TabIndex = 0x16;
            this.label1.Text = "파일의 단순 공유는 [USB 메모리/외장 하드]  또는 [서버 전송] 을 통해서 공유할 수 있습니다.";
            this.textBoxFolder.Location = new System.Drawing.Point(0x13, 0x11f);
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.ReadOnly = true;
            this.textBoxFolder.Size = new System.Drawing.Size(0x1cc, 0x15);
            this.textBoxFolder.TabIndex = 0x15;
            this.textBoxFolder.Text = "";
            this.label5.Location = new System.Drawing.Point(0x13, 290);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 0x10);
            this.label5.TabIndex = 15;
            this.label5.Text = "공유하려는 컴퓨터의 폴더 :";
            this.checkBoxNoShare.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBoxNoShare.Location = new System.Drawing.Point(0x13, 260);
            this.checkBoxNoShare.Name = "checkBoxNoShare";
            this.checkBoxNoShare.Size = new System.Drawing.Size(0x113, 0x18);
            this.checkBoxNoShare.TabIndex = 14;
            this.checkBoxNoShare.Text = "공유하지 않고 내 컴퓨터로 자료 사용";
            this.checkBoxNoShare.CheckedChanged += new System.EventHandler(this.checkBoxNoShare_CheckedChanged);
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList2.ImageSize = new System.Drawing.Size(0x20, 0x20);
            this.imageList2.ImageStream = (System.Windows.Forms.ImageListStreamer) manager.GetObject("imageList2.ImageStream");
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(0x10, 0x10);
            this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer) manager.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.openFileDialog1.FileName = "Millionaire";
            this.openFileDialog1.Filter = "obsatec 간편 장부 자료 파일|Millionaire.dtz";
            base.ClientSize = new System.Drawing.Size(0x277, 0x1be);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.panel2);
            base.Icon = (System.Drawing.Icon) manager.GetObject("$this.Icon");
            base.Name = "FormSetUpNetWork";
            base.ShowInTaskbar = false;
            this.Text = "네트웍 파일 공유 관리";
            base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            base.Load += new System.EventHandler(this.FormCodeManager_Load);
            base.Activated += new System.EventHandler(this.FormSetUpNetWork_Activated);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The folder is read once, on Load; the Activated handler is empty, so showing the form
        /// again does not reload it.
        /// </summary>
        private void FormCodeManager_Load(object sender, EventArgs e)
        {
            this.loadData();
        }

        private void FormSetUpNetWork_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closes without writing anything, so an unsaved pick is discarded.
        /// </summary>
        private void labelClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void labelCloseIcon_Click(object sender, EventArgs e)
        {
            this.ib_iconSelected = false;
            this.ii_iconSelected = 0;
        }

        /// <summary>
        /// Three checks run in order and the first one that fails shows a message and stops:
        /// unchanged folder, text over 255 characters, then a single quote. For example, if
        /// "C:\Data" was loaded and the box still reads "C:\Data ", the trimmed text matches and
        /// nothing is saved.
        /// </summary>
        private void labelSave_Click(object sender, EventArgs e)
        {
            // The trimmed text is compared with the loaded value, so an unchanged folder writes
            // nothing.
            if (this.is_oldFolder == this.textBoxFolder.Text.Trim())
            {
                MessageBox.Show("폴더 설정이 변경된 내용이 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (this.textBoxFolder.Text.Length > 0xff)
            {
                // The limit is checked on the untrimmed text, so surrounding spaces count toward
                // the 255 characters.
                MessageBox.Show("폴더 길이는 최대 255 글자입니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (this.textBoxFolder.Text.IndexOf("'") > -1)
            {
                MessageBox.Show("폴더 이름에 ' 등의 특수 문자는 들어가면 안됩니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                string cmdText = "";
                // Opening only a closed connection avoids calling Open on one that is already
                // open, which would throw.
                if (this.oleDbConnection1.State == ConnectionState.Closed)
                {
                    this.oleDbConnection1.Open();
                }
                cmdText = " update ";
                cmdText = (cmdText + "\t\tsetUp_Ykt__Table ") + " set ";
                // The update has no WHERE clause, so every row of setUp_Ykt__Table gets this
                // folder; the table is expected to hold one row.
                cmdText = cmdText + "\t\tfileFolder = ? ";
                this.oleDbCommand1 = new OleDbCommand(cmdText, this.oleDbConnection1);
                // OLE DB binds ? placeholders by position, so the order of added parameters
                // matters and the name does not.
                this.oleDbCommand1.Parameters.AddWithValue("fileFolder", this.textBoxFolder.Text.Trim());
                this.oleDbCommand1.ExecuteNonQuery();
                this.oleDbCommand1.Dispose();
                this.oleDbConnection1.Close();
                MessageBox.Show("폴더 설정을 저장하였습니다.\r\n\r\n장부 적용을 위해 obsatec 간편장부를 새로 실행합니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ((millionaireMain) base.ParentForm).setBackUpExit();
                if (this.restartEventHandler != null)
                {
                    // The restart event is raised only when subscribed, with this form as sender
                    // and null arguments.
                    this.restartEventHandler(this, null);
                }
            }
        }

        /// <summary>
        /// Sets ib_retrieve, then reads the folder inside a single open-and-close of the
        /// connection.
        /// </summary>
        private void loadData()
        {
            string cmdText = "";
            this.ib_retrieve = true;
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            cmdText = " select ";
            cmdText = (cmdText + "\t\tfileFolder ") + " from ";
            cmdText = cmdText + "\t\tsetUp_Ykt__Table ";
            this.oleDbCommand1 = new OleDbCommand(cmdText, this.oleDbConnection1);
            // ExecuteScalar reads the first row's fileFolder; with no row it returns null and
            // ToString throws, so the table must hold a row.
            this.textBoxFolder.Text = this.oleDbCommand1.ExecuteScalar().ToString().Trim();
            this.oleDbCommand1.Dispose();
            // The loaded value is the baseline the save button compares against to detect a
            // change.
            this.is_oldFolder = this.textBoxFolder.Text;
            this.oleDbConnection1.Close();
        }

        private void buttonSetFolder_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the box and the check box as they were.
            if (this.openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Compares the full chosen file name with the stored folder, and rewrites the box only
            // when the two differ.
            if (this.is_oldFolder != this.openFileDialog1.FileName)
            {
                // This keeps only the folder, e.g. "C:\Data\Millionaire.dtz" becomes "C:\Data";
                // the match is case-sensitive.
                this.textBoxFolder.Text = this.openFileDialog1.FileName.Replace(System.IO.Path.DirectorySeparatorChar + "Millionaire.dtz", "");
                // Unchecking here raises CheckedChanged, but that handler acts only on a checked
                // box, so the chosen folder stays in the text box.
                this.checkBoxNoShare.Checked = false;
                this.checkBoxNoShare.Enabled = true;
            }
        }

        /// <summary>
        /// Only the checked state does anything; unchecking leaves whatever text is in the box. The
        /// label written here is saved like any other folder. FormTradeSpecificationOutput compares
        /// millionaireMain.is_dbFolder with the same label and, when they match, uses the startup
        /// folder instead.
        /// </summary>
        private void checkBoxNoShare_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxNoShare.Checked)
            {
                // This fixed label is what gets saved as the folder, and disabling the box means
                // only picking a file can re-enable it.
                this.textBoxFolder.Text = "기본 폴더";
                this.checkBoxNoShare.Enabled = false;
            }
        }
    }
}
