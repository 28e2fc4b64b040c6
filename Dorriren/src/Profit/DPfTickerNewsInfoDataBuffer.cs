/*
 * Keeps the ticker's news display switch and chosen genre in memory. It loads both from the
 * ESTABLISHMENT row with id 0 when constructed and writes both back each time SetNewsDisplayData
 * is called. Both columns hold text flags, where "0" means display on and the news genre, and
 * other values mean off or market conditions. GetNewsSearchCode chooses a search code for the
 * requested genre from the service type, then blanks it when the user's permission bits say so.
 */
using System;
using System.Text;

using System.Data;
using System.Data.OleDb;

using Dorriren.Core;

namespace Dorriren.Profit
{
    public class DPfTickerNewsInfoDataBuffer
    {
        // 【前回課題】
        //   N02-002改善で対応仕切れていなかったマジックナンバー

        // ★ニュースコード（親ウインドウにニュースの検索条件を知らせます）
        private const string NEWS_ALL_GENRE = "all_news";

        // ★ニュースコード（親ウインドウにニュースの検索条件を知らせます：PersonalServiceの場合）
        private const string NEWS_ALL_GENRE_PS = "all_news";

        // ★ニュースコード（親ウインドウにニュースの検索条件を知らせます：ExchangeServiceの場合）
        private const string NEWS_ALL_GENRE_FX = "all_news";

        // ★市況コード（親ウインドウに市況の検索条件を知らせます）
        private const string SHIKYO_ALL_CATEGORY = "all_sikyo";

        // ★市況コード（親ウインドウに市況の検索条件を知らせます：PersonalServiceの場合）
        private const string SHIKYO_ALL_CATEGORY_PS = "all_ps_sikyo";

        // ★市況コード（親ウインドウに市況の検索条件を知らせます：ExchangeServiceの場合）
        private const string SHIKYO_ALL_CATEGORY_FX = "forex";


        //--------------//
        // メンバ変数群 //
        //--------------//
        public bool NewsChoice
        {
            // Stays false unless the database row supplies "0" in ticker_news_disp_flag.
            get { return mNewsChoice; }
        }

        /// <summary>
        /// Holds NEWS, the enum's zero value, until the database row or SetNewsDisplayData sets it.
        /// </summary>
        public DPfTickerNewsInfoDataBuffer.NEWS_GENRE GenreChoice
        {
            get { return mGenreChoice; }
        }

        // ニュース表示スイッチ
        private bool mNewsChoice = false;

        // ジャンル
        private DPfTickerNewsInfoDataBuffer.NEWS_GENRE mGenreChoice;
        //----------------//
        // コンストラクタ //
        //----------------//
        public DPfTickerNewsInfoDataBuffer()
        {
            // DBから設定情報を取得
            bool res = this.GetNewsDisplayDataFromDBAccess();
        }

        //--------------//
        // publicメソッド //
        //--------------//
        /// <summary>
        /// ニュースの表示に使用されている設定情報をセットします
        /// <param>news ニュースの表示の真偽値</param>
        /// <param>genre ニュースのジャンル</param>
        /// </summary>
        public void SetNewsDisplayData(bool news, NEWS_GENRE genre)
        {
            // メモリにセット
            this.mNewsChoice = news;
            // Memory is updated before the database write, so the getters already return the new
            // values if that write throws.
            this.mGenreChoice = genre;

            // Databaseに設定（データは以下テーブルの限りなしTicker.Neesの所の一行の中にあります）
            //    ・テーブル（ESTABLISHMENT）
            //     ticker_news_disp_flag
            //     ニューススィッチ
            //     0:on  1:off
            //     ticker_news_type
            //     現在表示しているジャンルのindex（0がニュース、1が市況）
            SetNewsDisplayDataToDBAccess(news, genre);
        }

        /// <summary>
        /// ニュースコードを取得する
        /// <param>NEWS_GENRE ニュースジャンル</param>
        /// <retvalue string 選択されたジャンルの検索コードを返す（権限がない場合は空文字）</retvalue>
        /// </summary>
        public string GetNewsSearchCode(NEWS_GENRE genre)
        {
            // Default
            string newsCode = DPfTickerNewsInfoDataBuffer.NEWS_ALL_GENRE;
            // Every branch below assigns both codes again, so these initial values are never
            // returned as they are.
            string sikyoCode = DPfTickerNewsInfoDataBuffer.SHIKYO_ALL_CATEGORY;

            // サービス種別毎に順に切り替えてみた
            if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
            {
                // ExchangeServiceの場合は
                newsCode = DPfTickerNewsInfoDataBuffer.NEWS_ALL_GENRE;
                // Under the forex service the news code stays the same and only the
                // market-conditions code changes.
                sikyoCode = DPfTickerNewsInfoDataBuffer.SHIKYO_ALL_CATEGORY_FX;
            }
            else if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_PERSONAL)
            {
                // PersonalServiceの場合は
                newsCode = DPfTickerNewsInfoDataBuffer.NEWS_ALL_GENRE;
                sikyoCode = DPfTickerNewsInfoDataBuffer.SHIKYO_ALL_CATEGORY_PS;
            }
            else
            {
                // Default
                newsCode = DPfTickerNewsInfoDataBuffer.NEWS_ALL_GENRE;
                sikyoCode = DPfTickerNewsInfoDataBuffer.SHIKYO_ALL_CATEGORY;
            }

            // 権限情報に基づいてコード値を調整しています
            int user_level = ((DPfSystemStatus)DSystemStatus.Instance).UserLevel_1;
            // A set bit 7 of UserLevel_1 clears the news code. For example, user_level 128 gives
            // (128 & 128) >> 7 = 1, so the news code becomes "".
            if (((user_level & (1 << 7)) >> 7) == 1) // ★ニュース権限
            {
                // ニュース権限がない場合のニュースの検索条件
                newsCode = "";
            }
            // Bit 8 is checked on its own, apart from bit 7. For example, 256 blanks only the
            // market code and 384 blanks both codes.
            if (((user_level & (1 << 8)) >> 8) == 1) // ★市況権限
            {
                // 市況権限がない場合の市況の検索条件
                sikyoCode = "";
            }

            // 返却
            switch (genre)
            {
                case NEWS_GENRE.NEWS:
                    return newsCode;
                case NEWS_GENRE.SIKYOU:
                    return sikyoCode;
                // Any other value cast to NEWS_GENRE falls back to the news code.
                default:    // Default (NEWS)
                    return newsCode;
            }
        }

        /// <summary>
        /// ニュースを種別を表す
        /// </summary>
        public enum NEWS_GENRE
        {
            /// <summary>
            /// NEWS and SIKYOU line up with the "0" and "1" flags that are stored in
            /// ticker_news_type.
            /// </summary>
            NEWS = 0,
            SIKYOU = 1
        }

        /// <summary>
        /// ニュースの表示に使用されているジャンルをDBから設定情報をセットします
        /// <remarks>
        /// ★テーブル構成
        ///   テーブル名:ESTABLISHMENT
        ///   フィールド1: ticker_news_disp_flag
        ///   フィールド2: ticker_news_type
        /// </remarks>
        /// </summary>
        /// <param>なし</param>
        /// <returning>
        /// true:設定が正常に取得できました
        /// false:設定が正常に取得できない場合はfalseを返します
        /// </returning>
        private bool GetNewsDisplayDataFromDBAccess()
        {
            bool isExecSuccess = false;

            try
            {
                // If the connection comes back null, the method returns false at once and the
                // fields keep their defaults.
                using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
                {
                    if (conn == null)
                    {
                        return false;
                    }

                    // SQL文の作成
                    OleDbCommand cmd = conn.CreateCommand();
                    // Only the row with id 0 is read. If no such row exists, Read returns false,
                    // the fields stay unchanged and the method returns false.
                    cmd.CommandText = "Select EST.ticker_news_disp_flag, EST.ticker_news_type From ESTABLISHMENT as EST Where EST.id = 0 ";

                    // SELECT文の実行
                    using (OleDbDataReader rdr = cmd.ExecuteReader())
                    {
                        // 結果の取得
                        if (rdr.Read())
                        {
                            // A NULL column leaves the current field as it is, yet the read is
                            // still counted as a success.
                            if (!rdr.IsDBNull(0))
                            {
                                // ニューススイッチ
                                if (rdr.GetString(0).Trim() == "0") this.mNewsChoice = true; else this.mNewsChoice = false;
                            }

                            // Any trimmed value other than "0", such as "1", selects SIKYOU.
                            if (!rdr.IsDBNull(1))
                            {
                                // ニュースジャンル取得
                                if (rdr.GetString(1).Trim() == "0") this.mGenreChoice = NEWS_GENRE.NEWS; else this.mGenreChoice = NEWS_GENRE.SIKYOU;
                            }
                            // 処理成功
                            isExecSuccess = true;
                        }
                        rdr.Close();
                    }
                    conn.Close();
                }
            }
            catch (OleDbException ODBCexp)
            {
                // Only OleDbException is handled here; after ErrorExitSystem returns, the method
                // returns false. Any other exception reaches the constructor's caller.
                DSystemStatus.Instance.ErrorExitSystem(ODBCexp);
            }
            finally
            {
            }

            return isExecSuccess;
        }

        /// <summary>
        /// ニュースの表示に使用されている設定情報をDBにセットします
        /// <remarks>
        /// ★テーブル構成
        ///   テーブル名:ESTABLISHMENT
        ///   フィールド1: ticker_news_disp_flag
        ///   フィールド2: ticker_news_type
        /// </remarks>
        /// </summary>
        /// <param name="news">ニュース表示の真偽値 (true:'0', false:'1')</param>
        /// <param name="genre">ジャンル (news:'0', sikyou:'1')</param>
        private void SetNewsDisplayDataToDBAccess(bool news, DPfTickerNewsInfoDataBuffer.NEWS_GENRE genre)
        {
            // The executor is built on the connection and disposed by the using block when the
            // method ends.
            using (DDataBaseExecutor dbe = new DDataBaseExecutor(DSystemStatus.Instance.ADOConnectUserMDB()))
            {

                string newsDisp = "0";
                string newsType = "0";

                // The display flag is inverted: true is stored as "0" and false as "1", which
                // matches how GetNewsDisplayDataFromDBAccess reads it back.
                if (!news)
                {
                    newsDisp = "1";
                }
                if (genre == NEWS_GENRE.SIKYOU)
                {
                    newsType = "1";
                }

                // SQLの作成
                string sqlString = "";

                sqlString = "Select id, ticker_news_disp_flag From ESTABLISHMENT Where id = 0 ";
                // RecordCheck runs the SELECT for id 0 and decides between inserting and updating.
                // If it reports neither status, sqlString still holds the SELECT, and that is what
                // Execute runs.
                if (dbe.RecordCheck(sqlString) == DDataBaseExecutor.RECORD_STATUS.INSERT)
                {
                    sqlString = "";
                    // The row is created with id 0, the same key the read method queries, so a
                    // later load finds these values.
                    sqlString = "INSERT INTO ESTABLISHMENT "
                        + "( id, ticker_news_disp_flag, ticker_news_type ) VALUES "
                          + "( 0, '" + newsDisp + "', '" + newsType + "' ) ";
                }
                else if (dbe.RecordCheck(sqlString) == DDataBaseExecutor.RECORD_STATUS.UPDATE)
                {
                    sqlString = "";
                    // Both columns are rewritten together, so the row always carries the pair
                    // passed in together.
                    sqlString = "UPDATE ESTABLISHMENT SET ticker_news_disp_flag = '" + newsDisp + "', ticker_news_type = '" + newsType + "' "
                                    + "WHERE id = 0 ";
                }

                // SQLの実行
                dbe.Execute(sqlString);
                dbe.Close();
            }
        }
        
    }
}
