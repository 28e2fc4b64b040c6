using System.Drawing;
using System.Resources;

using Dorriren.Core;

namespace Dorriren.Profit 
{
	/// <summary>
	/// DFormStatusの抽象クラス
	///  Titleを受取る追加処理
	/// </summary>
	public abstract class DPfNewsFormStatus0 : DFormStatus
	{
		/// <summary>
		/// コンストラクタの実装のみ
		/// </summary>
		/// <param name="searchCode"></param>
		/// <param name="menuName"></param>
		/// <param name="diType"></param>
		/// <param name="viewType"></param>
		/// <param name="category"></param>
		public DPfNewsFormStatus0(string searchCode,string menuName ,DConstFormStatus.DI_TYPE diType,DConstFormStatus.VIEW_TYPE viewType,DConstFormStatus.CATEGORY category) : base(searchCode,menuName,diType,viewType,category) {}
	}


	/// <summary>
	/// ニュースサブメニューのDFormStatus
	/// </summary>
	public class DPfNewsSubMenuFormStatus : DFormStatus
	{
		/// <summary>
		/// フォームステータスID
		/// </summary>
		public DConstFormStatus.ID FormStatusID {	get { return DConstFormStatus.ID.DORRIREN_PL_SUBMENU; }	}

		/// <summary>
		/// コンストラクタ
		///  
		/// </summary>
		/// <param name="searchCode">サーチコード</param>
		/// <param name="diType"></param>
		public DPfNewsSubMenuFormStatus(string searchCode,DConstFormStatus.DI_TYPE diType) : base(searchCode,diType,DConstFormStatus.VIEW_TYPE.SUBMENU,DConstFormStatus.CATEGORY.PRICELIST)
		{
			// MenuからCallするとき使用する
			this.Size = new Size(50, 400);
		}
		/// <summary>
		/// 同じ窓か
		/// </summary>
		/// <param name="fstatus"></param>
		/// <returns></returns>
		public override bool EqualView(DFormStatus fstatus)
		{
			// Every news submenu status counts as the same view, whatever its search code or
			// display type.
			if(fstatus is DPfNewsSubMenuFormStatus) return true;

			return false;
		}
		/// <summary>
		/// DoCreateView
		/// </summary>
		/// <param name="mdiParent"></param>
		/// <returns></returns>
		protected override DView DoCreateView(System.Windows.Forms.Form mdiParent)
		{
			// Each call creates a new view that is bound to this status.
			return new DPfNewsSubMenuView(this);
		}
	}
}
