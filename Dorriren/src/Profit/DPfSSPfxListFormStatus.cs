///<summary>
///DPfSSPfxListFormStatus.cs
///概要:為替リスト画面のViewFormを生成する．
///</summary>
#region author . extent . vendor import 
using System.Windows.Forms;
using Dorriren.Core;
#endregion

namespace Dorriren.Profit
{
	/// <summary>
	/// Holds the search code, DI type and view type under the SNAPSHOT category, and creates a
	/// DPfSSPfxListView that is handed this status.
	/// </summary>
	public class DPfSSPfxListFormStatus : DPfSSFormStatus
	{
		///<summary>
		///為替画面のステータス
		///</summary>
		#region 実装
		public override DConstFormStatus.ID FormStatusID
		{
			// The same ID is returned whatever search code or view type the constructor was given.
			get{return DConstFormStatus.ID.PROFIT_SNAP_SHOT_LIST;}
		}
		#endregion

		#region public - new — コンストラクタ
		///<summary>
		///コンストラクタ
		///</summary>
		/// <param name="searchCode">スナップショットコード</param>
		///<param name="diType">DIタイプ</param>
		///<param name="viewType">ビュータイプ</param>
		public DPfSSPfxListFormStatus(string searchCode,DConstFormStatus.DI_TYPE diType,DConstFormStatus.VIEW_TYPE viewType) : base(searchCode,diType,viewType,DConstFormStatus.CATEGORY.SNAPSHOT)
		{}
		#endregion

		#region protected - 返す．　——　DoCreateView
		/// <summary>
		/// Viewを作る
		/// </summary>
		/// <returns>View</returns>
		protected override DView DoCreateView(System.Windows.Forms.Form mdiParent)
		{return new DPfSSPfxListView(this);}
		#endregion
	}
}
