/*
 * Describes the state of one profit view form: it fixes the form size at 730 by 330, reports
 * PROFIT_PL_ITAYOSE as its ID and builds a DPfPLItayoseView bound to itself when the view is
 * created.
 */
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// 板寄せ無段日柄別ビューフォームステータスクラス
	/// </summary>
	public class DPfPLItayoseFormStatus : DPfPLFormStatus
	{
		#region コンストラクタ
		/// <summary>
		/// 板寄せ無段日柄別ビューフォームステータスクラスのデフォルトコンストラクタ
		/// </summary>
		/// <param name="searchCode"></param>
		/// <param name="menuName"></param>
		/// <param name="diType">カテゴリ（DFormStatus定義値）</param>
		/// <param name="viewType"></param>
		public DPfPLItayoseFormStatus( string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType )
			: base( searchCode, menuName, diType, viewType )
		{
			// フォームのサイズを設定する
			this.Size = new System.Drawing.Size( 730, 330 );
		}
		#endregion

        #region プロパティ定義

        /// <summary>
        /// ビューフォームを識別するIDを返す
        /// </summary>
        public override DConstFormStatus.ID FormStatusID
        {
            get
            {
                return DConstFormStatus.ID.PROFIT_PL_ITAYOSE;
            }
        }

        #endregion		

		#region publicメソッド

		/// <summary>
		/// フォームの状態を比較する
		/// </summary>
		/// <param name="fcon">比較対象のフォームの状態クラスを返す</param>
		/// <returns>true：等価、false以外：不等価</returns>
		public override bool EqualView( DFormStatus fcon )
		{
			// Equality depends on type alone: search code, menu name and view type are not
			// compared, so any two instances of this class, or of a subclass, count as the same
			// view.
			if (fcon is DPfPLItayoseFormStatus)
				return true;
			else
				return false;
		}
		#endregion

		#region protectedメソッド
		/// <summary>
		/// 板寄せ無段日柄別ビューフォームを生成する
		/// </summary>
		/// <param name="mdiParent">親フォーム</param>
		/// <returns>板寄せ無段日柄別ビューフォーム</returns>
		protected override DView DoCreateView( Form mdiParent )
		{
			return new DPfPLItayoseView( this );
		}
		#endregion
	}
}
