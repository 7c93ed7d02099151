/*
 * Holds an array of Statement entities read from the Statements XML child. SetParent makes this
 * list the parent of each statement.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public sealed class StatementList : Entity {
      private Statement[] m_Statements;

      internal StatementList(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
         // There is no null check here. ReadEntities supplies an empty array when the XML has no
         // Statements child, so the property must not be set to null before this runs.
         foreach (var r in m_Statements)
            r.SetParent(this);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         this.m_Statements = Entity.ReadEntities<Statement>(this, entities, element, "Statements", new Statement[0]);
         base.ReadData(entities, element);
      }

      public Statement[] Statements {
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
