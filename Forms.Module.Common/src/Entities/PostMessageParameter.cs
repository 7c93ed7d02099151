/*
 * A DefaultStatementParameter subclass that adds nothing. Parenting and loading go to the base
 * class. The two Accept methods pass this, so an entity visitor or switch reaches the
 * PostMessageParameter overload.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public sealed class PostMessageParameter : DefaultStatementParameter {
      internal PostMessageParameter(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         base.ReadData(entities, element);
      }

      public override void Accept(IEntityVisitor visitor) {
         visitor.Visit(this);
      }

      public override T Accept<T>(IEntitySwitch<T> s) {
         return s.Get(this);
      }
   }
}
