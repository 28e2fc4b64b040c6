using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// メインフォーム：ファイルメニュー（印刷）、ポートフォリオ設定、ダウンローダー関連の処理
	/// </summary>
	public partial class DPfMainView : DSubMenuView
	{
		/// <summary> ダウンローダーの実行ファイル名（MUTEX_NAME_DOWNLOADER の持ち主） </summary>
		private const string DOWNLOADER_EXE_NAME = "GxDownloader.exe";

		#region ファイルメニュー
		/// <summary>
		/// ファイルメニュー表示時：印刷・印刷プレビューはツールバーと同じ条件で有効にする
		/// </summary>
		private void MenuFile_Popup(object sender, EventArgs e)
		{
			bool printable = this.ChkPrintData((DView)this.ActiveMdiChild);
			this.mMenuPrint.Enabled = printable;
			this.mMenuPrintPreview.Enabled = printable;
		}

		/// <summary>
		/// 印刷データを受信済みの印刷可能なビュー、またはWeb画面か
		/// </summary>
		private bool ChkPrintData(DView v)
		{
			if(v is IPrintable)
				return ((IPrintable)v).ReceivePrintData;
			if(v is DWebView)
				return ((DWebView)v).ReceivePrintData;
			return false;
		}

		private void MenuPrintSettings_Click(object sender, EventArgs e)
		{
			this.PrintSettings_Click();
		}

		/// <summary>
		/// ページ設定：余白は PRINT_SETTINGS に保存する
		/// </summary>
		private void PrintSettings_Click()
		{
			// キャンセル時に元の設定が変わらないよう、複製をダイアログに渡す
			PageSettings ps = (PageSettings)this.PageSettings.Clone();
			// Windows のページ設定ダイアログはミリ表示の地域で余白(1/100インチ)をそのままミリとして
			// 表示するため、表示前にミリへ直す。Mono のダイアログは自分で換算するので直さない。
			if(Type.GetType("Mono.Runtime") == null && RegionInfo.CurrentRegion.IsMetric)
				InchMultiply(ps);

			PageSetupDialog dlg = new PageSetupDialog();
			dlg.PageSettings = ps;
			dlg.PrinterSettings = this.PrinterSettings;
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				this.mPageSettings = ps;
				SetPrintMargins(ps);
			}
		}

		private void MenuPrint_Click(object sender, EventArgs e)
		{
			this.Print_Click();
		}

		private void MenuPrintPreview_Click(object sender, EventArgs e)
		{
			this.PrintPreview_Click();
		}

		/// <summary>
		/// アクティブな画面の印刷
		/// </summary>
		private void Print_Click()
		{
			this.PrintActiveView(1);
		}

		/// <summary>
		/// アクティブな画面の印刷プレビュー
		/// </summary>
		private void PrintPreview_Click()
		{
			this.PrintActiveView(2);
		}

		/// <summary>
		/// アクティブな画面を印刷する
		/// </summary>
		/// <param name="mode">1:印刷 2:印刷プレビュー</param>
		private void PrintActiveView(int mode)
		{
			Form active = this.ActiveMdiChild;

			if(active is DPfNewsView)
			{
				// ニュース・市況は本文を取得してから印刷するので、取得後の HeadLinePrint() 呼出しまでモードを保持する
				mHeadLinePrintMode = mode;
				((DPfNewsView)active).HeadLinePrint(mode);
			}
			else if(active is IPrintable)
			{
				this.PrintDocumentExec(new IPrintable[] { (IPrintable)active }, active.Text, mode == 2, true);
			}
			else if(active is DWebView)
			{
				if(mode == 2)
					((DWebView)active).PrintPreview();
				else
					((DWebView)active).PrintPage();
			}
		}

		/// <summary>
		/// ニュース本文の取得後、アクティブなニュース画面を保持したモードで印刷する
		/// </summary>
		public void HeadLinePrint()
		{
			if(mHeadLinePrintMode != 0 && this.ActiveMdiChild is IPrintable)
				this.PrintDocumentExec(new IPrintable[] { (IPrintable)this.ActiveMdiChild }, this.ActiveMdiChild.Text, mHeadLinePrintMode == 2, true);
			mHeadLinePrintMode = 0;
		}

		/// <summary>
		/// 画面を1つの印刷ドキュメントで印刷、またはプレビューする。askPrinter の時はプリンタ選択ダイアログを出し、
		/// キャンセルされたら null を返す（登録印刷の自動印刷はダイアログを出さない）
		/// </summary>
		public DPrintDocumentEx PrintDocumentExec(IPrintable[] views, string documentName, bool previewFlg, bool askPrinter)
		{
			DPrintSettings ps = CreatePrintSettings();
			PrintPreviewDialog dialog = new PrintPreviewDialog();
			DPrintDocumentEx pd;

			if(previewFlg)
			{
				dialog.Icon = (Icon)this.Icon.Clone();
				pd = new DPrintDocumentEx(ps, dialog);
			}
			else
			{
				pd = new DPrintDocumentEx(ps);
			}
			pd.PrinterSettings = this.PrinterSettings;
			pd.PrinterSettings.Collate = true;
			pd.DefaultPageSettings = this.PageSettings;

			if(askPrinter)
			{
				PrintDialog printDlg = new PrintDialog();
				printDlg.Document = pd;
				PrintController controller = pd.PrintController;
				if(printDlg.ShowDialog() == DialogResult.Cancel)
					return null;
				// Mono の PrintDialog は OK で PrintController を状況ダイアログ付きに替え、プレビューはそれを
				// そのまま使ってプリンタへ印刷してしまうので元に戻す
				pd.PrintController = controller;
			}

			pd.PluralMode = false;
			pd.DocumentName = documentName;
			// ヘッダに最大ページ数を表示する
			pd.GetMaxPageMode = true;
			DPrintSettings.SetExColorMode(pd);
			foreach(IPrintable view in views)
				pd.Add(view);

			if(previewFlg)
			{
				dialog.Document = pd;
				dialog.Height = 600;
				dialog.Width = 700;
				dialog.StartPosition = FormStartPosition.CenterScreen;
				dialog.ShowInTaskbar = true;
				dialog.ShowDialog();
			}
			else
			{
				pd.Print();
			}
			return pd;
		}
		#endregion

		#region スナップショットメニュー
		/// <summary>
		/// ﾏｲﾎﾟｰﾄﾌｫﾘｵ登録･変更･削除
		/// </summary>
		private void mMenuSS_PortfolioSet_Click(object sender, EventArgs e)
		{
			DPfSSPortfolioSet dlg = new DPfSSPortfolioSet();
			if(dlg.ShowDialog() != DialogResult.OK)
				return;

			// 開いているポートフォリオ画面は新しい設定で作り直す
			foreach(DView v in DViewContainer.Instance.GetCategoryViewArray(DConstFormStatus.CATEGORY.SNAPSHOT))
			{
				if(v.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE || DSSView.ChkSnapShotType(v.FormStatus.SearchCode) != DSSView.SNAP_SHOT_TYPE.PORT_FOLIO)
					continue;

				DPfSSPortfolioFormStatus fstatus = new DPfSSPortfolioFormStatus(v.FormStatus.SearchCode, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
				DView view = fstatus.ReplaceView(v, this);
				if(view != null)
				{
					view.RequestStart();
					view.Show();
					SetMdiClientEvent(view);
				}
			}
		}
		#endregion

		#region チャートメニュー：ダウンロード
		/// <summary>
		/// ダウンロード実行
		/// </summary>
		private void MenuChartItemDownLoad_Click(object sender, EventArgs e)
		{
			if(NowDLing())
			{
				DSystemStatus.Instance.ShowMessage("ダウンロード中:\n現在ダウンロード中です。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			StartDLexe("-ed", DOWNLOADER_START_EVENT, mEventPtr);
		}

		/// <summary>
		/// データベースの最適化：最適化はダウンローダーが行うので、本体を終了する
		/// </summary>
		private void MenuChartItemDownLoadCompact_Click(object sender, EventArgs e)
		{
			if(NowDLing())
			{
				DSystemStatus.Instance.ShowMessage("ダウンロード中:\nダウンロード中はデータベースの最適化を実行できません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			DialogResult ret = DSystemStatus.Instance.ShowMessage("データベースの最適化を実行するには" +
				Application.ProductName + "を終了する必要があります。\n\n" +
				Application.ProductName + "を終了しますか？",
				Application.ProductName,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Information);
			if(ret == DialogResult.No)
				return;

			// 最適化後の再ログイン用に id/pw を一時保存する
			if(SaveTempId() == false)
				return;

			if(StartDLexe("-ec", COMPACT_START_EVENT, mEventPtr_Compact))
				this.Exit_Click(false);
		}

		/// <summary>
		/// ダウンロード設定
		/// </summary>
		private void MenuChartItemDownLoadSetting_Click(object sender, EventArgs e)
		{
			// 自動実行タイマーの再設定は DPfConfig が行う
			DPfConfig dlg = new DPfConfig(this);
			dlg.ShowDialog();
		}

		/// <summary>
		/// ダウンロード銘柄設定
		/// </summary>
		private void MenuChartItemDownLoadStockListSetting_Click(object sender, EventArgs e)
		{
			// ダウンロード中は設定できないので、ダウンロード中の mutex 名を渡す
			DPfDownLoadStockList dlg = new DPfDownLoadStockList(MUTEX_NAME_DOWNLOADING);
			dlg.ShowDialog();
		}

		/// <summary>
		/// ダウンローダーを起動する。起動中ならイベントで処理の開始を知らせる
		/// </summary>
		/// <param name="arg">起動引数（-eda:自動ダウンロード、-eca:自動最適化 など）</param>
		/// <param name="eventName">起動中のダウンローダーに知らせるイベント名</param>
		/// <param name="eventPtr">作成済みのイベント（無ければ IntPtr.Zero）</param>
		/// <returns>起動または通知できた時 true</returns>
		private bool StartDLexe(string arg, string eventName, IntPtr eventPtr)
		{
			Mutex mutexDL = new Mutex(false, MUTEX_NAME_DOWNLOADER);
			if(mutexDL.WaitOne(0, false) == false)
			{
				// ダウンローダー起動中：イベントをセットして処理を開始させる
				mutexDL.Close();
				IntPtr ev = eventPtr;
				if(ev == IntPtr.Zero)
					ev = CreateEvent(IntPtr.Zero, false, false, eventName);
				SetEvent(ev);
				if(ev != eventPtr)
					CloseHandle(ev);
				return true;
			}
			mutexDL.ReleaseMutex();
			mutexDL.Close();

			try
			{
				Process.Start(Application.StartupPath + @"\" + DOWNLOADER_EXE_NAME, arg);
			}
			catch(System.Exception)
			{
				DSystemStatus.Instance.ShowMessage("セットアップエラー:\nダウンローダーが正しくセットアップされていない可能性があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}
		#endregion
	}
}
