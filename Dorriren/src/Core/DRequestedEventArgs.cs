using System;

namespace Dorriren.Core {
	/// <summary>
	/// 要求結果を通知するイベント引数クラス。
	/// </summary>
	public sealed class DRequestedEventArgs : EventArgs {
		/// <summary>
		/// 要求の種類。
		/// </summary>
		public enum REQ_TYPE {START = 0, STOP = 1, COMPLETE = 2}

		/// <summary>
		/// 要求の結果。
		/// </summary>
		public enum REQ_STATUS {OK = 0, NG = 1}

		/// <summary>
		/// 要求の種類を格納するフィールド。
		/// </summary>
		private REQ_TYPE mType;

		/// <summary>
		/// 要求の結果を格納するフィールド。
		/// </summary>
		private REQ_STATUS mStatus;

		/// <summary>
		/// 要求の種類を返す。
		/// </summary>
		public REQ_TYPE Type {
			// The value is fixed at construction and cannot be changed afterwards.
			get { return mType; }
		}

		/// <summary>
		/// 要求の結果を返す。
		/// </summary>
		public REQ_STATUS Status {
			get { return mStatus; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="type">要求の種類。</param>
		/// <param name="status">要求の結果。</param>
		public DRequestedEventArgs(REQ_TYPE type, REQ_STATUS status) {
			// The type and the status are set only here, so the event arguments cannot be changed
			// once raised.
			mType = type;
			mStatus = status;
		}
	}
}
