/*
 * Builds the state for the snapshot list form. The constructor passes the search code, the two
 * display types and the SNAPSHOT category to the base status. It then sets a fixed window size.
 * The view factory hands this status to a new list view.
 */
namespace Dorriren.Profit
{
	using System.Drawing;
	using System.Windows.Forms;
	using Dorriren.Core;

	/// <summary>
	///     [表計算]一覧フォーム状態クラス
	/// </summary>
	public class DPfSSPGeniListFormStatus : DPfSSFormStatus
	{
		/// <summary>
		///     [一覧]一覧フォーム状態クラスのインスタンスを初期化する
		/// </summary>
		public DPfSSPGeniListFormStatus(
			string searchCode, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType) :
			base(searchCode, diType, viewType, DConstFormStatus.CATEGORY.SNAPSHOT)
		{
			// The window size of 500 by 410 is set after the base constructor has run.
			Size = new Size(500, 410);
		}

		/// <summary>
		///     ビューを生成する[表計算]一覧フォーム
		/// </summary>
		protected override DView DoCreateView(Form mdiParent)
		{
			// The MDI parent is not used here; the view gets only this status object.
			return new DPfSSPGeniListView(this);
		}

		/// <summary>
		///     フォーム番号を取得する。[表計算]一覧フォーム番号
		/// </summary>
		public override DConstFormStatus.ID FormStatusID => DConstFormStatus.ID.PROFIT_SNAP_SHOT_LIST;
	}
}
