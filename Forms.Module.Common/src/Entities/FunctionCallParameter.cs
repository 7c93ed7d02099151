/*
 * Pairs a FunctionParameter with an Expression. Both are read from named XML children and may be
 * null. Only the expression is owned: SetParent re-parents it, while the FunctionParameter stays a
 * plain reference.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public sealed class FunctionCallParameter : Entity {
      /// <summary>
      /// SetParent never touches this parameter, so it keeps its own parent and is not adopted by
      /// this entity.
      /// </summary>
      private FunctionParameter m_FunctionParameter;
      private Expression m_ExpressionParameter;

      internal FunctionCallParameter(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
         if (m_ExpressionParameter != null)
            m_ExpressionParameter.SetParent(this);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         this.m_FunctionParameter = Entity.ReadEntity<FunctionParameter>(this, entities, element, "FunctionParameter", null);
         // This is null when the XML has no ExpressionParameter child, which is why SetParent
         // checks it.
         this.m_ExpressionParameter = Entity.ReadEntity<Expression>(this, entities, element, "ExpressionParameter", null);
         base.ReadData(entities, element);
      }

      public FunctionParameter FunctionParameter {
         get { return m_FunctionParameter; }
         set { m_FunctionParameter = value; }
      }

      public Expression ExpressionParameter {
         get { return m_ExpressionParameter; }
         set { m_ExpressionParameter = value; }
      }

      public override void Accept(IEntityVisitor visitor) {
         visitor.Visit(this);
      }

      public override T Accept<T>(IEntitySwitch<T> s) {
         return s.Get(this);
      }
   }
}
