namespace Forms.Module.Contracts.Services.Acte
{
    /// <summary>
    /// Enumération des différentes sévérités de rejet.
    /// </summary>
    public enum SeveriteRejetEnum
    {
        /// <summary>
        /// 0 :  +Severite.Passant
        /// </summary>
        Passant = 0,

        /// <summary>
        /// 10 : +Severite.Avertissement
        /// </summary>
        Avertissement = 10,

        /// <summary>
        /// 100 : +Severite.Bloquant
        /// </summary>
        Bloquant = 100,
    }
}
