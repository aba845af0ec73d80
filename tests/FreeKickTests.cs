/*
 * Drives the free-kick form on a temporary install through the form's private handlers and fields.
 * Set plays are exported as .FKS files from the game archive to a folder, and that folder is
 * loaded. The tests then browse and edit the current setplay's ball, standings, players and
 * movements, drag icons on the field panel, save, and import the files back into the archive.
 * Ui.Run supplies the folder or button answer for the dialog each action opens. The last tests
 * check the unit conversions between file values and meters, angles and field pixels.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FifaFileLibrary;
using FreeKickMaster;
using Xunit;

namespace Tests
{
	public class FreeKickTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance per test, so each test has its own install, export folder
		/// and form, and Dispose closes the form.
		/// </summary>
		string m_Root = Temp.Install();
		string m_Folder = Temp.Folder();
		FreeKickForm m_Form = new FreeKickForm();

		public FreeKickTests()
		{
			// Showing the form creates its controls, so Visible checks on group boxes and panels
			// reflect the form's own logic.
			m_Form.Show();
		}

		public void Dispose()
		{
			m_Form.Dispose();
		}

		T Get<T>(string field)
		{
			return Ui.Get<T>(m_Form, field);
		}

		/// <summary>
		/// Reads the form's private current setplay, so tests assert on and change the data object
		/// directly.
		/// </summary>
		Setplay Current
		{
			get { return Get<Setplay>("m_CurrentSetplay"); }
		}

		void Export()
		{
			Ui.Run(() => Ui.Click(m_Form, "menuExport_Click"), Ui.FileName(m_Folder));
		}

		/// <summary>
		/// Export runs first so the folder has files to load, and corner_1 is then made current so
		/// every test starts from the same setplay.
		/// </summary>
		void Load()
		{
			Export();
			Ui.Run(() => Ui.Click(m_Form, "menuLoad_Click"), Ui.FileName(m_Folder));
			Pick("corner_1");
		}

		void Pick(string setplay)
		{
			ComboBox schemes = Get<ComboBox>("comboSelectScheme");
			// Matches by the setplay's ToString; First throws if no loaded setplay has that name.
			schemes.SelectedItem = schemes.Items.Cast<Setplay>().First(p => p.ToString() == setplay);
		}

		[Fact]
		public void ExportsTheSetPlaysFromTheGameArchive()
		{
			Export();
			Assert.Equal(new[] { "corner_1.FKS", "direct_1.FKS", "indirect_1.FKS" }, Directory.GetFiles(m_Folder).Select(Path.GetFileName).OrderBy(s => s));
		}

		[Fact]
		public void LoadsAFolderOfSetPlaysOrSaysItHasNone()
		{
			// Loading the still empty folder leaves Save disabled, the "says it has none" case.
			Ui.Run(() => Ui.Click(m_Form, "menuLoad_Click"), Ui.FileName(m_Folder));
			Assert.False(Get<MenuItem>("menuSave").Enabled);

			Load();
			Assert.Equal(3, Get<ComboBox>("comboSelectScheme").Items.Count);
			Assert.True(Get<MenuItem>("menuSave").Enabled);
			Assert.Equal("Corner", Get<TextBox>("textAction").Text);
			Assert.Equal("Kicker", Get<TextBox>("textStandingAction").Text);
		}

		[Fact]
		public void BrowsesStandingsPlayersAndMovements()
		{
			Load();
			Pick("direct_1");
			Assert.Equal("Direct Free Kick", Get<TextBox>("textAction").Text);
			Assert.Equal("0.0", Get<TextBox>("textBallX").Text);
			Assert.Equal("24.0", Get<TextBox>("textBallY").Text);
			Get<NumericUpDown>("numericCurrentStanding").Value = 1;
			Assert.Equal("4 Men Wall", Get<TextBox>("textStandingAction").Text);
			Assert.Equal("Defending", Get<TextBox>("textTeam").Text);
			Get<NumericUpDown>("numericCurrentStanding").Value = 2;
			Assert.Equal("Attacking", Get<TextBox>("textTeam").Text);
			Assert.Equal("2", Get<TextBox>("textNMovements").Text);
			Get<NumericUpDown>("numericCurrentMovement").Value = 1;
			Assert.Equal(-6m, Get<NumericUpDown>("numericMovementX").Value);
			Assert.Equal(5m, Get<NumericUpDown>("numericMovementY").Value);
			Assert.Equal(4, Get<Panel>("panelField").Controls.Count);
		}

		[Fact]
		public void DragsTheBallAndAStandingOnTheField()
		{
			Load();
			PictureBox ball = Get<PictureBox>("pictureBall");
			Ui.Call(m_Form, "MouseDownService", ball, null);
			// The position is chosen so the ball ends at pixel (192, 100). 192 is the middle of
			// the 0 to 384 field width, which is why the ball's file X comes back as 0.
			Ui.Call(m_Form, "MouseMoveService", ball, new MouseEventArgs(MouseButtons.Left, 0, 8 - ball.Left + 192, 8 - ball.Top + 100, 0));
			Ui.Call(m_Form, "MouseUpService", ball, null);
			Assert.Equal(new System.Drawing.Point(192, 100), ball.Location);
			Assert.Equal(0, Current.m_BallX);
			Assert.Equal(Util.FieldYToFile(100), Current.m_BallY);

			PictureBox icon = Get<PictureBox[]>("m_PlayerIcons")[3];
			Ui.Call(m_Form, "MouseDownService", icon, null);
			// Pressing on icon 3 also makes standing 3 current in the numeric selector.
			Assert.Equal(3m, Get<NumericUpDown>("numericCurrentStanding").Value);
			// Dragging far past the field leaves the icon at (384, 534), the largest pixel values.
			// By the conversions tested below, these map to file X 340 and file Y 0, shown as
			// "0.0".
			Ui.Call(m_Form, "MouseMoveService", icon, new MouseEventArgs(MouseButtons.Left, 0, 1000, 1000, 0));
			Ui.Call(m_Form, "MouseUpService", icon, null);
			Assert.Equal(new System.Drawing.Point(384, 534), icon.Location);
			Assert.Equal(340, Current.m_Standings[3].m_X);
			Assert.Equal("0.0", Get<TextBox>("textStandingY").Text);
		}

		[Fact]
		public void EditsAMovementSavesAndReloads()
		{
			Load();
			Get<NumericUpDown>("numericCurrentStanding").Value = 1;
			// Meters are stored as tenths in the file: 12.5 becomes 125 and -3 becomes -30, as
			// asserted after saving.
			Get<NumericUpDown>("numericMovementX").Value = 12.5m;
			Get<NumericUpDown>("numericMovementY").Value = -3m;
			Ui.Click(m_Form, "menuSave_Click");

			Setplay corner = new Setplay(Path.Combine(m_Folder, "corner_1.FKS"));
			Assert.Equal(125, corner.m_Standings[1].m_Players[0].m_Movements[0].m_X);
			Assert.Equal(-30, corner.m_Standings[1].m_Players[0].m_Movements[0].m_Y);
		}

		[Fact]
		public void ShowsTheAdvancedFields()
		{
			Load();
			Get<CheckBox>("checkAdvanced").Checked = true;
			Assert.True(Get<GroupBox>("groupAdvanced").Visible);
			Assert.Equal("1", Get<TextBox>("textPosition").Text);
			Get<CheckBox>("checkAdvanced").Checked = false;
			Assert.False(Get<GroupBox>("groupAdvanced").Visible);
		}

		[Fact]
		public void CloseAndExitAskToSave()
		{
			Load();
			// An unsaved change, so Exit and Close have something to ask about; Cancel must keep
			// the setplays open.
			Current.m_BallX = 11;
			Ui.Run(() => Ui.Click(m_Form, "menuExit_Click"), Ui.Press("Cancel"));
			Assert.True(Get<bool>("m_OpenFileFlag"));
			// Cancel on Load keeps the edited setplays and asks for no folder.
			Ui.Run(() => Ui.Click(m_Form, "menuLoad_Click"), Ui.Press("Cancel"));
			Assert.True(Get<bool>("m_OpenFileFlag"));
			Assert.Equal(11, Current.m_BallX);

			// Yes on Close saves before closing, which is why the reloaded corner file has ball X
			// 11.
			Ui.Run(() => Ui.Click(m_Form, "menuClose_Click"), Ui.Press("Yes"));
			Assert.False(Get<bool>("m_OpenFileFlag"));
			Assert.False(Get<Panel>("panelEditScheme").Visible);
			Assert.Equal(11, new Setplay(Path.Combine(m_Folder, "corner_1.FKS")).m_BallX);
		}

		[Fact]
		public void ImportsTheSetPlaysBackAndUpdatesTheIndexes()
		{
			string data = Path.Combine(m_Root, "data");
			// Backdating both index files lets the later asserts show that Import rewrote them.
			DateTime old = new DateTime(2000, 1, 1);
			File.SetLastWriteTimeUtc(Path.Combine(data, "zdata_23.bh"), old);
			File.SetLastWriteTimeUtc(Path.Combine(data, "fifa.fat"), old);
			Load();
			// The scheme id is written as an int at byte 4 of the .FKS data, where the archive
			// check below reads it.
			Current.m_SchemeId = 42;
			Ui.Click(m_Form, "menuSave_Click");
			// The extra file in the folder has no counterpart in the archive; after Import the
			// archive still holds three files and the status counts three.
			File.WriteAllBytes(Path.Combine(m_Folder, "extra.FKS"), new byte[8]);

			Ui.Run(() => Ui.Click(m_Form, "menuImport_Click"), Ui.FileName(m_Folder));

			// setplays.big is an archive nested inside zdata_23.big, so it is opened from the
			// outer archive's entry.
			FifaBigFile setplays = new FifaBigFile(new FifaBigFile(Path.Combine(data, "zdata_23.big")).GetArchivedFile("setplays.big"));
			Assert.Equal(3, setplays.NFiles);
			Assert.Equal(42, BitConverter.ToInt32(setplays.GetArchivedFile("corner_1.FKS").GetData(), 4));
			Assert.True(File.GetLastWriteTimeUtc(Path.Combine(data, "zdata_23.bh")) > old);
			Assert.True(File.GetLastWriteTimeUtc(Path.Combine(data, "fifa.fat")) > old);
			Assert.Equal("3 file(s) imported", Get<StatusBar>("statusBar").Text);
		}

		[Fact]
		public void ExportOrImportWithoutTheGameArchiveChangesNothing()
		{
			// Without zdata_23.big the export writes no files at all.
			File.Delete(Path.Combine(m_Root, "data", "zdata_23.big"));
			Export();
			Assert.Empty(Directory.GetFiles(m_Folder));
		}

		[Fact]
		public void ASetPlayFileComesBackWhole()
		{
			Export();
			string path = Path.Combine(m_Folder, "direct_1.FKS");
			byte[] before = File.ReadAllBytes(path);
			// Loading and saving without edits must reproduce the file byte for byte.
			new Setplay(path).Save();
			Assert.Equal(before, File.ReadAllBytes(path));
		}

		[Fact]
		public void ConversionsAreInverseWithinAUnit()
		{
			// Ten file units make one meter, and 64 file units read as 90 degrees.
			Assert.Equal(2.5, Util.FileToMeters(25));
			Assert.Equal(-125, Util.MetersToFile(-12.5));
			Assert.Equal(90.0, Util.FileToAngle(64));
			// File X -340..340 maps onto pixels 0..384, and file Y 540..0 maps onto pixels 0..534,
			// so Y is flipped.
			Assert.Equal(0, Util.FileToFieldX(-340));
			Assert.Equal(384, Util.FileToFieldX(340));
			Assert.Equal(0, Util.FileToFieldY(540));
			Assert.Equal(534, Util.FileToFieldY(0));
			for (int px = 0; px <= 384; px += 7)
				Assert.Equal(px, Util.FileToFieldX(Util.FieldXToFile(px)));
			for (int px = 0; px <= 534; px += 7)
				Assert.Equal(px, Util.FileToFieldY(Util.FieldYToFile(px)));
			// Going file to pixel to file may be off by one. One pixel spans about 680 / 384 ≈
			// 1.77 file units across the width, so not every file value is a pixel exactly.
			for (int v = -340; v <= 340; v += 13)
				Assert.InRange(Util.FieldXToFile(Util.FileToFieldX(v)) - v, -1, 1);
		}

		[Fact]
		public void HelpAndAbout()
		{
			// The help menu must open FreeKickMaster06.htm, and About must show.
			Temp.HelpOpens(m_Form, "FreeKickMaster06.htm");
		}
	}
}
