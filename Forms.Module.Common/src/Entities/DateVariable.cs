using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   /// <summary>
   /// Date-typed function variable with no data of its own; everything is read by FunctionVariable.
   /// </summary>
   public sealed class DateVariable : FunctionVariable {
      internal DateVariable(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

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

      /// <summary>
      /// Second dispatch pair lets code handle only function variables without a full entity
      /// visitor.
      /// </summary>
      public override void Accept(IFunctionVariableVisitor visitor) {
         visitor.Visit(this);
      }

      public override T Accept<T>(IFunctionVariableSwitch<T> s) {
         return s.Get(this);
      }
   }
}
