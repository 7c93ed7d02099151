using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Acte
{
    /// <summary>
    /// Provides methods to manage Acte data
    /// </summary>
    public interface IActeService : IService
    {
        /// <summary>
        /// Retourne les informations sur les actes (v1) réalisés sur les patients indiqués entre deux dates.
        /// </summary>
        /// <param name="patientsID">Les IDs des patients visés.</param>
        /// <param name="dateDebutInclue">La date de début. Doit être inférieure à la date de fin, sous peine d'échec de l'appel de la méthode. La date de début est incluse.</param>
        /// <param name="dateFinExclue">La date de fin. Doit être supérieure à la date de début, sous peine d'échec de l'appel de la méthode. La date de fin est exclue.</param>
        /// <param name="options">Permet de spécifier quelles informations seront retournées par le web service.</param>
        /// <param name="acteTypes">Les types d'actes souhaités. Si un tableau vide ou <c>null</c> est passé, cela retournera automatiquement tous les types d'actes existants.</param>
        /// <returns>Les actes d'une intervention confondus dans chacun des objets <c>ActesIntegres</c> retournés.</returns>
        List<ActesIntegres> RechercherActesParListePatientsEtDateExecution(List<int> patientsID, System.DateTime dateDebutInclue, System.DateTime dateFinExclue, RechercheOptionsEnum options, CollecteurActeType[] acteTypes);

        /// <summary>
        /// Retourne les informations relatives à un nomenclature externeId bien précis
        /// </summary>
        ActesIntegres RechercherActesParIntervention(string externeId, string applicationCode, string applicationName, RechercheOptionsEnum options);
    }


    /// <summary>
    /// Values combine additively: Tout equals 1 plus 2, which is 3. The type has no Flags
    /// attribute.
    /// </summary>
    public enum RechercheOptionsEnum
    {
        /// <summary>
        /// Aucune option.
        /// </summary>
        Aucun = 0,

        /// <summary>
        /// Chaque acte monobescoin contiendra également son libellé.
        /// </summary>
        Libelle = 1,

        /// <summary>
        /// Chaque acte monobeccoin contiendra également le nom, prénom et l'identifiant patient du patient concerné,
        /// ainsi que les informations relatives à la venue (type admission).
        /// </summary>
        PatientEtVenue = 2,

        /// <summary>
        /// Tout.
        /// </summary>
        Tout = Libelle + PatientEtVenue
    }
}
