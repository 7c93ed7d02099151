using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
	/// <summary>
	///		Represents an explicitely declared power.
	/// </summary>
	public sealed class PowExpression: BinaryExpression
	{
		/// <inheritdoc/>
		public override object Evaluate(EditionContext context, ModelEditorBase model)
		{
			// evaluate
			try
			{
				// cast operands
				decimal left = Convert.ToDecimal(LeftOperand.Evaluate(context, model), CultureInfo.InvariantCulture);
				// Math.Pow works in double; a NaN or infinite result, such as a negative base with
				// a fractional exponent, fails the decimal cast and gives null.
				decimal right = Convert.ToDecimal(RightOperand.Evaluate(context, model), CultureInfo.InvariantCulture);

				// evaluate
				return (decimal)Math.Pow((double)left, (double)right);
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
			builder.Append("fm_ex_pow(");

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
			// The value is a decimal whatever the operands' types, as for 2 to the power -1.
			get { return ExpressionType.Real; }
		}

		// Constructor

		internal PowExpression(Dictionary<Guid, Entity> entities, Guid id)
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
			// Dispatches on the concrete type so visitors can tell a power from other binary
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
