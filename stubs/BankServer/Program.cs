// Stand-in for the banks' web sites that millionaireMain (FormBankRefresh) fetches account transactions from, which
// can't be reached here. Host names of the banks point at this server through /etc/hosts lines; it answers on port 80 of
// each address given (default 127.0.0.2), and on 443 with TLS when a certificate (.pfx) is given. It serves, per bank
// host, the pages the program's Gather methods read (login form, frames, inquiry form, result table) and the statement
// download the HTTPCApp component asks for, with the transactions of the data file it is given (read anew on each request):
//   A|<bank type as in 통장 관리>|<account>|<account password>|<주민번호 13 digits>|<web id>|<web password>
//   T|<account>|<yyyyMMdd, or -n for n days ago>|<memo>|<deposit>|<withdrawal>|<balance after>
//   mono BankServer.exe <data file> [--cert cert.pfx] [address...]
// A page's scripts are the site's: a form's data-script attribute names the script calls the browser hands over as the
// field "script" (data-submit: calls that submit the form); the server does what those scripts did (date ranges).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace BankServer
{
	class Account { public string Bank, No, Pw, Sn, WebId, WebPw; }
	class Tx { public string No, Date, Memo; public long In, Out, Balance; }

	class Request
	{
		public string Method, Path, Host;
		public Dictionary<string, string> Args = new Dictionary<string, string>();
		public Dictionary<string, string> Cookies = new Dictionary<string, string>();
		public string Arg(string name) { string v; return Args.TryGetValue(name, out v) ? v : ""; }
	}

	class Response
	{
		public int Status = 200;
		public string Type = "text/html; charset=euc-kr", Body = "", SetCookie, Location;
	}

	static class Program
	{
		static string dataFile;
		static X509Certificate2 cert;
		static readonly Encoding Euc = Encoding.GetEncoding(949);

		static int Main(string[] args)
		{
			if(args.Length < 1) { Console.Error.WriteLine("usage: BankServer.exe <data file> [--cert cert.pfx] [address...]"); return 1; }
			dataFile = args[0];
			var addrs = new List<string>();
			for(int i = 1; i < args.Length; i++)
			{
				if(args[i] == "--cert") cert = new X509Certificate2(args[++i], "");
				else addrs.Add(args[i]);
			}
			if(addrs.Count == 0) addrs.Add("127.0.0.2");
			foreach(string a in addrs)
			{
				Listen(IPAddress.Parse(a), 80, false);
				if(cert != null) Listen(IPAddress.Parse(a), 443, true);
			}
			Console.WriteLine("BankServer: listening on " + string.Join(", ", addrs) + (cert != null ? " (80, 443)" : " (80)"));
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		static void Listen(IPAddress addr, int port, bool tls)
		{
			// (the address is reused so that a restart need not wait for closed connections; Mono's reuse lets two
			// servers share it, so a second one refuses to start)
			try { using(new TcpClient(addr.ToString(), port)) throw new InvalidOperationException(addr + ":" + port + " is in use"); }
			catch(SocketException) { }
			var l = new TcpListener(addr, port);
			l.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			l.Start();
			new Thread(() =>
			{
				while(true)
				{
					TcpClient c = l.AcceptTcpClient();
					new Thread(() => Serve(c, tls)) { IsBackground = true }.Start();
				}
			}) { IsBackground = true }.Start();
		}

		static void Serve(TcpClient c, bool tls)
		{
			try
			{
				using(c)
				{
					Stream s = c.GetStream();
					if(tls)
					{
						var ssl = new SslStream(s);
						ssl.AuthenticateAsServer(cert);
						s = ssl;
					}
					Request req = Read(s);
					if(req == null) return;
					Response r;
					try { r = Handle(req); }
					catch(Exception e) { r = new Response { Status = 500, Body = "<html><body>" + HttpUtility.HtmlEncode(e.Message) + "</body></html>" }; }
					Write(s, r);
				}
			}
			catch(Exception e) { Console.Error.WriteLine("BankServer: " + e.Message); }
		}

		static Request Read(Stream s)
		{
			var head = new List<byte>();
			int b;
			while((b = s.ReadByte()) >= 0)
			{
				head.Add((byte)b);
				int n = head.Count;
				if(n >= 4 && head[n - 4] == 13 && head[n - 3] == 10 && head[n - 2] == 13 && head[n - 1] == 10) break;
			}
			string[] lines = Encoding.ASCII.GetString(head.ToArray()).Split(new[] { "\r\n" }, StringSplitOptions.None);
			string[] first = lines[0].Split(' ');
			if(first.Length < 2) return null;
			var req = new Request { Method = first[0] };
			int len = 0;
			foreach(string h in lines.Skip(1))
			{
				int i = h.IndexOf(':');
				if(i < 0) continue;
				string name = h.Substring(0, i).Trim().ToLowerInvariant(), v = h.Substring(i + 1).Trim();
				if(name == "host") req.Host = v.Split(':')[0].ToLowerInvariant();
				if(name == "content-length") len = int.Parse(v);
				if(name == "cookie")
					foreach(string kv in v.Split(';'))
					{
						int j = kv.IndexOf('=');
						if(j > 0) req.Cookies[kv.Substring(0, j).Trim()] = kv.Substring(j + 1).Trim();
					}
			}
			string target = first[1];
			if(target.StartsWith("http://") || target.StartsWith("https://")) target = new Uri(target).PathAndQuery;
			int q = target.IndexOf('?');
			req.Path = q < 0 ? target : target.Substring(0, q);
			if(q >= 0) Parse(target.Substring(q + 1), req.Args);
			if(len > 0)
			{
				byte[] body = new byte[len];
				int got = 0;
				while(got < len) { int n = s.Read(body, got, len - got); if(n <= 0) break; got += n; }
				Parse(Encoding.ASCII.GetString(body, 0, got), req.Args);
			}
			return req;
		}

		// form fields come EUC-KR encoded, as a Korean browser sends them
		static void Parse(string query, Dictionary<string, string> args)
		{
			foreach(string kv in query.Split('&'))
			{
				if(kv == "") continue;
				int i = kv.IndexOf('=');
				string k = HttpUtility.UrlDecode(i < 0 ? kv : kv.Substring(0, i), Euc), v = i < 0 ? "" : HttpUtility.UrlDecode(kv.Substring(i + 1), Euc);
				args[k] = v;
			}
		}

		static void Write(Stream s, Response r)
		{
			Encoding enc = r.Type.Contains("utf-8") ? Encoding.UTF8 : Euc;
			byte[] body = enc.GetBytes(r.Body);
			var h = new StringBuilder();
			// Any status other than 200 and 302 is sent with the reason text Error, so the 404 and
			// 500 responses carry it too. HTTP names those statuses Not Found and Internal Server
			// Error, though clients act on the number.
			h.Append("HTTP/1.0 " + r.Status + (r.Status == 200 ? " OK" : r.Status == 302 ? " Found" : " Error") + "\r\n");
			h.Append("Content-Type: " + r.Type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n");
			if(r.SetCookie != null) h.Append("Set-Cookie: " + r.SetCookie + "; path=/\r\n");
			if(r.Location != null) h.Append("Location: " + r.Location + "\r\n");
			h.Append("\r\n");
			byte[] hb = Encoding.ASCII.GetBytes(h.ToString());
			s.Write(hb, 0, hb.Length);
			s.Write(body, 0, body.Length);
			s.Flush();
		}

		// ---- data ----

		static List<Account> Accounts()
		{
			return File.ReadAllLines(dataFile, Encoding.UTF8).Select(l => l.Split('|')).Where(f => f[0] == "A" && f.Length >= 7)
				.Select(f => new Account { Bank = f[1], No = f[2], Pw = f[3], Sn = f[4], WebId = f[5], WebPw = f[6] }).ToList();
		}

		static List<Tx> Transactions(string acct, string from, string to)
		{
			return File.ReadAllLines(dataFile, Encoding.UTF8).Select(l => l.Split('|')).Where(f => f[0] == "T" && f.Length >= 7)
				.Select(f => new Tx { No = f[1], Date = f[2].StartsWith("-") ? Day(DateTime.Today.AddDays(int.Parse(f[2]))) : f[2], Memo = f[3], In = long.Parse(f[4]), Out = long.Parse(f[5]), Balance = long.Parse(f[6]) })
				.Where(t => Digits(t.No) == Digits(acct) && string.CompareOrdinal(t.Date, from) >= 0 && string.CompareOrdinal(t.Date, to) <= 0)
				.OrderBy(t => t.Date).ToList();
		}

		static string Digits(string s) { return Regex.Replace(s ?? "", "[^0-9]", ""); }

		// the account of this bank whose number and password match (the 주민번호 part too when given)
		static Account Find(string bank, string acct, string pw, string reg)
		{
			return Accounts().FirstOrDefault(a => a.Bank == bank && Digits(a.No) == Digits(acct) && a.Pw == pw
				&& (reg == null || a.Sn.EndsWith(reg)));
		}

		static string Day(DateTime d) { return d.ToString("yyyyMMdd"); }
		static string Dotted(string d) { return d.Substring(0, 4) + "." + d.Substring(4, 2) + "." + d.Substring(6, 2); }
		static string Money(long m) { return m.ToString("#,0", CultureInfo.InvariantCulture); }

		// the start of the range a site's date script sets: "-0d", "-1w", "-1m", "-3m", a day count, ...
		static string From(string script, string fallback)
		{
			Match m = Regex.Match(script ?? "", @"['""]-?(\d+)([dwmDWM])['""]|\(\s*['""]?([DWMdwm])(\d+)['""]?\s*\)|\(\s*['""]?(\d+)['""]?\s*\)");
			DateTime today = DateTime.Today;
			if(!m.Success) return fallback;
			if(m.Groups[1].Success) return Day(Back(today, int.Parse(m.Groups[1].Value), m.Groups[2].Value.ToLower()));
			if(m.Groups[3].Success) return Day(Back(today, int.Parse(m.Groups[4].Value), m.Groups[3].Value.ToLower()));
			return Day(today.AddDays(-int.Parse(m.Groups[5].Value)));
		}

		static DateTime Back(DateTime d, int n, string unit)
		{
			return unit == "w" ? d.AddDays(-7 * n) : unit == "m" ? d.AddMonths(-n) : d.AddDays(-n);
		}

		static string Page(string title, string body)
		{
			return "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=euc-kr\"><title>" + title
				+ "</title></head><body>" + body + "</body></html>";
		}

		// ---- sites ----

		static Response Handle(Request req)
		{
			Console.WriteLine("BankServer: " + req.Method + " " + req.Host + req.Path);
			if(req.Path == "/HTTPCApp/GetTradeList") return TradeList(req);
			if(req.Path.StartsWith("/speed/")) return Jeju(req);	// 제주은행: at the address its setting gives (jejuBankAddress)
			switch(req.Host)
			{
				case "ibs.jbbank.co.kr": return Jb(req);
				case "ebank.keb.co.kr": return Keb(req);
				case "epostbank.co.kr": return EPost(req);
				case "kibs.knbank.co.kr": return Kn(req);
				case "www.kjbank.com": return Kj(req);
				case "banking.dgb.co.kr": return Dgb(req);
			}
			return new Response { Status = 404, Body = Page("404", "페이지를 찾을 수 없습니다.") };
		}

		static readonly Dictionary<string, string> Codes = new Dictionary<string, string>
		{
			{ "KFCC", "새마을금고" }, { "FST_NEW", "제일은행" }, { "HANAF", "하나은행" }, { "WRF", "우리은행" }, { "NH_NEW", "농협" },
		};

		// the statement download of the HTTPCApp component, in the form each bank gives it
		static Response TradeList(Request req)
		{
			string bank = req.Arg("bank"), bankType;
			if(!Codes.TryGetValue(bank, out bankType)) return new Response { Status = 404 };
			Account a = Find(bankType, req.Arg("acct"), req.Arg("pw"), req.Arg("reg"));
			List<Tx> txs = a == null ? new List<Tx>() : Transactions(a.No, req.Arg("from"), req.Arg("to"));
			var sb = new StringBuilder();
			if(bank == "FST_NEW")
			{
				sb.Append("<?xml version=\"1.0\" encoding=\"EUC-KR\"?>\n<reply>\n");
				string[] head = { "TrxCode", "ResultCode", "ResultMsg", "AcctNo", "AcctName", "BranchName", "Currency", "AcctKind", "OpenDate",
					"InqFromDate", "InqToDate", "InqKind", "SortKind", "Balance", "Available", "HoldAmt", "LoanLimit", "InterestRate",
					"MaturityDate", "LastTrxDate", "RecCount", "NextKey", "MoreYN", "ReqTime" };
				foreach(string h in head) sb.Append("<" + h + " value=\"" + HeadValue(h, a, txs, req) + "\"/>\n");
				sb.Append("<list>\n<vector>\n<data>\n");
				foreach(Tx t in txs)
					sb.Append("<TI1IBK01_H11101_OUT_REC_01>\n<TrxDate value=\"" + t.Date + "\"/>\n<TrxAmt value=\"" + (t.In > 0 ? t.In : t.Out)
						+ "\"/>\n<Summary2 value=\"" + HttpUtility.HtmlEncode(t.Memo) + "\"/>\n<TrxAfterBalance value=\"" + t.Balance
						+ "\"/>\n<DepPayPart value=\"" + (t.In > 0 ? "1" : "2") + "\"/>\n</TI1IBK01_H11101_OUT_REC_01>\n");
				sb.Append("</data>\n</vector>\n</list>\n</reply>\n");
				return new Response { Type = "text/xml; charset=euc-kr", Body = sb.ToString() };
			}
			if(bank == "HANAF")
			{
				// one record a line, '|'-separated, a header record first; amounts end in their sign
				sb.Append("거래구분|계좌번호|조회시작|조회종료|건수|순번|지점|취급자|거래시각|적요|의뢰인|수표|거래후잔액|거래금액|거래일자|통화|입출구분\n");
				int i = 0;
				foreach(Tx t in txs)
					sb.Append("01|" + a.No + "|" + req.Arg("from") + "|" + req.Arg("to") + "|" + txs.Count + "|" + (++i) + "|본점|0000|120000|"
						+ t.Memo.Replace("|", " ") + "|||" + t.Balance + "+|" + (t.In > 0 ? t.In : t.Out) + "+|" + t.Date + "|KRW|" + (t.In > 0 ? "입금" : "출금") + "\n");
				return new Response { Type = "text/plain; charset=euc-kr", Body = sb.ToString() };
			}
			if(bank == "KFCC")
			{
				sb.Append("<table><tr><td colspan=\"6\">거래내역조회</td></tr>\n<tr><td>거래일자</td><td>구분</td><td>적요</td><td>출금액</td><td>입금액</td><td>잔액</td></tr>\n");
				foreach(Tx t in txs)
					sb.Append("<tr><td>" + Dotted(t.Date) + "</td><td>" + (t.In > 0 ? "입금" : "출금") + "</td><td>" + HttpUtility.HtmlEncode(t.Memo) + "</td><td>"
						+ Money(t.Out) + "</td><td>" + Money(t.In) + "</td><td>" + Money(t.Balance) + "</td></tr>\n");
				sb.Append("</table>");
				return new Response { Body = Page("새마을금고 거래내역", sb.ToString()) };
			}
			if(bank == "WRF")
			{
				sb.Append("<table><tr><td>계좌번호</td><td>" + (a == null ? "" : a.No) + "</td></tr></table>\n");
				sb.Append("<table><tr><td>거래일시</td><td>구분</td><td>적요</td><td>찾으신금액</td><td>맡기신금액</td><td>거래후잔액</td></tr>\n");
				foreach(Tx t in txs)
					sb.Append("<tr><td><a href=\"javascript:dt(document.frm.setVal0.value);\">" + Dotted(t.Date) + "</a></td><td>" + (t.In > 0 ? "입금" : "출금") + "</td><td>" + HttpUtility.HtmlEncode(t.Memo) + "</td><td>"
						+ Money(t.Out) + "</td><td>" + Money(t.In) + "</td><td>" + Money(t.Balance) + "</td></tr>\n");
				sb.Append("</table>");
				return new Response { Body = Page("우리은행 빠른조회", sb.ToString()) };
			}
			// NH_NEW: the transaction list block, a tag a line
			sb.Append("<html><body>\n<div id=\"divTrList\">\n<tr><td>구분</td><td>거래일자</td><td>출금금액</td><td>입금금액</td><td>거래후잔액</td><td>거래내용</td><td>거래기록사항</td><td>거래점</td></tr>\n");
			foreach(Tx t in txs)
				sb.Append("<tr>\n<td>" + (t.In > 0 ? "입금" : "출금") + "</td><!--1.구분-->\n<td>" + Dotted(t.Date) + "</td><!--2.거래일자-->\n<td class=\"money\">&nbsp;"
					+ Money(t.Out) + "</td><!--3.출금금액-->\n<td class=\"money\">&nbsp;" + Money(t.In) + "</td><!--4.입금금액-->\n<td class=\"money\">&nbsp;"
					+ Money(t.Balance) + "</td><!--5.거래후잔액-->\n<td>" + HttpUtility.HtmlEncode(t.Memo) + "</td><!--6.거래내용-->\n<td>"
					+ HttpUtility.HtmlEncode(t.Memo) + "</td><!--7.거래기록사항-->\n<td>본점</td><!--8.거래점-->\n</tr>\n");
			sb.Append("</div>\n</body></html>\n");
			return new Response { Body = sb.ToString() };
		}

		static string HeadValue(string h, Account a, List<Tx> txs, Request req)
		{
			switch(h)
			{
				case "ResultCode": return a == null ? "9999" : "0000";
				case "ResultMsg": return a == null ? "계좌정보 오류" : "정상처리";
				case "AcctNo": return a == null ? "" : a.No;
				case "InqFromDate": return req.Arg("from");
				case "InqToDate": return req.Arg("to");
				case "RecCount": return txs.Count.ToString();
				case "Balance": return txs.Count == 0 ? "0" : txs[txs.Count - 1].Balance.ToString();
				case "MoreYN": return "N";
				default: return "";
			}
		}

		// 전북은행 빠른조회: the quick-inquiry form (shown by the quick02 image) and its result table
		static Response Jb(Request req)
		{
			if(req.Path != "/action.jsp") return new Response { Status = 404 };
			if(req.Arg("appid") == "QK490110Q_P")
				return new Response { Body = Page("전북은행 빠른조회", "<img src=\"/img/quick02.gif\" onclick=\"showQuick();\">"
					+ "<form name=\"frmQuick\" method=\"post\" action=\"/action.jsp?appid=QK490110Q_R\" data-script=\"setRange\">"
					+ "주민번호 뒷자리 <input type=\"password\" name=\"rsdtno\"> 계좌번호 <input type=\"text\" name=\"acctno\"> 비밀번호 <input type=\"password\" name=\"pswd\">"
					+ "<input type=\"hidden\" name=\"hf\"><input type=\"hidden\" name=\"ht\"><img src=\"/img/btn3p_inquiry.gif\"></form>") };
			Account a = Find("전북은행", req.Arg("acctno"), req.Arg("pswd"), req.Arg("rsdtno"));
			if(a == null) return new Response { Body = Page("전북은행 빠른조회", "입력하신 정보가 올바르지 않습니다.") };
			string today = Day(DateTime.Today);
			List<Tx> txs = Transactions(a.No, From(req.Arg("script"), req.Arg("hf") == "" ? today : req.Arg("hf")), today);
			var sb = new StringBuilder("<table><tr><td colspan=\"11\">거래내역 (" + a.No + ")</td></tr>\n<tr><td>거래일자</td><td>거래시간</td><td>찾으신금액</td><td>|</td><td>맡기신금액</td><td>|</td><td>거래후잔액</td><td>|</td><td>거래내용</td><td>|</td><td>거래점</td></tr>\n");
			if(txs.Count == 0) sb.Append("<tr><td colspan=\"11\">조회내역이 없습니다.</td></tr>\n");
			// Each row gets the fixed time 12:00 and the fixed branch 본점, because the data file
			// records neither; a bank's own statement lists the time and branch of each
			// transaction. The other sites' tables below use the same fixed values.
			foreach(Tx t in txs.AsEnumerable().Reverse())
				sb.Append("<tr><td>" + Dotted(t.Date) + "</td><td>12:00</td><td>" + Money(t.Out) + "</td><td></td><td>" + Money(t.In) + "</td><td></td><td>"
					+ Money(t.Balance) + "</td><td></td><td>" + HttpUtility.HtmlEncode(t.Memo) + "</td><td></td><td>본점</td></tr>\n");
			sb.Append("<tr><td colspan=\"11\">합계 " + txs.Count + "건</td></tr></table>");
			return new Response { Body = Page("전북은행 거래내역", sb.ToString()) };
		}

		// 외환은행: login, the account list, and the statement its frm_check script opens
		static Response Keb(Request req)
		{
			string user;
			req.Cookies.TryGetValue("KEBSESSION", out user);
			List<Account> mine = Accounts().Where(a => a.Bank == "외환은행" && a.WebId == user && user != null).ToList();
			switch(req.Path)
			{
				case "/IBS/common/login_hp_em.jsp":
					return new Response { Body = Page("외환은행 로그인", "<form name=\"frmLogin\" method=\"post\" action=\"/IBS/common/login.jsp\">"
						+ "아이디 <input type=\"text\" name=\"WKUSERID\"> 비밀번호 <input type=\"password\" name=\"YCONPWD\">"
						+ "<input type=\"image\" src=\"/img/btn_login_01.gif\"></form>") };
				case "/IBS/common/login.jsp":
					Account u = Accounts().FirstOrDefault(a => a.Bank == "외환은행" && a.WebId == req.Arg("WKUSERID") && a.WebPw == req.Arg("YCONPWD"));
					if(u == null) return new Response { Body = Page("외환은행 로그인", "아이디 또는 비밀번호가 올바르지 않습니다.") };
					return new Response { Body = Page("외환은행", "로그인되었습니다."), SetCookie = "KEBSESSION=" + u.WebId };
				case "/IBS/b2c/cibs/ciinquiry/ciin000r.jsp":
					if(mine.Count == 0) return new Response { Body = Page("외환은행", "로그인 후 이용하십시오.") };
					return new Response { Body = Page("외환은행 계좌조회", "<form name=\"frm\" method=\"post\" action=\"/IBS/b2c/cibs/ciinquiry/ciin001r.jsp\" "
						+ "data-script=\"frm_check\" data-submit=\"frm_check\"><table>"
						+ string.Concat(mine.Select(a => "<tr><td>" + a.No + "</td><td>보통예금</td></tr>")) + "</table></form>") };
				case "/IBS/b2c/cibs/ciinquiry/ciin001r.jsp":
					Match m = Regex.Match(req.Arg("script"), @"frm_check\(\s*\d+\s*,\s*'([^']*)'");
					Account acct = mine.FirstOrDefault(a => m.Success && Digits(a.No) == Digits(m.Groups[1].Value));
					if(acct == null) return new Response { Body = Page("외환은행", "조회할 계좌가 없습니다.") };
					string today = Day(DateTime.Today);
					var sb = new StringBuilder("<table><tr><td><span>거래일자</span></td><td><span>거래시간</span></td><td><span>적요</span></td><td><span>찾으신금액</span></td>"
						+ "<td><span>맡기신금액</span></td><td><span>거래후잔액</span></td></tr>\n");
					foreach(Tx t in Transactions(acct.No, Day(DateTime.Today.AddMonths(-1)), today).AsEnumerable().Reverse())
						sb.Append("<tr><td>" + Dotted(t.Date) + "</td><td>12:00</td><td>" + HttpUtility.HtmlEncode(t.Memo) + "</td><td>" + Money(t.Out) + "</td><td>"
							+ Money(t.In) + "</td><td>" + Money(t.Balance) + "</td></tr>\n");
					return new Response { Body = Page("외환은행 거래내역조회", sb.Append("</table>").ToString()) };
			}
			return new Response { Status = 404 };
		}
		// the last script call of this function in the field "script", e.g. jsSetDate('4') -> "4"
		static string ScriptArg(Request req, string fn)
		{
			MatchCollection ms = Regex.Matches(req.Arg("script"), fn + @"\(\s*['""]?([^'"",)]*)");
			return ms.Count == 0 ? null : ms[ms.Count - 1].Groups[1].Value;
		}

		static string Frameset(string title, string src)
		{
			return "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=euc-kr\"><title>" + title
				+ "</title></head><frameset rows=\"0,*\"><frame name=\"topframe\" src=\"about:blank\"><frame name=\"contentframe\" src=\"" + src + "\"></frameset></html>";
		}

		// 우체국 빠른조회: the inquiry form (jsSetDate sets the period) and the result of /IGateWeb
		static Response EPost(Request req)
		{
			if(req.Path == "/ib/ss/ibss0110oj.jsp")
				return new Response { Body = Page("우체국 빠른조회", "<form name=\"frm\" method=\"post\" action=\"/IGateWeb/ib/ss/ibss0111oj.jsp\" data-script=\"jsSetDate\">"
					+ "계좌번호 <input name=\"sAcctNo\"> 비밀번호 <input type=\"password\" name=\"sPswd\"> 주민번호 뒷자리 <input type=\"password\" name=\"sJuminNo2\">"
					+ "<img src=\"/img/btn_gs_ty305.gif\"></form>") };
			if(req.Path != "/IGateWeb/ib/ss/ibss0111oj.jsp") return new Response { Status = 404 };
			Account a = Find("우체국", req.Arg("sAcctNo"), req.Arg("sPswd"), req.Arg("sJuminNo2"));
			if(a == null) return new Response { Body = Page("우체국", "계좌번호 또는 비밀번호가 올바르지 않습니다.") };
			string p = ScriptArg(req, "jsSetDate") ?? "1";
			DateTime today = DateTime.Today;
			DateTime from = p == "0" ? today : p == "1" ? today.AddDays(-7) : p == "3" ? today.AddMonths(-1) : today.AddMonths(-3);
			var sb = new StringBuilder("<table><tr><th>거래일자</th><th>구분</th><th>입금액</th><th>출금액</th><th>잔액</th><th>적요</th><th>취급점</th></tr>\n");
			foreach(Tx t in Transactions(a.No, Day(from), Day(today)).AsEnumerable().Reverse())
				sb.Append("<tr><td>" + Dotted(t.Date) + " 12:00</td><td>" + (t.In > 0 ? "입금" : "출금") + "</td><td>" + Money(t.In) + "</td><td>" + Money(t.Out) + "</td><td>"
					+ Money(t.Balance) + "</td><td>" + HttpUtility.HtmlEncode(t.Memo) + "</td><td>본점</td></tr>\n");
			return new Response { Body = Page("우체국 거래내역", sb.Append("</table>").ToString()) };
		}

		// 경남은행 빠른조회: index.jsp holds the page in contentframe; the period images and fnSubmit are its scripts
		static Response Kn(Request req)
		{
			if(req.Path == "/ibs/index.jsp") return new Response { Body = Frameset("경남은행", req.Arg("ibs_link")) };
			if(req.Path == "/ibs/private/deposit/P_DPDA0020U.jsp")
				return new Response { Body = Page("경남은행 빠른조회", "<form name=\"frm\" method=\"post\" action=\"/ibs/BasicActionEntry.jsp\" data-script=\"setTerm fnSubmit\" data-submit=\"fnSubmit\">"
					+ "계좌번호 <input name=\"ACCT_NO\"> 비밀번호 <input type=\"password\" name=\"ACCT_PSWD\">"
					+ "<img src=\"/img/pe_in3day_btn.gif\" onclick=\"setTerm('3d');\"><img src=\"/img/pe_in1week_btn.gif\" onclick=\"setTerm('1w');\">"
					+ "<img src=\"/img/pe_in1month_btn.gif\" onclick=\"setTerm('1m');\"><img src=\"/img/pe_in3month_btn.gif\" onclick=\"setTerm('3m');\"></form>") };
			if(req.Path != "/ibs/BasicActionEntry.jsp") return new Response { Status = 404 };
			Account a = Find("경남은행", req.Arg("ACCT_NO"), req.Arg("ACCT_PSWD"), null);
			if(a == null) return new Response { Body = Page("경남은행", "계좌번호 또는 비밀번호가 올바르지 않습니다.") };
			string today = Day(DateTime.Today);
			var sb = new StringBuilder("<table><tr><th>거래일시</th><th>적요</th><th>구분</th><th>거래금액</th><th>거래후잔액</th><th>내용</th></tr>\n");
			foreach(Tx t in Transactions(a.No, From(req.Arg("script"), today), today).AsEnumerable().Reverse())
				sb.Append("<tr><td>" + t.Date.Substring(0, 4) + "-" + t.Date.Substring(4, 2) + "-" + t.Date.Substring(6, 2) + " 12:00:00</td><td>대체</td><td>" + (t.In > 0 ? "입금" : "출금") + "</td><td>"
					+ Money(t.In > 0 ? t.In : t.Out) + "</td><td>" + Money(t.Balance) + "</td><td>" + HttpUtility.HtmlEncode(t.Memo) + "</td></tr>\n");
			return new Response { Body = Page("경남은행 거래내역", sb.Append("</table>").ToString()) };
		}

		// 광주은행 빠른조회: quick_start.jsp holds the page in contentframe; before_day sets the period
		static Response Kj(Request req)
		{
			if(req.Path == "/banking/quick_start.jsp") return new Response { Body = Frameset("광주은행", "/banking/" + req.Arg("next_open_page") + ".jsp") };
			if(req.Path == "/banking/qck2_110_01.jsp")
				return new Response { Body = Page("광주은행 빠른조회", "<form name=\"frm\" method=\"post\" action=\"/banking/BusinessReply.do\" data-script=\"before_day\">"
					+ "주민번호 <input name=\"jumin1\"> - <input type=\"password\" name=\"jumin2\"> 계좌번호 <input id=\"geja1\" name=\"geja1\"> - <input id=\"geja2\" name=\"geja2\"> - <input id=\"geja3\" name=\"geja3\">"
					+ " 비밀번호 <input type=\"password\" id=\"pw_tong\" name=\"pw_tong\"><input type=\"submit\" name=\"rtn_btn\" value=\"조회\"></form>") };
			if(req.Path != "/banking/BusinessReply.do") return new Response { Status = 404 };
			Account a = Find("광주은행", req.Arg("geja1") + req.Arg("geja2") + req.Arg("geja3"), req.Arg("pw_tong"), req.Arg("jumin1") + req.Arg("jumin2"));
			if(a == null) return new Response { Body = Page("광주은행", "입력하신 정보가 올바르지 않습니다.") };
			DateTime today = DateTime.Today;
			string days = ScriptArg(req, "before_day") ?? "7";
			var sb = new StringBuilder("<table><tr><td>거래일시</td><td>구분</td><td>적요</td><td>내용</td><td>입출구분</td><td>거래금액</td><td>거래후잔액</td></tr>\n");
			foreach(Tx t in Transactions(a.No, Day(today.AddDays(-int.Parse(days))), Day(today)).AsEnumerable().Reverse())
				sb.Append("<tr><td>" + Dotted(t.Date) + "</td><td>대체</td><td>" + HttpUtility.HtmlEncode(t.Memo) + "</td><td></td><td>" + (t.In > 0 ? "입금" : "출금") + "</td><td>"
					+ Money(t.In > 0 ? t.In : t.Out) + "</td><td>" + Money(t.Balance) + "</td></tr>\n");
			return new Response { Body = Page("광주은행 거래내역", sb.Append("</table>").ToString()) };
		}

		// 대구은행 빠른조회: inGate.jsp holds the pages in contentframe; login_check sends the web login, then dateSetting sets
		// the period and uf_gosubmit sends the inquiry; the result page's grid control (XGridObj) holds the records in its
		// <object> element. A wrong login or account gives the error page.
		static Response Dgb(Request req)
		{
			string user;
			req.Cookies.TryGetValue("DGBSESSION", out user);
			switch(req.Path)
			{
				case "/common/control/inGate.jsp": return new Response { Body = Frameset("대구은행", req.Arg("returnUrl")) };
				case "/common/control/error.jsp": return new Response { Body = Page("대구은행", HttpUtility.HtmlEncode(req.Arg("msg"))) };
				case "/100/quickLogin.jsp":
					return new Response { Body = Page("대구은행 빠른조회", "<form name=\"frmLogin\" method=\"post\" action=\"/100/quickLoginCheck.jsp\" data-script=\"login_check\" data-submit=\"login_check\">"
						+ "아이디 <input name=\"INONAB\"> 비밀번호 <input type=\"password\" name=\"INOPWDIC\"></form>") };
				case "/100/quickLoginCheck.jsp":
					Account u = Accounts().FirstOrDefault(a => a.Bank == "대구은행" && a.WebId != "" && a.WebId == req.Arg("INONAB") && a.WebPw == req.Arg("INOPWDIC"));
					if(u == null) return DgbError("아이디 또는 비밀번호가 올바르지 않습니다.");
					return new Response { Status = 302, Location = "/100/bn1020_i01_600.jsp", SetCookie = "DGBSESSION=" + u.WebId };
				case "/100/bn1020_i01_600.jsp":
					if(string.IsNullOrEmpty(user)) return DgbError("로그인 후 이용하십시오.");
					return new Response { Body = Page("대구은행 거래내역조회", "<form name=\"frm\" method=\"post\" action=\"/100/bn1020_r01_600.jsp\" data-script=\"dateSetting uf_gosubmit\" data-submit=\"uf_gosubmit\">"
						+ "계좌번호 <input name=\"INOGYEJI\"> 비밀번호 <input type=\"password\" name=\"INOPWDGY\"></form>") };
				case "/100/bn1020_r01_600.jsp":
					Account a = Find("대구은행", req.Arg("INOGYEJI"), req.Arg("INOPWDGY"), null);
					if(a == null || a.WebId != user) return DgbError("계좌번호 또는 비밀번호가 올바르지 않습니다.");
					DateTime today = DateTime.Today;
					string p = ScriptArg(req, "dateSetting");
					DateTime from = p == "1" ? today : p == "4" ? today.AddMonths(-1) : p == "5" ? today.AddMonths(-3) : today.AddDays(-7);
					var sb = new StringBuilder("<object id=\"XGridObj\" width=\"100%\" height=\"300\"><table>\n");
					int i = 0;
					foreach(Tx t in Transactions(a.No, Day(from), Day(today)).AsEnumerable().Reverse())
						sb.Append("<tr><td>" + (++i) + "</td><td>" + (t.In > 0 ? "입금" : "출금") + "</td><td>" + t.Date.Substring(0, 4) + "-" + t.Date.Substring(4, 2) + "-" + t.Date.Substring(6, 2)
							+ "</td><td>12:00:00</td><td>" + Money(t.Out) + "</td><td>" + Money(t.In) + "</td><td>" + Money(t.Balance) + "</td><td>본점</td><td>" + HttpUtility.HtmlEncode(t.Memo) + "</td></tr>\n");
					return new Response { Body = Page("대구은행 거래내역", sb.Append("</table></object>").ToString()) };
			}
			return new Response { Status = 404 };
		}

		static Response DgbError(string msg)
		{
			return new Response { Status = 302, Location = "/common/control/error.jsp?msg=" + HttpUtility.UrlEncode(msg, Euc) };
		}

		// 제주은행 스피드조회 (named by its address in the program): index.jsp holds the page in contentframe; calc sets the period,
		// check_submit sends the form
		static Response Jeju(Request req)
		{
			if(req.Path == "/speed/index.jsp") return new Response { Body = Frameset("제주은행", req.Arg("url")) };
			if(req.Path == "/speed/deposit/CJBH112Q.jsp")
				return new Response { Body = Page("제주은행 스피드조회", "<form name=\"frmTrans\" method=\"post\" action=\"/speed/NTACS/CJBH112R.jsp\" data-script=\"calc check_submit\" data-submit=\"check_submit\">"
					+ "주민번호 <input type=\"password\" name=\"REGNO\"> 계좌번호 <input name=\"ACCTNO1\">-<input name=\"ACCTNO2\">-<input name=\"ACCTNO3\"> 비밀번호 <input type=\"password\" name=\"ACCTPWD\"></form>") };
			if(req.Path != "/speed/NTACS/CJBH112R.jsp") return new Response { Status = 404 };
			Account a = Find("제주은행", req.Arg("ACCTNO1") + req.Arg("ACCTNO2") + req.Arg("ACCTNO3"), req.Arg("ACCTPWD"), req.Arg("REGNO"));
			if(a == null) return new Response { Body = Page("제주은행", "입력하신 정보가 올바르지 않습니다.") };
			DateTime today = DateTime.Today;
			string p = ScriptArg(req, "calc");
			DateTime from = p == "1" ? today.AddDays(-7) : p == "2" ? today.AddMonths(-1) : p == "3" ? today.AddMonths(-3) : today;
			var sb = new StringBuilder("<table><tr><td>거래일시</td><td>거래점</td><td>찾으신금액</td><td>맡기신금액</td><td>거래후잔액</td></tr>\n");
			foreach(Tx t in Transactions(a.No, Day(from), Day(today)).AsEnumerable().Reverse())
				sb.Append("<tr><td>" + Dotted(t.Date) + "</td><td>" + HttpUtility.HtmlEncode(t.Memo) + "</td><td>" + Money(t.Out) + "</td><td>" + Money(t.In) + "</td><td>"
					+ Money(t.Balance) + "</td></tr>\n");
			return new Response { Body = Page("제주은행 거래내역", sb.Append("</table>").ToString()) };
		}
	}
}
