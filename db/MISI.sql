-- Schema of the MISI database: the tables and columns that MilaLia.Auxilio's jobs name.
create table SituacaoMatricula (PK_SituacaoMatricula int primary key, Abreviatura nvarchar(max));
create table GrupoOpcaoDisciplinar (PK_GrupoOpcaoDisciplinar int primary key, Abreviatura nvarchar(max));
