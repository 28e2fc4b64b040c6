/*
 * Keeps a window's search code, size, position, window state and user font, and saves and restores
 * them through a layout record. LayoutEntry writes keys that LayoutCall reads back by the same
 * names, so the two must change together. UserFont falls back to BaseFont whenever no user font is
 * set. Unless a category is given, the constructor uses the snapshot category, and both
 * constructors start at 658 by 310.
 */
using Dorriren.Core;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dorriren.Profit
{
	/// <summary>
	/// お気に入りの親Viewクラス
	/// </summary>
	public abstract class DPfSSFormStatus : DFormStatus, ILayoutable, IFontable_fs
	{
		/// <summary>
		/// FormStatusのID 各classで必ずオーバーライドしてください。 
		/// </summary>
		public abstract DConstFormStatus.ID FormStatusID
		{
			// Abstract, so each concrete subclass has to return its own ID.
			get;
		}

		/// <summary>
		/// ベースフォントを得る
		/// </summary>
		public Font BaseFont
		{
			get{ return mBaseFont; }
		}
		/// <summary>
		/// ユーザフォントを得る（デフォルト値は BaseFontと同じ）
		/// </summary>
		public Font UserFont
		{
			get
			{
				// A null user font, as left by LayoutCall when no font name was saved, is replaced
				// by the base font on first read.
				if(mUserFont == null)mUserFont = mBaseFont;
				return mUserFont;
			}
			set
			{
				// Assigning null resets to the base font rather than storing null, so the getter
				// never returns null.
				if (value != null)
					mUserFont = value;
				else
					mUserFont = mBaseFont;
			}
		}

		private Font mBaseFont = new Font("ＭＳ Ｐゴシック", 9);
		/// <summary>
		/// Starts as a separate Font object with the same name and size as the base font, not as
		/// the same reference.
		/// </summary>
		private Font mUserFont = new Font("ＭＳ Ｐゴシック", 9);

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfSSFormStatus(string searchCode, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType)
			: base(searchCode, diType, viewType, DConstFormStatus.CATEGORY.SNAPSHOT)
		{
			Size = new Size(658, 310);
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfSSFormStatus(string searchCode, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType, DConstFormStatus.CATEGORY category)
 			: base(searchCode, diType, viewType, category)
		{
			Size = new Size(658, 310);
		}

		/// <summary>
		/// 概要 DFomStatusの等価性を判定します。
		/// </summary>
		/// <returns>適合した時はtrue。それ以外はfalsse。</returns>
		override public bool EqualView(DFormStatus fcon)
		{
			// Any instance of this type or a subclass counts as equal, whatever its search code or
			// ID.
			if (fcon is DPfSSFormStatus)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// レイアウトエントリ
		/// </summary>
		public bool LayoutEntry(DLayoutMaker.DLayout layout)
		{
			// 検索コード
			layout.Add("SearchCode", SearchCode);

			// サイズを得る
			layout.Add("Width", Size.Width.ToString());
			layout.Add("Height", Size.Height.ToString());
			// 表示位置を得る
			layout.Add("X", Location.X.ToString());
			layout.Add("Y", Location.Y.ToString());
			// The enum is stored as its integer, e.g. Maximized as "2".
			layout.Add("WindowState", ((int)WindowState).ToString());

			// ユーザフォントを得る
			layout.Add("FontName", UserFont.Name);
			layout.Add("FontSize", UserFont.Size.ToString());
			// Style flags are stored as one integer, e.g. Bold|Italic as "3".
			layout.Add("FontStyle", ((int)UserFont.Style).ToString());

			return true;
		}

		/// <summary>
		/// レイアウト呼出
		/// </summary>
		public bool LayoutCall(DLayoutMaker.DLayout layout)
		{
			// 中間スタートはダメ
			StartPosition = FormStartPosition.Manual;
			// Manual start position is set first so the restored Location is used instead of a
			// computed one.
			try
			{
				// サイズ

				Size = new Size(Convert.ToInt32(layout.Item("Width")), Convert.ToInt32(layout.Item("Height")));
				Location = new Point(Convert.ToInt32(layout.Item("X")), Convert.ToInt32(layout.Item("Y")));

				WindowState = (FormWindowState)(Convert.ToDouble(layout.Item("WindowState")));

				// An empty font name means no font was saved; mUserFont becomes null and UserFont
				// then yields the base font.
				if (layout.Item("FontName") != "")
				{
					// ユーザフォントを戻す
					String	FontName  = layout.Item("FontName");
					float	FontSize  = (float)Convert.ToDouble(layout.Item("FontSize"));
					FontStyle	FontStyle = (FontStyle)Convert.ToInt32(layout.Item("FontStyle"));
					mUserFont = new Font(FontName, FontSize, FontStyle);
				}
				else
					mUserFont = null;
			}	
			catch (FormatException E)
			{
				// Values assigned before the bad entry, such as Size, keep their new values; the
				// method reports the error and returns false.
				DSystemStatus.Instance.ErrorExitSystem(E);
				return false;		// error！
			}

			return true;
		}

	}
}
