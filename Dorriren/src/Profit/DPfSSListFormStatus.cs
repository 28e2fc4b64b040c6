/*
 * Form status for the profit snapshot list, which reports its form ID and picks one of two list
 * views by the system's service type.
 */
using Dorriren.Core;
using System.Windows.Forms;

namespace Dorriren.Profit
{
    /// <summary>
    /// ﾓｰﾆﾝｸﾞﾘｽﾄ　FormStatus
    /// </summary>
    public class DPfSSListFormStatus : DPfSSFormStatus
    {
        /// <summary>
        /// ﾌｫｰﾑID取得
        /// </summary>
        public override DConstFormStatus.ID FormStatusID
        {
            get
            {
                return DConstFormStatus.ID.PROFIT_SNAP_SHOT_LIST;
            }
        }

        /// <summary>
        /// Passes all three arguments unchanged to the base form status and adds no state of its
        /// own.
        /// </summary>
        public DPfSSListFormStatus(string searchCode, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType) : base(searchCode,diType,viewType)
        {
        }

        protected override DView DoCreateView(Form mdiParent)
        {
            // The shared system status must be a DPfSystemStatus or this cast throws; forex
            // service gets DPfSSPLALLListView, and every other service type falls through to
            // DPfSSListView.
            if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
                return new DPfSSPLALLListView(this);
            return new DPfSSListView(this);
        }
    }
}
