// Part of the SQL Server stand-in (see Program.cs): the T-SQL forms that the jobs send and MariaDB
// reads otherwise, and the DDL of the schema files.
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServerStandIn
{
    static class TSql
    {
        const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        /// <summary>
        /// Only an aliased isnull whose first argument is a plain column is found. An isnull of a
        /// bit column with no alias comes back here as a number, while SQL Server gives bit.
        /// </summary>
        static readonly Regex IsNullAlias = new Regex(@"\bisnull\(\s*(?:\w+\.)*(\w+)\s*,[^()]*\)\s+(?:as\s+)?(\w+)", Options);
        static readonly Regex IdentityInsert = new Regex(@"\bset\s+identity_insert\s+[\w.]+\s+(on|off)\b", Options);
        static readonly Regex Dbo = new Regex(@"\.dbo\.", Options);
        static readonly Regex GetDate = new Regex(@"\bgetdate\(\s*\)", Options);
        static readonly Regex IsNull = new Regex(@"\bisnull\(", Options);
        static readonly Regex DeleteWithoutFrom = new Regex(@"\bdelete\s+(?!from\b)([\w.]+)\s+where\b", Options);
        static readonly Regex Top = new Regex(@"^(\s*select\s+)top\s+(\d+)\s+(.*?)\s*;?\s*$", Options);
        static readonly Regex UpdateFrom = new Regex(@"^\s*update\s+(\w+)\s+set\s+(.*?)\s+from\s+\1\s+(join\s+.*?)\s+where\s+(.*)$", Options);
        static readonly Regex ConvertVarchar = new Regex(@"\bconvert\s*\(\s*varchar\s*,", Options);

        /// <summary>
        /// The statement as MariaDB reads it, and the result columns that must come back as bit:
        /// the aliases of isnull(&lt;bit column&gt;, ...), since ISNULL keeps the type of its first
        /// argument and MariaDB's IFNULL gives a number.
        /// </summary>
        public static (string sql, ISet<string> bitColumns) Rewrite(string tsql, MySqlConnection db)
        {
            var bitColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in IsNullAlias.Matches(tsql))
                if (IsBitColumn(db, m.Groups[1].Value))
                    bitColumns.Add(m.Groups[2].Value);

            var sql = IdentityInsert.Replace(tsql, "do 0");
            sql = Dbo.Replace(sql, ".");
            sql = GetDate.Replace(sql, "now()");
            sql = IsNull.Replace(sql, "ifnull(");
            sql = DeleteWithoutFrom.Replace(sql, "delete from $1 where");
            sql = Top.Replace(sql, "$1$3 limit $2");
            sql = UpdateFrom.Replace(sql, "update $1 $3 set $2 where $4");
            return (ConvertToDateFormat(sql), bitColumns);
        }

        /// <summary>
        /// The schema files' T-SQL types that MariaDB lacks.
        /// </summary>
        public static string RewriteSchema(string ddl)
        {
            ddl = Regex.Replace(ddl, @"\bint\s+identity\s*\(\s*1\s*,\s*1\s*\)", "int auto_increment", Options);
            ddl = Regex.Replace(ddl, @"\bnvarchar\s*\(\s*max\s*\)", "longtext", Options);
            ddl = Regex.Replace(ddl, @"\bvarbinary\s*\(\s*max\s*\)", "longblob", Options);
            return Regex.Replace(ddl, @"\bbit\b", "tinyint(1)", Options);
        }

        static bool IsBitColumn(MySqlConnection db, string column)
        {
            using var cmd = new MySqlCommand("select count(*) from information_schema.columns where table_schema = database() and column_name = @column and column_type = 'tinyint(1)'", db);
            cmd.Parameters.AddWithValue("@column", column);
            return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
        }

        /// <summary>
        /// CONVERT(VARCHAR, &lt;expr&gt;, 111) gives yyyy/mm/dd.
        /// </summary>
        static string ConvertToDateFormat(string sql)
        {
            for (var m = ConvertVarchar.Match(sql); m.Success; m = ConvertVarchar.Match(sql))
            {
                var args = new List<string>();
                var arg = new StringBuilder();
                var depth = 1;
                var quoted = false;
                var end = m.Index + m.Length;
                for (; depth > 0; end++)
                {
                    var c = sql[end];
                    if (c == '\'')
                        quoted = !quoted;
                    else if (!quoted && c == '(')
                        depth++;
                    else if (!quoted && c == ')' && --depth == 0)
                        break;
                    else if (!quoted && c == ',' && depth == 1)
                    {
                        args.Add(arg.ToString());
                        arg.Clear();
                        continue;
                    }
                    arg.Append(c);
                }
                args.Add(arg.ToString());
                // Only exactly two arguments after varchar with style 111 pass here. SQL Server
                // also takes CONVERT(VARCHAR, expr) with no style, and many other styles, all of
                // which this stub refuses.
                if (args.Count != 2 || args[1].Trim() != "111")
                    throw new NotSupportedException("The stand-in serves CONVERT(VARCHAR, <expr>, 111) only.");

                sql = sql.Substring(0, m.Index) + $"date_format({args[0].Trim()}, '%Y/%m/%d')" + sql.Substring(end + 1);
            }
            return sql;
        }
    }
}
