/*
 * Narrows the four-price chart request to a one-shot request over a time range. The start text
 * adds the range bounds. Matching incoming data keeps the stock, price-type and contract checks
 * and then also requires the record's occurrence date and time to fall inside the range. The
 * constructor marks the context one-shot, so DModel never sends a stop for it and detaches all
 * views after the first matching delivery.
 */
using System;

namespace Dorriren.Core {
	public class DChartFourPriceListRequestContext : DChartFourPriceRequestContext {

		/// <summary>
		/// FromTime and ToTime must each be integer date text and integer time text separated by
		/// one space, because IsEqual splits and converts them; the empty default, or a value with
		/// no space, throws once a record passes the earlier checks.
		/// </summary>
		public string FromTime {
			get {
				return mFromTime;
			}
			set {
				mFromTime = value;
			}
		}

		public string ToTime {
			get {
				return mToTime;
			}
			set {
				mToTime = value;
			}
		}

		// 銘柄・時間足・限月・枝番が同じか
		public override bool IsEqual(DData data) {
			// データが合致しているかチェック
			if (data is DChartFourPriceData) {
				// Stock codes compare ignoring case. The price type is mapped with the
				// list-specific conversion rather than GetRequestPriceTypeString, and no
				// weekly/monthly exception applies here.
				DChartFourPriceData fpData = (DChartFourPriceData)data;
				// 銘柄コードが一致しない
				if (this.StockCode.ToUpper() != fpData.StockCode.ToUpper()) {
					return false;
				}
				// 時間足が一致しない
				else if (this.FourPriceType != DChartCommon.Instance.GetRequestListPriceTypeString(fpData.FourPriceType)) {
					return false;
				}
				else {

					// 限月指定の場合
					if (this.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE) {
						if (this.ContractMonth != fpData.ContractMonth.ToString()) {
							return false;
						}
					}
					// 全限月指定の場合
					else if (this.ContractType == DConstChartParameter.CONTRACT_TYPE.ALL) {
						return false;
					}
					// 期先後・枝番指定の場合
					else if (this.ContractType == DConstChartParameter.CONTRACT_TYPE.NEAR | this.ContractType == DConstChartParameter.CONTRACT_TYPE.FAR) {

						// 期近の場合
						if (fpData.ContractMonthType == "N") {
							if (this.ContractType != DConstChartParameter.CONTRACT_TYPE.NEAR) {
								return false;
							}
						}
						// 期先の場合
						else if (fpData.ContractMonthType == "F") {
							if (this.ContractType != DConstChartParameter.CONTRACT_TYPE.FAR) {
								return false;
							}
						}
						// 枝番指定の場合
						else {
							// Branch-number records match only when not flagged as data and marked
							// -1 for a near request or -2 for a far one; this path returns before
							// the time-range check.
							if (fpData.DataFlag == false) {
								if (this.ContractType == DConstChartParameter.CONTRACT_TYPE.NEAR && fpData.ContractMonth == -1) {
									return true;
								}
								else if (this.ContractType == DConstChartParameter.CONTRACT_TYPE.FAR && fpData.ContractMonth == -2) {
									return true;
								}
								else{
									return false;
								}
							}else{
								return false;
							}
						}
					}

					
						// 開始日時
						string[] code = (mFromTime).Split(' ');
						// 終了日時
						string[] codeTo = (mToTime).Split(' ');

						// The bounds are inclusive and compare the date first, then the time on
						// the boundary dates: with FromTime "100 930" and ToTime "105 1500", a
						// record at 100/900 is rejected, one at 103 passes at any time, 105/1500
						// passes and 105/1501 is rejected.
						int fromDate = System.Convert.ToInt32(code[0]);
						int fromTime = System.Convert.ToInt32(code[1]);

						int toDate = System.Convert.ToInt32(codeTo[0]);
						int toTime = System.Convert.ToInt32(codeTo[1]);

						

						// 時刻
						if (fpData.OccurDate < fromDate) {
							return false;
						}

						// 時刻
						if (fpData.OccurDate == fromDate && fpData.OccurTime < fromTime) {
							return false;
						}

						// 時刻
						if (fpData.OccurDate > toDate) {
							return false;
						}

						// 時刻
						if (fpData.OccurDate == toDate && fpData.OccurTime > toTime) {
							return false;
						}

						return true;
					
				}

			}
			else {
				return false;
			}
		}


		// 構築・破棄
		public DChartFourPriceListRequestContext() {
			OneShotFlg = true;
		}

		/// <summary>
		/// Uses the Chart4PriceList command with range lines instead of RealModeFlag and RenewTime;
		/// the stop text is inherited.
		/// </summary>
		public override string GetStartReqStr() {
			return 
				"GET /\n" +
				"command: Chart4PriceList\n" +
				"StockCode: " + this.mStockCode + "\n" +
				"ContractMonth: " + this.mContractMonth + " " + this.GetContractNearFar() + "\n" +
				"FourPriceType: " + this.mFourPriceType + "\n" +

				"chartfromtime: " + this.mFromTime + "\n" +
				"charttotime: " + this.mToTime + "\n" +

				"\n";
		}

		private string mFromTime = "";
		private string mToTime = "";
		
	}
}
