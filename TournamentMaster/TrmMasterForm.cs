/*
 * Edits the tournament structure held in a main database file and a language database file. Once
 * both are chosen, a Season is read from them. Tournaments, their stages (turns), groups and squad
 * links are then edited in memory, and SaveFile regenerates the tables and writes both files after
 * making .bak copies. Picking an entry in comboTournament runs TournamentToPanel, TurnToPanel and
 * GroupToPanel, and treeTurns_AfterSelect moves between stages and groups. m_CurrentTournament,
 * m_CurrentTurn and m_CurrentGroup are the shared editing position that most handlers write into.
 * m_CheckDateEnabled, m_StructureEnabled, m_ComboTeamEnabled and m_ApplyCheckRules mute handlers
 * while panels are loaded from code.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using FifaFileLibrary;
using Microsoft.Win32;

namespace TournamentMaster
{
    /// <summary>
    /// The designer docks the tournament panel on the left, the stage panel at the top right and
    /// the group panel filling the rest, with a splitter between each. The 32 team rows of the
    /// group panel are built in the constructor rather than by the designer.
    /// </summary>
    public class TrmMasterForm : System.Windows.Forms.Form
    {
        private MainMenu mainMenu;
        private MenuItem menuFile;
        private MenuItem menuOpen;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Read from the registry on the first open only, and null means it has not been read yet.
        /// It is joined directly to relative paths such as data\cmn\, so those paths come out
        /// correct only when the stored value ends in a backslash. An empty value makes every such
        /// path relative to the working directory.
        /// </summary>
        public string m_InstallDir;
        private string m_Region;
        /// <summary>
        /// Captured in the constructor, before any file dialog runs. The graphic handlers copy
        /// their template archives (tr___.big and the like) from this folder.
        /// </summary>
        public string m_LaunchDir;
        /// <summary>
        /// Rebuilt on each open from both databases. It turns nation ids into the names listed in
        /// comboCountry, and turns a picked name back into an id.
        /// </summary>
        private CountryList m_CountryList;
        /// <summary>
        /// True from a completed open until CloseFile. It decides whether Open and Exit ask to save
        /// first, and whether Save does anything.
        /// </summary>
        private bool m_OpenFileFlag = false;
        /// <summary>
        /// Set by OpenDB only when the user picks a file in the matching dialog. menuOpen_Click
        /// then opens a DbFile on each path.
        /// </summary>
        private string m_FifaDbFileName;
        private string m_LangDbFileName;
        /// <summary>
        /// Both files are saved back under the names they were opened from, each after a .bak copy
        /// of the version on disk is made.
        /// </summary>
        public DbFile m_FifaDbFile;
        public DbFile m_LangDbFile;
        /// <summary>
        /// The in-memory model that every panel shows and the handlers edit. Nothing reaches the
        /// files until SaveFile produces the tables from it.
        /// </summary>
        public Season m_Season;
        /// <summary>
        /// When false, CheckDates and CheckPlayOn accept any value, so panels can be filled or
        /// blanked one control at a time without error boxes.
        /// </summary>
        private bool m_CheckDateEnabled = true;
        /// <summary>
        /// The tournament shown in the left panel. Many handlers write control values straight into
        /// it, so it must already be the tournament on screen before code sets any control whose
        /// handler writes back.
        /// </summary>
        public Tournament m_CurrentTournament;
        /// <summary>
        /// The stage shown in the top panel. The date, day, games and away-goal handlers write into
        /// it, and AddGroup reads its turn id.
        /// </summary>
        private Turn m_CurrentTurn;
        /// <summary>
        /// The group whose squads fill the team rows: row i stands for m_Squads[i] of this group in
        /// GroupToPanel, buttonTeam_Click and comboTeam_SelectedIndexChanged.
        /// </summary>
        private Group m_CurrentGroup;
        /// <summary>
        /// False while StructureToPanel rebuilds the tree, so AfterSelect keeps the current turn
        /// and group instead of taking them from a node.
        /// </summary>
        private bool m_StructureEnabled = true;
        /// <summary>
        /// False while GroupToPanel fills the team combos, so their change handler does not write
        /// the displayed names back into squads.
        /// </summary>
        private bool m_ComboTeamEnabled = true;
        /// <summary>
        /// False while TournamentToPanel loads the flag checkboxes. ApplyCheckRules returns at once
        /// while it is off.
        /// </summary>
        private bool m_ApplyCheckRules = true;
        private MenuItem menuSave;
        private MenuItem menuTournament;
        private Panel panelTournament;
        private Splitter splitterVert;
        private Panel panelTurn;
        private Splitter splitterHor;
        private Panel panelGroup;
        private Label labelTournament;
        private ToolTip toolTip;
        private Label labelStage;
        private Label labelGroup;
        private GroupBox groupRegion;
        private MenuItem menuClose;
        private MenuItem menuExit;
        private ComboBox comboTournament;
        private Label labelAsset;
        private Label labelCountry;
        private CheckBox checkIsLeague;
        private CheckBox checkIsPlayoff;
        private CheckBox checkPrevYear;
        private CheckBox checkAppearsTournament;
        private CheckBox checkAppearsCareer;
        private ComboBox comboCountry;
        private NumericUpDown numericAsset;
        private Label labelNGroups;
        private GroupBox groupStartDate;
        private DomainUpDown domainStartYear;
        private DomainUpDown domainStartWeek;
        private DomainUpDown domainStartMonth;
        private NumericUpDown numericNGames;
        private Label labelNGames;
        private GroupBox groupEndDate;
        private DomainUpDown domainEndMonth;
        private DomainUpDown domainEndWeek;
        private DomainUpDown domainEndYear;
        private GroupBox groupDay;
        private Label labelMon;
        private DomainUpDown domainMon;
        private DomainUpDown domainTue;
        private Label labelTue;
        private DomainUpDown domainWed;
        private Label labelWed;
        private DomainUpDown domainThu;
        private Label labelThu;
        private DomainUpDown domainFri;
        private Label labelFri;
        private DomainUpDown domainSat;
        private Label labelSat;
        private DomainUpDown domainSun;
        private Label labelSun;
        private Label labelNTeams;
        /// <summary>
        /// The three arrays are parallel: index i holds the button, source text and team combo of
        /// slot i of the current group. Their size matches the 32-team limit that
        /// buttonTeamAdd_Click enforces.
        /// </summary>
        private Button[] buttonTeam = new Button[32];
        private TextBox[] textTeam = new TextBox[32];
        private ComboBox[] comboTeam = new ComboBox[32];
        private TreeView treeTurns;
        private ListBox listRegion;
        private ComboBox comboRegion;
        private TextBox textNTeams;
        private MenuItem menuRemoveTeam;
        private Button buttonTeamAdd;
        private Button buttonTeamRemove;
        private TextBox textNGroups;
        private Button buttonGroupRemove;
        private Button buttonGroupAdd;
        private Button buttonRemoveStage;
        private Button buttonAddStage;
        private TextBox textNStages;
        private Label label1;
        private MenuItem menuAddTournament;
        private MenuItem menuRenameTournament;
        private ContextMenu contextRegion;
        private MenuItem menuAddRegionTrm;
        private MenuItem menuRemoveRegionTrm;
        private MenuItem menuHelp;
        private MenuItem menuAbout;
        private MenuItem menuHelpFile;
        private Button buttonRandomize;
        private ContextMenu contextTournament;
        private MenuItem menuWizardTournament;
        private MenuItem menuTeamsLeagues;
        private MenuItem menuTLEdit;
        private MenuItem menuNewTrm;
        private MenuItem menuRenameTrm;
        private MenuItem menuRemoveTrm;
        private MenuItem menuWizard;
        private MenuItem menuRegion;
        private MenuItem menuRegionAddTrm;
        private MenuItem menuRegionRemoveTrm;
        private NumericUpDown numericYellows;
        private Label labelYellows;
        private Label label2;
        private NumericUpDown numericSubstitutes;
        private MenuItem menuXpf;
        private MenuItem menuXpfCreate;
        private MenuItem menuXpfUse;
        private MenuItem menuGraphic;
        private MenuItem menuGraphicTrophy;
        private MenuItem menuGraphicRegion;
        private MenuItem menuGraphicCountry;
        private CheckBox checkAwayGoalRule;
        private MenuItem menuGraphicLeague;
        private MenuItem menuCountryBanner1;
        private MenuItem menuCountryBanner2;
        private Label labelTournamentId;
        private Label labelFinalStadium;
        private ComboBox comboStadium;
        private NumericUpDown numericTournamentId;

        public TrmMasterForm()
        {
            InitializeComponent();
            // Taken before any dialog runs, so it records the launch folder. An open file dialog
            // may leave the working directory somewhere else.
            m_LaunchDir = System.Environment.CurrentDirectory;
            m_OpenFileFlag = false;
            // Builds 32 team rows (the per-group maximum) 20 px apart from y = 40, so the last row
            // sits at 40 + 20 * 31 = 660.
            for (int i = 0; i < 32; i++)
            {
                buttonTeam[i] = new Button();
                textTeam[i] = new TextBox();
                comboTeam[i] = new ComboBox();
                // The rows go into panelGroup, which has AutoScroll on, so rows below its visible
                // height can be reached by scrolling.
                panelGroup.Controls.Add(buttonTeam[i]);
                panelGroup.Controls.Add(textTeam[i]);
                panelGroup.Controls.Add(comboTeam[i]);
                buttonTeam[i].Location = new System.Drawing.Point(8, 40 + 20 * i);
                // Name is 0-based while Text is 1-based. buttonTeam_Click finds the slot from
                // Text, so the "Team N" captions must keep this form.
                buttonTeam[i].Name = "Team" + i;
                buttonTeam[i].Size = new System.Drawing.Size(64, 19);
                buttonTeam[i].Text = "Team " + (i + 1);
                buttonTeam[i].Cursor = Cursors.Hand;
                // All 32 buttons share one handler, which works out the clicked slot from the
                // button's caption.
                buttonTeam[i].Click += new System.EventHandler(this.buttonTeam_Click);
                toolTip.SetToolTip(buttonTeam[i], "Specify how to select a team");
                textTeam[i].Location = new System.Drawing.Point(80, 40 + 20 * i);
                textTeam[i].Name = "textTeam" + i;
                // Read-only, because GroupToPanel rebuilds this text from the squad's source and
                // nothing parses it back.
                textTeam[i].ReadOnly = true;
                textTeam[i].Size = new System.Drawing.Size(296, 19);
                textTeam[i].Text = "";
                textTeam[i].BackColor = Color.FromArgb(255, 255, 192);
                textTeam[i].Cursor = Cursors.No;
                // DropDown lets the combo show a name that is not in its item list. GroupToPanel
                // relies on this when it sets Text before reloading Items.
                comboTeam[i].DropDownStyle = ComboBoxStyle.DropDown;
                comboTeam[i].Location = new System.Drawing.Point(384, 40 + 20 * i);
                comboTeam[i].Name = "comboTeam" + i;
                comboTeam[i].Size = new System.Drawing.Size(144, 19);
                comboTeam[i].Text = "";
                comboTeam[i].Cursor = Cursors.Hand;
                // With sorting on, item positions follow the alphabet rather than m_TeamNames. The
                // change handler therefore works from Text through GetTeamId, not from the index.
                comboTeam[i].Sorted = true;
                toolTip.SetToolTip(comboTeam[i], "Select a specific team playing in Tournament Mode and the first year in Carrer Mode");
                // One handler serves all 32 combos and finds its slot by comparing sender with
                // each array entry.
                comboTeam[i].SelectedIndexChanged += new System.EventHandler(this.comboTeam_SelectedIndexChanged);
                // Only the first two rows start visible, matching the two-team minimum of a group.
                if (i <= 1)
                {
                    buttonTeam[i].Visible = true;
                    textTeam[i].Visible = true;
                    comboTeam[i].Visible = true;
                }
                else
                {
                    buttonTeam[i].Visible = false;
                    textTeam[i].Visible = false;
                    comboTeam[i].Visible = false;
                }
            }

            // Everything stays disabled until a database pair is opened.
            EnablePanels(false);
            EnableMenus(false);
        }

        /// <summary>
        /// components holds the tooltip, which was created with this container. The child controls
        /// are disposed by the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) if (components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TrmMasterForm));
            mainMenu = new MainMenu();
            menuFile = new MenuItem();
            menuOpen = new MenuItem();
            menuSave = new MenuItem();
            menuClose = new MenuItem();
            menuExit = new MenuItem();
            menuTeamsLeagues = new MenuItem();
            menuTLEdit = new MenuItem();
            menuGraphic = new MenuItem();
            menuGraphicTrophy = new MenuItem();
            menuGraphicLeague = new MenuItem();
            menuGraphicCountry = new MenuItem();
            menuCountryBanner1 = new MenuItem();
            menuCountryBanner2 = new MenuItem();
            menuGraphicRegion = new MenuItem();
            menuTournament = new MenuItem();
            menuNewTrm = new MenuItem();
            menuRenameTrm = new MenuItem();
            menuRemoveTrm = new MenuItem();
            menuWizard = new MenuItem();
            menuRegion = new MenuItem();
            menuRegionAddTrm = new MenuItem();
            menuRegionRemoveTrm = new MenuItem();
            menuHelp = new MenuItem();
            menuHelpFile = new MenuItem();
            menuAbout = new MenuItem();
            menuXpf = new MenuItem();
            menuXpfCreate = new MenuItem();
            menuXpfUse = new MenuItem();
            panelTournament = new Panel();
            comboStadium = new System.Windows.Forms.ComboBox();
            labelFinalStadium = new System.Windows.Forms.Label();
            numericTournamentId = new System.Windows.Forms.NumericUpDown();
            labelTournamentId = new System.Windows.Forms.Label();
            numericSubstitutes = new System.Windows.Forms.NumericUpDown();
            label2 = new System.Windows.Forms.Label();
            numericYellows = new System.Windows.Forms.NumericUpDown();
            labelYellows = new System.Windows.Forms.Label();
            checkIsLeague = new System.Windows.Forms.CheckBox();
            checkIsPlayoff = new System.Windows.Forms.CheckBox();
            checkPrevYear = new System.Windows.Forms.CheckBox();
            checkAppearsTournament = new System.Windows.Forms.CheckBox();
            buttonRemoveStage = new System.Windows.Forms.Button();
            buttonAddStage = new System.Windows.Forms.Button();
            textNStages = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            treeTurns = new System.Windows.Forms.TreeView();
            numericAsset = new System.Windows.Forms.NumericUpDown();
            comboCountry = new System.Windows.Forms.ComboBox();
            checkAppearsCareer = new System.Windows.Forms.CheckBox();
            labelCountry = new System.Windows.Forms.Label();
            labelAsset = new System.Windows.Forms.Label();
            contextTournament = new ContextMenu();
            comboTournament = new ComboBox();
            menuRenameTournament = new MenuItem();
            menuAddTournament = new MenuItem();
            menuWizardTournament = new MenuItem();
            menuRemoveTeam = new MenuItem();
            groupRegion = new GroupBox();
            comboRegion = new ComboBox();
            listRegion = new System.Windows.Forms.ListBox();
            contextRegion = new ContextMenu();
            menuAddRegionTrm = new MenuItem();
            menuRemoveRegionTrm = new MenuItem();
            labelTournament = new Label();
            splitterVert = new Splitter();
            panelTurn = new Panel();
            textNGroups = new System.Windows.Forms.TextBox();
            checkAwayGoalRule = new System.Windows.Forms.CheckBox();
            buttonGroupRemove = new System.Windows.Forms.Button();
            buttonGroupAdd = new System.Windows.Forms.Button();
            groupDay = new GroupBox();
            domainSun = new System.Windows.Forms.DomainUpDown();
            labelSun = new System.Windows.Forms.Label();
            domainSat = new DomainUpDown();
            labelSat = new System.Windows.Forms.Label();
            domainFri = new System.Windows.Forms.DomainUpDown();
            labelFri = new System.Windows.Forms.Label();
            domainThu = new System.Windows.Forms.DomainUpDown();
            labelThu = new System.Windows.Forms.Label();
            domainWed = new System.Windows.Forms.DomainUpDown();
            labelWed = new System.Windows.Forms.Label();
            domainTue = new System.Windows.Forms.DomainUpDown();
            labelTue = new System.Windows.Forms.Label();
            domainMon = new System.Windows.Forms.DomainUpDown();
            labelMon = new System.Windows.Forms.Label();
            groupEndDate = new GroupBox();
            domainEndMonth = new System.Windows.Forms.DomainUpDown();
            domainEndWeek = new System.Windows.Forms.DomainUpDown();
            domainEndYear = new System.Windows.Forms.DomainUpDown();
            groupStartDate = new GroupBox();
            domainStartMonth = new System.Windows.Forms.DomainUpDown();
            domainStartWeek = new System.Windows.Forms.DomainUpDown();
            domainStartYear = new System.Windows.Forms.DomainUpDown();
            labelNGroups = new System.Windows.Forms.Label();
            numericNGames = new System.Windows.Forms.NumericUpDown();
            labelNGames = new System.Windows.Forms.Label();
            labelStage = new System.Windows.Forms.Label();
            buttonRandomize = new System.Windows.Forms.Button();
            splitterHor = new Splitter();
            panelGroup = new Panel();
            buttonTeamRemove = new System.Windows.Forms.Button();
            buttonTeamAdd = new System.Windows.Forms.Button();
            textNTeams = new System.Windows.Forms.TextBox();
            labelNTeams = new System.Windows.Forms.Label();
            labelGroup = new System.Windows.Forms.Label();
            toolTip = new System.Windows.Forms.ToolTip(this.components);
            panelTournament.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTournamentId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSubstitutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericYellows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAsset)).BeginInit();
            groupRegion.SuspendLayout();
            panelTurn.SuspendLayout();
            groupDay.SuspendLayout();
            groupEndDate.SuspendLayout();
            groupStartDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericNGames)).BeginInit();
            panelGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            menuFile,
            menuTeamsLeagues,
            menuTournament,
            menuRegion,
            menuHelp,
            menuXpf});
            // 
            // menuFile
            // 
            menuFile.Index = 0;
            menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            menuOpen,
            menuSave,
            menuClose,
            menuExit});
            menuFile.Text = "File";
            // 
            // menuOpen
            // 
            menuOpen.Index = 0;
            menuOpen.Text = "Open";
            menuOpen.Click += new EventHandler(menuOpen_Click);
            // 
            // menuSave
            // 
            menuSave.Index = 1;
            menuSave.Text = "Save";
            menuSave.Click += new EventHandler(menuSave_Click);
            // 
            // menuClose
            // 
            menuClose.Index = 2;
            menuClose.Text = "Close";
            menuClose.Click += new EventHandler(menuClose_Click);
            // 
            // menuExit
            // 
            menuExit.Index = 3;
            menuExit.Text = "Exit";
            menuExit.Click += new EventHandler(menuExit_Click);
            // 
            // menuTeamsLeagues
            // 
            menuTeamsLeagues.Enabled = false;
            menuTeamsLeagues.Index = 1;
            menuTeamsLeagues.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            menuTLEdit,
            menuGraphic});
            menuTeamsLeagues.Text = "Gui";
            // 
            // menuTLEdit
            // 
            menuTLEdit.Index = 0;
            menuTLEdit.Text = "Edit";
            menuTLEdit.Click += new EventHandler(menuTLEdit_Click);
            // 
            // menuGraphic
            // 
            menuGraphic.Index = 1;
            menuGraphic.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            menuGraphicTrophy,
            menuGraphicLeague,
            menuGraphicCountry,
            menuGraphicRegion});
            menuGraphic.Text = "Graphic";
            // 
            // menuGraphicTrophy
            // 
            menuGraphicTrophy.Index = 0;
            menuGraphicTrophy.Text = "Trophy";
            menuGraphicTrophy.Click += new System.EventHandler(this.menuGraphicTrophy_Click);
            // 
            // menuGraphicLeague
            // 
            menuGraphicLeague.Index = 1;
            menuGraphicLeague.Text = "League";
            menuGraphicLeague.Click += new System.EventHandler(this.menuGraphicLeague_Click);
            // 
            // menuGraphicCountry
            // 
            menuGraphicCountry.Index = 2;
            menuGraphicCountry.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            menuCountryBanner1,
            menuCountryBanner2});
            menuGraphicCountry.Text = "Country";
            // 
            // menuCountryBanner1
            // 
            menuCountryBanner1.Index = 0;
            menuCountryBanner1.Text = "Banner 1";
            menuCountryBanner1.Click += new System.EventHandler(this.menuCountryBanner1_Click);
            // 
            // menuCountryBanner2
            // 
            menuCountryBanner2.Index = 1;
            menuCountryBanner2.Text = "Banner 2";
            menuCountryBanner2.Click += new System.EventHandler(this.menuCountryBanner2_Click);
            // 
            // menuGraphicRegion
            // 
            menuGraphicRegion.Index = 3;
            menuGraphicRegion.Text = "Region";
            menuGraphicRegion.Click += new System.EventHandler(this.menuGraphicRegion_Click);
            // 
            // menuTournament
            // 
            menuTournament.Enabled = false;
            menuTournament.Index = 2;
            menuTournament.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            menuNewTrm,
            menuRenameTrm,
            menuRemoveTrm,
            menuWizard});
            menuTournament.Text = "Tournament";
            // 
            // menuNewTrm
            // 
            menuNewTrm.Index = 0;
            menuNewTrm.Text = "New";
            menuNewTrm.Click += new EventHandler(this.menuNewTrm_Click);
            // 
            // menuRenameTrm
            // 
            menuRenameTrm.Index = 1;
            menuRenameTrm.Text = "Rename";
            menuRenameTrm.Click += new EventHandler(this.menuRenameTrm_Click);
            // 
            // menuRemoveTrm
            // 
            menuRemoveTrm.Index = 2;
            menuRemoveTrm.Text = "Remove";
            menuRemoveTrm.Click += new EventHandler(this.menuRemoveTrm_Click);
            // 
            // menuWizard
            // 
            menuWizard.Index = 3;
            menuWizard.Text = "Wizard";
            menuWizard.Click += new EventHandler(this.menuWizard_Click);
            // 
            // menuRegion
            // 
            menuRegion.Enabled = false;
            menuRegion.Index = 3;
            menuRegion.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            menuRegionAddTrm,
            menuRegionRemoveTrm});
            menuRegion.Text = "Region";
            // 
            // menuRegionAddTrm
            // 
            menuRegionAddTrm.Index = 0;
            menuRegionAddTrm.Text = "Add Tournament";
            menuRegionAddTrm.Click += new EventHandler(this.menuRegionAddTrm_Click);
            // 
            // menuRegionRemoveTrm
            // 
            menuRegionRemoveTrm.Index = 1;
            menuRegionRemoveTrm.Text = "Remove Tournament";
            menuRegionRemoveTrm.Click += new EventHandler(this.menuRegionRemoveTrm_Click);
            // 
            // menuHelp
            // 
            menuHelp.Index = 4;
            menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            menuHelpFile,
            menuAbout});
            menuHelp.Text = "Help";
            // 
            // menuHelpFile
            // 
            menuHelpFile.Index = 0;
            menuHelpFile.Text = "Help";
            menuHelpFile.Click += new EventHandler(this.menuHelpFile_Click);
            // 
            // menuAbout
            // 
            menuAbout.Index = 1;
            menuAbout.Text = "About";
            menuAbout.Click += new EventHandler(this.menuAbout_Click);
            // 
            // menuXpf
            // 
            this.menuXpf.Enabled = false;
            this.menuXpf.Index = 5;
            this.menuXpf.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            menuXpfCreate,
            menuXpfUse});
            this.menuXpf.Text = "XPF";
            this.menuXpf.Visible = false;
            // 
            // menuXpfCreate
            // 
            menuXpfCreate.Index = 0;
            menuXpfCreate.Text = "Create";
            // 
            // menuXpfUse
            // 
            menuXpfUse.Index = 1;
            menuXpfUse.Text = "Use";
            // 
            // panelTournament
            // 
            panelTournament.AutoScroll = true;
            panelTournament.BorderStyle = BorderStyle.Fixed3D;
            panelTournament.Controls.Add(this.comboStadium);
            panelTournament.Controls.Add(this.labelFinalStadium);
            panelTournament.Controls.Add(this.numericTournamentId);
            panelTournament.Controls.Add(this.labelTournamentId);
            panelTournament.Controls.Add(this.numericSubstitutes);
            panelTournament.Controls.Add(this.label2);
            panelTournament.Controls.Add(this.numericYellows);
            panelTournament.Controls.Add(this.labelYellows);
            panelTournament.Controls.Add(checkIsLeague);
            panelTournament.Controls.Add(checkIsPlayoff);
            panelTournament.Controls.Add(checkPrevYear);
            panelTournament.Controls.Add(checkAppearsTournament);
            panelTournament.Controls.Add(buttonRemoveStage);
            panelTournament.Controls.Add(buttonAddStage);
            panelTournament.Controls.Add(textNStages);
            panelTournament.Controls.Add(label1);
            panelTournament.Controls.Add(treeTurns);
            panelTournament.Controls.Add(numericAsset);
            panelTournament.Controls.Add(comboCountry);
            panelTournament.Controls.Add(checkAppearsCareer);
            panelTournament.Controls.Add(labelCountry);
            panelTournament.Controls.Add(labelAsset);
            panelTournament.Controls.Add(comboTournament);
            panelTournament.Controls.Add(groupRegion);
            panelTournament.Controls.Add(labelTournament);
            panelTournament.Dock = DockStyle.Left;
            panelTournament.Location = new System.Drawing.Point(0, 0);
            panelTournament.Name = "panelTournament";
            panelTournament.Size = new System.Drawing.Size(208, 683);
            panelTournament.TabIndex = 0;
            // 
            // comboStadium
            // 
            this.comboStadium.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.comboStadium.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStadium.Location = new System.Drawing.Point(40, 392);
            this.comboStadium.Name = "comboStadium";
            this.comboStadium.Size = new System.Drawing.Size(160, 21);
            this.comboStadium.TabIndex = 21;
            this.comboStadium.SelectedIndexChanged += new System.EventHandler(this.comboStadium_SelectedIndexChanged);
            // 
            // labelFinalStadium
            // 
            this.labelFinalStadium.Location = new System.Drawing.Point(8, 392);
            this.labelFinalStadium.Name = "labelFinalStadium";
            this.labelFinalStadium.Size = new System.Drawing.Size(40, 16);
            this.labelFinalStadium.TabIndex = 20;
            this.labelFinalStadium.Text = "Final";
            this.labelFinalStadium.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.labelFinalStadium, "Choose the stadium where to play the final");
            // 
            // numericTournamentId
            // 
            this.numericTournamentId.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.numericTournamentId.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numericTournamentId.Location = new System.Drawing.Point(88, 272);
            this.numericTournamentId.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericTournamentId.Name = "numericTournamentId";
            this.numericTournamentId.Size = new System.Drawing.Size(112, 20);
            this.numericTournamentId.TabIndex = 19;
            this.numericTournamentId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericTournamentId.ValueChanged += new System.EventHandler(this.numericTournamentId_ValueChanged);
            // 
            // labelTournamentId
            // 
            this.labelTournamentId.Location = new System.Drawing.Point(8, 272);
            this.labelTournamentId.Name = "labelTournamentId";
            this.labelTournamentId.Size = new System.Drawing.Size(100, 16);
            this.labelTournamentId.TabIndex = 18;
            this.labelTournamentId.Text = "Tournament Id";
            this.labelTournamentId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.labelTournamentId, "Tournament Id. A tournament appears in the first year of the carrer only if its i" +
                    "d is lower the 95");
            // 
            // numericSubstitutes
            // 
            this.numericSubstitutes.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.numericSubstitutes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numericSubstitutes.Location = new System.Drawing.Point(88, 368);
            this.numericSubstitutes.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numericSubstitutes.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericSubstitutes.Name = "numericSubstitutes";
            this.numericSubstitutes.Size = new System.Drawing.Size(112, 20);
            this.numericSubstitutes.TabIndex = 17;
            this.numericSubstitutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericSubstitutes.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericSubstitutes.ValueChanged += new System.EventHandler(this.numericSubstitutes_ValueChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 368);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 16;
            this.label2.Text = "Subsitutes";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.label2, "Men on the bench");
            // 
            // numericYellows
            // 
            this.numericYellows.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.numericYellows.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numericYellows.Location = new System.Drawing.Point(88, 344);
            this.numericYellows.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericYellows.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericYellows.Name = "numericYellows";
            this.numericYellows.Size = new System.Drawing.Size(112, 20);
            this.numericYellows.TabIndex = 15;
            this.numericYellows.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericYellows.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericYellows.ValueChanged += new System.EventHandler(this.numericYellows_ValueChanged);
            // 
            // labelYellows
            // 
            this.labelYellows.Location = new System.Drawing.Point(8, 344);
            this.labelYellows.Name = "labelYellows";
            this.labelYellows.Size = new System.Drawing.Size(100, 16);
            this.labelYellows.TabIndex = 14;
            this.labelYellows.Text = "Yellows";
            this.labelYellows.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.labelYellows, "Yellows to be disqualified");
            // 
            // checkIsLeague
            // 
            this.checkIsLeague.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkIsLeague.Location = new System.Drawing.Point(8, 416);
            this.checkIsLeague.Name = "checkIsLeague";
            this.checkIsLeague.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkIsLeague.Size = new System.Drawing.Size(176, 16);
            this.checkIsLeague.TabIndex = 5;
            this.checkIsLeague.Text = "Is a League";
            this.checkIsLeague.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.checkIsLeague, "Check if this tournament is a league");
            this.checkIsLeague.CheckedChanged += new System.EventHandler(this.checkIsLeague_CheckedChanged);
            // 
            // checkIsPlayoff
            // 
            this.checkIsPlayoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkIsPlayoff.Location = new System.Drawing.Point(8, 432);
            this.checkIsPlayoff.Name = "checkIsPlayoff";
            this.checkIsPlayoff.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkIsPlayoff.Size = new System.Drawing.Size(176, 16);
            this.checkIsPlayoff.TabIndex = 6;
            this.checkIsPlayoff.Text = "Is a Playoff";
            this.checkIsPlayoff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.checkIsPlayoff, "Check if this tournament is a playoff");
            this.checkIsPlayoff.CheckedChanged += new System.EventHandler(this.checkIsPlayoff_CheckedChanged);
            // 
            // checkPrevYear
            // 
            this.checkPrevYear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkPrevYear.Location = new System.Drawing.Point(8, 448);
            this.checkPrevYear.Name = "checkPrevYear";
            this.checkPrevYear.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkPrevYear.Size = new System.Drawing.Size(176, 16);
            this.checkPrevYear.TabIndex = 7;
            this.checkPrevYear.Text = "Qualify from Previous Year";
            this.checkPrevYear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.checkPrevYear, "Check if the access to this tournament depends from the results of the previous y" +
                    "ear");
            this.checkPrevYear.CheckedChanged += new System.EventHandler(this.checkPrevYear_CheckedChanged);
            // 
            // checkAppearsTournament
            // 
            this.checkAppearsTournament.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkAppearsTournament.Location = new System.Drawing.Point(8, 464);
            this.checkAppearsTournament.Name = "checkAppearsTournament";
            this.checkAppearsTournament.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkAppearsTournament.Size = new System.Drawing.Size(176, 16);
            this.checkAppearsTournament.TabIndex = 8;
            this.checkAppearsTournament.Text = "Appears in Tournam. Mode";
            this.checkAppearsTournament.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.checkAppearsTournament, "Check if this tournament appears in Tournament Mode");
            this.checkAppearsTournament.CheckedChanged += new System.EventHandler(this.checkAppearsTournament_CheckedChanged);
            // 
            // buttonRemoveStage
            // 
            this.buttonRemoveStage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonRemoveStage.BackgroundImage")));
            this.buttonRemoveStage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRemoveStage.Location = new System.Drawing.Point(176, 504);
            this.buttonRemoveStage.Name = "buttonRemoveStage";
            this.buttonRemoveStage.Size = new System.Drawing.Size(24, 21);
            this.buttonRemoveStage.TabIndex = 12;
            this.toolTip.SetToolTip(this.buttonRemoveStage, "Remove one stage");
            this.buttonRemoveStage.Click += new System.EventHandler(this.buttonRemoveStage_Click);
            // 
            // buttonAddStage
            // 
            this.buttonAddStage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAddStage.BackgroundImage")));
            this.buttonAddStage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonAddStage.Location = new System.Drawing.Point(152, 504);
            this.buttonAddStage.Name = "buttonAddStage";
            this.buttonAddStage.Size = new System.Drawing.Size(24, 21);
            this.buttonAddStage.TabIndex = 11;
            this.toolTip.SetToolTip(this.buttonAddStage, "Add one stage");
            this.buttonAddStage.Click += new System.EventHandler(this.buttonAddStage_Click);
            // 
            // textNStages
            // 
            this.textNStages.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.textNStages.Cursor = System.Windows.Forms.Cursors.No;
            this.textNStages.Location = new System.Drawing.Point(104, 504);
            this.textNStages.Name = "textNStages";
            this.textNStages.ReadOnly = true;
            this.textNStages.Size = new System.Drawing.Size(40, 20);
            this.textNStages.TabIndex = 10;
            this.textNStages.Text = "";
            this.textNStages.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 504);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Num. of Stages";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.label1, "Number of Stages in this tournament");
            // 
            // treeTurns
            // 
            this.treeTurns.Cursor = System.Windows.Forms.Cursors.Hand;
            this.treeTurns.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeTurns.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.treeTurns.ImageIndex = -1;
            this.treeTurns.Location = new System.Drawing.Point(0, 37);
            this.treeTurns.Name = "treeTurns";
            this.treeTurns.SelectedImageIndex = -1;
            this.treeTurns.Size = new System.Drawing.Size(204, 227);
            this.treeTurns.TabIndex = 2;
            this.toolTip.SetToolTip(this.treeTurns, "Show the structure of the tournament. Select a stage or a group to edit.");
            this.treeTurns.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeTurns_AfterSelect);
            // 
            // numericAsset
            // 
            this.numericAsset.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.numericAsset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numericAsset.Location = new System.Drawing.Point(88, 320);
            this.numericAsset.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericAsset.Name = "numericAsset";
            this.numericAsset.Size = new System.Drawing.Size(112, 20);
            this.numericAsset.TabIndex = 4;
            this.numericAsset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericAsset.ValueChanged += new System.EventHandler(this.numericAsset_ValueChanged);
            // 
            // comboCountry
            // 
            this.comboCountry.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.comboCountry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCountry.Items.AddRange(new object[] {
            "Austria",
            "Belgium",
            "Brasil",
            "Denmark",
            "England",
            "France",
            "Germany",
            "Holland",
            "Italy",
            "Korea",
            "Mexico",
            "Norway",
            "Poland",
            "Portugal",
            "Rest Of World",
            "Scotland",
            "Spain",
            "Sweden",
            "Switzerland",
            "Undefined",
            "United States"});
            this.comboCountry.Location = new System.Drawing.Point(88, 296);
            this.comboCountry.Name = "comboCountry";
            this.comboCountry.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboCountry.Size = new System.Drawing.Size(112, 21);
            this.comboCountry.Sorted = true;
            this.comboCountry.TabIndex = 3;
            this.comboCountry.SelectedIndexChanged += new System.EventHandler(this.comboCountry_SelectedIndexChanged);
            // 
            // checkAppearsCareer
            // 
            this.checkAppearsCareer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkAppearsCareer.Location = new System.Drawing.Point(8, 480);
            this.checkAppearsCareer.Name = "checkAppearsCareer";
            this.checkAppearsCareer.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkAppearsCareer.Size = new System.Drawing.Size(176, 16);
            this.checkAppearsCareer.TabIndex = 9;
            this.checkAppearsCareer.Text = "Appears in Career Mode";
            this.checkAppearsCareer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.checkAppearsCareer, "Check if this tournament appears in Career Mode");
            this.checkAppearsCareer.CheckedChanged += new System.EventHandler(this.checkAppearsCareer_CheckedChanged);
            // 
            // labelCountry
            // 
            this.labelCountry.Location = new System.Drawing.Point(8, 296);
            this.labelCountry.Name = "labelCountry";
            this.labelCountry.Size = new System.Drawing.Size(100, 16);
            this.labelCountry.TabIndex = 0;
            this.labelCountry.Text = "Country";
            this.labelCountry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.labelCountry, "The country of this tournament (should be one of the countries recognized by Fifa" +
                    ")");
            // 
            // labelAsset
            // 
            this.labelAsset.Location = new System.Drawing.Point(8, 320);
            this.labelAsset.Name = "labelAsset";
            this.labelAsset.Size = new System.Drawing.Size(100, 16);
            this.labelAsset.TabIndex = 0;
            this.labelAsset.Text = "Asset";
            this.labelAsset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.labelAsset, "A number identifying graphics and strings associated with this tournament");
            // 
            // comboTournament
            // 
            this.comboTournament.ContextMenu = contextTournament;
            this.comboTournament.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboTournament.Dock = DockStyle.Top;
            this.comboTournament.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboTournament.Location = new System.Drawing.Point(0, 16);
            this.comboTournament.Name = "comboTournament";
            this.comboTournament.Size = new System.Drawing.Size(204, 21);
            this.comboTournament.TabIndex = 1;
            this.toolTip.SetToolTip(this.comboTournament, "Select the Tournament you want to edit. Right click to open a pop-up menu.");
            this.comboTournament.SelectedIndexChanged += new EventHandler(this.comboTournament_SelectedIndexChanged);
            // 
            // contextTournament
            // 
            contextTournament.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            menuRenameTournament,
            menuAddTournament,
            menuWizardTournament,
            menuRemoveTeam});
            // 
            // menuRenameTournament
            // 
            menuRenameTournament.Index = 0;
            menuRenameTournament.Text = "Rename Tournament";
            menuRenameTournament.Click += new EventHandler(this.menuRenameTournament_Click);
            // 
            // menuAddTournament
            // 
            menuAddTournament.Index = 1;
            menuAddTournament.Text = "Add New Tournament";
            menuAddTournament.Click += new EventHandler(this.menuAddTournament_Click);
            // 
            // menuWizardTournament
            // 
            menuWizardTournament.Index = 2;
            menuWizardTournament.Text = "New Tournament Wizard";
            menuWizardTournament.Click += new EventHandler(this.menuWizardTournament_Click);
            // 
            // menuRemoveTeam
            // 
            menuRemoveTeam.Index = 3;
            menuRemoveTeam.Text = "Remove Tournament";
            menuRemoveTeam.Click += new EventHandler(this.menuRemoveTeam_Click);
            // 
            // groupRegion
            // 
            groupRegion.Controls.Add(comboRegion);
            groupRegion.Controls.Add(listRegion);
            groupRegion.Dock = DockStyle.Bottom;
            groupRegion.Location = new System.Drawing.Point(0, 527);
            groupRegion.Name = "groupRegion";
            groupRegion.Size = new System.Drawing.Size(204, 152);
            groupRegion.TabIndex = 13;
            groupRegion.TabStop = false;
            groupRegion.Text = "Regions";
            // 
            // comboRegion
            // 
            comboRegion.Cursor = System.Windows.Forms.Cursors.Hand;
            comboRegion.Dock = DockStyle.Bottom;
            comboRegion.DropDownStyle = ComboBoxStyle.DropDownList;
            comboRegion.Location = new System.Drawing.Point(3, 20);
            comboRegion.Name = "comboRegion";
            comboRegion.Size = new System.Drawing.Size(198, 21);
            comboRegion.TabIndex = 0;
            this.toolTip.SetToolTip(comboRegion, "Select a region");
            comboRegion.SelectedIndexChanged += new System.EventHandler(this.comboRegion_SelectedIndexChanged);
            // 
            // listRegion
            // 
            listRegion.ContextMenu = contextRegion;
            listRegion.Dock = DockStyle.Bottom;
            listRegion.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            listRegion.Location = new System.Drawing.Point(3, 41);
            listRegion.Name = "listRegion";
            listRegion.Size = new System.Drawing.Size(198, 108);
            listRegion.TabIndex = 1;
            this.toolTip.SetToolTip(listRegion, "List of the tournaments for this region. Right click to open a pop-up menu.");
            // 
            // contextRegion
            // 
            contextRegion.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            menuAddRegionTrm,
            menuRemoveRegionTrm});
            // 
            // menuAddRegionTrm
            // 
            menuAddRegionTrm.Index = 0;
            menuAddRegionTrm.Text = "Add Tournament";
            menuAddRegionTrm.Click += new EventHandler(this.menuAddRegionTrm_Click);
            // 
            // menuRemoveRegionTrm
            // 
            menuRemoveRegionTrm.Index = 1;
            menuRemoveRegionTrm.Text = "Remove Tournament";
            menuRemoveRegionTrm.Click += new EventHandler(this.menuRemoveRegionTrm_Click);
            // 
            // labelTournament
            // 
            labelTournament.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            labelTournament.BorderStyle = BorderStyle.Fixed3D;
            labelTournament.Dock = DockStyle.Top;
            labelTournament.Location = new System.Drawing.Point(0, 0);
            labelTournament.Name = "labelTournament";
            labelTournament.Size = new System.Drawing.Size(204, 16);
            labelTournament.TabIndex = 0;
            labelTournament.Text = "Tournament";
            labelTournament.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitterVert
            // 
            splitterVert.Location = new System.Drawing.Point(208, 0);
            splitterVert.Name = "splitterVert";
            splitterVert.Size = new System.Drawing.Size(3, 683);
            splitterVert.TabIndex = 1;
            splitterVert.TabStop = false;
            // 
            // panelTurn
            // 
            panelTurn.AutoScroll = true;
            panelTurn.BorderStyle = BorderStyle.Fixed3D;
            panelTurn.Controls.Add(textNGroups);
            panelTurn.Controls.Add(checkAwayGoalRule);
            panelTurn.Controls.Add(buttonGroupRemove);
            panelTurn.Controls.Add(buttonGroupAdd);
            panelTurn.Controls.Add(groupDay);
            panelTurn.Controls.Add(groupEndDate);
            panelTurn.Controls.Add(groupStartDate);
            panelTurn.Controls.Add(labelNGroups);
            panelTurn.Controls.Add(numericNGames);
            panelTurn.Controls.Add(labelNGames);
            panelTurn.Controls.Add(labelStage);
            panelTurn.Controls.Add(buttonRandomize);
            panelTurn.Dock = DockStyle.Top;
            panelTurn.Location = new System.Drawing.Point(211, 0);
            panelTurn.Name = "panelTurn";
            panelTurn.Size = new System.Drawing.Size(589, 152);
            panelTurn.TabIndex = 2;
            // 
            // textNGroups
            // 
            this.textNGroups.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.textNGroups.Cursor = System.Windows.Forms.Cursors.No;
            this.textNGroups.Location = new System.Drawing.Point(96, 16);
            this.textNGroups.Name = "textNGroups";
            this.textNGroups.ReadOnly = true;
            this.textNGroups.Size = new System.Drawing.Size(64, 20);
            this.textNGroups.TabIndex = 0;
            this.textNGroups.Text = "";
            this.textNGroups.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // checkAwayGoalRule
            // 
            this.checkAwayGoalRule.Location = new System.Drawing.Point(408, 16);
            this.checkAwayGoalRule.Name = "checkAwayGoalRule";
            this.checkAwayGoalRule.TabIndex = 21;
            this.checkAwayGoalRule.Text = "Away goal rule";
            this.checkAwayGoalRule.CheckedChanged += new System.EventHandler(this.checkAwayGoalRule_CheckedChanged);
            // 
            // buttonGroupRemove
            // 
            this.buttonGroupRemove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonGroupRemove.BackgroundImage")));
            this.buttonGroupRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonGroupRemove.Location = new System.Drawing.Point(192, 16);
            this.buttonGroupRemove.Name = "buttonGroupRemove";
            this.buttonGroupRemove.Size = new System.Drawing.Size(22, 21);
            this.buttonGroupRemove.TabIndex = 16;
            this.toolTip.SetToolTip(this.buttonGroupRemove, "Remove one group");
            this.buttonGroupRemove.Click += new System.EventHandler(this.buttonGroupRemove_Click);
            // 
            // buttonGroupAdd
            // 
            this.buttonGroupAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonGroupAdd.BackgroundImage")));
            this.buttonGroupAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonGroupAdd.Location = new System.Drawing.Point(168, 16);
            this.buttonGroupAdd.Name = "buttonGroupAdd";
            this.buttonGroupAdd.Size = new System.Drawing.Size(22, 21);
            this.buttonGroupAdd.TabIndex = 15;
            this.toolTip.SetToolTip(this.buttonGroupAdd, "Add one group");
            this.buttonGroupAdd.Click += new System.EventHandler(this.buttonGroupAdd_Click);
            // 
            // groupDay
            // 
            groupDay.Controls.Add(domainSun);
            groupDay.Controls.Add(labelSun);
            groupDay.Controls.Add(domainSat);
            groupDay.Controls.Add(labelSat);
            groupDay.Controls.Add(domainFri);
            groupDay.Controls.Add(labelFri);
            groupDay.Controls.Add(domainThu);
            groupDay.Controls.Add(labelThu);
            groupDay.Controls.Add(domainWed);
            groupDay.Controls.Add(labelWed);
            groupDay.Controls.Add(domainTue);
            groupDay.Controls.Add(labelTue);
            groupDay.Controls.Add(domainMon);
            groupDay.Controls.Add(labelMon);
            groupDay.Location = new System.Drawing.Point(8, 88);
            groupDay.Name = "groupDay";
            groupDay.Size = new System.Drawing.Size(576, 56);
            groupDay.TabIndex = 19;
            groupDay.TabStop = false;
            groupDay.Text = "Play On";
            this.toolTip.SetToolTip(groupDay, "Select in which days to play");
            // 
            // domainSun
            // 
            this.domainSun.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.domainSun.Cursor = System.Windows.Forms.Cursors.Hand;
            this.domainSun.Items.Add(" Never");
            this.domainSun.Items.Add(" 10%");
            this.domainSun.Items.Add(" 25%");
            this.domainSun.Items.Add(" 40%");
            this.domainSun.Items.Add(" 60%");
            this.domainSun.Items.Add(" 75%");
            this.domainSun.Items.Add(" 90%");
            this.domainSun.Items.Add(" Always");
            this.domainSun.Location = new System.Drawing.Point(496, 32);
            this.domainSun.Name = "domainSun";
            this.domainSun.ReadOnly = true;
            this.domainSun.Size = new System.Drawing.Size(72, 20);
            this.domainSun.TabIndex = 6;
            this.domainSun.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.domainSun.Wrap = true;
            this.domainSun.SelectedItemChanged += new System.EventHandler(this.domainSun_SelectedItemChanged);
            // 
            // labelSun
            // 
            this.labelSun.Location = new System.Drawing.Point(480, 16);
            this.labelSun.Name = "labelSun";
            this.labelSun.Size = new System.Drawing.Size(80, 16);
            this.labelSun.TabIndex = 0;
            this.labelSun.Text = "Sun";
            this.labelSun.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // domainSat
            // 
            this.domainSat.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.domainSat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.domainSat.Items.Add(" Never");
            this.domainSat.Items.Add(" 10%");
            this.domainSat.Items.Add(" 25%");
            this.domainSat.Items.Add(" 40%");
            this.domainSat.Items.Add(" 60%");
            this.domainSat.Items.Add(" 75%");
            this.domainSat.Items.Add(" 90%");
            this.domainSat.Items.Add(" Always");
            this.domainSat.Location = new System.Drawing.Point(416, 32);
            this.domainSat.Name = "domainSat";
            this.domainSat.ReadOnly = true;
            this.domainSat.Size = new System.Drawing.Size(72, 20);
            this.domainSat.TabIndex = 5;
            this.domainSat.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.domainSat.Wrap = true;
            this.domainSat.SelectedItemChanged += new System.EventHandler(this.domainSat_SelectedItemChanged);
            // 
            // labelSat
            // 
            this.labelSat.Location = new System.Drawing.Point(408, 16);
            this.labelSat.Name = "labelSat";
            this.labelSat.Size = new System.Drawing.Size(80, 16);
            this.labelSat.TabIndex = 0;
            this.labelSat.Text = "Sat";
            this.labelSat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // domainFri
            // 
            this.domainFri.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.domainFri.Cursor = System.Windows.Forms.Cursors.Hand;
            this.domainFri.Items.Add(" Never");
            this.domainFri.Items.Add(" 10%");
            this.domainFri.Items.Add(" 25%");
            this.domainFri.Items.Add(" 40%");
            this.domainFri.Items.Add(" 60%");
            this.domainFri.Items.Add(" 75%");
            this.domainFri.Items.Add(" 90%");
            this.domainFri.Items.Add(" Always");
            this.domainFri.Location = new System.Drawing.Point(336, 32);
            this.domainFri.Name = "domainFri";
            this.domainFri.ReadOnly = true;
            this.domainFri.Size = new System.Drawing.Size(72, 20);
            this.domainFri.TabIndex = 4;
            this.domainFri.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.domainFri.Wrap = true;
            this.domainFri.SelectedItemChanged += new System.EventHandler(this.domainFri_SelectedItemChanged);
            // 
            // labelFri
            // 
            this.labelFri.Location = new System.Drawing.Point(336, 16);
            this.labelFri.Name = "labelFri";
            this.labelFri.Size = new System.Drawing.Size(80, 16);
            this.labelFri.TabIndex = 0;
            this.labelFri.Text = "Fri";
            this.labelFri.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // domainThu
            // 
            this.domainThu.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.domainThu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.domainThu.Items.Add(" Never");
            this.domainThu.Items.Add(" 10%");
            this.domainThu.Items.Add(" 25%");
            this.domainThu.Items.Add(" 40%");
            this.domainThu.Items.Add(" 60%");
            this.domainThu.Items.Add(" 75%");
            this.domainThu.Items.Add(" 90%");
            this.domainThu.Items.Add(" Always");
            this.domainThu.Location = new System.Drawing.Point(256, 32);
            this.domainThu.Name = "domainThu";
            this.domainThu.ReadOnly = true;
            this.domainThu.Size = new System.Drawing.Size(72, 20);
            this.domainThu.TabIndex = 3;
            this.domainThu.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.domainThu.Wrap = true;
            this.domainThu.SelectedItemChanged += new System.EventHandler(this.domainThu_SelectedItemChanged);
            // 
            // labelThu
            // 
            this.labelThu.Location = new System.Drawing.Point(256, 16);
            this.labelThu.Name = "labelThu";
            this.labelThu.Size = new System.Drawing.Size(80, 16);
            this.labelThu.TabIndex = 0;
            this.labelThu.Text = "Thu";
            this.labelThu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // domainWed
            // 
            this.domainWed.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.domainWed.Cursor = System.Windows.Forms.Cursors.Hand;
            this.domainWed.Items.Add(" Never");
            this.domainWed.Items.Add(" 10%");
            this.domainWed.Items.Add(" 25%");
            this.domainWed.Items.Add(" 40%");
            this.domainWed.Items.Add(" 60%");
            this.domainWed.Items.Add(" 75%");
            this.domainWed.Items.Add(" 90%");
            this.domainWed.Items.Add(" Always");
            this.domainWed.Location = new System.Drawing.Point(176, 32);
            this.domainWed.Name = "domainWed";
            this.domainWed.ReadOnly = true;
            this.domainWed.Size = new System.Drawing.Size(72, 20);
            this.domainWed.TabIndex = 2;
            this.domainWed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.domainWed.Wrap = true;
            this.domainWed.SelectedItemChanged += new System.EventHandler(this.domainWed_SelectedItemChanged);
            // 
            // labelWed
            // 
            this.labelWed.Location = new System.Drawing.Point(176, 16);
            this.labelWed.Name = "labelWed";
            this.labelWed.Size = new System.Drawing.Size(80, 16);
            this.labelWed.TabIndex = 0;
            this.labelWed.Text = "Wed";
            this.labelWed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // domainTue
            // 
            this.domainTue.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.domainTue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.domainTue.Items.Add(" Never");
            this.domainTue.Items.Add(" 10%");
            this.domainTue.Items.Add(" 25%");
            this.domainTue.Items.Add(" 40%");
            this.domainTue.Items.Add(" 60%");
            this.domainTue.Items.Add(" 75%");
            this.domainTue.Items.Add(" 90%");
            this.domainTue.Items.Add(" Always");
            this.domainTue.Location = new System.Drawing.Point(96, 32);
            this.domainTue.Name = "domainTue";
            this.domainTue.ReadOnly = true;
            this.domainTue.Size = new System.Drawing.Size(72, 20);
            this.domainTue.TabIndex = 1;
            this.domainTue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.domainTue.Wrap = true;
            this.domainTue.SelectedItemChanged += new System.EventHandler(this.domainTue_SelectedItemChanged);
            // 
            // labelTue
            // 
            this.labelTue.Location = new System.Drawing.Point(88, 16);
            this.labelTue.Name = "labelTue";
            this.labelTue.Size = new System.Drawing.Size(80, 16);
            this.labelTue.TabIndex = 0;
            this.labelTue.Text = "Tue";
            this.labelTue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // domainMon
            // 
            this.domainMon.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.domainMon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.domainMon.Items.Add(" Never");
            this.domainMon.Items.Add(" 10%");
            this.domainMon.Items.Add(" 25%");
            this.domainMon.Items.Add(" 40%");
            this.domainMon.Items.Add(" 60%");
            this.domainMon.Items.Add(" 75%");
            this.domainMon.Items.Add(" 90%");
            this.domainMon.Items.Add(" Always");
            this.domainMon.Location = new System.Drawing.Point(8, 32);
            this.domainMon.Name = "domainMon";
            this.domainMon.ReadOnly = true;
            this.domainMon.Size = new System.Drawing.Size(80, 20);
            this.domainMon.TabIndex = 0;
            this.domainMon.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.domainMon.Wrap = true;
            this.domainMon.SelectedItemChanged += new System.EventHandler(this.domainMon_SelectedItemChanged);
            // 
            // labelMon
            // 
            this.labelMon.Location = new System.Drawing.Point(8, 16);
            this.labelMon.Name = "labelMon";
            this.labelMon.Size = new System.Drawing.Size(72, 16);
            this.labelMon.TabIndex = 0;
            this.labelMon.Text = "Mon";
            this.labelMon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupEndDate
            // 
            groupEndDate.Controls.Add(domainEndMonth);
            groupEndDate.Controls.Add(domainEndWeek);
            groupEndDate.Controls.Add(domainEndYear);
            groupEndDate.Location = new System.Drawing.Point(304, 40);
            groupEndDate.Name = "groupEndDate";
            groupEndDate.Size = new System.Drawing.Size(280, 48);
            groupEndDate.TabIndex = 18;
            groupEndDate.TabStop = false;
            groupEndDate.Text = "Closing Date";
            this.toolTip.SetToolTip(groupEndDate, "Choose the closing date for this stage");
            // 
            // domainEndMonth
            // 
            this.domainEndMonth.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.domainEndMonth.Cursor = System.Windows.Forms.Cursors.Hand;
            this.domainEndMonth.Items.Add("January");
            this.domainEndMonth.Items.Add("February");
            this.domainEndMonth.Items.Add("March");
            this.domainEndMonth.Items.Add("April");
            this.domainEndMonth.Items.Add("May");
            this.domainEndMonth.Items.Add("June");
            this.domainEndMonth.Items.Add("July");
            this.domainEndMonth.Items.Add("August");
            this.domainEndMonth.Items.Add("September");
            this.domainEndMonth.Items.Add("October");
            this.domainEndMonth.Items.Add("November");
            this.domainEndMonth.Items.Add("December");
            this.domainEndMonth.Location = new System.Drawing.Point(192, 16);
            this.domainEndMonth.Name = "domainEndMonth";
            this.domainEndMonth.ReadOnly = true;
            this.domainEndMonth.Size = new System.Drawing.Size(80, 20);
            this.domainEndMonth.TabIndex = 2;
            this.domainEndMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.domainEndMonth.Wrap = true;
            this.domainEndMonth.SelectedItemChanged += new System.EventHandler(this.domainEndMonth_SelectedItemChanged);
            // 
            // domainEndWeek
            // 
            this.domainEndWeek.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.domainEndWeek.Cursor = System.Windows.Forms.Cursors.Hand;
            this.domainEndWeek.Items.Add("1st week of");
            this.domainEndWeek.Items.Add("2nd week of");
            this.domainEndWeek.Items.Add("3rd week of");
            this.domainEndWeek.Items.Add("4th week of");
            this.domainEndWeek.Location = new System.Drawing.Point(96, 16);
            this.domainEndWeek.Name = "domainEndWeek";
            this.domainEndWeek.ReadOnly = true;
            this.domainEndWeek.Size = new System.Drawing.Size(88, 20);
            this.domainEndWeek.TabIndex = 1;
            this.domainEndWeek.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.domainEndWeek.Wrap = true;
            this.domainEndWeek.SelectedItemChanged += new System.EventHandler(this.domainEndWeek_SelectedItemChanged);
            // 
            // domainEndYear
            // 
            this.domainEndYear.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.domainEndYear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.domainEndYear.Items.Add("This year");
            this.domainEndYear.Items.Add("Next year");
            this.domainEndYear.Location = new System.Drawing.Point(8, 16);
            this.domainEndYear.Name = "domainEndYear";
            this.domainEndYear.ReadOnly = true;
            this.domainEndYear.Size = new System.Drawing.Size(80, 20);
            this.domainEndYear.TabIndex = 0;
            this.domainEndYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.domainEndYear.Wrap = true;
            this.domainEndYear.SelectedItemChanged += new System.EventHandler(this.domainEndYear_SelectedItemChanged);
            // 
            // groupStartDate
            // 
            groupStartDate.Controls.Add(domainStartMonth);
            groupStartDate.Controls.Add(domainStartWeek);
            groupStartDate.Controls.Add(domainStartYear);
            groupStartDate.Location = new System.Drawing.Point(8, 40);
            groupStartDate.Name = "groupStartDate";
            groupStartDate.Size = new System.Drawing.Size(280, 48);
            groupStartDate.TabIndex = 17;
            groupStartDate.TabStop = false;
            groupStartDate.Text = "Starting Date";
            this.toolTip.SetToolTip(groupStartDate, "Choose the starting date for this stage");
            // 
            // domainStartMonth
            // 
            this.domainStartMonth.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.domainStartMonth.Cursor = System.Windows.Forms.Cursors.Hand;
            this.domainStartMonth.Items.Add("January");
            this.domainStartMonth.Items.Add("February");
            this.domainStartMonth.Items.Add("March");
            this.domainStartMonth.Items.Add("April");
            this.domainStartMonth.Items.Add("May");
            this.domainStartMonth.Items.Add("June");
            this.domainStartMonth.Items.Add("July");
            this.domainStartMonth.Items.Add("August");
            this.domainStartMonth.Items.Add("September");
            this.domainStartMonth.Items.Add("October");
            this.domainStartMonth.Items.Add("November");
            this.domainStartMonth.Items.Add("December");
            this.domainStartMonth.Location = new System.Drawing.Point(192, 16);
            this.domainStartMonth.Name = "domainStartMonth";
            this.domainStartMonth.ReadOnly = true;
            this.domainStartMonth.Size = new System.Drawing.Size(80, 20);
            this.domainStartMonth.TabIndex = 2;
            this.domainStartMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.domainStartMonth.Wrap = true;
            this.domainStartMonth.SelectedItemChanged += new System.EventHandler(this.domainStartMonth_SelectedItemChanged);
            // 
            // domainStartWeek
            // 
            this.domainStartWeek.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.domainStartWeek.Cursor = System.Windows.Forms.Cursors.Hand;
            this.domainStartWeek.Items.Add("1st week of");
            this.domainStartWeek.Items.Add("2nd week of");
            this.domainStartWeek.Items.Add("3rd week of");
            this.domainStartWeek.Items.Add("4th week of");
            this.domainStartWeek.Location = new System.Drawing.Point(96, 16);
            this.domainStartWeek.Name = "domainStartWeek";
            this.domainStartWeek.ReadOnly = true;
            this.domainStartWeek.Size = new System.Drawing.Size(88, 20);
            this.domainStartWeek.TabIndex = 1;
            this.domainStartWeek.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.domainStartWeek.Wrap = true;
            this.domainStartWeek.SelectedItemChanged += new System.EventHandler(this.domainStartWeek_SelectedItemChanged);
            // 
            // domainStartYear
            // 
            this.domainStartYear.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.domainStartYear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.domainStartYear.Items.Add("This year");
            this.domainStartYear.Items.Add("Next year");
            this.domainStartYear.Location = new System.Drawing.Point(8, 16);
            this.domainStartYear.Name = "domainStartYear";
            this.domainStartYear.ReadOnly = true;
            this.domainStartYear.Size = new System.Drawing.Size(80, 20);
            this.domainStartYear.TabIndex = 0;
            this.domainStartYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.domainStartYear.Wrap = true;
            this.domainStartYear.SelectedItemChanged += new System.EventHandler(this.domainStartYear_SelectedItemChanged);
            // 
            // labelNGroups
            // 
            this.labelNGroups.Location = new System.Drawing.Point(8, 16);
            this.labelNGroups.Name = "labelNGroups";
            this.labelNGroups.Size = new System.Drawing.Size(104, 16);
            this.labelNGroups.TabIndex = 0;
            this.labelNGroups.Text = "Num. of Groups";
            this.labelNGroups.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.labelNGroups, "Number of groups (or games) in this stage");
            // 
            // numericNGames
            // 
            this.numericNGames.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.numericNGames.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numericNGames.Location = new System.Drawing.Point(328, 16);
            this.numericNGames.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericNGames.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericNGames.Name = "numericNGames";
            this.numericNGames.Size = new System.Drawing.Size(72, 20);
            this.numericNGames.TabIndex = 14;
            this.numericNGames.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericNGames.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericNGames.ValueChanged += new System.EventHandler(this.numericNGames_ValueChanged);
            // 
            // labelNGames
            // 
            this.labelNGames.Location = new System.Drawing.Point(232, 16);
            this.labelNGames.Name = "labelNGames";
            this.labelNGames.Size = new System.Drawing.Size(96, 16);
            this.labelNGames.TabIndex = 0;
            this.labelNGames.Text = "Games per Team";
            this.labelNGames.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.labelNGames, "Number of games played againts each team in this stage");
            // 
            // labelStage
            // 
            labelStage.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            labelStage.BorderStyle = BorderStyle.Fixed3D;
            labelStage.Dock = DockStyle.Top;
            labelStage.Location = new System.Drawing.Point(0, 0);
            labelStage.Name = "labelStage";
            labelStage.Size = new System.Drawing.Size(585, 16);
            labelStage.TabIndex = 0;
            labelStage.Text = "Stage";
            labelStage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonRandomize
            // 
            this.buttonRandomize.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.buttonRandomize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRandomize.Location = new System.Drawing.Point(512, 16);
            this.buttonRandomize.Name = "buttonRandomize";
            this.buttonRandomize.Size = new System.Drawing.Size(72, 24);
            this.buttonRandomize.TabIndex = 20;
            this.buttonRandomize.Text = "Randomize";
            this.toolTip.SetToolTip(this.buttonRandomize, "Click to rndomize this stage (Using the same teams)");
            this.buttonRandomize.Click += new System.EventHandler(this.buttonRandomize_Click);
            // 
            // splitterHor
            // 
            splitterHor.Dock = DockStyle.Top;
            splitterHor.Location = new System.Drawing.Point(211, 152);
            splitterHor.Name = "splitterHor";
            splitterHor.Size = new System.Drawing.Size(589, 8);
            splitterHor.TabIndex = 3;
            splitterHor.TabStop = false;
            // 
            // panelGroup
            // 
            panelGroup.AutoScroll = true;
            panelGroup.BackColor = System.Drawing.SystemColors.Control;
            panelGroup.BorderStyle = BorderStyle.Fixed3D;
            panelGroup.Controls.Add(buttonTeamRemove);
            panelGroup.Controls.Add(buttonTeamAdd);
            panelGroup.Controls.Add(textNTeams);
            panelGroup.Controls.Add(labelNTeams);
            panelGroup.Controls.Add(labelGroup);
            panelGroup.Dock = DockStyle.Fill;
            panelGroup.Location = new System.Drawing.Point(211, 160);
            panelGroup.Name = "panelGroup";
            panelGroup.Size = new System.Drawing.Size(589, 523);
            panelGroup.TabIndex = 4;
            // 
            // buttonTeamRemove
            // 
            this.buttonTeamRemove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonTeamRemove.BackgroundImage")));
            this.buttonTeamRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonTeamRemove.Location = new System.Drawing.Point(192, 16);
            this.buttonTeamRemove.Name = "buttonTeamRemove";
            this.buttonTeamRemove.Size = new System.Drawing.Size(22, 21);
            this.buttonTeamRemove.TabIndex = 21;
            this.toolTip.SetToolTip(this.buttonTeamRemove, "Remove one team");
            this.buttonTeamRemove.Click += new System.EventHandler(this.buttonTeamRemove_Click);
            // 
            // buttonTeamAdd
            // 
            this.buttonTeamAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonTeamAdd.BackgroundImage")));
            this.buttonTeamAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonTeamAdd.Location = new System.Drawing.Point(168, 16);
            this.buttonTeamAdd.Name = "buttonTeamAdd";
            this.buttonTeamAdd.Size = new System.Drawing.Size(22, 21);
            this.buttonTeamAdd.TabIndex = 20;
            this.toolTip.SetToolTip(this.buttonTeamAdd, "Add one team");
            this.buttonTeamAdd.Click += new System.EventHandler(this.buttonTeamAdd_Click);
            // 
            // textNTeams
            // 
            this.textNTeams.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.textNTeams.Cursor = System.Windows.Forms.Cursors.No;
            this.textNTeams.Location = new System.Drawing.Point(96, 16);
            this.textNTeams.Name = "textNTeams";
            this.textNTeams.ReadOnly = true;
            this.textNTeams.Size = new System.Drawing.Size(64, 20);
            this.textNTeams.TabIndex = 0;
            this.textNTeams.Text = "";
            this.textNTeams.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelNTeams
            // 
            this.labelNTeams.Location = new System.Drawing.Point(8, 16);
            this.labelNTeams.Name = "labelNTeams";
            this.labelNTeams.Size = new System.Drawing.Size(96, 16);
            this.labelNTeams.TabIndex = 0;
            this.labelNTeams.Text = "Num. of Teams";
            this.labelNTeams.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.labelNTeams, "Select how many teams play in this group");
            // 
            // labelGroup
            // 
            labelGroup.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            labelGroup.BorderStyle = BorderStyle.Fixed3D;
            labelGroup.Dock = DockStyle.Top;
            labelGroup.Location = new System.Drawing.Point(0, 0);
            labelGroup.Name = "labelGroup";
            labelGroup.Size = new System.Drawing.Size(585, 16);
            labelGroup.TabIndex = 0;
            labelGroup.Text = "Group";
            labelGroup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TrmMasterForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(800, 683);
            this.Controls.Add(panelGroup);
            this.Controls.Add(splitterHor);
            this.Controls.Add(panelTurn);
            this.Controls.Add(splitterVert);
            this.Controls.Add(panelTournament);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = mainMenu;
            this.Name = "TrmMasterForm";
            this.Text = "Tournament Master 06";
            panelTournament.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericTournamentId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSubstitutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericYellows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAsset)).EndInit();
            groupRegion.ResumeLayout(false);
            panelTurn.ResumeLayout(false);
            groupDay.ResumeLayout(false);
            groupEndDate.ResumeLayout(false);
            groupStartDate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericNGames)).EndInit();
            panelGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Windows Forms requires the single-threaded apartment marked on Main.
            System.Windows.Forms.Application.Run (new TrmMasterForm());
        }

        /// <summary>
        /// Closes any open data first, then has a new database pair chosen. The pair is read into a
        /// fresh country list and Season, and loaded into the panels with the first tournament and
        /// the first region selected.
        /// </summary>
        private void menuOpen_Click (object sender, EventArgs e)
        {
            // The open data is closed only after Yes or No in the save dialog, as Close and Exit do.
            if (m_OpenFileFlag)
            {
                // If the save dialog is dismissed, the open files stay in place and nothing new is
                // opened.
                if (!AskAndSave()) return;
                CloseFile();
            }

            // OpenDB is false when either dialog is cancelled. Any files that were open are
            // already closed by this point, so a cancel leaves the form empty with panels and
            // menus disabled.
            if(!OpenDB()) return;

            m_FifaDbFile = new DbFile (m_FifaDbFileName);
            m_LangDbFile = new DbFile(m_LangDbFileName);

            m_CountryList = new CountryList();
            m_CountryList.ReadFromTables(m_FifaDbFile, m_LangDbFile);

            // Cleared first, so a second open does not stack a new country list on top of the old
            // one.
            comboCountry.Items.Clear();
            // Countries with nation id 0 are left out of the list.
            for (int i = 0; i < m_CountryList.m_NCountries; i++)
                if(m_CountryList.m_NationId[i] != 0)
                    comboCountry.Items.Add(m_CountryList.m_Name[i]);

            // Appended after the nation list so it is always available, even when a tournament's
            // country is not in that list.
            comboCountry.Items.Add("No Country Set");

            m_Season = new Season();
            // The season is read from the same file pair and replaces any earlier one.
            m_Season.ReadFromTables (m_FifaDbFile, m_LangDbFile);

            // Cleared for the same reason as the country list.
            comboStadium.Items.Clear();
            // "Undefined" is listed first, ahead of the stadium names read from the season.
            comboStadium.Items.Add("Undefined");
            // Stadiums follow "Undefined", so a list position is the stadium index plus one.
            // Selection goes by name through GetStadiumName and GetStadiumId, not by position.
            for(int id = 0; id < m_Season.m_Stadiums.m_Name.Length; id++)
                comboStadium.Items.Add(m_Season.m_Stadiums.m_Name[id]);

            // The open flag and the enabled state are set before the panels are filled.
            m_OpenFileFlag = true;
            EnableMenus(true);
            EnablePanels(true);
            // SeasonToPanel selects tournament 0 in the combo. Its handler makes that tournament
            // current and loads its first stage and group, and RegionToPanel then lists region 0.
            SeasonToPanel();
            RegionToPanel(0);
            // Tournament 0 is already current here, so this reload shows the same tournament
            // again.
            TournamentToPanel(m_Season.m_Tournaments[0]);
        }

        /// <summary>
        /// The menu is disabled while nothing is open, and the flag check also guards against any
        /// other call.
        /// </summary>
        private void menuSave_Click (object sender, EventArgs e)
        {
            if (m_OpenFileFlag)
                SaveFile();
        }

        /// <summary>
        /// Close can be reached only while files are open, since EnableMenus disables it otherwise.
        /// A dismissed save dialog leaves everything open.
        /// </summary>
        private void menuClose_Click (object sender, EventArgs e)
        {
            if (AskAndSave ())
                CloseFile ();
        }

        /// <summary>
        /// Returns the form to its empty state without touching the files. The season and file
        /// objects stay referenced until the next open replaces them.
        /// </summary>
        private void CloseFile ()
        {
            m_OpenFileFlag = false;
            EnableMenus(false);
            EnablePanels(false);
            // Blanking the date and day controls raises their handlers. With the checks off, those
            // handlers accept the blanks without showing date errors.
            m_CheckDateEnabled = false;
            CleanPanels();
            m_CheckDateEnabled = true;
            this.Text = "Tournament Master 06";
        }

        /// <summary>
        /// Puts the tournaments in order, rebuilds the output tables from the season, backs up both
        /// files and then overwrites them.
        /// </summary>
        private void SaveFile ()
        {
            // Sorting comes first so every table below is produced in the sorted tournament order.
            // The combo's items follow m_Tournaments by index, so they are relisted in that order.
            Tournament current = m_CurrentTournament;
            m_Season.SortTournaments();
            for (int i = 0; i < m_Season.m_NTournaments; i++)
                comboTournament.Items[i] = m_Season.m_Tournaments[i].ToString();
            // IndexOf finds the same object at its new position after the sort. When that position
            // differs, setting SelectedIndex raises the combo handler, which reloads the
            // tournament from its first stage and group.
            comboTournament.SelectedIndex = Array.IndexOf(m_Season.m_Tournaments, current);

            // Each Produce call rewrites one table of the loaded files from the season model: four
            // in the main file and one in the language file.
            m_Season.ProduceRtsgTable(m_FifaDbFile.Table[33]);
            m_Season.ProduceTeamLookupTable(m_FifaDbFile.Table[32]);
            m_Season.ProduceRegionTable(m_FifaDbFile.Table[37]);
            m_Season.ProduceFinalStadiumTable(m_FifaDbFile.Table[27]);
            m_Season.ProduceLanguageTable(m_LangDbFile.Table[0]);

            // The copies are made just before saving, so each .bak holds the file as it was on
            // disk before this save. An older .bak is overwritten.
            File.Copy(m_FifaDbFile.FileName, m_FifaDbFile.FileName + ".bak", true);
            File.Copy(m_LangDbFile.FileName, m_LangDbFile.FileName + ".bak", true);

            // Save writes to the same paths the files were opened from.
            m_FifaDbFile.Save(m_FifaDbFile.FileName);
            m_LangDbFile.Save(m_LangDbFile.FileName);
        }

        /// <summary>
        /// Yes saves and No discards, and both let the caller go on. Any other result (closing the
        /// dialog) returns false, which cancels the close or exit.
        /// </summary>
        private bool AskAndSave ()
        {
            // The dialog is disposed on every return path.
            SaveForm sForm = new SaveForm ();
            DialogResult choice = sForm.ShowDialog();
            if (choice == DialogResult.Yes)
            {
                SaveFile ();
                sForm.Dispose ();
                return true;
            }
            else if (choice == DialogResult.No)
            {
                sForm.Dispose ();
                return true;
            }
            sForm.Dispose ();
            return false;
        }

        /// <summary>
        /// With nothing open, the application exits without asking.
        /// </summary>
        private void menuExit_Click (object sender, EventArgs e)
        {
            if (m_OpenFileFlag)
            {
                if (AskAndSave ())
                    System.Windows.Forms.Application.Exit ();
            }
            else
                System.Windows.Forms.Application.Exit ();
        }

        private void menuHelpFile_Click(object sender, System.EventArgs e)
        {
            // The help file name is relative, unlike the template archives, which are located
            // through m_LaunchDir.
            Help.ShowHelp(this, "TournamentMaster.htm");
        }

        private void menuAbout_Click(object sender, System.EventArgs e)
        {
            Win32.MessageBox (0, "Release 1.0 by Selterel", "About Tournament Master 06", 0);
        }

        /// <summary>
        /// Asks for the main database and then the language database. The second dialog appears
        /// only after the first returns OK, and true comes back only when both do. Each name is
        /// stored as soon as its own dialog returns OK.
        /// </summary>
        private bool OpenDB ()
        {
            RegistryKey regKey;
            // The registry is read only on the first open. When the key is missing the install dir
            // is empty, and the dialogs start from a relative path.
            if (m_InstallDir == null)
            {
                regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\EA SPORTS\FIFA 06");
                if (regKey != null)
                {
                    // GetValue gives null for a missing value. That leaves m_InstallDir null, so
                    // the registry is read again on the next open, and a null joins into a path as
                    // an empty string.
                    m_InstallDir = (string)regKey.GetValue("Install Dir");
                    m_Region = (string)regKey.GetValue("Region");
                    regKey.Close();
                }
                else
                {
                    m_InstallDir = "";
                    m_Region = "";
                }
            }

            OpenFileDialog fdlg = new OpenFileDialog ();
            // The main database dialog starts in data\cmn\ under the install folder, and the
            // language dialog starts in its fe subfolder.
            fdlg.InitialDirectory = m_InstallDir + @"data\cmn\";
            fdlg.Filter = "db files (*.db)|*.db";
            fdlg.FilterIndex = 1;
            fdlg.Title = "Open Main Database";

            bool result = false;
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                m_FifaDbFileName = fdlg.FileName;
                OpenFileDialog fdlg2 = new OpenFileDialog ();
                fdlg2.InitialDirectory = m_InstallDir + @"data\cmn\fe";
                fdlg2.Filter = "db files (*.db)|*.db";
                fdlg2.FilterIndex = 1;
                fdlg2.Title = "Open Language Database";
                fdlg.Title = "Open Language Database";
                if (fdlg2.ShowDialog() == DialogResult.OK)
                {
                    m_LangDbFileName = fdlg2.FileName;
                    result = true;
                }
                fdlg2.Dispose ();
            }
            fdlg.Dispose ();

            if (result) return true;
            return false;
        }

        /// <summary>
        /// Blanks or resets every editing control and hides all team rows. CloseFile calls it with
        /// m_CheckDateEnabled off, because many of these assignments raise change handlers.
        /// </summary>
        private void CleanPanels()
        {
            // Clearing the items raises comboTournament_SelectedIndexChanged with index -1, which
            // the handler ignores.
            comboTournament.Items.Clear();
            comboTournament.Text = "";
            comboCountry.Text = "";

            checkAppearsCareer.Checked = false;
            checkAppearsTournament.Checked = false;

            numericAsset.Value = 0;
            checkIsLeague.Checked = false;
            checkIsPlayoff.Checked = false;
            checkPrevYear.Checked = false;
            treeTurns.Nodes.Clear();
            textNStages.Text = "";
            // 3 yellows and 5 substitutes are the same defaults AddTournament gives a new
            // tournament.
            numericYellows.Value = 3;
            numericSubstitutes.Value = 5;

            comboStadium.Text = "";

            comboRegion.Text = "";
            comboRegion.Items.Clear();
            listRegion.Items.Clear();

            labelStage.Text = "Stage";
            numericNGames.Value = 1;
            textNTeams.Text = "";
            textNGroups.Text = "";

            domainStartYear.Text = "";
            domainStartMonth.Text = "";
            domainStartWeek.Text = "";
            domainEndYear.Text = "";
            domainEndMonth.Text = "";
            domainEndWeek.Text = "";
            domainMon.Text = "";
            domainTue.Text = "";
            domainWed.Text = "";
            domainThu.Text = "";
            domainFri.Text = "";
            domainSat.Text = "";
            domainSun.Text = "";
            checkAwayGoalRule.Checked = false;

            // All 32 rows are hidden. GroupToPanel makes rows visible again for the next group it
            // loads.
            for (int i = 0; i < 32; i++)
            {
                buttonTeam[i].Visible = false;
                textTeam[i].Visible = false;
                comboTeam[i].Visible = false;
            }
        }

        /// <summary>
        /// Disabling a panel disables every control inside it, so three calls cover the whole
        /// editing area. The menus are switched separately by EnableMenus.
        /// </summary>
        private void EnablePanels (bool enable)
        {
            panelTournament.Enabled = enable;
            panelTurn.Enabled = enable;
            panelGroup.Enabled = enable;
        }

        /// <summary>
        /// Lists tournaments in m_Tournaments order, so a combo index is also an array index. The
        /// combo handler and menuRemoveTeam_Click both rely on that.
        /// </summary>
        public void SeasonToPanel ()
        {
            int i;

            for (i = 0; i < m_Season.m_NTournaments; i++)
            {
                comboTournament.Items.Add (m_Season.m_Tournaments[i].ToString ());
            }

            // Setting the index raises comboTournament_SelectedIndexChanged, which loads
            // tournament 0 with its first stage and group.
            comboTournament.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills the region combo and selects selectedIndex. The combo's change handler then lists
        /// that region's tournaments.
        /// </summary>
        public void RegionToPanel(int selectedIndex)
        {
            comboRegion.Tag = m_Season.m_Regions;

            // An out-of-range index falls back to the first region.
            if (selectedIndex < 0 || selectedIndex >= m_Season.m_NRegions) selectedIndex = 0;

            comboRegion.Items.Clear();
            // The combo holds the regions themselves: a null slot is skipped, so positions need not
            // match the array.
            for (int i = 0; i < m_Season.m_NRegions; i++)
                if(m_Season.m_Regions[i] != null)
                    comboRegion.Items.Add(m_Season.m_Regions[i]);

            // The index counts combo items, and null slots were skipped, so it need not equal a
            // region id. The region menu handlers read m_RegionId from the selected item instead.
            comboRegion.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Loads the tournament-wide controls and the structure tree for t. Callers make t current
        /// first, so the handlers raised by these assignments write matching values back into it.
        /// </summary>
        public void TournamentToPanel (Tournament t)
        {
            string cName = m_CountryList.NationIdToName(t.m_CountryId);

            // Suppresses ApplyCheckRules while the checkboxes are loaded one by one. Otherwise a
            // rule fired by an early box (e.g. playoff) would clear a later box before its stored
            // value is shown, and the CheckedChanged handlers would write that cleared value back
            // into the tournament.
            m_ApplyCheckRules = false;
            // t is already current, so numericTournamentId_ValueChanged sees an unchanged id and
            // returns at once.
            numericTournamentId.Value = t.m_TournamentId;
            comboCountry.SelectedItem = cName;
            // numericAsset_ValueChanged runs here too. Its duplicate test skips tournaments with
            // the same id, so t's own asset passes and is stored unchanged.
            numericAsset.Value = t.m_AssetId;
            numericYellows.Value = t.m_NYellows;
            // The stadium is selected by name, so the combo's item order need not match the
            // stadium indexes.
            comboStadium.SelectedItem = m_Season.m_Stadiums.GetStadiumName(t.m_FinalStadium);
            numericSubstitutes.Value = t.m_NSubstitutes;
            checkIsLeague.Checked = t.m_IsLeague;
            checkIsPlayoff.Checked = t.m_IsPlayoff;
            // The checkbox is the inverse of m_QualifyFromThisYear. Checked means qualification
            // comes from the previous year's results.
            checkPrevYear.Checked = !t.m_QualifyFromThisYear;
            checkAppearsTournament.Checked = t.m_AppearsInTournament;
            checkAppearsCareer.Checked = t.m_AppearsInCareer;
            m_ApplyCheckRules = true;

            // Run once with every box loaded. Any box it clears is written back into t through the
            // CheckedChanged handlers.
            ApplyCheckRules();

            // The tree is rebuilt after the flags, from the tournament just loaded.
            StructureToPanel(t);
        }

        /// <summary>
        /// Derives each turn's display stage number from its turn id. Turn 0 is stage 0. Turn 1 is
        /// stage 1 when it has a single group, and every later turn then keeps stage == turn id.
        /// Otherwise turn 1 is stage 2 and later turns get turn id + 1. Example: turns 0, 1 (one
        /// group), 2 give stages 0, 1, 2. Turns 0, 1 (four groups), 2 give stages 0, 2, 3.
        /// </summary>
        public void CalculateStage (Tournament t)
        {
            bool pastLeague = false;
            // Turn 1's group count is read as it stands on each call, so adding a group to a
            // single-group turn 1 shifts every later stage number by one on the next rebuild.
            for (int s = 0; s < t.m_NTurns; s++)
            {
                Turn ss = t.m_Turns[s];
                switch (ss.m_TurnId)
                {
                    case 0: ss.m_Stage = 0; break;
                    case 1:
                        if (ss.m_NGroups == 1)
                        {
                            ss.m_Stage = 1;
                            pastLeague = true;
                        }
                        else
                            ss.m_Stage = 2;
                        break;
                    default:
                        // pastLeague is only set by turn 1, so the shift for later turns depends
                        // on turn 1 having been visited first. This requires the turns to be
                        // iterated in id order.
                        if (pastLeague) ss.m_Stage = ss.m_TurnId;
                        else ss.m_Stage = ss.m_TurnId + 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree for tournament t. A stage with one group gets no child node, and its
        /// node stands for that group. m_StructureEnabled is false while nodes are added so
        /// AfterSelect does not move the current turn and group mid-build.
        /// </summary>
        public void StructureToPanel (Tournament t)
        {

            // r collects the node that matches the current turn or group. It stays null when
            // neither belongs to t.
            TreeNode r = null;
            CalculateStage (t);
            m_StructureEnabled = false;
            treeTurns.Nodes.Clear ();
            for (int s = 0; s < t.m_NTurns; s++)
            {
                Turn ss = t.m_Turns[s];
                // CalculateStage has already run, so every turn's stage is set before the node
                // text is taken from the turn.
                TreeNode rr = treeTurns.Nodes.Add (ss.ToString());
                rr.Tag = ss;
                // A single-group stage is matched through its turn, because it has no group nodes.
                // Multi-group stages are matched through the group nodes below.
                if ((ss == m_CurrentTurn) && ss.m_NGroups == 1) r = rr;
                if (ss.m_NGroups > 1)
                {
                    for (int ss1 = 0; ss1 < ss.m_NGroups; ss1++)
                    {
                        Group gg = ss.m_Groups[ss1];
                        TreeNode rr1 = rr.Nodes.Add(gg.ToString());
                        rr1.Tag = gg;
                        if ((gg == m_CurrentGroup) && ss.m_NGroups > 1) r = rr1;
                    }
                }
            }

            // The flag is turned back on before selecting the remembered node, so AfterSelect runs
            // fully and refreshes the stage and group panels. If nothing matched, the previous
            // selection is simply left in place.
            if (r != null)
            {
                m_StructureEnabled = true;
                treeTurns.SelectedNode = r;
            }
            textNStages.Text = t.m_NTurns.ToString ();
            m_StructureEnabled = true;
        }

        /// <summary>
        /// Shows stage s in the top panel. Callers pass m_CurrentTurn, so the handler raised by
        /// each assignment writes the same value back into it.
        /// </summary>
        public void TurnToPanel (Turn s)
        {
            // The date and day handlers fire on every SelectedIndex set below. Suspending the
            // checks stops a half-loaded panel (e.g. new start month with the old end month) from
            // raising a bogus "Starting Date" error. The previous flag value is restored rather
            // than forced on, so a caller that already disabled it keeps it disabled.
            bool checkDateEnabled = m_CheckDateEnabled;
            m_CheckDateEnabled = false;

            labelStage.Text = "Stage: " + s.ToString();

            // Falls within the control's 1-4 range, and numericNGames_ValueChanged stores the same
            // value back.
            numericNGames.Value = s.m_NGames;
            textNGroups.Text = s.m_NGroups.ToString();

            domainStartYear.SelectedIndex = s.m_StartNextYear ? 1 : 0;
            domainStartWeek.SelectedIndex = s.m_StartWeek;
            // Months are stored 1-12 but the list is 0-based, hence the -1. Weeks are stored 0-3
            // and map directly.
            domainStartMonth.SelectedIndex = s.m_StartMonth - 1;
            domainEndYear.SelectedIndex = s.m_EndNextYear ? 1 : 0;
            domainEndWeek.SelectedIndex = s.m_EndWeek;
            domainEndMonth.SelectedIndex = s.m_EndMonth - 1;

            // Day values 0-7 are positions in each day control's Never..Always list.
            domainMon.SelectedIndex = s.m_Monday;
            domainTue.SelectedIndex = s.m_Tuesday;
            domainWed.SelectedIndex = s.m_Wednesday;
            domainThu.SelectedIndex = s.m_Thursday;
            domainFri.SelectedIndex = s.m_Friday;
            domainSat.SelectedIndex = s.m_Saturday;
            domainSun.SelectedIndex = s.m_Sunday;

            checkAwayGoalRule.Checked = s.m_UseAwayGoalRule;

            m_CheckDateEnabled = checkDateEnabled;
        }

        /// <summary>
        /// Fills one row per squad of g with the squad's source description. The row also gets a
        /// team combo when the team is picked here, and rows past the squad count are hidden.
        /// </summary>
        public void GroupToPanel (Group g)
        {
            labelGroup.Text = "Group: " + g.ToString();
            textNTeams.Text = g.m_NSquads.ToString();
            // Filling the combo Text and Items below raises SelectedIndexChanged. The flag stops
            // comboTeam_SelectedIndexChanged from writing those values back into the squads.
            m_ComboTeamEnabled = false;
            for (int s = 0; s < g.m_NSquads; s++)
            {
                Squad ss = g.m_Squads[s];

                bool temp = false;
                // t is the tournament that owns the slot. It is compared below with the tournament
                // of the source.
                Tournament t = ss.m_Group.m_Turn.m_Tournament;
                // Finds where this slot's team comes from. If MoveFromRtsg still points at the
                // slot itself there is no incoming move, so the qualification source is used. In
                // that case the team is picked directly, and the combo box is shown for it.
                Squad teamFrom = m_Season.SearchSquad(ss.MoveFromRtsg);
                // The two Rtsg values are compared with IsEqual rather than by reference.
                if (ss.m_Rtsg.IsEqual(teamFrom.m_Rtsg))
                {
                    teamFrom = m_Season.SearchSquad(ss.QualifyFromRtsg);
                    temp = true;
                }

                bool foreign = false;
                Group tg = teamFrom.m_Group;
                Turn ts = tg.m_Turn;
                Tournament tt = ts.m_Tournament;
                // A source in another tournament is shown with that tournament's name. Outside
                // playoffs such a slot also gets the team combo, because the entry is a
                // qualification rather than a move within the bracket.
                if (t.m_TournamentId != tt.m_TournamentId)
                {
                    foreign = true;
                    if (!t.m_IsPlayoff)
                        temp = true;
                }

                buttonTeam[s].Visible = true;
                textTeam[s].Visible = true;
                // Text reads as "<source slot>of <group><stage>", plus ": <tournament>" for a
                // source in another tournament.
                textTeam[s].Text = teamFrom.ToString () + "of " + tg.ToString () + ts.ToString ();
                if (foreign)
                    textTeam[s].Text += ": " + tt.ToString();

                if (temp)
                {
                    comboTeam[s].Visible = true;

                    // The combo shows the source squad's medium name. That source squad is the one
                    // comboTeam_SelectedIndexChanged writes into.
                    comboTeam[s].Text = teamFrom.m_MediumName;
                    comboTeam[s].Items.Clear();
                    // The item list is rebuilt on every refresh after Text is set. The combo is
                    // editable (DropDown), so the shown name need not be one of the items.
                    comboTeam[s].Items.AddRange(m_Season.m_TeamNames);
                }
                else
                    comboTeam[s].Visible = false;
            }

            // Rows from the squad count up to 31 are hidden, so a smaller group does not keep
            // stale rows.
            for (int i = g.m_NSquads; i < 32; i++)
            {
                buttonTeam[i].Visible = false;
                textTeam[i].Visible = false;
                comboTeam[i].Visible = false;
            }

            m_ComboTeamEnabled = true;
        }

        /// <summary>
        /// Open, Exit and Help are never touched here, so they stay usable with nothing open. Save,
        /// Close and the four editing menus follow the flag.
        /// </summary>
        private void EnableMenus (bool enable)
        {
            if (enable)
            {
                menuSave.Enabled = true;
                menuClose.Enabled = true;
                menuTournament.Enabled = true;
                menuRegion.Enabled = true;
                menuXpf.Enabled = true;
                menuTeamsLeagues.Enabled = true;
            }
            else
            {
                menuSave.Enabled = false;
                menuClose.Enabled = false;
                menuTournament.Enabled = false;
                menuRegion.Enabled = false;
                menuXpf.Enabled = false;
                menuTeamsLeagues.Enabled = false;
            }
        }



        /// <summary>
        /// Loads the tournament chosen in the combo, whose positions match m_Tournaments.
        /// </summary>
        private void comboTournament_SelectedIndexChanged (object sender, System.EventArgs e)
        {
            int index = comboTournament.SelectedIndex;
            // Removing the selected item (RenameTournament) raises the event with no selection.
            if (index < 0) return;
            m_CurrentTournament = m_Season.m_Tournaments [index];
            // When switching tournaments, this runs while m_CurrentTurn and m_CurrentGroup still
            // belong to the previously shown one, so StructureToPanel finds no node to select. The
            // lines below then set and show the first stage and group directly.
            TournamentToPanel (m_CurrentTournament);
            // Switching tournament always resets the editor to its first stage and first group.
            m_CurrentTurn = m_CurrentTournament.m_Turns [0];
            TurnToPanel (m_CurrentTurn);
            m_CurrentGroup = m_CurrentTurn.m_Groups [0];
            GroupToPanel (m_CurrentGroup);
        }

        /// <summary>
        /// Keeps the current turn and group in step with the tree and redraws both lower panels.
        /// </summary>
        private void treeTurns_AfterSelect (object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // When the flag is off (during StructureToPanel) the panels are still refreshed, but
            // from the current turn and group rather than from the node.
            if (m_StructureEnabled)
            {
                // The node's Tag holds a Turn or a Group, as set by StructureToPanel.
                TreeNode n = treeTurns.SelectedNode;
                // A top-level node is a stage, and selecting it edits the stage's first group.
                if (n.Parent == null)
                {
                    m_CurrentTurn = (Turn)n.Tag;
                    m_CurrentGroup = m_CurrentTurn.m_Groups[0];
                }
                else
                {
                    // A child node is a group, and its turn comes from the group's back reference.
                    m_CurrentGroup = (Group)n.Tag;
                    m_CurrentTurn = m_CurrentGroup.m_Turn;
                }
            }
            TurnToPanel (m_CurrentTurn);
            GroupToPanel (m_CurrentGroup);
        }

        private void checkIsLeague_CheckedChanged (object sender, System.EventArgs e)
        {
            // A league must have a single stage. Clearing the box raises this handler again with
            // Checked false, which stores false.
            if (checkIsLeague.Checked && m_CurrentTournament.m_NTurns > 1)
            {
                Win32.MessageBox (0, "The tournament's structure is not compatible with a league.", "Error", 0);
                checkIsLeague.Checked = false;
                return;
            }
            m_CurrentTournament.m_IsLeague = checkIsLeague.Checked;
            // Rerun after storing, so a new league has the playoff box cleared and locked.
            ApplyCheckRules ();
        }

        private void checkIsPlayoff_CheckedChanged (object sender, System.EventArgs e)
        {
            // Stored before the rules run, because the rules and their handlers read the boxes and
            // write the flags in turn.
            m_CurrentTournament.m_IsPlayoff = checkIsPlayoff.Checked;
            ApplyCheckRules ();
            // Refreshed because the visibility of the team combos depends on m_IsPlayoff.
            GroupToPanel (m_CurrentGroup);
        }

        /// <summary>
        /// The combo holds Region objects, so the selected item is the region itself.
        /// </summary>
        private void comboRegion_SelectedIndexChanged (object sender, EventArgs e)
        {
            Region r = (Region)comboRegion.SelectedItem;
            RegionTournamentsToPanel (r);
        }

        /// <summary>
        /// List positions match r.m_Tournaments. menuRemoveRegionTrm_Click uses that to find the
        /// entry to remove.
        /// </summary>
        private void RegionTournamentsToPanel (Region r)
        {
            listRegion.Items.Clear ();
            for (int tt = 0; tt < r.m_NTournaments; tt++)
            {
                listRegion.Items.Add (r.m_Tournaments[tt].ToString ());
            }
        }


        /// <summary>
        /// Replaces the source of one team slot with a squad chosen in FormSquad, and updates the
        /// move and qualification links on both sides.
        /// </summary>
        private void buttonTeam_Click(object sender, EventArgs e)
        {
            // The dialog is given this form. On OK, its m_Squad is the chosen source squad.
            FormSquad f = new FormSquad(this);
            if (f.ShowDialog(this) != DialogResult.OK)
            {
                f.Dispose ();
                return;
            }


            Squad s = f.m_Squad;
            f.Dispose ();

            // The clicked button is matched by its caption "Team N" to recover the slot index i =
            // N - 1. This relies on the captions set in the constructor.
            string b;
            Button o = ((Button)sender);
            // Runs at most 32 times and returns as soon as a caption matches.
            for (int i = 0; i < 32; i++)
            {
                b = "Team " + (i + 1);
                Squad ss;
                if (o.Text == b)
                {
                    // ss is the slot being edited, and s is the chosen source.
                    ss = m_CurrentGroup.m_Squads[i];
                    Squad x = m_Season.SearchSquad(ss.MoveFromRtsg);
                    // The squad the slot moved from until now no longer moves to it.
                    if (x != null && x.MoveToRtsg.IsEqual(ss.m_Rtsg))
                        x.MoveToRtsg.RtsgId = x.m_Rtsg.RtsgId;
                    // Within the same tournament, or in any playoff, the picked squad becomes a
                    // move source linked in both directions. Otherwise it becomes a qualification
                    // source and any existing move link is cut back to the slot itself.
                    if (m_CurrentTournament.m_TournamentId == s.m_Rtsg.TournamentId || m_CurrentTournament.m_IsPlayoff)
                    {
                        ss.MoveFromRtsg.RtsgId = s.m_Rtsg.RtsgId;
                        s.MoveToRtsg.RtsgId = ss.m_Rtsg.RtsgId;
                        // QualifyFrom is -1 while a real move link exists. It points back at the
                        // slot when the picked squad was the slot itself, which restores the
                        // unlinked state.
                        if (ss.MoveFromRtsg.RtsgId != ss.m_Rtsg.RtsgId)
                            ss.QualifyFromRtsg.RtsgId = -1;
                        else
                            ss.QualifyFromRtsg.RtsgId = ss.m_Rtsg.RtsgId;
                    }
                    else
                    {
                        ss.QualifyFromRtsg.RtsgId = s.m_Rtsg.RtsgId;
                        if (!ss.MoveFromRtsg.IsEqual(ss.m_Rtsg))
                            ss.MoveFromRtsg.RtsgId = ss.m_Rtsg.RtsgId;
                    }

                    // Redraws the rows so the new source text and combo visibility show at once.
                    GroupToPanel(m_CurrentGroup);
                    return;
                }
            }
        }

        /// <summary>
        /// Stores a team picked in a slot's combo into the squad the slot draws from.
        /// </summary>
        private void comboTeam_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ComboTeamEnabled)
            for (int i = 0; i < 32; i++)
                if(comboTeam[i] == sender)
                {
                    string teamName = comboTeam[i].Text;
                    // The id is looked up from the displayed name, because the sorted combo's
                    // positions do not match the season's team list.
                    int teamId = m_Season.GetTeamId (teamName);

                    Squad ss = m_CurrentGroup.m_Squads [i];
                    Squad t;
                    // Writes the chosen team into the squad the slot draws from. That is the move
                    // source when the slot is linked to another slot, otherwise its qualification
                    // source. The slot's own squad is left untouched.
                    if (ss.MoveFromRtsg.RtsgId != ss.m_Rtsg.RtsgId)
                        t = m_Season.SearchSquad(ss.MoveFromRtsg);
                    else
                        t = m_Season.SearchSquad(ss.QualifyFromRtsg);

                    // Team id and medium name are written together, which keeps the name
                    // GroupToPanel shows in step with the id.
                    t.m_TeamId = teamId;
                    t.m_MediumName = teamName;
                    return;
                }
        }



        /// <summary>
        /// The combo holds names only, so the nation id is recovered by name. "No Country Set" goes
        /// through the same lookup.
        /// </summary>
        private void comboCountry_SelectedIndexChanged (object sender, EventArgs e)
        {
            string c = comboCountry.SelectedItem.ToString();
            int CountryId = m_CountryList.NameToNationId(c);
            m_CurrentTournament.m_CountryId = CountryId;
        }

        /// <summary>
        /// Enforces the mutual exclusions between the tournament flags. A playoff cannot be a
        /// league, qualify from the previous year, or appear in Tournament Mode. A league,
        /// Tournament Mode or previous-year tournament cannot be a playoff. Asset 0 forbids both
        /// appearance flags. Setting Checked here raises the boxes' CheckedChanged handlers, which
        /// store the value and re-enter this method. The recursion stops once no box changes.
        /// </summary>
        private void ApplyCheckRules ()
        {
            if (!m_ApplyCheckRules) return;

            // Playoff is tested first. When playoff is on, league is cleared here, so the next
            // test sees league off.
            if (checkIsPlayoff.Checked)
            {
                checkIsLeague.Checked = false;
                checkIsLeague.Enabled = false;
            }
            else
                checkIsLeague.Enabled = true;

            if (checkIsLeague.Checked || checkAppearsTournament.Checked || checkPrevYear.Checked)
            {
                checkIsPlayoff.Checked = false;
                checkIsPlayoff.Enabled = false;
            }
            else
                checkIsPlayoff.Enabled = true;

            // Asset 0 is tested here and again below, so both appearance boxes are locked at asset
            // 0 even when playoff is off.
            if (checkIsPlayoff.Checked || numericAsset.Value == 0)
            {
                checkAppearsTournament.Checked = false;
                checkAppearsTournament.Enabled = false;
            }
            else
                checkAppearsTournament.Enabled = true;

            if (numericAsset.Value == 0)
            {
                checkAppearsCareer.Checked = false;
                checkAppearsCareer.Enabled = false;
            }
            else
                checkAppearsCareer.Enabled = true;

            if (checkIsPlayoff.Checked)
            {
                checkPrevYear.Checked = false;
                checkPrevYear.Enabled = false;
            }
            else
                checkPrevYear.Enabled = true;
        }

        /// <summary>
        /// Returns the lowest asset number from 1 to 9998 not used by any tournament, or 0 if all
        /// are taken. Example: assets 1, 2 and 4 in use gives 3.
        /// </summary>
        public int AutoAsset ()
        {
            // The loop stops at the first free number. A full search costs 9998 candidates times
            // the tournament count comparisons.
            for (int a = 1; a < 9999; a++)
            {
                bool used = false;
                for (int i = 0; i < m_Season.m_NTournaments; i++)
                {
                    if (m_Season.m_Tournaments [i].m_AssetId == a)
                    {
                        used = true;
                        break;
                    }
                }
                if (used == false) return a;
            }
            return 0;
        }

        /// <summary>
        /// Refuses asset 0 for a tournament that appears in either mode, and refuses any number
        /// another tournament already holds.
        /// </summary>
        private void numericAsset_ValueChanged (object sender, System.EventArgs e)
        {
            int asset = (int)numericAsset.Value;
            // Asset 0 is refused while the tournament appears in either mode, matching the rule in
            // ApplyCheckRules that clears both flags at asset 0.
            if (asset == 0)
            {
                if (m_CurrentTournament.m_AppearsInCareer || m_CurrentTournament.m_AppearsInTournament)
                {
                    Win32.MessageBox (0, "Asset 0 cannot be used if the tournament appears in Tournament or Career Mode.", "Error", 0);
                    // Resetting raises this handler again with the stored asset, which passes the
                    // test and is stored unchanged.
                    numericAsset.Value = m_CurrentTournament.m_AssetId;
                    return;
                }
            }
            else
            {
                for (int i = 0; i < m_Season.m_NTournaments; i++)
                {
                    // Duplicates are checked by tournament id, so the current tournament's own
                    // asset is not treated as a clash. Resetting the control re-enters this
                    // handler with the old value, which then passes.
                    if (m_Season.m_Tournaments[i].m_TournamentId != m_CurrentTournament.m_TournamentId && m_Season.m_Tournaments[i].m_AssetId == asset)
                    {
                        Win32.MessageBox(0, "Asset number " + asset + " already used by " + m_Season.m_Tournaments[i].ToString(), "Error", 0);
                        numericAsset.Value = m_CurrentTournament.m_AssetId;
                        return;
                    }
                }
            }

            // Stored before ApplyCheckRules runs. The rules read the control's value, not this
            // field.
            m_CurrentTournament.m_AssetId = asset;

            ApplyCheckRules ();
        }

        private void checkAppearsTournament_CheckedChanged (object sender, System.EventArgs e)
        {
            // Each flag box stores its flag and then reruns the rules, which may clear other boxes
            // and run their handlers in turn.
            m_CurrentTournament.m_AppearsInTournament = checkAppearsTournament.Checked;
            ApplyCheckRules ();
        }

        private void checkAppearsCareer_CheckedChanged (object sender, System.EventArgs e)
        {
            m_CurrentTournament.m_AppearsInCareer = checkAppearsCareer.Checked;
            ApplyCheckRules ();
        }

        private void checkPrevYear_CheckedChanged (object sender, System.EventArgs e)
        {
            // Inverted, because the stored flag means qualification comes from this year.
            m_CurrentTournament.m_QualifyFromThisYear = !checkPrevYear.Checked;
            ApplyCheckRules ();
         }

        private void numericNGames_ValueChanged (object sender, System.EventArgs e) {
             // The control keeps the value within 1-4.
             m_CurrentTurn.m_NGames = (int)numericNGames.Value;
        }

        /// <summary>
        /// Compares start and end as (year flag, month, week) in that order, and reports false only
        /// when the start is strictly later. Equal dates pass. While m_CheckDateEnabled is false
        /// every change passes, so the panel can be filled one field at a time.
        /// </summary>
        public bool CheckDates()
        {
            if (m_CheckDateEnabled)
            {
                // Year index 0 is This year and 1 is Next year, so a larger index is later.
                // Example: start Next year and end This year fails at once. Start This year June
                // and end This year May fails on the month.
                if (domainStartYear.SelectedIndex > domainEndYear.SelectedIndex) return false;
                else if (domainStartYear.SelectedIndex < domainEndYear.SelectedIndex) return true;
                else if (domainStartMonth.SelectedIndex > domainEndMonth.SelectedIndex) return false;
                else if (domainStartMonth.SelectedIndex < domainEndMonth.SelectedIndex) return true;
                else if (domainStartWeek.SelectedIndex > domainEndWeek.SelectedIndex) return false;
            }
            return true;
        }

        /// <summary>
        /// Each date handler checks the whole start-end pair. On failure it shows the error and
        /// resets its own control to the stored value. The reset raises the handler again with a
        /// passing date, which is stored unchanged.
        /// </summary>
        private void domainStartYear_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!CheckDates())
            {
                Win32.MessageBox(0, "The Starting Date cannot be after the Closing Date", "Error", 0);
                domainStartYear.SelectedIndex = m_CurrentTurn.m_StartNextYear ? 1 : 0;
                return;
            }
            // Index 1 is Next year.
            m_CurrentTurn.m_StartNextYear = domainStartYear.SelectedIndex == 1;
        }

        private void domainStartWeek_SelectedItemChanged(object sStarter, EventArgs e)
        {
            if (!CheckDates())
            {
                Win32.MessageBox(0, "The Starting Date cannot be after the Closing Date", "Error", 0);
                domainStartWeek.SelectedIndex = m_CurrentTurn.m_StartWeek;
                return;
            }
            m_CurrentTurn.m_StartWeek = domainStartWeek.SelectedIndex;
        }

        private void domainStartMonth_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!CheckDates())
            {
                Win32.MessageBox(0, "The Starting Date cannot be after the Closing Date", "Error", 0);
                domainStartMonth.SelectedIndex = m_CurrentTurn.m_StartMonth - 1;
                return;
            }
            // The list is 0-based and months are stored 1-12, hence the +1. The -1 in the reset
            // above undoes it.
            m_CurrentTurn.m_StartMonth = domainStartMonth.SelectedIndex + 1;
        }

        private void domainEndYear_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!CheckDates())
            {
                Win32.MessageBox(0, "The Starting Date cannot be after the Closing Date", "Error", 0);
                domainEndYear.SelectedIndex = m_CurrentTurn.m_EndNextYear ? 1 : 0;
                return;
            }
            m_CurrentTurn.m_EndNextYear = domainEndYear.SelectedIndex == 1;
        }

        private void domainEndWeek_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!CheckDates())
            {
                Win32.MessageBox(0, "The Starting Date cannot be after the Closing Date", "Error", 0);
                domainEndWeek.SelectedIndex = m_CurrentTurn.m_EndWeek;
                return;
            }
            m_CurrentTurn.m_EndWeek = domainEndWeek.SelectedIndex;
        }

        private void domainEndMonth_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!CheckDates())
            {
                Win32.MessageBox(0, "The Starting Date cannot be after the Closing Date", "Error", 0);
                domainEndMonth.SelectedIndex = m_CurrentTurn.m_EndMonth - 1;
                return;
            }
            m_CurrentTurn.m_EndMonth = domainEndMonth.SelectedIndex + 1;
        }

        /// <summary>
        /// Rejects day settings whose indices add up to less than 7. The check is skipped while
        /// m_CheckDateEnabled is off.
        /// </summary>
        private bool CheckPlayOn()
        {
            if (m_CheckDateEnabled)
            {
                // Sums the seven day indices (each 0 for Never up to 7 for Always) and rejects a
                // total under 7. Example: Sat "60%" (4) plus Sun "40%" (3) totals 7 and passes,
                // while Sun "90%" (6) alone fails.
                int d = domainMon.SelectedIndex + domainTue.SelectedIndex + domainWed.SelectedIndex + domainThu.SelectedIndex + domainFri.SelectedIndex + domainSat.SelectedIndex + domainSun.SelectedIndex;
                if (d < 7)
                {
                    Win32.MessageBox(0, "Too few days! ", "Error", 0);
                    return false;
                }
            }
            return true;
        }

        private void domainMon_SelectedItemChanged(object sender, EventArgs e)
        {
            // On rejection the control is put back to the stored value. The following assignment
            // then stores that same value again, so the turn is left unchanged.
            if (!CheckPlayOn())
                domainMon.SelectedIndex = m_CurrentTurn.m_Monday;
            m_CurrentTurn.m_Monday = domainMon.SelectedIndex;
        }

        private void domainTue_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!CheckPlayOn())
                domainTue.SelectedIndex = m_CurrentTurn.m_Tuesday;
            m_CurrentTurn.m_Tuesday = domainTue.SelectedIndex;
        }

        private void domainWed_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!CheckPlayOn())
                domainWed.SelectedIndex = m_CurrentTurn.m_Wednesday;
            m_CurrentTurn.m_Wednesday = domainWed.SelectedIndex;
        }

        private void domainThu_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!CheckPlayOn())
                domainThu.SelectedIndex = m_CurrentTurn.m_Thursday;
            m_CurrentTurn.m_Thursday = domainThu.SelectedIndex;
        }

        private void domainFri_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!CheckPlayOn())
                domainFri.SelectedIndex = m_CurrentTurn.m_Friday;
            m_CurrentTurn.m_Friday = domainFri.SelectedIndex;
        }

        private void domainSat_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!CheckPlayOn())
                domainSat.SelectedIndex = m_CurrentTurn.m_Saturday;
            m_CurrentTurn.m_Saturday = domainSat.SelectedIndex;
        }

        private void domainSun_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!CheckPlayOn())
                domainSun.SelectedIndex = m_CurrentTurn.m_Sunday;
            m_CurrentTurn.m_Sunday = domainSun.SelectedIndex;
        }

        private Squad AddSquad(Group g, int nSquads)
        {
            // A new squad has its move-from, move-to and qualify-from ids all equal to its own id.
            // That self-reference is how the rest of the form recognises an unlinked slot. nSquads
            // is the new count, so the squad goes to index nSquads - 1.
            Rtsg rtsg = new Rtsg(0);
            Squad s = new Squad(rtsg);
            
            s.m_Rtsg.TournamentId = g.m_Turn.m_Tournament.m_TournamentId;
            s.m_Rtsg.TurnId = g.m_Turn.m_TurnId;
            s.m_Rtsg.GroupId = g.m_GroupId;
            s.m_Rtsg.SquadId = nSquads - 1;
            s.m_Group = g;
            s.MoveFromRtsg.RtsgId = s.m_Rtsg.RtsgId;
            s.MoveToRtsg.RtsgId = s.m_Rtsg.RtsgId;
            s.QualifyFromRtsg.RtsgId = s.m_Rtsg.RtsgId;
            s.m_SquadId = nSquads - 1;
            // Stays -1 until a team is picked. comboTeam_SelectedIndexChanged writes team ids into
            // whichever squad a slot draws from.
            s.m_TeamId = -1;
            // Callers pass nSquads as the current count plus one, and buttonTeamAdd_Click keeps it
            // at most 32.
            g.m_Squads[nSquads - 1] = s;
            g.m_NSquads = nSquads;

            return s;
        }

        /// <summary>
        /// Removes only the last squad of the group. If no other squad references it, the count
        /// just drops. Otherwise, when ask is set, the first referencing squad is shown for
        /// confirmation, and false is returned if the user cancels.
        /// </summary>
        private bool RemoveSquad (Group g, bool ask)
        {
            Squad s = g.m_Squads [g.m_NSquads - 1];
            // i is the first squad found whose move or qualification source is s, or null if there
            // is none.
            Squad i = m_Season.SearchUsedSquad(s.m_Rtsg);
            if (i == null)
            {
                // The squad object stays in the array past m_NSquads. Adding a team later
                // re-exposes it with its own settings.
                g.m_NSquads--;
                return true;
            }

            if (ask)
            {
                // The dialog is shown the referencing squad, so the user sees which link will be
                // cut.
                FormRemoveSquad fForm = new FormRemoveSquad(i);
                if (fForm.ShowDialog(this) != DialogResult.OK)
                {
                    fForm.Dispose();
                    return false;
                }
                fForm.Dispose();
            }
            // SearchUsedSquad returns the next squad still referencing the removed one. Each hit
            // has its links reset to itself, so the search moves on, and the loop ends when none
            // is left. A squad moved from the removed slot also loses its qualification source.
            do
            {
                if (i.MoveFromRtsg.IsEqual(s.m_Rtsg))
                {
                    i.MoveFromRtsg.RtsgId = i.m_Rtsg.RtsgId;
                    i.QualifyFromRtsg.RtsgId = i.m_Rtsg.RtsgId;
                }
                if (i.QualifyFromRtsg.IsEqual(s.m_Rtsg))
                {
                    i.QualifyFromRtsg.RtsgId = i.m_Rtsg.RtsgId;
                }
                i = m_Season.SearchUsedSquad(s.m_Rtsg);
            }
            while (i != null);
            g.m_NSquads--;
            return true;
        }

        /// <summary>
        /// Uses m_CurrentTournament and m_CurrentTurn for the group's id, not s. Callers must make
        /// s the current turn first, as AddTurn and the wizard steps do. A new group starts with
        /// the two-team minimum.
        /// </summary>
        private Group AddGroup(Turn s, int nGroups)
        {
            Group g = new Group();
            g.m_Rtsg = new Rtsg(0);

            g.m_Rtsg.TournamentId = m_CurrentTournament.m_TournamentId;
            g.m_Rtsg.TurnId = m_CurrentTurn.m_TurnId;
            g.m_Rtsg.GroupId = nGroups - 1;
            g.m_Rtsg.SquadId = 0;
            g.m_GroupId = nGroups - 1;
            g.m_NSquads = 0;
            g.m_Turn = s;

            // Fills slots 0 and 1, giving the two-team minimum that buttonTeamRemove_Click
            // enforces.
            AddSquad(g, 1);
            AddSquad(g, 2);

            // Callers pass nGroups as the current count plus one, and buttonGroupAdd_Click caps it
            // at 32.
            s.m_Groups[nGroups - 1] = g;
            s.m_NGroups = nGroups;
            return g;
        }

        /// <summary>
        /// Same pattern as RemoveSquad, one level up. Only the last group is removed, the first
        /// external reference found is shown for confirmation, and each squad is then removed with
        /// ask=false so only one dialog appears.
        /// </summary>
        private bool RemoveGroup (Turn s, bool ask)
        {
            // Only the last group can be removed, so group ids stay contiguous from 0.
            Group g = s.m_Groups [s.m_NGroups - 1];
            Squad si = null;
            for (int i = 0; i < g.m_NSquads; i++)
            {
                Squad ss = g.m_Squads [i];
                si = m_Season.SearchUsedSquad (ss.m_Rtsg);
                if (si != null)
                    break;
            }

            // With no references, the group object stays in its slot. buttonGroupAdd_Click then
            // shows it again with its squads instead of building a new one.
            if (si == null)
            {
                s.m_NGroups--;
                return true;
            }

            if (ask)
            {
                FormRemoveSquad fForm = new FormRemoveSquad (si);
                if (fForm.ShowDialog (this) != DialogResult.OK)
                {
                    fForm.Dispose ();
                    return false;
                }
                fForm.Dispose ();
            }

            // RemoveSquad always takes the current last squad, so calling it m_NSquads times
            // empties the group and clears every link into it. The emptied group leaves its slot,
            // so a later Add builds a new one.
            for (int i = g.m_NSquads; i > 0; i--)
            {
                RemoveSquad (g, false);
            }
            s.m_NGroups--;
            s.m_Groups[s.m_NGroups] = null;
            return true;
        }

        /// <summary>
        /// Removes the last stage after clearing every reference into any of its squads.
        /// Confirmation is asked once for the first reference found.
        /// </summary>
        private bool RemoveStage(Tournament t, bool ask)
        {
            // Only the last stage can be removed, so turn ids stay contiguous from 0.
            Turn s = t.m_Turns[t.m_NTurns - 1];
            Squad si = null;
            for (int i = 0; i < s.m_NGroups; i++)
            {
                Group g = s.m_Groups[i];
                for (int j = 0; j < g.m_NSquads; j++)
                {
                    Squad ss = g.m_Squads[j];
                    si = m_Season.SearchUsedSquad(ss.m_Rtsg);
                    if (si != null)
                        break;

                }
                if (si != null)
                    break;
            }

            // With no references, the turn stays in its slot, and buttonAddStage_Click reuses it
            // as it was.
            if (si == null)
            {
                t.m_NTurns--;
                return true;
            }

            if (ask)
            {
                FormRemoveSquad fForm = new FormRemoveSquad(si);
                if (fForm.ShowDialog(this) != DialogResult.OK)
                {
                    fForm.Dispose();
                    return false;
                }
                fForm.Dispose();
            }

            // The emptied stage leaves its slot, so a later Add builds a new one.
            for (int i = s.m_NGroups; i > 0; i--)
            {
                // ask is false, so the single confirmation already given covers every group.
                RemoveGroup(s, false);
            }
            t.m_NTurns--;
            t.m_Turns[t.m_NTurns] = null;
            return true;
        }

        /// <summary>
        /// Creates stage nTurns - 1 with default dates, Sunday-only play and one two-team group. It
        /// makes that stage and its group current.
        /// </summary>
        private Turn AddTurn(Tournament t, int nTurns)
        {
            Turn s = new Turn();

            if (nTurns == 1)
            {
                // The first turn (the final) defaults to the 1st week of December of the next
                // year. Weeks are stored 0-3 and months 1-12.
                s.m_StartMonth = s.m_EndMonth = 12;
                s.m_StartNextYear = s.m_EndNextYear = true;
                s.m_StartWeek = s.m_EndWeek = 0;
            }
            else
            {
                // A new turn is placed one week before the start of the previous turn. Turns are
                // added from the final backwards, so each added turn is an earlier round. Example:
                // the previous turn starts in the 1st week of January next year. Week -1 wraps to
                // the 4th week (index 3), month 0 wraps to December, and the year flag drops to
                // "this year".
                int stw = t.m_Turns[nTurns - 2].m_StartWeek;
                int stm = t.m_Turns[nTurns - 2].m_StartMonth;
                bool stn = t.m_Turns[nTurns - 2].m_StartNextYear;
                // Example for nTurns == 2 after the final: the previous start is week 0 of
                // December, next year. Week -1 wraps to 3 and the month drops to 11, so the new
                // turn sits in the 4th week of November of next year.
                stw--;
                if (stw < 0)
                {
                    stw = 3;
                    stm--;
                    if (stm == 0)
                    {
                        stm = 12;
                        // Crossing back over January always lands in the current year. The code
                        // only ever goes one year back.
                        stn = false;
                    }
                }
                s.m_StartMonth = s.m_EndMonth = stm;
                s.m_StartNextYear = s.m_EndNextYear = stn;
                s.m_StartWeek = s.m_EndWeek = stw;
            }
            s.m_Monday = 0;
            s.m_Tuesday = 0;
            s.m_Wednesday = 0;
            s.m_Thursday = 0;
            s.m_Friday = 0;
            s.m_Saturday = 0;
            // Day values are indices into the Never..Always list (0-7). A new turn plays only on
            // Sunday with value 7 ("Always"), which by itself meets CheckPlayOn's minimum total of
            // 7.
            s.m_Sunday = 7;
            // A new turn uses the away goal rule and one game per team.
            s.m_UseAwayGoalRule = true;
            s.m_TurnId = nTurns - 1;
            s.m_NGroups = 0;
            s.m_Tournament = t;
            s.m_NGames = 1;
            // Provisional. StructureToPanel recomputes every stage through CalculateStage before
            // any node is labelled.
            if (s.m_TurnId == 0) s.m_Stage = s.m_TurnId;
            else s.m_Stage = s.m_TurnId + 1;
            s.ToString();

            // Set before AddGroup because AddGroup builds the group id from m_CurrentTurn.
            m_CurrentTurn = s;
            AddGroup(s, 1);
            m_CurrentGroup = s.m_Groups[0];

            // The caller passes nTurns as the count plus one, and buttonAddStage_Click caps it at
            // 16.
            t.m_Turns[nTurns - 1] = s;
            t.m_NTurns = nTurns;
            return s;
        }

        /// <summary>
        /// The new id is one more than the id of the last tournament in the array. The tournament
        /// is appended before AutoAsset runs, and it still has asset 0 at that point, so it does
        /// not block any candidate.
        /// </summary>
        private Tournament AddTournament(Season season)
        {
            Tournament t = new Tournament();
            // The id comes from the array's last entry, not from a search for the highest id.
            // Example: a last entry with id 42 gives 43.
            int n = m_Season.m_Tournaments[m_Season.m_NTournaments - 1].m_TournamentId + 1;
            t.m_TournamentId = n;
            t.m_AppearsInCareer = false;
            t.m_AppearsInTournament = false;
            t.m_AreaName = "N/D";
            t.m_AssetId = 0;
            t.m_CountryId = 9999;
            t.m_CountryName = m_CountryList.NationIdToName(t.m_CountryId);
            t.m_IsLeague = false;
            t.m_IsPlayoff = false;
            t.m_LongName = "New Tournament";
            t.m_NTurns = 0;
            t.m_QualifyFromThisYear = false;
            t.m_ShortName = t.m_LongName;
            t.m_NYellows = 3;
            t.m_NSubstitutes = 5;
            t.m_FinalStadium = 0;
            
            // Set before AddTurn, because AddGroup builds group ids from m_CurrentTournament.
            m_CurrentTournament = t;
            AddTurn(t, 1);
            m_CurrentTurn = t.m_Turns[0];
            // Written at index m_NTournaments. menuAddTournament_Click refuses to go past 256
            // entries.
            season.m_Tournaments[season.m_NTournaments] = t;
            season.m_NTournaments++;

            m_CurrentTournament.m_AssetId = AutoAsset();
            return t;
        }

        /// <summary>
        /// Adds one team slot to the current group, reusing the squad object kept from an earlier
        /// removal when there is one.
        /// </summary>
        private void buttonTeamAdd_Click(object sender, System.EventArgs e)
        {
            int ss = m_CurrentGroup.m_NSquads + 1;
            if (ss > 32)
            {
                Win32.MessageBox (0, "No more then 32 teams allowed.", "Error", 0);
                return;
            }
            // A slot freed by an earlier removal still holds its squad, which is shown again
            // instead of a new squad being created.
            if (m_CurrentGroup.m_Squads[ss - 1] == null)
            {
                 AddSquad(m_CurrentGroup, ss);
            }
            else
            {
                m_CurrentGroup.m_NSquads = ss;
            }
            // StructureToPanel reselects the current node, and the resulting AfterSelect redraws
            // the team rows with the new count.
            StructureToPanel(m_CurrentTournament);
        }

        private void buttonTeamRemove_Click(object sender, System.EventArgs e)
        {
            if (m_CurrentGroup.m_NSquads == 2)
            {
                Win32.MessageBox(0, "No less then 2 teams allowed.", "Error", 0);
                return;
            }
            // The result is not checked. After a cancelled dialog the count is unchanged and the
            // refresh redraws the same rows.
            RemoveSquad(m_CurrentGroup, true);
            StructureToPanel(m_CurrentTournament);
        }

        private void buttonGroupAdd_Click(object sender, EventArgs e)
        {
            int ss = m_CurrentTurn.m_NGroups + 1;
            if (ss > 32)
            {
                Win32.MessageBox(0, "No more then 32 groups allowed.", "Error", 0);
                return;
            }
            // Leagues are held to one group here and to one stage in buttonAddStage_Click. This
            // matches checkIsLeague_CheckedChanged, which refuses a league with more than one
            // stage.
            if (m_CurrentTournament.m_IsLeague)
            {
                Win32.MessageBox(0, "A league can have only one group.", "Error", 0);
                return;
            }
            // A null slot means no group was built there yet, or RemoveGroup cleared it after
            // cutting its links.
            if (m_CurrentTurn.m_Groups[ss - 1] == null)
            {
                AddGroup(m_CurrentTurn, ss);
            }
            else
            {
                m_CurrentTurn.m_NGroups = ss;
            }
            // The new group becomes current, so StructureToPanel selects its node.
            m_CurrentGroup = m_CurrentTurn.m_Groups[ss - 1];
            StructureToPanel(m_CurrentTournament);
        }

        private void buttonGroupRemove_Click(object sender, EventArgs e)
        {
            if(m_CurrentTurn.m_NGroups == 1)
            {
                Win32.MessageBox(0, "No less then 1 group allowed.", "Error", 0);
                return;
            }
            if (RemoveGroup(m_CurrentTurn, true))
            {
                // If the removed group was the one being edited (its id equals the new count),
                // selection moves to the new last group.
                if (m_CurrentGroup.m_GroupId == m_CurrentTurn.m_NGroups) m_CurrentGroup = m_CurrentTurn.m_Groups[m_CurrentTurn.m_NGroups - 1];
                StructureToPanel(m_CurrentTournament);
            }

        }

        /// <summary>
        /// Adds a stage at the end of the turn array, reusing one kept from an earlier removal when
        /// there is one.
        /// </summary>
        private void buttonAddStage_Click(object sender, EventArgs e)
        {
            int ss = m_CurrentTournament.m_NTurns + 1;
            if (ss > 16)
            {
                Win32.MessageBox(0, "No more then 16 stages allowed.", "Error", 0);
                return;
            }
            if (m_CurrentTournament.m_IsLeague)
            {
                Win32.MessageBox(0, "A league can have only one stage.", "Error", 0);
                return;
            }
            if (m_CurrentTournament.m_Turns[ss - 1] == null)
            {
                AddTurn(m_CurrentTournament, ss);
            }
            else
            {
                m_CurrentTournament.m_NTurns = ss;
            }
            // The new or reused stage and its first group become current.
            m_CurrentTurn = m_CurrentTournament.m_Turns[ss - 1];
            m_CurrentGroup = m_CurrentTurn.m_Groups[0];
            StructureToPanel(m_CurrentTournament);

        }

        private void buttonRemoveStage_Click(object sender, EventArgs e)
        {
            // ss is the index of the stage about to be removed. If that stage was selected, the
            // previous stage and its first group are selected.
            int ss = m_CurrentTournament.m_NTurns - 1;
            if (m_CurrentTournament.m_NTurns == 1)
            {
                Win32.MessageBox(0, "At least one stage is necessary.", "Error", 0);
                return;
            }
            if (RemoveStage(m_CurrentTournament, true))
            {
                if (m_CurrentTurn.m_TurnId == ss)
                {
                    // Only the last stage was removed, so the new last stage sits at index ss - 1.
                    m_CurrentTurn = m_CurrentTournament.m_Turns[ss - 1];
                    m_CurrentGroup = m_CurrentTurn.m_Groups[0];
                }
                StructureToPanel(m_CurrentTournament);
            }

        }

        private void menuRenameTournament_Click(object sender, EventArgs e)
        {
            // Renaming is refused at asset 0.
            if (m_CurrentTournament.m_AssetId == 0)
            {
                Win32.MessageBox(0, "Cannot rename a tournament if its Asset is 0.", "Error", 0);
                return;
            }

            RenameTournament(m_CurrentTournament);
        }

        /// <summary>
        /// The main menu entries forward to the context menu handlers, so both paths run the same
        /// checks.
        /// </summary>
        private void menuRenameTrm_Click(object sender, EventArgs e)
        {
            menuRenameTournament_Click(sender, e);
        }

        /// <summary>
        /// Copies the four names from the dialog on OK only, then replaces the selected combo entry
        /// with the new short name.
        /// </summary>
        private void RenameTournament(Tournament tournament)
        {
            FormRenameTrm rForm = new FormRenameTrm(this);
            if (rForm.ShowDialog(this) != DialogResult.OK)
            {
                rForm.Dispose();
                return;
            }
            tournament.m_ShortName = rForm.textShortName.Text;
            tournament.m_LongName = rForm.textLongName.Text;
            tournament.m_CountryName = rForm.textCountryName.Text;
            tournament.m_AreaName = rForm.textAreaName.Text;
            rForm.Dispose();

            // The combo entry is replaced in place so the list keeps its order.
            int selectedIndex = comboTournament.SelectedIndex;
            comboTournament.Items.Remove(comboTournament.Items[selectedIndex]);
            comboTournament.Items.Insert(selectedIndex, tournament.m_ShortName);
            // On a drop-down list, setting Text selects the item with that text.
            comboTournament.Text = tournament.m_ShortName;
        }

        private void menuNewTrm_Click(object sender, EventArgs e)
        {
            menuAddTournament_Click(sender, e);
        }

        /// <summary>
        /// Creates a tournament with one stage and one group, makes it current and opens the rename
        /// dialog.
        /// </summary>
        private void menuAddTournament_Click (object sender, EventArgs e)
        {
            // 256 tournaments is the cap, matching the 0-255 range of the tournament id control.
            if (m_Season.m_NTournaments == 256)
            {
                Win32.MessageBox(0, "No more then  tournaments allowed.", "Error", 0);
                return;
            }

            m_CurrentTournament = AddTournament(m_Season);
            m_CurrentTurn = m_CurrentTournament.m_Turns[0];
            m_CurrentGroup = m_CurrentTurn.m_Groups [0];

            comboTournament.Items.Add(m_CurrentTournament.m_ShortName);
            // Setting Text on the drop-down list selects the new entry. That raises the combo
            // handler, which loads the tournament into the panels.
            comboTournament.Text = m_CurrentTournament.m_ShortName;
            RenameTournament(m_CurrentTournament);
        }

        private void menuRemoveTrm_Click (object sender, EventArgs e)
        {
            menuRemoveTeam_Click(sender, e);
        }

        /// <summary>
        /// Removes the selected tournament from the season unless another tournament draws squads
        /// from it.
        /// </summary>
        private void menuRemoveTeam_Click(object sender, EventArgs e)
        {
            int index = comboTournament.SelectedIndex;
            // The combo index is the array index, as listed by SeasonToPanel.
            Tournament t = m_Season.m_Tournaments[index];
            // Refuses removal while any squad of another tournament qualifies or moves from this
            // one, naming the first tournament found.
            for (int i = 0; i < m_Season.m_NTournaments; i++)
                if (i != index)
                {
                    Tournament t2 = m_Season.m_Tournaments[i];
                    for (int j = 0; j < t2.m_NTurns; j++)
                    {
                        Turn s2 = t2.m_Turns[j];
                        for (int z = 0; z < s2.m_NGroups; z++)
                        {
                            Group g2 = s2.m_Groups[z];
                            for (int k = 0; k < g2.m_NSquads; k++)
                            {
                                Squad sq2 = g2.m_Squads[k];
                                // Only the tournament id of each source is compared, so a link to
                                // any stage or slot of t counts.
                                if (sq2.QualifyFromRtsg.TournamentId == t.m_TournamentId ||
                                    sq2.MoveFromRtsg.TournamentId == t.m_TournamentId)
                                {
                                    Win32.MessageBox(0, "Cannot Remove the Tournament. It is used by " + t2.ToString(), "Error", 0);
                                    return;
                                }
                            }
                        }
                    }
                }

            m_Season.m_NTournaments--;
            // Entries after the removed one shift down by one and the freed last slot is cleared.
            for (int i = index; i < m_Season.m_NTournaments; i++)
                m_Season.m_Tournaments[i] = m_Season.m_Tournaments[i + 1];
            m_Season.m_Tournaments[m_Season.m_NTournaments] = null;
            // Removing the selected combo item clears the selection, and the handler ignores index
            // -1.
            comboTournament.Items.Remove(comboTournament.Items[index]);
            // When the last tournament was removed, selection falls back to the new last one.
            if (index == m_Season.m_NTournaments) index--;
            m_CurrentTournament = m_Season.m_Tournaments[index];
            m_CurrentTurn = m_CurrentTournament.m_Turns[0];
            m_CurrentGroup = m_CurrentTurn.m_Groups[0];
            // Setting Text selects the matching entry, which loads it into the panels through the
            // combo handler.
            comboTournament.Text = m_CurrentTournament.ToString();
        }

        private void menuRegionAddTrm_Click(object sender, EventArgs e)
        {
            menuAddRegionTrm_Click(sender, e);
        }

        /// <summary>
        /// Offers every league not yet in the region and adds the one chosen. Returns false when
        /// the dialog is cancelled.
        /// </summary>
        private bool AddRegionTrm(int regionIndex)
        {
            int rIndex = regionIndex;
            Region r = m_Season.m_Regions[rIndex];

            int count = 0;
            // Only leagues not already in the region are offered. count is the number of filled
            // entries in the array.
            Tournament[] t = new Tournament[m_Season.m_NTournaments];
            // The array is sized for the case where every tournament is a league. count tells the
            // dialog how many entries are filled.
            for (int i = 0; i < m_Season.m_NTournaments; i++)
            {
                Tournament t1 = m_Season.m_Tournaments[i];
                if (t1.m_IsLeague)
                {
                    bool found = false;
                    for (int j = 0; j < r.m_NTournaments; j++)
                    {
                        // Membership is tested by object reference.
                        if (t1 == r.m_Tournaments[j])
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        t[count] = t1;
                        count++;
                    }
                }
            }

            AddRegionTrm arForm = new AddRegionTrm(t, count);
            if (arForm.ShowDialog(this) != DialogResult.OK)
            {
                arForm.Dispose();
                return false;
            }
            r.AddTournament(arForm.m_SelectedTournament);
            arForm.Dispose();
            
            RegionTournamentsToPanel(r);
            return true;
        }

        private void menuAddRegionTrm_Click(object sender, EventArgs e)
        {
            // m_RegionId indexes m_Regions directly.
            int rIndex = ((Region)comboRegion.SelectedItem).m_RegionId;
            AddRegionTrm(rIndex);
        }

        private void menuRegionRemoveTrm_Click(object sender, EventArgs e)
        {
            menuRemoveRegionTrm_Click(sender, e);
        }

        /// <summary>
        /// Removes the tournament selected in listRegion from the region shown in comboRegion,
        /// shifting later entries down by one.
        /// </summary>
        private void menuRemoveRegionTrm_Click(object sender, EventArgs e)
        {
            int rIndex = ((Region)comboRegion.SelectedItem).m_RegionId;
            int tIndex = listRegion.SelectedIndex;
            if (tIndex < 0)
            {
                Win32.MessageBox(0, "No tournament selected.", "Error", 0);
                return;
            }
            Region r = m_Season.m_Regions[rIndex];
            Tournament t = r.m_Tournaments[tIndex];
            // A region always keeps at least one tournament.
            if (r.m_NTournaments == 1)
            {
                Win32.MessageBox(0, "Cannot remove the last tournament.", "Error", 0);
                return;
            }
            r.m_NTournaments--;
            for (int i = tIndex; i < r.m_NTournaments; i++)
                r.m_Tournaments[i] = r.m_Tournaments[i + 1];
            RegionTournamentsToPanel(r);
        }

        /// <summary>
        /// Randomizes the current stage through Turn.Randomize, then rebuilds the tree and panels
        /// from the result.
        /// </summary>
        private void buttonRandomize_Click(object sender, EventArgs e)
        {
            m_CurrentTurn.Randomize();
            StructureToPanel(m_CurrentTournament);
        }

        /// <summary>
        /// The dialog does its own work, and either result only disposes it here.
        /// </summary>
        private void menuTLEdit_Click(object sender, EventArgs e)
        {
            TLForm tlForm = new TLForm(this);
            if (tlForm.ShowDialog(this) != DialogResult.OK)
            {
                tlForm.Dispose();
                return;
            }
            tlForm.Dispose();
        }


        private void menuWizard_Click(object sender, EventArgs e)
        {
            menuWizardTournament_Click(sender, e);
        }

        /// <summary>
        /// The chosen layout is built only on OK.
        /// </summary>
        private void menuWizardTournament_Click(object sender, EventArgs e)
        {
            WizardForm fWizard = new WizardForm(this);
            if (fWizard.ShowDialog(this) != DialogResult.OK)
            {
                fWizard.Dispose();
                return;
            }
            Wizard(fWizard);
            fWizard.Dispose();
        }

        /// <summary>
        /// Structures are built from the final backwards, each step adding the round that feeds
        /// into the current turn. Structure 0 is a single league. Structures 1-4 are a final plus
        /// knockout rounds. Structures 3 and 4 add a group stage and structures 2 and 4 add a
        /// preliminary round, with the group stage built first so the preliminary round feeds it.
        /// Structures 5-7 are fixed layouts.
        /// </summary>
        private void Wizard(WizardForm w)
        {
            if (w.TournamentStructure == 0)
            {
                // A league is one stage with a single group grown to NTeams squads.
                CreateLeague(w.LeagueGames, w.NTeams);
            }
            // Each Create step links into whatever m_CurrentTurn is when it runs. The steps must
            // therefore follow this order, from the final back to the earliest round.
            if (w.TournamentStructure == 1 || w.TournamentStructure == 2 || w.TournamentStructure == 3 || w.TournamentStructure == 4)
            {
                CreateFinal(w.FinalGames);
                // Each threshold adds one more knockout round of that size. Example: 16 knockout
                // teams gives final, semifinals (4), quarterfinals (8) and round of 16.
                if (w.NKnockOutTeams >= 4)
                    CreateKnockOutStage(w.KnockOutGames, 4);
                if (w.NKnockOutTeams >= 8)
                    CreateKnockOutStage(w.KnockOutGames, 8);
                if (w.NKnockOutTeams >= 16)
                    CreateKnockOutStage(w.KnockOutGames, 16);
                if (w.NKnockOutTeams >= 32)
                    CreateKnockOutStage(w.KnockOutGames, 32);
                if (w.NKnockOutTeams >= 64)
                    CreateKnockOutStage(w.KnockOutGames, 64);
            }
            if (w.TournamentStructure == 3 || w.TournamentStructure == 4)
            {
                CreateGroupsStage(w.GroupGames, w.NGroups, w.NTeamsPerGroup);
            }
            if (w.TournamentStructure == 2 || w.TournamentStructure == 4)
            {
                CreatePreliminaryStage(w.PreliminaryGames, w.NPreliminaryTeams);
            }
            if (w.TournamentStructure == 5)
            {
                CreateFinal(1);
                Create3rdPlaceAndSemifinals(1, 1);
                CreateKnockOutStage(1, 8);
                CreateKnockOutStage(1, 16);
                CreateGroupsStage(1, 8, 4);
            }
            if (w.TournamentStructure == 6)
            {
                CreateFinal(1);
                CreateKnockOutStage(1, 4);
                CreateKnockOutStage(1, 8);
                CreateGroupsStage(1, 4, 4);
                CreateEuro2008Qualification();
            }
            if (w.TournamentStructure == 7)
            {
                CreateFinal(1);
                CreateKnockOutStage(1, 4);
                CreateKnockOutStage(1, 8);
                CreateGroupsStage(1, 4, 4);
                CreateEuro2004Qualification();
            }

            // The tournament is listed and selected only after its whole structure is built, and
            // then the rename dialog runs.
            comboTournament.Items.Add(m_CurrentTournament.m_ShortName);
            comboTournament.Text = m_CurrentTournament.m_ShortName;
            RenameTournament(m_CurrentTournament);
        }

        /// <summary>
        /// Builds a new league tournament with one stage and one group of nTeams squads.
        /// </summary>
        private void CreateLeague(int leagueGames, int nTeams)
        {
            m_CurrentTournament = AddTournament(m_Season);
            m_CurrentTurn = m_CurrentTournament.m_Turns[0];
            m_CurrentGroup = m_CurrentTurn.m_Groups[0];
            // Set directly on the model, so checkIsLeague_CheckedChanged does not run.
            // ApplyCheckRules runs later, when the tournament is loaded into the panel.
            m_CurrentTournament.m_IsLeague = true;
            m_CurrentTurn.m_NGames = leagueGames;
            // The group already holds two squads, so adding starts with the third.
            for (int i = 3; i <= nTeams; i++)
                AddSquad(m_CurrentGroup, i);
        }

        /// <summary>
        /// Starts a knockout tournament whose first turn is the final, a single tie of two squads.
        /// </summary>
        private void CreateFinal(int finalGames)
        {
            m_CurrentTournament = AddTournament(m_Season);
            m_CurrentTurn = m_CurrentTournament.m_Turns[0];
            m_CurrentGroup = m_CurrentTurn.m_Groups[0];
            m_CurrentTournament.m_IsLeague = false;
            m_CurrentTurn.m_NGames = finalGames;
        }

        /// <summary>
        /// Turn 1 becomes the third-place match and turn 2 the semifinals. Semifinal position 0
        /// feeds the final and position 1 feeds the third-place match.
        /// </summary>
        private void Create3rdPlaceAndSemifinals(int finalGames, int semifinalGames)
        {
            // Captured before AddTurn, which replaces m_CurrentGroup.
            Group final = m_CurrentGroup;
            // AddTurn makes each new turn current, so this turn is kept in a local before the
            // semifinal turn replaces it.
            Turn final3rdPlaceTurn = AddTurn(m_CurrentTournament, m_CurrentTournament.m_NTurns + 1);
            final3rdPlaceTurn.m_NGames = finalGames;
            Group final3rdPlace = final3rdPlaceTurn.m_Groups[0];
            m_CurrentTurn = AddTurn(m_CurrentTournament, m_CurrentTournament.m_NTurns + 1);
            m_CurrentTurn.m_NGames = semifinalGames;
            m_CurrentGroup = m_CurrentTurn.m_Groups[0];
            Group e1 = m_CurrentTurn.m_Groups[0];
            // The semifinal turn needs two ties, so a second group is added next to the one
            // AddTurn created.
            Group e2 = AddGroup(m_CurrentTurn, m_CurrentTurn.m_NGroups + 1);
            LinkFromTo(e1, 0, final, 0);
            LinkFromTo(e2, 0, final, 1);
            LinkFromTo(e1, 1, final3rdPlace, 0);
            LinkFromTo(e2, 1, final3rdPlace, 1);
        }

        /// <summary>
        /// Adds a round of nTeams/2 two-team ties before the current turn. The winners of ties 2j
        /// and 2j+1 fill slots 0 and 1 of group j of the later turn. Example: nTeams = 8 after two
        /// semifinal ties gives four ties, ties 0 and 1 feeding the first semifinal and ties 2 and
        /// 3 the second. The later turn must have exactly nTeams/4 groups.
        /// </summary>
        private void CreateKnockOutStage(int KOGames, int nTeams)
        {
            Turn firstTurn = m_CurrentTurn;
            // The later turn's groups are copied before AddTurn makes the new turn current.
            Group[] g = new Group[firstTurn.m_NGroups];
            for (int j = 0; j < firstTurn.m_NGroups; j++)
                g[j] = firstTurn.m_Groups[j];
            Turn quarterTurn = AddTurn(m_CurrentTournament, m_CurrentTournament.m_NTurns + 1);
            m_CurrentTurn = quarterTurn;
            m_CurrentTurn.m_NGames = KOGames;
            // Example: nTeams = 16 gives 8 ties.
            int temp = nTeams / 2;
            Group[] e = new Group[temp];
            e[0] = quarterTurn.m_Groups[0];
            for (int j = 1; j < temp; j++)
                e[j] = AddGroup(quarterTurn, quarterTurn.m_NGroups + 1);
            m_CurrentGroup = e[0];
            // Loops over the later groups and gives each one two ties.
            for (int j = 0; j < firstTurn.m_NGroups; j++)
            {
                LinkFromTo(e[2 * j], 0, g[j], 0);
                LinkFromTo(e[2 * j + 1], 0, g[j], 1);
            }
        }

        /// <summary>
        /// Adds nPreliminaryTeams/2 ties and deals their winners across the later turn's groups in
        /// rotation. Example: 4 groups and 8 ties sends ties 0-3 to slot 0 of groups 0-3 and ties
        /// 4-7 to slot 1.
        /// </summary>
        private void CreatePreliminaryStage(int preliminaryGames, int nPreliminaryTeams)
        {
            Turn firstTurn = m_CurrentTurn;
            Group[] g = new Group[firstTurn.m_NGroups];
            for (int j = 0; j < firstTurn.m_NGroups; j++)
                g[j] = firstTurn.m_Groups[j];
            Turn preliminaryTurn = AddTurn(m_CurrentTournament, m_CurrentTournament.m_NTurns + 1);
            m_CurrentTurn = preliminaryTurn;
            m_CurrentTurn.m_NGames = preliminaryGames;
            int temp = nPreliminaryTeams / 2;
            Group[] e = new Group[temp];
            e[0] = preliminaryTurn.m_Groups[0];
            for (int j = 1; j < temp; j++)
                e[j] = AddGroup(preliminaryTurn, preliminaryTurn.m_NGroups + 1);
            m_CurrentGroup = e[0];
            // k walks the later groups and h the slot within them, and h moves to the next slot
            // each time k wraps. Example: 2 later groups and 4 ties fill group 0 slot 0, group 1
            // slot 0, group 0 slot 1, then group 1 slot 1.
            int k = 0;
            int h = 0;
            for (int j = 0; j < preliminaryTurn.m_NGroups; j++)
            {
                LinkFromTo(e[j], 0, g[k], h);
                k++;
                if (k == firstTurn.m_NGroups)
                {
                    k = 0;
                    h++;
                }
            }
        }

        /// <summary>
        /// Adds nGroups groups of teamsPerGroup teams before the current turn. Each later group j
        /// receives a winner taken from the groups counted forwards and a runner-up taken from the
        /// groups counted backwards. Example: 4 later ties and 4 groups gives temp = 2. Tie 0 gets
        /// the first of group 0 and the second of group 3, and tie 1 the first of group 1 and the
        /// second of group 2.
        /// </summary>
        private void CreateGroupsStage(int groupGames, int nGroups, int teamsPerGroup)
        {
            Turn firstTurn = m_CurrentTurn;
            Group[] g = new Group[firstTurn.m_NGroups];
            for (int j = 0; j < firstTurn.m_NGroups; j++)
                g[j] = firstTurn.m_Groups[j];
            Turn groupsTurn = AddTurn(m_CurrentTournament, m_CurrentTournament.m_NTurns + 1);
            m_CurrentTurn = groupsTurn;
            m_CurrentTurn.m_NGames = groupGames;
            Group[] e = new Group[nGroups];
            e[0] = groupsTurn.m_Groups[0];
            for (int j = 1; j < nGroups; j++)
                e[j] = AddGroup(groupsTurn, groupsTurn.m_NGroups + 1);
            for (int j = 0; j < nGroups; j++)
            {
                // Each group is grown to teamsPerGroup squads, and AddSquad takes the next index
                // from the current count.
                m_CurrentGroup = e[j];
                // Groups start with two squads, so the loop starts at 2 to reach teamsPerGroup.
                for (int k = 2; k < teamsPerGroup; k++)
                    AddSquad(m_CurrentGroup, m_CurrentGroup.m_NSquads + 1);
            }
            // temp is the number of qualifiers taken from each group. The runner-up position
            // starts at temp - 1 and moves up each time the backward count wraps.
            int temp = firstTurn.m_NGroups * 2 / nGroups;
            // Example from wizard structure 5: 8 ties come from CreateKnockOutStage(1, 16), and 8
            // groups give temp = 8 * 2 / 8 = 2. Tie j then takes slot 0 of group j and slot 1 of
            // group 7 - j, with no wrap on either side.
            int e1 = 0;
            int e2 = groupsTurn.m_NGroups - 1;
            int k1 = 0;
            int k2 = temp - 1;
            for (int j = 0; j < firstTurn.m_NGroups; j++)
            {
                LinkFromTo(e[e1], k1, g[j], 0);
                LinkFromTo(e[e2], k2, g[j], 1);
                e1++;
                if (e1 == groupsTurn.m_NGroups)
                {
                    e1 = 0;
                    k1++;
                }
                e2--;
                if (e2 < 0)
                {
                    e2 = groupsTurn.m_NGroups - 1;
                    k2--;
                }
            }
        }

        /// <summary>
        /// Wires a knockout link from slot fs of fromGroup to slot ts of toGroup. The target
        /// records the source in MoveFromRtsg, and the source records the target in MoveToRtsg. The
        /// target's QualifyFromRtsg is set to -1 because its team now arrives only through the
        /// move.
        /// </summary>
        private void LinkFromTo(Group fromGroup, int fs, Group toGroup, int ts)
        {
            Squad sf = fromGroup.m_Squads[fs];
            Squad st = toGroup.m_Squads[ts];
            // Fresh Rtsg objects are built from the ids here, whereas buttonTeam_Click writes
            // RtsgId into the existing ones.
            st.MoveFromRtsg = new Rtsg(sf.m_Rtsg.RtsgId);
            st.QualifyFromRtsg.RtsgId = -1;
            sf.MoveToRtsg = new Rtsg(st.m_Rtsg.RtsgId);
        }

        private void CreateWC2006Qualification()
        {
            Turn preliminaryTurn = m_CurrentTurn;
            Turn playoffTurn = AddTurn(m_CurrentTournament, m_CurrentTournament.m_NTurns + 1);
            m_CurrentTurn = playoffTurn;
            m_CurrentTurn.m_NGames = 2;
            Group tmp01 = playoffTurn.m_Groups[0];
            Group tmp02 = AddGroup(playoffTurn, playoffTurn.m_NGroups + 1);
            LinkFromTo(tmp01, 0, preliminaryTurn.m_Groups[4], 0);
            LinkFromTo(tmp02, 0, preliminaryTurn.m_Groups[5], 1);
            
            Turn playoff2Turn = AddTurn(m_CurrentTournament, m_CurrentTournament.m_NTurns + 1);
            m_CurrentTurn = playoff2Turn;
            m_CurrentTurn.m_NGames = 2;

            Group tmp11 = playoff2Turn.m_Groups[0];
            Group tmp12 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            Group tmp13 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            Group tmp14 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            LinkFromTo(tmp11, 0, tmp01, 0);
            LinkFromTo(tmp12, 0, tmp01, 1);
            LinkFromTo(tmp13, 0, tmp02, 0);
            LinkFromTo(tmp14, 0, tmp02, 1);
            
            Group tmp21 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            Group tmp22 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            Group tmp23 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            Group tmp24 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            Group tmp25 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            LinkFromTo(tmp21, 0, preliminaryTurn.m_Groups[2], 2);
            LinkFromTo(tmp22, 0, preliminaryTurn.m_Groups[3], 3);
            LinkFromTo(tmp23, 0, preliminaryTurn.m_Groups[4], 3);
            LinkFromTo(tmp24, 0, preliminaryTurn.m_Groups[5], 3);
            LinkFromTo(tmp25, 0, preliminaryTurn.m_Groups[6], 3);
            
            Turn playoff3Turn = AddTurn(m_CurrentTournament, m_CurrentTournament.m_NTurns + 1);
            m_CurrentTurn = playoff3Turn;
            m_CurrentTurn.m_NGames = 2;
            Group tmp31 = playoff3Turn.m_Groups[0];
            SetGroupTeams(tmp31, 4);
            Group tmp32 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp32, 4);
            Group tmp33 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp33, 4);
            Group tmp34 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp34, 4);
            LinkFromTo(tmp31, 0, preliminaryTurn.m_Groups[0], 0);
            LinkFromTo(tmp32, 0, preliminaryTurn.m_Groups[1], 0);
            LinkFromTo(tmp33, 0, preliminaryTurn.m_Groups[2], 0);
            LinkFromTo(tmp34, 0, preliminaryTurn.m_Groups[3], 0);
            
            LinkFromTo(tmp31, 1, tmp11, 0);
            LinkFromTo(tmp32, 1, tmp11, 1);
            LinkFromTo(tmp33, 1, tmp12, 0);
            LinkFromTo(tmp34, 1, tmp12, 1);
            
            Group tmp35 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp35, 5);
            Group tmp36 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp36, 5);
            LinkFromTo(tmp35, 0, preliminaryTurn.m_Groups[5], 0);
            LinkFromTo(tmp35, 1, preliminaryTurn.m_Groups[6], 0);
            LinkFromTo(tmp36, 0, preliminaryTurn.m_Groups[7], 0);
            LinkFromTo(tmp36, 1, preliminaryTurn.m_Groups[0], 1);
            LinkFromTo(tmp35, 2, tmp13, 0);
            LinkFromTo(tmp36, 2, tmp13, 1);
            
            Group tmp37 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp37, 5);
            Group tmp38 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp38, 5);
            LinkFromTo(tmp37, 0, preliminaryTurn.m_Groups[1], 1);
            LinkFromTo(tmp37, 1, preliminaryTurn.m_Groups[2], 1);
            LinkFromTo(tmp38, 0, preliminaryTurn.m_Groups[3], 1);
            LinkFromTo(tmp38, 1, preliminaryTurn.m_Groups[4], 1);
            LinkFromTo(tmp37, 2, tmp14, 0);
            LinkFromTo(tmp38, 2, tmp14, 1);
            
            Group tmp39 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp39, 10);
            LinkFromTo(tmp39, 0, preliminaryTurn.m_Groups[6], 1);
            LinkFromTo(tmp39, 1, preliminaryTurn.m_Groups[7], 1);
            LinkFromTo(tmp39, 2, preliminaryTurn.m_Groups[0], 2);
            LinkFromTo(tmp39, 3, preliminaryTurn.m_Groups[1], 2);
            LinkFromTo(tmp39, 4, tmp21, 0);
            
            Group tmp310 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp310, 4);
            Group tmp311 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp311, 4);
            Group tmp312 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp312, 4);
            Group tmp313 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp313, 4);
            Group tmp314 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp314, 4);
            Group tmp315 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp315, 4);
            Group tmp316 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp316, 4);
            Group tmp317 = AddGroup(playoff3Turn, playoff3Turn.m_NGroups + 1);
            SetGroupTeams(tmp317, 4);
            
            LinkFromTo(tmp310, 0, preliminaryTurn.m_Groups[3], 2);
            LinkFromTo(tmp311, 0, preliminaryTurn.m_Groups[4], 2);
            LinkFromTo(tmp312, 0, preliminaryTurn.m_Groups[5], 2);
            LinkFromTo(tmp313, 0, preliminaryTurn.m_Groups[6], 2);
            LinkFromTo(tmp314, 0, preliminaryTurn.m_Groups[7], 2);
            LinkFromTo(tmp315, 0, preliminaryTurn.m_Groups[0], 3);
            LinkFromTo(tmp316, 0, preliminaryTurn.m_Groups[1], 3);
            LinkFromTo(tmp317, 0, preliminaryTurn.m_Groups[2], 3);
            
            LinkFromTo(tmp310, 1, tmp22, 0);
            LinkFromTo(tmp311, 1, tmp22, 1);
            LinkFromTo(tmp312, 1, tmp23, 0);
            LinkFromTo(tmp313, 1, tmp23, 1);
            LinkFromTo(tmp314, 1, tmp24, 0);
            LinkFromTo(tmp315, 1, tmp24, 1);
            LinkFromTo(tmp316, 1, tmp25, 0);
            LinkFromTo(tmp317, 1, tmp25, 1);
        }

        /// <summary>
        /// Fixed layout: seven five-team groups fed from the four groups of the later turn in
        /// rotation. The first two positions of each group are linked.
        /// </summary>
        private void CreateEuro2008Qualification()
        {
            // preliminaryTurn holds the turn that is current on entry, which is the later stage
            // the new groups feed. In wizard structure 6 it is the four-group stage.
            Turn preliminaryTurn = m_CurrentTurn;
            Turn playoffTurn = AddTurn(m_CurrentTournament, m_CurrentTournament.m_NTurns + 1);
            m_CurrentTurn = playoffTurn;
            // The new round plays two games per team.
            m_CurrentTurn.m_NGames = 2;

            Group tmp21 = playoffTurn.m_Groups[0];
            SetGroupTeams(tmp21, 5);
            Group tmp22 = AddGroup(playoffTurn, playoffTurn.m_NGroups + 1);
            SetGroupTeams(tmp22, 5);
            Group tmp23 = AddGroup(playoffTurn, playoffTurn.m_NGroups + 1);
            SetGroupTeams(tmp23, 5);
            Group tmp24 = AddGroup(playoffTurn, playoffTurn.m_NGroups + 1);
            SetGroupTeams(tmp24, 5);
            Group tmp25 = AddGroup(playoffTurn, playoffTurn.m_NGroups + 1);
            SetGroupTeams(tmp25, 5);
            Group tmp26 = AddGroup(playoffTurn, playoffTurn.m_NGroups + 1);
            SetGroupTeams(tmp26, 5);
            Group tmp27 = AddGroup(playoffTurn, playoffTurn.m_NGroups + 1);
            SetGroupTeams(tmp27, 5);

            // Fourteen qualifiers fill the later groups in order: slot 0 of groups 0-3, slot 1 of
            // groups 0-3, slot 2 of groups 0-3, then slot 3 of groups 0 and 1.
            LinkFromTo(tmp21, 0, preliminaryTurn.m_Groups[0], 0);
            LinkFromTo(tmp22, 0, preliminaryTurn.m_Groups[1], 0);
            LinkFromTo(tmp23, 0, preliminaryTurn.m_Groups[2], 0);
            LinkFromTo(tmp24, 0, preliminaryTurn.m_Groups[3], 0);
            LinkFromTo(tmp25, 0, preliminaryTurn.m_Groups[0], 1);
            LinkFromTo(tmp26, 0, preliminaryTurn.m_Groups[1], 1);
            LinkFromTo(tmp27, 0, preliminaryTurn.m_Groups[2], 1);
            LinkFromTo(tmp21, 1, preliminaryTurn.m_Groups[3], 1);
            LinkFromTo(tmp22, 1, preliminaryTurn.m_Groups[0], 2);
            LinkFromTo(tmp23, 1, preliminaryTurn.m_Groups[1], 2);
            LinkFromTo(tmp24, 1, preliminaryTurn.m_Groups[2], 2);
            LinkFromTo(tmp25, 1, preliminaryTurn.m_Groups[3], 2);
            LinkFromTo(tmp26, 1, preliminaryTurn.m_Groups[0], 3);
            LinkFromTo(tmp27, 1, preliminaryTurn.m_Groups[1], 3);
        }

        /// <summary>
        /// Fixed layout in two rounds. Five two-leg ties take third and fourth places from the
        /// later groups. Ten four-team groups feed their winners into the later groups and their
        /// runners-up into those ties.
        /// </summary>
        private void CreateEuro2004Qualification()
        {
            // The turn current on entry is the four-group stage that wizard structure 7 builds
            // just before this call.
            Turn preliminaryTurn = m_CurrentTurn;
            Turn playoffTurn = AddTurn(m_CurrentTournament, m_CurrentTournament.m_NTurns + 1);
            m_CurrentTurn = playoffTurn;
            m_CurrentTurn.m_NGames = 2;
            // The ties are built before the groups, because each new turn is an earlier round.
            Group tmp01 = playoffTurn.m_Groups[0];
            Group tmp02 = AddGroup(playoffTurn, playoffTurn.m_NGroups + 1);
            Group tmp03 = AddGroup(playoffTurn, playoffTurn.m_NGroups + 1);
            Group tmp04 = AddGroup(playoffTurn, playoffTurn.m_NGroups + 1);
            Group tmp05 = AddGroup(playoffTurn, playoffTurn.m_NGroups + 1);
            // The five tie winners take slot 2 of groups 2 and 3 and slot 3 of groups 0, 1 and 2.
            LinkFromTo(tmp01, 0, preliminaryTurn.m_Groups[2], 2);
            LinkFromTo(tmp02, 0, preliminaryTurn.m_Groups[3], 2);
            LinkFromTo(tmp03, 0, preliminaryTurn.m_Groups[0], 3);
            LinkFromTo(tmp04, 0, preliminaryTurn.m_Groups[1], 3);
            LinkFromTo(tmp05, 0, preliminaryTurn.m_Groups[2], 3);
            
            Turn playoff2Turn = AddTurn(m_CurrentTournament, m_CurrentTournament.m_NTurns + 1);
            m_CurrentTurn = playoff2Turn;
            m_CurrentTurn.m_NGames = 2;
            Group tmp11 = playoff2Turn.m_Groups[0];
            SetGroupTeams(tmp11, 4);
            Group tmp12 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            SetGroupTeams(tmp12, 4);
            Group tmp13 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            SetGroupTeams(tmp13, 4);
            Group tmp14 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            SetGroupTeams(tmp14, 4);
            Group tmp15 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            SetGroupTeams(tmp15, 4);
            Group tmp16 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            SetGroupTeams(tmp16, 4);
            Group tmp17 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            SetGroupTeams(tmp17, 4);
            Group tmp18 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            SetGroupTeams(tmp18, 4);
            Group tmp19 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            SetGroupTeams(tmp19, 4);
            Group tmp110 = AddGroup(playoff2Turn, playoff2Turn.m_NGroups + 1);
            SetGroupTeams(tmp110, 4);
            // Group winners fill slot 0 of groups 0-3, slot 1 of groups 0-3 and slot 2 of groups 0
            // and 1. The runners-up meet in pairs in the five ties.
            LinkFromTo(tmp11, 0, preliminaryTurn.m_Groups[0], 0);
            LinkFromTo(tmp12, 0, preliminaryTurn.m_Groups[1], 0);
            LinkFromTo(tmp13, 0, preliminaryTurn.m_Groups[2], 0);
            LinkFromTo(tmp14, 0, preliminaryTurn.m_Groups[3], 0);
            LinkFromTo(tmp15, 0, preliminaryTurn.m_Groups[0], 1);
            LinkFromTo(tmp16, 0, preliminaryTurn.m_Groups[1], 1);
            LinkFromTo(tmp17, 0, preliminaryTurn.m_Groups[2], 1);
            LinkFromTo(tmp18, 0, preliminaryTurn.m_Groups[3], 1);
            LinkFromTo(tmp19, 0, preliminaryTurn.m_Groups[0], 2);
            LinkFromTo(tmp110, 0, preliminaryTurn.m_Groups[1], 2);
            LinkFromTo(tmp11, 1, tmp01, 0);
            LinkFromTo(tmp12, 1, tmp01, 1);
            LinkFromTo(tmp13, 1, tmp02, 0);
            LinkFromTo(tmp14, 1, tmp02, 1);
            LinkFromTo(tmp15, 1, tmp03, 0);
            LinkFromTo(tmp16, 1, tmp03, 1);
            LinkFromTo(tmp17, 1, tmp04, 0);
            LinkFromTo(tmp18, 1, tmp04, 1);
            LinkFromTo(tmp19, 1, tmp05, 0);
            LinkFromTo(tmp110, 1, tmp05, 1);
        }

        /// <summary>
        /// Grows g to nTeams squads and never shrinks it. m_CurrentGroup is moved to g as a side
        /// effect.
        /// </summary>
        private void SetGroupTeams(Group g, int nTeams)
        {
            m_CurrentGroup = g;
            for (int i = g.m_NSquads; i < nTeams; i++)
                AddSquad(g, g.m_NSquads + 1);
        }

        /// <summary>
        /// Opens the trophy graphic of the current tournament's asset for import. If no archive
        /// exists yet, it is first created from the template.
        /// </summary>
        private void menuGraphicTrophy_Click(object sender, System.EventArgs e)
        {
            string sAssetId = m_CurrentTournament.m_AssetId.ToString();
            // The archive path and the .fsh entry are both built from the asset id, so a later
            // asset change points at a different archive.
            string fileToWrite = m_InstallDir + @"data\gui\assets\trophies\tr" + sAssetId + ".big";
            string internalFileName = "tr" + m_CurrentTournament.m_AssetId.ToString() + ".fsh";
            FifaBigFile bigFile;
            // If no archive exists yet, the template shipped in the launch directory is copied,
            // and its four placeholder entries are renamed to the asset id. Example: asset 12
            // gives tr12.apt, tr12.const, tr12.o and tr12.fsh.
            if (File.Exists (fileToWrite))
                bigFile = new FifaBigFile (fileToWrite);
            else
            {
                // The copy is made without overwrite, and only after File.Exists has returned
                // false.
                File.Copy(m_LaunchDir + @"\tr___.big", fileToWrite);
                bigFile = new FifaBigFile(fileToWrite);
                bigFile.Rename("tr___.apt", "tr" + sAssetId + ".apt");
                bigFile.Rename("tr___.const", "tr" + sAssetId + ".const");
                bigFile.Rename("tr___.o", "tr" + sAssetId + ".o");
                bigFile.Rename("tr___.fsh", "tr" + sAssetId + ".fsh");
                bigFile.Save();
                // Reopened after saving so the import form works on the renamed archive as stored
                // on disk.
                bigFile = new FifaBigFile(fileToWrite);
            }
            GraphicImportForm importForm = new GraphicImportForm(bigFile, internalFileName, false);
            importForm.Description = m_CurrentTournament.m_ShortName + " Trophy";
            importForm.ShowDialog(this);
            importForm.Dispose();
        }

        private void checkAwayGoalRule_CheckedChanged(object sender, EventArgs e)
        {
            // Writes into the current turn, and TurnToPanel sets the box from that same turn.
            m_CurrentTurn.m_UseAwayGoalRule = checkAwayGoalRule.Checked;
        }

        private void menuAddNewRegion_Click(object sender, System.EventArgs e)
        {
 
        }

        private void menuRemoveRegion_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Follows the trophy handler's steps for the league logo archive, which is named by the
        /// bare asset id and is offered only for leagues.
        /// </summary>
        private void menuGraphicLeague_Click(object sender, EventArgs e)
        {
            if (!m_CurrentTournament.m_IsLeague)
            {
                Win32.MessageBox(0, "The selected tournament is not a league", "Error", 0);
                return;
            }

            string sAssetId = m_CurrentTournament.m_AssetId.ToString();
            string fileToWrite = m_InstallDir + @"data\gui\lglogos\" + sAssetId + ".big";
            string internalFileName = sAssetId + ".fsh";
            FifaBigFile bigFile;
            if (File.Exists(fileToWrite))
                bigFile = new FifaBigFile(fileToWrite);
            else
            {
                File.Copy(m_LaunchDir + @"\___.big", fileToWrite);
                bigFile = new FifaBigFile(fileToWrite);
                bigFile.Rename("___.apt", sAssetId + ".apt");
                bigFile.Rename("___.const", sAssetId + ".const");
                bigFile.Rename("___.o", sAssetId + ".o");
                bigFile.Rename("___.fsh", sAssetId + ".fsh");
                bigFile.Save();
            }
            GraphicImportForm importForm = new GraphicImportForm(bigFile, internalFileName, false);
            importForm.Description = m_CurrentTournament.m_ShortName + " League Banner";
            importForm.ShowDialog(this);
            importForm.Dispose();
        }

        private void menuGraphicRegion_Click(object sender, EventArgs e)
        {
            // Region graphics exist only for regions 0-5, which give graphic ids 1-6.
            int regionId = ((Region)comboRegion.SelectedItem).m_RegionId + 1;
            if (regionId < 0 || regionId > 6)
            {
                Win32.MessageBox(0, "The selected region can't have graphic", "Error", 0);
                return;
            }

            string sAssetId = regionId.ToString();
            // The map archive and its entry are named r1 to r6 by graphic id.
            string fileToWrite = m_InstallDir + @"data\gui\elements\r" + sAssetId + ".big";
            string internalFileName = "r" + sAssetId + ".fsh";
            FifaBigFile bigFile;
            if (File.Exists(fileToWrite))
                bigFile = new FifaBigFile(fileToWrite);
            else
            {
                File.Copy(m_LaunchDir + @"\r___.big", fileToWrite);
                bigFile = new FifaBigFile(fileToWrite);
                bigFile.Rename("r___.apt", "r" + sAssetId + ".apt");
                bigFile.Rename("r___.const", "r" + sAssetId + ".const");
                bigFile.Rename("r___.o", "r" + sAssetId + ".o");
                bigFile.Rename("r___.fsh", "r" + sAssetId + ".fsh");
                bigFile.Save();
            }
            GraphicImportForm importForm = new GraphicImportForm(bigFile, internalFileName, false);
            importForm.Description = "Region " + sAssetId + " Map";
            importForm.ShowDialog(this);
            importForm.Dispose();
        }

        private void menuCountryBanner1_Click(object sender, System.EventArgs e)
        {
            // Banners are keyed by the tournament's country id, not by its asset.
            string sAssetId = m_CurrentTournament.m_CountryId.ToString();
            string fileToWrite = m_InstallDir + @"data\gui\assets\banners\bg" + sAssetId + ".big";
            string internalFileName = "bg" + sAssetId + ".fsh";
            FifaBigFile bigFile;
            if (File.Exists(fileToWrite))
                bigFile = new FifaBigFile(fileToWrite);
            else
            {
                File.Copy(m_LaunchDir + @"\bg___.big", fileToWrite);
                bigFile = new FifaBigFile(fileToWrite);
                bigFile.Rename("bg___.apt", "bg" + sAssetId + ".apt");
                bigFile.Rename("bg___.const", "bg" + sAssetId + ".const");
                bigFile.Rename("bg___.o", "bg" + sAssetId + ".o");
                bigFile.Rename("bg___.fsh", "bg" + sAssetId + ".fsh");
                bigFile.Save();
            }
            GraphicImportForm importForm = new GraphicImportForm(bigFile, internalFileName, false);
            importForm.Description = m_CountryList.NationIdToName(m_CurrentTournament.m_CountryId) + " Banner";
            importForm.ShowDialog(this);
            importForm.Dispose();
        }

        /// <summary>
        /// Second banner for the same country id, using the b prefix where Banner 1 uses bg.
        /// </summary>
        private void menuCountryBanner2_Click(object sender, System.EventArgs e)
        {
            string sAssetId = m_CurrentTournament.m_CountryId.ToString();
            string fileToWrite = m_InstallDir + @"data\gui\assets\banners\b" + sAssetId + ".big";
            string internalFileName = "b" + sAssetId + ".fsh";
            FifaBigFile bigFile;
            if (File.Exists(fileToWrite))
                bigFile = new FifaBigFile(fileToWrite);
            else
            {
                File.Copy(m_LaunchDir + @"\b___.big", fileToWrite);
                bigFile = new FifaBigFile(fileToWrite);
                bigFile.Rename("b___.apt", "b" + sAssetId + ".apt");
                bigFile.Rename("b___.const", "b" + sAssetId + ".const");
                bigFile.Rename("b___.o", "b" + sAssetId + ".o");
                bigFile.Rename("b___.fsh", "b" + sAssetId + ".fsh");
                bigFile.Save();
            }
            GraphicImportForm importForm = new GraphicImportForm(bigFile, internalFileName, false);
            importForm.Description = m_CountryList.NationIdToName(m_CurrentTournament.m_CountryId) + " Banner";
            importForm.ShowDialog(this);
            importForm.Dispose();
        }

        /// <summary>
        /// Renumbers the current tournament when the new id is free.
        /// </summary>
        private void numericTournamentId_ValueChanged(object sender, EventArgs e)
        {
            int val = (int)numericTournamentId.Value;
            // Returning on an unchanged value also absorbs the re-entry caused by resetting the
            // control after a clash.
            if (val == m_CurrentTournament.m_TournamentId) return;

            // The current tournament still holds its old id, which differs from val, so it never
            // matches itself.
            for (int i = 0; i < m_Season.m_NTournaments; i++)
            {
                if (m_Season.m_Tournaments[i].m_TournamentId == val)
                {
                    Win32.MessageBox(0, "Id number " + val + " already used by " + m_Season.m_Tournaments[i].ToString(), "Error", 0);
                    numericTournamentId.Value = m_CurrentTournament.m_TournamentId;
                    return;
                }
            }
            // The renumbering goes through the season so that references carrying the old id can
            // be updated together.
            m_Season.ChangeTournamentId(m_CurrentTournament.m_TournamentId, val);
        }

        private void comboStadium_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item is a name, and "Undefined" also goes through GetStadiumId.
            string name = (string)comboStadium.SelectedItem;
            m_CurrentTournament.m_FinalStadium = m_Season.m_Stadiums.GetStadiumId(name);
        }

        private void numericYellows_ValueChanged(object sender, EventArgs e)
        {
            // The control keeps the value within 2-5.
            m_CurrentTournament.m_NYellows = (int)numericYellows.Value;
        }

        private void numericSubstitutes_ValueChanged(object sender, EventArgs e)
        {
            // The control keeps the value within 3-7.
            m_CurrentTournament.m_NSubstitutes = (int)numericSubstitutes.Value;
        }
    }
}
