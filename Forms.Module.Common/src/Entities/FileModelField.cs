/*
 * Describes a file field that carries no default and no expression. Its default is always the
 * literal null, and it references only itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
	public sealed class FileModelField : ModelField, IFileModelField
	{
		public override string GetDefaultValueAngularExpression()
		{
			return "null";
		}

		/// <summary>
		/// With no expression to scan, only this field is added, and only if it is not already
		/// present.
		/// </summary>
		internal override void GetReferencedFields(List<ModelField> fields)
		{
			if (!fields.Contains(this))
			{
				fields.Add(this);
			}
		}

		internal FileModelField(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		/// <summary>
		/// There is nothing of its own to reparent or read, so SetParent and ReadData just defer to
		/// the base class.
		/// </summary>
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


		public override void Accept(IModelFieldVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IModelFieldSwitch<T> s)
		{
			return s.Get(this);
		}
	}
}
