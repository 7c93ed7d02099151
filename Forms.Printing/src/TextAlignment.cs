namespace Forms.Printing
{
    /// <summary>
    /// Specifies the text alignment.
    /// </summary>
    public enum TextAlignment
    {
        /// <summary>
        /// The text is left aligned.
        /// </summary>
        Left,

        /// <summary>
        /// The text is centered.
        /// </summary>
        Center,

        /// <summary>
        /// The text is right aligned.
        /// </summary>
        Right,

        /// <summary>
        /// The text is justified.
        /// </summary>
        Justify
    }
}
