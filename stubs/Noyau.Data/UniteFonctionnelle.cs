// Stand-in: the maker's data library (easily.Noyau.Data) is not at hand. Contracts names this class only as
// the type of a Groupement property, and nothing reads its members.
using System;

namespace easily.Noyau.Data.coeur
{
    [Serializable]
    public class UniteFonctionnelle
    {
    }
}
