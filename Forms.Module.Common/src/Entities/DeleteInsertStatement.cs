using System;
using System.Collections.Generic;
using System.Xml;
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Supprimer item d'inserts
    /// </summary>
    public sealed class DeleteInsertStatement : Statement
    {
        /// <summary>
        /// Insert du modèle
        /// </summary>
        private InsertModelField m_InsertField;
        /// <summary>
        /// Index de l'item à supprimer
        /// </summary>
        private Expression m_InsertIndex;
        /// <summary>
        /// Générer le code javascript
        /// </summary>
        /// <param name="context">Contexte d'édition</param>
        /// <param name="builder">Outils de génération de code</param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // Removes exactly one item at the index the Angular expression yields at run time. An
            // index past the end removes nothing, and a negative index counts from the end of the
            // array, as splice does.
            builder.AppendLine(string.Format("scope.data.model.{0}.items.splice(scope.$eval(\"{1}\"), 1);", InsertField.FilteredName, InsertIndex.GetAngularExpression()));
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="entities">Collection des entitées</param>
        /// <param name="id">Identifiant</param>
        internal DeleteInsertStatement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }
        /// <summary>
        /// Définir le conteneur de cette classe
        /// </summary>
        /// <param name="parent">Conteneur auquel cette classe est rattachée</param>
        internal override void SetParent(Entity parent)
        {
            // The parent link is set first, so that the index expression can reach this statement
            // and its ancestors when it sets its own parent.
            base.SetParent(parent);
            // InsertField is not re-parented here, since it is only a reference to a model field
            // that lives elsewhere in the model.
            if (m_InsertIndex != null) m_InsertIndex.SetParent(this);
        }
        /// <summary>
        /// Lire les données d'une entité
        /// </summary>
        /// <param name="entities">Entités</param>
        /// <param name="element">Noeud xml</param>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Both references default to null when absent from the XML. GetJavascript then
            // dereferences them without any check, so a statement read without them cannot be
            // generated.
            m_InsertField = Entity.ReadEntity<InsertModelField>(this, entities, element, "InsertField", null);
            m_InsertIndex = Entity.ReadEntity<Expression>(this, entities, element, "InsertIndex", null);
            // The base data is read after this class's own fields, the same order every statement
            // in this family uses.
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
        /// Index de l'item à supprimer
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
