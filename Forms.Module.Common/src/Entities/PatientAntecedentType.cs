using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Seven categories of patient history, from drug and non-drug allergies to the tobacco and
    /// alcohol risk factor. Member names are French, and Description holds the readable label; for
    /// example GynecoObstetriques shows as Gyneco obstétriques.
    /// </summary>
    public enum PatientAntecedentType
    {
        [Description("Allergies médicamenteuses")]
        AllergiesMedicamenteuses,

        [Description("Allergies non médicamenteuses")]
        AllergiesNonMedicamenteuses,

        [Description("Chirurgicaux")]
        Chirurgicaux,

        [Description("Familiaux")]
        Familiaux,

        [Description("Gyneco obstétriques")]
        GynecoObstetriques,

        [Description("Medicaux")]
        Medicaux,

        [Description("Facteur de risque tabac alcool")]
        FacteurRisqueTabacAlcool
    }
}
