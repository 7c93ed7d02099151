using System;
using System.Collections.Generic;
using System.Xml;
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Trier les items d'inserts
    /// </summary>
    public sealed class SortInsertsStatement : Statement
    {
        /// <summary>
        /// Insert du modèle
        /// </summary>
        private InsertModelField m_InsertField;
        /// <summary>
        /// Champ du modèle à prendre en compte pour le tri
        /// </summary>
        private ModelField m_SortField;
        /// <summary>
        /// Sens du tri (Ascending = 0, Descending = 1)
        /// </summary>
        private SortDirection m_SortDirection;
        /// <summary>
        /// Générer le code javascript
        /// </summary>
        /// <param name="context">Contexte d'édition</param>
        /// <param name="builder">Outils de génération de code</param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // $apply throws if a digest is already running. The statement therefore only wraps the
            // sort in $apply when no $$phase is active, and otherwise sorts directly and lets the
            // running digest pick up the change.
            builder.AppendLine("if (!scope.$$phase) {");
            builder.IncreaseIndent();
            builder.AppendLine("scope.$apply(function() { ");
            builder.IncreaseIndent();
            // The comparator uses == and < on the raw values, so strings compare lexically and
            // mixed types use JavaScript coercion. Ascending returns -1 when v1 < v2 and 1
            // otherwise; Descending returns the opposite. For example, with values 3 and 5,
            // Ascending gives -1, which puts 3 first.
            builder.AppendLine(string.Format("scope.data.model.{0}.items.sort(function(o1, o2) {{ var v1 = o1.model.{1}.value; var v2 = o2.model.{1}.value; if(v1 == v2) {{ return 0; }} else if(v1 < v2) {{ return {2}; }} else {{ return {3}; }} }});", InsertField.FilteredName, SortField.FilteredName, SortDirection == Entities.SortDirection.Ascending ? -1 : 1, SortDirection == Entities.SortDirection.Ascending ? 1 : -1));
            builder.DecreaseIndent();
            builder.AppendLine("});");
            builder.DecreaseIndent();
            builder.AppendLine("} else {");
            builder.IncreaseIndent();
            // This must stay identical to the comparator in the $apply branch above, so that both
            // paths sort the same way.
            builder.AppendLine(string.Format("scope.data.model.{0}.items.sort(function(o1, o2) {{ var v1 = o1.model.{1}.value; var v2 = o2.model.{1}.value; if(v1 == v2) {{ return 0; }} else if(v1 < v2) {{ return {2}; }} else {{ return {3}; }} }});", InsertField.FilteredName, SortField.FilteredName, SortDirection == Entities.SortDirection.Ascending ? -1 : 1, SortDirection == Entities.SortDirection.Ascending ? 1 : -1));
            builder.DecreaseIndent();
            builder.AppendLine("};");
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="entities">Collection des entitées</param>
        /// <param name="id">Identifiant</param>
        internal SortInsertsStatement(Dictionary<Guid, Entity> entities, Guid id)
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
        }
        /// <summary>
        /// Lire les données d'une entité
        /// </summary>
        /// <param name="entities">Entités</param>
        /// <param name="element">Noeud xml</param>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_InsertField = Entity.ReadEntity<InsertModelField>(this, entities, element, "InsertField", null);
            m_SortField = Entity.ReadEntity<ModelField>(this, entities, element, "SortField", null);
            // When the direction is missing from the XML it defaults to Ascending.
            m_SortDirection = Entity.ReadEnum<SortDirection>(this, entities, element, "SortDirection", SortDirection.Ascending);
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
        /// Champ du modèle à prendre en compte pour le tri
        /// </summary>
        public ModelField SortField
        {
            get
            {
                return m_SortField;
            }
            set
            {
                m_SortField = value;
            }
        }
        /// <summary>
        /// Sens du tri (Ascending = 0, Descending = 1)
        /// </summary>
        public SortDirection SortDirection
        {
            get
            {
                return m_SortDirection;
            }
            set
            {
                m_SortDirection = value;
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
