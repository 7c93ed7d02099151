/*
 * Same shape as the library entity, but a separate sealed type, so visitors and switches can tell
 * a resource from a library by overload alone. It adds no fields and hands ReadData and SetParent
 * straight to ExternalFile.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente un fichier externe.
    /// </summary>
    public sealed class ExternalResource : ExternalFile
    {
        internal ExternalResource(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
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
