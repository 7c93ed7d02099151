/*
 * Holds layout numbers for a column: a Weight plus optional minimum, maximum and responsive
 * widths. All of them are read as scalars from named XML children. The entity owns no child
 * entities, so SetParent only defers to the base class.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities {
   public sealed class ColumnElement : Entity {
      private double m_Weight;
      private int? m_MinWidth;
      private int? m_MaxWidth;
      private int? m_WidthResponsive;

      internal ColumnElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

      internal override void SetParent(Entity parent) {
         base.SetParent(parent);
      }

      internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
         // Weight falls back to 1 when the XML has no Weight, so two columns with no setting both
         // weigh 1. The width fields below get no such number.
         this.m_Weight = Entity.ReadDouble(this, entities, element, "Weight", 1);
         // The width fields stay null when absent. This keeps "not set" distinct from any number,
         // including 0.
         this.m_MinWidth = Entity.ReadNullableInt(this, entities, element, "MinWidth", null);
         this.m_MaxWidth = Entity.ReadNullableInt(this, entities, element, "MaxWidth", null);
         this.m_WidthResponsive = Entity.ReadNullableInt(this, entities, element, "WidthResponsive", null);
         base.ReadData(entities, element);
      }

      public double Weight {
         get { return m_Weight; }
         set { m_Weight = value; }
      }

      public int? MinWidth {
         get { return m_MinWidth; }
         set { m_MinWidth = value; }
      }

      public int? MaxWidth {
         get { return m_MaxWidth; }
         set { m_MaxWidth = value; }
      }

      public int? WidthResponsive {
         get { return m_WidthResponsive; }
         set { m_WidthResponsive = value; }
      }

      public override void Accept(IEntityVisitor visitor) {
         visitor.Visit(this);
      }

      public override T Accept<T>(IEntitySwitch<T> s) {
         return s.Get(this);
      }
   }
}
