using System;

namespace Dorriren.Core
{
	/// <summary>
	/// Description   : DgNameモデルクラス
	/// </summary>
	public class DUserSignalModel : DModel
	{
		//----- イベント宣言 -------
		public event UserSignalEventHandler UserSignal;
		//----- メソッド（public（override)） -----
		/// <summary>
		/// データ受信
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		 protected override bool ReceiveData(DData data)
		{
			if (!(data is DUserSignalData))
			{
				return false;
			}

			DUserSignalData NewUserSignalData = (DUserSignalData)data.Clone();
			
			try
			{
				DUserSignalEventArgs e = new DUserSignalEventArgs();
				
				OnUserSignal(e);
			}
			catch (System.FormatException)
			{
			}
			
			return true;
		}

		/// <summary>
		/// UserSignalイベント発生
		/// </summary>
		/// <param name="e"></param>
		protected void OnUserSignal(DUserSignalEventArgs e)
		{
			if( UserSignal != null ) UserSignal(this,e);
		}

		
		//----- メソッド（protected（override)） -----
		protected sealed override void RefreshData()
		{
			// 何もしない
		}
		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="req"></param>
		public DUserSignalModel(DRequestContext req) : base(req)
		{
		}
	}
}
