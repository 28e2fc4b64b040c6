using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;

namespace Dorriren.Core
{
	/// <summary>
	/// レイアウトの保存・復元のベース
	/// レイアウトの見出しはLAYOUT_ENTRY、画面ごとの内容はLAYOUT_DETAIL_ENTRYに
	/// (layout_num, layout_contents_num, param_name, item)の形で1項目1行で保存する。
	/// 画面のID・DI種別・zOrderも項目"ID","DIType","zOrder"として保存する。
	/// </summary>
	public abstract class DLayoutMaker : IDisposable
	{
		/// <summary>
		/// 画面1つ分のレイアウト内容
		/// </summary>
		public class DLayout
		{
			private string mID = "";
			private string mDIType = "";
			private int mzOrder = 0;
			// 項目名の登録順
			private ArrayList mKeys = new ArrayList();
			private Hashtable mItems = new Hashtable();

			public DLayout()
			{
			}

			// フォームID（(int)DConstFormStatus.IDの文字列）
			public string ID
			{
				get{return mID;}
				set{mID = value;}
			}
			// DI種別（(int)DConstFormStatus.DI_TYPEの文字列）
			public string DIType
			{
				get{return mDIType;}
				set{mDIType = value;}
			}
			public int zOrder
			{
				get{return mzOrder;}
				set{mzOrder = value;}
			}
			// 登録されている項目名（登録順）
			public ICollection Keys
			{
				get{return mKeys;}
			}

			/// <summary>
			/// 項目の追加（同じ項目名は値を置き換える）
			/// </summary>
			public void Add(string key, string value)
			{
				if(!mItems.ContainsKey(key))
					mKeys.Add(key);
				mItems[key] = value;
			}

			/// <summary>
			/// 項目の値（無い項目・値がnullの項目は""）
			/// </summary>
			public string Item(string key)
			{
				string value = (string)mItems[key];
				return (value == null) ? "" : value;
			}
		}

		// 保存時の予約項目名
		private const string PARAM_ID = "ID";
		private const string PARAM_DITYPE = "DIType";
		private const string PARAM_ZORDER = "zOrder";

		private int mLayoutNum = 0;
		private OleDbConnection mConn = null;
		private OleDbCommand mCommand = null;
		private OleDbTransaction mTrans = null;

		protected DLayoutMaker()
		{
		}
		public DLayoutMaker(int layoutNum)
		{
			mLayoutNum = layoutNum;
		}

		/// <summary>
		/// レイアウト番号（0は開くレイアウトなし）
		/// </summary>
		public int LayoutNum
		{
			get{return mLayoutNum;}
			protected set{mLayoutNum = value;}
		}

		/// <summary>
		/// ユーザDBへの接続（最初に使う時に開く。Commit・Rollback後は閉じている）
		/// </summary>
		protected OleDbConnection Conn
		{
			get
			{
				if(mConn == null)
				{
					mConn = DSystemStatus.Instance.ADOConnectUserMDB();
					mCommand = mConn.CreateCommand();
				}
				return mConn;
			}
		}

		/// <summary>
		/// Connと実行中のトランザクションに結び付いたコマンド
		/// </summary>
		protected OleDbCommand Command
		{
			get
			{
				OleDbConnection conn = Conn;
				return mCommand;
			}
		}

		/// <summary>
		/// トランザクション開始（閉じていれば接続を開き直す）
		/// </summary>
		public void BeginTransaction()
		{
			if(Conn.State != ConnectionState.Open)
				Conn.Open();
			mTrans = Conn.BeginTransaction();
			mCommand.Transaction = mTrans;
		}

		/// <summary>
		/// コミット（接続も閉じる）
		/// </summary>
		public void Commit()
		{
			if(mConn == null)
				return;
			if(mTrans != null && mTrans.Connection != null)
				mTrans.Commit();
			mTrans = null;
			if(mConn.State == ConnectionState.Open)
				mConn.Close();
		}

		/// <summary>
		/// ロールバック（接続も閉じる）
		/// </summary>
		public void Rollback()
		{
			if(mConn == null)
				return;
			if(mTrans != null && mTrans.Connection != null)
				mTrans.Rollback();
			mTrans = null;
			if(mConn.State == ConnectionState.Open)
				mConn.Close();
		}

		/// <summary>
		/// このレイアウトの見出しを削除
		/// </summary>
		public void DeleteLayoutEntry()
		{
			ExecuteForLayout("Delete From LAYOUT_ENTRY Where layout_num = ?");
		}

		/// <summary>
		/// このレイアウトの画面ごとの内容を削除
		/// </summary>
		public void DeleteLayoutDetailEntry()
		{
			ExecuteForLayout("Delete From LAYOUT_DETAIL_ENTRY Where layout_num = ?");
		}

		/// <summary>
		/// 画面1つ分の内容を、このレイアウトの次の内容番号で登録
		/// </summary>
		public void InsertLayoutDetail(DLayout detail)
		{
			try
			{
				int contentsNum = 1;
				Command.Parameters.Clear();
				Command.CommandText = "Select Max(layout_contents_num) From LAYOUT_DETAIL_ENTRY Where layout_num = ?";
				Command.Parameters.AddWithValue("@layout_num", LayoutNum);
				using (OleDbDataReader dr = Command.ExecuteReader())
				{
					if(dr.Read() && !dr.IsDBNull(0))
						contentsNum = dr.GetInt16(0) + 1;
					dr.Close();
				}

				InsertLayoutDetailItem(contentsNum, PARAM_ID, detail.ID);
				InsertLayoutDetailItem(contentsNum, PARAM_DITYPE, detail.DIType);
				InsertLayoutDetailItem(contentsNum, PARAM_ZORDER, detail.zOrder.ToString());
				foreach(string key in detail.Keys)
					InsertLayoutDetailItem(contentsNum, key, detail.Item(key));
			}
			catch(OleDbException ex)
			{
				Rollback();
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}
			finally
			{
				if(mCommand != null)
					mCommand.Parameters.Clear();
			}
		}

		/// <summary>
		/// このレイアウトの画面ごとの内容（DLayoutの配列、登録順）
		/// </summary>
		public ArrayList GetLayout()
		{
			ArrayList retVal = new ArrayList();
			try
			{
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = "Select layout_contents_num, param_name, item From LAYOUT_DETAIL_ENTRY Where layout_num = ? Order By layout_contents_num";
					cmd.Parameters.AddWithValue("@layout_num", LayoutNum);
					using (OleDbDataReader dr = cmd.ExecuteReader())
					{
						DLayout layout = null;
						int contentsNum = 0;
						while(dr.Read())
						{
							if(dr.IsDBNull(0) || dr.IsDBNull(1))
								continue;
							int num = dr.GetInt16(0);
							if(layout == null || num != contentsNum)
							{
								layout = new DLayout();
								contentsNum = num;
								retVal.Add(layout);
							}
							string name = dr.GetString(1);
							string item = dr.IsDBNull(2) ? "" : dr.GetString(2);
							if(name == PARAM_ID)
								layout.ID = item;
							else if(name == PARAM_DITYPE)
								layout.DIType = item;
							else if(name == PARAM_ZORDER)
								layout.zOrder = (item == "") ? 0 : Convert.ToInt32(item);
							else
								layout.Add(name, item);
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
			catch(FormatException ex)
			{
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}
			return retVal;
		}

		/// <summary>
		/// レイアウトを呼び出して画面を開く
		/// </summary>
		public abstract void LayoutCall(Form mdiParent);

		/// <summary>
		/// 破棄（接続を閉じる。コミットしていない変更は残らない）
		/// </summary>
		public void Dispose()
		{
			if(mConn != null)
			{
				if(mConn.State == ConnectionState.Open)
					mConn.Close();
				mConn.Dispose();
				mConn = null;
			}
			mTrans = null;
			mCommand = null;
		}

		// layout_numだけを条件にしたSQLの実行
		private void ExecuteForLayout(string sql)
		{
			try
			{
				Command.Parameters.Clear();
				Command.CommandText = sql;
				Command.Parameters.AddWithValue("@layout_num", LayoutNum);
				Command.ExecuteNonQuery();
			}
			catch(OleDbException ex)
			{
				Rollback();
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}
			finally
			{
				if(mCommand != null)
					mCommand.Parameters.Clear();
			}
		}

		private void InsertLayoutDetailItem(int contentsNum, string name, string item)
		{
			Command.Parameters.Clear();
			Command.CommandText = "Insert Into LAYOUT_DETAIL_ENTRY ( layout_num, layout_contents_num, param_name, item ) Values ( ?, ?, ?, ? )";
			Command.Parameters.AddWithValue("@layout_num", LayoutNum);
			Command.Parameters.AddWithValue("@layout_contents_num", contentsNum);
			Command.Parameters.AddWithValue("@param_name", name);
			Command.Parameters.AddWithValue("@item", (item == null) ? (object)DBNull.Value : item);
			Command.ExecuteNonQuery();
		}
	}
}
