using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using millionaireMain;
using Tests.Common;
using Xunit;
using Main = millionaireMain.millionaireMain;

public class zzBankProbe
{
	[Theory]
	[InlineData("우리은행", "1002-123-456789", "2222")]
	[InlineData("우체국", "012345-01-234567", "1234")]
	[InlineData("경남은행", "207-21-0123456", "1234")]
	[InlineData("광주은행", "100-200-300400", "1234")]
	[InlineData("제주은행", "0102123456", "1234")]
	public void Probe(string type, string acct, string pw)
	{
		Screens.Reset();
		string data = "/tmp/bk/probe.txt";
		string day(int back) { return DateTime.Today.AddDays(-back).ToString("yyyyMMdd"); }
		File.WriteAllLines(data, new[] { "A|" + type + "|" + acct + "|" + pw + "|8001011234567|id|pw",
			"T|" + acct + "|" + day(5) + "|급여|2500000|0|3500000", "T|" + acct + "|" + day(3) + "|전기요금|0|55000|3445000" }, Encoding.UTF8);
		var server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BankServer.exe") + "\" \"" + data + "\" --cert /tmp/bk/cert/bank.pfx")
			{ UseShellExecute = false, RedirectStandardOutput = true });
		server.StandardOutput.ReadLine();
		Main main = null;
		try
		{
			Screens.Scalar("Millionaire.dtz", "insert into bankTable (banktype, bankname, bankaccount, bankaccountpass, banksn, bankuserid, bankuserpass, bankAuto) values ('"
				+ type + "', 'X', '" + acct + "', '" + pw + "', '8001011234567', 'id', 'pw', 'Y')");
			main = Screens.Start();
			var f = Screens.Open<FormBankRefresh>(main, "온라인으로 은행 거래 가져오기");
			string err = "";
			try { Ui.Call(f, "label2_Click"); } catch (Exception e) { err = e.ToString(); }
			var dw = Ui.Field<Sybase.DataWindow.DataWindowControl>(f, "dw_list");
			var rows = Ui.Run(() => Enumerable.Range(1, dw.RowCount).Select(i => dw.GetItemString(i, "notedate") + "/" + dw.GetItemString(i, "bankmemo") + "/" + dw.GetItemDouble(i, "notemoney") + "/" + dw.GetItemString(i, "notetype") + "/" + dw.GetItemDouble(i, "bankremain")).ToList());
			File.WriteAllLines("/tmp/bk/probe-" + type + ".txt", Ui.Run(() => Ui.Field<System.Windows.Forms.ListBox>(f, "listBoxStatus").Items.Cast<object>().Select(o => o.ToString()).ToList()).Concat(Ui.Messages).Concat(rows).Concat(new[] { err }));
		}
		finally { if (main != null) Screens.Close(main); server.Kill(); server.WaitForExit(); }
	}
}
