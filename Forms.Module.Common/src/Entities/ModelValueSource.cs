using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Utilities.Services;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente une source de valeur pour un champ.
    /// </summary>
    public sealed class ModelValueSource : ValueSource
    {
        /// <summary>
        /// The field is a reference and is not re-parented in SetParent.
        /// </summary>
        private ModelField m_Field;

        internal ModelValueSource(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Null when the "Field" node is absent; the Value attribute's fallback then applies.
            m_Field = ReadEntity<ModelField>(this, entities, element, "Field", null);
            base.ReadData(entities, element);
        }
        /// <summary>
        /// Obtient ou définit le champ source de valeurs.
        /// </summary>
        [Value(Fallback = "param_value_null")]
        public ModelField Field
        {
            get { return m_Field; }
            set { m_Field = value; }
        }
        /// <summary>
        /// Accepte le visiteur de l'entité.
        /// </summary>
        /// <param name="visitor">Visiteur d'entité.</param>
        public override void Accept(IEntityVisitor visitor)
        {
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
