using System;
using System.Collections.Generic;
using System.Xml;
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Instruction de fermeture d'un écran
    /// </summary>
    public sealed class CloseViewStatement : Statement
    {
        /// <summary>
        /// View à fermer
        /// </summary>
        private View m_View;
        /// <summary>
        /// Générer le code javascript
        /// </summary>
        /// <param name="context">Contexte d'édition</param>
        /// <param name="builder">Outils de génération de code</param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // Every element on the page carrying this view's Lid is matched. All open instances of
            // the view are closed, and if none are open nothing happens.
            builder.AppendLine(string.Format("$(\"body\").find(\"[fm-view-lid='{0}']\").each(function() {{", View.Lid));
            builder.IncreaseIndent();
            // The Kendo window widget is stored on the parent of the view element, so the parent's
            // data is read rather than the view element itself.
            builder.AppendLine("$(this).parent().data(\"kendoWindow\").close();");
            builder.DecreaseIndent();
            builder.AppendLine("});");
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="entities">Collection des entitées</param>
        /// <param name="id">Identifiant</param>
        internal CloseViewStatement(Dictionary<Guid, Entity> entities, Guid id)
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
            m_View = Entity.ReadEntity<View>(this, entities, element, "View", null);
            base.ReadData(entities, element);
        }
        /// <summary>
        /// View à fermer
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
