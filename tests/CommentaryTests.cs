/*
 * Drives the Sound Master form through its English commentary. Each test selects speeches and
 * samples in the form's lists, clicks menu handlers, answers the dialogs those raise, saves, and
 * then reads the saved archives back. Headers come from hdr_eng.big, which is itself an entry of
 * the audio archive, while sample data comes from dat_eng.big. SavedSamples checks that a saved
 * header indexes its data and turns the samples into frame counts, so most assertions compare
 * per-sample frame lengths. The constructor opens the commentary, so every test begins with it
 * loaded.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FifaFileLibrary;
using SoundMaster;
using Xunit;

namespace Tests
{
	/// <summary>Sound Master's commentary: the English speech of the stand-in install.</summary>
	public class CommentaryTests : SoundMasterFixture
	{
		public CommentaryTests()
		{
			Ui.Click(m_Form, "menuEngComm_Click");
		}

		ListBox Speech
		{
			get { return Get<ListBox>("listSpeech"); }
		}

		/// <summary>
		/// Returns the items as displayed: player speeches show the speech name with the player's
		/// name and id, and other speeches show their bare name.
		/// </summary>
		string[] Listed()
		{
			return Speech.Items.Cast<object>().Select(o => o.ToString()).ToArray();
		}

		void SelectSpeech(string name)
		{
			// Clearing first means the named speech ends up as the only selected item.
			Speech.ClearSelected();
			Speech.SelectedItem = Speech.Items.Cast<CommentaryHeader>().First(h => h.Name == name);
		}

		FifaBigFile HdrBig()
		{
			// The header archive is an entry of the audio archive rather than a file of its own,
			// so it is opened from that entry.
			return new FifaBigFile(AudioBig().GetArchivedFile("hdr_eng.big"));
		}

		FifaBigFile DatBig()
		{
			return new FifaBigFile(Audio("dat_eng.big"));
		}

		/// <summary>The frame counts of the samples of a saved speech, and checks its header indexes them.</summary>
		int[] SavedSamples(string name)
		{
			FifaFile dat = DatBig().GetArchivedFile(name + ".dat");
			byte[] hdr = HdrBig().GetArchivedFile(name + ".hdr").GetData();
			SoundCollection sounds = new SoundCollection(dat);
			// Bytes 4 to 7 of the header hold the sample count, which must equal the number of
			// samples found in the data.
			Assert.Equal(sounds.Count, BitConverter.ToInt32(hdr, 4));
			int offset = 0;
			for (int i = 0; i < sounds.Count; i++)
			{
				// Each sample has an 8-byte slot starting at byte 8: its offset into the data,
				// then its size. Offsets are running totals, so sizes 100 and 200 give offsets 0
				// and 100.
				Assert.Equal(offset, BitConverter.ToInt32(hdr, 8 + i * 8));
				Assert.Equal(((Sound)sounds[i]).Size, BitConverter.ToInt32(hdr, 12 + i * 8));
				offset += ((Sound)sounds[i]).Size;
			}
			// Frames are counted from the data starting at each sample's indexed offset; the slice
			// runs to the end of the data instead of stopping at the sample's size.
			return Enumerable.Range(0, sounds.Count).Select(i => Frames(dat.GetData().Skip(BitConverter.ToInt32(hdr, 8 + i * 8)).ToArray())).ToArray();
		}

		/// <summary>Exports a speech and copies its .hdr and .dat under other names into a new folder, which it returns.</summary>
		string ExportedAs(string speech, params string[] names)
		{
			// Export writes the speech's .hdr and .dat into m_Folder, which is where the copies
			// below are read from.
			SelectSpeech(speech);
			Ui.Click(m_Form, "menuExportSpeech_Click");
			string other = Temp.Folder();
			foreach (string name in names)
				foreach (string ext in new[] { ".hdr", ".dat" })
					File.Copy(Path.Combine(m_Folder, speech + ext), Path.Combine(other, name + ext));
			return other;
		}

		/// <summary>An answer to the player picker: picks this player and presses OK.</summary>
		static Action<Form> Pick(string player)
		{
			return delegate(Form f)
			{
				Ui.Find<ComboBox>(f, null).SelectedItem = player;
				Ui.Press("OK")(f);
			};
		}

		[Fact]
		public void OpensALanguageWithItsPlayersNamedAndListsASpeechsSamples()
		{
			Assert.Equal(new[] { "ab1003 - Cole, Carl (1003)", "goal", "pn1001 - Archer, Alan (1001)", "pn1002 - Baker, Bruno (1002)", "pn2001" }, Listed());
			SelectSpeech("pn1002");
			Assert.Equal(new[] { "Sample 0", "Sample 1", "Sample 2" }, Get<ListBox>("listSound").Items.Cast<string>());
		}

		[Fact]
		public void ExportsASampleAndImportsItBackResizedThenSaves()
		{
			SelectSpeech("pn1002");
			SelectSounds("Sample 1");
			Ui.Click(m_Form, "menuExportSound_Click");
			byte[] wave = File.ReadAllBytes(Path.Combine(m_Folder, "pn1002_Sample_1.wav"));
			// Bytes 40 to 43 of a canonical WAV header give the data chunk's byte size, expected
			// here to be 3000, written as 1500 * 2.
			Assert.Equal(1500 * 2, BitConverter.ToInt32(wave, 40));

			// Overwriting the export with a 4321-frame wave and importing it changes only sample
			// 1, so the saved frames read 3000, 4321, 2000.
			Wave(m_Folder, "pn1002_Sample_1.wav", 4321);
			Ui.Click(m_Form, "menuImportSound_Click");
			Save();
			Assert.Equal(new[] { 3000, 4321, 2000 }, SavedSamples("pn1002"));
		}

		[Fact]
		public void EditsASampleInAudacity()
		{
			// The wave prepared here has 666 frames. After the edit is awaited and saved it is
			// sample 0 of pn1001, while sample 1 keeps its 3000.
			Audacity(Wave(Temp.Folder(), "edited.wav", 666));
			SelectSpeech("pn1001");
			SelectSounds("Sample 0");
			Ui.Click(m_Form, "menuEditSound_Click");
			WaitForEdit();
			Save();
			Assert.Equal(new[] { 666, 3000 }, SavedSamples("pn1001"));
		}

		[Fact]
		public void ExportsASpeechAndImportsItAsANewPlayerAndOverAnother()
		{
			// Copies pn1001 as pn1005, a new player, and as pn1002, which overwrites an existing
			// speech. pn1001's samples have 2000 and 3000 frames.
			string other = ExportedAs("pn1001", "pn1005", "pn1002");
			Assert.Equal(HdrBig().GetArchivedFile("pn1001.hdr").GetData(), File.ReadAllBytes(Path.Combine(m_Folder, "pn1001.hdr")));

			// Both headers are chosen in one file dialog, and Yes answers the question the import
			// asks.
			Ui.Run(() => Ui.Click(m_Form, "menuImportSpeech_Click"), Ui.FileName(Path.Combine(other, "pn1005.hdr"), Path.Combine(other, "pn1002.hdr")), Ui.Press("Yes"));
			Assert.Contains("pn1005 - Ellis, Erik (1005)", Listed());
			// Only pn1005 is new, so the five speeches become six. pn1002 is replaced in place and
			// now carries pn1001's two samples.
			Assert.Equal(6, Listed().Length);
			SelectSpeech("pn1002");
			Assert.Equal(2, Get<ListBox>("listSound").Items.Count);
			Ui.Run(() => Ui.Click(m_Form, "menuSearchPlayer_Click"), Pick("Ellis, Erik (1005)"));
			Assert.Equal("Player Found", Get<StatusBar>("statusBar").Text);
			SelectSpeech("pn1005");
			SelectSounds("Sample 1");
			Wave(m_Folder, "pn1005_Sample_1.wav", 3600);
			Ui.Click(m_Form, "menuImportSound_Click");
			Save();
			// The new player's second sample takes the imported 3600 frames, while the overwritten
			// pn1002 saves exactly pn1001's 2000 and 3000.
			Assert.Equal(new[] { 2000, 3600 }, SavedSamples("pn1005"));
			Assert.Equal(new[] { 2000, 3000 }, SavedSamples("pn1002"));
		}

		[Fact]
		public void ASampleImportedIntoTheSelectedSpeechAfterItIsReplacedIsSaved()
		{
			string other = ExportedAs("pn1001", "pn1002");
			// pn1002 is selected before the import replaces its speech, and the sample imported
			// afterwards must still reach the save.
			SelectSpeech("pn1002");

			Ui.Run(() => Ui.Click(m_Form, "menuImportSpeech_Click"), Ui.FileName(Path.Combine(other, "pn1002.hdr")), Ui.Press("Yes"));
			SelectSounds("Sample 1");
			Wave(m_Folder, "pn1002_Sample_1.wav", 4321);
			Ui.Click(m_Form, "menuImportSound_Click");
			Save();
			Assert.Equal(new[] { 2000, 4321 }, SavedSamples("pn1002"));
		}

		[Fact]
		public void ImportsAllThePlayerSpeechesOfTheTempFolder()
		{
			SelectSpeech("pn1001");
			Ui.Click(m_Form, "menuExportSpeech_Click");
			// Renaming the exported pair to pn1004 puts a speech for player 1004 in the temp
			// folder; the database names that player, but the commentary lacks them.
			foreach (string ext in new[] { ".hdr", ".dat" })
				File.Move(Path.Combine(m_Folder, "pn1001" + ext), Path.Combine(m_Folder, "pn1004" + ext));
			Ui.Click(m_Form, "menuImportAllPlayers_Click");
			Assert.Contains("pn1004 - Dunn, Dario (1004)", Listed());
		}

		[Fact]
		public void ClonesAPlayersSpeechForAnother()
		{
			SelectSpeech("pn1002");
			Ui.Run(() => Ui.Click(m_Form, "menuClonePlayer_Click"), Pick("Dunn, Dario (1004)"));
			Assert.Contains("pn1004 - Dunn, Dario (1004)", Listed());
			Save();
			Assert.Equal(SavedSamples("pn1002"), SavedSamples("pn1004"));
			// The first four bytes of a header hold the player id: the clone gets 1004 and the
			// source keeps 1002.
			Assert.Equal(1004, BitConverter.ToInt32(HdrBig().GetArchivedFile("pn1004.hdr").GetData(), 0));
			Assert.Equal(1002, BitConverter.ToInt32(HdrBig().GetArchivedFile("pn1002.hdr").GetData(), 0));

			SelectSpeech("goal");
			// goal is not a player speech, so cloning it only reports on the status bar.
			Ui.Click(m_Form, "menuClonePlayer_Click");
			Assert.Equal("No player selected", Get<StatusBar>("statusBar").Text);
		}

		[Fact]
		public void RemovesAPlayerAndThePlayersNotInTheDatabase()
		{
			SelectSpeech("pn1002");
			Ui.Click(m_Form, "menuRemovePlayer_Click");
			// pn2001 is the other speech whose player is missing from the database. Removing it
			// and pn1002 leaves ab1003, goal and pn1001.
			Ui.Click(m_Form, "menuRemoveUnusedPlayers_Click");
			Assert.Equal(new[] { "ab1003 - Cole, Carl (1003)", "goal", "pn1001 - Archer, Alan (1001)" }, Listed());
			Save();
			// Saving must drop both the .hdr and the .dat of each removed speech. Names are sorted
			// so that archive order plays no part in the check.
			Assert.Equal(new[] { "ab1003.hdr", "goal.hdr", "pn1001.hdr" }, HdrBig().GetArchivedFileNames("*").OrderBy(n => n));
			Assert.Equal(new[] { "ab1003.dat", "goal.dat", "pn1001.dat" }, DatBig().GetArchivedFileNames("*").OrderBy(n => n));
		}

		[Fact]
		public void SearchesAPlayer()
		{
			Ui.Run(() => Ui.Click(m_Form, "menuSearchPlayer_Click"), Pick("Baker, Bruno (1002)"));
			Assert.Equal("pn1002", ((CommentaryHeader)Speech.SelectedItem).Name);
			// Player 1004 is in the database but has no speech, so the search finds nothing.
			Ui.Run(() => Ui.Click(m_Form, "menuSearchPlayer_Click"), Pick("Dunn, Dario (1004)"));
			Assert.Equal("Player Not Found", Get<StatusBar>("statusBar").Text);
		}

		[Fact]
		public void TheSoundFilesComeBackAsTheyWereRead()
		{
			FifaBigFile audio = AudioBig();
			FifaFile chants = audio.GetArchivedFile("chants.bin"), songs = audio.GetArchivedFile("songlist.bin");
			FifaFile hdr = HdrBig().GetArchivedFile("pn1002.hdr"), dat = DatBig().GetArchivedFile("pn1002.dat");
			byte[][] before = { chants.GetData(), songs.GetData(), hdr.GetData(), dat.GetData() };
			// Reading each structure and saving it unchanged must leave the entries' bytes
			// identical, so parsing and writing are exact inverses for these files.
			new ChantHeaders(chants).Save();
			new SongHeaders(songs).Save();
			new CommentaryHeader(hdr).Save();
			new SoundCollection(dat).Save();
			Assert.Equal(before, new[] { chants.GetData(), songs.GetData(), hdr.GetData(), dat.GetData() });
		}
	}
}
