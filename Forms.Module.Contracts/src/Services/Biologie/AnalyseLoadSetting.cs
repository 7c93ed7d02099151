using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Biologie
{
    /// <summary>
    /// Selectors for related data to load. The members carry no EnumMember attributes.
    /// </summary>
    [DataContract]
    public enum AnalyseLoadSetting
    {
        Synonyme,
        FicheDemande,
        Nabm,
        Conditionnement,
        GroupementsHospitaliers,
        ParametresEntrees,
        Secteur,
        Milieu,
        Discipline,
        Temperature,
        Laboratoire
    }
}
