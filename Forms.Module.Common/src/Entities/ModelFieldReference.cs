/*
 * Wraps a single link to a ModelField. The link is read from the ModelField XML child and is null
 * when that child is absent.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public sealed class ModelFieldReference : Entity {
      private ModelField m_ModelField;

      internal ModelFieldReference(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      /// <summary>
      /// SetParent leaves the referenced ModelField alone, so linking to it never changes that
      /// field's parent. Only this wrapper's own parent is set.
      /// </summary>
      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         this.m_ModelField = Entity.ReadEntity<ModelField>(this, entities, element, "ModelField", null);
         base.ReadData(entities, element);
      }

      /// <summary>
      /// The setter swaps the target without touching the parent of either the old field or the new
      /// one.
      /// </summary>
      public ModelField ModelField {
         get { return m_ModelField; }
         set { m_ModelField = value; }
      }

      public override void Accept(IEntityVisitor visitor) {
         visitor.Visit(this);
      }

      public override T Accept<T>(IEntitySwitch<T> s) {
         return s.Get(this);
      }
   }
}
