using Forms.Module.Contracts.Services.Easily;
using System;
using System.Collections.Generic;

namespace Forms.Module.Common.API {
    /// <summary>
    /// Service permettant d'intéragir avec les articles liés aux maladies rares.
    /// </summary>
    public sealed class CollemaraService : ModuleAPIService {
        public CollemaraService(ModuleAPI moduleAPI) : base(moduleAPI) {
        }

        /// <summary>
        /// Requiert la liste des maladies Orphanet correspondant à la recherche. La recherche s'effectue sur la racine de la maladie.
        /// </summary>
        /// <param name="chaine">La chaine à traiter. La chaine peut être vide.</param>
        /// <param name="date">Si renseigné, la sélection s'effectue à cette date précise.</param>
        /// <param name="page">La page du résultat demandé.</param>
        /// <param name="maxElementsParPage">Le nombre maximal d'élément par page. Éviter de dépasser 1000 par page.</param>
        /// <returns>Les maladies Orphanet correspondantes et correctement paginées.</returns>
        public ReponseRecherchePagine<MaladieOrphanet> RechercheOrphanet(string chaine, DateTime? date = null, int page = 1, int maxElementsParPage = 100) {
            // Forwards every argument unchanged, so an empty search string, a page below 1 or a
            // page size above 1000 is not rejected here; whatever the easily service does with
            // them is what the caller gets.
            return GetService<IEasilyService>().RechercheOrphanet(chaine, date, page, maxElementsParPage);
        }

        /// <summary>
        /// Requiert les maladies orphanet correspondant à la recherche par le code.
        /// </summary>
        /// <param name="code">Le code de l'article à traiter. Le code ne peut pas être vide.</param>
        /// <param name="date">Si renseigné, la sélection s'effectue à cette date précise.</param>
        /// <returns>Les maladies Orphanet correspondantes.</returns>
        public List<MaladieOrphanet> RechercheOrphanetParCode(string code, DateTime? date = null) {
            // The code is passed through without an emptiness check, so the documented rule that
            // it must not be empty is left to the caller and the easily service.
            return GetService<IEasilyService>().RechercheOrphanetParCode(code, date);
        }

        /// <summary>
        /// Requiert la liste des maladies Orphanet complèmentaire correspondant à la recherche. La recherche s'effectue sur la racine de la maladie.
        /// </summary>
        /// <param name="chaine">La chaine à traiter. La chaine peut être vide.</param>
        /// <param name="date">Si renseigné, la sélection s'effectue à cette date précise.</param>
        /// <param name="page">La page du résultat demandé.</param>
        /// <param name="maxElementsParPage">Le nombre maximal d'élément par page. Éviter de dépasser 1000 par page.</param>
        /// <returns>Les maladies Orphanet complèmentaires correspondantes et correctement paginées.</returns>
        public ReponseRecherchePagine<MaladieOrphanetComplementaire> RechercheOrphanetComplementaire(string chaine, DateTime? date = null, int page = 1, int maxElementsParPage = 100) {
            // Same pass-through as the main Orphanet search; page defaults to 1 and the page size
            // to 100, so a caller that omits both gets the first 100 complementary matches.
            return GetService<IEasilyService>().RechercheOrphanetComplementaire(chaine, date, page, maxElementsParPage);
        }

        /// <summary>
        /// Requiert les maladies Orphanet complèmentaires correspondant à la recherche de l'identifiant.
        /// </summary>
        /// <param name="id">L'idendifiant de la maladie.</param>
        /// <param name="date">Si renseigné, la sélection s'effectue à cette date précise.</param>
        /// <returns>Les maladies Orphanet complèmentaires correspondantes.</returns>
        public List<MaladieOrphanetComplementaire> RechercheOrphanetComplementaireParId(int id, DateTime? date = null) {
            // Unlike the other single-item lookups this one takes an int identifier and returns a
            // list, so several complementary entries can share one id.
            return GetService<IEasilyService>().RechercheOrphanetComplementaireParId(id, date);
        }

        /// <summary>
        /// Requiert la liste des medicaments orphelins correspondant à la recherche. La recherche s'effectue sur la racine du medicament.
        /// </summary>
        /// <param name="chaine">La chaine à traiter. La chaine peut être vide.</param>
        /// <param name="date">Si renseigné, la sélection s'effectue à cette date précise.</param>
        /// <param name="page">La page du résultat demandé.</param>
        /// <param name="maxElementsParPage">Le nombre maximal d'élément par page. Éviter de dépasser 1000 par page.</param>
        /// <returns>Les médicaments orphelins correspondants et correctement paginés.</returns>
        public ReponseRecherchePagine<MedicamentOrphelin> RechercheMedicamentOrphelin(string chaine, DateTime? date = null, int page = 1, int maxElementsParPage = 100) {
            // Paginated overload: a call with a string and no page arguments binds here because it
            // has more defaults, not to the lookup by product number below.
            return GetService<IEasilyService>().RechercheMedicamentOrphelin(chaine, date, page, maxElementsParPage);
        }

        /// <summary>
        /// Requiert le medicament orphelin correspondant à la recherche par le numero de produit.
        /// </summary>
        /// <param name="numeroProduit">L'idendifiant du produit. La chaine ne peut pas être vide.</param>
        /// <param name="date">Si renseigné, la sélection s'effectue à cette date précise.</param>
        /// <returns>Le médicament orphelin corespondant, à défaut null.</returns>
        public MedicamentOrphelin RechercheMedicamentOrphelin(string numeroProduit, DateTime? date = null) {
            // Shares its name with the paginated search, but calls
            // MedicamentOrphelinParNumeroProduit on the easily service; with only a string
            // argument, overload resolution picks the paginated version, so pass date to reach
            // this one.
            return GetService<IEasilyService>().MedicamentOrphelinParNumeroProduit(numeroProduit, date);
        }

        /// <summary>
        /// Requiert la liste des signes associé à une maladie rare correspondant à la recherche. La recherche s'effectue sur la racine du signe.
        /// </summary>
        /// <param name="chaine">La chaine à traiter. La chaine peut être vide.</param>
        /// <param name="date">Si renseigné, la sélection s'effectue à cette date précise.</param>
        /// <param name="page">La page du résultat demandé.</param>
        /// <param name="maxElementsParPage">Le nombre maximal d'élément par page. Éviter de dépasser 1000 par page.</param>
        /// <returns>Les signes correspondants et correctement paginés.</returns>
        public ReponseRecherchePagine<SigneAssocieMaladiesRares> RechercheSigneAssocieMaladiesRares(string chaine, DateTime? date = null, int page = 1, int maxElementsParPage = 100) {
            // The page and page-size defaults match the other paginated searches, so changing one
            // default leaves the searches inconsistent unless all are changed.
            return GetService<IEasilyService>().RechercheSigneAssocieMaladiesRares(chaine, date, page, maxElementsParPage);
        }

        /// <summary>
        /// Requiert le signe correspondant à la recherche par le code.
        /// </summary>
        /// <param name="code">Le code de l'article à traiter. Le code ne peut pas être vide.</param>
        /// <param name="date">Si renseigné, la sélection s'effectue à cette date précise.</param>
        /// <returns>Le signe correspondant, à défaut null.</returns>
        public SigneAssocieMaladiesRares SigneAssocieMaladiesRaresParCode(string code, DateTime? date = null) {
            // Returns a single sign rather than a list, so callers must handle null when no sign
            // matches the code.
            return GetService<IEasilyService>().SigneAssocieMaladiesRaresParCode(code, date);
        }

        /// <summary>
        /// Requiert la liste des données génétiques HGNC correspondant à la recherche. La recherche s'effectue sur la racine du symbole.
        /// </summary>
        /// <param name="chaine">La chaine à traiter. La chaine peut être vide.</param>
        /// <param name="date">Si renseigné, la sélection s'effectue à cette date précise.</param>
        /// <param name="page">La page du résultat demandé.</param>
        /// <param name="maxElementsParPage">Le nombre maximal d'élément par page. Éviter de dépasser 1000 par page.</param>
        /// <returns>Les gènes correspondants et correctement paginés.</returns>
        public ReponseRecherchePagine<Gene> RechercheGenetiqueHGNC(string chaine, DateTime? date = null, int page = 1, int maxElementsParPage = 100) {
            // Forwards unchanged; a null date asks for no specific date rather than today, so
            // callers wanting a fixed point in time must pass it explicitly.
            return GetService<IEasilyService>().RechercheGenetiqueHGNC(chaine, date, page, maxElementsParPage);
        }

        /// <summary>
        /// Requiert le gene HGNC correspondant à la recherche par le code et le terme.
        /// </summary>
        /// <param name="code">Le code de l'article à traiter. Le code ne peut pas être vide.</param>
        /// <param name="date">Si renseigné, la sélection s'effectue à cette date précise.</param>
        /// <param name="terme">Le code du type du lien associé au gène.</param>
        /// <returns>Le gène correspondant, à defaut null.</returns>
        public Gene GenetiqueHGNCParCodeEtTerme(string code, string terme, DateTime? date = null) {
            // The parameter order here is code, terme, date, while the documentation lists date
            // before terme; the call passes them positionally in the method's own order.
            return GetService<IEasilyService>().GenetiqueHGNCParCodeEtTerme(code, terme, date);
        }

        /// <summary>
        /// Requiert la liste des centres maladies rares correspondant à la recherche.
        /// </summary>
        /// <param name="chaine">La chaine à traiter. La chaine peut être vide.</param>
        /// <param name="date">Si renseigné, la sélection s'effectue à cette date précise.</param>
        /// <param name="page">La page du résultat demandé.</param>
        /// <param name="maxElementsParPage">Le nombre maximal d'élément par page. Éviter de dépasser 1000 par page.</param>
        /// <returns>Les centres maladies rares correspondants et correctement paginés.</returns>
        public ReponseRecherchePagine<CentreMaladieRare> RechercheCentreMaladieRare(string chaine, DateTime? date = null, int page = 1, int maxElementsParPage = 100) {
            // Forwarded unchanged; see the other paginated searches for the page and size
            // defaults.
            return GetService<IEasilyService>().RechercheCentreMaladieRare(chaine, date, page, maxElementsParPage);
        }

        /// <summary>
        /// Requiert le centre maladie rare correspondant à la recherche par le code.
        /// </summary>
        /// <param name="code">Le code du centre à traiter. Le code ne peut pas être vide.</param>
        /// <param name="date">Si renseigné, la sélection s'effectue à cette date précise.</param>
        /// <returns>Le centre correspondant, à defaut null.</returns>
        public CentreMaladieRare CentreMaladieRareParCode(string code, DateTime? date = null) {
            // With date null no specific date is requested, which need not be the same as the
            // latest known version returned by DernierCentreMaladieRareConnuParCode.
            return GetService<IEasilyService>().CentreMaladieRareParCode(code, date);
        }


        /// <summary>
        /// Requiert la derniere version connue du centre maladie rare.
        /// </summary>
        /// <param name="code">Le code du centre. Le code ne peut pas être vide.</param>
        /// <returns>Le centre correspondant, à defaut null.</returns>
        public CentreMaladieRare DernierCentreMaladieRareConnuParCode(string code){
            // Takes no date: it asks the easily service for the latest known version, whereas the
            // lookup above pins an optional date.
            return GetService<IEasilyService>().DernierCentreMaladieRareConnuParCode(code);
        }

        /// <summary>
        /// Requiert la derniere version connue du gene.
        /// </summary>
        /// <param name="id">L'identifiant du gene. L'identifiant ne peut pas être vide.</param>
        /// <returns>Le gène correspondant, à defaut null.</returns>
        public Gene DernierGeneConnuParId(string id) {
            // The identifier is a string here, while the complementary disease lookups use int
            // ids; callers must not assume one identifier type across these entities.
            return GetService<IEasilyService>().DernierGeneConnuParId(id);
        }

        /// <summary>
        /// Requiert la derniere version connue des maladies Orphanet complèmentaires.
        /// </summary>
        /// <param name="id">L'identifiant de la maladie.</param>
        /// <returns>Les maladies Orphanet complèmentaires correspondantes.</returns>
        public List<MaladieOrphanetComplementaire> DernieresMaladiesOrphanetComplementairesConnuesParId(int id) {
            // Returns a list of latest complementary entries for one int id, matching the shape of
            // RechercheOrphanetComplementaireParId.
            return GetService<IEasilyService>().DernieresMaladiesOrphanetComplementairesConnuesParId(id);
        }

        /// <summary>
        /// Requiert la derniere version connue de la maladie rare
        /// </summary>
        /// <param name="id">L'identifiant de la maladie rare. L'identifiant ne peut pas être vide.</param>
        /// <returns>La maladieOrphanet correspondant, à defaut null.</returns>
        public MaladieOrphanet DerniereMaladieOprhanetConnuParId(string id) {
            // The method name is spelled Oprhanet, and the easily service member uses the same
            // spelling; renaming one without the other breaks the call.
            return GetService<IEasilyService>().DerniereMaladieOprhanetConnuParId(id);
        }

    }
}
