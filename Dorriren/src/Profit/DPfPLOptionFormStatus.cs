/*
 * Holds the saved state of the profit option window (size, position, window state, ruled-line
 * mode, selected contract-month index and font) and creates its view from that state. LayoutEntry
 * writes each value as a string under a fixed key, and LayoutCall reads the same keys back and
 * converts them, so the two key lists must stay matched. The constructor's defaults apply until
 * LayoutCall overwrites them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
    public class DPfPLOptionFormStatus : DPfPLFormStatus 
    {
        public override Dorriren.Core.DConstFormStatus.ID FormStatusID
        {
            get { return Dorriren.Core.DConstFormStatus.ID.PROFIT_PL_OPTION; } 
        }
        
        /// <summary>
        /// Selected index of the contract-month list, saved and restored through the layout; starts
        /// at 0.
        /// </summary>
        public int ConMonthSelectIndex 
        {
            get {return mConMonthSelectIndex;}
            set {mConMonthSelectIndex = value;}
        }
        private int mConMonthSelectIndex = 0;
		//限月フォームのＢＯＸアクティブフラグ ステータス保存用
        public bool CmbActiveFlg 
        {
            // Kept only in memory: neither LayoutEntry nor LayoutCall stores or reads this flag.
            get {return mCmbActiveFlg;}
            set {mCmbActiveFlg = value;}
        }
		private bool mCmbActiveFlg = false;
        
        //コンストラクタ
        public DPfPLOptionFormStatus( 
            string searchCode, string menuName,
            DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType) : 
            base(searchCode, menuName, diType, viewType)
        {
            this.Size = new Size(730, 330);
            this.RowDashLine = 3;
        }

        //比較メソッド
        public override bool EqualView(DFormStatus fcon)
        {
            // Only the type is compared, so any two option statuses match whatever their search
            // code, size or month index.
            if(fcon is DPfPLOptionFormStatus) return true;
            return false;
        }

        //このステータスでViewを作成する　☆
        protected override DView DoCreateView(Form mdiParent)
        {
            // The view is built from this status object, so changes made here before creation
            // reach it.
            return new DPfPLOptionView(this);
        }

        //レイアウトに保存
        public override bool LayoutEntry(DLayoutMaker.DLayout layout)
        {
            //ステータスのレイアウトへの保存
            layout.Add("SearchCode", this.SearchCode);          //目的業務コード
            layout.Add("Width", Convert.ToString(this.Size.Width));
            layout.Add("Height", Convert.ToString(this.Size.Height));
            layout.Add("X", Convert.ToString(this.Location.X));
            layout.Add("Y", Convert.ToString(this.Location.Y));
            // The window state enum is stored as its integer value and cast back in LayoutCall.
            layout.Add("WindowState", ((int)WindowState).ToString());
            layout.Add("DashLine", RowDashLine.ToString());     //罫線表示状態　３：全行
            layout.Add("ConMonthSelectIndex", mConMonthSelectIndex.ToString());
            // The font is split into name, size and style integer so LayoutCall can rebuild it.
            layout.Add("FontName" , UserFont.Name);
            layout.Add("FontSize" , UserFont.Size.ToString());
            layout.Add("FontStyle", ((int)UserFont.Style).ToString());
            return true;
        }

		//レイアウトから呼び出し
        public override bool LayoutCall(DLayoutMaker.DLayout layout)
        {
            //Wodth,Height,X,Y からステータスを作りなおしてから、Viewに伝える
            this.StartPosition = FormStartPosition.Manual;      //Viewの配置は指定のルールに従う
            try
            {
                // Values are assigned one by one, so a bad value later on leaves the earlier ones
                // already changed.
                this.Size = new Size(Convert.ToInt32(layout.Item("Width")), 
                                     Convert.ToInt32(layout.Item("Height")));
                this.Location = new Point(Convert.ToInt32(layout.Item("X")),
                                          Convert.ToInt32(layout.Item("Y")));
                this.WindowState = (FormWindowState)Convert.ToInt32(layout.Item("WindowState"));
                this.RowDashLine = Convert.ToInt32(layout.Item("DashLine"));
                mConMonthSelectIndex = Convert.ToInt32(layout.Item("ConMonthSelectIndex"));
                // An empty font name means no font was saved, so UserFont is cleared instead.
                if (layout.Item("FontName") != "") 
                {
                    String  name = layout.Item("FontName");
                    // The size is parsed as a double and narrowed, e.g. "9.75" becomes 9.75f.
                    float size = (float)Convert.ToDouble(layout.Item("FontSize"));
                    FontStyle style = (FontStyle)Convert.ToInt32(layout.Item("FontStyle"));
                    this.UserFont = new System.Drawing.Font(name, size, style);
                }
                else
                {
                    this.UserFont = null;
                }
            }
            catch (FormatException e)
            {
                // Only FormatException is caught here; other conversion errors propagate to the
                // caller.
                DSystemStatus.Instance.ErrorExitSystem(e);
                return false;
            }
            return true;        
        }
    }
}
