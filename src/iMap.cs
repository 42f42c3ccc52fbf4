/*
 * Keeps a grid of 24 by 24 pixel tiles for a DirectDraw device, builds it blank, reads or writes
 * it as a line-based text file, and blits it onto a surface. Only New stores the device, and Open
 * and Resize reuse that stored device for every tile they create. Tiles are visited column by
 * column, with i outer and k inner, both when read and when drawn.
 */
using System;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectDraw;

namespace iEngine
{
	/// <summary>
	/// A plain holder of edges whose constructor takes left, right, top, bottom in that order, not
	/// left, top, right, bottom.
	/// </summary>
	public class Rect
	{
		public Rect(){}
		public Rect(int l, int r, int t, int b)
		{
			Left = l;
			Right = r;
			Top = t;
			Bottom = b;
		}
		public int Left;
		public int Right;
		public int Top;
		public int Bottom;
	}

	public class iMap
	{
		private Form m_form;
		private Device m_device;
		/// <summary>
		/// Indexed [column, row], and its dimensions match m_size_x and m_size_y after each
		/// successful New, Open or Resize.
		/// </summary>
		private iTile[,] m_tiles;
		private int m_size_x;
		private int m_size_y;
		public iMap()
		{
		}

		public iTile[,] Tiles
		{
			get
			{
				return m_tiles;
			}
		}

		/// <summary>
		/// Reads a map written by Save; each tile is made as New makes them, on the map's device.
		/// </summary>
		public bool Open(string filename)
		{
			try
			{
				using(System.IO.StreamReader file = new System.IO.StreamReader(filename))
				{
					SurfaceDescription desc = new SurfaceDescription();
					desc.Width = 24;
					desc.Height = 24;
					// The first two lines give the column and row counts, and each tile then takes
					// two lines: its image path, then its walkable flag. These lines are read in
					// order because constructor arguments are evaluated left to right.
					m_size_x = int.Parse(file.ReadLine());
					m_size_y = int.Parse(file.ReadLine());
					m_tiles = new iTile[m_size_x, m_size_y];
					for(int i=0;i<m_size_x;i++)
					{
						for(int k=0;k<m_size_y;k++)
							m_tiles[i,k] = new iTile(file.ReadLine(), desc, m_device, bool.Parse(file.ReadLine()));
					}
				}
				return true;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "iEngine : iMap : Error");
				return false;
			}
		}

		/// <summary>
		/// Writes the size, then each tile's file and walkable flag, a line each.
		/// </summary>
		public bool Save(string filename)
		{
			try
			{
				using(System.IO.StreamWriter file = new System.IO.StreamWriter(filename))
				{
					file.WriteLine(m_size_x);
					file.WriteLine(m_size_y);
					// foreach walks a two-dimensional array with the last index changing fastest,
					// giving [0,0], [0,1] and onward, which matches the i-outer, k-inner loop in
					// Open.
					foreach(iTile tile in m_tiles)
					{
						file.WriteLine(tile.File);
						file.WriteLine(tile.isWalkable);
					}
				}
				return true;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "iEngine : iMap : Error");
				return false;
			}
		}

		public bool New(int size_x, int size_y, Device dev)
		{
			try
			{
				SurfaceDescription desc = new SurfaceDescription();
				m_tiles = new iTile[size_x, size_y];
				m_device = dev;
				m_size_x = size_x;
				m_size_y = size_y;
				desc.Width = 24;
				desc.Height = 24;

				for(int i=0;i<m_size_x;i++)
				{
					for(int k=0;k<m_size_y;k++)
						m_tiles[i,k] = new iTile(iGlobal.BLANK_TILE_PATH, desc, dev, false);
				}
				return true;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "iEngine : iMap : Error");
				return false;
			}
		}

		public bool Resize(int x, int y)
		{
			try
			{
				iTile[,] temp = new iTile[m_tiles.GetUpperBound(0),m_tiles.GetUpperBound(1)];

				SurfaceDescription desc = new SurfaceDescription();
				desc.Width = 24;
				desc.Height = 24;

				// Every tile is rebuilt blank at the new size, so none of the earlier contents
				// carry over.
				m_tiles = new iTile[x, y];
				m_size_x = x;
				m_size_y = y;
				for(int i=0;i<m_size_x;i++)
				{
					for(int k=0;k<m_size_y;k++)
						m_tiles[i,k] = new iTile(iGlobal.BLANK_TILE_PATH, desc, m_device, false);
				}
				return true;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message+"\n\nAdditional Information: Resizing failed. Attempted size was "+x+" by "+y+"!", "iEngine : iMap : Error");
				return false;
			}
		}

		public void Draw(Rect dest_rect, Surface dest)
		{
			// The log file is overwritten on each call, gets one line per tile drawn, and is
			// closed in finally even when a column ends the draw early.
			System.IO.StreamWriter log = new System.IO.StreamWriter(System.Windows.Forms.Application.StartupPath+@"\data.txt");
			try
			{
				int x = dest_rect.Left;
				int y = dest_rect.Top;
				for(int i=0;i<m_size_x;i++)
				{
					// A column is drawn only if its full 24 pixels fit. With Left 0 and Right 100,
					// columns 0 to 3 fit (x up to 72), and at x = 96 the return ends the whole
					// draw.
					x = i*24+dest_rect.Left;
					if(x+24>dest_rect.Right)
						return;
					if(x+24>dest.SurfaceDescription.Width)return;
					for(int k=0;k<m_size_y;k++)
					{
						y = k*24+dest_rect.Top;
						// Running off the bottom only stops the current column through break, so
						// later columns still draw their top rows.
						if(y+24>dest_rect.Bottom)
							break;
						if(y+24>dest.SurfaceDescription.Height)break;
						log.WriteLine("(i,k) : (x, y) -> ("+i+","+k+") : ("+x+","+y+")");
						m_tiles[i,k].Draw(x, y, dest);
					}
				}
			}
			finally
			{
				log.Close();
			}
		}

		public void Draw(Surface dest)
		{
			// Targets the whole surface, passing its width as Right and its height as Bottom.
			Draw(new Rect(0, dest.SurfaceDescription.Width, 0, dest.SurfaceDescription.Height), dest);
		}

		private void Restore()
		{

		}
	}
}
