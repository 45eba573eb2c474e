/*
 * Checks the tool for classes whose offers come from more than one course. It lists such classes
 * with a label and lists a starting situation with one line for each shift, teacher and student.
 * It can also detach the offers of other courses from one class. Names come from the identity and
 * MISI connections, offers from the regular database.
 */
using MilaLia.Auxilio.TurmasEmVariosCursos;
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class TurmasEmVariosCursosTests : DatabaseTest
    {
        public TurmasEmVariosCursosTests(StandInFixture fixture) : base(fixture) { }

        [Fact]
        public void ReportsClassesMixingCourses_OneLinePerOfferTeacherAndStudent_AndDetachesOtherCourses()
        {
            Exec("Ident", "insert into D_NomeAnoEscolar (PK_NomeAnoEscolar, NomeAbreviadoParaTurma) values (11, '7.º'), (14, '10.º')");
            Exec("Ident", "insert into D_EscolasAgrupamento (PK_EscolaAgrupamento, NomeEscola) values (1, 'EB Um')");
            Exec("Ident", "insert into I_IdentAluno (PK_IdentAluno, NOME, NumeroProcesso) values (7, 'Maria', 70), (8, 'Rui', 80)");
            Exec("Ident", "insert into D_Professor (PK_Professor, Nome) values (50, 'Prof A'), (51, 'Prof B')");
            Exec("MISI", "insert into SituacaoMatricula (PK_SituacaoMatricula, Abreviatura) values (1, 'M'), (2, 'AN')");
            Exec("MISI", "insert into GrupoOpcaoDisciplinar (PK_GrupoOpcaoDisciplinar, Abreviatura) values (3, 'EMRC')");
            // Class 1 mixes courses 1 and 2; class 2 has one course; class 3 mixes them in year 14, which is left out.
            Exec("Regular", "insert into M_Turma (PK_Turma, AnoLectivo, FK_Ano, Designacao, FK_Escola) values (1, 2020, 11, '7A', 1), (2, 2020, 11, '7B', 1), (3, 2020, 14, '10A', 1)");
            Exec("Regular", "insert into C_Disciplina (PK_Disciplina, NomeExtenso) values (100, 'Matemática'), (101, 'Moral')");
            // Matrix 1 is course 1's Matemática with 3.5 weekly hours. Matrix 2 is course 2's
            // Moral in option group 3, which appears as Moral (EMRC).
            Exec("Regular", "insert into C_MatrizCurricular (PK_MatrizCurricular, FK_Curso, FK_Disciplina, CargaHorariaSemanal, FK_GrupoOpcaoDisciplinar) values (1, 1, 100, 3.5, null), (2, 2, 101, 1, 3)");
            Exec("Regular", "insert into M_OfertaCurricular (PK_OfertaCurricular, FK_Turma, FK_MatrizCurricular) values (1, 1, 1), (2, 1, 2), (3, 2, 1), (4, 3, 1), (5, 3, 2)");
            // Shift 12 belongs to class 2 and never appears. Shift 11 has no teacher.
            Exec("Regular", "insert into M_OfertaTurno (PK_OfertaTurno, FK_OfertaCurricular, Numero) values (10, 1, 1), (11, 2, 2), (12, 3, 1)");
            Exec("Regular", "insert into M_OfertaProfessor (PK_OfertaProfessor, FK_OfertaTurno, FK_Professor) values (1, 10, 50), (2, 10, 51)");
            Exec("Regular", "insert into M_Matricula (PK_Matricula, FK_Aluno, FK_Turma) values (1, 7, 1), (2, 8, 1)");
            // Maria has a line only on shift 10, and Rui only on shift 11.
            Exec("Regular", "insert into M_LinhaMatricula (PK_LinhaMatricula, FK_Matricula, FK_OfertaTurno, FK_SituacaoMatricula, DataSituacao) values (1, 1, 10, 1, '20200915'), (2, 2, 11, 2, '20201001')");
            var api = new API(Ident, Regular, Cnn("MISI"));

            // The label joins the year's short name, the class name and the school in brackets.
            Assert.Equal(new Dictionary<int, string> { [1] = "7.º 7A (EB Um)" }, api.ListarTurmasComVariosCursos(2020));

            var lines = api.ListarSituacaoInicial(2020)
                .Select(l => (l.Turma, l.Oferta.PK_OfertaTurno, l.Oferta.NomeDisciplina, l.Oferta.CargaHoraria, l.Oferta.Turno, l.Oferta.NomeProfessor,
                              l.Matricula.NomeAluno, l.Matricula.Processo, l.Matricula.SituacaoDisciplina, l.Matricula.DataSituacaoDisciplina))
                .OrderBy(l => l.PK_OfertaTurno).ThenBy(l => l.NomeProfessor).ThenBy(l => l.Processo).ToList();
            // Shift 10 has two teachers and two students, giving four lines. Shift 11 has no
            // teacher, so the teacher is empty and there is one line per student. A student
            // without a line on a shift gets an empty status and a null date.
            Assert.Equal(new[]
            {
                ("7.º 7A (EB Um)", 10, "Matemática", 3.5, 1, "Prof A", "Maria", 70, "M", (DateTime?)new DateTime(2020, 9, 15)),
                ("7.º 7A (EB Um)", 10, "Matemática", 3.5, 1, "Prof A", "Rui", 80, "", null),
                ("7.º 7A (EB Um)", 10, "Matemática", 3.5, 1, "Prof B", "Maria", 70, "M", new DateTime(2020, 9, 15)),
                ("7.º 7A (EB Um)", 10, "Matemática", 3.5, 1, "Prof B", "Rui", 80, "", null),
                ("7.º 7A (EB Um)", 11, "Moral (EMRC)", 1.0, 2, "", "Maria", 70, "", null),
                ("7.º 7A (EB Um)", 11, "Moral (EMRC)", 1.0, 2, "", "Rui", 80, "AN", new DateTime(2020, 10, 1))
            }, lines);

            // Keeping course 1 in class 1 turns offer 2's matrix from 2 to -2. The other offers
            // stay as they were, including class 3's course-2 offer.
            api.GravarExclusaoDeDisciplinasDoutrosCursos(1, 1);
            Assert.Equal(new[] { 1, -2, 1, 1, 2 }, Column<int>("Regular", "select FK_MatrizCurricular from M_OfertaCurricular order by PK_OfertaCurricular"));
            // The changed offer's ModifiedBy holds this fixed identifier.
            Assert.Equal("681ADEF5-D13A-4E07-9761-20A438C93678", Scalar("Regular", "select ModifiedBy from M_OfertaCurricular where PK_OfertaCurricular = 2"));
            // With one course left, class 1 is no longer reported.
            Assert.Empty(api.ListarTurmasComVariosCursos(2020));
        }
    }
}
