/*
 * Converts DateTime values to text in a fixed set of layouts, and parses compact or
 * slash-separated text back into DateTime values. ToString chooses its output by an exact match on
 * the format string and builds each layout from single fields, so an unlisted pattern throws
 * instead of being interpreted. The parse methods choose field positions only from the input
 * length, and several accepted layouts match ToString outputs. The class holds no state and cannot
 * be instantiated.
 */
using System;

namespace Dorriren.Core
{
	/// <summary>
	/// フォーマットに従って、日付時刻を文字列に変換するクラス。
	/// </summary>
	public sealed class DFormatDateTime
	{
		/// <summary>
		/// 使用不可
		/// </summary>
		private DFormatDateTime()
		{
		}

		/// <summary>
		/// フォーマットに従ってstringに変換します。
		/// </summary>
		/// <param name="dt">変換する値</param>
		/// <param name="fmt">フォーマット</param>
		/// <returns>変換された文字列</returns>
		static public string ToString(DateTime dt, string fmt)
		{
			// Matching is exact and case-sensitive, and a null fmt reaches the default branch. The
			// year comes from Year.ToString(), which is not zero-padded, so year 5 is written as
			// "5".
			switch( fmt )
			{
				case "yyyy/MM/dd HH:mm:ss":
					return dt.Year.ToString()				// yyyy/MM/dd HH:mm:ss
						+ "/" + dt.ToString("MM")
						+ "/" + dt.ToString("dd")
						+ " " + dt.ToString("HH")
						+ ":" + dt.ToString("mm")
						+ ":" + dt.ToString("ss");

				case "yyyyMMdd HHmmss":
					return dt.Year.ToString() 				// yyyyMMdd HHmmss
						+ dt.ToString("MM")
						+ dt.ToString("dd")
						+ " " + dt.ToString("HH")
						+ dt.ToString("mm")
						+ dt.ToString("ss");

				case "yyyyMMddHHmmss":
					return dt.Year.ToString() 				// yyyyMMddHHmmss
						+ dt.ToString("MM")
						+ dt.ToString("dd")
						+ dt.ToString("HH")
						+ dt.ToString("mm")
						+ dt.ToString("ss");

				case "yyyy/MM/dd HH:mm":
					return dt.Year.ToString()				// yyyy/MM/dd HH:mm
						+ "/" + dt.ToString("MM")
						+ "/" + dt.ToString("dd")
						+ " " + dt.ToString("HH")
						+ ":" + dt.ToString("mm");

				case "yyyy/MM/dd":
					return dt.Year.ToString()				// yyyy/MM/dd
						+ "/" + dt.ToString("MM")
						+ "/" + dt.ToString("dd");

				case "yyyyMMdd":
					return dt.Year.ToString()				// yyyyMMdd
						+ dt.ToString("MM")
						+ dt.ToString("dd");

				// Month and day come from int ToString and are not padded, so 2024-03-05 gives
				// "2024/3/5".
				case "yyyy/M/d":						// yyyy/M/d
					return dt.Year.ToString()
						+ "/" + dt.Month.ToString()
						+ "/" + dt.Day.ToString();

				// The result ends with the trailing slash and has no day, for example "2024/3/".
				case "yyyy/M/":							// yyyy/M/
					return dt.Year.ToString()
						+ "/" + dt.Month.ToString()
						+ "/";

				case "yyyy/M/d H:mm":					// yyyy/M/d H:mm
					return dt.Year.ToString()
						+ "/" + dt.Month.ToString()
						+ "/" + dt.Day.ToString()
						+ " " + dt.Hour.ToString()
						+ ":" + dt.ToString("mm");

				// Takes the last two of the four year digits, so "2024" gives "24". A year below
				// 1000 has too few digits, and Substring throws.
				case "yy/MM/dd":
					return dt.Year.ToString().Substring(2, 2)		// yy/MM/dd
						+ "/" + dt.ToString("MM")
						+ "/" + dt.ToString("dd");
				
				case "yy/MM":
					return dt.Year.ToString().Substring(2, 2)		// yy/MM
						+ "/" + dt.ToString("MM");

				case "yyyy年MM月dd日":
					return dt.Year.ToString()				// yyyy年MM月dd日
						+ "年" + dt.ToString("MM")
						+ "月" + dt.ToString("dd")
						+ "日";

				case "MM/dd":			// MM/dd
					return dt.ToString("MM")
						+ "/" + dt.ToString("dd");
				
				case "M/d":			// M/d
					return dt.Month.ToString()
						+ "/" + dt.Day.ToString();

				case "HH:mm":			// HH:mm
					return dt.ToString("HH")
						+ ":" + dt.ToString("mm");

				case "HH:mm:ss":		// HH:mm:ss
					return dt.ToString("HH")
						+ ":" + dt.ToString("mm")
						+ ":" + dt.ToString("ss");
					
				case "H:mm":			// H:mm
					return dt.Hour.ToString()
						+ ":" + dt.ToString("mm");

				case "MM/dd HH:mm":		// MM/dd HH:mm
					return dt.ToString("MM")
						+ "/" + dt.ToString("dd")
						+ " " + dt.ToString("HH")
						+ ":" + dt.ToString("mm");

				case "HHmmss":			// HHmmss
					return dt.ToString("HHmmss");

				// "ddd" is the abbreviated weekday name for the current culture, so the text in
				// parentheses varies by culture.
				case "yyyy/MM/dd (ddd)":
					return dt.Year.ToString() 				// yyyy/MM/dd (ddd)
						+ "/" + dt.ToString("MM")
						+ "/" + dt.ToString("dd")
						+ " (" + dt.ToString("ddd") + ")";

				default:
					throw new FormatException( "渡されたフォーマット形式をサポートしていません " + fmt );
			}
		}

		/// <summary>
		/// フォーマットに従ってDateTimeに変換します。
		/// </summary>
		/// <param name="val">変換する値</param>
		/// <returns>変換されたDateTime</returns>
		static public DateTime ToDate( string val )
		{
			// Length 14 is read as yyyyMMddHHmmss, but only the date is taken. The time is dropped
			// and set to midnight.
			if( val.Length == 8 || val.Length == 14 )
			{
				return new DateTime(Convert.ToInt32(val.Substring( 0, 4 )), 
						Convert.ToInt32(val.Substring( 4, 2 )),
						Convert.ToInt32(val.Substring( 6, 2 )),
						0, 0, 0 );
			}
			else if( val.Length == 10 )
			{
				// Length 10 assumes separators at indices 4 and 7. They are skipped without being
				// checked, so "2024/03/05" gives 2024-03-05.
				return new DateTime(Convert.ToInt32(val.Substring( 0, 4 )), 
						Convert.ToInt32(val.Substring( 5, 2 )),
						Convert.ToInt32(val.Substring( 8, 2 )),
						0, 0, 0 );
			}
			else if( val.Length == 6 )
			{
				// Six characters are read as yyyyMM, and the day is fixed to 1.
				return new DateTime(Convert.ToInt32(val.Substring( 0, 4 )), 
						Convert.ToInt32(val.Substring( 4, 2 )),
						1,
						0, 0, 0 );
			}
			else
			{
				// Non-digit fields or an impossible date are not wrapped here. They surface as the
				// exceptions of Convert.ToInt32 or the DateTime constructor.
				throw new FormatException( "形式をサポートしていません" );
			}

		}

		/// <summary>
		/// フォーマットに従ってDateTimeに変換し、時刻を返す
		/// </summary>
		/// <param name="val">変換する値</param>
		/// <returns>変換された時刻</returns>
		static public DateTime ToTime( string val )
		{
			string str = "";

			// "HHmmss" is rewritten as "HH:mm:ss" for Convert.ToDateTime. That call parses with
			// the current culture and fills in today's date, so only the time part of the result
			// comes from val.
			if( val.Length == 6 )
			{
				str = val.Substring( 0, 2 )
					+ ":" + val.Substring( 2, 2 )
					+ ":" + val.Substring( 4, 2 );
			}
			else
			{
				throw new FormatException( "形式をサポートしていません" );
			}

			return Convert.ToDateTime(str);
		}

		/// <summary>
		/// フォーマットに従ってDateTimeに変換し、時刻を返す
		/// </summary>
		/// <param name="l">変換する値</param>
		/// <returns>変換された時刻</returns>
		static public DateTime ToTime( long l )
		{
			// The "000000" pattern pads to six digits, so 93005 becomes "093005" and then
			// 09:30:05. Values of a million or more, and every negative value (whose minus sign
			// adds a character), exceed six characters and fail the length check.
			string val = l.ToString("000000");
			string str = "";

			if( val.Length == 6 )
			{
				str = val.Substring( 0, 2 )
					+ ":" + val.Substring( 2, 2 )
					+ ":" + val.Substring( 4, 2 );
			}
			else
			{
				throw new FormatException( "形式をサポートしていません" );
			}

			return Convert.ToDateTime(str);
		}

		/// <summary>
		/// フォーマットに従ってDateTimeに変換します。
		/// </summary>
		/// <param name="val">変換する値</param>
		/// <returns>変換されたDateTime</returns>
		static public DateTime ToDateTime( string val )
		{
			// The catch turns every failure in the block into one FormatException and does not
			// keep the original exception. This covers null input, non-digit fields, impossible
			// dates and the unsupported-length case.
			try
			{
				val = val.Trim();

				if( val.Length == 14 )
				{
					return new DateTime(Convert.ToInt32(val.Substring( 0, 4 )), 
						Convert.ToInt32(val.Substring( 4, 2 )),
						Convert.ToInt32(val.Substring( 6, 2 )),
						Convert.ToInt32(val.Substring( 8, 2 )),
						Convert.ToInt32(val.Substring( 10, 2 )),
						Convert.ToInt32(val.Substring( 12, 2 )) );
				}
				else if( val.Length == 15 )
				{
					// Length 15 skips the character at index 8, which matches the "yyyyMMdd
					// HHmmss" output of ToString.
					return new DateTime(Convert.ToInt32(val.Substring( 0, 4 )), 
						Convert.ToInt32(val.Substring( 4, 2 )),
						Convert.ToInt32(val.Substring( 6, 2 )),
						Convert.ToInt32(val.Substring( 9, 2 )),
						Convert.ToInt32(val.Substring( 11, 2 )),
						Convert.ToInt32(val.Substring( 13, 2 )) );
				}
				else if( val.Length == 18 )
				{
					// Length 18 expects slashes at indices 4 and 7, then reads the hour directly
					// after the day at index 10, with no space between them.
					return new DateTime(Convert.ToInt32(val.Substring( 0, 4 )), 
						Convert.ToInt32(val.Substring( 5, 2 )),
						Convert.ToInt32(val.Substring( 8, 2 )),
						Convert.ToInt32(val.Substring( 10, 2 )),
						Convert.ToInt32(val.Substring( 13, 2 )),
						Convert.ToInt32(val.Substring( 16, 2 )) );
				}
				else if( val.Length == 19 )
				{
					// Length 19 matches the "yyyy/MM/dd HH:mm:ss" output, so "2024/03/05 14:07:09"
					// yields 2024-03-05 14:07:09.
					return new DateTime(Convert.ToInt32(val.Substring( 0, 4 )), 
						Convert.ToInt32(val.Substring( 5, 2 )),
						Convert.ToInt32(val.Substring( 8, 2 )),
						Convert.ToInt32(val.Substring( 11, 2 )),
						Convert.ToInt32(val.Substring( 14, 2 )),
						Convert.ToInt32(val.Substring( 17, 2 )) );
				}
				else
				{
					throw new FormatException();
				}
			}
			catch
			{
				throw new FormatException( "形式をサポートしていません" );
			}
		}
	}
}
