/*
 * Holds the form state for a block price board, sized 730 by 330, and builds a
 * DPfPLZarabaBlockView bound to it. One extra integer, the selected target, is saved and restored
 * through the layout calls along with the base class values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Dorriren.Core;
using Dorriren.Dorrora;

namespace Dorriren.Profit {

	/// <summary>
	/// ザラバブロック株価ボードのフォーム状態を保持し、Viewの生成を行うクラス。
	/// </summary>
	public class DPfPLZarabaBlockFormStatus : DPfPLFormStatus {

		/// <summary>選択対象</summary>
		public int SelectedTarget {
			get { return mSelectedTarget; }
			set { mSelectedTarget = value; }
		}

		private int mSelectedTarget = 0;

		/// <summary>フォーム状態ID</summary>
		public override DConstFormStatus.ID FormStatusID {
			get { 
				return DConstFormStatus.ID.PROFIT_SAYABLOCK_ZARABA;
			}
		}

		/// <summary>
		/// このクラスのコンストラクタです。
		/// </summary>
		public DPfPLZarabaBlockFormStatus(string searchCode, 
							string menuName, 
							DConstFormStatus.DI_TYPE diType, 
							DConstFormStatus.VIEW_TYPE viewType, 
							DConstFormStatus.CATEGORY category
		) : base(searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.PRICELIST_SAYABLOCK) 
		{
			Size = new Size(730, 330);
		}

		/// <summary>
		/// 同じ種類のViewかどうかを判定します。
		/// </summary>
		public override bool EqualView(DFormStatus fcon) {
			// Any instance of this form status type counts as the same view.
			if (fcon is DPfPLZarabaBlockFormStatus)
				return true;
			return false;
		}

		/// <summary>
		/// Viewの生成を行います。
		/// </summary>
		protected override DView DoCreateView( Form mdiParent ) {
			return new DPfPLZarabaBlockView(this);
		}

		/// <summary>
		/// 各格納値を記録する
		/// </summary>
		public override bool LayoutEntry(DLayoutMaker.DLayout layout) {
			base.LayoutEntry(layout);
			// Stored as decimal text under "SelectTarget" so that LayoutCall can parse it back.
			layout.Add("SelectTarget", mSelectedTarget.ToString());

			return true;
		}

		/// <summary>
		/// 記録された値をもとに各格納値を設定する
		/// </summary>
		public override bool LayoutCall(DLayoutMaker.DLayout layout) {
			// Base values are restored before the selected target is read.
			base.LayoutCall(layout);

			try {
				// Text that cannot be parsed as an integer ends the application through
				// ErrorExitSystem, and the method then returns false.
				mSelectedTarget = Convert.ToInt32(layout.Item("SelectTarget"));
			}
			catch (FormatException e) {
				DSystemStatus.Instance.ErrorExitSystem( e );
				return false;
			}

			return true;
		}
	}

}
