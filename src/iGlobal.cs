namespace iEngine
{
	public class iGlobal
	{
		// The blank tile ships beside the build, which is the program's base folder, also under a test host.
		public static readonly string BLANK_TILE_PATH = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "blank.bmp");
	}
}
