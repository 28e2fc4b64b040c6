/*
 * Decodes a news-headline message from a received byte buffer into a DNewsData. The message type
 * decides whether the data is marked as a refresh and which layout is read. The four REFRESH_NONE
 * types carry only a search code, a gateway time and a request time, and they return early with
 * RefreshNoneFlg set. All other types carry a news code, three dates, processing category, genre
 * code, headline, search code and gateway time. Strings are Shift_JIS ending in a zero byte, and
 * dates are eight-byte OLE Automation doubles.
 */
using System;

namespace Dorriren.Core {
	/// <summary>
	/// 銘柄欄ニュースのCreatorクラスのインスタンスの基底クラスとなる。
	/// </summary>
	public class DNewsCreator : DCreator {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DNewsCreator() {
		}

		#region DCreator メンバ

		/// <summary>
		/// DDataオブジェクトを生成して返す。
		/// 
		/// </summary>
		/// <param name="Type">リアルタイプの種類。</param>
		/// <param name="RecvBuffer">リアルデータバッファ。</param>
		/// <param name="Size">リアルデータバッファに格納されているリアルデータのBYTE数。</param>
		/// <returns>DDataオブジェクト。</returns>
		public override DData CreateData(DConstRealType.REALTYPE Type, byte[] RecvBuffer, int Size) {
			//========================
			// DNewsDataクラスを生成する。
			//========================
			DNewsData data = new DNewsData();

			//========================
			// 受信したByte配列データの解析を行うのに使用するカウンタを初期化する。
			//========================
			int pos = 0;

			//========================
			// データ種別の次の"0x00 111 111"は、TCPヘッダのsequenceCountにしておいて下さい。
			//========================
			pos += 2;

			//========================
			// リフレッシュをする／しない を設定する。
			//========================
			switch(Type){
				// These six types are marked as not refreshing, and every other type, the
				// REFRESH_NONE types included, is marked as a refresh.
				case DConstRealType.REALTYPE.NEWS:
				case DConstRealType.REALTYPE.NEWS_DELAY:
				case DConstRealType.REALTYPE.REALTYPE_NEWS_DORRORA:
				case DConstRealType.REALTYPE.NEWS_PRINT:
				case DConstRealType.REALTYPE.NEWS_DELAY_PRINT:
				case DConstRealType.REALTYPE.REALTYPE_NEWS_DORRORA_PRINT:
					data.RefreshFlg = false;
					break;
				default:
					data.RefreshFlg = true;
					break;
			}

			int point = 0;
			double dtime = 0;
			switch(Type){
				case DConstRealType.REALTYPE.NEWS_REFRESH_NONE:
				case DConstRealType.REALTYPE.NEWS_DELAY_REFRESH_NONE:
				case DConstRealType.REALTYPE.NEWS_REFRESH_NONE_PRINT:
				case DConstRealType.REALTYPE.NEWS_DELAY_REFRESH_NONE_PRINT:
					// In the short layout nothing after the request time is read, so NewsCode,
					// HeadLine and the other full-layout fields stay unset.
					data.RefreshNoneFlg=true;
					//========================
					// 検索コード
					//========================
					point = Array.IndexOf(RecvBuffer, (byte)0x00, pos);
					data.SearchCode = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, pos, point - pos);
					pos = point + 1;

					//========================
					// ゲートウェイ通過時刻。
					//========================
					dtime = BitConverter.ToDouble(RecvBuffer, pos);
					data.GatewayTime = DateTime.FromOADate(dtime);
					pos += 8;

					//========================
					// リクエスト送信時刻
					//========================
					dtime = BitConverter.ToDouble(RecvBuffer, pos);
					data.RequestTime = DateTime.FromOADate(dtime);
					pos += 8;
					return data;
			}

			//========================
			// ニュースコード
			//========================
			point = Array.IndexOf(RecvBuffer, (byte)0x00, pos);
			// In the full layout RequestTime is never read and keeps its default, and
			// RefreshNoneFlg stays false. Example: with news code "N1", bytes 2 and 3 hold the
			// code, byte 4 ends it, the occur, news and receive dates fill bytes 5 to 28, and the
			// processing category starts at byte 29.
			data.NewsCode = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, pos, point - pos);
			pos = point + 1;

			//========================
			// 発信時刻
			//========================
			dtime = BitConverter.ToDouble(RecvBuffer, pos);
			data.OccurTime = DateTime.FromOADate(dtime);
			pos += 8;

			//========================
			// ニュース時刻
			//========================
			dtime = BitConverter.ToDouble(RecvBuffer, pos);
			data.NewsTime = DateTime.FromOADate(dtime);
			pos += 8;

			//========================
			// 受信日時
			//========================
			dtime = BitConverter.ToDouble(RecvBuffer, pos);
			data.ReceiveDate = DateTime.FromOADate(dtime);
			pos += 8;

			//========================
			// 処理区分
			//========================
			point = Array.IndexOf(RecvBuffer, (byte)0x00, pos);
			data.SyoriKbn = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, pos, point - pos);
			pos = point + 1;

			//========================
			// 番組コード
			//========================
			point = Array.IndexOf(RecvBuffer, (byte)0x00, pos);
			data.GenreCode = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, pos, point - pos);
			pos = point + 1;

			//========================
			// 見出し
			//========================
			point = Array.IndexOf(RecvBuffer, (byte)0x00, pos);
			data.HeadLine = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, pos, point - pos);
			pos = point + 1;

			//========================
			// SearchCode（見出しの印字制１で使用する）
			//========================
			point = Array.IndexOf(RecvBuffer, (byte)0x00, pos);
			// SearchCode is read in both layouts but sits in a different place in each: first in
			// the short layout, and after the headline in the full layout.
			data.SearchCode = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, pos, point - pos);
			pos = point + 1;


			//========================
			// ゲートウェイ通過時刻
			//========================
			dtime = BitConverter.ToDouble(RecvBuffer, pos);
			data.GatewayTime = DateTime.FromOADate(dtime);
			pos += 8;


			return data;
		}

		#endregion
	}
}
