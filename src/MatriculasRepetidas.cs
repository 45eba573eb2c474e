/*
 * Lists duplicated enrolments without changing them: students with more than one m_matricula row
 * for the same class and status. ListarDadosQueRepetem finds the duplicated triples in the regular
 * database. ListarCasos then loads every row of each triple joined with its class, adding the
 * student's name from the identification database. Both connection strings are needed, and the
 * constructor sets them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MilaLia.Core;
using MilaLia.Core.Shared;
using MilaLia.Core.Extensions;
using MilaLia.Core.Extensions.Data;

namespace MilaLia.Auxilio
{
    public class MatriculasRepetidas
    {
        #region Compositores
        /// <summary>
        /// One duplicated student, class and status triple; callers only see the enrolment rows it
        /// expands into.
        /// </summary>
        private class Duplicacao
        {
            public int PK_Aluno { get; set; }

            public int PK_Turma { get; set; }

            public int PK_Situacao { get; set; }
        }

        /// <summary>
        /// One enrolment row as listed by ListarCasos. PK_Aluno and PK_Turma are taken from the
        /// triple, not read from the row.
        /// </summary>
        public class Matricula
        {
            public int PK_Matricula { get; set; }

            public int PK_Aluno { get; set; }

            public int PK_Turma { get; set; }

            public int PK_Situacao { get; set; }

            public int PK_Ano { get; set; }

            public int PK_AnoNaTurma { get; set; }

            public int PK_Nivel { get; set; }
            
            public DateTime DataSituacao { get; set; }

            public string Aluno { get; set; }

            public string Turma { get; set; }

            public int AnoLectivo { get; set; }
        }

        private class Aluno
        {
            public int PK_Aluno { get; set; }

            public int NumeroProcesso { get; set; }

            public string Nome { get; set; }
        }
        #endregion

        #region Construtor
        public MatriculasRepetidas(string cnnIdent, string cnnRegular)
        {
            SQL.SetConnectionString(BdItem.Identificacao, cnnIdent);
            SQL.SetConnectionString(BdItem.Regular, cnnRegular);
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Runs the full grouping query only to test whether it returns any row.
        /// </summary>
        public bool ExistemCasos()
        {
            return ListarDadosQueRepetem().Count > 0;
        }

        public List<Matricula> ListarCasos()
        {
            List<Matricula> lst = new List<Matricula>();

            // Each status of a pair is listed on its own, with only the rows of that status.
            foreach (Duplicacao item in ListarDadosQueRepetem())
            {
                // The name is queried once per triple, so a student duplicated in several classes
                // or statuses is looked up each time.
                Aluno aluno = ListarAluno(item.PK_Aluno);

                using (DataTable dt = SQL.Q(BdItem.Regular, "select * from m_matricula join m_turma on fk_turma=pk_turma where fk_aluno={0} and fk_turma={1} and fk_situacaodamatricula={2}".FormatWith(item.PK_Aluno, item.PK_Turma, item.PK_Situacao)))
                    foreach (DataRow r in dt.Rows)
                        lst.Add(new Matricula()
                        {
                            Aluno = aluno.Nome,
                            DataSituacao = r.Try("DataSituacaoDaMatricula", new DateTime(1900, 1, 1)),
                            PK_Aluno = item.PK_Aluno,
                            PK_Ano = r.Try("fk_ano", 0),
                            PK_AnoNaTurma = r.Try("fk_anonaturma", 0),
                            PK_Matricula = r.Try("pk_matricula", 0),
                            PK_Nivel = r.Try("fk_nivel", 0),
                            PK_Situacao = r.Try("FK_SituacaoDaMatricula", 0),
                            PK_Turma = item.PK_Turma,
                            Turma = r.Try("designacao"),
                            AnoLectivo = r.Try("anolectivo", 0)
                        });
            }
            return lst;
        }
        #endregion

        #region Métodos Privados
        private List<Duplicacao> ListarDadosQueRepetem()
        {
            List<Duplicacao> lst = new List<Duplicacao>();

            // isnull turns nulls into 0, so rows with no student, class or status are excluded,
            // and status 7 is also left out. A group must have more than one row to count.
            using (DataTable dt = SQL.Q(BdItem.Regular, "select fk_aluno, fk_turma, fk_situacaodamatricula from m_matricula where isnull(fk_aluno, 0) > 0 and isnull(fk_turma, 0) > 0 and isnull(fk_situacaodamatricula, 0) not in (0, 7) " 
                                                      + "group by fk_aluno, fk_turma, fk_situacaodamatricula having count(*) > 1"))
                foreach (DataRow r in dt.Rows)
                    lst.Add(new Duplicacao()
                    {
                        PK_Aluno = r.Try("fk_aluno", 0),
                        PK_Turma = r.Try("fk_turma", 0),
                        PK_Situacao = r.Try("fk_situacaodamatricula", 0)
                    });

            return lst;
        }

        private Aluno ListarAluno(int pkAluno)
        {
            using (DataTable dt = SQL.Q(BdItem.Identificacao, "select nome, numeroprocesso from i_identaluno where pk_identaluno={0}".FormatWith(pkAluno)))
            {
                Aluno aux = new Aluno();

                // When no student matches, the returned Aluno has PK_Aluno 0 and a null Nome,
                // which ListarCasos copies into Matricula.Aluno.
                if (dt.Rows.Count == 0)
                    return aux;

                aux.PK_Aluno = pkAluno;
                aux.NumeroProcesso = dt.Rows[0].Try("numeroprocesso", 0);
                aux.Nome = dt.Rows[0].Try("nome");

                return aux;
            }
        }
        #endregion
    }
}
