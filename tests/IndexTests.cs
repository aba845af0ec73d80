/*
 * Tests the fifa.fat and .bh index files built over .big archives in temporary folders. Archive
 * makes a .big holding small ASCII entries. Record finds an archive's record in raw fat bytes by
 * its name and returns the size, the entry count and 12 bytes per entry. The tests cover
 * regenerating the whole index with a nested and a subfolder archive, updating one archive's
 * record, a .bh for an archive that holds a nested one, and hashing an FSH entry.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using FifaFileLibrary;
using Xunit;

namespace Tests
{
	public class IndexTests
	{
		static string Archive(string folder, string name, params string[] entries)
		{
			// The archive starts as a one-byte file, and each entry's content is "data of " plus
			// its name.
			string path = Temp.File(folder, name, new byte[1]);
			FifaBigFile big = new FifaBigFile(path);
			foreach (string entry in entries)
				big.ImportNewFile(Temp.File(Temp.Folder(), entry, Encoding.ASCII.GetBytes("data of " + entry)), false);
			big.Save();
			return path;
		}

		static byte[] Record(byte[] fat, string archiveName)
		{
			// Takes the first place the name's bytes occur and asserts it was found.
			int at = IndexOf(fat, Encoding.ASCII.GetBytes(archiveName));
			Assert.True(at >= 0, archiveName + " not in the index");
			int size = BitConverter.ToInt32(fat, at + archiveName.Length);
			int count = BitConverter.ToInt32(fat, at + archiveName.Length + 4);
			// The record follows the name: an int size, an int count, then count entries of 12
			// bytes. A count of 2 gives 8 + 24 = 32 bytes.
			byte[] record = new byte[8 + 12 * count];
			Array.Copy(fat, at + archiveName.Length, record, 0, record.Length);
			return record;
		}

		static int IndexOf(byte[] data, byte[] part)
		{
			// Compares the part at every offset in turn and returns -1 when it never matches.
			for (int i = 0; i + part.Length <= data.Length; i++)
				if (data.Skip(i).Take(part.Length).SequenceEqual(part))
					return i;
			return -1;
		}

		[Fact]
		public void RegenerateIndexesEveryArchiveWithANestedOne()
		{
			string data = Temp.Folder();
			string inner = Archive(Temp.Folder(), "inner.big", "x.txt", "y.txt");
			string outer = Archive(data, "outer.big", "a.txt");
			FifaBigFile big = new FifaBigFile(outer);
			big.ImportNewFile(inner, true);
			big.Save();
			Directory.CreateDirectory(Path.Combine(data, "audio"));
			Archive(Path.Combine(data, "audio"), "sounds.big", "s1.asf", "s2.asf", "s3.asf");

			new FatFile(Path.Combine(data, "fifa.fat")).RegenerateAndSave();

			byte[] fat = File.ReadAllBytes(Path.Combine(data, "fifa.fat"));
			// Only outer.big and audio\sounds.big lie under the data folder; inner.big was built
			// elsewhere and exists only nested in outer.big.
			Assert.Equal(2, BitConverter.ToInt32(fat, 4));
			Assert.Equal(new FileInfo(outer).Length, BitConverter.ToInt32(Record(fat, "outer.big"), 0));
			// outer.big has two entries, a.txt and the nested inner.big.
			Assert.Equal(2, BitConverter.ToInt32(Record(fat, "outer.big"), 4));
			// An archive in a subfolder is recorded under its relative path with a backslash.
			Assert.Equal(3, BitConverter.ToInt32(Record(fat, "audio\\sounds.big"), 4));
			Assert.True(File.Exists(Path.Combine(data, "outer.bh")));
			Assert.True(File.Exists(Path.Combine(data, "audio", "sounds.bh")));
		}

		[Fact]
		public void UpdateBigChangesOnlyThatArchivesRecord()
		{
			string data = Temp.Folder();
			string first = Archive(data, "first.big", "a.txt");
			Archive(data, "second.big", "b.txt", "c.txt");
			FatFile fat = new FatFile(Path.Combine(data, "fifa.fat"));
			fat.RegenerateAndSave();
			byte[] before = File.ReadAllBytes(Path.Combine(data, "fifa.fat"));

			FifaBigFile big = new FifaBigFile(first);
			big.ImportNewFile(Temp.File(Temp.Folder(), "new.txt", new byte[300]), false);
			big.Save();
			fat = new FatFile(Path.Combine(data, "fifa.fat"));
			fat.UpdateBig(big);
			fat.Save();

			byte[] after = File.ReadAllBytes(Path.Combine(data, "fifa.fat"));
			// The untouched archive's record is byte-equal before and after UpdateBig.
			Assert.Equal(Record(before, "second.big"), Record(after, "second.big"));
			byte[] record = Record(after, "first.big");
			Assert.Equal(new FileInfo(first).Length, BitConverter.ToInt32(record, 0));
			Assert.Equal(2, BitConverter.ToInt32(record, 4));
			// Entry 1 starts at 8 + 12; its third int, at +8, is the 300-byte size of the new
			// file.
			Assert.Equal(300, BitConverter.ToInt32(record, 8 + 12 + 8));
		}

		[Fact]
		public void ABhIndexesTheArchiveOnDiskThatHoldsANestedOne()
		{
			string folder = Temp.Folder();
			string outer = Archive(folder, "outer.big", "a.txt");
			FifaBigFile big = new FifaBigFile(outer);
			big.ImportNewFile(Archive(Temp.Folder(), "inner.big", "x.txt"), false);
			big.Save();
			big = new FifaBigFile(outer);
			// The nested archive is put back into the outer one's file list, so saving it and
			// building its .bh go through the outer archive.
			FifaBigFile nested = new FifaBigFile(big.Files[1]);
			big.Files[1] = nested;
			nested.ImportNewFile(Temp.File(folder, "z.txt", new byte[50]), false);
			nested.Save();

			// The .bh is written next to the outer archive as outer.bh, and its entries come from
			// outer.big as it is now on disk.
			new BhFile(nested, true).Save();

			byte[] bh = File.ReadAllBytes(Path.Combine(folder, "outer.bh"));
			FifaBigFile onDisk = new FifaBigFile(outer);
			Assert.Equal("BHF1", Encoding.ASCII.GetString(bh, 0, 4));
			Assert.Equal(2, BitConverter.ToInt32(bh, 4));
			// Header "BHF1" and count at 4, then 12-byte entries from 8; entry 1's ints at +4 and
			// +8 must match the nested entry's start and compressed size on disk.
			Assert.Equal(onDisk.Files[1].StartPosition, BitConverter.ToInt32(bh, 8 + 12 + 4));
			Assert.Equal(onDisk.Files[1].CompressedSize, BitConverter.ToInt32(bh, 8 + 12 + 8));
			// The first ints of entries 0 and 1 differ.
			Assert.NotEqual(BitConverter.ToInt32(bh, 8), BitConverter.ToInt32(bh, 8 + 12));
		}

		[Fact]
		public void HashingChangesAnFshAndLeavesOtherEntries()
		{
			string folder = Temp.Folder();
			// A minimal FSH: "SHPI" at the start and one changed byte at 40, so a later edit of
			// that byte changes the content.
			byte[] fsh = new byte[64];
			Encoding.ASCII.GetBytes("SHPI").CopyTo(fsh, 0);
			fsh[40] = 7;
			string path = Archive(folder, "tex.big");
			FifaBigFile big = new FifaBigFile(path);
			big.ImportNewFile(Temp.File(folder, "t.fsh", fsh), true);
			big.ImportNewFile(Temp.File(folder, "t.o", new byte[64]), false);

			big.HashReplacingFile(0);
			big.HashReplacingFile(1);
			big.Save();

			big = new FifaBigFile(path);
			byte[] hashed = big.Files[0].GetData();
			// Hashing sets the int at 12 and leaves every byte from 16 on unchanged.
			Assert.NotEqual(0, BitConverter.ToInt32(hashed, 12));
			Assert.Equal(fsh.Skip(16), hashed.Skip(16));
			// The non-FSH entry is still all zeros after HashReplacingFile.
			Assert.Equal(new byte[64], big.Files[1].GetData());
			fsh[40] = 8;
			big.ImportReplacingFile(Temp.File(folder, "t.fsh", fsh), 0);
			big.HashReplacingFile(0);
			// Changing byte 40 from 7 to 8 and hashing again must give a different value at 12.
			Assert.NotEqual(BitConverter.ToInt32(hashed, 12), BitConverter.ToInt32(big.Files[0].GetData(), 12));
		}
	}
}
