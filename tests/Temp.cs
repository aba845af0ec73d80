using System;
using System.IO;

namespace Tests
{
	/// <summary>A fresh folder for one test's files.</summary>
	static class Temp
	{
		public static string Folder()
		{
			string path = Path.Combine(Path.GetTempPath(), "fifatests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>A fresh stand-in install, which the registry then points at; returns its root.</summary>
		public static string Install()
		{
			string root = Folder();
			Ui.Call(Type.GetType("InstallGenerator.Program, InstallGenerator"), "Main", (object)new string[] { root });
			return root;
		}

		public static string File(string folder, string name, byte[] data)
		{
			string path = Path.Combine(folder, name);
			System.IO.File.WriteAllBytes(path, data);
			return path;
		}
	}
}
