/*
 * Serializable patient record that aggregates other contract types. It holds arrays of Adresse,
 * Email, Telephone, MotifVenue and Personne, plus a LieuNaissance, alongside identity strings,
 * dates and flags. PatientLoadSettings carries Inclure flags named after these parts.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public sealed class Patient
    {
        public String ActiviteSocioProfessionnelle { get; set; }
        /// <summary>
        /// AncienIdPatient and PortailIdPatient are nullable ids kept apart from the non-nullable
        /// Id.
        /// </summary>
        public Int32? AncienIdPatient { get; set; }
        public Adresse[] Adresses { get; set; }
        public String CategorieSocioProfessionnelle { get; set; }
        public Boolean Confidentiel { get; set; }
        /// <summary>
        /// Every date on a Patient is nullable, so an unset date reads null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? DateCreation { get; set; }
        public DateTime? DateModification { get; set; }
        public DateTime? DateDeces { get; set; }
        public DateTime? DateNaissance { get; set; }
        public Email[] Emails { get; set; }
        public Int32 Id { get; set; }
        public Boolean IdentiteDefinitive { get; set; }
        public String Insa { get; set; }
        public String Insc { get; set; }
        public String IdentifiantNational { get; set; }
        public String Ins { get; set; }
        public String Ipp { get; set; }
        public LieuNaissance LieuNaissance { get; set; }
        public MotifVenue[] MotifsVenue { get; set; }
        public Int32? NationaliteId { get; set; }
        public String Nom { get; set; }
        public String NomNaissance { get; set; }
        public Int32? PortailIdPatient { get; set; }
        public String Prenom { get; set; }
        public Sexe Sexe { get; set; }
        public String SiteCode { get; set; }
        public SituationFamille Situation { get; set; }
        public Telephone[] Telephones { get; set; }
        public Personne[] Personnes { get; set; }
    }
}
