/*
 * Gives each enrollment its own guardian record when several enrollments in the regular database
 * point at the same guardian id. GravarNovosIDs reads the enrollment-to-guardian pairs and keeps
 * the first enrollment seen for each guardian. For every later enrollment it copies the guardian
 * row in the ident database and repoints the enrollment at the copy. Both connection strings are
 * set by the constructor and must be in place before any call.
 */
using MilaLia.Core;
using MilaLia.Core.Extensions;
using MilaLia.Core.Extensions.Data;
using MilaLia.Core.Shared;
using System.Collections.Generic;

namespace MilaLia.Auxilio.DistribuiEncarregadosDeEducacaoPelasMatriculasComMesmoFKEncEdc
{
    public class API
    {
        /// <summary>
        /// Written as the modifiedby and CreatedBy value on every row this class updates or
        /// inserts.
        /// </summary>
        private const string KEY = "B91FA29B-776B-4484-9EEF-36D5ABF08770";

        public API(string cnnIdent, string cnnRegular)
        {
            SQL.SetConnectionString(BdItem.Ident, cnnIdent);
            SQL.SetConnectionString(BdItem.Regular, cnnRegular);
        }

        public void GravarNovosIDs()
        {
            // Guardian ids already kept by one enrollment; for example, pairs (10,7), (11,7),
            // (12,7) leave enrollment 10 on guardian 7 and give 11 and 12 a fresh copy each.
            var encEdcVistos = new List<int>();
            foreach (var kv in ListarIDsMatriculasComIDsEncEdcIguais())
            {
                if (!encEdcVistos.Contains(kv.Value))
                {
                    encEdcVistos.Add(kv.Value);
                }
                else
                {
                    var idnovo = GravarCopiaEndEdc(kv.Value);
                    SQL.X(BdItem.Regular, @"update m_matricula set fk_encarregadoeducacao = {0}, modifiedon = getdate(), modifiedby = '{1}' where pk_matricula = {2}"
                        .FormatWith(idnovo, KEY, kv.Key));
                }
            }
        }

        public bool ListarSeExisteOMesmoEndEdcEmVariasMatriculas()
        {
            // The query only returns guardians shared by at least two enrollments, so any
            // non-empty result already has two or more entries and this is true exactly when some
            // guardian is shared.
            return ListarIDsMatriculasComIDsEncEdcIguais().Count > 1;
        }

        private Dictionary<int, int> ListarIDsMatriculasComIDsEncEdcIguais()
        {
            using (var dt = SQL.Q(BdItem.Regular, @"select pk_matricula, fk_encarregadoeducacao from m_matricula where FK_EncarregadoEducacao in
                                                    ( select fk_encarregadoeducacao from m_matricula where isnull(fk_encarregadoeducacao, 0) > 0 group by fk_encarregadoeducacao having count(fk_encarregadoeducacao)>1)"))
            {
                return dt.ToDictionary<int, int>("pk_matricula", "fk_encarregadoeducacao");
            }
        }

        private int GravarCopiaEndEdc(int encEdcID)
        {
            SQL.X(BdItem.Ident, @"insert into D_EncarregadoEducacao (Tipo, Nome, Residencia, FK_CodigoPostal, Telefone, Telemovel, Fax, Email, NIF, FK_Nacionalidade, FK_Naturalidade, FK_Distrito, FK_Concelho, FK_Freguesia, FK_FormacaoProfissional, FK_Profissao, FK_SituacaoEmprego, CreatedOn, CreatedBy)
                                        select Tipo, Nome, Residencia, FK_CodigoPostal, Telefone, Telemovel, Fax, Email, NIF, FK_Nacionalidade, FK_Naturalidade, FK_Distrito, FK_Concelho, FK_Freguesia, FK_FormacaoProfissional, FK_Profissao, FK_SituacaoEmprego, getdate(), '{0}' from D_EncarregadoEducacao
                                        where PK_EncarregadoEducacao = {1}".FormatWith(KEY, encEdcID));

            // The copy's id is taken as the highest key in the table right after the insert.
            using (var dt = SQL.Q(BdItem.Ident, @"select max(PK_EncarregadoEducacao) from D_EncarregadoEducacao"))
            {
                return dt.FirstCell<int>(0);
            }
        }
    }
}
