using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MilaLia.Core.Shared;

namespace MilaLia.Core
{
    /// <summary>
    /// Runs SQL on the database of a <see cref="BdItem"/>, each call on its own connection. The
    /// connection strings are static, so they are shared by every job of the process.
    /// </summary>
    public static class SQL
    {
        /// <summary>
        /// Seconds a command may run, unless the caller gives a timeout.
        /// </summary>
        const int DefaultTimeout = 30;

        static readonly Dictionary<BdItem, string> connectionStrings = new Dictionary<BdItem, string>();

        /// <summary>
        /// Marks "no parameter": Q and X pass over it.
        /// </summary>
        public static readonly SqlParameter EmptyParam = new SqlParameter();

        /// <summary>
        /// Throws ArgumentException when the connection string is malformed.
        /// </summary>
        public static void SetConnectionString(BdItem bd, string connectionString)
        {
            connectionStrings[bd] = new SqlConnectionStringBuilder(connectionString).ConnectionString;
        }

        /// <summary>
        /// The Initial Catalog of the member's connection string, as queries name another
        /// database: &lt;name&gt;.dbo.&lt;table&gt;.
        /// </summary>
        public static string GetBdName(BdItem bd)
        {
            return new SqlConnectionStringBuilder(connectionStrings[bd]).InitialCatalog;
        }

        public static DataTable Q(BdItem bd, string sql, params SqlParameter[] parameters)
        {
            using (var cnn = new SqlConnection(connectionStrings[bd]))
            using (var cmd = Command(cnn, sql, DefaultTimeout, parameters))
            using (var adapter = new SqlDataAdapter(cmd))
            {
                var dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
        }

        public static void X(BdItem bd, string sql, params SqlParameter[] parameters)
        {
            X(bd, sql, DefaultTimeout, parameters);
        }

        public static void X(BdItem bd, string sql, SqlParameter parameter, SqlParameter[] parameters)
        {
            X(bd, sql, DefaultTimeout, parameters.Prepend(parameter));
        }

        public static void X(BdItem bd, string sql, int timeout, IEnumerable<SqlParameter> parameters)
        {
            using (var cnn = new SqlConnection(connectionStrings[bd]))
            using (var cmd = Command(cnn, sql, timeout, parameters))
            {
                cnn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        static SqlCommand Command(SqlConnection cnn, string sql, int timeout, IEnumerable<SqlParameter> parameters)
        {
            var cmd = new SqlCommand(sql, cnn) { CommandTimeout = timeout };
            cmd.Parameters.AddRange(parameters.Where(p => p != EmptyParam).ToArray());
            return cmd;
        }
    }
}
