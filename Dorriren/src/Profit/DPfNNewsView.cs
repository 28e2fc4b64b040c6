using System;
using System.Drawing;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// nikkei ニュース見出しビュー
	/// </summary>
	public class DPfNNewsView : DPfNewsView, IFontable_v
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="fstatus">画面ステータス（DPfNNewsFormStatus）</param>
		public DPfNNewsView(DFormStatus fstatus) : base(fstatus)
		{
		}

		/// <summary>
		/// フォントを変更する
		/// </summary>
		public void FontChange()
		{
			// 本文ビューのフォント変更
			DView view = GetBodyView();
			if(view != null)
			{
				((IFontable_fs)view.FormStatus).UserFont = ((IFontable_fs)FormStatus).UserFont;
				((IFontable_v)view).FontChange();
			}

			// 見出しのフォント変更
			mSprHead.ReDraw = false;
			mSprHead.BlockMode = true;
			FontSet(0, -1);
			FontSet(-1, -1);
			mSprHead.BlockMode = false;

			if(DPfMainView.FontMode)
				FontFormatSpread(((IFontable_fs)FormStatus).UserFont);
			else
				FontFormatSpread(((IFontable_fs)FormStatus).BaseFont);

			SetColWidth();
			mSprHead.ReDraw = true;
		}

		/// <summary>
		/// 本文ビューを探して返す（なければnull）
		/// </summary>
		protected override DView GetBodyView()
		{
			DViewContainer vc = DViewContainer.Instance;
			foreach(DView view in vc)
			{
				if(view.FormStatus.Category != DConstFormStatus.CATEGORY.NEWS_BODY) continue;
				if(view.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.OTHER) continue;
				return view;
			}
			return null;
		}

		/// <summary>
		/// 制御クラスのフォントチェンジ
		/// </summary>
		protected override void CallFontChange()
		{
			FontChange();
		}
	}
}
