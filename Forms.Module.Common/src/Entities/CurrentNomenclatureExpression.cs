/*
 * Stands for the current nomenclature and holds a reference to a Nomenclature entity read from the
 * XML. Server evaluation yields nothing, and in the generated client expression the node becomes
 * the bare identifier currentNomenclature. The Nomenclature reference is filled by ReadData or by
 * the setter. The Accept overloads give visitors and switches the CurrentNomenclatureExpression
 * case.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class CurrentNomenclatureExpression : Expression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // Always null on the server, whatever the context, model or referenced nomenclature,
            // so server-side conditions using this node see no item.
            return null;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("currentNomenclature");
        }

        /// <summary>
        /// Referenced nomenclature; it stays null until ReadData or the setter assigns it.
        /// </summary>
        private Nomenclature m_Nomenclature;

        public override ExpressionType Type
        {
            get
            {
                return ExpressionType.NomenclatureItem;
            }
        }

        internal CurrentNomenclatureExpression(Dictionary<Guid, Entity> entities, Guid id)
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
            // Reads the "Nomenclature" reference, passing along the shared entities dictionary,
            // before the base class reads its own data.
            m_Nomenclature = ReadEntity<Nomenclature>(this, entities, element, "Nomenclature", null);
            base.ReadData(entities, element);
        }

        #endregion

        public Nomenclature Nomenclature
        {
            get
            {
                return m_Nomenclature;
            }

            set
            {
                m_Nomenclature = value;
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
