/*
 * Drives a Profit chart form built on an ActiveX chart control. Configuration copies the form
 * status (cast to DPfChartFormStatus) onto the control, mostly assigning a property only when its
 * value differs. Data loading goes through request contexts (tick, four-price, inner-factor,
 * exchange) that the base view's request cycle turns into models via CreateModel, and SetUpModel
 * then attaches this view's receive handlers to each model. For incremental loads, GetLastDate
 * reads the newest update time from the chart MDB, and that time becomes the request's RenewTime.
 * mLastDateTimeMsgFlag is cleared by RequestChange, so the stale-data prompt can appear once per
 * request cycle.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Web;
using Dorriren.Core;
using Dorriren.Dorrora;


namespace Dorriren.Profit
{
    /// <summary>
    /// チャートビュー用クラス
    /// </summary>
    public partial class DPfChartView : DChartView, IMasterUpdateable, IColorChangeable, IPrintable, ICopyable
    {
        /// <summary>チャートモード・ティックデータの表示日数</summary>
        protected const short C_REAL_MODE_TICK_DAYS = 1;
        /// <summary>建玉残高期近限単用の限月</summary>
        private const long C_INNER_FACTOR_CONTRACT_MONTH = 999999;
        /// <summary>コントロールパネルの幅</summary>
        private const int ControlPanelWidth = 140;

        /// <summary>チャートの枚数(規定値1)</summary>
        protected const short TYPEMAX = 1;
        /// <summary>チャートの枚数最大値(Defult:6)</summary>
        protected const short CNTMAX = 6;

        /// <summary>GXChartインスタンスを保持</summary>
        private AxEvvaNix.AxChart mChart;
        /// <summary>指標設定色クラスを保持</summary>
        private DSetupColor mSetClr;
        /// <summary>表示用TabControl</summary>
        private System.Windows.Forms.TabControl mTabControlChart;
        /// <summary>表示用チャートタブ</summary>
        private System.Windows.Forms.TabPage mTabPageChart;
        /// <summary>チャートの表示パターン選択画面</summary>
        private DPfChartInterfaceControl mChartInterfaceCntrol;
        /// <summary>ラベルの四本統一表示用フラグ</summary>
        private bool mFourPriceLabels;
        /// <summary>最終データ受領年月日のラベル</summary>
        private TextBoxPlus mLastRecvDateLabel;
        /// <summary>最終データ受領時刻のラベル</summary>
        private TextBoxPlus mLastRecvTimeLabel;
        /// <summary>最終データ四本始値のラベル</summary>
        private TextBoxPlus mLastOpeningPriceLabel;
        /// <summary>最終データ四本高値のラベル</summary>
        private TextBoxPlus mLastHighestPriceLabel;
        /// <summary>最終データ四本安値のラベル</summary>
        private TextBoxPlus mLastLowestPriceLabel;
        /// <summary>最終データ四本終値のラベル</summary>
        private TextBoxPlus mLastClosingPriceLabel;
        /// <summary>まわりのボーダー表示用パネル</summary>
        private System.Windows.Forms.Panel mPanelBorder;
        /// <summary>垂直スクロールバー表示フラグ</summary>
        private bool mVScrollDisp;
        /// <summary>垂直スクロールバー</summary>
        private System.Windows.Forms.VScrollBar mVerticalScrollBar;
        /// <summary>垂直スクロールバー2</summary>
        private System.Windows.Forms.VScrollBar mVerticalScrollBar2;
        /// <summary>水平スクロールバー</summary>
        private System.Windows.Forms.HScrollBar mHorizontalScrollBar;

        /// <summary>最終日時メッセージフラグ</summary>
        private bool mLastDateTimeMsgFlag;
        /// <summary>最終日時メッセージの戻り値</summary>
        private DialogResult mLastDateTimeMsgRes;
        /// <summary>最終終値の増減値</summary>
        private string mLastClosingPricePL;
        /// <summary>最終終値の増減値記号(+、０、－)</summary>
        private string mLastClosingPriceCH;
        /// <summary>建玉残高期近限単チャート表示フラグ</summary>
        private bool mInnerFactorRequest;
        /// <summary>単位時間で集計する足のチャート表示フラグ</summary>
        private bool mUnitModeRequest;
        /// <summary>横スクロールの端点</summary>
        private int mMaxHScrollBar;


        /// <summary>表示チャート枚数</summary>
        protected int mChartCount;
        /// <summary>ティックデータ表示日数</summary>
        private int mReqTickDays;
        /// <summary>チャートタイトル名</summary>
        private string mTitleName;
        /// <summary>直前にリクエストを行ったティック最終時刻</summary>
        private DateTime mLastTickTime;
        /// <summary>印刷可能枚数</summary>
        private int mMayPrintCount;
        /// <summary>
        /// No comment or use of this flag appears among the members here.
        /// </summary>
        private bool mFirstFlag;
        /// <summary>
        /// Backing field of TradeFlag.
        /// </summary>
        private bool mTradeFlag;
        /// <summary>
        /// Backing field of PLFlg; when it is true, RequestChange takes the PL branch before
        /// restarting requests.
        /// </summary>
        protected bool mPLFlg;
        /// <summary>銘柄リストメイカー</summary>
        private DStockListMaker mChartListMaker = new DStockListMaker();
        /// <summary>ティック受信フラグ</summary>
        private bool mTickReqFlg;
        /// <summary>印刷データ受信フラグ</summary>
        private bool mRecievePrintData;
        /// <summary>スケール情報</summary>
        private bufScaleInfo[] mBufScaleInfo;


        //////////// PLチャート用 /////////////
        /// <summary>リクエスト種別(前日比：Yesterday あたり比：Market のどちらか)</summary>
        private string PLTradeType;
        /// <summary>限月(現限・連動)種別</summary>
        private int PLContractMonthIndex;
        /// <summary>PL指値(建玉増減情報)要求時に使用</summary>
        private DGPLRequestContext PLReq;
        /// <summary>色選択ダイアログで保持しているデータ</summary>
        private PLColorInfo plColorInfo;
        /// <summary>要求リスト</summary>
        private ArrayList plBuffer;
        /// <summary>限月現限かつ現限連動チェックなしを保存</summary>
        private bool PLGenbutuFlg;
        /// <summary>限月現限かつ前日建玉ありを保存</summary>
        private bool PLSisuuFlg;
        /// <summary>P/L比較で自社・決済があるとネガ情報検索を行っているので、毎回リクエストを走らせないようにするフラグ</summary>
        private ItayoseFlgList itayoseFlgList;
        /// <summary>チャート再オープン時の通貨変更指定</summary>
        protected bool ChangeChartConfigureFlg;

        /// <summary>
        /// チャートプロパティ
        /// </summary>
        protected AxEvvaNix.AxChart Chart
        {
            // Every control operation in this class goes through this getter rather than reading
            // mChart directly.
            get
            {
                return this.mChart;
            }
        }

        /// <summary>
        /// ラベルの四本統一表示用プロパティ
        /// </summary>
        protected bool FourPriceLabels
        {
            get
            {
                return this.mFourPriceLabels;
            }
            // Changing the flag repositions the price labels at once, so the layout always matches
            // the current label mode.
            set
            {
                this.mFourPriceLabels = value;
                this.SetLabelLocation();
            }
        }
        /// <summary>
        /// 垂直スクロールバープロパティ
        /// </summary>
        protected VScrollBar VerticalScrollBar
        {
            get
            {
                return this.mVerticalScrollBar;
            }
            set
            {
                this.mVerticalScrollBar = value;
                // Label positions depend on the scroll bar, so replacing the bar triggers a
                // relayout.
                SetLabelLocation();
            }
        }

        /// <summary>
        /// Second vertical scroll bar; like VerticalScrollBar, assigning it repositions the labels.
        /// </summary>
        protected VScrollBar VerticalScrollBar2
        {
            get
            {
                return this.mVerticalScrollBar2;
            }
            set
            {
                this.mVerticalScrollBar2 = value;
                SetLabelLocation();
            }
        }
        /// <summary>
        /// ティックデータ受信日数プロパティ
        /// </summary>
        public int ReqTickDays
        {
            get
            {
                return this.mReqTickDays;
            }
            // Plain store with no side effect; CreateTickRequestContext writes it, and SetUpModel
            // copies the backing field into the tick model's ReRequestDays.
            set
            {
                this.mReqTickDays = value;
            }
        }
        /// <summary>
        /// 建玉残高期近限単チャート表示用プロパティ
        /// </summary>
        public bool InnerFactorRequest
        {
            get
            {
                return this.mInnerFactorRequest;
            }
            set
            {
                this.mInnerFactorRequest = value;
            }
        }
        /// <summary>
        /// チャートタイトル名プロパティ
        /// </summary>
        protected string TitleName
        {
            get
            {
                return this.mTitleName;
            }
            set
            {
                this.mTitleName = value;
            }
        }

        /// <summary>
        /// 印刷データ受信状態
        /// </summary>
        public bool ReceivePrintData
        {
            // Set to true by CreateTickRequestContext and by GetLastDate when the user declines to
            // continue.
            get
            {
                return this.mRecievePrintData;
            }
        }

        /// <summary>
        /// 単位時間で集計する足のチャート表示フラグ
        /// </summary>
        public bool UnitModeRequest
        {
            get
            {
                return this.mUnitModeRequest;
            }
        }

        /// <summary>
        /// スケール値格納用バッファを参照
        /// </summary>
        public bufScaleInfo[] BufScaleInfo
        {
            // Returns the array field itself, so callers see and can change the same elements this
            // view holds.
            get
            {
                return this.mBufScaleInfo;
            }
        }

        /// <summary>
        /// ティック・四本リクエスト単件フラグ
        /// </summary>
        protected bool TradeFlag
        {
            get
            {
                return this.mTradeFlag;
            }
            set
            {
                this.mTradeFlag = value;
            }
        }
        /// <summary>
        /// PLチャートフラグ
        /// </summary>
        protected bool PLFlg
        {
            get
            {
                return this.mPLFlg;
            }
            set
            {
                this.mPLFlg = value;
            }
        }
        /// <summary>
        /// チャートの初期化(OCX複数配置用に変更)
        /// </summary>
        private void InitializeChart()
        {
            DPfChartFormStatus status = (DPfChartFormStatus)this.FormStatus;

            // Mode values are passed to the control as given.
            this.Chart.AppMode = 1;
            
            // Opens the chart control against the chart Access database whose path comes from
            // DSystemStatus, with Jet OLE DB options appended to the connection string.
            this.Chart.Initialize(DSystemStatus.Instance.ChartMDBFullPath + ";Jet OLEDB:Database Password='CHART_DB_PASSWORD'");
            this.Chart.MinMdbMode = 1;

            // Must follow Initialize, because ChangeChartConfigure writes status values into the
            // opened control.
            ChangeChartConfigure();
        }

        /// <summary>
        /// チャート表示状態制御メソッド
        /// </summary>
        protected virtual void ChangeChartConfigure()
        {
            // Derived views choose the interface pattern first; the base implementation does
            // nothing.
            this.SetChartInterface();
            // Caches scroll bar visibility before the layout steps below change it.
            this.mVScrollDisp = this.VerticalScrollBar.Visible;

            // GetChartType and GetAshiType read this control, so it must be initialized before any
            // request context is built.
            this.mChartInterfaceCntrol.Initialize((DPfChartFormStatus)this.FormStatus);

            // Must run before SetChartProperty. It compares the control's current code, price
            // type, month, contract type and real mode against the status, and once
            // SetChartProperty has copied them they would always match and the tick time would
            // never reset.
            this.InitTickTime();
            this.SetChartProperty();
            this.SetChartPropertyChartType();
            this.SetChartPlusProperty();
            this.SetIndicatorProperty();
            // Tab state, chart location and label location are set only after all control
            // properties are in place, because layout depends on them.
            this.TabControlChartState();
            this.SetChartLocation();
            this.SetLabelLocation();

            // Colors are reapplied after every reconfiguration using the held setup color object.
            this.ColorChange(this.mSetClr);

            // Updates the window title last, so it reflects the final status.
            this.SetNowStockLabelText();
        }


        /// <summary>
        /// フォームタイトル用文字列
        /// </summary>
        protected virtual void SetNowStockLabelText()
        {
            DPfChartFormStatus st = (DPfChartFormStatus)FormStatus;
            string stockName = st.StockName;
            string contMonth = st.ContractMonth;
            DConstChartParameter.CONTRACT_TYPE contType = st.ContractType;
            // Sub-title is empty unless a contract type applies; each part present is followed by
            // a space.
            string typeSubTitle = "";
            // NEAR and FAR get their fixed label. DESIGNATE gets the month text itself, unless the
            // text is empty or "0".
            if (contType == DConstChartParameter.CONTRACT_TYPE.NEAR || contType == DConstChartParameter.CONTRACT_TYPE.FAR)
            {
                typeSubTitle = GetContractTypeString(contType) + " ";
            }
            else if (contType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE && contMonth != "" && contMonth != "0")
            {
                typeSubTitle = contMonth + " ";
            }
            // Life bar, Tenkawa and season charts omit the bracketed ashi string; every other
            // status appends "[" + getAshiString() + "]".
            if (st is DPfChartLifeBarFormStatus || st is DPfChartTenkawaFormStatus || st is DPfChartSeasonFormStatus)
            { 
                //タイトル部文言差し替え
                Text = TitleName + " - " + stockName + " " + typeSubTitle;
            }
            else 
            { 
                //タイトル部文言差し替え
                Text = TitleName + " - " + stockName + " " + typeSubTitle +  "[" + getAshiString() + "]";
            }
        }

        /// <summary>
        /// チャート表示パターンの選択
        /// </summary>
        protected virtual void SetChartInterface()
        {
        }

        /// <summary>
        /// 契約種別文言取得メソッド
        /// </summary>
        /// <param name="contractType"></param>
        /// <returns></returns>
        protected string GetContractTypeString(DConstChartParameter.CONTRACT_TYPE contractType)
        {
            // Only NEAR and FAR have labels; every other contract type yields an empty string.
            if (contractType == DConstChartParameter.CONTRACT_TYPE.NEAR)
                return "期近つなぎ";
            else if (contractType == DConstChartParameter.CONTRACT_TYPE.FAR)
                return "先限つなぎ";

            return "";
        }

        /// <summary>
        /// 表示対象が変わった時はティック最終時刻のリセットを行う
        /// </summary>
        private void InitTickTime()
        {
            DPfChartFormStatus st = (DPfChartFormStatus)FormStatus;

            // A difference in any one of the five identifying values resets the last tick time, so
            // the next tick request starts fresh for the new target.
            if (this.Chart.StockCode != st.SearchCode || 
				this.Chart.FourPriceTypeEx != (short)st.FourPriceType || 
				this.Chart.ContractMonth != st.ContractMonthInt32 || 
				this.Chart.ContractMonthType != (short)st.ContractType ||
                this.Chart.RealTimeMode != st.RealMode)
                ReSetTickTime();
        }

        /// <summary>
        /// チャートのプロパティの設定
        /// </summary>
        protected virtual void SetChartProperty()
        {
            DPfChartFormStatus st = (DPfChartFormStatus)this.FormStatus;

            // These five modes are written on every call, unlike the guarded properties below.
            this.Chart.VScrollMode = 1;
            this.Chart.UseChartPlusMaxMin = 1;
            this.Chart.PrecisionMode = 1;
            this.Chart.DisplayMode = 1;
            this.Chart.UpdateTimeMode = 2;

            // Config type, itayose flag and precision are refreshed only when the stock code
            // changes; a trade type change on the same code leaves ItayoseFlag as it was.
            if (this.Chart.StockCode != st.SearchCode)
            {
                this.Chart.StockCode = st.SearchCode;
                this.Chart.ConfigType = st.ConfigType;
                // A TOTAL trade type sets ItayoseFlag to 1; any other trade type sets it to 0.
                if (st.ChartInterface.TradeType == DConstChartParameter.TRADE_TYPE.TOTAL)
                {
                    this.Chart.ItayoseFlag = 1;
                }
                else
                {
                    this.Chart.ItayoseFlag = 0;
                }
                this.Chart.Precision = st.PlacesOfDecimals;
            }

			// Each property below is assigned only when it differs from the status value.
			if (this.Chart.FourPriceTypeEx != (short)st.FourPriceType)
				this.Chart.FourPriceTypeEx = (short)st.FourPriceType;

			if (this.Chart.ContractMonth != st.ContractMonthInt32)
				this.Chart.ContractMonth = st.ContractMonthInt32;

			if (this.Chart.ContractMonthType != (short)st.ContractType)
				this.Chart.ContractMonthType = (short)st.ContractType;

            if (this.Chart.Term != st.Term)
                this.Chart.Term = st.Term;

            if (this.Chart.DateView != st.DateMode)
                this.Chart.DateView = st.DateMode;

            if (this.Chart.TrendLineMode != st.TrendLineMode)
                this.Chart.TrendLineMode = st.TrendLineMode;

            if (this.Chart.RealTimeMode != st.RealMode)
                this.Chart.RealTimeMode = st.RealMode;

            if (this.Chart.ScreenType != st.ScreenType)
                this.Chart.ScreenType = st.ScreenType;

			if (this.Chart.ExplanatoryMode != st.ExplanatoryMode)
				this.Chart.ExplanatoryMode = st.ExplanatoryMode;

			// シミュレーションモード表示
            if (this.Chart.SimulationMode != st.SimulationParameter.SimMode)
            {
                this.Chart.SimulationMode = st.SimulationParameter.SimMode;
            }
            // While simulation mode is on, the SMA, Ichimoku, loss cut and divide settings are
            // pushed on every call, not only when they change. LossCutParam needs at least two
            // elements.
            if (st.SimulationParameter.SimMode == true)
            {
                this.Chart.PutSimType(5, 2, st.SimulationParameter.SimConfigSma);
                this.Chart.PutSimType(6, 2, st.SimulationParameter.SimConfigIchimoku);
                this.Chart.PutSimParameter(st.SimulationParameter.LossCutType, st.SimulationParameter.LossCutParam[0], st.SimulationParameter.LossCutParam[1]);
                this.Chart.PutSimDivide(st.SimulationParameter.DivideFlag, st.SimulationParameter.DividePercent);
            }

            if (this.Chart.DisplayPriodMode != st.DisplayPriodMode)
            {
                this.Chart.DisplayPriodMode = st.DisplayPriodMode;
            }
            // The current period is read back and compared as strings, so a pure formatting
            // difference also triggers PutDisplayPriod.
            string Start, End;
            this.Chart.GetDisplayPriod(out Start, out End);
            if (Start != st.DisplayPriodStart || End != st.DisplayPriodEnd)
            {
                this.Chart.PutDisplayPriod(st.DisplayPriodStart, st.DisplayPriodEnd);
            }
            if (this.Chart.CommentMode != st.CommentMode)
            {
                this.Chart.CommentMode = st.CommentMode;
            }
        }

        /// <summary>
        /// チャートタイプを取得し画面に反映する
        /// </summary>
        protected virtual void SetChartPropertyChartType()
        {
            DPfChartFormStatus st = (DPfChartFormStatus)this.FormStatus;

            // Chart type is written only when it differs from the status value.
            if (this.Chart.ChartType != (short)st.ChartType)
			{
				this.Chart.ChartType = (short)st.ChartType;
			}
        }

        /// <summary>
        /// チャートプラス指標の設定を行います
        /// </summary>
        protected void SetChartPlusProperty()
        {
            DPfChartFormStatus    st = (DPfChartFormStatus)this.FormStatus;
            // Nothing is done without plus parameters or an interface definition.
            if (st.ChartPlusParameter == null)
                return;
            if (st.ChartInterface == null)
                return;
            // The else belongs to the inner if. When chart plus is disabled, a non-zero plus type
            // is forced to NONE in the status and the method continues so the control receives it.
            // A type that is already zero returns immediately.
            if (!st.ChartInterface.ChartPlus)
                if (st.ChartPlusParameter.ChartType != 0)
                    st.ChartPlusParameter.ChartType = DConstChartParameter.VIEW_TYPE.NONE;
                else
                    return;

            float[] Rate = new float[4];
            short[] Color = new short[6]; float[] Items = new float[6];
            short type;

            // Only type is used from this read; the color and rate outputs are discarded.
            this.Chart.GetChartPlus( out type, out Color[0], out Color[1], out Color[2], out Rate[0], out Color[3], out Rate[1], out Color[4], out Rate[2], out Rate[3], out Color[5] );
            // Reads the control's current five items for the status's plus type in the PLUS
            // section, for comparison.
            this.Chart.GetTechnicalParameter( (short)st.ChartPlusParameter.ChartType, (short)DConstChartParameter.SECTION.PLUS, out Items[0], out Items[1], out Items[2], out Items[3], out Items[4] );
            // Writes only when the type or any of the five items differ; the float items are
            // compared exactly.
            if( type      != (short)st.ChartPlusParameter.ChartType ||
                Items[0]  != st.ChartPlusParameter.Item[0] ||
                Items[1]  != st.ChartPlusParameter.Item[1] ||
                Items[2]  != st.ChartPlusParameter.Item[2] ||
                Items[3]  != st.ChartPlusParameter.Item[3] ||
                Items[4]  != st.ChartPlusParameter.Item[4] )
            {
                this.Chart.PutTechnicalParameter((short)st.ChartPlusParameter.ChartType, (short)DConstChartParameter.SECTION.PLUS,
                                                  st.ChartPlusParameter.Item[0],
                                                  st.ChartPlusParameter.Item[1],
                                                  st.ChartPlusParameter.Item[2],
                                                  st.ChartPlusParameter.Item[3],
                                                  st.ChartPlusParameter.Item[4] );
            }
        }

        /// <summary>
        /// 指標1、指標2の設定を行います
        /// </summary>
        protected virtual void SetIndicatorProperty()
        {
            DPfChartFormStatus st = (DPfChartFormStatus)this.FormStatus;

            if (st.ChartInterface == null)
                return;
            // A ScreenType of 0 skips indicator setup entirely, as does an interface without
            // indicators.
            if (st.ScreenType == 0)
                return;
            if (!st.ChartInterface.Indicator)
                return;

            // Each indicator section is applied independently; a null parameter leaves that
            // section on the control untouched.
            if (st.IndicatorParameter1 != null)
            {
                this.SetIndicatorProperty(DConstChartParameter.SECTION.INDICATOR1, st.IndicatorParameter1);
            }
            if (st.IndicatorParameter2 != null)
            {
                this.SetIndicatorProperty(DConstChartParameter.SECTION.INDICATOR2, st.IndicatorParameter2);
            }
        }

        /// <summary>
        /// 指標1、指標2の個別設定を行う
        /// </summary>
        /// <param name="section">指標1もしくは指標2を判別するフラグ</param>
        /// <param name="indicatorParameter">プロパティから指標のパラメータを取得する</param>
        protected void SetIndicatorProperty(DConstChartParameter.SECTION section, DPfChartFormStatus.DTechnicalChartParameter indicatorParameter)
        {
            DPfChartFormStatus st = (DPfChartFormStatus)this.FormStatus;

            short ctrlType;
            // 6 * 2 + 4 = 16 slots, matching the sixteen color out-parameters of GetIndicater1 and
            // GetIndicater2.
            short[] colors = new short[6 * 2 + 4];
            float[] items = new float[5];

            // Any section other than INDICATOR1 reads indicator 2's state.
            if (section == DConstChartParameter.SECTION.INDICATOR1)
                this.Chart.GetIndicater1(out ctrlType,
                    out colors[0], out colors[1], out colors[2], out colors[3], out colors[4], out colors[5], out colors[6], out colors[7],
                    out colors[8], out colors[9], out colors[10], out colors[11], out colors[12], out colors[13], out colors[14], out colors[15]);
            else //Indicator2
                this.Chart.GetIndicater2(out ctrlType,
                    out colors[0], out colors[1], out colors[2], out colors[3], out colors[4], out colors[5], out colors[6], out colors[7],
                    out colors[8], out colors[9], out colors[10], out colors[11], out colors[12], out colors[13], out colors[14], out colors[15]);

            // Items are read for the requested type, even when viewType is downgraded below.
            this.Chart.GetTechnicalParameter((short)indicatorParameter.ChartType, (short)section, out items[0], out items[1], out items[2], out items[3], out items[4]);
            DConstChartParameter.VIEW_TYPE viewType = indicatorParameter.ChartType;
            // Types that CheckInnerFactor rejects are sent as NONE, but the requested type's items
            // are still passed along.
            if (!CheckInnerFactor(viewType))
                viewType = DConstChartParameter.VIEW_TYPE.NONE;

            // Writes only when the control's type or items differ from the target. A downgrade to
            // NONE therefore always writes if the control still holds another type.
            if (ctrlType != (short)viewType ||
                items[0] != indicatorParameter.Item[0] ||
                items[1] != indicatorParameter.Item[1] ||
                items[2] != indicatorParameter.Item[2] ||
                items[3] != indicatorParameter.Item[3] ||
                items[4] != indicatorParameter.Item[4])
            {
                this.Chart.PutTechnicalParameter((short)viewType, (short)section,
                    indicatorParameter.Item[0],
                    indicatorParameter.Item[1],
                    indicatorParameter.Item[2],
                    indicatorParameter.Item[3],
                    indicatorParameter.Item[4]);
            }
        }

        /// <summary>
        /// 建玉残高期近限単表示か否かを判定する
        /// </summary>
        /// <param name="chartType"></param>
        /// <returns>True:建玉残高期近限単を表示する、False:建玉残高期近限単を表示しない</returns>
        protected bool CheckInnerFactor(DConstChartParameter.VIEW_TYPE chartType)
        {
            DPfChartFormStatus st = (DPfChartFormStatus)this.FormStatus;

			// Without an interface the answer is false. With InnerFactor enabled every type is
			// allowed.
			if (st.ChartInterface != null)
				if (st.ChartInterface.InnerFactor == false)
                {
					// With InnerFactor off, the range INVESTOR_CONTRACT..BUY_OR_SELL is allowed
					// only when IndicatorVolume is on. Otherwise
					// INVESTOR_CONTRACT..INVESTOR_BUY_AND_SELL is refused and everything else is
					// allowed. Both tests rely on enum declaration order; for example,
					// INVESTOR_CONTRACT with IndicatorVolume off returns false.
					if (st.ChartInterface.IndicatorVolume == true && chartType >= DConstChartParameter.VIEW_TYPE.INVESTOR_CONTRACT && chartType <= DConstChartParameter.VIEW_TYPE.BUY_OR_SELL)
						return true;
					else if (chartType >= DConstChartParameter.VIEW_TYPE.INVESTOR_CONTRACT && chartType <= DConstChartParameter.VIEW_TYPE.INVESTOR_BUY_AND_SELL)
						return false;
					else
						return true;
                }
				else
					return true;
			else
				return false;
        }

        /// <summary>
        /// メインチャートのスケール項目のチェック
        /// </summary>
        /// <param name="sec1">セクション1</param>
        /// <param name="sec2">セクション2</param>
        protected virtual void ClearScaleProperty(int sec1, int sec2)
        {
            DPfChartFormStatus st = (DPfChartFormStatus)this.FormStatus;

            // Clears the automatic scale flags in the status as well, so the status and the
            // control agree that no manual scale is in use.
            st.AutoTopBottomPriceGrid = false;
            st.AutoWidthPriceGrid = false;
            st.BaseBottomFlag = false;

            // Switches off max/min, base price and grid unit usage for both sections; the stored
            // values themselves are not changed.
            this.Chart.SetUseChartMaxMinPrice(sec1, 0);
            this.Chart.SetUseChartMaxMinPrice(sec2, 0);
            this.Chart.SetUseChartBasePrice2(sec1, 0);
            this.Chart.SetUseChartBasePrice2(sec2, 0);
            this.Chart.SetUseChartGridUnit2(sec1, 0);
            this.Chart.SetUseChartGridUnit2(sec2, 0);
        }


        /// <summary>
        /// スケール項目の値を、指定セクションへ適応
        /// </summary>
        /// <param name="Sec"></param>
        /// <param name="UseMaxMin"></param>
        /// <param name="Max"></param>
        /// <param name="Min"></param>
        /// <param name="UseBase"></param>
        /// <param name="Base"></param>
        /// <param name="UsePitch"></param>
        /// <param name="Pitch"></param>
        protected void SetScaleProperty(int Sec, int UseMaxMin, double Max, double Min, int UseBase, double Base, int UsePitch, double Pitch)
        {
            // All values are written even when their Use flag is 0, so they are kept in the
            // control for later use.
            this.Chart.SetUseChartMaxMinPrice(Sec, UseMaxMin);
            this.Chart.SetMaxPrice(Sec, Max);
            this.Chart.SetMinPrice(Sec, Min);
            this.Chart.SetUseChartBasePrice2(Sec, UseBase);
            this.Chart.SetChartBasePrice(Sec, Base);
            this.Chart.SetUseChartGridUnit2(Sec, UsePitch);
            this.Chart.SetChartGridUnit(Sec, Pitch);

			// Recaches visibility before recomputing the scroll bar and chart location for the new
			// scale.
			mVScrollDisp = this.VerticalScrollBar.Visible;

			this.SetVerticalScrollBar();
            this.SetChartLocation();
		}

		/// <summary>
		/// 表示タイプを取得する
		/// </summary>
		protected DConstChartParameter.VIEW_TYPE GetChartType()
		{
			// Valid only after mChartInterfaceCntrol.Initialize in ChangeChartConfigure.
			return this.mChartInterfaceCntrol.ChartType;
		}

		/// <summary>
		/// 価格を取得する
		/// </summary>
		protected DConstChartParameter.FOUR_PRICE_TYPE GetAshiType()
		{
			// Request builders call this to choose the request kind and price type string.
			return this.mChartInterfaceCntrol.AshiType;
		}


        /// <summary>
        /// データの再取得
        /// </summary>
        protected void RequestChange()
        {
            // Clearing the flag lets GetLastDate show its stale-data prompt again for this new
            // request cycle.
            mLastDateTimeMsgFlag = false;

            // Running requests are stopped before any PL change or restart.
            RequestStop();

            if (this.PLFlg)
            {
                // changePL is skipped when ChangeChartConfigureFlg is set.
                if (ChangeChartConfigureFlg == false)
                {
                    DPfChartFormStatus st = (DPfChartFormStatus)FormStatus;
                    this.changePL(st.ContractMonth, st.TradeType, st.SearchCode);
                }

                // The price model is requested only for the genbutu case, the sisuu case or a
                // non-zero contract month index.
                if (PLGenbutuFlg == true || PLSisuuFlg == true || PLContractMonthIndex != 0)
                    RequestPriceModel();
            }
            
            RequestStart();
        }

        /// <summary>
        /// PL以外で使用するリクエスト
        /// </summary>
        protected void RequestChange_NOPL()
        {
            // Same stop/start cycle as RequestChange, without any PL handling.
            mLastDateTimeMsgFlag = false;

            RequestStop();

            RequestStart();
        }


        /// <summary>
        /// リクエストコンテキストの生成(ティック)
        /// </summary>
        /// <param name="stockCode"></param>
        /// <param name="contractMonth"></param>
        /// <param name="reqTickDays"></param>
        /// <returns></returns>
        protected DRequestContext CreateTickRequestContext(string stockCode, string contractMonth, int reqTickDays)
        {
            DChartTickRequestContext req = new DChartTickRequestContext();
            req.StockCode = stockCode;
            req.ContractMonth = contractMonth;
            // Stores the day count on the view; SetUpModel later copies it into the tick model's
            // ReRequestDays.
            this.ReqTickDays = reqTickDays;
            req.Days = this.ReqTickDays.ToString();
            // Put/call and exercise price are always sent as "0" for chart tick requests.
            req.PutCall = "0";
            req.RightExercisePrice = "0";
            // Marks print data as received as soon as a tick request is built.
            this.mRecievePrintData = true;

            return req;
        }

        /// <summary>
        /// リクエストコンテキストの生成(四本)（期間開始 = 1900年1月1日 / 期間終了 = 3000年12月31日）
        /// </summary>
        /// <param name="stockCode"></param>
        /// <param name="contractMonth"></param>
        /// <param name="contractType"></param>
        /// <param name="realModeFlag"></param>
        /// <param name="lastDateFlag"></param>
        /// <returns></returns>
        protected DRequestContext CreateFourPriceRequestContext(string stockCode, string contractMonth, DConstChartParameter.CONTRACT_TYPE contractType, bool realModeFlag, bool lastDateFlag)
        {
            // Passes displayPriodFlag false, so the overload replaces these dates with its own
            // full range anyway.
            return CreateFourPriceRequestContext(stockCode, contractMonth, contractType, realModeFlag, lastDateFlag, false, "1900/1/1", "3000/12/31");
        }
        /// <summary>
        /// リクエストコンテキストの生成(四本)
        /// </summary>
        /// <param name="stockCode"></param>
        /// <param name="contractMonth"></param>
        /// <param name="contractType"></param>
        /// <param name="realModeFlag"></param>
        /// <param name="lastDateFlag"></param>
        /// <param name="displayPriodFlag">表示期間指定フラグ</param>
        /// <param name="displayPriodStart">表示期間開始日</param>
        /// <param name="displayPriodEnd">表示期間終了日</param>
        /// <returns></returns>
        protected DRequestContext CreateFourPriceRequestContext(string stockCode, string contractMonth, DConstChartParameter.CONTRACT_TYPE contractType, bool realModeFlag, bool lastDateFlag, bool displayPriodFlag, string displayPriodStart, string displayPriodEnd)
        {
            DChartFourPriceRequestContext req = null;
            bool blTimeData = false;
            bool blTickReqData = false;

			// blTickReqData becomes true only when a display period is given and its end day
			// reaches DGToday; such a period is then treated like the intraday path.
			if (DFormatDateTime.ToDateTime(displayPriodEnd + "23:59:59") >= DSystemStatus.Instance.DGToday)
			{
				if (displayPriodFlag == true)
					blTickReqData = true;
			}

            // Without a period, the full range and the DG context are always used; ashi types
            // ordered before FIVE_M additionally set FixModeFlag.
            if (!displayPriodFlag)
            {//表示期間指定なし
                displayPriodStart = "1900/01/01";
                displayPriodEnd = "3000/12/31";
                req = new DGChartFourPriceRequestContext();
                if (GetAshiType() < DConstChartParameter.FOUR_PRICE_TYPE.FIVE_M)
                {
                    ((DGChartFourPriceRequestContext)req).FixModeFlag = "true";
                }
            }
            else
            {//表示期間指定あり
				// With a period, FIVE_M or later ashi, or a period reaching today, uses the DG
				// context. Otherwise the list context is used, with explicit FromTime and ToTime,
				// and the end day fixed at 235959.
				if (GetAshiType() >= DConstChartParameter.FOUR_PRICE_TYPE.FIVE_M || blTickReqData == true)
                    req = new DGChartFourPriceRequestContext();
                else
                {
                    blTimeData = true;
                    req = new DChartFourPriceListRequestContext();
                    (req as DChartFourPriceListRequestContext).FromTime = DFormatDateTime.ToString(DFormatDateTime.ToDate(displayPriodStart), "yyyyMMdd HHmmss");
                    (req as DChartFourPriceListRequestContext).ToTime = DFormatDateTime.ToString(DFormatDateTime.ToDate(displayPriodEnd), "yyyyMMdd") + " 235959";
                }
            }
            req.StockCode = stockCode;
            req.ContractMonth = contractMonth;
            req.ContractType = contractType;
            // The price type string is derived from the interface control's current ashi type.
            req.FourPriceType = GetRequestPriceTypeString(this.GetAshiType());
            if (realModeFlag)
                req.RealModeFlag = "true";
            else
                req.RealModeFlag = "false";

            // lastDateFlag asks for an incremental request from the last stored update onward.
            if (lastDateFlag)
            {
                DateTime dTempEnd = DFormatDateTime.ToDate(displayPriodEnd);
                DateTime dLastDT;

				// Only the DG context path consults the database. The list path uses DGToday, so
				// it never returns null at this point.
				if (GetAshiType() >= DConstChartParameter.FOUR_PRICE_TYPE.FIVE_M || blTickReqData == true)
				{
                    // An empty result means a database problem or a declined prompt; no request is
                    // issued.
                    string lastUpdateStr = GetLastDate(req);
                    if (lastUpdateStr == "") return null;
                    dLastDT = DFormatDateTime.ToDateTime(lastUpdateStr);
				}
                else
                    dLastDT = DSystemStatus.Instance.DGToday;

                // RenewTime is set only when the last update falls on or before the end day. With
                // no period the end is "3000/12/31", so this always holds.
                if (dLastDT.Date <= dTempEnd)
                {
                    req.RenewTime = DFormatDateTime.ToString(dLastDT, "yyyyMMdd HHmmss");
                }

                // The list path is returned even without RenewTime, because its FromTime and
                // ToTime already bound the data.
                if (req.RenewTime != "" || blTimeData)
                {
                    return req;
                }
                else
                {
                    // 何かエラーがあったのでおそらく表示しようがない。無視する。
                    Chart.DrawEnd += new AxEvvaNix._IChartEvents_DrawEndEventHandler(Chart_DrawEnd_UpdateEnd);
                    // With no usable request, a DrawEnd handler is attached and null is returned,
                    // so no model is created for this call.
                    return null;
                }
            }
            else
                return req;
        }

        /// <summary>
        /// リクエストコンテキストの生成(建玉残高期近限単用)
        /// </summary>
        /// <param name="stockCode"></param>
        /// <param name="contractMonth"></param>
        /// <param name="contractType"></param>
        /// <param name="realModeFlag"></param>
        /// <param name="lastDateFlag"></param>
        /// <param name="displayPriodFlag">表示期間指定フラグ</param>
        /// <param name="displayPriodStart">表示期間開始日</param>
        /// <param name="displayPriodEnd">表示期間終了日</param>
        /// <returns></returns>
        protected DRequestContext CreateInnerFactorRequestContext(string stockCode, string contractMonth, DConstChartParameter.CONTRACT_TYPE contractType, bool realModeFlag, bool lastDateFlag, bool displayPriodFlag, string displayPriodStart, string displayPriodEnd)
        {
            // Without a period the full range is used, so the end-day test below only filters
            // future-dated updates.
            if (!displayPriodFlag)
            {//表示期間指定なし
                displayPriodStart = "1900/01/01";
                displayPriodEnd = "3000/12/31";
            }

            DChartInnerFactorRequestContext req = new DChartInnerFactorRequestContext();
            req.StockCode = stockCode;
            // DESIGNATE sends the real month. NEAR and FAR send C_INNER_FACTOR_CONTRACT_MONTH,
            // which is "999999" as text.
            if (contractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE)
            {
                req.ContractMonth = contractMonth;
            }
            else
            {
                // 期近限単・先限限単用の擬似限月指定
                req.ContractMonth = C_INNER_FACTOR_CONTRACT_MONTH.ToString();
            }
            req.FourPriceType = this.GetRequestPriceTypeString(this.GetAshiType());
            if (realModeFlag)
                req.RealModeFlag = "true";
            else
                req.RealModeFlag = "false";

            if (lastDateFlag)
            {
                DateTime dTempEnd = DFormatDateTime.ToDate(displayPriodEnd);
                // Unlike the four-price builder, inner-factor requests always look up the last
                // update time, whatever the ashi type.
                string lastUpdateStr = GetLastDate(req);
                if (lastUpdateStr == "")
                    return null;

                DateTime dLastDT = DFormatDateTime.ToDateTime(lastUpdateStr);
                if (dLastDT.Date <= dTempEnd)
                {
                    // GetLastDate already returns "yyyyMMdd HHmmss", so the string is used as is.
                    req.RenewTime = lastUpdateStr;

                }
                if (req.RenewTime != "")
                {
                    return req;
                }
                else
                {
                    // 何かエラーがあったのでおそらく表示しようがない。無視する。
                    Chart.DrawEnd += new AxEvvaNix._IChartEvents_DrawEndEventHandler(Chart_DrawEnd_UpdateEnd);
                    // Same fallback as the four-price builder: attach the DrawEnd handler and
                    // issue nothing.
                    return null;
                }
            }
            else
                return req;
        }

        /// <summary>
        /// リクエストコンテキストの生成(為替市場Start)
        /// </summary>
        /// <param name="stockCode"></param>
        /// <returns></returns>
        protected DRequestContext CreateExchangeRequestContext(string stockCode)
        {
            DGPLRequestContext req = new DGPLRequestContext();
            // Exchange requests are DGPLRequestContext with ReqType "Price-Start"; CreateModel
            // turns them into DGPLZarabaModel.
            req.ReqType = "Price-Start";
            req.StockCode = stockCode;

            return req;
        }

        /// <summary>
        /// 最終更新時刻を取得するメソッド
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        protected virtual string GetLastDate(DRequestContext req)
        {
            // Starting at 1900-01-01 means an empty or all-null result still counts as more than a
            // month old below.
            DateTime dLastDate = new DateTime(1900, 1, 1);
            try
            {
                bool updateTimeFlag = false;
                string strSQL;
                strSQL = GetLastDateSQLString(req);
                // An override can return an empty query to skip the lookup; the caller then issues
                // no request.
                if (strSQL == "")
                    return "";
                OleDbConnection con = DSystemStatus.Instance.ADOConnectChartMDB();
                if (con == null)
                {
                    DSystemStatus.Instance.ShowMessage(
                        "データベースエラー:\nデータベースファイルが見つかりません。[チャート用]\n" + "正しくセットアップされているか確認して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return "";
                }

                OleDbCommand cmd = con.CreateCommand();
                cmd.CommandText = strSQL;
                OleDbDataReader reader = cmd.ExecuteReader();

                // updateTimeFlag records that any row exists, even if all of its values are null.
                while (reader.Read())
                {
                    updateTimeFlag = true;
                    // Rows with a null in either column are ignored. Otherwise the maximum of
                    // column 0 becomes the last update.
                    if (!reader.IsDBNull(0) && !reader.IsDBNull(1))
                    {
                        DateTime tmp;
                        tmp = reader.GetDateTime(0);
                        if (tmp > dLastDate)
                            dLastDate = tmp;
                    }
                }

                // 取得時刻から判断して１ヶ月以上更新されていない時はメッセージ出力
                if (dLastDate < DateTime.Today.AddMonths(-1))
                {
                    if (!this.mLastDateTimeMsgFlag)
					{
						if(((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
						{
							mLastDateTimeMsgRes = DSystemStatus.Instance.ShowMessage("初回表示時は表示までに時間がかかる可能性があります。\r\n" , Application.ProductName , MessageBoxButtons.OK , MessageBoxIcon.Warning);
							mLastDateTimeMsgFlag = true;
						}
						else
						{
							mLastDateTimeMsgRes = DSystemStatus.Instance.ShowMessage("データが不足しているため表示までに時間がかかる可能性があります。\r\n" +
							"処理を続行してもよろしいですか？\r\n" + "続行しない時はメニューよりダウンロードを実行してください。" , Application.ProductName , MessageBoxButtons.YesNo , MessageBoxIcon.Warning);
							mLastDateTimeMsgFlag = true;
						}
					}
                    // 先へ進まない
                    if (this.mLastDateTimeMsgRes == DialogResult.No)
                    {
                        reader.Close();
                        cmd.Dispose();
                        con.Close();

                        // 非表示の時は印刷処理を起動する
                        if (this.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE)
                        {
                            this.mRecievePrintData = true;
                            DPfPrintManager mgr = DPfPrintManager.Instance;
                            mgr.StartPrint(this);
                        }
                        // Re-enables the MDI parent's tool buttons; a form without a parent skips
                        // this.
                        DPfMainView mainView = (DPfMainView)MdiParent;
                        if (mainView != null)
                            mainView.SetToolBtn( true );

                        this.mRecievePrintData = true;

                        return "";
                    }
                }

                // With no rows at all, dLastDate is still 1900, so the stale prompt above has
                // already run. After a Yes or OK, the fallback here returns today minus one month.
                if (!updateTimeFlag)
                {
                    DSystemStatus.Instance.ShowMessage(
                        "エラー:\n最終更新日情報がありません\r\n１ヶ月間のデータを取得します", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    reader.Close();
                    cmd.Dispose();
                    con.Close();
                    return DFormatDateTime.ToString(DateTime.Today.AddMonths(-1), "yyyyMMdd HHmmss");
                }

                reader.Close();
                cmd.Dispose();
                con.Close();
            }
            catch (IndexOutOfRangeException)
            {
                return "";
            }
            catch (InvalidOperationException)
            {
                return "";
            }

            // The returned format, "yyyyMMdd HHmmss", is the one CreateInnerFactorRequestContext
            // copies straight into RenewTime.
            return DFormatDateTime.ToString(dLastDate, "yyyyMMdd HHmmss");
        }

        /// <summary>
        /// 最終取得時刻を取得する検索文字列を返すメソッド
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        protected virtual string GetLastDateSQLString(DRequestContext req)
        {
            // Default query reads four_price_update_time with a constant 0 as column 1, so the
            // null check in GetLastDate passes for every non-null time. Overrides change the
            // source table.
            return "Select four_price_update_time, 0 From PRICE_MAINTENANCE";
        }

        /// <summary>
        /// モデルを生成して返却
        /// </summary>
        /// <param name="req">リクエストコンテキスト</param>
        /// <returns>生成されたモデル</returns>
        protected override DModel CreateModel(DRequestContext req)
        {
            // The four-price check matches both DGChartFourPriceRequestContext and
            // DChartFourPriceListRequestContext, since both are assigned to a
            // DChartFourPriceRequestContext variable. Unknown contexts yield null.
            if (req is DChartTickRequestContext)
            {
                return new DChartTickModel(req);
            }
            else if (req is DChartFourPriceRequestContext)
            {
                return new DChartFourPriceModel((DChartFourPriceRequestContext)req);
            }
            else if (req is DChartInnerFactorRequestContext)
            {
                return new DChartInnerFactorModel(req);
            }
            else if (req is DGPLRequestContext)
            {
                return new DGPLZarabaModel(req);
            }
            return null;
        }

        /// <summary>
        /// モデルに対して設定を行う
        /// </summary>
        /// <param name="model">設定を行うモデル</param>
        protected override void SetUpModel(DModel model)
        {
            if (model is DChartTickModel)
            {
                DChartTickModel model2 = (DChartTickModel)model;
                // Hands the day count stored by CreateTickRequestContext to the tick model for its
                // re-requests.
                model2.ReRequestDays = this.mReqTickDays;
                // Delegate.Combine appends this view's handler to any already registered. Tick
                // data reaches ReceiveTick, and the model's reverse timer reaches OnReverseTimer.
                model2.TickCallBack = (DChartTickModel.TickDetailsDelegate)System.Delegate.Combine(model2.TickCallBack, new DChartTickModel.TickDetailsDelegate(this.ReceiveTick));
                model2.OnReverseTimerCallBack = (DChartTickModel.OnReverseTimerDelegate)Delegate.Combine(model2.OnReverseTimerCallBack, new DChartTickModel.OnReverseTimerDelegate(this.OnReverseTimer));
            }
            else if (model is DChartFourPriceModel)
            {
                DChartFourPriceModel model2 = (DChartFourPriceModel)model;
                model2.FourPriceCallBack = (DChartFourPriceModel.FourPriceDatasDelegate)System.Delegate.Combine(model2.FourPriceCallBack, new DChartFourPriceModel.FourPriceDatasDelegate(this.ReceiveFourPrice));
                model2.OnReverseTimerCallBack = (DChartFourPriceModel.OnReverseTimerDelegate)Delegate.Combine(model2.OnReverseTimerCallBack, new DChartFourPriceModel.OnReverseTimerDelegate(this.OnReverseTimer));

                // In real time mode the four-price model is restarted right after its callbacks
                // are attached.
                if (this.Chart.RealTimeMode == true)
                    model2.ReStartRequest();
            }
            else if (model is DChartInnerFactorModel)
            {
                DChartInnerFactorModel model2 = (DChartInnerFactorModel)model;
                // Inner-factor data reaches ReceiveInnerFactor, and the model's reverse timer
                // reaches OnReverseTimer.
                model2.InnerFactorCallBack = (DChartInnerFactorModel.InnerFactorDetailsDelegate)System.Delegate.Combine(model2.InnerFactorCallBack, new DChartInnerFactorModel.InnerFactorDetailsDelegate(this.ReceiveInnerFactor));
                model2.OnReverseTimerCallBack = (DChartInnerFactorModel.OnReverseTimerDelegate)Delegate.Combine(model2.OnReverseTimerCallBack, new DChartInnerFactorModel.OnReverseTimerDelegate(this.OnReverseTimer));
            }
            else if (model is DGPLZarabaModel)
            {
                DGPLZarabaModel model2 = (DGPLZarabaModel)model;
                // Exchange price updates from the zaraba model reach ReceiveExchange.
                model2.CurrentPriceCallBack = (DPLModel.PLDetailsDelegate)System.Delegate.Combine(model2.CurrentPriceCallBack, new DPLModel.PLDetailsDelegate(ReceiveExchange));
            }
            else if (model is DGPLItayoseModel)
            {
                DGPLItayoseModel model2 = (DGPLItayoseModel)model;
                // The itayose model delivers through CurrentPriceCallBack11 to the same
                // ReceiveExchange handler.
                model2.CurrentPriceCallBack11 = (DPLModel.PLDetailsDelegate)Delegate.Combine(model2.CurrentPriceCallBack11, new DPLModel.PLDetailsDelegate(ReceiveExchange));
            }
        }
    }
}
