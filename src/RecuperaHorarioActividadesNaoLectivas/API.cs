using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;

using MilaLia.Core;
using MilaLia.Core.Shared;
using MilaLia.Core.Extensions;
using MilaLia.Core.Extensions.Data;


namespace MilaLia.Auxilio.RecuperaHorarioActividadesNaoLectivas
{
    /// <summary>
    /// Re-inserts non-teaching timetable rows from the supplied table, skipping rows that already
    /// exist in H_Horario.
    /// </summary>
    public class API
    {
        /// <summary>
        /// Holds one day's non-teaching rows, loaded once per date. Rows inserted during the same
        /// run are added to it, so an identical later row is not inserted again.
        /// </summary>
        Dictionary<DateTime, DataTable> ScheduleCache = new Dictionary<DateTime, DataTable>();

        /** Construtor que recebe as connectionstring de acesso às bases de dados necessárias. 
         ** 
         ** cnnIdent: IN, OBRIGATÓRIO, Connectionstring para a base de dados de Ident. 
         ** cnnRegular: IN, OBRIGATÓRIO, Connectionstring para a base de dados de Regular. */
        public API (string cnnIdent, string cnnRegular) {
            SQL.SetConnectionString(BdItem.Ident, cnnIdent);
            SQL.SetConnectionString(BdItem.Regular, cnnRegular);
        }

        public void GravarRecuperacao(DataTable dt) {
            // Holds the classes and teachers already confirmed as class director, so the database
            // is queried only once per pair.
            var classDirectores = new List<(int, int)>(); 

            foreach (DataRow r in dt.Rows)
            {
                var pkTurma = r.Try("FK_Turma", 0);
                var pkProfessor = r.Try("FK_Professor", 0);
                var dia = r.Try("Dia", new DateTime(1900, 1, 1));
                var horaInicio = r.Try("HoraInicio");
                var horaTermo = r.Try("HoraTermo");
                var pkActividadeNaoLectiva = r.Try("FK_ActividadeNaoLectiva", 0);

                // Significa que é uma resposabilidade de director de turma
                if (pkActividadeNaoLectiva == 11 && !classDirectores.Contains((pkTurma, pkProfessor))) 
                {
                    if (!VerificaSeEDirectorTurma(pkTurma, pkProfessor))
                        continue;
                    else
                        classDirectores.Add((pkTurma, pkProfessor));
                }

                // Inserts only when no row on that day has the same times, class, teacher and
                // activity.
                if (!VerificaSeCelulaJaExiste(dia, horaInicio, horaTermo, pkTurma, pkProfessor, pkActividadeNaoLectiva)) 
                {
                    GravarRegistoNoHorario(r);
                    ScheduleCache[dia].ImportRow(r);
                }
            }

            // Purga
            ScheduleCache.Values.TryDispose();
            ScheduleCache.Clear();
        }

        private bool VerificaSeEDirectorTurma(int pkTurma, int pkProfessor) {
            using (var dt = SQL.Q(BdItem.Regular, "select pk_turma from m_turma where pk_turma={0} and fk_professordirectorturma={1}".FormatWith(pkTurma, pkProfessor)))
            {
                return dt.Rows.Count > 0;
            }
        }

        private bool VerificaSeCelulaJaExiste(DateTime dia, string horaInicio, string horaTermo, int pkTurma, int pkProfessor, int pkActividadeNaoLectiva) {
            if (!ScheduleCache.ContainsKey(dia))
                ScheduleCache[dia] = ListarEventosDoDia(dia);

            // Single quotes are doubled because the times go into a DataTable.Select filter. A
            // null time is compared as an empty string.
            return ScheduleCache[dia].Select(
                    "horainicio = '" + (horaInicio ?? "").Replace("'", "''") + "'" +
                    " and horatermo = '" + (horaTermo ?? "").Replace("'", "''") + "'" +
                    " and fk_turma = " + pkTurma +
                    " and fk_professor = " + pkProfessor +
                    " and fk_actividadenaolectiva = " + pkActividadeNaoLectiva
                ).Length != 0;
        }

        private DataTable ListarEventosDoDia(DateTime dia) {
            // Loads only entries with a non-teaching activity (FK_ActividadeNaoLectiva > 0), since
            // those are the only ones compared.
            using (var dt = SQL.Q(BdItem.Ident, "select * from h_horario where dia = '" + dia.ToString("yyyyMMdd") + "' and fk_actividadenaolectiva > 0"))
            {
                return dt;
            }
        }

        void GravarRegistoNoHorario(DataRow r) {
            // Grava na horário.
            var parametros = new List<SqlParameter>();
            var cols = r.Table.ColumnNames();

            // Columns whose names start with "PK" are left out so the key is not copied from the
            // source row.
            cols.RemoveAll(x => x.StartsWith("PK"));

            foreach (var c in cols) {
                // Each remaining column becomes a parameter of the same name, so the input column
                // names must exist in h_horario.
                parametros.Add(new SqlParameter("@" + c, r[c]));
            }

            SQL.X(BdItem.Ident, "insert into h_horario ({0}) values ({1})".FormatWith(string.Join(", ", cols), string.Join(", ", cols.Select(c => "@" + c))), SQL.EmptyParam, parametros.ToArray());
        }
    }
}
