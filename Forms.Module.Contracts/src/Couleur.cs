/*
 * Eleven named colours; white, declared first, is value zero and the default.
 */
namespace Forms.Module.Contracts
{
    public enum Couleur
    {
        white,
        black,
        blue,
        darkblue,
        greenyellow,
        green,
        magenta,
        indigo,
        orange,
        yellow,
        red
    }
}
