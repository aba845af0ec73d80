using System;
using System.IO;

namespace FreeKickMaster
{
	/// <summary>
	/// One set play, read whole from its .FKS file and written back whole. Layout, every number an
	/// int32, little-endian; positions in file units (see Util), angles in 1/256 of a turn:
	/// action id (0 corner, 1 direct, 2 indirect free kick) | scheme id | position id | ball x | ball y |
	/// unknown ball x | unknown ball y | standing count, then per standing:
	///   action (6 standing, 1 wall, 2 kicker, 7 post-man) | angle versus | angle | unknown angle | x | y |
	///   unknown x | unknown y | player count, then per player:
	///     team (0 attacking, 1 defending) | control | unknown 1 | unknown 2 | movement count, then per
	///     movement: x | y (offsets from the standing).
	/// </summary>
	public class Setplay
	{
		public int m_ActionId;
		public int m_SchemeId;
		public int m_PositionId;
		public int m_BallX;
		public int m_BallY;
		public int m_UnkBallX;
		public int m_UnkBallY;
		public int m_NStandings;
		public Standing[] m_Standings;
		string m_FileName;

		public Setplay(string fksPath)
		{
			m_FileName = fksPath;
			using (BinaryReader reader = new BinaryReader(File.OpenRead(fksPath)))
			{
				m_ActionId = reader.ReadInt32();
				m_SchemeId = reader.ReadInt32();
				m_PositionId = reader.ReadInt32();
				m_BallX = reader.ReadInt32();
				m_BallY = reader.ReadInt32();
				m_UnkBallX = reader.ReadInt32();
				m_UnkBallY = reader.ReadInt32();
				m_NStandings = reader.ReadInt32();
				m_Standings = new Standing[m_NStandings];
				for (int i = 0; i < m_NStandings; i++)
					m_Standings[i] = new Standing(reader);
			}
		}

		/// <summary>Writes the set play back to the file it was read from.</summary>
		public void Save()
		{
			using (BinaryWriter writer = new BinaryWriter(File.Create(m_FileName)))
			{
				foreach (int value in new int[] { m_ActionId, m_SchemeId, m_PositionId, m_BallX, m_BallY, m_UnkBallX, m_UnkBallY, m_NStandings })
					writer.Write(value);
				foreach (Standing standing in m_Standings)
					standing.Save(writer);
			}
		}

		public override string ToString()
		{
			return Path.GetFileNameWithoutExtension(m_FileName);
		}
	}

	public class Standing
	{
		public int m_Action;
		public int m_AngleVersus;
		public int m_Angle;
		public int m_UnkAngle;
		public int m_X;
		public int m_Y;
		public int m_UnkX;
		public int m_UnkY;
		public int m_NPlayers;
		public Player[] m_Players;

		public Standing(BinaryReader reader)
		{
			m_Action = reader.ReadInt32();
			m_AngleVersus = reader.ReadInt32();
			m_Angle = reader.ReadInt32();
			m_UnkAngle = reader.ReadInt32();
			m_X = reader.ReadInt32();
			m_Y = reader.ReadInt32();
			m_UnkX = reader.ReadInt32();
			m_UnkY = reader.ReadInt32();
			m_NPlayers = reader.ReadInt32();
			m_Players = new Player[m_NPlayers];
			for (int i = 0; i < m_NPlayers; i++)
				m_Players[i] = new Player(reader);
		}

		public void Save(BinaryWriter writer)
		{
			foreach (int value in new int[] { m_Action, m_AngleVersus, m_Angle, m_UnkAngle, m_X, m_Y, m_UnkX, m_UnkY, m_NPlayers })
				writer.Write(value);
			foreach (Player player in m_Players)
				player.Save(writer);
		}
	}

	public class Player
	{
		public int m_Team;
		public int m_Control;
		public int m_Unk1;
		public int m_Unk2;
		public int m_NMovements;
		public Movement[] m_Movements;

		public Player(BinaryReader reader)
		{
			m_Team = reader.ReadInt32();
			m_Control = reader.ReadInt32();
			m_Unk1 = reader.ReadInt32();
			m_Unk2 = reader.ReadInt32();
			m_NMovements = reader.ReadInt32();
			m_Movements = new Movement[m_NMovements];
			for (int i = 0; i < m_NMovements; i++)
				m_Movements[i] = new Movement(reader);
		}

		public void Save(BinaryWriter writer)
		{
			foreach (int value in new int[] { m_Team, m_Control, m_Unk1, m_Unk2, m_NMovements })
				writer.Write(value);
			foreach (Movement movement in m_Movements)
				movement.Save(writer);
		}
	}

	public class Movement
	{
		public int m_X;
		public int m_Y;

		public Movement(BinaryReader reader)
		{
			m_X = reader.ReadInt32();
			m_Y = reader.ReadInt32();
		}

		public void Save(BinaryWriter writer)
		{
			writer.Write(m_X);
			writer.Write(m_Y);
		}
	}
}
