// Stand-in for System.Data.OleDb (Jet) over SQLite: OleDbDataReader reads the rows SQLite returns, handing values out
// as Jet types (Int32 for integers) and converting between numbers and text where Jet's column types would.
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// Wraps a SQLite reader, stays in its connection's Readers list until Close, and converts each
	/// value through JetValue.FromSqlite. Unlike OleDb's reader, whose typed getters throw
	/// InvalidCastException on a mismatched type, GetString, GetInt32, GetDouble and GetFloat here
	/// convert the value.
	/// </summary>
	public sealed class OleDbDataReader : IDisposable
	{
		readonly OleDbConnection i_connection;
		readonly SqliteCommand i_command;
		SqliteDataReader i_reader;

		internal OleDbDataReader(OleDbConnection connection, SqliteCommand command, SqliteDataReader reader)
		{
			i_connection = connection;
			i_command = command;
			i_reader = reader;
			connection.Readers.Add(this);
		}

		public bool Read()
		{
			if (i_reader == null) throw new InvalidOperationException("Invalid attempt to call Read when reader is closed.");
			return i_reader.Read();
		}

		public bool HasRows { get { return i_reader.HasRows; } }
		public int FieldCount { get { return i_reader.FieldCount; } }
		public bool IsClosed { get { return i_reader == null; } }

		public void Close()
		{
			if (i_reader == null) return;
			i_reader.Close();
			i_command.Dispose();
			i_reader = null;
			i_connection.Readers.Remove(this);
		}

		void IDisposable.Dispose() { Close(); }

		public object GetValue(int ordinal)
		{
			object lo_value = i_reader.GetValue(ordinal);
			// Mono.Data.Sqlite hands a REAL column out as Single: read the stored double instead
			if (lo_value is float) lo_value = i_reader.GetDouble(ordinal);
			return JetValue.FromSqlite(lo_value);
		}

		public object this[int ordinal] { get { return GetValue(ordinal); } }
		public bool IsDBNull(int ordinal) { return i_reader.IsDBNull(ordinal); }
		internal string GetName(int ordinal) { return i_reader.GetName(ordinal); }

		object Value(int ordinal)
		{
			object lo_value = GetValue(ordinal);
			if (lo_value is DBNull) throw new InvalidCastException("Specified cast is not valid.");
			return lo_value;
		}

		public string GetString(int ordinal)
		{
			object lo_value = Value(ordinal);
			if (lo_value is DateTime) return JetValue.DateText((DateTime)lo_value);
			return lo_value as string ?? Convert.ToString(lo_value, CultureInfo.InvariantCulture);
		}

		public int GetInt32(int ordinal) { return Convert.ToInt32(Value(ordinal), CultureInfo.InvariantCulture); }
		public double GetDouble(int ordinal) { return Convert.ToDouble(Value(ordinal), CultureInfo.InvariantCulture); }
		public float GetFloat(int ordinal) { return Convert.ToSingle(Value(ordinal), CultureInfo.InvariantCulture); }
	}
}
