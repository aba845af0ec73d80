using System;
using System.IO;

namespace FifaFileLibrary
{
	/// <summary>
	/// One entry of an archive, or a file on disk taken as one. Its bytes are kept as stored (RefPack
	/// compressed when flagged so) and expanded when read.
	/// </summary>
	public class FifaFile
	{
		protected string m_Name;
		protected string m_PhysicalName;
		protected FifaBigFile m_Archive;
		protected bool m_IsToCompress;
		protected int m_StartPosition;
		/// <summary>The bytes as the archive stores them; null when they must be made again from m_Data.</summary>
		protected byte[] m_Stored;
		/// <summary>The plain bytes; null until read.</summary>
		protected byte[] m_Data;

		protected FifaFile()
		{
		}

		/// <summary>A file on disk taken as an entry.</summary>
		public FifaFile(string diskPath, bool isToCompress)
		{
			m_Name = Path.GetFileName(diskPath);
			m_PhysicalName = diskPath;
			m_Data = File.ReadAllBytes(diskPath);
			m_IsToCompress = isToCompress;
		}

		/// <summary>An archived entry, with its bytes as stored.</summary>
		internal FifaFile(FifaBigFile archive, string name, int startPosition, byte[] stored)
		{
			m_Archive = archive;
			m_Name = name;
			m_StartPosition = startPosition;
			m_Stored = stored;
			m_IsToCompress = RefPack.IsCompressed(stored);
		}

		public string Name
		{
			get { return m_Name; }
		}

		/// <summary>The disk path of the archive on disk that holds this entry, or of the file itself.</summary>
		public string PhysicalName
		{
			get { return m_Archive != null ? m_Archive.PhysicalName : m_PhysicalName; }
		}

		public FifaBigFile Archive
		{
			get { return m_Archive; }
		}

		public int StartPosition
		{
			get { return m_StartPosition; }
			set { m_StartPosition = value; }
		}

		public int CompressedSize
		{
			get { return GetStored().Length; }
		}

		public int UncompressedSize
		{
			get
			{
				if (m_Data == null && RefPack.IsCompressed(m_Stored))
					return RefPack.UncompressedSize(m_Stored);
				return GetData().Length;
			}
		}

		public bool IsToCompress
		{
			get { return m_IsToCompress; }
		}

		/// <summary>Compresses or expands the entry at the archive's next Save.</summary>
		public void SetToCompress(bool isToCompress)
		{
			if (isToCompress == m_IsToCompress)
				return;
			GetData();
			m_IsToCompress = isToCompress;
			m_Stored = null;
		}

		public void Rename(string name)
		{
			m_Name = name;
		}

		/// <summary>The entry's plain bytes.</summary>
		public virtual byte[] GetData()
		{
			if (m_Data == null)
				m_Data = RefPack.IsCompressed(m_Stored) ? RefPack.Decompress(m_Stored) : m_Stored;
			return m_Data;
		}

		/// <summary>Replaces the entry's bytes; the archive's Save stores them.</summary>
		public void SetData(byte[] data)
		{
			m_Data = data;
			m_Stored = null;
		}

		/// <summary>The bytes as the archive stores them, compressed when the entry is flagged so.</summary>
		internal virtual byte[] GetStored()
		{
			if (m_Stored == null)
				m_Stored = m_IsToCompress ? RefPack.Compress(GetData()) : GetData();
			return m_Stored;
		}
	}
}
