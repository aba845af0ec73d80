/*
 * A Windows Forms editor for audio archives that opens one of three kinds of data at a time: chant
 * archives, a per-language pair of commentary archives, or the song list. It lists their headers
 * and sound entries and writes changes back through the FifaFileLibrary archive classes. The field
 * m_CurrentEditing is 1 for chants, 2 for commentary, 3 for songs and 0 for nothing, and the menu,
 * toolbar and editor-exit handlers branch on it to pick the chant, sample or song routine. When
 * something is already open, an open first goes through AskAndSave and CloseFile; then an Open
 * method loads the archives and EnablePanels shows the matching controls. Conversion runs the
 * external sx program in m_LaunchDir. Editing exports a .wav to m_ExportFolder, starts an editor
 * process with the form disabled, and imports the file again in processAudacity_Exited only if its
 * write time changed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

using FifaFileLibrary;

namespace SoundMaster
{
	public class SoundMasterForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Label labelAudio;
		private System.Windows.Forms.TextBox textAudioFolder;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.MenuItem menuOpen;
		private System.Windows.Forms.MenuItem menuEngComm;
		private System.Windows.Forms.MenuItem menuFraComm;
		private System.Windows.Forms.MenuItem menuGerComm;
		private System.Windows.Forms.MenuItem menuItaComm;
		private System.Windows.Forms.MenuItem menuSpaComm;

		private System.Windows.Forms.MenuItem menuSave;
		private System.Windows.Forms.MenuItem menuClose;
		private System.Windows.Forms.MenuItem menuExit;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuHelpFile;
		private System.Windows.Forms.MenuItem menuAbout;
		private System.Windows.Forms.MenuItem menuOptions;

		private System.ComponentModel.IContainer components;



		/// <summary>
		/// project specific directory
		/// </summary>
		private string m_LaunchDir;
		/// <summary>
		/// Working directory, export folder
		/// </summary>
		private string m_ExportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

		/// <summary>
		/// Fifa audio folder
		/// </summary>
		private string m_AudioFolder;

		/// <summary>
		/// chants.big file associated
		/// </summary>
		private FifaFileLibrary.FifaBigFile m_ChantsBig;
		/// <summary>
		/// audio.big file associated
		/// </summary>
		private FifaFileLibrary.FifaBigFile m_AudioBig;
		/// <summary>
		/// chants.bin file associated
		/// </summary>
		private FifaFileLibrary.FifaFile m_ChantsBin;
		
		/// <summary>
		/// active chant header collection
		/// </summary>
		private ChantHeaders m_ChantHeaders;
		/// <summary>
		/// active chant header
		/// </summary>
		private ChantHeader m_ChantHeader;

		/// <summary>
		/// the commentary header file name
		/// </summary>
		private string m_HdrBigFileName;
		/// <summary>
		/// the commentry sample file name
		/// </summary>
		private string m_DatBigFileName;

		/// <summary>
		/// the commentary header file image 
		/// </summary>
		private FifaFileLibrary.FifaBigFile m_HdrBig;
		/// <summary>
		/// the commentary sample file image
		/// </summary>
		private FifaFileLibrary.FifaBigFile m_DatBig;
		/// <summary>
		/// the commentary header collection
		/// </summary>
		private CommentaryHeaders m_CommentaryHeaders;
		/// <summary>
		/// the commentary header
		/// </summary>
		private CommentaryHeader m_CommentaryHeader;
		/// <summary>
		/// the commentary sample collection
		/// </summary>
		private SoundCollection m_CommentarySounds;

		
		/// <summary>
		/// The Fifa database file name
		/// </summary>
		private string m_FifaDbFileName;
		/// <summary>
		/// THe localized datbase file name
		/// </summary>
		private string m_LangDbFileName;
		/// <summary>
		/// The Fifa database image
		/// </summary>
		public FifaFileLibrary.DbFile m_FifaDbFile;
		/// <summary>
		/// The localized database image
		/// </summary>
		public FifaFileLibrary.DbFile m_LangDbFile;
		/// <summary>
		/// The player id translation
		/// </summary>
		public IdMnemonic m_Players;
		/// <summary>
		/// The league id translation
		/// </summary>
		private IdMnemonic m_Leagues;
		/// <summary>
		/// The team id translation
		/// </summary>
		private IdMnemonic m_Teams;
		/// <summary>
		/// The Region id translation
		/// </summary>
		private IdMnemonic m_Regions;
		/// <summary>
		/// The Event id translation
		/// </summary>
		private IdMnemonic m_TeamEvents;
		/// <summary>
		/// The Event id translation
		/// </summary>
		private IdMnemonic m_RegionEvents;
		/// <summary>
		/// The Event id translation
		/// </summary>
		private IdMnemonic m_PlayerEvents;
		/// <summary>
		/// The Event id translation
		/// </summary>
		private IdMnemonic m_LeagueEvents;

		/// <summary>
		/// current edited file name
		/// </summary>
		private string m_EditFileName;
		/// <summary>
		/// current edited file DateTime
		/// </summary>
		private DateTime m_EditDateTime;

		/// <summary>
		/// song list file
		/// </summary>
		private FifaFileLibrary.FifaFile m_SonglistBin;
		/// <summary>
		/// song heaer collection
		/// </summary>
		private SongHeaders m_SongHeaders;
		/// <summary>
		/// active song header
		/// </summary>
		private SongHeader m_SongHeader;


		/// <summary>
		/// Launch directory
		/// </summary>
		public string LaunchDir
		{
			get{return m_LaunchDir;}
			set{m_LaunchDir = value;}
		}

		/// <summary>
		/// what kind of file have to be saved
		/// </summary>
		private int m_CurrentEditing = 0;

		/// <summary>
		/// keep the last selected item
		/// </summary>
		private System.Windows.Forms.ListViewItem m_LastSelectedItem = null;

		private System.Windows.Forms.ListView listChants;
		private System.Windows.Forms.ColumnHeader headerName;
		private System.Windows.Forms.ColumnHeader headerType;
		private System.Windows.Forms.ColumnHeader headerId;
		private System.Windows.Forms.ColumnHeader headerEvent;

		private System.Windows.Forms.ToolBar toolBarLeft;
		private System.Windows.Forms.ToolBarButton buttonExportSound;
		private System.Windows.Forms.ToolBarButton buttonRenameSound;
		private System.Windows.Forms.ToolBarButton buttonRemoveSound;
		private System.Windows.Forms.ToolBarButton buttonAddChant;
		private System.Windows.Forms.ToolBarButton buttonRemoveChant;
		private System.Windows.Forms.ToolBar toolBarRight;
		private System.Windows.Forms.Panel panelChantDetails;
		private System.Windows.Forms.ListBox listSound;
		private System.Windows.Forms.ToolBarButton buttonCloneChant;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboChantNames;
		private System.Windows.Forms.Label labelTeamId;
		private System.Windows.Forms.Label labelChantType;
		private System.Windows.Forms.Label labelEvent;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		private System.Windows.Forms.ToolBarButton buttonEditSound;
		private System.Diagnostics.Process processSX;
		private System.Diagnostics.Process processAudacity;
		private System.Windows.Forms.ToolBarButton buttonImportNewSound;
		private System.Windows.Forms.ComboBox comboIdentifier;
		private System.Windows.Forms.ComboBox comboEvent;
		private System.Windows.Forms.ComboBox comboChantType;

		/// <summary>
		/// Set to true when an open succeeds and cleared by CloseFile. Save, exit and the open
		/// handlers read it to decide whether AskAndSave must run first.
		/// </summary>
		private bool m_OpenFileFlag = false;
		/// <summary>
		/// True from LaunchAudacity until processAudacity_Exited. While it is set, EditChant,
		/// EditSample and EditSong refuse to start a second editing session.
		/// </summary>
		private bool m_EditFileFlag = false;

		private System.Windows.Forms.OpenFileDialog openFileDialog;

		private System.Windows.Forms.Panel panelLeftTop;
		private System.Windows.Forms.Splitter splitterH2;


		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ListBox listSpeech;
		private System.Windows.Forms.MenuItem menuDutCommentary;
		private System.Windows.Forms.ToolBarButton buttonImportSpeech;
		private System.Windows.Forms.ToolBarButton buttonExportSpeech;
		private System.Windows.Forms.ToolBarButton buttonClonePlayer;
		private System.Windows.Forms.ToolBarButton buttonRemovePlayer;
		private System.Windows.Forms.ToolBarButton buttonImportPlayer;
		private System.Windows.Forms.ToolBarButton buttonSep1;
		private System.Windows.Forms.ToolBarButton buttonSep2;
		private System.Windows.Forms.ToolBarButton buttonImportAsf;
		private System.Windows.Forms.ToolBarButton buttonExportAsf;
		private System.Windows.Forms.ToolBarButton buttonSep3;
		private System.Windows.Forms.TreeView treeViewLeft;
		private System.Windows.Forms.MenuItem menuTempFolder;
		private System.Windows.Forms.MenuItem menuOpenChants;
		private System.Windows.Forms.MenuItem menuOpenCommentary;
		private System.Windows.Forms.MenuItem menuChants;
		private System.Windows.Forms.MenuItem menuCommentary;
		private System.Windows.Forms.MenuItem menuChantsImport;
		private System.Windows.Forms.MenuItem menuChantsExport;
		private System.Windows.Forms.MenuItem menuChantsEdit;
		private System.Windows.Forms.MenuItem menuNewReference;
		private System.Windows.Forms.MenuItem menuCloneReference;
		private System.Windows.Forms.MenuItem menuRemoveReference;
		private System.Windows.Forms.MenuItem menuChantsRemove;
		private System.Windows.Forms.MenuItem menuImportSound;
		private System.Windows.Forms.MenuItem menuExportSound;
		private System.Windows.Forms.MenuItem menuEditSound;
		private System.Windows.Forms.MenuItem menuImportSpeech;
		private System.Windows.Forms.MenuItem menuExportSpeech;
		private System.Windows.Forms.MenuItem menuClonePlayer;
		private System.Windows.Forms.MenuItem menuRemovePlayer;
		private System.Windows.Forms.MenuItem menuSearchPlayer;
		private System.Windows.Forms.ToolBarButton buttonSearchPlayer;
		private System.Windows.Forms.Label labelSongInfo;
		private System.Windows.Forms.Panel panelSongDetails;
		private System.Windows.Forms.TextBox textSongInfo1;
		private System.Windows.Forms.TextBox textSongInfo2;
		private System.Windows.Forms.TextBox textSongInfo3;
		private System.Windows.Forms.MenuItem menuSongs;
		private System.Windows.Forms.MenuItem menuExportSong;
		private System.Windows.Forms.MenuItem menuImportSong;
		private System.Windows.Forms.MenuItem menuEditSong;
		private System.Windows.Forms.Panel panelLeftBottom;
		private System.Windows.Forms.MenuItem menuHelpEng;
		private System.Windows.Forms.MenuItem menuHelpIta;
		private System.Windows.Forms.MenuItem menuImportChantsAsf;
		private System.Windows.Forms.MenuItem menuImportChantsWav;
		private System.Windows.Forms.MenuItem menuExportChantsAsf;
		private System.Windows.Forms.MenuItem menuExportChantsWav;
		private System.Windows.Forms.MenuItem menuOpenSong;
		private System.Windows.Forms.MenuItem menuPorComm;
		private System.Windows.Forms.MenuItem menuDanComm;
		private System.Windows.Forms.MenuItem menuGreComm;
		private System.Windows.Forms.MenuItem menuHunComm;
		private System.Windows.Forms.MenuItem menuKorComm;
		private System.Windows.Forms.MenuItem menuMexComm;
		private System.Windows.Forms.MenuItem menuNorComm;
		private System.Windows.Forms.MenuItem menuPolComm;
		private System.Windows.Forms.MenuItem menuRusComm;
		private System.Windows.Forms.MenuItem menuBraComm;
		private System.Windows.Forms.MenuItem menuSweComm;
		private System.Windows.Forms.MenuItem menuRemoveUnusedPlayers;
		private System.Windows.Forms.MenuItem menuImportAllPlayers;



		/// <summary>
		/// List view comparer class
		/// </summary>
		public class ListViewItemComparer : IComparer 
		{
			/// <summary>
			/// Holds the SubItems column to read, the sort direction, and whether the text is
			/// parsed as an integer. The parameterless constructor compares column 0 ascending as
			/// strings.
			/// </summary>
			private int m_Col;
			private SortOrder m_Sorting = SortOrder.Ascending; 
			private bool m_Numeric=false;

			/// <summary>
			/// default constructor
			/// </summary>
			public ListViewItemComparer() 
			{
				m_Col = 0;
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="column">The column to be compared</param>
			public ListViewItemComparer(int column) 
			{
				m_Col = column;
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="column">The column to be compared</param>
			/// <param name="sorting">The sorting method</param>
			public ListViewItemComparer(int column, SortOrder sorting)
			{
				m_Col = column;
				m_Sorting = sorting;
				m_Numeric = false;
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="column">The column to be compared</param>
			/// <param name="sorting">The sorting method</param>
			/// <param name="numeric">The string values are numbers</param>
			public ListViewItemComparer(int column, SortOrder sorting, bool numeric)
			{
				m_Col = column;
				m_Sorting = sorting;
				m_Numeric = numeric;
			}
			/// <summary>
			/// Compare two items
			/// </summary>
			/// <param name="x"></param>
			/// <param name="y"></param>
			/// <returns></returns>
			public int Compare(Object x, Object y) 
			{
				// Reads the text of column m_Col from both items. In numeric mode both texts are
				// converted to int and subtracted, so "12" comes after "9", although as strings
				// "12" sorts before "9". Descending order negates the result: comparing 3 with 7
				// gives -4 ascending and 4 descending.
				int returnVal= 0;
				string s1 = ((ListViewItem)x).SubItems[m_Col].Text;
				string s2 = ((ListViewItem)y).SubItems[m_Col].Text;

				if(m_Numeric)									// numeric comparison
				{
					int n1 = Convert.ToInt32(s1);
					int n2 = Convert.ToInt32(s2);
					returnVal = n1 - n2;
				}
				else											// string comparison
				{
					returnVal = String.Compare(s1, s2);
				}
				if (m_Sorting == SortOrder.Ascending)
				{
					return returnVal;
				}
				else
				{
					return -returnVal;
				}
			}
		}

		/// <summary>
		/// Initialize the form
		/// </summary>
		public SoundMasterForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();


			//get audio folder from registry
			RegistryKey rk;

			// The install directory is read from a machine-wide key. When that key is absent, the
			// fixed default path below is used instead.
			rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\EA SPORTS\\FIFA 06");
			if(rk != null)
			{
				string installFolder = (string)rk.GetValue("Install Dir");

				// A trailing backslash is stripped so that appending the data\audio part gives a
				// single separator. For example, D:\Games\X\ becomes D:\Games\X\data\audio.
				if(installFolder.EndsWith("\\"))
				{
					installFolder = installFolder.Substring(0, installFolder.Length-1);
				}

				m_AudioFolder = installFolder + "\\data\\audio";

			}
			else
			{
				m_AudioFolder = "C:\\Programmi\\EA SPORTS\\FIFA 06\\data\\audio";
			}

			// The current directory at start-up becomes the working folder for sx and for all its
			// temporary .asf and .wav files.
			m_LaunchDir = Environment.CurrentDirectory;
			// Assigning the text raises textAudioFolder_TextChanged, which writes the same value
			// back into m_AudioFolder.
			textAudioFolder.Text = m_AudioFolder;

			// When the options key does not exist yet, CreateOptions creates it and stores the
			// export folder, which at this point is still the user's Personal folder from the
			// field initializer.
			if(! LoadOptions())
			{
				CreateOptions();

			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new SoundMasterForm());
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SoundMasterForm));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuOpen = new System.Windows.Forms.MenuItem();
			this.menuOpenChants = new System.Windows.Forms.MenuItem();
			this.menuOpenCommentary = new System.Windows.Forms.MenuItem();
			this.menuBraComm = new System.Windows.Forms.MenuItem();
			this.menuDanComm = new System.Windows.Forms.MenuItem();
			this.menuDutCommentary = new System.Windows.Forms.MenuItem();
			this.menuEngComm = new System.Windows.Forms.MenuItem();
			this.menuFraComm = new System.Windows.Forms.MenuItem();
			this.menuGerComm = new System.Windows.Forms.MenuItem();
			this.menuGreComm = new System.Windows.Forms.MenuItem();
			this.menuHunComm = new System.Windows.Forms.MenuItem();
			this.menuItaComm = new System.Windows.Forms.MenuItem();
			this.menuKorComm = new System.Windows.Forms.MenuItem();
			this.menuMexComm = new System.Windows.Forms.MenuItem();
			this.menuNorComm = new System.Windows.Forms.MenuItem();
			this.menuPolComm = new System.Windows.Forms.MenuItem();
			this.menuPorComm = new System.Windows.Forms.MenuItem();
			this.menuRusComm = new System.Windows.Forms.MenuItem();
			this.menuSpaComm = new System.Windows.Forms.MenuItem();
			this.menuSweComm = new System.Windows.Forms.MenuItem();
			this.menuOpenSong = new System.Windows.Forms.MenuItem();
			this.menuSave = new System.Windows.Forms.MenuItem();
			this.menuClose = new System.Windows.Forms.MenuItem();
			this.menuExit = new System.Windows.Forms.MenuItem();
			this.menuChants = new System.Windows.Forms.MenuItem();
			this.menuChantsImport = new System.Windows.Forms.MenuItem();
			this.menuImportChantsAsf = new System.Windows.Forms.MenuItem();
			this.menuImportChantsWav = new System.Windows.Forms.MenuItem();
			this.menuChantsExport = new System.Windows.Forms.MenuItem();
			this.menuExportChantsAsf = new System.Windows.Forms.MenuItem();
			this.menuExportChantsWav = new System.Windows.Forms.MenuItem();
			this.menuChantsEdit = new System.Windows.Forms.MenuItem();
			this.menuChantsRemove = new System.Windows.Forms.MenuItem();
			this.menuNewReference = new System.Windows.Forms.MenuItem();
			this.menuCloneReference = new System.Windows.Forms.MenuItem();
			this.menuRemoveReference = new System.Windows.Forms.MenuItem();
			this.menuCommentary = new System.Windows.Forms.MenuItem();
			this.menuImportSound = new System.Windows.Forms.MenuItem();
			this.menuExportSound = new System.Windows.Forms.MenuItem();
			this.menuEditSound = new System.Windows.Forms.MenuItem();
			this.menuImportSpeech = new System.Windows.Forms.MenuItem();
			this.menuExportSpeech = new System.Windows.Forms.MenuItem();
			this.menuClonePlayer = new System.Windows.Forms.MenuItem();
			this.menuRemovePlayer = new System.Windows.Forms.MenuItem();
			this.menuRemoveUnusedPlayers = new System.Windows.Forms.MenuItem();
			this.menuSearchPlayer = new System.Windows.Forms.MenuItem();
			this.menuSongs = new System.Windows.Forms.MenuItem();
			this.menuExportSong = new System.Windows.Forms.MenuItem();
			this.menuImportSong = new System.Windows.Forms.MenuItem();
			this.menuEditSong = new System.Windows.Forms.MenuItem();
			this.menuOptions = new System.Windows.Forms.MenuItem();
			this.menuTempFolder = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuHelpFile = new System.Windows.Forms.MenuItem();
			this.menuHelpEng = new System.Windows.Forms.MenuItem();
			this.menuHelpIta = new System.Windows.Forms.MenuItem();
			this.menuAbout = new System.Windows.Forms.MenuItem();
			this.panelTop = new System.Windows.Forms.Panel();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.textAudioFolder = new System.Windows.Forms.TextBox();
			this.labelAudio = new System.Windows.Forms.Label();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.panelLeftBottom = new System.Windows.Forms.Panel();
			this.panelChantDetails = new System.Windows.Forms.Panel();
			this.comboChantType = new System.Windows.Forms.ComboBox();
			this.comboEvent = new System.Windows.Forms.ComboBox();
			this.comboIdentifier = new System.Windows.Forms.ComboBox();
			this.comboChantNames = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.labelEvent = new System.Windows.Forms.Label();
			this.labelChantType = new System.Windows.Forms.Label();
			this.labelTeamId = new System.Windows.Forms.Label();
			this.panelSongDetails = new System.Windows.Forms.Panel();
			this.textSongInfo3 = new System.Windows.Forms.TextBox();
			this.textSongInfo2 = new System.Windows.Forms.TextBox();
			this.textSongInfo1 = new System.Windows.Forms.TextBox();
			this.labelSongInfo = new System.Windows.Forms.Label();
			this.splitterH2 = new System.Windows.Forms.Splitter();
			this.panelLeftTop = new System.Windows.Forms.Panel();
			this.listSpeech = new System.Windows.Forms.ListBox();
			this.listChants = new System.Windows.Forms.ListView();
			this.headerName = new System.Windows.Forms.ColumnHeader();
			this.headerType = new System.Windows.Forms.ColumnHeader();
			this.headerId = new System.Windows.Forms.ColumnHeader();
			this.headerEvent = new System.Windows.Forms.ColumnHeader();
			this.treeViewLeft = new System.Windows.Forms.TreeView();
			this.toolBarLeft = new System.Windows.Forms.ToolBar();
			this.buttonAddChant = new System.Windows.Forms.ToolBarButton();
			this.buttonRemoveChant = new System.Windows.Forms.ToolBarButton();
			this.buttonCloneChant = new System.Windows.Forms.ToolBarButton();
			this.buttonSep1 = new System.Windows.Forms.ToolBarButton();
			this.buttonImportSpeech = new System.Windows.Forms.ToolBarButton();
			this.buttonExportSpeech = new System.Windows.Forms.ToolBarButton();
			this.buttonClonePlayer = new System.Windows.Forms.ToolBarButton();
			this.buttonRemovePlayer = new System.Windows.Forms.ToolBarButton();
			this.buttonImportPlayer = new System.Windows.Forms.ToolBarButton();
			this.buttonSearchPlayer = new System.Windows.Forms.ToolBarButton();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelRight = new System.Windows.Forms.Panel();
			this.listSound = new System.Windows.Forms.ListBox();
			this.toolBarRight = new System.Windows.Forms.ToolBar();
			this.buttonImportAsf = new System.Windows.Forms.ToolBarButton();
			this.buttonExportAsf = new System.Windows.Forms.ToolBarButton();
			this.buttonRemoveSound = new System.Windows.Forms.ToolBarButton();
			this.buttonSep2 = new System.Windows.Forms.ToolBarButton();
			this.buttonImportNewSound = new System.Windows.Forms.ToolBarButton();
			this.buttonExportSound = new System.Windows.Forms.ToolBarButton();
			this.buttonSep3 = new System.Windows.Forms.ToolBarButton();
			this.buttonEditSound = new System.Windows.Forms.ToolBarButton();
			this.buttonRenameSound = new System.Windows.Forms.ToolBarButton();
			this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.processSX = new System.Diagnostics.Process();
			this.processAudacity = new System.Diagnostics.Process();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.menuImportAllPlayers = new System.Windows.Forms.MenuItem();
			this.panelTop.SuspendLayout();
			this.panelLeft.SuspendLayout();
			this.panelLeftBottom.SuspendLayout();
			this.panelChantDetails.SuspendLayout();
			this.panelSongDetails.SuspendLayout();
			this.panelLeftTop.SuspendLayout();
			this.panelRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuFile,
																					 this.menuChants,
																					 this.menuCommentary,
																					 this.menuSongs,
																					 this.menuOptions,
																					 this.menuHelp});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuOpen,
																					 this.menuSave,
																					 this.menuClose,
																					 this.menuExit});
			this.menuFile.Text = "File";
			// 
			// menuOpen
			// 
			this.menuOpen.Index = 0;
			this.menuOpen.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuOpenChants,
																					 this.menuOpenCommentary,
																					 this.menuOpenSong});
			this.menuOpen.Text = "Open";
			// 
			// menuOpenChants
			// 
			this.menuOpenChants.Index = 0;
			this.menuOpenChants.Text = "Chants";
			this.menuOpenChants.Click += new System.EventHandler(this.menuOpenChants_Click);
			// 
			// menuOpenCommentary
			// 
			this.menuOpenCommentary.Index = 1;
			this.menuOpenCommentary.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menuBraComm,
																							this.menuDanComm,
																							this.menuDutCommentary,
																							this.menuEngComm,
																							this.menuFraComm,
																							this.menuGerComm,
																							this.menuGreComm,
																							this.menuHunComm,
																							this.menuItaComm,
																							this.menuKorComm,
																							this.menuMexComm,
																							this.menuNorComm,
																							this.menuPolComm,
																							this.menuPorComm,
																							this.menuRusComm,
																							this.menuSpaComm,
																							this.menuSweComm});
			this.menuOpenCommentary.Text = "Commentary";
			// 
			// menuBraComm
			// 
			this.menuBraComm.Index = 0;
			this.menuBraComm.Text = "Brazilian";
			this.menuBraComm.Click += new System.EventHandler(this.menuBraComm_Click);
			// 
			// menuDanComm
			// 
			this.menuDanComm.Index = 1;
			this.menuDanComm.Text = "Danish";
			this.menuDanComm.Click += new System.EventHandler(this.menuDanComm_Click);
			// 
			// menuDutCommentary
			// 
			this.menuDutCommentary.Index = 2;
			this.menuDutCommentary.Text = "Dutch";
			this.menuDutCommentary.Click += new System.EventHandler(this.menuDutCommentary_Click);
			// 
			// menuEngComm
			// 
			this.menuEngComm.Index = 3;
			this.menuEngComm.Text = "English";
			this.menuEngComm.Click += new System.EventHandler(this.menuEngComm_Click);
			// 
			// menuFraComm
			// 
			this.menuFraComm.Index = 4;
			this.menuFraComm.Text = "French";
			this.menuFraComm.Click += new System.EventHandler(this.menuFraComm_Click);
			// 
			// menuGerComm
			// 
			this.menuGerComm.Index = 5;
			this.menuGerComm.Text = "German";
			this.menuGerComm.Click += new System.EventHandler(this.menuGerComm_Click);
			// 
			// menuGreComm
			// 
			this.menuGreComm.Index = 6;
			this.menuGreComm.Text = "Greek";
			this.menuGreComm.Click += new System.EventHandler(this.menuGreComm_Click);
			// 
			// menuHunComm
			// 
			this.menuHunComm.Index = 7;
			this.menuHunComm.Text = "Hungarian";
			this.menuHunComm.Click += new System.EventHandler(this.menuHunComm_Click);
			// 
			// menuItaComm
			// 
			this.menuItaComm.Index = 8;
			this.menuItaComm.Text = "Italian";
			this.menuItaComm.Click += new System.EventHandler(this.menuItaComm_Click);
			// 
			// menuKorComm
			// 
			this.menuKorComm.Index = 9;
			this.menuKorComm.Text = "Korean";
			this.menuKorComm.Click += new System.EventHandler(this.menuKorComm_Click);
			// 
			// menuMexComm
			// 
			this.menuMexComm.Index = 10;
			this.menuMexComm.Text = "Mexican";
			this.menuMexComm.Click += new System.EventHandler(this.menuMexComm_Click);
			// 
			// menuNorComm
			// 
			this.menuNorComm.Index = 11;
			this.menuNorComm.Text = "Norwegian";
			this.menuNorComm.Click += new System.EventHandler(this.menuNorComm_Click);
			// 
			// menuPolComm
			// 
			this.menuPolComm.Index = 12;
			this.menuPolComm.Text = "Polish";
			this.menuPolComm.Click += new System.EventHandler(this.menuPolComm_Click);
			// 
			// menuPorComm
			// 
			this.menuPorComm.Index = 13;
			this.menuPorComm.Text = "Portuguese";
			this.menuPorComm.Click += new System.EventHandler(this.menuPorComm_Click);
			// 
			// menuRusComm
			// 
			this.menuRusComm.Index = 14;
			this.menuRusComm.Text = "Russian";
			this.menuRusComm.Click += new System.EventHandler(this.menuRusComm_Click);
			// 
			// menuSpaComm
			// 
			this.menuSpaComm.Index = 15;
			this.menuSpaComm.Text = "Spanish";
			this.menuSpaComm.Click += new System.EventHandler(this.menuSpaComm_Click);
			// 
			// menuSweComm
			// 
			this.menuSweComm.Index = 16;
			this.menuSweComm.Text = "Swedish";
			this.menuSweComm.Click += new System.EventHandler(this.menuSweComm_Click);
			// 
			// menuOpenSong
			// 
			this.menuOpenSong.Index = 2;
			this.menuOpenSong.Text = "Song";
			this.menuOpenSong.Click += new System.EventHandler(this.menuOpenSong_Click);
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
			// menuChants
			// 
			this.menuChants.Index = 1;
			this.menuChants.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuChantsImport,
																					   this.menuChantsExport,
																					   this.menuChantsEdit,
																					   this.menuChantsRemove,
																					   this.menuNewReference,
																					   this.menuCloneReference,
																					   this.menuRemoveReference});
			this.menuChants.Text = "Chants";
			this.menuChants.Visible = false;
			// 
			// menuChantsImport
			// 
			this.menuChantsImport.Index = 0;
			this.menuChantsImport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuImportChantsAsf,
																							 this.menuImportChantsWav});
			this.menuChantsImport.Text = "Import Chants";
			// 
			// menuImportChantsAsf
			// 
			this.menuImportChantsAsf.Index = 0;
			this.menuImportChantsAsf.Text = "from ASF";
			this.menuImportChantsAsf.Click += new System.EventHandler(this.menuImportChantsAsf_Click);
			// 
			// menuImportChantsWav
			// 
			this.menuImportChantsWav.Index = 1;
			this.menuImportChantsWav.Text = "from WAV";
			this.menuImportChantsWav.Click += new System.EventHandler(this.menuImportChantsWav_Click);
			// 
			// menuChantsExport
			// 
			this.menuChantsExport.Index = 1;
			this.menuChantsExport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuExportChantsAsf,
																							 this.menuExportChantsWav});
			this.menuChantsExport.Text = "Export Chants";
			// 
			// menuExportChantsAsf
			// 
			this.menuExportChantsAsf.Index = 0;
			this.menuExportChantsAsf.Text = "as ASF";
			this.menuExportChantsAsf.Click += new System.EventHandler(this.menuExportChantsAsf_Click);
			// 
			// menuExportChantsWav
			// 
			this.menuExportChantsWav.Index = 1;
			this.menuExportChantsWav.Text = "as WAV";
			this.menuExportChantsWav.Click += new System.EventHandler(this.menuExportChantsWav_Click);
			// 
			// menuChantsEdit
			// 
			this.menuChantsEdit.Index = 2;
			this.menuChantsEdit.Text = "Edit Chants";
			this.menuChantsEdit.Click += new System.EventHandler(this.menuChantsEdit_Click);
			// 
			// menuChantsRemove
			// 
			this.menuChantsRemove.Index = 3;
			this.menuChantsRemove.Text = "Remove Chants";
			this.menuChantsRemove.Click += new System.EventHandler(this.menuChantsRemove_Click);
			// 
			// menuNewReference
			// 
			this.menuNewReference.Index = 4;
			this.menuNewReference.Text = "New Reference";
			this.menuNewReference.Click += new System.EventHandler(this.menuNewReference_Click);
			// 
			// menuCloneReference
			// 
			this.menuCloneReference.Index = 5;
			this.menuCloneReference.Text = "Clone Reference";
			this.menuCloneReference.Click += new System.EventHandler(this.menuCloneReference_Click);
			// 
			// menuRemoveReference
			// 
			this.menuRemoveReference.Index = 6;
			this.menuRemoveReference.Text = "Remove Reference";
			this.menuRemoveReference.Click += new System.EventHandler(this.menuRemoveReference_Click);
			// 
			// menuCommentary
			// 
			this.menuCommentary.Index = 2;
			this.menuCommentary.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.menuImportSound,
																						   this.menuExportSound,
																						   this.menuEditSound,
																						   this.menuImportSpeech,
																						   this.menuExportSpeech,
																						   this.menuClonePlayer,
																						   this.menuRemovePlayer,
																						   this.menuSearchPlayer,
																						   this.menuRemoveUnusedPlayers,
																						   this.menuImportAllPlayers});
			this.menuCommentary.Text = "Commentary";
			this.menuCommentary.Visible = false;
			// 
			// menuImportSound
			// 
			this.menuImportSound.Index = 0;
			this.menuImportSound.Text = "Import Samples";
			this.menuImportSound.Click += new System.EventHandler(this.menuImportSound_Click);
			// 
			// menuExportSound
			// 
			this.menuExportSound.Index = 1;
			this.menuExportSound.Text = "Export Samples";
			this.menuExportSound.Click += new System.EventHandler(this.menuExportSound_Click);
			// 
			// menuEditSound
			// 
			this.menuEditSound.Index = 2;
			this.menuEditSound.Text = "Edit Samples";
			this.menuEditSound.Click += new System.EventHandler(this.menuEditSound_Click);
			// 
			// menuImportSpeech
			// 
			this.menuImportSpeech.Index = 3;
			this.menuImportSpeech.Text = "Import Speech";
			this.menuImportSpeech.Click += new System.EventHandler(this.menuImportSpeech_Click);
			// 
			// menuExportSpeech
			// 
			this.menuExportSpeech.Index = 4;
			this.menuExportSpeech.Text = "Export Speech";
			this.menuExportSpeech.Click += new System.EventHandler(this.menuExportSpeech_Click);
			// 
			// menuClonePlayer
			// 
			this.menuClonePlayer.Index = 5;
			this.menuClonePlayer.Text = "Clone Player";
			this.menuClonePlayer.Click += new System.EventHandler(this.menuClonePlayer_Click);
			// 
			// menuRemovePlayer
			// 
			this.menuRemovePlayer.Index = 6;
			this.menuRemovePlayer.Text = "Remove Player";
			this.menuRemovePlayer.Click += new System.EventHandler(this.menuRemovePlayer_Click);
			// 
			// menuRemoveUnusedPlayers
			// 
			this.menuRemoveUnusedPlayers.Index = 8;
			this.menuRemoveUnusedPlayers.Text = "Remove Unused Players";
			this.menuRemoveUnusedPlayers.Click += new System.EventHandler(this.menuRemoveUnusedPlayers_Click);
			// 
			// menuSearchPlayer
			// 
			this.menuSearchPlayer.Index = 7;
			this.menuSearchPlayer.Text = "Search Player";
			this.menuSearchPlayer.Click += new System.EventHandler(this.menuSearchPlayer_Click);
			// 
			// menuSongs
			// 
			this.menuSongs.Index = 3;
			this.menuSongs.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuExportSong,
																					  this.menuImportSong,
																					  this.menuEditSong});
			this.menuSongs.Text = "Songs";
			this.menuSongs.Visible = false;
			// 
			// menuExportSong
			// 
			this.menuExportSong.Index = 0;
			this.menuExportSong.Text = "Export Song";
			this.menuExportSong.Click += new System.EventHandler(this.menuExportSong_Click);
			// 
			// menuImportSong
			// 
			this.menuImportSong.Index = 1;
			this.menuImportSong.Text = "Import Song";
			this.menuImportSong.Click += new System.EventHandler(this.menuImportSong_Click);
			// 
			// menuEditSong
			// 
			this.menuEditSong.Index = 2;
			this.menuEditSong.Text = "Edit Song";
			this.menuEditSong.Click += new System.EventHandler(this.menuEditSong_Click);
			// 
			// menuOptions
			// 
			this.menuOptions.Index = 4;
			this.menuOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuTempFolder});
			this.menuOptions.Text = "Options";
			// 
			// menuTempFolder
			// 
			this.menuTempFolder.Index = 0;
			this.menuTempFolder.Text = "Temp Folder";
			this.menuTempFolder.Click += new System.EventHandler(this.menuTempFolder_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 5;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuHelpFile,
																					 this.menuAbout});
			this.menuHelp.Text = "Help";
			// 
			// menuHelpFile
			// 
			this.menuHelpFile.Index = 0;
			this.menuHelpFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuHelpEng,
																						 this.menuHelpIta});
			this.menuHelpFile.Text = "Help";
			// 
			// menuHelpEng
			// 
			this.menuHelpEng.Index = 0;
			this.menuHelpEng.Text = "English";
			this.menuHelpEng.Click += new System.EventHandler(this.menuHelpEng_Click);
			// 
			// menuHelpIta
			// 
			this.menuHelpIta.Index = 1;
			this.menuHelpIta.Text = "Italiano";
			this.menuHelpIta.Click += new System.EventHandler(this.menuHelpIta_Click);
			// 
			// menuAbout
			// 
			this.menuAbout.Index = 1;
			this.menuAbout.Text = "About";
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.buttonBrowse);
			this.panelTop.Controls.Add(this.textAudioFolder);
			this.panelTop.Controls.Add(this.labelAudio);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(704, 40);
			this.panelTop.TabIndex = 0;
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(616, 8);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.TabIndex = 0;
			this.buttonBrowse.Text = "Browse";
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// textAudioFolder
			// 
			this.textAudioFolder.Location = new System.Drawing.Point(96, 8);
			this.textAudioFolder.Name = "textAudioFolder";
			this.textAudioFolder.Size = new System.Drawing.Size(504, 20);
			this.textAudioFolder.TabIndex = 2;
			this.textAudioFolder.Text = "textBox1";
			this.textAudioFolder.TextChanged += new System.EventHandler(this.textAudioFolder_TextChanged);
			// 
			// labelAudio
			// 
			this.labelAudio.Location = new System.Drawing.Point(8, 8);
			this.labelAudio.Name = "labelAudio";
			this.labelAudio.Size = new System.Drawing.Size(88, 24);
			this.labelAudio.TabIndex = 1;
			this.labelAudio.Text = "Audio Folder";
			this.labelAudio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 611);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(704, 22);
			this.statusBar.TabIndex = 1;
			this.statusBar.Text = "Ready";
			// 
			// panelLeft
			// 
			this.panelLeft.Controls.Add(this.panelLeftBottom);
			this.panelLeft.Controls.Add(this.splitterH2);
			this.panelLeft.Controls.Add(this.panelLeftTop);
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.Location = new System.Drawing.Point(0, 40);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(432, 571);
			this.panelLeft.TabIndex = 2;
			// 
			// panelLeftBottom
			// 
			this.panelLeftBottom.Controls.Add(this.panelChantDetails);
			this.panelLeftBottom.Controls.Add(this.panelSongDetails);
			this.panelLeftBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelLeftBottom.Location = new System.Drawing.Point(0, 459);
			this.panelLeftBottom.Name = "panelLeftBottom";
			this.panelLeftBottom.Size = new System.Drawing.Size(432, 112);
			this.panelLeftBottom.TabIndex = 10;
			// 
			// panelChantDetails
			// 
			this.panelChantDetails.AutoScroll = true;
			this.panelChantDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelChantDetails.Controls.Add(this.comboChantType);
			this.panelChantDetails.Controls.Add(this.comboEvent);
			this.panelChantDetails.Controls.Add(this.comboIdentifier);
			this.panelChantDetails.Controls.Add(this.comboChantNames);
			this.panelChantDetails.Controls.Add(this.label1);
			this.panelChantDetails.Controls.Add(this.labelEvent);
			this.panelChantDetails.Controls.Add(this.labelChantType);
			this.panelChantDetails.Controls.Add(this.labelTeamId);
			this.panelChantDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelChantDetails.Location = new System.Drawing.Point(0, 0);
			this.panelChantDetails.Name = "panelChantDetails";
			this.panelChantDetails.Size = new System.Drawing.Size(432, 112);
			this.panelChantDetails.TabIndex = 2;
			this.panelChantDetails.Visible = false;
			// 
			// comboChantType
			// 
			this.comboChantType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboChantType.Items.AddRange(new object[] {
																"Team chant",
																"Region chant",
																"Player chant",
																"League chant"});
			this.comboChantType.Location = new System.Drawing.Point(88, 32);
			this.comboChantType.Name = "comboChantType";
			this.comboChantType.Size = new System.Drawing.Size(176, 21);
			this.comboChantType.TabIndex = 1;
			this.comboChantType.SelectedIndexChanged += new System.EventHandler(this.comboChantType_SelectedIndexChanged);
			// 
			// comboEvent
			// 
			this.comboEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEvent.Location = new System.Drawing.Point(88, 80);
			this.comboEvent.Name = "comboEvent";
			this.comboEvent.Size = new System.Drawing.Size(176, 21);
			this.comboEvent.Sorted = true;
			this.comboEvent.TabIndex = 3;
			this.comboEvent.SelectedIndexChanged += new System.EventHandler(this.comboEvent_SelectedIndexChanged);
			// 
			// comboIdentifier
			// 
			this.comboIdentifier.Location = new System.Drawing.Point(88, 56);
			this.comboIdentifier.Name = "comboIdentifier";
			this.comboIdentifier.Size = new System.Drawing.Size(176, 21);
			this.comboIdentifier.Sorted = true;
			this.comboIdentifier.TabIndex = 2;
			this.comboIdentifier.SelectedIndexChanged += new System.EventHandler(this.comboIdentifier_SelectedIndexChanged);
			// 
			// comboChantNames
			// 
			this.comboChantNames.Location = new System.Drawing.Point(88, 8);
			this.comboChantNames.Name = "comboChantNames";
			this.comboChantNames.Size = new System.Drawing.Size(176, 21);
			this.comboChantNames.Sorted = true;
			this.comboChantNames.TabIndex = 0;
			this.comboChantNames.Text = "comboBox1";
			this.comboChantNames.SelectedIndexChanged += new System.EventHandler(this.comboChantNames_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 4;
			this.label1.Text = "Chant Name";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelEvent
			// 
			this.labelEvent.Location = new System.Drawing.Point(8, 80);
			this.labelEvent.Name = "labelEvent";
			this.labelEvent.Size = new System.Drawing.Size(72, 23);
			this.labelEvent.TabIndex = 7;
			this.labelEvent.Text = "Event";
			this.labelEvent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelChantType
			// 
			this.labelChantType.Location = new System.Drawing.Point(8, 32);
			this.labelChantType.Name = "labelChantType";
			this.labelChantType.Size = new System.Drawing.Size(72, 23);
			this.labelChantType.TabIndex = 5;
			this.labelChantType.Text = "Chant Type";
			this.labelChantType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTeamId
			// 
			this.labelTeamId.Location = new System.Drawing.Point(8, 56);
			this.labelTeamId.Name = "labelTeamId";
			this.labelTeamId.Size = new System.Drawing.Size(72, 23);
			this.labelTeamId.TabIndex = 6;
			this.labelTeamId.Text = "Used by";
			this.labelTeamId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelSongDetails
			// 
			this.panelSongDetails.AutoScroll = true;
			this.panelSongDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelSongDetails.Controls.Add(this.textSongInfo3);
			this.panelSongDetails.Controls.Add(this.textSongInfo2);
			this.panelSongDetails.Controls.Add(this.textSongInfo1);
			this.panelSongDetails.Controls.Add(this.labelSongInfo);
			this.panelSongDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSongDetails.Location = new System.Drawing.Point(0, 0);
			this.panelSongDetails.Name = "panelSongDetails";
			this.panelSongDetails.Size = new System.Drawing.Size(432, 112);
			this.panelSongDetails.TabIndex = 9;
			this.panelSongDetails.Visible = false;
			// 
			// textSongInfo3
			// 
			this.textSongInfo3.Location = new System.Drawing.Point(24, 80);
			this.textSongInfo3.Name = "textSongInfo3";
			this.textSongInfo3.Size = new System.Drawing.Size(376, 20);
			this.textSongInfo3.TabIndex = 11;
			this.textSongInfo3.Text = "";
			this.textSongInfo3.TextChanged += new System.EventHandler(this.textSongInfo3_TextChanged);
			// 
			// textSongInfo2
			// 
			this.textSongInfo2.Location = new System.Drawing.Point(24, 56);
			this.textSongInfo2.Name = "textSongInfo2";
			this.textSongInfo2.Size = new System.Drawing.Size(376, 20);
			this.textSongInfo2.TabIndex = 10;
			this.textSongInfo2.Text = "";
			this.textSongInfo2.TextChanged += new System.EventHandler(this.textSongInfo2_TextChanged);
			// 
			// textSongInfo1
			// 
			this.textSongInfo1.Location = new System.Drawing.Point(24, 32);
			this.textSongInfo1.Name = "textSongInfo1";
			this.textSongInfo1.Size = new System.Drawing.Size(376, 20);
			this.textSongInfo1.TabIndex = 9;
			this.textSongInfo1.Text = "";
			this.textSongInfo1.TextChanged += new System.EventHandler(this.textSongInfo1_TextChanged);
			// 
			// labelSongInfo
			// 
			this.labelSongInfo.Location = new System.Drawing.Point(168, 8);
			this.labelSongInfo.Name = "labelSongInfo";
			this.labelSongInfo.Size = new System.Drawing.Size(72, 16);
			this.labelSongInfo.TabIndex = 8;
			this.labelSongInfo.Text = "Song Info";
			this.labelSongInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitterH2
			// 
			this.splitterH2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterH2.Location = new System.Drawing.Point(0, 456);
			this.splitterH2.Name = "splitterH2";
			this.splitterH2.Size = new System.Drawing.Size(432, 3);
			this.splitterH2.TabIndex = 1;
			this.splitterH2.TabStop = false;
			// 
			// panelLeftTop
			// 
			this.panelLeftTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelLeftTop.Controls.Add(this.listSpeech);
			this.panelLeftTop.Controls.Add(this.listChants);
			this.panelLeftTop.Controls.Add(this.treeViewLeft);
			this.panelLeftTop.Controls.Add(this.toolBarLeft);
			this.panelLeftTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelLeftTop.Location = new System.Drawing.Point(0, 0);
			this.panelLeftTop.Name = "panelLeftTop";
			this.panelLeftTop.Size = new System.Drawing.Size(432, 456);
			this.panelLeftTop.TabIndex = 0;
			// 
			// listSpeech
			// 
			this.listSpeech.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listSpeech.Location = new System.Drawing.Point(0, 46);
			this.listSpeech.Name = "listSpeech";
			this.listSpeech.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listSpeech.Size = new System.Drawing.Size(428, 394);
			this.listSpeech.TabIndex = 3;
			this.listSpeech.Visible = false;
			this.listSpeech.SelectedIndexChanged += new System.EventHandler(this.listSpeech_SelectedIndexChanged);
			// 
			// listChants
			// 
			this.listChants.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.headerName,
																						 this.headerType,
																						 this.headerId,
																						 this.headerEvent});
			this.listChants.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listChants.FullRowSelect = true;
			this.listChants.GridLines = true;
			this.listChants.HideSelection = false;
			this.listChants.Location = new System.Drawing.Point(0, 46);
			this.listChants.MultiSelect = false;
			this.listChants.Name = "listChants";
			this.listChants.Size = new System.Drawing.Size(428, 406);
			this.listChants.TabIndex = 2;
			this.listChants.View = System.Windows.Forms.View.Details;
			this.listChants.Visible = false;
			this.listChants.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listChants_ColumnClick);
			this.listChants.SelectedIndexChanged += new System.EventHandler(this.listChants_SelectedIndexChanged);
			// 
			// headerName
			// 
			this.headerName.Text = "Name";
			this.headerName.Width = 131;
			// 
			// headerType
			// 
			this.headerType.Text = "Type";
			this.headerType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.headerType.Width = 65;
			// 
			// headerId
			// 
			this.headerId.Text = "Used by";
			this.headerId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.headerId.Width = 93;
			// 
			// headerEvent
			// 
			this.headerEvent.Text = "Event";
			this.headerEvent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.headerEvent.Width = 98;
			// 
			// treeViewLeft
			// 
			this.treeViewLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewLeft.ImageIndex = -1;
			this.treeViewLeft.Location = new System.Drawing.Point(0, 46);
			this.treeViewLeft.Name = "treeViewLeft";
			this.treeViewLeft.SelectedImageIndex = -1;
			this.treeViewLeft.Size = new System.Drawing.Size(428, 406);
			this.treeViewLeft.TabIndex = 1;
			this.treeViewLeft.Visible = false;
			// 
			// toolBarLeft
			// 
			this.toolBarLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.toolBarLeft.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							this.buttonAddChant,
																							this.buttonRemoveChant,
																							this.buttonCloneChant,
																							this.buttonSep1,
																							this.buttonImportSpeech,
																							this.buttonExportSpeech,
																							this.buttonClonePlayer,
																							this.buttonRemovePlayer,
																							this.buttonImportPlayer,
																							this.buttonSearchPlayer});
			this.toolBarLeft.DropDownArrows = true;
			this.toolBarLeft.ImageList = this.imageList;
			this.toolBarLeft.Location = new System.Drawing.Point(0, 0);
			this.toolBarLeft.Name = "toolBarLeft";
			this.toolBarLeft.ShowToolTips = true;
			this.toolBarLeft.Size = new System.Drawing.Size(428, 46);
			this.toolBarLeft.TabIndex = 0;
			this.toolBarLeft.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarLeft_ButtonClick);
			// 
			// buttonAddChant
			// 
			this.buttonAddChant.ImageIndex = 3;
			this.buttonAddChant.Tag = "ADDCH";
			this.buttonAddChant.ToolTipText = "New reference to a chant";
			this.buttonAddChant.Visible = false;
			// 
			// buttonRemoveChant
			// 
			this.buttonRemoveChant.ImageIndex = 5;
			this.buttonRemoveChant.Tag = "REMCH";
			this.buttonRemoveChant.ToolTipText = "Remove reference to a chant";
			this.buttonRemoveChant.Visible = false;
			// 
			// buttonCloneChant
			// 
			this.buttonCloneChant.ImageIndex = 4;
			this.buttonCloneChant.Tag = "CLOCH";
			this.buttonCloneChant.ToolTipText = "Clone reference to a chant";
			this.buttonCloneChant.Visible = false;
			// 
			// buttonSep1
			// 
			this.buttonSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// buttonImportSpeech
			// 
			this.buttonImportSpeech.ImageIndex = 1;
			this.buttonImportSpeech.Tag = "IMPSPC";
			this.buttonImportSpeech.ToolTipText = "Import speech";
			this.buttonImportSpeech.Visible = false;
			// 
			// buttonExportSpeech
			// 
			this.buttonExportSpeech.ImageIndex = 0;
			this.buttonExportSpeech.Tag = "EXPSPC";
			this.buttonExportSpeech.ToolTipText = "Export speech";
			this.buttonExportSpeech.Visible = false;
			// 
			// buttonClonePlayer
			// 
			this.buttonClonePlayer.ImageIndex = 10;
			this.buttonClonePlayer.Tag = "CLOPLA";
			this.buttonClonePlayer.ToolTipText = "Clone player";
			this.buttonClonePlayer.Visible = false;
			// 
			// buttonRemovePlayer
			// 
			this.buttonRemovePlayer.ImageIndex = 11;
			this.buttonRemovePlayer.Tag = "REMPLA";
			this.buttonRemovePlayer.ToolTipText = "Remove player";
			this.buttonRemovePlayer.Visible = false;
			// 
			// buttonImportPlayer
			// 
			this.buttonImportPlayer.ImageIndex = 12;
			this.buttonImportPlayer.Tag = "IMPPLA";
			this.buttonImportPlayer.ToolTipText = "Import player";
			this.buttonImportPlayer.Visible = false;
			// 
			// buttonSearchPlayer
			// 
			this.buttonSearchPlayer.ImageIndex = 12;
			this.buttonSearchPlayer.Tag = "SRCPLA";
			this.buttonSearchPlayer.ToolTipText = "Search Player";
			this.buttonSearchPlayer.Visible = false;
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(432, 40);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 571);
			this.splitter1.TabIndex = 3;
			this.splitter1.TabStop = false;
			// 
			// panelRight
			// 
			this.panelRight.AutoScroll = true;
			this.panelRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelRight.Controls.Add(this.listSound);
			this.panelRight.Controls.Add(this.toolBarRight);
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRight.Location = new System.Drawing.Point(435, 40);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(269, 571);
			this.panelRight.TabIndex = 4;
			// 
			// listSound
			// 
			this.listSound.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listSound.Location = new System.Drawing.Point(0, 46);
			this.listSound.Name = "listSound";
			this.listSound.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listSound.Size = new System.Drawing.Size(265, 511);
			this.listSound.Sorted = true;
			this.listSound.TabIndex = 2;
			this.listSound.SelectedIndexChanged += new System.EventHandler(this.listSound_SelectedIndexChanged);
			// 
			// toolBarRight
			// 
			this.toolBarRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.toolBarRight.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							this.buttonImportAsf,
																							this.buttonExportAsf,
																							this.buttonRemoveSound,
																							this.buttonSep2,
																							this.buttonImportNewSound,
																							this.buttonExportSound,
																							this.buttonSep3,
																							this.buttonEditSound,
																							this.buttonRenameSound});
			this.toolBarRight.DropDownArrows = true;
			this.toolBarRight.ImageList = this.imageList;
			this.toolBarRight.Location = new System.Drawing.Point(0, 0);
			this.toolBarRight.Name = "toolBarRight";
			this.toolBarRight.ShowToolTips = true;
			this.toolBarRight.Size = new System.Drawing.Size(265, 46);
			this.toolBarRight.TabIndex = 0;
			this.toolBarRight.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarRight_ButtonClick);
			// 
			// buttonImportAsf
			// 
			this.buttonImportAsf.ImageIndex = 1;
			this.buttonImportAsf.Tag = "IMPASF";
			this.buttonImportAsf.ToolTipText = "Import chants from .asf file";
			this.buttonImportAsf.Visible = false;
			// 
			// buttonExportAsf
			// 
			this.buttonExportAsf.ImageIndex = 0;
			this.buttonExportAsf.Tag = "EXPASF";
			this.buttonExportAsf.ToolTipText = "Export chants as .asf file";
			this.buttonExportAsf.Visible = false;
			// 
			// buttonRemoveSound
			// 
			this.buttonRemoveSound.ImageIndex = 6;
			this.buttonRemoveSound.Tag = "REMSND";
			this.buttonRemoveSound.ToolTipText = "Remove chants";
			this.buttonRemoveSound.Visible = false;
			// 
			// buttonSep2
			// 
			this.buttonSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// buttonImportNewSound
			// 
			this.buttonImportNewSound.ImageIndex = 9;
			this.buttonImportNewSound.Tag = "IMPSND";
			this.buttonImportNewSound.ToolTipText = "Import chants from  .wav";
			this.buttonImportNewSound.Visible = false;
			// 
			// buttonExportSound
			// 
			this.buttonExportSound.ImageIndex = 8;
			this.buttonExportSound.Tag = "EXPSND";
			this.buttonExportSound.ToolTipText = "Export chants as .wav";
			this.buttonExportSound.Visible = false;
			// 
			// buttonSep3
			// 
			this.buttonSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// buttonEditSound
			// 
			this.buttonEditSound.ImageIndex = 2;
			this.buttonEditSound.Tag = "EDTSND";
			this.buttonEditSound.ToolTipText = "Edit chant";
			this.buttonEditSound.Visible = false;
			// 
			// buttonRenameSound
			// 
			this.buttonRenameSound.ImageIndex = 7;
			this.buttonRenameSound.Tag = "RENSND";
			this.buttonRenameSound.ToolTipText = "Rename";
			this.buttonRenameSound.Visible = false;
			// 
			// processSX
			// 
			this.processSX.SynchronizingObject = this;
			// 
			// processAudacity
			// 
			this.processAudacity.EnableRaisingEvents = true;
			this.processAudacity.SynchronizingObject = this;
			this.processAudacity.Exited += new System.EventHandler(this.processAudacity_Exited);
			// 
			// menuImportAllPlayers
			// 
			this.menuImportAllPlayers.Index = 9;
			this.menuImportAllPlayers.Text = "Import All Players";
			this.menuImportAllPlayers.Click += new System.EventHandler(this.menuImportAllPlayers_Click);
			// 
			// SoundMasterForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(704, 633);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.panelTop);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "SoundMasterForm";
			this.Text = "Sound Master 06";
			this.panelTop.ResumeLayout(false);
			this.panelLeft.ResumeLayout(false);
			this.panelLeftBottom.ResumeLayout(false);
			this.panelChantDetails.ResumeLayout(false);
			this.panelSongDetails.ResumeLayout(false);
			this.panelLeftTop.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Load the registry options
		/// </summary>
		/// <returns>True if succedeed</returns>
		public bool LoadOptions()
		{
			RegistryKey rk;

			// Only ExportFolder is read. The method returns false when the key is missing, so the
			// constructor knows to create it.
			rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Fifa Master\\Sound Master 06");
			if(rk == null)
			{
				return false;
			}

			m_ExportFolder = (string)rk.GetValue("ExportFolder");


			return true;

		}
		/// <summary>
		/// Save the registry options
		/// </summary>
		/// <returns>True if succedeed</returns>
		public bool SaveOptions()
		{
			RegistryKey rk;

			// Opens the key for writing. It returns false without storing anything if the key does
			// not exist. It is called after the temp folder changes and by CreateOptions.
			rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Fifa Master\\Sound Master 06", true);
			if(rk == null)
			{
				return false;
			}

			rk.SetValue("ExportFolder", m_ExportFolder);

			return true;

		}
		/// <summary>
		/// Create the registry options
		/// </summary>
		/// <returns>True if succedeed</returns>
		public bool CreateOptions()
		{
			RegistryKey rk;

			// An existing key is left as it is and counts as success.
			rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Fifa Master\\Sound Master 06", true);
			if(rk != null)
			{
				return true;
			}

			// The parent key is created first when it is missing, then the program's own subkey.
			// SaveOptions then writes the current m_ExportFolder into it.
			rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Fifa Master");
			if(rk == null)
			{
				Registry.LocalMachine.CreateSubKey("SOFTWARE\\Fifa Master");
			}

			rk = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Fifa Master\\Sound Master 06");

			SaveOptions();

			return true;

		}

		/// <summary>
		/// Enable/disable menu items
		/// </summary>
		/// <param name="enable"></param>
		private void EnableMenus(bool enable)
		{
			// Only Save and Close are switched here; Open and Exit stay available in every state.
			menuSave.Enabled = enable;
			menuClose.Enabled = enable;
		}

		/// <summary>
		/// Show correct panels for editing
		/// </summary>
		/// <param name="enable">Show the editing panels</param>
		/// <param name="currentEditing">what panels to show/hide</param>
		private void EnablePanels(bool enable, int currentEditing)
		{
			// The value is 1 for chants, 2 for commentary and 3 for songs; any other value,
			// including 0 after CloseFile, changes nothing. Hiding is called with the mode being
			// closed, so only that mode's controls are touched.
			switch (currentEditing)
			{
				case 1:		// chants
				{
					listChants.Visible = enable;
					panelChantDetails.Visible = enable;
					// listSound is shared by all three modes, so it is emptied both when a mode is
					// shown and when it is hidden.
					listSound.Items.Clear();
					listSound.Visible = enable;
					// Chant sounds are handled by name (ExportChant and RemoveChant read the item
					// text), so this list may be sorted.
					listSound.Sorted = enable;
					toolBarLeft.Enabled = enable;
					toolBarRight.Enabled = enable;

					buttonAddChant.Visible = enable;
					// The tool tip texts are set on every call because the same toolbar buttons
					// carry different texts in the other modes.
					buttonAddChant.ToolTipText = "New reference to a chant";
					buttonCloneChant.Visible = enable;
					buttonCloneChant.ToolTipText = "Clone reference to a chant";
					buttonRemoveChant.Visible = enable;
					buttonRemoveChant.ToolTipText = "Remove reference to a chant";
					buttonImportAsf.Visible = enable;
					buttonImportAsf.ToolTipText = "Import chants from .asf";
					buttonExportAsf.Visible = enable;
					buttonExportAsf.ToolTipText = "Export chants as .asf";
					buttonImportNewSound.Visible = enable;
					buttonImportNewSound.ToolTipText = "Import chants from .wav";
					buttonExportSound.Visible = enable;
					buttonExportSound.ToolTipText = "Export chants as .wav";
					buttonRemoveSound.Visible = enable;
					buttonRemoveSound.ToolTipText = "Remove chants";
					buttonEditSound.Visible = enable;
					buttonEditSound.ToolTipText = "Edit a chant";
					menuChants.Visible = enable;
					break;
				}
				case 2:		// commentary
				{
					listSpeech.Visible = enable;
					// Speech headers are looked up by object rather than by position, so sorting
					// them is harmless.
					listSpeech.Sorted = true;
					listSound.Visible = enable;
					listSound.Items.Clear();
					// Samples are addressed by list index as positions in m_CommentarySounds, so
					// the list stays unsorted while it is shown. Sorted, "Sample 10" would come
					// before "Sample 2".
					listSound.Sorted = !enable;
					toolBarLeft.Enabled = enable;
					toolBarRight.Enabled = enable;

					buttonImportSpeech.Visible = enable;
					buttonImportSpeech.ToolTipText = "Import speech";
					buttonExportSpeech.Visible = enable;
					buttonExportSpeech.ToolTipText = "Export speech";
					buttonClonePlayer.Visible = enable;
					buttonClonePlayer.ToolTipText = "Clone player";
					buttonRemovePlayer.Visible = enable;
					buttonRemovePlayer.ToolTipText = "Remove player";
					buttonSearchPlayer.Visible = enable;
					buttonSearchPlayer.ToolTipText = "Search player";
					buttonImportNewSound.Visible = enable;
					buttonImportNewSound.ToolTipText = "Import samples";
					buttonExportSound.Visible = enable;
					buttonExportSound.ToolTipText = "Export samples";
					buttonEditSound.Visible = enable;
					buttonEditSound.ToolTipText = "Edit samples";
					menuCommentary.Visible = enable;
					break;
				}
				case 3:		// songs
				{
					panelSongDetails.Visible = enable;
					buttonImportNewSound.Visible = enable;
					buttonImportNewSound.ToolTipText = "Import song from .wav or .mp3";
					buttonExportSound.Visible = enable;
					buttonExportSound.ToolTipText = "Export song as .wav";
					buttonEditSound.Visible = enable;
					buttonEditSound.ToolTipText = "Edit song";
					toolBarRight.Enabled = enable;
					listSound.Visible = enable;
					// Each entry "Song n. i" must stay at index i, because
					// listSound_SelectedIndexChanged uses that index to read m_SongHeaders.
					listSound.Sorted = false;
					menuSongs.Visible = enable;
					break;
				}
				default:
				{
					break;
				}
			}
		}

		/// <summary>
		/// Open database file and build translation tables
		/// </summary>
		/// <returns></returns>
		private bool OpenDb()
		{
			this.statusBar.Text="Opening database ...";


			// Both databases are found relative to the audio folder: <audio>\..\cmn\fifa.db and
			// <audio>\..\cmn\fe\fifa.db.
			m_FifaDbFileName = m_AudioFolder+"\\..\\cmn\\fifa.db";
			m_LangDbFileName = m_AudioFolder+"\\..\\cmn\\fe\\fifa.db";
			m_FifaDbFile = new DbFile(m_FifaDbFileName);
			m_LangDbFile = new DbFile(m_LangDbFileName);

			if((m_FifaDbFile == null)||(m_LangDbFile == null))
			{
				return false;
			}

			// Tables 0, 12 and 3 of the main database supply teams, players and competitions. Each
			// loop below maps KeyField[0] to a display string.
			Table tblTeam = m_FifaDbFile.Table[0];
			Table tblPlayer = m_FifaDbFile.Table[12];
			Table tblISSCompetition = m_FifaDbFile.Table[3];

			int nRec = tblPlayer.Records.Length;
			m_Players = new IdMnemonic(nRec);
			for(int i=0; i<nRec; i++)
			{
				Record rec = tblPlayer.Records[i];
				int id = rec.KeyField[0];
				string str = rec.StringField[1];
				// The player text is StringField[1], a comma, StringField[0] and the id in
				// brackets. With fields "A" and "B" and id 7 it reads "B, A (7)", so players with
				// equal names still get distinct texts.
				str += ", " + rec.StringField[0] + " (" + id.ToString() + ")";
				m_Players.Add(id, str);
			}
			nRec = tblTeam.Records.Length;
			m_Teams = new IdMnemonic(nRec);
			for(int i=0; i<nRec; i++)
			{
				Record rec = tblTeam.Records[i];
				int id = rec.KeyField[0];
				string str = rec.StringField[0];
				m_Teams.Add(id, str);
			}
			nRec = tblISSCompetition.Records.Length;
			m_Leagues = new IdMnemonic(nRec);
			for(int i=0; i<nRec; i++)
			{
				Record rec = tblISSCompetition.Records[i];
				int id = rec.KeyField[0];
				string str = rec.StringField[0];
				m_Leagues.Add(id, str);
			}

			statusBar.Text="Ready";
			return true;
		}

		/// <summary>
		/// Close the whole file
		/// </summary>
		private void CloseFile()
		{
			// The current mode's controls are hidden before m_CurrentEditing is reset, because
			// EnablePanels needs the old mode to know what to hide. The archive fields keep their
			// objects until the next open replaces them.
			m_OpenFileFlag = false;
			EnableMenus(false);
			EnablePanels(false, m_CurrentEditing);

			m_CurrentEditing = 0;
		}
		/// <summary>
		/// Check if some open file has to be saved and save it. Will prompt the user 
		/// if he wants to save the file. 
		/// </summary>
		/// <returns>True if OK to proceed, false if cancel command</returns>
		private bool AskAndSave()
		{
			// A Yes answer saves the current mode and lets the caller go on; for chants, a No in
			// ChantsAreOk stops both the save and the caller. A No answer lets the caller go on
			// without saving. Any other answer makes the method return false, which the callers
			// treat as cancel.
			SaveForm sf = new SaveForm();
		
			System.Windows.Forms.DialogResult mdr = sf.ShowDialog();

			if(mdr == System.Windows.Forms.DialogResult.Yes)
			{
				// save allowed if user answered Yes

				switch (m_CurrentEditing)
				{
					case 1:	// Chants
					{
						if(!ChantsAreOk())
						{
							return false;
						}
						SaveChants();
						sf.Dispose();
						return true;
					}
					case 2:		// Commentary
					{
						SaveCommentary();
						sf.Dispose();
						return true;
					}
					case 3:		// Songs
					{
						SaveSongs();
						sf.Dispose();
						return true;
					}
				}
			}
			if(mdr == DialogResult.No)
			{
				// close allowed if user answered No
				sf.Dispose();
				return true;
			}
			// no close allowed if user answered Cancel
			sf.Dispose();
			return false;
		}

		/// <summary>
		/// Visualize the chants names in the panel
		/// </summary>
		private void ChantsSoundsToPanel()
		{
			statusBar.Text="Listing Chants";
			listSound.Items.Clear();
			// Chant names are the archived .asf entry names without their extension, so "abc.asf"
			// is listed as "abc". The same array fills the name combo, so its choices are exactly
			// the sounds in chants.big.
			string[] arr = m_ChantsBig.GetArchivedFileNames("*.asf");
			for(int i=0; i<arr.Length; i++)
			{
				arr[i] = System.IO.Path.GetFileNameWithoutExtension(arr[i]);
			}
			listSound.Items.AddRange(arr);
			comboChantNames.Items.Clear();
			comboChantNames.Items.AddRange(arr);
			statusBar.Text="Ready";
		}
		/// <summary>
		/// Visualize the chants header in the panel
		/// </summary>
		private void ChantsHeadersToPanel()
		{
			statusBar.Text="Listing Chants Heders";

			listChants.Items.Clear();

			// Each header becomes a row tagged with its object. The row of m_ChantHeader is marked
			// selected so that it shows as the current reference.
			foreach (ChantHeader ch in m_ChantHeaders)
			{
				ListViewItem lvi = CHToItem(ch);
				if(ch == m_ChantHeader)
				{
					lvi.Selected = true;
				}
				listChants.Items.Add(lvi);
			}
			statusBar.Text="Ready";
		}
		/// <summary>
		/// Set the header info panel
		/// </summary>
		/// <param name="h">The active chant header</param>
		private void ChantHeaderToPanel(ChantHeader h)
		{
			// For an empty name, only the combo text is cleared. Otherwise listSound is switched
			// to single selection around the assignment, which leaves just the matching sound
			// selected, and then back to multi-selection.
			if(h.Name == "")
			{
				comboChantNames.Text = "";
			}
			else
			{
				comboChantNames.SelectedItem = h.Name;
				listSound.SelectionMode = SelectionMode.One;
				listSound.SelectedItem = h.Name;
				listSound.SelectionMode = SelectionMode.MultiExtended;
			}
			// ChantType runs from 1 to 4 and maps to combo index 0 to 3 (team, region, player,
			// league). The index is set first so that comboChantType_SelectedIndexChanged can load
			// the identifier and event lists for that type before the items below are chosen.
			comboChantType.SelectedIndex = h.ChantType - 1;
			int i=comboChantType.SelectedIndex;
			string str = null;
			switch (i)
			{
				case 0:	// team
				{
					comboIdentifier.SelectedItem = str=m_Teams.GetMnemonic(h.Id);
					comboEvent.SelectedItem = m_TeamEvents.GetMnemonic(h.Event);
					break;
				}
				case 1:	// region
				{
					comboIdentifier.SelectedItem = m_Regions.GetMnemonic(h.Id);
					comboEvent.SelectedItem = m_RegionEvents.GetMnemonic(h.Event);
					break;
				}
				case 2:	// player
				{
					comboIdentifier.SelectedItem = str=m_Players.GetMnemonic(h.Id);
					comboEvent.SelectedItem = m_PlayerEvents.GetMnemonic(h.Event);
					break;
				}
				case 3:	// league
				{
					comboIdentifier.SelectedItem = str=m_Leagues.GetMnemonic(h.Id);
					comboEvent.SelectedItem = m_LeagueEvents.GetMnemonic(h.Event);
					break;
				}

			}
			// For an id that the table does not know, the lookup gives "Undefined", and that text
			// is not left showing as the chosen identifier.
			if(str == "Undefined")
			{
				comboIdentifier.Text = "";
			}
		}
		/// <summary>
		/// Convert a chant header into a list view item
		/// </summary>
		/// <param name="h">The chant header</param>
		/// <returns>The list view item</returns>
		private ListViewItem CHToItem(ChantHeader h)
		{
			// The columns are the name, then ChantType, Id and Event as decimal text; these
			// numeric columns are what ListViewItemComparer parses. The header is kept in Tag, so
			// a selected row leads back to its object.
			ListViewItem	lvi = new ListViewItem(h.Name);
			lvi.Tag = h;
			lvi.SubItems.Add(h.ChantType.ToString());
			lvi.SubItems.Add(h.Id.ToString());
			lvi.SubItems.Add(h.Event.ToString());

			return	lvi;
		}
		/// <summary>
		/// Visualize the commentary headers in the panel
		/// </summary>
		private void CommentaryHeadersToPanel()
		{
			listSpeech.Items.Clear();

			// Player names are resolved for every header first, and then the whole array is added
			// in one AddRange call.
			int n = m_CommentaryHeaders.Count;
			CommentaryHeader[] arr = new CommentaryHeader[n];
			int i=0;
			foreach (CommentaryHeader ch in m_CommentaryHeaders)
			{
				SetPlayerName(ch);
				arr[i] = ch;
				i++;
			}
			listSpeech.Items.AddRange(arr);

		}

		/// <summary>
		/// Assign player name to the commentary if the name is encoded as player name
		/// </summary>
		/// <param name="h">The commentary header</param>
		private void SetPlayerName(CommentaryHeader h)
		{
			string str = h.Name;

			// Names starting with pn, ab, sb or tp carry a player id after two letters, and names
			// starting with bio after three. For example, "pn1234" gives 1234 and "bio56" gives
			// 56. A known id sets PlayerName to its database text. An unknown id leaves PlayerName
			// empty, which RemoveUnusedPlayers treats as an unused player. Other names keep
			// whatever PlayerName they had.
			if((str.StartsWith("pn"))||(str.StartsWith("ab"))||(str.StartsWith("sb"))||(str.StartsWith("tp")))
			{
				string strId = h.Name;
				strId = strId.Substring(2,h.Name.Length-2);
				int id = Convert.ToInt32(strId);
				if(m_Players.GetMnemonic(id) != "Undefined")
				{
					h.PlayerName = m_Players.GetMnemonic(id);
				}
				else
				{
					h.PlayerName = "";
				}
			}
			else if(str.StartsWith("bio"))
			{
				string strId = h.Name;
				strId = strId.Substring(3,h.Name.Length-3);
				int id = Convert.ToInt32(strId);
				if(m_Players.GetMnemonic(id) != "Undefined")
				{
					h.PlayerName = m_Players.GetMnemonic(id);
				}
				else
				{
					h.PlayerName = "";
				}
			}
		}

		/// <summary>
		/// Visualize the sound sample names in the panel
		/// </summary>
		private void CommentarySoundsToPanel()
		{
			// Lists one entry per sample, from "Sample 0" to "Sample n-1", so list indices equal
			// sample indices. Nothing is listed when no speech is current.
			listSound.Items.Clear();

			CommentaryHeader ch = m_CommentaryHeader;
			if(ch == null)
			{
				return;
			}

			for(int i=0; i<ch.NSamples; i++)
			{
				listSound.Items.Add("Sample " + i.ToString());
			}
		}

		/// <summary>
		/// Toolbar buttons - doesn't care accelerators keys :-(
		/// </summary>
		private void toolBarRight_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Buttons are identified by the Tag strings set in InitializeComponent. Export, import
			// and edit depend on m_CurrentEditing; the remaining tags act on chants.
			if((string)e.Button.Tag == "EXPSND")
			{
				switch (m_CurrentEditing)
				{
					case 1:		// chants
					{
						ExportChant();
						break;
					}
					case 2:		// commentary
					{
						ExportSample();
						break;
					}
					case 3:		// songs
					{
						ExportSong();
						break;
					}
				}

			}
			if((string)e.Button.Tag == "IMPSND")
			{
				switch (m_CurrentEditing)
				{
					case 1:		// chants
					{
						ImportChant();
						break;
					}
					case 2:		// commentary
					{
						ImportSample();
						break;
					}
					case 3:		// song
					{
						ImportSong();
						break;
					}
				}

			}
			if((string)e.Button.Tag == "EDTSND")
			{
				switch (m_CurrentEditing)
				{
					case 1:		// chants
					{
						EditChant();
						break;
					}
					case 2:		// commentary
					{
						EditSample();
						break;
					}
					case 3:		// song
					{
						EditSong();
						break;
					}
				}
			}
			if((string)e.Button.Tag == "RENSND")
			{
				RenameChant();
			}
			if((string)e.Button.Tag == "REMSND")
			{
				RemoveChant();
			}
			if((string)e.Button.Tag == "EXPASF")
			{
				ExportChantAsf();
			}
			if((string)e.Button.Tag == "IMPASF")
			{
				ImportChantAsf();
			}

		}

		/// <summary>
		/// Loads songlist.bin from audio.big, builds the song headers and lists a fixed
		/// SongHeaders.NSongs entries starting at "Song n. 0". m_SongHeader is reset, so no song is
		/// current until a row is picked. If audio.big or songlist.bin is missing, the method
		/// returns false with a status message.
		/// </summary>
		private bool OpenSongs()
		{
			statusBar.Text = "Opening songs ...";

			string audioPath = m_AudioFolder+"\\audio.big";
			if(! File.Exists(audioPath))
			{
				statusBar.Text="Failed while opening audio.big";
				return false;
			}

			m_AudioBig = new FifaFileLibrary.FifaBigFile(audioPath);
			if(m_AudioBig == null)
			{
				statusBar.Text="Failed while opening audio.big";
				return false;
			}

			m_SonglistBin = m_AudioBig.GetArchivedFile("songlist.bin");
			if(m_SonglistBin == null)
			{
				statusBar.Text="Failed while opening songlist.bin";
				return false;
			}

			m_SongHeaders = new SongHeaders(m_SonglistBin);

			m_SongHeader = null;

			listSound.Items.Clear();
			listSound.Sorted = false;
			for(int i=0; i<SongHeaders.NSongs; i++)
			{
				listSound.Items.Add("Song n. "+i);
			}

			
			statusBar.Text = "Ready";

			return true;

		}
		/// <summary>
		/// Open audio files and build headers collection
		/// </summary>
		/// <returns></returns>
		private bool OpenChants()
		{
			statusBar.Text = "Opening chants ...";


			// Two sources are needed: chants.big, which holds the sounds, and chants.bin inside
			// audio.big, which holds the headers. If either is missing, the method ends with false
			// and a status message.
			string chantsPath = m_AudioFolder + "\\chants.big";

			if(! File.Exists(chantsPath))
			{
				statusBar.Text="Failed while opening chants.big";
				return false;
			}

			statusBar.Text = "Opening chants files";
			

			m_ChantsBig = new FifaFileLibrary.FifaBigFile(m_AudioFolder + "\\chants.big");
			if(m_ChantsBig == null)
			{
				statusBar.Text="Failed while opening chants.big";
				return false;
			}

			string audioPath = m_AudioFolder + "\\audio.big";
			if(! File.Exists(audioPath))
			{
				statusBar.Text="Failed while opening audio.big";
				return false;
			}

			m_AudioBig = new FifaFileLibrary.FifaBigFile(audioPath);
			if(m_AudioBig == null)
			{
				statusBar.Text="Failed while opening audio.big";
				return false;
			}

			m_ChantsBin = m_AudioBig.GetArchivedFile("chants.bin");
			if(m_ChantsBin == null)
			{
				statusBar.Text="Failed while opening chants.bin";
				return false;
			}

			// The region and event names are fixed tables rebuilt on every chant open. Team,
			// player and league names come from OpenDb instead.
			m_Regions = new IdMnemonic(9);
			m_Regions.Add(0, "England");
			m_Regions.Add(2, "Germany");
			m_Regions.Add(3, "Italy");
			m_Regions.Add(4, "Spain");
			m_Regions.Add(5, "South America");
			m_Regions.Add(6, "Japan");
			m_Regions.Add(7, "Korea");
			m_Regions.Add(8, "USA");
			m_Regions.Add(1, "Other");

			m_TeamEvents = new IdMnemonic(9);
			m_RegionEvents = new IdMnemonic(8);
			m_PlayerEvents = new IdMnemonic(1);
			m_LeagueEvents = new IdMnemonic(1);
			m_TeamEvents.Add(0, "Generic");
			m_TeamEvents.Add(2, "Team glorification");
			m_TeamEvents.Add(3, "One goal lead");
			m_TeamEvents.Add(7, "Motivational");
			m_TeamEvents.Add(8, "vs Generic opponent");
			m_TeamEvents.Add(9, "vs Specific opponent");
			m_TeamEvents.Add(12, "After goal");
			m_TeamEvents.Add(16, "Anthem");
			m_TeamEvents.Add(18, "Introduction");
			m_RegionEvents.Add(2, "Team glorification");
			m_RegionEvents.Add(6, "Speaker");
			m_RegionEvents.Add(7, "Motivational");
			m_RegionEvents.Add(8, "vs Generic opponent");
			m_RegionEvents.Add(10, "3 goals lead");
			m_RegionEvents.Add(11, "2 goals lead");
			m_RegionEvents.Add(14, "Background");
			m_RegionEvents.Add(15, "Gloating opponent");
			m_PlayerEvents.Add(13, "Player's specific");
			m_LeagueEvents.Add(17, "Music");


			statusBar.Text="Ready";
			return true;

		}
		/// <summary>
		/// Check chants validity before saving
		/// </summary>
		/// <returns></returns>
		private bool ChantsAreOk()
		{
			// Every header's Name plus ".asf" must be an entry of chants.big. At the first missing
			// entry the user decides: Yes accepts all remaining headers unchecked, No stops the
			// save, and any other answer moves on to the next header.
			foreach (ChantHeader ch in m_ChantHeaders)
			{
				string archivedfile = ch.Name+".asf";
				int ix = m_ChantsBig.GetArchivedFileIndex(archivedfile);
				if(ix == -1)
				{
					string str = "Warning on file " + archivedfile;
					str += ".\r\n One or more chants are referenced but are not present.";
					str += " Do you want to continue anyway?";
					str += " If you choose YES this can cause a FIFA crash at run-time";
					AskContinueForm continueForm = new AskContinueForm(str);
					System.Windows.Forms.DialogResult mdr = continueForm.ShowDialog();
					continueForm.Dispose();
					switch (mdr)
					{
						case DialogResult.Yes:
						{
							return true;
						}
						case DialogResult.No:
						{
							return false;
						}
					}
				}
			}
			
			return true;
		}

		/// <summary>
		/// Save chants headers
		/// </summary>
		private void SaveChants()
		{
			// m_ChantHeaders was built from m_ChantsBin, an entry of m_AudioBig, so the headers
			// are saved before m_AudioBig. chants.big is written last.
			statusBar.Text="Saving chants ...";
			m_ChantHeaders.Save();
			m_AudioBig.Save();
			m_ChantsBig.Save();
			statusBar.Text="Ready";

		}

		/// <summary>
		/// As in SaveChants, the song headers came from songlist.bin inside m_AudioBig, so they are
		/// saved before that archive. The .sng files were already copied into the audio folder when
		/// they were imported or edited.
		/// </summary>
		private void SaveSongs()
		{
			statusBar.Text="Saving songs ...";
			m_SongHeaders.Save();
			m_AudioBig.Save();
			statusBar.Text="Ready";

		}

		/// <summary>
		/// Save Commentary headers and speech
		/// </summary>
		private void SaveCommentary()
		{
			// The header entries are saved into m_HdrBig, the archive nested in audio.big, and
			// then the separate .dat archive is written. Sample edits had their collection and
			// header Save called earlier, in ImportSoundInDat.
			statusBar.Text="Saving commentary ...";
			m_CommentaryHeaders.Save();
			m_HdrBig.Save();
			m_DatBig.Save();
			statusBar.Text="Ready";
		}

		
		/// <summary>
		/// Remove a chant
		/// </summary>
		private void RemoveChant()
		{
			// Deletes the archived .asf of each selected name from chants.big. The items are
			// gathered into arr and removed from the list only afterwards, so SelectedItems is not
			// changed while it is being enumerated. Headers that still name a removed chant are
			// kept, and ChantsAreOk raises them at save.
			if(listSound.SelectedIndices.Count == 0)
			{
				statusBar.Text="No Sound Selected";
				return;
			}

			int n = 0;
			Object[] arr = new object[listSound.SelectedIndices.Count];
			foreach (object o in listSound.SelectedItems)
			{
				string chantName = System.IO.Path.GetFileNameWithoutExtension((string)o);
				string archivedFile = chantName + ".asf";
				m_ChantsBig.Delete(archivedFile);
				arr[n] = o;
				n++;
			}
			for(int i=0; i<n; i++)
			{
				listSound.Items.Remove(arr[i]);
			}
			statusBar.Text=n.ToString()+" Chants Removed";
		}

		/// <summary>
		/// Start sound editor with current sound
		/// </summary>
		private void EditChant()
		{
			// Only one editing session is allowed at a time. Every selected chant is exported, but
			// only the first .wav is opened. Its write time is recorded so that
			// processAudacity_Exited can tell whether the file was saved.
			if(m_EditFileFlag)
			{
				statusBar.Text = "Already editing a sound";
				return;
			}
			
			m_EditFileName = ExportChant();
			if(m_EditFileName == null)
			{
				return;
			}
			m_EditDateTime = System.IO.File.GetLastWriteTime(m_EditFileName);
			LaunchAudacity(m_EditFileName);
		}
		/// <summary>
		/// Start sound editor with current sample
		/// </summary>
		private void EditSample()
		{
			if(m_EditFileFlag)
			{
				statusBar.Text = "Already editing a sound";
				return;
			}
			// A sample must be selected. ExportSample returns the path of the first selected
			// sample's .wav.
			if(listSound.SelectedItem == null)
			{
				statusBar.Text="No sound selected";
				return;
			}

			m_EditFileName = ExportSample();

			m_EditDateTime = System.IO.File.GetLastWriteTime(m_EditFileName);

			LaunchAudacity(m_EditFileName);
		}

		/// <summary>
		/// Start sound editor with current song
		/// </summary>
		private void EditSong()
		{
			if(m_EditFileFlag)
			{
				statusBar.Text = "Already editing a sound";
				return;
			}
			if(listSound.SelectedItem == null)
			{
				statusBar.Text="No sound selected";
				return;
			}

			// ExportSong returns null when the entry has no header or its .sng file is missing,
			// and then no editor is started.
			m_EditFileName = ExportSong();
			if(m_EditFileName == null)
			{
				return;
			}

			m_EditDateTime = System.IO.File.GetLastWriteTime(m_EditFileName);

			LaunchAudacity(m_EditFileName);
		}

		/// <summary>
		/// Starts the external editor from the export folder with just the quoted file name; this
		/// works because every caller exported the file into that folder. The form is disabled
		/// until the Exited event re-enables it. That event is raised on the form's thread through
		/// SynchronizingObject, and EnableRaisingEvents was set in InitializeComponent.
		/// </summary>
		private void LaunchAudacity(string fullPath)
		{
			if(fullPath == null)
			{
				return;
			}


			string fileName = System.IO.Path.GetFileName(fullPath);
		

			processAudacity.StartInfo.WorkingDirectory = m_ExportFolder;
			processAudacity.StartInfo.FileName = "audacity";
			processAudacity.StartInfo.CreateNoWindow = false;
			processAudacity.StartInfo.UseShellExecute = false;
			processAudacity.StartInfo.Arguments = "\"" + fileName + "\"";
		
			processAudacity.Start();
			processAudacity.WaitForInputIdle();
			statusBar.Text = "Editing " + fileName + ". Close it to continue";
			this.Enabled = false;
			m_EditFileFlag = true;

		}
		/// <summary>
		/// Rename a sound
		/// </summary>
		private void RenameChant()
		{

		}

		
		/// <summary>
		/// Export a chant
		/// </summary>
		private string  ExportChant()
		{
			// For each selected chant: extract name.asf from chants.big into m_LaunchDir, run sx
			// with "-wave name.asf -=name.wav" there, delete the .asf, copy the .wav to the export
			// folder over any older copy, then delete the local .wav. Returns the export path of
			// the first selected chant only, or null when nothing is selected.
			if(listSound.SelectedIndices.Count == 0)
			{
				statusBar.Text="No Sound Selected";
				return null;
			}

			int n=0;
			string retVal = null;
			foreach (object o in listSound.SelectedItems)
			{
				string chantName = Path.GetFileNameWithoutExtension((string)o);
				string archivedFile = chantName + ".asf";
				string waveName = chantName + ".wav";
				m_ChantsBig.ExportFile(archivedFile, m_LaunchDir);

				processSX.StartInfo.WorkingDirectory = m_LaunchDir;
				processSX.StartInfo.FileName = "sx";
				processSX.StartInfo.CreateNoWindow = true;
				processSX.StartInfo.UseShellExecute = false;
				processSX.StartInfo.Arguments = "-wave "+archivedFile + " -="+waveName;
				processSX.StartInfo.RedirectStandardOutput = false;

				processSX.Start();
				processSX.WaitForExit();

				File.Delete(m_LaunchDir + "\\" +archivedFile);
				File.Copy(m_LaunchDir + "\\" +waveName, m_ExportFolder + "\\" +waveName, true);
				File.Delete(m_LaunchDir + "\\" +waveName);

				if(n == 0)
				{
					retVal = m_ExportFolder + "\\" +waveName;
				}
				n++;
			}
			return retVal;
		}
		/// <summary>
		/// Export a chant in asf format
		/// </summary>
		private string  ExportChantAsf()
		{
			// Extracts the archived .asf files unchanged into the export folder. Returns the first
			// one's path, or null when nothing is selected.
			if(listSound.SelectedIndices.Count == 0)
			{
				statusBar.Text="No Sound Selected";
				return null;
			}
			

			int n=0;
			string retVal = null;
			foreach (Object o in listSound.SelectedItems)
			{
				string chantName = Path.GetFileNameWithoutExtension((string)o);
				string archivedFile = chantName + ".asf";
				m_ChantsBig.ExportFile(archivedFile, m_ExportFolder);
				if(n == 0)
				{
					retVal = m_ExportFolder + "\\" + archivedFile;
				}
				n++;
			}
			return retVal;
		}
		/// <summary>
		/// Import speech file
		/// </summary>
		private void ImportSpeech()
		{
			// Displays an OpenFileDialog so the user can select the files.  
			OpenFileDialog openFileDialog = new OpenFileDialog(); 
			// Only .hdr files can be picked. Each one's .dat is expected beside it under the same
			// base name, as ImportSelectedSpeech reads it.
			openFileDialog.InitialDirectory = m_ExportFolder; 
			openFileDialog.Title = "Import Files";
			openFileDialog.Filter = "header files (*.hdr)|*.hdr";
			openFileDialog.FilterIndex = 1;
			openFileDialog.Multiselect = true;
			
			// Show the OpenFileDialog if the user clicks OK.
			if (openFileDialog.ShowDialog() == DialogResult.OK) 
			{ 
				string[] fileNames = openFileDialog.FileNames;
				ImportSelectedSpeech(fileNames);
			}
			openFileDialog.Dispose();
		}
		/// <summary>
		/// Import speech from an array of hdr files
		/// </summary>
		/// <param name="fileNames"></param>
		private void ImportSelectedSpeech(string[] fileNames)
		{
			if(fileNames == null)
			{
				return;
			}
			// askOverwrite stays true until a to-all answer, after which overwriteOption decides
			// every later existing header without a prompt. The dialog results mean: OK is yes to
			// all, Yes is this one, No is not this one, Ignore is no to all, and any other result
			// aborts the rest.
			bool askOverwrite = true;		// ask wneh to overwrite
			bool overwriteOption = true;	// overwrite or not use when asking
			bool abortOperation = false;

			int nOverwritten = 0;
			for (int i = 0; i<fileNames.Length; i++)
			{
				// input files
				string baseName = Path.GetFileNameWithoutExtension(fileNames[i]);
				string hdrName = baseName + ".hdr";
				string datName = baseName + ".dat";

				//check existence
				int ix = m_HdrBig.GetArchivedFileIndex(hdrName);

				// replacing records that the .hdr was already in the archive, so the listed header
				// is swapped in place instead of added.
				bool replacing = false;			// a return value
				bool proceed = true;	// User definition per item
				if(ix >= 0)
				{
					replacing = true;
					// file already present
					// ask what to do
					if(askOverwrite)
					{
						FormOverwrite formOverwrite = new FormOverwrite(baseName);
						DialogResult dlgRes = formOverwrite.ShowDialog();
						switch (dlgRes)
						{
							case DialogResult.OK:
							{
								// yes to all
								askOverwrite = false;
								proceed = true;
								overwriteOption = true;
								break;
							}
							case DialogResult.Yes:
							{
								// yes this time
								proceed = true;
								break;
							}
							case DialogResult.No:
							{
								// No this time
								proceed = false;
								break;
							}
							case DialogResult.Ignore:
							{
								// No to all
								askOverwrite = false;
								proceed = false;
								overwriteOption = false;
								break;
							}
							default:
							{
								// skip all
								proceed = false;
								abortOperation = true;
								break;
							}
							
						}
						formOverwrite.Dispose();
					}
					else
					{
						proceed = overwriteOption;
					}
				}

				if(abortOperation)
				{
					break;
				}
				
				if(proceed)
				{
					// Every imported pair is counted, whether new or replacing; skipped files are
					// not counted.
					nOverwritten ++;
					statusBar.Text = "Importing " + baseName;
					// The .hdr and .dat are taken from the chosen file's folder. Picking
					// C:\x\pn5.hdr imports C:\x\pn5.hdr and C:\x\pn5.dat.
					string relativePath = Path.GetDirectoryName(fileNames[i]);
					relativePath = relativePath + "\\" + baseName;
					hdrName = relativePath + ".hdr";
					datName = relativePath + ".dat";

					ImportFileInBig(hdrName, m_HdrBig);
					ImportFileInBig(datName, m_DatBig);
					// The listed header is read from the archived .hdr, so that its Save reaches the
					// archive. A replaced header takes the old one's place; a new one is added.
					CommentaryHeader ch = new CommentaryHeader(m_HdrBig.GetArchivedFile(baseName + ".hdr"));
					SetPlayerName(ch);
					if(! replacing)
					{
						m_CommentaryHeaders.Add(ch);
						listSpeech.Items.Add(ch);
					}
					else
					{
						for(int k = 0; k < m_CommentaryHeaders.Count; k++)
						{
							CommentaryHeader old = (CommentaryHeader)m_CommentaryHeaders[k];
							if(old.Name == ch.Name)
							{
								m_CommentaryHeaders[k] = ch;
								listSpeech.Items[listSpeech.Items.IndexOf(old)] = ch;
								if(old == m_CommentaryHeader)
								{
									// The shown speech was replaced: show the new header and its .dat.
									listSpeech_SelectedIndexChanged(listSpeech, EventArgs.Empty);
								}
							}
						}
					}
				}
			}
			statusBar.Text=nOverwritten.ToString()+" Files imported";
		}

		/// <summary>
		/// Import a song file
		/// </summary>
		private void ImportSong()
		{
			// The song is imported under the selected song's name.
			if(m_SongHeader == null)
			{
				statusBar.Text="No Song Selected";
				return;
			}

			// Displays an OpenFileDialog so the user can select the file.  
			OpenFileDialog openFileDialog = new OpenFileDialog(); 
			openFileDialog.InitialDirectory = m_ExportFolder; 
			openFileDialog.Title = "Import Files";
			openFileDialog.Filter = "mp3 or wave files |*.wav;*.mp3";
			openFileDialog.FilterIndex = 1;
			openFileDialog.Multiselect = false;
			
			// Show the OpenFileDialog if the user clicks OK.
			if (openFileDialog.ShowDialog() == DialogResult.OK) 
			{ 
				
				// input files
				string fileName=openFileDialog.FileName;

				if(fileName == null)
				{
					return;
				}

				// The converted output is written over <audio folder>\<song name>.sng rather than
				// into an archive, so it does not wait for SaveSongs.
				string songName = m_SongHeader.Name;
				string songExt = Path.GetExtension(fileName);
				// The input is renamed after the song header, so the converted output and the
				// final file take the song's name.
				string archSongName = songName+songExt;
				// If "abc.mp3" is picked for song "s1", the copy is m_LaunchDir\s1.mp3;
				// ConvertWavToAsf copies it to s1.wav, converts it to s1.asf and deletes s1.wav.
				// For a .wav input the copy already has the local .wav name, so ConvertWavToAsf
				// converts it and deletes it in place. The File.Delete after it then finds
				// nothing, which File.Delete accepts without throwing.
				string localSongName = m_LaunchDir + "\\" + archSongName;

				File.Copy(fileName, localSongName, true);

				string convSongName = ConvertWavToAsf(localSongName);
				File.Delete(localSongName);

				archSongName = m_AudioFolder+"\\"+songName+".sng";

				if(convSongName != null)
				{
					File.Copy(convSongName, archSongName, true);
					File.Delete(convSongName);

					statusBar.Text = fileName + " imported as " + songName + ".sng";
				}
				else
				{
					statusBar.Text = "Unable to import " + fileName;
				}
			}
		}

		/// <summary>
		/// Import 1 or more chants in the clipboard
		/// </summary>
		private void ImportChant()
		{
			// Displays an OpenFileDialog so the user can select the files.  
			OpenFileDialog openFileDialog = new OpenFileDialog(); 
			openFileDialog.InitialDirectory = m_ExportFolder; 
			openFileDialog.Title = "Import Files";
			openFileDialog.Filter = "waveform files (*.wav)|*.wav";
			openFileDialog.FilterIndex = 1;
			openFileDialog.Multiselect = true;
			
			// Show the OpenFileDialog if the user clicks OK.
			if (openFileDialog.ShowDialog() == DialogResult.OK) 
			{ 
				// Get the file name
				string[] fileNames = openFileDialog.FileNames;

				if(fileNames == null)
				{
					return;
				}

				// Uses the same prompt scheme as ImportSelectedSpeech, but with no no-to-all case:
				// Ignore and Cancel both abort. overwriteOption keeps the last answer, but it is
				// only consulted for names that already exist in chants.big.
				bool askOverwrite = true;
				bool overwriteOption = true;
				bool abortOperation = false;

				// Import
				for (int i = 0; i<fileNames.Length; i++)
				{
					// input files
					string baseName = Path.GetFileNameWithoutExtension(fileNames[i]);
					// Names with spaces or longer than 12 characters are skipped with a message.
					// For example, "goal_chant_01" (13 characters) is refused.
					if(IsWrongName(baseName, 12))
					{
						continue;
					}
					string asfFileName = baseName + ".asf";

					//check existence
					int ix = m_ChantsBig.GetArchivedFileIndex(asfFileName);
					if(ix >= 0)
					{
						// file already present
						// ask what to do
						if(askOverwrite)
						{
							FormOverwrite formOverwrite = new FormOverwrite(baseName);
							DialogResult dlgRes = formOverwrite.ShowDialog();
							switch (dlgRes)
							{
								case DialogResult.OK:
								{
									// yes to all
									askOverwrite = false;
									overwriteOption = true;
									break;
								}
								case DialogResult.Yes:
								{
									// yes this time
									overwriteOption = true;
									break;
								}
								case DialogResult.No:
								{
									// No this time
									overwriteOption = false;
									break;
								}
								default:
								{
									// skip all
									abortOperation = true;
									overwriteOption = false;
									break;
								}
							
							}
							formOverwrite.Dispose();
						}
					}
					// abort import keeping imported chants anyway
					if(abortOperation)
					{
						// Chants imported before the abort stay in the archive.
						break;
					}

					// do not overwrite chant; a new chant is always imported
					if(ix >= 0 && ! overwriteOption)
					{
						continue;
					}
					

					// do the conversion and add
					asfFileName = ConvertWavToAsf(fileNames[i]);

					// The .asf produced in m_LaunchDir is stored under its own file name,
					// replacing any entry of that name, and the temporary file is deleted
					// afterwards.
					if(asfFileName != null)
					{
						ImportFileInBig(asfFileName, m_ChantsBig);
						File.Delete(asfFileName);
					}
				}
				// The sound list and the name combo are rebuilt from the archive so that they
				// include the new entries.
				ChantsSoundsToPanel();
			}
			openFileDialog.Dispose();
		}
		/// <summary>
		/// Import 1 or more asf chants in the clipboard
		/// </summary>
		private void ImportChantAsf()
		{
			// Displays an OpenFileDialog so the user can select the files.  
			OpenFileDialog openFileDialog = new OpenFileDialog(); 
			openFileDialog.InitialDirectory = m_ExportFolder; 
			openFileDialog.Title = "Import Files";
			openFileDialog.Filter = "asf files (*.asf)|*.asf";
			openFileDialog.FilterIndex = 1;
			openFileDialog.Multiselect = true;
			
			// Show the OpenFileDialog if the user clicks OK.
			if (openFileDialog.ShowDialog() == DialogResult.OK) 
			{ 
				// Get the file name
				string[] fileNames = openFileDialog.FileNames;

				if(fileNames == null)
				{
					return;
				}

				bool askOverwrite = true;
				bool overwriteOption = true;
				bool abortOperation = false;

				// Import
				for (int i = 0; i<fileNames.Length; i++)
				{
					// input files
					string baseName = Path.GetFileNameWithoutExtension(fileNames[i]);
					// Works like ImportChant, but stores the chosen .asf files as they are, with
					// no conversion. The entry name is the file name, so C:\x\abc.asf becomes
					// abc.asf.
					string asfFileName = baseName + ".asf";

					//check existence
					int ix = m_ChantsBig.GetArchivedFileIndex(asfFileName);
					if(IsWrongName(baseName, 12))
					{
						continue;
					}
					if(ix >= 0)
					{
						// file already present
						// ask what to do
						if(askOverwrite)
						{
							FormOverwrite formOverwrite = new FormOverwrite(baseName);
							DialogResult dlgRes = formOverwrite.ShowDialog();
							switch (dlgRes)
							{
								case DialogResult.OK:
								{
									// yes to all
									askOverwrite = false;
									overwriteOption = true;
									break;
								}
								case DialogResult.Yes:
								{
									// yes this time
									overwriteOption = true;
									break;
								}
								case DialogResult.No:
								{
									// No this time
									overwriteOption = false;
									break;
								}
								default:
								{
									// skip all
									abortOperation = true;
									overwriteOption = false;
									break;
								}
							
							}
							formOverwrite.Dispose();
						}
					}
					// abort import keeping imported chants anyway
					if(abortOperation)
					{
						break;
					}

					// do not overwrite chant; a new chant is always imported
					if(ix >= 0 && ! overwriteOption)
					{
						continue;
					}

					ImportFileInBig(fileNames[i], m_ChantsBig);
				}
				ChantsSoundsToPanel();
			}
			openFileDialog.Dispose();
		}
		/// <summary>
		/// Check  invalid chant names
		/// </summary>
		/// <param name="baseName">The chant name</param>
		/// <param name="len">The maximum length</param>
		/// <returns>true if name is invalid</returns>
		private bool IsWrongName(string baseName, int len)
		{
			// remove chants with spaces (too confusing)
			if(baseName.LastIndexOf(' ')>= 0)
			{
				// Each rejection shows its own message box, so a batch with several bad names
				// shows one box per name.
				string str = "Cannot import " + baseName;
				str = str + " Please remove spaces from the name.";
				Win32.MessageBox(0, str, "Sound Master 06", 0);
				return true;
			}

			// remove chants too long
			if(baseName.Length > len)
			{
				string str = "Cannot import " + baseName;
				str = str + " Please use names no lomger then "+ len + " characters.";
				Win32.MessageBox(0, str, "Sound Master 06", 0);
				return true;
			}

			return false;
		}
		/// <summary>
		/// Convert from .wav format to .asf (sound stream) format
		/// </summary>
		/// <param name="fullWavName">The source path</param>
		/// <returns>The name of the asf file</returns>
		private string ConvertWavToAsf(string fullWavName)
		{
			// Works in m_LaunchDir on a copy named <base>.wav. For C:\in\a.wav it copies to
			// m_LaunchDir\a.wav, runs sx with "-sndstream a.wav -=a.asf", and then deletes the
			// local .wav. It returns null only when the source is missing; otherwise it returns
			// the expected .asf path. When the source already is that local file, it is not copied
			// and is deleted afterwards.
			string baseName = Path.GetFileNameWithoutExtension(fullWavName);
			string waveName = baseName + ".wav";
			string asfName = baseName + ".asf";
			string localWaveName = m_LaunchDir + "\\" + waveName;

			if(! File.Exists(fullWavName))
			{
				return null;
			}
			if(fullWavName != localWaveName)
			{
				File.Copy(fullWavName, localWaveName, true);
			}

			processSX.StartInfo.WorkingDirectory = m_LaunchDir;
			processSX.StartInfo.FileName = "sx";
			processSX.StartInfo.CreateNoWindow = true;
			processSX.StartInfo.UseShellExecute = false;
			processSX.StartInfo.Arguments = "-sndstream "+waveName + " -="+asfName;
			processSX.StartInfo.RedirectStandardOutput = false;

			processSX.Start();
			// WaitForExit makes sure the caller does not read the .asf before the converter has
			// finished.
			processSX.WaitForExit();

			asfName = m_LaunchDir + "\\" + asfName;
			waveName = m_LaunchDir + "\\" + waveName;
			File.Delete(localWaveName);

			return asfName;
		}
		/// <summary>
		/// Convert from asf (sound stream) format to wav
		/// </summary>
		/// <param name="fullAsfName">Source asf distribution path</param>
		/// <returns>The exported path</returns>
		private string ConvertAsfToWav(string fullAsfName)
		{
			// The reverse of ConvertWavToAsf, using "-wave". The result is copied to the export
			// folder, the local .asf and .wav are deleted, and the export path is returned.
			if(! File.Exists(fullAsfName))
			{
				return null;
			}

			string baseName = System.IO.Path.GetFileNameWithoutExtension(fullAsfName);
			string asfName = baseName + ".asf";
			string waveName = baseName + ".wav";
			string localAsfName = m_LaunchDir + "\\" + asfName;
			string localWaveName = m_LaunchDir + "\\" + waveName;
			string exportWaveName = m_ExportFolder + "\\" + waveName;

			if(fullAsfName != localAsfName)
			{
				File.Copy(fullAsfName, localAsfName, true);
			}

			processSX.StartInfo.WorkingDirectory = m_LaunchDir;
			processSX.StartInfo.FileName = "sx";
			processSX.StartInfo.CreateNoWindow = true;
			processSX.StartInfo.UseShellExecute = false;
			processSX.StartInfo.Arguments = "-wave "+asfName + " -="+waveName;
			processSX.StartInfo.RedirectStandardOutput = false;

			processSX.Start();
			processSX.WaitForExit();

			File.Delete(localAsfName);
			File.Copy(localWaveName, exportWaveName, true);

			File.Delete(localWaveName);

			return exportWaveName;
		}

		/// <summary>
		/// Import a file in archive with the same base name
		/// </summary>
		/// <param name="fullFileName">The file to be imported</param>
		/// <param name="bigFile">The destination file</param>
		private void ImportFileInBig(string fullFileName, FifaBigFile bigFile)
		{
			// The entry name is the file name with its extension. An existing entry of that name
			// is replaced at its index; otherwise a new entry is added.
			string baseName = System.IO.Path.GetFileName(fullFileName);
			int ix = bigFile.GetArchivedFileIndex(baseName);
			if(ix >= 0)
			{
				bigFile.ImportReplacingFile(fullFileName, ix);
			}
			else
			{
				ix = bigFile.ImportNewFile(fullFileName, false);
			}
		}
		/// <summary>
		/// import current sample
		/// </summary>
		private void ImportSample()
		{
			// For each selected index i, the file <header name>_Sample_<i>.wav is read from the
			// export folder, which is the name ExportSample writes; for example,
			// pn123_Sample_2.wav for sample 2 of "pn123". A missing file only sets the status, so
			// the status shows the outcome for the last index handled.
			if(listSound.SelectedIndices.Count == 0)
			{
				statusBar.Text="No Sound Selected";
				return;
			}

			foreach (int ix in listSound.SelectedIndices)
			{
				string waveName = System.IO.Path.GetFileNameWithoutExtension(m_CommentaryHeader.Name) + "_Sample_" + ix + ".wav";
				string fullWaveName = m_ExportFolder + "\\" + waveName;
				string fullAsfName = ConvertWavToAsf(fullWaveName);
				if(fullAsfName != null)
				{
					// The temporary .asf is deleted once it has been loaded into the collection.
					ImportSoundInDat(ix, fullAsfName);
					File.Delete(fullAsfName);

					statusBar.Text = fullWaveName + " imported";
				}
				else
				{
					statusBar.Text = "File not found: " + fullWaveName;
				}
			}
		}

		/// <summary>
		/// Import an asf file into a commentary dat file
		/// </summary>
		/// <param name="ix">the index in the dat file</param>
		/// <param name="asfName">The asf file name</param>
		private void ImportSoundInDat(int ix, string asfName)
		{
			// Replaces the sound at ix, saves the collection, and then rebuilds the current header
			// from the updated sounds and saves it. A negative index, such as no selection when
			// processAudacity_Exited runs, changes nothing.
			if(ix >= 0)
			{
				Sound sound = new Sound();
				sound.Load(asfName);
				
				m_CommentarySounds.RemoveAt(ix);
				m_CommentarySounds.Insert(ix, sound);
				m_CommentarySounds.Save();
				m_CommentaryHeader.Rebuild(m_CommentarySounds);
				m_CommentaryHeader.Save();
			}
		}

		/// <summary>
		/// Export a song in the clipboard
		/// </summary>
		private string ExportSong()
		{
			// Copies <audio>\<song>.sng into m_LaunchDir, converts it with sx "-wave" to
			// <song>.wav, moves that to the export folder and returns its path. It returns null
			// with a status message when nothing is selected, the entry has no header, or the .sng
			// file is missing.
			if(listSound.SelectedIndices.Count == 0)
			{
				statusBar.Text="No Song Selected";
				return null;
			}
			// An entry of the list with no song in songlist.bin has no header.
			if(m_SongHeader == null)
			{
				statusBar.Text = "Song not present";
				return null;
			}

			string songName = m_SongHeader.Name;
			string archSongName = songName + ".sng";
			string waveName = songName + ".wav";

			if(!File.Exists(m_AudioFolder+"\\"+archSongName))
			{
				statusBar.Text = "Song not present";
				return null;
			}

			File.Copy(m_AudioFolder+"\\"+archSongName, m_LaunchDir+"\\"+archSongName, true);

			processSX.StartInfo.WorkingDirectory = m_LaunchDir;
			processSX.StartInfo.FileName = "sx";
			processSX.StartInfo.CreateNoWindow = true;
			processSX.StartInfo.UseShellExecute = false;
			processSX.StartInfo.Arguments = "-wave "+archSongName + " -="+waveName;
			processSX.StartInfo.RedirectStandardOutput = false;

			processSX.Start();
			processSX.WaitForExit();

			File.Delete(m_LaunchDir+"\\"+archSongName);

			File.Copy(m_LaunchDir+"\\"+waveName, m_ExportFolder+"\\"+waveName, true);
			File.Delete(m_LaunchDir+"\\"+waveName);

			string clipboardName = m_ExportFolder+"\\"+waveName;

			return clipboardName;

		}
		/// <summary>
		/// Export a sample in the clipboard
		/// </summary>
		private string ExportSample()
		{
			// Writes each selected Sound to <launch dir>\<header>_Sample_<i>.asf through its own
			// Save method, converts it to .wav, and keeps only the .wav in the export folder.
			// Returns the path of the first selected sample.
			if(listSound.SelectedIndices.Count == 0)
			{
				statusBar.Text="No Sound Selected";
				return null;
			}

			int n = 0;
			string retVal = null;
			foreach (int ix in listSound.SelectedIndices)
			{
				string baseName = m_CommentaryHeader.Name;

				baseName = System.IO.Path.GetFileNameWithoutExtension(baseName) + "_Sample_" + ix.ToString();

				string archivedFile = baseName + ".asf";
				string waveName = baseName + ".wav";

				// Prepare asf file
				FileStream fs = new FileStream(m_LaunchDir+"\\"+archivedFile, FileMode.OpenOrCreate, FileAccess.Write);
				BinaryWriter w = new BinaryWriter(fs);

				Sound s = (Sound)m_CommentarySounds[ix];
				s.Save(w);
				w.Close();
				fs.Close();

				processSX.StartInfo.WorkingDirectory = m_LaunchDir;
				processSX.StartInfo.FileName = "sx";
				processSX.StartInfo.CreateNoWindow = true;
				processSX.StartInfo.UseShellExecute = false;
				processSX.StartInfo.Arguments = "-wave "+archivedFile + " -="+waveName;
				processSX.StartInfo.RedirectStandardOutput = false;

				processSX.Start();
				processSX.WaitForExit();

				File.Delete(m_LaunchDir + "\\" +archivedFile);
				File.Copy(m_LaunchDir + "\\" +waveName, m_ExportFolder + "\\" +waveName, true);
				File.Delete(m_LaunchDir + "\\" +waveName);

				if(n == 0)
				{
					retVal = m_ExportFolder + "\\" +waveName;
				}
				n++;
			}
			return retVal;

		}
		/// <summary>
		/// Order the ListViewItems alphabeticaly
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listChants_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Each click flips the direction, whichever column was clicked. Column 0 (name)
			// compares as text, and the other three columns compare as numbers.
			if(listChants.Sorting == SortOrder.Ascending)
			{
				listChants.Sorting = SortOrder.Descending;
			}
			else
			{
				listChants.Sorting = SortOrder.Ascending;
			}

			if(e.Column == 0)		// names
			{
				listChants.ListViewItemSorter = new ListViewItemComparer(e.Column, listChants.Sorting, false);
			}
			else				// others
			{
				listChants.ListViewItemSorter = new ListViewItemComparer(e.Column, listChants.Sorting, true);
			}
			
			listChants.Sort();
		}
		/// <summary>
		/// Set the current chant header
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listChants_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The selected row is painted yellow and becomes m_ChantHeader through its Tag. The
			// yellow mark of the remembered row is cleared only when an event arrives with nothing
			// selected.
			listChants.Update();
			if(listChants.SelectedItems.Count > 0)
			{
				listChants.SelectedItems[0].BackColor = Color.Yellow;
				m_ChantHeader = (ChantHeader)(listChants.SelectedItems[0].Tag);
				ChantHeaderToPanel(m_ChantHeader);
				m_LastSelectedItem = listChants.SelectedItems[0];
			}
			else
			{
				if(m_LastSelectedItem != null)
				{
					m_LastSelectedItem.BackColor = Color.White;
				}
			}
		}
		/// <summary>
		/// When changing the name update the listview item
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboChantNames_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A different name is written into the header, and its row is replaced at the same
			// index by a freshly built, selected item, so every column matches the header.
			if(m_ChantHeader == null)
			{
				return;
			}
			string str = (string)(comboChantNames.SelectedItem);
			if(m_ChantHeader.Name != str)
			{
				m_ChantHeader.Name = str;
				ListViewItem lvi = CHToItem(m_ChantHeader);
				lvi.Selected = true;
				int leaveIndex = listChants.SelectedIndices[0];
				listChants.SelectedItems[0].Remove();
				listChants.Items.Insert(leaveIndex, lvi);
			}
		}

		/// <summary>
		/// Toolbar buttons - doesn't care accelerators keys :-(
		/// </summary>
		private void toolBarLeft_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Each Tag maps to one routine. Chant and commentary buttons share this bar, and
			// EnablePanels makes only the current mode's buttons visible.
			if((string)e.Button.Tag == "ADDCH")
			{
				NewChantReference();
			}
			if((string)e.Button.Tag == "REMCH")
			{
				RemoveChantReference();
			}
			if((string)e.Button.Tag == "CLOCH")
			{
				CloneChantReference();
			}
			if((string)e.Button.Tag == "CLOPLA")
			{
				ClonePlayer();
			}
			if((string)e.Button.Tag == "REMPLA")
			{
				RemovePlayer();
			}
			if((string)e.Button.Tag == "SRCPLA")
			{
				SearchPlayer();
			}
			if((string)e.Button.Tag == "IMPSPC")
			{
				ImportSpeech();
			}
			if((string)e.Button.Tag == "EXPSPC")
			{
				ExportSpeech();
			}
		}

		/// <summary>
		/// Create a new chant reference
		/// </summary>
		private void NewChantReference()
		{
			// Adds a header from ChantHeader's parameterless constructor to the end of both the
			// collection and the list, and makes it current.
			m_ChantHeader = new ChantHeader();
			m_ChantHeaders.Add(m_ChantHeader);
			ListViewItem lvi = CHToItem(m_ChantHeader);
			lvi.Selected = true;
			listChants.Items.Add(lvi);
			statusBar.Text = "New reference created";
		}

		private void RemoveChantReference()
		{
			// Removes m_ChantHeader from the collection and the selected row from the list; the
			// two match because selecting a row sets m_ChantHeader. Only the reference goes: the
			// chant sound stays in chants.big.
			if(listChants.SelectedItems.Count > 0)
			{
				m_ChantHeaders.Remove(m_ChantHeader);
				listChants.SelectedItems[0].Remove();
				m_ChantHeader=null;

				statusBar.Text = "Reference removed";
			}
			else
			{
				statusBar.Text = "No selected reference";
			}
		}

		private void CloneChantReference()
		{
			if(m_ChantHeader == null)
			{
				return;
			}
			// The copy becomes current and is appended, so later edits in the panel change the
			// clone, not its source.
			m_ChantHeader = new ChantHeader(m_ChantHeader);
			m_ChantHeaders.Add(m_ChantHeader);
			ListViewItem lvi = CHToItem(m_ChantHeader);
			lvi.Selected = true;
			listChants.Items.Add(lvi);
		}

		private void ExportSpeech()
		{
			// Writes the .hdr and .dat entries of every selected speech into the export folder,
			// which is the pair ImportSelectedSpeech can read back.
			int n= 0;
			foreach (object o in listSpeech.SelectedItems)
			{
				CommentaryHeader ch= (CommentaryHeader)o;
				m_HdrBig.ExportFile(ch.HdrFileName, m_ExportFolder);
				m_DatBig.ExportFile(ch.DatFileName, m_ExportFolder);
				n++;
			}
			statusBar.Text=n.ToString()+" Exported";
		}

		private void RemovePlayer()
		{
			// Only player headers are removed. The header leaves the collection, its .hdr and .dat
			// entries are deleted from the two archives, and the list and samples are cleared.
			// Nothing happens when no player header is current.
			if((m_CommentaryHeader != null) && m_CommentaryHeader.IsPlayer)
			{
				m_CommentaryHeaders.Remove(m_CommentaryHeader);
				m_HdrBig.Delete(m_CommentaryHeader.HdrFileName);
				m_DatBig.Delete(m_CommentaryHeader.DatFileName);
				listSpeech.Items.Remove(m_CommentaryHeader);
				listSound.Items.Clear();
				m_CommentaryHeader = null;
				m_CommentarySounds = null;
			}
		}

		/// <summary>
		/// Move list to speech corresponding to the selected player
		/// </summary>
		private void SearchPlayer()
		{
			int n= 0;

			// ClonePlayerForm is used here only to pick a player id. Cancelling leaves the list as
			// it is.
			ClonePlayerForm fmClonePlayer = new ClonePlayerForm(this);
			System.Windows.Forms.DialogResult ret = fmClonePlayer.ShowDialog();
			if(ret == DialogResult.OK)
			{
				n = fmClonePlayer.m_PlayerId;
				fmClonePlayer.Dispose();

			}
			else
			{
				fmClonePlayer.Dispose();
				return;
			}

			// Only the header named "pn" followed by the id is searched, so pn100 does not find
			// pn1001.
			string playerId = "pn" + n.ToString();

			foreach (CommentaryHeader ch in m_CommentaryHeaders)
			{
				if(ch.Name == playerId)
				{
					// Selecting the item raises listSpeech_SelectedIndexChanged, which loads its
					// samples.
					listSpeech.SelectedItem = ch;
					statusBar.Text = "Player Found";
					return;
				}
			}
			statusBar.Text = "Player Not Found";
		}

		private void ClonePlayer()
		{
			// Copies the current player's speech to another player id. The .dat and .hdr are
			// written to the export folder, named with the same prefix plus
			// CommentaryHeader.IntToFileName of the new id, and both stay there after being added
			// to the archives.
			if((m_CommentaryHeader == null)||(! m_CommentaryHeader.IsPlayer))
			{
				statusBar.Text = "No player selected";
				return;
			}

			int n= 0;
			string playerName = null;
			ClonePlayerForm fmClonePlayer = new ClonePlayerForm(this);
			System.Windows.Forms.DialogResult ret = fmClonePlayer.ShowDialog();
			if(ret == DialogResult.OK)
			{
				n = fmClonePlayer.m_PlayerId;
				playerName = fmClonePlayer.m_PlayerName;
				fmClonePlayer.Dispose();

			}
			else
			{
				fmClonePlayer.Dispose();
				return;
			}

			string baseName = null;

			// If none of these prefixes matches, baseName stays null; concatenating null adds
			// nothing, so the file name is just the number.
			string nameId = m_CommentaryHeader.Name;
			if(nameId.StartsWith("pn"))
			{
				baseName = "pn";
			}
			else if(nameId.StartsWith("ab"))
			{
				baseName = "ab";
			}
			else if(nameId.StartsWith("sb"))
			{
				baseName = "sb";
			}
			else if(nameId.StartsWith("tp"))
			{
				baseName = "tp";
			}
			else if(nameId.StartsWith("bio"))
			{
				baseName = "bio";
			}

			string numb = CommentaryHeader.IntToFileName(n);
			baseName = m_ExportFolder + "\\" + baseName+numb;
			string datName = baseName+".dat";
			string hdrName = baseName+".hdr";


			//save in dat
			m_CommentarySounds.Save(datName);
			// The .dat holds the source player's current sound collection. ImportNewFile always
			// adds it as a new entry, unlike ImportFileInBig, which would replace an entry of the
			// same name.
			m_DatBig.ImportNewFile(datName, false);

			// save in hdr, from a copy so the source header keeps its own player id
			CommentaryHeader cloneHeader = new CommentaryHeader(m_HdrBig.GetArchivedFile(m_CommentaryHeader.HdrFileName));
			cloneHeader.PlayerId = n;
			cloneHeader.Save(hdrName);
			m_HdrBig.ImportNewFile(hdrName, false);

			FifaFile hdrFile;
			// The header is read again from the archive entry just imported, so the listed object
			// belongs to m_HdrBig, as in ImportSelectedSpeech. PlayerId and PlayerName are then
			// set on it.
			hdrFile = m_HdrBig.GetArchivedFile(System.IO.Path.GetFileName(hdrName));
			if(hdrFile == null)
			{
				statusBar.Text="Unable to complete the operation";
				return;
			}
			m_CommentaryHeader = new CommentaryHeader(hdrFile);
			m_CommentaryHeader.PlayerId = n;
			m_CommentaryHeader.PlayerName = playerName;
			m_CommentaryHeaders.Add(m_CommentaryHeader);
			listSpeech.Items.Add(m_CommentaryHeader);
			// Switching to single selection around the assignment leaves only the clone selected.
			// The selection change loads its samples through listSpeech_SelectedIndexChanged.
			listSpeech.SelectionMode = SelectionMode.One;
			listSpeech.SelectedItem = m_CommentaryHeader;
			listSpeech.SelectionMode = SelectionMode.MultiExtended;

			statusBar.Text="Player cloned";
		}
		/// <summary>
		/// Save opened file
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuSave_Click(object sender, System.EventArgs e)
		{
			// Saves the current mode without the save prompt. For chants, a No in ChantsAreOk
			// skips the save.
			if(m_OpenFileFlag)
			{
				switch (m_CurrentEditing)
				{
					case 1:
					{
						if(ChantsAreOk())
						{

							SaveChants();
						}
						break;
					}
					case 2:
					{
						SaveCommentary();
						break;
					}
					case 3:
					{
						SaveSongs();
						break;
					}
				}
			}
		}
		/// <summary>
		/// Close opened file
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuClose_Click(object sender, System.EventArgs e)
		{
			if(! this.AskAndSave())
			{
				return;
			}
			CloseFile();
		}
		/// <summary>
		/// Bye Bye
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuExit_Click(object sender, System.EventArgs e)
		{
			// When something is open, a cancel in AskAndSave keeps the application running.
			if(m_OpenFileFlag)
			{
				if(! this.AskAndSave())
				{
					return;
				}
			}

			Application.Exit();
		}

		/// <summary>
		/// Chants file opening
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuOpenChants_Click(object sender, System.EventArgs e)
		{
			if(m_OpenFileFlag)
			{
				if(! this.AskAndSave())
				{
					return;
				}
				CloseFile();
			}

			// If OpenDb returns false, the status says so, but opening the chants continues.
			if(! OpenDb())
			{
				statusBar.Text="Failed while opening fifa.db";
			}
			// A failed open leaves the chant controls hidden and nothing marked open.
			if (! OpenChants())
			{
				m_CurrentEditing = 1;
				m_OpenFileFlag = false;
				EnableMenus(false);
				EnablePanels(false, m_CurrentEditing);
				return;
			}
			m_CurrentEditing = 1;
			m_OpenFileFlag = true;
			EnableMenus(true);
			EnablePanels(true, m_CurrentEditing);

			// Headers are parsed from chants.bin and the first one becomes current. The sound
			// names are listed before the headers, so the name combo already holds them when a
			// header is shown.
			m_ChantHeaders = new ChantHeaders(m_ChantsBin);
			m_ChantHeader = (ChantHeader)m_ChantHeaders[0];
			ChantsSoundsToPanel();
			ChantsHeadersToPanel();
		}

		/// <summary>
		/// Open English commentary
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuEngComm_Click(object sender, System.EventArgs e)
		{
			// Each language item only names its two archives, hdr_<code>.big inside audio.big and
			// dat_<code>.big in the audio folder; OpenCommentary does the rest.
			m_HdrBigFileName = "hdr_eng.big";
			m_DatBigFileName = "dat_eng.big";

			OpenCommentary();
		}
		/// <summary>
		/// Open Italian commentary
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItaComm_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_ita.big";
			m_DatBigFileName = "dat_ita.big";

			OpenCommentary();
		}
		/// <summary>
		/// Open French commentary
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuFraComm_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_fre.big";
			m_DatBigFileName = "dat_fre.big";

			OpenCommentary();
		}
		/// <summary>
		/// Open German commentary
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuGerComm_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_ger.big";
			m_DatBigFileName = "dat_ger.big";

			OpenCommentary();
		}
		/// <summary>
		/// Open Spanish commentary
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuSpaComm_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_spa.big";
			m_DatBigFileName = "dat_spa.big";

			OpenCommentary();
		}
		/// <summary>
		/// Open DutchCommentary
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuDutCommentary_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_dut.big";
			m_DatBigFileName = "dat_dut.big";

			OpenCommentary();
		}

		private void menuOpenSong_Click(object sender, System.EventArgs e)
		{
			// If OpenSongs fails, m_CurrentEditing and the panels stay as CloseFile left them, and
			// nothing is marked open.
			if(m_OpenFileFlag)
			{
				if(! this.AskAndSave())
				{
					return;
				}
				CloseFile();
			}
			if(! OpenSongs())
			{
				return;
			}
			
			m_CurrentEditing = 3;
			m_OpenFileFlag = true;
			EnableMenus(true);
			EnablePanels(true, m_CurrentEditing);

		}

		/// <summary>
		/// Open commentary panel
		/// </summary>
		private void OpenCommentary()
		{
			if(m_OpenFileFlag)
			{
				if(! this.AskAndSave())
				{
					return;
				}
				CloseFile();
			}

			statusBar.Text = "Opening commenatry ...";

			// audio.big is opened again from disk for every commentary open.
			m_AudioBig = new FifaFileLibrary.FifaBigFile(m_AudioFolder + "\\audio.big");
			if(m_AudioBig == null)
			{
				statusBar.Text="Failed while opening audio.big";
				return;
			}

			// The header archive is an entry inside audio.big. It is wrapped in a FifaBigFile and
			// put back into that entry's slot, so audio.big and m_HdrBig hold the same object.
			int ix = m_AudioBig.GetArchivedFileIndex(m_HdrBigFileName);
			m_AudioBig.GetArchivedFile(m_HdrBigFileName);
			if(ix == -1)
			{
				statusBar.Text="Failed while opening hdr file";
				return;
			}
			m_HdrBig = new FifaBigFile(m_AudioBig.Files[ix]);
			m_AudioBig.Files[ix] = m_HdrBig;

			if(m_HdrBig == null)
			{
				statusBar.Text="Failed while opening hdr file";
				return;
			}
			
			// The sample archive is a separate file in the audio folder, opened by its own name.
			m_DatBig = new FifaBigFile(m_AudioFolder + "\\" + m_DatBigFileName);
			if(m_DatBig == null)
			{
				statusBar.Text = "Failed while opening dat file";
				return;
			}
			// The player table must be loaded before CommentaryHeadersToPanel, because
			// SetPlayerName looks up player ids in it.
			OpenDb();

			m_CommentaryHeaders = new CommentaryHeaders(m_HdrBig);

			// Headers are listed before EnablePanels, which then switches listSpeech to sorted and
			// empties listSound.
			CommentaryHeadersToPanel();

			m_CurrentEditing = 2;
			m_OpenFileFlag = true;
			EnableMenus(true);
			EnablePanels(true, m_CurrentEditing);

			statusBar.Text = "Ready";
		}

		/// <summary>
		/// Set the audio folder when changing text
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textAudioFolder_TextChanged(object sender, System.EventArgs e)
		{
			// Each change updates m_AudioFolder. Later opens and the song .sng paths use the new
			// value.
			m_AudioFolder = textAudioFolder.Text;
		}

		/// <summary>
		/// Browse for audio folder
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			// A chosen folder is written to the text box, which updates m_AudioFolder through
			// TextChanged.
			this.folderBrowser.SelectedPath = m_AudioFolder;
			folderBrowser.ShowNewFolderButton = false;
			folderBrowser.Description = "Select the audio folder";

			DialogResult dr = folderBrowser.ShowDialog(this);
			if(dr == DialogResult.OK)
			{
				textAudioFolder.Text = folderBrowser.SelectedPath;
			}
			folderBrowser.Dispose();
		}

		private void processAudacity_Exited(object sender, System.EventArgs e)
		{
			// The flag is cleared first, so a new edit can start whatever happens below.
			m_EditFileFlag = false;
			if(System.IO.File.Exists(m_EditFileName))
			{
				DateTime dt = System.IO.File.GetLastWriteTime(m_EditFileName);
				// An unchanged write time means the editor closed without saving, so nothing is
				// imported.
				if(m_EditDateTime == dt)
				{
					// aborted command
					this.Enabled = true;
					return;
				}
				string importName;
				// The saved .wav is converted and stored according to the mode: as a chant entry
				// in chants.big, as the selected sample of the current speech, or over the current
				// song's .sng file in the audio folder.
				switch (m_CurrentEditing)
				{
					case 1:
					{
						importName = ConvertWavToAsf(m_EditFileName);
						if(importName != null)
						{
							ImportFileInBig(importName, m_ChantsBig);
							File.Delete(importName);
							statusBar.Text = m_EditFileName + " Imported";
						}
						else
						{
							statusBar.Text = "Failed to convert "+m_EditFileName;
						}
						break;
					}
					case 2:
					{
						importName = ConvertWavToAsf(m_EditFileName);
						if(importName != null)
						{
							int index = listSound.SelectedIndex;
							ImportSoundInDat(index, importName);
							File.Delete(importName);
							statusBar.Text = m_EditFileName + " Imported";
						}
						else
						{
							statusBar.Text = "File not found: "+m_EditFileName;
						}
						break;
					}
					case 3:
					{
						importName = ConvertWavToAsf(m_EditFileName);
						string arcName = m_AudioFolder+"\\"+m_SongHeader.Name+".sng";
						if(importName != null)
						{
							File.Copy(importName, arcName, true);
							File.Delete(importName);
							statusBar.Text = m_EditFileName + " Imported";
						}
						else
						{
							statusBar.Text = "File not found: "+m_EditFileName;
						}
						break;
					}
				}
			}
			else
			{
				statusBar.Text = "Ready";
			}
			// Every path that reaches this point re-enables the form.
			this.Enabled = true;
		}

		private void comboChantType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_ChantHeader == null)
			{
				return;
			}

			// The combo index plus one is the stored ChantType, so index 2 (player) stores 3. The
			// identifier and event combos are refilled for the chosen type every time, even when
			// the type is unchanged.
			int comboIx = comboChantType.SelectedIndex;
			int ix = comboIx + 1;

			switch (comboIx)
			{
				case 0:	// team
				{
					m_Teams.InitializeCombo(comboIdentifier);
					m_TeamEvents.InitializeCombo(comboEvent);
					break;
				}
				case 1:	// region
				{
					m_Regions.InitializeCombo(comboIdentifier);
					m_RegionEvents.InitializeCombo(comboEvent);
					break;
				}
				case 2:	// player
				{
					m_Players.InitializeCombo(comboIdentifier);
					m_PlayerEvents.InitializeCombo(comboEvent);
					break;
				}
				case 3:	// league
				{
					m_Leagues.InitializeCombo(comboIdentifier);
					m_LeagueEvents.InitializeCombo(comboEvent);
					break;
				}

			}
			// On a real change, the row is rebuilt at its own index and both combos are set to
			// their first entry. That raises their handlers, which write the first id and event
			// into the header.
			if(m_ChantHeader.ChantType != ix)
			{
				m_ChantHeader.ChantType = ix;
				ListViewItem lvi = CHToItem(m_ChantHeader);
				lvi.Selected = true;

				comboIx = listChants.SelectedIndices[0];
				listChants.Sorting = SortOrder.None;	// bypass sort bug
				listChants.Sorting = SortOrder.None;
				listChants.SelectedItems[0].Remove();
				listChants.Items.Insert(comboIx, lvi);
				comboIdentifier.SelectedIndex = 0;
				comboEvent.SelectedIndex = 0;
			}
		}
		
		/// <summary>
		/// The first selected speech becomes current, and its .dat entry, named by DatFileName, is
		/// parsed into m_CommentarySounds and listed as samples.
		/// </summary>
		private void listSpeech_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_CommentaryHeader = (CommentaryHeader)(listSpeech.SelectedItem);
			if(m_CommentaryHeader == null)
			{
				return;
			}
			FifaFile datFile;

			datFile = m_DatBig.GetArchivedFile(m_CommentaryHeader.DatFileName);
			if(datFile == null)
			{
				statusBar.Text = "hdr dat mismatch";
				return;
			}

			m_CommentarySounds = new SoundCollection(datFile);

			CommentarySoundsToPanel();
		}

		private void comboIdentifier_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_ChantHeader == null)
			{
				return;
			}

			// The selected text is mapped back to an id through the table of the current chant
			// type. A changed id is written to the header, and the row is rebuilt at its index.
			string curSel = (string)comboIdentifier.SelectedItem;
			int id= 0;
			int comboIx = comboChantType.SelectedIndex;
			switch (comboIx)
			{
				case 0:	// team
				{
					id = m_Teams.GetId(curSel);
					break;
				}
				case 1:	// region
				{
					id = m_Regions.GetId(curSel);
					break;
				}
				case 2:	// player
				{
					id = m_Players.GetId(curSel);
					break;
				}
				case 3:	// league
				{
					id = m_Leagues.GetId(curSel);
					break;
				}
			}
			if(m_ChantHeader.Id != id)
			{
				m_ChantHeader.Id = id;
				ListViewItem lvi = CHToItem(m_ChantHeader);
				lvi.Selected = true;

				listChants.Sorting = SortOrder.None;	// bypass sort bug
				comboIx = listChants.SelectedIndices[0];
				listChants.SelectedItems[0].Remove();
				listChants.Items.Insert(comboIx, lvi);
			}
		}

		private void comboEvent_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_ChantHeader == null)
			{
				return;
			}

			// Works as comboIdentifier_SelectedIndexChanged does, but for the event id, using the
			// event table of the current chant type.
			string curSel = (string)comboEvent.SelectedItem;

			int id= 0;
			int comboIx = comboChantType.SelectedIndex;
			switch (comboIx)
			{
				case 0:	// team
				{
					id = m_TeamEvents.GetId(curSel);
					break;
				}
				case 1:	// region
				{
					id = m_RegionEvents.GetId(curSel);
					break;
				}
				case 2:	// player
				{
					id = m_PlayerEvents.GetId(curSel);
					break;
				}
				case 3:	// league
				{
					id = m_LeagueEvents.GetId(curSel);
					break;
				}
			}
			
			if(m_ChantHeader.Event != id)
			{
				m_ChantHeader.Event = id;
				ListViewItem lvi = CHToItem(m_ChantHeader);
				lvi.Selected = true;

				comboIx = listChants.SelectedIndices[0];
				listChants.SelectedItems[0].Remove();
				listChants.Items.Insert(comboIx, lvi);
			}
		}

		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			Win32.MessageBox(0, "Beta 1.1 by Selterel", "About Sound Master 06", 0);

		}

		private void menuTempFolder_Click(object sender, System.EventArgs e)
		{
			// The chosen folder becomes the export folder for all exports and imports and the
			// editor's working directory, and it is saved to the registry.
			this.folderBrowser.SelectedPath = m_ExportFolder;
			folderBrowser.ShowNewFolderButton = true;
			folderBrowser.Description = "Select a folder for temporary files";

			DialogResult dr = folderBrowser.ShowDialog(this);
			if(dr == DialogResult.OK)
			{
				m_ExportFolder = folderBrowser.SelectedPath;
				SaveOptions();
			}
			folderBrowser.Dispose();	
		}

		private void listSound_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only song mode reacts: the row index picks the header from m_SongHeaders.
			// m_SongHeader is set before the text boxes, so their TextChanged handlers write the
			// same texts back into it. An index with no header clears the boxes while m_SongHeader
			// is null, so nothing is written.
			if(m_CurrentEditing != 3)
			{
				return;
			}

			int ix = listSound.SelectedIndex;

			if(ix < 0)
			{
				return;
			}

			m_SongHeader = (SongHeader)(m_SongHeaders[ix]);
			if(m_SongHeader != null)
			{
				textSongInfo1.Text = m_SongHeader.Info1;
				textSongInfo2.Text = m_SongHeader.Info2;
				textSongInfo3.Text = m_SongHeader.Info3;
				statusBar.Text = "Ready";
			}
			else
			{
				textSongInfo1.Text = "";
				textSongInfo2.Text = "";
				textSongInfo3.Text = "";
				statusBar.Text = "Song not present in the directory";
			}
			

		}

		/// <summary>
		/// Edits go straight into the current song header and are written to disk by SaveSongs.
		/// Nothing happens when no song is current.
		/// </summary>
		private void textSongInfo1_TextChanged(object sender, System.EventArgs e)
		{
			if(m_SongHeader != null)
			{
				m_SongHeader.Info1 = textSongInfo1.Text;
			}
		}

		private void textSongInfo2_TextChanged(object sender, System.EventArgs e)
		{
			if(m_SongHeader != null)
			{
				m_SongHeader.Info2 = textSongInfo2.Text;
			}
		}

		private void textSongInfo3_TextChanged(object sender, System.EventArgs e)
		{
			if(m_SongHeader != null)
			{
				m_SongHeader.Info3 = textSongInfo3.Text;
			}
		}

		private void menuHelpEng_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, "SoundMaster06.htm");
		}

		private void menuHelpIta_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, "SoundMaster06_ITA.htm");
		}

		private void menuImportChantsAsf_Click(object sender, System.EventArgs e)
		{
			// The Chants, Commentary and Songs menu items call the same routines as the toolbar
			// buttons.
			ImportChantAsf();
		}

		private void menuImportChantsWav_Click(object sender, System.EventArgs e)
		{
			ImportChant();
		}

		private void menuExportChantsAsf_Click(object sender, System.EventArgs e)
		{
			ExportChantAsf();
		}

		private void menuExportChantsWav_Click(object sender, System.EventArgs e)
		{
			ExportChant();
		}

		private void menuChantsEdit_Click(object sender, System.EventArgs e)
		{
			EditChant();
		}

		private void menuChantsRemove_Click(object sender, System.EventArgs e)
		{
			RemoveChant();
		}

		private void menuNewReference_Click(object sender, System.EventArgs e)
		{
			NewChantReference();
		}

		private void menuCloneReference_Click(object sender, System.EventArgs e)
		{
			CloneChantReference();
		}

		private void menuRemoveReference_Click(object sender, System.EventArgs e)
		{
			RemoveChantReference();
		}

		private void menuImportSound_Click(object sender, System.EventArgs e)
		{
			ImportSample();
		}

		private void menuExportSound_Click(object sender, System.EventArgs e)
		{
			ExportSample();
		}

		private void menuEditSound_Click(object sender, System.EventArgs e)
		{
			EditSample();
		}

		private void menuImportSpeech_Click(object sender, System.EventArgs e)
		{
			ImportSpeech();
		}

		private void menuExportSpeech_Click(object sender, System.EventArgs e)
		{
			ExportSpeech();
		}

		private void menuClonePlayer_Click(object sender, System.EventArgs e)
		{
			ClonePlayer();

		}

		private void menuRemovePlayer_Click(object sender, System.EventArgs e)
		{
			RemovePlayer();
		}

		private void menuSearchPlayer_Click(object sender, System.EventArgs e)
		{
			SearchPlayer();
		}

		private void menuExportSong_Click(object sender, System.EventArgs e)
		{
			ExportSong();
		}

		private void menuImportSong_Click(object sender, System.EventArgs e)
		{
			ImportSong();
		}

		private void menuEditSong_Click(object sender, System.EventArgs e)
		{
			EditSong();
		}

		private void menuBraComm_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_brp.big";
			m_DatBigFileName = "dat_brp.big";

			OpenCommentary();
		}

		private void menuDanComm_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_dan.big";
			m_DatBigFileName = "dat_dan.big";

			OpenCommentary();
		}

		private void menuGreComm_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_gre.big";
			m_DatBigFileName = "dat_gre.big";

			OpenCommentary();
		}

		private void menuHunComm_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_hun.big";
			m_DatBigFileName = "dat_hun.big";

			OpenCommentary();
		}

		private void menuKorComm_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_kor.big";
			m_DatBigFileName = "dat_kor.big";

			OpenCommentary();
		}

		private void menuMexComm_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_mex.big";
			m_DatBigFileName = "dat_mex.big";

			OpenCommentary();
		}

		private void menuNorComm_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_nor.big";
			m_DatBigFileName = "dat_nor.big";

			OpenCommentary();
		}

		private void menuPolComm_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_pol.big";
			m_DatBigFileName = "dat_pol.big";

			OpenCommentary();
		}

		private void menuPorComm_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_por.big";
			m_DatBigFileName = "dat_por.big";

			OpenCommentary();
		}

		private void menuRusComm_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_rus.big";
			m_DatBigFileName = "dat_rus.big";

			OpenCommentary();
		}

		private void menuSweComm_Click(object sender, System.EventArgs e)
		{
			m_HdrBigFileName = "hdr_swe.big";
			m_DatBigFileName = "dat_swe.big";

			OpenCommentary();
		}

		private void menuRemoveUnusedPlayers_Click(object sender, System.EventArgs e)
		{
			RemoveUnusedPlayers();
		}

		private void RemoveUnusedPlayers()
		{
			// Removes every player header whose PlayerName is empty, meaning its id was not found
			// in the database by SetPlayerName. Each removal changes m_CommentaryHeaders, so the
			// scan restarts from the beginning instead of continuing the enumeration it changed.
			// The loop ends after a full scan removes nothing.
			bool foundRemoved;
			do
			{
				foundRemoved = false;

				foreach (CommentaryHeader ch in m_CommentaryHeaders)
				{
					if(ch.IsPlayer && ch.PlayerName == "")
					{
						m_CommentaryHeader = ch;
						RemovePlayer();
						foundRemoved = true;
						break;
					}
				}
			}while (foundRemoved);


		}

		private void menuImportAllPlayers_Click(object sender, System.EventArgs e)
		{
			// Every pn*.hdr in the export folder goes through ImportSelectedSpeech with the usual
			// overwrite prompts. Directory.GetFiles returns full paths, so each .dat is taken from
			// the same folder.
			string[] arr = System.IO.Directory.GetFiles(m_ExportFolder, "pn*.hdr");

			ImportSelectedSpeech(arr);
		}
	}
}
