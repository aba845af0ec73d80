/*
 * Drives the TV Master form against a fresh install made for each test. Each test picks a pack in
 * the list box, sets check boxes and calls the form's handlers, then checks the files written
 * under the install's data folder. Box, Pick and Ticked reach the form's controls by name through
 * Ui.Get. Ticked reports which of the seven part boxes are checked, always in the same fixed
 * order. Dispose closes only the form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FifaFileLibrary;
using TVMaster06;
using Xunit;

namespace Tests
{
	public class TVMasterTests : IDisposable
	{
		/// <summary>
		/// Field initializers run in declaration order, so the install exists before the form is
		/// built; the first test expects the form's root box to show this folder.
		/// </summary>
		string m_Root = Temp.Install();
		string m_Popups;
		TVForm m_Form = new TVForm();

		public TVMasterTests()
		{
			m_Popups = Path.Combine(m_Root, "data", "gui", "popups");
			m_Form.Show();
		}

		public void Dispose()
		{
			m_Form.Dispose();
		}

		CheckBox Box(string name)
		{
			return Ui.Get<CheckBox>(m_Form, name);
		}

		void Pick(string pack)
		{
			Ui.Get<ListBox>(m_Form, "list").SelectedItem = pack;
		}

		string[] Ticked()
		{
			// The array order fixes the result order, and tests compare results with Assert.Equal,
			// so expected arrays must list boxes in this same order.
			return new[] { "checkTV", "checkFixtures", "checkFormation", "checkLineup", "checkStats", "checkSubstitution", "checkTrophy" }.Where(n => Box(n).Checked).ToArray();
		}

		[Fact]
		public void ReadsTheRootAndBrowsesForAnother()
		{
			Assert.Equal(m_Root, Ui.Get<TextBox>(m_Form, "textRoot").Text);
			string other = Temp.Folder();
			// Ui.FileName(other) answers the folder dialog that the browse handler opens; the root
			// box must then show the chosen folder.
			Ui.Run(() => Ui.Click(m_Form, "buttonBrowse_Click"), Ui.FileName(other));
			Assert.Equal(other, Ui.Get<TextBox>(m_Form, "textRoot").Text);
		}

		[Fact]
		public void PickingAPackTicksWhatItHolds()
		{
			Assert.Contains("Night Logo", Ui.Get<ListBox>(m_Form, "list").Items.Cast<string>());
			Pick("Night Logo");
			Assert.Equal(new[] { "checkTV" }, Ticked());
			// A part the pack lacks is disabled, not only unticked.
			Assert.False(Box("checkStats").Enabled);
			Pick("Popup Textures");
			Assert.Equal(new[] { "checkFormation", "checkLineup", "checkSubstitution" }, Ticked());
			Assert.False(Box("checkTV").Enabled);
		}

		[Fact]
		public void TickingAndUntickingEnablesInstall()
		{
			Pick("Popup Archives");
			Button install = Ui.Get<Button>(m_Form, "buttonInstall");
			// Unticking fixtures and stats leaves trophy ticked, so install stays on; unticking
			// trophy leaves nothing ticked for this pack, and install turns off until stats is
			// ticked again.
			Box("checkFixtures").Checked = false;
			Box("checkStats").Checked = false;
			Assert.True(install.Enabled);
			Box("checkTrophy").Checked = false;
			Assert.False(install.Enabled);
			Box("checkStats").Checked = true;
			Assert.True(install.Enabled);
		}

		[Fact]
		public void InstallsTheTvLogoAndUpdatesTheIndexes()
		{
			string data = Path.Combine(m_Root, "data");
			DateTime old = new DateTime(2000, 1, 1);
			// The index's write time is moved to a fixed past date, so the later check can show
			// that the install touched fifa.fat.
			File.SetLastWriteTimeUtc(Path.Combine(data, "fifa.fat"), old);
			Pick("Night Logo");
			Ui.Click(m_Form, "buttonInstall_Click");

			FifaBigFile zdata = new FifaBigFile(Path.Combine(data, "zdata_26.big"));
			Assert.Equal(File.ReadAllBytes(Path.Combine("Night Logo", "to23_s.fsh")), zdata.GetArchivedFile("to23_s.fsh").GetData());
			Assert.True(zdata.GetArchivedFile("to23_s.fsh").IsToCompress);
			Assert.True(File.GetLastWriteTimeUtc(Path.Combine(data, "fifa.fat")) > old);
			// Expected index length: 8 + 2 * 12 = 32 bytes.
			Assert.Equal(8 + 2 * 12, new FileInfo(Path.Combine(data, "zdata_26.bh")).Length);
		}

		[Fact]
		public void InstallsPopupArchivesAndTextures()
		{
			Pick("Popup Archives");
			Box("checkTrophy").Checked = false;
			Ui.Click(m_Form, "buttonInstall_Click");
			Assert.Equal(File.ReadAllBytes(Path.Combine("Popup Archives", "stats.big")), File.ReadAllBytes(Path.Combine(m_Popups, "stats.big")));
			// Trophy was unticked, so its archive must not match the pack's copy.
			Assert.NotEqual(File.ReadAllBytes(Path.Combine("Popup Archives", "trophy.big")), File.ReadAllBytes(Path.Combine(m_Popups, "trophy.big")));

			// lineup.big is replaced by a single zero byte; the texture install must still leave a
			// readable archive holding both entries in this order.
			File.Delete(Path.Combine(m_Popups, "lineup.big"));
			File.WriteAllBytes(Path.Combine(m_Popups, "lineup.big"), new byte[1]);
			Pick("Popup Textures");
			Ui.Click(m_Form, "buttonInstall_Click");

			FifaBigFile lineup = new FifaBigFile(Path.Combine(m_Popups, "lineup.big"));
			Assert.Equal(new[] { "lineup.fsh", "lineup.o" }, lineup.GetArchivedFileNames("*"));
			Assert.Equal(File.ReadAllBytes(Path.Combine("Popup Textures", "lineup.o")), lineup.Files[1].GetData());
			FifaBigFile formation = new FifaBigFile(Path.Combine(m_Popups, "formatio.big"));
			Assert.Equal(File.ReadAllBytes(Path.Combine("Popup Textures", "formatio.fsh")), formation.GetArchivedFile("formatio.fsh").GetData());
			// The pack supplies only formatio.fsh, while formatio.o must match the EA folder's
			// copy.
			Assert.Equal(File.ReadAllBytes(Path.Combine("EA", "formatio.o")), formation.GetArchivedFile("formatio.o").GetData());
		}

		[Fact]
		public void ARootWithoutTheIndexChangesNothing()
		{
			// Without fifa.fat, the install must leave zdata_26.big byte for byte as it was.
			File.Delete(Path.Combine(m_Root, "data", "fifa.fat"));
			byte[] before = File.ReadAllBytes(Path.Combine(m_Root, "data", "zdata_26.big"));
			Pick("Night Logo");
			Ui.Click(m_Form, "buttonInstall_Click");
			Assert.Equal(before, File.ReadAllBytes(Path.Combine(m_Root, "data", "zdata_26.big")));
		}

		[Fact]
		public void HelpAndAbout()
		{
			Temp.HelpOpens(m_Form, "TvMaster06.htm");
		}
	}
}
