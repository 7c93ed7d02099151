/*
 * Pairs a ModelField with an Expression named Value. ReadData loads both from named XML children,
 * null when absent. SetParent adopts only the Expression and leaves the ModelField as a link.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public sealed class InsertFieldValue : Entity {
      /// <summary>
      /// This field is not passed to SetParent, so the ModelField keeps its own parent.
      /// </summary>
      private ModelField m_Field;
      private Expression m_Value;

      internal InsertFieldValue(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
         // The check covers both a missing Value child in the XML and a null assigned through the
         // property.
         if (m_Value != null) m_Value.SetParent(this);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         this.m_Field = Entity.ReadEntity<ModelField>(this, entities, element, "Field", null);
         this.m_Value = Entity.ReadEntity<Expression>(this, entities, element, "Value", null);
         base.ReadData(entities, element);
      }

      public ModelField Field {
         get { return m_Field; }
         set { m_Field = value; }
      }

      public Expression Value {
         get { return m_Value; }
         set { m_Value = value; }
      }

      public override void Accept(IEntityVisitor visitor) {
         visitor.Visit(this);
      }

      public override T Accept<T>(IEntitySwitch<T> s) {
         return s.Get(this);
      }
   }
}
