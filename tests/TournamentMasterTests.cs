/*
 * Tests the Tournament Master main form's editing of a season: tournament fields, stages (turns),
 * groups, team slots (squads) and their links, the wizard, regions, and save and reopen. Each test
 * builds a fresh install, shows a form and opens the main and fe databases. Helpers read private
 * fields by name through Ui.Get, and select tournaments and stage nodes the way the controls do.
 * Link edits are checked by comparing the Rtsg ids of a slot, its source and its target. The
 * wizard checks use Assert.Same to require that Season.SearchSquad returns the very Squad object
 * whose m_Rtsg is passed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FifaFileLibrary;
using TournamentMaster;
using Xunit;
using Region = TournamentMaster.Region;

namespace Tests
{
	public class TournamentMasterTests : IDisposable
	{
		/// <summary>
		/// Only the cmn folder is kept; the install root itself is not stored.
		/// </summary>
		string m_Cmn = Path.Combine(Temp.Install(), "data", "cmn");
		TrmMasterForm m_Form = new TrmMasterForm();

		public TournamentMasterTests()
		{
			m_Form.Show();
			Open(m_Form);
		}

		public void Dispose()
		{
			m_Form.Dispose();
		}

		/// <summary>
		/// The save and region tests reuse this to open the same files in a second form.
		/// </summary>
		void Open(TrmMasterForm form)
		{
			Ui.Run(() => Ui.Click(form, "menuOpen_Click"), Ui.FileName(Path.Combine(m_Cmn, "fifa.db")), Ui.FileName(Path.Combine(m_Cmn, "fe", "fifa.db")));
		}

		T Get<T>(string field)
		{
			return Ui.Get<T>(m_Form, field);
		}

		Season Season
		{
			get { return m_Form.m_Season; }
		}

		Turn CurrentTurn
		{
			get { return Get<Turn>("m_CurrentTurn"); }
		}

		Group CurrentGroup
		{
			get { return Get<Group>("m_CurrentGroup"); }
		}

		void Choose(string tournament)
		{
			ComboBox combo = Get<ComboBox>("comboTournament");
			// IndexOf gives -1 for a name not in the list, which clears the selection instead of
			// failing here.
			combo.SelectedIndex = combo.Items.IndexOf(tournament);
		}

		/// <summary>Selects the stage node whose turn has that id.</summary>
		void Stage(int turnId)
		{
			// Only top-level nodes are searched; if several nodes match, the last one stays
			// selected.
			TreeView tree = Get<TreeView>("treeTurns");
			foreach (TreeNode node in tree.Nodes)
				if (node.Tag is Turn && ((Turn)node.Tag).m_TurnId == turnId)
					tree.SelectedNode = node;
		}

		[Fact]
		public void OpensTheDatabasePairAndShowsTheSeason()
		{
			Assert.Equal(new[] { "Premier", "Cup", "Costa" }, Get<ComboBox>("comboTournament").Items.Cast<string>());
			Assert.Equal("Premier", m_Form.m_CurrentTournament.m_ShortName);
			Assert.Equal(new[] { "Premier", "Cup" }, Get<ListBox>("listRegion").Items.Cast<string>());
			Assert.Equal("Redhill", Ui.Get<ComboBox[]>(m_Form, "comboTeam")[0].Text);
			Assert.Equal("Northland", Get<ComboBox>("comboCountry").Text);
			// Premier's current group starts with four teams.
			Assert.Equal(4, CurrentGroup.m_NSquads);
		}

		[Fact]
		public void EditsATournamentsFieldsUnderItsRules()
		{
			Choose("Cup");
			Get<NumericUpDown>("numericAsset").Value = 7;
			Get<NumericUpDown>("numericYellows").Value = 4;
			Get<NumericUpDown>("numericSubstitutes").Value = 3;
			Get<ComboBox>("comboStadium").SelectedItem = "Central Arena";
			Get<ComboBox>("comboCountry").SelectedItem = "Southland";
			Tournament cup = m_Form.m_CurrentTournament;
			// Read back from the tournament object: asset 7, yellows 4, substitutes 3, stadium 5
			// for Central Arena, and country 1002 for Southland.
			Assert.Equal(new[] { 7, 4, 3, 5, 1002 }, new[] { cup.m_AssetId, cup.m_NYellows, cup.m_NSubstitutes, cup.m_FinalStadium, cup.m_CountryId });

			Get<CheckBox>("checkAppearsTournament").Checked = false;
			Get<CheckBox>("checkPrevYear").Checked = false;
			// Marking playoff disables the league and the appears-in-tournament boxes.
			Get<CheckBox>("checkIsPlayoff").Checked = true;
			Assert.True(cup.m_IsPlayoff);
			Assert.False(Get<CheckBox>("checkIsLeague").Enabled);
			Assert.False(Get<CheckBox>("checkAppearsTournament").Enabled);
			// While appears-in-career is still ticked, asset 0 is refused and 7 stays; once it is
			// unticked, 0 is taken and the career box turns off.
			Get<NumericUpDown>("numericAsset").Value = 0;
			Assert.Equal(7, cup.m_AssetId);
			Get<CheckBox>("checkAppearsCareer").Checked = false;
			Get<NumericUpDown>("numericAsset").Value = 0;
			Assert.Equal(0, cup.m_AssetId);
			Assert.False(Get<CheckBox>("checkAppearsCareer").Enabled);
		}

		[Fact]
		public void BrowsesStagesAndGroupsAndEditsAStage()
		{
			Choose("Cup");
			// The cup has three stage nodes at the top of the tree.
			Assert.Equal(3, Get<TreeView>("treeTurns").Nodes.Count);
			Stage(2);
			Assert.Equal(2, CurrentTurn.m_TurnId);
			Assert.Equal("2", Get<TextBox>("textNGroups").Text);
			Get<NumericUpDown>("numericNGames").Value = 3;
			Get<DomainUpDown>("domainWed").SelectedIndex = 7;
			Get<CheckBox>("checkAwayGoalRule").Checked = false;
			Assert.Equal(3, CurrentTurn.m_NGames);
			Assert.Equal(7, CurrentTurn.m_Wednesday);
			Assert.False(CurrentTurn.m_UseAwayGoalRule);

			// Start year index 1 is refused for this stage, so the flag stays false and the
			// control goes back to 0.
			Get<DomainUpDown>("domainStartYear").SelectedIndex = 1;
			Assert.False(CurrentTurn.m_StartNextYear);
			Assert.Equal(0, Get<DomainUpDown>("domainStartYear").SelectedIndex);
			// Month index 11 is stored as month 12.
			Get<DomainUpDown>("domainStartMonth").SelectedIndex = 11;
			Assert.Equal(12, CurrentTurn.m_StartMonth);
		}

		[Fact]
		public void RandomizeKeepsTheStagesTeams()
		{
			Choose("Cup");
			Stage(2);
			// Teams of the first two groups of stage 2, cut to each group's count and sorted, so
			// that only membership is compared and not the order of the draw.
			int[] before = CurrentTurn.m_Groups.Take(2).SelectMany(g => g.m_Squads.Take(g.m_NSquads)).Select(s => s.m_TeamId).OrderBy(t => t).ToArray();
			Ui.Click(m_Form, "buttonRandomize_Click");
			int[] after = CurrentTurn.m_Groups.Take(2).SelectMany(g => g.m_Squads.Take(g.m_NSquads)).Select(s => s.m_TeamId).OrderBy(t => t).ToArray();
			Assert.Equal(before, after);
		}

		[Fact]
		public void AddsAndRemovesStagesGroupsAndTeams()
		{
			Choose("Costa");
			// For Costa, adding a team gives 4 squads, the group add leaves one group, and
			// removing a team gives 3.
			Ui.Click(m_Form, "buttonTeamAdd_Click");
			Assert.Equal(4, CurrentGroup.m_NSquads);
			Ui.Click(m_Form, "buttonGroupAdd_Click");
			Assert.Equal(1, CurrentTurn.m_NGroups);
			Ui.Click(m_Form, "buttonTeamRemove_Click");
			Assert.Equal(3, CurrentGroup.m_NSquads);
			Choose("Cup");
			Ui.Click(m_Form, "buttonGroupAdd_Click");
			Assert.Equal(2, CurrentTurn.m_NGroups);
			// For the cup, adding a stage and then removing it returns to three stages with stage
			// 2 current; removing a group then asks, and OK confirms.
			Ui.Click(m_Form, "buttonAddStage_Click");
			Assert.Equal(4, m_Form.m_CurrentTournament.m_NTurns);
			Ui.Click(m_Form, "buttonRemoveStage_Click");
			Assert.Equal(3, m_Form.m_CurrentTournament.m_NTurns);
			Assert.Equal(2, CurrentTurn.m_TurnId);
			Ui.Run(() => Ui.Click(m_Form, "buttonGroupRemove_Click"), Ui.Press("OK"));
			Assert.Equal(1, CurrentTurn.m_NGroups);
		}

		[Fact]
		public void RemovingAGroupThatAnotherSlotUsesAsks()
		{
			Choose("Cup");
			Stage(2);
			// Removing a group that another slot uses asks first: Cancel keeps both groups, and OK
			// leaves one in m_Turns[2].
			Ui.Run(() => Ui.Click(m_Form, "buttonGroupRemove_Click"), Ui.Press("Cancel"));
			Assert.Equal(2, CurrentTurn.m_NGroups);
			Ui.Run(() => Ui.Click(m_Form, "buttonGroupRemove_Click"), Ui.Press("OK"));
			Assert.Equal(1, m_Form.m_CurrentTournament.m_Turns[2].m_NGroups);
			Squad semi = Season.m_Tournaments[1].m_Turns[1].m_Groups[1].m_Squads[0];
			// The semifinal slot that drew from the removed group now moves from its own Rtsg.
			Assert.Equal(semi.m_Rtsg.RtsgId, semi.MoveFromRtsg.RtsgId);
			// A removed group or stage comes back new, with its two teams.
			Ui.Click(m_Form, "buttonGroupAdd_Click");
			Assert.Equal(2, CurrentGroup.m_NSquads);
			Ui.Run(() => Ui.Click(m_Form, "buttonRemoveStage_Click"), Ui.Press("OK"));
			Ui.Click(m_Form, "buttonAddStage_Click");
			Assert.Equal(1, CurrentTurn.m_NGroups);
			Assert.Equal(2, CurrentGroup.m_NSquads);
		}

		[Fact]
		public void SetsWhereATeamSlotGetsItsTeam()
		{
			Choose("Costa");
			Squad premierWinner = Season.m_Tournaments[0].m_Turns[0].m_Groups[0].m_Squads[0];
			Button slot = Ui.Get<Button[]>(m_Form, "buttonTeam")[1];
			// The slot button is passed as the sender, so the handler receives the second slot.
			Ui.Run(() => Ui.Call(m_Form, "buttonTeam_Click", slot, EventArgs.Empty), delegate(Form f)
			{
				ListBox list = Ui.Get<ListBox>(f, "listSquads");
				list.SelectedIndex = 0;
				Ui.Press("OK")(f);
			});
			Squad costa = Season.m_Tournaments[2].m_Turns[0].m_Groups[0].m_Squads[1];
			// The first entry in the list links Costa's second slot to qualify from Premier's
			// first squad.
			Assert.Equal(premierWinner.m_Rtsg.RtsgId, costa.QualifyFromRtsg.RtsgId);

			// A slot that moves from another squad, relinked, frees that squad.
			Choose("Cup");
			Stage(1);
			Squad semi = CurrentGroup.m_Squads[0];
			Squad source = Season.SearchSquad(semi.MoveFromRtsg);
			// Before the relink, the source's MoveToRtsg points at the semifinal slot; afterwards
			// the slot moves from another squad, and the source points back at its own Rtsg.
			Assert.Equal(semi.m_Rtsg.RtsgId, source.MoveToRtsg.RtsgId);
			Ui.Run(() => Ui.Call(m_Form, "buttonTeam_Click", Ui.Get<Button[]>(m_Form, "buttonTeam")[0], EventArgs.Empty), delegate(Form f)
			{
				ListBox list = Ui.Get<ListBox>(f, "listSquads");
				list.SelectedIndex = list.Items.Cast<string>().ToList().FindIndex(t => t.StartsWith("Cup") && t.Contains("Group 2") && t.Contains("2. classified"));
				Ui.Press("OK")(f);
			});
			Assert.NotEqual(source.m_Rtsg.RtsgId, semi.MoveFromRtsg.RtsgId);
			Assert.Equal(source.m_Rtsg.RtsgId, source.MoveToRtsg.RtsgId);
		}

		[Fact]
		public void AddsRenamesAndRemovesATournament()
		{
			Ui.Run(() => Ui.Click(m_Form, "menuAddTournament_Click"), Rename("Shield"));
			Assert.Equal(4, Season.m_NTournaments);
			Assert.Equal("Shield", Get<ComboBox>("comboTournament").Text);
			Ui.Run(() => Ui.Click(m_Form, "menuRenameTrm_Click"), Rename("Trophy"));
			Assert.Equal("Trophy", m_Form.m_CurrentTournament.m_ShortName);
			Ui.Click(m_Form, "menuRemoveTrm_Click");
			Assert.Equal(3, Season.m_NTournaments);
			Assert.DoesNotContain("Trophy", Get<ComboBox>("comboTournament").Items.Cast<string>());
		}

		/// <summary>
		/// Returns a handler for the rename dialog, used for new tournaments and for the wizard's
		/// naming step; the long name gets " Long" added.
		/// </summary>
		static Action<Form> Rename(string name)
		{
			return delegate(Form f)
			{
				((FormRenameTrm)f).textShortName.Text = name;
				((FormRenameTrm)f).textLongName.Text = name + " Long";
				Ui.Press("OK")(f);
			};
		}

		/// <summary>
		/// Each row gives a wizard structure index and its expected stage count, where 0 means more
		/// than four stages. For structure 0 the number is instead the squad count of its single
		/// stage's first group, 8.
		/// </summary>
		[Theory]
		[InlineData(0, 8)]
		[InlineData(1, 3)]
		[InlineData(2, 4)]
		[InlineData(3, 4)]
		[InlineData(4, 5)]
		[InlineData(5, 6)]
		[InlineData(6, 0)]
		[InlineData(7, 0)]
		public void TheWizardBuildsEachStructure(int structure, int turns)
		{
			// The wizard dialog is followed by the rename dialog, which Rename answers.
			Ui.Run(() => Ui.Click(m_Form, "menuWizard_Click"), delegate(Form f)
			{
				Ui.Get<ComboBox>(f, "comboStructure").SelectedIndex = structure;
				Ui.Get<ComboBox>(f, "comboKnockOutTeams").SelectedItem = "8";
				Ui.Get<NumericUpDown>(f, "numericNGroups").Value = 4;
				Ui.Get<NumericUpDown>(f, "numericNTeamsPerGroup").Value = 4;
				Ui.Get<NumericUpDown>(f, "numericNPreliminaryTeams").Value = 16;
				Ui.Press("OK")(f);
			}, Rename("Wizard " + structure));
			Tournament made = m_Form.m_CurrentTournament;
			Assert.Equal("Wizard " + structure, made.m_ShortName);
			if (turns > 0)
				Assert.Equal(structure == 0 ? 1 : turns, made.m_NTurns);
			else
				Assert.True(made.m_NTurns > 4);
			if (structure == 0)
				Assert.Equal(turns, made.m_Turns[0].m_Groups[0].m_NSquads);
			// Walks every squad in use in every tournament, with arrays cut to their counts, and
			// requires SearchSquad to return that same object for its Rtsg; this fails if two
			// squads share an Rtsg.
			foreach (Tournament t in Season.m_Tournaments.Take(Season.m_NTournaments))
				for (int s = 0; s < t.m_NTurns; s++)
					for (int g = 0; g < t.m_Turns[s].m_NGroups; g++)
						foreach (Squad q in t.m_Turns[s].m_Groups[g].m_Squads.Take(t.m_Turns[s].m_Groups[g].m_NSquads))
							Assert.Same(q, Season.SearchSquad(q.m_Rtsg));
		}

		[Fact]
		public void RelinkingAWizardSlotLeavesItsSourceSquadsOwnId()
		{
			Ui.Run(() => Ui.Click(m_Form, "menuWizard_Click"), delegate(Form f)
			{
				Ui.Get<ComboBox>(f, "comboStructure").SelectedIndex = 1;
				Ui.Press("OK")(f);
			}, Rename("Knockout"));
			Tournament made = m_Form.m_CurrentTournament;
			Squad semiWinner = made.m_Turns[1].m_Groups[0].m_Squads[0];
			// The semifinal winner's id is kept to show that relinking a first-stage slot to a
			// Looser entry leaves it unchanged.
			int ownId = semiWinner.m_Rtsg.RtsgId;
			Stage(0);
			Ui.Run(() => Ui.Call(m_Form, "buttonTeam_Click", Ui.Get<Button[]>(m_Form, "buttonTeam")[0], EventArgs.Empty), delegate(Form f)
			{
				ListBox list = Ui.Get<ListBox>(f, "listSquads");
				list.SelectedIndex = list.Items.Cast<string>().ToList().FindIndex(t => t.StartsWith("Knockout") && t.Contains("Looser"));
				Ui.Press("OK")(f);
			});
			Assert.Equal(ownId, semiWinner.m_Rtsg.RtsgId);
			Assert.Same(semiWinner, Season.SearchSquad(semiWinner.m_Rtsg));
		}

		[Fact]
		public void TheWizardRefusesGroupsThatDoNotFitTheKnockout()
		{
			Ui.Run(() => Ui.Click(m_Form, "menuWizard_Click"), delegate(Form f)
			{
				bool closed = false;
				Ui.Get<ComboBox>(f, "comboStructure").SelectedIndex = 3;
				Ui.Get<ComboBox>(f, "comboKnockOutTeams").SelectedItem = "8";
				// Three groups do not fit an eight-team knockout, so OK is refused.
				Ui.Get<NumericUpDown>(f, "numericNGroups").Value = 3;
				f.FormClosed += delegate { closed = true; };
				Ui.Press("OK")(f);
				// After the refusal the same dialog, still open, takes a size that fits.
				Assert.False(closed);
				Ui.Get<NumericUpDown>(f, "numericNGroups").Value = 2;
				Ui.Press("OK")(f);
			}, Rename("Groups"));
			// Four tournaments: the three that were opened plus the new one, which has a stage of
			// two groups of four.
			Assert.Equal(4, Season.m_NTournaments);
			Assert.Contains(m_Form.m_CurrentTournament.m_Turns.Take(m_Form.m_CurrentTournament.m_NTurns), t => t.m_NGroups == 2 && t.m_Groups[0].m_NSquads == 4);
		}

		[Fact]
		public void AddsAndRemovesARegionsTournament()
		{
			// With region 1 chosen, adding Premier puts it before Costa; removing the second entry
			// of listRegion then leaves only Premier.
			Get<ComboBox>("comboRegion").SelectedIndex = 1;
			Ui.Run(() => Ui.Click(m_Form, "menuRegionAddTrm_Click"), delegate(Form f)
			{
				ListBox list = Ui.Get<ListBox>(f, "listTournaments");
				list.SelectedItem = list.Items.Cast<Tournament>().First(t => t.m_ShortName == "Premier");
				Ui.Press("OK")(f);
			});
			Region region = Season.m_Regions[1];
			Assert.Equal(new[] { "Premier", "Costa" }, region.m_Tournaments.Take(region.m_NTournaments).Select(t => t.m_ShortName));
			Get<ListBox>("listRegion").SelectedIndex = 1;
			Ui.Click(m_Form, "menuRegionRemoveTrm_Click");
			Assert.Equal(new[] { "Premier" }, region.m_Tournaments.Take(region.m_NTournaments).Select(t => t.m_ShortName));
		}

		[Fact]
		public void ARegionAfterAnEmptySlotShowsItsOwnTournaments()
		{
			// The cup moves to region 2 and Costa to region 3, so slot 1 stays empty.
			string main = Path.Combine(m_Cmn, "fifa.db");
			DbFile db = new DbFile(main);
			// The two records are changed on disk before a second form opens them; the combo then
			// lists only regions that hold tournaments, under their own numbers.
			db.Table[37].Records[1].KeyField[0] = 2;
			db.Table[37].Records[2].KeyField[0] = 3;
			db.Save(main);
			TrmMasterForm again = new TrmMasterForm();
			Open(again);
			ComboBox regions = Ui.Get<ComboBox>(again, "comboRegion");
			Assert.Equal(new[] { "Region 1", "Region 3" }, regions.Items.Cast<object>().Select(r => r.ToString()));
			regions.SelectedIndex = 1;
			Assert.Equal(new[] { "Cup" }, Ui.Get<ListBox>(again, "listRegion").Items.Cast<string>());
			again.Dispose();
		}

		[Fact]
		public void SavesBothDatabasesAndReopensTheEdits()
		{
			Choose("Costa");
			// Tournament id 0 makes Costa come first after saving, both in the combo and in the
			// reopened season; River Ground reads back as stadium 2.
			Get<NumericUpDown>("numericTournamentId").Value = 0;
			Get<ComboBox>("comboStadium").SelectedItem = "River Ground";
			Ui.Run(() => Ui.Click(m_Form, "menuRenameTrm_Click"), Rename("Coastal"));
			Ui.Click(m_Form, "buttonTeamAdd_Click");
			Ui.Click(m_Form, "menuSave_Click");

			// Saving leaves a .bak file beside each database.
			Assert.True(File.Exists(Path.Combine(m_Cmn, "fifa.db.bak")));
			Assert.True(File.Exists(Path.Combine(m_Cmn, "fe", "fifa.db.bak")));
			Assert.Equal("Coastal", Get<ComboBox>("comboTournament").Items[0]);
			Assert.Equal("Coastal", m_Form.m_CurrentTournament.m_ShortName);

			TrmMasterForm again = new TrmMasterForm();
			Open(again);
			Tournament coastal = again.m_Season.m_Tournaments[0];
			Assert.Equal("Coastal", coastal.m_ShortName);
			Assert.Equal(2, coastal.m_FinalStadium);
			Assert.Equal(4, coastal.m_Turns[0].m_Groups[0].m_NSquads);
			Assert.Equal(new[] { "Coastal", "Premier", "Cup" }, again.m_Season.m_Tournaments.Take(3).Select(t => t.m_ShortName));
			again.Dispose();
		}

		[Fact]
		public void CloseAndExitAskToSave()
		{
			// Cancel at the save prompt keeps the data open for both Exit and Open; No on Close
			// closes without saving, so no backup file appears.
			Ui.Run(() => Ui.Click(m_Form, "menuExit_Click"), Ui.Press("Cancel"));
			Assert.True(Get<bool>("m_OpenFileFlag"));
			// Open asks too; Cancel keeps the open data.
			Ui.Run(() => Ui.Click(m_Form, "menuOpen_Click"), Ui.Press("Cancel"));
			Assert.True(Get<bool>("m_OpenFileFlag"));
			Ui.Run(() => Ui.Click(m_Form, "menuClose_Click"), Ui.Press("No"));
			Assert.False(Get<bool>("m_OpenFileFlag"));
			Assert.False(File.Exists(Path.Combine(m_Cmn, "fifa.db.bak")));
		}

		[Fact]
		public void HelpAndAbout()
		{
			Temp.HelpOpens(m_Form, "TournamentMaster.htm");
		}
	}
}
