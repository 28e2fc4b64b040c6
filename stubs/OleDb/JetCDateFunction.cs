// Part of the OleDb stand-in (see OleDbConnection.cs): Jet's CDate() as a SQLite function. It gives the
// date as the text the databases keep ('yyyy/MM/dd HH:mm:ss'), so that comparisons, ORDER BY and max()
// on the stored texts follow the dates.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	[SqliteFunction(Name = "CDate", Arguments = 1, FuncType = FunctionType.Scalar)]
	internal sealed class JetCDateFunction : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			object value = args[0];
			if (value == null || value is DBNull)
				return DBNull.Value;
			DateTime date;
			if (value is string)
			{
				if (!JetSql.TryParseDate((string)value, out date))
					return value;
			}
			else
				date = DateTime.FromOADate(Convert.ToDouble(value, CultureInfo.InvariantCulture));
			return date.ToString(JetSql.DateFormat, CultureInfo.InvariantCulture);
		}
	}
}
