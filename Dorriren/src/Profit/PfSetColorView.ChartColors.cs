/*
 * Applies saved chart colours to a preview chart and handles the buttons that restore default
 * colours. ChartColorChange reads each configured line of a chart kind from a DSetupColor and
 * converts its colours to BGR. It then sends the line to Chart.SetLineColor in a slot chosen by
 * the kind number and the line's position. SetColorChartPVSmp does the same for the PV colours.
 * The default buttons reset the selected entry in mSetClr, and one of them redraws the preview.
 * The parabolic helpers share one mapping from i_num to the key that holds each parabolic line's
 * colour. Two nested classes supply display text for list and combo items.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Dorriren.Core;


// ====================================================================================
// 
// 　※注意
//    以下は本来、PROFIT2004プロジェクトのKabuKanriView.csに帰属すべきコードだが、
//    PROFIT2004プロジェクトの方針としては原則として再利用しないとしているので、
//    便宜上、Vr6.0のCCDビューの部品である株価管理View (KabuKanriView) から必要箇所を
//    コピペして、このPROFIT2004プロジェクトの共通部品内で再定義させている。
// 
// ====================================================================================
namespace Dorriren.Profit
{
	/// <summary>
	/// PfSetColorViewの概要の説明です。
	/// </summary>
	public partial class PfSetColorView : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each line's settings use a 1-based string key. Slots are sent one by one and Reflect
		/// runs once at the end. Any exception stops the loop silently, so lines already sent keep
		/// their new colours.
		/// </summary>
		private void ChartColorChange(DSetupColor setupcolor, string kid, short kno)
		{
			try
			{
				//線の数に応じて色の定義を行う
				int count = setupcolor.GetCount("chart",kid);
				int loopcnt;

				for (loopcnt = 0;loopcnt < count;loopcnt++)
				{
					// Keys are 1-based strings: loopcnt 0 reads key "1".
					int iMainColor = GetBGR(setupcolor.GetColorCode("chart",kid,loopcnt + 1 + ""));
					int iAfterColor = 0;
					// The back colour is stored under kid + "_back"; when it is empty, the main
					// colour is used for both.
					if (setupcolor.GetColorCode("chart",kid + "_back",loopcnt + 1 + "") == Color.Empty)
						iAfterColor = iMainColor;
					else iAfterColor  = GetBGR(setupcolor.GetColorCode("chart",kid + "_back",loopcnt + 1 + ""));

					int linenum = Convert.ToInt32(setupcolor.GetSID("chart",kid,loopcnt + 1 + ""));

					int itype	= setupcolor.GetLineType("chart",kid,loopcnt + 1 + "");
					int iwidth	= setupcolor.GetLineWidth("chart",kid,loopcnt + 1 + "");
					// Stored line types are offset by one, so stored 2 is sent as 1. A stored 0 is
					// sent as 0 with the width forced to 0.
					if (itype != 0) itype = itype - 1;//線数が１本減る
					else iwidth = 0;

					// kno selects the chart kind, and each kind has its own order for the third
					// argument (the slot).
					switch (kno)
					{
						case 5:
						case 93:
							switch (loopcnt)
							{
								case 0:
								case 3:
									Chart.SetLineColor(kno,Convert.ToInt16(linenum),0,iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
									break;
								case 1:
								case 4:
									Chart.SetLineColor(kno,Convert.ToInt16(linenum),2,iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
									break;
								case 2:
								case 5:
									Chart.SetLineColor(kno,Convert.ToInt16(linenum),1,iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
									break;
							}
							break;		
						case 126:
							// Nine lines: 0 and 1 go to slot 0, 2 to 3, 3 and 4 to 1, 5 to 4, 6
							// and 7 to 2, and 8 to 5.
							switch (loopcnt)
							{
								case 0:
									Chart.SetLineColor(kno,Convert.ToInt16(linenum),0,iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
									break;
								case 1:
									Chart.SetLineColor(kno,Convert.ToInt16(linenum),0,iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
									break;
								case 2:
									Chart.SetLineColor(kno,Convert.ToInt16(linenum),3,iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
									break;
								case 3:
									Chart.SetLineColor(kno,Convert.ToInt16(linenum),1,iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
									break;
								case 4:
									Chart.SetLineColor(kno,Convert.ToInt16(linenum),1,iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
									break;
								case 5:
									Chart.SetLineColor(kno,Convert.ToInt16(linenum),4,iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
									break;
								case 6:
									Chart.SetLineColor(kno,Convert.ToInt16(linenum),2,iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
									break;
								case 7:
									Chart.SetLineColor(kno,Convert.ToInt16(linenum),2,iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
									break;
								case 8:
									Chart.SetLineColor(kno,Convert.ToInt16(linenum),5,iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
									break;
							}
							break;		
						case 7:
							//０１は取得失敗の時にも入るが、チャート側でエラー処理されるので、チェックしません。
							if (loopcnt >= 2)
							{
								switch(loopcnt - 2)
								{
									case 0:
										Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt - 2 + 1),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
										break;
									case 1:
										Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(0),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
										break;
									default:
										Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt - 2),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
										break;
								}
							}
							else
								Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							break;

						case 8:
						case 11:
						case 12:
						case 15:
						case 16:
						case 18:
						//０１は取得失敗の時にも入るが、チャート側でエラー処理されるので、チェックしません。
						if (loopcnt >= 2)
							Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt - 2),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
						else
							Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
						break;
						case 13:
						case 14:
						case 17:
							//０１は取得失敗の時にも入るが、チャート側でエラー処理されるので、チェックしません。
							if (loopcnt >= 3)
								Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt - 3),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							else
								Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							break;
						case 118:
							//０１は取得失敗の時にも入るが、チャート側でエラー処理されるので、チェックしません。
							//ローソク背景色は０              
							if (loopcnt >= 2)
								Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt + 2),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							else
								Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							break;
						// Every line shifts up by one, so slot 0 is never set for this kind.
						case 75:
							//各色選択可能
							Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt + 1),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							break;
						// Lines from 2 on shift up by one, giving slots 0, 1, 3, 4 and so on, with
						// slot 2 skipped.
						case 29:
						case 30:
						case 31:
						case 32:
						case 33:
						case 34:
						case 69:
						case 70:
						case 71:
						case 72:
						case 73:
						case 74:
							//０１は取得失敗の時にも入るが、チャート側でエラー処理されるので、チェックしません。
							if (loopcnt >= 2)
								Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt + 1),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							else
								Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							break;
						// Lines from 1 on shift up by one, giving slots 0, 2, 3 and so on.
						case 56:
						case 57:
							//０１は取得失敗の時にも入るが、チャート側でエラー処理されるので、チェックしません。
							if (loopcnt >= 1)
								Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt + 1),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							else
								Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							break;
						// Same as kind 75: slot = loopcnt + 1.
						case 78:
							//０１は取得失敗の時にも入るが、チャート側でエラー処理されるので、チェックしません。
							Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt + 1),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							break;
						// Same shift as the 29–74 group: slot 2 is skipped.
						case 79:
							//０１は取得失敗の時にも入るが、チャート側でエラー処理されるので、チェックしません。
							if (loopcnt >= 2)
								Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt + 1),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							else
								Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							break;
						// Lines from 2 on shift up by one, as in the 29–74 group.
						case 25:
						case 26:
						case 27:
						case 65:
						case 66:
						case 67:
							if (loopcnt >= 2)
								Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt + 1),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							else
								Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							break;
						// The fourth line (loopcnt 3) sets the chart control's background instead
						// of a line; other lines keep their own index.
						case 83:	//詳細足変更通知色
							if (loopcnt == 3)
								Chart.CtlBackColor = iMainColor;
							else
								Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							break;		
						// Slot equals loopcnt, the same as the default case.
						case 9:
							Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt), iMainColor, iAfterColor, Convert.ToInt16(itype), Convert.ToInt16(iwidth));
							break;
						default:
							//０１は取得失敗の時にも入るが、チャート側でエラー処理されるので、チェックしません。
							//上記以外の判定はこちらへ
							Chart.SetLineColor(kno,Convert.ToInt16(linenum),Convert.ToInt16(loopcnt),iMainColor,iAfterColor,Convert.ToInt16(itype),Convert.ToInt16(iwidth));
							break;
					}
				}
				// Applies all queued line changes to the chart in one step.
				Chart.Reflect();
			}
			catch{};// 失敗した場合は何もしない
		}

		// チャートPV色変更
		public void SetColorChartPVSmp()
		{
			// The first count-1 "pv" entries go to PV slots 0 to count-2, and the last one sets
			// the ML colour. With count 4, keys 1–3 fill slots 0–2 and key "4" is the ML colour.
			// This reads mSetClr, not a parameter.
			int count = mSetClr.GetCount("chart","pv");
			int iColor = 0;

			for (int loopcnt = 0;loopcnt < count - 1;loopcnt++)
			{
				iColor = GetBGR(mSetClr.GetColorCode("chart","pv",loopcnt + 1 + ""));
				Chart.SetPVColor(Convert.ToInt16(loopcnt),iColor);
			}
			iColor = GetBGR(mSetClr.GetColorCode("chart","pv",count.ToString()));
			Chart.SetMLColor(iColor);
			Chart.Reflect();
		}

		/// <summary>
		/// Resets the selected entry to its default, using the parabolic mapping for parabolic
		/// items, then refreshes the colour display and enables Apply.
		/// </summary>
		private void btnDefColor1_Click(object sender, System.EventArgs e)
		{
			if (k_str == "parabolic") SetParabolicDefColorCode();
			else mSetClr.DefColorCode(w_str,k_str, i_str);

			GetCodeStr();
			btnApply.Enabled = true;
		}

		private void btnDefColor2_Click(object sender, System.EventArgs e)
		{
			// For parabolic items, both the mapped reset and the direct DefColorCode below run.
			if (k_str == "parabolic") SetParabolicDefColorCode();

			mSetClr.DefColorCode(w_str,k_str, i_str);
			// Back colours follow the restored colour only for grid items 1 and 2.
			SetCandleBackColor(mSetClr.GetColorCode(w_str,k_str,i_str));

			GetCodeStr();
			// The line type controls show only when the stored type is at least 1.
			if (mSetClr.GetLineType(w_str,k_str,i_str) >= 1)
			{
				lblLineTypeTitle.Visible = true;
				lstCLineType.Visible = true;
				lstCLineType.Text = GetLineName(mSetClr.GetLineType(w_str,k_str,i_str));
			}
			else
			{
				lblLineTypeTitle.Visible = false;
				lstCLineType.Visible = false;
			}

			int i_width = mSetClr.GetLineWidth(w_str,k_str,i_str);
			if (i_width >= 1)
			{
				lblLineWidth.Visible = true;
				lstCLineWidth.Visible = true;
				// Width 1 selects list index 0.
				lstCLineWidth.SelectedIndex = i_width - 1;
			}
			else
			{
				lblLineWidth.Visible = false;
				lstCLineWidth.Visible = false;
			}
			ChartRequest();
			// Only the preview for the current category is redrawn; any other w_str value redraws
			// nothing.
			switch(w_str)
			{
				case "souba":
					// 相場毎の色情報設定//
					SetColorSouba(mSetClr.GetColorCode(w_str,k_str,i_str),k_num,i_num);
					break;

				case "chart" :	// チャート用処理//
					SetColorChartSmp();			// 色変更
					SetColorChartPVSmp();		// 色変更
					break;

				case "other" :	// その他処理//
					SetColorOther(mSetClr.GetColorCode(w_str,k_str,i_str),k_num,i_num);
					break;
			}
			btnApply.Enabled = true;		
		}
		
		/// <summary>
		/// Resets and refreshes as the first default button does, without redrawing the preview.
		/// </summary>
		private void btnDefColor3_Click(object sender, System.EventArgs e)
		{
			if (k_str == "parabolic") SetParabolicDefColorCode();
			else mSetClr.DefColorCode(w_str,k_str, i_str);

			GetCodeStr();
			btnApply.Enabled = true;
		}

		/// <summary>
		/// ローソク足・値幅足、ライフバーの色を変えたときに
		/// それに併せてバックの色も変える
		/// </summary>
		/// <param name="wkColor">変更する色</param>
		private void SetCandleBackColor(Color wkColor)
		{
			//ローソク足・連足
			if (k_str == "grid" && i_num == 1)
			{
				// Grid item 1 copies the colour into the back colour of the candle-style charts,
				// at key "1" (key "2" for the two pandf entries).
				mSetClr.SetColorCode(w_str,"rousoku_back","1",wkColor);
				mSetClr.SetColorCode(w_str,"average_back","1",wkColor);
				mSetClr.SetColorCode(w_str,"pandf_price_back","2",wkColor);
				mSetClr.SetColorCode(w_str,"pandf_ratio_back","2",wkColor);
				mSetClr.SetColorCode(w_str,"newprice_back","1",wkColor);
				mSetClr.SetColorCode(w_str,"lifebar_back","1",wkColor);
				mSetClr.SetColorCode(w_str,"saya_candle_back","1",wkColor);
				mSetClr.SetColorCode(w_str,"saya_average_back","1",wkColor);
				mSetClr.SetColorCode(w_str,"saya_sameview_candle1_back","1",wkColor);
				mSetClr.SetColorCode(w_str,"saya_sameview_candle2_back","1",wkColor);
				mSetClr.SetColorCode(w_str,"saya_twoview_candle_up_back","1",wkColor);
				mSetClr.SetColorCode(w_str,"saya_twoview_candle_down_back","1",wkColor);
				mSetClr.SetColorCode(w_str,"tenkawa_candle_back","1",wkColor);
			}

			//一目均衡表
			if (k_str == "grid" && i_num == 2)
			{
				// Grid item 2 writes the three back entries at key "3".
				mSetClr.SetColorCode(w_str,"rousoku_back","3",wkColor);
				mSetClr.SetColorCode(w_str,"average_back","3",wkColor);
				mSetClr.SetColorCode(w_str,"lifebar_back","3",wkColor);
			}
		}

		/// <summary>
		/// オプションが存在しているかどうか
		/// </summary>
		private void ChkDoOp()
		{
			// Scans all views; if several are DPfMainView, the last one's flags win, and if none
			// exists, the flags keep their previous values.
			DPfMainView kview = null;

			foreach (DView wwdvw in DViewContainer.Instance)
			{
				if (wwdvw is DPfMainView)
				{
					kview = (DPfMainView)wwdvw;
					mDoFlg = kview.DomesticFlg;
					mOpFlg = kview.OptionExistFlg;
				}
			}
		}

		/// <summary>
		/// ユーザチェック
		/// </summary>
		private void ChkUser()
		{
			// mFxFlg is set from the service type before the view flags are read.
			if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType ==
				DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX) mFxFlg = true;
			else mFxFlg = false;
			ChkDoOp();
		}

		/// <summary>
		/// パラボリックの主線、バックライン、補助線の１，２、投資家の3つを判別して
		/// デフォルトの色をDBにセットしなおす
		/// </summary>
		/// <returns>なし</returns>
		private void SetParabolicDefColorCode()
		{
			// The same i_num mapping is used by the set and get helpers below, so they have to
			// stay in step. Values 0 and 1 use the "_back" key at i_str, and 2 to 5 use keys "1"
			// to "4". Any other i_num does nothing.
			switch(i_num)
			{
				//主線と背景線
				case 0:
				case 1:
					mSetClr.DefColorCode(w_str, k_str + "_back",i_str);
					break;
				case 2:					
					mSetClr.DefColorCode(w_str,k_str,"1");
					break;
				case 3:					
					mSetClr.DefColorCode(w_str,k_str,"2");
					break;
				case 4:
					//投資家タイプをnumberで指定する
					mSetClr.DefColorCode(w_str,k_str,"3");
					break;
				case 5:
					//投資家タイプをnumberで指定する
					mSetClr.DefColorCode(w_str,k_str,"4");
					break;
			}
		}

		/// <summary>
		/// パラボリックの主線、バックライン、補助線の１，２、投資家の3つを判別して
		/// 設定された色をDBにセットする
		/// </summary>
		/// <returns>なし</returns>
		private void SetParabolicColorCode()
		{
			// Writes the colour shown in pctSelectColor to the key chosen by the shared i_num
			// mapping.
			switch(i_num)
			{
				//主線と背景線
				case 0:
				case 1:
					mSetClr.SetColorCode(w_str, k_str + "_back",i_str,pctSelectColor.BackColor);
					break;
				case 2:					
					mSetClr.SetColorCode(w_str,k_str,"1",pctSelectColor.BackColor);
					break;
				case 3:		
					mSetClr.SetColorCode(w_str,k_str,"2",pctSelectColor.BackColor);
					break;
				case 4:
					//投資家タイプをnumberで指定する
					mSetClr.SetColorCode(w_str,k_str,"3",pctSelectColor.BackColor);
					break;
				case 5:
					//投資家タイプをnumberで指定する
					mSetClr.SetColorCode(w_str,k_str,"4",pctSelectColor.BackColor);
					break;
			}
		}

		/// <summary>
		/// パラボリックの主線、バックライン、補助線の１，２、投資家の3つを判別して
		/// MDB　から色を取得する
		/// </summary>
		private Color GetParabolicColorMDB()
		{
			// Reads by the shared mapping; an unmatched i_num returns black.
			switch(i_num)
			{
				//主線と背景線
				case 0:
				case 1:
					return mSetClr.GetColorCode(w_str,k_str + "_back",i_str);
				case 2:					
					return mSetClr.GetColorCode(w_str,k_str,"1");
				case 3:					
					return mSetClr.GetColorCode(w_str,k_str,"2");
				case 4:
					//投資家タイプをnumberで指定する
					return mSetClr.GetColorCode(w_str,k_str,"3");
				case 5:
					//投資家タイプをnumberで指定する
					return mSetClr.GetColorCode(w_str,k_str,"4");
				default:
					return Color.Black;
			}
		}

		/// <summary>
		/// ToString returns itemName, so list controls display the name; itemIndex points into the
		/// list of displayed items.
		/// </summary>
		private class ItemInfo
		{
			public string itemName;	//表示文字列
			public int itemIndex;	//推移表示リストに対する添字

			//ここで表示リストの文字列を置換しておく//
			public override string ToString()
			{
				return itemName;
			}

		}

		/// <summary>
		/// コンボボックスにMDB　から取得した垂直線種類のデータを
		/// リストに表示するために生成するクラス
		/// </summary>
		private class ComboItem
		{
			//使用の際にはenum型で引数を入力する
			public enum CONTENTS
			{
				/// <summary>
				/// Explicit values, so a CONTENTS can be compared with or cast from its integer.
				/// </summary>
				NEWS = 0,
				MARKET = 1,
				SNAPSHOT = 2,
				TICKER = 3
			}
	
			private CONTENTS mContents;
			public CONTENTS Contents
			{
				get {return mContents;}
			}

			private string mText = "";

			/// <summary>
			/// The text is what the combo box shows through ToString; the contents can only be set
			/// here, since the property has no setter.
			/// </summary>
			public ComboItem(string text, CONTENTS contents)
			{
				mText = text;
				mContents = contents;
			}

			public override string ToString()
			{
				return mText;
			}
		}
	}
}
