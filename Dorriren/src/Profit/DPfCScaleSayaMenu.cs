/*
 * Dialog that edits price-scale settings for two instruments, one tab each, every tab hosting a
 * DPfScalePrmControl. The constructor copies one set of values per tab from the
 * DPfChartSayaFormStatus into fields, and on Load SetParameterData writes them into the controls
 * formatted to two decimals. OK runs CheckParam over both tabs; only when every ticked group
 * passes does it read the controls back into the fields and set DialogResult.OK, after which the
 * caller reads the public properties. A copy button on either tab makes the other tab's control
 * the copy target, copies flags and texts across, and records a backup of the copied values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit 
{
	/// <summary>
	/// DPfCScaleSayaMenu の概要の説明です。
	/// </summary>
	public class DPfCScaleSayaMenu : System.Windows.Forms.Form
	{
		#region 外部変数
		// 価格帯別出来高種別
		private System.Windows.Forms.TabControl tabScaleSetting;
		// 一般株のタブ
		private System.Windows.Forms.TabPage tabStock1;
		// 先物のタブ
		private System.Windows.Forms.TabPage tabStock2;
		// 銘柄タイプのスケール設定
		// 一般株
		private DPfScalePrmControl mScalePrmControl1;
		// 先物
		private DPfScalePrmControl mScalePrmControl2;
		/// <summary>
		/// btnCancel carries DialogResult.Cancel and is the form's CancelButton, so both a click
		/// and the Esc key end the dialog with Cancel.
		/// </summary>
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		// 変更する場合のスケールの上下値と幅の一般銘柄の初期設定値
		// 上下値自動設定フラグ
		private bool mAutoTopBottomPriceGrid;
		// スケール値：上限値
		private double mTopPriceGrid;
		// スケール値：下限値
		private double mBottomPriceGrid;
		// スケール値:上限指値
		private double mTopPriceLimit;
		// スケール値：下限指値
		private double mBottomPriceLimit;
		// 幅自動設定フラグ
		private bool mAutoWidthPriceGrid;
		// スケール値：幅
		private double mWidthPriceGrid;
		// 日足表示フラグ
		private bool mBaseBottom;

		// 変更する場合のスケールの上下値と幅の先物の初期設定値
		// 上下値自動設定フラグ
		private bool mAutoTopBottomPriceGrid2;
		// スケール値：上限値
		private double mTopPriceGrid2;
		// スケール値：下限値
		private double mBottomPriceGrid2;
		// スケール値:上限指値
		private double mTopPriceLimit2;
		// スケール値：下限指値
		private double mBottomPriceLimit2;
		// 幅自動設定フラグ
		private bool mAutoWidthPriceGrid2;
		// スケール値：幅
		private double mWidthPriceGrid2;
		// 日足表示フラグ
		private bool mBaseBottom2;

		// バックアップデータ用

		// 上下値自動設定フラグ
		private bool mBackupAutoTopBottomPriceGrid;
		// スケール値：上限値
		private double mBackupTopPriceGrid;
		// スケール値：下限値
		private double mBackupBottomPriceGrid;
		// 幅自動設定フラグ
		private bool mBackupAutoWidthPriceGrid;
		// スケール値：幅
		private double mBackupWidthPriceGrid;

		private System.Windows.Forms.Button btnCopy2;
		private System.Windows.Forms.Button btnCopy1;
		// 日足表示フラグ
		private bool mBackupBaseBottom;

		// コピー先のコントロール
		private DPfScalePrmControl mCopyToCtrl;

		#endregion
		#region 外部への公開プロパティ
		/// <summary>
		/// 上下値自動設定フラグ
		/// </summary>
		public bool AutoTopBottomPriceGrid
		{
			// These properties read and write the fields directly. After ShowDialog they hold the
			// user's edits only if OK passed validation; otherwise they keep what the constructor
			// or a setter put there.
			get{return mAutoTopBottomPriceGrid;}
			set{mAutoTopBottomPriceGrid = value;}
		}
		/// <summary>
		/// スケール値：上限値
		/// </summary>
		public double MaxPrice
		{
			get{return mTopPriceGrid;}
			set{mTopPriceGrid = value;}
		}
		/// <summary>
		/// スケール値：下限値
		/// </summary>
		public double MinPrice
		{
			get{return mBottomPriceGrid;}
			set{mBottomPriceGrid = value;}
		}
		/// <summary>
		/// 幅自動設定フラグ
		/// </summary>
		public bool AutoWidthPriceGrid
		{
			get{return mAutoWidthPriceGrid;}
			set{mAutoWidthPriceGrid = value;}
		}
		/// <summary>
		/// スケール値：幅
		/// </summary>
		public double ScalePitch
		{
			get{return mWidthPriceGrid;}
			set{mWidthPriceGrid = value;}
		}
		/// <summary>
		/// スケール値:上限指値
		/// </summary>
		public double MaxLimit
		{
			// Set the limit values before the form is shown, because SetParameterData, which runs
			// on Load, is the only place that pushes them into the controls.
			get{return mTopPriceLimit;}
			set{mTopPriceLimit = value;}
		}
		/// <summary>
		/// スケール値：下限指値
		/// </summary>
		public double MinLimit
		{
			get{return mBottomPriceLimit;}
			set{mBottomPriceLimit = value;}
		}
		/// <summary>
		/// 日足表示フラグ
		/// </summary>
		public bool BaseBottomFlag
		{
			get{return mBaseBottom;}
			set{mBaseBottom = value;}
		}

		/// <summary>
		/// 上下値自動設定フラグ
		/// </summary>
		public bool AutoTopBottomPriceGrid2
		{
			get{return mAutoTopBottomPriceGrid2;}
			set{mAutoTopBottomPriceGrid2 = value;}
		}
		/// <summary>
		/// スケール値：上限値
		/// </summary>
		public double MaxPrice2
		{
			get{return mTopPriceGrid2;}
			set{mTopPriceGrid2 = value;}
		}
		/// <summary>
		/// スケール値：下限値
		/// </summary>
		public double MinPrice2
		{
			get{return mBottomPriceGrid2;}
			set{mBottomPriceGrid2 = value;}
		}
		/// <summary>
		/// 幅自動設定フラグ
		/// </summary>
		public bool AutoWidthPriceGrid2
		{
			get{return mAutoWidthPriceGrid2;}
			set{mAutoWidthPriceGrid2 = value;}
		}
		/// <summary>
		/// スケール値：幅
		/// </summary>
		public double ScalePitch2
		{
			get{return mWidthPriceGrid2;}
			set{mWidthPriceGrid2 = value;}
		}
		/// <summary>
		/// スケール値:上限指値
		/// </summary>
		public double MaxLimit2
		{
			get{return mTopPriceLimit2;}
			set{mTopPriceLimit2 = value;}
		}
		/// <summary>
		/// スケール値：下限指値
		/// </summary>
		public double MinLimit2
		{
			get{return mBottomPriceLimit2;}
			set{mBottomPriceLimit2 = value;}
		}
		/// <summary>
		/// 日足表示フラグ
		/// </summary>
		public bool BaseBottomFlag2
		{
			get{return mBaseBottom2;}
			set{mBaseBottom2 = value;}
		}
		#endregion
		#region Windows フォーム デザイナでは、staticフィールドはpublicにする
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		// コンストラクタ
		public DPfCScaleSayaMenu()
		{
		}
		/// <summary>
		/// InitializeComponent must run first, because the tab pages that receive the instrument
		/// names are created there; the limit prices are not taken from fstatus.
		/// </summary>
		public DPfCScaleSayaMenu(DPfChartSayaFormStatus fstatus)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

            mAutoTopBottomPriceGrid	= fstatus.AutoTopBottomPriceGrid;
            mTopPriceGrid			= fstatus.MaxPrice;
            mBottomPriceGrid		= fstatus.MinPrice;
            mAutoWidthPriceGrid		= fstatus.AutoWidthPriceGrid;
            mWidthPriceGrid			= fstatus.ScalePitch;
			mBaseBottom				= fstatus.BaseBottomFlag;
			mAutoTopBottomPriceGrid2	= fstatus.AutoTopBottomPriceGrid2;
			mTopPriceGrid2			= fstatus.MaxPrice2;
			mBottomPriceGrid2		= fstatus.MinPrice2;
			mAutoWidthPriceGrid2	= fstatus.AutoWidthPriceGrid2;
			mWidthPriceGrid2		= fstatus.ScalePitch2;
			mBaseBottom2			= fstatus.BaseBottomFlag2;
			// 銘柄名セット
			tabStock1.Text = fstatus.StockName;
			tabStock2.Text = fstatus.StockName2;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned by InitializeComponent, so the real cleanup happens in
			// base.Dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナ で生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfCScaleSayaMenu));
			this.tabScaleSetting = new System.Windows.Forms.TabControl();
			this.tabStock1 = new System.Windows.Forms.TabPage();
			this.mScalePrmControl1 = new DPfScalePrmControl();
			this.btnCopy1 = new System.Windows.Forms.Button();
			this.tabStock2 = new System.Windows.Forms.TabPage();
			this.btnCopy2 = new System.Windows.Forms.Button();
			this.mScalePrmControl2 = new DPfScalePrmControl();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabScaleSetting.SuspendLayout();
			this.tabStock1.SuspendLayout();
			this.tabStock2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabScaleSetting
			// 
			this.tabScaleSetting.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.tabStock1,
																						  this.tabStock2});
			this.tabScaleSetting.ItemSize = new System.Drawing.Size(194, 20);
			this.tabScaleSetting.Location = new System.Drawing.Point(10, 5);
			this.tabScaleSetting.Name = "tabScaleSetting";
			this.tabScaleSetting.SelectedIndex = 0;
			this.tabScaleSetting.Size = new System.Drawing.Size(392, 200);
			this.tabScaleSetting.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabScaleSetting.TabIndex = 0;
			// 
			// tabStock1
			// 
			this.tabStock1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.mScalePrmControl1,
																					this.btnCopy1});
			this.tabStock1.Location = new System.Drawing.Point(4, 24);
			this.tabStock1.Name = "tabStock1";
			this.tabStock1.Size = new System.Drawing.Size(384, 172);
			this.tabStock1.TabIndex = 0;
			// 
			// mScalePrmControl1
			// 
			this.mScalePrmControl1.ChkBaseBottom = false;
			this.mScalePrmControl1.ChkTopBottomPriceGrid = false;
			this.mScalePrmControl1.ChkWidthPriceGrid = false;
			this.mScalePrmControl1.Location = new System.Drawing.Point(15, 5);
			this.mScalePrmControl1.Name = "mScalePrmControl1";
			this.mScalePrmControl1.Size = new System.Drawing.Size(361, 130);
			this.mScalePrmControl1.TabIndex = 0;
			this.mScalePrmControl1.TxtBottomPriceLimit = "";
			this.mScalePrmControl1.TxtTopPriceLimit = "";
			// 
			// btnCopy1
			// 
			this.btnCopy1.Location = new System.Drawing.Point(15, 140);
			this.btnCopy1.Name = "btnCopy1";
			this.btnCopy1.Size = new System.Drawing.Size(200, 24);
			this.btnCopy1.TabIndex = 1;
			this.btnCopy1.Text = "他銘柄も同じ設定にする";
			this.btnCopy1.Click += new System.EventHandler(this.btnCopy1_Click);
			// 
			// tabStock2
			// 
			this.tabStock2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.btnCopy2,
																					this.mScalePrmControl2});
			this.tabStock2.Location = new System.Drawing.Point(4, 24);
			this.tabStock2.Name = "tabStock2";
			this.tabStock2.Size = new System.Drawing.Size(384, 172);
			this.tabStock2.TabIndex = 1;
			// 
			// btnCopy2
			// 
			this.btnCopy2.Location = new System.Drawing.Point(15, 140);
			this.btnCopy2.Name = "btnCopy2";
			this.btnCopy2.Size = new System.Drawing.Size(200, 24);
			this.btnCopy2.TabIndex = 1;
			this.btnCopy2.Text = "他銘柄も同じ設定にする";
			this.btnCopy2.Click += new System.EventHandler(this.btnCopy2_Click);
			// 
			// mScalePrmControl2
			// 
			this.mScalePrmControl2.ChkBaseBottom = false;
			this.mScalePrmControl2.ChkTopBottomPriceGrid = false;
			this.mScalePrmControl2.ChkWidthPriceGrid = false;
			this.mScalePrmControl2.Location = new System.Drawing.Point(15, 5);
			this.mScalePrmControl2.Name = "mScalePrmControl2";
			this.mScalePrmControl2.Size = new System.Drawing.Size(361, 130);
			this.mScalePrmControl2.TabIndex = 0;
			this.mScalePrmControl2.TxtBottomPriceLimit = "";
			this.mScalePrmControl2.TxtTopPriceLimit = "";
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(209, 210);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(88, 24);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(313, 210);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// DPfCScaleSayaMenu
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(412, 240);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabScaleSetting,
																		  this.btnOk,
																		  this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfCScaleSayaMenu";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "スケール設定";
			this.Load += new System.EventHandler(this.DPfCScaleSayaMenu_Load);
			this.tabScaleSetting.ResumeLayout(false);
			this.tabStock1.ResumeLayout(false);
			this.tabStock2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region フォームイベント

		/// <summary>
		/// DPfCScaleSayaMenu
		/// フォーム初期化
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DPfCScaleSayaMenu_Load(object sender, System.EventArgs e)
		{
			// Runs on Load, after the constructor has filled the fields, so the controls show the
			// passed-in values when the dialog appears.
			SetParameterData();
		}
		#region ボタンが押されたイベント

		/// <summary>
		/// btnCopy1_Click
		/// 「他銘柄も同じ設定にする」ボタンが押されたイベント(一般株)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void btnCopy1_Click(object sender, System.EventArgs e)
		{
			// The target must be set before ParameterCopy, which writes through mCopyToCtrl; here
			// the first tab's values go to the second tab.
			mCopyToCtrl = mScalePrmControl2;
			ParameterCopy(mScalePrmControl1);
		}

		/// <summary>
		/// btnCopy2_Click
		/// 「他銘柄も同じ設定にする」ボタンが押されたイベント(先物)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCopy2_Click(object sender, System.EventArgs e)
		{
			// Mirror of btnCopy1_Click: the second tab's values go to the first tab.
			mCopyToCtrl = mScalePrmControl1;
			ParameterCopy(mScalePrmControl2);
		}

		/// <summary>
		/// btnOk_Click
		/// okボタンが押されたイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void btnOk_Click(object sender, System.EventArgs e)
		{
			// Each failing check has already shown its warning and focused the offending box, so a
			// false result only has to keep the dialog open.
			if( CheckParam() == true )
			{
                // スケール設定更新
                // 一般株
                mAutoTopBottomPriceGrid	= mScalePrmControl1.ChkTopBottomPriceGrid;
                // Parsed with the current culture. Limit texts are never read back, so they stay
                // as they were passed in. A box that does not parse keeps the previous value.
                mTopPriceGrid			= ParseOrKeep(mScalePrmControl1.TxtTopPriceGrid.Text.Trim(), mTopPriceGrid);
                // Boxes in unticked groups are not validated, so they may hold any text;
                // ParseOrKeep then leaves the old value in place.
                mBottomPriceGrid		= ParseOrKeep(mScalePrmControl1.TxtBottomPriceGrid.Text.Trim(), mBottomPriceGrid);
                mAutoWidthPriceGrid		= mScalePrmControl1.ChkWidthPriceGrid;
                mWidthPriceGrid			= ParseOrKeep(mScalePrmControl1.TxtWidthPriceGrid.Text.Trim(), mWidthPriceGrid);
                mBaseBottom				= mScalePrmControl1.ChkBaseBottom;
				// 先物
				mAutoTopBottomPriceGrid2= mScalePrmControl2.ChkTopBottomPriceGrid;
				mTopPriceGrid2			= ParseOrKeep(mScalePrmControl2.TxtTopPriceGrid.Text.Trim(), mTopPriceGrid2);
				mBottomPriceGrid2		= ParseOrKeep(mScalePrmControl2.TxtBottomPriceGrid.Text.Trim(), mBottomPriceGrid2);
				mAutoWidthPriceGrid2	= mScalePrmControl2.ChkWidthPriceGrid;
				mWidthPriceGrid2		= ParseOrKeep(mScalePrmControl2.TxtWidthPriceGrid.Text.Trim(), mWidthPriceGrid2);
				mBaseBottom2			= mScalePrmControl2.ChkBaseBottom;
				// btnOk has no DialogResult of its own, so setting the form's DialogResult here is
				// what closes the modal dialog.
				this.DialogResult = DialogResult.OK;
            }
            else
            {
                // None keeps the dialog open so the user can correct the input.
                this.DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// btnCancel_Click
		/// cancelボタンが押されたイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Because btnCancel already sets DialogResult.Cancel, closing returns Cancel and none
			// of the fields are updated from the controls.
			this.Close();
		}
		#endregion
		#endregion

		#region 入力チェック

		/// <summary>
		/// CheckParam
		/// スケール設定入力チェック
		/// </summary>
		/// <returns></returns>
		protected bool CheckParam()
		{
			// 一般(スケール自動)
			if( mScalePrmControl1.ChkTopBottomPriceGrid == true )
			{
				// 上限値チェック
				if( Valchk_Null(mScalePrmControl1.TxtTopPriceGrid) == true ) return false;
				// 下限値チェック
				if( Valchk_Null(mScalePrmControl1.TxtBottomPriceGrid) == true ) return false;
				// 上下値大小チェック
				if( ValChk_LessMore(
					mScalePrmControl1.TxtTopPriceGrid,
					mScalePrmControl1.TxtBottomPriceGrid) == true ) return false;
			}
			// 一般(幅自動)
			if( mScalePrmControl1.ChkWidthPriceGrid == true )
			{
				// 幅チェック
				if( Valchk_Null(mScalePrmControl1.TxtWidthPriceGrid) == true ) return false;
				// The width is bounded by the span between the top and bottom boxes, even when
				// their group is not ticked; e.g. top 1200 and bottom 1000 allow widths from 0.01
				// to 200.
				if( Valchk_Width(
					mScalePrmControl1.TxtWidthPriceGrid,
					mScalePrmControl1.TxtTopPriceGrid,
					mScalePrmControl1.TxtBottomPriceGrid) == true ) return false;
			}
			// 先物(スケール自動)
			if( mScalePrmControl2.ChkTopBottomPriceGrid == true )
			{
				// 上限値チェック
				if( Valchk_Null(mScalePrmControl2.TxtTopPriceGrid) == true ) return false;
				// 下限値チェック
				if( Valchk_Null(mScalePrmControl2.TxtBottomPriceGrid) == true ) return false;
				// 上下値大小チェック
				if( ValChk_LessMore(
					mScalePrmControl2.TxtTopPriceGrid,
					mScalePrmControl2.TxtBottomPriceGrid) == true ) return false;
			}
			// 先物(幅自動)
			if( mScalePrmControl2.ChkWidthPriceGrid == true )
			{
				// 幅チェック
				if( Valchk_Null(mScalePrmControl2.TxtWidthPriceGrid) == true ) return false;
				// The same null and width rules as for the first tab, applied to the second tab's
				// boxes.
				if( Valchk_Width(
					mScalePrmControl2.TxtWidthPriceGrid,
					mScalePrmControl2.TxtTopPriceGrid,
					mScalePrmControl2.TxtBottomPriceGrid) == true ) return false;
			}
			// Reached only when no ticked group failed; the checks stop at the first failure, so
			// at most one warning is shown per OK click.
			return true;
		}

		/// <summary>
		/// Valchk_Null
		/// NULLチェック
		/// </summary>
		/// <param name="objText"></param>
		/// <returns></returns>
		private bool Valchk_Null(System.Windows.Forms.TextBox objText)
		{
			System.Windows.Forms.DialogResult result;
			// Only an exactly empty string fails here; text made only of spaces passes this check.
			if(objText.Text == "")
			{
				result = DSystemStatus.Instance.ShowMessage("スケール設定:\n数値を入力して下さい。",Application.ProductName,
					MessageBoxButtons.OK,MessageBoxIcon.Warning);
				objText.Focus();
				// true means the check failed, and CheckParam then returns false at once.
				return true;
			}
			return false;
		}

		/// <summary>
		/// ValChk_LessMore
		/// 上下値大小チェック
		/// </summary>
		/// <param name="objTextL"></param>
		/// <param name="objTextS"></param>
		/// <returns></returns>
		private bool ValChk_LessMore(
			System.Windows.Forms.TextBox objTextL,
			System.Windows.Forms.TextBox objTextS)
		{
			double dblValueL = Convert.ToDouble(objTextL.Text);
			double dblValueS = Convert.ToDouble(objTextS.Text);
			// Equal values fail too: top 100 with bottom 100 is rejected, while top 100.01 with
			// bottom 100 passes.
			if( dblValueL <= dblValueS )
			{
				System.Windows.Forms.DialogResult result;
				result = DSystemStatus.Instance.ShowMessage("スケール設定:\n「上限値」を「下限値」より大きく設定してください。",Application.ProductName,
					MessageBoxButtons.OK,MessageBoxIcon.Warning);
				objTextL.Focus();
				// Selecting the trimmed text from the start lets the user type over the top value
				// at once.
				objTextL.SelectionStart  = 0;
				objTextL.SelectionLength = objTextL.Text.Trim().Length;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Valchk_Width
		/// 幅チェック
		/// </summary>
		/// <param name="objText"></param>
		/// <returns></returns>
		private bool Valchk_Width(
			System.Windows.Forms.TextBox objText,
			System.Windows.Forms.TextBox objTop,
			System.Windows.Forms.TextBox objBottom)
		{
			// Both bounds are inclusive, and 0.01 is the smallest width allowed. Top and bottom
			// are not validated when their group is off; if either does not parse, there is no
			// upper bound.
			double dblValue = Convert.ToDouble(objText.Text);
			double dblTop, dblBottom;
			double dblCompare = double.MaxValue;
			if( double.TryParse(objTop.Text, out dblTop) && double.TryParse(objBottom.Text, out dblBottom) )
				dblCompare = dblTop - dblBottom;
			if(dblValue < 0.01 || dblCompare < dblValue)
			{
				System.Windows.Forms.DialogResult result;
				// With no upper bound the message leaves the upper end empty; otherwise the span
				// is formatted like the boxes, e.g. 1200 − 1000 is shown as 200.00.
				result = DSystemStatus.Instance.ShowMessage("スケール設定:\n0.01～" + (dblCompare == double.MaxValue ? "" : dblCompare.ToString("###0.00")) + "の範囲で入力して下さい。",Application.ProductName,
					MessageBoxButtons.OK,MessageBoxIcon.Warning);
				objText.Focus();
				return true;
			}
			return false;
		}
		#endregion
		#region protectedメソッド
		/// <summary>
		/// SetParameterData
		/// 親フォームから渡された設定値の表示
		/// </summary>
		protected void SetParameterData()
		{
            // スケール
            // 一般株
            mScalePrmControl1.ChkTopBottomPriceGrid		= mAutoTopBottomPriceGrid? true: false;
			// "###0.00" gives two decimals and no grouping, e.g. 1234.5 becomes 1234.50 and 0.5
			// becomes 0.50, using the current culture's decimal separator, which matches the parse
			// on OK.
			mScalePrmControl1.TxtTopPriceGrid.Text			= mTopPriceGrid.ToString("###0.00");
			mScalePrmControl1.TxtBottomPriceGrid.Text		= mBottomPriceGrid.ToString("###0.00");
            mScalePrmControl1.ChkWidthPriceGrid			= mAutoWidthPriceGrid? true: false;
			mScalePrmControl1.TxtWidthPriceGrid.Text			= mWidthPriceGrid.ToString("###0.00");
			// The limit values are plain string properties on the control rather than text boxes,
			// so they are assigned directly.
			mScalePrmControl1.TxtTopPriceLimit				= mTopPriceLimit.ToString("###0.00");
			mScalePrmControl1.TxtBottomPriceLimit			= mBottomPriceLimit.ToString("###0.00");
            mScalePrmControl1.ChkBaseBottom				= mBaseBottom? true: false;
			// 先物
			mScalePrmControl2.ChkTopBottomPriceGrid		= mAutoTopBottomPriceGrid2? true: false;
			mScalePrmControl2.TxtTopPriceGrid.Text		= mTopPriceGrid2.ToString("###0.00");
			mScalePrmControl2.TxtBottomPriceGrid.Text		= mBottomPriceGrid2.ToString("###0.00");
			mScalePrmControl2.ChkWidthPriceGrid			= mAutoWidthPriceGrid2? true: false;
			mScalePrmControl2.TxtWidthPriceGrid.Text		= mWidthPriceGrid2.ToString("###0.00");
			mScalePrmControl2.TxtTopPriceLimit			= mTopPriceLimit2.ToString("###0.00");
			mScalePrmControl2.TxtBottomPriceLimit			= mBottomPriceLimit2.ToString("###0.00");
			mScalePrmControl2.ChkBaseBottom				= mBaseBottom2? true: false;
		}
		#endregion
		#region privateメソッド

		/// <summary>
		/// ParseOrKeep
		/// 数値変換(変換できない場合は現在値)
		/// </summary>
		private static double ParseOrKeep(string text, double current)
		{
			double value;
			// Empty or non-numeric text returns current unchanged: ("abc", 10) gives 10 and
			// ("12.5", 10) gives 12.5.
			return double.TryParse(text, out value) ? value : current;
		}

		/// <summary>
		/// AgainChanged
		/// パラメータ更新判定
		/// </summary>
		/// <returns></returns>
		private bool AgainChanged(DPfScalePrmControl toCtrl)
		{
			// Returns true at the first difference between the backup and the control's current
			// state; a null control counts as changed.
			if(toCtrl == null) return true;
			if(mBackupAutoTopBottomPriceGrid != toCtrl.ChkTopBottomPriceGrid) return true;
			// The texts are compared as parsed numbers, so "100" and "100.00" count as equal.
			if(mBackupTopPriceGrid           != Convert.ToDouble(toCtrl.TxtTopPriceGrid.Text.Trim())) return true;
			if(mBackupBottomPriceGrid        != Convert.ToDouble(toCtrl.TxtBottomPriceGrid.Text.Trim())) return true;
			if(mBackupAutoWidthPriceGrid     != toCtrl.ChkWidthPriceGrid) return true;
			if(mBackupWidthPriceGrid         != Convert.ToDouble(toCtrl.TxtWidthPriceGrid.Text.Trim())) return true;
			if(mBackupBaseBottom			 != toCtrl.ChkBaseBottom) return true;
			return false;
		}

		/// <summary>
		/// ParameterCopy
		/// パラメータコピー
		/// </summary>
		private void ParameterCopy(DPfScalePrmControl fromCtrl)
		{
			// mCopyToCtrl must already point at the target; texts are trimmed while copying, and
			// the limit values are not copied.
			mCopyToCtrl.ChkTopBottomPriceGrid = fromCtrl.ChkTopBottomPriceGrid;
			mCopyToCtrl.TxtTopPriceGrid.Text  = fromCtrl.TxtTopPriceGrid.Text.Trim();
			mCopyToCtrl.TxtBottomPriceGrid.Text = fromCtrl.TxtBottomPriceGrid.Text.Trim();
			mCopyToCtrl.ChkWidthPriceGrid = fromCtrl.ChkWidthPriceGrid;
			mCopyToCtrl.TxtWidthPriceGrid.Text = fromCtrl.TxtWidthPriceGrid.Text.Trim();
			mCopyToCtrl.ChkBaseBottom = fromCtrl.ChkBaseBottom;
			// バックアップ取得
			// The backup is taken only when all three source values parse; otherwise it keeps
			// its previous values as a whole.
			double top, bottom, width;
			if( double.TryParse(fromCtrl.TxtTopPriceGrid.Text.Trim(), out top)
				&& double.TryParse(fromCtrl.TxtBottomPriceGrid.Text.Trim(), out bottom)
				&& double.TryParse(fromCtrl.TxtWidthPriceGrid.Text.Trim(), out width) )
			{
				// The backup mirrors the source, which after the copy matches the target, so
				// AgainChanged on the target reports no change until the user edits it.
				mBackupAutoTopBottomPriceGrid  = fromCtrl.ChkTopBottomPriceGrid;
				mBackupTopPriceGrid            = top;
				mBackupBottomPriceGrid         = bottom;
				mBackupAutoWidthPriceGrid      = fromCtrl.ChkWidthPriceGrid;
				mBackupWidthPriceGrid          = width;
				mBackupBaseBottom			   = fromCtrl.ChkBaseBottom;
			}
		}
		#endregion
	}
}
