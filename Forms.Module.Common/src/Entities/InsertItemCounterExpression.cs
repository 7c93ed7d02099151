/*
 * Counts the items of a collection-valued operand: Evaluate casts the operand's value to IList and
 * returns its Count as an int, and GetAngularExpression emits the operand's client expression
 * followed by .length so the browser counts the same array. A null operand value or one that is
 * not a list throws inside the try block, and Evaluate returns null. The type is Integer whatever
 * the operand's type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Text;
using System.Xml;

using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
	/// <summary>
	///		Represents an insert item counter.
	/// </summary>
	public sealed class InsertItemCounterExpression: UnaryExpression
	{
		//// <inheritdoc/>
		public override object Evaluate(EditionContext context, ModelEditorBase model)
		{
			// evaluate
			try
			{
				// cast operand
				IList collection = (IList)Operand.Evaluate(context, model);

				// evaluate
				return collection.Count;
			}

			// unable to evaluate
			catch
			{
				// default
				return null;
			}
		}

		/// <inheritdoc/>
		public override void GetAngularExpression(StringBuilder builder)
		{
			// The operand text is appended without parentheses, so .length attaches directly to
			// the end of whatever the operand emits.
			builder.Append(Operand.GetAngularExpression());
			builder.Append(".length");
		}

		/// <inheritdoc/>
		public override ExpressionType Type
		{
			get { return ExpressionType.Integer; }
		}

		// Constructor

		internal InsertItemCounterExpression(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		// NodeModel

		internal override void SetParent(Entity parent)
		{
			// set parent
			base.SetParent(parent);
		}

		// NodeData

		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			// read data
			base.ReadData(entities, element);
		}

		// INodeAdapter

		/// <inheritdoc/>
		public override void Accept(IEntityVisitor visitor)
		{
			// Visit(this) resolves to the overload for this sealed class, so visitors need no type
			// test.
			visitor.Visit(this);
		}

		/// <inheritdoc/>
		public override T Accept<T>(IEntitySwitch<T> s)
		{
			return s.Get(this);
		}

		/// <inheritdoc/>
		public override void Accept(IExpressionVisitor visitor)
		{
			visitor.Visit(this);
		}

		/// <inheritdoc/>
		public override T Accept<T>(IExpressionSwitch<T> s)
		{
			return s.Get(this);
		}
	}
}
