/*
 * A FunctionParameter that also refers to a Nomenclature. The Nomenclature is read from its XML
 * child before the base class reads its data. SetParent does not adopt it. The four Accept
 * overloads dispatch this type to entity and function-parameter visitors and switches.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public sealed class NomenclatureParameter : FunctionParameter {
      private Nomenclature m_Nomenclature;

      internal NomenclatureParameter(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         // This is null when the XML has no Nomenclature child.
         this.m_Nomenclature = Entity.ReadEntity<Nomenclature>(this, entities, element, "Nomenclature", null);
         base.ReadData(entities, element);
      }

      public Nomenclature Nomenclature {
         get { return m_Nomenclature; }
         set { m_Nomenclature = value; }
      }

      public override void Accept(IEntityVisitor visitor) {
         visitor.Visit(this);
      }

      public override T Accept<T>(IEntitySwitch<T> s) {
         return s.Get(this);
      }

      /// <summary>
      /// Dispatch for visitors that handle only function parameters.
      /// </summary>
      public override void Accept(IFunctionParameterVisitor visitor) {
         visitor.Visit(this);
      }

      public override T Accept<T>(IFunctionParameterSwitch<T> s) {
         return s.Get(this);
      }
   }
}
