// Stand-in for System.Data.OleDb (Jet) over SQLite: the error OleDb raises, carrying SQLite's message.
using System.Data.Common;

namespace System.Data.OleDb
{
	public sealed class OleDbException : DbException
	{
		internal OleDbException(string message) : base(message) { }
		internal OleDbException(string message, Exception inner) : base(message, inner) { }
	}
}
