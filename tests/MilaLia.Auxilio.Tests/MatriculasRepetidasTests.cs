/*
 * Checks the report of students enrolled more than once in the same class with the same status.
 * Each case carries the student's name from the identity database and the class details.
 */
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class MatriculasRepetidasTests : DatabaseTest
    {
        public MatriculasRepetidasTests(StandInFixture fixture) : base(fixture) { }

        [Fact]
        public void ListsEnrolmentsRepeatedWithTheSameStatus_WithTheStudentsName()
        {
            Exec("Ident", "insert into I_IdentAluno (PK_IdentAluno, NOME, NumeroProcesso) values (7, 'Maria Silva', 70)");
            Exec("Regular", "insert into M_Turma (PK_Turma, AnoLectivo, Designacao, FK_Ano) values (3, 2020, '7A', 11)");
            // Status 7, no status, and two different statuses are not cases.
            Exec("Regular", @"insert into M_Matricula (PK_Matricula, FK_Aluno, FK_Turma, FK_SituacaoDaMatricula) values
                (3, 8, 3, 7), (4, 8, 3, 7), (5, 9, 3, null), (6, 9, 3, null), (7, 10, 3, 1), (8, 10, 3, 2), (9, 11, 3, 0), (10, 11, 3, 0)");
            var job = new MatriculasRepetidas(Ident, Regular);
            Assert.False(job.ExistemCasos());

            // Two status-1 enrolments of student 7 in class 3 form the first case. One of them has
            // a null status date.
            Exec("Regular", "insert into M_Matricula (PK_Matricula, FK_Aluno, FK_Turma, FK_SituacaoDaMatricula, DataSituacaoDaMatricula) values (1, 7, 3, 1, '20200915'), (2, 7, 3, 1, null)");
            Assert.True(job.ExistemCasos());

            var cases = job.ListarCasos();
            Assert.Equal(new[] { 1, 2 }, cases.Select(m => m.PK_Matricula).OrderBy(k => k));
            // Both rows carry the same name, student and class keys, status, class name, year and
            // year key.
            Assert.All(cases, m => Assert.Equal(("Maria Silva", 7, 3, 1, "7A", 2020, 11), (m.Aluno, m.PK_Aluno, m.PK_Turma, m.PK_Situacao, m.Turma, m.AnoLectivo, m.PK_Ano)));
            Assert.Equal(new DateTime(2020, 9, 15), cases.Single(m => m.PK_Matricula == 1).DataSituacao);
        }
    }
}
