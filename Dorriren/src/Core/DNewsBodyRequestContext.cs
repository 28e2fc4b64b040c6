using System;

namespace Dorriren.Core {
	/// <summary>
	/// DNewsBodyModelClassに銘柄欄ニュースの検索条件を渡すクラスの基底クラス。
	/// </summary>
	public abstract class DNewsBodyRequestContext : DRequestContext {
		/// <summary>
		/// 検索コードを格納するフィールド。
		/// </summary>
		private string mSearchCode="";

		/// <summary>
		/// 検索日時を格納するフィールド。
		/// </summary>
		private DateTime mSearchDate;

		/// <summary>
		/// リアルストック番号か記事番号かを判別するフィールド
		/// </summary>
		private bool mRealModeFlag;

		/// <summary>
		/// ニュース表示対象かを判断するフィールド
		/// </summary>
		private DateTime mNewsTime;

		/// <summary>
		/// ニュース取得方法をを格納するフィールド。
		/// </summary>
		private string mNewsGetType="";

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
		/// <value>ニュース表示対象かを判断するDateTime値</value>
		public DateTime NewsTime {
			get {return mNewsTime; }
		}

		/// <summary>
		/// プロパティ取得
		/// </summary>
		/// <value>ニュース取得方法をを格納するString値</value>
		public string NewsGetType {
			get {return mNewsGetType; }
		}

		/// <summary>
		/// プロパティ取得
		/// </summary>
		/// <value>リアルストック番号か記事番号かを判別するフラグ</value>
		public bool RealModeFlag {
			get {return mRealModeFlag; }
		}

		/// <summary>
		/// DNewsBodyRequestContextクラスのデフォルトインスタンスの作成を禁止する。
		/// </summary>
		private DNewsBodyRequestContext() {
		}


		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="searchCode">検索コード。</param>
		/// <param name="searchDate">検索日時。</param>
		public DNewsBodyRequestContext(string searchCode, DateTime searchDate, string newsGetType, bool realModeFlag) {
			// In real mode the search date is forced to DateTime.MinValue and the given date is
			// ignored.
			mSearchCode=searchCode;
			mRealModeFlag=realModeFlag;
			mNewsGetType=newsGetType;
			if (mRealModeFlag) mSearchDate = DateTime.MinValue;
			else mSearchDate = searchDate;
		}

		/// <summary>
		/// Same as above, with NewsTime also set. The other constructor leaves NewsTime at its
		/// default.
		/// </summary>
		public DNewsBodyRequestContext(string searchCode, DateTime searchDate, string newsGetType, bool realModeFlag, DateTime newsTime) {
			mSearchCode=searchCode;
			mRealModeFlag=realModeFlag;
			mNewsGetType=newsGetType;
			if (mRealModeFlag) mSearchDate = DateTime.MinValue;
			else mSearchDate = searchDate;
			mNewsTime = newsTime;
		}

		/// <summary>
		/// DataStoreに送信するニュース本文要求電文を返す。
		/// </summary>
		/// <returns>DataStoreに送信するニュース本文要求電文。</returns>
		public override string GetStartReqStr() {
			// The request is newline-delimited header lines ending with a blank line. Real mode
			// sends the formatted MinValue date.
			string strSearchDate = DFormatDateTime.ToString(mSearchDate, "yyyyMMdd HHmmss");
			//*** ニュース電文作成 ***
			return "GET /\n"
				+ "command: newsbody\n"
				+ "newscode: " + mSearchCode + "\n"
				+ "occurtime: " + strSearchDate + "\n"
				+ "newsgettype: " + mNewsGetType + "\n"
				+ "newsversion: 2\n\n";
		}

		public override string GetStopReqStr() {
			// Stopping a body request sends a fixed "OK" and no request text.
			return "OK";
		}
	}
}
