/*
 * Sealed leaf of the ExternalFile hierarchy that declares no data of its own. Loading and
 * parenting pass straight to the base class. Its only own behaviour is routing visitors and
 * switches to their ExternalLibrary overload.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente une librairie externe.
    /// </summary>
    public sealed class ExternalLibrary : ExternalFile
    {
        internal ExternalLibrary(Dictionary<Guid, Entity> entities, Guid id)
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
