/*
 * Patient note record that both serializers carry, since every property is a [DataMember]. No
 * Order is set, so DataContractSerializer writes the members alphabetically, which here matches
 * the declaration order.
 */
using System;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.CapMedecin
{
    [Serializable]
    [DataContract]
    public class MotPatient
    {
        [DataMember]
        public string AuteurNomComplet { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
        [DataMember]
        public string CrCode { get; set; }
        [DataMember]
        public DateTime DateCreation { get; set; }
        /// <summary>
        /// DateModification can be null. DateCreation and DateObservation are not nullable and read
        /// DateTime.MinValue if never assigned.
        /// </summary>
        [DataMember]
        public DateTime? DateModification { get; set; }
        [DataMember]
        public DateTime DateObservation { get; set; }
        /// <summary>
        /// EditeurId and IdVenue are nullable, unlike IdAuteur, IdCreateur, IdMotPatient and
        /// IdPatient, which default to 0.
        /// </summary>
        [DataMember]
        public int? EditeurId { get; set; }
        [DataMember]
        public int IdAuteur { get; set; }
        [DataMember]
        public int IdCreateur { get; set; }
        [DataMember]
        public int IdMotPatient { get; set; }
        [DataMember]
        public int IdPatient { get; set; }
        [DataMember]
        public int? IdVenue { get; set; }
        [DataMember]
        public string SiteCode { get; set; }
        [DataMember]
        public TypeMotPatient TypeDeMot { get; set; }
        [DataMember]
        public VisibiliteMotPatient VisibiliteDuMot { get; set; }
    }
}
