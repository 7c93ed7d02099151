/*
 * Two link kinds, OuvertureFiche and Fonction, with OuvertureFiche as zero.
 */
namespace Forms.Module.Contracts
{
    public enum LinkType
    {
        OuvertureFiche,
        Fonction
    }
}
