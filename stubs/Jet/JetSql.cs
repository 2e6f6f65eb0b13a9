// Stand-in for the SQL dialect of the Jet engine (and the few T-SQL forms the code shares with it):
// rewrites a statement into SQL that SQLite reads the same way. Independent of any data provider, so
// the OleDb stand-in and the SQL Server stand-in compile this same file.
//
// Rules (everything else, including [bracketed] names and ? / @name placeholders, passes unchanged):
//   SELECT TOP n ...          -> SELECT ... LIMIT n   (LIMIT at the end of that query or subquery,
//                                 after its ORDER BY; also TOP (n))
//   DELETE * FROM t           -> DELETE FROM t
//   month(x) / year(x) / day(x)
//                             -> CAST(substr(x,6,2) AS INTEGER) / substr(x,1,4) / substr(x,9,2);
//                                 the stored text is laid out yyyy?MM?dd (any one-character separator)
//   Val(year(x)) and the like -> the same CAST (the value is already a number)
//   Val(e)                    -> CAST(e AS NUMERIC)
//   a + b on text operands    -> a || b   (a column, bracketed name or string literal on each side)
//   WHERE col (a bare column as the whole condition)
//                             -> WHERE col <> ''
//   NVARCHAR(MAX), VARCHAR(MAX), VARBINARY(MAX) (T-SQL column types)
//                             -> NVARCHAR, VARCHAR, VARBINARY
//
// Not reproduced: Jet's TOP also returns rows tied with the last one on the ORDER BY key; LIMIT
// returns exactly n rows. For the NOT IN (SELECT TOP m key ...) paging the set of keys is the same.
namespace Jet
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    internal static class JetSql
    {
        public static string Rewrite(string sql)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return sql;
            }
            Rewriter rewriter = new Rewriter(Tokenize(sql));
            return rewriter.Run();
        }

        private enum Kind
        {
            Space,
            Word,
            Number,
            Text,
            Name,
            Param,
            Symbol
        }

        private struct Token
        {
            public Kind Kind;
            public string Text;

            public Token(Kind kind, string text)
            {
                Kind = kind;
                Text = text;
            }

            public bool IsSymbol(string symbol)
            {
                return Kind == Kind.Symbol && Text == symbol;
            }

            public bool IsWord(string word)
            {
                return Kind == Kind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
            }
        }

        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ALL", "AND", "AS", "ASC", "BETWEEN", "BY", "CASE", "DELETE", "DESC", "DISTINCT", "ELSE", "END",
            "EXISTS", "FROM", "GROUP", "HAVING", "IN", "INNER", "INSERT", "INTO", "IS", "JOIN", "LEFT", "LIKE",
            "LIMIT", "NOT", "NULL", "ON", "OR", "ORDER", "OUTER", "RIGHT", "SELECT", "SET", "THEN", "TOP",
            "UNION", "UPDATE", "VALUES", "WHEN", "WHERE"
        };

        // Words that end a WHERE condition.
        private static readonly HashSet<string> ClauseEnds = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ORDER", "GROUP", "HAVING", "UNION", "LIMIT"
        };

        private static List<Token> Tokenize(string sql)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i]))
                    {
                        i++;
                    }
                    tokens.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n')
                    {
                        i++;
                    }
                    tokens.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 2;
                    tokens.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '\'' || c == '"' || c == '`')
                {
                    // Quoted text; a doubled quote stands for itself.
                    i++;
                    while (i < sql.Length)
                    {
                        if (sql[i] == c)
                        {
                            if (i + 1 < sql.Length && sql[i + 1] == c)
                            {
                                i += 2;
                                continue;
                            }
                            i++;
                            break;
                        }
                        i++;
                    }
                    tokens.Add(new Token(c == '\'' ? Kind.Text : Kind.Name, sql.Substring(start, i - start)));
                }
                else if (c == '[')
                {
                    int end = sql.IndexOf(']', i + 1);
                    i = end < 0 ? sql.Length : end + 1;
                    tokens.Add(new Token(Kind.Name, sql.Substring(start, i - start)));
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$'))
                    {
                        i++;
                    }
                    tokens.Add(new Token(Kind.Word, sql.Substring(start, i - start)));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < sql.Length && char.IsDigit(sql[i + 1])))
                {
                    while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.'))
                    {
                        i++;
                    }
                    tokens.Add(new Token(Kind.Number, sql.Substring(start, i - start)));
                }
                else if (c == '?')
                {
                    i++;
                    tokens.Add(new Token(Kind.Param, "?"));
                }
                else if ((c == '@' || c == ':') && i + 1 < sql.Length && (char.IsLetterOrDigit(sql[i + 1]) || sql[i + 1] == '_' || sql[i + 1] == '@'))
                {
                    i++;
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@'))
                    {
                        i++;
                    }
                    tokens.Add(new Token(Kind.Param, sql.Substring(start, i - start)));
                }
                else
                {
                    string two = i + 1 < sql.Length ? sql.Substring(i, 2) : null;
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "||" || two == "==")
                    {
                        i += 2;
                        tokens.Add(new Token(Kind.Symbol, two));
                    }
                    else
                    {
                        i++;
                        tokens.Add(new Token(Kind.Symbol, c.ToString()));
                    }
                }
            }
            return tokens;
        }

        private sealed class Rewriter
        {
            private readonly List<Token> tokens;
            private int pos;

            public Rewriter(List<Token> tokens)
            {
                this.tokens = tokens;
            }

            public string Run()
            {
                StringBuilder sb = new StringBuilder();
                while (pos < tokens.Count)
                {
                    RewriteScope(sb, false);
                    if (pos < tokens.Count)
                    {
                        // An unbalanced ")" at the top level: written as it is.
                        sb.Append(tokens[pos].Text);
                        pos++;
                    }
                }
                return sb.ToString();
            }

            // Writes the tokens of one query scope: up to the ")" that closes the current group
            // (left for the caller) or the end. Returns true when the scope held nothing but one
            // month/year/day call, whose rewritten form is already a number.
            private bool RewriteScope(StringBuilder sb, bool nested)
            {
                int scopeStart = sb.Length;
                string limit = null;
                int bareConditionEnd = -1;
                int items = 0;
                bool onlyDatePart = false;

                while (pos < tokens.Count)
                {
                    Token t = tokens[pos];
                    if (t.IsSymbol(")"))
                    {
                        break;
                    }
                    if (t.Kind != Kind.Space)
                    {
                        items++;
                        onlyDatePart = false;
                    }

                    if (t.IsSymbol(";") && !nested)
                    {
                        AppendLimit(sb, scopeStart, ref limit);
                        sb.Append(t.Text);
                        pos++;
                        scopeStart = sb.Length;
                        continue;
                    }

                    if (t.IsWord("SELECT"))
                    {
                        sb.Append(t.Text);
                        pos++;
                        TakeTop(sb, ref limit);
                        continue;
                    }

                    if (t.IsWord("DELETE"))
                    {
                        sb.Append(t.Text);
                        pos++;
                        int star = NextSignificant(pos);
                        if (star < tokens.Count && tokens[star].IsSymbol("*"))
                        {
                            int from = NextSignificant(star + 1);
                            if (from < tokens.Count && tokens[from].IsWord("FROM"))
                            {
                                pos = star + 1;
                            }
                        }
                        continue;
                    }

                    if (t.IsWord("WHERE"))
                    {
                        bareConditionEnd = FindBareCondition(pos + 1);
                        sb.Append(t.Text);
                        pos++;
                        continue;
                    }

                    if (t.Kind == Kind.Word && IsDateFunction(t.Text) && IsCall(pos))
                    {
                        sb.Append(RewriteDatePart(t.Text));
                        onlyDatePart = items == 1;
                        continue;
                    }

                    if (t.IsWord("Val") && IsCall(pos))
                    {
                        sb.Append(RewriteVal());
                        continue;
                    }

                    if (t.IsSymbol("(") && IsMaxLength(pos))
                    {
                        // NVARCHAR(MAX): SQLite reads only a number there, and ignores it anyway.
                        pos = NextSignificant(NextSignificant(pos + 1) + 1) + 1;
                        continue;
                    }

                    if (t.IsSymbol("("))
                    {
                        sb.Append(t.Text);
                        pos++;
                        RewriteScope(sb, true);
                        AppendClose(sb);
                        continue;
                    }

                    // The test looks only at token kinds, so two numeric columns joined by + are
                    // concatenated here (values 1 and 2 give "12"), where Jet adds them; a number
                    // literal on either side, as in id + 1, keeps the +.
                    if (t.IsSymbol("+") && IsTextOperand(PreviousSignificant(pos - 1)) && IsTextOperand(NextSignificant(pos + 1)))
                    {
                        sb.Append("||");
                        pos++;
                        continue;
                    }

                    sb.Append(t.Text);
                    pos++;
                    if (pos - 1 == bareConditionEnd)
                    {
                        // Any value other than the empty string passes, including 0 or "0" (in
                        // SQLite an integer never equals text), so a row whose Yes/No value is
                        // false, which Jet's bare condition drops, is kept here; a NULL still
                        // drops the row, as in Jet.
                        sb.Append(" <> ''");
                    }
                }

                // The LIMIT goes after the whole scope, so in SELECT TOP 5 a FROM t UNION SELECT a
                // FROM u it caps the union's result, where Jet's TOP caps only the first SELECT; a
                // second TOP in the same scope replaces the first n, and only one LIMIT is
                // written.
                AppendLimit(sb, scopeStart, ref limit);
                return onlyDatePart && items == 1;
            }

            // After SELECT: drops "TOP n" (or "TOP (n)") and keeps n for the end of the scope.
            private void TakeTop(StringBuilder sb, ref string limit)
            {
                int top = NextSignificant(pos);
                if (top < tokens.Count && (tokens[top].IsWord("DISTINCT") || tokens[top].IsWord("ALL")))
                {
                    for (; pos <= top; pos++)
                    {
                        sb.Append(tokens[pos].Text);
                    }
                    top = NextSignificant(pos);
                }
                if (top >= tokens.Count || !tokens[top].IsWord("TOP"))
                {
                    return;
                }
                int count = NextSignificant(top + 1);
                int last = count;
                bool parenthesized = count < tokens.Count && tokens[count].IsSymbol("(");
                if (parenthesized)
                {
                    count = NextSignificant(count + 1);
                    last = NextSignificant(count + 1);
                    if (last >= tokens.Count || !tokens[last].IsSymbol(")"))
                    {
                        return;
                    }
                }
                if (count >= tokens.Count || tokens[count].Kind != Kind.Number)
                {
                    return;
                }
                int after = NextSignificant(last + 1);
                if (after < tokens.Count && tokens[after].IsWord("PERCENT"))
                {
                    // TOP n PERCENT is left as written; SQLite has no TOP, so such a statement
                    // fails there, where Jet returns that share of the rows.
                    return;
                }
                // Keeps the space between SELECT and TOP and drops the one after n.
                bool spaced = top > pos;
                for (; pos < top; pos++)
                {
                    sb.Append(tokens[pos].Text);
                }
                limit = tokens[count].Text;
                pos = last + 1;
                if (spaced && pos < tokens.Count && tokens[pos].Kind == Kind.Space)
                {
                    pos++;
                }
            }

            private static void AppendLimit(StringBuilder sb, int scopeStart, ref string limit)
            {
                if (limit == null)
                {
                    return;
                }
                int at = sb.Length;
                while (at > scopeStart && char.IsWhiteSpace(sb[at - 1]))
                {
                    at--;
                }
                sb.Insert(at, " LIMIT " + limit);
                limit = null;
            }

            private void AppendClose(StringBuilder sb)
            {
                if (pos < tokens.Count && tokens[pos].IsSymbol(")"))
                {
                    sb.Append(")");
                    pos++;
                }
            }

            // "(MAX)" right after NVARCHAR, VARCHAR or VARBINARY; pos is on the "(".
            private bool IsMaxLength(int at)
            {
                int type = PreviousSignificant(at - 1);
                int max = NextSignificant(at + 1);
                int close = NextSignificant(max + 1);
                return type >= 0 && close < tokens.Count
                    && (tokens[type].IsWord("NVARCHAR") || tokens[type].IsWord("VARCHAR") || tokens[type].IsWord("VARBINARY"))
                    && tokens[max].IsWord("MAX") && tokens[close].IsSymbol(")");
            }

            private static bool IsDateFunction(string name)
            {
                return string.Equals(name, "month", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(name, "year", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(name, "day", StringComparison.OrdinalIgnoreCase);
            }

            private bool IsCall(int at)
            {
                int open = NextSignificant(at + 1);
                return open < tokens.Count && tokens[open].IsSymbol("(");
            }

            // month(x) -> CAST(substr(x,6,2) AS INTEGER); pos is on the function name.
            private string RewriteDatePart(string name)
            {
                string argument = ReadArgument();
                string start;
                string length;
                if (string.Equals(name, "year", StringComparison.OrdinalIgnoreCase))
                {
                    start = "1";
                    length = "4";
                }
                else if (string.Equals(name, "month", StringComparison.OrdinalIgnoreCase))
                {
                    start = "6";
                    length = "2";
                }
                else
                {
                    start = "9";
                    length = "2";
                }
                // The digits are read by position, so text not padded to two digits gives other
                // values than Jet, which parses the date: for "2020-1-15" the day is substr(x,9,2)
                // = "5", so 5, where Jet gives 15.
                return "CAST(substr(" + argument + "," + start + "," + length + ") AS INTEGER)";
            }

            // Val(e) -> CAST(e AS NUMERIC), or just e when e is a rewritten month/year/day call.
            private string RewriteVal()
            {
                bool datePart;
                string argument = ReadArgument(out datePart);
                // The cast stops at the first character that is not part of a number, so Val(' 1
                // 2') gives 1 here, while Jet's Val skips blanks between digits and gives 12.
                return datePart ? argument.Trim() : "CAST(" + argument + " AS NUMERIC)";
            }

            private string ReadArgument()
            {
                bool datePart;
                return ReadArgument(out datePart);
            }

            // Reads "name ( ... )" from pos and returns the rewritten text between the parentheses.
            private string ReadArgument(out bool datePart)
            {
                pos = NextSignificant(pos + 1) + 1;
                StringBuilder inner = new StringBuilder();
                datePart = RewriteScope(inner, true);
                if (pos < tokens.Count && tokens[pos].IsSymbol(")"))
                {
                    pos++;
                }
                return inner.ToString();
            }

            // For "WHERE name" followed by the end of the condition, the index of the name's last
            // token; otherwise -1.
            private int FindBareCondition(int from)
            {
                int at = NextSignificant(from);
                int last = -1;
                while (at < tokens.Count && IsName(tokens[at]))
                {
                    last = at;
                    int dot = at + 1;
                    if (dot < tokens.Count && tokens[dot].IsSymbol(".") && dot + 1 < tokens.Count && IsName(tokens[dot + 1]))
                    {
                        at = dot + 1;
                        continue;
                    }
                    break;
                }
                if (last < 0)
                {
                    return -1;
                }
                int next = NextSignificant(last + 1);
                if (next >= tokens.Count
                    || tokens[next].IsSymbol(")")
                    || tokens[next].IsSymbol(";")
                    || (tokens[next].Kind == Kind.Word && ClauseEnds.Contains(tokens[next].Text)))
                {
                    return last;
                }
                return -1;
            }

            private static bool IsName(Token t)
            {
                return t.Kind == Kind.Name || (t.Kind == Kind.Word && !Keywords.Contains(t.Text));
            }

            private bool IsTextOperand(int at)
            {
                if (at < 0 || at >= tokens.Count)
                {
                    return false;
                }
                Token t = tokens[at];
                return t.Kind == Kind.Text || IsName(t);
            }

            private int NextSignificant(int at)
            {
                while (at < tokens.Count && tokens[at].Kind == Kind.Space)
                {
                    at++;
                }
                return at;
            }

            private int PreviousSignificant(int at)
            {
                while (at >= 0 && tokens[at].Kind == Kind.Space)
                {
                    at--;
                }
                return at;
            }
        }
    }
}
