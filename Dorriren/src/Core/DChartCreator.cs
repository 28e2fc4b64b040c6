/*
 * Abstract base for chart-delivery readers. It decodes the header at the front of a received
 * refresh buffer into fields that the properties expose. GetRefreshHead reads the plain layout and
 * GetOptionRefreshHead the option layout, which adds a strike price and a put/call value. Each
 * returns the body type so the caller can choose how to read the body that follows. Every header
 * read overwrites those fields, so they describe only the most recent buffer. GetShiftJISString
 * decodes bounded, zero-terminated text for subclasses.
 */
using System;
using System.Text;

namespace Dorriren.Core {
	/// <summary>
	/// チャート配信に対する抽象クラスです。
	/// </summary>
	public abstract class DChartCreator : DCreator {
		private String mStockCode;
		private Int64 mContractMonth;
		/// <summary>
		/// These two option-only fields stay zero after a plain header is read.
		/// </summary>
		private Double mRightExercisePrice = 0.0f;
		private Int32 mPutOrCall = 0;
		private Int64 mOccurDate;
		private Int64 mBodySize;
		private DConstRealType.REALTYPE mBodyType;

		/// <summary>
		/// 証券コードを取得/設定します。
		/// </summary>
		public String StockCode {
			// Both this setter and the header readers store the code in upper case. A null value
			// throws from ToUpper.
			set { mStockCode = value.ToUpper(); }
			get { return mStockCode; }
		}

		/// <summary>
		/// 限月種類を取得/設定します。
		/// </summary>
		public Int64 ContractMonth {
			set { mContractMonth = value; }
			get { return mContractMonth; }
		}

		/// <summary>
		/// 権利行使価格を取得します。
		/// </summary>
		public Double RightExercisePrice {
			set { mRightExercisePrice = value; }
			get { return mRightExercisePrice; }
		}

		/// <summary>
		/// プットコールを取得します。
		/// </summary>
		public Int32 PutOrCall {
			set { mPutOrCall = value; }
			get { return mPutOrCall; }
		}

		/// <summary>
		/// データを取得/設定します。
		/// </summary>
		public Int64 OccurDate {
			set { mOccurDate = value; }
			get { return mOccurDate; }
		}

		/// <summary>
		/// バイナリのボディ長を取得/設定します。
		/// </summary>
		public Int64 BodySize {
			set { mBodySize = value; }
			get { return mBodySize; }
		}

		/// <summary>
		/// リフレッシュボディの配信区分を取得/設定します。
		/// </summary>
		public DConstRealType.REALTYPE BodyType {
			set { mBodyType = value; }
			get { return mBodyType; }
		}

		public DConstRealType.REALTYPE GetRefreshHead(Byte[] RecvBuffer) {
			// After the two skipped bytes come a zero-terminated Shift_JIS stock code, an Int32
			// contract month, an Int32 delivery date, an Int32 body size and an Int16 body type,
			// all read in platform byte order. With a 4-byte code, the body type sits at offset 19
			// and the header ends at 21.
			Int32 i = 2; // 先頭の変数型をスキップ

			Int32 length;
			// 証券コード
			length = Array.IndexOf(RecvBuffer, (Byte) 0, i);
			mStockCode = Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, i, length - i);
			i = length + 1;
			mStockCode = mStockCode.ToUpper(); //2007-01-09 大文字に統一した為修正
			// 限月
			mContractMonth = BitConverter.ToInt32(RecvBuffer, i);
			i += 4;
			// 配信日
			mOccurDate = BitConverter.ToInt32(RecvBuffer, i);
			i += 4;
			// 配信サイズ
			mBodySize = BitConverter.ToInt32(RecvBuffer, i);
			i += 4;
			// 配信種類
			mBodyType = (DConstRealType.REALTYPE) BitConverter.ToInt16(RecvBuffer, i);
			i += 2;

			// optionのみ対応の権利行使価格初期化
			mRightExercisePrice = 0.0f;
			mPutOrCall = 0;

			return mBodyType;
		}

		/// <summary>
		/// Same as GetRefreshHead, except that an 8-byte Double strike price and an Int32 put/call
		/// follow the contract month. With a 4-byte code, the body type sits at offset 31 and the
		/// header ends at 33.
		/// </summary>
		public DConstRealType.REALTYPE GetOptionRefreshHead(Byte[] RecvBuffer) {
			Int32 i = 2; // 先頭の変数型をスキップ

			Int32 length;
			// 証券コード
			length = Array.IndexOf(RecvBuffer, (Byte) 0, i);
			mStockCode = Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, i, length - i);
			i = length + 1;
			mStockCode = mStockCode.ToUpper(); //2007-01-09 大文字に統一した為修正
			// 限月
			mContractMonth = BitConverter.ToInt32(RecvBuffer, i);
			i += 4;

			// 権利行使価格取扱いのオプション用にダブル型の権利行使価格追加
			mRightExercisePrice = BitConverter.ToDouble(RecvBuffer, i);
			i += 8;

			// Put&Callを追加取得
			mPutOrCall = BitConverter.ToInt32(RecvBuffer, i);
			i += 4;

			// 配信日
			mOccurDate = BitConverter.ToInt32(RecvBuffer, i);
			i += 4;
			// 配信サイズ
			mBodySize = BitConverter.ToInt32(RecvBuffer, i);
			i += 4;
			// 配信種類
			mBodyType = (DConstRealType.REALTYPE) BitConverter.ToInt16(RecvBuffer, i);
			i += 2;

			return mBodyType;
		}
		/// <summary>
		/// GetShiftJISString
		/// </summary>
		/// <param name="RecvBuffer"></param>
		/// <param name="index"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		protected String GetShiftJISString(Byte[] RecvBuffer, Int32 index, Int32 count) {
			// Counts bytes from index until it reaches count bytes, the end of the buffer or the
			// first zero, so fixed-width fields without a terminator still decode. For example,
			// index 10, count 8 and a zero at 13 decode bytes 10 to 12. A zero at index, or a
			// count of zero or less, gives an empty string.
			Int32 length = 0;
			Int32 bytemax = RecvBuffer.Length;
			Int32 countmax = index + count;
			// 指定countのデータか、領域最後または0にあたるまでループ
			for (Int32 i = index; i < countmax && i < bytemax; i++) {
				// 0にあたった場合ループを抜けて文字列化
				if (RecvBuffer[i] == 0) {
					break;
				}
				length++;
			}
			if (length == 0) return "";
			return Encoding.GetEncoding("Shift_JIS").GetString(RecvBuffer, index, length);
		}
	}
}
