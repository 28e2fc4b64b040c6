/*
 * Holds the decoded result of the before-login maintenance check as five master groups, each a
 * DMaster subclass with its own Detail record layout. DPfMCLoginBFCreator fills the groups.
 * DPfMCLoginBFModel clones the whole object and writes each group whose RenewFlag is set into the
 * user database.
 */
using System;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfMCLoginBFData の概要の説明です。
	/// </summary>
	public class DPfMCLoginBFData : DData
	{
		/// <summary>
		/// Every group is created along with the object, so a getter returns null only after a
		/// setter has stored null.
		/// </summary>
		private DFormMenuSubMenuM mFormMenuSubMenuM = new DFormMenuSubMenuM();
		private DUrlM mUrlM = new DUrlM();
		private DIPM mIPM = new DIPM();
		private DErrorM mErrorM = new DErrorM();
		private DConsumptionTaxM mConsumptionTaxM = new DConsumptionTaxM();

		public DFormMenuSubMenuM FormMenuSubMenuM
		{
			set{mFormMenuSubMenuM = value;}
			get{return mFormMenuSubMenuM;}
		}

		public DUrlM UrlM
		{
			set{mUrlM = value;}
			get{return mUrlM;}
		}		

		public DIPM IPM
		{
			set{mIPM = value;}
			get{return mIPM;}
		}		

		public DErrorM ErrorM
		{
			set{mErrorM = value;}
			get{return mErrorM;}
		}	

		public DConsumptionTaxM ConsumptionTaxM
		{
			set{mConsumptionTaxM = value;}
			get{return mConsumptionTaxM;}
		}	

		#region DFormMenuSubMenuM

		public sealed class DFormMenuSubMenuM : DMaster
		{
			public DFormMenuSubMenuM()
			{
			}

			/// <summary>
			/// Field order matches the read order in DPfMCLoginBFCreator. The model checks DispType
			/// as a number and inserts it without quotes.
			/// </summary>
			public struct Detail
			{
				public string MainMenuID;
				public string MenuID;
				public string MenuName;
				public string MenuType;
				public string DispType;
				public short DispOrder;
				public short HierarchyNum;
				public string ParentID;
				public string GenreSearchCode;
				public string SearchCode;
			}
		}
		#endregion

		#region DUrlM

		public sealed class DUrlM : DMaster
		{
			public DUrlM()
			{
			}

			public struct Detail
			{
				public string UrlCode;
				public string Url;
				public DateTime DeleteTime;
			}
		}
		#endregion

		#region DIPM		

		public sealed class DIPM : DMaster
		{
			public DIPM()
			{
			}

			public struct Detail
			{
				public string IPAdress;
				public string ServerType;
				public DateTime DeleteTime;
				public string IPDispName;
			}
		}
		#endregion

		#region DErrorM		

		public sealed class DErrorM : DMaster
		{
			public DErrorM()
			{
			}

			public struct Detail
			{
				public string MessageID;
				public string UseClass;
				public string Message;
				public DateTime DeleteTime;
			}
		}
		#endregion

		#region DConsumptionTaxM		

		public sealed class DConsumptionTaxM : DMaster
		{
			public DConsumptionTaxM()
			{
			}

			public struct Detail
			{
				/// <summary>
				/// ApplyDate is the key the model uses to choose between insert and update for this
				/// table.
				/// </summary>
				public string ApplyDate;
				public double ConsumptionTax;
				public DateTime DeleteTime;
			}
		}
		#endregion
	}
}
