/*
 * Checks the EFA card export, in comma form (API) and semicolon form (API_V5), against rows seeded
 * into the identity and EFA databases. The course name decides each student's level and year, and
 * failures come back through Erro.
 */
using MilaLia.Auxilio.ExportarAlunosParaCartoesJPMEFA;
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class ExportarAlunosParaCartoesJPMEFATests : DatabaseTest
    {
        public ExportarAlunosParaCartoesJPMEFATests(StandInFixture fixture) : base(fixture)
        {
            Exec("Ident", @"insert into I_IdentAluno (PK_IdentAluno, NumeroProcesso, NOME, NASCIMENTO, TELEFONE1, EMAIL, Telemovel, NFiscal) values
                (1, 201, 'Carla Reis', '19900505', '21', 'c@x.pt', '93', '555'), (2, 202, 'Duarte Melo', null, '', '', '', ''), (3, 203, 'Outro', null, '', '', '', '')");
            Exec("Ident", "insert into D_EncarregadoEducacao (PK_EncarregadoEducacao, Nome) values (1, 'EE Um')");
            Exec("Ident", "insert into D_EscolasAgrupamento (PK_EscolaAgrupamento, NomeEscola) values (1, 'Escola EFA')");
            Exec("EFA", "insert into C_Curso (PK_Curso, Designacao) values (1, 'B2+3 Informatica')");
            Exec("EFA", "insert into M_Turma (PK_Turma, FK_Curso, Nome, FK_Escola) values (1, 1, 'EFA-1', 1), (2, 1, 'EFA-2', 1)");
            // Student 2 is enrolled twice in class 1, and student 1 is also in class 2. The
            // class-1 export still expects exactly one line for each listed student.
            Exec("EFA", "insert into M_Matricula (PK_Matricula, FK_Aluno, FK_Turma, FK_EncarregadoEduc) values (1, 1, 1, 1), (2, 2, 1, 1), (3, 3, 1, 1), (4, 2, 1, 1), (5, 1, 2, 1)");
        }

        [Fact]
        public void GetFile_WritesTheGivenStudentsOfTheClass_InV4AndV5()
        {
            var alunos = new List<int> { 1, 2 };

            // Student 3 is not asked for and is left out. A null birth date prints as 1900-01-01,
            // and course B2+3 gives year 9.
            Assert.Equal(new[] { "201,Carla Reis,1990-05-05,9,EFA-1,,L,EE Um,21,c@x.pt,93,555", "202,Duarte Melo,1900-01-01,9,EFA-1,,L,EE Um,,,," },
                         Lines(new API(Ident, Cnn("EFA")).GetFile(alunos, 1)).OrderBy(l => l));
            // V5 puts the fiscal number before the mobile number and appends the level label and
            // the school name.
            Assert.Equal("201;Carla Reis;1990-05-05;9;EFA-1;;L;EE Um;21;c@x.pt;555;93;EFA (B2+B3) - 3.º Ciclo;Escola EFA",
                         Lines(new API_V5(Ident, Cnn("EFA")).GetFile(alunos, 1)).Single(l => l.StartsWith("201")));
        }

        [Fact]
        public void LevelAndYearComeFromTheCourseName()
        {
            var api = new API(Ident, Cnn("EFA"));
            foreach (var (curso, level, year) in new[]
            {
                ("B1+2 Cozinha", "EFA (B1+B2) - 2.º Ciclo", 6), ("Curso B1", "EFA (B1) - 1.º Ciclo", 4), (" b2 tic ", "EFA (B2) - 2.º Ciclo", 6),
                ("B3 Vendas", "EFA (B3) - 3.º Ciclo", 9), ("S-Tipo C", "EFA (S-Tipo C) - Secundario", 12), ("Outro", "", 0)
            })
            {
                // The update rewrites the only course row, so each pass reads the new name. Case
                // and outer spaces do not matter, and an unmatched name gives an empty level and
                // year 0.
                Exec("EFA", $"update C_Curso set Designacao = '{curso}'");
                var aluno = Assert.Single(api.ListarAlunos(new List<int> { 1 }, 1));
                Assert.Equal((level, year), (aluno.NivelEducacao, aluno.Ano));
            }
        }

        [Fact]
        public void GetFile_WithNoStudentsGivesNullAndTheError()
        {
            var api = new API(Ident, Cnn("EFA"));
            // No exception escapes: GetFile returns null and keeps the failure text in Erro.
            Assert.Null(api.GetFile(new List<int>(), 1));
            Assert.Contains("SqlException", api.Erro);
        }
    }
}
