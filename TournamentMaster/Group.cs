/*
 * Labels a group within its turn using the type code that Turn.ToString stores, so the turn's
 * label must be built first.
 */
namespace TournamentMaster
{
	public class Group
	{
		public Group()
		{
		}

		public Rtsg					m_Rtsg;

		public int					m_GroupId;

		public int					m_NSquads;

		public Squad[]				m_Squads			= new Squad[32];

		public Turn					m_Turn;

		private string				m_String;
		
		public override string ToString()
		{
			if (m_Turn.m_NGroups == 1)
			{
				return " ";
			}

			// With group index 1 of 4 this gives "2/4 ", "Group 2 " or "Q2/4 ", depending on the
			// type code.
			switch(m_Turn.m_TurnType)
			{
				case 0:
				case 1:
					m_String = (m_GroupId + 1).ToString() + "/" + m_Turn.m_NGroups.ToString() + " ";
					break;
				case 2:
					m_String = "Group " + (m_GroupId + 1).ToString() + " ";
					break;
				case 3:
					m_String = "Q" + (m_GroupId + 1).ToString() + "/" + m_Turn.m_NGroups.ToString() + " ";
					break;
				default:
					break;
			}

			return m_String;
		}
	}
}
