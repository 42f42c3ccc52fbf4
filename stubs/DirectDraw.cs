// Stand-in for Managed DirectX's DirectDraw, a renderer and a device that no registry serves.
// It holds only the members iEngine calls: a surface made from a file opens and decodes that
// image, so a missing or unreadable file throws; colour keys and blits do nothing.
using System;
using System.Drawing;
using System.IO;

namespace Microsoft.DirectX.DirectDraw
{
	public class Device
	{
	}

	public class SurfaceDescription
	{
		public int Width;
		public int Height;
	}

	public class ColorKey
	{
	}

	public enum ColorKeyFlags
	{
		SourceDraw
	}

	[Flags]
	public enum DrawFastFlags
	{
		DoNotWait = 1,
		SourceColorKey = 2
	}

	public class Surface
	{
		private SurfaceDescription m_desc;

		public Surface(string file, SurfaceDescription desc, Device dev) : this(desc, dev)
		{
			using(Stream s = File.OpenRead(file))
				Image.FromStream(s).Dispose();
		}

		public Surface(SurfaceDescription desc, Device dev)
		{
			if(dev==null)
				throw new ArgumentNullException("dev");
			m_desc = desc;
		}

		public SurfaceDescription SurfaceDescription
		{
			get
			{
				return m_desc;
			}
		}

		public void SetColorKey(ColorKeyFlags flags, ColorKey key)
		{
		}

		public void DrawFast(int x, int y, Surface source, DrawFastFlags flags)
		{
		}
	}
}
