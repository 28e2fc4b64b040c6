using System;
using System.Collections;
using System.Windows.Forms;
using AxSHDocVw;
using SHDocVw;

namespace Dorriren.Core
{
	/// <summary>
	/// Discription    : WebBrowser用の基底フォームクラス
	/// </summary>
	public class DWebView : DView
	{
		
		#region メンバ変数宣言
		private AxSHDocVw.AxWebBrowser mWebBrowser = new AxWebBrowser();
		/// <summary>
		/// Becomes true once a document has finished loading, and is reset when a new navigation
		/// starts.
		/// </summary>
		private	bool					mReceivePrintData = false;		//印刷データ受信フラグ
		#endregion
		
		#region プロパティ
		/// <summary>
		/// WebBrowserコントロールを取得
		/// </summary>
		protected AxSHDocVw.AxWebBrowser WebBrowser
		{
			get{return mWebBrowser;}
			set{mWebBrowser = value;}
		}
		
		/// <summary>
		/// 印刷データ受信フラグを取得
		/// </summary>
		public bool ReceivePrintData
		{
			get{return mReceivePrintData;}
		}
		#endregion
		
		#region コンストラクタ
		/// <summary>
		/// DNews用コンストラクタ
		/// </summary>
		public DWebView():base()
		{
		}
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="fstatus">ウィンドウ状態</param>
		public DWebView(DFormStatus fstatus):base(fstatus)
		{
			((System.ComponentModel.ISupportInitialize)(mWebBrowser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(mWebBrowser)).EndInit();
			// Events are wired only in this constructor; the parameterless one never adds the
			// browser to the form.
			mWebBrowser.TitleChange += new AxSHDocVw.DWebBrowserEvents2_TitleChangeEventHandler(this.WebBrowser_TitleChange);
			mWebBrowser.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.WebBrowser_DocumentComplete);
			this.Controls.Add(mWebBrowser);
		}
		#endregion
		
		#region 実装メソッド(override)
		/// <summary>
		/// リクエストコンテキストを生成する
		/// </summary>
		/// <param name="requestContextArray"></param>
		protected sealed override void CreateRequestContext(ArrayList requestContextArray)
		{
			// サーバからデータを受信しないので何もしない
		}

		/// <summary>
		/// データモデルを生成する
		/// </summary>
		/// <param name="req">リクエストコンテキスト</param>
		/// <returns>データモデルインスタンス</returns>
		protected sealed override DModel CreateModel(DRequestContext req)
		{
			// サーバからデータを受信しないので何もしない
			return null;
		}
		
		/// <summary>
		///  データモデルをセットアップする
		/// </summary>
		/// <param name="model"></param>
		protected sealed override void SetUpModel(DModel model)
		{
			// サーバからデータを受信しないので何もしない
		}

		/// <summary>
		/// データモデルをアンセットアップする
		/// </summary>
		/// <param name="model"></param>
		protected sealed override void UnSetUpModel(DModel model)
		{
			// サーバからデータを受信しないので何もしない
		}


		/// <summary>
		/// 一連の更新の開始
		/// </summary>
		/// <param name="model"></param>
		public sealed override void UpdateBegin(DModel model)
		{
			// サーバからデータを受信しないので何もしない
		}
		
		/// <summary>
		/// 一連の更新の終了
		/// </summary>
		/// <param name="model"></param>
		public sealed override void UpdateEnd(DModel model)
		{
			// サーバからデータを受信しないので何もしない
		}

		#endregion
	
		#region 独自メソッド

		/// <summary>
		/// URLページを遷移する
		/// </summary>
		/// <param name="url"></param>
		public void Navigate(string url)
		{
			//印刷データフラグ初期化
			mReceivePrintData = false;
			
			//遷移処理
			ExecNavigate(url);
		}
		
		/// <summary>
		/// 印刷処理
		/// </summary>
		public void PrintPage()
		{
			try
			{
				// Empty objects stand in for the optional COM arguments.
				Object pvaIn = new Object();
				Object pvaOut = new Object();
				// Failures are dropped, so printing before a page has loaded does nothing and
				// reports no error.
				mWebBrowser.ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINT, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER, ref pvaIn, ref pvaOut);
			}
			catch (System.Exception)
			{
			}
		}
		
		/// <summary>
		/// 印刷プレビュー処理
		/// </summary>
		public void PrintPreview()
		{
			try
			{
				Object pvaIn = new Object();
				Object pvaOut = new Object();
				mWebBrowser.ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINTPREVIEW, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref pvaIn, ref pvaOut);
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// URLページを遷移する
		/// </summary>
		/// <param name="url"></param>
		protected virtual void ExecNavigate(string url)
		{
			try
			{
				//Null値指定
				Object vndat = new Object();
				Object vnheaders = new Object();
				Object vntarget = new Object();
				Object vnpostdata = new Object();

				// The optional Navigate arguments are sent as empty objects; any navigation error
				// is dropped.
				WebBrowser.Navigate(url, ref vnpostdata, ref vntarget, ref vnheaders, ref vndat);
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// タイトルバーの変更イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void WebBrowser_TitleChange(object sender, AxSHDocVw.DWebBrowserEvents2_TitleChangeEvent e)
		{
			// The page title becomes the window text only when the view has no menu name of its
			// own.
			if (FormStatus.MenuName == "")
				this.Text = e.text;
		}
		
		/// <summary>
		/// URLページ表示イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void WebBrowser_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
		{
			// Raised for every frame as well as the page, so the flag can turn true before the
			// whole page is done.
			mReceivePrintData = true;
		}

		#endregion
	}
}
