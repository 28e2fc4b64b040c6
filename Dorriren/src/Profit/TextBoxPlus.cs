namespace Dorriren.Profit
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// ラベル代わりの読み取り専用テキストボックス（枠なし・タブ移動なし、文字は選択してコピーできる）
	/// </summary>
	public class TextBoxPlus : TextBox
	{
		public TextBoxPlus()
		{
			this.ReadOnly = true;
			this.BorderStyle = BorderStyle.None;
			this.TabStop = false;
		}
	}
}
