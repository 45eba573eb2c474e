/*
 * Tests, for one year, the listing and removal of repeated D_TempoLectivoTurma rows in Regular and
 * D_AnoLectivoTempoLectivo rows in Ident, and which row of each group survives.
 */
using MilaLia.Auxilio.ApagarTemposLectivosRepetidos;
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class ApagarTemposLectivosRepetidosTests : DatabaseTest
    {
        public ApagarTemposLectivosRepetidosTests(StandInFixture fixture) : base(fixture) { }

        [Fact]
        public void ClassSlots_KeepTheNewestModifiedOn()
        {
            Exec("Regular", "insert into M_Turma (PK_Turma, AnoLectivo) values (5, 2020), (6, 2019)");
            // For 2020 only class 5 counts; its Tempo 1 has keys 1, 2, 3, and key 2 has the newest
            // ModifiedOn, so 1 and 3 go, while class 6, of 2019, keeps its duplicate pair 5 and 6.
            Exec("Regular", @"insert into D_TempoLectivoTurma (PK_TempoLectivoTurma, FK_Turma, Tempo, ModifiedOn) values
                (1, 5, 1, '20200101'), (2, 5, 1, '20210101'), (3, 5, 1, '20190101'), (4, 5, 2, '20200101'), (5, 6, 1, '20200101'), (6, 6, 1, '20200102')");
            var api = new API(Ident, Regular);

            var pair = Assert.Single(api.ListarTemposLectivosDasTurmasRepetidos(2020));
            Assert.Equal((5, 1), (pair.PK_Turma, pair.Tempo));
            Assert.Equal(3, api.ListarTabelaComRegistoRepetidosDasTurmas(2020).Rows.Count);

            api.ApagarTemposRepetidosDasTurmasDeixandoOsMaisRecentes(2020);
            Assert.Equal(new[] { 2, 4, 5, 6 }, Column<int>("Regular", "select PK_TempoLectivoTurma from D_TempoLectivoTurma order by 1"));
        }

        [Fact]
        public void SchoolSlots_KeepTheHighestKey_AndAYearWithoutDuplicatesGivesAnEmptyTable()
        {
            Exec("Ident", "insert into D_AnoLectivo (PK_AnoLectivo, Ano) values (1, 2020), (2, 2021)");
            // Group (year 1, Tempo 1, school 3) has keys 10, 12, 11; the highest key 12 stays
            // though 11 was inserted last, and 13 and 14 differ in school or year.
            Exec("Ident", @"insert into D_AnoLectivoTempoLectivo (PK_AnoLectivoTempoLectivo, FK_AnoLectivo, Tempo, FK_EscolaAgrupamentoNivelEnsino) values
                (10, 1, 1, 3), (12, 1, 1, 3), (11, 1, 1, 3), (13, 1, 1, 4), (14, 2, 1, 3)");
            var api = new API(Ident, Regular);

            var slot = Assert.Single(api.ListarTemposLectivosDasEscolasRepetidos(2020));
            Assert.Equal((1, 1, 3), (slot.PK_AnoLectivo, slot.Tempo, slot.PK_EscolaAgrupamentoNivelEnsino));
            Assert.Equal(3, api.ListarTabelaComRegistoRepetidosDasEscolas(2020).Rows.Count);
            // 2021 has only key 14, so its table is empty.
            Assert.Equal(0, api.ListarTabelaComRegistoRepetidosDasEscolas(2021).Rows.Count);

            api.ApagarTemposRepetidosDasEscolasDeixandoOsMaisRecentes(2020);
            Assert.Equal(new[] { 12, 13, 14 }, Column<int>("Ident", "select PK_AnoLectivoTempoLectivo from D_AnoLectivoTempoLectivo order by 1"));
        }
    }
}
