using System;
using System.IO;
using System.Text;

namespace FifaFileLibrary
{
	/// <summary>
	/// An archive (.big, .viv), read whole into memory. Layout, numbers big-endian unless noted:
	/// "BIGF" | total size (int32, little-endian) | entry count | header size (= offset of the first data)
	/// then per entry: data offset | stored size | name (Latin-1, zero-terminated)
	/// then the entries' data in the same order. An entry's data is RefPack-compressed when it starts
	/// with a RefPack header. A file shorter than the 16-byte header is an empty archive.
	/// </summary>
	public class FifaBigFile : FifaFile
	{
		static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
		FifaFile[] m_Files = new FifaFile[0];

		/// <summary>Opens the archive at this disk path.</summary>
		public FifaBigFile(string path)
		{
			m_Name = Path.GetFileName(path);
			m_PhysicalName = path;
			Load(File.ReadAllBytes(path));
		}

		/// <summary>Opens an archive nested in another; its Save writes it back into its parent.</summary>
		public FifaBigFile(FifaFile entry)
		{
			m_Name = entry.Name;
			m_Archive = entry.Archive;
			m_StartPosition = entry.StartPosition;
			m_IsToCompress = entry.IsToCompress;
			Load(entry.GetData());
		}

		void Load(byte[] bytes)
		{
			if (bytes.Length < 16)
				return;
			int count = ReadInt32(bytes, 8);
			m_Files = new FifaFile[count];
			int pos = 16;
			for (int i = 0; i < count; i++)
			{
				int offset = ReadInt32(bytes, pos);
				int size = ReadInt32(bytes, pos + 4);
				int end = Array.IndexOf(bytes, (byte)0, pos + 8);
				string name = Latin1.GetString(bytes, pos + 8, end - pos - 8);
				pos = end + 1;
				byte[] stored = new byte[size];
				Array.Copy(bytes, offset, stored, 0, size);
				m_Files[i] = new FifaFile(this, name, offset, stored);
			}
		}

		static int ReadInt32(byte[] bytes, int pos)
		{
			return (bytes[pos] << 24) | (bytes[pos + 1] << 16) | (bytes[pos + 2] << 8) | bytes[pos + 3];
		}

		static void WriteInt32(BinaryWriter writer, int value)
		{
			writer.Write(new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
		}

		/// <summary>The live table of entries.</summary>
		public FifaFile[] Files
		{
			get { return m_Files; }
		}

		public int NFiles
		{
			get { return m_Files.Length; }
		}

		/// <summary>The entries whose names match the wildcard; never null.</summary>
		public FifaFile[] GetArchivedFiles(string wildcard)
		{
			System.Collections.ArrayList found = new System.Collections.ArrayList();
			foreach (FifaFile f in m_Files)
				if (FifaUtil.CompareWildcardString(wildcard, f.Name))
					found.Add(f);
			return (FifaFile[])found.ToArray(typeof(FifaFile));
		}

		public string[] GetArchivedFileNames(string wildcard)
		{
			FifaFile[] files = GetArchivedFiles(wildcard);
			string[] names = new string[files.Length];
			for (int i = 0; i < files.Length; i++)
				names[i] = files[i].Name;
			return names;
		}

		public FifaFile GetArchivedFile(string name)
		{
			int index = GetArchivedFileIndex(name);
			return index < 0 ? null : m_Files[index];
		}

		public int GetArchivedFileIndex(string name)
		{
			for (int i = 0; i < m_Files.Length; i++)
				if (String.Compare(m_Files[i].Name, name, true) == 0)
					return i;
			return -1;
		}

		/// <summary>Writes the entry, expanded, as folder\entryName, overwriting.</summary>
		public void ExportFile(string entryName, string folder)
		{
			FifaFile f = GetArchivedFile(entryName);
			if (f != null)
				File.WriteAllBytes(Path.Combine(folder, entryName), f.GetData());
		}

		/// <summary>Replaces the data of the entry at index by the disk file's; its name and compression stay.</summary>
		public void ImportReplacingFile(string diskPath, int index)
		{
			FifaFile old = m_Files[index];
			m_Files[index] = new FifaFile(this, old.Name, old.StartPosition, null);
			m_Files[index].SetToCompress(old.IsToCompress);
			m_Files[index].SetData(File.ReadAllBytes(diskPath));
		}

		/// <summary>Appends the disk file under its own name and returns its index.</summary>
		public int ImportNewFile(string diskPath, bool isToCompress)
		{
			FifaFile f = new FifaFile(this, Path.GetFileName(diskPath), 0, null);
			f.SetToCompress(isToCompress);
			f.SetData(File.ReadAllBytes(diskPath));
			FifaFile[] files = new FifaFile[m_Files.Length + 1];
			m_Files.CopyTo(files, 0);
			files[m_Files.Length] = f;
			m_Files = files;
			return m_Files.Length - 1;
		}

		public void Delete(int index)
		{
			FifaFile[] files = new FifaFile[m_Files.Length - 1];
			Array.Copy(m_Files, 0, files, 0, index);
			Array.Copy(m_Files, index + 1, files, index, files.Length - index);
			m_Files = files;
		}

		public void Delete(string name)
		{
			int index = GetArchivedFileIndex(name);
			if (index >= 0)
				Delete(index);
		}

		public void Rename(string oldName, string newName)
		{
			FifaFile f = GetArchivedFile(oldName);
			if (f != null)
				f.Rename(newName);
		}

		/// <summary>
		/// Makes the stored hash of an FSH texture current with its data. An FSH texture starts with
		/// "SHPI" | total size | image count (int32, little-endian) | hash: the 4 bytes at offset 12 hold
		/// the hash (see BhFile.Hash) of the bytes after them. Other entries stay as they are.
		/// </summary>
		public void HashReplacingFile(int index)
		{
			byte[] data = m_Files[index].GetData();
			if (data.Length < 16 || Encoding.ASCII.GetString(data, 0, 4) != "SHPI")
				return;
			byte[] hashed = (byte[])data.Clone();
			BitConverter.GetBytes(BhFile.Hash(data, 16)).CopyTo(hashed, 12);
			m_Files[index].SetData(hashed);
		}

		/// <summary>Writes the archive to its disk file, or into its parent, which is then saved.</summary>
		public void Save()
		{
			if (m_Archive == null)
			{
				File.WriteAllBytes(m_PhysicalName, Serialize());
				return;
			}
			int index = m_Archive.GetArchivedFileIndex(m_Name);
			if (index >= 0)
				m_Archive.Files[index] = this;
			m_Archive.Save();
		}

		/// <summary>The archive's bytes, which also sets each entry's StartPosition.</summary>
		byte[] Serialize()
		{
			byte[][] stored = new byte[m_Files.Length][];
			int headerSize = 16;
			for (int i = 0; i < m_Files.Length; i++)
			{
				stored[i] = m_Files[i].GetStored();
				headerSize += 9 + Latin1.GetByteCount(m_Files[i].Name);
			}
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(Encoding.ASCII.GetBytes("BIGF"));
			writer.Write(0);
			WriteInt32(writer, m_Files.Length);
			WriteInt32(writer, headerSize);
			int offset = headerSize;
			for (int i = 0; i < m_Files.Length; i++)
			{
				m_Files[i].StartPosition = offset;
				WriteInt32(writer, offset);
				WriteInt32(writer, stored[i].Length);
				writer.Write(Latin1.GetBytes(m_Files[i].Name));
				writer.Write((byte)0);
				offset += stored[i].Length;
			}
			foreach (byte[] data in stored)
				writer.Write(data);
			writer.Seek(4, SeekOrigin.Begin);
			writer.Write((int)stream.Length);
			return stream.ToArray();
		}

		/// <summary>A nested archive's plain bytes are its current content.</summary>
		public override byte[] GetData()
		{
			return Serialize();
		}

		internal override byte[] GetStored()
		{
			byte[] data = Serialize();
			return m_IsToCompress ? RefPack.Compress(data) : data;
		}
	}
}
