/*
 * Checks that the photo job lists every photo of students with more than one, keeps only each
 * student's lowest key, and deletes one photo by key.
 */
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class ApagarFotosMaisRecentesDosAlunosTests : DatabaseTest
    {
        public ApagarFotosMaisRecentesDosAlunosTests(StandInFixture fixture) : base(fixture) { }

        [Fact]
        public void KeepsTheLowestPhotoKeyOfEachStudent()
        {
            // Student 1 has keys 4, 9, 12, student 2 only 5, student 3 keys 7 and 3: 5 is not
            // listed, and 3, 4, 5 survive the cleanup.
            Exec("Imagens", "insert into Imagem (PK_Imagem, FK_Aluno, Imagem) values (4, 1, 0x0102), (9, 1, 0x09), (12, 1, 0x0C), (5, 2, 0x05), (7, 3, 0x07), (3, 3, 0x03)");
            var job = new ApagarFotosMaisRecentesDosAlunos(Cnn("Imagens"));

            var listed = job.ListarAlunosComMaisDeUmaFoto();
            Assert.Equal(new[] { 3, 4, 7, 9, 12 }, listed.Select(f => f.Id).OrderBy(i => i));
            Assert.Equal(new byte[] { 1, 2 }, listed.Single(f => f.Id == 4).Foto);

            job.ApagarFotosMaisRecentes();
            Assert.Equal(new[] { 3, 4, 5 }, Column<int>("Imagens", "select PK_Imagem from Imagem order by PK_Imagem"));

            job.ApagarFoto(5);
            // count(*) reads back as a long, hence 2L.
            Assert.Equal(2L, Scalar("Imagens", "select count(*) from Imagem"));
        }
    }
}
