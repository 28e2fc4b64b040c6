/*
 * Groups the enums a form uses to describe itself: its category, data source, window style,
 * numeric ID, server kind and display kind, plus one short screen-split constant. All are nested
 * in a sealed class with a private constructor, so they are reached as DConstFormStatus.X and
 * never through an instance.
 */
namespace Dorriren.Core {
    /// <summary>
    /// フォーム状態の定数
    /// </summary>
    public sealed class DConstFormStatus
    {
        private DConstFormStatus() { }
        #region 列挙型
        /// <summary>
        /// フォームのカテゴリを定義
        /// </summary>
        public enum CATEGORY : int {
            /// <summary>
            /// Categories run 0 to 30 with no gaps, and 0 (NONE) is also what an unset field of
            /// this type holds.
            /// </summary>
            NONE = 0,
            ORDER = 1,
            SNAPSHOT = 2,
            PRICELIST = 3,
            CHART = 4,
            NEWS = 5,
            PRICELISTINFOWEB = 6,
            TRADEGUIDEWEB = 7,
            INFORMATIONWEB = 8,
            HELPWEB = 9,
            MARKET = 10,
            MARKET_DETAILS = 11,
            WEATHER = 12,
            INFORMATION = 13,
            TICKER = 14,
            NEWS_BODY = 15,
            MARKET_BODY = 16,
            VIEWCHART = 17,
            KEHAI = 18,
            KEHAIF = 19,
            KEHAI_ALL = 20,
            KEHAI_SELECT = 21,
            KEHAIF_ALL = 22,
            KEHAIF_SELECT = 23,
            PRICELIST_SAYABLOCK = 24,
            PRICELIST_FOURPRICE = 25,
            PRICELIST_CONTRACT = 26,
            VOLUME = 27,
            TORIKUMIDAKA = 28,
            SNAPSHOT_FOREX = 29,
            WEBTRADE = 30
        }
        /// <summary>
        /// データ配信元を定義
        /// </summary>
        public enum DATA_BENDER : int {
            /// <summary>
            /// NONE is 0, so an unset data-source field reads as NONE.
            /// </summary>
            NONE = 0,
            ELREVAN = 1,
            DORRORA = 2,
            REUTERS = 3
        }
        /// <summary>
        /// ウィンドウ形式を定義
        /// </summary>
        public enum DI_TYPE : int {
            /// <summary>
            /// SDI is 0, so an unset field of this type reads as SDI.
            /// </summary>
            SDI = 0,
            MDI = 1
        }
        /// <summary>
        /// フォームIDを定義
        /// </summary>
        public enum ID : int {
            /// <summary>
            /// SB1SUBMENU is the only negative ID; the IDs are grouped by range: SB1 is 0, the
            /// PROFIT_ forms run 100 to 134 with the ticker at 300, and the DORRIREN_ forms run 900
            /// to 904.
            /// </summary>
            SB1SUBMENU = -1,
            SB1 = 0,
            PROFIT_MAIN = 100,
            PROFIT_PL_ZARABA = 101,
            PROFIT_PL_ITAYOSE = 102,
            PROFIT_PL_OPTION = 103,
            PROFIT_PL_NAVERAGE = 104,
            PROFIT_PL_KAIGAI = 105,
            PROFIT_NEWS = 106,
            PROFIT_MARKET = 107,
            PROFIT_CHART_NORMAL = 108,
            PROFIT_CHART_UNSEQUENCE = 109,
            PROFIT_CHART_LIFEBAR = 110,
            PROFIT_CHART_SAYA = 111,
            PROFIT_CHART_TENKAWA = 112,
            PROFIT_CHART_SEASON = 113,
            PROFIT_VIEW_CHART = 114,
            PROFIT_SNAP_SHOT_LIST = 115,
            PROFIT_SNAP_SHOT_PORTFOLIO = 116,
            PROFIT_WEATHER = 117,
            PROFIT_INFORMATION = 118,
            PROFIT_HELP = 119,
            PROFIT_PL_GENBUTSU = 120,
            PROFIT_PL_GENBUTSU_KAIGAI = 121,
            PROFIT_PL_YEN = 122,
            PROFIT_KEHAI = 123,
            PROFIT_SAYABLOCK_ZARABA = 124,
            PROFIT_SAYABLOCK_ITAYOSE = 125,
            PROFIT_PLFOURPRICE_ZARABA = 126,
            PROFIT_PLFOURPRICE_ITAYOSE = 127,
            PROFIT_PLCONTRACT_ZARABA = 128,
            PROFIT_PLCONTRACT_ITAYOSE = 129,
            PROFIT_VOLUME = 130,
            PROFIT_TORIKUMIDAKA = 131,
            PROFIT_SNAP_SHOT_FOREX_LIST = 132,
            PROFIT_START = 133,
            PROFIT_WEBTRADE = 134,
            PROFIT_TICKER = 300,
            DORRIREN_MAIN = 900,
            DORRIREN_PL_ZARABA = 901,
            DORRIREN_PL_SUBMENU = 902,
            DORRIREN_NEWS = 903,
            DORRIREN_CHART = 904
        }
        /// <summary>
        /// サーバー種別を定義
        /// </summary>
        public enum SERVER_TYPE : int {
            DATA_GATEWAY = 0,
            WEB_SERVICE = 1
        }
        /// <summary>
        /// 表示種別を定義
        /// </summary>
        public enum VIEW_TYPE : int {
            /// <summary>
            /// This VIEW_TYPE is an int enum, separate from DConstChartParameter.VIEW_TYPE, which
            /// is a short enum in the same namespace. Code that sees both must name the owning
            /// class, and their values are unrelated: 2 is NOMAL here and LINE there.
            /// </summary>
            OTHER = 0,
            SUBMENU = 1,
            NOMAL = 2,
            TICKER = 3,
            HIDE = 4
        }
        /// <summary>
        /// チャートの画面分割種別を定義（short型のScreenTypeと比較するため定数）
        /// </summary>
        public sealed class SCREEN_TYPE {
            /// <summary>
            /// The private constructor keeps SCREEN_TYPE from being created, and FIRST is its only
            /// constant. Because FIRST is a const short, comparing it with a short needs none of
            /// the explicit cast an enum member would need.
            /// </summary>
            private SCREEN_TYPE() { }
            /// <summary>
            /// 指標なし（主チャートのみ）
            /// </summary>
            public const short FIRST = 0;
        }
        #endregion
    }
}
