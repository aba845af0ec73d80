/*
 * Lets the user pick a folder of replacement graphics under the launch directory and copy its
 * assets into the game's installation. The constructor reads the install root from the registry
 * and lists the launch directory's subfolders. Selecting a subfolder records per-asset paths and
 * enables a checkbox for each asset whose files exist there, and the checkboxes drive the Install
 * button through UpdateCheck. Installing writes the TV logo into zdata_26.big and refreshes the
 * .bh and fifa.fat files, then passes each other checked asset to Install, which either copies a
 * whole .big archive or patches .fsh and .o entries into the existing popup archive.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;
using FifaFileLibrary;

namespace TVMaster06
{
	/// <summary>
	/// A single window whose fields carry all state between the list selection and the install
	/// click.
	/// </summary>
	public class TVForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.ListBox list;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.TextBox textRoot;
		private System.Windows.Forms.Button buttonBrowse;

		/// <summary>
		/// Install root with no trailing backslash, so appending paths that start with a backslash
		/// gives single separators. It is null when the registry lookup fails and no folder has
		/// been browsed.
		/// </summary>
		string			m_RootDir;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;

		/// <summary>
		/// Working directory at startup. The list shows its subfolders, and m_TvDir is rebuilt from
		/// it plus the selected name.
		/// </summary>
		string m_LaunchDir;
		string m_TvDir;
		/// <summary>
		/// Fallback source folder for .o files when the selected folder has an .fsh but no matching
		/// .o.
		/// </summary>
		string m_DefaultDir;

		/// <summary>
		/// Full paths without extension, set on each list selection and later extended with .big,
		/// .fsh or .o.
		/// </summary>
		string m_TvFileName;
		string m_FixtureBaseFileName;
		string m_FormationBaseFileName;
		string m_LineupBaseFileName;
		string m_StatsBaseFileName;
		string m_SubstitutionBaseFileName;
		string m_TrophyBaseFileName;

		/// <summary>
		/// Existence flags for each asset's .big, .fsh and .o variants in the selected folder,
		/// refreshed on every selection.
		/// </summary>
		bool m_IsBigFixture;
		bool m_IsBigFormation;
		bool m_IsBigLineup;
		bool m_IsBigStats;
		bool m_IsBigSubstitution;
		bool m_IsBigTrophy;

		bool m_IsFshFixture;
		bool m_IsFshFormation;
		bool m_IsFshLineup;
		bool m_IsFshStats;
		bool m_IsFshSubstitution;
		bool m_IsFshTrophy;

		bool m_IsModelFixture;
		bool m_IsModelFormation;
		bool m_IsModelLineup;
		bool m_IsModelStats;
		bool m_IsModelSubstitution;
		bool m_IsModelTrophy;

		private System.Windows.Forms.CheckBox checkTV;
		private System.Windows.Forms.CheckBox checkFixtures;
		private System.Windows.Forms.CheckBox checkFormation;
		private System.Windows.Forms.CheckBox checkLineup;
		private System.Windows.Forms.CheckBox checkStats;
		private System.Windows.Forms.CheckBox checkSubstitution;
		private System.Windows.Forms.CheckBox checkTrophy;
		private System.Windows.Forms.Button buttonInstall;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuExit;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuHelpFile;
		private System.Windows.Forms.MenuItem menuAbout;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TVForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// OpenSubKey returns null when the key is absent, which sends control to the else
			// branch.
			RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\EA SPORTS\FIFA 06");
			if (rk != null)
			{
				// GetValue returns null if the value name is missing, leaving m_RootDir null just
				// as when the key is absent.
				m_RootDir = (string)rk.GetValue("Install Dir");
				rk.Close();
			}
			else
			{
				Win32.MessageBox(0, "Probably the root is not a main FIFA folder", "TV Master 06", 0);
				m_RootDir = null;
			}

			// Example: "C:\Games\X\" becomes "C:\Games\X".
			if (m_RootDir != null && m_RootDir.EndsWith(@"\"))
				m_RootDir = m_RootDir.Substring(0, m_RootDir.Length-1);

			textRoot.Text = m_RootDir;


			m_LaunchDir = Environment.CurrentDirectory;
			m_DefaultDir = m_LaunchDir + @"\EA\";

			// GetDirectories returns full paths, so GetFileName trims each one to the bare folder
			// name for display.
			string[] dirs = Directory.GetDirectories(m_LaunchDir, "*");
			

			list.Items.Clear();

			for (int i = 0; i < dirs.Length; i++)
			{
				list.Items.Add(Path.GetFileName(dirs[i]));
			}
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TVForm));
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.panelTop = new System.Windows.Forms.Panel();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.textRoot = new System.Windows.Forms.TextBox();
			this.list = new System.Windows.Forms.ListBox();
			this.panelRight = new System.Windows.Forms.Panel();
			this.buttonInstall = new System.Windows.Forms.Button();
			this.checkTrophy = new System.Windows.Forms.CheckBox();
			this.checkSubstitution = new System.Windows.Forms.CheckBox();
			this.checkStats = new System.Windows.Forms.CheckBox();
			this.checkLineup = new System.Windows.Forms.CheckBox();
			this.checkFormation = new System.Windows.Forms.CheckBox();
			this.checkFixtures = new System.Windows.Forms.CheckBox();
			this.checkTV = new System.Windows.Forms.CheckBox();
			this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuExit = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuHelpFile = new System.Windows.Forms.MenuItem();
			this.menuAbout = new System.Windows.Forms.MenuItem();
			this.panelTop.SuspendLayout();
			this.panelRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 244);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(392, 22);
			this.statusBar.TabIndex = 0;
			this.statusBar.Text = "Ready";
			// 
			// panelTop
			// 
			this.panelTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelTop.Controls.Add(this.buttonBrowse);
			this.panelTop.Controls.Add(this.textRoot);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(392, 40);
			this.panelTop.TabIndex = 1;
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(296, 8);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(88, 22);
			this.buttonBrowse.TabIndex = 1;
			this.buttonBrowse.Text = "Browse FIFA";
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// textRoot
			// 
			this.textRoot.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textRoot.Location = new System.Drawing.Point(8, 8);
			this.textRoot.Name = "textRoot";
			this.textRoot.ReadOnly = true;
			this.textRoot.Size = new System.Drawing.Size(280, 20);
			this.textRoot.TabIndex = 20;
			this.textRoot.Text = "";
			// 
			// list
			// 
			this.list.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.list.Dock = System.Windows.Forms.DockStyle.Left;
			this.list.Location = new System.Drawing.Point(0, 40);
			this.list.Name = "list";
			this.list.Size = new System.Drawing.Size(144, 199);
			this.list.TabIndex = 0;
			this.list.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
			// 
			// panelRight
			// 
			this.panelRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelRight.Controls.Add(this.buttonInstall);
			this.panelRight.Controls.Add(this.checkTrophy);
			this.panelRight.Controls.Add(this.checkSubstitution);
			this.panelRight.Controls.Add(this.checkStats);
			this.panelRight.Controls.Add(this.checkLineup);
			this.panelRight.Controls.Add(this.checkFormation);
			this.panelRight.Controls.Add(this.checkFixtures);
			this.panelRight.Controls.Add(this.checkTV);
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelRight.Enabled = false;
			this.panelRight.Location = new System.Drawing.Point(144, 40);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(248, 204);
			this.panelRight.TabIndex = 3;
			// 
			// buttonInstall
			// 
			this.buttonInstall.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.buttonInstall.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonInstall.Location = new System.Drawing.Point(72, 136);
			this.buttonInstall.Name = "buttonInstall";
			this.buttonInstall.Size = new System.Drawing.Size(104, 48);
			this.buttonInstall.TabIndex = 7;
			this.buttonInstall.Text = "INSTALL";
			this.buttonInstall.Click += new System.EventHandler(this.buttonInstall_Click);
			// 
			// checkTrophy
			// 
			this.checkTrophy.Location = new System.Drawing.Point(88, 112);
			this.checkTrophy.Name = "checkTrophy";
			this.checkTrophy.Size = new System.Drawing.Size(104, 16);
			this.checkTrophy.TabIndex = 6;
			this.checkTrophy.Text = "Trophy";
			// 
			// checkSubstitution
			// 
			this.checkSubstitution.Location = new System.Drawing.Point(88, 96);
			this.checkSubstitution.Name = "checkSubstitution";
			this.checkSubstitution.Size = new System.Drawing.Size(104, 16);
			this.checkSubstitution.TabIndex = 5;
			this.checkSubstitution.Text = "Substitution";
			// 
			// checkStats
			// 
			this.checkStats.Location = new System.Drawing.Point(88, 80);
			this.checkStats.Name = "checkStats";
			this.checkStats.Size = new System.Drawing.Size(104, 16);
			this.checkStats.TabIndex = 4;
			this.checkStats.Text = "Stats";
			// 
			// checkLineup
			// 
			this.checkLineup.Location = new System.Drawing.Point(88, 64);
			this.checkLineup.Name = "checkLineup";
			this.checkLineup.Size = new System.Drawing.Size(104, 16);
			this.checkLineup.TabIndex = 3;
			this.checkLineup.Text = "Lineup";
			// 
			// checkFormation
			// 
			this.checkFormation.Location = new System.Drawing.Point(88, 48);
			this.checkFormation.Name = "checkFormation";
			this.checkFormation.Size = new System.Drawing.Size(104, 16);
			this.checkFormation.TabIndex = 2;
			this.checkFormation.Text = "Formation";
			// 
			// checkFixtures
			// 
			this.checkFixtures.Location = new System.Drawing.Point(88, 32);
			this.checkFixtures.Name = "checkFixtures";
			this.checkFixtures.Size = new System.Drawing.Size(104, 16);
			this.checkFixtures.TabIndex = 1;
			this.checkFixtures.Text = "Fixtures";
			// 
			// checkTV
			// 
			this.checkTV.Location = new System.Drawing.Point(88, 8);
			this.checkTV.Name = "checkTV";
			this.checkTV.Size = new System.Drawing.Size(104, 16);
			this.checkTV.TabIndex = 0;
			this.checkTV.Text = "TV Logo";
			this.checkTV.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
			this.checkFixtures.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
			this.checkFormation.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
			this.checkLineup.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
			this.checkStats.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
			this.checkSubstitution.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
			this.checkTrophy.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuFile,
																					 this.menuHelp});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuExit});
			this.menuFile.Text = "File";
			// 
			// menuExit
			// 
			this.menuExit.Index = 0;
			this.menuExit.Text = "Exit";
			this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 1;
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
			// TVForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 266);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.list);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.statusBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "TVForm";
			this.Text = "TV Master 06";
			this.panelTop.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new TVForm());
		}

		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			// Opens the dialog at the current root. The root changes only on OK; a cancel keeps
			// the old value.
			folderBrowser.SelectedPath = m_RootDir; 
			folderBrowser.ShowNewFolderButton = false;
			folderBrowser.Description = "Select the root folder";

			DialogResult result = folderBrowser.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				m_RootDir = folderBrowser.SelectedPath; 
				textRoot.Text = m_RootDir;
			}

			folderBrowser.Dispose();
		}

		private void list_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The checkbox panel starts disabled in the designer and stays that way until a first
			// selection.
			panelRight.Enabled = true;
			// Example: launch directory "C:\Tools" and item "Sky" give "C:\Tools\Sky", so the logo
			// path is "C:\Tools\Sky\to23_s.fsh".
			m_TvDir = m_LaunchDir + @"\" + list.SelectedItem;

			m_TvFileName = m_TvDir +  @"\to23_s.fsh";
			if (File.Exists(m_TvFileName))
			{
				checkTV.Enabled = true;
				// Setting Checked raises CheckedChanged, which runs UpdateCheck and enables
				// Install.
				checkTV.Checked = true;
			}
			else
			{
				checkTV.Enabled = false;
				checkTV.Checked = false;
			}

			m_FixtureBaseFileName = m_TvDir +  @"\fixture";
			m_IsBigFixture = File.Exists(m_FixtureBaseFileName + ".big");
			m_IsFshFixture = File.Exists(m_FixtureBaseFileName + ".fsh");
			m_IsModelFixture = File.Exists(m_FixtureBaseFileName + ".o");

			// Only a .big or an .fsh enables the box. An .o alone does not, because Install needs
			// one of the first two to act.
			if (m_IsBigFixture || m_IsFshFixture)
			{
				checkFixtures.Enabled = true;
				checkFixtures.Checked = true;
			}
			else
			{
				checkFixtures.Enabled = false;
				checkFixtures.Checked = false;
			}

			m_FormationBaseFileName = m_TvDir +  @"\formatio";
			m_IsBigFormation = File.Exists(m_FormationBaseFileName + ".big");
			m_IsFshFormation = File.Exists(m_FormationBaseFileName + ".fsh");
			m_IsModelFormation = File.Exists(m_FormationBaseFileName + ".o");

			if (m_IsBigFormation || m_IsFshFormation)
			{
				checkFormation.Enabled = true;
				checkFormation.Checked = true;
			}
			else
			{
				checkFormation.Enabled = false;
				checkFormation.Checked = false;
			}


			m_LineupBaseFileName = m_TvDir +  @"\lineup";
			m_IsBigLineup = File.Exists(m_LineupBaseFileName + ".big");
			m_IsFshLineup = File.Exists(m_LineupBaseFileName + ".fsh");
			m_IsModelLineup = File.Exists(m_LineupBaseFileName + ".o");

			if (m_IsBigLineup || m_IsFshLineup)
			{
				checkLineup.Enabled = true;
				checkLineup.Checked = true;
			}
			else
			{
				checkLineup.Enabled = false;
				checkLineup.Checked = false;
			}


			m_StatsBaseFileName = m_TvDir +  @"\stats";
			m_IsBigStats = File.Exists(m_StatsBaseFileName + ".big");
			m_IsFshStats = File.Exists(m_StatsBaseFileName + ".fsh");
			m_IsModelStats = File.Exists(m_StatsBaseFileName + ".o");

			if (m_IsBigStats || m_IsFshStats)
			{
				checkStats.Enabled = true;
				checkStats.Checked = true;
			}
			else
			{
				checkStats.Enabled = false;
				checkStats.Checked = false;
			}



			m_SubstitutionBaseFileName = m_TvDir +  @"\substitu";
			m_IsBigSubstitution = File.Exists(m_SubstitutionBaseFileName + ".big");
			m_IsFshSubstitution = File.Exists(m_SubstitutionBaseFileName + ".fsh");
			m_IsModelSubstitution = File.Exists(m_SubstitutionBaseFileName + ".o");

			if (m_IsBigSubstitution || m_IsFshSubstitution)
			{
				checkSubstitution.Enabled = true;
				checkSubstitution.Checked = true;
			}
			else
			{
				checkSubstitution.Enabled = false;
				checkSubstitution.Checked = false;
			}

			m_TrophyBaseFileName = m_TvDir +  @"\trophy";
			m_IsBigTrophy = File.Exists(m_TrophyBaseFileName + ".big");
			m_IsFshTrophy = File.Exists(m_TrophyBaseFileName + ".fsh");
			m_IsModelTrophy = File.Exists(m_TrophyBaseFileName + ".o");

			if (m_IsBigTrophy || m_IsFshTrophy)
			{
				checkTrophy.Enabled = true;
				checkTrophy.Checked = true;
			}
			else
			{
				checkTrophy.Enabled = false;
				checkTrophy.Checked = false;
			}
			
		}

		private void check_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateCheck();

		}


		/// <summary>
		/// The Install button stays enabled while any box is checked. Every box's change event
		/// calls this method.
		/// </summary>
		private void UpdateCheck()
		{
			if 
				(
				checkTV.Checked 
				|| checkFixtures.Checked
				|| checkFormation.Checked
				|| checkLineup.Checked
				|| checkStats.Checked
				|| checkSubstitution.Checked
				|| checkTrophy.Checked
				)
			{	
				buttonInstall.Enabled = true;
			}
			else
				buttonInstall.Enabled = false;
		}

		private void buttonInstall_Click(object sender, System.EventArgs e)
		{
			// Without a root, every path below would resolve against the drive root.
			if (m_RootDir == null)
			{
				Win32.MessageBox(0, "Probably the root is not a main FIFA folder", "Error - TV Master 2006", 0);
				return;
			}

			if (checkTV.Checked)
			{
				statusBar.Text = "Installing to23_s.fsh";
				string fatFileName = m_RootDir + @"\data\fifa.fat";
				if (!File.Exists(fatFileName))
				{
					Win32.MessageBox(0, "fifa.fat file not found, probably the root is not a main FIFA folder", 
						"Error - TV Master 2006", 
						0);
					return;
				}

				string zdataFileName = m_RootDir + @"\data\zdata_26.big";
				if (!File.Exists(zdataFileName))
				{
					Win32.MessageBox(0, "zdata_26.big file not found, probably the root is not a main FIFA folder", 
						"Error - TV Master 2006", 
						0);
					return;
				}

				// The logo is installed inside the existing zdata_26.big archive rather than as a
				// loose file.
				FifaBigFile bigFile = new FifaBigFile(zdataFileName);
				if (bigFile == null)
				{
					Win32.MessageBox(0, "Cannot install to23_s.fsh", "Error - TV Master 2006", 0);
					return;
				}

				// An index of -1 means the archive has no such entry. The logo is only ever
				// replaced, never appended.
				int iFile = bigFile.GetArchivedFileIndex("to23_s.fsh");
				if (iFile != -1)
				{
					
					bigFile.ImportReplacingFile(m_TvFileName, iFile);
				}
				else
				{
					Win32.MessageBox(0, "Cannot install to23_s.fsh", "Error - TV Master 2006", 0);
				}

				// The archive is saved first. The .bh file and the fat table are then built from
				// the same FifaBigFile object, so they describe the archive as written.
				bigFile.Save();
				
				BhFile bh = new BhFile(bigFile, true);
				bh.Save();
				FatFile fat = new FatFile(fatFileName);
				fat.UpdateBig(bigFile);
				fat.Save();

			}

			// The remaining assets are installed one by one in this fixed order, each through
			// Install.
			if (checkFixtures.Checked)
			{
				Install("fixture");
			}			
			
			if (checkFormation.Checked)
			{
				Install("formatio");
			}
			
			if (checkLineup.Checked)
			{
				Install("lineup");
			}

			if (checkStats.Checked)
			{
				Install("stats");
			}

			if (checkSubstitution.Checked)
			{
				Install("substitu");
			}

			if (checkTrophy.Checked)
			{
				Install("trophy");
			}


			statusBar.Text = "Ready";
		}


		private void Install(string fileName)
		{
			// Example: Install("lineup") targets root\data\gui\popups\lineup.big and reads from
			// m_TvDir\lineup.big, .fsh or .o.
			statusBar.Text = "Installing " + fileName;

			string sourceBasefile = @"\" + fileName;
			string bigFileName = m_RootDir + @"\data\gui\popups\" + fileName + ".big";


			// A ready-made .big takes priority and replaces the target archive outright. The .fsh
			// path runs only when no .big exists. If neither exists, the method changes nothing.
			if (File.Exists(m_TvDir + sourceBasefile + ".big"))
			{
				// The third argument allows overwriting an existing target.
				File.Copy(m_TvDir + sourceBasefile + ".big", bigFileName, true);
			
			}
			else if (File.Exists(m_TvDir + sourceBasefile + ".fsh"))
			{
				// Opens the game's existing popup archive so that individual entries can be
				// patched in.
				FifaBigFile bigFile = new FifaBigFile(bigFileName);
				if (bigFile == null)
				{
					Win32.MessageBox(0, "Cannot install " + fileName, "Error - TV Master 2006", 0);
					return;
				}

				// An existing entry is replaced in place; otherwise the .fsh is appended as a new
				// entry.
				int iFile = bigFile.GetArchivedFileIndex(fileName + ".fsh");
				if (iFile != -1)
				{
					
					bigFile.ImportReplacingFile(m_TvDir + sourceBasefile + ".fsh", iFile);
				}
				else
				{
					bigFile.ImportNewFile(m_TvDir + sourceBasefile + ".fsh", false);
				}

				// The .o entry is looked up before the file check because both branches below need
				// the index.
				iFile = bigFile.GetArchivedFileIndex(fileName + ".o");
				if (File.Exists(m_TvDir + sourceBasefile + ".o"))
				{
					if (iFile != -1)
					{
					
						bigFile.ImportReplacingFile(m_TvDir + sourceBasefile + ".o", iFile);
					}
					else
					{
						bigFile.ImportNewFile(m_TvDir + sourceBasefile + ".o", false);
					}


				}
				else
				{


					if (iFile != -1)
					{
					
						// With no .o beside the .fsh, the copy from the EA folder under the launch
						// directory is used instead, so the archive still receives an .o entry.
						bigFile.ImportReplacingFile(m_DefaultDir + sourceBasefile + ".o", iFile);
					}
					else
					{
						bigFile.ImportNewFile(m_DefaultDir + sourceBasefile + ".o", false);
					}
				}
				// A single save writes both the .fsh and .o changes.
				bigFile.Save();

			}
		}

		private void menuExit_Click(object sender, System.EventArgs e)
		{
			// Application.Exit closes the form and ends the message loop that Main started with
			// Application.Run.
			Application.Exit();
		}

		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			Win32.MessageBox(0, "Release 1.0 by Jane Doe.", "About TV Master", 0);
		}

		private void menuHelpFile_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, "TvMaster06.htm");
		
		}


	}
}
