/*
 * Abstract Entity base shared by value sources such as ModelValueSource. It holds no data, and its
 * SetParent and ReadData just call Entity's, leaving reading and reparenting of fields to
 * subclasses.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Utilities.Services;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente une source de valeurs.
    /// </summary>
    public abstract class ValueSource : Entity
    {
        internal ValueSource(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }
    }
}
