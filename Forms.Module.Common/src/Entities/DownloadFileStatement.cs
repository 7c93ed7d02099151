/*
 * Generates a client call that saves the form and, once the save callback runs, passes the file
 * field's current model value to DownloadFile. The field is resolved from XML in ReadData, and
 * only its FilteredName is used when the script is built.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public sealed class DownloadFileStatement : Statement
    {
        private FileModelField m_Field;

        #region implementation
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // Example: FilteredName contract yields
            // SaveAndCallback(function(){DownloadFile(scope.data.model.contract.value, then a line
            // break and )});. Field must be set first.
            builder.Append("SaveAndCallback(function(){DownloadFile(");
            builder.AppendLine(string.Format("scope.data.model.{0}.value", Field.FilteredName));
            builder.AppendLine(")});");
        }
        #endregion

        #region Entity implementation

        internal DownloadFileStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Falls back to null when the XML has no Field entry.
            m_Field = ReadEntity(this, entities, element, "Field", (FileModelField)null);

            base.ReadData(entities, element);
        }

        public FileModelField Field
        {
            get
            {
                return m_Field;
            }
            set
            {
                m_Field = value;
            }
        }


        // visitor

        public override void Accept(IEntityVisitor visitor)
        {
            // Double dispatch to the visitor's overload for this type.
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
