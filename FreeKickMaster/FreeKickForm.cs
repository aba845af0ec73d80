/*
 * Edits set-play (.FKS) files in a form: Load reads every .FKS file in a chosen folder into
 * Setplay objects and lists them in a combo box, and the chosen one fills cascading panels and a
 * field of draggable icons. Display runs downward, from SetplayToPanel to BallToPanel and
 * StandingToPanel, then PlayerToPanel and MovementToPanel; each reads its selector's value, resets
 * the next selector and calls the next level. Dragging an icon writes converted coordinates back
 * into the current setplay, and Save writes every setplay. Import and Export work on a setplays
 * archive nested in the game's data archive, found through a registry install folder.
 * m_OpenFileFlag decides whether closing, loading or exiting first asks to save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using FifaFileLibrary;
using Microsoft.Win32;

namespace FreeKickMaster
{
	public class FreeKickForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuSave;
		private System.Windows.Forms.MenuItem menuClose;
		private System.Windows.Forms.MenuItem menuExit;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Splitter splitter;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Game install folder read from the registry, without a trailing backslash; null when the
		/// key or value is absent.
		/// </summary>
		private string m_InstallDir;
		private string m_LaunchDir;
		/// <summary>
		/// Last folder chosen in any folder dialog; Load, Import and Export all start from it and
		/// update it.
		/// </summary>
		private string m_ExportFolder;
		/// <summary>
		/// True while setplays are loaded; it gates the save prompt in Load and Exit.
		/// </summary>
		private bool m_OpenFileFlag;
		private FifaFileLibrary.FifaBigFile m_ZdataFile;
		private FifaFileLibrary.FifaBigFile m_SetplaysFile;
		private System.Windows.Forms.Panel panelSelectScheme;
		private System.Windows.Forms.Panel panelEditScheme;
		private System.Windows.Forms.ComboBox comboSelectScheme;
		/// <summary>
		/// Entries matching *.FKS in the nested setplays archive, filled by Export.
		/// </summary>
		private FifaFileLibrary.FifaFile[] m_FksFiles;
		private Setplay[] m_Setplays;
		private Setplay m_CurrentSetplay;
		private Standing m_CurrentStanding;
		private Player m_CurrentPlayer;
		private Movement m_CurrentMovement;
		/// <summary>
		/// When true, edits to numericMovementX/Y write through to m_CurrentMovement;
		/// MovementToPanel clears it while it fills those controls, so that filling writes nothing
		/// back.
		/// </summary>
		private bool m_MovementSema;
		/// <summary>
		/// Scratch location reused by MovePicture while it clamps a dragged icon.
		/// </summary>
		private System.Drawing.Point m_PictureLocation;
		private System.Windows.Forms.PictureBox m_MovingPicture;
		/// <summary>
		/// Standing index of the icon being dragged, or -1 when the ball is dragged.
		/// </summary>
		private int m_MovingPictureIndex;
		/// <summary>
		/// One icon per standing of the current setplay, in standing order, so an icon's array
		/// index is its standing index.
		/// </summary>
		private System.Windows.Forms.PictureBox[] m_PlayerIcons;
		private System.Windows.Forms.PictureBox m_BallIcon;
		private System.Windows.Forms.MenuItem menuSetplays;
		private System.Windows.Forms.MenuItem menuLoad;
		private System.Windows.Forms.MenuItem menuFIFA;
		private System.Windows.Forms.MenuItem menuImport;
		private System.Windows.Forms.MenuItem menuExport;
		private System.Windows.Forms.TextBox textAction;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textScheme;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textPosition;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBallX;
		private System.Windows.Forms.TextBox textBallY;
		private System.Windows.Forms.TextBox textUnkBallX;
		private System.Windows.Forms.TextBox textUnkBallY;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textNStandings;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown numericCurrentStanding;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textStandingAction;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textAngleVersus;
		private System.Windows.Forms.TextBox textUnkAngle;
		private System.Windows.Forms.TextBox textAngle;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textUnkStandingX;
		private System.Windows.Forms.TextBox textStandingX;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textStandingY;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textUnkStandingY;
		private System.Windows.Forms.NumericUpDown numericCurrentPlayer;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textNPlayers;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Panel panelField;
		private System.Windows.Forms.PictureBox pictureBall;
		private System.Windows.Forms.TextBox textTeam;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox textControl;
		private System.Windows.Forms.TextBox textNMovements;
		private System.Windows.Forms.TextBox textPlayerUnk2;
		private System.Windows.Forms.TextBox textPlayerUnk1;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.NumericUpDown numericCurrentMovement;
		private System.Windows.Forms.TextBox textMovementY;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox textMovementX;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.PictureBox pictureAttack;
		private System.Windows.Forms.PictureBox pictureDefence;
		private System.Windows.Forms.PictureBox pictureBoth;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuHelpFile;
		private System.Windows.Forms.MenuItem menuAbout;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.GroupBox groupAdvanced;
		private System.Windows.Forms.CheckBox checkAdvanced;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox textStandingYGoal;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.NumericUpDown numericMovementX;
		private System.Windows.Forms.NumericUpDown numericMovementY;
		private System.Resources.ResourceManager resources;

		public FreeKickForm()
		{
			InitializeComponent();
			// ToField reads the player icons from this field; InitializeComponent fills only a local.
			resources = new System.Resources.ResourceManager(typeof(FreeKickForm));

			// A trailing backslash is trimmed, as every path below appends one.
			RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\EA SPORTS\FIFA 06");
			// A missing key leaves m_InstallDir null; only Import and Export use it.
			if (rk != null)
				m_InstallDir = (string)rk.GetValue("Install Dir");
			if (m_InstallDir != null && m_InstallDir.EndsWith("\\"))
				m_InstallDir = m_InstallDir.Substring(0, m_InstallDir.Length - 1);

			// The launch folder is the first folder offered by the folder dialogs.
			m_LaunchDir = Environment.CurrentDirectory;
			m_ExportFolder = m_LaunchDir;
			// Save, Close and the edit panels stay off until a load succeeds.
			EnableMenus(false);
			EnablePanels(false);
		}

		protected override void Dispose( bool disposing )
		{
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
		/// Designer-built layout; it uses its own local ResourceManager, which is why the
		/// constructor fills the resources field separately.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FreeKickForm));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuSetplays = new System.Windows.Forms.MenuItem();
			this.menuLoad = new System.Windows.Forms.MenuItem();
			this.menuSave = new System.Windows.Forms.MenuItem();
			this.menuClose = new System.Windows.Forms.MenuItem();
			this.menuExit = new System.Windows.Forms.MenuItem();
			this.menuFIFA = new System.Windows.Forms.MenuItem();
			this.menuImport = new System.Windows.Forms.MenuItem();
			this.menuExport = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuHelpFile = new System.Windows.Forms.MenuItem();
			this.menuAbout = new System.Windows.Forms.MenuItem();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.panelEditScheme = new System.Windows.Forms.Panel();
			this.checkAdvanced = new System.Windows.Forms.CheckBox();
			this.groupAdvanced = new System.Windows.Forms.GroupBox();
			this.numericMovementY = new System.Windows.Forms.NumericUpDown();
			this.numericMovementX = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.textStandingY = new System.Windows.Forms.TextBox();
			this.textNStandings = new System.Windows.Forms.TextBox();
			this.textAngleVersus = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.numericCurrentPlayer = new System.Windows.Forms.NumericUpDown();
			this.textUnkAngle = new System.Windows.Forms.TextBox();
			this.textUnkStandingX = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textUnkBallX = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textNPlayers = new System.Windows.Forms.TextBox();
			this.textUnkBallY = new System.Windows.Forms.TextBox();
			this.textPosition = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.numericCurrentStanding = new System.Windows.Forms.NumericUpDown();
			this.textBallY = new System.Windows.Forms.TextBox();
			this.textAngle = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.textUnkStandingY = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.textBallX = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.textControl = new System.Windows.Forms.TextBox();
			this.textMovementY = new System.Windows.Forms.TextBox();
			this.textMovementX = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.numericCurrentMovement = new System.Windows.Forms.NumericUpDown();
			this.textNMovements = new System.Windows.Forms.TextBox();
			this.textPlayerUnk2 = new System.Windows.Forms.TextBox();
			this.textTeam = new System.Windows.Forms.TextBox();
			this.textPlayerUnk1 = new System.Windows.Forms.TextBox();
			this.textStandingYGoal = new System.Windows.Forms.TextBox();
			this.textStandingX = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textAction = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textScheme = new System.Windows.Forms.TextBox();
			this.textStandingAction = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.panelSelectScheme = new System.Windows.Forms.Panel();
			this.label22 = new System.Windows.Forms.Label();
			this.comboSelectScheme = new System.Windows.Forms.ComboBox();
			this.splitter = new System.Windows.Forms.Splitter();
			this.panelRight = new System.Windows.Forms.Panel();
			this.panelField = new System.Windows.Forms.Panel();
			this.pictureBoth = new System.Windows.Forms.PictureBox();
			this.pictureDefence = new System.Windows.Forms.PictureBox();
			this.pictureAttack = new System.Windows.Forms.PictureBox();
			this.pictureBall = new System.Windows.Forms.PictureBox();
			this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.panelLeft.SuspendLayout();
			this.panelEditScheme.SuspendLayout();
			this.groupAdvanced.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericMovementY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMovementX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericCurrentPlayer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericCurrentStanding)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericCurrentMovement)).BeginInit();
			this.panelSelectScheme.SuspendLayout();
			this.panelRight.SuspendLayout();
			this.panelField.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuSetplays,
																					 this.menuFIFA,
																					 this.menuHelp});
			// 
			// menuSetplays
			// 
			this.menuSetplays.Index = 0;
			this.menuSetplays.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuLoad,
																						  this.menuSave,
																						  this.menuClose,
																						  this.menuExit});
			this.menuSetplays.Text = "Setplays";
			// 
			// menuLoad
			// 
			this.menuLoad.Index = 0;
			this.menuLoad.Text = "Load";
			this.menuLoad.Click += new System.EventHandler(this.menuLoad_Click);
			// 
			// menuSave
			// 
			this.menuSave.Enabled = false;
			this.menuSave.Index = 1;
			this.menuSave.Text = "Save";
			this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
			// 
			// menuClose
			// 
			this.menuClose.Enabled = false;
			this.menuClose.Index = 2;
			this.menuClose.Text = "Close";
			this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
			// 
			// menuExit
			// 
			this.menuExit.Index = 3;
			this.menuExit.Text = "Exit";
			this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
			// 
			// menuFIFA
			// 
			this.menuFIFA.Index = 1;
			this.menuFIFA.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuImport,
																					  this.menuExport});
			this.menuFIFA.Text = "FIFA 06";
			// 
			// menuImport
			// 
			this.menuImport.Index = 0;
			this.menuImport.Text = "Import";
			this.menuImport.Click += new System.EventHandler(this.menuImport_Click);
			// 
			// menuExport
			// 
			this.menuExport.Index = 1;
			this.menuExport.Text = "Export";
			this.menuExport.Click += new System.EventHandler(this.menuExport_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 2;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuHelpFile,
																					 this.menuAbout});
			this.menuHelp.Text = "Help";
			// 
			// menuHelpFile
			// 
			this.menuHelpFile.Index = 0;
			this.menuHelpFile.Text = "Help";
			this.menuHelpFile.Click += new System.EventHandler(this.menuHelpFile_Click);
			// 
			// menuAbout
			// 
			this.menuAbout.Index = 1;
			this.menuAbout.Text = "About";
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 395);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(712, 22);
			this.statusBar.TabIndex = 0;
			this.statusBar.Text = "Ready";
			// 
			// toolBar
			// 
			this.toolBar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.toolBar.DropDownArrows = true;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(712, 44);
			this.toolBar.TabIndex = 1;
			this.toolBar.Visible = false;
			// 
			// panelLeft
			// 
			this.panelLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.panelEditScheme,
																					this.panelSelectScheme});
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.Location = new System.Drawing.Point(0, 44);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(288, 351);
			this.panelLeft.TabIndex = 2;
			// 
			// panelEditScheme
			// 
			this.panelEditScheme.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.checkAdvanced,
																						   this.groupAdvanced,
																						   this.label1,
																						   this.textAction,
																						   this.label2,
																						   this.textScheme,
																						   this.textStandingAction,
																						   this.label8});
			this.panelEditScheme.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEditScheme.Location = new System.Drawing.Point(0, 40);
			this.panelEditScheme.Name = "panelEditScheme";
			this.panelEditScheme.Size = new System.Drawing.Size(288, 311);
			this.panelEditScheme.TabIndex = 1;
			this.panelEditScheme.Visible = false;
			// 
			// checkAdvanced
			// 
			this.checkAdvanced.Location = new System.Drawing.Point(8, 64);
			this.checkAdvanced.Name = "checkAdvanced";
			this.checkAdvanced.Size = new System.Drawing.Size(80, 24);
			this.checkAdvanced.TabIndex = 49;
			this.checkAdvanced.Text = "Advanced";
			this.checkAdvanced.CheckedChanged += new System.EventHandler(this.checkAdvanced_CheckedChanged);
			// 
			// groupAdvanced
			// 
			this.groupAdvanced.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.numericMovementY,
																						this.numericMovementX,
																						this.label5,
																						this.label26,
																						this.textStandingY,
																						this.textNStandings,
																						this.textAngleVersus,
																						this.label11,
																						this.label3,
																						this.label9,
																						this.numericCurrentPlayer,
																						this.textUnkAngle,
																						this.textUnkStandingX,
																						this.label7,
																						this.textUnkBallX,
																						this.label6,
																						this.textNPlayers,
																						this.textUnkBallY,
																						this.textPosition,
																						this.label13,
																						this.numericCurrentStanding,
																						this.textBallY,
																						this.textAngle,
																						this.label4,
																						this.label14,
																						this.textUnkStandingY,
																						this.label10,
																						this.label12,
																						this.textBallX,
																						this.label15,
																						this.textControl,
																						this.textMovementY,
																						this.textMovementX,
																						this.label20,
																						this.label19,
																						this.label18,
																						this.label16,
																						this.label21,
																						this.label17,
																						this.numericCurrentMovement,
																						this.textNMovements,
																						this.textPlayerUnk2,
																						this.textTeam,
																						this.textPlayerUnk1,
																						this.textStandingYGoal,
																						this.textStandingX,
																						this.label23});
			this.groupAdvanced.Location = new System.Drawing.Point(8, 88);
			this.groupAdvanced.Name = "groupAdvanced";
			this.groupAdvanced.Size = new System.Drawing.Size(272, 216);
			this.groupAdvanced.TabIndex = 48;
			this.groupAdvanced.TabStop = false;
			this.groupAdvanced.Visible = false;
			// 
			// numericMovementY
			// 
			this.numericMovementY.DecimalPlaces = 1;
			this.numericMovementY.Increment = new System.Decimal(new int[] {
																					1,
																					0,
																					0,
																					65536});
			this.numericMovementY.Location = new System.Drawing.Point(184, 184);
			this.numericMovementY.Maximum = new System.Decimal(new int[] {
																				 20,
																				 0,
																				 0,
																				 0});
			this.numericMovementY.Minimum = new System.Decimal(new int[] {
																				 20,
																				 0,
																				 0,
																				 -2147483648});
			this.numericMovementY.Name = "numericMovementY";
			this.numericMovementY.Size = new System.Drawing.Size(64, 20);
			this.numericMovementY.TabIndex = 56;
			this.numericMovementY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericMovementY.ValueChanged += new System.EventHandler(this.numericMovementY_ValueChanged);
			// 
			// numericMovementX
			// 
			this.numericMovementX.DecimalPlaces = 1;
			this.numericMovementX.Increment = new System.Decimal(new int[] {
																					1,
																					0,
																					0,
																					65536});
			this.numericMovementX.Location = new System.Drawing.Point(184, 160);
			this.numericMovementX.Maximum = new System.Decimal(new int[] {
																				 20,
																				 0,
																				 0,
																				 0});
			this.numericMovementX.Minimum = new System.Decimal(new int[] {
																				 20,
																				 0,
																				 0,
																				 -2147483648});
			this.numericMovementX.Name = "numericMovementX";
			this.numericMovementX.Size = new System.Drawing.Size(64, 20);
			this.numericMovementX.TabIndex = 55;
			this.numericMovementX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericMovementX.ValueChanged += new System.EventHandler(this.numericMovementX_ValueChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(176, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 54;
			this.label5.Text = "m. from goalline";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(96, 16);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(80, 16);
			this.label26.TabIndex = 53;
			this.label26.Text = "m. from center";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textStandingY
			// 
			this.textStandingY.Enabled = false;
			this.textStandingY.Location = new System.Drawing.Point(232, 256);
			this.textStandingY.Name = "textStandingY";
			this.textStandingY.Size = new System.Drawing.Size(40, 20);
			this.textStandingY.TabIndex = 27;
			this.textStandingY.Text = "";
			this.textStandingY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textStandingY.Visible = false;
			// 
			// textNStandings
			// 
			this.textNStandings.Enabled = false;
			this.textNStandings.Location = new System.Drawing.Point(88, 360);
			this.textNStandings.Name = "textNStandings";
			this.textNStandings.Size = new System.Drawing.Size(40, 20);
			this.textNStandings.TabIndex = 13;
			this.textNStandings.Text = "";
			this.textNStandings.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textNStandings.Visible = false;
			// 
			// textAngleVersus
			// 
			this.textAngleVersus.Enabled = false;
			this.textAngleVersus.Location = new System.Drawing.Point(112, 232);
			this.textAngleVersus.Name = "textAngleVersus";
			this.textAngleVersus.Size = new System.Drawing.Size(40, 20);
			this.textAngleVersus.TabIndex = 19;
			this.textAngleVersus.Text = "";
			this.textAngleVersus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textAngleVersus.Visible = false;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 256);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(40, 16);
			this.label11.TabIndex = 23;
			this.label11.Text = "X";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label11.Visible = false;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(32, 288);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "Position";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.Visible = false;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 232);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 18;
			this.label9.Text = "Angle Versus";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label9.Visible = false;
			// 
			// numericCurrentPlayer
			// 
			this.numericCurrentPlayer.Location = new System.Drawing.Point(112, 112);
			this.numericCurrentPlayer.Name = "numericCurrentPlayer";
			this.numericCurrentPlayer.Size = new System.Drawing.Size(48, 20);
			this.numericCurrentPlayer.TabIndex = 32;
			this.numericCurrentPlayer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericCurrentPlayer.ValueChanged += new System.EventHandler(this.numericCurrentPlayer_ValueChanged);
			// 
			// textUnkAngle
			// 
			this.textUnkAngle.Enabled = false;
			this.textUnkAngle.Location = new System.Drawing.Point(280, 232);
			this.textUnkAngle.Name = "textUnkAngle";
			this.textUnkAngle.Size = new System.Drawing.Size(40, 20);
			this.textUnkAngle.TabIndex = 22;
			this.textUnkAngle.Text = "";
			this.textUnkAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textUnkAngle.Visible = false;
			// 
			// textUnkStandingX
			// 
			this.textUnkStandingX.Enabled = false;
			this.textUnkStandingX.Location = new System.Drawing.Point(112, 256);
			this.textUnkStandingX.Name = "textUnkStandingX";
			this.textUnkStandingX.Size = new System.Drawing.Size(40, 20);
			this.textUnkStandingX.TabIndex = 25;
			this.textUnkStandingX.Text = "";
			this.textUnkStandingX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textUnkStandingX.Visible = false;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(160, 360);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 16);
			this.label7.TabIndex = 14;
			this.label7.Text = "Current Standing";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label7.Visible = false;
			// 
			// textUnkBallX
			// 
			this.textUnkBallX.Enabled = false;
			this.textUnkBallX.Location = new System.Drawing.Point(184, 288);
			this.textUnkBallX.Name = "textUnkBallX";
			this.textUnkBallX.Size = new System.Drawing.Size(40, 20);
			this.textUnkBallX.TabIndex = 10;
			this.textUnkBallX.Text = "";
			this.textUnkBallX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textUnkBallX.Visible = false;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 360);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 12;
			this.label6.Text = "Standings N.";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label6.Visible = false;
			// 
			// textNPlayers
			// 
			this.textNPlayers.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textNPlayers.Location = new System.Drawing.Point(112, 88);
			this.textNPlayers.Name = "textNPlayers";
			this.textNPlayers.ReadOnly = true;
			this.textNPlayers.Size = new System.Drawing.Size(48, 20);
			this.textNPlayers.TabIndex = 30;
			this.textNPlayers.Text = "";
			this.textNPlayers.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textUnkBallY
			// 
			this.textUnkBallY.Enabled = false;
			this.textUnkBallY.Location = new System.Drawing.Point(136, 288);
			this.textUnkBallY.Name = "textUnkBallY";
			this.textUnkBallY.Size = new System.Drawing.Size(40, 20);
			this.textUnkBallY.TabIndex = 11;
			this.textUnkBallY.Text = "";
			this.textUnkBallY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textUnkBallY.Visible = false;
			// 
			// textPosition
			// 
			this.textPosition.Enabled = false;
			this.textPosition.Location = new System.Drawing.Point(88, 288);
			this.textPosition.Name = "textPosition";
			this.textPosition.Size = new System.Drawing.Size(40, 20);
			this.textPosition.TabIndex = 4;
			this.textPosition.Text = "";
			this.textPosition.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textPosition.Visible = false;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 112);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(80, 16);
			this.label13.TabIndex = 31;
			this.label13.Text = "Select a Player";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericCurrentStanding
			// 
			this.numericCurrentStanding.Location = new System.Drawing.Point(272, 360);
			this.numericCurrentStanding.Name = "numericCurrentStanding";
			this.numericCurrentStanding.Size = new System.Drawing.Size(48, 20);
			this.numericCurrentStanding.TabIndex = 15;
			this.numericCurrentStanding.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericCurrentStanding.Visible = false;
			this.numericCurrentStanding.ValueChanged += new System.EventHandler(this.numericCurrentStanding_ValueChanged);
			// 
			// textBallY
			// 
			this.textBallY.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textBallY.Location = new System.Drawing.Point(192, 32);
			this.textBallY.Name = "textBallY";
			this.textBallY.Size = new System.Drawing.Size(48, 20);
			this.textBallY.TabIndex = 9;
			this.textBallY.Text = "";
			this.textBallY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textAngle
			// 
			this.textAngle.Enabled = false;
			this.textAngle.Location = new System.Drawing.Point(232, 232);
			this.textAngle.Name = "textAngle";
			this.textAngle.Size = new System.Drawing.Size(40, 20);
			this.textAngle.TabIndex = 21;
			this.textAngle.Text = "";
			this.textAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textAngle.Visible = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Ball position";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 88);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(88, 16);
			this.label14.TabIndex = 29;
			this.label14.Text = "Total Players N.";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textUnkStandingY
			// 
			this.textUnkStandingY.Enabled = false;
			this.textUnkStandingY.Location = new System.Drawing.Point(280, 256);
			this.textUnkStandingY.Name = "textUnkStandingY";
			this.textUnkStandingY.Size = new System.Drawing.Size(40, 20);
			this.textUnkStandingY.TabIndex = 28;
			this.textUnkStandingY.Text = "";
			this.textUnkStandingY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textUnkStandingY.Visible = false;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(176, 232);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(40, 16);
			this.label10.TabIndex = 20;
			this.label10.Text = "Angle";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label10.Visible = false;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(176, 256);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(40, 16);
			this.label12.TabIndex = 26;
			this.label12.Text = "Y";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label12.Visible = false;
			// 
			// textBallX
			// 
			this.textBallX.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textBallX.Location = new System.Drawing.Point(112, 32);
			this.textBallX.Name = "textBallX";
			this.textBallX.Size = new System.Drawing.Size(48, 20);
			this.textBallX.TabIndex = 7;
			this.textBallX.Text = "";
			this.textBallX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 208);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(48, 16);
			this.label15.TabIndex = 33;
			this.label15.Text = "Team";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label15.Visible = false;
			// 
			// textControl
			// 
			this.textControl.Enabled = false;
			this.textControl.Location = new System.Drawing.Point(48, 336);
			this.textControl.Name = "textControl";
			this.textControl.Size = new System.Drawing.Size(40, 20);
			this.textControl.TabIndex = 37;
			this.textControl.Text = "";
			this.textControl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textControl.Visible = false;
			// 
			// textMovementY
			// 
			this.textMovementY.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textMovementY.Location = new System.Drawing.Point(136, 208);
			this.textMovementY.Name = "textMovementY";
			this.textMovementY.ReadOnly = true;
			this.textMovementY.Size = new System.Drawing.Size(40, 20);
			this.textMovementY.TabIndex = 47;
			this.textMovementY.Text = "";
			this.textMovementY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textMovementY.Visible = false;
			// 
			// textMovementX
			// 
			this.textMovementX.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textMovementX.Location = new System.Drawing.Point(88, 208);
			this.textMovementX.Name = "textMovementX";
			this.textMovementX.ReadOnly = true;
			this.textMovementX.Size = new System.Drawing.Size(40, 20);
			this.textMovementX.TabIndex = 45;
			this.textMovementX.Text = "";
			this.textMovementX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textMovementX.Visible = false;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(168, 184);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(16, 16);
			this.label20.TabIndex = 46;
			this.label20.Text = "Y";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 168);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(104, 16);
			this.label19.TabIndex = 42;
			this.label19.Text = "Select a Movement";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(152, 336);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(56, 16);
			this.label18.TabIndex = 39;
			this.label18.Text = "Unknown";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label18.Visible = false;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(8, 336);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(48, 16);
			this.label16.TabIndex = 38;
			this.label16.Text = "Control";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label16.Visible = false;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(168, 160);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(16, 16);
			this.label21.TabIndex = 44;
			this.label21.Text = "X";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(8, 136);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(96, 16);
			this.label17.TabIndex = 36;
			this.label17.Text = "Total Movements";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericCurrentMovement
			// 
			this.numericCurrentMovement.Location = new System.Drawing.Point(112, 168);
			this.numericCurrentMovement.Name = "numericCurrentMovement";
			this.numericCurrentMovement.Size = new System.Drawing.Size(48, 20);
			this.numericCurrentMovement.TabIndex = 43;
			this.numericCurrentMovement.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericCurrentMovement.ValueChanged += new System.EventHandler(this.numericCurrentMovement_ValueChanged);
			// 
			// textNMovements
			// 
			this.textNMovements.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textNMovements.Location = new System.Drawing.Point(112, 136);
			this.textNMovements.Name = "textNMovements";
			this.textNMovements.ReadOnly = true;
			this.textNMovements.Size = new System.Drawing.Size(48, 20);
			this.textNMovements.TabIndex = 35;
			this.textNMovements.Text = "";
			this.textNMovements.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textPlayerUnk2
			// 
			this.textPlayerUnk2.Enabled = false;
			this.textPlayerUnk2.Location = new System.Drawing.Point(264, 336);
			this.textPlayerUnk2.Name = "textPlayerUnk2";
			this.textPlayerUnk2.Size = new System.Drawing.Size(40, 20);
			this.textPlayerUnk2.TabIndex = 41;
			this.textPlayerUnk2.Text = "";
			this.textPlayerUnk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textPlayerUnk2.Visible = false;
			// 
			// textTeam
			// 
			this.textTeam.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textTeam.Location = new System.Drawing.Point(184, 112);
			this.textTeam.Name = "textTeam";
			this.textTeam.ReadOnly = true;
			this.textTeam.Size = new System.Drawing.Size(64, 20);
			this.textTeam.TabIndex = 34;
			this.textTeam.Text = "";
			this.textTeam.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textPlayerUnk1
			// 
			this.textPlayerUnk1.Enabled = false;
			this.textPlayerUnk1.Location = new System.Drawing.Point(216, 336);
			this.textPlayerUnk1.Name = "textPlayerUnk1";
			this.textPlayerUnk1.Size = new System.Drawing.Size(40, 20);
			this.textPlayerUnk1.TabIndex = 40;
			this.textPlayerUnk1.Text = "";
			this.textPlayerUnk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textPlayerUnk1.Visible = false;
			// 
			// textStandingYGoal
			// 
			this.textStandingYGoal.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textStandingYGoal.Location = new System.Drawing.Point(192, 56);
			this.textStandingYGoal.Name = "textStandingYGoal";
			this.textStandingYGoal.ReadOnly = true;
			this.textStandingYGoal.Size = new System.Drawing.Size(48, 20);
			this.textStandingYGoal.TabIndex = 53;
			this.textStandingYGoal.Text = "";
			this.textStandingYGoal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textStandingX
			// 
			this.textStandingX.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textStandingX.Location = new System.Drawing.Point(112, 56);
			this.textStandingX.Name = "textStandingX";
			this.textStandingX.ReadOnly = true;
			this.textStandingX.Size = new System.Drawing.Size(48, 20);
			this.textStandingX.TabIndex = 24;
			this.textStandingX.Text = "";
			this.textStandingX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(8, 56);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(88, 16);
			this.label23.TabIndex = 50;
			this.label23.Text = "Player\'s Position";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Setplay Type";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textAction
			// 
			this.textAction.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textAction.Location = new System.Drawing.Point(88, 8);
			this.textAction.Name = "textAction";
			this.textAction.ReadOnly = true;
			this.textAction.Size = new System.Drawing.Size(96, 20);
			this.textAction.TabIndex = 0;
			this.textAction.Text = "";
			this.textAction.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(192, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Scheme";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textScheme
			// 
			this.textScheme.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textScheme.Location = new System.Drawing.Point(240, 8);
			this.textScheme.Name = "textScheme";
			this.textScheme.ReadOnly = true;
			this.textScheme.Size = new System.Drawing.Size(40, 20);
			this.textScheme.TabIndex = 2;
			this.textScheme.Text = "";
			this.textScheme.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textStandingAction
			// 
			this.textStandingAction.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textStandingAction.Location = new System.Drawing.Point(88, 32);
			this.textStandingAction.Name = "textStandingAction";
			this.textStandingAction.Size = new System.Drawing.Size(96, 20);
			this.textStandingAction.TabIndex = 17;
			this.textStandingAction.Text = "";
			this.textStandingAction.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 32);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 16);
			this.label8.TabIndex = 16;
			this.label8.Text = "Player\'s Action";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelSelectScheme
			// 
			this.panelSelectScheme.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.label22,
																							this.comboSelectScheme});
			this.panelSelectScheme.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSelectScheme.Location = new System.Drawing.Point(0, 0);
			this.panelSelectScheme.Name = "panelSelectScheme";
			this.panelSelectScheme.Size = new System.Drawing.Size(288, 40);
			this.panelSelectScheme.TabIndex = 0;
			this.panelSelectScheme.Visible = false;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(8, 8);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(48, 16);
			this.label22.TabIndex = 2;
			this.label22.Text = "Setplay";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboSelectScheme
			// 
			this.comboSelectScheme.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.comboSelectScheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSelectScheme.Location = new System.Drawing.Point(88, 8);
			this.comboSelectScheme.Name = "comboSelectScheme";
			this.comboSelectScheme.Size = new System.Drawing.Size(192, 21);
			this.comboSelectScheme.TabIndex = 0;
			this.comboSelectScheme.SelectedIndexChanged += new System.EventHandler(this.comboSelectScheme_SelectedIndexChanged);
			// 
			// splitter
			// 
			this.splitter.Location = new System.Drawing.Point(288, 44);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 351);
			this.splitter.TabIndex = 3;
			this.splitter.TabStop = false;
			// 
			// panelRight
			// 
			this.panelRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.panelField});
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRight.Location = new System.Drawing.Point(291, 44);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(421, 351);
			this.panelRight.TabIndex = 4;
			// 
			// panelField
			// 
			this.panelField.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelField.BackgroundImage")));
			this.panelField.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelField.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.pictureBoth,
																					 this.pictureDefence,
																					 this.pictureAttack,
																					 this.pictureBall});
			this.panelField.Location = new System.Drawing.Point(8, 8);
			this.panelField.Name = "panelField";
			this.panelField.Size = new System.Drawing.Size(400, 550);
			this.panelField.TabIndex = 0;
			// 
			// pictureBoth
			// 
			this.pictureBoth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoth.BackgroundImage")));
			this.pictureBoth.Enabled = false;
			this.pictureBoth.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoth.Image")));
			this.pictureBoth.Location = new System.Drawing.Point(64, 168);
			this.pictureBoth.Name = "pictureBoth";
			this.pictureBoth.Size = new System.Drawing.Size(16, 16);
			this.pictureBoth.TabIndex = 3;
			this.pictureBoth.TabStop = false;
			this.pictureBoth.Visible = false;
			// 
			// pictureDefence
			// 
			this.pictureDefence.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureDefence.BackgroundImage")));
			this.pictureDefence.Enabled = false;
			this.pictureDefence.Image = ((System.Drawing.Image)(resources.GetObject("pictureDefence.Image")));
			this.pictureDefence.Location = new System.Drawing.Point(64, 136);
			this.pictureDefence.Name = "pictureDefence";
			this.pictureDefence.Size = new System.Drawing.Size(16, 16);
			this.pictureDefence.TabIndex = 2;
			this.pictureDefence.TabStop = false;
			this.pictureDefence.Visible = false;
			// 
			// pictureAttack
			// 
			this.pictureAttack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureAttack.BackgroundImage")));
			this.pictureAttack.Enabled = false;
			this.pictureAttack.Image = ((System.Drawing.Image)(resources.GetObject("pictureAttack.Image")));
			this.pictureAttack.Location = new System.Drawing.Point(64, 104);
			this.pictureAttack.Name = "pictureAttack";
			this.pictureAttack.Size = new System.Drawing.Size(16, 16);
			this.pictureAttack.TabIndex = 1;
			this.pictureAttack.TabStop = false;
			this.pictureAttack.Visible = false;
			// 
			// pictureBall
			// 
			this.pictureBall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBall.BackgroundImage")));
			this.pictureBall.Location = new System.Drawing.Point(64, 64);
			this.pictureBall.Name = "pictureBall";
			this.pictureBall.Size = new System.Drawing.Size(16, 16);
			this.pictureBall.TabIndex = 0;
			this.pictureBall.TabStop = false;
			this.pictureBall.Visible = false;
			this.pictureBall.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUpService);
			this.pictureBall.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMoveService);
			this.pictureBall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownService);
			// 
			// FreeKickForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(712, 417);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelRight,
																		  this.splitter,
																		  this.panelLeft,
																		  this.toolBar,
																		  this.statusBar});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "FreeKickForm";
			this.Text = "Free Kick Master 06";
			this.panelLeft.ResumeLayout(false);
			this.panelEditScheme.ResumeLayout(false);
			this.groupAdvanced.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericMovementY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMovementX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericCurrentPlayer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericCurrentStanding)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericCurrentMovement)).EndInit();
			this.panelSelectScheme.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			this.panelField.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Windows Forms and the folder dialog need a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new FreeKickForm());
		}

		private void menuLoad_Click(object sender, System.EventArgs e)
		{
			// The current setplays are closed only when the user answers Yes or No in the save
			// dialog; Cancel keeps them open and loads nothing.
			if(m_OpenFileFlag)
			{
				if(!AskAndSave())
				{
					return;
				}
				CloseSetplays();
			}

			// New folders are hidden here because loading needs existing .FKS files.
			folderBrowser.Description = "Select a folder from which to load setplays files";
			folderBrowser.SelectedPath = m_ExportFolder;
			folderBrowser.ShowNewFolderButton = false;
			DialogResult result = folderBrowser.ShowDialog(this);
			if(result == DialogResult.OK)
			{
				m_ExportFolder = folderBrowser.SelectedPath;
			}
			else
			{
				folderBrowser.Dispose();
				return;
			}

			folderBrowser.Dispose();

			// On failure the flag stays false and the panels stay hidden, so a failed load after
			// closing leaves nothing open.
			if(OpenSetplays())
			{
				m_OpenFileFlag = true;
				EnableMenus(true);
				EnablePanels(true);
				// The combo shows each Setplay through its ToString.
				comboSelectScheme.Items.Clear();
				for(int iScheme = 0; iScheme < m_Setplays.Length; iScheme++)
				{
					comboSelectScheme.Items.Add(m_Setplays[iScheme]);
				}
				// Selecting index 0 fires SelectedIndexChanged, which shows the first setplay
				// through SetplayToPanel.
				comboSelectScheme.SelectedIndex = 0;
			}
		}

		private void EnableMenus(bool enable)
		{
			menuSave.Enabled=enable;
			menuClose.Enabled=enable;
		}

		/// <summary>
		/// Hiding also empties the field panel, ball included; ToField adds the ball back on the
		/// next display.
		/// </summary>
		private void EnablePanels(bool enable)
		{
			panelSelectScheme.Visible=enable;
			panelEditScheme.Visible=enable;
			panelField.Enabled=enable;

			if(!enable)
			{
				panelField.Controls.Clear();
			}
		}

		/// <summary>
		/// Builds one Setplay per .FKS file, in the order Directory.GetFiles returns them, and the
		/// combo keeps that order. With no files it shows an error and returns false, leaving
		/// m_Setplays as it was.
		/// </summary>
		private bool OpenSetplays()
		{
			string[] fksFileNames = Directory.GetFiles(m_ExportFolder,"*.FKS");
			if(fksFileNames.Length == 0)
			{
				Win32.MessageBox(0,"Cannot find fks files","Error - Free Kick Master 06",0);
				return false;
			}

			m_Setplays = new Setplay[fksFileNames.Length];
			for(int iFile=0; iFile < fksFileNames.Length;iFile++)
			{
				string fileName = fksFileNames[iFile];
				m_Setplays[iFile]= new Setplay(fileName);
			}
			return true;
		}

		/// <summary>
		/// Saves each loaded setplay, not only the one on screen.
		/// </summary>
		private void SaveSetplays()
		{
			for(int iSetplay = 0; iSetplay < m_Setplays.Length;iSetplay++)
			{
				m_Setplays[iSetplay].Save();
			}
		}
		
		/// <summary>
		/// Runs after the setplays archive is saved: it rebuilds and saves the companion file made
		/// from m_ZdataFile, then updates that archive's entry in fifa.fat. If fifa.fat is missing
		/// it does nothing, and the companion file is not rebuilt either.
		/// </summary>
		private void UpdateFatBh()
		{
			string fatFileName = m_InstallDir+"\\data\\fifa.fat";

			if(!File.Exists(fatFileName))
				return;

			FifaFileLibrary.BhFile bhUpdate = new FifaFileLibrary.BhFile(m_ZdataFile,true);
			bhUpdate.Save();
			FifaFileLibrary.FatFile fatFile = new FifaFileLibrary.FatFile(fatFileName);
			fatFile.UpdateBig(m_ZdataFile);
			fatFile.Save();
		}

		private void menuSave_Click(object sender, System.EventArgs e)
		{
			if(m_OpenFileFlag)
			{
				SaveSetplays();
			}
		}

		private void comboSelectScheme_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Get the selected setplay
			m_CurrentSetplay = (Setplay) comboSelectScheme.SelectedItem;
			SetplayToPanel();
		}

		private void SetplayToPanel()
		{
			// Action ids 0, 1 and 2 have names; any other id shows an empty box.
			switch (m_CurrentSetplay.m_ActionId)
			{
				case 0: textAction.Text = "Corner"; break;
				case 1: textAction.Text = "Direct Free Kick"; break;
				case 2: textAction.Text = "Indirect Free Kick"; break;
				default: textAction.Text = ""; break;
			};
			textScheme.Text = m_CurrentSetplay.m_SchemeId.ToString();
			textPosition.Text = m_CurrentSetplay.m_PositionId.ToString();
			BallToPanel();
		
			textNStandings.Text = m_CurrentSetplay.m_NStandings.ToString();
			// Value goes to 0 before Maximum is narrowed, so the old index never lies above the
			// new range. If this changes the value, the ValueChanged handler already refills the
			// panels; the explicit call below covers the case where it was 0 already. At least one
			// standing is assumed, since index 0 is read.
			numericCurrentStanding.Minimum = 0;
			numericCurrentStanding.Value = 0;
			numericCurrentStanding.Maximum = m_CurrentSetplay.m_NStandings-1;
		
			StandingToPanel();
			ToField();
		}

		private void BallToPanel()
		{
			textBallX.Text = Util.FileToMeters(m_CurrentSetplay.m_BallX).ToString("f1");
			textUnkBallX.Text = m_CurrentSetplay.m_UnkBallX.ToString();

			// Shown as 54 minus the converted Y, under the label "m. from goalline"; a converted
			// 30.0 shows as 24.0.
			textBallY.Text = (54-Util.FileToMeters(m_CurrentSetplay.m_BallY)).ToString("f1");
			textUnkBallY.Text = m_CurrentSetplay.m_UnkBallY.ToString();
		}

		private void StandingToPanel()
		{
			// Reads the selector rather than a parameter, so callers set numericCurrentStanding
			// first.
			int iCurrentStanding = (int) numericCurrentStanding.Value;
			m_CurrentStanding = m_CurrentSetplay.m_Standings[iCurrentStanding];

			switch(m_CurrentStanding.m_Action)
			{
				case 6: textStandingAction.Text = "Standing"; break;
				// A wall shows its player count, so action 1 with 4 players reads "4 Men Wall";
				// unnamed codes show as their number.
				case 1: textStandingAction.Text = m_CurrentStanding.m_NPlayers.ToString()+" Men Wall"; break;
				case 2: textStandingAction.Text = "Kicker"; break;
				case 7: textStandingAction.Text = "Post-Man"; break;
				default: textStandingAction.Text = m_CurrentStanding.m_Action.ToString(); break;
			};
			textAngleVersus.Text = m_CurrentStanding.m_AngleVersus.ToString();
			textAngle.Text = Util.FileToAngle(m_CurrentStanding.m_Angle).ToString("f0");
			textUnkAngle.Text = m_CurrentStanding.m_UnkAngle.ToString();
			textStandingX.Text = Util.FileToMeters(m_CurrentStanding.m_X).ToString("f1");
			textUnkStandingX.Text = m_CurrentStanding.m_UnkX.ToString();
			textStandingY.Text = Util.FileToMeters(m_CurrentStanding.m_Y).ToString("f1");
			textStandingYGoal.Text = (54-Util.FileToMeters(m_CurrentStanding.m_Y)).ToString("f1");
			textUnkStandingY.Text = m_CurrentStanding.m_UnkY.ToString();
			textNPlayers.Text = m_CurrentStanding.m_NPlayers.ToString();
			// Same reset order as the standing selector; it assumes the standing has at least one
			// player.
			numericCurrentPlayer.Minimum = 0;
			numericCurrentPlayer.Value = 0;
			numericCurrentPlayer.Maximum = m_CurrentStanding.m_NPlayers-1;
			PlayerToPanel();
		}

		private void PlayerToPanel()
		{
			int iCurrentPlayer = (int) numericCurrentPlayer.Value;
			m_CurrentPlayer = m_CurrentStanding.m_Players[iCurrentPlayer];

			// Team 0 is attacking and 1 defending; any other value leaves the box empty.
			switch(m_CurrentPlayer.m_Team)
			{
				case 0: textTeam.Text = "Attacking"; break;
				case 1: textTeam.Text = "Defending"; break;
				default: textTeam.Text = "";break;
			};
			textNMovements.Text = m_CurrentPlayer.m_NMovements.ToString();
			textControl.Text = m_CurrentPlayer.m_Control.ToString();
			textPlayerUnk1.Text = m_CurrentPlayer.m_Unk1.ToString();
			textPlayerUnk2.Text = m_CurrentPlayer.m_Unk2.ToString();
			// Same reset order again; it assumes the player has at least one movement.
			numericCurrentMovement.Minimum = 0;
			numericCurrentMovement.Value = 0;
			numericCurrentMovement.Maximum = m_CurrentPlayer.m_NMovements-1;
			MovementToPanel();
		}

		private void MovementToPanel()
		{
			int iCurrentMovement = (int) numericCurrentMovement.Value;
			m_CurrentMovement = m_CurrentPlayer.m_Movements[iCurrentMovement];

			textMovementX.Text = Util.FileToMeters(m_CurrentMovement.m_X).ToString("f1");
			textMovementY.Text = Util.FileToMeters(m_CurrentMovement.m_Y).ToString("f1");

			// With the flag false, the ValueChanged handlers fired by the next two assignments
			// change nothing in the file data. The converted values must lie within the controls'
			// -20 to 20 range, or the Value setter throws.
			m_MovementSema = false;
			numericMovementX.Value = (decimal) Util.FileToMeters(m_CurrentMovement.m_X);
			numericMovementY.Value = (decimal) Util.FileToMeters(m_CurrentMovement.m_Y);
			m_MovementSema = true;
		}

		private void ToField()
		{
			// Clearing removes the designer-placed pictureAttack, pictureDefence and pictureBoth
			// as well, so only the ball is added back and player icons take their images from the
			// resources. The icons of the setplay shown before, and their images, are released.
			if(m_PlayerIcons != null)
			{
				foreach(PictureBox icon in m_PlayerIcons)
				{
					if(icon.Image != null)
					{
						icon.Image.Dispose();
					}
					icon.Dispose();
				}
			}
			panelField.Controls.Clear();
			panelField.Controls.Add(pictureBall);
			
			int x = Util.FileToFieldX(m_CurrentSetplay.m_BallX);
			int y = Util.FileToFieldY(m_CurrentSetplay.m_BallY);

			pictureBall.Location = new Point(x,y);
			pictureBall.Visible = true;
			pictureBall.Cursor = Cursors.Hand;

			// A standing with no players gets an icon with no image.
			m_PlayerIcons = new PictureBox[m_CurrentSetplay.m_NStandings];
			for(int iStanding = 0; iStanding < m_CurrentSetplay.m_NStandings; iStanding ++)
			{
				// Check wether there are both kind of players
				bool attackFound = false;
				bool defendFound = false;
				for(int iPlayer = 0; iPlayer < m_CurrentSetplay.m_Standings[iStanding].m_NPlayers; iPlayer ++)
				{
					// Any team other than 0 counts as defending here.
					if(m_CurrentSetplay.m_Standings[iStanding].m_Players[iPlayer].m_Team == 0)
					{
						attackFound = true;
					}
					else
					{
						defendFound = true;
					}
				}

				m_PlayerIcons[iStanding] = new PictureBox();
				m_PlayerIcons[iStanding].Width = 16;
				m_PlayerIcons[iStanding].Height = 16;

				// Icons are added after the ball, so the ball stays at index 0 of the panel's
				// controls.
				panelField.Controls.Add(m_PlayerIcons[iStanding]);

				if(attackFound && defendFound)
				{
					m_PlayerIcons[iStanding].Image = (System.Drawing.Image) resources.GetObject("pictureBoth.Image");
				}
				else if(attackFound)
				{
					m_PlayerIcons[iStanding].Image = (System.Drawing.Image) resources.GetObject("pictureAttack.Image");
				}
				else if(defendFound)
				{
					m_PlayerIcons[iStanding].Image = (System.Drawing.Image) resources.GetObject("pictureDefence.Image");
				}

				x = Util.FileToFieldX(m_CurrentSetplay.m_Standings[iStanding].m_X);
				y = Util.FileToFieldY(m_CurrentSetplay.m_Standings[iStanding].m_Y);

				m_PlayerIcons[iStanding].Location = new Point(x,y);
				m_PlayerIcons[iStanding].Visible = true;
				m_PlayerIcons[iStanding].Cursor = Cursors.Hand;

				// Icons share the ball's mouse handlers; MouseDownService tells them apart by
				// searching m_PlayerIcons.
				m_PlayerIcons[iStanding].MouseUp += new MouseEventHandler(this.MouseUpService); 
				m_PlayerIcons[iStanding].MouseMove += new MouseEventHandler(this.MouseMoveService); 
				m_PlayerIcons[iStanding].MouseDown += new MouseEventHandler(this.MouseDownService); 
			}
		}

		private void menuExport_Click(object sender, System.EventArgs e)
		{
			ExportFksFile();
		}

		private void menuImport_Click(object sender, System.EventArgs e)
		{
			ImportFksFile();
		}

		/// <summary>
		/// Copies every .FKS entry of the nested setplays archive into the chosen folder,
		/// overwriting nothing else, and reports the count on the status bar.
		/// </summary>
		private void ExportFksFile()
		{
			folderBrowser.Description = "Select a folder where to export setplays files";
			folderBrowser.SelectedPath = m_ExportFolder;
			folderBrowser.ShowNewFolderButton = true;
			DialogResult result = folderBrowser.ShowDialog(this);
			if(result == DialogResult.OK)
			{
				m_ExportFolder = folderBrowser.SelectedPath;
			}
			else
			{
				folderBrowser.Dispose();
				return;
			}

			folderBrowser.Dispose();


			if(!LoadBigFiles())
			{
				return;
			}

			// Kept in m_FksFiles, but only the entry names are used to export.
			m_FksFiles = m_SetplaysFile.GetArchivedFiles("*.FKS");
			if(m_FksFiles.Length == 0)
			{
				Win32.MessageBox(0,"Cannot find fks files","Error - Free Kick Master 06",0);
				return;
			}

			statusBar.Text="Exporting ...";
			for(int iFile=0; iFile < m_FksFiles.Length;iFile++)
			{
				string fileName = m_FksFiles[iFile].Name;
				m_SetplaysFile.ExportFile(fileName,m_ExportFolder);
			}
			statusBar.Text=m_FksFiles.Length.ToString()+" file(s) exported";
		}

		/// <summary>
		/// Replaces archive entries with same-named .FKS files from the chosen folder. Files with
		/// no matching entry are skipped and not counted: with 5 files of which 3 match, the status
		/// shows "3 file(s) imported". The nested archive is saved even when nothing matched, then
		/// UpdateFatBh refreshes the index files.
		/// </summary>
		private void ImportFksFile()
		{
			folderBrowser.Description = "Select a folder from which to import setplays files";
			folderBrowser.SelectedPath = m_ExportFolder;
			folderBrowser.ShowNewFolderButton = false;
			DialogResult result = folderBrowser.ShowDialog(this);
			if(result == DialogResult.OK)
			{
				m_ExportFolder = folderBrowser.SelectedPath;
			}
			else
			{
				folderBrowser.Dispose();
				return;
			}

			folderBrowser.Dispose();

			if(!LoadBigFiles())
			{
				return;
			}

			string[] fksFileNames = Directory.GetFiles(m_ExportFolder,"*.FKS");
			if(fksFileNames.Length == 0)
			{
				Win32.MessageBox(0,"Cannot find fks files","Error - Free Kick Master 06",0);
				return;
			}

			statusBar.Text="Importing ...";

			int nImportedFiles = 0;
			for(int iFile=0; iFile < fksFileNames.Length;iFile++)
			{
				string fileName = Path.GetFileName(fksFileNames[iFile]);
				int iIndex = m_SetplaysFile.GetArchivedFileIndex(fileName);
				if(iIndex >= 0)
				{
					m_SetplaysFile.ImportReplacingFile(fksFileNames[iFile],iIndex);
					nImportedFiles++;
				}
			}
			statusBar.Text=nImportedFiles.ToString()+" file(s) imported";

			m_SetplaysFile.Save();
			UpdateFatBh();
		}

		/// <summary>
		/// Opens the data archive under the install folder and finds setplays.big inside it. It
		/// wraps that entry as an archive of its own and puts the wrapper back into the outer file
		/// list in place of the plain entry. Each call builds fresh objects, so any archive state
		/// from an earlier import or export is dropped.
		/// </summary>
		private bool LoadBigFiles()
		{
			string zdataFileName = m_InstallDir+"\\data\\zdata_23.big";

			if(!File.Exists(zdataFileName))
			{
				Win32.MessageBox(0,"Cannot open zdata_23.big","error - Free Kick Master 06",0);
				return false;
			}

			m_ZdataFile = new FifaFileLibrary.FifaBigFile(zdataFileName);
	
			int iSetplaysFile = m_ZdataFile.GetArchivedFileIndex("setplays.big");
			if(iSetplaysFile == -1)
			{
				Win32.MessageBox(0,"Cannot find setplays.big in zdata_23.big","error - Free Kick Master 06",0);
				return false;
			}
			m_SetplaysFile = new FifaFileLibrary.FifaBigFile(m_ZdataFile.Files[iSetplaysFile]);
			m_ZdataFile.Files[iSetplaysFile]=m_SetplaysFile;
			if(m_SetplaysFile == null)
			{
				Win32.MessageBox(0,"Cannot open setplays.big","error - Free Kick Master 06",0);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Also fired by code that sets the selector, such as SetplayToPanel and MouseDownService,
		/// so the panels follow those changes too.
		/// </summary>
		private void numericCurrentStanding_ValueChanged(object sender, System.EventArgs e)
		{
			StandingToPanel();
		}

		private void numericCurrentPlayer_ValueChanged(object sender, System.EventArgs e)
		{
			PlayerToPanel();
		}

		private void numericCurrentMovement_ValueChanged(object sender, System.EventArgs e)
		{
			MovementToPanel();
		}

		/// <summary>
		/// The icon's final pixel location becomes file units, stored in the dragged standing or in
		/// the ball, and only that part of the panels is refreshed. The drag state is cleared
		/// first, so later mouse moves do nothing until the next mouse down.
		/// </summary>
		private void MouseUpService(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			int x = m_MovingPicture.Location.X;
			int y = m_MovingPicture.Location.Y;
			m_MovingPicture = null;
				
			if(m_MovingPictureIndex >= 0)
			{
				m_CurrentSetplay.m_Standings[m_MovingPictureIndex].m_X = Util.FieldXToFile(x);
				m_CurrentSetplay.m_Standings[m_MovingPictureIndex].m_Y = Util.FieldYToFile(y);
				StandingToPanel();
			}
			else
			{
				m_CurrentSetplay.m_BallX = Util.FieldXToFile(x);
				m_CurrentSetplay.m_BallY = Util.FieldYToFile(y);
				BallToPanel();
			}
		}
		
		private void MouseMoveService(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			if(m_MovingPicture != null)
			{
				// Moves only between a mouse down and a mouse up.
				MovePicture(e, m_MovingPicture);
			}
		}
					  		
		private void MouseDownService(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			// The sender is either the ball or one of m_PlayerIcons.
			m_MovingPicture = (PictureBox) sender;
			m_MovingPictureIndex = -1;
			for(int iStanding=0;iStanding < m_CurrentSetplay.m_NStandings ; iStanding++)
			{
				if(m_MovingPicture == m_PlayerIcons[iStanding])
				{
					m_MovingPictureIndex = iStanding;
					// Selecting the dragged standing refills the standing, player and movement
					// panels through the ValueChanged handler.
					numericCurrentStanding.Value = m_MovingPictureIndex;
					break;
				}
			}
		}

		private void MovePicture(System.Windows.Forms.MouseEventArgs e,System.Windows.Forms.PictureBox picture)
		{
			// Mouse coordinates are relative to the icon, so subtracting half the 16-pixel size
			// centers it under the cursor: an icon at (100,200) with the mouse at (20,5) moves by
			// (12,-3) to (112,197).
			int x = e.X-8;
			int y = e.Y-8;

			if(picture.Location.X+x<0)
			{
				x = -picture.Location.X;
			}
			// Util.FieldWidth is the panel width 400 less the icon width 16, and Util.FieldHeight is
			// 550 less 16, so the icon stays fully inside the field.
			if(picture.Location.X+x>Util.FieldWidth)
			{
				x = Util.FieldWidth-picture.Location.X;
			}
			if(picture.Location.Y+y<0)
			{
				y = -picture.Location.Y;
			}
			if(picture.Location.Y+y>Util.FieldHeight)
			{
				y = Util.FieldHeight-picture.Location.Y;
			}
			
			m_PictureLocation.X=picture.Location.X+x;
			m_PictureLocation.Y=picture.Location.Y+y;

			// A second clamp on the final location keeps it within the same bounds.
			if(m_PictureLocation.X<0)
			{
				m_PictureLocation.X=0;
			}
			if(m_PictureLocation.X>Util.FieldWidth)
			{
				m_PictureLocation.X=Util.FieldWidth;
			}
			if(m_PictureLocation.Y<0)
			{
				m_PictureLocation.Y=0;
			}
			if(m_PictureLocation.Y>Util.FieldHeight)
			{
				m_PictureLocation.Y=Util.FieldHeight;
			}
			picture.Location = m_PictureLocation;
		}

		private void menuHelpFile_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, "FreeKickMaster06.htm");
		}

		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			Win32.MessageBox(0,"Release 1.0 by Tom Carver","About Free Kick Master 06",0);
		}

		private void menuExit_Click(object sender, System.EventArgs e)
		{
			// With setplays open, the program exits only after Yes or No in the save dialog;
			// Cancel keeps it running.
			if(m_OpenFileFlag)
			{
				if(AskAndSave())
				{
					Application.Exit();
				}
			}
			else
			{
				Application.Exit();
			}
		}

		/// <summary>
		/// Returns true when the user answered Yes, after saving all setplays, or No, without
		/// saving; any other result, such as Cancel, returns false. The dialog is disposed on every
		/// path.
		/// </summary>
		private bool AskAndSave()
		{
			SaveForm askMessageForm = new SaveForm();
			DialogResult result = askMessageForm.ShowDialog();
			if(result == DialogResult.Yes)
			{
				SaveSetplays();
				askMessageForm.Dispose();
				return true;
			}
			else if(result == DialogResult.No)
			{
				askMessageForm.Dispose();
				return true;
			}
			else
			{
				askMessageForm.Dispose();
				return false;
			}
		}

		/// <summary>
		/// Close is enabled only while setplays are open, so no flag check is needed here.
		/// </summary>
		private void menuClose_Click(object sender, System.EventArgs e)
		{
			if(AskAndSave())
			{
				CloseSetplays();
			}
		}

		/// <summary>
		/// The Setplay objects stay in m_Setplays until the next successful load replaces them.
		/// </summary>
		private void CloseSetplays()
		{
			m_OpenFileFlag = false;
			EnablePanels(false);
			EnableMenus(false);
		}

		private void checkAdvanced_CheckedChanged(object sender, System.EventArgs e)
		{
			// The group holds the player and movement selectors and the movement editors, so they
			// are seen only in advanced mode.
			groupAdvanced.Visible = checkAdvanced.Checked;
		}

		private void numericMovementX_ValueChanged(object sender, System.EventArgs e)
		{
			// Writes through only for user edits; the flag is false while MovementToPanel fills
			// the control. The read-only textMovementX is not refreshed here.
			if(m_MovementSema == true)
			{
				m_MovementSema = false;
				m_CurrentMovement.m_X = Util.MetersToFile((double) numericMovementX.Value);
				m_MovementSema = true;
			}
		}

		private void numericMovementY_ValueChanged(object sender, System.EventArgs e)
		{
			// Same rule as the X handler, for the Y coordinate.
			if(m_MovementSema == true)
			{
				m_MovementSema = false;
				m_CurrentMovement.m_Y = Util.MetersToFile((double) numericMovementY.Value);
				m_MovementSema = true;
			}
		}
	}
}
