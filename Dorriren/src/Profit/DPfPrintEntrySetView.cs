/*
 * Runs a modal dialog that edits a working copy of a print entry: the user picks stocks, chart
 * settings, option contracts or market items on tabs and adds each one as a detail row, then sets
 * a name and the auto and resend flags before saving or cancelling. The constructor removes tabs
 * the user level does not allow and copies the passed entry into mTempPe. It then fills the pick
 * lists from the user database through OleDb queries and mirrors the copy's details into
 * mDetailList. Every add goes through DetailAdd, which asks the handler for the current tab to
 * fill a new detail, enforces the row cap and rejects duplicates. InitControlStatus is rerun after
 * each change so the buttons and checkboxes match the detail rows and AutoFlag. Callers read IsSet
 * and TempPe after the dialog closes.
 */
namespace Dorriren.Profit
{
	using System;
	using System.Collections;
	using System.Text;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data.OleDb;

	using Dorriren.Core;

	/// <summary>
	/// 印刷設定一覧View
	/// </summary>
	public class DPfPrintEntrySetView : System.Windows.Forms.Form
	{
		#region 定数

		//名称は30文字まで
		private const byte NAME_MAX_LENGTH = 30;

		//メッセージタイトル
		private const string MES_TITLE = "設定確認";

		//相場表
		private const string MES_ERROR_PL_STOCK = "銘柄を選択して下さい。";

		//オプション
		private const string MES_ERROR_OP_STOCK = "銘柄を選択して下さい。";

		//チャート
		private const string MES_ERROR_CH_STOCK = "銘柄を選択して下さい。";
		private const string MES_ERROR_CH_CONTRACT = "限月を選択して下さい。";
		private const string MES_ERROR_CH_4PRICETYPE = "足種別を選択して下さい。";

		//ニュース
		private const string MES_ERROR_NE_NEWS = "市況を選択して下さい。";

		/// <summary>
		/// Shown by ChkContract when a typed chart contract is not six characters long or holds a
		/// non-digit.
		/// </summary>
		private const string MES_ERROR_CONTRACT_COUNT = "チャートの限月は数値6桁、または「先限つなぎ」「期近つなぎ」で入力してください。";
		private const string MES_ERROR_CONTRACT_DATE = "正しい限月（”yyyymm”）で入力してください。";
		private const string MES_ERROR_CONTRACT = "数値、または「先限つなぎ」「期近つなぎ」で入力してください。";

		//機能根No
		private const string NEWS_ID = "5";

		//機能大分類コード
		private const string MENU_TYPE = "0";
		/// <summary>
		/// Filters for the FORM_MENU_SUB_MENU_M queries. MARKET_MENU_ID, MENU_TYPE and
		/// MARKET_CATEGORY_PARENT select the genre rows in GetPrintMarketGenre, and the _FX values
		/// play the same role in GetPrintMarketGenre_fx.
		/// </summary>
		private const string MARKET_MENU_ID = "10";
		private const string MARKET_CATEGORY_PARENT = "10002";
		private const int MARKET_CATEGORY_HIERARCHY = 2;
		private const string NEWS_ID_FX = "1000";
		private const string MENU_TYPE_FX = "0";
		private const string MARKET_MENU_ID_FX = "1000";
		private const string MARKET_CATEGORY_PARENT_FX = "1000";
		private const int MARKET_CATEGORY_HIERARCHY_FX = 1;
			
		/// <summary>
		/// ChkContract rejects a six-digit contract when its first four digits are at least this
		/// value or not above zero.
		/// </summary>
		private const int YEAR_MAX = 2100;
		private const int YEAR_MIN = 0;

		//リストボックスの表示するときの区切り文字
		private const string LISTBOX_TEXT_SPACE = "     ";
		
		//削除メッセージ
		private const string DELETE_MES_HEAD = "「";
		/// <summary>
		/// The delete prompt is DELETE_MES_HEAD, then the detail's ToString text, then this tail.
		/// </summary>
		private const string DELETE_MES_TAIL = "」を削除してもよろしいですか？";
		private const string MES_DETAIL_ALLDELETE = "登録内容を全て削除してもよろしいですか？";
		/// <summary>
		/// Shown in two cases: ticking auto on an entry that holds non-news rows, and adding a
		/// non-news row while AutoFlag is 1.
		/// </summary>
		private const string MES_ERROR_AUTO = "ニュース以外は自動登録できません。";
		/// <summary>
		/// Shown when the constructor received autoLimitFlg false and the user ticks the auto box.
		/// </summary>
		private const string MES_ERROR_AUTO_LIMIT = "自動登録できるのは30件までです。";

		//名称設定
		private const string MES_ERROR_NAME = "名称を設定してください。";
		
		//名称文字数エラー
		private const string MES_ERROR_NAME_LENGTH = "名称をは全角15文字以内、半角30文字以内で登録してください。";

		//登録内容がない
		private const string MES_ERROR_NODETAIL = "登録内容がありません。最低１件登録してください。";

		//登録は20件まで
		private const string  MES_ERROR_DETAIL_MAX_HEAD = "登録は ";
		private const string  MES_ERROR_DETAIL_MAX_TAIL = "件 までです。";
		/// <summary>
		/// DetailAdd refuses a new row once mTempPe.Detail holds this many. The refusal message is
		/// the head text, this number and the tail text.
		/// </summary>
		private const int DETAIL_MAX = 20;

		//登録されているか
		private const string  MES_ERROR_DETAIL_EXIST_HEAD = "「";
		/// <summary>
		/// Wraps the detail's ToString text when ChkDetailEntryExist finds an equal row.
		/// </summary>
		private const string  MES_ERROR_DETAIL_EXIST_TAIL = "」はすでに登録されてます。";

		//登録内容
		private const string DETAIL_COUNT_HEAD = "登録内容（登録件数";
		/// <summary>
		/// InitControlStatus rebuilds the group box title as head + Detail.Count + tail, so three
		/// rows put 3 between the two strings.
		/// </summary>
		private const string DETAIL_COUNT_TAIL = "件）";

		//設定確認画面（（足種））　
		private const string PARENTHESIS_HEAD = "（";
		private const string PARENTHESIS_TAIL = "）";

		//設定確認画面（[チャート]限月（足種））　
		private const string APPENDIX_PL = "[相場表]";
		private const string APPENDIX_CH = "[チャート]";
		/// <summary>
		/// Labels of the three chart-type combo items that ChartTypeInit builds, in day, week,
		/// month order.
		/// </summary>
		private const string STICK_TYPE_DAY = "日足";
		private const string STICK_TYPE_WEEK = "週足";
		private const string STICK_TYPE_MONTH = "月足";
		private const string STICK_TYPE_HEAD = "  ";

		//設定確認画面（期先）
		private const string CONTRACT_NEAR = "期近つなぎ";
		/// <summary>
		/// CONTRACT_NEAR and CONTRACT_FAR are chart contract combo entries that ChartChange maps to
		/// the NEAR and FAR contract types. The _OPT names with their _VALUE strings become the
		/// first two option contract choices built by Contract().
		/// </summary>
		private const string CONTRACT_NEAR_OPT = "期近";
		private const string CONTRACT_NEAR_VALUE = "1";
		private const string CONTRACT_FAR = "先限つなぎ";
		private const string CONTRACT_FAR_OPT = "先限";
		private const string CONTRACT_FAR_VALUE = "6";

		/// <summary>
		/// The numbered contracts 2 to 5 complete the six option contract choices; their _VALUE
		/// strings are what OptionChange stores in Contract.
		/// </summary>
		private const string CONTRACT_SECOND = "2番限";
		private const string CONTRACT_SECOND_VALUE = "2";
		private const string CONTRACT_THIRD = "3番限";
		private const string CONTRACT_THIRD_VALUE = "3";
		private const string CONTRACT_FORTH = "4番限";
		private const string CONTRACT_FORTH_VALUE = "4";
		private const string CONTRACT_FIFTH = "5番限";
		private const string CONTRACT_FIFTH_VALUE = "5";
		
		/// <summary>
		/// The default entry name is this text followed by peCount+1, so with two entries already
		/// registered the new one is named with a trailing 3.
		/// </summary>
		public const string PRINT_LAYOUT_NAME = "レイアウト";

		//名称の最大文字数（全角）
		private const int CN_MAX_LENGTH = 15;
		#endregion

		#region フィールド
		/// <summary>
		/// The designer adds the pages in price list, chart, option, market order, but ChkUser or
		/// ChkUser_fx may remove some of them. A tab index therefore does not always point at the
		/// same page, and DetailAdd compares SelectedTab instead.
		/// </summary>
		private System.Windows.Forms.TabControl mCategoryTab;
		private System.Windows.Forms.TabPage mPLPage;
		private System.Windows.Forms.TabPage mOptionPage;
		private System.Windows.Forms.TabPage mChartPage;
		private System.Windows.Forms.TabPage mMarketPage;
		private System.Windows.Forms.ListBox mPLList;
		private System.Windows.Forms.ListBox mOptionList;
		private System.Windows.Forms.ListBox mChartList;
		private System.Windows.Forms.ListBox mMarketList;
		
		//4本値チャート配置追加	--->
		private System.Windows.Forms.Label			mChartTypeCap;
		/// <summary>
		/// Holds ChartTypeBuf items. InitControl moves it and its caption up into the contract
		/// combo's slot when that combo is hidden.
		/// </summary>
		private System.Windows.Forms.ComboBox		mChartTypeCombo;
		//
		
		private System.Windows.Forms.ComboBox mMarketCombo;
		private System.Windows.Forms.Label mMarketCap;
		
		//銘柄バッファ
		//STOCK_M:相場表対象銘柄＋CONTRACT_INFO:限月
		private ArrayList mStockList = null;	
		private ArrayList mNewsList = new ArrayList();	//ニュースリストバッファ
		
		//ニュースカテゴリバッファ
		private ArrayList mMarketGenreArray = new ArrayList();	//マーケットジャンルカテゴリバッファ
		/// <summary>
		/// Every market row of every genre. mMarketCombo_SelectedIndexChanged copies the rows whose
		/// MarketGenreCode matches the chosen genre into mMarketList.
		/// </summary>
		private ArrayList mMarketArray = new ArrayList();	//市況一覧

		//一時保存用
		private DPfPrintEntry mTempPe = null;

		//限月バッファ
		private ArrayList mContractList = new ArrayList();
		
		//自動登録制限
		private bool mAutoLimitFlg = false;

		#endregion

		/// <summary>
		/// Filled from mContractList. Its style is DropDownList, so once InitControl selects index
		/// 0 there is always a selected item for OptionChange.
		/// </summary>
		private System.Windows.Forms.ComboBox mOpContractCombo;
		/// <summary>
		/// Editable combo, so the user may type a month. MaxLength 7 fits four digits, a slash and
		/// two digits, and ChartChange strips the slash before validation.
		/// </summary>
		private System.Windows.Forms.ComboBox mContractCombo;
		private System.Windows.Forms.Label mOpContractCap;
		private System.Windows.Forms.Label mContractCap;

		#region プロパティ

		/// <summary>設定完了状態を返します</summary>
		public bool IsSet
		{
			// Set to true by saving and by most edits. Cancel, and a changed name when the name
			// box loses focus, set it back to false.
			get{return mIsSet;}
		}

		/// <summary>一時印刷設定情報を返します</summary>
		public DPfPrintEntry TempPe
		{
			// The working copy. The constructor fills it with Copy from the passed entry, and
			// every later edit in this dialog targets this object.
			get{return mTempPe;}
		}

		/// <summary>設定カテゴリを返します</summary>
		public int CategoryTabIndex
		{
			// The index counts only the pages left after the rights checks, so the same value can
			// mean different pages for different users.
			get{return this.mCategoryTab.SelectedIndex;}
			set{this.mCategoryTab.SelectedIndex = value;}
		}

		#endregion

		private System.Windows.Forms.CheckBox mResendCheck;
		private System.Windows.Forms.CheckBox mAutoCheck;
		/// <summary>
		/// Mirrors mTempPe.Detail. ReadDetailList rebuilds it from scratch after each change, so
		/// list positions follow the Detail order.
		/// </summary>
		private System.Windows.Forms.ListBox mDetailList;
		private System.Windows.Forms.GroupBox mDetailGroup;
		private System.Windows.Forms.TextBox mEntryName;

		private System.Windows.Forms.Button mAllDeleteBtn;
		private System.Windows.Forms.Button mDetailAddBtn;
		private System.Windows.Forms.Button mDetailDeleteBtn;
		private System.Windows.Forms.Button mSaveBtn;
		private System.Windows.Forms.Button mCancelBtn;

		private System.Windows.Forms.Label lblPrintEntryName;
		private System.ComponentModel.Container components = null;

		#region 構造体
		/// <summary>
		/// Row of GetPrintNewsList. HierarchyNum becomes 99 when the column is null, and the string
		/// fields become empty strings.
		/// </summary>
		private struct NewsListBuf
		{
			public string MainMenuId;
			public string MenuId;
			public string MenuName;
			public int HierarchyNum;
			public string ParentId;
			public string SeachCode;

			public override string ToString()
			{
				return this.MenuName;
			}
		}

		/// <summary>
		/// MarketGenreCode holds search_code in the regular query and menu_id in the FX query. In
		/// both cases it is matched against MarketListBuf.MarketGenreCode when the genre combo
		/// changes.
		/// </summary>
		private struct MarketGenreBuf
		{
			public string MarketGenreCode;
			public string MarketGenreName;
			public override string ToString()
			{
				return this.MarketGenreName;
			}
		}

		/// <summary>
		/// MarketGenreCode comes from news_genre_code, or from parent_id in the FX query. SeachCode
		/// is what MarketChange stores as the request code.
		/// </summary>
		private struct MarketListBuf
		{
			public string MarketGenreCode;
			public string MarketName;
			public string SeachCode;
			public override string ToString()
			{
				string Space;

				Space="";
				// The list text is the name followed by the search code in parentheses, so name A
				// with code B shows as A(B).
				return Space + MarketName + "(" + SeachCode + ")";
			}
		}

		/// <summary>
		/// 銘柄情報
		/// </summary>
		private class StockBuf
		{
			/// <summary>
			/// Fields start as empty strings, so the flag comparisons in InitControl and the Trim
			/// calls work even when the query returned null columns.
			/// </summary>
			public string StockCode;
			public string StockName;
			public string TradeType;
			public string ChartFlg;
			public string PlFlg;
			public string Unit;
			/// <summary>
			/// Contract months of this stock in the order the query returns them, which is
			/// ascending contract_month.
			/// </summary>
			public ArrayList ContractMonthList;

			public StockBuf(){
				this.StockCode = "";
				this.StockName = "";
				this.TradeType = "";
				this.ChartFlg = "";
				this.PlFlg = "";
				this.Unit = "";

				this.ContractMonthList = new ArrayList();
			}

			public override string ToString()
			{
				return StockName;
			}
		}
		

		private struct OpContractBuf
		{
			/// <summary>
			/// DispName is shown in the option combo; Value is the contract string OptionChange
			/// writes into the detail.
			/// </summary>
			public string DispName;
			public string Value;

			public override string ToString()
			{
				return this.DispName;
			}
		}
		
		//4本値チャート配置追加	--->							
		private struct ChartTypeBuf
		{
			/// <summary>
			/// Value holds a FOUR_PRICE_TYPE member converted to a number. ChartChange converts it
			/// again into FourPriceType.
			/// </summary>
			public string				DispName;
			public int					Value;

			public override string ToString()
			{
				return this.DispName;
			}
		}

		#endregion

		#region 列挙型

		/// <summary>設定項目の列挙型</summary>
		private enum CategoryIndex
		{
			PriceList=0,
			Chart=1,
			Option=2,
			Market=3
		}

		//コンテンツ種別列挙型
		private enum ContentsNo
		{
			/// <summary>
			/// Stored in DPfPrintDetailEntry.ContentsType and passed to ChkUserLevel. Numbering
			/// starts at 1, so Chart is 2, News is 3 and Option is 4.
			/// </summary>
			PriceList=1,
			Chart,
			News,
			Option
		}
		#endregion

		private bool						mIsSet = false;

		//チャート銘柄の選択位置
		private int							SelectIndex = -1;
		
		/// <summary>
		/// Order matters here. Handlers are attached first so that selecting the first chart row
		/// inside InitControl raises SetChartPage. Rights checks remove tabs before the lists are
		/// filled. mTempPe must exist before InitControl and InitControlStatus, since both read it.
		/// </summary>
		public DPfPrintEntrySetView(DPfPrintEntry pe, bool autoLimitFlg, int peCount)
		{
			InitializeComponent();
			
			//イベントハンドラ登録
			//登録名
			this.mEntryName.LostFocus += new EventHandler(this.EntryName_LostFocus);
			this.mEntryName.Enter += new EventHandler(this.EntryName_Enter);
			this.mEntryName.TextChanged += new EventHandler(this.EntryName_TextChanged);

			//相場表
			this.mPLList.DoubleClick += new EventHandler(this.mPLList_DoubleClick);	
			//チャート
			this.mChartList.DoubleClick += new EventHandler(this.mChartList_DoubleClick);
			this.mChartList.SelectedIndexChanged += new EventHandler(this.mChartList_SelectedIndexChanged);
			//オプション
			this.mOptionList.DoubleClick += new EventHandler(this.mOptionList_DoubleClick);
			//ニュース
			this.mMarketList.DoubleClick += new EventHandler(this.mMarketList_DoubleClick);
			//詳細
			this.mDetailList.DoubleClick += new EventHandler(this.mDetailList_DoubleClick);

			// Lets the chart-type combo be chosen only for the joined contract choices; see
			// mContractCombo_TextChanged.
			this.mContractCombo.TextChanged += new EventHandler(mContractCombo_TextChanged);

			//--- 機能別ユーザー権限制御
			if(((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
				ChkUser_fx();
			else
				ChkUser();
			// False makes mAutoCheck_CheckedChanged refuse to tick the auto box.
			mAutoLimitFlg = autoLimitFlg;
			// All later edits target this new object rather than pe itself.
			mTempPe = new DPfPrintEntry();																																											
			mTempPe.Copy(pe);
						
			InitControl(peCount);
			InitControlStatus();

			// Shows the first page that survived the rights checks.
			this.mCategoryTab.SelectedIndex = 0;
		}
		
		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <param name="peCount">登録済みの印刷設定数</param>
		private void InitControl(int peCount)
		{
			// Builds the six option contract choices once and lists them in the option combo.
			Contract();
			foreach( OpContractBuf ocbHere in this.mContractList )
			{
				this.mOpContractCombo.Items.Add(ocbHere);
			}
			this.mOpContractCombo.SelectedIndex = 0;

			// On the forex service, when the main view reports no contract months, the contract
			// combo is hidden. The chart-type caption and combo then move up to y 38 and 56, the
			// places of the hidden controls.
			if( ((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX &&
				!(ChkContractExist()) )
			{
				mContractCap.Visible = false;
				mContractCombo.Visible = false;
				this.mChartTypeCap.Location = new System.Drawing.Point( this.mChartTypeCombo.Location.X, 38);
				this.mChartTypeCombo.Location = new System.Drawing.Point( this.mChartTypeCombo.Location.X, 56);
			}
			else
			{
				mContractCap.Visible = true;
				mContractCombo.Visible = true;
				this.mChartTypeCap.Location = new System.Drawing.Point( this.mChartTypeCombo.Location.X, 103);
				this.mChartTypeCombo.Location = new System.Drawing.Point( this.mChartTypeCombo.Location.X, 121);

				// These two short entries are placeholders. Selecting the first chart row below
				// runs SetChartPage, which replaces the combo items for that stock.
				this.mContractCombo.Items.Add(CONTRACT_FAR_OPT);
				this.mContractCombo.Items.Add(CONTRACT_NEAR_OPT);
				this.mContractCombo.SelectedIndex = 0;
			}
			//チャートタイプコンボボックス初期化	--->
			ChartTypeInit();	
			this.mChartTypeCombo.SelectedIndex = 0;

			// [Local DLC]銘柄一覧を取得
			DStockListMaker stockMaker = new DStockListMaker();
			// Chart rows are kept only for stocks that this list enables, through IsEnabledStock.
			ArrayList joinStockList = stockMaker.GetDLCStockList();

			//銘柄一覧(相場表,チャート対応)読み込み
			this.mStockList = this.GetPrintStockList();
			// A stock with PlFlg "1" goes to the option list when its TradeType is "GOPT",
			// otherwise to the price list. Chart placement is checked separately, so one stock can
			// appear on both the price-list and chart tabs.
			foreach(StockBuf s in this.mStockList)
			{
				if(s.PlFlg.Equals("1"))
				{
					if(s.TradeType == "GOPT")
					{
						this.mOptionList.Items.Add(s);
					}
					else
					{
						this.mPLList.Items.Add(s);
					}
				}
				// [Local DLC] 銘柄が取得可能かチェックする
				if(s.ChartFlg.Equals("1") && stockMaker.IsEnabledStock(joinStockList, s.StockCode))
				{
					this.mChartList.Items.Add(s);
				}
			}

			if(((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
			{
				//市況リストカテゴリバッファへ登録
				this.mMarketGenreArray = this.GetPrintMarketGenre_fx();
				foreach( MarketGenreBuf mgb in this.mMarketGenreArray )
				{
					this.mMarketCombo.Items.Add(mgb);
				}
				//市況リストバッファへ登録
				this.mMarketArray = this.GetPrintMarketList_fx();
				// Selecting a genre raises mMarketCombo_SelectedIndexChanged, which reads
				// mMarketArray. That is why the market list is loaded before this selection.
				if(this.mMarketCombo.Items.Count > 0)
					this.mMarketCombo.SelectedIndex = 0;
			}
			else
			{
				//市況リストカテゴリバッファへ登録
				this.mMarketGenreArray = this.GetPrintMarketGenre();
				foreach( MarketGenreBuf mgb in this.mMarketGenreArray )
				{
					this.mMarketCombo.Items.Add(mgb);
				}
				//市況リストバッファへ登録
				this.mMarketArray = this.GetPrintMarketList();
				if(this.mMarketCombo.Items.Count > 0)
					this.mMarketCombo.SelectedIndex = 0;
			}

			// Initial selections let an immediate double-click or Add use the first row. For the
			// chart list this also raises SetChartPage.
			if(this.mPLList.Items.Count > 0)
				this.mPLList.SelectedIndex = 0;

			if(this.mOptionList.Items.Count > 0)
				this.mOptionList.SelectedIndex = 0;

			if(this.mChartList.Items.Count > 0)
				this.mChartList.SelectedIndex = 0;
			
			// A missing or empty name gets the default layout name numbered after the existing
			// entries.
			if(this.mTempPe.PrintEntryName == null || this.mTempPe.PrintEntryName == "")
			{
				this.mEntryName.Text = PRINT_LAYOUT_NAME + (peCount+1).ToString();
			}
			else
			{
				this.mEntryName.Text = this.mTempPe.PrintEntryName;
			}

			// Setting Checked to true raises mAutoCheck_CheckedChanged. That handler checks the
			// rules against mTempPe.Detail and can untick the box again with a message.
			if(this.mTempPe.AutoFlag == 1)
			{
				this.mAutoCheck.Checked = true;
			}
			else
			{
				this.mAutoCheck.Checked = false;
			}

			// Ticking raises mResendCheck_CheckedChanged, which sets RepeatFlag and mIsSet.
			if(this.mTempPe.RepeatFlag == 1)
			{
				this.mResendCheck.Checked = true;
			}
			else
			{
				this.mResendCheck.Checked = false;
			}
			// Loaded after the flags, then the first row is selected so the delete button has a
			// target.
			this.ReadDetailList();

			if(this.mDetailList.Items.Count > 0)
				this.mDetailList.SelectedIndex = 0;

		}

		/// <summary>
		/// 使用されているリソースの後処理
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.mCategoryTab = new System.Windows.Forms.TabControl();
			this.mPLPage = new System.Windows.Forms.TabPage();
			this.mPLList = new System.Windows.Forms.ListBox();
			this.mChartPage = new System.Windows.Forms.TabPage();
			this.mChartTypeCombo = new System.Windows.Forms.ComboBox();
			this.mChartTypeCap = new System.Windows.Forms.Label();
			this.mContractCombo = new System.Windows.Forms.ComboBox();
			this.mContractCap = new System.Windows.Forms.Label();
			this.mChartList = new System.Windows.Forms.ListBox();
			this.mOptionPage = new System.Windows.Forms.TabPage();
			this.mOpContractCap = new System.Windows.Forms.Label();
			this.mOpContractCombo = new System.Windows.Forms.ComboBox();
			this.mOptionList = new System.Windows.Forms.ListBox();
			this.mMarketPage = new System.Windows.Forms.TabPage();
			this.mMarketCombo = new System.Windows.Forms.ComboBox();
			this.mMarketCap = new System.Windows.Forms.Label();
			this.mMarketList = new System.Windows.Forms.ListBox();
			this.mResendCheck = new System.Windows.Forms.CheckBox();
			this.mAutoCheck = new System.Windows.Forms.CheckBox();
			this.mDetailGroup = new System.Windows.Forms.GroupBox();
			this.mDetailList = new System.Windows.Forms.ListBox();
			this.mEntryName = new System.Windows.Forms.TextBox();
			this.mAllDeleteBtn = new System.Windows.Forms.Button();
			this.mDetailAddBtn = new System.Windows.Forms.Button();
			this.mDetailDeleteBtn = new System.Windows.Forms.Button();
			this.mSaveBtn = new System.Windows.Forms.Button();
			this.mCancelBtn = new System.Windows.Forms.Button();
			this.lblPrintEntryName = new System.Windows.Forms.Label();
			this.mCategoryTab.SuspendLayout();
			this.mPLPage.SuspendLayout();
			this.mChartPage.SuspendLayout();
			this.mOptionPage.SuspendLayout();
			this.mMarketPage.SuspendLayout();
			this.mDetailGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// mCategoryTab
			// 
			this.mCategoryTab.Controls.AddRange(new System.Windows.Forms.Control[] {
																																							 this.mPLPage,
																																							 this.mChartPage,
																																							 this.mOptionPage,
																																							 this.mMarketPage});
			this.mCategoryTab.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.mCategoryTab.Location = new System.Drawing.Point(10, 47);
			this.mCategoryTab.Name = "mCategoryTab";
			this.mCategoryTab.SelectedIndex = 0;
			this.mCategoryTab.Size = new System.Drawing.Size(479, 234);
			this.mCategoryTab.TabIndex = 1;
			// 
			// mPLPage
			// 
			this.mPLPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																																					this.mPLList});
			this.mPLPage.Location = new System.Drawing.Point(4, 21);
			this.mPLPage.Name = "mPLPage";
			this.mPLPage.Size = new System.Drawing.Size(471, 209);
			this.mPLPage.TabIndex = 0;
			this.mPLPage.Text = "相場表";
			// 
			// mPLList
			// 
			this.mPLList.ItemHeight = 12;
			this.mPLList.Location = new System.Drawing.Point(10, 10);
			this.mPLList.Name = "mPLList";
			this.mPLList.Size = new System.Drawing.Size(301, 184);
			this.mPLList.TabIndex = 2;
			// 
			// mChartPage
			// 
			this.mChartPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																																						 this.mChartTypeCombo,
																																						 this.mChartTypeCap,
																																						 this.mContractCombo,
																																						 this.mContractCap,
																																						 this.mChartList});
			this.mChartPage.Location = new System.Drawing.Point(4, 21);
			this.mChartPage.Name = "mChartPage";
			this.mChartPage.Size = new System.Drawing.Size(471, 209);
			this.mChartPage.TabIndex = 2;
			this.mChartPage.Text = "チャート";
			// 
			// mChartTypeCombo
			// 
			this.mChartTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mChartTypeCombo.Location = new System.Drawing.Point(320, 121);
			this.mChartTypeCombo.Name = "mChartTypeCombo";
			this.mChartTypeCombo.Size = new System.Drawing.Size(141, 20);
			this.mChartTypeCombo.TabIndex = 5;
			// 
			// mChartTypeCap
			// 
			this.mChartTypeCap.Location = new System.Drawing.Point(320, 103);
			this.mChartTypeCap.Name = "mChartTypeCap";
			this.mChartTypeCap.Size = new System.Drawing.Size(112, 18);
			this.mChartTypeCap.TabIndex = 8;
			this.mChartTypeCap.Text = "チャートタイプ";
			// 
			// mContractCombo
			// 
			this.mContractCombo.Location = new System.Drawing.Point(320, 56);
			this.mContractCombo.MaxLength = 7;
			this.mContractCombo.Name = "mContractCombo";
			this.mContractCombo.Size = new System.Drawing.Size(141, 20);
			this.mContractCombo.TabIndex = 4;
			// 
			// mContractCap
			// 
			this.mContractCap.Location = new System.Drawing.Point(320, 38);
			this.mContractCap.Name = "mContractCap";
			this.mContractCap.Size = new System.Drawing.Size(65, 18);
			this.mContractCap.TabIndex = 6;
			this.mContractCap.Text = "限月";
			// 
			// mChartList
			// 
			this.mChartList.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.mChartList.ItemHeight = 12;
			this.mChartList.Location = new System.Drawing.Point(10, 10);
			this.mChartList.Name = "mChartList";
			this.mChartList.Size = new System.Drawing.Size(301, 184);
			this.mChartList.TabIndex = 3;
			// 
			// mOptionPage
			// 
			this.mOptionPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																																							this.mOpContractCap,
																																							this.mOpContractCombo,
																																							this.mOptionList});
			this.mOptionPage.Location = new System.Drawing.Point(4, 21);
			this.mOptionPage.Name = "mOptionPage";
			this.mOptionPage.Size = new System.Drawing.Size(471, 209);
			this.mOptionPage.TabIndex = 1;
			this.mOptionPage.Text = "オプション";
			// 
			// mOpContractCap
			// 
			this.mOpContractCap.Location = new System.Drawing.Point(320, 38);
			this.mOpContractCap.Name = "mOpContractCap";
			this.mOpContractCap.Size = new System.Drawing.Size(65, 18);
			this.mOpContractCap.TabIndex = 9;
			this.mOpContractCap.Text = "番限指定";
			// 
			// mOpContractCombo
			// 
			this.mOpContractCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mOpContractCombo.Location = new System.Drawing.Point(320, 56);
			this.mOpContractCombo.Name = "mOpContractCombo";
			this.mOpContractCombo.Size = new System.Drawing.Size(141, 20);
			this.mOpContractCombo.TabIndex = 7;
			// 
			// mOptionList
			// 
			this.mOptionList.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.mOptionList.ItemHeight = 12;
			this.mOptionList.Location = new System.Drawing.Point(10, 10);
			this.mOptionList.Name = "mOptionList";
			this.mOptionList.Size = new System.Drawing.Size(301, 184);
			this.mOptionList.TabIndex = 6;
			// 
			// mMarketPage
			// 
			this.mMarketPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																																						this.mMarketCombo,
																																						this.mMarketCap,
																																						this.mMarketList});
			this.mMarketPage.Location = new System.Drawing.Point(4, 21);
			this.mMarketPage.Name = "mMarketPage";
			this.mMarketPage.Size = new System.Drawing.Size(471, 209);
			this.mMarketPage.TabIndex = 3;
			this.mMarketPage.Text = "市況";
			// 
			// mMarketCombo
			// 
			this.mMarketCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mMarketCombo.Location = new System.Drawing.Point(338, 56);
			this.mMarketCombo.Name = "mMarketCombo";
			this.mMarketCombo.Size = new System.Drawing.Size(122, 20);
			this.mMarketCombo.TabIndex = 9;
			this.mMarketCombo.SelectedIndexChanged += new System.EventHandler(this.mMarketCombo_SelectedIndexChanged);
			// 
			// mMarketCap
			// 
			this.mMarketCap.Location = new System.Drawing.Point(340, 38);
			this.mMarketCap.Name = "mMarketCap";
			this.mMarketCap.Size = new System.Drawing.Size(116, 18);
			this.mMarketCap.TabIndex = 8;
			this.mMarketCap.Text = "市況カテゴリ";
			// 
			// mMarketList
			// 
			this.mMarketList.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.mMarketList.ItemHeight = 12;
			this.mMarketList.Location = new System.Drawing.Point(10, 10);
			this.mMarketList.Name = "mMarketList";
			this.mMarketList.Size = new System.Drawing.Size(320, 184);
			this.mMarketList.TabIndex = 3;
			// 
			// mResendCheck
			// 
			this.mResendCheck.Location = new System.Drawing.Point(122, 299);
			this.mResendCheck.Name = "mResendCheck";
			this.mResendCheck.Size = new System.Drawing.Size(60, 20);
			this.mResendCheck.TabIndex = 9;
			this.mResendCheck.Text = "再送";
			this.mResendCheck.CheckedChanged += new System.EventHandler(this.mResendCheck_CheckedChanged);
			// 
			// mAutoCheck
			// 
			this.mAutoCheck.Location = new System.Drawing.Point(37, 299);
			this.mAutoCheck.Name = "mAutoCheck";
			this.mAutoCheck.Size = new System.Drawing.Size(65, 20);
			this.mAutoCheck.TabIndex = 8;
			this.mAutoCheck.Text = "自動";
			this.mAutoCheck.CheckedChanged += new System.EventHandler(this.mAutoCheck_CheckedChanged);
			// 
			// mDetailGroup
			// 
			this.mDetailGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																																							 this.mDetailList});
			this.mDetailGroup.Location = new System.Drawing.Point(499, 47);
			this.mDetailGroup.Name = "mDetailGroup";
			this.mDetailGroup.Size = new System.Drawing.Size(338, 234);
			this.mDetailGroup.TabIndex = 15;
			this.mDetailGroup.TabStop = false;
			this.mDetailGroup.Text = "登録内容（登録件数0件）";
			// 
			// mDetailList
			// 
			this.mDetailList.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.mDetailList.ItemHeight = 12;
			this.mDetailList.Location = new System.Drawing.Point(10, 18);
			this.mDetailList.Name = "mDetailList";
			this.mDetailList.Size = new System.Drawing.Size(319, 196);
			this.mDetailList.TabIndex = 0;
			this.mDetailList.TabStop = false;
			// 
			// mEntryName
			// 
			this.mEntryName.Location = new System.Drawing.Point(75, 10);
			this.mEntryName.MaxLength = 15;
			this.mEntryName.Name = "mEntryName";
			this.mEntryName.Size = new System.Drawing.Size(217, 19);
			this.mEntryName.TabIndex = 0;
			this.mEntryName.Text = "";
			// 
			// mAllDeleteBtn
			// 
			this.mAllDeleteBtn.Location = new System.Drawing.Point(724, 290);
			this.mAllDeleteBtn.Name = "mAllDeleteBtn";
			this.mAllDeleteBtn.Size = new System.Drawing.Size(104, 27);
			this.mAllDeleteBtn.TabIndex = 12;
			this.mAllDeleteBtn.Text = "全削除(&E)";
			this.mAllDeleteBtn.Click += new System.EventHandler(this.mAllDeleteBtn_Click);
			// 
			// mDetailAddBtn
			// 
			this.mDetailAddBtn.Location = new System.Drawing.Point(499, 290);
			this.mDetailAddBtn.Name = "mDetailAddBtn";
			this.mDetailAddBtn.Size = new System.Drawing.Size(103, 27);
			this.mDetailAddBtn.TabIndex = 10;
			this.mDetailAddBtn.Text = "追加(&A)";
			this.mDetailAddBtn.Click += new System.EventHandler(this.mDetailAddBtn_Click);
			// 
			// mDetailDeleteBtn
			// 
			this.mDetailDeleteBtn.Location = new System.Drawing.Point(612, 290);
			this.mDetailDeleteBtn.Name = "mDetailDeleteBtn";
			this.mDetailDeleteBtn.Size = new System.Drawing.Size(103, 27);
			this.mDetailDeleteBtn.TabIndex = 11;
			this.mDetailDeleteBtn.Text = "削除(&D)";
			this.mDetailDeleteBtn.Click += new System.EventHandler(this.mDetailDeleteBtn_Click);
			// 
			// mSaveBtn
			// 
			this.mSaveBtn.Location = new System.Drawing.Point(499, 327);
			this.mSaveBtn.Name = "mSaveBtn";
			this.mSaveBtn.Size = new System.Drawing.Size(103, 28);
			this.mSaveBtn.TabIndex = 13;
			this.mSaveBtn.Text = "保存(&S)";
			this.mSaveBtn.Click += new System.EventHandler(this.mSaveBtn_Click);
			// 
			// mCancelBtn
			// 
			this.mCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelBtn.Location = new System.Drawing.Point(612, 327);
			this.mCancelBtn.Name = "mCancelBtn";
			this.mCancelBtn.Size = new System.Drawing.Size(103, 28);
			this.mCancelBtn.TabIndex = 14;
			this.mCancelBtn.Text = "取消(&C)";
			this.mCancelBtn.Click += new System.EventHandler(this.mCancelBtn_Click);
			// 
			// lblPrintEntryName
			// 
			this.lblPrintEntryName.Location = new System.Drawing.Point(-7, 11);
			this.lblPrintEntryName.Name = "lblPrintEntryName";
			this.lblPrintEntryName.Size = new System.Drawing.Size(78, 20);
			this.lblPrintEntryName.TabIndex = 16;
			this.lblPrintEntryName.Text = "登録名称：";
			this.lblPrintEntryName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// DPfPrintEntrySetView
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.mCancelBtn;
			this.ClientSize = new System.Drawing.Size(844, 367);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																 this.lblPrintEntryName,
																																 this.mCancelBtn,
																																 this.mSaveBtn,
																																 this.mDetailDeleteBtn,
																																 this.mAllDeleteBtn,
																																 this.mDetailAddBtn,
																																 this.mEntryName,
																																 this.mDetailGroup,
																																 this.mResendCheck,
																																 this.mAutoCheck,
																																 this.mCategoryTab});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(2000, 2000);
			this.MinimizeBox = false;
			this.Name = "DPfPrintEntrySetView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "登録設定";
			this.Load += new System.EventHandler(this.DPfPrintEntrySetView_Load);
			this.mCategoryTab.ResumeLayout(false);
			this.mPLPage.ResumeLayout(false);
			this.mChartPage.ResumeLayout(false);
			this.mOptionPage.ResumeLayout(false);
			this.mMarketPage.ResumeLayout(false);
			this.mDetailGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region <select Change>

		/// <summary>
		/// 相場表：銘柄変更
		/// </summary>
		/// <param name="de"></param>
		/// <returns>単明細情報</returns>
		private DPfPrintDetailEntry PlChange(DPfPrintDetailEntry de)
		{
			//選択確認
			if(this.mPLList.SelectedIndex != -1)
			{
				// Fills the blank detail from DetailAdd with the selected price-list stock. With
				// no selection it shows a message and returns null, and DetailAdd treats null as
				// nothing to add.
				StockBuf s = (StockBuf)this.mPLList.Items[this.mPLList.SelectedIndex];
				de.ContentsType = (int) ContentsNo.PriceList;
				de.DispName = s.StockName;
				de.TradeType = s.TradeType;	//traid_type
				// Unit is trimmed before storing. StockBuf defaults it to an empty string when the
				// column was null.
				if(s.Unit != null)
					de.Unit =  s.Unit.Trim(); //unit

				//商品内容コード
				de.RequestCode = s.StockCode;
				// Set before DetailAdd runs its duplicate check, so a rejected duplicate still
				// leaves mIsSet true.
				this.mIsSet = true;
			}
			else
			{
				MessageBox.Show(MES_ERROR_PL_STOCK, MES_TITLE);
				de = null;
			}
			return de;
		}
		/// <summary>
		/// オプション：銘柄変更
		/// </summary>
		/// <param name="de"></param>
		/// <returns>単明細情報</returns>
		private DPfPrintDetailEntry OptionChange(DPfPrintDetailEntry de)
		{
			//選択確認
			if(this.mOptionList.SelectedIndex != -1)
			{
				// Same flow as PlChange, but also copies the Value of the selected option contract
				// into Contract.
				StockBuf s = (StockBuf)this.mOptionList.Items[this.mOptionList.SelectedIndex];
				de.ContentsType = (int) ContentsNo.Option;
				de.DispName = s.StockName;
				de.TradeType = s.TradeType;
				de.Unit =  s.Unit.Trim();
				de.Contract = ((OpContractBuf)this.mOpContractCombo.Items[this.mOpContractCombo.SelectedIndex]).Value;

				//商品内容コード
				de.RequestCode = s.StockCode;
				this.mIsSet = true;
			}
			else
			{
				MessageBox.Show(MES_ERROR_OP_STOCK, MES_TITLE);
				de = null;
			}
			return de;
		}

		/// <summary>
		/// チャート：銘柄、限月、チャートタイプ変更
		/// </summary>
		/// <param name="de"></param>
		/// <returns>単明細情報</returns>
		private DPfPrintDetailEntry ChartChange(DPfPrintDetailEntry de)
		{
			//選択確認
			if(this.mChartList.SelectedIndex != -1)
			{
				// The typed text is trimmed and its slash removed before validation. For example,
				// a four-digit year, a slash and a two-digit month becomes six digits.
				string temp = this.RemoveSlash(this.mContractCombo.Text.Trim());
				if((this.ChkContract(temp)))
				{
					StockBuf s = (StockBuf)this.mChartList.Items[this.mChartList.SelectedIndex];
					de.ContentsType = (int) ContentsNo.Chart;
					de.DispName = s.StockName;
					de.RequestCode = s.StockCode;
					de.TradeType= s.TradeType;	//traid_type
					//チャート限月　期近、期先判定	--->
					switch(this.mContractCombo.Text)
					{
						case CONTRACT_NEAR:
							//期近つなぎ
							de.Contract =  "0";
							de.ContractType = DConstChartParameter.CONTRACT_TYPE.NEAR;
							break;
						case CONTRACT_FAR:
							//先限つなぎ
							de.Contract =  "0";
							de.ContractType = DConstChartParameter.CONTRACT_TYPE.FAR;
							break;
						case "":
							//限月がないときは、"0"を入れる
							de.Contract = "0";
							de.ContractType = DConstChartParameter.CONTRACT_TYPE.DESIGNATE;
							break;
						default:
							de.Contract =  temp; //限月
							de.ContractType = DConstChartParameter.CONTRACT_TYPE.DESIGNATE;
							break;

					}
					// <---- チャート限月　期近、期先判定

					de.Unit = s.Unit;	//Unit情報

					//チャート種別	--->
					de.FourPriceType = System.Convert.ToInt16(((ChartTypeBuf)this.mChartTypeCombo.Items[this.mChartTypeCombo.SelectedIndex]).Value);	//４値取得
					this.mIsSet = true;
				}
				//⇒限月エラー
				else
				{
					// ChkContract has already shown the reason, so here the text is only focused
					// and selected for correction. Null tells DetailAdd not to add.
					de = null;
					// エラーのため選択されているcontractComboの内容を選択状態にする
					this.mContractCombo.Focus();
					mContractCombo.Select(0,this.mContractCombo.Text.Length);
				}
			}
			else
			{
				MessageBox.Show(MES_ERROR_CH_STOCK, MES_TITLE);
				de = null;
			}
			return de;
		}
		
		//"/"の削除
		private string RemoveSlash(string con)
		{
			// Removes only the first slash, for example ab/cd/e becomes abcd/e.
			int index;
			index = con.IndexOf("/");
			if(index == -1)
				return con;
			else
				return con.Substring(0,index)+con.Substring(index+1,con.Length-index-1);
		}

		/// <summary>
		/// 市況：カテゴリ、市況変更
		/// </summary>
		/// <param name="de"></param>
		/// <returns>単明細情報</returns>
		private DPfPrintDetailEntry MarketChange(DPfPrintDetailEntry de)
		{
			//選択確認
			if(this.mMarketList.SelectedIndex != -1)
			{
				// For market rows the request code is the search code of the item, not a stock
				// code.
				MarketListBuf m = (MarketListBuf)this.mMarketList.Items[this.mMarketList.SelectedIndex];
				de.ContentsType = (int)ContentsNo.News;
				de.DispName = m.MarketName;
				//マーケットの場合は市況コードで管理
				de.RequestCode = m.SeachCode;
				this.mIsSet = true;
			}
			else
			{
				MessageBox.Show(MES_ERROR_NE_NEWS, MES_TITLE);
				de = null;
			}
			return de;
		}
		#endregion

		#region <Button>
		private void CancelBtnClick(object sender, System.EventArgs e)
		{
			this.Hide();
		}
		#endregion

		#region データベースから持ってくるリスト

		/// <summary>印刷対象の銘柄一覧取得</summary>
		/// <returns>相場表印刷対象銘柄一覧</returns>
		public ArrayList GetPrintStockList()
		{
			// Returns an empty list, never null, when there is no connection or the query throws.
			ArrayList ary = new ArrayList();

			try
			{
				OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB();
				if(con == null)
					return ary;

				OleDbCommand com = con.CreateCommand();
				// Produces one row per stock and contract month. The left join keeps stocks
				// without months, with a null month column. Sorting by disp_order and then month
				// keeps each stock's rows together, which the grouping loop below needs.
				com.CommandText = "SELECT S.stock_code, S.stock_name, S.trade_type, "
					+ "S.chart_flag, S.soubahyou_flag, S.unit, C.contract_month "
					+ "FROM STOCK_M AS S "
					+ "LEFT OUTER JOIN CONTRACT_INFO AS C "
					+ "ON S.stock_code = C.stock_code "
					+ "WHERE (S.delete_time Is null OR S.delete_time = 0) "
					+ "ORDER BY S.disp_order, C.contract_month; ";

				OleDbDataReader sdr = com.ExecuteReader();
				StockBuf s = new StockBuf();

				// currentCode is the stock being built, and a new StockBuf starts whenever column
				// 0 changes. Rows (A,m1),(A,m2),(B,null) give stock A with two months and stock B
				// with none.
				string currentCode = "";

				while(sdr.Read())
				{
					//商品コードがない場合は読み飛ばす
					if(sdr.IsDBNull(0))
						continue;

					if(currentCode != sdr.GetString(0))
					{
						s = new StockBuf();
						if(!sdr.IsDBNull(0)) s.StockCode = currentCode = sdr.GetString(0);
						if(!sdr.IsDBNull(1)) s.StockName = sdr.GetString(1);
						if(!sdr.IsDBNull(2)) s.TradeType = sdr.GetString(2);
						if(!sdr.IsDBNull(3)) s.ChartFlg = sdr.GetString(3);
						if(!sdr.IsDBNull(4)) s.PlFlg = sdr.GetString(4);
						if(!sdr.IsDBNull(5)) s.Unit = sdr.GetString(5);
						if(!sdr.IsDBNull(6)) s.ContractMonthList.Add(sdr.GetString(6));
						// Added when it is created, so months read in later rows still reach the
						// same object in the list.
						if(currentCode != "")
							ary.Add(s);
					}
					//同じ銘柄の限月を追加
					else
					{
						if(!sdr.IsDBNull(6)) s.ContractMonthList.Add(sdr.GetString(6));
					}
				}
				sdr.Close();
				con.Close();
				return ary;
			}
			catch
			{
				return ary;
			}
		}

		/// <summary>
		/// ニュース対象一覧取得
		/// </summary>
		/// <returns></returns>
		public ArrayList GetPrintNewsList()
		{
			// Returns null on a missing connection or any exception. The union joins menu rows of
			// MARKET_MENU_ID with rows whose main_menu_id is a search code under that menu.
			try
			{
				OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB();
				if(con == null)
					return null;

				OleDbCommand com = con.CreateCommand();

				com.CommandText = "(SELECT     MENU_M1.main_menu_id,     MENU_M1.menu_id,     MENU_M1.menu_name,     "
				+ "MENU_M1.hierarchy_num,     MENU_M1.parent_id,     MENU_M1.search_code "
				+ "FROM     FORM_MENU_SUB_MENU_M AS MENU_M1 "
				+ "WHERE     MENU_M1.main_menu_id = '" + MARKET_MENU_ID + "' AND     MENU_M1.menu_type = '" + MENU_TYPE + "' "
				+ "ORDER BY     MENU_M1.disp_order) UNION (SELECT     MENU_M2.main_menu_id,     MENU_M2.menu_id, "
				+ "MENU_M2.menu_name,     MENU_M2.hierarchy_num,     MENU_M2.parent_id,     MENU_M2.search_code "
				+ "FROM      FORM_MENU_SUB_MENU_M AS MENU_M2 WHERE     MENU_M2.main_menu_id IN     (         "
				+ "SELECT             MENU_M3.search_code        "
				+ "FROM             FORM_MENU_SUB_MENU_M AS MENU_M3         "
				+ "WHERE             MENU_M3.main_menu_id = '" + MARKET_MENU_ID + "'     ) ORDER BY     MENU_M2.disp_order;) ";

				OleDbDataReader dr = com.ExecuteReader();
				ArrayList newsArray = new ArrayList();
				while(dr.Read())
				{
					NewsListBuf newsList;
					newsList = new NewsListBuf();
					if(!dr.IsDBNull(0))
						newsList.MainMenuId = dr.GetString(0);
					else
						newsList.MainMenuId = "";
					if(!dr.IsDBNull(1))
						newsList.MenuId = dr.GetString(1);
					else
						newsList.MenuId = "";
					if(!dr.IsDBNull(2))
						newsList.MenuName = dr.GetString(2);
					else
						newsList.MenuName = "";
					if(!dr.IsDBNull(3))
						newsList.HierarchyNum = dr.GetInt32(3);
					else
						newsList.HierarchyNum = 99;
					if(!dr.IsDBNull(4))
						newsList.ParentId = dr.GetString(4);
					else
						newsList.ParentId = "";
					if(!dr.IsDBNull(5))
						newsList.SeachCode = dr.GetString(5);
					else
						newsList.SeachCode = "";
					newsArray.Add(newsList);
				}
				dr.Close();
				con.Close();
				return newsArray;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// マーケットのジャンル取得
		/// </summary>
		/// <returns></returns>
		public ArrayList GetPrintMarketGenre()
		{
			try
			{
				OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB();
				if(con == null)
					return null;

				OleDbCommand com = con.CreateCommand();
				// Genres are the market menu rows under MARKET_CATEGORY_PARENT for the current
				// group, in display order. Returns null on failure.
				com.CommandText = "SELECT "
					+ "FORM_MENU_SUB_MENU_M.search_code, "
					+ "FORM_MENU_SUB_MENU_M.menu_name "
					+ "FROM "
					+ "FORM_MENU_SUB_MENU_M WHERE     "
					+ "FORM_MENU_SUB_MENU_M.main_menu_id = '" + MARKET_MENU_ID + "' AND     "
					+ "FORM_MENU_SUB_MENU_M.menu_type = '" + MENU_TYPE + "' AND "
					+ "FORM_MENU_SUB_MENU_M.parent_id = '" + MARKET_CATEGORY_PARENT + "' AND "
					+ "FORM_MENU_SUB_MENU_M.group_id = ? "
					+ "ORDER BY     "
					+ "FORM_MENU_SUB_MENU_M.disp_order;";
				// OleDb binds parameters by position, so this value fills the single ? placeholder
				// and its name is not used for matching.
				com.Parameters.AddWithValue("@group_id", Convert.ToString((object)DSystemStatus.Instance.GroupID));

				OleDbDataReader dr = com.ExecuteReader();
				ArrayList newsArray = new ArrayList();

				while(dr.Read())
				{
					MarketGenreBuf marketGenre;
					marketGenre = new MarketGenreBuf();
					if(!dr.IsDBNull(0))
						marketGenre.MarketGenreCode = dr.GetString(0);
					else
						marketGenre.MarketGenreCode = "";
					if(!dr.IsDBNull(1))
						marketGenre.MarketGenreName = dr.GetString(1);
					else
						marketGenre.MarketGenreName = "";

					newsArray.Add(marketGenre);
				}
				dr.Close();
				con.Close();
				return newsArray;
			}
			catch
			{
				return null;
			}
		}

		public ArrayList GetPrintMarketGenre_fx()
		{
			ArrayList	newsArray;
			OleDbDataReader	dr;
			OleDbConnection				con = null;
			OleDbCommand				com = null;

			try
			{
				con = DSystemStatus.Instance.ADOConnectUserMDB();
				if(con == null) return null;
				
				com = con.CreateCommand();
				// On the forex service, genres are level-1 menu rows of MARKET_MENU_ID_FX for the
				// current group, ordered by menu_id. menu_id becomes the genre code.
				com.CommandText = "SELECT " 
									+ "FORM_MENU_SUB_MENU_M.menu_id, "
									+ "FORM_MENU_SUB_MENU_M.menu_name "
									+ "FROM "
									+ "FORM_MENU_SUB_MENU_M WHERE     "
									+ "FORM_MENU_SUB_MENU_M.main_menu_id = '" + MARKET_MENU_ID_FX + "' AND     "
									+ "FORM_MENU_SUB_MENU_M.menu_type = '" + MENU_TYPE + "' AND "
									+ "FORM_MENU_SUB_MENU_M.hierarchy_num = " + MARKET_CATEGORY_HIERARCHY_FX + " AND "
									+ "FORM_MENU_SUB_MENU_M.group_id = ? "
									+ "ORDER BY     "
									+ "FORM_MENU_SUB_MENU_M.menu_id;";
				com.Parameters.AddWithValue("@group_id", Convert.ToString((object)DSystemStatus.Instance.GroupID));

				dr = com.ExecuteReader();
				newsArray = new ArrayList();

				while(dr.Read())
				{
					MarketGenreBuf	marketGenre = new MarketGenreBuf();
					
					if(!dr.IsDBNull(0))	marketGenre.MarketGenreCode = dr.GetString(0);
					else				marketGenre.MarketGenreCode = "";

					if(!dr.IsDBNull(1))	marketGenre.MarketGenreName = dr.GetString(1);
					else				marketGenre.MarketGenreName = "";

					newsArray.Add(marketGenre);
				}
				dr.Close();
				con.Close();
				return newsArray;
			}
			catch
			{
				return null;
			}
		}



		/// <summary>
		/// マーケット印刷対象の商品コードリスト取得
		/// </summary>
		/// <returns></returns>
		public ArrayList GetPrintMarketList()
		{
			try
			{
				OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB();
				if(con == null)
					return null;

				OleDbCommand com = con.CreateCommand();
				// Every news code without a delete time, ordered by news_code. news_genre_code is
				// the key matched against the genre combo.
				com.CommandText = "SELECT "
					+ "NEWS_CODE_M.news_genre_code, "
					+ "NEWS_CODE_M.title, "
					+ "NEWS_CODE_M.news_code "
					+ "FROM "
					+ "NEWS_CODE_M "
					+ "WHERE "
					+ "NEWS_CODE_M.delete_time Is Null "
					+ "ORDER BY "
					+ "NEWS_CODE_M.news_code;";

				OleDbDataReader dr = com.ExecuteReader();
				ArrayList newsArray = new ArrayList();
				while(dr.Read())
				{
					MarketListBuf marketList;
					marketList = new MarketListBuf();
					if(!dr.IsDBNull(0))
						marketList.MarketGenreCode = dr.GetString(0);
					else
						marketList.MarketGenreCode = "";
					if(!dr.IsDBNull(1))
						marketList.MarketName = dr.GetString(1);
					else
						marketList.MarketName = "";
					if(!dr.IsDBNull(2))
						marketList.SeachCode = dr.GetString(2);
					else
						marketList.SeachCode = "";

					newsArray.Add(marketList);
				}
				dr.Close();
				con.Close();
				return newsArray;
			}
			catch
			{
				return null;
			}
		}

		public ArrayList GetPrintMarketList_fx()
		{
			OleDbConnection con = null;
			OleDbCommand com = null;
			OleDbDataReader dr = null;

			try
			{
				con = DSystemStatus.Instance.ADOConnectUserMDB();
				if(con == null)
					return null;

				com = con.CreateCommand();
				// Takes menu rows under three fixed parent ids and uses parent_id as the genre
				// code, so it must equal a menu_id from GetPrintMarketGenre_fx to appear. There is
				// no ORDER BY, so row order is whatever the database returns.
				com.CommandText = "SELECT " 
									+ "FORM_MENU_SUB_MENU_M.parent_id, "
									+ "FORM_MENU_SUB_MENU_M.menu_name, "
									+ "FORM_MENU_SUB_MENU_M.search_code " 
									+ "FROM " 
									+ "FORM_MENU_SUB_MENU_M "
									+ "WHERE " 
									+ "(((FORM_MENU_SUB_MENU_M.parent_id)='1001')) OR (((FORM_MENU_SUB_MENU_M.parent_id)='1002')) OR (((FORM_MENU_SUB_MENU_M.parent_id)='1003'));";

				dr = com.ExecuteReader();
				ArrayList newsArray = new ArrayList();

				while(dr.Read())
				{
					MarketListBuf	marketList;
					marketList = new MarketListBuf();

					if(!dr.IsDBNull(0))	marketList.MarketGenreCode	= dr.GetString(0);
					else				marketList.MarketGenreCode	= "";

					if(!dr.IsDBNull(1))	marketList.MarketName		= dr.GetString(1);
					else				marketList.MarketName		= "";

					if(!dr.IsDBNull(2)) marketList.SeachCode		= dr.GetString(2);
					else				marketList.SeachCode		= "";

					newsArray.Add(marketList);
				}
				dr.Close();
				con.Close();
				return newsArray;
			}
			catch
			{
				return null;
			}
		}
	#endregion

		/// <summary>
		/// マーケットカテゴリ選択時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mMarketCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Rebuilds the market list from mMarketArray for the chosen genre and selects the
			// first row, if any, so Add has a target.
			this.mMarketList.Items.Clear();
			MarketGenreBuf mg = (MarketGenreBuf)this.mMarketCombo.Items[this.mMarketCombo.SelectedIndex];
			foreach( MarketListBuf ml in this.mMarketArray )
			{
				if( mg.MarketGenreCode == ml.MarketGenreCode )
				{
					this.mMarketList.Items.Add(ml);
				}
			}
			if(this.mMarketList.Items.Count > 0)
				this.mMarketList.SelectedIndex = 0;
		}

		
		//詳細を読んで表示
		private void ReadDetailList()
		{
			// Rebuilds the list from mTempPe.Detail. Callers restore the selection themselves
			// afterwards.
			this.mDetailList.Items.Clear();
			if(this.mTempPe != null)
			{
				foreach(DPfPrintDetailEntry de in this.mTempPe.Detail)
				{
					this.mDetailList.Items.Add(de);
				}
			}
		}

		#region <Detail Add Delete>
		private void mDetailAddBtn_Click(object sender, System.EventArgs e)
		{
			this.DetailAdd();
		}

		private void mDetailDeleteBtn_Click(object sender, System.EventArgs e)
		{
			this.DeleteDetail();
		}

		private void mDetailList_DoubleClick(object sender, System.EventArgs e)
		{
			this.DeleteDetail();
		}

		/// <summary>
		/// Removes the selected row after a Yes answer and then selects the row above it. Deleting
		/// row 3 selects row 2, and deleting row 0 selects the new row 0. When no rows remain, both
		/// checkboxes are cleared.
		/// </summary>
		private void DeleteDetail()
		{
			if(this.mDetailList.Items.Count > 0)
			{
				DPfPrintDetailEntry tempDe = (DPfPrintDetailEntry)this.mDetailList.Items[this.mDetailList.SelectedIndex];
				DialogResult dialogResult = MessageBox.Show(DELETE_MES_HEAD + tempDe.ToString() + DELETE_MES_TAIL,MES_TITLE,MessageBoxButtons.YesNo);
				if(dialogResult == DialogResult.Yes)
				{
					this.mTempPe.Detail.Remove(tempDe);
					// Read before ReadDetailList clears the list, so it still holds the removed
					// row's position.
					int n = this.mDetailList.SelectedIndex;
					this.ReadDetailList();
					if(this.mDetailList.Items.Count > 0)
					{
						if(n > 0)
							this.mDetailList.SelectedIndex = n-1;
						else
							this.mDetailList.SelectedIndex = 0;
					}
					else
					{
						// Clearing the boxes raises their handlers, which reset AutoFlag and
						// RepeatFlag on mTempPe.
						this.mAutoCheck.Checked = false;
						this.mResendCheck.Checked = false;
					}

					this.mIsSet = true;
					this.InitControlStatus();
				}
			}
			else
			{
				this.mAutoCheck.Checked = false;
				this.mResendCheck.Checked = false;
			}
		}
		#endregion

		/// <summary>
		/// After a Yes answer, empties the details, clears both flags through the checkbox handlers
		/// and refreshes the controls. Nothing happens when the list is already empty.
		/// </summary>
		private void mAllDeleteBtn_Click(object sender, System.EventArgs e)
		{
			if(this.mDetailList.Items.Count > 0)
			{
				DialogResult dialogResult = MessageBox.Show(MES_DETAIL_ALLDELETE,MES_TITLE,MessageBoxButtons.YesNo);
				if(dialogResult == DialogResult.Yes)
				{
					this.mTempPe.Detail.Clear();
					this.ReadDetailList();
					this.mIsSet = true;
					this.mAutoCheck.Checked = false;
					this.mResendCheck.Checked = false;
					this.InitControlStatus();
				}
			}
		}

		/// <summary>
		/// The name is copied into mTempPe only after ChkPrintEntry passes. A failed check keeps
		/// the dialog open.
		/// </summary>
		private void mSaveBtn_Click(object sender, System.EventArgs e)
		{
			if(this.ChkPrintEntry())
			{
				this.mTempPe.PrintEntryName = this.mEntryName.Text;
				this.mIsSet = true;
				this.Close();
			}
		}

		/// <summary>
		/// The form's CancelButton points at this button, so Esc takes the same path.
		/// </summary>
		private void mCancelBtn_Click(object sender, System.EventArgs e)
		{
			this.mIsSet = false;
			this.Close();
		}

		/// <summary>
		/// Ticking works in three ways. With autoLimitFlg false the box is unticked with the limit
		/// message. With only news rows, AutoFlag becomes 1. Any other row unticks the box with
		/// MES_ERROR_AUTO. Unticking just clears AutoFlag.
		/// </summary>
		private void mAutoCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.mAutoCheck.Checked)
			{
				if(this.mAutoLimitFlg)
				{
					if(this.ChkAutoEntry())
						this.mTempPe.AutoFlag = 1;
					else
					{
						// Unticking here raises this handler again, which takes the outer else
						// branch, sets AutoFlag 0 and refreshes the controls before this call
						// continues.
						this.mAutoCheck.Checked = false;
						this.mTempPe.AutoFlag = 0;
						MessageBox.Show(MES_ERROR_AUTO,MES_TITLE);
					}
					this.mIsSet = true;
				}
				else
				{
					this.mAutoCheck.Checked = false;
					this.mTempPe.AutoFlag = 0;
					MessageBox.Show(MES_ERROR_AUTO_LIMIT, MES_TITLE);
				}
			}
			else
			{
				this.mTempPe.AutoFlag = 0;
			}
			this.InitControlStatus();
		}

		/// <summary>
		/// Mirrors the box into RepeatFlag as 1 or 0 and marks the entry changed.
		/// </summary>
		private void mResendCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.mResendCheck.Checked)
			{
				this.mTempPe.RepeatFlag = 1;
			}
			else
			{
				this.mTempPe.RepeatFlag = 0;
			}
			this.mIsSet = true;
			this.InitControlStatus();
		}

		/// <summary>
		/// 自動登録の条件チェック
		/// </summary>
		/// <returns>OK…true NG…false</returns>
		private bool ChkAutoEntry()
		{
			// An empty detail list also passes, because the loop finds no non-news row.
			foreach(DPfPrintDetailEntry de in mTempPe.Detail)
			{
				if(de.ContentsType != (int)ContentsNo.News)
					return false;
			}
			return true; 
		}

		#region <Event>
		//登録名称からフォーカスが外れた時のチェック
		private void EntryName_LostFocus(object sender, System.EventArgs e)
		{
			// Copies the typed name into mTempPe when it differs and marks the entry unsaved.
			if(this.mTempPe.PrintEntryName != this.mEntryName.Text )
			{
				this.mIsSet = false;
				//基の設定値に置き換えないと再ロードで表示した時、値を維持できない
				this.mTempPe.PrintEntryName = this.mEntryName.Text;
			}
		}

		//決められた文字数以上は入力しない
		private void EntryName_TextChanged(object sender, System.EventArgs e)
		{
			// The box allows 30 characters while the text is short, then caps at 15. Pasting 20
			// characters into 14 gives a 20-character text, which is cut to 15. That assignment
			// raises this handler once more, and the second pass only resets MaxLength.
			if(this.mEntryName.Text.Length >= CN_MAX_LENGTH)
			{
				this.mEntryName.MaxLength = CN_MAX_LENGTH;

				if(this.mEntryName.Text.Length > CN_MAX_LENGTH)
					this.mEntryName.Text = this.mEntryName.Text.Substring(0, CN_MAX_LENGTH);
			}
			else
			{
				this.mEntryName.MaxLength = NAME_MAX_LENGTH;

				if(this.mEntryName.Text.Length > NAME_MAX_LENGTH)
					this.mEntryName.Text = this.mEntryName.Text.Substring(0, NAME_MAX_LENGTH);
			}
		}

		/// <summary>
		/// Later rules override earlier ones. Resend is enabled only when AutoFlag is 1, and any
		/// non-news row disables both auto and resend. Delete is enabled only with a selected row.
		/// </summary>
		private void InitControlStatus()
		{
			this.mDetailAddBtn.Enabled = true;
			this.mDetailGroup.Text = DETAIL_COUNT_HEAD + this.mTempPe.Detail.Count.ToString() + DETAIL_COUNT_TAIL;
			
			if(this.mDetailList.Items.Count > 0)
			{
				this.mAllDeleteBtn.Enabled = true;
				this.mAutoCheck.Enabled = true;
				this.mResendCheck.Enabled = false;
			}
			else
			{
				this.mAutoCheck.Enabled = false;
				this.mResendCheck.Enabled = false;
				this.mAllDeleteBtn.Enabled = false;
			}

			if(this.mTempPe.AutoFlag == 1)
				this.mResendCheck.Enabled = true;
			else
			{
				this.mResendCheck.Enabled = false;
				// Unticking raises mResendCheck_CheckedChanged, which calls this method again. The
				// nested call finds the box already unticked, so it does not recurse further.
				this.mResendCheck.Checked = false;
			}

			foreach(DPfPrintDetailEntry de in this.mDetailList.Items)
			{
				if(de.ContentsType != (int)ContentsNo.News)
				{
					this.mAutoCheck.Enabled = false;
					this.mResendCheck.Enabled = false;
					break;
				}
			}

			if(this.mDetailList.SelectedIndex != -1)
				this.mDetailDeleteBtn.Enabled = true;
			else
				this.mDetailDeleteBtn.Enabled = false;
		}

		//画面の表示がマイナス状態にさせないための応急処置
		private void DPfPrintEntrySetView_Load(object sender, System.EventArgs e)
		{
			// Grows the client area to 20 pixels past the save button's bottom and the detail
			// group's right edge when it is smaller, then centers the form on the screen.
			if(this.ClientSize.Height <= this.mSaveBtn.Location.Y + this.mSaveBtn.Height )
				this.ClientSize = new System.Drawing.Size(this.ClientSize.Width,this.mSaveBtn.Location.Y + this.mSaveBtn.Height + 20);
			if(this.ClientSize.Width <= this.mDetailGroup.Location.X + this.mDetailGroup.ClientSize.Width)
				this.ClientSize = new System.Drawing.Size(this.mDetailGroup.Location.X + this.mDetailGroup.ClientSize.Width + 20,this.ClientSize.Height);

			this.CenterToScreen();
		}

		private void EntryName_Enter(object sender, System.EventArgs e)
		{
			// Selects the whole name on entry so typing replaces it.
			this.mEntryName.Select(0, this.mEntryName.Text.Length);
		}

		/// <summary>
		/// Double-clicking any pick list adds its selected row through the same path as the Add
		/// button.
		/// </summary>
		private void mPLList_DoubleClick(object sender, System.EventArgs e)
		{
			this.DetailAdd();
		}

		private void mChartList_DoubleClick(object sender, System.EventArgs e)
		{
			this.DetailAdd();
		}

		private void mOptionList_DoubleClick(object sender, System.EventArgs e)
		{
			this.DetailAdd();
		}

		private void mMarketList_DoubleClick(object sender, System.EventArgs e)
		{
			this.DetailAdd();
		}

		private void mChartList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectIndex remembers the last handled row, so the contract combo is rebuilt only
			// when the chart row really changes.
			if(this.SelectIndex != this.mChartList.SelectedIndex)
			{
				this.SelectIndex = this.mChartList.SelectedIndex;
				this.SetChartPage();
			}
		}

		/// <summary>
		/// Only the joined contract choices allow choosing a chart type. Any other text resets the
		/// chart type to index 0, the day entry ChartTypeInit adds first, and disables the combo.
		/// </summary>
		private void mContractCombo_TextChanged(object sender, System.EventArgs e)
		{
			if(this.mChartTypeCombo.Items.Count != 0)
			{
				if(this.mContractCombo.Text==CONTRACT_NEAR || this.mContractCombo.Text==CONTRACT_FAR)
				{
					this.mChartTypeCombo.Enabled = true;
				}
				else
				{
					//限月が変更されたら限月より表示を切り替える
					this.mChartTypeCombo.SelectedIndex = 0;
					this.mChartTypeCombo.Enabled = false;
				}
			}
		}

		#endregion

		#region <Add Detail>

		/// <summary>
		/// 明細登録
		/// </summary>
		private void DetailAdd()
		{
			// Flow: the row cap is checked first, then the handler for the current tab fills a new
			// detail or returns null. A non-null result is checked for duplicates before
			// insertion, and the controls are refreshed on every path.
			if(this.mTempPe.Detail.Count >= DETAIL_MAX)
			{
				MessageBox.Show(MES_ERROR_DETAIL_MAX_HEAD + DETAIL_MAX + MES_ERROR_DETAIL_MAX_TAIL,MES_TITLE);
			}
			else
			{
				DPfPrintDetailEntry tempDe = new DPfPrintDetailEntry();
				//リスト選択上で、各画面ごとによって選択内容の格納開始
				if(this.mCategoryTab.SelectedTab == this.mPLPage)
				{
					// While AutoFlag is 1 only market rows may be added, so the price-list, chart
					// and option tabs show MES_ERROR_AUTO instead.
					if(this.mTempPe.AutoFlag == 1)
					{
						MessageBox.Show(MES_ERROR_AUTO,MES_TITLE);
						tempDe = null;
					}
					else
						tempDe=this.PlChange(tempDe);
				}
				else if(this.mCategoryTab.SelectedTab == this.mChartPage)
				{
					if(this.mTempPe.AutoFlag == 1)
					{
						MessageBox.Show(MES_ERROR_AUTO,MES_TITLE);
						tempDe = null;
					}
					else
						tempDe=this.ChartChange(tempDe);
				}
				else if(this.mCategoryTab.SelectedTab == this.mOptionPage) 
				{
					if(this.mTempPe.AutoFlag == 1)
					{
						MessageBox.Show(MES_ERROR_AUTO,MES_TITLE);
						tempDe = null;
					}
					else
						tempDe=this.OptionChange(tempDe);
				}
				else if(this.mCategoryTab.SelectedTab == this.mMarketPage)
				{
					tempDe=this.MarketChange(tempDe);
				}

				//リスト選択上で、各画面ごとによって選択内容の格納終わり
				if(tempDe != null)
				{
					// Equality is decided by DPfPrintDetailEntry.IsEqual against each existing
					// row.
					if(!this.ChkDetailEntryExist(tempDe))
					{
						this.mTempPe.InsertDetail(tempDe);

						this.ReadDetailList();
						// After the rebuild the last list row is selected.
						this.mDetailList.SelectedIndex = this.mDetailList.Items.Count - 1;
					}
					else
					{
						MessageBox.Show(MES_ERROR_DETAIL_EXIST_HEAD + tempDe.ToString() + MES_ERROR_DETAIL_EXIST_TAIL,MES_TITLE);
					}
				}

				this.InitControlStatus();
			}
		}



		#endregion

		#region <check>
		/// <summary>
		/// 登録の整合チェック
		/// </summary>
		private bool ChkPrintEntry()
		{

			//名称がない
			if(this.mEntryName.Text.Trim() == "")
			{
				// The name must not be blank and must fit in 30 Shift_JIS bytes. Full-width
				// characters take two bytes and half-width ones one, so 15 full-width characters
				// pass and 16 fail.
				MessageBox.Show(MES_ERROR_NAME,MES_TITLE);
				mEntryName.Focus();
				this.mEntryName.Select(0, this.mEntryName.Text.Length);
				return false;
			}
			//名称が30バイトを超える
			else if(Encoding.GetEncoding("Shift_JIS").GetByteCount(this.mEntryName.Text) > 30)
			{
				MessageBox.Show(MES_ERROR_NAME_LENGTH,MES_TITLE);
				mEntryName.Focus();
				this.mEntryName.Select(0, this.mEntryName.Text.Length);
				return false;
			}

			//登録内容がない
			if(this.mDetailList.Items.Count == 0)
			{
				// At least one detail row is required before saving.
				MessageBox.Show(MES_ERROR_NODETAIL,MES_TITLE);
				return false;
			}
			return true;
		}

		/// <summary>
		/// 詳細内容の登録済みチェック
		/// </summary>
		/// <param name="tempDe"></param>
		/// <returns></returns>
		private bool ChkDetailEntryExist(DPfPrintDetailEntry tempDe)
		{
			// Returns true on the first existing row for which IsEqual reports a match.
			foreach(DPfPrintDetailEntry de in mTempPe.Detail){
				if(de.IsEqual(tempDe)){return true;}
			}
			return false;
		}

		#region <4本値チャート配置追加>
		
		/// <summary>
		/// 限月をセットする
		/// オプションの番限指定への利用もあるのでメソッド化しました
		/// </summary>
		private void Contract()
		{
			// Appends six choices in fixed order: far, near, then the second to fifth positions.
			// Index 0 of the option combo therefore stores Value "6". Each call appends again, and
			// InitControl calls it once.
			for(int i=1; i<7; i++)
			{
				OpContractBuf ocbHere = new OpContractBuf();
				switch(i)
				{

					case 1:
						ocbHere.DispName = CONTRACT_FAR_OPT;
						ocbHere.Value = CONTRACT_FAR_VALUE;
						this.mContractList.Add(ocbHere);
						break;
					case 2:
						ocbHere.DispName = CONTRACT_NEAR_OPT;
						ocbHere.Value = CONTRACT_NEAR_VALUE;
						this.mContractList.Add(ocbHere);
						break;
					case 3:
						ocbHere.DispName = CONTRACT_SECOND;
						ocbHere.Value = CONTRACT_SECOND_VALUE;
						this.mContractList.Add(ocbHere);
						break;
					case 4:
						ocbHere.DispName = CONTRACT_THIRD;
						ocbHere.Value = CONTRACT_THIRD_VALUE;
						this.mContractList.Add(ocbHere);
						break;
					case 5:
						ocbHere.DispName = CONTRACT_FORTH;
						ocbHere.Value = CONTRACT_FORTH_VALUE;
						this.mContractList.Add(ocbHere);
						break;
					case 6:
						ocbHere.DispName = CONTRACT_FIFTH;
						ocbHere.Value = CONTRACT_FIFTH_VALUE;
						this.mContractList.Add(ocbHere);
						break;
				}
			}
		}
		
		//タイプのコンボボックス
		/// <summary>
		/// チャートタイプの初期値をセットする
		/// </summary>
		private void ChartTypeInit()
		{

			//チャートタイプ
			for(int i=1; i<4; i++)
			{
				// Adds day, week and month in that order. mContractCombo_TextChanged relies on
				// index 0 being day.
				ChartTypeBuf	ctHere = new ChartTypeBuf();
				switch(i)
				{
					case 1:
						ctHere.DispName = STICK_TYPE_DAY;
						ctHere.Value = System.Convert.ToInt16(DConstChartParameter.FOUR_PRICE_TYPE.DAY1);
						this.mChartTypeCombo.Items.Add(ctHere);
						break;
					case 2:
						ctHere.DispName = STICK_TYPE_WEEK;
						ctHere.Value = System.Convert.ToInt16(DConstChartParameter.FOUR_PRICE_TYPE.WEEK1);
						this.mChartTypeCombo.Items.Add(ctHere);
						break;
					case 3:
						ctHere.DispName = STICK_TYPE_MONTH;
						ctHere.Value = System.Convert.ToInt16(DConstChartParameter.FOUR_PRICE_TYPE.MONTH1);
						this.mChartTypeCombo.Items.Add(ctHere);
						break;
				}
			}
		}
		#endregion
		//---------------------------------------------------------
		#region <機能別ユーザー権限制御>
		/// <summary>
		/// 機能別ユーザー権限制御
		/// </summary>
		private void ChkUser()
		{
			//相場表の権限がない場合は相場表、オプション表を外す
			if(!ChkUserLevel((int)ContentsNo.PriceList))
			{
				// Without price-list rights both the price-list and option pages are removed. The
				// option page is also removed below when ChkOption finds no option stocks.
				this.mCategoryTab.TabPages.Remove(mPLPage);
				this.mCategoryTab.TabPages.Remove(mOptionPage);
			}
			//チャートの権限がない場合
			if(!ChkUserLevel((int)ContentsNo.Chart))
			{
				this.mCategoryTab.TabPages.Remove(mChartPage);
			}
			//相場表の設定権限がない場合、またはオプション銘柄がない場合はオプション表も外す
			if(!ChkUserLevel((int)ContentsNo.PriceList) || !ChkOption())
			{
				this.mCategoryTab.TabPages.Remove(mOptionPage);
			}
			//市況の設定権限がない場合
			if(!ChkUserLevel((int)ContentsNo.News))
			{
				this.mCategoryTab.TabPages.Remove(mMarketPage);
			}
		}
		//---------------------------------------------
		// < FX用 >
		//---------------------------------------------
		/// <summary>
		/// 機能別ユーザー権限制御
		/// </summary>
		private void ChkUser_fx()
		{
			//相場表の権限がない場合
			if(!ChkUserLevel((int)ContentsNo.PriceList))
				this.mCategoryTab.TabPages.Remove(mPLPage);

			//相場表の設定権限がない場合、またはオプション銘柄がない場合はオプション表も外す
			if(!ChkUserLevel((int)ContentsNo.PriceList) || !ChkOption())
				this.mCategoryTab.TabPages.Remove(mOptionPage);

			//チャートの権限がない場合
			if(!ChkUserLevel((int)ContentsNo.Chart))
				this.mCategoryTab.TabPages.Remove(mChartPage);
			
			// On the forex service the market page is always removed, and the auto and resend
			// boxes are hidden.
			this.mCategoryTab.TabPages.Remove(mMarketPage);
			
			mAutoCheck.Visible		= false;
			mResendCheck.Visible	= false;
		}
		/// <summary>
		/// オプションがあるかどうかのチェックメソッド
		/// </summary>
		/// <returns>true:あり、false:なし</returns>
		public bool ChkOption()
		{
			// Counts the non-deleted stocks with trade_type "GOPT". A zero or null count gives
			// false. An OleDbException goes to ErrorExitSystem and returns false, while other
			// exceptions propagate.
			ArrayList ary = new ArrayList(); 
			string strSql;
			bool blnChk = true;
			strSql = "";
			
			strSql += "SELECT count (*) ";
			strSql += "FROM STOCK_M ";
			strSql += "WHERE (delete_time Is Null OR delete_time = 0) AND ";
			strSql += " STOCK_M.trade_type ='GOPT'; ";

			try
			{
				using(OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand com = con.CreateCommand();
					com.CommandText = strSql;

					using(OleDbDataReader dr = com.ExecuteReader())
					{
						//レコードカウント取得
						if(dr.Read())
						{
							if(dr.IsDBNull(0))
								blnChk = false;
							else if(dr.GetInt32(0) == 0)
								blnChk = false;
						}
						dr.Close();
					}
					con.Close();
				}
				return blnChk;
			}
			catch(OleDbException errDb)
			{
				DSetupMgr.Instance.ErrorExitSystem(errDb);
				return false;
			}
		}

		/// <summary>
		/// 機能別メニュー権限チェック
		/// </summary>
		/// <param name="contentsType">機能メニュー区分
		/// （相場表=1,チャート=2,ニュース=3,オプション=4）</param>
		/// <returns>true..表示,false..非表示</returns>
		internal static bool ChkUserLevel(int contentsType)
		{
			// A content type is allowed when its bit in UserLevel_1 is clear: 0x40 for price list
			// and option, 0x2 for chart, 0x100 for news. With 0x42, price list and chart are
			// denied and news is allowed. Unknown types return false.
			int lv1 = ((DPfSystemStatus)DSystemStatus.Instance).UserLevel_1;

			switch(contentsType)
			{
				case (int)ContentsNo.PriceList:
				case (int)ContentsNo.Option:
					if((lv1 & 0x40) >> 6 == 0) return true;
					break;

				case (int)ContentsNo.Chart:
					if((lv1 & 0x2) >> 1 == 0) return true;
					break;

				case (int)ContentsNo.News:
					if((lv1 & 0x100) >> 8 == 0) return true;
					break;
			}
			
			//どれもひっかからない場合は、ユーザー権限が無いため表示しない
			return false;
		}
		#endregion

		#region <チャートコンボ処理>
		//銘柄変更時のコンボとリスト表示の切り替え
		private void SetChartPage()
		{
			// Rebuilds the contract combo by the stock's TradeType. GKAI and GRKAI get the
			// near-joined choice plus months. The listed types get a disabled empty combo. All
			// others get far, near and months. Selecting index 0 raises
			// mContractCombo_TextChanged, which enables the chart type.
			StockBuf tmpSb = (StockBuf)this.mChartList.Items[this.mChartList.SelectedIndex];
			string tti = tmpSb.TradeType;
			switch(tti)
			{
				case "GKAI":
				case "GRKAI":
					//限月初期化
					this.mContractCombo.Enabled = true;

					// The text is cleared along with the items so no previously typed month
					// remains.
					this.mContractCombo.Text = "";
					this.mContractCombo.Items.Clear();
					this.mContractCombo.Items.Add(CONTRACT_NEAR);
					GetContractMonthList(tmpSb);
					this.mContractCombo.SelectedIndex = 0;
					this.mChartTypeCombo.Enabled = true;
					break;
				case "GGEN":
				case "GIDX":
				case "GYEN":
				case "GNYEN":
				case "GRGEN":
				case "GRIDX":
				case "GRYEN":
				case "GRNYEN":
				case "GGENI":
				case "GRGENI":
				case "GGENK":
				case "GGENKI":
				case "GRGENK":
				case "GRGENKI":
				case "GRCLICK":
					// A disabled empty combo makes ChartChange take its empty-text case.
					this.mContractCombo.Enabled = false;
					this.mContractCombo.Text = "";
					this.mContractCombo.Items.Clear();
					this.mChartTypeCombo.Enabled = true;
					break;
				default:
					//限月初期化
					this.mContractCombo.Enabled = true;

					this.mContractCombo.Text = "";
					this.mContractCombo.Items.Clear();
					this.mContractCombo.Items.Add(CONTRACT_FAR);
					this.mContractCombo.Items.Add(CONTRACT_NEAR);
					GetContractMonthList(tmpSb);
					this.mContractCombo.SelectedIndex = 0;
					this.mChartTypeCombo.Enabled = true;
					break;
			}
		}

		/// <summary>
		/// 限月チェック
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		private bool ChkContract(string s)
		{
			// The listed TradeTypes accept any text. GKAI and GRKAI reject the far-joined choice
			// and then fall through. The joined names pass. Any other text must be six digits with
			// a year below YEAR_MAX and above zero, and must form a valid date with day 01.
			StockBuf tmpSb = (StockBuf)this.mChartList.Items[this.mChartList.SelectedIndex];
			string tti = tmpSb.TradeType;
			switch(tti)
			{
				case "GKAI":
				case "GRKAI":
					//海外は先限つなぎを指定できない
					if(s == CONTRACT_FAR)
					{
						MessageBox.Show(this, "海外銘柄は期近つなぎ、限月指定のみです。", MES_TITLE);
						return false;
					}
					break;
				case "GGEN":
				case "GIDX":
				case "GYEN":
				case "GNYEN":
				case "GRGEN":
				case "GRIDX":
				case "GRYEN":
				case "GRNYEN":
				case "GGENI":
				case "GRGENI":
				case "GGENK":
				case "GGENKI":
				case "GRGENK":
				case "GRGENKI":
				case "GRCLICK":
					return true;
			}

			if(s != CONTRACT_NEAR && s != CONTRACT_FAR)
			{
				if(s.Length != 6)
				{
					MessageBox.Show(this, MES_ERROR_CONTRACT_COUNT, MES_TITLE);
					return false;
				}

				char[] c = s.ToCharArray();
				for(int i=c.GetLowerBound(0); i<c.GetUpperBound(0); i++)
				{
					if(c[i] < '0'|| c[i] > '9')
					{						
						MessageBox.Show(this, MES_ERROR_CONTRACT_COUNT, MES_TITLE);
						return false;
					}
				}

				// For example, six digits starting with 2100 fail, because 2100 is not below
				// YEAR_MAX.
				if (System.Convert.ToInt16(s.Substring(0, 4)) >= YEAR_MAX ||  System.Convert.ToInt16(s.Substring(0, 4)) <= 0)
				{
					MessageBox.Show(this, MES_ERROR_CONTRACT_DATE, MES_TITLE);
					return false;
				}
				// Appending 01 lets IsDate check the month, so month 13 fails.
				if(!IsDate(s+"01"))
				{					
					MessageBox.Show(this, MES_ERROR_CONTRACT_DATE, MES_TITLE);
					return false;
				}
			}
			return true;			
		}

		/// <summary>
		/// 限月リストの取得
		/// </summary>
		/// <param name="sb">銘柄情報</param>
		private void GetContractMonthList(StockBuf sb)
		{
			// Months of up to six characters get a slash after the first four, so yyyymm displays
			// as yyyy/mm. Longer strings are added unchanged.
			string dispContract;

			foreach(string s in sb.ContractMonthList)
			{
				dispContract = s;
				if(dispContract.Length <= 6)
				{
					//6文字以下の場合表示の都合上、スラッシュを入れます
					dispContract = s.Substring(0,4) + "/" + s.Substring(4,2);
				}
				this.mContractCombo.Items.Add(dispContract);
			}
		}
		#endregion

		/// <summary>
		/// 契約限月を含むか
		/// </summary>
		/// <returns>trueなら含む、falseなら含まない</returns>
		private bool ChkContractExist()
		{
			// Returns ContractExistFlg of the first DPfMainView in DViewContainer. When no such
			// view exists it returns true, which keeps the contract combo visible.
			DPfMainView			mainView = null;
			
			foreach(DView view in DViewContainer.Instance)
			{
				if(view is DPfMainView)
				{
					mainView = (DPfMainView)view;
					return mainView.ContractExistFlg;
				}
			}
			return true;
		}

		#region メソッド

		#region				日付チェック
		/// <summary>
		/// 日付チェック
		/// </summary>
		/// <param name="Date">日付</param>
		/// <returns>日付があっていればtrue</returns>
		protected bool IsDate(string Date)
		{
			// Only eight-character input is checked. It is reshaped to yyyy/mm/dd and passed to
			// DateTime.Parse, and a parse failure or any other length returns false.
			bool blnTemp;
			blnTemp=true;			
			if(Date.Length==8)
			{
				DateTime dateTemp;					
				Date=Date.Substring(0,4)+"/"+Date.Substring(4,2)+"/"+Date.Substring(6,2);

				try
				{
					dateTemp=DateTime.Parse(Date);
				}
				catch
				{
					blnTemp=false;
				}
			}
			else
			{
				blnTemp=false;
			}
			return blnTemp;
		}
		#endregion
		#endregion

		#endregion
	}

}
