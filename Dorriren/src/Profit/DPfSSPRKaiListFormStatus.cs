using Dorriren.Core;
using System.Drawing;
using System.Windows.Forms;

namespace Dorriren.Profit
{
	/// <summary>
	/// PRKai リストのフォーム ステイタスを表すクラスです。
	/// </summary>
	public class DPfSSPRKaiListFormStatus : DPfSSFormStatus
	{
		/// <summary>
		/// 管理ウィンドウを特定する ID 値を取得します。
		/// </summary>
		public override DConstFormStatus.ID FormStatusID
		{
			// This list window reports the snapshot list ID, so it is looked up as that managed
			// window type.
			get { return DConstFormStatus.ID.PROFIT_SNAP_SHOT_LIST; }
		}

		/// <summary>
		/// SnapShot フォーム ステイタス クラスのデフォルトコンストラクタです。
		/// </summary>
		/// <param name="searchCode">検索コード</param>
		/// <param name="diType">フォームタイプ</param>
		/// <param name="viewType">ビュー生成タイプ</param>
		public DPfSSPRKaiListFormStatus(string searchCode, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType)
			: base(searchCode, diType, viewType, DConstFormStatus.CATEGORY.SNAPSHOT)
		{
			//デフォルトサイズを設定
			this.Size = new Size(780, 410);
		}

		/// <summary>
		/// 新規ビューを生成します。
		/// </summary>
		/// <param name="mdiParent">親ウィンドウ. これは MDI アプリケーション時のみ有効です</param>
		/// <returns>適切な新規ビュー</returns>
		protected override DView DoCreateView(Form mdiParent)
		{
			// Every call builds a new view bound to this status; mdiParent is not used here.
			return new DPfSSPRKaiListView(this);
		}
	}
}
