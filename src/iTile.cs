/*
 * Wraps one DirectDraw surface loaded from an image file, together with the path and walkable flag
 * that iMap saves. The constructor, Load and Restore each build the surface from a path and the
 * stored description and then set a source color key. Draw uses that key for its fast blits and
 * rebuilds the surface when it is null or reported lost.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.DirectDraw;

namespace iEngine
{
	public class iTile
	{
		private string m_file;
		private Surface m_surface;
		private SurfaceDescription m_desc;
		private bool m_walkable;
		private Device m_device;
		public iTile(string file, SurfaceDescription desc, Device dev, bool walkable)
		{
			m_file = file;
			m_device = dev;
			m_walkable = walkable;
			ColorKey ck = new ColorKey();
			m_desc = desc;
			m_surface = new Surface(file, m_desc, dev);
			m_surface.SetColorKey(ColorKeyFlags.SourceDraw, ck);
		}

		public bool Load(string file)
		{
			try
			{
				m_file = file;
				ColorKey ck = new ColorKey();
				Surface old = m_surface;
				// The new surface is created before the old one is disposed, so a failed load
				// leaves the previous surface in place and Load returns false.
				m_surface = new Surface(file, m_desc, m_device);
				old.Dispose();
				m_surface.SetColorKey(ColorKeyFlags.SourceDraw, ck);
				return true;
			}
			catch
			{
				return false;
			}
		}

		public void Draw(int x, int y, Surface dest)
		{
			if(dest==null)return;
			// A null surface is rebuilt from m_file first, and if that fails nothing is drawn.
			if(m_surface==null)if(!Restore())return;

			// DoNotWait means the blit may be skipped rather than block while the surface is busy.
			// A lost surface is rebuilt the same way and drawn again.
			try
			{
				dest.DrawFast(x, y, m_surface, DrawFastFlags.DoNotWait|DrawFastFlags.SourceColorKey);
			}
			catch(SurfaceLostException)
			{
				if(Restore())dest.DrawFast(x, y, m_surface, DrawFastFlags.DoNotWait|DrawFastFlags.SourceColorKey);
			}
		}

		/// <summary>
		/// Creates a fresh surface from the stored path and description rather than reviving the
		/// old one, and returns false on any failure.
		/// </summary>
		private bool Restore()
		{
			try
			{
				ColorKey ck = new ColorKey();
				m_surface = new Surface(m_file, m_desc, m_device);
				m_surface.SetColorKey(ColorKeyFlags.SourceDraw, ck);
				return true;
			}
			catch
			{
				return false;
			}
		}
		public string File
		{
			get
			{
				return m_file;
			}
		}

		public bool isWalkable
		{
			get
			{
				return m_walkable;
			}
		}

		public int Height
		{
			get
			{
				// Reads the live surface, so a surface must already have been created.
				return m_surface.SurfaceDescription.Height;
			}
		}

		public int Width
		{
			get
			{
				return m_surface.SurfaceDescription.Width;
			}
		}
	}
}
