using System;

namespace Dorriren.Core {
	/// <summary>
	/// DNewsBodyDataクラス
	/// </summary>
	public class DNewsBodyData : DData {
		//========================
		// データメンバ
		//========================

		/// <summary>
		/// リフレッシュをする／しないの値を格納するフィールド。
		/// </summary>
		private bool mRefreshFlg=false;


		/// <summary>
		/// ニュースコードを格納するフィールド。
		/// </summary>
		private string mNewsCode;

		/// <summary>
		/// ニュース時刻を格納するフィールド。
		/// </summary>
		private DateTime mNewsTime;

		/// <summary>
		/// 受信時刻を格納するフィールド。
		/// </summary>
		private DateTime mReceiveTime;

		/// <summary>
		/// ニュース本文を格納するフィールド。
		/// </summary>
		private string mNewsBody;

		/// <summary>
		/// ニュース見出しを格納するフィールド。
		/// </summary>
		private string mNewsHead;

		/// <summary>
		/// ニュース本文行数を格納するフィールド。
		/// </summary>
		private int mNewsCount;


		//========================
		// 公開プロパティ
		//========================
		/// <summary>
		/// リフレッシュをする／しないを設定する。
		/// </summary>
		/// <value>bool値</value>
		public bool RefreshFlg {
			// This is false unless the creator sets it.
			get { return mRefreshFlg;}
			set { mRefreshFlg = value; }
		}

		/// <summary>
		/// ニュースコードを設定する。
		/// </summary>
		/// <value>string値</value>
		public string NewsCode {
			// This is decoded from the feed as Shift_JIS.
			get { return mNewsCode; }
			set { mNewsCode = value; }
		}

		/// <summary>
		/// ニュース時刻を設定する。
		/// </summary>
		/// <value>DateTime値</value>
		public DateTime NewsTime {
			// This is converted from an OLE Automation date double.
			get { return mNewsTime; }
			set { mNewsTime = value; }
		}

		/// <summary>
		/// 受信時刻を設定する。
		/// </summary>
		/// <value>DateTime値</value>
		public DateTime ReceiveTime {
			// This is also decoded from an OA date. It is the receive time as carried in the data,
			// not the local clock.
			get { return mReceiveTime; }
			set { mReceiveTime = value; }
		}

		/// <summary>
		/// ニュース見出しを設定する。
		/// </summary>
		/// <value>string値</value>
		public string NewsHead {
			get { return mNewsHead; }
			set { mNewsHead = value; }
		}

		/// <summary>
		/// ニュース本文を設定する。
		/// </summary>
		/// <value>string値</value>
		public string NewsBody {
			// This holds all body lines joined with no separator.
			get { return mNewsBody; }
			set { mNewsBody = value; }
		}

		/// <summary>
		/// ニュース本文行数を設定する。
		/// </summary>
		/// <value>int</value>
		public int NewsCount {
			// This is the line count read from the feed. It is kept even though the lines are
			// joined into one string.
			get { return mNewsCount; }
			set { mNewsCount = value; }
		}
	}
}
