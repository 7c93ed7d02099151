/*
 * An abstract containable element holding a Label, a rich-text tooltip, an IsClickable expression,
 * a Callback and an array of ChildFicheParameter entries. ReadData loads all five from named XML
 * children before ContainableElement reads its data. Single children are null when absent, and the
 * array is empty when absent. SetParent adopts every non-null single child and each parameter.
 * DefaultWidth is a fixed 100.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public abstract class OpenChildFicheElement : ContainableElement {
      private TranslatedString m_Label;
      private TranslatedRichText m_TooltipRichText;
      private Expression m_IsClickable;
      private FunctionCall m_Callback;
      private ChildFicheParameter[] m_Parameters;
      
      internal OpenChildFicheElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
         if (m_Label != null)
            m_Label.SetParent(this);
         if (m_TooltipRichText != null) 
            m_TooltipRichText.SetParent(this);
         if (m_IsClickable != null)
            m_IsClickable.SetParent(this);
         if (m_Callback != null)
            m_Callback.SetParent(this);
         // This loop has no null check. Parameters must hold an array when SetParent runs, which
         // the reader guarantees only until the setter stores null.
         foreach (var r in m_Parameters)
            r.SetParent(this);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         this.m_Label = Entity.ReadEntity<TranslatedString>(this, entities, element, "Label", null);
         this.m_TooltipRichText = Entity.ReadEntity<TranslatedRichText>(this, entities, element, "TooltipRichText", null);
         this.m_IsClickable = Entity.ReadEntity<Expression>(this, entities, element, "IsClickable", null);
         this.m_Callback = Entity.ReadEntity<FunctionCall>(this, entities, element, "Callback", null);
         // With the empty-array default, an element whose XML has no Parameters child still has an
         // array for SetParent to loop over.
         this.m_Parameters = Entity.ReadEntities<ChildFicheParameter>(this, entities, element, "Parameters", new ChildFicheParameter[0]);
         base.ReadData(entities, element);
      }

      public TranslatedString Label {
         get { return m_Label; }
         set { m_Label = value; }
      }

      public TranslatedRichText TooltipRichText {
         get { return m_TooltipRichText; }
         set { m_TooltipRichText = value; }
      }

      public Expression IsClickable {
         get { return m_IsClickable; }
         set { m_IsClickable = value; }
      }

      public FunctionCall Callback {
         get { return m_Callback; }
         set { m_Callback = value; }
      }

      public ChildFicheParameter[] Parameters {
         get { return m_Parameters; }
         set { m_Parameters = value; }
      }

      /// <summary>
      /// This is half the 200 that DropDownListInsertBaseElement reports. A subclass that is not
      /// sealed off may override it.
      /// </summary>
      public override int? DefaultWidth {
         get { return 100; }
      }
   }
}
