using System.Xml.Serialization;

namespace Forms.Module.Contracts.Services.Anesthesie
{
    /// <summary>
    /// Hospital stay: identifier, entry, exit and responsible unit.
    /// </summary>
    public class venue
    {
        [XmlElement("identifiant")]
        public IdentifiantMessage identifiant { get; set; }

        [XmlElement("entree")]
        public EntreeSortie entree { get; set; }

        [XmlElement("sortie")]
        public EntreeSortie sortie { get; set; }

        [XmlElement("uniteFonctionnelleResponsable")]
        public UniteFonctionnelle uniteFonctionnelleResponsable { get; set; }

    }

    public class EntreeSortie
    {
        [XmlElement("dateHeureOptionnelle")]
        public dateHeure dateHeureOptionnelle { get; set; }
    }

    /// <summary>
    /// Date and hour are separate strings with no format enforced here.
    /// </summary>
    public class dateHeure
    {
        [XmlElement("date")]
        public string date { get; set; }

        [XmlElement("heure")]
        public string heure { get; set; }
    }

    public class UniteFonctionnelle
    {
        [XmlElement("code")]
        public string code { get; set; }

        [XmlElement("libelle")]
        public string libelle { get; set; }
    }
}
