/*
 * Holds the state of a contract price-list form. It reports a fixed form ID, builds its view from
 * itself, and writes the contract month into a layout and reads it back. Base layout data is
 * handled first, then the contract month.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Dorriren.Core;

namespace Dorriren.Profit
{
	public class DPfPLItayoseContractFormStatus : DPfPLFormStatus
	{
		#region Variables

		private string mContractMonth = "";
		/// <summary>
		/// Not written to or read from layouts, unlike the contract month.
		/// </summary>
		private bool mCmbActiveFlg = false;

		#endregion

		#region Properties

		public override DConstFormStatus.ID FormStatusID
		{
			get { return DConstFormStatus.ID.PROFIT_PLCONTRACT_ITAYOSE; }
		}

		public string ContractMonth
		{
			get { return mContractMonth; }
			set { mContractMonth = value; }
		}

		public bool CmbActiveFlg
		{
			get { return mCmbActiveFlg; }
			set { mCmbActiveFlg = value; }
		}

		#endregion

		#region Constructors

		public DPfPLItayoseContractFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType, DConstFormStatus.CATEGORY category)
			: base(searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.PRICELIST_CONTRACT)
		{
			Size = new Size(730, 330);
		}

		#endregion
		
		#region Methods

		public override bool EqualView(DFormStatus fcon)
		{
			// Any instance of this class or a subclass counts as the same view, whatever its
			// contract month.
			if (fcon is DPfPLItayoseContractFormStatus) return true;
			return false;
		}

		#endregion

		#region Create View

		protected override DView DoCreateView(Form mdiParent)
		{
			return new DPfPLItayoseContractView(this);
		}

		#endregion

		#region LayoutMaker

		public override bool LayoutEntry(DLayoutMaker.DLayout layout)
		{
			base.LayoutEntry(layout);
			layout.Add("ContractMonth", mContractMonth);
			return true;
		}

		public override bool LayoutCall(DLayoutMaker.DLayout layout)
		{
			base.LayoutCall(layout);
			try
			{
				// Reads the value LayoutEntry stored under the same key and trims surrounding
				// whitespace; a FormatException ends the system and returns false.
				mContractMonth = layout.Item("ContractMonth").Trim();
			}
			catch (FormatException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);
				return false;
			}
			return true;
		}

		#endregion
	}
}
