using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	public class DPfMCLoginAFFormStatus : DFormStatus
	{
		public DPfMCLoginAFFormStatus(DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType) : base(diType, viewType, DConstFormStatus.CATEGORY.NONE)
		{
			this.Size = new System.Drawing.Size(200,100);
		}

		public override bool EqualView(DFormStatus fstatus)
		{
			if (fstatus is DPfMCLoginAFFormStatus)
				return true;
			return false;
		}

		protected override DView DoCreateView(System.Windows.Forms.Form mdiParent)
		{
			DView view = new DPfMCLoginAFView(this);
			return view;
		}
	}
}
