/*
 * Enumerations for form options: button look, diagnostic activity kinds, group styles, form
 * actions and the unit of an age result. Each member carries a System.ComponentModel Description
 * attribute that holds a French label, which reflection can read.
 */
using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Button is pinned to 0, so a default-initialized ButtonStyle is Button, and Hyperlink is 1.
    /// </summary>
    public enum ButtonStyle
    {
        [Description("Bouton")]
        Button = 0,
        [Description("Lien hypertexte")]
        Hyperlink
    }

    /// <summary>
    /// A two-member enum kept separate from DiagnosticPatientActivityType. Its values 0 and 1 are
    /// explicit, and Diagnostic, being 0, is the default.
    /// </summary>
    public enum DiagnosticPatientActivityTypeDto
    {
        [Description("Diagnostic")]
        Diagnostic = 0,

        [Description("Acte rééducation (CSARR)")]
        ActeReeducation = 1
    }

    /// <summary>
    /// Représente l'énumération DiagnosticPatientActivityType.
    /// </summary>
    public enum DiagnosticPatientActivityType
    {
        /// <summary>
        /// Every member has an explicit value from 0 to 4, so reordering the lines leaves the
        /// numbers unchanged.
        /// </summary>
        [Description("Normal")]
        Normal = 0,

        [Description("Principal")]
        Principal = 1,

        [Description("Documentaire")]
        Documentary = 2,

        [Description("Relié")]
        Joined = 3,

        [Description("Significatif")]
        Significant = 4
    }

    /// <summary>
    /// Représente l'énumération GroupStyle.
    /// </summary>
    public enum GroupStyle
    {
        /// <summary>
        /// Only Default is given a value. The others count up from it, Default 0 through LightGray
        /// 9, so inserting a member shifts every member after it.
        /// </summary>
        [Description("Par défaut")]
        Default = 0,
        [Description("Par défaut (foncé)")]
        DarkDefault,
        [Description("Par défaut (clair)")]
        LightDefault,
        [Description("Avertissement")]
        Warning,
        [Description("Information")]
        Important,
        [Description("Séparateur")]
        Separator,
        [Description("Classique")]
        Classic,
        [Description("Gris")]
        Gray,
        [Description("Gris (foncé)")]
        DarkGray,
        [Description("Gris (clair)")]
        LightGray
    }

    /// <summary>
    /// Représente l'énumération FormAction.
    /// </summary>
    public enum FormAction
    {
        /// <summary>
        /// Imprimer is 0 and each later member takes the next value, up to OuvrirConfidentialite at
        /// 27. Adding a member anywhere but at the end renumbers the members after it.
        /// </summary>
        [Description("Imprimer")]
        Imprimer = 0,
        [Description("Envoyer à la frappe")]
        EnvoyerALaFrappe,
        [Description("Ne plus envoyer à la frappe")]
        NePlusEnvoyerALaFrappe,
        [Description("Pièce jointe")]
        PieceJointe,
        [Description("Enregister")]
        Enregistrer,
        [Description("Imprimer avec word")]
        ImprimerAvecWord,
        [Description("Menu")]
        Menu,
        [Description("Propriétés")]
        Proprietes,
        [Description("Valider")]
        Valider,
        [Description("Enregistrer et nouveau")]
        EnregistrerEtNouveau,
        [Description("Imprimer immédiatement avec word ")]
        ImprimerImmediatementAvecWord,       
        [Description("Valider et à diffuser")]
        ValiderEtADiffuser,
        [Description("Supprimer")]
        Supprimer,
        [Description("Compte rendu")]
        CompteRendu,
        [Description("Enregistrer et fermer")]
        EnregistrerEtFermer,
        [Description("A corriger")]
        ACorriger,
        [Description("Fermer")]
        Fermer,
        [Description("Nouvelle version")]
        NouvelleVersion,
        [Description("A valider")]
        AValider,
        [Description("Historique")]
        Historique,
        [Description("Nouveau")]
        Nouveau,
        [Description("Dupliquer")]
        Dupliquer,
        [Description("Initial")]
        Initial,
        [Description("Cloturer")]
        Cloturer,
        [Description("Restaurer")]
        Restaurer,
        [Description("Venue")]
        Venue,
        [Description("Ouvrir fiche spécifique")]
        OuvrirNouvelleFicheSpecifique,
        [Description("Changer le niveau de confidentialité")]
        OuvrirConfidentialite
    }

    /// <summary>
    /// Représente l'énumération AgeResultType
    /// </summary>
    public enum AgeResultType
    {
        /// <summary>
        /// Tools.CalculerAge handles Year in its default branch. It subtracts the years, then
        /// removes one if the reference month and day come before the birth month and day, so from
        /// 2000-05-10 to 2010-05-09 it gives 9.
        /// </summary>
        [Description("Années")]
        Year=0,
        /// <summary>
        /// In Tools.CalculerAge, Month takes the difference of the year*12+month counts, less one
        /// when the reference day is before the birth day. For example, from 2020-01-15 to
        /// 2020-03-10 it gives 1.
        /// </summary>
        [Description("Mois")]
        Month,
        [Description("Jours")]
        Day
    }
}
