using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Resources;
using System.Drawing.Text;
using System.Drawing.Printing;

using Dorriren.Core;
using Dorriren.Elrevan;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
	/// <summary>
	///  適時作成部（ニュース本文）
	/// </summary>
	public class DPfNewsBodyView : DView , IPrintable , IColorChangeable , ICopyable, IFontable_v
	{
		// 表題(メニュー用）
		private const string			MENUNAME		= "本文";
		// FormCategory(DB値参照用）
		private const string			FRM_CATEGORY	= "news";
		
		#region Private定義
		private System.Windows.Forms.Panel	mPnlBottom;
		private System.Windows.Forms.TextBox	mTxtHeadTitle;
		private System.Windows.Forms.TextBox	mTxtHeadTime;
		private System.Windows.Forms.TextBox	mTxtNewsTime;
		private System.Windows.Forms.TextBox	mTxtBody;
		private System.Windows.Forms.Button		mCmdNew;
		private System.Windows.Forms.Button		mCmdOld;
		private System.Windows.Forms.Button		mCmdClose;

		// 最後に取得したニュース見出しの時間
		private DateTime		mNewsDate;
		// ニュース見出しの時間
		public  DateTime		NewsDate			{ set { mNewsDate = value;}			get  { return mNewsDate;}			}

		bool					mRecievePrintData	= false;
		// ニュース本体
		DNewsBodyModel.DNewsBodyDetail	mBodyDetail;
		DSetupColor				mSetClrNews			= null;	// 色見本とニュースとだぶるため独自に設定（FormInitでFrmCategoryの色を読む）
		string					mNewsCode			="";	// 表示しているニュースコード
		//見出し表示時の画面
		DPfNewsView			mHeadLineV			= null;
		//メインを識別
		DPfMainView				mMain				=null;
		#endregion
		/// <summary>
		/// 印刷データ参照 Boolean
		/// </summary>
		public bool ReceivePrintData	{	get	{ return mRecievePrintData;}
			set	{	mRecievePrintData = value;}	}
		/// <summary>
		/// 色設定の種類（DB値参照用）
		/// </summary>
		protected virtual string FrmCategory { get { return FRM_CATEGORY; } }
		/// <summary>
		/// 見出し画面のカテゴリ
		/// </summary>
		protected virtual DConstFormStatus.CATEGORY HeadLineCategory { get { return DConstFormStatus.CATEGORY.NEWS; } }
		#region Constructor
		/// <summary>
		/// ConstructorでDeclaration Viewに遷移する画面ステータスを定義する。
		/// （画面ごとに異なる部分でここまでConstructorではできる限りふみこまない
		/// 
		/// </summary>
		/// <param name="fstatus">遷移後の画面ステータス</param>
		public DPfNewsBodyView(DFormStatus fstatus) : base (fstatus)
		{
			// 内部変数の初期化 
			InitializeComponent();
			this.Deactivate += new EventHandler(Form_Deactivate);

			// パネルBottomに配置するコントロール群の大きさ等
			int txtNewsTimeW = 100;
			int txtHeadTimeW = 100;
			int cmdNewW		 = 40;
			int cmdOldW		 = 40;
			int cmdCloseW	 = 40;
			// The title box gets whatever width is left after the two 100-pixel time boxes, the
			// three 40-pixel buttons and 20 pixels of gaps. For example, a 600-pixel form leaves
			// 600 - 320 = 280. A narrow form can make this negative.
			int txtHeadTitleW = this.Width - (txtNewsTimeW + txtHeadTimeW + cmdNewW + cmdOldW + cmdCloseW + 20);
			mNewsCode		 = "";
			// 基底パネル定義
			this.mPnlBottom = new Panel();
			// Layout is suspended on both the panel and the form while the controls are built.
			// Both are resumed after the panel is added, so layout runs once, not once per
			// control.
			this.mPnlBottom.SuspendLayout();
			this.SuspendLayout();
			// mPnlBottom
			// 
			this.mPnlBottom.Name = "mPnlBottom";
			this.mPnlBottom.Location = new Point(0, 0);
			this.mPnlBottom.Size = new Size(this.Width, this.Height);
			this.mPnlBottom.Dock = DockStyle.Fill;
			this.mPnlBottom.TabStop = false;
			// 上段表題のヘッダ定義
			mTxtHeadTitle		= new global::System.Windows.Forms.TextBox();
			mTxtHeadTitle.Location = new System.Drawing.Point(0,0);
			mTxtHeadTitle.Size = new System.Drawing.Size(txtHeadTitleW, 23);
			mTxtHeadTitle.Enabled = true;
			mTxtHeadTitle.BackColor = Color.LightGray;
			mTxtHeadTitle.ReadOnly = true;
			mTxtHeadTitle.TabStop = false;
			mTxtHeadTitle.Font = new System.Drawing.Font("ＭＳ Ｐゴシック",9,System.Drawing.FontStyle.Bold);

			// ニュース時刻ボタン
			mTxtNewsTime		= new global::System.Windows.Forms.TextBox();
			// Each header control is placed from the Right edge of the one before it. The title
			// box therefore has to be sized before the boxes and buttons that follow it.
			mTxtNewsTime.Location = new System.Drawing.Point(mTxtHeadTitle.Right + 3,0);
			mTxtNewsTime.Size = new System.Drawing.Size(txtNewsTimeW, 23);
			mTxtNewsTime.Enabled = true;
			mTxtNewsTime.BackColor = Color.LightGray;
			mTxtNewsTime.ReadOnly = true;
			mTxtNewsTime.TabStop = false;
			// 入力時刻ボタン
			mTxtHeadTime		= new global::System.Windows.Forms.TextBox();
			mTxtHeadTime.Location = new System.Drawing.Point(mTxtNewsTime.Right + 3,0);
			mTxtHeadTime.Size = new System.Drawing.Size(txtHeadTimeW, 23);
			mTxtHeadTime.Enabled = true;
			mTxtHeadTime.BackColor = Color.LightGray;
			mTxtHeadTime.ReadOnly = true;
			mTxtHeadTime.TabStop = false;
			// 次本文ボタン
			mCmdNew = new Button();
			mCmdNew.Location = new System.Drawing.Point(mTxtHeadTime.Right + 3,0);
			mCmdNew.Size = new System.Drawing.Size(cmdNewW, 23);
			mCmdNew.Text = "新";
			mCmdNew.Click	+= new EventHandler(mCmdNew_Click);
			mCmdNew.TabIndex = 2;
			// 前本文ボタン
			mCmdOld = new Button();
			mCmdOld.Location = new System.Drawing.Point(mCmdNew.Right + 1,0);
			mCmdOld.Size = new System.Drawing.Size(cmdOldW, 23);
			mCmdOld.Text = "旧";
			mCmdOld.Click	+= new EventHandler(mCmdOld_Click);
			mCmdOld.TabIndex = 3;
			// 窓閉じるボタン
			mCmdClose = new Button();
			mCmdClose.Location = new System.Drawing.Point(mCmdOld.Right + 1,0);
			mCmdClose.Size = new System.Drawing.Size(cmdCloseW, 23);
			mCmdClose.Text = "閉";
			mCmdClose.Click	+= new EventHandler(mCmdClose_Click);
			mCmdClose.TabIndex = 1;
			// ここからは内部変数を作る
			this.TxtBodyInit();
			FontSet();
			// パネルにコントロールを貼り付ける
			this.mPnlBottom.Controls.AddRange(new Control[] {
																mTxtHeadTitle,
																mTxtNewsTime,
																mTxtHeadTime,
																mTxtBody,
																mCmdNew,
																mCmdOld,
																mCmdClose
															});
			// 最後にFormの貼り付け
			this.Controls.Add(this.mPnlBottom);
			this.mPnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);

			// メインの取得
			DViewContainer conViewer = DViewContainer.Instance;
			// Only the first DPfMainView found is kept. If none is open, mMain stays null, and the
			// key and activation forwarding that checks it is skipped.
			foreach (DView v in conViewer) if (v is DPfMainView) { mMain = (DPfMainView) v;break;}

			// FormInit colours mTxtBody, so it has to run after the body box exists.
			FormInit();
		}
		#endregion
		/// <summary>
		/// 本文領域初期化 
		/// </summary>
		private void TxtBodyInit()
		{
			mTxtBody		= new global::System.Windows.Forms.TextBox();
			mTxtBody.Location = new System.Drawing.Point(0, mTxtHeadTitle.Bottom + 5);
			mTxtBody.Size = new System.Drawing.Size(this.Width - 10, this.Height - (mTxtHeadTitle.Bottom + 15));
			mTxtBody.Multiline = true;
			mTxtBody.WordWrap = false;
			mTxtBody.ScrollBars    = System.Windows.Forms.ScrollBars.Both;
			mTxtBody.Enabled = true;
			mTxtBody.ReadOnly = true;
			mTxtBody.TabStop = false;
			// FormStatus is cast to IFontable_fs, so the status passed to the constructor must
			// implement it.
			if ( DPfMainView.FontMode)	mTxtBody.Font = ((IFontable_fs)FormStatus).UserFont ;
			else						mTxtBody.Font = ((IFontable_fs)FormStatus).BaseFont ;
		}
		/// <summary>
		/// 親画面連絡用
		/// </summary>
		/// <param name="v"></param>
		protected override void ActiveNotice(DView v)
		{
			if(mMain != null) mMain.ActiveFormChk(v);
		}
		/// <summary>
		/// FormInit
		/// </summary>
		private void FormInit()
		{
			// 色合わせ
			mSetClrNews = new DSetupColor("other", FrmCategory);
			ReColorFix(mSetClrNews);

			// 見出し建値
			FormStatus.ReSetSearchCode(FormStatus.SearchCode);
			// This is the code as it stands after ReSetSearchCode, so the reset has to come first.
			mNewsCode	= FormStatus.SearchCode;

			// The cast requires the status to be a DPfNewsBodyFormStatus.
			mNewsDate	= ((DPfNewsBodyFormStatus)FormStatus).NewsDate;
			//見出し画面の取得
			DViewContainer conViewer = DViewContainer.Instance;
			// The loop has no break, so the last visible news view in the container wins. If there
			// is none, mHeadLineV stays null, and every handler that reaches through it will
			// throw.
			foreach (DView v in conViewer) if(v.FormStatus.Category == HeadLineCategory && v.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.HIDE) mHeadLineV = (DPfNewsView) v;
		}
		/// <summary>
		/// FormSize
		///  サイズ調整
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormSizeChanged(object sender, System.EventArgs e)
		{
			if(mTxtHeadTitle != null) {
				// The same sum as in the constructor is used, so the title absorbs every width
				// change while the boxes and buttons keep their size.
				mTxtHeadTitle.Width = this.Width - (mTxtNewsTime.Width + mTxtHeadTime.Width + mCmdNew.Width + mCmdOld.Width + mCmdClose.Width + 20);
				mTxtNewsTime.Left = mTxtHeadTitle.Right + 3;
				mTxtHeadTime.Left = mTxtNewsTime.Right + 3;
				mCmdNew.Left = mTxtHeadTime.Right + 3;
				mCmdOld.Left = mCmdNew.Right + 1;
				mCmdClose.Left = mCmdOld.Right + 1;
				mTxtBody.Width = this.Width - 10;
				// This uses a fixed 50-pixel allowance for the header, unlike the constructor,
				// which sizes the body from the title box's bottom edge.
				mTxtBody.Height = this.Height - 50;
			}
			// フォーム保存設定
			FormStatus.Size = this.Size;
			if(mHeadLineV is DPfNSikyoView) ((DPfNSikyoView)mHeadLineV).sbvHW = this.Size;
			else mHeadLineV.nbvHW  =this.Size;
			FormStatus.WindowState = this.WindowState;
		}
		/// <summary>
		/// FormClosing処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The form disposes itself during Closing, so whatever the base class does on Dispose
			// also runs when the window is closed.
			this.Dispose(true);
		}
		/// <summary>
		/// CreateModel
		/// </summary>
		/// <param name="req"></param>
		/// <returns></returns>
		protected override DModel CreateModel(DRequestContext req)
		{
			// ここを指定する
			if(req is DJNewsBodyRequestContext) return new DJNewsBodyModel(req);
			if(req is DGNewsBodyRequestContext) return new DGNewsBodyModel(req);

			// Request types other than these two get no model.
			return null;
		}
		/// <summary>
		/// SetUpModel
		/// </summary>
		/// <param name="model"></param>
		protected override void SetUpModel(DModel model)
		{
			if (model is DNewsBodyModel) 
			{
				DNewsBodyModel model2 = (DNewsBodyModel)model;
				// The handler added here must be removed in UnSetUpModel with an equal delegate,
				// so repeated set-ups do not deliver the same body more than once.
				model2.NewsBodyCallBack += new DNewsBodyModel.NewsBodyDelegate(NewsBody);
			}
		}
		/// <summary>
		/// UnSetUpModel
		/// </summary>
		/// <param name="model"></param>
		protected override void UnSetUpModel(DModel model)
		{
			// ここに通知を解除する処理を記述する
			if (model is DNewsBodyModel) 
			{
				DNewsBodyModel model2 = (DNewsBodyModel)model;
				model2.NewsBodyCallBack -= new DNewsBodyModel.NewsBodyDelegate(NewsBody);
			}
		}
		/// <summary>
		/// Modelの更新開始時処理 
		/// </summary>
		/// <param name="model"></param>
		public override void UpdateBegin(DModel model)
		{
		}

		/// <summary>
		/// ■ニュースリボーク返却ハンドラー
		/// </summary>
		/// <param name="bodydetail"></param>
		public void NewsBody(DNewsBodyModel.DNewsBodyDetail bodydetail)
		{
			mBodyDetail	= bodydetail;
			// The window title comes from the headline view's own search code, not from the item
			// being shown.
			this.Text	= mHeadLineV.GetMenuName(mHeadLineV.FormStatus.SearchCode);
			mTxtHeadTitle.Text	= bodydetail.NewsHead.Trim() + "(" + bodydetail.NewsCode + ")";
			mTxtNewsTime.Text	= DFormatDateTime.ToString(bodydetail.NewsTime, "MM/dd");
			mTxtHeadTime.Text	= DFormatDateTime.ToString(bodydetail.ReceiveTime, "MM/dd HH:mm");
			// A NewsCount of zero or less shows a fixed "not found" message instead of the body.
			if(mBodyDetail.NewsCount >0) mTxtBody.Text = bodydetail.NewsBody;
			else						mTxtBody.Text = "該当文字情報を取得できませんでした。";
			mRecievePrintData	= true;
			// This reactivates the form and re-enables the New and Old buttons that were disabled
			// when the request started.
			BodyActivate();
		}
		/// <summary>
		/// Modelの更新終了時処理 
		/// </summary>
		/// <param name="model"></param>
		public override void UpdateEnd(DModel model)
		{
			try {
				// Any exception here is swallowed, so a failed check leaves the print flag
				// unchanged.
				if( model is DNewsBodyModel && mBodyDetail != null && mBodyDetail.NewsBody != "") mRecievePrintData	= true;
			}
			catch {;}
		}
		/// <summary>
		/// 次本文ぼたんクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void mCmdNew_Click(object sender, System.EventArgs e)
		{
			// The New and Old buttons stay disabled with a wait cursor until NewsBody arrives and
			// calls BodyActivate.
			LockBtn(false);
			// This marks the next body request as coming from stepping rather than from the
			// headline list.
			mHeadLineV.FromNextBack	= true;
			mHeadLineV.GetNewBody();
		}
		/// <summary>
		/// 前ボタンクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void mCmdOld_Click(object sender, System.EventArgs e)
		{
			LockBtn(false);
			mHeadLineV.FromNextBack	= true;
			mHeadLineV.GetOldBody();
		}
		/// <summary>
		/// 閉じるボタンクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void mCmdClose_Click(object sender, System.EventArgs e)
		{
			this.Dispose(true);
		}
		/// <summary>
		/// PrintPage
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void PrintPage(object sender, PrintPageEventArgs e) { mHeadLineV.PrintPage(sender,e);}
		

		/// <summary>
		///  ColorChange
		/// </summary>
		/// <param name="setupColor"></param>
		public void ColorChange(DSetupColor setupcolor)
		{
			try {
				ReColorFix(setupcolor);
				mSetClrNews.ColorItemCreate("other",FrmCategory,0);
			} catch{}
		}
		/// <summary>
		/// 色合わせ
		/// </summary>
		/// <param name="setupColor"></param>
		private void ReColorFix(DSetupColor setupcolor)
		{
			mTxtBody.ForeColor   = setupcolor.GetColorCode("other",FrmCategory,"1");	// 　文字色
			mTxtBody.BackColor   = setupcolor.GetColorCode("other",FrmCategory,"2");	// 　背景色
		}
		/// <summary>
		///	画面クリア
		/// </summary>
		private void ClearBody()
		{
			mTxtBody.Text	= "";
			mTxtHeadTitle.Text	= "";
			mTxtHeadTime.Text	= "";
		}
		/// <summary>
		/// ニュース見出しを取得
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		private string GetNewsTitle(string code)
		{
			// If the query fails or finds no row, an empty title is returned. With several rows,
			// the last non-null title is kept.
			string result = "";
			try {
				OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB();
				OleDbCommand comm = conn.CreateCommand();
				comm.CommandText = "SELECT title FROM NEWS_CODE_M WHERE news_code=? And delete_time Is Null";
				// A null code is sent as an empty string, not as DBNull.
				comm.Parameters.AddWithValue("?", code == null ? "" : code);
				OleDbDataReader rs = comm.ExecuteReader();
				while(rs.Read()) {
					if(!rs.IsDBNull(0)) result = rs.GetString(0).Trim();
				}
				rs.Close();
				conn.Close();
			} catch {;}

			return result;
		}
		/// <summary>
		/// 誤作動防止のため同じコードを再度Callしようとした時無視する処理
		/// </summary>
		/// <param name="bodydetail"></param>
		public void ReCallNewsBody(DNewsBodyModel.DNewsBodyDetail bodydetail)
		{
			// Zero or negative counts are ignored, so the text already shown is kept instead of
			// being cleared.
			if(bodydetail.NewsCount <= 0 ) return;

			ClearBody();
			NewsBody(bodydetail);
			this.ReceivePrintData = true;
		}
		/// <summary>
		/// くりっくボタンのロック
		/// </summary>
		/// <param name="enabled"></param>
		private void LockBtn(bool enabled)
		{
			if(enabled)	this.Cursor = Cursors.Default;
			else		this.Cursor = Cursors.WaitCursor;
			mCmdNew.Enabled		= enabled;
			mCmdOld.Enabled		= enabled;
		}
		/// <summary>
		/// 見出し窓と一緒に動くための処理
		/// </summary>
		public void BodyActivate()
		{
			if (this.WindowState == FormWindowState.Minimized)
				this.WindowState = FormWindowState.Normal;
			this.Activate();
			LockBtn(true);
			// Focus goes to the button for the direction of the last step, so pressing Enter
			// repeats it.
			if(mHeadLineV.FlagFowRev) mCmdNew.Focus();
			else mCmdOld.Focus();
		}
		/// <summary>
		/// クリップボードへのコピー処理
		/// </summary>
		public void ClipboardCopy()
		{
			string iClpstr;
			iClpstr	= mTxtHeadTitle.Text + "," + mTxtNewsTime.Text + "," + mTxtHeadTime.Text
						+ "\n" + mTxtBody.Text;
			System.Windows.Forms.Clipboard.SetDataObject((object)iClpstr);
		}
		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfNewsBodyView));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "DPfNewsBodyView";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormKeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormClosing);
			this.SizeChanged += new System.EventHandler(this.FormSizeChanged);
		}
		#endregion Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// キー受信処理
		///  メイン受信メッセージが残る設定になっているのでここで停止させる
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">KeyEventArgs</param>
		public void FormKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape) {
				mHeadLineV.ReceivePrintData	= false;
				// The headline view's print flag is cleared before this form goes away.
				this.Dispose(true);
			} else if(e.Control && e.KeyCode == Keys.C) {	// クリップボードのコピー
				string iClpstr;
				iClpstr	= mTxtHeadTitle.Text + "," + mTxtNewsTime.Text + "," + mTxtHeadTime.Text
					+ "\n" + mTxtBody.Text;
				System.Windows.Forms.Clipboard.SetDataObject((object)iClpstr);
			} else if(mMain != null) mMain.FormKeyDown(this,e);
		}
		/// <summary>
		/// 上にいるときアクティブになる処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Form_Deactivate(object sender, System.EventArgs e)
		{
			// Whenever this form loses focus, the headline view is brought forward, so the two
			// windows move together.
			mHeadLineV.Activate();
		}
		/// <summary>
		/// フォント変更
		/// </summary>
		public void FontChange() { FontSet(); }

		private void  FontSet()
		{
			// The text is saved and then restored around the font swap so the body is redrawn in
			// the new font.
			string iStr = mTxtBody.Text;
			mTxtBody.Clear();
			if ( DPfMainView.FontMode)	mTxtBody.Font = ((IFontable_fs)FormStatus).UserFont ;
			else						mTxtBody.Font = ((IFontable_fs)FormStatus).BaseFont ;
			mTxtBody.Text = iStr;
		}

	}

}
