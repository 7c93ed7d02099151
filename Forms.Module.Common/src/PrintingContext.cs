/*
 * Supplies shared drawing resources for printing form content into a Forms.Printing Document. The
 * static constructor loads four Verdana font variants from embedded resources and builds two 16×16
 * checkbox shapes, which every instance shares. Each instance wraps one Document, optionally a
 * list of sub-form identifiers, and a per-instance cache of decoded bitmaps. The label and text
 * factories choose a font from the bold and italic flags and apply Theme defaults, so elements
 * built through one context look the same.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Forms.Module.Common.Entities;
using Forms.Module.Contracts;
using Forms.Printing;
using Image = Forms.Printing.Image;
using Font = Forms.Printing.Font;
using Color = Forms.Printing.Color;
using Point = Forms.Printing.Point;
using Path = Forms.Printing.Path;
using Element = Forms.Printing.Element;
using Document = Forms.Printing.Document;

namespace Forms.Module.Common
{
    public sealed class PrintingContext
    {
        /// <summary>
        /// The font fields are static and read-only, so they are loaded once per AppDomain and
        /// shared by every context.
        /// </summary>
        private static readonly Font s_normalFont;
        private static readonly Font s_boldFont;
        private static readonly Font s_italicFont;
        private static readonly Font s_boldItalicFont;
        /// <summary>
        /// Decoded bitmaps, keyed by image entity, so each image is decoded at most once per
        /// context.
        /// </summary>
        private readonly Dictionary<Entities.Image, Bitmap> m_bitmaps;
        private readonly Document m_document;
        /// <summary>
        /// Null when the single-argument constructor was used.
        /// </summary>
        private readonly List<SubFormIdentifier> m_subFormIdentifiers;
        
        private static readonly Shape s_checkedBox;
        private static readonly Shape s_uncheckedBox;

        /// <summary>
        /// If any font resource is missing, Resource.GetContent throws here, and every later use of
        /// PrintingContext then fails with a TypeInitializationException.
        /// </summary>
        static PrintingContext()
        {
            s_normalFont = new Font(Resource.GetContent(typeof(PrintingContext).Assembly, "Forms.Module.Common.Resources.verdana.ttf"));
            s_boldFont = new Font(Resource.GetContent(typeof(PrintingContext).Assembly, "Forms.Module.Common.Resources.verdanab.ttf"));
            s_italicFont = new Font(Resource.GetContent(typeof(PrintingContext).Assembly, "Forms.Module.Common.Resources.verdanai.ttf"));
            s_boldItalicFont = new Font(Resource.GetContent(typeof(PrintingContext).Assembly, "Forms.Module.Common.Resources.verdanabi.ttf"));
            // Drawn on a 16×16 canvas: a dark outline square from (2,2) to (14,14), a white inner
            // square from (3,3) to (13,13), then a third path in InactiveControlLightLight for the
            // mark.
            s_checkedBox = new Shape(16,
                16,
                new Path
                    (
                    null,
                    Theme.InactiveControlDark,
                    new Point(2, 2),
                    new LineTo(2, 14),
                    new LineTo(14, 14),
                    new LineTo(14, 2)
                ),
                new Path
                    (
                    null,
                    Color.White,
                    new Point(3, 3),
                    new LineTo(3, 13),
                    new LineTo(13, 13),
                    new LineTo(13, 3)
                ),
                new Path
                    (
                    null,
                    Theme.InactiveControlLightLight,
                    new Point(3, 12),
                    new LineTo(8, 4),
                    new LineTo(16, 14),
                    new LineTo(8, 8)
                )
            );
            // The same outline and white fill as the checked box, without the mark path.
            s_uncheckedBox = new Shape(16,
                16,
                new Path
                    (
                    null,
                    Theme.InactiveControlDark,
                    new Point(2, 2),
                    new LineTo(2, 14),
                    new LineTo(14, 14),
                    new LineTo(14, 2)
                ),
                new Path
                    (
                    null,
                    Color.White,
                    new Point(3, 3),
                    new LineTo(3, 13),
                    new LineTo(13, 13),
                    new LineTo(13, 3)
                )
            );
        }

        public PrintingContext(Document document)
        {
            m_bitmaps = new Dictionary<Entities.Image, Bitmap>();
            m_document = document;
        }

        /// <summary>
        /// The list is stored as given, so later changes by the caller are visible through
        /// SubFormIdentifiers.
        /// </summary>
        public PrintingContext(Document document, List<SubFormIdentifier> subFormIdentifiers)
            : this(document)
        {
            m_subFormIdentifiers = subFormIdentifiers;
        }

        public Document Document
        {
            get { return m_document; }
        }

        public Font NormalFont
        {
            get { return s_normalFont; }
        }

        public Font BoldFont
        {
            get { return s_boldFont; }
        }

        public Font ItalicFont
        {
            get { return s_italicFont; }
        }

        public Font BoldItalicFont
        {
            get { return s_boldItalicFont; }
        }

        public List<SubFormIdentifier> SubFormIdentifiers
        {
            get { return m_subFormIdentifiers; }
        }

        public Shape CheckedBox
        {
            get { return s_checkedBox; }
        }

        public Shape UncheckedBox
        {
            get { return s_uncheckedBox; }
        }

        /// <summary>
        /// On a miss, the image bytes are decoded into a Bitmap and cached; later calls with the
        /// same key return that same instance. Disposing it would therefore affect every later
        /// caller using this context.
        /// </summary>
        public Bitmap GetBitmap(Entities.Image image)
        {
            Bitmap bitmap;
            if (!m_bitmaps.TryGetValue(image, out bitmap))
            {
                // The stream is not disposed, because a GDI+ Bitmap built from a stream needs the
                // stream open for the bitmap's lifetime.
                MemoryStream stream = new MemoryStream(image.Content);
                bitmap = new Bitmap(stream);
                m_bitmaps.Add(image, bitmap);
            }
            return bitmap;
        }

        /// <summary>
        /// Returns a bare Text element when no background colour is given; otherwise the text is
        /// wrapped in a Border that carries the background.
        /// </summary>
        public Element CreateLabel(string text, Color foregroundColor = null, Color backgroundColor = null, bool bold = false, bool italic = false, bool wrap = false)
        {
            Text label = CreateText(text, foregroundColor, bold, italic, wrap);
            if (backgroundColor != null)
            {
                return new Border(label, 1, null, backgroundColor);
            }
            return label;
        }

        /// <summary>
        /// Null text becomes empty and a null colour falls back to Theme.TextColor. The size is
        /// always Theme.TextSize and the alignment always left.
        /// </summary>
        public Text CreateText(string text, Color foregroundColor = null, bool bold = false, bool italic = false, bool wrap = false)
        {
            // Both flags select the bold-italic font, a single flag selects its own variant, and
            // no flags select the normal font.
            Font font;
            if (bold && italic)
                font = s_boldItalicFont;
            else if (bold)
                font = s_boldFont;
            else if (italic)
                font = s_italicFont;
            else
                font = s_normalFont;
            return new Text(text ?? string.Empty, font, false, Theme.TextSize, foregroundColor ?? Theme.TextColor, TextAlignment.Left, wrap);
        }

        /// <summary>
        /// Maps a style to colour and weight. The Comment styles are italic, the Important styles
        /// are bold, the Normal styles are plain, and each Light variant uses Theme.LightTextColor
        /// instead of Theme.TextColor. No style sets a background, so the result is never a Border.
        /// </summary>
        public Element CreateLabel(string text, bool wrap, LabelStyle style)
        {
            switch (style)
            {
                case LabelStyle.Comment:
                    return CreateLabel(text, Theme.TextColor, null, false, true, wrap);
                case LabelStyle.CommentLight:
                    return CreateLabel(text, Theme.LightTextColor, null, false, true, wrap);
                case LabelStyle.Important:
                    return CreateLabel(text, Theme.TextColor, null, true, false, wrap);
                case LabelStyle.ImportantLight:
                    return CreateLabel(text, Theme.LightTextColor, null, true, false, wrap);
                case LabelStyle.Normal:
                    return CreateLabel(text, Theme.TextColor, null, false, false, wrap);
                case LabelStyle.NormalLight:
                    return CreateLabel(text, Theme.LightTextColor, null, false, false, wrap);
                // Any value not listed, including an undefined enum value cast in, is rejected
                // here.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
