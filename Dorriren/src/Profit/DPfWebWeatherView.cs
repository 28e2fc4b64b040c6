/*
 * Web window whose title begins with コンビニ, followed by the menu name that DPfWebView appends.
 */
using System.Windows.Forms;

using System.Data.OleDb;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfWebWeatherFormStatus の概要の説明です。
	/// </summary>
	public class DPfWebWeatherView : DPfWebView
	{
		protected override string Caption
		{
			get { return "コンビニ"; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfWebWeatherView(DFormStatus fstatus) : base(fstatus)
		{
		}
    }
}
