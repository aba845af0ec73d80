/*
 * Loads country rows from one table into parallel arrays, with an extra entry at index 0 for "Rest
 * of World", then overlays nation ids taken from a second table. The lookup methods scan these
 * arrays linearly to map between names, country ids and nation ids, and return "Undefined" or 0
 * when nothing matches. ReadFromTables must run before any lookup, because the arrays stay null
 * until it does.
 */
using FifaFileLibrary;

namespace TournamentMaster
{
	public class CountryList
	{
		public void ReadFromTables( DbFile fifaDbFile, DbFile langDbFile )
		{
			Table countryTable = fifaDbFile.Table[14];
			Table nationTable = fifaDbFile.Table[31];
			Table langTable = langDbFile.Table[0];

			// The array holds one more entry than there are records, so entry j comes from record
			// j-1. For example, 50 records give 51 entries.
			m_NCountries = countryTable.Records.Length;
			m_NCountries++;
			m_Name = new string[m_NCountries];
			m_CountryId = new int[m_NCountries];
			m_NationId = new int[m_NCountries];
			m_ContinentId = new int[m_NCountries];
			m_Name[0] = "Rest of World";
			m_CountryId[0] = 0;
			m_NationId[0] = 9999;
			m_ContinentId[0] = 0;
			for (int j=1; j<m_NCountries; j++)
			{
				Record r = countryTable.Records[j-1];
				m_CountryId[j] = r.KeyField[0];
				m_Name[j] = r.StringField[0];
				m_ContinentId[j] = r.IntField[0];
				// Only these two country ids get a preset nation id. The others keep 0 unless the
				// nation table below supplies one.
				switch(m_CountryId[j])
				{
					case 34: m_NationId[j]=3145; break;
					case 167: m_NationId[j]=974; break;
				}
			}

			// look for specific national team details
			int nNational = nationTable.Records.Length;
			for (int i=0; i<nNational; i++)
			{
				Record r = nationTable.Records[i];
				int nationId = r.KeyField[0];
				int countryId = r.IntField[0];
				// A nation row whose country is not in the list is ignored. If several rows name
				// the same country, the last one wins.
				for (int j=0; j<m_NCountries; j++)
				{
					if (m_CountryId[j]==countryId)
					{
						m_NationId[j]=nationId;
						break;
					}
				}
			}
		}

		public string CountryIdToName( int countryId )
		{
			for (int i=0; i<m_CountryId.Length; i++)
			{
				if (m_CountryId[i] == countryId) return m_Name[i];
			}
			return "Undefined";
		}

		/// <summary>
		/// Matching is exact and case-sensitive. A miss returns 0, which is also the id of the
		/// "Rest of World" entry.
		/// </summary>
		public int NameToCountryId( string name )
		{
			for (int i=0; i<m_CountryId.Length; i++)
			{
				if (m_Name[i] == name) return m_CountryId[i];
			}
			return 0;
		}

		public int NameToNationId( string name )
		{
			for (int i=0; i<m_CountryId.Length; i++)
			{
				if (m_Name[i] == name) return m_NationId[i];
			}
			return 0;
		}

		/// <summary>
		/// Countries with no nation id hold 0, so passing 0 returns the first such country.
		/// </summary>
		public string NationIdToName( int nationId )
		{
			for (int i=0; i<m_CountryId.Length; i++)
			{
				if (m_NationId[i] == nationId) return m_Name[i];
			}
			return "Undefined";
		}

		public int NationIdToCountryId( int nationId )
		{
			for (int i=0; i<m_CountryId.Length; i++)
			{
				if (m_NationId[i] == nationId) return m_CountryId[i];
			}
			return 0;
		}

		public int CountryIdToNationId( int countryId )
		{
			for (int i=0; i<m_CountryId.Length; i++)
			{
				if (m_CountryId[i] == countryId) return m_NationId[i];
			}
			return 0;
		}

		public string[] m_Name;
		public int[] m_CountryId;
		public int[] m_NationId;
		public int[] m_ContinentId;
		public int m_NCountries =0;
	}
}
