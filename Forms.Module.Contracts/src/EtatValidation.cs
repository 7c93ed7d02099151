namespace Forms.Module.Contracts
{
    /// <summary>
    /// Etat de validation d'un formulaire.
    /// Le premier minor 0..9 correspond à la saisie initiale d'un formulaire (à valider, à corriger, valide...)
    /// Le second minor 10..19 correspond au état lier à la saisie à l'aveugle d'un formulaire (à frapper, frappée...)
    /// </summary>
    public enum EtatValidation
    {
        /// <summary>
        /// Values are explicit and grouped by range: 0 to 9 for initial entry, 10 to 19 for blind
        /// typing.
        /// </summary>
        Initial = 0,
        AValider = 1,
        ACorriger = 2,
        Valide = 3,

        AFrapper = 10,
        Frappe = 11,

        /// <summary>
        /// 98 and 99 sit outside both ranges, so range checks do not catch them.
        /// </summary>
        NouvelleVersion = 98,
        AucuneValidation = 99
    }
}
