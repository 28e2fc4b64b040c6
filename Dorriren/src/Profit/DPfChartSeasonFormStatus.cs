/*
 * Holds the state of the seasonal-pattern chart screen, on top of DPfChartFormStatus. The
 * constructor fixes the contract type to DESIGNATE and draws a line chart. It also switches off
 * both automatic scale flags and disables every chart interface item this screen does not offer.
 * DoCreateView builds a DPfChartSeasonView around this same status object, and the view casts it
 * back to read the search code, the contract month and the scale settings. EqualView treats any
 * other instance of this type as the same screen.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using Dorriren.Core;

namespace Dorriren.Profit
{
	#region "DPfChartSeasonFormStatus class "
	/// <summary>
	/// DPfChartSeasonFormStatus クラス
	/// 季節変動習性チャート画面のフォームステータスクラス
	/// </summary>
	public class DPfChartSeasonFormStatus : DPfChartFormStatus
	{
	
		//#######################################################################
		//
		//　プロパティ定義
		//
		//#######################################################################

		#region "FormStatusID プロパティ"
		/// <summary>
		/// フォームステータスＩＤ取得
		/// </summary>
		/// <returns>フォームステータスＩＤ</returns>
		public override DConstFormStatus.ID FormStatusID
		{
			// The ID that tells this status apart from the other chart screens' statuses.
			get{ return DConstFormStatus.ID.PROFIT_CHART_SEASON; }
		}
		#endregion

		//#######################################################################
		//
		//　Public関数
		//
		//#######################################################################

		/// <summary>
		/// DPfChartSeasonFormStatus クラスのコンストラクタ
		/// </summary>
		/// <param name="searchCode">検索コード</param>
		/// <param name="stockName">抽出しコード名称</param>
		/// <param name="tradeType">取引所名</param>
		/// <param name="contractMonth">契約月</param>
		/// <param name="chartInterface">チャートインターフェース</param>
		/// <param name="diType">描画データ入力方法</param>
		/// <param name="viewType">画面種類</param>
		public DPfChartSeasonFormStatus(
			string searchCode,
			string stockName,
			string tradeType,
			string contractMonth,
			DChartInterface chartInterface, 
			DConstFormStatus.DI_TYPE diType, 
			DConstFormStatus.VIEW_TYPE viewType
			)
			: base(
			searchCode, 
			stockName, 
			tradeType, 
			contractMonth,
			DConstChartParameter.CONTRACT_TYPE.DESIGNATE,
			chartInterface, 
			diType, 
			viewType
			)
		{
			// Fixed to a line chart; SetChartInterface below disables the chart-type item, so the
			// user cannot switch it.
			ChartType = DConstChartParameter.VIEW_TYPE.LINE; 

			// Both auto scale flags start off, so the view's SetChartProperty skips the section 33
			// to 38 scale settings until the scale dialog turns one on.
			AutoTopBottomPriceGrid = false;
			AutoWidthPriceGrid = false;

			// Runs after the settings above; when ChartInterface is null the call changes nothing.
			SetChartInterface();
		}


		//---------------------------------------------------------------------
		// SetChartInterface
		//---------------------------------------------------------------------
		/// <summary>
		///	チャートインターフェイスセット
		/// 各アイテムの使用可否
		/// </summary>
		public override void SetChartInterface()
		{
			// チャート自体に不都合があるため　下げ相場中に描画された線が下の方で途切れる
			if (ChartInterface != null)
			{
				//	上げ相場中
				ChartInterface.AshiOverDay = false;
				//	下げ相場中
				ChartInterface.AshiUnderDay = false;
				//	グラフ種類
				ChartInterface.ChartType = false;
				//	期間設定
				ChartInterface.Term = false;
				// 日・週・月
				ChartInterface.DateMode = false;
				// トレンドライン
				ChartInterface.TrendLine = false;
				//	時価単価
				ChartInterface.RealMode = false;
				//	単位
				ChartInterface.UnitMode = false;
				//	プラス
				ChartInterface.ChartPlus = false;
				//	テクニカル
				ChartInterface.Indicator = false;
				//	データリスト
				ChartInterface.DataList = false;
				//	シミュレーション
				ChartInterface.SimMode = false;
				//	解説
				ChartInterface.ExplanatoryMode = false;
			}
		}

		//---------------------------------------------------------------------
		// DoCreateView
		//---------------------------------------------------------------------
		/// <summary>
		/// ビュー生成をおこなう
		/// </summary>
		/// <param name="mdiParent">親Form</param>
		/// <returns>生成したView</returns>
		protected override DView DoCreateView(Form mdiParent)
		{
			// The view receives this status object itself, so changes the view makes to it are
			// seen here.
			return new DPfChartSeasonView(this);
		}

		//---------------------------------------------------------------------
		// EqualView
		//---------------------------------------------------------------------
		/// <summary>
		/// 渡されたステータスと同じ画面かどうかを判定する
		/// </summary>
		/// <param name="fcon">比較する画面のステータス</param>
		/// <returns>渡された状態と同じ場合YES</returns>
		public override bool EqualView(DFormStatus fcon)
		{
			// Only the type is compared, so two seasonal statuses with different codes or months
			// still count as the same screen.
			if(fcon is DPfChartSeasonFormStatus)
				return true;
			else
				return false;
		}
	}
	#endregion
}
