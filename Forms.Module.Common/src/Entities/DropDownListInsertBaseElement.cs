/*
 * An abstract base for drop-down list elements. Each one carries two value sources, a ValueField
 * link, an IsEnable expression, a hint text and an OnItemSelected call. ReadData loads each from
 * its named XML child, leaving it null when absent, and then lets ValueSourceElement read the
 * rest. SetParent adopts five of the six children, while ValueField is only pointed at.
 * DefaultWidth reports 200.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public abstract class DropDownListInsertBaseElement : ValueSourceElement {
      private ValueSource m_MultipleInsertValue;
      private ValueSource m_Value;
      /// <summary>
      /// This field is not passed to SetParent, so the ModelField it refers to keeps whatever
      /// parent it already has.
      /// </summary>
      private ModelField m_ValueField;
      private Expression m_IsEnable;
      private TranslatedString m_HintText;
      private FunctionCall m_OnItemSelected;

      internal DropDownListInsertBaseElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
         // Each child is checked for null because ReadEntity yields null for a missing XML child,
         // and every setter accepts null.
         if (m_MultipleInsertValue != null)
            m_MultipleInsertValue.SetParent(this);
         if (m_Value != null)
            m_Value.SetParent(this);
         if (m_IsEnable != null)
            m_IsEnable.SetParent(this);
         if (m_HintText != null)
            m_HintText.SetParent(this);
         if (m_OnItemSelected != null)
            m_OnItemSelected.SetParent(this);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         // MultipleInsertValue and Value are both read as ValueSource, but from different XML
         // children.
         this.m_MultipleInsertValue = Entity.ReadEntity<ValueSource>(this, entities, element, "MultipleInsertValue", null);
         this.m_Value = Entity.ReadEntity<ValueSource>(this, entities, element, "Value", null);
         this.m_ValueField = Entity.ReadEntity<ModelField>(this, entities, element, "ValueField", null);
         this.m_IsEnable = Entity.ReadEntity<Expression>(this, entities, element, "IsEnable", null);
         this.m_HintText = Entity.ReadEntity<TranslatedString>(this, entities, element, "HintText", null);
         this.m_OnItemSelected = Entity.ReadEntity<FunctionCall>(this, entities, element, "OnItemSelected", null);
         base.ReadData(entities, element);
      }

      public ValueSource MultipleInsertValue {
         get { return m_MultipleInsertValue; }
         set { m_MultipleInsertValue = value; }
      }

      public ValueSource Value {
         get { return m_Value; }
         set { m_Value = value; }
      }

      public ModelField ValueField {
         get { return m_ValueField; }
         set { m_ValueField = value; }
      }

      public Expression IsEnable {
         get { return m_IsEnable; }
         set { m_IsEnable = value; }
      }

      public TranslatedString HintText {
         get { return m_HintText; }
         set { m_HintText = value; }
      }

      public FunctionCall OnItemSelected {
         get { return m_OnItemSelected; }
         set { m_OnItemSelected = value; }
      }

      /// <summary>
      /// A fixed 200 regardless of content. A subclass that is not sealed off may override it
      /// again.
      /// </summary>
      public override int? DefaultWidth {
         get { return 200; }
      }
   }
}
