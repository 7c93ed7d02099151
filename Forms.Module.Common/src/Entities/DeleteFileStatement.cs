/*
 * Represents a statement that deletes the file held in a file-valued model field. ReadData loads
 * the field reference from XML, and GetJavascript emits client code that saves first and then
 * deletes the file stored in that field's value.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Suppression d'un fichier
    /// </summary>
    public sealed class DeleteFileStatement : Statement
    {
        private FileModelField m_Field;

        /// <summary>
        /// Emits SaveAndCallback(function(){DeleteFile( then
        /// scope.data.model.&lt;FilteredName&gt;.value then )}); so the DeleteFile call sits inside
        /// the callback handed to SaveAndCallback. Field is read with no null check, so it must be
        /// set before generating code.
        /// </summary>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            builder.Append("SaveAndCallback(function(){DeleteFile(");
            builder.AppendLine(string.Format("scope.data.model.{0}.value",Field.FilteredName));
            builder.AppendLine(")});");
        }

        internal DeleteFileStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // null is passed as the fallback value, so Field can be null after reading.
            m_Field = ReadEntity<FileModelField>(this, entities, element, "Field", null);
            base.ReadData(entities, element);
        }

        public FileModelField Field
        {
            get { return m_Field; }
            set { m_Field = value; }
        }

        #region Visitor
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
        public override T Accept<T>(IEntitySwitch<T> s) { return s.Get(this); }
        public override void Accept(IStatementVisitor visitor) { visitor.Visit(this); }
        public override T Accept<T>(IStatementSwitch<T> s) { return s.Get(this); }
        #endregion
    }
}
