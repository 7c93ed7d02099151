/*
 * Sums one numeric field over every row of a multiple insert, on the server and through the client
 * helper fm_ex_sum_insert. Evaluate enumerates the insert's value, keeps the ModelEditorBase
 * items, reads each row's field by filtered name and adds it as a decimal. GetAngularExpression
 * passes the insert expression and the field name to the helper. Type is Integer when the field is
 * an IntegerModelField and Real otherwise.
 */
using System;
using System.Collections.Generic;
using Forms.Module.Common.Model;
using System.Text;
using System.Globalization;
using System.Linq;

namespace Forms.Module.Common.Entities
{
    public sealed class SumMultipleInsertOperationExpression : MultipleInsertOperationExpression
    {
        #region Methods

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                var insert = (System.Collections.IEnumerable)MultipleInsert.Evaluate(context, model);
                // OfType drops nulls and items of any other type, so those rows add nothing.
                var enumerable = insert.OfType<ModelEditorBase>();

                decimal sum = 0;

                foreach (var model2 in enumerable)
                {
                    // InvariantCulture means a string such as "1.5" reads as 1.5 whatever the
                    // thread culture is. A null value converts to 0, so rows of 2, 3.5 and null
                    // sum to 5.5.
                    sum += Convert.ToDecimal(model2.GetField(Field.FilteredName).ExpressionValue, CultureInfo.InvariantCulture);
                }
                // An insert with no rows gives 0.
                return sum;
            }
            catch
            {
                // Any failure, such as a value that is not enumerable or cannot be converted,
                // returns null rather than a partial sum.
                return null;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("fm_ex_sum_insert(");
            // The insert expression is written as one string from its own GetAngularExpression
            // overload. The field name is quoted as a JavaScript string literal.
            builder.Append(MultipleInsert.GetAngularExpression());
            builder.Append(", '");
            builder.Append(Field.FilteredName);
            builder.Append("')");
        }

        #endregion

        #region Properties
        public override ExpressionType Type
        {
            get { return Field is IntegerModelField ? ExpressionType.Integer : ExpressionType.Real; }
        }
        #endregion
        internal SumMultipleInsertOperationExpression(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Xml.XmlElement element)
        {
            base.ReadData(entities, element);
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
