using System.Collections.Generic;
using System.Xml.Serialization;

namespace Forms.Module.Contracts.Services.Anesthesie
{
    /// <summary>
    /// Patient block: identifiers plus civil identity.
    /// </summary>
    public class patient
    {
        [XmlElement("identifiant")]
        public IdentifiantMessage identifiant { get; set; }

        [XmlElement("personnePhysique")]
        public PersonnePhysique personnePhysique { get; set; }

    }

    /// <summary>
    /// Holds the issuer and receiver sides of an identifier, each optional.
    /// </summary>
    public class IdentifiantMessage
    {
        [XmlElement("emetteur")]
        public EmetteurRecepteur emetteur { get; set; }

        [XmlElement("recepteur")]
        public EmetteurRecepteur recepteur { get; set; }
    }


    public class PersonnePhysique
    {
        [XmlAttribute("sexe")]
        public string sexe { get; set; }

        [XmlElement("nomUsuel")]
        public string nomUsuel { get; set; }

        [XmlElement("nomNaissance")]
        public string nomNaissance { get; set; }

        [XmlElement("prenoms")]
        public Prenom prenoms { get; set; }

        [XmlElement("adresses")]
        public PatientAdresse adresses { get; set; }

        /// <summary>
        /// Wrapped list: a telephones element containing telephone items.
        /// </summary>
        [XmlArray("telephones")]
        [XmlArrayItem("telephone")]
        public List<TelephoneXML> telephones { get; set; }

        /// <summary>
        /// Date kept as a string, so its format is whatever the producer writes.
        /// </summary>
        [XmlElement("dateNaissance")]
        public DateNaissanceXML dateNaissance { get; set; }

        [XmlElement("lieunaissance")]
        public LieuNiassanceXml lieunaissance { get; set; }

        [XmlElement("email")]
        public string email { get; set; }

        [XmlElement("securitesociale")]
        public string securitesociale { get; set; }

        [XmlElement("situation")]
        public string situation { get; set; }
    }

    public class DateNaissanceXML
    {
        [XmlElement("date")]
        public string date { get; set; }
    }

    public class LieuNiassanceXml
    {
        [XmlElement("villenaissance")]
        public string villenaissance { get; set; }
    }


    public class TelephoneXML
    {
        /// <summary>
        /// Number is written as element text, not as a child element.
        /// </summary>
        [XmlText]
        public string telephone;
    }

    public class PatientAdresse
    {

        [XmlElement("adresse")]
        public AdresseXml adresse { get; set; }

        /// <summary>
        /// Each address line becomes a repeated ligne element.
        /// </summary>
        [XmlElement("ligne")]
        public List<string> ligne { get; set; }

        /// <summary>
        /// Property name differs from the XML name ville.
        /// </summary>
        [XmlElement("ville")]
        public string villeAdresse { get; set; }

        [XmlElement("codePostal")]
        public string codePostal { get; set; }
    }

    public class AdresseXml
    {
        [XmlAttribute("categorie")]
        public string categorie { get; set; }
    }

    /// <summary>
    /// Identifier value either in a valeur child or as bare text; both can be set.
    /// </summary>
    public class EmetteurRecepteur
    {
        [XmlAttribute("etat")]
        public string etat { get; set; }

        [XmlAttribute("portee")]
        public string portee { get; set; }

        [XmlAttribute("referent")]
        public string referent { get; set; }

        [XmlElement("valeur")]
        public string valeur { get; set; }

        [XmlText]
        public string valeurSansBalise { get; set; }
    }
}
