/*
 * Packs a tournament, turn, group and squad number into one int and keeps both forms in step:
 * setting the whole id splits it, and setting any part re-packs it.
 */
namespace TournamentMaster
{
	public class Rtsg
	{
		public Rtsg(int v) { RtsgId = v; }

		public int RtsgId
		{
			get
			{
				return m_RtsgId;
			}

			set
			{
				m_RtsgId	= value;
				// Squad sits in bits 0-7, group in 8-15, turn in 16-19 and tournament from bit 20.
				// Tournament 5, turn 1, group 2, squad 3 packs to 5308931.
				m_TournamentId	= ((m_RtsgId >> 20) & 0x0fff);
	            m_TurnId	= ((m_RtsgId >> 16) & 0x0f);
		        m_GroupId	= ((m_RtsgId >> 8) & 0xff);
				m_SquadId	= (m_RtsgId & 0xff);
			}
		}
		public int TournamentId
		{
			get
			{
				return m_TournamentId;
			}

			set
			{
				m_TournamentId	= value;
				m_RtsgId		= ComputeRtsg();
			}
		}
		public int TurnId
		{
			get
			{
				return m_TurnId;
			}

			set
			{
				m_TurnId	= value;
				m_RtsgId	= ComputeRtsg();
			}
		}
		public int GroupId
		{
			get
			{
				return m_GroupId;
			}

			set
			{
				m_GroupId	= value;
				m_RtsgId	= ComputeRtsg();
			}
		}
		public int SquadId
		{
			get
			{
				return m_SquadId;
			}

			set
			{
				m_SquadId	= value;
				m_RtsgId	= ComputeRtsg();
			}
		}
		public bool IsEqual(Rtsg rtsg)
		{
			return rtsg.RtsgId == m_RtsgId;
		}
		private int ComputeRtsg()
		{
			return (m_SquadId + (m_GroupId << 8) + (m_TurnId << 16) + (m_TournamentId << 20));
		}
		private int	m_RtsgId		= 0;
		private int m_TournamentId	= 0;
		private int m_TurnId		= 0;
		private int	m_GroupId		= 0;
		private int m_SquadId		= 0;
	}
}
