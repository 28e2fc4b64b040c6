/*
 * Describes a streamed four-price chart subscription by stock code, price type, contract month and
 * contract type, and renders it as start and stop command texts. One IsEqual compares two
 * requests, as DModel does when it compares contexts. The other decides whether an incoming
 * four-price record belongs to this request, checking stock code, then price type, then the
 * contract rules. GetContractNearFar supplies the token that both command texts append to the
 * contract month.
 */
using System;

namespace Dorriren.Core {
	public class DChartFourPriceRequestContext : DRequestContext {

		/// <summary>
		/// These tokens follow the contract month in the command texts; DESIGNATE is a single
		/// space, so a designated month is followed by two spaces.
		/// </summary>
		private const string NEAR = "NEAR";
		private const string FAR = "FAR";
		private const string ALL = "ALL";
		private const string DESIGNATE = " ";

		public string StockCode {
			get {
				return mStockCode;
			}
			// The code is stored upper-cased, so the command texts always carry the upper-case
			// code.
			set {
				mStockCode = value.ToUpper();
			}
		}

		public string ContractMonth {
			get {
				return mContractMonth;
			}
			set {
				mContractMonth = value;
			}
		}

		public string FourPriceType {
			get {
				return mFourPriceType;
			}
			set {
				mFourPriceType = value;
			}
		}

		public DConstChartParameter.CONTRACT_TYPE ContractType {
			get {
				return mContractType;
			}
			set {
				mContractType = value;
			}
		}


		public string RealModeFlag {
			get {
				return mRealModeFlag;
			}
			set {
				mRealModeFlag = value;
			}
		}

		public string RenewTime {
			get {
				return mRenewTime;
			}
			set {
				mRenewTime = value;
			}
		}		
		
		public bool FourPriceCheckMode {
			get {
				return mFourPriceCheckMode;
			}
			set {
				mFourPriceCheckMode = value;
			}
		}	


		/// <summary>
		/// Requests are equal when the stock code (ignoring case), price type, contract month and
		/// contract type all match; RealModeFlag, RenewTime and the check mode are not compared.
		/// </summary>
		public override bool IsEqual(DRequestContext req) {
			if (req is DChartFourPriceRequestContext) {
				DChartFourPriceRequestContext fpData = (DChartFourPriceRequestContext)req;
				if (this.StockCode.ToUpper() != fpData.StockCode.ToUpper()) {
					return false;
				}
				else if (this.FourPriceType != fpData.FourPriceType) {
					return false;
				}
				else if (this.ContractMonth != fpData.ContractMonth) {
					return false;
				}
				else if (this.ContractType != fpData.ContractType) {
					return false;
				}			
				else {
					return true;
				}
			}
			else {
				return false;
			}
		}

		// 銘柄・時間足・限月・枝番が同じか
		public override bool IsEqual(DData data) {
			// データが合致しているかチェック
			if (data is DChartFourPriceData) {
				DChartFourPriceData fpData = (DChartFourPriceData)data;
				// 銘柄コードが一致しない
				if (this.StockCode.ToUpper() != fpData.StockCode.ToUpper()) {
					return false;
				}
				else {

					// 時間足が一致しない　
					if (mFourPriceCheckMode) {
						// With check mode on, a weekly or monthly request also accepts daily
						// records whose contract-month type is "E"; the empty branch is that
						// acceptance, and any other price-type mismatch rejects the record.
						if (this.FourPriceType == "1-Week" | this.FourPriceType == "1-Month") {
							if (fpData.ContractMonthType =="E" && (DChartCommon.Instance.GetRequestPriceTypeString(fpData.FourPriceType) == "1-Day")) {

							}else if (this.FourPriceType != DChartCommon.Instance.GetRequestPriceTypeString(fpData.FourPriceType) ){
								return false;
							}							
						}else if (this.FourPriceType != DChartCommon.Instance.GetRequestPriceTypeString(fpData.FourPriceType)) {
							return false;
						}
					}
					else{
						if (this.FourPriceType != DChartCommon.Instance.GetRequestPriceTypeString(fpData.FourPriceType)) {
							return false;
						}				
					}

					// 限月指定の場合
					if (this.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE) {
						// The record's integer month is compared as text, so a request month "05"
						// never matches month 5.
						if (this.ContractMonth != fpData.ContractMonth.ToString()) {
							return false;
						}
						else {
							return true;
						}
					}
					// 全限月指定の場合
					else if (this.ContractType == DConstChartParameter.CONTRACT_TYPE.ALL) {
						// ALL takes records with a blank contract-month type (Trim makes any run
						// of spaces count) or non-data records marked -3.
						if (fpData.ContractMonthType.Trim() == "") {
							return true;
						}
						else if (fpData.DataFlag == false && fpData.ContractMonth == -3) {
							return true;
						}else{
							return false;
						}
					}
					// 期先後・枝番指定の場合
					else if (this.ContractType == DConstChartParameter.CONTRACT_TYPE.NEAR | this.ContractType == DConstChartParameter.CONTRACT_TYPE.FAR) {

						// 限月が指定されている場合
						if (fpData.ContractMonthType == "E") {
							// Type "E" carries a concrete month, which must equal the request's
							// month whether near or far was asked.
							if (this.ContractMonth != fpData.ContractMonth.ToString()) {
								return false;
							}
							else {
								return true;
							}
						}
						// 期近の場合
						else if (fpData.ContractMonthType == "N") {
							if (this.ContractType != DConstChartParameter.CONTRACT_TYPE.NEAR) {
								return false;
							}
							else {
								return true;
							}
						}
						// 期先の場合
						else if (fpData.ContractMonthType == "F") {
							if (this.ContractType != DConstChartParameter.CONTRACT_TYPE.FAR) {
								return false;
							}
							else {
								return true;
							}
						}
						// 枝番指定の場合
						else {
							// The remaining types are branch-number records: only non-data records
							// qualify, -1 answering near and -2 far; everything else falls through
							// to false.
							if (fpData.DataFlag == false) {
								if (this.ContractType == DConstChartParameter.CONTRACT_TYPE.NEAR && fpData.ContractMonth == -1) {
									return true;
								}
								if (this.ContractType == DConstChartParameter.CONTRACT_TYPE.FAR && fpData.ContractMonth == -2) {
									return true;
								}
							}
							return false;
						}
					}
					// それ以外
					else {
						// Contract types other than these four accept any record that passed the
						// stock and price checks.
						return true;
					}
				}

			}
			else {
				return false;
			}
		}

		// 構築・破棄
		public DChartFourPriceRequestContext() {
		}


		/// <summary>
		/// The command text is newline-separated header lines closed by a blank line; with month
		/// "X" and NEAR, the month line reads "ContractMonth: X NEAR".
		/// </summary>
		public override string GetStartReqStr() {
			return 
				"GET /\n" +
				"command: chart4price-start\n" +
				"StockCode: " + this.mStockCode + "\n" +
				"ContractMonth: " + this.mContractMonth + " " + this.GetContractNearFar() + "\n" +
				"FourPriceType: " + this.mFourPriceType + "\n" +
				"RealModeFlag: " + this.mRealModeFlag + "\n" +
				"RenewTime: " + this.mRenewTime + "\n" +
		
				"\n";
		}

		/// <summary>
		/// The stop text repeats the identifying lines of the start text without RealModeFlag and
		/// RenewTime.
		/// </summary>
		public override string GetStopReqStr() {
			return 
				"GET /\n" +
				"command: chart4price-stop\n" +
				"StockCode: " + this.mStockCode + "\n" +
				"ContractMonth: " + this.mContractMonth + " " + this.GetContractNearFar() + "\n" +
				"FourPriceType: " + this.mFourPriceType + "\n" +
				"\n";
		}

		/// <summary>
		/// The default branch covers DESIGNATE and any other enum value and yields the single-space
		/// token.
		/// </summary>
		protected string GetContractNearFar() {
			string retStr = "";
			switch (this.mContractType) {
				case DConstChartParameter.CONTRACT_TYPE.NEAR :
					retStr = NEAR;
					break;
				case DConstChartParameter.CONTRACT_TYPE.FAR :
					retStr = FAR;
					break;
				case DConstChartParameter.CONTRACT_TYPE.ALL :
					retStr = ALL;
					break;
				default:
					retStr = DESIGNATE;
					break;

			}
			return retStr;
		}

		protected string mStockCode = "";
		protected string mContractMonth = "";
		protected string mFourPriceType = "";
		protected DConstChartParameter.CONTRACT_TYPE mContractType = DConstChartParameter.CONTRACT_TYPE.DESIGNATE;
		protected string mRealModeFlag = "";
		protected string mRenewTime = "";
		/// <summary>
		/// This flag is on by default and enables the weekly/monthly acceptance of "E" daily
		/// records in IsEqual(DData).
		/// </summary>
		private bool mFourPriceCheckMode = true;		
	}
}
