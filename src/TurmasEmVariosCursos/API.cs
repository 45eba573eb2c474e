/*
 * Builds a report of the classes in a school year whose curricular offers span more than one
 * course. For each such class it lists every subject offer with every enrolled student and that
 * student's status in the offer; it can also remove from a class the offers of every course but
 * one. The Regular database holds classes, enrolments and offers, Ident holds names, and MISI is
 * reached by its database name inside Regular queries. ListarSituacaoInicial drives the report:
 * ListarTurmasComVariosCursos picks the classes, then for each class ListarOfertaCurricularDaTurma
 * and ListarAlunosDaTurma feed one LinhaRelatorio per offer and student pair.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MilaLia.Core;
using MilaLia.Core.Extensions;
using MilaLia.Core.Extensions.Data;


namespace MilaLia.Auxilio.TurmasEmVariosCursos
{
	public class API
	{
		/// <summary>
		/// Default value of user in GravarExclusaoDeDisciplinasDoutrosCursos, written to modifiedby
		/// when no user is passed.
		/// </summary>
		const string KEY = "681ADEF5-D13A-4E07-9761-20A438C93678";

		public API(string cnnIdent, string cnnRegular, string cnnMISI)
		{
			SQL.SetConnectionString(Core.Shared.BdItem.Ident, cnnIdent);
			SQL.SetConnectionString(Core.Shared.BdItem.Regular, cnnRegular);
			SQL.SetConnectionString(Core.Shared.BdItem.MISI, cnnMISI);
		}


		public List<LinhaRelatorio> ListarSituacaoInicial(int anoLectivo)
		{
			var result = new List<LinhaRelatorio>();

			foreach (var turma in ListarTurmasComVariosCursos(anoLectivo))
			{
				var ofertas = ListarOfertaCurricularDaTurma(turma.Key);
				foreach (var disciplina in ofertas)
				{
					// The students are queried again for each offer, so each LinhaRelatorio gets
					// its own Aluno objects. Without that, the status set below would overwrite
					// the status of earlier offers on shared objects.
					foreach (var matricula in ListarAlunosDaTurma(turma.Key))
					{
						// An enrolment with no line for this offer gets an empty status and a null
						// date.
						var situacao = ListarSituacaoDaDisciplina(matricula.PK_Matricula, disciplina.PK_OfertaTurno);
						matricula.SituacaoDisciplina = situacao.Item1;
						matricula.DataSituacaoDisciplina = situacao.Item2;
						result.Add(new LinhaRelatorio()
						{
							Matricula = matricula,
							Oferta = disciplina,
							Turma = turma.Value
						});
					}
				}
			}

			return result;
		}


		public Dictionary<int, string> ListarTurmasComVariosCursos(int anoLectivo)
		{
			var result = new Dictionary<int, string>();

			// A class is kept only when its offers reference more than one distinct fk_curso. Each
			// class is checked with its own query.
			var tmCursoMaiorQueUm = ListarTurmas(anoLectivo).Where(x => ListarSeTurmaTemVariosCursos(x));
			// Returning early avoids building an empty "()" IN list.
			if (tmCursoMaiorQueUm.Count() == 0)
				return result;

			var anos = ListarAnosEscolares();
			var escolas = ListarEscolas();

			// For example, classes 4 and 9 give "(4, 9)".
			var tmLst = "(" + string.Join(", ", tmCursoMaiorQueUm) + ")";
			using (var dt = SQL.Q(Core.Shared.BdItem.Regular, "select * from m_turma where pk_turma in " + tmLst))
			{
				foreach (DataRow d in dt.Rows)
				{
					var ano = d.Try("fk_ano", 0);
					var desig = d.Try("designacao");
					var escola = d.Try("fk_escola", 0);
					// The label is year, designation and school, for example year 7, designation A
					// and school Sede give "7 A (Sede)". A year or school id missing from the
					// lookups makes the indexer throw.
					result[d.Try("pk_turma", 0)] = "{0} {1} ({2})".FormatWith(anos[ano], desig, escolas[escola]);
				}
			}
			return result;
		}


		private IEnumerable<int> ListarTurmas(int anoLectivo)
		{
			// Classes with fk_ano 14, 15 or 16 are excluded.
			using (var dt = SQL.Q(Core.Shared.BdItem.Regular, "select pk_turma from m_turma where anolectivo={0} and fk_ano not in (14,15,16) order by fk_ano, designacao".FormatWith(anoLectivo)))
			{
				return dt.Distinct("pk_turma");
			}
		}


		private IEnumerable<int> ListarIDsCursosDaTurma(int pkTurma)
		{
			// Courses are found through the curricular matrix of each offer in the class.
			using (var dt = SQL.Q(Core.Shared.BdItem.Regular, "select distinct fk_curso from c_matrizcurricular join m_ofertacurricular on pk_matrizcurricular=fk_matrizcurricular where fk_turma={0}".FormatWith(pkTurma)))
			{
				return dt.Distinct("fk_curso");
			}
		}


		private bool ListarSeTurmaTemVariosCursos(int pkTurma)
		{
			return ListarIDsCursosDaTurma(pkTurma).Count() > 1;
		}


		private IDictionary<int, string> ListarAnosEscolares()
		{
			using (var dt = SQL.Q(Core.Shared.BdItem.Ident, "select * from d_nomeanoescolar"))
			{
				return dt.ToDictionary("pk_nomeanoescolar", "NomeAbreviadoParaTurma");
			}
		}


		private IDictionary<int, string> ListarEscolas()
		{
			using (var dt = SQL.Q(Core.Shared.BdItem.Ident, "select * from d_escolasagrupamento"))
			{
				return dt.ToDictionary("pk_escolaagrupamento", "nomeescola");
			}
		}


		/// <summary>
		/// One Aluno per m_matricula row of the class, with no filter on enrolment state; the name
		/// and process number come from Ident, one query per student.
		/// </summary>
		private List<Aluno> ListarAlunosDaTurma(int pkTurma)
		{
			var result = new List<Aluno>();
			using (var dt = SQL.Q(Core.Shared.BdItem.Regular, "select * from m_matricula where fk_turma={0}".FormatWith(pkTurma)))
			{
				foreach (DataRow d in dt.Rows)
				{
					var pkIdent = d.Try("fk_aluno", 0);
					var al = ListarAluno(pkIdent);
					result.Add(new Aluno()
					{
						NomeAluno = al.Item2,
						PK_Aluno = pkIdent,
						PK_Matricula = d.Try("pk_matricula", 0),
						Processo = al.Item1
					});
				}
			}
			return result;
		}


		private Tuple<int, string> ListarAluno(int pkAluno)
		{
			using (var dt = SQL.Q(Core.Shared.BdItem.Ident, "select nome, numeroprocesso from i_identaluno where pk_identaluno={0}".FormatWith(pkAluno)))
			{
				// A student missing from i_identaluno gets process 0 and an empty name.
				if (dt.Rows.Count == 0)
					return Tuple.Create(0, "");
				else
					return Tuple.Create(dt.Rows[0].Try("numeroprocesso", 0), dt.Rows[0].Try("nome"));
			}
		}


		private List<Disciplina> ListarOfertaCurricularDaTurma(int pkTurma)
		{
			var result = new List<Disciplina>();

			// The MISI database name is spliced in as a {0}.dbo prefix in the query.
			var bdMISI = SQL.GetBdName(Core.Shared.BdItem.MISI);
			using (var dt = SQL.Q(Core.Shared.BdItem.Regular,
				("select distinct pk_disciplina, nomeextenso, cargahorariasemanal, numero, abreviatura, pk_ofertaturno, fk_grupoopcaodisciplinar " +
				"from c_disciplina join c_matrizcurricular on pk_disciplina=fk_disciplina " +
					"join m_ofertacurricular on pk_matrizcurricular=fk_matrizcurricular join m_ofertaturno on pk_ofertacurricular=fk_ofertacurricular " +
					"left join {0}.dbo.grupoopcaodisciplinar on fk_grupoopcaodisciplinar=pk_grupoopcaodisciplinar " +
				"where fk_turma ={1}").FormatWith(bdMISI, pkTurma)))
			{
				foreach (DataRow d in dt.Rows)
				{
					var nomeD = d.Try("nomeextenso");
					// Subjects in an option group get the abreviatura column appended, for example
					// "Name (ABR)".
					if (d.Try("fk_grupoopcaodisciplinar", 0) > 0)
					{
						nomeD += " (" + d.Try("abreviatura") + ")";
					}

					var professores = ListarProfessoresDaDisciplina(d.Try("pk_ofertaturno", 0));
					// An offer with no teacher gives one Disciplina with PK_Professor 0. Otherwise
					// there is one Disciplina per teacher, so an offer with two teachers appears
					// twice and its students are repeated in the report.
					if (professores.Count() == 0)
					{
						result.Add(new Disciplina()
						{
							CargaHoraria = d.Try("cargahorariasemanal", 0.0),
							NomeDisciplina = nomeD,
							NomeProfessor = "",
							PK_Disciplina = d.Try("pk_disciplina", 0),
							PK_Professor = 0,
							Turno = d.Try("numero", 0),
							PK_OfertaTurno = d.Try("pk_ofertaturno", 0)
						});
					}
					else
					{
						foreach (var p in professores)
						{
							result.Add(new Disciplina()
							{
								CargaHoraria = d.Try("cargahorariasemanal", 0.0),
								NomeDisciplina = nomeD,
								NomeProfessor = p.Value,
								PK_Disciplina = d.Try("pk_disciplina", 0),
								PK_Professor = p.Key,
								Turno = d.Try("numero", 0),
								PK_OfertaTurno = d.Try("pk_ofertaturno", 0)
							});
						}
					}
				}
			}
			return result;
		}


		private Dictionary<int, string> ListarProfessoresDaDisciplina(int pkOfertaTurno)
		{
			var result = new Dictionary<int, string>();

			using (var dt = SQL.Q(Core.Shared.BdItem.Regular, "select fk_professor from m_ofertaprofessor where fk_ofertaturno=" + pkOfertaTurno))
			{
				foreach (DataRow d in dt.Rows)
				{
					var pk = d.Try("fk_professor", 0);
					// A repeated fk_professor collapses into one key.
					result[pk] = ListarNomeProfessor(pk);
				}
				return result;
			}
		}


		private string ListarNomeProfessor(int pkProfessor)
		{
			using (var dt = SQL.Q(Core.Shared.BdItem.Ident, "select nome from d_professor where pk_professor=" + pkProfessor))
			{
				return dt.FirstCell("");
			}
		}


		private Tuple<string, DateTime?> ListarSituacaoDaDisciplina(int pkMatricula, int pkOfertaTurno)
		{
			var bdMISI = SQL.GetBdName(Core.Shared.BdItem.MISI);
			using (var dt = SQL.Q(Core.Shared.BdItem.Regular,
				("select abreviatura, datasituacao from m_linhamatricula join {0}.dbo.situacaomatricula on fk_situacaomatricula=pk_situacaomatricula " +
				"where fk_matricula={1} and fk_ofertaturno={2}").FormatWith(bdMISI, pkMatricula, pkOfertaTurno)))
			{
				// If several lines match, only the first is used.
				if (dt.Rows.Count == 0)
					return Tuple.Create("", default(DateTime?));
				else
					return Tuple.Create(dt.Rows[0].Try("abreviatura"), dt.Rows[0].Try("datasituacao", default(DateTime?)));
			}
		}


		/// <summary>
		/// Offers are not deleted: FK_MatrizCurricular is negated, so 37 becomes -37, and the offer
		/// no longer joins to that matrix row. This applies to every offer of the class whose
		/// course differs from pkCurso.
		/// </summary>
		public void GravarExclusaoDeDisciplinasDoutrosCursos(int pkTurma, int pkCurso, string user = KEY)
		{
			SQL.X(Core.Shared.BdItem.Regular, ("update M_OfertaCurricular set FK_MatrizCurricular = -FK_MatrizCurricular, " +
				"modifiedon=getdate(), modifiedby='{0}' from M_OfertaCurricular join C_MatrizCurricular on FK_MatrizCurricular=PK_MatrizCurricular " +
				"where FK_Turma = {1} and FK_Curso <> {2}").FormatWith((user ?? "").Replace("'", "''"), pkTurma, pkCurso));
		}
	}


	/// <summary>
	/// One report row: a class label, an offer and a student with that student's status in the
	/// offer.
	/// </summary>
	public class LinhaRelatorio
	{
		public string Turma { get; set; }
		public Aluno Matricula { get; set; }
		public Disciplina Oferta { get; set; }
	}

	/// <summary>
	/// SituacaoDisciplina and DataSituacaoDisciplina belong to one offer only and are empty or null
	/// when the student has no line for it.
	/// </summary>
	public class Aluno
	{
		public int PK_Matricula { get; set; }
		public int PK_Aluno { get; set; }
		public string NomeAluno { get; set; }
		public int Processo { get; set; }
		public string SituacaoDisciplina { get; set; }
		public DateTime? DataSituacaoDisciplina { get; set; }
	}

	/// <summary>
	/// One offer turn paired with one teacher; PK_Professor is 0 when the offer has no teacher.
	/// </summary>
	public class Disciplina
	{
		public int PK_Disciplina { get; set; }
		public string NomeDisciplina { get; set; }
		public double CargaHoraria { get; set; }
		public int PK_OfertaTurno { get; set; }
		public int Turno { get; set; }
		public int PK_Professor { get; set; }
		public string NomeProfessor { get; set; }
	}
}
