/*
 * Holds up to 16 tournaments of one region, kept sorted by tournament id when they are added
 * through AddTournament.
 */
namespace TournamentMaster
{
	using FifaFileLibrary;

	public class Region
	{
		public Region(int regionId)
		{
			m_RegionId		= regionId;
			m_NTournaments	= 0;
		}

		public override string ToString()
		{
			return "Region " + (m_RegionId + 1).ToString();
		}

		public bool AddTournament	(Tournament	newTournament)
		{
			if (m_NTournaments == 16)
			{
				return false;
			}

			int regionIndex;

			// Finds the first slot whose id is not smaller than the new one. With ids 3,7, adding
			// 5 stops at index 1, shifts 7 right and gives 3,5,7; an equal id goes in front of the
			// existing one.
			for (regionIndex=0; regionIndex<m_NTournaments; regionIndex++)
			{
				if (m_Tournaments[regionIndex].m_TournamentId >= newTournament.m_TournamentId)
				{
					break;
				}
			}

			for (int i=m_NTournaments; i>regionIndex; i--)
			{
				m_Tournaments[i] = m_Tournaments[i-1];
			}

			m_Tournaments[regionIndex] = newTournament;
			m_NTournaments++;

			return true;
		}

        public int					m_RegionId;

		public int					m_NTournaments;

		public Tournament[]			m_Tournaments	= new Tournament[16];
	}
}
