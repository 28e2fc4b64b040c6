/*
 * Builds the title caption for a spread view from the group_detail_name column of SNAP_SHOT_M,
 * looked up by the form's search code, and inherits all other behaviour from DPfSSPLALLSpreadView.
 */
namespace Dorriren.Profit
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using System.Data.OleDb ;
	using Dorriren.Core ;

	public class DPfSSPLALLListView: DPfSSPLALLSpreadView 
	{
		public DPfSSPLALLListView(DFormStatus fstatus): base(fstatus)
		{
		}

		protected override string GetTitleCaption()
		{
			string titleCaption = "" ;

			try
			{
				using(OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = conn.CreateCommand() ;

					string strSql = "" ;
					strSql += "Select group_detail_name " ;
					strSql += "From SNAP_SHOT_M " ;
					strSql += "Where " ;
					strSql += "snap_shot_code = ? " ;

					cmd.CommandText = strSql ;
					cmd.Parameters.Add(new OleDbParameter("@snap_shot_code", this.FormStatus.SearchCode ?? "")) ;

					using(OleDbDataReader dR = cmd.ExecuteReader())
					{
						// If no row matches, or the name is NULL, the caption stays an empty
						// string. A null search code is sent as an empty string.
						if(dR.Read() && (!dR.IsDBNull(0)))
						{
							titleCaption = dR.GetString(0).Trim() ;
						}

						dR.Close() ;
					}

					conn.Close() ;
				}
			}
			catch(OleDbException e)
			{
				// エラー発生
				DSystemStatus.Instance.ErrorExitSystem(e) ;
			}

			return titleCaption ;
		}
	}
}
