/*
 * Defines the volume-mode profit form status: its status ID, a fixed window size, matching of
 * equal views, and the view it creates.
 */
using Dorriren.Core;
using System.Drawing;
using System.Windows.Forms;

namespace Dorriren.Profit
{
    /// <summary>
    /// 物量モード
    /// </summary>
    public class DPfPLVolumeFormStatus : DPfPLFormStatus
    {
        public override DConstFormStatus.ID FormStatusID { get { return DConstFormStatus.ID.PROFIT_VOLUME; } }
        /// <summary>
        /// The base always receives the VOLUME category, and the form size is set to 730 by 330.
        /// </summary>
        public DPfPLVolumeFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType, DConstFormStatus.CATEGORY category)
            : base(searchCode, menuName, diType, viewType
            , DConstFormStatus.CATEGORY.VOLUME)
        { this.Size = new Size(730, 330); }
        /// <summary>
        /// Matches any DPfPLVolumeFormStatus instance, including subclasses, whatever its other
        /// settings.
        /// </summary>
        public override bool EqualView(DFormStatus fcon) { if (fcon is DPfPLVolumeFormStatus) return true; else return false; }
        protected override DView DoCreateView(Form mdiParent) { return new DPfPLVolumeView(this); }
    }
}
