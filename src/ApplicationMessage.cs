/*
 * Wraps MessageBox.Show so every box the program shows carries the same caption and an icon for
 * its kind.
 */
using System.Windows.Forms;

namespace Ikaru
{
	/// <summary>
	/// 利用者に表示するメッセージボックス
	/// </summary>
	public static class ApplicationMessage
	{
		private const string Caption = "イカル";

		/// <summary>
		/// 情報を表示する
		/// </summary>
		public static void ShowInformation(string message)
		{
			MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// エラーを表示する
		/// </summary>
		public static void ShowErrorMessage(string message)
		{
			MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// 実行してよいか確認する
		/// </summary>
		public static DialogResult ConfirmExecution(string message, MessageBoxButtons buttons)
		{
			// The caller picks the buttons, so it must compare the result only against the ones it
			// offered.
			return MessageBox.Show(message, Caption, buttons, MessageBoxIcon.Question);
		}
	}
}
