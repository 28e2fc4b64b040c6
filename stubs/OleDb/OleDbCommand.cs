// Stand-in for System.Data.OleDb.OleDbCommand (see OleDbConnection.cs). The Jet SQL of CommandText is
// rewritten for SQLite by JetSql; the parameters are bound by position to the '?' marks, as OleDb does
// (their names are only labels). SQLite errors come out as OleDbException.
using System;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbCommand : IDisposable
	{
		private readonly OleDbParameterCollection mParameters = new OleDbParameterCollection();

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			CommandText = cmdText;
			Connection = connection;
		}

		public string CommandText { get; set; }

		public OleDbConnection Connection { get; set; }

		// SQLite's transaction covers the whole connection, so the commands in it need nothing more
		public OleDbTransaction Transaction { get; set; }

		public OleDbParameterCollection Parameters
		{
			get { return mParameters; }
		}

		public OleDbDataReader ExecuteReader()
		{
			SqliteCommand command = CreateSqliteCommand();
			try
			{
				return new OleDbDataReader(Connection, command, command.ExecuteReader());
			}
			catch (SqliteException e)
			{
				command.Dispose();
				throw new OleDbException(e.Message, e);
			}
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand command = CreateSqliteCommand())
			{
				try
				{
					return command.ExecuteNonQuery();
				}
				catch (SqliteException e)
				{
					throw new OleDbException(e.Message, e);
				}
			}
		}

		public void Dispose()
		{
		}

		private SqliteCommand CreateSqliteCommand()
		{
			if (Connection == null || Connection.State != ConnectionState.Open)
				throw new InvalidOperationException("The command needs an open connection.");
			if (string.IsNullOrEmpty(CommandText))
				throw new InvalidOperationException("The command text was not set.");
			SqliteCommand command = Connection.SqliteConnection.CreateCommand();
			command.CommandText = JetSql.ToSqlite(CommandText);
			foreach (OleDbParameter parameter in mParameters)
				command.Parameters.Add(new SqliteParameter { Value = parameter.BoundValue() });
			return command;
		}
	}
}
