using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
	/// <summary>
	///		Represents an explicitely declared listing concatenation.
	/// </summary>
	public sealed class ConcatenationExpression: FunctionExpression
	{
		//// <inheritdoc/>
		public override object Evaluate(EditionContext context, ModelEditorBase model)
		{
			// evaluate
			try
			{
				// evaluate and concatenate
				StringBuilder builder = new StringBuilder();
				// Null operands are skipped, so a missing value adds nothing instead of making the
				// whole result null.
				foreach (Expression expression in this.Operands)
				{
					// evaluate
					object val = expression.Evaluate(context, model);

					// check value
					if (val != null)
					{
						// check value type
						if (val is DateTime)
						{
							// cast value
							DateTime dateTime = (DateTime)val;

							// format value
							if (dateTime == dateTime.Date)
							{
								// concatenate just a date
								builder.Append(dateTime.ToString("d"));
							}
							else
							{
								// concatenate both date and time
								builder.Append(dateTime.ToString("g"));
							}
						}
						else
						{
							// concatenate value
							builder.Append(Convert.ToString(val, CultureInfo.InvariantCulture));

						}
					}
				}

				// done
				return builder.ToString();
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
			builder.Append("fm_ex_concatenation(");

			// operands
			for (int index = 0; index < this.Operands.Length; index++)
			{
				// add a separator
				if (index != 0)
				{
					// The script formats each operand through its ToString form, so the script
					// output can differ from the server's date formats.
					builder.Append(", ");
				}

				// get the next operand
				this.Operands[index].GetToStringAngularExpression(builder);
			}

			// postfix
			builder.Append(')');
		}

		/// <inheritdoc/>
		public override ExpressionType Type
		{
			// The result is always a String; an empty operand list gives an empty string.
			get { return ExpressionType.String; }
		}

		// Constructor

		internal ConcatenationExpression(Dictionary<Guid, Entity> entities, Guid id)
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
			// Dispatches on the concrete type so visitors can tell a concatenation from other
			// function expressions.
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
