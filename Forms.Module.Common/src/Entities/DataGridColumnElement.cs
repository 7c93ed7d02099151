/*
 * Holds one data grid column read from an XML element: a translated label, a relative weight that
 * sets its share of the grid width, an optional attached model field, and four flags whose
 * fallback is true. ReadData fills these fields before the base container reads the rest of the
 * element. SetParent makes the column the label's parent. The column reports zero size and
 * alignment of its own and renders only through its Content.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Printing;

namespace Forms.Module.Common.Entities
{
	public sealed class DataGridColumnElement : ContainerElement
	{
		private TranslatedString		m_Label;
		private double					m_Weight;
		private ModelField				m_AttachedField;
		private bool					m_Groupable;
		private bool					m_Sortable;
		private bool					m_Filterable;
		private bool					m_FreeFilterEntry;

		internal DataGridColumnElement(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
			// The label is optional; its fallback on read is null, so it is re-parented only when
			// present.
			if (m_Label != null)
				m_Label.SetParent(this);
		}

		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			m_Label = Entity.ReadEntity<TranslatedString>(this, entities, element, "Label", null);
			// 1.0 is the fallback weight, so columns without one get equal shares of the grid
			// width.
			m_Weight = Entity.ReadDouble(this, entities, element, "Weight", 1.0);
			m_AttachedField = Entity.ReadEntity<ModelField>(this, entities, element, "AttachedField", null);
			m_Groupable = Entity.ReadBool(this, entities, element, "Groupable", true);
			m_Sortable = Entity.ReadBool(this, entities, element, "Sortable", true);
			m_Filterable = Entity.ReadBool(this, entities, element, "Filterable", true);
			m_FreeFilterEntry = Entity.ReadBool(this, entities, element, "FreeFilterEntry", true);
			// Column fields are read before the base container reads its own data from the same
			// element.
			base.ReadData(entities, element);
		}

		public TranslatedString Label
		{
			get { return m_Label; }
			set { m_Label = value; }
		}

		public double Weight
		{
			get { return m_Weight; }
			set { m_Weight = value; }
		}

		public ModelField AttachedField
		{
			get { return m_AttachedField; }
			set { m_AttachedField = value; }
		}

		public bool Groupable
		{
			get { return m_Groupable; }
			set { m_Groupable = value; }
		}

		public bool Sortable
		{
			get { return m_Sortable; }
			set { m_Sortable = value; }
		}

		public bool Filterable
		{
			get { return m_Filterable; }
			set { m_Filterable = value; }
		}

		public bool FreeFilterEntry
		{
			get { return m_FreeFilterEntry; }
			set { m_FreeFilterEntry = value; }
		}

		public override void Accept(IEntityVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IEntitySwitch<T> s)
		{
			return s.Get(this);
		}

		public override void Accept(IElementVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IElementSwitch<T> s)
		{
			return s.Get(this);
		}

		/// <summary>
		/// Zero because the column has no layout of its own; the grid computes each column's width
		/// from its weight.
		/// </summary>
		public override double GetHorizontalAlignment()
		{
			return 0;
		}

		public override int GetWidth()
		{
			return 0;
		}

		public override int GetHeight()
		{
			return 0;
		}

		public override void GenerateHtml(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer, bool ignoreAngular)
		{
			// An absent Content renders nothing.
			if (Content!=null)
			{
				// omitContainer is always passed as false here, whatever the caller gave. The grid
				// renders column content directly and does not go through this method.
				Content.GenerateHtml(writer, context, view, availableWidth, forTouchDevice, false, ignoreAngular);
			}
		}
	}
}
