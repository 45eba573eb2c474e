/*
 * Checks the job that finds module rows repeated for the same enrolment line and module. It merges
 * each group into one row and hands each group to the log callback.
 */
using System.Data;
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class MatriculaModuloVocacionalRepetidaTests : DatabaseTest
    {
        public MatriculaModuloVocacionalRepetidaTests(StandInFixture fixture) : base(fixture) { }

        [Fact]
        public void CorrigeCasos_MergesIntoTheOldestRow_FillingItsEmptyColumnsFromTheFirstLaterValue()
        {
            // The module's own columns are the school's; the job merges whatever columns there are.
            Exec("Regular", "alter table V_LinhaMatriculaModuloVocacional add Nota int, add Observacoes nvarchar(200), add DataConclusao datetime");
            // Group 10/20 holds rows 1, 2 and 3. Row 2 is oldest by CreatedOn and survives. It
            // takes Nota 15 and DataConclusao from row 3, and Observacoes from row 1, the first
            // later row with a value. Row 4 is alone and stays as it is.
            Exec("Regular", @"insert into V_LinhaMatriculaModuloVocacional (PK_LinhaMatriculaModuloVocacional, FK_LinhaMatricula, FK_MatrizModuloVocacional, CreatedOn, Nota, Observacoes, DataConclusao) values
                (1, 10, 20, '20200102', null, 'b''s', null), (2, 10, 20, '20200101', null, null, null), (3, 10, 20, '20200103', 15, 'c', '20200610'),
                (4, 11, 20, '20200101', null, null, null)");
            var job = new MatriculaModuloVocacionalRepetida(Regular);
            var logged = new List<(string key, int[] rows)>();
            // The callback receives an id, the group key as JSON and the group's rows, here in
            // CreatedOn order 2, 1, 3.
            job.SetLogAddress((id, key, dt) => logged.Add((key, dt.Rows.Cast<DataRow>().Select(r => (int)r["PK_LinhaMatriculaModuloVocacional"]).ToArray())));

            Assert.True(job.VerificaSeExistemCasos());
            job.CorrigeCasos();

            var rows = Query("Regular", "select PK_LinhaMatriculaModuloVocacional, Nota, Observacoes, DataConclusao from V_LinhaMatriculaModuloVocacional order by 1");
            // The doubled quote in the insert must arrive as b's after the copy.
            Assert.Equal(new object[] { 2, 15, "b's", new DateTime(2020, 6, 10) }, rows.Rows[0].ItemArray);
            Assert.Equal(new object[] { 4, DBNull.Value, DBNull.Value, DBNull.Value }, rows.Rows[1].ItemArray);
            Assert.Equal(2, rows.Rows.Count);
            var entry = Assert.Single(logged);
            Assert.Equal("{\"FK_LinhaMatricula\":10,\"FK_MatrizModuloVocacional\":20}", entry.key);
            Assert.Equal(new[] { 2, 1, 3 }, entry.rows);
            // After merging, no group is left.
            Assert.False(job.VerificaSeExistemCasos());
        }
    }
}
