/*
 * Data contract locating a sub-form by field name and model Guid, with an optional fiche id, left
 * null when absent, and a serialized byte payload.
 */
namespace Forms.Module.Contracts
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public sealed class SubFormIdentifier
    {
        [DataMember]
        public string FieldName { get; set; }

        [DataMember]
        public Guid ModelUniqueId { get; set; }

        [DataMember]
        public int? FicheId { get; set; }

        [DataMember]
        public byte[] SerializedPrintingElements { get; set; }
    }
}
