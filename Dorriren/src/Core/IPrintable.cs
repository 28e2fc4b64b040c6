using System;
using System.Drawing.Printing;

namespace Dorriren.Core
{
	/// <summary>
	/// 印刷可能なViewのインターフェース
	/// </summary>
	public interface IPrintable
	{
		// 印刷するデータを受信済みか
		bool ReceivePrintData { get ; }
		// 1ページ分の印刷（続きがある時はe.HasMorePagesをtrueにする）
		void PrintPage( object sender, PrintPageEventArgs e ) ;
	}
}
