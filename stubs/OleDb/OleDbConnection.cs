// Stand-in for System.Data.OleDb (Jet) over SQLite: OleDbConnection opens the Jet file named by Data Source as a SQLite
// database through Mono.Data.Sqlite (or, with Extended Properties, an Excel/HTML/text file read as tables).
using System.ComponentModel;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbConnection : Component
	{
		string is_connectionString = "";
		ConnectionState i_state = ConnectionState.Closed;
		internal SqliteConnection Sqlite;
		internal JetFileTables Files;
		internal readonly Collections.Generic.List<OleDbDataReader> Readers = new Collections.Generic.List<OleDbDataReader>();

		static OleDbConnection()
		{
			SqliteFunction.RegisterFunction(typeof(JetAdd));
		}

		public OleDbConnection() { }

		public string ConnectionString
		{
			get { return is_connectionString; }
			set { is_connectionString = value ?? ""; }
		}

		public ConnectionState State { get { return i_state; } }

		public void Open()
		{
			if (i_state == ConnectionState.Open)
				throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
			string ls_source = Setting("Data Source");
			if (ls_source == null || ls_source.Trim() == "")
				throw new InvalidOperationException("The ConnectionString property has not been initialized.");
			string ls_path = JetFiles.LocalPath(ls_source);
			string ls_properties = Setting("Extended Properties");
			if (JetFileTables.IsFileSource(ls_properties))
			{
				Sqlite = new SqliteConnection("Data Source=:memory:;Version=3");
				Sqlite.Open();
				try { Files = new JetFileTables(Sqlite, ls_path, ls_properties); }
				catch
				{
					Sqlite.Dispose();
					Sqlite = null;
					throw;
				}
				i_state = ConnectionState.Open;
				return;
			}
			if (!File.Exists(ls_path))
				throw new OleDbException("Could not find file '" + ls_source + "'.");
			try
			{
				// readers left open must not lock out writers on other connections (Jet allows that): write-ahead log
				Sqlite = new SqliteConnection("Data Source=" + ls_path + ";Version=3;FailIfMissing=True;Journal Mode=WAL;Default Timeout=5");
				Sqlite.Open();
			}
			catch (SqliteException ex)
			{
				if (Sqlite != null) Sqlite.Dispose();
				Sqlite = null;
				throw new OleDbException(ex.Message, ex);
			}
			i_state = ConnectionState.Open;
		}

		public void Close()
		{
			if (i_state != ConnectionState.Open) return;
			i_state = ConnectionState.Closed;
			// closing a Jet connection ends its readers
			foreach (OleDbDataReader dr in Readers.ToArray()) dr.Close();
			if (Sqlite != null)
			{
				Sqlite.Dispose();
				Sqlite = null;
			}
			Files = null;
		}

		// after a write, the log goes back into the file at once, so that the file copied (backup) or replaced holds it all
		internal void Written()
		{
			Pragma("PRAGMA wal_checkpoint(TRUNCATE)");
		}

		void Pragma(string as_sql)
		{
			try
			{
				using (SqliteCommand cmd = new SqliteCommand(as_sql, Sqlite))
					cmd.ExecuteNonQuery();
			}
			catch (SqliteException) { }	// a read-only file keeps its journal mode
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) Close();
			base.Dispose(disposing);
		}

		// the tables of the open database (or of the workbook / HTML page / text folder), sorted by name as Jet lists them
		public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
		{
			if (i_state != ConnectionState.Open)
				throw new InvalidOperationException("GetOleDbSchemaTable requires an open and available Connection. The connection's current state is closed.");
			if (schema != OleDbSchemaGuid.Tables)
				throw new ArgumentException("The schema " + schema + " is not supported.");
			DataTable ldt_tables = new DataTable("Tables");
			foreach (string ls_column in new string[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE", "DESCRIPTION" })
				ldt_tables.Columns.Add(ls_column, typeof(string));
			Collections.Generic.List<string> ll_names = new Collections.Generic.List<string>();
			using (SqliteCommand cmd = new SqliteCommand("select name from sqlite_master where type = 'table' and name not like 'sqlite!_%' escape '!'", Sqlite))
			using (SqliteDataReader dr = cmd.ExecuteReader())
				while (dr.Read()) ll_names.Add(dr.GetString(0));
			if (Files != null && Files.IsText) ll_names = Files.TextFiles();
			ll_names.Sort(StringComparer.OrdinalIgnoreCase);
			// restriction 3 is the table type: all of these are of type TABLE
			object lo_type = restrictions != null && restrictions.Length > 3 ? restrictions[3] : null;
			if (lo_type == null || "TABLE".Equals(Convert.ToString(lo_type), StringComparison.OrdinalIgnoreCase))
				foreach (string ls_name in ll_names)
					ldt_tables.Rows.Add(null, null, ls_name, "TABLE", null);
			return ldt_tables;
		}

		// value of one key of the connection string (keys compared without case), or null
		internal string Setting(string key)
		{
			Common.DbConnectionStringBuilder lsb_builder = new Common.DbConnectionStringBuilder();
			lsb_builder.ConnectionString = is_connectionString;
			object lo_value;
			return lsb_builder.TryGetValue(key, out lo_value) ? Convert.ToString(lo_value) : null;
		}
	}

	static class JetFiles
	{
		// Windows path (backslashes, doubled separators) to the existing Linux path, matching names without case
		internal static string LocalPath(string as_source)
		{
			string ls_path = as_source.Trim().Trim('"').Replace('\\', '/');
			while (ls_path.Contains("//")) ls_path = ls_path.Replace("//", "/");
			if (File.Exists(ls_path) || Directory.Exists(ls_path)) return ls_path;
			string ls_found = ls_path.StartsWith("/") ? "/" : ".";
			foreach (string ls_part in ls_path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string ls_next = Path.Combine(ls_found, ls_part);
				if (!File.Exists(ls_next) && !Directory.Exists(ls_next) && Directory.Exists(ls_found))
					foreach (string ls_entry in Directory.GetFileSystemEntries(ls_found))
						if (string.Equals(Path.GetFileName(ls_entry), ls_part, StringComparison.OrdinalIgnoreCase))
						{
							ls_next = ls_entry;
							break;
						}
				ls_found = ls_next;
			}
			return (File.Exists(ls_found) || Directory.Exists(ls_found)) ? ls_found : ls_path;
		}
	}
}
