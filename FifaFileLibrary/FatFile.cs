using System;
using System.Collections;
using System.IO;
using System.Text;

namespace FifaFileLibrary
{
	/// <summary>
	/// The index of the archives of a data folder (fifa.fat). Layout, little-endian:
	/// "FAT1" | archive count | per archive: name length | name (path under the index's folder, with
	/// backslashes, Latin-1) | archive size | the archive's records as in its .bh (count, then hash,
	/// offset and stored size of each entry).
	/// </summary>
	public class FatFile
	{
		static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
		string m_Path;
		string m_Folder;
		/// <summary>Per archive, in the same order: its name, its size and its entries' records.</summary>
		ArrayList m_Names = new ArrayList();
		ArrayList m_Sizes = new ArrayList();
		ArrayList m_Records = new ArrayList();

		public FatFile(string fatPath)
		{
			m_Path = Path.GetFullPath(fatPath.Replace('\\', '/'));
			m_Folder = Path.GetDirectoryName(m_Path);
			if (!File.Exists(m_Path))
				return;
			using (BinaryReader reader = new BinaryReader(File.OpenRead(m_Path)))
			{
				if (reader.BaseStream.Length < 8)
					return;
				reader.ReadBytes(4);
				int count = reader.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					m_Names.Add(Latin1.GetString(reader.ReadBytes(reader.ReadInt32())));
					m_Sizes.Add(reader.ReadInt32());
					int[][] records = new int[reader.ReadInt32()][];
					for (int j = 0; j < records.Length; j++)
						records[j] = new int[] { reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32() };
					m_Records.Add(records);
				}
			}
		}

		/// <summary>Refreshes the record of the archive on disk that is, or holds, this archive; adds it when absent.</summary>
		public void UpdateBig(FifaBigFile big)
		{
			string path = Path.GetFullPath(big.PhysicalName.Replace('\\', '/'));
			string folder = m_Folder + Path.DirectorySeparatorChar;
			string name = path.StartsWith(folder, StringComparison.OrdinalIgnoreCase) ? path.Substring(folder.Length) : Path.GetFileName(path);
			name = name.Replace(Path.DirectorySeparatorChar, '\\');
			int index = -1;
			for (int i = 0; i < m_Names.Count; i++)
				if (String.Compare((string)m_Names[i], name, true) == 0)
					index = i;
			if (index < 0)
			{
				m_Names.Add(name);
				m_Sizes.Add(0);
				m_Records.Add(null);
				index = m_Names.Count - 1;
			}
			m_Sizes[index] = (int)new FileInfo(path).Length;
			m_Records[index] = BhFile.Records(BhFile.OnDisk(big));
		}

		public void Save()
		{
			using (BinaryWriter writer = new BinaryWriter(File.Create(m_Path)))
			{
				writer.Write(Encoding.ASCII.GetBytes("FAT1"));
				writer.Write(m_Names.Count);
				for (int i = 0; i < m_Names.Count; i++)
				{
					byte[] name = Latin1.GetBytes((string)m_Names[i]);
					writer.Write(name.Length);
					writer.Write(name);
					writer.Write((int)m_Sizes[i]);
					BhFile.WriteRecords(writer, (int[][])m_Records[i]);
				}
			}
		}

		/// <summary>Rebuilds the index, and every archive's .bh, from the .big files under the index's folder.</summary>
		public void RegenerateAndSave()
		{
			m_Names.Clear();
			m_Sizes.Clear();
			m_Records.Clear();
			string[] paths = Directory.GetFiles(m_Folder, "*.big", SearchOption.AllDirectories);
			Array.Sort(paths, StringComparer.OrdinalIgnoreCase);
			foreach (string path in paths)
			{
				FifaBigFile big = new FifaBigFile(path);
				new BhFile(big, true).Save();
				UpdateBig(big);
			}
			Save();
		}
	}
}
