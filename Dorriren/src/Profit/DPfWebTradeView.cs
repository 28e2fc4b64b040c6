/*
 * Web trading window that is hidden rather than closed when the user closes it. WndProc sets
 * formCloseFlg on message 16. The Closing handler then cancels the close, shrinks the form to a
 * borderless 0 by 0 window, removes it from DViewContainer and activates the last active view. A
 * size-change handler keeps that hidden form from being maximized, and navigation appends the
 * trade parameters to the URL.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;


using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfWebTradeView の概要の説明です。
	/// </summary>
	/// フォームが閉じられる際は、ウィンドウのサイズを0にしていますが、

	/// フォーム上にあるブラウザがメモリから解放されないので、フォームを消してから次のフォームを開こうと

	///  すると、ウィンドウがちらつくので、完全には閉じないようにしています。


	public class DPfWebTradeView : DPfWebView
	{
		protected override string Caption
		{
			get { return "トレード"; }
		}

		//フォームが閉じられた際の状態フラグ
		private bool formCloseFlg = false;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfWebTradeView(DFormStatus fstatus) : base(fstatus)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.Name = "DPfWebTradeView";
			this.Closing += new CancelEventHandler(this.FormClosing);
			this.SizeChanged += new EventHandler(this.FormSizeChanged);

		}

		private void FormClosing(object sender, CancelEventArgs e)
		{
			if(this.formCloseFlg == true)
			{
				e.Cancel = true;
				this.formCloseFlg = false;

				bool isMinimized = false;

				// isMinimized is set here when this form was maximized; the view activated below
				// is then maximized in its place.
				if (this.WindowState == FormWindowState.Maximized)
				{
					this.WindowState = FormWindowState.Normal;
					isMinimized = true;
				}

				if (this.WindowState == FormWindowState.Minimized)
				{
					this.WindowState = FormWindowState.Normal;
				}

				this.FormBorderStyle = FormBorderStyle.None;
				this.Size = new System.Drawing.Size(0, 0);

				DViewContainer vc = DViewContainer.Instance;
				vc.Remove(this);
	
				FormStatus.zOrder = 99;
   
				DViewContainer d = DViewContainer.Instance;
				DView view = d.LastActiveView();
				if(view != null)
				{
					if (isMinimized)
					{
						view.WindowState = FormWindowState.Maximized;
					}
					
					isMinimized = false;
					
					view.Activate();
				}
				
				DPfMainView mainView = (DPfMainView)this.MdiParent;
				// MdiParent must be a DPfMainView; its menu items are renewed after this view has
				// left the container.
				mainView.MenuItemRenew();
			}
		}

		private void FormSizeChanged(object sender, EventArgs e)
		{
			// A borderless form here is the hidden 0 by 0 one, so it is set back to Normal and
			// keeps that size.
			if 
			(
				this.WindowState == FormWindowState.Maximized
					&&
				this.FormBorderStyle == FormBorderStyle.None
			)
			{
				this.WindowState = FormWindowState.Normal;
			}
		}

		protected override void WndProc(ref Message m)
		{
			switch(m.Msg)
			{
				case 22:
					break;
				case 274:                               //Alt+F4

					// 閉じ
					if(((System.IntPtr)m.WParam).ToInt32() == 61536){
					}
					break;

				case 16:
					// Set before base.WndProc handles the message, so that if this raises Closing,
					// the close is turned into the hide in FormClosing.
					this.formCloseFlg = true;
					break;
			}
			
			base.WndProc(ref m);
		}

		protected override void ExecNavigate(string url)
		{
			try
			{
				// Exceptions are swallowed and no navigation happens; this includes the case where
				// the form status is not a DPfWebFormStatus.
				url = url + ((DPfWebFormStatus)FormStatus).Params; 
				base.ExecNavigate(url);
			}
			catch{}
		}
	}
}
