using System;
using System.Collections;

namespace Dorriren.Core {
	/// <summary>
	/// 銘柄欄ニュースModelクラスとDNewsクラスのインスタンスの基底クラスとなるクラス
	/// </summary>
	public abstract class DNewsModel : DModel {
		/// <summary>
		/// ModelからFormに更新用ニュース情報を通知するDelegate。
		/// </summary>
		public delegate void HeadLineDelegate(DNewsDetail detail);
		/// <summary>
		/// It is null-checked in RefreshData and in OnReverseTimer.
		/// </summary>
		private HeadLineDelegate mHeadLineCallBack;

		/// <summary>
		/// This is invoked for every detail on refresh, including hidden ones.
		/// </summary>
		public delegate void ReceiveHeadLineDelegate(DNewsDetail detail);
		private ReceiveHeadLineDelegate mReceiveHeadLineCallBack;

		/// <summary>
		/// ニュース情報の配列。
		/// </summary>
		private ArrayList mDataArray = new ArrayList();


		//========================
		// 公開プロパティ
		//========================
		/// <summary>
		/// ニュース情報の配列を返す。
		/// </summary>
		/// <value>ニュース情報のArrayList値。</value>
		public ArrayList DataArray {
			get { return mDataArray; }
		}

		/// <summary>
		/// Models are returned for ReverseTimerSignal spacing.
		/// </summary>
		/// <value>ModelのReverseTimerSignal間隔値</value>
		private double mReverseTimer = 1800000;
		public double ReverseTimer {
			get { return mReverseTimer; }
			set { mReverseTimer = value; }
		}

		public HeadLineDelegate HeadLineCallBack {
			get { return mHeadLineCallBack; }
			set { mHeadLineCallBack = value; }
		}

		public ReceiveHeadLineDelegate ReceiveHeadLineCallBack {
			get { return mReceiveHeadLineCallBack; }
			set { mReceiveHeadLineCallBack = value; }
		}


		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="req">DRequestContextオブジェクト。</param>
		public DNewsModel(DRequestContext req) : base(req){
		}

		/// <summary>
		/// データを受け取る。
		/// </summary>
		/// <param name="data">DDataオブジェクト。</param>
		/// <returns>受け取ったデータであればTrue、それ以外はFalseを返す。</returns>
		protected override bool ReceiveData(DData data) {
			if (data is DNewsData) {
				// The model works on a clone so that later changes to the incoming object are not
				// seen.
				DNewsData newsData = (DNewsData)data.Clone();
				UpdateData(newsData);
				return true;
			}
			return false;
		}

		/// <summary>
		/// ニュース情報の更新用データを設定する。
		/// setHeadLineDelegateでDelegateを呼び出し。
		/// ※更新された行に対してのみ設定される。
		/// </summary>
		/// <param name="data">DNewsDataオブジェクト。</param>
		protected abstract void UpdateData(DNewsData data);


		/// <summary>
		/// ニュース用データを設定する。
		/// setHeadLineDelegateでDelegateを呼び出し。
		/// 全行を向く再設定を行う。
		/// </summary>
		protected override void RefreshData() {
			// *** 更新用通知 ***
			bool wkRefreshFlg;
			foreach (DNewsModel.DNewsDetail detail in this.DataArray) {
				// Each detail is shown as a refresh while the callbacks run, and its own flag is
				// restored afterwards. The order matters: restore after invoking.
				wkRefreshFlg=detail.RefreshFlg;
				detail.RefreshFlg=true;
				// Hidden details skip the headline callback but still reach the receive callback.
				if (detail.Status != DNewsModel.DNewsDetail.STATUS.HIDDEN && this.HeadLineCallBack != null) HeadLineCallBack.Invoke(detail);
				if (this.ReceiveHeadLineCallBack != null) ReceiveHeadLineCallBack.Invoke(detail);
				detail.RefreshFlg=wkRefreshFlg;
			}
		}

		/// <summary>
		/// ニュース情報用データを設定する。
		/// </summary>
		/// <param name="TimerInterval">定数WM_REVERSE_TIMER_INTERVALの値。</param>
		/// <remarks>背景色を元に戻さないといけないニュースの背景色を元に戻す。</remarks>
		protected override void OnReverseTimer(double TimerInterval) {
			// ColorTimerの値を減らして0になったら元の背景色に戻す
			foreach (DNewsModel.DNewsDetail detail in this.DataArray) {
				//新着ニュースが非表示ならカウントしない
				if (detail.Status != DNewsModel.DNewsDetail.STATUS.HIDDEN ) {
					// Only details with remaining time count down. Hidden details keep their timer
					// paused.
					if (detail.ColorTimer > 0) {
						detail.ColorTimer -= TimerInterval;	// 負の値を無視するため無条件で実行
						if (detail.ColorTimer <= 0) {		// 0以下になったら終了
							detail.ColorTimer = 0;
							detail.Status = DNewsModel.DNewsDetail.STATUS.SILENCE;
							// This is reached once per detail when its timer expires. It is skipped if
							// HeadLineCallBack is unset. Example: a timer of 3000 with an interval
							// of 1000 returns to SILENCE on the third tick.
							if (this.HeadLineCallBack != null) HeadLineCallBack.Invoke(detail);
						}
					}
				}
			}
		}

		/// <summary>
		/// ニュース情報の内部ワーク用クラスのクラス。
		/// </summary>
		public sealed class DNewsDetail {
			private int mRow;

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
			/// ステータス値を格納するフィールド。
			/// </summary>
			public enum STATUS {SILENCE = 0, ADD, UPDATE, HIDDEN}
			private STATUS mStatus;

			/// <summary>
			/// 更新中の背景色タイマーを格納する。
			/// </summary>
			private double mColorTimer;

			/// <summary>
			/// リフレッシュする／しないを格納するフィールド。
			/// </summary>
			private bool mRefreshFlg=false;

			private bool mRefreshNoneFlg=false;


			private DateTime mReceiveDate;
			private string mSyoriKbn;
			private string mGenreCode;
			private DateTime mGatewayTime;
			private DateTime mRequestTime;

			//========================
			// 公開プロパティ
			//========================
			/// <summary>
			/// 行番号を取得する。
			/// </summary>
			/// <value>行番号</value>
			public int Row {
				get { return mRow; }
				set { mRow = value; }
			}

			/// <summary>
			/// ニュースコードを返す。
			/// </summary>
			/// <value>string値。</value>
			public string NewsCode {
				get { return mNewsCode; }
				set { mNewsCode = value; }
			}

			/// <summary>
			/// 発信時刻を返す。
			/// </summary>
			/// <value>DateTime値。</value>
			public DateTime OccurTime {
				get { return mOccurTime; }
				set { mOccurTime = value; }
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
			/// 見出しを返す。
			/// </summary>
			/// <value>string値。</value>
			public string HeadLine {
				get { return mHeadLine; }
				set { mHeadLine = value; }
			}

			/// <summary>
			/// ステータス値を返す。
			/// </summary>
			public STATUS Status {
				get { return mStatus; }
				set { mStatus = value; }
			}

			/// <summary>
			/// 背景色タイマー値を返す。
			/// </summary>
			public double ColorTimer {
				get { return mColorTimer; }
				set { mColorTimer = value; }
			}

			/// <summary>
			/// リフレッシュする／しない を返す。
			/// </summary>
			/// <value>bool値。</value>
			public bool RefreshFlg {
				get { return mRefreshFlg; }
				set { mRefreshFlg = value; }
			}

			/// <summary>
			/// 受信時刻を返す。
			/// </summary>
			/// <value>DateTime値。</value>
			public DateTime ReceiveDate {
				get { return mReceiveDate; }
				set { mReceiveDate = value; }
			}

			/// <summary>
			/// 処理区分を返す。
			/// </summary>
			/// <value>string値。</value>
			public string SyoriKbn {
				get { return mSyoriKbn; }
				set { mSyoriKbn = value; }
			}

			/// <summary>
			/// 番組コードを返す。
			/// </summary>
			/// <value>string値。</value>
			public string GenreCode {
				get { return mGenreCode; }
				set { mGenreCode = value; }
			}

			/// <summary>
			/// ゲートウェイ通過時刻を返す。
			/// </summary>
			/// <value>DateTime値。</value>
			public DateTime GatewayTime {
				get { return mGatewayTime; }
				set { mGatewayTime = value; }
			}

			/// <summary>
			/// リクエスト送信時刻を返す。
			/// </summary>
			/// <value>DateTime値。</value>
			public DateTime RequestTime {
				get { return mRequestTime; }
				set { mRequestTime = value; }
			}

			/// <summary>
			/// A new detail starts as ADD with row 0. The headline callback decides how it is
			/// displayed until the color timer runs out.
			/// </summary>
			public DNewsDetail(DNewsData data, double colorTimer) {
				mRow=0;
				mNewsCode             = data.NewsCode;
				mOccurTime            = data.OccurTime;
				mNewsTime             = data.NewsTime;
				mHeadLine             = data.HeadLine;
				mStatus               = STATUS.ADD;
				mColorTimer           = colorTimer;
				mRefreshFlg	  		  = data.RefreshFlg;
				mReceiveDate		  = data.ReceiveDate;
				mSyoriKbn			  = data.SyoriKbn;
				mGenreCode			  = data.GenreCode;
				mGatewayTime		  = data.GatewayTime;
				mRequestTime		  = data.RequestTime;
				mRefreshNoneFlg		  = data.RefreshNoneFlg;
			}
		}
	}
}
