using System;
using System.Collections;

namespace Dorriren.Core {
	/// <summary>
	/// 銘柄欄ニュース本文ModelクラスとDNewsBodyクラスのインスタンスの基底クラスとなるクラス。
	/// </summary>
	public abstract class DNewsBodyModel : DModel {
		/// <summary>
		/// ModelからFormに更新用ニュース本文表示を通知するDelegate。
		/// </summary>
		public delegate void NewsBodyDelegate(DNewsBodyDetail bodydetail);
		/// <summary>
		/// RefreshData calls this delegate without a null check, so it must be set before a
		/// refresh.
		/// </summary>
		private NewsBodyDelegate mNewsBodyCallBack;

		/// <summary>
		/// ニュース情報の配列。ニュース本文が更新用ニュース本文。
		/// </summary>
		private ArrayList mDataArray = new ArrayList();


		//========================
		// 公開プロパティ
		//========================
		/// <summary>
		/// ニュース本文情報の配列を返す。
		/// </summary>
		/// <value>ニュース本文情報のArrayList値。</value>
		public ArrayList DataArray {
			get { return mDataArray; }
		}

		/// <summary>
		/// ModelのReverseTimerSignal間隔値を返す。
		/// </summary>
		/// <value>ModelのReverseTimerSignal間隔値</value>
		private double mReverseTimer = 1800000;
		public double ReverseTimer {
			get { return mReverseTimer; }
			set { mReverseTimer = value; }
		}

		public NewsBodyDelegate NewsBodyCallBack {
			get { return mNewsBodyCallBack; }
			set { mNewsBodyCallBack = value; }
		}


		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="req">DRequestContextオブジェクト。</param>
		public DNewsBodyModel(DRequestContext req) : base(req){
		}

		/// <summary>
		/// データを受け取る。
		/// </summary>
		/// <param name="data">DDataオブジェクト。</param>
		/// <returns>受け取ったデータであればTrue、それ以外はFalseを返す。</returns>
		protected override bool ReceiveData(DData data) {
			if (data is DNewsBodyData) {
				// The model works on a clone, so later reuse of the incoming object does not
				// affect stored data.
				DNewsBodyData newsBodyData = (DNewsBodyData)data.Clone();
				UpdateData(newsBodyData);
				return true;
			}
			return false;
		}

		/// <summary>
		/// ニュース本文情報、ニュース見出し情報の更新用データを設定する。
		/// setNewsBodyDelegateでDelegateを呼び出し。
		/// ※更新された行に対してのみ設定される。
		/// </summary>
		/// <param name="data">DNewsBodyDataオブジェクト。</param>
		protected abstract void UpdateData(DNewsBodyData data);


		/// <summary>
		/// ニュース用データを設定する。
		/// </summary>
		protected override void RefreshData() {
			// *** 更新用通知 ***
			foreach (DNewsBodyModel.DNewsBodyDetail nbd in this.DataArray) {
				// This throws if NewsBodyCallBack is unset and DataArray is not empty.
				NewsBodyCallBack.Invoke(nbd);
			}
		}

		/// <summary>
		/// ニュース本文情報、ニュース見出し情報の内部ワーク用クラスのクラス。
		/// 
		/// </summary>
		public sealed class DNewsBodyDetail {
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
			/// ニュースコードを返す。
			/// </summary>
			/// <value>string値。</value>
			public string NewsCode {
				get { return mNewsCode; }
				set { mNewsCode = value; }
			}

			/// <summary>
			/// ニュース時刻を返す。
			/// </summary>
			/// <value>DateTime値。</value>
			public DateTime NewsTime {
				get { return mNewsTime; }
				set { mNewsTime = value; }
			}

			/// <summary>
			/// 受信時刻を返す。
			/// </summary>
			/// <value>DateTime値。</value>
			public DateTime ReceiveTime {
				get { return mReceiveTime; }
				set { mReceiveTime = value; }
			}

			/// <summary>
			/// ニュース見出しを返す。
			/// </summary>
			/// <value>string値。</value>
			public string NewsHead {
				get { return mNewsHead; }
				set { mNewsHead = value; }
			}

			/// <summary>
			/// ニュース本文を返す。
			/// </summary>
			/// <value>string値。</value>
			public string NewsBody {
				get { return mNewsBody; }
				set { mNewsBody = value; }
			}

			/// <summary>
			/// ニュース本文行数を返す。
			/// </summary>
			/// <value>int値。</value>
			public int NewsCount {
				get { return mNewsCount; }
				set { mNewsCount = value; }
			}

			/// <summary>
			/// colorTimer is not stored. A detail is a snapshot of the data's fields at
			/// construction.
			/// </summary>
			public DNewsBodyDetail(DNewsBodyData data, double colorTimer) {
				mNewsCode=data.NewsCode;
				mNewsTime=data.NewsTime;
				mReceiveTime=data.ReceiveTime;
				mNewsHead=data.NewsHead;
				mNewsBody=data.NewsBody;
				mNewsCount=data.NewsCount;
			}
		}
	}
}
