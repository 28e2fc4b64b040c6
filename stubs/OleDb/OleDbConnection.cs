// Stand-in for System.Data.OleDb.OleDbConnection with the Jet provider, which Mono does not implement.
// It opens the SQLite file named by "Data Source" in the connection string (backslashes read as '/'),
// through Mono.Data.Sqlite. Provider and "Jet OLEDB:Database Password" are ignored.
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbConnection : IDisposable
	{
		// seconds a statement waits for a lock held by another connection (Jet waits too)
		private const int BusyTimeout = 10;

		private SqliteConnection mConnection;
		private readonly List<OleDbDataReader> mReaders = new List<OleDbDataReader>();
		private OleDbTransaction mTransaction;

		static OleDbConnection()
		{
			SqliteFunction.RegisterFunction(typeof(JetCDateFunction));
		}

		public OleDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString { get; }

		public ConnectionState State
		{
			get { return mConnection == null ? ConnectionState.Closed : ConnectionState.Open; }
		}

		internal SqliteConnection SqliteConnection
		{
			get { return mConnection; }
		}

		public void Open()
		{
			if (mConnection != null)
				throw new InvalidOperationException("The connection is already open.");
			SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
			builder.DataSource = DataSourcePath(ConnectionString);
			builder.FailIfMissing = true;
			builder.DefaultTimeout = BusyTimeout;
			// Mono.Data.Sqlite sets the journal mode on each open (Delete unless told; its builder knows no
			// Wal): WAL lets a reader left open elsewhere not block the writers (the code opens a connection
			// for each query and leaves some readers open on its error paths)
			SqliteConnection connection = new SqliteConnection(builder.ConnectionString + ";Journal Mode=Wal");
			try
			{
				connection.Open();
			}
			catch (SqliteException e)
			{
				connection.Dispose();
				throw new OleDbException("Could not open '" + builder.DataSource + "': " + e.Message, e);
			}
			mConnection = connection;
		}

		public OleDbCommand CreateCommand()
		{
			return new OleDbCommand(null, this);
		}

		public OleDbTransaction BeginTransaction()
		{
			if (mConnection == null)
				throw new InvalidOperationException("The connection is not open.");
			try
			{
				mTransaction = new OleDbTransaction(this, mConnection.BeginTransaction());
				return mTransaction;
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e.Message, e);
			}
		}

		// Closing the connection closes its open readers and rolls back a pending transaction, as OleDb does.
		public void Close()
		{
			if (mConnection == null)
				return;
			foreach (OleDbDataReader reader in mReaders.ToArray())
				reader.Close();
			if (mTransaction != null)
				mTransaction.Ended();
			mConnection.Dispose();
			mConnection = null;
		}

		public void Dispose()
		{
			Close();
		}

		internal void TransactionEnded()
		{
			mTransaction = null;
		}

		internal void ReaderOpened(OleDbDataReader reader)
		{
			mReaders.Add(reader);
		}

		internal void ReaderClosed(OleDbDataReader reader)
		{
			mReaders.Remove(reader);
		}

		// "Provider=...;Data Source=<path>;Jet OLEDB:Database Password='...'" -> <path>
		private static string DataSourcePath(string connectionString)
		{
			foreach (string part in (connectionString ?? "").Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq > 0 && string.Equals(part.Substring(0, eq).Trim(), "Data Source", StringComparison.OrdinalIgnoreCase))
					return part.Substring(eq + 1).Trim().Trim('"', '\'').Replace('\\', '/');
			}
			throw new ArgumentException("The connection string names no Data Source.");
		}
	}
}
