/*
 * Drives a chart window that sets two instruments side by side. Each instrument is given by a
 * search code, a contract type and a contract month, and the window shows them in one of four view
 * types: a single saya series, both instruments on one pane, both on two stacked panes, or both on
 * one pane with a saya bar. Settings flow from the form status into the chart control.
 * SetChartInterface and SetChartPropertyChartType push the configuration, SetChartProperty applies
 * the price scales, and CreateRequestContext builds the data requests. SetChartProperty also picks
 * the chart section pair kept in mSec1 and mSec2, and scrolling, the scale dialogs and scale
 * clearing all reuse that pair. The dialog handlers copy the user's choices back into the form
 * status, then either request fresh data or only redraw.
 */
namespace Dorriren.Profit
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;

	using Dorriren.Core;

	/// <summary>
	/// Holds state that several overrides share: the colour-save flag and arrays used by the
	/// monochrome pair, scratch scale values that GetScaleProperty fills and the scale dialogs
	/// read, and the two section numbers.
	/// </summary>
	public class DPfChartSayaView : DPfChartView
	{
		/// <summary>
		/// 色取得フラグ
		/// </summary>
		private bool colorGetFlag = false;
		/// <summary>
		/// 色取得用1
		/// </summary>
		private beforeColorSetting[] befcolorCP = new DPfChartView.beforeColorSetting[14];
		/// <summary>
		/// 色取得用2
		/// </summary>
		private beforeColorSetting[] befcolorS2 = new DPfChartView.beforeColorSetting[14];

		/// <summary>
		/// Scratch price range for one section, or for the merged range of sections 1 and 2. Either
		/// GetScaleProperty overload fills it and the scale dialogs copy it in. MaxMinScroll does
		/// not use it and reads the chart directly.
		/// </summary>
		private double						mMaxPrice       = 0;
        private double                      mMinPrice       = 0;

		/// <summary>
		/// Section 2 values read only by the parameterless GetScaleProperty, which widens mMaxPrice
		/// and mMinPrice with them.
		/// </summary>
		private double						mMaxPriceCP     = 0;
        private double                      mMinPriceCP     = 0;

		/// <summary>
		/// Limit range read together with the price range. Both overloads pass it by ref, so the
		/// values already held go in as the starting values.
		/// </summary>
		private double						mMaxLimit       = 0;
		private double                      mMinLimit       = 0;
		
		/// <summary>
		/// Section 2 limits used only to widen mMaxLimit and mMinLimit in the parameterless
		/// GetScaleProperty.
		/// </summary>
		private double						mMaxLimitCP		= 0;
		private double                      mMinLimitCP     = 0;
		
		/// <summary>
		/// Grid pitch read from the chart. The parameterless overload takes it from section 1 only.
		/// </summary>
		private double						mScalePitch     = 0;
		
		/// <summary>
		/// Chart section numbers for the first and second instrument. SetChartProperty sets them to
		/// 1 and 2, or to 17 and 18 for SAYA_TWOVIEW. Scrolling, scroll-bar setup, the scale dialog
		/// and ClearScaleProperty all use the stored pair, so SetChartProperty must have run for
		/// the current view type before them.
		/// </summary>
		private int	mSec1		= 1;
		private int mSec2		= 2;

		// --------------------------------------------------------------
		#region [Constracter Destracter]

		public DPfChartSayaView(DPfChartSayaFormStatus fstatus)
			: base(fstatus, true, false, true, "サヤチャート")
		{
		}
		#endregion

		// --------------------------------------------------------------
		// チャート初期化インターフェースの初期化
		// --------------------------------------------------------------
		protected override void SetChartInterface()
		{
			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;

			// This chain gives default values for the two Ashi flags from the contract types
			// alone. Both DESIGNATE sets AshiUnderDay only, neither DESIGNATE sets AshiOverDay
			// only, and a mix clears both. The switch below overrides the default only when
			// TradeType, and then TradeType2 in the nested switch, match a listed code. An
			// unlisted code on either side keeps this default.
			if (formStatus.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE && 
				formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
			{
				formStatus.ChartInterface.AshiUnderDay = true;
				formStatus.ChartInterface.AshiOverDay = false;
			}
			else if (formStatus.ContractType != DConstChartParameter.CONTRACT_TYPE.DESIGNATE && 
				formStatus.ContractType2 != DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
			{
				formStatus.ChartInterface.AshiUnderDay = false;
				formStatus.ChartInterface.AshiOverDay = true;
			}
			else 
			{
				formStatus.ChartInterface.AshiUnderDay = false;
				formStatus.ChartInterface.AshiOverDay = false;
			}

			switch(formStatus.TradeType)
			{
				// When the first instrument is in this group, a DESIGNATE first contract sets
				// AshiUnderDay only if the second is also in this group with DESIGNATE, or is any
				// GR index code. A non-DESIGNATE first contract sets AshiOverDay unless the second
				// is a GZAR or GKAI group code with DESIGNATE, which clears both flags.
				case "GZAR":
				case "GITA":
				case "GAZAR":
					// 原資産限月取引
					if (formStatus.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
					{
						// Example: TradeType "GZAR" with DESIGNATE and TradeType2 "GKAI" clears
						// both flags whatever ContractType2 holds, because the two branches of
						// that case set the same values.
						switch(formStatus.TradeType2)
						{
							case "GZAR":
							case "GITA":
							case "GAZAR":
								// 原資産限月取引
								if (formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
								{
									formStatus.ChartInterface.AshiUnderDay = true;
									formStatus.ChartInterface.AshiOverDay = false;
								}
								else 
								{
									formStatus.ChartInterface.AshiUnderDay = false;
									formStatus.ChartInterface.AshiOverDay = false;
								}
								break;
							case "GKAI":
							case "GRKAI":
								// 先物限月取引
								if (formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
								{
									formStatus.ChartInterface.AshiUnderDay = false;
									formStatus.ChartInterface.AshiOverDay = false;
								}
								else 
								{
									formStatus.ChartInterface.AshiUnderDay = false;
									formStatus.ChartInterface.AshiOverDay = false;
								}
								break;
							case "GGEN":
							case "GIDX":
							case "GYEN":
							case "GNYEN":
							case "GGENI":
							case "GGENK":
							case "GGENKI":
								// オプション
								formStatus.ChartInterface.AshiUnderDay = false;
								formStatus.ChartInterface.AshiOverDay = false;
								break;
							case "GRGEN":
							case "GRIDX":
							case "GRYEN":
							case "GRNYEN":
							case "GRGENI":
							case "GRGENK":
							case "GRGENKI":
							case "GRCLICK":
								// 指数限月取引（個別株の場合以外）
								formStatus.ChartInterface.AshiUnderDay = true;
								formStatus.ChartInterface.AshiOverDay = false;
								break;
						}
					}
					else 
					{
						// First contract is not DESIGNATE. Only a DESIGNATE second contract of the
						// GZAR or GKAI groups clears both flags. Every other listed second code
						// sets AshiOverDay alone.
						switch(formStatus.TradeType2)
						{
							case "GZAR":
							case "GITA":
							case "GAZAR":
								// 原資産限月取引
								if (formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
								{
									formStatus.ChartInterface.AshiUnderDay = false;
									formStatus.ChartInterface.AshiOverDay = false;
								}
								else 
								{
									formStatus.ChartInterface.AshiUnderDay = false;
									formStatus.ChartInterface.AshiOverDay = true;
								}
								break;
							case "GKAI":
							case "GRKAI":
								// 先物限月取引
								if (formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
								{
									formStatus.ChartInterface.AshiUnderDay = false;
									formStatus.ChartInterface.AshiOverDay = false;
								}
								else 
								{
									formStatus.ChartInterface.AshiUnderDay = false;
									formStatus.ChartInterface.AshiOverDay = true;
								}
								break;
							case "GGEN":
							case "GIDX":
							case "GYEN":
							case "GNYEN":
							case "GGENI":
							case "GGENK":
							case "GGENKI":
								// オプション
								formStatus.ChartInterface.AshiUnderDay = false;
								formStatus.ChartInterface.AshiOverDay = true;
								break;
							case "GRGEN":
							// GRYEN is listed here as in the other branches.
							case "GRYEN":
							case "GRIDX":
							case "GRNYEN":
							case "GRGENI":
							case "GRGENK":
							case "GRGENKI":
							case "GRCLICK":
								// 指数限月取引（個別株の場合以外）
								formStatus.ChartInterface.AshiUnderDay = false;
								formStatus.ChartInterface.AshiOverDay = true;
								break;
						}
					}
					break;
				// For the GKAI group, a DESIGNATE first contract clears both flags for every
				// listed second code. Otherwise the outcome matches the non-DESIGNATE branch of
				// the GZAR group.
				case "GKAI":
				case "GRKAI":
					// 先物限月取引
					if (formStatus.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
					{
						switch(formStatus.TradeType2)
						{
							case "GZAR":
							case "GITA":
							case "GAZAR":
								// 原資産限月取引
								if (formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
								{
									formStatus.ChartInterface.AshiUnderDay = false;
									formStatus.ChartInterface.AshiOverDay = false;
								}
								else 
								{
									formStatus.ChartInterface.AshiUnderDay = false;
									formStatus.ChartInterface.AshiOverDay = false;
								}
								break;
							case "GKAI":
							case "GRKAI":
								// 先物限月取引
								if (formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
								{
									formStatus.ChartInterface.AshiUnderDay = false;
									formStatus.ChartInterface.AshiOverDay = false;
								}
								else 
								{
									formStatus.ChartInterface.AshiUnderDay = false;
									formStatus.ChartInterface.AshiOverDay = false;
								}
								break;
							case "GGEN":
							case "GIDX":
							case "GYEN":
							case "GNYEN":
							case "GGENI":
							case "GGENK":
							case "GGENKI":
								// オプション
								formStatus.ChartInterface.AshiUnderDay = false;
								formStatus.ChartInterface.AshiOverDay = false;
								break;
							case "GRGEN":
							case "GRIDX":
							case "GRYEN":
							case "GRNYEN":
							case "GRGENI":
							case "GRGENK":
							case "GRGENKI":
							case "GRCLICK":
								// 指数限月取引（個別株の場合以外）
								formStatus.ChartInterface.AshiUnderDay = false;
								formStatus.ChartInterface.AshiOverDay = false;
								break;
						}
					}
					else 
					{
						switch(formStatus.TradeType2)
						{
							case "GZAR":
							case "GITA":
							case "GAZAR":
								// 原資産限月取引
								if (formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
								{
									formStatus.ChartInterface.AshiUnderDay = false;
									formStatus.ChartInterface.AshiOverDay = false;
								}
								else 
								{
									formStatus.ChartInterface.AshiUnderDay = false;
									formStatus.ChartInterface.AshiOverDay = true;
								}
								break;
							case "GKAI":
							case "GRKAI":
								// 先物限月取引
								if (formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
								{
									formStatus.ChartInterface.AshiUnderDay = false;
									formStatus.ChartInterface.AshiOverDay = false;
								}
								else 
								{
									formStatus.ChartInterface.AshiUnderDay = false;
									formStatus.ChartInterface.AshiOverDay = true;
								}
								break;
							case "GGEN":
							case "GIDX":
							case "GYEN":
							case "GNYEN":
							case "GGENI":
							case "GGENK":
							case "GGENKI":
								// オプション
								formStatus.ChartInterface.AshiUnderDay = false;
								formStatus.ChartInterface.AshiOverDay = true;
								break;
							case "GRGEN":
							case "GRIDX":
							case "GRYEN":
							case "GRNYEN":
							case "GRGENI":
							case "GRGENK":
							case "GRGENKI":
							case "GRCLICK":
								// 指数限月取引（個別株の場合以外）
								formStatus.ChartInterface.AshiUnderDay = false;
								formStatus.ChartInterface.AshiOverDay = true;
								break;
						}
					}
					break;
				// The option group does not check the first contract type. The second instrument
				// decides: a GZAR or GKAI code with DESIGNATE clears both flags, and every other
				// listed code sets AshiOverDay only.
				case "GGEN":
				case "GIDX":
				case "GYEN":
				case "GNYEN":
				case "GGENI":
				case "GGENK":
				case "GGENKI":
					// オプション取引
					switch(formStatus.TradeType2)
					{
						case "GZAR":
						case "GITA":
						case "GAZAR":
							// 原資産限月取引
							if (formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
							{
								formStatus.ChartInterface.AshiUnderDay = false;
								formStatus.ChartInterface.AshiOverDay = false;
							}
							else 
							{
								formStatus.ChartInterface.AshiUnderDay = false;
								formStatus.ChartInterface.AshiOverDay = true;
							}
							break;
						case "GKAI":
						case "GRKAI":
							// 先物限月取引
							if (formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
							{
								formStatus.ChartInterface.AshiUnderDay = false;
								formStatus.ChartInterface.AshiOverDay = false;
							}
							else 
							{
								formStatus.ChartInterface.AshiUnderDay = false;
								formStatus.ChartInterface.AshiOverDay = true;
							}
							break;
						case "GGEN":
						case "GIDX":
						case "GYEN":
						case "GNYEN":
						case "GGENI":
						case "GGENK":
						case "GGENKI":
							// オプション
							formStatus.ChartInterface.AshiUnderDay = false;
							formStatus.ChartInterface.AshiOverDay = true;
							break;
						case "GRGEN":
						case "GRIDX":
						case "GRYEN":
						case "GRNYEN":
						case "GRGENI":
						case "GRGENK":
						case "GRGENKI":
						case "GRCLICK":
							// 指数限月取引（個別株の場合以外）
							formStatus.ChartInterface.AshiUnderDay = false;
							formStatus.ChartInterface.AshiOverDay = true;
							break;
					}
					break;
				// The GR index group also ignores the first contract type. Example: a second
				// "GZAR" with DESIGNATE sets AshiUnderDay only, a second "GKAI" with DESIGNATE
				// clears both flags, and a second code from this same group sets both flags true.
				case "GRGEN":
				case "GRIDX":
				case "GRYEN":
				case "GRNYEN":
				case "GRGENI":
				case "GRGENK":
				case "GRGENKI":
				case "GRCLICK":
					// 指数
					switch(formStatus.TradeType2)
					{
						case "GZAR":
						case "GITA":
						case "GAZAR":
							// 原資産限月取引
							if (formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
							{
								formStatus.ChartInterface.AshiUnderDay = true;
								formStatus.ChartInterface.AshiOverDay = false;
							}
							else 
							{
								formStatus.ChartInterface.AshiUnderDay = false;
								formStatus.ChartInterface.AshiOverDay = true;
							}
							break;
						case "GKAI":
						case "GRKAI":
							// 先物限月取引
							if (formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
							{
								formStatus.ChartInterface.AshiUnderDay = false;
								formStatus.ChartInterface.AshiOverDay = false;
							}
							else 
							{
								formStatus.ChartInterface.AshiUnderDay = false;
								formStatus.ChartInterface.AshiOverDay = true;
							}
							break;
						case "GGEN":
						case "GIDX":
						case "GYEN":
						case "GNYEN":
						case "GGENI":
						case "GGENK":
						case "GGENKI":
							// オプション
							formStatus.ChartInterface.AshiUnderDay = false;
							formStatus.ChartInterface.AshiOverDay = true;
							break;
						case "GRGEN":
						case "GRIDX":
						case "GRYEN":
						case "GRNYEN":
						case "GRGENI":
						case "GRGENK":
						case "GRGENKI":
						case "GRCLICK":
							// 指数限月取引（個別株の場合以外）
							formStatus.ChartInterface.AshiUnderDay = true;
							formStatus.ChartInterface.AshiOverDay = true;
							break;
					}
					break;
			}

			// Average bars, date mode, chart-plus, data list, indicators and explanation mode
			// apply only to a single spread series. The two-instrument views turn them off,
			// Indicator included.
			switch(formStatus.SayaViewType)
			{
				case DConstChartParameter.VIEW_TYPE.SAYA_CANDLE:
					formStatus.ChartInterface.ChartTypeAverage = true;			// 平均足
					formStatus.ChartInterface.DateMode = true;					// 日足モード
					formStatus.ChartInterface.ChartPlus = true;					// チャート＋情報エリア
					formStatus.ChartInterface.DataList = true;					// データリスト
					formStatus.ChartInterface.Indicator = true;					// インジケータ
					formStatus.ChartInterface.ExplanatoryMode = true;			// 説明モード
					break;

				case DConstChartParameter.VIEW_TYPE.SAYA_SAMEVIEW:
				case DConstChartParameter.VIEW_TYPE.SAYA_TWOVIEW:
				case DConstChartParameter.VIEW_TYPE.SAYA_SAME_BAR:
				default:
					formStatus.ChartInterface.ChartTypeAverage = false;			// 平均足
					formStatus.ChartInterface.DateMode = false;					// 日足モード
					formStatus.ChartInterface.ChartPlus = false;				// チャート＋情報エリア
					formStatus.ChartInterface.DataList = false;					// データリスト
					formStatus.ChartInterface.Indicator = false;				// インジケータ
					formStatus.ChartInterface.ExplanatoryMode = false;			// 説明モード
					break;
			}

			// These two are cleared for every view type and trade pair, after all the branches
			// above.
			formStatus.ChartInterface.InnerFactor = false;						// インナーファクター
			formStatus.ChartInterface.IndicatorVolume = false;					// 出来高インジケータ

			// The base call comes last, so it works from the final values of every flag set above.
			base.SetChartInterface();
		}

		

		// --------------------------------------------------------------
		// チャートプロパティのチャート種別に関する値を初期化する
		// --------------------------------------------------------------
		protected override void SetChartPropertyChartType()
		{
			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;
			
			// 情報収集
			bool infoC = false;

			short searchItemClass;
			string searchCode;
			short contractType;
			int contractMonth;

			string searchCode2;
			short contractType2;
			int contractMonth2;

			// SayaRevise is reset to 0 on every call, before the chart's current settings are read
			// back.
			Chart.SayaRevise = 0;	// 割当を0で初期化

			// GetSayaChart returns what the chart control holds now for both instruments. Any
			// mismatch with the form status sets infoC, and infoC later makes PutSayaChart send
			// the whole pair again. Contract months are compared as strings, so the chart's
			// integer month is converted with ToString first.
			Chart.GetSayaChart(out searchItemClass, out searchCode, out contractType, out contractMonth, out searchCode2, out contractType2, out contractMonth2);
			if( formStatus.SearchCode != searchCode
				|| formStatus.ContractMonth != contractMonth.ToString()
				|| (short)formStatus.ContractType != contractType )
			{
				// 対象銘柄情報
				infoC = true;
			}
			if( formStatus.SearchCode2 != searchCode2
				|| formStatus.ContractMonth2 != contractMonth2.ToString()
				|| (short)formStatus.ContractType2 != contractType2 )
			{
				// 対象銘柄情報
				infoC = true;
			}

			// The combined chart type is ChartType OR SayaViewType. If the chart's type already
			// contains every bit of the view type, only the combined value is rewritten in place.
			// Otherwise a differing value sets infoC, so the new type is sent together with the
			// instruments through PutSayaChart.
			if( (Chart.ChartType & (short)formStatus.SayaViewType ) == (short)formStatus.SayaViewType )
			{
				// 設定フラグを取得し比較
				if( Chart.ChartType != (short)((short)formStatus.ChartType | (short)formStatus.SayaViewType) )
				{
					Chart.ChartType = (short)((short)formStatus.ChartType | (short)formStatus.SayaViewType);
				}
			}
			else
			{
				// 対象情報情報を比較
				if( Chart.ChartType != (short)((int)formStatus.ChartType | (int)formStatus.SayaViewType) )
				{
					infoC = true;
				}
			}

			// 期間指定
			string st="", en ="";
			// A differing period mode or bounds writes the new start and end at once and also
			// forces the full push. Only start and end are passed to PutDisplayPriod.
			Chart.GetDisplayPriod(out st, out en);
			if( Chart.DisplayPriodMode != formStatus.DisplayPriodMode
				|| st != formStatus.DisplayPriodStart
				|| en != formStatus.DisplayPriodEnd )
			{
				infoC = true;
				Chart.PutDisplayPriod(formStatus.DisplayPriodStart,
					formStatus.DisplayPriodEnd);

			}

			// For every view except SAYA_CANDLE, the chart-plus type is forced to NONE and the
			// combined chart type is written directly, even when infoC stays false.
			switch(formStatus.SayaViewType)
			{
				case DConstChartParameter.VIEW_TYPE.SAYA_CANDLE:
					break;
				default:
					formStatus.ChartPlusParameter.ChartType = DConstChartParameter.VIEW_TYPE.NONE;
					if( Chart.ChartType != (short)((int)formStatus.ChartType | (int)formStatus.SayaViewType) )
					{
						Chart.ChartType = (short)((short)formStatus.ChartType | (short)formStatus.SayaViewType);
					}
					break;
			}

			//初期設定
			if( infoC )
			{
				// Precision and config type for both instruments are written only when infoC is
				// set, just ahead of PutSayaChart.
				Chart.SayaPrecision1 = formStatus.PlacesOfDecimals;
				Chart.SayaPrecision2 = formStatus.PlacesOfDecimals2;
				Chart.SayaConfigType1 = formStatus.ConfigType;
				Chart.SayaConfigType2 = formStatus.ConfigType2;
				Chart.PutSayaChart((short)((short)formStatus.ChartType | (short)formStatus.SayaViewType),
					formStatus.SearchCode,
					(short)formStatus.ContractType,
					formStatus.ContractMonthInt32,
					formStatus.SearchCode2,
					(short)formStatus.ContractType2,
					formStatus.ContractMonth2Int32
					);
			}

			// The three two-instrument views show both names. The first is prefixed with ■ and the
			// second with □, and both come from GetNowStockLabelText. Any other view, such as
			// SAYA_CANDLE, hides the names.
			switch(formStatus.SayaViewType)
			{
				case DConstChartParameter.VIEW_TYPE.SAYA_SAMEVIEW:
					Chart.DisplayStockName = 1;		// 銘柄名表示
					Chart.SayaStockName1 = "■" + this.GetNowStockLabelText(formStatus.StockName, formStatus.ContractMonth, formStatus.ContractType);
					Chart.SayaStockName2 = "□" + this.GetNowStockLabelText(formStatus.StockName2, formStatus.ContractMonth2, formStatus.ContractType2);
					break;
				case DConstChartParameter.VIEW_TYPE.SAYA_TWOVIEW:
					Chart.DisplayStockName = 1;		// 銘柄名表示
					Chart.SayaStockName1 = "■" + this.GetNowStockLabelText(formStatus.StockName, formStatus.ContractMonth, formStatus.ContractType);
					Chart.SayaStockName2 = "□" + this.GetNowStockLabelText(formStatus.StockName2, formStatus.ContractMonth2, formStatus.ContractType2);
					break;
				case DConstChartParameter.VIEW_TYPE.SAYA_SAME_BAR:
					Chart.DisplayStockName = 1;		// 銘柄名表示
					Chart.SayaStockName1 = "■" + this.GetNowStockLabelText(formStatus.StockName, formStatus.ContractMonth, formStatus.ContractType);
					Chart.SayaStockName2 = "□" + this.GetNowStockLabelText(formStatus.StockName2, formStatus.ContractMonth2, formStatus.ContractType2);
					break;
				default:
					Chart.DisplayStockName = 0;		// 銘柄名非表示
					break;
			}
			// 倍率
			Chart.MagnificationMode = 1;
			// MagnificationMode and both magnifications are sent on every call, whether or not
			// infoC was set.
			Chart.SayaMagnification1 = formStatus.Magnification;
			Chart.SayaMagnification2 = formStatus.Magnification2;
		}

		// --------------------------------------------------------------
		// チャートプロパティを初期化する
		// --------------------------------------------------------------
		protected override void SetChartProperty()
		{
			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;

			// ベース
			base.SetChartProperty();

			// サヤ
			switch (formStatus.SayaViewType)
			{
				// In SAYA_CANDLE both sections get the first instrument's scale settings, so
				// MaxPrice2 and the other second-instrument values are not used here.
				// SetScaleProperty runs only when at least one of the two flags is set; otherwise
				// the sections keep whatever scale they had.
				case DConstChartParameter.VIEW_TYPE.SAYA_CANDLE:
					mSec1 = 1;
					mSec2 = 2;
					if (formStatus.AutoTopBottomPriceGrid || formStatus.AutoWidthPriceGrid )
					{
						SetScaleProperty(mSec1, 
							formStatus.AutoTopBottomPriceGrid ? 1 : 0,
							formStatus.MaxPrice, 
							formStatus.MinPrice,
							formStatus.BaseBottomFlag ? 1 : 0,
							formStatus.BaseBottomFlag ? formStatus.MinPrice : 0,
							formStatus.AutoWidthPriceGrid ? 1 : 0,
							formStatus.ScalePitch);
						SetScaleProperty(mSec2, 
							formStatus.AutoTopBottomPriceGrid ? 1 : 0,
							formStatus.MaxPrice, 
							formStatus.MinPrice,
							formStatus.BaseBottomFlag ? 1 : 0,
							formStatus.BaseBottomFlag ? formStatus.MinPrice : 0,
							formStatus.AutoWidthPriceGrid ? 1 : 0,
							formStatus.ScalePitch);
									}
					break;
				// Here each section gets its own settings, each guarded by its own pair of flags.
				// The base price passed is the section's minimum when its BaseBottomFlag is set,
				// and 0 otherwise.
				case DConstChartParameter.VIEW_TYPE.SAYA_SAMEVIEW:
				case DConstChartParameter.VIEW_TYPE.SAYA_SAME_BAR:
					mSec1 = 1;
					mSec2 = 2;
					if (formStatus.AutoTopBottomPriceGrid || formStatus.AutoWidthPriceGrid )
						SetScaleProperty(mSec1, 
							formStatus.AutoTopBottomPriceGrid ? 1 : 0,
							formStatus.MaxPrice, 
							formStatus.MinPrice,
							formStatus.BaseBottomFlag ? 1 : 0,
							formStatus.BaseBottomFlag ? formStatus.MinPrice : 0,
							formStatus.AutoWidthPriceGrid ? 1 : 0,
							formStatus.ScalePitch);
					if (formStatus.AutoTopBottomPriceGrid2 || formStatus.AutoWidthPriceGrid2 )
						SetScaleProperty(mSec2, 
							formStatus.AutoTopBottomPriceGrid2 ? 1 : 0,
							formStatus.MaxPrice2, 
							formStatus.MinPrice2,
							formStatus.BaseBottomFlag2 ? 1 : 0,
							formStatus.BaseBottomFlag2 ? formStatus.MinPrice2 : 0,
							formStatus.AutoWidthPriceGrid2 ? 1 : 0,
							formStatus.ScalePitch2);
					break;
				// SAYA_TWOVIEW uses sections 17 and 18 instead of 1 and 2. Every later call that
				// reads mSec1 or mSec2 depends on this choice.
				case DConstChartParameter.VIEW_TYPE.SAYA_TWOVIEW:
					mSec1 = 17;
					mSec2 = 18;
					if (formStatus.AutoTopBottomPriceGrid || formStatus.AutoWidthPriceGrid )
						SetScaleProperty(mSec1, 
							formStatus.AutoTopBottomPriceGrid ? 1 : 0,
							formStatus.MaxPrice, 
							formStatus.MinPrice,
							formStatus.BaseBottomFlag ? 1 : 0,
							formStatus.BaseBottomFlag ? formStatus.MinPrice : 0,
							formStatus.AutoWidthPriceGrid ? 1 : 0,
							formStatus.ScalePitch);
					if (formStatus.AutoTopBottomPriceGrid2 || formStatus.AutoWidthPriceGrid2 )
						SetScaleProperty(mSec2, 
							formStatus.AutoTopBottomPriceGrid2 ? 1 : 0,
							formStatus.MaxPrice2, 
							formStatus.MinPrice2,
							formStatus.BaseBottomFlag2 ? 1 : 0,
							formStatus.BaseBottomFlag2 ? formStatus.MinPrice2 : 0,
							formStatus.AutoWidthPriceGrid2 ? 1 : 0,
							formStatus.ScalePitch2);
					break;
			}
		}

		// --------------------------------------------------------------
		// 標準フォーム、サイズを変更時の処理
		// --------------------------------------------------------------
		protected override void SetNowStockLabelText()
		{
			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;

			// Each label ends with a space. Example: TitleName "T", labels "A 5 " and "B 7 ", and
			// getAshiString "x" give the title "T - A 5 ・B 7 [x]".
			string nowContractMonth = this.GetNowStockLabelText(formStatus.StockName, formStatus.ContractMonth, formStatus.ContractType);
			string nowContractMonth2 = this.GetNowStockLabelText(formStatus.StockName2, formStatus.ContractMonth2, formStatus.ContractType2);

			this.Text = TitleName + @" - " + nowContractMonth + @"・" + nowContractMonth2 + @"[" + this.getAshiString() + @"]";
		}

		/// <summary>
		/// Builds one instrument label as the stock name, a space and a month part. The month part
		/// is empty, or ends with a space, so the result always ends in a space.
		/// </summary>
		private string GetNowStockLabelText(string stockName, string contractMonth, DConstChartParameter.CONTRACT_TYPE contractType)
		{
			// 限月名
			string wkContractMonth = "";
			// NEAR and FAR show the contract-type text, DESIGNATE shows the month string itself,
			// and any other contract type leaves the month part empty.
			if (contractType == DConstChartParameter.CONTRACT_TYPE.NEAR || contractType == DConstChartParameter.CONTRACT_TYPE.FAR)
			{
				wkContractMonth = this.GetContractTypeString(contractType) + " ";
			}
			else if (contractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE)
			{
				wkContractMonth = contractMonth + " ";
			}
			// A month of "0" is dropped. Example: stockName "A", DESIGNATE and month "0" give "A "
			// instead of "A 0 ".
			if (wkContractMonth.Trim() == "0") wkContractMonth = "";

			return stockName + " " + wkContractMonth;
		}


		// --------------------------------------------------------------
		// リクエストを保持しているコンテキストを作成し、リストに加える
		// --------------------------------------------------------------
		protected override void CreateRequestContext(ArrayList requestContextArray)
		{
			// Nothing is requested while InnerFactorRequest is set.
			if( this.InnerFactorRequest ) return;

			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;

			// Both instruments must have finished downloading. If either has not, the list is left
			// unchanged.
			if( !IsDownloaded( formStatus.SearchCode ) || !IsDownloaded( formStatus.SearchCode2 ) ) return; // まだダウンロードが終っていない

			DRequestContext _f1 = null, _f2 = null;

			DRequestContext _cp1 = null, _cp2 = null;

			// In UnitModeRequest only the two exchange contexts are built. Otherwise both
			// four-price contexts are built, and the exchange contexts are added to them only when
			// UnitMode is true.
			if( this.UnitModeRequest )
			{
				_f1 = this.CreateExchangeRequestContext( formStatus.UnitMagnificationStockCode );
				// Nothing has been appended yet when this return happens, because every Add comes
				// at the end. So a missing exchange context leaves the list with no new entries at
				// all.
				if( _f1 == null ) return;
				_f2 = this.CreateExchangeRequestContext( formStatus.UnitMagnificationStockCode2 );
				if( _f2 == null ) return;
			}
			else
			{
				_cp1 = CreateFourPriceRequestContext( formStatus.SearchCode, formStatus.ContractMonth, formStatus.ContractType, true, true,
					formStatus.DisplayPriodMode, formStatus.DisplayPriodStart, formStatus.DisplayPriodEnd);
				_cp2 = CreateFourPriceRequestContext( formStatus.SearchCode2, formStatus.ContractMonth2, formStatus.ContractType2, true, true,
					formStatus.DisplayPriodMode, formStatus.DisplayPriodStart, formStatus.DisplayPriodEnd);
				if( formStatus.UnitMode == true )
				{
					_f1 = this.CreateExchangeRequestContext( formStatus.UnitMagnificationStockCode );
					if( _f1 == null ) return;
					_f2 = this.CreateExchangeRequestContext( formStatus.UnitMagnificationStockCode2 );
					if( _f2 == null ) return;
				}
			}
			// The four-price pair is added together or not at all, first instrument first,
			// followed by any exchange contexts in the same order.
			if( _cp1 != null && _cp2 != null )
			{
				requestContextArray.Add( _cp1 );
				requestContextArray.Add( _cp2 );
			}
			if( _f1 != null ) requestContextArray.Add( _f1 );
			if( _f2 != null ) requestContextArray.Add( _f2 );
		}

		/// <summary>
		/// Builds SQL that reads the last update time for a four-price request. Other request types
		/// get an empty string.
		/// </summary>
		protected override string GetLastDateSQLString(DRequestContext req)
		{
			if(req is DChartFourPriceRequestContext )
			{
				DChartFourPriceRequestContext req_cp = (DChartFourPriceRequestContext)req;
				// Single quotes are doubled before the code goes into a quoted SQL literal. A null
				// code concatenates as nothing, giving an empty literal.
				string stockCode = req_cp.StockCode == null ? null : req_cp.StockCode.Replace("'", "''");
				// The union returns two rows. Row rno 0 carries the four-price update time from
				// PRICE_MAINTENANCE, and row rno 1 carries the latest occur_time of this
				// instrument's rows whose delete_flag is not 1. Ordering by rno puts the
				// maintenance row first. The contract_month filter is added only for DESIGNATE,
				// while contract_type is always filtered.
				return
					"Select B.max_time,  b.rno " +
					"From ( " +
					"	Select four_price_update_time As max_time, 0 As rno " +
					"	From PRICE_MAINTENANCE " +
					"Union All " +
					"Select max(occur_time) As max_time, 1 As rno " +
					"From FOUR_PRICE " +
					"Where stock_code = '" + stockCode + "' " +
					(req_cp.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE ? "And contract_month = " + req_cp.ContractMonth + " " : "" ) +
					"And four_price_type = '" + req_cp.FourPriceType + "' " +
					"And contract_type = " + DChartCommon.Instance.GetContractType(req_cp.ContractType) + " " +
					"And delete_flag <> 1 " +
					") As B Order By rno ";
			}
			return "";
		}


		// --------------------------------------------------------------
		// チャート設定エリアの銘柄切替ボタンを押した時の処理
		// --------------------------------------------------------------
		override protected void ChartSettingCntrol_StockMenuClick(object sender, EventArgs e)
		{
			// フォームステータスとローソク足パラメータとチャートプロパティのインスタンスを自分から渡す
			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;
			// The dialog receives the form status, and its results are read only when it closes
			// with OK.
			DPfCSayaListMenu menu = new DPfCSayaListMenu(formStatus);
			menu.ShowDialog();
			if( menu.DialogResult == DialogResult.OK )
			{
				// changeFlag is set when the instrument, contract, view type, period or
				// magnification differ. It decides between a full data request and a plain redraw.
				bool changeFlag = false;

				if( formStatus.SearchCode != menu.StockCode1
						|| formStatus.ContractMonth != menu.ContractMonth1
						|| formStatus.ContractType != menu.ContractType1 )
						changeFlag = true;
				if( formStatus.SearchCode2 != menu.StockCode2
					|| formStatus.ContractMonth2 != menu.ContractMonth2
					|| formStatus.ContractType2 != menu.ContractType2 )
					changeFlag = true;
				if( formStatus.SayaViewType != menu.SayaViewType )
					changeFlag = true;
				if(formStatus.DisplayPriodMode != menu.DisplayPriodMode
					|| formStatus.DisplayPriodStart != menu.DisplayPriodStart
					|| formStatus.DisplayPriodEnd != menu.DisplayPriodEnd)
					changeFlag = true;
				if(formStatus.Magnification != menu.Magnification1
					|| formStatus.Magnification2 != menu.Magnification2)
					changeFlag = true;
				if(changeFlag)
				{
					// The price model is torn down while the form status still holds the previous
					// instruments, before the new values are copied in below.
					if( PLFlg ) UnSetUpPriceModel();
				}

				// 設定値を保存
				formStatus.ContractMonth2 = menu.ContractMonth2;
				// The second instrument is stored before the first. Search codes are changed
				// through ReSetSearchCode2 and ReSetSearchCode instead of being assigned.
				formStatus.ContractType2 = menu.ContractType2;
				formStatus.StockName2 = menu.StockName2;
				formStatus.ReSetSearchCode2(menu.StockCode2);
				formStatus.Magnification2 = menu.Magnification2;
				
				// 設定値を保存
				formStatus.ContractMonth = menu.ContractMonth1;
				formStatus.ContractType = menu.ContractType1;
				formStatus.StockName = menu.StockName1;
				formStatus.ReSetSearchCode(menu.StockCode1);
				formStatus.Magnification = menu.Magnification1;
				// 銘柄切替え上下表示
				formStatus.SayaViewType = menu.SayaViewType;
				// 期間指定
				formStatus.DisplayPriodMode = menu.DisplayPriodMode;
				formStatus.DisplayPriodStart = menu.DisplayPriodStart;
				formStatus.DisplayPriodEnd = menu.DisplayPriodEnd;

				if( changeFlag )
				{
					// ClearScaleProperty sets both AutoTopBottomPriceGrid flags to false, so the
					// two scroll bars set just after are hidden on this path.
					ClearScaleProperty(mSec1, mSec2);
					VerticalScrollBar.Visible = formStatus.AutoTopBottomPriceGrid;
					VerticalScrollBar2.Visible = formStatus.AutoTopBottomPriceGrid2;
					if( PLFlg )
					{
						// changePL gets the new first instrument's month, trade type and code.
						// ChangeChartConfigureFlg stays true through ChangeChartConfigure and is
						// cleared only after RequestChange.
						changePL(formStatus.ContractMonth, formStatus.TradeType, formStatus.SearchCode);
						ChangeChartConfigureFlg = true;
					}
				}
				// Runs on every OK, whether or not anything changed.
				ChangeChartConfigure();

				// 再描画
				if( changeFlag )
				{
					// Changed settings fetch data again through RequestChange, while unchanged
					// settings only redraw with Reflect.
					this.RequestChange();
					ChangeChartConfigureFlg = false;
				}
				else
				{
					Chart.Reflect();
				}
			}
		}

		// --------------------------------------------------------------
		// チャート設定エリアアのスケールボタンを押した時の処理
		// --------------------------------------------------------------
		override protected void ChartSettingCntrol_ScaleClick(object sender, EventArgs e)
		{
			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;

			// SAYA_CANDLE uses the normal scale dialog with one range that covers both sections.
			// The other views use the saya dialog with one range per section.
			if (formStatus.SayaViewType == DConstChartParameter.VIEW_TYPE.SAYA_CANDLE)
			{
                
				DPfChartFormStatus fs;

				fs = (DPfChartFormStatus)this.FormStatus;
				
				DPfCScaleNormalMenu menu = new DPfCScaleNormalMenu(fs);

				if (fs == null) return;

				// Reads sections 1 and 2 and merges them into one widest range. The fixed numbers
				// match mSec1 and mSec2, which SetChartProperty sets to 1 and 2 in this view.
				GetScaleProperty();

				menu.MaxLimit		= mMaxLimit;
				menu.MinLimit		= mMinLimit;
				menu.MaxPrice		= mMaxPrice;
				menu.MinPrice		= mMinPrice;
				menu.ScalePitch		= mScalePitch;

				if (menu.ShowDialog() == DialogResult.OK )
				{
					fs.AutoTopBottomPriceGrid = menu.AutoTopBottomPriceGrid;
					VerticalScrollBar.Visible = menu.AutoTopBottomPriceGrid;
					// When the dialog's AutoTopBottomPriceGrid is off, the range just read from
					// the chart is stored instead of the dialog's values. The pitch likewise
					// follows AutoWidthPriceGrid.
					fs.MaxPrice				  = menu.AutoTopBottomPriceGrid ? menu.MaxPrice : mMaxPrice;
					fs.MinPrice				  = menu.AutoTopBottomPriceGrid ? menu.MinPrice : mMinPrice;
					fs.AutoWidthPriceGrid	  = menu.AutoWidthPriceGrid;
					fs.ScalePitch			  = menu.AutoWidthPriceGrid ? menu.ScalePitch : mScalePitch;

					fs.BaseBottomFlag	      = menu.BaseBottomFlag;
                    
					// Both sections get the same settings, as in SetChartProperty's SAYA_CANDLE
					// case.
					SetScaleProperty(mSec1, fs.AutoTopBottomPriceGrid ? 1 : 0, fs.MaxPrice, fs.MinPrice, 
						fs.BaseBottomFlag ? 1 : 0, 
						fs.BaseBottomFlag ? fs.MinPrice : 0, 
						fs.AutoWidthPriceGrid ? 1 : 0, fs.ScalePitch);
					SetScaleProperty(mSec2, fs.AutoTopBottomPriceGrid ? 1 : 0, fs.MaxPrice, fs.MinPrice, 
						fs.BaseBottomFlag ? 1 : 0, 
						fs.BaseBottomFlag ? fs.MinPrice : 0, 
						fs.AutoWidthPriceGrid ? 1 : 0, fs.ScalePitch);
					Chart.Reflect();
				}

				menu = null;
			}
			else
			{
				DPfChartSayaFormStatus fs = (DPfChartSayaFormStatus)this.FormStatus;

				DPfCScaleSayaMenu menu = new DPfCScaleSayaMenu(fs);

				if (fs == null) return;

				// 1
				GetScaleProperty(mSec1);

				menu.MaxLimit		= mMaxLimit;
				menu.MinLimit		= mMinLimit;
				menu.MaxPrice		= mMaxPrice;
				menu.MinPrice		= mMinPrice;
				menu.ScalePitch		= mScalePitch;

				// 2
				GetScaleProperty(mSec2);

				menu.MaxLimit2		= mMaxLimit;
				menu.MinLimit2		= mMinLimit;
				menu.MaxPrice2		= mMaxPrice;
				menu.MinPrice2		= mMinPrice;
				menu.ScalePitch2		= mScalePitch;

				if (menu.ShowDialog() == DialogResult.OK )
				{
					fs.AutoTopBottomPriceGrid = menu.AutoTopBottomPriceGrid;
					VerticalScrollBar.Visible = menu.AutoTopBottomPriceGrid;
					// Unlike the candle branch, the dialog's values are stored as they are,
					// whatever the flags hold.
					fs.MaxPrice				  = menu.MaxPrice;
					fs.MinPrice				  = menu.MinPrice;
					fs.AutoWidthPriceGrid	  = menu.AutoWidthPriceGrid;
					fs.ScalePitch			  = menu.ScalePitch;

					fs.BaseBottomFlag	      = menu.BaseBottomFlag;
					
					// 価格目盛2
					fs.AutoTopBottomPriceGrid2		= menu.AutoTopBottomPriceGrid2;
					// SetVerticalScrollBar2 keeps the second bar visible only in SAYA_TWOVIEW.
					VerticalScrollBar2.Visible = menu.AutoTopBottomPriceGrid2;
					fs.MaxPrice2					= menu.MaxPrice2;
					fs.MinPrice2					= menu.MinPrice2;
					fs.AutoWidthPriceGrid2		= menu.AutoWidthPriceGrid2;
					fs.ScalePitch2				= menu.ScalePitch2;

					fs.BaseBottomFlag2			= menu.BaseBottomFlag2;
					
					SetScaleProperty(mSec1, fs.AutoTopBottomPriceGrid ? 1 : 0, fs.MaxPrice, fs.MinPrice, 
						fs.BaseBottomFlag ? 1 : 0, 
						fs.BaseBottomFlag ? fs.MinPrice : 0, 
						fs.AutoWidthPriceGrid ? 1 : 0, fs.ScalePitch);
					
					// Each section gets its own settings through mSec1 and mSec2, so SAYA_TWOVIEW
					// writes to sections 17 and 18.
					SetScaleProperty(mSec2, fs.AutoTopBottomPriceGrid2 ? 1 : 0, fs.MaxPrice2, fs.MinPrice2, 
						fs.BaseBottomFlag2 ? 1 : 0, 
						fs.BaseBottomFlag2 ? fs.MinPrice2 : 0, 
						fs.AutoWidthPriceGrid2 ? 1 : 0, fs.ScalePitch2);
					Chart.Reflect();
				}

				menu = null;
			}
		}

		// --------------------------------------------------------------
		// プロパティ値のクリアを行なう
		// --------------------------------------------------------------
		protected override void ClearScaleProperty(int sec1, int sec2)
		{
			DPfChartSayaFormStatus fs;

			fs = (DPfChartSayaFormStatus)this.FormStatus;
	
			// Clears all six flags on the form status, then passes 0 to switch off the max/min,
			// base-price and grid-unit settings on both given sections. The stored prices and
			// pitch themselves are left as they are.
			fs.AutoTopBottomPriceGrid		= false;			// 自動目盛
			fs.AutoWidthPriceGrid		= false;			// 自動間隔
			fs.BaseBottomFlag			= false;			// ベース固定

			fs.AutoTopBottomPriceGrid2		= false;			// 自動目盛
			fs.AutoWidthPriceGrid2		= false;			// 自動間隔
			fs.BaseBottomFlag2			= false;			// ベース固定

			Chart.SetUseChartMaxMinPrice(sec1, 0);
			Chart.SetUseChartMaxMinPrice(sec2, 0);
			Chart.SetUseChartBasePrice2(sec1, 0);
			Chart.SetUseChartBasePrice2(sec2, 0);
			Chart.SetUseChartGridUnit2(sec1, 0);
			Chart.SetUseChartGridUnit2(sec2, 0);
		}


		// スケール取得（基準）
		protected void GetScaleProperty()
		{
			// Example: section 1 showing 100 to 150 and section 2 showing 90 to 140 leave
			// mMinPrice 90 and mMaxPrice 150. Limits are widened the same way, but mScalePitch
			// comes from section 1 alone.
			Chart.GetLimitPrice(1, ref mMinLimit, ref mMaxLimit);
			Chart.GetMinPrice(1, out mMinPrice);
			Chart.GetMaxPrice(1, out mMaxPrice);
			Chart.GetChartGridUnit(1, out mScalePitch);

			Chart.GetLimitPrice(2, ref mMinLimitCP, ref mMaxLimitCP);
			Chart.GetMinPrice(2, out mMinPriceCP);
			Chart.GetMaxPrice(2, out mMaxPriceCP);

			if (mMaxPrice < mMaxPriceCP) mMaxPrice = mMaxPriceCP;
			if (mMinPrice > mMinPriceCP) mMinPrice = mMinPriceCP;
			if (mMaxLimit < mMaxLimitCP) mMaxLimit = mMaxLimitCP;
			if (mMinLimit > mMinLimitCP) mMinLimit = mMinLimitCP;
		}

		// スケール取得（指定位置）
		protected void GetScaleProperty(int sec)
		{
			// Overwrites the same scratch fields that the parameterless overload uses, for the one
			// given section.
			Chart.GetLimitPrice(sec, ref mMinLimit, ref mMaxLimit);
			Chart.GetMinPrice(sec, out mMinPrice);
			Chart.GetMaxPrice(sec, out mMaxPrice);
			Chart.GetChartGridUnit(sec, out mScalePitch);

		}

		// --------------------------------------------------------------
		// 最大値、最小値をスクロールさせます（ステージも依存）
		// --------------------------------------------------------------
		protected override void MaxMinScroll( double updown )
		{
			// sec1
			double p1, p2;
			// Shifts both ends by the same amount. Example: max 150, min 100 and updown -5 give
			// 145 and 95, so the span stays 50.
			Chart.GetMaxPrice(mSec1, out p1);
			Chart.GetMinPrice(mSec1, out p2);
			Chart.SetMaxPrice(mSec1, p1 + updown );
			Chart.SetMinPrice(mSec1, p2 + updown );

			// sec2
			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;
			// In SAYA_TWOVIEW the second section has its own scroll bar and moves through
			// MaxMinScroll2. Every other view moves both sections together.
			if (formStatus.SayaViewType != DConstChartParameter.VIEW_TYPE.SAYA_TWOVIEW )
			{
				Chart.GetMaxPrice(mSec2, out p1);
				Chart.GetMinPrice(mSec2, out p2);
				Chart.SetMaxPrice(mSec2, p1 + updown );
				Chart.SetMinPrice(mSec2, p2 + updown );
			}
		}


		// --------------------------------------------------------------
		// 最大値、最小値をスクロールさせます（ステージも依存）
		// --------------------------------------------------------------
		protected override void MaxMinScroll2( double updown )
		{
			// sec2
			double p1, p2;
			// Moves only mSec2, so it follows whichever pair SetChartProperty last chose.
			Chart.GetMaxPrice(mSec2, out p1);
			Chart.GetMinPrice(mSec2, out p2);
			Chart.SetMaxPrice(mSec2, p1 + updown );
			Chart.SetMinPrice(mSec2, p2 + updown );

		}



		// --------------------------------------------------------------
		// スクロールバーの位置などの設定
		// --------------------------------------------------------------
		protected override void SetVerticalScrollBar()
		{
			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;

			// The bar follows section mSec1 unless the same-pane case below switches it to mSec2.
			int wSec = mSec1;
			switch (formStatus.SayaViewType)
			{
				case DConstChartParameter.VIEW_TYPE.SAYA_CANDLE:
					VerticalScrollBar.Visible = formStatus.AutoTopBottomPriceGrid ? true : false;
					VerticalScrollBar.Anchor = (AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom);
					break;
				case DConstChartParameter.VIEW_TYPE.SAYA_TWOVIEW:
					VerticalScrollBar.Visible = formStatus.AutoTopBottomPriceGrid ? true : false;
					// Without a bottom anchor the bar keeps the half height that SetChartLocation
					// gives it in the two-pane layout.
					VerticalScrollBar.Anchor = (AnchorStyles.Top | AnchorStyles.Right );
					break;
				case DConstChartParameter.VIEW_TYPE.SAYA_SAMEVIEW:
				case DConstChartParameter.VIEW_TYPE.SAYA_SAME_BAR:
					VerticalScrollBar.Visible = (formStatus.AutoTopBottomPriceGrid || formStatus.AutoTopBottomPriceGrid2) ? true : false;
					// When only the second instrument has AutoTopBottomPriceGrid set, the shared
					// bar tracks section 2.
					if (!formStatus.AutoTopBottomPriceGrid && formStatus.AutoTopBottomPriceGrid2 )
						wSec = mSec2;
					VerticalScrollBar.Anchor = (AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom);
					break;
				default:
					VerticalScrollBar.Visible = (formStatus.AutoTopBottomPriceGrid || formStatus.AutoTopBottomPriceGrid2) ? true : false;
					VerticalScrollBar.Anchor = (AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom);
					break;
			}
			if (VerticalScrollBar.Visible)
			{
				double lowerLimit = 0, upperLimit = 0, high = 0, low = 0;

				Chart.GetLimitPrice(wSec, ref lowerLimit, ref upperLimit);
				Chart.GetMinPrice(wSec, out low);
				Chart.GetMaxPrice(wSec, out high);
				// The bar's range is widened so that it always includes the visible range.
				if (low < lowerLimit) { lowerLimit = low; }
				if (high > upperLimit) { upperLimit = high; }

				//最小値
				VerticalScrollBar.Minimum = (int)lowerLimit;
				//最大値
				VerticalScrollBar.Maximum = (int)upperLimit;
				// The value is mirrored so that the top of the bar means the highest price.
				// Example: limits 100 to 200 and a visible range of 150 to 180 give Minimum 100,
				// Maximum 200, LargeChange 30 and Value 200+100-180=120. Casting to int drops
				// fractions.
				VerticalScrollBar.LargeChange = (int)(high - low);
				VerticalScrollBar.Value = (int)(upperLimit + lowerLimit - high);
			}

			// Called on every pass, so the second bar is refreshed together with the first.
			SetVerticalScrollBar2();

		}

		// --------------------------------------------------------------
		// スクロールバーの位置などの設定
		// --------------------------------------------------------------
		protected override void SetVerticalScrollBar2()
		{
			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;

			// The second bar is shown only in SAYA_TWOVIEW with AutoTopBottomPriceGrid2 set.
			switch (formStatus.SayaViewType)
			{
				case DConstChartParameter.VIEW_TYPE.SAYA_CANDLE:
					VerticalScrollBar2.Visible = false;
					break;
				case DConstChartParameter.VIEW_TYPE.SAYA_TWOVIEW:
					VerticalScrollBar2.Visible = formStatus.AutoTopBottomPriceGrid2 ? true : false;
					break;
				default:
					VerticalScrollBar2.Visible = false;
					break;
			}

			if (VerticalScrollBar2.Visible)
			{

				double lowerLimit = 0, upperLimit = 0, high = 0, low = 0;

				// Same range and mirrored-value calculation as the first bar, applied to section
				// mSec2.
				Chart.GetLimitPrice(mSec2, ref lowerLimit, ref upperLimit);
				Chart.GetMinPrice(mSec2, out low);
				Chart.GetMaxPrice(mSec2, out high);
				if (low < lowerLimit) { lowerLimit = low; }
				if (high > upperLimit) { upperLimit = high; }

				//最小値
				VerticalScrollBar2.Minimum = (int)lowerLimit;
				//最大値
				VerticalScrollBar2.Maximum = (int)upperLimit;
				VerticalScrollBar2.LargeChange = (int)(high - low);
				VerticalScrollBar2.Value = (int)(upperLimit + lowerLimit - high);
			}
		}
		

		// --------------------------------------------------------------
		// チャートの位置の設定
		// --------------------------------------------------------------
		protected override void SetChartLocation()
		{
			// The base layout runs first, and the two-pane case then overrides the bar heights.
			base.SetChartLocation();

			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;

			if (formStatus.SayaViewType == DConstChartParameter.VIEW_TYPE.SAYA_TWOVIEW )
			{
				// Example: a chart 400 high gives each bar a height of 199, and the second bar
				// starts at Chart.Top+201.
				VerticalScrollBar.Height = Chart.Height / 2 - 1;
				if (VerticalScrollBar2 == null) return;
				if (VerticalScrollBar2.Visible)
				{
					VerticalScrollBar2.Location = new Point(Chart.Left + Chart.Width, Chart.Height / 2 + Chart.Top+1);
					VerticalScrollBar2.Height = Chart.Height / 2 - 1;
				}
			}
		}

		/// <summary>
		/// Returns 1 when the model's request matches the first instrument, 2 when it matches the
		/// second, and 0 otherwise.
		/// </summary>
		protected override int GetSayaTarget(DChartFourPriceModel model, DChartFourPriceData data)
		{
			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;

			// 比較情報
			DRequestContext cp_req = null, etoday_req = null;

				// The contexts are rebuilt from the same form-status values as in
				// CreateRequestContext, except that the fifth argument is false. Matching is left
				// to IsEqualRequestContext.
				cp_req = CreateFourPriceRequestContext( formStatus.SearchCode, formStatus.ContractMonth, formStatus.ContractType, true, false,
					formStatus.DisplayPriodMode, formStatus.DisplayPriodStart, formStatus.DisplayPriodEnd);
				etoday_req = CreateFourPriceRequestContext( formStatus.SearchCode2, formStatus.ContractMonth2, formStatus.ContractType2, true, false,
					formStatus.DisplayPriodMode, formStatus.DisplayPriodStart, formStatus.DisplayPriodEnd);

			if( model.IsEqualRequestContext(cp_req) )
			{
				return 1;	// 1 目標
			}
			else	if( model.IsEqualRequestContext(etoday_req) )
			{
				return 2;	// 2 目標
			}
			else
			{
				return 0;	// ? 目標
			}
		}

		/// <summary>
		/// Refreshes the contract month of any NEAR or FAR instrument and reports whether a lookup
		/// succeeded.
		/// </summary>
		protected override bool ChangedContractMonth()
		{
			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;

			// 比較情報
			string cont, far;
			cont 		= "0";
			far			= "0";

			bool bt1 = false;
			// Only NEAR and FAR are resolved. GetContractMonth returns both month strings, and the
			// one matching the contract type is written into the form status.
			if (formStatus.ContractType == DConstChartParameter.CONTRACT_TYPE.NEAR || formStatus.ContractType == DConstChartParameter.CONTRACT_TYPE.FAR)
				if (this.GetContractMonth(formStatus.SearchCode, out cont, out far))
				{
					bt1 = true;
					if (formStatus.ContractType == DConstChartParameter.CONTRACT_TYPE.NEAR)
						formStatus.ContractMonth = cont;
					else if (formStatus.ContractType == DConstChartParameter.CONTRACT_TYPE.FAR)
						formStatus.ContractMonth = far;
				}
			// 比較情報
			string cont2, far2;
			cont2 		= "0";
			far2		= "0";

			bool bt2 = false;
			if (formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.NEAR || formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.FAR)
				if (this.GetContractMonth(formStatus.SearchCode2, out cont2, out far2))
				{
					bt2 = true;
					if (formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.NEAR)
						formStatus.ContractMonth2 = cont2;
					else if (formStatus.ContractType2 == DConstChartParameter.CONTRACT_TYPE.FAR)
						formStatus.ContractMonth2 = far2;
				}

			// Returns true when either lookup succeeded, even if the month it wrote equals the
			// previous one. Two DESIGNATE instruments always return false.
			if (bt1 || bt2)
				return true;
			return false;
		}

		// --------------------------------------------------------------
		// 期間、チャート種別等の入った文字列を返す
		// --------------------------------------------------------------
		protected override string getNowSettingString(bool useSpan)
		{
			string buffMessage = "";
			int lastday;
			int assetType;
			int scrEnd;
			int scrStart;
			double open;
			double high;
			double low;
			double now;
			bool focusMode;
			string[] getItem = {"", "", "", "", ""};

			// Only scrStart and scrEnd from this call are used here.
			Chart.GetFourPriceValue(out lastday, out assetType, out open, out high, out low, out now, out focusMode, out scrStart, out scrEnd);
			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;

			// The custom numeric format inserts the literal characters. Example: 12345678 becomes
			// "1234年56月78日".
			if (useSpan)
				buffMessage = buffMessage + scrStart.ToString("0000年00月00日") + @"～" + scrEnd.ToString("0000年00月00日");
			buffMessage += " <";
			// The view type picks the label. A ChartType not listed appends nothing, leaving "
			// <>".
			switch (formStatus.SayaViewType)
			{
				case DConstChartParameter.VIEW_TYPE.SAYA_CANDLE:
					switch (formStatus.ChartType)
					{
						case DConstChartParameter.VIEW_TYPE.CANDLE:		// ローソク足
							buffMessage += "サヤ値でローソク足";
							break;
						case DConstChartParameter.VIEW_TYPE.LINE:		// 折線
							buffMessage += "サヤ値で折線";
							break;
						case DConstChartParameter.VIEW_TYPE.AVERAGE:	// 平均足
							buffMessage += "サヤで平均足";
							break;
					}
					buffMessage +=  ">";

					//チャートプラス
					if ((short)formStatus.ChartPlusParameter.ChartType != 0)
					{
						buffMessage = buffMessage + @",<" + getChartTypeString((short)formStatus.ChartPlusParameter.ChartType);
						getItem = getItemUnit((short)formStatus.ChartPlusParameter.ChartType);
						buffMessage = buffMessage + getItemString((short)formStatus.ChartPlusParameter.ChartType, formStatus.ChartPlusParameter.Item, getItem) + @">";
					}

					// インジケータ
					if (formStatus.ScreenType > 0)
					{
						if ((short)formStatus.IndicatorParameter1.ChartType != 0)
						{
							buffMessage = buffMessage + @",<" + getChartTypeString((short)formStatus.IndicatorParameter1.ChartType);
							getItem = getItemUnit((short)formStatus.IndicatorParameter1.ChartType);
							buffMessage = buffMessage + getItemString((short)formStatus.IndicatorParameter1.ChartType, formStatus.IndicatorParameter1.Item, getItem) + @">";
						}
						if (formStatus.ScreenType > 1)
						{
							if ((short)formStatus.IndicatorParameter2.ChartType != 0)
							{
								buffMessage = buffMessage + @",<" + getChartTypeString((short)formStatus.IndicatorParameter2.ChartType);
								getItem = getItemUnit((short)formStatus.IndicatorParameter2.ChartType);
								buffMessage = buffMessage + getItemString((short)formStatus.IndicatorParameter2.ChartType, formStatus.IndicatorParameter2.Item, getItem) + @">";
							}
						}
					}
					break;
				case DConstChartParameter.VIEW_TYPE.SAYA_SAMEVIEW:
					switch (formStatus.ChartType)
					{
						case DConstChartParameter.VIEW_TYPE.CANDLE:		// ローソク足
							buffMessage += "２銘柄同時表示でローソク足";
							break;
						case DConstChartParameter.VIEW_TYPE.LINE:		// 折線
							buffMessage += "２銘柄同時表示で折線";
							break;
					}
					buffMessage += ">";
					break;
				case DConstChartParameter.VIEW_TYPE.SAYA_TWOVIEW:
					switch (formStatus.ChartType)
					{
						case DConstChartParameter.VIEW_TYPE.CANDLE:		// ローソク足
							buffMessage += "２銘柄上下表示でローソク足";
							break;
						case DConstChartParameter.VIEW_TYPE.LINE:		// 折線
							buffMessage += "２銘柄上下表示で折線";
							break;
					}
					buffMessage +=  ">";
					break;
				case DConstChartParameter.VIEW_TYPE.SAYA_SAME_BAR:
					switch (formStatus.ChartType)
					{
						case DConstChartParameter.VIEW_TYPE.CANDLE:		// ローソク足
							// CANDLE and LINE append the same text in this view.
							buffMessage += "２銘柄同時表示でローソク足 + サヤ棒";
							break;
						case DConstChartParameter.VIEW_TYPE.LINE:		// 折線
							buffMessage += "２銘柄同時表示でローソク足 + サヤ棒";
							break;
					}
					buffMessage +=  ">";
					break;
			}


			return buffMessage;

		}

		// --------------------------------------------------------------
		// モノクロでチャートを作成する(サヤ)
		// --------------------------------------------------------------
		protected override void setChartColorMonochrome()
		{
			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;

			// colorGetFlag stops a second call from running setMonochrome on the same arrays again
			// before setChartColorReturn has handed them to retMonochrome. The two methods must
			// alternate.
			if (!colorGetFlag )
			{
				// The second-series draw logic switches to monochrome only in SAYA_SAMEVIEW and
				// SAYA_SAME_BAR with CANDLE or LINE. The chart-plus draw logic chosen by
				// ChartTypeToDLID is switched on every call.
				switch(formStatus.SayaViewType)
				{
					case DConstChartParameter.VIEW_TYPE.SAYA_SAMEVIEW:
					case DConstChartParameter.VIEW_TYPE.SAYA_SAME_BAR:
					switch(formStatus.ChartType)
					{
						case DConstChartParameter.VIEW_TYPE.CANDLE:		// ローソク足
							setMonochrome(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE2, befcolorS2);
							break;
						case DConstChartParameter.VIEW_TYPE.LINE:		// 折線
							setMonochrome(DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE2, befcolorS2);
							break;
					}
					break;
				}
				setMonochrome(ChartTypeToDLID((short)formStatus.ChartPlusParameter.ChartType), befcolorCP);
				colorGetFlag = true;
			}
		}

		// --------------------------------------------------------------
		// 色を元に戻す
		// --------------------------------------------------------------
		protected override void setChartColorReturn()
		{
			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;

			if (colorGetFlag )
			{
				// Restores by the same view-type split as setChartColorMonochrome, then redraws
				// and clears the flag so that the next monochrome call saves colours again.
				switch(formStatus.SayaViewType)
				{
					case DConstChartParameter.VIEW_TYPE.SAYA_SAMEVIEW:
					case DConstChartParameter.VIEW_TYPE.SAYA_SAME_BAR:
						retMonochrome(befcolorS2);
						break;
				}
				retMonochrome(befcolorCP);
				Chart.Reflect();
				colorGetFlag = false;
			}
		}

		// --------------------------------------------------------------
		// 建玉データ文字列取得
		// --------------------------------------------------------------
		protected override string getNowPriceString()
		{

			string buffMessage = "";

			// サヤ
			int lastday;
			int assetType;
			double open;
			double high;
			double low;
			double now;
			bool focusMode;
			int scrEnd;
			int scrStart;

			// With PLFlg the text comes from GetPLTextData. For TICK data, either source shows
			// only the closing value.
			if (PLFlg)
			{
				if (this.GetAshiType() == DConstChartParameter.FOUR_PRICE_TYPE.TICK)
					buffMessage = GetPLTextData(ColFormat.Data)
						+ "  終:" + GetPLTextData(ColFormat.Saishin);
				else
					buffMessage = GetPLTextData(ColFormat.Data)
						+ "   始:" + GetPLTextData(ColFormat.Opening)
						+ "  高:" + GetPLTextData(ColFormat.Highest)
						+ "  安:" + GetPLTextData(ColFormat.Lowest)
						+ "  終:" + GetPLTextData(ColFormat.Saishin);
			}
			else
			{
				Chart.GetFourPriceValue(out lastday, out assetType, out open, out high, out low, out now, out focusMode, out scrStart, out scrEnd);

				// The date uses the same custom format: 12345678 becomes "1234/56/78".
				if (this.GetAshiType() == DConstChartParameter.FOUR_PRICE_TYPE.TICK)
					buffMessage = lastday.ToString("0000/00/00")
						+ "  終:" + now.ToString();
				else
					buffMessage = lastday.ToString("0000/00/00")
						+ "   始:" + open.ToString()
						+ "  高:" + high.ToString()
						+ "  安:" + low.ToString()
						+ "  終:" + now.ToString();
			}

			return buffMessage;
		}


		// スケールモード
		protected override void SetScaleMode()
		{
			DPfChartSayaFormStatus formStatus = (DPfChartSayaFormStatus)this.FormStatus;

			// Both halves test the same four flags, so this branch runs whenever any auto flag is
			// set, whatever ScaleRestoreMode holds. It saves both sections' settings into
			// BufScaleInfo slots 0 and 1, then clears them.
			if ((!formStatus.ScaleRestoreMode && (formStatus.AutoTopBottomPriceGrid ||
				formStatus.AutoWidthPriceGrid ||
				formStatus.AutoTopBottomPriceGrid2 ||
				formStatus.AutoWidthPriceGrid2))
				||
				(formStatus.ScaleRestoreMode && (formStatus.AutoTopBottomPriceGrid ||
				formStatus.AutoWidthPriceGrid ||
				formStatus.AutoTopBottomPriceGrid2 ||
				formStatus.AutoWidthPriceGrid2)))
			{
				// 復元モードフラグOSNのBufを保存し、UD
				formStatus.ScaleRestoreMode = true;

				// 1
				BufScaleInfo[0].mAutoTopBottomPriceGrid = formStatus.AutoTopBottomPriceGrid;			// 自動目盛
				BufScaleInfo[0].mMaxPrice             = formStatus.MaxPrice;		                        // 最高値
				BufScaleInfo[0].mMinPrice             = formStatus.MinPrice;		                        // 最安値
				BufScaleInfo[0].mAutoWidthPriceGrid	 = formStatus.AutoWidthPriceGrid;					// 自動間隔
				BufScaleInfo[0].mScalePitch           = formStatus.ScalePitch;		                        // 間隔
				BufScaleInfo[0].mBaseBottomFlag       = formStatus.BaseBottomFlag;		                    // ベース固定

				// 2
				BufScaleInfo[1].mAutoTopBottomPriceGrid = formStatus.AutoTopBottomPriceGrid2;			// 自動目盛
				BufScaleInfo[1].mMaxPrice             = formStatus.MaxPrice2;		                        // 最高値
				BufScaleInfo[1].mMinPrice             = formStatus.MinPrice2;		                        // 最安値
				BufScaleInfo[1].mAutoWidthPriceGrid	 = formStatus.AutoWidthPriceGrid2;					// 自動間隔
				BufScaleInfo[1].mScalePitch           = formStatus.ScalePitch2;		                    // 間隔
				BufScaleInfo[1].mBaseBottomFlag       = formStatus.BaseBottomFlag2;		                // ベース固定

				// ClearScaleProperty sets every flag false. So the next call finds no flag set
				// with ScaleRestoreMode true and takes the restore branch, which makes these calls
				// alternate.
				ClearScaleProperty(mSec1, mSec2);
			}
			else if (formStatus.ScaleRestoreMode || 
				formStatus.AutoTopBottomPriceGrid || 
				formStatus.AutoWidthPriceGrid || 
				formStatus.AutoTopBottomPriceGrid2 || 
				formStatus.AutoWidthPriceGrid2) 
			{
				//1
				formStatus.AutoTopBottomPriceGrid			= BufScaleInfo[0].mAutoTopBottomPriceGrid;			// 自動目盛
				formStatus.MaxPrice						= BufScaleInfo[0].mMaxPrice;		                // 最高値
				formStatus.MinPrice						= BufScaleInfo[0].mMinPrice;		                // 最安値
				formStatus.AutoWidthPriceGrid				= BufScaleInfo[0].mAutoWidthPriceGrid;				// 自動間隔
				formStatus.ScalePitch					= BufScaleInfo[0].mScalePitch;		                // 間隔
				formStatus.BaseBottomFlag					= BufScaleInfo[0].mBaseBottomFlag;		            // ベース固定

				// 2
				formStatus.AutoTopBottomPriceGrid2		    = BufScaleInfo[1].mAutoTopBottomPriceGrid;			// 自動目盛
				formStatus.MaxPrice2					    = BufScaleInfo[1].mMaxPrice;		                // 最高値
				formStatus.MinPrice2					    = BufScaleInfo[1].mMinPrice;		                // 最安値
				formStatus.AutoWidthPriceGrid2 			    = BufScaleInfo[1].mAutoWidthPriceGrid;				// 自動間隔
				formStatus.ScalePitch2					    = BufScaleInfo[1].mScalePitch;		                // 間隔
				formStatus.BaseBottomFlag2				    = BufScaleInfo[1].mBaseBottomFlag;		            // ベース固定

				// 復元モードフラグを落としてShow表示処理
				// スケールはクリア
				formStatus.ScaleRestoreMode = false;

				// SetChartProperty reapplies the restored scale to the current section pair before
				// the redraw. The buffer is cleared only afterwards.
				SetChartProperty();
				Chart.Reflect();
				ClearScaleBuf();

			}
		}
	}
}
