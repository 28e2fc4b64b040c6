using System;
using System.Collections;

namespace Dorriren.Core
{
	//======================================
	//プライスリストモデルの基底
	//======================================
	/// <summary>
	/// Base of the price-list models. It keeps every field received for the request in PLData,
	/// hands each field to the subclass's CallBack, and counts down the reverse-colour timer of
	/// fields that arrived as live updates.
	/// </summary>
	public abstract class DPLModel : DModel
	{
		/// <summary>
		/// 項目毎の表示コールバック（sender はモデル自身）
		/// </summary>
		public delegate void PLDetailsDelegate(object sender, DPLDetails d);

		/// <summary>
		/// コールバックに渡す1項目分の表示情報
		/// </summary>
		public class DPLDetails
		{
			/// <summary>
			/// NORMAL: 通常表示（リフレッシュ・反転終了）、UPDATE: 新着の更新（反転表示）、
			/// SILENCE: 反転中の値の再通知（新着ではない）
			/// </summary>
			public enum STATUS
			{
				NORMAL = 0,
				UPDATE,
				SILENCE
			}

			/// <summary>
			/// 価格の特殊気配
			/// </summary>
			public enum SPECIAL_SIGN
			{
				NONE = 0,
				STOP_H,
				STOP_L,
				END_PRICE,
				NEUTRAL,
				CLEAR,
				DUMMY,
				SIGN_A,
				SIGN_B,
				SIGN_D,
				SIGN_E,
				SIGN_F,
				SIGN_G
			}

			// 各画面が使う通常状態の別名
			public static class VALUE_STATUS { public const STATUS NORMAL = STATUS.NORMAL; }
			public static class DPL_STATUS { public const STATUS INST_NORMAL = STATUS.NORMAL; }
			public static class DETAIL_STATUS { public const STATUS DETAIL_STATUS_NOMAL = STATUS.NORMAL; }
			public static class DATA_STATUS { public const STATUS REAL = STATUS.NORMAL; }
			public static class STOCK_STATUS { public const STATUS ERROR = STATUS.NORMAL; }

			private int mContractMonthIndex;
			private string mVal;
			private STATUS mStatus;
			private SPECIAL_SIGN mSpecialSign;

			public DPLDetails(int contractMonthIndex, string val, STATUS status, SPECIAL_SIGN specialSign)
			{
				mContractMonthIndex = contractMonthIndex;
				mVal = val;
				mStatus = status;
				mSpecialSign = specialSign;
			}

			/// <summary>限月インデックス</summary>
			public int ContractMonthIndex { get { return mContractMonthIndex; } }
			/// <summary>値</summary>
			public string Val { get { return mVal; } }
			/// <summary>表示状態</summary>
			public STATUS Status { get { return mStatus; } }
			/// <summary>特殊気配</summary>
			public SPECIAL_SIGN SpecialSign { get { return mSpecialSign; } }
		}

		/// <summary>
		/// 受信した全項目（限月インデックスと項目IDで一意）
		/// </summary>
		private DPLData mPLData = new DPLData();
		/// <summary>
		/// 反転表示の時間（ミリ秒）
		/// </summary>
		private double mReverseTimer = 3000;
		/// <summary>
		/// 受信済みの最新日付（GetDate / GetFDate）
		/// </summary>
		private DateTime mDataDate = DateTime.MinValue;
		private DateTime mFDataDate = DateTime.MinValue;

		/// <summary>
		/// データの日付が進んだ（sender はモデル自身）
		/// </summary>
		public event EventHandler DayChanged;
		/// <summary>
		/// F日付（項目22）が進んだ（sender はモデル自身）
		/// </summary>
		public event EventHandler FDayChanged;

		public DPLModel(DRequestContext req) : base(req)
		{
		}

		//-------------
		/// <summary>
		/// リクエストした銘柄コード
		/// </summary>
		public string StockCode
		{
			get { return ((DPLRequestContext)RequestContext).StockCode; }
		}

		protected DPLData PLData
		{
			get { return mPLData; }
		}

		protected double ReverseTimer
		{
			get { return mReverseTimer; }
			set { mReverseTimer = value; }
		}
		//-------------

		/// <summary>
		/// Routes one field to its display callback. False means no callback took it, so the
		/// field is stored without a reverse-colour timer.
		/// </summary>
		protected abstract bool CallBack(DPLData.FieldData fd, DPLDetails.STATUS status);

		/// <summary>
		/// 受信毎に呼ばれる。合計などの加工データは UpdateData / CallData で通知する。
		/// </summary>
		protected virtual void MakeUserData(DPLData data)
		{
		}

		/// <summary>
		/// 受信データの日付（なければ DateTime.MinValue）
		/// </summary>
		protected virtual DateTime GetDate(DPLData data)
		{
			return DateTime.MinValue;
		}

		/// <summary>
		/// 受信データのF日付（なければ DateTime.MinValue）
		/// </summary>
		protected virtual DateTime GetFDate(DPLData data)
		{
			return DateTime.MinValue;
		}

		/// <summary>
		/// 日付が進んだとき、DayChanged の通知前に呼ばれる
		/// </summary>
		protected virtual void BeginDayChanged()
		{
		}

		protected override bool ReceiveData(DData data)
		{
			if (!(data is DPLData))
			{
				return false;
			}
			DPLData plData = (DPLData)data;

			// 日替わりは、画面のクリアが当日の値を消さないよう項目の通知より先に行う
			DateTime date = GetDate(plData);
			if (date != DateTime.MinValue)
			{
				if (mDataDate != DateTime.MinValue && mDataDate < date)
				{
					BeginDayChanged();
					if (DayChanged != null) DayChanged(this, EventArgs.Empty);
				}
				if (mDataDate < date) mDataDate = date;
			}
			DateTime fdate = GetFDate(plData);
			if (fdate != DateTime.MinValue)
			{
				if (mFDataDate != DateTime.MinValue && mFDataDate < fdate)
				{
					if (FDayChanged != null) FDayChanged(this, EventArgs.Empty);
				}
				if (mFDataDate < fdate) mFDataDate = fdate;
			}

			StoreData(plData);
			MakeUserData(plData);
			return true;
		}

		/// <summary>
		/// 加工データを受信データと同様に蓄積し、通知する
		/// </summary>
		protected void UpdateData(DPLData data)
		{
			StoreData(data);
		}

		/// <summary>
		/// 蓄積せずに通知だけ行う（反転時間を持つ項目は UPDATE で通知）
		/// </summary>
		protected void CallData(ArrayList fields)
		{
			foreach (DPLData.FieldData fd in fields)
			{
				CallBack(fd, fd.ColorTimer != 0 ? DPLDetails.STATUS.UPDATE : DPLDetails.STATUS.NORMAL);
			}
		}

		/// <summary>
		/// A field with Fid -1 is a partition ID (区分ＩＤ): its value is the SubIndex of the
		/// fields that follow it, e.g. "-1" for a total. Live fields get the reverse timer and
		/// UPDATE; refresh fields NORMAL.
		/// </summary>
		private void StoreData(DPLData data)
		{
			DPLDetails.STATUS status = data.RefreshFlg ? DPLDetails.STATUS.NORMAL : DPLDetails.STATUS.UPDATE;
			bool partition = false;
			int partitionIndex = 0;
			foreach (DPLData.FieldData item in data.FieldDataArray)
			{
				DPLData.FieldData fd = item;
				if (fd.Fid == -1)
				{
					partition = int.TryParse(fd.Val, out partitionIndex);
					continue;
				}
				if (partition) fd.SubIndex = partitionIndex;

				bool called = CallBack(fd, status);
				fd.ColorTimer = (called && !data.RefreshFlg) ? mReverseTimer : 0;
				SetField(fd);
			}
		}

		/// <summary>
		/// 同じ限月インデックス・項目IDの項目を置き換え、なければ追加する
		/// </summary>
		private void SetField(DPLData.FieldData fd)
		{
			int size = mPLData.Size;
			for (int i = 0; i < size; i++)
			{
				if (mPLData[i].SubIndex == fd.SubIndex && mPLData[i].Fid == fd.Fid)
				{
					mPLData[i] = fd;
					return;
				}
			}
			mPLData[size] = fd;
		}

		/// <summary>
		/// 蓄積した全項目を再通知する（反転中の項目は SILENCE）
		/// </summary>
		protected override void RefreshData()
		{
			int size = mPLData.Size;
			for (int i = 0; i < size; i++)
			{
				DPLData.FieldData fd = mPLData[i];
				CallBack(fd, fd.ColorTimer != 0 ? DPLDetails.STATUS.SILENCE : DPLDetails.STATUS.NORMAL);
			}
		}

		/// <summary>
		/// 反転時間を減らし、0になった項目を通常表示で再通知する
		/// </summary>
		protected override void OnReverseTimer(double TimerInterval)
		{
			int size = mPLData.Size;
			for (int i = 0; i < size; i++)
			{
				DPLData.FieldData fd = mPLData[i];
				if (fd.ColorTimer > 0)
				{
					fd.ColorTimer -= TimerInterval;
					if (fd.ColorTimer <= 0)
					{
						fd.ColorTimer = 0;
						mPLData[i] = fd;
						CallBack(fd, DPLDetails.STATUS.NORMAL);
					}
					else
					{
						mPLData[i] = fd;
					}
				}
			}
		}
	}
}
