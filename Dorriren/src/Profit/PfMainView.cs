using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dorriren.Core;
using System.Threading;

namespace Dorriren.Profit
{
    public partial class DPfMainView : DSubMenuView
    {
        // ProFit設定ファイル(共通)
        public struct ChartDataBuf
        {
            public string LayoutName;
            public int layoutNum;
        }

        public struct LayoutDataBuf
        {
            public string LayoutName;
            public int layoutNum;
        }

        public struct IconDataBuf
        {
            public int No;
            public main_menu MainIndex;
            public string SubIndex;
            public string DispName;
        }

        public struct DLSettings
        {
            public string chart_down;
            public System.DateTime chart_downtime;
            public string chart_notice;
            public string chart_check;
            public System.DateTime chart_lastdate;
            public string compact_flag;
            public System.DateTime compact_time;
            public string compact_cycle;
            public string compact_notice;
            public System.DateTime compact_lastdate;
        }


public enum main_menu
		{
			nothing = 0,
			snapshot,
			chart,
			entry
		}

		public enum FONT_ORDER
		{
			NOTHING = 0,
			SNAP_SHOT,
			PLICE_LIST,
			NEWS,
			MARKET,
			KEHAI,
			MAX_COUNT
		}
		// ProFit設定ファイル(共通)
		public static ChartDataBuf[] ChartData = new ChartDataBuf[0];
		public static LayoutDataBuf[] LayoutData = new LayoutDataBuf[0];
		public static IconDataBuf[] IconData = new IconDataBuf[5];


		private struct NextStockBuf
		{
			public string  stockCode;
			public string  stcokName;
			public string  tradeType;
			public string  unit;
		}

		private struct ProfitFont
		{
			public string font_name;
			public float font_size;
			public System.Drawing.FontStyle font_style;
		}

		private static DPfMainView mMainView = null;

		public DView NavigateTradeWeb(DMenuItemEx m, string prms)
		{
			DView view = new DView();			// Web画面
			view = DPfWebFormStatus.ReNavigate2(m, prms, DConstFormStatus.CATEGORY.WEBTRADE);
			if (view == null)
			{
				// 開いているチャート画面の数を取得する
				int count = 0;
				DViewContainer container = DViewContainer.Instance;
				{
					foreach (DView v in container)
					{
						if (v.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.NOMAL)
							count++;

						if (count >= DSystemStatus.Instance.MaxOpenCountTotal)
						{
							DSystemStatus.Instance.ShowMessage("最大表示数:\n開きすぎています。どれか閉じてください。",
								System.Windows.Forms.Application.ProductName,
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Warning
							);
							return(null);
						}
					}
				}

				// 開いているチャート画面の中にパネルが同じ内容のウインドウがあるか探す
				if (this.CheckMdiChildren(DConstFormStatus.CATEGORY.WEBTRADE) == true)
				{
					view = DPfWebFormStatus.ReNavigate2(m, prms, DConstFormStatus.CATEGORY.WEBTRADE);
					this.MdiListRenew();
				}
			}

			if (view == null)
			{
				DPfWebTradeFormStatus fstatus = new DPfWebTradeFormStatus(m.SearchCode, prms, m.MenuName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
				view = (DView)fstatus.CreateView(this);

				if (view != null)
				{
					view.Show();
					
					string prm1;
					prm1  = "1";

					DPfWebFormStatus.SetFormSize(m.SearchCode, view, prm1);
					((DPfWebView)view).Navigate();
					SetMdiClientEvent(view);
					view.WindowState = view.FormStatus.WindowState;
				}
			}
			if (mMenuWindowAutoOrderly.Checked) AutoOrderlyExec();

			return(view);
		}

		public bool CheckMdiChildren(DConstFormStatus.CATEGORY category)
		{
			if (MdiChildren.Length > 0)
			{
				for (int i = 0; i < MdiChildren.Length; i++)
				{
					DView view = (DView)MdiChildren[i];

					if (view.FormStatus.Category == DConstFormStatus.CATEGORY.WEBTRADE)
					{
						DViewContainer.Instance.Add(view);
						return(true);
					}
				}
			}
			return(false);
		}

		// ----------------------------------------
		//     ＦＯＮＴをセットする
		// ----------------------------------------
		private Font FontSet(ProfitFont setFont)	// 第１パラメータ
		{

			// 設定ファイルから取得した ＦＯＮＴ 初期化
			if ((setFont.font_name == null) || (setFont.font_name == ""))
				return(null);

			// 設定ファイルから取得した ＦＯＮＴのサイズの数 初期化
			if (setFont.font_size <= 0)
				return(null);

			System.Drawing.GraphicsUnit name = System.Drawing.GraphicsUnit.Point;
			Font fnt = new Font(setFont.font_name, setFont.font_size, setFont.font_style, name, (byte)128);

			return(fnt);
		}

		// ----------------------------------------
		//     ユーザID・パスワードを組み替える
		// ----------------------------------------
		private string Recombination()
		{
			string mixed = "";
			string result = "";
			string userId = DSystemStatus.Instance.UserID;
			string password = DSystemStatus.Instance.Password;

			// 変換テーブル
			string[] tables = new string[]
			{
				"SUBSTITUTION_TABLE_0_PLACEHOLDER",
				"SUBSTITUTION_TABLE_1_PLACEHOLDER",
				"SUBSTITUTION_TABLE_2_PLACEHOLDER"
			};

			// ユーザIDを後ろから、パスワードを前から交互に並べる
			for (int i = 0; i < 8; i++)
				mixed += userId.Substring(7 - i, 1) + password.Substring(i, 1);

			// 使用する変換テーブルを選ぶ
			int tableNo = new System.Random().Next(0, 3);

			for (int i = 0; i < mixed.Length; i++)
			{
				char c = mixed[i];
				int index = 0;
				if ('a' <= c && c <= 'z')
					index = c - 'a';
				else if ('A' <= c && c <= 'Z')
					index = c - 'A' + 26;
				else if ('0' <= c && c <= '9')
					index = c - '0' + 52;

				result += tables[tableNo][index];
			}

			// 先頭にテーブル番号を付ける
			return(tableNo.ToString() + result);
		}

		// 切替
		public void SetMdiClientEvent(DView view)
		{
			MdiClient mc = mDockingInfo.GetMdiClient(this);
			foreach (System.Windows.Forms.Form form in mc.MdiChildren)
			{
				DView tmp = (DView)form;
				if (view.Equals(tmp))
				{
					tmp.Move				+= new System.EventHandler(this.FormMdiChildMove);
					tmp.Resize				+= new System.EventHandler(this.FormMdiChildResize);
					tmp.ExitSizeMove		+= new System.EventHandler(this.FormMdiChildExitSizeMove);
				}
			}

		}
		public void DelMdiClientEvent(DView view)
		{
			MdiClient mc = mDockingInfo.GetMdiClient(this);
			foreach (System.Windows.Forms.Form form in mc.MdiChildren)
			{
				DView tmp = (DView)form;
				if (view.Equals(tmp))
				{
					tmp.Move				-= new System.EventHandler(this.FormMdiChildMove);
					tmp.Resize				-= new System.EventHandler(this.FormMdiChildResize);
					tmp.ExitSizeMove		-= new System.EventHandler(this.FormMdiChildExitSizeMove);
				}
			}

		}

		private void FormMdiChildMove(Object sender, System.EventArgs e)
		{
			if (mMenuWindowDocking.Checked)
				mDockingInfo.FormSizeMove((DView)sender);
		}
		private void FormMdiChildResize(Object sender, System.EventArgs e)
		{
            if (mMenuWindowDocking.Checked)
                mDockingInfo.FormSizeMove((DView)sender);
		}
		private void FormMdiChildExitSizeMove(Object sender, System.EventArgs e)
		{
            if (mMenuWindowDocking.Checked)
                mDockingInfo.FormExitSizeMove((DView)sender);
        }

        // 自動実行
        private class TickerThread
        {
			private const string MUTEX_NAME_TICKER     = "Ticker_Profit_Application_2002_07_22_18_20";
			private const string MUTEX_NAME_TICKER_FX  = "Ticker_ProfitFX_Application_2002_07_22_18_20";
			private const string MUTEX_NAME_TICKER_SX  = "Ticker_ProfitSX_Application_2002_07_22_18_20";

			private int number;

			public TickerThread(int no)
			{
				number = no;
			}

			public void Run()
			{
				for (;;)
				{
					bool exist = true;

					System.Threading.Thread.Sleep(number);

					// ティッカー起動中は起動しない
					DViewContainer container = DViewContainer.Instance;
					foreach (DView view in container)
						if (view.FormStatus.Category == DConstFormStatus.CATEGORY.TICKER)
						{
							exist = false;
							break;
						}

					System.Threading.Mutex hMutexMain = new System.Threading.Mutex(false, MUTEX_NAME_TICKER);

					switch (System.Windows.Forms.Application.ProductName)
					{
						case TITLE_FX :
							hMutexMain = new System.Threading.Mutex(false, MUTEX_NAME_TICKER_FX);
							break;
						case "e-profit SX" :
							hMutexMain = new System.Threading.Mutex(false, MUTEX_NAME_TICKER_SX);
							break;
						default:
							break;
					}

					if (hMutexMain.WaitOne(0, false) == false)
					{
						if (exist)
						{
                            
							if (DPfMainView.mMainView != null && DPfMainView.mMainView.mShowTicker != null)
							{
								IAsyncResult invoke = DPfMainView.mMainView.BeginInvoke(DPfMainView.mMainView.mShowTicker);
								DPfMainView.mMainView.EndInvoke(invoke);
                            }
						}
					}
					hMutexMain.Close();
				}
			}
		}

		private delegate void ShowTickerHandler();
		private delegate void ShowMainViewHandler();

		private class AnotherThread
		{
			private int number;
			public AnotherThread(int no) { number = no; }
			public void Run()
			{
				for (;;)
				{
					System.Threading.Thread.Sleep(number);

                    System.Threading.Mutex hMutexMain = new System.Threading.Mutex(false, MUTEX_NAME_ANOTHER_BODY);
					if (hMutexMain.WaitOne(0, false) == false)
					{
                        if (DPfMainView.mMainView != null && DPfMainView.mMainView.mShowMainView != null)
						{
							IAsyncResult invoke = DPfMainView.mMainView.BeginInvoke(DPfMainView.mMainView.mShowMainView);
							DPfMainView.mMainView.EndInvoke(invoke);
                        }
					}
                    hMutexMain.Close();
				}
			}
		}
	}
}
