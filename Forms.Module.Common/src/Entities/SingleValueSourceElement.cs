/*
 * An abstract ValueSourceElement holding one ValueSource. The value is read from the Value XML
 * child, null when absent, and adopted in SetParent.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public abstract class SingleValueSourceElement : ValueSourceElement {
      /// <summary>
      /// The field is protected rather than private, so subclasses can read or replace it directly
      /// without going through the Value property.
      /// </summary>
      protected ValueSource m_Value;

      internal SingleValueSourceElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
         if (m_Value != null)
            m_Value.SetParent(this);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         this.m_Value = Entity.ReadEntity<ValueSource>(this, entities, element, "Value", null);
         base.ReadData(entities, element);
      }

      public ValueSource Value {
         get { return m_Value; }
         set { m_Value = value; }
      }
   }
}
