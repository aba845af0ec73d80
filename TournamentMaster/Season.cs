/*
 * Holds a loaded season as a tree of tournaments, turns, groups and squads, plus regions that list
 * tournaments and a flat list of team ids and names. ReadFromTables builds the tree from the FIFA
 * database and language tables. It must run before the search and Produce methods, which walk the
 * same tree to refill tables. Each fixed-size array is paired with an m_N count giving how many
 * leading entries are live, and packed Rtsg ids link squads to the slots they draw teams from.
 */
using System;

namespace TournamentMaster
{
	using FifaFileLibrary;

	public class Season
	{
		public Season()
		{
		}

		/// <summary>
		/// Capacity 256; only the first m_NTournaments entries are set.
		/// </summary>
		public Tournament[]			m_Tournaments		= new Tournament[256];

		public int					m_NTournaments;

		/// <summary>
		/// Filled at the index of each region id when loaded; m_NRegions counts how many exist.
		/// </summary>
		public Region[]				m_Regions			= new Region[16];

		public int					m_NRegions;

		public Stadiums				m_Stadiums;

		public FinalStadiums		m_FinalStadiums;

		private int					m_NTeams	= 0;

		/// <summary>
		/// Parallel to m_TeamIds; both hold m_NTeams entries after ReadFromTables.
		/// </summary>
		public string[]				m_TeamNames;

		public int[]				m_TeamIds;

		/// <summary>
		/// Search for a given team name in the list of team names within the loaded FIFA data
		/// and return its ID or 0 if not found
		/// </summary>
		public int GetTeamId(string teamName)
		{

			// Exact, case-sensitive comparison, so the first of any duplicate names wins. Before
			// ReadFromTables the count is zero, so every lookup gives 0.
			for (int i=0; i<m_NTeams; i++)
			{
				if (m_TeamNames[i] == teamName)
				{
					return m_TeamIds[i];
				}
			}

			return 0;
		}

		public void SortTournaments()
		{
			// Insertion sort by tournament id using adjacent swaps, where the strict comparison
			// keeps equal ids in their existing order. Ids 4,2,3 become 2,4,3 after end=1 and
			// 2,3,4 after end=2.
			for (int end=1; end<m_NTournaments; end++)
			{
				for (int i=end; i>=1; i--)
				{
					if (m_Tournaments[i].m_TournamentId < m_Tournaments[i-1].m_TournamentId)
					{
						Tournament t = m_Tournaments[i-1];
						m_Tournaments[i-1] = m_Tournaments[i];
						m_Tournaments[i] = t;
					}
				}
			}
		}

		public void ReadFromTables	(DbFile fifaDbFile, DbFile langDbFile)
		{
			Table		reqTable		= fifaDbFile.Table[(int)(DbTableNames.leaguerequirements)];
			Table		resTable		= fifaDbFile.Table[(int)(DbTableNames.leagueresults)];
			Table		rtsgTable		= fifaDbFile.Table[(int)(DbTableNames.rtsg)];
			Table		langTable		= langDbFile.Table[(int)(LangTableNames.lang_tables)];
			Table		teamTable		= fifaDbFile.Table[(int)(DbTableNames.teams)];
			Table		regTable		= fifaDbFile.Table[(int)(DbTableNames.regions)];
			// The rest of the method reads the league results and requirements tables through
			// these two aliases.
			Table		leagTable		= resTable;
			Table		movTable		= reqTable;
			int			lastTournamentN	= -1;
			int			lastTurnN		= -1;
			Tournament	tournament		= null;
			Turn		turn			= null;
			Group		group			= null;
			Squad		squad			= null;

			// Stadiums are loaded first because each new tournament below looks up its final
			// stadium by asset id.
			m_Stadiums	= new Stadiums();
			m_Stadiums.ReadFromTables(fifaDbFile, langDbFile);

			m_FinalStadiums	= new FinalStadiums();
			m_FinalStadiums.ReadFromTables(fifaDbFile, langDbFile);

            int ix;
            Record fiRecord;
            // Overwrites column 4 of every record in the loaded regions table with -1.
            for (ix = 0; ix < regTable.Records.Length; ix++)
            {
                fiRecord    = regTable.Records[ix];
                fiRecord.IntField[4]	= -1;
            }

			int	iMoveFrom	= 0;
			// There is one league record per group. A new Tournament or Turn starts only when the
			// id differs from the previous record's, so records must arrive grouped by tournament
			// and then by turn. A tournament whose records are split apart becomes two Tournament
			// objects.
			for(int iLeague=0; iLeague < leagTable.Records.Length; iLeague++)
			{
				Record	leaguRec	= leagTable.Records[iLeague];
				Rtsg	rtsg		= new Rtsg(leaguRec.KeyField[0]);
				int		iClassN		= rtsg.TournamentId;
				int		iTurnN		= rtsg.TurnId;
				int		iGroupN		= rtsg.GroupId;
				
				if (iClassN != lastTournamentN)
				{
					tournament	= new Tournament();
					m_Tournaments[m_NTournaments]	= tournament;
					m_NTournaments++;

					lastTournamentN		= iClassN;
					// Reset so that the first record of a new tournament always opens a new turn,
					// even if its turn id equals the last one seen.
					lastTurnN			= -1;

					tournament.m_TournamentId			= rtsg.TournamentId;
					tournament.m_AssetId				= leaguRec.IntField[0];
					tournament.m_CountryId				= leaguRec.IntField[1];
					tournament.m_IsLeague				= leaguRec.IntField[2] != 0;
					tournament.m_QualifyFromThisYear	= leaguRec.IntField[17] != 0;
					tournament.m_IsPlayoff				= leaguRec.IntField[18] != 0;
					tournament.m_AppearsInTournament	= leaguRec.IntField[21] != 0;
					tournament.m_AppearsInCareer		= leaguRec.IntField[22] != 0;
					tournament.m_NYellows				= leaguRec.IntField[19];
					tournament.m_NSubstitutes			= leaguRec.IntField[20];
					tournament.m_FinalStadium			= m_FinalStadiums.GetFinalStadium(tournament.m_AssetId);

					tournament.m_ShortName				= FifaUtil.SearchTournamentString (langTable, tournament.m_AssetId, 2);
					tournament.m_LongName				= FifaUtil.SearchTournamentString (langTable, tournament.m_AssetId, 3);
					tournament.m_AreaName				= FifaUtil.SearchTournamentString (langTable, tournament.m_AssetId, 4);
					tournament.m_CountryName			= FifaUtil.SearchTournamentString (langTable, tournament.m_AssetId, 5);
				}

				if (iTurnN != lastTurnN)
				{
					turn			= new Turn();
					lastTurnN		= iTurnN;
					turn.m_Tournament	= tournament;
					tournament.m_Turns[tournament.m_NTurns] = turn;
					tournament.m_NTurns++;

					turn.m_TurnId						= lastTurnN;
					// ProduceRtsgTable writes these columns back to the same positions.
					turn.m_Stage						= leaguRec.IntField[16];
					turn.m_NGames						= leaguRec.IntField[23];
					turn.m_StartNextYear				= leaguRec.IntField[3] != 0;
					turn.m_StartMonth					= leaguRec.IntField[4];
					turn.m_StartWeek					= leaguRec.IntField[5];
					turn.m_EndNextYear					= leaguRec.IntField[6] != 0;
					turn.m_EndMonth						= leaguRec.IntField[7];
					turn.m_EndWeek						= leaguRec.IntField[8];
					turn.m_Monday						= leaguRec.IntField[9];
					turn.m_Tuesday						= leaguRec.IntField[10];
					turn.m_Wednesday					= leaguRec.IntField[11];
					turn.m_Thursday						= leaguRec.IntField[12];
					turn.m_Friday						= leaguRec.IntField[13];
					turn.m_Saturday						= leaguRec.IntField[14];
					turn.m_Sunday						= leaguRec.IntField[15];
					turn.m_UseAwayGoalRule				= leaguRec.IntField[24] != 0;
				}

				group			= new Group();
				// Every league record yields its own group, so duplicate records give duplicate
				// groups.
				group.m_Turn		= turn;
				turn.m_Groups[ turn.m_NGroups ] = group;
				turn.m_NGroups++;
				group.m_Rtsg	= rtsg;
				group.m_GroupId	= iGroupN;

				// iMoveFrom is not reset between groups: the requirements table is read in one
				// forward pass and must list its records in the same group order as the league
				// table. The loop stops at the first record of another group and leaves iMoveFrom
				// on it for the next group.
				for (; iMoveFrom < movTable.Records.Length; iMoveFrom++)
				{
					Record	movRec			= movTable.Records[iMoveFrom];
					Rtsg	rtsgMoveFrom	= new Rtsg(movRec.KeyField[0]);
					int		iClassN2		= rtsgMoveFrom.TournamentId;
					int		iTurnN2			= rtsgMoveFrom.TurnId;
					int		iGroupN2		= rtsgMoveFrom.GroupId;
					int		iSquadN2		= rtsgMoveFrom.SquadId;

					if (iClassN2 != iClassN || iTurnN2 != iTurnN || iGroupN2 != iGroupN)
					{
						break;
					}

					// Records past 32 in one group are consumed but not stored.
					if (group.m_NSquads < 32)
					{
						// The squad's own Rtsg is the one decoded from the requirements key, a
						// separate object from the group's Rtsg.
						squad			= new Squad(rtsgMoveFrom);
						squad.m_Group	= group;
						group.m_Squads[ group.m_NSquads ] = squad;
						group.m_NSquads++;

						squad.m_SquadId	= iSquadN2;
						squad.m_TeamId	= movRec.IntField[0];
					
						// These set ids on the Rtsg objects created by the Squad constructor,
						// going through Rtsg.RtsgId rather than the Squad property setters.
						squad.MoveFromRtsg.RtsgId	= movRec.IntField[1];
						squad.MoveToRtsg.RtsgId		= movRec.IntField[2];
						squad.QualifyFromRtsg.RtsgId= movRec.IntField[3];

						// A team id of -1 leaves m_MediumName null.
						if (squad.m_TeamId != -1)
						{
							squad.m_MediumName	= FifaUtil.SearchTeamString(langTable, squad.m_TeamId, 2);
						}
					}
				}
			}

			Table	cupsTable	= rtsgTable;

			// Each record ties a region to a packed id. It is kept only when SearchSquad finds
			// that squad, and then the squad's tournament is appended to the region in table
			// order, without the sorting Region.AddTournament does.
			for(int iRegion=0; iRegion < cupsTable.Records.Length; iRegion++)
			{
				Record	cupRec		= cupsTable.Records[iRegion];
				int		regionId	= cupRec.KeyField[0];
				int		countryId	= cupRec.KeyField[1];
				Rtsg	rtsg		= new Rtsg(cupRec.KeyField[2]);

				squad	= SearchSquad(rtsg);

				if (squad != null)
				{
					// Regions are created at their id's index as first seen. m_NRegions counts
					// created regions, so the loops over 0..m_NRegions-1 elsewhere assume region
					// ids run from 0 without gaps.
					if (m_Regions[regionId] == null)
					{
						m_Regions[regionId] = new Region(regionId);
						m_NRegions++;
					}

					int	n	= m_Regions[regionId].m_NTournaments;

					m_Regions[regionId].m_Tournaments[n]= squad.m_Group.m_Turn.m_Tournament;
					m_Regions[regionId].m_NTournaments	= n+1;
					m_Regions[regionId].m_RegionId		= regionId;
				}
			}

			{
				int		key				= -1;

				m_NTeams = 0;

				// Works in two passes: first count teams, then size the arrays and fill them. Only
				// a change from the previous key starts a team, so keys 1,1,2,1 count as three
				// teams, with id 1 listed twice.
				for(int iTeam=0; iTeam < teamTable.Records.Length; iTeam++)
				{
					Record	teamRecord	= teamTable.Records[iTeam];
					int		recKey		= teamRecord.KeyField[0];

					if (recKey != key)
					{
						key	= recKey;
						m_NTeams++;
					}
				}

				m_TeamNames		= new string[m_NTeams];
				m_TeamIds		= new int[m_NTeams];
				m_NTeams		= 0;
				key				= -1;

				for(int iTeam=0; iTeam < teamTable.Records.Length; iTeam++)
				{
					Record	teamRecord	= teamTable.Records[iTeam];
					int		recKey		= teamRecord.KeyField[0];

					if (recKey != key)
					{
						key					= recKey;
						m_TeamIds[m_NTeams]	= recKey;
						m_TeamNames[m_NTeams]= FifaUtil.SearchTeamString	(langTable, key, 2);
						m_NTeams++;
					}
				}
			}
		}
		/// <summary>
		/// Descends by tournament, turn and group id, then matches the full packed id against each
		/// squad's own Rtsg. An id of -1 means no slot and yields null, as does finding no match.
		/// </summary>
		public Squad SearchSquad(Rtsg	rtsg)
		{
			if (rtsg.RtsgId == -1)
			{
				return null;
			}

			for(int tournamentIndex=0; tournamentIndex<m_NTournaments; tournamentIndex++)
			{			
				Tournament tournament = m_Tournaments[tournamentIndex];

				if (tournament.m_TournamentId == rtsg.TournamentId)
				{
					for(int turnIndex=0; turnIndex<tournament.m_NTurns; turnIndex++)
					{
						Turn turn = tournament.m_Turns[turnIndex];

						if (turn.m_TurnId == rtsg.TurnId)
						{
							for(int groupIndex=0; groupIndex<turn.m_NGroups; groupIndex++)
							{
								Group group = turn.m_Groups[groupIndex];

								if (group.m_GroupId == rtsg.GroupId)
								{
									for(int squadIndex=0; squadIndex<group.m_NSquads; squadIndex++)
									{
										Squad squad = group.m_Squads[squadIndex];

										if (rtsg.IsEqual(squad.m_Rtsg))
										{
											return squad;
										}
									}
								}
							}
						}
					}
				}
			}

			return null;
		}

	/// <summary>
	/// Scans every squad for one whose move-from or qualify-from names the given slot, skipping the
	/// squad that is that slot itself. Returns the first match in tournament, turn, group and squad
	/// order.
	/// </summary>
	public Squad SearchUsedSquad(Rtsg	rtsg)
	{
		if (rtsg.RtsgId == -1)
		{
			return null;
		}

		for(int tournamentIndex=0; tournamentIndex<m_NTournaments; tournamentIndex++)
		{			
			Tournament tournament = m_Tournaments[tournamentIndex];

			for(int turnIndex=0; turnIndex<tournament.m_NTurns; turnIndex++)
			{
				Turn turn = tournament.m_Turns[turnIndex];

				for(int groupIndex=0; groupIndex<turn.m_NGroups; groupIndex++)
				{
					Group group = turn.m_Groups[groupIndex];

					for(int squadIndex=0; squadIndex<group.m_NSquads; squadIndex++)
					{
						Squad squad = group.m_Squads[squadIndex];

						if (!rtsg.IsEqual(squad.m_Rtsg))
						{
							if (rtsg.IsEqual(squad.MoveFromRtsg))
							{
								return squad;
							}

							if (rtsg.IsEqual(squad.QualifyFromRtsg))
							{
								return squad;
							}
						}
					}
				}
			}
		}

		return null;
	}

		/// <summary>
		/// Works in two passes: count groups to size the table, then write one record per group in
		/// tree order, keyed by the group's packed id.
		/// </summary>
		public void ProduceRtsgTable(Table rtsgTable)
		{
			int nrecords = 0;
			
			for (int i=0; i<m_NTournaments; i++)
			{
				Tournament tournament = m_Tournaments[i];

				for (int j=0; j<tournament.m_NTurns; j++)
				{
					Turn turn = tournament.m_Turns[j];

					nrecords += turn.m_NGroups;
				}	
			}

			rtsgTable.ResizeRecords(nrecords);

			int	iRecord = 0;
			for (int k=0; k<m_NTournaments; k++)
			{
				Tournament tournament = m_Tournaments[k];

				for (int l=0; l<tournament.m_NTurns; l++)
				{
					Turn turn = tournament.m_Turns[l];

					for (int m=0; m<turn.m_NGroups; m++)
					{
						Group group = turn.m_Groups[m];

						Record	rtsgRec	= rtsgTable.Records[iRecord];
						
						iRecord++;

						rtsgRec.KeyField[0]	= group.m_Rtsg.RtsgId;

						// Column positions match those ReadFromTables reads from the league table,
						// so loading and writing back keeps each value in place.
						rtsgRec.IntField[0]		= tournament.m_AssetId;
						rtsgRec.IntField[1]		= tournament.m_CountryId;
						rtsgRec.IntField[2]		= tournament.m_IsLeague			? 1 : 0;
						rtsgRec.IntField[3]		= turn.m_StartNextYear			? 1 : 0;
						rtsgRec.IntField[4]		= turn.m_StartMonth;
						rtsgRec.IntField[5]		= turn.m_StartWeek;
						rtsgRec.IntField[6]		= turn.m_EndNextYear			? 1 : 0;
						rtsgRec.IntField[7]		= turn.m_EndMonth;
						rtsgRec.IntField[8]		= turn.m_EndWeek;
						rtsgRec.IntField[9]		= turn.m_Monday;
						rtsgRec.IntField[10]	= turn.m_Tuesday;
						rtsgRec.IntField[11]	= turn.m_Wednesday;
						rtsgRec.IntField[12]	= turn.m_Thursday;
						rtsgRec.IntField[13]	= turn.m_Friday;
						rtsgRec.IntField[14]	= turn.m_Saturday;
						rtsgRec.IntField[15]	= turn.m_Sunday;

						rtsgRec.IntField[16]	= turn.m_Stage;
						rtsgRec.IntField[17]	= tournament.m_QualifyFromThisYear	? 1 : 0;
						rtsgRec.IntField[18]	= tournament.m_IsPlayoff			? 1 : 0;

						rtsgRec.IntField[21]	= tournament.m_AppearsInTournament	? 1 : 0;
						rtsgRec.IntField[22]	= tournament.m_AppearsInCareer		? 1 : 0;

						rtsgRec.IntField[23]	= turn.m_NGames;

						rtsgRec.IntField[19]	= tournament.m_NYellows;
						rtsgRec.IntField[20]	= tournament.m_NSubstitutes;
						rtsgRec.IntField[24]	= turn.m_UseAwayGoalRule			? 1 : 0;
					}
				}	
			}
		}

		/// <summary>
		/// Writes one record per tournament with a non-zero final stadium, keyed by asset id. The
		/// second pass uses the same test, so it fills exactly the counted records.
		/// </summary>
		public void ProduceFinalStadiumTable(Table finalStadiumTable)
		{
			int nrecords = 0;
			
			for (int k=0; k<m_NTournaments; k++)
			{
				Tournament tournament = m_Tournaments[k];

				if (tournament.m_FinalStadium != 0)
				{
					nrecords++;
				}
			}

			finalStadiumTable.ResizeRecords(nrecords);

			// Widens the descriptor's range at index 0 to cover at least 1 through 123 before any
			// values are stored.
			if (finalStadiumTable.TableDescriptor.MinValues[0] > 1)
			{
				finalStadiumTable.TableDescriptor.MinValues[0] = 1;
			}

			if (finalStadiumTable.TableDescriptor.MaxValues[0] < 123)
			{
				finalStadiumTable.TableDescriptor.MaxValues[0] = 123;
			}


			nrecords	= 0;
			for (int k=0; k<m_NTournaments; k++)
			{
				Tournament tournament = m_Tournaments[k];

				if (tournament.m_FinalStadium != 0)
				{
					Record	finalStadiumRec	= finalStadiumTable.Records[nrecords];

					finalStadiumRec.KeyField[0]	= tournament.m_AssetId;
					finalStadiumRec.IntField[0]	= tournament.m_FinalStadium;
				
					nrecords++;
				}
			}
		}

		/// <summary>
		/// Writes one record per squad in tree order, keyed by the squad's own packed id. Columns
		/// 0-3 are the ones ReadFromTables reads back, and 4-11 are cleared to 0.
		/// </summary>
		public void ProduceTeamLookupTable(Table teamLookupTable)
		{
			int nrecords = 0;
			
			for (int k=0; k<m_NTournaments; k++)
			{
				Tournament tournament = m_Tournaments[k];

				for (int l=0; l<tournament.m_NTurns; l++)
				{
					Turn turn = tournament.m_Turns[l];

					for (int m=0; m<turn.m_NGroups; m++)
					{
						Group group = turn.m_Groups[m];

						nrecords += group.m_NSquads;
					}
				}	
			}

			teamLookupTable.ResizeRecords(nrecords);

			
			int	iRecord = 0;
			for (int k=0; k<m_NTournaments; k++)
			{
				Tournament tournament = m_Tournaments[k];

				for (int l=0; l<tournament.m_NTurns; l++)
				{
					Turn turn = tournament.m_Turns[l];

					for (int m=0; m<turn.m_NGroups; m++)
					{
						Group group = turn.m_Groups[m];

						for (int n=0; n<group.m_NSquads; n++)
						{
							Squad squad = group.m_Squads[n];

							Record	teamRec	= teamLookupTable.Records[iRecord];
						
							iRecord++;

							teamRec.KeyField[0]		=	squad.m_Rtsg.RtsgId;

							teamRec.IntField[0]		=	squad.m_TeamId;
							teamRec.IntField[1]		=	squad.MoveFromRtsg.RtsgId;
							teamRec.IntField[2]		=	squad.MoveToRtsg.RtsgId;

							// A null qualify-from is written as -1.
							if (squad.QualifyFromRtsg != null)
							{
								teamRec.IntField[3]		=	squad.QualifyFromRtsg.RtsgId;
							}
							else
							{
								teamRec.IntField[3]		=	-1;
							}

							teamRec.IntField[4]		=	0;
							teamRec.IntField[5]		=	0;
							teamRec.IntField[6]		=	0;
							teamRec.IntField[7]		=	0;
							teamRec.IntField[8]		=	0;
							teamRec.IntField[9]		=	0;
							teamRec.IntField[10]	=	0;
							teamRec.IntField[11]	=	0;
						}
					}
				}	
			}
		}

		/// <summary>
		/// Writes one record per region and tournament, keyed by region id, the tournament's
		/// country and the packed id of its first turn's first group.
		/// </summary>
		public void ProduceRegionTable(Table regionTable)
		{
			int nrecords = 0;
			
			for (int k=0; k<m_NRegions; k++)
			{
				Region region = m_Regions[k];

				nrecords += region.m_NTournaments;
			}

			regionTable.ResizeRecords(nrecords);

			
			int	iRecord = 0;
			for (int k=0; k<m_NRegions; k++)
			{
				Region region = m_Regions[k];

				for(int iTournament=0; iTournament<region.m_NTournaments; iTournament++)
				{
					Tournament tournament = region.m_Tournaments[iTournament];

					Record	regionRec	= regionTable.Records[iRecord];
						
					iRecord++;

					regionRec.KeyField[0]	= region.m_RegionId;
					regionRec.KeyField[1]	= tournament.m_CountryId;
					// Needs at least one turn and one group. Every tournament built by
					// ReadFromTables has both, since it is created only together with a group.
					regionRec.KeyField[2]	= tournament.m_Turns[0].m_Groups[0].m_Rtsg.RtsgId;
				}
			}
		}

		/// <summary>
		/// Rebuilds the language table, taken to hold generic, tournament, stadium and team strings
		/// in that order, with section sizes from the FifaUtil counters. Tournament strings use key
		/// TournamentStringBase + assetId*10 + i for i from 2 to 5. An asset of 7 with i=3 gives
		/// base+73, and decoding divides the difference by 10 to get 7 back.
		/// </summary>
		public void ProduceLanguageTable(Table langTable)
		{

			int nNewTournaments=0;

			for (int k=0; k<m_NTournaments; k++)
			{
				Tournament tournament = m_Tournaments[k];

				if (tournament.m_AssetId!=0)
				{
					// Four fresh strings (short, long, area and country name) are written for
					// every tournament with a non-zero asset.
					nNewTournaments+=4;
				}
				
			}

			int	startTournamentSection	= FifaUtil.CountGenericString(langTable);
			int	endTournamentSection	= FifaUtil.CountTournamentString(langTable);
			int	endStadiumSection		= FifaUtil.CountStadiumString(langTable);
			int	endTeamSection			= FifaUtil.CountTeamString(langTable);

			int nOriginalStrings2Bremoved=0;
			// Counts the old tournament strings that are carried over: those whose asset decodes
			// to 0 or matches no loaded tournament. Strings of loaded tournaments are replaced by
			// the fresh ones.
			for (int i=startTournamentSection ; i<startTournamentSection+endTournamentSection ; i++)
			{
				int k=langTable.Records[i].KeyField[0];
				k-=FifaUtil.TournamentStringBase;
				k/=10;
				if (k==0)
				{
					nOriginalStrings2Bremoved++;
					continue;
				}
				bool bFound=false;
				for (int j=0; j<m_NTournaments; j++)
				{
					Tournament tournament = m_Tournaments[j];

					if (tournament.m_AssetId==k)
					{
						bFound=true;
					}
				}
				if (bFound==false)
				{
					nOriginalStrings2Bremoved++;
				}
			}

			// The layout is generic strings, then fresh tournament strings, then carried-over
			// ones, then the stadium and team sections.
			int nrecords = startTournamentSection+nNewTournaments+nOriginalStrings2Bremoved+endStadiumSection + endTeamSection;

			Record[] Csv				= new Record[nrecords];

			Array.Copy(langTable.Records, 0, Csv, 0, startTournamentSection);

			int	iRecord	= startTournamentSection;

			for (int k=0; k<m_NTournaments; k++)
			{
				Tournament tournament = m_Tournaments[k];
				if (tournament.m_AssetId==0)
				{
					continue;
				}
				for (int i=2 ; i<=5 ; i++)
				{
					Record rec = new Record(langTable.TableDescriptor);

					rec.KeyField[0]		= FifaUtil.TournamentStringBase+tournament.m_AssetId*10+i;
					string	strInfo			= null;

					switch (i)
					{
						case 2:
							strInfo			= tournament.m_ShortName;
							break;
						case 3:
							strInfo			= tournament.m_LongName;
							break;
						case 4:
							strInfo			= tournament.m_AreaName;
							break;
						case 5:
							strInfo			= tournament.m_CountryName;
							break;
					}
					if (strInfo == null)
					{
						// A missing name is stored as "N/D" so that all four keys still exist.
						strInfo = "N/D";
					}
					rec.StringField[0]		= strInfo;


					Csv[iRecord] = rec;
					iRecord++;
				}
			}

			// Uses the same test as the counting loop, so this fills exactly the counted slots.
			for(int iRecord2=startTournamentSection; iRecord2 < startTournamentSection+endTournamentSection; iRecord2++)
			{
				int	assetID	= langTable.Records[iRecord2].KeyField[0];
				assetID-=FifaUtil.TournamentStringBase;
				assetID/=10;
				bool	bIsNewOne	= false;

				if (assetID!=0)
				{
					for (int k=0; k<m_NTournaments; k++)
					{
						Tournament tournament = m_Tournaments[k];

						if (tournament.m_AssetId==assetID)
						{
							bIsNewOne	= true;
							continue;
						}
					}
				}

				if (bIsNewOne==false)
				{
					Csv[iRecord] = langTable.Records[iRecord2];
					iRecord++;
				}				
			}

			Array.Copy(langTable.Records, startTournamentSection+endTournamentSection, 
				Csv, startTournamentSection+nNewTournaments+nOriginalStrings2Bremoved, endStadiumSection);


			Array.Copy(langTable.Records, startTournamentSection+endTournamentSection+endStadiumSection, 
				Csv, startTournamentSection+nNewTournaments+nOriginalStrings2Bremoved+endStadiumSection, endTeamSection);


			// The table is resized first so its record array has room for the sorted copy.
			langTable.ResizeRecords(nrecords);
			int[]	ids	= new int[nrecords];

			for(int iSorted=0; iSorted < nrecords; iSorted++)
			{
				ids[iSorted]		= Csv[iSorted].KeyField[0];
			}  
			
			// Sorts the records by key through the parallel id array.
			System.Array.Sort(ids, Csv);


			Array.Copy(Csv, 0, langTable.Records, 0, nrecords);
		}

		public void ProduceManagerTable(Table managerTable)
		{
		}

		/// <summary>
		/// Returns the first tournament with the given asset id, or null.
		/// </summary>
		public Tournament GetTournamentFromAsset(int asset)
		{
			for(int i=0 ; i<m_NTournaments ; i++)
			{
				if (m_Tournaments[i].m_AssetId == asset)
				{
					return m_Tournaments[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Renames a tournament id wherever it appears: on the tournament itself and in the
		/// tournament part of every packed id in the tree, including links from other tournaments'
		/// squads. Setting Rtsg.TournamentId re-packs the whole id, so the turn, group and squad
		/// parts keep their values.
		/// </summary>
		public void ChangeTournamentId(int originalId, int newId)
		{
			for(int i=0; i<m_NTournaments; i++)
			{
				Tournament tournament = m_Tournaments[i];

				if (tournament.m_TournamentId == originalId)
				{
					tournament.m_TournamentId = newId;
				}

				for(int j=0; j<tournament.m_NTurns; j++)
				{
					Turn turn = tournament.m_Turns[j];

					for(int k=0; k<turn.m_NGroups; k++)
					{
						Group group = turn.m_Groups[k];
						if (group.m_Rtsg.TournamentId == originalId)
						{
							group.m_Rtsg.TournamentId = newId;
						}

						for(int l=0; l<group.m_NSquads; l++)
						{
							Squad squad = group.m_Squads[l];

							if (squad.m_Rtsg.TournamentId == originalId)
							{
								squad.m_Rtsg.TournamentId = newId;
							}
							if (squad.MoveFromRtsg.TournamentId == originalId)
							{
								squad.MoveFromRtsg.TournamentId = newId;
							}
							if (squad.MoveToRtsg.TournamentId == originalId)
							{
								squad.MoveToRtsg.TournamentId = newId;
							}
							if (squad.QualifyFromRtsg.TournamentId == originalId)
							{
								squad.QualifyFromRtsg.TournamentId = newId;
							}
						}
					}
				}
			}

			for(int i=0; i<m_NRegions; i++)
			{
				Region region = m_Regions[i];

				for(int j=0; j<region.m_NTournaments; j++)
				{
					if (region.m_Tournaments[j].m_TournamentId == originalId)
					{
						region.m_Tournaments[j].m_TournamentId = newId;
					}
				}
			}
		}

		/// <summary>
		/// Appends a region whose id is the current count, and fails once all 16 slots are used.
		/// </summary>
		public bool AddRegion()
		{
			if ( m_NRegions >= m_Regions.Length)
			{
				return false;
			}

			m_Regions[m_NRegions] = new Region(m_NRegions);
			m_NRegions++;

			return true;
		}

		/// <summary>
		/// Removes the highest-numbered region together with its tournament list, but never goes
		/// below 6 regions.
		/// </summary>
		public bool RemoveRegion()
		{
			if (m_NRegions <= 6)
			{
				return false;
			}

			m_NRegions--;
			m_Regions[m_NRegions] = null;
			
			return true;
		}
	}
}
