// Stand-in for System.Data.OleDb.OleDbParameterCollection (see OleDbConnection.cs): the parameters in the
// order of the '?' marks.
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Data.OleDb
{
	public sealed class OleDbParameterCollection : IEnumerable
	{
		private readonly List<OleDbParameter> mItems = new List<OleDbParameter>();

		public OleDbParameter Add(OleDbParameter value)
		{
			mItems.Add(value);
			return value;
		}

		public OleDbParameter Add(string parameterName, OleDbType oleDbType)
		{
			return Add(new OleDbParameter(parameterName, oleDbType));
		}

		public OleDbParameter AddWithValue(string parameterName, object value)
		{
			return Add(new OleDbParameter(parameterName, value));
		}

		public void Clear()
		{
			mItems.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return mItems.GetEnumerator();
		}
	}
}
