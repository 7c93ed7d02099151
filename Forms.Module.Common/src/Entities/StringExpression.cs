using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
	/// <summary>
	///		Represents an explicitly declared string value.
	/// </summary>
	public sealed class StringExpression: Expression
	{
		/// <summary>
		/// Loaded from the "Value" element when the form is read, with the empty string as the default.
		/// </summary>
		private string m_Value;

		/// <inheritdoc/>
		public override object Evaluate(EditionContext context, ModelEditorBase model)
		{
			return this.Value;
		}

		/// <inheritdoc/>
		public override void GetAngularExpression(StringBuilder builder)
		{
			// Written as a single-quoted script literal. Backslashes are escaped first, then quotes
			// and line breaks, so l'été becomes 'l\'été' and a line break becomes \n.
			builder.Append("'");
			builder.Append((this.Value ?? "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n"));
			builder.Append("'");
		}

		/// <inheritdoc/>
		public override ExpressionType Type
		{
			get { return ExpressionType.String; }
		}

		// Constructor

		internal StringExpression(Dictionary<Guid, Entity> entities, Guid id)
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
			m_Value = Entity.ReadString(this, entities, element, "Value", "");

			// read data
			base.ReadData(entities, element);
		}

		// Properties

		/// <summary>
		///		Gets or sets the value.
		/// </summary>
		public string Value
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
