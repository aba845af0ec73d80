using System;
using System.IO;
using System.Text;

namespace FifaFileLibrary
{
	/// <summary>
	/// The index of one archive on disk, written beside it with the extension .bh. Layout, little-endian:
	/// "BHF1" | entry count | per entry, in archive order: name hash (see NameHash) | data offset | stored size.
	/// A nested archive is indexed through the archive on disk that holds it.
	/// </summary>
	public class BhFile
	{
		string m_Path;
		int[][] m_Records;

		/// <summary>Indexes the archive on disk that is, or holds, the given archive, as last saved.</summary>
		public BhFile(FifaBigFile big, bool isSaved)
		{
			m_Path = Path.ChangeExtension(big.PhysicalName, ".bh");
			m_Records = Records(OnDisk(big));
		}

		/// <summary>The outermost archive, the one that is a file on disk.</summary>
		internal static FifaBigFile OnDisk(FifaBigFile big)
		{
			while (big.Archive != null)
				big = big.Archive;
			return big;
		}

		/// <summary>Each entry's name hash, offset and stored size.</summary>
		internal static int[][] Records(FifaBigFile big)
		{
			int[][] records = new int[big.NFiles][];
			for (int i = 0; i < big.NFiles; i++)
			{
				FifaFile f = big.Files[i];
				records[i] = new int[] { NameHash(f.Name), f.StartPosition, f.CompressedSize };
			}
			return records;
		}

		/// <summary>The hash (see Hash) of the lower-cased name.</summary>
		internal static int NameHash(string name)
		{
			return Hash(Encoding.ASCII.GetBytes(name.ToLowerInvariant()), 0);
		}

		/// <summary>The 32-bit FNV-1a hash of the bytes from start on.</summary>
		internal static int Hash(byte[] data, int start)
		{
			uint hash = 2166136261;
			for (int i = start; i < data.Length; i++)
				hash = (hash ^ data[i]) * 16777619;
			return (int)hash;
		}

		internal static void WriteRecords(BinaryWriter writer, int[][] records)
		{
			writer.Write(records.Length);
			foreach (int[] r in records)
				foreach (int value in r)
					writer.Write(value);
		}

		public void Save()
		{
			using (BinaryWriter writer = new BinaryWriter(File.Create(m_Path)))
			{
				writer.Write(Encoding.ASCII.GetBytes("BHF1"));
				WriteRecords(writer, m_Records);
			}
		}
	}
}
