using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
	/// <summary>
	///		Represents an explicitely declared substraction.
	/// </summary>
	public sealed class SubstractionExpression: BinaryExpression
	{
		/// <inheritdoc/>
		public override object Evaluate(EditionContext context, ModelEditorBase model)
		{
			// evaluate
			try
			{
				// evaluate operands
				object leftValue = LeftOperand.Evaluate(context, model);
				// Both operands are evaluated first, so a failure in either one ends in the catch
				// and yields null.
				object rightValue = RightOperand.Evaluate(context, model);

				// check dates
				if (this.Type == ExpressionType.Duration)
				{
					// cast operands
					DateTime left = (DateTime)leftValue;
					// Date minus Date gives a TimeSpan, for example the 2nd minus the 1st gives
					// one day.
					DateTime right = (DateTime)rightValue;

					// evaluate
					return left - right;
				}

				// check dates
				if (this.Type == ExpressionType.Date)
				{
					// cast operands
					DateTime left = (DateTime)leftValue;
					// Date minus Duration gives a DateTime; the date must be on the left or the
					// cast fails and null is returned.
					TimeSpan right = (TimeSpan)rightValue;

					// evaluate
					return left - right;
				}

				// cast operands
				decimal leftNumericValue = Convert.ToDecimal(leftValue, CultureInfo.InvariantCulture);
				decimal rightNumericValue = Convert.ToDecimal(rightValue, CultureInfo.InvariantCulture);

				// evaluate
				return leftNumericValue - rightNumericValue;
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
			builder.Append(" - ");

			// second operand
			RightOperand.GetAngularExpression(builder);

			// postfix
			builder.Append(')');
		}

		/// <inheritdoc/>
		public override ExpressionType Type
		{
			// Only Date minus Date becomes Duration; Date minus Duration relies on the common type
			// being Date.
			get 
			{
				// check operands
				if (this.LeftOperand.Type == ExpressionType.Date && this.RightOperand.Type == ExpressionType.Date)
				{
					// assume duration type
					return ExpressionType.Duration;
				}

				// take common type
				return ExpressionHelper.GetCommonType(this.LeftOperand.Type, this.RightOperand.Type); 
			}
		}

		// Constructor

		internal SubstractionExpression(Dictionary<Guid, Entity> entities, Guid id)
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
			// Dispatches on the concrete type so visitors can tell a subtraction from other binary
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
