/*
 * Exposes three bitmaps from the assembly's embedded resources. Each property looks its image up
 * by name through one shared ResourceManager on every access.
 */
using System.Drawing;
using System.Resources;

namespace OftaCon.Properties
{
	internal static class Resources
	{
		private static readonly ResourceManager resourceMan = new ResourceManager("OftaCon.Properties.Resources", typeof(Resources).Assembly);

		internal static Bitmap cancel
		{
			get { return (Bitmap)resourceMan.GetObject("cancel"); }
		}

		internal static Bitmap desplegar
		{
			get { return (Bitmap)resourceMan.GetObject("desplegar"); }
		}

		internal static Bitmap oftacon1
		{
			get { return (Bitmap)resourceMan.GetObject("oftacon1"); }
		}
	}
}
