// The accounting program's start through its own main window as Main makes it.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tests.Common;
using Xunit;
using Main = millionaireMain.millionaireMain;

public class millionaireMainTests : ScreenTests
{
	// The old (Access) data files too, beside the ones every screen test gets.
	public millionaireMainTests()
	{
		Ui.InstallData(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.mdb").Select(Path.GetFileName).ToArray());
	}

	static bool NoticeShown()
	{
		return Ui.Run(() => Application.OpenForms.OfType<millionaireMain.FormNotice>().Any(f => f.Visible));
	}

	// Job 1: the main window opens with the company name from the data file; the notice shows while checkNotice isn't 'N'.
	[Fact]
	public void Start_ShowsCompanyNameAndNoticeAsSet()
	{
		Db("update companyInformation set cm_name = '가나상사'");
		var f = Start();
		Assert.Contains("가나상사", Ui.Run(() => f.Text));
		Assert.Equal("가나상사", Main.is_name);
		Assert.True(NoticeShown());
		Ui.Run(() => { foreach (var n in Application.OpenForms.OfType<millionaireMain.FormNotice>().ToList()) n.Dispose(); f.setBackUpExit(); f.Dispose(); });

		Db("update setUpTable set checkNotice = 'N'");
		Start();
		Assert.False(NoticeShown());
	}

	// Job 2: every menu item opens its screen (as an MDI child, or as the dialog it is) without an error.
	[Fact]
	public void Menu_EveryItemOpensItsScreen()
	{
		var f = Start();
		var opened = 0;
		var faults = new System.Collections.Generic.List<string>();
		Ui.OnDialog = d => { opened++; d.DialogResult = DialogResult.Cancel; return true; };
		Ui.Run(() =>
		{
			foreach (MenuItem area in f.Menu.MenuItems)
				foreach (MenuItem item in area.MenuItems)
				{
					var before = f.MdiChildren.Length;
					opened = 0;
					try { item.PerformClick(); Ui.Pump(100); }
					catch (Exception e) { faults.Add(item.Text + ": " + e.GetType().Name + " " + e.Message + " " + e.StackTrace.Split('\n')[0]); continue; }
					if (f.MdiChildren.Length != before + 1 && opened == 0) faults.Add(item.Text + ": opened nothing");
				}
		});
		faults.AddRange(Ui.Messages.Where(m => m.StartsWith("exception:")));
		Assert.True(faults.Count == 0, string.Join("\n", faults));
	}

	// Job 3: closing the program offers the backup choice; the window's own close (X) keeps the program open, 닫기 ends it.
	[Fact]
	public void Close_OffersBackupChoice()
	{
		var f = Start();
		var offered = 0;
		var button = "labelClose_Click";
		Ui.OnDialog = d => { if (!(d is millionaireMain.FormBackUpConfirm)) return false; offered++; Ui.Call(d, button); return true; };
		Ui.Run(() => f.Close());
		Assert.Equal(1, offered);
		Assert.True(Ui.Run(() => f.Visible));

		button = "labelRegister_Click";
		Ui.Run(() => f.Close());
		Assert.Equal(2, offered);
		Assert.True(Ui.Run(() => f.IsDisposed || !f.Visible));
	}
}
