using System.Collections.Generic;
using System.Xml.Serialization;

namespace Forms.Module.Contracts.Services.Anesthesie
{
    /// <summary>
    /// Signed field entry; numero and idEasily are attributes, each line a repeated ligne element.
    /// </summary>
    public class idField
    {
        [XmlAttribute("numero")]
        public int numero { get; set; }

        [XmlAttribute("idEasily")]
        public string idEasily { get; set; }

        [XmlElement("ligne")]
        public List<ligne> lignes { get; set; }
    }



    public class ligne
    {
        [XmlAttribute("numero")]
        public int numero { get; set; }

        [XmlElement("identification")]
        public identification identification { get; set; }

        [XmlElement("dateHeureProduction")]
        public string dateHeureProduction { get; set; }

        [XmlElement("acteur")]
        public acteur acteur { get; set; }
    }

    public class identification
    {
        [XmlElement("code")]
        public string code { get; set; }

        [XmlElement("libelle")]
        public string libelle { get; set; }
    }

    public class acteur
    {
        /// <summary>
        /// Int numbers are always written, as 0 when unset.
        /// </summary>
        [XmlElement("numeroAdeli")]
        public int numeroAdeli { get; set; }

        [XmlElement("noRPPS")]
        public long noRPPS { get; set; }

        [XmlElement("cps")]
        public int cps { get; set; }

        /// <summary>
        /// No XmlElement attribute, so the element name is the property name personne.
        /// </summary>
        public personne personne { get; set; }

        [XmlElement("type")]
        public int type{ get;set;}

    }

    public class personne
    {
        /// <summary>
        /// Holds the usual name but is written under the element name type.
        /// </summary>
        [XmlElement("type")]
        public string nomusuel { get; set; }

        /// <summary>
        /// Each Prenom is an item element that itself wraps a prenom child.
        /// </summary>
        [XmlArray("prenoms")]
        [XmlArrayItem("prenom")]
        public List<Prenom> prenoms{ get; set; }
    }


    public class Prenom
    {
        [XmlElement("prenom")]
        public string prenompersonne { get; set; }

    }

}
