/*
 * Describes the before-login maintenance dialog at a fixed 200 by 100 size, treats any other
 * instance of this type as the same view, and creates a DPfMCLoginBFView for it.
 */
using System.Drawing;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfMCLoginBFFormStatus の概要の説明です。
	/// </summary>
	public class DPfMCLoginBFFormStatus : DFormStatus
	{
		public DPfMCLoginBFFormStatus(DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType)
			:base(diType, viewType, DConstFormStatus.CATEGORY.NONE)
		{
			Size = new Size(200,100);
		}

		public override bool EqualView(DFormStatus fstatus)
		{
			if (fstatus is DPfMCLoginBFFormStatus)
				return true;
			return false;
		}

		protected override DView DoCreateView(Form mdiParent)
		{
			return new DPfMCLoginBFView(this);
		}
	}
}
