/*
 * Holds chart-view helpers for parameter labels, chart-type to draw-logic mapping, monochrome line
 * styles, clipboard export, scale reset and price-model setup. For monochrome output,
 * setMonochrome takes pen styles from getMonochromePS, saves each line's current settings into a
 * caller-supplied array and applies the styles to the chart control. retMonochrome later writes
 * those saved settings back, so the two calls form a pair that must share one array. A timer
 * callback counts mMayPrintCount down and hands this view to the print manager singleton on the
 * tick it reaches zero. RequestPriceModel chooses, prepares and attaches a price model according
 * to the trade type code.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using AxEvvaNix;
using Dorriren.Core;
using Dorriren.Dorrora;

namespace Dorriren.Profit
{
	public partial class DPfChartView : Dorriren.Core.DChartView, Dorriren.Core.IMasterUpdateable, Dorriren.Core.IColorChangeable, Dorriren.Core.IPrintable, Dorriren.Core.ICopyable
	{
		/// <summary>
		/// Returns five label strings for the parameters of a chart type, by position. Types
		/// without a case, and the cases that only break, get five empty strings. For example, a
		/// Bollinger type yields labels in slots 0 and 1 and leaves slots 2 to 4 empty.
		/// </summary>
		protected string[] getItemUnit(short ctype){
			// Five slots is the fixed width every caller receives, so cases fill only a prefix and
			// leave the rest empty.
			string[] rtn = new string[]{"","","","",""};
			switch(ctype){
				case Dorriren.Core.DConstChartParameter.cNONE:
					break;
				case Dorriren.Core.DConstChartParameter.cCANDLE:
					break;
				case Dorriren.Core.DConstChartParameter.cLINE:
					break;
				case Dorriren.Core.DConstChartParameter.cSETSU:
					break;
				case Dorriren.Core.DConstChartParameter.cAVERAGE:
					break;
				case Dorriren.Core.DConstChartParameter.cSMA:
				// The literal 33 shares the moving-average labels with the named constants around
				// it.
				case 33:
				case Dorriren.Core.DConstChartParameter.cSMA_HL2:
				case Dorriren.Core.DConstChartParameter.cESMA:
					rtn[0] = "短期";
					rtn[1] = "中期";
					rtn[2] = "長期";
					break;
				case Dorriren.Core.DConstChartParameter.cICHIMOKU:
					break;
				case Dorriren.Core.DConstChartParameter.cBOLLINGER:
				{
					rtn[0] = "周期";
					rtn[1] = "σ";
					break;
				}
				case Dorriren.Core.DConstChartParameter.cENVELOP:
				// The literal 35 takes the same two labels as the envelope type.
				case 35:
				{
					rtn[0] = "周期";
					rtn[1] = "％";
					break;
				}
				case Dorriren.Core.DConstChartParameter.cSAR:
					break;
				case Dorriren.Core.DConstChartParameter.cVOLDIST:
				{
					// The first label here is kept exactly as it stands in the source.
					rtn[0] = "úÔ";
					rtn[1] = "％";
					rtn[2] = "額";
					rtn[3] = "期間";
					break;
				}
				case Dorriren.Core.DConstChartParameter.cRSI:
				case Dorriren.Core.DConstChartParameter.cMOVINGAVE:
				case Dorriren.Core.DConstChartParameter.cMADIF:
				case Dorriren.Core.DConstChartParameter.cEXMOVING:
				case Dorriren.Core.DConstChartParameter.cRCI:
				{
					rtn[0] = "短期";
					// Slot 1 is set to empty on purpose, so the middle parameter shows no label
					// while slots 0 and 2 do.
					rtn[1] = "";
					rtn[2] = "長期";
					break;
				}
				case Dorriren.Core.DConstChartParameter.cSTOCHASTICS:
				{
					rtn[0] = "％K";
					rtn[1] = "％D";
					break;
				}
				case Dorriren.Core.DConstChartParameter.cSLOWSTOC:
				{
					rtn[0] = "％D";
					rtn[1] = "％SD";
					break;
				}
				case Dorriren.Core.DConstChartParameter.cMACD:
				{
					rtn[0] = "短期";
					rtn[1] = "長期";
					rtn[2] = "MA";
					break;
				}
				case Dorriren.Core.DConstChartParameter.cPANDF_SU:
				{
					rtn[0] = "転換枠";
					rtn[1] = "転換額";
					break;
				}
				case Dorriren.Core.DConstChartParameter.cNEWPRICE:
				{
					rtn[0] = "本数";
					break;
				}
				case Dorriren.Core.DConstChartParameter.cPANDF_PER:
				{
					rtn[0] = "転換枠";
					rtn[1] = "転換％";
					break;
				}
			}
			return rtn;
		}

		/// <summary>
		/// Builds a pen-style list for monochrome drawing, indexed by line number within a draw
		/// logic. Every slot starts SOLID and only the listed draw logics change some of the first
		/// slots; any ID without a case, including the long list of grid IDs, stays all SOLID.
		/// </summary>
		protected PS[] getMonochromePS(DConstChartParameter.DRAWLOGIC_ID dlid){
			// Fourteen entries matches the bef indexing in setMonochrome, which uses mtype*7+mcnt.
			PS[] rtn = new PS[] {PS.SOLID, PS.SOLID, PS.SOLID, PS.SOLID, PS.SOLID, PS.SOLID, PS.SOLID,
									PS.SOLID, PS.SOLID, PS.SOLID, PS.SOLID, PS.SOLID, PS.SOLID, PS.SOLID };
			int j;
			for (j=0; j < rtn.Length; j++){	rtn[j] = PS.SOLID; }
			j = 7;
			// Styles vary by line so lines stay distinguishable without colour. For example,
			// DLID_ICHIMOKU gives its first five lines SOLID, DASH, DOT, DASHDOT and DASHDOTDOT.
			switch(dlid){
				case DConstChartParameter.DRAWLOGIC_ID.DLID_NONE:
					break;
				case DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_LINE:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_SETSU:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_AVERAGE:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_CANDLE:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_LINE:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_AVERAGE:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_CHARTGRID:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_RSI:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_RSI_SMOOTH:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_STOCHASTICS_KD:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_STOCHASTICS_DS:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_RCI:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_MADEVIATION:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_MACD:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_VOLUMERATIO:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_OBV:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_VOLUME_ORIGI:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_BUYPOWER:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SALE_BUY_SHOP:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SELFHOLD:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SELFHOLDRATIO:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_PANDF_PRICE:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_PANDF_RATIO:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_NEWPRICE:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_LIFEBAR:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND1:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND2:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND3:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND4:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND5:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SEASONTREND6:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_DATE:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_VIEW_CHART:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_CANDLE:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME1:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME2:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_TWO1:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_TWO2:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID_SAYA_SAME_BAR:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_GRID:
					break;
				case DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE3:
					rtn[0] = PS.DASHDOTDOT;rtn[1] = PS.DASHDOTDOT;
					break;
				case DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE2:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOCANDLE2:
					rtn[0] = PS.DOT;rtn[1] = PS.DOT;
					break;
				case DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE3:
					rtn[0] = PS.DASHDOTDOT;
					break;
				case DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE2:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOLINE2:
					rtn[0] = PS.DOT;
					break;
				case DConstChartParameter.DRAWLOGIC_ID.DLID_ICHIMOKU:
					rtn[0] = PS.SOLID;rtn[1] = PS.DASH;
					rtn[2] = PS.DOT;rtn[3] = PS.DASHDOT;
					rtn[4] = PS.DASHDOTDOT;
					break;
				case DConstChartParameter.DRAWLOGIC_ID.DLID_SMA:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_MACD:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_ESMA:
					rtn[0] = PS.SOLID;rtn[1] = PS.DASH;
					rtn[2] = PS.DOT;
					break;
				case DConstChartParameter.DRAWLOGIC_ID.DLID_SMA_HL2:
					rtn[0] = PS.SOLID;rtn[1] = PS.DASH;
					// Slots 3 to 5 repeat the pattern of slots 0 to 2, so the second set of three
					// lines matches the first set style for style.
					rtn[2] = PS.DOT;rtn[3] = PS.SOLID;
					rtn[4] = PS.DASH;rtn[5] = PS.DOT;
					break;
				case DConstChartParameter.DRAWLOGIC_ID.DLID_BOLLINGER:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_ENVELOPE:
					rtn[0] = PS.SOLID;rtn[1] = PS.SOLID;
					rtn[2] = PS.SOLID;
					break;
				case DConstChartParameter.DRAWLOGIC_ID.DLID_RSI:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_RSI_SMOOTH:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_STOCHASTICS_KD:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_STOCHASTICS_DS:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_RCI:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_MADEVIATION:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_VOLUMERATIO:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_SALE_BUY_SHOP:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_SELFHOLD:
				case DConstChartParameter.DRAWLOGIC_ID.DLID_SELFHOLDRATIO:
					rtn[0] = PS.SOLID;rtn[1] = PS.DASH;
					break;
			}
			return rtn;
		}

		/// <summary>
		/// Switches one draw logic to monochrome line styles and records what it replaces. Only
		/// mtype 0 and mcnt 0 to 5 are visited, so bef must hold at least six entries (indexes 0 to
		/// 5), and only the first six pen styles are applied.
		/// </summary>
		protected void setMonochrome(DConstChartParameter.DRAWLOGIC_ID dlid,beforeColorSetting[] bef){
			int fore,back;
			short ltype,lsize;
			PS[] psList = getMonochromePS(dlid);
			for(short mtype=0;mtype<1;mtype++){
				for(short mcnt=0;mcnt<6;mcnt++){
					// Reads the current colours, line type and size before overwriting, so
					// retMonochrome can put them back.
					Chart.GetLineColor((short)dlid,mtype,mcnt,out fore,out back,out ltype,out lsize);
					bef[mtype*7+mcnt].mid = (short)dlid;
					bef[mtype*7+mcnt].mtype = mtype;
					bef[mtype*7+mcnt].mcnt=mcnt;
					bef[mtype*7+mcnt].mfore=fore;
					bef[mtype*7+mcnt].mback=back;
					bef[mtype*7+mcnt].mltype=ltype;
					bef[mtype*7+mcnt].mlsize=lsize;
					// Colours and line size are passed back unchanged; only the line type is
					// replaced by the monochrome pen style.
					Chart.SetLineColor((short)dlid,mtype,mcnt,fore,back,(short)psList[mtype*7+mcnt],lsize);
				}
			}
		}

		/// <summary>
		/// Restores the line settings that setMonochrome saved, using the draw logic ID stored in
		/// each entry. It visits the same indexes 0 to 5, so it needs the same bef array filled by
		/// a prior setMonochrome call.
		/// </summary>
		protected void retMonochrome(beforeColorSetting[] bef){
			for(short mtype=0;mtype<1;mtype++){
				for(short mcnt=0;mcnt<6;mcnt++){
					beforeColorSetting befcolor = bef[mtype*7+mcnt];
					Chart.SetLineColor(befcolor.mid,befcolor.mtype,befcolor.mcnt,befcolor.mfore,befcolor.mback,befcolor.mltype,befcolor.mlsize);
				}
			}
		}

		/// <summary>
		/// Runs on each tick of the reverse timer and counts mMayPrintCount down only while it is
		/// positive. On the tick it reaches zero, the print data flag is set and printing is
		/// started for this view. A count of zero or less does nothing.
		/// </summary>
		private void OnReverseTimer(Dorriren.Core.DModel model, double TimerInterval)
		{
			// When the form is visible, the MDI parent's toolbar button is also re-enabled after
			// printing starts.
			if (FormStatus.ViewType != Dorriren.Core.DConstFormStatus.VIEW_TYPE.HIDE){
				if(mMayPrintCount>0){
					mMayPrintCount--;
					if(mMayPrintCount==0){
						mRecievePrintData = true;
						DPfPrintManager mgr = DPfPrintManager.Instance;
						mgr.StartPrint((DPfChartView)this);
						// MdiParent can be null, so the toolbar update is skipped in that case.
						DPfMainView pMV = (DPfMainView)MdiParent;
						if (pMV != null) {
							pMV.SetToolBtn(true);
							mRecievePrintData = true;
						}
					}
				}
			} else {
				// When the form is hidden, the count goes down while it is positive, and the print
				// is started on the tick where the count drops to zero.
				if(mMayPrintCount>0){
					mMayPrintCount--;
					if(mMayPrintCount==0){
						mRecievePrintData = true;
						DPfPrintManager mgr = DPfPrintManager.Instance;
						mgr.StartPrint((DPfChartView)this);
					}
				}
			}
		}

		/// <summary>
		/// Renders the form title, the current settings string and the chart into one bitmap and
		/// puts it on the clipboard. The image is two text lines taller than the chart, and the
		/// chart is drawn below them.
		/// </summary>
		public void ClipboardCopy()
		{
			int fontsize = 10;
			Font stringfont = new Font("Regular",fontsize);
			int nowY = 0;

			// One text row is the font height plus 5 pixels of gap. For example, a font height of
			// 13.6 gives (int)18.6 = 18, so the bitmap is Chart.Height + 36 tall.
			int beform = (int)(stringfont.GetHeight()+5);
			int width = Chart.Width;
			int height = Chart.Height+beform*2;
			Bitmap bitmap = new Bitmap(width,height);
			Graphics gp = Graphics.FromImage(bitmap);
			gp.Clear(Color.White);

			string str = getNowSettingString(true);
			SizeF sf = gp.MeasureString(str,stringfont);
			// Shrinks the font one point at a time while the settings string is wider than the
			// chart. Sizes 9 down to 1 are tried, and the loop stops at 0 even if the text still
			// does not fit.
			for(int i=fontsize-1;Chart.Width<sf.Width;i--){
				if(i==0){
					break;
				}
				stringfont = new Font("Regular",i);
				sf = gp.MeasureString(str,stringfont);
				// The row height is recomputed for the smaller font, but the bitmap height was
				// fixed earlier with the starting font, so any spare rows stay white at the
				// bottom.
				beform = (int)(stringfont.GetHeight()+5);
			}


			// The chart control draws through a GDI device context. The handle has to be released
			// before any Graphics method such as DrawString can be used again, which is why the
			// chart is drawn before the text.
			int drawdc = (int)gp.GetHdc();
			Chart.GetPrintSreen2(drawdc, 0, nowY + beform*2, Chart.Width, Chart.Height, 0);
			gp.ReleaseHdc();

			gp.DrawString(Text,stringfont, Brushes.Black, 0,nowY);
			nowY = nowY+beform;
			gp.DrawString(getNowSettingString(true),stringfont, Brushes.Black, 0,nowY);
			nowY = nowY+beform;
		
			nowY = nowY + Chart.Height;

			// The second argument asks that the image stay on the clipboard after the application
			// exits.
			Clipboard.SetDataObject(bitmap, true);
		}

		/// <summary>
		/// Creates the six text boxes for the last received date, time and prices, adds them to the
		/// form, loads the form icon from resources and hooks SizeChanged to Form_SizeChanged.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfChartView));
			this.mLastRecvDateLabel = new TextBoxPlus();
			this.mLastRecvTimeLabel = new TextBoxPlus();
			this.mLastOpeningPriceLabel = new TextBoxPlus();
			this.mLastHighestPriceLabel = new TextBoxPlus();
			this.mLastLowestPriceLabel = new TextBoxPlus();
			this.mLastClosingPriceLabel = new TextBoxPlus();
			// 最終データのラベル（位置と大きさは SetLabelLocation で決める）
			this.mLastRecvDateLabel.Name = "mLastRecvDateLabel";
			this.mLastRecvTimeLabel.Name = "mLastRecvTimeLabel";
			this.mLastOpeningPriceLabel.Name = "mLastOpeningPriceLabel";
			this.mLastHighestPriceLabel.Name = "mLastHighestPriceLabel";
			this.mLastLowestPriceLabel.Name = "mLastLowestPriceLabel";
			this.mLastClosingPriceLabel.Name = "mLastClosingPriceLabel";
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.mLastRecvDateLabel,
				this.mLastRecvTimeLabel,
				this.mLastOpeningPriceLabel,
				this.mLastHighestPriceLabel,
				this.mLastLowestPriceLabel,
				this.mLastClosingPriceLabel});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.Name = "DPfChartView";
			this.SizeChanged += new System.EventHandler(this.Form_SizeChanged);
		}

		//ChartType => effect logic ID
		public Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID ChartTypeToDLID(short ctype){
			// Maps a chart type constant to the draw logic ID used by the chart control; a type
			// with no case returns DLID_NONE. Several pairs do not follow the names, for example
			// cMOVINGAVE to DLID_RSI_SMOOTH, cEXMOVING to DLID_VOLUMERATIO and cSAME_CANDLE1 to
			// DLID_SAYA_SAMECANDLE2. The ID returned here is what getMonochromePS and
			// setMonochrome switch on, so a change here changes which line styles apply.
			switch(ctype){
				case Dorriren.Core.DConstChartParameter.cNONE:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_NONE;
				case Dorriren.Core.DConstChartParameter.cCANDLE:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_CANDLE;
				case Dorriren.Core.DConstChartParameter.cLINE:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_LINE;
				case Dorriren.Core.DConstChartParameter.cSETSU:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SETSU;
				case Dorriren.Core.DConstChartParameter.cAVERAGE:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_AVERAGE;
				case Dorriren.Core.DConstChartParameter.cSMA:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SMA;
				case Dorriren.Core.DConstChartParameter.cSMA_HL2:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SMA_HL2;
				case Dorriren.Core.DConstChartParameter.cESMA:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_ESMA;
				case Dorriren.Core.DConstChartParameter.cICHIMOKU:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_ICHIMOKU;
				case Dorriren.Core.DConstChartParameter.cBOLLINGER:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_BOLLINGER;
				case Dorriren.Core.DConstChartParameter.cENVELOP:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_ENVELOPE;
				case Dorriren.Core.DConstChartParameter.cSAR:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_PARABOLIC;
				case Dorriren.Core.DConstChartParameter.cVOLDIST:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_VOLDIST;
				case Dorriren.Core.DConstChartParameter.cRSI:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_RSI;
				case Dorriren.Core.DConstChartParameter.cMOVINGAVE:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_RSI_SMOOTH;
				case Dorriren.Core.DConstChartParameter.cSTOCHASTICS:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_STOCHASTICS_KD;
				case Dorriren.Core.DConstChartParameter.cSLOWSTOC:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_STOCHASTICS_DS;
				case Dorriren.Core.DConstChartParameter.cRCI:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_RCI;
				case Dorriren.Core.DConstChartParameter.cMADIF:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_MADEVIATION;
				case Dorriren.Core.DConstChartParameter.cMACD:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_MACD;
				case Dorriren.Core.DConstChartParameter.cEXMOVING:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_VOLUMERATIO;
				case Dorriren.Core.DConstChartParameter.cOBV:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_OBV;
				case Dorriren.Core.DConstChartParameter.cVOLUME_ORIGI:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_VOLUME_ORIGI;
				case Dorriren.Core.DConstChartParameter.cBUYPOWER:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_BUYPOWER;
				case Dorriren.Core.DConstChartParameter.cGOOTONRATIO:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SALE_BUY_SHOP;
				case Dorriren.Core.DConstChartParameter.cSELFHOLD:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SELFHOLD;
				case Dorriren.Core.DConstChartParameter.cSELFHOLDRATIO:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SELFHOLDRATIO;
				case Dorriren.Core.DConstChartParameter.cPANDF_SU:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_PANDF_PRICE;
				case Dorriren.Core.DConstChartParameter.cPANDF_PER:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_PANDF_RATIO;
				case Dorriren.Core.DConstChartParameter.cNEWPRICE:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_NEWPRICE;
				case Dorriren.Core.DConstChartParameter.cMOVINGAVE2:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_LIFEBAR;
				case Dorriren.Core.DConstChartParameter.TRENDLINE:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_TREND_LINE;
				case Dorriren.Core.DConstChartParameter.DATE:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_DATE;
				case Dorriren.Core.DConstChartParameter.VIEWCHART:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_VIEW_CHART;
				case Dorriren.Core.DConstChartParameter.cSEASONTREND1:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SEASONTREND1;
				case Dorriren.Core.DConstChartParameter.cTENKAWA:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_TENKAWA_CANDLE;
				case Dorriren.Core.DConstChartParameter.cTENKAWA2:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_TENKAWA_LINE;
				case Dorriren.Core.DConstChartParameter.cSAYA_CANDLE:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_CANDLE;
				case Dorriren.Core.DConstChartParameter.cSAME_CANDLE1:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE2;
				case Dorriren.Core.DConstChartParameter.cTWO_CANDLE1:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_TWOCANDLE2;
				case Dorriren.Core.DConstChartParameter.cSAME_BAR:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAME_BAR;
				case Dorriren.Core.DConstChartParameter.cSAME_CANDLE2:
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMECANDLE3;
			    case Dorriren.Core.DConstChartParameter.cSAME_LINE:
					// DLID_SAYA_SAMELINE1 has no case in getMonochromePS, so this type keeps all
					// lines SOLID in monochrome.
					return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_SAYA_SAMELINE1;
			}
			return Dorriren.Core.DConstChartParameter.DRAWLOGIC_ID.DLID_NONE;
		}

		/// <summary>
		/// Moves the visible price range of graph 1 up or down by updown and copies that same range
		/// onto graph 2, so graph 2's own previous range is replaced. For example, max 1200, min
		/// 1000 and updown -50 set both graphs to 1150 and 950.
		/// </summary>
		protected virtual void MaxMinScroll(double updown)
		{
			double maxp,minp;
			int gnum = 1;
			int gnum2 = 2;
			Chart.GetMaxPrice(gnum,out maxp);
			Chart.GetMinPrice(gnum,out minp);
			Chart.SetMaxPrice(gnum,maxp+updown);
			Chart.SetMinPrice(gnum,minp+updown);
			Chart.SetMaxPrice(gnum2,maxp+updown);
			Chart.SetMinPrice(gnum2,minp+updown);
		}

		/// <summary>
		/// Does nothing in this class; because it is virtual, a derived class can give it
		/// behaviour.
		/// </summary>
		protected virtual void MaxMinScroll2(double updown)
		{
		}

		/// <summary>
		/// Empty in this class; a derived class can override it.
		/// </summary>
		protected virtual void SetScaleMode(){
		}

		/// <summary>
		/// Resets the buffered scale settings of the first two entries to zero and false.
		/// BufScaleInfo must have at least two elements.
		/// </summary>
		public void ClearScaleBuf(){
			for(int i=0;i<2;i++){
				BufScaleInfo[i].mAutoTopBottomPriceGrid = false;
				BufScaleInfo[i].mMaxPrice = 0;
				BufScaleInfo[i].mMinPrice =0;
				BufScaleInfo[i].mAutoWidthPriceGrid = false;
				BufScaleInfo[i].mScalePitch = 0;
				BufScaleInfo[i].mBaseBottomFlag = false;
			}
		}

		/// <summary>
		/// True when the stock code appears in the list returned by GetDLCStockList, as judged by
		/// IsEnabledStock.
		/// </summary>
		protected bool IsDownloaded(string stockCode)
		{
			return mChartListMaker.IsEnabledStock(mChartListMaker.GetDLCStockList(), stockCode);
		}

		/// <summary>
		/// Builds a Price-Start request for the searched stock code and reuses a model the
		/// container already holds for that request. A new model is created only when none is
		/// found.
		/// </summary>
		private void RequestPriceModel()
		{
			PLReq = new DGPLRequestContext();
			PLReq.ReqType = "Price-Start";
			PLReq.StockCode = FormStatus.SearchCode;
			DModelContainer mcontainer = DModelContainer.Instance;
			DModel m = mcontainer.Find(PLReq);
			// Each listed zaraba code gets a zaraba model and each listed itayose code gets an
			// itayose model; each is prepared and then attached so this view receives its updates.
			// Any other trade type code attaches nothing.
			switch(PLTradeType) {
			case "GZAR":
			case "GRKAI":
			case "GAZAR":
			case "GKAI":
			case "GGEN":
			case "GRGEN":
			case "GRCLICK":
			case "GGENK":
			case "GRGENK":
			case "GYEN":
			case "GNYEN":
			case "GIDX":
			case "GRIDX":
				if (m == null) m = new DGPLZarabaModel(PLReq);
				ZarabaSetUpModel(m);
				m.Attach(this);
				break;
			case "GITA":
			case "GGENI":
			case "GRGENI":
			case "GGENKI":
			case "GRGENKI":
				// The itayose flag list is replaced with a fresh one only when neither
				// PLGenbutuFlg nor PLSisuuFlg is set; otherwise the existing list is kept.
				if ((!PLGenbutuFlg) && (!PLSisuuFlg))
					itayoseFlgList = new DPfChartView.ItayoseFlgList();
				if (m == null) m = new DGPLItayoseModel(PLReq);
				ItayoseSetUpModel(m);
				m.Attach(this);
				break;
			}
		}
	}
}
