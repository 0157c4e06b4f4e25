// PostIt's jobs run through the program's own forms as Main joins them, then a few fault-prone rules.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using PostIt;
using Tests.Common;
using Xunit;

public class PostItTests : IDisposable
{
	Form1 main;

	public PostItTests()
	{
		Ui.InstallData("lanrerelPostIt.dll", "yuritdw.pbl");
		Ui.Messages.Clear();
		Ui.Answers.Clear();
		Ui.OnDialog = null;
	}

	public void Dispose()
	{
		if (main != null) Ui.Run(() => { foreach (Form f in main.OwnedForms) f.Dispose(); main.Dispose(); });
	}

	static object Sql(string sql)
	{
		using (var c = new SqliteConnection("Data Source=" + Path.Combine(Application.StartupPath, "lanrerelPostIt.dll")))
		{
			c.Open();
			using (var cmd = new SqliteCommand(sql, c)) return cmd.ExecuteScalar();
		}
	}

	static void Seed(string memo, string chk, int x, int y, string color = "-256", string opacity = "0", string topMost = "N")
	{
		Sql("insert into postIt (postMemo, postDate, skinType, postState, locationX, locationY, postMemoText, sizeWidth, sizeHeight, topMost) values "
			+ "('{\\rtf1\\ansi " + memo + "\\par}', '" + color + "', '" + chk + "', '" + opacity + "', " + x + ", " + y + ", '" + memo + "', 250, 200, '" + topMost + "')");
	}

	Form1 Start()
	{
		return main = Ui.Run(() => { var f = new Form1(); f.Show(); Ui.Pump(); return f; });
	}

	static FormPostIt Note(Form1 f, int i) { return (FormPostIt)Ui.Field<ArrayList>(f, "ia_list")[i]; }
	static RichTextBox Text(FormPostIt n) { return Ui.Field<RichTextBox>(n, "richTextBox1"); }
	static Sybase.DataWindow.DataWindowControl Grid(Form1 f) { return Ui.Field<Sybase.DataWindow.DataWindowControl>(f, "dw_list"); }

	// Job 1: the notes marked to open at start appear as stored; the list window at the top right lists every note.
	[Fact]
	public void Start_OpensMarkedNotesAsStoredAndListsAll()
	{
		Seed("first", "1", 100, 120, "-65536", "3", "Y");
		Seed("second", "2", 300, 120);
		var f = Start();
		Ui.Run(() =>
		{
			var n = (FormPostIt)f.OwnedForms.Single();
			Assert.True(n.Visible);
			Assert.Equal(new Point(100, 120), n.Location);
			Assert.Equal(250, n.Width);
			Assert.InRange(n.Height, 200, 202);	// Mono's font scaling (AutoScaleBaseSize) may add a pixel or two
			Assert.Equal(Color.Red.ToArgb(), Text(n).BackColor.ToArgb());
			Assert.Equal(0.7, n.Opacity, 2);
			Assert.True(n.TopMost);
			Assert.Equal("first", Text(n).Text.Trim());
			Assert.Equal(2, Grid(f).RowCount);
			Assert.Equal("second", Grid(f).GetItemString(2, "postmemo").Trim());
			Assert.Equal(Screen.PrimaryScreen.WorkingArea.Width - f.Width, f.DesktopLocation.X);
		});
	}

	// Job 2: new note from the tray menu, type, 저장: the row is stored and the list refreshed.
	[Fact]
	public void NewNote_SaveStoresRowAndRefreshesList()
	{
		var f = Start();
		Ui.Run(() =>
		{
			Ui.Call(f, "menuNew_Click");
			var n = Note(f, 0);
			Text(n).Text = "장보기";
			Ui.Call(n, "menuSave_Click");
			Assert.Equal(1, Grid(f).RowCount);
			Assert.Equal("장보기", Grid(f).GetItemString(1, "postmemo"));
			Assert.False(n.getSaveChk());
		});
		Assert.Contains("저장하였습니다.", Ui.Messages);
		Assert.Equal("장보기", Sql("select postMemoText from postIt"));
		Assert.Equal("1", Sql("select skinType from postIt"));
	}

	// Job 3: clicking a memo in the list opens its note; ticking 자동 실행 (chk) in the list is stored.
	[Fact]
	public void List_OpensNoteAndStoresAutoOpen()
	{
		Seed("closed", "2", 100, 100);
		var f = Start();
		Ui.Run(() =>
		{
			var dw = Grid(f);
			Assert.Empty(f.OwnedForms);
			dw.SetRow(1);
			dw.SetColumn("postmemo");
			Ui.Call(f, "dw_list_MouseUp");
			Assert.Equal("closed", Text((FormPostIt)f.OwnedForms.Single()).Text.Trim());
			dw.Controls.OfType<DataGridView>().Single().Rows[0].Cells["chk"].Value = true;
		});
		Assert.Equal("1", Sql("select skinType from postIt"));
	}

	// Job 4: the note menu - background colour, opacity, bold/underline, copy/paste - and the note saved with them.
	[Fact]
	public void NoteMenu_FormatsAndSaves()
	{
		Seed("plain", "1", 100, 100);
		var f = Start();
		Ui.Run(() =>
		{
			var n = Note(f, 0);
			var t = Text(n);
			Ui.Field<ColorDialog>(n, "colorDialog1").Color = Color.LightBlue;
			Ui.OnDialog = d => { d.DialogResult = DialogResult.OK; return true; };
			Ui.Call(n, "menuItemFontBg_Click");
			Ui.Call(n, "menuItemO_50_Click");
			t.SelectAll();
			Ui.Call(n, "menuBold_Click");
			Ui.Call(n, "menuUnderline_Click");
			Assert.True(t.SelectionFont.Bold && t.SelectionFont.Underline);
			Assert.Equal(0.5, n.Opacity, 2);
			t.Select(0, 5);
			Ui.Call(n, "menuCopy_Click");
			t.Select(5, 0);
			Ui.Call(n, "menuPaste_Click");
			Assert.Equal("plainplain", t.Text.Trim());
			Ui.Call(n, "menuSave_Click");
		});
		Assert.Equal(Color.LightBlue.ToArgb().ToString(), Sql("select postDate from postIt"));
		Assert.Equal("5", Sql("select postState from postIt"));
		Assert.Contains("\\b", (string)Sql("select postMemo from postIt"));
	}

	// Job 5: always on top is stored at once; hide; close asks to save; delete removes the row and the list line.
	[Fact]
	public void AlwaysOnTopHideCloseAndDelete()
	{
		Seed("top", "1", 100, 100);
		Seed("hide", "1", 200, 100);
		Seed("gone", "1", 300, 100);
		var f = Start();
		Ui.Run(() =>
		{
			Note(f, 0).Show();
			Ui.Call(Note(f, 0), "menuItemScreenTop_Click");
			Assert.True(Note(f, 0).TopMost);
			Assert.Equal("Y", Sql("select topMost from postIt where postMemoText = 'top'"));
			Text(Note(f, 0)).Text = "top changed";
			Ui.Call(Note(f, 0), "menuClose_Click");
			Assert.False(Note(f, 0).Visible);
			Ui.Call(Note(f, 1), "menuHide_Click");
			Assert.False(Note(f, 1).Visible);
			Ui.Call(Note(f, 2), "menuDelete_Click");
			Assert.Equal(2, Grid(f).RowCount);
		});
		Assert.Contains(Ui.Messages, m => m.Contains("변경되었습니다"));
		Assert.Equal(1L, Sql("select count(*) from postIt where postMemoText = 'top changed'"));
		Assert.Equal(0L, Sql("select count(*) from postIt where postMemoText = 'gone'"));
	}

	// Job 6: resize a note by its grip and drag it by its strip (both stored); drag the list window.
	[Fact]
	public void ResizeAndDrag_AreStored()
	{
		Seed("move", "1", 100, 100);
		var f = Start();
		Point before = Point.Empty;
		int height = 0;
		Ui.Run(() =>
		{
			var n = Note(f, 0);
			height = n.Height + 20;
			Drag(n, "labelResize_MouseDown", "labelResize_MouseMove", "labelResize_MouseUp", 30, 20);
			Drag(n, "FormPostIt_MouseDown", "FormPostIt_MouseMove", "FormPostIt_MouseUp", 50, 40);
			before = f.DesktopLocation;
			Drag(f, "Form1_MouseDown", "Form1_MouseMove", null, -10, 10);
			Assert.Equal(new Point(before.X - 10, before.Y + 10), f.DesktopLocation);
		});
		Assert.Equal("280x" + height, Sql("select sizeWidth || 'x' || sizeHeight from postIt"));
		Assert.Equal("150,140", Sql("select locationX || ',' || locationY from postIt"));
	}

	// Presses at (300,300), moves the pointer by (dx,dy) and releases, calling the handlers a real drag runs.
	static void Drag(Form form, string down, string move, string up, int dx, int dy)
	{
		Cursor.Position = new Point(300, 300);
		Ui.Call(form, down);
		Cursor.Position = new Point(300 + dx, 300 + dy);
		Ui.Call(form, move);
		if (up != null) Ui.Call(form, up);
	}

	// Job 7: hide the list window, tray double-click, show all notes, exit: a note changed after its first save is saved.
	[Fact]
	public void TrayAndExit_SavesChangedNotes()
	{
		Seed("note", "1", 100, 100);
		var f = Start();
		Ui.Run(() =>
		{
			var n = Note(f, 0);
			Ui.Call(f, "labelHideSetup_Click");
			Assert.False(f.Visible);
			Ui.Call(f, "notifyIcon1_DoubleClick");
			Assert.True(f.Visible);
			n.Hide();
			Ui.Call(f, "menuScreen_Click");
			Assert.True(n.Visible);
			Text(n).Text = "first save";
			Ui.Call(n, "menuSave_Click");
			Text(n).Text = "saved at exit";
			Ui.Call(f, "menuClose_Click");
			Assert.True(f.IsDisposed);
		});
		Assert.Equal("saved at exit", Sql("select postMemoText from postIt"));
	}

	// Job 8: the settings dialog shows the stored settings; 확인 stores them and sets, then clears, the Run key.
	[Fact]
	public void Settings_StoredAndRunKeySetOrCleared()
	{
		var f = Start();
		foreach (var radio in new[] { "radioButton1", "radioButton3" })
		{
			bool shownTitle = false, clicked = false;
			Ui.OnDialog = d =>
			{
				var s = d as FormSetUp;
				if (s == null || clicked) return s != null;
				clicked = true;
				shownTitle = Ui.Field<CheckBox>(s, "checkBoxTitle").Checked;
				Ui.Field<CheckBox>(s, "checkBoxTitle").Checked = false;
				Ui.Field<RadioButton>(s, radio).Checked = true;
				s.BeginInvoke((MethodInvoker)(() => Ui.Call(s, "labelOK_Click")));
				return true;
			};
			Ui.Run(() => Ui.Call(f, "labelSaveSetup_Click"));
			var run = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
			var value = run == null ? null : run.GetValue("lanrerelPostIt");
			Assert.Equal(radio == "radioButton1" ? Application.StartupPath + "\\postIt.exe" : null, value);
			Assert.Equal(radio == "radioButton1", shownTitle);
		}
		Assert.Equal("2|3", Sql("select titleBarChk || '|' || startType from postItSetup"));
	}

	// Job 9: help and homepage ask the browser (stubs/iexplore on PATH) to open their addresses.
	[Fact]
	public void HelpAndHomepage_OpenTheirAddresses()
	{
		var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
		while (!Directory.Exists(Path.Combine(dir.FullName, "stubs", "iexplore"))) dir = dir.Parent;
		var log = Path.GetTempFileName();
		Environment.SetEnvironmentVariable("IEXPLORE_LOG", log);
		Environment.SetEnvironmentVariable("PATH", Path.Combine(dir.FullName, "stubs", "iexplore") + ":" + Environment.GetEnvironmentVariable("PATH"));
		var f = Start();
		Ui.Run(() => { Ui.Call(f, "menuHelp_Click"); Ui.Call(f, "labelHomepage_Click"); });
		for (int i = 0; i < 50 && File.ReadAllLines(log).Length < 2; i++) System.Threading.Thread.Sleep(100);
		Assert.Equal(new[] { "http://memolab.example/help/help12.htm", "http://www.memolab.example" }, File.ReadAllLines(log).OrderBy(l => l));
	}

	// Typed text survives a drag or a resize: closing still asks to save it (the drag used to clear the flag).
	[Fact]
	public void DragAfterTyping_KeepsUnsavedFlag()
	{
		Seed("note", "1", 100, 100);
		var f = Start();
		Ui.Run(() =>
		{
			var n = Note(f, 0);
			Text(n).Text = "typed";
			Ui.Call(n, "FormPostIt_MouseUp");
			Ui.Call(n, "labelResize_MouseUp");
			Assert.True(n.getSaveChk());
		});
	}

	// A cancelled background colour leaves the note's colour (it used to turn the note black).
	[Fact]
	public void CancelledColour_LeavesNote()
	{
		Seed("note", "1", 100, 100, Color.Yellow.ToArgb().ToString());
		var f = Start();
		Ui.Run(() =>
		{
			var n = Note(f, 0);
			Ui.Call(n, "menuItemFontBg_Click");
			Assert.Equal(Color.Yellow.ToArgb(), Text(n).BackColor.ToArgb());
			Assert.False(n.getSaveChk());
		});
	}

	// Changes the user chose not to save stay unsaved: hidden (아니오, then 예 to 숨기기) or closed (아니오), then exit.
	[Fact]
	public void DiscardedChanges_StayUnsaved()
	{
		Seed("hide", "1", 100, 100);
		Seed("close", "1", 200, 100);
		var f = Start();
		Ui.Run(() =>
		{
			Text(Note(f, 0)).Text = "hide changed";
			Ui.Answers.Enqueue(DialogResult.No);
			Ui.Answers.Enqueue(DialogResult.Yes);
			Ui.Call(Note(f, 0), "menuHide_Click");
			Assert.False(Note(f, 0).Visible);
			Text(Note(f, 1)).Text = "close changed";
			Ui.Answers.Enqueue(DialogResult.No);
			Ui.Call(Note(f, 1), "menuClose_Click");
			Ui.Call(f, "menuClose_Click");
		});
		Assert.Equal(0L, Sql("select count(*) from postIt where postMemoText like '% changed'"));
	}

	// 진하게, 밑줄, 기울임 and 중간줄 on a selection spanning two fonts apply the style (they used to throw).
	[Fact]
	public void StyleOnMixedFonts_Applies()
	{
		Seed("plain", "1", 100, 100);
		var f = Start();
		Ui.Run(() =>
		{
			var n = Note(f, 0);
			var t = Text(n);
			var styles = new[] { FontStyle.Bold, FontStyle.Underline, FontStyle.Italic, FontStyle.Strikeout };
			var menus = new[] { "menuBold_Click", "menuUnderline_Click", "menuItalic_Click", "menuMiddle_Click" };
			for (int i = 0; i < 4; i++)
			{
				t.Select(0, 2);
				t.SelectionFont = new Font(FontFamily.GenericSerif, 20);
				t.Select(0, 5);
				Assert.Null(t.SelectionFont);
				Ui.Call(n, menus[i]);
				Assert.Equal(styles[i], t.SelectionFont.Style);
			}
		});
	}
}
