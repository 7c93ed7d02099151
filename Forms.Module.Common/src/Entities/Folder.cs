using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente un répertoire dans la structure du module
    /// </summary>
    public sealed class Folder : ModuleItemContainer
    {
        private string m_Name;

        internal Folder(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // A missing Name attribute yields an empty string, not null, so callers can use Name
            // without a null check.
            m_Name = ReadString(this, entities, element, "Name", string.Empty);

            // Subclass fields are read before the base call, which then reads the container
            // contents.
            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit le nom du repertoire. Pas d'accent ni d'espace.
        /// </summary>
        public string Name
        {
            // Nothing here enforces the no-accent, no-space rule from the summary; the setter
            // stores any value.
            get { return m_Name; }
            set { m_Name = value; }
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
