/*
 * A dialog for one named fsh entry inside a FifaBigFile archive: it exports the entry to a folder,
 * opens that copy in an external editor, imports a picked file back into the archive, and saves
 * the archive when OK is pressed. The constructor keeps the archive, the entry name and the
 * compression flag, and shows whether the entry is already present. It then loads the editor path
 * and export folder from the current user's registry key, creating that key with defaults if it is
 * absent. Toolbar buttons are routed by their Tag strings to the same routines the File menu uses.
 * The archive itself is saved only by the OK handler.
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
	/// Riepilogo per GraphicImportForm.
	/// </summary>
	public class GraphicImportForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Diagnostics.Process processEditor;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.Label labelBigName;
		private System.Windows.Forms.Label labelFshName;
		private System.Windows.Forms.TextBox textBigName;
		private System.Windows.Forms.TextBox textFshName;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ToolBarButton buttonExport;
		private System.Windows.Forms.ToolBarButton buttonImport;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ToolBarButton buttonEdit;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuImport;
		private System.Windows.Forms.MenuItem menuExport;
		private System.Windows.Forms.MenuItem menuEdit;
		private System.Windows.Forms.MenuItem menuOptions;
		private System.Windows.Forms.MenuItem menuEditor;
		// 
		// parameters
		// 
		private string m_Editor="C:\\Programmi\\eagraph\\eagraph.exe";
		/// <summary>
		/// Folder where entries are exported and edited, and where the import dialog starts. It
		/// defaults to My Documents and is replaced by the "Temp Folder" registry value when one
		/// exists.
		/// </summary>
		private string m_ExportFolder=Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
		//
		// members
		//
		private string m_BigFileName;
		private FifaBigFile m_BigFile;
		private string m_FshFileName;
		/// <summary>
		/// Read only by ImportNewFile, so it matters only when the entry is not yet in the archive.
		/// </summary>
		private bool m_IsToCompress;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.MenuItem menuTempFolder;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;

		/// <summary>
		/// Lets the caller put a line of text in the label between the toolbar and the file fields.
		/// </summary>
		public string Description
		{
			get 
			{
				return labelDescription.Text;
			}
			set 
			{
				labelDescription.Text=value;
			}
		}

		public GraphicImportForm(FifaBigFile bigFile, string fshFileName, bool isToCompress)
		{
			//
			// Necessario per il supporto di Progettazione Windows Form
			//
			InitializeComponent();
			//
			// Aggiungere le eventuali istruzioni del costruttore dopo la chiamata a InitializeComponent
			//
			m_BigFile=bigFile;
			// bigFile must be non-null, because its PhysicalName is read here.
			m_BigFileName=m_BigFile.PhysicalName;
			m_FshFileName=fshFileName;
			m_IsToCompress=isToCompress;
			if(m_BigFile.GetArchivedFile(fshFileName)==null) statusBar.Text="Fsh not present in the big file";
			else statusBar.Text="Fsh already present in the big file";
			textBigName.Text=m_BigFileName;
			textFshName.Text=m_FshFileName;
			// LoadOptions fails only when the registry key is missing. CreateOptions then creates
			// it and stores the current field values as defaults.
			if(!LoadOptions()) CreateOptions();
		}

		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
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

		#region Codice generato da Progettazione Windows Form
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GraphicImportForm));
			this.processEditor = new System.Diagnostics.Process();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.buttonExport = new System.Windows.Forms.ToolBarButton();
			this.buttonImport = new System.Windows.Forms.ToolBarButton();
			this.buttonEdit = new System.Windows.Forms.ToolBarButton();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.labelBigName = new System.Windows.Forms.Label();
			this.labelFshName = new System.Windows.Forms.Label();
			this.textBigName = new System.Windows.Forms.TextBox();
			this.textFshName = new System.Windows.Forms.TextBox();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuImport = new System.Windows.Forms.MenuItem();
			this.menuExport = new System.Windows.Forms.MenuItem();
			this.menuEdit = new System.Windows.Forms.MenuItem();
			this.menuOptions = new System.Windows.Forms.MenuItem();
			this.menuEditor = new System.Windows.Forms.MenuItem();
			this.menuTempFolder = new System.Windows.Forms.MenuItem();
			this.labelDescription = new System.Windows.Forms.Label();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// processEditor
			// 
			this.processEditor.SynchronizingObject = this;
			// 
			// toolBar
			// 
			this.toolBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.buttonExport,
																					   this.buttonImport,
																					   this.buttonEdit});
			this.toolBar.ButtonSize = new System.Drawing.Size(39, 38);
			this.toolBar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.toolBar.DropDownArrows = true;
			this.toolBar.ImageList = this.imageList;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(456, 46);
			this.toolBar.TabIndex = 0;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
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
			// buttonEdit
			// 
			this.buttonEdit.ImageIndex = 2;
			this.buttonEdit.Tag = "EDI";
			this.buttonEdit.ToolTipText = "Launch Fsh Editor\"";
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelBigName
			// 
			this.labelBigName.Location = new System.Drawing.Point(8, 88);
			this.labelBigName.Name = "labelBigName";
			this.labelBigName.Size = new System.Drawing.Size(48, 16);
			this.labelBigName.TabIndex = 1;
			this.labelBigName.Text = "Big file";
			// 
			// labelFshName
			// 
			this.labelFshName.Location = new System.Drawing.Point(8, 120);
			this.labelFshName.Name = "labelFshName";
			this.labelFshName.Size = new System.Drawing.Size(48, 16);
			this.labelFshName.TabIndex = 2;
			this.labelFshName.Text = "Fsh file";
			// 
			// textBigName
			// 
			this.textBigName.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textBigName.Location = new System.Drawing.Point(72, 88);
			this.textBigName.Name = "textBigName";
			this.textBigName.ReadOnly = true;
			this.textBigName.Size = new System.Drawing.Size(376, 20);
			this.textBigName.TabIndex = 3;
			this.textBigName.Text = "";
			// 
			// textFshName
			// 
			this.textFshName.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textFshName.Location = new System.Drawing.Point(72, 120);
			this.textFshName.Name = "textFshName";
			this.textFshName.ReadOnly = true;
			this.textFshName.Size = new System.Drawing.Size(376, 20);
			this.textFshName.TabIndex = 4;
			this.textFshName.Text = "";
			this.toolTip.SetToolTip(this.textFshName, "Double click to edit the file");
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 187);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(456, 22);
			this.statusBar.TabIndex = 5;
			// 
			// buttonOK
			// 
			this.buttonOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(112, 152);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(272, 152);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuFile,
																					 this.menuOptions});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuImport,
																					 this.menuExport,
																					 this.menuEdit});
			this.menuFile.Text = "File";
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
			// menuEdit
			// 
			this.menuEdit.Index = 2;
			this.menuEdit.Text = "Edit";
			this.menuEdit.Click += new System.EventHandler(this.menuEdit_Click);
			// 
			// menuOptions
			// 
			this.menuOptions.Index = 1;
			this.menuOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuEditor,
																						this.menuTempFolder});
			this.menuOptions.Text = "Options";
			// 
			// menuEditor
			// 
			this.menuEditor.Index = 0;
			this.menuEditor.Text = "Fsh Editor";
			this.menuEditor.Click += new System.EventHandler(this.menuEditor_Click);
			// 
			// menuTempFolder
			// 
			this.menuTempFolder.Index = 1;
			this.menuTempFolder.Text = "Temp Folder";
			this.menuTempFolder.Click += new System.EventHandler(this.menuTempFolder_Click);
			// 
			// labelDescription
			// 
			this.labelDescription.Location = new System.Drawing.Point(8, 48);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(448, 24);
			this.labelDescription.TabIndex = 8;
			// 
			// GraphicImportForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 209);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.toolBar);
			this.Controls.Add(this.labelFshName);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.textBigName);
			this.Controls.Add(this.textFshName);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelBigName);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "GraphicImportForm";
			this.Text = "Import Fsh File";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Dispatches on the Tag strings set in InitializeComponent. The cast makes == compare
		/// string contents, and a button with any other tag does nothing.
		/// </summary>
		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if((string)e.Button.Tag=="EXP")
			{
				m_BigFile.ExportFile(m_FshFileName,m_ExportFolder);
				statusBar.Text=m_FshFileName+" Exported";
				return;
			}
			if((string)e.Button.Tag=="IMP")
			{
				ImportFshFile();
				return;
			}
			if((string)e.Button.Tag=="EDI")
			{
				// Reuses the Edit menu path, so the editor always opens a freshly exported copy.
				menuEdit_Click(sender,e);
				return;
			}
		}

		private void menuEditor_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg=new OpenFileDialog();
			dlg.InitialDirectory=Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
			dlg.Title="Choose the FSH editor";
			dlg.Multiselect=false;
			dlg.Filter="executables |*.exe";
			dlg.FilterIndex=1;
			// The field keeps the choice for this session even if SaveOptions finds no key to
			// write to.
			if(dlg.ShowDialog()==DialogResult.OK)
			{
				m_Editor=dlg.FileName;
				SaveOptions();
			}
			dlg.Dispose();
		}

		private bool LoadOptions()
		{
			// The options are the user's own, so they live in the user's hive, which every user
			// may write.
			Microsoft.Win32.RegistryKey key;
			key=Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Fifa Master\\Tournament Master 06");
			if(key==null) return false;
			// A value that is absent under an existing key keeps the default.
			m_Editor=(string) key.GetValue("Fsh Editor",m_Editor);
			m_ExportFolder=(string) key.GetValue("Temp Folder",m_ExportFolder);
			key.Close();
			return true;
		}

		private bool SaveOptions()
		{
			Microsoft.Win32.RegistryKey key;
			// Opened writable. If the key is missing nothing is created and false is returned, so
			// CreateOptions must run first for choices to persist.
			key=Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Fifa Master\\Tournament Master 06",true);
			if(key==null) return false;
			key.SetValue("Fsh Editor",m_Editor);
			key.SetValue("Temp Folder",m_ExportFolder);
			key.Close();
			return true;
		}

		private bool CreateOptions()
		{
			// full default settings 
			Microsoft.Win32.RegistryKey key;
			// An existing key is left as it is, so saved choices are never reset to defaults.
			key=Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Fifa Master\\Tournament Master 06",false);
			if(key!=null)
			{
				key.Close();
				return true;  // we don't want to overwrite
			}
			Microsoft.Win32.RegistryKey mainKey;
			mainKey=Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Fifa Master");
			if(mainKey==null) mainKey=Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Fifa Master");
			mainKey.Close();
			key=Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Fifa Master\\Tournament Master 06");
			key.Close();
			// Writes whatever the fields hold now, which at construction are the built-in
			// defaults.
			SaveOptions();
			return true;
		}

		private void menuEdit_Click(object sender, System.EventArgs e)
		{
			m_BigFile.ExportFile(m_FshFileName,m_ExportFolder);
			// The folder and the entry name are joined with a backslash, e.g. C:\Temp and a.fsh
			// give C:\Temp\a.fsh.
			EditFshFile(m_ExportFolder+"\\"+m_FshFileName);	
		}

		private void EditFshFile(string fileName)
		{
			// A missing editor only shows a message box; nothing is launched and the status bar is
			// unchanged.
			if(File.Exists(m_Editor))
			{
				// The editor runs in the file's folder and gets only the quoted file name, so a
				// name with spaces reaches it as one argument.
				processEditor.StartInfo.WorkingDirectory= Path.GetDirectoryName(fileName);
				processEditor.StartInfo.FileName=m_Editor;
				processEditor.StartInfo.CreateNoWindow=false;
				// With shell execution off, m_Editor is started directly as an executable.
				processEditor.StartInfo.UseShellExecute =false;
				processEditor.StartInfo.Arguments="\""+Path.GetFileName(fileName)+"\"";
				processEditor.StartInfo.RedirectStandardOutput =false;
				processEditor.Start();
				// Close frees the component's hold on the started process without waiting for the
				// editor to exit, so the dialog stays responsive.
				processEditor.Close();
				statusBar.Text="Editor executed";
			}
			else 
				Win32.MessageBox(0,m_Editor+" not found","Tournament Master 2006",0);
		}

		private void ImportFshFile()
		{
			statusBar.Text="Browsing the fsh file to import";
			OpenFileDialog dlg=new OpenFileDialog();
			dlg.InitialDirectory=m_ExportFolder;
			dlg.Title="Import Files";
			dlg.Multiselect=false;
			if(dlg.ShowDialog()==DialogResult.OK)
			{
				string[] fileNames;
				fileNames=dlg.FileNames;
				if(fileNames == null)
				{
					statusBar.Text="Ready";
					return;
				}
				// The file is read where it was picked, whatever the folder.
				string buffer=fileNames[0];
				// An existing entry is replaced at its index and the compression flag is ignored.
				// A negative index adds the file as a new entry using the flag.
				int index=m_BigFile.GetArchivedFileIndex(m_FshFileName);
				if(index>=0) m_BigFile.ImportReplacingFile(buffer,index);
				else m_BigFile.ImportNewFile(buffer,m_IsToCompress);
				statusBar.Text=m_FshFileName+" Imported";	
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult is OK, so the form closes after Save returns.
			m_BigFile.Save();
		}

		private void menuTempFolder_Click(object sender, System.EventArgs e)
		{
			folderBrowser.SelectedPath=m_ExportFolder;
			folderBrowser.ShowNewFolderButton=true;
			folderBrowser.Description="Select a folder for temporary files";
			
			// Passing this makes the form the owner, so the folder browser stays modal to it.
			DialogResult result=folderBrowser.ShowDialog(this);
			if(result==DialogResult.OK)
			{
				m_ExportFolder=folderBrowser.SelectedPath;
				SaveOptions();
			}
			folderBrowser.Dispose();
		}

		private void menuImport_Click(object sender, System.EventArgs e)
		{
			ImportFshFile();
		}

		private void menuExport_Click(object sender, System.EventArgs e)
		{
			// Same export as the toolbar's EXP button, written into the current export folder.
			m_BigFile.ExportFile(m_FshFileName,m_ExportFolder);
			statusBar.Text=m_FshFileName+" Exported";
		}
	}
}
