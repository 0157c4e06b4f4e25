// Stand-in for the PowerBuilder library (.pbl) that DataWindowControl.LibraryList names: the programs
// ship a plain-text file under that name, one DataWindow object a line,
//   dw_object: column column(number) column(hidden) column(number,hidden) column=initial column='initial value'
//              column(group) compute(compute)='expression' column(dddw.displaycolumn=name)
// When the control has both a readable file of this form and its DataWindowObject, the object's
// columns come first, in that order, hidden or with their initial values as the file gives them;
// a (group) column is one group 1 breaks on, a (compute) one a computed field of that expression;
// a property=value sets that property of the column (a drop-down's shown list column).
// A file not of this form (a real .pbl) is passed over: columns then appear as the code sets them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Sybase.DataWindow
{
	public partial class DataWindowControl
	{
		string libraryList, layoutApplied;

		void ApplyLibrary()
		{
			if (dataWindowObject == "" || string.IsNullOrEmpty(libraryList) || layoutApplied == dataWindowObject) return;
			var columns = DwLibrary.Columns(libraryList, dataWindowObject);
			if (columns == null) return;
			layoutApplied = dataWindowObject;
			foreach (var c in columns)
			{
				data.EnsureColumn(c.Name, c.Number ? typeof(double) : typeof(string));
				if (c.Hidden && Property(c.Name + ".visible") == null) SetProperty(c.Name + ".visible", "0");
				if (c.Group) data.GroupBy.Add(c.Name);
				foreach (string p in c.Properties) SetProperty(c.Name + "." + p.Substring(0, p.IndexOf('=')).ToLowerInvariant(), p.Substring(p.IndexOf('=') + 1));
				if (c.Compute) { SetProperty(c.Name + ".expression", c.Initial); data.Computed[c.Name] = DwExpression.Parse(c.Initial, data); }
				else if (c.Initial != null && Property(c.Name + ".initial") == null) SetProperty(c.Name + ".initial", c.Initial);
			}
			SyncGrid();
		}
	}

	internal sealed class DwLayoutColumn
	{
		public string Name, Initial;
		public string[] Properties;
		public bool Number, Hidden, Group, Compute;
	}

	internal static class DwLibrary
	{
		static readonly Dictionary<string, KeyValuePair<DateTime, Dictionary<string, List<DwLayoutColumn>>>> read = new Dictionary<string, KeyValuePair<DateTime, Dictionary<string, List<DwLayoutColumn>>>>();
		static readonly Regex line = new Regex(@"^\s*(\w+)\s*:((?:\s+\w+(?:\([\w,.=]*\))?(?:=(?:'[^']*'|[^\s']*))?)*)\s*$");
		static readonly Regex column = new Regex(@"(\w+)(?:\(([\w,.=]*)\))?(?:=('[^']*'|[^\s']*))?");

		// The object's columns from the first library in the list (';'-separated) that has it; null when none does.
		public static List<DwLayoutColumn> Columns(string libraryList, string dataWindowObject)
		{
			foreach (string entry in libraryList.Split(';'))
			{
				var objects = Read(entry.Trim().Replace('\\', Path.DirectorySeparatorChar));
				List<DwLayoutColumn> columns;
				if (objects != null && objects.TryGetValue(dataWindowObject, out columns)) return columns;
			}
			return null;
		}

		static Dictionary<string, List<DwLayoutColumn>> Read(string path)
		{
			// The programs name the file as Windows finds it, in any case ("Millionaire.pbl").
			string dir = Path.GetDirectoryName(path), name = Path.GetFileName(path);
			if (!File.Exists(path)) path = name.Length > 0 && Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase)) : null;
			if (path == null) return null;
			lock (read)
			{
				DateTime stamp = File.GetLastWriteTimeUtc(path);
				KeyValuePair<DateTime, Dictionary<string, List<DwLayoutColumn>>> known;
				if (read.TryGetValue(path, out known) && known.Key == stamp) return known.Value;
				var objects = Parse(File.ReadAllText(path));
				read[path] = new KeyValuePair<DateTime, Dictionary<string, List<DwLayoutColumn>>>(stamp, objects);
				return objects;
			}
		}

		static Dictionary<string, List<DwLayoutColumn>> Parse(string text)
		{
			var objects = new Dictionary<string, List<DwLayoutColumn>>(StringComparer.OrdinalIgnoreCase);
			if (text.IndexOf('\0') >= 0) return null;
			foreach (string raw in text.Split('\n'))
			{
				string s = raw.TrimEnd('\r');
				if (s.Trim().Length == 0 || s.TrimStart().StartsWith("#")) continue;
				var m = line.Match(s);
				if (!m.Success) return null;	// not a library of this form
				var columns = new List<DwLayoutColumn>();
				foreach (Match c in column.Matches(m.Groups[2].Value))
				{
					var attrs = c.Groups[2].Value.Split(',');
					string initial = c.Groups[3].Success ? c.Groups[3].Value : null;
					if (initial != null && initial.StartsWith("'")) initial = initial.Substring(1, initial.Length - 2);
					columns.Add(new DwLayoutColumn { Name = c.Groups[1].Value.ToLowerInvariant(), Initial = initial, Number = attrs.Contains("number"), Hidden = attrs.Contains("hidden"), Group = attrs.Contains("group"), Compute = attrs.Contains("compute"), Properties = attrs.Where(a => a.Contains("=")).ToArray() });
				}
				objects[m.Groups[1].Value] = columns;
			}
			return objects;
		}
	}
}
