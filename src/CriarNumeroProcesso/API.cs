/*
 * Registers a student process number in the ident database's i_identaluno table and looks up the
 * primary key stored for it. Inserts are guarded by an existence check so that a process number is
 * only added when no row already carries it. The constructor must run first, because it sets the
 * connection string that every query here uses.
 */
using MilaLia.Core;
using MilaLia.Core.Shared;
using MilaLia.Core.Extensions;
using MilaLia.Core.Extensions.Data;

namespace MilaLia.Auxilio.CriarNumeroProcesso
{
    public class API
    {
        public API(string cnnIdent)
        {
            SQL.SetConnectionString(BdItem.Ident, cnnIdent);
        }

        /// <summary>
        /// Returns without writing when a row with this number already exists, so repeated calls
        /// add nothing; new rows always get fk_escola 1.
        /// </summary>
        public void GravarNumeroProcesso(int processo)
        {
            if (ListarSeProcessoJaExiste(processo))
                return;

            SQL.X(BdItem.Ident, @"insert into i_identaluno (numeroprocesso, fk_escola)
                                  values ({0}, 1)"
                                  .FormatWith(processo));
        }

        public bool ListarSeProcessoJaExiste(int processo)
        {
            using (var dt = SQL.Q(BdItem.Ident, @"select pk_identaluno from i_identaluno where numeroprocesso = {0}"
                                  .FormatWith(processo)))
            {
                return dt.Rows.Count > 0;
            }
        }

        public int ListarPKAluno(int processo)
        {
            using (var dt = SQL.Q(BdItem.Ident, @"select pk_identaluno from i_identaluno where numeroprocesso = {0}"
                                  .FormatWith(processo)))
            {
                return dt.FirstCell<int>(0);
            }
        }
    }
}
