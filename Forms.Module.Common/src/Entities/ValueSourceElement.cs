/*
 * An abstract ContainableElement that adds a second dispatch path. Every concrete subclass must
 * implement Accept for IValueSourceElementVisitor and IValueSourceElementSwitch. SetParent and
 * ReadData only defer to the base class.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public abstract class ValueSourceElement : ContainableElement {
      public abstract void Accept(IValueSourceElementVisitor visitor);
      public abstract T Accept<T>(IValueSourceElementSwitch<T> s);

      internal ValueSourceElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         base.ReadData(entities, element);
      }
   }
}
