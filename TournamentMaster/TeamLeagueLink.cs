/*
 * Builds an in-memory model of leagues and the teams in them. ReadFromTables first loads leagues
 * in table order, then attaches teams from a link table keyed by league and team id, giving each
 * team its medium name from the language table. Callers can then add, replace or remove leagues
 * and teams. ProduceLeaguesTable and ProduceTeamLeagueLinkTable resize both tables and rewrite
 * them from the model. League and team storage are fixed arrays of 256.
 */
using FifaFileLibrary;

namespace TournamentMaster
{
	public class TeamLeagueLink
	{
		public void ReadFromTables( DbFile fifaDbFile, DbFile langDbFile )
		{
			Table teamLeagueTable = fifaDbFile.Table[3];
			Table linkTable = fifaDbFile.Table[10];
			Table langTable = langDbFile.Table[0];

			m_NLeagues = 0;
			for (int i=0; i<teamLeagueTable.Records.Length; i++)
			{
				Record r = teamLeagueTable.Records[i];
				int asset = r.KeyField[0];
				string name = r.StringField[0];
				int level = r.IntField[0];
				int countryId = r.IntField[1];
				m_Leagues[i] = new League(asset,name,level,countryId);
				m_NLeagues++;
				m_Leagues[i].SearchGuiName(langTable);
			}

			for (int i=0; i<linkTable.Records.Length; i++)
			{
				Record r = linkTable.Records[i];
				int leagueId = r.KeyField[0];
				int teamId = r.KeyField[1];
				// Links whose league was not loaded are dropped. A team listed under several
				// leagues gets a separate Team object in each.
				League league = GetLeague(leagueId);
				if (league!=null)
				{
					Team team = new Team();
					team.TeamId = teamId;
					team.MediumName = FifaUtil.SearchTeamString(langTable,teamId,2);
					league.AddTeam(team);
				}
			}
		}

		/// <summary>
		/// Writes one record per team, grouped by league. For example, leagues with 3 and 2 teams
		/// give 5 records, and the first 3 belong to the first league.
		/// </summary>
		public void ProduceTeamLeagueLinkTable( Table linkTable )
		{
			int nLinks=0;
			for (int l=0; l<m_NLeagues; l++)
			{
				nLinks+=m_Leagues[l].NTeams;
			}
			linkTable.ResizeRecords(nLinks);

			int n=0;
			for (int l=0; l<m_NLeagues; l++)
			{
				League league = m_Leagues[l];
				for (int i=0; i<league.NTeams; i++)
				{
					Record r = linkTable.Records[n++];
					r.KeyField[0] = league.m_Asset;
					r.KeyField[1] = league.Teams[i].TeamId;
				}
			}
		}

		/// <summary>
		/// Writes ConventionalName, not GuiName, so GuiName edits never reach this table.
		/// </summary>
		public void ProduceLeaguesTable( Table leaguesTable )
		{
			leaguesTable.ResizeRecords(m_NLeagues);
			for (int i=0; i<m_NLeagues; i++)
			{
				League league = m_Leagues[i];
				Record r = leaguesTable.Records[i];
				r.KeyField[0] = league.Asset;
				r.StringField[0] = league.ConventionalName;
				r.IntField[0] = league.Level;
				r.IntField[1] = league.CountryId;
			}
		}

		public League GetLeague(int leagueId)
		{
			for (int i=0; i<m_NLeagues; i++)
			{
				if (m_Leagues[i].m_Asset == leagueId) return m_Leagues[i];
			}
			return null;
		}

		public bool IsPresent(int leagueId)
		{
			return GetLeague(leagueId)!=null;
		}

		/// <summary>
		/// Returns the slot used, or -1 for null. Example with assets [10,20,30]: adding 25 stops
		/// at i=2, moves 30 to index 3 and puts 25 at index 2, giving a count of 4. Adding 20
		/// instead matches at i=1 and overwrites that slot with the count unchanged. If no larger
		/// asset exists, the league is appended.
		/// </summary>
		public int AddLeague( League league )
		{
			if (league == null) return -1;
			int i = 0;
			for (; i<m_NLeagues; i++)
			{
				if (m_Leagues[i].m_Asset == league.Asset)
				{
					// Overwrite existing copy
					m_NLeagues--;
					break;
				}
				if (m_Leagues[i].Asset > league.Asset)
				{
					// Slip this new league into sorted order
					for (int j=m_NLeagues-1; j>=i; j--)
					{
						m_Leagues[j+1] = m_Leagues[j];
					}
					// and we're now ready to insert the record
					break;
				}
			}
			m_Leagues[i] = league;
			m_NLeagues++;
			return i;
		}

		/// <summary>
		/// Looks the league up by asset, not by reference; a league that is not held changes nothing.
		/// </summary>
		public void RemoveLeague( League league )
		{
			if (league == null) return;
			for (int i=0; i<m_NLeagues; i++)
			{
				if (m_Leagues[i].m_Asset == league.Asset)
				{
					// remove this league from idx to end
					for (int j=i; j<m_NLeagues-1; j++)
					{
						m_Leagues[j] = m_Leagues[j+1];
					}
					m_NLeagues--;
					break;
				}
			}
		}

		/// <summary>
		/// The index is not checked, so callers must pass a value from 0 to m_NLeagues-1.
		/// </summary>
		public void RemoveLeague( int index )
		{
			// remove this league from idx to end
			for (int j=index; j<m_NLeagues-1; j++)
			{
				m_Leagues[j] = m_Leagues[j+1];
			}
			m_NLeagues--;
		}

		public int m_NLeagues =0;
		public League[] m_Leagues = new League[256];
	}

	public class League
	{
		public League( int asset, string name, int level, int countryId )
		{
			m_Asset = asset;
			// Both names start as the table name, and SearchGuiName may later replace GuiName.
			m_GuiName = m_ConventionalName = name;
			m_Level = level;
			m_CountryId = countryId;
			m_NTeams = 0;
		}

		public void SearchGuiName( Table langTable )
		{
			string guiName = FifaUtil.SearchTournamentString(langTable, m_Asset, 2);
			// A null lookup keeps the table name as GuiName.
			if (guiName!=null) m_GuiName = guiName;
		}
	
		public int NTeams
		{
			get	{ return m_NTeams; }
			set { m_NTeams = value; }
		}

		public Team[] Teams 
		{
			get	{ return m_Teams; }
			set { m_Teams = value; }
		}

		public string GuiName 
		{
			get	{ return m_GuiName; }
			set { m_GuiName = value; }
		}

		public string ConventionalName 
		{
			get	{ return m_ConventionalName; }
			set { m_ConventionalName = value; }
		}

		public int Asset 
		{
			get	{ return m_Asset; }
			set { m_Asset = value; }
		}

		public int Level 
		{
			get	{ return m_Level; }
			set { m_Level = value; }
		}

		public int CountryId 
		{
			get	{ return m_CountryId; }
			set { m_CountryId = value; }
		}

		public void ReplaceAllTeams( int nTeams, Team[] teams )
		{
			RemoveAllTeams();
			AddTeams( nTeams, teams );
		}

		public void AddTeams( int nTeams, Team[] teams )
		{
			for (int i=0; i<nTeams; i++)
			{
				AddTeam(teams[i]);
			}
		}

		/// <summary>
		/// Teams beyond 256 are dropped without notice.
		/// </summary>
		public void AddTeam( Team team )
		{
			if (m_NTeams<256)
			{
				Teams[NTeams++] = team;
			}
		}

		/// <summary>
		/// The count is decremented first, so reading m_Teams[i+1] stops at the old last entry.
		/// </summary>
		public void RemoveTeam( int index )
		{
			if ((index<0) || (index>=m_NTeams)) return;
			m_NTeams--;
			for (int i=index; i<m_NTeams; i++)
			{
				m_Teams[i] = m_Teams[i+1];
			}
		}

		public void ReplaceTeam( int index, Team team)
		{
			if ((index<0) || (index>=m_NTeams)) return;
			m_Teams[index] = team;
		}

		/// <summary>
		/// Only the count is reset. Old references stay in the array until later adds overwrite
		/// them.
		/// </summary>
		public void RemoveAllTeams()
		{
			m_NTeams = 0;
		}

		private Team[] m_Teams = new Team[256];
		private int m_NTeams;
		private string m_GuiName;
		private string m_ConventionalName;
		public int m_Asset;
		public int m_Level;
		public int m_CountryId;
	}

	public class Team
	{
		public int TeamId 
		{
			get	{ return m_TeamId; }
			set { m_TeamId = value; }
		}

		public string MediumName 
		{
			get	{ return m_MediumName; }
			set { m_MediumName = value; }
		}

		private int m_TeamId;
		private string m_MediumName;
	}
}
