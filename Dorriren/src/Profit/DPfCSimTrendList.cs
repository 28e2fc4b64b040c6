/*
 * Shows a position's trend on a form with three views fed from one DataSet: a read-only
 * spreadsheet of rows, a header panel of trade results, and a chart of the profit column. Callers
 * set ChStatus, ChartType, AshiType and DataSource, then call RefreshList. RefreshList configures
 * the chart from ChStatus, builds the number format from a database lookup, sets the title, then
 * fills the spread, the header and the chart in that order. Setting DataSource decides whether the
 * horizontal scroll bar is shown, and the resize and scroll handlers lay out and page the chart
 * from that choice. Table 0 holds the trend rows; row 0 of table "traderesult" holds the trade
 * summary.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// 建玉推移リスト画面のクラス
	/// </summary>
	public class DPfCSimTrendList : System.Windows.Forms.Form
	{
		#region メンバー定数

		//--------- チャート関連 ---------
		private const int CHART_TERM_DEFAULT = 100;	//FOUR PRICE表示数
		/// <summary>
		/// Sentinel in the seventh spread column (index 6). displayData prints "-" instead of a
		/// percentage when a row holds exactly this value.
		/// </summary>
		private const double MAX_RATIO_NO_CAL = -9999;				//最大値からの％未計算用
		//チャート枠のマージン
		private const int CRT_TOP_MARGIN = 137;
		/// <summary>
		/// The chart's left and top come from CRT_LEFT_MARGIN and CRT_TOP_MARGIN in ChartInit. Its
		/// width is the form width minus CRT_RIGHT_MARGIN + 1, which is the same 9 pixels
		/// FormResize subtracts.
		/// </summary>
		private const int CRT_BOTTOM_MARGIN = 290;
		private const int CRT_LEFT_MARGIN = 1;
		private const int CRT_RIGHT_MARGIN = 8;
		//スプレッド枠のマージン
		private const int SPR_TOP_MARGIN = 297;
		/// <summary>
		/// FormResize sets the spread height to the form height minus SPR_TOP_MARGIN and this
		/// value, and also minus the scroll bar height plus 5 when the bar is shown.
		/// </summary>
		private const int SPR_BOTTOM_MARGIN = 64;
		private const int SPR_LEFT_MARGIN = 1;
		private const int SPR_RIGHT_MARGIN = 8;

		//-------- スプレッド関連 --------
		private const int TWIPS_BASE = 1440;
		/// <summary>
		/// Base column width in the spread's own width units. FormResize starts every column from
		/// this value and only adds to it.
		/// </summary>
		private const double MAX_TEXT_WIDTH = 10.0;		//列幅の最大値

		#endregion

		#region メンバー変数

		private System.Windows.Forms.ErrorProvider errorProvider1;
		/// <summary>
		/// Created at field initialisation but placed on the form and initialised only in
		/// ChartInit, so it is usable only after the constructor has run.
		/// </summary>
		private AxEvvaNix.AxChart mChart = new AxEvvaNix.AxChart();						//チャートプロパティ
		/// <summary>
		/// Must hold a table 0 of trend rows and a "traderesult" table with at least one row before
		/// RefreshList is called.
		/// </summary>
		private DataSet mDataSource;							//表示対象となるｾﾞｯﾄﾃﾞｰﾀ
		private int DataRowCnt = 0;								//建玉推移の行数
		/// <summary>
		/// Set to 7 in SpreadInit to match the seven header texts in displayData. FormResize
		/// divides by it, so it must stay non-zero.
		/// </summary>
		private int DataColCnt = 0;								//建玉推移の列数
		/// <summary>
		/// Must be set before RefreshList, which reads SearchCode, StockName and contract fields
		/// from it. For chart types 257, 258 and 260 it must be a DPfChartSayaFormStatus.
		/// </summary>
		private DPfChartFormStatus mChStatus = null;		//表示対象となる的のステータス情報
		private short mChartType = 0;							//表示対象となるチャートのタイプ
		/// <summary>
		/// Compared with 100 (CHART_TERM_DEFAULT cast to this enum). Values at or above it hide the
		/// time of day in both the spread and the header.
		/// </summary>
		private DConstChartParameter.FOUR_PRICE_TYPE mAshiType = DConstChartParameter.FOUR_PRICE_TYPE.DAY1;	//表示対象となる足タイプ
		/// <summary>
		/// The scroll bar Maximum computed from the data. HorizontalScrollBar_Scroll restores
		/// Maximum to this value after stepping one bar past the end.
		/// </summary>
		private int mMaxHScrollBar = 0;							// 最大水平スクロールバー数
		/// <summary>
		/// True when the trend has at least 100 rows. It then controls whether the scroll bar is
		/// placed and sized and whether the spread sits below it.
		/// </summary>
		private bool mHorizontalScrollBarFlag = false;

		/// <summary>
		/// 内部情報を保持する
		/// </summary>
		private string mFrmDecimal = "";
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button cmdPrint;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button cmdPrintPreview;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label lblProfitMax;
		private System.Windows.Forms.Label lblProfitMin;
		private System.Windows.Forms.Label lblTechPara3;
		private System.Windows.Forms.Label lblTechParaName3;
		private System.Windows.Forms.Label lblTechPara2;
		private System.Windows.Forms.Label lblTechParaName2;
		private System.Windows.Forms.Label lblTechPara1;
		private System.Windows.Forms.Label lblTechParaName1;
		private System.Windows.Forms.Label lblTechName;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label lblDateGimmick;
		private System.Windows.Forms.Label lblPriceGimmick;
		private System.Windows.Forms.Label lblTradeGimmick;
		private System.Windows.Forms.Label lblTradePriod;
		private System.Windows.Forms.Label lblPriceInvoice;
		private System.Windows.Forms.Label lblTradeInvoice;
		private System.Windows.Forms.Label lblDateInvoice;
		private System.Windows.Forms.Label lblDifference;
		private System.Windows.Forms.Label lblProfit;
		private AxFPSpread.AxvaSpread mSpread;
		private System.Windows.Forms.HScrollBar mHorizontalScrollBar;
		#endregion

		#region プロパティを定義する。

		/// <summary>
		/// 建玉推移のチャートデータを設定する。
		/// </summary>
		public System.Data.DataSet DataSource
		{
			// Setting the data only decides scroll bar visibility; nothing is drawn until
			// RefreshList is called.
			set{ mDataSource = value; SetVisibleScrollBar(); }
		}

		protected AxEvvaNix.AxChart Chart
		{
			// Every chart call in this form goes through this getter rather than the field.
			get { return this.mChart; }
		}
		/// <summary>
		/// チャート設定情報を設定する
		/// </summary>
		public DPfChartFormStatus ChStatus
		{
			// Stored for ChangeChartConfigure and RefreshList, and not applied to the chart until
			// RefreshList runs.
			set { mChStatus = value; }
		}

		/// <summary>
		/// チャートタイプを設定
		/// </summary>
		public short ChartType
		{
			// Only read by RefreshList, where 257, 258 and 260 add the second contract to the
			// window title.
			set{ mChartType = value; }
		}

		/// <summary>
		/// 対象となるFOUR_PRICEの足タイプをセットする
		/// </summary>
		public DConstChartParameter.FOUR_PRICE_TYPE AshiType
		{
			// Only read when formatting times: displayData, displayHeader.
			set{ mAshiType = value; }
		}
		#endregion

		/// <summary>
		/// テクニカル名とパラメータを表示する
		/// </summary>
		public void TechParaStr(string TechName, string ParaName1, string ParaName2, string ParaName3, string ParaVal1, string ParaVal2, string ParaVal3)
		{
			// A parameter whose name is empty also gets an empty value label, so unused slots show
			// nothing even if a value is passed.
			this.lblTechName.Text = TechName;
			this.lblTechParaName1.Text = ParaName1;
			this.lblTechParaName2.Text = ParaName2;
			this.lblTechParaName3.Text = ParaName3;
			this.lblTechPara1.Text = ParaName1 == "" ? "" : ParaVal1;
			this.lblTechPara2.Text = ParaName2 == "" ? "" : ParaVal2;
			this.lblTechPara3.Text = ParaName3 == "" ? "" : ParaVal3;
		}

		/// <summary>
		/// The order matters here. InitializeComponent creates mSpread before SpreadInit configures
		/// it. ChartInit sizes the chart from the designer width. ScrollBarInit must create the
		/// scroll bar before the DataSource setter can touch it. Resize is hooked last, so layout
		/// never runs on half-built controls.
		/// </summary>
		public DPfCSimTrendList()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			SpreadInit();
			ChartInit();
			ScrollBarInit();
			this.Resize += new EventHandler(FormResize);
		}

		/// <summary>
		/// リサイズイベント
		/// </summary>
		public void FormResize(object sender, System.EventArgs e)
		{
			// ロード前にイベントが発生した場合は、何もしない
			if (this.mSpread == null || !this.mSpread.Created)
				return;

			// 153 is the fixed chart height; only the width follows the form.
			this.Chart.Size = new System.Drawing.Size(this.Width - 9, 153);
			this.SetHorizontalScrollBar();

			// When the scroll bar is shown, SetHorizontalScrollBar has just placed it 1 pixel
			// under the chart, and the spread goes 5 pixels under the bar. Otherwise it goes 10
			// pixels under the chart.
			if (this.mHorizontalScrollBarFlag)
				this.mSpread.Location = new System.Drawing.Point(this.Chart.Left , this.mHorizontalScrollBar.Top + this.mHorizontalScrollBar.Height + 5);
			else
				this.mSpread.Location = new System.Drawing.Point(this.Chart.Left, this.Chart.Top + this.Chart.Height + 10);

			// Pixels are converted to twips through the horizontal DPI, e.g. 1440 / 96 = 15 twips
			// per pixel. The int cast truncates, so 144 DPI gives 10.
			float dpiX = this.CreateGraphics().DpiX;
			// １インチ（1440twips）を作成し、スクリーン解像度（１インチに相当するドット数）でを１列のピクセル数を割って、１ドットのtwipsを算出
			int defaultAxisSize = TWIPS_BASE / (int)dpiX;

			// Redraw is suspended so the size and column changes below repaint once, when it is
			// turned back on at the end of the handler.
			mSpread.ReDraw = false;

			double colwidth = 0;
			// Despite its name, dHeight holds the width available to the spread, the form width
			// minus the same 9 pixels used for the chart.
			int dHeight = this.Width - 9;

			// デフォルトの列幅を算出
			colwidth = MAX_TEXT_WIDTH;

			// defaultAxisSize is 0 only above 1440 DPI and dHeight is positive only when the form
			// is wider than 9 pixels. Without both, the spread keeps its old size and column
			// widths.
			if (defaultAxisSize > 0 && dHeight > 0)
			{
				//-------------------------
				// スプレッドの幅を設定
				//-------------------------
				this.mSpread.Width = dHeight;
				if (this.mHorizontalScrollBarFlag)
					this.mSpread.Height = this.Height - (SPR_TOP_MARGIN + SPR_BOTTOM_MARGIN + this.mHorizontalScrollBar.Height + 5);
				else
					this.mSpread.Height = this.Height - (SPR_TOP_MARGIN + SPR_BOTTOM_MARGIN);

				//-------------------------
				// 列幅を設定
				//-------------------------
				int tmp_h = 0;
				int tmp_height = 0;
				// Converts the base width of 10 units into twips through the spread control.
				mSpread.ColWidthToTwips((float)colwidth, ref tmp_height);
				// Width in pixels of all seven columns at base width. For example, if 10 units
				// were 1050 twips at 15 twips per pixel, 1050 * 7 / 15 = 490 pixels.
				tmp_h = tmp_height * DataColCnt / defaultAxisSize;

				// The spare pixels per column after a 60-pixel allowance. Continuing the example,
				// an 800-pixel form gives (800 - 9 - 490 - 60) / 7 = 34.
				int height = (this.Width - 9 - tmp_h - 60) / DataColCnt;

				// 列幅設定されていたら、その値を取得して再設定
				if (height > 0)
				{
					float tmp = 0f;
					// The spare pixels go back to twips (34 * 15 = 510) and then to width units,
					// which are added to the base width of 10.
					tmp_height = height * defaultAxisSize;
					mSpread.TwipsToColWidth((int)tmp_height, ref tmp);
					if (tmp > 0f)
						this.mSpread.set_ColWidth(-1, (int)colwidth + tmp);
				}
				else
				{
					// The form is too narrow for any spare space, so the columns fall back to the
					// base width.
					this.mSpread.set_ColWidth(-1, (int)colwidth);
				}
			}
			// Turns repainting back on so the spread is drawn once with its new size and widths.
			mSpread.ReDraw = true;
		}

		/// <summary>
		/// 指定された相場区分の文字列を返します
		/// </summary>
		protected string GetContractTypeString(DConstChartParameter.CONTRACT_TYPE contractType)
		{
			// Only NEAR and FAR have a label; any other contract type gives an empty string.
			if (contractType == DConstChartParameter.CONTRACT_TYPE.NEAR)
				return "期近つなぎ";
			else if (contractType == DConstChartParameter.CONTRACT_TYPE.FAR)
				return "先限つなぎ";
			else
				return "";
		}

		/// <summary>
		/// 建玉推移のリスト、ヘッダー、チャートを表示する。
		/// </summary>
		public void RefreshList()
		{
			//チャートプロパティ設定。
			this.ChangeChartConfigure();
			//建玉推移のデータ集家
			DataRowCnt = mDataSource.Tables[0].Rows.Count;
			//小数点以下表示フォーマット
			mFrmDecimal = "###,##" + getDecimalFormat(mChStatus.SearchCode);

			// The window title is built here as stock name plus a contract part. NEAR and FAR use
			// their label. DESIGNATE uses the month, or a single space when the month is "0". Any
			// other type adds nothing.
			string stockname = mChStatus.StockName;
			string month = mChStatus.ContractMonth;
			DConstChartParameter.CONTRACT_TYPE flag = mChStatus.ContractType;
			string f = "";
			if (flag == DConstChartParameter.CONTRACT_TYPE.NEAR ||
				flag == DConstChartParameter.CONTRACT_TYPE.FAR)
			{
				f = GetContractTypeString(flag) + " ";
			}
			else if (flag == DConstChartParameter.CONTRACT_TYPE.DESIGNATE)
			{
				if (month != "0")
					f = month + " ";
				else
					f = " ";
			}
			this.Text = stockname + " " + f;

			// These three chart types carry a second contract, so mChStatus is cast to the
			// two-contract status type; any other status object throws here.
			if (mChartType == 257 ||
				mChartType == 258 ||
				mChartType == 260)
			{
				// The second contract part is built the same way, but DESIGNATE always uses the
				// month. When the type is none of the three, f keeps the first contract's text.
				DPfChartSayaFormStatus stroke = (DPfChartSayaFormStatus)mChStatus;
				stockname = stroke.StockName2;
				month = stroke.ContractMonth2;
				flag = stroke.ContractType2;
				if (flag == DConstChartParameter.CONTRACT_TYPE.NEAR ||
					flag == DConstChartParameter.CONTRACT_TYPE.FAR)
				{
					f = GetContractTypeString(flag) + " ";
				}
				else if (flag == DConstChartParameter.CONTRACT_TYPE.DESIGNATE)
				{
					f = month + " ";
				}
				this.Text = this.Text + " /  " + stockname + " " + f;
			}

			//カーソルを砂時計に変更
			this.Cursor = Cursors.WaitCursor; 
			//データの取得
			displayData();
			//ヘッダー画面の表示
			displayHeader();
			//チャートに値をセット
			displayChart();	

			//カーソルを元に戻す
			this.Cursor = Cursors.Default;

			// One-shot handler: it unsubscribes itself on the chart's next DrawEnd, so each
			// RefreshList adds exactly one pending Reflect.
			Chart.DrawEnd += new AxEvvaNix._IChartEvents_DrawEndEventHandler(this.Chart_DrawEnd_UpdateEnd);
		}

		/// <summary>
		/// チャートのデータが全て表示された後の処理
		/// </summary>
		protected virtual void Chart_DrawEnd_UpdateEnd(object sender, AxEvvaNix._IChartEvents_DrawEndEvent e)
		{
			// Removing the handler before Reflect keeps this from running again on the draw that
			// Reflect itself triggers.
			Chart.DrawEnd -= new AxEvvaNix._IChartEvents_DrawEndEventHandler(this.Chart_DrawEnd_UpdateEnd);
			Chart.Reflect();
		}


		/// <summary>
		/// 建玉推移チャートのデータを表示する
		/// </summary>
		private bool displayData()
		{
			// The last column of table 0 is not shown: the spread gets Columns.Count - 1 columns,
			// and row index 0 holds the header texts.
			DataTable myTable = mDataSource.Tables[0];

			//列数
			int colCnt = myTable.Columns.Count - 1;

			mSpread.ReDraw = false;
			//spread 行列設定
			mSpread.MaxCols = colCnt;
			mSpread.MaxRows = myTable.Rows.Count;
			//2003/2/14 アクティブセル表示
			mSpread.BlockMode = true;

			//1行目の列ヘッダーに列名を入力する。
			mSpread.SetText(1, 0, "日付");
			mSpread.SetText(2, 0, "時間");
			mSpread.SetText(3, 0, "値段");
			mSpread.SetText(4, 0, "差金");
			mSpread.SetText(5, 0, "仮損益");
			mSpread.SetText(6, 0, "仮損益前日比");
			mSpread.SetText(7, 0, "最大値からの％");

			//列ヘッダーの型セット
			for(int i = 0 ; i < colCnt ; i++)
			{
				mSpread.Col = i + 1;
				mSpread.Col2 = i + 1;
				mSpread.Row = 1;
				mSpread.Row2 = myTable.Rows.Count;

				//列の型を取得
				DataColumn col = myTable.Columns[i];

				// DateTime and string columns are centred and skip the name check. Other columns
				// are centred only when named "date" or "time" and right-aligned otherwise.
				switch( col.DataType.FullName)
				{
					case "System.DateTime":
						mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignCenter;
						continue;
					case "System.String":
						mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignCenter;
						continue;
				}

				if( col.ColumnName == "date" || col.ColumnName == "time" )
					mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignCenter;
				else
					mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
			}

			//行をループする
			for (int i = 0; i < myTable.Rows.Count; i++)
			{
				//行ループ
				DataRow row = myTable.Rows[i];
				//列ループ
				for (int j = 0; j < colCnt; j++)
				{
					// Each cell is formatted by column position, not name. Code that builds table
					// 0 must keep the order date, time, price, three signed values, ratio.
					string tmpValue = "";

					if( j == 0 )
					{
						// The date is parsed from text and shown with the weekday in parentheses.
						tmpValue = DFormatDateTime.ToString(DFormatDateTime.ToDate( row[j].ToString()), "yyyy/MM/dd (ddd)" );
					}
					else if( j == 1 )
					{
						// At or above 100 the time column is left blank. Below it, the long value
						// is converted to a time and shown as HH:mm:ss.
						if( mAshiType >= (DConstChartParameter.FOUR_PRICE_TYPE)CHART_TERM_DEFAULT )
							tmpValue = "";
						else
							tmpValue = DFormatDateTime.ToString(DFormatDateTime.ToTime( (long)row[j]), "HH:mm:ss" );
					}
					else if( j == 2 )
					{
						// mFrmDecimal is "###,##" plus the stock's decimal format. With 2
						// decimals, 1234.5 shows as "1,234.50".
						tmpValue = System.Convert.ToDouble(row[j]).ToString(mFrmDecimal);
					}
					else if( 3 <= j && j <= 5 )
					{
						// These unbox to double, so columns 3 to 5 must be typed double. Positive
						// values get a leading "+" and negatives keep their "-". Zero prints
						// through ToString without the decimal format.
						if( (double)row[j] > 0 ) tmpValue = "+" + System.Convert.ToDouble(row[j]).ToString(mFrmDecimal);
						else if( (double)row[j] == 0 ) tmpValue = row[j].ToString();
						else tmpValue = System.Convert.ToDouble(row[j]).ToString(mFrmDecimal);
					}
					else if( j == 6 )
					{
						// Ratios are rounded to whole percent: 12.6 shows as "13%". Only the exact
						// sentinel -9999 becomes "-".
						if( (double)row[j] == MAX_RATIO_NO_CAL )
							tmpValue = "-";
						else
							tmpValue = System.Convert.ToDouble(row[j]).ToString("##0") + "%";
					}
					else
					{
						// Any column after the seventh would print raw, but MaxCols already stops
						// the loop at the seventh.
						tmpValue = row[j].ToString();
					}

					//セルに値をセット
					mSpread.SetText(j + 1, i + 1, tmpValue);
				}
			}//row
			// Paints the spread once after every cell is filled, since redraw was turned off
			// before the header and format changes.
			mSpread.ReDraw = true;

			return true;
		}


		/// <summary>
		/// ページ下部に表示するヘッダー情報を表示する。
		/// </summary>
		private bool displayHeader()
		{
			// Only row 0 is read. The direct casts require exact column types: long for dates and
			// times, double for prices and profits, int for day_count.
			DataTable myTable = mDataSource.Tables["traderesult"];
			//ヘッダー部分の要素を格納する。
			DataRow dr = myTable.Rows[0];
			long gimmick_date = (long)dr["gimmick_date"];
			long gimmick_time = (long)dr["gimmick_time"];
			string gimmick_trade = dr["gimmick_trade"].ToString();
			double gimmick_price = (double)dr["gimmick_price"];
			long invoice_date = (long)dr["invoice_date"];
			long invoice_time = (long)dr["invoice_time"];
			string invoice_trade = dr["invoice_trade"].ToString();
			double invoice_price = (double)dr["invoice_price"];
			int day_count = (int)dr["day_count"];
			double difference = (double)dr["difference"];
			double profit = (double)dr["profit"];
			double profit_max = (double)dr["profit_max"];
			double profit_min = (double)dr["profit_min"];

			// The date is an integer whose digits are split with slashes after the fourth and
			// sixth. The time is padded to six digits, e.g. 93000 becomes "09:30:00", and is added
			// only below 100.
			this.lblDateGimmick.Text = gimmick_date.ToString("####/##/##") + "\n";
			if( mAshiType < (DConstChartParameter.FOUR_PRICE_TYPE)CHART_TERM_DEFAULT )
				this.lblDateGimmick.Text += gimmick_time.ToString("00:00:00");
			this.lblTradeGimmick.Text = gimmick_trade;
			//小数点以下表示
			this.lblPriceGimmick.Text = gimmick_price.ToString(mFrmDecimal);

			// flag "0" shows the settlement date, side and price. Any other flag shows "仕掛中",
			// centred, with side and price blank.
			if( dr["flag"].ToString() == "0" )
			{
				this.lblDateInvoice.TextAlign = ContentAlignment.TopRight;
				this.lblDateInvoice.Text = invoice_date.ToString("####/##/##") +"\n";
				if( mAshiType < (DConstChartParameter.FOUR_PRICE_TYPE)CHART_TERM_DEFAULT )
					this.lblDateInvoice.Text += invoice_time.ToString("00:00:00");
				this.lblTradeInvoice.Text = invoice_trade;
				//小数点以下表示
				this.lblPriceInvoice.Text = invoice_price.ToString(mFrmDecimal);
			}
			else
			{
				this.lblDateInvoice.TextAlign = ContentAlignment.TopCenter;
				this.lblDateInvoice.Text = "仕掛中";
				this.lblTradeInvoice.Text = "";
				this.lblPriceInvoice.Text = "";				
			}

			//足数
			this.lblTradePriod.Text = day_count.ToString();
			// Unlike the spread, zero here takes a "+" because the test is >= 0, so a zero
			// difference shows as "+0" with the decimal format.
			this.lblDifference.Text = ( difference >= 0 ? "+" : "" ) + difference.ToString(mFrmDecimal);
			this.lblProfit.Text = ( profit >= 0 ? "+" : "" ) + profit.ToString(mFrmDecimal);
			this.lblProfitMax.Text = ( profit_max >= 0 ? "+" : "" ) + profit_max.ToString(mFrmDecimal);
			this.lblProfitMin.Text = ( profit_min >= 0 ? "+" : "" ) + profit_min.ToString(mFrmDecimal);

			return true;
		}


		/// <summary>
		/// チャートに表示するデータを表示する
		/// </summary>
		private bool displayChart()
		{
			// The chart shows at most 100 bars; the scroll bar pages through the rest.
			DataTable myTable = mDataSource.Tables[0];
			DataTable myTable2 = mDataSource.Tables["traderesult"];
			DataRow dr2 = myTable2.Rows[0];

			//チャートに表示する本数をビジネスレイアで計算出した、行数に設定する
			if( myTable.Rows.Count > CHART_TERM_DEFAULT )
				Chart.Term = (short)CHART_TERM_DEFAULT;
			else
				Chart.Term = (short)myTable.Rows.Count;

			//データテーブルの行数
			short term = (short)myTable.Rows.Count;
			//上場限月
			int[] contract_month = new int[term];
			//日付
			int[] date = new int[term];
			//時刻
			int[] time = new int[term];
			//日付
			int[] date2 = new int[term];
			//時刻
			int[] time2 = new int[term];
			//日付
			int[] date3 = new int[term];
			//時刻
			int[] time3 = new int[term];
			//建玉損金のデータ
			double[] profit = new double[term];
			//建玉損金のデータ
			double[] profit2 = new double[term];
			//建玉損金のデータ
			double[] profit3 = new double[term];
			//建玉損金のデータ
			double[] profit4 = new double[term];
			//建玉損金に
			string[] ripknd = new string[term];
			//決済取引的
			string[] stock = new string[term];
			//売買区分
			string[] status = new string[term];
			//実現損益
			string[] realprofit =  new string[term];
			//手数料
			double[] charge = new double[term];
			//手数料
			int[] datakind = new int[term];

			for(int i = 0 ; i < term ; i++)
			{
				// The contract value comes from the single "traderesult" row and is repeated for
				// every bar before dr moves to trend row i.
				DataRow dr = dr2;

				//建玉損金コード
				contract_month[i] = System.Convert.ToInt32(dr["contract"]);

				// Date and time fill three parallel array pairs, and the profit column fills all
				// four price arrays, so each bar has identical four prices and the chart traces
				// profit as a line.
				dr = myTable.Rows[i];

				//日付
				date[i] = System.Convert.ToInt32(dr["date"]);
				//時刻
				time[i] = System.Convert.ToInt32(dr["time"]);
				//日付
				date2[i] = System.Convert.ToInt32(dr["date"]);
				//時刻
				time2[i] = System.Convert.ToInt32(dr["time"]);
				//日付
				date3[i] = System.Convert.ToInt32(dr["date"]);
				//時刻
				time3[i] = System.Convert.ToInt32(dr["time"]);
				//建玉損金
				profit[i] = (double) dr["profit"];
				//損金実損
				profit2[i] = (double) dr["profit"];
				//損金含み損
				profit3[i] = (double) dr["profit"];
				profit4[i] = (double) dr["profit"];
				// The text, charge and kind arrays are filled only because the chart call needs
				// arrays of length term.
				ripknd[i] = "";
				stock[i] = "";
				status[i] = "";
				realprofit[i] = "";
				charge[i] = 0;
				datakind[i] = 0;
			}

			//建玉的
			string pStockCd = mChStatus.SearchCode;

			//FourPriceのデータをつける
			Chart.SetRealFourPriceData2(ref contract_month, ref date, ref time, 
				ref profit, ref profit2, ref profit3, ref profit4, ref ripknd, 
				ref stock, ref status, ref realprofit, ref charge, ref date2, ref time2, 
				ref date3, ref time3, term, pStockCd, ref datakind);
			// Applies the loaded data; the DrawEnd handler added by RefreshList calls Reflect once
			// more after drawing.
			Chart.Reflect();

			return true;
		}

		// 水平スクロールバーの位置を設定する
		protected void SetHorizontalScrollBar()
		{
			// Nothing is placed or sized when the bar is hidden, which is when there are fewer
			// than 100 rows.
			if (this.mHorizontalScrollBarFlag == false)
				return;

			// Maximum is the larger of RowCount and Term, minus 1. With 250 bars and Term 100:
			// Maximum 249 and LargeChange 100.
			int count = this.Chart.RowCount;
			this.mHorizontalScrollBar.Enabled = true;
			this.mHorizontalScrollBar.LargeChange = this.Chart.Term;
			this.mHorizontalScrollBar.Minimum = 0;
			if (count < this.Chart.Term )
				this.mHorizontalScrollBar.Maximum = this.Chart.Term - 1;
			else
				this.mHorizontalScrollBar.Maximum = count - 1;

			mMaxHScrollBar = this.mHorizontalScrollBar.Maximum;
			// チャートにデータを表示させる
			this.mHorizontalScrollBar.Value = this.mHorizontalScrollBar.Maximum - this.mHorizontalScrollBar.LargeChange + 1;
			this.mHorizontalScrollBar.Location = new Point(this.Chart.Left , this.Chart.Top + Chart.Height + 1);
			this.mHorizontalScrollBar.Width = Chart.Width;
		}

		/// <summary>
		/// スクロールバーのイベントハンドルメソッド
		/// </summary>
		protected void HorizontalScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// EndScroll is ignored because the preceding events have already moved the chart.
			if( e.Type != ScrollEventType.EndScroll )
			{
				// A small step at the right end raises Maximum by one, so the chart can move one
				// bar past its data. The HScroll below then receives -1.
				if ( e.Type == ScrollEventType.SmallIncrement && 
					mHorizontalScrollBar.Maximum == mHorizontalScrollBar.Value + mHorizontalScrollBar.LargeChange - 1)
				{
					mHorizontalScrollBar.Maximum++;
					e.NewValue = this.mHorizontalScrollBar.Maximum - this.mHorizontalScrollBar.LargeChange + 1;
				}
				else if(mHorizontalScrollBar.Maximum != mMaxHScrollBar)
				{
					mHorizontalScrollBar.Maximum = mMaxHScrollBar;
					e.NewValue = mHorizontalScrollBar.Maximum - mHorizontalScrollBar.LargeChange + 1;
					Chart.HScrollInit();
					Chart.Reflect();
					return;
				}

				// The chart moves by the difference between the old and new positions. Dragging
				// from 150 to 140 calls HScroll(10).
				if( mHorizontalScrollBar.Maximum > 0 && mHorizontalScrollBar.Value != e.NewValue )
				{
					this.Chart.HScroll((short)(mHorizontalScrollBar.Value - e.NewValue));
					this.Chart.Reflect();
				}
			}
		}

		// チャートのデータ件数が100件未満の場合にスクロールバーをクライアントから隠す
		private void SetVisibleScrollBar()
		{
			// Visibility is left as it was when the data is null. Otherwise fewer than 100 rows,
			// the chart's bar limit, means everything fits and no paging is needed.
			if( mDataSource != null )
			{
				DataTable myTable = mDataSource.Tables[0];
				if (myTable.Rows.Count < CHART_TERM_DEFAULT) 
				{
					this.mHorizontalScrollBar.Visible = false;
					this.mHorizontalScrollBarFlag = false;
				}
				else
				{
					this.mHorizontalScrollBar.Visible = true;
					this.mHorizontalScrollBarFlag = true;
				}
			}
		}

		/// <summary>
		/// チャート足タイプ:指定された引数(ctype,ttype,cname)から<BR>
		/// グラフ表示に必要な項目か否かを検証する
		/// </summary>
		private bool getNeedPoint(short ctype, string ttype, string cname)
		{
			switch (ctype)
			{
				case 58 :
				case 59 :
					switch (cname)
					{
						case "先限":
						case "当限":
						case "最高値限月":
						case "最安値限月":
							return false;
					}
					break;
				default :
					switch (cname)
					{
						case "時間":
						case "方向":
							return false;
					}
					break;
			}

			//指定された項目がグラフに必要な項目
			return true;
		}

		/// <summary>
		/// 指定された銘柄の小数点以下表示桁数を取得し、<BR>
		/// 表示用フォーマットを作成する。
		/// </summary>
		private string getDecimalFormat(string stockcode)
		{
			int places_of_decimal = 0;
			string tmp = "0";

			// Any "@TKS" suffix and what follows it are dropped, so the lookup uses the bare stock
			// code.
			if(stockcode.IndexOf("@TKS") != -1)
				stockcode = stockcode.Substring(0,stockcode.IndexOf("@TKS"));

			try
			{
				// On no connection, a database error or no matching row, the result stays "0" and
				// prices show without decimals. Errors other than OleDbException propagate.
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					if (conn == null)
						return tmp;

					OleDbCommand cmd = conn.CreateCommand();

					//Table定義SQL
					string strSQL = "";
					strSQL += "select";
					strSQL += " s.stock_code,";
					strSQL += " s.places_of_decimals ";
					strSQL += "from";
					strSQL += " STOCK_M s ";
					strSQL += "where ";
					strSQL += " s.stock_code = ? and";
					strSQL += " s.delete_time is Null";

					cmd.CommandText = strSQL;
					cmd.Parameters.AddWithValue("stock_code", stockcode);

					OleDbDataReader rec = cmd.ExecuteReader();
					if (rec.Read())
					{
						// The stored code must equal the trimmed column value and the decimals
						// must not be null; otherwise places_of_decimal stays 0.
						if( 
							rec.IsDBNull(0) == false &&
							stockcode == rec.GetString(0).Trim() &&
							rec.IsDBNull(1) == false
							)
						{
							places_of_decimal = rec.GetInt32(1);
						}
					}
					rec.Close();

					conn.Close();

					// PadRight pads "0" to the full count, so 3 places give "0.000". Zero or
					// negative counts give "0".
					if (places_of_decimal > 0) 
						tmp = "0." + tmp.PadRight(places_of_decimal, '0');
					else 
						tmp = "0";
				}
			}
				//エラー
			catch (OleDbException)
			{
				return tmp;
			}

			return tmp;
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here. The chart and scroll bar are in
			// Controls and are disposed with the form by base.Dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfCSimTrendList));
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.cmdPrint = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.mSpread = new AxFPSpread.AxvaSpread();
			this.cmdPrintPreview = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblDifference = new System.Windows.Forms.Label();
			this.lblPriceInvoice = new System.Windows.Forms.Label();
			this.lblTradeInvoice = new System.Windows.Forms.Label();
			this.lblDateInvoice = new System.Windows.Forms.Label();
			this.lblProfit = new System.Windows.Forms.Label();
			this.lblPriceGimmick = new System.Windows.Forms.Label();
			this.lblProfitMin = new System.Windows.Forms.Label();
			this.lblTradeGimmick = new System.Windows.Forms.Label();
			this.lblProfitMax = new System.Windows.Forms.Label();
			this.lblTradePriod = new System.Windows.Forms.Label();
			this.lblDateGimmick = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lblTechPara3 = new System.Windows.Forms.Label();
			this.lblTechPara1 = new System.Windows.Forms.Label();
			this.lblTechPara2 = new System.Windows.Forms.Label();
			this.lblTechParaName3 = new System.Windows.Forms.Label();
			this.lblTechParaName2 = new System.Windows.Forms.Label();
			this.lblTechParaName1 = new System.Windows.Forms.Label();
			this.lblTechName = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mSpread)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorProvider1
			// 
			this.errorProvider1.DataMember = null;
			this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
			// 
			// cmdPrint
			// 
			this.cmdPrint.AccessibleDescription = resources.GetString("cmdPrint.AccessibleDescription");
			this.cmdPrint.AccessibleName = resources.GetString("cmdPrint.AccessibleName");
			this.cmdPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdPrint.Anchor")));
			this.cmdPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdPrint.BackgroundImage")));
			this.cmdPrint.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdPrint.Dock")));
			this.cmdPrint.Enabled = ((bool)(resources.GetObject("cmdPrint.Enabled")));
			this.errorProvider1.SetError(this.cmdPrint, resources.GetString("cmdPrint.Error"));
			this.cmdPrint.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdPrint.FlatStyle")));
			this.cmdPrint.Font = ((System.Drawing.Font)(resources.GetObject("cmdPrint.Font")));
			this.errorProvider1.SetIconAlignment(this.cmdPrint, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmdPrint.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.cmdPrint, ((int)(resources.GetObject("cmdPrint.IconPadding"))));
			this.cmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrint.Image")));
			this.cmdPrint.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrint.ImageAlign")));
			this.cmdPrint.ImageIndex = ((int)(resources.GetObject("cmdPrint.ImageIndex")));
			this.cmdPrint.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdPrint.ImeMode")));
			this.cmdPrint.Location = ((System.Drawing.Point)(resources.GetObject("cmdPrint.Location")));
			this.cmdPrint.Name = "cmdPrint";
			this.cmdPrint.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdPrint.RightToLeft")));
			this.cmdPrint.Size = ((System.Drawing.Size)(resources.GetObject("cmdPrint.Size")));
			this.cmdPrint.TabIndex = ((int)(resources.GetObject("cmdPrint.TabIndex")));
			this.cmdPrint.Text = resources.GetString("cmdPrint.Text");
			this.cmdPrint.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrint.TextAlign")));
			this.cmdPrint.Visible = ((bool)(resources.GetObject("cmdPrint.Visible")));
			this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.AccessibleDescription = resources.GetString("cmdClose.AccessibleDescription");
			this.cmdClose.AccessibleName = resources.GetString("cmdClose.AccessibleName");
			this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdClose.Anchor")));
			this.cmdClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundImage")));
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdClose.Dock")));
			this.cmdClose.Enabled = ((bool)(resources.GetObject("cmdClose.Enabled")));
			this.errorProvider1.SetError(this.cmdClose, resources.GetString("cmdClose.Error"));
			this.cmdClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdClose.FlatStyle")));
			this.cmdClose.Font = ((System.Drawing.Font)(resources.GetObject("cmdClose.Font")));
			this.errorProvider1.SetIconAlignment(this.cmdClose, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmdClose.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.cmdClose, ((int)(resources.GetObject("cmdClose.IconPadding"))));
			this.cmdClose.Image = ((System.Drawing.Image)(resources.GetObject("cmdClose.Image")));
			this.cmdClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdClose.ImageAlign")));
			this.cmdClose.ImageIndex = ((int)(resources.GetObject("cmdClose.ImageIndex")));
			this.cmdClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdClose.ImeMode")));
			this.cmdClose.Location = ((System.Drawing.Point)(resources.GetObject("cmdClose.Location")));
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdClose.RightToLeft")));
			this.cmdClose.Size = ((System.Drawing.Size)(resources.GetObject("cmdClose.Size")));
			this.cmdClose.TabIndex = ((int)(resources.GetObject("cmdClose.TabIndex")));
			this.cmdClose.Text = resources.GetString("cmdClose.Text");
			this.cmdClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdClose.TextAlign")));
			this.cmdClose.Visible = ((bool)(resources.GetObject("cmdClose.Visible")));
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.AccessibleDescription = resources.GetString("dataGrid1.AccessibleDescription");
			this.dataGrid1.AccessibleName = resources.GetString("dataGrid1.AccessibleName");
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dataGrid1.Anchor")));
			this.dataGrid1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataGrid1.BackgroundImage")));
			this.dataGrid1.CaptionFont = ((System.Drawing.Font)(resources.GetObject("dataGrid1.CaptionFont")));
			this.dataGrid1.CaptionText = resources.GetString("dataGrid1.CaptionText");
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dataGrid1.Dock")));
			this.dataGrid1.Enabled = ((bool)(resources.GetObject("dataGrid1.Enabled")));
			this.errorProvider1.SetError(this.dataGrid1, resources.GetString("dataGrid1.Error"));
			this.dataGrid1.Font = ((System.Drawing.Font)(resources.GetObject("dataGrid1.Font")));
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.errorProvider1.SetIconAlignment(this.dataGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dataGrid1.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.dataGrid1, ((int)(resources.GetObject("dataGrid1.IconPadding"))));
			this.dataGrid1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dataGrid1.ImeMode")));
			this.dataGrid1.Location = ((System.Drawing.Point)(resources.GetObject("dataGrid1.Location")));
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dataGrid1.RightToLeft")));
			this.dataGrid1.RowHeaderWidth = 15;
			this.dataGrid1.Size = ((System.Drawing.Size)(resources.GetObject("dataGrid1.Size")));
			this.dataGrid1.TabIndex = ((int)(resources.GetObject("dataGrid1.TabIndex")));
			this.dataGrid1.Visible = ((bool)(resources.GetObject("dataGrid1.Visible")));
			// 
			// mSpread
			// 
			this.mSpread.AccessibleDescription = resources.GetString("mSpread.AccessibleDescription");
			this.mSpread.AccessibleName = resources.GetString("mSpread.AccessibleName");
			this.mSpread.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSpread.Anchor")));
			this.mSpread.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mSpread.BackgroundImage")));
			this.mSpread.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSpread.Dock")));
			this.errorProvider1.SetError(this.mSpread, resources.GetString("mSpread.Error"));
			this.errorProvider1.SetIconAlignment(this.mSpread, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mSpread.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.mSpread, ((int)(resources.GetObject("mSpread.IconPadding"))));
			this.mSpread.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSpread.ImeMode")));
			this.mSpread.Location = ((System.Drawing.Point)(resources.GetObject("mSpread.Location")));
			this.mSpread.Name = "mSpread";
			this.mSpread.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mSpread.OcxState")));
			this.mSpread.RightToLeft = ((bool)(resources.GetObject("mSpread.RightToLeft")));
			this.mSpread.Size = ((System.Drawing.Size)(resources.GetObject("mSpread.Size")));
			this.mSpread.TabIndex = ((int)(resources.GetObject("mSpread.TabIndex")));
			this.mSpread.Visible = ((bool)(resources.GetObject("mSpread.Visible")));
			// 
			// cmdPrintPreview
			// 
			this.cmdPrintPreview.AccessibleDescription = resources.GetString("cmdPrintPreview.AccessibleDescription");
			this.cmdPrintPreview.AccessibleName = resources.GetString("cmdPrintPreview.AccessibleName");
			this.cmdPrintPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdPrintPreview.Anchor")));
			this.cmdPrintPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdPrintPreview.BackgroundImage")));
			this.cmdPrintPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdPrintPreview.Dock")));
			this.cmdPrintPreview.Enabled = ((bool)(resources.GetObject("cmdPrintPreview.Enabled")));
			this.errorProvider1.SetError(this.cmdPrintPreview, resources.GetString("cmdPrintPreview.Error"));
			this.cmdPrintPreview.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdPrintPreview.FlatStyle")));
			this.cmdPrintPreview.Font = ((System.Drawing.Font)(resources.GetObject("cmdPrintPreview.Font")));
			this.errorProvider1.SetIconAlignment(this.cmdPrintPreview, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmdPrintPreview.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.cmdPrintPreview, ((int)(resources.GetObject("cmdPrintPreview.IconPadding"))));
			this.cmdPrintPreview.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrintPreview.Image")));
			this.cmdPrintPreview.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrintPreview.ImageAlign")));
			this.cmdPrintPreview.ImageIndex = ((int)(resources.GetObject("cmdPrintPreview.ImageIndex")));
			this.cmdPrintPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdPrintPreview.ImeMode")));
			this.cmdPrintPreview.Location = ((System.Drawing.Point)(resources.GetObject("cmdPrintPreview.Location")));
			this.cmdPrintPreview.Name = "cmdPrintPreview";
			this.cmdPrintPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdPrintPreview.RightToLeft")));
			this.cmdPrintPreview.Size = ((System.Drawing.Size)(resources.GetObject("cmdPrintPreview.Size")));
			this.cmdPrintPreview.TabIndex = ((int)(resources.GetObject("cmdPrintPreview.TabIndex")));
			this.cmdPrintPreview.Text = resources.GetString("cmdPrintPreview.Text");
			this.cmdPrintPreview.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrintPreview.TextAlign")));
			this.cmdPrintPreview.Visible = ((bool)(resources.GetObject("cmdPrintPreview.Visible")));
			this.cmdPrintPreview.Click += new System.EventHandler(this.cmdPrintPreview_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lblDifference,
																				 this.lblPriceInvoice,
																				 this.lblTradeInvoice,
																				 this.lblDateInvoice,
																				 this.lblProfit,
																				 this.lblPriceGimmick,
																				 this.lblProfitMin,
																				 this.lblTradeGimmick,
																				 this.lblProfitMax,
																				 this.lblTradePriod,
																				 this.lblDateGimmick,
																				 this.label20,
																				 this.label21,
																				 this.label23,
																				 this.label16,
																				 this.label19,
																				 this.label15,
																				 this.label14,
																				 this.label12,
																				 this.label11,
																				 this.label9,
																				 this.label8,
																				 this.lblTechPara3,
																				 this.lblTechPara1,
																				 this.lblTechPara2,
																				 this.lblTechParaName3,
																				 this.lblTechParaName2,
																				 this.lblTechParaName1,
																				 this.lblTechName});
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.errorProvider1.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.errorProvider1.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// lblDifference
			// 
			this.lblDifference.AccessibleDescription = resources.GetString("lblDifference.AccessibleDescription");
			this.lblDifference.AccessibleName = resources.GetString("lblDifference.AccessibleName");
			this.lblDifference.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDifference.Anchor")));
			this.lblDifference.AutoSize = ((bool)(resources.GetObject("lblDifference.AutoSize")));
			this.lblDifference.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDifference.Dock")));
			this.lblDifference.Enabled = ((bool)(resources.GetObject("lblDifference.Enabled")));
			this.errorProvider1.SetError(this.lblDifference, resources.GetString("lblDifference.Error"));
			this.lblDifference.Font = ((System.Drawing.Font)(resources.GetObject("lblDifference.Font")));
			this.errorProvider1.SetIconAlignment(this.lblDifference, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDifference.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblDifference, ((int)(resources.GetObject("lblDifference.IconPadding"))));
			this.lblDifference.Image = ((System.Drawing.Image)(resources.GetObject("lblDifference.Image")));
			this.lblDifference.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDifference.ImageAlign")));
			this.lblDifference.ImageIndex = ((int)(resources.GetObject("lblDifference.ImageIndex")));
			this.lblDifference.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDifference.ImeMode")));
			this.lblDifference.Location = ((System.Drawing.Point)(resources.GetObject("lblDifference.Location")));
			this.lblDifference.Name = "lblDifference";
			this.lblDifference.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDifference.RightToLeft")));
			this.lblDifference.Size = ((System.Drawing.Size)(resources.GetObject("lblDifference.Size")));
			this.lblDifference.TabIndex = ((int)(resources.GetObject("lblDifference.TabIndex")));
			this.lblDifference.Text = resources.GetString("lblDifference.Text");
			this.lblDifference.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDifference.TextAlign")));
			this.lblDifference.Visible = ((bool)(resources.GetObject("lblDifference.Visible")));
			// 
			// lblPriceInvoice
			// 
			this.lblPriceInvoice.AccessibleDescription = resources.GetString("lblPriceInvoice.AccessibleDescription");
			this.lblPriceInvoice.AccessibleName = resources.GetString("lblPriceInvoice.AccessibleName");
			this.lblPriceInvoice.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPriceInvoice.Anchor")));
			this.lblPriceInvoice.AutoSize = ((bool)(resources.GetObject("lblPriceInvoice.AutoSize")));
			this.lblPriceInvoice.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPriceInvoice.Dock")));
			this.lblPriceInvoice.Enabled = ((bool)(resources.GetObject("lblPriceInvoice.Enabled")));
			this.errorProvider1.SetError(this.lblPriceInvoice, resources.GetString("lblPriceInvoice.Error"));
			this.lblPriceInvoice.Font = ((System.Drawing.Font)(resources.GetObject("lblPriceInvoice.Font")));
			this.errorProvider1.SetIconAlignment(this.lblPriceInvoice, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblPriceInvoice.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblPriceInvoice, ((int)(resources.GetObject("lblPriceInvoice.IconPadding"))));
			this.lblPriceInvoice.Image = ((System.Drawing.Image)(resources.GetObject("lblPriceInvoice.Image")));
			this.lblPriceInvoice.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPriceInvoice.ImageAlign")));
			this.lblPriceInvoice.ImageIndex = ((int)(resources.GetObject("lblPriceInvoice.ImageIndex")));
			this.lblPriceInvoice.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPriceInvoice.ImeMode")));
			this.lblPriceInvoice.Location = ((System.Drawing.Point)(resources.GetObject("lblPriceInvoice.Location")));
			this.lblPriceInvoice.Name = "lblPriceInvoice";
			this.lblPriceInvoice.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPriceInvoice.RightToLeft")));
			this.lblPriceInvoice.Size = ((System.Drawing.Size)(resources.GetObject("lblPriceInvoice.Size")));
			this.lblPriceInvoice.TabIndex = ((int)(resources.GetObject("lblPriceInvoice.TabIndex")));
			this.lblPriceInvoice.Text = resources.GetString("lblPriceInvoice.Text");
			this.lblPriceInvoice.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPriceInvoice.TextAlign")));
			this.lblPriceInvoice.Visible = ((bool)(resources.GetObject("lblPriceInvoice.Visible")));
			// 
			// lblTradeInvoice
			// 
			this.lblTradeInvoice.AccessibleDescription = resources.GetString("lblTradeInvoice.AccessibleDescription");
			this.lblTradeInvoice.AccessibleName = resources.GetString("lblTradeInvoice.AccessibleName");
			this.lblTradeInvoice.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTradeInvoice.Anchor")));
			this.lblTradeInvoice.AutoSize = ((bool)(resources.GetObject("lblTradeInvoice.AutoSize")));
			this.lblTradeInvoice.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTradeInvoice.Dock")));
			this.lblTradeInvoice.Enabled = ((bool)(resources.GetObject("lblTradeInvoice.Enabled")));
			this.errorProvider1.SetError(this.lblTradeInvoice, resources.GetString("lblTradeInvoice.Error"));
			this.lblTradeInvoice.Font = ((System.Drawing.Font)(resources.GetObject("lblTradeInvoice.Font")));
			this.errorProvider1.SetIconAlignment(this.lblTradeInvoice, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblTradeInvoice.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblTradeInvoice, ((int)(resources.GetObject("lblTradeInvoice.IconPadding"))));
			this.lblTradeInvoice.Image = ((System.Drawing.Image)(resources.GetObject("lblTradeInvoice.Image")));
			this.lblTradeInvoice.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTradeInvoice.ImageAlign")));
			this.lblTradeInvoice.ImageIndex = ((int)(resources.GetObject("lblTradeInvoice.ImageIndex")));
			this.lblTradeInvoice.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTradeInvoice.ImeMode")));
			this.lblTradeInvoice.Location = ((System.Drawing.Point)(resources.GetObject("lblTradeInvoice.Location")));
			this.lblTradeInvoice.Name = "lblTradeInvoice";
			this.lblTradeInvoice.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTradeInvoice.RightToLeft")));
			this.lblTradeInvoice.Size = ((System.Drawing.Size)(resources.GetObject("lblTradeInvoice.Size")));
			this.lblTradeInvoice.TabIndex = ((int)(resources.GetObject("lblTradeInvoice.TabIndex")));
			this.lblTradeInvoice.Text = resources.GetString("lblTradeInvoice.Text");
			this.lblTradeInvoice.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTradeInvoice.TextAlign")));
			this.lblTradeInvoice.Visible = ((bool)(resources.GetObject("lblTradeInvoice.Visible")));
			// 
			// lblDateInvoice
			// 
			this.lblDateInvoice.AccessibleDescription = resources.GetString("lblDateInvoice.AccessibleDescription");
			this.lblDateInvoice.AccessibleName = resources.GetString("lblDateInvoice.AccessibleName");
			this.lblDateInvoice.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDateInvoice.Anchor")));
			this.lblDateInvoice.AutoSize = ((bool)(resources.GetObject("lblDateInvoice.AutoSize")));
			this.lblDateInvoice.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDateInvoice.Dock")));
			this.lblDateInvoice.Enabled = ((bool)(resources.GetObject("lblDateInvoice.Enabled")));
			this.errorProvider1.SetError(this.lblDateInvoice, resources.GetString("lblDateInvoice.Error"));
			this.lblDateInvoice.Font = ((System.Drawing.Font)(resources.GetObject("lblDateInvoice.Font")));
			this.errorProvider1.SetIconAlignment(this.lblDateInvoice, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDateInvoice.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblDateInvoice, ((int)(resources.GetObject("lblDateInvoice.IconPadding"))));
			this.lblDateInvoice.Image = ((System.Drawing.Image)(resources.GetObject("lblDateInvoice.Image")));
			this.lblDateInvoice.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDateInvoice.ImageAlign")));
			this.lblDateInvoice.ImageIndex = ((int)(resources.GetObject("lblDateInvoice.ImageIndex")));
			this.lblDateInvoice.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDateInvoice.ImeMode")));
			this.lblDateInvoice.Location = ((System.Drawing.Point)(resources.GetObject("lblDateInvoice.Location")));
			this.lblDateInvoice.Name = "lblDateInvoice";
			this.lblDateInvoice.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDateInvoice.RightToLeft")));
			this.lblDateInvoice.Size = ((System.Drawing.Size)(resources.GetObject("lblDateInvoice.Size")));
			this.lblDateInvoice.TabIndex = ((int)(resources.GetObject("lblDateInvoice.TabIndex")));
			this.lblDateInvoice.Text = resources.GetString("lblDateInvoice.Text");
			this.lblDateInvoice.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDateInvoice.TextAlign")));
			this.lblDateInvoice.Visible = ((bool)(resources.GetObject("lblDateInvoice.Visible")));
			// 
			// lblProfit
			// 
			this.lblProfit.AccessibleDescription = resources.GetString("lblProfit.AccessibleDescription");
			this.lblProfit.AccessibleName = resources.GetString("lblProfit.AccessibleName");
			this.lblProfit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblProfit.Anchor")));
			this.lblProfit.AutoSize = ((bool)(resources.GetObject("lblProfit.AutoSize")));
			this.lblProfit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblProfit.Dock")));
			this.lblProfit.Enabled = ((bool)(resources.GetObject("lblProfit.Enabled")));
			this.errorProvider1.SetError(this.lblProfit, resources.GetString("lblProfit.Error"));
			this.lblProfit.Font = ((System.Drawing.Font)(resources.GetObject("lblProfit.Font")));
			this.errorProvider1.SetIconAlignment(this.lblProfit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblProfit.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblProfit, ((int)(resources.GetObject("lblProfit.IconPadding"))));
			this.lblProfit.Image = ((System.Drawing.Image)(resources.GetObject("lblProfit.Image")));
			this.lblProfit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProfit.ImageAlign")));
			this.lblProfit.ImageIndex = ((int)(resources.GetObject("lblProfit.ImageIndex")));
			this.lblProfit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblProfit.ImeMode")));
			this.lblProfit.Location = ((System.Drawing.Point)(resources.GetObject("lblProfit.Location")));
			this.lblProfit.Name = "lblProfit";
			this.lblProfit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblProfit.RightToLeft")));
			this.lblProfit.Size = ((System.Drawing.Size)(resources.GetObject("lblProfit.Size")));
			this.lblProfit.TabIndex = ((int)(resources.GetObject("lblProfit.TabIndex")));
			this.lblProfit.Text = resources.GetString("lblProfit.Text");
			this.lblProfit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProfit.TextAlign")));
			this.lblProfit.Visible = ((bool)(resources.GetObject("lblProfit.Visible")));
			// 
			// lblPriceGimmick
			// 
			this.lblPriceGimmick.AccessibleDescription = resources.GetString("lblPriceGimmick.AccessibleDescription");
			this.lblPriceGimmick.AccessibleName = resources.GetString("lblPriceGimmick.AccessibleName");
			this.lblPriceGimmick.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPriceGimmick.Anchor")));
			this.lblPriceGimmick.AutoSize = ((bool)(resources.GetObject("lblPriceGimmick.AutoSize")));
			this.lblPriceGimmick.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPriceGimmick.Dock")));
			this.lblPriceGimmick.Enabled = ((bool)(resources.GetObject("lblPriceGimmick.Enabled")));
			this.errorProvider1.SetError(this.lblPriceGimmick, resources.GetString("lblPriceGimmick.Error"));
			this.lblPriceGimmick.Font = ((System.Drawing.Font)(resources.GetObject("lblPriceGimmick.Font")));
			this.errorProvider1.SetIconAlignment(this.lblPriceGimmick, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblPriceGimmick.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblPriceGimmick, ((int)(resources.GetObject("lblPriceGimmick.IconPadding"))));
			this.lblPriceGimmick.Image = ((System.Drawing.Image)(resources.GetObject("lblPriceGimmick.Image")));
			this.lblPriceGimmick.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPriceGimmick.ImageAlign")));
			this.lblPriceGimmick.ImageIndex = ((int)(resources.GetObject("lblPriceGimmick.ImageIndex")));
			this.lblPriceGimmick.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPriceGimmick.ImeMode")));
			this.lblPriceGimmick.Location = ((System.Drawing.Point)(resources.GetObject("lblPriceGimmick.Location")));
			this.lblPriceGimmick.Name = "lblPriceGimmick";
			this.lblPriceGimmick.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPriceGimmick.RightToLeft")));
			this.lblPriceGimmick.Size = ((System.Drawing.Size)(resources.GetObject("lblPriceGimmick.Size")));
			this.lblPriceGimmick.TabIndex = ((int)(resources.GetObject("lblPriceGimmick.TabIndex")));
			this.lblPriceGimmick.Text = resources.GetString("lblPriceGimmick.Text");
			this.lblPriceGimmick.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPriceGimmick.TextAlign")));
			this.lblPriceGimmick.Visible = ((bool)(resources.GetObject("lblPriceGimmick.Visible")));
			// 
			// lblProfitMin
			// 
			this.lblProfitMin.AccessibleDescription = resources.GetString("lblProfitMin.AccessibleDescription");
			this.lblProfitMin.AccessibleName = resources.GetString("lblProfitMin.AccessibleName");
			this.lblProfitMin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblProfitMin.Anchor")));
			this.lblProfitMin.AutoSize = ((bool)(resources.GetObject("lblProfitMin.AutoSize")));
			this.lblProfitMin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblProfitMin.Dock")));
			this.lblProfitMin.Enabled = ((bool)(resources.GetObject("lblProfitMin.Enabled")));
			this.errorProvider1.SetError(this.lblProfitMin, resources.GetString("lblProfitMin.Error"));
			this.lblProfitMin.Font = ((System.Drawing.Font)(resources.GetObject("lblProfitMin.Font")));
			this.errorProvider1.SetIconAlignment(this.lblProfitMin, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblProfitMin.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblProfitMin, ((int)(resources.GetObject("lblProfitMin.IconPadding"))));
			this.lblProfitMin.Image = ((System.Drawing.Image)(resources.GetObject("lblProfitMin.Image")));
			this.lblProfitMin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProfitMin.ImageAlign")));
			this.lblProfitMin.ImageIndex = ((int)(resources.GetObject("lblProfitMin.ImageIndex")));
			this.lblProfitMin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblProfitMin.ImeMode")));
			this.lblProfitMin.Location = ((System.Drawing.Point)(resources.GetObject("lblProfitMin.Location")));
			this.lblProfitMin.Name = "lblProfitMin";
			this.lblProfitMin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblProfitMin.RightToLeft")));
			this.lblProfitMin.Size = ((System.Drawing.Size)(resources.GetObject("lblProfitMin.Size")));
			this.lblProfitMin.TabIndex = ((int)(resources.GetObject("lblProfitMin.TabIndex")));
			this.lblProfitMin.Text = resources.GetString("lblProfitMin.Text");
			this.lblProfitMin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProfitMin.TextAlign")));
			this.lblProfitMin.Visible = ((bool)(resources.GetObject("lblProfitMin.Visible")));
			// 
			// lblTradeGimmick
			// 
			this.lblTradeGimmick.AccessibleDescription = resources.GetString("lblTradeGimmick.AccessibleDescription");
			this.lblTradeGimmick.AccessibleName = resources.GetString("lblTradeGimmick.AccessibleName");
			this.lblTradeGimmick.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTradeGimmick.Anchor")));
			this.lblTradeGimmick.AutoSize = ((bool)(resources.GetObject("lblTradeGimmick.AutoSize")));
			this.lblTradeGimmick.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTradeGimmick.Dock")));
			this.lblTradeGimmick.Enabled = ((bool)(resources.GetObject("lblTradeGimmick.Enabled")));
			this.errorProvider1.SetError(this.lblTradeGimmick, resources.GetString("lblTradeGimmick.Error"));
			this.lblTradeGimmick.Font = ((System.Drawing.Font)(resources.GetObject("lblTradeGimmick.Font")));
			this.errorProvider1.SetIconAlignment(this.lblTradeGimmick, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblTradeGimmick.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblTradeGimmick, ((int)(resources.GetObject("lblTradeGimmick.IconPadding"))));
			this.lblTradeGimmick.Image = ((System.Drawing.Image)(resources.GetObject("lblTradeGimmick.Image")));
			this.lblTradeGimmick.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTradeGimmick.ImageAlign")));
			this.lblTradeGimmick.ImageIndex = ((int)(resources.GetObject("lblTradeGimmick.ImageIndex")));
			this.lblTradeGimmick.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTradeGimmick.ImeMode")));
			this.lblTradeGimmick.Location = ((System.Drawing.Point)(resources.GetObject("lblTradeGimmick.Location")));
			this.lblTradeGimmick.Name = "lblTradeGimmick";
			this.lblTradeGimmick.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTradeGimmick.RightToLeft")));
			this.lblTradeGimmick.Size = ((System.Drawing.Size)(resources.GetObject("lblTradeGimmick.Size")));
			this.lblTradeGimmick.TabIndex = ((int)(resources.GetObject("lblTradeGimmick.TabIndex")));
			this.lblTradeGimmick.Text = resources.GetString("lblTradeGimmick.Text");
			this.lblTradeGimmick.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTradeGimmick.TextAlign")));
			this.lblTradeGimmick.Visible = ((bool)(resources.GetObject("lblTradeGimmick.Visible")));
			// 
			// lblProfitMax
			// 
			this.lblProfitMax.AccessibleDescription = resources.GetString("lblProfitMax.AccessibleDescription");
			this.lblProfitMax.AccessibleName = resources.GetString("lblProfitMax.AccessibleName");
			this.lblProfitMax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblProfitMax.Anchor")));
			this.lblProfitMax.AutoSize = ((bool)(resources.GetObject("lblProfitMax.AutoSize")));
			this.lblProfitMax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblProfitMax.Dock")));
			this.lblProfitMax.Enabled = ((bool)(resources.GetObject("lblProfitMax.Enabled")));
			this.errorProvider1.SetError(this.lblProfitMax, resources.GetString("lblProfitMax.Error"));
			this.lblProfitMax.Font = ((System.Drawing.Font)(resources.GetObject("lblProfitMax.Font")));
			this.errorProvider1.SetIconAlignment(this.lblProfitMax, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblProfitMax.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblProfitMax, ((int)(resources.GetObject("lblProfitMax.IconPadding"))));
			this.lblProfitMax.Image = ((System.Drawing.Image)(resources.GetObject("lblProfitMax.Image")));
			this.lblProfitMax.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProfitMax.ImageAlign")));
			this.lblProfitMax.ImageIndex = ((int)(resources.GetObject("lblProfitMax.ImageIndex")));
			this.lblProfitMax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblProfitMax.ImeMode")));
			this.lblProfitMax.Location = ((System.Drawing.Point)(resources.GetObject("lblProfitMax.Location")));
			this.lblProfitMax.Name = "lblProfitMax";
			this.lblProfitMax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblProfitMax.RightToLeft")));
			this.lblProfitMax.Size = ((System.Drawing.Size)(resources.GetObject("lblProfitMax.Size")));
			this.lblProfitMax.TabIndex = ((int)(resources.GetObject("lblProfitMax.TabIndex")));
			this.lblProfitMax.Text = resources.GetString("lblProfitMax.Text");
			this.lblProfitMax.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProfitMax.TextAlign")));
			this.lblProfitMax.Visible = ((bool)(resources.GetObject("lblProfitMax.Visible")));
			// 
			// lblTradePriod
			// 
			this.lblTradePriod.AccessibleDescription = resources.GetString("lblTradePriod.AccessibleDescription");
			this.lblTradePriod.AccessibleName = resources.GetString("lblTradePriod.AccessibleName");
			this.lblTradePriod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTradePriod.Anchor")));
			this.lblTradePriod.AutoSize = ((bool)(resources.GetObject("lblTradePriod.AutoSize")));
			this.lblTradePriod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTradePriod.Dock")));
			this.lblTradePriod.Enabled = ((bool)(resources.GetObject("lblTradePriod.Enabled")));
			this.errorProvider1.SetError(this.lblTradePriod, resources.GetString("lblTradePriod.Error"));
			this.lblTradePriod.Font = ((System.Drawing.Font)(resources.GetObject("lblTradePriod.Font")));
			this.errorProvider1.SetIconAlignment(this.lblTradePriod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblTradePriod.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblTradePriod, ((int)(resources.GetObject("lblTradePriod.IconPadding"))));
			this.lblTradePriod.Image = ((System.Drawing.Image)(resources.GetObject("lblTradePriod.Image")));
			this.lblTradePriod.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTradePriod.ImageAlign")));
			this.lblTradePriod.ImageIndex = ((int)(resources.GetObject("lblTradePriod.ImageIndex")));
			this.lblTradePriod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTradePriod.ImeMode")));
			this.lblTradePriod.Location = ((System.Drawing.Point)(resources.GetObject("lblTradePriod.Location")));
			this.lblTradePriod.Name = "lblTradePriod";
			this.lblTradePriod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTradePriod.RightToLeft")));
			this.lblTradePriod.Size = ((System.Drawing.Size)(resources.GetObject("lblTradePriod.Size")));
			this.lblTradePriod.TabIndex = ((int)(resources.GetObject("lblTradePriod.TabIndex")));
			this.lblTradePriod.Text = resources.GetString("lblTradePriod.Text");
			this.lblTradePriod.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTradePriod.TextAlign")));
			this.lblTradePriod.Visible = ((bool)(resources.GetObject("lblTradePriod.Visible")));
			// 
			// lblDateGimmick
			// 
			this.lblDateGimmick.AccessibleDescription = resources.GetString("lblDateGimmick.AccessibleDescription");
			this.lblDateGimmick.AccessibleName = resources.GetString("lblDateGimmick.AccessibleName");
			this.lblDateGimmick.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDateGimmick.Anchor")));
			this.lblDateGimmick.AutoSize = ((bool)(resources.GetObject("lblDateGimmick.AutoSize")));
			this.lblDateGimmick.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDateGimmick.Dock")));
			this.lblDateGimmick.Enabled = ((bool)(resources.GetObject("lblDateGimmick.Enabled")));
			this.errorProvider1.SetError(this.lblDateGimmick, resources.GetString("lblDateGimmick.Error"));
			this.lblDateGimmick.Font = ((System.Drawing.Font)(resources.GetObject("lblDateGimmick.Font")));
			this.errorProvider1.SetIconAlignment(this.lblDateGimmick, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDateGimmick.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblDateGimmick, ((int)(resources.GetObject("lblDateGimmick.IconPadding"))));
			this.lblDateGimmick.Image = ((System.Drawing.Image)(resources.GetObject("lblDateGimmick.Image")));
			this.lblDateGimmick.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDateGimmick.ImageAlign")));
			this.lblDateGimmick.ImageIndex = ((int)(resources.GetObject("lblDateGimmick.ImageIndex")));
			this.lblDateGimmick.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDateGimmick.ImeMode")));
			this.lblDateGimmick.Location = ((System.Drawing.Point)(resources.GetObject("lblDateGimmick.Location")));
			this.lblDateGimmick.Name = "lblDateGimmick";
			this.lblDateGimmick.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDateGimmick.RightToLeft")));
			this.lblDateGimmick.Size = ((System.Drawing.Size)(resources.GetObject("lblDateGimmick.Size")));
			this.lblDateGimmick.TabIndex = ((int)(resources.GetObject("lblDateGimmick.TabIndex")));
			this.lblDateGimmick.Text = resources.GetString("lblDateGimmick.Text");
			this.lblDateGimmick.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDateGimmick.TextAlign")));
			this.lblDateGimmick.Visible = ((bool)(resources.GetObject("lblDateGimmick.Visible")));
			// 
			// label20
			// 
			this.label20.AccessibleDescription = resources.GetString("label20.AccessibleDescription");
			this.label20.AccessibleName = resources.GetString("label20.AccessibleName");
			this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label20.Anchor")));
			this.label20.AutoSize = ((bool)(resources.GetObject("label20.AutoSize")));
			this.label20.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label20.Dock")));
			this.label20.Enabled = ((bool)(resources.GetObject("label20.Enabled")));
			this.errorProvider1.SetError(this.label20, resources.GetString("label20.Error"));
			this.label20.Font = ((System.Drawing.Font)(resources.GetObject("label20.Font")));
			this.errorProvider1.SetIconAlignment(this.label20, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label20.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label20, ((int)(resources.GetObject("label20.IconPadding"))));
			this.label20.Image = ((System.Drawing.Image)(resources.GetObject("label20.Image")));
			this.label20.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label20.ImageAlign")));
			this.label20.ImageIndex = ((int)(resources.GetObject("label20.ImageIndex")));
			this.label20.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label20.ImeMode")));
			this.label20.Location = ((System.Drawing.Point)(resources.GetObject("label20.Location")));
			this.label20.Name = "label20";
			this.label20.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label20.RightToLeft")));
			this.label20.Size = ((System.Drawing.Size)(resources.GetObject("label20.Size")));
			this.label20.TabIndex = ((int)(resources.GetObject("label20.TabIndex")));
			this.label20.Text = resources.GetString("label20.Text");
			this.label20.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label20.TextAlign")));
			this.label20.Visible = ((bool)(resources.GetObject("label20.Visible")));
			// 
			// label21
			// 
			this.label21.AccessibleDescription = resources.GetString("label21.AccessibleDescription");
			this.label21.AccessibleName = resources.GetString("label21.AccessibleName");
			this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label21.Anchor")));
			this.label21.AutoSize = ((bool)(resources.GetObject("label21.AutoSize")));
			this.label21.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label21.Dock")));
			this.label21.Enabled = ((bool)(resources.GetObject("label21.Enabled")));
			this.errorProvider1.SetError(this.label21, resources.GetString("label21.Error"));
			this.label21.Font = ((System.Drawing.Font)(resources.GetObject("label21.Font")));
			this.errorProvider1.SetIconAlignment(this.label21, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label21.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label21, ((int)(resources.GetObject("label21.IconPadding"))));
			this.label21.Image = ((System.Drawing.Image)(resources.GetObject("label21.Image")));
			this.label21.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label21.ImageAlign")));
			this.label21.ImageIndex = ((int)(resources.GetObject("label21.ImageIndex")));
			this.label21.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label21.ImeMode")));
			this.label21.Location = ((System.Drawing.Point)(resources.GetObject("label21.Location")));
			this.label21.Name = "label21";
			this.label21.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label21.RightToLeft")));
			this.label21.Size = ((System.Drawing.Size)(resources.GetObject("label21.Size")));
			this.label21.TabIndex = ((int)(resources.GetObject("label21.TabIndex")));
			this.label21.Text = resources.GetString("label21.Text");
			this.label21.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label21.TextAlign")));
			this.label21.Visible = ((bool)(resources.GetObject("label21.Visible")));
			// 
			// label23
			// 
			this.label23.AccessibleDescription = resources.GetString("label23.AccessibleDescription");
			this.label23.AccessibleName = resources.GetString("label23.AccessibleName");
			this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label23.Anchor")));
			this.label23.AutoSize = ((bool)(resources.GetObject("label23.AutoSize")));
			this.label23.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label23.Dock")));
			this.label23.Enabled = ((bool)(resources.GetObject("label23.Enabled")));
			this.errorProvider1.SetError(this.label23, resources.GetString("label23.Error"));
			this.label23.Font = ((System.Drawing.Font)(resources.GetObject("label23.Font")));
			this.errorProvider1.SetIconAlignment(this.label23, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label23.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label23, ((int)(resources.GetObject("label23.IconPadding"))));
			this.label23.Image = ((System.Drawing.Image)(resources.GetObject("label23.Image")));
			this.label23.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label23.ImageAlign")));
			this.label23.ImageIndex = ((int)(resources.GetObject("label23.ImageIndex")));
			this.label23.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label23.ImeMode")));
			this.label23.Location = ((System.Drawing.Point)(resources.GetObject("label23.Location")));
			this.label23.Name = "label23";
			this.label23.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label23.RightToLeft")));
			this.label23.Size = ((System.Drawing.Size)(resources.GetObject("label23.Size")));
			this.label23.TabIndex = ((int)(resources.GetObject("label23.TabIndex")));
			this.label23.Text = resources.GetString("label23.Text");
			this.label23.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label23.TextAlign")));
			this.label23.Visible = ((bool)(resources.GetObject("label23.Visible")));
			// 
			// label16
			// 
			this.label16.AccessibleDescription = resources.GetString("label16.AccessibleDescription");
			this.label16.AccessibleName = resources.GetString("label16.AccessibleName");
			this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label16.Anchor")));
			this.label16.AutoSize = ((bool)(resources.GetObject("label16.AutoSize")));
			this.label16.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label16.Dock")));
			this.label16.Enabled = ((bool)(resources.GetObject("label16.Enabled")));
			this.errorProvider1.SetError(this.label16, resources.GetString("label16.Error"));
			this.label16.Font = ((System.Drawing.Font)(resources.GetObject("label16.Font")));
			this.errorProvider1.SetIconAlignment(this.label16, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label16.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label16, ((int)(resources.GetObject("label16.IconPadding"))));
			this.label16.Image = ((System.Drawing.Image)(resources.GetObject("label16.Image")));
			this.label16.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label16.ImageAlign")));
			this.label16.ImageIndex = ((int)(resources.GetObject("label16.ImageIndex")));
			this.label16.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label16.ImeMode")));
			this.label16.Location = ((System.Drawing.Point)(resources.GetObject("label16.Location")));
			this.label16.Name = "label16";
			this.label16.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label16.RightToLeft")));
			this.label16.Size = ((System.Drawing.Size)(resources.GetObject("label16.Size")));
			this.label16.TabIndex = ((int)(resources.GetObject("label16.TabIndex")));
			this.label16.Text = resources.GetString("label16.Text");
			this.label16.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label16.TextAlign")));
			this.label16.Visible = ((bool)(resources.GetObject("label16.Visible")));
			// 
			// label19
			// 
			this.label19.AccessibleDescription = resources.GetString("label19.AccessibleDescription");
			this.label19.AccessibleName = resources.GetString("label19.AccessibleName");
			this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label19.Anchor")));
			this.label19.AutoSize = ((bool)(resources.GetObject("label19.AutoSize")));
			this.label19.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label19.Dock")));
			this.label19.Enabled = ((bool)(resources.GetObject("label19.Enabled")));
			this.errorProvider1.SetError(this.label19, resources.GetString("label19.Error"));
			this.label19.Font = ((System.Drawing.Font)(resources.GetObject("label19.Font")));
			this.errorProvider1.SetIconAlignment(this.label19, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label19.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label19, ((int)(resources.GetObject("label19.IconPadding"))));
			this.label19.Image = ((System.Drawing.Image)(resources.GetObject("label19.Image")));
			this.label19.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label19.ImageAlign")));
			this.label19.ImageIndex = ((int)(resources.GetObject("label19.ImageIndex")));
			this.label19.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label19.ImeMode")));
			this.label19.Location = ((System.Drawing.Point)(resources.GetObject("label19.Location")));
			this.label19.Name = "label19";
			this.label19.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label19.RightToLeft")));
			this.label19.Size = ((System.Drawing.Size)(resources.GetObject("label19.Size")));
			this.label19.TabIndex = ((int)(resources.GetObject("label19.TabIndex")));
			this.label19.Text = resources.GetString("label19.Text");
			this.label19.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label19.TextAlign")));
			this.label19.Visible = ((bool)(resources.GetObject("label19.Visible")));
			// 
			// label15
			// 
			this.label15.AccessibleDescription = resources.GetString("label15.AccessibleDescription");
			this.label15.AccessibleName = resources.GetString("label15.AccessibleName");
			this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label15.Anchor")));
			this.label15.AutoSize = ((bool)(resources.GetObject("label15.AutoSize")));
			this.label15.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label15.Dock")));
			this.label15.Enabled = ((bool)(resources.GetObject("label15.Enabled")));
			this.errorProvider1.SetError(this.label15, resources.GetString("label15.Error"));
			this.label15.Font = ((System.Drawing.Font)(resources.GetObject("label15.Font")));
			this.errorProvider1.SetIconAlignment(this.label15, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label15.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label15, ((int)(resources.GetObject("label15.IconPadding"))));
			this.label15.Image = ((System.Drawing.Image)(resources.GetObject("label15.Image")));
			this.label15.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label15.ImageAlign")));
			this.label15.ImageIndex = ((int)(resources.GetObject("label15.ImageIndex")));
			this.label15.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label15.ImeMode")));
			this.label15.Location = ((System.Drawing.Point)(resources.GetObject("label15.Location")));
			this.label15.Name = "label15";
			this.label15.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label15.RightToLeft")));
			this.label15.Size = ((System.Drawing.Size)(resources.GetObject("label15.Size")));
			this.label15.TabIndex = ((int)(resources.GetObject("label15.TabIndex")));
			this.label15.Text = resources.GetString("label15.Text");
			this.label15.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label15.TextAlign")));
			this.label15.Visible = ((bool)(resources.GetObject("label15.Visible")));
			// 
			// label14
			// 
			this.label14.AccessibleDescription = resources.GetString("label14.AccessibleDescription");
			this.label14.AccessibleName = resources.GetString("label14.AccessibleName");
			this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label14.Anchor")));
			this.label14.AutoSize = ((bool)(resources.GetObject("label14.AutoSize")));
			this.label14.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label14.Dock")));
			this.label14.Enabled = ((bool)(resources.GetObject("label14.Enabled")));
			this.errorProvider1.SetError(this.label14, resources.GetString("label14.Error"));
			this.label14.Font = ((System.Drawing.Font)(resources.GetObject("label14.Font")));
			this.errorProvider1.SetIconAlignment(this.label14, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label14.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label14, ((int)(resources.GetObject("label14.IconPadding"))));
			this.label14.Image = ((System.Drawing.Image)(resources.GetObject("label14.Image")));
			this.label14.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label14.ImageAlign")));
			this.label14.ImageIndex = ((int)(resources.GetObject("label14.ImageIndex")));
			this.label14.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label14.ImeMode")));
			this.label14.Location = ((System.Drawing.Point)(resources.GetObject("label14.Location")));
			this.label14.Name = "label14";
			this.label14.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label14.RightToLeft")));
			this.label14.Size = ((System.Drawing.Size)(resources.GetObject("label14.Size")));
			this.label14.TabIndex = ((int)(resources.GetObject("label14.TabIndex")));
			this.label14.Text = resources.GetString("label14.Text");
			this.label14.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label14.TextAlign")));
			this.label14.Visible = ((bool)(resources.GetObject("label14.Visible")));
			// 
			// label12
			// 
			this.label12.AccessibleDescription = resources.GetString("label12.AccessibleDescription");
			this.label12.AccessibleName = resources.GetString("label12.AccessibleName");
			this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label12.Anchor")));
			this.label12.AutoSize = ((bool)(resources.GetObject("label12.AutoSize")));
			this.label12.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label12.Dock")));
			this.label12.Enabled = ((bool)(resources.GetObject("label12.Enabled")));
			this.errorProvider1.SetError(this.label12, resources.GetString("label12.Error"));
			this.label12.Font = ((System.Drawing.Font)(resources.GetObject("label12.Font")));
			this.errorProvider1.SetIconAlignment(this.label12, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label12.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label12, ((int)(resources.GetObject("label12.IconPadding"))));
			this.label12.Image = ((System.Drawing.Image)(resources.GetObject("label12.Image")));
			this.label12.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label12.ImageAlign")));
			this.label12.ImageIndex = ((int)(resources.GetObject("label12.ImageIndex")));
			this.label12.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label12.ImeMode")));
			this.label12.Location = ((System.Drawing.Point)(resources.GetObject("label12.Location")));
			this.label12.Name = "label12";
			this.label12.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label12.RightToLeft")));
			this.label12.Size = ((System.Drawing.Size)(resources.GetObject("label12.Size")));
			this.label12.TabIndex = ((int)(resources.GetObject("label12.TabIndex")));
			this.label12.Text = resources.GetString("label12.Text");
			this.label12.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label12.TextAlign")));
			this.label12.Visible = ((bool)(resources.GetObject("label12.Visible")));
			// 
			// label11
			// 
			this.label11.AccessibleDescription = resources.GetString("label11.AccessibleDescription");
			this.label11.AccessibleName = resources.GetString("label11.AccessibleName");
			this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label11.Anchor")));
			this.label11.AutoSize = ((bool)(resources.GetObject("label11.AutoSize")));
			this.label11.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label11.Dock")));
			this.label11.Enabled = ((bool)(resources.GetObject("label11.Enabled")));
			this.errorProvider1.SetError(this.label11, resources.GetString("label11.Error"));
			this.label11.Font = ((System.Drawing.Font)(resources.GetObject("label11.Font")));
			this.errorProvider1.SetIconAlignment(this.label11, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label11.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label11, ((int)(resources.GetObject("label11.IconPadding"))));
			this.label11.Image = ((System.Drawing.Image)(resources.GetObject("label11.Image")));
			this.label11.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label11.ImageAlign")));
			this.label11.ImageIndex = ((int)(resources.GetObject("label11.ImageIndex")));
			this.label11.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label11.ImeMode")));
			this.label11.Location = ((System.Drawing.Point)(resources.GetObject("label11.Location")));
			this.label11.Name = "label11";
			this.label11.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label11.RightToLeft")));
			this.label11.Size = ((System.Drawing.Size)(resources.GetObject("label11.Size")));
			this.label11.TabIndex = ((int)(resources.GetObject("label11.TabIndex")));
			this.label11.Text = resources.GetString("label11.Text");
			this.label11.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label11.TextAlign")));
			this.label11.Visible = ((bool)(resources.GetObject("label11.Visible")));
			// 
			// label9
			// 
			this.label9.AccessibleDescription = resources.GetString("label9.AccessibleDescription");
			this.label9.AccessibleName = resources.GetString("label9.AccessibleName");
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label9.Anchor")));
			this.label9.AutoSize = ((bool)(resources.GetObject("label9.AutoSize")));
			this.label9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label9.Dock")));
			this.label9.Enabled = ((bool)(resources.GetObject("label9.Enabled")));
			this.errorProvider1.SetError(this.label9, resources.GetString("label9.Error"));
			this.label9.Font = ((System.Drawing.Font)(resources.GetObject("label9.Font")));
			this.errorProvider1.SetIconAlignment(this.label9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label9.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label9, ((int)(resources.GetObject("label9.IconPadding"))));
			this.label9.Image = ((System.Drawing.Image)(resources.GetObject("label9.Image")));
			this.label9.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label9.ImageAlign")));
			this.label9.ImageIndex = ((int)(resources.GetObject("label9.ImageIndex")));
			this.label9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label9.ImeMode")));
			this.label9.Location = ((System.Drawing.Point)(resources.GetObject("label9.Location")));
			this.label9.Name = "label9";
			this.label9.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label9.RightToLeft")));
			this.label9.Size = ((System.Drawing.Size)(resources.GetObject("label9.Size")));
			this.label9.TabIndex = ((int)(resources.GetObject("label9.TabIndex")));
			this.label9.Text = resources.GetString("label9.Text");
			this.label9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label9.TextAlign")));
			this.label9.Visible = ((bool)(resources.GetObject("label9.Visible")));
			// 
			// label8
			// 
			this.label8.AccessibleDescription = resources.GetString("label8.AccessibleDescription");
			this.label8.AccessibleName = resources.GetString("label8.AccessibleName");
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label8.Anchor")));
			this.label8.AutoSize = ((bool)(resources.GetObject("label8.AutoSize")));
			this.label8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label8.Dock")));
			this.label8.Enabled = ((bool)(resources.GetObject("label8.Enabled")));
			this.errorProvider1.SetError(this.label8, resources.GetString("label8.Error"));
			this.label8.Font = ((System.Drawing.Font)(resources.GetObject("label8.Font")));
			this.errorProvider1.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding"))));
			this.label8.Image = ((System.Drawing.Image)(resources.GetObject("label8.Image")));
			this.label8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.ImageAlign")));
			this.label8.ImageIndex = ((int)(resources.GetObject("label8.ImageIndex")));
			this.label8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label8.ImeMode")));
			this.label8.Location = ((System.Drawing.Point)(resources.GetObject("label8.Location")));
			this.label8.Name = "label8";
			this.label8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label8.RightToLeft")));
			this.label8.Size = ((System.Drawing.Size)(resources.GetObject("label8.Size")));
			this.label8.TabIndex = ((int)(resources.GetObject("label8.TabIndex")));
			this.label8.Text = resources.GetString("label8.Text");
			this.label8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.TextAlign")));
			this.label8.Visible = ((bool)(resources.GetObject("label8.Visible")));
			// 
			// lblTechPara3
			// 
			this.lblTechPara3.AccessibleDescription = resources.GetString("lblTechPara3.AccessibleDescription");
			this.lblTechPara3.AccessibleName = resources.GetString("lblTechPara3.AccessibleName");
			this.lblTechPara3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTechPara3.Anchor")));
			this.lblTechPara3.AutoSize = ((bool)(resources.GetObject("lblTechPara3.AutoSize")));
			this.lblTechPara3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTechPara3.Dock")));
			this.lblTechPara3.Enabled = ((bool)(resources.GetObject("lblTechPara3.Enabled")));
			this.errorProvider1.SetError(this.lblTechPara3, resources.GetString("lblTechPara3.Error"));
			this.lblTechPara3.Font = ((System.Drawing.Font)(resources.GetObject("lblTechPara3.Font")));
			this.errorProvider1.SetIconAlignment(this.lblTechPara3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblTechPara3.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblTechPara3, ((int)(resources.GetObject("lblTechPara3.IconPadding"))));
			this.lblTechPara3.Image = ((System.Drawing.Image)(resources.GetObject("lblTechPara3.Image")));
			this.lblTechPara3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTechPara3.ImageAlign")));
			this.lblTechPara3.ImageIndex = ((int)(resources.GetObject("lblTechPara3.ImageIndex")));
			this.lblTechPara3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTechPara3.ImeMode")));
			this.lblTechPara3.Location = ((System.Drawing.Point)(resources.GetObject("lblTechPara3.Location")));
			this.lblTechPara3.Name = "lblTechPara3";
			this.lblTechPara3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTechPara3.RightToLeft")));
			this.lblTechPara3.Size = ((System.Drawing.Size)(resources.GetObject("lblTechPara3.Size")));
			this.lblTechPara3.TabIndex = ((int)(resources.GetObject("lblTechPara3.TabIndex")));
			this.lblTechPara3.Text = resources.GetString("lblTechPara3.Text");
			this.lblTechPara3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTechPara3.TextAlign")));
			this.lblTechPara3.Visible = ((bool)(resources.GetObject("lblTechPara3.Visible")));
			// 
			// lblTechPara1
			// 
			this.lblTechPara1.AccessibleDescription = resources.GetString("lblTechPara1.AccessibleDescription");
			this.lblTechPara1.AccessibleName = resources.GetString("lblTechPara1.AccessibleName");
			this.lblTechPara1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTechPara1.Anchor")));
			this.lblTechPara1.AutoSize = ((bool)(resources.GetObject("lblTechPara1.AutoSize")));
			this.lblTechPara1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTechPara1.Dock")));
			this.lblTechPara1.Enabled = ((bool)(resources.GetObject("lblTechPara1.Enabled")));
			this.errorProvider1.SetError(this.lblTechPara1, resources.GetString("lblTechPara1.Error"));
			this.lblTechPara1.Font = ((System.Drawing.Font)(resources.GetObject("lblTechPara1.Font")));
			this.errorProvider1.SetIconAlignment(this.lblTechPara1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblTechPara1.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblTechPara1, ((int)(resources.GetObject("lblTechPara1.IconPadding"))));
			this.lblTechPara1.Image = ((System.Drawing.Image)(resources.GetObject("lblTechPara1.Image")));
			this.lblTechPara1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTechPara1.ImageAlign")));
			this.lblTechPara1.ImageIndex = ((int)(resources.GetObject("lblTechPara1.ImageIndex")));
			this.lblTechPara1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTechPara1.ImeMode")));
			this.lblTechPara1.Location = ((System.Drawing.Point)(resources.GetObject("lblTechPara1.Location")));
			this.lblTechPara1.Name = "lblTechPara1";
			this.lblTechPara1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTechPara1.RightToLeft")));
			this.lblTechPara1.Size = ((System.Drawing.Size)(resources.GetObject("lblTechPara1.Size")));
			this.lblTechPara1.TabIndex = ((int)(resources.GetObject("lblTechPara1.TabIndex")));
			this.lblTechPara1.Text = resources.GetString("lblTechPara1.Text");
			this.lblTechPara1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTechPara1.TextAlign")));
			this.lblTechPara1.Visible = ((bool)(resources.GetObject("lblTechPara1.Visible")));
			// 
			// lblTechPara2
			// 
			this.lblTechPara2.AccessibleDescription = resources.GetString("lblTechPara2.AccessibleDescription");
			this.lblTechPara2.AccessibleName = resources.GetString("lblTechPara2.AccessibleName");
			this.lblTechPara2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTechPara2.Anchor")));
			this.lblTechPara2.AutoSize = ((bool)(resources.GetObject("lblTechPara2.AutoSize")));
			this.lblTechPara2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTechPara2.Dock")));
			this.lblTechPara2.Enabled = ((bool)(resources.GetObject("lblTechPara2.Enabled")));
			this.errorProvider1.SetError(this.lblTechPara2, resources.GetString("lblTechPara2.Error"));
			this.lblTechPara2.Font = ((System.Drawing.Font)(resources.GetObject("lblTechPara2.Font")));
			this.errorProvider1.SetIconAlignment(this.lblTechPara2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblTechPara2.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblTechPara2, ((int)(resources.GetObject("lblTechPara2.IconPadding"))));
			this.lblTechPara2.Image = ((System.Drawing.Image)(resources.GetObject("lblTechPara2.Image")));
			this.lblTechPara2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTechPara2.ImageAlign")));
			this.lblTechPara2.ImageIndex = ((int)(resources.GetObject("lblTechPara2.ImageIndex")));
			this.lblTechPara2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTechPara2.ImeMode")));
			this.lblTechPara2.Location = ((System.Drawing.Point)(resources.GetObject("lblTechPara2.Location")));
			this.lblTechPara2.Name = "lblTechPara2";
			this.lblTechPara2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTechPara2.RightToLeft")));
			this.lblTechPara2.Size = ((System.Drawing.Size)(resources.GetObject("lblTechPara2.Size")));
			this.lblTechPara2.TabIndex = ((int)(resources.GetObject("lblTechPara2.TabIndex")));
			this.lblTechPara2.Text = resources.GetString("lblTechPara2.Text");
			this.lblTechPara2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTechPara2.TextAlign")));
			this.lblTechPara2.Visible = ((bool)(resources.GetObject("lblTechPara2.Visible")));
			// 
			// lblTechParaName3
			// 
			this.lblTechParaName3.AccessibleDescription = resources.GetString("lblTechParaName3.AccessibleDescription");
			this.lblTechParaName3.AccessibleName = resources.GetString("lblTechParaName3.AccessibleName");
			this.lblTechParaName3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTechParaName3.Anchor")));
			this.lblTechParaName3.AutoSize = ((bool)(resources.GetObject("lblTechParaName3.AutoSize")));
			this.lblTechParaName3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTechParaName3.Dock")));
			this.lblTechParaName3.Enabled = ((bool)(resources.GetObject("lblTechParaName3.Enabled")));
			this.errorProvider1.SetError(this.lblTechParaName3, resources.GetString("lblTechParaName3.Error"));
			this.lblTechParaName3.Font = ((System.Drawing.Font)(resources.GetObject("lblTechParaName3.Font")));
			this.errorProvider1.SetIconAlignment(this.lblTechParaName3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblTechParaName3.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblTechParaName3, ((int)(resources.GetObject("lblTechParaName3.IconPadding"))));
			this.lblTechParaName3.Image = ((System.Drawing.Image)(resources.GetObject("lblTechParaName3.Image")));
			this.lblTechParaName3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTechParaName3.ImageAlign")));
			this.lblTechParaName3.ImageIndex = ((int)(resources.GetObject("lblTechParaName3.ImageIndex")));
			this.lblTechParaName3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTechParaName3.ImeMode")));
			this.lblTechParaName3.Location = ((System.Drawing.Point)(resources.GetObject("lblTechParaName3.Location")));
			this.lblTechParaName3.Name = "lblTechParaName3";
			this.lblTechParaName3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTechParaName3.RightToLeft")));
			this.lblTechParaName3.Size = ((System.Drawing.Size)(resources.GetObject("lblTechParaName3.Size")));
			this.lblTechParaName3.TabIndex = ((int)(resources.GetObject("lblTechParaName3.TabIndex")));
			this.lblTechParaName3.Text = resources.GetString("lblTechParaName3.Text");
			this.lblTechParaName3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTechParaName3.TextAlign")));
			this.lblTechParaName3.Visible = ((bool)(resources.GetObject("lblTechParaName3.Visible")));
			// 
			// lblTechParaName2
			// 
			this.lblTechParaName2.AccessibleDescription = resources.GetString("lblTechParaName2.AccessibleDescription");
			this.lblTechParaName2.AccessibleName = resources.GetString("lblTechParaName2.AccessibleName");
			this.lblTechParaName2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTechParaName2.Anchor")));
			this.lblTechParaName2.AutoSize = ((bool)(resources.GetObject("lblTechParaName2.AutoSize")));
			this.lblTechParaName2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTechParaName2.Dock")));
			this.lblTechParaName2.Enabled = ((bool)(resources.GetObject("lblTechParaName2.Enabled")));
			this.errorProvider1.SetError(this.lblTechParaName2, resources.GetString("lblTechParaName2.Error"));
			this.lblTechParaName2.Font = ((System.Drawing.Font)(resources.GetObject("lblTechParaName2.Font")));
			this.errorProvider1.SetIconAlignment(this.lblTechParaName2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblTechParaName2.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblTechParaName2, ((int)(resources.GetObject("lblTechParaName2.IconPadding"))));
			this.lblTechParaName2.Image = ((System.Drawing.Image)(resources.GetObject("lblTechParaName2.Image")));
			this.lblTechParaName2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTechParaName2.ImageAlign")));
			this.lblTechParaName2.ImageIndex = ((int)(resources.GetObject("lblTechParaName2.ImageIndex")));
			this.lblTechParaName2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTechParaName2.ImeMode")));
			this.lblTechParaName2.Location = ((System.Drawing.Point)(resources.GetObject("lblTechParaName2.Location")));
			this.lblTechParaName2.Name = "lblTechParaName2";
			this.lblTechParaName2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTechParaName2.RightToLeft")));
			this.lblTechParaName2.Size = ((System.Drawing.Size)(resources.GetObject("lblTechParaName2.Size")));
			this.lblTechParaName2.TabIndex = ((int)(resources.GetObject("lblTechParaName2.TabIndex")));
			this.lblTechParaName2.Text = resources.GetString("lblTechParaName2.Text");
			this.lblTechParaName2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTechParaName2.TextAlign")));
			this.lblTechParaName2.Visible = ((bool)(resources.GetObject("lblTechParaName2.Visible")));
			// 
			// lblTechParaName1
			// 
			this.lblTechParaName1.AccessibleDescription = resources.GetString("lblTechParaName1.AccessibleDescription");
			this.lblTechParaName1.AccessibleName = resources.GetString("lblTechParaName1.AccessibleName");
			this.lblTechParaName1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTechParaName1.Anchor")));
			this.lblTechParaName1.AutoSize = ((bool)(resources.GetObject("lblTechParaName1.AutoSize")));
			this.lblTechParaName1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTechParaName1.Dock")));
			this.lblTechParaName1.Enabled = ((bool)(resources.GetObject("lblTechParaName1.Enabled")));
			this.errorProvider1.SetError(this.lblTechParaName1, resources.GetString("lblTechParaName1.Error"));
			this.lblTechParaName1.Font = ((System.Drawing.Font)(resources.GetObject("lblTechParaName1.Font")));
			this.errorProvider1.SetIconAlignment(this.lblTechParaName1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblTechParaName1.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblTechParaName1, ((int)(resources.GetObject("lblTechParaName1.IconPadding"))));
			this.lblTechParaName1.Image = ((System.Drawing.Image)(resources.GetObject("lblTechParaName1.Image")));
			this.lblTechParaName1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTechParaName1.ImageAlign")));
			this.lblTechParaName1.ImageIndex = ((int)(resources.GetObject("lblTechParaName1.ImageIndex")));
			this.lblTechParaName1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTechParaName1.ImeMode")));
			this.lblTechParaName1.Location = ((System.Drawing.Point)(resources.GetObject("lblTechParaName1.Location")));
			this.lblTechParaName1.Name = "lblTechParaName1";
			this.lblTechParaName1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTechParaName1.RightToLeft")));
			this.lblTechParaName1.Size = ((System.Drawing.Size)(resources.GetObject("lblTechParaName1.Size")));
			this.lblTechParaName1.TabIndex = ((int)(resources.GetObject("lblTechParaName1.TabIndex")));
			this.lblTechParaName1.Text = resources.GetString("lblTechParaName1.Text");
			this.lblTechParaName1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTechParaName1.TextAlign")));
			this.lblTechParaName1.Visible = ((bool)(resources.GetObject("lblTechParaName1.Visible")));
			// 
			// lblTechName
			// 
			this.lblTechName.AccessibleDescription = resources.GetString("lblTechName.AccessibleDescription");
			this.lblTechName.AccessibleName = resources.GetString("lblTechName.AccessibleName");
			this.lblTechName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTechName.Anchor")));
			this.lblTechName.AutoSize = ((bool)(resources.GetObject("lblTechName.AutoSize")));
			this.lblTechName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTechName.Dock")));
			this.lblTechName.Enabled = ((bool)(resources.GetObject("lblTechName.Enabled")));
			this.errorProvider1.SetError(this.lblTechName, resources.GetString("lblTechName.Error"));
			this.lblTechName.Font = ((System.Drawing.Font)(resources.GetObject("lblTechName.Font")));
			this.errorProvider1.SetIconAlignment(this.lblTechName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblTechName.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.lblTechName, ((int)(resources.GetObject("lblTechName.IconPadding"))));
			this.lblTechName.Image = ((System.Drawing.Image)(resources.GetObject("lblTechName.Image")));
			this.lblTechName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTechName.ImageAlign")));
			this.lblTechName.ImageIndex = ((int)(resources.GetObject("lblTechName.ImageIndex")));
			this.lblTechName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTechName.ImeMode")));
			this.lblTechName.Location = ((System.Drawing.Point)(resources.GetObject("lblTechName.Location")));
			this.lblTechName.Name = "lblTechName";
			this.lblTechName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTechName.RightToLeft")));
			this.lblTechName.Size = ((System.Drawing.Size)(resources.GetObject("lblTechName.Size")));
			this.lblTechName.TabIndex = ((int)(resources.GetObject("lblTechName.TabIndex")));
			this.lblTechName.Text = resources.GetString("lblTechName.Text");
			this.lblTechName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTechName.TextAlign")));
			this.lblTechName.Visible = ((bool)(resources.GetObject("lblTechName.Visible")));
			// 
			// DPfCSimTrendList
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.cmdClose;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1,
																		  this.cmdPrintPreview,
																		  this.mSpread,
																		  this.cmdClose,
																		  this.cmdPrint});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DPfCSimTrendList";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSpread)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
			
		#region 閉じるｘボックス、キャンセルボタンを押したら、閉じる。

		//------------------------------------------------
		// 画面を閉じる
		//------------------------------------------------
		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			// cmdClose is also the form's CancelButton, so Esc reaches the same close.
			this.Close();
		}
		#endregion

		//------------------------------------------------
		// 印刷
		//------------------------------------------------
		private void cmdPrint_Click(object sender, System.EventArgs e)
		{
		}

		#region スプレッドの初期化
		private void SpreadInit()
		{
			// Must stay equal to the seven header columns written in displayData, because
			// FormResize divides by it.
			DataColCnt = 7;

			// Redraw is paused while read-only mode, arrow cursor and column-only resizing are
			// set, and resumed at the end.
			mSpread.ReDraw = false;
			//Spread 編集モード
			mSpread.OperationMode = FPSpread.OperationModeConstants.OperationModeRead;
			//200291 マウスカーソル
			mSpread.CursorStyle = FPSpread.CursorStyleConstants.CursorStyleArrow;
			mSpread.CursorType = FPSpread.CursorTypeConstants.CursorTypeDefault;
			//Spread 列のみリサイズ可
			mSpread.UserResize = FPSpread.UserResizeConstants.UserResizeColumns;
			mSpread.ReDraw = true;
		}

		#endregion

		#region チャートの初期化
		private void ChartInit()
		{

			//チャート枠の位置、
			this.mChart.BeginInit();
			// this.Width here is the designer size set by InitializeComponent, which therefore has
			// to run first.
			this.mChart.Location = new System.Drawing.Point(CRT_LEFT_MARGIN, CRT_TOP_MARGIN);
			this.mChart.Size = new System.Drawing.Size(this.Width - (CRT_RIGHT_MARGIN + 1), 153);
			this.Controls.Add (this.mChart);
			this.mChart.EndInit();

			//チャート画面モード
			mChart.MdbMode = 1;
			//チャートの表示タイプ
			mChart.AppMode = 1;
			//指定したドロイドにチャートを表示
			mChart.Initialize("");
			//チャート枠内マウス制御なし
			mChart.PriceViewMode = false;
		}
		#endregion

		#region 水平スクロールバーを生成する 
		/// <summary>
		/// 水平スクロールバーを生成する
		/// </summary>
		private void ScrollBarInit()
		{
			// The bar starts hidden with range 0 to 0. SetVisibleScrollBar shows it and
			// SetHorizontalScrollBar gives it its range.
			this.mHorizontalScrollBar = new System.Windows.Forms.HScrollBar();
			this.mHorizontalScrollBar.Height = 16;
			this.mHorizontalScrollBar.Minimum = 0;
			this.mHorizontalScrollBar.Maximum = 0;
			this.mHorizontalScrollBar.Enabled = true;
			this.mHorizontalScrollBar.Visible = false;
			this.mHorizontalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HorizontalScrollBar_Scroll);
			// The anchor keeps the bar's width following the form; FormResize re-places it under
			// the chart.
			this.mHorizontalScrollBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			this.Controls.Add(this.mHorizontalScrollBar);
			// Stays false until a DataSource with 100 or more rows is set, so FormResize lays out
			// the spread directly under the chart.
			this.mHorizontalScrollBarFlag = false;
		}
		#endregion		

		#region チャートプロパティを設定する
		/// ***********************************************************************************
		// 機能 : チャートプロパティを設定する
		// 引数 : なし
		// 戻値 : なし
		// 備考 :
		/// ***********************************************************************************
		private void ChangeChartConfigure()
		{
			//チャートコントロールのを設定する
			this.SetChartInterface();
			//チャートのプロパティを設定する
			this.SetChartProperty();
			//チャートのタイプを設定する
			this.SetChartPropertyChartType();
			//プラスチャートの項目を設定する
			this.SetChartPlusProperty();
			//テクニカルイディケータの項目を指定する
			this.SetIndicatorProperty();
		}
		#endregion

		#region チャートコントロールの設定を行う
		/// ***********************************************************************************
		// 機能 : チャートコントロールの設定を行う
		// 引数 : なし
		// 戻値 : なし
		// 備考 :
		/// ***********************************************************************************
		private void SetChartInterface()
		{
			//アートヘッドライン消去イベント
			this.Chart.AlertLineClear();        
		}
		#endregion

		#region チャートのプロパティを設定する
		/// ***********************************************************************************
		// 機能 : チャートのプロパティを設定する
		// 引数 : なし
		// 戻値 : なし
		// 備考 :
		/// ***********************************************************************************
		private void SetChartProperty()
		{
			//チャートのプロパティを設定

			//----  表示モード，時刻取得方式  ------
			//絞込み
			Chart.UseChartPlusMaxMin = 0;
			//精度   	1:標準 　2:高精度
			Chart.PrecisionMode = 1;
			//動作モード 　0:画面起動時自動更新 1:画面起動後更新開始
			Chart.DisplayMode = 0;
			//現在時刻取得方式   　0:自動 1:ためさん 
			Chart.UpdateTimeMode = 0;
			//チャート画面の種類 0:銘柄選択画面からの呼び出し  1:保有銘柄選択等
			Chart.ScreenType = 0;          

			//----  以下は関連情報を参照して更新する旨を指定  ------

			//建玉,為替,株式コード（ 2:共通用 4:チャート出力用 11:建玉、ThinkIndicator用）
			Chart.StockCode = mChStatus.SearchCode;
			//ＩＴＡＹＯＳＥ：0＝通常，1＝ＩＴＡＹＯＳＥ板
			Chart.ItayoseFlag = 0;
			//小数点以下ケタ数（ 7:建玉設定用 11:建玉、ThinkIndicator用）
			Chart.Precision = mChStatus.PlacesOfDecimals;
			//四本値足タイプ 　
			if(Chart.FourPriceTypeEx != (short)mChStatus.FourPriceType)
				Chart.FourPriceTypeEx = (int)(short)mChStatus.FourPriceType;
			//上場限月 　（ 1:建玉設定用 11:建玉、ThinkIndicator用）
			if(Chart.ContractMonth != mChStatus.ContractMonthInt32)
				Chart.ContractMonth = mChStatus.ContractMonthInt32;
			//上場限月種別 0:特定先物限月 1:期近 2:先限 3:１限 4:２限  5:３限  6:４限 7:年間高値限月 8:年間安値限月   （ 1:建玉設定用 11:建玉、ThinkIndicator用）
			if(Chart.ContractMonthType != (short)mChStatus.ContractType)
				Chart.ContractMonthType = (short)mChStatus.ContractType;
		}
		#endregion

		#region チャートのタイプを設定する
		/// ***********************************************************************************
		// 機能 : チャートのタイプを設定する
		// 引数 :なし
		// 戻値 : なし
		// 備考 :
		/// ***********************************************************************************
		private void SetChartPropertyChartType()
		{
			//チャートタイプ設定
			Chart.ChartType = (short)2;
		}
		#endregion

		#region プラスチャートの要素を設定を行う

		/// ***********************************************************************************
		// 機能 : プラスチャートの要素を設定を行う
		// 引数 : なし
		// 戻値 : なし
		// 備考 :メインチャート設定 
		/// ***********************************************************************************
		private void SetChartPlusProperty()
		{
			//メインチャート設定
			Chart.PutTechnicalParameter((short)0,
				(short)2,
				0, 0, 0, 0, 0f
				);	
		}
		#endregion

		#region テクニカルイディケータのプロパティを設定を行う
		/// ***********************************************************************************
		// 機能 : テクニカルイディケータのプロパティを設定を行う
		// 引数 : なし
		// 戻値 : なし
		// 備考 :
		/// ***********************************************************************************
		private void SetIndicatorProperty()
		{
			// Both sub-chart sections get zero parameters, the same call used for the main chart
			// in SetChartPlusProperty.
			this.SetIndicatorProperty(DConstChartParameter.SECTION.SUB1);
			this.SetIndicatorProperty(DConstChartParameter.SECTION.SUB2_1);			
		}

		private void SetIndicatorProperty(DConstChartParameter.SECTION section)
		{
			// The section enum is cast to short and passed as the second argument, with all five
			// numeric parameters zero.
			Chart.PutTechnicalParameter((short)0, (short)section, 0f, 0f, 0f, 0f, 0f);
		}
		

		#endregion


		//------------------------------------------------
		// プレビュー画面参照
		//------------------------------------------------
		private void cmdPrintPreview_Click(object sender, System.EventArgs e)
		{
		}
	}
}
