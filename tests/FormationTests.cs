/*
 * Tests reading and writing the formation table of a temporary install's fmformation.db. Reading
 * fills twenty slots of a FormationList, and ids without a record get the default name and roles.
 * Producing the table writes back only the named formations, and a fresh read of the saved file
 * returns the same names and roles.
 */
using System;
using System.IO;
using FifaFileLibrary;
using FormationMaster06;
using Xunit;

namespace Tests
{
	public class FormationTests
	{
		/// <summary>
		/// Each call opens a new DbFile, so a saved change is seen only through another instance.
		/// </summary>
		static DbFile Formations()
		{
			return new DbFile(Path.Combine(Temp.Install(), "data", "fmformation.db"));
		}

		[Fact]
		public void ReadingFillsEverySlotAndGapsGetTheDefault()
		{
			FormationList list = new FormationList();
			list.ReadFromTables(Formations(), null);

			Assert.Equal(20, list.Formations.Length);
			Assert.Equal("4-3-3", list.Formations[1].Name);
			Assert.Equal("4-4-2 Dia", list.Formations[8].Name);
			// Slot 2 holds id 3, so slot index is id minus one; this id has no record and shows
			// the defaults.
			Formation gap = list.Formations[2];
			Assert.Equal(3, gap.Id);
			Assert.Equal("<Empty>", gap.Name);
			Assert.Equal(ERole.Left_Wing_Back, gap.Roles[1]);
			Assert.Equal(ERole.Right_Wing_Back, gap.Roles[4]);
			Assert.Equal("Right Wing Back", Formation.RoleToString(gap.Roles[4]));
			Assert.Equal("Tribune", Formation.RoleToString(gap.Roles[12]));
		}

		[Fact]
		public void ProducingWritesTheNamedFormationsPackedAndTheyComeBack()
		{
			DbFile db = Formations();
			FormationList list = new FormationList();
			list.ReadFromTables(db, null);
			// Naming slot 0 "<Empty>" drops id 1 from the table, and naming slot 11 adds id 12.
			// That gives the keys 2, 5, 9, 12 checked below.
			list.Formations[0].Name = "<Empty>";
			list.Formations[11].Name = "5-3-2";
			list.Formations[11].Roles[9] = ERole.Central_Striker;

			list.ProduceFormationsTable(db.Table[9]);
			db.Save(db.FileName);

			// Reopening from disk checks what Save wrote, not the in-memory table.
			Table table = new DbFile(db.FileName).Table[9];
			Assert.Equal(new[] { 2, 5, 9, 12 }, Array.ConvertAll(table.Records, r => r.KeyField[0]));
			FormationList again = new FormationList();
			again.ReadFromTables(new DbFile(db.FileName), null);
			for (int i = 0; i < 20; i++)
			{
				Assert.Equal(list.Formations[i].Name, again.Formations[i].Name);
				Assert.Equal(list.Formations[i].Roles, again.Formations[i].Roles);
			}
		}
	}
}
