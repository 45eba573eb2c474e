/*
 * Tests that guardians of enrolments in one year's classes get their data from the student's
 * record: Tipo 1 from the father's columns, 2 from the mother's, 9 from the student's own, while a
 * blank source keeps the old value.
 */
using MilaLia.Auxilio.AtualizaDadosEEPelosDadosMaePAi;
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class AtualizaDadosEEPelosDadosMaePAiTests : DatabaseTest
    {
        public AtualizaDadosEEPelosDadosMaePAiTests(StandInFixture fixture) : base(fixture) { }

        [Fact]
        public void GuardiansGetTheFathersMothersOrStudentsData_SkippingBlanksWithFallbacks()
        {
            Exec("Ident", @"insert into I_IdentAluno (PK_IdentAluno, NOME, NFiscal, ID_Nacionalidade, ID_Naturalidade, TELEFONE1, Telemovel, EMAIL,
                PAI, NFiscalPAI, ID_Nacionalidade_Pai, ID_Naturalidade_Pai, Codigo_Nivel_Pai, ID_SituacaoEmp_Pai, Telemovel_Pai, TELEFONE2, EMAIL_Pai, Codigo_Socio_Pai, Codigo_Prof_Pai,
                MAE, NFiscalMAE, ID_Nacionalidade_Mae, ID_Naturalidade_Mae, Codigo_Nivel_Mae, ID_SituacaoEmp_Mae, Telemovel_Mae, TELEFONE3, EMAIL_Mae, Codigo_Socio_Mae) values
                (1, 'Aluno Um', '100000001', 620, 1106, '211', '911', 'a@x.pt',
                 'Pai D''Um', '200000002', 621, 1107, 0, null, '912', '  ', 'p@x.pt', 0, 55,
                 'Mae Um', '', 622, 1108, 5, 3, '', '213', null, 2411)");
            // Guardian 40 has Tipo 3 and 50 belongs to an enrolment in a 2019 class, so both stay
            // as they were, their unset FK columns still null.
            Exec("Ident", @"insert into D_EncarregadoEducacao (PK_EncarregadoEducacao, Tipo, Nome, Telefone, Telemovel, Email, NIF, FK_Naturalidade) values
                (10, 1, 'old', 'old tel', 'old tm', 'old@x', 9, 9), (20, 2, 'old', 'old tel', 'old tm', 'old@x', 9, 9),
                (30, 9, 'old', 'old tel', 'old tm', 'old@x', 9, 9), (40, 3, 'old', 'old tel', 'old tm', 'old@x', 9, 9), (50, 1, 'old', 'old tel', 'old tm', 'old@x', 9, 9)");
            Exec("Regular", "insert into M_Turma (PK_Turma, AnoLectivo) values (1, 2020), (2, 2019)");
            Exec("Regular", "insert into M_Matricula (PK_Matricula, FK_Aluno, FK_Turma, FK_EncarregadoEducacao) values (1, 1, 1, 10), (2, 1, 1, 20), (3, 1, 1, 30), (4, 1, 1, 40), (5, 1, 2, 50)");

            new API(Ident, Regular).AtualizaEncarregadosDeEducacao(2020);

            var rows = Query("Ident", @"select Nome, Telefone, Telemovel, Email, NIF, FK_Nacionalidade, FK_Naturalidade, FK_FormacaoProfissional, FK_Profissao, FK_SituacaoEmprego
                                        from D_EncarregadoEducacao order by PK_EncarregadoEducacao").Rows;
            var untouched = new object[] { "old", "old tel", "old tm", "old@x", 9, DBNull.Value, 9, DBNull.Value, DBNull.Value, DBNull.Value };
            // The father's blank TELEFONE2 keeps 'old tel'; Codigo_Nivel_Pai 0 becomes 13,
            // Codigo_Socio_Pai 0 becomes 9998 and a null ID_SituacaoEmp_Pai becomes 8.
            Assert.Equal(new object[] { "Pai D'Um", "old tel", "912", "p@x.pt", 200000002, 621, 1107, 13, 9998, 8 }, rows[0].ItemArray);
            // The mother's empty Telemovel and NFiscal and null EMAIL keep the old values, while
            // her nonzero codes 5, 2411 and 3 pass through unchanged.
            Assert.Equal(new object[] { "Mae Um", "213", "old tm", "old@x", 9, 622, 1108, 5, 2411, 3 }, rows[1].ItemArray);
            // The student's own data gives the same 13, 9998 and 8 as the father's zero or null
            // codes.
            Assert.Equal(new object[] { "Aluno Um", "211", "911", "a@x.pt", 100000001, 620, 1106, 13, 9998, 8 }, rows[2].ItemArray);
            Assert.Equal(untouched, rows[3].ItemArray);
            Assert.Equal(untouched, rows[4].ItemArray);
        }
    }
}
