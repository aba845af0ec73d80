using System;
using System.Collections;
using System.IO;
using System.Text;

using FifaFileLibrary;

namespace SoundMaster
{
	/// <summary>
	/// One sound stream, as the sound converter (sx) writes it: blocks of a 4-byte tag and a
	/// little-endian uint32 size that counts the 8 header bytes, the last one tagged "SEND"
	/// (see stubs/sx/sx for the blocks). A stream is self-delimiting, so streams can follow one
	/// another in a file.
	/// </summary>
	public class Sound
	{
		/// <summary>
		/// the stream's bytes
		/// </summary>
		private byte[] m_Data = new byte[0];

		public Sound()
		{
		}

		/// <summary>
		/// Read the stream that starts at a position of a file's bytes
		/// </summary>
		/// <param name="data">The bytes</param>
		/// <param name="start">Where the stream starts</param>
		public Sound(byte[] data, int start)
		{
			int end = start;
			string tag = "";
			while((tag != "SEND") && (end + 8 <= data.Length))
			{
				tag = Encoding.ASCII.GetString(data, end, 4);
				end += BitConverter.ToInt32(data, end + 4);
			}
			m_Data = new byte[end - start];
			Array.Copy(data, start, m_Data, 0, m_Data.Length);
		}

		/// <summary>
		/// Load a stream file (.asf)
		/// </summary>
		/// <param name="asfPath">The file's path</param>
		public void Load(string asfPath)
		{
			m_Data = File.ReadAllBytes(asfPath);
		}

		/// <summary>
		/// Write the stream
		/// </summary>
		/// <param name="w">The writer</param>
		public void Save(BinaryWriter w)
		{
			w.Write(m_Data);
		}

		/// <summary>
		/// The stream's size in bytes
		/// </summary>
		public int Size
		{
			get{return m_Data.Length;}
		}
	}

	/// <summary>
	/// The samples of a commentary .dat: its sound streams, one after another
	/// </summary>
	public class SoundCollection : ArrayList
	{
		/// <summary>
		/// the .dat, in its dat archive
		/// </summary>
		private FifaFile m_Dat;

		/// <summary>
		/// Split a .dat into its sounds
		/// </summary>
		/// <param name="dat">The .dat</param>
		public SoundCollection(FifaFile dat)
		{
			m_Dat = dat;
			byte[] data = dat.GetData();
			int position = 0;
			while(position < data.Length)
			{
				Sound s = new Sound(data, position);
				Add(s);
				position += s.Size;
			}
		}

		/// <summary>
		/// The .dat's bytes
		/// </summary>
		private byte[] ToBytes()
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter w = new BinaryWriter(stream);
			foreach (Sound s in this)
			{
				s.Save(w);
			}
			return stream.ToArray();
		}

		/// <summary>
		/// Write the sounds back into the .dat; its archive is saved by the caller
		/// </summary>
		public void Save()
		{
			m_Dat.SetData(ToBytes());
		}

		/// <summary>
		/// Write the sounds as a .dat file on disk
		/// </summary>
		/// <param name="diskPath">The file's path</param>
		public void Save(string diskPath)
		{
			File.WriteAllBytes(diskPath, ToBytes());
		}
	}
}
