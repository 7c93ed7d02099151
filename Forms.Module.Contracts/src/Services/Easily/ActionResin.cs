using System;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// DTO c'un domaine RESIN, représente un élément d'une action
    /// </summary>
    [DataContract, Serializable]
    public sealed class ActionResin
    {
        /// <summary>
        /// Identifiant de l'élément Action Resin
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Code de l'élément Action Resin
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Libelle de l'élement Action Resin
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }



    }
}
