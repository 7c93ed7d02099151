/*
 * Computes the time elapsed between a birth date and a reference date, both from child
 * expressions, as whole days, months or years according to ResultType. Evaluate does the
 * arithmetic on the server. GetAngularExpression passes both dates and the unit name to fm_ex_age,
 * so the client can do the same work. When the loaded element gives no unit, ResultType falls back
 * to Year.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class AgeExpression : Expression
    {
        private Expression m_ReferenceDate;
        private Expression m_BirthDate;
        private AgeResultType m_ResultType;

        /// <summary>
        /// Reference-date fields are collected before birth-date fields. Both children are
        /// required.
        /// </summary>
        public override void GetReferencedFields(List<ModelField> fields)
        {
            ReferenceDate.GetReferencedFields(fields);
            BirthDate.GetReferencedFields(fields);
        }

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                // A null date gives null; unparsable dates throw, and the catch returns null.
                // Convert.ToDateTime uses the current culture for strings.
                object referenceValue = ReferenceDate.Evaluate(context, model);
                object birthValue = BirthDate.Evaluate(context, model);
                if (referenceValue == null || birthValue == null) return null;
                DateTime referenceDate = Convert.ToDateTime(referenceValue);
                DateTime birthDate = Convert.ToDateTime(birthValue);

                int age;
                // The date difference is a TimeSpan. Truncation drops partial days toward zero, so
                // 10.9 days gives 10 and −10.9 gives −10.
                if (ResultType == AgeResultType.Day)
                {
                    TimeSpan difference = referenceDate - birthDate;
                    return Math.Truncate(difference.TotalDays);
                }
                else if (ResultType == AgeResultType.Month)
                {
                    // Counts the month boundaries crossed, then the increment and the final −1
                    // together take one month off when the reference day falls before the birth
                    // day. Example, same year: reference month 3 day 15 and birth month 1 day 20
                    // gives 2, no increment, so 1. With reference day 20 it gives 3 − 1 = 2.
                    int months = (referenceDate.Year * 12 + referenceDate.Month) - (birthDate.Year * 12 + birthDate.Month);
                    if (!(referenceDate.Day < birthDate.Day)) months++;
                    
                    return months - 1;
                }
                
                // Si ResultType == Year
                age = referenceDate.Year - birthDate.Year;
                // One year comes off while the birthday has not yet been reached in the reference
                // year. A year difference of 24 with reference month 5 and birth month 6 gives 23,
                // and the same holds for the same month with reference day 10 and birth day 12.
                if (referenceDate.Month < birthDate.Month || (referenceDate.Month == birthDate.Month && referenceDate.Day < birthDate.Day))
                    age--;
                return age;
            }
            catch
            {
                return null;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("fm_ex_age(");
            ReferenceDate.GetAngularExpression(builder);
            builder.Append(", ");
            BirthDate.GetAngularExpression(builder);
            builder.Append(", '");
            // The unit goes in as its quoted enum name, such as 'Month', so the client gets it as
            // a string.
            builder.Append(ResultType.ToString());
            builder.Append("')");
        }

        public override ExpressionType Type => ExpressionType.Integer;

        internal AgeExpression(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_ReferenceDate != null) m_ReferenceDate.SetParent(this);
            if (m_BirthDate != null) m_BirthDate.SetParent(this);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            m_ReferenceDate = ReadEntity<Expression>(this, entities, element, "ReferenceDate", null);
            m_BirthDate = ReadEntity<Expression>(this, entities, element, "BirthDate", null);
            // An element without ResultType reads as Year, which is the branch reached after the
            // Day and Month tests.
            m_ResultType = ReadEnum<AgeResultType>(this, entities, element, "ResultType", AgeResultType.Year);
            base.ReadData(entities, element);
        }

        public Expression ReferenceDate
        {
            get
            {
                return m_ReferenceDate;
            }
            set
            {
                m_ReferenceDate = value;
            }
        }

        public Expression BirthDate
        {
            get
            {
                return m_BirthDate;
            }
            set
            {
                m_BirthDate = value;
            }
        }

        public AgeResultType ResultType
        {
            get
            {
                return m_ResultType;
            }
            set
            {
                m_ResultType = value;
            }
        }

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
