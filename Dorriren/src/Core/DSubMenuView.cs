/*
 * A view that overrides every DView hook with an empty body. It creates no request contexts and no
 * model, since CreateModel returns null. Its update begin and end handlers are sealed, so
 * subclasses cannot add behaviour there.
 */
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Management;

namespace Dorriren.Core
{
	public class DSubMenuView : DView
	{
		#region -- constructor --
		public DSubMenuView() : base()
		{
		}

		public DSubMenuView(DFormStatus fstatus) : base(fstatus) 
		{
		}
		#endregion

		#region -- override method --
		protected override void CreateRequestContext(ArrayList requestContextArray) {
		}

		protected override DModel CreateModel(DRequestContext req)
		{
			return null;
		}

		protected override void SetUpModel(DModel model)
		{
		}

		protected override void UnSetUpModel(DModel model) 
		{
		}

		public sealed override void UpdateBegin(DModel model)
		{
		}

		public sealed override void UpdateEnd(DModel model)
		{
		}
		#endregion
	}
}
