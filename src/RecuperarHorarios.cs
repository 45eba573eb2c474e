/*
 * Copies each row of a DataTable into h_horario in the Ident database, with one insert per row,
 * and skips any row for which an equal row already exists. GravaHorario builds the column and
 * literal lists for a row. ConstroiFiltro turns those lists into an equality filter, and
 * VerificaSeExisteEvento runs that filter as a select before the insert is sent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MilaLia.Core;
using MilaLia.Core.Extensions;
using MilaLia.Core.Extensions.Data;


namespace MilaLia.Auxilio
{
	public class RecuperarHorarios
	{
		/// <summary>
		/// Registers cnnIdent on the shared SQL helper under BdItem.Ident, which every query below
		/// uses.
		/// </summary>
		public RecuperarHorarios(string cnnIdent)
		{
			SQL.SetConnectionString(Core.Shared.BdItem.Ident, cnnIdent);
		}


		public void GravaHorario(DataTable dt)
		{
			foreach (DataRow d in dt.Rows)
			{
				string comando = "insert into h_horario ({0}) values ({1})";
				var colunas = new List<string>();
				var valores = new List<string>();
				foreach (DataColumn c in dt.Columns)
				{
					// Columns whose name starts with pk, in any case, are left out, so the source
					// key is not copied.
					if (c.ColumnName.ToLower().StartsWith("pk"))
						continue;

					if (c.DataType == typeof(string))
					{
						// Single quotes are doubled, so O'Neil becomes 'O''Neil', and a missing
						// value becomes ''.
						valores.Add("'{0}'".FormatWith((d.Try(c.ColumnName) ?? "").Replace("'", "''")));
					}
					else if (c.DataType == typeof(int))
					{
						valores.Add("{0}".FormatWith(d.Try(c.ColumnName, 0)));
					}
					else if (c.DataType == typeof(DateTime))
					{
						// A missing date falls back to 1900-01-01 before ToSqlDate formats it.
						valores.Add("'{0}'".FormatWith(d.Try(c.ColumnName, new DateTime(1900, 1, 1)).ToSqlDate()));
					}
					else
						continue;

					// Only string, int and DateTime columns reach this line, so colunas[i] always
					// pairs with valores[i].
					colunas.Add(c.ColumnName);
				}

				if (colunas.Count() > 0 && valores.Count() > 0)
				{
					// The row is inserted only when no row matches the filter.
					if (!VerificaSeExisteEvento(ConstroiFiltro(colunas, valores)))
					{
						SQL.X(Core.Shared.BdItem.Ident, comando.FormatWith(string.Join(", ", colunas), string.Join(", ", valores)));
					}
				}
			}
		}


		private string ConstroiFiltro(List<string> colunas, List<string> valores)
		{
			// An empty filter makes VerificaSeExisteEvento report no match, so the insert goes
			// ahead.
			if (colunas.Count() != valores.Count())
				return "";


			var condicoes = new List<string>();

			for (int i = 0; i < colunas.Count(); i++)
			{
				// Audit columns are not compared, so a row that differs only in createdon still
				// counts as existing.
				if (!new string[] { "createdby", "createdon", "modifiedby", "modifiedon" }.Contains(colunas[i].ToLower()))
				{
					condicoes.Add("{0} = {1}".FormatWith(colunas[i], valores[i]));
				}
			}

			return string.Join(" AND ", condicoes);
		}


		private bool VerificaSeExisteEvento(string filter)
		{
			// This is also reached when every column was an audit column.
			if (filter == "")
				return false;

			using (var dt = SQL.Q(Core.Shared.BdItem.Ident, "select * from h_horario where {0}".FormatWith(filter)))
			{
				return dt.Rows.Count > 0;
			}
		}
	}
}
