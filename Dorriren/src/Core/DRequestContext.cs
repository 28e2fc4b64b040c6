namespace Dorriren.Core {
    /// <summary>
    /// リクエストのコンテキスト
    /// </summary>
    public abstract class DRequestContext {
        #region メンバ一覧

        /// <summary>
        /// データの流れ方
        /// </summary>
        private DConstFormStatus.DATA_BENDER mDataBender = DConstFormStatus.DATA_BENDER.NONE;
        /// <summary>
        /// データを受け取り次第更新を切る
        /// </summary>
        private bool mOneShotFlg = false;
        /// <summary>
        /// 更新リクエストを送信しない
        /// </summary>
        private bool mNoneRequestFlg = false;
        /// <summary>
        /// サーバ種別
        /// </summary>
        private DConstFormStatus.SERVER_TYPE mServerType = DConstFormStatus.SERVER_TYPE.DATA_GATEWAY;
        #endregion

        #region プロパティ

        /// <summary>
        /// データの流れ方
        /// </summary>
        public DConstFormStatus.DATA_BENDER DataBender {
            get { return mDataBender; }
            set { mDataBender = value; }
        }

        /// <summary>
        /// データを受け取り次第更新を切る
        /// </summary>
        public bool OneShotFlg {
            get { return mOneShotFlg; }
            set { mOneShotFlg = value; }
        }

        /// <summary>
        /// 更新リクエストを送信しない
        /// </summary>
        public bool NoneRequestFlg {
            get { return mNoneRequestFlg; }
            set { mNoneRequestFlg = value; }
        }

        /// <summary>
        /// サーバ種別
        /// </summary>
        public DConstFormStatus.SERVER_TYPE ServerType {
            get { return mServerType; }
            set { mServerType = value; }
        }
        #endregion

        #region コンストラクタ
        public DRequestContext() { }
        #endregion

        #region メソッド
        /// <summary>
        /// This compares two requests, for example to spot duplicate subscriptions.
        /// </summary>
        public abstract bool IsEqual(DRequestContext req);
        /// <summary>
        /// This tests whether an incoming record belongs to this request.
        /// </summary>
        public abstract bool IsEqual(DData data);
        public abstract string GetStartReqStr();
        public abstract string GetStopReqStr();
        #endregion
    }
}
