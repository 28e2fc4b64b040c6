/*
 * Describes the state of the four-price profit view form: the base always receives
 * CATEGORY.PRICELIST_FOURPRICE, the form size is fixed at 730 by 330, PROFIT_PLFOURPRICE_ITAYOSE
 * is reported as the ID, and DoCreateView builds a DPfPLItayoseFourPriceView bound to this status.
 */
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// 板寄せ無段四本値別ビューフォームステータスクラス
	/// </summary>
	public class DPfPLItayoseFourPriceFormStatus : DPfPLFormStatus
	{
		#region  Public Constructors
		/// <summary>
		/// 板寄せ無段四本値別ビューフォームステータスクラスのデフォルトコンストラクタ
		/// </summary>
		/// <param name="searchCode">検索コード</param>
		/// <param name="menuName"></param>
		/// <param name="diType">カテゴリ（DFormStatus定義）</param>
		/// <param name="viewType">ビュータイプ</param>
		/// <param name="category">カテゴリ</param>
		public DPfPLItayoseFourPriceFormStatus( string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType, DConstFormStatus.CATEGORY category )
			: base( searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.PRICELIST_FOURPRICE )
		{
			// フォームのサイズを設定する
			base.Size = new System.Drawing.Size( 730, 330 );
		}
		#endregion

		#region  Public Properties

        /// <summary>
        /// ビューフォームを識別するIDを返す
        /// </summary>
        public override DConstFormStatus.ID FormStatusID
        {
            get
            {
                return DConstFormStatus.ID.PROFIT_PLFOURPRICE_ITAYOSE;
            }
        }

		#endregion

		#region  Public Methods

		/// <summary>
		/// フォームの状態を比較する
		/// </summary>
		/// <param name="fcon">比較対象のフォームの状態クラスを返す</param>
		/// <returns>true：等価、false以外：不等価</returns>
		public override bool EqualView( DFormStatus fcon )
		{
			// As in DPfPLItayoseFormStatus, equality is by type alone: any
			// DPfPLItayoseFourPriceFormStatus, or subclass instance, matches regardless of search
			// code, menu name or category.
			if (fcon is DPfPLItayoseFourPriceFormStatus)
				return true;
			else
				return false;
		}
		#endregion

		#region  Protected Methods
		/// <summary>
		/// 板寄せ無段四本値別ビューを生成する
		/// </summary>
		/// <param name="mdiParent">親フォーム</param>
		/// <returns>板寄せ無段四本値別ビュー</returns>
		protected override DView DoCreateView( Form mdiParent )
		{
			// ビューの生成
			return new DPfPLItayoseFourPriceView( this );
		}
		#endregion
	}
}
