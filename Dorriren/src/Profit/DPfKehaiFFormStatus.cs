/*
 * Saves and restores one form's layout as string key/value pairs in a DLayout. It covers size,
 * position, window state, view mode, selected contract index and month, font, and a nested
 * chart-layout record. LayoutEntry writes the keys and LayoutCall reads the same keys back, so the
 * two key lists must stay in step. The constructor sets the view mode and initial size from the
 * menu name. DoCreateView builds a DPfKehaiFView around this status object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	public class DPfKehaiFFormStatus : DFormStatus
	,ILayoutable
	,IFontable_fs
	{
		/// <summary>
		/// Default font; UserFont falls back to it whenever no user font is stored.
		/// </summary>
		private Font mBaseFont = new Font( "ＭＳ Ｐゴシック", 9f ) ;

		public Font BaseFont
		{
			get{ return mBaseFont ; }
		}

		private Font mUserFont ;
		public Font UserFont
		{
			// Null is swapped for the base font here, so the getter never returns null.
			get{ if( mUserFont == null ) mUserFont = mBaseFont ; return mUserFont ; }
			// Assigning null resets to the base font instead of storing null.
			set{ if( value != null ) mUserFont = value ; else mUserFont = mBaseFont ; }
		}

		
		/// <summary>
		/// Fixed ID for every instance, whatever search code or mode it holds.
		/// </summary>
		public DConstFormStatus.ID FormStatusID { get{ return DConstFormStatus.ID.PROFIT_KEHAI ; } }
		
		// 表示モード 0:全限月 1:個別
		private int mViewMode = 0 ;
		public int ViewMode
		{
			get{ return mViewMode ; }
			set{ mViewMode = value ; }
		}

		private String mStockName = "" ;
		public String StockName
		{
			get{ return mStockName ; }
			set{ mStockName = value ; }
		}
		
		private int mSelectConIndex = 0 ;
		public  int SelectConIndex 
		{
			get { return mSelectConIndex ; }
			set { mSelectConIndex = value ; }
		}

		private String mSelectConMonth = "" ;
		public  String SelectConMonth 
		{
			get { return mSelectConMonth ; }
			set { mSelectConMonth = value ; }
		}

		public struct ViewChartLayoutEntry
		{
			public String ViewChart ;
			public String VC_Width ;
			public String VC_Height ;
			public String VC_X ;
			public String VC_Y ;
			public String VC_WindowState ;
			public String VC_ContractMonth ; 
		}

		/// <summary>
		/// Because this is a struct field, update it through the field itself (VCLEntry.VC_X =
		/// ...). Changing a copy in a local variable leaves this field unchanged. Its strings start
		/// null until LayoutCall fills them.
		/// </summary>
		public ViewChartLayoutEntry VCLEntry = new ViewChartLayoutEntry() ;


		const String VIEW_COUNT_ALL = "全限月" ;
		const String VIEW_COUNT_1  = "個別" ;

		//**********************
		//  コンストラクタ
		//**********************
		public DPfKehaiFFormStatus( String searchCode , String menuName , DConstFormStatus.DI_TYPE diType , DConstFormStatus.VIEW_TYPE viewType , DConstFormStatus.CATEGORY category )
			: base( searchCode.ToUpper() , diType , viewType , category )
		{
			// "個別" gives mode 1 and 456x344. "全限月" gives mode 0 and 1128x616. Any other name gives
			// mode 0 and leaves Size as the base class set it.
			switch( menuName )
			{
				case  VIEW_COUNT_ALL :
					mViewMode = 0 ;
					Size = new Size( 1128 , 616 ) ;
					break ;

				case  VIEW_COUNT_1 :
					mViewMode = 1 ;
					Size = new Size( 456 , 344 ) ;
					break ;

				default:
					mViewMode = 0 ;
					break ;
			}

		}

		
		//**********************
		//  レイアウト(共通処理)
		//**********************
		public bool LayoutEntry( DLayoutMaker.DLayout layout )
		{
			
			// Every key written here is read back by LayoutCall under the same name.
			layout.Add( "SearchCode" , SearchCode );
			layout.Add( "Width"		 , Size.Width.ToString() ) ;
			layout.Add( "Height"	 , Size.Height.ToString() );
			layout.Add( "X"			 , Location.X.ToString() );
			layout.Add( "Y"			 , Location.Y.ToString() );
			layout.Add( "WindowState", ((int)WindowState).ToString() ) ;
			layout.Add( "ViewMode" 	 , mViewMode.ToString() );
			layout.Add( "SelectIndex", mSelectConIndex.ToString() ) ;
			layout.Add( "ContractMonth" , mSelectConMonth.ToString() ) ;

			// Read through UserFont, so a user font that was never set falls back to the base font.
			layout.Add( "FontName"   , UserFont.Name								) ;
			layout.Add( "FontSize"   , UserFont.Size.ToString()					) ;
			layout.Add( "FontStyle"  , ((int)UserFont.Style).ToString()			) ;

			layout.Add( "ViewChart" , VCLEntry.ViewChart ) ;
			layout.Add( "VC_Width" , VCLEntry.VC_Width ) ;
			layout.Add( "VC_Height" , VCLEntry.VC_Height ) ;
			layout.Add( "VC_X" , VCLEntry.VC_X ) ;
			layout.Add( "VC_Y" , VCLEntry.VC_Y ) ;
			layout.Add( "VC_WindowState" , VCLEntry.VC_WindowState ) ;
			layout.Add( "VC_ContractMonth" , VCLEntry.VC_ContractMonth ) ;

			return true;
		}

		/// <summary>
		/// レイアウト(共通処理)＋ 個別処理
		/// </summary>
		public bool LayoutCall( DLayoutMaker.DLayout layout )
		{
			// Manual start position makes the Location restored below take effect.
			this.StartPosition = FormStartPosition.Manual;
			try
			{
				// A non-numeric value makes Convert throw FormatException, which the catch below
				// handles.
				Size = new Size(     Convert.ToInt32(layout.Item("Width"))  , Convert.ToInt32(layout.Item("Height"))   ) ;
				Location = new Point(Convert.ToInt32(layout.Item("X"))      , Convert.ToInt32(layout.Item("Y"))        ) ;
				WindowState = (FormWindowState)Convert.ToInt32(layout.Item("WindowState"));
				mViewMode = Convert.ToInt32(layout.Item("ViewMode"));
				mSelectConIndex = Convert.ToInt32(layout.Item("SelectIndex"));
				mSelectConMonth = layout.Item("ContractMonth");

				// An empty FontName means no user font. Clearing mUserFont lets UserFont fall back
				// to the base font.
				if( layout.Item( "FontName" ) != "" )
				{
					String name     = layout.Item("FontName");
					float  size     = (float)Convert.ToDouble(layout.Item("FontSize"));
					// The style is stored as the integer of the FontStyle flags, e.g. Bold|Italic
					// is saved as 3.
					FontStyle style = (FontStyle)Convert.ToInt32(layout.Item("FontStyle"));
					mUserFont = new Font( name , size , style );
				}
				else
				{
					mUserFont = null ;
				}

				VCLEntry.ViewChart = layout.Item("ViewChart") ;
				VCLEntry.VC_Height = layout.Item("VC_Height") ;
				VCLEntry.VC_Width = layout.Item("VC_Width") ;
				VCLEntry.VC_X = layout.Item("VC_X") ;
				VCLEntry.VC_Y = layout.Item("VC_Y") ;
				VCLEntry.VC_WindowState = layout.Item("VC_WindowState") ;
				VCLEntry.VC_ContractMonth = layout.Item("VC_ContractMonth") ;
			}
			catch( FormatException fex )
			{
				// A malformed layout value is passed to ErrorExitSystem, and restoring stops with
				// false.
				DSystemStatus.Instance.ErrorExitSystem( fex ) ;
				return false ;
			}
			return true;
		}
		
		/// <summary>
		/// Any status of this class counts as the same view, regardless of search code or mode.
		/// </summary>
		public override bool EqualView( DFormStatus fcon )
		{
			if( fcon is DPfKehaiFFormStatus )
			{
				return true ;
			}
			else
			{
				return false ;
			}
		}

		protected override DView DoCreateView( Form mdiParent )
		{
			return new DPfKehaiFView( this ) ;
		}
	
	}
}
