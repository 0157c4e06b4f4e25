// Stand-in for the HTTPCApp COM component (HTTPCApp.HTTPCAppClass), which fetched an account's statement from the bank's
// site and can't be had here. GetTradeList asks the bank's site (its host name per bank code; /etc/hosts points the names
// at the stand-in server stubs/BankServer) for the account's transactions between two dates and returns the reply as the
// bank gives it (HTML or XML, decoded by its charset). ConvertToXML turns a line-per-record, '|'-separated reply into
// <list><rec><f>field</f>...</rec>...</list>. SetTitle/SetMsg were its progress window; none is shown.
// Only the members the program calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace HTTPCApp
{
	public class HTTPCAppClass
	{
		static readonly Dictionary<string, string> Hosts = new Dictionary<string, string>
		{
			{ "KFCC", "ibs.kfcc.co.kr" }, { "FST_NEW", "www.scfirstbank.com" }, { "HANAF", "www.hanabank.com" },
			{ "WRF", "www.wooribank.com" }, { "NH_NEW", "banking.nonghyup.com" },
		};

		public void SetTitle(string title) { }
		public void SetMsg(string msg) { }
		public void Close() { }

		public string GetTradeList(string bank, string acct, string acctPw, string reg, string y1, string m1, string d1,
			string y2, string m2, string d2, string p1, string p2)
		{
			string host;
			if(!Hosts.TryGetValue(bank, out host)) return "";
			string query = "bank=" + Uri.EscapeDataString(bank) + "&acct=" + Uri.EscapeDataString(acct) + "&pw=" + Uri.EscapeDataString(acctPw)
				+ "&reg=" + Uri.EscapeDataString(reg) + "&from=" + y1 + m1 + d1 + "&to=" + y2 + m2 + d2;
			var req = (HttpWebRequest)WebRequest.Create("http://" + host + "/HTTPCApp/GetTradeList");
			req.Method = "POST";
			req.ContentType = "application/x-www-form-urlencoded";
			byte[] body = Encoding.ASCII.GetBytes(query);
			try
			{
				using(Stream s = req.GetRequestStream()) s.Write(body, 0, body.Length);
				using(var resp = (HttpWebResponse)req.GetResponse())
				using(var ms = new MemoryStream())
				{
					resp.GetResponseStream().CopyTo(ms);
					Match m = Regex.Match(resp.ContentType ?? "", @"charset=([\w-]+)");
					return Encoding.GetEncoding(m.Success ? m.Groups[1].Value : "euc-kr").GetString(ms.ToArray());
				}
			}
			catch(WebException)
			{
				return "";
			}
		}

		public string ConvertToXML(string bank, string raw)
		{
			var sb = new StringBuilder();
			using(XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				w.WriteStartElement("list");
				foreach(string line in raw.Replace("\r", "").Split('\n'))
				{
					if(line.Trim() == "") continue;
					w.WriteStartElement("rec");
					foreach(string f in line.Split('|')) w.WriteElementString("f", f);
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
			return sb.ToString();
		}
	}
}
