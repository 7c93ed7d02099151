/*
 * Marks an identifier typed as TranslatedString that cannot be evaluated. Both Evaluate and
 * GetAngularExpression throw NotSupportedException, leaving only its Type and visitor dispatch
 * usable. It adds no data to what the base reads. The Accept overloads send this to visitors and
 * switches for the NomenclatureTitleIdentifier case.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class NomenclatureTitleIdentifier : Identifier
    {
        public override object Evaluate(EditionContext context, Common.Model.ModelEditorBase model)
        {
            // The throw is unconditional, so any server evaluation that reaches this node fails.
            throw new NotSupportedException();
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // The same holds for client generation: nothing is written before the throw.
            throw new NotSupportedException();
        }

        public override ExpressionType Type
        {
            get
            {
                return ExpressionType.TranslatedString;
            }
        }

        internal NomenclatureTitleIdentifier(Dictionary<Guid, Entity> entities, Guid id)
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
