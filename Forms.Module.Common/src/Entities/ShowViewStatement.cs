using System;
using System.Collections.Generic;
using System.Xml;
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Instruction d'affichage d'un écran
    /// </summary>
    public sealed class ShowViewStatement : Statement
    {
        /// <summary>
        /// View à afficher
        /// </summary>
        private View m_View;
        /// <summary>
        /// Titre de la view à afficher
        /// </summary>
        private TranslatedString m_Title;
        /// <summary>
        /// DialogMode
        /// </summary>
        private DialogMode m_DialogMode;
        /// <summary>
        /// Libellé du bouton de validation
        /// </summary>
        private TranslatedString m_AcceptLabel;
        /// <summary>
        /// Callback à appeler lors de la validation de l'écran
        /// </summary>
        private FunctionCall m_Callback;
        /// <summary>
        /// Enregistrer les informations d'écrans qui doivent être générées
        /// </summary>
        /// <param name="registrationContext">Informations d'enregistrement d'un écran</param>
        public override void RegisterContext(RegistrationContext registrationContext)
        {
            // A statement with no view registers nothing, so no Show_ function is generated for
            // it.
            if (View != null)
            {
                View.RegisterContext(registrationContext);
                // The statement itself is registered, not just its view. The generated Show_
                // function is named after this statement's Lid, which lets the title, dialog mode,
                // accept label and callback differ per statement even for the same view.
                registrationContext.AddShowViewStatement(this);
            }
        }
        /// <summary>
        /// Générer le code javascript
        /// </summary>
        /// <param name="context">Contexte d'édition</param>
        /// <param name="builder">Outils de génération de code</param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // The call is keyed by this statement's Lid, not the View's Lid. It relies on the
            // function that the AddShowViewStatement registration produces.
            builder.Append("forms.Show_");
            builder.Append(Lid.ToString());
            builder.AppendLine("();");
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="entities">Collection des entitées</param>
        /// <param name="id">Identifiant</param>
        internal ShowViewStatement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }
        /// <summary>
        /// Définir le conteneur de cette classe
        /// </summary>
        /// <param name="parent">Conteneur auquel cette classe est rattachée</param>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // View is not re-parented here because it is a reference to a screen owned elsewhere.
            // Only the objects this statement owns get it as their parent.
            if (m_Title != null) m_Title.SetParent(this);
            if (m_AcceptLabel != null) m_AcceptLabel.SetParent(this);
            if (m_Callback != null) m_Callback.SetParent(this);
        }
        /// <summary>
        /// Lire les données d'une entité
        /// </summary>
        /// <param name="entities">Entités</param>
        /// <param name="element">Noeud xml</param>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_View = Entity.ReadEntity<View>(this, entities, element, "View", null);
            m_Title = Entity.ReadEntity<TranslatedString>(this, entities, element, "Title", null);
            // The dialog mode defaults to Classic when it is missing from the XML.
            m_DialogMode = Entity.ReadEnum<DialogMode>(this, entities, element, "DialogMode", DialogMode.Classic);
            m_AcceptLabel = Entity.ReadEntity<TranslatedString>(this, entities, element, "AcceptLabel", null);
            m_Callback = Entity.ReadEntity<FunctionCall>(this, entities, element, "Callback", null);
            base.ReadData(entities, element);
        }
        /// <summary>
        /// View à afficher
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
        /// Titre de la view à afficher
        /// </summary>
        public TranslatedString Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
            }
        }
        /// <summary>
        /// DialogMode
        /// </summary>
        public DialogMode DialogMode
        {
            get
            {
                return m_DialogMode;
            }
            set
            {
                m_DialogMode = value;
            }
        }
        /// <summary>
        /// Libellé du bouton de validation
        /// </summary>
        public TranslatedString AcceptLabel
        {
            get
            {
                return m_AcceptLabel;
            }
            set
            {
                m_AcceptLabel = value;
            }
        }
        /// <summary>
        /// Callback à appeler lors de la validation de l'écran
        /// </summary>
        public FunctionCall Callback
        {
            get
            {
                return m_Callback;
            }
            set
            {
                m_Callback = value;
            }
        }
        /// <summary>
        /// Visiter l'entité avec un visiteur
        /// </summary>
        /// <param name="visitor">Visiteur</param>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }
        /// <summary>
        /// Visiter l'entité avec un visiteur switch
        /// </summary>
        /// <param name="s">Visiteur switch</param>
        /// <typeparam name="T">Type du visiteur</typeparam>
        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }
        /// <summary>
        /// Visiter l'entité avec un visiteur
        /// </summary>
        /// <param name="visitor">Visiteur</param>
        public override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }
        /// <summary>
        /// Visiter l'entité avec un visiteur switch
        /// </summary>
        /// <param name="s">Visiteur switch</param>
        /// <typeparam name="T">Type du visiteur</typeparam>
        public override T Accept<T>(IStatementSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
