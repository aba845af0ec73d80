using System;
using System.Collections;
using System.IO;

using FifaFileLibrary;

namespace SoundMaster
{
	/// <summary>
	/// A commentary header (.hdr), the index of the samples of the .dat of the same name. Layout,
	/// int32 little-endian: the player id (0 when the speech is not a player's), the number of
	/// samples, then for each sample its offset in the .dat and its size.
	/// </summary>
	public class CommentaryHeader
	{
		/// <summary>
		/// the .hdr file
		/// </summary>
		private FifaFile m_HdrFile;
		private int m_PlayerId;
		private int[] m_Offset;
		private int[] m_Size;
		/// <summary>
		/// the player's name; "" when the player is not in the database
		/// </summary>
		private string m_PlayerName = "";

		/// <summary>
		/// Read a header
		/// </summary>
		/// <param name="hdr">The .hdr, archived or on disk</param>
		public CommentaryHeader(FifaFile hdr)
		{
			m_HdrFile = hdr;
			BinaryReader r = new BinaryReader(new MemoryStream(hdr.GetData()));
			m_PlayerId = r.ReadInt32();
			int n = r.ReadInt32();
			m_Offset = new int[n];
			m_Size = new int[n];
			for(int i=0; i<n; i++)
			{
				m_Offset[i] = r.ReadInt32();
				m_Size[i] = r.ReadInt32();
			}
		}

		/// <summary>
		/// The base name, e.g. pn123
		/// </summary>
		public string Name
		{
			get{return Path.GetFileNameWithoutExtension(m_HdrFile.Name);}
		}

		public string HdrFileName
		{
			get{return Name + ".hdr";}
		}

		public string DatFileName
		{
			get{return Name + ".dat";}
		}

		/// <summary>
		/// True for a player's speech: names, abbreviations, ... and biographies
		/// </summary>
		public bool IsPlayer
		{
			get
			{
				string str = Name;
				return str.StartsWith("pn") || str.StartsWith("ab") || str.StartsWith("sb") || str.StartsWith("tp") || str.StartsWith("bio");
			}
		}

		public string PlayerName
		{
			get{return m_PlayerName;}
			set{m_PlayerName = value;}
		}

		/// <summary>
		/// The player id written in the header
		/// </summary>
		public int PlayerId
		{
			set{m_PlayerId = value;}
		}

		public int NSamples
		{
			get{return m_Offset.Length;}
		}

		/// <summary>
		/// Recompute the offsets and sizes of the samples from the sounds of the .dat
		/// </summary>
		/// <param name="sounds">The sounds, in .dat order</param>
		public void Rebuild(SoundCollection sounds)
		{
			m_Offset = new int[sounds.Count];
			m_Size = new int[sounds.Count];
			int offset = 0;
			for(int i=0; i<sounds.Count; i++)
			{
				m_Offset[i] = offset;
				m_Size[i] = ((Sound)sounds[i]).Size;
				offset += m_Size[i];
			}
		}

		/// <summary>
		/// The header's bytes
		/// </summary>
		private byte[] ToBytes()
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter w = new BinaryWriter(stream);
			w.Write(m_PlayerId);
			w.Write(m_Offset.Length);
			for(int i=0; i<m_Offset.Length; i++)
			{
				w.Write(m_Offset[i]);
				w.Write(m_Size[i]);
			}
			return stream.ToArray();
		}

		/// <summary>
		/// Write the header back into its .hdr; its archive is saved by the caller
		/// </summary>
		public void Save()
		{
			m_HdrFile.SetData(ToBytes());
		}

		/// <summary>
		/// Write the header as a .hdr file on disk
		/// </summary>
		/// <param name="diskPath">The file's path</param>
		public void Save(string diskPath)
		{
			File.WriteAllBytes(diskPath, ToBytes());
		}

		/// <summary>
		/// The number part of a speech file name
		/// </summary>
		/// <param name="n">A player id</param>
		/// <returns>The id as text</returns>
		public static string IntToFileName(int n)
		{
			return n.ToString();
		}

		/// <summary>
		/// The text of the speech list: the name, and the player's when known
		/// </summary>
		public override string ToString()
		{
			if(m_PlayerName == "")
			{
				return Name;
			}
			return Name + " - " + m_PlayerName;
		}
	}

	/// <summary>
	/// The commentary headers of a language: one for each .hdr in its hdr archive
	/// </summary>
	public class CommentaryHeaders : ArrayList
	{
		/// <summary>
		/// Read the headers
		/// </summary>
		/// <param name="hdrBig">The hdr archive</param>
		public CommentaryHeaders(FifaBigFile hdrBig)
		{
			foreach (FifaFile f in hdrBig.GetArchivedFiles("*.hdr"))
			{
				Add(new CommentaryHeader(f));
			}
		}

		/// <summary>
		/// Write every header back into its .hdr; the archive is saved by the caller
		/// </summary>
		public void Save()
		{
			foreach (CommentaryHeader h in this)
			{
				h.Save();
			}
		}
	}
}
