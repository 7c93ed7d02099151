using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Utilities.Services;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente une bande annotatrice dans un graphique.
    /// </summary>
    public sealed class XYChartPlotBandElement : Entity
    {
        /// <summary>
        /// The band lies on one axis only, X unless the XML names another.
        /// </summary>
        private XYChartPlotBandAxis m_Axis;
        private Double m_From;
        private Double m_To;
        private Color m_Color;

        internal XYChartPlotBandElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Axis = ReadEnum<XYChartPlotBandAxis>(this, entities, element, "Axis", XYChartPlotBandAxis.X);
            // With no XML values the band covers 0.0 to 1.0 on the chosen axis; order of From and
            // To is not checked.
            m_From = ReadDouble(this, entities, element, "From", 0.0);
            m_To = ReadDouble(this, entities, element, "To", 1.0);
            // Same default colour as the category-chart band: components 0.3, 1.0, 0.0, 0.0.
            m_Color = ReadColor(this, entities, element, "Color", new Color(0.3, 1.0, 0.0, 0.0));
            base.ReadData(entities, element);
        }
        /// <summary>
        /// Obtient ou définit l'axe sur lequel dessiner la bande.
        /// </summary>
        public XYChartPlotBandAxis Axis
        {
            get { return m_Axis; }
            set { m_Axis = value; }
        }
        /// <summary>
        /// Obtient ou définit la position du début de la bande.
        /// </summary>
        public Double From
        {
            get { return m_From; }
            set { m_From = value; }
        }
        /// <summary>
        /// Obtient ou définit la position de la fin de la bande.
        /// </summary>
        public Double To
        {
            get { return m_To; }
            set { m_To = value; }
        }
        /// <summary>
        /// Obtient ou définit la couleur de la bande.
        /// </summary>
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
        /// <summary>
        /// Accepte le visiteur de l'entité.
        /// </summary>
        /// <param name="visitor">Visiteur d'entité.</param>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }
        /// <summary>
        /// Représente le visiteur de l'entité.
        /// </summary>
        /// <typeparam name="T">Type de résultat de la visite.</typeparam>
        /// <param name="s">Visiteur avec résultat de type T.</param>
        /// <returns>Résultat de la visite.</returns>
        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
