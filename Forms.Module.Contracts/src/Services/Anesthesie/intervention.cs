using System.Xml.Serialization;

namespace Forms.Module.Contracts.Services.Anesthesie
{
    public class intervention
    {
        [XmlElement("identifiant")]
        public IdentifiantMessage identifiant { get; set; }

        [XmlElement("debut")]
        public dateHeure debut { get; set; }

        [XmlElement("fin")]
        public dateHeure fin { get; set; }

        [XmlElement("uniteFonctionnelle")]
        public UniteFonctionnelle uniteFonctionnelle { get; set; }

        /// <summary>
        /// Serialized as libelle although the property is named libelleIntervention.
        /// </summary>
        [XmlElement("libelle")]
        public string libelleIntervention { get; set; }

        [XmlElement("demande")]
        public Demande demande { get; set; }

        /// <summary>
        /// Element name starts with a capital letter, unlike the others in this block.
        /// </summary>
        [XmlElement("UniteFonctionnelleHebergement")]
        public UniteFonctionnelle UniteFonctionnelleHebergement{ get; set; }
    }

    public class Demande
    {
        [XmlElement("datePrescription")]
        public dateHeure datePrescription { get; set; }

        [XmlElement("medecin")]
        public Medecin medecin { get; set; }

        [XmlElement("uniteFonctionnelle")]
        public UniteFonctionnelle uniteFonctionnelle { get; set; }

    }

    /// <summary>
    /// Prescribing doctor; both numeroAdeli and noRPPS may be sent.
    /// </summary>
    public class Medecin
    {
        [XmlElement("numeroAdeli")]
        public string numeroAdeli { get; set; }

        [XmlElement("noRPPS")]
        public string noRPPS { get; set; }

        [XmlElement("identification")]
        public identification identification { get; set; }

        [XmlElement("personne")]
        public PersonnePhysique personne { get; set; }

    }
}
