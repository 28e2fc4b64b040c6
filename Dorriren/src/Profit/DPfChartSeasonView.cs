/*
 * Draws the seasonal-pattern chart for one code and contract month. SetChartPropertyChartType
 * hands the code and month to the chart through PutSeasonTrend. CreateRequestContext asks for
 * four-price data for that month and the five month values below it, in steps of 100. The form
 * status keeps the scale settings, and they are applied to the six chart sections 33 to 38
 * together, both when chart properties are reset and when the scale dialog closes with OK.
 * GetScaleProperty merges those sections into the scale dialog's start values, and
 * ClearScaleProperty resets them when the stock dialog picks a different code or month. The print
 * setting text, monochrome handling and current-price text are reduced or empty for this chart.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using Dorriren.Core;
using AxEvvaNix;

namespace Dorriren.Profit
{
	#region "DPfChartSeasonView class"
	/// <summary>
	/// DPfChartSeasonView クラス
	/// 季節変動習性チャートの表示クラス 
	/// </summary>
	public class DPfChartSeasonView : DPfChartView
	{
		//#######################################################################
		//
		//　メンバー変数宣言
		//
		//#######################################################################
		#region "メンバー変数宣言"
		private double mMaxPrice = 0; // DPfCScaleNormalMenuに渡す為　スケール値を保持
		/// <summary>
		/// Set by GetScaleProperty to the smallest minimum price among sections 33 to 38.
		/// </summary>
		private double mMinPrice = 0; // DPfCScaleNormalMenuに渡す為　スケール値を保持
		/// <summary>
		/// Set by GetScaleProperty to the largest upper limit among sections 33 to 38.
		/// </summary>
		private double mMaxLimit = 0; // DPfCScaleNormalMenuに渡す為　グラフ最大値を保持
		/// <summary>
		/// Set by GetScaleProperty to the smallest lower limit among sections 33 to 38.
		/// </summary>
		private double mMinLimit = 0; // DPfCScaleNormalMenuに渡す為　グラフ最小値を保持
		/// <summary>
		/// Taken from section 33 alone; GetScaleProperty does not compare the other sections'
		/// pitch.
		/// </summary>
		private double mScalePitch = 0; // DPfCScaleNormalMenuに渡す為　スケール刻みを保持
		#endregion
		//#######################################################################
		//
		//　publicメソッド
		//
		//#######################################################################

		//---------------------------------------------------------------------
		// Constructor
		//---------------------------------------------------------------------
		/// <summary>
		/// 	DPfChartSeasonView クラスの初期化
		/// </summary>
		/// <param name="fstatus">フォームステータス</param>
		public DPfChartSeasonView(DPfChartSeasonFormStatus fstatus)
			: base(fstatus, false, false, false, "季節変動習性")
		{
		}


		#region "SetChartInterface"
		//---------------------------------------------------------------------
		// SetChartInterface
		//---------------------------------------------------------------------
		/// <summary>
		///	チャートインタフェースセット
		/// </summary>
		protected override void SetChartInterface()
		{
			// チャート自体に不都合があるため　下げ相場中に描画された線が下の方で途切れる
			DPfChartSeasonFormStatus z_fsta = (DPfChartSeasonFormStatus)FormStatus;
			//	上げ相場中
			z_fsta.ChartInterface.AshiOverDay = false;
			//	下げ相場中
			z_fsta.ChartInterface.AshiUnderDay = false;
		}
		#endregion

		#region SetChartPropertyChartType
		/// <summary>
		/// チャートプロパティセットグラフ種類変更用
		/// 季節変動習性の精度と銘柄・限月を設定
		/// </summary>
		protected override void SetChartPropertyChartType()
		{
			// 季節変動習性プロパティ 精度
			DPfChartSeasonFormStatus fsta = (DPfChartSeasonFormStatus)FormStatus;

			// The precision is set first, then PutSeasonTrend hands the chart the search code and
			// the integer contract month.
			Chart.SeasonTrendPrecision = fsta.PlacesOfDecimals;
			Chart.PutSeasonTrend(fsta.SearchCode, fsta.ContractMonthInt32);
		}
		#endregion

		#region "SetChartProperty"
		//---------------------------------------------------------------------
		// SetChartProperty
		//---------------------------------------------------------------------
		/// <summary>
		///	チャートプロパティセット	
		/// DPfChartFormStatus から設定する項目を取り込む
		/// 全体で使用するプロパティを設定する
		/// 主に、画面描画時に毎回設定しなおす必要のあるプロパティを設定する
		/// </summary>
		protected override void SetChartProperty()
		{
			DPfChartSeasonFormStatus z_fsta = (DPfChartSeasonFormStatus)FormStatus;


			// The base settings run first, and the section scale values below are then written
			// over them.
			base.SetChartProperty();
			// セクション33～38にスケール設定を行う
			if (z_fsta.AutoTopBottomPriceGrid || z_fsta.AutoWidthPriceGrid)
			{
				// Sections 33 through 38 inclusive get the same values; when both auto flags are
				// false none of them is touched here.
				for (int i = 33; i <= 38; i++)
				{
					// Each flag becomes 1 or 0, and the base price is MinPrice only when
					// BaseBottomFlag is set, otherwise 0.
					SetScaleProperty(
						i
						, z_fsta.AutoTopBottomPriceGrid == true ? 1 : 0
						, z_fsta.MaxPrice
						, z_fsta.MinPrice
						, z_fsta.BaseBottomFlag == true ? 1 : 0
						, z_fsta.BaseBottomFlag == true ? z_fsta.MinPrice : 0
						, z_fsta.AutoWidthPriceGrid == true ? 1 : 0
						, z_fsta.ScalePitch
						);
				}
			}
		}
		#endregion

		#region "CreateRequestContext"
		//---------------------------------------------------------------------
		// CreateRequestContext
		//---------------------------------------------------------------------
		/// <summary>
		///	描画データのリクエストコンテキスト作成
		/// 各チャート毎の固有描画データリクエストを作成し返す
		/// 引数で渡された配列に追加していく仕様です
		/// </summary>
		/// <param name="requestContextArray">追加していく配列</param>
		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			// 内部要因による変更の場合は新規リクエストを作成しない
			if (InnerFactorRequest)
			{
				// Requests raised from inside the view itself add nothing.
				return;
			}

			// フォームステータスの取得
			DPfChartSeasonFormStatus z_fsta
				= (DPfChartSeasonFormStatus)FormStatus;
			// ダウンロードしていなかったら、描画リクエストを作成しない。
			if (!IsDownloaded(z_fsta.SearchCode))
			{
				// Without downloaded data for the search code, no request is built.
				return;
			}

			// Cleared when any of the six requests fails; the collected ones are then dropped
			// together.
			bool ret = true;	// 成功時 TRUE
			// Requests are gathered apart from the caller's list, so a partial set never reaches
			// it.
			ArrayList requestContextTempArray = new ArrayList();
			//--------------------------------------------------------------
			// (期近限月 - 5年)～(期近限月) の6限月分のリクエストを作成する
			//--------------------------------------------------------------
			long contractMonth3 = (long)z_fsta.ContractMonthInt32;
			// Worked case: month 202406 gives 202406, 202306, 202206, 202106, 202006 and 201906,
			// since each pass subtracts i times 100.
			for (int i = 0; i < 6; i++)
			{
				DRequestContext rc;
				// Each request uses the status's contract type, which the status constructor sets
				// to DESIGNATE.
				rc = CreateFourPriceRequestContext(
					z_fsta.SearchCode, 
					(Convert.ToString(contractMonth3 - (i * 100))),
					z_fsta.ContractType,
					true,
					true
					);
				if (rc != null)
				{
					requestContextTempArray.Add(rc);
				}
				else
				{
					ret = false;
					// The loop stops at the first failure, so later months are not tried.
					break;
				}
			}
			// 全てのリクエストの作成に成功した場合のみ追加する
			if (ret)
			{
				// All six are appended in loop order, highest month value first.
				requestContextArray.AddRange(requestContextTempArray);
			}
		}
		#endregion

		#region "GetLastDateSQLString"
		//---------------------------------------------------------------------
		// GetLastDateSQLString
		//---------------------------------------------------------------------
		/// <summary>
		///　銘柄情報取得最終取引時間SQL文作成
		/// 季節変動習性専用
		/// </summary>
		/// <param name="req">リクエストコンテキスト</param>
		/// <returns>作成したＳＱＬ文</returns>
		protected override string GetLastDateSQLString(DRequestContext req)
		{
			// Only four-price requests get a query; any other request type gets an empty string.
			if (req is DChartFourPriceRequestContext)
			{
				DChartFourPriceRequestContext z_rqr =
					(DChartFourPriceRequestContext)req;

				//  最終取引時間
				string z_sql;
				// The union yields the maintenance update time as row 0, and the newest occur_time
				// with delete_flag other than 1 for this code, month, price type and contract type
				// as row 1; ordering by rno keeps that order. The stock code passes through
				// EscapeSqlValue, while the month and contract type are inserted as bare values.
				z_sql =
					"Select B.max_time,  b.rno " +
					"From ( " +
					"\tSelect four_price_update_time As max_time, 0 As rno " +
					"\tFrom PRICE_MAINTENANCE " +
					"Union All " +
					"Select max(occur_time) As max_time, 1 As rno " +
					"From FOUR_PRICE " +
					"Where stock_code = '" +
					EscapeSqlValue(z_rqr.StockCode) +
					"' " +
					"And contract_month = " +
					z_rqr.ContractMonth +
					" " +
					"And four_price_type = '" +
					z_rqr.FourPriceType +
					"' " +
					"And contract_type = " +
					DChartCommon.Instance.GetContractType(z_rqr.ContractType) +
					" " +
					"And delete_flag <> 1 " +
					") As B " +
					"Order By rno ";

				return z_sql;
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// SQL文字列リテラル用に単一引用符をエスケープする
		/// </summary>
		/// <param name="value">対象文字列</param>
		/// <returns>エスケープした文字列</returns>
		private static string EscapeSqlValue(string value)
		{
			// Null becomes an empty string, and each single quote is doubled, so O'X becomes O''X
			// inside the quoted literal.
			return value == null ? "" : value.Replace("'", "''");
		}
		#endregion

		#region "Chart_DrawEnd_UpdateEnd"
		/// <summary>
		/// 描画終了時に印刷データを受け取り、イベントを解除する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void Chart_DrawEnd_UpdateEnd(
			object sender, 
			_IChartEvents_DrawEndEvent e
			)
		{
			// Print data is taken once drawing is done, then the handler removes itself, so it
			// runs once for each time it is attached.
			SetRecievePrintData();
			Chart.DrawEnd -= new _IChartEvents_DrawEndEventHandler(Chart_DrawEnd_UpdateEnd);
		}
		#endregion

		#region "銘柄変更フォーム作成"
		/// <summary>
		/// 季節変動習性の銘柄変更フォーム作成
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void ChartSettingCntrol_StockMenuClick(
			object sender, 
			EventArgs e
			)
		{
			DPfChartSeasonFormStatus z_fsta =
				(DPfChartSeasonFormStatus)FormStatus;

			// The dialog is given the status itself for its starting values.
			DPfCSeasonListMenu f =
				new DPfCSeasonListMenu(z_fsta);
			f.ShowDialog();

			// Any result other than OK leaves the status and the chart as they were.
			if (f.DialogResult == DialogResult.OK)
			{
				bool z_b_updateflg = false;
				// New data is needed only when the code or month differs; a name-only change is
				// just redrawn.
				if (z_fsta.SearchCode != f.StockCode 
					|| z_fsta.ContractMonth != f.ContractMonth)
				{
					z_b_updateflg = true;
				}
				// ＰＬの描画がなされている状態で変更があればＰＬグラフを外す
				if (z_b_updateflg && PLFlg)
				{
					// The PL graph is removed before the status changes, while it still matches
					// the old code.
					UnSetUpPriceModel();
				}
				// フォームステータス更新
				z_fsta.ContractMonth = f.ContractMonth;
				z_fsta.StockName = f.StockName;
				z_fsta.ReSetSearchCode(f.StockCode);
				if (z_b_updateflg)
				{
					// 現在と内容が異なる場合　全項目が変わる可能性を考慮して
					// スケール設定を初期化する
					ClearScaleProperty(33,38);
					// ClearScaleProperty has just turned the auto flags off, so this hides the
					// vertical scroll bar.
					VerticalScrollBar.Visible = z_fsta.AutoTopBottomPriceGrid;

					// ＰＬの描画がなされている状態ではＰＬグラフの初期化を行う
					if (PLFlg)
					{
						changePL(z_fsta.ContractMonth, z_fsta.TradeType, z_fsta.SearchCode);
						// Raised before ChangeChartConfigure and lowered after RequestChange,
						// bracketing the rebuild only when PL is drawn.
						ChangeChartConfigureFlg = true;
					}
				}
				// チャート設定を実施する
				ChangeChartConfigure();

				// 再描画
				if (z_b_updateflg)
				{
					// 再リクエスト
					RequestChange();
					ChangeChartConfigureFlg = false;

				}
				else
				{
					// An unchanged code and month keep the loaded data and only redraw.
					Chart.Reflect();
				}
			}
		}
		#endregion

		#region "スケール設定フォーム作成"
		/// <summary>
		/// スケール設定画面作成
		/// 季節変動習性では６セクション分のスケール値から初期値を求める
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void ChartSettingCntrol_ScaleClick(
			object sender, 
			EventArgs e
			)
		{
			DPfChartFormStatus z_fsta =
				(DPfChartFormStatus)FormStatus;
			DPfCScaleNormalMenu f = new DPfCScaleNormalMenu(z_fsta);
			if (z_fsta == null)
				return;
			// Fills the five fields from sections 33 to 38, so the dialog opens with the combined
			// range.
			GetScaleProperty();
			f.MaxLimit = mMaxLimit;
			f.MinLimit = mMinLimit;
			f.MaxPrice = mMaxPrice;
			f.MinPrice = mMinPrice;
			f.ScalePitch = mScalePitch;
			if (f.ShowDialog() == DialogResult.OK)
			{

				// フォームステータスの更新
				z_fsta.AutoTopBottomPriceGrid = f.AutoTopBottomPriceGrid;
				// The scroll bar follows the auto top-bottom choice.
				VerticalScrollBar.Visible = f.AutoTopBottomPriceGrid;
				z_fsta.MaxPrice = f.MaxPrice;
				z_fsta.MinPrice = f.MinPrice;
				z_fsta.AutoWidthPriceGrid = f.AutoWidthPriceGrid;
				z_fsta.BaseBottomFlag = f.BaseBottomFlag;
				z_fsta.ScalePitch = f.ScalePitch;
				// チャートの設定を更新
				// グリッド
				for (int i = 33; i <= 38; i++)
				{
					// The chosen values go to all six sections alike, as in SetChartProperty,
					// before Reflect redraws.
					SetScaleProperty(
						 i
						, z_fsta.AutoTopBottomPriceGrid == true ? 1 : 0
						, z_fsta.MaxPrice
						, z_fsta.MinPrice
						, z_fsta.BaseBottomFlag == true ? 1 : 0
						, z_fsta.BaseBottomFlag == true ? z_fsta.MinPrice : 0
						, z_fsta.AutoWidthPriceGrid == true ? 1 : 0
						, z_fsta.ScalePitch
						);
				}
				Chart.Reflect();
			}
			f = null;
		}
		#endregion

		#region "SetVerticalScrollBar"
		/// <summary>
		/// 縦スクロールバー設定
		/// 季節変動習性では何もしない
		/// </summary>
		protected override void SetVerticalScrollBar()
		{
		}
		#endregion

		#region スケールプロパティを取り出し求める
		/// <summary>
		/// スケールプロパティを取り出し求める
		/// ６セクション間にある最小値,最大値,リミット最小値,
		/// リミット最大値を求める
		/// </summary>
		protected void GetScaleProperty()
		{
			// Per-section values for sections 34 to 38, each compared against the running values
			// in the fields.
			double z_nowMaxPrice = 0;
			double z_nowMinPrice = 0;
			double z_nowMaxLimit = 0;
			double z_nowMinLimit = 0;

			// 先頭セクション（33）の値を初期値とする
			Chart.GetLimitPrice(33, ref mMinLimit, ref mMaxLimit);
			// Section 33 seeds every field, including the pitch, which the loop below never
			// changes.
			Chart.GetMinPrice(33, out mMinPrice);
			Chart.GetMaxPrice(33, out mMaxPrice);
			Chart.GetChartGridUnit(33, out mScalePitch);

			// Sections 34 to 38 can only widen the range: a section 33 maximum of 120 and a
			// section 35 maximum of 150 leave mMaxPrice at 150.
			for (int i = 34; i <= 38; i++)
			{
				Chart.GetLimitPrice(i, ref z_nowMinLimit, ref z_nowMaxLimit);
				Chart.GetMinPrice(i, out z_nowMinPrice);
				Chart.GetMaxPrice(i, out z_nowMaxPrice);

				if (mMaxPrice < z_nowMaxPrice)
					mMaxPrice = z_nowMaxPrice;

				if (mMinPrice > z_nowMinPrice)
					mMinPrice = z_nowMinPrice;

				if (mMaxLimit < z_nowMaxLimit)
					mMaxLimit = z_nowMaxLimit;

				if (mMinLimit > z_nowMinLimit)
					mMinLimit = z_nowMinLimit;
			}
		}
		#endregion

		//#######################################################################
		//
		//　privateメソッド
		//
		//#######################################################################
		#region "ChangedContractMonth"
		//---------------------------------------------------------------------
		// ChangedContractMonth
		//---------------------------------------------------------------------
		/// <summary>
		/// 契約月（限月）変更チェック
		/// 季節変動習性では限月の変更を行わない
		/// </summary>
		/// <returns>契約月に変更がない時FALSE</returns>
		protected override bool ChangedContractMonth()
		{
			// Always false, so the contract month is never treated as changed for this chart.
			return false;
		}
		#endregion

		#region "getNowSettingString"
		//---------------------------------------------------------------------
		// getNowSettingString
		//---------------------------------------------------------------------
		/// 現在スケール・数値・日付設定の文字列取得（印刷表示用）
		/// 季節変動習性用：表示期間（期近限月の５年前～期近限月）を返す
		protected override string getNowSettingString(bool useSpan)
		{
			string retStr = "";

			// カーソル位置
			int cursorXint;
			// 描画用有効桁数
			int chartPrecision;
			// 現値
			double nowPrice;
			// 始値
			double startPrice;
			// 高値  
			double highPrice;
			// 安値
			double lowPrice;
			// 期近フラグ
			bool nearContactFlag;
			// 一番最初に描画した足、一番最後に描画した足
			int c1, c2;

			// The returned text is built from the status's month alone, not from the values read
			// here.
			Chart.GetFourPriceValue
				(out cursorXint
				, out chartPrecision
				, out nowPrice
				, out startPrice
				, out highPrice
				, out lowPrice
				, out nearContactFlag
				, out c1
				, out c2);

			DPfChartSeasonFormStatus z_fsta = (DPfChartSeasonFormStatus)FormStatus;

			// 表示期間
			int toMonth = z_fsta.ContractMonthInt32;
			// Subtracting 500 from a year-month value goes back five years: 202406 gives 201906,
			// the lowest of the six requested months.
			int fromMonth = toMonth - 500;
			// The format splits the six digits, so 201906 and 202406 read 2019年06月～2024年06月.
			retStr = retStr + fromMonth.ToString("0000年00月") + "～" + toMonth.ToString("0000年00月");

			return retStr;
		}
		#endregion

		#region "モノクロ"
		/// <summary>
		/// モノクロチャート時の色を変更するメソッド
		/// 季節変動習性はモノクロ不要
		/// </summary>
		protected override void setChartColorMonochrome()
		{
		}
		#endregion

		#region "戻る"
		/// <summary>
		/// モノクロチャートから戻す時の色を変更するメソッド
		/// 季節変動習性はモノクロ不要
		/// </summary>
		protected override void setChartColorReturn()
		{
		}
		#endregion

		#region "現在値のＳｔｒｉｎｇデータを作成する"
		//---------------------------------------------------------------------
		// getNowPriceString
		//---------------------------------------------------------------------
		/// 現在値取得
		/// 現在値のＳｔｒｉｎｇデータを作成します　季節変動習性用
		protected override string getNowPriceString()
		{
			// No current-price text is produced for this chart.
			string retStr = "";

			return retStr;
		}
		#endregion

		#region "ClearScaleProperty" // 季節変動習性用カスタマイズ
		//---------------------------------------------------------------------
		// ClearScaleProperty
		//---------------------------------------------------------------------
		/// <summary>
		/// スケール表示設定を初期化する
		/// DPfChartFormStatus のスケール表示設定を初期化する
		/// </summary>
		/// <param name="sec1">開始セクション番号</param>
		/// <param name="sec2">終了セクション番号</param>
		protected override void ClearScaleProperty(
			int sec1, 
			int sec2
			)
		{
			// The three status flags go off, so SetChartProperty will not reapply scale values
			// until the scale dialog sets an auto flag again.
			DPfChartFormStatus z_fsta =
				(DPfChartFormStatus)FormStatus;

			// フォームステータスを初期値に
			z_fsta.AutoTopBottomPriceGrid = false;
			z_fsta.AutoWidthPriceGrid = false;
			z_fsta.BaseBottomFlag = false;

			// プロパティにデフォルト値をセットする
			for (int i = sec1; i <= sec2; i++)
			{
				// Covers sec1 through sec2 inclusive and does nothing when sec1 is greater than
				// sec2; each section's max-min, base price and grid unit usage are set to 0.
				Chart.SetUseChartMaxMinPrice(i, 0);
				Chart.SetUseChartBasePrice2(i, 0);
				Chart.SetUseChartGridUnit2(i, 0);
			}
		}
		#endregion
	}
	#endregion
}
