using System;
using System.Windows.Forms;
using Microsoft.DirectX.DirectDraw;
using iEngine;

// What a game does with iEngine: a device, a map of blank tiles, a target surface to draw on,
// then the map saved to the file named on the command line and opened again.
class Program
{
	static void Main(string[] args)
	{
		Device dev = new Device();
		iMap map = new iMap();
		Console.WriteLine("New: " + map.New(8, 6, dev));

		SurfaceDescription desc = new SurfaceDescription();
		desc.Width = 640;
		desc.Height = 480;
		Surface target = new Surface(desc, dev);
		string log = System.IO.Path.Combine(Application.StartupPath, "data.txt");
		map.Draw(new Rect(0, 100, 0, 480), target);
		Console.WriteLine("Draw(Rect, Surface): " + System.IO.File.ReadAllLines(log).Length + " tiles logged to " + log);
		map.Draw(target);
		Console.WriteLine("Draw(Surface): " + System.IO.File.ReadAllLines(log).Length + " tiles logged to " + log);

		Console.WriteLine("Save: " + map.Save(args[0]));
		Console.WriteLine("Open: " + map.Open(args[0]));
	}
}
