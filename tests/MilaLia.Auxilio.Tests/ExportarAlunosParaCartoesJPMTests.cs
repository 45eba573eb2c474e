/*
 * Checks the card export that joins three sources: regular students from the regular database
 * first, then vocational and adult students from two further connections. Names and contacts come
 * from the identity database. The seed has one student for each path, an over-long record,
 * duplicate offers and enrolment lines, and one enrolment in an earlier year. The tests compare
 * the V4 comma format with the V5 semicolon format and trace how the regular level and year are
 * chosen. They also show that only a failing regular source stops the file.
 */
using MilaLia.Auxilio.ExportarAlunosParaCartoesJPM;
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class ExportarAlunosParaCartoesJPMTests : DatabaseTest
    {
        /// <summary>
        /// These are longer than the 60 name characters and 50 email characters that the expected
        /// lines keep.
        /// </summary>
        static readonly string LongName = new string('N', 70), LongEmail = new string('e', 60);

        public ExportarAlunosParaCartoesJPMTests(StandInFixture fixture) : base(fixture)
        {
            Exec("Ident", "insert into D_EscolasAgrupamento (PK_EscolaAgrupamento, NomeEscola) values (1, 'Escola Basica Um'), (2, 'Escola Profissional Dois')");
            Exec("Ident", $@"insert into I_IdentAluno (PK_IdentAluno, NumeroProcesso, NOME, NASCIMENTO, TELEFONE1, EMAIL, Telemovel, NFiscal) values
                (1, 101, 'Ana Sousa', '20100315', '212345678', 'ana@x.pt', '912345678', '111222333'),
                (2, 1234567890, '{LongName}', null, '2123456789', '{LongEmail}', '9123456789', '222'),
                (3, 103, 'Rui Vaz', '20050101', '', '', '', ''), (4, 104, 'Eva Lima', '19800101', '', '', '', '')");
            Exec("Ident", "insert into D_EncarregadoEducacao (PK_EncarregadoEducacao, Nome) values (1, 'Joao Sousa')");

            Exec("Regular", "insert into C_Curso (PK_Curso, Codigo_Interno) values (1, 278), (2, 1)");
            Exec("Regular", "insert into C_MatrizCurricular (PK_MatrizCurricular, FK_Curso) values (1, 1), (2, 2)");
            Exec("Regular", "insert into M_Turma (PK_Turma, AnoLectivo, FK_Ano, Designacao, FK_Escola) values (1, 2020, 9, '5A', 1), (2, 2020, 14, '10B', 1), (3, 2020, 2, 'PRE', 1), (4, 2019, 9, '5Z', 1)");
            // Class 2 has two offers of the same curriculum, and class 4 belongs to 2019. The
            // expected output has no duplicate line and no 2019 line.
            Exec("Regular", "insert into M_OfertaCurricular (PK_OfertaCurricular, FK_Turma, FK_MatrizCurricular) values (1, 1, 2), (2, 2, 1), (3, 2, 1), (4, 3, 2), (5, 4, 2)");
            // Student 1's latest enrolment of the year is in class 2; student 3's 2019 one is not listed.
            Exec("Regular", @"insert into M_Matricula (PK_Matricula, FK_Aluno, FK_Turma, FK_EncarregadoEducacao, FK_Nivel, AutorizaSairLivre, AutorizaSairAlmoco,
                AutorizaSairTempo, EscalaoAse, DataMatricula, AlunoPIEF) values
                (1, 1, 1, 1, 9, 0, 1, 0, '1', '20200901', 0), (2, 1, 2, 1, 14, 1, 1, 0, ' b ', '20210110', 0),
                (3, 2, 3, null, 2, 0, 0, 1, 'D', '20200902', 0), (4, 3, 4, null, 9, 0, 0, 0, 'A', '20190901', 0)");

            foreach (var db in new[] { "Profissional", "Recorrente" })
            {
                Exec(db, "insert into M_OfertaCurricular (PK_OfertaCurricular, FK_Turma) values (1, 1)");
                Exec(db, "insert into M_OfertaTurno (PK_OfertaTurno, FK_OfertaCurricular) values (1, 1)");
                // In each database two enrolment lines point at the same shift, yet each of those
                // students appears only once in the expected file.
                Exec(db, "insert into M_LinhaMatricula (PK_LinhaMatricula, FK_Matricula, FK_OfertaTurno) values (1, 1, 1), (2, 1, 1)");
            }
            Exec("Profissional", "insert into M_Turma (PK_Turma, AnoLectivo, FK_Ano, Designacao, FK_EscolaAgrupamento) values (1, 2020, 57, 'TP1', 2)");
            Exec("Profissional", "insert into M_Matricula (PK_Matricula, FK_Aluno, EncarregadoEducacao, AutorizaSairLivre, AutorizaSairAlmoco, AutorizaSairTempo, EscalaoAse, DataMatricula) values (1, 3, 1, 0, 1, 0, 'c', '20200901')");
            // The vocational line expects Maria Vaz from this database's own guardian table. The
            // adult line expects Joao Sousa, guardian 1 of the identity database.
            Exec("Profissional", "insert into D_EncarregadoEducacao (PK_EncarregadoEducacao, Nome) values (1, 'Maria Vaz')");
            Exec("Recorrente", "insert into M_Turma (PK_Turma, AnoLectivo, FK_Ano, Designacao) values (1, 2020, 12, 'R8')");
            Exec("Recorrente", "insert into M_Matricula (PK_Matricula, FK_Aluno, EncarregadoEducacao, AutorizaSairLivre, AutorizaSairAlmoco, AutorizaSairTempo, EscalaoAse, DataMatricula) values (1, 4, 1, 0, 0, 0, '3', '20200901')");
            // The adult school is reached through FK_EscolaMISI 5, which at this point exists only
            // in the private-school table.
            Exec("Recorrente", "insert into D_Escola (FK_EscolaMISI) values (5)");
            Exec("Recorrente", "insert into D_EscolasPrivadoMISI (PK_EscolasPrivadoMISI, Designacao) values (5, 'Colegio Cinco')");
        }

        [Fact]
        public void GetFile_V4_WritesRegularThenVocationalThenAdultStudents()
        {
            // AnoPreEscolar sets the year printed for the pre-school class PRE. The V5 test is
            // built without it and prints 0.
            var api = new API(Ident, Regular, Cnn("Profissional"), Cnn("Recorrente"), AnoPreEscolar: 3);

            // Ana's enrolment dated 2021-01-10, in 10B, wins over her earlier one in 5A. The long
            // record is cut to its first nine characters for number, phone and mobile. With the
            // last argument false, escalão ' b ' prints B, 'D' prints nothing, and 'c' and '3'
            // print C.
            Assert.Equal(new[]
            {
                "101,Ana Sousa,2010-03-15,10,10B,B,L,Joao Sousa,212345678,ana@x.pt,912345678,111222333",
                $"123456789,{LongName.Substring(0, 60)},1900-01-01,3,PRE,,I,,212345678,{LongEmail.Substring(0, 50)},912345678,222",
                "103,Rui Vaz,2005-01-01,12,TP1,C,C,Maria Vaz,,,,",
                "104,Eva Lima,1980-01-01,8,R8,C,I,Joao Sousa,,,,"
            }, Lines(api.GetFile(2020, true, true, true, false)));
        }

        [Fact]
        public void GetFile_V5_AddsLevelAndSchool_AndKeepsEveryEscalaoWhenAllAreAsked()
        {
            var api = new API_V5(Ident, Regular, Cnn("Profissional"), Cnn("Recorrente"));

            // With the last argument true, each escalão is written as stored, spaces included.
            // Course code 278 gives Científico-Humanísticos.
            Assert.Equal(new[]
            {
                "101;Ana Sousa;2010-03-15;10;10B; b ;L;Joao Sousa;212345678;ana@x.pt;111222333;912345678;Científico-Humanísticos;Escola Basica Um",
                $"123456789;{LongName.Substring(0, 60)};1900-01-01;0;PRE;D;I;;212345678;{LongEmail.Substring(0, 50)};222;912345678;Educação Pré-Escolar;Escola Basica Um",
                "103;Rui Vaz;2005-01-01;12;TP1;c;C;Maria Vaz;;;;;Profissional - Secundario;Escola Profissional Dois",
                "104;Eva Lima;1980-01-01;8;R8;3;I;Joao Sousa;;;;;Recorrente - Ensino Basico 3.º Ciclo;Colegio Cinco"
            }, Lines(api.GetFile(2020, true, true, true, true)));

            // A public school name wins over a private one.
            Exec("Recorrente", "insert into D_EscolasMISI (PK_EscolaMISI, Nome) values (5, 'Escola Publica Cinco')");
            // ListarAlunos_Recorrente(2020, false) returns the single adult student, whose
            // Entidade now comes from the public table.
            Assert.Equal("Escola Publica Cinco", Assert.Single(api.ListarAlunos_Recorrente(2020, false)).Entidade);
        }

        [Fact]
        public void RegularLevelAndYear_FollowTheYearKeyTheCourseAndThePiefFlag()
        {
            var api = new API_V5(Ident, Regular, Cnn("Profissional"), Cnn("Recorrente"));
            // Each case sets Ana's latest enrolment level and PIEF flag, her class year key and
            // the course code, then reads her level and year back. The PIEF flag changes the label
            // but not the year. Code 636 against 1 separates the two level-15 labels. Level 45
            // with year key 30 gives year 0, and level 17 gives an empty label and 0.
            var cases = new (int nivel, int codigo, int pief, int fkAno, string level, int year)[]
            {
                (6, 1, 0, 6, "Ensino Basico 1º Ciclo", 2), (6, 1, 1, 6, "PIEF - 1.º Ciclo", 2), (10, 1, 1, 10, "PIEF - 2.º Ciclo", 6),
                (12, 1, 0, 12, "Ensino Basico 3º Ciclo", 8), (15, 1, 0, 15, "Científico-Tecnológicos", 11), (15, 636, 0, 15, "Científico-Humanísticos", 11),
                (19, 1, 0, 19, "CEF (Tipo 1) - 2.º Ciclo", 6), (45, 1, 0, 30, "CEF (Formação Complementar) - 3.º Ciclo", 0),
                (51, 1, 0, 51, "Vocacional - 2.º Ciclo", 6), (55, 1, 0, 55, "vocacional - 3.º Ciclo", 8), (60, 1, 0, 60, "Vocacional - Secundario", 10),
                (17, 1, 0, 17, "", 0)
            };
            foreach (var c in cases)
            {
                Exec("Regular", $"update M_Matricula set FK_Nivel = {c.nivel}, AlunoPIEF = {c.pief} where PK_Matricula = 2");
                Exec("Regular", $"update M_Turma set FK_Ano = {c.fkAno} where PK_Turma = 2");
                Exec("Regular", $"update C_Curso set Codigo_Interno = {c.codigo} where PK_Curso = 1");

                var ana = api.ListarAlunos(2020, false).Single(a => a.Processo == "101");
                Assert.Equal((c.level, c.year), (ana.NivelEducacao, ana.Ano));
            }
        }

        [Fact]
        public void GetFile_AFailingRegularSourceGivesNull_AFailingOtherSourceIsLeftOut()
        {
            // A failing vocational connection and a null adult one still give the two regular
            // lines, and Erro stays null.
            var api = new API(Ident, Regular, Cnn("NoSuchDatabase"), null);
            Assert.Equal(2, Lines(api.GetFile(2020, true, true, true, false)).Length);
            Assert.Null(api.Erro);

            api = new API(Ident, Cnn("NoSuchDatabase"), Cnn("Profissional"), Cnn("Recorrente"));
            // When the regular connection fails, GetFile returns null and Erro names the database.
            Assert.Null(api.GetFile(2020, true, true, true, false));
            Assert.Contains("nosuchdatabase", api.Erro, StringComparison.OrdinalIgnoreCase);
        }
    }
}
