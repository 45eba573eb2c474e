/*
 * Checks restoring non-teaching schedule rows from a table. Rows already present are skipped.
 * Activity 11 is restored only when the row's teacher directs its class; activity 4 is restored
 * whatever the class.
 */
using System.Data;
using MilaLia.Auxilio.RecuperaHorarioActividadesNaoLectivas;
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class RecuperaHorarioActividadesNaoLectivasTests : DatabaseTest
    {
        public RecuperaHorarioActividadesNaoLectivasTests(StandInFixture fixture) : base(fixture) { }

        [Fact]
        public void GravarRecuperacao_InsertsMissingRows_DirectorActivityOnlyForTheDirectedClass()
        {
            Exec("Regular", "insert into M_Turma (PK_Turma, FK_ProfessorDirectorTurma) values (1, 50), (2, 60)");
            // This existing row matches backup row 900 and gets key 1. The restored rows take keys
            // 2 to 4, not their backup keys.
            Exec("Ident", "insert into H_Horario (Dia, HoraInicio, HoraTermo, FK_Turma, FK_Professor, FK_ActividadeNaoLectiva) values ('20201005', '09:00', '10:00', 1, 50, 11)");
            var dt = new DataTable();
            foreach (var (name, type) in new[] { ("PK_Horario", typeof(int)), ("Dia", typeof(DateTime)), ("HoraInicio", typeof(string)), ("HoraTermo", typeof(string)),
                                                 ("FK_Turma", typeof(int)), ("FK_Professor", typeof(int)), ("FK_ActividadeNaoLectiva", typeof(int)), ("CreatedBy", typeof(string)) })
                dt.Columns.Add(name, type);
            dt.Rows.Add(900, new DateTime(2020, 10, 5), "09:00", "10:00", 1, 50, 11, "backup");  // already there
            dt.Rows.Add(901, new DateTime(2020, 10, 5), "10:00", "11:00", 1, 50, 11, "backup");
            dt.Rows.Add(902, new DateTime(2020, 10, 6), "09:00", "10:00", 2, 50, 11, "backup");  // 50 does not direct class 2
            // This row is restored even though teacher 50 does not direct class 2, because its
            // activity is 4.
            dt.Rows.Add(903, new DateTime(2020, 10, 6), "09:00", "10:00", 2, 50, 4, "O'Neil");
            // Teacher 60 directs class 2, so this activity-11 row is restored, and its null
            // CreatedBy stays null.
            dt.Rows.Add(904, new DateTime(2020, 10, 6), "11:00", "12:00", 2, 60, 11, null);

            var api = new API(Ident, Regular);
            api.GravarRecuperacao(dt);

            var rows = Query("Ident", "select PK_Horario, Dia, HoraInicio, FK_Turma, FK_Professor, FK_ActividadeNaoLectiva, CreatedBy from H_Horario order by PK_Horario").Rows;
            Assert.Equal(4, rows.Count);
            Assert.Equal(new object[] { 2, new DateTime(2020, 10, 5), "10:00", 1, 50, 11, "backup" }, rows[1].ItemArray);
            // O'Neil is stored with its apostrophe as written.
            Assert.Equal(new object[] { 3, new DateTime(2020, 10, 6), "09:00", 2, 50, 4, "O'Neil" }, rows[2].ItemArray);
            Assert.Equal(new object[] { 4, new DateTime(2020, 10, 6), "11:00", 2, 60, 11, DBNull.Value }, rows[3].ItemArray);

            api.GravarRecuperacao(dt);  // same object: nothing more to insert
            Assert.Equal(4L, Scalar("Ident", "select count(*) from H_Horario"));
        }
    }
}
