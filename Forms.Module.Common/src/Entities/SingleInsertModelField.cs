/*
 * Describes an insert field holding a single inserted model. It has no settings of its own, and
 * its default is the literal null. Models lists the model of each entry in the inherited
 * References.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
	public sealed class SingleInsertModelField : InsertModelField, ISingleInsertModelField
	{
		public override string GetDefaultValueAngularExpression()
		{
			return "null";
		}

		IEnumerable<IModel> ISingleInsertModelField.Models
		{
			// A new array is built on every call from References, projecting each reference to its
			// insert's model.
			get { return this.References.Select(r => r.Insert.Model).ToArray(); }
		}

		/// <summary>
		/// Lists only itself; inserted models are not searched.
		/// </summary>
		internal override void GetReferencedFields(List<ModelField> fields)
		{
			if (!fields.Contains(this))
			{
				fields.Add(this);
			}
		}

		internal SingleInsertModelField(Dictionary<Guid, Entity> entities, Guid id)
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
