namespace DAoCPortal.Helpers
{
	/// <summary>
	/// The server caches "SID->IP", "IP->SID" and "SID->Name". They are kept in servercache.ini, so
	/// that a program started from a shortcut can resolve a SID.
	/// </summary>
	public static class ServerMgr
	{
		private static readonly INIStreamer m_Cache = Load();

		private static INIStreamer Load()
		{
			INIStreamer cache = new INIStreamer(Support.GetFile("servercache.ini"));
			cache.ReadIni();
			return cache;
		}

		/// <summary>
		/// The file is written only when a value changes.
		/// </summary>
		public static void Set(string cache, string key, string value)
		{
			lock (m_Cache)
			{
				if (m_Cache.GetItem(cache, key) == value)
					return;

				m_Cache.SetItem(cache, key, value);
				m_Cache.WriteIni();
			}
		}

		/// <summary>
		/// A key that is not cached gives "".
		/// </summary>
		public static string Get(string cache, string key)
		{
			lock (m_Cache)
				return m_Cache.GetItem(cache, key);
		}

		public static string GetNameBySID(string sid)
		{
			return Get("SID->Name", sid);
		}
	}
}
