/*
 * Builds the parts of printed charts: a legend of coloured squares and names, marker shapes for XY
 * series, and axis steps picked from fixed tables. It also turns model field editors into text
 * labels or numeric values. GetDateStep decides whether dates are shown per day, month or year,
 * and that CategoryDateStep is then passed to GetLabel(DateTime?, CategoryDateStep) to format each
 * date. GetValue turns integer, real and date fields into decimals for plotting, while
 * GetLabel(ModelFieldEditorBase) turns the same fields into strings. The class holds no state
 * besides two read-only lookup tables, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Forms.Printing;
using Forms.Module.Contracts;
using Forms.Module.Common.Model;
using System.Globalization;

namespace Forms.Module.Common.Entities
{
    public static class ChartUtils
    {
        /// <summary>
        /// Produces one Stack whose children alternate square and name, in the order of categories.
        /// Each category adds a 10 by 10 square filled with its Color and its Name as right-aligned
        /// text two sizes below Theme.TextSize, each wrapped in a Border of 1. Two categories give
        /// four children, and an empty array gives an empty Stack.
        /// </summary>
        public static Forms.Printing.Element CreateLegend(Category[] categories, PrintingContext context)
        {
            List<Forms.Printing.Element> elements = new List<Forms.Printing.Element>();
            foreach (Category c in categories)
            {
                elements.Add(new Border(new Square(10, 10, c.Color), 1));
                elements.Add(new Border(new Text(c.Name, context.NormalFont, false, Theme.TextSize - 2, Theme.TextColor, TextAlignment.Right, false), 1));
            }

            return new Stack(elements.ToArray());
        }

        /// <summary>
        /// Granularity for date labels, from finest (Day) to coarsest (Year); GetLabel(DateTime?,
        /// CategoryDateStep) formats a date differently for each value.
        /// </summary>
        public enum CategoryDateStep
        {
            Day = 0,
            Month = 1,
            Year = 2,
        }

        /// <summary>
        /// A legend entry: the text shown by CreateLegend and the colour of its square.
        /// </summary>
        public class Category
        {
            public string Name
            {
                get;
                set;
            }

            public Forms.Printing.Color Color
            {
                get;
                set;
            }
        }

        /// <summary>
        /// After sorting, returns the finest step needed by any gap between consecutive distinct
        /// dates. A gap under one calendar month forces Day, which no later gap can undo; otherwise
        /// a gap under one year gives Month; otherwise the result stays Year. For 1 Jan 2020, 1 Jun
        /// 2020 and 1 Jun 2022, the first gap gives Month and the second leaves it at Month. A
        /// single date yields Year, and an empty sequence makes First() throw
        /// InvalidOperationException.
        /// </summary>
        public static CategoryDateStep GetDateStep(IEnumerable<DateTime> dates)
        {
            CategoryDateStep step = CategoryDateStep.Year;

            var dateArray = dates.OrderBy(d => d);
            DateTime previousDate = dateArray.First();
            // Equal dates are adjacent after sorting; skipping repeats keeps a zero gap from
            // forcing Day.
            var computedDates = new HashSet<DateTime>();
            computedDates.Add(previousDate);
            foreach (DateTime date in dateArray.Skip(1))
            {
                if (!computedDates.Contains(date))
                {
                    computedDates.Add(date);
                }
                else
                {
                    continue;
                }

                // AddMonths and AddYears measure calendar units from the previous date rather than
                // fixed day counts; for example, 31 Jan 2020 plus one month is 29 Feb 2020.
                if (date < previousDate.AddMonths(1))
                {
                    step = CategoryDateStep.Day;
                }
                else if (date < previousDate.AddYears(1) && step != CategoryDateStep.Day)
                {
                    step = CategoryDateStep.Month;
                }
                else if (step != CategoryDateStep.Day && step != CategoryDateStep.Month)
                {
                    // Reached only while nothing finer has been found, so it merely keeps Year;
                    // the guards above make Day and Month sticky once set.
                    step = CategoryDateStep.Year;
                }

                previousDate = date;
            }

            return step;
        }

        /// <summary>
        /// Défini en fonction d'un incrément (en seconde) si on doit compter chaque jour, chaque mois ou chaque année
        /// </summary>
        /// <param name="incrementValue"></param>
        /// <returns></returns>
        public static CategoryDateStep GetDateStep(int incrementValue)
        {
            // Converts the increment from seconds to days and compares the result with 31 and 365.
            // For example, 86400 seconds is 1 day and gives Day, 3000000 seconds is about 34.7
            // days and gives Month, and anything above 365 days gives Year. Zero or negative
            // increments give Day.
            var timeSpan = TimeSpan.FromSeconds(incrementValue);
            if (timeSpan.TotalDays <= 31)
            {
                return CategoryDateStep.Day;
            }
            else if (timeSpan.TotalDays <= 365) // notre unité de mesure est l'année(=365jours) plutot que le mois
            {
                return CategoryDateStep.Month;
            }
            else
            {
                return CategoryDateStep.Year;
            }
        }

        /// <summary>
        /// Valeur acceptable pour les axes x
        /// </summary>
        static int[] s_increments = new int[] { 1, 2, 5, 10, 50, 100, 500, 1000, 5000, 10000, 50000, 100000, 500000, 1000000 };

        /// <summary>
        /// Incrément de date acceptable pour les axes x
        /// </summary>
        static int[] s_date_increments = new int[] { 172800, 604800, 2629743, 5259487, 7889231, 31556926 };

        /// <summary>
        /// Turns a field editor's current value into label text: strings as they are, integers with
        /// ToString(), reals with the current culture, and dates through GetLabel(DateTime?,
        /// CategoryDateStep) at the Day step. A numeric field without a value gives an empty
        /// string, while an editor type not listed here gives null.
        /// </summary>
        public static string GetLabel(ModelFieldEditorBase field)
        {
            if (field is StringModelFieldEditor)
            {
                var f = (StringModelFieldEditor)field;
                return f.Value;
            }
            // This test is not chained with else, but the branch above always returns, so the
            // chain behaves the same.
            if (field is ComputedStringModelFieldEditor)
            {
                var f = (ComputedStringModelFieldEditor)field;
                return f.Value;
            }
            else if (field is IntegerModelFieldEditor)
            {
                var f = (IntegerModelFieldEditor)field;
                if (f.Value != null)
                    return f.Value.Value.ToString();
                else
                    return string.Empty;
            }
            else if (field is ComputedIntegerModelFieldEditor)
            {
                var f = (ComputedIntegerModelFieldEditor)field;
                if (f.Value != null)
                    return f.Value.Value.ToString();
                else
                    return string.Empty;
            }
            else if (field is RealModelFieldEditor)
            {
                var f = (RealModelFieldEditor)field;
                if (f.Value != null)
                    return f.Value.Value.ToString(CultureInfo.CurrentCulture);
                else
                    return string.Empty;
            }
            else if (field is ComputedRealModelFieldEditor)
            {
                var f = (ComputedRealModelFieldEditor)field;
                if (f.Value != null)
                    return f.Value.Value.ToString(CultureInfo.CurrentCulture);
                else
                    return string.Empty;
            }
            else if (field is DateModelFieldEditor)
            {
                // Dates always use the Day format here, whatever step a chart computed; a null
                // Value gives an empty string.
                var f = (DateModelFieldEditor)field;
                return GetLabel(f.Value, CategoryDateStep.Day);
            }
            else if (field is ComputedDateModelFieldEditor)
            {
                var f = (ComputedDateModelFieldEditor)field;
                return GetLabel(f.Value, CategoryDateStep.Day);
            }

            return null;
        }

        /// <summary>
        /// Formats a date for the chosen step; a null value gives an empty string. For 5 March
        /// 2021, Day gives "05/03" with "/" replaced by the current culture's date separator, Month
        /// gives the abbreviated month name and year such as "Mar/2021" in an English culture, and
        /// Year gives "2021".
        /// </summary>
        public static string GetLabel(DateTime? value, CategoryDateStep step)
        {
            if (value.HasValue)
            {
                switch (step)
                {
                    case CategoryDateStep.Day:
                        return value.Value.ToString("dd/MM", System.Globalization.CultureInfo.CurrentCulture);
                    case CategoryDateStep.Month:
                        return value.Value.ToString("MMM/yyyy");
                    case CategoryDateStep.Year:
                        return value.Value.Year.ToString();
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Returns the number to plot for integer, real and date editors. It returns null when the
        /// editor type is not one of these or holds no value. Dates go through
        /// Convention.FromDateTime, so date fields also yield a decimal.
        /// </summary>
        public static decimal? GetValue(ModelFieldEditorBase field)
        {
            if (field is IntegerModelFieldEditor)
            {
                return ((IntegerModelFieldEditor)field).Value;
            }
            else if (field is ComputedIntegerModelFieldEditor)
            {
                return ((ComputedIntegerModelFieldEditor)field).Value;
            }
            else if (field is RealModelFieldEditor)
            {
                return ((RealModelFieldEditor)field).Value;
            }
            else if (field is ComputedRealModelFieldEditor)
            {
                return ((ComputedRealModelFieldEditor)field).Value;
            }
            else if (field is DateModelFieldEditor)
            {
                var val = ((DateModelFieldEditor)field).Value;
                if (val != null)
                {
                    return Convention.FromDateTime(val.Value);
                }
            }
            else if (field is ComputedDateModelFieldEditor)
            {
                var val = ((ComputedDateModelFieldEditor)field).Value;
                if (val != null)
                {
                    return Convention.FromDateTime(val.Value);
                }
            }

            return null;
        }


        /// <summary>
        /// Renvoi le step qui vas bien en fonction d'un intervale donné
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public static int GetIncrement(double range)
        {
            // Returns the first entry in s_increments strictly greater than a tenth of the range,
            // so fewer than ten steps cover the range. A range of 230 gives 23 and returns 50; a
            // range of exactly 100 gives 10, which is not below 10, so it also returns 50. Zero or
            // negative ranges return 1, and ranges of 10,000,000 or more fall through to the
            // largest entry, 1000000.
            double average = range / 10;
            foreach (int item in s_increments)
            {
                if (average < item)
                {
                    return item;
                }
            }

            return s_increments[s_increments.Length - 1];
        }

        public static int GetDateIncrement(double range)
        {
            // Same rule as GetIncrement applied to s_date_increments: the first entry above range
            // / 10, or the last entry when none is.
            double average = range / 10;
            foreach (int item in s_date_increments)
            {
                if (average < item)
                {
                    return item;
                }
            }

            return s_date_increments[s_date_increments.Length - 1];
        }

        /// <summary>
        /// Builds a 6 by 6 filled shape for a series marker, using color for both Path colour
        /// arguments; marker kinds other than Circle, Triangle and Square return null.
        /// </summary>
        public static Shape CreateMarker(Forms.Printing.Color color, XYChartMarker marker)
        {
            switch (marker)
            {
                case XYChartMarker.Circle:
                    // The circle is four Bezier curves through the midpoints of the box edges,
                    // (0,3), (3,6), (6,3), (3,0), and back to (0,3).
                    return new Shape(6.0, 6.0, new Path(color, color, new Point(0.0, 3.0), new BezierTo(0.5, 5.5, 0.5, 5.5, 3.0, 6.0), new BezierTo(5.5, 5.5, 5.5, 5.5, 6.0, 3.0), new BezierTo(5.5, 0.5, 5.5, 0.5, 3.0, 0.0), new BezierTo(0.5, 0.5, 0.5, 0.5, 0.0, 3.0)));

                case XYChartMarker.Triangle:
                    // Triangle with its base on y = 0 and its apex at (3,6).
                    return new Shape(6.0, 6.0, new Path(color, color, new Point(0.0, 0.0), new LineTo(3.0, 6.0), new LineTo(6.0, 0.0), new LineTo(0.0, 0.0)));

                case XYChartMarker.Square:
                    return new Shape(6.0, 6.0, new Path(color, color, new Point(0.0, 0.0), new LineTo(6.0, 0.0), new LineTo(6.0, 6.0), new LineTo(0.0, 6.0)));

                default:
                    return null;
            }
        }
    }
}
