using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
	/// <summary>
	///		Represents an explicitly declared exponential.
	/// </summary>
	public sealed class ExponentialExpression: UnaryExpression
	{
		/// <inheritdoc/>
		public override object Evaluate(EditionContext context, ModelEditorBase model)
		{
			// evaluate
			try
			{
				// cast operand
				double real = Convert.ToDouble(Operand.Evaluate(context, model), CultureInfo.InvariantCulture);

				// exponential
				return (decimal)Math.Exp(real);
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
			builder.Append("fm_ex_exp(");

			// operand
			Operand.GetAngularExpression(builder);

			// postfix
			builder.Append(')');
		}

		/// <inheritdoc/>
		public override ExpressionType Type
		{
			// The value is a decimal whatever the operand's type. Exp overflows the decimal range
			// for operands above roughly 66, and the failed cast returns null.
			get { return ExpressionType.Real; }
		}

		// Constructor

		internal ExponentialExpression(Dictionary<Guid, Entity> entities, Guid id)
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
			// Dispatches on the concrete type so visitors can tell an exponential from other unary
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
