/*
 * Nomenclature item fields numbered from 0 by position, so CentreResponsabiliteCode is 0 and
 * Visibilite is 10.
 */
namespace Forms.Module.Contracts
{
    public enum NomenclatureItemField
    {
        CentreResponsabiliteCode,
        DossierSpecialiteId,
        Titre,
        Actif,
        DateCreation,
        IntervenantId,
        NomenclatureElementId,
        SpecifiqueSite,
        PereNomenclatureElementId,
        OrdreAffichage,
        Visibilite
    }
}
