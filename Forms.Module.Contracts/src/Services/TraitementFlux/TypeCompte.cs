/*
 * This byte-backed enum lists account types, and its default value is Classique (0).
 */
namespace Forms.Module.Contracts.Services.TraitementFlux
{
    public enum TypeCompte : byte
    {
        Classique = 0,
        MSSanteCovid = 1,
        MSSanteTrodCsv = 2,
        MSSanteTrodHl7 = 3,
        ClassiqueAvecCompteSpecifique = 4
    }
}
