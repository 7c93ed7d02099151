/*
 * Abstract element that adds a list of InsertViews on top of SingleValueSourceElement. ReadData
 * loads the list before delegating to the base reader, and SetParent attaches each InsertViews to
 * this element after the base link is set. When the drawing width is unknown, a fixed default
 * applies.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Utilities.Services;

namespace Forms.Module.Common.Entities
{
    public abstract class MultipleInsertElement : SingleValueSourceElement
    {
        private InsertViews[] m_InsertsViews;
        internal MultipleInsertElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // Because ReadData defaults to an empty array, a missing InsertsViews element makes
            // this loop do nothing.
            foreach (InsertViews view in m_InsertsViews)
                view.SetParent(this);
        }
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // An empty array, not null, is the fallback when the XML has no InsertsViews entry.
            m_InsertsViews = ReadEntities<InsertViews>(this, entities, element, "InsertsViews", new InsertViews[0]);
            base.ReadData(entities, element);
        }
        /// <summary>
        /// Obtient ou définit le modèle des insertions.
        /// </summary>
        [Value(Fallback = "param_value_null")]
        public InsertViews[] InsertsViews
        {
            get { return m_InsertsViews; }
            set { m_InsertsViews = value; }
        }
        /// <summary>
        /// Obtient la largeur de la zone de dessin lorsqu'elle est inconnue.
        /// </summary>
        public override int? DefaultWidth
        {
            // The value is a constant and does not depend on how many InsertsViews there are.
            get { return 400; }
        }
    }
}
