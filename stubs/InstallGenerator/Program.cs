// Stand-in for the game's install, which is a host program that the suite edits and does not rebuild.
// It writes a small install into the given folder, with the library's own writers, and points the
// registry value that the programs read ("Install Dir") at it.
using System;
using System.IO;
using System.Text;
using FifaFileLibrary;
using Microsoft.Win32;

namespace InstallGenerator
{
	/// <summary>
	/// InstallGenerator.exe folder: writes the stand-in install there and registers it.
	/// </summary>
	class Program
	{
		static string m_Scratch;

		static void Main(string[] args)
		{
			string root = Path.GetFullPath(args[0]);
			string data = Path.Combine(root, "data");
			m_Scratch = Path.Combine(root, "scratch");
			Directory.CreateDirectory(m_Scratch);
			Directory.CreateDirectory(data);

			WriteArchives(root, data);
			WriteFormations(data);

			new FatFile(Path.Combine(data, "fifa.fat")).RegenerateAndSave();
			Directory.Delete(m_Scratch, true);

			RegistryKey game = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\EA SPORTS\FIFA 06");
			game.SetValue("Install Dir", root + "\\");
			game.SetValue("Region", "eng");
			Console.WriteLine("Stand-in install written to " + root);
		}

		/// <summary>Archives with compressed entries, textures, and a nested .big and .viv.</summary>
		static void WriteArchives(string root, string data)
		{
			string kits = WriteBig(Scratch("kits.big"),
				"kit_1.fsh", Fsh(64, 64), true,
				"kit_2.fsh", Fsh(64, 64), false,
				"kits.ini", Text("[kits]\ncount=2\n"), false);
			WriteBig(Path.Combine(data, "zdata_01.big"),
				"ball.fsh", Fsh(32, 32), true,
				"pitch.fsh", Fsh(128, 64), true,
				"ball.o", Model("ball"), false,
				"kits.big", File.ReadAllBytes(kits), false,
				"readme.txt", Text("Textures of the stand-in install.\n"), false);
			string menu = WriteBig(Scratch("menu.viv"),
				"menu.cfg", Text("start=main\n"), false,
				"logo.fsh", Fsh(16, 16), false);
			WriteBig(Path.Combine(data, "zdata_02.big"),
				"menu.viv", File.ReadAllBytes(menu), true,
				"fonts.ini", Text(Repeat("font=sans size=12\n", 40)), true,
				"crowd.o", Model("crowd"), false);
			WriteBig(Path.Combine(data, "zdata_03.big"),
				"rules.ini", Text(Repeat("offside=on\nbookings=on\n", 30)), true,
				"camera.ini", Text("zoom=2\nheight=10\n"), false,
				"stadium.o", Model("stadium"), true);
			WriteBig(Path.Combine(root, "config.dat"),
				"config.ini", Text("language=eng\nresolution=800x600\n"), false,
				"controls.ini", Text("pass=A\nshoot=B\n"), false);
		}

		/// <summary>A formation database: its table 9 holds formations with gaps in their ids.</summary>
		static void WriteFormations(string data)
		{
			string[] fields = new string[15];
			fields[0] = "formationid:key:1:20";
			fields[1] = "formationname:string:16";
			for (int i = 0; i < 13; i++)
				fields[i + 2] = "role" + i + ":int:0:33";
			TableDescriptor descriptor = new TableDescriptor(fields);
			object[] formations = {
				1, "4-4-2", new int[] { 0, 8, 6, 4, 2, 19, 18, 16, 15, 31, 29, 32, 33 },
				2, "4-3-3", new int[] { 0, 7, 6, 4, 3, 18, 17, 16, 28, 30, 26, 32, 33 },
				5, "3-5-2", new int[] { 0, 6, 5, 4, 20, 18, 17, 16, 14, 31, 29, 32, 33 },
				9, "4-4-2 Diamond", new int[] { 0, 7, 6, 4, 3, 11, 19, 15, 23, 31, 29, 32, 33 } };
			Record[] records = new Record[formations.Length / 3];
			for (int i = 0; i < records.Length; i++)
			{
				records[i] = new Record(descriptor);
				records[i].KeyField[0] = (int)formations[3 * i];
				records[i].StringField[0] = (string)formations[3 * i + 1];
				((int[])formations[3 * i + 2]).CopyTo(records[i].IntField, 0);
			}
			Table[] tables = new Table[10];
			for (int t = 0; t < 9; t++)
				tables[t] = new Table("table" + t, new TableDescriptor("id:key:0:255"), new Record[0]);
			tables[9] = new Table("formations", descriptor, records);
			string path = Path.Combine(data, "fmformation.db");
			new DbFile(path, tables).Save(path);
		}

		/// <summary>Writes an archive of these entries, each given as name, bytes and whether it is stored compressed.</summary>
		static string WriteBig(string path, params object[] entries)
		{
			File.WriteAllBytes(path, new byte[1]);
			FifaBigFile big = new FifaBigFile(path);
			for (int i = 0; i < entries.Length; i += 3)
			{
				string file = Scratch((string)entries[i]);
				File.WriteAllBytes(file, (byte[])entries[i + 1]);
				int index = big.ImportNewFile(file, (bool)entries[i + 2]);
				big.HashReplacingFile(index);
			}
			big.Save();
			return path;
		}

		static string Scratch(string name)
		{
			return Path.Combine(m_Scratch, name);
		}

		static byte[] Text(string text)
		{
			return Encoding.ASCII.GetBytes(text);
		}

		static string Repeat(string text, int count)
		{
			return new StringBuilder().Insert(0, text, count).ToString();
		}

		/// <summary>A placeholder model: its name and a blank body.</summary>
		static byte[] Model(string name)
		{
			byte[] model = new byte[256];
			Text("MODEL " + name).CopyTo(model, 0);
			return model;
		}

		/// <summary>
		/// A blank placeholder texture: "SHPI" | total size | image count 1 | hash | then the one image's
		/// directory entry ("0000", its offset) and the image: kind 0x7D (32-bit), width, height, and
		/// width * height white pixels. The hash is made current by HashReplacingFile.
		/// </summary>
		static byte[] Fsh(int width, int height)
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			int size = 24 + 8 + width * height * 4;
			writer.Write(Text("SHPI"));
			writer.Write(size);
			writer.Write(1);
			writer.Write(0);
			writer.Write(Text("0000"));
			writer.Write(24);
			writer.Write(0x7D);
			writer.Write((short)width);
			writer.Write((short)height);
			for (int i = 0; i < width * height; i++)
				writer.Write(-1);
			return stream.ToArray();
		}
	}
}
