/*
 * Form status for the option information web window. It reports PROFIT_INFORMATION as its ID, is
 * filed under the INFORMATION category, and builds a DPfWebInfoView.
 */
using System.Data.OleDb;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// オプション情報  の概要の説明です。
	/// </summary>
	public class DPfWebInfoFormStatus : DPfWebFormStatus
	{
		/// <summary>
		/// フォーム識別子
		/// </summary>
		public override DConstFormStatus.ID FormStatusID
		{
			get
			{
				return DConstFormStatus.ID.PROFIT_INFORMATION;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfWebInfoFormStatus(string searchCode, string menuName, 
				DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType) 
				: base(searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.INFORMATION)
		{
		}

		/// <summary>
		/// 表示状態の同一性を判断する。
		/// </summary>
		public override bool EqualView(DFormStatus fstatus)
		{
			// Any other DPfWebInfoFormStatus counts as the same view, whatever its search code or
			// menu name.
			if(fstatus is DPfWebInfoFormStatus)
				return true;
			else
				return false;
		}

		/// <summary>
		/// ビューを生成する
		/// </summary>
		protected override DView DoCreateView(System.Windows.Forms.Form mdiParent)
		{
			return new DPfWebInfoView(this);
		}
	}
}
