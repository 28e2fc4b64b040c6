/*
 * Describes the state of one price-list contract screen. It reports a fixed status ID, sets the
 * window size, creates its view, and treats any other instance of this type as the same view. It
 * saves and restores the contract month through a layout, alongside whatever the base class
 * stores.
 */
using Dorriren.Core;
using System.Drawing;
using System.Windows.Forms;
using System;


namespace Dorriren.Profit
{

	/// <summary>
	/// DPfPLFormStatus ŚłręłŐá›Ť
	/// </summary>
	public class DPfPLZarabaContractFormStatus : DPfPLFormStatus
	{
		public override Dorriren.Core.DConstFormStatus.ID FormStatusID
		{
			get{ return Dorriren.Core.DConstFormStatus.ID.PROFIT_PLCONTRACT_ZARABA; }
		}

		private string		mContractMonth = "";
		public string		ContractMonth
		{
			set{ mContractMonth = value; }
			get{ return mContractMonth; }
		}
		
		private bool		mCmbActiveFlg = false;
		public bool			CmbActiveFlg
		{
			set{ mCmbActiveFlg = value; }
			get{ return mCmbActiveFlg; }
		}


		/// <summary>
		/// ÉRÉďÉXÉgÉČÉNÉ^
		/// </summary>
		public DPfPLZarabaContractFormStatus(
			string						searchCode,
			string						menuName,
			DConstFormStatus.DI_TYPE	diType,
			DConstFormStatus.VIEW_TYPE	viewType,
			DConstFormStatus.CATEGORY	category
			) : base(searchCode, menuName, diType, viewType, DConstFormStatus.CATEGORY.PRICELIST_CONTRACT)
		{
			Size = new System.Drawing.Size(730,330);
		}
		

		/// <summary>
		/// Matches by type only, so two instances with different contract months still count as the
		/// same view.
		/// </summary>
		public override bool EqualView(DFormStatus fcon)
		{
			if(fcon is DPfPLZarabaContractFormStatus) return true;
			else return false;
		}

		protected override DView DoCreateView(Form mdiParent)
		{
			return new DPfPLZarabaContractView(this);
		}

		
		public override bool LayoutEntry(DLayoutMaker.DLayout layout)
		{
			base.LayoutEntry(layout);
				
			// Stored under the key that LayoutCall reads back, so the two names must stay in step.
			layout.Add("ContractMonth", mContractMonth);
				
			return true;
		}
		public override bool LayoutCall(DLayoutMaker.DLayout layout)
		{
			base.LayoutCall(layout);
				
			try
			{
				// Surrounding whitespace is trimmed on restore. A FormatException ends the system
				// through ErrorExitSystem, and the restore then reports false.
				mContractMonth = layout.Item("ContractMonth").Trim();
			}
			catch(FormatException e)
			{
				Dorriren.Core.DSystemStatus.Instance.ErrorExitSystem(e);
				return false;
			}

			return true;
		}
	}
}
