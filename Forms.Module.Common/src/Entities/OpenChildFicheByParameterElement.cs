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
    /// Représente un élément de formulaire permettant d'ouvrir une fiche enfant.
    /// Il peut être référencé dans un module de type "Selection Element" (paramètre "Parameter" de type FormSelectionModuleParameter).
    /// La "View" de la fiche enfant peut être spécifique à la ligne sélectionnée par l'utilisateur.
    /// Des paramètres permettent de transmettre des valeurs contextuelles à la fiche enfant.
    /// </summary>
    public sealed class OpenChildFicheByParameterElement : OpenChildFicheElement
    {
        FormSelectionModuleParameter m_Parameter;

        /// <summary>
        /// Obtient ou définit le paramètre du module de type "Selection Element" contenant la fiche enfant à ouvrir
        /// </summary>
        public FormSelectionModuleParameter Parameter
        {
            get
            {
                return m_Parameter;
            }
            set
            {
                m_Parameter = value;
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
            registrationContext.AddChildFicheByParameter(Parameter);
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            writer.WriteStartElement("fm-openchildfiche-view-button");
            writer.WriteAttributeString("data-element-id", Id.ToString("N"));

            writer.WriteAttributeString("fm-width", availableWidth.ToString());

            writer.WriteAttributeString("fm-caption", Label != null ? Label.French : null);
            if (context.Readonly)
            {
                writer.WriteAttributeString("fm-readonly", "fm-readonly");
            }

            var onClick = new System.Text.StringBuilder();
            // Same call shape as the View variant, but this one goes through OpenFicheByParameter
            // with the Selection Element parameter's Id. The View is resolved on the client from
            // the selected row.
            onClick.Append("OpenFicheByParameter('");
            onClick.Append(Convention.FormatGuid(Parameter.Id));
            // set_fiche_exist() runs unconditionally, then the optional scope callback.
            onClick.Append("', function() {  set_fiche_exist(); ");
            if (Callback != null && Callback.Function != null)
            {
                onClick.Append("scope.");
                onClick.Append(Callback.Function.FunctionName);
                onClick.Append("();");
            }
            else onClick.Append("null");
            onClick.Append("}, {");
            // Builds the {"name": scope.$eval("expr")} object. With zero parameters the result is
            // {}.
            for (int i = 0; i < Parameters.Length; ++i)
            {
                if (i > 0)
                    onClick.Append(", ");

                ChildFicheParameter parameter = Parameters[i];
                // Values are evaluated in the Angular scope when the user clicks.
                onClick.Append(string.Format("\"{0}\": scope.$eval(\"{1}\")", parameter.FilteredName, parameter.Value.GetAngularExpression()));
            }
            onClick.Append("}, 'Single', ");
            // The flag is false inside a page context and true otherwise.
            onClick.Append(context.IsPageContext ? "false" : "true");
            onClick.Append(");");

            // The tooltip is written only when a French rich text exists. An empty object
            // otherwise leaves no fm-tooltip attribute.
            if (TooltipRichText != null && TooltipRichText.French != null)
            {
                writer.WriteAttributeString("fm-tooltip", TooltipRichText.French.ToHtml());
            }
            writer.WriteAttributeString("fm-on-click", onClick.ToString());

            // Existence is looked up by parameter Id in ExistingChildFichesByParameter, not by
            // View Id.
            writer.WriteAttributeString("fm-exist", context.ExistingChildFichesByParameter.Keys.Contains(Parameter.Id) ? "true" : "false");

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

        internal OpenChildFicheByParameterElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // A missing "Parameter" attribute leaves null, and Parameter.Id is then dereferenced
            // during HTML generation.
            m_Parameter = ReadEntity<FormSelectionModuleParameter>(entities, element, "Parameter", null);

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
