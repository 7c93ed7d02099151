using System.Xml.Serialization;

namespace Forms.Module.Contracts.Services.Anesthesie
{
    /// <summary>
    /// Message header; property names follow the XML element names.
    /// </summary>
    public class enteteMessage
    {
        [XmlElement("identifiantMessage")]
        public double identifiantMessage { get; set; }

        [XmlElement("dateHeureProduction")]
        public string dateHeureProduction { get; set; }

        /// <summary>
        /// Defaults to "réel" so messages carry a mode even when the caller never sets one.
        /// </summary>
        [XmlAttribute("modeTraitement")]
        public string modeTraitement = "réel";

        [XmlElement("emetteur")]
        public ApplicationMessage emetteur { get; set; }

        [XmlElement("destinataire")]
        public ApplicationMessage destinataire { get; set; }
    }

    public class ApplicationMessage
    {
        [XmlElement("agents")]
        public agents agents { get; set; }
    }

    public class agents
    {
        [XmlElement("agent")]
        public agent agent { get; set; }
    }

    public class agent
    {
        [XmlElement("code")]
        public string code { get; set; }

        /// <summary>
        /// Defaults to "application"; the agent is identified by its code.
        /// </summary>
        [XmlAttribute("categorie")]
        public string categorie = "application";
    }
}
