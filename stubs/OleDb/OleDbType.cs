// Stand-in for System.Data.OleDb.OleDbType (see OleDbConnection.cs): the member the code uses, with its OleDb value.
namespace System.Data.OleDb
{
	public enum OleDbType
	{
		VarWChar = 202,
	}
}
