using System;

namespace DAoCPortal.Helpers
{
	static class Tools
	{
		/// <summary>
		/// True on Unix platforms, where the program runs under Mono.
		/// </summary>
		public static bool IsLinux()
		{
			return Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX;
		}
	}
}
