/*
 * Serves as the base view for price lists. On construction it loads one stock's master row from
 * the user database into stockInfo, then applies colors through the overridable ReColorFix.
 * Subclasses call the color helpers for each detail row: price colors follow the status and
 * special sign, and rate colors follow the status and the sign of the value. GetAllContractMonth
 * returns the sorted contract months for a stock code.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace Dorriren.Core
{
	public class DPLView : DView, IColorChangeable
	{
		//----------------
		public enum BASETU_TYPE
		{
			/// <summary>
			/// Nothing stays when no flag column holds "1"; the other six map in order to the
			/// columns morning1_flag through after3_flag in GetPriceListInitData.
			/// </summary>
			Nothing = 0,
			Morning1 = 1,
			Morning2 = 2,
			Morning3 = 3,
			After1 = 4,
			After2 = 5,
			After3 = 6,
		}

		//----------------
		public struct StockInfo
		{
			///銘柄コード
			public string stockCode;
			///銘柄名称
			public string stockName;
			///取引区分
			public string tradeType;
			///カテゴリコード
			public string categoryCode;
			///カテゴリ名称
			public string categoryName;
			///チャート表示フラグ
			public string chartFlag;
			///オプション原戦銘柄コード
			public string optionBaseStockCode;
			///オプション刻幅銘柄コード
			public double optionUnitWidth;
			///小数点桁数
			public int decimalPoint;
			///単位名称
			public string unitName;
			///ジャンルコード
			public string genreCode;
			///単位倍率
			public double unitMagnification;
			///単位対象銘柄コード
			public string unitPairStockCode;
			///取引所コード
			public string exchangeCode;
			///取引コード
			public string tradeCode;
			///取引Ｎｏ
			public int tradeNo;
			///銘柄カテゴリコード
			public string stockCategoryCode;
			///銘柄カテゴリＮｏ
			public int stockCategoryNo;
			///単位入力タイプ
			public int unitType;
			/// <summary>
			/// Filled from the six flag columns; when several hold "1" the later column overwrites,
			/// so the last one wins.
			/// </summary>
			public DPLView.BASETU_TYPE lastBasetu;
		}

		//------------
		public DPLView()
		{
		}


		public DPLView(DFormStatus fstatus) : base(fstatus)
		{
			// The lookup comes first so stockInfo is filled when ReColorFix runs; a failed or
			// empty lookup leaves it holding the empty strings and zeros set at the start of
			// GetPriceListInitData.
			GetPriceListInitData(fstatus.SearchCode, out stockInfo);
			// ReColorFix is virtual and runs here from the base constructor, so an override
			// executes before the derived constructor body and must not depend on state that body
			// sets.
			ColorChange(new DSetupColor("souba"));
		}

		//--
		private Color mPriceForeColor;
		private Color mPriceBackColor;
		/// <summary>
		/// The reversed price pair has fixed defaults and no property, so only this class can
		/// change it; every other color is default(Color), which is Color.Empty, until assigned.
		/// </summary>
		private Color mPriceRevForeColor = Color.Black;
		private Color mPriceRevBackColor = Color.Yellow;
		private Color mRuledLineColor;
		private Color mRateEqualForeColor;
		private Color mRateEqualRevForeColor;
		private Color mRateEqualRevBackColor;
		private Color mRatePlusForeColor;
		private Color mRatePlusRevForeColor;
		private Color mRatePlusRevBackColor;
		private Color mRateMinusForeColor;
		private Color mRateMinusRevForeColor;
		private Color mRateMinusRevBackColor;
		private Color mStopHForeColor;
		private Color mStopLForeColor;
		private Color mKawaseForeColor;
		private Color mKawaseRevForeColor;
		private Color mKawaseRevBackColor;
		private Color mTempForeColor;

		public Color PriceForeColor { get => mPriceForeColor; set => mPriceForeColor = value; }
		public Color PriceBackColor { get => mPriceBackColor; set => mPriceBackColor = value; }
		public Color RuledLineColor { get => mRuledLineColor; set => mRuledLineColor = value; }
		public Color RateEqualForeColor { get => mRateEqualForeColor; set => mRateEqualForeColor = value; }
		public Color RateEqualRevForeColor { get => mRateEqualRevForeColor; set => mRateEqualRevForeColor = value; }
		public Color RateEqualRevBackColor { get => mRateEqualRevBackColor; set => mRateEqualRevBackColor = value; }
		public Color RatePlusForeColor { get => mRatePlusForeColor; set => mRatePlusForeColor = value; }
		public Color RatePlusRevForeColor { get => mRatePlusRevForeColor; set => mRatePlusRevForeColor = value; }
		public Color RatePlusRevBackColor { get => mRatePlusRevBackColor; set => mRatePlusRevBackColor = value; }
		public Color RateMinusForeColor { get => mRateMinusForeColor; set => mRateMinusForeColor = value; }
		public Color RateMinusRevForeColor { get => mRateMinusRevForeColor; set => mRateMinusRevForeColor = value; }
		public Color RateMinusRevBackColor { get => mRateMinusRevBackColor; set => mRateMinusRevBackColor = value; }
		public Color StopHForeColor { get => mStopHForeColor; set => mStopHForeColor = value; }
		public Color StopLForeColor { get => mStopLForeColor; set => mStopLForeColor = value; }
		public Color KawaseForeColor { get => mKawaseForeColor; set => mKawaseForeColor = value; }
		public Color KawaseRevForeColor { get => mKawaseRevForeColor; set => mKawaseRevForeColor = value; }
		public Color KawaseRevBackColor { get => mKawaseRevBackColor; set => mKawaseRevBackColor = value; }
		public Color TempForeColor { get => mTempForeColor; set => mTempForeColor = value; }

		/// <summary>
		/// This is a struct field: the parameterless constructor leaves its strings null, while the
		/// other constructor sets them to empty strings or to the values read.
		/// </summary>
		public DPLView.StockInfo stockInfo = new DPLView.StockInfo();
		//-------------------------------------------
		protected void SelectPriceColor(DPLModel.DPLDetails d, out Color fc, out Color bc)
		{
			//SPECIAL_SIGNを加味してから着色する
			bool stopH = false; bool stopL = false;
			// Only STOP_H and STOP_L affect the colors; any other special sign leaves both flags
			// false.
			if (d.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.STOP_H) stopH = true;
			else if (d.SpecialSign == DPLModel.DPLDetails.SPECIAL_SIGN.STOP_L) stopL = true;

			fc = PriceForeColor;
			bc = PriceBackColor;
			// In NORMAL status a stop sign changes only the foreground and the background stays
			// PriceBackColor; any other status ignores the sign and uses the reversed pair, Black
			// on Yellow by default.
			if (d.Status == DPLModel.DPLDetails.STATUS.NORMAL)
			{
				if (stopH) fc = StopHForeColor;
				else if (stopL) fc = StopLForeColor;
				else
				{
					fc = PriceForeColor;
					bc = PriceBackColor;
				}
			}
			else
			{
				fc = mPriceRevForeColor;
				bc = mPriceRevBackColor;
			}
		}


		/// <summary>
		/// Runs the full selection and keeps one half; GetPriceBackColor keeps the other half, so
		/// both stay consistent with SelectPriceColor.
		/// </summary>
		protected Color GetPriceForeColor(DPLModel.DPLDetails d)
		{
			Color fc, bc;
			SelectPriceColor(d, out fc, out bc);
			return fc;
		}


		protected Color GetPriceBackColor(DPLModel.DPLDetails d)
		{
			Color fc, bc;
			SelectPriceColor(d, out fc, out bc);
			return bc;
		}


		protected void SelectRateColor(DPLModel.DPLDetails d, out Color fc, out Color bc)
		{
			// Only the sign of d.Val as a double matters: for example -1.5 gives sign -1 and the
			// minus colors, 0 gives the equal colors, and 2.0 gives the plus colors.
			double dt = Convert.ToDouble(d.Val);

			fc = RateEqualForeColor;
			bc = PriceBackColor;
			int sign = Math.Sign(dt);
			// In NORMAL status only the foreground follows the sign and the background stays
			// PriceBackColor; in any other status each sign has its own reversed foreground and
			// background pair.
			if (d.Status == DPLModel.DPLDetails.STATUS.NORMAL)
			{

				switch (sign)
				{
					case -1:fc = RateMinusForeColor; bc = PriceBackColor; break;
					case 0: fc = RateEqualForeColor; bc = PriceBackColor; break;
					case 1: fc = RatePlusForeColor; bc = PriceBackColor; break;
				}
			}
			else
			{
				switch (sign)
				{
					case -1:fc = RateMinusRevForeColor; bc = RateMinusRevBackColor; break;
					case 0: fc = RateEqualRevForeColor; bc = RateEqualRevBackColor; break;
					case 1: fc = RatePlusRevForeColor; bc = RatePlusRevBackColor; break;
				}
			}
		}


		protected Color GetRateForeColor(DPLModel.DPLDetails d)
		{
			Color fc, bc;
			SelectRateColor(d, out fc, out bc);
			return fc;
		}


		protected Color GetRateBackColor(DPLModel.DPLDetails d)
		{
			Color fc, bc;
			SelectRateColor(d, out fc, out bc);
			return bc;
		}


		private bool GetPriceListInitData(string searchCode, out StockInfo info)
		{
			// Every field is reset first because an out parameter must be assigned on all paths,
			// so a null connection or a missing row yields empty strings, zeros and Nothing.
			info.stockCode = "";
			info.stockName = "";
			info.tradeType = "";
			info.categoryCode = "";
			info.categoryName = "";
			info.chartFlag = "";
			info.optionBaseStockCode = "";
			info.optionUnitWidth = 0;
			info.decimalPoint = 0;
			info.unitName = "";
			info.genreCode = "";
			info.unitMagnification = 0;
			info.exchangeCode = "";
			info.unitPairStockCode = "";
			info.tradeCode = "";
			info.tradeNo = 0;
			info.stockCategoryCode = "";
			info.stockCategoryNo = 0;
			info.unitType = 0;
			info.lastBasetu = DPLView.BASETU_TYPE.Nothing;

			try
			{
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					if (conn == null) return false;
					OleDbCommand comm = conn.CreateCommand();

					string SQL = "";
					SQL += "select" ;
					SQL += " s.stock_code," ;
					SQL += " s.stock_name," ;
					SQL += " s.trade_type," ;
					SQL += " s.news_genre_code," ;
					SQL += " g.name," ;
					SQL += " s.chart_flag," ;
					SQL += " s.option_base_stock_code," ;
					SQL += " s.option_unit_width, " ;
					SQL += " s.places_of_decimals, " ;
					SQL += " s.unit, " ;
					SQL += " s.genre_code, " ;
					SQL += " s.unit_magnification, " ;
					SQL += " s.unit_pair_stock_code, " ;
					SQL += " s.exchange_code, " ;
					SQL += " s.trade_code, " ;
					SQL += " s.trade_no, " ;
					SQL += " s.category_code, " ;
					SQL += " s.category_no, " ;
					SQL += " s.unit_type, " ;
					SQL += " s.morning1_flag, " ;
					SQL += " s.morning2_flag, " ;
					SQL += " s.morning3_flag, " ;
					SQL += " s.after1_flag, " ;
					SQL += " s.after2_flag, " ;
					SQL += " s.after3_flag ";
					SQL += "from" ;
					SQL += " STOCK_M s left outer join NEWS_GENRE_M g ";
					SQL += "on (s.news_genre_code = g.news_genre_code and g.delete_time is Null)";
					SQL += "where ";
					SQL += " s.stock_code = ? and";
					SQL += " s.delete_time is Null";

					comm.CommandText = SQL;
					// OleDb binds ? placeholders by position, not by name; a null search code is
					// sent as an empty string.
					comm.Parameters.AddWithValue("@stock_code", searchCode ?? "");
					using (OleDbDataReader rd = comm.ExecuteReader())
					{
						// Only the first row is read; with no row the defaults stay and the method
						// still returns true.
						if (rd.Read())
						{
							// Ordinals follow the order of the select list, so adding or moving a
							// column means renumbering every read below. The typed getters do not
							// convert, so a column type that differs from its getter throws
							// InvalidCastException, which the OleDbException catch does not
							// handle.
							if (!rd.IsDBNull(0)) info.stockCode = rd.GetString(0).Trim();
							if (!rd.IsDBNull(1)) info.stockName = rd.GetString(1).Trim();
							if (!rd.IsDBNull(2)) info.tradeType = rd.GetString(2).Trim();
							if (!rd.IsDBNull(3)) info.categoryCode = rd.GetString(3).Trim();
							if (!rd.IsDBNull(4)) info.categoryName = rd.GetString(4).Trim();
							if (!rd.IsDBNull(5)) info.chartFlag = rd.GetString(5).Trim();
							if (!rd.IsDBNull(6)) info.optionBaseStockCode = rd.GetString(6).Trim();
							if (!rd.IsDBNull(7)) info.optionUnitWidth = rd.GetDouble(7);
							if (!rd.IsDBNull(8)) info.decimalPoint = rd.GetInt32(8);
							if (!rd.IsDBNull(9)) info.unitName = rd.GetString(9).Trim();
							if (!rd.IsDBNull(10)) info.genreCode = rd.GetString(10).Trim();
							if (!rd.IsDBNull(11)) info.unitMagnification = rd.GetDouble(11);
							if (!rd.IsDBNull(12)) info.unitPairStockCode = rd.GetString(12).Trim();
							if (!rd.IsDBNull(13)) info.exchangeCode = rd.GetString(13).Trim();
							if (!rd.IsDBNull(14)) info.tradeCode = rd.GetString(14).Trim();
							if (!rd.IsDBNull(15)) info.tradeNo = rd.GetInt32(15);
							if (!rd.IsDBNull(16)) info.stockCategoryCode = rd.GetString(16).Trim();
							if (!rd.IsDBNull(17)) info.stockCategoryNo = rd.GetInt32(17);
							if (!rd.IsDBNull(18)) info.unitType = rd.GetInt32(18);

							// Example: morning1_flag "1" and after2_flag "1" give After2, because
							// after2 is read later; a flag other than "1" after trimming leaves
							// the earlier choice.
							if (!rd.IsDBNull(19))	{if (rd.GetString(19).Trim() == "1") info.lastBasetu = DPLView.BASETU_TYPE.Morning1;}
							if (!rd.IsDBNull(20))	{if (rd.GetString(20).Trim() == "1") info.lastBasetu = DPLView.BASETU_TYPE.Morning2;}
							if (!rd.IsDBNull(21))	{if (rd.GetString(21).Trim() == "1") info.lastBasetu = DPLView.BASETU_TYPE.Morning3;}
							if (!rd.IsDBNull(22))	{if (rd.GetString(22).Trim() == "1") info.lastBasetu = DPLView.BASETU_TYPE.After1;}
							if (!rd.IsDBNull(23))	{if (rd.GetString(23).Trim() == "1") info.lastBasetu = DPLView.BASETU_TYPE.After2;}
							if (!rd.IsDBNull(24))	{if (rd.GetString(24).Trim() == "1") info.lastBasetu = DPLView.BASETU_TYPE.After3;}
						}
						rd.Close();
					}
					conn.Close();
				}
			}
			catch (OleDbException)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The list holds the trimmed contract_month strings in ascending order. For example, two
		/// rows give two entries and true, and no rows give an empty list and false.
		/// </summary>
		protected bool GetAllContractMonth(string StockCode, out ArrayList ContractMonthArray)
		{
			ContractMonthArray = new ArrayList();
			bool ret = false;

			try
			{
				using (OleDbConnection conn = DSystemStatus.Instance.ADOConnectUserMDB())
				{
					if (conn == null) return false;
					OleDbCommand comm = conn.CreateCommand();

					string sql = "Select ";
					sql += "CI.contract_month ";
					sql += "From STOCK_M As STC Inner Join CONTRACT_INFO As CI ";
					sql += "On STC.stock_code = CI.stock_code ";
					sql += "Where ";
					sql += "STC.stock_code = ? AND ";
					sql += "STC.delete_time is Null ";
					sql += "Order By CI.contract_month ";

					comm.CommandText = sql;
					comm.Parameters.AddWithValue("@stock_code", StockCode ?? "");
					using (OleDbDataReader rd = comm.ExecuteReader())
					{
						// The for update ret = true runs after each loop body, so ret turns true
						// once any row is read, even if its value was null.
						for (; rd.Read(); ret = true) if (!rd.IsDBNull(0)) ContractMonthArray.Add(rd.GetString(0).Trim());
						rd.Close();
					}
					conn.Close();
				}
			}
			catch (OleDbException e)
			{
				// If ErrorExitSystem returns, the method returns whatever ret held, and the list
				// keeps the rows read so far.
				DSystemStatus.Instance.ErrorExitSystem(e);
			}
			return ret;
		}

		/// <summary>
		/// Passes the fixed function key to ReColorFix; any exception the override throws is caught
		/// and dropped, so the caller keeps whatever colors were set before the throw.
		/// </summary>
		public void ColorChange(DSetupColor setupcolor)
		{
			try
			{
				ReColorFix(setupcolor, "souba");
			}
			catch
			{
			}
		}

		//---色変え---
		protected virtual void ReColorFix(DSetupColor setupcolor, string func)
		{
		}

		//-----------------
	}
}
