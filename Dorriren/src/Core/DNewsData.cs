using System;

namespace Dorriren.Core {
	/// <summary>
	/// These are parsed headline fields, filled in by DNewsCreator.
	/// </summary>
	public class DNewsData: DData {
		//========================
		// データメンバ
		//========================
		/// <summary>
		/// リフレッシュをする／しないの値を格納するフィールド。
		/// </summary>
		private bool mRefreshFlg=false;

		/// <summary>
		/// リフレッシュをするのみ
		/// </summary>
		private bool mRefreshNoneFlg=false;


		/// <summary>
		/// ニュースコードを格納するフィールド。
		/// </summary>
		private string mNewsCode;

		/// <summary>
		/// 発信時刻を格納するフィールド。
		/// </summary>
		private DateTime mOccurTime;

		/// <summary>
		/// ニュース時刻を格納するフィールド。
		/// </summary>
		private DateTime mNewsTime;

		/// <summary>
		/// 見出しを格納するフィールド。
		/// </summary>
		private string mHeadLine;

		/// <summary>
		/// 検索コードを格納するフィールド。
		/// </summary>
		private string mSearchCode;

		/// <summary>
		/// ゲートウェイ通過時刻を格納するフィールド。
		/// </summary>
		private DateTime mGatewayTime;

		/// <summary>
		/// リクエスト送信時刻を格納するフィールド。
		/// </summary>
		private DateTime mRequestTime;

		/// <summary>
		/// 受信時刻を格納するフィールド。
		/// </summary>
		private DateTime mReceiveDate;

		/// <summary>
		/// 処理区分を格納するフィールド。
		/// </summary>
		private string mSyoriKbn;

		/// <summary>
		/// 番組コードを格納するフィールド。
		/// </summary>
		private string mGenreCode;


		//========================
		// 公開プロパティ
		//========================
		/// <summary>
		/// リフレッシュをする／しないを設定する。
		/// </summary>
		/// <value>bool値</value>
		public bool RefreshNoneFlg {
			// This is true only for the REFRESH_NONE types, whose data holds just the search code
			// and two timestamps.
			get { return mRefreshNoneFlg;}
			set { mRefreshNoneFlg = value; }
		}
		/// <summary>
		/// リフレッシュをする／しないを設定する。
		/// </summary>
		/// <value>bool値</value>
		public bool RefreshFlg {
			// This is false for the plain news and print types and true for all others.
			get { return mRefreshFlg;}
			set { mRefreshFlg = value; }
		}

		/// <summary>
		/// ニュースコードを設定する。
		/// </summary>
		/// <value>string値</value>
		public string NewsCode {
			get { return mNewsCode; }
			set { mNewsCode = value; }
		}

		/// <summary>
		/// 発信時刻を設定する。
		/// </summary>
		/// <value>DateTime値</value>
		public DateTime OccurTime {
			get { return mOccurTime; }
			set { mOccurTime = value; }
		}

		/// <summary>
		/// ニュース時刻を設定する。
		/// </summary>
		/// <value>DateTime値</value>
		public DateTime NewsTime {
			get { return mNewsTime; }
			set { mNewsTime = value; }
		}

		/// <summary>
		/// 見出しを設定する。
		/// </summary>
		/// <value>string値</value>
		public string HeadLine {
			get { return mHeadLine; }
			set { mHeadLine = value; }
		}

		/// <summary>
		/// 検索コードを設定する。
		/// </summary>
		/// <value>string値</value>
		public string SearchCode {
			get { return mSearchCode; }
			set { mSearchCode = value; }
		}

		/// <summary>
		/// ゲートウェイ通過時刻を設定する。
		/// </summary>
		/// <value>DateTime値</value>
		public DateTime GatewayTime {
			get { return mGatewayTime; }
			set { mGatewayTime = value; }
		}

		/// <summary>
		/// リクエスト送信時刻を設定する。
		/// </summary>
		/// <value>DateTime値</value>
		public DateTime RequestTime {
			// This is set only for the REFRESH_NONE types. Otherwise it stays at DateTime's
			// default.
			get { return mRequestTime; }
			set { mRequestTime = value; }
		}

		/// <summary>
		/// 受信時刻を設定する。
		/// </summary>
		/// <value>DateTime値</value>
		public DateTime ReceiveDate {
			get { return mReceiveDate; }
			set { mReceiveDate = value; }
		}

		/// <summary>
		/// 処理区分を設定する。
		/// </summary>
		/// <value>string値</value>
		public string SyoriKbn {
			get { return mSyoriKbn; }
			set { mSyoriKbn = value; }
		}

		/// <summary>
		/// 番組コードを設定する。
		/// </summary>
		/// <value>string値</value>
		public string GenreCode {
			get { return mGenreCode; }
			set { mGenreCode = value; }
		}
	}
}
