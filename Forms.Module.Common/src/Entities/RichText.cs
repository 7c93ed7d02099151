/*
 * Sealed entity holding an ordered array of inline pieces, runs and line breaks, that it renders
 * to HTML or to a printing element. ToHtml passes each inline through the nested switcher, which
 * turns it into a markup fragment, and joins the fragments in order. ToPdf tests each inline's
 * type and builds printing inlines, taking fonts from the context and sizes and colours from
 * Theme. ReadData fills the inline array, and SetParent makes this entity the parent of each
 * inline.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Xml;

using Forms.Module.Common.Model;
using Forms.Printing;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Represents an inline-oriented styled text element.
    /// </summary>
    public sealed class RichText : Entity
    {
        private RichTextInline[] m_Inlines;

        /// <summary>
        /// Returns a HTML string representation of the current element
        /// </summary>
        /// <returns>The current element rendered as HTML</returns>
        public string ToHtml()
        {
            // Fragments are appended in array order with no separator, so an empty Inlines array
            // yields an empty string.
            StringBuilder builder = new StringBuilder();
            
            foreach (RichTextInline inline in Inlines)
            {
                builder.Append(RichTextToHtmlSwitcher.GetHtml(inline));
            }

            return builder.ToString();
        }

        /// <summary>
        /// The run style picks the font and colour: Normal, Important and Comment use the normal,
        /// bold and italic fonts with TextColor. The three Light styles use the same fonts with
        /// LightTextColor. A run with any other style value adds nothing, and so does an inline
        /// that is neither a run nor a line break.
        /// </summary>
        public Forms.Printing.Element ToPdf(PrintingContext context, bool wrap = false) {
            List<Inline> inlines = new List<Inline>();

            foreach (RichTextInline inline in Inlines) {
                if (inline is RichTextLineBreak) {
                    inlines.Add(new LineBreak());
                } else if (inline is RichTextRun) {
                    RichTextRun run = (RichTextRun)inline;
                    switch (run.Style) {
                        case LabelStyle.Normal:
                            inlines.Add(new Run(run.Text, context.NormalFont, Theme.TextSize, Theme.TextColor, null, false));
                            break;

                        case LabelStyle.Important:
                            inlines.Add(new Run(run.Text, context.BoldFont, Theme.TextSize, Theme.TextColor, null, false));
                            break;

                        case LabelStyle.Comment:
                            inlines.Add(new Run(run.Text, context.ItalicFont, Theme.TextSize, Theme.TextColor, null, false));
                            break;

                        case LabelStyle.NormalLight:
                            inlines.Add(new Run(run.Text, context.NormalFont, Theme.TextSize, Theme.LightTextColor, null, false));
                            break;

                        case LabelStyle.ImportantLight:
                            inlines.Add(new Run(run.Text, context.BoldFont, Theme.TextSize, Theme.LightTextColor, null, false));
                            break;

                        case LabelStyle.CommentLight:
                            inlines.Add(new Run(run.Text, context.ItalicFont, Theme.TextSize, Theme.LightTextColor, null, false));
                            break;
                    }
                }
            }

            // All inlines go into one left-aligned Text in the normal font at Theme.TextSize. The
            // wrap flag is passed through unchanged and is false by default.
            return new Text(inlines.ToArray(), context.NormalFont, false, Theme.TextSize, TextAlignment.Left, wrap);
        }

        internal RichText(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            foreach (RichTextInline inline in m_Inlines)
                inline.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Missing inlines become an empty array, so ToHtml, ToPdf and SetParent can iterate
            // without a null check.
            m_Inlines = Entity.ReadEntities<RichTextInline>(this, entities, element, "Inlines", new RichTextInline[0]);
            base.ReadData(entities, element);
        }

        public RichTextInline[] Inlines
        {
            get { return m_Inlines; }
            set { m_Inlines = value; }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        /// <summary>
        /// Private switch used only by ToHtml. Each GetHtml call allocates a new instance, which
        /// holds no state.
        /// </summary>
        private class RichTextToHtmlSwitcher : IRichTextInlineSwitch<string>
        {
            public static string GetHtml(RichTextInline inline)
            {
                return inline.Accept(new RichTextToHtmlSwitcher());
            }


            public string Get(RichTextRun entity)
            {
                // Only the run text is HTML-encoded; the two class names come from the helpers as
                // they are. Example: Text "a<b" becomes "a&lt;b".
                return string.Format(@"<span class=""{0} {1}"">{2}</span>", LabelStyleHelper.GetHtmlClass(entity.Style), BaselineAlignmentHelper.GetHtmlClass(entity.BaselineAlignment), WebUtility.HtmlEncode(entity.Text));
            }


            public string Get(RichTextLineBreak entity)
            {
                return "</br>";
            }
        }

    }
}
