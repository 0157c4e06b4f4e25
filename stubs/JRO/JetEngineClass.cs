// Stand-in for JRO (Jet Replication Objects, a COM library that can't be had here): JetEngineClass.CompactDatabase
// compacts the data file named by the source connection string's Data Source into the destination's, handing on to
// SQLite (the data files are SQLite databases here, see stubs/OleDb) with VACUUM INTO. Only the members the program calls.
using System;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace JRO
{
	public class JetEngineClass
	{
		public void CompactDatabase(string SourceConnection, string Destconnection)
		{
			string ls_source = DataSource(SourceConnection);
			string ls_dest = DataSource(Destconnection);
			// as Jet: the destination must not exist yet
			if (File.Exists(ls_dest))
				throw new IOException("Database '" + ls_dest + "' already exists.");
			using (SqliteConnection lc_source = new SqliteConnection("Data Source=" + ls_source + ";Version=3;FailIfMissing=True"))
			{
				lc_source.Open();
				using (SqliteCommand cmd = new SqliteCommand("VACUUM INTO @dest", lc_source))
				{
					cmd.Parameters.AddWithValue("@dest", ls_dest);
					cmd.ExecuteNonQuery();
				}
			}
		}

		// the file named by Data Source, as a local path (Windows backslashes become this system's separator)
		static string DataSource(string as_connection)
		{
			DbConnectionStringBuilder lsb_builder = new DbConnectionStringBuilder();
			lsb_builder.ConnectionString = as_connection;
			object lo_source;
			if (!lsb_builder.TryGetValue("Data Source", out lo_source))
				throw new ArgumentException("The connection string names no Data Source.");
			return Convert.ToString(lo_source).Trim().Trim('"').Replace('\\', Path.DirectorySeparatorChar);
		}
	}
}
