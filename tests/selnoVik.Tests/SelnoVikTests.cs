// The updater's jobs run through Form1 as Main makes it, against the update server stand-in
// (stubs/UpdateServer, started here on a folder the tests fill; updates.example must point at 127.0.0.1 in /etc/hosts).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using selnoVik;
using Tests.Common;
using Xunit;

public class Server : IDisposable
{
	public static readonly string Folder = Path.Combine(Path.GetTempPath(), "selnoVik.www");
	public readonly List<string> Log = new List<string>();
	readonly Process server;

	public Server()
	{
		// Each program run here shares this process: the list and Version.htm responses the updater never closes would
		// hold the two connections a host gets by default (one run is one process, so the program itself is not held up).
		System.Net.ServicePointManager.DefaultConnectionLimit = 100;
		if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
		Directory.CreateDirectory(Path.Combine(Folder, "updateFile"));
		server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateServer.exe") + "\" \"" + Folder + "\"")
			{ UseShellExecute = false, RedirectStandardOutput = true });
		server.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Log) Log.Add(e.Data); };
		server.BeginOutputReadLine();
		for (int i = 0; i < 100 && !server.HasExited; i++) { lock (Log) if (Log.Count > 0) return; System.Threading.Thread.Sleep(100); }
		throw new Exception("the update server stand-in did not start (is port 80 free, and the test run as root?)");
	}

	public string[] Requests() { lock (Log) { var r = Log.Skip(1).ToArray(); Log.RemoveRange(1, Log.Count - 1); return r; } }

	public void Dispose()
	{
		if (!server.HasExited) server.Kill();
		foreach (var name in new[] { "millionaireMain.exe", "selnoVikHelp", "updateFile", "UpdateFile" })
		{
			var path = Path.Combine(Application.StartupPath, name);
			if (File.Exists(path)) File.Delete(path);
			if (Directory.Exists(path)) Directory.Delete(path, true);
		}
	}
}

public class SelnoVikTests : IClassFixture<Server>
{
	readonly Server server;
	static readonly byte[] Program = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateServer.exe"));

	public SelnoVikTests(Server server)
	{
		this.server = server;
		Ui.InstallData("selnoVik.dll");
		Ui.Messages.Clear();
		// the served update: a notice, two files (one into a subfolder) and the end marker
		Serve("UpdateNotice.txt", Encoding.Default.GetBytes("유리트 업데이트 안내\r\n"));
		Serve("UpdateFileList.txt", Encoding.Default.GetBytes("millionaireMain.exe:millionaireMain.exe=1.0.5 ;\r\nselnoVikHelp\\help.htm:help.htm=3;\r\nlanrerelUpdate.OK:lanrerelUpdate.OK=1;\r\n"));
		Serve("Version.htm", Encoding.ASCII.GetBytes("ok"));
		Serve("updateFile/millionaireMain.exe", Program);
		Serve("updateFile/help.htm", Encoding.ASCII.GetBytes("<html>help 3</html>"));
		Serve("updateFile/lanrerelUpdate.OK", Encoding.ASCII.GetBytes("OK"));
		server.Requests();
	}

	static void Serve(string name, byte[] data)
	{
		var path = Path.Combine(Server.Folder, name);
		if (data == null) File.Delete(path); else File.WriteAllBytes(path, data);
	}

	static object Sql(string sql)
	{
		using (var c = new SqliteConnection("Data Source=" + Path.Combine(Application.StartupPath, "selnoVik.dll")))
		{
			c.Open();
			using (var cmd = new SqliteCommand(sql, c)) return cmd.ExecuteScalar();
		}
	}

	// As Main: the form shown, then its first activation; the UI runs until the finish button shows or the form closes.
	static Form1 Start()
	{
		return Ui.Run(() =>
		{
			var f = new Form1();
			f.Show();
			if (!f.IsDisposed) Ui.Call(f, "Form1_Activated");
			var end = DateTime.Now.AddSeconds(30);
			while (!f.IsDisposed && !Ui.Field<Button>(f, "buttonOK").Visible && DateTime.Now < end) Ui.Pump(100);
			return f;
		});
	}

	// Job 1: the window shows the whole notice the server serves (more than the 5000 bytes one read took).
	[Fact]
	public void Start_ShowsTheServersNotice()
	{
		var notice = string.Concat(Enumerable.Repeat("유리트 간편장부 업데이트 안내입니다.\r\n", 300));
		Serve("UpdateNotice.txt", Encoding.Default.GetBytes(notice));
		var f = Start();
		Assert.Equal(notice, Ui.Run(() => Ui.Field<TextBox>(f, "textBox1").Text));
		Ui.Run(() => f.Dispose());
	}

	// Job 2: the first run downloads and installs the changed files, records their versions, pings Version.htm and shows
	// the finish button; a second run downloads only the marker (a version written "1.0.5 " counts as unchanged).
	[Fact]
	public void Activation_InstallsChangedFilesThenOnlyTheMarker()
	{
		var f = Start();
		Assert.True(Ui.Run(() => Ui.Field<Button>(f, "buttonOK").Visible), string.Join(" | ", Ui.Messages));
		Assert.Equal(100, Ui.Run(() => Ui.Field<Batte.Utilities.Controls.SmoothProgressBar>(f, "totalProgressBar").Value));
		Assert.Equal("업데이트 파일 : lanrerelUpdate.OK", Ui.Run(() => Ui.Field<Label>(f, "labelFile").Text));
		Assert.Equal(Program, File.ReadAllBytes(Path.Combine(Application.StartupPath, "millionaireMain.exe")));
		Assert.Equal("<html>help 3</html>", File.ReadAllText(Path.Combine(Application.StartupPath, "selnoVikHelp", "help.htm")));
		Assert.Equal("1.0.5", Sql("select fileVersion from updateFileTable where fileName = 'millionaireMain.exe'"));
		Assert.Equal("3", Sql("select fileVersion from updateFileTable where fileName = 'selnoVikHelp\\help.htm'"));
		Assert.Contains("POST /lanrerelAccountNote/Version.htm 200", server.Requests());
		Ui.Run(() => f.Close());

		f = Start();
		Assert.True(Ui.Run(() => Ui.Field<Button>(f, "buttonOK").Visible));
		Assert.Equal(new[] { "GET /lanrerelAccountNote/updateFile/lanrerelUpdate.OK 200" }, server.Requests().Where(r => r.StartsWith("GET")).ToArray());
		Ui.Run(() => f.Close());
		Assert.Empty(Ui.Messages);
	}

	// Job 3: the finish button starts millionaireMain.exe from the updater's folder (here the one just installed) and closes.
	[Fact]
	public void FinishButton_StartsTheProgramAndCloses()
	{
		var f = Start();
		Ui.Run(() => Ui.Call(f, "buttonOK_Click"));
		Assert.Empty(Ui.Messages);
		Assert.True(Ui.Run(() => f.IsDisposed));
	}

	// Job 4: an entry the list parser rejects (no "=") gives the updater's own message and the window closes.
	[Fact]
	public void RejectedListEntry_ShowsMessageAndCloses()
	{
		Serve("UpdateFileList.txt", Encoding.Default.GetBytes("millionaireMain.exe:millionaireMain.exe;\r\n"));
		var f = Start();
		Assert.Equal(new[] { "유리트 업데이트 서버 연결이 원활하지않습니다.\r\n\r\n고객센터로 문의주십시오." }, Ui.Messages);
		Assert.True(Ui.Run(() => f.IsDisposed));
	}

	// The server gives no notice (as when it is down): the message, and the window closes once loaded instead of failing.
	[Fact]
	public void NoNotice_ShowsMessageAndCloses()
	{
		Serve("UpdateNotice.txt", null);
		var f = Start();
		Assert.Equal(new[] { "유리트 업데이트 서버 연결이 원활하지않습니다.\r\n\r\n고객센터로 문의주십시오." }, Ui.Messages);
		Assert.True(Ui.Run(() => f.IsDisposed));
	}
}
