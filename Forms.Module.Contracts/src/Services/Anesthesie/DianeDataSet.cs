using System.Collections.Generic;
using System.Xml.Serialization;

namespace Forms.Module.Contracts.Services.Anesthesie
{
    /// <summary>
    /// Root of the XML message with the anesthesia charting system; element and attribute names
    /// must match the exchanged schema exactly.
    /// </summary>
    [XmlRoot("dianeDataSet")]
    public class DianeDataSet
    {
        [XmlElement("enteteMessage")]
        public enteteMessage enteteMessage { get; set; }

        [XmlElement("patient")]
        public patient patient { get; set; }

        /// <summary>
        /// Written as an attribute on the root element.
        /// </summary>
        [XmlAttribute("version")]
        public float version { get; set; }

        [XmlElement("venue")]
        public venue venue { get; set; }

        [XmlElement("intervention")]
        public intervention intervention { get; set; }

        /// <summary>
        /// Each item becomes a repeated idField element directly under the root, with no wrapper
        /// element.
        /// </summary>
        [XmlElement("idField")]
        public List<idField> idFields { get; set; }
    }
}
