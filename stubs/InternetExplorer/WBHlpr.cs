// The program's web-browser helper (lanrerelAutoNote.WBHlpr), which drove Internet Explorer and is not in the code base:
// written from its callers over the stand-in browser (Browser.cs, mshtml.cs). Pages load as they are asked for, so a wait
// checks the page at once and then again, pumping messages, until its time is up. Only the members the program calls.
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HtmlAgilityPack;
using mshtml;

namespace lanrerelAutoNote.WBHlpr
{
	public class WBHlpr
	{
		SHDocVw.InternetExplorerClass ie;

		public SHDocVw.InternetExplorer IE { get { return ie; } }
		public IHTMLDocument2 IEDoc { get { return ie == null ? null : (IHTMLDocument2)ie.Document; } }

		public void CreateIE(string url)
		{
			ie = new SHDocVw.InternetExplorerClass();
			Navigate(url);
		}

		public void Navigate(string url)
		{
			object o = null;
			ie.Navigate(url, ref o, ref o, ref o, ref o);
		}

		public void CloseBrowser(string part)
		{
			HTMLDocumentClass d = ie == null ? null : ie.browser.Document;
			if(d != null && d.url.Contains(part)) ie = null;
		}

		public void WaitFor(int ms)
		{
			int end = System.Environment.TickCount + ms;
			while(System.Environment.TickCount < end) { Application.DoEvents(); Thread.Sleep(10); }
		}

		bool Wait(System.Func<bool> loaded, int ms)
		{
			int end = System.Environment.TickCount + ms;
			while(!loaded())
			{
				if(System.Environment.TickCount >= end) return false;
				Application.DoEvents(); Thread.Sleep(10);
			}
			return true;
		}

		static bool Loaded(IHTMLDocument2 doc, string urlPart)
		{
			var d = doc as HTMLDocumentClass;
			return d != null && !d.url.StartsWith("res:") && (urlPart == null || d.url.Contains(urlPart));
		}

		public bool WaitTillLoaded(int ms) { return Wait(() => Loaded(IEDoc, null), ms); }
		public bool WaitTillLoaded(IHTMLDocument2 doc, int ms) { return Wait(() => Loaded(doc, null), ms); }
		public bool WaitTillLoaded(IHTMLDocument2 doc, string urlPart, int ms) { return Wait(() => Loaded(doc, urlPart), ms); }
		public bool WaitTillLoaded(IHTMLDocument2 doc, string frameName, string urlPart, int ms)
		{
			return Wait(() => Loaded(frameName == null ? doc : GetFrame(frameName, doc), urlPart), ms);
		}

		public IHTMLDocument2 GetFrame(string frameName, IHTMLDocument2 doc)
		{
			var d = doc as HTMLDocumentClass;
			if(d == null) return null;
			HTMLDocumentClass f;
			if(d.frames.TryGetValue(frameName, out f)) return f;
			return d.frames.Values.Select(x => GetFrame(frameName, x)).FirstOrDefault(x => x != null);
		}

		static HtmlNode Find(IHTMLDocument2 doc, System.Func<HtmlNode, bool> match)
		{
			var d = doc as HTMLDocumentClass;
			return d == null ? null : d.html.DocumentNode.Descendants().FirstOrDefault(match);
		}

		public HTMLImgClass GetImg(IHTMLDocument2 doc, string src)
		{
			HtmlNode n = Find(doc, x => (x.Name == "img" || x.Name == "input") && x.GetAttributeValue("src", "").Contains(src));
			return n == null ? null : new HTMLImgClass(n, (HTMLDocumentClass)doc);
		}

		public object GetInputByid(IHTMLDocument2 doc, string id)
		{
			HtmlNode n = Find(doc, x => x.Id == id);
			return n == null ? null : new HTMLInputElementClass(n, (HTMLDocumentClass)doc);
		}

		public void SetInputbox(IHTMLDocument2 doc, string name, string value)
		{
			HtmlNode n = Find(doc, x => (x.Name == "input" || x.Name == "textarea") && (x.GetAttributeValue("name", "") == name || x.Id == name));
			if(n != null) new HTMLInputElementClass(n, (HTMLDocumentClass)doc).value = value;
		}

		public void ClickButton(IHTMLDocument2 doc, string name)
		{
			HtmlNode n = Find(doc, x => x.GetAttributeValue("name", "") == name || x.Id == name);
			if(n != null) ((HTMLDocumentClass)doc).Click(n);
		}

		// the innermost table whose source holds the marker
		public IHTMLTable GetTable(string marker, int n, IHTMLDocument2 doc)
		{
			HtmlNode t = Find(doc, x => x.Name == "table" && x.OuterHtml.Contains(marker)
				&& !x.Descendants("table").Any(y => y.OuterHtml.Contains(marker)));
			return t == null ? null : new HTMLTableClass(t, (HTMLDocumentClass)doc);
		}

		public HTMLTableCellClass GetTableCellElement(HTMLTableClass table, int row, int col)
		{
			var rows = table.Rows;
			if(row < 1 || row > rows.Count) return null;
			var cells = rows[row - 1].Elements("td").Concat(rows[row - 1].Elements("th")).OrderBy(c => c.StreamPosition).ToList();
			return col < 1 || col > cells.Count ? null : new HTMLTableCellClass(cells[col - 1], table.doc);
		}
	}
}
