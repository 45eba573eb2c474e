/*
 * Reads the exit permissions of the enrolments in a school year, meaning the autorizasair flags
 * and the Extra text, and copies the previous year's flags onto the same student's enrolments this
 * year. ListarTabelaAutorizacoes queries m_matricula joined to m_turma, and ListarAutorizacoesDe
 * maps each row to a Saida. GravarAutorizacoesCopiandoAsDoAnoPassado pairs the two years by
 * PK_Aluno and sends one update per matched enrolment, stamping modifiedby with the user given to
 * the constructor.
 */
using System.Collections.Generic;
using System.Data;
using MilaLia.Core;
using MilaLia.Core.Extensions;
using MilaLia.Core.Extensions.Data;

namespace MilaLia.Auxilio.RestaurarPermissoesDeSaidaDoAluno
{
	public class API
	{
		/// <summary>
		/// User name written to modifiedby; a null value is written as ''.
		/// </summary>
		string _user;


		/// <summary>
		/// Exit flags of one enrolment; PK_Aluno is read from fk_aluno.
		/// </summary>
		public class Saida
		{
			public int PK_Matricula { get; set; }
			public int PK_Aluno { get; set; }
			public bool AutorizaSairLivre { get; set; }
			public bool AutorizaSairAlmoco { get; set; }
			public bool AutorizaSairTempo { get; set; }
			public bool AutorizaSairAcompanhado { get; set; }
			public bool AutorizaSairFuros { get; set; }
			public bool AutorizaSairIntervalos { get; set; }
			public string Extra { get; set; }
		}


		public API(string cnnRegular, string user = "")
		{
			SQL.SetConnectionString(Core.Shared.BdItem.Regular, cnnRegular);
			_user = user;
		}

		
		public List<Saida> ListarAutorizacoesDe(int anolectivo)
		{
			var result = new List<Saida>();

			using (var dt = ListarTabelaAutorizacoes(anolectivo))
			{
				foreach (DataRow d in dt.Rows)
				{
					// Missing columns fall back to 0, false or "".
					result.Add(new Saida()
					{
						PK_Matricula = d.Try("pk_matricula", 0),
						PK_Aluno = d.Try("fk_aluno", 0),
						AutorizaSairAlmoco = d.Try("autorizasairalmoco", false),
						AutorizaSairLivre = d.Try("autorizasairlivre", false),
						AutorizaSairTempo = d.Try("autorizasairtempo", false),
						AutorizaSairAcompanhado = d.Try("autorizasairacompanhado", false),
						AutorizaSairFuros = d.Try("autorizasairfuros", false),
						AutorizaSairIntervalos = d.Try("autorizasairintervalos", false),
						Extra = d.Try("Extra", "")
					});
				}
			}
			return result;
		}


		public DataTable ListarTabelaAutorizacoes(int anolectivo)
		{
			// Only enrolments whose fk_situacaodamatricula is 1 or 6 are returned.
			using (var dt = SQL.Q(Core.Shared.BdItem.Regular, ("select pk_matricula, fk_aluno, autorizasairlivre, autorizasairalmoco, autorizasairtempo, autorizasairacompanhado, autorizasairfuros, " +
				"autorizasairintervalos, extra from m_matricula join m_turma on fk_turma = pk_turma where anolectivo = {0}" +
				" and fk_situacaodamatricula in (1, 6)").FormatWith(anolectivo)))
			{
				return dt;
			}
		}


		public void GravarAutorizacoesCopiandoAsDoAnoPassado(int anolectivo)
		{
			// The previous year is taken as anolectivo - 1.
			var doAnoPassado = ListarAutorizacoesDe(anolectivo - 1);
			var desteAno = ListarAutorizacoesDe(anolectivo);
			foreach (var v in desteAno)
			{
				// Find takes the first enrolment of the student in the previous year. A student
				// with no enrolment that year keeps this year's values.
				var av = doAnoPassado.Find(x => x.PK_Aluno == v.PK_Aluno);
				if (av != null)
				{
					// The flags go in as 1 or 0 through EscapeBoolToSQL, and quotes in the user
					// name are doubled.
					string cmd = ("update m_matricula set autorizasairlivre = {0}, autorizasairalmoco = {1}, autorizasairtempo = {2}, autorizasairacompanhado = {3}, " +
						"autorizasairfuros = {4}, autorizasairintervalos = {5}, modifiedby = '{6}', modifiedon = getdate()")
						.FormatWith(EscapeBoolToSQL(av.AutorizaSairLivre), EscapeBoolToSQL(av.AutorizaSairAlmoco),
						EscapeBoolToSQL(av.AutorizaSairTempo), EscapeBoolToSQL(av.AutorizaSairAcompanhado),
						EscapeBoolToSQL(av.AutorizaSairFuros), EscapeBoolToSQL(av.AutorizaSairIntervalos), (_user ?? "").Replace("'", "''"));

					if (av.AutorizaSairAlmoco) // Se o aluno estava autorizado a sair para almoçar recupera a hora da disciplina de saida.
					{
						string saidaAlmocoCampo = "SaidaParaAlmoco";
						// Only the SaidaParaAlmoco key is copied into this year's Extra; its other
						// keys are kept. If this year's Extra does not deserialize, an empty
						// dictionary is used instead.
						var avExtra = av.Extra.Deserialize<Dictionary<string, string>>();
						if (avExtra != null && avExtra.ContainsKey(saidaAlmocoCampo))
						{
							var apExtra = v.Extra.Deserialize<Dictionary<string, string>>() ?? new Dictionary<string, string>();
							apExtra[saidaAlmocoCampo] = avExtra[saidaAlmocoCampo];
							cmd = "{0}, extra = '{1}'".FormatWith(cmd, apExtra.Serialize().Replace("'", "''"));
						}
					}
					// The where clause is appended last, so the optional extra assignment stays
					// inside the same SET list.
					cmd = "{0} where pk_matricula = {1}".FormatWith(cmd, v.PK_Matricula);

					SQL.X(Core.Shared.BdItem.Regular, cmd);
				}
			}
		}

		/// <summary>
		/// Maps a flag to the 1 or 0 literal placed in the update text.
		/// </summary>
		private int EscapeBoolToSQL(bool value)
		{
			if (value) return 1;
			else return 0;
		}
	}
}
