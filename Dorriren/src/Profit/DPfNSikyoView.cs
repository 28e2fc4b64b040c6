/*
 * Drives a stock-news headline list. It loads the NEWS rows whose view_flag is '0' from the user
 * MDB into mDMDBNewsItem, rewrites that table from the list, and shows a selected item in a
 * MARKET_BODY view of type OTHER, reusing an existing one when found. GetNewBody and GetOldBody
 * set the direction flag mFlagFowRev and query the news-code group in ascending or descending
 * order. They then fix both the current and the saved index with GetNextNewsCodeIndex and call
 * RequestStart. CheckNextBack later steps round the group until it gets back to the saved index;
 * at that point it warns that there is no more data and reverses the direction. The user font
 * always flows from this view's status to the body view's status.
 */
namespace Dorriren.Profit
{
    using Core;
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// nikkei 株式ニュースビュー
    /// </summary>
    public class DPfNSikyoView : DPfNewsView, IFontable_v
    {
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="fstatus">画面ステータス（DPfNSikyoFormStatus）</param>
    public DPfNSikyoView(DFormStatus fstatus) : base(fstatus)
    {
    }

    /// <summary>
    /// 次へ
    /// </summary>
    protected override void CheckNextBack()
    {
        // The group is empty when GetNewsCodeGroup failed or found fewer than two rows.
        if (mNewsCodeGroup.Count <= 0)
        {
            // The warning matches the direction just tried, and then the flag flips so the next
            // attempt goes the other way. For example, with the flag true the user sees the "no
            // newer data" warning and the flag becomes false.
            if (mFlagFowRev)
            {
                MessageBox.Show(this, this.Text + ":\nこれ以上新しいデータはありません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mFlagFowRev = false;
            }
            else
            {
                MessageBox.Show(this, this.Text + ":\nこれ以上古いデータはありません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mFlagFowRev = true;
            }

            // ボディビューを選択する
            DViewContainer viewCon = DViewContainer.Instance;
            // Every MARKET_BODY view that is not hidden is re-activated. The cast requires each
            // such view to be a DPfNSikyoBodyView, otherwise it throws InvalidCastException.
            foreach (DView viewRef in viewCon)
            {
                if (viewRef.FormStatus.Category != DConstFormStatus.CATEGORY.MARKET_BODY) continue;
                if (viewRef.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) continue;

                DPfNSikyoBodyView bview = (DPfNSikyoBodyView)viewRef;
                bview.BodyActivate();
            }
        }
        else
        {
            // The index advances and wraps around: with a group of 3, index 2 becomes 0.
            if (mNewsCodeGroupIndex < mNewsCodeGroup.Count - 1)
                mNewsCodeGroupIndex++;
            else
                mNewsCodeGroupIndex = 0;

            // Coming back to the index saved by GetNewBody or GetOldBody means every code in the
            // group has been visited once. For example, with 3 codes and a saved index of 1, the
            // sequence is 2, 0, and then the stop at 1.
            if (mNewsCodeGroupIndex == mNewsCodeGroupIndexSave)
            {
                if (mFlagFowRev)
                {
                    MessageBox.Show(this, this.Text + ":\nこれ以上新しいデータはありません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    mFlagFowRev = false;
                }
                else
                {
                    MessageBox.Show(this, this.Text + ":\nこれ以上古いデータはありません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    mFlagFowRev = true;
                }

                // ボディビューを選択する
                DViewContainer viewCon = DViewContainer.Instance;
                foreach (DView viewRef in viewCon)
                {
                    if (viewRef.FormStatus.Category != DConstFormStatus.CATEGORY.MARKET_BODY) continue;
                    if (viewRef.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) continue;

                    DPfNSikyoBodyView bview = (DPfNSikyoBodyView)viewRef;
                    bview.BodyActivate();
                }
            }
            else
            {
                // The request goes out for the next code in the group with mFlagBody set.
                mNewsCode = (string)mNewsCodeGroup[mNewsCodeGroupIndex];
                mFlagBody = true;
                RequestStart();
            }
        }
    }

    /// <summary>
    /// 既読情報をチェックして設定する
    /// </summary>
    /// <param name="newsCode">ひとつ前のニュースコード</param>
    /// <param name="newsDate">ひとつ前のニュース時刻</param>
    protected override void CheckReaded(string newsCode, DateTime newsDate)
    {
        // スプレッドと比較
        for (int row = 1; row <= mSprHead.MaxRows; row++)
        {
            // Rows run from 1 to MaxRows. The code in column 8 and the date in column 9 are
            // compared after trimming.
            mSprHead.Row = row;
            mSprHead.Col = 8;
            if (mSprHead.Text.Trim() == newsCode)
            {
                mSprHead.Col = 9;
                // Both dates are compared as yyyyMMdd text, so the time of day is ignored.
                string yyyymmdd = DFormatDateTime.ToString(newsDate, "yyyyMMdd");
                if (mSprHead.Text.Trim() == yyyymmdd)
                {
                    mSprHead.Col = 4;
                    // Only the first row with a matching code and date is marked: column 4 becomes
                    // READED, the row is recoloured, the group index is reset to 0 and the loop
                    // stops.
                    mSprHead.Text = "READED";
                    ReColor(mSetClrNews, mSprHead.Row);

                    mNewsCodeGroupIndex = 0;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 新しいニュースコードグループを作り出す
    /// </summary>
    protected bool GetNewsCodeGroup()
    {
        try
        {
            // ADOで新しいニュースコードグループを取得する
            OleDbConnection sqlCon = DSystemStatus.Instance.ADOConnectUserMDB();
            // The self-join on news_gcode returns every code in the same group as mNewsCode,
            // including that code itself, sorted by order_num.
            OleDbCommand sqlCmd = sqlCon.CreateCommand();

            // ニュースコードグループの指定
            sqlCmd.CommandText =
                "SELECT b.news_code AS news_code " +
                "FROM NEWS_GROUP_M AS a INNER JOIN NEWS_GROUP_M AS b " +
                "ON a.news_gcode = b.news_gcode " +
                "WHERE a.news_code=? " +
                "ORDER BY b.order_num";
            // OLE DB binds "?" parameters by position, so the name here is only a label. A null
            // mNewsCode is bound as an empty string.
            sqlCmd.Parameters.AddWithValue("news_code", mNewsCode ?? "");

            // 次へ の場合
            if (mFlagFowRev == false)
                sqlCmd.CommandText += " DESC";

            // When moving backward (mFlagFowRev false), " DESC" has already been appended to the
            // ORDER BY, so the group comes back in reverse order.
            OleDbDataReader sqlDr = sqlCmd.ExecuteReader();

            // ニュースコードグループのクリア
            mNewsCodeGroup.Clear();

            int r = 0;
            // r counts every row read, including rows with a null code that are not added, so r
            // can be larger than mNewsCodeGroup.Count.
            for (; sqlDr.Read(); r++)
            {
                // ニュースコード
                if (!sqlDr.IsDBNull(0))
                    mNewsCodeGroup.Add(sqlDr.GetString(0).Trim());
            }

            // クローズ
            sqlDr.Close();
            sqlCon.Close();

            // 1つしかないなら、新しいニュースコードグループ取得は継続しない
            if (r < 2)
            {
                // With fewer than two rows the group is emptied and false is returned. The callers
                // then shift NewsDate by a day instead, and CheckNextBack sees an empty group.
                mNewsCodeGroup.Clear();
                return false;
            }
            // まだあるならOKを返す
            return true;
        }
        catch
        {
            // Any exception, including a failed connection or query, ends up here. The message box
            // has no owner window.
            MessageBox.Show("DBエラー:\nニュースコードグループの取得に失敗しました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }

    /// <summary>
    /// ニュースアイテムリストをDBから作る
    /// </summary>
    protected override bool NewsItemCreate(DateTime time)
    {
        // ADOで新しいニュースを取得する
        try
        {
            OleDbConnection sqlCon = DSystemStatus.Instance.ADOConnectUserMDB();
            if (sqlCon == null)
            {
                MessageBox.Show("DBエラー [NewsItemCreate]:\nDB接続に失敗しました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            OleDbCommand sqlCmd = sqlCon.CreateCommand();
            // Reads only news_code and occur_time from rows whose view_flag is '0'.
            sqlCmd.CommandText = "SELECT news_code, occur_time FROM NEWS WHERE view_flag='0'";
            OleDbDataReader sqlDr = sqlCmd.ExecuteReader();

            // The list is rebuilt from scratch on every call.
            mDMDBNewsItem.Clear();
            while (sqlDr.Read())
            {
                // If a column is null its default stays: an empty code, or DateTime.MinValue for
                // the time.
                string newsCode = "";
                DateTime newsTime = new DateTime();

                // ニュースコード
                if (!sqlDr.IsDBNull(0))
                    newsCode = sqlDr.GetString(0).Trim();

                // ニュース時刻
                if (!sqlDr.IsDBNull(1))
                    newsTime = sqlDr.GetDateTime(1);

                // MDB内ニュースアイテムにセット
                DMDBNewsItem mdbnewsItem = new DMDBNewsItem(newsCode, newsTime, 0);

                mDMDBNewsItem.Add(mdbnewsItem);
            }
            // クローズ
            sqlDr.Close();
            sqlCon.Close();
        }
        catch
        {
            // Any exception returns false without a message, unlike the failed-connection branch
            // above.
            return false;
        }

        return true;
    }

    /// <summary>
    /// ニュースアイテムリストでMDBを更新する
    /// </summary>
    protected override void NewsItemUpdateMDB()
    {
        // A hidden instance never writes to the MDB.
        if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) return;

        // MDB更新
        using (DDataBaseExecutor dba = new DDataBaseExecutor(
            DSystemStatus.Instance.ADOConnectUserMDB()))
        {
            // The delete and all the inserts below run in one transaction and are committed
            // together at the end of the loop.
            dba.BeginTransaction();
            dba.Execute("DELETE FROM NEWS WHERE view_flag='0'");

            foreach (DPfNewsView.DMDBNewsItem mdbnewsItem in mDMDBNewsItem)
            {
                // Items whose time is earlier than mDateList[4] are not inserted again, so they
                // are gone from NEWS once the transaction commits.
                if (mdbnewsItem.NTime < mDateList[4])
                    continue;

                // The code is escaped with QuoteLiteral. The time is formatted as yyyy/MM/dd
                // HH:mm:ss and converted inside the SQL by Cdate.
                string sqlstr =
                    "INSERT INTO NEWS (news_code, occur_time, view_flag) " +
                    "VALUES ('" + QuoteLiteral(mdbnewsItem.NCode) + "', Cdate('" + DFormatDateTime.ToString(mdbnewsItem.NTime, "yyyy/MM/dd HH:mm:ss") + "'),0)";

                dba.Execute(sqlstr);
            }

            dba.Commit();
        }
    }

    /// <summary>
    /// SQL文字列リテラル内の引用符をエスケープする
    /// </summary>
    private static string QuoteLiteral(string value)
    {
        // Each single quote is doubled, so O'Neil becomes O''Neil, and null becomes an empty
        // string.
        return (value ?? "").Replace("'", "''");
    }

    /// <summary>
    /// レスポンスボディビューを呼び出す
    /// </summary>
    /// <param name="bodydetail">選択行のニュースボディ詳細</param>
    protected override void CallNewsBodyView(DNewsBodyModel.DNewsBodyDetail bodydetail)
    {
        // A hidden instance never opens or updates a body view.
        if (FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE) return;

        DViewContainer viewCon = DViewContainer.Instance;
        // Only the first MARKET_BODY view of type OTHER is reused: it gets this view's user font,
        // reloads the body and the method returns.
        foreach (DView view in viewCon)
        {
            if (view.FormStatus.Category != DConstFormStatus.CATEGORY.MARKET_BODY) continue;
            if (view.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.OTHER) continue;

            // 同じだったら呼び出し
            ((IFontable_fs)view.FormStatus).UserFont = ((IFontable_fs)FormStatus).UserFont;
            DPfNSikyoBodyView bview = (DPfNSikyoBodyView)view;
            bview.ReCallNewsBody(bodydetail);
            return;
        }

        // なかったら、新規生成
        if (msbvHW.Height != 0 && msbvHW.Width != 0)
        {
            // When sbvHW was set with a non-zero width and height, the new body status is given
            // that size; otherwise the constructor without a size is used.
            DPfNSikyoBodyFormStatus fconb = new DPfNSikyoBodyFormStatus(bodydetail.NewsCode, "",
                DConstFormStatus.DI_TYPE.SDI, DConstFormStatus.VIEW_TYPE.OTHER, bodydetail.NewsTime, msbvHW);

            ((IFontable_fs)fconb).UserFont = ((IFontable_fs)FormStatus).UserFont;
            // If CreateView returns null, nothing is shown.
            DView viewb = fconb.CreateView(this.MdiParent);
            if (viewb != null)
            {
                DPfNSikyoBodyView bview = (DPfNSikyoBodyView)viewb;
                bview.ReCallNewsBody(bodydetail);
                // The body is loaded before the view is shown.
                viewb.Show();
            }
        }
        else
        {
            DPfNSikyoBodyFormStatus fconb = new DPfNSikyoBodyFormStatus(bodydetail.NewsCode, "",
                DConstFormStatus.DI_TYPE.SDI, DConstFormStatus.VIEW_TYPE.OTHER, bodydetail.NewsTime);

            ((IFontable_fs)fconb).UserFont = ((IFontable_fs)FormStatus).UserFont;
            DView viewb = fconb.CreateView(this.MdiParent);
            if (viewb != null)
            {
                DPfNSikyoBodyView bview = (DPfNSikyoBodyView)viewb;
                bview.ReCallNewsBody(bodydetail);
                viewb.Show();
            }
        }
    }

    // msbvSize
    private Size msbvHW;

    /// <summary>
    /// nikkei ニュースボディビューサイズをセットする
    /// </summary>
    public Size sbvHW { set { msbvHW = value; } }

    /// <summary>
    /// 新しいボディを取る
    /// </summary>
    public override bool GetNewBody()
    {
        // An empty news code sends no request and returns false.
        if (mNewsCode == "") return false;

        // FlagFowRev
        mFlagFowRev = true;

        // mNewsGetType
        mNewsGetType = "5";

        // NewsCodeGroupが取れるか
        if (GetNewsCodeGroup())
        {
            // The current and saved indexes start out equal, and CheckNextBack stops when its
            // wrap-around brings it back to this saved index.
            mNewsCodeGroupIndex = mNewsCodeGroupIndexSave = GetNextNewsCodeIndex(mNewsCode);
            mNewsCode = (string)mNewsCodeGroup[mNewsCodeGroupIndex];
        }
        else
            NewsDate = NewsDate.AddDays(1);

        // ボディはいらない
        mFlagBody = true;

        // When there is no group, NewsDate moves one day forward instead. Either way, the request
        // is sent with mFlagBody set.
        RequestStart();
        return true;
    }

    /// <summary>
    /// ボディビューを閉じさせる
    /// </summary>
    public override void CloseBodyView()
    {
        // ボディビューが開かれていたら閉じる
        DViewContainer viewCon = DViewContainer.Instance;
        // Closes the first MARKET_BODY view of type OTHER and stops there.
        foreach (DView view in viewCon)
        {
            if (view.FormStatus.Category != DConstFormStatus.CATEGORY.MARKET_BODY) continue;
            if (view.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.OTHER) continue;

            // ビューフォームステートが
            // VIEW_TYPEが
            // HIDEではなく 検索コードが自分以外のもの
            if (view.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE &&
                this.FormStatus.SearchCode != view.FormStatus.SearchCode) continue;

            // 選択したビュー呼び出し
            DPfNSikyoBodyView bview = (DPfNSikyoBodyView)view;
            bview.Close();

            return;
        }
    }

    /// <summary>
    /// 旧いボディを取る
    /// </summary>
    public override bool GetOldBody()
    {
        if (mNewsCode == "") return false;

        // FlagFowRev
        mFlagFowRev = false;

        // mNewsGetType
        mNewsGetType = "3";

        // NewsCodeGroupが取れるか
        if (GetNewsCodeGroup())
        {
            // mNewsCodeGroupが取れた場合
            mNewsCodeGroupIndex = mNewsCodeGroupIndexSave = GetNextNewsCodeIndex(mNewsCode);
            mNewsCode = (string)mNewsCodeGroup[mNewsCodeGroupIndex];
        }
        else
            NewsDate = NewsDate.AddDays(-1);

        // ボディはいらない
        mFlagBody = true;

        // This mirrors GetNewBody, except that the direction flag is false, the group comes back
        // in descending order and the fallback moves NewsDate one day back.
        RequestStart();
        return true;
    }

    /// <summary>
    /// フォントを変更する
    /// </summary>
    public void FontChange()
    {
        // ボディビューフォント変更
        DPfNSikyoBodyView view = (DPfNSikyoBodyView)GetBodyView();
        // The body view first gets this view's user font copied into its status, and then runs its
        // own FontChange.
        if (view != null)
        {
            // フォントをセット
            ((IFontable_fs)view.FormStatus).UserFont = ((IFontable_fs)FormStatus).UserFont;

            // フォントチェンジ
            ((IFontable_v)view).FontChange();
        }

        // 株式ビューフォント変更
        mSprHead.ReDraw = false;

        // Redraw stays off from here until the end of the method, so the font, format and
        // column-width changes are all made before the spread is drawn again.
        mSprHead.BlockMode = true;

        FontSet(0, -1);
        FontSet(-1, -1);

        // After block mode ends, the spread is formatted with the user font when
        // DPfMainView.FontMode is set and with the base font otherwise, and then the column widths
        // are recalculated.
        mSprHead.BlockMode = false;

        // スプレッドフォント
        if (DPfMainView.FontMode)
            FontFormatSpread((Font)((IFontable_fs)FormStatus).UserFont);
        else
            FontFormatSpread((Font)((IFontable_fs)FormStatus).BaseFont);

        // ColWidth
        SetColWidth();

        // ReDraw
        mSprHead.ReDraw = true;
    }

    /// <summary>
    /// ボディビューを探して返す
    /// </summary>
    protected override DView GetBodyView()
    {
        // Uses the same filter as CloseBodyView and returns the first match, or null when there is
        // none.
        DViewContainer viewCon = DViewContainer.Instance;
        foreach (DView view in viewCon)
        {
            if (view.FormStatus.Category != DConstFormStatus.CATEGORY.MARKET_BODY) continue;
            if (view.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.OTHER) continue;

            // ビューフォームステートが
            // VIEW_TYPEが
            // HIDEではなく 検索コードが自分以外のもの
            if (view.FormStatus.ViewType == DConstFormStatus.VIEW_TYPE.HIDE &&
                this.FormStatus.SearchCode != view.FormStatus.SearchCode) continue;

            return (DView)view;
        }

        return null;
    }

    /// <summary>
    /// 制御クラスのフォントチェンジ
    /// </summary>
    protected override void CallFontChange()
    {
        // Routes the base class's font-change request to FontChange.
        FontChange();
    }

    /// <summary>
    /// 保存したニュースコードグループインデックス
    /// </summary>
    private int mNewsCodeGroupIndexSave;
}
}
