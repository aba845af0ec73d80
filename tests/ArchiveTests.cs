/*
 * Exercises the archive library from start to finish. Archives are built from small files in
 * temporary folders, then changed through imports, replacements, renames, deletes and compression
 * flags. Each one is saved and reopened from disk, so every assertion reads what was written
 * rather than what is held in memory. A nested archive is changed through its parent, and wildcard
 * masks are checked against names one case at a time.
 */
using System;
using System.IO;
using System.Text;
using FifaFileLibrary;
using Xunit;

namespace Tests
{
	public class ArchiveTests
	{
		/// <summary>
		/// Builds repetitive ASCII text: s followed by the digit i % 7, repeat times, so
		/// Text("third", 3) is "third0third1third2". The repetition is what lets the first entry
		/// compress below a quarter of its size.
		/// </summary>
		static byte[] Text(string s, int repeat)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < repeat; i++)
				b.Append(s).Append(i % 7);
			return Encoding.ASCII.GetBytes(b.ToString());
		}

		[Fact]
		public void AnArchiveKeepsItsChangesAcrossSaveAndReopen()
		{
			string dir = Temp.Folder();
			// A one-byte file opens as an archive with no entries.
			string path = Temp.File(dir, "a.big", new byte[1]);
			FifaBigFile big = new FifaBigFile(path);
			Assert.Equal(0, big.NFiles);

			byte[] one = Text("first entry ", 400), two = Text("second ", 50), three = Text("third", 3);
			// Import returns the new entry's index, and its second argument sets compression,
			// which the reopened first entry reports as IsToCompress.
			Assert.Equal(0, big.ImportNewFile(Temp.File(dir, "one.txt", one), true));
			Assert.Equal(1, big.ImportNewFile(Temp.File(dir, "two.txt", new byte[] { 1 }), false));
			big.ImportNewFile(Temp.File(dir, "gone.txt", three), false);
			// Replacing entry 1 swaps in the bytes of other.bin but keeps the entry's name, which
			// is why renamed.txt later exports as two.
			big.ImportReplacingFile(Temp.File(dir, "other.bin", two), 1);
			big.Rename("two.txt", "renamed.txt");
			big.Delete("gone.txt");
			big.Save();

			FifaBigFile reopened = new FifaBigFile(path);
			Assert.Equal(new[] { "one.txt", "renamed.txt" }, reopened.GetArchivedFileNames("*"));
			FifaFile first = reopened.Files[0];
			Assert.True(first.IsToCompress);
			Assert.True(first.CompressedSize < first.UncompressedSize / 4);
			Assert.Equal(one.Length, first.UncompressedSize);
			Assert.Equal(path, first.PhysicalName);
			Assert.Same(reopened, first.Archive);
			Assert.Equal(-1, reopened.GetArchivedFileIndex("gone.txt"));
			Assert.Null(reopened.GetArchivedFile("gone.txt"));

			string export = Temp.Folder();
			reopened.ExportFile("one.txt", export);
			reopened.ExportFile("renamed.txt", export);
			Assert.Equal(one, File.ReadAllBytes(Path.Combine(export, "one.txt")));
			Assert.Equal(two, File.ReadAllBytes(Path.Combine(export, "renamed.txt")));

			// Clearing the flag and saving stores the entry raw, so its stored size equals the
			// original length and the data still reads back unchanged.
			first.SetToCompress(false);
			reopened.Save();
			FifaFile expanded = new FifaBigFile(path).Files[0];
			Assert.False(expanded.IsToCompress);
			Assert.Equal(one.Length, expanded.CompressedSize);
			Assert.Equal(one, expanded.GetData());
		}

		[Fact]
		public void ANestedArchiveIsSavedThroughItsParent()
		{
			string dir = Temp.Folder();
			string outerPath = Temp.File(dir, "outer.big", new byte[1]);
			FifaBigFile inner = new FifaBigFile(Temp.File(dir, "inner.big", new byte[1]));
			inner.ImportNewFile(Temp.File(dir, "old.txt", Text("old", 10)), false);
			inner.Save();
			FifaBigFile outer = new FifaBigFile(outerPath);
			outer.ImportNewFile(Path.Combine(dir, "inner.big"), true);
			outer.ImportNewFile(Temp.File(dir, "beside.txt", Text("beside", 20)), false);
			outer.Save();

			outer = new FifaBigFile(outerPath);
			int index = outer.GetArchivedFileIndex("inner.big");
			FifaBigFile nested = new FifaBigFile(outer.Files[index]);
			// The nested archive takes its entry's slot in the parent's list and reports the outer
			// file as its physical name. Saving it is expected to rewrite that outer file, as the
			// reopen below checks, and to leave beside.txt intact.
			outer.Files[index] = nested;
			Assert.Equal(outerPath, nested.PhysicalName);
			nested.ImportNewFile(Temp.File(dir, "new.txt", Text("new", 30)), true);
			nested.Save();

			FifaBigFile again = new FifaBigFile(new FifaBigFile(outerPath).GetArchivedFile("inner.big"));
			Assert.Equal(new[] { "old.txt", "new.txt" }, again.GetArchivedFileNames("*.txt"));
			Assert.Equal(Text("new", 30), again.Files[1].GetData());
			Assert.Equal(Text("beside", 20), new FifaBigFile(outerPath).GetArchivedFile("beside.txt").GetData());
		}

		[Theory]
		[InlineData("*.big", "data.BIG", true)]
		[InlineData("*.big", "data.bh", false)]
		[InlineData("tr??.fsh", "tr12.fsh", true)]
		[InlineData("tr??.fsh", "tr123.fsh", false)]
		[InlineData("*a*b", "xxaYYb", true)]
		[InlineData("*a*b", "xxaYYbc", false)]
		[InlineData("*", "", true)]
		[InlineData("?", "", false)]
		public void WildcardsMatchAsMasksDo(string mask, string name, bool matches)
		{
			// Matching ignores case (data.BIG fits *.big), ? takes exactly one character, and the
			// whole name must fit, so tr123.fsh and xxaYYbc fail. A lone * fits even an empty
			// name.
			Assert.Equal(matches, FifaUtil.CompareWildcardString(mask, name));
		}
	}
}
