/*
 * Holds the layout enums and per-contract data for a grid view of session prices, and the helpers
 * the view uses to read, check, format, copy and colour that data. An ItayoseInfo keeps the latest
 * detail received for one contract, one field per session and figure, and its dispBasetu decides
 * which session GetCurrentPrice and GetCurrentData read. ChkTermData compares a new value against
 * the stored term records, and TMFormat turns date strings into a short yy/MM/dd form.
 * ClipboardCopy and SetTermRevColor both work through the grid's current cell, so Row and Col are
 * set before Text or the colours are read or written.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorriren.Core;
using DPLDetails = Dorriren.Core.DPLModel.DPLDetails;
using DPLBeforePriceDetails = Dorriren.Core.DPLBeforePriceModel.DPLDetails;

namespace Dorriren.Profit
{
	public partial class DPfPLItayoseContractView : Dorriren.Profit.DPfPLView, Dorriren.Core.IMasterUpdateable
	{
		/// <summary>
		/// Row values start at 2, which is also the first row ClipboardCopy reads, so row 1 lies
		/// outside these layouts and outside the copied text.
		/// </summary>
		private enum RowFormatFP { Opening = 2, Highest, Lowest, Current, Previous, Hana }
		private enum RowFormatBasetu { Morning1 = 2, Morning2, Morning3, After1, After2, After3 }
		private enum RowFormatTerm { TermHighestPrice = 2, TermHighestPriceDate, TermLowestPrice, TermLowestPriceDate, SellOrder, BuyOrder }
		private enum RowFormatVolume { Volume = 2, VolumeZenjitsuhi, HighestVolume, HighestVolumeDate, LowestVolume, LowestVolumeDate }
		private enum RowFormatMatchVolume { MatchVolume = 2, MatchVolumeZenjitsuhi, HighestMatchVolume, HighestMatchVolumeDate, LowestMatchVolume, LowestMatchVolumeDate }
		/// <summary>
		/// Dummy is column 1, which ClipboardCopy skips by starting at column 2; from Basetu on,
		/// each label column is followed by its data column, ending with MatchVolumeData at 11.
		/// </summary>
		protected enum ColFormat { Dummy = 1, Basetu, BasetuData, FourPrice, FourPriceData, Term, TermData, Volume, VolumeData , MatchVolume, MatchVolumeData }
		/// <summary>
		/// Values run consecutively from Gengetsu at 0, and most groups list the six sessions in
		/// the same order as BasetuFormat, Morning1 to After3.
		/// </summary>
		protected enum DataCategory
		{
			Gengetsu = 0, Morning1, Morning2, Morning3, After1, After2, After3,
			Morning1Opening, Morning2Opening, Morning3Opening, After1Opening, After2Opening, After3Opening,
			Morning1Highest, Morning2Highest, Morning3Highest, After1Highest, After2Highest, After3Highest,
			Morning1Lowest, Morning2Lowest, Morning3Lowest, After1Lowest, After2Lowest, After3Lowest,
			Saishin, Zenjitsuhi, Morning1Hana, Morning2Hana, Morning3Hana, After1Hana, After2Hana, After3Hana,
			TermHighestPrice, TermHighestPriceDate, TermLowestPrice, TermLowestPriceDate,
			Morning1SellOrder, Morning2SellOrder, Morning3SellOrder, After1SellOrder, After2SellOrder, After3SellOrder,
			Morning1BuyOrder, Morning2BuyOrder, Morning3BuyOrder, After1BuyOrder, After2BuyOrder, After3BuyOrder,
			Volume, VolumeZenjitsu, TermHighestVolume, TermHighestVolumeDate, TermLowestVolume, TermLowestVolumeDate,
			MatchVolume, MatchVolumeZenjitsu, TermHighestMatchVolume, TermHighestMatchVolumeDate, TermLowestMatchVolume, TermLowestMatchVolumeDate,
		}
		protected enum DataType
		{
			Agree = 0, Temp, Openning, Highest, Lowest, Normal, Rate, Volume, Hana, PrePrice, SellOrder, BuyOrder, Term, Dummy
		}

		/// <summary>
		/// Each session has a provisional (Temp) state followed by its settled state, and the order
		/// follows the day's sessions.
		/// </summary>
		/// <summary>
		/// Request phases held in ReqFlg: MASTER finds the close date and restarts, START
		/// subscribes to the prices and builds the grid, BEFORE_PRICE receives the previous-day and
		/// term figures.
		/// </summary>
		private enum FID_REQ { FID_REQ_MASTER = 0, FID_REQ_START, FID_REQ_BEFORE_PRICE }
		/// <summary>
		/// GetCurrentPrice maps each member to the field of the same name, while GetCurrentData
		/// maps a Temp member and its settled member to the same fields.
		/// </summary>
		private enum BasetuFormat { None, Morning1Temp, Morning1, Morning2Temp, Morning2, Morning3Temp, Morning3, After1Temp, After1, After2Temp, After2, After3Temp, After3 }
		/// <summary>
		/// Latest figures for one contract, one field per session and kind; each stays null until
		/// data for it is stored, so any reader has to allow for null. Fields typed from the
		/// before-price model hold the term extremes, their dates and the previous volumes.
		/// </summary>
		private class ItayoseInfo
		{
			public int contractIndex = 0;
			public string contractName = "";
			/// <summary>
			/// Selects which session's fields GetCurrentPrice and GetCurrentData return; while it
			/// is None both give null.
			/// </summary>
			public BasetuFormat dispBasetu = BasetuFormat.None;

			public DPLDetails morning1 = null; public DPLDetails morning1Temp = null;
			public DPLDetails morning1Hana = null; public DPLDetails morning1BuyOrder = null; public DPLDetails morning1SellOrder = null;
			public DPLDetails morning2 = null; public DPLDetails morning2Temp = null;
			public DPLDetails morning2Hana = null; public DPLDetails morning2BuyOrder = null; public DPLDetails morning2SellOrder = null;
			public DPLDetails morning3 = null; public DPLDetails morning3Temp = null;
			public DPLDetails morning3Hana = null; public DPLDetails morning3BuyOrder = null; public DPLDetails morning3SellOrder = null;
			public DPLDetails after1 = null; public DPLDetails after1Temp = null;
			public DPLDetails after1Hana = null; public DPLDetails after1BuyOrder = null; public DPLDetails after1SellOrder = null;
			public DPLDetails after2 = null; public DPLDetails after2Temp = null;
			public DPLDetails after2Hana = null; public DPLDetails after2BuyOrder = null; public DPLDetails after2SellOrder = null;
			public DPLDetails after3 = null; public DPLDetails after3Temp = null;
			public DPLDetails after3Hana = null; public DPLDetails after3BuyOrder = null; public DPLDetails after3SellOrder = null;
			public DPLDetails openPrice = null;
			public DPLDetails highPrice = null;
			public DPLDetails lowPrice = null;
			public DPLDetails currentPrice = null;
			public DPLDetails previousRate = null;
			public DPLBeforePriceDetails termHighest = null; public DPLBeforePriceDetails termHighestDate = null;
			public DPLBeforePriceDetails termLowest = null; public DPLBeforePriceDetails termLowestDate = null;
			public DPLDetails volume = null;
			public DPLBeforePriceDetails previousVolume = null;
			public DPLBeforePriceDetails termHighestVolume = null;
			public DPLBeforePriceDetails termHighestVolumeDate = null;
			public DPLBeforePriceDetails termLowestVolume = null;
			public DPLBeforePriceDetails termLowestVolumeDate = null;
			public DPLDetails matchVolume = null;
			public DPLBeforePriceDetails previousMatchVolume = null;
			public DPLBeforePriceDetails termHighestMatchVolume = null;
			public DPLBeforePriceDetails termHighestMatchVolumeDate = null;
			public DPLBeforePriceDetails termLowestMatchVolume = null;
			public DPLBeforePriceDetails termLowestMatchVolumeDate = null;

			/// <summary>
			/// A name of exactly six characters is shown as characters 2-3 and 4-5 joined by a
			/// slash, so "XY1234" gives "12/34"; any other length, or null, is returned unchanged.
			/// </summary>
			public override String ToString()
			{
				string result = contractName;
				if (result != null && result.Length == 6)
					result = result.Substring(2, 2) + "/" + result.Substring(4, 2);
				return result;
			}
		}

		#region 取得メソッド
		/// <summary>
		/// Returns the one field whose session and state match dispBasetu exactly, so Morning2Temp
		/// gives morning2Temp rather than morning2. The result is null for None, for a value
		/// outside the enum, or when that field has not been filled yet.
		/// </summary>
		private DPLDetails GetCurrentPrice(ItayoseInfo info)
		{
			switch (info.dispBasetu)
			{
				case BasetuFormat.None:
					return null;
				case BasetuFormat.Morning1Temp:
					return info.morning1Temp;
				case BasetuFormat.Morning1:
					return info.morning1;
				case BasetuFormat.Morning2Temp:
					return info.morning2Temp;
				case BasetuFormat.Morning2:
					return info.morning2;
				case BasetuFormat.Morning3Temp:
					return info.morning3Temp;
				case BasetuFormat.Morning3:
					return info.morning3;
				case BasetuFormat.After1Temp:
					return info.after1Temp;
				case BasetuFormat.After1:
					return info.after1;
				case BasetuFormat.After2Temp:
					return info.after2Temp;
				case BasetuFormat.After2:
					return info.after2;
				case BasetuFormat.After3Temp:
					return info.after3Temp;
				case BasetuFormat.After3:
					return info.after3;
				default:
					return null;
			}
		}
		/// <summary>
		/// Only SellOrder, BuyOrder and Hana resolve to a field; every other DataType gives null.
		/// These figures have one field per session with no Temp copy, so a Temp state and its
		/// settled state read the same field, e.g. After2Temp and After2 both give after2Hana for
		/// Hana.
		/// </summary>
		private DPLDetails GetCurrentData(ItayoseInfo info, DataType type)
		{
			switch (info.dispBasetu)
			{
				case BasetuFormat.None:
					return null;
				case BasetuFormat.Morning1Temp:
				case BasetuFormat.Morning1:
					switch (type)
					{
						case DataType.SellOrder:
							return info.morning1SellOrder;
						case DataType.BuyOrder:
							return info.morning1BuyOrder;
						case DataType.Hana:
							return info.morning1Hana;
						default:
							return null;
					}
				case BasetuFormat.Morning2Temp:
				case BasetuFormat.Morning2:
					switch (type)
					{
						case DataType.SellOrder:
							return info.morning2SellOrder;
						case DataType.BuyOrder:
							return info.morning2BuyOrder;
						case DataType.Hana:
							return info.morning2Hana;
						default:
							return null;
					}
				case BasetuFormat.Morning3Temp:
				case BasetuFormat.Morning3:
					switch (type)
					{
						case DataType.SellOrder:
							return info.morning3SellOrder;
						case DataType.BuyOrder:
							return info.morning3BuyOrder;
						case DataType.Hana:
							return info.morning3Hana;
						default:
							return null;
					}
				case BasetuFormat.After1Temp:
				case BasetuFormat.After1:
					switch (type)
					{
						case DataType.SellOrder:
							return info.after1SellOrder;
						case DataType.BuyOrder:
							return info.after1BuyOrder;
						case DataType.Hana:
							return info.after1Hana;
						default:
							return null;
					}
				case BasetuFormat.After2Temp:
				case BasetuFormat.After2:
					switch (type)
					{
						case DataType.SellOrder:
							return info.after2SellOrder;
						case DataType.BuyOrder:
							return info.after2BuyOrder;
						case DataType.Hana:
							return info.after2Hana;
						default:
							return null;
					}
				case BasetuFormat.After3Temp:
				case BasetuFormat.After3:
					switch (type)
					{
						case DataType.SellOrder:
							return info.after3SellOrder;
						case DataType.BuyOrder:
							return info.after3BuyOrder;
						case DataType.Hana:
							return info.after3Hana;
						default:
							return null;
					}
			}
			switch (type)
			{
				case DataType.SellOrder:
					return info.after1SellOrder;
				case DataType.BuyOrder:
					return info.after1BuyOrder;
				case DataType.Hana:
					return info.after1Hana;
				default:
					return null;
			}
		}
		/// <summary>
		/// 情報の不正チェック(過去日付チェック)
		/// </summary>
		/// <param name="info">限月情報</param>
		/// <param name="d">データ</param>
		/// <param name="category">アイテム</param>
		/// <returns>不正なら true</returns>
		private bool ChkTermData(ItayoseInfo info, DPLDetails d, DataCategory category)
		{
			// Only the six term-high and term-low categories are checked; any other category, or a
			// null d, gives false.
			bool errFlg = false;
			// A stored term date at or before this is taken as no record, and the value then
			// counts as invalid.
			DateTime nullDate = new DateTime(1900, 1, 1);

			if (d != null)
			{
				switch (category)
				{
					case DataCategory.TermHighestPrice:
						// For a high, the value is invalid when no record exists or when it
						// exceeds the stored high: with termHighest at 120, a d of 125 gives true
						// and a d of 120 gives false.
						if (info.termHighest == null || Convert.ToDateTime(info.termHighestDate.Val) <= nullDate)
							errFlg = true;
						else if (Convert.ToDouble(info.termHighest.Val) < Convert.ToDouble(d.Val))
							errFlg = true;
						break;
					case DataCategory.TermLowestPrice:
						// For a low the comparison is reversed: with termLowest at 80, a d of 75
						// gives true and a d of 80 gives false.
						if (info.termLowest == null || Convert.ToDateTime(info.termLowestDate.Val) <= nullDate)
							errFlg = true;
						else if (Convert.ToDouble(info.termLowest.Val) > Convert.ToDouble(d.Val))
							errFlg = true;
						break;
					case DataCategory.TermHighestVolume:
						if (info.termHighestVolume == null || Convert.ToDateTime(info.termHighestVolumeDate.Val) <= nullDate)
							errFlg = true;
						else if (Convert.ToDouble(info.termHighestVolume.Val) < Convert.ToDouble(d.Val))
							errFlg = true;
						break;
					case DataCategory.TermLowestVolume:
						if (info.termLowestVolume == null || Convert.ToDateTime(info.termLowestVolumeDate.Val) <= nullDate)
							errFlg = true;
						else if (Convert.ToDouble(info.termLowestVolume.Val) > Convert.ToDouble(d.Val))
							errFlg = true;
						break;
					case DataCategory.TermHighestMatchVolume:
						if (info.termHighestMatchVolume == null || Convert.ToDateTime(info.termHighestMatchVolumeDate.Val) <= nullDate)
							errFlg = true;
						else if (Convert.ToDouble(info.termHighestMatchVolume.Val) < Convert.ToDouble(d.Val))
							errFlg = true;
						break;
					case DataCategory.TermLowestMatchVolume:
						if (info.termLowestMatchVolume == null || Convert.ToDateTime(info.termLowestMatchVolumeDate.Val) <= nullDate)
							errFlg = true;
						else if (Convert.ToDouble(info.termLowestMatchVolume.Val) > Convert.ToDouble(d.Val))
							errFlg = true;
						break;
				}
			}
			return errFlg;
		}
		#endregion

		#region フォーマット
		/// <summary>
		/// An eight-character string is cut by position without parsing, so "12345678" becomes
		/// "34/56/78"; any other string is parsed with Convert.ToDateTime and written as yy/MM/dd.
		/// </summary>
		private string TMFormat(string td)
		{
			try
			{
				DateTime ldt;
				if (td.Length == 8)
				{
					return td.Substring(2, 2) + "/" + td.Substring(4, 2) + "/" + td.Substring(6, 2);
				}
				ldt = Convert.ToDateTime(td);
				return DFormatDateTime.ToString(ldt, "yy/MM/dd");
			}
			catch
			{
				// Any failure, including a null td or text that is not a date, returns the input
				// unchanged.
				return td;
			}
		}
		#endregion

		#region クリップボード
		/// <summary>
		/// Builds comma-separated text from the grid and puts it on the clipboard: a header line
		/// first, then one line per grid row, with no newline after the last row.
		/// </summary>
		public override void ClipboardCopy()
		{
			string r = "";
			int i, j;

			// The PlAdd label and the contract text are joined without a comma, so they form one
			// field of the header.
			r = DateLbl + "," + mStockNameLbl.Text + "," + mPlAddLbl.Text + mCmbContract.Text + "," + mExchangeLbl.Text + "\n";
			// Starting at 2 leaves out row 1 and column 1, the Dummy column; Row and Col are set
			// before each read because Text is taken from the cell they select.
			for (i = 2; i <= mSpread.MaxRows; i++)
			{
				mSpread.Row = i;
				for (j = 2; j <= mSpread.MaxCols; j++)
				{
					mSpread.Col = j;
					r += RemovalPause(mSpread.Text);
					if (j < mSpread.MaxCols)
					{
						r += ",";
					}
				}
				if (i < mSpread.MaxRows)
				{
					r += "\n";
				}
			}
			// Passing a string places plain text on the clipboard; this has to run on an STA
			// thread, as Windows Forms clipboard calls require.
			Clipboard.SetDataObject(r);
		}
		#endregion

		#region カラーセット
		/// <summary>
		/// Moves the grid's current cell to col and row and colours it with the pair chosen by
		/// SelectTermColorValues; the current cell stays there afterwards, so later writes go to
		/// the same cell unless Row and Col are set again.
		/// </summary>
		private void SetTermRevColor(DPLDetails.STATUS status, DPLDetails.SPECIAL_SIGN sign, int col, int row)
		{
			System.Drawing.Color forecolor;
			System.Drawing.Color backcolor;

			mSpread.Col = col;
			mSpread.Row = row;

			SelectTermColorValues(status, sign, out forecolor, out backcolor);

			mSpread.ForeColor = forecolor;
			mSpread.BackColor = backcolor;
		}
		/// <summary>
		/// Starts from the price colours. A NORMAL status keeps the back colour and changes the
		/// fore colour only for STOP_H or STOP_L; any other status uses the RateEqualRev fore and
		/// back colours whatever the sign is.
		/// </summary>
		private void SelectTermColorValues(DPLDetails.STATUS status, DPLDetails.SPECIAL_SIGN sign, out System.Drawing.Color fc, out System.Drawing.Color bc)
		{
			fc = this.PriceForeColor;
			bc = this.PriceBackColor;
			if (status == DPLDetails.STATUS.NORMAL)
			{
				if (sign == DPLDetails.SPECIAL_SIGN.STOP_H)
					fc = this.StopHForeColor;
				else if (sign == DPLDetails.SPECIAL_SIGN.STOP_L)
					fc = this.StopLForeColor;
			}
			else
			{
				fc = this.RateEqualRevForeColor;
				bc = this.RateEqualRevBackColor;
			}
		}
		#endregion

		#region IMasterUpdateable メンバ

		/// <summary>
		/// Explicit interface member that forwards to the class's own MasterUpdate, so callers
		/// holding an IMasterUpdateable reach the same code.
		/// </summary>
		void IMasterUpdateable.MasterUpdate(object sender)
		{
			MasterUpdate(sender);
		}

		#endregion
	}
}
