/*
 * Gives, as an Integer expression, the position of the edited model within its
 * InsertParentModelField. The server computes it with IndexOf, and the client uses the repeat
 * variable $index. The node stores no data of its own. Each Accept overload, including the
 * context-expression ones, forwards this to select the InsertIndexExpression case.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class InsertIndexExpression : ContextExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                // IndexOf runs on model.InsertParentModelField with the model itself, and its
                // result is returned boxed.
                return model.InsertParentModelField.IndexOf(model);
            }
            catch
            {
                // Any exception, such as a null model or a null InsertParentModelField, turns into
                // null instead of failing the whole evaluation.
                return null;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // $index is the loop position AngularJS exposes inside ng-repeat.
            builder.Append("$index");
        }

        public override ExpressionType Type
        {
            get
            {
                return ExpressionType.Integer;
            }
        }

        internal InsertIndexExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        #region Outils de lecture/écriture

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, System.Xml.XmlElement element)
        {
            base.ReadData(entities, element);
        }

        #endregion

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IContextExpressionVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override void Accept(IExpressionVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IContextExpressionSwitch<T> s)
        {
            return s.Get(this);
        }

        public override T Accept<T>(IExpressionSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
