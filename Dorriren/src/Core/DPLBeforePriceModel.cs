using System;

namespace Dorriren.Core
{
	//======================================
	//前日値プライスリストモデルの基底
	//======================================
	/// <summary>
	/// Base of the previous-day price models (lastclose replies). It works like DPLModel on
	/// DPLBeforePriceData, whose fields also carry their contract month, and its callbacks take
	/// no sender. It derives from DPLModel so the views can treat every price-list model alike.
	/// </summary>
	public abstract class DPLBeforePriceModel : DPLModel
	{
		/// <summary>
		/// 項目毎の表示コールバック
		/// </summary>
		public new delegate void PLDetailsDelegate(DPLDetails d);

		/// <summary>
		/// コールバックに渡す1項目分の表示情報
		/// </summary>
		public new class DPLDetails
		{
			/// <summary>
			/// DPLModel.DPLDetails.STATUS と同じ意味
			/// </summary>
			public enum STATUS
			{
				NORMAL = 0,
				UPDATE,
				SILENCE
			}

			/// <summary>
			/// 値の特殊記号
			/// </summary>
			public enum SPECIAL_SIGN
			{
				NONE = 0,
				STOP_H,
				STOP_L,
				END_PRICE
			}

			private int mContractMonthIndex;
			private string mVal;
			private STATUS mStatus;
			private SPECIAL_SIGN mSpecialSign;
			private string mContractMonth;

			public DPLDetails(int contractMonthIndex, string val, STATUS status, SPECIAL_SIGN specialSign, string contractMonth)
			{
				mContractMonthIndex = contractMonthIndex;
				mVal = val;
				mStatus = status;
				mSpecialSign = specialSign;
				mContractMonth = contractMonth;
			}

			/// <summary>限月インデックス</summary>
			public int ContractMonthIndex { get { return mContractMonthIndex; } }
			/// <summary>値</summary>
			public string Val { get { return mVal; } }
			/// <summary>表示状態</summary>
			public STATUS Status { get { return mStatus; } }
			/// <summary>特殊記号</summary>
			public SPECIAL_SIGN SpecialSign { get { return mSpecialSign; } }
			/// <summary>限月</summary>
			public string ContractMonth { get { return mContractMonth; } }
		}

		/// <summary>
		/// 受信した全項目（限月インデックスと項目IDで一意）
		/// </summary>
		private DPLBeforePriceData mPLData = new DPLBeforePriceData();

		public DPLBeforePriceModel(DRequestContext req) : base(req)
		{
		}

		protected new DPLBeforePriceData PLData
		{
			get { return mPLData; }
		}

		/// <summary>
		/// Routes one field to its display callback. False means no callback took it.
		/// </summary>
		protected abstract bool CallBack(DPLBeforePriceData.FieldData fd, DPLDetails.STATUS status);

		/// <summary>
		/// DPLData は受け取らない
		/// </summary>
		protected sealed override bool CallBack(DPLData.FieldData fd, DPLModel.DPLDetails.STATUS status)
		{
			return false;
		}

		/// <summary>
		/// 受信毎に呼ばれる。合計などの加工データは UpdateData で通知する。
		/// </summary>
		protected virtual void MakeUserData(DPLBeforePriceData data)
		{
		}

		protected override bool ReceiveData(DData data)
		{
			if (!(data is DPLBeforePriceData))
			{
				return false;
			}
			DPLBeforePriceData plData = (DPLBeforePriceData)data;
			StoreData(plData);
			MakeUserData(plData);
			return true;
		}

		/// <summary>
		/// 加工データを受信データと同様に蓄積し、通知する
		/// </summary>
		protected void UpdateData(DPLBeforePriceData data)
		{
			StoreData(data);
		}

		/// <summary>
		/// A field with Fid -1 is a partition ID (区分ＩＤ): its value is the SubIndex of the
		/// fields that follow it. Live fields get the reverse timer and UPDATE; refresh fields NORMAL.
		/// </summary>
		private void StoreData(DPLBeforePriceData data)
		{
			DPLDetails.STATUS status = data.RefreshFlg ? DPLDetails.STATUS.NORMAL : DPLDetails.STATUS.UPDATE;
			bool partition = false;
			int partitionIndex = 0;
			foreach (DPLBeforePriceData.FieldData item in data.FieldDataArray)
			{
				DPLBeforePriceData.FieldData fd = item;
				if (fd.Fid == -1)
				{
					partition = int.TryParse(fd.Val, out partitionIndex);
					continue;
				}
				if (partition) fd.SubIndex = partitionIndex;

				bool called = CallBack(fd, status);
				fd.ColorTimer = (called && !data.RefreshFlg) ? ReverseTimer : 0;
				SetField(fd);
			}
		}

		/// <summary>
		/// 同じ限月インデックス・項目IDの項目を置き換え、なければ追加する
		/// </summary>
		private void SetField(DPLBeforePriceData.FieldData fd)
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
				DPLBeforePriceData.FieldData fd = mPLData[i];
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
				DPLBeforePriceData.FieldData fd = mPLData[i];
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
