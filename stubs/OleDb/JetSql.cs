// Part of the OleDb stand-in (see OleDbConnection.cs): the Jet SQL the client writes, rewritten for SQLite
// (DELETE * FROM, SELECT TOP n, a UNION of bracketed SELECTs with their own ORDER BY), and the date texts
// the databases keep. CDate() is a SQLite function (JetCDateFunction).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
	internal static class JetSql
	{
		// the text of a date as the code writes it and CDate() gives it
		internal const string DateFormat = "yyyy/MM/dd HH:mm:ss";

		// Jet's day 0: a time without a date falls on it
		private static readonly DateTime JetDayZero = new DateTime(1899, 12, 30);

		private static readonly string[] DateFormats = {
			"yyyy/MM/dd HH:mm:ss", "yyyy/M/d H:mm:ss", "yyyy/MM/dd", "yyyy/M/d",
			"yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd" };
		private static readonly string[] TimeFormats = { "HH:mm:ss", "H:mm:ss", "HH:mm", "H:mm" };

		private static readonly Regex DeleteStar = new Regex(@"^(\s*DELETE)\s*\*\s*(FROM\b)", RegexOptions.IgnoreCase);
		private static readonly Regex SelectTop = new Regex(@"^\s*SELECT\s+TOP\s+(\d+)\s+(.*?)[\s;]*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static readonly Regex UnionWord = new Regex(@"^\s*UNION(\s+ALL)?\s*", RegexOptions.IgnoreCase);
		private static readonly Regex OrderBy = new Regex(@"\bORDER\s+BY\b", RegexOptions.IgnoreCase);

		internal static string ToSqlite(string sql)
		{
			sql = DeleteStar.Replace(sql, "$1 $2");
			sql = BracketedUnion(sql);
			Match top = SelectTop.Match(sql);
			if (top.Success)
				sql = "SELECT " + top.Groups[2].Value + " LIMIT " + top.Groups[1].Value;
			return sql;
		}

		internal static bool TryParseDate(string text, out DateTime result)
		{
			text = text.Trim();
			if (DateTime.TryParseExact(text, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
				return true;
			if (DateTime.TryParseExact(text, TimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out result))
			{
				result = JetDayZero + result.TimeOfDay;
				return true;
			}
			// a date the code wrote with DateTime.ToString() (culture-dependent)
			return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out result)
				|| DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
		}

		// "(SELECT ... ORDER BY ...) UNION (SELECT ... ORDER BY ...;)" -> "SELECT ... UNION SELECT ...":
		// SQLite takes neither the brackets nor an ORDER BY inside a compound SELECT.
		private static string BracketedUnion(string sql)
		{
			int pos = 0;
			SkipSpace(sql, ref pos);
			if (pos >= sql.Length || sql[pos] != '(')
				return sql;
			StringBuilder result = new StringBuilder();
			while (true)
			{
				int close = MatchingBracket(sql, pos);
				if (close < 0)
					return sql;
				result.Append(WithoutOrderBy(sql.Substring(pos + 1, close - pos - 1)));
				pos = close + 1;
				SkipSpace(sql, ref pos);
				while (pos < sql.Length && sql[pos] == ';')
					pos++;
				SkipSpace(sql, ref pos);
				if (pos >= sql.Length)
					return result.ToString();
				Match union = UnionWord.Match(sql.Substring(pos));
				if (!union.Success)
					return sql;
				result.Append(union.Groups[1].Success ? " UNION ALL " : " UNION ");
				pos += union.Length;
				if (pos >= sql.Length || sql[pos] != '(')
					return sql;
			}
		}

		// the SELECT without its trailing ';' and without an ORDER BY outside brackets and quotes
		private static string WithoutOrderBy(string select)
		{
			select = select.Trim().TrimEnd(';', ' ', '\t', '\r', '\n');
			foreach (Match m in OrderBy.Matches(select))
			{
				if (Depth(select, m.Index) == 0)
					return select.Substring(0, m.Index).TrimEnd();
			}
			return select;
		}

		private static void SkipSpace(string sql, ref int pos)
		{
			while (pos < sql.Length && char.IsWhiteSpace(sql[pos]))
				pos++;
		}

		// index of the ')' that closes the '(' at open, or -1
		private static int MatchingBracket(string sql, int open)
		{
			bool quoted = false;
			int depth = 0;
			for (int i = open; i < sql.Length; i++)
			{
				char c = sql[i];
				if (c == '\'')
					quoted = !quoted;
				else if (!quoted && c == '(')
					depth++;
				else if (!quoted && c == ')' && --depth == 0)
					return i;
			}
			return -1;
		}

		// bracket depth at index end, or -1 inside quotes
		private static int Depth(string sql, int end)
		{
			bool quoted = false;
			int depth = 0;
			for (int i = 0; i < end; i++)
			{
				char c = sql[i];
				if (c == '\'')
					quoted = !quoted;
				else if (!quoted && c == '(')
					depth++;
				else if (!quoted && c == ')')
					depth--;
			}
			return quoted ? -1 : depth;
		}
	}
}
