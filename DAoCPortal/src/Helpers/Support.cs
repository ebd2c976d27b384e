using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DAoCPortal.Helpers
{
	static class Support
	{
		/// <summary>
		/// The path of one of the program's data files, in the program's folder.
		/// </summary>
		public static string GetFile(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
		}

		/// <summary>
		/// A stable id of this user on this machine: a hash of the two names.
		/// </summary>
		public static string GetUID()
		{
			using (MD5 md5 = MD5.Create())
			{
				byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "\\" + Environment.UserName));
				return BitConverter.ToString(hash).Replace("-", "").ToLower();
			}
		}

		/// <summary>
		/// Opens a web address or a folder with the desktop's handler. Mono never runs xdg-open for
		/// Process.Start(url), so on Linux it is run with the address.
		/// </summary>
		public static void OpenUrl(string url)
		{
			try
			{
				if (Tools.IsLinux())
					Process.Start("xdg-open", "\"" + url + "\"");
				else
					Process.Start(url);
			}
			catch (Exception e)
			{
				ErrorDialog.Show("Could not open " + url + ": ", e);
			}
		}
	}
}
