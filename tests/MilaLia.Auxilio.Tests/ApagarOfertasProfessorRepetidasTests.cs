/*
 * Tests the job that merges teacher offers repeated for one FK_OfertaTurno and FK_Professor within
 * a year, on rows the constructor puts in the Regular database before each test.
 */
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class ApagarOfertasProfessorRepetidasTests : DatabaseTest
    {
        public ApagarOfertasProfessorRepetidasTests(StandInFixture fixture) : base(fixture)
        {
            Exec("Regular", "insert into M_OfertaTurno (PK_OfertaTurno) values (10), (11)");
            // Pair (10, 7) has offers 1 and 2 in the 2015 year; (11, 7) has a single offer; (11,
            // 8) has 4 in 2015 but 5 only from September 2016, so only (10, 7) counts as repeated
            // for 2015.
            Exec("Regular", @"insert into M_OfertaProfessor (PK_OfertaProfessor, FK_OfertaTurno, FK_Professor, Inicio, Fim, Activo) values
                (1, 10, 7, '20150901', '20151220', 1), (2, 10, 7, '20160105', '20160630', 0), (3, 11, 7, '20150901', '20160630', 1),
                (4, 11, 8, '20150901', '20151220', 1), (5, 11, 8, '20160901', '20170630', 1)");
            // Offer 1 is referenced by both tables, so the merge has to move those references.
            Exec("Regular", "insert into P_GrupoAulasConjuntas (FK_OfertaProfessor) values (1), (3)");
            Exec("Regular", "insert into P_ProfessorTeste (FK_OfertaProfessor) values (1)");
        }

        [Fact]
        public void GravaCorreccao_MergesTheRepeatedPairIntoTheRowWithTheLatestStart()
        {
            // Row 1 is deleted and row 2, the later start, takes row 1's earlier start while
            // keeping its own end; references to 1 move to 2, and row 4 keeps its end.
            new ApagarOfertasProfessorRepetidas(Regular).GravaCorreccao(2015);

            var rows = Query("Regular", "select PK_OfertaProfessor, Inicio, Fim from M_OfertaProfessor order by PK_OfertaProfessor");
            Assert.Equal(new[] { 2, 3, 4, 5 }, rows.Rows.Cast<System.Data.DataRow>().Select(r => (int)r[0]));
            Assert.Equal(new DateTime(2015, 9, 1), rows.Rows[0]["Inicio"]);
            Assert.Equal(new DateTime(2016, 6, 30), rows.Rows[0]["Fim"]);
            Assert.Equal(new DateTime(2015, 12, 20), rows.Rows[2]["Fim"]);
            Assert.Equal(new[] { 2, 3 }, Column<int>("Regular", "select FK_OfertaProfessor from P_GrupoAulasConjuntas order by 1"));
            Assert.Equal(2, Scalar("Regular", "select FK_OfertaProfessor from P_ProfessorTeste"));
        }

        [Fact]
        public void Listings_OnlyPairsRepeatedWithinTheSchoolYear_AndTheJsonRoundTrips()
        {
            var job = new ApagarOfertasProfessorRepetidas(Regular);

            var pair = Assert.Single(job.ListarRetistosRepetidos(2015));
            Assert.Equal((10, 7), (pair.PK_OfertaTurno, pair.PK_Professor));

            var detailed = job.ListarRegistosRepetidosDetalhados(2015);
            // The offers read back from GetToJson's text match the detailed list field by field
            // and in order, offer 1 active and 2 not.
            var back = job.GetFromJson(job.GetToJson(2015));
            Assert.Equal(new[] { 1, 2 }, back.Select(o => o.PK_OfertaProfessor));
            Assert.Equal(detailed.Select(o => (o.PK_OfertaTurno, o.PK_Professor, o.Inicio, o.Fim, o.Activo)),
                         back.Select(o => (o.PK_OfertaTurno, o.PK_Professor, o.Inicio, o.Fim, o.Activo)));
            Assert.Equal(new[] { true, false }, back.Select(o => o.Activo));
        }
    }
}
