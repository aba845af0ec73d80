/*
 * Collects a tournament structure and the game and team counts to build it with. The properties
 * read the controls directly, so they hold values only while the form exists. buttonOK has no
 * DialogResult of its own, and Enter triggers it too because it is the AcceptButton. Its click
 * runs Check and sets OK only when the sizes fit; otherwise a message box appears and the dialog
 * stays open. The numeric limits set in InitializeComponent bound each count, and the knockout
 * combo offers only powers of two from 2 to 64.
 */
using System;
using System.Windows.Forms;
using FifaFileLibrary;

namespace TournamentMaster
{
	/// <summary>
	/// Chooses the structure of a new tournament and the sizes that TrmMasterForm.Wizard builds it with.
	/// OK is refused for sizes that its Create methods cannot link up.
	/// </summary>
	public class WizardForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelStructure;
		private System.Windows.Forms.ComboBox comboStructure;
		private System.Windows.Forms.Label labelNKnockOutTeams;
		private System.Windows.Forms.ComboBox comboKnockOutTeams;
		private System.Windows.Forms.Label labelLeagueGames;
		private System.Windows.Forms.NumericUpDown numericLeagueGames;
		private System.Windows.Forms.Label labelNTeams;
		private System.Windows.Forms.NumericUpDown numericNTeams;
		private System.Windows.Forms.Label labelFinalGames;
		private System.Windows.Forms.NumericUpDown numericFinalGames;
		private System.Windows.Forms.Label labelKnockOutGames;
		private System.Windows.Forms.NumericUpDown numericKnockOutGames;
		private System.Windows.Forms.Label labelGroupGames;
		private System.Windows.Forms.NumericUpDown numericGroupGames;
		private System.Windows.Forms.Label labelNGroups;
		private System.Windows.Forms.NumericUpDown numericNGroups;
		private System.Windows.Forms.Label labelNTeamsPerGroup;
		private System.Windows.Forms.NumericUpDown numericNTeamsPerGroup;
		private System.Windows.Forms.Label labelPreliminaryGames;
		private System.Windows.Forms.NumericUpDown numericPreliminaryGames;
		private System.Windows.Forms.Label labelNPreliminaryTeams;
		private System.Windows.Forms.NumericUpDown numericNPreliminaryTeams;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public WizardForm(TrmMasterForm owner)
		{
			InitializeComponent();
			comboStructure.SelectedIndex = 0;
			// Index 2 preselects 8 knockout teams.
			comboKnockOutTeams.SelectedIndex = 2;
		}

		/// <summary>0 league, 1 to 4 knockout with or without groups and preliminary round, 5 to 7 fixed layouts.</summary>
		public int TournamentStructure
		{
			get { return comboStructure.SelectedIndex; }
		}

		/// <summary>The teams of the first knockout round, a power of two.</summary>
		public int NKnockOutTeams
		{
			get { return Convert.ToInt32(comboKnockOutTeams.SelectedItem); }
		}

		public int LeagueGames
		{
			get { return (int)numericLeagueGames.Value; }
		}

		public int NTeams
		{
			get { return (int)numericNTeams.Value; }
		}

		public int FinalGames
		{
			get { return (int)numericFinalGames.Value; }
		}

		public int KnockOutGames
		{
			get { return (int)numericKnockOutGames.Value; }
		}

		public int GroupGames
		{
			get { return (int)numericGroupGames.Value; }
		}

		public int NGroups
		{
			get { return (int)numericNGroups.Value; }
		}

		public int NTeamsPerGroup
		{
			get { return (int)numericNTeamsPerGroup.Value; }
		}

		public int PreliminaryGames
		{
			get { return (int)numericPreliminaryGames.Value; }
		}

		public int NPreliminaryTeams
		{
			get { return (int)numericNPreliminaryTeams.Value; }
		}

		/// <summary>
		/// The group stage sends NKnockOutTeams / NGroups teams of each group on, so NGroups must divide
		/// NKnockOutTeams and leave no more qualifiers than teams; each preliminary tie feeds one slot
		/// of the stage after it.
		/// </summary>
		private string Check()
		{
			// Only structures 3 and 4 have groups. Example: 16 knockout teams over 4 groups sends
			// 4 on from each group, which needs at least 4 teams per group. With 3 groups the
			// check fails, since 16 % 3 = 1. NGroups is at least 1, so the division is defined.
			bool groups = TournamentStructure == 3 || TournamentStructure == 4;
			if (groups && (NKnockOutTeams % NGroups != 0 || NKnockOutTeams / NGroups > NTeamsPerGroup))
				return "The groups must divide the knockout teams, with no more qualifiers than teams in a group.";
			// Under structure 4 the preliminary winners fill group places, for example 8 groups of
			// 4 give 32. Under structure 2 they fill the knockout teams.
			int slots = TournamentStructure == 4 ? NGroups * NTeamsPerGroup : NKnockOutTeams;
			// Integer halving gives the winners. Example: 10 preliminary teams give 5 winners,
			// which is too many for 4 knockout teams.
			if ((TournamentStructure == 2 || TournamentStructure == 4) && NPreliminaryTeams / 2 > slots)
				return "The preliminary round has more winners than the next stage has places.";
			// League, plain knockout and the fixed layouts 5 to 7 always pass.
			return null;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			string error = Check();
			if (error != null)
			{
				Win32.MessageBox(0, error, "Tournament Wizard", 0);
			}
			else
			{
				// Setting DialogResult closes the modal dialog with OK.
				DialogResult = DialogResult.OK;
			}
		}

		private void InitializeComponent()
		{
			this.labelStructure = new System.Windows.Forms.Label();
			this.comboStructure = new System.Windows.Forms.ComboBox();
			this.labelNKnockOutTeams = new System.Windows.Forms.Label();
			this.comboKnockOutTeams = new System.Windows.Forms.ComboBox();
			this.labelLeagueGames = new System.Windows.Forms.Label();
			this.numericLeagueGames = new System.Windows.Forms.NumericUpDown();
			this.labelNTeams = new System.Windows.Forms.Label();
			this.numericNTeams = new System.Windows.Forms.NumericUpDown();
			this.labelFinalGames = new System.Windows.Forms.Label();
			this.numericFinalGames = new System.Windows.Forms.NumericUpDown();
			this.labelKnockOutGames = new System.Windows.Forms.Label();
			this.numericKnockOutGames = new System.Windows.Forms.NumericUpDown();
			this.labelGroupGames = new System.Windows.Forms.Label();
			this.numericGroupGames = new System.Windows.Forms.NumericUpDown();
			this.labelNGroups = new System.Windows.Forms.Label();
			this.numericNGroups = new System.Windows.Forms.NumericUpDown();
			this.labelNTeamsPerGroup = new System.Windows.Forms.Label();
			this.numericNTeamsPerGroup = new System.Windows.Forms.NumericUpDown();
			this.labelPreliminaryGames = new System.Windows.Forms.Label();
			this.numericPreliminaryGames = new System.Windows.Forms.NumericUpDown();
			this.labelNPreliminaryTeams = new System.Windows.Forms.Label();
			this.numericNPreliminaryTeams = new System.Windows.Forms.NumericUpDown();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericLeagueGames)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericNTeams)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericFinalGames)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericKnockOutGames)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericGroupGames)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericNGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericNTeamsPerGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericPreliminaryGames)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericNPreliminaryTeams)).BeginInit();
			this.SuspendLayout();
			// 
			// labelStructure
			// 
			this.labelStructure.Location = new System.Drawing.Point(8, 12);
			this.labelStructure.Name = "labelStructure";
			this.labelStructure.Size = new System.Drawing.Size(120, 16);
			this.labelStructure.Text = "Structure";
			// 
			// comboStructure
			// 
			this.comboStructure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboStructure.Items.AddRange(new object[] {
				"League",
				"Knockout rounds and final",
				"Preliminary round, knockout rounds and final",
				"Groups, knockout rounds and final",
				"Preliminary round, groups, knockout rounds and final",
				"8 groups of 4, knockout rounds, third place and final",
				"Qualification groups, 4 groups of 4, knockout rounds (first layout)",
				"Qualification groups, 4 groups of 4, knockout rounds (second layout)"});
			this.comboStructure.Location = new System.Drawing.Point(132, 8);
			this.comboStructure.Name = "comboStructure";
			this.comboStructure.Size = new System.Drawing.Size(340, 21);
			this.comboStructure.TabIndex = 0;
			// 
			// labelNKnockOutTeams
			// 
			this.labelNKnockOutTeams.Location = new System.Drawing.Point(8, 40);
			this.labelNKnockOutTeams.Name = "labelNKnockOutTeams";
			this.labelNKnockOutTeams.Size = new System.Drawing.Size(120, 16);
			this.labelNKnockOutTeams.Text = "Knockout teams";
			// 
			// comboKnockOutTeams
			// 
			this.comboKnockOutTeams.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboKnockOutTeams.Items.AddRange(new object[] { "2", "4", "8", "16", "32", "64" });
			this.comboKnockOutTeams.Location = new System.Drawing.Point(132, 36);
			this.comboKnockOutTeams.Name = "comboKnockOutTeams";
			this.comboKnockOutTeams.Size = new System.Drawing.Size(72, 21);
			this.comboKnockOutTeams.TabIndex = 1;
			// 
			// labelLeagueGames
			// 
			this.labelLeagueGames.Location = new System.Drawing.Point(8, 68);
			this.labelLeagueGames.Name = "labelLeagueGames";
			this.labelLeagueGames.Size = new System.Drawing.Size(120, 16);
			this.labelLeagueGames.Text = "League games";
			// 
			// numericLeagueGames
			// 
			this.numericLeagueGames.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericLeagueGames.Location = new System.Drawing.Point(132, 64);
			this.numericLeagueGames.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
			this.numericLeagueGames.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericLeagueGames.Name = "numericLeagueGames";
			this.numericLeagueGames.Size = new System.Drawing.Size(72, 20);
			this.numericLeagueGames.TabIndex = 2;
			this.numericLeagueGames.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// labelNTeams
			// 
			this.labelNTeams.Location = new System.Drawing.Point(8, 94);
			this.labelNTeams.Name = "labelNTeams";
			this.labelNTeams.Size = new System.Drawing.Size(120, 16);
			this.labelNTeams.Text = "League teams";
			// 
			// numericNTeams
			// 
			this.numericNTeams.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericNTeams.Location = new System.Drawing.Point(132, 90);
			this.numericNTeams.Maximum = new decimal(new int[] { 32, 0, 0, 0 });
			this.numericNTeams.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
			this.numericNTeams.Name = "numericNTeams";
			this.numericNTeams.Size = new System.Drawing.Size(72, 20);
			this.numericNTeams.TabIndex = 3;
			this.numericNTeams.Value = new decimal(new int[] { 8, 0, 0, 0 });
			// 
			// labelFinalGames
			// 
			this.labelFinalGames.Location = new System.Drawing.Point(8, 120);
			this.labelFinalGames.Name = "labelFinalGames";
			this.labelFinalGames.Size = new System.Drawing.Size(120, 16);
			this.labelFinalGames.Text = "Final games";
			// 
			// numericFinalGames
			// 
			this.numericFinalGames.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericFinalGames.Location = new System.Drawing.Point(132, 116);
			this.numericFinalGames.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
			this.numericFinalGames.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericFinalGames.Name = "numericFinalGames";
			this.numericFinalGames.Size = new System.Drawing.Size(72, 20);
			this.numericFinalGames.TabIndex = 4;
			this.numericFinalGames.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// labelKnockOutGames
			// 
			this.labelKnockOutGames.Location = new System.Drawing.Point(8, 146);
			this.labelKnockOutGames.Name = "labelKnockOutGames";
			this.labelKnockOutGames.Size = new System.Drawing.Size(120, 16);
			this.labelKnockOutGames.Text = "Knockout games";
			// 
			// numericKnockOutGames
			// 
			this.numericKnockOutGames.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericKnockOutGames.Location = new System.Drawing.Point(132, 142);
			this.numericKnockOutGames.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
			this.numericKnockOutGames.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericKnockOutGames.Name = "numericKnockOutGames";
			this.numericKnockOutGames.Size = new System.Drawing.Size(72, 20);
			this.numericKnockOutGames.TabIndex = 5;
			this.numericKnockOutGames.Value = new decimal(new int[] { 2, 0, 0, 0 });
			// 
			// labelGroupGames
			// 
			this.labelGroupGames.Location = new System.Drawing.Point(8, 172);
			this.labelGroupGames.Name = "labelGroupGames";
			this.labelGroupGames.Size = new System.Drawing.Size(120, 16);
			this.labelGroupGames.Text = "Group games";
			// 
			// numericGroupGames
			// 
			this.numericGroupGames.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericGroupGames.Location = new System.Drawing.Point(132, 168);
			this.numericGroupGames.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
			this.numericGroupGames.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericGroupGames.Name = "numericGroupGames";
			this.numericGroupGames.Size = new System.Drawing.Size(72, 20);
			this.numericGroupGames.TabIndex = 6;
			this.numericGroupGames.Value = new decimal(new int[] { 2, 0, 0, 0 });
			// 
			// labelNGroups
			// 
			this.labelNGroups.Location = new System.Drawing.Point(8, 198);
			this.labelNGroups.Name = "labelNGroups";
			this.labelNGroups.Size = new System.Drawing.Size(120, 16);
			this.labelNGroups.Text = "Groups";
			// 
			// numericNGroups
			// 
			this.numericNGroups.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericNGroups.Location = new System.Drawing.Point(132, 194);
			this.numericNGroups.Maximum = new decimal(new int[] { 32, 0, 0, 0 });
			this.numericNGroups.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericNGroups.Name = "numericNGroups";
			this.numericNGroups.Size = new System.Drawing.Size(72, 20);
			this.numericNGroups.TabIndex = 7;
			this.numericNGroups.Value = new decimal(new int[] { 4, 0, 0, 0 });
			// 
			// labelNTeamsPerGroup
			// 
			this.labelNTeamsPerGroup.Location = new System.Drawing.Point(8, 224);
			this.labelNTeamsPerGroup.Name = "labelNTeamsPerGroup";
			this.labelNTeamsPerGroup.Size = new System.Drawing.Size(120, 16);
			this.labelNTeamsPerGroup.Text = "Teams per group";
			// 
			// numericNTeamsPerGroup
			// 
			this.numericNTeamsPerGroup.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericNTeamsPerGroup.Location = new System.Drawing.Point(132, 220);
			this.numericNTeamsPerGroup.Maximum = new decimal(new int[] { 32, 0, 0, 0 });
			this.numericNTeamsPerGroup.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
			this.numericNTeamsPerGroup.Name = "numericNTeamsPerGroup";
			this.numericNTeamsPerGroup.Size = new System.Drawing.Size(72, 20);
			this.numericNTeamsPerGroup.TabIndex = 8;
			this.numericNTeamsPerGroup.Value = new decimal(new int[] { 4, 0, 0, 0 });
			// 
			// labelPreliminaryGames
			// 
			this.labelPreliminaryGames.Location = new System.Drawing.Point(8, 250);
			this.labelPreliminaryGames.Name = "labelPreliminaryGames";
			this.labelPreliminaryGames.Size = new System.Drawing.Size(120, 16);
			this.labelPreliminaryGames.Text = "Preliminary games";
			// 
			// numericPreliminaryGames
			// 
			this.numericPreliminaryGames.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericPreliminaryGames.Location = new System.Drawing.Point(132, 246);
			this.numericPreliminaryGames.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
			this.numericPreliminaryGames.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericPreliminaryGames.Name = "numericPreliminaryGames";
			this.numericPreliminaryGames.Size = new System.Drawing.Size(72, 20);
			this.numericPreliminaryGames.TabIndex = 9;
			this.numericPreliminaryGames.Value = new decimal(new int[] { 2, 0, 0, 0 });
			// 
			// labelNPreliminaryTeams
			// 
			this.labelNPreliminaryTeams.Location = new System.Drawing.Point(8, 276);
			this.labelNPreliminaryTeams.Name = "labelNPreliminaryTeams";
			this.labelNPreliminaryTeams.Size = new System.Drawing.Size(120, 16);
			this.labelNPreliminaryTeams.Text = "Preliminary teams";
			// 
			// numericNPreliminaryTeams
			// 
			this.numericNPreliminaryTeams.Increment = new decimal(new int[] { 2, 0, 0, 0 });
			this.numericNPreliminaryTeams.Location = new System.Drawing.Point(132, 272);
			this.numericNPreliminaryTeams.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
			this.numericNPreliminaryTeams.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
			this.numericNPreliminaryTeams.Name = "numericNPreliminaryTeams";
			this.numericNPreliminaryTeams.Size = new System.Drawing.Size(72, 20);
			this.numericNPreliminaryTeams.TabIndex = 10;
			this.numericNPreliminaryTeams.Value = new decimal(new int[] { 8, 0, 0, 0 });
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(316, 306);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(76, 24);
			this.buttonOK.TabIndex = 11;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(396, 306);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(76, 24);
			this.buttonCancel.TabIndex = 12;
			this.buttonCancel.Text = "Cancel";
			// 
			// WizardForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(480, 338);
			this.Controls.Add(this.labelStructure);
			this.Controls.Add(this.comboStructure);
			this.Controls.Add(this.labelNKnockOutTeams);
			this.Controls.Add(this.comboKnockOutTeams);
			this.Controls.Add(this.labelLeagueGames);
			this.Controls.Add(this.numericLeagueGames);
			this.Controls.Add(this.labelNTeams);
			this.Controls.Add(this.numericNTeams);
			this.Controls.Add(this.labelFinalGames);
			this.Controls.Add(this.numericFinalGames);
			this.Controls.Add(this.labelKnockOutGames);
			this.Controls.Add(this.numericKnockOutGames);
			this.Controls.Add(this.labelGroupGames);
			this.Controls.Add(this.numericGroupGames);
			this.Controls.Add(this.labelNGroups);
			this.Controls.Add(this.numericNGroups);
			this.Controls.Add(this.labelNTeamsPerGroup);
			this.Controls.Add(this.numericNTeamsPerGroup);
			this.Controls.Add(this.labelPreliminaryGames);
			this.Controls.Add(this.numericPreliminaryGames);
			this.Controls.Add(this.labelNPreliminaryTeams);
			this.Controls.Add(this.numericNPreliminaryTeams);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WizardForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tournament Wizard";
			((System.ComponentModel.ISupportInitialize)(this.numericLeagueGames)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericNTeams)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericFinalGames)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericKnockOutGames)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericGroupGames)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericNGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericNTeamsPerGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericPreliminaryGames)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericNPreliminaryTeams)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
