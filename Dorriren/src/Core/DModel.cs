/*
 * Base for models that own one request context and a list of attached views, and drive the server
 * subscription from that list. The first attach sends the start, and removing the last view stops
 * it and unregisters the model. Broadcast data is filtered through the context, then handed to the
 * subclass's ReceiveData between begin/end notifications to every view. mRequestTimeOutTime
 * doubles as state: nonzero while waiting for the first matching data, and zero once data arrived
 * or a timeout fired, which stops timeout checking and lets Refresh run. One-shot contexts detach
 * all views after their first delivery.
 */
using System;
using System.Collections;

// 共通処理クラス
namespace Dorriren.Core {

	// データモデルクラス
	public abstract class DModel : IDisposable {

		// プロパティ

		protected DRequestContext RequestContext {
			get {
				return mRequestContext;
			}
		}

		public bool SendRequestFlag {
			get {
				return mSendRequestFlag;
			}
		}

		public DConstFormStatus.DATA_BENDER DataBender {
			get {
				return this.mRequestContext.DataBender;
			}
		}

		public double RequestTimeOutTime {
			get {
				return mRequestTimeOutTime;
			}
			set {
				mRequestTimeOutTime = value;
			}
		}

		// メンバ変数

		readonly protected DRequestContext mRequestContext = null;

		private bool mSendRequestFlag = false;
		private ArrayList mViewArray = new ArrayList();
		/// <summary>
		/// TimerInterval values given to OnTimer accumulate against this value, so they must use
		/// the same unit.
		/// </summary>
		protected double mRequestTimeOutTime = 120000;			// 120秒
		/// <summary>
		/// Elapsed waiting time since sending; it is reset only when a timeout fires.
		/// </summary>
		protected double mRequestProgress = 0.0;


		// 構築・破棄

		private DModel() {
		}

		/// <summary>
		/// The model registers itself in the shared container; Detach of the last view removes it
		/// again.
		/// </summary>
		public DModel(DRequestContext req) {
			mRequestContext = req;
			DModelContainer.Instance.Add(this);
		}

		~DModel() {
			if (mViewArray.Count != 0)
				Dispose();
		}

		#region IDisposable メンバ

		void IDisposable.Dispose() {
			Dispose();
		}
		#endregion IDisposable メンバ

		protected virtual void Dispose() {
			mViewArray.Clear();
		}

		// リクエスト情報が合致しているか
		public bool IsEqualRequestContext(DRequestContext req) {
			
			// Besides the type-specific IsEqual, the DataBender and ServerType must match; a null
			// argument or a model without a context never matches.
			if (req == null) {
				return false;
			}
			
			if (this.mRequestContext != null) {
				if (this.mRequestContext.DataBender != req.DataBender) {
					return false;
				}
				else if (this.mRequestContext.ServerType != req.ServerType) {
					return false;
				}
				else if (this.mRequestContext.IsEqual(req)) {
					return true;
				}
				else {
					return false;
				}
			}
			else {
				return false;
			}
		}


		// データが合致しているか
		public bool IsEqualRequestContext(DData data) {

			if (this.mRequestContext != null) {
				if (this.mRequestContext.IsEqual(data)) {
					return true;
				}
				else {
					return false;
				}
			}
			else {
				return false;
			}
		}


		protected bool RequestStart() {
			bool ret = false;
			if (this.mRequestContext != null) {

				// For a no-request context nothing is sent, but the start is still reported OK and
				// the model counts as sent, so later attaches refresh instead of starting again. A
				// null context returns false and raises no event.
				if (this.mRequestContext.NoneRequestFlg == false) {
					// 送信
					ret = DSwitchFormArray.Instance.GetSwitchForm(this.mRequestContext.DataBender).SendRequest(this.mRequestContext);
					if (ret == true) {
						OnRequested(new DRequestedEventArgs(DRequestedEventArgs.REQ_TYPE.START, DRequestedEventArgs.REQ_STATUS.OK));
						mSendRequestFlag = true;
					}
					else {
						OnRequested(new DRequestedEventArgs(DRequestedEventArgs.REQ_TYPE.START, DRequestedEventArgs.REQ_STATUS.NG));
					}
				}
				else {
					// 送信
					OnRequested(new DRequestedEventArgs(DRequestedEventArgs.REQ_TYPE.START, DRequestedEventArgs.REQ_STATUS.OK));
					ret = true;
					mSendRequestFlag = true;

				}

			}
			return ret;
		}

		protected bool RequestStop() {
			// 使い捨てでないなら
			bool ret = false;
			if (this.mRequestContext != null) {
				// Only a reusable, server-backed request sends a stop. One-shot or no-request
				// contexts just report OK and clear the flag, yet the method returns false; Detach
				// ignores the result.
				if (this.mRequestContext.OneShotFlg == false && this.mRequestContext.NoneRequestFlg == false) {
					// 送信
					ret = DSwitchFormArray.Instance.GetSwitchForm(this.mRequestContext.DataBender).StopRequest(this.mRequestContext);
					if (ret == true) {
						OnRequested(new DRequestedEventArgs(DRequestedEventArgs.REQ_TYPE.STOP, DRequestedEventArgs.REQ_STATUS.OK));
						mSendRequestFlag = false;
					}
					else {
						OnRequested(new DRequestedEventArgs(DRequestedEventArgs.REQ_TYPE.STOP, DRequestedEventArgs.REQ_STATUS.NG));
					}
				}
				else {
					OnRequested(new DRequestedEventArgs(DRequestedEventArgs.REQ_TYPE.STOP, DRequestedEventArgs.REQ_STATUS.OK));
					mSendRequestFlag = false;
				}
			}
			return ret;

		}

		// Attach・Detach
		public bool Attach(IView view) {

			// リストの要素をすべて検索 && 発見
			foreach (IView viewTemp in mViewArray) {
				// A view that is already attached returns true with no new request or refresh.
				if (viewTemp.Equals(view)) {
					return true;
				}
			}

			// リクエストの送信　&&
			// リストの最後に格納
			mViewArray.Add(view);
			// The view is added before the start so that a failed start can undo it through
			// Detach, which also unregisters the model when no view remains.
			if (mSendRequestFlag == false) {
				// 送信に失敗したら
				if (this.RequestStart() == false) {
					Detach(view);
					return false;
				}
			}
			// 送信中なら、最新データを送信
			else {
				// Refresh does nothing until data arrived or a timeout fired, so an attach during
				// the wait simply joins it.
				this.Refresh();
			}
			return true;
		}

		// Attach・Detach
		public void Detach(IView view) {

			// リストを検索し
			// 削除
			mViewArray.Remove(view);

			// リストの数を数え 0 なら
			if (mViewArray.Count == 0) {
				// リクエストを停止し
				if (mSendRequestFlag) {
					RequestStop();
				}
				DModelContainer.Instance.Remove(this);
			}

		}

		// detach all view
		public void DetachAll() {

			// The loop runs over a copy because a view's ModelDetach may call back into Detach,
			// and modifying the ArrayList being enumerated would throw.
			ArrayList _tempArray = (ArrayList) mViewArray.Clone();
			foreach(IView viewTemp in _tempArray) {
				viewTemp.ModelDetach(this);
			}
			_tempArray.Clear();

		}

		// 配信データ受信
		public virtual void ReceiveBroadCastData(ArrayList dataBuffer) {
		
			ArrayList refDataBuffer = new ArrayList();

			// 検索
			foreach (DData data in dataBuffer) {
				if (IsEqualRequestContext(data)) {
					refDataBuffer.Add(data);
				}
			}
			
			// 見つからなければ画面の更新は行わずに終了し、見つかればタイムアウトのチェックを停止
			if (refDataBuffer.Count == 0) {return;}else {mRequestTimeOutTime = 0;}  
			
			// Views get OnUpdateBegin, then the subclass start hook, each record, the end hook and
			// OnUpdateEnd, so each broadcast reaches them as one batch.
			UpdateBegin();

			ReceiveBroadCastDataStart();
			
			// 更新処理
			foreach (DData refData in refDataBuffer) {
				ReceiveData(refData);
			}

			ReceiveBroadCastDataEnd();

			UpdateEnd();

			// A one-shot context is done after its first matching batch, so every view is asked to
			// detach.
			if (this.mRequestContext.OneShotFlg == true){
				this.DetachAll();
			}

		}

		// 配信データの更新開始
		public virtual void ReceiveBroadCastDataStart() {}

		// 配信データの更新終了
		public virtual void ReceiveBroadCastDataEnd() {}

		// 更新
		protected void UpdateBegin() {

			ArrayList _tempArray = (ArrayList) mViewArray.Clone();
			foreach (IView viewTemp in _tempArray) {
				viewTemp.OnUpdateBegin(this);
			}
			_tempArray.Clear();

		}

		protected void UpdateEnd() {
			
			ArrayList _tempArray = (ArrayList) mViewArray.Clone();
			foreach (IView viewTemp in _tempArray) {
				viewTemp.OnUpdateEnd(this);
			}
			_tempArray.Clear();

		}

		public void Refresh() {

			// Refresh runs only when the timeout value is zero, that is, after matching data
			// arrived or a timeout fired.
			if (mRequestTimeOutTime != 0)
				return;
			
			UpdateBegin();
			RefreshData();
			UpdateEnd();
			

		}

		// タイマー
		public void OnTimer(double TimerInterval) {

			// No-request contexts skip the timeout check, but OnReverseTimer still runs on every
			// tick.
			if (mRequestTimeOutTime != 0) {
				// リクエストしている場合は
				if (this.mRequestContext.NoneRequestFlg == false) {
					// タイムアウトだけチェック（配信データ応答用）
					this.TimeOutCheck(TimerInterval);
				}
			}

			// リバースでのタイマー呼び出し(通常は空)
			this.OnReverseTimer(TimerInterval);
		}

		// TimeOutチェック
		protected void TimeOutCheck(double TimerInterval) {

			
			// 送信済みかつ、プロパティにリクエストタイムアウトが設定されていれば
			if (mSendRequestFlag) {					
				// With 1000 per tick and the default 120000, the 120th tick after sending reaches
				// the limit. The value is zeroed before views are notified, so Refresh works
				// inside their handlers. If anything sets it nonzero during those callbacks, the
				// original value is restored and counting restarts from zero.
				mRequestProgress += TimerInterval;
				// 配信データを受け取れなかったら
				if (mRequestProgress >= mRequestTimeOutTime) {					
					double tempTimeOutTime = mRequestTimeOutTime;
					// タイムアウトチェック停止
					mRequestTimeOutTime = 0;
					mRequestProgress = 0;
					RequestTimeOut();
					// タイムアウトした場合はリセットする。
					if (mRequestTimeOutTime != 0)
						mRequestTimeOutTime = tempTimeOutTime;
				}
			}
		}


		// TimeOut
		private void RequestTimeOut() {
			ArrayList _tempArray = (ArrayList) mViewArray.Clone();
			foreach(IView viewTemp in _tempArray) {
				viewTemp.RequestTimeOut(this);
			}
			_tempArray.Clear();


		}

		protected virtual void OnReverseTimer(double TimerInterval) { }

		// ReRequest

		public void ReRequest() {
			// The request restarts only while the switch form reports both a reconnect in progress
			// and a connection; RequestStart then sends again regardless of mSendRequestFlag.
			if(DSwitchFormArray.Instance.GetSwitchForm(this.mRequestContext.DataBender).ReConnectProgress 
				&& DSwitchFormArray.Instance.GetSwitchForm(this.mRequestContext.DataBender).Connected)
				RequestStart();
		}

		// 派生クラスで実装

		/// <summary>
		/// データを受信する。
		/// </summary>
		protected abstract bool ReceiveData(DData data);
		protected abstract void RefreshData();

		#region Requestイベント

		private RequestedEventHandler co;

		public event RequestedEventHandler Requested {
			add {
				// Adding and removing handlers lock on the model, so concurrent subscriptions
				// cannot lose a handler while the delegate is being combined.
				lock (this) {
					co = (RequestedEventHandler)Delegate.Combine(co, value);
				}
			}
			remove {
				lock (this) {
					co = (RequestedEventHandler)Delegate.Remove(co, value);
				}
			}
		}

		protected void OnRequested(DRequestedEventArgs e) {
			if (co != null) {
				co(this, e);
			}
		}

		#endregion

	
	}
}
