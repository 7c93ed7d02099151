/*
 * Shows a single insert field: one embedded item whose model may be any of several inserts, each
 * paired with a display view and an optional edit view. For HTML it writes an ng-switch on the
 * item's model type, with one case per configured insert that renders that insert's display view
 * scoped to the item. For PDF it finds the insert of the current item and prints that insert's
 * display view with the item as model. Registration goes through every pair so that their views'
 * contexts reach the registration context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Forms.Module.Common.Model;
using Forms.Printing;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public sealed class SingleInsertElement : SingleValueSourceElement
    {
        /// <summary>
        /// Insert and view pairs read from the "InsertsViews" XML entry, with an empty array as
        /// default. When the entry is absent, the loops find no pairs rather than a null array.
        /// </summary>
        private InsertViews[] m_InsertsViews;
        /// <summary>
        /// Optional expression read from the "InsertType" XML entry and reparented in SetParent.
        /// </summary>
        private Expression m_InsertType;

        public override int GetHeight()
        {
            return 0;
        }

        public override void RegisterContext(RegistrationContext registerContext)
        {
            foreach (var insertView in InsertsViews)
            {
                // An edit view equal to the display view is not added to the edit views, but the
                // display view's own context is registered, as in the stack and tabs elements.
                if (insertView.EditView != null && insertView.EditView != insertView.DisplayView && !registerContext.EditViews.Contains(insertView.EditView))
                {
                    // The edit view is added to the list before it registers its own context.
                    // Together with the Contains check, this means a view reached through several
                    // inserts is registered only once.
                    registerContext.EditViews.Add(insertView.EditView);
                    insertView.EditView.RegisterContext(registerContext);
                }
                else if ((insertView.EditView == null || insertView.EditView == insertView.DisplayView) && insertView.DisplayView != null)
                {
                    insertView.DisplayView.RegisterContext(registerContext);
                }
            }
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            var mvs = Value as ModelValueSource;
            if (mvs != null)
            {
                var field = mvs.Field as SingleInsertModelField;
                if (field != null)
                {
                    writer.WriteStartElement("div");
                    // The outer div binds the field's error list, and the inner div switches on
                    // the item's model $type.
                    writer.WriteAttributeString("fm-errors", string.Format("data.model.{0}.errors", field.FilteredName));

                    writer.WriteStartElement("div");
                    writer.WriteAttributeString("ng-switch", string.Format("data.model.{0}.item.model.$type", field.FilteredName));
                    foreach (var v in this.InsertsViews)
                    {
                        writer.WriteStartElement("div");
                        // Each case matches the insert model's Name, so the client's $type value
                        // has to equal that name for the view to show.
                        writer.WriteAttributeString("ng-switch-when", v.Insert.Model.Name);
                        writer.WriteStartElement("div");
                        // The attribute name ends with the insert model's Lid: Lid 12 gives
                        // "fm-scope12", which binds the nested view to the field's item.
                        writer.WriteAttributeString(string.Format("fm-scope{0}", v.Insert.Model.Lid), string.Format("data.model.{0}.item", field.FilteredName));
                        // The display view is passed as both the element being rendered and its
                        // view, with the available width unchanged.
                        v.DisplayView.GenerateHtml(writer, context, v.DisplayView, availableWidth, forTouchDevice, false, false);
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
            }
        }

        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, Common.Model.ModelEditorBase model, int availableWidth)
        {
            var mvs = Value as ModelValueSource;
            if (mvs != null)
            {
                var field = mvs.Field;
                if (field != null)
                {
                    // First throws when no editor has this field as descriptor.
                    var editor = model.Fields.Where(f => f.Descriptor == field).First();
                    if (editor is SingleInsertModelFieldEditor)
                    {
                        // A non-insert editor or a null item produces no PDF output.
                        var item = ((SingleInsertModelFieldEditor)editor).InternalItem;
                        if (item != null)
                        {
                            // The item's descriptor parent is cast to Insert to pick the
                            // configured pair. First throws if no pair has that insert.
                            var insert = (Insert)item.Descriptor.Parent;
                            var view = this.InsertsViews.Where(v => v.Insert == insert).First().DisplayView;
                            return view.GeneratePdf(editionContext, printingContext, item);
                        }
                    }
                }
            }
            return null;
        }

        internal SingleInsertElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // Every pair is reparented to this element. Because ReadData defaults to an empty
            // array, this loop does nothing when no pairs were read.
            foreach (var v in m_InsertsViews)
                v.SetParent(this);
            if (m_InsertType != null)
                m_InsertType.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_InsertsViews = Entity.ReadEntities(this, entities, element, "InsertsViews", new InsertViews[0]);
            m_InsertType = Entity.ReadEntity(this, entities, element, "InsertType", (Expression)null);
            base.ReadData(entities, element);
        }

        public InsertViews[] InsertsViews
        {
            get { return m_InsertsViews; }
            set { m_InsertsViews = value; }
        }

        public Expression InsertType
        {
            get { return m_InsertType; }
            set { m_InsertType = value; }
        }

        public override int? DefaultWidth
        {
            get { return 400; }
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
