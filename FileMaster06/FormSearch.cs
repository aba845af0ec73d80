/*
 * Searches a start folder for files whose names match a pattern, optionally walking subfolders and
 * looking inside .big archives, and lists the hits; double-clicking a hit hands it to the owning
 * FileMasterForm for editing. buttonStart_Click runs SearchInFileAndBig, which uses the folders
 * array as a work queue and appends subfolders and .big paths to it while walking it.
 * m_FoundListIsArchived is filled in step with the list rows, so a row's index tells whether it
 * came from inside an archive. The double-click handler first extracts an archived hit to the
 * master form's export folder.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using FifaFileLibrary;

namespace FileMaster06
{
	public partial class FormSearch : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelFileName;
		private System.Windows.Forms.TextBox textFilename;
		private System.Windows.Forms.GroupBox groupSearchIn;
		private System.Windows.Forms.RadioButton radioFileOnly;
		private System.Windows.Forms.RadioButton radioBigOnly;
		private System.Windows.Forms.RadioButton radioFileAndBig;
		private System.Windows.Forms.TextBox textStart;
		private System.Windows.Forms.Label labelStart;
		private System.Windows.Forms.Button buttonStart;
		private System.Windows.Forms.ListView listFound;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.StatusBar statusBar;
		private FileMasterForm m_MasterForm;
		private System.Windows.Forms.CheckBox checkSubdir;
		private System.Windows.Forms.ColumnHeader columnFile;
		private string m_Goto;
		public string Goto
		{get{return m_Goto;}}


		/// <summary>
		/// Indexed like the listFound rows; true where the row is an archive path plus an entry
		/// name rather than a real file. Its size matches the 10000 cap on hits.
		/// </summary>
		bool[] m_FoundListIsArchived= new bool[10000];

		public FormSearch(FileMasterForm masterForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_MasterForm=masterForm;
			// The search starts from the master form's current folder unless the user edits the
			// box.
			textStart.Text=m_MasterForm.CurrentFolder;
		}

		private void buttonStart_Click(object sender, System.EventArgs e)
		{
			string pattern= textFilename.Text;
			string path=   textStart.Text;
			buttonStart.Cursor=Cursors.WaitCursor;
			this.SearchInFileAndBig(pattern,path);
			buttonStart.Cursor=Cursors.Default;
		}

		private string [] SearchInFileAndBig(string pattern,string path)
		{
			// Returns without touching the list or status bar when the name is empty or the start
			// folder does not exist.
			if(pattern==null || pattern=="" || !Directory.Exists(path))return null;
			// Queue of folders and .big paths to visit, capped at 10000 entries. The loop walks it
			// while appending to it, so the walk is breadth-first.
			string [] folders= new string[10000];
			string [] founds= new string[10000];
			int startFolder=0;
			folders[startFolder]=path;
			int nFolders=1;
			int nFounds=0;
			
			//Explorar las carpetas buscando una que coincida
		    //los arboles amplian el maximo de ficheros
			for(startFolder=0;startFolder< nFolders;startFolder++)
			{
				statusBar.Text="Searching " + folders[startFolder];
				// Example: a queued "C:\data\x.big" has extension ".big" and is not a directory,
				// so it takes the archive branch.
				string fExten=Path.GetExtension(folders[startFolder]);
			
				// Folders are walked, whatever their name; any other entry is opened as a .big
				// archive.
				if(fExten=="" || Directory.Exists(folders[startFolder]))//carpeta
				{
				    DirectoryInfo dir= new DirectoryInfo(folders[startFolder]);
					if(checkSubdir.Checked)
					{
						DirectoryInfo[] dirIn=dir.GetDirectories();
						for(int cc=0;cc<dirIn.Length && nFolders<10000;cc++)
						{
							folders[nFolders++]=dirIn[cc].FullName;
						}
					}
					if(radioBigOnly.Checked || radioFileAndBig.Checked)
					{
						// Archives are only queued here and searched when the loop reaches them,
						// so with "Big only" chosen no plain files are matched.
						FileInfo[] files=dir.GetFiles("*.big");
						for(int cc=0;cc<files.Length && nFolders<10000;cc++)
						{
							folders[nFolders++]=files[cc].FullName;
						}
					}

					if(radioFileOnly.Checked  || radioFileAndBig.Checked)
					{
						// The pattern is used as a wildcard filter, e.g. "*.txt".
						FileInfo[] files=dir.GetFiles(pattern);
						for(int cc=0;cc<files.Length && nFounds<10000;cc++)
						{
							founds[nFounds]=files[cc].FullName;
							m_FoundListIsArchived[nFounds]=false;
							nFounds++;
						}
					}

					
				}
				else //fichero doentro
				{
					FifaBigFile big= new FifaBigFile(folders[startFolder]);
					FifaFile[] files=big.GetArchivedFiles(pattern);
					for(int cc=0;cc<files.Length && nFounds<10000;cc++)
					{
						// Row text is PhysicalName, a backslash and the entry name;
						// listFound_DoubleClick splits it back and uses the directory part as the
						// .big path to open.
						founds[nFounds]=files[cc].PhysicalName + "\\" + files[cc].Name;
						m_FoundListIsArchived[nFounds]=true;
						nFounds++;

					}

					big=null;
				}

			}//end for everyfolders
			listFound.Items.Clear();
			// One layout for the whole list, not one for each of up to 10000 rows.
			listFound.BeginUpdate();
			for(int cc=0;cc<nFounds;cc++)
			    listFound.Items.Add(founds[cc]);
			listFound.EndUpdate();

			
			statusBar.Text="Ready";
			// Results reach the user only through listFound; the return value is always null.
			return null;
        }

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Goto exposes the selected item's ToString() result, not its Text; it is null when
			// nothing is selected.
			if(this.listFound.SelectedItems.Count >0)
				m_Goto= listFound.SelectedItems[0].ToString();
			else m_Goto=null;
		}

		private void listFound_DoubleClick(object sender, System.EventArgs e)
		{
			int index= listFound.SelectedIndices[0];
			// The selected row's index picks its flag in m_FoundListIsArchived.
			if(m_FoundListIsArchived[index])
			{ //hay que extraerlo de alguna parte
				string sFileFull=  listFound.SelectedItems[0].Text;
				string sFileExtracted=        Path.GetFileName(sFileFull);
				string sBigName=      Path.GetDirectoryName(sFileFull);
				// ExportFile writes the entry into the export folder, so the editor is opened on
				// that copy.
				string sFileInTemp= this.m_MasterForm.ExportFolder + "\\" + sFileExtracted;
				
				FifaBigFile big= new FifaBigFile(sBigName);
				big.ExportFile(sFileExtracted,this.m_MasterForm.ExportFolder);
				this.m_MasterForm.EditFile(sFileInTemp);
				return;
			}
			// Plain file hits are edited in place.
			this.m_MasterForm.EditFile(listFound.SelectedItems[0].Text);

		}
	}
}
