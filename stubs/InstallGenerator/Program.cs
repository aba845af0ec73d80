// Stand-in for the game's install, which is a host program that the suite edits and does not rebuild.
// It writes a small install into the given folder, with the library's own writers, and points the
// registry value that the programs read ("Install Dir") at it.
using System;
using System.Collections;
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
			WriteSetplays(data);
			WriteTv(data);
			WriteDatabases(data);
			WriteGraphics(data);
			WriteAudio(data);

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

		/// <summary>
		/// The main database (data\cmn\fifa.db) and the language one (data\cmn\fe\fifa.db): a season of a
		/// league with two divisions' worth of teams, a cup with a final, semifinals and a group stage, a
		/// second league, their regions, stadiums, countries, nations, sponsors, players and names.
		/// </summary>
		static void WriteDatabases(string data)
		{
			string cmn = Path.Combine(data, "cmn");
			Directory.CreateDirectory(Path.Combine(cmn, "fe"));
			Table[] tables = new Table[39];
			for (int t = 0; t < tables.Length; t++)
				tables[t] = MakeTable("table" + t, new string[] { "id:key:0:255" });
			string[] teamNames = { "Redhill", "Bluebury", "Greenford", "Whitecliff", "Blackmoor", "Goldport", "Silverton", "Ironbridge" };
			object[][] teams = new object[teamNames.Length][];
			for (int i = 0; i < teams.Length; i++)
				teams[i] = new object[] { 101 + i, teamNames[i] };
			tables[0] = MakeTable("teams", new string[] { "teamid:key:0:200000", "teamname:string:24" }, teams);
			tables[3] = MakeTable("leagues", new string[] { "leagueid:key:0:9999", "leaguename:string:24", "level:int:0:15", "countryid:int:0:16383" },
				new object[] { 1, "Premier League", 1, 1 }, new object[] { 5, "Second Division", 2, 1 }, new object[] { 6, "Southern League", 1, 2 });
			tables[8] = MakeTable("stadiums", new string[] { "stadiumid:key:0:255", "stadiumname:string:24" },
				new object[] { 1, "North Park" }, new object[] { 2, "River Ground" }, new object[] { 5, "Central Arena" });
			tables[10] = MakeTable("leagueteamlinks", new string[] { "leagueid:key:0:9999", "teamid:key:0:200000" },
				new object[] { 1, 101 }, new object[] { 1, 102 }, new object[] { 1, 103 }, new object[] { 1, 104 },
				new object[] { 5, 105 }, new object[] { 5, 106 }, new object[] { 5, 107 }, new object[] { 6, 108 });
			tables[12] = MakeTable("players", new string[] { "playerid:key:0:500000", "firstname:string:16", "surname:string:16" },
				new object[] { 1001, "Alan", "Archer" }, new object[] { 1002, "Bruno", "Baker" }, new object[] { 1003, "Carl", "Cole" },
				new object[] { 1004, "Dario", "Dunn" }, new object[] { 1005, "Erik", "Ellis" });
			tables[14] = MakeTable("countries", new string[] { "countryid:key:0:255", "countryname:string:24", "continent:int:0:7" },
				new object[] { 1, "Northland", 1 }, new object[] { 2, "Southland", 1 }, new object[] { 3, "Eastland", 2 });
			tables[24] = MakeTable("sponsors", Fields("sponsorlink:key:0:1023", "int", 11, "0:1000000"),
				new object[] { 0, 1, 100, 5, 2000, 1, 300, 400, 1, 500, 600, 0 },
				new object[] { 1, 0, 200, 6, 3000, 0, 350, 450, 1, 550, 650, 1 },
				new object[] { 2, 1, 150, 7, 2500, 1, 320, 420, 2, 520, 620, 2 });
			tables[27] = MakeTable("finalstadiums", new string[] { "asset:key:1:50", "stadiumid:int:0:255" }, new object[] { 2, 5 });
			tables[31] = MakeTable("nations", new string[] { "nationid:key:0:16383", "countryid:int:0:255" },
				new object[] { 1001, 1 }, new object[] { 1002, 2 }, new object[] { 1003, 3 });

			// Rtsg: tournament << 20 | turn << 16 | group << 8 | squad. Tournament 1 is a league,
			// 2 a cup (turn 0 final, turn 1 semifinals, turn 2 groups), 3 another league.
			object[][] groups = {
				Stage(Rtsg(1, 0, 0, 0), 1, 1001, 1, 0, 2), Stage(Rtsg(2, 0, 0, 0), 2, 1001, 0, 0, 1),
				Stage(Rtsg(2, 1, 0, 0), 2, 1001, 0, 2, 2), Stage(Rtsg(2, 1, 1, 0), 2, 1001, 0, 2, 2),
				Stage(Rtsg(2, 2, 0, 0), 2, 1001, 0, 3, 2), Stage(Rtsg(2, 2, 1, 0), 2, 1001, 0, 3, 2),
				Stage(Rtsg(3, 0, 0, 0), 3, 1002, 1, 0, 2) };
			tables[33] = MakeTable("leagueresults", Fields("rtsg:key:0:268435455", "int", 25, "0:16383"), groups);
			object[][] squads = {
				Link(Rtsg(1, 0, 0, 0), 101), Link(Rtsg(1, 0, 0, 1), 102), Link(Rtsg(1, 0, 0, 2), 103), Link(Rtsg(1, 0, 0, 3), 104),
				Link(Rtsg(2, 0, 0, 0), -1, Rtsg(2, 1, 0, 0)), Link(Rtsg(2, 0, 0, 1), -1, Rtsg(2, 1, 1, 0)),
				Link(Rtsg(2, 1, 0, 0), -1, Rtsg(2, 2, 0, 0)), Link(Rtsg(2, 1, 0, 1), -1, Rtsg(2, 2, 1, 1)),
				Link(Rtsg(2, 1, 1, 0), -1, Rtsg(2, 2, 1, 0)), Link(Rtsg(2, 1, 1, 1), -1, Rtsg(2, 2, 0, 1)),
				Link(Rtsg(2, 2, 0, 0), 101), Link(Rtsg(2, 2, 0, 1), 103), Link(Rtsg(2, 2, 0, 2), 105), Link(Rtsg(2, 2, 0, 3), 107),
				Link(Rtsg(2, 2, 1, 0), 102), Link(Rtsg(2, 2, 1, 1), 104), Link(Rtsg(2, 2, 1, 2), 106), Link(Rtsg(2, 2, 1, 3), 108),
				Link(Rtsg(3, 0, 0, 0), 105), Link(Rtsg(3, 0, 0, 1), 106), Link(Rtsg(3, 0, 0, 2), 107) };
			// A slot that moves from another is that slot's move-to, both ways.
			foreach (object[] target in squads)
				foreach (object[] source in squads)
					if ((int)target[4] == -1 && (int)source[0] == (int)target[2])
						source[3] = target[0];
			tables[32] = MakeTable("leaguerequirements", Fields("rtsg:key:0:268435455", "int", 12, "-1:268435455"), squads);
			tables[37] = MakeTable("rtsg", new string[] { "regionid:key:0:15", "countryid:key:0:16383", "rtsg:key:0:268435455" },
				new object[] { 0, 1001, Rtsg(1, 0, 0, 0) }, new object[] { 0, 1001, Rtsg(2, 0, 0, 0) }, new object[] { 1, 1002, Rtsg(3, 0, 0, 0) });
			tables[38] = MakeTable("regions", Fields("regionid:key:0:15", "int", 5, "-1:1000"),
				new object[] { 0, 1, 2, 3, 4, 5 }, new object[] { 1, 1, 2, 3, 4, 5 });
			string main = Path.Combine(cmn, "fifa.db");
			new DbFile(main, tables).Save(main);

			ArrayList strings = new ArrayList();
			strings.Add(new object[] { 1, "Yes" });
			// Every sponsor slot 0..99 has a name and a description; a name starting with ">" marks an unused slot.
			string[] sponsors = { "Fizz Cola", "Boot Co", "Net Bank" };
			for (int i = 0; i < 100; i++)
				strings.Add(new object[] { 11000 + i, i < sponsors.Length ? sponsors[i] : ">unused" });
			for (int i = 0; i < 100; i++)
				strings.Add(new object[] { 11100 + i, i < sponsors.Length ? sponsors[i] + " sponsors football" : ">unused" });
			string[][] tournaments = { new string[] { "Premier", "Premier League", "North", "Northland" },
				new string[] { "Cup", "Northland Cup", "North", "Northland" }, new string[] { "Costa", "Costa League", "South", "Southland" } };
			for (int asset = 1; asset <= 3; asset++)
				for (int kind = 2; kind <= 5; kind++)
					strings.Add(new object[] { FifaUtil.TournamentStringBase + asset * 10 + kind, tournaments[asset - 1][kind - 2] });
			strings.Add(new object[] { FifaUtil.StadiumStringBase + 12, "North Park" });
			strings.Add(new object[] { FifaUtil.StadiumStringBase + 52, "Central Arena" });
			for (int i = 0; i < teamNames.Length; i++)
				strings.Add(new object[] { FifaUtil.TeamStringBase + (101 + i) * 10 + 2, teamNames[i] });
			Table[] language = { MakeTable("language", new string[] { "stringid:key:0:40000000", "text:string:40" }, (object[][])strings.ToArray(typeof(object[]))) };
			string lang = Path.Combine(cmn, "fe", "fifa.db");
			new DbFile(lang, language).Save(lang);
		}

		static int Rtsg(int tournament, int turn, int group, int squad)
		{
			return (tournament << 20) | (turn << 16) | (group << 8) | squad;
		}

		/// <summary>A group's row: its tournament's asset, country and league flag, then its stage's dates and games.</summary>
		static object[] Stage(int rtsg, int asset, int country, int isLeague, int stage, int games)
		{
			return new object[] { rtsg, asset, country, isLeague, 0, 8, 1, 1, 5, 3, 0, 0, 3, 0, 0, 7, 4, stage, 0, 0, 3, 5, 1, 1, games, 1 };
		}

		/// <summary>A squad's row: its team, or -1 and the slot it moves from.</summary>
		static object[] Link(int rtsg, int team, int moveFrom = -1)
		{
			int from = moveFrom == -1 ? rtsg : moveFrom;
			return new object[] { rtsg, team, from, rtsg, moveFrom == -1 ? rtsg : -1, 0, 0, 0, 0, 0, 0, 0, 0 };
		}

		/// <summary>A key field, then count fields of one kind and range named name0, name1, ...</summary>
		static string[] Fields(string key, string kind, int count, string range)
		{
			string[] fields = new string[count + 1];
			fields[0] = key;
			for (int i = 0; i < count; i++)
				fields[i + 1] = kind + i + ":" + kind + ":" + range;
			return fields;
		}

		/// <summary>A table of these fields and rows, each row its values in field order.</summary>
		static Table MakeTable(string name, string[] fields, params object[][] rows)
		{
			TableDescriptor descriptor = new TableDescriptor(fields);
			Record[] records = new Record[rows.Length];
			for (int r = 0; r < rows.Length; r++)
			{
				records[r] = new Record(descriptor);
				int keys = 0, ints = 0, strings = 0;
				for (int f = 0; f < fields.Length; f++)
				{
					string kind = fields[f].Split(':')[1];
					if (kind == "key")
						records[r].KeyField[keys++] = (int)rows[r][f];
					else if (kind == "string")
						records[r].StringField[strings++] = (string)rows[r][f];
					else
						records[r].IntField[ints++] = (int)rows[r][f];
				}
			}
			return new Table(name, descriptor, records);
		}

		/// <summary>
		/// Trophy, league logo, region, banner and sponsor graphics under data\gui: a few archives, the
		/// rest missing so that Tournament Master makes them from its templates.
		/// </summary>
		static void WriteGraphics(string data)
		{
			string gui = Path.Combine(data, "gui");
			string[] archives = { "assets/trophies/tr1", "lglogos/3", "elements/r2", "assets/banners/bg1001", "sponsors/spnsr0" };
			foreach (string archive in archives)
			{
				string path = Path.Combine(gui, archive + ".big");
				string name = Path.GetFileName(archive);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				WriteBig(path,
					name + ".apt", Text("apt " + name + "\n"), false,
					name + ".const", Text("const " + name + "\n"), false,
					name + ".o", Model(name), false,
					name + ".fsh", Fsh(32, 32), true);
			}
			Directory.CreateDirectory(Path.Combine(gui, "assets", "banners"));
		}

		/// <summary>The TV logo in data\zdata_26.big, and the six popup archives of data\gui\popups.</summary>
		static void WriteTv(string data)
		{
			WriteBig(Path.Combine(data, "zdata_26.big"),
				"to23_s.fsh", Fsh(64, 32), true,
				"tv.ini", Text("channel=23\n"), false);
			string popups = Path.Combine(data, "gui", "popups");
			Directory.CreateDirectory(popups);
			foreach (string name in new string[] { "fixture", "formatio", "lineup", "stats", "substitu", "trophy" })
				WriteBig(Path.Combine(popups, name + ".big"),
					name + ".fsh", Fsh(32, 16), true,
					name + ".o", Model(name), false);
		}

		/// <summary>
		/// Sound Master's data\audio: chants.big with the chants, audio.big with chants.bin (the chant
		/// references), songlist.bin and the English and Italian hdr archives, the dat archives beside it,
		/// and two of the three listed songs. Every sound is a tone made into a stream by sx, on PATH.
		/// </summary>
		static void WriteAudio(string data)
		{
			string audio = Path.Combine(data, "audio");
			Directory.CreateDirectory(audio);
			byte[] low = Tone(220, 2000), mid = Tone(440, 3000), high = Tone(880, 1500);
			WriteBig(Path.Combine(audio, "chants.big"),
				"redhill.asf", low, false, "bluebury.asf", mid, false, "anthem.asf", high, false, "music.asf", mid, false);
			// name, type (1 team, 2 region, 3 player, 4 league), id, event
			object[][] references = {
				new object[] { "redhill", 1, 101, 2 }, new object[] { "bluebury", 1, 102, 0 },
				new object[] { "anthem", 2, 0, 14 }, new object[] { "bluebury", 2, 3, 7 },
				new object[] { "redhill", 3, 1001, 13 }, new object[] { "anthem", 3, 1002, 13 },
				new object[] { "music", 4, 1, 17 }, new object[] { "anthem", 4, 5, 17 } };
			MemoryStream chants = new MemoryStream();
			BinaryWriter w = new BinaryWriter(chants);
			foreach (object[] reference in references)
			{
				byte[] name = new byte[12];
				Text((string)reference[0]).CopyTo(name, 0);
				w.Write(name);
				w.Write((int)reference[1]);
				w.Write((int)reference[2]);
				w.Write((int)reference[3]);
			}
			// 67 songs of four 32-byte fields: name and three information lines; the third song has no file
			byte[] songs = new byte[67 * 4 * 32];
			string[] songFields = { "song00", "Redhill Band", "Up The Hill", "2005", "song01", "Blue Notes", "Harbour", "2004", "song02", "Goldport", "Missing", "2003" };
			for (int i = 0; i < songFields.Length; i++)
				Text(songFields[i]).CopyTo(songs, i * 32);
			File.WriteAllBytes(Path.Combine(audio, "song00.sng"), low);
			File.WriteAllBytes(Path.Combine(audio, "song01.sng"), high);
			// per language: speech name, player id (0: not a player's), samples
			object[][][] speeches = {
				new object[][] { new object[] { "pn1001", 1001, low, mid }, new object[] { "pn1002", 1002, mid, high, low },
					new object[] { "pn2001", 2001, high, low }, new object[] { "ab1003", 1003, low, high }, new object[] { "goal", 0, mid, mid } },
				new object[][] { new object[] { "pn1001", 1001, high, mid }, new object[] { "pn2002", 2002, low, low }, new object[] { "intro", 0, mid, high } } };
			string[] languages = { "eng", "ita" };
			ArrayList audioEntries = new ArrayList(new object[] { "chants.bin", chants.ToArray(), false, "songlist.bin", songs, true });
			for (int l = 0; l < languages.Length; l++)
			{
				ArrayList hdrs = new ArrayList(), dats = new ArrayList();
				foreach (object[] speech in speeches[l])
				{
					MemoryStream hdr = new MemoryStream(), dat = new MemoryStream();
					BinaryWriter h = new BinaryWriter(hdr);
					h.Write((int)speech[1]);
					h.Write(speech.Length - 2);
					for (int s = 2; s < speech.Length; s++)
					{
						h.Write((int)dat.Length);
						h.Write(((byte[])speech[s]).Length);
						dat.Write((byte[])speech[s], 0, ((byte[])speech[s]).Length);
					}
					hdrs.AddRange(new object[] { speech[0] + ".hdr", hdr.ToArray(), false });
					dats.AddRange(new object[] { speech[0] + ".dat", dat.ToArray(), false });
				}
				string hdrBig = WriteBig(Scratch("hdr_" + languages[l] + ".big"), hdrs.ToArray());
				WriteBig(Path.Combine(audio, "dat_" + languages[l] + ".big"), dats.ToArray());
				audioEntries.AddRange(new object[] { "hdr_" + languages[l] + ".big", File.ReadAllBytes(hdrBig), false });
			}
			WriteBig(Path.Combine(audio, "audio.big"), audioEntries.ToArray());
		}

		/// <summary>A sound stream of a sine tone (8000 Hz, 16-bit mono), made from a WAV by sx.</summary>
		static byte[] Tone(int frequency, int frames)
		{
			MemoryStream wave = new MemoryStream();
			BinaryWriter w = new BinaryWriter(wave);
			w.Write(Text("RIFF"));
			w.Write(36 + frames * 2);
			w.Write(Text("WAVEfmt "));
			w.Write(16);
			w.Write((short)1);
			w.Write((short)1);
			w.Write(8000);
			w.Write(16000);
			w.Write((short)2);
			w.Write((short)16);
			w.Write(Text("data"));
			w.Write(frames * 2);
			for (int i = 0; i < frames; i++)
				w.Write((short)(8000 * Math.Sin(2 * Math.PI * frequency * i / 8000)));
			string name = "tone" + frequency;
			File.WriteAllBytes(Scratch(name + ".wav"), wave.ToArray());
			System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("sx", "-sndstream " + name + ".wav -=" + name + ".asf");
			start.WorkingDirectory = m_Scratch;
			start.UseShellExecute = false;
			System.Diagnostics.Process.Start(start).WaitForExit();
			return File.ReadAllBytes(Scratch(name + ".asf"));
		}

		/// <summary>Set plays: data\zdata_23.big holds setplays.big, which holds a corner, a direct and an indirect free kick.</summary>
		static void WriteSetplays(string data)
		{
			int[] kicker = { 0, 10, 0, 0, 20 };
			byte[] corner = Fks(0, 7, 330, 535,
				new object[] { 2, 96, 330, 535, kicker },
				new object[] { 6, 0, 40, 480, new int[] { 0, 30, -20, 50, -40 }, new int[] { 1, 0, 0, 10, 0 } },
				new object[] { 7, 128, -35, 540, new int[] { 1, 10, 0 } },
				new object[] { 6, 0, -60, 470, new int[] { 0, 80, 20, 120, 30, 150, 40 } });
			byte[] direct = Fks(1, 3, 0, 300,
				new object[] { 2, 64, 0, 300, kicker },
				new object[] { 1, 192, 0, 390, new int[] { 1, 0, 0 }, new int[] { 1, 0, 0 }, new int[] { 1, 0, 0 }, new int[] { 1, 0, 0 } },
				new object[] { 6, 0, 80, 460, new int[] { 0, -40, 30, -60, 50 } });
			byte[] indirect = Fks(2, 5, -120, 380,
				new object[] { 2, 32, -120, 380, new int[] { 0, 20, 10 } },
				new object[] { 1, 160, -90, 460, new int[] { 1, 0, 0 }, new int[] { 1, 0, 0 } },
				new object[] { 6, 0, 20, 490, new int[] { 0, -20, 20, -40, 30 }, new int[] { 1, 10, 10 } });
			string setplays = WriteBig(Scratch("setplays.big"),
				"corner_1.FKS", corner, false,
				"direct_1.FKS", direct, false,
				"indirect_1.FKS", indirect, false);
			WriteBig(Path.Combine(data, "zdata_23.big"),
				"setplays.big", File.ReadAllBytes(setplays), false,
				"setplays.ini", Text("count=3\n"), true);
		}

		/// <summary>
		/// A set play file in the layout that FreeKickMaster's Setplay documents. Each standing is its
		/// action, angle, x and y, then its players; each player is its team, then its movements' x and y.
		/// </summary>
		static byte[] Fks(int action, int scheme, int ballX, int ballY, params object[][] standings)
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			foreach (int value in new int[] { action, scheme, 1, ballX, ballY, 0, 0, standings.Length })
				writer.Write(value);
			foreach (object[] standing in standings)
			{
				foreach (int value in new int[] { (int)standing[0], 0, (int)standing[1], 0, (int)standing[2], (int)standing[3], 0, 0, standing.Length - 4 })
					writer.Write(value);
				for (int p = 4; p < standing.Length; p++)
				{
					int[] player = (int[])standing[p];
					foreach (int value in new int[] { player[0], 1, 0, 0, (player.Length - 1) / 2 })
						writer.Write(value);
					for (int m = 1; m < player.Length; m++)
						writer.Write(player[m]);
				}
			}
			return stream.ToArray();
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
