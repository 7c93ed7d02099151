using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente un groupe de champs formulaire
    /// </summary>
    public sealed class ModelFieldGroup : ModelFieldContainer
    {
        /// <summary>
        /// Its fields come from ModelFieldContainer; this group only adds name, description and
        /// annotation.
        /// </summary>
        private string m_Name;
        private string m_Description;
        private string m_Annotation;

        internal ModelFieldGroup(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            // The base attaches every field in Fields to this group.
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // The group's strings are read first, then base.ReadData loads the Fields list.
            m_Name = ReadString(this, entities, element, "Name", string.Empty);
            m_Description = ReadString(this, entities, element, "Description", string.Empty);
            m_Annotation = ReadString(this, entities, element, "Annotation", string.Empty);

            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit le nom du groupe formulaire
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Obtient ou définit la description du groupe formulaire
        /// </summary>
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        /// <summary>
        /// Obtient ou définit la note d'un équipier Formulaire sur le groupe
        /// </summary>
        public string Annotation
        {
            // Defaults to an empty string when absent.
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
