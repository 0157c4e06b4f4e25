// Data files, network share, server backup and restore, and the small screens, through the main window's menu.
// The server jobs need the backup FTP server (stubs/BackupServer) on 127.0.0.1:21 and the two host names in /etc/hosts.
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using millionaireMain;
using Sybase.DataWindow;
using Tests.Common;
using Xunit;

public class DataTests : ScreenTests
{
	// The main window runs its menu item; a dialog it opens is played by OnDialog.
	void Menu(string caption)
	{
		Ui.Run(() => main.Menu.MenuItems.Cast<MenuItem>().SelectMany(a => a.MenuItems.Cast<MenuItem>()).First(m => m.Text == caption).PerformClick());
	}

	// A click the user makes on a dialog, once, after the dialog's own loop runs. Mono keeps an exception of a BeginInvoke
	// for an EndInvoke (no ThreadException): it is recorded, else a failed click shows only as the dialog left open.
	static void Later(Form d, Action click) { d.BeginInvoke((MethodInvoker)delegate { try { click(); } catch (Exception e) { Ui.Messages.Add("exception: " + e.Message); } }); }

	// The main window's restart (Application.Restart) would restart the test host: the test notes it instead.
	static Func<bool> TakeRestart(Form f, string field)
	{
		var fi = f.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.Equal("restart", ((EventHandler)fi.GetValue(f)).Method.Name);
		var restarted = false;
		fi.SetValue(f, (EventHandler)((s, e) => restarted = true));
		return () => restarted;
	}

	// a control's event handlers (Mono's keys)
	static EventHandlerList Events(Component c) { return (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c); }

	static object Key(Type t, string name) { return t.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }

	[Fact]
	public void FileSetUp_SavesStartMoneyBackUpRangeAndPassword()
	{
		Db("update companyInformation set cm_password = 'old1'");
		var f = Screens.Open<FormFileSetUp>(Start(), "자료 파일 환경 설정");
		Ui.Run(() =>
		{
			Ui.Field<TextBox>(f, "textBoxStartMoney").Text = "1,234,567";
			Ui.Field<ComboBox>(f, "comboBoxBackUpRange").SelectedIndex = 3;
			Ui.Field<TextBox>(f, "textBoxPassNow").Text = "old1";
			Ui.Field<TextBox>(f, "textBoxPassNew").Text = "new2";
			Ui.Field<TextBox>(f, "textBoxPassCheck").Text = "new2";
			Ui.Call(f, "labelSave_Click");
		});
		Assert.Equal("환경 설정을 저장하였습니다.", Ui.Messages.Last());
		Assert.Equal(1234567L, Convert.ToInt64(Db("select setStartMoney from setUpTable")));
		Assert.Equal(3L, Convert.ToInt64(Db("select backUpRange from setUpTable")));
		Assert.Equal("new2", Db("select cm_password from companyInformation"));
	}

	[Fact]
	public void FileSetUp_ResetEmptiesCompactsAndRestarts()
	{
		Db("with recursive n(i) as (select 1 union all select i + 1 from n where i < 300) insert into customerTable (customername, ctel2) select hex(randomblob(500)), '0' from n");
		var ll_before = new FileInfo(Path.Combine(Application.StartupPath, "Millionaire.dtz")).Length;
		var f = Screens.Open<FormFileSetUp>(Start(), "자료 파일 환경 설정");
		var restarted = TakeRestart(f, "restartEvent");
		Ui.Run(() => Ui.Call(f, "labelReset_Click"));
		Assert.StartsWith("모든 자료를 초기화하였습니다.", Ui.Messages.Last());
		Assert.DoesNotContain(Ui.Run(() => Application.OpenForms.Cast<Form>().ToList()), x => x is FormOptimizeGuide);
		Assert.Equal(0L, Db("select count(*) from customerTable"));
		Assert.True(new FileInfo(Path.Combine(Application.StartupPath, "Millionaire.dtz")).Length < ll_before);
		Assert.True(restarted());
	}

	[Fact]
	public void SetUpNetWork_PickedFolderIsUsedAfterRestart()
	{
		var ls_share = Path.Combine(Path.GetTempPath(), "share16");
		Directory.CreateDirectory(ls_share);
		foreach (var ls_file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dtz")) File.Copy(ls_file, Path.Combine(ls_share, Path.GetFileName(ls_file)), true);
		Screens.Scalar(Path.Combine(ls_share, "Millionaire.dtz"), "update companyInformation set cm_name = '공유회사'");
		var f = Screens.Open<FormSetUpNetWork>(Start(), "네트웍 파일 공유 관리");
		var restarted = TakeRestart(f, "restartEventHandler");
		var dlg = Ui.Field<OpenFileDialog>(f, "openFileDialog1");
		Ui.OnDialog = d =>
		{
			Ui.Field<ComboBox>(dlg, "fileNameComboBox").Text = Path.Combine(ls_share, "Millionaire.dtz");
			Ui.Field<Button>(dlg, "openSaveButton").PerformClick();
			return true;
		};
		Ui.Run(() => { Ui.Call(f, "buttonSetFolder_Click"); Ui.Call(f, "labelSave_Click"); });
		Assert.Equal(ls_share, Screens.Scalar("folderLocation.dll", "select fileFolder from setUp_Ykt__Table"));
		Assert.True(restarted());

		Screens.Close(main);
		Start();
		Assert.Contains("공유회사", Ui.Run(() => main.Text));
	}

	[Fact]
	public void Server_SendThenGetBackRestoresTheDataFiles()
	{
		// the registration number only in this test's own copy of the data file
		Db("update companyInformation set cm_register = '123-45-67890'");
		Start();
		var restarted = false;
		Ui.OnDialog = d =>
		{
			if (d is FormSendToServer && d.Tag == null) { d.Tag = 1; Later(d, () => Ui.Call(d, "labelSendToServer_Click")); }
			if (d is FormGetFromServer && d.Tag == null)
			{
				d.Tag = 1;
				// the main window restarts the program on Closed when downloadOK(): the test notes it instead
				var key = Key(typeof(Form), "ClosedEvent");
				Events(d).RemoveHandler(key, Events(d)[key]);
				Events(d).AddHandler(key, (EventHandler)((s, e) => restarted = ((FormGetFromServer)s).downloadOK()));
				Later(d, () => Ui.Call(d, "labelGetFromServer_Click"));
			}
			return true;
		};
		Menu("서버로 자료 전송");
		Assert.Equal("서버 전송을 완료했습니다.", Ui.Messages.Last());

		Db("insert into customerTable (customername, ctel2) values ('홍길동', '010')");
		Menu("서버에서 자료받기");
		Assert.StartsWith("서버에서 파일을 모두 내려받았습니다.", Ui.Messages.Last());
		Assert.Equal(0L, Db("select count(*) from customerTable"));
		Assert.True(restarted);
	}

	[Fact]
	public void Server_WithoutRegistrationNumber_IsRefused()
	{
		// closing the program with the "server" choice opens the upload, which asks for the registration first
		Start();
		Ui.OnDialog = d =>
		{
			if (d is FormBackUpConfirm) Ui.Call(d, "labelServer_Click");
			if (d is FormSendToServer && d.Tag == null) { d.Tag = 1; Later(d, () => { Ui.Call(d, "labelSendToServer_Click"); d.Close(); }); }
			return d is FormBackUpConfirm || d is FormSendToServer;
		};
		Ui.Run(() => main.Close());
		Assert.Equal("서버 전송은 정품 등록을 하셔야 사용 가능합니다.", Ui.Messages.Last());

		// the download asks for the number (FormCheckID); cancelled, it is refused
		Start();
		var asked = 0;
		Ui.OnDialog = d =>
		{
			if (d is FormCheckID) asked++;
			if (d is FormGetFromServer && d.Tag == null) { d.Tag = 1; Later(d, () => { Ui.Call(d, "labelGetFromServer_Click"); d.Close(); }); return true; }
			return false;
		};
		Menu("서버에서 자료받기");
		Assert.Equal(1, asked);
		Assert.Equal("서버에서 자료 내려받기는 정품 등록을 하셔야 사용 가능합니다.", Ui.Messages.Last());
	}

	[Fact]
	public void Closing_UsbChoiceCopiesTheDataFilesToThePickedFolder()
	{
		var ls_usb = Path.Combine(Path.GetTempPath(), "usb16");
		if (Directory.Exists(ls_usb)) Directory.Delete(ls_usb, true);
		Directory.CreateDirectory(ls_usb);
		Start();
		Ui.OnDialog = d =>
		{
			if (d is FormBackUpConfirm) { Ui.Call(d, "labelUSB_Click"); return true; }
			// the folder dialog: the user picks the folder and presses OK
			var ok = d.Controls.OfType<Button>().First(b => b.Text == "OK");
			((FolderBrowserDialog)Events(ok)[Key(typeof(Control), "ClickEvent")].Target).SelectedPath = ls_usb;
			ok.PerformClick();
			return true;
		};
		Ui.Run(() => main.Close());
		Assert.Equal("자료를 복사하였습니다.", Ui.Messages.Last());
		Assert.Equal(5, Directory.GetFiles(ls_usb, "*.dtz").Length);
	}

	[Fact]
	public void Notice_DontShowAgainStoresN()
	{
		Start();
		var n = Ui.Run(() => Application.OpenForms.OfType<FormNotice>().Single(f => f.Owner == main));
		Ui.Run(() => { Ui.Field<CheckBox>(n, "checkBoxShow").Checked = true; Ui.Call(n, "labelClose_Click"); });
		Assert.Equal("N", Db("select checkNotice from setUpTable"));
		Assert.True(Ui.Run(() => n.IsDisposed || !n.Visible));
	}

	[Fact]
	public void MobileList_ReturnsTheTickedNumbers()
	{
		Db("insert into customerTable (customername, ctel2) values ('홍길동', '010 1234 5678')");
		Db("insert into clientTable (clientName, tel2) values ('가나상사', '011-222-3333')");
		Start();
		FormMobileList list = null;
		string ls_first = null;
		Ui.OnDialog = d =>
		{
			if (list != null) return true;
			list = (FormMobileList)d;
			var dw = Ui.Field<DataWindowControl>(d, "dw_list");
			ls_first = dw.GetItemString(dw.RowCount, "m_name");
			dw.SetItemString(dw.RowCount, "m_check", "Y");
			Later(d, () => Ui.Call(d, "labelSendSms_Click"));
			return true;
		};
		Menu("휴대 전화 목록");
		Assert.Equal("홍길동", ls_first);
		Assert.True(list.checkApply());
		Assert.Equal(new ArrayList { "01012345678" }, list.getNumbers());
	}

	[Fact]
	public void AboutProject_OpenAndClose()
	{
		Start();
		var shown = 0;
		Ui.OnDialog = d => { if (!(d is FormAboutProject)) return false; if (shown++ == 0) Later(d, () => Ui.Call(d, "labelClose_Click")); return true; };
		Menu("프로젝트 안내");
		Assert.True(shown > 0);
	}
}
