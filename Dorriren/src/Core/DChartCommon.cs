/*
 * Provides one shared, eagerly created instance of chart helpers that translate codes between
 * requests and charts. Contract-month codes move between the letters N, F and E, CONTRACT_TYPE
 * values and integers. Bar-interval REALTYPE values map to text labels and back. Packed integer
 * date and time values become a DateTime. The instance has no fields of its own, so the order of
 * calls does not matter.
 */
using System;

namespace Dorriren.Core {
	/// <summary>
	/// Chartで共通に使用するクラス
	/// </summary>
	public sealed class DChartCommon {
		// singleton
		public static DChartCommon Instance {
			// Every caller gets the same object, created once by the static initializer below.
			get { return mChartCommon; }
		}
		private static DChartCommon mChartCommon = new DChartCommon();

		/// <summary>
		/// The private constructor means Instance is the only way to reach the helpers.
		/// </summary>
		private DChartCommon() {
		}

		/// <summary>限月値の変換
		/// 
		/// 1:次月 2:次々月→1:近限月 2:遠限月
		/// </summary>
		/// <param name="nearFar">ジェネレーションに設定した限月</param>
		/// <param name="reqNearFar"></param>
		/// <returns></returns>
		public int GetContractType(string nearFar, DConstChartParameter.CONTRACT_TYPE reqNearFar) {
			// DESIGNATE is the fallback. It is returned for any string other than N, F or E,
			// including null. It is also returned for E when the requested type is neither FAR nor
			// NEAR.
			DConstChartParameter.CONTRACT_TYPE ret = DConstChartParameter.CONTRACT_TYPE.DESIGNATE;
			if (nearFar == "N") {
				ret = DConstChartParameter.CONTRACT_TYPE.NEAR;
			} else if (nearFar == "F") {
				ret = DConstChartParameter.CONTRACT_TYPE.FAR;
			} else if (nearFar == "E") {
				// E takes the caller's requested type: E with FAR gives FAR, and E with NEAR gives
				// NEAR.
				if (reqNearFar == DConstChartParameter.CONTRACT_TYPE.FAR) {
					ret = DConstChartParameter.CONTRACT_TYPE.FAR;
				} else if (reqNearFar == DConstChartParameter.CONTRACT_TYPE.NEAR) {
					ret = DConstChartParameter.CONTRACT_TYPE.NEAR;
				}
			}
			// The enum is cast to its underlying integer, so callers depend on the numeric values
			// declared in CONTRACT_TYPE.
			return (int) ret;
		}

		/// <summary>限月値の変換
		/// 
		/// 0:近限月 1:遠限月→N:近限月 F:遠限月
		/// </summary>
		/// <param name="nearFar">0:近限月 1:遠限月</param>
		/// <returns></returns>
		public string GetContractType(int nearFar) {
			// This converts the other way, to letters: 0 gives N and 1 gives F. Every other value,
			// such as 2 or -1, gives a single space rather than an empty string.
			if (nearFar == 0) return "N";
			if (nearFar == 1) return "F";
			return " ";
		}

		/// <summary>限月値の変換
		/// 
		/// GUL：1:近物 2:遠物 ARROW：0:近物 1:遠物 web4：0:近物 1:遠物 Demo:1:次月 2:次々月→1:近限月 2:遠限月
		/// </summary>
		/// <param name="type">限月値</param>
		/// <returns></returns>
		public int GetContractType(DConstChartParameter.CONTRACT_TYPE type) {
			// No mapping happens here; the value comes back unchanged as its underlying integer.
			return (int) type;
		}

		/// <summary>
		/// 0:4本値 1:5分足 2:15分足 3:30分足 4:1時間足 5:2時間足 6:4時間足 7:1日足 8:1週足 9:1月足 10:1節足 
		/// </summary>
		/// <param name="fourPriceType"></param>
		/// <returns></returns>
		public string GetRequestPriceTypeString(DConstRealType.REALTYPE fourPriceType) {
			// The delay, refresh and refresh-none variants of an interval all give the same label,
			// so MIN5_DELAY_REFRESH and MIN5 both give "5-Min". The day, week and month indicator
			// types share the day, week and month labels.
			switch (fourPriceType) {
				case DConstRealType.REALTYPE.MIN1 :
				case DConstRealType.REALTYPE.MIN1_DELAY :
				case DConstRealType.REALTYPE.MIN1_DELAY_REFRESH :
				case DConstRealType.REALTYPE.MIN1_DELAY_REFRESH_NONE :
				case DConstRealType.REALTYPE.MIN1_REFRESH :
				case DConstRealType.REALTYPE.MIN1_REFRESH_NONE :
					return "1-Min";
				case DConstRealType.REALTYPE.MIN5 :
				case DConstRealType.REALTYPE.MIN5_DELAY :
				case DConstRealType.REALTYPE.MIN5_DELAY_REFRESH :
				case DConstRealType.REALTYPE.MIN5_DELAY_REFRESH_NONE :
				case DConstRealType.REALTYPE.MIN5_REFRESH :
				case DConstRealType.REALTYPE.MIN5_REFRESH_NONE :
					return "5-Min";
				case DConstRealType.REALTYPE.MIN15 :
				case DConstRealType.REALTYPE.MIN15_DELAY :
				case DConstRealType.REALTYPE.MIN15_DELAY_REFRESH :
				case DConstRealType.REALTYPE.MIN15_DELAY_REFRESH_NONE :
				case DConstRealType.REALTYPE.MIN15_REFRESH :
				case DConstRealType.REALTYPE.MIN15_REFRESH_NONE :
					return "15-Min";
				case DConstRealType.REALTYPE.MIN30 :
				case DConstRealType.REALTYPE.MIN30_DELAY :
				case DConstRealType.REALTYPE.MIN30_DELAY_REFRESH :
				case DConstRealType.REALTYPE.MIN30_DELAY_REFRESH_NONE :
				case DConstRealType.REALTYPE.MIN30_REFRESH :
				case DConstRealType.REALTYPE.MIN30_REFRESH_NONE :
					return "30-Min";
				case DConstRealType.REALTYPE.HOUR1 :
				case DConstRealType.REALTYPE.HOUR1_DELAY :
				case DConstRealType.REALTYPE.HOUR1_DELAY_REFRESH :
				case DConstRealType.REALTYPE.HOUR1_DELAY_REFRESH_NONE :
				case DConstRealType.REALTYPE.HOUR1_REFRESH :
				case DConstRealType.REALTYPE.HOUR1_REFRESH_NONE :
					return "1-Hour";
				case DConstRealType.REALTYPE.HOUR2 :
				case DConstRealType.REALTYPE.HOUR2_DELAY :
				case DConstRealType.REALTYPE.HOUR2_DELAY_REFRESH :
				case DConstRealType.REALTYPE.HOUR2_DELAY_REFRESH_NONE :
				case DConstRealType.REALTYPE.HOUR2_REFRESH :
				case DConstRealType.REALTYPE.HOUR2_REFRESH_NONE :
					return "2-Hour";
				case DConstRealType.REALTYPE.HOUR4 :
				case DConstRealType.REALTYPE.HOUR4_DELAY :
				case DConstRealType.REALTYPE.HOUR4_DELAY_REFRESH :
				case DConstRealType.REALTYPE.HOUR4_DELAY_REFRESH_NONE :
				case DConstRealType.REALTYPE.HOUR4_REFRESH :
				case DConstRealType.REALTYPE.HOUR4_REFRESH_NONE :
					return "4-Hour";
				case DConstRealType.REALTYPE.SETSU1 :
				case DConstRealType.REALTYPE.SETSU1_DELAY :
				case DConstRealType.REALTYPE.SETSU1_REFRESH :
				case DConstRealType.REALTYPE.SETSU1_DELAY_REFRESH_NONE :
				case DConstRealType.REALTYPE.SETSU1_REFRESH_NONE :
					return "1-Setsu";
				case DConstRealType.REALTYPE.DAY1 :
				case DConstRealType.REALTYPE.DAY1_DELAY :
				case DConstRealType.REALTYPE.DAY1_DELAY_REFRESH :
				case DConstRealType.REALTYPE.DAY1_DELAY_REFRESH_NONE :
				case DConstRealType.REALTYPE.DAY1_REFRESH :
				case DConstRealType.REALTYPE.DAY1_REFRESH_NONE :
				case DConstRealType.REALTYPE.DAY1INDICATOR :
				case DConstRealType.REALTYPE.DAY1INDICATOR_REFRESH :
				case DConstRealType.REALTYPE.DAY1INDICATOR_REFRESH_NONE :
					return "1-Day";
				case DConstRealType.REALTYPE.WEEK1 :
				case DConstRealType.REALTYPE.WEEK1_DELAY :
				case DConstRealType.REALTYPE.WEEK1_DELAY_REFRESH :
				case DConstRealType.REALTYPE.WEEK1_DELAY_REFRESH_NONE :
				case DConstRealType.REALTYPE.WEEK1_REFRESH :
				case DConstRealType.REALTYPE.WEEK1_REFRESH_NONE :
				case DConstRealType.REALTYPE.WEEK1INDICATOR :
				case DConstRealType.REALTYPE.WEEK1INDICATOR_REFRESH :
				case DConstRealType.REALTYPE.WEEK1INDICATOR_REFRESH_NONE :
					return "1-Week";
				case DConstRealType.REALTYPE.MONTH1 :
				case DConstRealType.REALTYPE.MONTH1_DELAY :
				case DConstRealType.REALTYPE.MONTH1_DELAY_REFRESH :
				case DConstRealType.REALTYPE.MONTH1_DELAY_REFRESH_NONE :
				case DConstRealType.REALTYPE.MONTH1_REFRESH :
				case DConstRealType.REALTYPE.MONTH1_REFRESH_NONE :
				case DConstRealType.REALTYPE.MONTH1INDICATOR :
				case DConstRealType.REALTYPE.MONTH1INDICATOR_REFRESH :
				case DConstRealType.REALTYPE.MONTH1INDICATOR_REFRESH_NONE :
					return "1-Month";
				// List types, and any value not named above, give an empty string; their labels
				// come from GetRequestListPriceTypeString instead.
				case DConstRealType.REALTYPE.MIN1_LIST :
				case DConstRealType.REALTYPE.MIN1_LIST_NONE :
				case DConstRealType.REALTYPE.MIN5_LIST :
				case DConstRealType.REALTYPE.MIN5_LIST_NONE :
				case DConstRealType.REALTYPE.MIN15_LIST :
				case DConstRealType.REALTYPE.MIN15_LIST_NONE :
				case DConstRealType.REALTYPE.HOUR1_LIST :
				case DConstRealType.REALTYPE.HOUR1_LIST_NONE :
				case DConstRealType.REALTYPE.DAY1_LIST :
				case DConstRealType.REALTYPE.DAY1_LIST_NONE :
				case DConstRealType.REALTYPE.WEEK1_LIST :
				case DConstRealType.REALTYPE.WEEK1_LIST_NONE :
				case DConstRealType.REALTYPE.MONTH1_LIST :
				case DConstRealType.REALTYPE.MONTH1_LIST_NONE :
				case DConstRealType.REALTYPE.SETSU1_LIST :
				case DConstRealType.REALTYPE.SETSU1_LIST_NONE :
				default :
					return "";
			}
		}

		/// <summary>
		/// 0:4本値 1:5分足 2:15分足 3:30分足 4:1時間足 5:2時間足 6:4時間足 7:1日足 8:1週足 9:1月足 10:1節足 
		/// </summary>
		/// <param name="fourPriceType"></param>
		/// <returns></returns>
		public string GetRequestListPriceTypeString(DConstRealType.REALTYPE fourPriceType) {
			// Only the LIST and LIST_NONE variants get labels here, and they use the same strings
			// as the non-list types, so MIN5_LIST and MIN5 both map to "5-Min". Every other type
			// returns an empty string.
			if (fourPriceType == DConstRealType.REALTYPE.MIN1_LIST || fourPriceType == DConstRealType.REALTYPE.MIN1_LIST_NONE) return "1-Min";
			else if (fourPriceType == DConstRealType.REALTYPE.MIN5_LIST || fourPriceType == DConstRealType.REALTYPE.MIN5_LIST_NONE) return "5-Min";
			else if (fourPriceType == DConstRealType.REALTYPE.MIN15_LIST || fourPriceType == DConstRealType.REALTYPE.MIN15_LIST_NONE) return "15-Min";
			else if (fourPriceType == DConstRealType.REALTYPE.MIN30_LIST || fourPriceType == DConstRealType.REALTYPE.MIN30_LIST_NONE) return "30-Min";
			else if (fourPriceType == DConstRealType.REALTYPE.HOUR1_LIST || fourPriceType == DConstRealType.REALTYPE.HOUR1_LIST_NONE) return "1-Hour";
			else if (fourPriceType == DConstRealType.REALTYPE.HOUR2_LIST || fourPriceType == DConstRealType.REALTYPE.HOUR2_LIST_NONE) return "2-Hour";
			else if (fourPriceType == DConstRealType.REALTYPE.HOUR4_LIST || fourPriceType == DConstRealType.REALTYPE.HOUR4_LIST_NONE) return "4-Hour";
			else if (fourPriceType == DConstRealType.REALTYPE.DAY1_LIST || fourPriceType == DConstRealType.REALTYPE.DAY1_LIST_NONE) return "1-Day";
			else if (fourPriceType == DConstRealType.REALTYPE.WEEK1_LIST || fourPriceType == DConstRealType.REALTYPE.WEEK1_LIST_NONE) return "1-Week";
			else if (fourPriceType == DConstRealType.REALTYPE.MONTH1_LIST || fourPriceType == DConstRealType.REALTYPE.MONTH1_LIST_NONE) return "1-Month";
			else if (fourPriceType == DConstRealType.REALTYPE.SETSU1_LIST || fourPriceType == DConstRealType.REALTYPE.SETSU1_LIST_NONE) return "1-Setsu";
			else return "";
		}

		/// <summary>
		/// 0:4本値 1:5分足 2:15分足 3:30分足 4:1時間足 5:2時間足 6:4時間足 7:1日足 8:1週足 9:1月足 10:1節足
		/// </summary>
		/// <param name="fourPriceType"></param>
		/// <returns></returns>
		public DConstRealType.REALTYPE GetFourPriceType(string fourPriceType) {
			// Turns a label back into the base interval type with no delay or refresh flags, so a
			// round trip from MIN5_DELAY through its label gives MIN5.
			switch (fourPriceType) {
				case "1-Min" :
					return DConstRealType.REALTYPE.MIN1;
				case "5-Min" :
					return DConstRealType.REALTYPE.MIN5;
				case "15-Min" :
					return DConstRealType.REALTYPE.MIN15;
				case "30-Min" :
					return DConstRealType.REALTYPE.MIN30;
				case "1-Hour" :
					return DConstRealType.REALTYPE.HOUR1;
				case "2-Hour" :
					return DConstRealType.REALTYPE.HOUR2;
				case "4-Hour" :
					return DConstRealType.REALTYPE.HOUR4;
				case "1-Day" :
					return DConstRealType.REALTYPE.DAY1;
				case "1-Week" :
					return DConstRealType.REALTYPE.WEEK1;
				case "1-Month" :
					return DConstRealType.REALTYPE.MONTH1;
			}
			// Unknown labels, null, an empty string and "1-Setsu" all fall back to DAY1, so an
			// unrecognised label never throws.
			return DConstRealType.REALTYPE.DAY1;
		}

		/// <summary>
		/// 指定した年月日時分秒のDate型オブジェクトを得る
		/// </summary>
		/// <param name="date">年月日を長整数型で格納</param>
		/// <param name="time">時分秒を長整数型で格納（1秒刻み以上）</param>
		/// <returns></returns>
		public System.DateTime LongLongToDateTime(long date, long time) {
			System.DateTime dt;
			// Any error, such as month 13 or a time of 250000, is caught and rethrown as a
			// FormatException. Its message carries only the date, even when the time part was at
			// fault, and the original exception is not kept.
			try {
				// The date is split as yyyymmdd and the time as hhmmss by integer division. For
				// example, time 93015 gives hour 93015/10000 = 9, minute 930 - 900 = 30 and second
				// 93015 - 93000 = 15. Each cast binds to date or time before the division, so both
				// values are first narrowed to Int32.
				int year = (int) date / 10000;
				int month = (int) date / 100 - year * 100;
				int day = (int) (date - (year * 10000 + month * 100));
				int hour = (int) time / 10000;
				int minute = (int) time / 100 - hour * 100;
				int second = (int) (time - (hour * 10000 + minute * 100));
				dt = new DateTime(year, month, day, hour, minute, second); // 年月日時分秒のDate型オブジェクトを生成
			} catch {
				throw (new FormatException("形式をサポートしていません : " + date));
			}
			return dt;
		}
	}
}
