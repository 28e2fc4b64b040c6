/*
 * Form status for the start notice window. It reports the ID PROFIT_START, has no category, and
 * fixes the window at 540 by 390. DoCreateView ignores mdiParent and builds a DPfWebStartView.
 */
using System.Drawing;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfWebStartFormStatus の概要の説明です。
	/// </summary>
	public class DPfWebStartFormStatus : DPfWebFormStatus
	{
		/// <summary>
		/// フォーム識別子
		/// </summary>
		public override DConstFormStatus.ID FormStatusID
		{
			get
			{
				return DConstFormStatus.ID.PROFIT_START;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfWebStartFormStatus(string searchCode, string menuName, 
				DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType) 
				: base(searchCode, menuName , 
						diType, viewType, DConstFormStatus.CATEGORY.NONE)
		{
			Size = new Size(540, 390);
		}

		/// <summary>
		/// 表示状態の同一性を判断する。
		/// </summary>
		public override bool EqualView(DFormStatus fstatus)
		{
			// Every DPfWebStartFormStatus matches, so search code and menu name play no part in
			// the comparison.
			if(fstatus is DPfWebStartFormStatus)
				return true;
			else
				return false;
		}

		/// <summary>
		/// ビューを生成する
		/// </summary>
		protected override DView DoCreateView(System.Windows.Forms.Form mdiParent)
		{
			return new DPfWebStartView(this);
		}
	}
}
