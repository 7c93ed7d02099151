using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
	/// <summary>
	///		Represents an explicitely declared bounded sum.
	/// </summary>
	public sealed class SumExpression: FunctionExpression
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

				// done
				return result;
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

			// operands
			for (int index = 0; index < this.Operands.Length; index++)
			{
				// add a separator
				if (index != 0)
				{
					// A null operand converts to 0 through Convert.ToDecimal, so it adds nothing;
					// an empty operand list sums to 0.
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
			// The type is the common type of all operands, while the value is always a decimal.
			get { return ExpressionHelper.GetCommonType(this.Operands); }
		}

		// Constructor

		internal SumExpression(Dictionary<Guid, Entity> entities, Guid id)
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
			// Dispatches on the concrete type so visitors can tell a sum from other function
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
