namespace Dorriren.Profit
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Data.OleDb;
	using System.Windows.Forms;

	using Dorriren.Core;

	/// <summary>
	/// 相場表（プライスリスト）画面の基底クラス。
	/// 銘柄名・日付・為替のラベルとスプレッドを持ち、リクエストの段階（ReqFlg）、
	/// 表示用の書式・色、日付の移動（カレンダー・前営業日・最終営業日・翌営業日）、印刷、コピーを受け持つ。
	/// </summary>
	public class DPfPLView : DPLView, IPrintable, ICopyable, IFontable_v
	{
		#region 定数

		/// <summary>期近・先限（チャートメニューの限月指定）</summary>
		protected const string CONTRACT_NEAR = "期近つなぎ";
		protected const string CONTRACT_FAR = "先限つなぎ";
		/// <summary>右クリックメニュー名</summary>
		protected const string MENU_CHART = "チャート";
		protected const string MENU_VIEWCHART = "ビューチャート";
		/// <summary>データなし印刷の文言</summary>
		protected const string MES_DATA_NONE = "データがありません";
		/// <summary>印刷フォント</summary>
		protected const string PRINT_FONT = "ＭＳ Ｐ明朝";
		/// <summary>印刷時の銘柄名の横位置</summary>
		protected readonly float STOCK_NAME_POS_X = 300.0f;

		/// <summary>
		/// PastPrice の plgettype（0:指定日の前営業日、1:指定日、2:指定日の翌営業日）
		/// </summary>
		private const string PL_GET_BACK = "0";
		private const string PL_GET_DATE = "1";
		private const string PL_GET_NEXT = "2";

		/// <summary>ラベル行の位置と余白</summary>
		private const int LABEL_TOP = 33;
		private const int CTL_MARGIN = 4;
		/// <summary>区切り線をつかめる上下の幅（ピクセル）</summary>
		private const int BORDER_GRIP = 2;

		#endregion

		#region コントロール

		protected AxFPSpread.AxvaSpread mSpread;
		protected Label mStockNameLbl;
		protected Label mDateLbl;
		protected Label mExchangeLbl;
		/// <summary>単位換算の切替（単位倍率のある銘柄だけ作る）</summary>
		protected CheckBox mUnitCheckBox = null;

		#endregion

		#region リクエスト状態

		/// <summary>
		/// Request phase: -1 first open, 0 looks for the last trading date, then each view's own
		/// steps.
		/// </summary>
		protected int ReqFlg = -1;
		/// <summary>画面毎の行情報</summary>
		protected ArrayList mRecieveDataList = new ArrayList();
		/// <summary>最終取引日（見つかるまでは DateTime.MinValue）</summary>
		protected DateTime mCloseDate = DateTime.MinValue;
		protected string mPastDate = "";
		/// <summary>受信データの日付（yyyyMMdd）</summary>
		protected string RequestDate = "";
		/// <summary>リアルタイムの日付（yyyyMMdd）</summary>
		protected string RealDate = "";
		/// <summary>最新時刻（HHmmss）</summary>
		protected string NewestTime = "";
		/// <summary>PastPrice の plgettype</summary>
		protected string PlGetType = PL_GET_DATE;
		/// <summary>前営業日（yyyyMMdd）</summary>
		protected string mPreviousDate = "";
		/// <summary>為替の銘柄コード</summary>
		protected string mExchangeCode = "";
		protected bool mRecievePrintData = false;
		protected bool mDayChangeFlg = false;
		/// <summary>区切り線のドラッグ中</summary>
		protected bool DashLineDrag = false;
		protected int mUnitPairStockDecimalPoint = 0;
		/// <summary>換算用の為替（当日・前日）</summary>
		protected DPLModel.DPLDetails mExchange = null;
		protected DPLModel.DPLDetails mPreviousExchange = null;
		/// <summary>為替の時刻と小数点桁数（未取得は -1）</summary>
		private string mExchangeTime = "";
		private int mExchangeDecimalPoint = -1;
		/// <summary>レイアウトから大きさを受け取った画面は、表に合わせて大きさを変えない</summary>
		private bool mSizeFromLayout = false;

		/// <summary>フォントサイズ毎の列幅・行高（同じ添字）</summary>
		protected float[] mLFontSize = new float[] { 9.0f, 11.0f, 14.0f };
		protected double[] mColWidth = new double[] { 8.0, 9.5, 12.0 };
		protected double[] mRowHeight = new double[] { 10.5, 12.5, 15.5 };

		#endregion

		#region コンストラクタ

		public DPfPLView()
		{
		}

		public DPfPLView(DFormStatus fstatus) : base(fstatus)
		{
			DPfPLFormStatus fs = (DPfPLFormStatus)fstatus;
			mPastDate = fs.PastDate;
			mSizeFromLayout = (fs.Size != Size.Empty);
			mExchangeCode = stockInfo.exchangeCode;

			InitializeControls();
			// ラベルができてから色を当て直す
			ColorChange(new DSetupColor("souba"));
		}

		private void InitializeControls()
		{
			this.SuspendLayout();

			mStockNameLbl = new Label();
			mStockNameLbl.AutoSize = true;
			mStockNameLbl.Font = new Font("MS UI Gothic", 12.0f, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
			mStockNameLbl.Location = new Point(CTL_MARGIN, LABEL_TOP);
			mStockNameLbl.Text = stockInfo.stockName;

			mDateLbl = new Label();
			mDateLbl.AutoSize = true;
			mDateLbl.Font = new Font("MS UI Gothic", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
			mDateLbl.Location = new Point(CTL_MARGIN, LABEL_TOP);
			mDateLbl.Text = "";

			mExchangeLbl = new Label();
			mExchangeLbl.AutoSize = true;
			mExchangeLbl.Font = new Font("MS UI Gothic", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
			mExchangeLbl.Location = new Point(CTL_MARGIN, LABEL_TOP);
			mExchangeLbl.Text = "";

			mSpread = new AxFPSpread.AxvaSpread();
			((System.ComponentModel.ISupportInitialize)mSpread).BeginInit();
			mSpread.Location = new Point(CTL_MARGIN, mStockNameLbl.Bottom + 10);
			mSpread.DisplayColHeaders = false;
			mSpread.DisplayRowHeaders = false;
			mSpread.GridShowHoriz = false;
			mSpread.GridShowVert = false;
			mSpread.OperationMode = FPSpread.OperationModeConstants.OperationModeRead;
			mSpread.MouseMoveEvent += new AxFPSpread._DSpreadEvents_MouseMoveEventHandler(SpreadMouseMove);
			mSpread.MouseDown += new MouseEventHandler(SpreadMouseDown);
			mSpread.MouseUp += new MouseEventHandler(SpreadMouseUp);
			((System.ComponentModel.ISupportInitialize)mSpread).EndInit();

			this.Controls.Add(mSpread);
			this.Controls.Add(mStockNameLbl);
			this.Controls.Add(mDateLbl);
			this.Controls.Add(mExchangeLbl);

			if (FormStatus.MenuName != "") this.Text = FormStatus.MenuName;
			else this.Text = stockInfo.stockName;
			this.Resize += new EventHandler(Form_Resize);

			this.ResumeLayout(false);
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 相場表の画面状態
		/// </summary>
		public new DPfPLFormStatus FormStatus
		{
			get { return (DPfPLFormStatus)base.FormStatus; }
			set { base.FormStatus = value; }
		}

		/// <summary>
		/// リアルタイム表示ならtrue、過去日表示ならfalse（画面状態にも保存）
		/// </summary>
		public bool RealMode
		{
			get { return FormStatus.RealMode; }
			set { FormStatus.RealMode = value; }
		}

		/// <summary>
		/// 過去日表示の日付（yyyyMMdd）
		/// </summary>
		public string PastDate
		{
			get { return mPastDate; }
			set
			{
				mPastDate = value;
				FormStatus.PastDate = value;
			}
		}

		/// <summary>
		/// 最終取引日
		/// </summary>
		public DateTime CloseDate
		{
			get { return mCloseDate; }
			set { mCloseDate = value; }
		}

		/// <summary>
		/// 区切り線の位置（固定行の下から数えた境界）
		/// </summary>
		protected int RowDashLine
		{
			get { return FormStatus.RowDashLine; }
			set { FormStatus.RowDashLine = value; }
		}

		/// <summary>
		/// 日付が進んだ（朝一のデータで取り直す）
		/// </summary>
		protected bool DayChangeFlg
		{
			get { return mDayChangeFlg; }
			set { mDayChangeFlg = value; }
		}

		/// <summary>
		/// 印刷・コピー用の日付文字列
		/// </summary>
		protected string DateLbl
		{
			get { return mDateLbl.Text; }
		}

		/// <summary>
		/// 印刷できるデータを受信済み
		/// </summary>
		public bool ReceivePrintData
		{
			get { return mRecievePrintData; }
		}

		#endregion

		#region 子画面でオーバーライドするメソッド

		/// <summary>
		/// 子Viewの初期化を行います。(オーバーライド推奨)
		/// 取り直しの前、受信データの一覧を空にした後に呼ばれる。
		/// </summary>
		protected virtual void InitializeChildView()
		{
		}

		/// <summary>
		/// スプレッドの初期設定
		/// </summary>
		public virtual void DoSpreadInit()
		{
		}

		/// <summary>
		/// 単位換算表示の描き直し
		/// </summary>
		protected virtual void DisplayDataUnit()
		{
		}

		protected virtual void ChartMenu()
		{
		}

		protected virtual void ViewChartMenu()
		{
		}

		protected virtual void ContractMenu()
		{
		}

		#endregion

		#region 日付・時刻

		/// <summary>
		/// Phase 0 only keeps the latest date as the close date. Later phases show the date, keep
		/// it as RequestDate and, in real mode, note a day change.
		/// </summary>
		protected virtual void DataDate(object sender, DPLModel.DPLDetails d)
		{
			if (!IsDate(d.Val)) return;

			if (ReqFlg == 0)
			{
				if (mCloseDate < DFormatDateTime.ToDate(d.Val.Trim()))
					mCloseDate = DFormatDateTime.ToDate(d.Val.Trim());
				return;
			}

			RequestDate = d.Val.Trim();
			// 前後の営業日を取得したときは、取得した日付が過去日になる
			if (PlGetType == PL_GET_NEXT || PlGetType == PL_GET_BACK) PastDate = RequestDate;

			if (RealMode && RealDate != RequestDate)
			{
				if (RealDate.Trim() != "" && DFormatDateTime.ToDate(RealDate) < DFormatDateTime.ToDate(RequestDate))
					mDayChangeFlg = true;
				RealDate = RequestDate;
				NewestTime = "";
			}

			mDateLbl.Text = (GetJpnsDateStyle(RequestDate) + GetJpnsTimeStyle(NewestTime)).Trim();
			Centeringlbls();
		}

		/// <summary>
		/// Only today's live times count; a time replaces the shown one when it is newer.
		/// </summary>
		protected virtual void DataTime(object sender, DPLModel.DPLDetails d)
		{
			if (d.Val == null) return;
			if (!RealMode || RealDate == "" || DFormatDateTime.ToString(DSystemStatus.Instance.DGToday, "yyyyMMdd") != RealDate) return;

			string val = d.Val.Trim();
			if (val == "") return;
			double od, nt;
			if (NewestTime.Trim() != "" && double.TryParse(val, out od) && double.TryParse(NewestTime, out nt) && od <= nt) return;

			NewestTime = val;
			mDateLbl.Text = (GetJpnsDateStyle(RealDate) + GetJpnsTimeStyle(NewestTime)).Trim();
			Centeringlbls();
		}

		/// <summary>
		/// モデルの日付が進んだ
		/// </summary>
		protected void DayChange(object sender, EventArgs e)
		{
			mDayChangeFlg = true;
		}

		/// <summary>
		/// 通日銘柄で暦の日付が進んだ（時刻だけ取り直す）
		/// </summary>
		protected void FDayChange(object sender, EventArgs e)
		{
			NewestTime = "";
		}

		/// <summary>
		/// 日付が進んだので、新しい日のデータを最初から取り直す
		/// </summary>
		protected void FirstMorningDataEvent()
		{
			mCloseDate = DateTime.MinValue;
			RestartRequest();
		}

		#endregion

		#region 為替

		protected void ExchangeTime(object sender, DPLModel.DPLDetails d)
		{
			if (d.Val == null || d.Val.Trim() == "") return;
			mExchangeTime = d.Val.Trim();
		}

		protected void ExchangeValue(object sender, DPLModel.DPLDetails d)
		{
			if (d.Val == null || d.Val.Trim() == "") return;
			if (mExchangeDecimalPoint < 0) mExchangeDecimalPoint = GetUnitPairStockDecimalPoint(mExchangeCode);
			mExchangeLbl.Text = ("為替 " + GetPriceWithComma(d.Val.Trim(), mExchangeDecimalPoint) + GetJpnsTimeStyle(mExchangeTime)).Trim();
			if (d.Status == DPLModel.DPLDetails.STATUS.NORMAL)
			{
				mExchangeLbl.ForeColor = KawaseForeColor;
				mExchangeLbl.BackColor = PriceBackColor;
			}
			else
			{
				mExchangeLbl.ForeColor = KawaseRevForeColor;
				mExchangeLbl.BackColor = KawaseRevBackColor;
			}
			Centeringlbls();
		}

		/// <summary>
		/// 前日の為替が取れなかったときは当日の為替で換算する
		/// </summary>
		protected void ChkExchangeData()
		{
			if (mPreviousExchange == null || mPreviousExchange.Val.Trim() == "") mPreviousExchange = mExchange;
		}

		/// <summary>
		/// 単位倍率のある銘柄に換算の切替を作る
		/// </summary>
		protected void DoUnitMagunificationInit()
		{
			if (stockInfo.unitMagnification <= 0 || stockInfo.unitMagnification == 1) return;
			if (mUnitCheckBox != null) return;

			mUnitCheckBox = new CheckBox();
			mUnitCheckBox.AutoSize = true;
			mUnitCheckBox.Text = "単位換算";
			mUnitCheckBox.Font = new Font("MS UI Gothic", mDateLbl.Font.Size, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
			mUnitCheckBox.Location = new Point(CTL_MARGIN, CTL_MARGIN);
			mUnitCheckBox.Checked = FormStatus.UnitMode;
			mUnitCheckBox.CheckedChanged += new EventHandler(UnitCheckBox_CheckedChanged);
			this.Controls.Add(mUnitCheckBox);
		}

		private void UnitCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			FormStatus.UnitMode = mUnitCheckBox.Checked;
			mSpread.ReDraw = false;
			DisplayDataUnit();
			mSpread.ReDraw = true;
		}

		/// <summary>
		/// In unit mode a price is multiplied by the unit magnification and the exchange rate
		/// (the previous day's for previous prices); otherwise it is returned as it is.
		/// </summary>
		protected string UnitConvert(string val, bool previous)
		{
			if (val == null) return "";
			if (!FormStatus.UnitMode || stockInfo.unitMagnification <= 0) return val;
			DPLModel.DPLDetails rate = previous ? mPreviousExchange : mExchange;
			if (rate == null) return val;
			double v, r;
			if (!double.TryParse(RemovalPause(val.Trim()), out v) || !double.TryParse(RemovalPause(rate.Val.Trim()), out r)) return val;
			return Convert.ToString(Round(v * r * stockInfo.unitMagnification, mUnitPairStockDecimalPoint));
		}

		/// <summary>
		/// 銘柄の小数点桁数（マスタになければ表示銘柄の桁数）
		/// </summary>
		protected int GetUnitPairStockDecimalPoint(string stockCode)
		{
			int ret = stockInfo.decimalPoint;
			if (stockCode == null || stockCode == "") return ret;
			try
			{
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					if (conn == null) return ret;
					OleDbCommand comm = conn.CreateCommand();
					comm.CommandText = "select places_of_decimals from STOCK_M where stock_code = ?";
					comm.Parameters.AddWithValue("@stock_code", stockCode);
					using (OleDbDataReader rd = comm.ExecuteReader())
					{
						if (rd.Read() && !rd.IsDBNull(0)) ret = rd.GetInt32(0);
						rd.Close();
					}
					conn.Close();
				}
			}
			catch (OleDbException)
			{
			}
			return ret;
		}

		#endregion

		#region 書式

		/// <summary>
		/// 斜体は右端が欠けないよう空白を足す
		/// </summary>
		protected string FontFormat(string str, Font font)
		{
			if (str == null) str = "";
			switch (font.Style)
			{
				case FontStyle.Italic:
					return (str.Trim() + " ");
				case FontStyle.Bold | FontStyle.Italic:
					return (str.Trim() + "  ");
				default:
					return (str.Trim());
			}
		}

		/// <summary>
		/// 数値を桁区切り・小数点桁数付きにする（数値でなければそのまま）
		/// </summary>
		protected string GetPriceWithComma(string val, int dec)
		{
			if (val == null) return "";
			double d;
			if (!double.TryParse(RemovalPause(val.Trim()), out d)) return val.Trim();
			return d.ToString(NumberFormat(dec));
		}

		/// <summary>
		/// 前日比：プラスには＋を付ける
		/// </summary>
		protected string GetPreviousRatioWithComma(string val, int dec)
		{
			if (val == null) return "";
			double d;
			if (!double.TryParse(RemovalPause(val.Trim()), out d)) return val.Trim();
			return (Math.Sign(d) == 1 ? "+" : "") + d.ToString(NumberFormat(dec));
		}

		private static string NumberFormat(int dec)
		{
			if (dec <= 0) return "#,##0";
			return "#,##0.".PadRight(6 + dec, '0');
		}

		/// <summary>
		/// 桁区切りを外す
		/// </summary>
		protected string RemovalPause(string str)
		{
			if (str == null) return "";
			return str.Replace(",", "");
		}

		/// <summary>
		/// 特殊気配の記号（ストップ高・安、終値）
		/// </summary>
		protected string GetSpecialSign(DPLModel.DPLDetails d)
		{
			if (d == null) return "";
			switch (d.SpecialSign)
			{
				case DPLModel.DPLDetails.SPECIAL_SIGN.STOP_H:
					return "H ";
				case DPLModel.DPLDetails.SPECIAL_SIGN.STOP_L:
					return "L ";
				case DPLModel.DPLDetails.SPECIAL_SIGN.END_PRICE:
					return "* ";
				default:
					return "";
			}
		}

		/// <summary>
		/// 限月（yyyyMM）を表示用（yyyy/MM）にする
		/// </summary>
		protected string CMFormat(string contractMonth)
		{
			if (contractMonth == null) return "";
			string s = contractMonth.Trim();
			if (s.Length == 6 && IsNumber(s)) return s.Substring(0, 4) + "/" + s.Substring(4, 2);
			return s;
		}

		/// <summary>
		/// yyyyMMdd を「yyyy年MM月dd日」にする
		/// </summary>
		protected string GetJpnsDateStyle(string val)
		{
			if (!IsDate(val)) return "";
			string s = val.Trim();
			return s.Substring(0, 4) + "年" + s.Substring(4, 2) + "月" + s.Substring(6, 2) + "日";
		}

		/// <summary>
		/// HHmmss（HHmm）を「 HH:mm」にする
		/// </summary>
		protected string GetJpnsTimeStyle(string val)
		{
			if (val == null) return "";
			string s = val.Trim();
			if (s.Length == 5 || s.Length == 3) s = "0" + s;
			if (s.Length < 4 || !IsNumber(s)) return "";
			return " " + s.Substring(0, 2) + ":" + s.Substring(2, 2);
		}

		/// <summary>
		/// 取引日（yyyyMMdd）を括弧内の「MM/dd」にする
		/// </summary>
		protected string GetJpnsFDateStyle(string val)
		{
			if (!IsDate(val)) return "";
			string s = val.Trim();
			return s.Substring(4, 2) + "/" + s.Substring(6, 2);
		}

		/// <summary>
		/// 数値の符号（数値でなければ0）
		/// </summary>
		protected int GetPlusMinusSign(string val)
		{
			double d;
			if (val == null || !double.TryParse(RemovalPause(val.Trim()), out d)) return 0;
			return Math.Sign(d);
		}

		/// <summary>
		/// yyyyMMdd の日付か
		/// </summary>
		protected bool IsDate(string date)
		{
			if (date == null) return false;
			DateTime dt;
			return DateTime.TryParseExact(date.Trim(), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out dt);
		}

		private static bool IsNumber(string s)
		{
			foreach (char c in s) if (c < '0' || c > '9') return false;
			return s.Length > 0;
		}

		protected double Round(double val, int dec)
		{
			if (dec < 0) dec = 0;
			return Math.Round(val, dec, MidpointRounding.AwayFromZero);
		}

		#endregion

		#region セルの値と色

		/// <summary>
		/// Price colours by sign: stop high/low in NORMAL status, the rate colours of the sign
		/// otherwise as DPLView.SelectRateColor.
		/// </summary>
		protected void SelectPriceColorValues(DPLModel.DPLDetails d, out Color fc, out Color bc, int sign)
		{
			fc = PriceForeColor;
			bc = PriceBackColor;
			if (d.Status == DPLModel.DPLDetails.STATUS.NORMAL)
			{
				if (d.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.STOP_H) fc = StopHForeColor;
				else if (d.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.STOP_L) fc = StopLForeColor;
				else
				{
					switch (Math.Sign(sign))
					{
						case -1: fc = RateMinusForeColor; break;
						case 1: fc = RatePlusForeColor; break;
						default: fc = RateEqualForeColor; break;
					}
				}
			}
			else
			{
				switch (Math.Sign(sign))
				{
					case -1: fc = RateMinusRevForeColor; bc = RateMinusRevBackColor; break;
					case 1: fc = RatePlusRevForeColor; bc = RatePlusRevBackColor; break;
					default: fc = RateEqualRevForeColor; bc = RateEqualRevBackColor; break;
				}
			}
		}

		/// <summary>
		/// 価格：現在のセルに色を付け、特殊記号付きの表示文字列を返す
		/// </summary>
		protected string DisplayValueOnSpread(DPLModel.DPLDetails d, int sign, int dec)
		{
			if (d == null) return "";
			SetCellColor(d, sign);
			if (d.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR || d.Val == null || d.Val.Trim() == "") return "";
			return GetSpecialSign(d) + GetPriceWithComma(UnitConvert(d.Val.Trim(), false), dec);
		}

		/// <summary>
		/// 出来高：現在のセルに色を付け、桁区切りの文字列を返す
		/// </summary>
		protected string DisplayVolumeOnSpread(DPLModel.DPLDetails d, int sign, int dec)
		{
			if (d == null) return "";
			SetCellColor(d, sign);
			if (d.Val == null) return "";
			return GetPriceWithComma(d.Val.Trim(), dec);
		}

		/// <summary>
		/// 仮の値（板寄せ前など）：仮値の文字色で表示する
		/// </summary>
		protected string DisplayTempOnSpread(DPLModel.DPLDetails d, int sign, int dec)
		{
			if (d == null) return "";
			SetCellColor(d, sign);
			if (d.Status == DPLModel.DPLDetails.STATUS.NORMAL) mSpread.ForeColor = TempForeColor;
			if (d.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.CLEAR || d.Val == null || d.Val.Trim() == "") return "";
			return GetSpecialSign(d) + GetPriceWithComma(UnitConvert(d.Val.Trim(), false), dec);
		}

		/// <summary>
		/// 前日比：符号の色を付け、＋付きの文字列を返す
		/// </summary>
		protected string DisplayPrevRatioOnSpread(DPLModel.DPLDetails d, int dec)
		{
			if (d == null || d.Val == null) return "";
			return DisplayPrevRatioOnSpread(d.Val, d.Status, dec);
		}

		protected string DisplayPrevRatioOnSpread(string val, DPLModel.DPLDetails.STATUS status, int dec)
		{
			if (val == null || val.Trim() == "") return "";
			Color fc, bc;
			SelectPriceColorValues(new DPLModel.DPLDetails(0, val, status, DPLModel.DPLDetails.SPECIAL_SIGN.NONE), out fc, out bc, GetPlusMinusSign(val));
			mSpread.ForeColor = fc;
			mSpread.BackColor = bc;
			return GetPreviousRatioWithComma(val.Trim(), dec);
		}

		private void SetCellColor(DPLModel.DPLDetails d, int sign)
		{
			Color fc, bc;
			SelectPriceColorValues(d, out fc, out bc, sign);
			mSpread.ForeColor = fc;
			mSpread.BackColor = bc;
		}

		/// <summary>
		/// 終値が付いたら同じ行の売・買気配に「*」を出す
		/// </summary>
		protected void MakeKehaineAsterisk(DPLModel.DPLDetails d, int sign, int colSell, int colBuy, int row)
		{
			if (d == null || d.SpecialSign != DPLModel.DPLDetails.SPECIAL_SIGN.END_PRICE) return;
			int col = mSpread.Col;
			int r = mSpread.Row;
			Color fc, bc;
			SelectPriceColorValues(d, out fc, out bc, sign);
			foreach (int c in new int[] { colSell, colBuy })
			{
				mSpread.Col = c;
				mSpread.Row = row;
				mSpread.ForeColor = fc;
				mSpread.BackColor = bc;
				mSpread.Text = FontFormat("*", FormStatus.UserFont);
			}
			mSpread.Col = col;
			mSpread.Row = r;
		}

		/// <summary>
		/// 印刷時の文字色（H・＋は赤、L・－は青）
		/// </summary>
		protected Color Get_PrintForeColor(string val)
		{
			if (val == null || val.Length == 0 || val == "-") return Color.Black;
			switch (val.Substring(0, 1))
			{
				case "+":
				case "H":
					return Color.Red;
				case "-":
				case "L":
					return Color.Blue;
				default:
					return Color.Black;
			}
		}

		#endregion

		#region レイアウト

		/// <summary>
		/// 列幅：フォントサイズに応じた幅
		/// </summary>
		protected double GetSprColWidth()
		{
			return mColWidth[FontSizeIndex()];
		}

		private double GetSprRowHeight()
		{
			return mRowHeight[FontSizeIndex()];
		}

		private int FontSizeIndex()
		{
			float size = (FormStatus == null) ? 9.0f : FormStatus.UserFont.Size;
			int idx = 0;
			for (int i = 0; i < mLFontSize.Length && i < mColWidth.Length && i < mRowHeight.Length; i++)
				if (size >= mLFontSize[i]) idx = i;
			return idx;
		}

		private int ColPixels(int col)
		{
			int current = mSpread.Col;
			mSpread.Col = col;
			bool hidden = mSpread.ColHidden;
			mSpread.Col = current;
			if (hidden) return 0;
			int twips = 0;
			mSpread.ColWidthToTwips((float)mSpread.get_ColWidth(col), ref twips);
			return twips / 15;
		}

		private int RowPixels(int row)
		{
			int twips = 0;
			mSpread.RowHeightToTwips(row, (float)mSpread.get_RowHeight(row), ref twips);
			return twips / 15;
		}

		/// <summary>
		/// スプレッドの表示幅（全列＋枠）
		/// </summary>
		protected int GetSpreadDispWidth()
		{
			int w = 0;
			for (int c = 1; c <= mSpread.MaxCols; c++) w += ColPixels(c);
			return w + 4;
		}

		private int GetSpreadDispHeight()
		{
			int h = 0;
			for (int r = 1; r <= mSpread.MaxRows; r++) h += RowPixels(r);
			return h + 4;
		}

		/// <summary>
		/// Number of the row border nearest to y, counted from the bottom of the frozen rows (0
		/// above it).
		/// </summary>
		protected int GetSpreadBorderNo(int y)
		{
			int bottom = 0;
			int best = 0;
			int bestDist = int.MaxValue;
			for (int r = 1; r <= mSpread.MaxRows; r++)
			{
				bottom += RowPixels(r);
				int dist = Math.Abs(bottom - y);
				if (r >= mSpread.RowsFrozen && dist < bestDist)
				{
					bestDist = dist;
					best = r - mSpread.RowsFrozen;
				}
			}
			return best;
		}

		/// <summary>
		/// y が区切り線（境界 row）の上にあるか
		/// </summary>
		protected bool CheckSpreadBorderDragStart(int row, int y)
		{
			int last = mSpread.RowsFrozen + row;
			if (row <= 0 || last > mSpread.MaxRows) return false;
			int bottom = 0;
			for (int r = 1; r <= last; r++) bottom += RowPixels(r);
			return Math.Abs(bottom - y) <= BORDER_GRIP;
		}

		/// <summary>
		/// Places the spread under the labels and fits it to the window; with fit the window is
		/// first sized to the whole spread, unless the layout gave the window its size.
		/// </summary>
		protected void FormResize(bool fit)
		{
			if (mSpread == null) return;
			mSpread.Top = mStockNameLbl.Bottom + 10;
			if (fit && !mSizeFromLayout && WindowState == FormWindowState.Normal)
				this.ClientSize = new Size(GetSpreadDispWidth() + CTL_MARGIN * 2, mSpread.Top + GetSpreadDispHeight() + CTL_MARGIN);
			mSpread.Size = new Size(Math.Max(ClientSize.Width - CTL_MARGIN * 2, 0), Math.Max(ClientSize.Height - mSpread.Top - CTL_MARGIN, 0));
			Centeringlbls();
		}

		private void Form_Resize(object sender, EventArgs e)
		{
			if (WindowState != FormWindowState.Minimized) FormResize(false);
		}

		/// <summary>
		/// Date on the left, stock name in the middle and exchange on the right of the spread's
		/// shown width.
		/// </summary>
		protected virtual void Centeringlbls()
		{
			if (mSpread == null) return;
			int width = Math.Min(GetSpreadDispWidth(), ClientSize.Width - CTL_MARGIN * 2);
			mDateLbl.Left = CTL_MARGIN;
			mStockNameLbl.Left = Math.Max(CTL_MARGIN + (width - mStockNameLbl.Width) / 2, mDateLbl.Right + CTL_MARGIN);
			mExchangeLbl.Left = Math.Max(CTL_MARGIN + width - mExchangeLbl.Width, mStockNameLbl.Right + CTL_MARGIN);
		}

		/// <summary>
		/// Applies the user font to the labels and every cell and sizes columns and rows to it.
		/// </summary>
		public void FontChange()
		{
			Font f = FormStatus.UserFont;
			mDateLbl.Font = new Font(f.FontFamily, f.Size, f.Style);
			mExchangeLbl.Font = new Font(f.FontFamily, f.Size, f.Style);
			mStockNameLbl.Font = new Font(f.FontFamily, f.Size + 3.0f, f.Style | FontStyle.Bold);
			if (mUnitCheckBox != null) mUnitCheckBox.Font = new Font(f.FontFamily, f.Size, f.Style);

			mSpread.ReDraw = false;
			mSpread.BlockMode = true;
			mSpread.Col = 1;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row = 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.FontName = f.Name;
			mSpread.FontSize = f.Size;
			mSpread.FontBold = f.Bold;
			mSpread.FontItalic = f.Italic;
			mSpread.BlockMode = false;
			mSpread.set_ColWidth(-1, GetSprColWidth());
			mSpread.set_ColWidth(1, 0.5);
			mSpread.set_RowHeight(-1, GetSprRowHeight());
			mSpread.ReDraw = true;

			FormResize(true);
		}

		#endregion

		#region 罫線

		private void SetBorder(int col, int col2, int row, int row2, short type, FPSpread.CellBorderStyleConstants style, Color color)
		{
			if (row < 1 || row2 < row || row2 > mSpread.MaxRows) return;
			mSpread.BlockMode = true;
			mSpread.Col = col;
			mSpread.Col2 = col2;
			mSpread.Row = row;
			mSpread.Row2 = row2;
			mSpread.CellBorderType = type;
			mSpread.CellBorderStyle = style;
			mSpread.CellBorderColor = color;
			mSpread.Action = FPSpread.ActionConstants.ActionSetCellBorder;
			mSpread.BlockMode = false;
		}

		/// <summary>
		/// 見出し（固定行）の下線
		/// </summary>
		protected void DrawHeaderLine()
		{
			SetBorder(2, mSpread.MaxCols, mSpread.RowsFrozen, mSpread.RowsFrozen, (short)FPSpread.CellBorderTypeConstants.CellBorderTypeBottom, FPSpread.CellBorderStyleConstants.CellBorderStyleSolid, RuledLineColor);
		}

		/// <summary>
		/// 最終行（合計行）の上線
		/// </summary>
		protected void DrawFooterLine()
		{
			SetBorder(2, mSpread.MaxCols, mSpread.MaxRows - 1, mSpread.MaxRows - 1, (short)FPSpread.CellBorderTypeConstants.CellBorderTypeBottom, FPSpread.CellBorderStyleConstants.CellBorderStyleSolid, RuledLineColor);
		}

		/// <summary>
		/// 限月の行の間の線
		/// </summary>
		protected void DrawContractMonthLine()
		{
			SetBorder(2, mSpread.MaxCols, mSpread.RowsFrozen + 1, mSpread.MaxRows - 2, (short)FPSpread.CellBorderTypeConstants.CellBorderTypeBottom, FPSpread.CellBorderStyleConstants.CellBorderStyleDot, RuledLineColor);
		}

		/// <summary>
		/// 区切り線（RowDashLine の境界）
		/// </summary>
		protected void DrawDashLine()
		{
			int row = mSpread.RowsFrozen + RowDashLine;
			if (RowDashLine <= 0 || row >= mSpread.MaxRows - 1) return;
			SetBorder(2, mSpread.MaxCols, row, row, (short)FPSpread.CellBorderTypeConstants.CellBorderTypeBottom, FPSpread.CellBorderStyleConstants.CellBorderStyleDash, RuledLineColor);
		}

		protected void EraseDashLine()
		{
			int row = mSpread.RowsFrozen + RowDashLine;
			if (RowDashLine <= 0 || row >= mSpread.MaxRows - 1) return;
			SetBorder(2, mSpread.MaxCols, row, row, 0, FPSpread.CellBorderStyleConstants.CellBorderStyleBlank, RuledLineColor);
		}

		#endregion

		#region 区切り線のドラッグ

		private void SpreadMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && CheckSpreadBorderDragStart(RowDashLine, e.Y)) DashLineDrag = true;
		}

		private void SpreadMouseUp(object sender, MouseEventArgs e)
		{
			DashLineDrag = false;
		}

		/// <summary>
		/// Drags the dashed line between data rows, and shows the resize cursor over it.
		/// </summary>
		protected virtual void SpreadMouseMove(object sender, AxFPSpread._DSpreadEvents_MouseMoveEvent e)
		{
			if (e.button > 1) return;
			if (DashLineDrag && e.button == 1)
			{
				int borderNo = GetSpreadBorderNo(e.y);
				if (borderNo > 0 && borderNo != RowDashLine && borderNo < mRecieveDataList.Count + 1)
				{
					EraseDashLine();
					DrawContractMonthLine();
					RowDashLine = borderNo;
					DrawDashLine();
				}
			}
			else if (CheckSpreadBorderDragStart(RowDashLine, e.y))
			{
				mSpread.CursorType = FPSpread.CursorTypeConstants.CursorTypeDefault;
				mSpread.CursorStyle = FPSpread.CursorStyleConstants.CursorStyleDefRowResize;
			}
			else
			{
				mSpread.CursorType = FPSpread.CursorTypeConstants.CursorTypeDefault;
				mSpread.CursorStyle = FPSpread.CursorStyleConstants.CursorStyleArrow;
				DashLineDrag = false;
			}
		}

		#endregion

		#region 右クリックメニュー

		/// <summary>
		/// 右クリックメニューを作り直す（チャート・ビューチャート・限月別情報）
		/// </summary>
		protected void CreateRightClickMenu()
		{
			this.ContextMenu = new ContextMenu();
			ChartMenu();
			ViewChartMenu();
			ContractMenu();
			mSpread.ContextMenu = this.ContextMenu;
		}

		/// <summary>
		/// レイアウトで開いていたビューチャートを開き直す
		/// </summary>
		public void CallViewChart()
		{
			DPfPLFormStatus fs = FormStatus;
			if (fs.VCLEntry.ViewChart != "1") return;

			DPfViewChartFormStatus status = new DPfViewChartFormStatus(FormStatus.SearchCode, stockInfo.stockName, fs.VCLEntry.VC_ContractMonth, 0, DConstFormStatus.DI_TYPE.MDI);
			try
			{
				status.StartPosition = FormStartPosition.Manual;
				status.Size = new Size(Convert.ToInt32(fs.VCLEntry.VC_Width), Convert.ToInt32(fs.VCLEntry.VC_Height));
				status.Location = new Point(Convert.ToInt32(fs.VCLEntry.VC_X), Convert.ToInt32(fs.VCLEntry.VC_Y));
				status.WindowState = (FormWindowState)Convert.ToInt32(fs.VCLEntry.VC_WindowState);
			}
			catch (FormatException)
			{
				// 位置・サイズのないレイアウトは既定の位置で開く
			}
			DView view = status.CreateView(MdiParent);
			if (view != null)
			{
				((DPfViewChartView)view).ParentView = this;
				view.Show();
				view.RequestStart();
				view.WindowState = view.FormStatus.WindowState;
			}
		}

		#endregion

		#region 日付の移動（ツールバー）

		/// <summary>
		/// カレンダーで選んだ日のデータを表示する
		/// </summary>
		public void ShowCalendar()
		{
			DPfPLCalendar calendar = new DPfPLCalendar();
			calendar.ShowDialog(this);
			if (!calendar.IsSetDate) return;
			ChangeDate(false, calendar.Date, PL_GET_DATE);
		}

		/// <summary>
		/// 表示中の日の前営業日
		/// </summary>
		public void PreData_Click()
		{
			ChangeDate(false, ShownDate(), PL_GET_BACK);
		}

		/// <summary>
		/// 最終営業日（リアルタイム表示に戻る）
		/// </summary>
		public void LastData_Click()
		{
			ChangeDate(true, "", PL_GET_DATE);
		}

		/// <summary>
		/// 表示中の日の翌営業日
		/// </summary>
		public void NextData_Click()
		{
			ChangeDate(false, ShownDate(), PL_GET_NEXT);
		}

		private string ShownDate()
		{
			if (IsDate(RequestDate)) return RequestDate;
			if (IsDate(mPastDate)) return mPastDate;
			return DFormatDateTime.ToString(DSystemStatus.Instance.DGToday, "yyyyMMdd");
		}

		private void ChangeDate(bool realMode, string pastDate, string plGetType)
		{
			RealMode = realMode;
			PastDate = pastDate;
			PlGetType = plGetType;
			RestartRequest();
		}

		/// <summary>
		/// Stops the view's requests, clears what it shows and starts again from the first phase.
		/// </summary>
		private void RestartRequest()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			RequestStop();

			ReqFlg = -1;
			mRecieveDataList.Clear();
			RequestDate = "";
			RealDate = "";
			NewestTime = "";
			mPreviousDate = "";
			mExchange = null;
			mPreviousExchange = null;
			mRecievePrintData = false;
			mDayChangeFlg = false;
			mDateLbl.Text = "";

			mSpread.ReDraw = false;
			mSpread.BlockMode = true;
			mSpread.Col = 1;
			mSpread.Col2 = mSpread.MaxCols;
			mSpread.Row = 1;
			mSpread.Row2 = mSpread.MaxRows;
			mSpread.Action = FPSpread.ActionConstants.ActionClear;
			mSpread.BlockMode = false;
			InitializeChildView();
			DoSpreadInit();
			mSpread.ReDraw = true;

			if (MdiParent is DPfMainView) ((DPfMainView)MdiParent).SetToolBtn(false, RealMode);
			RequestStart();
		}

		/// <summary>
		/// 隣の銘柄に切り替える（同じ位置・大きさで、その銘柄の相場表を開き直す）
		/// </summary>
		public void BrandChange_Click(string stockCode, string stockName, string tradeType, string unit)
		{
			DPfPLFormStatus fs;
			switch (new DTradeType(tradeType).TradeType)
			{
				case DTradeType.TRADE_TYPE.KAIGAI:
					fs = new DPfPLKaigaiFormStatus(stockCode, stockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
					break;
				case DTradeType.TRADE_TYPE.ITAYOSE:
					fs = new DPfPLItayoseFormStatus(stockCode, stockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
					break;
				case DTradeType.TRADE_TYPE.OPTION:
					fs = new DPfPLOptionFormStatus(stockCode, stockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
					break;
				case DTradeType.TRADE_TYPE.GENBUTU:
				case DTradeType.TRADE_TYPE.GENBUTUREAL:
				case DTradeType.TRADE_TYPE.GENBUTUITA:
				case DTradeType.TRADE_TYPE.GENBUTUITAREAL:
				case DTradeType.TRADE_TYPE.GENBUTU_CLICK_REAL:
					fs = new DPfPLGenbutsuFormStatus(stockCode, stockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
					break;
				case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI:
				case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_REAL:
				case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA:
				case DTradeType.TRADE_TYPE.GENBUTU_KAIGAI_ITA_REAL:
					fs = new DPfPLGenbutsuKaigaiFormStatus(stockCode, stockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
					break;
				case DTradeType.TRADE_TYPE.YEN:
				case DTradeType.TRADE_TYPE.YENREAL:
				case DTradeType.TRADE_TYPE.NYYEN:
				case DTradeType.TRADE_TYPE.NYYENREAL:
					fs = new DPfPLYenFormStatus(stockCode, stockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
					break;
				case DTradeType.TRADE_TYPE.INDEX:
				case DTradeType.TRADE_TYPE.INDEXREAL:
					fs = new DPfPLNikkeiAverageFormStatus(stockCode, stockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
					break;
				default:
					fs = new DPfPLZarabaFormStatus(stockCode, stockName, DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.NOMAL);
					break;
			}
			fs.UserFont = FormStatus.UserFont;
			fs.RealMode = RealMode;
			fs.PastDate = PastDate;

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			Form mdiParent = MdiParent;
			DView view = fs.ReplaceView(this, mdiParent);
			if (view != null)
			{
				((DPfPLView)view).RealMode = RealMode;
				((DPfPLView)view).PastDate = PastDate;
				view.Show();
				view.RequestStart();
				if (mdiParent is DPfMainView) ((DPfMainView)mdiParent).SetMdiClientEvent(view);
				view.WindowState = view.FormStatus.WindowState;
			}
		}

		#endregion

		#region マスタ更新

		/// <summary>
		/// 限月のマスタが更新されたら、限月を作り直して取り直す
		/// </summary>
		public void MasterUpdate(object sender)
		{
			if (!(sender is DPfMCLoginAFModel) || !((DPfMCLoginAFModel)sender).Renew.ContractInfoM) return;
			RestartRequest();
		}

		#endregion

		#region コピー・印刷

		/// <summary>
		/// 1行目に日付・銘柄名・為替、続いてスプレッドの2列目からをカンマ区切りでコピーする
		/// </summary>
		public virtual void ClipboardCopy()
		{
			string r = DateLbl + "," + mStockNameLbl.Text + "," + mExchangeLbl.Text + "\n";
			for (int i = 1; i <= mSpread.MaxRows; i++)
			{
				mSpread.Row = i;
				for (int j = 2; j <= mSpread.MaxCols; j++)
				{
					mSpread.Col = j;
					r += RemovalPause(mSpread.Text);
					if (j < mSpread.MaxCols) r += ",";
				}
				if (i < mSpread.MaxRows) r += "\n";
			}
			Clipboard.SetDataObject(r);
		}

		/// <summary>
		/// データがあれば表を、なければ「データがありません」を印刷する
		/// </summary>
		public virtual void PrintPage(object sender, PrintPageEventArgs e)
		{
			if (mRecieveDataList.Count > 0)
				PrintPageDataExist(sender, e);
			else
				PrintPageDataNothing(sender, e);
		}

		/// <summary>
		/// 日付・銘柄名の見出しとスプレッドの2列目からを印刷する
		/// </summary>
		protected virtual void PrintPageDataExist(object sender, PrintPageEventArgs e)
		{
			DPrintDocumentEx doc = (DPrintDocumentEx)sender;
			float lineHeight = doc.PrintSettings.BodyFont.GetHeight(e.Graphics) + 4;
			float need = doc.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + 8 + lineHeight * mSpread.MaxRows;
			if (doc.PosY + need > doc.DrawBottom && doc.PosY > doc.HeaderEndPosY)
			{
				e.HasMorePages = true;
				return;
			}
			doc.DrawString(e, DateLbl, doc.PrintSettings.SubHeaderFont, Brushes.Black, e.MarginBounds.Left, doc.PosY, new StringFormat());
			doc.DrawString(e, mStockNameLbl.Text, doc.PrintSettings.SubHeaderFont, Brushes.Black, STOCK_NAME_POS_X, doc.PosY, new StringFormat());
			doc.PosY = doc.PosY + doc.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + 8;

			int cols = Math.Max(mSpread.MaxCols - 1, 1);
			float width = e.MarginBounds.Width / cols;
			StringFormat right = new StringFormat();
			right.Alignment = StringAlignment.Far;
			for (int i = 1; i <= mSpread.MaxRows; i++)
			{
				mSpread.Row = i;
				for (int j = 2; j <= mSpread.MaxCols; j++)
				{
					mSpread.Col = j;
					string s = mSpread.Text;
					float x = e.MarginBounds.Left + width * (j - 1);
					doc.DrawString(e, s, doc.PrintSettings.BodyFont, new SolidBrush(Get_PrintForeColor(s)), x, doc.PosY, right);
				}
				doc.DrawLine(e, new Pen(Brushes.Black, 1), e.MarginBounds.Left, doc.PosY + lineHeight - 2, e.MarginBounds.Right, doc.PosY + lineHeight - 2);
				doc.PosY = doc.PosY + lineHeight;
			}
			e.HasMorePages = false;
		}

		/// <summary>
		/// データなし：見出しと中央の「データがありません」を印刷する
		/// </summary>
		protected virtual void PrintPageDataNothing(object sender, PrintPageEventArgs e)
		{
			DPrintDocumentEx doc = (DPrintDocumentEx)sender;
			float lineWidth = doc.PrintSettings.BodyFont.GetHeight(e.Graphics) + 5;
			float need = doc.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + lineWidth * 2;
			if (doc.PosY + need >= e.MarginBounds.Bottom)
			{
				e.HasMorePages = true;
				return;
			}
			string date = DateLbl != "" ? DateLbl : GetJpnsDateStyle(mPastDate);
			doc.DrawString(e, date, doc.PrintSettings.SubHeaderFont, Brushes.Black, e.MarginBounds.Left, doc.PosY, new StringFormat());
			doc.DrawString(e, mStockNameLbl.Text, doc.PrintSettings.SubHeaderFont, Brushes.Black, STOCK_NAME_POS_X, doc.PosY, new StringFormat());
			doc.PosY = doc.PosY + doc.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + 8;
			doc.DrawLine(e, new Pen(Brushes.Black, 1), e.MarginBounds.Left, doc.PosY - 3, e.MarginBounds.Right, doc.PosY - 3);
			SizeF size = e.Graphics.MeasureString(MES_DATA_NONE, doc.PrintSettings.BodyFont);
			float x = doc.DefaultPageSettings.PaperSize.Width / 2 - size.Width / 2;
			doc.DrawString(e, MES_DATA_NONE, doc.PrintSettings.SubHeaderFont, Brushes.Black, x, doc.PosY, new StringFormat());
			doc.PosY = doc.PosY + lineWidth;
			doc.DrawLine(e, new Pen(Brushes.Black, 1), e.MarginBounds.Left - 7, doc.PosY - 3, e.MarginBounds.Right + 7, doc.PosY - 3);
			e.HasMorePages = false;
		}

		#endregion
	}
}
