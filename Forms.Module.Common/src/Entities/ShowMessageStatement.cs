/*
 * Emits one call to scope.fm_ex_dialog with the message expression evaluated on the scope.
 * ReadData resolves the message from XML, and SetParent attaches it to this statement.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public sealed class ShowMessageStatement : Statement
    {
        private Expression m_Message;

        #region implementation
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // Example: a message whose string form is 'Saved' gives
            // scope.fm_ex_dialog(scope.$eval("'Saved'"));. The expression text sits inside double
            // quotes, so it has to fit in a double-quoted string, and a null Message throws.
            builder.Append("scope.fm_ex_dialog(scope.$eval(\"");
            builder.Append(Message.GetToStringAngularExpression());
            builder.AppendLine("\"));");
        }
        #endregion

        #region Entity implementation

        internal ShowMessageStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // The message may be missing at load time; only GetJavascript needs it.
            if (m_Message != null)
                m_Message.SetParent(this);
        }
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Falls back to null when the XML has no Message entry.
            m_Message = ReadEntity(this, entities, element, "Message", (Expression)null);

            base.ReadData(entities, element);
        }

        public Expression Message
        {
            get
            {
                return m_Message;
            }
            set
            {
                m_Message = value;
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
