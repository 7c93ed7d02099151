/*
 * Chooses between two optional branches by evaluating a condition. Evaluate converts the condition
 * to a boolean and evaluates only the chosen branch. It returns null when that branch is absent or
 * any step throws. GetAngularExpression writes fm_ex_conditional with the literal null in place of
 * a missing branch. ReadData loads all three children and SetParent links those present.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class ConditionalExpression : Expression
    {
        private Expression m_Condition;
        private Expression m_Then;
        private Expression m_Else;

        /// <summary>
        /// Condition is required. Then and Else may be absent and are skipped when null.
        /// </summary>
        public override void GetReferencedFields(List<ModelField> fields)
        {
            Condition.GetReferencedFields(fields);
            Then?.GetReferencedFields(fields);
            Else?.GetReferencedFields(fields);
        }

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                object condEval = Condition.Evaluate(context, model);
                // Convert.ToBoolean maps null to false, so a null condition selects Else. Numbers
                // count as true when nonzero. Strings must read true or false in any letter case;
                // anything else throws, and the whole expression yields null.
                if (Convert.ToBoolean(condEval, CultureInfo.InvariantCulture))
                {
                    if (Then != null)
                    {
                        return Then.Evaluate(context, model);
                    }
                    return null;
                }
                else
                {
                    if (Else != null)
                    {
                        return Else.Evaluate(context, model);
                    }
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("fm_ex_conditional(");
            Condition.GetAngularExpression(builder);
            builder.Append(", ");
            // The arguments always go out in the order condition, then, else, whatever is missing.
            if (Then != null)
            {
                Then.GetAngularExpression(builder);
            }
            else
            {
                builder.Append("null");
            }
            builder.Append(", ");
            if (Else != null)
            {
                Else.GetAngularExpression(builder);
            }
            else
            {
                builder.Append("null");
            }
            builder.Append(")");
        }

        /// <summary>
        /// Uses the type of the present branch when only one of Then or Else is set.
        /// </summary>
        public override ExpressionType Type => Then == null ? Else.Type : Else == null ? Then.Type : ExpressionHelper.GetCommonType(Then.Type, Else.Type);

        internal ConditionalExpression(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // Each child that was loaded gets this node as parent. ReadData leaves an absent child
            // null.
            if (m_Condition != null) m_Condition.SetParent(this);
            if (m_Then != null) m_Then.SetParent(this);
            if (m_Else != null) m_Else.SetParent(this);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            m_Condition = ReadEntity<Expression>(this, entities, element, "Condition", null);
            m_Then = ReadEntity<Expression>(this, entities, element, "Then", null);
            m_Else = ReadEntity<Expression>(this, entities, element, "Else", null);
            base.ReadData(entities, element);
        }

        public Expression Condition
        {
            get
            {
                return m_Condition;
            }
            set
            {
                m_Condition = value;
            }
        }

        public Expression Then
        {
            get
            {
                return m_Then;
            }
            set
            {
                m_Then = value;
            }
        }

        public Expression Else
        {
            get
            {
                return m_Else;
            }
            set
            {
                m_Else = value;
            }
        }

        /// <summary>
        /// Accept overloads dispatch this concrete type to visitors and switches.
        /// </summary>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IExpressionVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IExpressionSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
