/*
 * Merges duplicated teacher assignments, which are M_OfertaProfessor rows sharing a shift offer
 * and a teacher within one school year. ListarRetistosRepetidos finds the duplicated pairs for the
 * year, and the detailed overload loads every row of each pair. GravaCorreccao merges each group
 * into one row: it widens that row's dates, moves references in two dependent tables onto it and
 * deletes the other rows. Every write stamps modifiedby with MODIFIED_BY. The detailed list can
 * also be serialized to JSON and read back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MilaLia.Core.Extensions;
using MilaLia.Core;
using MilaLia.Core.Shared;
using ServiceStack;
using ServiceStack.Text;
using MilaLia.Core.Extensions.Data;

namespace MilaLia.Auxilio
{
    public class ApagarOfertasProfessorRepetidas
    {
        #region Constantes
        /// <summary>
        /// Written to modifiedby on each update, marking the rows this class changed.
        /// </summary>
        const string MODIFIED_BY = "MilaLia.Auxilio.ApagarOfertasProfessorRepetidas";
        #endregion

        #region Compositores
        public class Oferta
        {    
            public int PK_OfertaTurno { get; set; }

            public int PK_Professor { get; set; }
        }

        public class OfertaDetalhada : Oferta
        {
            public int PK_OfertaProfessor { get; set; }

            public DateTime Inicio { get; set; }

            public DateTime Fim { get; set; }

            public bool Activo { get; set; }
        }
        #endregion
        
        #region Construtor
        public ApagarOfertasProfessorRepetidas(string cnnRegular)
        {
            SQL.SetConnectionString(BdItem.Regular, cnnRegular);
        }
        #endregion

        #region Métodos
        public List<Oferta> ListarRetistosRepetidos(int anoLectivo)
        {
            List<Oferta> lst = new List<Oferta>();

            // The year maps to a September-to-August window. For 2020 the query uses Inicio >=
            // '20200901' and Fim <= '20210831', and only pairs with more than one row inside that
            // window are returned.
            using (DataTable dt = SQL.Q(BdItem.Regular, ("select PK_OfertaTurno, FK_Professor from M_OfertaProfessor join M_OfertaTurno on FK_OfertaTurno=PK_OfertaTurno "
                                                      + "where Inicio >= '{0}0901' and Fim <= '{1}0831' "
                                                      + "group by PK_OfertaTurno, FK_Professor having count(*) > 1").FormatWith(anoLectivo, anoLectivo + 1))){                
                foreach (DataRow r in dt.Rows)
                    lst.Add(new Oferta()
                    {
                        PK_OfertaTurno = r.Try("PK_OfertaTurno", 0),
                        PK_Professor = r.Try("FK_Professor", 0)
                    });
            }

            return lst;
        }

        public List<OfertaDetalhada> ListarRegistosRepetidosDetalhados(int anoLectivo)
        {
            List<OfertaDetalhada> lst = new List<OfertaDetalhada>();

            foreach (Oferta o in ListarRetistosRepetidos(anoLectivo))
                lst.AddRange(ListarRegistosRepetidosDetalhados(o.PK_OfertaTurno, o.PK_Professor));

            return lst;
        }

        public List<OfertaDetalhada> ListarRegistosRepetidosDetalhados(int pkOfertaTurno, int pkProfessor)
        {
            List<OfertaDetalhada> lst = new List<OfertaDetalhada>();
            
            // Loads every row of the pair with no date filter, so rows of the same pair from other
            // years are included too. A date read through Try falls back to DateTime.Now.
            using (DataTable dt = SQL.Q(BdItem.Regular, "select * from m_ofertaprofessor where fk_ofertaturno={0} and fk_professor={1}".FormatWith(pkOfertaTurno, pkProfessor)))
                foreach (DataRow r in dt.Rows)
                    lst.Add(new OfertaDetalhada()
                    {
                        PK_OfertaTurno = r.Try("FK_OfertaTurno", 0),
                        PK_Professor = r.Try("FK_Professor", 0),
                        PK_OfertaProfessor = r.Try("PK_OfertaProfessor", 0),
                        Inicio = r.Try("Inicio" , DateTime.Now),
                        Fim = r.Try("Fim" , DateTime.Now),
                        Activo = r.Try("Activo", false)
                    });

            return lst;
        }

        public void GravaCorreccao(int anoLectivo)
        {
            List<OfertaDetalhada> lstOfertas = ListarRegistosRepetidosDetalhados(anoLectivo);

            // Keys of rows already merged or deleted, so later items from a group that was already
            // handled are skipped.
            List<int> completos = new List<int>();

            foreach(OfertaDetalhada item in lstOfertas)
            {
                if (!completos.Contains(item.PK_OfertaProfessor))
                {
                    var ofertas = lstOfertas.Where(x => x.PK_Professor == item.PK_Professor && x.PK_OfertaTurno == item.PK_OfertaTurno);

                    if (ofertas.Count() == 0)
                        continue;

                    // The row with the latest Inicio survives. If several rows tie, the first one
                    // in list order is taken.
                    OfertaDetalhada maximo = ofertas.First(x => x.Inicio == ofertas.Max(y => y.Inicio));

                    // The surviving row takes the earliest start and the latest end of its group.
                    // Rows pk 10 (Sep 1 to Dec 31) and pk 11 (Jan 5 to Jun 30) leave pk 11
                    // spanning Sep 1 to Jun 30.
                    maximo.Inicio = ofertas.Min(y => y.Inicio);
                    maximo.Fim = ofertas.Max(y => y.Fim);

                    GravaAlcanceDaOferta(maximo.PK_OfertaProfessor, maximo.Inicio, maximo.Fim);

                    foreach (OfertaDetalhada repetida in ofertas.Where(x => x.PK_OfertaProfessor != maximo.PK_OfertaProfessor))
                    {
                        // References in the dependent tables are moved to the surviving key before
                        // the row is deleted, so none of them is left pointing at a removed key.
                        GravaAlteracaoDePKsNasTabelasNecessarias(repetida.PK_OfertaProfessor, maximo.PK_OfertaProfessor);
                        ApagaRegisto(repetida.PK_OfertaProfessor);

                        completos.Add(repetida.PK_OfertaProfessor);
                    }

                    completos.Add(maximo.PK_OfertaProfessor);
                }
            }            
        }

        /// <summary>
        /// Serializes, with ServiceStack's ToJson, the same detailed list that GravaCorreccao would
        /// process.
        /// </summary>
        public string GetToJson(int anolectivo)
        {
            return ListarRegistosRepetidosDetalhados(anolectivo).ToJson();
        }

        /// <summary>
        /// Only deserializes; nothing is written to the database.
        /// </summary>
        public List<OfertaDetalhada> GetFromJson(string json)
        {
            return json.FromJson<List<OfertaDetalhada>>();
        }
        #endregion

        #region Métodos Privados
        private void ApagaRegisto(int pkOfertaProfessor)
        {
            SQL.X(BdItem.Regular, "delete m_ofertaprofessor where pk_ofertaprofessor={0}".FormatWith(pkOfertaProfessor));
        }

        private void GravaAlcanceDaOferta(int pkOfertaProfessor, DateTime inicio, DateTime fim)
        {
            // The placeholders are out of order: {2} is the row key and {3} is the modifier name.
            SQL.X(BdItem.Regular, "update m_ofertaprofessor set inicio='{0}', fim='{1}', modifiedon=getdate(), modifiedby='{3}' where pk_ofertaprofessor={2}"
                                  .FormatWith(inicio.ToSqlDate(), fim.ToSqlDate(), pkOfertaProfessor, MODIFIED_BY));
        }

        private void GravaAlteracaoDePKsNasTabelasNecessarias(int pkOfertaProfessorEliminado, int pkOfertaProfessor)
        {
            GravaAlteracaoDePKsNaTabela("P_GrupoAulasConjuntas", pkOfertaProfessorEliminado, pkOfertaProfessor);
            GravaAlteracaoDePKsNaTabela("P_ProfessorTeste", pkOfertaProfessorEliminado, pkOfertaProfessor);            
        }

        /// <summary>
        /// The table name is inserted into the statement, and every row holding pkDe in
        /// fk_ofertaprofessor is repointed to pkPara.
        /// </summary>
        private void GravaAlteracaoDePKsNaTabela(string tabela, int pkDe, int pkPara)
        {
            SQL.X(BdItem.Regular, "update {0} set fk_ofertaprofessor={1}, modifiedon=getdate(), modifiedby='{3}' where fk_ofertaprofessor={2}"
                                  .FormatWith(tabela, pkPara, pkDe, MODIFIED_BY));
        }
        #endregion
    }
}
