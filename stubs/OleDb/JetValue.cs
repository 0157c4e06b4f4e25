// Stand-in for System.Data.OleDb (Jet) over SQLite: how values pass between .NET, Jet's types and SQLite's storage.
using System.Globalization;

namespace System.Data.OleDb
{
	static class JetValue
	{
		// a .NET value as SQLite stores it (Jet's True is -1; dates are ISO text so they compare and sort as text)
		internal static object ToSqlite(object value)
		{
			if (value == null || value is DBNull) return DBNull.Value;
			if (value is bool) return (bool)value ? -1L : 0L;
			if (value is DateTime) return DateText((DateTime)value);
			if (value is double || value is float)
			{
				double ld_value = Convert.ToDouble(value);
				if (Math.Floor(ld_value) == ld_value && Math.Abs(ld_value) < 9e15) return (long)ld_value;
				return ld_value;
			}
			if (value is decimal)
			{
				decimal ldc_value = (decimal)value;
				if (decimal.Truncate(ldc_value) == ldc_value && Math.Abs(ldc_value) < 9e15m) return (long)ldc_value;
				return (double)ldc_value;
			}
			if (value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint || value is long)
				return Convert.ToInt64(value);
			if (value is string || value is byte[]) return value;
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		internal static string DateText(DateTime value)
		{
			return value.TimeOfDay == TimeSpan.Zero
				? value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
				: value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		// a value SQLite returned, as Jet would hand it out (Jet has no 64-bit integers)
		internal static object FromSqlite(object value)
		{
			if (value is long)
			{
				long ll_value = (long)value;
				if (ll_value >= int.MinValue && ll_value <= int.MaxValue) return (int)ll_value;
				return (double)ll_value;
			}
			return value ?? DBNull.Value;
		}
	}
}
