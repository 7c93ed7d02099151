/*
 * Abstract Expression base for identifiers. It holds no data, and its constructor, SetParent and
 * ReadData only forward to Expression, so subclasses must still call base to keep the parent link
 * and the data that Expression reads.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Déclaration d'une variable de type quelconque.
    /// </summary>
   public abstract class Identifier : Expression
    {
       internal Identifier(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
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
