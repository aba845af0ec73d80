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

		/// <summary>A fresh stand-in install, which the registry then points at; returns its root. The sx stand-in, which makes its sounds, is put on PATH.</summary>
		public static string Install()
		{
			OnPath(Path.GetDirectoryName(SoundConverterTests.Sx()));
			string root = Folder();
			Ui.Call(Type.GetType("InstallGenerator.Program, InstallGenerator"), "Main", (object)new string[] { root });
			return root;
		}

		/// <summary>A program that writes the full path of its argument to a file, standing for the user's editor.</summary>
		public static string Recorder(string output)
		{
			return Script("record.sh", "readlink -f \"$1\" > " + output + "\n");
		}

		/// <summary>An executable shell script of that name and body, alone in a fresh folder.</summary>
		public static string Script(string name, string body)
		{
			string script = Path.Combine(Folder(), name);
			System.IO.File.WriteAllText(script, "#!/bin/sh\n" + body);
			System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
			return script;
		}

		/// <summary>Puts the folder first on PATH, for this process and the programs it starts.</summary>
		public static void OnPath(string folder)
		{
			string path = Environment.GetEnvironmentVariable("PATH");
			if (!path.StartsWith(folder + ":"))
				Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
		}

		public static string WaitFor(string path)
		{
			for (int i = 0; i < 100 && !System.IO.File.Exists(path); i++)
				System.Threading.Thread.Sleep(50);
			System.Threading.Thread.Sleep(100);
			return System.IO.File.ReadAllText(path).Trim();
		}

		/// <summary>Help shows the page, shipped beside the program, in the viewer; About shows its text.</summary>
		public static void HelpOpens(object form, string page, string handler = "menuHelpFile_Click")
		{
			string output = Path.Combine(Folder(), "help.txt");
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Recorder(output));
			Ui.Click(form, handler);
			Ui.Click(form, "menuAbout_Click");
			string shown = WaitFor(output);
			Xunit.Assert.EndsWith(page, shown);
			Xunit.Assert.True(System.IO.File.Exists(shown));
		}

		public static string File(string folder, string name, byte[] data)
		{
			string path = Path.Combine(folder, name);
			System.IO.File.WriteAllBytes(path, data);
			return path;
		}
	}
}
