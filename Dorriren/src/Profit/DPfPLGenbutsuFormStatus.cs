namespace Dorriren.Profit
{
    using Core;
    using System.Windows.Forms;

    /// <summary>
    /// PL ニュースビュー,ボディビュー,チャートビューのフォームステータス
    /// </summary>
    public class DPfPLGenbutsuFormStatus : DPfPLFormStatus
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="searchCode">検索コード</param>
        /// <param name="menuName">メニュー名</param>
        /// <param name="diType">表示形態 (SDI or MDI)</param>
        /// <param name="viewType">表示状態(MAIN, SUB, HIDE, OTHER)</param>
        public DPfPLGenbutsuFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType) :
            base(searchCode, menuName, diType, viewType)
        {
            // Default window size for this price list view when no saved layout is applied.
            Size = new System.Drawing.Size(730, 330);
        }

        /// <summary>
        /// ビューフォームIDを返す
        /// </summary>
        public override DConstFormStatus.ID FormStatusID
        {
            get { return DConstFormStatus.ID.PROFIT_PL_GENBUTSU; }
        }

        /// <summary>
        /// 他のビューの引数と比較する
        /// </summary>
        /// <param name="fcon">ビュー引数</param>
        /// <returns>fconと比較(自分 == ビュー引数)</returns>
        public override bool EqualView(DFormStatus fcon)
        {
            // Type alone decides equality, so only one view of this kind is treated as the same
            // window.
            if (fcon is DPfPLGenbutsuFormStatus) return true;
            return false;
        }

        /// <summary>
        ///ビューフォーム生成
        /// </summary>
        /// <param name="mdiParent">親ウインドウ</param>
        /// <returns>生成したビューフォーム</returns>
        sealed protected override DView DoCreateView(Form mdiParent)
        {
            DView view = new DPfPLGenbutsuView(this);
            return view;
        }
    }
}
