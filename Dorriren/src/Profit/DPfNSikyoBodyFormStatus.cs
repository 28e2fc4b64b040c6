using System;
using System.Drawing;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// 市況本文ビューのフォームステータス
	/// </summary>
	public class DPfNSikyoBodyFormStatus : DPfNewsBodyFormStatus
	{
		/// <summary>
		/// コンストラクタ（既定サイズ）
		/// </summary>
		/// <param name="searchCode">ニュースコード</param>
		/// <param name="menuName">メニュー名</param>
		/// <param name="diType">表示形態 (SDI or MDI)</param>
		/// <param name="viewType">表示状態</param>
		/// <param name="newsDate">ニュース見出しの時間</param>
		public DPfNSikyoBodyFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType, DateTime newsDate)
			: base(searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.MARKET_BODY, newsDate)
		{
		}

		/// <summary>
		/// コンストラクタ（前回閉じた時のサイズ）
		/// </summary>
		/// <param name="size">本文ビューのサイズ</param>
		public DPfNSikyoBodyFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType, DateTime newsDate, Size size)
			: base(searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.MARKET_BODY, newsDate)
		{
			this.Size = size;
		}

		/// <summary>
		/// ビューフォーム生成
		/// </summary>
		protected override DView DoCreateView(Form mdiParent)
		{
			return new DPfNSikyoBodyView(this);
		}
	}
}
