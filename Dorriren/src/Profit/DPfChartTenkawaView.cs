/*
 * Shows the Tenkawa chart: a candle chart of the near contract month plus four-price data for the
 * stock with no month and for each month listed in CONTRACT_INFO. InitializeTenkawaChart reloads
 * that month list from the user MDB at construction, when the stock dialog picks a new search
 * code, and whenever ChangedContractMonth is called. CreateRequestContext turns the list into one
 * request per month. Scale settings apply to section 1 only, both in SetChartProperty and in the
 * scale dialog. Monochrome mode saves six line settings of chart item 119 before changing them,
 * and setChartColorReturn writes them back and clears the saved flag.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using Dorriren.Core;
using AxEvvaNix;

namespace Dorriren.Profit
{
	#region "DPfChartTenkawaView class"
	/// <summary>
	/// DPfChartTenkawaView クラス
	/// 天河サヤ線チャートの表示クラス 
	/// 抽出しコードを変更すると、限月情報を含んだ指数関数の為
	/// インスタンスごと変更するのが自然だと思うが。
	/// ここでは不都合がある為初期化する
	/// </summary>
	public class DPfChartTenkawaView : DPfChartView, IPrintable, IColorChangeable
	{

		//#######################################################################
		//
		//　メンバー変数宣言
		//
		//#######################################################################
		#region "メンバー変数宣言"
		private double mMaxPrice = 0; // DPfCScaleNormalMenuに渡す為　スケール値を保持
		/// <summary>
		/// GetScaleProperty fills all five scale fields straight from section 1, without merging
		/// sections.
		/// </summary>
		private double mMinPrice = 0; // DPfCScaleNormalMenuに渡す為　スケール値を保持
		private double mMaxLimit = 0; // DPfCScaleNormalMenuに渡す為　グラフ最大値を保持
		private double mMinLimit = 0; // DPfCScaleNormalMenuに渡す為　グラフ最小値を保持
		private double mScalePitch = 0; // DPfCScaleNormalMenuに渡す為　スケール刻みを保持
		/// <summary>
		/// Contract months as integers, in CONTRACT_INFO's contract_month order; each one becomes a
		/// DESIGNATE request.
		/// </summary>
		private ArrayList mContractMonthList = new ArrayList();
		/// <summary>
		/// True from the moment setChartColorMonochrome saves the settings until
		/// setChartColorReturn restores them, so a second monochrome call does not overwrite the
		/// saved originals.
		/// </summary>
		private bool colorGetFlag = false; // モノクロ変更前の色を取得済みかどうか
		/// <summary>
		/// Indexed i * 7 + j; with i only ever 0 and j from 0 to 5, slots 0 to 5 hold the saved
		/// settings.
		/// </summary>
		private beforeColorSetting[] befcolor = new beforeColorSetting[14]; // モノクロ変更前の色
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
		/// 	DPfChartTenkawaView クラスの初期化
		/// </summary>
		/// <param name="fstatus">フォームステータス</param>
		public DPfChartTenkawaView(DPfChartTenkawaFormStatus fstatus)
			: base(fstatus, true, false, false, "天河サヤ線")
		{
			// The month list is loaded here, before any request is created.
			InitializeTenkawaChart();
		}

		/// <summary>
		/// 初期化API
		/// </summary>
		private void InitializeTenkawaChart()
		{
			DPfChartTenkawaFormStatus fsta = (DPfChartTenkawaFormStatus)FormStatus;

			// MDB構造上の限月に関しての不都合に対処する為の措置
			// ＭＤＢのCONTRACT_INFOの情報から限月を取得する
			mContractMonthList.Clear();
			try
			{
				OleDbConnection cn = DSystemStatus.Instance.ADOConnectUserMDB();

				OleDbCommand cm = cn.CreateCommand();
				cm.CommandText = @"SELECT * FROM CONTRACT_INFO " +
					"WHERE stock_code = ? " +
					"ORDER BY contract_month";
				// A null stock code is sent as an empty string, so the parameter is never null.
				cm.Parameters.AddWithValue("stock_code", fsta.StockCode == null ? "" : fsta.StockCode);
				OleDbDataReader rd = cm.ExecuteReader();

				// Rows with a null month are skipped, and the others are parsed from text with
				// Convert.ToInt32.
				while(rd.Read())
				{
					int zOrdinal = rd.GetOrdinal("contract_month");
					if(!rd.IsDBNull(zOrdinal))
					{
						int contactMonnth =
							System.Convert.ToInt32(rd.GetString(zOrdinal));
						mContractMonthList.Add(contactMonnth);
					}
				}
				rd.Close();

				cn.Close();
			}
			catch(System.Data.OleDb.OleDbException ex)
			{
				// Only OleDbException is caught here; the list then holds whatever months were
				// read before the error, since it was cleared first.
				DSystemStatus.Instance.ErrorExitSystem(ex);
			}
		}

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
			DPfChartFormStatus z_fsta = (DPfChartFormStatus)FormStatus;

			// The chart type is set back to candles on every property pass.
			z_fsta.ChartType = DConstChartParameter.VIEW_TYPE.TENKAWA_CANDLE;

			DConstChartParameter.CONTRACT_TYPE contractType = z_fsta.ContractType;
			// The base settings are applied as if for the near month, then the saved contract type
			// is restored, so the status keeps its own type afterwards.
			z_fsta.ContractType = DConstChartParameter.CONTRACT_TYPE.NEAR;

			base.SetChartProperty();
			z_fsta.ContractType = contractType;        // 契約タイプ復帰です。
			// スケール値の設定
			if (z_fsta.AutoTopBottomPriceGrid || z_fsta.AutoWidthPriceGrid)
			{
				// Only section 1 gets scale values, and only when an auto flag is set.
				SetScaleProperty(
					1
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
		#endregion

		//---------------------------------------------------------------------
		// SetIndicatorProperty
		//---------------------------------------------------------------------
		/// <summary>
		/// テクニカルパラメータを設定する
		/// </summary>
		/// 天河サヤ線用
		protected override void SetIndicatorProperty()
		{
			DPfChartFormStatus z_fsta =
				(DPfChartFormStatus)FormStatus;

			// With no interface, or on the first screen, no indicator is set up.
			if (z_fsta.ChartInterface == null)
				return;

			// 初回起動時ならリターン
			if (z_fsta.ScreenType == DConstFormStatus.SCREEN_TYPE.FIRST)
				return;

			// テクニカル指標
			if (z_fsta.IndicatorParameter1 != null)
				SetIndicatorProperty(
					DConstChartParameter.SECTION.ASHI3
					, z_fsta.IndicatorParameter1);

			// テクニカルパラメータを設定
			Chart.PutTechnicalParameter((Int16)(DConstChartParameter.TYPE.BAR)
							, (Int16)(DConstChartParameter.STYLE.NONE)
							, 0, 0, 0, 0, 0
							);
			// The BAR parameters are put and the chart redrawn before the TENKAWA parameters are
			// put; no Reflect follows the second call here.
			Chart.Reflect();
			Chart.PutTechnicalParameter((Int16)(DConstChartParameter.TYPE.TENKAWA)
							, (Int16)(DConstChartParameter.STYLE.NONE)
							, 0, 0, 0, 0, 0
							);
		}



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
		protected override void CreateRequestContext(
			ArrayList requestContextArray
			)
		{
			DPfChartTenkawaFormStatus fsta =
				(DPfChartTenkawaFormStatus)FormStatus;

			// 上から追加された順に requestContextArray にリクエストを追加する
			DRequestContext z_rq1 = null;	

			// Four-price requests are gathered here and added only if all succeed; the exchange
			// request in z_rq1 is appended separately.
			ArrayList z_retArray = new ArrayList();
			bool ret = true;	// 成功時 TRUE

			// Changes raised inside the view add no requests.
			if(InnerFactorRequest)
			{
				return;
			}

			// 単位モードリクエストの場合は単位モード用のリクエストだけにする
			if(UnitModeRequest)
			{
				//【単位指定単価】

				// 単位指定銘柄情報取得
				z_rq1 = CreateExchangeRequestContext(
					fsta.UnitMagnificationStockCode);
				// Unit-mode requests build only the exchange request; when it fails nothing is
				// added.
				if(z_rq1 == null)
					return;
			}
			else
			{
				// 足種に応じて期近のリクエストを作成する
				DConstChartParameter.CONTRACT_TYPE z_con;
				// Each listed bar type builds a near-month request; a type outside the list skips
				// it, since there is no default case.
				switch (GetAshiType())
				{
					case (DConstChartParameter.FOUR_PRICE_TYPE.MIN1):
					case (DConstChartParameter.FOUR_PRICE_TYPE.MIN5):
					case (DConstChartParameter.FOUR_PRICE_TYPE.MIN15):
					case (DConstChartParameter.FOUR_PRICE_TYPE.MIN30):
					case (DConstChartParameter.FOUR_PRICE_TYPE.HOUR1):
					case (DConstChartParameter.FOUR_PRICE_TYPE.HOUR2):
					case (DConstChartParameter.FOUR_PRICE_TYPE.HOUR4):
					case (DConstChartParameter.FOUR_PRICE_TYPE.SETSU1):
					case (DConstChartParameter.FOUR_PRICE_TYPE.DAY1):
					case (DConstChartParameter.FOUR_PRICE_TYPE.WEEK1):
					case (DConstChartParameter.FOUR_PRICE_TYPE.MONTH1):
						{
							// ContractType is switched to NEAR only while this request is made,
							// then restored.
							z_con = fsta.ContractType;
							fsta.ContractType = DConstChartParameter.CONTRACT_TYPE.NEAR;

							DRequestContext z_r2;
							// This request alone uses the search code; the others use StockCode.
							z_r2 = CreateFourPriceRequestContext(
								fsta.SearchCode, 
								fsta.ContractMonth, 
								fsta.ContractType,
								false,
								true
								);
							fsta.ContractType = z_con;

							if (z_r2 != null)
							{
								z_retArray.Add(z_r2); 
							}
							else
							{
								// A failed near request marks the set as failed, but the remaining
								// requests are still built.
								ret = false;
							}								
							break;
						}
				}

				// 限月なしのリクエスト
				DRequestContext zRc = CreateFourPriceRequestContext(
					fsta.StockCode,
					"0",
					DConstChartParameter.CONTRACT_TYPE.ALL,
					false,    
					true
					);
				// Month "0" with type ALL gives the no-month request; a failure marks the set as
				// failed.
				if(zRc != null)
				{
					z_retArray.Add(zRc); 
				}
				else
				{
					ret = false;
				}	

				// 各限月のリクエスト
				foreach(int monthno in mContractMonthList)
				{
					DRequestContext z_r1;

					// One DESIGNATE request for each listed month: with months 202404 and 202406,
					// two requests follow the no-month one.
					z_r1 = CreateFourPriceRequestContext(
						fsta.StockCode,
						monthno.ToString(),
						DConstChartParameter.CONTRACT_TYPE.DESIGNATE,
						true,
						true
						);
					if(z_r1 != null)
					{
						z_retArray.Add(z_r1); 
					}
					else
					{
						ret = false;
						// The first failed month stops the loop.
						break;
					}								
				}

				// 単位モード用のリクエストを作成し、一つ追加する
				if(fsta.UnitMode)
				{
					//【単位指定単価】
					// 単位指定銘柄情報取得
					z_rq1 = CreateExchangeRequestContext(
						fsta.UnitMagnificationStockCode);

					// When unit mode is on and its exchange request fails, the method returns
					// before adding any of the four-price requests.
					if(z_rq1 == null)
						return;
				}
			}
			// 全てのリクエストの作成に成功した場合のみ追加する
			if(ret)
			{
				// Order in the caller's list: near month, no month, then each listed month, with
				// the exchange request last.
				requestContextArray.AddRange(z_retArray);
			}
			if(z_rq1 != null)
			{
				requestContextArray.Add(z_rq1);
			}
		}
		#endregion

		#region "GetLastDateSQLString"
		//---------------------------------------------------------------------
		// GetLastDateSQLString
		//---------------------------------------------------------------------
		/// <summary>
		///　銘柄情報取得最終取引時間SQL文作成
		/// 天河サヤ線専用日付取得用文字列を作成
		/// 天河サヤ線は、限月指定、期近、限月無しがあるので個別に作成する
		/// </summary>
		/// <param name="req">リクエストコンテキスト</param>
		/// <returns>作成したＳＱＬ文</returns>
		protected override string GetLastDateSQLString(DRequestContext req)
		{
			if (req is DChartFourPriceRequestContext)
			{
				DChartFourPriceRequestContext z_rqr =
					(DChartFourPriceRequestContext)req;

				// ALL requests use the base query, DESIGNATE adds a contract_month filter, and any
				// other type, such as NEAR, filters on code, price type and contract type only.
				if (z_rqr.ContractType == DConstChartParameter.CONTRACT_TYPE.ALL)
				{
					// 限月なし場合、基底クラスの実行で良い
					return base.GetLastDateSQLString(z_rqr);
				}
				else
				{
					//  最終取引時間
					string z_sql;
					// Row 0 is the maintenance update time and row 1 the newest occur_time with
					// delete_flag other than 1; ordering by rno returns them in that order.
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
						"' ";
					if (z_rqr.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE)
						z_sql += "And contract_month = " + z_rqr.ContractMonth + " ";
					z_sql +=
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
			// Null gives an empty string, and each single quote is doubled for the quoted literal.
			return value == null ? "" : value.Replace("'", "''");
		}
		#endregion

		#region "銘柄変更フォーム作成"
		/// <summary>
		/// 天河サヤ線の銘柄変更フォーム作成
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void ChartSettingCntrol_StockMenuClick(
			object sender, 
			EventArgs e
			)
		{
			DPfChartTenkawaFormStatus z_fsta =
				(DPfChartTenkawaFormStatus)FormStatus;

			DPfCTenkawaListMenu f =
				new DPfCTenkawaListMenu(z_fsta);
			f.ShowDialog();

			// OKの場合のみ処理する
			if (f.DialogResult == DialogResult.OK)
			{
				bool z_b_updateflg = false;
				// Only a change of search code counts; other picks just update the status and
				// redraw.
				if (z_fsta.SearchCode != f.SearchCode)
				{
					z_b_updateflg = true;
				}
				// ＰＬの描画がなされている状態で変更があればＰＬグラフを外す
				if (z_b_updateflg && PLFlg)
				{
					UnSetUpPriceModel();
				}

				// フォームステータス更新
				z_fsta.ContractMonth = "0";        // 限月なしです。
				// The contract month was just set to 0, so every pick leaves the status without a
				// month.
				z_fsta.StockName = f.StockName;
				z_fsta.TradeType = f.TradeType;
				// StockCode is set before InitializeTenkawaChart below, which reads it to reload
				// the month list.
				z_fsta.StockCode = f.StockCode;
				z_fsta.ReSetSearchCode(f.SearchCode);

				if (z_b_updateflg)
				{
					// Reloads the months for the new StockCode before new requests are built.
					InitializeTenkawaChart();
					// 現在と内容が異なる場合　全項目が変わる可能性を考慮して
					// スケール設定を初期化する
					ClearScaleProperty(1,0);
					// After ClearScaleProperty is called with 1 and 0, the scroll bar follows the
					// auto top-bottom flag.
					VerticalScrollBar.Visible = z_fsta.AutoTopBottomPriceGrid;

					// ＰＬの描画がなされている状態ではＰＬグラフの初期化を行う
					if (PLFlg)
					{
						changePL(z_fsta.ContractMonth, z_fsta.TradeType, z_fsta.SearchCode);
						// Raised before ChangeChartConfigure and lowered after RequestChange, only
						// when PL is drawn.
						ChangeChartConfigureFlg = true;
					}
					// チャート設定を実施する
					ChangeChartConfigure();

					// 再リクエスト
					RequestChange();
					ChangeChartConfigureFlg = false;

				}
				else
				{
					// An unchanged search code keeps the loaded data and only redraws.
					Chart.Reflect();
				}
			}
		}
		#endregion

		#region "スケール設定フォーム作成"
		/// <summary>
		/// スケール設定画面作成
		/// 天河サヤ線ではセクション１のスケール値を初期値とする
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
			// Fills the dialog's starting values from section 1.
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
				// Scroll bar visibility follows the auto top-bottom choice.
				VerticalScrollBar.Visible = f.AutoTopBottomPriceGrid;
				z_fsta.MaxPrice = f.MaxPrice;
				z_fsta.MinPrice = f.MinPrice;
				z_fsta.AutoWidthPriceGrid = f.AutoWidthPriceGrid;
				z_fsta.BaseBottomFlag = f.BaseBottomFlag;
				z_fsta.ScalePitch = f.ScalePitch;
				// チャートの設定を更新
				// グリッド
				SetScaleProperty(
							  1
							, z_fsta.AutoTopBottomPriceGrid == true ? 1 : 0
							, z_fsta.MaxPrice
							, z_fsta.MinPrice
							, z_fsta.BaseBottomFlag == true ? 1 : 0
							, z_fsta.BaseBottomFlag == true ? z_fsta.MinPrice : 0
							, z_fsta.AutoWidthPriceGrid == true ? 1 : 0
							, z_fsta.ScalePitch
					);
				// Section 1 has just received the new values, and Reflect redraws with them.
				Chart.Reflect();
			}
			f = null;

		}

		#endregion

		#region スケールプロパティを取り出し求める
		/// <summary>
		/// スケールプロパティを取り出し求める
		/// セクション１の最小・最大・リミット・目盛りを取得する
		/// </summary>
		protected void GetScaleProperty()
		{
			// Reads section 1 directly into the fields; no other section is consulted.
			Chart.GetLimitPrice(1, ref mMinLimit, ref mMaxLimit);
			Chart.GetMinPrice(1, out mMinPrice);
			Chart.GetMaxPrice(1, out mMaxPrice);
			Chart.GetChartGridUnit(1, out mScalePitch);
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
		/// 天河サヤ線では限月をMDBから取り直す
		/// </summary>
		/// <returns>常にTRUE</returns>
		protected override bool ChangedContractMonth()
		{
			// MDB構造上の限月に関しての不都合に対処する為の措置
			//■限月取り直し
			InitializeTenkawaChart();
			// Always true, after the month list has been reloaded from CONTRACT_INFO.
			return true;
		}
		#endregion

		#region "getNowSettingString"
		//---------------------------------------------------------------------
		// getNowSettingString
		//---------------------------------------------------------------------
		/// 現在スケール・数値・日付設定の文字列取得（印刷表示用）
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

			// The values are read into locals, and the returned text stays empty.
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

			DPfChartTenkawaFormStatus z_fsta = (DPfChartTenkawaFormStatus)FormStatus;

			return retStr;
		}
		#endregion

		#region "モノクロ"
		/// <summary>
		/// モノクロチャート時の色を変更するメソッド
		/// </summary>
		protected override void setChartColorMonochrome()
		{
			int mfore, mback;
			short mltype, mlsize;
			DPfChartTenkawaFormStatus z_fsta =
				(DPfChartTenkawaFormStatus)FormStatus;

			//  色設定未実行の場合の為に数値を取得
			if (!colorGetFlag)
			{

				// Only i = 0 is walked, covering line indexes 0 to 5 of chart item 119.
				for (short i = (short)0; i < (short)1; i++)
				{
					for (short j = (short)0; j < (short)6; j++)
					{
						// Each line's current colours, line type and size are saved before the
						// line is changed.
						Chart.GetLineColor(119, i, j, out mfore, out mback, out mltype, out mlsize);
						befcolor[i * 7 + j].mid = 119;
						befcolor[i * 7 + j].mtype = i;
						befcolor[i * 7 + j].mcnt = j;
						befcolor[i * 7 + j].mfore = mfore;
						befcolor[i * 7 + j].mback = mback;
						befcolor[i * 7 + j].mltype = mltype;
						befcolor[i * 7 + j].mlsize = mlsize;

						if (j == 0)
						{
							Chart.SetLineColor(119, i, j, mfore, mback, (short)j, (short)(mlsize + 1));
						}
						else
						{
							Chart.SetLineColor(119, i, j, mfore, mback, (short)j, mlsize);
						}
					}
				}

				// Set once saving is done, so later calls leave the saved settings alone.
				colorGetFlag = true;
			}
		}
		#endregion

		#region "戻る"
		/// <summary>
		/// モノクロチャートから戻す時の色を変更するメソッド
		///  色を、元々の設定に戻す為のメソッド
		/// </summary>
		protected override void setChartColorReturn()
		{
			// Does nothing unless monochrome settings were saved.
			if (colorGetFlag)
			{

				for (short i = (short)0; i < (short)1; i++)
				{
					for (short j = (short)0; j < (short)6; j++)
					{
						beforeColorSetting b = befcolor[i * 7 + j];
						// Writes back the saved values for the same six lines.
						Chart.SetLineColor(b.mid, b.mtype, b.mcnt, b.mfore, b.mback, b.mltype, b.mlsize);
					}
				}
				Chart.Reflect();
				// Cleared so the next monochrome switch saves fresh settings.
				colorGetFlag = false;
			}
		}
		#endregion

		#region "現在値のＳｔｒｉｎｇデータを作成する"
		//---------------------------------------------------------------------
		// getNowPriceString
		//---------------------------------------------------------------------
		/// 現在値取得
		/// 現在値のＳｔｒｉｎｇデータを作成します　天河サヤ線用
		protected override string getNowPriceString()
		{
			// No current-price text is produced for this chart.
			string retStr = "";

			return retStr;
		}
		#endregion
	}
	#endregion
}
