/*
 * Turns a tree of Element content into a multi-page PDF written to a stream. WriteTo first gathers
 * the fonts, bitmaps and shapes the content uses. It names each one (F0, I0, S0 and so on) and
 * adds it to the file once through CreateFont, CreateBitmap and CreateShape. It then measures and
 * positions the content to the width inside the margins, lays out the header, footer and
 * page-number texts, and cuts the content's height into page-sized slices. Finally it builds the
 * catalog and page tree, and draws each slice on its own page in a flipped, top-down coordinate
 * system.
 */
namespace Forms.Printing
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.IO;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.CompilerServices;

    using Forms.Printing.Pdf;

    [Serializable]
    public sealed class Document
    {
        /// <summary>
        /// Page numbers start off and header and footer text starts at size 10; Margin starts at 0
        /// and the text and font settings start at null.
        /// </summary>
        public Document()
        {
            ShowPageNumber = false;
            HeaderFooterFontSize = 10;
        }

        /// <summary>
        /// Page size in the units used for MediaBox and for all layout in WriteTo; the content
        /// width is PageUnitWidth minus twice Margin.
        /// </summary>
        public double PageUnitWidth => 595.0;
        public double PageUnitHeight => 842.0;

        /// <summary>
        /// A second unit for the page size; here only HorizontalResolution reads it.
        /// </summary>
        public double PageWidth => 21.0;

        public double PageHeight => 29.7;

        /// <summary>
        /// Page units per PageWidth unit: 595 / 21 is about 28.33.
        /// </summary>
        public double HorizontalResolution => this.PageUnitWidth / this.PageWidth;

        /// <summary>
        /// Space kept on every side in page units; half of it also separates the header and footer
        /// from the body.
        /// </summary>
        public double Margin { get; set; }

        public string Header { get; set; }

        public string Footer { get; set; }

        /// <summary>
        /// Used for the header, footer and page numbers; when null, WriteTo falls back to the first
        /// font collected from the content.
        /// </summary>
        public Font HeaderFooterFont { get; set; }

        public int HeaderFooterFontSize { get; set; }

        public bool ShowPageNumber { get; set; }

        public Element Content { get; set; }

        /// <summary>
        /// Rescales a font-unit value to thousandths of an em and truncates toward zero: 1024 with
        /// 2048 units per em gives 500.
        /// </summary>
        internal static int ToPdfUnit(int value, int unitsPerEm)
        {
            return (int)((double)value / unitsPerEm * 1000.0);
        }

        /// <summary>
        /// Renders the shape once into a standalone Form XObject, so pages can place it by name;
        /// its bounding box runs from 0,0 to the shape's own width and height. The builder gets no
        /// font, image or shape name tables.
        /// </summary>
        private static PdfReference CreateShape(PdfFile file, Shape shape)
        {
            var builder = new PdfContentBuilder(null, null, null);
            shape.Draw(builder);

            var resources = new PdfDictionary();
            resources.Add("ProcSet", new PdfArray(new PdfName("PDF")));
            var content = new PdfStream(builder.ToArray(), true);
            content.Add("Type", new PdfName("XObject"));
            content.Add("Subtype", new PdfName("Form"));
            content.Add("Resources", resources);
            content.Add("BBox", new PdfArray(
                new PdfReal(0.0),
                new PdfReal(0.0),
                new PdfReal(shape.Width),
                new PdfReal(shape.Height)));

            return file.AddElement(content);
        }

        /// <summary>
        /// Adds the bitmap as an 8-bit RGB image XObject. Only Format32bppArgb bitmaps keep
        /// transparency, as a separate grayscale soft mask; any other format is read through
        /// conversion to 24 bpp, which has no alpha channel.
        /// </summary>
        private static PdfReference CreateBitmap(PdfFile file, Bitmap bitmap)
        {
            if (bitmap.PixelFormat == PixelFormat.Format32bppArgb)
            {
                var data = bitmap.LockBits(
                    new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    ImageLockMode.ReadOnly,
                    PixelFormat.Format32bppArgb);
                // The copy treats the locked rows as one block of Width * Height * 4 bytes.
                var length = bitmap.Width * bitmap.Height;
                var argb = new byte[length * 4];
                System.Runtime.InteropServices.Marshal.Copy(data.Scan0, argb, 0, argb.Length);

                bitmap.UnlockBits(data);

                var rgb = new byte[length * 3];
                var alpha = new byte[length];

                for (int i = 0; i < length; i++)
                {
                    // Locked ARGB pixels lie in memory as B, G, R, A: bytes 10, 20, 30, 255 become
                    // RGB 30, 20, 10 and alpha 255.
                    var srcIndex = i * 4;
                    var dstIndex = i * 3;
                    rgb[dstIndex] = argb[srcIndex + 2];
                    rgb[dstIndex + 1] = argb[srcIndex + 1];
                    rgb[dstIndex + 2] = argb[srcIndex];
                    alpha[i] = argb[srcIndex + 3];
                }

                // The mask is added first so that its reference can be stored under SMask in the
                // colour image.
                var maskStream = new PdfStream(alpha, true);
                maskStream.Add("Type", new PdfName("XObject"));
                maskStream.Add("Subtype", new PdfName("Image"));
                maskStream.Add("Width", new PdfInteger(bitmap.Width));
                maskStream.Add("Height", new PdfInteger(bitmap.Height));
                maskStream.Add("ColorSpace", new PdfName("DeviceGray"));
                maskStream.Add("BitsPerComponent", new PdfInteger(8));

                var maskRef = file.AddElement(maskStream);

                var stream = new PdfStream(rgb, true);
                stream.Add("Type", new PdfName("XObject"));
                stream.Add("Subtype", new PdfName("Image"));
                stream.Add("Width", new PdfInteger(bitmap.Width));
                stream.Add("Height", new PdfInteger(bitmap.Height));
                stream.Add("ColorSpace", new PdfName("DeviceRGB"));
                stream.Add("BitsPerComponent", new PdfInteger(8));
                stream.Add("SMask", maskRef);
                return file.AddElement(stream);
            }

            // 24 bpp rows are padded to Stride, a multiple of 4 bytes, so each row is copied on
            // its own into a packed buffer: width 5 gives 15 data bytes per row within a 16-byte
            // stride.
            var bitmapData = bitmap.LockBits(
               new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height),
               ImageLockMode.ReadOnly,
               PixelFormat.Format24bppRgb);
            var buffer = new byte[bitmap.Width * bitmap.Height * 3];
            for (int i = 0; i < bitmap.Height; i++)
            {
                var offset = i * bitmapData.Stride;
                var index = i * bitmap.Width * 3;
                System.Runtime.InteropServices.Marshal.Copy(
                   IntPtr.Add(bitmapData.Scan0, offset),
                   buffer,
                   index,
                   bitmap.Width * 3);
            }

            bitmap.UnlockBits(bitmapData);

            // BGR -> RGB
            for (int i = 0; i < buffer.Length; i += 3)
            {
                var t = buffer[i];
                buffer[i] = buffer[i + 2];
                buffer[i + 2] = t;
            }

            var stream2 = new PdfStream(buffer, true);
            stream2.Add("Type", new PdfName("XObject"));
            stream2.Add("Subtype", new PdfName("Image"));
            stream2.Add("Width", new PdfInteger(bitmap.Width));
            stream2.Add("Height", new PdfInteger(bitmap.Height));
            stream2.Add("ColorSpace", new PdfName("DeviceRGB"));
            stream2.Add("BitsPerComponent", new PdfInteger(8));

            return file.AddElement(stream2);
        }

        /// <summary>
        /// Describes a TrueType font by name with single-byte WinAnsiEncoding codes 32 to 255. The
        /// dictionaries carry names and metrics only, with no font program.
        /// </summary>
        private static PdfReference CreateFont(PdfFile file, Font font)
        {
            var fontDict = new PdfDictionary();
            // Both objects are registered before they are filled, so the descriptor's reference
            // can be placed in the font dictionary.
            var fontDictRef = file.AddElement(fontDict);

            var fontDescriptor = new PdfDictionary();
            var fontDescriptorRef = file.AddElement(fontDescriptor);

            fontDescriptor.Add("Type", new PdfName("FontDescriptor"));
            fontDescriptor.Add("FontName", new PdfName(font.Name));
            // StemV and CapHeight are the same fixed values for every font; Descent, Ascent and
            // FontBBox come from the font itself.
            fontDescriptor.Add("StemV", new PdfInteger(80));
            fontDescriptor.Add("Descent", new PdfInteger(font.Descent));
            fontDescriptor.Add("Ascent", new PdfInteger(font.Ascent));
            fontDescriptor.Add("CapHeight", new PdfInteger(716));

            // Nonsymbolic
            fontDescriptor.Add("Flags", new PdfInteger(32));
            fontDescriptor.Add("ItalicAngle", new PdfInteger(0));
            fontDescriptor.Add(
                "FontBBox",
                new PdfArray(font.FontBBoxMinX, font.FontBBoxMinY, font.FontBBoxMaxX, font.FontBBoxMaxY));

            fontDict.Add("Type", new PdfName("Font"));
            fontDict.Add("Subtype", new PdfName("TrueType"));
            fontDict.Add("BaseFont", new PdfName(font.Name));

            fontDict.Add("FirstChar", new PdfInteger(32));
            fontDict.Add("LastChar", new PdfInteger(255));

            var widths = new PdfArray();
            // One width per code from FirstChar to LastChar, 224 entries in order; an entry's
            // position must equal its code minus 32.
            for (int i = 32; i < 256; i++)
            {
                widths.Elements.Add(new PdfInteger(font.GetCharAdvanceWidth((char)i)));
            }

            fontDict.Add("Widths", widths);

            fontDict.Add("FontDescriptor", fontDescriptorRef);
            fontDict.Add("Encoding", new PdfName("WinAnsiEncoding"));
            return fontDictRef;
        }

        /// <summary>
        /// Writes nothing at all, not even an empty PDF, when Content is null. Each page's resource
        /// dictionary lists every collected font, image and shape, whether or not that page draws
        /// them.
        /// </summary>
        public void WriteTo(Stream stream)
        {
            if (Content == null)
            {
                return;
            }

            var file = new PdfFile();

            // Each resource kind has three collections: a set filled from the content, a map to
            // its PDF object and a map to the name pages use for it.
            var fonts = new HashSet<Font>();
            var fontRefs = new Dictionary<Font, PdfReference>();
            var fontEntries = new Dictionary<Font, string>();

            var bitmaps = new HashSet<Bitmap>();
            var bitmapRefs = new Dictionary<Bitmap, PdfReference>();
            var bitmapEntries = new Dictionary<Bitmap, string>();

            var shapes = new HashSet<Shape>();
            var shapeRefs = new Dictionary<Shape, PdfReference>();
            var shapeEntries = new Dictionary<Shape, string>();

            // Content fills the three sets from its whole tree; a set keeps each resource once,
            // however often it is used.
            this.Content.RegisterResources(fonts, bitmaps, shapes);
            // The header, footer and page numbers are drawn in this font even when the content
            // does not use it.
            if (this.HeaderFooterFont != null)
            {
                fonts.Add(this.HeaderFooterFont);
            }

            {
                int number = 0;
                foreach (var font in fonts)
                {
                    fontEntries.Add(font, $"F{number}");
                    number++;

                    fontRefs.Add(font, CreateFont(file, font));
                }
            }

            {
                int number = 0;
                foreach (var bitmap in bitmaps)
                {
                    bitmapEntries.Add(bitmap, $"I{number}");
                    number++;

                    bitmapRefs.Add(bitmap, CreateBitmap(file, bitmap));
                }
            }

            {
                int number = 0;
                foreach (var shape in shapes)
                {
                    shapeEntries.Add(shape, $"S{number}");
                    number++;

                    shapeRefs.Add(shape, CreateShape(file, shape));
                }
            }

            // The layout width is the page minus both margins: with Margin 40, 595 - 80 = 515.
            this.Content.Measure(PageUnitWidth - this.Margin * 2.0);
            this.Content.Position(Matrix.Identity);

            // height1 is the full content height to paginate. height2 starts as the height inside
            // the margins and later shrinks by the header and footer space.
            var height1 = this.Content.ComputedSize.Height;
            var height2 = PageUnitHeight - this.Margin * 2.0;
            var width = PageUnitWidth - this.Margin * 2.0;

            Text topText = null;
            Text bottomToptext = null;
            Text bottomBottomtext = null;

            double headerOffset = 0.0, footerOffset = 0.0;
            var bottomTextWidth = width;
            // The header, footer and page number need a font; with no header font and no content
            // fonts, none of them is drawn.
            var textFont = this.HeaderFooterFont ?? fonts.FirstOrDefault(); 
            if (textFont != null)
            {
                // A whitespace-only header is skipped, while the footer below is skipped only when
                // it is null or empty.
                if (!string.IsNullOrWhiteSpace(this.Header))
                {
                    topText = new Text(this.Header, textFont, false, this.HeaderFooterFontSize, Color.Black, TextAlignment.Center, false);
                    topText.Measure(this.PageUnitWidth);
                    // The header space is the text height plus half a margin: text 12 high with
                    // Margin 40 reserves 32.
                    headerOffset = topText.ComputedSize.Height + this.Margin / 2;
                    topText.Position(Matrix.Identity.Translate((width - topText.ComputedSize.Width) / 2.0, 0.0));
                }

                if (this.ShowPageNumber)
                {
                    // A two-digit placeholder reserves room for the page number; the real text is
                    // rebuilt on each page. Its width plus a margin is taken from the footer's
                    // width, so the footer ends before it.
                    bottomBottomtext = new Text("00 / 00", textFont, false, this.HeaderFooterFontSize, Color.Black, TextAlignment.Right, false);
                    bottomBottomtext.Measure(bottomTextWidth);
                    bottomTextWidth -= bottomBottomtext.ComputedSize.Width + this.Margin;
                    footerOffset = bottomBottomtext.ComputedSize.Height + this.Margin / 2;
                    bottomBottomtext.Position(Matrix.Identity.Translate(bottomTextWidth, height2 - footerOffset));
                }

                if (!string.IsNullOrEmpty(this.Footer))
                {
                    bottomToptext = new Text(this.Footer, textFont, false, this.HeaderFooterFontSize, Color.Black, TextAlignment.Left, true);
                    bottomToptext.Measure(bottomTextWidth);
                    // The footer space is the taller of the footer and page-number texts, each
                    // plus half a margin.
                    footerOffset = Math.Max(bottomToptext.ComputedSize.Height + this.Margin / 2, footerOffset);
                    bottomToptext.Position(Matrix.Identity.Translate(0.0, height2 - footerOffset));
                }
            }

            // Body slice height per page: 842 - 80 - 32 - 32 = 698 with Margin 40 and a 12-high
            // header and footer.
            height2 -= headerOffset + footerOffset;

            var rects = new List<Rectangle>();
            // h is the content y at which the next page starts; every candidate rect begins at h.
            double h = 0.0;
            var rect = new Rectangle(0.0, h, width, height2);

            while (true)
            {
                // The content reports the y at which the candidate slice should end.
                var stop = this.Content.GetNextStop(rect);

                // The stop matches the slice bottom, so the slice becomes a page. Paging ends once
                // pages cover the content height; the last page may reach past it.
                if (rect.Bottom.AlmostEqualTo(stop))
                {
                    rects.Add(rect);
                    h += rect.Height;
                    
                    if (h >= height1)
                    {
                        break;
                    }
                    
                    rect = new Rectangle(0.0, h, width, height2);
                    continue;
                }

                // The stop lies at or above the slice top, so no shorter slice fits; a full-height
                // page is taken anyway, which keeps the loop moving forward.
                if (rect.Y >= stop)
                {
                    rects.Add(new Rectangle(0.0, h, width, height2));
                    h += height2;
                    
                    if (h >= height1)
                    {
                        break;
                    }
                    
                    rect = new Rectangle(0.0, h, width, height2);
                    continue;
                }

                // Otherwise the slice is shortened to end at the stop and checked again, and it
                // becomes a page once the reported stop is its own bottom. Example: with height2
                // 698 and a first stop of 650, the slice becomes 0 to 650 and is accepted if the
                // next stop is 650; the next page then starts at 650.
                rect = new Rectangle(0.0, h, width, stop - h);
            }

            // The loop ends only right after adding a slice, so there is always at least one page.
            var rectCount = rects.Count;

            // The catalog, outline, page tree and ProcSet objects are registered before they are
            // filled, so their references can link them together.
            var catalog = new PdfDictionary();
            var catalogRef = file.AddElement(catalog);

            var outlines = new PdfDictionary();
            var outlinesRef = file.AddElement(outlines);

            var pages = new PdfDictionary();
            var pagesRef = file.AddElement(pages);

            var procset = new PdfArray();
            var procsetRef = file.AddElement(procset);

            outlines.Add("Type", new PdfName("Outlines"));
            outlines.Add("Count", new PdfInteger(0));

            // Procset
            procset.Elements.Add(new PdfName("PDF"));

            pages.Add("Type", new PdfName("Pages"));
            // Count is set from the slice list before any page object exists; the loop below adds
            // exactly one kid per slice.
            pages.Add("Count", new PdfInteger(rectCount));
            var kids = new PdfArray();
            pages.Add("Kids", kids);

            catalog.Add("Type", new PdfName("Catalog"));
            catalog.Add("Outlines", outlinesRef);
            catalog.Add("Pages", pagesRef);

            file.Root = catalogRef;

            for (int i = 0; i < rectCount; i++)
            {
                var currentRect = rects[i];

                var page = new PdfDictionary();
                var pageRef = file.AddElement(page);

                // Add page to wrapping tree
                kids.Elements.Add(pageRef);

                // A new builder for each page, given the resource names assigned above.
                var builder = new PdfContentBuilder(fontEntries, bitmapEntries, shapeEntries);
                // The origin moves to the top edge of the page and the y axis flips, so y grows
                // downward; the translate after that puts the origin at the top-left margin
                // corner.
                builder.Translate(0.0, PageUnitHeight);
                // Upside down :)
                builder.Scale(1.0, -1.0);
                builder.Translate(this.Margin, this.Margin);

                if (topText != null)
                {
                    topText.Draw(builder, new Rectangle(0, 0, PageUnitWidth, PageUnitHeight));
                }

                if (bottomBottomtext != null)
                {
                    // The page number is rebuilt with the real numbers, for example 3 / 12, and
                    // right-aligned at x = width minus its own width. Its y, PageUnitHeight -
                    // height - 2 * Margin, puts its bottom on the bottom margin: 842 - 12 - 80 =
                    // 750 with Margin 40.
                    bottomBottomtext = new Text(
                        $"{i + 1} / {rectCount}",
                        textFont,
                        false,
                        this.HeaderFooterFontSize,
                        Color.Black,
                        TextAlignment.Right,
                        false);
                    bottomBottomtext.Measure(width);
                    bottomBottomtext.Position(Matrix.Identity.Translate(width - bottomBottomtext.ComputedSize.Width, this.PageUnitHeight - bottomBottomtext.ComputedSize.Height - this.Margin * 2));
                    bottomBottomtext.Draw(builder, new Rectangle(0, 0, PageUnitWidth, PageUnitHeight));
                }

                if (bottomToptext != null)
                {
                    // On every page the footer is placed at the left, on the same bottom-margin
                    // line as the page number.
                    bottomToptext.Position(Matrix.Identity.Translate(0.0, this.PageUnitHeight - bottomToptext.ComputedSize.Height - this.Margin * 2)); 
                    bottomToptext.Draw(builder, new Rectangle(0, 0, PageUnitWidth, PageUnitHeight));
                }

                // Skip header
                builder.Translate(0.0, headerOffset);

                // Clip
                builder.DrawRectangle(0, 0, width, currentRect.Height);
                // Clipping to the slice height stops content above and below this page's slice
                // from showing.
                builder.Clip();

                // Move back to the correct position
                builder.Translate(0.0, -currentRect.Y);

                // Content draws with the slice rect. After the shift by -Y, content at the slice
                // top lands just below the header.
                this.Content.Draw(builder, currentRect);

                var data = builder.ToArray();
                var contents = new PdfStream(data, false);
                var contentsRef = file.AddElement(contents);

                page.Add("Type", new PdfName("Page"));

                var mediabox = new PdfArray();
                mediabox.Elements.Add(new PdfInteger(0));
                mediabox.Elements.Add(new PdfInteger(0));
                mediabox.Elements.Add(new PdfReal(PageUnitWidth));
                mediabox.Elements.Add(new PdfReal(PageUnitHeight));

                page.Add("MediaBox", mediabox);

                var resources = new PdfDictionary();
                resources.Add("ProcSet", procsetRef);

                var xobjects = new PdfDictionary();
                var fontsDict = new PdfDictionary();

                // Each page lists every font, image and shape, so any page can use any resource.
                foreach (var pair in fontRefs)
                {
                    fontsDict.Add(fontEntries[pair.Key], pair.Value);
                }

                resources.Add("Font", fontsDict);

                foreach (var pair in bitmapRefs)
                {
                    xobjects.Add(bitmapEntries[pair.Key], pair.Value);
                }

                foreach (var pair in shapeRefs)
                {
                    xobjects.Add(shapeEntries[pair.Key], pair.Value);
                }

                resources.Add("XObject", xobjects);

                page.Add("Resources", resources);

                page.Add("Contents", contentsRef);

                // Link page to its parent
                page.Add("Parent", pagesRef);
            }

            file.WriteTo(stream);
        }
    }
}
