// Stand-in for System.Data.OleDb (Jet) over SQLite: OleDbCommand runs its Jet SQL, translated by JetSql, on the
// connection's SQLite database, binding the parameters by position.
using System.ComponentModel;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbCommand : Component
	{
		string is_commandText = "";
		readonly OleDbParameterCollection i_parameters = new OleDbParameterCollection();

		public OleDbCommand() { }
		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			is_commandText = cmdText ?? "";
			Connection = connection;
		}

		/// <summary>
		/// The real OleDbCommand has public, settable CommandText and Connection properties. Here
		/// the text and connection come only from the two-argument constructor, so a command made
		/// with the empty constructor cannot run.
		/// </summary>
		internal OleDbConnection Connection { get; private set; }
		public OleDbParameterCollection Parameters { get { return i_parameters; } }

		public int ExecuteNonQuery()
		{
			using (SqliteCommand cmd = Prepare("ExecuteNonQuery"))
			{
				int li_rows;
				try { li_rows = cmd.ExecuteNonQuery(); }
				catch (SqliteException ex) { throw new OleDbException(ex.Message, ex); }
				Connection.Written();
				return li_rows;
			}
		}

		public object ExecuteScalar()
		{
			using (OleDbDataReader dr = ExecuteReader())
				return dr.Read() ? dr.GetValue(0) : null;
		}

		public OleDbDataReader ExecuteReader()
		{
			SqliteCommand cmd = Prepare("ExecuteReader");
			try { return new OleDbDataReader(Connection, cmd, cmd.ExecuteReader()); }
			catch (SqliteException ex)
			{
				cmd.Dispose();
				throw new OleDbException(ex.Message, ex);
			}
		}

		// the SQLite command for this Jet command, on an open connection
		SqliteCommand Prepare(string as_method)
		{
			if (Connection == null)
				throw new InvalidOperationException(as_method + ": Connection property has not been initialized.");
			if (Connection.State != ConnectionState.Open)
				throw new InvalidOperationException(as_method + " requires an open and available Connection. The connection's current state is closed.");
			if (Connection.Files != null) Connection.Files.Need(is_commandText);
			int li_markers;
			string ls_sql = JetSql.Translate(is_commandText, out li_markers);
			if (li_markers > i_parameters.Count)
				throw new OleDbException("No value given for one or more required parameters.");
			SqliteCommand cmd = new SqliteCommand(ls_sql, Connection.Sqlite);
			for (int i = 0; i < li_markers; i++)
				cmd.Parameters.Add(new SqliteParameter("@p" + i, i_parameters[i].SqliteValue()));
			return cmd;
		}
	}
}
