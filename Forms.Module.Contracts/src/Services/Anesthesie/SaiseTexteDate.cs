using System;
using System.Xml.Serialization;


namespace Forms.Module.Contracts.Services.Anesthesie
{
    /// <summary>
    /// Free-text entry with an optional date; date stays null when not given.
    /// </summary>
    [Serializable]
    public class SaiseTexteDate
    {
        public string texte;
        public DateTime? date;
    }
}
