/*
 * Form status for a snapshot-category list that reports PROFIT_SNAP_SHOT_LIST as its ID, passes
 * the search code and display types to its base, and builds a DPfSSPClickListView given itself.
 */
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit {
  public class DPfSSPClickListFormStatus : DPfSSFormStatus {
    public override DConstFormStatus.ID FormStatusID {
      get { return DConstFormStatus.ID.PROFIT_SNAP_SHOT_LIST; }
    }

    public DPfSSPClickListFormStatus(string searchCode,
                                     DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType)
      : base(searchCode, diType, viewType, DConstFormStatus.CATEGORY.SNAPSHOT){}

    protected override DView DoCreateView(Form mdiParent) {
      return new DPfSSPClickListView(this);
    }
  }
}
