// Stand-in for System.Data.OleDb (Jet) over SQLite: OleDbDataAdapter fills a DataSet with the rows its select command
// reads, opening and closing the connection around it as the framework's adapter does; OleDbSchemaGuid names the schema.
using System.Collections.Generic;
using System.ComponentModel;

namespace System.Data.OleDb
{
	public sealed class OleDbDataAdapter : Component
	{
		readonly OleDbCommand i_selectCommand;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			i_selectCommand = new OleDbCommand(selectCommandText, selectConnection);
		}

		// fills the table "Table" of the data set (made once the rows are read)
		public int Fill(DataSet dataSet)
		{
			OleDbConnection lconn = i_selectCommand.Connection;
			bool lb_opened = false;
			if (lconn != null && lconn.State == ConnectionState.Closed)
			{
				lconn.Open();
				lb_opened = true;
			}
			try
			{
				using (OleDbDataReader dr = i_selectCommand.ExecuteReader())
				{
					List<object[]> ll_rows = new List<object[]>();
					while (dr.Read())
					{
						object[] lo_row = new object[dr.FieldCount];
						for (int i = 0; i < lo_row.Length; i++) lo_row[i] = dr.GetValue(i);
						ll_rows.Add(lo_row);
					}
					DataTable dataTable = dataSet.Tables.Contains("Table") ? dataSet.Tables["Table"] : dataSet.Tables.Add("Table");
					int[] li_ordinal = new int[dr.FieldCount];
					List<string> ll_names = new List<string>();
					for (int i = 0; i < dr.FieldCount; i++)
					{
						string ls_name = dr.GetName(i);
						for (int k = 1; ll_names.Contains(ls_name.ToLowerInvariant()); k++) ls_name = dr.GetName(i) + k;
						ll_names.Add(ls_name.ToLowerInvariant());
						if (!dataTable.Columns.Contains(ls_name))
							dataTable.Columns.Add(ls_name, ColumnType(ll_rows, i));
						li_ordinal[i] = dataTable.Columns.IndexOf(ls_name);
					}
					dataTable.BeginLoadData();
					foreach (object[] lo_row in ll_rows)
					{
						DataRow ldr = dataTable.NewRow();
						for (int i = 0; i < lo_row.Length; i++) ldr[li_ordinal[i]] = lo_row[i];
						dataTable.Rows.Add(ldr);
					}
					dataTable.EndLoadData();
					return ll_rows.Count;
				}
			}
			finally
			{
				if (lb_opened) lconn.Close();
			}
		}

		// the one type all of a column's values have, else object
		static Type ColumnType(List<object[]> rows, int ordinal)
		{
			Type lt_type = null;
			foreach (object[] lo_row in rows)
			{
				object lo_value = lo_row[ordinal];
				if (lo_value is DBNull) continue;
				if (lt_type == null) lt_type = lo_value.GetType();
				else if (lt_type != lo_value.GetType()) return typeof(object);
			}
			return lt_type ?? typeof(string);
		}
	}

	public sealed class OleDbSchemaGuid
	{
		public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
	}
}
