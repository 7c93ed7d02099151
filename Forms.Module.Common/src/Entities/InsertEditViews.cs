/*
 * Pairs an Insert with a View called EditView. Both are read from named XML children, with null as
 * the fallback. Neither one is re-parented in SetParent, so this entity only links to them and
 * they keep the parents they already have.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public sealed class InsertEditViews : Entity {
      private Insert m_Insert;
      private View m_EditView;

      internal InsertEditViews(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      /// <summary>
      /// There is nothing to adopt here, so this only sets this entity's own parent through the
      /// base class.
      /// </summary>
      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         this.m_Insert = Entity.ReadEntity<Insert>(this, entities, element, "Insert", null);
         this.m_EditView = Entity.ReadEntity<View>(this, entities, element, "EditView", null);
         base.ReadData(entities, element);
      }

      public Insert Insert {
         get { return m_Insert; }
         set { m_Insert = value; }
      }

      public View EditView {
         get { return m_EditView; }
         set { m_EditView = value; }
      }

      public override void Accept(IEntityVisitor visitor) {
         visitor.Visit(this);
      }

      public override T Accept<T>(IEntitySwitch<T> s) {
         return s.Get(this);
      }
   }
}
