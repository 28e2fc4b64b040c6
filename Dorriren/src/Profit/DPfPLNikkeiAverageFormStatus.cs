namespace Dorriren.Profit
{
	using System.Drawing;
	using System.Windows.Forms;

	using Dorriren.Core;

	/// <summary>
	/// 日経平均株価プロフィールのFormStatusクラスです。
	/// </summary>
	public class DPfPLNikkeiAverageFormStatus : DPfPLFormStatus
	{
		/// <summary>
		/// FormStatusのIDを取得する
		/// 子クラスでオーバーライドする
		/// </summary>
		public override DConstFormStatus.ID FormStatusID
		{
			get
			{
				// Identifies this form setting as the stock-index profile.
				return DConstFormStatus.ID.PROFIT_PL_NAVERAGE;
			}
		}

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="searchCode">証券コード</param>
		/// <param name="menuName">証券コードに対応するメニュー名</param>
		/// <param name="diType">ディスプレイタイプ　0:SDI 1:MDI</param>
		/// <param name="viewType">表示タイプ　0:NOMAL 1:SHOW 2:HIDE</param>
		public DPfPLNikkeiAverageFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType)
			: base(searchCode, menuName, diType, viewType)
		{
			// 日経平均株価プロフィールのサイズを設定する
			Size = new Size(410, 200);
		}

		/// <summary>
		/// 現在のフォームと引数のフォーム（子クラス込）が同一か比較する
		/// </summary>
		/// <param name="fcon"></param>
		/// <returns>true:同一//false:異なる</returns>
		public override bool EqualView(DFormStatus fcon)
		{
			// Any instance of this type, subclasses included, counts as the same view; search code
			// and menu name are not compared.
			if (fcon is DPfPLNikkeiAverageFormStatus)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// ビュー作成メソッド
		/// </summary>
		/// <param name="mdiParent"></param>
		/// <returns></returns>
		protected override DView DoCreateView(Form mdiParent)
		{
			// Each call builds a new view bound to this form setting.
			return (new DPfPLNikkeiAverageView(this));
		}
	}
}
