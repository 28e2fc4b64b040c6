namespace Dorriren.Profit
{
    using Core;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// nikkei ニュース見出しビュー のフォームステータス
    /// </summary>
    public class DPfNNewsFormStatus : DPfNewsFormStatus0, ILayoutable, IFontable_fs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="searchCode">検索コード</param>
        /// <param name="menuName">メニュー名</param>
        /// <param name="diType">表示形態 (SDI or MDI)</param>
        /// <param name="viewType">表示状態(MAIN, SUB, HIDE, OTHER)</param>
        public DPfNNewsFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType) :
            base(searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.NEWS)
        {
            // 新規ニュースビューの既定サイズ（レイアウト呼び出し時はLayoutCallで置き換わる）
            Size = new Size(730, 330);
        }

        /// <summary>
        /// ベースフォント
        /// </summary>
        private Font mBaseFont = new Font("ＭＳ ゴシック", 9.0f);
        public Font BaseFont { get { return mBaseFont; } }

        /// <summary>
        /// ユーザフォント（未設定・null設定時はベースフォント）
        /// </summary>
        private Font mUserFont = null;
        public Font UserFont
        {
            get { if (mUserFont == null) mUserFont = mBaseFont; return mUserFont; }
            set { if (value != null) mUserFont = value; else mUserFont = mBaseFont; }
        }

        /// <summary>
        /// スプリッター位置
        /// </summary>
        private Point mSplitterLocation;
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
            get { return DConstFormStatus.ID.PROFIT_NEWS; }
        }

        /// <summary>
        ///ビューフォーム生成
        /// </summary>
        /// <param name="mdiParent">親ウインドウ</param>
        /// <returns>生成したビューフォーム</returns>
        sealed protected override DView DoCreateView(Form mdiParent)
        {
            DView view = new DPfNNewsView(this);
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
            layout.Add("WindowState", ((int)WindowState).ToString());
            layout.Add("SplitY", SplitterLocation.Y.ToString());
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
            StartPosition = FormStartPosition.Manual;
            try
            {
                Size = new Size(Convert.ToInt32(layout.Item("Width")), Convert.ToInt32(layout.Item("Height")));
                Location = new Point(Convert.ToInt32(layout.Item("X")), Convert.ToInt32(layout.Item("Y")));
                WindowState = (FormWindowState)Convert.ToInt32(layout.Item("WindowState"));
                SplitterLocation = new Point(0, Convert.ToInt32(layout.Item("SplitY")));
                // フォント名が空ならユーザフォントなし（ベースフォントを使う）
                if (layout.Item("FontName") != "")
                {
                    string fontName = (string)layout.Item("FontName");
                    float fontSize = (float)Convert.ToDouble(layout.Item("FontSize"));
                    FontStyle fontSty = (FontStyle)(Convert.ToInt32(layout.Item("FontStyle")));
                    mUserFont = new Font(fontName, fontSize, fontSty);
                }
                else
                    mUserFont = null;
            }
            catch (System.FormatException lexp)
            {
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
            // ニュース見出しビューは1画面のみ
            if (fcon is DPfNNewsFormStatus) return true;
            return false;
        }
    }
}
