using System.IO;
using System.Windows.Forms;
using Microsoft.DirectX.DirectDraw;
using iEngine;
using Xunit;

public class iMapTests
{
	Device m_device = new Device();

	iMap NewMap(int x, int y)
	{
		iMap map = new iMap();
		Assert.True(map.New(x, y, m_device));
		return map;
	}

	Surface Target(int width, int height)
	{
		SurfaceDescription desc = new SurfaceDescription();
		desc.Width = width;
		desc.Height = height;
		return new Surface(desc, m_device);
	}

	// Draw writes its log to StartupPath+@"\data.txt"; read it back the same way.
	string[] Logged()
	{
		return File.ReadAllLines(Application.StartupPath + @"\data.txt");
	}

	static string Line(int i, int k, int x, int y)
	{
		return "(i,k) : (x, y) -> (" + i + "," + k + ") : (" + x + "," + y + ")";
	}

	static void AssertBlank(iMap map, int x, int y)
	{
		Assert.Equal(x, map.Tiles.GetLength(0));
		Assert.Equal(y, map.Tiles.GetLength(1));
		foreach(iTile tile in map.Tiles)
		{
			Assert.Equal(iGlobal.BLANK_TILE_PATH, tile.File);
			Assert.False(tile.isWalkable);
		}
	}

	[Fact]
	public void NewFillsTheGridWithBlankTiles()
	{
		AssertBlank(NewMap(3, 2), 3, 2);
	}

	[Fact]
	public void ResizeGivesTheNewSizeAllBlank()
	{
		iMap map = NewMap(3, 2);
		Assert.True(map.Tiles[1,1].Load("other.bmp"));
		Assert.True(map.Resize(5, 4));
		AssertBlank(map, 5, 4);
	}

	[Fact]
	public void DrawRectStepsFromLeftTopAndClipsOnRectAndSurface()
	{
		iMap map = NewMap(4, 3);
		// Right 70 leaves room for columns at 10 and 34; Bottom 59 ends each column after one row.
		map.Draw(new Rect(10, 70, 12, 59), Target(640, 480));
		Assert.Equal(new[] { Line(0, 0, 10, 12), Line(1, 0, 34, 12) }, Logged());

		// The surface clips the same way: width 60 holds two columns, height 50 two rows.
		map.Draw(new Rect(0, 640, 0, 480), Target(60, 50));
		Assert.Equal(new[] { Line(0, 0, 0, 0), Line(0, 1, 0, 24), Line(1, 0, 24, 0), Line(1, 1, 24, 24) }, Logged());
	}

	[Fact]
	public void DrawSurfaceCoversTheWholeSurface()
	{
		iMap map = NewMap(3, 3);
		map.Draw(Target(50, 30));
		Assert.Equal(new[] { Line(0, 0, 0, 0), Line(1, 0, 24, 0) }, Logged());

		// A new display mode loses the tiles' surfaces; each is rebuilt from its file and drawn.
		m_device.SetDisplayMode(640, 480, 16);
		map.Draw(Target(50, 30));
	}

	[Fact]
	public void OpenAfterSaveGivesTheSameMap()
	{
		iMap map = NewMap(2, 3);
		Assert.True(map.Tiles[1,0].Load("other.bmp"));
		SurfaceDescription desc = new SurfaceDescription();
		desc.Width = 24;
		desc.Height = 24;
		map.Tiles[0,2] = new iTile(iGlobal.BLANK_TILE_PATH, desc, m_device, true);
		Assert.True(map.Save("saved.map"));

		iMap opened = NewMap(1, 1);
		Assert.True(opened.Open("saved.map"));
		Assert.Equal(2, opened.Tiles.GetLength(0));
		Assert.Equal(3, opened.Tiles.GetLength(1));
		for(int i=0;i<2;i++)
		{
			for(int k=0;k<3;k++)
			{
				Assert.Equal(map.Tiles[i,k].File, opened.Tiles[i,k].File);
				Assert.Equal(i==0 && k==2, opened.Tiles[i,k].isWalkable);
			}
		}
	}
}
