/*
 * Tests that a guardian shared by several enrolments is copied, so each enrolment but one gets its
 * own D_EncarregadoEducacao row.
 */
using MilaLia.Auxilio.DistribuiEncarregadosDeEducacaoPelasMatriculasComMesmoFKEncEdc;
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class DistribuiEncarregadosTests : DatabaseTest
    {
        public DistribuiEncarregadosTests(StandInFixture fixture) : base(fixture) { }

        [Fact]
        public void GravarNovosIDs_GivesEachOtherEnrolmentItsOwnCopyOfTheGuardian()
        {
            Exec("Ident", "insert into D_EncarregadoEducacao (PK_EncarregadoEducacao, Tipo, Nome, NIF, Email) values (100, 1, 'Ana', 123456789, 'ana@x.pt'), (200, 2, 'Rui', 0, '')");
            // Guardian 100 is on enrolments 1, 3 and 4 and 200 on one; 5 has null, and 6 and 7
            // share 0, which must not count as a shared guardian.
            Exec("Regular", "insert into M_Matricula (PK_Matricula, FK_EncarregadoEducacao) values (1, 100), (2, 200), (3, 100), (4, 100), (5, null), (6, 0), (7, 0)");
            var api = new API(Ident, Regular);

            Assert.True(api.ListarSeExisteOMesmoEndEdcEmVariasMatriculas());
            api.GravarNovosIDs();

            var guardians = Column<int>("Regular", "select FK_EncarregadoEducacao from M_Matricula where PK_Matricula in (1, 3, 4) order by PK_Matricula");
            Assert.Equal(100, guardians[0]);
            // Enrolment 1 keeps 100; 3 and 4 get two different new keys above the existing 200.
            Assert.True(guardians[1] > 200 && guardians[2] > 200 && guardians[1] != guardians[2]);
            var copies = Query("Ident", $"select Tipo, Nome, NIF, Email, CreatedBy from D_EncarregadoEducacao where PK_EncarregadoEducacao in ({guardians[1]}, {guardians[2]})");
            Assert.Equal(2, copies.Rows.Count);
            // Each copy repeats Tipo, Nome, NIF and Email and carries a fixed CreatedBy.
            Assert.All(copies.Rows.Cast<System.Data.DataRow>(), r => Assert.Equal(new object[] { 1, "Ana", 123456789, "ana@x.pt", "B91FA29B-776B-4484-9EEF-36D5ABF08770" }, r.ItemArray));
            Assert.Equal(new[] { 0, 0 }, Column<int>("Regular", "select FK_EncarregadoEducacao from M_Matricula where PK_Matricula in (6, 7)"));
            Assert.False(api.ListarSeExisteOMesmoEndEdcEmVariasMatriculas());
        }
    }
}
