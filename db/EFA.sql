-- Schema of the EFA (adult education and training) database: the tables and columns that
-- MilaLia.Auxilio's jobs name.
create table M_Matricula (PK_Matricula int primary key, FK_Aluno int, FK_Turma int, FK_EncarregadoEduc int);
create table M_Turma (PK_Turma int primary key, FK_Curso int, Nome nvarchar(max), FK_Escola int);
create table C_Curso (PK_Curso int primary key, Designacao nvarchar(max));
