/*
 * Fills a three-panel editor from the season held by the master form: regions with their leagues,
 * leagues with their teams and fields, and a sponsor area that holds controls only. On load it
 * takes the season and fills the region combo. That combo's change handler sets the current
 * region, then refreshes the region's league list and the list of leagues not yet placed in that
 * region. Load then reads the league link tables from the master form's two database files and
 * fills the league combo. That combo's handler shows the chosen league and selects its first team
 * in the team combo, which is filled from the season's team names. The current region, league and
 * team are kept in fields that these handlers share.
 */
using System;
using System.Windows.Forms;

namespace TournamentMaster
{
	/// <summary>
	/// This form shows the regions, leagues, teams and sponsors of the season for editing.
	/// </summary>
	public class GuiForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuRegion;
		private System.Windows.Forms.MenuItem menuLeague;
		private System.Windows.Forms.MenuItem menuCountry;
		private System.Windows.Forms.MenuItem menuSponsor;
		private System.Windows.Forms.MenuItem menuStaff;
		private System.Windows.Forms.Panel panelRegion;
		private System.Windows.Forms.Splitter splitterH1;
		private System.Windows.Forms.Panel panelLeague;
		private System.Windows.Forms.Splitter splitterH2;
		private System.Windows.Forms.Panel panelSponsor;
		private System.Windows.Forms.ListBox listRegionLeagues;
		private System.Windows.Forms.Button buttonAddLeagueToRegion;
		private System.Windows.Forms.Button buttonRemoveLeagueFromRegion;
		private System.Windows.Forms.Button buttonRegionGraphic;
		private System.Windows.Forms.ComboBox comboLeague;
		private System.Windows.Forms.ListBox listLeagueTeams;
		private System.Windows.Forms.TextBox textConventionalName;
		private System.Windows.Forms.NumericUpDown numericLevel;
		private System.Windows.Forms.DomainUpDown domainCountry;
		private System.Windows.Forms.Button buttonLeagueGraphic;
		private System.Windows.Forms.Button buttonRemoveTeamFromLeague;
		private System.Windows.Forms.Button buttonAddTeamToLeague;
		private System.Windows.Forms.Button buttonReplaceTeamInLeague;
		private System.Windows.Forms.ComboBox comboTeam;
		private System.Windows.Forms.Button buttonAddLeague;
		private System.Windows.Forms.Button buttonRemoveLeague;
		private System.Windows.Forms.Button buttonSynchronize;
		private System.Windows.Forms.NumericUpDown numericAsset;
		private System.Windows.Forms.GroupBox groupRegion;
		private System.Windows.Forms.GroupBox groupAvailableLeagues;
		private System.Windows.Forms.ComboBox comboAvailableLeagues;
		private System.Windows.Forms.Button buttonReplaceLeagueInRegion;
		private System.Windows.Forms.GroupBox groupLeague;
		private System.Windows.Forms.GroupBox groupSponsorInCountry;
		private System.Windows.Forms.ListBox listSponsor;
		private System.Windows.Forms.GroupBox groupAvailSponsor;
		private System.Windows.Forms.ComboBox comboSponsor;
		private System.Windows.Forms.Button buttonSponsorGraphic;
		private System.Windows.Forms.TextBox textSponsor;
		private System.Windows.Forms.Button buttonNewSponsor;
		private System.Windows.Forms.Button buttonDeleteSponsor;
		private System.Windows.Forms.Button buttonAddSponsorToCountry;
		private System.Windows.Forms.Button buttonRemoveSponsorFromCountry;

		/// <summary>
		/// The master form that holds the season and the database files.
		/// </summary>
		private TrmMasterForm m_MasterForm;

		/// <summary>
		/// Items are Region objects rather than strings, which lets the handlers cast the selected
		/// item back to a Region.
		/// </summary>
		private System.Windows.Forms.ComboBox comboRegion;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The master form is only stored here; its season and database files are first read in
		/// GuiForm_Load.
		/// </summary>
		public GuiForm(TrmMasterForm masterForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_MasterForm = masterForm;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is false, only base cleanup runs and the designer components are not
			// touched.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The form's controls are added bottom-up because docking places the last-added control
		/// outermost. This gives, from the top, the region panel, a splitter, the league panel and
		/// a splitter, with the sponsor panel filling the rest. The only events wired are Load and
		/// the two SelectedIndexChanged handlers of the region and league combos.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuRegion = new System.Windows.Forms.MenuItem();
			this.menuLeague = new System.Windows.Forms.MenuItem();
			this.menuCountry = new System.Windows.Forms.MenuItem();
			this.menuSponsor = new System.Windows.Forms.MenuItem();
			this.menuStaff = new System.Windows.Forms.MenuItem();
			this.panelRegion = new System.Windows.Forms.Panel();
			this.groupAvailableLeagues = new System.Windows.Forms.GroupBox();
			this.buttonReplaceLeagueInRegion = new System.Windows.Forms.Button();
			this.comboAvailableLeagues = new System.Windows.Forms.ComboBox();
			this.buttonRemoveLeagueFromRegion = new System.Windows.Forms.Button();
			this.buttonAddLeagueToRegion = new System.Windows.Forms.Button();
			this.groupRegion = new System.Windows.Forms.GroupBox();
			this.comboRegion = new System.Windows.Forms.ComboBox();
			this.listRegionLeagues = new System.Windows.Forms.ListBox();
			this.buttonRegionGraphic = new System.Windows.Forms.Button();
			this.splitterH1 = new System.Windows.Forms.Splitter();
			this.panelLeague = new System.Windows.Forms.Panel();
			this.groupLeague = new System.Windows.Forms.GroupBox();
			this.comboLeague = new System.Windows.Forms.ComboBox();
			this.listLeagueTeams = new System.Windows.Forms.ListBox();
			this.domainCountry = new System.Windows.Forms.DomainUpDown();
			this.numericAsset = new System.Windows.Forms.NumericUpDown();
			this.textConventionalName = new System.Windows.Forms.TextBox();
			this.numericLevel = new System.Windows.Forms.NumericUpDown();
			this.buttonLeagueGraphic = new System.Windows.Forms.Button();
			this.buttonAddLeague = new System.Windows.Forms.Button();
			this.buttonRemoveLeague = new System.Windows.Forms.Button();
			this.buttonSynchronize = new System.Windows.Forms.Button();
			this.comboTeam = new System.Windows.Forms.ComboBox();
			this.buttonReplaceTeamInLeague = new System.Windows.Forms.Button();
			this.buttonRemoveTeamFromLeague = new System.Windows.Forms.Button();
			this.buttonAddTeamToLeague = new System.Windows.Forms.Button();
			this.splitterH2 = new System.Windows.Forms.Splitter();
			this.panelSponsor = new System.Windows.Forms.Panel();
			this.groupAvailSponsor = new System.Windows.Forms.GroupBox();
			this.buttonDeleteSponsor = new System.Windows.Forms.Button();
			this.buttonNewSponsor = new System.Windows.Forms.Button();
			this.textSponsor = new System.Windows.Forms.TextBox();
			this.buttonSponsorGraphic = new System.Windows.Forms.Button();
			this.comboSponsor = new System.Windows.Forms.ComboBox();
			this.groupSponsorInCountry = new System.Windows.Forms.GroupBox();
			this.buttonAddSponsorToCountry = new System.Windows.Forms.Button();
			this.buttonRemoveSponsorFromCountry = new System.Windows.Forms.Button();
			this.listSponsor = new System.Windows.Forms.ListBox();
			this.panelRegion.SuspendLayout();
			this.groupAvailableLeagues.SuspendLayout();
			this.groupRegion.SuspendLayout();
			this.panelLeague.SuspendLayout();
			this.groupLeague.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericAsset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericLevel)).BeginInit();
			this.panelSponsor.SuspendLayout();
			this.groupAvailSponsor.SuspendLayout();
			this.groupSponsorInCountry.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuRegion,
																					 this.menuLeague,
																					 this.menuCountry,
																					 this.menuSponsor,
																					 this.menuStaff});
			// 
			// menuRegion
			// 
			this.menuRegion.Index = 0;
			this.menuRegion.Text = "Region";
			// 
			// menuLeague
			// 
			this.menuLeague.Index = 1;
			this.menuLeague.Text = "League";
			// 
			// menuCountry
			// 
			this.menuCountry.Index = 2;
			this.menuCountry.Text = "Country";
			// 
			// menuSponsor
			// 
			this.menuSponsor.Index = 3;
			this.menuSponsor.Text = "Sponsor";
			// 
			// menuStaff
			// 
			this.menuStaff.Index = 4;
			this.menuStaff.Text = "Staff";
			// 
			// panelRegion
			// 
			this.panelRegion.AutoScroll = true;
			this.panelRegion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelRegion.Controls.Add(this.groupAvailableLeagues);
			this.panelRegion.Controls.Add(this.groupRegion);
			this.panelRegion.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelRegion.Location = new System.Drawing.Point(0, 0);
			this.panelRegion.Name = "panelRegion";
			this.panelRegion.Size = new System.Drawing.Size(624, 184);
			this.panelRegion.TabIndex = 0;
			// 
			// groupAvailableLeagues
			// 
			this.groupAvailableLeagues.Controls.Add(this.buttonReplaceLeagueInRegion);
			this.groupAvailableLeagues.Controls.Add(this.comboAvailableLeagues);
			this.groupAvailableLeagues.Controls.Add(this.buttonRemoveLeagueFromRegion);
			this.groupAvailableLeagues.Controls.Add(this.buttonAddLeagueToRegion);
			this.groupAvailableLeagues.Location = new System.Drawing.Point(296, 8);
			this.groupAvailableLeagues.Name = "groupAvailableLeagues";
			this.groupAvailableLeagues.Size = new System.Drawing.Size(200, 168);
			this.groupAvailableLeagues.TabIndex = 7;
			this.groupAvailableLeagues.TabStop = false;
			this.groupAvailableLeagues.Text = "Available Leagues";
			// 
			// buttonReplaceLeagueInRegion
			// 
			this.buttonReplaceLeagueInRegion.Location = new System.Drawing.Point(48, 128);
			this.buttonReplaceLeagueInRegion.Name = "buttonReplaceLeagueInRegion";
			this.buttonReplaceLeagueInRegion.Size = new System.Drawing.Size(104, 23);
			this.buttonReplaceLeagueInRegion.TabIndex = 6;
			this.buttonReplaceLeagueInRegion.Text = "Replace League";
			// 
			// comboAvailableLeagues
			// 
			this.comboAvailableLeagues.Location = new System.Drawing.Point(16, 32);
			this.comboAvailableLeagues.Name = "comboAvailableLeagues";
			this.comboAvailableLeagues.Size = new System.Drawing.Size(176, 21);
			this.comboAvailableLeagues.TabIndex = 5;
			this.comboAvailableLeagues.Text = "comboAvailableLeagues";
			// 
			// buttonRemoveLeagueFromRegion
			// 
			this.buttonRemoveLeagueFromRegion.Location = new System.Drawing.Point(48, 96);
			this.buttonRemoveLeagueFromRegion.Name = "buttonRemoveLeagueFromRegion";
			this.buttonRemoveLeagueFromRegion.Size = new System.Drawing.Size(104, 23);
			this.buttonRemoveLeagueFromRegion.TabIndex = 4;
			this.buttonRemoveLeagueFromRegion.Text = "Remove League";
			// 
			// buttonAddLeagueToRegion
			// 
			this.buttonAddLeagueToRegion.Location = new System.Drawing.Point(48, 64);
			this.buttonAddLeagueToRegion.Name = "buttonAddLeagueToRegion";
			this.buttonAddLeagueToRegion.Size = new System.Drawing.Size(104, 23);
			this.buttonAddLeagueToRegion.TabIndex = 3;
			this.buttonAddLeagueToRegion.Text = "Add League";
			// 
			// groupRegion
			// 
			this.groupRegion.Controls.Add(this.comboRegion);
			this.groupRegion.Controls.Add(this.listRegionLeagues);
			this.groupRegion.Controls.Add(this.buttonRegionGraphic);
			this.groupRegion.Location = new System.Drawing.Point(8, 8);
			this.groupRegion.Name = "groupRegion";
			this.groupRegion.Size = new System.Drawing.Size(248, 168);
			this.groupRegion.TabIndex = 6;
			this.groupRegion.TabStop = false;
			this.groupRegion.Text = "Regions";
			// 
			// comboRegion
			// 
			this.comboRegion.Location = new System.Drawing.Point(8, 16);
			this.comboRegion.Name = "comboRegion";
			this.comboRegion.Size = new System.Drawing.Size(128, 21);
			this.comboRegion.TabIndex = 0;
			this.comboRegion.SelectedIndexChanged += new System.EventHandler(this.comboRegion_SelectedIndexChanged);
			// 
			// listRegionLeagues
			// 
			this.listRegionLeagues.Location = new System.Drawing.Point(8, 48);
			this.listRegionLeagues.Name = "listRegionLeagues";
			this.listRegionLeagues.Size = new System.Drawing.Size(216, 108);
			this.listRegionLeagues.TabIndex = 1;
			// 
			// buttonRegionGraphic
			// 
			this.buttonRegionGraphic.Location = new System.Drawing.Point(144, 16);
			this.buttonRegionGraphic.Name = "buttonRegionGraphic";
			this.buttonRegionGraphic.TabIndex = 5;
			this.buttonRegionGraphic.Text = "Graphic";
			// 
			// splitterH1
			// 
			this.splitterH1.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.splitterH1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterH1.Location = new System.Drawing.Point(0, 184);
			this.splitterH1.Name = "splitterH1";
			this.splitterH1.Size = new System.Drawing.Size(624, 8);
			this.splitterH1.TabIndex = 1;
			this.splitterH1.TabStop = false;
			// 
			// panelLeague
			// 
			this.panelLeague.AutoScroll = true;
			this.panelLeague.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelLeague.Controls.Add(this.groupLeague);
			this.panelLeague.Controls.Add(this.comboTeam);
			this.panelLeague.Controls.Add(this.buttonReplaceTeamInLeague);
			this.panelLeague.Controls.Add(this.buttonRemoveTeamFromLeague);
			this.panelLeague.Controls.Add(this.buttonAddTeamToLeague);
			this.panelLeague.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelLeague.Location = new System.Drawing.Point(0, 192);
			this.panelLeague.Name = "panelLeague";
			this.panelLeague.Size = new System.Drawing.Size(624, 272);
			this.panelLeague.TabIndex = 2;
			// 
			// groupLeague
			// 
			this.groupLeague.Controls.Add(this.comboLeague);
			this.groupLeague.Controls.Add(this.listLeagueTeams);
			this.groupLeague.Controls.Add(this.domainCountry);
			this.groupLeague.Controls.Add(this.numericAsset);
			this.groupLeague.Controls.Add(this.textConventionalName);
			this.groupLeague.Controls.Add(this.numericLevel);
			this.groupLeague.Controls.Add(this.buttonLeagueGraphic);
			this.groupLeague.Controls.Add(this.buttonAddLeague);
			this.groupLeague.Controls.Add(this.buttonRemoveLeague);
			this.groupLeague.Controls.Add(this.buttonSynchronize);
			this.groupLeague.Location = new System.Drawing.Point(8, 8);
			this.groupLeague.Name = "groupLeague";
			this.groupLeague.Size = new System.Drawing.Size(424, 256);
			this.groupLeague.TabIndex = 15;
			this.groupLeague.TabStop = false;
			this.groupLeague.Text = "Legues";
			// 
			// comboLeague
			// 
			this.comboLeague.Location = new System.Drawing.Point(8, 16);
			this.comboLeague.Name = "comboLeague";
			this.comboLeague.Size = new System.Drawing.Size(168, 21);
			this.comboLeague.TabIndex = 1;
			this.comboLeague.SelectedIndexChanged += new System.EventHandler(this.comboLeague_SelectedIndexChanged);
			// 
			// listLeagueTeams
			// 
			this.listLeagueTeams.Location = new System.Drawing.Point(8, 48);
			this.listLeagueTeams.Name = "listLeagueTeams";
			this.listLeagueTeams.Size = new System.Drawing.Size(168, 199);
			this.listLeagueTeams.TabIndex = 2;
			// 
			// domainCountry
			// 
			this.domainCountry.Location = new System.Drawing.Point(296, 88);
			this.domainCountry.Name = "domainCountry";
			this.domainCountry.TabIndex = 5;
			this.domainCountry.Text = "domainUpDown1";
			// 
			// numericAsset
			// 
			this.numericAsset.Location = new System.Drawing.Point(296, 16);
			this.numericAsset.Maximum = new System.Decimal(new int[] {
																		 9999,
																		 0,
																		 0,
																		 0});
			this.numericAsset.Name = "numericAsset";
			this.numericAsset.TabIndex = 14;
			// 
			// textConventionalName
			// 
			this.textConventionalName.Location = new System.Drawing.Point(296, 40);
			this.textConventionalName.Name = "textConventionalName";
			this.textConventionalName.Size = new System.Drawing.Size(120, 20);
			this.textConventionalName.TabIndex = 3;
			this.textConventionalName.Text = "textBox1";
			// 
			// numericLevel
			// 
			this.numericLevel.Location = new System.Drawing.Point(296, 64);
			this.numericLevel.Maximum = new System.Decimal(new int[] {
																		 9999,
																		 0,
																		 0,
																		 0});
			this.numericLevel.Name = "numericLevel";
			this.numericLevel.TabIndex = 4;
			// 
			// buttonLeagueGraphic
			// 
			this.buttonLeagueGraphic.Location = new System.Drawing.Point(312, 120);
			this.buttonLeagueGraphic.Name = "buttonLeagueGraphic";
			this.buttonLeagueGraphic.TabIndex = 8;
			this.buttonLeagueGraphic.Text = "Graphic";
			// 
			// buttonAddLeague
			// 
			this.buttonAddLeague.Location = new System.Drawing.Point(312, 152);
			this.buttonAddLeague.Name = "buttonAddLeague";
			this.buttonAddLeague.TabIndex = 11;
			this.buttonAddLeague.Text = "Add League";
			// 
			// buttonRemoveLeague
			// 
			this.buttonRemoveLeague.Location = new System.Drawing.Point(312, 184);
			this.buttonRemoveLeague.Name = "buttonRemoveLeague";
			this.buttonRemoveLeague.TabIndex = 12;
			this.buttonRemoveLeague.Text = "Remove League";
			// 
			// buttonSynchronize
			// 
			this.buttonSynchronize.Location = new System.Drawing.Point(312, 216);
			this.buttonSynchronize.Name = "buttonSynchronize";
			this.buttonSynchronize.TabIndex = 13;
			this.buttonSynchronize.Text = "Import League";
			// 
			// comboTeam
			// 
			this.comboTeam.Location = new System.Drawing.Point(472, 40);
			this.comboTeam.Name = "comboTeam";
			this.comboTeam.Size = new System.Drawing.Size(121, 21);
			this.comboTeam.TabIndex = 10;
			this.comboTeam.Text = "comboBox2";
			// 
			// buttonReplaceTeamInLeague
			// 
			this.buttonReplaceTeamInLeague.Location = new System.Drawing.Point(496, 160);
			this.buttonReplaceTeamInLeague.Name = "buttonReplaceTeamInLeague";
			this.buttonReplaceTeamInLeague.TabIndex = 9;
			this.buttonReplaceTeamInLeague.Text = "Replace Team";
			// 
			// buttonRemoveTeamFromLeague
			// 
			this.buttonRemoveTeamFromLeague.Location = new System.Drawing.Point(496, 128);
			this.buttonRemoveTeamFromLeague.Name = "buttonRemoveTeamFromLeague";
			this.buttonRemoveTeamFromLeague.TabIndex = 7;
			this.buttonRemoveTeamFromLeague.Text = "Remove Team";
			// 
			// buttonAddTeamToLeague
			// 
			this.buttonAddTeamToLeague.Location = new System.Drawing.Point(496, 96);
			this.buttonAddTeamToLeague.Name = "buttonAddTeamToLeague";
			this.buttonAddTeamToLeague.TabIndex = 6;
			this.buttonAddTeamToLeague.Text = "Add Team";
			// 
			// splitterH2
			// 
			this.splitterH2.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.splitterH2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterH2.Location = new System.Drawing.Point(0, 464);
			this.splitterH2.Name = "splitterH2";
			this.splitterH2.Size = new System.Drawing.Size(624, 8);
			this.splitterH2.TabIndex = 3;
			this.splitterH2.TabStop = false;
			// 
			// panelSponsor
			// 
			this.panelSponsor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelSponsor.Controls.Add(this.groupAvailSponsor);
			this.panelSponsor.Controls.Add(this.groupSponsorInCountry);
			this.panelSponsor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSponsor.Location = new System.Drawing.Point(0, 472);
			this.panelSponsor.Name = "panelSponsor";
			this.panelSponsor.Size = new System.Drawing.Size(624, 233);
			this.panelSponsor.TabIndex = 4;
			// 
			// groupAvailSponsor
			// 
			this.groupAvailSponsor.Controls.Add(this.buttonDeleteSponsor);
			this.groupAvailSponsor.Controls.Add(this.buttonNewSponsor);
			this.groupAvailSponsor.Controls.Add(this.textSponsor);
			this.groupAvailSponsor.Controls.Add(this.buttonSponsorGraphic);
			this.groupAvailSponsor.Controls.Add(this.comboSponsor);
			this.groupAvailSponsor.Location = new System.Drawing.Point(408, 24);
			this.groupAvailSponsor.Name = "groupAvailSponsor";
			this.groupAvailSponsor.Size = new System.Drawing.Size(208, 200);
			this.groupAvailSponsor.TabIndex = 1;
			this.groupAvailSponsor.TabStop = false;
			this.groupAvailSponsor.Text = "Sponsor Available";
			// 
			// buttonDeleteSponsor
			// 
			this.buttonDeleteSponsor.Location = new System.Drawing.Point(120, 72);
			this.buttonDeleteSponsor.Name = "buttonDeleteSponsor";
			this.buttonDeleteSponsor.TabIndex = 12;
			this.buttonDeleteSponsor.Text = "Delete Sponsor";
			// 
			// buttonNewSponsor
			// 
			this.buttonNewSponsor.Location = new System.Drawing.Point(120, 40);
			this.buttonNewSponsor.Name = "buttonNewSponsor";
			this.buttonNewSponsor.TabIndex = 11;
			this.buttonNewSponsor.Text = "New Sponsor";
			// 
			// textSponsor
			// 
			this.textSponsor.Location = new System.Drawing.Point(8, 104);
			this.textSponsor.Multiline = true;
			this.textSponsor.Name = "textSponsor";
			this.textSponsor.Size = new System.Drawing.Size(192, 80);
			this.textSponsor.TabIndex = 10;
			this.textSponsor.Text = "textBox1";
			// 
			// buttonSponsorGraphic
			// 
			this.buttonSponsorGraphic.Location = new System.Drawing.Point(16, 48);
			this.buttonSponsorGraphic.Name = "buttonSponsorGraphic";
			this.buttonSponsorGraphic.TabIndex = 9;
			this.buttonSponsorGraphic.Text = "Graphic";
			// 
			// comboSponsor
			// 
			this.comboSponsor.Location = new System.Drawing.Point(40, 16);
			this.comboSponsor.Name = "comboSponsor";
			this.comboSponsor.Size = new System.Drawing.Size(121, 21);
			this.comboSponsor.TabIndex = 0;
			this.comboSponsor.Text = "comboBox2";
			// 
			// groupSponsorInCountry
			// 
			this.groupSponsorInCountry.Controls.Add(this.buttonAddSponsorToCountry);
			this.groupSponsorInCountry.Controls.Add(this.buttonRemoveSponsorFromCountry);
			this.groupSponsorInCountry.Controls.Add(this.listSponsor);
			this.groupSponsorInCountry.Location = new System.Drawing.Point(16, 24);
			this.groupSponsorInCountry.Name = "groupSponsorInCountry";
			this.groupSponsorInCountry.Size = new System.Drawing.Size(384, 192);
			this.groupSponsorInCountry.TabIndex = 0;
			this.groupSponsorInCountry.TabStop = false;
			this.groupSponsorInCountry.Text = "Sponsor in Country";
			// 
			// buttonAddSponsorToCountry
			// 
			this.buttonAddSponsorToCountry.Location = new System.Drawing.Point(280, 120);
			this.buttonAddSponsorToCountry.Name = "buttonAddSponsorToCountry";
			this.buttonAddSponsorToCountry.TabIndex = 13;
			this.buttonAddSponsorToCountry.Text = "Add Sponsor";
			// 
			// buttonRemoveSponsorFromCountry
			// 
			this.buttonRemoveSponsorFromCountry.Location = new System.Drawing.Point(280, 152);
			this.buttonRemoveSponsorFromCountry.Name = "buttonRemoveSponsorFromCountry";
			this.buttonRemoveSponsorFromCountry.TabIndex = 14;
			this.buttonRemoveSponsorFromCountry.Text = "Remove League";
			// 
			// listSponsor
			// 
			this.listSponsor.Location = new System.Drawing.Point(8, 24);
			this.listSponsor.Name = "listSponsor";
			this.listSponsor.Size = new System.Drawing.Size(136, 121);
			this.listSponsor.TabIndex = 0;
			// 
			// GuiForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 705);
			this.Controls.Add(this.panelSponsor);
			this.Controls.Add(this.splitterH2);
			this.Controls.Add(this.panelLeague);
			this.Controls.Add(this.splitterH1);
			this.Controls.Add(this.panelRegion);
			this.Menu = this.mainMenu;
			this.Name = "GuiForm";
			this.Text = "Graphic User Interface Editor";
			this.Load += new System.EventHandler(this.GuiForm_Load);
			this.panelRegion.ResumeLayout(false);
			this.groupAvailableLeagues.ResumeLayout(false);
			this.groupRegion.ResumeLayout(false);
			this.panelLeague.ResumeLayout(false);
			this.groupLeague.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericAsset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericLevel)).EndInit();
			this.panelSponsor.ResumeLayout(false);
			this.groupAvailSponsor.ResumeLayout(false);
			this.groupSponsorInCountry.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The season that is shown by the form.
		/// </summary>
		private Season m_Season;

		/// <summary>
		/// The region that is currently being edited by the panel.
		/// </summary>
		private Region m_CurrentRegion;

		/// <summary>
		/// The team league link object containing all league information.
		/// </summary>
		private TeamLeagueLink m_TeamLeagueLink;

		/// <summary>
		/// The league that is currently being edited by the panel.
		/// </summary>
		private League m_CurrentLeague;

		/// <summary>
		/// The team that is currently being edited by the panel.
		/// </summary>
		private Team m_CurrentTeam;

		/// <summary>
		/// Runs in a fixed order: season, then regions, then league tables and leagues, then team
		/// names. Each later step reads state set by an earlier one.
		/// </summary>
		private void GuiForm_Load(object sender, System.EventArgs e)
		{
			// The season is read at load rather than in the constructor, so the master form must
			// hold it before this form is shown.
			m_Season = m_MasterForm.m_Season;

			// Region 0 is made current before the combo is filled, so the region handler never
			// sees an unset region.
			m_CurrentRegion = m_Season.m_Regions[0];

			//
			// Set up the list of regions.
			//
			comboRegion.Items.Clear();
			// Only the first m_NRegions slots are read, so any slots beyond that count are
			// ignored.
			for(int i=0; i<m_Season.m_NRegions; i++)
			{
				if(m_Season.m_Regions[i] != null)
					comboRegion.Items.Add(m_Season.m_Regions[i]);
			}
			// The combo holds the regions themselves, as a null slot is skipped and positions need
			// not match the array. This fires comboRegion_SelectedIndexChanged, which fills both
			// region lists. m_Season must already be set here, and at least one non-null region must
			// have been added, or the assignment throws.
			comboRegion.SelectedIndex = 0;

			
			//
			// Load the leagues and print them out to the panel.
			//
			m_TeamLeagueLink = new TeamLeagueLink();
			// This fills m_Leagues and m_NLeagues, which GuiLeaguesToPanel and
			// comboLeague_SelectedIndexChanged read.
			m_TeamLeagueLink.ReadFromTables(m_MasterForm.m_FifaDbFile, m_MasterForm.m_LangDbFile);
			// Selecting index 0 fires comboLeague_SelectedIndexChanged, so the league tables must
			// be read first.
			GuiLeaguesToPanel(0);

			//
			// Team editing.
			//
			comboTeam.Items.Clear();
			// Team names come from the season rather than the link tables, and a league's team is
			// matched to them by its MediumName.
			comboTeam.Items.AddRange(m_MasterForm.m_Season.m_TeamNames);
			// Sorting reorders the names already added. TeamToPanel selects by name, not by index,
			// so the new order does not affect it.
			comboTeam.Sorted = true;
		}

		/// <summary>
		/// Rebuilds the league combo with each league's GuiName. Clearing resets the selection to
		/// -1, so setting any valid index afterwards always counts as a change and fires
		/// comboLeague_SelectedIndexChanged.
		/// </summary>
		private void GuiLeaguesToPanel(int selectedIndex)
		{
			comboLeague.Items.Clear();
			for(int i=0; i<m_TeamLeagueLink.m_NLeagues; i++)
				comboLeague.Items.Add(m_TeamLeagueLink.m_Leagues[i].GuiName);
			// The index must lie between 0 and m_NLeagues - 1, or be -1 to clear the selection.
			comboLeague.SelectedIndex = selectedIndex;
		}

		/// <summary>
		/// Lists the text of every season tournament marked as a league that the current region
		/// does not already hold. For example, with league tournaments A, B and C and a region
		/// holding B, the combo shows A and C. The nested scan costs season tournaments times
		/// region entries.
		/// </summary>
		private void AvailableLeaguesToPanel()
		{
			comboAvailableLeagues.Items.Clear();
			for(int t=0; t<m_Season.m_NTournaments; t++)
			{
				Tournament tournament = m_Season.m_Tournaments[t];
				if(tournament.m_IsLeague == true)
				{
					bool leagueIsPlaced = false;
					for(int j=0; j<m_CurrentRegion.m_NTournaments; j++)
					{
						// A league counts as placed only when the region holds this same
						// tournament entry.
						if(tournament == m_CurrentRegion.m_Tournaments[j])
						{
							leagueIsPlaced = true;
							break;
						}
					}
					if(leagueIsPlaced == false)
					{
						// Only the display text is stored, so an item in this combo cannot be cast
						// back to a Tournament.
						comboAvailableLeagues.Items.Add(tournament.ToString());
					}
				}
			}
			// An empty list keeps no selection, since index 0 would throw.
			if(comboAvailableLeagues.Items.Count > 0)
				comboAvailableLeagues.SelectedIndex = 0;
		}

		/// <summary>
		/// Makes the region selected in the combo box the current region.
		/// </summary>
		public void RegionToPanel()
		{	
			//
			// Get the region for the selected index.
			//
			int index = comboRegion.SelectedIndex;
			// SelectedIndex is -1 when nothing is chosen, and then the first region is used.
			if(index<0 || index>=m_Season.m_NRegions)
				index = 0;
			// Only the field is set here; unlike comboRegion_SelectedIndexChanged, this does not
			// refresh the region lists.
			m_CurrentRegion = (Region)comboRegion.Items[index];
		}

		/// <summary>
		/// Shows the current region's first m_NTournaments entries by their ToString text and
		/// selects the first one. It reads m_CurrentRegion, so that field must be set before the
		/// call.
		/// </summary>
		public void RegionLeaguesToPanel()
		{
			//
			// Populate list with region leagues
			//
			listRegionLeagues.Items.Clear();
			for(int t=0; t<m_CurrentRegion.m_NTournaments; t++)
			{
				listRegionLeagues.Items.Add(m_CurrentRegion.m_Tournaments[t].ToString());
			}
			if(listRegionLeagues.Items.Count > 0)
				listRegionLeagues.SelectedIndex = 0;
		}

		/// <summary>
		/// Picks the region just as RegionToPanel does, then refreshes the region's league list and
		/// the available leagues. Both read the m_CurrentRegion set here, so the assignment must
		/// come first.
		/// </summary>
		private void comboRegion_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = comboRegion.SelectedIndex;
			if(index<0 || index>=m_Season.m_NRegions)
				index = 0;
			m_CurrentRegion = (Region)comboRegion.Items[index];

			RegionLeaguesToPanel();
			AvailableLeaguesToPanel();
		}

		/// <summary>
		/// Prints an individual league to the panel.
		/// </summary>
		/// <param name="league">The league to show.</param>
		private void LeagueToPanel(League league)
		{
			// LEAGUES
			listLeagueTeams.Items.Clear();
			// NTeams bounds the loop, so Teams must hold at least that many entries.
			for(int i=0; i<league.NTeams; i++)
			{
				// A null name shows the raw id instead, for example "Team not found 42".
				if(league.Teams[i].MediumName != null)
					listLeagueTeams.Items.Add(league.Teams[i].MediumName);
				else
					listLeagueTeams.Items.Add("Team not found " +league.Teams[i].TeamId.ToString());
				
			}
			listLeagueTeams.Text = league.Asset.ToString();

			// NumericUpDown throws unless the value lies between 0 and 9999, so Asset and Level
			// must stay within that range.
			numericAsset.Value = league.Asset;
			numericLevel.Value = league.Level;
			textConventionalName.Text = league.ConventionalName;
			// The country id is written as plain text into the up-down box.
			domainCountry.Text = league.CountryId.ToString();
		}

		private void comboLeague_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = comboLeague.SelectedIndex;
			// Clearing the items in GuiLeaguesToPanel can leave the index at -1, and then there is
			// no league to show.
			if(index==-1)
				return;
			// The combo index maps straight to m_Leagues because GuiLeaguesToPanel adds the
			// leagues in array order. For example, picking the third entry shows m_Leagues[2].
			m_CurrentLeague = m_TeamLeagueLink.m_Leagues[index];
			LeagueToPanel(m_CurrentLeague);

			// The first team is shown, so a league must hold at least one team.
			m_CurrentTeam = m_CurrentLeague.Teams[0];
			TeamToPanel(m_CurrentTeam);
		}

		/// <summary>
		/// Selects the team in comboTeam by its MediumName, matching the team's name against the
		/// season's team names loaded at form load.
		/// </summary>
		private void TeamToPanel(Team team)
		{
			// A null team keeps the previous team selection.
			if(team != null)
				comboTeam.SelectedItem = team.MediumName;
		}


	}
}
