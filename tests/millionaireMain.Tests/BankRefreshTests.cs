// Online bank fetching (issue 15): 온라인으로 은행 거래 가져오기 against the banks' stand-in sites (stubs/BankServer, started
// here on 127.0.0.2:80 with transactions of the last days; the /etc/hosts lines point the banks' host names there).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using millionaireMain;
using Tests.Common;
using Xunit;

public class BankRefreshTests : ScreenTests
{
	readonly Process server;
	readonly string data = Path.Combine(Path.GetTempPath(), "bank-sites.txt");

	public BankRefreshTests()
	{
		string day(int back) { return DateTime.Today.AddDays(-back).ToString("yyyyMMdd"); }
		File.WriteAllLines(data, new[]
		{
			"A|제일은행|110-20-123456|1234|8001011234567||",
			"A|외환은행|620-111111-222|4321|8001011234567|kebid|kebpw",
			"T|110-20-123456|" + day(5) + "|급여|2500000|0|3500000",
			"T|110-20-123456|" + day(3) + "|전기요금|0|55000|3445000",
			"T|620-111111-222|" + day(4) + "|물품대금|330000|0|900000",
		}, Encoding.UTF8);
		server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BankServer.exe") + "\" \"" + data + "\"")
			{ UseShellExecute = false, RedirectStandardOutput = true });
		string first = server.StandardOutput.ReadLine();
		if (first == null || !first.Contains("listening"))
			throw new Exception("the banks' stand-in server did not start (is 127.0.0.2:80 free, and the test run as root?)");
		server.StandardOutput.ReadToEndAsync();
	}

	public override void Dispose()
	{
		if (!server.HasExited) { server.Kill(); server.WaitForExit(); }
		base.Dispose();
	}

	static void Account(string type, string name, string acct, string pw, string webId, string webPw)
	{
		Screens.Scalar("Millionaire.dtz", "insert into bankTable (banktype, bankname, bankaccount, bankaccountpass, banksn, bankuserid, bankuserpass, bankAuto) values ('"
			+ type + "', '" + name + "', '" + acct + "', '" + pw + "', '8001011234567', '" + webId + "', '" + webPw + "', 'Y')");
	}

	FormBankRefresh Fetch()
	{
		main = Screens.Start();
		var f = Screens.Open<FormBankRefresh>(main, "온라인으로 은행 거래 가져오기");
		Ui.Run(() => Ui.Call(f, "label2_Click"));
		return f;
	}

	[Fact]
	public void FetchesAnAutomaticAccountAndSavesItsRowsAsLedgerNotes()
	{
		Account("제일은행", "운영 통장", "110-20-123456", "1234", "", "");
		var f = Fetch();
		var dw = Ui.Field<Sybase.DataWindow.DataWindowControl>(f, "dw_list");
		Assert.Equal(2, Ui.Run(() => dw.RowCount));
		Assert.Equal(2L, Screens.Scalar("Millionaire.dtz", "select count(*) from bankHistory where bankMemo in ('급여', '전기요금')"));
		Assert.Equal(3445000L, Screens.Scalar("Millionaire.dtz", "select bankRemain from bankHistory where bankMemo = '전기요금'"));

		string code = (string)Screens.Scalar("Millionaire.dtz", "select codeid from codeManager order by codeid limit 1");
		Ui.Run(() => { for (int i = 1; i <= dw.RowCount; i++) { dw.SetItemString(i, "codeid", code); dw.SetItemString(i, "notecompany", "한국전력"); } });
		Ui.Run(() => Ui.Call(f, "labelSave_Click_1"));
		Assert.Equal(2L, Screens.Scalar("Millionaire.dtz", "select count(*) from noteData where notecompany = '한국전력' and codeid = '" + code + "'"));
	}

	[Fact]
	public void FetchesThroughTheBanksWebSiteInTheBrowser()
	{
		Account("외환은행", "외환 통장", "620111111222", "4321", "kebid", "kebpw");
		var f = Fetch();
		var dw = Ui.Field<Sybase.DataWindow.DataWindowControl>(f, "dw_list");
		Assert.Equal(1, Ui.Run(() => dw.RowCount));
		Assert.Equal("물품대금", Ui.Run(() => dw.GetItemString(1, "bankmemo")));
		Assert.Equal(330000.0, Ui.Run(() => dw.GetItemDouble(1, "notemoney")));
	}

	[Fact]
	public void AnAccountOfABankWithoutFetchDoesNotHoldUpTheOthers()
	{
		Account("국민은행", "국민 통장", "999-99-999", "1", "", "");
		Account("제일은행", "운영 통장", "110-20-123456", "1234", "", "");
		var f = Fetch();
		Assert.Equal(2, Ui.Run(() => Ui.Field<Sybase.DataWindow.DataWindowControl>(f, "dw_list").RowCount));
		Assert.Contains(Ui.Run(() => Ui.Field<System.Windows.Forms.ListBox>(f, "listBoxStatus").Items.Cast<object>().Select(o => o.ToString()).ToList()),
			s => s.Contains("[국민 통장] 통장 가져오기 중단"));
	}
}
