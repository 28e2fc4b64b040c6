using System;

namespace Dorriren.Core
{
	//======================================
	//気配モデルの基底
	//======================================
	/// <summary>
	/// Base of the quote (気配) models. It works like DPLModel on DKehaiData: every field is kept,
	/// handed to the subclass's CallBack, and live updates count down a reverse-colour timer.
	/// </summary>
	public abstract class DKehaiModel : DModel
	{
		/// <summary>
		/// 項目毎の表示コールバック（sender はモデル自身）
		/// </summary>
		public delegate void KehaiDetailsDelegate(object sender, DKehaiDetails d);

		/// <summary>
		/// コールバックに渡す1項目分の表示情報
		/// </summary>
		public class DKehaiDetails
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
			/// 気配の特殊記号
			/// </summary>
			public enum SPECIAL_SIGN
			{
				NONE = 0,
				STOP_H,
				STOP_L,
				PRICE_H,
				PRICE_L,
				PRICE_STOP_H,
				PRICE_STOP_L,
				KEHAI_T,
				KEHAI_F,
				AGREE_IN,
				AGREE_OUT
			}

			private int mRow;
			private string mVal;
			private STATUS mStatus;
			private SPECIAL_SIGN mSpecialSign;

			public DKehaiDetails(int row, string val, STATUS status, SPECIAL_SIGN specialSign)
			{
				mRow = row;
				mVal = val;
				mStatus = status;
				mSpecialSign = specialSign;
			}

			/// <summary>行インデックス</summary>
			public int Row { get { return mRow; } }
			/// <summary>値</summary>
			public string Val { get { return mVal; } }
			/// <summary>表示状態</summary>
			public STATUS Status { get { return mStatus; } }
			/// <summary>特殊記号</summary>
			public SPECIAL_SIGN SpecialSign { get { return mSpecialSign; } }
		}

		/// <summary>
		/// 受信した全項目（行インデックスと項目IDで一意）
		/// </summary>
		private DKehaiData mKehaiData = new DKehaiData();
		/// <summary>
		/// 反転表示の時間（ミリ秒）
		/// </summary>
		private double mReverseTimer = 3000;
		/// <summary>
		/// 受信済みの最新日付（GetDate）
		/// </summary>
		private DateTime mDataDate = DateTime.MinValue;

		/// <summary>
		/// データの日付が進んだ（sender はモデル自身）
		/// </summary>
		public event EventHandler DayChanged;

		public DKehaiModel(DRequestContext req) : base(req)
		{
		}

		/// <summary>
		/// Routes one field to its display callback. False means no callback took it, so the
		/// field is stored without a reverse-colour timer.
		/// </summary>
		protected abstract bool CallBack(DKehaiData.FieldData fd, DKehaiDetails.STATUS status);

		/// <summary>
		/// 受信データの日付（なければ DateTime.MinValue）
		/// </summary>
		protected virtual DateTime GetDate(DKehaiData data)
		{
			return DateTime.MinValue;
		}

		protected override bool ReceiveData(DData data)
		{
			if (!(data is DKehaiData))
			{
				return false;
			}
			DKehaiData plData = (DKehaiData)data;

			// 日替わりは、画面のクリアが当日の値を消さないよう項目の通知より先に行う
			DateTime date = GetDate(plData);
			if (date != DateTime.MinValue)
			{
				if (mDataDate != DateTime.MinValue && mDataDate < date)
				{
					if (DayChanged != null) DayChanged(this, EventArgs.Empty);
				}
				if (mDataDate < date) mDataDate = date;
			}
			StoreData(plData);
			return true;
		}

		/// <summary>
		/// Live fields get the reverse timer and UPDATE; refresh fields NORMAL.
		/// </summary>
		private void StoreData(DKehaiData data)
		{
			DKehaiDetails.STATUS status = data.RefreshFlg ? DKehaiDetails.STATUS.NORMAL : DKehaiDetails.STATUS.UPDATE;
			foreach (DKehaiData.FieldData item in data.FieldDataArray)
			{
				DKehaiData.FieldData fd = item;
				bool called = CallBack(fd, status);
				fd.ColorTimer = (called && !data.RefreshFlg) ? mReverseTimer : 0;
				SetField(fd);
			}
		}

		/// <summary>
		/// 同じ行インデックス・項目IDの項目を置き換え、なければ追加する
		/// </summary>
		private void SetField(DKehaiData.FieldData fd)
		{
			int size = mKehaiData.Size;
			for (int i = 0; i < size; i++)
			{
				if (mKehaiData[i].SubIndex == fd.SubIndex && mKehaiData[i].Fid == fd.Fid)
				{
					mKehaiData[i] = fd;
					return;
				}
			}
			mKehaiData[size] = fd;
		}

		/// <summary>
		/// 蓄積した全項目を再通知する（反転中の項目は SILENCE）
		/// </summary>
		protected override void RefreshData()
		{
			int size = mKehaiData.Size;
			for (int i = 0; i < size; i++)
			{
				DKehaiData.FieldData fd = mKehaiData[i];
				CallBack(fd, fd.ColorTimer != 0 ? DKehaiDetails.STATUS.SILENCE : DKehaiDetails.STATUS.NORMAL);
			}
		}

		/// <summary>
		/// 反転時間を減らし、0になった項目を通常表示で再通知する
		/// </summary>
		protected override void OnReverseTimer(double TimerInterval)
		{
			int size = mKehaiData.Size;
			for (int i = 0; i < size; i++)
			{
				DKehaiData.FieldData fd = mKehaiData[i];
				if (fd.ColorTimer > 0)
				{
					fd.ColorTimer -= TimerInterval;
					if (fd.ColorTimer <= 0)
					{
						fd.ColorTimer = 0;
						mKehaiData[i] = fd;
						CallBack(fd, DKehaiDetails.STATUS.NORMAL);
					}
					else
					{
						mKehaiData[i] = fd;
					}
				}
			}
		}
	}
}
