// Stand-in for System.Data.OleDb.OleDbDataReader (see OleDbConnection.cs). SQLite keeps a value in the
// storage class it was given (Jet converted it to the column's type on writing), so each getter converts
// the stored value to the type the caller asks for: numbers from text and back, dates from the texts the
// code writes ('yyyy/MM/dd HH:mm:ss', 'yyyy/MM/dd', 'HH:mm:ss' on Jet's day 0, 1899/12/30).
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbDataReader : IDisposable
	{
		private readonly OleDbConnection mConnection;
		private SqliteCommand mCommand;
		private SqliteDataReader mReader;

		internal OleDbDataReader(OleDbConnection connection, SqliteCommand command, SqliteDataReader reader)
		{
			mConnection = connection;
			mCommand = command;
			mReader = reader;
			mConnection.ReaderOpened(this);
		}

		public bool IsClosed
		{
			get { return mReader == null; }
		}

		public bool Read()
		{
			try
			{
				return Reader.Read();
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e.Message, e);
			}
		}

		public bool IsDBNull(int ordinal)
		{
			CheckOrdinal(ordinal);
			return Reader.IsDBNull(ordinal);
		}

		public string GetName(int ordinal)
		{
			return Reader.GetName(ordinal);
		}

		public int GetOrdinal(string name)
		{
			for (int i = 0; i < Reader.FieldCount; i++)
			{
				if (string.Equals(Reader.GetName(i), name, StringComparison.OrdinalIgnoreCase))
					return i;
			}
			throw new IndexOutOfRangeException(name);
		}

		public string GetString(int ordinal)
		{
			object value = Value(ordinal);
			if (value is string)
				return (string)value;
			if (value is DateTime)
				return ((DateTime)value).ToString(JetSql.DateFormat, CultureInfo.InvariantCulture);
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public short GetInt16(int ordinal)
		{
			return (short)ToInteger(ordinal, short.MinValue, short.MaxValue);
		}

		public int GetInt32(int ordinal)
		{
			return (int)ToInteger(ordinal, int.MinValue, int.MaxValue);
		}

		public double GetDouble(int ordinal)
		{
			object value = Value(ordinal);
			double result;
			if (value is string)
			{
				if (!double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
					throw new InvalidCastException("'" + value + "' is not a number.");
				return result;
			}
			if (value is DateTime)
				return ((DateTime)value).ToOADate();
			return Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}

		public DateTime GetDateTime(int ordinal)
		{
			object value = Value(ordinal);
			if (value is DateTime)
				return (DateTime)value;
			if (value is string)
			{
				DateTime result;
				if (!JetSql.TryParseDate((string)value, out result))
					throw new InvalidCastException("'" + value + "' is not a date.");
				return result;
			}
			return DateTime.FromOADate(Convert.ToDouble(value, CultureInfo.InvariantCulture));
		}

		public void Close()
		{
			if (mReader == null)
				return;
			mReader.Dispose();
			mCommand.Dispose();
			mReader = null;
			mCommand = null;
			mConnection.ReaderClosed(this);
		}

		public void Dispose()
		{
			Close();
		}

		private SqliteDataReader Reader
		{
			get
			{
				if (mReader == null)
					throw new InvalidOperationException("The reader is closed.");
				return mReader;
			}
		}

		// SQLite's reader takes a column past the last as DBNull
		private void CheckOrdinal(int ordinal)
		{
			if (ordinal < 0 || ordinal >= Reader.FieldCount)
				throw new IndexOutOfRangeException("There is no column " + ordinal + ".");
		}

		// The stored value. SQLite's reader converts a date column's text by its own rules (it fails on
		// the code's 'yyyy/MM/dd', takes a time alone as today); the text itself is taken instead.
		private object Value(int ordinal)
		{
			if (IsDBNull(ordinal))
				throw new InvalidCastException("The value of column " + ordinal + " is DBNull.");
			object value;
			try
			{
				value = Reader.GetValue(ordinal);
			}
			catch (FormatException)
			{
				return Reader.GetString(ordinal);
			}
			if (value is DateTime)
			{
				try
				{
					return Reader.GetString(ordinal);
				}
				catch (InvalidCastException)
				{
				}
			}
			return value;
		}

		private long ToInteger(int ordinal, long min, long max)
		{
			object value = Value(ordinal);
			if (value is string)
			{
				double number;
				if (!double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
					throw new InvalidCastException("'" + value + "' is not a number.");
				value = number;
			}
			long result;
			if (value is double || value is float || value is decimal)
				result = (long)Math.Round(Convert.ToDouble(value, CultureInfo.InvariantCulture));
			else
				result = Convert.ToInt64(value, CultureInfo.InvariantCulture);
			if (result < min || result > max)
				throw new OverflowException("The value of column " + ordinal + " is out of range.");
			return result;
		}
	}
}
