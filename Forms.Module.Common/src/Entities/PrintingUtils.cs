/*
 * Wraps printed content in a framed group box. Each overload stacks an optional header above the
 * content in a one-column Grid, draws a border of 1 around it, and surrounds that with an outer
 * Border of the given margin. The overloads differ only in whether the header is a text title or a
 * prebuilt element, and whether the colour comes from the theme or is passed in.
 */
using System.Reflection;
using Forms.Module.Contracts;
using Forms.Module.Common.Entities;
using Forms.Module.Common.Model;
using Forms.Printing;
using Forms.Printing.Ttf;
using System;

namespace Forms.Module.Common.Entities
{
    internal static class PrintingUtils
    {
        public static Forms.Printing.Element CreateGroup(PrintingContext context, string title, Forms.Printing.Element content, int margin)
        {
            // A null or empty title drops the header row and uses the neutral
            // InactiveControlLightLight frame instead of the Warning colour.
            if (String.IsNullOrEmpty(title))
            {
                return new Border(new Border(content, 1, Theme.InactiveControlLightLight), margin);
            }
            else
            {
                // Column widths { 1 } give a single column, so the header and content are laid out
                // one above the other, header first.
                var group = new Grid(new double[] { 1 }, new Forms.Printing.Element[]
                    {
                        new Border(context.CreateLabel(title, Theme.LightTextColor),  0, null, Theme.Warning),
                        content
                    });

                return new Border(new Border(group, 1, Theme.Warning), margin);
            }
        }

        public static Forms.Printing.Element CreateGroup(PrintingContext context, Forms.Printing.Element header, Forms.Printing.Element content, int margin)
        {
            var group = new Grid(new double[] { 1 }, new Forms.Printing.Element[]
                               {
                                   new Border(header, 0, null, Theme.InactiveControlLightLight),
                                   content
                               });

            return new Border(new Border(group, 1, Theme.InactiveControlLightLight), margin);
        }

        public static Forms.Printing.Element CreateGroup(PrintingContext context, string title, Forms.Printing.Color groupStyle, Forms.Printing.Element content, int margin)
        {
            // Without a title, groupStyle is ignored and the neutral theme colour is used, as in
            // the first overload.
            if (String.IsNullOrEmpty(title))
            {
                return new Border(new Border(content, 1, Theme.InactiveControlLightLight), margin);
            }
            else
            {
                var group = new Grid(new double[] { 1 }, new Forms.Printing.Element[]
                    {
                        new Border(context.CreateLabel(title, Theme.LightTextColor),  0, null, groupStyle),
                        content
                    });

                return new Border(new Border(group, 1, groupStyle), margin);
            }
        }

        /// <summary>
        /// Same as the element-header overload above, but the header band and frame take
        /// groupeStyle instead of the theme colour.
        /// </summary>
        public static Forms.Printing.Element CreateGroup(PrintingContext context, Forms.Printing.Element header, Forms.Printing.Color groupeStyle, Forms.Printing.Element content, int margin)
        {
            var group = new Grid(new double[] { 1 }, new Forms.Printing.Element[]
                               {
                                   new Border(header, 0, null, groupeStyle),
                                   content
                               });

            return new Border(new Border(group, 1, groupeStyle), margin);
        }
    }
}
