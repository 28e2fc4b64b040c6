/*
 * Shows a single-stock tick chart in an ActiveX chart control and reports the window's layout to a
 * parent profit-and-loss or quote view. The constructor configures the control from the form
 * status, computes the Basetsu bit mask from STOCK_M and applies colours. The base view then calls
 * CreateRequestContext for one tick request; CreateModel turns that request into a
 * DChartTickModel, and SetUpModel hooks ReceiveTick to its callback. ReceiveTick remembers the
 * newest date and time seen and sends only the newest day's ticks to the chart. Event handlers and
 * Dispose write size, position and an open flag into the parent's VCLEntry, and PrintPage renders
 * the chart for printing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Data.OleDb;
using Dorriren.Core;

namespace Dorriren.Profit
{
    /// <summary>
    /// 基本画面。
    /// </summary>
    public class DPfViewChartView : DChartView, IColorChangeable, IPrintable
    {
        /// <summary>
        /// Hides the base Chart so the code in this class works with the control created here.
        /// </summary>
        protected new AxEvvaNix.AxChart Chart
        {
            get { return mChart; }
        }
        /// <summary>
        /// Set from outside. Only a DPfPLView or DPfKehaiFView parent gets layout values written
        /// back; the handlers below ignore any other type.
        /// </summary>
        public DView ParentView
        {
            get { return mParentView; }
            set { mParentView = value; }
        }
        /// <summary>
        /// Becomes true only at the very end of the constructor, after the chart is initialised and
        /// coloured.
        /// </summary>
        public bool ReceivePrintData
        {
            get { return mRecievePrintData; }
        }

        //******************************************************
        // 画面項目定義（コントロール以外はここに持つ）
        //******************************************************
        private AxEvvaNix.AxChart mChart = new AxEvvaNix.AxChart();

        /// <summary>
        /// Newest OccurDate accepted by ReceiveTick. The value 0 means nothing has been received
        /// yet, so the first tick with a positive date starts a new day.
        /// </summary>
        private long mLastDate = 0;
        /// <summary>
        /// Newest OccurTime within mLastDate; it is replaced together with the date when a later
        /// day arrives.
        /// </summary>
        private long mLastTime = 0;

        private DView mParentView = null;

        private DSetupColor mSetClr = new DSetupColor("chart");
        /// <summary>
        /// True while the constructor runs, so FormLocationChanged does not store the constructor's
        /// Location assignment in the parent's VCLEntry. It is cleared at the end of the
        /// constructor and again in FormLoad.
        /// </summary>
        private bool InitializeFlg = false;

        private bool mRecievePrintData = false;

        public DPfViewChartView(DPfViewChartFormStatus fstatus) : base(fstatus)
        {
            InitializeFlg =  true;
            InitializeComponent();

            // A six-character month is shown as its last four characters split in two; for example
            // "123456" becomes " [34/56]". Any other length, or null, adds nothing to the title.
            string ym = ((DPfViewChartFormStatus)this.FormStatus).ContractMonth;
            if (ym != null && ym.Length == 6)
                ym = " [" + ym.Substring(2, 2) + "/" + ym.Substring(4, 2) + "]";
            else
                ym = "";
            this.Text = "ビューチャート - " + FormStatus.MenuName + ym;

            mChart.BeginInit();
            // The control is kept 12 pixels smaller than the form in each direction; FormResize
            // applies the same rule.
            mChart.Size = new System.Drawing.Size(this.Size.Width - 12, this.Size.Height - 12);
            mChart.Location = new System.Drawing.Point(1, 1);
            mChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Controls.Add(mChart);
            mChart.EndInit();


            // チャートの基本属性を設定
            mChart.AppMode = 1;

            // チャートインスタンス化・基本属性初期化
            mChart.Initialize(DSystemStatus.Instance.ChartMDBFullPath + ";Jet OLEDB:Database Password='<DB_PASSWORD>'");

            // 銘柄設定
            mChart.StockCode = fstatus.SearchCode;

            // 銘柄設定
            mChart.ConfigType = fstatus.ConfigType;

            // 4本値を月足から取得。
            mChart.FourPriceType = 1;

            // 先物速報情報タイプを指定
            mChart.ChartType = 32;

            // 表示期間をセット)
            mChart.Term = 32 + 256 + 128 + 4;

            // 日付表示を　しないをセット
            mChart.DateView = false;

            // トレンドライン描写禁止
            mChart.TrendLineMode = false;

            // リアルタイム更新禁止
            mChart.RealTimeMode = false;

            // タグ表示機能を使用しない。
            mChart.ScreenType = 0;

            // 始値基点（会社間）
            fstatus.Basetsu = this.GetBasetsu(fstatus.SearchCode);
            // Basetsu is computed from STOCK_M here, replacing the value passed to the form status
            // constructor, and the status keeps it.
            mChart.Basetsu = fstatus.Basetsu;

            // 画面表示
            mChart.Reflect();

            // 色設定
            this.ColorChange(mSetClr);


            // FormStatus.Location is (10, 10) from the status constructor; InitializeFlg keeps
            // this move out of the parent's saved layout.
            this.Location = FormStatus.Location;


            InitializeFlg = false;

            // 印刷用
            mRecievePrintData = true;
        }


        // 後始末
        protected override void Dispose(bool disposing)
        {
            // Only on explicit disposal: the parent's ViewChart entry goes back to "0", the
            // counterpart of the "1" written in FormLoad, and the parent reference is dropped.
            if (disposing)
            {
                if (this.mParentView is DPfPLView)
                    ((DPfPLFormStatus)this.mParentView.FormStatus).VCLEntry.ViewChart = "0";
                if (this.mParentView is DPfKehaiFView)
                    ((DPfKehaiFFormStatus)this.mParentView.FormStatus).VCLEntry.ViewChart = "0";
                // 登録済み参照を解除
                this.mParentView = null;
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// リクエストコンテキスト追加
        /// </summary>
        /// <param name="requestContextArray"></param>
        protected override void CreateRequestContext(ArrayList requestContextArray)
        {
            // Asks for one set of ticks for the status's stock and contract month. CreateModel
            // turns this request into the model that later calls ReceiveTick.
            DPfViewChartFormStatus fstatus = (DPfViewChartFormStatus)this.FormStatus;

            // 当限ティック
            DChartTickRequestContext tickReq1 = new DChartTickRequestContext();
            tickReq1.StockCode = fstatus.SearchCode;
            tickReq1.ContractMonth = fstatus.ContractMonth;
            tickReq1.Days = "1";
            tickReq1.PutCall = "0";
            tickReq1.RightExercisePrice = "0";
            requestContextArray.Add(tickReq1);
        }


        /// <summary>
        /// モデルインスタンス化。（オーバーライド用）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        protected override DModel CreateModel(DRequestContext req)
        {
            // Any other request type yields null, so only tick requests produce a model.
            if (req is DChartTickRequestContext)
                return new DChartTickModel(req);
            else
                return null;
        }


        /// <summary>
        /// SetUp（オーバーライド用）
        /// </summary>
        /// <param name="model"></param>
        protected override void SetUpModel(DModel model)
        {
            if (model is DChartTickModel)
            {
                DChartTickModel tickModel = (DChartTickModel)model;
                // ReceiveTick receives each tick batch; UnSetUpModel must remove this handler so a
                // disposed view is not called back.
                tickModel.TickCallBack += new DChartTickModel.TickDetailsDelegate(ReceiveTick);
            }
        }


        /// <summary>
        /// UnSetUp（オーバーライド用）
        /// </summary>
        /// <param name="model"></param>
        protected override void UnSetUpModel(DModel model)
        {
            if (model is DChartTickModel)
            {
                DChartTickModel tickModel = (DChartTickModel)model;
                // A new delegate instance still removes the earlier subscription, because
                // delegates compare equal by target and method.
                tickModel.TickCallBack -= new DChartTickModel.TickDetailsDelegate(ReceiveTick);
            }
        }



        public override void UpdateBegin(DModel model)
        {
        }


        public void ReceiveTick(int contractMonth, ArrayList tickDetails)
        {
            // The arrays are sized for every detail in the batch; setCount tracks how many slots
            // are filled and is the count the chart reads.
            Int16 tickCount = (Int16)tickDetails.Count;
            Int16 setCount = 0;

            int[] dYM = new int[tickCount];
            int[] dDay = new int[tickCount];
            int[] dTime = new int[tickCount];
            double[] dPrice = new double[tickCount];
            double[] dVol = new double[tickCount];
            for (int i = 0; i < tickCount; ++i)
                if (tickDetails[i] is DChartTickModel.DTickDetail)
                {
                    DChartTickModel.DTickDetail tickDtl = (DChartTickModel.DTickDetail)tickDetails[i];
                    // Ticks flagged RefreshFlag that are older than the last accepted (date, time)
                    // are skipped; ticks without the flag are never skipped.
                    if (tickDtl.RefreshFlag)
                    {
                        if (mLastDate > tickDtl.OccurDate)
                            continue;
                        if (mLastDate == tickDtl.OccurDate && mLastTime > tickDtl.OccurTime)
                            continue;
                    }
                    // A later day discards what was collected so far: the chart data is reset and
                    // setCount goes back to 0. Example with mLastDate 0 and dates 100, 100, 101:
                    // the first tick starts day 100, the second fills slot 1, and the third resets
                    // and fills slot 0, so one tick is sent.
                    if (mLastDate < tickDtl.OccurDate)
                    {
                        mLastDate = tickDtl.OccurDate;
                        mLastTime = tickDtl.OccurTime;

                        {
                            dYM.Initialize();
                            dDay.Initialize();
                            dTime.Initialize();
                            dPrice.Initialize();
                            dVol.Initialize();
                            setCount = 0;
                        }
                        this.Chart.ResetData();
                    }
                    else if (mLastTime < tickDtl.OccurTime)
                        mLastTime = tickDtl.OccurTime;

                    // The callback's contractMonth is stored in every slot; date and time are
                    // narrowed from long to int.
                    dYM[setCount] = contractMonth;
                    dDay[setCount] = (int)tickDtl.OccurDate;
                    dTime[setCount] = (int)tickDtl.OccurTime;
                    dPrice[setCount] = tickDtl.ClosingPrice;
                    dVol[setCount] = tickDtl.MatchVolume;
                    setCount++;
                }

            // チャートに反映（CtlにはbyteはつかえないのでInt16に直してから渡す）
            Chart.SetRealData(ref dYM, ref dDay, ref dTime, ref dPrice, ref dVol, setCount);
            // Redraws the control after the new data is set.
            Chart.Reflect();
        }



        public override void UpdateEnd(DModel model)
        {
            try
            {
            }
            catch { }
        }


        #region IColorChangeable メンバ
        public void ColorChange(DSetupColor setupcolor)
        {
            // Stores the setup so later calls use the latest colours, then applies three colour
            // groups in turn, each of which redraws the chart.
            mSetClr = setupcolor;
            // DLID_GRID is the id that ChartColorChange checks for the grid; its fourth entry sets
            // the control's background.
            ChartColorChange(mSetClr, "grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID));
            ChartColorChange(setupcolor, "view_chart", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_VIEW_CHART));
            ChartColorChange(setupcolor, "view_chart_grid", Convert.ToInt16(DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_VIEW_CHART));
        }

        #endregion


        /// <summary>
        /// 始値基点取得
        /// </summary>
        /// <param name="searchCode"></param>
        /// <returns></returns>
        public Int16 GetBasetsu(string searchCode)
        {
            // Each stock flag column that is non-NULL and not "0" sets one bit: morning1..3 give
            // 1, 2 and 4, after1..3 give 8, 16 and 32, and after_end gives 64. Example: only
            // morning1 and after2 set gives 1 | 16 = 17. No row, no connection or any exception
            // gives 0.
            int bits = 0;
            OleDbConnection cn;
            try
            {
                // 接続
                cn = DSystemStatus.Instance.ADOConnectUserMDB();
                if (cn == null)
                    return 0;

                // 銘柄マスタ検索
                OleDbCommand cmd = cn.CreateCommand();
                // Unlike ReSetProperty, this query does not filter on soubahyou_flag, only on
                // stock code and delete time.
                cmd.CommandText = "Select "
                                    + "S.morning1_flag, S.morning2_flag, S.morning3_flag, "
                                    + "S.after1_flag, S.after2_flag, S.after3_flag, S.after_end_flag "
                                    + "From STOCK_M AS S "
                                    + "Where "
                                    + " S.stock_code = ? "
                                    + " And (S.delete_time Is null Or S.delete_time = 0) ";
                cmd.Parameters.AddWithValue("@stock_code", searchCode);
                OleDbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    if (!dr.IsDBNull(0) && dr.GetString(0) != "0")
                        bits = bits | 1;
                    if (!dr.IsDBNull(1) && dr.GetString(1) != "0")
                        bits = bits | 2;
                    if (!dr.IsDBNull(2) && dr.GetString(2) != "0")
                        bits = bits | 4;
                    if (!dr.IsDBNull(3) && dr.GetString(3) != "0")
                        bits = bits | 8;
                    if (!dr.IsDBNull(4) && dr.GetString(4) != "0")
                        bits = bits | 16;
                    if (!dr.IsDBNull(5) && dr.GetString(5) != "0")
                        bits = bits | 32;
                    if (!dr.IsDBNull(6) && dr.GetString(6) != "0")
                        bits = bits | 64;
                }
                dr.Close();
                cn.Close();
            }
            catch
            {
                return 0;
            }
            // The mask is at most 127, so it always fits in Int16.
            Int16 ret = Convert.ToInt16(bits);
            return ret;
        }



        private int GetBGR(Color wColor)
        {
            int dColor = 0;
            // Packs the colour with blue high and red low; for example R 1, G 2, B 3 gives 3*65536
            // + 2*256 + 1 = 197121.
            dColor = wColor.B * 256 * 256 + wColor.G * 256 + wColor.R;
            return dColor;
        }


        //******************************************************
        // 画面初期化
        //******************************************************
        #region Windows フォーム デザイナ生成コード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfViewChartView));
            this.StartPosition = FormStartPosition.Manual;
        // 
        // DPfViewChartView
        // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DPfViewChartView";
            this.Resize += new System.EventHandler(this.FormResize);
            this.WindowStateChanged += new WindowStateChangedEventHandler(this.FormWindowStateChanged);
            this.LocationChanged += new System.EventHandler(this.FormLocationChanged);
            this.Load += new System.EventHandler(this.FormLoad);
        }
        #endregion


        /// <summary>
        /// Reads each numbered entry 1..cnt of colour group kid from the "chart" section and hands
        /// it to the control as zero-based line index i. A missing "_back" colour falls back to the
        /// line colour. Any exception ends the loop silently: entries already applied stay, and
        /// Reflect is skipped.
        /// </summary>
        private void ChartColorChange(DSetupColor setupcolor, string kid, Int16 kno)
        {
            try
            {
                int cnt = setupcolor.GetCount("chart", kid);
                for (int i = 0; i < cnt; ++i)
                {
                    int dLineColorWk = GetBGR(setupcolor.GetColorCode("chart", kid, Convert.ToString(i + 1)));
                    int dBKColorWk;
                    if (setupcolor.GetColorCode("chart", kid + "_back", Convert.ToString(i + 1)) == Color.Empty)
                        dBKColorWk = dLineColorWk;
                    else
                        dBKColorWk = GetBGR(setupcolor.GetColorCode("chart", kid + "_back", Convert.ToString(i + 1)));
                    int nSID = Convert.ToInt32(setupcolor.GetSID("chart", kid, Convert.ToString(i + 1)));
                    int nLineType = setupcolor.GetLineType("chart", kid, Convert.ToString(i + 1));
                    int nLineWidth = setupcolor.GetLineWidth("chart", kid, Convert.ToString(i + 1));

                    // The stored line type is one higher than the value the control takes, and
                    // type 0 forces width 0. For example, type 3 width 2 is sent as 2, 2, and type
                    // 0 width 2 as 0, 0.
                    if (nLineType != 0)
                        nLineType -= 1;
                    else
                        nLineWidth = 0;

                    // ビューチャートのグリッド部分はパターン表示も含めて特別扱い
                    if (kno == 83 && i == 3)
                    {
                        this.Chart.CtlBackColor = dLineColorWk;
                    }
                    else
                    {
                        this.Chart.SetLineColor(kno, Convert.ToInt16(nSID), Convert.ToInt16(i),
                                                dLineColorWk, dBKColorWk, Convert.ToInt16(nLineType), Convert.ToInt16(nLineWidth));
                    }
                }
                this.Chart.Reflect();

            }
            catch { }
        }


        /// <summary>
        /// BoldLineMode is switched to 1 only for the print and set back to 0 in finally, even if
        /// drawing throws.
        /// </summary>
        public void PrintPage(Object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            DPrintDocumentEx wDoc = (DPrintDocumentEx)sender;

            Graphics grExBitmap = null;

            this.Chart.BoldLineMode = 1;
            try
            {
                float yPos;

                // 描画枠外に出力しないために制限をかける
                float drawhei = wDoc.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + 5;  // 1行分の大きさ(ヘッダフッダの文字ﾌｫﾝﾄの大きさ
                // Integer ratio of device DPI to 96, truncated: 600 DPI gives 6 and 96 DPI gives
                // 1. Margin coordinates are scaled by it for the control's HDC output.
                Int32 dpiUnit = (Int32)(e.Graphics.DpiX / 96f);  // 単位の定義

                // 印刷得ﾃﾞｰﾀよﾙ位置
                int drawXpos = e.MarginBounds.Left;  // 描画始点X
                int drawYpos = (int)(wDoc.PosY + (drawhei * 3));  // 描画始点Y 開始から3行(寄付きとﾀｲﾄﾙ,体ｺﾈ、表示設定の3行空ける)
                Dorriren.Core.DPrintSettings.SetExColorMode(wDoc);
                if (wDoc.ColorMode)
                    drawYpos += (int)drawhei * 2;  // 体ｺﾈと文字色なしの2行(もっと上でもﾊﾞﾗﾝｽ的になんとかなるが
                int drawWith = e.MarginBounds.Width;  // 描画長X(右端でマージンを切ると端数がつくが、端までいれるのは不可能
                int drawBottom = (int)wDoc.DrawBottom;  // 描画長Y 

                // この時点で現ページから描画限界を超えていたら次ページに回す
                yPos = drawBottom;
                if (yPos > wDoc.DrawBottom)
                {
                    e.HasMorePages = true;
                    return;
                }

                // 描画する
                if (wDoc.DrawFlg)  // ﾌﾗｸﾞによっていらないｼｰﾄならいれない
                {
                    Dorriren.Core.DPrintSettings.SetExColorMode(wDoc);

                    // チャートを印刷
                    int hDC = (Int32)e.Graphics.GetHdc();
                    // The last argument is 0 in colour mode and 1 in monochrome.
                    Chart.GetPrintSreen2(hDC,
                                         Convert.ToInt32(drawXpos * dpiUnit),
                                         Convert.ToInt32(drawYpos * dpiUnit),
                                         Convert.ToInt32(drawWith * dpiUnit),
                                         Convert.ToInt32(drawBottom * dpiUnit),
                                         Convert.ToInt16(wDoc.ColorMode ? 0 : 1));
                    // The HDC must be released before the Graphics is used again for the
                    // DrawString calls below.
                    e.Graphics.ReleaseHdc();
                }
                // 設定情報と終値
                yPos = wDoc.PosY;

                // The setting line goes at PosY, and the price line one row lower and 30 units to
                // the right, inside the rows left free above the chart.
                wDoc.DrawString(e, this.getNowSettingString(), wDoc.PrintSettings.SubHeaderFont, System.Drawing.Brushes.Black, e.MarginBounds.Left, yPos, new StringFormat());
                yPos += drawhei;
                wDoc.DrawString(e, this.getNowPriceString(), wDoc.PrintSettings.SubHeaderFont, System.Drawing.Brushes.Black, e.MarginBounds.Left + 30, yPos, new StringFormat());


                // Moves the document cursor to the chart's bottom so later content starts below
                // it.
                wDoc.PosY = drawBottom;
            }
            finally
            {
                if (grExBitmap != null)
                    grExBitmap.Dispose();

                this.Chart.BoldLineMode = 0;
            }
        }

        /// <summary>
        /// 画面、限月、基点コンボの３つを繋げたものを作る(印刷ようだけどprivate
        /// </summary>
        /// <returns></returns>
        private string getNowSettingString()
        {
            string dispSetting = "";

            DPfViewChartFormStatus fstatus = (DPfViewChartFormStatus)this.FormStatus;
            // A ContractMonth such as "123456" is formatted as "1234年56月限"; an empty value or "0"
            // leaves out the bracket.
            dispSetting = "ビューチャート - " + fstatus.MenuName;
            if (fstatus.ContractMonth != "" && fstatus.ContractMonth != "0")
                dispSetting += " [" + Convert.ToInt32(fstatus.ContractMonth).ToString("0000年00月限") + "]";

            return dispSetting;
        }

        /// <summary>
        /// 日付と終値を繋げたものを作る(印刷用)
        /// </summary>
        /// <returns></returns>
        private string getNowPriceString()
        {
            int date, time, dayType, barCount;
            double open, high, low, close;
            bool haveData;
            string dispDatas = "";

            // Of the control's current four-price values, only the date and close are used.
            Chart.GetFourPriceValue(out date, out time, out open, out high, out low, out close, out haveData, out dayType, out barCount);

            dispDatas = date.ToString("0000/00/00") + "  終:" + close.ToString();  // 他は上の行に出しているのでこの情報だけ

            return dispDatas;
        }

        //------------------------------------------------------
        // イベントハンドラ
        //------------------------------------------------------
        private void FormResize(System.Object sender, System.EventArgs e)
        {
            // Size is stored only in the Normal state, so maximized or minimized sizes never
            // overwrite the saved size.
            if (this.mParentView is DPfPLView && WindowState == FormWindowState.Normal)
            {
                ((DPfPLFormStatus)this.mParentView.FormStatus).VCLEntry.VC_Height = Size.Height.ToString();
                ((DPfPLFormStatus)this.mParentView.FormStatus).VCLEntry.VC_Width = Size.Width.ToString();
            }
            if (this.mParentView is DPfKehaiFView && WindowState == FormWindowState.Normal)
            {
                ((DPfKehaiFFormStatus)this.mParentView.FormStatus).VCLEntry.VC_Height = Size.Height.ToString();
                ((DPfKehaiFFormStatus)this.mParentView.FormStatus).VCLEntry.VC_Width = Size.Width.ToString();
            }
            // Keeps the 12-pixel inset set in the constructor.
            this.mChart.Size = new System.Drawing.Size(this.Size.Width - 12, this.Size.Height - 12);
        }
        private void FormWindowStateChanged(object sender, DWindowStateChangedEventArgs e)
        {
            // The window state is stored as its integer value.
            if (this.mParentView is DPfPLView)
                ((DPfPLFormStatus)this.mParentView.FormStatus).VCLEntry.VC_WindowState = ((int)WindowState).ToString();
            if (this.mParentView is DPfKehaiFView)
                ((DPfKehaiFFormStatus)this.mParentView.FormStatus).VCLEntry.VC_WindowState = ((int)WindowState).ToString();
        }
        private void FormLocationChanged(object sender, System.EventArgs e)
        {
            // Position is not stored during construction or when the window is not Normal.
            if (this.mParentView is DPfPLView && !InitializeFlg && this.WindowState == FormWindowState.Normal)
            {
                ((DPfPLFormStatus)this.mParentView.FormStatus).VCLEntry.VC_X = Location.X.ToString();
                ((DPfPLFormStatus)this.mParentView.FormStatus).VCLEntry.VC_Y = Location.Y.ToString();
            }
            if (this.mParentView is DPfKehaiFView && !InitializeFlg && this.WindowState == FormWindowState.Normal)
            {
                ((DPfKehaiFFormStatus)this.mParentView.FormStatus).VCLEntry.VC_X = Location.X.ToString();
                ((DPfKehaiFFormStatus)this.mParentView.FormStatus).VCLEntry.VC_Y = Location.Y.ToString();
            }
        }

        private void FormLoad(object sender, EventArgs e)
        {
            // Once the form is shown, writes the full layout and sets ViewChart to "1"; Dispose
            // sets it back to "0".
            if (this.mParentView is DPfPLView)
            {
                ((DPfPLFormStatus)this.mParentView.FormStatus).VCLEntry.ViewChart = "1";
                ((DPfPLFormStatus)this.mParentView.FormStatus).VCLEntry.VC_ContractMonth = ((DPfViewChartFormStatus)this.FormStatus).ContractMonth;
                ((DPfPLFormStatus)this.mParentView.FormStatus).VCLEntry.VC_Height = Size.Height.ToString();
                ((DPfPLFormStatus)this.mParentView.FormStatus).VCLEntry.VC_Width = Size.Width.ToString();
                ((DPfPLFormStatus)this.mParentView.FormStatus).VCLEntry.VC_WindowState = ((int)WindowState).ToString();
                ((DPfPLFormStatus)this.mParentView.FormStatus).VCLEntry.VC_X = Location.X.ToString();
                ((DPfPLFormStatus)this.mParentView.FormStatus).VCLEntry.VC_Y = Location.Y.ToString();
            }
            if (this.mParentView is DPfKehaiFView)
            {
                ((DPfKehaiFFormStatus)this.mParentView.FormStatus).VCLEntry.ViewChart = "1";
                ((DPfKehaiFFormStatus)this.mParentView.FormStatus).VCLEntry.VC_ContractMonth = ((DPfViewChartFormStatus)this.FormStatus).ContractMonth;
                ((DPfKehaiFFormStatus)this.mParentView.FormStatus).VCLEntry.VC_Height = Size.Height.ToString();
                ((DPfKehaiFFormStatus)this.mParentView.FormStatus).VCLEntry.VC_Width = Size.Width.ToString();
                ((DPfKehaiFFormStatus)this.mParentView.FormStatus).VCLEntry.VC_WindowState = ((int)WindowState).ToString();
                ((DPfKehaiFFormStatus)this.mParentView.FormStatus).VCLEntry.VC_X = Location.X.ToString();
                ((DPfKehaiFFormStatus)this.mParentView.FormStatus).VCLEntry.VC_Y = Location.Y.ToString();
            }
            // Clears the flag again so moves after loading are saved.
            InitializeFlg = false;
        }
    }
}
