/*
 * Shifts a date by a whole number of calendar months, with both values read from child
 * expressions. Evaluate computes the new date on the server and GetAngularExpression writes the
 * fm_ex_add_months call the client runs. ReadData fills the two child slots and SetParent points
 * them at this node. Null, unconvertible or out-of-range inputs all end in null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class AddMonthsExpression : Expression
    {
        private Expression m_FieldExpression;
        private Expression m_MonthsExpression;

        /// <summary>
        /// Walks the date operand and then the month count. Both must be set.
        /// </summary>
        public override void GetReferencedFields(List<ModelField> fields)
        {
            FieldExpression.GetReferencedFields(fields);
            MonthsExpression.GetReferencedFields(fields);
        }

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                object fieldValue = FieldExpression.Evaluate(context, model);
                // A null date returns null and the month count is never evaluated.
                if (fieldValue == null) return null;
                DateTime date = Convert.ToDateTime(fieldValue);
                // The count is parsed with the invariant culture. Null gives 0, so the date is
                // unchanged, and 1.5 rounds to even, giving 2.
                int nbMonths = Convert.ToInt32(MonthsExpression.Evaluate(context, model), CultureInfo.InvariantCulture);

                // AddMonths keeps the day but clamps it to the target month's length, so day 31
                // plus one month into a 30-day month lands on day 30. An overflow throws and
                // becomes null.
                return date.AddMonths(nbMonths);
            }
            catch
            {
                return null;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // Writes fm_ex_add_months(<date>, <months>), with the operands' client code nested in
            // place.
            builder.Append("fm_ex_add_months(");
            FieldExpression.GetAngularExpression(builder);
            builder.Append(", ");
            MonthsExpression.GetAngularExpression(builder);
            builder.Append(")");
        }
        
        public override ExpressionType Type => ExpressionType.Date;

        internal AddMonthsExpression(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // Only children that exist are linked, so a node missing a child still attaches.
            if (m_FieldExpression != null) m_FieldExpression.SetParent(this);
            if (m_MonthsExpression != null) m_MonthsExpression.SetParent(this);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            m_FieldExpression = ReadEntity<Expression>(this, entities, element, "FieldExpression", null);
            m_MonthsExpression = ReadEntity<Expression>(this, entities, element, "MonthsExpression", null);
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

        public Expression MonthsExpression
        {
            get
            {
                return m_MonthsExpression;
            }
            set
            {
                m_MonthsExpression = value;
            }
        }

        /// <summary>
        /// Double dispatch: each Accept overload hands the concrete type to the visitor or switch.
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
