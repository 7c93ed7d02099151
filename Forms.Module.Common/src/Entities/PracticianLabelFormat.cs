using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Practician label formats: last and first name, with or without a leading title.
    /// </summary>
    public enum PracticianLabelFormat
    {
        [Description("Nom + Prénom")]
        LastNameFirstName,

        [Description("Titre + Nom + Prénom")]
        TitleLastNameFirstName
    }
}
