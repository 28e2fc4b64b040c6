/*
 * Holds the state of the Tenkawa chart screen, adding a separate stock code to the search code
 * kept by DPfChartFormStatus. The constructor stores that code, sets a candle chart with one
 * line-type technical indicator, switches off both auto scale flags and disables the interface
 * items this screen lacks. The stock code is saved and restored with layouts through LayoutEntry
 * and LayoutCall. ReSetProperty looks up properties with that code, or with the search code
 * stripped of @TKS when the code is null. DoCreateView builds a DPfChartTenkawaView around this
 * same status object.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using Dorriren.Core;

namespace Dorriren.Profit
{
	#region "DPfChartTenkawaFormStatus class "
	/// <summary>
	/// DPfChartTenkawaFormStatus クラス
	/// 天河サヤ線チャート画面のフォームステータスクラス
	/// </summary>
	public class DPfChartTenkawaFormStatus : DPfChartFormStatus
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
			// The ID that identifies this status as the Tenkawa chart screen.
			get{ return DConstFormStatus.ID.PROFIT_CHART_TENKAWA; }
		}
		#endregion
		
		#region "StockCode プロパティ"
		/// <summary>
		/// 指数関数コード取得
		/// </summary>
		/// <returns>指数関数コード取得</returns>
		private string mStockCode;
		/// <summary>
		/// Kept apart from SearchCode: the view uses it for the no-month and per-month requests and
		/// for the contract month lookup, while SearchCode feeds the near-month request.
		/// </summary>
		public string StockCode
		{
			get{ return mStockCode; }
			set{ mStockCode = value; }
		} 
		#endregion

		//#######################################################################
		//
		//　Public関数
		//
		//#######################################################################

		/// <summary>
		///  DPfChartTenkawaFormStatus クラスのコンストラクタ
		/// </summary>
		/// <param name="searchCode">検索コード(天河は銘柄コード。取引所判別サイン付)</param>
		/// <param name="stockName">抽出しコード名称</param>
		/// <param name="tradeType">取引所名</param>
		/// <param name="contractMonth">契約月</param>
		/// <param name="contractType">契約タイプ</param>
		/// <param name="stockCode">銘柄コード</param>
		/// <param name="chartInterface">チャートインターフェース</param>
		/// <param name="diType">描画データ入力方法</param>
		/// <param name="viewType">画面種類</param>
		public DPfChartTenkawaFormStatus(
			string searchCode,
			string stockName,
			string tradeType,
			string contractMonth,
			DConstChartParameter.CONTRACT_TYPE contractType,
			string stockCode,
			DChartInterface chartInterface, 
			DConstFormStatus.DI_TYPE diType, 
			DConstFormStatus.VIEW_TYPE viewType
			)
			:base(
			searchCode, 
			stockName, 
			tradeType, 
			contractMonth,
			contractType,
			chartInterface, 
			diType, 
			viewType
			)
		{
			// A null stockCode stays null, and ReSetProperty then falls back to SearchCode.
			mStockCode =  stockCode;
			// The main chart draws candles, and the indicator set up below carries the line form
			// that the view applies to section ASHI3.
			ChartType = DConstChartParameter.VIEW_TYPE.TENKAWA_CANDLE; 
			// テクニカル指標（天河サヤ線用）
			IndicatorParameter1 = new DTechnicalChartParameter();
			IndicatorParameter1.ChartType = DConstChartParameter.VIEW_TYPE.TENKAWA_LINE;

			// Both auto flags start off, so the view leaves section 1's scale alone until the
			// dialog enables one.
			AutoTopBottomPriceGrid = false;
			AutoWidthPriceGrid = false;

			// Runs once the fields above are set; with no ChartInterface it does nothing.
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
			// Unlike the seasonal screen, the period, date mode, trend line and data list items
			// are left as they are.
			if (ChartInterface != null)
			{
				//	上げ相場中
				ChartInterface.AshiOverDay = false;
				//	下げ相場中
				ChartInterface.AshiUnderDay = false;
				//	時価単価
				ChartInterface.RealMode = false;
				//	単位
				ChartInterface.UnitMode = false;
				//	グラフ種類
				ChartInterface.ChartType = false;
				//	プラス
				ChartInterface.ChartPlus = false;
				//	テクニカル
				ChartInterface.Indicator = false;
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
			// The view keeps this object as its status and casts it back to read StockCode.
			return new DPfChartTenkawaView(this);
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
			// Only the type is checked, so statuses with different codes count as the same screen.
			if(fcon is DPfChartTenkawaFormStatus)
				return true;
			else
				return false;
		}

		#region LayoutEntry
		/// <summary>
		/// レイアウト登録
		/// </summary>
		/// <param name="layout">レイアウトデータ格納先</param>
		/// <returns>正常終了時はYES,異常終了時はNO</returns>
		public override bool LayoutEntry(DLayoutMaker.DLayout layout)
		{
			// 親クラスの登録
			if(!base.LayoutEntry(layout))
				return false;

			// 指数関数コードのみ登録
			layout.Add("StockCode",mStockCode);

			// Reached only when the base entry succeeded; the key StockCode must match the one
			// LayoutCall reads.
			return true;
		}
		#endregion
		
		#region LayoutCall
		/// <summary>
		/// レイアウト呼び出し
		/// </summary>
		/// <param name="layout">レイアウトデータ格納先</param>
		/// <returns>正常終了時はYES,異常終了時はNO</returns>
		public override bool LayoutCall(DLayoutMaker.DLayout layout)
		{
			// 親クラスの呼び出し
			if(!base.LayoutCall(layout))
				return false;
			
			// 指数関数コードのみ呼び出し
			try
			{
				// A FormatException here goes to ErrorExitSystem, and false is returned.
				mStockCode = layout.Item("StockCode");
			}
			catch(FormatException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);
				return false;
			}
			return true;
		}
		#endregion
		
		//#######################################################################
		//
		//　protectedメソッド
		//
		//#######################################################################

		#region ReSetProperty
		/// <summary>
		/// DPfChartTenkawaFormStatus独自のプロパティを再設定する。
		/// </summary>
		/// 注意:天河では引数のstockCodeではなく指数関数銘柄(mStockCode)を
		///        使用するので間違わないように
		/// <param name="stockCode">検索する銘柄コード</param>
		/// <param name="stockName">検索した銘柄名を格納するstringの参照型</param>
		/// <param name="tradeType">検索した取引所種類名称を格納するstringの参照型</param>
		/// <param name="configType">検索した設定ファイル名を格納するstringの参照型</param>
		/// <param name="placesOfDecimals">検索した小数点以下のケタ数を格納するintの参照型</param>
		/// <param name="contractType">契約タイプ</param>
		/// <param name="contractMonth">契約月（限月）</param>
		/// <param name="unitMagnification">検索した単位倍率を格納するdoubleの参照型</param>
		/// <param name="unitMagnificationStockCode">
		///   検索した単位倍率計算銘柄を格納するstringの参照型</param>
		/// <param name="unitMagnificationType">
		///   検索した単位倍率計算タイプを格納するintの参照型</param>
		/// <param name="unitMagnificationPlacesOfDecimals">
		///   検索した単位倍率小数点以下のケタ数を格納するintの参照型</param>
		/// <returns>正常終了時はYES,異常終了時はNO</returns>
		protected override bool ReSetProperty(
			string stockCode,
			out string stockName,
			out string tradeType,
			out string configType,
			out int placesOfDecimals,
			DConstChartParameter.CONTRACT_TYPE contractType,
			ref string contractMonth,
			out double unitMagnification,
			out string unitMagnificationStockCode,
			out int unitMagnificationType,
			out int unitMagnificationPlacesOfDecimals)
		{

			try
			{
				string z_s = ""; 
				// Example: with no stock code set, a search code ABC@TKS becomes ABC; every
				// occurrence of @TKS is removed.
				if (mStockCode == null)
					// 指数関数コードが未設定の場合は検索コードから@TKSを除いて使う
					z_s = SearchCode.Replace("@TKS","");
				else
					// 指数関数コードが設定されている場合はそのまま使う
					z_s = mStockCode;
				// The stockCode argument is not used; only the derived code is passed on, and the
				// other values come back through out and ref.
				return base.ReSetProperty(
					z_s, 
					out stockName,
					out tradeType,
					out configType,
					out placesOfDecimals,
					contractType,
					ref contractMonth,
					out unitMagnification,
					out unitMagnificationStockCode,
					out unitMagnificationType,
					out unitMagnificationPlacesOfDecimals);
			}
			catch(NullReferenceException)
			{
				// 参照型を初期化して返す
				stockName = "";
				// A NullReferenceException, such as one from a null SearchCode, returns false with
				// every out value defaulted: empty strings, zero magnification and type, and 2
				// decimal places; contractMonth keeps the value it came in with.
				tradeType = "";
				configType = "";
				unitMagnification = (double)0;
				unitMagnificationStockCode = "";
				placesOfDecimals =2;
				unitMagnificationType	= 0;	// なし
				unitMagnificationPlacesOfDecimals = 0;
				
				return false;
			}

		}
		#endregion
	}
	#endregion
}
