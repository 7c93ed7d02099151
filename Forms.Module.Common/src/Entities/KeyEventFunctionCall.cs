/*
 * Binds a key, given as an optional numeric KeyCode and a KeyModifier, to a FunctionCall. ReadData
 * reads the code as a nullable int, the modifier as an enum, and the call as a child entity.
 * SetParent adopts the call when it is present.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public sealed class KeyEventFunctionCall : Entity {
      private int? m_KeyCode;
      private KeyModifier m_KeyModifier;
      private FunctionCall m_FunctionCall;

      internal KeyEventFunctionCall(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
         if (m_FunctionCall != null)
            m_FunctionCall.SetParent(this);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         // KeyCode stays null when absent rather than becoming 0, so a missing code can be told
         // apart from code 0.
         this.m_KeyCode = Entity.ReadNullableInt(this, entities, element, "KeyCode", null);
         // An absent modifier becomes KeyModifier.None, so this field always holds an enum value.
         this.m_KeyModifier = Entity.ReadEnum<KeyModifier>(this, entities, element, "KeyModifier", KeyModifier.None);
         this.m_FunctionCall = Entity.ReadEntity<FunctionCall>(this, entities, element, "FunctionCall", null);
         base.ReadData(entities, element);
      }

      public int? KeyCode {
         get { return m_KeyCode; }
         set { m_KeyCode = value; }
      }

      public KeyModifier KeyModifier {
         get { return m_KeyModifier; }
         set { m_KeyModifier = value; }
      }

      public FunctionCall FunctionCall {
         get { return m_FunctionCall; }
         set { m_FunctionCall = value; }
      }

      public override void Accept(IEntityVisitor visitor) {
         visitor.Visit(this);
      }

      public override T Accept<T>(IEntitySwitch<T> s) {
         return s.Get(this);
      }
   }
}
