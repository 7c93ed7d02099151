using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Prescription
{
    /// <summary>
    /// None of the members are marked [DataMember], so only binary serialization transfers this
    /// data.
    /// </summary>
    [Serializable]
    [DataContract]
    public class
      Rythme
    {
        public System.Int32 Id { get; set; }
        public global::Forms.Module.Contracts.Services.Prescription.RythmeType TypeRythme { get; set; }
        /// <summary>
        /// The list holds identifiers of times of day, not MomentJournee objects. Null and empty
        /// are not told apart here.
        /// </summary>
        public System.Collections.Generic.List<System.Int32> MomentsJourneId { get; set; }
        public System.Collections.Generic.List<System.TimeSpan> HorairesFixe { get; set; }
        public System.Int32 NombreFoisJour { get; set; }
        /// <summary>
        /// The minimum interval's value and its unit identifier are nullable together. A value
        /// without a unit cannot be interpreted.
        /// </summary>
        public System.Nullable<System.Int32> IntervalleMinValeur { get; set; }

        public System.Nullable<System.Int32> IntervalleMinUniteId { get; set; }

        /// <summary>
        /// The frequency value and unit are non-nullable and read 0 when unset.
        /// </summary>
        public System.Int32 FrequenceValeur { get; set; }

        public System.Int32 FrequenceUniteId { get; set; }
    }
}
