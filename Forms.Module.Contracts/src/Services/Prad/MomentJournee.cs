/*
 * Serializable day-moment entry: a start TimeSpan, an optional end, an id, a label, a Rang and a
 * FavoriTurbo flag. Only properties marked [DataMember] would appear in DataContractSerializer
 * output.
 */
using System;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Prad
{
    [Serializable]
    [DataContract]
    public class
      MomentJournee
    {
        public System.Boolean FavoriTurbo { get; set; }
        public System.TimeSpan HeureDebut { get; set; }
        public System.Nullable<System.TimeSpan> HeureFin { get; set; }
        public System.Int32 Id { get; set; }
        public System.String Libelle { get; set; }
        public System.Int32 Rang { get; set; }
    }
}
