/*
 * Drives the File Master form over an installed game folder. Tests select tree nodes and list
 * items, and call the form's private handlers the way clicks and label edits would. Browsing is
 * checked through two list views: one for the files of a folder, and one for the entries of an
 * archive, including archives inside archives. Changes to archives are checked by reopening them
 * from disk, and changes to their index files (.bh and fifa.fat) by comparing bytes before and
 * after. Dialogs are answered by delegates passed to Ui.Run, and opening a file is checked through
 * a recorder whose output file holds the path it was given.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FifaFileLibrary;
using FileMaster06;
using Xunit;

namespace Tests
{
	public class FileMasterTests : IDisposable
	{
		/// <summary>
		/// Captured at construction so that Dispose can restore the current directory; otherwise a
		/// change left by one test would affect the tests after it.
		/// </summary>
		string m_LaunchDir = Environment.CurrentDirectory;
		string m_Root = Temp.Install();
		string m_Data;
		FileMasterForm m_Form;

		public FileMasterTests()
		{
			m_Data = Path.Combine(m_Root, "data");
			m_Form = new FileMasterForm();
			m_Form.Show();
			// Each test exports into a fresh folder of its own.
			m_Form.ExportFolder = Temp.Folder();
		}

		public void Dispose()
		{
			m_Form.Dispose();
			Environment.CurrentDirectory = m_LaunchDir;
		}

		TreeView Tree
		{
			get { return Ui.Get<TreeView>(m_Form, "treeDir"); }
		}

		ListView Big
		{
			get { return Ui.Get<ListView>(m_Form, "listBig"); }
		}

		ListView Dir
		{
			get { return Ui.Get<ListView>(m_Form, "listDir"); }
		}

		/// <summary>Selects the tree node down this path of node texts from the root.</summary>
		TreeNode Open(params string[] path)
		{
			TreeNode node = Tree.Nodes[0];
			// Clearing the selection first makes selecting the root a change even when the root
			// was already selected.
			Tree.SelectedNode = null;
			Tree.SelectedNode = node;
			foreach (string text in path)
			{
				// Each step selects the child with exactly that text. First throws if there is
				// none.
				node = node.Nodes.Cast<TreeNode>().First(n => n.Text == text);
				Tree.SelectedNode = node;
			}
			return node;
		}

		static string[] Texts(ListView list, int column)
		{
			return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
		}

		static void Select(ListView list, params string[] names)
		{
			// Every item is set, so passing no names clears the selection.
			foreach (ListViewItem item in list.Items)
				item.Selected = names.Contains(item.Text);
		}

		[Fact]
		public void BrowsesFoldersArchivesAndNestedArchivesAndSortsTheLists()
		{
			Assert.Equal(m_Root, Tree.Nodes[0].Text);
			Assert.Contains("config.dat", Texts(Dir, 0));
			Open("data");
			// The listing holds more than these; sorting and taking four compares only the index
			// files and archives at its start.
			Assert.Equal(new[] { "fifa.fat", "fmformation.db", "zdata_01.bh", "zdata_01.big" }, Texts(Dir, 0).OrderBy(s => s).Take(4));
			Open("data", "zdata_01.big");
			Assert.True(Big.Visible);
			Assert.Equal(new[] { "ball.fsh", "pitch.fsh", "ball.o", "kits.big", "readme.txt" }, Texts(Big, 0));
			// Column 1 shows the kind, column 4 the compression flag and column 5 a size. ball.fsh
			// is a compressed texture of 4128 bytes, the length it later exports at.
			Assert.Equal(new[] { "Texture", "yes", "4128" }, new[] { Texts(Big, 1)[0], Texts(Big, 4)[0], Texts(Big, 5)[0] });

			Ui.Call(m_Form, "listBig_ColumnClick", null, new ColumnClickEventArgs(3));
			// Clicking column 3 puts readme.txt first and leaves the rest in archive order.
			Assert.Equal(new[] { "readme.txt", "ball.fsh", "pitch.fsh", "ball.o", "kits.big" }, Texts(Big, 0));
			Ui.Call(m_Form, "listBig_ColumnClick", null, new ColumnClickEventArgs(0));
			// After the name column is clicked, entries run in descending name order, and the
			// nested kits.big listing below follows that same order.
			Assert.Equal(new[] { "readme.txt", "pitch.fsh", "kits.big", "ball.o", "ball.fsh" }, Texts(Big, 0));
			Ui.Call(m_Form, "listDir_ColumnClick", null, new ColumnClickEventArgs(2));

			Open("data", "zdata_01.big", "kits.big");
			Assert.Equal(new[] { "kits.ini", "kit_2.fsh", "kit_1.fsh" }, Texts(Big, 0));
			// A .viv entry inside zdata_02.big opens as an archive too. Its two entries are
			// compared sorted, not in listed order.
			Open("data", "zdata_02.big", "menu.viv");
			Assert.Equal(new[] { "menu.cfg", "logo.fsh" }, Texts(Big, 0).OrderBy(s => s).Reverse());
		}

		[Fact]
		public void ExportsEntriesAskingBeforeOverwriting()
		{
			string folder = Temp.Folder();
			File.WriteAllText(Path.Combine(folder, "ball.o"), "mine");
			Open("data", "zdata_01.big");
			Select(Big, "ball.o", "ball.fsh", "readme.txt");

			// The folder dialog gets the target, and No answers the question raised for the
			// existing ball.o. That file keeps its text while the others are written.
			Ui.Run(() => Ui.Click(m_Form, "menuExportArc_Click"), Ui.FileName(folder), Ui.Press("No"));

			Assert.Equal("mine", File.ReadAllText(Path.Combine(folder, "ball.o")));
			Assert.Equal(4128, new FileInfo(Path.Combine(folder, "ball.fsh")).Length);
			Assert.StartsWith("Textures", File.ReadAllText(Path.Combine(folder, "readme.txt")));
		}

		[Fact]
		public void ImportsReplacingAndAddingThenUpdatesTheIndexes()
		{
			string folder = Temp.Folder();
			string replacement = Temp.File(folder, "camera.ini", Encoding.ASCII.GetBytes("zoom=9\n"));
			byte[] fsh = new FifaBigFile(Path.Combine(m_Data, "zdata_01.big")).GetArchivedFile("ball.fsh").GetData();
			// added.fsh is ball.fsh with byte 12 zeroed. With automatic hashing on, the stored
			// entry is expected to equal the unaltered ball.fsh.
			string added = Temp.File(folder, "added.fsh", fsh.Select((b, i) => i == 12 ? (byte)0 : b).ToArray());
			byte[] fat = File.ReadAllBytes(Path.Combine(m_Data, "fifa.fat"));
			m_Form.AutoCompressOption = true;
			m_Form.AutoHashOption = true;
			Open("data", "zdata_03.big");

			// Yes answers the question the import asks. camera.ini then replaces the existing
			// entry, and added.fsh is appended.
			Ui.Run(() => Ui.Click(m_Form, "menuImportArc_Click"), Ui.FileName(replacement, added), Ui.Press("Yes"));

			FifaBigFile big = new FifaBigFile(Path.Combine(m_Data, "zdata_03.big"));
			Assert.Equal("zoom=9\n", Encoding.ASCII.GetString(big.GetArchivedFile("camera.ini").GetData()));
			// With automatic compression on, the replacing camera.ini stays uncompressed while the
			// new texture is compressed.
			Assert.False(big.GetArchivedFile("camera.ini").IsToCompress);
			Assert.True(big.GetArchivedFile("added.fsh").IsToCompress);
			Assert.Equal(fsh, big.GetArchivedFile("added.fsh").GetData());
			Assert.Contains("added.fsh", Texts(Big, 0));
			Assert.NotEqual(fat, File.ReadAllBytes(Path.Combine(m_Data, "fifa.fat")));
			// The archive now holds four entries, matching the 4 in the expected .bh length of 8 +
			// 12 * 4 bytes.
			Assert.Equal(8 + 12 * 4, new FileInfo(Path.Combine(m_Data, "zdata_03.bh")).Length);
		}

		[Fact]
		public void HashesTheSelectedTextures()
		{
			string path = Path.Combine(m_Data, "zdata_01.big");
			FifaBigFile big = new FifaBigFile(path);
			// pitch.fsh is made stale by changing byte 13 and is written back as entry 1, its
			// place in the archive.
			byte[] stale = big.GetArchivedFile("pitch.fsh").GetData().Select((b, i) => i == 13 ? (byte)1 : b).ToArray();
			big.ImportReplacingFile(Temp.File(Temp.Folder(), "pitch.fsh", stale), 1);
			big.Save();
			Open("data", "zdata_01.big");
			// ball.o is selected as well. It is not a texture, and only the texture's data is
			// checked.
			Select(Big, "pitch.fsh", "ball.o");

			Ui.Click(m_Form, "menuHashArc_Click");

			big = new FifaBigFile(path);
			Assert.NotEqual(stale, big.GetArchivedFile("pitch.fsh").GetData());
			// Hashing changes the data relative to the stale copy, yet every byte from 16 onward
			// stays the same.
			Assert.Equal(stale.Skip(16), big.GetArchivedFile("pitch.fsh").GetData().Skip(16));
		}

		[Fact]
		public void RenamesAnEntryOfANestedArchiveAndIndexesTheOuterOne()
		{
			byte[] bh = File.ReadAllBytes(Path.Combine(m_Data, "zdata_01.bh"));
			Open("data", "zdata_01.big", "kits.big");
			Select(Big, "kits.ini");
			int edited = Big.SelectedIndices[0];
			// The click that ends the edit empties the selection first.
			Select(Big);

			// The edit event carries the item's index, which is why that index had to be read
			// while kits.ini was still selected.
			Ui.Call(m_Form, "listBig_AfterLabelEdit", null, new LabelEditEventArgs(edited, "teams.ini"));

			FifaBigFile outer = new FifaBigFile(Path.Combine(m_Data, "zdata_01.big"));
			Assert.Equal(new[] { "kit_1.fsh", "kit_2.fsh", "teams.ini" }, new FifaBigFile(outer.GetArchivedFile("kits.big")).GetArchivedFileNames("*"));
			// Renaming inside the nested kits.big rewrites the outer archive, so the outer .bh
			// index changes too.
			Assert.NotEqual(bh, File.ReadAllBytes(Path.Combine(m_Data, "zdata_01.bh")));
		}

		[Fact]
		public void RemovesEntries()
		{
			Open("data", "zdata_02.big");
			Select(Big, "fonts.ini", "crowd.o");

			Ui.Click(m_Form, "menuDeleteArc_Click");

			Assert.Equal(new[] { "menu.viv" }, new FifaBigFile(Path.Combine(m_Data, "zdata_02.big")).GetArchivedFileNames("*"));
			Assert.Equal(new[] { "menu.viv" }, Texts(Big, 0));
		}

		[Fact]
		public void CompressesAndDecompressesEntries()
		{
			Open("data", "zdata_03.big");
			Select(Big, "camera.ini", "rules.ini");
			Ui.Click(m_Form, "menuCompress_Click");
			// stadium.o was already compressed, so after the other two are compressed all three
			// read yes.
			Assert.Equal(new[] { "yes", "yes", "yes" }, Texts(Big, 4));

			Select(Big, "stadium.o");
			Ui.Click(m_Form, "menuDecompress_Click");

			FifaBigFile big = new FifaBigFile(Path.Combine(m_Data, "zdata_03.big"));
			Assert.Equal(new[] { true, true, false }, big.Files.Select(f => f.IsToCompress));
			Assert.Equal(256, big.GetArchivedFile("stadium.o").CompressedSize);
		}

		[Fact]
		public void RegeneratesTheIndexesOrSaysTheRootHasNone()
		{
			File.Delete(Path.Combine(m_Data, "zdata_02.bh"));
			// Regenerating recreates the deleted zdata_02.bh.
			Ui.Click(m_Form, "menuRegenerate_Click");
			Assert.True(File.Exists(Path.Combine(m_Data, "zdata_02.bh")));

			string other = Temp.Folder();
			Ui.Get<TextBox>(m_Form, "textRoot").Text = other;
			// Both the text box and the form's private root field point at the empty folder, so
			// regeneration runs against it.
			Ui.Set(m_Form, "m_RootDir", other);
			Ui.Click(m_Form, "menuRegenerate_Click");
			Assert.False(File.Exists(Path.Combine(other, "data", "fifa.fat")));
			// A root without a data folder yields no index files, and the folder stays completely
			// empty.
			Assert.Equal(new string[0], Directory.GetFileSystemEntries(other));
		}

		[Fact]
		public void SearchesFoldersAndArchivesAndOpensAHit()
		{
			string output = Path.Combine(Temp.Folder(), "opened.txt");
			// Editors.xml in the launch folder maps .fsh to the recorder, which writes the path it
			// was opened with into output.
			File.WriteAllText(Path.Combine(m_Form.LaunchDir, "Editors.xml"), "<Editors><Edit><Extension>.fsh</Extension><Editor>" + Temp.Recorder(output) + "</Editor></Edit></Editors>");
			// A folder with a dot in its name is walked, not opened as an archive.
			Directory.CreateDirectory(Path.Combine(m_Data, "v1.2"));
			File.WriteAllText(Path.Combine(m_Data, "v1.2", "stats.ini"), "");
			// Reloading picks up the editor file just written.
			m_Form.LoadEditors();
			string[] hits = null;
			Ui.Run(() => Ui.Click(m_Form, "menuSearch_Click"), delegate(Form search)
			{
				// A search started before any file name is typed finds nothing.
				Ui.Click(search, "buttonStart_Click");
				Assert.Empty(Ui.Get<ListView>(search, "listFound").Items);
				Ui.Get<TextBox>(search, "textFilename").Text = "stats.*";
				// Searching both files and archives, including subfolders, finds stats.* as loose
				// files and as archive entries.
				Ui.Get<RadioButton>(search, "radioFileAndBig").Checked = true;
				Ui.Get<CheckBox>(search, "checkSubdir").Checked = true;
				Ui.Click(search, "buttonStart_Click");
				ListView found = Ui.Get<ListView>(search, "listFound");
				hits = Texts(found, 0);
				// Double-clicking the archive hit is expected to export stats.fsh into
				// ExportFolder and open that copy in the .fsh editor.
				found.Items.Cast<ListViewItem>().First(i => i.Text.EndsWith("stats.fsh")).Selected = true;
				Ui.Click(search, "listFound_DoubleClick");
				// Setting DialogResult closes the modal search form, so Ui.Run can return.
				search.DialogResult = DialogResult.Cancel;
			});

			Assert.Equal(new[] { "stats.bh", "stats.big", "stats.fsh", "stats.ini", "stats.o" }, hits.Select(Path.GetFileName).OrderBy(s => s));
			Assert.Equal(Path.Combine(m_Form.ExportFolder, "stats.fsh"), Temp.WaitFor(output));
			Assert.True(File.Exists(Path.Combine(m_Form.ExportFolder, "stats.fsh")));
		}

		[Fact]
		public void ASearchStopsAtTenThousandFoldersAndHits()
		{
			string start = Temp.Folder();
			// 10001 hits and, with the start folder, 10000 folders before the archive is queued.
			System.Diagnostics.Process.Start("sh", "-c \"cd " + start + " && seq -f %g.txt 10001 | xargs touch && seq -f d%g 9999 | xargs mkdir\"").WaitForExit();
			File.Copy(Path.Combine(m_Data, "zdata_03.big"), Path.Combine(start, "zdata_03.big"));
			FormSearch search = new FormSearch(m_Form);
			Ui.Get<TextBox>(search, "textStart").Text = start;
			Ui.Get<TextBox>(search, "textFilename").Text = "*.txt";
			Ui.Get<RadioButton>(search, "radioFileAndBig").Checked = true;
			Ui.Get<CheckBox>(search, "checkSubdir").Checked = true;

			Ui.Click(search, "buttonStart_Click");

			// The search stops at 10000 hits even though 10001 text files match.
			Assert.Equal(10000, Ui.Get<ListView>(search, "listFound").Items.Count);
			search.Dispose();
		}

		[Fact]
		public void OptionsSetTheFoldersFlagsAndEditorThatOpensFiles()
		{
			string output = Path.Combine(Temp.Folder(), "opened.txt");
			string export = Temp.Folder();
			File.WriteAllText(Path.Combine(m_Form.LaunchDir, "Editors.xml"), "<Editors></Editors>");
			Ui.Run(() => Ui.Click(m_Form, "menuOptions_Click"), delegate(Form options)
			{
				Ui.Get<TextBox>(options, "textExport").Text = export;
				Ui.Get<CheckBox>(options, "checkCompress").Checked = false;
				Ui.Get<TextBox>(options, "textExtension").Text = ".dat";
				Ui.Get<TextBox>(options, "textEditor").Text = Temp.Recorder(output);
				// Adding pairs the .dat extension with the recorder before OK closes the dialog.
				Ui.Click(options, "buttonAdd_Click");
				Ui.Press("OK")(options);
			});
			Assert.Equal(export, m_Form.ExportFolder);
			Assert.False(m_Form.AutoCompressOption);

			Open();
			Select(Dir, "config.dat");
			Ui.Click(m_Form, "listDir_DoubleClick");
			// Double-clicking a .dat file opens it in the editor just added, passing its full
			// path.
			Assert.Equal(Path.Combine(m_Root, "config.dat"), Temp.WaitFor(output));
		}

		[Fact]
		public void CopiesCutsPastesDeletesAndRenamesFilesAndMakesANewArchive()
		{
			Open();
			Select(Dir, "config.dat");
			Ui.Click(m_Form, "menuCopy_Click");
			Ui.Click(m_Form, "menuPaste_Click");
			// Pasting a copy into the folder it came from prefixes its name with "Copy of".
			Assert.True(File.Exists(Path.Combine(m_Root, "Copy of config.dat")));

			Select(Dir, "Copy of config.dat");
			int edited = Dir.SelectedIndices[0];
			Select(Dir);
			// As with archive entries, the edited item's index is read while the item is selected,
			// and the selection is cleared before the edit ends.
			Ui.Call(m_Form, "listDir_AfterLabelEdit", null, new LabelEditEventArgs(edited, "second.dat"));
			Assert.True(File.Exists(Path.Combine(m_Root, "second.dat")));
			Open();
			Select(Dir, "second.dat");
			Ui.Click(m_Form, "menuCut_Click");
			Open("data");
			Ui.Click(m_Form, "menuPaste_Click");
			// Cut and paste move the file: it appears in data and leaves the root.
			Assert.True(File.Exists(Path.Combine(m_Data, "second.dat")));
			Assert.False(File.Exists(Path.Combine(m_Root, "second.dat")));
			// A cut is pasted once: a second paste has nothing left to move.
			Ui.Click(m_Form, "menuPaste_Click");
			Assert.True(File.Exists(Path.Combine(m_Data, "second.dat")));

			Select(Dir, "second.dat");
			Ui.Click(m_Form, "menuDelete_Click");
			Assert.False(File.Exists(Path.Combine(m_Data, "second.dat")));

			Ui.Click(m_Form, "menuNew_Click");
			// New adds an empty NewArchive.big to the open folder, data here, and that archive
			// opens with no entries.
			Open("data", "NewArchive.big");
			Assert.Empty(Big.Items);
		}

		[Fact]
		public void HelpOpensThePageInTheViewer()
		{
			Temp.HelpOpens(m_Form, "FileMaster06.htm");
		}
	}
}
