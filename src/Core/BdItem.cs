namespace MilaLia.Core.Shared
{
    /// <summary>
    /// The databases a job talks to, each with its own connection string in <see cref="SQL"/>.
    /// The gesfao_* members are the ones the student card export uses for the identity, school,
    /// vocational and adult-education databases.
    /// </summary>
    public enum BdItem
    {
        Ident,
        Identificacao,
        Regular,
        Imagens,
        EFA,
        Recorrente,
        MISI,
        gesfao_ident,
        gesfao_escola,
        gesfao_escola_profissional,
        gesfao_escola_recorrente
    }
}
