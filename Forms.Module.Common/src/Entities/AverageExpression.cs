using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
	/// <summary>
	///		Represents an explicitely declared average.
	/// </summary>
	public sealed class AverageExpression: FunctionExpression
	{
		//// <inheritdoc/>
		public override object Evaluate(EditionContext context, ModelEditorBase model)
		{
			// evaluate
			try
			{
				// cast type
				decimal result = 0;

				// evaluate all operands
				foreach (Expression expression in Operands)
				{
					// evaluate
					object val = expression.Evaluate(context, model);

					// addition
					result += Convert.ToDecimal(val, CultureInfo.InvariantCulture);
				}

				// correct result
				return result / this.Operands.Length; 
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
			builder.Append("fm_ex_avg(");

			// operands
			for (int index = 0; index < this.Operands.Length; index++)
			{
				// add a separator
				if (index != 0)
				{
					// Null operands count as 0 but still add to the divisor, so the average of 4,
					// null and 8 is 4; an empty list divides by zero and gives null.
					builder.Append(", ");
				}

				// get the next operand
				this.Operands[index].GetAngularExpression(builder);
			}

			// postfix
			builder.Append(')');
		}

		/// <inheritdoc/>
		public override ExpressionType Type
		{
			// The type follows the operands, so integer inputs report Integer even when the mean
			// has a fraction, such as 3 and 4 giving 3.5.
			get { return ExpressionHelper.GetCommonType(this.Operands); }
		}

		// Constructor

		internal AverageExpression(Dictionary<Guid, Entity> entities, Guid id)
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
			// Dispatches on the concrete type so visitors can tell an average from other function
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
