/*
 * Holds a decimal constant from the form definition: ReadData reads m_Value through
 * Entity.ReadDecimal before the base reader runs, Evaluate returns it boxed as decimal, and
 * GetAngularExpression writes it as a number literal. The Value property can be read or replaced
 * after loading.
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
	///		Represents an explicitly declared real value.
	/// </summary>
	public sealed class RealExpression: Expression
	{
		/// <summary>
		/// Defaults to 0 until the value is loaded or set; 0M is also the fallback handed to
		/// Entity.ReadDecimal.
		/// </summary>
		private decimal m_Value;

		/// <inheritdoc/>
		public override object Evaluate(EditionContext context, ModelEditorBase model)
		{
			return this.Value;
		}

		/// <inheritdoc/>
		public override void GetAngularExpression(StringBuilder builder)
		{
			// Invariant culture always uses a period, so 2.5 is written 2.5 and not 2,5, which the
			// script would read as two separate values.
			builder.Append(this.Value.ToString(CultureInfo.InvariantCulture));
		}

		/// <inheritdoc/>
		public override ExpressionType Type
		{
			get { return ExpressionType.Real; }
		}

		// Constructor

		internal RealExpression(Dictionary<Guid, Entity> entities, Guid id)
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
			m_Value = Entity.ReadDecimal(this, entities, element, "Value", 0M);

			// read data
			base.ReadData(entities, element);
		}

		// Properties

		/// <summary>
		///		Gets or sets the value.
		/// </summary>
		public decimal Value
		{
			get { return m_Value; }
			set { m_Value = value; }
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
