/*
 * Decodes a news-body message from a received byte buffer into a DNewsBodyData. Fields are read in
 * a fixed order from a running offset: Shift_JIS strings that end in a zero byte, eight-byte OLE
 * Automation dates, and a two-byte line count followed by that many zero-terminated lines.
 */
using System;

namespace Dorriren.Core {
	/// <summary>
	/// DNewsBodyCreatorクラス。
	/// </summary>
	public class DNewsBodyCreator : DCreator {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DNewsBodyCreator() {
		}

		#region DCreator メンバ

		/// <summary>
		/// DDataオブジェクトを生成して返す。
		/// 電文からデータを作成する。
		/// </summary>
		/// <param name="Type">リアルタイプの種類。</param>
		/// <param name="RecvBuffer">リアルデータバッファ。</param>
		/// <param name="Size">リアルデータバッファに格納されているリアルデータのBYTE数。</param>
		/// <returns>DDataオブジェクト。</returns>
		public override DData CreateData(DConstRealType.REALTYPE Type, byte[] RecvBuffer, int Size) {
			//========================
			// クラスを生成する
			//========================
			DNewsBodyData data = new DNewsBodyData();
			
			// Example: with news code "AB", the code fills bytes 2 and 3, byte 4 ends it, the two
			// dates fill bytes 5 to 20, and the headline starts at byte 21.
			int pos = 0;

			//========================
			// データ種別の次の"0x00 111 111"は、TCPヘッダのsequenceCountにしておいて下さい。
			//========================
			pos += 2;

			//========================
			// リフレッシュをする／しない を設定する。
			//========================
			if (Type == DConstRealType.REALTYPE.NEWSBODY) {
				// Only the NEWSBODY type is marked as not refreshing, and every other type passed
				// in is marked as a refresh.
				data.RefreshFlg = false;
			} else {
				data.RefreshFlg = true;
			}

			//========================
			// ニュースコード
			//========================
			int point = Array.IndexOf(RecvBuffer, (byte)0x00, pos);
			// Each string field needs a zero byte somewhere after pos. If none is found, IndexOf
			// returns -1, the length becomes negative and GetString throws.
			data.NewsCode = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, pos, point - pos);
			pos = point + 1;

			//========================
			// ニュース時刻
			//========================
			double dtime = BitConverter.ToDouble(RecvBuffer, pos);
			// The double is an OLE Automation date, converted with DateTime.FromOADate.
			data.NewsTime = DateTime.FromOADate(dtime);
			pos += 8;

			//========================
			// 受信時刻
			//========================
			dtime = BitConverter.ToDouble(RecvBuffer, pos);
			data.ReceiveTime = DateTime.FromOADate(dtime);
			pos += 8;


			//========================
			// ニュース見出し
			//========================
			point = Array.IndexOf(RecvBuffer, (byte)0x00, pos);
			data.NewsHead = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, pos, point - pos);
			pos = point + 1;

			//========================
			// ニュース本文行数
			//========================
			int count = BitConverter.ToInt16(RecvBuffer, pos);
			// BitConverter reads this two-byte count in the machine's byte order.
			data.NewsCount = count;
			pos += 2;

			//========================
			// ニュース本文
			//========================
			string strNewsBody = "";
			// Lines are joined with no separator, and a count of zero leaves the body empty.
			for (int i=0; i < count; i++) {
				point = Array.IndexOf(RecvBuffer, (byte)0x00, pos);
				strNewsBody += System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, pos, point - pos);
				pos = point + 1;
			}
			data.NewsBody = strNewsBody;
			return data;
		}
		#endregion
	}
}
