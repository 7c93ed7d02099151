/*
 * Attribute holding a Guid parsed from its string argument; Guid.Parse throws FormatException on
 * malformed text.
 */
using System;

namespace Forms.Module.Common
{
    public class EntityId : Attribute
    {
        private readonly Guid m_id;

        public EntityId(string id)
        {
            m_id = Guid.Parse(id);
        }
        
        public Guid Id
        {
            get { return m_id; }
        }
    }
}
