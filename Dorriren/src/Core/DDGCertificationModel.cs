/*
 * Turns received DDGCertificationData into a DGCertification event. ReceiveData ignores any other
 * data type; otherwise it clones the data, wraps its flag in DDGCertificationEventArgs and raises
 * the event. It reports the data as handled even when a FormatException is caught and swallowed.
 * RefreshData is sealed and empty, so this model only reacts to data it receives.
 */
using System;

namespace Dorriren.Core
{
    /// <summary>
    /// DG認証モデルクラス
    /// </summary>
    public class DDGCertificationModel : DModel {

        /// <summary>
        /// DG認証イベント群
        /// </summary>
        public event DGCertificationEventHandler DGCertification;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="req"></param>
        public DDGCertificationModel(DRequestContext req)
            : base(req) {
        }

        /// <summary>
        /// データの受信
        /// </summary>
        /// <param name="data"></param>
        /// <returns>true:受け取ったデータは自分用 false:違う</returns>
        protected override bool ReceiveData(DData data) {
            if (!(data is DDGCertificationData))
                return false;

            DDGCertificationData dgCertificationData = (DDGCertificationData)data.Clone();
            try {
                DDGCertificationEventArgs eDGCertification
                    = new DDGCertificationEventArgs( dgCertificationData.CertificationFlag);

                //イベントを発生させる
                OnDGCertification(eDGCertification);

            } catch (System.FormatException) {
            }
            return true;
        }

        /// <summary>
        /// DG認証イベントの発生
        /// </summary>
        /// <param name="e">DG認証イベント引数</param>
        protected void OnDGCertification(DDGCertificationEventArgs e) {
            // The null check skips raising when no handler is attached; invoking a null delegate
            // would throw NullReferenceException.
            if (DGCertification != null) {
                DGCertification(this, e);
            }
        }

        /// <summary>
        /// DG認証モデルのデータ収集はない
        /// </summary>
        protected sealed override void RefreshData() {
        }
    }
}
