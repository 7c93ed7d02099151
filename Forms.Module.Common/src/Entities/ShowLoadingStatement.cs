/*
 * Emits jQuery code that appends a waiting overlay to elements with class FormsBgColor. The
 * overlay is a div with id loadingLocal holding a wait-cursor div with id overlay and a message
 * div with id loading-message that shows an image and a fixed text. DeleteLoadingStatement removes
 * the overlay by its loadingLocal id. Description is read from XML and exposed, while
 * GetJavascript writes fixed markup.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public sealed class ShowLoadingStatement : Statement
    {
        private string m_Description;

        #region implementation
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // jQuery runs a function given to append once for each matched element, so every
            // FormsBgColor element gets its own copy of the overlay.
            builder.AppendLine("$('.FormsBgColor').append(function(){ ");
            // Indent calls change only the layout of the generated text, not its behaviour.
            builder.IncreaseIndent();
            builder.AppendLine("return $(\"<div/>\")");
            builder.IncreaseIndent();
            builder.AppendLine(".attr(\"id\", \"loadingLocal\")");
            builder.AppendLine(".css(\"display\", \"block\")");
            builder.AppendLine(".append($(\"<div/>\")");
            builder.IncreaseIndent();
            // The inner overlay div sets a wait cursor.
            builder.AppendLine(".attr(\"id\", \"overlay\")");
            builder.AppendLine(".css(\"cursor\", \"wait\"))");
            builder.DecreaseIndent();
            builder.AppendLine(".append($(\"<div/>\")");
            builder.IncreaseIndent();
            builder.AppendLine(".attr(\"id\", \"loading-message\")");
            // The image path is relative, so it resolves against the page's own address.
            builder.AppendLine(".css(\"background-image\", \"url('../Content/Images/loading.gif')\")");
            builder.IncreaseIndent();
            builder.AppendLine(".append($(\"<span/>\").html(\"Veuillez patienter...\"))");
            builder.DecreaseIndent();
            builder.AppendLine(")");
            // These three decreases, with the one after the overlay div, balance the five
            // increases opened above.
            builder.DecreaseIndent();
            builder.DecreaseIndent();
            builder.DecreaseIndent();
            builder.AppendLine("});");
        }
        #endregion

        #region Entity implementation

        internal ShowLoadingStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // A missing Description entry becomes an empty string.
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
