// Opens the accounting program's screens as a user does: the main window as Main makes it, then its menu item.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Tests.Common;
using Main = millionaireMain.millionaireMain;

public static class Screens
{
	// Fresh data files (made by the build from the program's scripts) and a clean record of what was shown.
	public static void Reset()
	{
		Ui.InstallData(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory).Select(Path.GetFileName)
			.Where(n => n.EndsWith(".dtz") || n.EndsWith(".ht") || n == "folderLocation.dll").ToArray());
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
		Ui.Run(() => { main.setBackUpExit(); main.Dispose(); });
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
