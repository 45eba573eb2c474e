/*
 * Exports every student enrolled in a given school year of the recurrent-education database as
 * comma-separated lines for card production. ListarAlunos queries that database, joining
 * ident-database tables by name. It turns each row into a DadosAluno with a mapped school year, an
 * EscalaoAse step and a card type derived from the exit permissions. GetFile joins each record's
 * fields with commas into one stream line and records any exception in Erro instead of throwing.
 * The constructor must already have set both connection strings.
 */
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Linq;
using MilaLia.Core;
using MilaLia.Core.Shared;
using MilaLia.Core.Extensions.Data;
using MilaLia.Core.Extensions;
using ServiceStack;
using MilaLia.Core.Extensions.Collections;

namespace MilaLia.Auxilio.ExportarAlunosParaCartoesJPMRecorrente
{
    public class API
    {
        private const string FICHEIRO = "ALUNOS.TXT";
        /// <summary>
        /// Set only when GetFile catches an exception; a later successful call leaves the old text
        /// in place.
        /// </summary>
        public string Erro { get; private set; }

        public API(string cnnIdent, string cnnRecorrente)
        {
            SQL.SetConnectionString(BdItem.Ident, cnnIdent);
            SQL.SetConnectionString(BdItem.Recorrente, cnnRecorrente);
        }

        public List<DadosAluno> ListarAlunos(int anoLectivo)
        {
            var retorno = new List<DadosAluno>();
            var dicAnos = ListarAnoEscolar();

            // The join chain of enrollment, enrollment line, offer shift, curricular offer and
            // class can return several rows for one student when they differ in class or another
            // selected column, because distinct only drops rows that are equal in every column.
            // The guardian is a left join, so students without one are still returned.
            using (var dtAlunos = SQL.Q(BdItem.Recorrente, @"select distinct PK_IdentAluno, I.NOME, NumeroProcesso, CONVERT(VARCHAR, isnull(NASCIMENTO, '19000101'), 111) DataNascimento, TELEFONE1, I.EMAIL, I.Telemovel,
                   EE.Nome NomeEE, FK_Ano, Designacao, AutorizaSairLivre, AutorizaSairAlmoco, AutorizaSairTempo, EscalaoAse, I.NFiscal
            from {0}.dbo.I_IdentAluno I
            join M_Matricula on PK_IdentAluno = FK_Aluno
            join M_LinhaMatricula on PK_Matricula = FK_Matricula
            join M_OfertaTurno on FK_OfertaTurno = PK_OfertaTurno
            join M_OfertaCurricular on FK_OfertaCurricular = PK_OfertaCurricular
            join M_Turma on FK_Turma = PK_Turma
            left join {0}.dbo.D_EncarregadoEducacao EE on EncarregadoEducacao = PK_EncarregadoEducacao
            where AnoLectivo = {1}".FormatWith(SQL.GetBdName(BdItem.Ident), anoLectivo)))
            {
                // Every row becomes one record with no check on repeated process numbers, so a
                // student returned in two classes produces two lines.
                foreach (DataRow dr in dtAlunos.Rows)
                {
                    var processo = dr.Try("NumeroProcesso");
                    var aluno = dr.Try("NOME");
                    var datanasc = dr.Try("DataNascimento").Replace("/", "-");
                    // FK_Ano is read with 0 as its default and mapped to a school year; for
                    // example, FK_Ano 9 gives year 5 and FK_Ano 14 gives year 10.
                    var ano = dicAnos.Try(dr.Try("FK_Ano", 0));
                    var turma = dr.Try("Designacao");
                    var escalaoAse = ListaEscalao(dr.Try("EscalaoAse"));
                    var encEduc = dr.Try("NomeEE");
                    var telefone = dr.Try("TELEFONE1");
                    var email = dr.Try("EMAIL");
                    var telemovel = dr.Try("Telemovel");
                    var autorizaSaidaLivre = dr.Try("AutorizaSairLivre", false);
                    var saidaAlmoco = dr.Try("AutorizaSairAlmoco", false);
                    var saidaTemporaria = dr.Try("AutorizaSairTempo", false);
                    var nifEE = dr.Try("NFiscal");

                    retorno.Add(new DadosAluno
                    {
                        Aluno = aluno.TrimEnd(60),
                        DataNascimento = datanasc,
                        Email = email.TrimEnd(50),
                        Processo = processo.TrimEnd(9),
                        Telefone = telefone.TrimEnd(9),
                        Telemovel = telemovel.TrimEnd(9),
                        NomeEE = encEduc.TrimEnd(60),
                        Ano = ano,
                        EscalaoAse = escalaoAse,
                        TipoCartao = ListarTipoCartao(autorizaSaidaLivre, saidaAlmoco, saidaTemporaria),
                        Turma = turma.TrimEnd(100),
                        NIF = nifEE
                    });
                }
            }

            return retorno;
        }

        public Stream GetFile(int anoLectivo)
        {
            try
            {
                // Column order is fixed here: process, name, birth date, year, class, EscalaoAse,
                // card type, guardian, phone, email, mobile, NIF; the values are joined as they
                // are with plain commas, and Ano is written as its number.
                return FileUtils.WriteLinesToStream(
                    ListarAlunos(anoLectivo)
                    .Select(x =>
                        string.Join(",", x.Processo,
                                            x.Aluno,
                                            x.DataNascimento,
                                            x.Ano,
                                            x.Turma,
                                            x.EscalaoAse,
                                            x.TipoCartao,
                                            x.NomeEE,
                                            x.Telefone,
                                            x.Email,
                                            x.Telemovel,
                                            x.NIF)
                    ));
            }
            catch (System.Exception ex)
            {
                Erro = ex.ToString();
                return null;
            }
        }

        /// <summary>
        /// The first true flag wins, in the order free, lunch, timed; with no flag set the type
        /// still falls back to L.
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

        /// <summary>
        /// Trims and upper-cases before comparing: " a" or "1" give A, "b" or "2" give B, and
        /// anything else gives an empty string.
        /// </summary>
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
        /// Keys are FK_Ano ids and values the school year printed on the card. Pre-school levels
        /// and the parent-baby class map to 0, and each multi-cycle id maps to a single year, such
        /// as 18 to 5.
        /// </summary>
        private Dictionary<int, int> ListarAnoEscolar()
        {
            return new Dictionary<int, int>
            {
                { 1,0 }, //BERÇARIO
                { 2,0 }, //CRECHE 2   
                { 3,0 }, //CRECHE 3   
                { 4,0 }, //JARDIM DE INFÂNCIA
                { 5,1 }, //1º ANO     
                { 6,2 }, //2º ANO     
                { 7,3 }, //3º ANO     
                { 8,4 }, //4º ANO     
                { 9,5 }, //5º ANO     
                { 10,6 }, //6º ANO     
                { 11,7 }, //7º ANO     
                { 12,8 }, //8º ANO     
                { 13,9 }, //9º ANO     
                { 14,10 }, //10º ANO    
                { 15,11 }, //11º ANO    
                { 16,12 }, //12º ANO    
                { 17,0 }, //TURMA PAIS-BEBÉS
                { 18,5 }, //(1\\2)º CICLO
                { 19,6 }, //(1/2/3)º CICLO
                { 20,6 }, //(1/2/3)º CICLO + SEC.
                { 21,8 }, //(1\\2\\3)º CICLO + SECUNDÁRIO
                { 22,9 }, //(1\\2\\3)º CICLO + SECUNDÁRIO
                { 23,9 },//(2º e 3º) CICLO + SECUNDÁRIO
                { 48,6 },//(2º\\3º) CICLO
                { 49,9 }//(3º)CICLO
            };
        }

        /// <summary>
        /// One exported student; the order of these properties does not set the column order, which
        /// GetFile fixes explicitly.
        /// </summary>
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
