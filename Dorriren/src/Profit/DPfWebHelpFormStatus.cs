/*
 * Help-page variant of the web form status: it fixes the status ID and the HELPWEB category,
 * treats any other help status as the same view, and creates a DPfWebHelpView for itself.
 */
using Dorriren.Core;
using System.Windows.Forms;

namespace Dorriren.Profit
{
    public class DPfWebHelpFormStatus : DPfWebFormStatus
    {
        public override DConstFormStatus.ID FormStatusID
        {
            get { return DConstFormStatus.ID.PROFIT_HELP; }
        }

        public DPfWebHelpFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType)
            : base(searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.HELPWEB)
        {
        }

        public override bool EqualView(DFormStatus fstatus)
        {
            if (fstatus is DPfWebHelpFormStatus)
                return true;
            else
                return false;
        }

        protected override DView DoCreateView(Form mdiParent)
        {
            return new DPfWebHelpView(this);
        }
    }
}
