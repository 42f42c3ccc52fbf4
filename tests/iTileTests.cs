using Microsoft.DirectX.DirectDraw;
using iEngine;
using Xunit;

public class iTileTests
{
	[Fact]
	public void LoadTakesANewImageAndFailsOnAMissingFile()
	{
		SurfaceDescription desc = new SurfaceDescription();
		desc.Width = 24;
		desc.Height = 24;
		iTile tile = new iTile(iGlobal.BLANK_TILE_PATH, desc, new Device(), false);
		string other = "other.bmp";
		Assert.True(tile.Load(other));
		Assert.Equal(other, tile.File);

		Assert.False(tile.Load("missing.bmp"));
		Assert.Equal("missing.bmp", tile.File);
	}
}
