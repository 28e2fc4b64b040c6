/*
 * Holds print layout settings (header and footer text, fonts, margins, layout values and a color
 * mode) in one object that the constructor publishes as the static Instance. It also reads stored
 * values for these settings from the row with id 0 of the PRINT_SETTINGS table in the user
 * database. Each static getter opens its own connection and runs one single-column query, then
 * returns an empty string or zero when the row or value is missing. SetExColorMode combines the
 * stored color mode with printer capabilities to decide whether a print document renders in color.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Dorriren.Core;

namespace Dorriren.Core
{
	/// <summary>
	/// 印刷設定
	/// </summary>
	public class DPrintSettings
	{
		/// <summary>
		/// 印刷設定ホルダーを取得する
		/// </summary>
		public static DPrintSettings Instance
		{
			// Returns whichever DPrintSettings was constructed last, since each constructor
			// overwrites the shared field; it is null before any instance exists.
			get
			{
				return (mPrintSettings);
			}
		}

		public string Header //ヘッダー文字列
		{
			get
			{
				return (mHeader);
			}
			set
			{
				mHeader = value;
			}
		}

		public Font HeaderFont //ヘッダーフォント
		{
			get
			{
				return (mHeaderFont);
			}
			set
			{
				mHeaderFont = value;
			}
		}

		public int HeaderMargin //ヘッダーマージン
		{
			get
			{
				return (mHeaderMargin);
			}
			set
			{
				mHeaderMargin = value;
			}
		}

		public int HeaderLayout //ヘッダー配置
		{
			get
			{
				return (mHeaderLayout);
			}
			set
			{
				mHeaderLayout = value;
			}
		}

		public string Footer //フッター文字列
		{
			get
			{
				return (mFooter);
			}
			set
			{
				mFooter = value;
			}
		}

		public Font FooterFont //フッターフォント
		{
			get
			{
				return (mFooterFont);
			}
			set
			{
				mFooterFont = value;
			}
		}

		public int FooterMargin //フッターマージン
		{
			get
			{
				return (mFooterMargin);
			}
			set
			{
				mFooterMargin = value;
			}
		}

		public int FooterLayout //フッター配置
		{
			get
			{
				return (mFooterLayout);
			}
			set
			{
				mFooterLayout = value;
			}
		}

		public Font HeaderPageCountFont //ヘッダーページ数フォント
		{
			get
			{
				return (mHeaderPageCountFont);
			}
			set
			{
				mHeaderPageCountFont = value;
			}
		}

		public Font HeaderDateTimeFont //ヘッダー日時フォント
		{
			get
			{
				return (mHeaderDateTimeFont);
			}
			set
			{
				mHeaderDateTimeFont = value;
			}
		}

		public Font SubHeaderFont //サブヘッダーフォント
		{
			get
			{
				return (mSubHeaderFont);
			}
			set
			{
				mSubHeaderFont = value;
			}
		}

		public Font RowHeaderFont //見出しフォント
		{
			get
			{
				return (mRowHeaderFont);
			}
			set
			{
				mRowHeaderFont = value;
			}
		}

		public Font BodyFont //本文フォント
		{
			get
			{
				return (mBodyFont);
			}
			set
			{
				mBodyFont = value;
			}
		}

		public int SectionMargin //セクション間空白
		{
			get
			{
				return (mSectionMargin);
			}
			set
			{
				mSectionMargin = value;
			}
		}

		/// <summary>
		/// SetExColorMode reads 0 as automatic, 1 as color and 2 as monochrome, and treats any
		/// other value as monochrome.
		/// </summary>
		public int PrtColorMode //印刷色指定
		{
			get
			{
				return (mPrtColorMode);
			}
			set
			{
				mPrtColorMode = value;
			}
		}

		/// <summary>
		/// These are the defaults until a caller assigns values; the static database getters below
		/// never write to these fields.
		/// </summary>
		private string mHeader = "";
		private string mFooter = "";
		private int mSectionMargin = 0;
		private int mHeaderMargin = 20;
		private int mFooterMargin = 10;
		private int mHeaderLayout = 0;
		private int mFooterLayout = 0;
		private int mPrtColorMode = 0;
		/// <summary>
		/// Every default font uses the same face at 10 points except the header font, which is 12.
		/// </summary>
		private Font mHeaderFont = new Font("MS UI Gothic", (float)12);
		private Font mHeaderPageCountFont = new Font("MS UI Gothic", (float)10);
		private Font mHeaderDateTimeFont = new Font("MS UI Gothic", (float)10);
		private Font mFooterFont = new Font("MS UI Gothic", (float)10);
		private Font mBodyFont = new Font("MS UI Gothic", (float)10);
		private Font mSubHeaderFont = new Font("MS UI Gothic", (float)10);
		private Font mRowHeaderFont = new Font("MS UI Gothic", (float)10);
		/// <summary>
		/// Shared reference behind Instance, assigned only in the constructor.
		/// </summary>
		private static DPrintSettings mPrintSettings = null;

		/// <summary>
		/// Registers this object as the shared Instance, replacing any earlier one.
		/// </summary>
		public DPrintSettings()
		{
			//自身をセット
			mPrintSettings = this;
		}

		//印刷設定からヘッター値を取得
		public static string GetHeaderStr()
		{
			OleDbCommand mCommand;
			string outStr = "";

			try
			{
				//ユーザーmdbを開く
				using (OleDbConnection mConnect = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					mCommand = mConnect.CreateCommand();
					// Settings live in a single row keyed id = 0; if that row is absent, Read
					// returns false and the empty default is returned.
					mCommand.CommandText = "SELECT print_header FROM PRINT_SETTINGS WHERE id = 0";
					using (OleDbDataReader mReader = mCommand.ExecuteReader())
					{
						if (mReader.Read())
						{
							// A DBNull value leaves the empty default, and surrounding whitespace
							// is trimmed, so a stored "  Title " yields "Title".
							if (!mReader.IsDBNull(0)) outStr = mReader.GetString(0).Trim();
						}
						mReader.Close();
					}
					mConnect.Close();
				}
			}
			catch (OleDbException e)
			{
				// Database errors are handed to ErrorExitSystem; if that call returns, execution
				// falls through and the default value is returned.
				DSystemStatus.Instance.ErrorExitSystem(e);
			}
			return (outStr);
		}

		//印刷設定からヘッター配置値を取得
		public static int GetHeaderLayout()
		{
			OleDbCommand mCommand;
			int outLayout = 0;

			try
			{
				//ユーザーmdbを開く
				using (OleDbConnection mConnect = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					mCommand = mConnect.CreateCommand();
					mCommand.CommandText = "SELECT print_header_layout FROM PRINT_SETTINGS WHERE id = 0";
					using (OleDbDataReader mReader = mCommand.ExecuteReader())
					{
						if (mReader.Read())
						{
							// A missing row or a null column yields 0; a non-null value is read
							// with GetInt32, so the column must hold a 32-bit integer.
							if (!mReader.IsDBNull(0)) outLayout = mReader.GetInt32(0);
						}
						mReader.Close();
					}
					mConnect.Close();
				}
			}
			catch (OleDbException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);
			}
			return (outLayout);
		}

		//印刷設定からフッター文字値を取得
		public static string GetFooterStr()
		{
			OleDbCommand mCommand;
			string outStr = "";

			try
			{
				//ユーザーmdbを開く
				using (OleDbConnection mConnect = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					mCommand = mConnect.CreateCommand();
					mCommand.CommandText = "SELECT print_footer FROM PRINT_SETTINGS WHERE id = 0";
					using (OleDbDataReader mReader = mCommand.ExecuteReader())
					{
						if (mReader.Read())
						{
							// Same pattern as GetHeaderStr, applied to the print_footer column.
							if (!mReader.IsDBNull(0)) outStr = mReader.GetString(0).Trim();
						}
						mReader.Close();
					}
					mConnect.Close();
				}
			}
			catch (OleDbException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);
			}
			return (outStr);
		}

		//印刷設定からフッター配置値を取得
		public static int GetFooterLayout()
		{
			OleDbCommand mCommand;
			int outLayout = 0;

			try
			{
				//ユーザーmdbを開く
				using (OleDbConnection mConnect = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					mCommand = mConnect.CreateCommand();
					mCommand.CommandText = "SELECT print_footer_layout FROM PRINT_SETTINGS WHERE id = 0";
					using (OleDbDataReader mReader = mCommand.ExecuteReader())
					{
						if (mReader.Read())
						{
							if (!mReader.IsDBNull(0)) outLayout = mReader.GetInt32(0);
						}
						mReader.Close();
					}
					mConnect.Close();
				}
			}
			catch (OleDbException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);
			}
			return (outLayout);
		}

		//印刷設定から印刷色モード値を取得
		public static int GetPrintColorMode()
		{
			OleDbCommand mCommand;
			int outLayout = 0;

			try
			{
				//ユーザーmdbを開く
				using (OleDbConnection mConnect = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					mCommand = mConnect.CreateCommand();
					mCommand.CommandText = "SELECT print_color_mode FROM PRINT_SETTINGS WHERE id = 0";
					using (OleDbDataReader mReader = mCommand.ExecuteReader())
					{
						if (mReader.Read())
						{
							// A missing row or a null value gives mode 0, which SetExColorMode
							// treats as automatic.
							if (!mReader.IsDBNull(0)) outLayout = mReader.GetInt32(0);
						}
						mReader.Close();
					}
					mConnect.Close();
				}
			}
			catch (OleDbException e)
			{
				DSystemStatus.Instance.ErrorExitSystem(e);
			}
			return (outLayout);
		}

		//カスタムプリントオブジェクトにモードを反映
		//引数：カスタムプリントオブジェクト
		//戻値：なし
		public static void SetExColorMode(DPrintDocumentEx printEx)
		{
			// The mode is read fresh from the database on every call and copied into the
			// document's own PrintSettings before the color flag is decided.
			int mode = GetPrintColorMode();
			printEx.PrintSettings.PrtColorMode = mode;

			switch (mode)
			{
				// In automatic mode, color is used only when the printer reports color support and
				// the default page settings also request color; for example, a color printer whose
				// page settings have Color = false prints monochrome.
				case 0:
					//自動
					if ((printEx.PrinterSettings.SupportsColor == true) && (printEx.DefaultPageSettings.Color == true))
						printEx.ColorMode = true;
					else
						printEx.ColorMode = false;
					break;
				case 1:
					//カラー
					printEx.ColorMode = true;
					break;
				case 2:
					//モノクロ
					printEx.ColorMode = false;
					break;
				// Any value outside 0 to 2, including negatives, falls back to monochrome.
				default:
					//モノクロ
					printEx.ColorMode = false;
					break;
			}
		}
	}
}
