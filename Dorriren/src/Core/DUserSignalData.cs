using System;

namespace Dorriren.Core
{
	/// <summary>
	/// Discription    : DgNameデータ
	/// </summary>
	//-------------------------------------------------------------------------
	// 説明	   : DgName情報を保持するデータクラス
	//           DRealModelはフィールドがある、ゲッター／セッターがあり、ロジック的な
	//           処理を徹底的に排除する方針でデータとしての役割だけをもつことを基本としている
	//-------------------------------------------------------------------------
	public class DUserSignalData : DData
	{
		//----- フィールド定義 -----
		private string			mDgName;
		private string			mPort;
		private DateTime		mLoginTime;
		//----- プロパティ（Get、Set) -----
		public string DgName
		{
			get { return mDgName; }
			set { mDgName = value; }
		}
		public string Port
		{
			get { return mPort; }
			set { mPort = value; }
		}
		public DateTime LoginTime
		{
			get { return mLoginTime; }
			set { mLoginTime = value; }
		}
	}
}
