using System;
using System.IO;
using System.Text;

namespace FifaFileLibrary
{
	/// <summary>The fixed indices of the main database's tables that the parts name.</summary>
	public enum DbTableNames
	{
		teams = 0,
		leaguerequirements = 32,
		leagueresults = 33,
		rtsg = 37,
		regions = 38
	}

	/// <summary>The tables of the language database.</summary>
	public enum LangTableNames
	{
		lang_tables = 0
	}

	/// <summary>
	/// A database, read whole into memory. Layout, little-endian; a text is an int32 byte count and
	/// Latin-1 bytes:
	/// "FDB1" | table count | per table: name | field count | per field: name | kind (byte: 0 key,
	/// 1 int, 2 string) | for a key or int: min and max (int32) | for a string: its length in bytes |
	/// record count | records' byte count | the records, bit-packed with the low bit first: each field
	/// in descriptor order, a number as value - min in the fewest bits that max - min needs, a string
	/// as its fixed length of bytes padded with zeros. The records end on a whole byte.
	/// </summary>
	public class DbFile
	{
		static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
		string m_FileName;
		Table[] m_Tables;

		public DbFile(string path)
		{
			m_FileName = path;
			using (BinaryReader reader = new BinaryReader(new MemoryStream(File.ReadAllBytes(path))))
			{
				reader.ReadBytes(4);
				m_Tables = new Table[reader.ReadInt32()];
				for (int t = 0; t < m_Tables.Length; t++)
				{
					string name = ReadText(reader);
					TableDescriptor descriptor = new TableDescriptor(reader.ReadInt32());
					for (int f = 0; f < descriptor.FieldNames.Length; f++)
					{
						descriptor.FieldNames[f] = ReadText(reader);
						descriptor.Kinds[f] = reader.ReadByte();
						descriptor.Limits[f] = descriptor.Kinds[f] == TableDescriptor.StringKind ? new int[] { reader.ReadInt32() } : new int[] { reader.ReadInt32(), reader.ReadInt32() };
					}
					descriptor.Arrange();
					Record[] records = new Record[reader.ReadInt32()];
					BitStream bits = new BitStream(reader.ReadBytes(reader.ReadInt32()));
					for (int r = 0; r < records.Length; r++)
						records[r] = ReadRecord(bits, descriptor);
					m_Tables[t] = new Table(name, descriptor, records);
				}
			}
		}

		/// <summary>Writes a database of these tables, for the tools that make one.</summary>
		public DbFile(string path, Table[] tables)
		{
			m_FileName = path;
			m_Tables = tables;
		}

		/// <summary>The live tables, in file order.</summary>
		public Table[] Table
		{
			get { return m_Tables; }
		}

		public string FileName
		{
			get { return m_FileName; }
		}

		public void Save(string path)
		{
			using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
			{
				writer.Write(Encoding.ASCII.GetBytes("FDB1"));
				writer.Write(m_Tables.Length);
				foreach (Table table in m_Tables)
				{
					TableDescriptor descriptor = table.TableDescriptor;
					WriteText(writer, table.Name);
					writer.Write(descriptor.FieldNames.Length);
					for (int f = 0; f < descriptor.FieldNames.Length; f++)
					{
						WriteText(writer, descriptor.FieldNames[f]);
						writer.Write(descriptor.Kinds[f]);
						int n = descriptor.Numbers[f];
						if (descriptor.Kinds[f] == TableDescriptor.StringKind)
							writer.Write(descriptor.Limits[f][0]);
						else
						{
							writer.Write(descriptor.MinValues[n]);
							writer.Write(descriptor.MaxValues[n]);
						}
					}
					BitStream bits = new BitStream(null);
					foreach (Record record in table.Records)
						WriteRecord(bits, descriptor, record);
					byte[] packed = bits.ToArray();
					writer.Write(table.Records.Length);
					writer.Write(packed.Length);
					writer.Write(packed);
				}
			}
		}

		static Record ReadRecord(BitStream bits, TableDescriptor descriptor)
		{
			Record record = new Record(descriptor);
			int keys = 0, ints = 0, strings = 0;
			for (int f = 0; f < descriptor.Kinds.Length; f++)
			{
				int n = descriptor.Numbers[f];
				if (descriptor.Kinds[f] == TableDescriptor.StringKind)
				{
					byte[] text = new byte[descriptor.Limits[f][0]];
					for (int i = 0; i < text.Length; i++)
						text[i] = (byte)bits.Read(8);
					int end = Array.IndexOf(text, (byte)0);
					record.StringField[strings++] = Latin1.GetString(text, 0, end < 0 ? text.Length : end);
					continue;
				}
				int value = descriptor.MinValues[n] + (int)bits.Read(Bits(descriptor, n));
				if (descriptor.Kinds[f] == TableDescriptor.KeyKind)
					record.KeyField[keys++] = value;
				else
					record.IntField[ints++] = value;
			}
			return record;
		}

		static void WriteRecord(BitStream bits, TableDescriptor descriptor, Record record)
		{
			int keys = 0, ints = 0, strings = 0;
			for (int f = 0; f < descriptor.Kinds.Length; f++)
			{
				int n = descriptor.Numbers[f];
				if (descriptor.Kinds[f] == TableDescriptor.StringKind)
				{
					byte[] text = new byte[descriptor.Limits[f][0]];
					byte[] value = Latin1.GetBytes(record.StringField[strings++] ?? "");
					Array.Copy(value, text, Math.Min(value.Length, text.Length));
					foreach (byte b in text)
						bits.Write(b, 8);
					continue;
				}
				int number = descriptor.Kinds[f] == TableDescriptor.KeyKind ? record.KeyField[keys++] : record.IntField[ints++];
				bits.Write((uint)(number - descriptor.MinValues[n]), Bits(descriptor, n));
			}
		}

		/// <summary>The fewest bits that hold every value of the numeric field's range.</summary>
		static int Bits(TableDescriptor descriptor, int n)
		{
			uint range = (uint)(descriptor.MaxValues[n] - descriptor.MinValues[n]);
			int bits = 0;
			while (bits < 32 && (range >> bits) != 0)
				bits++;
			return bits;
		}

		static string ReadText(BinaryReader reader)
		{
			return Latin1.GetString(reader.ReadBytes(reader.ReadInt32()));
		}

		static void WriteText(BinaryWriter writer, string text)
		{
			byte[] bytes = Latin1.GetBytes(text);
			writer.Write(bytes.Length);
			writer.Write(bytes);
		}

		/// <summary>Bits read or written with the low bit first.</summary>
		class BitStream
		{
			MemoryStream m_Bytes = new MemoryStream();
			long m_Position;

			public BitStream(byte[] data)
			{
				if (data != null)
					m_Bytes.Write(data, 0, data.Length);
			}

			public uint Read(int count)
			{
				uint value = 0;
				byte[] bytes = m_Bytes.GetBuffer();
				for (int i = 0; i < count; i++, m_Position++)
					value |= (uint)((bytes[m_Position >> 3] >> (int)(m_Position & 7)) & 1) << i;
				return value;
			}

			public void Write(uint value, int count)
			{
				for (int i = 0; i < count; i++, m_Position++)
				{
					if ((m_Position & 7) == 0)
						m_Bytes.WriteByte(0);
					byte[] bytes = m_Bytes.GetBuffer();
					bytes[m_Position >> 3] |= (byte)(((value >> i) & 1) << (int)(m_Position & 7));
				}
			}

			public byte[] ToArray()
			{
				return m_Bytes.ToArray();
			}
		}
	}

	public class Table
	{
		string m_Name;
		TableDescriptor m_TableDescriptor;
		Record[] m_Records;

		public Table(string name, TableDescriptor descriptor, Record[] records)
		{
			m_Name = name;
			m_TableDescriptor = descriptor;
			m_Records = records;
		}

		public string Name
		{
			get { return m_Name; }
		}

		public TableDescriptor TableDescriptor
		{
			get { return m_TableDescriptor; }
		}

		/// <summary>The table's own array of records.</summary>
		public Record[] Records
		{
			get { return m_Records; }
		}

		/// <summary>Keeps the first records, up to n, and fills the rest with blank records.</summary>
		public void ResizeRecords(int n)
		{
			Record[] records = new Record[n];
			Array.Copy(m_Records, records, Math.Min(n, m_Records.Length));
			for (int i = m_Records.Length; i < n; i++)
				records[i] = new Record(m_TableDescriptor);
			m_Records = records;
		}
	}

	/// <summary>
	/// The fields of a table. MinValues and MaxValues give the range of each numeric field: the key
	/// fields first, then the int fields, each in descriptor order.
	/// </summary>
	public class TableDescriptor
	{
		internal const byte KeyKind = 0;
		internal const byte IntKind = 1;
		internal const byte StringKind = 2;

		internal string[] FieldNames;
		internal byte[] Kinds;
		/// <summary>Per field as read: min and max of a number, the length of a string.</summary>
		internal int[][] Limits;
		/// <summary>Per field: its index among the numeric fields (MinValues, MaxValues).</summary>
		internal int[] Numbers;
		internal int NKeys, NInts, NStrings;
		int[] m_MinValues;
		int[] m_MaxValues;

		internal TableDescriptor(int nFields)
		{
			FieldNames = new string[nFields];
			Kinds = new byte[nFields];
			Limits = new int[nFields][];
		}

		/// <summary>
		/// A descriptor for a new table: fields "name:key:min:max", "name:int:min:max" or
		/// "name:string:length".
		/// </summary>
		public TableDescriptor(params string[] fields) : this(fields.Length)
		{
			for (int f = 0; f < fields.Length; f++)
			{
				string[] parts = fields[f].Split(':');
				FieldNames[f] = parts[0];
				Kinds[f] = (byte)Array.IndexOf(new string[] { "key", "int", "string" }, parts[1]);
				Limits[f] = new int[parts.Length - 2];
				for (int i = 2; i < parts.Length; i++)
					Limits[f][i - 2] = Convert.ToInt32(parts[i]);
			}
			Arrange();
		}

		/// <summary>Counts the fields of each kind and gathers the numeric ranges, keys first.</summary>
		internal void Arrange()
		{
			Numbers = new int[Kinds.Length];
			foreach (byte kind in Kinds)
			{
				if (kind == KeyKind) NKeys++;
				else if (kind == IntKind) NInts++;
				else NStrings++;
			}
			m_MinValues = new int[NKeys + NInts];
			m_MaxValues = new int[NKeys + NInts];
			int keys = 0, ints = NKeys;
			for (int f = 0; f < Kinds.Length; f++)
			{
				if (Kinds[f] == StringKind)
					continue;
				Numbers[f] = Kinds[f] == KeyKind ? keys++ : ints++;
				m_MinValues[Numbers[f]] = Limits[f][0];
				m_MaxValues[Numbers[f]] = Limits[f][1];
			}
		}

		public int[] MinValues
		{
			get { return m_MinValues; }
		}

		public int[] MaxValues
		{
			get { return m_MaxValues; }
		}
	}

	public class Record
	{
		public int[] KeyField;
		public int[] IntField;
		public string[] StringField;

		/// <summary>A blank record: zeros and empty strings.</summary>
		public Record(TableDescriptor descriptor)
		{
			KeyField = new int[descriptor.NKeys];
			IntField = new int[descriptor.NInts];
			StringField = new string[descriptor.NStrings];
			for (int i = 0; i < StringField.Length; i++)
				StringField[i] = "";
		}
	}
}
