/*
 * Serializable alert record tied to a DossierId and an optional PatId. It carries alert dates, a
 * label, a responsable, a type, a visibility level and reminder settings. Binary serialization
 * stores the compiler-made backing field of each auto-property, so renaming or retyping a property
 * changes the stored form.
 */
using System;

namespace Forms.Module.Contracts.Services.CapMaternite
{
    [Serializable]
    public class RmiAlerte
    {
        public bool AlerteActive { get; set; }

        public string AlerteAutoCode { get; set; }

        public int? AlerteAutoId { get; set; }

        public DateTime AlerteDate { get; set; }

        public DateTime AlerteDateCreation { get; set; }

        public int AlerteId { get; set; }

        public int AlerteIntCreation { get; set; }

        public string AlerteLibelle { get; set; }

        /// <summary>
        /// AlerteRappelFin, AlerteRappelIntervalle, AlerteRappelPremier and AlerteRappelStop are
        /// nullable. Nothing in this class ties them to AlerteRappelType.
        /// </summary>
        public byte? AlerteRappelFin { get; set; }

        public short? AlerteRappelIntervalle { get; set; }

        public DateTime? AlerteRappelPremier { get; set; }

        public DateTime? AlerteRappelStop { get; set; }

        public short AlerteRappelType { get; set; }

        public string AlerteResponsable { get; set; }

        public int AlerteResponsableId { get; set; }

        public byte AlerteType { get; set; }

        public short AlerteVisibilite { get; set; }

        public int DossierId { get; set; }

        public int? PatId { get; set; }
    }
}
