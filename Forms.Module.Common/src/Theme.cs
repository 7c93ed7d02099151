/*
 * Holds shared, read-only styling values for forms. Color fields take each hex channel divided by
 * 255.0, which gives a fraction from 0 to 1; for example, 0x27 becomes 39/255 ≈ 0.153. Grid and
 * header styles are kept as CSS-style strings instead.
 */
using Forms.Printing;

public static class Theme
{
    // Text color: #272727
    public static readonly Color TextColor = new Color(0x27 / 255.0, 0x27 / 255.0, 0x27 / 255.0);
    // White used for text.
    public static readonly Color LightTextColor = new Color(1, 1, 1);
    // Inactive: #036eb2
    public static readonly Color InactiveControl = new Color(0x03 / 255.0, 0x6e / 255.0, 0xb2 / 255.0);
    // InactiveDark: #02588e
    public static readonly Color InactiveControlDark = new Color(0x02 / 255.0, 0x58 / 255.0, 0x8e / 255.0);
    // InactiveLight: #358bc1
    public static readonly Color InactiveControlLight = new Color(0x35 / 255.0, 0x8b / 255.0, 0xc1 / 255.0);
    // InactiveLightLight: #5da2cd
    public static readonly Color InactiveControlLightLight = new Color(0x5d / 255.0, 0xa2 / 255.0, 0xcd / 255.0);
    /// <summary>
    /// Channels are given directly as fractions: 0.9 × 255 ≈ 229.5.
    /// </summary>
    public static readonly Color InputBackgroundColor = new Color(0.9, 0.9, 0.9);
    public static readonly Color Warning = new Color(0xdb / 255.0, 0x40 / 255.0, 0x35 / 255.0);
    /// <summary>
    /// These are the same channels as InactiveControlDark, but the field is separate, so editing
    /// one leaves the other unchanged.
    /// </summary>
    public static readonly Color DarkDefault = new Color(0x02 / 255.0, 0x58 / 255.0, 0x8e / 255.0);
    /// <summary>
    /// These are the same channels as InactiveControlLight, but the field is separate.
    /// </summary>
    public static readonly Color LightDefault = new Color(0x35 / 255.0, 0x8b / 255.0, 0xc1 / 255.0);
    public static readonly Color Important = new Color(0xd6 / 255.0, 0xcd / 255.0, 0x54 / 255.0);
    public static readonly Color Gray = new Color(0x80 / 255.0, 0x7e / 255.0, 0x7e / 255.0);
    /// <summary>
    /// The red channel steps about 0x1a from each gray to the next: 0x66, 0x80, 0x99.
    /// </summary>
    public static readonly Color DarkGray = new Color(0x66 / 255.0, 0x64 / 255.0, 0x64 / 255.0);
    public static readonly Color LightGray = new Color(0x99 / 255.0, 0x97 / 255.0, 0x97 / 255.0);

    public static readonly int TextSize = 11;
    public static readonly int TextSizeHeaderGroup = 11;
    public static readonly string FontFamily = "Verdana";
    /// <summary>
    /// These are hex strings, not Color values like the fields above.
    /// </summary>
    public static readonly string SeparatorColor = "#AAAAAA";
    public static readonly string BorderColorGrid = "#05619E";
    public static readonly string BackgroundColorCellLight = "#C1D4E1";
    public static readonly string BackgroundColorCellDark = "#05619E";
    public static readonly string BackgroundColorCellExtraLight = "#FFFFFF";
    public static readonly int BorderRadiusGrid = 5;

    /// <summary>
    /// 5, 97, 158 is #05619E, the grid border color, at 90% opacity.
    /// </summary>
    public static readonly string BackgroundColorHeader = "rgba(5, 97, 158, 0.90)";
    public static readonly string BorderColorHeader = "rgba(255, 255, 255, 0.56)";
}
