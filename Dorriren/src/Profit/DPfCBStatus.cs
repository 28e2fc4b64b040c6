namespace Dorriren.Profit
{
	/// <summary>
	/// コモディティで取引不可の場合、スナップショットには見せない措置
	/// </summary>
	public class DPfCBStatus
	{
		/// <summary>
		///  False：コモと全対象はサポートリストと単品を求める、True：それ以外
		/// </summary>
		public bool CbInvalidAll
		{
			get { return mCbInvalidAll; }
			set { mCbInvalidAll = value; }
		}

		/// <summary>
		///  False：コモの金属対象は単品を求める、True：それ以外
		/// </summary>
		public bool CbInvalidMetal
		{
			get { return mCbInvalidMetal; }
			set { mCbInvalidMetal = value; }
		}

		/// <summary>
		///  False：コモの石油対象は単品を求める、True：それ以外
		/// </summary>
		public bool CbInvalidOil
		{
			get { return mCbInvalidOil; }
			set { mCbInvalidOil = value; }
		}

		/// <summary>
		///  False：コモのゴム対象は単品を求める、True：それ以外
		/// </summary>
		public bool CbInvalidRubber
		{
			get { return mCbInvalidRubber; }
			set { mCbInvalidRubber = value; }
		}

		/// <summary>
		///  False：コモの穀物対象は単品を求める、True：それ以外
		/// </summary>
		public bool CbInvalidGrain
		{
			get { return mCbInvalidGrain; }
			set { mCbInvalidGrain = value; }
		}

		/// <summary>
		///  False：コモの砂糖対象は単品を求める、True：それ以外
		/// </summary>
		public bool CbInvalidSugar
		{
			get { return mCbInvalidSugar; }
			set { mCbInvalidSugar = value; }
		}

		/// <summary>
		///  False：コモのその他対象は単品を求める、True：それ以外
		/// </summary>
		public bool CbInvalidElse
		{
			get { return mCbInvalidElse; }
			set { mCbInvalidElse = value; }
		}

		//変数定義
		private bool mCbInvalidAll = false;				//コモのすべて対象		false：コモと全対象はサポートリストと単品を求める、 true：それ以外
		private bool mCbInvalidMetal = false;			//コモの金属対象		false：コモの金属対象は単品を求める
		private bool mCbInvalidOil = false;				//コモの石油対象		false：コモの石油対象は単品を求める
		private bool mCbInvalidRubber = false;			//コモのゴム対象		false：コモのゴム対象は単品を求める
		private bool mCbInvalidGrain = false;			//コモの穀物対象		false：コモの穀物対象は単品を求める
		private bool mCbInvalidSugar = false;			//コモの砂糖対象		false：コモの砂糖対象は単品を求める
		private bool mCbInvalidElse = false;			//コモのその他対象		false：コモのその他対象は単品を求める

		public DPfCBStatus()
		{

		}

		//このコードはコモディティーか.
		public bool ChkInvalid(string code)
		{
			if(code.Length < 4) return true;

			string c2 = code.Substring(0, 4);

			switch(c2)
			{
				case "1GL8"://金
				case "1PD8"://パラジウム
				case "1PL8"://白金
				case "1SL8"://銀
					if(mCbInvalidMetal) return false;
					if(mCbInvalidAll) return false;
					break;

				case "1DO8"://ドバイ原油
				case "1GA8"://ガソリン
				case "1HO8"://灯油
				case "1PT8"://アジア原油
					if(mCbInvalidOil) return false;
					if(mCbInvalidAll) return false;
					break;

				case "1RU8"://ゴム
					if(mCbInvalidRubber) return false;
					if(mCbInvalidAll) return false;
					break;

				case "1CN8"://トウモロコシ
				case "1RB8"://コメ
				case "1SB8"://小麦
					if(mCbInvalidGrain) return false;
					if(mCbInvalidAll) return false;
					break;

				case "1CF8"://生糖
				case "1SG8"://粗糖
					if(mCbInvalidSugar) return false;
					if(mCbInvalidAll) return false;
					break;

				case "1OC8"://天候デリバティブ
					if(mCbInvalidElse) return false;
					if(mCbInvalidAll) return false;
					break;
			}

			return true;
		}

	}
}
