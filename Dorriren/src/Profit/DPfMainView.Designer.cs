using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Runtime.InteropServices;	// DllImport

using Dorriren.Core;

namespace Dorriren.Profit
{
public partial class DPfMainView : Dorriren.Core.DSubMenuView
{

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfMainView));
		this.tlBarMain = new System.Windows.Forms.ToolBar();
		this.tlBtnPrint = new System.Windows.Forms.ToolBarButton();
		this.tlBtnPreview = new System.Windows.Forms.ToolBarButton();
		this.tlSep1 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnPEntry = new System.Windows.Forms.ToolBarButton();
		this.tlSep2 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnCopy = new System.Windows.Forms.ToolBarButton();
		this.tlSep3 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnFont = new System.Windows.Forms.ToolBarButton();
		this.tlBtnFontL = new System.Windows.Forms.ToolBarButton();
		this.tlBtnFontS = new System.Windows.Forms.ToolBarButton();
		this.tlSep4 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnCalendar = new System.Windows.Forms.ToolBarButton();
		this.tlBtnPreData = new System.Windows.Forms.ToolBarButton();
		this.tlBtnNextData = new System.Windows.Forms.ToolBarButton();
		this.tlBtnLastData = new System.Windows.Forms.ToolBarButton();
		this.tlSep5 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnSPre = new System.Windows.Forms.ToolBarButton();
		this.tlBtnSNext = new System.Windows.Forms.ToolBarButton();
		this.tlBtnOPre = new System.Windows.Forms.ToolBarButton();
		this.tlBtnONext = new System.Windows.Forms.ToolBarButton();
		this.tlSep6 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnFourPrice = new System.Windows.Forms.ToolBarButton();
		this.tlBtnSaya = new System.Windows.Forms.ToolBarButton();
		this.tlBtnVolume = new System.Windows.Forms.ToolBarButton();
		this.tlBtnMatchV = new System.Windows.Forms.ToolBarButton();
		this.tlSep7 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnTrade1 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnTrade2 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnTrade3 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnTrade4 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnTrade5 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnTrade6 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnTrade7 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnTrade8 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnTrade9 = new System.Windows.Forms.ToolBarButton();
		this.tlSep8 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnChart = new System.Windows.Forms.ToolBarButton();
		this.tlBtnUnC = new System.Windows.Forms.ToolBarButton();
		this.tlBtnSayaC = new System.Windows.Forms.ToolBarButton();
		this.tlSep9 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnCBSetting = new System.Windows.Forms.ToolBarButton();
		this.tlBtnCB1 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnCB2 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnCB3 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnCB4 = new System.Windows.Forms.ToolBarButton();
		this.tlBtnCB5 = new System.Windows.Forms.ToolBarButton();
		this.imgLstMain_L = new System.Windows.Forms.ImageList(this.components);
		this.imgLstMain_S = new System.Windows.Forms.ImageList(this.components);
		this.timerDL = new System.Windows.Forms.Timer(this.components);
		this.timerCPT = new System.Windows.Forms.Timer(this.components);
		this.imgLstMain_L_Fx = new System.Windows.Forms.ImageList(this.components);
		this.pnlTarget = new System.Windows.Forms.PictureBox();
		this.pnlTargetLine = new System.Windows.Forms.Panel();
		this.SuspendLayout();
		//
		// tlBarMain
		//
		this.tlBarMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					 this.tlBtnPrint,
																					 this.tlBtnPreview,
																					 this.tlSep1,
																					 this.tlBtnPEntry,
																					 this.tlSep2,
																					 this.tlBtnCopy,
																					 this.tlSep3,
																					 this.tlBtnFont,
																					 this.tlBtnFontL,
																					 this.tlBtnFontS,
																					 this.tlSep4,
																					 this.tlBtnCalendar,
																					 this.tlBtnPreData,
																					 this.tlBtnNextData,
																					 this.tlBtnLastData,
																					 this.tlSep5,
																					 this.tlBtnSPre,
																					 this.tlBtnSNext,
																					 this.tlBtnOPre,
																					 this.tlBtnONext,
																					 this.tlSep6,
																					 this.tlBtnFourPrice,
																					 this.tlBtnSaya,
																					 this.tlBtnVolume,
																					 this.tlBtnMatchV,
																					 this.tlSep7,
																					 this.tlBtnTrade1,
																					 this.tlBtnTrade2,
																					 this.tlBtnTrade3,
																					 this.tlBtnTrade4,
																					 this.tlBtnTrade5,
																					 this.tlBtnTrade6,
																					 this.tlBtnTrade7,
																					 this.tlBtnTrade8,
																					 this.tlBtnTrade9,
																					 this.tlSep8,
																					 this.tlBtnChart,
																					 this.tlBtnUnC,
																					 this.tlBtnSayaC,
																					 this.tlSep9,
																					 this.tlBtnCBSetting,
																					 this.tlBtnCB1,
																					 this.tlBtnCB2,
																					 this.tlBtnCB3,
																					 this.tlBtnCB4,
																					 this.tlBtnCB5});
		this.tlBarMain.Name = "tlBarMain";
		this.tlBarMain.ImageList = this.imgLstMain_L;
		this.tlBarMain.ButtonSize = new System.Drawing.Size(15, 15);
		this.tlBarMain.DropDownArrows = true;
		this.tlBarMain.Size = new System.Drawing.Size(292, 411);
		this.tlBarMain.TabIndex = 1;
		this.tlBarMain.ShowToolTips = true;
		this.tlBarMain.CausesValidation = false;
		//
		// tlBtnPrint
		//
		this.tlBtnPrint.ToolTipText = "印刷";
		this.tlBtnPrint.ImageIndex = 22;
		//
		// tlBtnPreview
		//
		this.tlBtnPreview.ToolTipText = "印刷ﾌﾟﾚﾋﾞｭｰ";
		this.tlBtnPreview.ImageIndex = 23;
		//
		// tlSep1
		//
		this.tlSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		//
		// tlBtnPEntry
		//
		this.tlBtnPEntry.ToolTipText = "登録印刷";
		this.tlBtnPEntry.ImageIndex = 24;
		//
		// tlSep2
		//
		this.tlSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		//
		// tlBtnCopy
		//
		this.tlBtnCopy.ToolTipText = "コピー";
		this.tlBtnCopy.ImageIndex = 9;
		//
		// tlSep3
		//
		this.tlSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		//
		// tlBtnFont
		//
		this.tlBtnFont.ToolTipText = "フォント設定";
		this.tlBtnFont.ImageIndex = 14;
		//
		// tlBtnFontL
		//
		this.tlBtnFontL.ToolTipText = "大";
		this.tlBtnFontL.ImageIndex = 15;
		//
		// tlBtnFontS
		//
		this.tlBtnFontS.ToolTipText = "小";
		this.tlBtnFontS.ImageIndex = 16;
		//
		// tlSep4
		//
		this.tlSep4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		//
		// tlBtnCalendar
		//
		this.tlBtnCalendar.ToolTipText = "カレンダー";
		this.tlBtnCalendar.ImageIndex = 10;
		//
		// tlBtnPreData
		//
		this.tlBtnPreData.ToolTipText = "前営業日";
		this.tlBtnPreData.ImageIndex = 11;
		//
		// tlBtnNextData
		//
		this.tlBtnNextData.ToolTipText = "翌営業日";
		this.tlBtnNextData.ImageIndex = 13;
		//
		// tlBtnLastData
		//
		this.tlBtnLastData.ToolTipText = "最新";
		this.tlBtnLastData.ImageIndex = 12;
		//
		// tlSep5
		//
		this.tlSep5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		//
		// tlBtnSPre
		//
		this.tlBtnSPre.ToolTipText = "同一取引所他銘柄前";
		this.tlBtnSPre.ImageIndex = 0;
		//
		// tlBtnSNext
		//
		this.tlBtnSNext.ToolTipText = "同一取引所他銘柄次";
		this.tlBtnSNext.ImageIndex = 1;
		//
		// tlBtnOPre
		//
		this.tlBtnOPre.ToolTipText = "他取引所同一銘柄前";
		this.tlBtnOPre.ImageIndex = 2;
		//
		// tlBtnONext
		//
		this.tlBtnONext.ToolTipText = "他取引所同一銘柄次";
		this.tlBtnONext.ImageIndex = 3;
		//
		// tlSep6
		//
		this.tlSep6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		//
		// tlBtnFourPrice
		//
		this.tlBtnFourPrice.ToolTipText = "４本値";
		this.tlBtnFourPrice.ImageIndex = 17;
		//
		// tlBtnSaya
		//
		this.tlBtnSaya.ToolTipText = "サヤ";
		this.tlBtnSaya.ImageIndex = 18;
		//
		// tlBtnVolume
		//
		this.tlBtnVolume.ToolTipText = "出来高";
		this.tlBtnVolume.ImageIndex = 19;
		//
		// tlBtnMatchV
		//
		this.tlBtnMatchV.ToolTipText = "取組高";
		this.tlBtnMatchV.ImageIndex = 20;
		//
		// tlSep7
		//
		this.tlSep7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		//
		// tlBtnTrade1
		//
		this.tlBtnTrade1.ImageIndex = 28;
		//
		// tlBtnTrade2
		//
		this.tlBtnTrade2.ImageIndex = 29;
		//
		// tlBtnTrade3
		//
		this.tlBtnTrade3.ImageIndex = 30;
		//
		// tlBtnTrade4
		//
		this.tlBtnTrade4.ImageIndex = 31;
		//
		// tlBtnTrade5
		//
		this.tlBtnTrade5.ImageIndex = 32;
		//
		// tlBtnTrade6
		//
		this.tlBtnTrade6.ImageIndex = 33;
		//
		// tlBtnTrade7
		//
		this.tlBtnTrade7.ImageIndex = 34;
		//
		// tlBtnTrade8
		//
		this.tlBtnTrade8.ImageIndex = 35;
		//
		// tlBtnTrade9
		//
		this.tlBtnTrade9.ImageIndex = 36;
		//
		// tlSep8
		//
		this.tlSep8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		//
		// tlBtnChart
		//
		this.tlBtnChart.ImageIndex = 25;
		//
		// tlBtnUnC
		//
		this.tlBtnUnC.ImageIndex = 27;
		//
		// tlBtnSayaC
		//
		this.tlBtnSayaC.ImageIndex = 26;
		//
		// tlSep9
		//
		this.tlSep9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		//
		// tlBtnCBSetting
		//
		this.tlBtnCBSetting.ToolTipText = "カスタマイズボタン設定";
		this.tlBtnCBSetting.ImageIndex = 21;
		//
		// tlBtnCB1
		//
		this.tlBtnCB1.ToolTipText = "カスタマイズ１";
		this.tlBtnCB1.ImageIndex = 4;
		//
		// tlBtnCB2
		//
		this.tlBtnCB2.ToolTipText = "カスタマイズ２";
		this.tlBtnCB2.ImageIndex = 5;
		//
		// tlBtnCB3
		//
		this.tlBtnCB3.ToolTipText = "カスタマイズ３";
		this.tlBtnCB3.ImageIndex = 6;
		//
		// tlBtnCB4
		//
		this.tlBtnCB4.ToolTipText = "カスタマイズ４";
		this.tlBtnCB4.ImageIndex = 7;
		//
		// tlBtnCB5
		//
		this.tlBtnCB5.ToolTipText = "カスタマイズ５";
		this.tlBtnCB5.ImageIndex = 8;
		//
		// imgLstMain_L
		//
		this.imgLstMain_L.ImageSize = new System.Drawing.Size(28, 28);
		this.imgLstMain_L.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstMain_L.ImageStream")));
		this.imgLstMain_L.TransparentColor = System.Drawing.Color.Transparent;
		this.imgLstMain_L.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
		//
		// imgLstMain_S
		//
		this.imgLstMain_S.ImageSize = new System.Drawing.Size(16, 16);
		this.imgLstMain_S.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstMain_S.ImageStream")));
		this.imgLstMain_S.TransparentColor = System.Drawing.Color.Transparent;
		this.imgLstMain_S.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
		//
		// timerDL
		//
		this.timerDL.Interval = 30000;
		this.timerDL.Tick += new System.EventHandler(this.timerDL_Tick);
		//
		// timerCPT
		//
		this.timerCPT.Interval = 30000;
		this.timerCPT.Tick += new System.EventHandler(this.timerCPT_Tick);
		//
		// imgLstMain_L_Fx
		//
		this.imgLstMain_L_Fx.ImageSize = new System.Drawing.Size(28, 28);
		this.imgLstMain_L_Fx.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstMain_L_Fx.ImageStream")));
		this.imgLstMain_L_Fx.TransparentColor = System.Drawing.Color.Transparent;
		this.imgLstMain_L_Fx.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
		//
		// pnlTarget
		//
		this.pnlTarget.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192)));
		this.pnlTarget.Location = new System.Drawing.Point(236, 240);
		this.pnlTarget.Name = "pnlTarget";
		this.pnlTarget.Size = new System.Drawing.Size(26, 26);
		this.pnlTarget.TabIndex = 3;
		this.pnlTarget.TabStop = false;
		//
		// pnlTargetLine
		//
		this.pnlTargetLine.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(192)), ((System.Byte)(192)));
		this.pnlTargetLine.Location = new System.Drawing.Point(220, 224);
		this.pnlTargetLine.Name = "pnlTargetLine";
		this.pnlTargetLine.Size = new System.Drawing.Size(64, 1);
		this.pnlTargetLine.TabIndex = 5;
		//
		// DPfMainView
		//
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
		this.ClientSize = new System.Drawing.Size(292, 273);
		this.Controls.AddRange(new System.Windows.Forms.Control[] {
																	  this.pnlTargetLine,
																	  this.pnlTarget,
																	  this.tlBarMain});
		this.Name = "DPfMainView";
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.IsMdiContainer = true;
		this.NowCursor = 11;
		this.VisibleChanged += new System.EventHandler(this.FormVisibleChanged);
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormKeyDown);
		this.Resize += new System.EventHandler(this.FormResize);
		this.MdiChildWindowStateChanged += new Dorriren.Core.WindowStateChangedEventHandler(this.FormMdiChildWindowStateChanged);
		this.Closing += new System.ComponentModel.CancelEventHandler(this.FormClosing);
		this.MdiChildLoad += new System.EventHandler(this.FormMdiChildLoad);
		this.MdiChildClosed += new System.EventHandler(this.FormMdiChildClosed);
		this.Load += new System.EventHandler(this.FormLoad);
		this.MdiChildActivate += new System.EventHandler(this.FormMdiChildActivate);
		this.ResumeLayout(false);
	}


	/*****************************************************************************
	 * AutoUpGradeﾌﾟﾛｸﾞﾗﾑの起動
	 *
	 * 備　考   ：  
	*****************************************************************************/
	private void DoAutoUpGrade()
	{
		System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

		Mutex myMutex = new Mutex(false, DPfMainView.MUTEX_NAME_AUTOUPGRADE);

		if(myMutex.WaitOne(0,false))
		{
			// mutex はリリースしておく
			myMutex.Close();

			try
			{
				// 起動引数の作成
				string argList;

				// システムの実行ﾌｧｲﾙ情報の取得
				System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

				// 引数リスト
				// ====================================================================
				// ① ユーザＩＤ
				// ② "-" （パスワードはコマンドラインに載せず、標準入力で渡す）
				// ③ 自動バージョンアップ画面モード
				// ④ ログインURL
				// ⑤ 引数文字列 ( ファイル名*起動引数 をダブルクォートで括ったもの)
				// ====================================================================
				string tempName = "";

				argList 
					= DSystemStatus.Instance.UserID			// ①  ユーザＩＤ
					+ " -"					// ②  パスワードは標準入力で渡す
					+ " " + ((DPfSystemStatus)DSystemStatus.Instance).AutoUpGradeViewMode		// ③
					+ " " + ((DPfSystemStatus)DSystemStatus.Instance).LoginUrl		// ④
					+ " \"" + tempName				// ⑤
					+ "*"
					+ this.mArgumentStr
					+ "\"";

				//プロセスを起動する
				Process p = Process.Start(new ProcessStartInfo(Application.StartupPath + @"\AutoUpGrade.exe", argList) { UseShellExecute = false, RedirectStandardInput = true });
				p.StandardInput.WriteLine(DSystemStatus.Instance.Password);
				p.StandardInput.Close();

				ExitSystem();

				// 終了（起動中のフォームの Load から呼ばれるため、プロセスをここで終える）
				Environment.Exit(0);
			}
			catch (System.Exception)
			{
				Dorriren.Core.DSystemStatus.Instance.ShowMessage("セットアップエラー:\n自動バージョンアップが正しくセットアップされていない可能性があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		else
		{
			myMutex.Close();
		}
	}	// 自動バージョンアップ処理


	/*****************************************************************************
	 * 次のサイズのｻｲｽﾞを取得
	 *
	 * 備　考   ：  
	*****************************************************************************/
	private System.Drawing.Font GetNextFont(System.Drawing.Font currentFont, bool nextFlg)
	{
		// 現フォント
		String moji = currentFont.Name;
		float	h	= currentFont.Size;
		FontStyle fs = currentFont.Style;
		
		// 現フォントが配列内で何番目か
		for(int i=0;i<DPfMainView.mFontSize.Length;i++)
		{
			// 現フォント hが配列に合ったらループ抜ける
			// 小数点以下は無視
			if(System.Math.Floor(DPfMainView.mFontSize[i]) >= System.Math.Floor(currentFont.Size))
			{
				// 現ﾌｫﾝﾄｻｲｽﾞが一番小さかった場合は大きさを変更する
				if(i == 0)
				{
					if(nextFlg)
					{
						h = DPfMainView.mFontSize[i+1];
					}
					else
					{
						h = DPfMainView.mFontSize[i];
					}

					break;
				}
				// 現ﾌｫﾝﾄｻｲｽﾞが、最大だった場合は大きさを変更しない
				else if(i == DPfMainView.mFontSize.Length - 1)
				{
					if(nextFlg)
					{
						h = DPfMainView.mFontSize[i];
					}
					else
					{

						h = DPfMainView.mFontSize[i-1];
					}

					break;
				}
				else
				{
					if(nextFlg)
					{
						h = DPfMainView.mFontSize[i+1];
					}
					else
					{
						h = DPfMainView.mFontSize[i-1];
					}

					break;
				}
			}
		}

		// 新フォントの作成
		currentFont = new System.Drawing.Font(moji, h, fs, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));

		// 新フォント返却
		return currentFont;
	}	// 次のサイズのｻｲｽﾞを取得


	/*****************************************************************************
	 * チェック
	 *
	 * 備　考   ：  
	*****************************************************************************/
	private bool ChkFontLS(System.Drawing.Font currentFont, bool lsFlg)
	{
		// 現フォントﾃﾞｰﾀ
		float	currentHeight	= currentFont.Size;
		
		// 現フォントが配列内で何番目か
		for(int i=0; i<DPfMainView.mFontSize.Length; i++)
		{
			// 現フォント hが配列に合ったらループ抜ける
			// 小数点以下は無視
			if(System.Math.Floor(DPfMainView.mFontSize[i]) >= System.Math.Floor(currentFont.Size))
			{
				if(i == 0)
				{
					if(!lsFlg && System.Math.Floor(DPfMainView.mFontSize[i]) == System.Math.Floor(currentHeight))
					{
						return false;
					}
				}
				else if(i == DPfMainView.mFontSize.Length - 1)
				{
					if(lsFlg && Math.Floor(DPfMainView.mFontSize[i]) == System.Math.Floor(currentHeight))
					{
						return false;
					}
				}
				else
				{
					return true;
				}
			}
		}

		return true;
	}	// チェック


	/*****************************************************************************
	 * フォント情報取得
	 *
	 * 備　考   ：  
	*****************************************************************************/
	private void GetFontSettings()
	{
		// フォント設定ﾃｰﾌﾞﾙ接続＆読み込み
		try
		{
			using(OleDbConnection lconnsnap = Dorriren.Core.DSystemStatus.Instance.ADOConnectUserMDB())
			{
				// ｺﾏﾝﾄﾞ作成
				OleDbCommand lcmd = lconnsnap.CreateCommand();

				// ﾃｷｽﾄ作成
				string sqlwork;
				sqlwork  = "";
				sqlwork += "SELECT ";
				sqlwork += "z_order, ";
				sqlwork += "parameter, ";
				sqlwork += "item ";
				sqlwork += "FROM ";
				sqlwork += "FONT_SETTINGS ";
				sqlwork += "ORDER BY ";
				sqlwork += "z_order ";
				lcmd.CommandText = sqlwork;

				// ﾃﾞｰﾀﾘｰﾀﾞｰ
				using(OleDbDataReader ldr = lcmd.ExecuteReader())
				{
					// ﾌｫﾝﾄ格納の配列
					ArrayList fontary = new ArrayList();

					// ﾌｫﾝﾄ格納の構造体
					ProfitFont pf;
					pf = new ProfitFont();

					// 最初のﾌｫﾝﾄｵｰﾀﾞｰ
					int iOrder = 1;

					// ﾌｫﾝﾄｵｰﾀﾞｰ 一時
					int iTempOrder = 0;

					// ﾊﾟﾗﾒｰﾀ名 一時
					string tempParam = "";

					// 初期化
					mFontSnap = this.FontSet(pf);
					mFontPL = this.FontSet(pf);
					mFontNews = this.FontSet(pf);
					mFontMarket = this.FontSet(pf);
					mFontKehai = this.FontSet(pf);

					// 読み込み
					while (ldr.Read())
					{
						// ﾌｫﾝﾄｵｰﾀﾞｰ
						if(!ldr.IsDBNull(0)) iTempOrder = ldr.GetInt16(0);
					
						// ﾌｫﾝﾄｵｰﾀﾞｰの変化時、切り替り
						if(iOrder != iTempOrder)
						{
							// ﾒｲﾝ画面
							switch((FONT_ORDER)iOrder)
							{
								case FONT_ORDER.SNAP_SHOT:
									mFontSnap = this.FontSet(pf);
									break;
								case FONT_ORDER.PLICE_LIST:
									mFontPL = this.FontSet(pf);
									break;
								case FONT_ORDER.NEWS:
									mFontNews = this.FontSet(pf);
									break;
								case FONT_ORDER.MARKET:
									mFontMarket = this.FontSet(pf);
									break;
								case FONT_ORDER.KEHAI:
									mFontKehai = this.FontSet(pf);
									break;
							}
							
							iOrder = iTempOrder;
						}

						// ﾊﾟﾗﾒｰﾀ名
						if(!ldr.IsDBNull(1)) tempParam = ldr.GetString(1).Trim();

						// 値
						if(!ldr.IsDBNull(2))
						{
							switch(tempParam)
							{
								// ﾌｫﾝﾄ名
								case "font_name":
									pf.font_name = ldr.GetString(2).Trim();
									break;
								// ﾌｫﾝﾄｻｲｽﾞ
								case "font_size":
									pf.font_size = (float)System.Convert.ToDouble(ldr.GetString(2).Trim());
									break;
								// ﾌｫﾝﾄｽﾀｲﾙ
								case "font_style":
									pf.font_style = (System.Drawing.FontStyle)System.Convert.ToInt16(ldr.GetString(2).Trim());
									break;
							}
						}
					}

					// 切り替り
					// ﾒｲﾝ画面
					switch((FONT_ORDER)iOrder)
					{
						case FONT_ORDER.SNAP_SHOT:
							mFontSnap = this.FontSet(pf);
							break;
						case FONT_ORDER.PLICE_LIST:
							mFontPL = this.FontSet(pf);
							break;
						case FONT_ORDER.NEWS:
							mFontNews = this.FontSet(pf);
							break;
						case FONT_ORDER.MARKET:
							mFontMarket = this.FontSet(pf);
							break;
						case FONT_ORDER.KEHAI:
							mFontKehai = this.FontSet(pf);
							break;
					}
					
					// 切断
					ldr.Close();
				}

				// 切断
				lconnsnap.Close();
			}
		}
		catch (OleDbException e)
		{
			DSystemStatus.Instance.ErrorExitSystem(e);
			DialogResult = DialogResult.Cancel;
		}
	}


	/*****************************************************************************
	 * フォント情報更新
	 *
	 * 備　考   ：  
	*****************************************************************************/
	private void SetFontSettings()
	{
		// DBとの接続
		using(OleDbConnection oraDB = Dorriren.Core.DSystemStatus.Instance.ADOConnectUserMDB())
		{
			try
			{
				// ｺﾏﾝﾄﾞ作成
				OleDbCommand lcmd = oraDB.CreateCommand();

				// 読み込み前のﾃﾞｰﾀ削除
				lcmd.CommandText = "DELETE FROM FONT_SETTINGS";
				lcmd.ExecuteNonQuery();	// SQlのExecuteを実行する	

				for(int i=1; i<=6; i++)
				{
					Font fo;

					// ﾌｫﾝﾄの設定
					switch((FONT_ORDER)i)
					{
						case FONT_ORDER.SNAP_SHOT:
							fo = mFontSnap;
							break;
						case FONT_ORDER.PLICE_LIST:
							fo = mFontPL;
							break;
						case FONT_ORDER.NEWS:
							fo = mFontNews;
							break;
						case FONT_ORDER.MARKET:
							fo = mFontMarket;
							break;
						case FONT_ORDER.KEHAI:
							fo = mFontKehai;
							break;
						default:
							return;
					}
					
					if(fo != null)
					{
						// ﾌｫﾝﾄ名
						string lsqlwork;
						lsqlwork  = "";
						lsqlwork += "INSERT INTO FONT_SETTINGS(z_order, parameter, item) ";
						lsqlwork += "VALUES(" + i + ", 'font_name ', ?)";
						lcmd.CommandText = lsqlwork;
						lcmd.Parameters.Clear();
						lcmd.Parameters.AddWithValue("@item", fo.Name);
						lcmd.ExecuteNonQuery();	// SQlのExecuteを実行する	
					
						// ﾌｫﾝﾄｻｲｽﾞ
						lsqlwork  = "";
						lsqlwork += "INSERT INTO FONT_SETTINGS(z_order, parameter, item) ";
						lsqlwork += "VALUES(" + i + ", 'font_size ', ?)";
						lcmd.CommandText = lsqlwork;
						lcmd.Parameters.Clear();
						lcmd.Parameters.AddWithValue("@item", fo.Size.ToString());
						lcmd.ExecuteNonQuery();	// SQlのExecuteを実行する	
					
						// ﾌｫﾝﾄｽﾀｲﾙ
						lsqlwork  = "";
						lsqlwork += "INSERT INTO FONT_SETTINGS(z_order, parameter, item) ";
						lsqlwork += "VALUES(" + i + ", 'font_style ', ?)";
						lcmd.CommandText = lsqlwork;
						lcmd.Parameters.Clear();
						lcmd.Parameters.AddWithValue("@item", ((int)fo.Style).ToString());
						lcmd.ExecuteNonQuery();	// SQlのExecuteを実行する	
					}
				}
			}
			catch (OleDbException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);
				DialogResult = DialogResult.Cancel;
			}

			// 切断
			oraDB.Close();
		}
	}


	/*****************************************************************************
	 * URLの取得
	 *
	 * 引　数   :	code　		：	取得するURLcode
	 *
	 * 返り値   :   string		：	URL
	 *
	 * 備　考   ：      
	*****************************************************************************/
	private string ChkURL(string code)
	{
		string erurl = "";	// url格納用

		using(OleDbConnection oraDB = Dorriren.Core.DSystemStatus.Instance.ADOConnectUserMDB())
		{
			try
			{
				// ｺﾏﾝﾄﾞ作成
				OleDbCommand lcmd = oraDB.CreateCommand();

				// URL_Mﾃｰﾌﾞﾙから url_code に一致するﾚｺｰﾄﾞの url を抽出する
				string sql_work = "";
				sql_work += "SELECT url ";
				sql_work += "FROM URL_M ";
				sql_work += "WHERE url_code = ?;";

				// ｺﾏﾝﾄﾞ設定
				lcmd.CommandText = sql_work;
				lcmd.Parameters.AddWithValue("@url_code", code ?? "");

				// ｺﾏﾝﾄﾞ実行
				lcmd.ExecuteNonQuery();

				// ﾃﾞｰﾀﾘｰﾀﾞｰ
				using(OleDbDataReader ldr = lcmd.ExecuteReader())
				{
					// ﾃﾞｰﾀ取得
					if (ldr.Read())
					{
						if(!ldr.IsDBNull(0)) erurl = ldr.GetString(0);
			
						// "http" が URL_M.urlの先頭にすでに入っていた場合
						if(erurl.Length >= 4)
							if(erurl.Substring(0,4) == "http")
								erurl = "";
					}

					// 切断
					ldr.Close();
				}
			}
			catch (OleDbException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);
			}

			// 切断
			oraDB.Close();

			return erurl;
		}
	}


	/*****************************************************************************
	 * スナップショットコードからグループ詳細名の取得
	 *
	 * 引　数   :	strCode　		：	スナップショットコード
	 *
	 * 返り値   :   string			：	グループ詳細名
	 *
	 * 備　考   ：      
	*****************************************************************************/
	private string GetSSFTitleCaption(string strCode)
	{
		string valSSFTitleCaption = "";

		// DBとの接続
		try
		{
			using(OleDbConnection oraDB = Dorriren.Core.DSystemStatus.Instance.ADOConnectUserMDB())
			{
				// ｺﾏﾝﾄﾞ作成
				OleDbCommand lcmd = oraDB.CreateCommand();

				// スナップショットコードからグループ詳細名を抽出
				string sqlwork = "";
				sqlwork += "SELECT group_detail_name ";
				sqlwork += "FROM SNAP_SHOT_M ";
				sqlwork += "WHERE ";
				sqlwork += "snap_shot_code = ? ";

				// ｺﾏﾝﾄﾞ設定
				lcmd.CommandText = sqlwork;
				lcmd.Parameters.AddWithValue("@snap_shot_code", strCode ?? "");

				// ﾃﾞｰﾀﾘｰﾀﾞｰ
				using(OleDbDataReader ldr = lcmd.ExecuteReader())
				{
					// ﾃﾞｰﾀ取得
					if (ldr.Read())
						if(!ldr.IsDBNull(0)) valSSFTitleCaption = ldr.GetString(0).Trim();

					// 切断
					ldr.Close();
				}

				// 切断
				oraDB.Close();
			}
		}
		catch (OleDbException e)
		{
			DSystemStatus.Instance.ErrorExitSystem(e);
		}

		// ﾘﾀｰﾝ
		return valSSFTitleCaption;
	}


	/*****************************************************************************
	 * 取引ツールバーボタンの表示設定
	 *
	 * 返り値   :   void
	 *
	 * 備　考   ：      
	*****************************************************************************/
	private void SetTradeToolBarAttribute()
	{
		// DBの内容取得
		try
		{
			// DBとの接続
			using(OleDbConnection oraDB = DSystemStatus.Instance.ADOConnectUserMDB())
			{
				// ｺﾏﾝﾄﾞ作成
				OleDbCommand lcmd = oraDB.CreateCommand();

				string sqlwork = "";
				sqlwork += "SELECT menu_name, disp_order, search_code ";
				sqlwork += "FROM FORM_MENU_SUB_MENU_M ";
				sqlwork += "WHERE ";
				sqlwork += "group_id = ? AND ";
				sqlwork += "main_menu_id = '" + "30" + "' ";
			
				// ｺﾏﾝﾄﾞ設定
				lcmd.CommandText = sqlwork;
				lcmd.Parameters.AddWithValue("@group_id", DSystemStatus.Instance.GroupID ?? "");

				// ﾃﾞｰﾀﾘｰﾀﾞｰ
				using(OleDbDataReader ldr = lcmd.ExecuteReader())
				{
					// ﾃﾞｰﾀの検索
					while(ldr.Read())
					{
						// 画面遷移ｺｰﾄﾞが入力されていない場合は表示できない
						if(!ldr.IsDBNull(2) && !ldr.GetString(2).Trim().Equals(""))
						{
							// ﾒﾆｭｰの並列順ごとに執り行う操作の切り替え
							switch(ldr.GetInt32(1))
							{
								case 1:
									this.tlBtnTrade1.Visible = true;
									this.tlBtnTrade1.ToolTipText = ldr.GetString(0).Trim();
									break;
								case 2:
									this.tlBtnTrade2.Visible = true;
									this.tlBtnTrade2.ToolTipText = ldr.GetString(0).Trim();
									break;
								case 3:
									this.tlBtnTrade3.Visible = true;
									this.tlBtnTrade3.ToolTipText = ldr.GetString(0).Trim();
									break;
								case 4:
									this.tlBtnTrade4.Visible = true;
									this.tlBtnTrade4.ToolTipText = ldr.GetString(0).Trim();
									break;
								case 5:
									this.tlBtnTrade5.Visible = true;
									this.tlBtnTrade5.ToolTipText = ldr.GetString(0).Trim();
									break;
								case 6:
									this.tlBtnTrade6.Visible = true;
									this.tlBtnTrade6.ToolTipText = ldr.GetString(0).Trim();
									break;
								case 7:
									this.tlBtnTrade7.Visible = true;
									this.tlBtnTrade7.ToolTipText = ldr.GetString(0).Trim();
									break;
								case 8:
									this.tlBtnTrade8.Visible = true;
									this.tlBtnTrade8.ToolTipText = ldr.GetString(0).Trim();
									break;
								case 9:
									this.tlBtnTrade9.Visible = true;
									this.tlBtnTrade9.ToolTipText = ldr.GetString(0).Trim();
									break;
							}
						}
					}
			
					// 切断
					ldr.Close();
				}

				// 切断
				oraDB.Close();

				//すべて非表示なら区切りは消す
				if(!this.tlBtnTrade1.Visible
					&& !this.tlBtnTrade2.Visible
					&& !this.tlBtnTrade3.Visible
					&& !this.tlBtnTrade4.Visible
					&& !this.tlBtnTrade5.Visible
					&& !this.tlBtnTrade6.Visible
					&& !this.tlBtnTrade7.Visible
					&& !this.tlBtnTrade8.Visible
					&& !this.tlBtnTrade9.Visible)
					this.tlSep8.Visible=false;
			}
		}
		catch (OleDbException e)
		{
			DSystemStatus.Instance.ErrorExitSystem(e);
		}
	}


	/*****************************************************************************
	 * 副メニュー情報の取得
	 *
	 * 引　数   :	mainMenuId　：遷移先メインメニューコード
	 *				dispOrder　：副メニューの並列順
	 *
	 * 返り値   :   string	：	search_code
	 *				string	：	menu_name
	 *
	 * 備　考   ：      
	*****************************************************************************/
	public string[] GetMenuItem(string mainMenuId, int dispOrder)
	{
		string[] valMenuItem = new string[2];

		// DBとの接続
		try
		{
			using(OleDbConnection oraDB = DSystemStatus.Instance.ADOConnectUserMDB())
			{
				// ｺﾏﾝﾄﾞ作成
				OleDbCommand lcmd = oraDB.CreateCommand();

				string sqlwork = "";
				sqlwork += "SELECT search_code, menu_name ";
				sqlwork += "FROM FORM_MENU_SUB_MENU_M ";
				sqlwork += "WHERE ";
				sqlwork += "group_id = ? AND ";
				sqlwork += "main_menu_id = ? AND ";
				sqlwork += "disp_order = " + dispOrder;
			
				// ｺﾏﾝﾄﾞ設定
				lcmd.CommandText = sqlwork;
				lcmd.Parameters.AddWithValue("@group_id", DSystemStatus.Instance.GroupID ?? "");
				lcmd.Parameters.AddWithValue("@main_menu_id", mainMenuId ?? "");

				// ﾃﾞｰﾀﾘｰﾀﾞｰ
				using(OleDbDataReader ldr = lcmd.ExecuteReader())
				{
					// ﾃﾞｰﾀの検索
					if(ldr.Read())
					{
						if(!ldr.IsDBNull(0)) valMenuItem[0] = ldr.GetString(0).Trim();
						if(!ldr.IsDBNull(1)) valMenuItem[1] = ldr.GetString(1).Trim();
					}
				
					// 切断
					ldr.Close();
				}

				// 切断
				oraDB.Close();
			}
		}
		catch (OleDbException e)
		{
			DSystemStatus.Instance.ErrorExitSystem(e);
		}

		// 返却
		return valMenuItem;
	}


	/*****************************************************************************
	 * 取引ツールバーボタンクリック時の画面起動
	 *
	 * 引　数   :	int,ﾂｰﾙﾊﾞｰのどれか順番
	 *	
	 * 返り値   :   void
	 *
	 * 備　考   ：      
	*****************************************************************************/
	private void ToolBarTrade(int dispOrder)
	{
		// 起動する画面コード
		string[] ary = new string[2];

		// 起動する画面情報の取得
		ary = this.GetMenuItem(DPfMainView.TRADE_MENU_ID, dispOrder);

		if(ary[0] == null || ary[0].Equals(""))
		{
			// 設定無し
			return;
		}
		
		// ﾒﾆｭｰ名
		string menuName = null;

		switch(dispOrder)
		{
			case 1:
				menuName = this.tlBtnTrade1.ToolTipText;
				break;
			case 2:
				menuName = this.tlBtnTrade2.ToolTipText;
				break;
			case 3:
				menuName = this.tlBtnTrade3.ToolTipText;
				break;
			case 4:
				menuName = this.tlBtnTrade4.ToolTipText;
				break;
			case 5:
				menuName = this.tlBtnTrade5.ToolTipText;
				break;
			case 6:
				menuName = this.tlBtnTrade6.ToolTipText;
				break;
		}

		//ﾒﾆｭｰｱｲﾃﾑｵﾌﾞｼﾞｪｸﾄ
		DMenuItemEx ListItems = new DMenuItemEx();
		
		// ﾒﾆｭｰｱｲﾃﾑｵﾌﾞｼﾞｪｸﾄの詰め込み
		ListItems.SearchCode	= ary[0];	// ｺｰﾄﾞ
		ListItems.MenuName		= menuName;	// ﾒﾆｭｰ名

		DView lviewBase = null;

		string paramList = DPfWebTradeFormStatus.CreateParams("", "", "", "");

		lviewBase = this.NavigateTradeWeb(ListItems, paramList);

		if(lviewBase != null)
			SetMdiClientEvent(lviewBase);
	}
}
}
