using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
	/// <summary>
	///		Represents an explicitely declared addition.
	/// </summary>
	public sealed class AdditionExpression: BinaryExpression
	{
		/// <inheritdoc/>
		public override object Evaluate(EditionContext context, ModelEditorBase model)
		{
			// evaluate
			try
			{
				// evaluate operands
				object leftValue = LeftOperand.Evaluate(context, model);
				// Both operands are evaluated before the type check, so a failure in either one
				// ends in the catch and yields null.
				object rightValue = RightOperand.Evaluate(context, model);

				// check dates
				if (this.Type == ExpressionType.Date)
				{
					// duration on the left, date on the right
					if (leftValue is TimeSpan)
					{
						return (DateTime)rightValue + (TimeSpan)leftValue;
					}

					// cast operands
					DateTime left = (DateTime)leftValue;
					// The explicit casts below assume the date operand is on the left; the swapped
					// order is handled above.
					TimeSpan right = (TimeSpan)rightValue;

					// evaluate
					return left + right;
				}

				// cast operands
				decimal leftNumericValue = Convert.ToDecimal(leftValue, CultureInfo.InvariantCulture);
				decimal rightNumericValue = Convert.ToDecimal(rightValue, CultureInfo.InvariantCulture);

				// evaluate
				return leftNumericValue + rightNumericValue;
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
			builder.Append("fm_ex_sum(");

			// first operand
			LeftOperand.GetAngularExpression(builder);

			// add separator
			builder.Append(", ");

			// second operand
			RightOperand.GetAngularExpression(builder);

			// postfix
			builder.Append(')');
		}

		/// <inheritdoc/>
		public override ExpressionType Type
		{
			// Date plus Duration in either order gives Date; every other pair falls back to the
			// common type of the operands.
			get 
			{
				// check operands
				if (this.LeftOperand.Type == ExpressionType.Date && this.RightOperand.Type == ExpressionType.Duration
					|| this.LeftOperand.Type == ExpressionType.Duration && this.RightOperand.Type == ExpressionType.Date)
				{
					// assume date type
					return ExpressionType.Date;
				}

				// take common type
				return ExpressionHelper.GetCommonType(this.LeftOperand.Type, this.RightOperand.Type); 
			}
		}

		// Constructor

		internal AdditionExpression(Dictionary<Guid, Entity> entities, Guid id)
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
			// Dispatches on the concrete type so visitors can tell an addition from other binary
			// expressions.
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
