using System;

namespace FifaFileLibrary
{
	/// <summary>
	/// Helpers shared by the parts. A language table (key field 0 the string id, string field 0 the
	/// text, sorted by id) holds consecutive sections: generic strings (sponsor names at 11000 + asset,
	/// descriptions at 11100 + asset among them), then tournament strings at 10000000 + asset * 10 + kind,
	/// stadium strings at 20000000 + id * 10 + kind and team strings at 30000000 + id * 10 + kind.
	/// </summary>
	public class FifaUtil
	{
		public const int TournamentStringBase = 10000000;
		public const int StadiumStringBase = 20000000;
		public const int TeamStringBase = 30000000;

		/// <summary>The text of that string id, or null.</summary>
		static string SearchString(Table langTable, int key)
		{
			foreach (Record r in langTable.Records)
				if (r.KeyField[0] == key)
					return r.StringField[0];
			return null;
		}

		/// <summary>The count of string ids from low up to, not including, high.</summary>
		static int CountStrings(Table langTable, int low, int high)
		{
			int count = 0;
			foreach (Record r in langTable.Records)
				if (r.KeyField[0] >= low && r.KeyField[0] < high)
					count++;
			return count;
		}

		/// <summary>A tournament's name of that kind (2 short, 3 long, 4 area, 5 country), or null.</summary>
		public static string SearchTournamentString(Table langTable, int asset, int kind)
		{
			return SearchString(langTable, TournamentStringBase + asset * 10 + kind);
		}

		public static string SearchTeamString(Table langTable, int teamId, int kind)
		{
			return SearchString(langTable, TeamStringBase + teamId * 10 + kind);
		}

		/// <summary>The sponsor's name; a slot without one reads as the unused-slot text.</summary>
		public static string SearchSponsorName(Table langTable, int asset)
		{
			return SearchString(langTable, 11000 + asset) ?? "This is a bug";
		}

		public static string SearchSponsorDescription(Table langTable, int asset)
		{
			return SearchString(langTable, 11100 + asset) ?? "";
		}

		public static int CountGenericString(Table langTable)
		{
			return CountStrings(langTable, int.MinValue, TournamentStringBase);
		}

		public static int CountTournamentString(Table langTable)
		{
			return CountStrings(langTable, TournamentStringBase, StadiumStringBase);
		}

		public static int CountStadiumString(Table langTable)
		{
			return CountStrings(langTable, StadiumStringBase, TeamStringBase);
		}

		public static int CountTeamString(Table langTable)
		{
			return CountStrings(langTable, TeamStringBase, int.MaxValue);
		}

		/// <summary>True when the name matches the mask, where * stands for any text and ? for one character; case is ignored.</summary>
		public static bool CompareWildcardString(string mask, string name)
		{
			return Matches(mask.ToLowerInvariant(), 0, name.ToLowerInvariant(), 0);
		}

		static bool Matches(string mask, int m, string name, int n)
		{
			for (; m < mask.Length; m++, n++)
			{
				if (mask[m] == '*')
				{
					for (int rest = n; rest <= name.Length; rest++)
						if (Matches(mask, m + 1, name, rest))
							return true;
					return false;
				}
				if (n >= name.Length || (mask[m] != '?' && mask[m] != name[n]))
					return false;
			}
			return n == name.Length;
		}
	}
}
