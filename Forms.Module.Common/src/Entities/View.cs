using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using Forms.Module.Common.Model;
using Forms.Printing;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Represents a graphical layout set
    /// </summary>
    public sealed class View : ContainerElement, IView
    {
        private string m_Name;
        private int m_Width;
        private ViewType m_ViewType;
        private Color? m_BackgroundColor;
        private Expression m_DynamicBackgroundColor;

        /// <summary>
        /// One registration context per view. Prepare fills it, and the RegistrationContext getter
        /// exposes it.
        /// </summary>
        private readonly RegistrationContext m_registrationContext = new RegistrationContext();

        /// <summary>
        /// Register the view in the specified context (avoiding loops)
        /// </summary>
        /// <param name="registrationContext"></param>
        public override void RegisterContext(RegistrationContext registrationContext)
        {
            // Registration in Nomenclature mode stops at views; their content and model are not
            // walked.
            if (registrationContext.RegistrationMode == RegistrationMode.Nomenclature)
                return;

            // Only the first registration of this view descends into its content and model, so
            // views that reach each other do not recurse endlessly.
            if (registrationContext.AddRegisteredView(this))
            {
                if (Content != null)
                {
                    Content.RegisterContext(registrationContext);
                }

                Model.RegisterContext(registrationContext);
            }
        }

        /// <summary>
        /// Prepare the RegistrationContext of the view and all its graphical elements
        /// </summary>
        protected override void InternalPrepare()
        {
            RegisterContext(m_registrationContext);
        }


        /// <summary>
        /// Gets the registration context of the view
        /// </summary>
        public RegistrationContext RegistrationContext
        {
            get
            {
                // Prepare runs before the context is returned, so callers never get it without
                // InternalPrepare having been triggered.
                Prepare();

                return m_registrationContext;
            }
        }

        /// <summary>
        /// Generates the flat HTML representation of the view
        /// </summary>
        /// <param name="writer">The XML writer for html generation</param>
        /// <param name="context">The editionContext context to use</param>
        /// <param name="forTouchDevice">Indicates if the target display surface is touch enabled</param>
        public void GenerateHtml(XmlWriter writer, EditionContext context, bool forTouchDevice)
        {
            GenerateHtml(writer, context, this, Width, forTouchDevice, false, false);
        }

        /// <summary>
        /// Generates the flat HTML representation of the view at a specific width
        /// </summary>
        /// <param name="writer">The XML writer for html generation</param>
        /// <param name="context">The editionContext context to use</param>
        /// <param name="forTouchDevice">Indicates if the target display surface is touch enabled</param>
        /// <param name="customWidth">The width to render in html</param>
        public void GenerateHtml(XmlWriter writer, EditionContext context, bool forTouchDevice, int customWidth)
        {
            // The rendered width is never below Width. With Width 610, a customWidth of 400
            // renders at 610 and a customWidth of 800 renders at 800.
            if (customWidth >= Width)
            {
                GenerateHtml(writer, context, this, customWidth, forTouchDevice, false, false);
            }
            else
            {
                GenerateHtml(writer, context, this, Width, forTouchDevice, false, false);
            }
        }

        private void GenerateHtmlInternal(XmlWriter writer, EditionContext context, View view, Int32 availableWidth, bool forTouchDevice, bool omitContainer, bool bypassShowViews)
        {
            // Generate dummy element to avoid problem if the first element of the view has no visible markup like an edit
            writer.WriteStartElement("div");
            // The hidden text input comes before fm-view so the view markup never starts with an
            // element that has no visible output.
            writer.WriteAttributeString("class", "ui-helper-hidden-accessible");

            writer.WriteStartElement("input");
            writer.WriteAttributeString("type", "text");
            writer.WriteEndElement();

            writer.WriteEndElement();

            //End of dummy element, now generate the real thing

            writer.WriteStartElement("fm-view");

            // Only responsive views get a class attribute; other view types get none.
            if (ViewType == ViewType.Responsive)
            {
                writer.WriteAttributeString("class", "fm-view-responsive");
            }

            // A dynamic background expression takes precedence, and the static BackgroundColor is
            // then ignored.
            if (DynamicBackgroundColor != null)
            {
                writer.WriteAttributeString("fm-dynamic-background", DynamicBackgroundColor.GetAngularExpression());
            }
            else
            {
                if (BackgroundColor.HasValue)
                {
                    // R, G and B are multiplied by 255 while alpha stays in 0-1, and commas are
                    // replaced by dots so cultures with a comma decimal separator still give a
                    // valid rgba value.
                    // Example: R = 0.5 formats as "127,5" in French and is written as "127.5".
                    writer.WriteAttributeString("fm-background", string.Format(@"rgba({0},{1},{2},{3})", (BackgroundColor.Value.R * 255).ToString().Replace(',', '.'), (BackgroundColor.Value.G * 255).ToString().Replace(',', '.'), (BackgroundColor.Value.B * 255).ToString().Replace(',', '.'), BackgroundColor.Value.A.ToString().Replace(',', '.')));
                }
            }

            
            if (Content != null)
            {
                Content.GenerateHtml(writer, context, view, availableWidth, forTouchDevice, omitContainer, false);
            }

            // Nested show views are rendered with bypassShowViews true, so only one level of shown
            // views is expanded per view.
            if (!bypassShowViews && RegistrationContext.ShowViewStatements != null)
            {
                IViewsContainer viewsContainer = view.Parent as IViewsContainer;

                // Requires view.Parent to implement IViewsContainer when show-view statements
                // exist.
                var childViews = viewsContainer.Views;

                foreach (var svs in RegistrationContext.ShowViewStatements)
                {
                    // Only statements whose target view belongs to the same container are
                    // rendered; the others are skipped.
                    if (childViews.Contains(svs.View))
                    {
                        // The element name carries the statement's Lid as a suffix, which keeps
                        // each shown view's wrapper distinct.
                        writer.WriteStartElement(string.Format("fm-show-view{0}", svs.Lid));
                        // A shown view renders at its own Width, not at the width of the view that
                        // shows it.
                        svs.View.GenerateHtmlInternal(writer, context, svs.View, svs.View.Width, forTouchDevice, false, true);
                        writer.WriteEndElement();
                    }
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Generates the HTML representation of the element
        /// </summary>
        /// <param name="writer">The XML writer</param>
        /// <param name="context">The rendering editionContext context</param>
        /// <param name="view">The current view</param>
        /// <param name="availableWidth">The available width for the element</param>)
        /// <param name="forTouchDevice">Indicates if the rendering is for touch device or not</param>
        /// <param name="omitContainer">Indicates if the container should be generated</param>
        /// <param name="ignoreAngular">Indicates if angular context decoration should omitted</param>
        public override void GenerateHtml(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer, bool ignoreAngular)
        {
            GenerateHtmlInternal(writer, context, view, availableWidth, forTouchDevice, omitContainer, false);
        }
        
        #region IView Members

        /// <summary>
        /// Generates the PDF representation of the view
        /// </summary>
        /// <param name="editionContext">The editionContext context for PDF generation</param>
        /// <param name="printingContext">The PDF printingContext</param>
        /// <param name="model">The model</param>
        /// <returns></returns>
        public Forms.Printing.Element GeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model)
        {
            return GeneratePdf(editionContext, printingContext, model, Width);
        }

        /// <summary>
        /// Generates the PDF representation of the view
        /// </summary>
        /// <param name="editionContext">The editionContext context for PDF generation</param>
        /// <param name="printingContext">The PDF printingContext</param>
        /// <param name="model">The model</param>
        /// <param name="availableWidth">The available width for the element</param>
        /// <returns></returns>
        public override Forms.Printing.Element GeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
        {
            // Returns null when the view has no content; callers must handle a null element.
            if (Content != null)
            {
                return Content.GeneratePdf(editionContext, printingContext, model, availableWidth);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the parent model
        /// </summary>
        public Model Model
        {
            get
            {
                // Only Form, Nomenclature, Insert and Page parents are supported; any other
                // parent, including none, throws.
                if (Parent is Form)
                {
                    return ((Form)Parent).Model;
                }
                else if (Parent is Nomenclature)
                {
                    return ((Nomenclature)Parent).Model;
                }
                else if (Parent is Insert)
                {
                    return ((Insert)Parent).Model;
                }
                else if (Parent is Page)
                {
                    return ((Page)Parent).Model;
                }
                else
                {
                    throw new Exception(string.Format("Unexpected parent type : {0}", Parent));
                }
            }
        }

        /// <summary>
        /// Gets the height of the graphical element
        /// </summary>
        /// <returns>Always return 0 as view have a dynamic size</returns>
        public override Int32 GetHeight()
        {
            // Views size dynamically, so 0 means no fixed height rather than an empty view.
            return 0;
        }

        /// <summary>
        /// Gets the alignment of the element
        /// </summary>
        /// <returns>Always return 0 as view are always left-positionned</returns>
        public override double GetHorizontalAlignment()
        {
            return 0;
        }

        /// <summary>
        /// Gets the width of the graphical element
        /// </summary>
        /// <returns>Always return 0 as view have a dynamic size</returns>

        public override Int32 GetWidth()
        {
            return 0;
        }

        /// <summary>
        /// Builds a new editing session. PushContext comes first and PopContext always runs in the
        /// finally block, even when a load step throws. Nomenclatures, timeline fields and
        /// practicians are loaded before Init.
        /// </summary>
        IEditionContext IView.CreateContext(EditionContextInfo info)
        {
            EditionContext context = new EditionContext(this);

            try
            {
                context.PushContext();

                context.Readonly = info.Readonly;
                context.ContextData = info.ContextData;
                context.LoadNomenclatures();
                context.LoadTimeLineFields();
                context.LoadPracticians();
                context.Init();

                // Existing XML opens the form in Edition mode. Without it the form is created,
                // validated for Open, and set to Creation mode.
                if (!string.IsNullOrEmpty(info.ModelAsXml))
                {
                    context.SetModelFromXml(info.ModelAsXml);
                    context.OpeningMode = OpeningMode.Edition;
                    context.LoadExistingChildFiches();
                    context.LoadExternalNomenclatureItems();

                    // In edition the stored model is loaded first, so the provided intervenant and
                    // date are applied on top of it.
                    if (info.IntervenantFonctionnel != null)
                    {
                        context.Model.TrySetIntervenantFonctionnel(info.IntervenantFonctionnel.Value);
                    }

                    if (info.DateFonctionnelle != null)
                    {
                        context.Model.TrySetDateFonctionnelle(info.DateFonctionnelle.Value);
                    }
                }
                else
                {
                    // Validation runs before the functional date and intervenant are applied to
                    // the new model.
                    context.Model.Validate(ActionType.Open);

                    // Dans le cas d'une cration d'imprime, la date fonctionnelle a t modifie
                    if (info.DateFonctionnelle != null)
                    {
                        context.Model.TrySetDateFonctionnelle(info.DateFonctionnelle.Value);
                    }

                    if (info.IntervenantFonctionnel != null)
                    {
                        context.Model.TrySetIntervenantFonctionnel(info.IntervenantFonctionnel.Value);
                    }

                    context.OpeningMode = OpeningMode.Creation;
                }

                context.LoadPracticians();

                // Errors raised while loading or validating are cleared, so a new session starts
                // with no errors shown.
                context.Model.ClearErrors();

                return context;
            }
            finally
            {
                context.PopContext();
            }
        }

        /// <summary>
        /// Restores a session from its serialized form. Init runs after Deserialize, inside the
        /// same Push/Pop pair used by CreateContext.
        /// </summary>
        IEditionContext IView.LoadContext(string serializedContext)
        {
            EditionContext context = new EditionContext(this);

            try
            {
                context.PushContext();

                context.Deserialize(serializedContext);
                context.Init();
                
                return context;
            }
            finally
            {
                context.PopContext();
            }           
        }

        System.Collections.Generic.IEnumerable<INomenclature> IView.ReferencedNomenclatures
        {
            get
            {
                // Reads the field directly without calling Prepare, so the list is empty until the
                // view has been prepared. ToArray returns a snapshot.
                return m_registrationContext.Nomenclatures.ToArray();
            }
        }

        #endregion

        internal View(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // Only the expression is re-parented here; the content is handled by the base class.
            if (m_DynamicBackgroundColor != null)
                m_DynamicBackgroundColor.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Name = Entity.ReadString(this, entities, element, "Name", string.Empty);
            // A view with no stored Width defaults to 610.
            m_Width = Entity.ReadInt(this, entities, element, "Width", 610);
            m_ViewType = Entity.ReadEnum<ViewType>(this, entities, element, "ViewType", ViewType.Default);
            m_BackgroundColor = Entity.ReadNullableColor(this, entities, element, "BackgroundColor", null);
            // When this expression is present, GenerateHtmlInternal uses it instead of
            // BackgroundColor.
            m_DynamicBackgroundColor = Entity.ReadEntity<Expression>(this, entities, element, "DynamicBackgroundColor", null);
            base.ReadData(entities, element);
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public ViewType ViewType
        {
            get { return m_ViewType; }
            set { m_ViewType = value; }
        }

        public Color? BackgroundColor
        {
            get { return m_BackgroundColor; }
            set { m_BackgroundColor = value; }
        }

        public Expression DynamicBackgroundColor
        {
            get { return m_DynamicBackgroundColor; }
            set { m_DynamicBackgroundColor = value; }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IElementSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
