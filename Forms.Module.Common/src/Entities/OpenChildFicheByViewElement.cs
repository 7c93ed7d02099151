using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Common.Model;
using Forms.Module.Contracts;
using Forms.Printing;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente un élément de formulaire permettant d'ouvrir une fiche enfant.
    /// Il peut être référencé dans un autre formulaire (paramètre "Formulaire parent") ou dans un module de type "View" (paramètre "View").
    /// Des paramètres permettent de transmettre des valeurs contextuelles à la fiche enfant.
    /// </summary>
    public sealed class OpenChildFicheByViewElement : OpenChildFicheElement
    {
        Form m_Form;
        View m_View;

        /// <summary>
        /// Obtient ou définit le formulaire parent de la fiche enfant ouverte
        /// </summary>
        public Form Form
        {
            get
            {
                return m_Form;
            }
            set
            {
                m_Form = value;
            }
        }
        /// <summary>
        /// Obtient ou définit le module de type "View" de la fiche enfant
        /// </summary>
        public View View
        {
            get
            {
                return m_View;
            }
            set
            {
                m_View = value;
            }
        }

        /// <summary>
        /// Retourne la hauteur de l'élément
        /// </summary>
        public override int GetHeight()
        {
            return BUTTON_HEIGHT;
        }

        /// <summary>
        /// Enrichit un objet RegistrationContext utilisé pendant la génération d'une application
        /// </summary>
        /// <param name="registrationContext">Contexte à enrichir</param>
        public override void RegisterContext(RegistrationContext registrationContext)
        {
            registrationContext.AddChildFicheByView(View);
        }

        /// <summary>
        /// Writes the fm-openchildfiche-view-button tag for the front end. The click handler is a
        /// JavaScript call built as text and evaluated in the Angular scope, so the View and every
        /// parameter value must already be resolved.
        /// </summary>
        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            // Emitted attributes: width, caption, read-only marker, tooltip, clickable expression,
            // click handler and the flag saying whether the child record already exists.
            writer.WriteStartElement("fm-openchildfiche-view-button");
            writer.WriteAttributeString("data-element-id", Id.ToString("N"));

            writer.WriteAttributeString("fm-width", availableWidth.ToString());

            // Only the French text of the label is written; without a Label no caption is.
            writer.WriteAttributeString("fm-caption", Label != null ? Label.French : null);
            if (context.Readonly)
            {
                writer.WriteAttributeString("fm-readonly", "fm-readonly");
            }
            if (TooltipRichText != null && TooltipRichText.French != null)
            {
                writer.WriteAttributeString("fm-tooltip", TooltipRichText.French.ToHtml());
            }

            // Produced shape: OpenFiche('<view id>', function() { set_fiche_exist(); scope.cb();
            // }, {"a": scope.$eval("x")}, 'Single', true)
            var onClick = new System.Text.StringBuilder();
            onClick.Append("OpenFiche('");
            onClick.Append(Convention.FormatGuid(View.Id));
            onClick.Append("', ");

            // set_fiche_exist() always runs first, even without a callback, so the front end marks
            // the child record as existing once it is closed.
            onClick.Append("function() { set_fiche_exist(); ");
            if (Callback != null && Callback.Function != null)
            {
                onClick.Append("scope.");
                onClick.Append(Callback.Function.FunctionName);
                onClick.Append("();");
            }
            // The parameters become a JavaScript object literal. Each key is the parameter's
            // filtered name, and each value is evaluated in the current scope at click time, not
            // at generation time.
            onClick.Append(" }, {");
            for (int i = 0; i < Parameters.Length; ++i)
            {
                // The separator goes before every entry except the first. This avoids a trailing
                // comma, and zero parameters yields {}.
                if (i > 0)
                    onClick.Append(", ");

                ChildFicheParameter parameter = Parameters[i];
                // The Angular expression is put inside double quotes, so an expression containing
                // double quotes would end the string early.
                onClick.Append(string.Format("\"{0}\": scope.$eval(\"{1}\")", parameter.FilteredName, parameter.Value.GetAngularExpression()));
            }
            onClick.Append("}, 'Single', ");
            // The last argument is the opposite of IsPageContext: false inside a page context,
            // true elsewhere.
            onClick.Append(context.IsPageContext ? "false" : "true");
            onClick.Append(")");

            if (IsClickable != null)
            {
                writer.WriteAttributeString("fm-clickable", IsClickable.GetAngularExpression());
            }
            writer.WriteAttributeString("fm-on-click", onClick.ToString());

            // Marks the button as opening an existing record when this View's Id is a key of
            // ExistingChildFichesByView in the edition context.
            writer.WriteAttributeString("fm-exist", context.ExistingChildFichesByView.Keys.Contains(View.Id) ? "true" : "false");
            writer.WriteEndElement();
        }

        /// <summary>
        /// Non implémenté
        /// </summary>
        protected override Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, Common.Model.ModelEditorBase model, int availableWidth)
        {
            return null;
        }

#region implementation

        internal OpenChildFicheByViewElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Both references are read before base.ReadData. A missing Form or View attribute
            // leaves null, and View is used without a null check in RegisterContext and
            // GenerateHtmlContent.
            m_Form = ReadEntity<Form>(entities, element, "Form", null);
            m_View = ReadEntity<View>(entities, element, "View", null);

            base.ReadData(entities, element);
        }

        #endregion

        #region Visitor

        /// <summary>
        /// Accepte un objet implémentant IEntityVisitor
        /// </summary>
        /// <param name="visitor">Objet demandeur de service</param>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Accepte un objet implémentant IEntitySwitch<T>
        /// </summary>
        /// <typeparam name="T">Type de donnée retournée par le convertisseur</typeparam>
        /// <param name="s">Objet demandeur de service</param>
        /// <returns>La donnée retournée par le convertisseur</returns>
        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        /// <summary>
        /// Accepte un objet implémentant IElementVisitor
        /// </summary>
        /// <param name="visitor">Objet demandeur de service</param>
        public override void Accept(IElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Accepte un objet implémentant IElementSwitch<T>
        /// </summary>
        /// <typeparam name="T">Type de donnée retournée par le convertisseur</typeparam>
        /// <param name="s">Objet demandeur de service</param>
        /// <returns>La donnée retournée par le convertisseur</returns>
        public override T Accept<T>(IElementSwitch<T> s)
        {
            return s.Get(this);
        }

        #endregion
    }
}
