/*
 * Exposes product and ATC class searches to forms. Each call goes to the ILivretService resolved
 * through GetService, with its arguments unchanged and no edition context data added.
 */
using Forms.Module.Contracts.Services.Livret;
using System;
using System.Collections.Generic;

namespace Forms.Module.Common.API
{
    public sealed class LivretService : ModuleAPIService
    {
        public LivretService(ModuleAPI moduleAPI)
            : base(moduleAPI)
        {
        }

        #region Bases Thériaque 
        #region Xpresso
        /// <summary>
        /// Recherche d'un produit dans Xpresso
        /// </summary>
        /// <param name="parametres"></param>
        public List<ProduitResultatRechercheXpresso> RechercheProduitXpresso(ParametresRechercheXpresso parametres)
        {

            // The parameters object goes through as is, and the list returned is the service's own
            // result.
            return GetService<ILivretService>().RechercheProduitXpresso(parametres);
        }
        #endregion

        #region ATC
        /// <summary>
        /// Recherche et retourne les ClasseAtc
        /// </summary>
        /// <param name="texte"></param>
        public List<ClasseAtc> ClasseAtc_ObtenirParCodeExactOuLibelleContient(String texte)
        {
            // texte is not checked here, so null or empty text reaches ILivretService as given.
            return GetService<ILivretService>().ClasseAtc_ObtenirParCodeExactOuLibelleContient(texte);
        }
        #endregion

        #endregion
    }
}
