using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Livret
{
    /// <summary>
    /// Declares the Livret contract for product searches and ATC class lookups by exact code or by
    /// a label that contains the given text.
    /// </summary>
    public interface ILivretService : IService
    {
        List<ProduitResultatRechercheXpresso> RechercheProduitXpresso(ParametresRechercheXpresso parametres);

        List<ClasseAtc> ClasseAtc_ObtenirParCodeExactOuLibelleContient(String texte);
    }
}
