using System;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Livret
{
    /// <summary>
    /// [Serializable] lets the binary formatter copy both auto-property backing fields, so
    /// EstAuLivret and MotCle always travel together.
    /// </summary>
    [Serializable, DataContract]
    public class ParametresRechercheXpresso
    {
        /// <summary>
        /// Indique si la recherche s'effectue parmi les contenus dédiés au Livret Thérapeutique
        /// </summary>
        public bool EstAuLivret { get; set; }

        /// <summary>
        /// Mot clé à rechercher
        /// </summary>
        public string MotCle { get; set; }
    }
}
