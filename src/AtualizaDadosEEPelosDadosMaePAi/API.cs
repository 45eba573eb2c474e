/*
 * Copies guardian data held on the student record into the guardian records for one school year. A
 * single query runs on the Regular database and reads the Ident database through three-part names.
 * For each enrolment's guardian it picks father columns when Tipo is 1, mother columns when it is
 * 2, and the student's own columns otherwise. The method then walks the rows and issues one UPDATE
 * per field against D_EncarregadoEducacao in the Ident database, keyed by PK_EncarregadoEducacao.
 * Empty text and zero numbers are skipped, while three coded fields fall back to fixed codes
 * instead.
 */
using System.Data;
using MilaLia.Core;
using MilaLia.Core.Shared;
using MilaLia.Core.Extensions;
using MilaLia.Core.Extensions.Collections;
using MilaLia.Core.Extensions.Data;

namespace MilaLia.Auxilio.AtualizaDadosEEPelosDadosMaePAi
{
    public class API
    {
        private const string KEY = "00000000-0000-0000-0000-000000000000";

        /// <summary>
        /// Placeholders: {0} is the Ident database name, {1} the Tipo column name and {2} the
        /// school year; only rows with Tipo 1, 2 or 9 are read. When Tipo is neither 1 nor 2,
        /// Codigo_Prof, Codigo_Nivel_Ensino, ID_SituacaoEmp and Codigo_Socio come out as the fixed
        /// codes 9998, 13, 8 and 9998.
        /// </summary>
        private const string query =
            @" SELECT  {0}.dbo.D_EncarregadoEducacao.PK_EncarregadoEducacao, {1},
            Case tipo
	
		when 1 then {0}.dbo.I_IdentAluno.PAI
	    when 2 then {0}.dbo.I_IdentAluno.MAE
	
		else {0}.dbo.I_IdentAluno.NOME end Nome,

		Case tipo
	
		when  1 then {0}.dbo.I_IdentAluno.NFiscalPAI
	
		when  2 then {0}.dbo.I_IdentAluno.NFiscalMAE
	
		else {0}.dbo.I_IdentAluno.NFiscal  end NIF,

		Case tipo
	    when 1 then {0}.dbo.I_IdentAluno.ID_Nacionalidade_Pai
	    when 2 then  {0}.dbo.I_IdentAluno.ID_Nacionalidade_Mae
	    else {0}.dbo.I_IdentAluno.ID_Nacionalidade  end ID_Nacionalidade,

		Case tipo
	    when 1 then {0}.dbo.I_IdentAluno.ID_Naturalidade_Pai
		when 2 then  {0}.dbo.I_IdentAluno.ID_Naturalidade_Mae
		else {0}.dbo.I_IdentAluno.ID_Naturalidade end ID_Naturalidade,

		Case tipo
	    when 1 then {0}.dbo.I_IdentAluno.Codigo_Prof_Pai
		when 2 then  {0}.dbo.I_IdentAluno.Codigo_Prof_Mae
		else 9998 end Codigo_Prof,

		Case tipo
	    when 1 then {0}.dbo.I_IdentAluno.Codigo_Nivel_Pai 
		when 2 then {0}.dbo.I_IdentAluno.Codigo_Nivel_Mae 
		else 13 end Codigo_Nivel_Ensino,

		Case tipo
	    when 1 then {0}.dbo.I_IdentAluno.ID_SituacaoEmp_Pai 
	    when 2 then  {0}.dbo.I_IdentAluno.ID_SituacaoEmp_Mae
	    else 8 end ID_SituacaoEmp,

		Case tipo
	    when 1 then {0}.dbo.I_IdentAluno.Telemovel_Pai  
		when 2 then   {0}.dbo.I_IdentAluno.Telemovel_Mae 
		else {0}.dbo.I_IdentAluno.Telemovel end Telemovel,

		Case tipo
	    when 1 then {0}.dbo.I_IdentAluno.TELEFONE2 
	    when 2 then  {0}.dbo.I_IdentAluno.TELEFONE3
	    else {0}.dbo.I_IdentAluno.TELEFONE1 end Telefone,

		Case tipo
	    when 1 then {0}.dbo.I_IdentAluno.EMAIL_Pai 
		when 2 then  {0}.dbo.I_IdentAluno.EMAIL_Mae
		else {0}.dbo.I_IdentAluno.EMAIL end Email,

		Case tipo 
	    when 1 then {0}.dbo.I_IdentAluno.Codigo_Socio_Pai  
		when 2 then   {0}.dbo.I_IdentAluno.Codigo_Socio_Mae
		else 9998 end Codigo_Socio 
        FROM M_Matricula inner join M_Turma ON M_Matricula.FK_Turma = M_Turma.PK_Turma  
        inner join {0}.dbo.D_EncarregadoEducacao ON {0}.dbo.D_EncarregadoEducacao.PK_EncarregadoEducacao = M_Matricula.FK_EncarregadoEducacao 
        inner join {0}.dbo.I_IdentAluno on PK_IdentAluno = FK_Aluno  
        WHERE  M_Turma.AnoLectivo = {2} and {1} in (1,2,9) ";

        /// <summary>
        /// Template for a single-column update: {0} is the column name, {1} the value already
        /// formatted as SQL text, {2} the guardian key.
        /// </summary>
        private const string cmd =
            @" update D_EncarregadoEducacao set {0} = {1} where pk_EncarregadoEducacao = {2} ";

        /// <summary>
        /// Registers both connection strings; AtualizaEncarregadosDeEducacao reads through Regular
        /// and writes through Ident, and it also takes the Ident database name for the query
        /// prefix.
        /// </summary>
        public API(string cnnIdent,
                   string cnnRegular)
        {
            SQL.SetConnectionString(BdItem.Ident, cnnIdent);
            SQL.SetConnectionString(BdItem.Regular, cnnRegular);
        }

        public void AtualizaEncarregadosDeEducacao(int anoLetivo)
        {
            // GetBdName(BdItem.Ident) supplies the three-part name prefix, so the Regular
            // connection must be able to reach the Ident database.
            var dt = SQL.Q(BdItem.Regular, query.FormatWith(SQL.GetBdName(BdItem.Ident),"Tipo", anoLetivo), SQL.EmptyParam);

            // A guardian linked to several enrolments appears in several rows and is updated once
            // per row, so the last row read sets the final values.
            foreach (DataRow linha in dt.Rows)
            {
                var tipo = linha.Try("Tipo", 0);
                var pk = linha.Try("PK_EncarregadoEducacao", 0);

                var nif = linha.Try("NIF", 0);
                var nacionalidade = linha.Try("ID_Nacionalidade", 0);
                var naturalidade = linha.Try("ID_Naturalidade", 0);
                var situacaoEmprego = linha.Try("ID_SituacaoEmp", 0);
                // A 0 becomes 8, the same code the query uses when Tipo is neither 1 nor 2; like
                // the next two fields, it is never 0 below, so its update always runs.
                situacaoEmprego  = situacaoEmprego == 0 ? 8 : situacaoEmprego;

                var nivelEscolaridade = linha.Try("Codigo_Nivel_Ensino", 0);
                nivelEscolaridade = nivelEscolaridade == 0 ? 13 : nivelEscolaridade;

                // Read from the Codigo_Socio column and written to FK_Profissao below; a 0 becomes
                // 9998.
                var profissao = linha.Try("Codigo_Socio", 0);
                profissao = profissao == 0 ? 9998 : profissao;

                var nome = linha.Try("Nome");
                var telemovel = linha.Try("Telemovel");
                var telefone = linha.Try("Telefone");
                var email = linha.Try("Email");
                

                // Text fields are written only when they contain non-whitespace, wrapped in quotes
                // after EscapeToSql; a blank email leaves the stored email as it was.
                if (!string.IsNullOrWhiteSpace(nome))
                {
                    SQL.X(BdItem.Ident,
                        cmd.FormatWith("Nome", "'" + nome.EscapeToSql() + "'", pk),
                        SQL.EmptyParam);
                }

                if (!string.IsNullOrWhiteSpace(telemovel))
                {
                    SQL.X(BdItem.Ident,
                        cmd.FormatWith("Telemovel", "'" + telemovel.EscapeToSql() + "'", pk),
                        SQL.EmptyParam);
                }

                if (!string.IsNullOrWhiteSpace(telefone))
                {
                    SQL.X(BdItem.Ident,
                        cmd.FormatWith("Telefone", "'" + telefone.EscapeToSql() + "'", pk),
                        SQL.EmptyParam);
                }

                if (!string.IsNullOrWhiteSpace(email))
                {
                    SQL.X(BdItem.Ident,
                        cmd.FormatWith("Email", "'" + email.EscapeToSql() + "'", pk),
                        SQL.EmptyParam);
                }
                
                // Numeric fields are written only when nonzero and are inserted unquoted, so a
                // zero NIF, nationality or birthplace leaves the existing value in place.
                if (nif != 0 )
                {
                    SQL.X(BdItem.Ident,
                        cmd.FormatWith("NIF", nif, pk),
                        SQL.EmptyParam);
                }

                if (nacionalidade != 0 )
                {
                    SQL.X(BdItem.Ident,
                        cmd.FormatWith("FK_Nacionalidade", nacionalidade, pk),
                        SQL.EmptyParam);
                }

                if (naturalidade != 0)
                {
                    SQL.X(BdItem.Ident,
                        cmd.FormatWith("FK_Naturalidade", naturalidade, pk),
                        SQL.EmptyParam);
                }

                if (nivelEscolaridade != 0 )
                {
                    // Education level goes to FK_FormacaoProfissional.
                    SQL.X(BdItem.Ident,
                        cmd.FormatWith("FK_FormacaoProfissional", nivelEscolaridade, pk),
                        SQL.EmptyParam);
                }

                if (profissao != 0  )
                {
                    SQL.X(BdItem.Ident,
                        cmd.FormatWith("FK_Profissao", profissao, pk),
                        SQL.EmptyParam);
                }

                if (situacaoEmprego != 0  )
                {
                    SQL.X(BdItem.Ident,
                        cmd.FormatWith("FK_SituacaoEmprego", situacaoEmprego, pk),
                        SQL.EmptyParam);
                }

            }
        }
    }
}
