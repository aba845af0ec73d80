/*
 * Holds a name, description and validity flag for sponsor assets 0 to 99, read through FifaUtil
 * lookups in the language table. SaveToTables writes the held strings back into language records
 * whose keys fall in two fixed ranges. ReadFromTables must run first.
 */
using System;
using FifaFileLibrary;

namespace TournamentMaster
{
	public class Sponsor
	{
		public void ReadFromTables( DbFile fifaDbFile, DbFile langDbFile )
		{
			const int nSponsors = 100;
			m_Asset = new int[nSponsors];
			m_Name = new string[nSponsors];
			m_Description = new string[nSponsors];
			m_IsValid = new bool[nSponsors];
			Table langTable = langDbFile.Table[0];

			for (int i=0; i<nSponsors; i++)
			{
				m_Asset[i] = i;
				m_Name[i] = FifaUtil.SearchSponsorName(langTable,i);
				m_Description[i] = FifaUtil.SearchSponsorDescription(langTable,i);
				// An asset is flagged invalid when its name starts with ">" or equals "This is a
				// bug".
				m_IsValid[i] = !m_Name[i].StartsWith(">") && m_Name[i]!="This is a bug";
			}
		}

		public void SaveToTables( Table langTable )
		{
			int nRecords = langTable.Records.Length;
			for (int i=0; i<nRecords; i++)
			{
				Record r = langTable.Records[i];
				if (r.KeyField[0]>=11000 && r.KeyField[0]<=11099)
				{
					// Each asset equals its array index. For example, key 11042 writes m_Name[42],
					// and key 11142 writes m_Description[42].
					int asset = r.KeyField[0] - 11000;
					r.StringField[0] = m_Name[asset];
				}
				if (r.KeyField[0]>=11100 && r.KeyField[0]<=11199)
				{
					int asset = r.KeyField[0] - 11100;
					r.StringField[0] = m_Description[asset];
				}
			}
		}

		public int[] Asset 
		{
			get { return m_Asset; }
			set { m_Asset = value; }
		}

		public string[] Name 
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public string[] Description 
		{
			get { return m_Description; }
			set { m_Description = value; }
		}

		public bool[] IsValid
		{
			get { return m_IsValid; }
			set { m_IsValid = value; }
		}

		private int[] m_Asset;
		private string[] m_Name;
		private string[] m_Description;
		private bool[] m_IsValid;
	}
}
