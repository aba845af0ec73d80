/*
 * Checks the database classes and the string lookups over a language table. Language builds an
 * in-memory table whose records each carry one integer key and one 20-wide text, taken from
 * alternating key and text arguments. The database test writes two tables, reopens them, edits and
 * saves again. It reads the file back each time, so only what reached the disk counts.
 */
using System;
using System.IO;
using FifaFileLibrary;
using Xunit;
using Record = FifaFileLibrary.Record;

namespace Tests
{
	public class DatabaseTests
	{
		/// <summary>
		/// Fills only the first key and string field; integer fields keep whatever a new record
		/// holds.
		/// </summary>
		static Record Row(TableDescriptor descriptor, int key, string text)
		{
			Record r = new Record(descriptor);
			r.KeyField[0] = key;
			r.StringField[0] = text;
			return r;
		}

		static Table Language(params object[] keysAndTexts)
		{
			TableDescriptor d = new TableDescriptor("stringid:key:0:40000000", "text:string:20");
			Record[] records = new Record[keysAndTexts.Length / 2];
			for (int i = 0; i < records.Length; i++)
				records[i] = Row(d, (int)keysAndTexts[2 * i], (string)keysAndTexts[2 * i + 1]);
			return new Table("language", d, records);
		}

		[Fact]
		public void ADatabaseKeepsResizedTablesAndWidenedRanges()
		{
			// MinValues has one slot per key or integer field (three here), skipping the string
			// field, as the assertion on again.TableDescriptor.MinValues shows.
			TableDescriptor d = new TableDescriptor("id:key:5:20", "value:int:-1:100", "name:string:8", "flag:int:0:1");
			Table table = new Table("finals", d, new Record[] { Row(d, 7, "seven"), Row(d, 9, "nine") });
			table.Records[0].IntField[0] = -1;
			table.Records[1].IntField[1] = 1;
			string path = Path.Combine(Temp.Folder(), "fifa.db");
			new DbFile(path, new Table[] { Language(5, "x"), table }).Save(path);

			DbFile db = new DbFile(path);
			Table finals = db.Table[1];
			// Adds a third record. The array is then reordered so the new record sits in the
			// middle and the old first record moves to the end.
			finals.ResizeRecords(3);
			finals.TableDescriptor.MinValues[0] = 1;
			// Widening the key range to 1..123 lets keys 123 and 1 survive the save, even though
			// both lie outside the original 5..20.
			finals.TableDescriptor.MaxValues[0] = 123;
			Record[] records = { finals.Records[1], finals.Records[2], finals.Records[0] };
			records[1].KeyField[0] = 123;
			records[1].StringField[0] = "a long name";
			records[2].KeyField[0] = 1;
			Array.Copy(records, finals.Records, 3);
			db.Save(db.FileName);

			Table again = new DbFile(path).Table[1];
			Assert.Equal(new[] { 9, 123, 1 }, Array.ConvertAll(again.Records, r => r.KeyField[0]));
			// The 11-character name comes back as its first eight characters, the width of the
			// name field.
			Assert.Equal(new[] { "nine", "a long n", "seven" }, Array.ConvertAll(again.Records, r => r.StringField[0]));
			// Each record's integers travel with it through the reorder. The old second record
			// keeps value 0 and flag 1, the new record holds zeros, and the old first record keeps
			// value -1.
			Assert.Equal(new[] { 0, 1 }, again.Records[0].IntField);
			Assert.Equal(new[] { 0, 0 }, again.Records[1].IntField);
			Assert.Equal(-1, again.Records[2].IntField[0]);
			Assert.Equal(new[] { 1, -1, 0 }, again.TableDescriptor.MinValues);
			Assert.Equal("x", new DbFile(path).Table[0].Records[0].StringField[0]);
		}

		[Fact]
		public void LookupsFindEachSectionsKeyOrTellItIsAbsent()
		{
			Table t = Language(11003, "Sponsor", 11103, "About it", 10000422, "Cup", 20000071, "Arena", 30000152, "Team");
			// Cup, at key 10000422, is found from tournament 42 and kind 2. Asking for kind 3 of
			// the same tournament finds no row and returns null.
			Assert.Equal("Cup", FifaUtil.SearchTournamentString(t, 42, 2));
			Assert.Null(FifaUtil.SearchTournamentString(t, 42, 3));
			Assert.Equal("Team", FifaUtil.SearchTeamString(t, 15, 2));
			Assert.Null(FifaUtil.SearchTeamString(t, 7, 2));
			Assert.Equal("Sponsor", FifaUtil.SearchSponsorName(t, 3));
			// A sponsor with no row gives a fixed text for its name but an empty string for its
			// description.
			Assert.Equal("This is a bug", FifaUtil.SearchSponsorName(t, 4));
			Assert.Equal("About it", FifaUtil.SearchSponsorDescription(t, 3));
			Assert.Equal("", FifaUtil.SearchSponsorDescription(t, 4));
		}

		[Fact]
		public void TheFourSectionsAddUpToTheTable()
		{
			Table t = Language(1, "a", 11003, "b", 10000012, "c", 10000013, "d", 10000022, "e", 20000071, "f", 30000152, "g", 30000162, "h");
			// The expected counts 2, 3, 1 and 2 add up to the table's eight rows.
			Assert.Equal(2, FifaUtil.CountGenericString(t));
			Assert.Equal(3, FifaUtil.CountTournamentString(t));
			Assert.Equal(1, FifaUtil.CountStadiumString(t));
			Assert.Equal(2, FifaUtil.CountTeamString(t));
		}
	}
}
