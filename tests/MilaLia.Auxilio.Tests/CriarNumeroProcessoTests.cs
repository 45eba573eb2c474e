/*
 * Tests that saving a process number twice leaves one I_IdentAluno row with FK_Escola 1, that its
 * key reads back by number, and that an unknown number gives key 0.
 */
using MilaLia.Auxilio.CriarNumeroProcesso;
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class CriarNumeroProcessoTests : DatabaseTest
    {
        public CriarNumeroProcessoTests(StandInFixture fixture) : base(fixture) { }

        [Fact]
        public void GravarNumeroProcesso_CreatesOneRowPerNumber_AndReadsItsKeyBack()
        {
            var api = new API(Ident);

            Assert.False(api.ListarSeProcessoJaExiste(1234));
            api.GravarNumeroProcesso(1234);
            // The second call with 1234 must add no row.
            api.GravarNumeroProcesso(1234);

            Assert.True(api.ListarSeProcessoJaExiste(1234));
            var rows = Query("Ident", "select PK_IdentAluno, FK_Escola from I_IdentAluno where NumeroProcesso = 1234");
            Assert.Single(rows.Rows);
            Assert.Equal(1, rows.Rows[0]["FK_Escola"]);
            Assert.Equal(rows.Rows[0]["PK_IdentAluno"], api.ListarPKAluno(1234));
            Assert.Equal(0, api.ListarPKAluno(999));
        }
    }
}
