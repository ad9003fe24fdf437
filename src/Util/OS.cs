using System;
using System.Diagnostics;

namespace PrireNor.PM.Util
{
	/// <summary>
	/// Calls on the operating system.
	/// </summary>
	public static class OS
	{
		/// <summary>
		/// Opens a URL or a file in the system's browser. Under Unix, Mono's Process.Start cannot
		/// hand a URL to the desktop, so xdg-open is run with it.
		/// </summary>
		public static void OpenUrl(string url)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				Process.Start("xdg-open", "\"" + url + "\"");
			}
			else
			{
				Process.Start(url);
			}
		}
	}
}
