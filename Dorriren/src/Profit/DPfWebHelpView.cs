/*
 * Help window for the profit web pages; its caption is ツール when the service type is personal and
 * ヘルプ for every other service type.
 */
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfWebHelpFormStatus の概要の説明です。
	/// </summary>
	public class DPfWebHelpView : DPfWebView
	{
		protected override string Caption
		{
			get 
			{ 
				if(((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_PERSONAL)
					return "ツール" ;
				else
					return "ヘルプ"; 
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfWebHelpView(DFormStatus fstatus) : base(fstatus)
		{
		}
    }
}
