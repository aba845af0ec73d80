/*
 * Drives the sound form on a temporary install to manage chants and songs in the audio folder. The
 * fixture gives each test its own install, export folder and shown form. It adds helpers to select
 * sounds, build WAVs, read the frame count from a stream's SHDR block and fake audacity on PATH.
 * Tests open chants or songs, change references, sounds or song infos through private handlers,
 * and save. They then reopen audio.big, chants.big or the .sng files to check what was written.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FifaFileLibrary;
using Microsoft.Win32;
using SoundMaster;
using Xunit;

namespace Tests
{
	/// <summary>Sound Master's form on a fresh stand-in install, its export folder a fresh one.</summary>
	public abstract class SoundMasterFixture : IDisposable
	{
		/// <summary>
		/// Fields run per test instance, so every test starts from a fresh install and folder.
		/// </summary>
		protected string m_Root = Temp.Install();
		protected string m_Folder = Temp.Folder();
		protected SoundMasterForm m_Form = new SoundMasterForm();

		protected SoundMasterFixture()
		{
			m_Form.LaunchDir = Temp.Folder();
			// The export folder is set through the private field before Show, so exports and
			// imports use this test's folder.
			Ui.Set(m_Form, "m_ExportFolder", m_Folder);
			m_Form.Show();
		}

		public void Dispose()
		{
			m_Form.Dispose();
		}

		protected T Get<T>(string field)
		{
			return Ui.Get<T>(m_Form, field);
		}

		protected string Audio(string name)
		{
			return Path.Combine(m_Root, "data", "audio", name);
		}

		protected FifaBigFile AudioBig()
		{
			return new FifaBigFile(Audio("audio.big"));
		}

		/// <summary>Selects these items of the form's sound list, and only them.</summary>
		protected void SelectSounds(params object[] items)
		{
			ListBox list = Get<ListBox>("listSound");
			// Clearing first makes the selection exactly the given items. A missing item has index
			// -1, which SetSelected rejects.
			list.ClearSelected();
			foreach (object item in items)
				list.SetSelected(list.Items.IndexOf(item), true);
		}

		/// <summary>A 16-bit mono WAV, written into the folder.</summary>
		protected static string Wave(string folder, string name, int frames)
		{
			return Temp.File(folder, name, SoundConverterTests.Wave(frames));
		}

		/// <summary>The frame count that a sound stream's SHDR block holds.</summary>
		protected static int Frames(byte[] stream)
		{
			Assert.Equal("SHDR", System.Text.Encoding.ASCII.GetString(stream, 0, 4));
			// The frame count is the int at byte 16 of the stream.
			return BitConverter.ToInt32(stream, 16);
		}

		/// <summary>An audacity on PATH that, after a second, overwrites the file it opens with this one.</summary>
		protected static void Audacity(string replacement)
		{
			// The fake audacity is a shell script; "$1" is the file it was started with. Sleeping
			// a second first means the form is still in its editing state when the copy lands.
			Temp.OnPath(Path.GetDirectoryName(Temp.Script("audacity", "sleep 1\ncp " + replacement + " \"$1\"\n")));
		}

		/// <summary>Lets the form handle messages until the edit in audacity is over.</summary>
		protected void WaitForEdit()
		{
			// Polls up to 200 times 50 ms, about ten seconds, and lets the form run its messages
			// so it can notice the edit ending.
			for (int i = 0; i < 200 && Get<bool>("m_EditFileFlag"); i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
			Assert.False(Get<bool>("m_EditFileFlag"));
			// After the edit the form must leave editing and be enabled again.
			Assert.True(m_Form.Enabled);
		}

		protected void Save(params Action<Form>[] answers)
		{
			Ui.Run(() => Ui.Click(m_Form, "menuSave_Click"), answers);
		}
	}

	/// <summary>Sound Master's chants and songs.</summary>
	public class SoundMasterTests : SoundMasterFixture
	{
		void OpenChants()
		{
			Ui.Click(m_Form, "menuOpenChants_Click");
		}

		ListView Chants
		{
			get { return Get<ListView>("listChants"); }
		}

		void SelectReference(int index)
		{
			// The selected items are copied first, since deselecting changes SelectedItems while
			// it is being walked.
			Chants.SelectedItems.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = false);
			Chants.Items[index].Selected = true;
		}

		ChantHeader[] SavedReferences()
		{
			// Re-reads chants.bin from audio.big on disk, so it shows only what was saved.
			return new ChantHeaders(AudioBig().GetArchivedFile("chants.bin")).Cast<ChantHeader>().ToArray();
		}

		[Fact]
		public void ChoosesTheAudioAndTempFolders()
		{
			string audio = Temp.Folder();
			Ui.Run(() => Ui.Click(m_Form, "buttonBrowse_Click"), Ui.FileName(audio));
			Assert.Equal(audio, Get<string>("m_AudioFolder"));

			Ui.Run(() => Ui.Click(m_Form, "menuTempFolder_Click"), Ui.FileName(m_Root));
			Assert.Equal(m_Root, Get<string>("m_ExportFolder"));
			// The chosen export folder is also stored under this registry key.
			Assert.Equal(m_Root, Registry.LocalMachine.OpenSubKey("SOFTWARE\\Fifa Master\\Sound Master 06").GetValue("ExportFolder"));
		}

		[Fact]
		public void OpensTheChantsWithTheirReferencesAndNames()
		{
			OpenChants();
			// Eight references use four chant names; the first reference shows redhill as a
			// Redhill team chant.
			Assert.Equal(8, Chants.Items.Count);
			Assert.Equal(new[] { "anthem", "bluebury", "music", "redhill" }, Get<ListBox>("listSound").Items.Cast<string>());
			Assert.Equal("redhill", Get<ComboBox>("comboChantNames").SelectedItem);
			Assert.Equal("Team chant", Get<ComboBox>("comboChantType").SelectedItem);
			Assert.Equal("Redhill", Get<ComboBox>("comboIdentifier").SelectedItem);
			Assert.Equal("Team glorification", Get<ComboBox>("comboEvent").SelectedItem);

			SelectReference(4);
			Assert.Equal("Player chant", Get<ComboBox>("comboChantType").SelectedItem);
			Assert.Equal("Archer, Alan (1001)", Get<ComboBox>("comboIdentifier").SelectedItem);
		}

		[Fact]
		public void EditsAReferenceAndSavesIt()
		{
			OpenChants();
			SelectReference(1);
			Get<ComboBox>("comboChantNames").SelectedItem = "music";
			Get<ComboBox>("comboChantType").SelectedItem = "Player chant";
			Get<ComboBox>("comboIdentifier").SelectedItem = "Cole, Carl (1003)";
			// Picking a player for a player chant sets the event to "Player's specific" by itself.
			Assert.Equal("Player's specific", Get<ComboBox>("comboEvent").SelectedItem);
			Get<ComboBox>("comboChantType").SelectedItem = "Region chant";
			Get<ComboBox>("comboIdentifier").SelectedItem = "Italy";
			Get<ComboBox>("comboEvent").SelectedItem = "Speaker";
			Save();

			ChantHeader h = SavedReferences()[1];
			// The saved header stores the last choices as numbers: type 2, id 3, event 6.
			Assert.Equal(new object[] { "music", 2, 3, 6 }, new object[] { h.Name, h.ChantType, h.Id, h.Event });
			Assert.Equal(8, SavedReferences().Length);
		}

		[Fact]
		public void NewCloneAndRemoveReferencesAndANamelessOneAsksBeforeSaving()
		{
			OpenChants();
			Ui.Click(m_Form, "menuNewReference_Click");
			Ui.Click(m_Form, "menuCloneReference_Click");
			// New and Clone add two references to the eight; removing reference 0 leaves nine.
			Assert.Equal(10, Chants.Items.Count);
			SelectReference(0);
			Ui.Click(m_Form, "menuRemoveReference_Click");
			Assert.Equal(9, Chants.Items.Count);

			// The nameless reference makes Save ask first. No writes nothing and leaves eight on
			// disk; Yes writes all nine, the nameless one last with type 1, id 0 and event 0.
			Save(Ui.Press("No"));
			Assert.Equal(8, SavedReferences().Length);
			Save(Ui.Press("Yes"));
			ChantHeader[] saved = SavedReferences();
			Assert.Equal(9, saved.Length);
			Assert.Equal("bluebury", saved[0].Name);
			Assert.Equal(new object[] { "", 1, 0, 0 }, new object[] { saved[8].Name, saved[8].ChantType, saved[8].Id, saved[8].Event });
		}

		[Fact]
		public void SortsTheReferencesByAColumnBothWays()
		{
			OpenChants();
			Ui.Call(m_Form, "listChants_ColumnClick", null, new ColumnClickEventArgs(2));
			// Column 2 sorts by id ascending, and column 0 then puts redhill first.
			Assert.Equal(new[] { 0, 1, 3, 5, 101, 102, 1001, 1002 }, Chants.Items.Cast<ListViewItem>().Select(i => ((ChantHeader)i.Tag).Id));
			Ui.Call(m_Form, "listChants_ColumnClick", null, new ColumnClickEventArgs(0));
			Assert.Equal("redhill", Chants.Items[0].Text);
		}

		[Fact]
		public void ImportsChantsFromWaveAndRefusesBadNames()
		{
			OpenChants();
			string good = Wave(m_Folder, "newchant.wav", 1200);
			string spaced = Wave(m_Folder, "new chant.wav", 100);
			string longName = Wave(m_Folder, "averylongchant.wav", 100);
			string existing = Wave(m_Folder, "redhill.wav", 100);
			// No for the chant already there leaves it, and still imports the new ones.
			Ui.Run(() => Ui.Click(m_Form, "menuImportChantsWav_Click"), Ui.FileName(existing, good, spaced, longName), Ui.Press("No"));

			Assert.Contains("newchant", Get<ListBox>("listSound").Items.Cast<string>());
			Save();
			FifaBigFile chants = new FifaBigFile(Audio("chants.big"));
			Assert.Equal(new[] { "anthem.asf", "bluebury.asf", "music.asf", "newchant.asf", "redhill.asf" }, chants.GetArchivedFileNames("*").OrderBy(n => n));
			Assert.Equal(1200, Frames(chants.GetArchivedFile("newchant.asf").GetData()));
		}

		[Fact]
		public void ExportsChantsAsWaveAndAsfAndImportsAnAsfOverAnother()
		{
			OpenChants();
			SelectSounds("anthem", "music");
			Ui.Click(m_Form, "menuExportChantsWav_Click");
			Ui.Click(m_Form, "menuExportChantsAsf_Click");
			byte[] wave = File.ReadAllBytes(Path.Combine(m_Folder, "anthem.wav"));
			Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(wave, 0, 4));
			// The int at 40 of the exported WAV is its data size, 1500 frames of 2 bytes for
			// anthem.
			Assert.Equal(1500 * 2, BitConverter.ToInt32(wave, 40));
			Assert.True(File.Exists(Path.Combine(m_Folder, "music.wav")));

			// music.asf in the folder is overwritten with anthem's stream, and Yes lets it replace
			// the music chant on import.
			File.Copy(Path.Combine(m_Folder, "anthem.asf"), Path.Combine(m_Folder, "music.asf"), true);
			Ui.Run(() => Ui.Click(m_Form, "menuImportChantsAsf_Click"), Ui.FileName(Path.Combine(m_Folder, "music.asf")), Ui.Press("Yes"));
			Save();
			FifaBigFile chants = new FifaBigFile(Audio("chants.big"));
			Assert.Equal(File.ReadAllBytes(Path.Combine(m_Folder, "anthem.asf")), chants.GetArchivedFile("music.asf").GetData());
		}

		[Fact]
		public void RemovesAChantAndWarnsOfItsReferencesOnSave()
		{
			OpenChants();
			SelectSounds("music");
			Ui.Click(m_Form, "menuChantsRemove_Click");
			Assert.DoesNotContain("music", Get<ListBox>("listSound").Items.Cast<string>());

			// Save warns that references still use the removed chant. No keeps music.asf in
			// chants.big, and Yes removes it.
			Save(Ui.Press("No"));
			Assert.NotNull(new FifaBigFile(Audio("chants.big")).GetArchivedFile("music.asf"));
			Save(Ui.Press("Yes"));
			Assert.Null(new FifaBigFile(Audio("chants.big")).GetArchivedFile("music.asf"));
		}

		[Fact]
		public void EditsAChantInAudacityAndImportsTheChange()
		{
			OpenChants();
			// The fake editor replaces the exported chant with a 777-frame WAV, which must end up
			// in chants.big after Save.
			Audacity(Wave(Temp.Folder(), "edited.wav", 777));
			SelectSounds("redhill");
			Ui.Click(m_Form, "menuChantsEdit_Click");
			WaitForEdit();
			Save();
			Assert.Equal(777, Frames(new FifaBigFile(Audio("chants.big")).GetArchivedFile("redhill.asf").GetData()));
		}

		void OpenSongs()
		{
			Ui.Click(m_Form, "menuOpenSong_Click");
		}

		void SelectSong(int index)
		{
			SelectSounds(Get<ListBox>("listSound").Items[index]);
		}

		[Fact]
		public void ShowsAndEditsASongsInfosAndCloseAsksToSaveThem()
		{
			OpenSongs();
			// 67 song slots are listed, including songs with no entry in songlist.bin.
			Assert.Equal(67, Get<ListBox>("listSound").Items.Count);
			SelectSong(1);
			Assert.Equal("Blue Notes", Get<TextBox>("textSongInfo1").Text);
			Get<TextBox>("textSongInfo2").Text = "Harbour Lights";
			SelectSong(5);
			// Song 5 has no infos, so its fields are empty.
			Assert.Equal("", Get<TextBox>("textSongInfo1").Text);

			// Yes on Close saves the edited infos; song 3 stays without a header.
			Ui.Run(() => Ui.Click(m_Form, "menuClose_Click"), Ui.Press("Yes"));
			SongHeader song = (SongHeader)new SongHeaders(AudioBig().GetArchivedFile("songlist.bin"))[1];
			Assert.Equal(new[] { "song01", "Blue Notes", "Harbour Lights", "2004" }, new[] { song.Name, song.Info1, song.Info2, song.Info3 });
			Assert.Null(new SongHeaders(AudioBig().GetArchivedFile("songlist.bin"))[3]);
		}

		[Fact]
		public void ExportsASongAndImportsOneFromWaveAndMp3()
		{
			OpenSongs();
			// No song is selected yet, and the list's Song n. 5 has none in songlist.bin.
			Ui.Click(m_Form, "menuImportSong_Click");
			Assert.Equal("No Song Selected", Get<StatusBar>("statusBar").Text);
			SelectSong(5);
			Ui.Click(m_Form, "menuExportSong_Click");
			Assert.Equal("Song not present", Get<StatusBar>("statusBar").Text);
			SelectSong(0);
			Ui.Click(m_Form, "menuExportSong_Click");
			// Song 0 exports as a WAV of 2000 frames.
			Assert.Equal(2000 * 2, BitConverter.ToInt32(File.ReadAllBytes(Path.Combine(m_Folder, "song00.wav")), 40));

			SelectSong(2);
			Ui.Click(m_Form, "menuExportSong_Click");
			Assert.Equal("Song not present", Get<StatusBar>("statusBar").Text);
			string wave = Wave(m_Folder, "tune.wav", 900);
			// Importing into song 2, which had no file, creates song02.sng with the WAV's 900
			// frames.
			Ui.Run(() => Ui.Click(m_Form, "menuImportSong_Click"), Ui.FileName(wave));
			Assert.Equal(900, Frames(File.ReadAllBytes(Audio("song02.sng"))));

			string mp3 = Path.Combine(m_Folder, "tune.mp3");
			// Builds an MP3 of the same WAV with sox.
			System.Diagnostics.Process.Start("sox", wave + " " + mp3).WaitForExit();
			SelectSong(1);
			Ui.Run(() => Ui.Click(m_Form, "menuImportSong_Click"), Ui.FileName(mp3));
			// Only a range is asserted, since MP3 encoding and decoding can add frames.
			Assert.InRange(Frames(File.ReadAllBytes(Audio("song01.sng"))), 900, 3000);
		}

		[Fact]
		public void EditsASongInAudacity()
		{
			OpenSongs();
			Audacity(Wave(Temp.Folder(), "edited.wav", 555));
			SelectSong(1);
			Ui.Click(m_Form, "menuEditSong_Click");
			WaitForEdit();
			// The edited 555-frame WAV is written straight into song01.sng, with no Save.
			Assert.Equal(555, Frames(File.ReadAllBytes(Audio("song01.sng"))));
		}

		[Fact]
		public void ExitAsksToSave()
		{
			OpenChants();
			// Cancel on Exit keeps the chants open.
			Ui.Run(() => Ui.Click(m_Form, "menuExit_Click"), Ui.Press("Cancel"));
			Assert.True(Get<bool>("m_OpenFileFlag"));
		}

		[Fact]
		public void HelpInBothLanguagesAndAbout()
		{
			// Each help menu must open its own page, English or Italian.
			Temp.HelpOpens(m_Form, "SoundMaster06.htm", "menuHelpEng_Click");
			Temp.HelpOpens(m_Form, "SoundMaster06_ITA.htm", "menuHelpIta_Click");
		}
	}
}
