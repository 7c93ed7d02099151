using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Instruction de création d'une fiche enfant dans un conteneur
    /// </summary>
    public sealed class CreateFicheInContainerStatement : Statement
    {
        /// <summary>
        /// Champ du modèle portant la définition du conteneur
        /// </summary>
        private ModelField m_Field;
        /// <summary>
        /// Paramètres pour l'ouverture de la fiche enfant
        /// </summary>
        private ChildFicheParameter[] m_Parameters;
        /// <summary>
        /// Identifiant de la fiche dans la liste applicative utilisée pour le formulaire de sélection
        /// </summary>
        private Expression m_FormSelectionId;
        /// <summary>
        /// Générer le code javascript
        /// </summary>
        /// <param name="context">Contexte d'édition</param>
        /// <param name="builder">Outils de génération de code</param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // This finds the container registered for this view whose value source is bound to
            // Field, comparing by reference. Every container value is cast to ModelValueSource,
            // and that cast throws if a value is of another kind.
            ChildFormContainerElement childFormContainerElement = context.View.RegistrationContext.ChildFormContainerElements.FirstOrDefault(c => (object)((ModelValueSource)c.Value).Field == (object)Field);
            // When the field has no registered container in this view, nothing at all is emitted.
            if (childFormContainerElement != null)
            {
                builder.Append("var subForm = forms.GetSubFormByFieldIdAndUniqueId(");
                builder.Append(Field.Lid.ToString());
                // The sub form is looked up by both the field's Lid and the model's $uniqueId.
                // Several instances of the same form then each resolve to their own container.
                builder.AppendLine(", scope.data.model.$uniqueId);");
                builder.Append("scope.fm_ex_try_set_fiche_in_iframe(null, ");
                builder.Append("scope.$eval(\"");
                builder.Append(FormSelectionId.GetAngularExpression());
                // The width and context come from the sub form found at run time. The first
                // argument is always null.
                builder.AppendLine("\"), subForm.Width, subForm.ContextId");
                // The parameters object is emitted only when there is at least one parameter, the
                // same shape that OpenChildFicheByIdStatement uses.
                if (Parameters != null && Parameters.Length > 0)
                {
                    builder.Append(", {");
                    for (int index = 0; index < Parameters.Length; index++)
                    {
                        if (index > 0) builder.Append(", ");
                        ChildFicheParameter parameter = Parameters[index];
                        builder.Append(string.Format("\"{0}\": scope.$eval(\"{1}\")", parameter.FilteredName, parameter.Value.GetAngularExpression()));
                    }
                    builder.Append("});");
                }
                else
                {
                    builder.Append(");");
                }
            }
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="entities">Collection des entitées</param>
        /// <param name="id">Identifiant</param>
        internal CreateFicheInContainerStatement(Dictionary<Guid, Entity> entities, Guid id)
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
            // Field is not re-parented, since it is a reference to a model field owned elsewhere.
            foreach (ChildFicheParameter parameter in m_Parameters) parameter.SetParent(this);
            if (m_FormSelectionId != null) m_FormSelectionId.SetParent(this);
        }
        /// <summary>
        /// Lire les données d'une entité
        /// </summary>
        /// <param name="entities">Entités</param>
        /// <param name="element">Noeud xml</param>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Field = Entity.ReadEntity<ModelField>(this, entities, element, "Field", null);
            m_Parameters = Entity.ReadEntities<ChildFicheParameter>(this, entities, element, "Parameters", new ChildFicheParameter[0]);
            m_FormSelectionId = Entity.ReadEntity<Expression>(this, entities, element, "FormSelectionId", null);
            base.ReadData(entities, element);
        }
        /// <summary>
        /// Champ du modèle portant la définition du conteneur
        /// </summary>
        public ModelField Field
        {
            get
            {
                return m_Field;
            }
            set
            {
                m_Field = value;
            }
        }
        /// <summary>
        /// Paramètres pour l'ouverture de la fiche enfant
        /// </summary>
        public ChildFicheParameter[] Parameters
        {
            get
            {
                return m_Parameters;
            }
            set
            {
                m_Parameters = value;
            }
        }
        /// <summary>
        /// Identifiant de la fiche dans la liste applicative utilisée pour le formulaire de sélection
        /// </summary>
        public Expression FormSelectionId
        {
            get
            {
                return m_FormSelectionId;
            }
            set
            {
                m_FormSelectionId = value;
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
