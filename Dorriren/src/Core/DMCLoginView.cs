using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dorriren.Core
{
	/// <summary>
	/// マルチチャートログインダイアログ
	/// </summary>
	public abstract class DMCLoginView : DView
	{
		//-------------------------------------------------------------------------------
		// public

		/// <summary>
		/// マルチチャートログインダイアログクラスのデフォルトコンストラクタ
		/// </summary>
		/// <param name="fstatus">ビューのステータス</param>
		public DMCLoginView( DFormStatus fstatus ) : base( fstatus )
		{
			// setup auto scaling
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 12 );

			//ソケット切断イベントの登録
			DSwitchFormArray.Instance.AddSocketDisconnected( new EventHandler(SocketDisconnect) );
		}

		//-------------------------------------------------------------------------------
		// protected override

		protected override void SetUpModel(DModel model)
		{
		}

		protected override void UnSetUpModel(DModel model)
		{
		}
		
		// 機能
		//
		//   更新開始要求通知
		//   作成日　：2009.09.29
		//   機能　　：リクエストに対して更新開始要求通知を行う
		// 引数
		//	 model：モデル
		// [O]
		//	 無し
		// 戻り値
		//	 無し
		// 備考
		//
		public override void UpdateBegin(DModel model)
		{
		}

		// 機能
		//
		//   タイムアウト通知
		//   作成日　：2009.09.29
		//   機能　　：リトライ要求のダイアログメッセージを表示する
		// 引数
		//	 model：モデル
		// [O]
		//	 無し
		// 戻り値
		//	 無し
		// 備考
		//
		public override void RequestTimeOut(DModel model)
		{
			// Yes re-sends the request; any other answer cancels and closes the dialog.
			DialogResult ret = DSystemStatus.Instance.ShowMessage( "リクエストタイムアウト: " + this.Text + "\nリトライしますか？" ,
				 System.Windows.Forms.Application.ProductName,
				 MessageBoxButtons.YesNo,
				 MessageBoxIcon.Question );
			
			if (ret == DialogResult.Yes)
				RequestStart();
			else
			{
				// DialogResult is set before Close so the caller sees Cancel rather than the
				// default result.
				this.DialogResult = DialogResult.Cancel;
				Close();
			}
		}

		//-------------------------------------------------------------------------------
		// protected virtual

		// 機能
		//
		//   通信結果の要求チェック
		//   作成日　：2009.09.29
		//   機能　　：ログイン要求通信結果の要求チェック
		// 引数
		// [I]
		//	 sender：オブジェクト
		//	 e：イベント情報
		// [O]
		//	 無し
		// 戻り値
		//	 無し
		// 備考
		//
		protected virtual void Requested( object sender , DRequestedEventArgs e )
		{
			// Only a completed request with status NG closes the dialog; other events are ignored
			// here.
			if(e.Type == DRequestedEventArgs.REQ_TYPE.COMPLETE && e.Status == DRequestedEventArgs.REQ_STATUS.NG )
			{
				// ログイン失敗
				this.DialogResult = DialogResult.Cancel;
				Close();
			}
		}
		
		// 機能
		//
		//   ソケット切断通知
		//   作成日　：2009.09.29
		//   機能　　：ソケット切断通知
		// 引数
		// [I]
		//	 sender：オブジェクト
		//	 e：イベント情報
		// [O]
		//	 無し
		// 戻り値
		//	 無し
		// 備考
		//
		protected virtual void SocketDisconnect( object sender , EventArgs e )
		{
			// サーバー切断においては、ログイン禁止
			this.DialogResult = DialogResult.Cancel;
			// A lost server connection always cancels the login dialog.
			Close();
		}
		
		// 機能
		//
		//   ビューの破棄
		//   作成日　：2009.09.29
		//   機能　　：ビューリソースの解放
		// 引数
		//	 disposing：リソース解放フラグ
		// [O]
		//	 無し
		// 戻り値
		//	 無し
		// 備考
		//
		protected override void Dispose( bool disposing )
		{
			//ソケット切断イベントの解除
			DSwitchFormArray.Instance.RemoveSocketDisconnected( new EventHandler(SocketDisconnect) );
			//基底クラス
			base.Dispose( disposing );
		}		
	}
}
