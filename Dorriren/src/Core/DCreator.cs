/*
 * Abstract base whose subclasses turn a received binary record into DData through CreateData. The
 * protected readers share a cursor passed by ref. Each one decodes a single value at i in platform
 * byte order and moves i past it: zero-terminated Shift_JIS text, or 2, 4, 8 or 1 bytes.
 * Successive calls therefore walk a record field by field.
 */
using System;
using System.Text;

namespace Dorriren.Core {
	/// <summary>
	/// 配信されるバイナリから、ChartDataクラスへ展開するメソッドを実装する抽象クラスです。
	/// </summary>
	public abstract class DCreator {
		#region 変換ユーティリティ

		public abstract DData CreateData(DConstRealType.REALTYPE Type, Byte[] RecvBuffer, Int32 Size);

		protected String ToString(Byte[] buf, ref Int32 i) {
			Int32 size = Array.IndexOf(buf, (Byte) 0, i);
			String result = Encoding.GetEncoding("Shift_JIS").GetString(buf, i, size - i);
			i = size + 1;

			return result;
		}

		protected Int16 ToInt16(Byte[] buf, ref Int32 i) {
			Int16 result = BitConverter.ToInt16(buf, i);
			i = i + 2;

			return result;
		}

		protected Int32 ToInt32(Byte[] buf, ref Int32 i) {
			Int32 result = BitConverter.ToInt32(buf, i);
			i = i + 4;

			return result;
		}

		protected Double ToDouble(Byte[] buf, ref Int32 i) {
			Double result = BitConverter.ToDouble(buf, i);
			i = i + 8;

			return result;
		}

		protected Boolean ToBoolean(Byte[] buf, ref Int32 i) {
			Boolean result = BitConverter.ToBoolean(buf, i);
			i = i + 1;

			return result;
		}

		protected DateTime ToDateTime(Byte[] buf, ref Int32 i) {
			// Reads an OLE Automation date stored as a double. On any failure it returns
			// DateTime.MinValue and leaves i where it was, so the next read starts at this same
			// field.
			try {
				Double OADate = 0;
				OADate = BitConverter.ToDouble(buf, i);
				DateTime result = DateTime.FromOADate(OADate);
				i = i + 8;
				return result;
			} catch {
				return DateTime.MinValue;
			}
		}
		#endregion
	}
}
