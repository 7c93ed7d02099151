/*
 * Refers to one NomenclatureItem and evaluates to it by id. The server asks the edition context
 * for the item through GetNomenclatureItem. The client gets a call to fm_ex_nomenclature_item
 * carrying both the owning nomenclature's id and the item's id, each formatted by
 * Convention.FormatGuid. ReadData resolves the "NomenclatureItem" reference, and the Accept
 * overloads dispatch to the NomenclatureItemExpression case.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    public sealed class NomenclatureItemExpression : Expression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // Only the item's id is passed to the context, and NomenclatureItem must be set or
            // reading its Id throws.
            return context.GetNomenclatureItem(NomenclatureItem.Id);
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // The item must sit under a Nomenclature, since n.Id is read below without a null
            // check.
            var n = NomenclatureItem.GetAncestor<Nomenclature>();
            // Output shape: fm_ex_nomenclature_item('<nomenclature id>', '<item id>'), with each
            // id written by Convention.FormatGuid.
            builder.Append("fm_ex_nomenclature_item('");
            builder.Append(Convention.FormatGuid(n.Id));
            builder.Append("', '");
            builder.Append(Convention.FormatGuid(NomenclatureItem.Id));
            builder.Append("')");
        }

        private NomenclatureItem m_NomenclatureItem;

        public override ExpressionType Type => ExpressionType.NomenclatureItem;

        internal NomenclatureItemExpression(Dictionary<Guid, Entity> entities, Guid id)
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
            m_NomenclatureItem = ReadEntity<NomenclatureItem>(this, entities, element, "NomenclatureItem", null);
            base.ReadData(entities, element);
        }

        #endregion

        public NomenclatureItem NomenclatureItem
        {
            get
            {
                return m_NomenclatureItem;
            }

            set
            {
                m_NomenclatureItem = value;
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
