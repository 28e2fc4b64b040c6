/*
 * Handles the main window's arrow-key stock switching, the daily automatic chart download,
 * scheduled database compaction and the toolbar layout. GetDLSetting reads the ESTABLISHMENT row
 * with id 0 into uDLSetting, SetDLAutoTime turns its stored times into today's mDownDateTime and
 * mCompactDateTime, and AutoDL_TimerSet enables timerDL and timerCPT, whose ticks run AutoDLCheck
 * and AutoCptCheck. The two checks share mAutoMsging, so neither runs while the other's question
 * dialog is open. Both use NowDLing, a named-mutex probe, to avoid clashing with a running
 * download. On a DPfPLView, the arrow keys look up the neighbouring stock in STOCK_M through
 * GetNextStockCode and switch the view to it.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Dorriren.Core;
using System.Data.OleDb;

namespace Dorriren.Profit
{
	public partial class DPfMainView:DSubMenuView
	{
		#region 初期化
        /// <summary>
        /// キー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void FormKeyDown(Object sender, KeyEventArgs e)
        {
            // Alt combinations are ignored. Any other key is first offered to
            // DPfLayoutMakerNormal, and a LayoutNum above zero means the key maps to a layout,
            // which is then built. The arrow keys are still handled below, so one key press can do
            // both.
            if (e.Alt == false)
            {
                //キー操作によるレイアウト作成
                DPfLayoutMakerNormal keyLayoutMaker = new DPfLayoutMakerNormal(e.KeyCode);
                if (keyLayoutMaker.LayoutNum > 0) LayoutMake(keyLayoutMaker);

                // Up and Left go to the previous stock (lower number) and Down and Right to the
                // next. Up/Down follow trade_no within the same trade_code, and Left/Right follow
                // category_no within the same category. An empty stockCode means nothing was
                // found, and the view is left unchanged.
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        // Only a DPfPLView as the active MDI child reacts. For any other child,
                        // the arrow keys do nothing here.
                        if (this.ActiveMdiChild is DPfPLView)
                        {
                            GetNextStockCode(((DPfPLView)this.ActiveMdiChild).stockInfo, STOCK_UP, out mNextStock);
                            if (mNextStock.stockCode != "")
                                ((DPfPLView)this.ActiveMdiChild).BrandChange_Click(mNextStock.stockCode, mNextStock.stcokName, mNextStock.tradeType, mNextStock.unit);
                        }
                        break;
                    case Keys.Down:
                        if (this.ActiveMdiChild is DPfPLView)
                        {
                            GetNextStockCode(((DPfPLView)this.ActiveMdiChild).stockInfo, STOCK_DOWN, out mNextStock);
                            if (mNextStock.stockCode != "")
                                ((DPfPLView)this.ActiveMdiChild).BrandChange_Click(mNextStock.stockCode, mNextStock.stcokName, mNextStock.tradeType, mNextStock.unit);
                        }
                        break;
                    case Keys.Left:
                        if (this.ActiveMdiChild is DPfPLView)
                        {
                            GetNextStockCode(((DPfPLView)this.ActiveMdiChild).stockInfo, STOCK_LEFT, out mNextStock);
                            if (mNextStock.stockCode != "")
                                ((DPfPLView)this.ActiveMdiChild).BrandChange_Click(mNextStock.stockCode, mNextStock.stcokName, mNextStock.tradeType, mNextStock.unit);
                        }
                        break;
                    case Keys.Right:
                        if (this.ActiveMdiChild is DPfPLView)
                        {
                            GetNextStockCode(((DPfPLView)this.ActiveMdiChild).stockInfo, STOCK_RIGHT, out mNextStock);
                            if (mNextStock.stockCode != "")
                                ((DPfPLView)this.ActiveMdiChild).BrandChange_Click(mNextStock.stockCode, mNextStock.stcokName, mNextStock.tradeType, mNextStock.unit);
                        }
                        break;
                }

            }
        }

		/// <summary>
		/// Copies the ten download and compaction settings into uDLSetting and returns true only
		/// when the id 0 row exists. NULL text columns become empty strings and NULL times become
		/// DateTime.MinValue, so later checks against "1" simply fail. If no row is found,
		/// uDLSetting keeps its previous values. An OleDbException is passed to ErrorExitSystem and
		/// false is returned.
		/// </summary>
		public bool GetDLSetting()
		{
			bool restult=false;
			string sql="";

			sql+="Select ";
			sql+="chart_down_flag, ";
			sql+="chart_down_time, ";
			sql+="chart_down_notice_flag, ";
			sql+="chart_down_check_flag, ";
			sql+="chart_down_last_date, ";
			sql+="compact_flag, ";
			sql+="compact_time, ";
			sql+="compact_cycle, ";
			sql+="compact_notice_flag, ";
			sql+="compact_last_date ";
			sql+="From ESTABLISHMENT ";
			sql+="Where id = 0 ";

			try
			{
				using(OleDbConnection conn=DSetupMgr.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = sql;
					using(OleDbDataReader dr = cmd.ExecuteReader())
					{
						if(dr.Read()==true)
						{
							// The reader ordinals 0 to 9 follow the column order of the SELECT
							// above, so both must be changed together.
							this.uDLSetting.chart_down=dr.IsDBNull(0) ? "" : dr.GetString(0);
							this.uDLSetting.chart_downtime=dr.IsDBNull(1) ? DateTime.MinValue : dr.GetDateTime(1);
							this.uDLSetting.chart_notice=dr.IsDBNull(2) ? "" : dr.GetString(2);
							this.uDLSetting.chart_check=dr.IsDBNull(3) ? "" : dr.GetString(3);
							this.uDLSetting.chart_lastdate=dr.IsDBNull(4) ? DateTime.MinValue : dr.GetDateTime(4);
							this.uDLSetting.compact_flag=dr.IsDBNull(5) ? "" : dr.GetString(5);
							this.uDLSetting.compact_time=dr.IsDBNull(6) ? DateTime.MinValue : dr.GetDateTime(6);
							this.uDLSetting.compact_cycle=dr.IsDBNull(7) ? "" : dr.GetString(7);
							this.uDLSetting.compact_notice=dr.IsDBNull(8) ? "" : dr.GetString(8);
							this.uDLSetting.compact_lastdate=dr.IsDBNull(9) ? DateTime.MinValue : dr.GetDateTime(9);
							restult=true;
						}
						else
							restult=false;
						dr.Close();
					}
					conn.Close();
				}
			}
			catch(OleDbException oe)
			{
				DSetupMgr.Instance.ErrorExitSystem(oe);
				restult=false;
			}

			return restult;
		}

		/// <summary>
		/// Keeps only the time of day of each stored time and puts it on today's date, so the
		/// schedule repeats daily. For example, a chart_downtime holding 18:30:00 gives today at
		/// 18:30:00, and a NULL time read as DateTime.MinValue gives today at 00:00:00. The result
		/// depends on Convert.ToDateTime parsing the formatted "yyyy/MM/dd HH:mm:ss" text.
		/// </summary>
		private void SetDLAutoTime()
		{
			mDownDateTime = Convert.ToDateTime(DFormatDateTime.ToString(DateTime.Now, "yyyy/MM/dd") + " " + DFormatDateTime.ToString(uDLSetting.chart_downtime, "HH:mm:ss"));
			mCompactDateTime = Convert.ToDateTime(DFormatDateTime.ToString(DateTime.Now, "yyyy/MM/dd") + " " + DFormatDateTime.ToString(uDLSetting.compact_time, "HH:mm:ss"));
		}

		private void timerDL_Tick(object sender, EventArgs e)
		{
			AutoDLCheck();
		}

		private void timerCPT_Tick(object sender, EventArgs e)
		{
			AutoCptCheck();
		}

		/// <summary>
		/// Reloads the settings, rebuilds today's times and enables each timer whose flag is "1",
		/// clearing its cancel flag so the next tick runs the check. A timer whose flag is not "1"
		/// is not disabled here. If the settings row cannot be read, nothing changes.
		/// </summary>
		public void AutoDL_TimerSet()
		{
			if(GetDLSetting() == false)
				return;

			SetDLAutoTime();

			if(uDLSetting.chart_down == "1")
			{
				mAutoDLCancelFlag = false;
				timerDL.Enabled = true;
			}
			if(uDLSetting.compact_flag == "1")
			{
				mAutoCptCancelFlag = false;
				timerCPT.Enabled = true;
			}
		}

		/// <summary>
		/// Runs on each timerDL tick and starts the automatic download once the clock reaches the
		/// scheduled minute.
		/// </summary>
		private void AutoDLCheck()
		{
			// Once a run is cancelled or done, checks stay off until the date changes; the first
			// tick of a new day clears the flag, records the new date and rebuilds the scheduled
			// times for today.
			if(mAutoDLCancelFlag == true)
				if(mSaveDate.Date != DateTime.Today)
				{
					mAutoDLCancelFlag = false;
					mSaveDate = DateTime.Today;
					SetDLAutoTime();
				}
				else
					return;

			// While a question dialog from either automatic check is open, the tick does nothing.
			if(mAutoMsging == true)
				return;

			// While a download is already running, no scheduled start is made, and a later tick
			// checks again.
			if(NowDLing() == true)
				return;

			DialogResult myResult;

			// Times are compared to the minute by formatting both as yyyy/MM/dd HH:mm. Past the
			// scheduled minute, today's run is given up; for example, a first check at 18:31
			// against an 18:30 schedule sets the cancel flag. Within the minute the download
			// starts, and before it the tick does nothing.
			if(Convert.ToDateTime(DFormatDateTime.ToString(DateTime.Now, "yyyy/MM/dd HH:mm"))>Convert.ToDateTime(DFormatDateTime.ToString(mDownDateTime, "yyyy/MM/dd HH:mm")))
			{
				mAutoDLCancelFlag = true;
			}
			else if(DFormatDateTime.ToString(DateTime.Now, "yyyy/MM/dd HH:mm") == DFormatDateTime.ToString(mDownDateTime, "yyyy/MM/dd HH:mm"))
			{
				// With notice on, the user is asked first, and answering No sets the cancel flag
				// without starting anything.
				if(uDLSetting.chart_notice == "1")
				{
					// mAutoMsging is raised around the dialog so that the compaction check stays
					// out while it is shown.
					mAutoMsging = true;
				
					myResult = DSystemStatus.Instance.ShowMessage("ダウンロードを開始してよろしいですか？",
						DSetupMgr.Instance.AppName + " ダウンローダー", 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question);

					mAutoMsging = false;
					if(myResult == DialogResult.No)
					{
						mAutoDLCancelFlag = true;
						return;
					}
				}
				// The flag and date are set before launching, so later ticks in the same minute do
				// not start a second run.
				mAutoDLCancelFlag = true;
				mSaveDate = DateTime.Today;
				// Launches the downloader with the "-eda" argument and the automatic-start event
				// handle.
				if(StartDLexe("-eda", DOWNLOADER_AUTO_START_EVENT, mEventPtr_AutoDL))
				{
				}
			}
			return;
		}

		/// <summary>
		/// Runs on each timerCPT tick. On a scheduled day and minute it may ask the user, stores
		/// the login, launches compaction with "-eca" and exits the application.
		/// </summary>
		private void AutoCptCheck()
		{
			// As in the download check, but with its own date, mCptSaveDate, so each check rolls
			// over to a new day on its own.
			if(mAutoCptCancelFlag == true)
				if(mCptSaveDate.Date != DateTime.Today)
				{
					mAutoCptCancelFlag = false;
					mCptSaveDate = DateTime.Today;
				}
				else
					return;

			if(mAutoMsging == true)
				return;

			// mWainAutoCompact marks a compaction that came due while a download was running. When
			// it is set, the day and time checks are skipped, and compaction goes ahead on the
			// first tick where NowDLing reports no download.
			if(mWainAutoCompact == false)
			{
				// compact_cycle is either "D" plus a weekday digit or a day of the month. "D3"
				// matches Wednesdays through the switch below, which numbers Sunday 0 to Saturday
				// 6. "15" matches the 15th, and since that comparison is textual, the day is
				// written without a leading zero.
				if(uDLSetting.compact_cycle.Substring(0, 1) == "D")
				{
					int nDay = 0;

					System.DateTime d = DateTime.Now;
					switch ( d.DayOfWeek )
					{
						case DayOfWeek.Sunday: nDay = 0; break;                                  // 日曜日
						case DayOfWeek.Monday: nDay = 1; break;                                  // 月曜日
						case DayOfWeek.Tuesday: nDay = 2; break;                                 // 火曜日
						case DayOfWeek.Wednesday: nDay = 3; break;                               // 水曜日
						case DayOfWeek.Thursday: nDay = 4; break;                                // 木曜日
						case DayOfWeek.Friday: nDay = 5; break;                                  // 金曜日
						case DayOfWeek.Saturday: nDay = 6; break;                                // 土曜日
					}
					if(Convert.ToInt32(uDLSetting.compact_cycle.Substring(1, 1)) != nDay)
						return;
				}
				else
				{
					if(System.DateTime.Now.Day.ToString() != uDLSetting.compact_cycle)
						return;
				}

				// The scheduled time is rebuilt for today first, as the days between compaction days
				// return above. As with downloads, a tick after the scheduled minute gives up
				// compaction for today instead of running it late.
				SetDLAutoTime();
				if(Convert.ToDateTime(DFormatDateTime.ToString(DateTime.Now, "yyyy/MM/dd HH:mm"))>Convert.ToDateTime(DFormatDateTime.ToString(mCompactDateTime, "yyyy/MM/dd HH:mm")))
				{
					mAutoCptCancelFlag = true;
					return;
				}
				else if(DFormatDateTime.ToString(DateTime.Now, "yyyy/MM/dd HH:mm") == DFormatDateTime.ToString(mCompactDateTime, "yyyy/MM/dd HH:mm"))
				{
					// At the scheduled minute, a running download defers compaction through
					// mWainAutoCompact. Otherwise control falls through and compaction starts now.
					if(NowDLing() == true)
					{
						mWainAutoCompact = true;
						return;
					}
				}
				else
					return;
			}
			else
			{
				if(NowDLing() == true)
					return;
			}

			DialogResult myResult;

			// With notice on, the user is told the application must close. Answering No records
			// today's date and cancels compaction until the date changes.
			if(uDLSetting.compact_notice == "1")
			{
				mAutoMsging = true;

				myResult = DSystemStatus.Instance.ShowMessage("データベースの最適化を実行するには" + 
					Application.ProductName + "を終了する必要があります。\n\n" + 
					Application.ProductName + "を終了しますか？",
					Application.ProductName, 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Information);
				mAutoMsging = false;
				if(myResult == DialogResult.No)
				{
					mCptSaveDate = DateTime.Today;
					mAutoCptCancelFlag = true;
					return;
				}
			}

			// The timer stays off from here on, including when saving the login below fails, so no
			// later tick repeats this path.
			this.timerCPT.Enabled = false;

			// The current login is written to temp_id before exit. If that fails, compaction is
			// abandoned.
			if(SaveTempId() == false)
				return;
	
			mWainAutoCompact = false;

			// After the compaction run is launched with "-eca" and its event handle, the
			// application exits through Exit_Click(false), as the notice told the user.
			if(StartDLexe("-eca", COMPACT_AUTO_START_EVENT, mEventPtr_Auto_Cpt))
				this.Exit_Click(false);
		}




		/// <summary>
		/// Writes the current UserID and Password, joined by a comma, into temp_id of the
		/// ESTABLISHMENT row with id 0 through one positional ? parameter. Any exception shows a
		/// message and returns false. True is returned whenever the UPDATE runs without throwing,
		/// even if it changed no row.
		/// </summary>
		private bool SaveTempId()
		{
			string currentId = "null";
			string currentPw = "null";

			currentId = DSystemStatus.Instance.UserID;
			currentPw = DSystemStatus.Instance.Password;

			try
			{
				using(OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = "UPDATE ESTABLISHMENT SET temp_id = ? " +
						"WHERE id = 0";
					cmd.Parameters.AddWithValue("@temp_id", currentId + "," + currentPw);
					cmd.ExecuteNonQuery();
					conn.Close();
				}
			}
			catch			
			{
				MessageBox.Show("id/pwの一時保存失敗");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Probes the named mutex MUTEX_NAME_DOWNLOADING with a zero timeout, so it never blocks.
		/// If the mutex cannot be taken, someone else holds it and true is returned. If it is
		/// taken, it is released at once and false is returned, so the probe holds nothing
		/// afterwards.
		/// </summary>
		public bool NowDLing()
		{
			Mutex mutexDL = new Mutex(false, MUTEX_NAME_DOWNLOADING);
			bool bRet = mutexDL.WaitOne(0, false);

			if (bRet == false)
			{
				mutexDL.Close();
				return true;		
			}

			mutexDL.ReleaseMutex();
			mutexDL.Close();
			return false;
		}

        /// <summary>
        /// Fills nextStock with the neighbouring stock, or leaves all four fields empty when no
        /// match exists or the current stock lacks a code. TOP 1 with a strict bound gives the
        /// nearest neighbour: desc order for Up/Left, asc for Down/Right. If none exists, a second
        /// query without the bound wraps around. For example, Down on the highest trade_no returns
        /// the lowest trade_no with the same trade_code. Rows with delete_time set are skipped.
        /// </summary>
        private void GetNextStockCode(DPLView.StockInfo info, string btnType, out NextStockBuf nextStock)
        {
            string strCriterion = "";
            string strOrder = "";
            string strSql = "";

            nextStock.stcokName = "";
            nextStock.stockCode = "";
            nextStock.tradeType = "";
            nextStock.unit = "";

            // Both codes are required, even though each direction's query uses only one of them.
            if (info.tradeCode == "" || info.stockCategoryCode == "")
            {
                return;
            }

            switch (btnType)
            {
                case STOCK_UP:
                    {
                        strCriterion = " < ";
                        strOrder = "desc ";
                        break;
                    }
                case STOCK_LEFT:
                    {
                        strCriterion = " < ";
                        strOrder = "desc ";
                        break;
                    }
                case STOCK_DOWN:
                    {
                        strCriterion = " > ";
                        strOrder = "asc ";
                        break;
                    }
                case STOCK_RIGHT:
                    {
                        strCriterion = " > ";
                        strOrder = "asc ";
                        break;
                    }
                default:
                    break;
            }

            try
            {
                using (OleDbConnection con = DSystemStatus.Instance.ADOConnectUserMDB())
                {
                    OleDbCommand command = con.CreateCommand();

                    //まず、検索条件に合うデータを取得する。
                    strSql = "";
                    strSql = "SELECT TOP 1 stock_code, stock_name, trade_type, unit";
                    strSql += " FROM STOCK_M ";
                    strSql += " WHERE ";

                    if (btnType == STOCK_UP || btnType == STOCK_DOWN)
                    {
                        strSql += "trade_code = ? ";
                        // The number bound goes into the SQL text, and the code is bound to the
                        // single ? placeholder, which OleDb matches by position.
                        strSql += " and trade_no " + strCriterion + info.tradeNo;
                        strSql += " and delete_time is null ";
                        strSql += " ORDER BY trade_no " + strOrder + "";
                        command.Parameters.AddWithValue("@trade_code", info.tradeCode ?? "");
                    }
                    else
                    {
                        strSql += "category_code = ? ";
                        strSql += " and category_no " + strCriterion + info.stockCategoryNo;
                        strSql += " and delete_time is null ";
                        strSql += " ORDER BY category_no " + strOrder + "";
                        command.Parameters.AddWithValue("@category_code", info.stockCategoryCode ?? "");
                    }
                
                    command.CommandText = strSql;
                    using (OleDbDataReader myReader = command.ExecuteReader())
                    {
                        // With no neighbour in that direction, the first reader is closed before
                        // the command runs again on the same connection. The parameters are
                        // cleared so that only the new placeholder is bound.
                        if (myReader.Read() == false)
                        {
                            //閉じる
                            myReader.Close();

                            strSql = "";
                            strSql = "SELECT TOP 1 stock_code, stock_name, trade_type, unit";
                            strSql += " FROM STOCK_M ";
                            strSql += " WHERE ";

                            command.Parameters.Clear();
                            if (btnType == STOCK_UP || btnType == STOCK_DOWN)
                            {
                                strSql += "trade_code = ? ";
                                strSql += " and delete_time is null ";
                                strSql += " ORDER BY trade_no " + strOrder + "";
                                command.Parameters.AddWithValue("@trade_code", info.tradeCode ?? "");
                            }
                            else
                            {
                                strSql += "category_code = ? ";
                                strSql += " and delete_time is null ";
                                strSql += " ORDER BY category_no " + strOrder + "";
                                command.Parameters.AddWithValue("@category_code", info.stockCategoryCode ?? "");
                            }
                            command.CommandText = strSql;
                            
                            using (OleDbDataReader myReader2 = command.ExecuteReader())
                            {
                                if (myReader2.Read() == true)
                                {
                                    if (!myReader2.IsDBNull(0))	nextStock.stockCode = myReader2.GetString(0);
                                    if (!myReader2.IsDBNull(1)) nextStock.stcokName = myReader2.GetString(1);
                                    if (!myReader2.IsDBNull(2)) nextStock.tradeType = myReader2.GetString(2);
                                    if (!myReader2.IsDBNull(3)) nextStock.unit = myReader2.GetString(3);
                                }

                                myReader2.Close();
                            }                      
                   
                        }
                        else
                        {
                            if (!myReader.IsDBNull(0)) nextStock.stockCode = myReader.GetString(0);
                            if (!myReader.IsDBNull(1)) nextStock.stcokName = myReader.GetString(1);
                            if (!myReader.IsDBNull(2)) nextStock.tradeType = myReader.GetString(2);
                            if (!myReader.IsDBNull(3)) nextStock.unit = myReader.GetString(3);

                            myReader.Close();
                        }                                      
                    }

                    con.Close();
                }
            }
            catch (OleDbException oe)
            {
                // A database error is handed to ErrorExitSystem, and the method returns with
                // whatever nextStock holds.
                DSystemStatus.Instance.ErrorExitSystem(oe);
            }
        }

        /// <summary>
        /// ツールバー表示
        /// </summary>
        /// <param name="status">表示状態 1=大/2=小/0=なし</param>
        public void ShowToolBar(string status)
        {
            // "1" selects the large image list, or its forex variant under the forex service, and
            // "2" selects the small list. Either one shows the toolbar, checks the matching menu
            // item and calls ActivateChildChk for the active child. Any other value hides the
            // toolbar and unchecks both menu items.
            if (status == "1")
            {
                if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
                    this.tlBarMain.ImageList = this.imgLstMain_L_Fx;
                else
                    this.tlBarMain.ImageList = this.imgLstMain_L;

                this.tlBarMain.Visible = true;
                this.mMenuToolbar_big.Checked = true;
                ActivateChildChk((DView)this.ActiveMdiChild);
            }
            else if (status == "2")
            {
                this.tlBarMain.ImageList = this.imgLstMain_S;
                this.tlBarMain.Visible = true;
                this.mMenuToolbar_small.Checked = true;
                ActivateChildChk((DView)this.ActiveMdiChild);
            }
            else
            {
                this.mMenuToolbar_big.Checked = false;
                this.mMenuToolbar_small.Checked = false;
                this.tlBarMain.Visible = false;
            }

            // The button setup runs whatever the status, so tooltips are set even while the
            // toolbar is hidden. The forex service hides tlSep6 and the four display buttons that
            // follow it. When TradeKinou is set, it also hides the four navigation buttons and
            // tlSep7. Other services hide tlSep7 and the three chart buttons and use different
            // tooltip texts for the navigation buttons.
            if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
            {

                this.tlSep6.Visible = false;
                this.tlBtnFourPrice.Visible = false;
                this.tlBtnSaya.Visible = false;
                this.tlBtnVolume.Visible = false;
                this.tlBtnMatchV.Visible = false;

                //□□□□出力系ツール
                this.tlBtnPrint.ToolTipText = "印刷";
                this.tlBtnPreview.ToolTipText = "印刷ﾌﾟﾚﾋﾞｭｰ";
                this.tlBtnPEntry.ToolTipText = "登録印刷";
                this.tlBtnCopy.ToolTipText = "コピー";

                //□□□□表示系ツール
                this.tlBtnFont.ToolTipText = "フォント設定";
                this.tlBtnFontL.ToolTipText = "フォント大";
                this.tlBtnFontS.ToolTipText = "フォント小";

                //□□□□データ関連系ツール
                this.tlBtnCalendar.ToolTipText = "カレンダー";
                this.tlBtnPreData.ToolTipText = "前日";
                this.tlBtnNextData.ToolTipText = "翌日";
                this.tlBtnLastData.ToolTipText = "最新";

                if (((DPfSystemStatus)DSystemStatus.Instance).TradeKinou == true)
                {
                    this.tlBtnSPre.Visible = false;
                    this.tlBtnSNext.Visible = false;
                    this.tlBtnOPre.Visible = false;
                    this.tlBtnONext.Visible = false;
                    this.tlSep7.Visible = false;
                }
                else
                {
                    //□□□□同一市場内銘柄系ツール
                    this.tlBtnSPre.ToolTipText = "同分類前";
                    this.tlBtnSNext.ToolTipText = "同分類次";
                    //□□□□他市場同一銘柄系ツール
                    this.tlBtnOPre.ToolTipText = "同銘柄前";
                    this.tlBtnONext.ToolTipText = "同銘柄次";
                }

                //□□□□表示切替系ツール
                this.tlBtnChart.ToolTipText = "チャート";
                this.tlBtnUnC.ToolTipText = "非時系列";
                this.tlBtnSayaC.ToolTipText = "サヤチャート";

                //□□□□カスタムボタン系ツール
                this.tlBtnCBSetting.ToolTipText = "カスタマイズボタン設定";
                this.tlBtnCB1.ToolTipText = "カスタマイズ１";
                this.tlBtnCB2.ToolTipText = "カスタマイズ２";
                this.tlBtnCB3.ToolTipText = "カスタマイズ３";
                this.tlBtnCB4.ToolTipText = "カスタマイズ４";
                this.tlBtnCB5.ToolTipText = "カスタマイズ５";
            }
            else
            {
                this.tlSep7.Visible = false;
                this.tlBtnChart.Visible = false;
                this.tlBtnUnC.Visible = false;
                this.tlBtnSayaC.Visible = false;

                //□□□□出力系ツール
                this.tlBtnPrint.ToolTipText = "印刷";
                this.tlBtnPreview.ToolTipText = "印刷ﾌﾟﾚﾋﾞｭｰ";
                this.tlBtnPEntry.ToolTipText = "登録印刷";
                this.tlBtnCopy.ToolTipText = "コピー";

                //□□□□表示系ツール
                this.tlBtnFont.ToolTipText = "フォント設定";
                this.tlBtnFontL.ToolTipText = "フォント大";
                this.tlBtnFontS.ToolTipText = "フォント小";

                //□□□□データ関連系ツール
                this.tlBtnCalendar.ToolTipText = "カレンダー";
                this.tlBtnPreData.ToolTipText = "前日";
                this.tlBtnNextData.ToolTipText = "翌日";
                this.tlBtnLastData.ToolTipText = "最新";

                //□□□□同一市場内銘柄系ツール
                this.tlBtnSPre.ToolTipText = "同一取引所他銘柄前";
                this.tlBtnSNext.ToolTipText = "同一取引所他銘柄次";
                //□□□□他市場同一銘柄系ツール
                this.tlBtnOPre.ToolTipText = "他取引所同一銘柄前";
                this.tlBtnONext.ToolTipText = "他取引所同一銘柄次";

                //□□□□表示切替系ツール
                this.tlBtnFourPrice.ToolTipText = "４本値";
                this.tlBtnSaya.ToolTipText = "サヤ";
                this.tlBtnVolume.ToolTipText = "出来高";
                this.tlBtnMatchV.ToolTipText = "取組高";

                //□□□□カスタムボタン系ツール
                this.tlBtnCBSetting.ToolTipText = "カスタマイズボタン設定";
                this.tlBtnCB1.ToolTipText = "カスタマイズ１";
                this.tlBtnCB2.ToolTipText = "カスタマイズ２";
                this.tlBtnCB3.ToolTipText = "カスタマイズ３";
                this.tlBtnCB4.ToolTipText = "カスタマイズ４";
                this.tlBtnCB5.ToolTipText = "カスタマイズ５";
            }

            ShowTradeToolBar();
        }

        /// <summary>
        /// All nine trade buttons are hidden first. Only a forex service with TradeKinou set and
        /// GroupID equal to GROUP_ID_OKASUSER goes on to SetTradeToolBarAttribute, and every other
        /// case also hides tlSep8.
        /// </summary>
        private void ShowTradeToolBar()
        {
            this.tlBtnTrade1.Visible = false;
            this.tlBtnTrade2.Visible = false;
            this.tlBtnTrade3.Visible = false;
            this.tlBtnTrade4.Visible = false;
            this.tlBtnTrade5.Visible = false;
            this.tlBtnTrade6.Visible = false;
            this.tlBtnTrade7.Visible = false;
            this.tlBtnTrade8.Visible = false;
            this.tlBtnTrade9.Visible = false;

            if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX 
                 && ((DPfSystemStatus)DSystemStatus.Instance).TradeKinou == true
                 && ((DPfSystemStatus)DSystemStatus.Instance).GroupID == DPfMainView.GROUP_ID_OKASUSER)
            {
                SetTradeToolBarAttribute();
            }
            else
            {
                this.tlSep8.Visible = false;
            }
 
        }

        #endregion 初期化
    }
}
