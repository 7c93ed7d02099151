using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Expression contextuelle.
    /// </summary>
    public abstract class ContextExpression : Expression
    {
        /// <summary>
        /// Accepte le visiteur de l'entité.
        /// </summary>
        /// <param name="visitor">Visiteur de l'entité.</param>
        public abstract void Accept(IContextExpressionVisitor visitor);

        /// <summary>
        /// Représente le visiteur de l'entité.
        /// </summary>
        /// <typeparam name="T">Type de retour de la visite.</typeparam>
        /// <param name="s">Visiteur avec type de retour T.</param>
        /// <returns>Résultat de la visite.</returns>
        public abstract T Accept<T>(IContextExpressionSwitch<T> s);

        /// <summary>
        /// Adds visitor entry points for context expressions; loading and parenting are left to the
        /// base.
        /// </summary>
        internal ContextExpression(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        /// <summary>
        /// No extra data of its own; subclasses read theirs before calling this.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }
    }
}
