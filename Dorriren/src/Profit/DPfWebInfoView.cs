using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfWebInfoFormStatus の概要の説明です。
	/// </summary>
	public class DPfWebInfoView : DPfWebView
	{
		/// <summary>
		/// Prefix of the window title, giving "オプション - menu name".
		/// </summary>
		protected override string Caption
		{
			get { return "オプション"; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfWebInfoView(DFormStatus fstatus) : base(fstatus)
		{
		}
    }
}
