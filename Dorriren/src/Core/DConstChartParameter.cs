/*
 * Collects the constant values that chart code uses with a chart control: text codes for bar
 * periods, short chart-kind codes, and enums for draw-logic IDs, bar periods, sections, alert
 * settings, screen modes and series bitmasks. Many values are linked. The short codes repeat
 * VIEW_TYPE values, and the upper VIEW_TYPE entries combine a difference-chart flag bit with
 * MASK_SAYA series bits. Several enums also define aliases with equal values, so a switch can list
 * only one name per value, and the value alone cannot tell the aliases apart.
 */
namespace Dorriren.Core {
    /// <summary>
    /// チャートコントロールに設定するための定数
    /// </summary>
    public sealed class DConstChartParameter
    {
        /// <summary>
        /// The private constructor, together with sealed, keeps the class from being instantiated
        /// or derived, so its members are reached only through the class name.
        /// </summary>
        private DConstChartParameter() { }
        #region 定数定義
        /// <summary>
        /// These are exact texts, and string == is ordinal and case-sensitive, so "1-min" would not
        /// equal REQ_PRICE_TYPE_1MIN. There are strings for tick, 1, 5, 15 and 30 minutes, 1, 2 and
        /// 4 hours, setsu, day, week and month. There is none for the MIN10 and HALF1 periods that
        /// FOUR_PRICE_TYPE defines.
        /// </summary>
        public const string REQ_PRICE_TYPE_TICK = "tick";
        public const string REQ_PRICE_TYPE_1MIN = "1-Min";
        public const string REQ_PRICE_TYPE_5MIN = "5-Min";
        public const string REQ_PRICE_TYPE_15MIN = "15-Min";
        public const string REQ_PRICE_TYPE_30MIN = "30-Min";
        public const string REQ_PRICE_TYPE_1HOUR = "1-Hour";
        public const string REQ_PRICE_TYPE_2HOUR = "2-Hour";
        public const string REQ_PRICE_TYPE_4HOUR = "4-Hour";
        public const string REQ_PRICE_TYPE_SETSU = "1-Setsu";
        public const string REQ_PRICE_TYPE_1DAY = "1-Day";
        public const string REQ_PRICE_TYPE_1WEEK = "1-Week";
        public const string REQ_PRICE_TYPE_1MONTH = "1-Month";
        /// <summary>
        /// チャート種別(short)。switch のラベルに使う。値は VIEW_TYPE と同じ
        /// (ChartTypeToDLID の対応から)。差チャートは VIEW_TYPE の差チャートビットと MASK_SAYA の系列ビット。
        /// </summary>
        public const short cNONE = 0;
        public const short cCANDLE = 1;
        public const short cLINE = 2;
        public const short cSETSU = 3;
        public const short cAVERAGE = 4;
        /// <summary>
        /// cSMA is 5, which equals both VIEW_TYPE.BAR and VIEW_TYPE.SMA, so a short value of 5
        /// cannot show which of the two was meant.
        /// </summary>
        public const short cSMA = 5;
        public const short cICHIMOKU = 6;
        public const short cBOLLINGER = 7;
        public const short cENVELOP = 8;
        public const short cSAR = 9;
        public const short cVOLDIST = 10;
        public const short cRSI = 11;
        public const short cMOVINGAVE = 12;
        public const short cSTOCHASTICS = 13;
        public const short cSLOWSTOC = 14;
        public const short cRCI = 15;
        public const short cMADIF = 16;
        public const short cMACD = 17;
        public const short cEXMOVING = 18;
        public const short cOBV = 19;
        public const short cVOLUME_ORIGI = 20;
        public const short cBUYPOWER = 21;
        public const short cGOOTONRATIO = 22;
        public const short cSELFHOLD = 23;
        public const short cSELFHOLDRATIO = 24;
        public const short cPANDF_SU = 25;
        public const short cPANDF_PER = 26;
        public const short cNEWPRICE = 27;
        public const short cMOVINGAVE2 = 28;
        public const short cSEASONTREND1 = 29;
        /// <summary>
        /// TRENDLINE, DATE and VIEWCHART (30 to 32) equal VIEW_TYPE.TREND_LINE, DATE and
        /// VIEW_CHART, whose draw-logic IDs are 35 to 37 instead, so from here chart code and
        /// draw-logic ID are no longer the same number.
        /// </summary>
        public const short TRENDLINE = 30;
        public const short DATE = 31;
        public const short VIEWCHART = 32;
        /// <summary>
        /// The codes jump after 32: cESMA is 34, cTENKAWA and cTENKAWA2 are 58 and 59, and cSMA_HL2
        /// is 63. These equal VIEW_TYPE.ESMA, TENKAWA_CANDLE, TENKAWA_LINE and SMA_HL2.
        /// </summary>
        public const short cESMA = 34;
        public const short cTENKAWA = 58;
        public const short cTENKAWA2 = 59;
        public const short cSMA_HL2 = 63;
        /// <summary>
        /// Each difference-chart code is a flag bit plus a series bit: 257 = 256
        /// (VIEW_TYPE.SAYA_CANDLE) + 1, 513 = 512 (SAYA_SAMEVIEW) + 1, 514 = 512 + 2, 1025 = 1024
        /// (SAYA_TWOVIEW) + 1 and 2049 = 2048 (SAYA_SAME_BAR) + 1. The last, 16897 = 16384 + 512 +
        /// 1, uses 16384 + 512, which is SAYA_THREE_SAMEVIEW.
        /// </summary>
        public const short cSAYA_CANDLE = 257;
        public const short cSAME_CANDLE1 = 513;
        public const short cSAME_LINE = 514;
        public const short cTWO_CANDLE1 = 1025;
        public const short cSAME_BAR = 2049;
        public const short cSAME_CANDLE2 = 16897;
        /// <summary>指標(インジケータ部)に置いた表示種別に足す値</summary>
        public const short INDICATOR_KIND = 0x2000;
        #endregion
        #region 列挙型
        /// <summary>
        /// 警報モードの区分を定義
        /// </summary>
        public enum ALERT_MODE : int {
            /// <summary>
            /// An unset field of this type holds 0, which is DISPLAY, not NONE.
            /// </summary>
            DISPLAY    = 0,     // 表示させる
            ACHIEVEMENT_DISPLAY = 1, // 達成したかどうか表示
            /// <summary>
            /// NONE is 2 here and in ALERT_TYPE, but the two enums are separate types, so comparing
            /// their members needs an explicit cast.
            /// </summary>
            NONE          = 2       // 何もなし
        };
        /// <summary>
        /// 警報タイプの区分を定義
        /// </summary>
        public enum ALERT_TYPE : int {
            /// <summary>
            /// An unset field of this type holds 0, which is OVER, not NONE.
            /// </summary>
            OVER			= 0,     // 超える
            UNDER			= 1,     // 下回る
            NONE			= 2      // 表示しない
        };
        /// <summary>
        /// 取引区分を定義
        /// </summary>
        public enum CONTRACT_TYPE : long {
            /// <summary>
            /// The underlying type is long, so these values become int only through an explicit
            /// cast.
            /// </summary>
            NEAR			= 0,     // 限月
            FAR				= 1,     // 限月＋１
            DESIGNATE		= 2,     // 指定限月
            ALL				= 3      // 全限月
            ,OLD			= NEAR,  // 期近つなぎ
            LATE			= FAR,   // 先限つなぎ
            NEAR_TOTAL		= NEAR,  // 期近つなぎ
            NEXT_TOTAL		= FAR,   // 先限つなぎ
            /// <summary>
            /// NONE is the only negative member, so a value &gt;= 0 test separates a chosen
            /// contract type from none.
            /// </summary>
            NONE			= -1     // 未選択
        }
        /// <summary>
        /// 描画ロジックIDを定義
        /// </summary>
        public enum DRAWLOGIC_ID : short {
            /// <summary>
            /// IDs 1 to 29 equal the VIEW_TYPE values of the same drawing. The further season
            /// patterns, 30 to 34, have no separate VIEW_TYPE member beyond SEASONTREND (29).
            /// </summary>
            DLID_NONE = 0,    // 0 ̶
            DLID_CANDLE = 1,    // ローソク
            DLID_LINE = 2,    // 折れ線
            DLID_SETSU = 3,    // 節線
            DLID_AVERAGE = 4,    // 平均線
            DLID_SMA = 5,    // SMA
            DLID_ICHIMOKU = 6,    // 一目均衡表
            DLID_BOLLINGER = 7,    // ボリンジャー
            DLID_ENVELOPE = 8,    // エンベロープ
            DLID_PARABOLIC = 9,    // パラボリック
            DLID_VOLDIST = 10,   // ボラ分布図
            DLID_RSI = 11,   // RSI
            DLID_RSI_SMOOTH = 12,   // RSIスマ
            DLID_STOCHASTICS_KD = 13,   // ストキャスティックスKD
            DLID_STOCHASTICS_DS = 14,   // ストキャスティックスDS
            DLID_RCI = 15,   // RCI
            DLID_MADEVIATION = 16,   // MA乖離率
            DLID_MACD = 17,   // MACD
            DLID_VOLUMERATIO = 18,   // ボラ比
            DLID_OBV = 19,   // OBV
            DLID_VOLUME_ORIGI = 20,   // オリジナル出来高
            DLID_BUYPOWER = 21,   // 買い力
            DLID_SALE_BUY_SHOP = 22,   // 売り買い商い
            DLID_SELFHOLD = 23,   // 自己玉保有
            DLID_SELFHOLDRATIO = 24,   // 自己玉保有比率
            DLID_PANDF_PRICE = 25,   // ポイント＆フィギュア
            DLID_PANDF_RATIO = 26,   // ポイント＆フィギュア比
            DLID_NEWPRICE = 27,   // 新値
            DLID_LIFEBAR = 28,   // ライフバー
            DLID_SEASONTREND1 = 29,   // 季節パターン1
            DLID_SEASONTREND2 = 30,   // 季節パターン2
            DLID_SEASONTREND3 = 31,   // 季節パターン3
            DLID_SEASONTREND4 = 32,   // 季節パターン4
            DLID_SEASONTREND5 = 33,   // 季節パターン5
            DLID_SEASONTREND6 = 34,   // 季節パターン6
            DLID_TREND_LINE = 35,   // トレンドライン
            DLID_DATE = 36,   // 日付
            DLID_VIEW_CHART = 37,   // 表示チャート
            /// <summary>
            /// Difference-chart draw logics take 38 to 49 as plain sequential numbers, without the
            /// bit structure that VIEW_TYPE uses for the same charts.
            /// </summary>
            DLID_SAYA_CANDLE = 38,   // 差チャートローソク
            DLID_SAYA_LINE = 39,   // 差チャート折れ線
            DLID_SAYA_AVERAGE = 40,   // 差チャート平均線
            DLID_SAYA_SAMECANDLE1 = 41,   // 同チャートローソク1
            DLID_SAYA_SAMECANDLE2 = 42,   // 同チャートローソク2
            DLID_SAYA_SAMELINE1 = 43,   // 同チャート折れ線1
            DLID_SAYA_SAMELINE2 = 44,   // 同チャート折れ線2
            DLID_SAYA_TWOCANDLE1 = 45,   // 2チャートローソク1
            DLID_SAYA_TWOCANDLE2 = 46,   // 2チャートローソク2
            DLID_SAYA_TWOLINE1 = 47,   // 2チャ_ト折れ線1
            DLID_SAYA_TWOLINE2 = 48,   // 2チャ_ト折れ線2
            DLID_SAYA_SAME_BAR = 49,   // 同チャートバー
            DLID_GRID_CHARTGRID = 50,   // グリッド価格
            /// <summary>
            /// From DLID_GRID_RSI (51) to DLID_GRID_SEASONTREND6 (74), each grid ID is its plain
            /// counterpart plus 40 (RSI 11 → 51, SEASONTREND6 34 → 74). From DLID_GRID_DATE on, the
            /// gap is 39 (DATE 36 → 75, VIEW_CHART 37 → 76), so no single offset maps every ID.
            /// </summary>
            DLID_GRID_RSI = 51,   // RSI
            DLID_GRID_RSI_SMOOTH = 52,   // RSIスマ
            DLID_GRID_STOCHASTICS_KD = 53,   // ストキャスティックスKD
            DLID_GRID_STOCHASTICS_DS = 54,   // ストキャスティックスDS
            DLID_GRID_RCI = 55,   // RCI
            DLID_GRID_MADEVIATION = 56,   // MA乖離率
            DLID_GRID_MACD = 57,   // MACD
            DLID_GRID_VOLUMERATIO = 58,   // ボラ比
            DLID_GRID_OBV = 59,   // OBV
            DLID_GRID_VOLUME_ORIGI = 60,   // オリジナル出来高
            DLID_GRID_BUYPOWER = 61,   // 買い力
            DLID_GRID_SALE_BUY_SHOP = 62,   // 売り買い商い
            DLID_GRID_SELFHOLD = 63,   // 自己玉保有
            DLID_GRID_SELFHOLDRATIO = 64,   // 自己玉保有比率
            DLID_GRID_PANDF_PRICE = 65,   // ポイント＆フィギュア
            DLID_GRID_PANDF_RATIO = 66,   // ポイント＆フィギュア比
            DLID_GRID_NEWPRICE = 67,   // 新値
            DLID_GRID_LIFEBAR = 68,   // ライフバー
            DLID_GRID_SEASONTREND1 = 69,   // 季節パターン1
            DLID_GRID_SEASONTREND2 = 70,   // 季節パターン2
            DLID_GRID_SEASONTREND3 = 71,   // 季節パターン3
            DLID_GRID_SEASONTREND4 = 72,   // 季節パターン4
            DLID_GRID_SEASONTREND5 = 73,   // 季節パターン5
            DLID_GRID_SEASONTREND6 = 74,   // 季節パターン6
            DLID_GRID_DATE = 75,   // 日付
            DLID_GRID_VIEW_CHART = 76,   // 表示チャート
            DLID_GRID_SAYA_CANDLE = 77,   // 差チャートローソク
            DLID_GRID_SAYA_SAME1 = 78,   // 差チャート同チャート折れ線
            DLID_GRID_SAYA_SAME2 = 79,   // 差チャート同チャートローソク
            DLID_GRID_SAYA_TWO1 = 80,   // 差チャート2チャート折れ線
            DLID_GRID_SAYA_TWO2 = 81,   // 差チャート2チャートローソク
            DLID_GRID_SAYA_SAME_BAR = 82,   // 差チャート同チャートバー
            /// <summary>
            /// Values 84 to 88 have no member; DLID_SAYA_SAMECANDLE3 resumes at 89.
            /// </summary>
            DLID_GRID = 83,   // 種足の為にカテゴリ分け
            DLID_SAYA_SAMECANDLE3 = 89,   // 同チャートローソク3
            DLID_SAYA_SAMELINE3 = 90,   // 同チャート折れ線3
            DLID_GRID_SAYA_SAME3 = 91, // 差チャート同チャート3
            DLID_WMA = 92,   // 加重平均線
            DLID_ESMA = 93,   // 指数平滑移動平均線
            /// <summary>
            /// DLID_ALERT_LINE is 93 + 24 = 117, and each following member adds 1 to the one
            /// before, up to DLID_SMA_HL2 = 126. Changing any link moves every member after it,
            /// while the numbers in the trailing comments stay as written.
            /// </summary>
            DLID_ALERT_LINE = 93 + 24, //117 警報レベル表示線
            DLID_TENKAWA_CANDLE = DLID_ALERT_LINE + 1,  //118 転嫁チャート ローソク
            DLID_TENKAWA_LINE = DLID_TENKAWA_CANDLE + 1,  //119  転嫁チャート 折れ線
            DLID_GRID_TENKAWA_CANDLE = DLID_TENKAWA_LINE + 1,  //120 格子転嫁チャート ローソク
            DLID_GRID_TENKAWA_LINE = DLID_GRID_TENKAWA_CANDLE + 1,  //121 格子転嫁チャート 折れ線
            DLID_SIM     =  DLID_GRID_TENKAWA_LINE + 1,  //122  シム線　取引のタイミングと現在値を追う
            DLID_PV      =  DLID_SIM + 1,  //        123  建玉と評価額の表示線
            DLID_SELFSALEBUYBALANCE = DLID_PV + 1,  //        124     自己玉売/買バランス
            DLID_GRID_SELFSALEBUYBALANCE = DLID_SELFSALEBUYBALANCE + 1,  //  125 格子　自己玉売/買バランス
            DLID_SMA_HL2 = DLID_GRID_SELFSALEBUYBALANCE + 1 //        126 SMA-HL2
            ,DLID_ESMA1 = 94,
            DLID_ESMA2 = 95,
            DLID_GRID_APPENDIX = 96,
            DLID_MASTER = 97,
            DLID_MASTER2 = 98,
            DLID_HANDLE_RESIZE = 99,
            DLID_TRENDLINE1_STOP = 100
        };
        /// <summary>
        /// 表示する足種を定義
        /// </summary>
        public enum FOUR_PRICE_TYPE : short {
            /// <summary>
            /// Values grow with bar length, from TICK 10 to MONTH1 120, with HOUR2 72 and HOUR4 74
            /// placed between HOUR1 70 and HALF1 80. So &lt; and &gt; on them order periods from
            /// shortest to longest.
            /// </summary>
            TICK     = 10,  // ティック
            MIN1     = 20,  // 1分足
            MIN5     = 30,  // 5分足
            /// <summary>
            /// FIVE_M is the same value as MIN5 (30); a test such as type &lt; FIVE_M selects only
            /// TICK (10) and MIN1 (20).
            /// </summary>
            FIVE_M   = MIN5, // 5分足(これより短い足は期間指定で一覧取得)
            MIN10    = 40,  // 10分足
            MIN15    = 50,  // 15分足
            MIN30    = 60,  // 30分足
            HOUR1    = 70,  // 1時間足
            HOUR2    = 72,  // 2時間足
            HOUR4    = 74,  // 4時間足
            HALF1    = 80,  // 半日足
            SETSU1   = 90,  // 節足
            DAY1     = 100,  // 日足
            WEEK1    = 110,  // 週足
            MONTH1   = 120   // 月足
        }
        
        /// <summary>
        /// 表示する足種を定義
        /// </summary>
        public enum FOUR_PRICE_TYPE_OLD : short {
            /// <summary>
            /// These values do not follow bar length (MIN15 is 0, TICK is 1) and differ from
            /// FOUR_PRICE_TYPE, so converting needs a member-by-member mapping. Casting DAY1 (5)
            /// gives 5, which is not a FOUR_PRICE_TYPE member.
            /// </summary>
            MIN15    = 0,   // 15分足
            TICK     = 1,   // ティック
            MIN5     = 2,   // 5分足
            HOUR1    = 3,   // 1時間足
            SETSU1   = 4,   // 節足
            DAY1     = 5,   // 日足
            WEEK1    = 6,   // 週足
            MONTH1   = 7,    // 月足
            /// <summary>
            /// MIN30, HOUR2 and HOUR4 sit at 100 to 102, apart from the 0 to 7 block.
            /// </summary>
            MIN30    = 100,  // 30分足
            HOUR2    = 101,  // 2時間足
            HOUR4    = 102  // 4時間足
        }
        
        /// <summary>
        /// 差チャートのビットマスクを定義
        /// </summary>
        public enum MASK_SAYA : short {
            /// <summary>
            /// Each series has its own pair of bits: series 1 uses 1 and 2, series 2 uses 16 and
            /// 32, and series 3 uses 64 and 128. Bits 4 and 8 are not used here.
            /// </summary>
            CANDLE_1   = 1,   // ローソク1
            LINE_1     = 2,   // 折れ線1
            CANDLE_2   = 16, // ローソク2
            LINE_2     = 32, // 折れ線2
            CANDLE_3   = 64, // ローソク3  
            LINE_3     = 128,  // 折れ線3  
            /// <summary>
            /// Each GRAPH_n is the OR of its series' two bits (1|2 = 3, 16|32 = 48, 64|128 = 192).
            /// GRAPH is all six, 3 + 48 + 192 = 243, so value &amp; GRAPH keeps only the series
            /// bits.
            /// </summary>
            GRAPH_1     = 3,   // ローソク1 と 折れ線1
            GRAPH_2     = 48, // ローソク2 と 折れ線2
            GRAPH_3     = 192,  // ローソク3 と 折れ線3
            GRAPH      = 243,  // ローソク 折れ線

            /// <summary>
            /// SAME (512) and THREE (16384) are the bits VIEW_TYPE uses for SAYA_SAMEVIEW and,
            /// combined, for SAYA_THREE_SAMEVIEW (16896).
            /// </summary>
            SAME   = 512, // 差チャート1 (同チャート)
            THREE   = 16384 //3チャートの差
            ,MASK_NSAYA_SAME_BAR3    = THREE | SAME | CANDLE_1 | CANDLE_2 | CANDLE_3,
            MASK_NSAYA_SAME_CANDLE3 = THREE | SAME | CANDLE_1 | LINE_2 | LINE_3
        }
        /// <summary>
        /// セクションを定義
        /// </summary>
        public enum SECTION : short {
            /// <summary>
            /// Values are not contiguous: 0 to 9, then SAYA_TWO1 and SAYA_TWO2 at 17 and 18, and
            /// the six season-trend sections at 33 to 38. CHARTTHREE and MAX_MIN_DATE_VIEW (8 and
            /// 9) are declared after them but fall below 17.
            /// </summary>
            NONE      = 0,
            CHART      = 1,
            CHARTPLUS  = 2,
            INDICATOR1 = 3,
            INDICATOR2 = 4,
            TRENDLINE  = 5,
            SAYA_INDICATOR = 6,
            DATE_VIEW = 7,
            SAYA_TWO1 = 17,
            SAYA_TWO2 = 18,
            SEASON_TREND1 = 33,
            SEASON_TREND2 = 34,
            SEASON_TREND3 = 35,
            SEASON_TREND4 = 36,
            SEASON_TREND5 = 37,
            SEASON_TREND6 = 38,
            CHARTTHREE  = 8,
            MAX_MIN_DATE_VIEW =9
            ,PLUS      = CHARTPLUS,
            SUB1       = INDICATOR1,
            SUB2_1     = INDICATOR2,
            ASHI3      = INDICATOR1
        }
        /// <summary>
        /// 表示種別を定義
        /// </summary>
        public enum VIEW_TYPE : short {
            /// <summary>
            /// Values below 256 are single chart or indicator kinds. Higher values combine the flag
            /// bits 256, 512, 1024, 2048, 4096, 8192 and 16384 with low-order kind or series bits,
            /// and many names below share one value.
            /// </summary>
            NONE              = 0,
           // グラフ
            CANDLE            = 1,    //DLID_CANDLE         =  1   // ローソク
            LINE              = 2,    //DLID_LINE           =  2   // 折れ線
            SETSU             = 3,    //DLID_SETSU          =  3   // 節線
            AVERAGE           = 4,    //DLID_AVERAGE        =  4   // 平均線
            BAR               = 5,    //DLID_VOLUME         =  5   // コボリューム
            /// <summary>
            /// BAR and SMA are both 5, so VIEW_TYPE.BAR == VIEW_TYPE.SMA is true and the two cannot
            /// be separate case labels.
            /// </summary>
            SMA               = 5,    //DLID_SMA            =  5   // SMAとバーを同じ値とする
            ICHIMOKU          = 6,    //DLID_ICHIMOKU       =  6   // 一目均衡表
            BOLLINGER         = 7,    //DLID_BOLLINGER      =  7   // ボリンジャーバンド
            ENVELOPE          = 8,    //DLID_ENVELOPE       =  8   // エンベロープ
            PARABOLIC         = 9,    //DLID_PARABOLIC      =  9   // パラボリック
            VOLDIST           = 10,   //DLID_VOLDIST        = 10   // ボラ分布図
            RSI               = 11,   //DLID_RSI            = 11   // RSI
            RSI_SMOOTH        = 12,   //DLID_RSI_SMOOTH     = 12   // RSIスマ
            STOCHASTICS_KD    = 13,   //DLID_STOCHASTICS_KD = 13   // ストキャスティックスKD
            STOCHASTICS_DS    = 14,   //DLID_STOCHASTICS_DS = 14   // ストキャスティックスDS
            RCI               = 15,   //DLID_RCI            = 15   // RCI
            MADEVIATION       = 16,   //DLID_MADEVIATION    = 16   // MA乖離率
            MACD              = 17,   //DLID_MACD           = 17   // MACD
            VOLUMERATIO       = 18,   //DLID_VOLUMERATIO    = 18   // ボラ比
            OBV               = 19,   //DLID_OBV            = 19   // OBV
            VOLUME_ORIGI      = 20,   //DLID_VOLUME_ORIGI   = 20   // オリジナル出来高
            BUYPOWER          = 21,   //DLID_BUYPOWER       = 21   // 買い力
            SALE_BUY_SHOP     = 22,   //DLID_DALE_BUY_SHOP  = 22   // 売り買い商い
            SELFHOLD          = 23,   //DLID_SELFHOLD       = 23   // 自己玉保有
            SELFHOLDRATIO     = 24,   //DLID_SELFHOLDRATIO  = 24   // 自己玉保有比率
            PANDF_PRICE       = 25,   //DLID_PANDF_PRICE    = 25   // ポイント＆フィギュア
            PANDF_RATIO       = 26,   //DLID_PANDF_RATIO    = 26   // ポイント＆フィギュア比
            NEWPRICE          = 27,   //DLID_NEWPRICE       = 27   // 新値
            LIFEBAR           = 28,   //DLID_LIFEBAR        = 28   // ライフバー
            SEASONTREND       = 29,   //DLID_SEASONTREND1   = 29,   // 季節パターン1           
            TREND_LINE        = 30,   // DLID_TREND_LINE     = 35   // トレンドライン
            DATE              = 31,   // DLID_DATE           = 36   // 日付
            VIEW_CHART        = 32,   // DLID_VIEW_CHART     = 37   // 表示チャート
            WMA               = 33,   // DLID_WMA            = 92   // WMA-H
            ESMA              = 34,   // DLID_ESMA           = 93   // ESMA-H 指数平滑移動平均線
            ENVELOPE_SD       = 35,   // S標準偏差envelope
            SMA_HL            = 36,   // SMAを高値/安値で描く
            VOLATILITY        = 37,   // ボラリティ
            RA                = 38,   // Rナスダック指数レラティブレシオ
            PIBOT             = 39,   // Pivot
            PSYCHO            = 40,   // サイコロジカルライン
            WMR               = 41,   // 加重平均相場比率
            DMI               = 42,   // DMI
            HV                = 43,   // ヒストリック ボラティリティ
            ROC               = 44,   // ROC
            MOMENTUM          = 45,   // Momentum
            NEWPRICE_3P       = 46,   // 新値三本足
            RWC                = 47,   // RWC
            STOCHASTICS_KDSD  = 48,   // ストキャスティックスKDSD
            EMADEVIATION      = 49,   // EMA乖離率
            WMADEVIATION      = 50,   // WMA乖離率
            MAX_MIN_DATE      = 51,   // 感情満足度日付描画 左_国内カラフルチャート
            TWO_DIFFER_BAR    = 52,   // ２つの銘柄の差descriptionを日付で区切る　右_国内カラフルチャート
            TWO_DIFFER_LINE   = 53,   // ２つの銘柄の差
            TWO_RATIO         = 54,   // ２つの銘柄の比(シフト付)
            TWO_RATIO_100     = 55,   // ２つの銘柄の比(シフト付)　(右を100倍します)
            NEWBUYPOWER       = 56,   // 新買い力
            SALEBUY_ORIGI     = 57,   // オリジナル売買比率
            TENKAWA_CANDLE    = 58,   // 転嫁チャートローソク
            TENKAWA_LINE      = 59    // 転嫁チャート 折れ線
            ,SELFSALEBUYBALANCE= 60    // 自己玉 売買バランス
            , VALUE_ATTACH = 61         // 価格
            , COMMENT = 62              // 線を描画する時そこに描画
            , SMA_HL2 = 63              // 2chSMA-H 差チャート

            // ビットマスク
            ,SAYA_CANDLE             = 256,
            SAYA_SAMEVIEW         = 512, // ( 512 以上を差チャート)
            SAYA_TWOVIEW          = 1024,
            SAYA_SAME_BAR            = 2048,
            /// <summary>
            /// SAYA_THREE_SAMEVIEW is 16384 + 512 (MASK_SAYA.THREE | MASK_SAYA.SAME), so every
            /// three-chart value also has the 512 bit set.
            /// </summary>
            SAYA_THREE_SAMEVIEW   = 16896,
            SAYA_LINE_RATIO          = 4096,
            SAYA_LINE_RATIO_100      = 8192
            ,LIFE_BAR = LIFEBAR,
            DEFINE_PRICE_CHANGE = PANDF_PRICE,
            DEFINE_PRICE_RATIO_CHANGE = PANDF_RATIO,
            NONTIME_TICK = NEWPRICE,
            INVESTOR_CONTRACT = BUYPOWER,
            INVESTOR_BUY_AND_SELL = SELFHOLD,
            BUY_OR_SELL = SELFHOLDRATIO,
            /// <summary>
            /// NEW_SAYA_ values add series or kind bits to a flag: 258 = 256 + 2, 260 = 256 + 4
            /// (AVERAGE), 528 = 512 + 16 (MASK_SAYA.CANDLE_2), 544 = 512 + 32, 576 = 512 + 64, 640
            /// = 512 + 128 and 16898 = 16896 + 2.
            /// </summary>
            NEW_SAYA_CANDLE = 257,
            NEW_SAYA_LINE = 258,
            NEW_SAYA_AVERAGE = 260,
            NEW_SAYA_SAME_CANDLE = 513,
            NEW_SAYA_SAME_CANDLE2 = 528,
            NEW_SAYA_SAME_CANDLE3 = 576,
            NEW_SAYA_SAME_LINE = 514,
            NEW_SAYA_SAME_LINE2 = 544,
            NEW_SAYA_SAME_LINE3 = 640,
            NEW_SAYA_TWO = 1025,
            NEW_SAYA_TWO2 = 1026,
            NEW_SAYA_THREE_CANDLE = 16897,
            NEW_SAYA_THREE_LINE = 16898,
            /// <summary>
            /// These names reuse NEW_SAYA_ values: SAYA_LINE is 257 like NEW_SAYA_CANDLE,
            /// SAYA_AVERAGE is 258 like NEW_SAYA_LINE, and SAYA_THREE_LINE is 16897 like
            /// NEW_SAYA_THREE_CANDLE. A value of 257 therefore matches both names in an == test.
            /// </summary>
            SAYA_LINE = 257,
            SAYA_AVERAGE = 258,
            SAYA_SAME = 512,
            SAYA_LINE_SAME = 513,
            SAYA_SAME_LINE = 514,
            SAYA_CANDLE_SAME = 515,
            SAYA_THREE_CANDLE = 16896,
            SAYA_THREE_LINE = 16897,
            SAYA_SAME_K = 513,
            /// <summary>
            /// SAYA_SAME_CANDLE, FOUR_PRICE_BAR and the chart code cSAME_BAR are all 2049, and
            /// FOUR_PRICE_MinuteBar (1025) equals NEW_SAYA_TWO. By value alone, these four-price
            /// and difference-chart kinds cannot be told apart.
            /// </summary>
            SAYA_SAME_CANDLE = 2049,
            FOUR_PRICE_BAR = 2049,
            FOUR_PRICE_AREA = 2050,
            FOUR_PRICE_MinuteBar = 1025,
            FOUR_PRICE_MinuteArea = 1026

        }
        /// <summary>
        /// 値付けモードの区分を定義
        /// </summary>
        /// <summary>
        /// チャート種別(VIEW_TYPE の値を比較に使う)
        /// </summary>
        public static class CHART_TYPE
        {
            /// <summary>
            /// NONE is VIEW_TYPE.NONE (0). KAIJIKEI resolves to INVESTOR_CONTRACT, which is
            /// BUYPOWER (21), so under a &gt;= KAIJIKEI test SELFHOLD (23) passes and OBV (19) does
            /// not.
            /// </summary>
            public const VIEW_TYPE NONE = VIEW_TYPE.NONE;
            /// <summary>建玉系(開示系)の指標の先頭。これ以上は建玉データを要求する</summary>
            public const VIEW_TYPE KAIJIKEI = VIEW_TYPE.INVESTOR_CONTRACT;
        }
        /// <summary>
        /// 取引区分(チャートインターフェースの取引区分で比較する)
        /// </summary>
        public static class TRADE_TYPE
        {
            /// <summary>板寄せ(節足がある)</summary>
            public const Dorriren.Profit.DChartInterface.TRADE_TYPE FUTURE = Dorriren.Profit.DChartInterface.TRADE_TYPE.ITAYOSE;
            /// <summary>板寄せ(ItayoseFlag を立てる)</summary>
            public const Dorriren.Profit.DChartInterface.TRADE_TYPE TOTAL = Dorriren.Profit.DChartInterface.TRADE_TYPE.ITAYOSE;
        }
        /// <summary>
        /// 新値足チャートの線の番号(SetLineColor の線番号)
        /// </summary>
        public enum LINE_TYPE : short {
            /// <summary>
            /// Line numbers run 0 to 5 without gaps: the new-price line is 0, AVIRAGE1 to AVIRAGE3
            /// are 1 to 3, and the two alert lines are 4 and 5.
            /// </summary>
            NEWPRICE    = 0,
            AVIRAGE1    = 1,
            AVIRAGE2    = 2,
            AVIRAGE3    = 3,
            ALERT_LINE2 = 4,
            ALERT_LINE3 = 5
        }
        /// <summary>
        /// テクニカルパラメータの種類(PutTechnicalParameter の第1引数)
        /// </summary>
        public enum TYPE : short {
            /// <summary>
            /// Both members take their values from VIEW_TYPE, so BAR is 5 (also equal to
            /// VIEW_TYPE.SMA) and TENKAWA is 59 (TENKAWA_LINE). Renumbering VIEW_TYPE changes these
            /// as well.
            /// </summary>
            BAR     = VIEW_TYPE.BAR,
            TENKAWA = VIEW_TYPE.TENKAWA_LINE
        }
        /// <summary>
        /// テクニカルパラメータのスタイル(PutTechnicalParameter の第2引数)
        /// </summary>
        public enum STYLE : short {
            /// <summary>
            /// NONE (0) is the only style defined, and it is also what an unset field of this type
            /// holds.
            /// </summary>
            NONE = 0
        }
        /// <summary>
        /// PARAMETER is 0, so an unset field of this type starts in parameter-based mode.
        /// </summary>
        public enum VSCROLL_MODE : int {
            PARAMETER = 0,   // パラメータ基準
            PRICE     = 1    // 現実の値段基準
        };
        #endregion
    }
}
