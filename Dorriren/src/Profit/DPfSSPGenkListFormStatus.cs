/*
 * Form status for the profit snapshot list screen. It fixes the screen ID, the SNAPSHOT category
 * and the first window size, and it builds the list view when one is asked for.
 */
using System.Data.OleDb;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
    // プロフィットのスナップショット一覧のフォーム状態
    public class DPfSSPGenkListFormStatus : DPfSSFormStatus
    {
        /**
         * 操作中の画面番号の取得
         * @return 操作中の画面番号
         */
        public override DConstFormStatus.ID FormStatusID
        {
            get
            {
                // The same ID is returned whatever search code or display types were passed in.
                return DConstFormStatus.ID.PROFIT_SNAP_SHOT_LIST;
            }
        }

        /**
         * コンストラクタ
         * @param searchCode 検索コード
         * @param diType 表示推移タイプ
         * @param viewType 表示画面タイプ
         */
        public DPfSSPGenkListFormStatus(string searchCode,
                                           DConstFormStatus.DI_TYPE diType,
                                           DConstFormStatus.VIEW_TYPE viewType)
            : base(searchCode, diType, viewType, DConstFormStatus.CATEGORY.SNAPSHOT)
        {
            // Set after the base constructor has run, so this 680x410 size is the one this status
            // carries.
            Size = new System.Drawing.Size(680, 410);
        }

        /**
         * 画面の生成
         * @return 画面
         */
        protected override DView DoCreateView(Form mdiParent)
        {
            // Each call builds a new view bound to this status. mdiParent is not used here.
            return new DPfSSPGenkListView(this);
        }
    }
}
