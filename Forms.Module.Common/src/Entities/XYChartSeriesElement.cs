using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Utilities.Services;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente une série de données.
    /// </summary>
    public sealed class XYChartSeriesElement : Entity
    {
        /// <summary>
        /// Value and Name are owned children and get re-parented; the three fields are references
        /// and are not.
        /// </summary>
        private ValueSource m_Value;
        private TranslatedString m_Name;
        private ModelField m_XAxisField;
        private ModelField m_YAxisField;
        private ModelField m_TooltipField;
        private XYChartSeriesType m_Type;
        private XYChartMarker m_Marker;
        private Color? m_Color;

        internal XYChartSeriesElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        /// <summary>
        /// Null checks let a series exist without a value source or a name.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            if (m_Value != null)
                m_Value.SetParent(this);

            if (m_Name != null)
                m_Name.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Absent nodes leave every reference null; the type defaults to points and the marker
            // to circle.
            m_Value = ReadEntity<ValueSource>(this, entities, element, "Value", null);
            m_Name = ReadEntity<TranslatedString>(this, entities, element, "Name", null);
            m_XAxisField = ReadEntity<ModelField>(this, entities, element, "XAxisField", null);
            m_YAxisField = ReadEntity<ModelField>(this, entities, element, "YAxisField", null);
            m_TooltipField = ReadEntity<ModelField>(this, entities, element, "TooltipField", null);
            m_Type = ReadEnum<XYChartSeriesType>(this, entities, element, "Type", XYChartSeriesType.Points);
            m_Marker = ReadEnum<XYChartMarker>(this, entities, element, "Marker", XYChartMarker.Circle);
            // A null colour means none was set, as opposed to a fixed default.
            m_Color = ReadNullableColor(this, entities, element, "Color", null);
            base.ReadData(entities, element);
        }
        /// <summary>
        /// Obtient ou définit la source des points de la série de donnée.
        /// </summary>
        public ValueSource Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
        /// <summary>
        /// Obtient ou définit le nom de la série de donnée.
        /// </summary>
        public TranslatedString Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// Obtient ou définit le champ de valeur de l'axe X des points de la série de donnée.
        /// </summary>
        [Value(Fallback = "param_value_null")]
        public ModelField XAxisField
        {
            get { return m_XAxisField; }
            set { m_XAxisField = value; }
        }
        /// <summary>
        /// Obtient ou définit le champ de valeur de l'axe Y des points de la série de donnée.
        /// </summary>
        [Value(Fallback = "param_value_null")]
        public ModelField YAxisField
        {
            get { return m_YAxisField; }
            set { m_YAxisField = value; }
        }
        /// <summary>
        /// Obtient ou définit le champ du texte des point de la série de donnée.
        /// </summary>
        [Value(Fallback = "param_value_null")]
        public ModelField TooltipField
        {
            get { return m_TooltipField; }
            set { m_TooltipField = value; }
        }
        /// <summary>
        /// Obtient ou définit le type de représentation visuelle de la série de données.
        /// </summary>
        public XYChartSeriesType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
        /// <summary>
        /// Obtient ou définit le type de marqueur dessiné aux points de la série de données.
        /// </summary>
        public XYChartMarker Marker
        {
            get { return m_Marker; }
            set { m_Marker = value; }
        }
        /// <summary>
        /// Obtient ou définit la couleur de la série de donnée.
        /// </summary>
        public Color? Color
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
