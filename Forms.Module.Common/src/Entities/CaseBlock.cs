/*
 * Pairs a Case expression with a StatementList. ReadData loads each one from its named XML child
 * and leaves it null when that child is missing. SetParent then makes this block the parent of
 * whichever of them exist.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public sealed class CaseBlock : Entity {
      private Expression m_Case;
      private StatementList m_Statements;

      internal CaseBlock(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
         // Both checks are needed because either child may be absent from the XML or set to null
         // through its property.
         if (m_Case != null) m_Case.SetParent(this);
         if (m_Statements != null) m_Statements.SetParent(this);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         this.m_Case = Entity.ReadEntity<Expression>(this, entities, element, "Case", null);
         this.m_Statements = Entity.ReadEntity<StatementList>(this, entities, element, "Statements", null);
         base.ReadData(entities, element);
      }

      public Expression Case {
         get { return m_Case; }
         set { m_Case = value; }
      }

      public StatementList Statements {
         get { return m_Statements; }
         set { m_Statements = value; }
      }

      public override void Accept(IEntityVisitor visitor) {
         visitor.Visit(this);
      }

      public override T Accept<T>(IEntitySwitch<T> s) {
         return s.Get(this);
      }
   }
}
