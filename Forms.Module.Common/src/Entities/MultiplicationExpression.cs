/*
 * Multiplies two operands as decimals: each value is converted with invariant culture, the two are
 * multiplied and the product is returned boxed, while any conversion error or overflow yields
 * null. The client form is an infix * wrapped in parentheses, so nested operations keep their
 * grouping, and the type is the operands' common type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
	/// <summary>
	///		Represents an explicitely declared multiplication.
	/// </summary>
	public sealed class MultiplicationExpression: BinaryExpression
	{
		/// <inheritdoc/>
		public override object Evaluate(EditionContext context, ModelEditorBase model)
		{
			// evaluate
			try
			{
				// cast operands
				decimal left = Convert.ToDecimal(LeftOperand.Evaluate(context, model), CultureInfo.InvariantCulture);
				// Convert.ToDecimal turns a null value into 0, so an empty operand makes the
				// product 0 rather than null; 2.5 times 4 gives 10.0.
				decimal right = Convert.ToDecimal(RightOperand.Evaluate(context, model), CultureInfo.InvariantCulture);

				// evaluate
				return left * right;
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
			// prefix
			builder.Append('(');

			// first operand
			LeftOperand.GetAngularExpression(builder);

			// add separator
			builder.Append(" * ");

			// second operand
			RightOperand.GetAngularExpression(builder);

			// postfix
			builder.Append(')');
		}

		/// <inheritdoc/>
		public override ExpressionType Type
		{
			// The declared type is taken from the operand types, while Evaluate returns a decimal
			// in every case.
			get { return ExpressionHelper.GetCommonType(this.LeftOperand.Type, this.RightOperand.Type); }
		}

		// Constructor

		internal MultiplicationExpression(Dictionary<Guid, Entity> entities, Guid id)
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
