/*
 * Defines the plain and four-price zaraba estimate windows; each gives its status ID, opens at 730
 * by 330, treats any status of its own type as the same view, and builds its matching view on
 * request.
 */
using System.Drawing;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/////////////////////////////////////////////////////////////////////////////////////////////////
	// プロフィット　見積画面（ザラバ用）
	/////////////////////////////////////////////////////////////////////////////////////////////////
	public class DPfPLZarabaFormStatus : DPfPLFormStatus
	{
		/// <summary>
		/// A fixed ID that tells this screen apart from the other profit estimate screens.
		/// </summary>
		override public Core.DConstFormStatus.ID FormStatusID { get{return DConstFormStatus.ID.PROFIT_PL_ZARABA;} }
		
		public DPfPLZarabaFormStatus(
			string								searchCode,
			string								menuName,
			DConstFormStatus.DI_TYPE	diType,
			DConstFormStatus.VIEW_TYPE	viewType) 
					: base(searchCode, menuName, diType, viewType)
		{
			// Width 730, height 330; it is set after the base constructor runs, so it replaces any
			// size set there.
			Size = new System.Drawing.Size( 730, 330 );
		}

		override public bool EqualView( DFormStatus fcon )
		{
			// The match checks only the type, so statuses with different search codes count as one
			// view; null gives false.
			if ( fcon is DPfPLZarabaFormStatus ) return true;

			return false;
		}

		protected override DView DoCreateView( Form mdiParent )
		{
			return new DPfPLZarabaView( this );
		}
	}	
}

////////////////////////////////////////////////////////////////////////////
//  WinFormProfit見積ウインドウ（ザラバ用)
////////////////////////////////////////////////////////////////////////////
namespace Dorriren.Profit
{
	public class DPfPLZarabaFourPriceFormStatus : DPfPLFormStatus
	{
		override public Core.DConstFormStatus.ID FormStatusID { get{return DConstFormStatus.ID.PROFIT_PLFOURPRICE_ZARABA;} }
		
		/// <summary>
		/// The base always receives the four-price price-list category.
		/// </summary>
		public DPfPLZarabaFourPriceFormStatus(
			string								searchCode,
			string								menuName,
			DConstFormStatus.DI_TYPE	diType,
			DConstFormStatus.VIEW_TYPE	viewType,
			DConstFormStatus.CATEGORY	category) 
			: base(searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.PRICELIST_FOURPRICE)
		{
			Size = new System.Drawing.Size( 730, 330 );
		}

		override public bool EqualView( DFormStatus fcon )
		{
			if ( fcon is DPfPLZarabaFourPriceFormStatus ) return true;

			return false;
		}

		protected override DView DoCreateView( Form mdiParent )
		{
			// The view is built with this status object, as in the plain zaraba version.
			return new DPfPLZarabaFourPriceView( this );
		}
	}
}
