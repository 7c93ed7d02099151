using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Represents a RichText line break
    /// </summary>
    public sealed class RichTextLineBreak : RichTextInline
    {
        /// <summary>
        /// Carries no data of its own; its position in Inlines alone marks the break.
        /// </summary>
        internal RichTextLineBreak(Dictionary<Guid, Entity> entities, Guid id)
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

        #region RichTextElement Membres

        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Accepts the specified s.
        /// </summary>
        /// <typeparam name="T">The type to return.</typeparam>
        /// <param name="s">The s delegate.</param>
        /// <returns>A <see cref="T"/>.</returns>
        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        #endregion


        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void Accept(IRichTextInlineVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Accepts the specified s.
        /// </summary>
        /// <typeparam name="T">The type to return.</typeparam>
        /// <param name="s">The s delegate.</param>
        /// <returns>A <see cref="T"/>.</returns>
        public override T Accept<T>(IRichTextInlineSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
