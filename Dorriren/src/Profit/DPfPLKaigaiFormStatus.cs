/*
 * Status for one profit form: it reports a fixed status ID, sets a 730 by 330 size when built, and
 * creates its view from itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
    public class DPfPLKaigaiFormStatus : DPfPLFormStatus
    {
        public override DConstFormStatus.ID FormStatusID
        {
            get
            {
                return DConstFormStatus.ID.PROFIT_PL_KAIGAI;
            }
        }

        public DPfPLKaigaiFormStatus(String searchCode, String menuName, DConstFormStatus.DI_TYPE diType,
            DConstFormStatus.VIEW_TYPE viewType)
            : base(searchCode, menuName, diType, viewType)
        {
            this.Size = new Size(730, 330);
        }

        public override bool EqualView(DFormStatus fcon)
        {
            // Any instance of this type or a subclass matches, whatever its search code or
            // settings.
            if (fcon is DPfPLKaigaiFormStatus) return true;

            return false;
        }

        protected override DView DoCreateView(Form mdiParent)
        {
            // The view receives this status object; mdiParent is not used.
            return new DPfPLKaigaiView(this);
        }

    }

}
