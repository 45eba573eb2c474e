using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using MilaLia.Core;
using MilaLia.Core.Shared;
using MilaLia.Core.Extensions;
using MilaLia.Core.Extensions.Data;

namespace MilaLia.Auxilio.RecuperaTurmasDoCargoDireccaoDeTurma
{
    /// <summary>
    /// Links non-teaching timetable slots to their class for one school year, for the activity
    /// codes given in responsabilityIDs only. Rows whose FK_Turma is 0 are the ones treated as
    /// missing a class.
    /// </summary>
    public class API
    {
        IEnumerable<int> _responsabilityIDs;
        int _schoolYear;
        string _schoolYearStart;
        string _schoolYearEnd;

        /// <summary>
        /// Written into ModifiedBy on every row this class updates, so its changes can be traced to
        /// this task.
        /// </summary>
        const string TaskID = "7FC5BD24-FE6F-4325-AF0E-179F20398325";

        /** Construtor que recebe as connectionstring de acesso às bases de dados necessárias. 
         ** 
         ** cnnIdent: IN, OBRIGATÓRIO, Connectionstring para a base de dados de Ident. 
         ** cnnRegular: IN, OBRIGATÓRIO, Connectionstring para a base de dados de Regular. 
         ** responsabilityIDs: IN: Ids do código das actividades que são responsabilidades de turma. e que devem ser corrigidas.
         ** schoolYear: IN: Ano lectivo a ser tratado.
         ** schoolYearStart: IN: Ano lectivo inicio a ser tratado.
         ** schoolYearEnd: IN: Ano lectivo fim a ser tratado.*/
        public API(string cnnIdent, string cnnRegular, IEnumerable<int> responsabilityIDs, int schoolYear, DateTime schoolYearStart, DateTime schoolYearEnd)
        {
            SQL.SetConnectionString(BdItem.Ident, cnnIdent);
            SQL.SetConnectionString(BdItem.Regular, cnnRegular);
            _responsabilityIDs = responsabilityIDs;
            _schoolYear = schoolYear;
            // Dates are kept as yyyyMMdd text (for example 1 Sep 2023 becomes "20230901") because
            // they are placed straight into SQL BETWEEN clauses on Dia.
            _schoolYearStart = schoolYearStart.ToString("yyyyMMdd");
            _schoolYearEnd = schoolYearEnd.ToString("yyyyMMdd");
        }

        /// <summary>
        /// Runs in two passes that must stay in this order. First, a teacher who directs exactly
        /// one class gets that class on all matching rows. Then the rows still at 0 are matched
        /// slot by slot against activity records that already have a class.
        /// </summary>
        public void Sync() {
            // Corrige problemas que não têm solução.
            foreach(var @class in GetClassAndWhoIsResponsable())
            {
                // Corrige horario que imediatamente bate certo.
                SQL.X(BdItem.Ident,@"
                        UPDATE H_Horario 
                            SET FK_Turma = {0},
                                ModifiedBy = '{1}',
                                ModifiedOn = GETDATE()
                        WHERE 
                                Dia BETWEEN '{2}' AND '{3}'
                            AND FK_Professor = {4} 
                            AND FK_ActividadeNaoLectiva IN ({5})
                            AND FK_Turma = 0".FormatWith(@class.Key, TaskID, _schoolYearStart, _schoolYearEnd, @class.Value, EscapeIDsToSQLIn()));

                // Corrige professor actividades não lectivas bate certo.
                SQL.X(BdItem.Regular,@"
                        UPDATE P_ProfessorActividadesNaoLectivas 
                            SET FK_Turma = {0},
                                ModifiedBy = '{1}',
                                ModifiedOn = GETDATE()
                        WHERE 
                                AnoLectivo = {2}
                            AND FK_Turma = 0
                            AND FK_Professor = {3}
                            AND FK_ActividadeNaoLectiva IN ({4})".FormatWith(@class.Key, TaskID, _schoolYear, @class.Value, EscapeIDsToSQLIn()));
            }

            // Read only after the first pass, so rows it already fixed are no longer returned
            // here.
            var eventsWithProblems = GetBadEventsFromSchedule();

            // Caso não tenha actividade não faça mais nada.
            if (eventsWithProblems.Count == 0) return;

            // Algoritmo bastante lento, atenção aos níveis de indentação.
            var goodProfActivity = GetGoodProfActivity();
            // Each bad event is checked with a linear search over every good activity, so the cost
            // grows as events times activities.
            foreach (var ev in eventsWithProblems)
            {
                // É fisicamente impossivel um professor estar em duas turmas em simultaneo.
                var activity = goodProfActivity.Find(x => 
                        x.ActivityID == ev.ActivityID && x.ProfID == ev.ProfID
                    &&  x.WeekDay == ev.Day.DayOfWeek && x.StartTime == ev.StartTime && x.EndTime == ev.EndTime);

                // When nothing matches, the event keeps FK_Turma 0 and is left for another run.
                if (activity != null)
                {
                    ev.ClassID = activity.ClassID;
                    ev.Save();
                }
            }
        }


        /** Retorna todos os dados necessarios para correção do problema */
        public DataSet GetAllData() {
            // The schedule table comes first and the activity table second in Tables.
            return new DataSet {
                Tables = { GetSchedule(), GetActivity() }
            };
        }


        /** Retorna a tabela de horario e seus registros */
        DataTable GetSchedule() {
            using (var dt = SQL.Q(BdItem.Ident, @"SELECT * FROM H_Horario WHERE Dia BETWEEN '{0}' AND '{1}' AND FK_Turma = 0".FormatWith(_schoolYearStart, _schoolYearEnd)))
            {
                return dt;
            }
        }

        /** Retorna a tabela de actividades nãp lectivas do professor e seus registros */
        DataTable GetActivity()  {
            using (var dt = SQL.Q(BdItem.Regular, @"SELECT * FROM P_ProfessorActividadesNaoLectivas WHERE AnoLectivo = {0}".FormatWith(_schoolYear)))
            {
                return dt;
            }
        }

        /** Retorna eventos da tabela de horario com problema na turma */
        List<Schedule> GetBadEventsFromSchedule() {
            var data = new List<Schedule>();

            using (var dt = SQL.Q(BdItem.Ident, @"select PK_Horario, Dia, HoraInicio, HoraTermo, FK_Professor, FK_ActividadeNaoLectiva, FK_Turma from H_Horario where FK_ActividadeNaoLectiva in ({0}) and dia between '{1}' and '{2}' and FK_Turma = 0".FormatWith(EscapeIDsToSQLIn(), _schoolYearStart, _schoolYearEnd)))
            {
                foreach (DataRow row in dt.Rows)
                {
                    data.Add(new Schedule {
                        ActivityID = row.Try("FK_ActividadeNaoLectiva", 0),
                        ClassID = row.Try("FK_Turma", 0),
                        Day = row.Try("Dia", new DateTime(1900,1,1)),
                        EndTime = row.Try("HoraTermo"),
                        ID = row.Try("PK_Horario", 0),
                        ProfID = row.Try("FK_Professor", 0),
                        StartTime = row.Try("HoraInicio")
                    });
                }
            }

            return data;
        }

        /** Retorna tudo de professorActivitieNotLective que tem solução viavel */
        List<Activity> GetGoodProfActivity() {
            var data = new List<Activity>();

            // Only activity records with a non-empty start time and a class in this school year
            // are candidates, since the match depends on the weekday and times.
            using (var dt = SQL.Q(BdItem.Regular, @"select PK_ProfessorActividadeNaoLectiva, DTDiaSemanaAtende, HoraInicioDTAtende, HoraTermoDTAtende, FK_ActividadeNaoLectiva, PK_Turma, FK_Professor from P_ProfessorActividadesNaoLectivas join M_Turma t on fk_turma=PK_Turma where t.AnoLectivo={0} and FK_ActividadeNaoLectiva in ({1}) and isnull(HoraInicioDTAtende,'')<>''".FormatWith(_schoolYear, EscapeIDsToSQLIn())))
            {
                foreach (DataRow row in dt.Rows)
                {
                    data.Add(new Activity {
                        ID = row.Try("PK_ProfessorActividadeNaoLectiva", 0),
                        ProfID = row.Try("FK_Professor", 0),
                        ActivityID = row.Try("FK_ActividadeNaoLectiva", 0),
                        WeekDay = GetDayOfWeek(row.Try("DTDiaSemanaAtende", 0)),
                        StartTime = row.Try("HoraInicioDTAtende"),
                        EndTime = row.Try("HoraTermoDTAtende"),
                        ClassID = row.Try("PK_Turma", 0)
                    });
                }
            }

            return data;
        }




        /** Retorna lista de responsabilidade de turma por professor */
        Dictionary<int, int> GetClassAndWhoIsResponsable() {
            var data = new Dictionary<int, int>();
            // A class with no director gets FK_Prof 0 through ISNULL, so classes without a
            // director are grouped together as professor 0.
            using (var dt = SQL.Q(BdItem.Regular, @"SELECT PK_Turma, ISNULL(FK_ProfessorDirectorTurma, 0) FK_Prof FROM M_Turma WHERE AnoLectivo = {0}".FormatWith(_schoolYear))) {
                foreach (DataRow row in dt.Rows)
                {
                    var pkTurma = row.Try("PK_Turma", 0);
                    var pkProfessor = row.Try("FK_Prof", 0);
                    // Counts how many classes of the year this teacher directs.
                    var cnt = dt.Select("FK_Prof = {0}".FormatWith(pkProfessor)).Length;

                    // Keeps a class only when its teacher directs no other class, because with two
                    // or more classes the right one cannot be chosen. A class with no director is
                    // never kept, since professor 0 would match every slot with no teacher.
                    if (cnt <= 1 && pkProfessor > 0) data[pkTurma] = pkProfessor;
                }
            }

            return data;
        }

        /// <summary>
        /// Builds the list for SQL IN (...). Null or empty gives "-1" so the statement still
        /// parses.
        /// </summary>
        string EscapeIDsToSQLIn() {
            if (_responsabilityIDs == null) return "-1";
            if (_responsabilityIDs.Count() == 0) return "-1";
            return string.Join(", ", _responsabilityIDs);
        }

        /// <summary>
        /// Converts the stored weekday code, where 2 is Monday through 7 is Saturday. 0, 1 and any
        /// unknown value all give Sunday.
        /// </summary>
        DayOfWeek GetDayOfWeek(int value)
        {
            if (value == 0) return DayOfWeek.Sunday; 
            if (value == 2) return DayOfWeek.Monday;
            if (value == 3) return DayOfWeek.Tuesday; 
            if (value == 4) return DayOfWeek.Wednesday; 
            if (value == 5) return DayOfWeek.Thursday; 
            if (value == 6) return DayOfWeek.Friday;
            if (value == 7) return DayOfWeek.Saturday;
            return DayOfWeek.Sunday;
        }

        class Schedule
        {
            public int ID { get; set; }
            public DateTime Day { get; set; }
            public string StartTime { get; set; }
            public string EndTime { get; set; }
            public int ActivityID { get; set; }
            public int ProfID { get; set; }
            public int ClassID { get; set; }

            /// <summary>
            /// Writes only the class of this timetable row, located by PK_Horario.
            /// </summary>
            public void Save(string user = TaskID) {
                SQL.X(BdItem.Ident, @"UPDATE H_Horario SET FK_Turma = {0}, ModifiedBy = '{1}', ModifiedOn = GETDATE() WHERE PK_Horario = {2}".FormatWith(ClassID, user, ID));
            }
        }

        class Activity
        {
            public int ID { get; set; }
            public int ProfID { get; set; }
            public int ActivityID { get; set; }
            public DayOfWeek WeekDay { get; set; }
            public string StartTime { get; set; }
            public string EndTime { get; set; }
            public int ClassID { get; set; }

            /// <summary>
            /// Writes only the class of this activity row, located by its primary key.
            /// </summary>
            public void Save(string user = TaskID)
            {
                SQL.X(BdItem.Regular, @"UPDATE P_ProfessorActividadesNaoLectivas SET FK_Turma = {0}, ModifiedBy = '{1}', ModifiedOn = GETDATE() WHERE PK_ProfessorActividadeNaoLectiva = {2}".FormatWith(ClassID, user, ID));
            }
        }
    }
}
