/*
 * Checks the adult-education export for one school year. Each enrolment line whose shift belongs
 * to a class of that year gives one comma-separated row, so a student in two classes appears
 * twice.
 */
using MilaLia.Auxilio.ExportarAlunosParaCartoesJPMRecorrente;
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class ExportarAlunosParaCartoesJPMRecorrenteTests : DatabaseTest
    {
        public ExportarAlunosParaCartoesJPMRecorrenteTests(StandInFixture fixture) : base(fixture) { }

        [Fact]
        public void GetFile_WritesOneCommaLinePerRowOfTheYear()
        {
            Exec("Ident", @"insert into I_IdentAluno (PK_IdentAluno, NumeroProcesso, NOME, NASCIMENTO, TELEFONE1, EMAIL, Telemovel, NFiscal) values
                (1, 201, 'Carla Reis', '19900505', '21', 'c@x.pt', '93', '555'), (2, 202, 'Duarte Melo', null, '', '', '', '')");
            Exec("Ident", "insert into D_EncarregadoEducacao (PK_EncarregadoEducacao, Nome) values (1, 'EE Um')");
            Exec("Recorrente", "insert into M_Turma (PK_Turma, AnoLectivo, FK_Ano, Designacao) values (1, 2020, 19, 'R1'), (2, 2020, 30, 'R2'), (3, 2019, 5, 'R0')");
            Exec("Recorrente", "insert into M_OfertaCurricular (PK_OfertaCurricular, FK_Turma) values (1, 1), (2, 2), (3, 3)");
            Exec("Recorrente", "insert into M_OfertaTurno (PK_OfertaTurno, FK_OfertaCurricular) values (1, 1), (2, 2), (3, 3)");
            // Enrolment 4 reaches only the 2019 class R0 and is dropped. Enrolments 2 and 3 give
            // student 2 one row in R1 and one in R2.
            Exec("Recorrente", @"insert into M_Matricula (PK_Matricula, FK_Aluno, EncarregadoEducacao, AutorizaSairLivre, AutorizaSairAlmoco, AutorizaSairTempo, EscalaoAse) values
                (1, 1, 1, 0, 0, 0, ' 2 '), (2, 2, null, 0, 1, 1, 'c'), (3, 2, null, 0, 0, 1, 'a'), (4, 1, 1, 0, 0, 0, '')");
            Exec("Recorrente", "insert into M_LinhaMatricula (PK_LinhaMatricula, FK_Matricula, FK_OfertaTurno) values (1, 1, 1), (2, 2, 1), (3, 3, 2), (4, 4, 3)");

            // Traced values: escalão ' 2 ' prints B, 'a' prints A and 'c' prints nothing. Flags
            // 0,0,0 give L, 0,1,1 give C and 0,0,1 give I. Class year key 19 gives 6 and 30 gives
            // 0. A missing guardian leaves that field empty.
            Assert.Equal(new[] { "201,Carla Reis,1990-05-05,6,R1,B,L,EE Um,21,c@x.pt,93,555", "202,Duarte Melo,1900-01-01,0,R2,A,I,,,,,", "202,Duarte Melo,1900-01-01,6,R1,,C,,,,," },
                         Lines(new API(Ident, Cnn("Recorrente")).GetFile(2020)).OrderBy(l => l));
        }
    }
}
