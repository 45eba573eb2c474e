-- Schema of the Profissional (vocational) database: the tables and columns that MilaLia.Auxilio's
-- jobs name. M_Matricula reaches M_Turma through M_LinhaMatricula, M_OfertaTurno and
-- M_OfertaCurricular.
create table M_Matricula (PK_Matricula int primary key, FK_Aluno int, EncarregadoEducacao int, AutorizaSairLivre bit, AutorizaSairAlmoco bit,
    AutorizaSairTempo bit, EscalaoAse nvarchar(max), DataMatricula datetime);
create table M_LinhaMatricula (PK_LinhaMatricula int primary key, FK_Matricula int, FK_OfertaTurno int);
create table M_OfertaTurno (PK_OfertaTurno int primary key, FK_OfertaCurricular int);
create table M_OfertaCurricular (PK_OfertaCurricular int primary key, FK_Turma int);
create table M_Turma (PK_Turma int primary key, AnoLectivo int, FK_Ano int, Designacao nvarchar(max), FK_EscolaAgrupamento int);
create table D_EncarregadoEducacao (PK_EncarregadoEducacao int primary key, Nome nvarchar(max));
