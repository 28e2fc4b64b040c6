using System;
using System.Collections;

namespace Dorriren.Core
{
	/// <summary>
	/// Discription    : マスタデータのベース
	/// </summary>
	//-------------------------------------------------------------------------
	// 説明	   : メンテナンス電文で受信したマスタ1つ分（更新有無・更新時刻・明細）を保持する
	//           明細は各マスタクラスのDetail構造体をそのまま格納する
	//-------------------------------------------------------------------------
	public abstract class DMaster
	{
		//----- フィールド定義 -----
		private bool			mRenewFlag = false;
		private DateTime		mRenewTime = DateTime.MinValue;
		private ArrayList		mDetailArray = new ArrayList();

		protected DMaster()
		{
		}

		//----- プロパティ（Get、Set) -----
		/// <summary>
		/// 更新フラグ（trueの時だけテーブルを更新する）
		/// </summary>
		public bool RenewFlag
		{
			get { return mRenewFlag; }
			set { mRenewFlag = value; }
		}
		/// <summary>
		/// 更新時刻
		/// </summary>
		public DateTime RenewTime
		{
			get { return mRenewTime; }
			set { mRenewTime = value; }
		}
		/// <summary>
		/// 明細の配列
		/// </summary>
		public ArrayList DetailArray
		{
			get { return mDetailArray; }
		}

		//----- メソッド（public) -----
		/// <summary>
		/// 明細の追加
		/// </summary>
		/// <param name="detail"></param>
		public void Add(object detail)
		{
			mDetailArray.Add(detail);
		}
	}
}
