#region Usings

using System;
using System.Runtime.Serialization;

#endregion

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Contrat représentant les informations importantes d'une allergie,
    /// il s'agit d'un antécédent de type allergie
    /// </summary>
    [DataContract, Serializable]
    public class AllergieAntecedent : Antecedent
    {
        /// <summary>
        /// Date d'observation
        /// </summary>
        [DataMember]
        public DateTime? DateObservation { get; set; }

        /// <summary>
        /// Indique si l'allergie a été validé par un médecin
        /// </summary>
        [DataMember]
        public bool ValidationMedicale { get; set; }

        /// <summary>
        /// Commentaire de l'antécédent
        /// </summary>
        [DataMember]
        public string Commentaire { get; set; }
    }
}
