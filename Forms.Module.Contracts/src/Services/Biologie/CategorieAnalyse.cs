/*
 * Analysis categories are numbered 1 to 4, so the default value 0 matches no member.
 */
namespace Forms.Module.Contracts.Services.Biologie
{
    public enum CategorieAnalyse
    {
        BiologieInterne = 1,
        BiologieVille = 2,
        Imagerie = 3,
        Anapath = 4
    }
}
