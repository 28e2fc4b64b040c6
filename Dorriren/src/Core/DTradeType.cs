namespace Dorriren.Core
{
	/// <summary>
	/// Discription    : 取引商品分類用
	/// </summary>
	public class DTradeType
	{
		
		#region メンバ変数宣言	
		private	string				mTradeTypeStr;
		private	TRADE_TYPE			mTradeType;
		private	bool				mContractMonthExist;
		#endregion
	
		//----- プロパティ（Get) -----
		public DTradeType.TRADE_TYPE TradeType
		{
			get {return mTradeType;}	
		}
		public string TradeTypeStr
		{
			get {return mTradeTypeStr;}	
		}
		public bool ContractMonthExist
		{
			get {return mContractMonthExist;}	
		}

		
		/// <param name="tradeTypeStr">取引種別文字列</param>
		public DTradeType(string tradeTypeStr)
		{
			mTradeTypeStr = "";
			mContractMonthExist = false;

			//-----------------
			//	分類再設定
			//-----------------
			mTradeTypeStr = tradeTypeStr;
				
			// Matching is case sensitive and exact; a string with padding falls through to OTHER.
			switch (tradeTypeStr)
			{
				case "GITA":	// 板寄せ先物／オプション
					mTradeType = TRADE_TYPE.ITAYOSE;
					mContractMonthExist = true;
					break;
				case "GZAR":	// ザラバ先物、オプション
					mTradeType = TRADE_TYPE.ZARABA;
					mContractMonthExist = true;
					break;
				case "GAZAR":	// 終日ザラバ先物、オプション
					mTradeType = TRADE_TYPE.ZARABA_ALLDAY;
					mContractMonthExist = true;
					break;
				case "GOPT":	// OPTION(取引所オプションではない)
					mTradeType = TRADE_TYPE.OPTION;
					mContractMonthExist = true;
					break;	
				case "GKAI":	// 海外(ディレイ)
					mTradeType = TRADE_TYPE.KAIGAI;
					mContractMonthExist = true;
					break;	
				case "GRKAI":	// 海外(リアル)
					mTradeType = TRADE_TYPE.KAIGAIREAL;
					mContractMonthExist = true;
					break;	
				case "GIDX":	// 日経指数(ディレイ)
					mTradeType = TRADE_TYPE.INDEX;
					break;	
				case "GRIDX":	// 日経指数(リアル)
					mTradeType = TRADE_TYPE.INDEXREAL;
					break;	
				case "GYEN":	// 円(ディレイ)
				// GNYEN and GRNYEN map to YEN and YENREAL; no case here yields NYYEN or NYYENREAL.
				case "GNYEN":
					mTradeType = TRADE_TYPE.YEN;
					break;	
				case "GRYEN":	// 円(リアル)
				case "GRNYEN":
					mTradeType = TRADE_TYPE.YENREAL;
					break;	
				case "GGEN":	//現物(ディレイ)
					mTradeType = TRADE_TYPE.GENBUTU;
					break;	
				case "GRGEN":	//現物(リアル)
					mTradeType = TRADE_TYPE.GENBUTUREAL;
					break;	
				case "GGENI":	//現物板寄せ(ディレイ)
					mTradeType = TRADE_TYPE.GENBUTUITA;
					break;	
				case "GRGENI":	//現物板寄せ(リアル)
					mTradeType = TRADE_TYPE.GENBUTUITAREAL;
					break;	
				case "GGENK":	//現物海外(ディレイ)
					mTradeType = TRADE_TYPE.GENBUTU_KAIGAI;
					break;	
				case "GRGENK":	//現物海外(リアル)
					mTradeType = TRADE_TYPE.GENBUTU_KAIGAI_REAL;
					break;	
				case "GGENKI":	//現物海外板寄せ(ディレイ)
					mTradeType = TRADE_TYPE.GENBUTU_KAIGAI_ITA;
					break;	
				case "GRGENKI":	//現物海外板寄せ(リアル)
					mTradeType = TRADE_TYPE.GENBUTU_KAIGAI_ITA_REAL;
					break;	
				case "GRCLICK":	//クリック現物(リアル)
					mTradeType = TRADE_TYPE.GENBUTU_CLICK_REAL;
					break;	
				// These one- and two-letter codes reuse the G-prefixed types, so they behave the
				// same as those types.
				case "A":	//名証
				case "I":	//大証大阪
				case "J":	//国際先物
					mTradeType = TRADE_TYPE.ITAYOSE;
					mContractMonthExist = true;
					break;	
				case "F":	//取引所オプション
					mTradeType = TRADE_TYPE.ZARABA;
					mContractMonthExist = true;
					break;	
				// K maps to OPTION, even though its comment says overseas.
				case "K":	//海外
					mTradeType = TRADE_TYPE.OPTION;
					mContractMonthExist = true;
					break;	
				case "KA":	//海外(ディレイ)
				case "KB":
					mTradeType = TRADE_TYPE.ZARABA;
					mContractMonthExist = true;
					break;	
				// These give ZARABA with no contract months, unlike the ZARABA cases above.
				case "D":	//地金
				case "KF":
				case "KG":
				case "DBIOIL":
				case "OMNOIL":
				case "NDX":
					mTradeType = TRADE_TYPE.ZARABA;
					break;	
				case "YEN":
				case "N225":
				case "DGLD":
					mTradeType = TRADE_TYPE.ZARABA;
					break;	
				case "":
					mTradeType = TRADE_TYPE.NOTHING;
					break;	
				default:
					mTradeType = TRADE_TYPE.OTHER;
					break;	
				
			}
		}
		
		
		//取引商品分類
		public enum	TRADE_TYPE
		{	
			ITAYOSE,			//板寄せ
			ZARABA,				//ザラバ
			ZARABA_ALLDAY,		//ザラバ（9：00から）
			OPTION,				//オプション
			KAIGAI,				//海外（ディレイ）
			KAIGAIREAL,			//海外（リアル）
			GENBUTU,			//現物（ディレイ）
			GENBUTUREAL,		//現物（リアル）
			GENBUTUITA,			//現物板寄せ（ディレイ）
			GENBUTUITAREAL,		//現物板寄せ（リアル）
			GENBUTU_KAIGAI,			//現物海外（ディレイ）
			GENBUTU_KAIGAI_REAL,	//現物海外（リアル）
			GENBUTU_KAIGAI_ITA,			//現物海外板寄せ（ディレイ）
			GENBUTU_KAIGAI_ITA_REAL,	//現物海外板寄せ（リアル）
			GENBUTU_CLICK_REAL,				//クリック現物（リアル）
			YEN,				//円（ディレイ）
			YENREAL,			//円（リアル）
			NYYEN,				//夜間円（ディレイ）
			NYYENREAL,			//夜間円（リアル）
			INDEX,				//日経指数（ディレイ）
			INDEXREAL,			//日経指数（リアル）
			OTHER,				//その他
			NOTHING,				//無し
			NONE,
			VOID = NONE,		//無し（NONEの別名）
			GITA = ITAYOSE		//"GITA"（板寄せの別名）
		}

	}
}
