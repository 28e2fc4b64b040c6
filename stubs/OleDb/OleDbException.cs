// Stand-in for System.Data.OleDb.OleDbException (see OleDbConnection.cs): raised where Jet would fail
// (a file that can't be opened, a bad statement, a lock), carrying SQLite's error as the inner exception.
using System;
using System.Runtime.InteropServices;

namespace System.Data.OleDb
{
	public sealed class OleDbException : ExternalException
	{
		internal OleDbException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
