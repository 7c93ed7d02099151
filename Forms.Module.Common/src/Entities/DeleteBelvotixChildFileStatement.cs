/*
 * ReadData resolves the file field from XML. GetJavascript uses the field's FilteredName to build
 * the model path scope.data.model.<name>.value, and that value is handed to the delete call once
 * the save callback fires.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Saves the form, then calls DeleteBelvotixChildFile with the file id in the field. This step
    /// does not clear the field value itself.
    /// </summary>
    public sealed class DeleteBelvotixChildFileStatement : Statement
    {
        private FileModelField m_Field;

        #region implementation
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // Example: a field whose FilteredName is photo yields
            // SaveAndCallback(function(){DeleteBelvotixChildFile(scope.data.model.photo.value,
            // then a line break and )});. Field must be set, or reading FilteredName throws.
            builder.Append("SaveAndCallback(function(){DeleteBelvotixChildFile(");
            builder.AppendLine(string.Format("scope.data.model.{0}.value", Field.FilteredName));
            builder.AppendLine(")});");
        }
        #endregion

        #region Entity implementation

        internal DeleteBelvotixChildFileStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Field falls back to null when the element has no Field entry.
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
            // Double dispatch: the visitor's overload for this type is chosen by passing this.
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
