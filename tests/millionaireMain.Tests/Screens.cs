// Opens the accounting program's screens as a user does: the main window as Main makes it, then its menu item.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Sybase.DataWindow;
using Tests.Common;
using Xunit;
using Main = millionaireMain.millionaireMain;

public static class Screens
{
	// Fresh data files (made by the build from the program's scripts, and PostIt's, which the server backup sends) and a clean record of what was shown.
	public static void Reset()
	{
		Ui.InstallData(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory).Select(Path.GetFileName)
			.Where(n => n.EndsWith(".dtz") || n.EndsWith(".ht") || n == "folderLocation.dll" || n == "millionaire.pbl" || n == "lanrerelPostIt.dll").ToArray());
		Ui.Messages.Clear();
		Ui.Answers.Clear();
		Ui.OnDialog = null;
	}

	public static Main Start()
	{
		return Ui.Run(() => { var f = new Main(); f.Show(); Ui.Pump(200); return f; });
	}

	// Clicks the main window's menu item with this caption and returns the screen it opened.
	public static T Open<T>(Main main, string caption) where T : Form
	{
		return Ui.Run(() =>
		{
			var item = main.Menu.MenuItems.Cast<MenuItem>().SelectMany(a => a.MenuItems.Cast<MenuItem>()).First(m => m.Text == caption);
			item.PerformClick();
			Ui.Pump(200);
			return main.MdiChildren.OfType<T>().Single();
		});
	}

	public static void Close(Main main)
	{
		Ui.Run(() => { main.setBackUpExit(); main.Dispose(); Ui.Pump(); });
		// What the closed screens leave is finalized now, while the UI thread rests, and not while the next test's screens draw
		// (under Mono, native drawing objects freed on the finalizer thread meanwhile at times corrupted the heap).
		GC.Collect();
		System.Threading.Tasks.Task.Run(() => GC.WaitForPendingFinalizers()).Wait(TimeSpan.FromMinutes(1));
	}

	// Reads or writes a data file beside the program, as a check of what the screens stored.
	public static object Scalar(string file, string sql)
	{
		using (var c = new SqliteConnection("Data Source=" + Path.Combine(Application.StartupPath, file)))
		{
			c.Open();
			using (var cmd = new SqliteCommand(sql, c)) return cmd.ExecuteScalar();
		}
	}
}

// What the screen test classes share: fresh data files for each test, the main window opened on first use and closed after,
// and the user's moves on a screen.
public abstract class ScreenTests : IDisposable
{
	protected Main main;

	// first: what must happen before the data files are installed
	protected ScreenTests(Action first = null) { first?.Invoke(); Screens.Reset(); }

	public virtual void Dispose() { if (main != null) Screens.Close(main); }

	protected Main Start() { return main = Screens.Start(); }

	protected T Open<T>(string caption) where T : Form
	{
		if (main == null) Start();
		return Screens.Open<T>(main, caption);
	}

	protected static object Db(string sql, string file = "Millionaire.dtz") { return Screens.Scalar(file, sql); }

	protected static DataWindowControl Dw(Form f, string name = "dw_list") { return Ui.Field<DataWindowControl>(f, name); }

	protected static string Cell(Form f, int row, string col) { return Ui.Run(() => Dw(f).GetItemString(row, col)); }

	// The value in column col of the first row whose column key holds value.
	protected static string Cell(Form f, string key, string value, string col)
	{
		return Ui.Run(() => { var dw = Dw(f); for (int i = 1; i <= dw.RowCount; i++) if (dw.GetItemString(i, key) == value) return dw.GetItemString(i, col); return null; });
	}

	protected static int Rows(Form f) { return Ui.Run(() => Dw(f).RowCount); }

	// Types into the grid's current (new) row as a user does.
	protected static void Type(Form f, params string[] colValues)
	{
		Ui.Run(() => { var dw = Dw(f); for (int i = 0; i < colValues.Length; i += 2) dw.SetItemString(dw.CurrentRow, colValues[i], colValues[i + 1]); });
	}

	// Types into a grid cell as a user does: the cell's editor, then the grid takes the text (ItemChanged, then the row).
	protected static void Edit(DataWindowControl dw, int row, string col, string text)
	{
		Ui.Run(() =>
		{
			var grid = Ui.Field<DataGridView>(dw, "Grid");
			grid.CurrentCell = grid[col, row - 1];
			grid.BeginEdit(true);
			grid.EditingControl.Text = text;
			grid.EndEdit();
		});
	}

	// A click with the mouse on the cell: the button pressed and let go there, as the grid's window gets them.
	protected static void ClickCell(Sybase.DataWindow.DataWindowControl dw, int row, string col)
	{
		Ui.Run(() =>
		{
			var grid = Ui.Field<DataGridView>(dw, "Grid");
			var r = grid.GetCellDisplayRectangle(grid.Columns[col].Index, row - 1, true);
			Assert.False(r.IsEmpty, col + " not shown");
			var at = (IntPtr)((r.Y + r.Height / 2) << 16 | (r.X + r.Width / 2));
			Ui.Call(grid, "WndProc", Message.Create(grid.Handle, 0x201, (IntPtr)1, at));	// WM_LBUTTONDOWN
			Ui.Call(grid, "WndProc", Message.Create(grid.Handle, 0x202, IntPtr.Zero, at));	// WM_LBUTTONUP
			Ui.Pump();
		});
	}

	// A double click on a drop-down cell: a click, then the second press (which starts the cell's edit), its release taken by the
	// edit box now under the pointer.
	protected static void DoubleClickCell(Sybase.DataWindow.DataWindowControl dw, int row, string col)
	{
		ClickCell(dw, row, col);
		Ui.Run(() =>
		{
			var grid = Ui.Field<DataGridView>(dw, "Grid");
			var r = grid.GetCellDisplayRectangle(grid.Columns[col].Index, row - 1, true);
			var at = (IntPtr)((r.Y + r.Height / 2) << 16 | (r.X + r.Width / 2));
			Ui.Call(grid, "WndProc", Message.Create(grid.Handle, 0x203, (IntPtr)1, at));	// WM_LBUTTONDBLCLK
			Ui.Call(grid.EditingControl, "WndProc", Message.Create(grid.EditingControl.Handle, 0x202, IntPtr.Zero, at));	// WM_LBUTTONUP
			Ui.Pump();
		});
	}

	// Keys pressed in a grid cell as a user does: a click on the cell, then each key as the message loop hands it to the control
	// holding the keyboard (the cell's edit box once one is open): first up through its parents' key checks, where the screen's
	// key handler runs, then, unless taken there, to the control itself; a digit's character after its key.
	protected static void Press(Form f, int row, string col, params Keys[] keys)
	{
		ClickCell(Dw(f), row, col);
		Ui.Run(() =>
		{
			foreach (var key in keys)
			{
				Control c = f;
				for (Control n; (n = c.Controls.Cast<Control>().FirstOrDefault(x => x.ContainsFocus)) != null; ) c = n;
				foreach (int wm in key >= Keys.D0 && key <= Keys.D9 ? new[] { 0x100, 0x102 } : new[] { 0x100 })	// WM_KEYDOWN, WM_CHAR
				{
					var m = Message.Create(c.Handle, wm, (IntPtr)(int)key, IntPtr.Zero);
					if (c.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed) Ui.Call(c, "WndProc", m);
				}
				Ui.Pump();
			}
		});
	}

	protected static void Click(object f, string handler, params object[] args) { Ui.Run(() => { Ui.Call(f, handler, args); Ui.Pump(50); }); }

	protected static string Last() { return Ui.Messages.LastOrDefault(); }

	protected static string Today { get { return DateTime.Now.ToString("yyyyMMdd"); } }

	static IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))); }

	// The file dialog as a user ends it: the name the code set in it, then its Save/Open button.
	protected static bool FileDialogOk(Form d)
	{
		var ok = All(d).OfType<Button>().FirstOrDefault(b => b.Text == "Save" || b.Text == "Open");
		if (ok != null) ok.PerformClick();
		return ok != null;
	}

	// 엑셀로 저장: the save dialog answered with a file name and its own Save button; returns the file written.
	protected static string SaveExcel(Form f, string handler = "labelExcel_Click")
	{
		string file = Path.Combine(Path.GetTempPath(), "screen-" + Guid.NewGuid().ToString("N") + ".xls");
		Ui.Run(() => Ui.Field<FileDialog>(f, "saveFileDialog1").FileName = file);
		Ui.OnDialog = d => { d.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick(); return true; };
		Click(f, handler);
		Ui.OnDialog = null;
		Assert.True(File.Exists(file) && new FileInfo(file).Length > 0, "no file written: " + string.Join(" | ", Ui.Messages));
		return file;
	}

	// 프린트: what went to the printer stand-in (print/ beside the program, emptied first).
	protected static string Print(Form f, string handler = "labelPrint_Click")
	{
		string dir = Path.Combine(Application.StartupPath, "print");
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
		Click(f, handler);
		return File.ReadAllText(Directory.GetFiles(dir).Single());
	}
}
