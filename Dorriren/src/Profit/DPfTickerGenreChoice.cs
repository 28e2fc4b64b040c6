/*
 * Shows a dialog where the user picks a market category, then an instrument in it, then either a
 * contract month or one of two continuous rows (near or far), and hands the choice back through
 * read-only properties. The constructor loads the category/instrument/month tree into mDataList
 * and fills the controls, optionally restoring an existing ticker entry. Picking a category fills
 * the instrument list and selects its first row, which in turn fills the month list, so control
 * rows map back into mDataList through mBunrui and mMeigara. OK copies the current rows into the
 * return fields and sets AddMeigaraFlag only when the choice is complete; Cancel closes with the
 * flag false.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// 銘柄と限月を選択するコンボボックスを表示する
	/// </summary>
	public class DPfTickerGenreChoice : System.Windows.Forms.Form
	{
		/// <summary>
		/// Number of continuous rows (near and far) that FindGengetsuFromList puts before the real
		/// months; subtracting it from a month-list row gives the index into GengetsuList.
		/// </summary>
		private const int				KIJIKA_KISAKI					= 2;
		/// <summary>
		/// Result for row 0, the near continuous row, after subtracting KIJIKA_KISAKI.
		/// </summary>
		private const int				KIJIKA							= -2;
		/// <summary>
		/// Result for row 1, the far continuous row, after subtracting KIJIKA_KISAKI.
		/// </summary>
		private const int				KISAKI							= -1;
		private System.Windows.Forms.ComboBox mGenreCmb;
		private System.Windows.Forms.Label mGenreLbl;
		private System.Windows.Forms.ListBox mMeigaraLbx;
		private System.Windows.Forms.ListBox mGengetsuLbx;
		private System.Windows.Forms.Label mMeigaraLbl;
		private System.Windows.Forms.Label mGengetsuLbl;
		private System.Windows.Forms.Button mOkBtn;
		private System.Windows.Forms.Button mCancleBtn;

		//返却用
		private string mStockCode;
		private string mStockName;
		private DTradeType mTradeType;
		private string mContractMonthName;
		private int mContractMonthIndex;
		/// <summary>
		/// Stays false unless OK accepts a complete choice; the other return properties only
		/// describe a chosen item when this is true.
		/// </summary>
		private bool mAddMeigaraFlag = false;
		public bool AddMeigaraFlag
		{
			get
			{
				return mAddMeigaraFlag;
			}
		}
		public string StockCode
		{
			get
			{
				return mStockCode ;
			}
		}
		public string StockName
		{
			get
			{
				return mStockName;
			}
		}
		public DTradeType TradeType
		{
			get
			{
				return mTradeType;
			}
		}
		public string ContractMonthName
		{
			get
			{
				return mContractMonthName;
			}
		}
		/// <summary>
		/// 1 for the near continuous row, the month count for the far row, 0 for a specific month,
		/// as set by FindReturnedItem or copied from the restored entry.
		/// </summary>
		public int ContractMonthIndex
		{
			get
			{
				return mContractMonthIndex;
			}
		}
		/// <summary>
		/// NEAR, FAR or NORMAL depending on which kind of month row was chosen; NORMAL until a
		/// selection or a restored entry sets it.
		/// </summary>
		private DPfTickerSetupInfo.TickerMeigara.PERIOD_STATUS mPeriodStatus = DPfTickerSetupInfo.TickerMeigara.PERIOD_STATUS.NORMAL;
		public DPfTickerSetupInfo.TickerMeigara.PERIOD_STATUS PeriodStatus
		{
			get
			{
				return mPeriodStatus;
			}
		}

		// 銘柄一覧
		private ArrayList mDataList = new ArrayList();

		// 選択状態保存エリア
		private DTickerMeigaraInfoDataBuffer.Bunrui			mBunrui		= new DTickerMeigaraInfoDataBuffer.Bunrui();
		/// <summary>
		/// mBunrui is the category last loaded by FindMeigaraFromList and is what the instrument
		/// handler indexes into, so it must be set before an instrument row is selected; mMeigara
		/// and mGengetsu are overwritten by the lookups below.
		/// </summary>
		private DTickerMeigaraInfoDataBuffer.Meigara		mMeigara	= new DTickerMeigaraInfoDataBuffer.Meigara();
		private DTickerMeigaraInfoDataBuffer.Gengetsu		mGengetsu	= new DTickerMeigaraInfoDataBuffer.Gengetsu();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		
		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		/*						コンストラクタ						*/
		/*			引数の銘柄情報を反映させた画面を表示する		*/
		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		public DPfTickerGenreChoice(DPfTickerSetupInfo.TickerMeigara tickerMeigara)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// In the forex service the month column is hidden when the main view reports no
			// contract data; for other services it is shown. Only visibility changes, the list is
			// still filled.
			if(((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX && ChkContractExist()==false)
			{
				mGengetsuLbl.Visible = false;	// 限月表示非表示
				mGengetsuLbx.Visible = false;	// 限月表示非表示
			}
			else
			{
				mGengetsuLbl.Visible = true;	// 限月表示非表示
				mGengetsuLbx.Visible = true;	// 限月表示非表示	
			}


			// 銘柄一覧取得
			DTickerMeigaraInfoDataBuffer data = new DTickerMeigaraInfoDataBuffer();
			// Must be loaded before MakeDisplayItems, since every control row is resolved against
			// this list.
			mDataList = data.GetMeigaraInfoList;

			// 表示項目作成
			if ( tickerMeigara == null )
			{
				// With no entry to restore, the first category, instrument and month end up
				// selected through the change handlers.
				MakeDisplayItems();
			}
			else
			{
				MakeDisplayItems(tickerMeigara);
			}
		}
		/*****************************************************************/



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mGenreCmb = new System.Windows.Forms.ComboBox();
			this.mGenreLbl = new System.Windows.Forms.Label();
			this.mMeigaraLbx = new System.Windows.Forms.ListBox();
			this.mGengetsuLbx = new System.Windows.Forms.ListBox();
			this.mMeigaraLbl = new System.Windows.Forms.Label();
			this.mGengetsuLbl = new System.Windows.Forms.Label();
			this.mOkBtn = new System.Windows.Forms.Button();
			this.mCancleBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mGenreCmb
			// 
			this.mGenreCmb.Cursor = System.Windows.Forms.Cursors.Default;
			this.mGenreCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mGenreCmb.Location = new System.Drawing.Point(48, 16);
			this.mGenreCmb.Name = "mGenreCmb";
			this.mGenreCmb.Size = new System.Drawing.Size(184, 20);
			this.mGenreCmb.TabIndex = 0;
			this.mGenreCmb.SelectedIndexChanged += new System.EventHandler(this.mGenreCmb_SelectedIndexChanged);
			// 
			// mGenreLbl
			// 
			this.mGenreLbl.Location = new System.Drawing.Point(8, 16);
			this.mGenreLbl.Name = "mGenreLbl";
			this.mGenreLbl.Size = new System.Drawing.Size(40, 16);
			this.mGenreLbl.TabIndex = 1;
			this.mGenreLbl.Text = "分類：";
			this.mGenreLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mMeigaraLbx
			// 
			this.mMeigaraLbx.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.mMeigaraLbx.ItemHeight = 12;
			this.mMeigaraLbx.Location = new System.Drawing.Point(8, 64);
			this.mMeigaraLbx.Name = "mMeigaraLbx";
			this.mMeigaraLbx.Size = new System.Drawing.Size(200, 196);
			this.mMeigaraLbx.TabIndex = 2;
			this.mMeigaraLbx.SelectedIndexChanged += new System.EventHandler(this.mMeigaraLbx_SelectedIndexChanged);
			// 
			// mGengetsuLbx
			// 
			this.mGengetsuLbx.ItemHeight = 12;
			this.mGengetsuLbx.Location = new System.Drawing.Point(216, 64);
			this.mGengetsuLbx.Name = "mGengetsuLbx";
			this.mGengetsuLbx.Size = new System.Drawing.Size(80, 136);
			this.mGengetsuLbx.TabIndex = 3;
			// 
			// mMeigaraLbl
			// 
			this.mMeigaraLbl.Location = new System.Drawing.Point(16, 48);
			this.mMeigaraLbl.Name = "mMeigaraLbl";
			this.mMeigaraLbl.Size = new System.Drawing.Size(100, 16);
			this.mMeigaraLbl.TabIndex = 4;
			this.mMeigaraLbl.Text = "銘柄";
			// 
			// mGengetsuLbl
			// 
			this.mGengetsuLbl.Location = new System.Drawing.Point(224, 48);
			this.mGengetsuLbl.Name = "mGengetsuLbl";
			this.mGengetsuLbl.Size = new System.Drawing.Size(88, 16);
			this.mGengetsuLbl.TabIndex = 5;
			this.mGengetsuLbl.Text = "限月";
			// 
			// mOkBtn
			// 
			this.mOkBtn.Location = new System.Drawing.Point(216, 208);
			this.mOkBtn.Name = "mOkBtn";
			this.mOkBtn.Size = new System.Drawing.Size(80, 24);
			this.mOkBtn.TabIndex = 6;
			this.mOkBtn.Text = "OK";
			this.mOkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			// 
			// mCancleBtn
			// 
			this.mCancleBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancleBtn.Location = new System.Drawing.Point(216, 240);
			this.mCancleBtn.Name = "mCancleBtn";
			this.mCancleBtn.Size = new System.Drawing.Size(80, 24);
			this.mCancleBtn.TabIndex = 7;
			this.mCancleBtn.Text = "キャンセル";
			this.mCancleBtn.Click += new System.EventHandler(this.CancleBtn_Click);
			// 
			// DPfTickerGenreChoice
			// 
			this.AcceptButton = this.mOkBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.mCancleBtn;
			this.ClientSize = new System.Drawing.Size(304, 277);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mCancleBtn,
																		  this.mOkBtn,
																		  this.mGengetsuLbl,
																		  this.mMeigaraLbl,
																		  this.mGengetsuLbx,
																		  this.mMeigaraLbx,
																		  this.mGenreLbl,
																		  this.mGenreCmb});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfTickerGenreChoice";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "銘柄選択";
			this.ResumeLayout(false);

		}
		#endregion
		#region イベントハンドラ
		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		/*					OKボタンクリック						*/
		/*																	*/
		/*		現在の選択状態で画面を終了する					*/
		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		private void OkBtn_Click(object sender, System.EventArgs e)
		{
			// 銘柄情報が選択されていなかったら画面を閉じるだけ
			if (mGenreCmb.SelectedIndex < 0 && mMeigaraLbx.SelectedIndex < 0 && mGengetsuLbx.SelectedIndex < 0)
			{
				// Closing here leaves AddMeigaraFlag false, so the caller sees no choice.
				Close();
				return;
			}

			// 銘柄情報リストのインデックス
			int genreIndex = mGenreCmb.SelectedIndex;			// 市場分類
			int meigaraIndex = mMeigaraLbx.SelectedIndex;		// 銘柄
			int gengetsuIndex = mGengetsuLbx.SelectedIndex;	// 限月
			
			// The return values are filled from the current rows before the checks below when a
			// category and an instrument are selected. They only count as chosen once
			// AddMeigaraFlag is set.
			if (genreIndex > -1 && meigaraIndex > -1)
			{
				FindReturnedItem(genreIndex, meigaraIndex, gengetsuIndex);
			}

			if (genreIndex <= -1)
			{
				DSystemStatus.Instance.ShowMessage( 
					"銘柄選択:\n" + "分類を選択して下さい。", 
					Application.ProductName, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Information);
			}
			else if (meigaraIndex <= -1)
			{
				DSystemStatus.Instance.ShowMessage( 
					"銘柄選択:\n" + "限月を選択して下さい。", 
					Application.ProductName, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Information);
			}
			else if (gengetsuIndex > -1)
			{
				// A month row was picked, continuous or specific, so the choice is complete.
				mAddMeigaraFlag = true;
				Close();
			}
			else if(mTradeType != null && mTradeType.ContractMonthExist == false)
			{
				// Instruments whose trade type has no contract months are accepted without a month
				// row; mTradeType was just set by FindReturnedItem.
				mAddMeigaraFlag = true;
				Close();
			}
			else
			{
				// A month is required for this instrument but none is selected, so the dialog
				// stays open.
				DSystemStatus.Instance.ShowMessage( 
					"銘柄選択:\n" + "限月を選択して下さい。", 
					Application.ProductName, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Information);
			}
		}
		/*****************************************************************/



		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		/*					キャンセルボタンクリック				*/
		/*																	*/
		/*	何も設定せず画面を終了する								*/
		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		private void CancleBtn_Click(object sender, System.EventArgs e)
		{
			// With the flag false the caller ignores any values FindReturnedItem filled during an
			// earlier OK attempt.
			mAddMeigaraFlag = false;
			Close();
		}
		/*****************************************************************/



		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		/*					分類選択								*/
		/*															*/
		/*	選択内容にあわせ表示を変更する							*/
		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		private void mGenreCmb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int genreIndex = mGenreCmb.SelectedIndex;			// 市場分類
			
			if (genreIndex > -1)
			{
				// Reloads instruments and empties months for the new category; selecting row 0
				// then fires the instrument handler, which fills the month list.
				FindMeigaraFromList(genreIndex);
				if (mMeigaraLbx.Items.Count != 0)
				{
					mMeigaraLbx.SelectedIndex = 0;
				}
			}
			else
			{
				DSystemStatus.Instance.ShowMessage( 
					"銘柄選択:\n" + "分類を選択して下さい。", 
					Application.ProductName, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Information);
			}
		}
		/*****************************************************************/



		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		/*					銘柄選択								*/
		/*															*/
		/*	選択内容にあわせ表示を変更する							*/
		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		private void mMeigaraLbx_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int genreIndex = mGenreCmb.SelectedIndex;			// 市場分類
			int meigaraIndex = mMeigaraLbx.SelectedIndex;		// 銘柄

			// Indexes the cached mBunrui rather than mDataList, so it relies on
			// FindMeigaraFromList having loaded the current category.
			DTickerMeigaraInfoDataBuffer.Meigara meigara = (DTickerMeigaraInfoDataBuffer.Meigara)mBunrui.MeigaraList[meigaraIndex];	// 選択内容

			DTradeType tradeType = new DTradeType( meigara.TradeType );

			// When the trade type has no contract months the month list is only disabled, not
			// hidden or emptied; it is still refilled below.
			if (tradeType.ContractMonthExist)
			{
				// 取引種別による限月の表示可否
				// TRUE:限月表示
				mGengetsuLbx.Enabled = true;
				mGengetsuLbl.Enabled = true;
			}
			else
			{
				// 取引種別による限月の表示可否
				// FALSE:限月表示なし
				mGengetsuLbx.Enabled = false;
				mGengetsuLbl.Enabled = false;
			}
			
			if (genreIndex > -1)
			{
				// Rebuilds the month rows for this instrument and preselects row 0, the near
				// continuous row, when any months exist.
				FindGengetsuFromList(genreIndex, meigaraIndex);
				if (mGengetsuLbx.Items.Count != 0)
				{
					mGengetsuLbx.SelectedIndex = 0;
				}
			}
			else
			{
				DSystemStatus.Instance.ShowMessage( 
					"銘柄選択:\n" + "分類を選択して下さい。", 
					Application.ProductName, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Information);
			}
		}
		/*****************************************************************/
		#endregion


		#region インタフェースメソッド
		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		/*					表示項目の設定							*/
		/*															*/
		/*			二度目以降の表示時用							*/
		/*	引数無しのバージョン					*/
		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		public void MakeDisplayItems()
		{
			// Needs at least one category, since selecting index 0 in an empty combo throws. The
			// assignment fires mGenreCmb_SelectedIndexChanged, which cascades down to the month
			// list.
			FindGenreFromList();
			mGenreCmb.SelectedIndex = 0;
		}
		/*****************************************************************/



		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		/*					表示項目の設定							*/
		/*															*/
		/*			二度目以降の表示時用							*/
		/*	引数付きのバージョン					*/
		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		public void MakeDisplayItems(DPfTickerSetupInfo.TickerMeigara tickerMeigara)
		{
			FindGenreFromList();

			int genreCmb = 0;
			bool bFind = false;

			// Linear search for the first instrument in any category whose StockCode matches;
			// genreCmb and meigaraLbx count positions so they equal the control rows, which are
			// added in list order.
			foreach( DTickerMeigaraInfoDataBuffer.Bunrui bunrui in mDataList )
			{
				int meigaraLbx = 0;
				foreach( DTickerMeigaraInfoDataBuffer.Meigara meigara in bunrui.MeigaraList )
				{
					if (meigara.StockCode == tickerMeigara.StockCode)
					{
						bFind = true;
						// Setting the category fills the instrument list and selects row 0;
						// setting the instrument next refills the months. If the match is row 0 no
						// second change event fires, but the first cascade has already built the
						// month list for it.
						mGenreCmb.SelectedIndex = genreCmb;
						mMeigaraLbx.SelectedIndex = meigaraLbx;

						if (new DTradeType(meigara.TradeType).ContractMonthExist)
						{	// 限月がある場合は限月の指定を行う
							// Restores the month row: NEAR maps to row 0, FAR to row 1, anything
							// else to the row of the matching month offset by the two continuous
							// rows. E.g. months A, B, C with ContractMonth B gives row 3. No match
							// falls back to the near row.
							switch(tickerMeigara.PeriodStatus)
							{
								case DPfTickerSetupInfo.TickerMeigara.PERIOD_STATUS.NEAR:
									mGengetsuLbx.SelectedIndex = 0;
									break;

								case DPfTickerSetupInfo.TickerMeigara.PERIOD_STATUS.FAR:
									mGengetsuLbx.SelectedIndex = 1;
									break;

								default:
									bool bMatch = false;
									int index = 2;
									foreach( DTickerMeigaraInfoDataBuffer.Gengetsu gengetsu in meigara.GengetsuList)
									{
										if (gengetsu.ContractMonth == tickerMeigara.ContractMonth)
										{
											bMatch = true;
											mGengetsuLbx.SelectedIndex = index;
											break;
										}
										index++;
									}
									if (!bMatch)
									{
										mGengetsuLbx.SelectedIndex = 0;
									}
									break;
							}
						}

						// Both loops stop at the first match, so a code repeated in a later
						// category is never chosen.
						break;	// exit loop
					}
					meigaraLbx++;
				}
				if (bFind)
				{
					break;	// exit loop
				}
				genreCmb++;
			}

			if (bFind)
			{
				// Copied from the given entry, not derived from the restored rows; OK overwrites
				// them through FindReturnedItem.
				mStockCode		= tickerMeigara.StockCode;
				mStockName		= tickerMeigara.StockName;
				mTradeType		= tickerMeigara.TradeType;
				mContractMonthName	= tickerMeigara.ContractMonth;
				mContractMonthIndex	= tickerMeigara.ContractMonthIndex;
				mPeriodStatus	= tickerMeigara.PeriodStatus;
			}
			else
			{
				// Unknown code: falls back to the first category as in the no-argument version,
				// and the return fields keep their defaults.
				mGenreCmb.SelectedIndex = 0;
			}
		}
		/*****************************************************************/
		#endregion


		#region 比較表示を使用する関数
		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		/*						（非公開）							*/
		/*					市場分類の表示設定						*/
		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		private void FindGenreFromList()
		{
			// Forex shows the category names as they are; other services prefix each with 国内：.
			// Items are appended, so combo row i matches mDataList[i] only while the combo starts
			// empty.
			if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
			{
				foreach( DTickerMeigaraInfoDataBuffer.Bunrui bunrui in mDataList )
				{
					mGenreCmb.Items.Add(bunrui.GenreName);
				}
			}
			else
			{
				foreach( DTickerMeigaraInfoDataBuffer.Bunrui bunrui in mDataList )
				{
					mGenreCmb.Items.Add("国内：" + bunrui.GenreName);
				}
			}
		}
		/*****************************************************************/



		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		/*						（非公開）							*/
		/*						銘柄の表示設定						*/
		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		private void FindMeigaraFromList(int genreIndex)
		{
			mBunrui = (DTickerMeigaraInfoDataBuffer.Bunrui)mDataList[genreIndex];
			// Clearing the months too keeps the month list from showing the previous instrument's
			// rows until a new instrument is selected.
			mMeigaraLbx.Items.Clear();
			mGengetsuLbx.Items.Clear();
			foreach( DTickerMeigaraInfoDataBuffer.Meigara meigara in mBunrui.MeigaraList )
			{
				mMeigaraLbx.Items.Add(meigara.StockName);
			}
		}
		/*****************************************************************/



		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		/*						（非公開）							*/
		/*						限月の表示設定						*/
		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		private void FindGengetsuFromList(int genreIndex, int meigaraIndex)
		{
			mBunrui = (DTickerMeigaraInfoDataBuffer.Bunrui)mDataList[genreIndex];
			mMeigara = (DTickerMeigaraInfoDataBuffer.Meigara)mBunrui.MeigaraList[meigaraIndex];
			mGengetsuLbx.Items.Clear();
			// An instrument with no months gets no rows at all, not even the two continuous ones,
			// so the month index stays -1 and OK accepts it only if its trade type has no contract
			// months.
			if (mMeigara.GengetsuList.Count > 0)
			{
				DTickerMeigaraInfoDataBuffer.Gengetsu kiji = (DTickerMeigaraInfoDataBuffer.Gengetsu)mMeigara.GengetsuList[0];
				DTickerMeigaraInfoDataBuffer.Gengetsu kisaki = (DTickerMeigaraInfoDataBuffer.Gengetsu)mMeigara.GengetsuList[mMeigara.GengetsuList.Count-1];
				mGengetsuLbx.Items.Add("期近つなぎ");		//期近
				mGengetsuLbx.Items.Add("先限つなぎ");		//先限
				
				foreach( DTickerMeigaraInfoDataBuffer.Gengetsu gengetsu in mMeigara.GengetsuList )
				{
					mGengetsuLbx.Items.Add(gengetsu.ContractMonth);
				}
			}
		}
		/*****************************************************************/



		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		/*						（非公開）							*/
		/*					返却用数値の設定						*/
		/*															*/
		/*	現在のリストから条件にあうものを探す					*/
		/*----------------------------------------------------------*/
		/*----------------------------------------------------------*/
		private void FindReturnedItem(int genreIndex, int meigaraIndex, int gengetsuIndex)
		{
			int index = 0;

			mBunrui = (DTickerMeigaraInfoDataBuffer.Bunrui)mDataList[genreIndex];
			mMeigara = (DTickerMeigaraInfoDataBuffer.Meigara)mBunrui.MeigaraList[meigaraIndex];

			mStockCode = mMeigara.StockCode;
			mStockName = mMeigara.StockName;
			mTradeType = new DTradeType( mMeigara.TradeType );

			// Maps the list row to a GengetsuList index. With three months the rows are near, far,
			// m0, m1, m2: row 0 gives -2 (first month, index 1, NEAR), row 1 gives -1 (last month,
			// index 3, FAR), row 3 gives 1 (m1, index 0, NORMAL).
			index = gengetsuIndex - KIJIKA_KISAKI;
			// No month row selected (gengetsuIndex -1) gives -3, which matches neither branch, so
			// the month fields keep their previous values.
			if (index < 0)
			{
				if (index == KIJIKA)
				{	// 期近
					mGengetsu = (DTickerMeigaraInfoDataBuffer.Gengetsu)mMeigara.GengetsuList[0];
					mContractMonthName = mGengetsu.ContractMonth;
					mContractMonthIndex = 1;
					mPeriodStatus = DPfTickerSetupInfo.TickerMeigara.PERIOD_STATUS.NEAR;
				}
				else if (index == KISAKI)
				{	// 先限
					mGengetsu = (DTickerMeigaraInfoDataBuffer.Gengetsu)mMeigara.GengetsuList[mMeigara.GengetsuList.Count-1];
					mContractMonthName = mGengetsu.ContractMonth;
					mContractMonthIndex = mMeigara.GengetsuList.Count;
					mPeriodStatus = DPfTickerSetupInfo.TickerMeigara.PERIOD_STATUS.FAR;
				}
			}
			else
			{	// 限月
				mGengetsu = (DTickerMeigaraInfoDataBuffer.Gengetsu)mMeigara.GengetsuList[index];
				mContractMonthName = mGengetsu.ContractMonth;
				mContractMonthIndex = 0;
				mPeriodStatus = DPfTickerSetupInfo.TickerMeigara.PERIOD_STATUS.NORMAL;
			}
		}
		/*****************************************************************/


		#endregion


		/*************************************************************/
		/*************************************************************/
		//	方法:FXのみ対応
		//	作成:2007.05.080
		//	内容:契約切れ日付存在をチェックを判定する。
		/*************************************************************/
		/*************************************************************/
		private bool ChkContractExist()
		{
			DPfMainView MainView = null;

			// The first DPfMainView found in the view container decides; with no such view the
			// result is true and the month column stays visible.
			foreach( DView view in DViewContainer.Instance)
			{
				if( view is DPfMainView)
				{
					MainView = (DPfMainView)view;
					return MainView.ContractExistFlg;
				}
			}

			return true;
		}
	}
}
