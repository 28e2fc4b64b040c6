/*
 * Form status for the profit snapshot list. It reports the ID PROFIT_SNAP_SHOT_LIST, sets the form
 * size to 800 by 410, and creates a DPfSSPLALLListView bound to itself.
 */
using Dorriren.Core;


namespace Dorriren.Profit
{
	//************************************************************************
	// スナップショット（利食い） 損切値フォームステータスクラス
	//************************************************************************
	public class DPfSSPLALLListFormStatus : DPfSSFormStatus
	{
		public override DConstFormStatus.ID FormStatusID {get{return DConstFormStatus.ID.PROFIT_SNAP_SHOT_LIST;}}

		//コンストラクタ
		public DPfSSPLALLListFormStatus(string searchCode, 
										DConstFormStatus.DI_TYPE diType, 
										DConstFormStatus.VIEW_TYPE viewType) 
										: base(searchCode, diType, viewType)
		{
			//サイズの変更
			Size = new System.Drawing.Size(800, 410);
		}

		//View生成
		protected override DView DoCreateView(System.Windows.Forms.Form mdiParent)
		{
			// Each call creates a new view, and mdiParent is not used here.
			return new DPfSSPLALLListView(this);
		}
	}
}
