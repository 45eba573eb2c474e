/*
 * Merges duplicated rows of V_LinhaMatriculaModuloVocacional, meaning rows that share the
 * FK_LinhaMatricula and FK_MatrizModuloVocacional pair. The grouping columns come from the
 * properties of ChaveComposta, so adding a property adds a grouping column. CorrigeCasos keeps the
 * earliest-created row of each pair, fills its empty columns from the later rows, writes it back
 * and deletes the rest. An optional callback set through SetLogAddress receives each group before
 * it is changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MilaLia.Core.Extensions;
using System.Data;
using MilaLia.Core;
using MilaLia.Core.Shared;
using ServiceStack;
using ServiceStack.Text;
using System.Reflection;
using MilaLia.Core.Extensions.Data;

namespace MilaLia.Auxilio
{
    public class MatriculaModuloVocacionalRepetida
    {
        #region Compositores
        private class ChaveComposta
        {
            public int FK_LinhaMatricula { get; set; }

            public int FK_MatrizModuloVocacional { get; set; }
        }
        #endregion

        #region Variáveis
        /// <summary>
        /// Optional; while it is null, groups are processed without logging.
        /// </summary>
        private Action<string, string, DataTable> logAddress;
        #endregion

        #region Construtor
        public MatriculaModuloVocacionalRepetida(string cnnRegular)
        {
            SQL.SetConnectionString(BdItem.Regular, cnnRegular);
        }
        #endregion

        #region Métodos
        public bool VerificaSeExistemCasos()
        {
            return ListarRegistosQueRepetem().Count > 0;
        }

        public void CorrigeCasos()
        {
            // The first entry is the row key. It is left out of merging and updating, and it is
            // used to pick the row to update and the rows to delete.
            IEnumerable<string> toIgnore = ListarColunasAIgnorar();

            foreach (ChaveComposta linha in ListarRegistosQueRepetem())
            {
                using (DataTable dt = SQL.Q(BdItem.Regular, "SELECT * FROM V_LinhaMatriculaModuloVocacional WHERE FK_LinhaMatricula = {0} AND FK_MatrizModuloVocacional = {1} ORDER BY CreatedOn"
                                                          .FormatWith(linha.FK_LinhaMatricula, linha.FK_MatrizModuloVocacional)))
                {
                    if (dt.Rows.Count == 0)
                        continue;

                    if (logAddress != null)
                        logAddress("0CE18535-D304-4375-95D3-9DCAFB626FA9", linha.ToJson(), dt);

                    // Rows arrive ordered by CreatedOn, so the kept row is the earliest created.
                    DataRow primeiroRegisto = dt.Rows[0];
                    List<int> keysForDelete = new List<int>();

                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        DataRow dup = dt.Rows[i];

                        foreach (string column in dt.ColumnNames())
                        {
                            object current = dup[column];

                            // For each later row, only columns that are empty in the kept row get
                            // filled, and the earliest duplicate holding a value wins. If the kept
                            // row has column C null and the next rows have 'x' then 'y', C becomes
                            // 'x'.
                            if (toIgnore.First() == column)
                                keysForDelete.Add((int) current);
                            else
                               if (!toIgnore.Contains(column))
                                   if (dup != null)
                                       if(primeiroRegisto[column] == null || primeiroRegisto[column] == DBNull.Value)
                                            primeiroRegisto[column] = current;
                        }
                    }

                    List<string> dupValues = new List<string>();

                    foreach (string column in dt.ColumnNames().Where(x => !toIgnore.Contains(x)))
                    {
                        object current = primeiroRegisto[column];

                        // Only string, int and DateTime values are written, with quotes in strings
                        // doubled. DBNull and values of any other type leave the column unchanged.
                        if (current != null)
                        {
                            if (current is string)
                                dupValues.Add("{0} = '{1}'".FormatWith(column, ((string)current).Replace("'", "''")));
                            else if (current is int)
                                dupValues.Add("{0} = {1}".FormatWith(column, current));
                            else if (current is DateTime)
                                dupValues.Add("{0} = '{1}'".FormatWith(column, ((DateTime)current).ToSqlDate()));
                        }
                    }

                    // The pair's key columns are included in the SET with their own values, and
                    // the update targets the kept row by its primary key.
                    SQL.X(BdItem.Regular, "UPDATE V_LinhaMatriculaModuloVocacional SET {0} WHERE {1} = {2}"
                                          .FormatWith(string.Join(", ", dupValues), 
                                                      toIgnore.First(), primeiroRegisto[toIgnore.First()]));

                    if (keysForDelete.Count == 0)
                        continue;

                    // Removes every later row of the group in one statement, using keys cast to
                    // int.
                    SQL.X(BdItem.Regular, "DELETE V_LinhaMatriculaModuloVocacional WHERE {0} IN ({1})"
                                          .FormatWith(toIgnore.First(), string.Join(", ", keysForDelete)));
                }
            }
        }

        public virtual void SetLogAddress(Action<string, string, DataTable> action)
        {
            logAddress = action;
        }
        #endregion

        #region Métodos Privados
        private List<ChaveComposta> ListarRegistosQueRepetem()
        {
            List<ChaveComposta> lst = new List<ChaveComposta>();

            using (DataTable dt = SQL.Q(BdItem.Regular, "SELECT {0} FROM V_LinhaMatriculaModuloVocacional GROUP BY {0} HAVING COUNT(*) > 1"
                                                      .FormatWith(string.Join(", ", ListarColunasChaveComposta()))))
                foreach (DataRow r in dt.Rows)
                    lst.Add(new ChaveComposta()
                    {
                        FK_LinhaMatricula = r.Try("FK_LinhaMatricula", 0),
                        FK_MatrizModuloVocacional = r.Try("FK_MatrizModuloVocacional", 0)
                    });
            return lst;
        }

        private IEnumerable<string> ListarColunasChaveComposta()
        {
            // Property names must match the view's column names exactly, because they serve as
            // both the SELECT and the GROUP BY lists and as the names read back.
            return typeof(ChaveComposta).GetProperties().Select(x => x.Name);
        }

        private IEnumerable<string> ListarColunasAIgnorar()
        {
            return new string[] { "PK_LinhaMatriculaModuloVocacional", "CreatedOn", "CreatedBy", "ModifiedOn", "ModifiedBy" };
        }
        #endregion
    }
}
