using System;
using System.Collections.Generic;
using System.Xml;
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Instruction de sélection
    /// </summary>
    public sealed class SwitchStatement : Statement
    {
        /// <summary>
        /// Condition de sélection
        /// </summary>
        private Expression m_Switch;
        /// <summary>
        /// Différents blocs de case
        /// </summary>
        private CaseBlock[] m_Cases;
        /// <summary>
        /// Instructions exécutées lorsqu'aucun bloc ne correspond
        /// </summary>
        private StatementList m_Default;
        /// <summary>
        /// Enregistrer les informations d'écrans qui doivent être générées
        /// </summary>
        /// <param name="registrationContext">Informations d'enregistrement d'un écran</param>
        public override void RegisterContext(RegistrationContext registrationContext)
        {
            // Every case body and the default are registered, so any view they show gets its
            // functions generated.
            foreach (CaseBlock caseBlock in Cases)
            {
                foreach(Statement statement in caseBlock.Statements.Statements)
                {
                    statement.RegisterContext(registrationContext);
                }
            }
            if (Default != null)
            {
                foreach (Statement statement in Default.Statements)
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
            builder.Append("switch(scope.$eval(\"");
            builder.Append(Switch.GetAngularExpression());
            builder.Append("\")");
            // Nomenclature items are objects, which a switch would compare by identity. Comparing
            // their $id on both the switch value and each case value makes equal items match.
            if (Switch.Type == ExpressionType.NomenclatureItem) builder.Append(".$id");
            builder.AppendLine(") {");
            foreach (CaseBlock caseBlock in Cases)
            {
                // The case labels are evaluated at run time; JavaScript allows expressions as case
                // labels and compares them with ===.
                builder.Append("case scope.$eval(\"");
                builder.Append(caseBlock.Case.GetAngularExpression());
                builder.Append("\")");
                if (caseBlock.Case.Type == ExpressionType.NomenclatureItem) builder.Append(".$id");
                builder.AppendLine(":");
                builder.IncreaseIndent();
                foreach (Statement statement in caseBlock.Statements.Statements)
                {
                    statement.GetJavascript(context, builder);
                }
                // Each case ends with break, so cases never fall through. The default clause is
                // always emitted, even when it is empty.
                builder.AppendLine("break;");
                builder.DecreaseIndent();
            }
            builder.AppendLine("default:");
            builder.IncreaseIndent();
            if (Default != null)
            {
                foreach (Statement statement in Default.Statements)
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
        internal SwitchStatement(Dictionary<Guid, Entity> entities, Guid id)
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
            if (m_Switch != null) m_Switch.SetParent(this);
            // The cases array is never null here, because ReadEntities defaults it to an empty
            // array.
            foreach (CaseBlock caseBlock in m_Cases) caseBlock.SetParent(this);
            if (m_Default != null) m_Default.SetParent(this);
        }
        /// <summary>
        /// Lire les données d'une entité
        /// </summary>
        /// <param name="entities">Entités</param>
        /// <param name="element">Noeud xml</param>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Switch = Entity.ReadEntity<Expression>(this, entities, element, "Switch", null);
            m_Cases = Entity.ReadEntities<CaseBlock>(this, entities, element, "Cases", new CaseBlock[0]);
            m_Default = Entity.ReadEntity<StatementList>(this, entities, element, "Default", null);
            base.ReadData(entities, element);
        }
        /// <summary>
        /// Condition de sélection
        /// </summary>
        public Expression Switch
        {
            get
            {
                return m_Switch;
            }
            set
            {
                m_Switch = value;
            }
        }
        /// <summary>
        /// Différents blocs de case
        /// </summary>
        public CaseBlock[] Cases
        {
            get
            {
                return m_Cases;
            }
            set
            {
                m_Cases = value;
            }
        }
        /// <summary>
        /// Instructions exécutées lorsqu'aucun bloc ne correspond
        /// </summary>
        public StatementList Default
        {
            get
            {
                return m_Default;
            }
            set
            {
                m_Default = value;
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
