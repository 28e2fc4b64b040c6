/*
 * Form status for a call-auction block price-list window: it fixes the window ID, category and
 * size, and builds the matching view.
 */
using System.Windows.Forms;
using System.Drawing;

using Dorriren.Core;

namespace Dorriren.Profit
{
	public class DPfPLItayoseBlockFormStatus : DPfPLFormStatus
	{

		public override DConstFormStatus.ID FormStatusID
		{
			get
			{

				return DConstFormStatus.ID.PROFIT_SAYABLOCK_ITAYOSE;
			}
		}

		/// <summary>
		/// The base always receives PRICELIST_SAYABLOCK as the category. The window starts at 730
		/// by 330.
		/// </summary>
		public DPfPLItayoseBlockFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType, DConstFormStatus.CATEGORY category) : base(searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.PRICELIST_SAYABLOCK)
		{

			this.Size = (new Size(730, 330));
		}

		/// <summary>
		/// Any status of this type matches, whatever its search code.
		/// </summary>
		public override bool EqualView(DFormStatus fcon)
		{

			if (fcon is DPfPLItayoseBlockFormStatus)
			{

				return true;
			}
			else
			{

				return false;
			}
		}

		/// <summary>
		/// The new view is bound to this status object.
		/// </summary>
		protected override DView DoCreateView(Form mdiParent)
		{
			return new DPfPLItayoseBlockView(this);
		}
	}
}
