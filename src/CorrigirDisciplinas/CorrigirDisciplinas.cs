/*
 * Compares the subjects stored in the c_disciplina table with an official list and repairs the
 * differences. ListarDiferencasDasOficiais reports local subjects whose ids below
 * MIN_ID_NAO_OFICIAL clash with the official entries. Only when there are no clashes does it
 * report official subjects that are missing locally. A clashing subject goes to
 * MoverDisciplinaNaoOficial, which takes a fresh id, rewrites every referencing column in both
 * databases, inserts the subject under the new id and deletes the old row. A missing subject goes
 * to CriarDisciplinaOficial, which inserts it under its official id. Both repairs clear the cached
 * listing, and the constructor must run first because it sets the two connection strings that
 * every query uses.
 */
using MilaLia.Core;
using MilaLia.Core.Extensions;
using MilaLia.Core.Extensions.Data;
using MilaLia.Core.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MilaLia.Auxilio.CorrigirDisciplinas
{
    public class API
    {
        /// <summary>
        /// Cached copy of every c_disciplina row; null means the next ListarDisciplinas call
        /// reloads it from the database.
        /// </summary>
        List<DTO> DisciplinasDaBDs;
        /// <summary>
        /// SQL statements issued by the current move, plus any exception text. It is replaced at
        /// the start of each MoverDisciplinaNaoOficial call and logged as one entry joined with
        /// "::".
        /// </summary>
        List<string> ChangesHistory;
        /// <summary>
        /// Ids below this value are expected to match the official list; subjects moved out of the
        /// way are given ids at or above it.
        /// </summary>
        const int MIN_ID_NAO_OFICIAL = 20000;

        /// <summary>
        /// Registers one connection string per database before any query runs. Regular holds
        /// c_disciplina and most referencing tables, and Ident holds the rest of the tables touched
        /// by a move.
        /// </summary>
        public API(string cnnRegular, string cnnIdent)
        {
            SQL.SetConnectionString(BdItem.Regular, cnnRegular);
            SQL.SetConnectionString(BdItem.Ident, cnnIdent);
        }

        /// <summary>
        /// Not cached here, so every diff computation asks DisciplinasOficiais for the list again.
        /// </summary>
        public List<DTO> ListarDisciplinasOficiais()
        {
            return DisciplinasOficiais.Listar();
        }

        public List<DTO> ListarDisciplinas()
        {
            // The result is cached for the lifetime of this instance. MoverDisciplinaNaoOficial
            // and CriarDisciplinaOficial clear the cache, so their changes show up in the next
            // listing.
            if (DisciplinasDaBDs != null)
                return DisciplinasDaBDs;

            DisciplinasDaBDs = new List<DTO>();
            // Loads the whole table with no filter; the split by MIN_ID_NAO_OFICIAL is done later
            // in memory.
            using (DataTable dt = SQL.Q(BdItem.Regular, "select pk_disciplina, nomeextenso, nomereduzido, sigla from c_disciplina", SQL.EmptyParam))
            {
                foreach (DataRow dr in dt.Rows)
                    DisciplinasDaBDs.Add(new DTO(dr.Try("pk_disciplina", 0), dr.Try("nomeextenso"), dr.Try("nomereduzido"), dr.Try("sigla")));
            }

            return DisciplinasDaBDs;
        }

        /// <summary>
        /// A caller sees missing official subjects only after every clash has been cleared.
        /// DisciplinaOficialASerCriada tells the two kinds of result apart.
        /// </summary>
        public List<DTODiff> ListarDiferencasDasOficiais()
        {
            List<DTODiff> resultado = ListarDisciplinasNaoOficiaisQueOcupamPosicoesDasOficiais();
            if (resultado.Count > 0)
                return resultado;

            return ListarDisciplinasOficiaisEmFalta();
        }

        /// <summary>
        /// References are moved first, then the subject is inserted under the new id, and the old
        /// row is deleted last. Each statement runs on its own, so when one throws, the updates
        /// issued before it stay applied and the remaining ones are skipped. The return value is an
        /// empty string on success or the exception text on failure.
        /// </summary>
        public string MoverDisciplinaNaoOficial(DTO disciplina)
        {
            string err = "";
            ChangesHistory = new List<string>();
            int pkDisciplinaAnterior = disciplina.PK_Disciplina;
            // The target id is fixed once before any update, so every table and column is pointed
            // at the same new value.
            int pkDisciplinaNova = ListarProximoPKDisciplina();
            try
            {
                // Each call rewrites fk_disciplina unless a column name is given. Tables with two
                // subject columns, such as P_ProfessorSumario, P_SumarioApagado and
                // P_SumariosNaoIntegrados, appear once for each column.
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "A_CategoriasDificuldades");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "A_DisciplinasSalaDeEstudo");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "A_FichaApoio");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "A_LinhaHabilitacaoDisciplina");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "A_PropostaDeApoio");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "A_SumarioApoioIndividual");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "A_SumarioFaltaApoioIndividual");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "B_RestricoesDisciplinasReunioes");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "B_RestricoesDisciplinasReunioesProfissional");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "C_DisciplinaENES");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "C_DisciplinasOfertaEscola");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "C_DisciplinasSecundarioOfertaEscola");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "C_MatrizCurricular");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "C_ParametroAvaliacao");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "C_ParametroSecundario");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "CA_Dominios");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "CA_Metas");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "CA_MetasPercentagens");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "CA_ProfessorSumarioDiario");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "CA_RelacionamentosResultados", "Fk_Disciplinas");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "CA_ResultadosEsperados");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "CA_SintesesDisciplinaFinal");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "CA_SintesesDisciplinaIntercalares");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "D_DisciplinaTurmaMISIAlunos", "FK_DisciplinaTurmaMISI");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "D_RegistoExames");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "M_AdicaoCurriculoAluno");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "M_AlunoEmApoio");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "M_MatriculaComportamentoAluno");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "M_MatriculaFaltaAulasApoio");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "M_MatriculaRegistoAvaliacao");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "M_PreMatriculasDisciplinas10ano");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "M_PreMatriculasDisciplinas12ano");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "M_SumarioFaltaApoio");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "P_PrevistasDadasDisciplina");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "P_ProfessorAgenda");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "P_ProfessorAulasConjuntas");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "P_ProfessorCargaHoraria");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "P_ProfessorSinteses");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "P_ProfessorSumario", "FK_DisciplinaQueFoiSubstituida");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "P_ProfessorSumario");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "P_ProfessorTeste");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "P_SumarioApagado");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "P_SumarioApagado", "FK_DisciplinaQueFoiSubstituida");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "P_SumarioApoio");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "P_SumariosNaoIntegrados", "FK_DisciplinaDoSumario");
                UpdateDisciplina(BdItem.Regular, pkDisciplinaAnterior, pkDisciplinaNova, "P_SumariosNaoIntegrados", "FK_DisciplinaSubstituida");
                // From here on the tables are updated through the Ident connection instead of
                // Regular.
                UpdateDisciplina(BdItem.Ident, pkDisciplinaAnterior, pkDisciplinaNova, "D_Habilitacoes1CicloNotas");
                UpdateDisciplina(BdItem.Ident, pkDisciplinaAnterior, pkDisciplinaNova, "D_Habilitacoes2CicloNotas");
                UpdateDisciplina(BdItem.Ident, pkDisciplinaAnterior, pkDisciplinaNova, "D_Habilitacoes2CicloNotasCEF");
                UpdateDisciplina(BdItem.Ident, pkDisciplinaAnterior, pkDisciplinaNova, "D_Habilitacoes3CicloNotas");
                UpdateDisciplina(BdItem.Ident, pkDisciplinaAnterior, pkDisciplinaNova, "D_Habilitacoes3CicloNotasCEF");
                UpdateDisciplina(BdItem.Ident, pkDisciplinaAnterior, pkDisciplinaNova, "D_HabilitacoesCEFTipo4eCFCNotas");
                UpdateDisciplina(BdItem.Ident, pkDisciplinaAnterior, pkDisciplinaNova, "D_HabilitacoesCEFTipo5e6Notas");
                UpdateDisciplina(BdItem.Ident, pkDisciplinaAnterior, pkDisciplinaNova, "D_HabilitacoesNotas");
                UpdateDisciplina(BdItem.Ident, pkDisciplinaAnterior, pkDisciplinaNova, "D_HabilitacoesSecundarioNotas");
                UpdateDisciplina(BdItem.Ident, pkDisciplinaAnterior, pkDisciplinaNova, "H_Horario");
                UpdateDisciplina(BdItem.Ident, pkDisciplinaAnterior, pkDisciplinaNova, "P_ProfessorFalta");
                UpdateDisciplina(BdItem.Ident, pkDisciplinaAnterior, pkDisciplinaNova, "D_HabilitacaoVocacionalDisciplina");
                UpdateDisciplina(BdItem.Ident, pkDisciplinaAnterior, pkDisciplinaNova, "D_HabilitacaoPrimarioDisciplinas");
                UpdateDisciplina(BdItem.Ident, pkDisciplinaAnterior, pkDisciplinaNova, "D_Habilitacao1CicloSecundarioDisciplinas");
                UpdateDisciplina(BdItem.Ident, pkDisciplinaAnterior, pkDisciplinaNova, "D_Habilitacao2CicloSecundarioDisciplinas");
                // The caller's DTO is changed in place, so after the call it carries the new id.
                disciplina.PK_Disciplina = pkDisciplinaNova;
                // No row exists yet at the new id, so UpsertDisciplina takes its insert branch and
                // copies the names. The old row is removed only after that insert has succeeded.
                UpsertDisciplina(disciplina);
                ApagarDisciplina(pkDisciplinaAnterior);
            }
            catch (Exception ex)
            {
                // ToString keeps the exception type, message and stack trace, which are both
                // logged and returned.
                err = ex.ToString();
                ChangesHistory.Add(err);
            }

            // The log entry is written on success and on failure alike, under a fixed key that
            // groups these entries in d_log.
            WriteLog("24B051CF-9F75-459A-B55E-6F8FA598F985", string.Join("::", ChangesHistory));
            // The cache is cleared even after a failure, because some tables may already point to
            // the new id.
            DisciplinasDaBDs = null;
            return err;
        }

        public void CriarDisciplinaOficial(DTO disciplina)
        {
            UpsertDisciplina(disciplina);
            DisciplinasDaBDs = null;
        }

        /// <summary>
        /// Diffs from ListarDisciplinasOficiaisEmFalta carry a placeholder Actual with id 0, which
        /// marks an official subject to be created. Clash diffs carry the stored subject's own id.
        /// </summary>
        public bool DisciplinaOficialASerCriada(DTODiff disciplinas)
        {
            return disciplinas.Actual.PK_Disciplina == 0;
        }

        int ListarProximoPKDisciplina()
        {
            using (DataTable dt = SQL.Q(BdItem.Regular, "select max(pk_disciplina) pk from c_disciplina", SQL.EmptyParam))
            {
                // When the table is empty, max() gives no value and the default
                // MIN_ID_NAO_OFICIAL is used. Any maximum below MIN_ID_NAO_OFICIAL also yields
                // MIN_ID_NAO_OFICIAL, so a moved subject never lands below that bound. For
                // example, a maximum of 20500 gives 20501, and a maximum of 150 gives 20000.
                int pk = dt.FirstCell(MIN_ID_NAO_OFICIAL);
                if (pk < MIN_ID_NAO_OFICIAL)
                    return MIN_ID_NAO_OFICIAL;

                // Continues numbering after the largest stored id.
                return pk + 1;
            }
        }

        /// <summary>
        /// Inserts or updates by id. The existence check decides between an insert with an explicit
        /// id and an in-place rename.
        /// </summary>
        void UpsertDisciplina(DTO d)
        {
            // The id is an int, so the concatenated text is just its digits.
            using (DataTable dt = SQL.Q(BdItem.Regular, "SELECT PK_Disciplina FROM C_Disciplina WHERE PK_Disciplina = " + d.PK_Disciplina, SQL.EmptyParam))
            {
                if (dt.Rows.Count == 0)
                {
                    // IDENTITY_INSERT is switched on in the same batch as the INSERT, which lets
                    // the row take the chosen id instead of a generated one. createdby is stamped
                    // with a fixed tool name.
                    SQL.X(BdItem.Regular, "SET IDENTITY_INSERT C_Disciplina ON; INSERT INTO C_Disciplina (pk_disciplina, nomeextenso, nomereduzido, sigla, createdon, createdby) values ({0}, '{1}', '{2}', '{3}', getdate(), '{4}')".FormatWith(
                        d.PK_Disciplina,
                        d.NomeExtenso.EscapeToSql(),
                        d.NomeReduzido.EscapeToSql(),
                        d.Sigla.EscapeToSql(),
                        "MilaLia.Auxilio.CorrigirDisciplinas"), SQL.EmptyParam);
                    // Switched off again in a separate call; if the insert above throws, this line
                    // is never reached.
                    SQL.X(BdItem.Regular, "SET IDENTITY_INSERT C_Disciplina OFF", SQL.EmptyParam);
                }
                else
                {
                    // Keeps the id and overwrites the three names, stamping modifiedon and
                    // modifiedby.
                    SQL.X(BdItem.Regular, "update c_disciplina set nomeextenso='{1}', nomereduzido='{2}', sigla='{3}', modifiedon=getdate(), modifiedby='{4}' where pk_disciplina={0}".FormatWith(
                        d.PK_Disciplina,
                        d.NomeExtenso.EscapeToSql(),
                        d.NomeReduzido.EscapeToSql(),
                        d.Sigla.EscapeToSql(),
                        "MilaLia.Auxilio.CorrigirDisciplinas"), SQL.EmptyParam);
                }
            }
        }

        /// <summary>
        /// Builds one statement per table and column. For example, table P_ProfessorSumario, column
        /// FK_DisciplinaQueFoiSubstituida, from 12 to 20501 gives "update P_ProfessorSumario set
        /// FK_DisciplinaQueFoiSubstituida = 20501 where FK_DisciplinaQueFoiSubstituida = 12".
        /// </summary>
        void UpdateDisciplina(BdItem bd, int fromDisciplinaID, int toDisciplinaID, string tabela, string disciplinaColumn = "fk_disciplina")
        {
            string sql = "update {0} set {1} = {2} where {1} = {3}".FormatWith(
                tabela, disciplinaColumn, toDisciplinaID, fromDisciplinaID);
            SQL.X(bd, sql, 500, new List<System.Data.SqlClient.SqlParameter>() { SQL.EmptyParam });
            // A statement is recorded only after SQL.X returns, so a statement that throws does
            // not appear here; the exception text is added in its place by the caller.
            ChangesHistory.Add(sql);
        }

        void WriteLog(string key, string description)
        {
            // Only the description is escaped; the key is inserted as given.
            SQL.X(BdItem.Regular, "insert into d_log (tipo, descricao, createdon, createdby) values ('{0}', '{1}', getdate(), 'MilaLia.Auxilio.CorrigirDisciplinas')".FormatWith(key, description.EscapeToSql()), 
                SQL.EmptyParam);
        }

        void ApagarDisciplina(int pkDisciplina)
        {
            // Removes only the row with the old id, after every reference has been moved away from
            // it.
            SQL.X(BdItem.Regular, "delete c_disciplina where pk_disciplina = " + pkDisciplina, SQL.EmptyParam);
        }

        List<DTODiff> ListarDisciplinasNaoOficiaisQueOcupamPosicoesDasOficiais()
        {
            List<DTODiff> resultado = new List<DTODiff>();
            List<DTO> oficiais = ListarDisciplinasOficiais();
            // Only ids below MIN_ID_NAO_OFICIAL are compared with the official list. A local
            // subject counts as occupying an official slot when its full name differs from the
            // official one with the same id, or when no official subject has that id at all.
            foreach (DTO actual in ListarDisciplinas().Where(x => x.PK_Disciplina < MIN_ID_NAO_OFICIAL).OrderBy(x => x.NomeExtenso))
            {
                //-- Buscar a disciplina correspondente já na definida como oficial
                DTO deOficial = oficiais.FirstOrDefault(x => x.PK_Disciplina == actual.PK_Disciplina);

                //-- Como não existe, criar uma nova vazia
                if (deOficial == null)
                    deOficial = new DTO(0, "", "", "");

                // The comparison is an exact, case-sensitive string match on the full name. For an
                // id with no official match, the placeholder name is "", so any local subject with
                // a non-empty name is flagged, while one with an empty name is not.
                if (deOficial.NomeExtenso != actual.NomeExtenso)
                    resultado.Add(new DTODiff() { Actual = actual, Oficial = deOficial });
            }

            return resultado;
        }

        /// <summary>
        /// Lists official subjects whose id is absent locally, sorted by full name; name
        /// differences at matching ids are not checked here.
        /// </summary>
        List<DTODiff> ListarDisciplinasOficiaisEmFalta()
        {
            List<DTODiff> resultado = new List<DTODiff>();
            List<DTO> oficiais = ListarDisciplinasOficiais();
            List<DTO> actuais = ListarDisciplinas();
            foreach (DTO deOficial in oficiais.OrderBy(x => x.NomeExtenso))
            {
                if (!actuais.Exists(x => x.PK_Disciplina == deOficial.PK_Disciplina))
                {
                    // The placeholder with id 0 is what DisciplinaOficialASerCriada uses to mark
                    // this diff as a creation.
                    DTO actual = new DTO(0, "", "", "");
                    resultado.Add(new DTODiff() { Actual = actual, Oficial = deOficial });
                }
            }

            return resultado;
        }
    }

    /// <summary>
    /// A subject row. The id stays settable so that a move can reassign it, while the three names
    /// are fixed once constructed.
    /// </summary>
    public class DTO
    {
        public int PK_Disciplina { get; set; }
        public string NomeExtenso { get; private set; }
        public string NomeReduzido { get; private set; }
        public string Sigla { get; private set; }

        public DTO(int pkDisciplina, string extenso, string reduzido, string sigla)
        {
            PK_Disciplina = pkDisciplina;
            NomeExtenso = extenso;
            NomeReduzido = reduzido;
            Sigla = sigla;
        }
    }

    /// <summary>
    /// Pairs a stored subject with its official counterpart. Either side may be an id-0 placeholder
    /// with empty names when the other side has no match.
    /// </summary>
    public class DTODiff
    {
        public DTO Oficial { get; set; }
        public DTO Actual { get; set; }
    }
}
