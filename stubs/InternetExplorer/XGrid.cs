// Stand-in for the grid control (an ActiveX control; XGridObj in 대구은행's result page) that a bank's page holds in an
// <object> element and the program's own script reads through the page: its records are the rows of the table inside the
// element (the element's fallback content, which the site fills), its items their cells. Only the members the script calls.
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;

namespace mshtml
{
	public class XGrid
	{
		readonly List<List<string>> records;

		internal XGrid(HtmlNode o)
		{
			records = o.Descendants("tr").Select(r => r.Elements("td").Select(c => HtmlEntity.DeEntitize(c.InnerText)).ToList())
				.Where(r => r.Count > 0).ToList();
		}

		public int RecordCount { get { return records.Count; } }
		public int ItemCount { get { return records.Count == 0 ? 0 : records[0].Count; } }
		public string GetValue(int row, int col) { return row < records.Count && col < records[row].Count ? records[row][col] : ""; }
	}
}
