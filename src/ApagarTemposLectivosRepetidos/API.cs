/*
 * Finds and removes duplicate tempo rows in two tables: d_tempolectivoturma, kept per class in the
 * Regular database, and D_AnoLectivoTempoLectivo, kept per school year and teaching level in the
 * Ident database. For each table, one Listar method groups rows by their key columns and returns
 * every key combination that occurs more than once. A second Listar method fetches the full rows
 * behind those keys for inspection. The Apagar methods take the same keys and delete all but one
 * row per key. The per-class path keeps the row with the latest modifiedon; the per-school path
 * keeps the row with the highest primary key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MilaLia.Core;
using MilaLia.Core.Shared;
using MilaLia.Core.Extensions;
using MilaLia.Core.Extensions.Collections;
using MilaLia.Core.Extensions.Data;


namespace MilaLia.Auxilio.ApagarTemposLectivosRepetidos
{
    public class API
    {
        /// <summary>
        /// Registers both connection strings under BdItem.Ident and BdItem.Regular, which every
        /// query in the class uses to pick its database.
        /// </summary>
        public API(string cnnIdent, string cnnRegular)
        {
            SQL.SetConnectionString(BdItem.Ident, cnnIdent);
            SQL.SetConnectionString(BdItem.Regular, cnnRegular);
        }

        public List<TempoLectivoTurma> ListarTemposLectivosDasTurmasRepetidos(int anoLectivo)
        {
            var temposLectivo = new List<TempoLectivoTurma>();
            // The same column list is used in both SELECT and GROUP BY, so each returned row is
            // one (fk_turma, tempo) pair.
            var colunas = string.Join(", ", new[] {"fk_turma", "tempo"});

            // The join to m_turma only serves the anolectivo filter; having count(*) > 1 keeps
            // pairs found on two or more rows, so three rows for class 12 at tempo 4 yield one
            // entry {12, 4}.
            using (var dt = SQL.Q(BdItem.Regular, "select {0} from d_tempolectivoturma join m_turma on fk_turma = pk_turma where anolectivo = {1} group by {0} having count(*) > 1 ".FormatWith(colunas, anoLectivo), SQL.EmptyParam))
            {
                foreach (DataRow linha in dt.Rows)
                {
                    temposLectivo.Add(new TempoLectivoTurma()
                    {
                        PK_Turma = linha.Try("fk_turma", 0),
                        Tempo = linha.Try("tempo", 0)
                    });
                }
            }

            return temposLectivo;
        }

        public DataTable ListarTabelaComRegistoRepetidosDasTurmas(int anolectivo)
        {
            var temposLectivoRepetidos = ListarTemposLectivosDasTurmasRepetidos(anolectivo);

            // With no repeated pairs there is no IN list to build, so an empty table is returned
            // without querying.
            if (temposLectivoRepetidos.Count() == 0)
            {
                return new DataTable();
            }

            // Class keys and tempo values are collected separately, so the IN filter below matches
            // any listed class with any listed tempo; with repeats {12,4} and {15,7} it also
            // returns class 12 at tempo 7 even when that pair is not repeated.
            var turmas = temposLectivoRepetidos.Distinct(x => x.PK_Turma);
            var periodos = temposLectivoRepetidos.Distinct(x => x.Tempo);

            using (var dt = SQL.Q(BdItem.Regular, "select * from d_tempolectivoturma where tempo in ({0}) and fk_turma in ({1})".FormatWith(string.Join(", ", periodos), string.Join(", ", turmas)), SQL.EmptyParam))
            {
                return dt;
            }
        }

        public void ApagarTemposRepetidosDasTurmasDeixandoOsMaisRecentes(int anolectivo)
        {
            // Lists the repeated pairs for the year, then deletes the extra rows of each pair in
            // list order.
            ApagarTemposRepetidosDasTurmasDeixandoOsMaisRecentes(ListarTemposLectivosDasTurmasRepetidos(anolectivo));
        }

        public void ApagarTemposRepetidosDasTurmasDeixandoOsMaisRecentes(List<TempoLectivoTurma> tempos)
        {
            tempos.ForEach(ApagarTempoRepetidoDaTurmaDeixandoOMaisRecente);
        }

        public void ApagarTempoRepetidoDaTurmaDeixandoOMaisRecente(TempoLectivoTurma tempo)
        {
            // Sorting by modifiedon descending puts the most recently modified row at index 0.
            using (var dt = SQL.Q(
                    BdItem.Regular,
                    "select pk_tempolectivoturma from d_tempolectivoturma where tempo = {0} and fk_turma = {1} order by modifiedon desc"
                        .FormatWith(tempo.Tempo, tempo.PK_Turma), SQL.EmptyParam))
            {
                // Starting at 1 skips that first row so it survives; with three rows, indices 1
                // and 2 are deleted, and with one row or none the loop does not run.
                for (var cont = 1; cont <= dt.Rows.Count - 1; cont++)
                {
                    var registo = dt.Rows[cont];
                    ApagarRegistoDaTurma(registo.Try("pk_tempolectivoturma", 0));
                }


            }
        }

        private void ApagarRegistoDaTurma(int pk)
        {
            // Each extra row is removed by its own delete statement, keyed by primary key.
            SQL.X(BdItem.Regular, "delete d_tempolectivoturma where pk_tempolectivoturma = " + pk, SQL.EmptyParam);
        }

        /// <summary>
        /// Key of one repeated group in d_tempolectivoturma: the class key and the tempo value.
        /// </summary>
        public class TempoLectivoTurma
        {
            public int Tempo { get; set; }
            public int PK_Turma { get; set; }
        }

        // ESCOLAS

        public List<TempoLectivo> ListarTemposLectivosDasEscolasRepetidos(int anoLectivo)
        {
            var temposLectivo = new List<TempoLectivo>();
            // Grouping by school year, tempo and teaching-level key means a row counts as repeated
            // only when all three values match another row.
            var colunas = string.Join(", ", new[] {"fk_anolectivo", "tempo", "fk_escolaagrupamentonivelensino"});

            // The filter is on the ano column of d_anolectivo, so anoLectivo is a year value, not
            // a d_anolectivo key.
            using (var dt = SQL.Q(BdItem.Ident, "select {0} from D_AnoLectivoTempoLectivo join d_anolectivo on fk_anolectivo = pk_anolectivo where ano = {1} group by {0} having count(*) > 1 ".FormatWith(colunas, anoLectivo), SQL.EmptyParam))
            {
                foreach (DataRow linha in dt.Rows)
                {
                    temposLectivo.Add(new TempoLectivo()
                    {
                        PK_AnoLectivo = linha.Try("fk_anolectivo", 0), PK_EscolaAgrupamentoNivelEnsino = linha.Try("fk_escolaagrupamentonivelensino", 0),
                        Tempo = linha.Try("tempo", 0)
                    });
                }
            }

            return temposLectivo;
        }

        public DataTable ListarTabelaComRegistoRepetidosDasEscolas(int anolectivo)
        {
            var temposLectivoRepetidos = ListarTemposLectivosDasEscolasRepetidos(anolectivo);

            if (temposLectivoRepetidos.Count() == 0)
            {
                return new DataTable();
            }

            // As in the per-class listing, three independent IN lists are built, so the result can
            // include combinations outside the repeated groups.
            var anoLetivos = temposLectivoRepetidos.Distinct(x => x.PK_AnoLectivo);
            var niveisEnsino = temposLectivoRepetidos.Distinct(x => x.PK_EscolaAgrupamentoNivelEnsino);
            var periodos = temposLectivoRepetidos.Distinct(x => x.Tempo);

            using (var dt = SQL.Q(BdItem.Ident, "select * from D_AnoLectivoTempoLectivo where tempo in ({0}) and fk_anolectivo in ({1}) and fk_escolaagrupamentonivelensino in ({2})".FormatWith(string.Join(", ", periodos), string.Join(", ", anoLetivos), string.Join(", ", niveisEnsino)), SQL.EmptyParam))
            {
                return dt;
            }
        }

        public void ApagarTemposRepetidosDasEscolasDeixandoOsMaisRecentes(int anolectivo)
        {
            ApagarTemposRepetidosDasEscolasDeixandoOsMaisRecentes(ListarTemposLectivosDasEscolasRepetidos(anolectivo));
        }

        public void ApagarTemposRepetidosDasEscolasDeixandoOsMaisRecentes(List<TempoLectivo> tempos)
        {
            tempos.ForEach(ApagarTempoRepetidoDaEscolaDeixandoOMaisRecente);
        }

        public void ApagarTempoRepetidoDaEscolaDeixandoOMaisRecente(TempoLectivo tempo)
        {
            // Ordering by PK_AnoLectivoTempoLectivo descending puts the highest key, not a
            // modification date, at index 0.
            using (var dt = SQL.Q(
                    BdItem.Ident,
                    "select PK_AnoLectivoTempoLectivo from D_AnoLectivoTempoLectivo where tempo = {0} and fk_anolectivo = {1} and fk_escolaagrupamentonivelensino = {2} order by PK_AnoLectivoTempoLectivo desc"
                        .FormatWith(tempo.Tempo, tempo.PK_AnoLectivo, tempo.PK_EscolaAgrupamentoNivelEnsino), SQL.EmptyParam))
            {
                // Index 0 is skipped, leaving one row per group; keys 40, 31 and 9 lead to
                // deletion of 31 and 9.
                for (var cont = 1; cont <= dt.Rows.Count - 1; cont++)
                {
                    var registo = dt.Rows[cont];
                    ApagarRegistoDaEscola(registo.Try("PK_AnoLectivoTempoLectivo", 0));
                }


            }
        }

        private void ApagarRegistoDaEscola(int pk)
        {
            SQL.X(BdItem.Ident, "delete D_AnoLectivoTempoLectivo where PK_AnoLectivoTempoLectivo = " + pk, SQL.EmptyParam);
        }


        /// <summary>
        /// Key of one repeated group in D_AnoLectivoTempoLectivo: school year key, teaching-level
        /// key and tempo value.
        /// </summary>
        public class TempoLectivo
        {
            public int Tempo { get; set; }
            public int PK_AnoLectivo { get; set; }
            public int PK_EscolaAgrupamentoNivelEnsino { get; set; }
        }
    }
}
