/*
 * An abstract element that wraps a single Content element. ReadData loads Content as an Element,
 * null when absent. SetParent re-parents it to this container after the base class has run.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public abstract class ContainerElement : Element {
      private Element m_Content;

      /// <summary>
      /// The constructor is internal, so only types in this assembly can derive from this class.
      /// </summary>
      internal ContainerElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
         if (m_Content != null) m_Content.SetParent(this);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         this.m_Content = Entity.ReadEntity<Element>(this, entities, element, "Content", null);
         base.ReadData(entities, element);
      }

      public Element Content {
         get { return m_Content; }
         set { m_Content = value; }
      }
   }
}
