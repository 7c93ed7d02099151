using System;
using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Orientation du graph
    /// </summary>
    public enum CategoryChartOrientation
    {
        /// <summary>
        /// Without explicit values past the first, the order of declaration fixes the numbers.
        /// </summary>
        Horizontal = 0,
        Vertical
    }

    /// <summary>
    /// Type de Serie du graph
    /// </summary>
    public enum CategoryChartSeriesType
    {
        /// <summary>
        /// No values given, so Bar is 0; the order must be kept if values are stored.
        /// </summary>
        Bar,
        Area,
        Line
    }

    /// <summary>
    /// Enumeration pour le style du background des cellules d'un tableau
    /// </summary>
    public enum CellBackgroundStyle
    {
        /// <summary>
        /// None = 0 makes a default-initialised field mean no style.
        /// </summary>
        [Description("Aucun")]
        None = 0,
        [Description("Très clair")]
        ExtraLight,
        [Description("Clair")]
        Light,
        [Description("Sombre")]
        Dark
    }

    /// <summary>
    /// Enumeration pour le style des bordures de cellule d'un tableau
    /// </summary>
    public enum CellBorderStyle
    {
        [Description("Aucun")]
        None = 0,
        [Description("Fin")]
        Light,
        [Description("Epais")]
        Bold
    }

    /// <summary>
    /// Enumeration pour le style de la hauteur de la ligne d'un tableau
    /// </summary>
    public enum RowHeightStyle
    {
        /// <summary>
        /// Sizes increase with the value; code comparing sizes relies on this order.
        /// </summary>
        [Description("Très court")]
        XS = 0,
        [Description("Court")]
        S,
        [Description("Moyen")]
        M,
        [Description("Grand")]
        L,
        [Description("Très grand")]
        XL
    }

    /// <summary>
    /// Enumeration pour le style du background de la ligne d'un tableau
    /// </summary>
    public enum RowBackgroundStyle
    {
        [Description("Aucun")]
        None = 0,
        [Description("Très clair")]
        ExtraLight,
        [Description("Clair")]
        Light,
        [Description("Sombre")]
        Dark
    }

    /// <summary>
    /// Enumeration pour le style de la position des libellés de groupe d'un tableau
    /// </summary>
    public enum GroupLabelPosition
    {
        [Description("Haut")]
        Top = 0,
        [Description("Bas")]
        Bottom
    }

    /// <summary>
    /// Alignement vertical d'une cellule
    /// </summary>
    public enum BaselineAlignment
    {
        /// <summary>
        /// Labels are typographic: Top is superscript and Bottom is subscript.
        /// </summary>
        [Description("Normal")]
        Normal,
        [Description("Exposant")]
        Top,
        [Description("Indice")]
        Bottom
    }

    /// <summary>
    /// Format de chainedeCaractère pour une date
    /// </summary>
    public enum DateTimeFormat
    {
        /// <summary>
        /// Members are matched to format patterns elsewhere; the labels are for display only.
        /// </summary>
        [Description("Date et heure")]
        ShortDateTime,
        [Description("Date")]
        ShortDate,
        [Description("Heure")]
        ShortTime
    }

    public enum DialogMode
    {
        /// <summary>
        /// Each mode names the buttons offered in the dialog, as shown in its label.
        /// </summary>
        [Description("Classique")]
        Classic,
        [Description("Oui / Non")]
        YesNo,
        [Description("Oui / Annuler")]
        YesCancel,
        [Description("Oui / Non / Annuler")]
        YesNoCancel
    }
}
