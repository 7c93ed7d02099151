using System;

namespace Forms.Module.Common
{
    /// <summary>
    /// Stamps an entity with a fixed identifier.
    /// </summary>
    public class ModelId : Attribute
    {
        /// <summary>
        /// The value comes from a string parsed once in the constructor and never changes
        /// afterwards.
        /// </summary>
        private readonly Guid m_id;

        /// <summary>
        /// Constructs a new identifier stamp.
        /// </summary>
        /// <param name="id">The globally unique identifer for this entity.</param>
        public ModelId(string id)
        {
            // A malformed string throws FormatException when the attribute is constructed.
            m_id = Guid.Parse(id);
        }

        /// <summary>
        /// Returns the globally unique identifier for this entity.
        /// </summary>
        public Guid Id
        {
            get { return m_id; }
        }
    }
}
