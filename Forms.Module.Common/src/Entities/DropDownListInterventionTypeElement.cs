/*
 * Describes a drop-down list element that has an optional enabling expression read from its XML
 * definition. It reports the shared drop-down height and a default width of 200. It never produces
 * printed output, because InternalGeneratePdf always returns null.
 */
using Forms.Module.Common.Model;
using Forms.Printing;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public sealed class DropDownListInterventionTypeElement : SingleValueSourceElement
    {
        /// <summary>
        /// Optional expression read from the "IsEnable" XML entry; when present, SetParent
        /// reparents it to this element.
        /// </summary>
        private Expression m_IsEnable;

        public override int GetHeight()
        {
            return DROPDOWNLIST_HEIGHT;
        }
        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, Forms.Module.Common.Model.ModelEditorBase model, int availableWidth)
        {
            // Returning null leaves this element out of the PDF whatever value it holds.
            return null;
        }

        internal DropDownListInterventionTypeElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_IsEnable != null)
                m_IsEnable.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Reads its own entry first and then lets the base class read the shared data.
            m_IsEnable = Entity.ReadEntity(this, entities, element, "IsEnable", (Expression)null);
            base.ReadData(entities, element);
        }

        public Expression IsEnable
        {
            get { return m_IsEnable; }
            set { m_IsEnable = value; }
        }

        public override int? DefaultWidth
        {
            get { return 200; }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IValueSourceElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override void Accept(IElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IValueSourceElementSwitch<T> s)
        {
            return s.Get(this);
        }

        public override T Accept<T>(IElementSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
