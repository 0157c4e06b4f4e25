/*
 * A borderless Windows Forms sticky-note window that edits rich text and stores each note as a row
 * of a postIt table in a Jet database reached through OleDb. The owning Form1 creates notes and
 * exposes save, close and display hooks. ib_isNew decides whether a save inserts a row or updates
 * row il_postItID. Typing, formatting and opacity changes set ib_saveChk, which every full save
 * and close checks. Dragging the body moves the window and dragging the corner label resizes it;
 * for stored notes both write their new values straight to the database on mouse-up.
 */
namespace PostIt
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.OleDb;

	public partial class FormPostIt : System.Windows.Forms.Form
	{
		/// <summary>
		/// Screen position of the pointer at the last press, or at the last resize step; the body
		/// drag, the resize grip and the text box's object click all overwrite it.
		/// </summary>
		private System.Drawing.Point ipt_mousePoint;
		/// <summary>
		/// Window position at the last body press; body drags are computed as offsets from it.
		/// </summary>
		private System.Drawing.Point ipt_formLocation;
		private System.Drawing.Size isz_size;
		/// <summary>
		/// Window position copied when a save runs and written as locationX and locationY.
		/// </summary>
		private int ii_desktopX;
		private int ii_desktopY;
		/// <summary>
		/// Primary key of this note's row; it is taken from the constructor for stored notes and
		/// read back after the first insert.
		/// </summary>
		private long il_postItID;
		/// <summary>
		/// Stored position and size from the constructor; FormPostIt_Load and setDisplay lay the
		/// window out from them.
		/// </summary>
		private int ii_locationX;
		private int ii_locationY;
		private int ii_sizeWidth;
		private int ii_sizeHeight;
		private System.Drawing.Image iimg_labelResize;
		/// <summary>
		/// Set by any key, text change, colour or opacity change; saves run only while it is true
		/// and clear it once the statement succeeds.
		/// </summary>
		private bool ib_saveChk = false;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// Code elsewhere looks its items up by position: 9–12 are underline, bold, italic and
		/// strikeout, 21–22 copy and cut, 25 always on top. Reordering the menu breaks those
		/// lookups.
		/// </summary>
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuDelete;
		private System.Windows.Forms.MenuItem menuFont;
		private System.Windows.Forms.MenuItem menuColor;
		private System.Windows.Forms.MenuItem menuImage;
		private System.Windows.Forms.MenuItem menuClear;
		private System.Windows.Forms.MenuItem menuCopy;
		private System.Windows.Forms.MenuItem menuCut;
		private System.Windows.Forms.MenuItem menuPaste;
		private System.Windows.Forms.MenuItem menuNew;
		private System.Windows.Forms.MenuItem menuSave;
		private System.Windows.Forms.MenuItem menuHide;
		private System.Windows.Forms.MenuItem menuClose;
		private float ift_zoomFactor = 1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Windows.Forms.MenuItem menuBold;
		private System.Windows.Forms.MenuItem menuRedo;
		private System.Windows.Forms.MenuItem menuUndo;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuUnderline;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItalic;
		private System.Windows.Forms.MenuItem menuMiddle;
		private System.Windows.Forms.Label labelResize;
		private bool ib_mouseDown = false;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItemScreenTop;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.MenuItem menuItemFontBg;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem7;
		/// <summary>
		/// "1" until the note is hidden or deleted, when it becomes "2"; setDisplay does nothing
		/// once it is no longer "1".
		/// </summary>
		private string is_postState = "1";
		private System.Windows.Forms.MenuItem menuItemOpacity;
		private System.Windows.Forms.MenuItem menuItemO_10;
		private System.Windows.Forms.MenuItem menuItemO_20;
		private System.Windows.Forms.MenuItem menuItemO_30;
		private System.Windows.Forms.MenuItem menuItemO_40;
		private System.Windows.Forms.MenuItem menuItemO_50;
		private System.Windows.Forms.MenuItem menuItemO_60;
		private System.Windows.Forms.MenuItem menuItemO_70;
		private System.Windows.Forms.MenuItem menuItemO_80;
		private System.Windows.Forms.MenuItem menuItemO_90;
		/// <summary>
		/// True until the note has a row; while true, resize and move skip their single-column
		/// updates and saves insert.
		/// </summary>
		private bool ib_isNew = true;
		private System.Windows.Forms.MenuItem menuItemO_0;
		private string is_skinType = "1";
		/// <summary>
		/// "Y" or "N", mirrored into TopMost and the check mark on menu item 25.
		/// </summary>
		private string is_topMost = "N";
		/// <summary>
		/// Opacity step 0–9. It is the index of the checked opacity submenu item, and Opacity is
		/// (10 − step) × 0.1.
		/// </summary>
		private int ii_opacity = 0;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Constructor for a note that has no row yet. Opacity step 0 is checked, and ib_isNew
		/// keeps its initial true.
		/// </summary>
		public FormPostIt()
		{
			// 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			String ls_startupPath = System.Windows.Forms.Application.StartupPath;

			string ls_chkPath;
			string ls_dirNm;

			ls_dirNm = "";
			ls_chkPath = System.Windows.Forms.Application.StartupPath;
			ii_opacity = 0;
			this.menuItemO_0.Checked = true;
			if(ls_dirNm == "C")
			{
				ls_dirNm = ls_chkPath;
			}

			// This replaces the designer's relative Data Source with a path built from ls_dirNm;
			// FormPostIt_Load rebuilds the string from the owner's directory.
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" +
				ls_dirNm + "\\\\lanrerelPostIt.dll\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";
		}

		/// <summary>
		/// Constructor for a note loaded from the database. The memo is RTF, as_color is a signed
		/// ARGB integer as text, and as_opacity is the step 0–9.
		/// </summary>
		public FormPostIt(long al_postItID, string aob_memo, string as_skinType, int al_x, int al_y, 
			int ai_sizeWidth, int ai_sizeHeight, string as_topMost, string as_color, string as_opacity)
		{
			// 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			this.il_postItID = al_postItID;
			// Assigning Rtf raises TextChanged, which sets ib_saveChk; FormPostIt_Load clears it
			// again.
			this.richTextBox1.Rtf = aob_memo;
			this.ii_locationX = al_x;
			this.ii_locationY = al_y;
			this.ii_sizeWidth = ai_sizeWidth;
			this.ii_sizeHeight = ai_sizeHeight;
			this.Size = new System.Drawing.Size(ai_sizeWidth, ai_sizeHeight);

			// The text box is 2 px narrower and 12 px shorter than the window; a 200×180 note gets
			// a 198×168 box.
			int li_width = ai_sizeWidth - 2;
			int li_height = ai_sizeHeight - 12;
			this.richTextBox1.Size = new System.Drawing.Size(li_width, li_height);

			li_width = ai_sizeWidth - 19;
			li_height = ai_sizeHeight - 15;

			this.is_topMost = as_topMost;

			// Any value other than "Y" is treated as not topmost, but is_topMost keeps the value
			// as given.
			if(this.is_topMost == "Y")
			{
				this.contextMenu1.MenuItems[25].Checked = true;
				this.TopMost = true;
			}
			else
			{
				this.contextMenu1.MenuItems[25].Checked = false;
				this.TopMost = false;
			}
			// Convert.ToInt32 throws on non-numeric text, and a step outside 0–9 makes the submenu
			// indexer throw. A step of 3 gives Opacity 0.7 and checks the "30 %" item.
			this.ii_opacity = Convert.ToInt32(as_opacity);
			this.Opacity = (10 - this.ii_opacity) * 0.1;
			this.menuItemOpacity.MenuItems[this.ii_opacity].Checked = true;

			// The colour arrives in the same ARGB text form that savePostIt writes into the
			// postDate column.
			this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(as_color));

			// From here on, saves update row il_postItID, and move and resize write to the
			// database immediately.
			ib_isNew = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메소드입니다.
		/// 이 메소드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormPostIt));
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuNew = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuDelete = new System.Windows.Forms.MenuItem();
			this.menuSave = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemFontBg = new System.Windows.Forms.MenuItem();
			this.menuColor = new System.Windows.Forms.MenuItem();
			this.menuItemOpacity = new System.Windows.Forms.MenuItem();
			this.menuItemO_0 = new System.Windows.Forms.MenuItem();
			this.menuItemO_10 = new System.Windows.Forms.MenuItem();
			this.menuItemO_20 = new System.Windows.Forms.MenuItem();
			this.menuItemO_30 = new System.Windows.Forms.MenuItem();
			this.menuItemO_40 = new System.Windows.Forms.MenuItem();
			this.menuItemO_50 = new System.Windows.Forms.MenuItem();
			this.menuItemO_60 = new System.Windows.Forms.MenuItem();
			this.menuItemO_70 = new System.Windows.Forms.MenuItem();
			this.menuItemO_80 = new System.Windows.Forms.MenuItem();
			this.menuItemO_90 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuUnderline = new System.Windows.Forms.MenuItem();
			this.menuBold = new System.Windows.Forms.MenuItem();
			this.menuItalic = new System.Windows.Forms.MenuItem();
			this.menuMiddle = new System.Windows.Forms.MenuItem();
			this.menuFont = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuImage = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuClear = new System.Windows.Forms.MenuItem();
			this.menuUndo = new System.Windows.Forms.MenuItem();
			this.menuRedo = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuCopy = new System.Windows.Forms.MenuItem();
			this.menuCut = new System.Windows.Forms.MenuItem();
			this.menuPaste = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemScreenTop = new System.Windows.Forms.MenuItem();
			this.menuHide = new System.Windows.Forms.MenuItem();
			this.menuClose = new System.Windows.Forms.MenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.labelResize = new System.Windows.Forms.Label();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// richTextBox1
			// 
			this.richTextBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.richTextBox1.AllowDrop = true;
			this.richTextBox1.AutoWordSelection = true;
			this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(254)), ((System.Byte)(199)));
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox1.ContextMenu = this.contextMenu1;
			this.richTextBox1.HideSelection = false;
			this.richTextBox1.Location = new System.Drawing.Point(1, 9);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(191, 160);
			this.richTextBox1.TabIndex = 3;
			this.richTextBox1.Text = "";
			this.richTextBox1.WordWrap = false;
			this.richTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBox1_KeyDown);
			this.richTextBox1.Resize += new System.EventHandler(this.richTextBox1_Resize);
			this.richTextBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseDown);
			this.richTextBox1.ContentsResized += new System.Windows.Forms.ContentsResizedEventHandler(this.richTextBox1_ContentsResized);
			this.richTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBox1_KeyPress);
			this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
			this.richTextBox1.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextBox1_LinkClicked);
			this.richTextBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseUp);
			this.richTextBox1.SelectionChanged += new System.EventHandler(this.richTextBox1_SelectionChanged);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuNew,
																						 this.menuItem7,
																						 this.menuDelete,
																						 this.menuSave,
																						 this.menuItem2,
																						 this.menuItemFontBg,
																						 this.menuColor,
																						 this.menuItemOpacity,
																						 this.menuItem5,
																						 this.menuUnderline,
																						 this.menuBold,
																						 this.menuItalic,
																						 this.menuMiddle,
																						 this.menuFont,
																						 this.menuItem1,
																						 this.menuImage,
																						 this.menuItem6,
																						 this.menuClear,
																						 this.menuUndo,
																						 this.menuRedo,
																						 this.menuItem8,
																						 this.menuCopy,
																						 this.menuCut,
																						 this.menuPaste,
																						 this.menuItem3,
																						 this.menuItemScreenTop,
																						 this.menuHide,
																						 this.menuClose});
			// 
			// menuNew
			// 
			this.menuNew.Index = 0;
			this.menuNew.Text = "새 포스트잇";
			this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "-";
			// 
			// menuDelete
			// 
			this.menuDelete.Index = 2;
			this.menuDelete.Text = "삭제";
			this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
			// 
			// menuSave
			// 
			this.menuSave.Index = 3;
			this.menuSave.Text = "저장";
			this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 4;
			this.menuItem2.Text = "-";
			// 
			// menuItemFontBg
			// 
			this.menuItemFontBg.Index = 5;
			this.menuItemFontBg.Text = "배경 색상";
			this.menuItemFontBg.Click += new System.EventHandler(this.menuItemFontBg_Click);
			// 
			// menuColor
			// 
			this.menuColor.Index = 6;
			this.menuColor.Text = "글자 색상";
			this.menuColor.Click += new System.EventHandler(this.menuColor_Click);
			// 
			// menuItemOpacity
			// 
			this.menuItemOpacity.Index = 7;
			this.menuItemOpacity.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menuItemO_0,
																							this.menuItemO_10,
																							this.menuItemO_20,
																							this.menuItemO_30,
																							this.menuItemO_40,
																							this.menuItemO_50,
																							this.menuItemO_60,
																							this.menuItemO_70,
																							this.menuItemO_80,
																							this.menuItemO_90});
			this.menuItemOpacity.Text = "투명도 설정";
			// 
			// menuItemO_0
			// 
			this.menuItemO_0.Index = 0;
			this.menuItemO_0.RadioCheck = true;
			this.menuItemO_0.Text = "0 %";
			this.menuItemO_0.Click += new System.EventHandler(this.menuItemO_0_Click);
			// 
			// menuItemO_10
			// 
			this.menuItemO_10.Index = 1;
			this.menuItemO_10.RadioCheck = true;
			this.menuItemO_10.Text = "10 %";
			this.menuItemO_10.Click += new System.EventHandler(this.menuItemO_10_Click);
			// 
			// menuItemO_20
			// 
			this.menuItemO_20.Index = 2;
			this.menuItemO_20.RadioCheck = true;
			this.menuItemO_20.Text = "20 %";
			this.menuItemO_20.Click += new System.EventHandler(this.menuItemO_20_Click);
			// 
			// menuItemO_30
			// 
			this.menuItemO_30.Index = 3;
			this.menuItemO_30.RadioCheck = true;
			this.menuItemO_30.Text = "30 %";
			this.menuItemO_30.Click += new System.EventHandler(this.menuItemO_30_Click);
			// 
			// menuItemO_40
			// 
			this.menuItemO_40.Index = 4;
			this.menuItemO_40.RadioCheck = true;
			this.menuItemO_40.Text = "40 %";
			this.menuItemO_40.Click += new System.EventHandler(this.menuItemO_40_Click);
			// 
			// menuItemO_50
			// 
			this.menuItemO_50.Index = 5;
			this.menuItemO_50.RadioCheck = true;
			this.menuItemO_50.Text = "50 %";
			this.menuItemO_50.Click += new System.EventHandler(this.menuItemO_50_Click);
			// 
			// menuItemO_60
			// 
			this.menuItemO_60.Index = 6;
			this.menuItemO_60.RadioCheck = true;
			this.menuItemO_60.Text = "60 %";
			this.menuItemO_60.Click += new System.EventHandler(this.menuItemO_60_Click);
			// 
			// menuItemO_70
			// 
			this.menuItemO_70.Index = 7;
			this.menuItemO_70.RadioCheck = true;
			this.menuItemO_70.Text = "70 %";
			this.menuItemO_70.Click += new System.EventHandler(this.menuItemO_70_Click);
			// 
			// menuItemO_80
			// 
			this.menuItemO_80.Index = 8;
			this.menuItemO_80.RadioCheck = true;
			this.menuItemO_80.Text = "80 %";
			this.menuItemO_80.Click += new System.EventHandler(this.menuItemO_80_Click);
			// 
			// menuItemO_90
			// 
			this.menuItemO_90.Index = 9;
			this.menuItemO_90.RadioCheck = true;
			this.menuItemO_90.Text = "90 %";
			this.menuItemO_90.Click += new System.EventHandler(this.menuItemO_90_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 8;
			this.menuItem5.Text = "-";
			// 
			// menuUnderline
			// 
			this.menuUnderline.Index = 9;
			this.menuUnderline.Text = "밑줄";
			this.menuUnderline.Click += new System.EventHandler(this.menuUnderline_Click);
			// 
			// menuBold
			// 
			this.menuBold.Index = 10;
			this.menuBold.Text = "진하게";
			this.menuBold.Click += new System.EventHandler(this.menuBold_Click);
			// 
			// menuItalic
			// 
			this.menuItalic.Index = 11;
			this.menuItalic.Text = "기울임";
			this.menuItalic.Click += new System.EventHandler(this.menuItalic_Click);
			// 
			// menuMiddle
			// 
			this.menuMiddle.Index = 12;
			this.menuMiddle.Text = "중간줄";
			this.menuMiddle.Click += new System.EventHandler(this.menuMiddle_Click);
			// 
			// menuFont
			// 
			this.menuFont.Index = 13;
			this.menuFont.Text = "폰트 설정";
			this.menuFont.Click += new System.EventHandler(this.menuFont_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 14;
			this.menuItem1.Text = "-";
			// 
			// menuImage
			// 
			this.menuImage.Index = 15;
			this.menuImage.Text = "이미지 추가";
			this.menuImage.Click += new System.EventHandler(this.menuImage_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 16;
			this.menuItem6.Text = "-";
			// 
			// menuClear
			// 
			this.menuClear.Index = 17;
			this.menuClear.Text = "전체 내용 지우기";
			this.menuClear.Popup += new System.EventHandler(this.menuClear_Popup);
			this.menuClear.Click += new System.EventHandler(this.menuClear_Click);
			// 
			// menuUndo
			// 
			this.menuUndo.Index = 18;
			this.menuUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			this.menuUndo.Text = "실행 취소";
			this.menuUndo.Click += new System.EventHandler(this.menuUndo_Click);
			// 
			// menuRedo
			// 
			this.menuRedo.Index = 19;
			this.menuRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
			this.menuRedo.Text = "다시 실행";
			this.menuRedo.Click += new System.EventHandler(this.menuRedo_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 20;
			this.menuItem8.Text = "-";
			// 
			// menuCopy
			// 
			this.menuCopy.Enabled = false;
			this.menuCopy.Index = 21;
			this.menuCopy.Text = "복사하기";
			this.menuCopy.Popup += new System.EventHandler(this.menuCopy_Popup);
			this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
			// 
			// menuCut
			// 
			this.menuCut.Enabled = false;
			this.menuCut.Index = 22;
			this.menuCut.Text = "잘라내기";
			this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
			// 
			// menuPaste
			// 
			this.menuPaste.Index = 23;
			this.menuPaste.Text = "붙여넣기";
			this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 24;
			this.menuItem3.Text = "-";
			// 
			// menuItemScreenTop
			// 
			this.menuItemScreenTop.Index = 25;
			this.menuItemScreenTop.Text = "항상 화면 제일 위에";
			this.menuItemScreenTop.Click += new System.EventHandler(this.menuItemScreenTop_Click);
			// 
			// menuHide
			// 
			this.menuHide.Index = 26;
			this.menuHide.Text = "숨기기";
			this.menuHide.Click += new System.EventHandler(this.menuHide_Click);
			// 
			// menuClose
			// 
			this.menuClose.Index = 27;
			this.menuClose.Text = "닫기";
			this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "jpg";
			this.openFileDialog1.Filter = "JPG 파일|*.jpg|GIF 파일|*.gif|BMP 파일|*.bmp";
			this.openFileDialog1.Title = "포스트잇에 추가를 원하는 이미지 파일을 선택하십시오.";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Lo" +
				"cking Mode=1;Data Source=\"lanrerelPostIt.dll\";Mode=Share Deny None;Jet OLEDB:Engine" +
				" Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:" +
				"SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Wit" +
				"hout Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create Syst" +
				"em Database=False;Jet OLEDB:Don\'t Copy Locale on Compact=False;User ID=Admin;Jet" +
				" OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";
			// 
			// labelResize
			// 
			this.labelResize.BackColor = System.Drawing.Color.Transparent;
			this.labelResize.CausesValidation = false;
			this.labelResize.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
			this.labelResize.Image = ((System.Drawing.Image)(resources.GetObject("labelResize.Image")));
			this.labelResize.Location = new System.Drawing.Point(177, 174);
			this.labelResize.Name = "labelResize";
			this.labelResize.Size = new System.Drawing.Size(18, 18);
			this.labelResize.TabIndex = 4;
			this.labelResize.Click += new System.EventHandler(this.labelResize_Click);
			this.labelResize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelResize_MouseUp);
			this.labelResize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelResize_MouseMove);
			this.labelResize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelResize_MouseDown);
			// 
			// imageList2
			// 
			this.imageList2.ImageSize = new System.Drawing.Size(21, 16);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(185, 2);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(8, 6);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// FormPostIt
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.Gray;
			this.ClientSize = new System.Drawing.Size(193, 150);
			this.Controls.Add(this.labelResize);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.richTextBox1);
			this.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(1, 1);
			this.Name = "FormPostIt";
			this.ShowInTaskbar = false;
			this.Text = "FormPostIt";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormPostIt_MouseDown);
			this.Load += new System.EventHandler(this.FormPostIt_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormPostIt_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormPostIt_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion



		private void buttonSave_Click(object sender, System.EventArgs e)
		{
		
			

		}




		/// <summary>
		/// Both positions are in screen coordinates, so later moves work with absolute deltas
		/// rather than with coordinates relative to the form.
		/// </summary>
		private void FormPostIt_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_formLocation = this.DesktopLocation;
			ipt_mousePoint = System.Windows.Forms.Control.MousePosition;
		}

		private void FormPostIt_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Here is a worked example: the form is at (100,100) and the press was at
				// (150,120). With the pointer now at (170,130), the form moves to (120,110).
				int x = ipt_formLocation.X + System.Windows.Forms.Control.MousePosition.X - ipt_mousePoint.X;
				int y = ipt_formLocation.Y + System.Windows.Forms.Control.MousePosition.Y - ipt_mousePoint.Y;
				this.DesktopLocation = new Point(x,y);

			}
		}

		private void postItText_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int x = ipt_formLocation.X + System.Windows.Forms.Control.MousePosition.X - ipt_mousePoint.X;
				int y = ipt_formLocation.Y + System.Windows.Forms.Control.MousePosition.Y - ipt_mousePoint.Y;
				this.DesktopLocation = new Point(x,y);

			}
		}

		private void menuFont_Click(object sender, System.EventArgs e)
		{

			// The font applies to the current selection only; cancelling the dialog leaves it
			// unchanged.
			if(fontDialog1.ShowDialog() != DialogResult.OK) { return; }
			richTextBox1.SelectionFont = fontDialog1.Font;
		
		}

		private void menuColor_Click(object sender, System.EventArgs e)
		{
			if(colorDialog1.ShowDialog() != DialogResult.OK) { return; }
			richTextBox1.SelectionColor = colorDialog1.Color;
			ib_saveChk = true;

		}

		/// <summary>
		/// The image is scaled to fit the text box width minus 21 px, keeping its aspect ratio. If
		/// the result would be taller than that width, the height is capped at the width.
		/// </summary>
		private void menuImage_Click(object sender, System.EventArgs e)
		{
			int li_width, li_height, li_rWidth, li_rHieght, li_tmpWidth;

			string ls_oldTop;

			ls_oldTop = System.Windows.Forms.Application.StartupPath;

			if(openFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// Image.FromFile keeps the file open until the image is disposed further down.
			Image img = Image.FromFile(openFileDialog1.FileName.ToString());
		
			li_rWidth = img.Size.Width;
			li_rHieght = img.Size.Height;

			li_tmpWidth = this.richTextBox1.Size.Width - 21;

			li_width = li_tmpWidth;
			// Integer arithmetic is used here. With a 191 px box, tmpWidth is 170, and a 400×800
			// image first gives 170×340.
			li_height = (li_rHieght * li_tmpWidth) / li_rWidth ;

			// Continuing the example, 340 > 170, so the height becomes 170 and the width becomes
			// 170 × 170 / 340 = 85, giving an 85×170 thumbnail.
			if(li_height > li_tmpWidth)
			{
				li_rHieght = li_height;
				li_rWidth = li_width;
				li_height = li_tmpWidth;
				li_width = (li_rWidth * li_tmpWidth) / li_rHieght;
			}


			// The insert goes through the clipboard, so the thumbnail replaces whatever the user
			// had copied; Paste then places it at the caret.
			System.Windows.Forms.Clipboard.SetDataObject(img.GetThumbnailImage(li_width ,li_height , null, new IntPtr() ));
			richTextBox1.Paste();
			img.Dispose();
			richTextBox1.AppendText("\n");
			richTextBox1.Focus();
			// OpenFileDialog can change the process's current directory. This sets it to the
			// startup folder, where a relative database path resolves.
			System.Environment.CurrentDirectory = ls_oldTop;
			
		}

		private void menuClear_Click(object sender, System.EventArgs e)
		{
			// Clearing Text raises TextChanged, so the note is marked changed.
			richTextBox1.Text = "";
		}

		private void menuCopy_Click(object sender, System.EventArgs e)
		{
			richTextBox1.Copy();
		}

		private void menuCut_Click(object sender, System.EventArgs e)
		{
			richTextBox1.Cut();
		}

		private void menuPaste_Click(object sender, System.EventArgs e)
		{
			richTextBox1.Paste();
		}

		/// <summary>
		/// Creation is delegated to the owner; Owner must be a Form1, or the cast throws.
		/// </summary>
		private void menuNew_Click(object sender, System.EventArgs e)
		{
			((Form1)this.Owner).newPostIt();
		}

		private void richTextBox1_TextChanged(object sender, System.EventArgs e)
		{
			ib_saveChk = true;
		}

		private void menuSave_Click(object sender, System.EventArgs e)
		{
			this.savePostIt();
		}

		/// <summary>
		/// If there are unsaved changes, Cancel aborts the whole hide, Yes saves and No discards
		/// the flag. A second confirmation then decides whether to hide.
		/// </summary>
		private void menuHide_Click(object sender, System.EventArgs e)
		{
			if(ib_saveChk == true)
			{
				DialogResult dr = MessageBox.Show("포스트잇 내용이 변경되었습니다.\r\n\r\n 저장하시겠습니까 ?",
					"알림", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if(dr == DialogResult.Cancel)
				{
					return;
				}
				else if(dr == DialogResult.Yes)
				{
					this.savePostIt();
				}
				else
				{
					ib_saveChk = false;
				}
			}
			DialogResult createRow;
			createRow = MessageBox.Show("숨기기 설정 해제는 포스트잇 메인에서 할 수 있습니다. " + "\r\n" + "\r\n"
				+ "숨기기 설정을 하면 해당 포스트잇을 화면에서 보이지않게합니다. " + "\r\n" + "\r\n"
				+ "설정하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(createRow == DialogResult.Yes)
			{
				// The state becomes "2" before the save, and is read by the owner through
				// getPostState. The save itself writes only while ib_saveChk is still set.
				is_postState = "2";
				this.savePostIt();
				this.WindowState = FormWindowState.Minimized;
				this.Hide();
			}

		}
		public Int64 getID()
		{
			return il_postItID;
		}
		/// <summary>
		/// This does nothing unless the note is marked changed. It inserts or updates the row,
		/// reads the new ID after an insert, then reloads the owner's list and confirms to the
		/// user.
		/// </summary>
		private void savePostIt()
		{
			if(this.ib_saveChk == false)
			{
				return;
			}
			// The connection is opened here and closed on both the failure path and the success
			// path below.
			this.oleDbConnection1.Open();
			ii_desktopX = this.DesktopLocation.X;
			ii_desktopY = this.DesktopLocation.Y;

		
			string ls_sql; 
			if(this.ib_isNew)
			{
				ls_sql = "insert into postIt ";
				ls_sql = ls_sql + "		(postMemo, postDate, skinType, postState, locationX, locationY, postMemoText, sizeWidth, sizeHeight, topMost) ";
				ls_sql = ls_sql + "values ";
				ls_sql = ls_sql + "		(@postMemo, @postDate, @skinType, @postState, @locationX, @locationY, @postMemoText, @sizeWidth, @sizeHeight, @topMost)";
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
				// OleDb binds parameters by position, not by name, so these Add calls must follow
				// the order of the @ placeholders. postDate receives the background colour as ARGB
				// text and postState the opacity step.
				this.oleDbCommand1.Parameters.Add("@postMemo", richTextBox1.Rtf.ToString());
				this.oleDbCommand1.Parameters.Add("@postDate", richTextBox1.BackColor.ToArgb().ToString());
				this.oleDbCommand1.Parameters.Add("@skinType", is_skinType);
				this.oleDbCommand1.Parameters.Add("@postState", ii_opacity.ToString());
				this.oleDbCommand1.Parameters.Add("@locationX", ii_desktopX);
				this.oleDbCommand1.Parameters.Add("@locationY", ii_desktopY);
				this.oleDbCommand1.Parameters.Add("@postMemoText", richTextBox1.Text);
				this.oleDbCommand1.Parameters.Add("@sizeWidth", this.Size.Width);
				this.oleDbCommand1.Parameters.Add("@sizeHeight", this.Size.Height);
				this.oleDbCommand1.Parameters.Add("@topMost", this.is_topMost);
			}
			else
			{
				// The update leaves skinType as it was inserted, and its last parameter, @id,
				// selects the row.
				ls_sql = "update postIt ";
				ls_sql = ls_sql + "set ";
				ls_sql = ls_sql + "		postMemo = @postMemo, ";
				ls_sql = ls_sql + "		postDate = @postDate, ";
				ls_sql = ls_sql + "		postState = @postState, ";
				ls_sql = ls_sql + "		locationX = @locationX, ";
				ls_sql = ls_sql + "		locationY = @locationY, ";
				ls_sql = ls_sql + "		postMemoText = @postMemoText, ";
				ls_sql = ls_sql + "		sizeWidth = @sizeWidth, ";
				ls_sql = ls_sql + "		sizeHeight = @sizeHeight, ";
				ls_sql = ls_sql + "		topMost = @topMost ";
				ls_sql = ls_sql + "where ";
				ls_sql = ls_sql + "		postItID = @id";
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.Parameters.Add("@postMemo", richTextBox1.Rtf.ToString());
				this.oleDbCommand1.Parameters.Add("@postDate", richTextBox1.BackColor.ToArgb().ToString());
				this.oleDbCommand1.Parameters.Add("@postState", ii_opacity.ToString());
				this.oleDbCommand1.Parameters.Add("@locationX", ii_desktopX);
				this.oleDbCommand1.Parameters.Add("@locationY", ii_desktopY);
				this.oleDbCommand1.Parameters.Add("@postMemoText", richTextBox1.Text);
				this.oleDbCommand1.Parameters.Add("@sizeWidth", this.Size.Width);
				this.oleDbCommand1.Parameters.Add("@sizeHeight", this.Size.Height);
				this.oleDbCommand1.Parameters.Add("@topMost", this.is_topMost);
				this.oleDbCommand1.Parameters.Add("@id", il_postItID);
			}
		

			// A failing statement is reported in a message box, and the save stops there: the note
			// stays marked as changed (and new, when it has no row yet).
			try
			{
				this.oleDbCommand1.ExecuteNonQuery();
				this.ib_saveChk = false;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				this.oleDbCommand1.Dispose();
				this.oleDbConnection1.Close();
				return;
			}
			this.oleDbCommand1.Dispose();
			
			if(this.ib_isNew)
			{
				// The note's ID is taken as the largest postItID in the table right after the
				// insert, on the same connection.
				ls_sql = " select ";
				ls_sql = ls_sql + "		max(postItID) ";
				ls_sql = ls_sql + " from ";
				ls_sql = ls_sql + "		postIt ";
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
				// The scalar is converted to text and then parsed as an int before being stored in
				// the long field.
				il_postItID = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
				this.oleDbCommand1.Dispose();
			}
			this.oleDbConnection1.Close();
			((Form1)this.Owner).loadPostItList();
			MessageBox.Show("저장하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
			// This is reached only when the statement succeeded, so later saves of this note
			// update rather than insert.
			ib_isNew = false;
		}
		/// <summary>
		/// This runs the same flag check and SQL as savePostIt, but shows no confirmation, doesn't
		/// reload the owner's list and doesn't change ib_isNew.
		/// </summary>
		private void saveAutoByMain()
		{
			if(this.ib_saveChk == false)
			{
				return;
			}
			this.oleDbConnection1.Open();
			ii_desktopX = this.DesktopLocation.X;
			ii_desktopY = this.DesktopLocation.Y;

		
			string ls_sql; 
			if(this.ib_isNew)
			{
				ls_sql = "insert into postIt ";
				ls_sql = ls_sql + "		(postMemo, postDate, skinType, postState, locationX, locationY, postMemoText, sizeWidth, sizeHeight, topMost) ";
				ls_sql = ls_sql + "values ";
				ls_sql = ls_sql + "		(@postMemo, @postDate, @skinType, @postState, @locationX, @locationY, @postMemoText, @sizeWidth, @sizeHeight, @topMost)";
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.Parameters.Add("@postMemo", richTextBox1.Rtf.ToString());
				this.oleDbCommand1.Parameters.Add("@postDate", richTextBox1.BackColor.ToArgb().ToString());
				this.oleDbCommand1.Parameters.Add("@skinType", is_skinType);
				this.oleDbCommand1.Parameters.Add("@postState", ii_opacity.ToString());
				this.oleDbCommand1.Parameters.Add("@locationX", ii_desktopX);
				this.oleDbCommand1.Parameters.Add("@locationY", ii_desktopY);
				this.oleDbCommand1.Parameters.Add("@postMemoText", richTextBox1.Text);
				this.oleDbCommand1.Parameters.Add("@sizeWidth", this.Size.Width);
				this.oleDbCommand1.Parameters.Add("@sizeHeight", this.Size.Height);
				this.oleDbCommand1.Parameters.Add("@topMost", this.is_topMost);
			}
			else
			{
				ls_sql = "update postIt ";
				ls_sql = ls_sql + "set ";
				ls_sql = ls_sql + "		postMemo = @postMemo, ";
				ls_sql = ls_sql + "		postDate = @postDate, ";
				ls_sql = ls_sql + "		postState = @postState, ";
				ls_sql = ls_sql + "		locationX = @locationX, ";
				ls_sql = ls_sql + "		locationY = @locationY, ";
				ls_sql = ls_sql + "		postMemoText = @postMemoText, ";
				ls_sql = ls_sql + "		sizeWidth = @sizeWidth, ";
				ls_sql = ls_sql + "		sizeHeight = @sizeHeight, ";
				ls_sql = ls_sql + "		topMost = @topMost ";
				ls_sql = ls_sql + "where ";
				ls_sql = ls_sql + "		postItID = @id";
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.Parameters.Add("@postMemo", richTextBox1.Rtf.ToString());
				this.oleDbCommand1.Parameters.Add("@postDate", richTextBox1.BackColor.ToArgb().ToString());
				this.oleDbCommand1.Parameters.Add("@postState", ii_opacity.ToString());
				this.oleDbCommand1.Parameters.Add("@locationX", ii_desktopX);
				this.oleDbCommand1.Parameters.Add("@locationY", ii_desktopY);
				this.oleDbCommand1.Parameters.Add("@postMemoText", richTextBox1.Text);
				this.oleDbCommand1.Parameters.Add("@sizeWidth", this.Size.Width);
				this.oleDbCommand1.Parameters.Add("@sizeHeight", this.Size.Height);
				this.oleDbCommand1.Parameters.Add("@topMost", this.is_topMost);
				this.oleDbCommand1.Parameters.Add("@id", il_postItID);
			}
		

			try
			{
				this.oleDbCommand1.ExecuteNonQuery();
				this.ib_saveChk = false;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				this.oleDbCommand1.Dispose();
				this.oleDbConnection1.Close();
				return;
			}
			this.oleDbCommand1.Dispose();
			
			if(this.ib_isNew)
			{
				ls_sql = " select ";
				ls_sql = ls_sql + "		max(postItID) ";
				ls_sql = ls_sql + " from ";
				ls_sql = ls_sql + "		postIt ";
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
				il_postItID = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
				this.oleDbCommand1.Dispose();
			}
			this.oleDbConnection1.Close();
		}
		/// <summary>
		/// This removes the row for il_postItID.
		/// </summary>
		private void deletePostIt()
		{
			this.oleDbConnection1.Open();
			string ls_sql = "delete from postIt ";
			ls_sql = ls_sql + "where ";
			ls_sql = ls_sql + "		postItID = @id";
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.Add("@id", il_postItID);
			
			// ExecuteNonQuery returns the affected row count. A count of 0, when no row matched,
			// still clears the flag; only a negative count shows the error box.
			if(this.oleDbCommand1.ExecuteNonQuery() < 0) 
			{          
				MessageBox.Show("자료 저장에 문제가 있습니다." + "\r\n" + "\r\n"
					+ "고객 지원팀에 알려주시기 바랍니다."
					, "알림"); 
			}
			else
			{
				ib_saveChk = false;
			}
			this.oleDbConnection1.Close();
		}

		private void menuClose_Click(object sender, System.EventArgs e)
		{
			this.closePostIT();
			this.Hide();
		}
		/// <summary>
		/// The owner calls this to close a note. If there are changes, it asks Yes/No with no
		/// cancel. The owner's uncheckPostItTopMost runs before that dialog, and
		/// checkPostItTopMostSub runs on every call afterwards.
		/// </summary>
		public void closePostIT()
		{
			this.Focus();
			if(ib_saveChk == true)
			{
				((Form1)this.Owner).uncheckPostItTopMost();
				DialogResult dr = MessageBox.Show("포스트잇 내용이 변경되었습니다.\r\n\r\n 저장하시겠습니까 ?",
					"알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(dr == DialogResult.Yes)
				{
					this.savePostIt();
				}
				else
				{
					ib_saveChk = false;
				}
			}
			((Form1)this.Owner).checkPostItTopMostSub();

			this.Hide();
		}
		/// <summary>
		/// This is the owner's silent save path, with no prompt and no confirmation message.
		/// </summary>
		public void savePostItByMain()
		{
			this.Focus();
			this.saveAutoByMain();
		}
		public bool getSaveChk()
		{
			return this.ib_saveChk;
		}
		private void richTextBox1_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
			// The link text is passed to Process.Start, which opens it with the shell's default
			// handler for that kind of link.
			System.Diagnostics.Process.Start(e.LinkText);
		}

		private void richTextBox1_ContentsResized(object sender, System.Windows.Forms.ContentsResizedEventArgs e)
		{
			// Width is traced only while an embedded object is being dragged, as flagged in
			// richTextBox1_MouseDown.
			if(this.ib_mouseDown == true)
			{
				System.Diagnostics.Trace.WriteLine ("TTTT" + e.NewRectangle.Width.ToString());
			}
		}

		private void richTextBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			// SelectionType is "Object" when an embedded item, such as a pasted image, is
			// selected. The pointer is recorded into the shared ipt_mousePoint.
			if(this.richTextBox1.SelectionType.ToString() == "Object")
			{
				this.ib_mouseDown = true;
				this.ipt_mousePoint.X = System.Windows.Forms.Control.MousePosition.X;
				this.ipt_mousePoint.Y = System.Windows.Forms.Control.MousePosition.Y;
			}
		}

		private void richTextBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			if(this.ib_mouseDown == true)
			{
				this.ib_mouseDown = false;
				System.Diagnostics.Trace.WriteLine ("MMMM" + e.X.ToString () + "-" + e.Y.ToString());
			}

			// Copy and Cut (items 21 and 22) are enabled only while text is selected, refreshed on
			// each mouse release.
			if(this.richTextBox1.SelectedText.Length > 0)
			{
				this.contextMenu1.MenuItems[21].Enabled = true;
				this.contextMenu1.MenuItems[22].Enabled = true;
			}
			else
			{
				this.contextMenu1.MenuItems[21].Enabled = false;
				this.contextMenu1.MenuItems[22].Enabled = false;
			}
		}

		private void richTextBox1_SelectionChanged(object sender, System.EventArgs e)
		{
		}

		private void richTextBox1_Resize(object sender, System.EventArgs e)
		{
		}

		public string getPostState()
		{
			return this.is_postState;
		}

		/// <summary>
		/// A note without a row is only hidden. A stored note has its row deleted and the owner
		/// removes it by ID, converted to int. Both cases end by closing the form.
		/// </summary>
		private void menuDelete_Click(object sender, System.EventArgs e)
		{
			DialogResult dr = MessageBox.Show("정말로 삭제하시겠습니까 ?",
				"알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(dr == DialogResult.No)
			{
				return;
			}
			if(ib_isNew)
			{
				this.is_postState = "2";
				this.Hide();
			}
			else
			{
				this.deletePostIt();
				this.is_postState = "2";
				((Form1)this.Owner).deleteRow(Convert.ToInt32(this.il_postItID));
			}
			this.Close();
		}

		private void menuClear_Popup(object sender, System.EventArgs e)
		{
			
		}

		private void menuCopy_Popup(object sender, System.EventArgs e)		
		{

		}

		/// <summary>
		/// This toggles bold on the selection. The check mark on item 10, not the selection's
		/// current style, decides whether to remove or add the bit.
		/// </summary>
		private void menuBold_Click(object sender, System.EventArgs e)
		{
			string ls_fontFamilyName;
			System.Drawing.FontStyle FontStyle1;
			float lf_emSize;

			// SelectionFont is null when the selection spans more than one font; such a selection
			// then takes the text box's font, as 폰트 설정 gives it a single font.
			Font tmpFont = richTextBox1.SelectionFont ?? richTextBox1.Font;
			FontStyle1 = tmpFont.Style;
			ls_fontFamilyName = tmpFont.Name;
			lf_emSize = tmpFont.Size;

			if(this.contextMenu1.MenuItems[10].Checked == true)
			{
				// XOR flips Bold, so if the selection was not bold while the mark was checked,
				// this adds bold rather than removing it.
				FontStyle1 = FontStyle1 ^ System.Drawing.FontStyle.Bold;
				this.contextMenu1.MenuItems[10].Checked = false;
			}
			else
			{
				FontStyle1 = FontStyle1 | System.Drawing.FontStyle.Bold;
				this.contextMenu1.MenuItems[10].Checked = true;
			}
			// The font is rebuilt from its name, size and the new style, so other style bits of
			// the source font carry over.
			tmpFont = new Font(ls_fontFamilyName, lf_emSize, FontStyle1);
			richTextBox1.SelectionFont = tmpFont;
			
		}

		private void menuUndo_Click(object sender, System.EventArgs e)
		{
			richTextBox1.Undo();
		}

		private void menuRedo_Click(object sender, System.EventArgs e)
		{
			richTextBox1.Redo();
		}

		/// <summary>
		/// This uses the same toggle scheme as menuBold_Click, with Underline and the check mark on
		/// item 9.
		/// </summary>
		private void menuUnderline_Click(object sender, System.EventArgs e)
		{
			string ls_fontFamilyName;
			System.Drawing.FontStyle FontStyle1;
			float lf_emSize;

			Font tmpFont = richTextBox1.SelectionFont ?? richTextBox1.Font;
			FontStyle1 = tmpFont.Style;
			ls_fontFamilyName = tmpFont.Name;
			lf_emSize = tmpFont.Size;

			if(this.contextMenu1.MenuItems[9].Checked == true)
			{
				FontStyle1 = FontStyle1 ^ System.Drawing.FontStyle.Underline;
				this.contextMenu1.MenuItems[9].Checked = false;
			}
			else
			{
				FontStyle1 = FontStyle1 | System.Drawing.FontStyle.Underline;
				this.contextMenu1.MenuItems[9].Checked = true;
			}
			tmpFont = new Font(ls_fontFamilyName, lf_emSize, FontStyle1);
			richTextBox1.SelectionFont = tmpFont;
		
		}

		/// <summary>
		/// This uses the same toggle scheme, with Italic and the check mark on item 11.
		/// </summary>
		private void menuItalic_Click(object sender, System.EventArgs e)
		{
			string ls_fontFamilyName;
			System.Drawing.FontStyle FontStyle1;
			float lf_emSize;

			Font tmpFont = richTextBox1.SelectionFont ?? richTextBox1.Font;
			FontStyle1 = tmpFont.Style;
			ls_fontFamilyName = tmpFont.Name;
			lf_emSize = tmpFont.Size;

			if(this.contextMenu1.MenuItems[11].Checked == true)
			{
				FontStyle1 = FontStyle1 ^ System.Drawing.FontStyle.Italic;
				this.contextMenu1.MenuItems[11].Checked = false;
			}
			else
			{
				FontStyle1 = FontStyle1 | System.Drawing.FontStyle.Italic;
				this.contextMenu1.MenuItems[11].Checked = true;
			}
			tmpFont = new Font(ls_fontFamilyName, lf_emSize, FontStyle1);
			richTextBox1.SelectionFont = tmpFont;
		
		}

		/// <summary>
		/// This uses the same toggle scheme, with Strikeout and the check mark on item 12.
		/// </summary>
		private void menuMiddle_Click(object sender, System.EventArgs e)
		{
			string ls_fontFamilyName;
			System.Drawing.FontStyle FontStyle1;
			float lf_emSize;

			Font tmpFont = richTextBox1.SelectionFont ?? richTextBox1.Font;
			FontStyle1 = tmpFont.Style;
			ls_fontFamilyName = tmpFont.Name;
			lf_emSize = tmpFont.Size;

			if(this.contextMenu1.MenuItems[12].Checked == true)
			{
				FontStyle1 = FontStyle1 ^ System.Drawing.FontStyle.Strikeout;
				this.contextMenu1.MenuItems[12].Checked = false;
			}
			else
			{
				FontStyle1 = FontStyle1 | System.Drawing.FontStyle.Strikeout;
				this.contextMenu1.MenuItems[12].Checked = true;
			}
			tmpFont = new Font(ls_fontFamilyName, lf_emSize, FontStyle1);
			richTextBox1.SelectionFont = tmpFont;
		
		}

		/// <summary>
		/// Pressing the grip starts the resize by recording the pointer; each move step measures
		/// from here.
		/// </summary>
		private void labelResize_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ipt_mousePoint.X = System.Windows.Forms.Control.MousePosition.X;
			ipt_mousePoint.Y = System.Windows.Forms.Control.MousePosition.Y;
		}

		/// <summary>
		/// While the left button is held, the window, the text box and the grip grow by the
		/// pointer's movement since the last step. After every move, even without a button, the
		/// close picture is placed 8 px right of the grip.
		/// </summary>
		private void labelResize_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int li_plusWidth = 0;
			int li_plusHeight = 0;
			if(e.Button == MouseButtons.Left)
			{
				int ldw_x = System.Windows.Forms.Control.MousePosition.X - ipt_mousePoint.X;
				int	ldw_y = System.Windows.Forms.Control.MousePosition.Y - ipt_mousePoint.Y;
				if(ldw_x == 0 && ldw_y == 0)
				{
					return;
				}
				// A step that would make either side smaller than 50 px is ignored entirely, and
				// the pointer is not re-recorded.
				if(this.Size.Width + ldw_x < 50 || this.Size.Height + ldw_y < 50)
				{
					return;
				}
				// Here is a worked example: a 193×190 window dragged by (+10,+5) becomes 203×195,
				// and the grip moves by the same amount.
				ii_sizeWidth = this.Size.Width + ldw_x;
				ii_sizeHeight = this.Size.Height + ldw_y;
				System.Drawing.Size lp_size = new Size(ii_sizeWidth , ii_sizeHeight);
				this.Size = lp_size;

				System.Drawing.Size lp_albumSize = new 
				System.Drawing.Size(richTextBox1.Size.Width + ldw_x, richTextBox1.Size.Height + ldw_y);
				
				// If the text box would end up taller than the window, it is cut by 6 px.
				if(lp_albumSize.Height > ii_sizeHeight)
				{
					lp_albumSize.Height = lp_albumSize.Height - 6;
				}
				this.richTextBox1.Size = lp_albumSize;



				System.Drawing.Point bp = new Point(labelResize.Location.X , labelResize.Location.Y);
				bp.X = bp.X + ldw_x;
				bp.Y = bp.Y + ldw_y;
				this.labelResize.Location = bp;
				// Re-recording the pointer makes the next delta incremental; without it, each step
				// would re-add the whole distance since the press.
				ipt_mousePoint.X = System.Windows.Forms.Control.MousePosition.X;
				ipt_mousePoint.Y = System.Windows.Forms.Control.MousePosition.Y;
				this.Refresh();
			}
			li_plusWidth = this.labelResize.Location.X + 8;
			li_plusHeight = this.pictureBox1.Location.Y;
			this.pictureBox1.Location = new Point(li_plusWidth, li_plusHeight);
		}

		/// <summary>
		/// This writes only the window size to the stored row; labelResize_MouseUp calls it for
		/// stored notes only.
		/// </summary>
		private void saveSize()
		{
			this.oleDbConnection1.Open();
			string ls_sql = "update postIt ";
			ls_sql = ls_sql + "set ";
			ls_sql = ls_sql + "		sizeWidth = @sizeWidth, ";
			ls_sql = ls_sql + "		sizeHeight = @sizeHeight ";
			ls_sql = ls_sql + "where ";
			ls_sql = ls_sql + "		postItID = @id";
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.Add("@sizeWidth", this.Size.Width);
			this.oleDbCommand1.Parameters.Add("@sizeHeight", this.Size.Height);
			this.oleDbCommand1.Parameters.Add("@id", il_postItID);
			
			if(this.oleDbCommand1.ExecuteNonQuery() < 0) 
			{          
				MessageBox.Show("자료 저장에 문제가 있습니다." + "\r\n" + "\r\n"
					+ "고객 지원팀에 알려주시기 바랍니다."
					, "알림"); 
			}
			this.oleDbConnection1.Close();
		}
		/// <summary>
		/// This writes only the window's desktop position; FormPostIt_MouseUp calls it for stored
		/// notes only.
		/// </summary>
		private void saveLocation()
		{
			this.oleDbConnection1.Open();
			string ls_sql = "update postIt ";
			ls_sql = ls_sql + "set ";
			ls_sql = ls_sql + "		locationX = @locationX, ";
			ls_sql = ls_sql + "		locationY = @locationY ";
			ls_sql = ls_sql + "where ";
			ls_sql = ls_sql + "		postItID = @id";
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.Add("@locationX", this.DesktopLocation.X);
			this.oleDbCommand1.Parameters.Add("@locationY", this.DesktopLocation.Y);
			
			this.oleDbCommand1.Parameters.Add("@id", il_postItID);
			
			if(this.oleDbCommand1.ExecuteNonQuery() < 0) 
			{          
				MessageBox.Show("자료 저장에 문제가 있습니다." + "\r\n" + "\r\n"
					+ "고객 지원팀에 알려주시기 바랍니다."
					, "알림"); 
			}
			this.oleDbConnection1.Close();
		}

		/// <summary>
		/// A new note gets its size when it is first fully saved.
		/// </summary>
		private void labelResize_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(ib_isNew)
			{
				return;
			}
			this.saveSize();
		}

		/// <summary>
		/// This runs on every release over the body, whether or not the window moved, and issues
		/// one update each time.
		/// </summary>
		private void FormPostIt_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(ib_isNew == false)
			{
				this.saveLocation();
			}
		}

		/// <summary>
		/// This runs when the form first shows. It positions stored notes, clears the flag set by
		/// loading the RTF, lays out the grip and close picture for the current size, and points
		/// the connection at the owner's folder.
		/// </summary>
		private void FormPostIt_Load(object sender, System.EventArgs e)
		{
			int li_width = 0;
			int li_height = 0;
			int labelX = this.labelResize.Location.X;
			int labelY = this.labelResize.Location.Y;
			int li_pictureY = this.pictureBox1.Location.Y;
			if(ib_isNew != true)
			{
				this.Location = new Point(this.ii_locationX, this.ii_locationY);
			}
			iimg_labelResize = labelResize.Image;
			ib_saveChk = false;
			li_width = this.Size.Width;
			// The grip's designer position assumes a 193×190 window. A 250×220 note shifts it by
			// (57,30), from (177,174) to (233,203) after the −1, and the close picture goes to x =
			// 242.
			li_width = li_width - 193;
			labelX = labelX + li_width;

			li_height = this.Size.Height - 190;
			labelY = labelY + li_height;

			this.labelResize.Location = new Point(labelX-1 , labelY-1);
			this.pictureBox1.Location = new Point(labelX + 8, li_pictureY);

			string ls_dirNm;
			// Every database call after Load uses this path; the owner must be a Form1 that
			// reports its folder.
			ls_dirNm = ((Form1)this.Owner).getNowDir();
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" +
				ls_dirNm + "\\\\lanrerelPostIt.dll\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";
		}

		/// <summary>
		/// The owner applies display options as "1"/"2" strings; it does nothing for hidden or
		/// deleted notes. The RTF is read first and assigned back at the end, so the content leaves
		/// as it entered.
		/// </summary>
		public void setDisplay(string as_title, string as_resize, string as_wordwrap, string as_scroll)
		{
			int li_plusWidth;
			string ls_tmpString;
			ls_tmpString = this.richTextBox1.Rtf;
			if(is_postState != "1")
			{
				return;
			}

			// With title "2", the text box moves up to the top edge and grows 6 px, and the close
			// picture is hidden. Otherwise, it returns to y = 9 and is sized from the stored
			// window size minus 2 and 10.
			if(as_title == "2")
			{
				this.richTextBox1.Location = new Point(1, 1);
				li_plusWidth = this.richTextBox1.Height + 6;
				this.richTextBox1.Size = new 
					System.Drawing.Size(richTextBox1.Size.Width, li_plusWidth);
				this.pictureBox1.Visible = false;
			}
			else
			{
				this.richTextBox1.Location = new Point(1, 9);
				this.richTextBox1.Size = new Size(ii_sizeWidth - 2,ii_sizeHeight - 10);
				this.pictureBox1.Visible = true;
			}
			if(as_title == "2")
			{
				if(this.richTextBox1.Height > ii_sizeHeight)
				{
					this.richTextBox1.Height = this.richTextBox1.Height - 6;
				}
			}
			if(as_wordwrap == "1")
			{
				this.richTextBox1.WordWrap = true;
			}
			else
			{
				this.richTextBox1.WordWrap = false;
			}
			// Scroll "1" means no scroll bars, and any other value gives both.
			if(as_scroll == "1")
			{
				this.richTextBox1.ScrollBars = RichTextBoxScrollBars.None;
			}
			else
			{
				this.richTextBox1.ScrollBars = RichTextBoxScrollBars.Both;
			}
			// Resize "1" puts the grip in front of the text box. Any other value puts it behind,
			// where it can't be grabbed wherever they overlap.
			if(as_resize == "1")
			{
				this.labelResize.BringToFront();
			}
			else
			{
				this.labelResize.SendToBack();
			}
			this.richTextBox1.Rtf = ls_tmpString;
		}

		private void labelResize_Click(object sender, System.EventArgs e)
		{
	
		}
		public Int64 getPostItID()
		{
			return il_postItID;
		}

		/// <summary>
		/// Any key press, including keys that don't edit, marks the note changed; KeyDown does the
		/// same.
		/// </summary>
		private void richTextBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			
			ib_saveChk = true;

		}

		public string getTopMost()
		{
			return is_topMost;
		}

		/// <summary>
		/// This toggles always-on-top and writes the topMost column at once, independent of
		/// ib_saveChk.
		/// </summary>
		private void menuItemScreenTop_Click(object sender, System.EventArgs e)
		{
			if(is_topMost == "Y")
			{
				this.is_topMost = "N";
				this.contextMenu1.MenuItems[25].Checked = false;
				this.TopMost = false;
			}
			else
			{
				this.is_topMost = "Y";
				this.contextMenu1.MenuItems[25].Checked = true;
				this.TopMost = true;
			}
			string ls_sql = "update postIt ";
			ls_sql = ls_sql + "set ";
			ls_sql = ls_sql + "		topMost = @topMost ";
			ls_sql = ls_sql + "where ";
			ls_sql = ls_sql + "		postItID = @id";

			this.oleDbConnection1.Open();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
			this.oleDbCommand1.Parameters.Add("@topMost", is_topMost);
			this.oleDbCommand1.Parameters.Add("@id", il_postItID);

			this.oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose();

			this.oleDbConnection1.Close();

		}

		/// <summary>
		/// The small picture at the top right acts as the close button.
		/// </summary>
		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			this.closePostIT();
			this.Hide();
		}
		/// <summary>
		/// The owner calls this to close the note with the same prompt as the menu.
		/// </summary>
		public void checkClose()
		{
			this.closePostIT();
			this.Hide();
		}

		private void menuItemFontBg_Click(object sender, System.EventArgs e)
		{
			if(this.colorDialog1.ShowDialog() != DialogResult.OK) { return; }
			// Only the background changes; the colour is saved as ARGB text into the postDate
			// column.
			this.richTextBox1.BackColor = this.colorDialog1.Color;
			ib_saveChk = true;
		}

		/// <summary>
		/// Each opacity handler stores its step, sets Opacity, clears every check and checks its
		/// own item. The 70 % handler, for example, uses step 7, which gives Opacity 0.3.
		/// </summary>
		private void menuItemO_0_Click(object sender, System.EventArgs e)
		{
			this.ii_opacity = 0;
			this.Opacity = (10 - this.ii_opacity) * 0.1;
			this.resetMenuItemOpacities();
			this.ib_saveChk = true;
			this.menuItemO_0.Checked = true;
		}

		private void menuItemO_10_Click(object sender, System.EventArgs e)
		{
			this.ii_opacity = 1;
			this.Opacity = (10 - this.ii_opacity) * 0.1;
			this.resetMenuItemOpacities();
			this.ib_saveChk = true;
			this.menuItemO_10.Checked = true;
		}

		private void menuItemO_20_Click(object sender, System.EventArgs e)
		{
			this.ii_opacity = 2;
			this.Opacity = (10 - this.ii_opacity) * 0.1;
			this.resetMenuItemOpacities();
			this.ib_saveChk = true;
			this.menuItemO_20.Checked = true;
		}

		private void menuItemO_30_Click(object sender, System.EventArgs e)
		{
			this.ii_opacity = 3;
			this.Opacity = (10 - this.ii_opacity) * 0.1;
			this.resetMenuItemOpacities();
			this.ib_saveChk = true;
			this.menuItemO_30.Checked = true;
		}

		private void menuItemO_40_Click(object sender, System.EventArgs e)
		{
			this.ii_opacity = 4;
			this.Opacity = (10 - this.ii_opacity) * 0.1;
			this.resetMenuItemOpacities();
			ib_saveChk = true;
			this.menuItemO_40.Checked = true;
		}

		private void menuItemO_50_Click(object sender, System.EventArgs e)
		{
			this.ii_opacity = 5;
			this.Opacity = (10 - this.ii_opacity) * 0.1;
			this.resetMenuItemOpacities();
			ib_saveChk = true;
			this.menuItemO_50.Checked = true;
		}

		private void menuItemO_60_Click(object sender, System.EventArgs e)
		{
			this.ii_opacity = 6;
			this.Opacity = (10 - this.ii_opacity) * 0.1;
			this.resetMenuItemOpacities();
			ib_saveChk = true;
			this.menuItemO_60.Checked = true;
		}

		private void menuItemO_70_Click(object sender, System.EventArgs e)
		{
			this.ii_opacity = 7;
			this.Opacity = (10 - this.ii_opacity) * 0.1;
			this.resetMenuItemOpacities();
			ib_saveChk = true;
			this.menuItemO_70.Checked = true;			
		}

		private void menuItemO_80_Click(object sender, System.EventArgs e)
		{
			this.ii_opacity = 8;
			this.Opacity = (10 - this.ii_opacity) * 0.1;
			this.ib_saveChk = true;
			this.resetMenuItemOpacities();
			this.menuItemO_80.Checked = true;
		}

		private void menuItemO_90_Click(object sender, System.EventArgs e)
		{
			this.ii_opacity = 9;
			this.Opacity = (10 - this.ii_opacity) * 0.1;
			this.resetMenuItemOpacities();
			ib_saveChk = true;
			this.menuItemO_90.Checked = true;
		}
		/// <summary>
		/// The items are RadioCheck but not grouped automatically, so each handler clears all ten
		/// before checking one.
		/// </summary>
		private void resetMenuItemOpacities()
		{
			this.menuItemO_0.Checked = false;
			this.menuItemO_10.Checked = false;
			this.menuItemO_20.Checked = false;
			this.menuItemO_30.Checked = false;
			this.menuItemO_40.Checked = false;
			this.menuItemO_50.Checked = false;
			this.menuItemO_60.Checked = false;
			this.menuItemO_70.Checked = false;
			this.menuItemO_80.Checked = false;
			this.menuItemO_90.Checked = false;
		}

		private void richTextBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ib_saveChk = true;
		}

	}
}
