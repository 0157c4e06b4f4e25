// Stand-in for System.Data.OleDb (Jet) over SQLite: command parameters. Jet binds them by position, whatever their names.
using System.Collections.Generic;

namespace System.Data.OleDb
{
	public sealed class OleDbParameter
	{
		readonly object io_value;

		// the name goes unused: Jet binds parameters by position
		public OleDbParameter(string name, object value) { io_value = value; }

		// the value as SQLite stores it: Jet's Yes/No is -1/0, dates as ISO text, whole numbers as integers
		internal object SqliteValue() { return JetValue.ToSqlite(io_value); }
	}

	public sealed class OleDbParameterCollection
	{
		readonly List<OleDbParameter> il_items = new List<OleDbParameter>();

		internal OleDbParameterCollection() { }

		internal int Count { get { return il_items.Count; } }
		internal OleDbParameter this[int index] { get { return il_items[index]; } }

		public OleDbParameter Add(OleDbParameter value)
		{
			il_items.Add(value);
			return value;
		}

		public OleDbParameter Add(string name, object value) { return Add(new OleDbParameter(name, value)); }
		public OleDbParameter AddWithValue(string name, object value) { return Add(new OleDbParameter(name, value)); }
	}
}
