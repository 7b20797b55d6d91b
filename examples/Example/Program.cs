using System;
using System.IO;

namespace Obvevia.Example
{
	[Serializable]
	public class Settings
	{
		public string Name;
		public int Width;
		public double Scale;
	}

	class Program
	{
		static void Main(string[] args)
		{
			Settings Original = new Settings { Name = "Obvevia", Width = 640, Scale = 1.5 };

			//Save the same object as SOAP XML and as binary data.
			Serializer.SerializeObject(Original, "settings.xml", false);
			Serializer.SerializeObject(Original, "settings.bin", true);
			Console.WriteLine(File.ReadAllText("settings.xml"));

			//Read both files back and show what was read.
			foreach (String Filename in new String[] { "settings.xml", "settings.bin" })
			{
				Settings Result = (Settings)Serializer.DeSerializeObject(Filename, Filename.EndsWith(".bin"));
				Console.WriteLine("{0}: Name={1} Width={2} Scale={3}", Filename, Result.Name, Result.Width, Result.Scale);
			}
		}
	}
}
