// Stand-in for Managed DirectX's DirectDraw, a renderer and a device that no registry serves.
// It holds only the members iEngine calls: a surface made from a file opens and decodes that
// image, so a missing or unreadable file throws; a new display mode loses the surfaces made
// before it, and a blit from or to a lost one throws; colour keys, blits and Dispose do
// nothing else.
using System;
using System.Drawing;
using System.IO;

namespace Microsoft.DirectX.DirectDraw
{
	public class Device
	{
		internal int m_mode;

		public void SetDisplayMode(int width, int height, int bitsPerPixel)
		{
			m_mode++;
		}
	}

	public class SurfaceLostException : Exception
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
		private Device m_device;
		private int m_mode;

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
			m_device = dev;
			m_mode = dev.m_mode;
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

		public void Dispose()
		{
		}

		public void DrawFast(int x, int y, Surface source, DrawFastFlags flags)
		{
			if(m_mode!=m_device.m_mode||source.m_mode!=source.m_device.m_mode)
				throw new SurfaceLostException();
		}
	}
}
