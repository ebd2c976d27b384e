using System;
using System.Windows.Forms;

namespace DAoCPortal.Helpers
{
	static class ErrorDialog
	{
		public static void Show(string message, Exception e)
		{
			Show(message, e.Message);
		}

		/// <summary>
		/// The message is shown with its details after it.
		/// </summary>
		public static void Show(string message, string details)
		{
			MessageBox.Show(message + details, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
