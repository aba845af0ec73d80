/*
 * Plain data for one tournament as read from a league record, with up to 16 turns counted by
 * m_NTurns. ToString falls back to "Hidden League" plus the id when no short name was found.
 */
namespace TournamentMaster
{
	public class Tournament
	{
		public Tournament()
		{
		}

		public int						m_TournamentId;

		public int						m_NTurns;

		public int						m_AssetId;

		public int						m_CountryId;
		
		public bool						m_IsLeague;

		public bool						m_QualifyFromThisYear;

		public bool						m_IsPlayoff;

		public bool						m_AppearsInTournament;

		public bool						m_AppearsInCareer;
		
		public string					m_ShortName;

		public string					m_LongName;

		public string					m_AreaName;

		public string					m_CountryName;

		public int						m_NYellows;

		public int						m_NSubstitutes;

		public int						m_FinalStadium;

		public Turn[]					m_Turns				= new Turn[16];

		public override string ToString()
		{
			if (m_ShortName != null)
			{
				return m_ShortName;
			}
			else
			{
				return "Hidden League " + m_TournamentId.ToString();
			}
		}
	}
}
