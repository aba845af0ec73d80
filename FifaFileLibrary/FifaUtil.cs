using System;

namespace FifaFileLibrary
{
	/// <summary>
	/// Helpers shared by the parts.
	/// </summary>
	public class FifaUtil
	{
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
