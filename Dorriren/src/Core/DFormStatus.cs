using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dorriren.Core
{
	/// <summary>
	/// 画面状態クラスのベース（各*FormStatusが継承し、DoCreateViewでViewを生成する）
	/// </summary>
	public abstract class DFormStatus
	{
		private string mSearchCode = "" ;
		private string mMenuName = "" ;
		private DConstFormStatus.DI_TYPE mDIType ;
		private DConstFormStatus.VIEW_TYPE mViewType ;
		private DConstFormStatus.CATEGORY mCategory ;
		private Size mSize = Size.Empty ;
		private Point mLocation = Point.Empty ;
		private FormWindowState mWindowState = FormWindowState.Normal ;
		private FormWindowState mPrevWindowState = FormWindowState.Normal ;
		private FormStartPosition mStartPosition = FormStartPosition.WindowsDefaultLocation ;
		private int mzOrder = 0 ;

		#region コンストラクタ ##
		protected DFormStatus( DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType, DConstFormStatus.CATEGORY category )
			: this( "", "", diType, viewType, category )
		{ }

		protected DFormStatus( string searchCode, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType, DConstFormStatus.CATEGORY category )
			: this( searchCode, "", diType, viewType, category )
		{ }

		protected DFormStatus( string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType, DConstFormStatus.CATEGORY category )
		{
			// 未指定の検索コード・メニュー名は空文字（nullにしない）
			mSearchCode = ( searchCode == null ) ? "" : searchCode ;
			mMenuName = ( menuName == null ) ? "" : menuName ;
			mDIType = diType ;
			mViewType = viewType ;
			mCategory = category ;
		}
		#endregion ##

		#region プロパティ ##
		public string SearchCode
		{
			get { return mSearchCode ; }
		}
		public string MenuName
		{
			get { return mMenuName ; }
			set { mMenuName = ( value == null ) ? "" : value ; }
		}
		public DConstFormStatus.DI_TYPE DIType
		{
			get { return mDIType ; }
		}
		public DConstFormStatus.VIEW_TYPE ViewType
		{
			get { return mViewType ; }
		}
		public DConstFormStatus.CATEGORY Category
		{
			get { return mCategory ; }
		}
		// Size.Emptyの時はフォームの既定サイズのまま
		public Size Size
		{
			get { return mSize ; }
			set { mSize = value ; }
		}
		// Point.Emptyの時はフォームの既定位置のまま
		public Point Location
		{
			get { return mLocation ; }
			set { mLocation = value ; }
		}
		// 変更時は変更前の状態をPrevWindowStateに残す（最小化からの復帰用）
		public FormWindowState WindowState
		{
			get { return mWindowState ; }
			set {
				if ( mWindowState != value ) {
					mPrevWindowState = mWindowState ;
					mWindowState = value ;
				}
			}
		}
		public FormWindowState PrevWindowState
		{
			get { return mPrevWindowState ; }
		}
		public FormStartPosition StartPosition
		{
			get { return mStartPosition ; }
			set { mStartPosition = value ; }
		}
		// 0が最前面
		public int zOrder
		{
			get { return mzOrder ; }
			set { mzOrder = value ; }
		}
		// フォームID（各FormStatusで定義する）
		public virtual DConstFormStatus.ID FormStatusID
		{
			get { throw new NotSupportedException( GetType().Name + " has no form ID." ) ; }
		}
		// フォント変更可能なFormStatus（IFontable_fs）のフォントをそのまま返す
		public Font UserFont
		{
			get { return ((IFontable_fs)this).UserFont ; }
			set { ((IFontable_fs)this).UserFont = value ; }
		}
		public Font BaseFont
		{
			get { return ((IFontable_fs)this).BaseFont ; }
		}
		#endregion ##

		#region メソッド ##
		/// <summary>
		/// 同じ内容のViewか判定する
		/// </summary>
		public abstract bool EqualView( DFormStatus fstatus ) ;

		/// <summary>
		/// Viewの生成（各FormStatusで実装）
		/// </summary>
		protected abstract DView DoCreateView( Form mdiParent ) ;

		/// <summary>
		/// 検索コードの再設定
		/// </summary>
		public virtual void ReSetSearchCode( string searchCode )
		{
			mSearchCode = ( searchCode == null ) ? "" : searchCode ;
		}

		/// <summary>
		/// Viewを生成し、ビューコンテナに登録する。最大表示数を超える時はnullを返す。
		/// 1画面しか開けないカテゴリで同じ内容のViewが開いていれば、そのViewを置き換える。
		/// </summary>
		public DView CreateView( Form mdiParent )
		{
			DViewContainer vc = DViewContainer.Instance ;
			// メイン画面・メンテナンス画面（カテゴリなし）と非表示画面は表示数の制限を受けない
			if ( mCategory != DConstFormStatus.CATEGORY.NONE && mViewType != DConstFormStatus.VIEW_TYPE.HIDE ) {
				int maxCount = DSystemStatus.Instance.GetMaxOpenCount( mCategory ) ;
				if ( maxCount == 1 ) {
					foreach ( DView openView in vc ) {
						if ( openView.IsEqualViewType( mViewType ) && openView.IsEqualFormStatus( this ) ) {
							return ReplaceView( openView, mdiParent ) ;
						}
					}
				}
				if ( vc.GetCategoryCount( mViewType, mCategory ) >= maxCount ) {
					DSystemStatus.Instance.ShowMessage( "最大表示数:\n" + DSystemStatus.Instance.GetCategoryName( mCategory ) + "は" + maxCount + "画面までです。どれか閉じてください。",
						Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning ) ;
					return null ;
				}
				if ( mViewType == DConstFormStatus.VIEW_TYPE.NOMAL
					&& vc.GetViewTypeCount( DConstFormStatus.VIEW_TYPE.NOMAL ) >= DSystemStatus.Instance.MaxOpenCountTotal ) {
					DSystemStatus.Instance.ShowMessage( "最大表示数:\n開きすぎています。どれか閉じてください。",
						Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning ) ;
					return null ;
				}
			}
			DView view = DoCreateView( mdiParent ) ;
			if ( view == null ) return null ;
			SetMdiParent( view, mdiParent ) ;
			vc.Add( view ) ;
			return view ;
		}

		/// <summary>
		/// oldViewの位置・サイズ・ウィンドウ状態を引き継いだViewを生成し、oldViewと置き換える。
		/// oldViewは閉じる。
		/// </summary>
		public DView ReplaceView( DView oldView, Form mdiParent )
		{
			if ( oldView == null ) return CreateView( mdiParent ) ;
			// 旧Viewの表示状態を引き継ぐ（Size/Locationは通常表示時の値）
			if ( oldView.FormStatus != null ) {
				mStartPosition = FormStartPosition.Manual ;
				mSize = oldView.FormStatus.Size ;
				mLocation = oldView.FormStatus.Location ;
			}
			this.WindowState = oldView.WindowState ;

			DView view = DoCreateView( mdiParent ) ;
			if ( view == null ) return null ;
			SetMdiParent( view, mdiParent ) ;

			DViewContainer vc = DViewContainer.Instance ;
			vc.Replace( oldView, view ) ;
			// Replaceで置き換わらなかった時（先頭・未登録）は追加する
			bool registered = false ;
			foreach ( DView v in vc ) {
				if ( v == view ) {
					registered = true ;
					break ;
				}
			}
			if ( ! registered ) vc.Add( view ) ;

			// 旧Viewを閉じる（Dispose時にコンテナから外れ、Modelから切り離される）
			if ( ! oldView.IsDisposed ) oldView.Close() ;
			return view ;
		}

		// MDI子画面の時は親MDIを設定（渡されたのがMDI子画面ならその親）
		private void SetMdiParent( DView view, Form mdiParent )
		{
			if ( mDIType != DConstFormStatus.DI_TYPE.MDI || mdiParent == null ) return ;
			Form parent = mdiParent.IsMdiContainer ? mdiParent : mdiParent.MdiParent ;
			if ( parent != null ) view.MdiParent = parent ;
		}
		#endregion ##
	}
}
