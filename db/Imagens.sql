-- Schema of the Imagens database: the tables and columns that MilaLia.Auxilio's jobs name.
create table Imagem (PK_Imagem int primary key, FK_Aluno int, Imagem varbinary(max));
