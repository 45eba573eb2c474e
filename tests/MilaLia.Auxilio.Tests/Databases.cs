using System.Data;
using System.Data.SqlClient;
using SqlServerStandIn;
using Xunit;

// The SQL helper keeps its connection strings in static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MilaLia.Auxilio.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in once, on a free port.
    /// </summary>
    public sealed class StandInFixture : IDisposable
    {
        public StandIn Server { get; } = new StandIn(0);

        public void Dispose() => Server.Dispose();
    }

    [CollectionDefinition("Databases")]
    public class DatabasesCollection : ICollectionFixture<StandInFixture>
    {
    }

    /// <summary>
    /// Gives each test fresh databases, their connection strings, and direct SQL to put rows in
    /// and read them back.
    /// </summary>
    [Collection("Databases")]
    public abstract class DatabaseTest
    {
        readonly StandInFixture fixture;

        protected DatabaseTest(StandInFixture fixture)
        {
            this.fixture = fixture;
            fixture.Server.ResetDatabases();
        }

        protected string Cnn(string database) => $"Server=127.0.0.1,{fixture.Server.Port};Database={database};User Id=sa;Password=any";

        protected string Ident => Cnn("Ident");
        protected string Regular => Cnn("Regular");

        protected void Exec(string database, string sql)
        {
            using var cnn = new SqlConnection(Cnn(database));
            using var cmd = new SqlCommand(sql, cnn);
            cnn.Open();
            cmd.ExecuteNonQuery();
        }

        protected DataTable Query(string database, string sql)
        {
            using var adapter = new SqlDataAdapter(sql, Cnn(database));
            var dt = new DataTable();
            adapter.Fill(dt);
            return dt;
        }

        protected object Scalar(string database, string sql) => Query(database, sql).Rows[0][0];

        /// <summary>
        /// The lines of an exported file, read from its start.
        /// </summary>
        protected static string[] Lines(Stream file)
        {
            file.Position = 0;
            return new StreamReader(file).ReadToEnd().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        protected T[] Column<T>(string database, string sql) => Query(database, sql).Rows.Cast<DataRow>().Select(r => (T)r[0]).ToArray();
    }
}
