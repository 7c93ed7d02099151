/*
 * Represents the constant true: Evaluate returns the boxed boolean true without reading the
 * context or model, and the client text is the script literal true. Declaring the Boolean type
 * lets enclosing expressions treat it as a condition.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
	/// <summary>
	///		Represents an explicitly declared true.
	/// </summary>
	public sealed class TrueExpression: Expression
	{
		/// <inheritdoc/>
		public override object Evaluate(EditionContext context, ModelEditorBase model)
		{
			return true;
		}

		/// <inheritdoc/>
		public override void GetAngularExpression(StringBuilder builder)
		{
			// Lowercase matches the script keyword, so no helper call is needed.
			builder.Append("true");
		}

		/// <inheritdoc/>
		public override ExpressionType Type
		{
			get { return ExpressionType.Boolean; }
		}

		// Constructor

		internal TrueExpression(Dictionary<Guid, Entity> entities, Guid id)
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
			visitor.Visit(this);
		}

		/// <inheritdoc/>
		public override T Accept<T>(IEntitySwitch<T> s)
		{
			// Passing this as the sealed type picks the switch overload for TrueExpression at
			// compile time.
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
