/*
 * Browses a game install folder and edits the .big archives in it. The left tree holds folders
 * (black nodes), archives on disk (blue) and archives stored inside archives (red). The right pane
 * shows either the folder's files or the selected archive's entries. Selecting a node runs
 * RefreshTree, which calls WalkTree to rebuild that node's children (opening the archive for a
 * blue node), then ListDir or ListBig, then SetMenu to swap the toolbar and menus between archive
 * tools and folder tools. Archive operations change m_CurrentBigFile, save it, call UpdateFatBh
 * and refresh. Folder operations act on paths kept in list item tags, with a copy/cut buffer held
 * in m_WorkingList and m_WorkingCut.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using FifaFileLibrary;
using System.IO;
using Microsoft.Win32;
using System.Resources;

namespace FileMaster06
{
	public class FileMasterForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Splitter splitterVert;
		private System.Windows.Forms.Panel panelRight;
		
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.TextBox textRoot;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		
		/// <summary>
		/// Root of the tree and of the index-file lookup in RegenerateFatBh; the constructor strips
		/// a trailing backslash from it.
		/// </summary>
		private string m_RootDir;
		/// <summary>
		/// Read from the game's registry key in the constructor, or set empty when that key is
		/// absent.
		/// </summary>
		private string m_Region;
		/// <summary>
		/// Working directory at startup, kept because the constructor then changes the current
		/// directory to the root.
		/// </summary>
		private string m_LaunchDir;

		/// <summary>
		/// Option flags are kept as 0/1 ints because they are written to and read from the registry
		/// as DWORD values.
		/// </summary>
		private string m_ExportFolder = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
		private string m_ImportFolder = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
		/// <summary>
		/// Passed to ImportNewFile as a bool for every entry that is added rather than replaced.
		/// </summary>
		private int m_AutoCompressOption = 1;
		/// <summary>
		/// When nonzero, ImportFifaFile calls HashReplacingFile on each entry it imports.
		/// </summary>
		private int m_AutoHashOption = 1;

		private System.Windows.Forms.TreeView treeDir;
		private System.Windows.Forms.ColumnHeader columnName;
		private System.Windows.Forms.ColumnHeader columnDimension;
		private System.Windows.Forms.ColumnHeader columnType;
		private System.Windows.Forms.ColumnHeader columnDate;
		private System.Windows.Forms.ListView listDir;
		private System.Windows.Forms.ListView listBig;
		private System.Windows.Forms.ColumnHeader columnBigName;
		private System.Windows.Forms.ColumnHeader columnBigOffset;
		private System.Windows.Forms.ColumnHeader columnBigSize;
		private System.Windows.Forms.ColumnHeader columnBigCompressed;
		private System.Windows.Forms.ColumnHeader columnBigUnSize;
		private System.Windows.Forms.ColumnHeader columnBigType;
		private System.Windows.Forms.ImageList imageList;
		
		
		/// <summary>
		/// Archive whose entries listBig shows. WalkTree sets it for blue nodes, RefreshTree for
		/// red nodes, and RefreshTree sets it to null for folders, which is what SetMenu tests.
		/// </summary>
		private FifaBigFile m_CurrentBigFile;
		/// <summary>
		/// Folder shown in listDir and the target of paste and of a new archive; only black-node
		/// selections and the Browse button change it.
		/// </summary>
		private string m_CurrentFolder;
		/// <summary>
		/// Parallel to m_Editors: index i of one belongs to index i of the other, both filled by
		/// LoadEditors.
		/// </summary>
		private string[] m_Extensions;
		private string[] m_Editors;
		
		/// <summary>
		/// Full paths captured by CopyInFolder and consumed by PasteInFolder; starting empty makes
		/// a paste before any copy show the "No files to paste" box.
		/// </summary>
		private string[] m_WorkingList = new string[0];
		/// <summary>
		/// Outer archive while a red node is selected, holding the opened nested archive in its
		/// file table; null for folder and blue nodes.
		/// </summary>
		private FifaBigFile m_CurrentParentBigFile;
		private System.Windows.Forms.ToolBarButton buttonExport;
		private System.Windows.Forms.ToolBarButton buttonImport;
		private System.Windows.Forms.ToolBarButton buttonCompress;
		private System.Windows.Forms.ToolBarButton buttonDecompress;
		private System.Windows.Forms.ToolBarButton buttonRemove;
		private System.Windows.Forms.ToolBarButton buttonFatBh;
		private System.Windows.Forms.ToolBarButton buttonRename;
		private System.Windows.Forms.ToolBarButton buttonHash;
		private System.Windows.Forms.MenuItem menuOptions;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuHelpFile;
		private System.Windows.Forms.MenuItem menuAbout;
		private System.Windows.Forms.ToolBarButton buttonSearch;
		private System.Windows.Forms.MenuItem menuFileArc;
		private System.Windows.Forms.MenuItem menuDeleteArc;
		private System.Windows.Forms.MenuItem menuRenameArc;
		private System.Windows.Forms.MenuItem menuCompressArc;
		private System.Windows.Forms.MenuItem menuDecompressArc;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuNewArc;
		private System.Windows.Forms.MenuItem menuImportArc;
		private System.Windows.Forms.MenuItem menuExportArc;
		private System.Windows.Forms.MenuItem menuHashArc;
		private System.Windows.Forms.MenuItem menuRegenerate;
		private System.Windows.Forms.MenuItem menuCopy;
		private System.Windows.Forms.MenuItem menuCut;
		private System.Windows.Forms.MenuItem menuPaste;
		private System.Windows.Forms.MenuItem menuDelete;
		private System.Windows.Forms.MenuItem menuRename;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.MenuItem menuTools;
		private System.Windows.Forms.MenuItem menuSearch;
		private System.Windows.Forms.ToolBarButton sep1;
		private System.Windows.Forms.ImageList imageButtons;
		private System.Diagnostics.Process processEditor;
		private System.Windows.Forms.ToolBarButton sep2;
		private System.Windows.Forms.ToolBarButton buttonCopy;
		private System.Windows.Forms.ToolBarButton buttonCut;
		private System.Windows.Forms.ToolBarButton buttonPaste;
		private System.Windows.Forms.ToolBarButton buttonMove;
		private System.Windows.Forms.ToolBarButton buttonDelete;
		/// <summary>
		/// Rows of extension, wildcard mask and description read from FileTypes.xml;
		/// DescribeExtension reads columns 0 to 2 of the first table.
		/// </summary>
		private DataSet m_FileTypes;
		
		/// <summary>
		/// True when m_WorkingList came from a cut, so PasteInFolder moves the files rather than
		/// copying them.
		/// </summary>
		private bool m_WorkingCut;
		
		/// <summary>
		/// Setting it changes where a later LoadEditors call and the default editor in EditFile
		/// look.
		/// </summary>
		public string LaunchDir
		{
			get
			{
				return m_LaunchDir;
			}
			set
			{
				m_LaunchDir = value;
			}
		}

		/// <summary>
		/// Starting folder of the export dialog, and the folder that a double-clicked archive entry
		/// is exported to before it is opened.
		/// </summary>
		public string ExportFolder
		{
			get
			{
				return m_ExportFolder;
			}
			set
			{
				m_ExportFolder = value;
			}
		}

		/// <summary>
		/// Initial directory of the import file dialog.
		/// </summary>
		public string ImportFolder
		{
			get
			{
				return m_ImportFolder;
			}
			set
			{
				m_ImportFolder = value;
			}
		}

		/// <summary>
		/// Bool view of the int flag; the setter stores exactly 1 or 0.
		/// </summary>
		public bool AutoCompressOption
		{
			get
			{
				// Any nonzero stored value counts as enabled, not just 1.
				return m_AutoCompressOption == 0 ? false : true;
			}
			set
			{
				m_AutoCompressOption = value ? 1 : 0;
			}
		}

		public bool AutoHashOption
		{
			get
			{
				return m_AutoHashOption == 0 ? false : true;
			}
			set
			{
				m_AutoHashOption = value ? 1 : 0;
			}
		}

		/// <summary>
		/// Setting it does not refresh either list; only RefreshTree and the Browse button redraw
		/// the view.
		/// </summary>
		public string CurrentFolder
		{
			get
			{
				return m_CurrentFolder;
			}
			set
			{
				m_CurrentFolder	= value;
			}
		}
		
		public FileMasterForm()
		{
			// The controls, and the TextChanged handler wired to textRoot, must exist before
			// textRoot.Text is assigned further down.
			InitializeComponent();
			// Falls back to a fixed install path and an empty region when the game's registry key
			// is absent.
			RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\EA SPORTS\FIFA 06");
			if (key != null)
			{
				m_RootDir = (string)key.GetValue("Install Dir");
				m_Region = (string)key.GetValue("Region");
				key.Close();
			}
			else
			{
				m_RootDir = @"C:\Programmi\EA SPORTS\FIFA 06";
				m_Region = "";
			}
			// Drops a trailing backslash so that paths built with "\\" don't double it, and so the
			// EndsWith test in WalkTree can match GetDirectoryName output, which never ends with a
			// separator.
			if (m_RootDir.EndsWith("\\"))
			{
				m_RootDir = m_RootDir.Substring(0, m_RootDir.Length - 1);
			}
			// Must be captured before the current directory is switched to the game root, because
			// FileTypes, Editors and the default editor are all resolved against it.
			m_LaunchDir = Environment.CurrentDirectory;
			m_CurrentFolder = m_RootDir;
			
			// The schema is read before the data so that the table gets the columns it declares
			// instead of ones inferred from the XML.
			m_FileTypes = new DataSet();
			m_FileTypes.ReadXmlSchema(m_LaunchDir + @"\FileTypes.xsd");
			m_FileTypes.ReadXml(m_LaunchDir + @"\FileTypes.xml");
			
			Environment.CurrentDirectory = m_RootDir;
			// Setting the text raises TextChanged, which runs StartTree and builds the tree, so
			// m_RootDir and m_CurrentFolder must already be set here.
			textRoot.Text = System.IO.Path.GetFullPath(Environment.CurrentDirectory);
			// Options are read only after the tree is built. On first run CreateOptions writes the
			// field initializers as defaults: both flags on and both folders set to Personal.
			if (!LoadOptions())
			{
				CreateOptions();
			}
			
			// Fills the extension and editor arrays that EditFile needs; a missing Editors.xml or
			// Editors.xsd throws here during construction.
			LoadEditors();
		}
		
		/// <summary>
		/// Reads Editors.xml into the two parallel arrays. Column 0 holds the extension that
		/// EditFile compares and column 1 the program launched for it. Menu Options calls it again
		/// after OK so that changes apply without a restart.
		/// </summary>
		public void LoadEditors()
		{
			DataSet dataSetEditors = new DataSet();
			string baseDir = LaunchDir;
			dataSetEditors.ReadXmlSchema(baseDir + @"\Editors.xsd");
			dataSetEditors.ReadXml(baseDir + @"\Editors.xml");
			// The array size is the row count, so each row keeps its position even when it is
			// skipped below.
			int size = dataSetEditors.Tables["Edit"].Rows.Count;
			m_Extensions = new string[size];
			m_Editors = new string[size];
			for (int i = 0; i < size; i++)
			{
				object[] values = dataSetEditors.Tables[0].Rows[i].ItemArray;
				// A row with no extension leaves null in both arrays; null never equals a
				// Path.GetExtension result, so EditFile passes over it.
				if (values[0] != System.DBNull.Value)
				{
					m_Extensions[i] = values[0].ToString();
					m_Editors[i] = values[1].ToString();
				}
			}
		}
		
		/// <summary>
		/// Returns false only when the key is missing; an existing key must hold all four values
		/// that SaveOptions writes, because the int casts assume they are present.
		/// </summary>
		public bool LoadOptions()
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Fifa Master\File Master 06");
			if (key == null) return false;
			
			m_AutoCompressOption = (int)key.GetValue("AutoCompress");
			m_AutoHashOption = (int)key.GetValue("AutoHash");
			m_ImportFolder = (string)key.GetValue("ImportFolder");
			m_ExportFolder = (string)key.GetValue("ExportFolder");
			
			key.Close();
			return true;
		}
		
		/// <summary>
		/// Writes the four fields as they are. Returns false and writes nothing when the key is
		/// missing, which CreateOptions prevents by creating the key first.
		/// </summary>
		public bool SaveOptions()
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Fifa Master\File Master 06", true);
			if (key == null) return false;
			key.SetValue("AutoCompress", m_AutoCompressOption);
			key.SetValue("AutoHash", m_AutoHashOption);
			key.SetValue("ImportFolder", m_ImportFolder);
			key.SetValue("ExportFolder", m_ExportFolder);
			key.Close();
			return true;
		}
		
		/// <summary>
		/// Returns true at once if the key already exists; otherwise it creates the key and stores
		/// the current field values (both flags on, both folders set to Personal).
		/// </summary>
		public bool CreateOptions()
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Fifa Master\File Master 06", true);
			if (key != null)
			{
				key.Close();
				return true;
			}
			// The parent key is opened or created and closed before the child key is created under
			// it.
			RegistryKey mainKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Fifa Master");
			if (mainKey == null)
			{
				mainKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Fifa Master");
			}
			mainKey.Close();
			key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Fifa Master\File Master 06");
			key.Close();
			// SaveOptions opens the new key for writing and stores the current field values; its
			// result is not checked here.
			SaveOptions();
			return true;
		}
		
		/// <summary>
		/// Designer pattern: components owns the two image lists and the tooltip, so disposing it
		/// releases them with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds the menus, the toolbar, the tree and both list views, and wires their handlers.
		/// Each toolbar button carries a three-letter Tag that toolBar_ButtonClick dispatches on,
		/// and the button order fixes the indices used by SetMenu. listBig and listDir both fill
		/// panelRight, and only one of them is Visible at a time. listBig's column order must match
		/// the subitems added in FillBigListItem.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ResourceManager resources = new System.Resources.ResourceManager(typeof(FileMasterForm));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuFileArc = new System.Windows.Forms.MenuItem();
			this.menuDeleteArc = new System.Windows.Forms.MenuItem();
			this.menuRenameArc = new System.Windows.Forms.MenuItem();
			this.menuHashArc = new System.Windows.Forms.MenuItem();
			this.menuImportArc = new System.Windows.Forms.MenuItem();
			this.menuExportArc = new System.Windows.Forms.MenuItem();
			this.menuCompressArc = new System.Windows.Forms.MenuItem();
			this.menuDecompressArc = new System.Windows.Forms.MenuItem();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuCopy = new System.Windows.Forms.MenuItem();
			this.menuCut = new System.Windows.Forms.MenuItem();
			this.menuPaste = new System.Windows.Forms.MenuItem();
			this.menuDelete = new System.Windows.Forms.MenuItem();
			this.menuRename = new System.Windows.Forms.MenuItem();
			this.menuNewArc = new System.Windows.Forms.MenuItem();
			this.menuTools = new System.Windows.Forms.MenuItem();
			this.menuSearch = new System.Windows.Forms.MenuItem();
			this.menuRegenerate = new System.Windows.Forms.MenuItem();
			this.menuOptions = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuHelpFile = new System.Windows.Forms.MenuItem();
			this.menuAbout = new System.Windows.Forms.MenuItem();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.buttonFatBh = new System.Windows.Forms.ToolBarButton();
			this.buttonSearch = new System.Windows.Forms.ToolBarButton();
			this.sep1 = new System.Windows.Forms.ToolBarButton();
			this.buttonExport = new System.Windows.Forms.ToolBarButton();
			this.buttonImport = new System.Windows.Forms.ToolBarButton();
			this.buttonCompress = new System.Windows.Forms.ToolBarButton();
			this.buttonDecompress = new System.Windows.Forms.ToolBarButton();
			this.buttonHash = new System.Windows.Forms.ToolBarButton();
			this.buttonRename = new System.Windows.Forms.ToolBarButton();
			this.buttonRemove = new System.Windows.Forms.ToolBarButton();
			this.sep2 = new System.Windows.Forms.ToolBarButton();
			this.buttonMove = new System.Windows.Forms.ToolBarButton();
			this.buttonDelete = new System.Windows.Forms.ToolBarButton();
			this.buttonCopy = new System.Windows.Forms.ToolBarButton();
			this.buttonCut = new System.Windows.Forms.ToolBarButton();
			this.buttonPaste = new System.Windows.Forms.ToolBarButton();
			this.imageButtons = new System.Windows.Forms.ImageList(this.components);
			this.panelTop = new System.Windows.Forms.Panel();
			this.textRoot = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.treeDir = new System.Windows.Forms.TreeView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.splitterVert = new System.Windows.Forms.Splitter();
			this.panelRight = new System.Windows.Forms.Panel();
			this.listBig = new System.Windows.Forms.ListView();
			this.columnBigName = new System.Windows.Forms.ColumnHeader();
			this.columnBigType = new System.Windows.Forms.ColumnHeader();
			this.columnBigOffset = new System.Windows.Forms.ColumnHeader();
			this.columnBigSize = new System.Windows.Forms.ColumnHeader();
			this.columnBigCompressed = new System.Windows.Forms.ColumnHeader();
			this.columnBigUnSize = new System.Windows.Forms.ColumnHeader();
			this.listDir = new System.Windows.Forms.ListView();
			this.columnName = new System.Windows.Forms.ColumnHeader();
			this.columnType = new System.Windows.Forms.ColumnHeader();
			this.columnDimension = new System.Windows.Forms.ColumnHeader();
			this.columnDate = new System.Windows.Forms.ColumnHeader();
			this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.processEditor = new System.Diagnostics.Process();
			this.panelTop.SuspendLayout();
			this.panelLeft.SuspendLayout();
			this.panelRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuFileArc,
																					 this.menuFile,
																					 this.menuTools,
																					 this.menuOptions,
																					 this.menuHelp});
			// 
			// menuFileArc
			// 
			this.menuFileArc.Index = 0;
			this.menuFileArc.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuDeleteArc,
																						this.menuRenameArc,
																						this.menuHashArc,
																						this.menuImportArc,
																						this.menuExportArc,
																						this.menuCompressArc,
																						this.menuDecompressArc});
			this.menuFileArc.Text = "Archived File";
			// 
			// menuDeleteArc
			// 
			this.menuDeleteArc.Index = 0;
			this.menuDeleteArc.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.menuDeleteArc.Text = "Delete";
			this.menuDeleteArc.Click += new System.EventHandler(this.menuDeleteArc_Click);
			// 
			// menuRenameArc
			// 
			this.menuRenameArc.Index = 1;
			this.menuRenameArc.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.menuRenameArc.Text = "Rename";
			this.menuRenameArc.Click += new System.EventHandler(this.menuRenameArc_Click);
			// 
			// menuHashArc
			// 
			this.menuHashArc.Index = 2;
			this.menuHashArc.Shortcut = System.Windows.Forms.Shortcut.F4;
			this.menuHashArc.Text = "Hash";
			this.menuHashArc.Click += new System.EventHandler(this.menuHashArc_Click);
			// 
			// menuImportArc
			// 
			this.menuImportArc.Index = 3;
			this.menuImportArc.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.menuImportArc.Text = "Import";
			this.menuImportArc.Click += new System.EventHandler(this.menuImportArc_Click);
			// 
			// menuExportArc
			// 
			this.menuExportArc.Index = 4;
			this.menuExportArc.Shortcut = System.Windows.Forms.Shortcut.F6;
			this.menuExportArc.Text = "Export";
			this.menuExportArc.Click += new System.EventHandler(this.menuExportArc_Click);
			// 
			// menuCompressArc
			// 
			this.menuCompressArc.Index = 5;
			this.menuCompressArc.Shortcut = System.Windows.Forms.Shortcut.F9;
			this.menuCompressArc.Text = "Compress";
			this.menuCompressArc.Click += new System.EventHandler(this.menuCompress_Click);
			// 
			// menuDecompressArc
			// 
			this.menuDecompressArc.Index = 6;
			this.menuDecompressArc.Shortcut = System.Windows.Forms.Shortcut.F10;
			this.menuDecompressArc.Text = "Decompress";
			this.menuDecompressArc.Click += new System.EventHandler(this.menuDecompress_Click);
			// 
			// menuFile
			// 
			this.menuFile.Index = 1;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuCopy,
																					 this.menuCut,
																					 this.menuPaste,
																					 this.menuDelete,
																					 this.menuRename,
																					 this.menuNewArc});
			this.menuFile.Text = "Physical File";
			// 
			// menuCopy
			// 
			this.menuCopy.Index = 0;
			this.menuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.menuCopy.Text = "Copy";
			this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
			// 
			// menuCut
			// 
			this.menuCut.Index = 1;
			this.menuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.menuCut.Text = "Cut";
			this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
			// 
			// menuPaste
			// 
			this.menuPaste.Index = 2;
			this.menuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.menuPaste.Text = "Paste";
			this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
			// 
			// menuDelete
			// 
			this.menuDelete.Index = 3;
			this.menuDelete.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
			this.menuDelete.Text = "Delete";
			this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
			// 
			// menuRename
			// 
			this.menuRename.Index = 4;
			this.menuRename.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
			this.menuRename.Text = "Rename";
			this.menuRename.Click += new System.EventHandler(this.menuRename_Click);
			// 
			// menuNewArc
			// 
			this.menuNewArc.Index = 5;
			this.menuNewArc.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.menuNewArc.Text = "New Archive";
			this.menuNewArc.Click += new System.EventHandler(this.menuNew_Click);
			// 
			// menuTools
			// 
			this.menuTools.Index = 2;
			this.menuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuSearch,
																					  this.menuRegenerate});
			this.menuTools.Text = "Tools";
			// 
			// menuSearch
			// 
			this.menuSearch.Index = 0;
			this.menuSearch.Shortcut = System.Windows.Forms.Shortcut.F3;
			this.menuSearch.Text = "Search";
			this.menuSearch.Click += new System.EventHandler(this.menuSearch_Click);
			// 
			// menuRegenerate
			// 
			this.menuRegenerate.Index = 1;
			this.menuRegenerate.Text = "Regenerate Fat/Bh ";
			this.menuRegenerate.Click += new System.EventHandler(this.menuRegenerate_Click);
			// 
			// menuOptions
			// 
			this.menuOptions.Index = 3;
			this.menuOptions.Text = "Options";
			this.menuOptions.Click += new System.EventHandler(this.menuOptions_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 4;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuHelpFile,
																					 this.menuAbout});
			this.menuHelp.Text = "Help";
			// 
			// menuHelpFile
			// 
			this.menuHelpFile.Index = 0;
			this.menuHelpFile.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.menuHelpFile.Text = "Help";
			this.menuHelpFile.Click += new System.EventHandler(this.menuHelpFile_Click);
			// 
			// menuAbout
			// 
			this.menuAbout.Index = 1;
			this.menuAbout.Text = "About";
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			// 
			// toolBar
			// 
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.buttonFatBh,
																					   this.buttonSearch,
																					   this.sep1,
																					   this.buttonExport,
																					   this.buttonImport,
																					   this.buttonCompress,
																					   this.buttonDecompress,
																					   this.buttonHash,
																					   this.buttonRename,
																					   this.buttonRemove,
																					   this.sep2,
																					   this.buttonMove,
																					   this.buttonDelete,
																					   this.buttonCopy,
																					   this.buttonCut,
																					   this.buttonPaste});
			this.toolBar.DropDownArrows = true;
			this.toolBar.ImageList = this.imageButtons;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(816, 44);
			this.toolBar.TabIndex = 0;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// buttonFatBh
			// 
			this.buttonFatBh.ImageIndex = 8;
			this.buttonFatBh.Tag = "FAT";
			this.buttonFatBh.ToolTipText = "Regenerate Fat/Bh";
			// 
			// buttonSearch
			// 
			this.buttonSearch.ImageIndex = 6;
			this.buttonSearch.Tag = "SEA";
			this.buttonSearch.ToolTipText = "Search";
			// 
			// sep1
			// 
			this.sep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// buttonExport
			// 
			this.buttonExport.ImageIndex = 0;
			this.buttonExport.Tag = "EXP";
			this.buttonExport.ToolTipText = "Export";
			// 
			// buttonImport
			// 
			this.buttonImport.ImageIndex = 1;
			this.buttonImport.Tag = "IMP";
			this.buttonImport.ToolTipText = "Import";
			// 
			// buttonCompress
			// 
			this.buttonCompress.ImageIndex = 4;
			this.buttonCompress.Tag = "COM";
			this.buttonCompress.ToolTipText = "Compress";
			// 
			// buttonDecompress
			// 
			this.buttonDecompress.ImageIndex = 5;
			this.buttonDecompress.Tag = "DEC";
			this.buttonDecompress.ToolTipText = "Decompress";
			// 
			// buttonHash
			// 
			this.buttonHash.ImageIndex = 7;
			this.buttonHash.Tag = "HAS";
			this.buttonHash.ToolTipText = "Fsh Hash";
			// 
			// buttonRename
			// 
			this.buttonRename.ImageIndex = 2;
			this.buttonRename.Tag = "REN";
			this.buttonRename.ToolTipText = "Rename";
			// 
			// buttonRemove
			// 
			this.buttonRemove.ImageIndex = 3;
			this.buttonRemove.Tag = "REM";
			this.buttonRemove.ToolTipText = "Remove";
			// 
			// sep2
			// 
			this.sep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// buttonMove
			// 
			this.buttonMove.ImageIndex = 2;
			this.buttonMove.Tag = "MOV";
			this.buttonMove.ToolTipText = "Rename";
			// 
			// buttonDelete
			// 
			this.buttonDelete.ImageIndex = 3;
			this.buttonDelete.Tag = "DEL";
			this.buttonDelete.ToolTipText = "Delete";
			// 
			// buttonCopy
			// 
			this.buttonCopy.ImageIndex = 9;
			this.buttonCopy.Tag = "COP";
			this.buttonCopy.ToolTipText = "Copy";
			// 
			// buttonCut
			// 
			this.buttonCut.ImageIndex = 10;
			this.buttonCut.Tag = "CUT";
			this.buttonCut.ToolTipText = "Cut";
			// 
			// buttonPaste
			// 
			this.buttonPaste.ImageIndex = 11;
			this.buttonPaste.Tag = "PAS";
			this.buttonPaste.ToolTipText = "Paste";
			// 
			// imageButtons
			// 
			this.imageButtons.ImageSize = new System.Drawing.Size(32, 32);
			this.imageButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageButtons.ImageStream")));
			this.imageButtons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.textRoot);
			this.panelTop.Controls.Add(this.buttonBrowse);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 44);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(816, 22);
			this.panelTop.TabIndex = 1;
			// 
			// textRoot
			// 
			this.textRoot.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textRoot.Location = new System.Drawing.Point(0, 0);
			this.textRoot.Name = "textRoot";
			this.textRoot.Size = new System.Drawing.Size(752, 20);
			this.textRoot.TabIndex = 1;
			this.textRoot.Text = "";
			this.textRoot.TextChanged += new System.EventHandler(this.textRoot_TextChanged);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Dock = System.Windows.Forms.DockStyle.Right;
			this.buttonBrowse.Location = new System.Drawing.Point(752, 0);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(64, 22);
			this.buttonBrowse.TabIndex = 0;
			this.buttonBrowse.Text = "Browse";
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 448);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(816, 22);
			this.statusBar.TabIndex = 6;
			this.statusBar.Text = "Ready";
			// 
			// panelLeft
			// 
			this.panelLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelLeft.Controls.Add(this.treeDir);
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.Location = new System.Drawing.Point(0, 66);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(200, 382);
			this.panelLeft.TabIndex = 3;
			// 
			// treeDir
			// 
			this.treeDir.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeDir.ImageList = this.imageList;
			this.treeDir.Location = new System.Drawing.Point(0, 0);
			this.treeDir.Name = "treeDir";
			this.treeDir.Size = new System.Drawing.Size(196, 378);
			this.treeDir.TabIndex = 0;
			this.treeDir.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeDir_AfterSelect);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitterVert
			// 
			this.splitterVert.Location = new System.Drawing.Point(200, 66);
			this.splitterVert.Name = "splitterVert";
			this.splitterVert.Size = new System.Drawing.Size(3, 382);
			this.splitterVert.TabIndex = 4;
			this.splitterVert.TabStop = false;
			// 
			// panelRight
			// 
			this.panelRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelRight.Controls.Add(this.listBig);
			this.panelRight.Controls.Add(this.listDir);
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRight.Location = new System.Drawing.Point(203, 66);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(613, 382);
			this.panelRight.TabIndex = 5;
			// 
			// listBig
			// 
			this.listBig.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.columnBigName,
																					  this.columnBigType,
																					  this.columnBigOffset,
																					  this.columnBigSize,
																					  this.columnBigCompressed,
																					  this.columnBigUnSize});
			this.listBig.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBig.FullRowSelect = true;
			this.listBig.GridLines = true;
			this.listBig.LabelEdit = true;
			this.listBig.Location = new System.Drawing.Point(0, 0);
			this.listBig.Name = "listBig";
			this.listBig.Size = new System.Drawing.Size(609, 378);
			this.listBig.TabIndex = 1;
			this.listBig.View = System.Windows.Forms.View.Details;
			this.listBig.DoubleClick += new System.EventHandler(this.listBig_DoubleClick);
			this.listBig.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listBig_AfterLabelEdit);
			this.listBig.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listBig_ColumnClick);
			// 
			// columnBigName
			// 
			this.columnBigName.Text = "Name";
			this.columnBigName.Width = 175;
			// 
			// columnBigType
			// 
			this.columnBigType.Text = "Type";
			this.columnBigType.Width = 88;
			// 
			// columnBigOffset
			// 
			this.columnBigOffset.Text = "Offset";
			this.columnBigOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnBigOffset.Width = 70;
			// 
			// columnBigSize
			// 
			this.columnBigSize.Text = "Size";
			this.columnBigSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnBigSize.Width = 78;
			// 
			// columnBigCompressed
			// 
			this.columnBigCompressed.Text = "Compressed";
			this.columnBigCompressed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnBigCompressed.Width = 70;
			// 
			// columnBigUnSize
			// 
			this.columnBigUnSize.Text = "Uncompr. Size";
			this.columnBigUnSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnBigUnSize.Width = 81;
			// 
			// listDir
			// 
			this.listDir.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.columnName,
																					  this.columnType,
																					  this.columnDimension,
																					  this.columnDate});
			this.listDir.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listDir.FullRowSelect = true;
			this.listDir.GridLines = true;
			this.listDir.LabelEdit = true;
			this.listDir.Location = new System.Drawing.Point(0, 0);
			this.listDir.Name = "listDir";
			this.listDir.Size = new System.Drawing.Size(609, 378);
			this.listDir.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listDir.TabIndex = 0;
			this.listDir.View = System.Windows.Forms.View.Details;
			this.listDir.DoubleClick += new System.EventHandler(this.listDir_DoubleClick);
			this.listDir.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listDir_AfterLabelEdit);
			this.listDir.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listDir_ColumnClick);
			// 
			// columnName
			// 
			this.columnName.Text = "Name";
			this.columnName.Width = 182;
			// 
			// columnType
			// 
			this.columnType.Text = "Type";
			this.columnType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// columnDimension
			// 
			this.columnDimension.Text = "Dimension";
			this.columnDimension.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnDimension.Width = 74;
			// 
			// columnDate
			// 
			this.columnDate.Text = "Date";
			this.columnDate.Width = 136;
			// 
			// processEditor
			// 
			this.processEditor.SynchronizingObject = this;
			// 
			// FileMasterForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(816, 470);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.splitterVert);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.toolBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "FileMasterForm";
			this.Text = "File Master 2006";
			this.panelTop.ResumeLayout(false);
			this.panelLeft.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Windows Forms dialogs such as FolderBrowserDialog and OpenFileDialog need a
		/// single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		
		static void Main() 
		{
			Application.Run(new FileMasterForm());
		}

		/// <summary>
		/// Setting textRoot.Text raises TextChanged, which rebuilds the tree from the new
		/// m_RootDir; if the chosen path equals the text already shown, no event fires and the tree
		/// is left as it was.
		/// </summary>
		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			folderBrowser.SelectedPath = m_RootDir;
			folderBrowser.ShowNewFolderButton = false;
			folderBrowser.Description = "Select the root folder";
			DialogResult result = folderBrowser.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				m_RootDir = folderBrowser.SelectedPath;
				m_CurrentFolder = m_RootDir;
				textRoot.Text = m_RootDir;
			}
			folderBrowser.Dispose();
		}
		
		/// <summary>
		/// Rebuilds the children of one node from its Tag. The tag is a full path for folder and
		/// archive nodes and only an entry name for nested-archive nodes.
		/// </summary>
		private void WalkTree(TreeNode selectedNode)
		{
			// Children are cleared and rebuilt on every selection, so a node always reflects the
			// disk or archive as it is now.
			selectedNode.Nodes.Clear();
			string physicalName = (string)selectedNode.Tag;

			string ext = Path.GetExtension(physicalName);
			// A tag without an extension, or one that names a folder on disk such as "v1.2", is
			// read as a folder; any other tag goes to the archive branch.
			if (ext == "" || Directory.Exists(physicalName))
			{
				// Subfolders become black nodes tagged with their full path, which RefreshTree
				// later passes to ListDir.
				string[] directories = Directory.GetDirectories(physicalName, "*");
				for (int i = 0; i < directories.Length; i++)
				{
					string dirName = Path.GetFileName(directories[i]);
					TreeNode treeNode = selectedNode.Nodes.Add(dirName);
					treeNode.ForeColor = Color.Black;
					treeNode.ImageIndex = 0;
					treeNode.SelectedImageIndex = 1;
					treeNode.Tag = directories[i];
				}
				string[] fileNames;
				// Archives on disk become blue nodes tagged with their full path.
				fileNames = Directory.GetFiles(physicalName, "*.big");
				for (int i = 0; i < fileNames.Length; i++)
				{
					string fileName = Path.GetFileName(fileNames[i]);
					TreeNode treeNode = selectedNode.Nodes.Add(fileName);
					treeNode.ForeColor = Color.Blue;
					treeNode.ImageIndex = 2;
					treeNode.SelectedImageIndex = 2;
					treeNode.Tag = fileNames[i];
				}
				// config.dat is also shown as a blue node, so selecting it opens it as an archive.
				fileNames = Directory.GetFiles(physicalName, "config.dat");
				for (int i = 0; i < fileNames.Length; i++)
				{
					// Compared as a string suffix, so config.dat is listed only in the root folder
					// or in a folder whose path ends with the same text.
					if (Path.GetDirectoryName(fileNames[i]).EndsWith(m_RootDir))
					{
						string fileName = Path.GetFileName(fileNames[i]);
						TreeNode treeNode = selectedNode.Nodes.Add(fileName);
						treeNode.ForeColor = Color.Blue;
						treeNode.ImageIndex = 2;
						treeNode.SelectedImageIndex = 2;
						treeNode.Tag = fileNames[i];
					}
				}
			}
			else if (File.Exists(physicalName))
			{
				// Opening the archive here also sets m_CurrentBigFile, which RefreshTree then
				// lists for blue nodes.
				m_CurrentBigFile = new FifaBigFile(physicalName);
				FifaFile[] files;
				// Only .big and .viv entries become child nodes. Their tag is the entry name, so
				// RefreshTree resolves them through the parent node's path.
				files = m_CurrentBigFile.GetArchivedFiles("*.big");
				
				if (files.Length > 0)
				{
					for (int i = 0; i < files.Length; i++)
					{
						string fileName = files[i].Name;
						TreeNode treeNode = selectedNode.Nodes.Add(fileName);
						treeNode.ForeColor = Color.Red;
						treeNode.ImageIndex = 3;
						treeNode.SelectedImageIndex = 3;
						treeNode.Tag = fileName;
					}
				}
				files = m_CurrentBigFile.GetArchivedFiles("*.viv");
				if (files.Length > 0)
				{
					for (int i = 0; i < files.Length; i++)
					{
						string fileName = files[i].Name;
						TreeNode treeNode = selectedNode.Nodes.Add(fileName);
						treeNode.ForeColor = Color.Red;
						treeNode.ImageIndex = 3;
						treeNode.SelectedImageIndex = 3;
						treeNode.Tag = fileName;
					}
				}
				return;
			}
		}
		
		/// <summary>
		/// Resets the tree to a single black root node tagged with m_RootDir, so RefreshTree treats
		/// it as a folder, and fills the file list for the root directly.
		/// </summary>
		private void StartTree()
		{
			treeDir.Nodes.Clear();
			string caption = m_RootDir;
			TreeNode treeNode = treeDir.Nodes.Add(caption);
			treeNode.Tag = m_RootDir;
			treeNode.ForeColor = Color.Black;
			treeDir.SelectedNode = treeNode;
			ListDir(m_RootDir);
		}
		
		/// <summary>
		/// The typed text itself is not read; every change, including each keystroke, rebuilds the
		/// tree from m_RootDir.
		/// </summary>
		private void textRoot_TextChanged(object sender, System.EventArgs e)
		{
			StartTree();
		}

		private void treeDir_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			RefreshTree();
		}
		
		/// <summary>
		/// Works on the .fat file in the root's data folder whatever node is selected, and shows a
		/// message box and stops if it is absent.
		/// </summary>
		private void RegenerateFatBh()
		{
			string physicalName = m_RootDir + "\\data\\fifa.fat";
			if (!File.Exists(physicalName))
			{
				Win32.MessageBox(0, "fifa.fat file not found, probably the root is not a main FIFA folder", "File Master 2006", 0);
				return;
			}
			FatFile fatFile = new FatFile(physicalName);
			statusBar.Text = "Regenerating Fat and Bh ...";
			fatFile.RegenerateAndSave();
			statusBar.Text = "Ready";
		}

		/// <summary>
		/// The index files are looked up beside the physical file on disk, which for a nested
		/// archive is its outer archive. If no fifa.fat is there, neither Bh nor Fat is written.
		/// </summary>
		private void UpdateFatBh()
		{
			string fatFileName;
			string physicalName = m_CurrentBigFile.PhysicalName;
			if (m_CurrentBigFile.Archive != null)
			{
				physicalName = m_CurrentBigFile.Archive.PhysicalName;
			}
			fatFileName = Path.GetDirectoryName(physicalName) + "\\fifa.fat";
			if (File.Exists(fatFileName))
			{
				// The Bh file is built from the archive being edited, nested or not, and saved
				// before the .fat file is loaded and updated from the same archive.
				BhFile bhFile = new BhFile(m_CurrentBigFile, true);
				bhFile.Save();

				FatFile fatFile = new FatFile(fatFileName);
				fatFile.UpdateBig(m_CurrentBigFile);
				fatFile.Save();
			}
		}
		
		private void RefreshTree()
		{
			// Every archive and folder operation ends here, so after a change both the node's
			// children and the list are rebuilt.
			TreeNode treeNode = treeDir.SelectedNode;
			
			treeDir.Cursor = Cursors.WaitCursor;
			// WalkTree must run first: for a blue node it loads the archive that ListBig reads
			// below.
			WalkTree(treeNode);
			
			string physicalName;
			// Node colour is the node kind set in WalkTree: black is a folder, blue is an archive
			// on disk, red is an archive stored inside an archive. Changing a colour there changes
			// which branch runs here.
			if (treeNode.ForeColor == Color.Black)
			{
				m_CurrentFolder = treeNode.Tag.ToString();
				ListDir(m_CurrentFolder);
				
				// Both are cleared so that SetMenu below shows the folder tools, not the archive
				// tools.
				m_CurrentBigFile = m_CurrentParentBigFile = null;
			}
			else if (treeNode.ForeColor == Color.Blue)
			{
				physicalName = treeNode.Tag.ToString();
				ListBig(m_CurrentBigFile);
				
				m_CurrentParentBigFile = null;
			}
			else if (treeNode.ForeColor == Color.Red)
			{
				// The parent of a red node is the blue node whose archive holds the entry, so its
				// tag is a path on disk. The outer archive is reopened from disk here rather than
				// reusing an earlier instance.
				physicalName = treeNode.Parent.Tag.ToString();
				m_CurrentParentBigFile = new FifaBigFile(physicalName);
				int nFile = m_CurrentParentBigFile.GetArchivedFileIndex(treeNode.Tag.ToString());
				// When the entry name is no longer in the outer archive, m_CurrentBigFile keeps
				// its earlier value and the list is not rebuilt.
				if (nFile >= 0)
				{
					// Putting the opened nested archive back into the parent's file table makes
					// the parent hold this instance and not the plain entry.
					m_CurrentBigFile = new FifaBigFile(m_CurrentParentBigFile.Files[nFile]);
					m_CurrentParentBigFile.Files[nFile] = m_CurrentBigFile;
					ListBig(m_CurrentBigFile);
				}
			}
			// Archive tools appear whenever an archive is loaded; for a black node both archive
			// fields were just cleared, so the folder tools appear instead.
			SetMenu(m_CurrentBigFile != null, false);
			treeDir.Cursor = Cursors.Default;
		}
		
		private void SetMenu(bool isBig, bool isSelected)
		{
			// Indices follow the order of the toolbar's AddRange: 0 and 1 are Fat/Bh and Search, 2
			// and 10 are separators, 3 to 9 are archive operations, 11 to 15 are folder
			// operations. Reordering the buttons means these lines must be updated too.
			toolBar.Buttons[0].Visible = true;
			toolBar.Buttons[1].Visible = true;
			toolBar.Buttons[3].Visible = isBig;
			toolBar.Buttons[4].Visible = isBig;
			toolBar.Buttons[5].Visible = isBig;
			toolBar.Buttons[6].Visible = isBig;
			toolBar.Buttons[7].Visible = isBig;
			toolBar.Buttons[8].Visible = isBig;
			toolBar.Buttons[9].Visible = isBig;
			toolBar.Buttons[11].Visible = !isBig;
			toolBar.Buttons[12].Visible = !isBig;
			toolBar.Buttons[13].Visible = !isBig;
			toolBar.Buttons[14].Visible = !isBig;
			toolBar.Buttons[15].Visible = !isBig;
			// The two top menus switch together with the toolbar groups, so folder commands are
			// disabled while an archive is shown and the reverse.
			menuFileArc.Enabled = isBig;
			menuFile.Enabled = !isBig;
		}

		/// <summary>
		/// Hides the folder list and fills the entry list. Each row's Tag holds its FifaFile, which
		/// hash, rename, compress and double-click read back.
		/// </summary>
		private void ListBig(FifaBigFile bigFile)
		{
			listDir.Visible = false;
			listBig.Visible = true;
			FifaFile[] files = bigFile.Files;
			listBig.Items.Clear();
			
			if (files != null)
			{
				// Items are built into an array and added with a single AddRange call rather than
				// one Add per entry.
				ListViewItem[] viewItems= new ListViewItem[bigFile.NFiles];
				for (int i = 0; i < bigFile.NFiles; i++)
				{
					viewItems[i] = new ListViewItem(files[i].Name);
					FillBigListItem(viewItems[i], files[i]);
					statusBar.Text = "Loading " + i;
				}
				listBig.Items.AddRange(viewItems);
			}
			statusBar.Text = m_CurrentBigFile.NFiles + " file(s) in archive";
		}
		
		/// <summary>
		/// Describes a file by the first FileTypes row whose extension matches exactly
		/// (case-sensitive, dot included) and whose mask accepts the whole name. For example, with
		/// no row for ".xyz", "a.xyz" is shown as ".xyz".
		/// </summary>
		private string DescribeExtension(string fileName)
		{
			for (int i = 0; i < m_FileTypes.Tables[0].Rows.Count; i++)
			{
				object[] values = m_FileTypes.Tables[0].Rows[i].ItemArray;
				string extension = values[0].ToString();
				string mask = values[1].ToString();
				string desc = values[2].ToString();
				// A row matches only when both the extension and its wildcard mask agree, and the
				// first such row wins. With no match, the bare extension text is shown.
				if (extension == Path.GetExtension(fileName))
				{
					if (FifaUtil.CompareWildcardString(mask, fileName))
					{
						return desc;
					}
				}
			}
			return Path.GetExtension(fileName);
		}
		
		/// <summary>
		/// Lists only the files of the folder; subfolders appear in the tree instead. Subitems
		/// follow the column order name, type, size and date, and listDir_ColumnClick relies on the
		/// byte size being subitem 2.
		/// </summary>
		private void ListDir(string path)
		{
			listDir.Visible = true;
			listBig.Visible = false;
			DirectoryInfo directory = new DirectoryInfo(path);
			FileInfo[] files = directory.GetFiles();
			listDir.Items.Clear();
			ListViewItem[] fileItems = new ListViewItem[files.Length];
			for (int i = 0; i < files.Length; i++)
			{
				string ext = Path.GetExtension(files[i].Name);
				string fileName = Path.GetFileName(files[i].Name);
				fileItems[i] = new ListViewItem(fileName);
				// The full path goes in the Tag; copy, delete, rename and edit all read it from
				// here, not from the item text.
				fileItems[i].Tag = path + "\\" + files[i].Name;
				string type = DescribeExtension(fileName);
				fileItems[i].SubItems.Add(type);
				long dim = files[i].Length;
				fileItems[i].SubItems.Add(dim.ToString());
				// The date is stored as culture-formatted text, and column 3 sorts as text, so the
				// order is alphabetical rather than chronological.
				fileItems[i].SubItems.Add(files[i].LastWriteTime.ToString());
				
				statusBar.Text = "Loading " + i;
			}
			listDir.Items.AddRange(fileItems);
			statusBar.Text = files.Length + " file(s) in the folder";
		}
		
		/// <summary>
		/// Each click flips the direction whatever column was clicked. listDir starts as Ascending,
		/// so the first click on any column sorts it descending.
		/// </summary>
		private void listDir_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if(listDir.Sorting == SortOrder.Ascending)
			{     
				listDir.Sorting = SortOrder.Descending;
			}
			else
			{     
				listDir.Sorting = SortOrder.Ascending;
			}
			// Column 2 is the byte size, so it sorts as a number.
			if (e.Column == 2)
			{
				this.listDir.ListViewItemSorter = new ListViewItemComparer(e.Column, listDir.Sorting, true);
			}
			else
			{
				this.listDir.ListViewItemSorter = new ListViewItemComparer(e.Column, listDir.Sorting, false);
			}
			this.listDir.Sort();
		}

		/// <summary>
		/// listBig is given no initial Sorting, so its first click sets Ascending.
		/// </summary>
		private void listBig_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if (listBig.Sorting == SortOrder.Ascending)
			{     
				listBig.Sorting = SortOrder.Descending;
			}
			else
			{     
				listBig.Sorting = SortOrder.Ascending;
			}
			// Columns 2, 3 and 5 hold offset, size and uncompressed size; column 4 holds
			// "yes"/"no" and must stay a text sort.
			if (e.Column >= 2 && e.Column <= 3 || e.Column == 5)
			{
				this.listBig.ListViewItemSorter = new ListViewItemComparer(e.Column, listBig.Sorting, true);
			}
			else
			{
				this.listBig.ListViewItemSorter = new ListViewItemComparer(e.Column, listBig.Sorting, false);
			}
			this.listBig.Sort();
		}

		/// <summary>
		/// The wait cursor covers only the toolbar, for the length of the synchronous operation.
		/// Separator buttons have no Tag and match no branch.
		/// </summary>
		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			toolBar.Cursor = Cursors.WaitCursor;
			// These tags must match the Tag strings given to the buttons in InitializeComponent.
			if ((string)e.Button.Tag == "EXP")
			{
				ExportFifaFile();
			}
			else if ((string)e.Button.Tag == "IMP")
			{
				ImportFifaFile();
			}
			else if ((string)e.Button.Tag == "REN")
			{
				BeginRenameFifaFile();
			}
			else if ((string)e.Button.Tag == "REM")
			{
				DeleteFifaFile();
			}
			else if ((string)e.Button.Tag == "COM")
			{
				CompressFifaFile();
			}
			else if ((string)e.Button.Tag == "DEC")
			{
				DecompressFifaFile();
			}
			else if ((string)e.Button.Tag == "FAT")
			{
				RegenerateFatBh();
			}
			else if ((string)e.Button.Tag == "HAS")
			{
				HashFshFile();
			}
			else if ((string)e.Button.Tag == "SEA")
			{
				Search();
			}
			else if ((string)e.Button.Tag == "COP")
			{
				CopyInFolder(false);
			}
			else if ((string)e.Button.Tag == "CUT")
			{
				CopyInFolder(true);
			}
			else if ((string)e.Button.Tag == "PAS")
			{
				PasteInFolder();
			}
			else if ((string)e.Button.Tag == "MOV")
			{
				BeginRenameInFolder();
			}
			else if ((string)e.Button.Tag == "DEL")
			{
				DeleteInFolder();
			}
			toolBar.Cursor = Cursors.Default;
		}
		
		/// <summary>
		/// Shows the search dialog modally with this form passed to it, then disposes it.
		/// </summary>
		private void Search()
		{
			FormSearch formSearch = new FormSearch(this);
			DialogResult result = formSearch.ShowDialog();
			if (result == DialogResult.OK)
			{
				string go = formSearch.Goto;
			}
			formSearch.Dispose();
		}
		
		/// <summary>
		/// Exports the selected entries into a folder picked in a dialog that starts at
		/// m_ExportFolder; the chosen folder is not stored back into m_ExportFolder.
		/// </summary>
		private void ExportFifaFile()
		{
			if (listBig.SelectedItems.Count == 0)
			{
				Win32.MessageBox(0, "No selected files to export.", "File Master 2006", 0);
				toolBar.Cursor = Cursors.Default;
				return;
			}
			statusBar.Text = "Exporting ...";
			
			string selectedPath = m_ExportFolder;

			folderBrowser.SelectedPath = selectedPath;
			folderBrowser.ShowNewFolderButton = false;
			DialogResult result = folderBrowser.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				selectedPath = folderBrowser.SelectedPath;
			}
			else
			{
				folderBrowser.Dispose();
				toolBar.Cursor = Cursors.Default;
				return;
			}
			folderBrowser.Dispose();

			// Dialog answers: OK overwrites this and all later files without asking again, Yes
			// overwrites only this one, No skips it, and Cancel or anything else stops the loop.
			bool askAlways = true; 
			bool writeFile = true;
			bool doStop = false;
			for (int i = 0; i < listBig.SelectedItems.Count; i++)
			{
				// The item text is the entry name, which is both the ExportFile argument and the
				// output file name.
				string fileName = listBig.SelectedItems[i].Text;
				bool fileExists = File.Exists(selectedPath + "\\" + fileName);
				if (fileExists)
				{
					if (askAlways)
					{
						// Worked example: with three selected names that all exist in the target,
						// answering Yes, No, Yes writes the first and third. Answering OK at the
						// first writes all three without more dialogs, because writeFile stays
						// true and askAlways turns false.
						FormOverwrite formOverwrite = new FormOverwrite(fileName);
						DialogResult resultOverwrite = formOverwrite.ShowDialog();
						switch (resultOverwrite)
						{
							case DialogResult.OK:
								askAlways = false;
								writeFile = true;
								break;
							case DialogResult.Yes:
								writeFile = true;
								break;
							case DialogResult.No:
								writeFile = false;
								break;
							case DialogResult.Cancel:
							default:
								doStop = true;
								writeFile = false;
								break;
						}
						formOverwrite.Dispose();
					}
				}
				if (doStop)
				{
					break;
				}
				// A file not yet present in the target folder is always written, whatever the
				// earlier answers were.
				if (writeFile || !fileExists)
				{
					m_CurrentBigFile.ExportFile(fileName, selectedPath);
				}
			}
			statusBar.Text = listBig.SelectedItems.Count + " file(s) exported";
		}
		
		/// <summary>
		/// Imports files picked in a multi-select dialog into m_CurrentBigFile, replacing entries
		/// of the same name or adding new ones, and optionally hashing each one.
		/// </summary>
		private void ImportFifaFile()
		{
			statusBar.Text = "Importing...";
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = m_ImportFolder;
			openFileDialog.Title = "Import Files";
			openFileDialog.Multiselect = true;

			int nFiles = 0;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				string [] fileNames = openFileDialog.FileNames;
				if (fileNames == null) return;
				
				bool askAlways = true; 
				bool overwrite = true;
				bool doStop = false;
				for (int i = 0; i < fileNames.Length; i++)
				{
					string fileName = Path.GetFileName(fileNames[i]);
					// An existing entry with the same name is replaced at its index. Otherwise the
					// file is added with the auto-compress setting, and the returned index is used
					// for hashing.
					int nFile = m_CurrentBigFile.GetArchivedFileIndex(fileName);
					// Set when the name is already in the archive; nFile then holds that entry's
					// index for the replace and the hash.
					bool replaceFile = false;
					if (nFile >= 0)
					{
						replaceFile = true;
						if (askAlways)
						{
							FormOverwrite formOverwrite = new FormOverwrite(fileName);
							DialogResult resultOverwrite = formOverwrite.ShowDialog();
							switch (resultOverwrite)
							{
								case DialogResult.OK:
									askAlways = false;
									overwrite = true;
									break;
								case DialogResult.Yes:
									overwrite = true;
									break;
								case DialogResult.No:
									overwrite = false;
									break;
								case DialogResult.Cancel:
								default:
									doStop = true;
									overwrite = false;
									break;
							}
							formOverwrite.Dispose();
						}
					}
					// Files imported before a Cancel stay imported; nFiles already counts them, so
					// the archive is still saved below.
					if (doStop)
					{
						break;
					}
					if (overwrite || !replaceFile)
					{
						if (replaceFile)
						{
							nFiles++;
							m_CurrentBigFile.ImportReplacingFile(fileNames[i], nFile);
						}
						else
						{
							nFiles++;
							// Worked example: picking a.fsh, already at index 4, and new b.fsh
							// replaces index 4 and appends b.fsh at the returned index; with
							// AutoHash on, both indices are hashed, and nFiles ends at 2.
							nFile = m_CurrentBigFile.ImportNewFile(fileNames[i], AutoCompressOption);
						}
						if (AutoHashOption)
						{
							m_CurrentBigFile.HashReplacingFile(nFile);
						}
					}
				}
			}
			openFileDialog.Dispose();
			// The archive is saved, then the index files are updated, then the tree is reloaded,
			// and only if at least one file went in.
			if (nFiles > 0)
			{
				m_CurrentBigFile.Save();
				UpdateFatBh();
				RefreshTree();
			}
			statusBar.Text = nFiles + " File(s) imported";
		}
		
		/// <summary>
		/// Rehashes the selected .fsh entries of the current archive, then saves and refreshes. The
		/// extension test is case-sensitive, so ".FSH" is skipped.
		/// </summary>
		private void HashFshFile()
		{
			int nFiles = 0;
			if (listBig.SelectedItems.Count > 0)
			{
				for (int i = 0; i < listBig.SelectedItems.Count; i++)
				{
					FifaFile fileItem = (FifaFile)listBig.SelectedItems[i].Tag;
					string ext = Path.GetExtension(fileItem.Name);
					// Only .fsh entries are hashed; other selected entries are skipped, but the
					// archive is still saved.
					if (ext == ".fsh")
					{
						nFiles++;
						// The index is looked up again by name, since the list item holds only the
						// FifaFile.
						int nFile = m_CurrentBigFile.GetArchivedFileIndex(fileItem.Name);
						m_CurrentBigFile.HashReplacingFile(nFile);
					}
				}
				m_CurrentBigFile.Save();
				UpdateFatBh();
				RefreshTree();
				statusBar.Text = nFiles + " File(s) hashed";
			}
			else
			{
				Win32.MessageBox(0, "No selected files", "File Master 2006", 0);
			}
		}

		private void listBig_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			// e.Label is null when the edit is cancelled. A rename saves the archive that holds
			// the entry, which for a nested archive is the outer file. The edited item is taken by
			// its index: a click that ends the edit may have emptied the selection.
			FifaFile fileItem = (FifaFile)listBig.Items[e.Item].Tag;
			if (e.Label != null)
			{
				// Committing the same name writes nothing.
				if (e.Label != fileItem.Name)
				{
					fileItem.Rename(e.Label);
					fileItem.Archive.Save();
					UpdateFatBh();
					RefreshTree();
				}
			}
		}
		
		/// <summary>
		/// Adds type, offset, stored size, compression flag and uncompressed size, in the order of
		/// listBig's columns; listBig_ColumnClick sorts columns 2, 3 and 5 as numbers on that
		/// basis.
		/// </summary>
		private void FillBigListItem(ListViewItem item, FifaFile fifaFile)
		{
			string fileName = fifaFile.Name;
			string ext = Path.GetExtension(fileName);
			string desc = DescribeExtension(fileName); 
			item.SubItems.Add(desc);
			item.SubItems.Add(fifaFile.StartPosition.ToString());
			item.SubItems.Add(fifaFile.CompressedSize.ToString());
			// Shows the entry's compress flag, which CompressFifaFile and DecompressFifaFile set.
			if (fifaFile.IsToCompress)
			{
				item.SubItems.Add("yes");
			}
			else
			{
				item.SubItems.Add("no");
			}
			item.SubItems.Add(fifaFile.UncompressedSize.ToString());
			item.Tag = fifaFile;
		}
		
		private void menuRenameArc_Click(object sender, System.EventArgs e)
		{
			BeginRenameFifaFile();
		}
		
		/// <summary>
		/// Starts an in-place edit of the first selected entry; the new name is applied in
		/// listBig_AfterLabelEdit. It works because listBig has LabelEdit enabled.
		/// </summary>
		private void BeginRenameFifaFile()
		{
			if (listBig.SelectedItems.Count > 0)
			{
				listBig.SelectedItems[0].BeginEdit();
			}
			else
			{
				Win32.MessageBox(0, "No selected files", "File Master 2006", 0);
			}
		}

		/// <summary>
		/// Starts an in-place edit of the first selected file; the disk rename happens in
		/// listDir_AfterLabelEdit.
		/// </summary>
		private void BeginRenameInFolder()
		{
			if (listDir.SelectedItems.Count > 0)
			{
				listDir.SelectedItems[0].BeginEdit();
			}
			else
			{
				Win32.MessageBox(0, "No selected files", "File Master 2006", 0);
			}
		}

		/// <summary>
		/// Parameterless overload: one flag that is true only while the archive list is showing and
		/// has a selection, applied to the folder Rename item and to toolbar index 2.
		/// </summary>
		private void SetMenu()
		{
			bool bOK = listBig.Visible && listBig.SelectedItems.Count > 0;
			menuRename.Enabled = bOK;
			toolBar.Buttons[2].Enabled = bOK;
		}
		
		private void menuDeleteArc_Click(object sender, System.EventArgs e)
		{
			DeleteFifaFile();
		}

		/// <summary>
		/// Deletes every selected entry, then saves the archive, updates the index files and
		/// refreshes, once for the whole batch.
		/// </summary>
		private void DeleteFifaFile()
		{
			int nFiles = listBig.SelectedItems.Count;
			if (nFiles > 0)
			{
				for (int i = 0; i < nFiles; i++)
				{
					// Each entry is found again by name before it is deleted, rather than by its
					// list position.
					string fileName = listBig.SelectedItems[i].Text;
					int nFile = m_CurrentBigFile.GetArchivedFileIndex(fileName);
					m_CurrentBigFile.Delete(nFile);
				}
				m_CurrentBigFile.Save();
				UpdateFatBh();
				RefreshTree();
				statusBar.Text = nFiles + " file(s) removed";
			}
			else
			{
				Win32.MessageBox(0, "No selected files", "File Master 2006", 0);
			}
		}

		private void menuCompress_Click(object sender, System.EventArgs e)
		{
			CompressFifaFile();
		}

		/// <summary>
		/// Only flags the selected entries in the loop; the archive is written once, after all of
		/// them are flagged.
		/// </summary>
		private void CompressFifaFile()
		{
			int nFiles = listBig.SelectedItems.Count;
			if (nFiles > 0)
			{
				for (int i = 0; i < nFiles; i++)
				{
					FifaFile fileItem = (FifaFile)listBig.SelectedItems[i].Tag;
					fileItem.SetToCompress(true);
				}
				m_CurrentBigFile.Save();
				UpdateFatBh();
				RefreshTree();
				statusBar.Text = nFiles + " file(s) compressed";
			}
			else
			{
				Win32.MessageBox(0, "No selected files.", "File Master 2006", 0);
			}
		}

		/// <summary>
		/// Same flow as CompressFifaFile, with the flag cleared.
		/// </summary>
		private void DecompressFifaFile()
		{
			int nFiles = listBig.SelectedItems.Count;
			if (nFiles > 0)
			{
				for (int i = 0; i < nFiles; i++)
				{
					FifaFile fileItem = (FifaFile)listBig.SelectedItems[i].Tag;
					fileItem.SetToCompress(false);
				}
				m_CurrentBigFile.Save();
				UpdateFatBh();
				RefreshTree();
				statusBar.Text = nFiles + " file(s) decompressed";
			}
			else
			{
				Win32.MessageBox(0, "No selected files", "File Master 2006", 0);
			}

		}

		private void menuDecompress_Click(object sender, System.EventArgs e)
		{
			DecompressFifaFile();
		}

		/// <summary>
		/// Stores paths, not contents, so a copied file is read when pasted, in the state it is in
		/// at that moment.
		/// </summary>
		private void CopyInFolder(bool cut)
		{
			if (listDir.SelectedItems.Count > 0)
			{
				int nFiles = listDir.SelectedItems.Count;
				m_WorkingList = new string[nFiles];
				for (int i = 0; i < nFiles; i++)
				{
					m_WorkingList[i] = (string)listDir.SelectedItems[i].Tag;
				}
				// The cut flag changes only when something is selected; an empty selection just
				// empties the list.
				m_WorkingCut = cut;
			}
			else
			{
				m_WorkingList = new string[0];
			}
		}
		
		/// <summary>
		/// Deletes the selected files from disk with no confirmation; File.Delete does not use the
		/// Recycle Bin.
		/// </summary>
		private void DeleteInFolder()
		{
			if (listDir.SelectedItems.Count > 0)
			{
				int nFiles = listDir.SelectedItems.Count;
				for (int i = 0; i < nFiles; i++)
				{
					string fileName = (string)listDir.SelectedItems[i].Tag;
					File.Delete(fileName);
				}
				RefreshTree();
				statusBar.Text = nFiles + " file(s) removed";
			}
			else
			{
				Win32.MessageBox(0, "No selected files", "File Master 2006", 0);
			}
		}
		
		/// <summary>
		/// Pastes into m_CurrentFolder, the last folder node selected. The menu and toolbar for
		/// this action show only while a folder is displayed.
		/// </summary>
		private void PasteInFolder()
		{
			int nFiles = m_WorkingList.Length;
			if (nFiles > 0)
			{
				if (m_WorkingCut)
				{
					for (int i = 0; i < nFiles; i++)
					{
						// Worked example: a cut of C:\g\a\x.txt pasted while C:\g\b is shown moves
						// it to C:\g\b\x.txt.
						string newFile = m_CurrentFolder + "\\" + Path.GetFileName(m_WorkingList[i]);
						File.Move(m_WorkingList[i], newFile);
					}
					// The moved files are no longer at their old paths, so a cut is pasted once.
					m_WorkingList = new string[0];
				}
				else
				{
					for (int i = 0; i < nFiles; i++)
					{
						string newFile;
				
						string file = Path.GetFileName(m_WorkingList[i]);
						// Pasting into the source folder gets a "Copy of " prefix. File.Copy and
						// File.Move throw if the target name already exists.
						if (Path.GetDirectoryName(m_WorkingList[i]) == m_CurrentFolder)
						{
							// Worked example: copying C:\g\a\x.txt and pasting while C:\g\a is
							// shown creates C:\g\a\Copy of x.txt; pasting there a second time hits
							// the existing name.
							newFile = m_CurrentFolder + "\\Copy of " + file;
						}
						else
						{
							newFile = m_CurrentFolder + "\\" + file;
						}
						
						File.Copy(m_WorkingList[i], newFile);
					}
				}
				RefreshTree();
				statusBar.Text = nFiles + " file(s) created";
			}
			else
			{
				Win32.MessageBox(0, "No files to paste", "File Master 2006", 0);
			}
		}

		/// <summary>
		/// FormOptions gets this form. On OK the current field values are written to the registry
		/// and the editor table is reloaded; on any other result nothing is saved.
		/// </summary>
		private void menuOptions_Click(object sender, System.EventArgs e)
		{
			FormOptions formOptions = new FormOptions(this);
			DialogResult result = formOptions.ShowDialog();
			if (result == DialogResult.OK)
			{
				SaveOptions();
				LoadEditors();
			}
			formOptions.Dispose();
		}

		/// <summary>
		/// Creates a one-byte archive file in the current folder; RefreshTree then rebuilds the
		/// selected folder node, so the new file appears as a blue child.
		/// </summary>
		private void menuNew_Click(object sender, System.EventArgs e)
		{
			// FileMode.Create truncates any existing NewArchive.big in this folder to the single
			// byte written below.
			string file = m_CurrentFolder + "\\NewArchive.big";
			FileStream fileStream = new FileStream(file, FileMode.Create, FileAccess.Write);
			fileStream.WriteByte(0);
			fileStream.Close();
			RefreshTree();
			statusBar.Text = "New archive file(s) created";
		}

		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			Win32.MessageBox(0, "Release 1.2 by Paolo Verdi", "About File Master 06", 0);
		}

		/// <summary>
		/// Nothing here writes the edited copy back into the archive; it has to be imported again.
		/// </summary>
		private void listBig_DoubleClick(object sender, System.EventArgs e)
		{
			if (listBig.SelectedItems.Count > 0)
			{
				FifaFile fileItem = (FifaFile)listBig.SelectedItems[0].Tag;
				// Double-click exports the entry to the export folder and opens that copy.
				m_CurrentBigFile.ExportFile(fileItem.Name, m_ExportFolder);
				EditFile(m_ExportFolder + "\\" + fileItem.Name);
			}
		}

		/// <summary>
		/// Disk files are opened where they are, using the full path from the item's Tag.
		/// </summary>
		private void listDir_DoubleClick(object sender, System.EventArgs e)
		{
			if (listDir.SelectedItems.Count > 0)
			{
				string fileName = (string)listDir.SelectedItems[0].Tag;
				EditFile(fileName);
			}
		}
		
		/// <summary>
		/// Public entry point that opens a file with the editor set up for its extension. Worked
		/// example: for C:\x\kit.fsh with ".fsh" at index 2 of m_Extensions, m_Editors[2] starts in
		/// C:\x with the argument "kit.fsh" in quotes.
		/// </summary>
		public void EditFile(string fileName)
		{
			string extension = Path.GetExtension(fileName);
			// Used when no configured extension matches. Matching is exact and case-sensitive
			// against Path.GetExtension (dot included), and the first match wins.
			string editorPath = m_LaunchDir + "\\XVI32\\XVI32.exe";
			for (int i = 0; i < m_Extensions.Length; i++)
			{
				if (extension == m_Extensions[i])
				{
					editorPath = m_Editors[i];
					break;
				}
			}
			// Only the literal editor path is checked, with no PATH search, so a configured
			// program must be given with a path that exists.
			if (File.Exists(editorPath))
			{
					// The editor starts in the file's folder and gets only the quoted file name,
					// so names with spaces stay one argument.
					processEditor.StartInfo.WorkingDirectory = Path.GetDirectoryName(fileName);
					processEditor.StartInfo.FileName = editorPath;
					processEditor.StartInfo.CreateNoWindow = false;
					// The executable is started directly rather than through the shell; StartInfo
					// is set again on every call because processEditor is reused.
					processEditor.StartInfo.UseShellExecute = false;
					processEditor.StartInfo.Arguments = "\"" + Path.GetFileName(fileName) + "\"";
					processEditor.StartInfo.RedirectStandardOutput = false;

					processEditor.Start();
					// Close frees this component's handle to the process without waiting for the
					// editor to exit.
					processEditor.Close();
			}
			else
			{
				Win32.MessageBox(0, editorPath + " not found! Use Options menu to associate an editor.", "File Master 2006", 0);
			}
		}

		private void menuSearch_Click(object sender, System.EventArgs e)
		{
			Search();
		}

		private void menuRegenerate_Click(object sender, System.EventArgs e)
		{
			RegenerateFatBh();
		}

		private void menuCopy_Click(object sender, System.EventArgs e)
		{
			CopyInFolder(false);
		}

		/// <summary>
		/// e.Label is null when the edit is cancelled, and a rename then changes nothing on disk.
		/// </summary>
		private void listDir_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			string oldFile = (string)listDir.Items[e.Item].Tag;
			string path = Path.GetDirectoryName(oldFile);
			string fileName = listDir.Items[e.Item].Text;
			if (e.Label != null)
			{
				if (e.Label != fileName)
				{
					// The Tag is updated so later operations on this item use the new path.
					string newFile = fileName = path + "\\" + e.Label;
					// Worked example: renaming a.txt to b.txt in C:\g moves C:\g\a.txt to
					// C:\g\b.txt; File.Move throws if b.txt already exists.
					File.Move(oldFile, newFile);
					listDir.Items[e.Item].Tag = newFile;
				}
			}
		}

		private void menuHelpFile_Click(object sender, System.EventArgs e)
		{
			// The help page is looked up in the launch folder, not in the game root that is now
			// the current directory.
			Help.ShowHelp(this, Path.Combine(m_LaunchDir, "FileMaster06.htm"));
		}

		private void menuCut_Click(object sender, System.EventArgs e)
		{
			CopyInFolder(true);
		}

		private void menuPaste_Click(object sender, System.EventArgs e)
		{
			PasteInFolder();
		}

		private void menuDelete_Click(object sender, System.EventArgs e)
		{
			DeleteInFolder();
		}

		private void menuRename_Click(object sender, System.EventArgs e)
		{
			BeginRenameInFolder();
		}
		
		private void menuImportArc_Click(object sender, System.EventArgs e)
		{
			ImportFifaFile();
		}

		private void menuHashArc_Click(object sender, System.EventArgs e)
		{
			HashFshFile();
		}

		private void menuExportArc_Click(object sender, System.EventArgs e)
		{
			ExportFifaFile();
		}

	/// <summary>
	/// Sorts list items by one subitem column, either as text or as Int32, and reverses the result
	/// for descending order.
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		/// <summary>
		/// Index into SubItems, where 0 is the item's own text.
		/// </summary>
		private int m_Col;
		/// <summary>
		/// Defaults to Ascending for the constructors that take no order.
		/// </summary>
		private SortOrder	m_Sorting = SortOrder.Ascending;
		private bool m_Numeric = false;
		public ListViewItemComparer()
		{
			m_Col = 0;
		}
		public ListViewItemComparer(int column)
		{
			m_Col = column;
		}
		public ListViewItemComparer(int column, SortOrder sorting)
		{
			m_Col = column;
			m_Sorting = sorting;
			m_Numeric = false;
		}
		public ListViewItemComparer(int column, SortOrder sorting, bool numeric)
		{
			m_Col = column;
			m_Sorting = sorting;
			m_Numeric = numeric;
		}
		/// <summary>
		/// Worked example: in numeric mode "9" and "10" compare as 9 &lt; 10, so 9 comes first when
		/// ascending, whereas a text compare would put "10" first. Text mode uses String.Compare
		/// with the current culture.
		/// </summary>
		public int Compare(object x, object y)
		{
			int returnVal = 0;
			string s1 = ((ListViewItem)x).SubItems[m_Col].Text;
			string s2 = ((ListViewItem)y).SubItems[m_Col].Text;
			if (m_Numeric)
			{
				// Convert.ToInt64 throws on text that is not a number, so numeric mode is only for
				// columns that always hold integers.
				long n1 = Convert.ToInt64(s1);
				long n2 = Convert.ToInt64(s2);
				returnVal = n1.CompareTo(n2);
			}
			else
			{
				returnVal =  String.Compare(s1, s2);
			}
			// Any order other than Ascending, including None, reverses the result.
			if(m_Sorting == SortOrder.Ascending)
				return returnVal;
			else
				return -returnVal;
		}
	}
	}
}
