namespace EvvaNix {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// グラフライブラリ API
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7A50E810-E69A-4082-9ECB-5D14A2C3F503")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    public partial interface IChart {
        
        // メソッド: GetChartPlus
        // 説明: 追加チャート指標設定取得
        // 備考: ・上段指標種類の追加が行われた場合は不定値(初期値0)を返送します。
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void GetChartPlus(out short UpChartType, out short SmaShortTerm, out short SmaLongTerm, out short BollingerFreq, out float BollingerSD, out short EnvelopeFreq, out float EnvelopePercent, out short VolumeDistType, out float VolumeDistPercent, out float VolumeDistPrice, out short VolumeDistPeriod);
        
        // メソッド: PutChartPlus
        // 説明: 追加チャート指標設定設定
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void PutChartPlus([System.Runtime.InteropServices.InAttribute()] short UpChartType, [System.Runtime.InteropServices.InAttribute()] short SmaShortTerm, [System.Runtime.InteropServices.InAttribute()] short SmaLongTerm, [System.Runtime.InteropServices.InAttribute()] short BollingerFreq, [System.Runtime.InteropServices.InAttribute()] float BollingerSD, [System.Runtime.InteropServices.InAttribute()] short EnvelopeFreq, [System.Runtime.InteropServices.InAttribute()] float EnvelopePercent, [System.Runtime.InteropServices.InAttribute()] short VolumeDistType, [System.Runtime.InteropServices.InAttribute()] float VolumeDistPercent, [System.Runtime.InteropServices.InAttribute()] float VolumeDistPrice, [System.Runtime.InteropServices.InAttribute()] short VolumeDistPeriod);
        
        // メソッド: GetIndicater1
        // 説明: テクニカル指標1設定取得
        // 備考: ・取得される内容については、テクニカル指標部分の設定項目一覧を確認。
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void GetIndicater1(out short IndicaterType, out short RsiShortTerm, out short RsiLongTerm, out short RsiSmoothShortTerm, out short RsiSmoothLongTerm, out short StochastK, out short StochastD, out short StochastSD, out short RciShortTerm, out short RciLongTerm, out short MaDeviationShortTerm, out short MaDeviationLongTerm, out short MacdShortTerm, out short MacdLongTerm, out short MacdMa, out short VolRatioShortTerm, out short VolRatioLongTerm);
        
        // メソッド: PutIndicater1
        // 説明: テクニカル指標1設定設定
        // 備考: ・設定する内容については、テクニカル指標部分の設定項目一覧を確認。
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void PutIndicater1([System.Runtime.InteropServices.InAttribute()] short IndicaterType, [System.Runtime.InteropServices.InAttribute()] short RsiShortTerm, [System.Runtime.InteropServices.InAttribute()] short RsiLongTerm, [System.Runtime.InteropServices.InAttribute()] short RsiSmoothShortTerm, [System.Runtime.InteropServices.InAttribute()] short RsiSmoothLongTerm, [System.Runtime.InteropServices.InAttribute()] short StochastK, [System.Runtime.InteropServices.InAttribute()] short StochastD, [System.Runtime.InteropServices.InAttribute()] short StochastSD, [System.Runtime.InteropServices.InAttribute()] short RciShortTerm, [System.Runtime.InteropServices.InAttribute()] short RciLongTerm, [System.Runtime.InteropServices.InAttribute()] short MaDeviationShortTerm, [System.Runtime.InteropServices.InAttribute()] short MaDeviationLongTerm, [System.Runtime.InteropServices.InAttribute()] short MacdShortTerm, [System.Runtime.InteropServices.InAttribute()] short MacdLongTerm, [System.Runtime.InteropServices.InAttribute()] short MacdMa, [System.Runtime.InteropServices.InAttribute()] short VolRatioShortTerm, [System.Runtime.InteropServices.InAttribute()] short VolRatioLongTerm);
        
        // メソッド: GetIndicater2
        // 説明: テクニカル指標2設定取得
        // 備考: ・取得される内容については、テクニカル指標部分の設定項目一覧を確認。
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void GetIndicater2(out short IndicaterType, out short RsiShortTerm, out short RsiLongTerm, out short RsiSmoothShortTerm, out short RsiSmoothLongTerm, out short StochastK, out short StochastD, out short StochastSD, out short RciShortTerm, out short RciLongTerm, out short MaDeviationShortTerm, out short MaDeviationLongTerm, out short MacdShortTerm, out short MacdLongTerm, out short MacdMa, out short VolRatioShortTerm, out short VolRatioLongTerm);
        
        // メソッド: PutIndicater2
        // 説明: テクニカル指標2設定設定
        // 備考: ・設定する内容については、テクニカル指標部分の設定項目一覧を確認。
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void PutIndicater2([System.Runtime.InteropServices.InAttribute()] short IndicaterType, [System.Runtime.InteropServices.InAttribute()] short RsiShortTerm, [System.Runtime.InteropServices.InAttribute()] short RsiLongTerm, [System.Runtime.InteropServices.InAttribute()] short RsiSmoothShortTerm, [System.Runtime.InteropServices.InAttribute()] short RsiSmoothLongTerm, [System.Runtime.InteropServices.InAttribute()] short StochastK, [System.Runtime.InteropServices.InAttribute()] short StochastD, [System.Runtime.InteropServices.InAttribute()] short StochastSD, [System.Runtime.InteropServices.InAttribute()] short RciShortTerm, [System.Runtime.InteropServices.InAttribute()] short RciLongTerm, [System.Runtime.InteropServices.InAttribute()] short MaDeviationShortTerm, [System.Runtime.InteropServices.InAttribute()] short MaDeviationLongTerm, [System.Runtime.InteropServices.InAttribute()] short MacdShortTerm, [System.Runtime.InteropServices.InAttribute()] short MacdLongTerm, [System.Runtime.InteropServices.InAttribute()] short MacdMa, [System.Runtime.InteropServices.InAttribute()] short VolRatioShortTerm, [System.Runtime.InteropServices.InAttribute()] short VolRatioLongTerm);
        
        // メソッド: GetUntimeSeqChart
        // 説明: 時系列チャート設定取得
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void GetUntimeSeqChart(out short UntimeSeqType, out short PFPriceSwitchFrame, out float PFPriceSwitchPrice, out short PFRatioSwitchFrame, out float PFRatioSwitchRatio, out short NewPriceCount, out short Term);
        
        // メソッド: PutUntimeSeqChart
        // 説明: 時系列チャート設定設定
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void PutUntimeSeqChart([System.Runtime.InteropServices.InAttribute()] short UntimeSeqType, [System.Runtime.InteropServices.InAttribute()] short PFPriceSwitchFrame, [System.Runtime.InteropServices.InAttribute()] float PFPriceSwitchPrice, [System.Runtime.InteropServices.InAttribute()] short PFRatioSwitchFrame, [System.Runtime.InteropServices.InAttribute()] float PFRatioSwitchRatio, [System.Runtime.InteropServices.InAttribute()] short NewPriceCount, [System.Runtime.InteropServices.InAttribute()] short Term);
        
        // メソッド: GetSayaChart
        // 説明: さやチャート設定取得
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void GetSayaChart(out short ChartType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string StockCode1, out short ContractMonthType1, out int ContractMonth1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string StockCode2, out short ContractMonthType2, out int ContractMonth2);
        
        // メソッド: PutSayaChart
        // 説明: さやチャート設定設定
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        void PutSayaChart([System.Runtime.InteropServices.InAttribute()] short ChartType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StockCode1, [System.Runtime.InteropServices.InAttribute()] short ContractMonthType1, [System.Runtime.InteropServices.InAttribute()] int ContractMonth1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StockCode2, [System.Runtime.InteropServices.InAttribute()] short ContractMonthType2, [System.Runtime.InteropServices.InAttribute()] int ContractMonth2);
        
        // メソッド: GetLifeBar
        // 説明: ライフバー設定取得
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        void GetLifeBar([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string StockCode, [System.Runtime.InteropServices.InAttribute()] ref int[] ContractMonth);
        
        // メソッド: PutLifeBar
        // 説明: ライフバー設定設定
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        void PutLifeBar([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StockCode, [System.Runtime.InteropServices.InAttribute()] ref int[] ContractMonth);
        
        // メソッド: GetSeasonTrend
        // 説明: 長期トレンド設定取得
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        void GetSeasonTrend([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string StockCode, out int ContractMonth);
        
        // メソッド: PutSeasonTrend
        // 説明: 長期トレンド設定設定
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        void PutSeasonTrend([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StockCode, [System.Runtime.InteropServices.InAttribute()] int ContractMonth);
        
        // メソッド: Reflect
        // 説明: 反映処理
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        void Reflect();
        
        // メソッド: HScroll
        // 説明: 横スケール移動
        // 備考: ・パラメータに正の数を指定した場合、左方向への移動が行われます。負の場合は右方向への移動が行われます。
        //      ・右方向への移動の場合、上限を超えた場合右端に制限されます。
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        void HScroll([System.Runtime.InteropServices.InAttribute()] short MoveValue);
        
        // メソッド: Execute
        // 説明: サーバデータ要求
        // 戻り値: 420エラーが発生した場合はエラーオブジェクトを返送します。
        // 備考: ・ドキュメント化されていません。通常のアプリケーション開発では使用しないでください。
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Execute();
        
        // メソッド: ResetData
        // 説明: 通信データリセット
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        void ResetData();
        
        // メソッド: SetRealData
        // 説明: ティック値データ設定
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        void SetRealData([System.Runtime.InteropServices.InAttribute()] ref int[] contract_month, [System.Runtime.InteropServices.InAttribute()] ref int[] dd, [System.Runtime.InteropServices.InAttribute()] ref int[] tt, [System.Runtime.InteropServices.InAttribute()] ref double[] closePrice, [System.Runtime.InteropServices.InAttribute()] ref double[] volume, [System.Runtime.InteropServices.InAttribute()] short count);
        
        // メソッド: DeletePrintScreen
        // 説明: 印刷イメージリソース破棄
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        void DeletePrintScreen();
        
        // メソッド: VScroll
        // 説明: 縦スケール移動
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        void VScroll([System.Runtime.InteropServices.InAttribute()] short MoveValue);
        
        // メソッド: GetPrintSreen
        // 説明: プリント出力イメージ
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        void GetPrintSreen([System.Runtime.InteropServices.InAttribute()] int ihdcp, [System.Runtime.InteropServices.InAttribute()] int widthp, [System.Runtime.InteropServices.InAttribute()] int heightp);
        
        // メソッド: GetFourPriceValue
        // 説明: クロス線位置情報取得
        // 備考: ・実時刻種別で表示している場合は時刻が取得できない場合があります。
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        void GetFourPriceValue(out int dd, out int tt, out double o, out double h, out double l, out double c, out bool realFlg, out int frDate, out int toDate);
        
        // メソッド: GetTickData
        // 説明: ティック値データ取得
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        void GetTickData([System.Runtime.InteropServices.InAttribute()] int cm, out int[] ContractMonth, out int[] dd, out int[] tt, out double[] ClosingPrice, out double[] volume, out short count);
        
        // メソッド: Initialize
        // 説明: 初期化
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        void Initialize([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string AppPath);
        
        // メソッド: HScrollInit
        // 説明: 横スケールリセット
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        void HScrollInit();
        
        // メソッド: SetRealFourPriceData
        // 説明: 株価始値高値安値終値情報データ設定
        // 備考: ・sayaTargetは1〜3の値を設定します。
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        void SetRealFourPriceData([System.Runtime.InteropServices.InAttribute()] ref int[] contract_month, [System.Runtime.InteropServices.InAttribute()] ref int[] date, [System.Runtime.InteropServices.InAttribute()] ref int[] time, [System.Runtime.InteropServices.InAttribute()] ref double[] openPrice, [System.Runtime.InteropServices.InAttribute()] ref double[] hiPrice, [System.Runtime.InteropServices.InAttribute()] ref double[] lowPrice, [System.Runtime.InteropServices.InAttribute()] ref double[] closePrice, [System.Runtime.InteropServices.InAttribute()] ref double[] volume, [System.Runtime.InteropServices.InAttribute()] ref int[] occurDate, [System.Runtime.InteropServices.InAttribute()] ref int[] occurTime, [System.Runtime.InteropServices.InAttribute()] short count, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StockCode, [System.Runtime.InteropServices.InAttribute()] ref int[] sayaTarget);
        
        // メソッド: SetRealInnerFactorData
        // 説明: 株価対当内訳情報データ設定
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        void SetRealInnerFactorData([System.Runtime.InteropServices.InAttribute()] ref int[] contract_month, [System.Runtime.InteropServices.InAttribute()] ref int[] date, [System.Runtime.InteropServices.InAttribute()] ref int[] time, [System.Runtime.InteropServices.InAttribute()] ref double[] MatchVolume, [System.Runtime.InteropServices.InAttribute()] ref double[] TradeItems, [System.Runtime.InteropServices.InAttribute()] ref double[] SelfSale, [System.Runtime.InteropServices.InAttribute()] ref double[] SelfBuy, [System.Runtime.InteropServices.InAttribute()] ref double[] StoreSale, [System.Runtime.InteropServices.InAttribute()] ref double[] StoreBuy, [System.Runtime.InteropServices.InAttribute()] ref int[] occurDate, [System.Runtime.InteropServices.InAttribute()] ref int[] occurTime, [System.Runtime.InteropServices.InAttribute()] short count, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StockCode);
        
        // メソッド: SetLineColor
        // 説明: 各種線の色、種類、太さを設定する
        // 備考: ・指標線の色を変更する場合は、SAYAとならない値を設定
        //      ・デフォルトに戻す為の方法がありません。
        //      Type:1:新規売り、2:手仕舞い、3:指標1線、4:指標2線、5:バランス、6:MACD線、7:上値抵抗線、8;下値支持線、9:直近安値、10:直近高値、11:上値希望標準、12:下値希望標準、13:X線、14:Y線
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        void SetLineColor([System.Runtime.InteropServices.InAttribute()] short iDLID, [System.Runtime.InteropServices.InAttribute()] short type, [System.Runtime.InteropServices.InAttribute()] short cnt, [System.Runtime.InteropServices.InAttribute()] int fore, [System.Runtime.InteropServices.InAttribute()] int back, [System.Runtime.InteropServices.InAttribute()] short lineType, [System.Runtime.InteropServices.InAttribute()] short lineSize);
        
        // メソッド: GetLineColor
        // 説明: 各種線の色、種類、太さを取得する
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        void GetLineColor([System.Runtime.InteropServices.InAttribute()] short iDLID, [System.Runtime.InteropServices.InAttribute()] short type, [System.Runtime.InteropServices.InAttribute()] short cnt, out int fore, out int back, out short lineType, out short lineSize);
        
        // メソッド: SetPVColor
        // 説明: 建玉線の色を設定する
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        void SetPVColor([System.Runtime.InteropServices.InAttribute()] short i, [System.Runtime.InteropServices.InAttribute()] int fore);
        
        // メソッド: GetPVColor
        // 説明: 建玉線の色を取得する
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        void GetPVColor([System.Runtime.InteropServices.InAttribute()] short i, out int fore);
        
        // メソッド: SetMLColor
        // 説明: 移動平均線の色を設定する
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        void SetMLColor([System.Runtime.InteropServices.InAttribute()] int fore);
        
        // メソッド: GetMLColor
        // 説明: 移動平均線の色を取得する
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        void GetMLColor(out int fore);
        
        // メソッド: ChartDraw
        // 説明: チャート描画
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        void ChartDraw([System.Runtime.InteropServices.InAttribute()] int left, [System.Runtime.InteropServices.InAttribute()] int top, [System.Runtime.InteropServices.InAttribute()] int right, [System.Runtime.InteropServices.InAttribute()] int bottom);
        
        // メソッド: GetSayaChartThree
        // 説明: さやチャート設定取得
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        void GetSayaChartThree(out short ChartType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string StockCode1, out short ContractMonthType1, out int ContractMonth1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string StockCode2, out short ContractMonthType2, out int ContractMonth2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string StockCode3, out short ContractMonthType3, out int ContractMonth3);
        
        // メソッド: PutSayaChartThree
        // 説明: さやチャート設定設定
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        void PutSayaChartThree([System.Runtime.InteropServices.InAttribute()] short ChartType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StockCode1, [System.Runtime.InteropServices.InAttribute()] short ContractMonthType1, [System.Runtime.InteropServices.InAttribute()] int ContractMonth1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StockCode2, [System.Runtime.InteropServices.InAttribute()] short ContractMonthType2, [System.Runtime.InteropServices.InAttribute()] int ContractMonth2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StockCode3, [System.Runtime.InteropServices.InAttribute()] short ContractMonthType3, [System.Runtime.InteropServices.InAttribute()] int ContractMonth3);
        
        // メソッド: PutTechnicalParameter
        // 説明: チャートシミュレーションパラメータ設定／BBオンフィードバック#125　フォーマット
        // 備考: ・スケールチェンジ（Parameter1：小節単位 Parameter2：固定か）
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        void PutTechnicalParameter([System.Runtime.InteropServices.InAttribute()] short TechnicalChartType, [System.Runtime.InteropServices.InAttribute()] short TargetChart, [System.Runtime.InteropServices.InAttribute()] float Parameter1, [System.Runtime.InteropServices.InAttribute()] float Parameter2, [System.Runtime.InteropServices.InAttribute()] float Parameter3, [System.Runtime.InteropServices.InAttribute()] float Parameter4, [System.Runtime.InteropServices.InAttribute()] float Parameter5);
        
        // メソッド: GetTechnicalParameter
        // 説明: チャートシミュレーションパラメータ取得／BBオンフィードバック#125　フォーマット(テクニカルチャートタイプ、対象チャートが必要)
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        void GetTechnicalParameter([System.Runtime.InteropServices.InAttribute()] short TechnicalChartType, [System.Runtime.InteropServices.InAttribute()] short TargetChart, out float Parameter1, out float Parameter2, out float Parameter3, out float Parameter4, out float Parameter5);
        
        // メソッド: GetGridUpperMargin
        // 説明: 指定した表示セクションのグリッド上下のマージン値を取得
        // 戻り値: セクションが存在しない場合負の値が返送されます
        // 備考: ・sectionは指標セクションInt[0-5]:0価格,1出来高,2上指標,3下指標1,4下指標2,5投資配分
        //      ・マージン値は負の数も設定可
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        void GetGridUpperMargin([System.Runtime.InteropServices.InAttribute()] short section, out short margin);
        
        // メソッド: PutGridUpperMargin
        // 説明: 指定した表示セクションにグリッド上下のマージン値を設定
        // 備考: ・sectionは指標セクションInt[0-5]:0価格,1出来高,2上指標,3下指標1,4下指標2,5投資配分
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        void PutGridUpperMargin([System.Runtime.InteropServices.InAttribute()] short section, [System.Runtime.InteropServices.InAttribute()] short margin);
        
        // メソッド: GetGridLowerMargin
        // 説明: 指定した表示セクションのグリッド下マージン値を取得
        // 戻り値: セクションが存在しない場合負の値が返送されます
        // 備考: ・sectionは指標セクションInt[0-5]:0価格,1出来高,2上指標,3下指標1,4下指標2,5投資配分
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        void GetGridLowerMargin([System.Runtime.InteropServices.InAttribute()] short section, out short margin);
        
        // メソッド: PutGridLowerMargin
        // 説明: 指定した表示セクションのグリッド下マージン値を設定
        // 備考: ・sectionは指標セクションInt[0-5]:0価格,1出来高,2上指標,3下指標1,4下指標2,5投資配分
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        void PutGridLowerMargin([System.Runtime.InteropServices.InAttribute()] short section, [System.Runtime.InteropServices.InAttribute()] short margin);
        
        // メソッド: GetLeftMarginTerm
        // 説明: グラフ左マージン期間 ビジネスサーバー通過期間
        // 戻り値: プロパティに取得値を返す
        // 備考: ・価格線の左端からグラフ左端間マージンの期間
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        void GetLeftMarginTerm(out short Term);
        
        // メソッド: PutLeftMarginTerm
        // 説明: グラフ左マージン期間 ビジネスサーバー通過期間設定
        // 備考: ・Term:期間　Integerで値設定
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        void PutLeftMarginTerm([System.Runtime.InteropServices.InAttribute()] short Term);
        
        // メソッド: GetRightMarginTerm
        // 説明: グラフ右マージン期間 ビジネスサーバー通過期間
        // 戻り値: プロパティに取得値を返す
        // 備考: ・最終日付線からグラフ右端間マージンの期間
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        void GetRightMarginTerm(out short Term);
        
        // メソッド: PutRightMarginTerm
        // 説明: グラフ右マージン期間 ビジネスサーバー通過期間設定
        // 備考: ・Term:期間　Integerで値設定
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        void PutRightMarginTerm([System.Runtime.InteropServices.InAttribute()] short Term);
        
        // メソッド: SetUseChartBasePrice
        // 説明: グリッド計算方法倍数／基準値ON/OFF設定
        // 戻り値: ・True=1　False=0
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        void SetUseChartBasePrice([System.Runtime.InteropServices.InAttribute()] int section, [System.Runtime.InteropServices.InAttribute()] int b);
        
        // メソッド: IsUseChartBasePrice
        // 説明: グリッド計算方法倍数／基準値ON/OFF取得
        // 戻り値: ・True=1　False=0
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        void IsUseChartBasePrice([System.Runtime.InteropServices.InAttribute()] int section, out int b);
        
        // メソッド: GetBasePrice
        // 説明: グリッド計算方法;グリッド基準値取得
        // 戻り値: 浮動小数点で値が変換されて入る　ただし、この場合Integerに代入することは不可です
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        void GetBasePrice([System.Runtime.InteropServices.InAttribute()] int section, ref double value);
        
        // メソッド: GetChartGridUnit
        // 説明: グリッド計算方法;グリッド単位取得
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        void GetChartGridUnit([System.Runtime.InteropServices.InAttribute()] int section, out double value);
        
        // メソッド: SetChartBasePrice
        // 説明: グリッド計算方法;グリッド基準値設定
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        void SetChartBasePrice([System.Runtime.InteropServices.InAttribute()] int section, [System.Runtime.InteropServices.InAttribute()] double value);
        
        // メソッド: SetChartGridUnit
        // 説明: グリッド計算方法;グリッド単位設定
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        void SetChartGridUnit([System.Runtime.InteropServices.InAttribute()] int section, [System.Runtime.InteropServices.InAttribute()] double value);
        
        // メソッド: SetUseChartMaxMinPrice
        // 説明: グリッド中央最安値マーク／最高値マークON/OFF
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        void SetUseChartMaxMinPrice([System.Runtime.InteropServices.InAttribute()] int section, [System.Runtime.InteropServices.InAttribute()] int b);
        
        // メソッド: IsUseChartMaxMinPrice
        // 説明: グリッド中央最安値マーク／最高値マークON/OFF
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        void IsUseChartMaxMinPrice([System.Runtime.InteropServices.InAttribute()] int section, out int b);
        
        // メソッド: GetMaxPrice
        // 説明: グリッド中央最高値金額取得
        // 戻り値: 浮動小数点で値が変換されて入る　ただし、この場合Integerに代入することは不可です
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        void GetMaxPrice([System.Runtime.InteropServices.InAttribute()] int section, out double value);
        
        // メソッド: GetMinPrice
        // 説明: グリッド中央最安値金額取得
        // 戻り値: 浮動小数点で値が変換されて入る　ただし、この場合Integerに代入することは不可です
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        void GetMinPrice([System.Runtime.InteropServices.InAttribute()] int section, out double value);
        
        // メソッド: SetMaxPrice
        // 説明: グリッド中央最高値金額設定
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        void SetMaxPrice([System.Runtime.InteropServices.InAttribute()] int section, [System.Runtime.InteropServices.InAttribute()] double value);
        
        // メソッド: SetMinPrice
        // 説明: グリッド中央最安値金額設定
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        void SetMinPrice([System.Runtime.InteropServices.InAttribute()] int section, [System.Runtime.InteropServices.InAttribute()] double value);
        
        // メソッド: SetRealInnerFactorData2
        // 説明: 株価対当内訳情報データ設定2
        // 備考: ・新規売・回買・新規買・回売・新規買建・買建
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        void SetRealInnerFactorData2([System.Runtime.InteropServices.InAttribute()] ref int[] contract_month, [System.Runtime.InteropServices.InAttribute()] ref int[] date, [System.Runtime.InteropServices.InAttribute()] ref int[] time, [System.Runtime.InteropServices.InAttribute()] ref double[] MatchVolume, [System.Runtime.InteropServices.InAttribute()] ref double[] NewSale, [System.Runtime.InteropServices.InAttribute()] ref double[] ReSale, [System.Runtime.InteropServices.InAttribute()] ref double[] NewBuy, [System.Runtime.InteropServices.InAttribute()] ref double[] RePurchase, [System.Runtime.InteropServices.InAttribute()] ref double[] NewBuyPower, [System.Runtime.InteropServices.InAttribute()] ref double[] BuyPower, [System.Runtime.InteropServices.InAttribute()] ref double[] SelfSale, [System.Runtime.InteropServices.InAttribute()] ref double[] SelfBuy, [System.Runtime.InteropServices.InAttribute()] ref double[] StoreSale, [System.Runtime.InteropServices.InAttribute()] ref double[] StoreBuy, [System.Runtime.InteropServices.InAttribute()] ref int[] occurDate, [System.Runtime.InteropServices.InAttribute()] ref int[] occurTime, [System.Runtime.InteropServices.InAttribute()] short count, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StockCode);
        
        // メソッド: GetLimitPrice
        // 説明: リミットのエリア運用取得
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        void GetLimitPrice(int section, ref double min, ref double max);
        
        // メソッド: SetAlertLine
        // 説明: アラィート線
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        void SetAlertLine([System.Runtime.InteropServices.InAttribute()] ref int[] type, [System.Runtime.InteropServices.InAttribute()] ref int[] mode, [System.Runtime.InteropServices.InAttribute()] ref double[] price, [System.Runtime.InteropServices.InAttribute()] int count);
        
        // メソッド: AlertLineClear
        // 説明: アラィート線
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        void AlertLineClear();
        
        // メソッド: SetUnitMagnification
        // 説明: さやチャートの評価単位倍１目倍２目倍３目
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        void SetUnitMagnification([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StockCode, [System.Runtime.InteropServices.InAttribute()] int ContractMonth, [System.Runtime.InteropServices.InAttribute()] double unitMagnification, [System.Runtime.InteropServices.InAttribute()] int sayaTarget);
        
        // メソッド: GetPrintSreen2
        // 説明: プリント出力イメージ
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        void GetPrintSreen2([System.Runtime.InteropServices.InAttribute()] int ihdcp, [System.Runtime.InteropServices.InAttribute()] int left, [System.Runtime.InteropServices.InAttribute()] int top, [System.Runtime.InteropServices.InAttribute()] int right, [System.Runtime.InteropServices.InAttribute()] int bottom, [System.Runtime.InteropServices.InAttribute()] short bwFlag);
        
        // メソッド: SetRealFourPriceData2
        // 説明: 株価始値高値安値終値情報データ設定＿始値フラグ、高値フラグ、安値フラグ、終値フラグのCharを追加
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        void SetRealFourPriceData2([System.Runtime.InteropServices.InAttribute()] ref int[] contract_month, [System.Runtime.InteropServices.InAttribute()] ref int[] date, [System.Runtime.InteropServices.InAttribute()] ref int[] time, [System.Runtime.InteropServices.InAttribute()] ref double[] openPrice, [System.Runtime.InteropServices.InAttribute()] ref double[] hiPrice, [System.Runtime.InteropServices.InAttribute()] ref double[] lowPrice, [System.Runtime.InteropServices.InAttribute()] ref double[] closePrice, [System.Runtime.InteropServices.InAttribute()] ref string[] openPriceFlag, [System.Runtime.InteropServices.InAttribute()] ref string[] hiPriceFlag, [System.Runtime.InteropServices.InAttribute()] ref string[] lowPriceFlag, [System.Runtime.InteropServices.InAttribute()] ref string[] closePriceFlag, [System.Runtime.InteropServices.InAttribute()] ref double[] volume, [System.Runtime.InteropServices.InAttribute()] ref int[] occurDate, [System.Runtime.InteropServices.InAttribute()] ref int[] occurTime, [System.Runtime.InteropServices.InAttribute()] ref int[] updateDate, [System.Runtime.InteropServices.InAttribute()] ref int[] updateTime, [System.Runtime.InteropServices.InAttribute()] short count, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string StockCode, [System.Runtime.InteropServices.InAttribute()] ref int[] sayaTarget);
        
        // メソッド: VScrollDouble
        // 説明: 縦スケール移動
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        void VScrollDouble([System.Runtime.InteropServices.InAttribute()] double MoveValue);
        
        // メソッド: GetFourPriceData
        // 説明: 始値高値安値終値情報データ取得
        // 戻り値: 時刻が範囲外の場合  ResultOutOfTimeRangeエラーを返送します
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        void GetFourPriceData([System.Runtime.InteropServices.InAttribute()] int sayaTarget, out int[] ContractMonth, out int[] dd, out int[] tt, out double[] OpeningPrice, out double[] HighPrice, out double[] lowPrice, out double[] ClosingPrice, out double[] volume, out int[] occurDate, out int[] occurTime, out short count);
        
        // メソッド: PutSimType
        // 説明: チャートシミュレーション単利複利設定
        [System.Runtime.InteropServices.DispIdAttribute(136)]
        void PutSimType([System.Runtime.InteropServices.InAttribute()] short TechnicalChartType, [System.Runtime.InteropServices.InAttribute()] short TargetChart, [System.Runtime.InteropServices.InAttribute()] short SimType);
        
        // メソッド: GetSimType
        // 説明: チャートシミュレーション単利複利取得
        [System.Runtime.InteropServices.DispIdAttribute(137)]
        short GetSimType([System.Runtime.InteropServices.InAttribute()] short TechnicalChartType, [System.Runtime.InteropServices.InAttribute()] short TargetChart);
        
        // メソッド: ExecuteSim
        // 説明: チャートシミュレーション
        // 戻り値: 420エラーが発生した場合はエラーオブジェクトを返送します。
        [System.Runtime.InteropServices.DispIdAttribute(138)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object ExecuteSim([System.Runtime.InteropServices.InAttribute()] short TargetChart);
        
        // メソッド: PutDisplayPriod
        // 説明: グラフ表示期間設定 期間は数値のみ対応
        [System.Runtime.InteropServices.DispIdAttribute(141)]
        void PutDisplayPriod([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string start, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string end);
        
        // メソッド: GetDisplayPriod
        // 説明: グラフ表示期間取得　数値のみ対応
        [System.Runtime.InteropServices.DispIdAttribute(142)]
        void GetDisplayPriod([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string start, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string end);
        
        // メソッド: SetUseChartBasePrice2
        // 説明: グリッド計算方法倍数／基準値ON/OFF設定
        // 備考: ・TRUE=1　FALSE=0
        [System.Runtime.InteropServices.DispIdAttribute(144)]
        void SetUseChartBasePrice2([System.Runtime.InteropServices.InAttribute()] int section, [System.Runtime.InteropServices.InAttribute()] int b);
        
        // メソッド: IsUseChartBasePrice2
        // 説明: グリッド計算方法倍数／基準値ON/OFF取得
        // 戻り値: TRUE=1　FALSE=0
        [System.Runtime.InteropServices.DispIdAttribute(145)]
        void IsUseChartBasePrice2([System.Runtime.InteropServices.InAttribute()] int section, out int b);
        
        // メソッド: SetUseChartGridUnit2
        // 説明: グリッド計算方法倍数／グリッド単位ON/OFF設定
        // 備考: ・TRUE=1　FALSE=0
        [System.Runtime.InteropServices.DispIdAttribute(146)]
        void SetUseChartGridUnit2([System.Runtime.InteropServices.InAttribute()] int section, [System.Runtime.InteropServices.InAttribute()] int b);
        
        // メソッド: IsUseChartGridUnit2
        // 説明: グリッド計算方法倍数／グリッド単位ON/OFF取得
        // 備考: ・TRUE=1　FALSE=0
        [System.Runtime.InteropServices.DispIdAttribute(147)]
        void IsUseChartGridUnit2([System.Runtime.InteropServices.InAttribute()] int section, out int b);
        
        // メソッド: PutSimParameter
        // 説明: 株価チャートチャートシミュレーションパラメータ設定
        // 戻り値: 該当株式の間隔がない場合は請求失敗
        [System.Runtime.InteropServices.DispIdAttribute(148)]
        void PutSimParameter([System.Runtime.InteropServices.InAttribute()] short SimulationParamType, [System.Runtime.InteropServices.InAttribute()] float Parameter1, [System.Runtime.InteropServices.InAttribute()] float Parameter2);
        
        // メソッド: GetSimParameter
        // 説明: 株価チャートチャートシミュレーションパラメータ取得
        // 戻り値: パラメータ1については株価。パラメータ2゛については日付（yyyyMMdd）を与えるものとする
        [System.Runtime.InteropServices.DispIdAttribute(149)]
        void GetSimParameter(out short SimulationParamType, out float Parameter1, out float Parameter2);
        
        // メソッド: PutSimDivide
        // 説明: 株価チャートチャートシミュレーション分割／結合設定
        // 備考: ・パラメータ1
        //       1:指定　抽出データの間隔分割　結合を行うかどうかのフラグ（　1の場合　行う　0の場合行わない）
        //      ・パラメータ2
        //       1:指定ダウ/下落ダイバージェンススコア算出割合
        [System.Runtime.InteropServices.DispIdAttribute(150)]
        void PutSimDivide([System.Runtime.InteropServices.InAttribute()] bool DivideFlag, [System.Runtime.InteropServices.InAttribute()] float Parameter1);
        
        // メソッド: GetSimDivide
        // 説明: 株価チャートチャートシミュレーション分割／結合取得
        // 戻り値: /pVal:True/False値
        [System.Runtime.InteropServices.DispIdAttribute(151)]
        void GetSimDivide(out bool pVal, out float Parameter1);
        
        // メソッド: GetValueAttachData
        // 説明: 付箋データ取得
        // 戻り値: BTester用
        //       ※付箋情報はReflect後に取得できます。
        [System.Runtime.InteropServices.DispIdAttribute(168)]
        void GetValueAttachData(out int[] Index, out int[] StX, out double[] StY, out int[] section, out bool[] SelectFlg, out short[] PriceType, out short count);
        
        // メソッド: SetValueAttachData
        // 説明: 付箋データ設定
        [System.Runtime.InteropServices.DispIdAttribute(169)]
        void SetValueAttachData([System.Runtime.InteropServices.InAttribute()] ref int[] Index, [System.Runtime.InteropServices.InAttribute()] ref int[] StX, [System.Runtime.InteropServices.InAttribute()] ref double[] StY, [System.Runtime.InteropServices.InAttribute()] ref int[] section, [System.Runtime.InteropServices.InAttribute()] ref bool[] SelectFlg, [System.Runtime.InteropServices.InAttribute()] ref short[] PriceType, [System.Runtime.InteropServices.InAttribute()] short count);
        
        // メソッド: SetRMenuItem
        // 説明: RMenuの項目を設定
        [System.Runtime.InteropServices.DispIdAttribute(182)]
        void SetRMenuItem([System.Runtime.InteropServices.InAttribute()] ref int[] parentId, [System.Runtime.InteropServices.InAttribute()] ref string[] text, [System.Runtime.InteropServices.InAttribute()] ref int[] menuId, [System.Runtime.InteropServices.InAttribute()] int count);
        
        // メソッド: ClearRMenuItem
        // 説明: RMenuの項目をクリアする
        [System.Runtime.InteropServices.DispIdAttribute(183)]
        void ClearRMenuItem();
    }
}
