/*
 * Three values; Indetermine is 0 and therefore the default.
 */
namespace Forms.Module.Contracts.Services.Biologie
{
    public enum Sexe
    {
        Indetermine,
        Homme,
        Femme
    }
}
