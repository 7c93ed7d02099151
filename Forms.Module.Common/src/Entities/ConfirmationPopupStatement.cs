/*
 * Emits a client-side yes/no dialog. Its message comes from an Angular expression, and each button
 * runs its own nested list of statements. GetJavascript writes one scope.fm_ex_yesnodialog call
 * with the evaluated message and two callbacks, each wrapping its statements' output in
 * scope.$apply. ReadData fills the message and both lists from XML, then SetParent attaches each
 * child that is present to this statement. RegisterContext passes registration on to every nested
 * statement.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public sealed class ConfirmationPopupStatement : Statement
    {
        private Expression m_Message;
        private StatementList m_YesStatements;
        private StatementList m_NoStatements;

        /// <summary>
        /// Both branches are walked, yes first, so statements inside the dialog are registered like
        /// top-level ones. Both lists must be non-null here, or the loop throws.
        /// </summary>
        public override void RegisterContext(RegistrationContext registrationContext)
        {
            foreach( var yesStatement in this.YesStatements.Statements )
            {
                yesStatement.RegisterContext(registrationContext);
            }

            foreach (var noStatement in this.NoStatements.Statements)
            {
                noStatement.RegisterContext(registrationContext);
            }
        }

        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // The message text sits inside a double-quoted string given to scope.$eval, so it is
            // evaluated on the scope when the generated line runs, not when the script is built.
            builder.Append("scope.fm_ex_yesnodialog(scope.$eval(\"");
            builder.Append(Message.GetToStringAngularExpression());
            builder.AppendLine("\"),");
            builder.IncreaseIndent();

            // First callback, for yes. Its statements are written one indent deeper and wrapped in
            // scope.$apply, so the scope changes they make are digested by Angular.
            builder.AppendLine("function() { scope.$apply( function() {");
            builder.IncreaseIndent();
            foreach (var yesStatement in this.YesStatements.Statements)
            {
                yesStatement.GetJavascript(context, builder);
            }
            builder.DecreaseIndent();
            builder.AppendLine("}); },");

            // Second callback, for no. The closing "}); });" also ends the fm_ex_yesnodialog call,
            // and the last DecreaseIndent undoes the one opened after the message.
            builder.AppendLine("function() { scope.$apply( function() {");
            builder.IncreaseIndent();
            foreach (var noStatement in this.NoStatements.Statements)
            {
                noStatement.GetJavascript(context, builder);
            }
            builder.DecreaseIndent();
            
            builder.AppendLine("}); });");
            builder.DecreaseIndent();
        }

        #region Entity implementation

        internal ConfirmationPopupStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }
        /// <summary>
        /// Runs after ReadData has filled the fields; a child that is missing is skipped instead of
        /// being parented.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            if (m_Message != null)
                m_Message.SetParent(this);

            if (m_YesStatements != null)
                m_YesStatements.SetParent(this);

            if (m_NoStatements != null)
                m_NoStatements.SetParent(this);
        }
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Each child is looked up by its element name and falls back to null when the XML has
            // no such entry.
            m_Message = ReadEntity(this, entities, element, "Message", (Expression)null);
            m_YesStatements = ReadEntity(this, entities, element, "YesStatements", (StatementList)null);
            m_NoStatements = ReadEntity(this, entities, element, "NoStatements", (StatementList)null);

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


        public StatementList YesStatements
        {
            get
            {
                return m_YesStatements;
            }
            set
            {
                m_YesStatements = value;
            }
        }


        public StatementList NoStatements
        {
            get
            {
                return m_NoStatements;
            }
            set
            {
                m_NoStatements = value;
            }
        }


        // visitor

        public override void Accept(IEntityVisitor visitor)
        {
            // Double dispatch: passing this lets the visitor pick its overload for this concrete
            // statement type.
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }


        #region IStatementVisitor Members

        public override void Accept(IStatementVisitor visitor)
        {
            // Same dispatch through the statement-only visitor interface.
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
