/*
 * Abstract base class for the window state of price-list views. It supplies the fonts, a dash-line
 * row setting, real and past-date modes, unit mode and a block of chart-window settings stored as
 * strings. LayoutEntry and LayoutCall save and restore size, position, window state, dash line,
 * unit mode, font and the chart settings under matching keys; RealMode and PastDate are not
 * included. Subclasses supply FormStatusID, EqualView and the view they create. The category is
 * PRICELIST unless the second constructor is given another one.
 */
namespace Dorriren.Profit
{
    using System;
    using Core;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// PL ニュースビュー,ボディビュー,チャートビューのフォームステータス
    /// </summary>
    public abstract class DPfPLFormStatus : DFormStatus, ILayoutable, IFontable_fs
    {
        /// <summary>
        /// The chart values are opaque strings, copied between the layout and this struct without
        /// any parsing or checking.
        /// </summary>
        public struct ViewChartLayoutEntry
        {
            public string ViewChart;
            public string VC_Width;
            public string VC_Height;
            public string VC_X;
            public string VC_Y;
            public string VC_WindowState;
            public string VC_ContractMonth;
        }

        /// <summary>
        /// Because VCLEntry is a field and not a property, its members can be assigned in place. A
        /// property returning the struct would hand out a copy instead.
        /// </summary>
        public ViewChartLayoutEntry VCLEntry = new ViewChartLayoutEntry();
        /// <summary>
        /// Defaults to 2 until LayoutCall loads the DashLine value.
        /// </summary>
        private int mRowDashLine = 2;
        /// <summary>
        /// LayoutCall never touches RealMode or PastDate, so they keep whatever value they already
        /// had (initially true and "") when a layout is restored.
        /// </summary>
        private bool mRealMode = true;
        private string mPastDate = "";
        private bool mUnitMode = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="searchCode">検索コード</param>
        /// <param name="menuName">メニュー名</param>
        /// <param name="diType">表示形態 (SDI or MDI)</param>
        /// <param name="viewType">表示状態(MAIN, SUB, HIDE, OTHER)</param>
        public DPfPLFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType) :
            base(searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.PRICELIST)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="searchCode">検索コード</param>
        /// <param name="menuName">メニュー名</param>
        /// <param name="diType">表示形態 (SDI or MDI)</param>
        /// <param name="viewType">表示状態(MAIN, SUB, HIDE, OTHER)</param>
        /// <param name="category">カテゴリ</param>
        public DPfPLFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType, DConstFormStatus.CATEGORY category) :
            base(searchCode, menuName, diType, viewType, category)
        {
        }

        /// <summary>
        /// ベースフォント
        /// </summary>
        private Font mBaseFont = new Font("ＭＳ Ｐゴシック", 9.0f);
        /// <summary>
        /// This fixed 9-point font is never replaced, and UserFont falls back to it.
        /// </summary>
        public Font BaseFont { get { return mBaseFont; } }

        /// <summary>
        /// ユーザフォント
        /// </summary>
        private Font mUserFont = null;
        public Font UserFont
        {
            // Same lazy fallback as the setter: a null field is replaced by the base font on read,
            // so callers never get null.
            get { if (mUserFont == null) mUserFont = mBaseFont; return mUserFont; }
            set { if (value != null) mUserFont = value; else mUserFont = mBaseFont; }
        }

        public int RowDashLine
        {
            get { return mRowDashLine; }
            set { mRowDashLine = value; }
        }

        public bool RealMode
        {
            get { return mRealMode; }
            set { mRealMode = value; }
        }

        public string PastDate
        {
            get { return mPastDate; }
            set { mPastDate = value; }
        }

        public bool UnitMode
        {
            get { return mUnitMode; }
            set { mUnitMode = value; }
        }

        /// <summary>
        /// ビューフォームIDを返す
        /// </summary>
        public abstract DConstFormStatus.ID FormStatusID
        {
            get;
        }

        /// <summary>
        /// ビューのデータをレイアウトファイルに登録
        /// </summary>
        /// <param name="layout">ビューを登録するレイアウト</param>
        public virtual bool LayoutEntry(DLayoutMaker.DLayout layout)
        {
            layout.Add("SearchCode", SearchCode);
            layout.Add("Width", Size.Width.ToString());
            layout.Add("Height", Size.Height.ToString());
            layout.Add("X", Location.X.ToString());
            layout.Add("Y", Location.Y.ToString());
            layout.Add("WindowState", ((int)WindowState).ToString());
            // LayoutCall reads each key back under the same name, so the two lists must be changed
            // together.
            layout.Add("DashLine", mRowDashLine.ToString());
            // bool.ToString writes "True" or "False", and LayoutCall reads these back with
            // Convert.ToBoolean.
            layout.Add("UnitMode", mUnitMode.ToString());
            // The font is read through UserFont, so a user font that was never set falls back
            // to the base font.
            layout.Add("FontName", UserFont.Name);
            layout.Add("FontSize", UserFont.Size.ToString());
            layout.Add("FontStyle", ((int)UserFont.Style).ToString());
            // The chart strings are written exactly as they are held in VCLEntry.
            layout.Add("ViewChart", VCLEntry.ViewChart);
            layout.Add("VC_Width", VCLEntry.VC_Width);
            layout.Add("VC_Height", VCLEntry.VC_Height);
            layout.Add("VC_X", VCLEntry.VC_X);
            layout.Add("VC_Y", VCLEntry.VC_Y);
            layout.Add("VC_WindowState", VCLEntry.VC_WindowState);
            layout.Add("VC_ContractMonth", VCLEntry.VC_ContractMonth);

            return true;
        }

        /// <summary>
        /// レイアウトデータからビューを出現させる
        /// </summary>
        /// <param name="layout">レイアウト</param>
        public virtual bool LayoutCall(DLayoutMaker.DLayout layout)
        {
            // A Manual start position makes the form use the restored Location.
            StartPosition = FormStartPosition.Manual;
            try
            {
                Size = new Size(Convert.ToInt32(layout.Item("Width")), Convert.ToInt32(layout.Item("Height")));
                Location = new Point(Convert.ToInt32(layout.Item("X")), Convert.ToInt32(layout.Item("Y")));
                WindowState = (FormWindowState)Convert.ToInt32(layout.Item("WindowState"));
                // An empty DashLine value makes ToInt32 throw a FormatException, which ends up in
                // ErrorExitSystem below.
                mRowDashLine = System.Convert.ToInt32(layout.Item("DashLine"));
                // An empty UnitMode value falls back to false instead of failing.
                mUnitMode = (layout.Item("UnitMode") != "") ? Convert.ToBoolean(layout.Item("UnitMode")) : false;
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
                // The chart strings are copied into the struct field in place.
                VCLEntry.ViewChart = layout.Item("ViewChart");
                VCLEntry.VC_Height = layout.Item("VC_Height");
                VCLEntry.VC_Width = layout.Item("VC_Width");
                VCLEntry.VC_X = layout.Item("VC_X");
                VCLEntry.VC_Y = layout.Item("VC_Y");
                VCLEntry.VC_WindowState = layout.Item("VC_WindowState");
                VCLEntry.VC_ContractMonth = layout.Item("VC_ContractMonth");
            }
            catch (FormatException lexp)
            {
                // Only FormatException is caught, for example when Width holds "abc". It is
                // reported through ErrorExitSystem and the method returns false.
                DSystemStatus.Instance.ErrorExitSystem(lexp);
                return false;
            }

            return true;
        }
    }
}
