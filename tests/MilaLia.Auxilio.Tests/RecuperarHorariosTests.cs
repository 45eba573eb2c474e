/*
 * Checks that GravaHorario copies schedule rows into the identity database under new keys. A
 * second run with the same rows adds nothing, even after audit columns change.
 */
using System.Data;
using Xunit;

namespace MilaLia.Auxilio.Tests
{
    public class RecuperarHorariosTests : DatabaseTest
    {
        public RecuperarHorariosTests(StandInFixture fixture) : base(fixture) { }

        [Fact]
        public void GravaHorario_InsertsEachRowOnce_ReplayingAddsNothing()
        {
            var dt = new DataTable();
            foreach (var (name, type) in new[] { ("pk_horario", typeof(int)), ("Dia", typeof(DateTime)), ("HoraInicio", typeof(string)), ("FK_Turma", typeof(int)),
                                                 ("CreatedOn", typeof(DateTime)), ("ModifiedBy", typeof(string)), ("Extra", typeof(bool)) })
                dt.Columns.Add(name, type);
            dt.Rows.Add(71, new DateTime(2020, 10, 5), "09:00", 1, new DateTime(2020, 1, 1), "d'Ana", true);
            // A null start time, creation date and modifier are stored as an empty string,
            // 1900-01-01 and an empty string.
            dt.Rows.Add(72, new DateTime(2020, 10, 5), null, 1, null, null, false);
            var job = new RecuperarHorarios(Ident);

            job.GravaHorario(dt);
            foreach (DataRow r in dt.Rows)
            {
                // Only CreatedOn and ModifiedBy change. The second run neither inserts copies nor
                // overwrites the stored values.
                r["CreatedOn"] = new DateTime(2021, 2, 2);
                r["ModifiedBy"] = "someone else";
            }
            job.GravaHorario(dt);

            var rows = Query("Ident", "select PK_Horario, Dia, HoraInicio, FK_Turma, CreatedOn, ModifiedBy from H_Horario order by PK_Horario").Rows;
            // Backup keys 71 and 72 became 1 and 2, and d'Ana keeps its apostrophe.
            Assert.Equal(2, rows.Count);
            Assert.Equal(new object[] { 1, new DateTime(2020, 10, 5), "09:00", 1, new DateTime(2020, 1, 1), "d'Ana" }, rows[0].ItemArray);
            Assert.Equal(new object[] { 2, new DateTime(2020, 10, 5), "", 1, new DateTime(1900, 1, 1), "" }, rows[1].ItemArray);
        }
    }
}
