/*
 * Reads the chart stock list from the chart database and updates or deletes per-stock rows inside
 * one transaction. GetDLCStockList is self-contained: it opens its own connection, returns an
 * ArrayList of mdbBuf, and returns null on a missing connection or any exception. The update and
 * delete methods share mConn and mTrans, so ChartDBBeginTran must be called first and
 * ChartDBCommit or ChartDBRollback last to finish and close the connection.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Data;

using Dorriren.Core;

namespace Dorriren.Profit
{
  /// <summary>
  /// DDLStockListMaker の概要の説明です。
  /// </summary>
  public class DDLStockListMaker
  {

    #region 変数宣言
    private OleDbConnection mConn = null;
    private OleDbTransaction mTrans = null; // トランザクション

    /// <summary>
    /// Each entry holds one row's stock_code and download_flag; a NULL column leaves its default
    /// "".
    /// </summary>
    public class mdbBuf
    {
      public string stockCode = "";
      public string Dl_flag = "";

      /// <summary>
      /// The item's text form is its stock code alone.
      /// </summary>
      public override string ToString()
      {
        return stockCode;
      }
    }

    #endregion

    public DDLStockListMaker()
    {
    }

    #region DLCのチャート用銘柄マスタ取得

    public ArrayList GetDLCStockList()
    {
      ArrayList liststr;
      OleDbConnection conn;

      try
      {
        //接続
        conn = DSystemStatus.Instance.ADOConnectChartMDB();
        if (conn == null)
          return null;

        var cmd = conn.CreateCommand();
        // Selects only rows with chart_flag '1' whose delete_time is NULL or 0.
        cmd.CommandText = "Select ST.stock_code,ST.download_flag "
                        + "From STOCK_M AS ST " 
                        + " Where ST.chart_flag = '1' "
                        + "   And (ST.delete_time Is null Or ST.delete_time = 0) ";
        OleDbDataReader dr = cmd.ExecuteReader();

        liststr = new ArrayList();

        while (dr.Read())
        {
          var buf = new mdbBuf();

          if (!dr.IsDBNull(0)) buf.stockCode = dr.GetString(0);          //銘柄コード
          if (!dr.IsDBNull(1)) buf.Dl_flag = dr.GetString(1);            //データダウンロード

          liststr.Add(buf);
        }
        dr.Close();
        conn.Close();
      }
      catch
      {
        // Any failure, including one during reading, yields null instead of a partial list.
        return null;
      }
      return liststr;
    }

    #endregion

    #region DLCへのデータを更新するため

    /// <summary>
    /// Starts the shared transaction that the update and delete methods enlist in.
    /// </summary>
    public void ChartDBBeginTran()
    {
      mConn = DSystemStatus.Instance.ADOConnectChartMDB();
      mTrans = mConn.BeginTransaction();
    }

    public bool DLStockUpdate(string DLflg, string stockCode)
    {
      // mConn is dereferenced before the try, so calling this before ChartDBBeginTran throws
      // rather than returning false.
      using (OleDbCommand cmd = mConn.CreateCommand())
      {
        cmd.Connection = mConn;
        cmd.Transaction = mTrans;

        try
        {
          cmd.CommandText = "Update STOCK_M Set download_flag = ? "
                          + "Where stock_code = ? ";
          // OleDb binds ? placeholders by position, so the order of the two AddWithValue calls
          // must match the SQL; a null argument is sent as "".
          cmd.Parameters.AddWithValue("@data_flag", DLflg ?? "");
          cmd.Parameters.AddWithValue("@stock_code", stockCode ?? "");
          int ret = cmd.ExecuteNonQuery();
          // Returns true even when no row matched, since the affected row count is not checked.
          return true;
        }
        catch (Exception)
        {
          return false;
        }
      }
    }
    
    public bool StockFour_PriceDel(string stockCode)
    {
      using (OleDbCommand cmd = mConn.CreateCommand())
      {
        cmd.Connection = mConn;
        cmd.Transaction = mTrans;

        try
        {
          cmd.CommandText = "delete from FOUR_PRICE Where stock_code = ? ";
          cmd.Parameters.AddWithValue("@stock_code", stockCode ?? "");
          int ret = cmd.ExecuteNonQuery();
          return true;
        }
        catch (Exception)
        {
          return false;
        }
      }
    }

    public bool StockInner_FactorDel(string stockCode)
    {
      using (OleDbCommand cmd = mConn.CreateCommand())
      {
        cmd.Connection = mConn;
        cmd.Transaction = mTrans;

        try
        {
          cmd.CommandText = "delete from INNER_FACTOR Where stock_code = ? ";
          cmd.Parameters.AddWithValue("@stock_code", stockCode ?? "");
          int ret = cmd.ExecuteNonQuery();
          return true;
        }
        catch (Exception)
        {
          return false;
        }
      }
    }

    public void ChartDBCommit()
    {
      // After one of Commit or Rollback closes the connection, the state is no longer Open, so a
      // later call to either does nothing.
      if (mConn != null && mConn.State == ConnectionState.Open)
      {
        mTrans.Commit();
        mConn.Close();
      }
    }

    public void ChartDBRollback()
    {
      if (mConn != null && mConn.State == ConnectionState.Open)
      {
        mTrans.Rollback();
        mConn.Close();
      }
    }

    #endregion

  }
}
