/*
 * Makes transitaano the same on every m_linhamatricula line of each enrolment in a school year. An
 * enrolment passes if any of its lines has transitaano true, with null read as 0.
 * ListarMatriculasETransicao works out that value per enrolment, and GravarCorreccao writes it
 * back through GravarTransicao.
 */
using System.Collections.Generic;
using System.Data;
using MilaLia.Core;
using MilaLia.Core.Extensions;
using MilaLia.Core.Extensions.Data;


namespace MilaLia.Auxilio.UniformizarTransitaAnoLinhaMatricula
{
	public class API
	{
		public API(string cnnRegular)
		{
			SQL.SetConnectionString(Core.Shared.BdItem.Regular, cnnRegular);
		}


		public void GravarCorreccao(int anolectivo)
		{
			var result = ListarMatriculasETransicao(anolectivo);
			foreach (var it in result)
			{
				GravarTransicao(it.Key, it.Value);
			}
		}

		public Dictionary<int, bool> ListarMatriculasETransicao(int anolectivo)
		{
			var result = new Dictionary<int, bool>();
			using (var dt = SQL.Q(Core.Shared.BdItem.Regular,
				("select distinct pk_matricula, isnull(transitaano, 0) transita from m_matricula join m_linhamatricula on pk_matricula=fk_matricula " +
				"join m_turma on fk_turma=pk_turma where anolectivo = {0}").FormatWith(anolectivo)))
			{
				foreach (DataRow d in dt.Rows)
				{
					var pk = d.Try("pk_matricula", 0);
					// Searches the rows already loaded; an enrolment whose lines hold 1 and 0 gets
					// true.
					result[pk] = dt.Select("pk_matricula={0} and transita=true".FormatWith(pk)).Length > 0;
				}
			}
			return result;
		}


		public void GravarTransicao(int pkmatricula, bool transita)
		{
			// Overwrites every line of the enrolment; modifiedby is left unchanged.
			SQL.X(Core.Shared.BdItem.Regular, "update m_linhamatricula set transitaano={0}, modifiedon=getdate() where fk_matricula={1}"
				.FormatWith(transita ? 1 : 0, pkmatricula));
		}
	}
}
