/*
 * Rounds the left operand to the number of decimal places given by the right operand, moving
 * midpoints away from zero. Both values go through Convert with invariant culture and
 * Decimal.Round does the work. There is no try block here, so conversion or range exceptions reach
 * the caller instead of becoming null. The client form calls fm_ex_round with the same two
 * operands.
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
	///		Represents an explicitely declared rounding operation.
	/// </summary>
	public sealed class RoundExpression: BinaryExpression
	{
		/// <inheritdoc/>
		public override object Evaluate(EditionContext context, ModelEditorBase model)
		{
			// evaluate first operand
			decimal real = Convert.ToDecimal(LeftOperand.Evaluate(context, model), CultureInfo.InvariantCulture);

			// evaluate second operand
			int decimals = Convert.ToInt32(RightOperand.Evaluate(context, model), CultureInfo.InvariantCulture);

			// round
			return Decimal.Round(real, decimals, MidpointRounding.AwayFromZero);
		}

		/// <inheritdoc/>
		public override void GetAngularExpression(StringBuilder builder)
		{
			// prefix
			builder.Append("fm_ex_round(");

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
			// Always Real. With 0 places, 2.5 gives 3 and -2.5 gives -3; 2.345 with 2 places gives
			// 2.35. A place count outside 0 to 28 makes Decimal.Round throw.
			get { return ExpressionType.Real; }
		}

		// Constructor

		internal RoundExpression(Dictionary<Guid, Entity> entities, Guid id)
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
