using System;

namespace Dorriren.Core
{
	/// <summary>
	/// マルチチャートログインモデルクラス
	/// </summary>
	public abstract class DMCLoginModel : DModel
	{
		// 機能
		//
		//   データ更新
		//   作成日　：2009.10.13
		//   機能　　：マルチチャートログインモデルのデータ更新
		// 引数
		// [I]
		//   data：データ
		// [O]
		//	 無し
		// 戻り値
		//   bool  ：更新成功(true) or 失敗(false)
		// 備考
		//
		protected abstract bool UpdateData(DData data);

		//-------------------------------------------------------------------------------
		// public

		/// <summary>
		/// マルチチャートログインモデルクラスのデフォルトコンストラクタ
		/// </summary>
		/// <param name="req">リクエスタ情報</param>
		public DMCLoginModel(DRequestContext req) : base(req)
		{
		}

		//-------------------------------------------------------------------------------
		// protected
		
		// 機能
		//
		//   データ受信
		//   作成日　：2009.10.13
		//   機能　　：ログインのデータ受信
		// 引数
		// [I]
		//   data：データ
		// [O]
		//	 無し
		// 戻り値
		//   bool  ：受信成功(true) or 失敗(false)
		// 備考
		//
		protected override bool ReceiveData( DData data )
		{
			// データを更新し、成功した場合はマスタ更新対応の画面に変更を通知する。

			bool flag = false;
			// Views are notified only after UpdateData reports success, so a failed update never
			// triggers a redisplay.
			flag = UpdateData(data);
			if(flag)
			{
				// Every registered view is visited; only those implementing IMasterUpdateable
				// receive this model.
				DViewContainer container = DViewContainer.Instance;
				foreach(DView view in container)
				{
					//
					//マスタUpdateInterfaceを実装した画面であるか
					//
					if( view is IMasterUpdateable )
					{
						//
						//画面の再表示を要求した
						//
						( ( IMasterUpdateable ) view ).MasterUpdate(this);
					}
				}
			}
			return flag;
		}

		// 機能
		//
		//   データのリフレッシュ
		//   作成日　：2009.10.13
		//   機能　　：データのリフレッシュ
		// 引数
		// [I]
		//	 無し
		// [O]
		//	 無し
		// 戻り値
		//	 無し
		// 備考
		//
		protected sealed override void RefreshData()
		{
		}

		// 機能
		//
		//   ' → ''変換
		//   作成日　：2009.10.13
		//   機能　　：文字列を設定する場合にSQL用に' → ''変換を行う
		// 引数
		// [I]
		//	 s：文字列
		// [O]
		//	 無し
		// 戻り値
		// 	 文字列
		// 備考
		//
		protected string SpaceCnv(string s)
		{
			// An empty string becomes the SQL literal Null without quotes; anything else is quoted
			// with each ' doubled, so O'Neil becomes 'O''Neil'.
			if(s == "")
				return "Null";
			else
				return "'" + s.Replace("'", "''") + "'";
		}

		// 機能
		//
		//   日付文字列フォーマット
		//   作成日　：2009.10.13
		//   機能　　：日付を設定する場合にフォーマットを行う
		// 引数
		// [I]
		//	 d：日付
		// [O]
		//	 無し
		// 戻り値
		//	 文字列
		// 備考
		//
		protected string FormatDateTimeString(System.DateTime d)
		{
			// A date whose OLE Automation value is 0.0 (midnight, 30 Dec 1899) is written as SQL
			// Null instead of a quoted date.
			if(d.ToOADate() == 0.0)
				return "Null";
			else
				return "'" + DFormatDateTime.ToString(d, "yyyy/MM/dd HH:mm:ss") + "'";
		}
	}
}
