/*
 * Wraps a COM chart object so managed code can drive it. The class is marked ComImport with a Guid
 * and FCanCreate, so constructing it with new asks COM to create that class. Each extern
 * InternalCall method has no managed body: the runtime forwards the call through the implemented
 * interfaces to the native object, matched by DispId. Many members come in Get/Put or Set/Is pairs
 * whose parameter lists match in order, so values read with one can be edited and handed back to
 * the other. Bulk data crosses as parallel arrays marshalled as SAFEARRAYs with a separate count,
 * and strings cross as BSTRs. ComSourceInterfaces lets .NET handlers subscribe to _IChartEvents
 * callbacks through _IChartEvents_Event.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvvaNix
{

	// TypeLibrary のインポート タスクによって生成された CoClass ラッパー クラスです
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(EvvaNix._IChartEvents))]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("F280EAFC-5482-4BB0-9BF6-63F8856530FC")]
	[ComImport]
	public partial class ChartClass : IChart, Chart, _IChartEvents_Event
	{
		/// <summary>
		/// Reads eleven overlay settings at once; every parameter is out, so the caller passes
		/// unassigned variables and the native side fills each one, in the same order PutChartPlus
		/// takes them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void GetChartPlus(out short UpChartType, out short SmaShortTerm, out short SmaLongTerm, out short BollingerFreq, out float BollingerSD, out short EnvelopeFreq, out float EnvelopePercent, out short VolumeDistType, out float VolumeDistPercent, out float VolumeDistPrice, out short VolumeDistPeriod);
        
		/// <summary>
		/// Takes all eleven values in one call. To change only SmaShortTerm, read the full set with
		/// GetChartPlus and pass the other ten back unchanged. Periods are short, so each is
		/// limited to -32768..32767.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void PutChartPlus(
						[In] short UpChartType, 
						[In] short SmaShortTerm, 
						[In] short SmaLongTerm, 
						[In] short BollingerFreq, 
						[In] float BollingerSD, 
						[In] short EnvelopeFreq, 
						[In] float EnvelopePercent, 
						[In] short VolumeDistType, 
						[In] float VolumeDistPercent, 
						[In] float VolumeDistPrice, 
						[In] short VolumeDistPeriod);
        
		/// <summary>
		/// Returns seventeen short settings for the first indicator slot, in exactly the order
		/// PutIndicater1 expects them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void GetIndicater1(out short IndicaterType, out short RsiShortTerm, out short RsiLongTerm, out short RsiSmoothShortTerm, out short RsiSmoothLongTerm, out short StochastK, out short StochastD, out short StochastSD, out short RciShortTerm, out short RciLongTerm, out short MaDeviationShortTerm, out short MaDeviationLongTerm, out short MacdShortTerm, out short MacdLongTerm, out short MacdMa, out short VolRatioShortTerm, out short VolRatioLongTerm);
        
		/// <summary>
		/// Replaces every setting of the first indicator slot in one call; there is no per-field
		/// setter, so callers read with GetIndicater1 before altering a single term.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void PutIndicater1(
						[In] short IndicaterType, 
						[In] short RsiShortTerm, 
						[In] short RsiLongTerm, 
						[In] short RsiSmoothShortTerm, 
						[In] short RsiSmoothLongTerm, 
						[In] short StochastK, 
						[In] short StochastD, 
						[In] short StochastSD, 
						[In] short RciShortTerm, 
						[In] short RciLongTerm, 
						[In] short MaDeviationShortTerm, 
						[In] short MaDeviationLongTerm, 
						[In] short MacdShortTerm, 
						[In] short MacdLongTerm, 
						[In] short MacdMa, 
						[In] short VolRatioShortTerm, 
						[In] short VolRatioLongTerm);
        
		/// <summary>
		/// Same seventeen-parameter shape as GetIndicater1 but a different DispId, so it reaches a
		/// separate slot on the native object. Because the signatures match, values read from slot
		/// 1 can be passed straight into PutIndicater2 to copy settings between slots.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern void GetIndicater2(out short IndicaterType, out short RsiShortTerm, out short RsiLongTerm, out short RsiSmoothShortTerm, out short RsiSmoothLongTerm, out short StochastK, out short StochastD, out short StochastSD, out short RciShortTerm, out short RciLongTerm, out short MaDeviationShortTerm, out short MaDeviationLongTerm, out short MacdShortTerm, out short MacdLongTerm, out short MacdMa, out short VolRatioShortTerm, out short VolRatioLongTerm);
        
		/// <summary>
		/// Writes the second indicator slot; mirrors PutIndicater1 parameter for parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		public virtual extern void PutIndicater2(
						[In] short IndicaterType, 
						[In] short RsiShortTerm, 
						[In] short RsiLongTerm, 
						[In] short RsiSmoothShortTerm, 
						[In] short RsiSmoothLongTerm, 
						[In] short StochastK, 
						[In] short StochastD, 
						[In] short StochastSD, 
						[In] short RciShortTerm, 
						[In] short RciLongTerm, 
						[In] short MaDeviationShortTerm, 
						[In] short MaDeviationLongTerm, 
						[In] short MacdShortTerm, 
						[In] short MacdLongTerm, 
						[In] short MacdMa, 
						[In] short VolRatioShortTerm, 
						[In] short VolRatioLongTerm);
        
		/// <summary>
		/// Mixes short and float outputs. The float values carry only about seven significant
		/// digits, so a price such as 12345.678 comes back rounded.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void GetUntimeSeqChart(out short UntimeSeqType, out short PFPriceSwitchFrame, out float PFPriceSwitchPrice, out short PFRatioSwitchFrame, out float PFRatioSwitchRatio, out short NewPriceCount, out short Term);
        
		/// <summary>
		/// Writes the same seven values GetUntimeSeqChart returns, in the same order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public virtual extern void PutUntimeSeqChart(
						[In] short UntimeSeqType, 
						[In] short PFPriceSwitchFrame, 
						[In] float PFPriceSwitchPrice, 
						[In] short PFRatioSwitchFrame, 
						[In] float PFRatioSwitchRatio, 
						[In] short NewPriceCount, 
						[In] short Term);
        
		/// <summary>
		/// The two string outputs arrive as BSTRs; the marshaller turns each into a managed string
		/// and frees the native copy.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		public virtual extern void GetSayaChart(out short ChartType, [MarshalAs(UnmanagedType.BStr)] out string StockCode1, out short ContractMonthType1, out int ContractMonth1, [MarshalAs(UnmanagedType.BStr)] out string StockCode2, out short ContractMonthType2, out int ContractMonth2);
        
		/// <summary>
		/// Describes two instruments as code, month type and month triples; each string is
		/// converted to a BSTR only for the duration of the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern void PutSayaChart(
						[In] short ChartType, 
						[In, MarshalAs(UnmanagedType.BStr)] string StockCode1, 
						[In] short ContractMonthType1, 
						[In] int ContractMonth1, 
						[In, MarshalAs(UnmanagedType.BStr)] string StockCode2, 
						[In] short ContractMonthType2, 
						[In] int ContractMonth2);
        
		/// <summary>
		/// ContractMonth is a ref array, so the caller must pass an assigned variable (the language
		/// requires it for ref), and the In attribute marks it as data sent to the native side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern void GetLifeBar([MarshalAs(UnmanagedType.BStr)] out string StockCode, [In] ref int[] ContractMonth);
        
		/// <summary>
		/// Same parameter shape as GetLifeBar: one code string plus a ref int array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern void PutLifeBar([In, MarshalAs(UnmanagedType.BStr)] string StockCode, [In] ref int[] ContractMonth);
        
		/// <summary>
		/// Returns one code and one month as out values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern void GetSeasonTrend([MarshalAs(UnmanagedType.BStr)] out string StockCode, out int ContractMonth);
        
		/// <summary>
		/// Scalar counterpart of GetSeasonTrend; nothing is passed by reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern void PutSeasonTrend([In, MarshalAs(UnmanagedType.BStr)] string StockCode, [In] int ContractMonth);
        
		/// <summary>
		/// Takes no arguments and returns nothing, so any effect depends only on state the native
		/// object already holds from earlier Put or Set calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		public virtual extern void Reflect();
        
		/// <summary>
		/// MoveValue is signed, so negative amounts can be passed, but only whole steps in
		/// -32768..32767; VScrollDouble is the only scroll member that accepts fractions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		public virtual extern void HScroll([In] short MoveValue);
        
		/// <summary>
		/// The result is marshalled as a raw IUnknown and wrapped as an object. To use it, cast it
		/// to a known COM interface: the cast issues QueryInterface and throws InvalidCastException
		/// if the object does not support that interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object Execute();
        
		/// <summary>
		/// Parameterless; like Reflect it works only on state held inside the native object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		public virtual extern void ResetData();
        
		/// <summary>
		/// Five parallel arrays plus a separate short count. The count does not come from the
		/// arrays' lengths, and because it is a short it cannot describe more than 32767 entries.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		public virtual extern void SetRealData(
						[In] ref int[] contract_month, 
						[In] ref int[] dd, 
						[In] ref int[] tt, 
						[In] ref double[] closePrice, 
						[In] ref double[] volume, 
						[In] short count);
        
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		public virtual extern void DeletePrintScreen();
        
		/// <summary>
		/// Vertical counterpart of HScroll with the same short range.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		public virtual extern void VScroll([In] short MoveValue);
        
		/// <summary>
		/// Despite its name, all three parameters are inputs and nothing is returned. The device
		/// context handle is passed as an int alongside a width and height.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		public virtual extern void GetPrintSreen([In] int ihdcp, [In] int widthp, [In] int heightp);
        
		/// <summary>
		/// Nine out values in one call; realFlg is a bool, which COM interop marshals by default as
		/// a VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		public virtual extern void GetFourPriceValue(out int dd, out int tt, out double o, out double h, out double l, out double c, out bool realFlg, out int frDate, out int toDate);
        
		/// <summary>
		/// Only cm is an input. Each out array is created by the marshaller from the SAFEARRAY the
		/// native side returns, and count is returned separately rather than read from the array
		/// lengths.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		public virtual extern void GetTickData([In] int cm, out int[] ContractMonth, out int[] dd, out int[] tt, out double[] ClosingPrice, out double[] volume, out short count);
        
		/// <summary>
		/// AppPath is marshalled as a BSTR for this call only.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.BStr)] string AppPath);
        
		/// <summary>
		/// Parameterless and separate from HScroll, which takes a move amount.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		public virtual extern void HScrollInit();
        
		/// <summary>
		/// Ten parallel ref arrays, a short count, a code string and a sayaTarget array. sayaTarget
		/// is an array here, while SetUnitMagnification takes it as a single int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		public virtual extern void SetRealFourPriceData(
						[In] ref int[] contract_month, 
						[In] ref int[] date, 
						[In] ref int[] time, 
						[In] ref double[] openPrice, 
						[In] ref double[] hiPrice, 
						[In] ref double[] lowPrice, 
						[In] ref double[] closePrice, 
						[In] ref double[] volume, 
						[In] ref int[] occurDate, 
						[In] ref int[] occurTime, 
						[In] short count, 
						[In, MarshalAs(UnmanagedType.BStr)] string StockCode, 
						[In] ref int[] sayaTarget);
        
		/// <summary>
		/// Same key arrays as SetRealFourPriceData (contract month, date, time, occurrence date and
		/// time) but with volume and trading breakdown series, and no sayaTarget.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		public virtual extern void SetRealInnerFactorData(
						[In] ref int[] contract_month, 
						[In] ref int[] date, 
						[In] ref int[] time, 
						[In] ref double[] MatchVolume, 
						[In] ref double[] TradeItems, 
						[In] ref double[] SelfSale, 
						[In] ref double[] SelfBuy, 
						[In] ref double[] StoreSale, 
						[In] ref double[] StoreBuy, 
						[In] ref int[] occurDate, 
						[In] ref int[] occurTime, 
						[In] short count, 
						[In, MarshalAs(UnmanagedType.BStr)] string StockCode);
        
		/// <summary>
		/// An entry is selected by the three keys iDLID, type and cnt. The same three keys given to
		/// GetLineColor read that entry back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(55)]
		public virtual extern void SetLineColor(
						[In] short iDLID, 
						[In] short type, 
						[In] short cnt, 
						[In] int fore, 
						[In] int back, 
						[In] short lineType, 
						[In] short lineSize);
        
		/// <summary>
		/// Inputs come first and outputs after; the out values fill in the order SetLineColor
		/// accepts them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		public virtual extern void GetLineColor([In] short iDLID, [In] short type, [In] short cnt, out int fore, out int back, out short lineType, out short lineSize);
        
		/// <summary>
		/// Colour slot chosen by index i; GetPVColor with the same i reads it back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(57)]
		public virtual extern void SetPVColor([In] short i, [In] int fore);
        
		/// <summary>
		/// Reads one colour slot as an int through an out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(58)]
		public virtual extern void GetPVColor([In] short i, out int fore);
        
		/// <summary>
		/// Single value with no index, unlike SetPVColor.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(59)]
		public virtual extern void SetMLColor([In] int fore);
        
		/// <summary>
		/// Out counterpart of SetMLColor.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(60)]
		public virtual extern void GetMLColor(out int fore);
        
		/// <summary>
		/// Four ints in left, top, right, bottom order describing the area to draw into.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(66)]
		public virtual extern void ChartDraw([In] int left, [In] int top, [In] int right, [In] int bottom);
        
		/// <summary>
		/// Extends GetSayaChart from two code/month groups to three; every parameter is out and the
		/// three strings arrive as BSTRs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(70)]
		public virtual extern void GetSayaChartThree(
						out short ChartType, 
						[MarshalAs(UnmanagedType.BStr)] out string StockCode1, 
						out short ContractMonthType1, 
						out int ContractMonth1, 
						[MarshalAs(UnmanagedType.BStr)] out string StockCode2, 
						out short ContractMonthType2, 
						out int ContractMonth2, 
						[MarshalAs(UnmanagedType.BStr)] out string StockCode3, 
						out short ContractMonthType3, 
						out int ContractMonth3);
        
		/// <summary>
		/// Three-instrument form of PutSayaChart, in the same order GetSayaChartThree returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(71)]
		public virtual extern void PutSayaChartThree(
						[In] short ChartType, 
						[In, MarshalAs(UnmanagedType.BStr)] string StockCode1, 
						[In] short ContractMonthType1, 
						[In] int ContractMonth1, 
						[In, MarshalAs(UnmanagedType.BStr)] string StockCode2, 
						[In] short ContractMonthType2, 
						[In] int ContractMonth2, 
						[In, MarshalAs(UnmanagedType.BStr)] string StockCode3, 
						[In] short ContractMonthType3, 
						[In] int ContractMonth3);
        
		/// <summary>
		/// Keyed by TechnicalChartType and TargetChart, with five float slots.
		/// GetTechnicalParameter with the same two keys returns those slots.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(78)]
		public virtual extern void PutTechnicalParameter(
						[In] short TechnicalChartType, 
						[In] short TargetChart, 
						[In] float Parameter1, 
						[In] float Parameter2, 
						[In] float Parameter3, 
						[In] float Parameter4, 
						[In] float Parameter5);
        
		/// <summary>
		/// The two keys are inputs and the five floats are outputs, in matching positions to
		/// PutTechnicalParameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(79)]
		public virtual extern void GetTechnicalParameter(
						[In] short TechnicalChartType, 
						[In] short TargetChart, 
						out float Parameter1, 
						out float Parameter2, 
						out float Parameter3, 
						out float Parameter4, 
						out float Parameter5);
        
		/// <summary>
		/// Margin is looked up per section; section is a short here, while the price-scale members
		/// use int sections.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(83)]
		public virtual extern void GetGridUpperMargin([In] short section, out short margin);
        
		/// <summary>
		/// Writes the margin for one section; pairs with GetGridUpperMargin.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(84)]
		public virtual extern void PutGridUpperMargin([In] short section, [In] short margin);
        
		/// <summary>
		/// Lower-margin counterpart of GetGridUpperMargin.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(85)]
		public virtual extern void GetGridLowerMargin([In] short section, out short margin);
        
		/// <summary>
		/// Lower-margin counterpart of PutGridUpperMargin.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(86)]
		public virtual extern void PutGridLowerMargin([In] short section, [In] short margin);
        
		/// <summary>
		/// Returns one short term through an out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(88)]
		public virtual extern void GetLeftMarginTerm(out short Term);
        
		/// <summary>
		/// Sets the value GetLeftMarginTerm returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(89)]
		public virtual extern void PutLeftMarginTerm([In] short Term);
        
		/// <summary>
		/// Right-side counterpart of GetLeftMarginTerm.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(90)]
		public virtual extern void GetRightMarginTerm(out short Term);
        
		/// <summary>
		/// Right-side counterpart of PutLeftMarginTerm.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(91)]
		public virtual extern void PutRightMarginTerm([In] short Term);
        
		/// <summary>
		/// The flag b is an int rather than a bool, so the Set/Is pairs exchange plain integers per
		/// section.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(93)]
		public virtual extern void SetUseChartBasePrice([In] int section, [In] int b);
        
		/// <summary>
		/// Reads back the int flag stored by SetUseChartBasePrice for the same section.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(94)]
		public virtual extern void IsUseChartBasePrice([In] int section, out int b);
        
		/// <summary>
		/// value is ref with no direction attribute, so it is marshalled both in and out, and the
		/// caller must assign it before calling.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(95)]
		public virtual extern void GetBasePrice([In] int section, ref double value);
        
		/// <summary>
		/// Out-only read of the grid unit for a section; SetChartGridUnit writes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(96)]
		public virtual extern void GetChartGridUnit([In] int section, out double value);
        
		/// <summary>
		/// Stores a base price per section; GetBasePrice is the read side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(97)]
		public virtual extern void SetChartBasePrice([In] int section, [In] double value);
        
		/// <summary>
		/// Writes the grid unit per section.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(98)]
		public virtual extern void SetChartGridUnit([In] int section, [In] double value);
        
		/// <summary>
		/// Same int-flag pattern as SetUseChartBasePrice, for the max/min price setting.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(99)]
		public virtual extern void SetUseChartMaxMinPrice([In] int section, [In] int b);
        
		/// <summary>
		/// Reads back the flag from SetUseChartMaxMinPrice.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100)]
		public virtual extern void IsUseChartMaxMinPrice([In] int section, out int b);
        
		/// <summary>
		/// Out read of one section's maximum; SetMaxPrice writes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(101)]
		public virtual extern void GetMaxPrice([In] int section, out double value);
        
		/// <summary>
		/// Out read of one section's minimum; SetMinPrice writes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(102)]
		public virtual extern void GetMinPrice([In] int section, out double value);
        
		/// <summary>
		/// Stores the maximum for a section.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(103)]
		public virtual extern void SetMaxPrice([In] int section, [In] double value);
        
		/// <summary>
		/// Stores the minimum for a section.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(104)]
		public virtual extern void SetMinPrice([In] int section, [In] double value);
        
		/// <summary>
		/// Sixteen parallel arrays plus count and code. Compared with SetRealInnerFactorData,
		/// TradeItems is dropped and six series (NewSale through BuyPower) are added, so callers
		/// cannot reuse one argument list for both.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(105)]
		public virtual extern void SetRealInnerFactorData2(
						[In] ref int[] contract_month, 
						[In] ref int[] date, 
						[In] ref int[] time, 
						[In] ref double[] MatchVolume, 
						[In] ref double[] NewSale, 
						[In] ref double[] ReSale, 
						[In] ref double[] NewBuy, 
						[In] ref double[] RePurchase, 
						[In] ref double[] NewBuyPower, 
						[In] ref double[] BuyPower, 
						[In] ref double[] SelfSale, 
						[In] ref double[] SelfBuy, 
						[In] ref double[] StoreSale, 
						[In] ref double[] StoreBuy, 
						[In] ref int[] occurDate, 
						[In] ref int[] occurTime, 
						[In] short count, 
						[In, MarshalAs(UnmanagedType.BStr)] string StockCode);
        
		/// <summary>
		/// Both min and max are plain ref, so they must be assigned before the call and come back
		/// updated in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(109)]
		public virtual extern void GetLimitPrice(int section, ref double min, ref double max);
        
		/// <summary>
		/// Three parallel arrays with an int count, so unlike the short counts elsewhere this one
		/// is not capped at 32767.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(110)]
		public virtual extern void SetAlertLine([In] ref int[] type, [In] ref int[] mode, [In] ref double[] price, [In] int count);
        
		/// <summary>
		/// Parameterless counterpart of SetAlertLine.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(111)]
		public virtual extern void AlertLineClear();
        
		/// <summary>
		/// Takes sayaTarget as a single int, while SetRealFourPriceData takes an array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(114)]
		public virtual extern void SetUnitMagnification(
						[In, MarshalAs(UnmanagedType.BStr)] string StockCode, 
						[In] int ContractMonth, 
						[In] double unitMagnification, 
						[In] int sayaTarget);
        
		/// <summary>
		/// Like GetPrintSreen, it returns nothing: it takes a device context handle as an int, a
		/// left/top/right/bottom rectangle and a short bwFlag.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(115)]
		public virtual extern void GetPrintSreen2([In] int ihdcp, [In] int left, [In] int top, [In] int right, [In] int bottom, [In] short bwFlag);
        
		/// <summary>
		/// Extends SetRealFourPriceData with four string arrays, one per price, marshalled as
		/// SAFEARRAYs of BSTRs, and with update date and time arrays; all nineteen parameters are
		/// positional, so a misplaced array still compiles.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(116)]
		public virtual extern void SetRealFourPriceData2(
						[In] ref int[] contract_month, 
						[In] ref int[] date, 
						[In] ref int[] time, 
						[In] ref double[] openPrice, 
						[In] ref double[] hiPrice, 
						[In] ref double[] lowPrice, 
						[In] ref double[] closePrice, 
						[In] ref string[] openPriceFlag, 
						[In] ref string[] hiPriceFlag, 
						[In] ref string[] lowPriceFlag, 
						[In] ref string[] closePriceFlag, 
						[In] ref double[] volume, 
						[In] ref int[] occurDate, 
						[In] ref int[] occurTime, 
						[In] ref int[] updateDate, 
						[In] ref int[] updateTime, 
						[In] short count, 
						[In, MarshalAs(UnmanagedType.BStr)] string StockCode, 
						[In] ref int[] sayaTarget);
        
		/// <summary>
		/// Double-valued vertical scroll, allowing fractional moves that the short VScroll cannot
		/// express.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(121)]
		public virtual extern void VScrollDouble([In] double MoveValue);
        
		/// <summary>
		/// sayaTarget selects the data and is the only input. Ten out arrays return alongside a
		/// separate short count, for example count 3 when three rows are returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(135)]
		public virtual extern void GetFourPriceData(
						[In] int sayaTarget, 
						out int[] ContractMonth, 
						out int[] dd, 
						out int[] tt, 
						out double[] OpeningPrice, 
						out double[] HighPrice, 
						out double[] lowPrice, 
						out double[] ClosingPrice, 
						out double[] volume, 
						out int[] occurDate, 
						out int[] occurTime, 
						out short count);
        
		/// <summary>
		/// The stored value is keyed by the pair TechnicalChartType and TargetChart.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(136)]
		public virtual extern void PutSimType(
						[In] short TechnicalChartType, 
						[In] short TargetChart, 
						[In] short SimType);
        
		/// <summary>
		/// Returns the short directly instead of through an out parameter, unlike most getters in
		/// this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(137)]
		public virtual extern short GetSimType([In] short TechnicalChartType, [In] short TargetChart);
        
		/// <summary>
		/// Like Execute, it returns a raw IUnknown that must be cast to a known interface before
		/// use.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(138)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object ExecuteSim([In] short TargetChart);
        
		/// <summary>
		/// Period bounds are passed as strings, converted to BSTRs for the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(141)]
		public virtual extern void PutDisplayPriod(
						[In, MarshalAs(UnmanagedType.BStr)] string start, 
						[In, MarshalAs(UnmanagedType.BStr)] string end);
        
		/// <summary>
		/// Both bounds come back as BSTRs converted to managed strings.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(142)]
		public virtual extern void GetDisplayPriod([MarshalAs(UnmanagedType.BStr)] out string start, [MarshalAs(UnmanagedType.BStr)] out string end);
        
		/// <summary>
		/// Second set of int flags per section, separate from SetUseChartBasePrice.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(144)]
		public virtual extern void SetUseChartBasePrice2([In] int section, [In] int b);
        
		/// <summary>
		/// Reads the flag set by SetUseChartBasePrice2.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(145)]
		public virtual extern void IsUseChartBasePrice2([In] int section, out int b);
        
		/// <summary>
		/// Int-flag setter per section for the grid-unit option.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(146)]
		public virtual extern void SetUseChartGridUnit2([In] int section, [In] int b);
        
		/// <summary>
		/// Reads the flag set by SetUseChartGridUnit2.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(147)]
		public virtual extern void IsUseChartGridUnit2([In] int section, out int b);
        
		/// <summary>
		/// One type code plus two float values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(148)]
		public virtual extern void PutSimParameter([In] short SimulationParamType, [In] float Parameter1, [In] float Parameter2);
        
		/// <summary>
		/// All three values come back through out parameters, in PutSimParameter's order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(149)]
		public virtual extern void GetSimParameter(out short SimulationParamType, out float Parameter1, out float Parameter2);
        
		/// <summary>
		/// DivideFlag is a bool marshalled as VARIANT_BOOL by default.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(150)]
		public virtual extern void PutSimDivide([In] bool DivideFlag, [In] float Parameter1);
        
		/// <summary>
		/// Returns the flag and value written by PutSimDivide.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(151)]
		public virtual extern void GetSimDivide(out bool pVal, out float Parameter1);
        
		/// <summary>
		/// Six out arrays, including bool and short arrays, with the count returned separately.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(168)]
		public virtual extern void GetValueAttachData(out int[] Index, out int[] StX, out double[] StY, out int[] section, out bool[] SelectFlg, out short[] PriceType, out short count);
        
		/// <summary>
		/// Takes exactly the array shapes GetValueAttachData returns, so read data can be edited
		/// and sent back with its count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(169)]
		public virtual extern void SetValueAttachData([In] ref int[] Index, [In] ref int[] StX, [In] ref double[] StY, [In] ref int[] section, [In] ref bool[] SelectFlg, [In] ref short[] PriceType, [In] short count);
        
		/// <summary>
		/// parentId, text and menuId are parallel arrays indexed together, and their count is an
		/// int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(182)]
		public virtual extern void SetRMenuItem([In] ref int[] parentId, [In] ref string[] text, [In] ref int[] menuId, [In] int count);
        
		/// <summary>
		/// Parameterless counterpart of SetRMenuItem.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(183)]
		public virtual extern void ClearRMenuItem();
	}
}
