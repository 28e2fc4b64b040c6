/*
 * Status object for the P/L Torikumidaka screen: it reports a fixed form ID, sizes the window to
 * 730 by 330, and creates DPfPLTorikumidakaView when asked for its view.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Dorriren.Core;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfPLTorikumidakaFormStatus Ｐ／Ｌ取組高画面ステータス
	/// </summary>
	public class DPfPLTorikumidakaFormStatus : DPfPLFormStatus
	{
		public override DConstFormStatus.ID FormStatusID
		{
			get{ return DConstFormStatus.ID.PROFIT_TORIKUMIDAKA;}
		}
		
        /// <summary>
        /// The category argument is ignored; the base always receives CATEGORY.TORIKUMIDAKA.
        /// </summary>
        public DPfPLTorikumidakaFormStatus(String searchCode,String menuName,DConstFormStatus.DI_TYPE diType,
             DConstFormStatus.VIEW_TYPE viewType,DConstFormStatus.CATEGORY category) : base(searchCode,menuName,diType,viewType, DConstFormStatus.CATEGORY.TORIKUMIDAKA) 
		{
			Size = new Size(730, 330);
		}

		/// <summary>
		/// Equality is by type alone; search code and menu name are not compared.
		/// </summary>
		public override bool EqualView(DFormStatus fcon)
		{
			if (fcon is DPfPLTorikumidakaFormStatus)
				return true;

			return false;
		}
    
		protected override DView DoCreateView(Form mdiParent)
		{
			return new DPfPLTorikumidakaView(this);
		}

	}

}
