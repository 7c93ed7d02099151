/*
 * Moves a date forward or back by a whole number of years, with both values supplied by child
 * expressions. On the server Evaluate applies AddYears, and GetAngularExpression writes the
 * fm_ex_add_years call for the client. ReadData loads the two children and SetParent links them.
 * Any null date or conversion failure makes the result null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class AddYearsExpression : Expression
    {
        private Expression m_FieldExpression;
        private Expression m_YearsExpression;

        /// <summary>
        /// Fields from the date come first, then from the year count. Both children are required.
        /// </summary>
        public override void GetReferencedFields(List<ModelField> fields)
        {
            FieldExpression.GetReferencedFields(fields);
            YearsExpression.GetReferencedFields(fields);
        }

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                object fieldValue = FieldExpression.Evaluate(context, model);
                // A null date ends evaluation at once with null.
                if (fieldValue == null) return null;
                DateTime date = Convert.ToDateTime(fieldValue);
                // The year count is converted with the invariant culture. A null count becomes 0,
                // and fractional values round to even, so 0.5 gives 0.
                int nbYears = Convert.ToInt32(YearsExpression.Evaluate(context, model), CultureInfo.InvariantCulture);

                // A leap day moved into a non-leap year becomes the 28th of the same month. A
                // result past the DateTime range throws and the catch returns null.
                return date.AddYears(nbYears);
            }
            catch
            {
                return null;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // Writes fm_ex_add_years(<date>, <years>), filling in each operand's own client code.
            builder.Append("fm_ex_add_years(");
            FieldExpression.GetAngularExpression(builder);
            builder.Append(", ");
            YearsExpression.GetAngularExpression(builder);
            builder.Append(")");
        }
        
        public override ExpressionType Type => ExpressionType.Date;

        internal AddYearsExpression(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // The null checks let a node with missing children still take part in parent linking.
            if (m_FieldExpression != null) m_FieldExpression.SetParent(this);
            if (m_YearsExpression != null) m_YearsExpression.SetParent(this);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            m_FieldExpression = ReadEntity<Expression>(this, entities, element, "FieldExpression", null);
            m_YearsExpression = ReadEntity<Expression>(this, entities, element, "YearsExpression", null);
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

        public Expression YearsExpression
        {
            get
            {
                return m_YearsExpression;
            }
            set
            {
                m_YearsExpression = value;
            }
        }

        /// <summary>
        /// Each Accept overload dispatches back with this concrete type.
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
