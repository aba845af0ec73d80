/*
 * Holds one formation as an id, a name capped at nine characters and thirteen role slots, and
 * turns numeric role codes into display text. A formation is built either with default roles for a
 * given id or from a database Record, whose KeyField[0], StringField[0] and first thirteen
 * IntField entries become id, name and roles. FormationList.ProduceFormationsTable writes these
 * fields back in the same layout, so the slot order must stay matched on both sides.
 */
using System;
using FifaFileLibrary;

namespace FormationMaster06
{
    /// <summary>
    /// Data structure that holds everything neccessary to describe a formation
    /// </summary>
    public class Formation
    {
        private string m_Name;
        public string Name
        {
            set
            {
                // Names longer than nine characters are cut to their first nine, so "Diamond
                // 4-4-2" (13 characters) is stored as "Diamond 4". A null value throws on the
                // Length access.
                if (value.Length <= 9)
                {
                    m_Name = value;
                }
                else
                {
                    m_Name = value.Substring(0, 9);
                }
            }

            get { return m_Name; }
        }

        private int m_Id;
        public int Id
        {
            set
            {
                m_Id = value;
            }
            get { return m_Id; }
        }

        /// <summary>
        /// The array is exposed directly, so callers that change its elements change this
        /// formation. The two constructors always create it with 13 entries, and FormationList
        /// reads exactly indexes 0 to 12.
        /// </summary>
        private ERole[] m_Roles;
        public ERole[] Roles
        {
            set { m_Roles = value; }
            get { return m_Roles; }
        }

        public override string ToString()
        {
            return m_Name;
        }

        /// <summary>
        /// Creates the placeholder formation that FormationList puts in any id slot the database
        /// left empty. Its name "&lt;Empty&gt;" has seven characters, so it is not truncated, and
        /// ProduceFormationsTable leaves formations with this exact name out of the written table.
        /// </summary>
        public Formation(int id)
        {
            m_Id = id;
            Name = "<Empty>";
            m_Roles = new ERole[13];

            // The default layout gives eleven starting roles in slots 0 to 10, followed by
            // Substitute in slot 11 and Tribune in slot 12.
            m_Roles[0] = ERole.Goalkeeper;
            m_Roles[1] = ERole.Left_Wing_Back;
            m_Roles[2] = ERole.Left_Central_Back;
            m_Roles[3] = ERole.Right_Central_Back;
            m_Roles[4] = ERole.Right_Wing_Back;
            m_Roles[5] = ERole.Left_Midfielder;
            m_Roles[6] = ERole.Left_Central_Midfielder;
            m_Roles[7] = ERole.Right_Central_Midfielder;
            m_Roles[8] = ERole.Right_Midfielder;
            m_Roles[9] = ERole.Left_Striker;
            m_Roles[10] = ERole.Right_Striker;
            m_Roles[11] = ERole.Substitute;
            m_Roles[12] = ERole.Tribune;
        }

        public Formation(Record r)
        {
            m_Id = r.KeyField[0] ;
            // The name goes through the Name setter, so a stored name longer than nine characters
            // is truncated here as well.
            Name = r.StringField[0] ;

            m_Roles = new ERole[13];
            for (int i = 0; i < 13; i++)
            {
                // Each stored integer is cast straight to ERole without any range check.
                m_Roles[i] = (ERole)r.IntField[i];
            }
        }

        /// <summary>
        /// Converts an ERole to the String that is used in FM06 database
        /// </summary>
        /// <param name="role">ERole the role to convert</param>
        /// <returns>String</returns>
        public static String RoleToString(ERole role)
        {
            // The switch works on the numeric code rather than on enum member names. Codes 0 to 32
            // each get their own text.
            switch ((int)role)
            {
                case 0:
                    return "Goalkeeper";
                case 1:
                    return "Sweeper";
                case 2:
                    return "Right Wing Back";
                case 3:
                    return "Right Back";
                case 4:
                    return "Right/Central Back";
                case 5:
                    return "Central Back";
                case 6:
                    return "Left/Central Back";
                case 7:
                    return "Left Back";
                case 8:
                    return "Left Wing Back";
                case 9:
                    return "Right Defensive Midfielder";
                case 10:
                    return "Right/Central Defensive Midfielder";
                case 11:
                    return "Central Defensive Midfielder";
                case 12:
                    return "Left/Central Defensive Midfielder";
                case 13:
                    return "Left Defensive Midfielder";
                case 14:
                    return "Right Wing Midfielder";
                case 15:
                    return "Right Midfielder";
                case 16:
                    return "Right/Central Midfielder";
                case 17:
                    return "Central Midfielder";
                case 18:
                    return "Left/Central Midfielder";
                case 19:
                    return "Left Midfielder";
                case 20:
                    return "Left Wing Midfielder";
                case 21:
                    return "Right Advanced Midfielder";
                case 22:
                    return "Right/Central Advenced Midfielder";
                case 23:
                    return "Central Advenced Midfielder";
                case 24:
                    return "Left/Central Advenced Midfielder";
                case 25:
                    return "Left Advanced Midfielder";
                case 26:
                    return "Right Forfward";
                case 27:
                    return "Central Forfward";
                case 28:
                    return "Left Forfward";
                case 29:
                    return "Rigth Striker";
                case 30:
                    return "Central Striker";
                case 31:
                    return "Left Striker";
                case 32:
                    return "Substitute";
                // Any other value, including negative codes and codes above 32, falls through to
                // "Tribune".
                default:
                    return "Tribune";
            }
        }
    }
}
