/*
 * Computes the natural logarithm of its operand: the value is converted to double with invariant
 * culture, passed to Math.Log and cast back to decimal, and any failure along the way yields null.
 * The client expression defers to the fm_ex_log helper.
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
	///		Represents an explicitly declared logarithm.
	/// </summary>
	public sealed class LogarithmExpression: UnaryExpression
	{
		/// <inheritdoc/>
		public override object Evaluate(EditionContext context, ModelEditorBase model)
		{
			// evaluate
			try
			{
				// cast operand
				double real = Convert.ToDouble(Operand.Evaluate(context, model), CultureInfo.InvariantCulture);

				// logarithmns
				return (decimal)Math.Log(real);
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
			builder.Append("fm_ex_log(");

			// operand
			Operand.GetAngularExpression(builder);

			// postfix
			builder.Append(')');
		}

		/// <inheritdoc/>
		public override ExpressionType Type
		{
			// Real even for an integer operand, since the log of 10 is about 2.302585. An operand
			// of 0 gives negative infinity and a negative operand gives NaN; neither fits a
			// decimal, so the cast throws and Evaluate returns null. A null value converts to 0
			// and takes that same path.
			get { return ExpressionType.Real; }
		}

		// Constructor

		internal LogarithmExpression(Dictionary<Guid, Entity> entities, Guid id)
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
			// Visit(this) resolves to the overload for this sealed class.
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
