/*
 * Loads two bitmaps by name through one shared ResourceManager; each property read calls GetObject
 * again, and a name not in the resources gives null.
 */
using System.Drawing;
using System.Resources;

namespace DAoCPortal.Properties
{
	/// <summary>
	/// The program's images, from Resources.resx.
	/// </summary>
	static class Resources
	{
		private static readonly ResourceManager m_Manager = new ResourceManager("DAoCPortal.Properties.Resources", typeof(Resources).Assembly);

		public static Bitmap RepeatHS
		{
			get { return (Bitmap)m_Manager.GetObject("RepeatHS"); }
		}

		public static Bitmap DeleteHS
		{
			get { return (Bitmap)m_Manager.GetObject("DeleteHS"); }
		}
	}
}
