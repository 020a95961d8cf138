/*
 * Static wrappers around MessageBox.Show that pair each kind of message with its icon and a fixed
 * Chinese caption. Info, Warning and Error show an OK box, while Question shows Yes and No buttons
 * and returns the button chosen.
 */
using System.Windows.Forms;

namespace Share
{
	public class XMsgBox
	{
		public static void  Info(string text)
		{
			string info = "信息";
			MessageBoxIcon icon = MessageBoxIcon.Information;
			MsgBoxInfo(text, info, icon);
		}

		public static void  Warning(string text)
		{
			string info = "警告";
			MessageBoxIcon icon = MessageBoxIcon.Warning;
			MsgBoxInfo(text, info, icon);
		}

		public static void  Error(string text)
		{
			string info = "错误";
			MessageBoxIcon icon = MessageBoxIcon.Error;
			MsgBoxInfo(text, info, icon);
		}

		public static DialogResult Question(string text)
		{
			string info = "询问";
			MessageBoxIcon icon = MessageBoxIcon.Question;
			return MsgBoxInfo(text, info, icon, MessageBoxButtons.YesNo);
		}

		private static void  MsgBoxInfo(string text, string info, MessageBoxIcon icon)
		{
			MessageBox.Show(text, info, MessageBoxButtons.OK, icon);
		}

		private static DialogResult MsgBoxInfo(string text, string info, MessageBoxIcon icon, MessageBoxButtons button)
		{
			return MessageBox.Show(text, info, button, icon);
		}
	}
}
