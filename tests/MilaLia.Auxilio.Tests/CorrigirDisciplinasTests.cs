/*
 * Tests correcting local subjects against the official list: a local subject sharing an official
 * key under another name is a conflict to move, the move gives it the next key from 20000 up and
 * rewrites its references in both databases with a log row, and a failing statement stops the
 * move.
 */
using MilaLia.Auxilio.CorrigirDisciplinas;
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class CorrigirDisciplinasTests : DatabaseTest
    {
        /// <summary>
        /// Expected in D_Log.Tipo for the move's log row.
        /// </summary>
        const string LogKey = "24B051CF-9F75-459A-B55E-6F8FA598F985";

        public CorrigirDisciplinasTests(StandInFixture fixture) : base(fixture)
        {
            // The apostrophe in subject 4's Sigla P'E must survive the move's copy of the row, and
            // 20001 already sits at 20000 or above.
            Exec("Regular", @"insert into C_Disciplina (PK_Disciplina, NomeExtenso, NomeReduzido, Sigla) values
                (1, 'Área de Formação Pessoal e Social', 'AFPS', 'AFPS'), (4, 'Português da Escola', 'Port', 'P''E'), (20001, 'Clube', 'Cl', 'C')");
            // Subject 4 is referenced from tables in both databases, and 1 from rows that must
            // keep it.
            Exec("Regular", "insert into C_MatrizCurricular (PK_MatrizCurricular, FK_Disciplina) values (1, 4), (2, 1)");
            Exec("Regular", "insert into P_ProfessorSumario (FK_Disciplina, FK_DisciplinaQueFoiSubstituida) values (4, 4)");
            Exec("Regular", "insert into CA_RelacionamentosResultados (Fk_Disciplinas) values (4)");
            Exec("Regular", "insert into P_SumariosNaoIntegrados (FK_DisciplinaDoSumario, FK_DisciplinaSubstituida) values (4, 1)");
            Exec("Ident", "insert into H_Horario (FK_Disciplina) values (4)");
            Exec("Ident", "insert into D_HabilitacoesNotas (FK_Disciplina) values (4), (1)");
        }

        [Fact]
        public void ConflictsComeFirst_AMoveTakesTheSubjectToTheNextIdFrom20000_ThenMissingOfficialsCanBeCreated()
        {
            var api = new API(Regular, Ident);

            var conflict = Assert.Single(api.ListarDiferencasDasOficiais());
            Assert.Equal((4, "Português da Escola", "Língua Portuguesa"), (conflict.Actual.PK_Disciplina, conflict.Actual.NomeExtenso, conflict.Oficial.NomeExtenso));
            Assert.False(api.DisciplinaOficialASerCriada(conflict));

            // An empty string means the move succeeded.
            Assert.Equal("", api.MoverDisciplinaNaoOficial(conflict.Actual));

            // 20001 is taken, so subject 4 becomes 20002 with its names and Sigla kept.
            Assert.Equal(new object[] { 20002, "Português da Escola", "Port", "P'E" }, Query("Regular", "select PK_Disciplina, NomeExtenso, NomeReduzido, Sigla from C_Disciplina where PK_Disciplina not in (1, 20001)").Rows.Cast<System.Data.DataRow>().Single().ItemArray);
            Assert.Equal(new[] { 20002, 1 }, Column<int>("Regular", "select FK_Disciplina from C_MatrizCurricular order by PK_MatrizCurricular"));
            Assert.Equal(new object[] { 20002, 20002 }, Query("Regular", "select FK_Disciplina, FK_DisciplinaQueFoiSubstituida from P_ProfessorSumario").Rows[0].ItemArray);
            Assert.Equal(20002, Scalar("Regular", "select Fk_Disciplinas from CA_RelacionamentosResultados"));
            // Only columns equal to 4 change: FK_DisciplinaSubstituida stays 1.
            Assert.Equal(new object[] { 20002, 1 }, Query("Regular", "select FK_DisciplinaDoSumario, FK_DisciplinaSubstituida from P_SumariosNaoIntegrados").Rows[0].ItemArray);
            Assert.Equal(20002, Scalar("Ident", "select FK_Disciplina from H_Horario"));
            Assert.Equal(new[] { 1, 20002 }, Column<int>("Ident", "select FK_Disciplina from D_HabilitacoesNotas order by 1"));
            var log = Query("Regular", "select Tipo, Descricao from D_Log").Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal(LogKey, log["Tipo"]);
            // The log text holds the update statements that were run, here the one for H_Horario
            // in Ident.
            Assert.Contains("update H_Horario set fk_disciplina = 20002 where fk_disciplina = 4", (string)log["Descricao"]);

            var missing = api.ListarDiferencasDasOficiais();
            // With 4 moved away, all official subjects but one are reported, each as one to create
            // rather than a conflict.
            Assert.Equal(api.ListarDisciplinasOficiais().Count - 1, missing.Count);
            Assert.All(missing, d => Assert.True(api.DisciplinaOficialASerCriada(d)));
            api.CriarDisciplinaOficial(missing.Single(d => d.Oficial.PK_Disciplina == 4).Oficial);
            // CriarDisciplinaOficial writes the official names under the official key 4.
            Assert.Equal(new object[] { "Língua Portuguesa", "LPort", "L.POR" }, Query("Regular", "select NomeExtenso, NomeReduzido, Sigla from C_Disciplina where PK_Disciplina = 4").Rows[0].ItemArray);
            Assert.Equal(missing.Count - 1, api.ListarDiferencasDasOficiais().Count);  // the created subject is no longer missing
        }

        [Fact]
        public void AFailingStatementStopsTheMove_ReturnsAndLogsTheError()
        {
            // Dropping A_FichaApoio makes one update of the move fail.
            Exec("Regular", "drop table A_FichaApoio");
            var api = new API(Regular, Ident);

            var err = api.MoverDisciplinaNaoOficial(new DTO(4, "Português da Escola", "Port", "PE"));

            Assert.Contains("a_fichaapoio", err, StringComparison.OrdinalIgnoreCase);
            // Subject 4 is still there and no 20002 was made.
            Assert.Equal(new[] { 1, 4, 20001 }, Column<int>("Regular", "select PK_Disciplina from C_Disciplina order by 1"));
            var log = (string)Query("Regular", "select Descricao from D_Log").Rows.Cast<System.Data.DataRow>().Single()[0];
            // The log starts with the first update, on A_CategoriasDificuldades, followed by '::',
            // and also names a_fichaapoio.
            Assert.StartsWith("update A_CategoriasDificuldades set fk_disciplina = 20002 where fk_disciplina = 4::", log);
            Assert.Contains("a_fichaapoio", log, StringComparison.OrdinalIgnoreCase);
        }
    }
}
