/*
 * Base for the application's forms. It tracks each form's size, location and window state in a
 * DFormStatus, and keeps a zOrder rank across all views in DViewContainer, where 0 marks the most
 * recently active form and MDI containers are left out. It also ties the view to data models:
 * RequestStart asks the subclass for request contexts, finds or creates a DModel for each and
 * attaches the view, while RequestStop, the FormStatus setter and Dispose detach it again. Models
 * call OnUpdateBegin and OnUpdateEnd, which run the virtual hooks and then raise the matching
 * events. Subclasses supply CreateRequestContext, CreateModel, SetUpModel and UnSetUpModel.
 */
using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Dorriren.Core
{
	/// <summary>
	/// Formクラスのベース
	/// </summary>
	public class DView : Form, IView
	{
		/// <summary>
		/// These are the Win32 message ids WM_NCHITTEST (0x84) and WM_EXITSIZEMOVE (0x232), checked
		/// in WndProc.
		/// </summary>
		private const int WM_NCHITTEST = 132 ;
		private const int WM_EXITSIZEMOVE = 562 ;

		private DFormStatus mFormStatus = null ;
		private bool mActiveFlag = false ;

		private EventHandler mUpdateBegin = null ;
		private EventHandler mUpdateEnd = null ;
		private EventHandler mMdiChildLoad = null ;
		private EventHandler mMdiChildClosed = null ;
		/// <summary>
		/// The MDI child handlers are stored on the parent and attached to each child form in
		/// FormParentChanged.
		/// </summary>
		private WindowStateChangedEventHandler mMdiChildWindowStateChanged = null ;
		private WindowStateChangedEventHandler mWindowStateChanged = null ;
		private EventHandler mExitSizeMove = null ;

		// マルチスレッド処理
		public event EventHandler UpdateBeginEvent {
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { mUpdateBegin += value ; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { mUpdateBegin -= value ; }
		}
		public event EventHandler UpdateEndEvent {
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { mUpdateEnd += value ; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { mUpdateEnd -= value ; }
		}

		// Mdi(static frame)処理
		public event EventHandler MdiChildLoad {
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { mMdiChildLoad += value ; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { mMdiChildLoad -= value ; }
		}
		public event EventHandler MdiChildClosed {
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { mMdiChildClosed += value ; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { mMdiChildClosed -= value ; }
		}
		public event WindowStateChangedEventHandler MdiChildWindowStateChanged {
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { mMdiChildWindowStateChanged += value ; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { mMdiChildWindowStateChanged -= value ; }
		}
		public event WindowStateChangedEventHandler WindowStateChanged {
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { mWindowStateChanged += value ; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { mWindowStateChanged -= value ; }
		}

		// Properity
		public DFormStatus FormStatus {
			get {
				return mFormStatus ;
			}
			// The view is detached from every model before the new status takes effect.
			set {
				RequestStop() ;
				mFormStatus = value ;
			}
		}
		public bool ActiveFlag {
			get {
				return mActiveFlag ;
			}
		}

		/// <summary>
		/// Holds the last non-client hit-test code returned for WM_NCHITTEST, stored in WndProc.
		/// </summary>
		private int mNowCursor ;
		public int NowCursor {
			get { return mNowCursor ; }
			set { mNowCursor = value ; }
		}

		public event EventHandler ExitSizeMove {
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { mExitSizeMove += value ; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { mExitSizeMove -= value ; }
		}

		#region コンストラクタ ##
		public DView() : base()
		{ }

		/// <summary>
		/// Only this constructor wires up the form handlers and restores the saved geometry; the
		/// parameterless one does neither and leaves FormStatus null.
		/// </summary>
		public DView( DFormStatus fstatus ) : base()
		{
			mFormStatus = fstatus ;
			//
			this.Activated += new EventHandler( FormActivated ) ;
			this.SizeChanged += new EventHandler( FormSizeChanged ) ;
			this.LocationChanged += new EventHandler( FormLocationChanged ) ;
			this.Closing += new System.ComponentModel.CancelEventHandler( FormClosing ) ;
			this.Closed += new EventHandler( FormClosed ) ;
			this.KeyDown += new KeyEventHandler( FormKeyDown ) ;
			this.Load += new EventHandler( FormLoad ) ;
			this.MdiChildActivate += new EventHandler( FormMdiChildActivate ) ;
			this.ParentChanged += new EventHandler( FormParentChanged ) ;
			this.Deactivate += new EventHandler( FormDeactivate ) ;
			//
			this.KeyPreview = true ;
			// A saved size or location equal to Empty is treated as not recorded, and the form's
			// defaults are kept.
			this.StartPosition = fstatus.StartPosition ;
			if ( fstatus.Size != Size.Empty ) this.Size = fstatus.Size ;
			if ( fstatus.Location != Point.Empty ) this.Location = fstatus.Location ;
			//
			ReNumber_zOrder() ;
		}
		#endregion ##

		#region 複数画面管理メソッド群##
		public void ReNumber_zOrder()
		{
			// MDI containers keep no rank, so for them this does nothing.
			if ( ! IsMdiContainer ) {
				// 番号の再付番（このfrom)
				this.FormStatus.zOrder = 0 ;
				// 番号の再付番（他のfrom)
				DViewContainer l_ViewContainer = DViewContainer.Instance ;
				foreach( DView l_View in l_ViewContainer ) {
					if ( ! l_View.IsMdiContainer && this != l_View ) {
						l_View.FormStatus.zOrder += 1 ;
					}
				}
			}
		}
		#endregion ##

		#region 基本メソッド群##
		protected override void Dispose( bool disposing ) {
			// The view is removed from the container and detached from its models before the
			// form's own resources are released.
			DViewContainer.Instance.Remove( this ) ;
			this.RequestStop() ;
			base.Dispose( disposing ) ;
		}
		#endregion ##
		
		#region イベント ##
		private void FormActivated( Object sender, EventArgs e )
		{
			// The activated form is moved to the front of the ranking before ActiveNotice runs and
			// ActiveFlag is set.
			UpdatezOrder( this ) ;
			ActiveNotice( this ) ;
			mActiveFlag = true ;
		}
		protected virtual void FormDeactivate( Object sender, EventArgs e )
		{
			mActiveFlag = false ;
		}
		protected virtual void ActiveNotice( DView v )
		{
		}

		// 最大化・最小化・サイズ変更時（から戻る時も実行される）
		private void FormSizeChanged( Object sender, EventArgs e )
		{
			// 最小化した時はLocationが(-32768, -32768)と設定されるので、回避
			if ( this.Visible ) {
				if ( this.WindowState == FormWindowState.Normal ) {
					// Only the size in the Normal state is saved, so restoring a form from
					// maximized returns it to its last normal size.
					this.mFormStatus.Size = this.Size ;
				}
				// 画面への表示属性（Normal, Minimized, Maximized)の変更を記録
				if ( this.mFormStatus.WindowState != this.WindowState ) {
					// The event args carry both the old state and the new one, and the status is
					// updated before handlers run.
					DWindowStateChangedEventArgs wevent = new DWindowStateChangedEventArgs( mFormStatus.WindowState, WindowState ) ;
					this.mFormStatus.WindowState = this.WindowState ;
					OnWindowStateChanged( wevent ) ;
				}
			}
		}
		// 座標変更時
		private void FormLocationChanged( Object sender, EventArgs e )
		{
			// 最小化した時はLocationが(-32768, -32768)と設定されるので、回避
			if ( this.WindowState == FormWindowState.Normal ) {
				this.mFormStatus.Location = this.Location ;
			}
		}
		
		// load
		private void FormLoad( Object sender, EventArgs e )
		{
		}
		// 切り替わり時（新しいformがアクティベートされた直後）Focus(Activate)が移動した時
		private void FormMdiChildActivate( Object sender, EventArgs e )
		{
			if ( this.ActiveMdiChild is DView ) {
				// A borderless DPfWebTradeView is never ranked as active; focus moves to the
				// lowest-ranked other view that is not minimized.
				if ( (this.ActiveMdiChild as DView) is Dorriren.Profit.DPfWebTradeView && this.ActiveMdiChild.FormBorderStyle == FormBorderStyle.None ) {
					// 強制的に、アクティブなformを切り替える。
					DView newzOrderView = getNewZOderView() ;
					if ( newzOrderView != null ) {
						newzOrderView.Activate() ;
					}
				} else {
					// Any other DView child moves to the front of the ranking.
					UpdatezOrder( this.ActiveMdiChild as DView ) ;
				}
			}
		}
		/// <summary>
		/// Returns the non-container, non-minimized view, other than the active MDI child, with the
		/// lowest zOrder, or null if none.
		/// With "&gt;=", a tie goes to the later view in enumeration order.
		/// </summary>
		private DView getNewZOderView()
		{
			int no = 0 ;
			DView retview = null ;
			DViewContainer viewe = DViewContainer.Instance ;
			foreach( DView view in viewe ) {
				if ( ! view.IsMdiContainer && view.WindowState != FormWindowState.Minimized && view != this.ActiveMdiChild ) {
					if ( retview == null || no >= view.FormStatus.zOrder ) {
						no = view.FormStatus.zOrder ;
						retview = view ;
					}
				}
			}
			return retview ;
		}
		// 終了する時
		private void FormClosing( Object sender, System.ComponentModel.CancelEventArgs e )
		{
			// count ends as the number of non-container views, this form included, or stays 0 when
			// this form is a container.
			int count = 0 ;
			if ( ! this.IsMdiContainer ) {
				DViewContainer l_ViewContainer = DViewContainer.Instance ;
				foreach( DView l_View in l_ViewContainer ) {
					// Closes the gap this form leaves. Example: for ranks A0, B1, C2, closing B
					// moves C to 1.
					if ( ! l_View.IsMdiContainer && l_View.FormStatus.zOrder > this.FormStatus.zOrder ) {
						l_View.FormStatus.zOrder -= 1 ;
					}
					if ( ! l_View.IsMdiContainer ) count++ ;
				}
			}
			if ( count == 1 ) {
				// When this is the last non-container view, it is set back to Normal before
				// closing.
				this.WindowState = FormWindowState.Normal ;	// unmaxしておかないと、一度maxしてしまうため、最後の画面が画面最大になってしまう。
			}
		}
		// 終了した時
		private void FormClosed( Object sender, EventArgs e )
		{
			// unmax
			bool maxwindow = false ;
			// Whether the closed form was maximized is remembered so that the view activated next
			// can be maximized in its place.
			if ( this.WindowState == FormWindowState.Maximized ) {
				this.WindowState = FormWindowState.Normal ;	// unmaxしておかないと、一度maxしてしまうため、最後の画面が画面最大になってしまう。
				maxwindow = true ;
			}
			this.Dispose() ;
			// 後始末
			DViewContainer l_ViewContainer = DViewContainer.Instance ;
			// The view reported as last active is brought forward once this one has been disposed.
			Dorriren.Core.DView l_Active = l_ViewContainer.LastActiveView() ;
			if ( l_Active != null ) {
				if ( maxwindow ) l_Active.WindowState = FormWindowState.Maximized ;
				maxwindow = false ;
				l_Active.Activate() ;
			}
		}
		// キーボード
		private void FormKeyDown( Object sender, KeyEventArgs e )
		{
		}

		// 親Mdiが変更された
		private void FormParentChanged( object sender, EventArgs e )
		{
			// Each parent handler is removed before it is added, so a form whose parent is set
			// more than once does not receive it twice.
			if ( this.IsMdiChild && this.MdiParent != null && this.MdiParent is DView ) {
				DView l_mParent = this.MdiParent as DView ;
				if ( l_mParent.mMdiChildLoad != null ) {
					this.Load -= new EventHandler( l_mParent.mMdiChildLoad ) ;
					this.Load += new EventHandler( l_mParent.mMdiChildLoad ) ;
				}
				if ( l_mParent.mMdiChildClosed != null ) {
					this.Closed -= new EventHandler( l_mParent.mMdiChildClosed ) ;
					this.Closed += new EventHandler( l_mParent.mMdiChildClosed ) ;
				}
				if ( l_mParent.mMdiChildWindowStateChanged != null ) {
					this.WindowStateChanged -= new WindowStateChangedEventHandler( l_mParent.mMdiChildWindowStateChanged ) ;
					this.WindowStateChanged += new WindowStateChangedEventHandler( l_mParent.mMdiChildWindowStateChanged ) ;
				}
			}
		}

		// 最大化・最小化・サイズ変更時（から戻る時も実行される）
		protected virtual void OnWindowStateChanged( DWindowStateChangedEventArgs e )
		{
			// The handler field is read once and called on this thread, with no synchronization.
			if ( mWindowStateChanged != null ) mWindowStateChanged( this, e ) ;
		}
		#endregion ##

		// Formのz-order整理＆再付番
		private void UpdatezOrder( DView view )
		{
			// Nothing happens for a view already at rank 0 or for an MDI container.
			if ( view.FormStatus == null || view == null || view.FormStatus.zOrder == 0 || view.IsMdiContainer ) return ;
			DViewContainer l_ViewContainer = DViewContainer.Instance ;
			foreach( DView l_View in l_ViewContainer ) {
				// Only views ranked ahead of this one move down. Example: for ranks A0, B1, C2,
				// activating C gives A1, B2, C0, and a view ranked after C would not change.
				if ( ! l_View.IsMdiContainer && view.FormStatus.zOrder > l_View.FormStatus.zOrder ) {
					l_View.FormStatus.zOrder += 1 ;
				}
			}
			view.FormStatus.zOrder = 0 ;
		}
		
		#region 判定メソッド群##
		public bool IsEqualViewType( DConstFormStatus.VIEW_TYPE viewType )
		{
			// Each of these checks returns false when the view has no FormStatus.
			if ( mFormStatus != null ) {
				if ( mFormStatus.ViewType == viewType ) {
					return true ;
				} else {
					return false ;
				}
			} else {
				return false ;
			}
		}
		public bool IsEqualCategory( DConstFormStatus.CATEGORY category )
		{
			if ( mFormStatus != null ) {
				if ( mFormStatus.Category == category ) {
					return true ;
				} else {
					return false ;
				}
			} else {
				return false ;
			}
		}
		public bool IsEqualFormStatus( DFormStatus fstatus )
		{
			if ( mFormStatus != null ) {
				if ( mFormStatus.EqualView( fstatus ) ) {
					return true ;
				} else {
					return false ;
				}
			} else {
				return false ;
			}
		}
		#endregion ##
		
		#region リクエスト受付管理メソッド群 ##
		public void RequestStart()
		{
			// RequestContextを切り替ると表示がバグるため、いったん格納
			ArrayList l_ReqArray = new ArrayList() ;
			// The subclass fills the list; the base version adds nothing, so by default nothing
			// gets attached.
			CreateRequestContext( l_ReqArray ) ;
			AttachView( l_ReqArray ) ;
			l_ReqArray.Clear() ;
		}
		public void RequestStop()
		{
			DetachView() ;
		}

		// 会社コードリストは変化するため、継承前提。
		protected virtual void CreateRequestContext( ArrayList requestContextArray )
		{
		}
		protected void RemoveRequestContext( DRequestContext req )
		{
			DetachView( req ) ;
		}
		protected void RemoveModel( DModel model )
		{
			ModelDetach( model ) ;
		}
		#endregion ##

		private void AttachView( ArrayList requestContextArray )
		{
			DModelContainer mc = DModelContainer.Instance ;
			// A model already in the container for an equal request context is reused; otherwise
			// the subclass may create one, and a null result skips that context.
			foreach( DRequestContext l_ReqCon in requestContextArray ) {
				DModel l_Model = mc.Find( l_ReqCon ) ;
				// Modelが無い場合は、生成
				if ( l_Model == null ) {
					l_Model = CreateModel( l_ReqCon ) ;
				}
				if ( l_Model != null ) {
					// SetUpModel runs before Attach, so the subclass has prepared the model before
					// the view is attached to it.
					SetUpModel( l_Model ) ;
					l_Model.Attach( this ) ;
				}
			}
		}

		private void DetachView()
		{
			DModelContainer mc = DModelContainer.Instance ;
			// The loop runs over a copy returned by the container and detaches this view from
			// every model, not only the ones this view requested.
			ArrayList l_modelArray = mc.GetModelArrayClone() ;
			foreach( DModel model in l_modelArray ) {
				if ( model != null ) {
					RemoveModel( model ) ;
				}
			}
			l_modelArray.Clear() ;
		}

		private void DetachView( DRequestContext req )
		{
			DModelContainer mc = DModelContainer.Instance ;
			DModel model = mc.Find( req ) ;
			if ( model != null ) {
				RemoveModel( model ) ;
			}
		}

		/// <summary>
		/// The view is first detached from the model and then UnSetUpModel lets the subclass undo
		/// its set-up.
		/// </summary>
		public void ModelDetach( DModel model )
		{
			// 対象ModelのViewを削除
			model.Detach( this ) ;
			// Modele側で参照しているViewの未表示を実施
			UnSetUpModel( model ) ;
		}

		protected void GetRefreshData()
		{
			ArrayList l_ReqArray = new ArrayList() ;
			// The same request list as in RequestStart is rebuilt, but only models already in the
			// container are refreshed; none are created.
			CreateRequestContext( l_ReqArray ) ;
			
			DModelContainer l_DataContainer = DModelContainer.Instance ;
			foreach( DRequestContext l_ReqCon in l_ReqArray ) {
				DModel l_Model = l_DataContainer.Find( l_ReqCon ) ;
				if ( l_Model != null ) {
					l_Model.Refresh() ;
				}
			}
		}

		//  無い時はnull
		protected virtual DModel CreateModel( DRequestContext req )
		{
			return null ;
		}
		protected virtual void SetUpModel( DModel model )
		{
			// 個別Viewで処理のこと
		}
		protected virtual void UnSetUpModel( DModel model )
		{
			// 個別Viewで処理のこと
		}

		// Switchformからの命令＆データ取得プロセスでの応答なしへの2種類が想定される。呼び出し方は同じだけど・・・
		public virtual void RequestTimeOut( DModel model )
		{
			DialogResult l_ret = DSystemStatus.Instance.ShowMessage( "リクエストタイムアウト:\n" + this.Text + "\nリトライしますか？", Application.ProductName, MessageBoxButtons.YesNo , MessageBoxIcon.Question ) ;
			// Answering No drops the model from this view; answering Yes does nothing more in this
			// base method.
			if ( l_ret == DialogResult.No ) {
				RemoveModel( model ) ;
			}
		}
		
		public void OnUpdateBegin( DModel model )
		{
			// The subclass hook runs before the event handlers are raised, and OnUpdateEnd keeps
			// the same order.
			UpdateBegin( model ) ;
			if ( mUpdateBegin != null ) mUpdateBegin( this, new EventArgs() ) ;
		}
		public void OnUpdateEnd( DModel model )
		{
			UpdateEnd( model ) ;
			if ( mUpdateEnd != null ) mUpdateEnd( this, new EventArgs() ) ;
		}
		public DMenuItemExView CreateMenuItem()
		{
			return new DMenuItemExView( this ) ;
		}
		public virtual void UpdateBegin( DModel model )
		{
		}
		public virtual void UpdateEnd( DModel model )
		{
		}

		protected override void WndProc( ref Message m )
		{
			// The size or move end is reported before the default processing runs.
			if ( m.Msg == WM_EXITSIZEMOVE ) OnExitSizeMove( new EventArgs() ) ;
			base.WndProc( ref m ) ;
			// The hit-test result is read after base.WndProc, once the default processing has
			// filled it in.
			if ( m.Msg == WM_NCHITTEST ) mNowCursor = (int)m.Result ;
		}
		public void OnExitSizeMove( EventArgs e )
		{
			if ( mExitSizeMove != null ) mExitSizeMove( this, e ) ;
		}
	}
}
