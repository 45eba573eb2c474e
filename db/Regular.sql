-- Schema of the Regular (school) database: the tables and columns that MilaLia.Auxilio's jobs
-- name.
create table M_Turma (PK_Turma int primary key, AnoLectivo int, FK_Ano int, Designacao nvarchar(max), FK_Escola int,
    FK_ProfessorDirectorTurma int);
create table M_Matricula (PK_Matricula int primary key, FK_Aluno int, FK_Turma int, FK_EncarregadoEducacao int,
    FK_SituacaoDaMatricula int, DataSituacaoDaMatricula datetime, FK_AnoNaTurma int, FK_Nivel int, DataMatricula datetime,
    EscalaoAse nvarchar(max), AlunoPIEF bit, AutorizaSairLivre bit, AutorizaSairAlmoco bit, AutorizaSairTempo bit,
    AutorizaSairAcompanhado bit, AutorizaSairFuros bit, AutorizaSairIntervalos bit, Extra nvarchar(max), ModifiedOn datetime,
    ModifiedBy nvarchar(max));
create table M_LinhaMatricula (PK_LinhaMatricula int primary key, FK_Matricula int, FK_OfertaTurno int, TransitaAno bit,
    FK_SituacaoMatricula int, DataSituacao datetime, ModifiedOn datetime);
create table M_OfertaCurricular (PK_OfertaCurricular int primary key, FK_Turma int, FK_MatrizCurricular int, ModifiedOn datetime,
    ModifiedBy nvarchar(max));
create table M_OfertaTurno (PK_OfertaTurno int primary key, FK_OfertaCurricular int, Numero int);
create table M_OfertaProfessor (PK_OfertaProfessor int primary key, FK_OfertaTurno int, FK_Professor int, Inicio datetime,
    Fim datetime, Activo bit, ModifiedOn datetime, ModifiedBy nvarchar(max));
create table C_Curso (PK_Curso int primary key, Codigo_Interno int);
create table C_MatrizCurricular (PK_MatrizCurricular int primary key, FK_Curso int, FK_Disciplina int, CargaHorariaSemanal float,
    FK_GrupoOpcaoDisciplinar int);
create table C_Disciplina (PK_Disciplina int identity(1,1) primary key, NomeExtenso nvarchar(max), NomeReduzido nvarchar(max),
    Sigla nvarchar(max), CreatedOn datetime, CreatedBy nvarchar(max), ModifiedOn datetime, ModifiedBy nvarchar(max));
create table D_TempoLectivoTurma (PK_TempoLectivoTurma int primary key, FK_Turma int, Tempo int, ModifiedOn datetime);
create table P_ProfessorActividadesNaoLectivas (PK_ProfessorActividadeNaoLectiva int primary key, AnoLectivo int, FK_Turma int,
    FK_Professor int, FK_ActividadeNaoLectiva int, DTDiaSemanaAtende int, HoraInicioDTAtende nvarchar(max),
    HoraTermoDTAtende nvarchar(max), ModifiedOn datetime, ModifiedBy nvarchar(max));
create table V_LinhaMatriculaModuloVocacional (PK_LinhaMatriculaModuloVocacional int primary key, FK_LinhaMatricula int,
    FK_MatrizModuloVocacional int, CreatedOn datetime, CreatedBy nvarchar(max), ModifiedOn datetime, ModifiedBy nvarchar(max));
create table D_Log (Tipo nvarchar(max), Descricao nvarchar(max), CreatedOn datetime, CreatedBy nvarchar(max));
create table P_GrupoAulasConjuntas (FK_OfertaProfessor int, ModifiedOn datetime, ModifiedBy nvarchar(max));
create table P_ProfessorTeste (FK_OfertaProfessor int, FK_Disciplina int, ModifiedOn datetime, ModifiedBy nvarchar(max));

-- Tables holding a subject, moved by CorrigirDisciplinas (C_MatrizCurricular and P_ProfessorTeste
-- above too).
create table A_CategoriasDificuldades (FK_Disciplina int);
create table A_DisciplinasSalaDeEstudo (FK_Disciplina int);
create table A_FichaApoio (FK_Disciplina int);
create table A_LinhaHabilitacaoDisciplina (FK_Disciplina int);
create table A_PropostaDeApoio (FK_Disciplina int);
create table A_SumarioApoioIndividual (FK_Disciplina int);
create table A_SumarioFaltaApoioIndividual (FK_Disciplina int);
create table B_RestricoesDisciplinasReunioes (FK_Disciplina int);
create table B_RestricoesDisciplinasReunioesProfissional (FK_Disciplina int);
create table C_DisciplinaENES (FK_Disciplina int);
create table C_DisciplinasOfertaEscola (FK_Disciplina int);
create table C_DisciplinasSecundarioOfertaEscola (FK_Disciplina int);
create table C_ParametroAvaliacao (FK_Disciplina int);
create table C_ParametroSecundario (FK_Disciplina int);
create table CA_Dominios (FK_Disciplina int);
create table CA_Metas (FK_Disciplina int);
create table CA_MetasPercentagens (FK_Disciplina int);
create table CA_ProfessorSumarioDiario (FK_Disciplina int);
create table CA_RelacionamentosResultados (Fk_Disciplinas int);
create table CA_ResultadosEsperados (FK_Disciplina int);
create table CA_SintesesDisciplinaFinal (FK_Disciplina int);
create table CA_SintesesDisciplinaIntercalares (FK_Disciplina int);
create table D_DisciplinaTurmaMISIAlunos (FK_DisciplinaTurmaMISI int);
create table D_RegistoExames (FK_Disciplina int);
create table M_AdicaoCurriculoAluno (FK_Disciplina int);
create table M_AlunoEmApoio (FK_Disciplina int);
create table M_MatriculaComportamentoAluno (FK_Disciplina int);
create table M_MatriculaFaltaAulasApoio (FK_Disciplina int);
create table M_MatriculaRegistoAvaliacao (FK_Disciplina int);
create table M_PreMatriculasDisciplinas10ano (FK_Disciplina int);
create table M_PreMatriculasDisciplinas12ano (FK_Disciplina int);
create table M_SumarioFaltaApoio (FK_Disciplina int);
create table P_PrevistasDadasDisciplina (FK_Disciplina int);
create table P_ProfessorAgenda (FK_Disciplina int);
create table P_ProfessorAulasConjuntas (FK_Disciplina int);
create table P_ProfessorCargaHoraria (FK_Disciplina int);
create table P_ProfessorSinteses (FK_Disciplina int);
create table P_ProfessorSumario (FK_Disciplina int, FK_DisciplinaQueFoiSubstituida int);
create table P_SumarioApagado (FK_Disciplina int, FK_DisciplinaQueFoiSubstituida int);
create table P_SumarioApoio (FK_Disciplina int);
create table P_SumariosNaoIntegrados (FK_DisciplinaDoSumario int, FK_DisciplinaSubstituida int);
