/*
 * Represents one stage of a tournament, holding up to 256 groups and its schedule fields.
 * Randomize reshuffles which teams enter the turn's slots. ToString names the stage from the
 * league flag, group sizes and stage number, storing a type code in m_TurnType that Group.ToString
 * reads afterward.
 */
using System;
using System.Windows.Forms;

namespace TournamentMaster
{
	public class Turn
	{
		public Turn()
		{
		}

		public int					m_TurnId;
		
		public int					m_NGroups;

		public Tournament			m_Tournament;

		public Group[]				m_Groups			= new Group[256];

		public int					m_Stage;

		public int					m_NGames;

		public bool					m_StartNextYear;

		public int					m_StartMonth;

		public int					m_StartWeek;

		public bool					m_EndNextYear;

		public int					m_EndMonth;

		public int					m_EndWeek;

		public int					m_Monday;

		public int					m_Tuesday;

		public int					m_Wednesday;

		public int					m_Thursday;

		public int					m_Friday;

		public int					m_Saturday;

		public int					m_Sunday;
		
		public bool					m_UseAwayGoalRule				= true;

		public string				m_String;

		public int					m_TurnType;

		public void Randomize()
		{
			int			nTeamsInTurn	= 0;
			// Room for every squad of the turn: 256 groups of at most 32 squads.
			Squad[]		SquadArray		= new Squad[256 * 32];

			for (int i=0; i<m_NGroups; i++)
			{
				Group group= m_Groups[i];

				for (int j=0; j<group.m_NSquads; j++)
				{
					SquadArray[nTeamsInTurn] = group.m_Squads[j];
					nTeamsInTurn++;
				}
			}

			Random random = new Random();

			// mutual exchanges between random pairs of squads
			for (int i=0; i<nTeamsInTurn; i++)
			{
				// a and b may coincide, in which case both exchanges leave the squad unchanged.
				int a = random.Next(nTeamsInTurn);
				int b = random.Next(nTeamsInTurn);

				int origARtsg	= SquadArray[a].m_Rtsg.RtsgId;
				int moveFromA	= SquadArray[a].MoveFromRtsg.RtsgId;
				int qualifyFromA= SquadArray[a].QualifyFromRtsg.RtsgId;
				int teamA		= SquadArray[a].m_TeamId;
				

				// If b takes its team from another slot, a copies that link. Otherwise b is a
				// direct entry, and a becomes one too, taking b's qualify-from and team. These
				// assignments change the Rtsg objects in place and do not run Squad's MoveFromRtsg
				// setter.
				if (SquadArray[b].MoveFromRtsg.RtsgId != SquadArray[b].m_Rtsg.RtsgId)
				{
					SquadArray[a].MoveFromRtsg.RtsgId	= SquadArray[b].MoveFromRtsg.RtsgId;
				}
				else
				{
					SquadArray[a].MoveFromRtsg.RtsgId		= SquadArray[a].m_Rtsg.RtsgId;

					SquadArray[a].QualifyFromRtsg.RtsgId	= SquadArray[b].QualifyFromRtsg.RtsgId;

					SquadArray[a].m_TeamId					= SquadArray[b].m_TeamId;
				}
				

				// Mirrors the step above for b, using a's values saved before they were
				// overwritten.
				if (origARtsg != moveFromA)
				{
					SquadArray[b].MoveFromRtsg.RtsgId	= moveFromA;
				}
				else
				{
					SquadArray[b].MoveFromRtsg.RtsgId		= SquadArray[b].m_Rtsg.RtsgId;

					SquadArray[b].QualifyFromRtsg.RtsgId	= qualifyFromA;

					SquadArray[b].m_TeamId					= teamA;
				}
            }

			int	iSquad = 0;
					
			// copy back
			for (int i=0; i<m_NGroups; i++)
			{
				Group group= m_Groups[i];

				for (int j=0; j<group.m_NSquads; j++)
				{
					// Slots are revisited in the order they were collected, so each squad object
					// returns to its own slot; only the exchanged fields differ.
					group.m_Squads[j] = SquadArray[iSquad];
					iSquad++;
				}
			}
		}

		public override string ToString()
		{
			if (m_NGroups == 0)
			{
				return "Error: No Group Specified ";
			}

			if (m_Tournament.m_IsLeague)
			{
				m_TurnType = 0;
				if (m_NGroups == 1)
				{
					return "League ";
				}
				else
				{
					return "Leagues ";
				}
			}
			else
			{
				int		maxSquadsPerGroup	= 0;

				for (int i=0; i<m_NGroups; i++)
				{
					if (m_Groups[i].m_NSquads > maxSquadsPerGroup)
					{
						maxSquadsPerGroup = m_Groups[i].m_NSquads;
					}
				}

				// Counts down from the last turn: with 3 turns, turn id 0 is numbered 3.
				int	number	= m_Tournament.m_NTurns - m_TurnId;

				// More than two squads in any group makes this a group stage; otherwise it is a
				// knockout round.
				if (maxSquadsPerGroup > 2)
				{
					m_TurnType = 2;
					return "Group Stage " + number.ToString() + " ";
				}
				else
				{
					m_TurnType = 1;
					// A stage gets its round name only when the group count matches, e.g. stage 2
					// with 2 groups is "Semi-Finals". A mismatch drops to type 3 and "Qualifying
					// Round", while a stage outside 0-6 returns "Qualification Round" with type 1.
					switch (m_Stage)
					{
						case 0:
							return "Final ";
						case 1:
							if (m_NGroups == 1)
							{
								return "3rd Place Final ";
							}
							break;
						case 2:
							if (m_NGroups == 2)
							{
								return "Semi-Finals ";
							}
							break;
						case 3:
							if (m_NGroups == 4)
							{
								return "Quarter-Finals ";
							}
							break;
						case 4:
							if (m_NGroups == 8)
							{
								return "Eigth-Finals ";
							}
							break;
						case 5:
							if (m_NGroups == 16)
							{
								return "32 Teams Round ";
							}
							break;
						case 6:
							if (m_NGroups == 32)
							{
								return "64 Teams Round ";
							}
							break;
						default:
							return "Qualification Round ";
					}

					m_TurnType = 3;
					return "Qualifying Round  " + number.ToString() + " ";
				} 
			}
		}
	}
}
