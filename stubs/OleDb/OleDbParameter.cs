// Stand-in for System.Data.OleDb.OleDbParameter (see OleDbConnection.cs). Dates are bound as the text
// 'yyyy/MM/dd HH:mm:ss' that the databases keep; a value of a given OleDbType (VarWChar) as text.
using System;
using System.Globalization;

namespace System.Data.OleDb
{
	public sealed class OleDbParameter
	{
		private OleDbType? mType;

		public OleDbParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}

		public OleDbParameter(string name, OleDbType dataType)
		{
			ParameterName = name;
			mType = dataType;
		}

		public string ParameterName { get; }

		public object Value { get; set; }

		internal object BoundValue()
		{
			object value = Value;
			if (value == null || value is DBNull)
				return DBNull.Value;
			if (value is DateTime)
				return ((DateTime)value).ToString(JetSql.DateFormat, CultureInfo.InvariantCulture);
			if (mType == OleDbType.VarWChar)
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			return value;
		}
	}
}
