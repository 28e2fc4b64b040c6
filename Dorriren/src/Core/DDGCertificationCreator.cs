using System;

namespace Dorriren.Core {
    /// <summary>
    /// DG認証生成クラス
    /// </summary>
    public class DDGCertificationCreator : DCreator {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DDGCertificationCreator() {
        }

        /// <summary>
        /// データ生成
        /// </summary>
        /// <param name="Type">リアルタイプ</param>
        /// <param name="RecvBuffer">受信した配列</param>
        /// <param name="Size">１銘柄あたりのサイズ</param>
        /// <returns>取得データ</returns>
        public override DData CreateData(DConstRealType.REALTYPE Type, byte[] RecvBuffer, int Size) {
            DDGCertificationData data = new DDGCertificationData();
            int offset = 0;

            //バージョン
            offset += 2;

            //認証フラグ
            data.CertificationFlag = ToBoolean(RecvBuffer, ref offset);

            // Size and Type are not used; this reply carries only one flag.
            return data;
        }

    }
}
