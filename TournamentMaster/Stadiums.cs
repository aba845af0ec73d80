/*
 * Provides two lookups loaded from tables. Stadiums maps stadium ids to names, and FinalStadiums
 * maps a tournament asset to a stadium id. Id 0 and the name "Undefined" both stand for "no
 * stadium", so each converts to the other.
 */
using FifaFileLibrary;

namespace TournamentMaster
{
	public class Stadiums
	{
		public void ReadFromTables( DbFile fifaDbFile, DbFile langDbFile )
		{
			Table stadiumTable = fifaDbFile.Table[8];
			int nStadiums = stadiumTable.Records.Length;
			m_StadiumId = new int[nStadiums];
			m_Name = new string[nStadiums];
			for (int i=0; i<nStadiums; i++)
			{
				Record r = stadiumTable.Records[i];
				m_StadiumId[i] = r.KeyField[0];
				m_Name[i] = r.StringField[0];
			}
		}

		public string GetStadiumName( int stadiumId )
		{
			// Id 0 returns "Undefined" before any search takes place.
			if (stadiumId ==0) return "Undefined";
			int nStadiums = m_StadiumId.Length;
			for (int i=0; i<nStadiums; i++)
			{
				if (m_StadiumId[i]==stadiumId) return m_Name[i];
			}
			return "Undefined";
		}

		public int GetStadiumId( string stadiumName )
		{
			// With duplicate names the first match wins. An unknown name returns 0.
			if (stadiumName == "Undefined") return 0;
			int nStadiums = m_Name.Length;
			for (int i=0; i<nStadiums; i++)
			{
				if (m_Name[i]==stadiumName) return m_StadiumId[i];
			}
			return 0;
		}

		public string[] m_Name;
		public int[] m_StadiumId;
	}

	public class FinalStadiums
	{
		public void ReadFromTables(DbFile fifaDbFile, DbFile langDbFile)
		{
			Table final2ndStadium = fifaDbFile.Table[27];
			int nTournaments = final2ndStadium.Records.Length;
			m_TournamentAsset = new int[nTournaments];
			m_StadiumId = new int[nTournaments];
			for (int i=0; i<nTournaments; i++)
			{
				Record r = final2ndStadium.Records[i];
				m_TournamentAsset[i] = r.KeyField[0];
				m_StadiumId[i] = r.IntField[0];
			}
		}
	
		/// <summary>
		/// Returns 0 when the tournament has no row; GetStadiumName turns that into "Undefined".
		/// </summary>
		public int GetFinalStadium( int tournamentAsset )
		{
			int nStadiums = m_TournamentAsset.Length;
			for (int i=0; i<nStadiums; i++)
			{
				if (m_TournamentAsset[i]==tournamentAsset) return m_StadiumId[i];
			}
			return 0;
		}

		public int[] m_TournamentAsset;
		public int[] m_StadiumId;
	}
}
