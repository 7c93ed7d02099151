using System;
using System.Collections.Generic;
using System.Xml;
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Editer item d'inserts
    /// </summary>
    public sealed class EditInsertStatement : Statement
    {
        /// <summary>
        /// Insert du modèle
        /// </summary>
        private InsertModelField m_InsertField;
        /// <summary>
        /// Inserts avec écran d'édition
        /// </summary>
        private InsertEditViews[] m_InsertsViews;
        /// <summary>
        /// Index de l'item à éditer
        /// </summary>
        private Expression m_InsertIndex;
        /// <summary>
        /// Callback à appeler une fois l'écran d'édition validé (IFunctionCall)
        /// </summary>
        private FunctionCall m_Callback;
        /// <summary>
        /// Générer le code javascript
        /// </summary>
        /// <param name="context">Contexte d'édition</param>
        /// <param name="builder">Outils de génération de code</param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            builder.AppendLine("{");
            builder.IncreaseIndent();
            // The whole block is wrapped in braces so that index, item and cpy stay local. Two
            // edit statements in the same generated function then do not clash over var names.
            builder.AppendLine(string.Format("var index = scope.$eval(\"{0}\");", InsertIndex.GetAngularExpression()));
            builder.AppendLine(string.Format("var item = scope.data.model.{0}.items[index];", InsertField.FilteredName));
            // The edit screen works on a deep copy, so cancelling the screen leaves the original
            // item untouched. The copy replaces the item only in the validation callback.
            builder.AppendLine("var cpy = angular.copy(item);");
            // Items of one insert can have different model types. One case is emitted per type
            // that has an edit screen; a type with no entry falls through the switch and nothing
            // opens.
            builder.AppendLine("switch(item.model.$type) {");
            foreach (InsertEditViews insertsView in InsertsViews)
            {
                builder.IncreaseIndent();
                builder.AppendLine(string.Format("case \"{0}\":", insertsView.Insert.FilteredName));
                builder.IncreaseIndent();
                // Each type opens its own generated edit screen, chosen by the Lid of that type's
                // edit view. The doubled braces escape string.Format and give a single brace in
                // the script.
                builder.AppendLine(string.Format("forms.Edit_{0}(cpy, \"Editer\", function() {{ ", insertsView.EditView.Lid));
                builder.IncreaseIndent();
                // The write-back runs inside $apply because the callback fires outside Angular's
                // digest, and the change must reach the bindings.
                builder.AppendLine(string.Format("scope.$apply(function() {{ scope.data.model.{0}.items[index] = cpy; }});", InsertField.FilteredName));
                if(Callback != null)
                {
                    // The callback runs after the write-back, so it already sees the edited item
                    // in the model.
                    builder.AppendLine("scope." + Callback.GetJavascriptFunctionDeclaration() + ";");
                }
                builder.DecreaseIndent();
                builder.AppendLine("});");
                builder.AppendLine("break;");
                builder.DecreaseIndent();
                // Two decreases balance the two increases made per case: one for the case label
                // and one for its body.
                builder.DecreaseIndent();
            }
            builder.AppendLine("}");
            builder.DecreaseIndent();
            builder.AppendLine("}");
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="entities">Collection des entitées</param>
        /// <param name="id">Identifiant</param>
        internal EditInsertStatement(Dictionary<Guid, Entity> entities, Guid id)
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
            // Unlike the single-value fields, the views array is never null here, because
            // ReadEntities defaults it to an empty array.
            foreach (InsertEditViews insertsView in m_InsertsViews) insertsView.SetParent(this);
            if (m_InsertIndex != null) m_InsertIndex.SetParent(this);
            if(m_Callback != null) m_Callback.SetParent(this);
        }
        /// <summary>
        /// Lire les données d'une entité
        /// </summary>
        /// <param name="entities">Entités</param>
        /// <param name="element">Noeud xml</param>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_InsertField = Entity.ReadEntity<InsertModelField>(this, entities, element, "InsertField", null);
            // When InsertsViews is absent it becomes an empty array, which yields an empty switch
            // in the script, so the edit screen never opens.
            m_InsertsViews = Entity.ReadEntities<InsertEditViews>(this, entities, element, "InsertsViews", new InsertEditViews[0]);
            m_InsertIndex = Entity.ReadEntity<Expression>(this, entities, element, "InsertIndex", null);
            m_Callback = Entity.ReadEntity<FunctionCall>(this, entities, element, "Callback", null);
            base.ReadData(entities, element);
        }
        /// <summary>
        /// Insert du modèle
        /// </summary>
        public InsertModelField InsertField
        {
            get
            {
                return m_InsertField;
            }
            set
            {
                m_InsertField = value;
            }
        }
        /// <summary>
        /// Inserts avec écran d'édition
        /// </summary>
        public InsertEditViews[] InsertsViews
        {
            get
            {
                return m_InsertsViews;
            }
            set
            {
                m_InsertsViews = value;
            }
        }
        /// <summary>
        /// Index de l'item à éditer
        /// </summary>
        public Expression InsertIndex
        {
            get
            {
                return m_InsertIndex;
            }
            set
            {
                m_InsertIndex = value;
            }
        }
        /// <summary>
        /// Callback à appeler une fois l'écran d'édition validé (IFunctionCall)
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
