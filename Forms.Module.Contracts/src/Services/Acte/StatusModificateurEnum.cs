namespace Forms.Module.Contracts.Services.Acte
{
    /// <summary>
    /// Indique le statut du modificateur.
    /// </summary>
    public enum StatusModificateurEnum
    {
        /// <summary>
        /// nft - Non Facturable en sus
        /// </summary>
        nft = 0,
        /// <summary>
        /// ft - Facturable en sus
        /// </summary>
        ft = 1
    }
}
