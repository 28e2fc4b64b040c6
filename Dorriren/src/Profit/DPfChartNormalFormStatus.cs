/*
 * Sets up the default state for the normal profit chart form. The constructor gives the main chart
 * bar settings and picks the two indicator panes by trade type: four listed codes show volume in
 * both panes, and every other code shows RSI. DoCreateView builds a DPfChartNormalView bound to
 * this status. EqualView compares only the type.
 */
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfChartNormalFormStatus など、 DPriceChartViewCommon (DPfChartView) が使う クラス
	/// </summary>
	public class DPfChartNormalFormStatus : DPfChartFormStatus
    {
        #region プロパティー群

		//--------
		//実装
        public override DConstFormStatus.ID FormStatusID
        {
            // Identifies this status as the normal profit chart.
            get { return DConstFormStatus.ID.PROFIT_CHART_NORMAL; }
        }

		#endregion プロパティー群

		#region メソッド

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="searchCode">銘柄コード</param>
		/// <param name="stockName">銘柄名</param>
		/// <param name="tradeType">取引きの名称とタイプ</param>
		/// <param name="contractMonth">納会月</param>
		/// <param name="chartInterface">インターフェース実装クラスのインスタンス</param>
		/// <param name="viewType">VS_FORM_DATA</param>
		public DPfChartNormalFormStatus(string searchCode, string stockName, string tradeType, string contractMonth, DConstChartParameter.CONTRACT_TYPE contractType, DChartInterface chartInterface, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType)
			: base(searchCode, stockName, tradeType, contractMonth, contractType, chartInterface, diType, viewType) 
        {
			// Main chart defaults are a bar view with Item[0] at 5 and Item[2] at 21, matching the
			// 5-day and 21-day line comments, and Item[1] at zero.
			ChartPlusParameter = new DPfChartFormStatus.DTechnicalChartParameter();
			ChartPlusParameter.ChartType = Dorriren.Core.DConstChartParameter.VIEW_TYPE.BAR;
			ChartPlusParameter.Item[0] = 5f;		//5日線
			ChartPlusParameter.Item[1] = 00f;
			ChartPlusParameter.Item[2] = 21f;		//21日線

			// Both indicator panes are created before the branch, so each branch only sets the
			// type and items.
			IndicatorParameter1 = new DPfChartFormStatus.DTechnicalChartParameter();
			IndicatorParameter2 = new DPfChartFormStatus.DTechnicalChartParameter();

			// Automatic price-grid top/bottom and automatic width both start off.
			AutoTopBottomPriceGrid = false;
			AutoWidthPriceGrid = false;

			// A trade type of GZAR, GITA, GKAI or GRKAI takes the volume branch. Any other value,
			// such as GSAKI, gets RSI in both panes.
			if(tradeType != "GZAR" && tradeType != "GITA" && tradeType != "GKAI" && tradeType != "GRKAI")
			{
				IndicatorParameter1.ChartType = Dorriren.Core.DConstChartParameter.VIEW_TYPE.RSI;
				// Item[1] is not set here, unlike in the main chart.
				IndicatorParameter1.Item[0] = 15f;
				IndicatorParameter1.Item[2] = 30f;		//RSI30

				IndicatorParameter2.ChartType = Dorriren.Core.DConstChartParameter.VIEW_TYPE.RSI;
				IndicatorParameter2.Item[0] = 15f;
				IndicatorParameter2.Item[2] = 30f;		//RSI30
			}
			else
			{
				IndicatorParameter1.ChartType = Dorriren.Core.DConstChartParameter.VIEW_TYPE.VOLUME_ORIGI;
				IndicatorParameter2.ChartType = Dorriren.Core.DConstChartParameter.VIEW_TYPE.VOLUME_ORIGI;
			}
		}

        /// <summary>
        /// インスタンスから接続設定
        /// </summary>
        public override void SetChartInterface()
        {
        }

		/// <summary>
		/// ユーザが直接のViewなど作成（signal など系列で作成ものは無し
		/// </summary>
		/// <param name="mdiParent">親</param>
		/// <returns>GetViewList 記入用のView</returns>
		protected override DView DoCreateView(System.Windows.Forms.Form mdiParent)
		{
			// mdiParent is not used; the view gets only this status.
			return new DPfChartNormalView(this);
		}

        /// <summary>
        /// DFormStatus同士が等しいか
        /// </summary>
        /// <param name="fcon">等しいか　DFormStatus</param>
        /// <returns></returns>
        public override bool EqualView(DFormStatus fcon)
        {
            // Search code and contract month are not compared, so any two normal chart statuses
            // count as equal.
            if (fcon is DPfChartNormalFormStatus) return true;
            return false;

        }
        #endregion メソッド
    }
}
