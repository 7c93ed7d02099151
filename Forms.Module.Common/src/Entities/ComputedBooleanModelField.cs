/*
 * Describes a read-only boolean field whose value comes from the inherited Formula expression
 * rather than from user input. Its Angular expression is the formula's own, or the literal null
 * when no formula is set. Its referenced fields are the formula's fields followed by itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
	public sealed class ComputedBooleanModelField : ComputedModelField, IBooleanModelField
	{
		/// <summary>
		/// Always false; there is no Mandatory setting to read for a computed field.
		/// </summary>
		public bool Mandatory
		{
			get
			{
				return false;
			}
		}

		public override string GetAngularExpression()
		{
			if (Formula != null)
			{
				return Formula.GetAngularExpression();
			}
			else
			{
				return "null";
			}
		}

		/// <summary>
		/// Formula fields are appended before this one, so a caller walking the list meets the
		/// inputs before the value computed from them.
		/// </summary>
		internal override void GetReferencedFields(List<ModelField> fields)
		{
			if (Formula != null) Formula.GetReferencedFields(fields);
			if (!fields.Contains(this))
			{
				fields.Add(this);
			}
		}

		internal ComputedBooleanModelField(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
		}

		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			base.ReadData(entities, element);
		}

		public override void Accept(IEntityVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IEntitySwitch<T> s)
		{
			return s.Get(this);
		}

		public override void Accept(IComputedModelFieldVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override void Accept(IModelFieldVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IComputedModelFieldSwitch<T> s)
		{
			return s.Get(this);
		}

		public override T Accept<T>(IModelFieldSwitch<T> s)
		{
			return s.Get(this);
		}
	}
}
