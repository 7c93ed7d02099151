/*
 * Declares a data-contract enum whose values select related data to load, so a selection can pass
 * through data contract serialization.
 */
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Biologie
{
    /// <summary>
    /// Selectors for related data to load.
    /// </summary>
    [DataContract]
    public enum AnalyseLoadSetting
    {
        /// <summary>
        /// EnumMember without a Value serializes the member's name, so renaming a member changes
        /// its serialized form.
        /// </summary>
        [EnumMember] Synonyme,
        [EnumMember] FicheDemande,
        [EnumMember] Nabm,
        [EnumMember] Conditionnement,
        [EnumMember] GroupementsHospitaliers,
        [EnumMember] ParametresEntrees,
        [EnumMember] Secteur,
        [EnumMember] Milieu,
        [EnumMember] Discipline,
        [EnumMember] Temperature,
        [EnumMember] Laboratoire
    }
}
