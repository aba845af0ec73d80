/*
 * Tests the kit converter form with generated bitmaps. A 512x1024 bitmap is painted red inside one
 * region of the 05 layout and blue elsewhere. It is loaded, converted to the 06 layout and saved,
 * and the red must now cover the same region's 06 rectangle. A bitmap of another size is refused
 * and leaves the earlier kit in place.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using KitConverter526;
using Xunit;

namespace Tests
{
	public class KitConverterTests
	{
		/// <summary>
		/// Writes a uniquely named BMP into the temp folder, with paint called once for every
		/// pixel.
		/// </summary>
		static string Bmp(int width, int height, Func<int, int, Color> paint)
		{
			string path = Path.Combine(Path.GetTempPath(), "kit" + Guid.NewGuid().ToString("N") + ".bmp");
			using (Bitmap b = new Bitmap(width, height))
			{
				for (int x = 0; x < width; x++)
					for (int y = 0; y < height; y++)
						b.SetPixel(x, y, paint(x, y));
				b.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
			}
			return path;
		}

		static Rectangle Region(FormKM526 form, string region, string kit)
		{
			// EKit is a private nested enum, so the kit name is parsed into it by reflection
			// before the named region method is called.
			Type ekit = typeof(FormKM526).GetNestedType("EKit", System.Reflection.BindingFlags.NonPublic);
			return (Rectangle)Ui.Call(form, region, Enum.Parse(ekit, kit));
		}

		[Fact]
		public void ConvertsA2005KitTo06AndSavesIt()
		{
			FormKM526 form = new FormKM526();
			Rectangle front05 = Region(form, "FronteMaglia", "FIFA05_2GK");
			string src = Bmp(512, 1024, (x, y) => front05.Contains(x, y) ? Color.Red : Color.Blue);
			string saved = Path.ChangeExtension(src, ".out.bmp");

			Ui.Run(() => Ui.Click(form, "buttonLoad_Click"), Ui.FileName(src));
			// Loading a 512x1024 bitmap selects the matching size option and keeps checkFM06
			// hidden.
			Assert.True(Ui.Get<RadioButton>(form, "radio512x1024").Checked);
			Assert.False(Ui.Get<CheckBox>(form, "checkFM06").Visible);
			Ui.Get<RadioButton>(form, "radiog2k").Checked = true;
			Ui.Click(form, "buttonConvert_Click");
			Ui.Run(() => Ui.Click(form, "buttonSave_Click"), Ui.FileName(saved));

			Rectangle front06 = Region(form, "FronteMaglia", "FIFA06_2GK");
			using (Bitmap output = new Bitmap(saved))
			{
				// The converted kit is 768 wide. The middle of the 06 front region is red, and the
				// pixel just left of its bottom-left corner is blue.
				Assert.Equal(768, output.Width);
				Assert.Equal(Color.Red.ToArgb(), output.GetPixel(front06.X + front06.Width / 2, front06.Y + front06.Height / 2).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), output.GetPixel(front06.X - 1, front06.Y + front06.Height - 1).ToArgb());
			}
		}

		[Fact]
		public void RefusesABitmapOfAnotherSize()
		{
			FormKM526 form = new FormKM526();
			// 300x300 matches no kit size, so Convert stays off and no preview is set.
			string other = Bmp(300, 300, (x, y) => Color.Red);
			Ui.Run(() => Ui.Click(form, "buttonLoad_Click"), Ui.FileName(other));
			Assert.False(Ui.Get<Button>(form, "buttonConvert").Enabled);
			Assert.Null(Ui.Get<PictureBox>(form, "picture05").Image);

			// A refused bitmap leaves the kit loaded before it to convert.
			Ui.Run(() => Ui.Click(form, "buttonLoad_Click"), Ui.FileName(Bmp(256, 512, (x, y) => Color.Blue)));
			Ui.Run(() => Ui.Click(form, "buttonLoad_Click"), Ui.FileName(other));
			Ui.Click(form, "buttonConvert_Click");
			// The 256x512 blue kit loaded before the refused file is what gets converted.
			Assert.Equal(Color.Blue.ToArgb(), Ui.Get<Bitmap>(form, "m_OutputBitmap").GetPixel(300, 100).ToArgb());
		}
	}
}
