/*
 * Checks that when any line of a year's enrolment passes the year, every line of it is set to
 * pass, and otherwise every line is set not to pass. Enrolments of other years are left alone.
 */
using MilaLia.Auxilio.UniformizarTransitaAnoLinhaMatricula;
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class UniformizarTransitaAnoLinhaMatriculaTests : DatabaseTest
    {
        public UniformizarTransitaAnoLinhaMatriculaTests(StandInFixture fixture) : base(fixture) { }

        [Fact]
        public void AnEnrolmentWithAnyLinePassingGetsEveryLineSetToPass()
        {
            Exec("Regular", "insert into M_Turma (PK_Turma, AnoLectivo) values (1, 2020), (2, 2019)");
            Exec("Regular", "insert into M_Matricula (PK_Matricula, FK_Turma) values (1, 1), (2, 1), (3, 2)");
            Exec("Regular", @"insert into M_LinhaMatricula (PK_LinhaMatricula, FK_Matricula, TransitaAno) values
                (1, 1, 0), (2, 1, 1), (3, 1, null), (4, 2, 0), (5, 2, null), (6, 3, null)");
            var api = new API(Regular);

            // Enrolment 1 has a passing line next to 0 and null. Enrolment 2 has none. Enrolment 3
            // is in 2019 and absent.
            Assert.Equal(new Dictionary<int, bool> { [1] = true, [2] = false }, api.ListarMatriculasETransicao(2020));
            api.GravarCorreccao(2020);

            Assert.Equal(new object[] { true, true, true, false, false, DBNull.Value },
                         Column<object>("Regular", "select TransitaAno from M_LinhaMatricula order by PK_LinhaMatricula"));
        }
    }
}
