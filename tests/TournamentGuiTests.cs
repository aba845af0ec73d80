/*
 * Exercises the dialogs that the Tournament Master main form opens: the league editor, the sponsor
 * view, the trophy, region and league graphic dialogs, and the graphic editor options. Each test
 * gets a fresh install and a shown form that has already opened the main fifa.db and then the fe
 * fifa.db. A dialog test passes a delegate to Ui.Run that sets the dialog's controls and calls its
 * handlers, then closes it with a named button. Results are checked on the dialog's controls, or,
 * after menuSave_Click, by reading the saved databases and archives back with DbFile and
 * FifaBigFile.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FifaFileLibrary;
using TournamentMaster;
using Xunit;
using Record = FifaFileLibrary.Record;

namespace Tests
{
	public class TournamentGuiTests : IDisposable
	{
		string m_Root = Temp.Install();
		string m_Cmn;
		TrmMasterForm m_Form = new TrmMasterForm();

		public TournamentGuiTests()
		{
			m_Cmn = Path.Combine(m_Root, "data", "cmn");
			m_Form.Show();
			// The two file names are given in order, main database first and fe database second;
			// the save checks later read each one from that same path.
			Ui.Run(() => Ui.Click(m_Form, "menuOpen_Click"), Ui.FileName(Path.Combine(m_Cmn, "fifa.db")), Ui.FileName(Path.Combine(m_Cmn, "fe", "fifa.db")));
		}

		public void Dispose()
		{
			m_Form.Dispose();
		}

		void EditLeagues(Action<Form> steps)
		{
			// Every edit made by steps is followed by Done; the save checks after EditLeagues
			// depend on the editor being closed this way.
			Ui.Run(() => Ui.Click(m_Form, "menuTLEdit_Click"), delegate(Form f)
			{
				steps(f);
				Ui.Press("Done")(f);
			});
		}

		static string[] Items(Form f, string list)
		{
			// Items are turned into strings with ToString, so lists of any item type compare
			// against string arrays.
			return Ui.Get<ListBox>(f, list).Items.Cast<object>().Select(o => o.ToString()).ToArray();
		}

		[Fact]
		public void EditsLeaguesAndTheirTeamsAndDoneWritesTheTables()
		{
			EditLeagues(delegate(Form f)
			{
				// The first league starts with these four teams in this order.
				Assert.Equal(new[] { "Redhill", "Bluebury", "Greenford", "Whitecliff" }, Items(f, "listLeague"));
				ComboBox select = Ui.Get<ComboBox>(f, "comboTeamSelect");
				select.SelectedItem = "Bluebury";
				// Bluebury is already in the league, so adding it again leaves the count at 4;
				// Goldport then makes 5, and the typed Nowhere does not change it.
				Ui.Click(f, "buttonAdd_Click");
				Assert.Equal(4, Items(f, "listLeague").Length);
				select.SelectedItem = "Goldport";
				Ui.Click(f, "buttonAdd_Click");
				// A typed name that is no listed team adds nothing.
				select.SelectedItem = null;
				select.Text = "Nowhere";
				Ui.Click(f, "buttonAdd_Click");
				Assert.Equal(5, Items(f, "listLeague").Length);
				Ui.Get<ListBox>(f, "listLeague").SelectedItem = "Redhill";
				Ui.Click(f, "buttonRemove_Click");
				Ui.Get<NumericUpDown>(f, "numericLevel").Value = 2;
				Ui.Get<TextBox>(f, "textStandardName").Text = "Top League";
				Ui.Get<ComboBox>(f, "comboLeague").SelectedIndex = 1;
				// Sorting makes this check independent of the order of the list.
				Assert.Equal(new[] { "Blackmoor", "Goldport", "Silverton" }, Items(f, "listLeague").OrderBy(s => s));
			});
			Ui.Click(m_Form, "menuSave_Click");

			DbFile db = new DbFile(Path.Combine(m_Cmn, "fifa.db"));
			// After saving, the league record keyed 1 holds the typed name and level, and the team
			// rows keyed 1 list these four team ids.
			Record premier = db.Table[3].Records.First(r => r.KeyField[0] == 1);
			Assert.Equal("Top League", premier.StringField[0]);
			Assert.Equal(2, premier.IntField[0]);
			Assert.Equal(new[] { 102, 103, 104, 106 }, db.Table[10].Records.Where(r => r.KeyField[0] == 1).Select(r => r.KeyField[1]).OrderBy(t => t));
		}

		[Fact]
		public void SynchronizesCreatesAndRemovesLeagues()
		{
			EditLeagues(delegate(Form f)
			{
				ListBox teams = Ui.Get<ListBox>(f, "listLeague");
				teams.SelectedIndex = 0;
				Ui.Click(f, "buttonRemove_Click");
				// Sync restores the removed team, giving back the four original names in their
				// first order.
				Ui.Click(f, "buttonSync_Click");
				Assert.Equal(new[] { "Redhill", "Bluebury", "Greenford", "Whitecliff" }, Items(f, "listLeague"));
				int leagues = Ui.Get<ComboBox>(f, "comboLeague").Items.Count;
				Ui.Click(f, "buttonCreateLeague_Click");
				Assert.Equal(leagues + 1, Ui.Get<ComboBox>(f, "comboLeague").Items.Count);
				// The new league's country has no sponsor: its money fields change nothing.
				Assert.Empty(Items(f, "listSponsorInCountry"));
				Ui.Get<NumericUpDown>(f, "numericAnnual").Value = 2500;
				// Removing the new league makes Costa the only entry in comboOtherLeague, and
				// adding it back raises the count again.
				Ui.Click(f, "buttonRemoveLeague_Click");
				Assert.Equal(leagues, Ui.Get<ComboBox>(f, "comboLeague").Items.Count);
				ComboBox other = Ui.Get<ComboBox>(f, "comboOtherLeague");
				Assert.Equal(new[] { "Costa" }, other.Items.Cast<object>().Select(o => o.ToString()));
				other.SelectedIndex = 0;
				Ui.Click(f, "buttonAddNewLeague_Click");
				Assert.Equal(leagues + 1, Ui.Get<ComboBox>(f, "comboLeague").Items.Count);
				// The last league stays.
				for (int i = 0; i < leagues + 1; i++)
					Ui.Click(f, "buttonRemoveLeague_Click");
				// The loop clicks remove one more time than there are leagues, yet exactly one
				// league remains.
				Assert.Single(Ui.Get<ComboBox>(f, "comboLeague").Items);
			});
		}

		[Fact]
		public void ShowsTheSponsorCatalogueAndACountrysSponsors()
		{
			EditLeagues(delegate(Form f)
			{
				Assert.Equal("Fizz Cola", Ui.Get<TextBox>(f, "textSponsorName").Text);
				// Changing the asset number switches the shown sponsor; the name typed afterwards
				// is what Save writes for asset 2 in the fe database.
				Ui.Get<NumericUpDown>(f, "numericSponsorAsset").Value = 2;
				Assert.Equal("Net Bank sponsors football", Ui.Get<TextBox>(f, "textSponsorDescription").Text);
				Ui.Get<TextBox>(f, "textSponsorName").Text = "Net Bank Plus";
				Assert.NotEmpty(Items(f, "listSponsorInCountry"));
			});
			Ui.Click(m_Form, "menuSave_Click");
			// The name is looked up with SearchSponsorName in table 0 of the reopened fe database.
			Assert.Equal("Net Bank Plus", FifaUtil.SearchSponsorName(new DbFile(Path.Combine(m_Cmn, "fe", "fifa.db")).Table[0], 2));
		}

		[Fact]
		public void ImportsATrophyIntoItsArchiveOnOkOnly()
		{
			string path = Path.Combine(m_Root, "data", "gui", "assets", "trophies", "tr1.big");
			// The archive's bytes are kept so that Cancel can be shown to leave it unchanged.
			byte[] before = File.ReadAllBytes(path);
			string other = Temp.File(Temp.Folder(), "other.fsh", new byte[] { 4 });
			Ui.Run(() => Ui.Click(m_Form, "menuGraphicTrophy_Click"), delegate(Form f)
			{
				Ui.Set(f, "m_ExportFolder", Path.GetDirectoryName(other));
				// The toolbar path is driven by calling toolBar_ButtonClick directly with event
				// args that name buttonImport.
				Ui.Run(() => Ui.Call(f, "toolBar_ButtonClick", null, new ToolBarButtonClickEventArgs(Ui.Get<ToolBarButton>(f, "buttonImport"))), Ui.FileName(other));
				Ui.Press("Cancel")(f);
			});
			Assert.Equal(before, File.ReadAllBytes(path));

			// The picked file is read in its own folder, not in the temp folder.
			string fsh = Temp.File(Temp.Folder(), "new.fsh", new byte[] { 1, 2, 3 });
			Ui.Run(() => Ui.Click(m_Form, "menuGraphicTrophy_Click"), delegate(Form f)
			{
				Ui.Run(() => Ui.Click(f, "menuImport_Click"), Ui.FileName(fsh));
				Ui.Press("OK")(f);
			});
			FifaBigFile trophy = new FifaBigFile(Path.Combine(m_Root, "data", "gui", "assets", "trophies", "tr1.big"));
			// OK writes the imported bytes into tr1.big under tr1.fsh.
			Assert.Equal(new byte[] { 1, 2, 3 }, trophy.GetArchivedFile("tr1.fsh").GetData());
		}

		[Fact]
		public void MakesAMissingGraphicFromItsTemplate()
		{
			// Cancel keeps the template's entries under the region's own names.
			Ui.Run(() => Ui.Click(m_Form, "menuGraphicRegion_Click"), Ui.Press("Cancel"));
			// The region archive ends with four entries in this order, each named after r1.
			Assert.Equal(new[] { "r1.apt", "r1.const", "r1.o", "r1.fsh" }, new FifaBigFile(Path.Combine(m_Root, "data", "gui", "elements", "r1.big")).GetArchivedFileNames("*"));
			ComboBox combo = Ui.Get<ComboBox>(m_Form, "comboTournament");
			// With Premier selected, the league graphic goes to lglogos/1.big, where the entries
			// must carry the name 1 and 1.fsh must hold the imported byte.
			combo.SelectedIndex = combo.Items.IndexOf("Premier");
			string fsh = Temp.File(Temp.Folder(), "logo.fsh", new byte[] { 9 });
			Ui.Run(() => Ui.Click(m_Form, "menuGraphicLeague_Click"), delegate(Form f)
			{
				Ui.Set(f, "m_ExportFolder", Path.GetDirectoryName(fsh));
				Ui.Run(() => Ui.Click(f, "menuImport_Click"), Ui.FileName(fsh));
				Ui.Press("OK")(f);
			});
			FifaBigFile logo = new FifaBigFile(Path.Combine(m_Root, "data", "gui", "lglogos", "1.big"));
			Assert.Equal(new[] { "1.apt", "1.const", "1.o", "1.fsh" }, logo.GetArchivedFileNames("*"));
			Assert.Equal(new byte[] { 9 }, logo.GetArchivedFile("1.fsh").GetData());
		}

		[Fact]
		public void EditsAGraphicInTheChosenEditor()
		{
			string output = Path.Combine(Temp.Folder(), "edited.txt");
			string editor = Temp.Recorder(output);
			string temp = Temp.Folder();
			// A stored option without the editor keeps the default editor.
			Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Fifa Master\\Tournament Master 06").DeleteValue("Fsh Editor", false);
			Ui.Run(() => Ui.Click(m_Form, "menuCountryBanner1_Click"), delegate(Form f)
			{
				Assert.Equal("C:\\Programmi\\eagraph\\eagraph.exe", Ui.Get<string>(f, "m_Editor"));
				Ui.Run(() => Ui.Click(f, "menuEditor_Click"), Ui.FileName(editor));
				Ui.Run(() => Ui.Click(f, "menuTempFolder_Click"), Ui.FileName(temp));
				// Edit must place bg1001.fsh in the chosen temp folder and start the recorder
				// script on it; WaitFor then polls for the path the script wrote.
				Ui.Click(f, "menuEdit_Click");
				Ui.Click(f, "menuExport_Click");
				Ui.Press("Cancel")(f);
			});
			Assert.Equal(Path.Combine(temp, "bg1001.fsh"), Temp.WaitFor(output));
			Assert.True(File.Exists(Path.Combine(temp, "bg1001.fsh")));
		}

		[Fact]
		public void TheSponsorGraphicComesFromItsArchive()
		{
			Ui.Run(() => Ui.Click(m_Form, "menuTLEdit_Click"), delegate(Form f)
			{
				Ui.Run(() => Ui.Click(f, "buttonGraphic_Click"), delegate(Form g)
				{
					// The sponsor graphic dialog names spnsr0.fsh as its file.
					Assert.Equal("spnsr0.fsh", Ui.Get<TextBox>(g, "textFshName").Text);
					Ui.Press("OK")(g);
				});
				Ui.Press("Done")(f);
			});
		}
	}
}
