using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente un groupe de fonctions de calcul
    /// </summary>
    public sealed class FunctionGroup : Entity
    {
        /// <summary>
        /// Owns its functions: SetParent makes this group the parent of each one.
        /// </summary>
        private string m_Name;
        private string m_Description;
        private Function[] m_Functions;
        private string m_Annotation;

        internal FunctionGroup(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // Functions defaults to an empty array, so this loop runs zero times on a group with
            // none; assigning null through the setter makes it throw.
            foreach (var _Function in m_Functions)
                _Function.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Name = ReadString(this, entities, element, "Name", string.Empty);
            m_Description = ReadString(this, entities, element, "Description", string.Empty);
            // An absent Functions element yields an empty array, not null.
            m_Functions = ReadEntities<Function>(this, entities, element, "Functions", new Function[0]);
            m_Annotation = ReadString(this, entities, element, "Annotation", string.Empty);

            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit le nom du groupe de fonctions
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Obtient ou définit la description du groupe de fonctions
        /// </summary>
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        /// <summary>
        /// Obtient ou définit les fonctions du groupe
        /// </summary>
        public Function[] Functions
        {
            // The returned array is the stored one, so writing to its elements changes the group
            // directly.
            get { return m_Functions; }
            set { m_Functions = value; }
        }

        /// <summary>
        /// Obtient ou définit la note d'un équipier Formulaire sur le groupe de fonctions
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
