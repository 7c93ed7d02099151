using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Represents an inline-oriented styled text element.
    /// </summary>
    public abstract class RichTextInline : Entity
    {
        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public abstract void Accept(IRichTextInlineVisitor visitor);

        /// <summary>
        /// Accepts the specified s.
        /// </summary>
        /// <typeparam name="T">The type to return.</typeparam>
        /// <param name="s">The s delegate.</param>
        /// <returns>A <see cref="T"/>.</returns>
        public abstract T Accept<T>(IRichTextInlineSwitch<T> s);

        /// <summary>
        /// Base for the inline items of a RichText. Derived types add the switch and visitor
        /// dispatch used by the HTML renderer.
        /// </summary>
        internal RichTextInline(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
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
