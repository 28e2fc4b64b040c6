/*
 * Holds the on/off switches and trade/contract settings for a chart screen, and fills them in from
 * a trade-type code string. Callers pass that code and a contract type to SetChartInterface, which
 * first calls Reset and then overwrites a subset of fields for the matching code; many codes then
 * call AshiChangedAccordingToContractType to turn off one of the two Ashi day flags. The flags are
 * plain fields behind get/set properties, so values set directly by a caller persist until
 * SetChartInterface or Reset overwrites them. Reset restores only four fields, so display flags
 * set by one SetChartInterface call carry into the next unless that code sets them again.
 */
using Dorriren.Core;

namespace Dorriren.Profit
{
  /// <summary>
  /// DChartInterface の概要の説明です。
  /// </summary>
  public class DChartInterface
  {
    #region

    //**************************************************************************
    //  チャート画面　インターフェース
    //**************************************************************************
    public enum TRADE_TYPE
    {
      /// <summary>
      /// SetChartInterface selects ITAYOSE for "GITA", "A", "I" and "J", OPTION for "GOPT" and "K",
      /// and ZARABA for every other recognised code.
      /// </summary>
      ITAYOSE = 0,
      ZARABA,
      OPTION
    };
    /// <summary>
    /// ZARABA is both the initial value and the value Reset restores, so it is what an unrecognised
    /// code leaves in place.
    /// </summary>
    private TRADE_TYPE mTradeType = TRADE_TYPE.ZARABA;
    public TRADE_TYPE TradeType
    {
      get { return mTradeType; }
      set { mTradeType = value; }
    }

    /// <summary>
    /// Values are distinct bits (0, 1, 2, 4), so several can be combined with | into one value;
    /// NONE (0) means no bit is set.
    /// </summary>
    public enum CONTRACT_VIEW_TYPE
    {
      NONE  = 0,
      NEAR  = 1,
      FAR   = 2,
      DESIGNATE = 4 //指定限
    };
    /// <summary>
    /// NEAR | FAR | DESIGNATE = 1 | 2 | 4 = 7, all three bits set; Reset restores the same value.
    /// </summary>
    private CONTRACT_VIEW_TYPE mContractType = CONTRACT_VIEW_TYPE.NEAR | CONTRACT_VIEW_TYPE.FAR | CONTRACT_VIEW_TYPE.DESIGNATE; //初期値限月/期近/期先
    public CONTRACT_VIEW_TYPE ContractType
    {
      get  { return mContractType; }
      set { mContractType = value; }
    }

    /// <summary>
    /// All four start true; Reset restores only AshiOverDay and AshiUnderDay, and nothing in this
    /// class changes AshiTick or AshiSetsu.
    /// </summary>
    private bool mAshiOverDay    = true;
    private bool mAshiUnderDay   = true;
    private bool mAshiTick       = true;
    private bool mAshiSetsu      = true;

    //足種別
    public bool AshiOverDay
    {
      get { return mAshiOverDay; }
      set { mAshiOverDay = value; }
    }

    public bool AshiUnderDay
    {
      get { return mAshiUnderDay; }
      set { mAshiUnderDay = value; }
    }

    public bool AshiTick
    {
      get { return mAshiTick; }
      set { mAshiTick = value; }
    }

    public bool AshiSetsu
    {
      get { return mAshiSetsu; }
      set { mAshiSetsu = value; }
    }

    /// <summary>
    /// ChartTypeTick and ChartTypeSetsu start false, the other two true; neither Reset nor
    /// SetChartInterface touches these four, so only callers change them.
    /// </summary>
    private bool mChartType         = true;
    private bool mChartTypeAverage  = true;
    private bool mChartTypeTick     = false;
    private bool mChartTypeSetsu    = false;

    //チャート種別
    public bool ChartType
    {
      get { return mChartType; }
      set { mChartType = value; }
    }

    public bool ChartTypeAverage
    {
      get { return mChartTypeAverage;  }
      set { mChartTypeAverage = value; }
    }

    public bool ChartTypeTick
    {
      get { return mChartTypeTick; }
      set { mChartTypeTick = value; }
    }

    public bool ChartTypeSetsu
    {
      get { return mChartTypeSetsu; }
      set { mChartTypeSetsu = value; }
    }

    /// <summary>
    /// All start true. SetChartInterface writes only RealMode, VolumeDist, InnerFactor and
    /// IndicatorVolume among these, and Reset restores none of them.
    /// </summary>
    private bool mTerm      = true;
    private bool mDateMode  = true;
    private bool mTrendLine = true;
    private bool mRealMode  = true;
    private bool mUnitMode  = true;
    private bool mSimMode   = true;
    private bool mExplanatoryMode = true;
    private bool mCommentMode     = true;
    private bool mChartPlus       = true;
    private bool mVolumeDist      = true;
    private bool mIndicator       = true;
    private bool mIndicatorVolume = true;
    private bool mInnerFactor     = true;

    private bool mDataList        = true;
     
    //表示期間
    public bool Term
    {
      get { return mTerm; }
      set { mTerm = value; }
    }

    //日付モード
    public bool  DateMode
    {
      get { return mDateMode; }
      set { mDateMode = value; }
    }

    //トレンドライン
    public bool TrendLine
    {
      get { return mTrendLine; }
      set { mTrendLine = value; }
    }

    //実売買モード
    public bool RealMode
    {
      get { return mRealMode; }
      set { mRealMode = value; }
    }

    //単位モード
    public bool UnitMode
    {
      get { return mUnitMode; }
      set { mUnitMode = value; }
    }
    
    //シミュレータ
    public bool SimMode
    {
      get { return mSimMode; }
      set { mSimMode = value; }
    }

    //解説モード
    public bool ExplanatoryMode
    {
      get { return mExplanatoryMode; }
      set { mExplanatoryMode = value; }
    }

    //コメント
    public bool CommentMode
    {
      get { return mCommentMode; }
      set { mCommentMode = value; }
    }

    //チャート拡張
    public bool ChartPlus
    {
      get { return mChartPlus; }
      set { mChartPlus = value; }
    }

    //価格帯出来高
    public bool VolumeDist
    {
      get { return mVolumeDist; }
      set { mVolumeDist = value; }
    }

    //インジケーター表示
    public bool Indicator
    {
      get { return mIndicator; }
      set { mIndicator = value; }
    }

    //インジケーター出来高表示
    public bool InnerFactor
    {
      get { return mInnerFactor; }
      set { mInnerFactor = value; }
    }

    //インジケーター出来高表示　新窓専用
    public bool IndicatorVolume
    {
      get { return mIndicatorVolume; }
      set { mIndicatorVolume = value; }
    }

    //データ一覧
    public bool DataList
    {
      get { return mDataList; }
      set { mDataList = value; }
    }

    public DChartInterface()
    {
    }

    /// <summary>
    /// Only trade type, contract type, AshiOverDay and AshiUnderDay are restored here; other flags
    /// keep whatever a caller or an earlier SetChartInterface call left.
    /// </summary>
    public void Reset()
    {
      mTradeType = TRADE_TYPE.ZARABA;
      mContractType = CONTRACT_VIEW_TYPE.NEAR | CONTRACT_VIEW_TYPE.FAR | CONTRACT_VIEW_TYPE.DESIGNATE;
      mAshiOverDay = true;
      mAshiUnderDay = true;
    }

    #endregion

    
    /// <summary>
    /// チャートインターフェースの情報を設定する
    /// </summary>
    public void SetChartInterface(string tradeType, DConstChartParameter.CONTRACT_TYPE contractType)
    {
      // Reset must run first: AshiChangedAccordingToContractType only ever clears a flag, so
      // without it a flag cleared by an earlier call would stay false.
      Reset();
      // There is no default branch, so a null or unrecognised code leaves exactly the state Reset
      // produced.
      switch (tradeType) 
      {
        case "GITA":

            this.mTradeType = TRADE_TYPE.ITAYOSE;

            // With contract NEAR this clears only AshiUnderDay, leaving AshiOverDay true.
            AshiChangedAccordingToContractType(contractType);

            break;

        case "GZAR":
        case "GAZAR":

            this.mTradeType = TRADE_TYPE.ZARABA;

            AshiChangedAccordingToContractType(contractType);

            break;

        // No call to AshiChangedAccordingToContractType, so both Ashi day flags stay true after
        // Reset.
        case "GOPT":

            this.mTradeType = TRADE_TYPE.OPTION;

            //オプションは設定しない

            break;

        // AshiUnderDay is cleared before the contract-based call, so with a contract other than
        // NEAR or FAR that call also clears AshiOverDay and both end up false.
        case "GKAI":

            this.mTradeType = TRADE_TYPE.ZARABA;
            this.mAshiUnderDay = false;
            // NEAR | DESIGNATE = 1 | 4 = 5, dropping the FAR bit.
            this.mContractType = CONTRACT_VIEW_TYPE.NEAR | CONTRACT_VIEW_TYPE.DESIGNATE;
            this.mVolumeDist = false;
            this.mInnerFactor = false;
            this.mIndicatorVolume = true;
            // This and the "GRKAI" branch set the same fields apart from RealMode and
            // AshiUnderDay, which "GRKAI" leaves as Reset set it.
            this.mRealMode = false;

            AshiChangedAccordingToContractType(contractType);

            break;

        case "GRKAI":

            this.mTradeType = TRADE_TYPE.ZARABA;
            this.mContractType = CONTRACT_VIEW_TYPE.NEAR | CONTRACT_VIEW_TYPE.DESIGNATE;
            this.mVolumeDist = false;
            this.mInnerFactor = false;
            this.mIndicatorVolume = true;
            this.mRealMode = true;

            AshiChangedAccordingToContractType(contractType);

            break;

        // Unlike the next group, RealMode is not assigned here, so it keeps its previous value.
        case "GGEN":
        case "GYEN":
        case "GNYEN":

            this.mTradeType = TRADE_TYPE.ZARABA;
            this.mContractType = CONTRACT_VIEW_TYPE.NONE;
            this.mAshiUnderDay = false;
            this.mVolumeDist = false;
            this.mInnerFactor = false;
            this.mIndicatorVolume = false;

            break;

        case "GGENI":
        case "GIDX":
        case "GGENK":
        case "GGENKI":

            this.mTradeType = TRADE_TYPE.ZARABA;
            this.mAshiUnderDay = false;
            this.mContractType = CONTRACT_VIEW_TYPE.NONE;
            this.mVolumeDist = false;
            this.mInnerFactor = false;
            this.mIndicatorVolume = false;
            this.mRealMode = false;

            break;

        // AshiUnderDay = true repeats what Reset already set.
        case "GRGEN":
        case "GRIDX":
        case "GRYEN":
        case "GRNYEN":
        case "GRGENI":
        case "GRGENK":
        case "GRGENKI":

            this.mTradeType = TRADE_TYPE.ZARABA;
            this.mContractType = CONTRACT_VIEW_TYPE.NONE;
            this.mAshiUnderDay = true;
            this.mVolumeDist = false;
            this.mInnerFactor = false;
            this.mIndicatorVolume = false;
            this.mRealMode = true;

            break;

        // The only branch that turns VolumeDist on.
        case "GRCLICK":

          this.mTradeType = TRADE_TYPE.ZARABA;
          this.mContractType = CONTRACT_VIEW_TYPE.NONE;
          this.mAshiUnderDay = true;
          this.mVolumeDist = true;
          this.mInnerFactor = false;
          this.mIndicatorVolume = true;
          this.mRealMode = true;

          break;

        case "A":
        case "I":
        case "J":

            this.mTradeType = TRADE_TYPE.ITAYOSE;

            AshiChangedAccordingToContractType(contractType);

            break;

        case "F":
        
            this.mTradeType = TRADE_TYPE.ZARABA;

            AshiChangedAccordingToContractType(contractType);

            break;

        case "K":

            this.mTradeType = TRADE_TYPE.OPTION;

            //オプションは設定しない

            break;

        // Only the NEAR bit is kept, and the contract-type argument is ignored for these codes.
        case "KA":
        case "KB":
        
            this.mTradeType = TRADE_TYPE.ZARABA;
            this.mContractType = CONTRACT_VIEW_TYPE.NEAR;
            this.mAshiUnderDay = false;
            this.mVolumeDist = false;
            this.mInnerFactor = false;
            this.mIndicatorVolume = false;
        
            break;

        case "D":
        case "KF":
        case "KG":
        case "DBIOIL":
        case "OMNOIL":
        case "NDX":
        
            this.mTradeType = TRADE_TYPE.ZARABA;
            this.mContractType = CONTRACT_VIEW_TYPE.NONE;
            this.mAshiUnderDay = false;
            this.mVolumeDist = false;
            this.mInnerFactor = false;
            this.mIndicatorVolume = false;
        
            break;

        // The reverse of the previous group: AshiOverDay is cleared and AshiUnderDay stays true
        // from Reset.
        case "YEN":
        case "N225":
        case "DGLD":
        
            this.mTradeType = TRADE_TYPE.ZARABA;
            this.mContractType = CONTRACT_VIEW_TYPE.NONE;
            this.mAshiOverDay = false;
            this.mVolumeDist = false;
            this.mInnerFactor = false;
            this.mIndicatorVolume = false;

            break;

      }
    }

    /// <summary>
    /// For NEAR or FAR this clears AshiUnderDay; for any other contract value it clears
    /// AshiOverDay. It never sets a flag to true, so it relies on Reset having restored both
    /// beforehand.
    /// </summary>
    public void AshiChangedAccordingToContractType(Dorriren.Core.DConstChartParameter.CONTRACT_TYPE contractType)
    {
      if (contractType ==  DConstChartParameter.CONTRACT_TYPE.FAR || contractType == DConstChartParameter.CONTRACT_TYPE.NEAR)
        mAshiUnderDay = false;
      else
        mAshiOverDay = false;
    }

  }
}
