/*
 * Draws a life-bar chart of one stock across its contract months. InitializeLifeBarChart copies
 * the stock and contract settings from the form status into Chart, reads the stock's contract
 * months from CONTRACT_INFO into mContractMonthList, and hands them to the chart.
 * CreateRequestContext then uses that list to build per-month tick and four-price requests. Scale
 * values move between the form status, the chart and the scale dialog through SetScaleProperty and
 * GetScaleProperty. The status-line text comes from the chart's current four-price values, or from
 * P/L text when PLFlg is set.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// DPfChartLifeBarView の概要の説明です。
	/// </summary>
	public class DPfChartLifeBarView : DPfChartView
	{
		/// <summary>
		/// Contract months as ints in ascending order; it is cleared and rebuilt on every
		/// InitializeLifeBarChart call, and CreateRequestContext iterates it.
		/// </summary>
		private ArrayList mContractMonthList = new ArrayList();	// 期近一覧用
		/// <summary>
		/// These five fields hold only the last scale values read by GetScaleProperty, and they are
		/// used solely to preload the scale dialog.
		/// </summary>
		private double mMaxPrice = 0.0;
		private double mMinPrice = 0.0;
		private double mMaxLimit = 0.0;
		private double mMinLimit = 0.0;
		private double mScalePitch = 0.0;

		public DPfChartLifeBarView(DPfChartLifeBarFormStatus fstatus)
			: base(fstatus,true,false,true,"一代棒")
		{
			// Runs after the base constructor, so FormStatus must already hold the
			// DPfChartLifeBarFormStatus passed in.
			InitializeLifeBarChart();
		}

		protected override void SetChartPropertyChartType()
		{
			// 一代棒線
			InitializeLifeBarChart();			// 複数一代棒線
		}

		protected override void SetChartProperty()
		{
			DPfChartLifeBarFormStatus status =  (DPfChartLifeBarFormStatus) FormStatus ;	// 親が生成した状態オブジェクト
			base.SetChartProperty();
			// The scale is pushed to the chart only when an auto flag is on; the base is MinPrice
			// when BaseBottomFlag is set, otherwise 0.
			if( status.AutoTopBottomPriceGrid || 
				status.AutoWidthPriceGrid )
				//チャート目盛数値
				SetScaleProperty(
					1,
					(status.AutoTopBottomPriceGrid ? 1 : 0 ),
					status.MaxPrice, status.MinPrice,
					( status.BaseBottomFlag ? 1 : 0 ),
					( status.BaseBottomFlag ? status.MinPrice : 0 ),
					( status.AutoWidthPriceGrid ? 1 : 0 ),
					status.ScalePitch
				);
		}

		private void InitializeLifeBarChart()
		{
			DPfChartLifeBarFormStatus status =  (DPfChartLifeBarFormStatus) FormStatus ;	// 親が生成した状態オブジェクト
			Chart.StockCode =  status.SearchCode;
			Chart.ContractMonth = status.ContractMonthInt32;
			Chart.ContractMonthType = (short)status.ContractType;
			Chart.LifeBarPrecision = status.PlacesOfDecimals;

			// Clearing first keeps repeated calls, such as a stock change or a contract-month
			// change, from appending duplicate months.
			mContractMonthList.Clear();
			// 期近リスト(DCMの逆算変換用)作成
			try
			{
				OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB() ;
				OleDbCommand	cmd = con.CreateCommand();
				cmd.CommandText = "SELECT * FROM CONTRACT_INFO WHERE stock_code = ? ORDER BY contract_month" ;
				// OleDb binds parameters by position, so the "?" name is ignored; a null code is
				// sent as an empty string.
				cmd.Parameters.AddWithValue( "?", status.SearchCode == null ? "" : status.SearchCode );
				OleDbDataReader	rdr = cmd.ExecuteReader();
				while( rdr.Read() )
				{
					const string strContractMonth = "contract_month";
					int wIdx = rdr.GetOrdinal( strContractMonth );
					// Rows with a NULL month are skipped, so the list can be shorter than the row
					// count.
					if( rdr.IsDBNull(wIdx) )
					{
						// ignore
					}else{
						int iContMon = Convert.ToInt32( rdr.GetString(wIdx) );
						this.mContractMonthList.Add( iContMon );
					}
				}
				rdr.Close();
				con.Close();
			}
			catch (OleDbException err)
			{
				// Any OleDbException here ends the application, so no later code runs with a
				// partial list.
				DSystemStatus.Instance.ErrorExitSystem( err );	//強制終了
			}

			// 一代棒線ChartへのDCM配列渡し
			int[] iContMonArray = new int[this.mContractMonthList.Count+1];
			// The array has one more slot than the list, and the last slot stays 0; for example,
			// three months give {m1, m2, m3, 0}.
			for( int i=0;i<mContractMonthList.Count;i++ )
			{
				iContMonArray[i] = (int)mContractMonthList[i] ;
			}

			Chart.PutLifeBar( status.SearchCode, ref iContMonArray);
			Chart.Reflect();
		}

		/// <summary>
		/// 要求コンテキスト作成処理
		/// </summary>
		/// <param name="requestContextArray">追加先要求コンテキスト配列</param>
		protected override void CreateRequestContext(System.Collections.ArrayList requestContextArray)
		{
			// 指標要求時には処理しない
			if( this.InnerFactorRequest ) return;
			DPfChartLifeBarFormStatus status =  (DPfChartLifeBarFormStatus) FormStatus ;	// 親が生成した状態オブジェクト
			// Nothing is requested until the stock's data has been downloaded.
			if( !this.IsDownloaded( status.SearchCode ) ) return;
			ArrayList myContextArray = new ArrayList();
			// 4本値重複要求フラグ
			bool fourPriceSettingOk = true;
			// 乗率三所銘柄要求コンテキスト
			DRequestContext exchangeReqCnt = null;

			// In a unit-change request only the exchange context is added, and nothing is added if
			// it cannot be created.
			if( this.UnitModeRequest )
			{
				// 乗率・単位変更時は乗率三所銘柄把握用の４本値要求コンテキストのみ作成する
				exchangeReqCnt = this.CreateExchangeRequestContext(status.UnitMagnificationStockCode);
				if( exchangeReqCnt == null ) return;
			}
			else
			{
				// 乗率・単位変更時以外
				// ４本値要求コンテキスト追加
				if( this.Chart.RealTimeMode )
				{
					// In real-time mode there is one tick request per contract month; these are
					// dropped along with the rest if any four-price request fails.
					foreach( int iCntMn in this.mContractMonthList )
					{
						DRequestContext tickReqCnt = this.CreateTickRequestContext(status.SearchCode,iCntMn.ToString(),1);
						myContextArray.Add( tickReqCnt );
					}
				}
				// 全限月４本値要求
				DRequestContext fourPriceReqCnt = this.CreateFourPriceRequestContext(status.SearchCode,"0",DConstChartParameter.CONTRACT_TYPE.ALL, false,true);
				// Month "0" with type ALL asks for the four prices of all months together.
				if( fourPriceReqCnt != null )
					myContextArray.Add( fourPriceReqCnt );
				else
					fourPriceSettingOk = false;
				// 期近４本値要求
				foreach(int iCntMn in this.mContractMonthList)
				{
					DRequestContext reqCnt = this.CreateFourPriceRequestContext(status.SearchCode,iCntMn.ToString(),DConstChartParameter.CONTRACT_TYPE.DESIGNATE,true,true);
					if( reqCnt != null )
						myContextArray.Add( reqCnt );
					else
					{
						fourPriceSettingOk = false;
						break;	// 提供要求側のエラー通知すり抜け防止
					}
				}
				if( status.UnitMode )
				{
					// 乗率・単位変更モードの場合
					exchangeReqCnt = this.CreateExchangeRequestContext(status.UnitMagnificationStockCode);
					// A failed exchange context returns before anything is added, even if every
					// four-price context succeeded.
					if( exchangeReqCnt == null ) return;
				}
			}
			if( fourPriceSettingOk ) requestContextArray.AddRange( myContextArray );
			if( exchangeReqCnt != null ) requestContextArray.Add( exchangeReqCnt );
		}

		/// <summary>
		/// 最終日取得要求時に条件指定して格納する
		/// DRecvEventApplication.csで行っていた処理を引っ越し。
		/// </summary>
		/// <param name="req">要求オブジェクト</param>
		/// <returns>クエリ文字列</returns>
		protected override string GetLastDateSQLString(DRequestContext req)
		{
			// Requests other than four-price requests get an empty query string.
			if( req is DChartFourPriceRequestContext )
			{
				DChartFourPriceRequestContext fp = (DChartFourPriceRequestContext)req;
				if( fp.ContractType == DConstChartParameter.CONTRACT_TYPE.ALL )		// 全限月対クエリ文字列
					return base.GetLastDateSQLString(fp);						// 指定した限月対クエリ文字列
				else
				{
					// This unions the maintenance update time (rno 0) with the latest four-price
					// time (rno 1); ordering by rno puts the maintenance row first.
					string query = "Select B.max_time,  b.rno From ( " +
						"	Select four_price_update_time As max_time, 0 As rno " +
						"	From PRICE_MAINTENANCE Union All " +
						"Select max(occur_time) As max_time, 1 As rno " +
						"From FOUR_PRICE " +
						"Where stock_code = '" + EscapeSqlLiteral( fp.StockCode ) + "' " ;
					// Only DESIGNATE filters on contract_month; other non-ALL types filter only by
					// contract type.
					if( fp.ContractType == DConstChartParameter.CONTRACT_TYPE.DESIGNATE )
						query += "And contract_month = " + fp.ContractMonth + " " ;
					query += "And four_price_type = '" + EscapeSqlLiteral( fp.FourPriceType ) + "' " +
						"And contract_type = " + DChartCommon.Instance.GetContractType( fp.ContractType ) + " " +
						"And delete_flag <> 1 " +
						") As B Order By rno ";
					return query ;
				}
			}else
				return "" ;
		}

		/// <summary>
		/// SQL文字列リテラル用に単一引用符をエスケープする
		/// </summary>
		private static string EscapeSqlLiteral(object value)
		{
			// Doubles each single quote, so O'K becomes O''K; a null value becomes an empty
			// string.
			return Convert.ToString( value ).Replace( "'", "''" );
		}

		/// <summary>
		/// 銘柄リストボタン押down後の動作を規定
		/// </summary>
		protected override void ChartSettingCntrol_StockMenuClick(object sender , EventArgs e)
		{
			DPfChartLifeBarFormStatus status =  (DPfChartLifeBarFormStatus) FormStatus ;	// 親が生成した状態オブジェクト
			// 1.銘柄／限月入力画面
			DPfCLifeBarListMenu dfrm = new DPfCLifeBarListMenu( status );
			dfrm.ShowDialog();
			// 2.オプションの場合
			if( dfrm.DialogResult == DialogResult.OK )
			{
				bool chg = false;
				// A change is detected by stock code alone; a new stock name or trade type with
				// the same code only redraws.
				if( status.SearchCode != dfrm.StockCode )
					chg = true;
				if( chg && this.PLFlg )
				{
					// Add-PATでは、ここに乗率解除を入れる。
					UnSetUpPriceModel() ;
				}
				// The contract month is reset to "0" on every OK, whether or not the code changed.
				status.ContractMonth= "0" ;
				status.StockName	= dfrm.StockName ;
				status.TradeType	= dfrm.TradeType ;
				// This must run before InitializeLifeBarChart, which reads SearchCode.
				status.ReSetSearchCode( dfrm.StockCode );
				if( chg )
				{
					InitializeLifeBarChart();
					ClearScaleProperty(1,0);	//目盛制御クリア
					this.VerticalScrollBar.Visible = status.AutoTopBottomPriceGrid;
					if( this.PLFlg )	// 画線変更 再請求時の処理
					{
						changePL( status.ContractMonth, status.TradeType, status.SearchCode );	// 共通メソッド化 090610
						// The flag stays set through ChangeChartConfigure and RequestChange and is
						// cleared afterwards.
						ChangeChartConfigureFlg=true;
					}
					ChangeChartConfigure();
					RequestChange();
					ChangeChartConfigureFlg=false;	//	一括データ文字変更上書き終了
				}
				else
					Chart.Reflect();
			}
		}

		/// <summary>
		/// 尺度ボタン押下イベント
		/// </summary>
		protected override void ChartSettingCntrol_ScaleClick(object sender , EventArgs e)
		{
			DPfChartFormStatus status =  (DPfChartFormStatus) FormStatus ;	// 親が生成した状態オブジェクト
			DPfCScaleNormalMenu dfrm = new DPfCScaleNormalMenu( status );
			// The dialog is constructed before this null check.
			if( status == null ) return ;
			// Reads the chart's current scale so the dialog opens with the values actually in use.
			GetScaleProperty();							//目盛制御取得
			dfrm.MaxLimit		= this.mMaxLimit;
			dfrm.MinLimit		= this.mMinLimit;
			dfrm.MaxPrice		= this.mMaxPrice;
			dfrm.MinPrice		= this.mMinPrice;
			dfrm.ScalePitch		= this.mScalePitch;
			if( dfrm.ShowDialog() == DialogResult.OK )
			{
				//スクロールバー表示
				status.AutoTopBottomPriceGrid = dfrm.AutoTopBottomPriceGrid ;
				this.VerticalScrollBar.Visible = dfrm.AutoTopBottomPriceGrid;
				//目盛制御設定
				status.MaxPrice			= dfrm.MaxPrice ;
				status.MinPrice			= dfrm.MinPrice ;
				status.AutoWidthPriceGrid	= dfrm.AutoWidthPriceGrid;
				status.BaseBottomFlag	= dfrm.BaseBottomFlag;
				status.ScalePitch		= dfrm.ScalePitch;
				// This uses the same argument mapping as SetChartProperty, so saved status and
				// live chart stay in step.
				SetScaleProperty(
					1,
					(status.AutoTopBottomPriceGrid ? 1 : 0 ),
					status.MaxPrice, status.MinPrice,
					( status.BaseBottomFlag ? 1 : 0 ),
					( status.BaseBottomFlag ? status.MinPrice : 0 ),
					( status.AutoWidthPriceGrid ? 1 : 0 ),
					status.ScalePitch
				);
				Chart.Reflect();
			}
			dfrm = null;
		}

		/// <summary>
		/// 目盛制御情報を局所変数に格納
		/// </summary>
		protected void GetScaleProperty()
		{
			// Index 1 is the same scale index that SetScaleProperty and ClearScaleProperty use
			// here.
			Chart.GetLimitPrice(1, ref mMinLimit, ref mMaxLimit);
			Chart.GetMinPrice(1, out mMinPrice);
			Chart.GetMaxPrice(1, out mMaxPrice);
			Chart.GetChartGridUnit(1, out mScalePitch );
		}

		protected override string getLastRecvDate(int dd)
		{
			// Outside mode 0 the integer date is formatted directly; for example, 20240105 gives
			// "2024/01/05".
			if( this.Chart.DisplayMode == 0 )	// 標準
				return base.getLastRecvDate(dd) ;
			else
				return dd.ToString("0000/00/00") ;
		}
		protected override bool ChangedContractMonth()		// 2009/04/14 日足でのサーバーからのデータ受信終了時呼出関数群追加
		{
			// Rebuilding reloads the month list and the chart, and the method always reports
			// success.
			InitializeLifeBarChart();
			return true ;
		}
		//	色コードをBGR配列に変更～
		private int GetBGR(System.Drawing.Color wColor)
		{
			int wRet = 0;
			// Blue goes in the high byte; for example, R=255, G=128, B=0 gives 128*256+255 =
			// 33023.
			wRet = (wColor.B * 65536) + (wColor.G *256) + wColor.R;
			return wRet;
		}

		protected override string getNowSettingString(bool useSpan)	// 090220
		{
			string wRet = "";
			int iDate, iTime, iCntMon1, iCntMon2 ;
			double iStartPrice, nHighPrice, nLowPrice, nEndPrice ;
			bool bReferenceBarFixFlag ;
			// Only the two span months are used, and with useSpan false the result is empty; for
			// example, 202404 formats as "2024年04月".
			Chart.GetFourPriceValue(out iDate, out iTime, out iStartPrice, out nHighPrice, out nLowPrice, out nEndPrice, out bReferenceBarFixFlag, out iCntMon1, out iCntMon2) ;
			DPfChartLifeBarFormStatus status =  (DPfChartLifeBarFormStatus) FormStatus ;	// 親が生成した状態オブジェクト

			if(useSpan) wRet = wRet + iCntMon1.ToString("0000年00月") + "～" + iCntMon2.ToString("0000年00月") ;
			return wRet ;
		}

		/// <summary>
		/// Both colour overrides are empty, so switching colour modes leaves the life-bar colours
		/// as they are.
		/// </summary>
		protected override void setChartColorMonochrome()
		{
		}
		protected override void setChartColorReturn()
		{
		}

		/// <summary>
		/// 最終行の文言取得関数
		/// </summary>
		/// <returns>最終行文字列 max 100文字</returns>
		protected override string getNowPriceString()
		{
			string wRet ;
			int iDate, iTime, iCntMon1, iCntMon2 ;
			double iStartPrice, nHighPrice, nLowPrice, nEndPrice ;
			bool bReferenceBarFixFlag;

			// In P/L mode the text comes from GetPLTextData, and the chart's four-price values are
			// not read.
			if(this.PLFlg)	// Add-PAT ADD-START
			{
				wRet = this.GetPLTextData(ColFormat.Data  )
					 + "   始:" + this.GetPLTextData(ColFormat.Opening)
					 + "  高:" + this.GetPLTextData(ColFormat.Highest)
					 + "  安:" + this.GetPLTextData(ColFormat.Lowest)
					 + "  終:" + this.GetPLTextData(ColFormat.Saishin);
				return wRet;
			}else{	// Add-PAT ADD-END
				Chart.GetFourPriceValue(out iDate, out iTime, out iStartPrice, out nHighPrice, out nLowPrice, out nEndPrice, out bReferenceBarFixFlag, out iCntMon1, out iCntMon2) ;
				// Prices use the default ToString, so the number of decimals follows each value
				// rather than PlacesOfDecimals.
				wRet = iDate.ToString("0000/00/00") + "   始:" + iStartPrice.ToString() + "  高:" + nHighPrice.ToString() + "  安:" + nLowPrice.ToString() + "  終:" + nEndPrice.ToString() ;
				return wRet ;
			}
		}
	}
}
