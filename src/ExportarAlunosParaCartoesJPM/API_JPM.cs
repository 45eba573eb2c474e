/*
 * Builds a card-export file of students from up to three school databases (regular, professional
 * and recurrent), joining each one to a shared identity database whose name is written into every
 * query. The constructor registers the connection strings on the static SQL helper, so it must run
 * before any listing. GetFile then calls the chosen list methods, appends their results in a fixed
 * order, and turns each DadosAluno into one text line through the overridable DadosAlunosToCSV.
 * Each list method keeps one record per process number and maps the grade key through
 * ListarAnoEscolar. Card type, escalão and education level come from small lookup helpers, and
 * API_V5 changes only the line format.
 */
using MilaLia.Auxilio.ExportarAlunosParaCartoesJPM;
using MilaLia.Core;
using MilaLia.Core.Extensions;
using MilaLia.Core.Extensions.Collections;
using MilaLia.Core.Extensions.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using BdItem = MilaLia.Core.Shared.BdItem;

namespace MilaLia.Auxilio.ExportarAlunosParaCartoesJPM
{
    /// <summary>
    /// Holds the pre-school grade value and an error message between calls, and otherwise works
    /// through the shared static SQL connection settings.
    /// </summary>
    public class API
    {
        /// <summary>
        /// Set only in GetFile's outer catch and never cleared, so read it only right after GetFile
        /// returned null.
        /// </summary>
        public string Erro { get; private set; }

        private const string FICHEIRO = "ALUNOS.TXT";

        /// <summary>
        /// Reported as the grade for the four pre-school keys in ListarAnoEscolar; it is 0 unless
        /// the caller passes a value.
        /// </summary>
        int AnoPreEscolar;

        public API(string cnnIdent, string cnnRegular, string cnnProfissional, string cnnRecorrente, int AnoPreEscolar = 0)
        {
            this.AnoPreEscolar = AnoPreEscolar;

            // These registrations are global on SQL, and every query below needs gesfao_ident
            // because GetBdName inlines its database name into cross-database joins.
            SQL.SetConnectionString(BdItem.gesfao_ident, cnnIdent);
            SQL.SetConnectionString(BdItem.gesfao_escola, cnnRegular);

            // If registering the professional or recurrent connection throws, the exception is
            // discarded and construction goes on; GetFile catches failures of those two groups on
            // its own, so only that group is lost.
            try { SQL.SetConnectionString(BdItem.gesfao_escola_profissional, cnnProfissional); } catch { }
            try { SQL.SetConnectionString(BdItem.gesfao_escola_recorrente, cnnRecorrente); } catch { }
        }

        /// <summary>
        /// Lists regular-school students for one school year, with the school name and course code
        /// taken from each row.
        /// </summary>
        public List<DadosAluno> ListarAlunos(int anoLectivo, bool todosescaloes)
        {
            List<DadosAluno> ret = new List<DadosAluno>();

            // Maps FK_Ano keys to the numeric grade written to the file.
            var escolaridade_ident = ListarAnoEscolar();

            // Null birth dates become 1900-01-01; CONVERT style 111 gives yyyy/mm/dd, which is
            // later turned into yyyy-mm-dd. Newest enrolments come first, which the de-duplication
            // below relies on.
            var dt = SQL.Q(BdItem.gesfao_escola, $@"select distinct PK_IdentAluno, I.NOME, NumeroProcesso, CONVERT(VARCHAR, isnull(NASCIMENTO, '19000101'), 111) DataNascimento, TELEFONE1, I.EMAIL, I.Telemovel, EE.Nome NomeEE,
	FK_Nivel, Designacao, AutorizaSairLivre, AutorizaSairAlmoco, AutorizaSairTempo, EscalaoAse, I.NFiscal, DataMatricula,
    e.NomeEscola, AlunoPIEF, C.Codigo_Interno, FK_Ano
from {SQL.GetBdName(BdItem.gesfao_ident)}.dbo.I_IdentAluno I 
	join M_Matricula on PK_IdentAluno = FK_Aluno 
	join M_Turma T on FK_Turma = PK_Turma 
	join M_OfertaCurricular OC ON T.PK_Turma = OC.FK_Turma
	join C_MatrizCurricular MC ON OC.FK_MatrizCurricular = MC.PK_MatrizCurricular
	join C_Curso C ON MC.FK_Curso = C.PK_Curso
    join {SQL.GetBdName(BdItem.gesfao_ident)}.dbo.D_EscolasAgrupamento e on T.FK_Escola = e.PK_EscolaAgrupamento
	left join {SQL.GetBdName(BdItem.gesfao_ident)}.dbo.D_EncarregadoEducacao EE on FK_EncarregadoEducacao = PK_EncarregadoEducacao
where AnoLectivo = {anoLectivo} ORDER BY DataMatricula DESC").Rows;
            // DISTINCT also covers DataMatricula and the class, so a student with several
            // enrolments gives several rows.
            foreach (DataRow li in dt)
            {
                var processo = li.Try("NumeroProcesso");
                // Compares with the stored TrimEnd(9) form of Processo, so only the first row per
                // student is kept. Because rows are sorted by DataMatricula descending, that is
                // the latest enrolment.
                if (!ret.Exists(x => x.Processo == processo.TrimEnd(9)))
                {
                    var aluno = li.Try("NOME");
                    // For example, "2010/03/15" becomes "2010-03-15".
                    var dataNasc = li.Try("DataNascimento").Replace("/", "-");
                    // The education level uses FK_Nivel, while the grade number uses FK_Ano.
                    var nivelEscolar = li.Try("FK_Nivel", 0);
                    // Example: FK_Ano 9 gives grade 5, and FK_Ano 2 gives AnoPreEscolar.
                    var ano = escolaridade_ident.Try(li.Try("FK_Ano", 0), 0);
                    var des = li.Try("Designacao");
                    var escalao = todosescaloes ? li.Try("EscalaoAse") : ListaEscalao(li.Try("EscalaoAse"));
                    var nomeEE = li.Try("NomeEE");
                    var telefone = li.Try("TELEFONE1");
                    var email = li.Try("EMAIL");
                    var telemovel = li.Try("Telemovel");
                    var saidaLivre = li.Try("AutorizaSairLivre", false);
                    var saidaAlmoco = li.Try("AutorizaSairAlmoco", false);
                    var saidaTempo = li.Try("AutorizaSairTempo", false);
                    var nif = li.Try("NFiscal");
                    var entidade = li.Try("NomeEscola");
                    // The course internal code only matters for secondary keys, and the PIEF flag
                    // only for the basic-cycle keys.
                    var nivelEducacao = DaNivelEducacao(nivelEscolar, li.Try("Codigo_Interno", 0), li.Try("AlunoPIEF", false));

                    ret.Add(new DadosAluno()
                    {
                        Aluno = aluno.TrimEnd(60),
                        DataNascimento = dataNasc,
                        Email = email.TrimEnd(50),
                        Processo = processo.TrimEnd(9),
                        Telefone = telefone.TrimEnd(9),
                        Telemovel = telemovel.TrimEnd(9),
                        NomeEE = nomeEE.TrimEnd(60),
                        Ano = ano,
                        EscalaoAse = escalao,
                        TipoCartao = ListarTipoCartao(saidaLivre, saidaAlmoco, saidaTempo),
                        Turma = des.TrimEnd(100),
                        NIF = nif,
                        Entidade = entidade,
                        NivelEducacao = nivelEducacao,
                    });
                }
            }

            return ret;
        }

        /// <summary>
        /// Lists recurrent-education students. The entity name is not read per row; it is looked up
        /// once for the whole database.
        /// </summary>
        public List<DadosAluno> ListarAlunos_Recorrente(int anoLectivo, bool todosescaloes)
        {
            List<DadosAluno> ret = new List<DadosAluno>();

            var escolaridade_ident = ListarAnoEscolar();
            // The public-school table is tried first, and if it yields nothing the private-school
            // table is tried next.
            string entidade = SQL.Q(BdItem.gesfao_escola_recorrente, $@"select TOP 1 EM.Nome
from D_Escola E
inner join D_EscolasMISI EM on EM.PK_EscolaMISI = E.FK_EscolaMISI").FirstCell("");

            if (string.IsNullOrWhiteSpace(entidade))
            {
                entidade = SQL.Q(BdItem.gesfao_escola_recorrente, $@"select TOP 1 EPM.Designacao
from D_Escola E
inner join D_EscolasPrivadoMISI EPM on EPM.PK_EscolasPrivadoMISI = E.FK_EscolaMISI").FirstCell("");
            }


            // Goes from enrolment through enrolment lines and shift offers to the class; the
            // guardian is joined on the EncarregadoEducacao column.
            var dt = SQL.Q(BdItem.gesfao_escola_recorrente, $@"select distinct PK_IdentAluno, I.NOME, NumeroProcesso, CONVERT(VARCHAR, isnull(NASCIMENTO, '19000101'), 111) DataNascimento, TELEFONE1, I.EMAIL, I.Telemovel, EE.Nome NomeEE,
   FK_Ano, Designacao, AutorizaSairLivre, AutorizaSairAlmoco, AutorizaSairTempo, EscalaoAse, I.NFiscal, DataMatricula
from {SQL.GetBdName(BdItem.gesfao_ident)}.dbo.I_IdentAluno I
   join M_Matricula on PK_IdentAluno = FK_Aluno
   join M_LinhaMatricula on PK_Matricula = FK_Matricula
   join M_OfertaTurno on FK_OfertaTurno = PK_OfertaTurno
   join M_OfertaCurricular on FK_OfertaCurricular = PK_OfertaCurricular
   join M_Turma on FK_Turma = PK_Turma
   left join {SQL.GetBdName(BdItem.gesfao_ident)}.dbo.D_EncarregadoEducacao EE on EncarregadoEducacao = PK_EncarregadoEducacao
where AnoLectivo = {anoLectivo} ORDER BY DataMatricula DESC").Rows;
            foreach (DataRow li in dt)
            {
                var processo = li.Try("NumeroProcesso");
                // Same de-duplication as in ListarAlunos: the latest enrolment per process number
                // wins.
                if (!ret.Exists(x => x.Processo == processo.TrimEnd(9)))
                {
                    var aluno = li.Try("NOME");
                    var dataNasc = li.Try("DataNascimento").Replace("/", "-");
                    var fk_ano = li.Try("FK_Ano", 0);
                    var ano = escolaridade_ident.Try(fk_ano, 0);
                    var des = li.Try("Designacao");
                    var escalao = todosescaloes ? li.Try("EscalaoAse") : ListaEscalao(li.Try("EscalaoAse"));
                    var nomeEE = li.Try("NomeEE");
                    var telefone = li.Try("TELEFONE1");
                    var email = li.Try("EMAIL");
                    var telemovel = li.Try("Telemovel");
                    var saidaLivre = li.Try("AutorizaSairLivre", false);
                    var saidaAlmoco = li.Try("AutorizaSairAlmoco", false);
                    var saidaTempo = li.Try("AutorizaSairTempo", false);
                    var nif = li.Try("NFiscal");

                    // Here the FK_Ano key itself selects the level; for example 12 gives
                    // "Recorrente - Ensino Basico 3.º Ciclo", and pre-school or vocational keys
                    // give "".
                    var nivelEducacao = DaNivelEducacaoRecorrente(fk_ano);

                    ret.Add(new DadosAluno()
                    {
                        Aluno = aluno.TrimEnd(60),
                        DataNascimento = dataNasc,
                        Email = email.TrimEnd(50),
                        Processo = processo.TrimEnd(9),
                        Telefone = telefone.TrimEnd(9),
                        Telemovel = telemovel.TrimEnd(9),
                        NomeEE = nomeEE.TrimEnd(60),
                        Ano = ano,
                        EscalaoAse = escalao,
                        TipoCartao = ListarTipoCartao(saidaLivre, saidaAlmoco, saidaTempo),
                        Turma = des.TrimEnd(100),
                        NIF = nif,
                        Entidade = entidade,
                        NivelEducacao = nivelEducacao,
                    });
                }
            }

            return ret;
        }

        /// <summary>
        /// Lists professional-school students. The guardian table is read from the professional
        /// database and the school name is joined through the class's FK_EscolaAgrupamento.
        /// </summary>
        public List<DadosAluno> ListarAlunos_Profissional(int anoLectivo, bool todosescaloes)
        {
            List<DadosAluno> ret = new List<DadosAluno>();

            var escolaridade_ident = ListarAnoEscolar();

            var dt = SQL.Q(BdItem.gesfao_escola_profissional, $@"select distinct PK_IdentAluno, I.NOME, NumeroProcesso, CONVERT(VARCHAR, isnull(NASCIMENTO, '19000101'), 111) DataNascimento, TELEFONE1, I.EMAIL, I.Telemovel, EE.Nome NomeEE,
   FK_Ano, Designacao, AutorizaSairLivre, AutorizaSairAlmoco, AutorizaSairTempo, EscalaoAse, I.NFiscal, DataMatricula,
   e.NomeEscola
from {SQL.GetBdName(BdItem.gesfao_ident)}.dbo.I_IdentAluno I
   join M_Matricula on PK_IdentAluno = FK_Aluno
   join M_LinhaMatricula on PK_Matricula = FK_Matricula
   join M_OfertaTurno on FK_OfertaTurno = PK_OfertaTurno
   join M_OfertaCurricular on FK_OfertaCurricular = PK_OfertaCurricular
   join M_Turma on FK_Turma = PK_Turma
   left join D_EncarregadoEducacao EE on EncarregadoEducacao = PK_EncarregadoEducacao
   join {SQL.GetBdName(BdItem.gesfao_ident)}.dbo.D_EscolasAgrupamento e on M_Turma.FK_EscolaAgrupamento= e.PK_EscolaAgrupamento
where AnoLectivo = {anoLectivo} ORDER BY DataMatricula DESC").Rows;
            foreach (DataRow li in dt)
            {
                var processo = li.Try("NumeroProcesso");
                // Latest enrolment per process number is kept, as in the other list methods.
                if (!ret.Exists(x => x.Processo == processo.TrimEnd(9)))
                {
                    var aluno = li.Try("NOME");
                    var dataNasc = li.Try("DataNascimento").Replace("/", "-");
                    var ano = escolaridade_ident.Try(li.Try("FK_Ano", 0), 0);
                    var des = li.Try("Designacao");
                    var escalao = todosescaloes ? li.Try("EscalaoAse") : ListaEscalao(li.Try("EscalaoAse"));
                    var nomeEE = li.Try("NomeEE");
                    var telefone = li.Try("TELEFONE1");
                    var email = li.Try("EMAIL");
                    var telemovel = li.Try("Telemovel");
                    var saidaLivre = li.Try("AutorizaSairLivre", false);
                    var saidaAlmoco = li.Try("AutorizaSairAlmoco", false);
                    var saidaTempo = li.Try("AutorizaSairTempo", false);
                    var nif = li.Try("NFiscal");
                    // The entity is taken per row, unlike the recurrent list where one name is
                    // used for all students.
                    var entidade = li.Try("NomeEscola");

                    // The education level is a fixed text for every professional student.
                    ret.Add(new DadosAluno()
                    {
                        Aluno = aluno.TrimEnd(60),
                        DataNascimento = dataNasc,
                        Email = email.TrimEnd(50),
                        Processo = processo.TrimEnd(9),
                        Telefone = telefone.TrimEnd(9),
                        Telemovel = telemovel.TrimEnd(9),
                        NomeEE = nomeEE.TrimEnd(60),
                        Ano = ano,
                        EscalaoAse = escalao,
                        TipoCartao = ListarTipoCartao(saidaLivre, saidaAlmoco, saidaTempo),
                        Turma = des.TrimEnd(100),
                        NIF = nif,
                        Entidade = entidade,
                        NivelEducacao = "Profissional - Secundario",
                    });
                }
            }

            return ret;
        }

        /// <summary>
        /// Output order is regular, then professional, then recurrent. Duplicates are removed only
        /// inside each group, so a student found in two databases appears twice.
        /// </summary>
        public Stream GetFile(int anoLectivo, bool exportaAlunos, bool exportaProfissional, bool exportaRecorrente, bool todosEscaloes)
        {
            List<DadosAluno> dados = new List<DadosAluno>();

            try
            {
                // A failure in the regular listing reaches the outer catch and makes the whole
                // call return null.
                if (exportaAlunos)
                {
                    dados.AddRange(ListarAlunos(anoLectivo, todosEscaloes));
                }

                // Errors in the professional or recurrent listing are swallowed, so that group is
                // simply missing from the file.
                try
                {
                    if (exportaProfissional)
                    {
                        dados.AddRange(ListarAlunos_Profissional(anoLectivo, todosEscaloes));
                    }
                }
                catch { }

                try
                {
                    if (exportaRecorrente)
                    {
                        dados.AddRange(ListarAlunos_Recorrente(anoLectivo, todosEscaloes));
                    }
                }
                catch { }

                // Select is lazy, so DadosAlunosToCSV runs while WriteLinesToStream enumerates,
                // and its exceptions are still caught below.
                return FileUtils.WriteLinesToStream(dados.Select(x => DadosAlunosToCSV(x)));
            }
            catch (Exception ex)
            {
                // The caller gets null and must read Erro for the full exception text.
                Erro = ex.ToString();
                return null;
            }
        }

        /// <summary>
        /// Format hook. The base class gives the V4 layout, which is 12 comma-separated fields
        /// without level or entity.
        /// </summary>
        protected virtual string DadosAlunosToCSV(DadosAluno d)
        {
            return d.toJPM_V4_CSV();
        }

        /// <summary>
        /// Free exit has priority over lunch exit: livre true gives "L"; livre false with almoco
        /// true gives "C"; otherwise "I". saidaTempo never changes the result, and "V" is never
        /// produced.
        /// </summary>
        private string ListarTipoCartao(bool saidaLivre, bool saidaAlmoco, bool saidaTempo)
        {
            if (saidaLivre)
                return "L";
            else if (saidaAlmoco)
                return "C";
            else
                return "I";
        }

        /// <summary>
        /// Case and surrounding spaces are ignored, so "a" and "1" both give "A", " 3 " gives "C",
        /// and anything else gives "".
        /// </summary>
        private string ListaEscalao(string escalao)
        {
            var normalizado = escalao.ToUpper().Trim();

            if (normalizado.IsIn("A", "1"))
                return "A";
            else if (normalizado.IsIn("B", "2"))
                return "B";
            else if (normalizado.IsIn("C", "3"))
                return "C";
            else
                return "";

        }

        /// <summary>
        /// Built fresh on each call, so a changed AnoPreEscolar would be picked up. Keys 5 to 16
        /// map to key minus 4 (10 gives 6), keys 1 to 4 give AnoPreEscolar, and keys 24 to 47 have
        /// no entry.
        /// </summary>
        private Dictionary<int, int> ListarAnoEscolar()
        {
            return new Dictionary<int, int>
            {
                #region PreEscolar

                [1] = AnoPreEscolar, //Pré-Escolar
                [2] = AnoPreEscolar, //PR 5 anos
                [3] = AnoPreEscolar, //PR 4 anos
                [4] = AnoPreEscolar, //Creche

                #endregion PreEscolar

                #region Basico

                [5] = 1,
                [6] = 2,
                [7] = 3,
                [8] = 4,
                [9] = 5,
                [10] = 6,
                [11] = 7,
                [12] = 8,
                [13] = 9,
                [14] = 10,
                [15] = 11,
                [16] = 12,

                #endregion Basico

                #region CEF Tipo1

                [17] = 0, //CEF Básico – Nível 1

                [18] = 4 + 1, // CEF (Tipo 1) – Nível 2
                [19] = 5 + 1, // CEF (Tipo 1) – Nível 3
                [20] = 5 + 1, // CEF (Tipo 1) – Nível 4

                [21] = 7 + 1, // 8º Ano Equivalente – Nível 5
                [22] = 8 + 1, // 9º Ano Equivalente – Nível 5
                [23] = 8 + 1, // 9º Ano Equivalente – Nível 3

                #endregion

                #region Vocacional
                [48] = 6, // Escolaridade de 6 anos – Nível 1	116
                [49] = 9, // Escolaridade de 7 anos – Nível 2	118
                [50] = 5, // Escolaridade de 4 anos (5º Ano Equivalente)	117
                [51] = 6, // Escolaridade de 5 anos (6º Ano Equivalente)	119
                [52] = 8, // Escolaridade de 6 anos – Nível 2	120
                [53] = 9, // Escolaridade de 7 anos – Nível 3	121
                [54] = 7, // VOC (TIPO 2) – Nível 2	-
                [55] = 8, // VOC (TIPO 2) – Nível 3	-
                [56] = 9, // VOC (TIPO 2) – Nível 4	-
                [57] = 12, // VOC (TIPO 3) – Nível 5	40
                [58] = 11, // VOC (TIPO 3) – Nível 4	41
                [59] = 12, // VOC (TIPO 3) – Nível 5	42
                [60] = 10, // VOC (TIPO 4) – Nível 4	-
                [61] = 11, // VOC (TIPO 4) – Nível 5	-
                [62] = 12, // VOC (TIPO 4) – Nível 6	-
                #endregion
            };
        }

        /// <summary>
        /// Ranges are tested top to bottom and the first match wins. For key 15, course 279 gives
        /// "Científico-Humanísticos" and course 100 gives "Científico-Tecnológicos". PIEF changes
        /// only the three basic-cycle texts, and keys not listed give "".
        /// </summary>
        private string DaNivelEducacao(int pkNomeAnoEscolar, int codigoInternoCurso, bool PIEF)
        {
            if (pkNomeAnoEscolar.Between(1, 4))
                return "Educação Pré-Escolar";

            else if (pkNomeAnoEscolar.Between(5, 8))
                return PIEF ? "PIEF - 1.º Ciclo" : "Ensino Basico 1º Ciclo";

            else if (pkNomeAnoEscolar.Between(9, 10))
                return PIEF ? "PIEF - 2.º Ciclo" : "Ensino Basico 2º Ciclo";

            else if (pkNomeAnoEscolar.Between(11, 13))
                return PIEF ? "PIEF - 3.º Ciclo" : "Ensino Basico 3º Ciclo";

            else if (pkNomeAnoEscolar.Between(14, 16))
                return (codigoInternoCurso.IsIn(278, 279, 280, 281, 635, 636, 637, 638)) ? "Científico-Humanísticos" : "Científico-Tecnológicos";

            else if (pkNomeAnoEscolar == 17)
                return "";

            else if (pkNomeAnoEscolar.Between(18, 20))
                return "CEF (Tipo 1) - 2.º Ciclo";

            else if (pkNomeAnoEscolar.Between(21, 22))
                return "CEF (Tipo 2) - 3.º Ciclo";

            else if (pkNomeAnoEscolar == 23)
                return "CEF (Tipo 3) - 3.º Ciclo";

            else if (pkNomeAnoEscolar == 47)
                return "CEF (Tipo 4) - 3.º Ciclo"; //11º Ano Equivalente – Nível 6

            else if (pkNomeAnoEscolar == 45)
                return "CEF (Formação Complementar) - 3.º Ciclo";

            else if (pkNomeAnoEscolar.Between(42, 43))
                return "CEF (Tipo 5) - Secundario";

            else if (pkNomeAnoEscolar == 44)
                return "CEF (Tipo 6) - Secundario";

            else if (pkNomeAnoEscolar.IsIn(48, 50, 51)) // Escolaridade de 6 anos – Nível 1	116
                                                        // Escolaridade de 4 anos (5º Ano Equivalente)	117
                                                        // Escolaridade de 5 anos (6º Ano Equivalente)	119  
                return "Vocacional - 2.º Ciclo";

            else if (pkNomeAnoEscolar.IsIn(49, 52, 53, 54, 55, 56)) // Escolaridade de 7 anos – Nível 2	118
                                                                   // Escolaridade de 6 anos – Nível 2	120
                                                                   // Escolaridade de 7 anos – Nível 3	121
                                                                   // VOC (TIPO 2) – Nível 2	- 
                                                                   // VOC (TIPO 2) – Nível 3	-
                                                                   // VOC (TIPO 2) – Nível 4	- 
                return "vocacional - 3.º Ciclo";

            else if (pkNomeAnoEscolar.Between(57, 62)) // VOC (TIPO 3) – Nível 5	40 
                                                       // VOC (TIPO 3) – Nível 4	41 
                                                       // VOC (TIPO 3) – Nível 5	42
                                                       // VOC (TIPO 4) – Nível 4	- 
                                                       // VOC (TIPO 4) – Nível 5	- 
                                                       // VOC (TIPO 4) – Nível 6	- 
                return "Vocacional - Secundario";

            else
                return "";
        }

        /// <summary>
        /// Covers only the basic and secondary keys. Keys 14 to 16 always give the humanistic text
        /// whatever the course, and all other keys give "".
        /// </summary>
        private string DaNivelEducacaoRecorrente(int pkNomeAnoEscolar)
        {
            if (pkNomeAnoEscolar.Between(5, 8))
                return "Recorrente - Ensino Basico 1.º Ciclo";

            else if (pkNomeAnoEscolar.Between(9, 10))
                return "Recorrente - Ensino Basico 2.º Ciclo";

            else if (pkNomeAnoEscolar.Between(11, 13))
                return "Recorrente - Ensino Basico 3.º Ciclo";

            else if (pkNomeAnoEscolar.Between(14, 16))
                return "Recorrente - Científico-Humanísticos";

            else
                return "";

        }
    }

    /// <summary>
    /// Exposes no AnoPreEscolar parameter, so the pre-school keys report grade 0.
    /// </summary>
    public class API_V5 : API
    {
        public API_V5(string cnnIdent, string cnnRegular, string cnnProfissional, string cnnRecorrente)
            : base(cnnIdent, cnnRegular, cnnProfissional, cnnRecorrente)
        {
        }

        /// <summary>
        /// The V5 layout has 14 semicolon-separated fields, puts NIF before Telemovel, and adds
        /// NivelEducacao and Entidade.
        /// </summary>
        protected override string DadosAlunosToCSV(DadosAluno d)
        {
            return d.toJPM_V5_CSV();
        }
    }



}
