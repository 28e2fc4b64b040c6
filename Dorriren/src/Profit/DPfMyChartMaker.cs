using System;
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// マイチャートの保存・呼出
	/// マイチャートは通常のレイアウトと同じLAYOUT_ENTRY・LAYOUT_DETAIL_ENTRYに、
	/// 1000を超えるlayout_num（1001～）で登録する（1000以下は通常のレイアウト）。
	/// </summary>
	public class DPfMyChartMaker : DPfLayoutMaker
	{
		/// <summary>マイチャートのlayout_numの基点（マイチャートn番 = MYCHART_BASE + n）</summary>
		public const int MYCHART_BASE = 1000;
		/// <summary>マイチャートの登録数</summary>
		public const int MYCHART_MAX = 20;

		public DPfMyChartMaker(int layoutNum) : base(layoutNum)
		{
		}

		/// <summary>
		/// 登録されたチャートを開く。開いている画面はそのまま残す。
		/// </summary>
		public override void LayoutCall(Form mdiParent)
		{
			if(LayoutNum > MYCHART_BASE)
				CreateViews(mdiParent);
		}

		/// <summary>
		/// 登録済みマイチャートの見出し一覧（layout_num順）
		/// </summary>
		public static ArrayList GetMyChartEntry()
		{
			ArrayList retVal = new ArrayList();
			try
			{
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = "Select layout_num, layout_name From LAYOUT_ENTRY Where layout_num > ? Order By layout_num";
					cmd.Parameters.AddWithValue("@layout_num", MYCHART_BASE);
					using (OleDbDataReader dr = cmd.ExecuteReader())
					{
						while(dr.Read())
						{
							LayoutEntry le = new LayoutEntry();
							if(!dr.IsDBNull(0))
								le.LayoutNum = dr.GetInt16(0);
							if(!dr.IsDBNull(1))
								le.LayoutName = dr.GetString(1);
							else
								le.LayoutName = "";
							le.ToolbarFlag = "0";
							retVal.Add(le);
						}
						dr.Close();
					}
					conn.Close();
				}
			}
			catch(OleDbException ex)
			{
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}

			return retVal;
		}

		/// <summary>
		/// メニュー表示用の名称（マイチャート番号: 名称）
		/// </summary>
		public static string MyChartNameEdit(LayoutEntry layoutEntry)
		{
			return (layoutEntry.LayoutNum - MYCHART_BASE).ToString() + ": " + layoutEntry.LayoutName;
		}
	}
}
