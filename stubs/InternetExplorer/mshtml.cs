// Stand-in for Internet Explorer's document object model (mshtml: document, window, table, cell, image and input types),
// which only a Windows host with IE can give. A document here is a page fetched over HTTP (Browser.cs) and parsed by
// HtmlAgilityPack; inputs keep the values set on them, an image click follows its link, runs its onclick or submits its
// form, and execScript runs the script call the way the page asks for it, or else runs it with the Jint JavaScript
// engine (see HTMLDocumentClass.execScript). Only the members the program calls.
using System;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;

namespace mshtml
{
	public interface IHTMLElement { string innerText { get; } }
	public interface IHTMLElementCollection { int length { get; } }
	public interface IHTMLWindow2 { object execScript(string code, string language); }
	public interface IHTMLDocument2 { IHTMLWindow2 parentWindow { get; } IHTMLElement body { get; } }
	public interface IHTMLTable { IHTMLElementCollection rows { get; } }
	public interface HTMLTableCell { string innerText { get; } }
	public interface HTMLInputElement { string value { get; set; } }

	public class HTMLElement : IHTMLElement
	{
		internal readonly HtmlNode node;
		internal readonly HTMLDocumentClass doc;
		internal HTMLElement(HtmlNode n, HTMLDocumentClass d) { node = n; doc = d; }
		public string innerText { get { return HtmlEntity.DeEntitize(node.InnerText); } }
	}

	class ElementCollection : IHTMLElementCollection
	{
		readonly int n;
		internal ElementCollection(int count) { n = count; }
		public int length { get { return n; } }
	}

	public class HTMLTableCellClass : HTMLElement, HTMLTableCell
	{
		internal HTMLTableCellClass(HtmlNode n, HTMLDocumentClass d) : base(n, d) { }
	}

	public class HTMLTableClass : HTMLElement, IHTMLTable
	{
		internal HTMLTableClass(HtmlNode n, HTMLDocumentClass d) : base(n, d) { }
		// the table's own rows (those of nested tables excluded)
		internal List<HtmlNode> Rows
		{
			get { return node.Descendants("tr").Where(r => r.Ancestors("table").First() == node).ToList(); }
		}
		public IHTMLElementCollection rows { get { return new ElementCollection(Rows.Count); } }
	}

	public class HTMLInputElementClass : HTMLElement, HTMLInputElement
	{
		internal HTMLInputElementClass(HtmlNode n, HTMLDocumentClass d) : base(n, d) { }
		public string value
		{
			get { return HtmlEntity.DeEntitize(node.GetAttributeValue("value", "")); }
			set { node.SetAttributeValue("value", value ?? ""); }
		}
	}

	public class HTMLImgClass : HTMLElement
	{
		internal HTMLImgClass(HtmlNode n, HTMLDocumentClass d) : base(n, d) { }
		public void click() { doc.Click(node); }
	}

	public class HTMLDocumentClass : IHTMLDocument2, IHTMLWindow2
	{
		internal readonly SHDocVw.Browser browser;
		internal readonly HtmlDocument html;
		internal readonly string url;
		internal readonly string frameName;	// null for the top document
		internal readonly Dictionary<string, HTMLDocumentClass> frames = new Dictionary<string, HTMLDocumentClass>();

		internal HTMLDocumentClass(SHDocVw.Browser b, string u, string text, string name)
		{
			browser = b; url = u; frameName = name;
			html = new HtmlDocument();
			html.LoadHtml(text ?? "");
		}

		public IHTMLWindow2 parentWindow { get { return this; } }
		public IHTMLElement body { get { return new HTMLElement(html.DocumentNode.SelectSingleNode("//body") ?? html.DocumentNode, this); } }

		// The site's own scripts are not run here: a call "f(args)" is handed to the site the way its page says: the form
		// whose attribute data-script names f (data-script="f g ...") gets the call added to its field "script" (the site
		// does there what the page's script would do), and if its attribute data-submit names f, the call submits the form.
		// Code no form claims (the program's own scripts) runs with Jint in this document (see Run).
		public object execScript(string code, string language)
		{
			string call = code.Trim();
			if(call.StartsWith("javascript:")) call = call.Substring(11).Trim();
			string fn = call.Split('(')[0].Trim();
			if(fn.StartsWith("top.")) fn = fn.Substring(4);
			foreach(var d in browser.Documents())
			{
				HtmlNode form = d.html.DocumentNode.Descendants("form")
					.FirstOrDefault(f => f.GetAttributeValue("data-script", "").Split(' ').Contains(fn));
				if(form == null) continue;
				HtmlNode field = form.Descendants("input").FirstOrDefault(i => i.GetAttributeValue("name", "") == "script");
				if(field == null)
				{
					field = d.html.CreateElement("input");
					field.SetAttributeValue("type", "hidden");
					field.SetAttributeValue("name", "script");
					form.AppendChild(field);
				}
				string v = HtmlEntity.DeEntitize(field.GetAttributeValue("value", ""));
				field.SetAttributeValue("value", (v == "" ? "" : v + "\n") + call);
				if(form.GetAttributeValue("data-submit", "").Split(' ').Contains(fn)) d.Submit(form);
				return null;
			}
			Run(call);
			return null;
		}

		string written;

		// as IE: document.write and the page's <object> controls by their id (the grid stand-in, XGrid.cs); a script error
		// ends the script only (IE shows it and goes on)
		void Run(string code)
		{
			var engine = new Jint.Engine();
			engine.SetValue("document", this);
			foreach(HtmlNode o in html.DocumentNode.Descendants("object").Where(x => x.Id != "").ToList())
				engine.SetValue(o.Id, new XGrid(o));
			written = null;
			try { engine.Execute(code); }
			catch(Exception) { }
		}

		// written after the page has loaded, as IE: the first write of a script opens the document anew, the next ones add to it
		public void write(string text)
		{
			written += text;
			html.LoadHtml(written);
			frames.Clear();
		}

		internal void Click(HtmlNode n)
		{
			string onclick = n.GetAttributeValue("onclick", "");
			HtmlNode a = n.AncestorsAndSelf("a").FirstOrDefault();
			if(onclick == "" && a != null) onclick = a.GetAttributeValue("href", "");
			if(onclick.StartsWith("javascript:") || (onclick != "" && a == null)) { execScript(onclick, "javascript"); return; }
			if(onclick != "") { browser.Navigate(browser.Resolve(url, onclick), null, frameName); return; }
			HtmlNode form = n.Ancestors("form").FirstOrDefault();
			if(form != null) Submit(form);
		}

		internal void Submit(HtmlNode form)
		{
			var fields = new List<KeyValuePair<string, string>>();
			foreach(HtmlNode i in form.Descendants().Where(x => x.Name == "input" || x.Name == "select" || x.Name == "textarea"))
			{
				string name = i.GetAttributeValue("name", "");
				if(name == "") continue;
				string v = i.Name == "textarea" ? i.InnerText : i.GetAttributeValue("value", "");
				if(i.Name == "select")
				{
					HtmlNode o = i.Descendants("option").FirstOrDefault(x => x.Attributes["selected"] != null) ?? i.Descendants("option").FirstOrDefault();
					v = o == null ? "" : o.GetAttributeValue("value", o.InnerText);
				}
				fields.Add(new KeyValuePair<string, string>(name, HtmlEntity.DeEntitize(v)));
			}
			string target = form.GetAttributeValue("target", "");
			browser.Submit(browser.Resolve(url, form.GetAttributeValue("action", "")), form.GetAttributeValue("method", "get"),
				fields, target == "" || target == "_self" ? frameName : target == "_top" ? null : target);
		}
	}
}
