namespace Forms.Module.Contracts
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Typed patient context value with the date it was entered.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class PatientContextValue
    {
        public PatientContextValue() { }

        public PatientContextValue(PatientContextValueType type, object value, DateTime? date)
        {
            this.Type = type;
            // Value is typed object, so the DataContractSerializer must know its runtime type:
            // bool and string are fine, while other types need a known-type declaration.
            this.Value = value;
            this.Date = date;
        }

        /// <summary>
        ///  Type of the value
        /// </summary>
        [DataMember]
        public PatientContextValueType Type { get; set; }

        /// <summary>
        /// Value : boolean value or string value
        /// </summary>
        [DataMember]
        public object Value { get; set; }

        /// <summary>
        /// Date de saisie de la valeur (= date de chargement de la fiche ou mise à jour
        /// depuis la fiche)
        /// </summary>
        [DataMember]
        public DateTime? Date { get; set; }

        /// <summary>
        /// Type custom défini dans le catalogue de paramétrage
        /// </summary>
        [DataMember]
        public string CustomType { get; set; }
    }
}
