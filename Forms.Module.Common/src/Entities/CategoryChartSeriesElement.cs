using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Utilities.Services;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente une série de données.
    /// </summary>
    public sealed class CategoryChartSeriesElement : Entity
    {
        private TranslatedString m_Name;
        private ModelField m_ValueAxisField;
        private CategoryChartSeriesType m_Type;
        private Color? m_Color;

        internal CategoryChartSeriesElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        /// <summary>
        /// Only the name is re-parented; the value-axis field is a reference, not an owned child.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            if (m_Name != null)
                m_Name.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Missing nodes fall back: no name, no field, a line series, and no colour.
            m_Name = ReadEntity<TranslatedString>(this, entities, element, "Name", null);
            m_ValueAxisField = ReadEntity<ModelField>(this, entities, element, "ValueAxisField", null);
            // Line is the default when the XML omits the type.
            m_Type = ReadEnum<CategoryChartSeriesType>(this, entities, element, "Type", CategoryChartSeriesType.Line);
            // A null colour is kept as null, so the renderer's own default applies instead of a
            // fixed colour.
            m_Color = ReadNullableColor(this, entities, element, "Color", null);
            base.ReadData(entities, element);
        }
        /// <summary>
        /// Obtient ou définit le nom de la série de données.
        /// </summary>
        public TranslatedString Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// Obtient ou définit le champ de valeur de l'axe Y de la série de données.
        /// </summary>
        [Value(Fallback = "param_value_null")]
        public ModelField ValueAxisField
        {
            get { return m_ValueAxisField; }
            set { m_ValueAxisField = value; }
        }
        /// <summary>
        /// Obtient ou définit le type de représentation visuelle de la série de données.
        /// </summary>
        public CategoryChartSeriesType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
        /// <summary>
        /// Obtient ou définit la couleur de la série de données.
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
