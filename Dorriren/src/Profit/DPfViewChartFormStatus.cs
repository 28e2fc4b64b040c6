/*
 * Holds the state for a view-chart window: a contract month, a start-price base value and a config
 * type looked up once from the stock master. The constructor sets the default size and position
 * and stores the given values. It then queries STOCK_M through ReSetProperty to fill the read-only
 * ConfigType. DoCreateView builds a DPfViewChartView from this object; that view reads SearchCode,
 * ConfigType and ContractMonth and writes Basetsu back.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Dorriren.Core;
using System.Data.OleDb;

namespace Dorriren.Profit
{
    /// <summary>
    /// PF ビューチャート用画面状態クラス
    /// </summary>
    public class DPfViewChartFormStatus : DFormStatus
    {
        private string mContractMonth;  // 限月
        /// <summary>
        /// DPfViewChartView's constructor overwrites this with the bit mask it computes, so the
        /// constructor argument is only the starting value.
        /// </summary>
        private short mBasetsu = 0;
        /// <summary>
        /// Starts empty and stays empty if the stock lookup finds no row or fails; there is no
        /// setter, so only ReSetProperty fills it.
        /// </summary>
        private string mConfigType = "";

        public override DConstFormStatus.ID FormStatusID
        {
            get { return DConstFormStatus.ID.PROFIT_VIEW_CHART; }
        }
        public string ContractMonth
        {
            get { return mContractMonth; }
            set { mContractMonth = value; }
        }
        public string ConfigType
        {
            get { return mConfigType; }
        }
        public Int16 Basetsu
        {
            get { return mBasetsu; }
            set { mBasetsu = value; }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="searchCode">検索コード</param>
        /// <param name="menuName">メニュー名称</param>
        /// <param name="contractMonth">当限</param>
        /// <param name="basetsu">始値基点</param>
        /// <param name="diType">DI連動タイプ</param>
        public DPfViewChartFormStatus(string searchCode, string menuName, string contractMonth, Int16 basetsu
                                        , DConstFormStatus.DI_TYPE diType)
            : base(searchCode, menuName, diType, DConstFormStatus.VIEW_TYPE.OTHER, DConstFormStatus.CATEGORY.VIEWCHART)
        {
            this.Size = new System.Drawing.Size(250, 220);
            this.Location = new System.Drawing.Point(10, 10);
            this.mContractMonth = contractMonth;
            this.mBasetsu = basetsu;
            // The lookup's boolean result is ignored; on any failure mConfigType keeps the empty
            // string assigned at the start of ReSetProperty.
            this.ReSetProperty(searchCode, out this.mConfigType);
        }


        /// <summary>
        /// すでにオープンしているViewであれば、その参照を得る
        /// </summary>
        /// <param name="fstatus"></param>
        /// <returns></returns>
        public override bool EqualView(DFormStatus fcon)
        {
            // Matches on type alone, so any open view-chart status counts as the same view
            // whatever its search code or contract month.
            if (fcon is DPfViewChartFormStatus)
                return true;
            else
                return false;
        }

        protected override DView DoCreateView(Form mdiParent)
        {
            return new DPfViewChartView(this);
        }

        /// <summary>
        /// 銘柄情報のリセット
        /// </summary>
        /// <param name="stockCode"></param>
        /// <returns></returns>
        protected virtual bool ReSetProperty(string stockCode, out string configType)
        {
            // Assigned first so the out value is defined on every return path, including the
            // catch.
            configType = "";
            try
            {
                // 接続
                OleDbConnection cn = DSystemStatus.Instance.ADOConnectUserMDB();
                if (cn == null)
                    return false;

                // 銘柄マスタ検索
                OleDbCommand cmd = cn.CreateCommand();
                // Only stock rows with soubahyou_flag '1' and no delete time (null or 0) qualify;
                // a missing or filtered-out row makes the method return false.
                cmd.CommandText = "Select "
                                    + "ST.config_type "
                                    + "From "
                                    + "STOCK_M AS ST "
                                    + "Where "
                                    + "ST.soubahyou_flag = '1' "
                                    + " And (ST.delete_time Is null Or ST.delete_time = 0) "
                                    + " And ST.stock_code = ?";
                // OleDb binds ? placeholders by position, so the parameter name plays no part in
                // matching.
                cmd.Parameters.AddWithValue("@stock_code", stockCode);
                OleDbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // A NULL config_type still counts as a found row, so the method returns true
                    // with configType left empty.
                    if (!dr.IsDBNull(0))
                        configType = dr.GetString(0);
                    dr.Close();
                    cn.Close();
                    return true;
                }
                dr.Close();
                cn.Close();
                return false;

            }
            catch
            {
                return false;
            }
        }
    }
}
