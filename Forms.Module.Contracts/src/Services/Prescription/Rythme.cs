/*
 * Dosage rhythm: a RythmeType, lists of day-moment ids and fixed times, a times-per-day count, an
 * optional minimum interval and a frequency, each value paired with a unit id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Prescription
{
    /// <summary>
    /// Every member is a [DataMember], so both serializers transfer this data.
    /// </summary>
    [Serializable]
    [DataContract]
    public class
      Rythme
    {
        [DataMember]
        public System.Int32 Id { get; set; }
        [DataMember]
        public global::Forms.Module.Contracts.Services.Prescription.RythmeType TypeRythme { get; set; }
        /// <summary>
        /// MomentsJourneId holds plain ints that nothing here checks. Like HorairesFixe, it may be
        /// null, empty or contain duplicates.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<System.Int32> MomentsJourneId { get; set; }
        [DataMember]
        public System.Collections.Generic.List<System.TimeSpan> HorairesFixe { get; set; }
        [DataMember]
        public System.Int32 NombreFoisJour { get; set; }
        /// <summary>
        /// IntervalleMinValeur and IntervalleMinUniteId are both nullable, while NombreFoisJour,
        /// FrequenceValeur and FrequenceUniteId are not and default to 0 when unset.
        /// </summary>
        [DataMember]
        public System.Nullable<System.Int32> IntervalleMinValeur { get; set; }

        [DataMember]
        public System.Nullable<System.Int32> IntervalleMinUniteId { get; set; }

        [DataMember]
        public System.Int32 FrequenceValeur { get; set; }

        [DataMember]
        public System.Int32 FrequenceUniteId { get; set; }
    }
}
