/*
 * Renders the validation errors of the field bound to this element as HTML for an AngularJS page.
 * When Value is a ModelValueSource with a Field, it writes a div that is shown only while
 * data.model.<FilteredName>.errors is non-empty. The div holds one list item per error, printing
 * that error's $msg. The element reports zero height, builds no PDF content, and its Accept
 * overloads hand it to each visitor or switch kind.
 */
using System;
using System.Collections.Generic;
using Forms.Printing;
using Forms.Module.Contracts;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
	/// <summary>
	/// Displays the current field's error summary.
	/// </summary>
	public sealed class ErrorSummaryElement : SingleValueSourceElement
	{
        /// <summary>
        /// Specifies an height of the element.
        /// </summary>
        /// <returns>The height of the element.</returns>
        public override int GetHeight()
        {
            return 0;
        }

        /// <summary>
        /// availableWidth, forTouchDevice and omitContainer are not read; any other value source,
        /// or one without a Field, writes nothing.
        /// </summary>
        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            var assocfield = (Value as ModelValueSource)?.Field;
            if(assocfield != null)
            {
                writer.WriteStartElement("div");
                writer.WriteAttributeString("class", "fm_error_summary");
                // FilteredName is inserted verbatim into the Angular expressions, so it must form
                // a valid property name there.
                writer.WriteAttributeString("ng-show", string.Format("data.model.{0}.errors.length > 0", assocfield.FilteredName));

                writer.WriteStartElement("ul");
                writer.WriteStartElement("li");
                writer.WriteAttributeString("class", "fm_wrapping_label fm_label_normal_light");
                writer.WriteAttributeString("ng-repeat", string.Format("item in data.model.{0}.errors", assocfield.FilteredName));
                writer.WriteString("{{ item.$msg }}");
                // Closes li, then ul; the div is closed after them, so the three end calls must
                // stay in this order.
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }

        protected override Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, Forms.Module.Common.Model.ModelEditorBase model, int availableWidth)
        {
            return null;
        }

        /// <summary>
        /// Built internally with the shared entity map and its own id, both handed to the base
        /// class.
        /// </summary>
        internal ErrorSummaryElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override int? DefaultWidth {
            get {
                return 400;
            }
        }

        /// <summary>
        /// Double dispatch: each Accept calls the Visit or Get overload for ErrorSummaryElement, so
        /// visitors handle this type without casts.
        /// </summary>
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
