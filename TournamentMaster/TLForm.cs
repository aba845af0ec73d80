/*
 * Edits the leagues used for team selection, their teams, and each country's sponsors. The
 * constructor reads team-league links, countries, sponsor strings and country-sponsor links from
 * the master form's two database files, then fills the panels. Selection handlers keep
 * m_CurrentLeague, m_CurrentTeam and m_CountrySponsorList in step with the combo and list indexes,
 * and the change handlers write control values straight into those objects. Setting a control from
 * code raises the same handlers, so the panel-filling methods also write values back. Done writes
 * the links and sponsor strings into their tables, while the Graphic button saves sponsor graphic
 * files on its own.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using FifaFileLibrary;

namespace TournamentMaster
{
    /// <summary>
    /// Dialog that edits the leagues shown in the team-selection menu, their teams, and each
    /// country's sponsors. All edits stay in memory until Done writes them back.
    /// </summary>
    public class TLForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ComboBox comboLeague;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonReplace;
        private System.Windows.Forms.Button buttonRemove;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.ComboBox comboTeamSelect;
        private System.Windows.Forms.Button buttonSync;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label labelAsset;
        private System.Windows.Forms.GroupBox groupLeague;
        private System.Windows.Forms.GroupBox groupTeam;
        private System.Windows.Forms.Button buttonAddNewLeague;
        private System.Windows.Forms.Button buttonRemoveLeague;
        private System.Windows.Forms.Button buttonCreateLeague;
        private System.Windows.Forms.Label labelLevel;
        private System.Windows.Forms.Label labelStandardName;
        private System.Windows.Forms.Label labelCountry;
        private System.Windows.Forms.ComboBox comboOtherLeague;
        private System.Windows.Forms.GroupBox groupOtherLeague;
        private System.Windows.Forms.NumericUpDown numericAsset;
        private System.Windows.Forms.NumericUpDown numericLevel;
        private System.Windows.Forms.TextBox textStandardName;
        private System.Windows.Forms.GroupBox groupSponsorAvailable;
        private System.Windows.Forms.TextBox textSponsorName;
        private System.Windows.Forms.NumericUpDown numericSponsorAsset;
        private System.Windows.Forms.Label labelSponsorAsset;
        private System.Windows.Forms.TextBox textSponsorDescription;
        private System.Windows.Forms.GroupBox groupSponsor;
        private System.Windows.Forms.ListBox listSponsorInCountry;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericAnnual;
        private System.Windows.Forms.NumericUpDown numericLeague;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericExtra;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericBonus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericResign;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericPrestige;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericResignCondition;
        private System.Windows.Forms.NumericUpDown numericExtraCondition;
        private System.Windows.Forms.Button buttonAddSponsor;
        private System.Windows.Forms.Button buttonRemoveSponsor;
        private System.Windows.Forms.Button buttonReplaceSponsor;
        private System.Windows.Forms.ComboBox comboCountry;

        /// <summary>
        /// Holds every league shown in the GUI. comboLeague rows are added from m_Leagues in order,
        /// so a combo index is also an index into m_Leagues.
        /// </summary>
        private TeamLeagueLink m_TeamLeagueLink;
        private TrmMasterForm m_MasterForm;
        private System.Windows.Forms.ListBox listLeague;
        /// <summary>
        /// The league whose fields the league panel shows. The level, name and country handlers
        /// write into this object, so it must be set before those controls change.
        /// </summary>
        private League m_CurrentLeague;
        /// <summary>
        /// The team highlighted in listLeague. It may be null when the league has no teams.
        /// </summary>
        private Team m_CurrentTeam;
        /// <summary>
        /// Converts between country names, country ids and tournament nation ids. It also fills
        /// comboCountry.
        /// </summary>
        private CountryList m_CountryList;
        /// <summary>
        /// Sponsor names and descriptions, indexed by sponsor asset. The same entry is used by
        /// every country that lists that asset.
        /// </summary>
        private Sponsor m_Sponsor;
        /// <summary>
        /// Holds one sponsor list per country. Done writes it to its table.
        /// </summary>
        private CountrySponsorLink m_CountrySponsorLink;
        private System.Windows.Forms.Button buttonGraphic;
        private System.Windows.Forms.NumericUpDown numericDomestic;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// The sponsor list of the country shown in the sponsor panel. Its entries line up by index
        /// with the rows of listSponsorInCountry.
        /// </summary>
        private CountrySponsorList m_CountrySponsorList;

        public TLForm(TrmMasterForm masterForm)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The master form supplies the open database files and the season. All four data sets
            // are read before any panel is drawn, because the panel methods index into them.
            m_MasterForm = masterForm;
            m_TeamLeagueLink = new TeamLeagueLink();
            m_TeamLeagueLink.ReadFromTables(m_MasterForm.m_FifaDbFile, m_MasterForm.m_LangDbFile);
            m_CountryList = new CountryList();
            m_CountryList.ReadFromTables(m_MasterForm.m_FifaDbFile, m_MasterForm.m_LangDbFile);
            // The country names must be in the combo before LeagueToPanel selects one by name.
            comboCountry.Items.Clear();
            for (int i = 0; i < m_CountryList.m_NCountries; i++) {
                comboCountry.Items.Add(m_CountryList.m_Name[i]);
            }
            m_Sponsor = new Sponsor();
            m_Sponsor.ReadFromTables(m_MasterForm.m_FifaDbFile, m_MasterForm.m_LangDbFile);
            // The spinner already starts at 0, so this assignment raises no ValueChanged event.
            // The name and description boxes are therefore filled by the explicit
            // AvailableSponsorToPanel call below.
            numericSponsorAsset.Value = 0;
            m_CountrySponsorLink = new CountrySponsorLink();
            m_CountrySponsorLink.ReadFromTables(m_MasterForm.m_FifaDbFile, m_MasterForm.m_LangDbFile);
            // draw the GUI
            LeagueListToPanel(0);
            // Lists tournaments that could be added as leagues. It checks m_TeamLeagueLink, so it
            // runs after the links are loaded.
            OtherLeaguesToPanel();
            AvailableSponsorToPanel();
            // Assumes at least one league exists. Index 0 is the league LeagueListToPanel(0) just
            // showed.
            int country = m_TeamLeagueLink.m_Leagues[0].CountryId;
            // Selecting the country inside LeagueToPanel has already drawn this country's
            // sponsors. This call draws them again for the same country.
            SponsorInCountryToPanel(country);
        }

        /// <summary>
        /// Fills the name and description boxes for the asset in the spinner. Each text assignment
        /// raises its TextChanged handler, which stores the same text back into m_Sponsor at that
        /// asset.
        /// </summary>
        private void AvailableSponsorToPanel()
        {
            bool graphicIsAlsoOk = true;
            // The asset indexes the Name and Description arrays directly. The spinner limits it to
            // 0..99.
            int asset = (int)numericSponsorAsset.Value;
            if (m_Sponsor.IsValid[asset] | graphicIsAlsoOk) {
                textSponsorName.Text = m_Sponsor.Name[asset];
                textSponsorDescription.Text = m_Sponsor.Description[asset];
            } else {
                textSponsorName.Text = "";
                textSponsorDescription.Text = "";
            }
        }
        /// <summary>
        /// selectedIndex must lie in 0..m_NLeagues-1. Setting comboLeague.SelectedIndex already
        /// raises comboLeague_SelectedIndexChanged, which does the same work as the lines after it.
        /// </summary>
        private void LeagueListToPanel(int selectedIndex)
        {
            // Clearing drops the selection to -1. comboLeague_SelectedIndexChanged returns early
            // on -1, so nothing is loaded twice here.
            comboLeague.Items.Clear();
            for (int i = 0; i < m_TeamLeagueLink.m_NLeagues; i++) {
                comboLeague.Items.Add(m_TeamLeagueLink.m_Leagues[i].GuiName);
            }
            comboLeague.SelectedIndex = selectedIndex;
            m_CurrentLeague = m_TeamLeagueLink.m_Leagues[selectedIndex];
            LeagueToPanel(m_CurrentLeague);
            // Teams[0] may be null for a league with no teams. TeamToPanel accepts null.
            m_CurrentTeam = m_CurrentLeague.Teams[0];
            // also the team
            comboTeamSelect.Items.Clear();
            // The team combo offers every team name in the season, whichever league is shown.
            comboTeamSelect.Items.AddRange(m_MasterForm.m_Season.m_TeamNames);
            // Sorting is switched on after the names are added, so the whole list is sorted at
            // this point.
            comboTeamSelect.Sorted = true;
            // This only preselects the current team's name in the team combo, because no handler
            // is attached to comboTeamSelect.
            TeamToPanel(m_CurrentTeam);
        }

        /// <summary>
        /// m_CurrentLeague must already be this league. Setting the level, name and country
        /// controls raises their change handlers, which write the values back into m_CurrentLeague.
        /// </summary>
        private void LeagueToPanel(League league)
        {
            // Clearing the rows also drops the listLeague selection.
            // listLeague_SelectedIndexChanged ignores index -1, so m_CurrentTeam is left as it
            // was.
            listLeague.Items.Clear();
            for (int i = 0; i < league.NTeams; i++) {
                // A team whose name was not found still gets a row. This keeps listLeague indexes
                // equal to Teams indexes, which the select, replace and remove handlers rely on.
                if (league.Teams[i].MediumName != null) {
                    listLeague.Items.Add(league.Teams[i].MediumName);
                } else {
                    listLeague.Items.Add("Team not found " + league.Teams[i].TeamId);
                }
            }
            // NumericUpDown throws if the value is outside its range: 0..9999 for the asset, 1..7
            // for the level.
            numericAsset.Value = league.Asset;
            numericLevel.Value = league.Level;
            textStandardName.Text = league.ConventionalName;
            // Changing the country raises comboCountry_SelectedIndexChanged. That handler stores
            // the country id in m_CurrentLeague and reloads the sponsor panel for that country.
            comboCountry.SelectedItem = m_CountryList.CountryIdToName(league.CountryId);
        }
        /// <summary>
        /// Preselects the team's name in the team combo so that Add or Replace can use it directly.
        /// A null team leaves the combo as it is.
        /// </summary>
        private void TeamToPanel(Team team)
        {
            if (team != null)
            	    comboTeamSelect.SelectedItem = team.MediumName;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components owns the tooltip, which was created with it. Disposing components
            // releases the tooltip together with the form.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TLForm));
            this.comboLeague = new System.Windows.Forms.ComboBox();
            this.listLeague = new System.Windows.Forms.ListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.comboTeamSelect = new System.Windows.Forms.ComboBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonReplace = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonSync = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.labelAsset = new System.Windows.Forms.Label();
            this.labelLevel = new System.Windows.Forms.Label();
            this.labelStandardName = new System.Windows.Forms.Label();
            this.labelCountry = new System.Windows.Forms.Label();
            this.comboOtherLeague = new System.Windows.Forms.ComboBox();
            this.labelSponsorAsset = new System.Windows.Forms.Label();
            this.textStandardName = new System.Windows.Forms.TextBox();
            this.buttonAddNewLeague = new System.Windows.Forms.Button();
            this.buttonRemoveLeague = new System.Windows.Forms.Button();
            this.buttonCreateLeague = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.listSponsorInCountry = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupLeague = new System.Windows.Forms.GroupBox();
            this.comboCountry = new System.Windows.Forms.ComboBox();
            this.numericLevel = new System.Windows.Forms.NumericUpDown();
            this.numericAsset = new System.Windows.Forms.NumericUpDown();
            this.groupOtherLeague = new System.Windows.Forms.GroupBox();
            this.groupTeam = new System.Windows.Forms.GroupBox();
            this.groupSponsorAvailable = new System.Windows.Forms.GroupBox();
            this.buttonGraphic = new System.Windows.Forms.Button();
            this.textSponsorDescription = new System.Windows.Forms.TextBox();
            this.numericSponsorAsset = new System.Windows.Forms.NumericUpDown();
            this.textSponsorName = new System.Windows.Forms.TextBox();
            this.buttonAddSponsor = new System.Windows.Forms.Button();
            this.buttonRemoveSponsor = new System.Windows.Forms.Button();
            this.buttonReplaceSponsor = new System.Windows.Forms.Button();
            this.groupSponsor = new System.Windows.Forms.GroupBox();
            this.numericDomestic = new System.Windows.Forms.NumericUpDown();
            this.numericResignCondition = new System.Windows.Forms.NumericUpDown();
            this.numericExtraCondition = new System.Windows.Forms.NumericUpDown();
            this.numericPrestige = new System.Windows.Forms.NumericUpDown();
            this.numericResign = new System.Windows.Forms.NumericUpDown();
            this.numericBonus = new System.Windows.Forms.NumericUpDown();
            this.numericExtra = new System.Windows.Forms.NumericUpDown();
            this.numericLeague = new System.Windows.Forms.NumericUpDown();
            this.numericAnnual = new System.Windows.Forms.NumericUpDown();
            this.groupLeague.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAsset)).BeginInit();
            this.groupOtherLeague.SuspendLayout();
            this.groupTeam.SuspendLayout();
            this.groupSponsorAvailable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSponsorAsset)).BeginInit();
            this.groupSponsor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericDomestic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericResignCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericExtraCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrestige)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericResign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBonus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericExtra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLeague)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAnnual)).BeginInit();
            this.SuspendLayout();
            // 
            // comboLeague
            // 
            this.comboLeague.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboLeague.Location = new System.Drawing.Point(8, 24);
            this.comboLeague.Name = "comboLeague";
            this.comboLeague.Size = new System.Drawing.Size(168, 21);
            this.comboLeague.TabIndex = 0;
            this.toolTip.SetToolTip(this.comboLeague, "Select a league");
            this.comboLeague.SelectedIndexChanged += new System.EventHandler(this.comboLeague_SelectedIndexChanged);
            // 
            // listLeague
            // 
            this.listLeague.Cursor = System.Windows.Forms.Cursors.Hand;
            this.listLeague.Location = new System.Drawing.Point(184, 24);
            this.listLeague.Name = "listLeague";
            this.listLeague.Size = new System.Drawing.Size(168, 277);
            this.listLeague.TabIndex = 1;
            this.toolTip.SetToolTip(this.listLeague, "Select a team");
            this.listLeague.SelectedIndexChanged += new System.EventHandler(this.listLeague_SelectedIndexChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(432, 384);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(88, 23);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "Done";
            this.toolTip.SetToolTip(this.buttonOK, "Save this job");
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // comboTeamSelect
            // 
            this.comboTeamSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboTeamSelect.Location = new System.Drawing.Point(8, 24);
            this.comboTeamSelect.Name = "comboTeamSelect";
            this.comboTeamSelect.Size = new System.Drawing.Size(152, 21);
            this.comboTeamSelect.TabIndex = 3;
            this.comboTeamSelect.Text = "comboTeam";
            this.toolTip.SetToolTip(this.comboTeamSelect, "Select a new team");
            // 
            // buttonAdd
            // 
            this.buttonAdd.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.buttonAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonAdd.Location = new System.Drawing.Point(40, 72);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(88, 23);
            this.buttonAdd.TabIndex = 4;
            this.buttonAdd.Text = "Add Team";
            this.toolTip.SetToolTip(this.buttonAdd, "Add the new team to this league");
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonReplace
            // 
            this.buttonReplace.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
            this.buttonReplace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonReplace.Location = new System.Drawing.Point(40, 112);
            this.buttonReplace.Name = "buttonReplace";
            this.buttonReplace.Size = new System.Drawing.Size(88, 23);
            this.buttonReplace.TabIndex = 5;
            this.buttonReplace.Text = "Replace Team";
            this.toolTip.SetToolTip(this.buttonReplace, "Replace the selected team with the new one");
            this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
            this.buttonRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRemove.Location = new System.Drawing.Point(40, 152);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(88, 23);
            this.buttonRemove.TabIndex = 6;
            this.buttonRemove.Text = "Remove Team";
            this.toolTip.SetToolTip(this.buttonRemove, "Remove the selected team");
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonSync
            // 
            this.buttonSync.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.buttonSync.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonSync.Location = new System.Drawing.Point(184, 312);
            this.buttonSync.Name = "buttonSync";
            this.buttonSync.Size = new System.Drawing.Size(168, 32);
            this.buttonSync.TabIndex = 7;
            this.buttonSync.Text = "Import Teams from Tournament";
            this.toolTip.SetToolTip(this.buttonSync, "Synchronize the league with the corresponding tournament");
            this.buttonSync.Click += new System.EventHandler(this.buttonSync_Click);
            // 
            // labelAsset
            // 
            this.labelAsset.Location = new System.Drawing.Point(8, 48);
            this.labelAsset.Name = "labelAsset";
            this.labelAsset.Size = new System.Drawing.Size(80, 16);
            this.labelAsset.TabIndex = 0;
            this.labelAsset.Text = "Asset";
            this.labelAsset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.labelAsset, "The Asset is used to identify strings and graphic files");
            // 
            // labelLevel
            // 
            this.labelLevel.Location = new System.Drawing.Point(8, 72);
            this.labelLevel.Name = "labelLevel";
            this.labelLevel.Size = new System.Drawing.Size(80, 16);
            this.labelLevel.TabIndex = 14;
            this.labelLevel.Text = "Level";
            this.labelLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.labelLevel, "The level of the league (1 is the best)");
            // 
            // labelStandardName
            // 
            this.labelStandardName.Location = new System.Drawing.Point(48, 128);
            this.labelStandardName.Name = "labelStandardName";
            this.labelStandardName.Size = new System.Drawing.Size(88, 16);
            this.labelStandardName.TabIndex = 15;
            this.labelStandardName.Text = "Standard Name";
            this.labelStandardName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.labelStandardName, "Show the Asset of this league");
            // 
            // labelCountry
            // 
            this.labelCountry.Location = new System.Drawing.Point(8, 96);
            this.labelCountry.Name = "labelCountry";
            this.labelCountry.Size = new System.Drawing.Size(80, 16);
            this.labelCountry.TabIndex = 16;
            this.labelCountry.Text = "Nationality";
            this.labelCountry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.labelCountry, "Used to select the sponsor (do not confuse with country)");
            // 
            // comboOtherLeague
            // 
            this.comboOtherLeague.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboOtherLeague.Location = new System.Drawing.Point(8, 24);
            this.comboOtherLeague.Name = "comboOtherLeague";
            this.comboOtherLeague.Size = new System.Drawing.Size(152, 21);
            this.comboOtherLeague.TabIndex = 0;
            this.toolTip.SetToolTip(this.comboOtherLeague, "Other leagues defined in the tournament but not inserted in the GUI");
            // 
            // labelSponsorAsset
            // 
            this.labelSponsorAsset.Location = new System.Drawing.Point(8, 16);
            this.labelSponsorAsset.Name = "labelSponsorAsset";
            this.labelSponsorAsset.Size = new System.Drawing.Size(48, 16);
            this.labelSponsorAsset.TabIndex = 21;
            this.labelSponsorAsset.Text = "Asset";
            this.labelSponsorAsset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.labelSponsorAsset, "Show the Asset of this league");
            // 
            // textStandardName
            // 
            this.textStandardName.Location = new System.Drawing.Point(8, 144);
            this.textStandardName.Name = "textStandardName";
            this.textStandardName.Size = new System.Drawing.Size(168, 20);
            this.textStandardName.TabIndex = 3;
            this.textStandardName.Text = "";
            this.toolTip.SetToolTip(this.textStandardName, "The standard name used in the database");
            this.textStandardName.TextChanged += new System.EventHandler(this.textStandardName_TextChanged);
            // 
            // buttonAddNewLeague
            // 
            this.buttonAddNewLeague.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.buttonAddNewLeague.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonAddNewLeague.Location = new System.Drawing.Point(40, 56);
            this.buttonAddNewLeague.Name = "buttonAddNewLeague";
            this.buttonAddNewLeague.Size = new System.Drawing.Size(88, 23);
            this.buttonAddNewLeague.TabIndex = 1;
            this.buttonAddNewLeague.Text = "Add to GUI";
            this.toolTip.SetToolTip(this.buttonAddNewLeague, "Add the selected league in the GUI");
            this.buttonAddNewLeague.Click += new System.EventHandler(this.buttonAddNewLeague_Click);
            // 
            // buttonRemoveLeague
            // 
            this.buttonRemoveLeague.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
            this.buttonRemoveLeague.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRemoveLeague.Location = new System.Drawing.Point(32, 208);
            this.buttonRemoveLeague.Name = "buttonRemoveLeague";
            this.buttonRemoveLeague.Size = new System.Drawing.Size(120, 23);
            this.buttonRemoveLeague.TabIndex = 5;
            this.buttonRemoveLeague.Text = "Remove League";
            this.toolTip.SetToolTip(this.buttonRemoveLeague, "Remove the currently selected league from the GUI");
            this.buttonRemoveLeague.Click += new System.EventHandler(this.buttonRemoveLeague_Click);
            // 
            // buttonCreateLeague
            // 
            this.buttonCreateLeague.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.buttonCreateLeague.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonCreateLeague.Location = new System.Drawing.Point(32, 176);
            this.buttonCreateLeague.Name = "buttonCreateLeague";
            this.buttonCreateLeague.Size = new System.Drawing.Size(120, 23);
            this.buttonCreateLeague.TabIndex = 4;
            this.buttonCreateLeague.Text = "Create New League";
            this.toolTip.SetToolTip(this.buttonCreateLeague, "Create a new empty league in the GUI");
            this.buttonCreateLeague.Click += new System.EventHandler(this.buttonCreateLeague_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(200, 288);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 16);
            this.label6.TabIndex = 11;
            this.label6.Text = "Prestige";
            this.toolTip.SetToolTip(this.label6, "Minimum prestige of the team to access the sponsor");
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 312);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "Extra Bonus";
            this.toolTip.SetToolTip(this.label3, "Premium if winning an extra cup");
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 264);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "League Bonus";
            this.toolTip.SetToolTip(this.label2, "Premium if winning the league");
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 216);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Game Fund";
            this.toolTip.SetToolTip(this.label1, "Funds per game");
            // 
            // listSponsorInCountry
            // 
            this.listSponsorInCountry.Location = new System.Drawing.Point(8, 24);
            this.listSponsorInCountry.Name = "listSponsorInCountry";
            this.listSponsorInCountry.Size = new System.Drawing.Size(168, 173);
            this.listSponsorInCountry.TabIndex = 0;
            this.toolTip.SetToolTip(this.listSponsorInCountry, "List of the sponsor present in this Nation");
            this.listSponsorInCountry.SelectedIndexChanged += new System.EventHandler(this.listSponsorInCountry_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(200, 336);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 16);
            this.label8.TabIndex = 15;
            this.label8.Text = "Condition";
            this.toolTip.SetToolTip(this.label8, "Condition to resign next year");
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(200, 312);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 16);
            this.label7.TabIndex = 13;
            this.label7.Text = "Condition";
            this.toolTip.SetToolTip(this.label7, "Condition to get the extra bonus");
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 336);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 16);
            this.label5.TabIndex = 9;
            this.label5.Text = "Resign Bonus";
            this.toolTip.SetToolTip(this.label5, "Premium if resigne the next year");
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 288);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "Total Bonus";
            this.toolTip.SetToolTip(this.label4, "Total bonus, to be understood");
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(16, 240);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 16);
            this.label9.TabIndex = 17;
            this.label9.Text = "Cup Bonus";
            this.toolTip.SetToolTip(this.label9, "Premium if winning the domestic cup");
            // 
            // groupLeague
            // 
            this.groupLeague.Controls.Add(this.comboCountry);
            this.groupLeague.Controls.Add(this.textStandardName);
            this.groupLeague.Controls.Add(this.numericLevel);
            this.groupLeague.Controls.Add(this.numericAsset);
            this.groupLeague.Controls.Add(this.groupOtherLeague);
            this.groupLeague.Controls.Add(this.labelCountry);
            this.groupLeague.Controls.Add(this.labelStandardName);
            this.groupLeague.Controls.Add(this.labelLevel);
            this.groupLeague.Controls.Add(this.comboLeague);
            this.groupLeague.Controls.Add(this.listLeague);
            this.groupLeague.Controls.Add(this.labelAsset);
            this.groupLeague.Controls.Add(this.buttonSync);
            this.groupLeague.Controls.Add(this.buttonRemoveLeague);
            this.groupLeague.Controls.Add(this.buttonCreateLeague);
            this.groupLeague.Location = new System.Drawing.Point(8, 8);
            this.groupLeague.Name = "groupLeague";
            this.groupLeague.Size = new System.Drawing.Size(536, 360);
            this.groupLeague.TabIndex = 9;
            this.groupLeague.TabStop = false;
            this.groupLeague.Text = "Leagues in GUI";
            // 
            // comboCountry
            // 
            this.comboCountry.Location = new System.Drawing.Point(64, 96);
            this.comboCountry.Name = "comboCountry";
            this.comboCountry.Size = new System.Drawing.Size(112, 21);
            this.comboCountry.TabIndex = 2;
            this.comboCountry.SelectedIndexChanged += new System.EventHandler(this.comboCountry_SelectedIndexChanged);
            // 
            // numericLevel
            // 
            this.numericLevel.Location = new System.Drawing.Point(96, 72);
            this.numericLevel.Maximum = new System.Decimal(new int[] {
                                                                         7,
                                                                         0,
                                                                         0,
                                                                         0});
            this.numericLevel.Minimum = new System.Decimal(new int[] {
                                                                         1,
                                                                         0,
                                                                         0,
                                                                         0});
            this.numericLevel.Name = "numericLevel";
            this.numericLevel.Size = new System.Drawing.Size(80, 20);
            this.numericLevel.TabIndex = 1;
            this.numericLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericLevel.Value = new System.Decimal(new int[] {
                                                                       1,
                                                                       0,
                                                                       0,
                                                                       0});
            this.numericLevel.ValueChanged += new System.EventHandler(this.numericLevel_ValueChanged);
            // 
            // numericAsset
            // 
            this.numericAsset.Cursor = System.Windows.Forms.Cursors.No;
            this.numericAsset.Enabled = false;
            this.numericAsset.Location = new System.Drawing.Point(96, 48);
            this.numericAsset.Maximum = new System.Decimal(new int[] {
                                                                         9999,
                                                                         0,
                                                                         0,
                                                                         0});
            this.numericAsset.Name = "numericAsset";
            this.numericAsset.ReadOnly = true;
            this.numericAsset.Size = new System.Drawing.Size(80, 20);
            this.numericAsset.TabIndex = 20;
            this.numericAsset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupOtherLeague
            // 
            this.groupOtherLeague.Controls.Add(this.comboOtherLeague);
            this.groupOtherLeague.Controls.Add(this.buttonAddNewLeague);
            this.groupOtherLeague.Location = new System.Drawing.Point(8, 248);
            this.groupOtherLeague.Name = "groupOtherLeague";
            this.groupOtherLeague.Size = new System.Drawing.Size(168, 96);
            this.groupOtherLeague.TabIndex = 19;
            this.groupOtherLeague.TabStop = false;
            this.groupOtherLeague.Text = "Other Leagues Available";
            // 
            // groupTeam
            // 
            this.groupTeam.Controls.Add(this.comboTeamSelect);
            this.groupTeam.Controls.Add(this.buttonAdd);
            this.groupTeam.Controls.Add(this.buttonReplace);
            this.groupTeam.Controls.Add(this.buttonRemove);
            this.groupTeam.Location = new System.Drawing.Point(368, 24);
            this.groupTeam.Name = "groupTeam";
            this.groupTeam.Size = new System.Drawing.Size(168, 328);
            this.groupTeam.TabIndex = 10;
            this.groupTeam.TabStop = false;
            this.groupTeam.Text = "Teams Available";
            // 
            // groupSponsorAvailable
            // 
            this.groupSponsorAvailable.Controls.Add(this.buttonGraphic);
            this.groupSponsorAvailable.Controls.Add(this.textSponsorDescription);
            this.groupSponsorAvailable.Controls.Add(this.numericSponsorAsset);
            this.groupSponsorAvailable.Controls.Add(this.labelSponsorAsset);
            this.groupSponsorAvailable.Controls.Add(this.textSponsorName);
            this.groupSponsorAvailable.Location = new System.Drawing.Point(184, 16);
            this.groupSponsorAvailable.Name = "groupSponsorAvailable";
            this.groupSponsorAvailable.Size = new System.Drawing.Size(192, 184);
            this.groupSponsorAvailable.TabIndex = 11;
            this.groupSponsorAvailable.TabStop = false;
            this.groupSponsorAvailable.Text = "Sponsors Available";
            // 
            // buttonGraphic
            // 
            this.buttonGraphic.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.buttonGraphic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonGraphic.Location = new System.Drawing.Point(128, 12);
            this.buttonGraphic.Name = "buttonGraphic";
            this.buttonGraphic.Size = new System.Drawing.Size(56, 24);
            this.buttonGraphic.TabIndex = 6;
            this.buttonGraphic.Text = "Graphic";
            this.buttonGraphic.Click += new System.EventHandler(this.buttonGraphic_Click);
            // 
            // textSponsorDescription
            // 
            this.textSponsorDescription.Location = new System.Drawing.Point(8, 64);
            this.textSponsorDescription.Multiline = true;
            this.textSponsorDescription.Name = "textSponsorDescription";
            this.textSponsorDescription.Size = new System.Drawing.Size(176, 112);
            this.textSponsorDescription.TabIndex = 2;
            this.textSponsorDescription.Text = "";
            this.textSponsorDescription.TextChanged += new System.EventHandler(this.textSponsorDescription_TextChanged);
            // 
            // numericSponsorAsset
            // 
            this.numericSponsorAsset.Location = new System.Drawing.Point(56, 16);
            this.numericSponsorAsset.Maximum = new System.Decimal(new int[] {
                                                                                99,
                                                                                0,
                                                                                0,
                                                                                0});
            this.numericSponsorAsset.Name = "numericSponsorAsset";
            this.numericSponsorAsset.Size = new System.Drawing.Size(64, 20);
            this.numericSponsorAsset.TabIndex = 0;
            this.numericSponsorAsset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericSponsorAsset.ValueChanged += new System.EventHandler(this.numericSponsorAsset_ValueChanged);
            // 
            // textSponsorName
            // 
            this.textSponsorName.Location = new System.Drawing.Point(8, 40);
            this.textSponsorName.Name = "textSponsorName";
            this.textSponsorName.Size = new System.Drawing.Size(176, 20);
            this.textSponsorName.TabIndex = 1;
            this.textSponsorName.Text = "";
            this.textSponsorName.TextChanged += new System.EventHandler(this.textSponsorName_TextChanged);
            // 
            // buttonAddSponsor
            // 
            this.buttonAddSponsor.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.buttonAddSponsor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonAddSponsor.Location = new System.Drawing.Point(224, 208);
            this.buttonAddSponsor.Name = "buttonAddSponsor";
            this.buttonAddSponsor.Size = new System.Drawing.Size(104, 23);
            this.buttonAddSponsor.TabIndex = 3;
            this.buttonAddSponsor.Text = "Add Sponsor";
            this.buttonAddSponsor.Click += new System.EventHandler(this.buttonAddSponsor_Click);
            // 
            // buttonRemoveSponsor
            // 
            this.buttonRemoveSponsor.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
            this.buttonRemoveSponsor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRemoveSponsor.Location = new System.Drawing.Point(224, 256);
            this.buttonRemoveSponsor.Name = "buttonRemoveSponsor";
            this.buttonRemoveSponsor.Size = new System.Drawing.Size(104, 23);
            this.buttonRemoveSponsor.TabIndex = 5;
            this.buttonRemoveSponsor.Text = "Remove Sponsor";
            this.buttonRemoveSponsor.Click += new System.EventHandler(this.buttonRemoveSponsor_Click);
            // 
            // buttonReplaceSponsor
            // 
            this.buttonReplaceSponsor.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
            this.buttonReplaceSponsor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonReplaceSponsor.Location = new System.Drawing.Point(224, 232);
            this.buttonReplaceSponsor.Name = "buttonReplaceSponsor";
            this.buttonReplaceSponsor.Size = new System.Drawing.Size(104, 23);
            this.buttonReplaceSponsor.TabIndex = 4;
            this.buttonReplaceSponsor.Text = "Replace Sponsor";
            this.buttonReplaceSponsor.Click += new System.EventHandler(this.buttonReplaceSponsor_Click);
            // 
            // groupSponsor
            // 
            this.groupSponsor.Controls.Add(this.numericDomestic);
            this.groupSponsor.Controls.Add(this.label9);
            this.groupSponsor.Controls.Add(this.numericResignCondition);
            this.groupSponsor.Controls.Add(this.label8);
            this.groupSponsor.Controls.Add(this.numericExtraCondition);
            this.groupSponsor.Controls.Add(this.label7);
            this.groupSponsor.Controls.Add(this.numericPrestige);
            this.groupSponsor.Controls.Add(this.label6);
            this.groupSponsor.Controls.Add(this.numericResign);
            this.groupSponsor.Controls.Add(this.label5);
            this.groupSponsor.Controls.Add(this.numericBonus);
            this.groupSponsor.Controls.Add(this.label4);
            this.groupSponsor.Controls.Add(this.numericExtra);
            this.groupSponsor.Controls.Add(this.label3);
            this.groupSponsor.Controls.Add(this.numericLeague);
            this.groupSponsor.Controls.Add(this.label2);
            this.groupSponsor.Controls.Add(this.numericAnnual);
            this.groupSponsor.Controls.Add(this.label1);
            this.groupSponsor.Controls.Add(this.listSponsorInCountry);
            this.groupSponsor.Controls.Add(this.groupSponsorAvailable);
            this.groupSponsor.Controls.Add(this.buttonRemoveSponsor);
            this.groupSponsor.Controls.Add(this.buttonReplaceSponsor);
            this.groupSponsor.Controls.Add(this.buttonAddSponsor);
            this.groupSponsor.Location = new System.Drawing.Point(552, 8);
            this.groupSponsor.Name = "groupSponsor";
            this.groupSponsor.Size = new System.Drawing.Size(384, 360);
            this.groupSponsor.TabIndex = 12;
            this.groupSponsor.TabStop = false;
            this.groupSponsor.Text = "Sponsor in";
            // 
            // numericDomestic
            // 
            this.numericDomestic.Location = new System.Drawing.Point(96, 240);
            this.numericDomestic.Maximum = new System.Decimal(new int[] {
                                                                            90000,
                                                                            0,
                                                                            0,
                                                                            0});
            this.numericDomestic.Name = "numericDomestic";
            this.numericDomestic.Size = new System.Drawing.Size(80, 20);
            this.numericDomestic.TabIndex = 2;
            this.numericDomestic.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericDomestic.ValueChanged += new System.EventHandler(this.numericDomestic_ValueChanged);
            // 
            // numericResignCondition
            // 
            this.numericResignCondition.Location = new System.Drawing.Point(280, 336);
            this.numericResignCondition.Maximum = new System.Decimal(new int[] {
                                                                                   90000,
                                                                                   0,
                                                                                   0,
                                                                                   0});
            this.numericResignCondition.Name = "numericResignCondition";
            this.numericResignCondition.Size = new System.Drawing.Size(80, 20);
            this.numericResignCondition.TabIndex = 9;
            this.numericResignCondition.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericResignCondition.ValueChanged += new System.EventHandler(this.numericResignCondition_ValueChanged);
            // 
            // numericExtraCondition
            // 
            this.numericExtraCondition.Location = new System.Drawing.Point(280, 312);
            this.numericExtraCondition.Maximum = new System.Decimal(new int[] {
                                                                                  90000,
                                                                                  0,
                                                                                  0,
                                                                                  0});
            this.numericExtraCondition.Name = "numericExtraCondition";
            this.numericExtraCondition.Size = new System.Drawing.Size(80, 20);
            this.numericExtraCondition.TabIndex = 8;
            this.numericExtraCondition.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericExtraCondition.ValueChanged += new System.EventHandler(this.numericExtraCondition_ValueChanged);
            // 
            // numericPrestige
            // 
            this.numericPrestige.Location = new System.Drawing.Point(280, 288);
            this.numericPrestige.Maximum = new System.Decimal(new int[] {
                                                                            9,
                                                                            0,
                                                                            0,
                                                                            0});
            this.numericPrestige.Name = "numericPrestige";
            this.numericPrestige.Size = new System.Drawing.Size(80, 20);
            this.numericPrestige.TabIndex = 7;
            this.numericPrestige.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericPrestige.ValueChanged += new System.EventHandler(this.numericPrestige_ValueChanged);
            // 
            // numericResign
            // 
            this.numericResign.Location = new System.Drawing.Point(96, 336);
            this.numericResign.Maximum = new System.Decimal(new int[] {
                                                                          90000,
                                                                          0,
                                                                          0,
                                                                          0});
            this.numericResign.Name = "numericResign";
            this.numericResign.Size = new System.Drawing.Size(80, 20);
            this.numericResign.TabIndex = 6;
            this.numericResign.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericResign.ValueChanged += new System.EventHandler(this.numericResign_ValueChanged);
            // 
            // numericBonus
            // 
            this.numericBonus.Location = new System.Drawing.Point(96, 288);
            this.numericBonus.Maximum = new System.Decimal(new int[] {
                                                                         90000,
                                                                         0,
                                                                         0,
                                                                         0});
            this.numericBonus.Name = "numericBonus";
            this.numericBonus.Size = new System.Drawing.Size(80, 20);
            this.numericBonus.TabIndex = 4;
            this.numericBonus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericBonus.ValueChanged += new System.EventHandler(this.numericBonus_ValueChanged);
            // 
            // numericExtra
            // 
            this.numericExtra.Location = new System.Drawing.Point(96, 312);
            this.numericExtra.Maximum = new System.Decimal(new int[] {
                                                                         90000,
                                                                         0,
                                                                         0,
                                                                         0});
            this.numericExtra.Name = "numericExtra";
            this.numericExtra.Size = new System.Drawing.Size(80, 20);
            this.numericExtra.TabIndex = 5;
            this.numericExtra.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericExtra.ValueChanged += new System.EventHandler(this.numericExtra_ValueChanged);
            // 
            // numericLeague
            // 
            this.numericLeague.Location = new System.Drawing.Point(96, 264);
            this.numericLeague.Maximum = new System.Decimal(new int[] {
                                                                          90000,
                                                                          0,
                                                                          0,
                                                                          0});
            this.numericLeague.Name = "numericLeague";
            this.numericLeague.Size = new System.Drawing.Size(80, 20);
            this.numericLeague.TabIndex = 3;
            this.numericLeague.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericLeague.ValueChanged += new System.EventHandler(this.numericLeague_ValueChanged);
            // 
            // numericAnnual
            // 
            this.numericAnnual.Location = new System.Drawing.Point(96, 216);
            this.numericAnnual.Maximum = new System.Decimal(new int[] {
                                                                          90000,
                                                                          0,
                                                                          0,
                                                                          0});
            this.numericAnnual.Name = "numericAnnual";
            this.numericAnnual.Size = new System.Drawing.Size(80, 20);
            this.numericAnnual.TabIndex = 1;
            this.numericAnnual.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericAnnual.ValueChanged += new System.EventHandler(this.numericAnnual_ValueChanged);
            // 
            // TLForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(944, 422);
            this.Controls.Add(this.groupSponsor);
            this.Controls.Add(this.groupTeam);
            this.Controls.Add(this.groupLeague);
            this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TLForm";
            this.Text = "Graphic User Interface Editor";
            this.toolTip.SetToolTip(this, "This dialog allows to modify the leagues used by the GUI to select a team");
            this.groupLeague.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAsset)).EndInit();
            this.groupOtherLeague.ResumeLayout(false);
            this.groupTeam.ResumeLayout(false);
            this.groupSponsorAvailable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericSponsorAsset)).EndInit();
            this.groupSponsor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericDomestic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericResignCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericExtraCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrestige)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericResign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBonus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericExtra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLeague)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAnnual)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        private void comboLeague_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int selectedIndex = comboLeague.SelectedIndex;
            // SelectedIndex is -1 while the items are being cleared and refilled.
            if (selectedIndex == -1) return;
            // Combo indexes match m_Leagues indexes because LeagueListToPanel adds the leagues in
            // order.
            m_CurrentLeague = m_TeamLeagueLink.m_Leagues[selectedIndex];
            LeagueToPanel(m_CurrentLeague);
            // Like LeagueListToPanel, this takes the first team, which may be null for an empty
            // league.
            m_CurrentTeam = m_CurrentLeague.Teams[0];
            TeamToPanel(m_CurrentTeam);
            // The country combo selection in LeagueToPanel may already have loaded this sponsor
            // list. Calling here also covers the case where the country did not change, so no
            // event fired.
            SponsorInCountryToPanel(m_CurrentLeague.CountryId);
        }

        private void listLeague_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int selectedIndex = listLeague.SelectedIndex;
            if (selectedIndex == -1) return;
            // This relies on listLeague rows matching Teams indexes one for one, which
            // LeagueToPanel keeps.
            m_CurrentTeam = m_CurrentLeague.Teams[selectedIndex];
            TeamToPanel(m_CurrentTeam);
        }

        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            // Falls back to the typed text when the user typed a name instead of picking one; a
            // name that is no listed team adds nothing.
            if (comboTeamSelect.SelectedItem == null) comboTeamSelect.SelectedItem = comboTeamSelect.Text;
            // Setting SelectedItem to text that matches no item leaves it null, so an unknown
            // typed name adds nothing.
            if (comboTeamSelect.SelectedItem == null) return;
            // Duplicates are detected by the displayed medium name, not by team id.
            if (listLeague.Items.Contains(comboTeamSelect.SelectedItem)) {
                Win32.MessageBox(0, "The team is already present in the league.", "Error", 0);
                return;
            }
            Team team = new Team();
            team.MediumName = comboTeamSelect.SelectedItem.ToString();
            // The id is looked up by medium name in the season. The name is also what
            // LeagueToPanel later displays.
            team.TeamId = m_MasterForm.m_Season.GetTeamId(team.MediumName);
            m_CurrentLeague.AddTeam(team);
            m_CurrentTeam = team;
            // Redraws the team list so the new row is present before it is selected.
            LeagueToPanel(m_CurrentLeague);
            // Selecting by name raises listLeague_SelectedIndexChanged, which sets m_CurrentTeam
            // to the same new team through its index.
            listLeague.SelectedItem = m_CurrentTeam.MediumName;
        }

        private void buttonReplace_Click(object sender, System.EventArgs e)
        {
            if (comboTeamSelect.SelectedItem == null) comboTeamSelect.SelectedItem = comboTeamSelect.Text;
            if (comboTeamSelect.SelectedItem == null) return;
            if (listLeague.Items.Contains(comboTeamSelect.SelectedItem)) {
                Win32.MessageBox(0, "The team is already present in the league.", "Error", 0);
                return;
            }
            Team team = new Team();
            team.MediumName = comboTeamSelect.SelectedItem.ToString();
            // Same name-to-id lookup as in buttonAdd_Click.
            team.TeamId = m_MasterForm.m_Season.GetTeamId(team.MediumName);
            // Replaces the team at the row selected in listLeague.
            m_CurrentLeague.ReplaceTeam(listLeague.SelectedIndex, team);
            m_CurrentTeam = team;
            LeagueToPanel(m_CurrentLeague);
            listLeague.SelectedItem = m_CurrentTeam.MediumName;
        }

        private void buttonRemove_Click(object sender, System.EventArgs e)
        {
            // Removes the team at the row highlighted in listLeague. Rows and Teams share indexes.
            m_CurrentLeague.RemoveTeam(listLeague.SelectedIndex);
            // After removal the first team becomes current, or null if the league is now empty.
            m_CurrentTeam = m_CurrentLeague.Teams[0];
            // The redraw renumbers the rows so they match the shortened Teams array.
            LeagueToPanel(m_CurrentLeague);
            TeamToPanel(m_CurrentTeam);
        }

        private void buttonSync_Click(object sender, System.EventArgs e)
        {
            // This reads m_Leagues at the combo index, which is the same league as
            // m_CurrentLeague.
            int selectedIndex = comboLeague.SelectedIndex;
            // A league is matched to its tournament through the shared asset id.
            Tournament t = m_MasterForm.m_Season.GetTournamentFromAsset(m_TeamLeagueLink.m_Leagues[selectedIndex].m_Asset);
            if (t == null) {
                Win32.MessageBox(0, "Cannot synchronyze with a tournament.", "Error", 0);
                return;
            }
            // Replaces the current league's teams with the tournament's teams and resets
            // m_CurrentTeam.
            SynchronizeLeague(t);
            LeagueToPanel(m_CurrentLeague);
            TeamToPanel(m_CurrentTeam);
        }
        /// <summary>
        /// Rebuilds the current league from the squads of the tournament's first turn and first
        /// group. Each squad is resolved through the season by QualifyFromRtsg.
        /// </summary>
        public void SynchronizeLeague(Tournament t)
        {
            // Clearing first makes the result a replacement, not an append.
            m_CurrentLeague.RemoveAllTeams();
            // Only turn 0, group 0 is read. A league tournament is taken to list all its squads
            // there, and the loop runs m_NSquads times over that group.
            for (int i = 0; i < t.m_Turns[0].m_Groups[0].m_NSquads; i++) {
                Squad torneoSquad = t.m_Turns[0].m_Groups[0].m_Squads[i];
                // The tournament squad is resolved to the season squad, whose name and id are
                // copied into a new Team.
                Squad squad = m_MasterForm.m_Season.SearchSquad(torneoSquad.QualifyFromRtsg);
                Team team = new Team();
                team.MediumName = squad.m_MediumName;
                team.TeamId = squad.m_TeamId;
                m_CurrentLeague.AddTeam(team);
            }
            // This is null if the tournament group had no squads.
            m_CurrentTeam = m_CurrentLeague.Teams[0];
        }
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Within this dialog, edited leagues, links and sponsor strings reach the database
            // tables only here.
            m_TeamLeagueLink.ProduceTeamLeagueLinkTable(m_MasterForm.m_FifaDbFile.Table[10]);
            m_TeamLeagueLink.ProduceLeaguesTable(m_MasterForm.m_FifaDbFile.Table[3]);
            m_CountrySponsorLink.ProduceCountrySponsorLinkTable(m_MasterForm.m_FifaDbFile.Table[24]);
            // The sponsor names and descriptions go to the language file, not the main database.
            m_Sponsor.SaveToTables(m_MasterForm.m_LangDbFile.Table[0]);
        }

        /// <summary>
        /// Lists season tournaments that are leagues, have a non-zero asset and are not yet in the
        /// GUI. The combo holds Tournament objects, not strings.
        /// </summary>
        private void OtherLeaguesToPanel()
        {
            // Filters the season tournaments. A tournament is kept only if it is a league, has a
            // non-zero asset and has no GUI league with the same asset.
            Season s = m_MasterForm.m_Season;
            comboOtherLeague.Items.Clear();
            int count = 0;
            for (int i = 0; i < s.m_NTournaments; i++) {
                Tournament t = s.m_Tournaments[i];
                if (!t.m_IsLeague) continue;
                if (t.m_AssetId == 0) continue;
                if (m_TeamLeagueLink.IsPresent(t.m_AssetId)) continue;
                // A ComboBox with no DisplayMember shows each Tournament through its ToString.
                comboOtherLeague.Items.Add(t);
                count++;
            }
            // With nothing to offer, the add button is disabled so the selection cannot be null
            // there.
            if (count == 0) {
                buttonAddNewLeague.Enabled = false;
                comboOtherLeague.Text = "";
                return;
            }
            buttonAddNewLeague.Enabled = true;
            // Preselects the first candidate, so a click on Add to GUI always has a tournament.
            comboOtherLeague.SelectedIndex = 0;
        }

        private void buttonAddNewLeague_Click(object sender, System.EventArgs e)
        {
            Tournament t = (Tournament)comboOtherLeague.SelectedItem;
            if (t == null) return;
            // Tournaments store a nation id, while leagues use a country id.
            int countryId = m_CountryList.NationIdToCountryId(t.m_CountryId);
            // A league taken from a tournament starts at level 1, with the tournament's short name
            // and asset.
            m_CurrentLeague = new League(t.m_AssetId, t.m_ShortName, 1, countryId);
            // Fills m_CurrentLeague with the tournament's teams before it is added to the link.
            SynchronizeLeague(t);
            // AddLeague returns the new league's index in m_Leagues, which becomes the combo
            // selection.
            int index = m_TeamLeagueLink.AddLeague(m_CurrentLeague);
            // Rebuilds the league combo so it includes the new league, then shows it.
            LeagueListToPanel(index);
            // Refreshing removes the newly added league from the other-leagues list.
            OtherLeaguesToPanel();
        }

        private void buttonRemoveLeague_Click(object sender, System.EventArgs e)
        {
            // This is read before any removal, because removing the combo item changes the
            // selection.
            int ix = comboLeague.SelectedIndex;
            // The GUI always keeps at least one league, which this form shows when it opens.
            if (comboLeague.Items.Count == 1) {
                Win32.MessageBox(0, "Cannot remove the last league.", "Error", 0);
                return;
            }
            if (ix >= 0) {
                m_TeamLeagueLink.RemoveLeague(ix);
                // The combo item is removed at the same index as the league, so combo indexes stay
                // aligned with m_Leagues.
                comboLeague.Items.Remove(comboLeague.SelectedItem);
                listLeague.Items.Clear();
            }
            // When the last league was removed, the selection steps back to the new last one. For
            // example, removing index 4 of 5 leaves 4 items, so 3 is shown.
            if (ix == comboLeague.Items.Count) ix--;
            // Rebuilds the combo from m_Leagues and shows the league now at ix. For example,
            // removing index 1 of 3 shows the league that was at index 2.
            LeagueListToPanel(ix);
            // The removed league's tournament, if any, is offered again in the other-leagues list.
            OtherLeaguesToPanel();
        }

        private void buttonCreateLeague_Click(object sender, System.EventArgs e)
        {
            // The master form supplies the asset for the new league.
            int asset = m_MasterForm.AutoAsset();
            // The name is built from the asset: asset 123 gives "League_123".
            m_CurrentLeague = new League(asset, "League_" + asset, 1, 9999);
            // The new league is appended, and its index is used to select it.
            int index = m_TeamLeagueLink.AddLeague(m_CurrentLeague);
            LeagueListToPanel(index);
        }

        private void numericSponsorAsset_ValueChanged(object sender, System.EventArgs e)
        {
            // Reloads the name and description boxes for the new asset. Their handlers then write
            // to that asset's entries.
            AvailableSponsorToPanel();
        }

        private void SponsorInCountryToPanel(int country)
        {
            // The group caption shows the country whose sponsors are listed.
            groupSponsor.Text = "Sponsor in " + m_CountryList.CountryIdToName(country);
            // Clearing sets the selection to -1, so the money handlers ignore any changes until a
            // row is selected again.
            listSponsorInCountry.Items.Clear();
            // Returns null when the country has no sponsor list yet.
            m_CountrySponsorList = m_CountrySponsorLink.GetCountrySponsorList(country);
            if (m_CountrySponsorList != null) {
                for (int i = 0; i < m_CountrySponsorList.m_NSponsor; i++) {
                    int asset = m_CountrySponsorList.m_Asset[i];
                    // Each row shows the shared sponsor name for the asset stored at that index.
                    listSponsorInCountry.Items.Add(m_Sponsor.Name[asset]);
                }
                // A country with no sponsors leaves the money fields showing the previous values.
                // They are not written anywhere, because no row is selected.
                if (m_CountrySponsorList.m_NSponsor > 0) {
                    // Setting the index raises listSponsorInCountry_SelectedIndexChanged, which
                    // also loads the money fields and the sponsor asset.
                    listSponsorInCountry.SelectedIndex = 0;
                    SponsorMoneyToPanel(0);
                }
            } else {
                // An empty list is created and registered, so later Add or Replace acts on a list
                // that gets saved.
                m_CountrySponsorList = new CountrySponsorList(country);
                // Registering the empty list with the link makes sponsors added later part of what
                // Done writes.
                m_CountrySponsorLink.AddCountrySponsorList(m_CountrySponsorList);
            }
        }

        /// <summary>
        /// Each assignment raises its ValueChanged handler, which writes the value back at
        /// listSponsorInCountry.SelectedIndex. That index must equal ix, or another sponsor's entry
        /// gets overwritten.
        /// </summary>
        private void SponsorMoneyToPanel(int ix)
        {
            // Each NumericUpDown throws if the stored value is outside its range. That range is
            // 0..90000 for money and conditions, and 0..9 for prestige.
            numericAnnual.Value = m_CountrySponsorList.m_AnnualMoney[ix];
            numericDomestic.Value = m_CountrySponsorList.m_DomesticMoney[ix];
            numericBonus.Value = m_CountrySponsorList.m_TotalBonusMoney[ix];
            numericExtra.Value = m_CountrySponsorList.m_ExtraMoney[ix];
            numericLeague.Value = m_CountrySponsorList.m_LeagueMoney[ix];
            numericResign.Value = m_CountrySponsorList.m_ResignMoney[ix];
            numericPrestige.Value = m_CountrySponsorList.m_TeamPrestige[ix];
            numericExtraCondition.Value = m_CountrySponsorList.m_ExtraCondition[ix];
            numericResignCondition.Value = m_CountrySponsorList.m_ResignCondition[ix];
        }

        private void listSponsorInCountry_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // This is -1 while the list is being cleared and refilled.
            int ix = listSponsorInCountry.SelectedIndex;
            if (ix == -1) return;
            SponsorMoneyToPanel(ix);
            // The money fields are loaded before the asset changes. The asset change reloads the
            // name and description boxes, whose handlers write the same text back.
            numericSponsorAsset.Value = m_CountrySponsorList.m_Asset[ix];
        }

        private void numericLevel_ValueChanged(object sender, System.EventArgs e)
        {
            // The spinner limits the level to 1..7.
            m_CurrentLeague.Level = (int) numericLevel.Value;
        }

        private void comboCountry_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string countryName = (string)comboCountry.SelectedItem;
            // The league stores the id looked up from the displayed name. The sponsor panel then
            // follows the new country.
            m_CurrentLeague.m_CountryId = m_CountryList.NameToCountryId(countryName);
            SponsorInCountryToPanel(m_CurrentLeague.m_CountryId);
        }

        private void textStandardName_TextChanged(object sender, System.EventArgs e)
        {
            // This also runs when LeagueToPanel fills the box, which writes the league's own name
            // back.
            m_CurrentLeague.ConventionalName = textStandardName.Text;
        }

        /// <summary>
        /// The money and condition handlers below all store into the entry at the list's selected
        /// index, and do nothing while the country has no sponsor selected.
        /// </summary>
        private void numericPrestige_ValueChanged(object sender, System.EventArgs e)
        {
            int ix = listSponsorInCountry.SelectedIndex;
            if (ix == -1) return;
            // Prestige is capped at 9 by its spinner.
            m_CountrySponsorList.m_TeamPrestige[ix] = (int)numericPrestige.Value;
        }

        private void numericAnnual_ValueChanged(object sender, System.EventArgs e)
        {
            int ix = listSponsorInCountry.SelectedIndex;
            if (ix == -1) return;
            m_CountrySponsorList.m_AnnualMoney[ix] = (int)numericAnnual.Value;
        }

        private void numericLeague_ValueChanged(object sender, System.EventArgs e)
        {
            int ix = listSponsorInCountry.SelectedIndex;
            if (ix == -1) return;
            m_CountrySponsorList.m_LeagueMoney[ix] = (int)numericLeague.Value;
        }

        private void numericBonus_ValueChanged(object sender, System.EventArgs e)
        {
            int ix = listSponsorInCountry.SelectedIndex;
            if (ix == -1) return;
            m_CountrySponsorList.m_TotalBonusMoney[ix] = (int)numericBonus.Value;
        }

        private void numericExtra_ValueChanged(object sender, System.EventArgs e)
        {
            int ix = listSponsorInCountry.SelectedIndex;
            if (ix == -1) return;
            m_CountrySponsorList.m_ExtraMoney[ix] = (int)numericExtra.Value;
        }

        private void numericResign_ValueChanged(object sender, System.EventArgs e)
        {
            int ix = listSponsorInCountry.SelectedIndex;
            if (ix == -1) return;
            m_CountrySponsorList.m_ResignMoney[ix] = (int)numericResign.Value;
        }

        private void numericExtraCondition_ValueChanged(object sender, System.EventArgs e)
        {
            int ix = listSponsorInCountry.SelectedIndex;
            if (ix == -1) return;
            m_CountrySponsorList.m_ExtraCondition[ix] = (int)numericExtraCondition.Value;
        }

        private void numericResignCondition_ValueChanged(object sender, System.EventArgs e)
        {
            int ix = listSponsorInCountry.SelectedIndex;
            if (ix == -1) return;
            m_CountrySponsorList.m_ResignCondition[ix] = (int)numericResignCondition.Value;
        }

        private void buttonAddSponsor_Click(object sender, System.EventArgs e)
        {
            // The asset comes from the spinner, not from the selected row.
            int asset = (int)numericSponsorAsset.Value;
            // A sponsor already in the country is ignored.
            if (m_CountrySponsorList.IsPresent(asset)) return;
            m_CountrySponsorList.AddSponsor(asset);
            // The redraw selects row 0. That also moves the spinner to the first sponsor's asset,
            // so the newly added sponsor is not the one shown.
            SponsorInCountryToPanel(m_CountrySponsorList.m_Country);
        }

        private void textSponsorName_TextChanged(object sender, System.EventArgs e)
        {
            // The asset in the spinner picks which shared name entry receives the text.
            int asset = (int)numericSponsorAsset.Value;
            // Edits the name shared by every country that uses this asset.
            m_Sponsor.Name[asset] = textSponsorName.Text;
        }

        private void textSponsorDescription_TextChanged(object sender, System.EventArgs e)
        {
            int asset = (int)numericSponsorAsset.Value;
            // Like the name, the description is stored per asset and shared across countries.
            m_Sponsor.Description[asset] = textSponsorDescription.Text;
        }

        private void buttonRemoveSponsor_Click(object sender, System.EventArgs e)
        {
            // Removal is by asset value. Selecting a row sets the spinner to that row's asset, so
            // normally the selected sponsor is the one removed.
            int asset = (int)numericSponsorAsset.Value;
            // The list is redrawn only when something was actually removed.
            if (m_CountrySponsorList.RemoveSponsor(asset))
                SponsorInCountryToPanel(m_CountrySponsorList.m_Country);
        }

        private void buttonGraphic_Click(object sender, System.EventArgs e)
        {
            // Each sponsor asset has its own graphic archive, named from the asset number.
            int asset = (int)numericSponsorAsset.Value;
            string s = asset.ToString();
            // m_InstallDir is joined without a separator, so it must end with one. For asset 7 the
            // file is "data\gui\sponsors\spnsr7.big" and the entry is "spnsr7.fsh".
            string sponsorBigFile = m_MasterForm.m_InstallDir + "data\\gui\\sponsors\\spnsr" + s + ".big";
            string sponsorIndex = "spnsr" + s + ".fsh";
            FifaBigFile bf;
            // An existing archive is opened and edited as it is.
            if (File.Exists(sponsorBigFile)) {
                bf = new FifaBigFile(sponsorBigFile);
            } else {
                // Without a file for this asset, the "spnsr___.big" template is copied, and its
                // four entries are renamed to the asset's own names and saved.
                File.Copy(m_MasterForm.m_LaunchDir + "\\spnsr___.big", sponsorBigFile);
                bf = new FifaBigFile(sponsorBigFile);
                bf.Rename("spnsr___.apt", "spnsr" + s + ".apt");
                bf.Rename("spnsr___.const", "spnsr" + s + ".const");
                bf.Rename("spnsr___.o", "spnsr" + s + ".o");
                bf.Rename("spnsr___.fsh", "spnsr" + s + ".fsh");
                bf.Save();
            }
            // The import dialog edits the .fsh entry inside the opened archive.
            GraphicImportForm f = new GraphicImportForm(bf, sponsorIndex, false);
            // The caption uses the sponsor's current name, including any unsaved edits in the name
            // box.
            f.Description = "Sponsor " + m_Sponsor.Name[asset];
            f.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            f.Dispose();
        }

        private void buttonReplaceSponsor_Click(object sender, System.EventArgs e)
        {
            // The new asset is the spinner value, which the user sets after selecting the row to
            // replace.
            int asset = (int)numericSponsorAsset.Value;
            int ix = listSponsorInCountry.SelectedIndex;
            if (ix == -1) return;
            // The old asset is read from the selected row, because ReplaceSponsor identifies the
            // entry by asset value.
            int oldAsset = m_CountrySponsorList.m_Asset[ix];
            // The selected sponsor is replaced by the asset shown in the spinner.
            m_CountrySponsorList.ReplaceSponsor(oldAsset, asset);
            // The redraw reselects row 0 and reloads its money fields and asset.
            SponsorInCountryToPanel(m_CountrySponsorList.m_Country);
        }

        private void numericDomestic_ValueChanged(object sender, System.EventArgs e)
        {
            int ix = listSponsorInCountry.SelectedIndex;
            if (ix == -1) return;
            // Follows the same pattern as the other money handlers. It writes the cup value into
            // the selected sponsor's entry.
            m_CountrySponsorList.m_DomesticMoney[ix] = (int)numericDomestic.Value;
        }
    }
}
