using FifaFileLibrary;

namespace FormationMaster06
{
    /// <summary>
    /// Contains a list of all formations, read from a DbFile
    /// </summary>
    public class FormationList
    {
        /// <summary>
        /// Upper bound on formation slots; formation ids map to array index id - 1, so ids must lie
        /// in 1..20.
        /// </summary>
        public const int MAX_N_FORMATIONS = 20;

        private Formation[] m_Formations;
        public Formation[] Formations
        {
            get { return m_Formations; }
            set { m_Formations = value; }
        }

        /// <summary>
        /// Constructor, allocates the formation slots
        /// </summary>
        public FormationList()
        {
            m_Formations = new Formation[MAX_N_FORMATIONS];
        }

        /// <summary>
        /// Reads the formation list
        /// </summary>
        /// <param name="fifaDbFile">FifaFileLibrary.DbFile, the opened FmFormation.fdb</param>
        /// <param name="langDbFile">FifaFileLibrary.DbFile, the opened main_eng.fdb</param>
        public void ReadFromTables(DbFile fifaDbFile, DbFile langDbFile)
        {
            // Formations are read from table index 9 of the formation database; langDbFile is not
            // used here.
            Table formationTable = fifaDbFile.Table[9];
            int nFormations = formationTable.Records.Length;

            // Records past the twentieth are ignored, so a larger table loses its tail on read.
            if (nFormations > MAX_N_FORMATIONS)
                nFormations = MAX_N_FORMATIONS;

            for (int i = 0; i < nFormations; i++)
            {
                Record formationRecord = formationTable.Records[i];
                int formID = formationRecord.KeyField[0];
                // Slot is chosen by the record's key, not its order; an id of 0 or above 20
                // throws, and a duplicate id overwrites the earlier record.
                m_Formations[formID - 1] = new Formation(formationRecord);
            }

            // Every slot not filled from the table gets a default formation, so no slot is ever
            // left null and later passes can dereference freely.
            for (int i = 0; i < MAX_N_FORMATIONS; i++)
            {
                if (m_Formations[i] == null)
                {
                    m_Formations[i] = new Formation(i + 1);
                }
            }
        }

        /// <summary>
        /// Produces the "clean and sound", slim formation table
        /// </summary>
        /// <param name="formationTable">FifaFileLibrary.Table, the table to fill in</param>
        public void ProduceFormationsTable(Table formationTable)
        {
            // First pass counts named formations so the table can be sized exactly before writing.
            int nFormations = 0;

            for (int i = 0; i < MAX_N_FORMATIONS; i++)
            {
                // Slots still named "<Empty>" are left out of the written table.
                if (m_Formations[i].Name != "<Empty>")
                {
                    nFormations++;
                }
            }

            formationTable.ResizeRecords(nFormations);
            // Reused as the write cursor, so records are packed densely in slot order, e.g. slots
            // 1, 4 and 7 named give records 0, 1 and 2.
            nFormations = 0;

            for (int i = 0; i < MAX_N_FORMATIONS; i++)
            {
                if (m_Formations[i].Name != "<Empty>")
                {
                    Record r = formationTable.Records[nFormations++];
                    r.KeyField[0] = m_Formations[i].Id;
                    r.StringField[0] = m_Formations[i].Name;
                    // Each record carries 13 role fields, matching the length of Roles.
                    for (int j = 0; j < 13; j++)
                    {
                        r.IntField[j] = (int)m_Formations[i].Roles[j];
                    }
                }
            }
        }
    }
}
