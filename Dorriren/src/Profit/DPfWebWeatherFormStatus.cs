/*
 * Form status for the web window captioned コンビニ. It reports the ID PROFIT_WEATHER, is filed under
 * the WEATHER category, and builds a DPfWebWeatherView in DoCreateView.
 */
using System.Data.OleDb;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfWebWeatherFormStatus の概要の説明です。
	/// </summary>
	public class DPfWebWeatherFormStatus : DPfWebFormStatus
	{
		/// <summary>
		/// フォーム識別子
		/// </summary>
		public override DConstFormStatus.ID FormStatusID
		{
			get
			{
				return DConstFormStatus.ID.PROFIT_WEATHER;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfWebWeatherFormStatus(string searchCode, string menuName, 
				DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType) 
				: base(searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.WEATHER)
		{
		}

		/// <summary>
		/// 表示状態の同一性を判断する。
		/// </summary>
		public override bool EqualView(DFormStatus fstatus)
		{
			// Any DPfWebWeatherFormStatus is treated as the same view, regardless of its search
			// code or menu name.
			if(fstatus is DPfWebWeatherFormStatus)
				return true;
			else
				return false;
		}

		/// <summary>
		/// ビューを生成する
		/// </summary>
		protected override DView DoCreateView(System.Windows.Forms.Form mdiParent)
		{
			return new DPfWebWeatherView(this);
		}
	}
}
