/*
 * Runs a fixed-size dialog for editing a ticker list of up to ten instruments, each with an
 * optional alert price and alert type, plus a news display choice and genre. The constructor loads
 * the saved entries, the per-instrument decimal places and the news settings, then paints the grid
 * and the detail panel. The in-memory list is the working copy: the grid, the detail panel and the
 * buttons are repainted from it after each add, change, delete or move, while grid clicks and keys
 * change the selected index. Nothing is written back until OK passes ChkTicSet and the user
 * confirms, which saves the list first and then the news settings.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	public class DPfTickerSetUpInfo
		: System.Windows.Forms.Form
	{
		/// <summary>
		/// Grid columns in order: instrument name with contract month, alert price, alert type
		/// text.
		/// </summary>
		private const int    SPREAD_MAX_COL    = 3;
		/// <summary>
		/// Cap on list entries; it is also the number of grid rows cleared and the last row the
		/// Down key may leave.
		/// </summary>
		private const int    MAX_INDEX_NUMBER  = 10;

		private System.Windows.Forms.Button mMeigaraAddBtn;
		private System.Windows.Forms.Button mMeigaraChangeBtn;
		private System.Windows.Forms.Button mMeigaraDeleteBtn;
		private System.Windows.Forms.Button mMeigaraMoveUpBtn;
		private System.Windows.Forms.Button mMeigaraMoveDownBtn;
		private System.Windows.Forms.Button mOKBtn;
		private System.Windows.Forms.Button mCancleBtn;
		private System.Windows.Forms.GroupBox mNewsGrp;
		private System.Windows.Forms.CheckBox mNewsDisplayChb;
		private System.Windows.Forms.RadioButton mNewsRbx;
		private System.Windows.Forms.RadioButton mShikyouRbx;
		private System.Windows.Forms.GroupBox mMeigaraChoiceGrp;
		private System.Windows.Forms.Label mAlartPriceLbl;
		private System.Windows.Forms.ComboBox mAlartInfoCbx;
		private System.Windows.Forms.Label mAlartInfoLbl;
		private System.Windows.Forms.TextBox mAlartPriceTbx;
		private System.Windows.Forms.TextBox mMeigaraDispTbx;
		private AxFPSpread.AxvaSpread mSpread;

		private DPfTickerNewsInfoDataBuffer mNewsDataBuffer = null;
		/// <summary>
		/// Working copy of TickerMeigara entries; list position i is shown in grid row i+1.
		/// </summary>
		private ArrayList mTickerSetupInfoList = new ArrayList();
		/// <summary>
		/// StockDecimals rows from STOCK_M, searched by GetDecimals to format and validate prices.
		/// </summary>
		private ArrayList mDecimalsList = new ArrayList();

		private bool mNewsChoice;
		private DPfTickerNewsInfoDataBuffer.NEWS_GENRE mGenreChoice;
		/// <summary>
		/// Set by every edit handler; OK with no change closes as Cancel without saving.
		/// </summary>
		private bool ChangedFlag = false;
		/// <summary>
		/// Zero-based index into mTickerSetupInfoList; it may point past the last entry when an
		/// empty grid row is selected.
		/// </summary>
		private int mSelectedIndexNumber;
		private System.ComponentModel.Container components = null;

		public DPfTickerSetUpInfo()
		{
			InitializeComponent();


			// Decimal places must be loaded first, because painting the grid and the detail panel
			// calls GetDecimals.
			this.mDecimalsList = GetDecimalsList();
			mSelectedIndexNumber = 0;
			GetTickerSetupInfoList();
			GetNewsSetupInfo();
			RefreshCurrentView(0);
			DisplayNewsSetupInfo();
			// Filling the detail box, the combo and the news checkbox above raises their change
			// events, which call DoChanged, so the flag is reset only after all painting is done.
			ChangedFlag = false;
		}

		protected override void
		Dispose( bool disposing )
		{
			if( disposing ){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Builds and places the controls and wires each handler; the grid's column setup comes
		/// from the saved OcxState resource, and the Cancel button carries DialogResult.Cancel, so
		/// clicking it or pressing Escape closes the form.
		/// </summary>
		private void
		InitializeComponent()
		{
			System.Resources.ResourceManager resources =
				new System.Resources.ResourceManager(typeof(DPfTickerSetUpInfo));

			this.mMeigaraAddBtn = new System.Windows.Forms.Button();
			this.mMeigaraChangeBtn = new System.Windows.Forms.Button();
			this.mMeigaraDeleteBtn = new System.Windows.Forms.Button();
			this.mMeigaraMoveUpBtn = new System.Windows.Forms.Button();
			this.mMeigaraMoveDownBtn = new System.Windows.Forms.Button();
			this.mOKBtn = new System.Windows.Forms.Button();
			this.mCancleBtn = new System.Windows.Forms.Button();
			this.mNewsGrp = new System.Windows.Forms.GroupBox();
			this.mNewsDisplayChb = new System.Windows.Forms.CheckBox();
			this.mNewsRbx = new System.Windows.Forms.RadioButton();
			this.mShikyouRbx = new System.Windows.Forms.RadioButton();
			this.mMeigaraChoiceGrp = new System.Windows.Forms.GroupBox();
			this.mAlartInfoLbl = new System.Windows.Forms.Label();
			this.mAlartPriceLbl = new System.Windows.Forms.Label();
			this.mAlartInfoCbx = new System.Windows.Forms.ComboBox();
			this.mAlartPriceTbx = new System.Windows.Forms.TextBox();
			this.mMeigaraDispTbx = new System.Windows.Forms.TextBox();
			this.mSpread = new AxFPSpread.AxvaSpread();
			this.mNewsGrp.SuspendLayout();
			this.mMeigaraChoiceGrp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mSpread)).BeginInit();
			this.SuspendLayout();
			// 
			// mMeigaraAddBtn
			// 
			this.mMeigaraAddBtn.Location = new System.Drawing.Point(440, 16);
			this.mMeigaraAddBtn.Name = "mMeigaraAddBtn";
			this.mMeigaraAddBtn.Size = new System.Drawing.Size(80, 32);
			this.mMeigaraAddBtn.TabIndex = 0;
			this.mMeigaraAddBtn.Text = "銘柄追加";
			this.mMeigaraAddBtn.Click += new System.EventHandler(this.mMeigaraAddBtn_Click);
			// 
			// mMeigaraChangeBtn
			// 
			this.mMeigaraChangeBtn.Location = new System.Drawing.Point(440, 56);
			this.mMeigaraChangeBtn.Name = "mMeigaraChangeBtn";
			this.mMeigaraChangeBtn.Size = new System.Drawing.Size(80, 32);
			this.mMeigaraChangeBtn.TabIndex = 1;
			this.mMeigaraChangeBtn.Text = "銘柄変更";
			this.mMeigaraChangeBtn.Click += new System.EventHandler(this.mMeigaraChangeBtn_Click);
			// 
			// mMeigaraDeleteBtn
			// 
			this.mMeigaraDeleteBtn.Location = new System.Drawing.Point(440, 96);
			this.mMeigaraDeleteBtn.Name = "mMeigaraDeleteBtn";
			this.mMeigaraDeleteBtn.Size = new System.Drawing.Size(80, 32);
			this.mMeigaraDeleteBtn.TabIndex = 2;
			this.mMeigaraDeleteBtn.Text = "銘柄削除";
			this.mMeigaraDeleteBtn.Click += new System.EventHandler(this.mMeigaraDeleteBtn_Click);
			// 
			// mMeigaraMoveUpBtn
			// 
			this.mMeigaraMoveUpBtn.Location = new System.Drawing.Point(440, 152);
			this.mMeigaraMoveUpBtn.Name = "mMeigaraMoveUpBtn";
			this.mMeigaraMoveUpBtn.Size = new System.Drawing.Size(80, 32);
			this.mMeigaraMoveUpBtn.TabIndex = 3;
			this.mMeigaraMoveUpBtn.Text = "▲　上へ";
			this.mMeigaraMoveUpBtn.Click += new System.EventHandler(this.mMeigaraMoveUpBtn_Click);
			// 
			// mMeigaraMoveDownBtn
			// 
			this.mMeigaraMoveDownBtn.Location = new System.Drawing.Point(440, 192);
			this.mMeigaraMoveDownBtn.Name = "mMeigaraMoveDownBtn";
			this.mMeigaraMoveDownBtn.Size = new System.Drawing.Size(80, 32);
			this.mMeigaraMoveDownBtn.TabIndex = 4;
			this.mMeigaraMoveDownBtn.Text = "▼　下へ";
			this.mMeigaraMoveDownBtn.Click += new System.EventHandler(this.mMeigaraMoveDownBtn_Click);
			// 
			// mOKBtn
			// 
			this.mOKBtn.Location = new System.Drawing.Point(440, 248);
			this.mOKBtn.Name = "mOKBtn";
			this.mOKBtn.Size = new System.Drawing.Size(80, 32);
			this.mOKBtn.TabIndex = 5;
			this.mOKBtn.Text = "OK";
			this.mOKBtn.Click += new System.EventHandler(this.mOKBtn_Click);
			// 
			// mCancleBtn
			// 
			this.mCancleBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancleBtn.Location = new System.Drawing.Point(440, 288);
			this.mCancleBtn.Name = "mCancleBtn";
			this.mCancleBtn.Size = new System.Drawing.Size(80, 32);
			this.mCancleBtn.TabIndex = 6;
			this.mCancleBtn.Text = "キャンセル";
			this.mCancleBtn.Click += new System.EventHandler(this.mCancleBtn_Click);
			// 
			// mNewsGrp
			// 
			this.mNewsGrp.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.mNewsDisplayChb,
																				   this.mNewsRbx,
																				   this.mShikyouRbx});
			this.mNewsGrp.Location = new System.Drawing.Point(16, 200);
			this.mNewsGrp.Name = "mNewsGrp";
			this.mNewsGrp.Size = new System.Drawing.Size(152, 104);
			this.mNewsGrp.TabIndex = 8;
			this.mNewsGrp.TabStop = false;
			this.mNewsGrp.Text = "ニュース";
			// 
			// mNewsDisplayChb
			// 
			this.mNewsDisplayChb.Location = new System.Drawing.Point(16, 24);
			this.mNewsDisplayChb.Name = "mNewsDisplayChb";
			this.mNewsDisplayChb.Size = new System.Drawing.Size(120, 16);
			this.mNewsDisplayChb.TabIndex = 9;
			this.mNewsDisplayChb.Text = "ニュース表示";
			this.mNewsDisplayChb.CheckedChanged += new System.EventHandler(this.mNewsDisplayChb_CheckedChanged);
			// 
			// mNewsRbx
			// 
			this.mNewsRbx.Location = new System.Drawing.Point(32, 48);
			this.mNewsRbx.Name = "mNewsRbx";
			this.mNewsRbx.Size = new System.Drawing.Size(88, 16);
			this.mNewsRbx.TabIndex = 10;
			this.mNewsRbx.Text = "ニュース";
			this.mNewsRbx.CheckedChanged += new System.EventHandler(this.mNewsRbx_CheckedChanged);
			// 
			// mShikyouRbx
			// 
			this.mShikyouRbx.Location = new System.Drawing.Point(32, 72);
			this.mShikyouRbx.Name = "mShikyouRbx";
			this.mShikyouRbx.Size = new System.Drawing.Size(80, 16);
			this.mShikyouRbx.TabIndex = 11;
			this.mShikyouRbx.Text = "市況";
			this.mShikyouRbx.CheckedChanged += new System.EventHandler(this.mShikyouRbx_CheckedChanged);
			// 
			// mMeigaraChoiceGrp
			// 
			this.mMeigaraChoiceGrp.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.mAlartInfoLbl,
																							this.mAlartPriceLbl,
																							this.mAlartInfoCbx,
																							this.mAlartPriceTbx,
																							this.mMeigaraDispTbx});
			this.mMeigaraChoiceGrp.Location = new System.Drawing.Point(192, 200);
			this.mMeigaraChoiceGrp.Name = "mMeigaraChoiceGrp";
			this.mMeigaraChoiceGrp.Size = new System.Drawing.Size(232, 120);
			this.mMeigaraChoiceGrp.TabIndex = 12;
			this.mMeigaraChoiceGrp.TabStop = false;
			this.mMeigaraChoiceGrp.Text = "選択銘柄";
			// 
			// mAlartInfoLbl
			// 
			this.mAlartInfoLbl.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.mAlartInfoLbl.Location = new System.Drawing.Point(16, 88);
			this.mAlartInfoLbl.Name = "mAlartInfoLbl";
			this.mAlartInfoLbl.Size = new System.Drawing.Size(64, 16);
			this.mAlartInfoLbl.TabIndex = 4;
			this.mAlartInfoLbl.Text = "設定";
			// 
			// mAlartPriceLbl
			// 
			this.mAlartPriceLbl.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.mAlartPriceLbl.Location = new System.Drawing.Point(16, 56);
			this.mAlartPriceLbl.Name = "mAlartPriceLbl";
			this.mAlartPriceLbl.Size = new System.Drawing.Size(72, 16);
			this.mAlartPriceLbl.TabIndex = 3;
			this.mAlartPriceLbl.Text = "アラート価格";
			// 
			// mAlartInfoCbx
			// 
			this.mAlartInfoCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mAlartInfoCbx.Items.AddRange(new object[] {
															   "設定しない",
															   "以上",
															   "以下"});
			this.mAlartInfoCbx.Location = new System.Drawing.Point(96, 88);
			this.mAlartInfoCbx.Name = "mAlartInfoCbx";
			this.mAlartInfoCbx.Size = new System.Drawing.Size(104, 20);
			this.mAlartInfoCbx.TabIndex = 14;
			this.mAlartInfoCbx.SelectedIndexChanged += new System.EventHandler(this.mAlartInfoCbx_SelectedIndexChanged);
			// 
			// mAlartPriceTbx
			// 
			this.mAlartPriceTbx.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.mAlartPriceTbx.Location = new System.Drawing.Point(96, 56);
			this.mAlartPriceTbx.MaxLength = 8;
			this.mAlartPriceTbx.Name = "mAlartPriceTbx";
			this.mAlartPriceTbx.Size = new System.Drawing.Size(112, 19);
			this.mAlartPriceTbx.TabIndex = 13;
			this.mAlartPriceTbx.Text = "";
			this.mAlartPriceTbx.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.mAlartPriceTbx.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mAlartPriceTbx_KeyPress);
			this.mAlartPriceTbx.TextChanged += new System.EventHandler(this.mAlartPriceTbx_TextChanged);
			this.mAlartPriceTbx.Leave += new System.EventHandler(this.mAlartPriceTbx_TextLeaved);
			this.mAlartPriceTbx.Enter += new System.EventHandler(this.mAlartPriceTbx_Enter);
			// 
			// mMeigaraDispTbx
			// 
			this.mMeigaraDispTbx.Location = new System.Drawing.Point(16, 24);
			this.mMeigaraDispTbx.Name = "mMeigaraDispTbx";
			this.mMeigaraDispTbx.ReadOnly = true;
			this.mMeigaraDispTbx.Size = new System.Drawing.Size(200, 19);
			this.mMeigaraDispTbx.TabIndex = 0;
			this.mMeigaraDispTbx.TabStop = false;
			this.mMeigaraDispTbx.Text = "";
			// 
			// mSpread
			// 
			this.mSpread.Location = new System.Drawing.Point(16, 16);
			this.mSpread.Name = "mSpread";
			this.mSpread.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mSpread.OcxState")));
			this.mSpread.Size = new System.Drawing.Size(408, 168);
			this.mSpread.TabIndex = 7;
			this.mSpread.LeaveRow += new AxFPSpread._DSpreadEvents_LeaveRowEventHandler(this.mSpread_LeaveRow);
			this.mSpread.MouseUpEvent += new AxFPSpread._DSpreadEvents_MouseUpEventHandler(this.SpreadMouseup);
			this.mSpread.DblClick += new AxFPSpread._DSpreadEvents_DblClickEventHandler(this.mSpread_DblClick);
			this.mSpread.KeyUpEvent += new AxFPSpread._DSpreadEvents_KeyUpEventHandler(this.SpreadKeyup);
			this.mSpread.KeyDownEvent += new AxFPSpread._DSpreadEvents_KeyDownEventHandler(this.mSpread_KeyDownEvent);
			// 
			// DPfTickerSetUpInfo
			// 
			this.AcceptButton = this.mOKBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.mCancleBtn;
			this.ClientSize = new System.Drawing.Size(528, 333);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mSpread,
																		  this.mMeigaraChoiceGrp,
																		  this.mNewsGrp,
																		  this.mCancleBtn,
																		  this.mOKBtn,
																		  this.mMeigaraMoveDownBtn,
																		  this.mMeigaraMoveUpBtn,
																		  this.mMeigaraDeleteBtn,
																		  this.mMeigaraChangeBtn,
																		  this.mMeigaraAddBtn});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfTickerSetUpInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ティッカー設定";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DPfTickerSetUpInfo_KeyDown);
			this.mNewsGrp.ResumeLayout(false);
			this.mMeigaraChoiceGrp.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mSpread)).EndInit();
			this.ResumeLayout(false);

		}

		private void GetTickerSetupInfoList()
		{
			DPfTickerSetupInfo			SetupDB = new DPfTickerSetupInfo();		

			// Entries beyond the cap are dropped: with 13 saved entries, RemoveRange(10, 3) keeps
			// the first ten.
			this.mTickerSetupInfoList = SetupDB.CreateTickerSetupItem(DPfTickerSetupInfo.TABLE.TICKER_ENTRY);
			if (mTickerSetupInfoList.Count > DPfTickerSetUpInfo.MAX_INDEX_NUMBER) {
				int num = mTickerSetupInfoList.Count - DPfTickerSetUpInfo.MAX_INDEX_NUMBER;
				mTickerSetupInfoList.RemoveRange(DPfTickerSetUpInfo.MAX_INDEX_NUMBER, num);
				mTickerSetupInfoList.TrimToSize();
			}
		}

		private void GetNewsSetupInfo()
		{
			// The buffer supplies the saved choices; they are copied to fields so
			// DisplayNewsSetupInfo can override the genre by rights before the controls are set.
			this.mNewsDataBuffer = new DPfTickerNewsInfoDataBuffer();
			this.mNewsChoice	 = this.mNewsDataBuffer.NewsChoice;
			this.mGenreChoice	 = this.mNewsDataBuffer.GenreChoice;
		}

		private void SetTickerSetupInfoList()
		{
			DPfTickerSetupInfo			SetupDB = new DPfTickerSetupInfo();

			// Hands the whole list, in its current order, to the store in a single call.
			SetupDB.InsertTickerSetupItem(mTickerSetupInfoList);
		}


		private void SetNewsSetupInfo()
		{
			bool NewsChoice	 = false;
			DPfTickerNewsInfoDataBuffer.NEWS_GENRE GenreChoice = DPfTickerNewsInfoDataBuffer.NEWS_GENRE.NEWS;

			// The genre defaults to NEWS and becomes SIKYOU only when that radio is checked; a
			// hidden, unchecked pair therefore saves NEWS.
			if (this.mNewsDisplayChb.Checked == true)					NewsChoice	= true;
			if (this.mShikyouRbx.Checked == true)						GenreChoice	= DPfTickerNewsInfoDataBuffer.NEWS_GENRE.SIKYOU;

			mNewsDataBuffer.SetNewsDisplayData(NewsChoice, GenreChoice);

		}
		

		private void DoChanged()
		{
			ChangedFlag = true;
		}

		private void ChangeCurrentIndexNum(int index)
		{
			this.mSelectedIndexNumber = index;
			// Repaints only the detail panel; the buttons and grid are left as they are.
			DisplayTickerSetupInfo(index);
		}


		private void SlideActiveRowDownOnSpread()
		{
			// Painting is suspended while Row, Col and Action are changed, then the cell in column
			// 1 one row down is made active.
			mSpread.ReDraw = false;
			mSpread.Row = mSpread.ActiveRow + 1;
			mSpread.Col = 1;
			mSpread.Action = FPSpread.ActionConstants.ActionActiveCell;
			mSpread.ReDraw = true;
		}


		private void SlideActiveRowUpOnSpread()
		{
			// Same as the downward slide but to the row above; callers check the bounds first.
			mSpread.ReDraw = false;
			mSpread.Row = mSpread.ActiveRow - 1;
			mSpread.Col = 1;
			mSpread.Action = FPSpread.ActionConstants.ActionActiveCell;
			mSpread.ReDraw = true;
		}


		/// <summary>
		/// Runs on every text change of the price box: it checks the typed text and mirrors it into
		/// grid column 2, but leaves the list entry alone, which GetUserConfigAlartPrice updates
		/// later.
		/// </summary>
		private void GetUserTypedAlartPrice(int index)
		{
			if (index < 0 || index >= mTickerSetupInfoList.Count)  return;

			mOKBtn.Enabled = true;
			mSpread.Row = mSpread.ActiveRow;
			mSpread.Col = 1;
			// Only a row whose name cell has text is validated; an empty row leaves the box text
			// unchecked.
			if (mSpread.Text != "" ) {              
				bool flag = true;
				string price = this.mAlartPriceTbx.Text.Trim();
				
				// Non-numeric text disables OK and selects the whole box text so the next
				// keystroke replaces it.
				if (IsDigitString(price, price.Length) == false) {
					this.mOKBtn.Enabled = false;
					DialogResult result = DSystemStatus.Instance.ShowMessage( 
						"アラート設定:\n数値を入力して下さい。",
						Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.mAlartPriceTbx.SelectionStart = 0;
					this.mAlartPriceTbx.SelectionLength = price.Length;
				} else {
					DPfTickerSetupInfo.TickerMeigara  data;
					data = (DPfTickerSetupInfo.TickerMeigara)this.mTickerSetupInfoList[index];
					short decimals = GetDecimals(data.StockCode);

					// A price with more decimals than the instrument allows also disables OK; the
					// message differs for instruments with no decimals.
					if (IsDecimalPplaces(price, price.Length, decimals) == false) {
						this.mOKBtn.Enabled = false;
						this.mSpread.Col = 1;
						string stockname = this.mSpread.Text;

						if (decimals == 0) {
							DialogResult result = DSystemStatus.Instance.ShowMessage( 
								"アラート設定:\n" + stockname + "\n\n小数は無効です。",
								Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						} else {
							DialogResult result = DSystemStatus.Instance.ShowMessage( 
								"アラート設定:\n" + stockname + "\n\n小数点" + decimals + "位までが有効です。",
								Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}				
						this.mAlartPriceTbx.SelectionStart = 0;
						this.mAlartPriceTbx.SelectionLength = price.Length;
					} else if (flag == true) {
						this.mSpread.Col = 2;
						// The cell's float precision is set before the text so the grid shows the
						// instrument's decimal places.
						this.mSpread.TypeFloatDecimalPlaces = GetDecimals(data.StockCode);
						this.mSpread.Text = price;
					}
				}
			}
		}


		/// <summary>
		/// Accepts digits with at most one point and at most dp digits after it. Example: "12.345"
		/// with dp 2 counts 3 and 4 as places one and two, then 5 as the third, and returns false;
		/// "1.2.3" fails at the second point.
		/// </summary>
		private bool IsDecimalPplaces(string s, int len, short dp)
		{
			bool point = false;
			int	 decimalplace	= 0;
			for (int i = 0; i < len; i++) {
				if(char.IsDigit(s, i) == false) {
					if(s[i].ToString() != "." || point == true) return false;
					else point = true;
				}
				else if(point == true) {
					decimalplace++;
					if (decimalplace > dp) return false;
				}
			}
			return true;
		}
		


		/// <summary>
		/// Same scan as IsDecimalPplaces without the place count; an empty string has no characters
		/// and returns true.
		/// </summary>
		private bool IsDigitString(string s, int len)
		{
			bool point = false;

			for (int i = 0; i < len; i++) {
				if (char.IsDigit(s, i) == false) {
					if (s[i].ToString() != "." || point == true) return false;
					else    point = true;
				}
			}
			return true;
		}




		private void GetUserConfigAlartPrice(int index)
		{
			if (index >= 0 && index < mTickerSetupInfoList.Count) {
				string price = this.mAlartPriceTbx.Text.Trim();
				DPfTickerSetupInfo.TickerMeigara data;
				data = (DPfTickerSetupInfo.TickerMeigara)this.mTickerSetupInfoList[index];

				//*****数値文字列のチェック
				if (price != "" ) {
					// Any text that fails to parse or overflows becomes 0, which ChkTicSet treats
					// as no alert price. Parsed values are rounded to the instrument's decimal
					// places.
					double temp = 0;
					try {
						temp = double.Parse(price);
						// Rounding uses the instrument's places: "10.126" with two places is
						// stored as 10.13.
						temp = System.Math.Round(temp, GetDecimals(data.StockCode));
					} 
					catch (System.FormatException) {
						temp = 0;
					}
					catch (System.OverflowException) {
						temp = 0;
					}
					data.AlartPrice = temp;
				} else {
					data.AlartPrice = 0;
				}
			}
		}
		private void GetUserConfigAlartSetup(int index)
		{
			// The combo index is stored as-is: 0, 1 and 2 are the three items in the order they
			// were added.
			int alartSetup = this.mAlartInfoCbx.SelectedIndex;
			if (index >= 0 && index < mTickerSetupInfoList.Count) {
				DPfTickerSetupInfo.TickerMeigara data;
				data = (DPfTickerSetupInfo.TickerMeigara)this.mTickerSetupInfoList[index];
				// TickerMeigara is a reference type, so changing the cast item changes the list
				// entry itself.
				data.AlertType = alartSetup;
			}
		}

		private void DisplayTickerSetupInfo(int index)
		{
			// An out-of-range index, such as an empty row or an empty list, blanks all three
			// detail fields.
			if (index < 0 || index >= mTickerSetupInfoList.Count)  {
				this.mMeigaraDispTbx.Text	 = "";
				this.mAlartPriceTbx.Text	 = "";
				this.mAlartInfoCbx.Text		 = "";
			} else {
				DPfTickerSetupInfo.TickerMeigara data;
                data = (DPfTickerSetupInfo.TickerMeigara)mTickerSetupInfoList[index];

				this.mMeigaraDispTbx.Text = data.StockName + " " + ContractMonthFormat(data);
				// Setting the box text raises TextChanged, which rechecks the price and rewrites
				// grid column 2.
				this.mAlartPriceTbx.Text  = FormatDecimals(data.AlartPrice, GetDecimals(data.StockCode));
				this.mAlartInfoCbx.Text   = ConvertSetupInfoToString(data.AlertType);
			}
		}


		/// <summary>
		/// Maps an alert type 0 to 2 onto the matching combo item text; any other value yields a
		/// fixed fallback string.
		/// </summary>
		private string ConvertSetupInfoToString(int index)
		{
			if (index == 0)			return this.mAlartInfoCbx.Items[0].ToString();
			else if(index == 1)		return this.mAlartInfoCbx.Items[1].ToString();
			else if(index == 2)		return this.mAlartInfoCbx.Items[2].ToString();
			else return "バグです。何でしょうか？";
		}



		private void DisplayTickerSetupInfoToSpead()
		{
			// Clears the whole block of rows 1 to 10 and columns 1 to 3 first, so rows freed by a
			// delete or a move show empty.
			mSpread.ReDraw = false;
			mSpread.BlockMode = true;
			mSpread.Col = 1;
			mSpread.Col2 = DPfTickerSetUpInfo.SPREAD_MAX_COL;
			mSpread.Row = 1;
			mSpread.Row2 = DPfTickerSetUpInfo.MAX_INDEX_NUMBER;
			mSpread.Action = FPSpread.ActionConstants.ActionClear;
			mSpread.BlockMode = false;


			int index = 1;
			// Entries fill rows from 1 in list order, and every cell gets a blank border.
			foreach (DPfTickerSetupInfo.TickerMeigara data in mTickerSetupInfoList) {

				mSpread.Row = index;
				for (int i = 1; i <= DPfTickerSetUpInfo.SPREAD_MAX_COL; i++) {
					mSpread.Col = i;
					if(i == 1)		mSpread.Text = data.StockName + " " + ContractMonthFormat(data);
					else if(i == 2){
						mSpread.TypeFloatDecimalPlaces = GetDecimals(data.StockCode);
						// The price goes in as raw ToString text; the cell's float decimal places,
						// set just before, control what is shown.
						mSpread.Text = data.AlartPrice.ToString();
					}
					else			mSpread.Text = ConvertSetupInfoToString(data.AlertType);

					mSpread.BlockMode = true;
					mSpread.CellBorderStyle = FPSpread.CellBorderStyleConstants.CellBorderStyleBlank;
					mSpread.Action = FPSpread.ActionConstants.ActionSetCellBorder;
					mSpread.BlockMode = false;
				}
				index++;
			}
			mSpread.ReDraw = true;
		}

		
		/// <summary>
		/// Repaints one grid row from list index, at row index+1; an empty list or an index out of
		/// range does nothing.
		/// </summary>
		private void DisplayTickerSetupInfoToSpeadSpecial(int index)
		{
			int size = mTickerSetupInfoList.Count;
			if (size == 0) return;

			if (index < 0 || index >= size) return;

			DPfTickerSetupInfo.TickerMeigara data;
			data = (DPfTickerSetupInfo.TickerMeigara)mTickerSetupInfoList[index];
			mSpread.Row = index + 1;
			mSpread.Col = 1;
            mSpread.Text = data.StockName + " " + ContractMonthFormat(data);
			mSpread.Col = 2;
			mSpread.TypeFloatDecimalPlaces = GetDecimals(data.StockCode);
			mSpread.Text = data.AlartPrice.ToString();
			mSpread.Col = 3;
			mSpread.Text = ConvertSetupInfoToString(data.AlertType);
		}


		private void DisplayNewsSetupInfo()
		{
			// Bits 7 and 8 of UserLevel_1 decide which news controls stay: both set hides the
			// whole group, one set hides one genre radio.
			int rights = ((DPfSystemStatus)DSystemStatus.Instance).UserLevel_1;

			mNewsGrp.Visible        = true;
			mNewsDisplayChb.Enabled = true;
			mNewsDisplayChb.Visible = true;
			mNewsRbx.Enabled        = true;
			mNewsRbx.Visible        = true;
			mShikyouRbx.Enabled     = true;
			mShikyouRbx.Visible     = true;

			// With both bits set the group is hidden and the genre forced to SIKYOU; the checkbox
			// below still takes its checked state from mNewsChoice.
			if (((rights & 128)>>7 == 1) && ((rights & 256)>>8 == 1))
			{
				mNewsGrp.Visible        = false;
				mNewsDisplayChb.Enabled = false;
				mNewsDisplayChb.Visible = false;
				mNewsDisplayChb.Checked = false;
				mNewsRbx.Enabled        = false;
				mNewsRbx.Visible        = false;
				mNewsRbx.Checked        = false;
				mShikyouRbx.Enabled     = false;
				mShikyouRbx.Visible     = false;
				mShikyouRbx.Checked     = false;
				// The forced genre replaces the saved one, so the radios below are checked from
				// the rights rather than from the store.
				mGenreChoice            = DPfTickerNewsInfoDataBuffer.NEWS_GENRE.SIKYOU;
			}else{

				if ((rights & 128)>>7 == 1)
				{
					mNewsRbx.Enabled = false;
					mNewsRbx.Visible = false;
					mNewsRbx.Checked = false;
					mGenreChoice     = DPfTickerNewsInfoDataBuffer.NEWS_GENRE.SIKYOU;
				}
				if ((rights & 256)>>8 == 1)
				{
					mShikyouRbx.Enabled = false;
					mShikyouRbx.Visible = false;
					mShikyouRbx.Checked = false;
					mGenreChoice        = DPfTickerNewsInfoDataBuffer.NEWS_GENRE.NEWS;
				}			
			}
		

			// Checking these controls raises their CheckedChanged handlers, which mark the form
			// changed; the constructor resets the flag after this runs.
			if (mNewsChoice == true)							this.mNewsDisplayChb.Checked = true;
			else												this.mNewsDisplayChb.Checked = false;

			if (mGenreChoice == DPfTickerNewsInfoDataBuffer.NEWS_GENRE.NEWS)	this.mNewsRbx.Checked = true;
			else												this.mShikyouRbx.Checked = true;


			// The genre radios are usable only while news display is checked, the same rule the
			// checkbox handler applies.
			if (this.mNewsDisplayChb.Checked == true) {
				this.mNewsRbx.Enabled = true;
				this.mShikyouRbx.Enabled = true;
			} else {
				this.mNewsRbx.Enabled = false;
				this.mShikyouRbx.Enabled = false;
			}

		}


		/// <summary>
		/// Status 0 also repaints the whole grid from the list; any other value refreshes only the
		/// buttons and the detail panel.
		/// </summary>
		private void RefreshCurrentView(int status)
		{
			ChangeAddButtonStatus();
			// Runs before the up/down and detail refresh because it resets the selected index to 0
			// when the list is empty.
			ChangeChgDelButtonStatus();
			ChangeUpDownButtonStatus();
			DisplayTickerSetupInfo(mSelectedIndexNumber);
			if (status == 0)	DisplayTickerSetupInfoToSpead();
		}

		private void ChangeAddButtonStatus()
		{
			if (this.mTickerSetupInfoList.Count < DPfTickerSetUpInfo.MAX_INDEX_NUMBER )		this.mMeigaraAddBtn.Enabled = true;
			else
																							this.mMeigaraAddBtn.Enabled = false;
		}

		private void ChangeChgDelButtonStatus()
		{
			// With no entries there is nothing to change, delete or edit, so those buttons and the
			// detail group are disabled.
			if (this.mTickerSetupInfoList.Count == 0) {
				this.mSelectedIndexNumber = 0;
				this.mMeigaraChangeBtn.Enabled = false;
				this.mMeigaraDeleteBtn.Enabled = false;
												this.mMeigaraChoiceGrp.Enabled = false;
			} else {
				this.mMeigaraChangeBtn.Enabled = true;
				this.mMeigaraDeleteBtn.Enabled = true;
												this.mMeigaraChoiceGrp.Enabled = true;
			}
		}
		
		private void ChangeUpDownButtonStatus()
		{
			// Example with 3 entries: index 0 disables Up, index 2 disables Down, index 1 enables
			// both; an empty list disables Down.
			if (mSelectedIndexNumber == 0)										this.mMeigaraMoveUpBtn.Enabled = false;
			else																this.mMeigaraMoveUpBtn.Enabled = true;
			if (mSelectedIndexNumber == mTickerSetupInfoList.Count-1 ||	mTickerSetupInfoList.Count == 0)			
																				this.mMeigaraMoveDownBtn.Enabled = false;
			else																this.mMeigaraMoveDownBtn.Enabled = true;
		}

		private void ChangeUpDownButtonStatusOverCount()
		{
			// Used when an empty grid row is selected. Only the Add button line depends on the
			// count; the other buttons, the detail group and the detail refresh run on every call.
			if (mTickerSetupInfoList.Count == DPfTickerSetUpInfo.MAX_INDEX_NUMBER )	this.mMeigaraAddBtn.Enabled = false;
																				this.mMeigaraChangeBtn.Enabled = false;
																				this.mMeigaraDeleteBtn.Enabled = false;																			
																				this.mMeigaraMoveUpBtn.Enabled = false;
																				this.mMeigaraMoveDownBtn.Enabled = false;
																				this.mMeigaraChoiceGrp.Enabled = false;
																				// The selected index is past the last entry here, so
																				// this blanks the detail fields.
																				DisplayTickerSetupInfo(mSelectedIndexNumber);
		}

		private string ContractMonthFormat(DPfTickerSetupInfo.TickerMeigara data)
		{
			// A normal entry shows its formatted contract month; the near and far linked cases
			// show fixed labels, and any other status shows nothing.
			switch(data.PeriodStatus)
			{
				case DPfTickerSetupInfo.TickerMeigara.PERIOD_STATUS.NORMAL:
					return data.ContractMonthFormat().Trim();
				case DPfTickerSetupInfo.TickerMeigara.PERIOD_STATUS.NEAR:
					return "期近つなぎ";
				case DPfTickerSetupInfo.TickerMeigara.PERIOD_STATUS.FAR:
					return "先限つなぎ";
				default:
					return "";
			}
		}

		private void InsertMeigaraAtLastIndex(DPfTickerGenreChoice genre)
		{
			DPfTickerSetupInfo.TickerMeigara data = new DPfTickerSetupInfo.TickerMeigara();
			data.StockCode			= genre.StockCode;
			data.StockName			= genre.StockName;
			data.TradeType			= genre.TradeType;
			data.ContractMonth		= genre.ContractMonthName;
			data.ContractMonthIndex	= genre.ContractMonthIndex;
			data.PeriodStatus		= genre.PeriodStatus;
			// A new entry starts with no alert price and alert type 0.
			data.AlartPrice			= 0;
			data.AlertType			= 0;

			mTickerSetupInfoList.Add(data);
		}


		/// <summary>
		/// Overwrites the selected entry in place, so its list position stays the same; the alert
		/// price and type are reset to 0 along with the instrument.
		/// </summary>
		private void UpdateMeigaraAtSelectedIndex(DPfTickerGenreChoice genre, DPfTickerSetupInfo.TickerMeigara data)
		{
			if (data == null) return;

			data.StockCode			= genre.StockCode;
			data.StockName			= genre.StockName;
			data.TradeType			= genre.TradeType;
			data.ContractMonth		= genre.ContractMonthName;
			data.ContractMonthIndex	= genre.ContractMonthIndex;
			data.PeriodStatus		= genre.PeriodStatus;
			data.AlartPrice			= 0;
			data.AlertType			= 0;
		}



		private void mMeigaraAddBtn_Click(object sender, System.EventArgs e)
		{
			AddStockCode();
		}

		private void AddStockCode()
		{
			// A null argument opens the chooser for a new instrument; AddMeigaraFlag reports
			// whether one was picked.
			DPfTickerGenreChoice	dlg = new DPfTickerGenreChoice(null);
			dlg.ShowDialog();
			if (dlg.AddMeigaraFlag == true) {
				DoChanged();
				InsertMeigaraAtLastIndex(dlg);
				// After the add, Count is the one-based grid row of the new entry, and Count-1 is
				// its list index.
				int index = mTickerSetupInfoList.Count;
				mSpread.ReDraw = false;
				mSpread.Row = index;
				mSpread.Col = 1;
				mSpread.Action = FPSpread.ActionConstants.ActionActiveCell;
				mSpread.ReDraw = true;
				this.mSelectedIndexNumber = index-1;
				RefreshCurrentView(0);
			}
		}


		private void mMeigaraChangeBtn_Click(object sender, System.EventArgs e)
		{
			ChgStockCode();
		}


		private void ChgStockCode()
		{
			DPfTickerSetupInfo.TickerMeigara  oldData;
			// Assumes the list is not empty, which holds because the Change button is disabled for
			// an empty list and a double-click reaches here only on a row with text.
			oldData = (DPfTickerSetupInfo.TickerMeigara)this.mTickerSetupInfoList[this.mSelectedIndexNumber];

			DPfTickerGenreChoice	dlg = new DPfTickerGenreChoice(oldData);
			dlg.ShowDialog();
			if (dlg.AddMeigaraFlag == true) {
				DoChanged();
				UpdateMeigaraAtSelectedIndex(dlg, oldData);
				RefreshCurrentView(0);
			}
		}

		private void mMeigaraDeleteBtn_Click(object sender, System.EventArgs e)
		{
			DialogResult result = DSystemStatus.Instance.ShowMessage( 
				"ティッカー設定:\n削除してよろしいですか？",
				Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

			if(result == DialogResult.Yes) {
				DoChanged();
				// Example with 3 entries and index 2 selected: after removal Count is 2, so the
				// index drops to 1 and the active row moves up one.
				if (mTickerSetupInfoList.Count > 0) mTickerSetupInfoList.RemoveAt(mSelectedIndexNumber);
				if (mSelectedIndexNumber >= mTickerSetupInfoList.Count && mSelectedIndexNumber != 0) {
					mSelectedIndexNumber--;
					SlideActiveRowUpOnSpread();
				}
				RefreshCurrentView(0);
			} 
	
		}

		private void mMeigaraMoveUpBtn_Click(object sender, System.EventArgs e)
		{
			if (mSelectedIndexNumber > 0) {
				DoChanged();
				DPfTickerSetupInfo.TickerMeigara data;
				// The entry is swapped with its neighbour by removing it and inserting it one
				// place earlier.
				data = (DPfTickerSetupInfo.TickerMeigara)this.mTickerSetupInfoList[this.mSelectedIndexNumber];
				this.mTickerSetupInfoList.RemoveAt(this.mSelectedIndexNumber);
				this.mTickerSetupInfoList.Insert(this.mSelectedIndexNumber-1, data);
				// Both affected rows are repainted from the list; index 3 repaints rows 3 and 4.
				DisplayTickerSetupInfoToSpeadSpecial(this.mSelectedIndexNumber-1);
				DisplayTickerSetupInfoToSpeadSpecial(this.mSelectedIndexNumber);
				// The assignment inside the argument moves the selection to the entry's new index
				// before the detail panel is refreshed.
				DisplayTickerSetupInfo(this.mSelectedIndexNumber = (this.mSelectedIndexNumber - 1));
				SlideActiveRowUpOnSpread();
			}
			ChangeUpDownButtonStatus();
		}

		private void mMeigaraMoveDownBtn_Click(object sender, System.EventArgs e)
		{
			if (mSelectedIndexNumber < mTickerSetupInfoList.Count - 1) {
				DoChanged();
				DPfTickerSetupInfo.TickerMeigara data;
				// Mirror of moving up: the entry is reinserted one place later and both rows are
				// repainted.
				data = (DPfTickerSetupInfo.TickerMeigara)this.mTickerSetupInfoList[this.mSelectedIndexNumber];
				this.mTickerSetupInfoList.RemoveAt(this.mSelectedIndexNumber);
				this.mTickerSetupInfoList.Insert(this.mSelectedIndexNumber+1, data);
				DisplayTickerSetupInfoToSpeadSpecial(this.mSelectedIndexNumber);
				DisplayTickerSetupInfoToSpeadSpecial(this.mSelectedIndexNumber+1);
				DisplayTickerSetupInfo(this.mSelectedIndexNumber = (this.mSelectedIndexNumber + 1));
				SlideActiveRowDownOnSpread();
			}
			ChangeUpDownButtonStatus();
		}

		private void mOKBtn_Click(object sender, System.EventArgs e)
		{
			if (ChangedFlag == false) {
				// Nothing was edited, so the dialog closes as Cancel and nothing is saved.
				DialogResult = DialogResult.Cancel;
				return;
			}

			// Commits the text still in the price box, which has not lost focus yet, before the
			// check.
			GetUserConfigAlartPrice(mSelectedIndexNumber);

			if (ChkTicSet() == false) {							// 入力値チェック、NGならリターン
				// None keeps the dialog open; only a saved change closes it with OK.
				this.DialogResult = DialogResult.None;
				return;
			}

			DialogResult result = DSystemStatus.Instance.ShowMessage(	
				"ティッカー設定:\nティッカー設定を変更してよろしいですか？",
				Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);			//  設定確認ダイアログ

			if(result == DialogResult.Yes) {
				// The store is written before the news settings; both happen only after the user
				// confirms.
				this.Cursor = Cursors.WaitCursor;
				SetTickerSetupInfoList();
				SetNewsSetupInfo();
				this.DialogResult = DialogResult.OK;
			}
			else {
				this.DialogResult = DialogResult.None;
				return;
			}
		}


		/// <summary>
		/// Scans entries in grid order and stops at the first bad one, showing one message. An
		/// entry with no instrument may not carry an alert price or type; an entry with an
		/// instrument may not have a type without a price, a price at or above 100000000000, or a
		/// price off its tick size.
		/// </summary>
		private bool ChkTicSet()						// ファイル書き込み前 入力値チェック
		{
			int index = 1;
			bool flag = false;

			foreach (DPfTickerSetupInfo.TickerMeigara data in mTickerSetupInfoList) {
				mSpread.Row = index;

				if (data.StockCode == "")
				{

					if (data.AlartPrice != 0)
					{
						//***** アラート価格が設定されていたら
						DialogResult result = DSystemStatus.Instance.ShowMessage( 
							"アラート設定:\n" + index.ToString() + "行目の銘柄を選択して下さい。",
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						flag = true;
						break;
					}
					if (data.AlertType != 0)
					{
						//***** アラートタイプが設定されていたら
						DialogResult result = DSystemStatus.Instance.ShowMessage(
							"アラート設定:\n" + index.ToString() + "行目の銘柄を選択して下さい。",
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						flag = true;
						break;
					}


					
				} 
				else
				{//*****銘柄コードが指定されていたら(銘柄コードが「空」でなかったら)


					if (data.AlartPrice == 0)
					{
						//*****アラート価格が指定されていない
						
						//***** アラートタイプが指定されていたらエラー
						if (data.AlertType != 0)
						{
							DialogResult result = DSystemStatus.Instance.ShowMessage( 
								"アラート設定:\n" + index.ToString() + "行目のアラート価格を入力するか、「設定しない」を選択して下さい。",
								Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							flag = true;
							break;
						}

					} else
					{
						//*****アラート価格が指定されていたら

						if (data.AlartPrice >= 100000000000){
							//***** アラート価格の桁数エラー
							DialogResult result = DSystemStatus.Instance.ShowMessage( 
								"アラート設定:\n" + index.ToString() + "行目のアラート価格の桁数が多すぎます。",
								Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							flag = true;
							break;
						}
						if (this.ChkIntervalWidth(data.StockCode, data.AlartPrice)== false) {
							//***** アラート価格の刻み幅エラー
						DialogResult result = DSystemStatus.Instance.ShowMessage( 
							"アラート設定:\n" + index.ToString() + "行目のアラート価格の刻み幅が違います。",
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							flag = true;
							break;
						}
					}

				}
				// A break skips this increment, so after the loop index is the one-based row of
				// the bad entry.
				index++;
			}

			if (flag == true) {
				// Example: if the third entry fails, row 3 column 1 becomes active and selected,
				// and the list index becomes 2.
				this.mSpread.Row = index;
				this.mSpread.Col = 1;
				this.mSpread.Action = FPSpread.ActionConstants.ActionActiveCell;
				this.mSpread.Row2 = index;
				this.mSpread.Col2 = 1;
				this.mSpread.Action = FPSpread.ActionConstants.ActionSelectBlock;
				this.mSelectedIndexNumber = index-1;
				RefreshCurrentView(0);
				return false;
			} else {
				return true;
			}			
		}

		/// <summary>
		/// Reads intervals_width for the instrument from STOCK_M; a null connection returns false,
		/// and a missing row or null width leaves the step at 0, so any price passes.
		/// </summary>
		private bool ChkIntervalWidth(string stockCode, double price)
		{
			double iw = 0;

			try {
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB()) {
					if (conn == null) return false;
					OleDbCommand		cmd = conn.CreateCommand();
					cmd.CommandText = "SELECT intervals_width FROM STOCK_M Where stock_code = ?" + " And delete_time Is Null ";
					cmd.Parameters.AddWithValue("@stock_code", stockCode ?? "");
					using (OleDbDataReader	 dataReader = cmd.ExecuteReader()) {
						if (dataReader.Read() && dataReader.IsDBNull(0) == false)
							iw = dataReader.GetDouble(0);
						dataReader.Close();
					}
					conn.Close();
				}
			} catch (OleDbException e) {
				DSystemStatus.Instance.ErrorExitSystem(e);
			} finally {
			}

			if (iw != 0) {
				// IEEERemainder rounds the quotient to the nearest whole number. Example: price
				// 1003 with step 5 gives 1003 - 5*201 = -2, which fails; 1005 gives 0 and passes.
				// The 0.0000001 margin absorbs floating-point error on decimal steps.
				double chk = System.Math.IEEERemainder(price, iw);
				if ((chk > 0 && chk > 0.0000001) 
					|| (chk < 0 && chk < -0.0000001)) {
					return false;
				}
			}
			return true;
		}

		private void mCancleBtn_Click(object sender, System.EventArgs e)
		{
		}

		private void mAlartInfoCbx_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Stores the chosen alert type on the selected entry, then repaints its row.
			DoChanged();
			GetUserConfigAlartSetup(mSelectedIndexNumber);
			DisplayTickerSetupInfoToSpeadSpecial(mSelectedIndexNumber);
		}

		private void mAlartPriceTbx_TextChanged(object sender, System.EventArgs e)
		{
			DoChanged();
			// Each keystroke is checked and mirrored to the grid; the list entry is updated only
			// when the box loses focus.
			GetUserTypedAlartPrice(mSelectedIndexNumber);
		}

		private void mAlartPriceTbx_TextLeaved(object sender, System.EventArgs e)
		{
			DoChanged();
			// Commits the parsed, rounded price, then repaints the row and reformats the box to
			// the instrument's decimals.
			GetUserConfigAlartPrice(mSelectedIndexNumber);
			DisplayTickerSetupInfoToSpeadSpecial(mSelectedIndexNumber);
			DisplayTickerSetupInfo(mSelectedIndexNumber);
		}

		private void mNewsDisplayChb_CheckedChanged(object sender, System.EventArgs e)
		{
			DoChanged();
			if (this.mNewsDisplayChb.Checked == true) {
				this.mNewsRbx.Enabled = true;
				this.mShikyouRbx.Enabled = true;
			} else {
				this.mNewsRbx.Enabled = false;
				this.mShikyouRbx.Enabled = false;
			}
		}

		private void mNewsRbx_CheckedChanged(object sender, System.EventArgs e)
		{
			DoChanged();
		}

		private void mShikyouRbx_CheckedChanged(object sender, System.EventArgs e)
		{
			DoChanged();
		}

		private void SpreadMouseup(object sender, AxFPSpread._DSpreadEvents_MouseUpEvent e)
		{
			mSpread.ReDraw = false;
			// The grid row is one-based, so the list index is ActiveRow - 1.
			int Index = mSpread.ActiveRow;
			mSpread.ReDraw = true;
			this.mSelectedIndexNumber = (Index-1);
			// A row past the last entry is an empty slot: with 4 entries, clicking row 6 selects
			// index 5, so editing is disabled and the detail fields are blanked.
			if (Index <= mTickerSetupInfoList.Count)		RefreshCurrentView(1);					
			else											ChangeUpDownButtonStatusOverCount();
		}

		private void SpreadKeyup(object sender, AxFPSpread._DSpreadEvents_KeyUpEvent e)
		{
			mSpread.ReDraw = false;
			// Same as the mouse-up handler, so arrow and other keys leave the buttons matching the
			// active row.
			int Index = mSpread.ActiveRow;
			mSpread.ReDraw = true;
			this.mSelectedIndexNumber = (Index-1);
			if (Index <= mTickerSetupInfoList.Count)		RefreshCurrentView(1);					
			else											ChangeUpDownButtonStatusOverCount();
		}

		private void mSpread_LeaveRow(object sender, AxFPSpread._DSpreadEvents_LeaveRowEvent e)
		{
		}

		private void mSpread_KeyDownEvent(object sender, AxFPSpread._DSpreadEvents_KeyDownEvent e)
		{
			// The key code is compared as text; 38 and 40 are the Up and Down arrow virtual keys.
			string keyCode = e.keyCode.ToString();
			if (keyCode == "38") {
				// When bit 4 of the modifier mask is set, the key is ignored.
				if ((e.shift & 4) == 4) return;
				mSpread.ReDraw = false;
				int Index = mSpread.ActiveRow;
				mSpread.ReDraw = true;
				// Up from the first row has nowhere to go.
				if (Index == 1)	 	return;
				// The entry above the active row has list index ActiveRow - 2.
				this.mSelectedIndexNumber = Index-2;
				if (Index < mTickerSetupInfoList.Count || Index-1 == mTickerSetupInfoList.Count) RefreshCurrentView(0);
				else	 ChangeUpDownButtonStatusOverCount();
			} else if (keyCode == "40") {
				if ((e.shift & 4) == 4) return;
				mSpread.ReDraw = false;
				int Index = mSpread.ActiveRow;
				mSpread.ReDraw = true;
				// Down from the last row of the grid is ignored.
				if (Index == DPfTickerSetUpInfo.MAX_INDEX_NUMBER)   return;
				// The entry below the active row has list index ActiveRow.
				this.mSelectedIndexNumber = Index;
				if (Index < mTickerSetupInfoList.Count)				RefreshCurrentView(0);
				else		 ChangeUpDownButtonStatusOverCount();
			}
		}

		private void mSpread_DblClick(object sender, AxFPSpread._DSpreadEvents_DblClickEvent e)
		{
			mSpread.Row = mSpread.ActiveRow;
			mSpread.Col = 1;
			// An empty name cell means an unused row, so a double-click adds an instrument;
			// otherwise it changes the one in that row.
			if (mSpread.Text == "" )	AddStockCode();
			else						ChgStockCode();
		}

		private void DPfTickerSetUpInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void mAlartPriceTbx_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Every key is blocked unless it is a digit, backspace (0x0008), or a single point
			// typed after at least one character.
			e.Handled = true;
			if(e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == 0x0008) 
				e.Handled = false;
			else if(e.KeyChar == '.' && mAlartPriceTbx.Text.IndexOf(".") == -1 && mAlartPriceTbx.SelectionStart > 0)
				e.Handled = false;
		}

		private void mAlartPriceTbx_Enter(object sender, System.EventArgs e)
		{
			// Selecting all on entry lets typed digits replace the shown price.
			this.mAlartPriceTbx.SelectAll();
		}

		private short GetDecimals(string stockCode)
		{
			// Returns the first match in STOCK_M display order; an unknown code gives 0 places.
			foreach(StockDecimals sd in this.mDecimalsList) {
				if(sd.StockCode == stockCode) {
					// A null PlacesOfDecimals string converts to 0.
					return Convert.ToInt16(sd.PlacesOfDecimals);
				}
			}
			return 0;
		}
		public struct StockDecimals
		{
			public string StockCode;
			/// <summary>
			/// Kept as text and converted by GetDecimals each time it is read.
			/// </summary>
			public string PlacesOfDecimals;
		}
		private ArrayList GetDecimalsList()
		{
			ArrayList stockDecimalsList = new ArrayList();
			try {			
				OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB();
				if (conn == null) return stockDecimalsList;
				OleDbCommand	cmd = conn.CreateCommand();
				cmd.CommandText = 
					"SELECT stock_code, places_of_decimals FROM STOCK_M WHERE (STOCK_M.delete_time Is null) ORDER BY STOCK_M.disp_order; ";
				OleDbDataReader  dataReader = cmd.ExecuteReader();
				while (dataReader.Read()) {
					// Rows without a stock code are skipped; a null decimal-places column leaves
					// the field null.
					if (dataReader.IsDBNull(0) == true) continue;
					StockDecimals sd;
					sd = new StockDecimals();
					if (dataReader.IsDBNull(0) == false) {
						sd.StockCode = dataReader.GetString(0);
					}
					if (dataReader.IsDBNull(1) == false) {
						sd.PlacesOfDecimals   = dataReader.GetInt32(1).ToString();
					}
					stockDecimalsList.Add(sd);
				}
				dataReader.Close();
				conn.Close();
				return stockDecimalsList;
			}catch {
				// Any failure returns the entries read so far, so instruments after that point are
				// formatted with 0 places.
				return stockDecimalsList;
			}					
		}
		private string FormatDecimals(double price, short decimals)
		{
			try {
				// Zero to seven places use the matching fixed-point format, which rounds; any
				// other count uses two. Example: 1234.5 with 2 gives "1234.50".
				switch(decimals) {
					case 0:
						return string.Format("{0:F0}", price);
					case 1:
						return string.Format("{0:F1}", price);
					case 2:
						return string.Format("{0:F2}", price);
					case 3:
						return string.Format("{0:F3}", price);
					case 4:
						return string.Format("{0:F4}", price);
					case 5:
						return string.Format("{0:F5}", price);
					case 6:
						return string.Format("{0:F6}", price);
					case 7:
						return string.Format("{0:F7}", price);
					default:
						return string.Format("{0:F2}", price);
				}
			} catch {
				return price.ToString();
			}
		}
	}			
}
