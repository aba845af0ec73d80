/*
 * Groups sponsor rows by country and writes them back out. ReadFromTables starts a new group
 * whenever the country field changes from the previous row, so a country whose rows are not
 * contiguous gets more than one group. Each CountrySponsorList stores up to 100 sponsors as
 * parallel arrays of record fields. ProduceCountrySponsorLinkTable resizes the target table to the
 * total sponsor count and rewrites every record in group order. The field indices used in
 * AddSponsor(Record) and in ProduceCountrySponsorLinkTable must stay in step.
 */
using FifaFileLibrary;

namespace TournamentMaster
{
	public class CountrySponsorLink
	{
		public void ReadFromTables( DbFile fifaDbFile, DbFile langDbFile )
		{
			Table sponsorTable = fifaDbFile.Table[24];
			Table langTable = langDbFile.Table[0];

			m_NCountries = 0;
			int currentCountry = -1;
			for (int i=0; i<sponsorTable.Records.Length; i++)
			{
				Record r = sponsorTable.Records[i];
				int country = r.IntField[7];
				if (country!=currentCountry)
				{
					currentCountry = country;
					m_CountrySponsorList[m_NCountries] = new CountrySponsorList(country);
					m_NCountries++;
				}
				// AddSponsor's false result is ignored here, so rows beyond a group's 100th are
				// dropped.
				m_CountrySponsorList[m_NCountries-1].AddSponsor(r);
			}
		}

		public void ProduceCountrySponsorLinkTable( Table sponsorTable )
		{
			int nLinks=0;
			for (int l=0; l<m_NCountries; l++)
			{
				nLinks+=m_CountrySponsorList[l].m_NSponsor;
			}
			// Every record is overwritten after the resize, so old keys and field values are not
			// kept.
			sponsorTable.ResizeRecords(nLinks);

			int n=0;
			for (int l=0; l<m_NCountries; l++)
			{
				CountrySponsorList csl = m_CountrySponsorList[l];
				for (int i=0; i<csl.m_NSponsor; i++)
				{
					Record r = sponsorTable.Records[n++];
					// The key is assigned after n++, so keys run from 1 to nLinks. For example,
					// three links get keys 1, 2 and 3.
					r.KeyField[0] = n;
					r.IntField[3] = csl.m_AnnualMoney[i];
					r.IntField[10] = csl.m_Asset[i];
					r.IntField[7] = csl.m_Country;
					r.IntField[1] = csl.m_DomesticMoney[i];
					r.IntField[6] = csl.m_ExtraMoney[i];
					r.IntField[0] = csl.m_ExtraCondition[i];
					r.IntField[5] = csl.m_LeagueMoney[i];
					r.IntField[9] = csl.m_ResignMoney[i];
					r.IntField[4] = csl.m_ResignCondition[i];
					r.IntField[2] = csl.m_TeamPrestige[i];
					r.IntField[8] = csl.m_TotalBonusMoney[i];
				}
			}
		}

		/// <summary>
		/// Returns the first group for the country, or null if there is none.
		/// </summary>
		public CountrySponsorList GetCountrySponsorList(int country)
		{
			for (int i=0; i<m_NCountries; i++)
			{
				if (m_CountrySponsorList[i].m_Country == country) return m_CountrySponsorList[i];
			}
			return null;
		}

		public void AddCountrySponsorList( CountrySponsorList countrySponsorList )
		{
			// Past 256 groups the list is dropped silently. Countries are not checked for
			// duplicates, so lookups find the earlier group.
			if (m_NCountries>=256) return;
			m_CountrySponsorList[m_NCountries] = countrySponsorList;
			m_NCountries++;
		}

		private int m_NCountries = 0;
		private CountrySponsorList[] m_CountrySponsorList = new CountrySponsorList[256];
	}

	public class CountrySponsorList
	{
		public CountrySponsorList( int country )
		{
			m_NSponsor = 0;
			m_Country = country;
		}

		/// <summary>
		/// Copies ten fields into the next slot. When 100 entries are already held, it copies
		/// nothing and returns false.
		/// </summary>
		public bool AddSponsor(Record r)
		{
			if (m_NSponsor==100) return false;
			m_Asset[m_NSponsor] = r.IntField[10];
			m_ExtraCondition[m_NSponsor] = r.IntField[0];
			m_ResignCondition[m_NSponsor] = r.IntField[4];
			m_TeamPrestige[m_NSponsor] = r.IntField[2];
			m_DomesticMoney[m_NSponsor] = r.IntField[1];
			m_AnnualMoney[m_NSponsor] = r.IntField[3];
			m_LeagueMoney[m_NSponsor] = r.IntField[5];
			m_ExtraMoney[m_NSponsor] = r.IntField[6];
			m_TotalBonusMoney[m_NSponsor] = r.IntField[8];
			m_ResignMoney[m_NSponsor] = r.IntField[9];
			m_NSponsor++;
			return true;
		}

		/// <summary>
		/// Refuses when the list is full or the asset is already present. Otherwise it adds the
		/// asset with defaults: conditions 0, prestige 3, domestic, annual and league money 5000,
		/// and the other amounts 10000.
		/// </summary>
		public bool AddSponsor( int asset )
		{
			if (m_NSponsor==100) return false;
			for (int i=0; i<m_NSponsor; i++)
			{
				if (m_Asset[i]==asset) return false;
			}
			m_Asset[m_NSponsor] = asset;
			m_ExtraCondition[m_NSponsor] = 0;
			m_ResignCondition[m_NSponsor] = 0;
			m_TeamPrestige[m_NSponsor] = 3;
			m_DomesticMoney[m_NSponsor] = 5000;
			m_AnnualMoney[m_NSponsor] = 5000;
			m_LeagueMoney[m_NSponsor] = 5000;
			m_ExtraMoney[m_NSponsor] = 10000;
			m_TotalBonusMoney[m_NSponsor] = 10000;
			m_ResignMoney[m_NSponsor] = 10000;
			m_NSponsor++;
			return true;
		}

		/// <summary>
		/// Only the first match is removed. The later entries shift down one place in all ten
		/// arrays, so index i still describes one sponsor and order is preserved.
		/// </summary>
		public bool RemoveSponsor( int asset )
		{
			for (int i=0; i<m_NSponsor; i++)
			{
				if (m_Asset[i]==asset)
				{
					for (int j=i; j<m_NSponsor-1; j++)
					{
						m_Asset[j]=m_Asset[j+1];
						m_ExtraCondition[j]=m_ExtraCondition[j+1];
						m_ResignCondition[j]=m_ResignCondition[j+1];
						m_TeamPrestige[j]=m_TeamPrestige[j+1];
						m_DomesticMoney[j]=m_DomesticMoney[j+1];
						m_AnnualMoney[j]=m_AnnualMoney[j+1];
						m_LeagueMoney[j]=m_LeagueMoney[j+1];
						m_ExtraMoney[j]=m_ExtraMoney[j+1];
						m_TotalBonusMoney[j]=m_TotalBonusMoney[j+1];
						m_ResignMoney[j]=m_ResignMoney[j+1];
					}
					m_NSponsor--;
					return true;
				}
			}
			return false;
		}


		/// <summary>
		/// Only the asset changes; the money and condition values at that slot stay. Unlike
		/// AddSponsor(int), it does not check newAsset for duplicates.
		/// </summary>
		public bool ReplaceSponsor( int oldAsset, int newAsset )
		{
			for (int i=0; i<m_NSponsor; i++)
			{
				if (m_Asset[i]==oldAsset)
				{
					m_Asset[i]=newAsset;
					return true;
				}
			}
			return false;
		}

		public bool IsPresent( int asset )
		{
			for (int i=0; i<m_NSponsor; i++)
			{
				if (m_Asset[i]==asset) return true;
			}
			return false;
		}

		public int m_Country;
		public int m_NSponsor;

		/// <summary>
		/// The arrays are parallel, so slot i across all of them is one sponsor. Only the first
		/// m_NSponsor slots are meaningful.
		/// </summary>
		public int[] m_Asset = new int[100];
		public int[] m_ExtraCondition = new int[100];
		public int[] m_ResignCondition = new int[100];
		public int[] m_TeamPrestige = new int[100];
		public int[] m_DomesticMoney = new int[100];
		public int[] m_AnnualMoney = new int[100];
		public int[] m_LeagueMoney = new int[100];
		public int[] m_ExtraMoney = new int[100];
		public int[] m_TotalBonusMoney = new int[100];
		public int[] m_ResignMoney = new int[100];

	}
}
