/*
 * A modal dialog for managing named print registrations, each holding a list of detail items, and
 * for printing or previewing one of them for a chosen date. The form loads copies of the print
 * manager's entries into the name list, and selecting a name fills the detail list from that
 * entry. Add, change and delete act only on the form's own list; EndChk compares that list with
 * the manager's, and the result decides whether OK and Apply are enabled. Apply and OK confirm,
 * validate and renumber the entries, write them back, and restart automatic printing. Closing with
 * unsaved differences asks first.
 */
namespace Dorriren.Profit {
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Dorriren.Core;
	
	/// <summary>
	/// 印刷画面
	/// </summary>
	public class DPfPrintSetView : Form {
		// メッセージConst
		private const string MES_DETAIL_COUNT_HEAD = "登録内容（登録件数";
		/// <summary>
		/// Closes the group box title opened by MES_DETAIL_COUNT_HEAD. With 3 details,
		/// InitControlStatus shows 登録内容（登録件数3件）.
		/// </summary>
		private const string MES_DETAIL_COUNT_TAIL = "件）";
		/// <summary>
		/// Opening bracket placed before an entry or detail name. The matching closing text comes
		/// from MES_DELETE_TAIL or MES_UPDATE_TAIL.
		/// </summary>
		private const string MES_HEAD = "「";
		private const string MES_DELETE_TAIL = "」を削除してもよろしいですか？";
		private const string MES_DETAIL_ALLDELETE = "登録内容を全て削除してもよろしいですか？";
		private const string MES_DELETE_TITLE = "リストの削除";
		private const string MES_TITLE = "印刷登録";
		private const string MES_UPDATE = "設定内容を保存いたします。よろしいですか？";
		private const string MES_ERROR_NODETAIL = "印刷内容を含まないエントリが存在します。";
		private const string MES_UPDATE_TAIL = "」はすでに登録されています。上書きしますか？";
		private const string CAP_PREVIEW ="印刷";
		private const string CAP_PRINT ="プレビュー";
		private const string CAP_CANCEL ="キャンセル(&C)";
		// 自動印刷最大数
		private const int AUTO_PRINT_MAX = 30;								// 最大可能な自動印刷登録数
		// 登録名の既定の接頭辞
		public const string PRINT_LAYOUT_NAME = "レイアウト";

		/// <summary>
		/// DPfPrintSetView のデザイン時に必要な変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// 列挙型(コンテンツNo)
		/// </summary>
		private enum ContentsNo
		{
			/// <summary>価格データ</summary>
			PriceList	= 1,
			/// <summary>チャート</summary>
			Chart		= 2,
			/// <summary>ニュース、統計</summary>
			News		= 3,
			/// <summary>オプション印刷</summary>
			Option		= 4
		}
		/// <summary>
		///　登録書き込み時ケース分け
		/// </summary>
		private enum WritePeCase
		{
			/// <summary>
			/// New adds the edited entry to the list, and Change writes the edits back into the
			/// selected entry. EditPrintEntry also uses this value to decide when EditFlg is set.
			/// </summary>
			New,
			Change
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DPfPrintSetView() {
			//
			// Windows フォーム デザイナ サポートに必須です。
			//
			InitializeComponent();
			//テキスト系入力コントロール
			mDate.GotFocus					+= new EventHandler(TextBoxSelString);
			// Each handler is attached once, here, after InitializeComponent has created the
			// controls it refers to.
			mCalenderBtn.Click				+= new EventHandler(mCalenderBtn_Click);
			mDetailList.SelectedIndexChanged+= new EventHandler(mDetailList_SelectedIndexChanged);
			mEntryNameList.SelectedIndexChanged+= new EventHandler(mEntryNameList_SelectedIndexChanged);
			mNameAddBtn.Click				+= new EventHandler(mNameAddBtn_Click);
			mNameChangeBtn.Click			+= new EventHandler(mNameChangeBtn_Click);
			mNameDeleteBtn.Click			+= new EventHandler(mNameDeleteBtn_Click);
			mPrintBtn.Click					+= new EventHandler(mPrintBtn_Click);
			mPreviewBtn.Click				+= new EventHandler(mPreviewBtn_Click);
			mSaveBtn.Click					+= new EventHandler(mSaveBtn_Click);
			mOkBtn.Click					+= new EventHandler(mOkBtn_Click);
			mCancelBtn.Click				+= new EventHandler(mCancelBtn_Click);
			this.Load						+= new EventHandler(DPfPrintSetView_Load);
			this.Closing					+= new CancelEventHandler(DPfPrintSetView_Closing);
			mEntryNameList.DoubleClick		+= new EventHandler(mEntryNameList_DobleClick);
			// サービスによって印刷関連の説明を調整する
			if( ((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX ) {
				// For the forex service only, the text about today and past dates is hidden and
				// the second label instead notes that dates are in Japan time.
				this.lblComment.Visible	= false;
				this.lblComment2.Text	= "印刷対象日付は日本時間になります。";
				this.lblComment4.Visible	= false;
			}
			
			//入力コントロール初期化
			ReadEntryList();
			// ReadEntryList has already filled mDetailList for the first entry, so this only
			// selects its first detail.
			if(mDetailList.Items.Count > 0)
				mDetailList.SelectedIndex = 0;
			// mDateData keeps the date as a yyyyMMdd string. Convert.ToInt16 drops the leading
			// zeros for display, so a month part of 01 and a day part of 05 show as 1月5日.
			mDateData = DFormatDateTime.ToString(DSystemStatus.Instance.DGToday,"yyyyMMdd");
			mDate.Text = mDateData.Substring(0,4) + "年" + (Convert.ToInt16(mDateData.Substring(4,2))).ToString() + "月" + (Convert.ToInt16(mDateData.Substring(6,2))).ToString() + "日";
			// Nothing has been edited yet, so OK and Apply start disabled. Load calls
			// InitControlStatus(false) so that this state is not recalculated.
			mOkBtn.Enabled = false;
			mSaveBtn.Enabled = false;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		//****************************************************************
		// 概要:	画面初期化
		//****************************************************************
		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.mDateCaption = new System.Windows.Forms.Label();
			this.mEntryNameGroup = new System.Windows.Forms.GroupBox();
			this.mNameAddBtn = new System.Windows.Forms.Button();
			this.mNameChangeBtn = new System.Windows.Forms.Button();
			this.mNameDeleteBtn = new System.Windows.Forms.Button();
			this.mEntryNameList = new System.Windows.Forms.ListBox();
			this.mDetailGroup = new System.Windows.Forms.GroupBox();
			this.mDetailList = new System.Windows.Forms.ListBox();
			this.mPrintBtn = new System.Windows.Forms.Button();
			this.mSaveBtn = new System.Windows.Forms.Button();
			this.mCancelBtn = new System.Windows.Forms.Button();
			this.mPreviewBtn = new System.Windows.Forms.Button();
			this.mOkBtn = new System.Windows.Forms.Button();
			this.mCalenderBtn = new System.Windows.Forms.Button();
			this.mDate = new System.Windows.Forms.Label();
			this.lblComment = new System.Windows.Forms.Label();
			this.lblComment2 = new System.Windows.Forms.Label();
			this.lblComment3 = new System.Windows.Forms.Label();
			this.lblComment4 = new System.Windows.Forms.Label();
			this.mEntryNameGroup.SuspendLayout();
			this.mDetailGroup.SuspendLayout();
			this.SuspendLayout();
			//
			// mDateCaption
			//
			this.mDateCaption.Location = new System.Drawing.Point(4, 12);
			this.mDateCaption.Name = "mDateCaption";
			this.mDateCaption.Size = new System.Drawing.Size(86, 18);
			this.mDateCaption.TabIndex = 0;
			this.mDateCaption.Text = "印刷対象日付：";
			this.mDateCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// mEntryNameGroup
			//
			this.mEntryNameGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.mNameAddBtn,
																						   this.mNameChangeBtn,
																						   this.mNameDeleteBtn,
																						   this.mEntryNameList});
			this.mEntryNameGroup.Location = new System.Drawing.Point(6, 48);
			this.mEntryNameGroup.Name = "mEntryNameGroup";
			this.mEntryNameGroup.Size = new System.Drawing.Size(224, 230);
			this.mEntryNameGroup.TabIndex = 4;
			this.mEntryNameGroup.TabStop = false;
			this.mEntryNameGroup.Text = "登録名リスト";
			//
			// mNameAddBtn
			//
			this.mNameAddBtn.Location = new System.Drawing.Point(11, 198);
			this.mNameAddBtn.Name = "mNameAddBtn";
			this.mNameAddBtn.Size = new System.Drawing.Size(62, 24);
			this.mNameAddBtn.TabIndex = 3;
			this.mNameAddBtn.Text = "新規";
			//
			// mNameChangeBtn
			//
			this.mNameChangeBtn.Location = new System.Drawing.Point(82, 198);
			this.mNameChangeBtn.Name = "mNameChangeBtn";
			this.mNameChangeBtn.Size = new System.Drawing.Size(62, 24);
			this.mNameChangeBtn.TabIndex = 4;
			this.mNameChangeBtn.Text = "変更";
			//
			// mNameDeleteBtn
			//
			this.mNameDeleteBtn.Location = new System.Drawing.Point(151, 198);
			this.mNameDeleteBtn.Name = "mNameDeleteBtn";
			this.mNameDeleteBtn.Size = new System.Drawing.Size(62, 24);
			this.mNameDeleteBtn.TabIndex = 5;
			this.mNameDeleteBtn.Text = "削除";
			//
			// mEntryNameList
			//
			this.mEntryNameList.ItemHeight = 12;
			this.mEntryNameList.Location = new System.Drawing.Point(10, 19);
			this.mEntryNameList.Name = "mEntryNameList";
			this.mEntryNameList.Size = new System.Drawing.Size(206, 172);
			this.mEntryNameList.TabIndex = 2;
			//
			// mDetailGroup
			//
			this.mDetailGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.mDetailList});
			this.mDetailGroup.Location = new System.Drawing.Point(239, 48);
			this.mDetailGroup.Name = "mDetailGroup";
			this.mDetailGroup.Size = new System.Drawing.Size(342, 230);
			this.mDetailGroup.TabIndex = 5;
			this.mDetailGroup.TabStop = false;
			this.mDetailGroup.Text = "登録内容（登録件数0件）";
			//
			// mDetailList
			//
			this.mDetailList.ForeColor = System.Drawing.SystemColors.WindowText;
			this.mDetailList.HorizontalScrollbar = true;
			this.mDetailList.ItemHeight = 12;
			this.mDetailList.Location = new System.Drawing.Point(9, 20);
			this.mDetailList.Name = "mDetailList";
			this.mDetailList.Size = new System.Drawing.Size(323, 172);
			this.mDetailList.TabIndex = 0;
			this.mDetailList.TabStop = false;
			//
			// mPrintBtn
			//
			this.mPrintBtn.Location = new System.Drawing.Point(91, 286);
			this.mPrintBtn.Name = "mPrintBtn";
			this.mPrintBtn.Size = new System.Drawing.Size(88, 25);
			this.mPrintBtn.TabIndex = 6;
			this.mPrintBtn.Text = "印刷(&P)";
			//
			// mSaveBtn
			//
			this.mSaveBtn.Location = new System.Drawing.Point(301, 286);
			this.mSaveBtn.Name = "mSaveBtn";
			this.mSaveBtn.Size = new System.Drawing.Size(88, 25);
			this.mSaveBtn.TabIndex = 8;
			this.mSaveBtn.Text = "適用(&S)";
			//
			// mCancelBtn
			//
			this.mCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelBtn.Location = new System.Drawing.Point(493, 286);
			this.mCancelBtn.Name = "mCancelBtn";
			this.mCancelBtn.Size = new System.Drawing.Size(88, 25);
			this.mCancelBtn.TabIndex = 10;
			this.mCancelBtn.Text = CAP_CANCEL;
			//
			// mPreviewBtn
			//
			this.mPreviewBtn.Location = new System.Drawing.Point(188, 286);
			this.mPreviewBtn.Name = "mPreviewBtn";
			this.mPreviewBtn.Size = new System.Drawing.Size(88, 25);
			this.mPreviewBtn.TabIndex = 7;
			this.mPreviewBtn.Text = "プレビュー(&V)";
			//
			// mOkBtn
			//
			this.mOkBtn.Location = new System.Drawing.Point(397, 286);
			this.mOkBtn.Name = "mOkBtn";
			this.mOkBtn.Size = new System.Drawing.Size(88, 25);
			this.mOkBtn.TabIndex = 9;
			this.mOkBtn.Text = "OK(&O)";
			//
			// mCalenderBtn
			//
			this.mCalenderBtn.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.mCalenderBtn.Location = new System.Drawing.Point(196, 12);
			this.mCalenderBtn.Name = "mCalenderBtn";
			this.mCalenderBtn.Size = new System.Drawing.Size(40, 20);
			this.mCalenderBtn.TabIndex = 1;
			this.mCalenderBtn.Text = "日付";
			//
			// mDate
			//
			this.mDate.BackColor = System.Drawing.SystemColors.Window;
			this.mDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mDate.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.mDate.Location = new System.Drawing.Point(90, 12);
			this.mDate.Name = "mDate";
			this.mDate.Size = new System.Drawing.Size(102, 18);
			this.mDate.TabIndex = 11;
			this.mDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			//
			// lblComment
			//
			this.lblComment.Location = new System.Drawing.Point(253, 5);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size(339, 12);
			this.lblComment.TabIndex = 12;
			this.lblComment.Text = "印刷対象日付は、当日を選択した場合「最新データ」を印刷します。";
			this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// lblComment2
			//
			this.lblComment2.Location = new System.Drawing.Point(253, 17);
			this.lblComment2.Name = "lblComment2";
			this.lblComment2.Size = new System.Drawing.Size(339, 12);
			this.lblComment2.TabIndex = 13;
			this.lblComment2.Text = "過去を選択した場合「データ日付」にて印刷し、";
			this.lblComment2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// lblComment3
			//
			this.lblComment3.Location = new System.Drawing.Point(238, 18);
			this.lblComment3.Name = "lblComment3";
			this.lblComment3.Size = new System.Drawing.Size(16, 12);
			this.lblComment3.TabIndex = 14;
			this.lblComment3.Text = "※";
			this.lblComment3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// lblComment4
			//
			this.lblComment4.Location = new System.Drawing.Point(253, 30);
			this.lblComment4.Name = "lblComment4";
			this.lblComment4.Size = new System.Drawing.Size(339, 12);
			this.lblComment4.TabIndex = 15;
			this.lblComment4.Text = "海外相場と海外市況も同時に印刷できます。";
			this.lblComment4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// DPfPrintSetView
			//
			this.AcceptButton = this.mNameAddBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.mCancelBtn;
			this.ClientSize = new System.Drawing.Size(588, 317);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.lblComment4,
																		   this.lblComment3,
																		   this.lblComment2,
																		   this.lblComment,
																		   this.mDate,
																		   this.mCalenderBtn,
																		   this.mOkBtn,
																		   this.mPreviewBtn,
																		   this.mCancelBtn,
																		   this.mSaveBtn,
																		   this.mPrintBtn,
																		   this.mDetailGroup,
																		   this.mEntryNameGroup,
																		   this.mDateCaption});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfPrintSetView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "登録印刷";
			this.mEntryNameGroup.ResumeLayout(false);
			this.mDetailGroup.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		//****************************************************************
		// 概要:	カレンダーダイアログから日付を選択
		//****************************************************************
		private void mCalenderBtn_Click(object sender, System.EventArgs e) {
			// The calendar opens on the current mDateData. The stored date and its label change
			// only when the calendar reports IsSetDate, so closing it without choosing keeps the
			// old date.
			DPfCalendar frmCalendar = new DPfCalendar(mDateData,"",0);
			frmCalendar.ShowDialog();
			if(frmCalendar.IsSetDate){
				this.mDateData = frmCalendar.Date;
				this.mDate.Text = mDateData.Substring(0,4) + "年" + (Convert.ToInt16(mDateData.Substring(4,2))).ToString() + "月" + (Convert.ToInt16(mDateData.Substring(6,2))).ToString() + "日";
			}
		}
		//****************************************************************
		// 概要:	新規登録ボタン押下
		//****************************************************************
		private void mNameAddBtn_Click(object sender, System.EventArgs e) {
			//新規入力はデータ仮保持用
			DPfPrintEntry correntPe = new DPfPrintEntry();
			// The new entry is not in the list yet. EditPrintEntry adds it only if the editor
			// dialog is confirmed.
			EditPrintEntry(correntPe, WritePeCase.New);
		}
		//****************************************************************
		// 概要:	登録名リスト　変更ボタン押下
		//****************************************************************
		private void mNameChangeBtn_Click(object sender, System.EventArgs e) {
			NameChange();
		}
		//****************************************************************
		// 概要:	登録名リスト　削除ボタン押下
		//****************************************************************
		private void mNameDeleteBtn_Click(object sender, System.EventArgs e) {
			if(mEntryNameList.Items.Count > 0){
				// Uses SelectedIndex directly, which needs a selected row whenever the list is
				// non-empty.
				DPfPrintEntry pe = (DPfPrintEntry)mEntryNameList.Items[mEntryNameList.SelectedIndex];
				DialogResult chkFlg = MessageBox.Show(MES_DELETE_TITLE + ":\n" + MES_HEAD + pe.PrintEntryName + MES_DELETE_TAIL, Application.ProductName, MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if(chkFlg == DialogResult.Yes) {
					int selectedIndex = mEntryNameList.SelectedIndex;
					// Removes the entry only from the form's list. The print manager keeps it
					// until Apply or OK writes the list back.
					mEntryNameList.Items.Remove(pe);
					if(mEntryNameList.Items.Count > 0){
						// Moves the selection to the row above the deleted one, or to row 0 if the
						// first row was deleted. Deleting row 2 selects row 1, and the selection
						// change reloads the detail list.
						if(selectedIndex > 0)
							mEntryNameList.SelectedIndex = selectedIndex - 1;
						else
							mEntryNameList.SelectedIndex = 0;
					} else
						mDetailList.Items.Clear();
				}
			}
			// Runs even when the deletion is declined, so the buttons and the OK/Apply state
			// always match the current list.
			InitControlStatus(true);
		}
		//****************************************************************
		// 概要:	登録内容 削除ボタン押下
		//****************************************************************
		private void mDetailDeleteBtn_Click(object sender, System.EventArgs e) {
			if(mDetailList.Items.Count > 0){
				DPfPrintEntry pe = (DPfPrintEntry)mEntryNameList.Items[mEntryNameList.SelectedIndex];
				DPfPrintDetailEntry dPe = (DPfPrintDetailEntry)mDetailList.Items[mDetailList.SelectedIndex];
				DialogResult chkFlg = MessageBox.Show(MES_DELETE_TITLE + ":\n" + MES_HEAD + dPe.DispName + MES_DELETE_TAIL, Application.ProductName, MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if(chkFlg == DialogResult.Yes) {
					pe.Detail.Remove(dPe);
					int selectedIndex = mDetailList.SelectedIndex;
					ReadDetailList();
					if(mDetailList.Items.Count > 0){
						if(selectedIndex > 0)
							mDetailList.SelectedIndex = selectedIndex - 1;
						else
							mDetailList.SelectedIndex = 0;
					}
					InitControlStatus(true);
				}
			}
		}
		//****************************************************************
		// 概要:	登録内容 印刷ボタン押下
		//****************************************************************
		private void mPrintBtn_Click(object sender, System.EventArgs e) {
			// Disables every editing control and OK/Apply and shows the wait cursor while the
			// print is requested.
			this.LockPrintBtn(false);
			DateTime dt;
			DPfPrintManager pm = DPfPrintManager.Instance;
			dt = DFormatDateTime.ToDate(this.mDateData);
			
			((DPfPrintEntry)mEntryNameList.Items[mEntryNameList.SelectedIndex]).PreviewFlg = false;
			//印刷開始
			if(!pm.CreateHiddenView((DPfPrintEntry)mEntryNameList.Items[mEntryNameList.SelectedIndex],dt,DPfPrintManager.PrintType.Manyual)){
				// The controls are re-enabled here only when CreateHiddenView reports failure.
				// When it succeeds they stay locked, and the public LockPrintBtn(true) is the way
				// to release them.
				this.LockPrintBtn(true);
				if(EndChk()){
					mOkBtn.Enabled = false;
					mSaveBtn.Enabled = false;
				} else {
					mOkBtn.Enabled = true;
					mSaveBtn.Enabled = true;
				}
			}
		}
		//****************************************************************
		// 概要:	登録内容 プレビューボタン押下
		//****************************************************************
		private void mPreviewBtn_Click(object sender, System.EventArgs e) {
			try {
				this.LockPrintBtn(false);
				DateTime dt;
				DPfPrintManager pm = DPfPrintManager.Instance;
				dt = DFormatDateTime.ToDate(this.mDateData);
				
				((DPfPrintEntry)mEntryNameList.Items[mEntryNameList.SelectedIndex]).PreviewFlg = true;
				//印刷開始
				if(!pm.CreateHiddenView((DPfPrintEntry)mEntryNameList.Items[mEntryNameList.SelectedIndex],dt,DPfPrintManager.PrintType.Manyual)){
					this.LockPrintBtn(true);
					if(EndChk()){
						mOkBtn.Enabled = false;
						mSaveBtn.Enabled = false;
					} else {
						mOkBtn.Enabled = true;
						mSaveBtn.Enabled = true;
					}
				}
			} catch{}
		}
		//****************************************************************
		// 概要:	適用ボタン押下
		//****************************************************************
		private void mSaveBtn_Click(object sender, System.EventArgs e) {
			// Apply writes the list and restarts printing but keeps the dialog open. The buttons
			// are then refreshed, and after a successful write EndChk reports no differences.
			this.Cursor = Cursors.WaitCursor;
			if(!EndChk())
				if(UpdatePrintEntry() == 0){
					DPfPrintManager pm = DPfPrintManager.Instance;
					// All running print views are ended and the automatic print view is rebuilt,
					// so automatic printing follows the newly written entries.
					pm.EndPrintAll();
					pm.CreateAutoPrintView();
				}
			this.Cursor = Cursors.Default;
			InitControlStatus(true);
		}

		//****************************************************************
		// 概要:	OKボタン押下
		//****************************************************************
		private void mOkBtn_Click(object sender, System.EventArgs e) {
			this.Cursor = Cursors.WaitCursor;
			// Nothing is written when EndChk finds the form identical to the manager. Close then
			// runs the Closing handler, which ends manual printing.
			if(!EndChk())
				if(UpdatePrintEntry() == 0){
					DPfPrintManager pm = DPfPrintManager.Instance;
					pm.EndPrintAll();
					pm.CreateAutoPrintView();
				}
			this.Cursor = Cursors.Default;
			this.Close();
		}

		//****************************************************************
		// 概要:	登録書き込み処理
		// rtn:		int
		//****************************************************************
		private int UpdatePrintEntry() {

			//書き込みの確認
			DialogResult chkFlg = MessageBox.Show(MES_TITLE + ":\n" + MES_UPDATE, Application.ProductName, MessageBoxButtons.YesNo,MessageBoxIcon.Question);
			// Returns 0 only after the user confirms, every entry has at least one detail and the
			// entries are written. Any other path returns -1 and leaves the manager's list
			// unchanged.
			if( chkFlg == DialogResult.Yes ) {
				//リストの再描画
				this.Refresh();
				//印刷内容に空
				if(ChkDetailEnpty() != 0){
					// An entry with no details blocks the whole write. This check comes before the
					// manager's list is cleared, so nothing is lost.
					MessageBox.Show(MES_TITLE + ":\n" + MES_ERROR_NODETAIL, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return -1;
				}
				//エントリ比較
				DPfPrintManager pm = DPfPrintManager.Instance;
				// Edited entries lose their runtime print state. For each form entry that IsEqual
				// matches a stored one, PrintFlag and PrintTime are carried over before the stored
				// list is cleared.
				foreach (DPfPrintEntry inputPe in mEntryNameList.Items){
					foreach (DPfPrintEntry oldPe in pm.PrintEntry){
						if(inputPe.IsEqual(oldPe)){
							inputPe.PrintFlag = oldPe.PrintFlag;
							inputPe.PrintTime = oldPe.PrintTime;
						}
					}
				}

				//エントリ書き込み
				pm.PrintEntry.Clear();	//リスト値Clear
				// Registration numbers are reassigned from list order. Three entries become 1, 2
				// and 3, and each entry's details are likewise numbered from 1.
				int i = 1;				//登録No

				foreach(DPfPrintEntry pe in mEntryNameList.Items){
					DPfPrintEntry newPe = new DPfPrintEntry();
					int j = 1;					//登録詳細No
					foreach(DPfPrintDetailEntry dPe in pe.Detail){
						dPe.RegistNum = j;			//登録詳細No(1始まり)
						j++;
					}

					pe.RegistNum = i;			//登録No(1始まり)
					// The manager receives a new DPfPrintEntry filled by Copy, not the object held
					// by the ListBox.
					newPe.Copy(pe);
					
					pm.PrintEntry.Add(newPe);
					i++;
				}
				
				//INIファイル更新
				pm.UpdateEntry();
				// UpdateEntry is called after the whole list has been rebuilt. Calling it earlier
				// would persist a partial list.
				return 0;
			} else
				return -1;
		}
		//****************************************************************
		// 概要:	エントリの印刷内容の空をチェック
		// rtn:		int
		//****************************************************************
		private int ChkDetailEnpty() {
			// Returns -1 as soon as any entry has zero details, and 0 for an empty list.
			foreach (DPfPrintEntry pe in mEntryNameList.Items)
				if(pe.Detail.Count == 0)
					return -1;
			return 0;
		}
		//****************************************************************
		// 概要:	描画中止ボタン押下
		//****************************************************************
		private void mCancelBtn_Click(object sender, System.EventArgs e) {
			// OK is enabled only when there are unsaved differences and no print is locking the
			// form. In that case Close runs, and the Closing handler asks about the unsaved
			// settings. Otherwise only the manual print run is ended.
			if(mOkBtn.Enabled == true){
				DPfPrintManager pm = DPfPrintManager.Instance;
				this.Close();
			}
			else{
				DPfPrintManager pm = DPfPrintManager.Instance;
				pm.EndManualPrint();
			}
		}
		//****************************************************************
		// 概要:	テキストボックスの文字列を選択
		//****************************************************************
		private void TextBoxSelString(object sender, EventArgs e) {
			TextBox textBoxControl = sender as TextBox;
			if (textBoxControl != null){
				textBoxControl.SelectionStart = 0;
				textBoxControl.SelectionLength = textBoxControl.TextLength;
			}
		}
		//****************************************************************
		// 概要:	登録印刷画面ロード時の処理
		//****************************************************************
		private void DPfPrintSetView_Load(object sender, EventArgs e) {
			InitControlStatus(false);
		}
		//****************************************************************
		// 概要:	登録印刷画面終了時の処理
		//****************************************************************
		private void DPfPrintSetView_Closing(object sender, CancelEventArgs e) {
			// Unsaved differences trigger a confirmation. Answering No sets e.Cancel and keeps the
			// form open. Every path that lets the form close ends the manual print run.
			if(!EndChk()){
				DialogResult chkFlg = MessageBox.Show(MES_TITLE + ":\n設定内容が保存されておりません。終了しますか？", Application.ProductName, MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if( chkFlg == DialogResult.Yes ) {
					DPfPrintManager pm = DPfPrintManager.Instance;
					pm.EndManualPrint();
				} else
					e.Cancel = true;
			} else {
				DPfPrintManager pm = DPfPrintManager.Instance;
				pm.EndManualPrint();
			}
		}
		//****************************************************************
		// 概要:	登録名リスト(プリントManagerのDPfPrintEntryから取得)
		//****************************************************************
		private void ReadEntryList() {
			// The list is filled with fresh entries copied from the manager. Edits stay local
			// until UpdatePrintEntry, and EndChk compares the two lists.
			mEntryNameList.Items.Clear();
			mDetailList.Items.Clear();
			DPfPrintManager pm = DPfPrintManager.Instance;
			DPfPrintEntry pe;
			foreach (DPfPrintEntry inputPe in pm.PrintEntry){
				pe = new DPfPrintEntry();
				pe.Copy(inputPe);

				mEntryNameList.Items.Add(pe);
			}
			// Setting SelectedIndex also raises SelectedIndexChanged, which reloads the details.
			// The explicit ReadDetailList call then fills them again.
			if(mEntryNameList.Items.Count > 0){
				mEntryNameList.SelectedIndex = 0;
				ReadDetailList();
			}
		}
		//****************************************************************
		// 概要:	印刷内容のリストを表示
		//****************************************************************
		private void ReadDetailList() {
			mDetailList.Items.Clear();
			// Needs a valid SelectedIndex. Every caller runs it only after a selection exists.
			DPfPrintEntry pe = (DPfPrintEntry)mEntryNameList.Items[mEntryNameList.SelectedIndex];
			foreach (DPfPrintDetailEntry dPe in pe.Detail)
				mDetailList.Items.Add(dPe);
		}
		//****************************************************************
		// 概要:	登録名リストの選択リストが変更された時
		//****************************************************************
		private void mEntryNameList_SelectedIndexChanged(object sender, EventArgs e) {
			// SelectedIndex is -1 while the list is cleared or empty, for example during
			// RedorawEntryList. The detail list is not touched in that case.
			if(mEntryNameList.SelectedIndex != -1){
				ReadDetailList();
				// Selecting the first detail raises mDetailList_SelectedIndexChanged, which
				// refreshes the button states.
				if(mDetailList.Items.Count > 0)
					this.mDetailList.SelectedIndex = 0;
			}
		}

		//****************************************************************
		// 概要:	登録内容リストの選択リストが変更された時
		//****************************************************************
		private void mDetailList_SelectedIndexChanged(object sender, EventArgs e) {
			// Any change of detail selection recalculates the enabled buttons and the OK/Apply
			// state.
			this.InitControlStatus(true);
		}
		//****************************************************************
		// 概要:	各コントロールの状況確認と設定
		//****************************************************************
		private void InitControlStatus(bool updateChkFlg) {
			// With updateChkFlg false, OK and Apply keep their current state. Load uses this to
			// keep the disabled state set by the constructor.
			if(mEntryNameList.Items.Count > 0 && mEntryNameList.SelectedIndex != -1) {
				//フォーム内リスト
				DPfPrintEntry pe = (DPfPrintEntry)mEntryNameList.Items[mEntryNameList.SelectedIndex];

				//登録名リスト系コントロール状況
				mNameAddBtn.Enabled = true;
				mNameChangeBtn.Enabled = true;
				mNameDeleteBtn.Enabled = true;

				//登録名リストに依存するコントロール状況
				if(updateChkFlg){
					if(EndChk()){
						mOkBtn.Enabled = false;
						mSaveBtn.Enabled = false;
					} else {
						mOkBtn.Enabled = true;
						mSaveBtn.Enabled = true;
					}
				}

				//内容名リストに依存するコントロール状況
				mDetailGroup.Text = MES_DETAIL_COUNT_HEAD + pe.Detail.Count.ToString() + MES_DETAIL_COUNT_TAIL;
				// Print and Preview need a selected detail, not just a selected entry, so an entry
				// with no details cannot be printed from here.
				if(mDetailList.SelectedIndex != -1) {
					this.mPrintBtn.Enabled = true;
					this.mPreviewBtn.Enabled = true;

				} else {
					this.mPrintBtn.Enabled = false;
					this.mPreviewBtn.Enabled = false;
				}
			} else {
				// With no entries or no selection, only Add stays enabled and the group title
				// falls back to zero items.
				this.mDetailGroup.Text = "登録内容（登録件数0件）";
				//登録名リスト系コントロール状況
				this.mNameAddBtn.Enabled = true;
				this.mNameChangeBtn.Enabled = false;
				this.mNameDeleteBtn.Enabled = false;
				this.mPrintBtn.Enabled = false;
				this.mPreviewBtn.Enabled = false;
				//登録名リストに依存するコントロール状況
				if(updateChkFlg){
					if(EndChk()){
						mOkBtn.Enabled = false;
						mSaveBtn.Enabled = false;
					} else {
						mOkBtn.Enabled = true;
						mSaveBtn.Enabled = true;
					}
				}
			}
		}
		//****************************************************************
		// 概要:	登録名リスト再描画
		//****************************************************************
		private void RedorawEntryList() {
			// Items are removed and re-added so the ListBox rebuilds the display text of entries
			// that were changed in place through Copy. The previous row is then selected again.
			int currentRow = this.mEntryNameList.SelectedIndex;				//選択中の行
			ArrayList prevList = new ArrayList();							//表示中のフォーム内リスト値
			foreach (DPfPrintEntry tempPe in mEntryNameList.Items)			//表示中のフォーム内リスト値を保持
				prevList.Add(tempPe);

			mEntryNameList.Items.Clear();									//フォーム内リストをクリア
			foreach (DPfPrintEntry tempPe in prevList)						//保持した表示リスト値を
				mEntryNameList.Items.Add(tempPe);							//フォーム内リストに再度表示

			mEntryNameList.SelectedIndex = currentRow;
			mEntryNameList.Refresh();										//コンボボックス更新
		}

		//****************************************************************
		// 概要:	印刷内容リスト再描画
		//****************************************************************
		private void RedorawDetailList() {
			int currentRow = this.mDetailList.SelectedIndex;				//選択中の行
			ArrayList prevList = new ArrayList();							//表示中のフォーム内リスト値
			foreach (DPfPrintDetailEntry tempDPct in mDetailList.Items)		//表示中のフォーム内リスト値を保持
				prevList.Add(tempDPct);

			mDetailList.Items.Clear();										//フォーム内リストをクリア
			foreach (DPfPrintDetailEntry tempDPct in prevList)				//保持した表示リスト値を
				mDetailList.Items.Add(tempDPct);							//フォーム内リストに再度表示

			mDetailList.SelectedIndex = currentRow;
			mDetailList.Refresh();											//コンボボックス更新
		}


		//****************************************************************
		//印刷中の印刷ボタンロック
		//****************************************************************
		public void LockPrintBtn(bool enable){
			// false locks every list and editing control along with OK and Apply and shows the
			// wait cursor. true unlocks them and derives OK/Apply from EndChk.
			this.mCalenderBtn.Enabled	= enable;
			this.mNameAddBtn.Enabled	= enable;
			this.mNameChangeBtn.Enabled	= enable;
			this.mNameDeleteBtn.Enabled	= enable;
			this.mPrintBtn.Enabled		= enable;
			this.mPreviewBtn.Enabled	= enable;
			this.mDetailList.Enabled	= enable;
			this.mEntryNameList.Enabled	= enable;
			if(enable){
				if(this.EndChk()){
					this.mOkBtn.Enabled		= false;
					this.mSaveBtn.Enabled	= false;
				} else{
					this.mOkBtn.Enabled		= true;
					this.mSaveBtn.Enabled	= true;
				}
				this.Cursor = Cursors.Default;
			}
			else{
				this.mOkBtn.Enabled		= enable;
				this.mSaveBtn.Enabled	= enable;
				this.Cursor = Cursors.WaitCursor;
			}
		}
		//****************************************************************
		//自動印刷登録上限チェック
		//****************************************************************
		public bool ChkAutoPeCount() {
			// Counts entries with AutoFlag equal to 1. The result is false once AUTO_PRINT_MAX is
			// reached, so 30 automatic entries give false. The editor dialog receives this result.
			int autoPrintCounter = 0;
			foreach (DPfPrintEntry pe in mEntryNameList.Items)
				if(pe.AutoFlag == 1)
					autoPrintCounter++;

			if(autoPrintCounter >= AUTO_PRINT_MAX)
					return false;
			else 
					return true;
		}
		//****************************************************************
		//登録名をダブルクリックで名前変更
		//****************************************************************
		private void mEntryNameList_DobleClick(object sender, EventArgs e) {
			NameChange();
		}
		//****************************************************************
		//名前変更(PE書き込み処理)
		//****************************************************************
		private void NameChange() {
			// With an empty list, Change or a double-click behaves like Add and creates a new
			// entry.
			if(mEntryNameList.Items.Count != 0){
				DPfPrintEntry correntPe =  (DPfPrintEntry)mEntryNameList.Items[mEntryNameList.SelectedIndex];
				EditPrintEntry(correntPe, WritePeCase.Change);
			} else {
				DPfPrintEntry correntPe = new DPfPrintEntry();
				EditPrintEntry(correntPe, WritePeCase.New);
			}
		}
		//****************************************************************
		//PE書き込み処理(更新ボタンと名前変更双方から呼び出し)
		//****************************************************************
		private void EditPrintEntry(DPfPrintEntry correntPe, WritePeCase writeCase) {
			bool chkFlg = false;
			bool loopFlg = false;

			// The editor receives the entry, whether more automatic entries are allowed, and the
			// highest number used in the default-prefix names.
			DPfPrintEntrySetView frmPe = new DPfPrintEntrySetView(correntPe,ChkAutoPeCount(), GetNum());
			frmPe.ShowDialog();

			// Repeats until the edit is applied or abandoned. Declining an overwrite reopens the
			// editor, and the loop checks the new input against the list again.
			while(!loopFlg){
				chkFlg = false;
				if(frmPe.IsSet){

					//編集フラグを立てる(Newの場合はここで。Changeの場合は変更されているか確かめてから)
					if(writeCase == WritePeCase.New){
						// A new entry is always flagged as edited. A changed entry is flagged only
						// when IsEqual finds that its content differs from the original.
						frmPe.TempPe.EditFlg = true;
					} else if(writeCase == WritePeCase.Change){
						if(!correntPe.IsEqual(frmPe.TempPe))
							frmPe.TempPe.EditFlg = true;
					}

					foreach (DPfPrintEntry listPe in mEntryNameList.Items) {		//リスト内にすでに登録済みの登録名かどうか
						// A name clash is found by exact string comparison of PrintEntryName.
						if(frmPe.TempPe.PrintEntryName == listPe.PrintEntryName){
							//それが変更前のままならそのまま書き込みし、ループから脱出
							if(writeCase == WritePeCase.Change){
								// In Change mode the matching item can be the entry being edited,
								// with its name unchanged. That item is overwritten directly
								// without asking.
								if(listPe.IsEqual(correntPe)){
									correntPe.Copy(frmPe.TempPe);
									loopFlg = true;
									chkFlg = true;
									break;
								}
							}

							//そうでない場合は、確認メッセージ書き込まれるほう(Changeの場合も得改名前提)
							DialogResult dlgChkFlg = MessageBox.Show(MES_TITLE + ":\n" + MES_HEAD + listPe.PrintEntryName + MES_UPDATE_TAIL, Application.ProductName, MessageBoxButtons.YesNo,MessageBoxIcon.Question);
							if(dlgChkFlg == DialogResult.Yes) {				//上書き
								// Change removes the original so that only the overwritten entry
								// with that name remains. In New mode the entry is not in the list
								// yet, so nothing is removed.
								mEntryNameList.Items.Remove(correntPe);		//Changeの場合は元のものを消してあげる
								listPe.Copy(frmPe.TempPe);					//リストのものに書き込む
								loopFlg = true;
								chkFlg = true;
								break;
							} else {										//上書きしない
								// Declining the overwrite reopens the editor with the rejected
								// input. The loop then checks the new input against the list again.
								frmPe = new DPfPrintEntrySetView(frmPe.TempPe,ChkAutoPeCount(), GetNum());
								frmPe.ShowDialog();
								chkFlg = true;
								break;
							}
						}
					} //foreach
					

					// chkFlg is true after a clash was handled or the editor was reopened. In that
					// case nothing is added here, and the loop either ends or checks the reopened
					// input again.
					if(!chkFlg && frmPe.IsSet){
						//同名の登録がない場合
						InitControlStatus(true);
						switch(writeCase){
							case WritePeCase.New:
								correntPe.Copy(frmPe.TempPe);
								mEntryNameList.Items.Add(correntPe);
								// The new entry goes to the end of the list and is selected, which
								// loads its details.
								mEntryNameList.SelectedIndex = mEntryNameList.Items.Count -1;
								loopFlg = true;
								break;
							case WritePeCase.Change:
								correntPe.Copy(frmPe.TempPe);
								loopFlg = true;
								break;
							default:
								break;
						}
					}
				} else {
					//ユーザーコントロールでメッセージが出た上でキャンセルされた場合	ループから終了
					loopFlg = true;
				}
			} //while

			// The list is redrawn only when the last editor dialog was confirmed. Cancelling
			// leaves the list exactly as it was.
			if(frmPe.IsSet)
				RedorawEntryList();
			
			InitControlStatus(true);
		}
		//****************************************************************
		//書き込みフォームのエントリと全体のエントリをチェック
		//true：同じ。false：違う
		//****************************************************************
		private bool EndChk() {
			// Returns false as soon as the counts differ. Otherwise it counts the form entries
			// that IsEqual matches with some stored entry and returns true when that count equals
			// the stored count.
			int equalCount = 0;
			DPfPrintManager pm = DPfPrintManager.Instance;	//全体のエントリ
			if(pm.PrintEntry.Count != mEntryNameList.Items.Count){
				return false;
			} else {
				foreach (DPfPrintEntry inputPe in mEntryNameList.Items){		//フォームのエントリ
					foreach (DPfPrintEntry oldPe in pm.PrintEntry){
						if(oldPe.IsEqual(inputPe)){
							equalCount++;
							break;
						}
					}
				}
				if(equalCount == pm.PrintEntry.Count)
					return true;
				else 
					return false;
			}
		}
		//****************************************************************
		//登録印刷の名前にレイアウトＮＯ＋数字がはいったもので一番大きいものを持ってくる。
		//****************************************************************
		private int GetNum() {
			// Only names that start with PRINT_LAYOUT_NAME and have more characters after it are
			// examined, and their suffixes are parsed as numbers. For レイアウト3 and レイアウト12 the
			// result is 12. A suffix that does not parse throws and makes the whole result 0.
			try {
				int maxNo = 0;
				int temp = 0;
				foreach (DPfPrintEntry pe in mEntryNameList.Items){
					if((pe.PrintEntryName.Length > PRINT_LAYOUT_NAME.Length) && pe.PrintEntryName.Substring(0,PRINT_LAYOUT_NAME.Length) == PRINT_LAYOUT_NAME && (pe.PrintEntryName.Length > PRINT_LAYOUT_NAME.Length)) {
						temp = Convert.ToInt32(pe.PrintEntryName.Substring(PRINT_LAYOUT_NAME.Length,(pe.PrintEntryName.Length-PRINT_LAYOUT_NAME.Length)));
						if(temp > maxNo)
							maxNo = temp;
					}
				}
				return maxNo;
			}catch{
				return 0;
			}
		}



		private System.Windows.Forms.Label mDateCaption;
		private System.Windows.Forms.GroupBox mEntryNameGroup;
		private System.Windows.Forms.ListBox mEntryNameList;
		private System.Windows.Forms.Button mNameAddBtn;
		private System.Windows.Forms.Button mNameChangeBtn;
		private System.Windows.Forms.Button mNameDeleteBtn;
		private System.Windows.Forms.GroupBox mDetailGroup;
		private System.Windows.Forms.ListBox mDetailList;
		private System.Windows.Forms.Button mCalenderBtn;
		private System.Windows.Forms.Button mPrintBtn;
		private System.Windows.Forms.Button mPreviewBtn;
		private System.Windows.Forms.Button mSaveBtn;
		private System.Windows.Forms.Button mOkBtn;
		private System.Windows.Forms.Button mCancelBtn;
		private System.Windows.Forms.Label mDate;
		/// <summary>
		/// The print date as a yyyyMMdd string, set from today in the constructor or from the
		/// calendar. Print and Preview pass it through DFormatDateTime.ToDate.
		/// </summary>
		private string mDateData;
		private System.Windows.Forms.Label lblComment;
		private System.Windows.Forms.Label lblComment2;
		private System.Windows.Forms.Label lblComment3;
		private System.Windows.Forms.Label lblComment4;
	}
}
