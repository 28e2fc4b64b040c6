// Stand-in for System.Data.OleDb.OleDbTransaction (see OleDbConnection.cs): a SQLite transaction on the
// connection. Connection is null once the transaction is committed, rolled back or its connection closed.
using System;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbTransaction
	{
		private SqliteTransaction mTransaction;

		internal OleDbTransaction(OleDbConnection connection, SqliteTransaction transaction)
		{
			Connection = connection;
			mTransaction = transaction;
		}

		public OleDbConnection Connection { get; private set; }

		public void Commit()
		{
			End(true);
		}

		public void Rollback()
		{
			End(false);
		}

		// the connection was closed: SQLite has rolled the work back
		internal void Ended()
		{
			Connection = null;
			mTransaction = null;
		}

		private void End(bool commit)
		{
			if (Connection == null)
				throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
			try
			{
				if (commit)
					mTransaction.Commit();
				else
					mTransaction.Rollback();
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e.Message, e);
			}
			finally
			{
				Connection.TransactionEnded();
				Ended();
			}
		}
	}
}
