/*
 * Keeps the launcher's settings in one INIStreamer bound to daocportal.ini, whose ReadIni and
 * WriteIni are called by Load and Save. The streamer is created once, on first use of Config, and
 * is shared by every property and by callers of INI. Each property maps to one section and key.
 * Strings pass through unchanged. Numbers and colors are parsed, with a default when the value is
 * missing or unparsable. Booleans are compared to the exact text that bool.ToString writes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace DAoCPortal.Helpers
{
	public static class Config
	{
		private readonly static INIStreamer m_Config = new INIStreamer(Support.GetFile("daocportal.ini"));

		public static INIStreamer INI
		{
			get { return m_Config; }
		}

		public static void Load()
		{
			m_Config.ReadIni();
		}

		public static void Save()
		{
			m_Config.WriteIni();
		}

		#region Proxy Settings
		/// <summary>
		/// Flags read with == "True" are false unless the stored text is exactly True, so a missing
		/// key or a hand-edited "true" reads as false.
		/// </summary>
		public static bool ProxyEnabled
		{
			get { return m_Config.GetItem("proxy", "enabled") == "True"; }
			set { m_Config.SetItem("proxy", "enabled", value.ToString()); }
		}

		public static string ProxyIP
		{
			get { return m_Config.GetItem("proxy", "ip"); }
			set { m_Config.SetItem("proxy", "ip", value); }
		}

		public static string ProxyPort
		{
			get { return m_Config.GetItem("proxy", "port"); }
			set { m_Config.SetItem("proxy", "port", value); }
		}

		public static bool ProxyAuth
		{
			get { return m_Config.GetItem("proxy", "auth") == "True"; }
			set { m_Config.SetItem("proxy", "auth", value.ToString()); }
		}

		public static string ProxyUser
		{
			get { return m_Config.GetItem("proxy", "auth_user"); }
			set { m_Config.SetItem("proxy", "auth_user", value); }
		}

		public static string ProxyPassword
		{
			get { return m_Config.GetItem("proxy", "auth_pass"); }
			set { m_Config.SetItem("proxy", "auth_pass", value); }
		}
		#endregion

		#region Client Settings
		/// <summary>
		/// Falls back to client 1 when the key is missing or not an integer.
		/// </summary>
		public static int ActiveClientID
		{
			get
			{
				int i;
				if (!int.TryParse(m_Config.GetItem("client", "active"), out i))
					i = 1;
				return i;
			}
			set { m_Config.SetItem("client", "active", value.ToString()); }
		}

		public static string ActiveClient
		{
			get
			{
				return GetClientPath(ActiveClientID);
			}
		}

		/// <summary>
		/// Client paths are kept in the client section, keyed by their number as text, e.g. key "2"
		/// for client 2. One exact install path, matched with its case and trailing backslash, is
		/// returned as "./", the current directory. Any other value is returned as GetItem gave it.
		/// </summary>
		public static string GetClientPath(int nr)
		{
			string path = m_Config.GetItem("client", nr.ToString());

			if(path == @"C:\Mythic\Atlantis\")
				return "./";
			return path;
		}

		public static void SetClientPath(int nr, string path)
		{
			m_Config.SetItem("client", nr.ToString(), path);
		}

		public static string StandardUsername
		{
			get { return m_Config.GetItem("login", "standarduser"); }
			set { m_Config.SetItem("login", "standarduser", value); }
		}

		public static string StandardCustomUsername
		{
			get { return m_Config.GetItem("login", "customuser"); }
			set { m_Config.SetItem("login", "customuser", value); }
		}

		#endregion

		#region Misc
		public static bool ShowExtended
		{
			get { return m_Config.GetItem("misc", "showextended") == "True"; }
			set { m_Config.SetItem("misc", "showextended", value.ToString()); }
		}

		/// <summary>
		/// Compared with != "False", so this flag and the next two default to true, and only the
		/// exact text False turns them off; a stored "false" still reads as true.
		/// </summary>
		public static bool AutoUpdate
		{
			get { return m_Config.GetItem("misc", "autoupdate") != "False"; }
			set { m_Config.SetItem("misc", "autoupdate", value.ToString()); }
		}

		public static bool AnonStats
		{
			get { return m_Config.GetItem("misc", "anonstats") != "False"; }
			set { m_Config.SetItem("misc", "anonstats", value.ToString()); }
		}

		public static bool ClientErrorHelp
		{
			get { return m_Config.GetItem("misc", "clienterrorhelp") != "False"; }
			set { m_Config.SetItem("misc", "clienterrorhelp", value.ToString()); }
		}

		/// <summary>
		/// An empty or missing value reads as "Minimize"; Client.Connect lowercases the result
		/// before matching.
		/// </summary>
		public static string AfterConnectMode
		{
			get
			{
				string str = m_Config.GetItem("misc", "afterconnect");

				return String.IsNullOrEmpty(str) ? "Minimize" : str;
			}
			set { m_Config.SetItem("misc", "afterconnect", value); }
		}

		public static string OnListClickMode
		{
			get { return m_Config.GetItem("misc", "listclick"); }
			set { m_Config.SetItem("misc", "listclick", value); }
		}

		/// <summary>
		/// Lookup order: the favorite key in the ini, then the text of portal.favorite in the
		/// current directory, then -1. A value taken from the file is returned but not written into
		/// the ini.
		/// </summary>
		public static int FavoriteServer
		{
			get
			{
				int val;
				if (!int.TryParse(m_Config.GetItem("misc", "favorite"), out val))
				{
					if (File.Exists("portal.favorite") && int.TryParse(File.ReadAllText("portal.favorite"), out val))
						return val;
					return -1;
				}
				return val;
			}
			set { m_Config.SetItem("misc", "favorite", value.ToString()); }
		}

		public static string FavoriteUser
		{
			get { return m_Config.GetItem("misc", "favoriteuser"); }
			set { m_Config.SetItem("misc", "favoriteuser", value); }
		}

		public static string FavoriteQuicklogin
		{
			get { return m_Config.GetItem("misc", "favoriteql"); }
			set { m_Config.SetItem("misc", "favoriteql", value); }
		}

		public static string IRCNick
		{
			get { return m_Config.GetItem("misc", "ircnick"); }
			set { m_Config.SetItem("misc", "ircnick", value); }
		}
		#endregion

		#region Colors
		/// <summary>
		/// Colors are stored as the signed integer from ToArgb and rebuilt with FromArgb. Opaque
		/// colors have alpha 0xFF, so they store as negative numbers, e.g. White is -1, which
		/// int.TryParse accepts. A missing or unparsable value gives the default named in each
		/// getter.
		/// </summary>
		public static Color ColorSPA
		{
			get
			{
				int val;
				if (!int.TryParse(m_Config.GetItem("colors", "spa"), out val))
					return Color.AliceBlue;

				return Color.FromArgb(val);
			}
			set { m_Config.SetItem("colors", "spa", value.ToArgb().ToString()); }
		}

		public static Color ColorSPB
		{
			get
			{
				int val;
				if (!int.TryParse(m_Config.GetItem("colors", "spb"), out val))
					return Color.LightSteelBlue;

				return Color.FromArgb(val);
			}
			set { m_Config.SetItem("colors", "spb", value.ToArgb().ToString()); }
		}

		public static Color ColorIBG
		{
			get
			{
				int val;
				if (!int.TryParse(m_Config.GetItem("colors", "ibg"), out val))
					return Color.White;

				return Color.FromArgb(val);
			}
			set { m_Config.SetItem("colors", "ibg", value.ToArgb().ToString()); }
		}
		public static Color ColorISD
		{
			get
			{
				int val;
				if(!int.TryParse(m_Config.GetItem("colors", "isd"), out val))
					return Color.Black;

				return Color.FromArgb(val);
			}
			set { m_Config.SetItem("colors", "isd", value.ToArgb().ToString()); }
		}

		public static Color ColorIST
		{
			get
			{
				int val;
				if (!int.TryParse(m_Config.GetItem("colors", "ist"), out val))
					return Color.OrangeRed;

				return Color.FromArgb(val);
			}
			set { m_Config.SetItem("colors", "ist", value.ToArgb().ToString()); }
		}

		public static Color ColorIEN
		{
			get
			{
				int val;
				if (!int.TryParse(m_Config.GetItem("colors", "ien"), out val))
					return Color.Green;

				return Color.FromArgb(val);
			}
			set { m_Config.SetItem("colors", "ien", value.ToArgb().ToString()); }
		}

		#endregion
	}
}
