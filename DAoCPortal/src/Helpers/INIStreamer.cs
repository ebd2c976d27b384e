/*
 * Holds an INI file in memory as sections of key/value pairs, both matched case-insensitively.
 * ReadIni replaces memory with the file's contents, GetItem and SetItem touch only memory, and
 * WriteIni rewrites the whole file from it, so changes are lost unless WriteIni follows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DAoCPortal.Helpers
{
	/// <summary>
	/// A plain INI file: "[section]" lines and "key=value" lines.
	/// </summary>
	public class INIStreamer
	{
		private readonly string m_File;
		private readonly Dictionary<string, Dictionary<string, string>> m_Sections =
			new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

		public INIStreamer(string file)
		{
			m_File = file;
		}

		/// <summary>
		/// A missing file is an empty config.
		/// </summary>
		public void ReadIni()
		{
			m_Sections.Clear();

			if (!File.Exists(m_File))
				return;

			// Keys before the first header go under the section named "".
			string section = "";
			foreach (string raw in File.ReadAllLines(m_File))
			{
				string line = raw.Trim();

				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					section = line.Substring(1, line.Length - 2);
					continue;
				}

				int pos = line.IndexOf('=');
				// Skips lines with no '=' or an empty key, such as blank lines; "a=b=c" gives key
				// "a" and value "b=c", with no trimming around the '='.
				if (pos > 0)
					SetItem(section, line.Substring(0, pos), line.Substring(pos + 1));
			}
		}

		public void WriteIni()
		{
			StringBuilder sb = new StringBuilder();

			foreach (var section in m_Sections)
			{
				sb.AppendLine("[" + section.Key + "]");
				foreach (var item in section.Value)
					sb.AppendLine(item.Key + "=" + item.Value);
				sb.AppendLine();
			}

			File.WriteAllText(m_File, sb.ToString());
		}

		/// <summary>
		/// A missing section or key gives "".
		/// </summary>
		public string GetItem(string section, string key)
		{
			Dictionary<string, string> items;
			string value;

			if (m_Sections.TryGetValue(section, out items) && items.TryGetValue(key, out value))
				return value;
			return "";
		}

		public void SetItem(string section, string key, string value)
		{
			Dictionary<string, string> items;

			if (!m_Sections.TryGetValue(section, out items))
			{
				items = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				m_Sections.Add(section, items);
			}
			// A null value is stored as "", and a repeated key overwrites, so the last duplicate
			// in a file wins.
			items[key] = value ?? "";
		}
	}
}
