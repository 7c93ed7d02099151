using System;
using System.Collections.Generic;
using System.Xml;
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Instruction d'ouverture d'une fiche enfant par son identifiant
    /// </summary>
    public sealed class OpenChildFicheByIdStatement : Statement
    {
        /// <summary>
        /// Identifiant de la fiche enfant à ouvrir
        /// </summary>
        private Expression m_FicheId;
        /// <summary>
        /// Fonction à appeler au retour de l'ouverture de la fiche
        /// </summary>
        private FunctionCall m_Callback;
        /// <summary>
        /// Paramètres pour l'ouverture de la fiche enfant
        /// </summary>
        private ChildFicheParameter[] m_Parameters;
        /// <summary>
        /// Générer le code javascript
        /// </summary>
        /// <param name="context">Contexte d'édition</param>
        /// <param name="builder">Outils de génération de code</param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            builder.Append("OpenFicheById(");
            builder.Append(string.Format("scope.$eval(\"{0}\")", FicheId.GetAngularExpression()));
            builder.Append(", ");
            // Only the function reference is passed as the callback. The parameters of Callback
            // are ignored, and null is passed when there is no callback.
            if (Callback != null && Callback.Function != null)
            {
                builder.Append("scope.");
                builder.Append(Callback.Function.FunctionName);
            }
            else
            {
                builder.Append("null");
            }
            // The third argument is always null.
            builder.Append(",null");
            // The parameters object is passed only when there is at least one parameter; otherwise
            // OpenFicheById receives just three arguments. For example, two parameters a and b
            // give {"a": ..., "b": ...}.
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
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="entities">Collection des entitées</param>
        /// <param name="id">Identifiant</param>
        internal OpenChildFicheByIdStatement(Dictionary<Guid, Entity> entities, Guid id)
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
            if (m_FicheId != null) m_FicheId.SetParent(this);
            if (m_Callback != null) m_Callback.SetParent(this);
            // Parameters is never null here, because ReadEntities defaults it to an empty array.
            foreach (ChildFicheParameter parameter in m_Parameters) parameter.SetParent(this);
        }
        /// <summary>
        /// Lire les données d'une entité
        /// </summary>
        /// <param name="entities">Entités</param>
        /// <param name="element">Noeud xml</param>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_FicheId = Entity.ReadEntity<Expression>(this, entities, element, "FicheId", null);
            m_Callback = Entity.ReadEntity<FunctionCall>(this, entities, element, "Callback", null);
            m_Parameters = Entity.ReadEntities<ChildFicheParameter>(this, entities, element, "Parameters", new ChildFicheParameter[0]);
            base.ReadData(entities, element);
        }
        /// <summary>
        /// Identifiant de la fiche enfant à ouvrir
        /// </summary>
        public Expression FicheId
        {
            get
            {
                return m_FicheId;
            }
            set
            {
                m_FicheId = value;
            }
        }
        /// <summary>
        /// Fonction à appeler au retour de l'ouverture de la fiche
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
