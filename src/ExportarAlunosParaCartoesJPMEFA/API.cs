/*
 * Builds card-export records for the students of one EFA class and writes them as lines to a
 * stream. ListarAlunos queries the EFA database, joining tables from the ident database by its
 * name, and keeps one record per process number. It maps each course name to an education-level
 * label and then to a school year. GetFile turns each record into a line through the overridable
 * DadosAlunosToCSV and stores any exception text in Erro instead of throwing. The obsolete
 * overloads and the nested class are marked so that any use of them fails to compile.
 */
using System.Collections.Generic;
using System.Data;
using MilaLia.Core;
using MilaLia.Core.Shared;
using MilaLia.Core.Extensions.Data;
using MilaLia.Core.Extensions;
using System.IO;
using System.Linq;
using MilaLia.Core.Extensions.Collections;
using System;

namespace MilaLia.Auxilio.ExportarAlunosParaCartoesJPMEFA
{
    public class API
    {
        private const string FICHEIRO = "ALUNOS.TXT";
        /// <summary>
        /// Holds the text of the last exception caught by GetFile; a later successful call does not
        /// clear it.
        /// </summary>
        public string Erro { get; private set; }

        public API(string cnnIdent, string cnnEFA)
        {
            SQL.SetConnectionString(BdItem.Ident, cnnIdent);
            SQL.SetConnectionString(BdItem.EFA, cnnEFA);
        }

        [Obsolete("Usar a função ListarAlunos com o parâmetro idTurma", true)]
        public List<ExportarAlunosParaCartoesJPM.DadosAluno> ListarAlunos(List<int> alunos, string turma) { return null; }

        public List<ExportarAlunosParaCartoesJPM.DadosAluno> ListarAlunos(List<int> alunos, int idTurma)
        {
            var retorno = new List<ExportarAlunosParaCartoesJPM.DadosAluno>();
            var dicAnos = ListarAnoEscolar();

            // The ident database name fills {0} so the cross-database joins resolve, and alunos is
            // joined with commas into the IN list; a missing birth date becomes 1900/01/01 through
            // style 111 (yyyy/mm/dd).
            using (var dtAlunos = SQL.Q(BdItem.EFA, @"select distinct I.PK_IdentAluno, I.NOME, NumeroProcesso, CONVERT(VARCHAR, isnull(NASCIMENTO, '19000101'), 111) DataNascimento, TELEFONE1, I.EMAIL, I.Telemovel, I.NFiscal,
	 EE.Nome NomeEE, t.Nome Turma, e.NomeEscola, C.Designacao Curso
from M_Matricula M
inner join M_Turma T ON T.Pk_Turma = M.Fk_Turma
inner join C_Curso C ON C.Pk_Curso = T.Fk_Curso
inner join {0}.dbo.I_IdentAluno I ON I.PK_IdentAluno = M.Fk_Aluno
inner join {0}.dbo.D_EncarregadoEducacao EE ON EE.PK_EncarregadoEducacao = M.FK_EncarregadoEduc
inner join {0}.dbo.D_EscolasAgrupamento e on T.FK_Escola = e.PK_EscolaAgrupamento
where T.Pk_Turma = {1}
	and I.PK_IdentAluno IN ({2})".FormatWith(
        SQL.GetBdName(BdItem.Ident),
        idTurma,
        string.Join(",", alunos))))
            {
                foreach (DataRow dr in dtAlunos.Rows)
                {
                    var processo = dr.Try("NumeroProcesso");
                    // The check compares against processo.TrimEnd(9), the same value stored in
                    // Processo, so later rows for a student already added, such as rows differing
                    // only in guardian, are dropped and the first one wins.
                    if (!retorno.Exists(x => x.Processo == processo.TrimEnd(9)))
                    {
                        var aluno = dr.Try("NOME");
                        // Turns 2010/05/03 into 2010-05-03.
                        var datanasc = dr.Try("DataNascimento").Replace("/", "-");
                        var telefone = dr.Try("TELEFONE1");
                        var email = dr.Try("EMAIL");
                        var telemovel = dr.Try("Telemovel");
                        var nifEE = dr.Try("NFiscal");
                        var turma = dr.Try("Turma");
                        var encEduc = dr.Try("NomeEE");
                        var nomeEscola = dr.Try("NomeEscola");
                        // This label is both the key for the Ano lookup and the NivelEducacao
                        // value; an unmatched course gives an empty label.
                        var nivelEducacao = DaNivelEducacaoEFA(dr.Try("Curso"));

                        retorno.Add(new ExportarAlunosParaCartoesJPM.DadosAluno
                        {
                            Aluno = aluno.TrimEnd(60),
                            DataNascimento = datanasc,
                            Email = email.TrimEnd(50),
                            Processo = processo.TrimEnd(9),
                            Telefone = telefone.TrimEnd(9),
                            Telemovel = telemovel.TrimEnd(9),
                            NomeEE = encEduc.TrimEnd(60),
                            Ano = dicAnos.Try(nivelEducacao),
                            EscalaoAse = "",
                            TipoCartao = ListarTipoCartao(true, false, false),
                            Turma = turma.TrimEnd(100),
                            NIF = nifEE,
                            Entidade = nomeEscola,
                            NivelEducacao = nivelEducacao
                        });
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Any failure, including one in the query, is caught: the method then returns null and
        /// leaves the exception text in Erro, so callers must check for null.
        /// </summary>
        public Stream GetFile(List<int> alunos, int idTurma)
        {
            try
            {
                return FileUtils.WriteLinesToStream(
                    ListarAlunos(alunos, idTurma)
                    .Select(x => DadosAlunosToCSV(x)));
            }
            catch (System.Exception ex)
            {
                Erro = ex.ToString();
                return null;
            }
        }

        /// <summary>
        /// Each record becomes one output line; a derived class can override this to change the
        /// line format.
        /// </summary>
        protected virtual string DadosAlunosToCSV(ExportarAlunosParaCartoesJPM.DadosAluno d)
        {
            return d.toJPM_V4_CSV();
        }

        [Obsolete("Usar a função ListarCaminhoFicheiro com o parâmetro idTurma", true)]
        public string ListarCaminhoFicheiro(List<int> alunos, string turma) { return ""; }

        /// <summary>
        /// The first true flag wins, in the order free, lunch, timed; with no flag set the type
        /// falls back to L.
        /// </summary>
        private string ListarTipoCartao(bool saidaLivre, bool saidaAlmoco, bool saidaTempo)
        {
            if (saidaLivre)
                return "L";
            else if (saidaAlmoco)
                return "C";
            else if (saidaTempo)
                return "I";
            else
                return "L";
        }

        private string ListaEscalao(string escalao)
        {
            if (escalao.ToUpper().Trim().IsIn("A", "1"))
                return "A";
            else if (escalao.ToUpper().Trim().IsIn("B", "2"))
                return "B";
            else
                return "";
        }

        /// <summary>
        /// Keys must match the labels returned by DaNivelEducacaoEFA exactly; values are the school
        /// year, with 4 for the 1st cycle, 6 for the 2nd, 9 for the 3rd and 12 for secondary.
        /// </summary>
        private Dictionary<string, int> ListarAnoEscolar()
        {
            return new Dictionary<string, int>
            {
                { "EFA (B1) - 1.º Ciclo", 4 },
                { "EFA (B2) - 2.º Ciclo", 6 },
                { "EFA (B1+B2) - 2.º Ciclo", 6 },
                { "EFA (B3) - 3.º Ciclo", 9 },
                { "EFA (B2+B3) - 3.º Ciclo", 9 },
                { "EFA (S3-Tipo A) - Secundario", 12 },
                { "EFA (S3-Tipo B) - Secundario", 12 },
                { "EFA (S3-Tipo C) - Secundario", 12 },
                { "EFA (S-Tipo A) - Secundario", 12 },
                { "EFA (S-Tipo B) - Secundario", 12 },
                { "EFA (S-Tipo C) - Secundario", 12 }
            };
        }

        /// <summary>
        /// Order matters: the combined prefixes B1+2 and B2+3 are tested before B1 and B2, because
        /// otherwise "B2+3 ..." would match the B2 branch. Example: " b2 - curso x " is upper-cased
        /// and trimmed to "B2 - CURSO X", starts with B2 and gives the 2nd cycle label; "CURSO B1"
        /// matches through EndsWith instead.
        /// </summary>
        private string DaNivelEducacaoEFA(string curso)
        {
            if (string.IsNullOrWhiteSpace(curso))
                return "";

            var c = curso.ToUpper().Trim();
            var retorno = "";

            if (c.StartsWith("B1+2"))
                retorno = "EFA (B1+B2) - 2.º Ciclo";
            else if (c.StartsWith("B2+3"))
                retorno = "EFA (B2+B3) - 3.º Ciclo";
            else if (c.StartsWith("B1") || c.EndsWith("B1"))
                retorno = "EFA (B1) - 1.º Ciclo";
            else if (c.StartsWith("B2") || c.EndsWith("B2"))
                retorno = "EFA (B2) - 2.º Ciclo";
            else if (c.StartsWith("B3"))
                retorno = "EFA (B3) - 3.º Ciclo";

            else if (c.StartsWith("S-TIPO A"))
                retorno = "EFA (S-Tipo A) - Secundario";
            else if (c.StartsWith("S-TIPO B"))
                retorno = "EFA (S-Tipo B) - Secundario";
            else if (c.StartsWith("S-TIPO C"))
                retorno = "EFA (S-Tipo C) - Secundario";

            else
                retorno = "";

            return retorno;
        }

        [Obsolete("Usar a classe ExportarAlunosParaCartoesJPM.DadosAluno", true)]
        public class DadosAluno
        {
            public string Processo { get; set; }
            public string Aluno { get; set; }
            public string DataNascimento { get; set; }
            public int Ano { get; set; }
            public string Turma { get; set; }
            public string EscalaoAse { get; set; }
            public string TipoCartao { get; set; }
            public string NomeEE { get; set; }
            public string Telefone { get; set; }
            public string Email { get; set; }
            public string Telemovel { get; set; }
            public string NIF { get; set; }
        }
    }
}
