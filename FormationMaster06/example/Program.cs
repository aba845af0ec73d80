using System;
using FifaFileLibrary;
using FormationMaster06;

namespace FormationExample
{
	/// <summary>
	/// Opens a formation database, prints its formations, keeps only the named ones in its table 9
	/// and saves it: FormationExample.exe path\to\formations.db
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			DbFile db = new DbFile(args[0]);
			FormationList list = new FormationList();
			list.ReadFromTables(db, null);
			foreach (Formation formation in list.Formations)
			{
				string[] roles = Array.ConvertAll(formation.Roles, Formation.RoleToString);
				Console.WriteLine(formation.Id + " " + formation.Name + ": " + String.Join(", ", roles));
			}
			list.ProduceFormationsTable(db.Table[9]);
			db.Save(db.FileName);
			Console.WriteLine("Saved " + db.Table[9].Records.Length + " formations to " + db.FileName);
		}
	}
}
