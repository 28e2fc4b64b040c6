using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Dorriren.Core;
using Dorriren.Elrevan;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
	public partial class DPfNewsView : DView,IPrintable,IColorChangeable,ICopyable
	{
		private const int DISPLAY_TERM_4CMB = 32;

		protected const float PRINT_LINE_MARGIN = -3;
		protected const float PRINT_BORDER_SURPLUS = 7;
		protected const float PRINT_BORDER_COL_SURPLUS = 5;
		private string DATE_NOT_FOUND ="該当するニュースはありません";
		/// <summary>見出し</summary>
		protected AxFPSpread.AxvaSpread mSprHead;
		#region コントロール

		private System.Windows.Forms.Panel mPnlTop;
		protected System.Windows.Forms.ComboBox mLstDate;
		private AxSHDocVw.AxWebBrowser mWebBrowser;
		private System.Windows.Forms.Panel mPnlBottom;
		private System.Windows.Forms.TextBox mTxtHeadTitle;
		private System.Windows.Forms.TextBox mTxtHeadTime;
		protected System.Windows.Forms.TextBox mTxtBody;

		private System.Windows.Forms.Button mCmdNew;
		private System.Windows.Forms.Button mCmdOld;
		#endregion

		#region private変数

		private string mFrmName;

		private string mFrmCategory;

		private int mSplPosY;

		private int mPrintMode;

		//メニュー名List
		private ArrayList mMenuNameList;

		//日付リスト位置格納
		protected int mDateListPos;
		//ブラウザ可変先読み終了位置
		protected bool mFlagFowRev;
		//Jiji用
		protected DSetupColor mSetClrNews;
		protected string mNewsCode;
		private string mUserID;
		protected string mNewsCodeReserve;

		private DateTime mReceiveDate;
		private DateTime mNewsDate;
		private Size mnbvHW;
		protected string mNewsGetType;
		protected DateTime[] mDateList;
		
		/// <summary>本文要求中を示すフラグ</summary>
		protected bool mFlagBody;

		private bool mGetSprLine1;

		private bool mFlagFromBodyCall;

		private bool mFromNextBack;
		
		private bool mLstDateClick;
		
		private bool mHtmlNewsFlg;
		
		private DateTime mNewsTime;
		
		/// <summary>枠本文要求用リクエストコンテキスト格納用</summary>
		private DGNewsBodyRequestContext mNewsBodyReq;
		/// <summary>見出しモデルから取得したデータをもつオブジェクト</summary>
		private DNewsModel.DNewsDetail mDetail = null;

		/// <summary>DBから取得したニュース表示情報リスト格納用リスト</summary>
		protected ArrayList mDMDBNewsItem;

		/// <summary>括弧付コード取得用リスト</summary>
		protected ArrayList mNewsCodeGroup;

		/// <summary>括OKグループインデックス</summary>
		protected int mNewsCodeGroupIndex = 0;

		/// <summary>分類名をもつリスト</summary>
		private ArrayList mDCategory;

		/// <summary>アクティブニュースコード</summary>
		private string mActNewsCode;

		/// <summary>アクティブニュースタイム</summary>
		private string mActNewsTime;

		/// <summary>アクティブ受信日付</summary>
		private string mActReceiveDate;

		/// <summary>行位置保持用フィールド</summary>
		private int mLineIdx;

		/// <summary>Body行配列要素数保持フィールド</summary>
		private int mBodyLineCnt;

		/// <summary>Bodyチェック用ブールフィールド</summary>
		private bool mPLineChkFlg;

		/// <summary>データ分割用フィールド</summary>
		private string[] mSpltBody;

		//プリントフラグ
		private bool mRecievePrintData;

		//印刷なしプリントフラグ
		private bool mPrintAutoFlg;

		//本取り込みフラグ
		protected bool mRealMode;
		//表示フラグ
		private bool mDeliverFlg;

		//日付格納用
		private string mTodayOld;

		private bool mFirstFlag;

		#endregion

		#region プロパティ宣言
		public bool HtmlNewsFlg{
			get {return this.mHtmlNewsFlg;}
		}

		protected System.DateTime NewsDate
		{
			get{return mNewsDate;}
			set{mNewsDate = value;}
		}

		public System.Drawing.Size nbvHW
		{
			set
			{
				mnbvHW = value;
			}
		}
		public bool FlagFowRev
		{
			get{return mFlagFowRev;}
		}

		public bool GetSprLine1
		{
			get{return mGetSprLine1;}
			set{mGetSprLine1 = value;}
		}
		//本取り込みプロパティ
		public bool RealMode
		{
			get{return mRealMode;}
			set{mRealMode = value;}

		}

		//プリントプロパティ
		public bool PrintAutoFlg
		{
			get{return mPrintAutoFlg;}
			set{mPrintAutoFlg = value;}
		}

		public bool ReceivePrintData
		{
			get{return mRecievePrintData;}
			set{mRecievePrintData = value;}
		}
		public bool DeliverFlg
		{
			get{return this.mDeliverFlg;}
		}

		public DateTime ReceiveDate
		{
			get{return mReceiveDate;}
			set{mReceiveDate = value;}
		}

		public DateTime NewsTime
		{
			get{return mNewsTime;}
			set{mNewsTime = value;}
		}
		public string ActReceiveDate
		{
			get{return mActReceiveDate;}
		}

		public string ActNewsTime
		{
			get{return mActNewsTime;}
		}

		private DateTime mFromDate;
		public DateTime FromDate
		{
			get{return this.mFromDate;}
			set{mFromDate = value;}
		}
		public bool FromNextBack
		{
			set{this.mFromNextBack = value;}
			get{return this.mFromNextBack;}
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// 見出しビューを作成する（ニュース・市況）
		/// </summary>
		/// <param name="fstatus">画面ステータス（IFontable_fsであること）</param>
		public DPfNewsView(DFormStatus fstatus) : base(fstatus)
		{
			InitializeComponent();

			//内部変数の初期化
			mFrmName = DSystemStatus.Instance.GetCategoryName(fstatus.Category);
			if(fstatus.Category == DConstFormStatus.CATEGORY.MARKET)
				mFrmCategory = "market";
			else
				mFrmCategory = "news";
			mSetClrNews = new DSetupColor("other", mFrmCategory);
			mNewsCode = "";
			mNewsCodeReserve = "";
			mNewsGetType = "4";
			mDateList = new DateTime[32];
			mDMDBNewsItem = new ArrayList();
			mNewsCodeGroup = new ArrayList();
			mDCategory = new ArrayList();
			GetDBCatName();
			mMenuNameList = GetMenuNameList();
			if(mMenuNameList == null) mMenuNameList = new ArrayList();

			this.mPnlTop = new System.Windows.Forms.Panel();
			this.mLstDate = new System.Windows.Forms.ComboBox();
			this.mWebBrowser = new AxSHDocVw.AxWebBrowser();
			this.mPnlBottom = new System.Windows.Forms.Panel();
			this.mTxtHeadTitle = new System.Windows.Forms.TextBox();
			this.mTxtHeadTime = new System.Windows.Forms.TextBox();
			this.mTxtBody = new System.Windows.Forms.TextBox();
			this.mCmdNew = new System.Windows.Forms.Button();
			this.mCmdOld = new System.Windows.Forms.Button();
			this.mPnlTop.SuspendLayout();
			this.mPnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// mLstDate（見出しの年月日）
			// 
			this.mLstDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mLstDate.Location = new System.Drawing.Point(0, 0);
			this.mLstDate.Name = "mLstDate";
			this.mLstDate.Size = new System.Drawing.Size(100, 20);
			this.mLstDate.TabIndex = 0;
			this.mLstDate.SelectedIndexChanged += new System.EventHandler(this.mLstDate_SelectedIndexChanged);
			this.mLstDate.Click += new System.EventHandler(this.mLstDate_Click);
			// 
			// mSprHead（見出し）
			// 
			this.mSprHead.Location = new System.Drawing.Point(0, 20);
			this.mSprHead.TabIndex = 1;
			this.mSprHead.KeyDownEvent += new AxFPSpread._DSpreadEvents_KeyDownEventHandler(this.mSprHead_KeyDown);
			this.mSprHead.DblClick += new AxFPSpread._DSpreadEvents_DblClickEventHandler(this.mSprHead_DblClick);
			this.mSprHead.LeaveRow += new AxFPSpread._DSpreadEvents_LeaveRowEventHandler(this.mSprHead_LeaveRow);
			// 
			// mWebBrowser（HTMLニュース、見出しの下に重ねる）
			// 
			this.mWebBrowser.Location = new System.Drawing.Point(0, 20);
			this.mWebBrowser.Name = "mWebBrowser";
			this.mWebBrowser.TabStop = false;
			this.mWebBrowser.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.WebBrowser_DocumentComplete);
			// 
			// mPnlTop
			// 
			this.mPnlTop.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.mLstDate,
																				  this.mSprHead,
																				  this.mWebBrowser});
			this.mPnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.mPnlTop.Name = "mPnlTop";
			// 
			// 本文（印刷・コピー用）
			// 
			this.mTxtHeadTitle.Location = new System.Drawing.Point(0, 0);
			this.mTxtHeadTitle.Name = "mTxtHeadTitle";
			this.mTxtHeadTitle.ReadOnly = true;
			this.mTxtHeadTitle.Size = new System.Drawing.Size(300, 19);
			this.mTxtHeadTitle.TabStop = false;
			this.mTxtHeadTime.Location = new System.Drawing.Point(303, 0);
			this.mTxtHeadTime.Name = "mTxtHeadTime";
			this.mTxtHeadTime.ReadOnly = true;
			this.mTxtHeadTime.Size = new System.Drawing.Size(100, 19);
			this.mTxtHeadTime.TabStop = false;
			this.mCmdNew.Location = new System.Drawing.Point(406, 0);
			this.mCmdNew.Name = "mCmdNew";
			this.mCmdNew.Size = new System.Drawing.Size(40, 19);
			this.mCmdNew.Text = "新";
			this.mCmdNew.Click += new System.EventHandler(this.mCmdNew_Click);
			this.mCmdOld.Location = new System.Drawing.Point(447, 0);
			this.mCmdOld.Name = "mCmdOld";
			this.mCmdOld.Size = new System.Drawing.Size(40, 19);
			this.mCmdOld.Text = "旧";
			this.mCmdOld.Click += new System.EventHandler(this.mCmdOld_Click);
			this.mTxtBody.Location = new System.Drawing.Point(0, 22);
			this.mTxtBody.Multiline = true;
			this.mTxtBody.Name = "mTxtBody";
			this.mTxtBody.ReadOnly = true;
			this.mTxtBody.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.mTxtBody.Size = new System.Drawing.Size(487, 100);
			this.mTxtBody.TabStop = false;
			this.mTxtBody.WordWrap = false;
			// 
			// mPnlBottom（見出しの下の残り）
			// 
			this.mPnlBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.mTxtHeadTitle,
																					 this.mTxtHeadTime,
																					 this.mCmdNew,
																					 this.mCmdOld,
																					 this.mTxtBody});
			this.mPnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mPnlBottom.Name = "mPnlBottom";
			// 
			// DPfNewsView
			// 
			this.Controls.Add(this.mPnlBottom);
			this.Controls.Add(this.mPnlTop);
			this.SizeChanged += new System.EventHandler(this.FormSizeChanged);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormClosing);
			this.Text = mFrmName;
			this.mPnlBottom.ResumeLayout(false);
			this.mPnlTop.ResumeLayout(false);
			this.ResumeLayout(false);

			//表示前の大きさ（以後はFormSizeChangedで合わせる）
			mSplPosY = (Height-35);
			mPnlTop.Height = mSplPosY;
			mSprHead.Size = new System.Drawing.Size(Width-10, mSplPosY-20);
			mWebBrowser.Size = mSprHead.Size;

			CreatePopUpMenu();

			//初期化中は日付リストの選択で要求しない（要求は呼出し側のRequestStartで行う）
			mFirstFlag = true;
			FormInit();
			mFirstFlag = false;
		}
		#endregion

		#region イベント関数
		//フォームインスタンス時
		private void FormInit()
		{
			SpreadInit(true);
			CmbInit();
			this.Text = this.Text + " [" + FormStatus.MenuName + "]";
			ReColorFix(mSetClrNews);
		}

		//Formのサイズが変更された時
		//フォームのサイズを前回閉じた時のサイズに変更
		private void FormSizeChanged(object sender, System.EventArgs e)
		{
			if(Visible && mSprHead != null)
			{
				mSplPosY = (Height-35);
				mPnlTop.Height = mSplPosY;
				mSprHead.Width = (Width-10);
				mSprHead.Height = (mSplPosY-20);
				mWebBrowser.Width = (Width-10);
				mWebBrowser.Height = (mSplPosY-20);

				FormStatus.Size = this.Size;
				FormStatus.WindowState = this.WindowState;
			}

		}
		//スプリッタのサイズが変更された時
		private void mSplitter1_Moved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
		}

		//Formが閉じられるとき
		public void FormClosing(object sender,  CancelEventArgs e)
		{
			NewsItemUpdateMDB();
			CloseBodyView();			
		}

		/// <summary>
		/// 本文ビューを閉じる
		/// </summary>
		public virtual void CloseBodyView()
		{
			DPfNewsBodyView bodyview;

			DViewContainer vc = DViewContainer.Instance;
			foreach(DView obj in vc)
			{
				if(obj.FormStatus.Category != DConstFormStatus.CATEGORY.NEWS_BODY)
				{
					continue;
				}
				if(obj.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.OTHER)
				{
					continue;
				}
				else if(obj.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE && this.FormStatus.SearchCode != obj.FormStatus.SearchCode)
				{
					continue;
				}
				//本文の確認

				bodyview = (DPfNewsBodyView)obj;
				bodyview.Close();
				return;
			}
		}
		#endregion

		#region DModel継承メソッド

		// @@Model変更箇所@@ 通常は書き換えない
		//---------------------------------------------------
		//Request処理
		//---------------------------------------------------
		protected override void CreateRequestContext(ArrayList requestContextArray)		
		{
			if(mFlagBody) 
			{
				mDeliverFlg = false;
				if(mNewsCode=="")return;
				this.mNewsBodyReq = new DGNewsBodyRequestContext(mNewsCode,mNewsDate,mNewsGetType,false);//polling=false
				mNewsBodyReq.OneShotFlg = true;
				requestContextArray.Add(mNewsBodyReq);
			}
			else 
			{
				mRecievePrintData = false;
				mDeliverFlg =false;

				//(時間経過警告用)
				DMasterSignalRequestContext mscReq = new DMasterSignalRequestContext();
				requestContextArray.Add(mscReq);

				
				if(mFromDate != DateTime.MinValue)
				{
					mRealMode = false;
					requestContextArray.Add(new DGNewsRequestContext(FormStatus.SearchCode, DSystemStatus.Instance.DGToday, mRealMode,mFromDate));
				}
				//リアルニュース
				else if(mReceiveDate == DateTime.MinValue || mReceiveDate.ToString("yyyyMMdd") == DFormatDateTime.ToString(DSystemStatus.Instance.DGToday, "yyyyMMdd") )
				{
					mRealMode = true;
					requestContextArray.Add(new DGNewsRequestContext(this.FormStatus.SearchCode, DSystemStatus.Instance.DGToday,mRealMode));
				}
				else
				{
					mRealMode = false;
					if(FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.HIDE || mPrintAutoFlg)
						requestContextArray.Add(new DGNewsRequestContext(FormStatus.SearchCode, mReceiveDate,mRealMode));
					else
						requestContextArray.Add(new DGNewsRequestContext(FormStatus.SearchCode, mReceiveDate,mRealMode,true));
				}
			}
		}

		protected override DModel CreateModel(DRequestContext req)
		{
			if(mFlagBody) 
			{
				mFlagBody = false;
				if(req is DJNewsBodyRequestContext)
					return new DJNewsBodyModel(req);
				else if(req is DGNewsBodyRequestContext)
					return new DGNewsBodyModel(req);
                else
                    return null;
			}

			if(req is DMasterSignalRequestContext)
				return new DMasterSignalModel(req);
			else if(req is DJNewsRequestContext)
				return new DJNewsModel(req);
			else if(req is DGNewsRequestContext)
				return new DGNewsModel(req);
			else
                return null;
		}
		protected override void SetUpModel(DModel model)		
		{
			if(model is DGNewsModel)
			{
				DGNewsModel obj = (DGNewsModel)model;
				obj.HeadLineCallBack = (DNewsModel.HeadLineDelegate)Delegate.Combine(obj.HeadLineCallBack, new DNewsModel.HeadLineDelegate(this.HeadLine));
				obj.RefreshCallBack = (DGNewsModel.RefreshDelegate)Delegate.Combine(obj.RefreshCallBack, new DGNewsModel.RefreshDelegate(this.Refresh));
				obj.ReverseCallBack = (DGNewsModel.ReverseDelegate)Delegate.Combine(obj.ReverseCallBack, new DGNewsModel.ReverseDelegate(this.Reverse));
				obj.DeleteDataCallBack = (DGNewsModel.DeleteDataDelegate)Delegate.Combine(obj.DeleteDataCallBack, new DGNewsModel.DeleteDataDelegate(this.DeleteData));

			}
			else if(model is DNewsBodyModel)
			{
				DNewsBodyModel obj = (DNewsBodyModel)model;
				obj.NewsBodyCallBack = (DNewsBodyModel.NewsBodyDelegate)Delegate.Combine(obj.NewsBodyCallBack, new DNewsBodyModel.NewsBodyDelegate(this.NewsBody));

			}
			else if(model is DMasterSignalModel)
			{
				DMasterSignalModel obj = (DMasterSignalModel)model;
				//時間経過警告用
				obj.GatewayTime += new GatewayTimeEventHandler(ChkDate);
			}
		}
		protected override void UnSetUpModel(DModel model)
		{
			if(model is DGNewsModel)
			{
				DGNewsModel obj = (DGNewsModel)model;
				obj.HeadLineCallBack = (DNewsModel.HeadLineDelegate)Delegate.Remove(obj.HeadLineCallBack, new DNewsModel.HeadLineDelegate(this.HeadLine));
				obj.RefreshCallBack = (DGNewsModel.RefreshDelegate)Delegate.Remove(obj.RefreshCallBack, new DGNewsModel.RefreshDelegate(this.Refresh));
				obj.ReverseCallBack = (DGNewsModel.ReverseDelegate)Delegate.Remove(obj.ReverseCallBack, new DGNewsModel.ReverseDelegate(this.Reverse));
				obj.DeleteDataCallBack = (DGNewsModel.DeleteDataDelegate)Delegate.Remove(obj.DeleteDataCallBack, new DGNewsModel.DeleteDataDelegate(this.DeleteData));
			}
			else if(model is DNewsBodyModel)
			{
				DNewsBodyModel obj = (DNewsBodyModel)model;
				obj.NewsBodyCallBack = (DNewsBodyModel.NewsBodyDelegate)Delegate.Remove(obj.NewsBodyCallBack, new DNewsBodyModel.NewsBodyDelegate(this.NewsBody));
			}
			else if(model is DMasterSignalModel)
			{
				DMasterSignalModel obj = (DMasterSignalModel)model;
				//時間経過警告用
				obj.GatewayTime -= new GatewayTimeEventHandler(ChkDate);
			}
		}
		//---------------------------------------------------
		//Model処理終了
		//---------------------------------------------------
		public override void UpdateBegin(DModel model)
		{
			//マウスオブジェクトを変更する
			this.Cursor = Cursors.WaitCursor;
			this.mLstDate.Enabled = false;

		}
		// @@Model変更箇所@@
		//---------------------------------------------------
		//フォームアップデート
		//---------------------------------------------------
		public void Refresh(ArrayList array)
		{
			//スプレッドが０行の場合
			if(array == null || array.Count == 0)
			{
				//「該当するニュースはありません」メッセージ表示
				mSprHead.MaxRows = 1;
				mSprHead.Row = mSprHead.MaxRows;
				mSprHead.Col = (int)ColFormat.HeadLine;
				mSprHead.Text = FontFormat(DATE_NOT_FOUND, ((IFontable_fs)FormStatus).UserFont);
				SetColWidth();

				//本文を消去する
				ClearBody();

			}
			else
			{
				mSprHead.MaxRows = 0;
				bool endFlag = false;
				mSprHead.MaxRows = array.Count;
				int i = 1;

				//全データを更新する(デバッガ耐性向上のために導入)。
				foreach(DNewsModel.DNewsDetail detail in array)
				{
					//スプレッド画面用表示データ構造体の設定
					SetDetailData(i, detail);
					i++;
				}
				mDetail = (DNewsModel.DNewsDetail)array[array.Count-1];
				mNewsTime = ((DNewsModel.DNewsDetail)array[array.Count-1]).ReceiveDate;

				if(endFlag == false)
				{
					mSprHead.Row = 1;
					mSprHead.Col = -1;
					mSprHead.Action = FPSpread.ActionConstants.ActionActiveCell;
				}

				mSprHead.ReDraw = false;
				CallFontChange();
				mSprHead.ReDraw = true;
			}
		}
		public void Reverse(DNewsModel.DNewsDetail detail)
		{
			int maxRow = mSprHead.MaxRows;
			for(int i = 1; i <= maxRow; i++)
			{				
				mSprHead.Row = i;
				mSprHead.Col = (int)ColFormat.NewsCode;
				if(mSprHead.Text.Trim() == detail.NewsCode)
				{
					mSprHead.Col = (int)ColFormat.Status;
					if (this.StatusCheck(detail.NewsCode,detail.NewsTime) && detail.Status != DNewsModel.DNewsDetail.STATUS.UPDATE)
						mSprHead.Text = "READED";
					else if (detail.ColorTimer >= 0)
						mSprHead.Text = detail.Status.ToString();
					else
						mSprHead.Text = "SILENCE";

					ReColor(mSetClrNews, i);

					if (detail.NewsCode == this.mNewsCode)
						mSprHead.Action = FPSpread.ActionConstants.ActionSelectBlock;

					mSprHead.Col = (int)ColFormat.ColorTimer;
					mSprHead.Text = detail.ColorTimer.ToString();
					
				}
				
			}
		}

		public void DeleteData(DNewsModel.DNewsDetail detail)
		{
			int maxRow = mSprHead.MaxRows;
			if(maxRow < 1)return ;

			for(int i = 1; i <= maxRow; i++)
			{				
				mSprHead.Row = i;
				mSprHead.Col = (int)ColFormat.NewsCode;
				if(mSprHead.Text.Trim() != detail.NewsCode)
				{
					//次ループへ
					continue;
				}

				mSprHead.Col = (int)ColFormat.NewsTime;
                string tmp1 = mSprHead.Text;
                string tmp2 = DFormatDateTime.ToString(detail.NewsTime, "yyyyMMdd");
				if(tmp2 != tmp1)
				{
					//次ループへ
					continue;
				}
				mSprHead.Row = i;
				mSprHead.Col = -1;

				mSprHead.Action = FPSpread.ActionConstants.ActionDeleteRow;
				mSprHead.MaxRows = mSprHead.MaxRows-1;
				mDeliverFlg = false;
				break;
			}
		}
		public void HeadLine(DNewsModel.DNewsDetail detail )
		{
			mSprHead.Row = 1;
			mSprHead.Col = (int)ColFormat.HeadLine;

			DateTime temp;
			if(mSprHead.Text.Trim() == DATE_NOT_FOUND || mSprHead.Text.Trim() == "")
			{
				mSprHead.MaxRows =0;
				mSprHead.Action = FPSpread.ActionConstants.ActionDeleteRow;
			}
			else if(FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE || mPrintAutoFlg)
			{
				mSprHead.Col = (int)ColFormat.NewsTime;
				temp = DFormatDateTime.ToDate(mSprHead.Text.Trim());
				if( temp > detail.NewsTime.Date )
				{
					return ;
				}
			}

			mDetail = detail;
			DeleteData(mDetail);

			bool chkFlg = false;
			int j =1;
			int cnt;
			string sTemp;
			for(cnt = mSprHead.MaxRows; j <= cnt && chkFlg != true; j++)
			{
				mSprHead.Row = j;
				mSprHead.Col = (int)ColFormat.NewsCode;
				sTemp = mSprHead.Text.Trim();
				if(sTemp != "" &&  sTemp == mActNewsCode)
				{
					mSprHead.Col = (int)ColFormat.NewsTime;
					if(mSprHead.Text == mActReceiveDate)
					{
						chkFlg = true;
						break;
					}
				}
			}

			mSprHead.MaxRows = mSprHead.MaxRows+1;
			mSprHead.Row = 1;
			mSprHead.Action = FPSpread.ActionConstants.ActionInsertRow;
			int line = mSprHead.Row;

			if(chkFlg == false)
			{
				mSprHead.Row = 1;
				mSprHead.Col = -1;
				mSprHead.Action = FPSpread.ActionConstants.ActionActiveCell;
			}
			else
			{			
				mSprHead.Row = j+1;
				mSprHead.Col = -1;
				mSprHead.Action = FPSpread.ActionConstants.ActionActiveCell;
				mSprHead.Row2 = j+1;
				mSprHead.Col2 = -1;
				mSprHead.Action = FPSpread.ActionConstants.ActionSelectBlock;
			}

			SetDetailData(line, detail);

			FontSet(line, -1);
			SetColWidth();
			mNewsTime = detail.ReceiveDate;
		}

		//データをスプレッドにセットする
		private void SetDetailData(int cnt, DNewsModel.DNewsDetail detail)
		{
			mSprHead.SetText((int)ColFormat.DispRecvDate, cnt, FontFormat(DFormatDateTime.ToString(detail.ReceiveDate, "HH:mm"), ((IFontable_fs)FormStatus).UserFont));
			if(detail.GenreCode != "")
				mSprHead.SetText((int)ColFormat.Category, cnt, FontFormat(GetCatName(detail.GenreCode), ((IFontable_fs)FormStatus).UserFont));
			mSprHead.SetText((int)ColFormat.DispNewsDate, cnt, FontFormat(DFormatDateTime.ToString(detail.NewsTime, "MM/dd"), ((IFontable_fs)FormStatus).UserFont));
			mSprHead.SetText((int)ColFormat.HeadLine, cnt, FontFormat(detail.HeadLine, ((IFontable_fs)FormStatus).UserFont));

			//ステータスの表示を制御
			string status = "";
			if (this.StatusCheck(detail.NewsCode,detail.NewsTime) && detail.Status != DNewsModel.DNewsDetail.STATUS.UPDATE)
				status = "READED";
			else if (detail.ColorTimer > 0)
				status = detail.Status.ToString();
			else
				status = "SILENCE";
			mSprHead.SetText((int)ColFormat.Status, cnt, status);

			string receiveDate = DFormatDateTime.ToString(detail.ReceiveDate, "yyyyMMddHHmmss");
			mSprHead.SetText((int)ColFormat.ReceiveDate, cnt, receiveDate);
			mSprHead.SetText((int)ColFormat.NewsCode, cnt, detail.NewsCode);

			string newsDate = DFormatDateTime.ToString(detail.NewsTime, "yyyyMMdd");
			mSprHead.SetText((int)ColFormat.NewsTime, cnt, newsDate);

			string occurTime = DFormatDateTime.ToString(detail.OccurTime, "yyyyMMddHHmmss");
			mSprHead.SetText((int)ColFormat.OccurTime, cnt, occurTime);

			mSprHead.Row = cnt;
			ReColor(mSetClrNews, status);

			if (detail.NewsCode == this.mNewsCode)
			{
				mSprHead.Row = cnt;
				mSprHead.Action = FPSpread.ActionConstants.ActionSelectBlock;
			}
		}

		//カラム幅を文字データに合わせる
		protected void SetColWidth()
		{
			if(DPfMainView.FontMode)
			{
				for(int i=1; i <= this.mSprHead.MaxCols; i++)
				{
					switch(i)
					{
						case (int)ColFormat.DispRecvDate:
						case (int)ColFormat.Category:
						case (int)ColFormat.DispNewsDate:
						case (int)ColFormat.HeadLine:
							this.mSprHead.set_ColWidth(i, this.mSprHead.get_MaxTextColWidth(i));
							break;
					}
				}
			}
			else
			{
				mSprHead.set_ColWidth((int)ColFormat.DispRecvDate,  7);
				mSprHead.set_ColWidth((int)ColFormat.Category, 7);
				mSprHead.set_ColWidth((int)ColFormat.DispNewsDate,  5);
				mSprHead.set_ColWidth((int)ColFormat.HeadLine,  60);
			}
		}
		#endregion

		#region webspread イベント
		private void mSprHead_KeyUp(object sender, AxFPSpread._DSpreadEvents_KeyUpEvent e)
		{
			if(e.keyCode != (int)Keys.Return)return;	
			this.mFromNextBack = false;
			CallNewsBody(mSprHead.ActiveRow);
		}

		private void mSprHead_KeyDown(object sender, AxFPSpread._DSpreadEvents_KeyDownEvent e)
		{
			if(e.keyCode != (int)Keys.Return)return;
			this.mFromNextBack = false;
			CallNewsBody(mSprHead.ActiveRow);
		}

		private void mSprHead_DblClick(object sender, AxFPSpread._DSpreadEvents_DblClickEvent e)
		{
			if(e.row == 0)return;		
			this.mFromNextBack = false;
			CallNewsBody(mSprHead.ActiveRow);
		}
		
		

		private void mSprHead_LeaveRow(object sender, AxFPSpread._DSpreadEvents_LeaveRowEvent e)
		{
			ReColor(mSetClrNews, mSprHead.Row);
		}

		#endregion
		
		//---------------------------------------------------
		//Model処理終了
		//---------------------------------------------------
		//---------------------------------------------------
		//本文表示処理
		//---------------------------------------------------

		private bool IsPeriod(DateTime dt)
		{
			string fwrevYMD = dt.Year.ToString() + dt.ToString("MMdd");
			for(int i = 0; i < mDateList.Length; i++)
			{
				string yd = this.mDateList[i].Year.ToString() + mDateList[i].ToString("MMdd");

				if(fwrevYMD == yd) return true;
			}
			return false;
		}

		//見出し行の本文を要求する
		private void CallNewsBody(int row)
		{
			if(row < 1 || row > mSprHead.MaxRows) return;

			mSprHead.Row = row;
			mSprHead.Col = (int)ColFormat.NewsCode;
			string code = mSprHead.Text.Trim();

			mSprHead.Col = (int)ColFormat.ReceiveDate;
			string recv = mSprHead.Text.Trim();

			mSprHead.Col = (int)ColFormat.NewsTime;
			string time = mSprHead.Text.Trim();

			GetLine1Body(code, recv, time);
		}

		//見出し（ニュースコード・受信時間・データ日付）の本文を要求する
		private void GetLine1Body(string code, string recv, string time)
		{
			//見出しのない行（該当するニュースはありません）は要求しない
			if(code == "" || recv == "" || time == "") return;

			mNewsCode = code;
			mNewsDate = DFormatDateTime.ToDateTime(recv);	//受信時間の本文
			mNewsGetType = "4";								//種別（現在）
			mFlagBody = true;								//本文要求フラグ
			RequestStart();									//要求開始
		}

		protected void NewsBody(DNewsBodyModel.DNewsBodyDetail bodydetail)
		{
			this.KeepActiveRow();
			if(bodydetail.NewsCount > 0)
			{
				if(!IsPeriod(bodydetail.ReceiveTime) && FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.HIDE)
				{
					if(mFromNextBack)
					{
						this.CheckNextBack();
						bodydetail.NewsCount = 0;
					}
				}
				else
				{
				#region update

				mTxtHeadTitle.Text = bodydetail.NewsHead.Trim() + "(" + bodydetail.NewsCode + ")";
				mTxtHeadTime.Text = DFormatDateTime.ToString(bodydetail.NewsTime, "yyyyMMddHHmmss");

				this.ChkHTMLNewsBody(CreateURL(bodydetail.NewsBody));
				//HTML表示か
				if(this.mHtmlNewsFlg)
				{
					mTxtBody.Text = bodydetail.NewsBody;
					ExecNavigate(CreateURL(bodydetail.NewsBody.Trim()));
				}
				else
				{
					mTxtBody.Text = bodydetail.NewsBody; 
				}

				mNewsCode = bodydetail.NewsCode;
				mReceiveDate = bodydetail.ReceiveTime;
				
				
				if(FormStatus.Category == DConstFormStatus.CATEGORY.MARKET)
					mNewsDate = bodydetail.NewsTime;
				else 
					mNewsDate = mReceiveDate;

				mNewsCodeGroup.Clear();
				#endregion

				if(!StatusCheck(mNewsCode, bodydetail.NewsTime))
					NewsItemUpdate(mNewsCode, bodydetail.NewsTime);
					
				this.CheckReaded(mNewsCode,bodydetail.NewsTime);
				}
			}
			else
			{//プリントフラグがたっているのに、本文が０の場
				if(mFromNextBack)this.CheckNextBack();
			}
			if(FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.NOMAL)
			{
				if(mPrintMode == 0)
					CallNewsBodyView(bodydetail);
				else
				{
					if(!mHtmlNewsFlg)
					{
						DPfMainView tarForm = (DPfMainView)MdiParent;
						tarForm.HeadLinePrint();
						mPrintMode = 0;
					}
				}
			}
		}

		private void KeepActiveRow()
		{
			if(mSprHead.ActiveRow > 0)
			{
				mSprHead.Row = mSprHead.ActiveRow;
				mSprHead.Col = 8;
				mActNewsCode = mSprHead.Text;
				mSprHead.Col = 9;
				mActNewsTime = mSprHead.Text;
				mSprHead.Col = 6;
				mActReceiveDate = mSprHead.Text;
			}
			else
			{
				mActNewsCode = "";
				mActReceiveDate = "";
				mActNewsTime = "";
			}
		}

		protected virtual void CheckReaded(string newsCode,DateTime newsDate)
		{
			for(int i = 1; i <= mSprHead.MaxRows; i++)
			{
				mSprHead.Row = i;
				mSprHead.Col = (int)ColFormat.NewsCode;
				if(mSprHead.Text.Trim() == newsCode)
				{
					string tmp_time = DFormatDateTime.ToString(newsDate,"yyyyMMdd");
					mSprHead.Col = (int)ColFormat.NewsTime;
					if(mSprHead.Text.Trim() == tmp_time)
					{
						mSprHead.Col = (int)ColFormat.Status;
						mSprHead.Text = "READED";
						ReColor(this.mSetClrNews, mSprHead.Row);
						break;
					}
				}
			}
			
		}
		//---------------------------------------------------
		//Model処理終了
		//---------------------------------------------------
		public override void UpdateEnd(DModel model)
		{
			try
			{
				mLstDate.Enabled = true;
				//マウスオブジェクトを戻す
				this.Cursor = Cursors.Default;

				if(model is DGNewsModel)
				{
					UpdateEndHeadLine((DGNewsModel)model);
					if(FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.HIDE)
					{
						DPfMainView form = (DPfMainView)MdiParent;
						//ツールバーのボタンを押せるようにする
						form.SetToolBtn(true);
					}
				}
				else if(model is DNewsBodyModel)
				{
					UpdateEndNewsBody((DNewsBodyModel)model);
				}
				else
				{
					return;
				}

				if(FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE && !mRecievePrintData)
				{
					return;
				}

				if(model is DGNewsModel)
				{
					DPfPrintManager pManager = DPfPrintManager.Instance;
					pManager.StartPrint(this);
				}
				else if(model is DNewsBodyModel)
				{
					if( !mPrintAutoFlg || (mPrintAutoFlg && mDeliverFlg ))//非表示状態は配信されたら
					{
						DPfPrintManager pManager = DPfPrintManager.Instance;
						pManager.StartPrint(this);
					}
				}
			}
			catch
			{
			}
		}

		//見出しモデルの更新完了時
		private void UpdateEndHeadLine(DGNewsModel model)
		{
			if(model.RefreshReceiving) return;


			//画面非表示、もしくは１行目を取得の場合、最終受信時間を掴む
			if(mDetail == null && model.DataArray.Count == 0)
			{
				if(FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)this.mRecievePrintData = true;
			}
			else
			{
				if(FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)this.mRecievePrintData = false;
				else
				{
					if(!mHtmlNewsFlg)
						mRecievePrintData = true;
				}
			}
			

			if(mDetail != null)
			{
				if(FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE || mGetSprLine1)
				{
					//イベントにより再取得
					mSprHead.Row = 1;
					mSprHead.Col = (int)ColFormat.NewsCode;
					string code = mSprHead.Text.Trim();

					mSprHead.Col = (int)ColFormat.ReceiveDate;
					string recv = mSprHead.Text.Trim();

					mSprHead.Col = (int)ColFormat.NewsTime;
					string time = mSprHead.Text.Trim();

					GetLine1Body(code, recv, time);
				}
			}
			return;

		}

		private bool ChkBodyExist()
		{
			bool tempCategoryFlg = false;
			DViewContainer vc = DViewContainer.Instance;
			foreach(DView obj in vc)
			{
				tempCategoryFlg = false;
				if(obj.FormStatus.Category == DConstFormStatus.CATEGORY.NEWS_BODY && obj.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.OTHER)
				{
					if(FormStatus.Category==DConstFormStatus.CATEGORY.NEWS)
					{										
						tempCategoryFlg = true;
						break;
					}
				}
				else if(obj.FormStatus.Category == DConstFormStatus.CATEGORY.MARKET_BODY && obj.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.OTHER)
				{
					if(FormStatus.Category==DConstFormStatus.CATEGORY.MARKET)
					{										
						tempCategoryFlg = true;
						break;
					}
				}
			}
			return tempCategoryFlg;
		}
		//本文モデルの更新完了時
		private void UpdateEndNewsBody(DNewsBodyModel model)
		{
			mRecievePrintData = true;
			if(FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
				if( mPrintAutoFlg )
					if(this.mTxtBody.Text != "" || this.mTxtBody.Text != null)mDeliverFlg = true;
		}
		//---------------------------------------------------
		//Model処理終了
		//---------------------------------------------------

		//---------------------------------------------------
		//ナビゲータ処理
		//---------------------------------------------------
		//nextBack処理確認
		protected virtual void CheckNextBack()
		{
			if(mFlagFowRev)
			{
				MessageBox.Show(this,this.Text + ":\nこれ以上新しいデータはありません。",
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				mFlagFowRev = false;
			}
			else
			{
				MessageBox.Show(this,this.Text + ":\nこれ以上古いデータはありません",
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				mFlagFowRev = true;
			}
			DViewContainer vc = DViewContainer.Instance;
			DPfNewsBodyView bodyview;
			foreach(DView view in vc)
			{
				if(view.FormStatus.Category == DConstFormStatus.CATEGORY.NEWS_BODY
					&& view.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.HIDE)
				{
					bodyview = (DPfNewsBodyView)view;
					bodyview.BodyActivate();
				}
			}
		}

		//----------------------------------
		//□↓ボタンが押された時の処理
		//----------------------------------
		protected void mCmdNew_Click(object sender, System.EventArgs e)
		{
			GetNewBody();
		}

		//比較元、比較先→→比較先ひとつ前節の比較の処理
		public virtual bool GetNewBody()
		{
			if(mNewsCode=="")return false;
			mFlagFowRev = true;						//読込中フラグ
			mNewsCodeReserve = mNewsCode;			//比較元
            mNewsCode = mNewsCode.Substring(0, 3) + "%";	//比較先
			mNewsGetType = "50";					//種別
			//読込み開始
			mFlagBody = true;						//本文要求フラグ
			RequestStart();							//要求開始
			return true;
		}

		protected void mCmdOld_Click(object sender, System.EventArgs e)
		{
			GetOldBody();
		}

		//----------------------------------
		//□↑ボタンが押された時の処理
		//----------------------------------
		public virtual bool GetOldBody()
		{
			if(mNewsCode=="")return false;
			mFlagFowRev = false;					//読込中フラグ
			mNewsCodeReserve = mNewsCode;			//比較元
            mNewsCode = mNewsCode.Substring(0, 3) + "%";	//比較先
			mNewsGetType = "30";					//種別
			//読込み開始
			mFlagBody = true;						//本文要求フラグ
			RequestStart();							//要求開始
			return true;
		}
		//---------------------------------------------------
		//ナビゲータ処理終了
		//---------------------------------------------------

		//---------------------------------------------------
		//その他処理
		//---------------------------------------------------

		//年月日（日付）のコンボボックスが変更されたときの処理
		private void mLstDate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mFlagFromBodyCall = false;
			mLstDateClick = true;
			LstDateReq();
		}

		//年月日（日付）のコンボボックスがクリックされた時の処理
		private void mLstDate_Click(object sender, System.EventArgs e)
        {
        }

		//---------------------------------------------------
		//HTML印刷処理
		//---------------------------------------------------
		public void PrintHTMLPage()
		{
			object[] Flags = new object[2] { new object(), new object() };
			//みえる状態なら、プリントダイアログを表示する
			mWebBrowser.ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINT, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER, ref Flags[0], ref Flags[1]);
		}
		public void PrintPreviewHTMLPage()
		{
			object[] Flags = new object[2] { new object(), new object() };	
			//みえる状態なら、プレビューダイアログを表示する
			mWebBrowser.ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINTPREVIEW, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER, ref Flags[0], ref Flags[1]);
		}

		public void PrintPage(object sender,System.Drawing.Printing.PrintPageEventArgs e)
		{
			if(this.mHtmlNewsFlg)
			{
				try
				{
					if(this.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.HIDE)
					{
						//みえる状態なら、プリントダイアログを表示する
						object[] Flags = new object[2] { new object(), new object() };
						mWebBrowser.ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINT, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER, ref Flags[0], ref Flags[1]);
					}
					else
						BasePrintPage(sender,e);
				}
				catch(System.Exception)
				{
				}
			}
			else
			{
				BasePrintPage(sender, e);
			}
		}
		//---------------------------------------------------
		//印刷処理
		//---------------------------------------------------
		public void HeadLinePrint(int mode)
		{			
			mPrintMode = mode;

			//本文画面がないなら本文取得
			if(!ChkBodyExist())
			{

				mSprHead.Row = mSprHead.ActiveRow;
				mSprHead.Col = (int)ColFormat.NewsCode;
				string code = mSprHead.Text.Trim();

				mSprHead.Col = (int)ColFormat.ReceiveDate;
				string recv = mSprHead.Text.Trim();

				mSprHead.Col = (int)ColFormat.NewsTime;
				string time = mSprHead.Text.Trim();

				GetLine1Body(code, recv, time);

			}
			else
			{
				if(!mHtmlNewsFlg)
				{
					//本文のスプレッドが開かれていたら、本文を印刷
					DPfMainView tarForm = (DPfMainView)MdiParent;
					tarForm.HeadLinePrint();
					mPrintMode = 0;
				}
				else
				{
					switch(mPrintMode)
					{
						case 1:
							PrintHTMLPage();
							mPrintMode = 0;
							break;
						case 2:
							PrintPreviewHTMLPage();
							mPrintMode = 0;
							break;
						default:
							mPrintMode = 0;
							break;
					}
				}
			}
		}
		
		//--------------------------------
		//ベースの描画を各モードで呼び出し
		//--------------------------------
		public void BasePrintPage(object sender, PrintPageEventArgs e)
		{
			DPrintDocumentEx doc = (DPrintDocumentEx)sender;

			Font myTitleFont = new Font("ＭＳ 明朝", 12);

			//行間を計算するために、サブタイトルフォントの高さを得る　
			float i = doc.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + 3f;
			//行間を計算するために、タイトルフォントの高さを得る　
			float j = myTitleFont.GetHeight(e.Graphics);

			float height = 0f;
			if(mTxtBody.Text.Length > 0)
			{
				float headerHeight = i * 3;//日付見出し、まとめ
                float bodyHeight = mTxtBody.Lines.Length * j;
				height = headerHeight + bodyHeight;
			}
			else if(mTxtBody.Text.Length <= 0 && FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
			{
				height = doc.PrintSettings.SubHeaderFont.GetHeight(e.Graphics);	//枠ラインを印刷する行分
			}
			else
			{
				e.HasMorePages = false;
				return;
			}

			//最初に印刷するページでなく、このページにデータが入らない場合は次のページへ
			if(doc.PosY != doc.HeaderEndPosY && doc.PosY >= doc.DrawBottom - height)
			{
				e.HasMorePages = true;
			}
			else
			{
				string str;
				//非表示関連
				if(mTxtBody.Text == "" ||mHtmlNewsFlg )
				{
					str = "";
					if(FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
					{
						str = "["+ FormStatus.MenuName +"]  ";
						str = str + "日付：" + mReceiveDate.Year.ToString() + "年 ";
						str += mReceiveDate.ToString("MM月dd日");
						if(mHtmlNewsFlg)
							str += " は画像情報のため印刷できません。";
						else
							str += " は印刷できませんでした。";
						
						doc.DrawString(e,str,doc.PrintSettings.SubHeaderFont,Brushes.Black, e.MarginBounds.Left,
							doc.PosY,new StringFormat());
					
						doc.PosY += (j * 2);

						doc.DrawLine(e,new Pen(Brushes.Black, 1), e.MarginBounds.Left - DPfNewsView.PRINT_BORDER_SURPLUS,
							doc.PosY + DPfNewsView.PRINT_LINE_MARGIN, e.MarginBounds.Right + DPfNewsView.PRINT_BORDER_SURPLUS,
							doc.PosY + DPfNewsView.PRINT_LINE_MARGIN);

						//線とニュースの間を調整
						doc.PosY -= j/2;

						e.HasMorePages = false;
					}
				}
				else
				{
					if(!mPLineChkFlg)
					{
						//1ページが超え、会社名入りのデータの配列の値を初期化する
						mSpltBody = mTxtBody.Text.Split('\n');
						mBodyLineCnt = mSpltBody.GetUpperBound(0)+1;
						mLineIdx = 0;
						mPLineChkFlg = true;
					}
					str="";
					if(mTxtHeadTime.Text != "")
					{
						str = mTxtHeadTime.Text.Substring(0,4) + "年 " + mTxtHeadTime.Text.Substring(4,2) + "月" + mTxtHeadTime.Text.Substring(6,2) + "日";
					}
			
					str = str + "付　　　";

					//(1)日付描画
					doc.DrawString(e,str,myTitleFont,Brushes.Black, e.MarginBounds.Left,
						doc.PosY,new StringFormat());
					//印刷Ｙ位置を設定する
					doc.PosY += i;


					str = this.mTxtHeadTitle.Text;

					//(2)会社名まとめ描画
					doc.DrawString(e,str,myTitleFont,Brushes.Black, e.MarginBounds.Left,
						doc.PosY,new StringFormat());
					//印刷Ｙ位置を設定する
					doc.PosY += i;

					//(2)1行空行を設定して下さい。
					doc.PosY += i;

					for(;mLineIdx < mBodyLineCnt && doc.PosY + j < doc.DrawBottom;doc.PosY += j, mLineIdx++)
					{
						//(3)行単位描画 
						doc.DrawString(e,mSpltBody[mLineIdx].ToString(),myTitleFont,Brushes.Black, e.MarginBounds.Left,
							doc.PosY,new StringFormat());
					}

					//どのページまで印刷されたか確認
					if(mLineIdx < mBodyLineCnt) //印刷されていない行がのこっていないか
					{
						e.HasMorePages = true;//次のページを作成し印刷
					}
                    else
					{
						doc.DrawLine(e,new Pen(Brushes.Black, 1), e.MarginBounds.Left - DPfNewsView.PRINT_BORDER_SURPLUS,
							doc.PosY + DPfNewsView.PRINT_LINE_MARGIN, e.MarginBounds.Right + DPfNewsView.PRINT_BORDER_SURPLUS,
							doc.PosY + DPfNewsView.PRINT_LINE_MARGIN);

						//最終行なら次のページは作らない
						e.HasMorePages = false;

						mPLineChkFlg = false;
						mLineIdx =0;
						//線とニュースの間を調整
						doc.PosY -= j/2;
					}



				}
			}
		}
		//---------------------------------------------------
		//印刷処理──終了
		//---------------------------------------------------



		//---------------------------------------------------
		//カラー変更処理
		//---------------------------------------------------
		public void ColorChange(DSetupColor setupcolor)
		{
			try
			{
				mSprHead.ReDraw = false;
				ReColorFix(setupcolor);
				for(int i=1; i<=mSprHead.MaxRows; i++)
				{
					ReColor(setupcolor, i);
				}
				mSetClrNews.ColorItemCreate("other", mFrmCategory, 0);
				mSprHead.ReDraw = true;
			}
			catch
			{
			}
		}
		//フォームロード時、カラー変更時に実行
		protected void ReColorFix(DSetupColor setupcolor)
		{
			mTxtBody.ForeColor = setupcolor.GetColorCode("other", mFrmCategory, "1");
			mTxtBody.BackColor = setupcolor.GetColorCode("other", mFrmCategory, "2");

			mLstDate.ForeColor = setupcolor.GetColorCode("other", mFrmCategory, "1");
			mLstDate.BackColor = setupcolor.GetColorCode("other", mFrmCategory, "2");

			mSprHead.GrayAreaBackColor = setupcolor.GetColorCode("other", mFrmCategory, "2");
			mSprHead.SelForeColor = setupcolor.GetColorCode("other", mFrmCategory, "3");
			mSprHead.SelBackColor = setupcolor.GetColorCode("other", mFrmCategory, "4");
			mSprHead.GridShowHoriz = false;
			mSprHead.GridShowVert = false;
			mSprHead.BlockMode = true;
			mSprHead.Row = -1;
			mSprHead.Col = -1;
			mSprHead.BackColor = setupcolor.GetColorCode("other", mFrmCategory, "2");
			mSprHead.BlockMode = false;
		}

		protected void ReColor(DSetupColor setupcolor, int row)
		{
			mSprHead.Row = row;
			mSprHead.Col = 4;
			ReColor(setupcolor, mSprHead.Text.Trim());	
		}

		protected void ReColor(DSetupColor setupcolor, string status)
		{
			mSprHead.Col = -1;
		

			switch(status)
			{
				case "ADD":
					mSprHead.ForeColor = setupcolor.GetColorCode("other", mFrmCategory, "5");
					break;
				case "UPDATE":
					mSprHead.ForeColor = setupcolor.GetColorCode("other", mFrmCategory, "5");
					break;
				case "READED":
					mSprHead.ForeColor = setupcolor.GetColorCode("other", mFrmCategory, "6");
					break;
				case "SILENCE":
					mSprHead.ForeColor = setupcolor.GetColorCode("other", mFrmCategory, "1");
					break;
			}
		}

		//---------------------------------------------------
		//目印
		//---------------------------------------------------
		protected virtual bool NewsItemCreate(DateTime time)
		{
			try
			{
				OleDbConnection cn = DSystemStatus.Instance.ADOConnectUserMDB();
				if(cn == null)		
				{
					MessageBox.Show("DBエラー [NewsItemCreate]:\nDB接続に失敗しました。",
									Application.ProductName,
									MessageBoxButtons.OK,
									MessageBoxIcon.Stop);
					return false;
				}
				OleDbCommand cmd = cn.CreateCommand();
				cmd.CommandText = "SELECT news_code, occur_time, view_flag FROM NEWS WHERE view_flag='1'";

				OleDbDataReader dr = cmd.ExecuteReader();
				
				mDMDBNewsItem.Clear();
				while(dr.Read())
				{
					string c_id = "";
					DateTime t_id = new DateTime();
					
					if(!dr.IsDBNull(0))
						c_id = dr.GetString(0).Trim();
					if(!dr.IsDBNull(1))
						t_id = dr.GetDateTime(1);

					DMDBNewsItem DNI = new DMDBNewsItem(c_id, t_id, 1);
					mDMDBNewsItem.Add(DNI);
				}
				dr.Close();
				cn.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}

		public void NewsItemUpdate(string code, System.DateTime time)
		{
			DMDBNewsItem DNI = new DMDBNewsItem(code, time, 1);
			mDMDBNewsItem.Add(DNI);
		}

		public bool StatusCheck(string code, DateTime time)
		{
			foreach(DMDBNewsItem cmp in mDMDBNewsItem)
			{
				if(cmp.NCode == code && cmp.NTime == time)
				{
					return true;
				}
			}
			return false;
		}

		protected virtual void NewsItemUpdateMDB()
		{
			if(FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)return;

			using(DDataBaseExecutor dbe = new DDataBaseExecutor(DSystemStatus.Instance.ADOConnectUserMDB()))
			{
				dbe.BeginTransaction();

				dbe.Execute("DELETE FROM NEWS WHERE view_flag='1'");

				foreach(DMDBNewsItem item in this.mDMDBNewsItem)
				{
					if(item.NTime >= mDateList[31])
					{
						string sql = "INSERT INTO NEWS (news_code, occur_time, view_flag) "
							+ "VALUES ('"
							+ (item.NCode ?? "").Replace("'", "''") + "', Cdate('" 
							+ DFormatDateTime.ToString(item.NTime,"yyyy/MM/dd HH:mm:ss")
							+ "'),1)";
						dbe.Execute(sql);
					}
				}
				dbe.Commit();
			}
		}

		protected virtual void CreatePopUpMenu()
		{
			this.ContextMenu = new ContextMenu();
			DMenuItemEx ForMenu1 = new DMenuItemEx();
			DMenuMaker ObjMenu = new DMenuMaker();

			string id;
			if(FormStatus.Category == DConstFormStatus.CATEGORY.NEWS)
				id = "5";
			else if(FormStatus.Category == DConstFormStatus.CATEGORY.MARKET)
				id = "10";
			else
				return;
			if(!ObjMenu.SubMenuCreate("1",id,"0",ForMenu1,new System.EventHandler(this.PopUpClicked)) == true)return;

			ArrayList MenuList = ObjMenu.GetMenuList("1",id, "0");
			if(MenuList == null)return;
			int loopend = MenuList.Count;
			for(int i=0;i < loopend; i++)
			{
				DMenuItemEx[] ForMenu3 = new DMenuItemEx[((MenuItem)ForMenu1.MenuItems[i]).MenuItems.Count];
				((MenuItem)ForMenu1.MenuItems[i]).MenuItems.CopyTo(ForMenu3,0);
				((ContextMenu)this.ContextMenu).MenuItems.AddRange(ForMenu3);
			}
		}

		protected virtual void PopUpClicked(Object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			if(sender is DMenuItemEx)
			{
				DMenuItemEx DMI = (DMenuItemEx)sender;
				string SCode = DMI.SearchCode;
				string MName = DMI.MenuName;
				if ( this.mLstDate.Text == "今日")
					mReceiveDate = DSystemStatus.Instance.DGToday;
				else
					mReceiveDate = DFormatDateTime.ToDate( this.mLstDate.Text );
				
				CloseBodyView();

				ReCallHeadLine(SCode, MName);
				this.Activate();
			}
		}

		public void ReCallHeadLine(string SearchCode, string MenuName)
		{
			double[] colWidth = new double[4];
			colWidth[0] = mSprHead.get_ColWidth(1);
			colWidth[1] = mSprHead.get_ColWidth(2);
			colWidth[2] = mSprHead.get_ColWidth(3);
			colWidth[3] = mSprHead.get_ColWidth(4);

			this.SpreadClear();
			this.ClearBody();
			mSprHead.ReDraw = false;
			
			RequestStop();
			SpreadInit(false);
			mSprHead.set_ColWidth(1, colWidth[0]);
			mSprHead.set_ColWidth(2, colWidth[1]);
			mSprHead.set_ColWidth(3, colWidth[2]);
			mSprHead.set_ColWidth(4, colWidth[3]);
			FormStatus.ReSetSearchCode(SearchCode);
			FormStatus.MenuName = MenuName;
			mNewsCode = SearchCode;
			mFlagBody = false;
			RequestStart();
			this.Text = mFrmName + " [" + FormStatus.MenuName + "]";
			mSprHead.ReDraw = true;
		}
		
		protected virtual void CallFontChange(){}

		#region ニュース用スプレッドを作成
		private void SpreadInit(bool newFlg)
		{
			mSprHead.ReDraw = false;

			mSprHead.OperationMode = FPSpread.OperationModeConstants.OperationModeRead;
			mSprHead.NoBorder = true;
            mSprHead.CursorStyle = FPSpread.CursorStyleConstants.CursorStyleArrow;
			mSprHead.CursorType = FPSpread.CursorTypeConstants.CursorTypeDefault;
			mSprHead.ScrollBars = FPSpread.ScrollBarsConstants.ScrollBarsBoth;
			mSprHead.ScrollBarExtMode = true;
			mSprHead.GridShowHoriz = false;
			mSprHead.GridShowVert = false;
			mSprHead.OperationMode = FPSpread.OperationModeConstants.OperationModeSingle;
			mSprHead.AutoClipboard = false;

			if(DPfMainView.FontMode)
				mSprHead.Font = ((IFontable_fs)FormStatus).UserFont;
			else
			{
				this.mSprHead.Font = ((IFontable_fs)FormStatus).BaseFont;
				((IFontable_fs)FormStatus).UserFont = ((IFontable_fs)FormStatus).BaseFont;
			}

			mSprHead.MaxRows = 0;
			mSprHead.MaxCols = 12;
			mSprHead.Col = -1;
			mSprHead.Row = -1;
			mSprHead.Action = FPSpread.ActionConstants.ActionClear;
			if(newFlg || !DPfMainView.FontMode)
			{
				mSprHead.set_ColWidth((int)ColFormat.DispRecvDate,  7);
				mSprHead.set_ColWidth((int)ColFormat.Category, 7);
				mSprHead.set_ColWidth((int)ColFormat.DispNewsDate, 5);
				mSprHead.set_ColWidth((int)ColFormat.HeadLine,60);
			}
			mSprHead.Col = (int)ColFormat.DispNewsDate;
			mSprHead.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignCenter;

			mSprHead.Col = (int)ColFormat.DispRecvDate;
			mSprHead.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignCenter;
	
			mSprHead.DisplayRowHeaders = false;
			mSprHead.DisplayColHeaders = true;

			mSprHead.Row = 0;
			mSprHead.Col = (int)ColFormat.Category;
			mSprHead.Text = FontFormat("ｶﾃｺﾞﾘｰ", ((IFontable_fs)FormStatus).UserFont);
			mSprHead.Col = (int)ColFormat.DispNewsDate;
			mSprHead.Text = FontFormat("日付", ((IFontable_fs)FormStatus).UserFont);
			mSprHead.Col = (int)ColFormat.HeadLine;
			mSprHead.Text = FontFormat("要　約", ((IFontable_fs)FormStatus).UserFont);
			mSprHead.Col = (int)ColFormat.DispRecvDate;
			mSprHead.Text = FontFormat("受信時間", ((IFontable_fs)FormStatus).UserFont);
			mSprHead.Col = (int)ColFormat.ColorTimer;
			mSprHead.Text = "反転時間";
			mSprHead.Col = (int)ColFormat.ReceiveDate;
			mSprHead.Text = "受信時間（データ用）";
			mSprHead.Col = (int)ColFormat.Status;
			mSprHead.Text = "ステータス";
			mSprHead.Col = (int)ColFormat.SyoriKbn;
			mSprHead.Text = "処理区分";
			mSprHead.Col = (int)ColFormat.NewsCode;
			mSprHead.Text = "ニュースコード";
			mSprHead.Col = (int)ColFormat.NewsTime;
			mSprHead.Text = "データ日付";
			mSprHead.Col = (int)ColFormat.temp;
			mSprHead.Text = "";
			mSprHead.Col = (int)ColFormat.OccurTime;
			mSprHead.Text = "ニュース作成日時";

			mSprHead.Col = (int)ColFormat.Status;
			mSprHead.ColHidden = true;
			mSprHead.Col = (int)ColFormat.ColorTimer;
			mSprHead.ColHidden = true;
			mSprHead.Col = (int)ColFormat.ReceiveDate;
			mSprHead.ColHidden = true;
			mSprHead.Col = (int)ColFormat.SyoriKbn;
			mSprHead.ColHidden = true;
			mSprHead.Col = (int)ColFormat.NewsCode;
			mSprHead.ColHidden = true;
			mSprHead.Col = (int)ColFormat.NewsTime;
			mSprHead.ColHidden = true;
			mSprHead.Col = (int)ColFormat.temp;
			mSprHead.ColHidden = true;
			mSprHead.Col = (int)ColFormat.OccurTime;
			mSprHead.ColHidden = true;
    		
			mSprHead.ReDraw = true;
		}
		#endregion
		#region スプレッドクリア
		private void SpreadClear()
		{
			mSprHead.ReDraw = false;
			mSprHead.Row = 1;
			mSprHead.Row2 = mSprHead.MaxRows;
			mSprHead.BlockMode = true;
			mSprHead.Action = FPSpread.ActionConstants.ActionDeleteRow;
			mSprHead.BlockMode = false;
			mSprHead.MaxRows = 0;
			mSprHead.ReDraw = true;
		}
		#endregion
		#region 本文スプレッド情報クリア
		private void ClearBody()
		{
			mTxtBody.Text = "";
			mTxtHeadTitle.Text = "";
			mTxtHeadTime.Text = "";
			mPLineChkFlg = false;
		}
		#endregion

		//ニュースタイトルを取りに行く
		private string GetNewsTitle(string code)
		{
			string news_title = "";
			
			try
			{
				OleDbConnection cn = DSystemStatus.Instance.ADOConnectUserMDB();
				OleDbCommand cmd = cn.CreateCommand();

				cmd.CommandText = "SELECT title FROM NEWS_CODE_M "
					+ "WHERE news_code=? And delete_time Is Null";
				cmd.Parameters.AddWithValue("@news_code", code ?? "");
				OleDbDataReader dr = cmd.ExecuteReader();

				while (dr.Read()) 
					if (!dr.IsDBNull(0))
						news_title = dr.GetString(0).Trim();
		
				dr.Close();
				cn.Close();
			}
			catch
			{
				MessageBox.Show(this,
					"DBエラー:\nニュースタイトルの取得に失敗しました。",
					Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

			return news_title;
		}

		/// <summary>
		/// 次の括弧付ニュースコードを探し、見つかった場合は、ニュースコードを返す
		/// 見つからない場合は -1 を返す
		/// </summary>
		/// <param name="nowcode"></param>
		/// <returns></returns>
		protected int GetNextNewsCodeIndex(string nowcode)
		{
			int i =0;
			bool searchFlg = false;
			foreach(string ncode in this.mNewsCodeGroup)
			{
				i++;
				if(ncode == nowcode)
				{
					searchFlg = true;
					break;
				}
			}

			if(searchFlg)
			{
				if(i == mNewsCodeGroup.Count)
				{
					i = 0;
					if(mNewsGetType == "5")
						this.mNewsDate = this.mNewsDate.AddDays(1);
					else if(mNewsGetType == "3")
						this.mNewsDate = this.mNewsDate.AddDays(-1);

				}
				return i;
			}
			else
				return -1;
		}

		#region カテゴリーをとりにいく
		private string GetCatName(string ccode)
		{
			string cName = "";
			//リストの数だけみたいな
			foreach(DCategory cat in mDCategory)
			{
				if(cat.NCCode == ccode)
					return cat.NCName;
			}

			return cName;
		}

		//ニュースカテゴリーを取りに行く
		private bool GetDBCatName()
		{
			try
			{
				OleDbConnection cn = DSystemStatus.Instance.ADOConnectUserMDB();
				if(cn == null)		
				{
					MessageBox.Show(this,
						"DBエラー[GetDBCatName]:\nDB接続に失敗しました。",
						Application.ProductName,
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
				}
				OleDbCommand cmd = cn.CreateCommand();



				cmd.CommandText = "SELECT ng.news_genre_code,ng.name " +
					" FROM NEWS_GENRE_M as ng" +
					" WHERE ng.delete_time Is Null;";

				OleDbDataReader dr = cmd.ExecuteReader();
				string ccode;
				string cname;
				
				mDCategory.Clear();
				while(dr.Read())
				{
					ccode = "";
					cname = "";

					if(!dr.IsDBNull(0))
						ccode = dr.GetString(0);
					if(!dr.IsDBNull(1))
						cname = dr.GetString(1);

					DCategory tempCat = new DCategory(ccode, cname);
					this.mDCategory.Add(tempCat);
				}
				dr.Close();
				cn.Close();
				return true;
			}
			catch(OleDbException)
			{
				MessageBox.Show(this,
					"DBエラー[GetDBCatName]:\nカテゴリー名称の取得に失敗しました。",
					Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

			
		}
		#endregion

		#region コンボボックスの見出し年月日を作成する
		private void CmbInit()
		{
			this.mLstDate.Items.Clear();
			this.mLstDate.Items.Add("今日");
			mDateList[0] = DSystemStatus.Instance.DGToday.Date;
			mReceiveDate = mDateList[0];
			NewsItemCreate(mReceiveDate);

			for(int i = 1; i <= 31; i++)
			{
				mLstDate.Items.Add(DFormatDateTime.ToString(mDateList[0].AddDays(-i),"yyyy/MM/dd"));
				mDateList[i] = mDateList[0].AddDays(-i);
			}
			mLstDate.SelectedIndex = 0;
			mTodayOld = DFormatDateTime.ToString(DSystemStatus.Instance.DGToday,"yyyyMMdd");
		}

		//時間経過警告用
		public void ChkDate(object sender,DGatewaytimeEventArgs e)
		{
			if(mTodayOld != DFormatDateTime.ToString(e.GatewayTime,"yyyyMMdd"))
			{
				mTodayOld = DFormatDateTime.ToString(e.GatewayTime,"yyyyMMdd");
				CmbInit();
			}
		}

		#endregion

		#region 定義コード
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfNewsView));
            this.mSprHead = new AxFPSpread.AxvaSpread();
            ((System.ComponentModel.ISupportInitialize)(this.mSprHead)).BeginInit();
            this.SuspendLayout();
            // 
            // mSprHead
            // 
            this.mSprHead.Location = new System.Drawing.Point(80, 136);
            this.mSprHead.Name = "mSprHead";
            this.mSprHead.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mSprHead.OcxState")));
            this.mSprHead.Size = new System.Drawing.Size(136, 72);
            this.mSprHead.TabIndex = 0;
            // 
            // DPfNewsView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.Controls.Add(this.mSprHead);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DPfNewsView";
            ((System.ComponentModel.ISupportInitialize)(this.mSprHead)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		//---------------------------------------------------
		//子フォーム呼び出し
		//---------------------------------------------------

		protected virtual void CallNewsBodyView(DNewsBodyModel.DNewsBodyDetail bodydetail)
		{
			//本文画面を開かない場合
			if(FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) return;

			DViewContainer vc = DViewContainer.Instance;
			DPfNewsBodyView tar;

			foreach(DView v in vc)
			{
				if(v.FormStatus.Category == DConstFormStatus.CATEGORY.NEWS_BODY
					&& v.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.OTHER)
				{
					((IFontable_fs)v.FormStatus).UserFont = ((IFontable_fs)FormStatus).UserFont;
					tar = (DPfNewsBodyView)v;
					tar.ReCallNewsBody(bodydetail);
					return;
				}
			}

			if(mnbvHW.Height != 0 && mnbvHW.Width != 0)
			{
				DPfNewsBodyFormStatus formStatus = new DPfNewsBodyFormStatus(bodydetail.NewsCode, 
																			  "", 
																			  DConstFormStatus.DI_TYPE.SDI,
																			  DConstFormStatus.VIEW_TYPE.OTHER,
																			  bodydetail.NewsTime,mnbvHW);

				formStatus.UserFont = ((IFontable_fs)FormStatus).UserFont;
				DView view = formStatus.CreateView(MdiParent);
				if(view != null)
				{
					//枠末本文フォーム
					((DPfNewsBodyView)view).ReCallNewsBody(bodydetail);
					view.Show();
				}
			}
			else
			{
				DPfNewsBodyFormStatus formStatus = new DPfNewsBodyFormStatus(bodydetail.NewsCode, "", DConstFormStatus.DI_TYPE.SDI, DConstFormStatus.VIEW_TYPE.OTHER, bodydetail.NewsTime);
				formStatus.UserFont = ((IFontable_fs)FormStatus).UserFont;
				DView view = formStatus.CreateView(MdiParent);
				if(view != null)
				{
					//枠末本文フォーム
					((DPfNewsBodyView)view).ReCallNewsBody(bodydetail);
					view.Show();
				}
		
			}





		}

		//---------------------------------------------------
		//メニュー名リスト処理
		//---------------------------------------------------
		/// <summary>
		/// データベースから、メニュー名リストを取得する
		/// </summary>
		/// <returns></returns>
		public ArrayList GetMenuNameList()
		{
			try
			{
				OleDbConnection cn = DSystemStatus.Instance.ADOConnectUserMDB();
				if(cn == null)		
				{
					return null;
				}
				OleDbCommand cmd = cn.CreateCommand();

				cmd.CommandText = "SELECT search_code, menu_name, main_menu_id, menu_id " +
					" FROM FORM_MENU_SUB_MENU_M" +
					" WHERE group_id = ?" +
					" AND search_code <> ''" +
					" ORDER BY search_code, main_menu_id;";
				cmd.Parameters.AddWithValue("@group_id", "" + ((DPfSystemStatus)DSystemStatus.Instance).GroupID);

				OleDbDataReader dr = cmd.ExecuteReader();
						
				ArrayList MenuNameList = new ArrayList();
				while(dr.Read())
				{
					MenuNameBuf temp;
					if(!dr.IsDBNull(0))
						temp.SerchCode = dr.GetString(0);
					else
						temp.SerchCode = "";
					if(!dr.IsDBNull(1))
						temp.MenuName = dr.GetString(1);
					else
						temp.MenuName = "";

					MenuNameList.Add(temp);
				}
			
				dr.Close();
				cn.Close();
				return MenuNameList;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// メニュー名リスト構造体
		/// </summary>
		private struct MenuNameBuf
		{
			public string SerchCode;
			public string MenuName;
		}
		/// <summary>
		/// メニュー名リストを検索して同一のサーチコードのメニュー名を
		/// 発見した場合は、メニュー名を、発見できなかった場合は
		/// 空文字を返す。
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public string GetMenuName(string code)
		{
			foreach(MenuNameBuf mnb in mMenuNameList)
			{
				if(mnb.SerchCode == code)
					return mnb.MenuName;
			}
			return "";
		}

		//-------------------------------------------
		//クリップボードにコピー
		//-------------------------------------------
		public void ClipboardCopy()
		{
			string str = "";
			if(mTxtHeadTitle.Text.Trim() != "")
			{
				if(mHtmlNewsFlg)
				{
					str = mTxtHeadTitle.Text + "," +
						mTxtHeadTime.Text.Substring(4,2) + "/" +
						mTxtHeadTime.Text.Substring(6,2) + "," +
						mReceiveDate.ToString("MM/dd HH:mm") + "\n画像情報のためコピーできません。";
				}
				else
				{
					str = mTxtHeadTitle.Text + "," +
						mTxtHeadTime.Text.Substring(4,2) + "/" +
						mTxtHeadTime.Text.Substring(6,2) + "," +
						mReceiveDate.ToString("MM/dd HH:mm") + "\n" + mTxtBody.Text;
				}
			}

			System.Windows.Forms.Clipboard.SetDataObject(str);
		}



		//-------------------------------------------
		//年月日リストボックスのリクエスト
		//-------------------------------------------
		private void LstDateReq()
		{
			this.mRecievePrintData = false;
			RequestStop();
			mDateListPos = mLstDate.SelectedIndex;
			this.SpreadClear();

			if(mFlagFromBodyCall)
			{
				mFlagFromBodyCall = false;
			}
			else
			{
				mNewsCode = "";
			}

			mReceiveDate = mDateList[mDateListPos];
			mFlagBody = false;

			if(mLstDateClick)
			{
				mLstDateClick = false;
				this.CloseBodyView();
				
			}
			if(!mFirstFlag)
				RequestStart();

		}
		#region フォント変更用

		protected virtual void FontSet(int row, int col)
		{
			mSprHead.Row = row;
			mSprHead.Col = col;

			if(DPfMainView.FontMode)
				mSprHead.Font = ((IFontable_fs)FormStatus).UserFont;
			else
			{
				this.mSprHead.Font = ((IFontable_fs)FormStatus).BaseFont;
				((IFontable_fs)FormStatus).UserFont = ((IFontable_fs)FormStatus).BaseFont;
			}
		}

		protected string FontFormat(string str, Font font)
		{
			switch(font.Style)
			{
				case FontStyle.Regular:
					return str.Trim();
				case FontStyle.Bold:
					return str.Trim();
				case FontStyle.Italic:
					return (str.Trim() + " ");
				case FontStyle.Bold | FontStyle.Italic:
					return (str.Trim() + "  ");
				default:
					return str.Trim();
			}
		}

		protected void FontFormatSpread(Font font)
		{
			for(int i=0; i <= mSprHead.MaxRows; i++)
			{
				mSprHead.Row = i;
				for(int j=1; j <= this.mSprHead.MaxCols; j++)
				{
					switch(j)
					{
						case (int)ColFormat.DispRecvDate:
						case (int)ColFormat.Category:
						case (int)ColFormat.DispNewsDate:
						case (int)ColFormat.HeadLine:
							mSprHead.Col = j;
							mSprHead.Text = FontFormat(mSprHead.Text, font);
							break;
					}
				}
			}
		}
		#endregion
		//---------------------------------------------------
		//ウェブブラウザ処理
		//--------------------------------------------------
		
		//---------------------------------------------------



		//---------------------------------------------------
		//ウェブブラウザ表示後
		//---------------------------------------------------
		protected virtual void WebBrowser_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
		{
			this.mRecievePrintData = true;
			switch( this.mPrintMode)
			{
				case 1:
					PrintHTMLPage();
					mPrintMode = 0;
					break;
				case 2:
					PrintPreviewHTMLPage();
					mPrintMode = 0;
					break;
				default:
					mPrintMode = 0;
					break;
			}
		}
		//---------------------------------------------------
		//URLを開く
		//---------------------------------------------------
		private void ExecNavigate(string url)
		{
			#region もう１つ
			try
			{
				//ユーザー情報
				string strPostData = HttpUtility.UrlEncode("ss") + "="+HttpUtility.UrlEncode(Recombination());
				byte[] postDataBytes = new byte[strPostData.Length];
				for(int i=0; i<= strPostData.Length-1 ; i++)
				postDataBytes[i] = Convert.ToByte(strPostData[i]);

				mUserID = DSystemStatus.Instance.UserID;
				getUserID(mUserID);
				string tartURL="http://news-gateway.example/"+mUserID+"/";
				object[] Flags = new object[] { new object(), new object(), postDataBytes, "Content-Type: application/x-www-form-urlencoded\r\nReferer: " + tartURL +"\r\n" };
				mWebBrowser.Navigate(url, ref Flags[0], ref Flags[1], ref Flags[2], ref Flags[3]);

			}
			catch
			{
				
			}
			#endregion

		}

		//---------------------------------------------------
		//ユーザーIDを作成する
		//---------------------------------------------------
		private string getUserID(string id)
		{
			string placeholder1 = id.Substring(0,1);
			string placeholder2 = id.Substring(1,1);
			string placeholder3 = id.Substring(2,1);
			string placeholder4 = id.Substring(3,1);
			string placeholder5 = id.Substring(4,1);
			string placeholder6 = id.Substring(5,1);
			string placeholder7 = id.Substring(6,1);
			string placeholder8 = id.Substring(7,1);
			return mUserID = placeholder3 + placeholder4 + placeholder1 + placeholder8 +
			placeholder7 + placeholder2 + placeholder5 + placeholder6;
		}

		//---------------------------
		//パスワードの再組合せ＆暗号化
		//---------------------------
		private string Recombination()
		{
			string temp="";
			string complexKey;

			string[] table = new string[]
				{
					"<SUBSTITUTION_TABLE_0>",
					"<SUBSTITUTION_TABLE_1>",
					"<SUBSTITUTION_TABLE_2>"
				};

			//IDとPASをLEFTシャッフル
			string UserStatus = DSystemStatus.Instance.UserID;
			string Pass = DSystemStatus.Instance.Password;
			complexKey = UserStatus.Substring(7,1) + Pass.Substring(0,1) +
				UserStatus.Substring(6,1) + Pass.Substring(1,1) +
				UserStatus.Substring(5,1) + Pass.Substring(2,1) +
				UserStatus.Substring(4,1) + Pass.Substring(3,1) +
				UserStatus.Substring(3,1) + Pass.Substring(4,1) +
				UserStatus.Substring(2,1) + Pass.Substring(5,1) +
				UserStatus.Substring(1,1) + Pass.Substring(6,1) +
				UserStatus.Substring(0,1) + Pass.Substring(7,1);

			//ゆらす
			byte[] randBytes = new byte[1];
			using(RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
			{
				rng.GetBytes(randBytes);
			}
			int ran = randBytes[0] % 3;

			//３テーブルで暗号化
			for(int i = 0; i <= complexKey.Length -1 ; i++)
			{
				int index = 0;

				if('a' <= complexKey[i] && complexKey[i] <= 'z')
				{
					//小文字のインデックス
					index = (int)(complexKey[i] ) - (int)('a');
				}
				else if('A' <= complexKey[i] && complexKey[i] <= 'Z')
				{
					//大文字のインデックス+小文字テーブルの数
					index = ((int)(complexKey[i] ) - (int)('A')) + 26;
				}
				else if('0' <= complexKey[i] && complexKey[i] <= '9')
				{
					//数値+小文字テーブル+大文字テーブルの数
					index = ((int)(complexKey[i] ) - (int)('0')) + 26 + 26;
				}	
				temp += table[ran][index];
			}

			//最終暗号化文字列
			temp = ran + temp;
			return temp;
		}

		//---------------------------------------------------
		//タグチェック
		//--------------------------------------------------
		private void ChkHTMLNewsBody(string text)
		{
			text = text.Trim();
			
			//探すキーワード
			if (text.StartsWith("http://"))
			{
				//表示モードをtrue にする
				this.mHtmlNewsFlg = true;
			}
			else if(text.StartsWith("https://"))
			{
				//表示モードをtrue にする
				this.mHtmlNewsFlg = true;
			}
			else
			{
                this.mHtmlNewsFlg = false;
			}
		}
		//--------------------------------------------------
		//URLの作成
		//--------------------------------------------------
		private string CreateURL(string text)
		{
			string tempText = "";
			text = text.Trim();
			//改行削除
			char[] cText = text.ToCharArray();			
			for(int i = 0 ; i <= text.Length-1 ; i++)
			{
				if(!(cText[i] == '\x0020') & !(cText[i] == '\x000a') & !(cText[i] == '\x000d'))
				{
					tempText += cText[i];
				}
			}
			return tempText;
		
		}
		//--------------------------------------------------
		//本文のビューを取得する
		//--------------------------------------------------
		protected virtual DView GetBodyView()
		{
			return null;
		}
		//---------------------------------------------------
		//子フォーム呼び出し 終了
		//---------------------------------------------------
	
		//---------------------------------------------------
		//カテゴリー用構造体のClass
		//---------------------------------------------------
		class DCategory
		{
			private string mNCCode = "";//分類コード
			private string mNCName;     //分類名

			public string NCCode { get { return this.mNCCode; } }
			public string NCName { get { return this.mNCName; } }

			public DCategory(string gcode, string cname)
			{
				mNCCode = gcode;
				mNCName = cname;
			}

		}

		//---------------------------------------------------
		//目印用Class
		//---------------------------------------------------
		protected class DMDBNewsItem			//データ格納用クラス
		{
			private string mNCode = "";         //見出しコード
			private System.DateTime mNTime;     //受信時間
			private int mNFlag = 0;             //更新フラグ

			public string NCode	{ get { return this.mNCode;}}
			public System.DateTime NTime	{ get { return this.mNTime;}}
			public int NFlag	{ get { return this.mNFlag;}}

			public DMDBNewsItem(string c_id, System.DateTime t_id, int f_id)
			{
				mNCode = c_id;
				mNTime = t_id;
				mNFlag = f_id;
			}
		}

		//---------------------------------------------------
		//スプレッドの行にあるデータを取得する処理
		//---------------------------------------------------

		/// <summary>
		/// スプレッドシートの見出し構造体
		/// </summary>
		protected enum ColFormat
		{
			DispRecvDate                  = 1,
			Category                      = 2,
			DispNewsDate                  = 3,
			Status                        = 4,//数値変更不可
			ColorTimer                    = 5,//数値変更不可
			ReceiveDate                   = 6,//数値変更不可
			SyoriKbn                      = 7,
			NewsCode                      = 8,//数値変更不可
			NewsTime                      = 9,//数値変更不可
			temp                          = 10,
			OccurTime                     = 11,//数値変更不可
			HeadLine                      = 12,	
		}



	}
}
