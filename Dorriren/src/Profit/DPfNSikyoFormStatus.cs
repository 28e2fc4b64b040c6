/*
 * Keeps the saved window state for a news-headline view in the MARKET category and creates that
 * view. The constructor sets a default size. LayoutEntry writes size, position, window state,
 * splitter Y and the current font to a layout as strings, and LayoutCall reads the same keys back.
 * UserFont and BaseFont refer to one shared instance until a user font is set or loaded, so
 * UserFont never returns null. EqualView treats any two instances of this class as the same view,
 * whatever their search code or menu name.
 */
namespace Dorriren.Profit
{
    using Core;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// nikkei 株式ニュースビュー のフォームステータス
    /// </summary>
    public class DPfNSikyoFormStatus : DFormStatus, ILayoutable, IFontable_fs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="searchCode">検索コード</param>
        /// <param name="menuName">メニュー名</param>
        /// <param name="diType">表示形態 (SDI or MDI)</param>
        /// <param name="viewType">表示状態(MAIN, SUB, HIDE, OTHER)</param>
        public DPfNSikyoFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType) :
            base(searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.MARKET)
        {
            // This 730x330 default stays in effect only until LayoutCall replaces it with the size
            // from a saved layout.
            Size = new Size(730, 330);
        }

        /// <summary>
        /// ベースフォント
        /// </summary>
        private Font mBaseFont = new Font("ＭＳ ゴシック", 9.0f);
        /// <summary>
        /// This fixed 9-point font is never replaced, and UserFont falls back to it whenever no
        /// user font is set.
        /// </summary>
        public Font BaseFont { get { return mBaseFont; } }

        /// <summary>
        /// ユーザフォント
        /// </summary>
        private Font mUserFont = null;
        public Font UserFont
        {
            // LayoutCall can leave mUserFont null. The first read after that stores the base font
            // instance, so callers never get null.
            get { if (mUserFont == null) mUserFont = mBaseFont; return mUserFont; }
            // Assigning null resets the field to the base font rather than clearing it.
            set { if (value != null) mUserFont = value; else mUserFont = mBaseFont; }
        }

        /// <summary>
        /// スプリッター位置
        /// </summary>
        private Point mSplitterLocation;
        /// <summary>
        /// Only the Y coordinate is persisted. LayoutCall always restores X as 0.
        /// </summary>
        public Point SplitterLocation
        {
            get { return mSplitterLocation; }
            set { mSplitterLocation = value; }
        }

        /// <summary>
        /// ビューフォームIDを返す
        /// </summary>
        public DConstFormStatus.ID FormStatusID
        {
            // This ID is a constant, so every instance reports the same one.
            get { return DConstFormStatus.ID.PROFIT_MARKET; }
        }

        /// <summary>
        ///ビューフォーム生成
        /// </summary>
        /// <param name="mdiParent">親ウインドウ</param>
        /// <returns>生成したビューフォーム</returns>
        sealed protected override DView DoCreateView(Form mdiParent)
        {
            // The new view receives this status object. DPfNSikyoView reads UserFont back from it
            // through IFontable_fs whenever it opens a body view or changes fonts.
            DView view = new DPfNSikyoView(this);
            return view;
        }

        /// <summary>
        /// ビューのデータをレイアウトファイルに登録
        /// </summary>
        /// <param name="layout">ビューを登録するレイアウト</param>
        public bool LayoutEntry(DLayoutMaker.DLayout layout)
        {
            layout.Add("SearchCode", SearchCode);
            layout.Add("MenuName", MenuName);
            layout.Add("Width", Size.Width.ToString());
            layout.Add("Height", Size.Height.ToString());
            layout.Add("X", Location.X.ToString());
            layout.Add("Y", Location.Y.ToString());
            // The enum is stored as its integer value so that LayoutCall can cast the parsed
            // integer straight back to FormWindowState.
            layout.Add("WindowState", ((int)WindowState).ToString());
            // LayoutCall reads each key back under exactly the same name. Renaming a key on only
            // one side means that setting is lost on the next load.
            layout.Add("SplitY", SplitterLocation.Y.ToString());
            // This reads the UserFont property, so an unset font falls back to the base font.
            layout.Add("FontName", UserFont.Name);
            layout.Add("FontSize", UserFont.Size.ToString());
            layout.Add("FontStyle", ((int)UserFont.Style).ToString());

            return true;
        }

        /// <summary>
        /// レイアウトデータからビューを出現させる
        /// </summary>
        /// <param name="layout">レイアウト</param>
        public bool LayoutCall(DLayoutMaker.DLayout layout)
        {
            // A Manual start position makes the form use the restored Location instead of a
            // position chosen by the system.
            StartPosition = FormStartPosition.Manual;
            try
            {
                Size = new Size(Convert.ToInt32(layout.Item("Width")), Convert.ToInt32(layout.Item("Height")));
                Location = new Point(Convert.ToInt32(layout.Item("X")), Convert.ToInt32(layout.Item("Y")));
                WindowState = (FormWindowState)Convert.ToInt32(layout.Item("WindowState"));
                SplitterLocation = new Point(0, Convert.ToInt32(layout.Item("SplitY")));
                // An empty FontName leaves mUserFont null, and UserFont then turns it into the
                // base font on its next read.
                if (layout.Item("FontName") != "")
                {
                    string fontName = (string)layout.Item("FontName");
                    float fontSize = (float)Convert.ToDouble(layout.Item("FontSize"));
                    FontStyle fontSty = (FontStyle)(Convert.ToInt32(layout.Item("FontStyle")));
                    // This writes the field directly and bypasses the UserFont setter.
                    mUserFont = new Font(fontName, fontSize, fontSty);
                }
                else
                    mUserFont = null;
            }
            catch (System.FormatException lexp)
            {
                // Only a FormatException from the Convert calls is handled: it is reported through
                // ErrorExitSystem and the method returns false. Any other exception, such as one
                // from the Font constructor, propagates to the caller.
                DSystemStatus.Instance.ErrorExitSystem(lexp);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 他のビューの引数と比較する
        /// </summary>
        /// <param name="fcon">ビュー引数</param>
        /// <returns>fconと比較(自分 == ビュー引数)</returns>
        public override bool EqualView(DFormStatus fcon)
        {
            // Returns true for any DPfNSikyoFormStatus, including subclasses, with no comparison
            // of search code or menu name.
            if (fcon is DPfNSikyoFormStatus) return true;
            return false;
        }
    }
}
