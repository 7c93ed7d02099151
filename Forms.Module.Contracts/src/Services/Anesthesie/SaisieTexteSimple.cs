using System;
using System.Xml.Serialization;

namespace Forms.Module.Contracts.Services.Anesthesie
{
    /// <summary>
    /// Wrapper for one free-text entry so lists serialize as repeated elements.
    /// </summary>
    [Serializable]
    public class SaisieTexteSimple
    {
        public string texte_simple;
    }
}
