using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
	/// <summary>
	///		Represents an explicitely declared division.
	/// </summary>
	public sealed class DivisionExpression: BinaryExpression
	{
		/// <inheritdoc/>
		public override object Evaluate(EditionContext context, ModelEditorBase model)
		{
			// evaluate
			try
			{
				// A duration dividend is taken as its total seconds, so 90 minutes divided by 60
				// gives 90.
				decimal dividend;

				// evaluate operand
				if (LeftOperand.Type == ExpressionType.Duration)
				{
					// cast to a duration
					TimeSpan leftValue = (TimeSpan)LeftOperand.Evaluate(context, model);

					// cast to dividend
					dividend = (decimal)leftValue.TotalSeconds;
				}

				// another valid type
				else
				{
					// cast operands
					dividend = Convert.ToDecimal(LeftOperand.Evaluate(context, model), CultureInfo.InvariantCulture);
				}

				// cast operands
				decimal divisor = Convert.ToDecimal(RightOperand.Evaluate(context, model), CultureInfo.InvariantCulture);

				// check divisor
				if (divisor != 0M)
				{
					// evaluate
					return dividend / divisor;
				}

				// nothing to evaluate
				return null;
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
			builder.Append(" / ");

			// second operand
			RightOperand.GetAngularExpression(builder);

			// postfix
			builder.Append(')');
		}

		/// <inheritdoc/>
		public override ExpressionType Type
		{
			// The type follows the operands; a duration dividend still yields a plain decimal
			// number of seconds per unit.
			get { return ExpressionHelper.GetCommonType(this.LeftOperand.Type, this.RightOperand.Type); }
		}

		// Constructor

		internal DivisionExpression(Dictionary<Guid, Entity> entities, Guid id)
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
			// Dispatches on the concrete type so visitors can tell a division from other binary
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
