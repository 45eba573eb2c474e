namespace MilaLia.Auxilio.ExportarAlunosParaCartoesJPM
{
    /// <summary>
    /// One output line per student. Strings are truncated when built; for example, the name is kept
    /// to 60 characters and the process number to 9.
    /// </summary>
    public class DadosAluno
    {
        // Processo - AAAAA (Comparar com outros softwares)
        public string Processo { get; set; }

        // Aluno - AAAAA  ––Utilizar “espaço” (ASCII 20H) como caractere separador para os apelidos . AAAAA
        public string Aluno { get; set; }

        // Data de Nascimento - AAAAA
        public string DataNascimento { get; set; }

        // Ano Escolar 
        public int Ano { get; set; }

        // Turma do aluno - AAAAAX
        public string Turma { get; set; }

        // Escalão AAS - AAAAA#####x
        public string EscalaoAse { get; set; }

        // Tipo Cartão Cantina – Utilizar as seguintes letras - AAAAA 
        //C Cantina
        //I Internamento Social
        //V Alunos Intercambio Brasileiro
        //L Saídas Livres
        public string TipoCartao { get; set; }

        /// <summary>
        /// Nome do Encarregado de Educação - AAA
        /// </summary>
        public string NomeEE { get; set; }

        /// <summary>
        /// Telefone Encarregado de Educação - AAA
        /// </summary>
        public string Telefone { get; set; }

        /// <summary>
        /// E-mail do Encarregado de Educação - AAA
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Telemovel do Encarregado de Educacao - AAA
        /// </summary>
        public string Telemovel { get; set; }

        /// <summary>
        /// NIF do Encarregado de Educacao - AAA

        /// </summary>
        public string NIF { get; set; }

        /// <summary>
        /// Nivel de Educacao
        /// - Educação Pré-Escolar
        /// - Ensino Basico 1º Ciclo
        /// - Ensino Basico 2º Ciclo
        /// - Ensino Basico 3º Ciclo
        /// -  Cientifico - Humanísticos
        /// - Cientifico - Tecnológicos
        ///	- CEF (Tipo 1) - 2.º Ciclo
        /// - CEF (Tipo 2) - 3.º Ciclo
        /// -  CEF (Tipo 3) - 3.º Ciclo
        /// - CEF (Tipo 4) - 3.º Ciclo
        ///	- CEF (Formação Complementar) - 3.º Ciclo
        /// - CEF (Tipo 5) - Secundario
        /// - CEF (Tipo 6) - Secundario
        /// </summary>
        public string NivelEducacao { get; set; }

        /// <summary>
        /// Nome da Entidade
        /// </summary>
        public string Entidade { get; set; }

        /// <summary>
        /// V4 layout: 12 comma-separated fields with no education level or school. Values are
        /// written as they are, without quoting.
        /// </summary>
        public string toJPM_V4_CSV() 
        {
            return string.Join(",", Processo, Aluno, DataNascimento, Ano, Turma, EscalaoAse, TipoCartao, NomeEE, Telefone, Email, Telemovel, NIF );
        }

        /// <summary>
        /// V5 layout: 14 semicolon-separated fields. NIF comes before Telemovel here, the reverse
        /// of V4.
        /// </summary>
        public string toJPM_V5_CSV()
        {
            return string.Join(";", Processo, Aluno, DataNascimento, Ano, Turma, EscalaoAse, TipoCartao, NomeEE, Telefone, Email, NIF, Telemovel, NivelEducacao, Entidade);
        }
    }
}
