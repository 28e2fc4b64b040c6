using System;
using System.Drawing;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// ニュース本文ビューのフォームステータス
	/// </summary>
	public class DPfNewsBodyFormStatus : DPfNewsFormStatus0, IFontable_fs
	{
		// ニュース見出しの時間
		private DateTime mNewsDate;
		// ベースフォント
		private Font mBaseFont = new Font("ＭＳ ゴシック", 9.0f);
		// ユーザフォント
		private Font mUserFont = null;

		/// <summary>
		/// コンストラクタ（既定サイズ）
		/// </summary>
		/// <param name="searchCode">ニュースコード</param>
		/// <param name="menuName">メニュー名</param>
		/// <param name="diType">表示形態 (SDI or MDI)</param>
		/// <param name="viewType">表示状態</param>
		/// <param name="newsDate">ニュース見出しの時間</param>
		public DPfNewsBodyFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType, DateTime newsDate)
			: this(searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.NEWS_BODY, newsDate)
		{
		}

		/// <summary>
		/// コンストラクタ（前回閉じた時のサイズ）
		/// </summary>
		/// <param name="size">本文ビューのサイズ</param>
		public DPfNewsBodyFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType, DateTime newsDate, Size size)
			: this(searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.NEWS_BODY, newsDate)
		{
			this.Size = size;
		}

		/// <summary>
		/// 本文の種類（ニュース・市況）を指定するコンストラクタ
		/// </summary>
		protected DPfNewsBodyFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType, DConstFormStatus.CATEGORY category, DateTime newsDate)
			: base(searchCode, menuName, diType, viewType, category)
		{
			mNewsDate = newsDate;
			this.Size = new Size(640, 400);
		}

		/// <summary>
		/// ニュース見出しの時間
		/// </summary>
		public DateTime NewsDate
		{
			get { return mNewsDate; }
		}

		/// <summary>
		/// ベースフォント
		/// </summary>
		public Font BaseFont
		{
			get { return mBaseFont; }
		}

		/// <summary>
		/// ユーザフォント（未設定・null設定時はベースフォント）
		/// </summary>
		public Font UserFont
		{
			get { if (mUserFont == null) mUserFont = mBaseFont; return mUserFont; }
			set { if (value != null) mUserFont = value; else mUserFont = mBaseFont; }
		}

		/// <summary>
		/// 同じ窓か（本文ビューは種類ごとに1画面）
		/// </summary>
		public override bool EqualView(DFormStatus fstatus)
		{
			if (fstatus is DPfNewsBodyFormStatus && fstatus.Category == this.Category) return true;
			return false;
		}

		/// <summary>
		/// ビューフォーム生成
		/// </summary>
		protected override DView DoCreateView(Form mdiParent)
		{
			return new DPfNewsBodyView(this);
		}
	}
}
