using System;

namespace Dorriren.Core
{
	/// <summary>
	/// メインメニューの表示制限ビット（DPfSystemStatus.UserLevel_1）
	/// ビットが立っているメニューは作成しない
	/// </summary>
	public enum MENU_MASK : int
	{
		/// <summary>スナップショット（プライス）</summary>
		PRICE			= 0x0001,
		/// <summary>チャート</summary>
		CHART			= 0x0002,
		/// <summary>コンビニ</summary>
		CONVENIENCE		= 0x0010,
		/// <summary>オプション（トレード）</summary>
		OPTION			= 0x0020,
		/// <summary>相場</summary>
		BAYLINE			= 0x0040,
		/// <summary>ニュース</summary>
		NEWS			= 0x0080,
		/// <summary>市況</summary>
		MARKETNEWS		= 0x0100,
		/// <summary>登録/呼出</summary>
		REGCALL			= 0x0200,
		/// <summary>登録印刷</summary>
		TOUROKUPRINT	= 0x0400,
		/// <summary>ティッカー</summary>
		TIKOKU			= 0x0800
	}
}
