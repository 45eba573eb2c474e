/*
 * Checks copying exit permissions from each student's previous-year enrolment onto this year's
 * one. All six flags are copied. Any SaidaParaAlmoco entry of the old Extra is merged into this
 * year's Extra. ModifiedBy is set to the user given to the API.
 */
using MilaLia.Auxilio.RestaurarPermissoesDeSaidaDoAluno;
using MilaLia.Core.Extensions;
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class RestaurarPermissoesDeSaidaDoAlunoTests : DatabaseTest
    {
        public RestaurarPermissoesDeSaidaDoAlunoTests(StandInFixture fixture) : base(fixture) { }

        [Fact]
        public void CopiesLastYearsFlagsAndLunchExit_KeepingThisYearsOtherExtraKeys()
        {
            Exec("Regular", "insert into M_Turma (PK_Turma, AnoLectivo) values (1, 2019), (2, 2020)");
            // Enrolment 2 takes all flags of enrolment 1, which has status 1, and 4 takes those of
            // 3, which has status 6. Enrolment 7's source has status 3 and enrolment 5 has no
            // source, so both stay unchanged. Enrolment 8's Extra is not JSON.
            Exec("Regular", @"insert into M_Matricula (PK_Matricula, FK_Aluno, FK_Turma, FK_SituacaoDaMatricula, AutorizaSairLivre, AutorizaSairAlmoco, AutorizaSairTempo,
                AutorizaSairAcompanhado, AutorizaSairFuros, AutorizaSairIntervalos, Extra) values
                (1, 7, 1, 1, 1, 1, 0, 1, 0, 1, '{""SaidaParaAlmoco"":""13:00"",""Outra"":""x""}'), (2, 7, 2, 6, 0, 0, 1, 0, 1, 0, '{""Cacifo"":""12"",""Transporte"":""a pé""}'),
                (3, 8, 1, 6, 1, 0, 0, 0, 0, 0, null), (4, 8, 2, 1, 0, 0, 0, 0, 0, 0, '{""Cacifo"":""3""}'),
                (5, 9, 2, 1, 0, 0, 0, 0, 0, 0, null), (6, 10, 1, 3, 1, 1, 1, 1, 1, 1, null), (7, 10, 2, 1, 0, 0, 0, 0, 0, 0, null),
                (8, 11, 1, 1, 0, 1, 0, 0, 0, 0, 'not json'), (9, 11, 2, 1, 0, 0, 0, 0, 0, 0, '{""Cacifo"":""1""}')");
            var api = new API(Regular, "secretaria");

            // Every 2020 enrolment is listed, whatever its status or source.
            Assert.Equal(new[] { 2, 4, 5, 7, 9 }, api.ListarAutorizacoesDe(2020).Select(s => s.PK_Matricula).OrderBy(k => k));
            api.GravarAutorizacoesCopiandoAsDoAnoPassado(2020);

            var rows = Query("Regular", @"select AutorizaSairLivre, AutorizaSairAlmoco, AutorizaSairTempo, AutorizaSairAcompanhado, AutorizaSairFuros, AutorizaSairIntervalos, ModifiedBy
                                          from M_Matricula where PK_Matricula in (2, 4, 5, 7) order by PK_Matricula").Rows;
            Assert.Equal(new object[] { true, true, false, true, false, true, "secretaria" }, rows[0].ItemArray);
            Assert.Equal(new object[] { true, false, false, false, false, false, "secretaria" }, rows[1].ItemArray);
            Assert.Equal(new object[] { false, false, false, false, false, false, DBNull.Value }, rows[2].ItemArray);
            Assert.Equal(new object[] { false, false, false, false, false, false, DBNull.Value }, rows[3].ItemArray);
            // Outra is not copied, and this year's Cacifo and Transporte remain.
            Assert.Equal(new Dictionary<string, string> { ["Cacifo"] = "12", ["Transporte"] = "a pé", ["SaidaParaAlmoco"] = "13:00" },
                         ((string)Scalar("Regular", "select Extra from M_Matricula where PK_Matricula = 2")).Deserialize<Dictionary<string, string>>());
            // A null or unreadable source Extra leaves this year's Extra as it was.
            Assert.Equal(new[] { "{\"Cacifo\":\"3\"}", "{\"Cacifo\":\"1\"}" }, Column<string>("Regular", "select Extra from M_Matricula where PK_Matricula in (4, 9) order by 1 desc"));
            // The flags are still copied from enrolment 8 despite its unreadable Extra.
            Assert.True((bool)Scalar("Regular", "select AutorizaSairAlmoco from M_Matricula where PK_Matricula = 9"));
        }
    }
}
