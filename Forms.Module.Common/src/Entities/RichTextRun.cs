using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Represents RichText styled text run
    /// </summary>
    public sealed class RichTextRun : RichTextInline
    {
        /// <summary>
        /// Style selects the font and colour in PDF output and the CSS class in HTML output.
        /// </summary>
        private LabelStyle m_Style;
        private string m_Text;
        private BaselineAlignment m_BaselineAlignment;

        internal RichTextRun(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Defaults are Normal style, empty text and Normal baseline when the elements are
            // absent.
            m_Style = Entity.ReadEnum<LabelStyle>(this, entities, element, "Style", LabelStyle.Normal);
            m_Text = Entity.ReadString(this, entities, element, "Text", string.Empty);
            m_BaselineAlignment = Entity.ReadEnum<BaselineAlignment>(this, entities, element, "BaselineAlignment", BaselineAlignment.Normal);
            base.ReadData(entities, element);
        }

        public LabelStyle Style
        {
            get { return m_Style; }
            set { m_Style = value; }
        }

        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        public BaselineAlignment BaselineAlignment
        {
            get { return m_BaselineAlignment; }
            set { m_BaselineAlignment = value; }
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
