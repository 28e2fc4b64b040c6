using System;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	///  適時作成部（市況本文）
	///  見出し画面は市況ビュー（DPfNSikyoView）、色は市況の設定を使う
	/// </summary>
	public class DPfNSikyoBodyView : DPfNewsBodyView
	{
		// FormCategory(DB値参照用）
		private const string			FRM_CATEGORY	= "market";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="fstatus">遷移後の画面ステータス（DPfNSikyoBodyFormStatus）</param>
		public DPfNSikyoBodyView(DFormStatus fstatus) : base (fstatus)
		{
		}

		/// <summary>
		/// 色設定の種類（DB値参照用）
		/// </summary>
		protected override string FrmCategory { get { return FRM_CATEGORY; } }

		/// <summary>
		/// 見出し画面のカテゴリ
		/// </summary>
		protected override DConstFormStatus.CATEGORY HeadLineCategory { get { return DConstFormStatus.CATEGORY.MARKET; } }
	}
}
