/*
 * Emits one jQuery line that removes the element with id loadingLocal, which is the overlay
 * ShowLoadingStatement appends. Description is read from XML and exposed as a property.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public sealed class DeleteLoadingStatement : Statement
    {
        private string m_Description;

        #region implementation
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // jQuery's remove on an empty selection does nothing, so this line is harmless when no
            // loading overlay is on the page.
            builder.AppendLine("$('#loadingLocal').remove();");
        }
        #endregion

        #region Entity implementation

        /// <summary>
        /// Description stays null from construction until ReadData assigns it.
        /// </summary>
        internal DeleteLoadingStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // A missing Description entry becomes an empty string rather than null.
            m_Description = ReadString(this, entities, element, "Description", string.Empty);

            base.ReadData(entities, element);
        }

        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }


        // visitor

        public override void Accept(IEntityVisitor visitor)
        {
            // Double dispatch through the entity visitor, using this concrete type's overload.
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }


        #region IStatementVisitor Members

        public override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IStatementSwitch<T> s)
        {
            return s.Get(this);
        }
        #endregion

        #endregion
    }
}
