/*
 * A FunctionParameter subclass with no fields of its own. SetParent and ReadData only defer to the
 * base class. Each Accept passes this, so the compiler picks the StringParameter overload on the
 * visitor or switch.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public sealed class StringParameter : FunctionParameter {
      internal StringParameter(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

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
      /// A separate dispatch path for code that visits only function parameters, not all entities.
      /// </summary>
      public override void Accept(IFunctionParameterVisitor visitor) {
         visitor.Visit(this);
      }

      public override T Accept<T>(IFunctionParameterSwitch<T> s) {
         return s.Get(this);
      }
   }
}
