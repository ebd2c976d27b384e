/*
 * Launches the game client and its patcher, checks login input, tests whether a folder holds a
 * client, and maps realm names to numbers. Connect validates the user name and password. It then
 * passes the active client path from Config, the server address, the credentials and an optional
 * quick-login string to connect.exe. Last, it changes the main form according to
 * Config.AfterConnectMode. RunDAoCPatcher and IsValidClient both look for camelot.exe directly
 * inside the given folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace DAoCPortal.Helpers
{
	static class Client
	{
		public const string DOLLOADER_FORMAT = "\"{0}\" {1} {2} 42 {3} {4} {5}";

		/// <summary>
		/// Holds one client install's settings as plain strings; every field starts empty except
		/// Nation, which starts as US.
		/// </summary>
		public class ClientInfo
		{
			public string Path = "";
			public string Expansion = "";
			public string Nation = "US";
			public string Version = "";
			public string Language = "";
		}

		/// <summary>
		/// The null quicklogin becomes an empty argument, so the realm 0 passed here never reaches
		/// the command line.
		/// </summary>
		public static bool Connect(string ip, string port, string user, string pw)
		{
			return Connect(ip, port, user, pw, null, 0);
		}

		public static bool Connect(string ip, string port, string user, string pw, string quicklogin, int realm)
		{
			var form = Program.Form;

			// A non-empty quick login is trimmed and gets the realm appended after a space, e.g. "
			// Bob " with realm 2 gives "Bob 2"; null or empty gives "", which is still passed as
			// an argument.
			quicklogin = (String.IsNullOrEmpty(quicklogin) ? "" : quicklogin.Trim() + " " + realm);

			// Validation shows its own message box, so on failure no process starts and the caller
			// only sees false.
			if(!ValidateLoginInformation(user,pw))
			{
				return false;
			}

			List<string> arguments = new List<string>(5);
			arguments.Add(Config.ActiveClient);
			arguments.Add(ip + ":" + port);
			arguments.Add(user);
			arguments.Add(pw);
			arguments.Add(quicklogin);
			// Each argument is wrapped in double quotes with its backslashes doubled and its quotes
			// escaped, so a path with spaces stays one argument. For example, C:\Game\ becomes "C:\\Game\\".
			string args = arguments.Select(x => "\"" + x.Replace("\\", "\\\\").Replace("\"", "\\\"") +"\"").Aggregate((a,b) => a + " " + b);
			
			var startInfo = new ProcessStartInfo("connect.exe", args);
			startInfo.UseShellExecute = false;

			// Exceptions from Process.Start are not caught here and reach the caller.
			Process.Start(startInfo);

			if(form != null)
			{
				// Matching is done in lowercase, so the stored default "Minimize" selects the
				// first case; any other text leaves the form as it is.
				switch (Config.AfterConnectMode.ToLower())
				{
					case "minimize":
						form.WindowState = FormWindowState.Minimized;
						break;

					case "hide (+show)":
					case "hide":
						form.WindowState = FormWindowState.Minimized;
						form.ShowInTaskbar = false;
						break;

					case "close":
						form.Close();
						// Blocks the calling thread for five seconds after asking the form to
						// close.
						Thread.Sleep(5000);
						break;
				}
			}

			return true;
		}

		/// <summary>
		/// Checks run in order and the first failure shows an error box and returns false. Letters
		/// are compared after ToLower, so names may use a-z, A-Z, 0-9, underscore and hyphen.
		/// </summary>
		public static bool ValidateLoginInformation(string user,string pass)
		{
			var form = Program.Form;

			if(user.Length <= 0 || user.Length >= 20)
			{
				MessageBox.Show(form, "The username provided is either too short, or too long.\r\n The username must has at least one character, but no more than 20 characters.", "Invalid username!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			if(user.Contains(" "))
			{
				MessageBox.Show(form, "The username provided can not contain spaces", "Invalid username!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			foreach(char c in user.ToLower())
			{
				if(( (c < '0') || (c > '9')) && ((c < 'a') || (c > 'z')) && ((c != '_') && (c != '-')))
				{
					MessageBox.Show(form, "The username provided must contain alpha-numeric characters only (a-z, A-Z, or 0-9)", "Invalid username!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			if(pass.Length >= 20)
			{
				MessageBox.Show(form, "The password provided is too long.\r\n The username must be no more than 20 characters.", "Invalid password!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		public static void RunDAoCPatcher(string path)
		{
			var form = Program.Form;

			// A failed start is shown through ErrorDialog instead of being thrown to the caller.
			try
			{
				// camelot.exe must sit directly in path; the working directory is then set to that
				// same folder.
				string exe_path = path + "/camelot.exe";

				if (!File.Exists(exe_path))
				{
					MessageBox.Show(form, 
						"The file camelot.exe was not found. Verify game path and try again.", 
						"File not found", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error, 
						MessageBoxDefaultButton.Button1);
					return;
				}

				var startInfo = new ProcessStartInfo(exe_path);
				startInfo.UseShellExecute = true;
				startInfo.WorkingDirectory = path;
				
				Process.Start(startInfo);
			}
			catch (Exception e)
			{
				ErrorDialog.Show("Could not start DAoCPatcher: ", e);
			}
		}
		
		public static bool IsValidClient(string path)
		{
			if (!Directory.Exists(path))
				return false;

			if(!File.Exists(path + "/camelot.exe"))
				return false;

			return true;
		}

		/// <summary>
		/// Accepts a realm's digit, short name or full name in any case, e.g. "MID" gives 2;
		/// anything else gives 0.
		/// </summary>
		public static int GetRealm(string str)
		{
			switch(str.ToLower())
			{
				case "1":
				case "alb":
				case "albion":
					return 1;
				case "2":
				case "mid":
				case "midgard":
					return 2;
				case "3":
				case "hib":
				case "hibernia":
					return 3;
				default:
					return 0;
			}
		}
	}
}
