namespace Forms.Module.Contracts.Services.Hygen
{
    /// <summary>
    /// Separate service contract for Hygen numbering. IEasilyService exposes the same operation
    /// too.
    /// </summary>
    public interface IHygenService : IService
    {
        /// <remarks>FR363794</remarks>
        ///<summary>
        /// Fonction permettant de récupérer le numéro de demande Hygen
        ///</summary>
        ///<param name="idFiche">Identifiant de la fiche</param>
        /// <returns>Numéro de la demande</returns>
        string GenererNumeroDemandeHygen(int idFiche);
    }
}
