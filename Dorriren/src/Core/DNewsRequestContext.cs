/*
 * Holds the search conditions for a news-headline request and turns them into the text commands
 * that start and stop it. The base constructor stores the search code and date and replaces the
 * date with DateTime.MinValue in real mode. The other two constructors chain to it and add either
 * a from-date for a latest-news request or a print flag. GetStartReqStr checks the latest-news
 * flag first and then the print flag, while GetStopReqStr checks only the print flag.
 */
using System;

namespace Dorriren.Core {
	/// <summary>
	/// DNewsModelClassに銘柄欄ニュースの検索条件を渡すクラスの基底クラス。
	/// </summary>
	public abstract class DNewsRequestContext : DRequestContext {
		/// <summary>
		/// 検索コードを格納するフィールド。
		/// </summary>
		private string mSearchCode;

		/// <summary>
		/// 検索日時を格納するフィールド。
		/// </summary>
		private DateTime mSearchDate;

		/// <summary>
		/// リアルストック番号か記事番号かを判別するフィールド
		/// </summary>
		private bool mRealModeFlag;

		/// <summary>
		/// 新着ニュース取得日時を格納するフィールド。
		/// </summary>
		private DateTime mFromDate;

		/// <summary>
		/// 新着ニュース取得要求なら「True」をそうでなければ「False」を格納するフィールド。
		/// </summary>
		private bool mLastNewsReqFlag;

		/// <summary>
		/// 印字制御フラグ
		/// </summary>
		private bool mPrintModeFlag;

		/// <summary>
		/// リアル要求時の日時。
		/// </summary>
		protected readonly DateTime REAL_DATE = DateTime.MinValue;

		/// <summary>
		/// ニュース見出し取得要求（リアル要求時は検索日時をREAL_DATEとする）
		/// </summary>
		public DNewsRequestContext(string searchCode, DateTime searchDate, bool realModeFlag) {
			mSearchCode = searchCode;
			mRealModeFlag = realModeFlag;
			// Example: with realModeFlag true, any searchDate passed in is replaced by REAL_DATE,
			// so the date lines of both the start and stop messages are built from
			// DateTime.MinValue.
			if (mRealModeFlag) mSearchDate = REAL_DATE;
			else mSearchDate = searchDate;
		}

		/// <summary>
		/// 新着ニュース取得要求（fromDate以降のニュース）
		/// </summary>
		public DNewsRequestContext(string searchCode, DateTime searchDate, bool realModeFlag, DateTime fromDate)
			: this(searchCode, searchDate, realModeFlag) {
			// Setting mLastNewsReqFlag makes GetStartReqStr send lastnewshead whatever else is
			// set, and this constructor leaves the print flag false.
			mFromDate = fromDate;
			mLastNewsReqFlag = true;
		}

		/// <summary>
		/// 印字用ニュース見出し取得要求
		/// </summary>
		public DNewsRequestContext(string searchCode, DateTime searchDate, bool realModeFlag, bool printModeFlag)
			: this(searchCode, searchDate, realModeFlag) {
			// This constructor leaves the latest-news flag false, so GetStartReqStr reaches the
			// print branch when printModeFlag is true.
			mPrintModeFlag = printModeFlag;
		}

		/// <summary>
		/// プロパティ取得
		/// </summary>
		/// <value>検索コードのString値。</value>
		public string SearchCode{
			get { return mSearchCode; }
		}


		/// <summary>
		/// プロパティ取得
		/// </summary>
		/// <value>検索日時のDateTime値。</value>
		public DateTime SearchDate{
			get { return mSearchDate; }
		}

		/// <summary>
		/// プロパティ取得
		/// </summary>
		/// <value>リアルストック番号か記事番号かを判別するフラグ</value>
		public bool RealModeFlag {
			get {return mRealModeFlag; }
		}

		/// <summary>
		/// プロパティ取得
		/// </summary>
		/// <value>新着ニュース取得日時のDateTime値。</value>
		public DateTime FromDate {
			get { return mFromDate; }
		}

		/// <summary>
		/// プロパティ取得
		/// </summary>
		/// <value>新着ニュース取得要求か否かを判別するフラグ</value>
		public bool LastNewsReqFlag {
			get { return mLastNewsReqFlag; }
		}

		/// <summary>
		/// プロパティ取得
		/// </summary>
		/// <value>印字制御フラグ</value>
		public bool PrintModeFlag {
			get { return mPrintModeFlag; }
		}

		/// <summary>
		/// DataStoreに送信するリアル要求電文を返す。
		/// </summary>
		/// <returns>DataStoreに送信するリアル要求電文。</returns>
		public override string GetStartReqStr() {
			//*** １．新着ニュース取得要求送信 ***
			if (mLastNewsReqFlag == true) {
				// The from-date is sent as separate date and time fields, and the search date is
				// not sent in this branch. Each message ends with an empty line.
				return "GET /\n"
					+ "command: lastnewshead\n"
					+ "newscode: " + mSearchCode + "\n"
					+ "fromdate: " + DFormatDateTime.ToString(mFromDate, "yyyyMMdd") + "\n"
					+ "fromtime: " + DFormatDateTime.ToString(mFromDate, "HHmmss") + "\n"
					+ "newsversion: 2\n\n";
				//*** ２．ニュース見出し取得要求送信 ***
			}else if(mPrintModeFlag == true){
				return "GET /\n"
					+ "command: printnewshead-start\n"
					+ "newssearchcode: " + mSearchCode + "\n"
					+ "newssearchdate: " + DFormatDateTime.ToString(mSearchDate, "yyyyMMdd") + "\n"
					+ "newsversion: 2\n\n";
			}else{
				return "GET /\n"
					+ "command: newshead-start\n"
					+ "newssearchcode: " + mSearchCode + "\n"
					+ "newssearchdate: " + DFormatDateTime.ToString(mSearchDate, "yyyyMMdd") + "\n"
					+ "newsversion: 2\n\n";
			}
		}

		/// <summary>
		/// DataStoreに送信するリアル停止要求電文を返す。
		/// </summary>
		/// <returns>DataStoreに送信するリアル停止要求電文。</returns>
		public override string GetStopReqStr() {
			// There is no latest-news stop form, so a context built with a from-date sends
			// newshead-stop with its search date. Stop messages carry no newsversion line.
			if(mPrintModeFlag == true) {
				return "GET /\n"
					+ "command: printnewshead-stop\n"
					+ "newssearchcode: " + mSearchCode + "\n"
					+ "newssearchdate: " + DFormatDateTime.ToString(mSearchDate, "yyyyMMdd") + "\n"
					+ "\n";
			}else{
				return "GET /\n"
					+ "command: newshead-stop\n"
					+ "newssearchcode: " + mSearchCode + "\n"
					+ "newssearchdate: " + DFormatDateTime.ToString(mSearchDate, "yyyyMMdd") + "\n"
					+ "\n";
			}
		}
	}
}
