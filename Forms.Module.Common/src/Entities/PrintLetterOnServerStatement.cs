/*
 * Represents a statement that has the client scope print a letter generated on the server.
 * ReadData loads the ModeleId expression from XML, and SetParent attaches it to this statement.
 * GetJavascript emits a call to scope.fm_print_pdf_with_word_on_server with that expression
 * evaluated in the Angular scope.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Afficher la lettre générée côté serveur
    /// </summary>
    public sealed class PrintLetterOnServerStatement : Statement
    {
        private Expression m_ModeleId;

        /// <summary>
        /// Example: if the string expression of ModeleId is m, the emitted line is
        /// scope.fm_print_pdf_with_word_on_server(scope.$eval("m"));. ModeleId is dereferenced
        /// without a null check, so it must be set before generating code.
        /// </summary>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            builder.Append("scope.fm_print_pdf_with_word_on_server(scope.$eval(\"");
            builder.Append(ModeleId.GetToStringAngularExpression());
            builder.AppendLine("\"));"); 
        }

        internal PrintLetterOnServerStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // A null ModeleId is skipped here, but GetJavascript still needs it.
            if (m_ModeleId != null)
                m_ModeleId.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_ModeleId = ReadEntity<Expression>(this, entities, element, "ModeleId", null);
            base.ReadData(entities, element);
        }

        public Expression ModeleId
        {
            get { return m_ModeleId; }
            set { m_ModeleId = value; }
        }

        #region Visitor
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
        public override T Accept<T>(IEntitySwitch<T> s) { return s.Get(this); }
        public override void Accept(IStatementVisitor visitor) { visitor.Visit(this); }
        public override T Accept<T>(IStatementSwitch<T> s) { return s.Get(this); }
        #endregion
    }
}
