using System;
using System.Collections;
using System.IO;
using System.Text;

using FifaFileLibrary;

namespace SoundMaster
{
	/// <summary>
	/// A reference to a chant: which chant (the base name of an .asf in chants.big) is played for
	/// which team, region, player or league, and on which event
	/// </summary>
	public class ChantHeader
	{
		/// <summary>
		/// size of one reference in chants.bin
		/// </summary>
		public const int Size = 24;

		private string m_Name = "";
		private int m_ChantType = 1;
		private int m_Id = 0;
		private int m_Event = 0;

		/// <summary>
		/// A new reference, a team chant with no name
		/// </summary>
		public ChantHeader()
		{
		}

		/// <summary>
		/// A copy of a reference
		/// </summary>
		/// <param name="h">The reference to copy</param>
		public ChantHeader(ChantHeader h)
		{
			m_Name = h.Name;
			m_ChantType = h.ChantType;
			m_Id = h.Id;
			m_Event = h.Event;
		}

		/// <summary>
		/// Read a reference from chants.bin
		/// </summary>
		/// <param name="r">The reader, placed on the reference</param>
		public ChantHeader(BinaryReader r)
		{
			m_Name = Encoding.ASCII.GetString(r.ReadBytes(12)).TrimEnd('\0');
			m_ChantType = r.ReadInt32();
			m_Id = r.ReadInt32();
			m_Event = r.ReadInt32();
		}

		/// <summary>
		/// Write the reference into chants.bin
		/// </summary>
		/// <param name="w">The writer</param>
		public void Save(BinaryWriter w)
		{
			byte[] name = new byte[12];
			Encoding.ASCII.GetBytes(m_Name == null ? "" : m_Name).CopyTo(name, 0);
			w.Write(name);
			w.Write(m_ChantType);
			w.Write(m_Id);
			w.Write(m_Event);
		}

		/// <summary>
		/// The chant's name, at most 12 characters
		/// </summary>
		public string Name
		{
			get{return m_Name;}
			set{m_Name = value;}
		}

		/// <summary>
		/// 1 team, 2 region, 3 player, 4 league
		/// </summary>
		public int ChantType
		{
			get{return m_ChantType;}
			set{m_ChantType = value;}
		}

		/// <summary>
		/// The team, region, player or league id
		/// </summary>
		public int Id
		{
			get{return m_Id;}
			set{m_Id = value;}
		}

		/// <summary>
		/// The event the chant is played on
		/// </summary>
		public int Event
		{
			get{return m_Event;}
			set{m_Event = value;}
		}
	}

	/// <summary>
	/// The chant references of chants.bin. The file is a plain run of 24-byte references, each
	/// the chant's name (12 bytes, ASCII, zero-padded), then its type, id and event (int32,
	/// little-endian).
	/// </summary>
	public class ChantHeaders : ArrayList
	{
		/// <summary>
		/// chants.bin, in audio.big
		/// </summary>
		private FifaFile m_ChantsBin;

		/// <summary>
		/// Read the references
		/// </summary>
		/// <param name="chantsBin">chants.bin</param>
		public ChantHeaders(FifaFile chantsBin)
		{
			m_ChantsBin = chantsBin;
			byte[] data = chantsBin.GetData();
			BinaryReader r = new BinaryReader(new MemoryStream(data));
			for(int i=0; i<data.Length/ChantHeader.Size; i++)
			{
				Add(new ChantHeader(r));
			}
		}

		/// <summary>
		/// Write the references back into chants.bin; its archive is saved by the caller
		/// </summary>
		public void Save()
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter w = new BinaryWriter(stream);
			foreach (ChantHeader h in this)
			{
				h.Save(w);
			}
			m_ChantsBin.SetData(stream.ToArray());
		}
	}
}
