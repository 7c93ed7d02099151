using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Utilities.Services;

namespace Forms.Module.Common.Entities
{
    
    /// <summary>
    /// Représente les vues d'une insertion.
    /// </summary>
    public sealed class InsertViews : Entity
    {
        /// <summary>
        /// All three references may stay null when their XML nodes are absent.
        /// </summary>
        private Insert m_Insert;
        private View m_DisplayView;
        private View m_EditView;

        internal InsertViews(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        /// <summary>
        /// Unlike other entities, the insert and views are not re-parented here, so their parent
        /// stays whatever ReadEntity gave them.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Each node is read independently with a null default, so an insertion can have a
            // display view without an edit view.
            m_Insert = ReadEntity<Insert>(this, entities, element, "Insert", null);
            m_DisplayView = ReadEntity<View>(this, entities, element, "DisplayView", null);
            m_EditView = ReadEntity<View>(this, entities, element, "EditView", null);
            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit l'insertion.
        /// </summary>
        [Value(Fallback = "param_value_null")]
        public Insert Insert
        {
            get { return m_Insert; }
            set { m_Insert = value; }
        }
        /// <summary>
        /// Obtient ou définit la vue pour l'affichage
        /// </summary>
        [Value(Fallback = "param_value_null")]
        public View DisplayView
        {
            get { return m_DisplayView; }
            set { m_DisplayView = value; }
        }
        /// <summary>
        /// Obtient ou définit la vue pour l'édition
        /// </summary>
        [Value(Fallback = "param_value_null")]
        public View EditView
        {
            get { return m_EditView; }
            set { m_EditView = value; }
        }
        /// <summary>
        /// Accepte le visiteur de l'entité.
        /// </summary>
        /// <param name="visitor">Visiteur d'entité.</param>
        public override void Accept(IEntityVisitor visitor)
        {
            // Double dispatch: the visitor picks its overload by this concrete type.
            visitor.Visit(this);
        }

        /// <summary>
        /// Représente le visiteur de l'entité.
        /// </summary>
        /// <typeparam name="T">Type de résultat de la visite.</typeparam>
        /// <param name="s">Visiteur avec résultat de type T.</param>
        /// <returns>Résultat de la visite.</returns>
        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
