/*
 * Checks the job that fills in the class of activity-11 slots for 2020 within the given date
 * range. A teacher who directs one class gets that class on every slot. A teacher who directs
 * several gets a class only where a slot's weekday and times match one of his activity rows.
 */
using MilaLia.Auxilio.RecuperaTurmasDoCargoDireccaoDeTurma;
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class RecuperaTurmasDoCargoDireccaoDeTurmaTests : DatabaseTest
    {
        public RecuperaTurmasDoCargoDireccaoDeTurmaTests(StandInFixture fixture) : base(fixture) { }

        [Fact]
        public void Sync_GivesSlotsTheClassOfASingleClassDirector_ThenMatchesByWeekdayAndTimes()
        {
            // Teacher 50 directs one class; teacher 60 directs two, so his slots are matched one by one.
            Exec("Regular", "insert into M_Turma (PK_Turma, AnoLectivo, FK_ProfessorDirectorTurma) values (1, 2020, 50), (2, 2020, 60), (3, 2020, 60), (4, 2019, 70)");
            Exec("Regular", @"insert into P_ProfessorActividadesNaoLectivas (PK_ProfessorActividadeNaoLectiva, AnoLectivo, FK_Turma, FK_Professor, FK_ActividadeNaoLectiva,
                DTDiaSemanaAtende, HoraInicioDTAtende, HoraTermoDTAtende) values
                (1, 2020, 0, 50, 11, 2, '09:00', '10:00'), (2, 2020, 3, 60, 11, 2, '09:00', '10:00'), (3, 2020, 2, 60, 11, 4, '09:00', '10:00'), (4, 2020, 0, 50, 12, 3, '', '')");
            // 2020-10-05 is a Monday, matching weekday 2, and 2020-10-07 is a Wednesday, matching
            // weekday 4. Teacher 60's Tuesday slot has no match.
            Exec("Ident", @"insert into H_Horario (Dia, HoraInicio, HoraTermo, FK_Professor, FK_ActividadeNaoLectiva, FK_Turma) values
                ('20201005', '15:00', '16:00', 50, 11, 0), ('20201005', '09:00', '10:00', 60, 11, 0), ('20201007', '09:00', '10:00', 60, 11, 0),
                ('20201006', '09:00', '10:00', 60, 11, 0), ('20201005', '09:00', '10:00', 50, 12, 0), ('20211005', '09:00', '10:00', 50, 11, 0)");
            var api = new API(Ident, Regular, new[] { 11 }, 2020, new DateTime(2020, 9, 1), new DateTime(2021, 8, 31));

            var before = api.GetAllData();
            // The counts are five and four. The first table drops to two once Sync has set
            // classes.
            Assert.Equal((5, 4), (before.Tables[0].Rows.Count, before.Tables[1].Rows.Count));

            api.Sync();

            // Slot 1 gets class 1 despite its 15:00 start. Slots 2 and 3 get 3 and 2 by weekday.
            // The Tuesday slot, the activity-12 slot and the 2021 slot stay at 0.
            Assert.Equal(new[] { 1, 3, 2, 0, 0, 0 }, Column<int>("Ident", "select FK_Turma from H_Horario order by PK_Horario"));
            // Activity row 1, for teacher 50, also gets class 1.
            Assert.Equal(new[] { 1, 3, 2, 0 }, Column<int>("Regular", "select FK_Turma from P_ProfessorActividadesNaoLectivas order by PK_ProfessorActividadeNaoLectiva"));
            Assert.Equal(2, api.GetAllData().Tables[0].Rows.Count);
        }
    }
}
