/*
 * Act types for collection; Aucun is 0, followed by Ccam, Ngap, Lpp and Ucd.
 */
namespace Forms.Module.Contracts.Services.Acte
{
    public enum CollecteurActeType
    {
        Aucun,
        Ccam, 
        Ngap,
        Lpp,
        Ucd
    }
}
