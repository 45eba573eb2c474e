-- Schema of the Ident (identification) database: the tables and columns that MilaLia.Auxilio's
-- jobs name.
create table I_IdentAluno (PK_IdentAluno int identity(1,1) primary key, NumeroProcesso int, FK_Escola int, NOME nvarchar(max),
    NASCIMENTO datetime, TELEFONE1 nvarchar(max), TELEFONE2 nvarchar(max), TELEFONE3 nvarchar(max), EMAIL nvarchar(max),
    Telemovel nvarchar(max), NFiscal nvarchar(max), ID_Nacionalidade int, ID_Naturalidade int,
    PAI nvarchar(max), NFiscalPAI nvarchar(max), ID_Nacionalidade_Pai int, ID_Naturalidade_Pai int, Codigo_Prof_Pai int,
    Codigo_Nivel_Pai int, ID_SituacaoEmp_Pai int, Telemovel_Pai nvarchar(max), EMAIL_Pai nvarchar(max), Codigo_Socio_Pai int,
    MAE nvarchar(max), NFiscalMAE nvarchar(max), ID_Nacionalidade_Mae int, ID_Naturalidade_Mae int, Codigo_Prof_Mae int,
    Codigo_Nivel_Mae int, ID_SituacaoEmp_Mae int, Telemovel_Mae nvarchar(max), EMAIL_Mae nvarchar(max), Codigo_Socio_Mae int);
create table D_EncarregadoEducacao (PK_EncarregadoEducacao int identity(1,1) primary key, Tipo int, Nome nvarchar(max),
    Residencia nvarchar(max), FK_CodigoPostal int, Telefone nvarchar(max), Telemovel nvarchar(max), Fax nvarchar(max),
    Email nvarchar(max), NIF int, FK_Nacionalidade int, FK_Naturalidade int, FK_Distrito int, FK_Concelho int, FK_Freguesia int,
    FK_FormacaoProfissional int, FK_Profissao int, FK_SituacaoEmprego int, CreatedOn datetime, CreatedBy nvarchar(max));
create table D_EscolasAgrupamento (PK_EscolaAgrupamento int primary key, NomeEscola nvarchar(max));
create table D_NomeAnoEscolar (PK_NomeAnoEscolar int primary key, NomeAbreviadoParaTurma nvarchar(max));
create table D_Professor (PK_Professor int primary key, Nome nvarchar(max));
create table D_AnoLectivo (PK_AnoLectivo int primary key, Ano int);
create table D_AnoLectivoTempoLectivo (PK_AnoLectivoTempoLectivo int primary key, FK_AnoLectivo int, Tempo int,
    FK_EscolaAgrupamentoNivelEnsino int);
create table H_Horario (PK_Horario int identity(1,1) primary key, Dia datetime, HoraInicio nvarchar(max), HoraTermo nvarchar(max),
    FK_Turma int, FK_Professor int, FK_ActividadeNaoLectiva int, FK_Disciplina int, CreatedOn datetime, CreatedBy nvarchar(max),
    ModifiedOn datetime, ModifiedBy nvarchar(max));

-- Tables holding a subject, moved by CorrigirDisciplinas.
create table D_Habilitacoes1CicloNotas (FK_Disciplina int);
create table D_Habilitacoes2CicloNotas (FK_Disciplina int);
create table D_Habilitacoes2CicloNotasCEF (FK_Disciplina int);
create table D_Habilitacoes3CicloNotas (FK_Disciplina int);
create table D_Habilitacoes3CicloNotasCEF (FK_Disciplina int);
create table D_HabilitacoesCEFTipo4eCFCNotas (FK_Disciplina int);
create table D_HabilitacoesCEFTipo5e6Notas (FK_Disciplina int);
create table D_HabilitacoesNotas (FK_Disciplina int);
create table D_HabilitacoesSecundarioNotas (FK_Disciplina int);
create table P_ProfessorFalta (FK_Disciplina int);
create table D_HabilitacaoVocacionalDisciplina (FK_Disciplina int);
create table D_HabilitacaoPrimarioDisciplinas (FK_Disciplina int);
create table D_Habilitacao1CicloSecundarioDisciplinas (FK_Disciplina int);
create table D_Habilitacao2CicloSecundarioDisciplinas (FK_Disciplina int);
