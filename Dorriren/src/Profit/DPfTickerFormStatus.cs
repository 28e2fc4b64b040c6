/*
 * Form status for the ticker window. The window spans the full working-area width of the primary
 * screen at a 62-pixel height along its bottom edge, and it shows a DPfTickerView. The status also
 * keeps the scroll speed and direction of the stock line and the news line. LayoutEntry and
 * LayoutCall write and read the same six keys, so a saved layout restores size, position and both
 * speeds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Dorriren.Core;
using static Dorriren.Core.DConstFormStatus;

namespace Dorriren.Profit
{
	public class DPfTickerFormStatus : DFormStatus, ILayoutable
	{
		/// <summary>
		/// Saved in layouts as its integer value, LeftLow 0 through Stop 4, so reordering members
		/// changes what saved layouts mean.
		/// </summary>
		public enum SpeedDirection
		{
			LeftLow,	
			LeftHigh,	
			RightLow,	
			RightHigh,	
			Stop	
		}

		/// <summary>
		///  プロフィットティッカーのフォーム固有 ID 
		/// </summary>
		public ID FormStatusID
		{
			get{ return ID.PROFIT_TICKER; }
		}

		public SpeedDirection MeigaraSpeed
		{
			get{return mMeigaraSpeed;}
			set{mMeigaraSpeed = value;}
		}
		public SpeedDirection NewsSpeed
		{
			get{return mNewsSpeed;}
			set{mNewsSpeed = value;}
		}

		private const int THIS_FORM_SIZE_Y = 62;

		private SpeedDirection mMeigaraSpeed = SpeedDirection.LeftLow;
		private SpeedDirection mNewsSpeed = SpeedDirection.LeftLow;

		public DPfTickerFormStatus(DI_TYPE diType, VIEW_TYPE viewType)
			: base(diType, viewType, CATEGORY.TICKER)
		{
			// WorkingArea.Bottom is the y coordinate of the working area's lower edge, so
			// subtracting the height makes the window end exactly on that edge.
			this.Size = new Size(this.ScreenWidth, THIS_FORM_SIZE_Y);
			this.Location = new System.Drawing.Point(0, this.ScreenHeight - THIS_FORM_SIZE_Y);
		}

		public int DefaultHeight
		{
			get { return THIS_FORM_SIZE_Y; }
		}

		public int ScreenWidth
		{
			get { return Screen.PrimaryScreen.WorkingArea.Width; }
		}

		public int ScreenHeight
		{
			get { return Screen.PrimaryScreen.WorkingArea.Bottom; }
		}

		public override bool EqualView(DFormStatus fcon)
		{
			// Any ticker status counts as the same view, whatever its size or speeds.
			return fcon is DPfTickerFormStatus;
		}

		protected override DView DoCreateView(Form mdiParent)
		{
			return new DPfTickerView(this);
		}

		/// <summary>
		/// レイアウト情報 登録 
		/// </summary>
		public bool LayoutEntry(DLayoutMaker.DLayout layout)
		{
			layout.Add("Width", this.Size.Width.ToString());
			layout.Add("Height", this.Size.Height.ToString());
			layout.Add("X", this.Location.X.ToString());
			layout.Add("Y", this.Location.Y.ToString());
			layout.Add("MeigaraSpeed", ((int)this.mMeigaraSpeed).ToString());
			layout.Add("NewsSpeed", ((int)this.mNewsSpeed).ToString());

			return true;
		}
		/// <summary>
		/// レイアウト情報 呼び出し
		/// </summary>
		public bool LayoutCall(DLayoutMaker.DLayout layout)
		{
			// Manual start position makes the form use the Location loaded below.
			this.StartPosition = FormStartPosition.Manual;
			try
			{
				this.Size = new Size(Convert.ToInt32(layout.Item("Width")), Convert.ToInt32(layout.Item("Height")));
				this.Location = new Point(Convert.ToInt32(layout.Item("X")), Convert.ToInt32(layout.Item("Y")));
				this.mMeigaraSpeed = (SpeedDirection)Convert.ToInt32(layout.Item("MeigaraSpeed"));
				this.mNewsSpeed = (SpeedDirection)Convert.ToInt32(layout.Item("NewsSpeed"));
			}
			catch(FormatException fe)
			{
				// A non-numeric value is passed to ErrorExitSystem and false is returned; values
				// assigned before the failing key stay applied.
				DSystemStatus.Instance.ErrorExitSystem(fe);
				return false;
			}
			return true;
		}
	}
}
