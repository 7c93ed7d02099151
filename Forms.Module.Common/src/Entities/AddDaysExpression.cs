/*
 * Shifts a date by a whole number of days, with both values taken from child expressions. Evaluate
 * does the shift on the server and GetAngularExpression writes the matching fm_ex_add_days call
 * for the client. ReadData loads the two children and SetParent links them back to this node. A
 * null date, bad input or a failed shift gives null instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class AddDaysExpression : Expression
    {
        private Expression m_FieldExpression;
        private Expression m_DaysExpression;

        /// <summary>
        /// Collects the date operand's fields first, then the day count's. Both children must be
        /// set.
        /// </summary>
        public override void GetReferencedFields(List<ModelField> fields)
        {
            FieldExpression.GetReferencedFields(fields);
            DaysExpression.GetReferencedFields(fields);
        }

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                object fieldValue = FieldExpression.Evaluate(context, model);
                // A missing date returns null before the day count is even evaluated.
                if (fieldValue == null) return null;
                DateTime date = Convert.ToDateTime(fieldValue);
                // A null day count converts to 0, which leaves the date unchanged. A fractional
                // count rounds to even, so 2.5 gives 2. Text that is not an integer throws, and
                // the catch returns null.
                int nbDays = Convert.ToInt32(DaysExpression.Evaluate(context, model), CultureInfo.InvariantCulture);

                // A result outside the DateTime range throws, and the catch below turns it into
                // null.
                return date.AddDays(nbDays);
            }
            catch
            {
                return null;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // Produces fm_ex_add_days(<date>, <days>), with each operand writing its own client
            // code in place.
            builder.Append("fm_ex_add_days(");
            FieldExpression.GetAngularExpression(builder);
            builder.Append(", ");
            DaysExpression.GetAngularExpression(builder);
            builder.Append(")");
        }
        
        public override ExpressionType Type => ExpressionType.Date;

        internal AddDaysExpression(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // Only children that are present are reparented, so a partly loaded node does not fail
            // here.
            if (m_FieldExpression != null) m_FieldExpression.SetParent(this);
            if (m_DaysExpression != null) m_DaysExpression.SetParent(this);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            m_FieldExpression = ReadEntity<Expression>(this, entities, element, "FieldExpression", null);
            m_DaysExpression = ReadEntity<Expression>(this, entities, element, "DaysExpression", null);
            base.ReadData(entities, element);
        }

        public Expression FieldExpression
        {
            get
            {
                return m_FieldExpression;
            }
            set
            {
                m_FieldExpression = value;
            }
        }

        public Expression DaysExpression
        {
            get
            {
                return m_DaysExpression;
            }
            set
            {
                m_DaysExpression = value;
            }
        }

        /// <summary>
        /// Each visitor and switch overload calls back with the concrete type, so callers can
        /// handle this node without type tests.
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
