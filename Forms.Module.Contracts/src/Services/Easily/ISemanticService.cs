using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Easily
{

    /// <summary>
    /// Description of interface ISemanticService
    /// ce service permet de d'interroger les services Sémantiques d'Easily
    /// </summary>
    public interface ISemanticService : IService
    {
        /// <summary>
        /// Retourne les éléments sémantiques pour un code CR donné.
        /// </summary>
        /// <remarks>FR353033</remarks>
        /// <param name="codesCr"></param>
        /// <returns></returns>
        List<AnalyseBiologieGroupe> ObtenirGroupeAnalyseEtCodeBiologie(List<string> codesCr);
    }
}
