using System;
using System.Collections;
using System.IO;
using System.Text;

using FifaFileLibrary;

namespace SoundMaster
{
	/// <summary>
	/// A song of songlist.bin: the base name of its .sng file in the audio folder and three
	/// lines of information shown with it
	/// </summary>
	public class SongHeader
	{
		private string m_Name;
		private string m_Info1;
		private string m_Info2;
		private string m_Info3;

		/// <summary>
		/// Read a song from songlist.bin
		/// </summary>
		/// <param name="fields">The four fields of the record</param>
		public SongHeader(string[] fields)
		{
			m_Name = fields[0];
			m_Info1 = fields[1];
			m_Info2 = fields[2];
			m_Info3 = fields[3];
		}

		/// <summary>
		/// The fields written back into songlist.bin
		/// </summary>
		public string[] Fields
		{
			get{return new string[] {m_Name, m_Info1, m_Info2, m_Info3};}
		}

		public string Name
		{
			get{return m_Name;}
		}

		public string Info1
		{
			get{return m_Info1;}
			set{m_Info1 = value;}
		}

		public string Info2
		{
			get{return m_Info2;}
			set{m_Info2 = value;}
		}

		public string Info3
		{
			get{return m_Info3;}
			set{m_Info3 = value;}
		}
	}

	/// <summary>
	/// The 67 songs of songlist.bin. The file is 67 records of four 32-byte fields (Latin-1,
	/// zero-padded, so 31 characters at most): the song's name, then its three information lines.
	/// A record whose name is empty holds no song.
	/// </summary>
	public class SongHeaders : ArrayList
	{
		/// <summary>
		/// number of songs
		/// </summary>
		public const int NSongs = 67;
		/// <summary>
		/// size of a field
		/// </summary>
		private const int FieldSize = 32;
		private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

		/// <summary>
		/// songlist.bin, in audio.big
		/// </summary>
		private FifaFile m_SonglistBin;

		/// <summary>
		/// Read the songs; the entry of a record with no song is null
		/// </summary>
		/// <param name="songlistBin">songlist.bin</param>
		public SongHeaders(FifaFile songlistBin)
		{
			m_SonglistBin = songlistBin;
			byte[] data = songlistBin.GetData();
			for(int i=0; i<NSongs; i++)
			{
				string[] fields = new string[4];
				for(int f=0; f<4; f++)
				{
					int start = (i*4 + f) * FieldSize;
					fields[f] = start < data.Length ? Latin1.GetString(data, start, FieldSize).Split('\0')[0] : "";
				}
				Add(fields[0] == "" ? null : new SongHeader(fields));
			}
		}

		/// <summary>
		/// Write the songs back into songlist.bin; its archive is saved by the caller
		/// </summary>
		public void Save()
		{
			byte[] data = new byte[NSongs * 4 * FieldSize];
			for(int i=0; i<NSongs; i++)
			{
				if(this[i] == null)
				{
					continue;
				}
				string[] fields = ((SongHeader)this[i]).Fields;
				for(int f=0; f<4; f++)
				{
					byte[] field = Latin1.GetBytes(fields[f]);
					Array.Copy(field, 0, data, (i*4 + f) * FieldSize, Math.Min(field.Length, FieldSize - 1));
				}
			}
			m_SonglistBin.SetData(data);
		}
	}
}
