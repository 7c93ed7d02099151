using System;
using System.Collections.Generic;
using System.Xml;
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Instruction conditionnelle
    /// </summary>
    public sealed class ConditionalStatement : Statement
    {
        /// <summary>
        /// Condition
        /// </summary>
        private Expression m_If;
        /// <summary>
        /// Instructions à exécuter si la condition est vrai
        /// </summary>
        private StatementList m_Then;
        /// <summary>
        /// Instructions à exécuter si la condition est fausse
        /// </summary>
        private StatementList m_Else;
        /// <summary>
        /// Enregistrer les informations d'écrans qui doivent être générées
        /// </summary>
        /// <param name="registrationContext">Informations d'enregistrement d'un écran</param>
        public override void RegisterContext(RegistrationContext registrationContext)
        {
            // Nested statements are registered so that views shown from either branch get their
            // functions generated, whichever branch runs at run time.
            foreach(Statement statement in Then.Statements)
            {
                statement.RegisterContext(registrationContext);
            }
            if (Else != null)
            {
                foreach (Statement statement in Else.Statements)
                {
                    statement.RegisterContext(registrationContext);
                }
            }
        }
        /// <summary>
        /// Générer le code javascript
        /// </summary>
        /// <param name="context">Contexte d'édition</param>
        /// <param name="builder">Outils de génération de code</param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // The condition is evaluated at run time against the scope. An else block is always
            // emitted, even when it is empty.
            builder.Append("if(scope.$eval(\"");
            builder.Append(If.GetAngularExpression());
            builder.AppendLine("\")) {");
            builder.IncreaseIndent();
            foreach (Statement statement in Then.Statements)
            {
                statement.GetJavascript(context, builder);
            }
            builder.DecreaseIndent();
            builder.AppendLine("} else {");
            builder.IncreaseIndent();
            if (Else != null)
            {
                foreach (Statement statement in Else.Statements)
                {
                    statement.GetJavascript(context, builder);
                }
            }
            builder.DecreaseIndent();
            builder.AppendLine("}");
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="entities">Collection des entitées</param>
        /// <param name="id">Identifiant</param>
        internal ConditionalStatement(Dictionary<Guid, Entity> entities, Guid id)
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
            if (m_If != null) m_If.SetParent(this);
            if (m_Then != null) m_Then.SetParent(this);
            if (m_Else != null) m_Else.SetParent(this);
        }
        /// <summary>
        /// Lire les données d'une entité
        /// </summary>
        /// <param name="entities">Entités</param>
        /// <param name="element">Noeud xml</param>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_If = Entity.ReadEntity<Expression>(this, entities, element, "If", null);
            m_Then = Entity.ReadEntity<StatementList>(this, entities, element, "Then", null);
            // Then and Else default to null when absent; RegisterContext and GetJavascript
            // iterate Then without checking, so the Then list must be present.
            m_Else = Entity.ReadEntity<StatementList>(this, entities, element, "Else", null);
            base.ReadData(entities, element);
        }
        /// <summary>
        /// Condition
        /// </summary>
        public Expression If
        {
            get
            {
                return m_If;
            }
            set
            {
                m_If = value;
            }
        }
        /// <summary>
        /// Instructions à exécuter si la condition est vrai
        /// </summary>
        public StatementList Then
        {
            get
            {
                return m_Then;
            }
            set
            {
                m_Then = value;
            }
        }
        /// <summary>
        /// Instructions à exécuter si la condition est fausse
        /// </summary>
        public StatementList Else
        {
            get
            {
                return m_Else;
            }
            set
            {
                m_Else = value;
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
