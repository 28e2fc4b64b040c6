using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// 色の設定ダイアログ(生成・状態・イベント)
	/// </summary>
	public partial class PfSetColorView : System.Windows.Forms.Form
	{
		#region メンバー変数
		// 編集中の色情報(適用・OKでDBと開いている画面へ反映する)
		private DSetupColor mSetClr;
		// 見本チャート
		private AxEvvaNix.AxChart Chart;

		// 選択中の 画面(souba/chart/other)・種類・項目 の番号と文字列
		private int w_num = 0;
		private int k_num = 0;
		private int i_num = 0;
		private string w_str = "";
		private string k_str = "";
		private string i_str = "";

		// 利用者の区分(ChkUser)
		private bool mFxFlg = false;
		private bool mDoFlg = true;
		private bool mOpFlg = true;
		#endregion

		#region 見本チャートのデータ
		// 四本値(120本)
		private const int SAMPLE_COUNT = 120;
		// ティック(60件)
		private const int SAMPLE_TICK_COUNT = 60;
		// 季節変動・天河(40本)
		private const int SAMPLE_TREND_COUNT = 40;

		private string stockCode = "CONFIG";
		private string stockCodeT1 = "CONFIG@TKS";
		private string stockCodeT2 = "CONFIG";

		private int[] cm = new int[SAMPLE_COUNT];
		private int[] cm2 = new int[SAMPLE_COUNT];
		private int[] cm3 = new int[SAMPLE_COUNT];
		private int[] ddd = new int[SAMPLE_COUNT];
		private int[] dtt = new int[SAMPLE_COUNT];
		private int[] dd = new int[SAMPLE_COUNT];
		private int[] dd2 = new int[SAMPLE_COUNT];
		private int[] tt = new int[SAMPLE_COUNT];
		private int[] tt2 = new int[SAMPLE_TICK_COUNT];
		private double[] openingPrice = new double[SAMPLE_COUNT];
		private double[] highestPrice = new double[SAMPLE_COUNT];
		private double[] lowestPrice = new double[SAMPLE_COUNT];
		private double[] closingPrice = new double[SAMPLE_COUNT];
		private double[] closingPriceI = new double[SAMPLE_COUNT];
		private double[] volume = new double[SAMPLE_COUNT];
		private double[] openingPrice2 = new double[SAMPLE_COUNT];
		private double[] highestPrice2 = new double[SAMPLE_COUNT];
		private double[] lowestPrice2 = new double[SAMPLE_COUNT];
		private double[] closingPrice2 = new double[SAMPLE_COUNT];
		private double[] volume2 = new double[SAMPLE_COUNT];
		private double[] openingPrice3 = new double[SAMPLE_COUNT];
		private double[] highestPrice3 = new double[SAMPLE_COUNT];
		private double[] lowestPrice3 = new double[SAMPLE_COUNT];
		private double[] closingPrice3 = new double[SAMPLE_COUNT];
		private double[] volume3 = new double[SAMPLE_COUNT];
		private int[] sayaTarget = new int[SAMPLE_COUNT];
		private int[] sayaTarget1 = new int[SAMPLE_COUNT];
		private int[] sayaTarget2 = new int[SAMPLE_COUNT];
		private int[] sayaTarget3 = new int[SAMPLE_COUNT];
		private int[] lifeCm = new int[6];
		// 建玉・売買内訳
		private double[] matchVolume = new double[SAMPLE_COUNT];
		private double[] trendItems = new double[SAMPLE_COUNT];
		private double[] selfSale = new double[SAMPLE_COUNT];
		private double[] selfBuy = new double[SAMPLE_COUNT];
		private double[] storeSale = new double[SAMPLE_COUNT];
		private double[] storeBuy = new double[SAMPLE_COUNT];
		// 季節変動
		private int[] cmS = new int[SAMPLE_TREND_COUNT];
		private int[] ddS = new int[SAMPLE_TREND_COUNT];
		private double[] priceS = new double[SAMPLE_TREND_COUNT];
		// 天河
		private int[] cT1 = new int[SAMPLE_TREND_COUNT];
		private int[] cT2 = new int[SAMPLE_TREND_COUNT];
		private int[] cT3 = new int[SAMPLE_TREND_COUNT];
		private int[] cT4 = new int[SAMPLE_TREND_COUNT];
		private int[] cT5 = new int[SAMPLE_TREND_COUNT];
		private int[] cT6 = new int[SAMPLE_TREND_COUNT];
		private int[] cT7 = new int[SAMPLE_TREND_COUNT];
		private int[] dddT1 = new int[SAMPLE_TREND_COUNT];
		private int[] dttT1 = new int[SAMPLE_TREND_COUNT];
		private int[] ddT1 = new int[SAMPLE_TREND_COUNT];
		private int[] ttT1 = new int[SAMPLE_TREND_COUNT];
		private double[] openingPriceT1 = new double[SAMPLE_TREND_COUNT];
		private double[] highestPriceT1 = new double[SAMPLE_TREND_COUNT];
		private double[] lowestPriceT1 = new double[SAMPLE_TREND_COUNT];
		private double[] closingPriceT1 = new double[SAMPLE_TREND_COUNT];
		private double[] closingPriceT2 = new double[SAMPLE_TREND_COUNT];
		private double[] closingPriceT3 = new double[SAMPLE_TREND_COUNT];
		private double[] closingPriceT4 = new double[SAMPLE_TREND_COUNT];
		private double[] closingPriceT5 = new double[SAMPLE_TREND_COUNT];
		private double[] closingPriceT6 = new double[SAMPLE_TREND_COUNT];
		private double[] closingPriceT7 = new double[SAMPLE_TREND_COUNT];
		private double[] volumeT1 = new double[SAMPLE_TREND_COUNT];
		private double[] volumeT2 = new double[SAMPLE_TREND_COUNT];
		private string[] openingPriceFT1 = new string[SAMPLE_TREND_COUNT];
		private string[] highestPriceFT1 = new string[SAMPLE_TREND_COUNT];
		private string[] lowestPriceFT1 = new string[SAMPLE_TREND_COUNT];
		private string[] closingPriceFT1 = new string[SAMPLE_TREND_COUNT];
		private string[] openingPriceFT2 = new string[SAMPLE_TREND_COUNT];
		private string[] highestPriceFT2 = new string[SAMPLE_TREND_COUNT];
		private string[] lowestPriceFT2 = new string[SAMPLE_TREND_COUNT];
		private string[] closingPriceFT2 = new string[SAMPLE_TREND_COUNT];
		private int[] sayaTargetT1 = new int[SAMPLE_TREND_COUNT];
		// アラート線(上限・下限)
		private int[] A_type = new int[2];
		private int[] A_mode = new int[2];
		private double[] A_price = new double[2];
		#endregion

		/// <summary>
		/// チャートの種類(lstCKindCode)。添字が ChangeDrawLogicID の itemIndex になる。
		/// </summary>
		private static readonly string[] CHART_KIND_NAMES = new string[] {
			"ローソク足", "折れ線", "設定足", "平均", "移動平均", "移動平均 (HL/2)", "係数付き移動平均線",
			"一目均衡表", "ボリンジャー", "包絡線", "Parabolic", "Volume Distribution",
			"RSI", "Smoothed RSI", "ストキャスティクス %K", "ストキャスティクス %D", "RCI(順位相関指数)",
			"乖離率", "MACD", "Volume Ratio", "On Balance Volume", "出来高（原数値）",
			"売.買同時気配数（原数値）", "売.買同時気配数（成行）", "自己株保有数量", "自己株保有比率",
			"売買代金（千円）", "回転率", "新値数", "ライフバー",
			"Weekly Prophet", "Monthly Prophet", "August-Months SP400", "Aug-Months SP400 MONTH",
			"August-Months NASDAQ", "Aug- Months NASDAQ MONTH", "トレンドライン", "View-ローソク足",
			"サヤ ローソク足", "サヤ 折れ線", "サヤ 平均", "サヤ 同一画面 ローソク足1", "サヤ 同一画面 ローソク足2",
			"サヤ 同一画面 折れ線1", "サヤ 同一画面 折れ線2", "サヤ 2画面 ローソク足(上)", "サヤ 2画面 ローソク足(下)",
			"サヤ 2画面 折れ線(上)", "サヤ 2画面 折れ線(下)", "サヤ 同値棒",
			"チャートグリッド", "rsi補助線", "Smoothed RSI補助線", "ストキャスティクス K%D", "ストキャスティクス D%S",
			"rci補助線", "乖離率補助線", "MACD補助線", "Volume Ratio補助線", "OBV補助線", "出来高（原数値）補助線",
			"売.買同時気配数（原数値）補助線", "売.買同時気配数（成行）補助線", "自己株保有数量補助線",
			"自己株保有比率補助線", "売買代金（千円）補助線", "回転率補助線", "新値数補助線", "ライフバー補助線",
			"Weekly Prophet 補助線", "Monthly Prophet 補助線", "August-Months SP400 補助線", "Aug-Months SP400 MONTH 補助線",
			"August-Months NASDAQ 補助線", "Aug- Months NASDAQ MONTH 補助線", "日時補助線", "View 補助線",
			"サヤ ローソク足補助線", "サヤ 同一画面1補助線", "サヤ 同一画面2補助線", "サヤ 2画面(上)補助線",
			"サヤ 2画面(下)補助線", "サヤ 同値棒補助線", "グリッド線", "アラート",
			"パターンローソク足", "パターン折れ線", "パターンローソク足補助線", "パターン折れ線補助線",
			"PV", "シミュレーション"
		};

		public PfSetColorView()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			mSetClr = new DSetupColor();
			CreateSampleData();

			// 見本チャートはチャートタブの右側に置く
			Chart = new AxEvvaNix.AxChart();
			((System.ComponentModel.ISupportInitialize)(Chart)).BeginInit();
			Chart.Name = "Chart";
			Chart.Location = new Point(160, 8);
			Chart.Size = new Size(176, 215);
			tabChart.Controls.Add(Chart);
			((System.ComponentModel.ISupportInitialize)(Chart)).EndInit();
		}

		/// <summary>
		/// 見本チャートのデータを作る(上下する値動き、120本の日足と60件のティック)
		/// </summary>
		private void CreateSampleData()
		{
			DateTime day = new DateTime(2000, 1, 4);
			for (int i = 0; i < SAMPLE_COUNT; i++)
			{
				// 営業日(土日を除く)
				while (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)
					day = day.AddDays(1);
				int date = day.Year * 10000 + day.Month * 100 + day.Day;
				day = day.AddDays(1);

				double center = 1000 + 60 * Math.Sin(i / 9.0) + i;
				double swing = 8 + 6 * Math.Abs(Math.Cos(i / 5.0));
				bool up = (i % 3) != 0;

				cm[i] = 200012;
				cm2[i] = 200002 + (i / 20) * 2;
				cm3[i] = 200012;
				ddd[i] = date;
				dd[i] = date;
				dd2[i] = date;
				dtt[i] = 150000;
				tt[i] = 150000;
				openingPrice[i] = Math.Round(up ? center - swing / 2 : center + swing / 2);
				closingPrice[i] = Math.Round(up ? center + swing / 2 : center - swing / 2);
				highestPrice[i] = Math.Round(center + swing);
				lowestPrice[i] = Math.Round(center - swing);
				// 陰線の見本: 終値が始値より低い
				closingPriceI[i] = Math.Round(center - swing / 2);
				volume[i] = Math.Round(1000 + 400 * Math.Abs(Math.Sin(i / 4.0)));

				// 2本目・3本目(サヤ・同値棒の比較対象)
				openingPrice2[i] = openingPrice[i] - 40;
				highestPrice2[i] = highestPrice[i] - 40;
				lowestPrice2[i] = lowestPrice[i] - 40;
				closingPrice2[i] = closingPrice[i] - 40;
				volume2[i] = volume[i] * 0.8;
				openingPrice3[i] = Math.Round(openingPrice[i] * 0.95);
				highestPrice3[i] = Math.Round(highestPrice[i] * 0.95);
				lowestPrice3[i] = Math.Round(lowestPrice[i] * 0.95);
				closingPrice3[i] = Math.Round(closingPrice[i] * 0.95);
				volume3[i] = volume[i] * 0.6;

				sayaTarget[i] = 0;
				sayaTarget1[i] = 1;
				sayaTarget2[i] = 2;
				sayaTarget3[i] = 3;

				matchVolume[i] = volume[i];
				trendItems[i] = 5000 + 20 * i;
				selfSale[i] = Math.Round(volume[i] * 0.3);
				selfBuy[i] = Math.Round(volume[i] * 0.35);
				storeSale[i] = Math.Round(volume[i] * 0.2);
				storeBuy[i] = Math.Round(volume[i] * 0.15);
			}
			for (int i = 0; i < lifeCm.Length; i++)
				lifeCm[i] = 200002 + i * 2;
			// ティック(09:00から1分おき)
			for (int i = 0; i < SAMPLE_TICK_COUNT; i++)
				tt2[i] = 90000 + (i / 60) * 10000 + (i % 60) * 100;

			// 季節変動・天河の見本(40本)
			for (int i = 0; i < SAMPLE_TREND_COUNT; i++)
			{
				double center = 1000 + 50 * Math.Sin(i / 6.0);
				cmS[i] = 200012;
				ddS[i] = ddd[i];
				priceS[i] = Math.Round(center);
				dddT1[i] = ddd[i];
				ddT1[i] = ddd[i];
				dttT1[i] = 150000;
				ttT1[i] = 150000;
				openingPriceT1[i] = Math.Round(center - 5);
				highestPriceT1[i] = Math.Round(center + 10);
				lowestPriceT1[i] = Math.Round(center - 10);
				closingPriceT1[i] = Math.Round(center + 5);
				closingPriceT2[i] = closingPriceT1[i] - 10;
				closingPriceT3[i] = closingPriceT1[i] - 20;
				closingPriceT4[i] = closingPriceT1[i] - 30;
				closingPriceT5[i] = closingPriceT1[i] + 10;
				closingPriceT6[i] = closingPriceT1[i] + 20;
				closingPriceT7[i] = closingPriceT1[i] + 30;
				cT1[i] = 200012; cT2[i] = 200102; cT3[i] = 200104; cT4[i] = 200106;
				cT5[i] = 200108; cT6[i] = 200110; cT7[i] = 200112;
				volumeT1[i] = volume[i];
				volumeT2[i] = volume[i] * 0.8;
				openingPriceFT1[i] = ""; highestPriceFT1[i] = ""; lowestPriceFT1[i] = ""; closingPriceFT1[i] = "";
				openingPriceFT2[i] = ""; highestPriceFT2[i] = ""; lowestPriceFT2[i] = ""; closingPriceFT2[i] = "";
				sayaTargetT1[i] = 0;
			}

			// アラート線: 見本の値幅の上下
			A_type[0] = (int)DConstChartParameter.ALERT_TYPE.OVER;
			A_type[1] = (int)DConstChartParameter.ALERT_TYPE.UNDER;
			A_mode[0] = (int)DConstChartParameter.ALERT_MODE.DISPLAY;
			A_mode[1] = (int)DConstChartParameter.ALERT_MODE.DISPLAY;
			A_price[0] = 1150;
			A_price[1] = 950;
		}

		#region 初期表示
		private void PfSetColorView_Load(object sender, System.EventArgs e)
		{
			ChkUser();

			// 相場表の種類(itemIndex は GetCodeStr の小分類番号)
			lstSKindCode.Items.Clear();
			if (mDoFlg) AddKind(lstSKindCode, "板寄せ表", 0);
			AddKind(lstSKindCode, "ザラバ表", 1);
			if (mDoFlg) AddKind(lstSKindCode, "現物", 2);
			if (mOpFlg) AddKind(lstSKindCode, "オプション", 3);
			AddKind(lstSKindCode, "為替", 4);
			AddKind(lstSKindCode, "指数", 5);

			// チャートの種類
			lstCKindCode.Items.Clear();
			for (int i = 0; i < CHART_KIND_NAMES.Length; i++)
				AddKind(lstCKindCode, CHART_KIND_NAMES[i], i);

			// その他の種類
			lstOKindCode.Items.Clear();
			lstOKindCode.Items.Add(new ComboItem("ニュース", ComboItem.CONTENTS.NEWS));
			lstOKindCode.Items.Add(new ComboItem("市況ニュース", ComboItem.CONTENTS.MARKET));
			lstOKindCode.Items.Add(new ComboItem("スナップショット", ComboItem.CONTENTS.SNAPSHOT));
			lstOKindCode.Items.Add(new ComboItem("ティッカー", ComboItem.CONTENTS.TICKER));

			// 線種・線幅(1～5)
			lstCLineType.Items.Clear();
			lstCLineWidth.Items.Clear();
			for (int n = 1; n <= 5; n++)
			{
				lstCLineType.Items.Add(GetLineName(n));
				lstCLineWidth.Items.Add(GetLineWidthName(n));
			}

			// The kind lists select their first entry; their handlers then build the item lists
			// and show the colours of the first item of the first tab.
			if (lstCKindCode.Items.Count > 0) lstCKindCode.SelectedIndex = 0;
			if (lstOKindCode.Items.Count > 0) lstOKindCode.SelectedIndex = 0;
			tab.SelectedIndex = 0;
			if (lstSKindCode.Items.Count > 0) lstSKindCode.SelectedIndex = 0;

			btnApply.Enabled = false;
		}

		private void AddKind(ComboBox cmb, string name, int index)
		{
			ItemInfo item = new ItemInfo();
			item.itemName = name;
			item.itemIndex = index;
			cmb.Items.Add(item);
		}
		#endregion

		#region 選択の変更
		private void tab_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ShowSelection();
			if (tab.TabPages[tab.SelectedIndex].Name == "tabChart" && lstCKindCode.SelectedIndex >= 0)
			{
				ChartRequest();
				SetColorChartSmp();
				SetColorChartPVSmp();
			}
		}

		private void lstSKindCode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tab.TabPages[tab.SelectedIndex].Name == "tabSouba")
				ShowSelection();
		}

		private void lstSItemCode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tab.TabPages[tab.SelectedIndex].Name == "tabSouba" && lstSItemCode.SelectedIndex >= 0)
				GetCodeStr();
		}

		private void lstCKindCode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tab.TabPages[tab.SelectedIndex].Name != "tabChart")
				return;
			ShowSelection();
			// 種類が変わった時だけ見本チャートを作り直す
			ChartRequest();
			SetColorChartSmp();
			SetColorChartPVSmp();
		}

		private void lstCItemCode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tab.TabPages[tab.SelectedIndex].Name != "tabChart" || lstCItemCode.SelectedIndex < 0)
				return;
			GetCodeStr();
			ShowLineSetting();
			SetColorChartSmp();
			SetColorChartPVSmp();
		}

		private void lstOKindCode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tab.TabPages[tab.SelectedIndex].Name == "tabOther")
				ShowSelection();
		}

		private void lstOItemCode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tab.TabPages[tab.SelectedIndex].Name == "tabOther" && lstOItemCode.SelectedIndex >= 0)
				GetCodeStr();
		}

		/// <summary>
		/// 選択中のタブ・種類の項目一覧を作り、選択項目の色を表示する
		/// </summary>
		private void ShowSelection()
		{
			string page = tab.TabPages[tab.SelectedIndex].Name;
			if ((page == "tabSouba" && lstSKindCode.SelectedIndex < 0) ||
				(page == "tabChart" && lstCKindCode.SelectedIndex < 0))
				return;
			SetListItem();
			GetCodeStr();
			if (page == "tabChart")
				ShowLineSetting();
		}

		/// <summary>
		/// 線種・線幅の表示(線種・線幅を持たない項目は隠す)
		/// </summary>
		private void ShowLineSetting()
		{
			int lineType = mSetClr.GetLineType(w_str, k_str, i_str);
			lblLineTypeTitle.Visible = lineType >= 1;
			lstCLineType.Visible = lineType >= 1;
			if (lineType >= 1 && lineType <= lstCLineType.Items.Count)
				lstCLineType.SelectedIndex = lineType - 1;

			int lineWidth = mSetClr.GetLineWidth(w_str, k_str, i_str);
			lblLineWidth.Visible = lineWidth >= 1;
			lstCLineWidth.Visible = lineWidth >= 1;
			if (lineWidth >= 1 && lineWidth <= lstCLineWidth.Items.Count)
				lstCLineWidth.SelectedIndex = lineWidth - 1;
		}
		#endregion

		#region ボタン
		/// <summary>
		/// 適用: 変更した色をDBに保存し、開いている画面に反映する
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			ApplyColor();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Only unsaved changes are written; OK then closes the dialog.
			if (btnApply.Enabled)
				ApplyColor();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Changes not applied are dropped with the dialog's own copy of the colours.
			this.Close();
		}

		/// <summary>
		/// すべて標準の色に戻す(保存は適用・OKで行う)
		/// </summary>
		private void btnDefault_Click(object sender, System.EventArgs e)
		{
			DialogResult ret = DSystemStatus.Instance.ShowMessage("色の設定:\nすべての色を標準の色に戻しますか？",
				Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (ret != DialogResult.Yes)
				return;

			// Every entry is reloaded from the default table and marked for saving.
			mSetClr.ColorItemCreate(1);
			ShowSelection();
			if (tab.TabPages[tab.SelectedIndex].Name == "tabChart")
			{
				SetColorChartSmp();
				SetColorChartPVSmp();
			}
			btnApply.Enabled = true;
		}

		private void ApplyColor()
		{
			if (!mSetClr.ColorItemUpdate())
			{
				DSystemStatus.Instance.ShowMessage("色の設定:\n色の保存に失敗しました。",
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			ColorChange();
			btnApply.Enabled = false;
		}
		#endregion
	}
}
