using System;
using System.Windows.Forms;

namespace Dorriren.Core
{
	/// <summary>
	/// ドロップダウンメニューにビューの名前を表示するクラス
	/// </summary>
	public class DMenuItemExView : MenuItem
	{
		/// <summary>
		/// The item subscribes to this view's TextChanged in the constructor and keeps the view
		/// alive while it does.
		/// </summary>
		private DView mView = null;

		//*********************************************
		// コンストラクタ

		/// <summary>
		/// ビューの名前をメニューに表示する場合のコンストラクタ
		/// </summary>
		/// <param name="view">ビュー</param>
		public DMenuItemExView(DView view)
		{
			// 記憶する
			mView = view;

			// Textプロパティ操作
			base.Text = TextEdit(mView.Text);

			// Textプロパティ変更時のイベントハンドラを登録
			mView.TextChanged += new EventHandler(View_TextChanged);
		}

		//*********************************************
		// property

		/// <summary>
		/// メニューに表示するビュー
		/// </summary>
		public DView View
		{
			get
			{
				return mView;
			}
		}

		//********************************************
		// public

		/// <summary>
		/// 表示名更新
		/// </summary>
		public void RenewText()
		{
			// Textプロパティ操作
			base.Text = TextEdit(mView.Text);
		}


		//********************************************
		// private

		// 機能
		//
		//   ビューのTextプロパティ変更通知
		//   作成日　：2009.06.06
		//   機能　　：ビューのTextプロパティ変更による表示名更新
		// 引数
		//	 sender：送信元
		//   e：イベント引数
		// [O]
		//	 無し
		// 戻り値
		//	 無し
		// 備考 
		private void View_TextChanged(object sender, EventArgs e)
		{
			// Textプロパティを設定
			base.Text = TextEdit(mView.Text);				
		}

		// 機能
		//
		//   表示名編集
		//   作成日　：2009.06.06
		//   機能　　：表示名を編集
		// 引数
		//	 text：ビューのテキスト
		// [O]
		//	 無し
		// 戻り値
		//	 編集された表示名 
		//	 EX)
		//		 MDIウィンドウのビューを(1)から数えた順番を先頭に付ける。
		//			 銘柄               → &1 銘柄
		//		 該当するビューが無い場合は空文字
		// 
		// 備考 
		private string TextEdit(string text)
		{
			// 戻り値用
			string ret = "";

			//ビューコンテナの取得
			DViewContainer container = DViewContainer.Instance;

			//MDIウィンドウのカウントを格納
			int num = 0;

			//MDIウィンドウのカウントを取る
			if(container.GetCategoryCount( DConstFormStatus.VIEW_TYPE.NOMAL ) > 0)
			{
				//ビューコンテナに登録されたビューの数だけ回る
				foreach(DView view in container)
				{
					//MDIウィンドウのビューであれば
					if(view.IsMdiChild == true )
					{
						//カウント更新
						num++;

						//記憶したビューと同じであれば
						if(view == mView)
						{
							// ビュー表示順序の数字を付与
							ret = "&" + num.ToString() + " " + text;
							// The number is the view's position among MDI children, so 銘柄 as the
							// second MDI child becomes "&2 銘柄", with & giving an access key.
							break;
						}
					}
				}
			}

			// Empty when the view is not an MDI child or no normal views exist.
			return ret;
		}
	}
}
