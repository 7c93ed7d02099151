/*
 * An abstract ModelField that also holds an array of InsertReference children. The array is read
 * from the References XML child and each entry is adopted in SetParent.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public abstract class InsertModelField : ModelField {
      private InsertReference[] m_References;

      internal InsertModelField(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
         // References must not be null when this runs. The reader supplies an empty array when the
         // XML has no References child, but the setter can still store null.
         foreach (var r in m_References)
            r.SetParent(this);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         this.m_References = Entity.ReadEntities<InsertReference>(this, entities, element, "References", new InsertReference[0]);
         base.ReadData(entities, element);
      }

      public InsertReference[] References {
         get { return m_References; }
         set { m_References = value; }
      }
   }
}
