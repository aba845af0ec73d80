/*
 * Represents one slot of a group, holding its team id and three separate Rtsg objects for
 * move-from, move-to and qualify-from, each starting equal to the slot's own id.
 */
namespace TournamentMaster
{
	public class Squad
	{
		public Rtsg					m_Rtsg;

		public int					m_SquadId;

		public Group				m_Group;

		public int					m_TeamId;

		private Rtsg				m_MoveToRtsg;
		
		private Rtsg				m_MoveFromRtsg;

		private Rtsg				m_QualifyFromRtsg;

		public Rtsg					MoveToRtsg
		{
			set
			{
				m_MoveToRtsg	= value;
			}

			get
			{
				return m_MoveToRtsg;
			}
		}
		public Rtsg					MoveFromRtsg
		{
			set
			{
				m_MoveFromRtsg	= value;
				// When move-from points at the slot itself and qualify-from is -1, qualify-from
				// takes the slot's own id; the setter below likewise refuses a -1 in that case.
				if (m_MoveFromRtsg.RtsgId == m_Rtsg.RtsgId && m_QualifyFromRtsg.RtsgId == -1)
				{
					m_QualifyFromRtsg.RtsgId = m_Rtsg.RtsgId;
				}
			}

			get
			{
				return m_MoveFromRtsg;
			}
		}

		public Rtsg					QualifyFromRtsg
		{
			set
			{
				if (value.RtsgId == -1 && m_MoveFromRtsg.RtsgId == m_Rtsg.RtsgId)
				{
					return;
				}

				m_QualifyFromRtsg	= value;
			}

			get
			{
				return m_QualifyFromRtsg;
			}
		}

		public string				m_MediumName;

		public string				m_String;
		
		public override string ToString()
		{
			if (m_SquadId == 0)
			{
				m_String = "Winner ";
			}
			else
			{
				if (m_Group.m_NSquads == 2)
				{
					m_String = "Looser ";
				}
				else
				{
					// Squad id 2 in a group of three or more prints "3. classified ".
					m_String = (m_SquadId + 1).ToString() + ". classified ";
				}
			}

			return m_String;
		}

		public Squad(Rtsg	rtsg)
		{
			m_Rtsg			= rtsg;
			m_MoveFromRtsg	= new Rtsg(rtsg.RtsgId);
			m_MoveToRtsg	= new Rtsg(rtsg.RtsgId);
			m_QualifyFromRtsg	= new Rtsg(rtsg.RtsgId);
		}
	}
}
