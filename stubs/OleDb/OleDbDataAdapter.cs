// Stand-in for System.Data.OleDb.OleDbDataAdapter (see OleDbConnection.cs): the Fill that copies an ADO
// recordset into a DataSet table. The recordset is the ADODB.Recordset stand-in of stubs/Controls
// (Fields and Rows), which the chart stand-in returns.
using System;

namespace System.Data.OleDb
{
	public sealed class OleDbDataAdapter
	{
		public OleDbDataAdapter() { }

		// Adds the recordset's rows to the table srcTable of dataSet (made, with a column for each
		// field, if missing); returns the number of rows added.
		public int Fill(DataSet dataSet, object ADODBRecordSet, string srcTable)
		{
			if (dataSet == null)
				throw new ArgumentNullException("dataSet");
			ADODB.Recordset recordset = ADODBRecordSet as ADODB.Recordset;
			if (recordset == null)
				throw new ArgumentException("Object is not an ADODB.RecordSet or an ADODB.Record.", "ADODBRecordSet");
			DataTable table = dataSet.Tables[srcTable] ?? dataSet.Tables.Add(srcTable);
			int[] columns = new int[recordset.Fields.Count];
			for (int i = 0; i < columns.Length; i++)
			{
				ADODB.Field field = recordset.Fields[i];
				DataColumn column = table.Columns[field.Name] ?? table.Columns.Add(field.Name, field.Type);
				columns[i] = column.Ordinal;
			}
			table.BeginLoadData();
			foreach (object[] values in recordset.Rows)
			{
				DataRow row = table.NewRow();
				for (int i = 0; i < columns.Length; i++)
					row[columns[i]] = values[i] ?? DBNull.Value;
				table.Rows.Add(row);
			}
			table.EndLoadData();
			return recordset.Rows.Count;
		}
	}
}
