/*
 * Three alignment values; Gauche, declared first, is the zero default.
 */
namespace Forms.Module.Contracts
{
    public enum Alignement
    {
        Gauche,
        Droite,
        Centre
    }
}
