// Stand-in for ADODB.Recordset (the ADO COM library), which the chart control returns from Execute and
// ExecuteSim (DPfChartView.2, DPfChartView.3). It holds the columns (Fields: name, .NET type, precision,
// scale) and the rows as object[] values, in field order; OleDbDataAdapter.Fill(DataSet, object, string)
// of the OleDb replacement reads it through these public members.
using System;
using System.Collections.Generic;

namespace ADODB
{
	public class Field
	{
		public Field(string name, Type type, byte precision, byte numericScale)
		{
			Name = name;
			Type = type;
			Precision = precision;
			NumericScale = numericScale;
		}

		public string Name { get; }
		// .NET type of the column's values (DBNull.Value stands for a missing value in a row)
		public Type Type { get; }
		public byte Precision { get; }
		public byte NumericScale { get; }
	}

	public class Fields
	{
		private readonly List<Field> mFields = new List<Field>();

		public int Count { get { return mFields.Count; } }

		public Field this[int index] { get { return mFields[index]; } }

		public Field this[string name]
		{
			get
			{
				foreach (Field field in mFields)
				{
					if (string.Equals(field.Name, name, StringComparison.OrdinalIgnoreCase))
						return field;
				}
				throw new IndexOutOfRangeException(name);
			}
		}

		public Field Append(string name, Type type, byte precision, byte numericScale)
		{
			Field field = new Field(name, type, precision, numericScale);
			mFields.Add(field);
			return field;
		}
	}

	public class Recordset
	{
		public Recordset()
		{
			Fields = new Fields();
			Rows = new List<object[]>();
		}

		public Fields Fields { get; }

		// one object[] per record, values in the order of Fields
		public List<object[]> Rows { get; }

		public int RecordCount { get { return Rows.Count; } }

		public void AddRow(params object[] values)
		{
			if (values.Length != Fields.Count)
				throw new ArgumentException("the number of values does not match the number of fields");
			Rows.Add(values);
		}
	}
}
