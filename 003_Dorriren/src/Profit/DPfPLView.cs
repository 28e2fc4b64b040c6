using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	public class DPfPLView : DPLView
	{
		public DPfPLView()
		{
		}

		public DPfPLView(DFormStatus fstatus) : base(fstatus)
		{
		}
	}
}
