/*
 * Holds the one certification flag that DDGCertificationCreator reads from a received buffer and
 * DDGCertificationModel copies into its event arguments.
 */
namespace Dorriren.Core {
    /// <summary>
    /// DG認証用データクラス
    /// </summary>
    public class DDGCertificationData : DData {

        /// <summary>
        /// 認証フラグ
        /// </summary>
        private bool mCertificationFlag;
        public bool CertificationFlag {
            get { return mCertificationFlag; }
            set { mCertificationFlag = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DDGCertificationData() {
        }       
    } 
}
