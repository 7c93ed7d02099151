using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente les doonées d'une règle de validation
    /// </summary>
    public sealed class ValidationRule : Entity
    {
        private TranslatedString m_ErrorMessage;
        private Expression m_Formula;
        private ModelFieldReference[] m_Fields;
        private string m_Description;
        private ValidationRuleMode m_ValidationMode;
        private string m_Annotation;

        internal ValidationRule(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // ErrorMessage and Formula are optional in the XML and may be null, hence the checks;
            // Fields is not checked since it defaults to an empty array.
            if (m_ErrorMessage != null)
                m_ErrorMessage.SetParent(this);
            if (m_Formula != null)
                m_Formula.SetParent(this);
            // Assigning null to Fields through the setter makes this loop throw on the next
            // SetParent.
            foreach (var _Entity in m_Fields)
                _Entity.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_ErrorMessage = ReadEntity<TranslatedString>(this, entities, element, "ErrorMessage", null);
            m_Formula = ReadEntity<Expression>(this, entities, element, "Formula", null);
            // An absent Fields element yields an empty array, never null.
            m_Fields = ReadEntities<ModelFieldReference>(this, entities, element, "Fields", new ModelFieldReference[0]);
            m_Description = ReadString(this, entities, element, "Description", string.Empty);
            // Rules with no ValidationMode in the XML are checked on save.
            m_ValidationMode = ReadEnum<ValidationRuleMode>(this, entities, element, "ValidationMode", ValidationRuleMode.Save);
            // Every string property defaults to an empty string, so an absent attribute never
            // surfaces as null.
            m_Annotation = ReadString(this, entities, element, "Annotation", string.Empty);

            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit le message d'erreur
        /// </summary>
        public TranslatedString ErrorMessage
        {
            get { return m_ErrorMessage; }
            set { m_ErrorMessage = value; }
        }

        /// <summary>
        /// Obtient ou définit la formule
        /// </summary>
        public Expression Formula
        {
            get { return m_Formula; }
            set { m_Formula = value; }
        }

        /// <summary>
        /// Obtient ou définit les champs concernés
        /// </summary>
        public ModelFieldReference[] Fields
        {
            get { return m_Fields; }
            set { m_Fields = value; }
        }

        /// <summary>
        /// Obtient ou définit la description
        /// </summary>
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        /// <summary>
        /// Obtient ou définit si le contrôle est fait en validation sur les Champs ou a la sauvegarde de l'entite
        /// </summary>
        public ValidationRuleMode ValidationMode
        {
            // Save is the value used when the XML gives none.
            get { return m_ValidationMode; }
            set { m_ValidationMode = value; }
        }

        /// <summary>
        /// Obtient ou définit le commentaire libre
        /// </summary>
        public string Annotation
        {
            get { return m_Annotation; }
            set { m_Annotation = value; }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
