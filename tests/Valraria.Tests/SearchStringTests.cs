/*
 * These tests check how MxSearchString terms match a record given as a key and a dictionary of
 * field values. Match tests each term against a record with key K1 and four fields. The tests
 * cover AND, OR, KEY, LIST, equality and LIKE terms, number and date ranges, quoted values with
 * spaces or brackets, and the rewrite of LIST inside other terms.
 */
using System.Collections.Generic;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	public class SearchStringTests
	{
		private static readonly Dictionary<string, string> Values = new Dictionary<string, string>
		{
			{ "ApplicationCode", "AMGR" }, { "KeyCode", "DisplayUsersByTeams" }, { "CreationDate", "2026-03-15 10:00:00" }, { "Amount", "150" }
		};

		/// <summary>
		/// The record's key is K1, so KEY terms and LIST terms match only when they contain K1.
		/// </summary>
		private static bool Match(string search) { return MxSearchString.Matches(search, "K1", Values, null); }

		[Fact]
		public void TermsCombine()
		{
			// EQ compares case-insensitively, since the lower-case value matches AMGR. LIKE treats
			// % as any run of characters.
			Assert.True(Match(MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "amgr"), MxSearchString.MakeLIKE("KeyCode", "DisplayUsersBy%"))));
			Assert.False(Match(MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "AMGR"), MxSearchString.MakeEQ("KeyCode", "Other"))));
			Assert.True(Match(MxSearchString.MakeOR(MxSearchString.MakeEQ("KeyCode", "Other"), MxSearchString.MakeKEY("K1"))));
			Assert.True(Match(MxSearchString.MakeLIST(new[] { "K0", "K1" })));
		}

		[Fact]
		public void RangesCompareNumbersAndWholeDays()
		{
			// Amount 150 lies between 20 and 200, but it is above 99, so the second range fails.
			Assert.True(Match(MxSearchString.MakeRANGE("Amount", "20", "200")));
			Assert.False(Match(MxSearchString.MakeRANGE("Amount", "", "99")));
			// Date ranges compare whole days: a creation time later on the range's last day still
			// falls inside it, and NRANGE matches dates outside its range.
			Assert.True(Match(MxSearchString.MakeRANGE("CreationDate", "2026-03-01", "2026-03-15")));
			Assert.True(Match(MxSearchString.MakeNRANGE("CreationDate", "2026-03-16", "2026-03-31")));
		}

		[Fact]
		public void AListInsideOtherConditionsBecomesKeysAndKeepsThem()
		{
			// The LIST inside AND becomes OR(KEY(...),KEY(...)), one KEY for each key, with the
			// space after the comma removed. The other conditions are left as they were.
			Assert.Equal("AND(EQ(\"Status\",\"1\"),OR(KEY(\"a\"),KEY(\"b\")))", Valraria.External.Search.FakeListKeyword("AND(EQ(\"Status\",\"1\"),LIST(a, b))"));
		}

		[Fact]
		public void ValuesWithSpacesAndBracketsSurviveTheString()
		{
			Dictionary<string, string> v = new Dictionary<string, string> { { "Name", "A (B) C" } };
			Assert.True(MxSearchString.Matches(MxSearchString.MakeEQ("Name", "a (b) c"), "K", v, null));
			// An unbalanced term cannot be parsed and throws MxException.
			Assert.Throws<MxException>(() => MxSearchString.Matches("(EQ Name", "K", v, null));
		}
	}
}
