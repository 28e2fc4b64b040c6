// Stand-in for the market-data server's record writer: builds one framed record
// [int32 length][u16 type][payload] the way the client's Creators read it
// (little-endian numbers, Shift_JIS NUL-terminated strings, OLE Automation dates).
using System;
using System.IO;
using System.Text;

namespace StubServer {
	/// <summary>
	/// One record of the feed. Fields are appended in wire order.
	/// </summary>
	public class Record {
		private static readonly Encoding SJIS = Encoding.GetEncoding("Shift_JIS");

		private MemoryStream mStream = new MemoryStream();
		private BinaryWriter mWriter;

		public Record(int type) {
			mWriter = new BinaryWriter(mStream);
			mWriter.Write((UInt16)type);
		}

		public Record I16(int value) {
			mWriter.Write((Int16)value);
			return this;
		}

		public Record I32(long value) {
			mWriter.Write((Int32)value);
			return this;
		}

		public Record F64(double value) {
			mWriter.Write(value);
			return this;
		}

		public Record Bool(bool value) {
			mWriter.Write((Byte)(value ? 1 : 0));
			return this;
		}

		/// <summary>
		/// Date as an OLE Automation double; MinValue is sent as 0.0, which the client reads back safely.
		/// </summary>
		public Record Date(DateTime value) {
			mWriter.Write(value == DateTime.MinValue ? 0.0 : value.ToOADate());
			return this;
		}

		/// <summary>
		/// Shift_JIS string closed by a NUL.
		/// </summary>
		public Record Str(string value) {
			mWriter.Write(SJIS.GetBytes(value ?? ""));
			mWriter.Write((Byte)0);
			return this;
		}

		/// <summary>
		/// Fixed-width Shift_JIS field, cut or padded with NULs to width bytes.
		/// </summary>
		public Record Fixed(string value, int width) {
			byte[] bytes = SJIS.GetBytes(value ?? "");
			byte[] field = new byte[width];
			Array.Copy(bytes, field, Math.Min(bytes.Length, width));
			mWriter.Write(field);
			return this;
		}

		/// <summary>
		/// The record with its int32 length in front.
		/// </summary>
		public byte[] ToFrame() {
			mWriter.Flush();
			byte[] body = mStream.ToArray();
			byte[] frame = new byte[body.Length + 4];
			Array.Copy(BitConverter.GetBytes(body.Length), frame, 4);
			Array.Copy(body, 0, frame, 4, body.Length);
			return frame;
		}
	}
}
