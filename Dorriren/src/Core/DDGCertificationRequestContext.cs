/*
 * Builds the one-shot request that asks for DG certification of a user within a delivery group. It
 * also decides which other requests and which received data count as matching it.
 */
namespace Dorriren.Core {
    /// <summary>
    /// DG認証通知用リクエスト生成クラス
    /// </summary>
    public class DDGCertificationRequestContext : DRequestContext {

        //認証ユーザーID
        private string mUserId;
        public string UserID {
            get { return mUserId; }
            set { mUserId = value; }
        }

        /// <summary>
        /// DGの配信グループ
        /// </summary>
        private string mGroupID;
        public string GroupID {
            get { return mGroupID; }
            set { mGroupID = value; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DDGCertificationRequestContext()
            : base() {
                this.OneShotFlg = true;
        }

        /// <summary>
        /// 受信開始要求文字列を返す
        /// </summary>
        /// <returns>要求文字列</returns>
        public override string GetStartReqStr() {
            // With UserID "abc" and GroupID "g1", this yields "GET /" followed by the lines
            // "command: DG Certification", "gatewayid: abc" and "groupid: g1", then a blank line.
            // The user ID fills the gatewayid field, and a null field concatenates as empty text.
            return "GET /\ncommand: DG Certification\ngatewayid: " + this.mUserId + "\ngroupid: " + mGroupID + "\n\n";
        }
        public override string GetStopReqStr() {
            return "";
        }

        /// <summary>
        /// 等価判定
        /// </summary>
        /// <param name="req">リクエストコンテキスト</param>
        /// <returns>true:等しい false:等しくない</returns>
        public override bool IsEqual(DRequestContext req) {
            if (req is DDGCertificationRequestContext) {
                DDGCertificationRequestContext eureq = (DDGCertificationRequestContext)req;
                // Only UserID is compared, so two contexts with the same user but different
                // GroupID values count as equal.
                if (this.mUserId != eureq.UserID) return false;
                return true;
            }
            return false;
        }

        public override bool IsEqual(DData data) {
            // Any DDGCertificationData matches, whatever its flag.
            return (data is DDGCertificationData);
        }
    }
}
