/*
 * Serializable coded value for a patient, optionally tied to a venue. It carries its
 * DictionnaireDPC definition, and the value is held as text, float, nullable date or
 * TypeBooleenDpc.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public sealed class DPC
    {
        public String Code { get; set; }
        public DateTime DateModification { get; set; }
        public DateTime DateReference { get; set; }
        public DictionnaireDPC DictionnaireDPC { get; set; }
        public Int32 IntervenantId { get; set; }
        public Boolean IsHistorique { get; set; }
        /// <summary>
        /// A separate flag; nothing here keeps IsNumeric, Valeur and ValeurNumerique consistent.
        /// </summary>
        public Boolean IsNumeric { get; set; }
        public Int32 PatientId { get; set; }
        public String Unite { get; set; }
        public String Valeur { get; set; }
        public float ValeurNumerique { get; set; }
        public DateTime? ValeurDate { get; set; }
        public TypeBooleenDpc ValeurBooleen { get; set; }
        public Int32? VenueId { get; set; }
    }
}
