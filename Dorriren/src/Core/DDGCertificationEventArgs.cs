/*
 * Carries the certification flag to DGCertification handlers. The flag is set once in the
 * constructor and the property has no setter, so handlers cannot change it.
 */
using System;

namespace Dorriren.Core {
    /// <summary>
    /// DG認証イベント
    /// </summary>
    public class DDGCertificationEventArgs : EventArgs {

        /// <summary>
        /// 認証フラグ
        /// </summary>
        private bool mCertificationFlag;
        public bool CertificationFlag {
            get { return mCertificationFlag; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="flag">認証フラグ</param>
        public DDGCertificationEventArgs(bool flag) {
            try {
                mCertificationFlag = flag;
            } catch (System.FormatException) {
            }
        }
    }
}
